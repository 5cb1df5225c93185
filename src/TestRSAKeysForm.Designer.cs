using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
namespace TelvoTor
{
	/////////////////////////////////////////////////////////////////////////
	//
	/////////////////////////////////////////////////////////////////////////
	public class TestRSAKeysForm : Form
	{
		private IContainer components;
		///
		private MenuStrip menuStrip1;
		///
		private ToolStripMenuItem fileToolStripMenuItem;
		///
		private ToolStripMenuItem testToolStripMenuItem;
		///
		private TextBox MainTextBox;
		//
		private MainForm			MForm;
		//
		private bool				Cancelled;
		//
		private IntegerMath			IntMath;
		//
		private Integer				Quotient;
		//
		private Integer				Remainder;
		//
		//
		private Integer				Temp1;
		//
		private Integer				Temp2;
		//
		/////////////////////////////////////////////////////////////////////////
		//
		/////////////////////////////////////////////////////////////////////////
		private TestRSAKeysForm()
		{
			InitializeComponent();
		}//TestRSAKeysForm(
		/////////////////////////////////////////////////////////////////////////
		//
		/////////////////////////////////////////////////////////////////////////
		internal TestRSAKeysForm( MainForm UseForm )
		{
			InitializeComponent();
			//
			MForm = UseForm;
			//
			IntMath				= new IntegerMath();
			Quotient			= new Integer();
			Remainder			= new Integer();
			Temp1				= new Integer();
			Temp2				= new Integer();
		}//TestRSAKeysForm(
		/////////////////////////////////////////////////////////////////////////
		//
		/////////////////////////////////////////////////////////////////////////
		internal void ShowStatus( string Status )
		{
			if ( this.IsDisposed == true )
				return;
			//
			MainTextBox.AppendText( Status + "\r\n" );
		}//ShowStatus(
		/////////////////////////////////////////////////////////////////////////
		//
		/////////////////////////////////////////////////////////////////////////
		internal bool		CheckEvents()
		{
			Application.DoEvents();
			//
			if ( Cancelled == true )
			{
				ShowStatus( "Cancelled." );
				return false;
			}//if(
			//
			return true;
		}//CheckEvents(
		//
		/////////////////////////////////////////////////////////////////////////
		//
		/////////////////////////////////////////////////////////////////////////
		private void TestRSAKeysForm_KeyDown( object sender, KeyEventArgs e )
		{
			if ( e.KeyCode == Keys.Escape )
				Cancelled = true;
		}//TestRSAKeysForm_KeyDown(
		//
		/////////////////////////////////////////////////////////////////////////
		//
		/////////////////////////////////////////////////////////////////////////
		private void testToolStripMenuItem_Click( object sender, EventArgs e )
		{
			Cancelled = false;
			TestRSACrypto();
		}//testToolStripMenuItem_Click(
		//
		/////////////////////////////////////////////////////////////////////////
		//
		/////////////////////////////////////////////////////////////////////////
		private bool	MakeAPrime( Integer Result, int RandomIndex, int HowMany )
		{
			int			TriesCount = 0;
			uint		SmallPrime;
			//
			while ( true )
			{
				TriesCount++;
				//
				if ( CheckEvents() == false )
					return false;
				//
				Result.MakeRandomOdd( RandomIndex );
				//
				if ( Result.GetIndex() < RandomIndex )
					continue;
				//
				SmallPrime = IntMath.IsDivisibleBySmallPrime( Result, this );
				//
				if ( SmallPrime != 0 )
				{
					ShowStatus( "Has a small prime: " + SmallPrime.ToString() );
					//
					//	Do the Fermat test anyway to familiarize myself with how 
					//	infrequently numbers pass.
					//
					if ( IntMath.IsFermatPrime( Result, HowMany ) == true )
						throw new Exception( "Passed IsFermatPrime even though " + 
							"it has a small prime." );
					//
					continue;
				}//if(
				//
				ShowStatus( "Did not have a small prime." );
				//
				if ( IntMath.IsFermatPrime( Result, HowMany ) == true )
					break;
				//
				ShowStatus( "Did not pass Fermat test." );
			}//while(
			//
			ShowStatus( " " );
			ShowStatus( "Found a probable prime." );
			ShowStatus( " " );
			//
			return true;
		}//MakeAPrime(
		//
		/////////////////////////////////////////////////////////////////////////
		//
		/////////////////////////////////////////////////////////////////////////
		private void	TestRSACrypto()
		{
			Integer			GCD = new Integer();
			Integer			Prime1 = new Integer();
			Integer			Prime2 = new Integer();
			Integer			PubKeyMultiplier = new Integer();
			Integer			Phi = new Integer();
			Integer			PubKExponent = new Integer();
			Integer			Temp = new Integer();
			//
			Integer			PrivKInverse = new Integer();
			Integer			Quotient = new Integer();
			Integer			Remainder = new Integer();
			//
			Integer			TestStart = new Integer();
			//
			PubKExponent.SetFromULong( 65537 );
			//
			int				RandomIndex = 4;
			//
			ulong			TriesCount = 0;
			//
			//	Loop until a suitable pair of primes found.
			//
			while ( true )
			{
				TriesCount++;
				//
				if ( CheckEvents() == false )
					return;
				//
				//	Make desired primes until acceptable ones found.
				//
				if ( MakeAPrime( Prime1, RandomIndex, 10 ) == false )
					return;
				//
				if ( MakeAPrime( Prime2, RandomIndex, 10 ) == false )
					return;
				//
				IntMath.GreatestCommonDivisor( Prime1, Prime2, GCD );
				//
				if ( GCD.IsOne() == false )
				{
					ShowStatus( "They had a GCD: " + IntMath.ToString10( GCD ) );
					MessageBox.Show( "Had a GCD.", "GeigerGraph", MessageBoxButtons.OK );
					continue;
				}//if(
				//
				IntMath.GreatestCommonDivisor( Prime1, PubKExponent, GCD );
				//
				if ( GCD.IsOne() == false )
				{
					ShowStatus( "They had a GCD with PubKExponent: " + IntMath.ToString10( GCD ) );
					MessageBox.Show( "Had a GCD.", "GeigerGraph", MessageBoxButtons.OK );
					continue;
				}//if(
				//
				IntMath.GreatestCommonDivisor( Prime2, PubKExponent, GCD );
				//
				if ( GCD.IsOne() == false )
				{
					ShowStatus( "2) They had a GCD with PubKExponent: " + IntMath.ToString10( GCD ) );
					MessageBox.Show( "Had a GCD.", "GeigerGraph", MessageBoxButtons.OK );
					continue;
				}//if(
				//
				break;
			}//while(
			//
			ShowStatus( "Now I have two probable primes." );
			//
			ShowStatus( "Prime 1:" );
			ShowStatus( IntMath.ToString10( Prime1 ) );
			//
			ShowStatus( " " );
			ShowStatus( "Prime 2:" );
			ShowStatus( IntMath.ToString10( Prime2 ) );
			//
			ShowStatus( " " );
			//
			PubKeyMultiplier.Copy( Prime1 );
			IntMath.Multiply( PubKeyMultiplier, Prime2 );
			//
			//
			Phi.Copy( Prime1 );
			IntMath.SubtractULong( Phi, 1 );
			//
			Temp1.Copy( Prime2 );
			IntMath.SubtractULong( Temp1, 1 );
			//
			IntMath.Multiply( Phi, Temp1 );
			//
			ulong		PhiNModPubKExp;
			//
			PhiNModPubKExp = IntMath.GetMod32( Phi, 65537 );
			//
			ShowStatus( "PhiNModPubKey: " + PhiNModPubKExp.ToString( "N0" ) );
			//
			//
			ulong		YForX;
			//
			for ( uint Loop = 1; Loop < 65537; Loop++ )
			{
				YForX = Loop * PhiNModPubKExp;
				YForX++;
				YForX %= 65537;
				//
				if ( YForX == 0 )
				{
					ShowStatus( "Found Y at: " + Loop.ToString( "N0" ) );
					//
					PrivKInverse.Copy( Phi );
					IntMath.MultiplyULong( PrivKInverse, Loop );
					PrivKInverse.AddULong( 1 );
					//
					IntMath.Divide( PrivKInverse, 
						PubKExponent, Quotient, Remainder );
					//
					if ( Remainder.IsZero() == false )
					{
						MessageBox.Show( "This can't happen.", "GeigerGraph", MessageBoxButtons.OK );
						return;
					}//if(
					//
					PrivKInverse.Copy( Quotient );
					//
					ShowStatus( "PrivKInverseExponent: " + IntMath.ToString10( PrivKInverse ) );
					//
					break;
				}//if(
			}//for(
			//
			Temp.Copy( PrivKInverse );
			IntMath.MultiplyULong( Temp, 65537 );
			IntMath.Divide( Temp, Phi, Quotient, Remainder );
			ShowStatus( "Remainder: " + IntMath.ToString10( Remainder ) );
			//
			TestStart.MakeRandomOdd( RandomIndex );
			Temp.Copy( TestStart );
			ShowStatus( "Before encrypting number: " + IntMath.ToString10( TestStart ) );
			//
			IntMath.ModularPower1( TestStart, PubKExponent, PubKeyMultiplier );
			ShowStatus( "Encrypted number: " + IntMath.ToString10( TestStart ) );
			//
			IntMath.ModularPower1( TestStart, PrivKInverse, PubKeyMultiplier );
			//
			if ( Temp.IsEqual( TestStart ) == false )
			{
				MessageBox.Show( "They are not equal.", "GeigerGraph", MessageBoxButtons.OK );
				return;
			}//if(
			//
			ShowStatus( " " );
			ShowStatus( "They are equal." );
			ShowStatus( " " );
			//
			MessageBox.Show( "Found some primes.", "GeigerGraph", MessageBoxButtons.OK );
		}//TestRSACrypto(
		//
		/////////////////////////////////////////////////////////////////////////
		//
		/////////////////////////////////////////////////////////////////////////
		private void	TestModPowers()
		{
			Integer		Result1 = new Integer();
			Integer		Exponent1 = new Integer();
			Integer		Modulus1 = new Integer();
			//
			//
			Integer		Result2 = new Integer();
			Integer		Exponent2 = new Integer();
			Integer		Modulus2 = new Integer();
			//
			//
			Integer		Temp = new Integer();
			//
			//
			ulong		Counter = 0;
			//
			do
			{
				Counter++;
				//
				if ( CheckEvents() == false )
					return;
				//
				int			Bits = 15;
				Result1.MakeRandomOdd( Bits );
				Modulus1.MakeRandomOdd( Bits );
				Exponent1.MakeRandomOdd( Bits );
				//
				Result2.Copy( Result1 );
				Modulus2.Copy( Modulus1 );
				Exponent2.Copy( Exponent1 );
				//
				IntMath.ModularPower1( Result1, Exponent1, Modulus1 );
				IntMath.ModularPower2( Result2, Exponent2, Modulus2 );
				//
				ShowStatus( "Result 2:" );
				ShowStatus( IntMath.ToString10( Result2 ) );
			}while ( Result1.IsEqual( Result2 ) == true );
			//
			MessageBox.Show( "!Result1.IsEqual( Result2 )", "GeigerGraph", MessageBoxButtons.OK );
		}//TestModPowers(
		//
		/////////////////////////////////////////////////////////////////////////
		//	Tests division of powers of 10.
		/////////////////////////////////////////////////////////////////////////
		private void	TestMultiplyAndDivide()
		{
			
			Integer		Test1Start = new Integer();
			Integer		Test2Start = new Integer();
			Integer		Test3 = new Integer();
			Integer		Test4Divisor = new Integer();
			Integer		Exponent = new Integer();
			Integer		Answer = new Integer();
			Integer		Remainder = new Integer();
			//
			Integer		Temp1 = new Integer();
			Integer		Temp2 = new Integer();
			//
			Test1Start.SetFromULong( 1234 );
			Test2Start.SetFromULong( 5678 );
			//
			ulong		FailCount = 0;
			//
			ulong		Counter = 0;
			//
			do
			{
				Counter++;
				//
				if ( ( Counter & 255 ) == 0 )
				{
					ShowStatus( FailCount.ToString( "N0" ) );
					//
					if ( CheckEvents() == false )
						return;
				}//if(
				//
				Test2Start.AddULong( 1234567 );
				//
				if ( Test1Start.GetIndex() > ( 65 - Test2Start.GetIndex() - 2 ) )
				{
					//
					Test1Start.Copy( Test2Start );
					//
					continue;
				}//if(
				//
				Temp1.Copy( Test1Start );
				//
				IntMath.Multiply( Test1Start, Test2Start );
				//
				//
				IntMath.Divide( Test1Start, 
					Test2Start, Exponent, Remainder );
				//
				if ( Remainder.IsZero() == false )
				{
					MessageBox.Show( "The remainder was not zero.", "GeigerGraph", MessageBoxButtons.OK );
					return;
				}//if(
				//
				if ( Exponent.IsEqual( Temp1 ) == false )
				{
					ShowStatus( " " );
					ShowStatus( " " );
					//
					ShowStatus( "Test1Start:" );
					ShowStatus( IntMath.ToString10( Temp1 ) );
					ShowStatus( " " );
					ShowStatus( "Quotient:" );
					ShowStatus( IntMath.ToString10( Exponent ) );
					//
					MessageBox.Show( "The quotient is not the same as Test1Start.", "GeigerGraph", MessageBoxButtons.OK );
					return;
				}//if(
				//
				if ( Test1Start.GetIndex() >= ( ( 65 / 2 ) - 1 ) )
					continue;
				//
				FailCount++;
				//
				Test3.Copy( Test1Start );
				//
				IntMath.DoSquare( Test3 );
				//
				Test4Divisor.Copy( Test1Start );
				//
				IntMath.Multiply( Test4Divisor, Test1Start );
				//
				if ( Test4Divisor.IsEqual( Test3 ) == false )
					break;
				//
			}while ( true );
			//
			MessageBox.Show( "!Test3.IsEqual( TestSquare ).", "GeigerGraph", MessageBoxButtons.OK );
		}//TestMultiplyAndDivide(
		/////////////////////////////////////////////////////////////////////////
		//
		/////////////////////////////////////////////////////////////////////////
		private void TestRSAKeysForm_FormClosing( object sender, FormClosingEventArgs e )
		{
			//
			//	Cancel the close.
			//
			e.Cancel	= true;
			//
			//	Hide the window and use it again when needed.
			//
			Hide();
		}//TestRSAKeysForm_FormClosing(
		/////////////////////////////////////////////////////////////////////////
		/////////////////////////////////////////////////////////////////////////
		protected override void Dispose( bool disposing )
		{
			if ( disposing && (components != null) )
				components.Dispose();
			//
			base.Dispose( disposing );
		}//Dispose(
		/////////////////////////////////////////////////////////////////////////
		/////////////////////////////////////////////////////////////////////////
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( TestRSAKeysForm ) );
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MainTextBox = new System.Windows.Forms.TextBox();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem} );
			this.menuStrip1.Location = new System.Drawing.Point( 0, 0 );
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size( 602, 28 );
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.testToolStripMenuItem} );
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size( 44, 24 );
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// testToolStripMenuItem
			// 
			this.testToolStripMenuItem.Name = "testToolStripMenuItem";
			this.testToolStripMenuItem.Size = new System.Drawing.Size( 152, 24 );
			this.testToolStripMenuItem.Text = "&Test";
			this.testToolStripMenuItem.Click += new System.EventHandler( this.testToolStripMenuItem_Click );
			// 
			// MainTextBox
			// 
			this.MainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainTextBox.Location = new System.Drawing.Point( 0, 28 );
			this.MainTextBox.Multiline = true;
			this.MainTextBox.Name = "MainTextBox";
			this.MainTextBox.ReadOnly = true;
			this.MainTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.MainTextBox.Size = new System.Drawing.Size( 602, 387 );
			this.MainTextBox.TabIndex = 1;
			// 
			// TestRSAKeysForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size( 602, 415 );
			this.Controls.Add( this.MainTextBox );
			this.Controls.Add( this.menuStrip1 );
			this.Font = new System.Drawing.Font( "Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ( ( byte )( 0 ) ) );
			this.Icon = ( ( System.Drawing.Icon )( resources.GetObject( "$this.Icon" ) ) );
			this.KeyPreview = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "TestRSAKeysForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Test RSA Keys";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.TestRSAKeysForm_FormClosing );
			this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.TestRSAKeysForm_KeyDown );
			this.menuStrip1.ResumeLayout( false );
			this.menuStrip1.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}
	}//class
}//namespace
