using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
namespace TelvoTor
{
	/////////////////////////////////////////////////////////////////////////
	//
	/////////////////////////////////////////////////////////////////////////
	public class TwoMinuteGuideForm : Form
	{
		private IContainer components;
		private MainForm MForm;
		/////////////////////////////////////////////////////////////////////////
		//
		/////////////////////////////////////////////////////////////////////////
		private TwoMinuteGuideForm()
		{
			InitializeComponent();
		}//TwoMinuteGuideForm(
		/////////////////////////////////////////////////////////////////////////
		/////////////////////////////////////////////////////////////////////////
		public TwoMinuteGuideForm( MainForm UseForm )
		{
			InitializeComponent();
			//
			MForm = UseForm;
			//
			string		Text = "The graph suddenly flattened out because the " + 
				"\"averaging period\" changed. During the first two minutes, " + 
				"the graphing appears very rapid and zig-zagged because the program is " + 
				"continuously graphing individual radiation counts that are " +
				"\"minutized\" to vividly demonstrate the randomness of radioactive " + 
				"emissions.  After those first two minutes, the graph \"settles down\" " +
				"because the program starts collecting a full minute of radiation counts " +
				"before graphing.\r\n\r\n" +
				"Over a longer period of time, however, you will observe the graph taking on the " +
				"same zig-zag pattern that you noticed during the first two minutes.";

			GuideTextBox.Text	= Text;
			//
			//	This form is modeless.
			//
			CloseTimer.Interval = 60000;
			CloseTimer.Start();
		}//TwoMinuteGuideForm(

		private void TwoMinuteGuideForm_Shown( object sender, EventArgs e )
		{
			OKButton.Select();
		}//TwoMinuteGuideForm_Shown(
		//
		/////////////////////////////////////////////////////////////////////////
		//
		/////////////////////////////////////////////////////////////////////////
		private void TwoMinuteGuideForm_FormClosing( object sender, FormClosingEventArgs e )
		{
			CloseTimer.Stop();
			//
			if ( MForm.IsDisposed == true )
				return;
            //
			MForm.GlobalProps.SetShowTwoMinuteGuide( ShowGuideCheckBox.Checked );
		}//TwoMinuteGuideForm_FormClosing(
		/////////////////////////////////////////////////////////////////////////
		//
		/////////////////////////////////////////////////////////////////////////
		private void OKButton_Click( object sender, EventArgs e )
		{
			Close();
		}//OKButton_Click(
		/////////////////////////////////////////////////////////////////////////
		/////////////////////////////////////////////////////////////////////////
		private void CloseTimer_Tick( object sender, EventArgs e )
		{
			CloseTimer.Stop();
			//
			//	Close from this level because timer events are 
			//	usually the root of an unbalanced stack.  Closing from
			//	the timer event below this level can cause re-entry problems.
			//
			Close();
		}//CloseTimer_Tick(

		/////////////////////////////////////////////////////////////////////////
		/////////////////////////////////////////////////////////////////////////
		protected override void Dispose( bool disposing )
		{
			if ( disposing && (components != null) )
				components.Dispose();
			//
			base.Dispose(disposing);
		}//Dispose(
		/////////////////////////////////////////////////////////////////////////
		/////////////////////////////////////////////////////////////////////////
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( TwoMinuteGuideForm ) );
			this.GuideTextBox = new System.Windows.Forms.TextBox();
			this.OKButton = new System.Windows.Forms.Button();
			this.ShowGuideCheckBox = new System.Windows.Forms.CheckBox();
			this.CloseTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// GuideTextBox
			// 
			this.GuideTextBox.Location = new System.Drawing.Point(8, 8);
			this.GuideTextBox.Multiline = true;
			this.GuideTextBox.Name = "GuideTextBox";
			this.GuideTextBox.ReadOnly = true;
			this.GuideTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.GuideTextBox.Size = new System.Drawing.Size(462, 162);
			this.GuideTextBox.TabIndex = 0;
			// 
			// OKButton
			// 
			this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.OKButton.Location = new System.Drawing.Point(6, 178);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 26);
			this.OKButton.TabIndex = 1;
			this.OKButton.Text = "&OK";
			this.OKButton.UseVisualStyleBackColor = true;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// ShowGuideCheckBox
			// 
			this.ShowGuideCheckBox.AutoSize = true;
			this.ShowGuideCheckBox.Checked = true;
			this.ShowGuideCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ShowGuideCheckBox.Location = new System.Drawing.Point(92, 180);
			this.ShowGuideCheckBox.Name = "ShowGuideCheckBox";
			this.ShowGuideCheckBox.Size = new System.Drawing.Size(214, 22);
			this.ShowGuideCheckBox.TabIndex = 2;
			this.ShowGuideCheckBox.Text = "Show this guide in the future";
			this.ShowGuideCheckBox.UseVisualStyleBackColor = true;
			// 
			// CloseTimer
			// 
			this.CloseTimer.Tick += new System.EventHandler(this.CloseTimer_Tick);
			// 
			// TwoMinuteGuideForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Silver;
			this.ClientSize = new System.Drawing.Size(477, 209);
			this.Controls.Add(this.ShowGuideCheckBox);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.GuideTextBox);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TwoMinuteGuideForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "GeigerGraph";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TwoMinuteGuideForm_FormClosing);
			this.Shown += new System.EventHandler(this.TwoMinuteGuideForm_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private TextBox GuideTextBox;
		private Button OKButton;
		private CheckBox ShowGuideCheckBox;
		private Timer CloseTimer;
		//
	}//class
}//namespace
