using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
///
namespace TelvoTor
{
	/////////////////////////////////////////////////////////////////////////
	//
	/////////////////////////////////////////////////////////////////////////
	public class TestHTTPForm : Form
	{
		private IContainer components;
		///
		private MenuStrip menuStrip1;
		///
		private ToolStripMenuItem fileToolStripMenuItem;
		///
		private ToolStripMenuItem closeToolStripMenuItem;
		///
		private NetworkStream	NetStream;
		///
		private TcpClient		Client;
		///
		private TextBox MainTextBox;
		///
		private Timer CheckTimer;
		///
		private string AllInputS = "";
		///
		private ToolStripMenuItem startTestToolStripMenuItem;
		private ToolStripMenuItem freeEverythingToolStripMenuItem;
		//
		/////////////////////////////////////////////////////////////////////////
		//
		/////////////////////////////////////////////////////////////////////////
		public TestHTTPForm()
		{
			InitializeComponent();
			//
			Client			= new TcpClient();
			Client.ReceiveTimeout	= 45000;
			Client.SendTimeout		= 30000;
			//
			CheckTimer.Interval		= 1000;
			CheckTimer.Start();
		}//TestHTTPForm(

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

		private void closeToolStripMenuItem_Click( object sender, EventArgs e )
		{
			Close();
		}//closeToolStripMenuItem_Click(
		//
		/////////////////////////////////////////////////////////////////////////
		//
		/////////////////////////////////////////////////////////////////////////
		internal void FreeEverything()
		{
			//	Free NetStream, Client.
			//
			if ( NetStream != null )
			{
				NetStream.Close();
				NetStream = null;
			}
			//
			if ( Client != null )
			{
				Client.Close();
				Client = null;
			}
		}//FreeEverything(
		//
		/////////////////////////////////////////////////////////////////////////
		//
		/////////////////////////////////////////////////////////////////////////
		internal bool IsShutDown()
		{
			if ( Client == null )
				return true;
			//
			//	Declared in:	Reference Assemblies\Framework\v4.5\System.dll
			//
			if ( Client.Connected == false )
			{
				FreeEverything();
				return true;
			}//if(
			//
			return false;
		}//IsShutDown(
		//
		/////////////////////////////////////////////////////////////////////////
		//	Returns bytes available on Socket.  Does not include inside buffer.
		/////////////////////////////////////////////////////////////////////////
		private int	GetAvailable()
		{
			if ( IsShutDown() )
				return 0;
			//
			try
			{
				return Client.Available;
			}//try
			catch ( Exception )
			{
				FreeEverything();
				return 0;
			}//catch(
		}//GetAvailable(
		/////////////////////////////////////////////////////////////////////////
		//
		/////////////////////////////////////////////////////////////////////////
		private bool DataIsAvailable()
		{
			if ( NetStream == null )
				return false;
			//
			try
			{
				if ( NetStream.DataAvailable == true )
					return true;
				//
				return false;
			}//try
			catch
			{
				FreeEverything();
				return false;
			}//catch(
		}//DataIsAvailable(
		//
		/////////////////////////////////////////////////////////////////////////
		//
		/////////////////////////////////////////////////////////////////////////
		internal bool SendString( string Data )
		{
			if ( IsShutDown() == true )
				return false;
			//
			if ( NetStream == null )
			{
				ShowStatus( "NetStream is null in SendString()." );
				return false;
			}//if(
			//
			//	Convert string to bytes.
			//
			byte[]		Bytes = UTF8Strings.StringToBytes( Data );
			//
			//	Send it.
			//
			try
			{
				NetStream.Write( Bytes, 0, Bytes.Length );
			}//try
			catch
			{
				ShowStatus( "Could not send string." );
				return false;
			}//catch(
			//
			return true;
		}//SendString(
		/////////////////////////////////////////////////////////////////////////
		//
		/////////////////////////////////////////////////////////////////////////
		internal void ReadToInBuffer()
		{
			if ( IsShutDown() == true )
				return;
            //	NetStream.DataAvailable has a false positive problem.
            //	It will say there is data available, but there is none.  That
            //	is why it has a timeout.  Good news is you can force a read
            //	and get a good result the next time through.
			//
			//	Declared in:	Reference Assemblies\Framework\v4.5\System.dll
			//
			try
			{
				//
				//	Declared in:	Reference Assemblies\Framework\v4.5\System.dll
				//
				if ( Client.Connected == false )
				{
					FreeEverything();
					return;
				}//if(
				//
				//
				if ( GetAvailable() == 0 )
					return;
				//
				if ( NetStream == null )
					NetStream = Client.GetStream();
				//
				if ( DataIsAvailable() == false )
					return;
				//
				const int		BufferSize = 65536;
				//
				byte[]			Bytes = new Byte[ BufferSize ];
				//
				for ( int Loop = 0; Loop < 10; Loop++ )
				{
					if ( DataIsAvailable() == false )
						break;
					//
					int				BytesRead = NetStream.Read( Bytes, 
						offset: 0, size: Bytes.Length );
					//
					if ( BytesRead == 0 )
						break;
					//
					//	Got this data.
					//
					string	s = UTF8Strings.BytesToString( Bytes, BytesRead );
					ShowStatus( s );
					AllInputS += s;
				}//for(
			}//try
			catch ( Exception ex )
			{
				ShowStatus( "Exception in ReadToInBuffer():" );
				ShowStatus( ex.Message );
				FreeEverything();
				return;
			}//catch(
		}//ReadToInBuffer(
		/// <summary>
		/// This is a blocking command.
		/// </summary>
		internal bool Connect( string ServerIP, int ServerPort )
		{	
			try
			{
				ShowStatus( "Starting to connect." );
				//
				Client = new TcpClient();
				//
				Client.ReceiveTimeout	= 45000;
				Client.SendTimeout		= 30000;
				//
				Client.Connect( ServerIP, ServerPort );
			}//try
			catch ( Exception ex )
			{
				ShowStatus( "Could not connect to the server: " + ServerIP );
				ShowStatus( ex.Message );
				return false;
			}//catch(
			//
			//	The NetworkStream has very unpredictable behavior.  If the server
			//	doesn't respond, the program can crash at DataAvailable since
			//	the NetworkStream is not valid.
			//
			System.Threading.Thread.Sleep(	200 );
			//
			try
			{
				NetStream = Client.GetStream();
			}//try
			catch ( Exception ex )
			{
				ShowStatus( "Could not connect to the server (2): " + ServerIP );
				ShowStatus( ex.Message );
				//
				NetStream = null;
				return false;
			}//catch(
			//
			return true;
		}//Connect(

		internal bool GetJpeg()
		{
			if ( Connect("www.counter-data.example", 80 ) == false )
				return false;
			//
			ShowStatus( "Connected to server." );
			//
			string	Request = "GET /USA.jpg HTTP/1.1\r\n" + 
				"Host: counter-data.example\r\n" + 
				"User-Agent: Mozilla/5.0 (Windows NT 6.1; WOW64; rv:30.0) Gecko/20100101 Firefox/30.0\r\n" + 
				"Accept: text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8\r\n" + 
				"Accept-Language: en-US,en;q=0.5\r\n" +
				"Accept-Encoding: gzip, deflate\r\n" + 
				"Connection: keep-alive\r\n" + 
				"\r\n";
			//
			//	GET
			//
			SendString( Request );
			//
			return true;
		}//GetJpeg(
		
		private void CheckTimer_Tick( object sender, EventArgs e )
		{
			ReadToInBuffer();
		}//CheckTimer_Tick(
		//
		/////////////////////////////////////////////////////////////////////////
		//
		/////////////////////////////////////////////////////////////////////////
		private void startTestToolStripMenuItem_Click( object sender, EventArgs e )
		{
			GetJpeg();
		}//startTestToolStripMenuItem_Click(

		private void freeEverythingToolStripMenuItem_Click( object sender, EventArgs e )
		{
            FreeEverything();
		}//freeEverythingToolStripMenuItem_Click(

		/////////////////////////////////////////////////////////////////////////
		/////////////////////////////////////////////////////////////////////////
		protected override void Dispose( bool disposing )
		{
			if ( disposing && (components != null ) )
				components.Dispose();
			//
			base.Dispose( disposing );
		}//Dispose(
		/////////////////////////////////////////////////////////////////////////
		/////////////////////////////////////////////////////////////////////////
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MainTextBox = new System.Windows.Forms.TextBox();
			this.CheckTimer = new System.Windows.Forms.Timer( this.components );
			this.startTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.freeEverythingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem} );
			this.menuStrip1.Location = new System.Drawing.Point( 0, 0 );
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size( 669, 28 );
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.startTestToolStripMenuItem,
            this.freeEverythingToolStripMenuItem,
            this.closeToolStripMenuItem} );
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size( 44, 24 );
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// closeToolStripMenuItem
			// 
			this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
			this.closeToolStripMenuItem.Size = new System.Drawing.Size( 175, 24 );
			this.closeToolStripMenuItem.Text = "&Close";
			this.closeToolStripMenuItem.Click += new System.EventHandler( this.closeToolStripMenuItem_Click );
			// 
			// MainTextBox
			// 
			this.MainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainTextBox.Location = new System.Drawing.Point( 0, 28 );
			this.MainTextBox.Multiline = true;
			this.MainTextBox.Name = "MainTextBox";
			this.MainTextBox.ReadOnly = true;
			this.MainTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.MainTextBox.Size = new System.Drawing.Size( 669, 384 );
			this.MainTextBox.TabIndex = 1;
			// 
			// CheckTimer
			// 
			this.CheckTimer.Tick += new System.EventHandler( this.CheckTimer_Tick );
			// 
			// startTestToolStripMenuItem
			// 
			this.startTestToolStripMenuItem.Name = "startTestToolStripMenuItem";
			this.startTestToolStripMenuItem.Size = new System.Drawing.Size( 175, 24 );
			this.startTestToolStripMenuItem.Text = "&Start Test";
			this.startTestToolStripMenuItem.Click += new System.EventHandler( this.startTestToolStripMenuItem_Click );
			// 
			// freeEverythingToolStripMenuItem
			// 
			this.freeEverythingToolStripMenuItem.Name = "freeEverythingToolStripMenuItem";
			this.freeEverythingToolStripMenuItem.Size = new System.Drawing.Size( 179, 24 );
			this.freeEverythingToolStripMenuItem.Text = "Free Everything";
			this.freeEverythingToolStripMenuItem.Click += new System.EventHandler( this.freeEverythingToolStripMenuItem_Click );
			// 
			// TestHTTPForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size( 669, 412 );
			this.Controls.Add( this.MainTextBox );
			this.Controls.Add( this.menuStrip1 );
			this.Font = new System.Drawing.Font( "Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ( ( byte )( 0 ) ) );
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "TestHTTPForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TestHTTPForm";
			this.menuStrip1.ResumeLayout( false );
			this.menuStrip1.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}

	}//class
}//namespace
