using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor
{
	public class TextMsgConfigFormComp
	{
	// Class Vars
	  private TextMsgConfigForm TextMsgForm; // Need This So As To Not Have 2 Different Versions Of This Code

	// Vars Used On Screen
		internal Panel MainPanel;
	  private Panel TopPanel;
	  private Panel BottomPanel;
	  private Panel MiddlePanel;
		private GroupBox AllTextGroupBox;
		internal TextBox GuideTextBox;		
		internal Label CycleDelayLabel, UserIDLabel, TextPhonePrLabel, TextPhone1stLabel, TextPhone2ndLabel, ValidCodeLabel, PasswordLabel;
	  internal TextBox PasswordTextBox, UserIDTextBox, TextPhonePrTextBox, TextPhone1stTextBox, TextPhone2ndTextBox, ValidCodeTextBox;	  
		internal NumericUpDown DelayNumericUpDown;
		private Button GetValidateButton;
		internal Button SendValidateButton;
	  internal CheckBox EnableSendingCheckBox;
	  private Button ACancelButton, OKButton;
	  internal TextBox DomainTextBox;
	  internal Label DomainLabel;
	  internal Label PortLabel;
	  internal TextBox PortTextBox;
	  internal ToolTip MainToolTip;
	  internal TextBox Guide2TextBox;
		
		public TextMsgConfigFormComp(TextMsgConfigForm UseTxtForm)
		{
			TextMsgForm = UseTxtForm;
			InitializeComponents();
			CycleDelayLabel.Visible = false;
			UserIDLabel.Visible = false;
			PasswordLabel.Visible = false;
			PasswordTextBox.Visible = false;
			UserIDTextBox.Visible = false;		
			DelayNumericUpDown.Visible = false;
			EnableSendingCheckBox.Visible = false;
			DomainTextBox.Visible = false;
			DomainLabel.Visible = false;
			PortLabel.Visible = false;
			PortTextBox.Visible = false;
			OKButton.Visible = false;
			ACancelButton.Visible = false;
			MiddlePanel.Visible = false;
			BottomPanel.Visible = false;
			Guide2TextBox.Visible = false;
			ValidCodeLabel.Visible = false;
			ValidCodeTextBox.Visible = false;
			SendValidateButton.Visible = false;
		}
		
	  private void InitializeComponents()
	  {
	  	MainPanel = new Panel();
	  	this.MainPanel.BorderStyle = BorderStyle.FixedSingle;
			this.MainPanel.Dock = DockStyle.Fill;			
			this.MainPanel.Location = new Point(0, 478);
			this.MainPanel.Name = "MainPanel";
			this.MainPanel.Size = new Size(779, 36);
	  
	  
			System.ComponentModel.ComponentResourceManager ResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(TextMsgConfigForm));
	// 
	// TopPanel	    
 	// 
		this.TopPanel = new Panel();    
		this.Guide2TextBox = new TextBox();
		this.AllTextGroupBox = new GroupBox();
		this.PortLabel = new Label();
		this.PortTextBox = new TextBox();
		this.DomainTextBox = new TextBox();
		this.DomainLabel = new Label();
		this.GetValidateButton = new Button();
		this.SendValidateButton = new Button();
		this.PasswordTextBox = new TextBox();
		this.UserIDTextBox = new TextBox();
		this.TextPhonePrTextBox = new TextBox();
		this.TextPhone1stTextBox = new TextBox();
		this.TextPhone2ndTextBox = new TextBox();
		this.ValidCodeTextBox = new TextBox();
		this.DelayNumericUpDown = new NumericUpDown();
		this.PasswordLabel = new Label();
		this.CycleDelayLabel = new Label();
		this.UserIDLabel = new Label();
		this.TextPhonePrLabel = new Label();
		this.TextPhone1stLabel = new Label();
		this.TextPhone2ndLabel = new Label();
		this.ValidCodeLabel = new Label();
		this.GuideTextBox = new TextBox();
		// 
		// BottomPanel
		// 
		this.BottomPanel = new Panel();
		this.EnableSendingCheckBox = new CheckBox();
		this.ACancelButton = new Button();
		this.OKButton = new Button();
		// 
		// MiddlePanel
		// 
		this.MiddlePanel = new Panel();
		this.MainToolTip = new ToolTip();

		this.TopPanel.SuspendLayout();
		this.AllTextGroupBox.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.DelayNumericUpDown)).BeginInit();
		this.BottomPanel.SuspendLayout();
		this.MiddlePanel.SuspendLayout();
		this.MainPanel.SuspendLayout();
		// 
		// TopPanel
		// 
		this.TopPanel.BorderStyle = BorderStyle.FixedSingle;
		this.TopPanel.Controls.Add(this.Guide2TextBox);
		this.TopPanel.Controls.Add(this.AllTextGroupBox);
		this.TopPanel.Controls.Add(this.GuideTextBox);
		this.TopPanel.Dock = DockStyle.Top;
		this.TopPanel.Location = new Point(0, 0);
		this.TopPanel.Name = "TopPanel";
		this.TopPanel.Size = new Size(772, 368);
		this.TopPanel.TabIndex = 0;
		// 
		// Guide2TextBox
		// 
		this.Guide2TextBox.Location = new Point(8, 284);
		this.Guide2TextBox.Multiline = true;
		this.Guide2TextBox.Name = "Guide2TextBox";
		this.Guide2TextBox.ReadOnly = true;
		this.Guide2TextBox.ScrollBars = ScrollBars.Vertical;
		this.Guide2TextBox.Size = new Size(752, 72);
		this.Guide2TextBox.TabIndex = 2;
		// 
		// AllTextGroupBox
		// 
		this.AllTextGroupBox.Controls.Add(this.PortLabel);
		this.AllTextGroupBox.Controls.Add(this.PortTextBox);
		this.AllTextGroupBox.Controls.Add(this.DomainTextBox);
		this.AllTextGroupBox.Controls.Add(this.DomainLabel);
		this.AllTextGroupBox.Controls.Add(this.GetValidateButton);
		this.AllTextGroupBox.Controls.Add(this.SendValidateButton);
		this.AllTextGroupBox.Controls.Add(this.PasswordTextBox);
		this.AllTextGroupBox.Controls.Add(this.UserIDTextBox);
		this.AllTextGroupBox.Controls.Add(this.TextPhonePrTextBox);
		this.AllTextGroupBox.Controls.Add(this.TextPhone1stTextBox);
		this.AllTextGroupBox.Controls.Add(this.TextPhone2ndTextBox);
		this.AllTextGroupBox.Controls.Add(this.ValidCodeTextBox);
		this.AllTextGroupBox.Controls.Add(this.DelayNumericUpDown);
		this.AllTextGroupBox.Controls.Add(this.PasswordLabel);
		this.AllTextGroupBox.Controls.Add(this.CycleDelayLabel);
		this.AllTextGroupBox.Controls.Add(this.UserIDLabel);
		this.AllTextGroupBox.Controls.Add(this.TextPhonePrLabel);
		this.AllTextGroupBox.Controls.Add(this.TextPhone1stLabel);
		this.AllTextGroupBox.Controls.Add(this.TextPhone2ndLabel);
		this.AllTextGroupBox.Controls.Add(this.ValidCodeLabel);
		this.AllTextGroupBox.Location = new Point(8, 78);
		this.AllTextGroupBox.Name = "AllTextGroupBox";
		this.AllTextGroupBox.Size = new Size(590, 90);
		this.AllTextGroupBox.TabIndex = 1;
		this.AllTextGroupBox.TabStop = false;
		this.AllTextGroupBox.Text = " All Text Messages ";
		// 
		// PortLabel
		// 
		this.PortLabel.AutoSize = true;
		this.PortLabel.Location = new Point(596, 110);
		this.PortLabel.Name = "PortLabel";
		this.PortLabel.Size = new Size(40, 18);
		this.PortLabel.TabIndex = 11;
		this.PortLabel.Text = "P&ort:";
		// 
		// PortTextBox
		// 
		this.PortTextBox.Location = new Point(644, 108);
		this.PortTextBox.Name = "PortTextBox";
		this.PortTextBox.Size = new Size(100, 23);
		this.PortTextBox.TabIndex = 12;
		// 
		// DomainTextBox
		// 
		this.DomainTextBox.Location = new Point(194, 108);
		this.DomainTextBox.Name = "DomainTextBox";
		this.DomainTextBox.Size = new Size(344, 23);
		this.DomainTextBox.TabIndex = 10;
		// 
		// DomainLabel
		// 
		this.DomainLabel.AutoSize = true;
		this.DomainLabel.Location = new Point(6, 110);
		this.DomainLabel.Name = "DomainLabel";
		this.DomainLabel.Size = new Size(108, 18);
		this.DomainLabel.TabIndex = 9;
		this.DomainLabel.Text = "Domain &Name:";
		// 		
		// GetValidateButton
		// 
		this.GetValidateButton.Cursor = Cursors.Hand;
		this.GetValidateButton.Location = new Point(390, 24);
		this.GetValidateButton.Name = "GetValidateButton";
		this.GetValidateButton.Size = new Size(190, 26);
		this.GetValidateButton.TabIndex = 3;
		this.GetValidateButton.Text = "Get &Validation Code";
		this.GetValidateButton.UseVisualStyleBackColor = true;
		this.GetValidateButton.Click += TextMsgForm.GetValidateButton_Click;
		// 
		// SendValidateButton
		// 
		this.SendValidateButton.Cursor = Cursors.Hand;
		this.SendValidateButton.Location = new Point(390, 52);
		this.SendValidateButton.Name = "SendValidateButton";
		this.SendValidateButton.Size = new Size(190, 26);
		this.SendValidateButton.TabIndex = 3;
		this.SendValidateButton.Text = "&Send Validation Code";
		this.SendValidateButton.UseVisualStyleBackColor = true;
		this.SendValidateButton.Click += TextMsgForm.SendValidateButton_Click;
		// 
		// PasswordTextBox
		// 
		this.PasswordTextBox.Location = new Point(552, 80);
		this.PasswordTextBox.Name = "PasswordTextBox";
		this.PasswordTextBox.Size = new Size(192, 23);
		this.PasswordTextBox.TabIndex = 8;
		// 
		// UserIDTextBox
		// 
		this.UserIDTextBox.Location = new Point(194, 80);
		this.UserIDTextBox.Name = "UserIDTextBox";
		this.UserIDTextBox.Size = new Size(264, 23);
		this.UserIDTextBox.TabIndex = 6;
		// 
		// TextPhonePrTextBox
		// 
		this.TextPhonePrTextBox.Location = new Point(194, 24);
		this.TextPhonePrTextBox.Name = "TextPhoneTextBox";
		this.TextPhonePrTextBox.Size = new Size(180, 23);
		this.TextPhonePrTextBox.TabIndex = 2;
		this.TextPhonePrTextBox.Leave += TextMsgForm.TextPhoneTextBox_Leave;
		// 
		// TextPhone1stTextBox
		// 
		this.TextPhone1stTextBox.Location = new Point(194, 54);
		this.TextPhone1stTextBox.Name = "TextPhoneTextBox";
		this.TextPhone1stTextBox.Size = new Size(180, 23);
		this.TextPhone1stTextBox.TabIndex = 2;
		// 
		// TextPhone2ndTextBox
		// 
		this.TextPhone2ndTextBox.Location = new Point(194, 84);
		this.TextPhone2ndTextBox.Name = "TextPhoneTextBox";
		this.TextPhone2ndTextBox.Size = new Size(180, 23);
		this.TextPhone2ndTextBox.TabIndex = 2;
		// 
		// ValidCodeTextBox
		// 
		this.ValidCodeTextBox.Location = new Point(194, 54);
		this.ValidCodeTextBox.Name = "ValidCodeTextBox";
		this.ValidCodeTextBox.Size = new Size(180, 23);
		this.ValidCodeTextBox.TabIndex = 4;
		// 
		// DelayNumericUpDown
		// 
		this.DelayNumericUpDown.Location = new Point(194, 138);
		this.DelayNumericUpDown.Minimum = new Decimal(new int[] {
													5,
													0,
													0,
													0});
		this.DelayNumericUpDown.Name = "DelayNumericUpDown";
		this.DelayNumericUpDown.Size = new Size(66, 23);
		this.DelayNumericUpDown.TabIndex = 14;
		this.DelayNumericUpDown.Value = new Decimal(new int[] {
													5,
													0,
													0,
													0});
		// 
		// PasswordLabel
		// 
		this.PasswordLabel.AutoSize = true;
		this.PasswordLabel.Location = new Point(468, 82);
		this.PasswordLabel.Name = "PasswordLabel";
		this.PasswordLabel.Size = new Size(79, 18);
		this.PasswordLabel.TabIndex = 7;
		this.PasswordLabel.Text = "&Password:";
		// 
		// CycleDelayLabel
		// 
		this.CycleDelayLabel.AutoSize = true;
		this.CycleDelayLabel.Location = new Point(6, 140);
		this.CycleDelayLabel.Name = "CycleDelayLabel";
		this.CycleDelayLabel.Size = new Size(127, 18);
		this.CycleDelayLabel.TabIndex = 13;
		this.CycleDelayLabel.Text = "Cycle Delay &Time:";
		// 
		// UserIDLabel
		// 
		this.UserIDLabel.AutoSize = true;
		this.UserIDLabel.Location = new Point(6, 82);
		this.UserIDLabel.Name = "UserIDLabel";
		this.UserIDLabel.Size = new Size(164, 18);
		this.UserIDLabel.TabIndex = 5;
		this.UserIDLabel.Text = "&User ID or Login Name:";
		// 
		// TextPhonePrLabel
		// 
		this.TextPhonePrLabel.AutoSize = true;
		this.TextPhonePrLabel.Location = new Point(6, 26);
		this.TextPhonePrLabel.Name = "TextPhoneLabel";
		this.TextPhonePrLabel.Size = new Size(106, 18);
		this.TextPhonePrLabel.TabIndex = 1;
		this.TextPhonePrLabel.Text = "&Text Message Phone:";
		// 
		// TextPhone1stLabel
		// 
		this.TextPhone1stLabel.AutoSize = true;
		this.TextPhone1stLabel.Location = new Point(6, 56);
		this.TextPhone1stLabel.Name = "TextPhoneLabel";
		this.TextPhone1stLabel.Size = new Size(106, 18);
		this.TextPhone1stLabel.TabIndex = 1;
		this.TextPhone1stLabel.Text = "Text Phone Extra &1:";
		// 
		// TextPhone2ndLabel
		// 
		this.TextPhone2ndLabel.AutoSize = true;
		this.TextPhone2ndLabel.Location = new Point(6, 86);
		this.TextPhone2ndLabel.Name = "TextPhoneLabel";
		this.TextPhone2ndLabel.Size = new Size(106, 18);
		this.TextPhone2ndLabel.TabIndex = 1;
		this.TextPhone2ndLabel.Text = "Text Phone Extra &2:";
		// 
		// ValidCodeLabel
		// 
		this.ValidCodeLabel.AutoSize = true;
		this.ValidCodeLabel.Location = new Point(6, 56);
		this.ValidCodeLabel.Name = "ValidCodeLabel";
		this.ValidCodeLabel.Size = new Size(189, 18);
		this.ValidCodeLabel.TabIndex = 3;
		this.ValidCodeLabel.Text = "&Validation Code Rec'd:";
		// 
		// GuideTextBox
		// 
		this.GuideTextBox.Location = new Point(8, 6);
		this.GuideTextBox.Multiline = true;
		this.GuideTextBox.Name = "GuideTextBox";
		this.GuideTextBox.ReadOnly = true;
		this.GuideTextBox.ScrollBars = ScrollBars.Vertical;
		this.GuideTextBox.Size = new Size(590, 64);
		this.GuideTextBox.TabIndex = 0;
		// 
		// BottomPanel
		// 
		this.BottomPanel.BorderStyle = BorderStyle.FixedSingle;
		this.BottomPanel.Controls.Add(this.EnableSendingCheckBox);
		this.BottomPanel.Controls.Add(this.ACancelButton);
		this.BottomPanel.Controls.Add(this.OKButton);
		this.BottomPanel.Dock = DockStyle.Bottom;
		this.BottomPanel.Location = new Point(0, 574);
		this.BottomPanel.Name = "BottomPanel";
		this.BottomPanel.Size = new Size(772, 43);
		this.BottomPanel.TabIndex = 4;
		// 
		// EnableSendingCheckBox
		// 
		this.EnableSendingCheckBox.AutoSize = true;
		this.EnableSendingCheckBox.Location = new Point(206, 8);
		this.EnableSendingCheckBox.Name = "EnableSendingCheckBox";
		this.EnableSendingCheckBox.Size = new Size(219, 22);
		this.EnableSendingCheckBox.TabIndex = 2;
		this.EnableSendingCheckBox.Text = "&Enable Sending E-mail Alerts";
		this.EnableSendingCheckBox.UseVisualStyleBackColor = true;
		// 
		// ACancelButton
		// 
		this.ACancelButton.Cursor = Cursors.Hand;
		this.ACancelButton.Location = new Point(90, 6);
		this.ACancelButton.Name = "ACancelButton";
		this.ACancelButton.Size = new Size(75, 26);
		this.ACancelButton.TabIndex = 1;
		this.ACancelButton.Text = "&Cancel";
		this.ACancelButton.UseVisualStyleBackColor = true;
		this.ACancelButton.Click += TextMsgForm.ACancelButton_Click;
		// 
		// OKButton
		// 
		this.OKButton.Cursor = Cursors.Hand;
		this.OKButton.Location = new Point(6, 6);
		this.OKButton.Name = "OKButton";
		this.OKButton.Size = new Size(75, 26);
		this.OKButton.TabIndex = 0;
		this.OKButton.Text = "&OK";
		this.OKButton.UseVisualStyleBackColor = true;
		this.OKButton.Click += TextMsgForm.OKButton_Click;
		// 
		// MiddlePanel
		// 
		this.MiddlePanel.Dock = DockStyle.Fill;
		this.MiddlePanel.Location = new Point(0, 368);
		this.MiddlePanel.Name = "MiddlePanel";
		this.MiddlePanel.Size = new Size(772, 206);
		this.MiddlePanel.TabIndex = 3;
		// 
		// Controls
		// 
		this.MainPanel.Controls.Add(this.MiddlePanel);
		this.MainPanel.Controls.Add(this.BottomPanel);
		this.MainPanel.Controls.Add(this.TopPanel);
		// 
		// TextConfigForm
		// 		
		TextMsgForm.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
		TextMsgForm.FormBorderStyle = FormBorderStyle.FixedDialog;
		TextMsgForm.Icon = (Icon)ResourceManager.GetObject("$this.Icon");
		TextMsgForm.MinimizeBox = false;
		TextMsgForm.Name = "TextConfigForm";
		TextMsgForm.StartPosition = FormStartPosition.CenterScreen;
		TextMsgForm.Text = "Text Alert Configuration";
		TextMsgForm.AutoScaleMode = AutoScaleMode.None;
		TextMsgForm.BackColor = Color.Silver;
		TextMsgForm.ForeColor = Color.Black;
		TextMsgForm.ClientSize = new Size(612, 182);
		TextMsgForm.FormClosing += TextMsgForm.TextMsgConfigForm_FormClosing;

		TopPanel.ResumeLayout(false);
		TopPanel.PerformLayout();
		AllTextGroupBox.ResumeLayout(false);
		AllTextGroupBox.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.DelayNumericUpDown)).EndInit();
		BottomPanel.ResumeLayout(false);
		BottomPanel.PerformLayout();
		MiddlePanel.ResumeLayout(false);
		MainPanel.ResumeLayout(false);
	  }
	  
		internal void FreeAll()
		{
			TopPanel.Dispose();
			BottomPanel.Dispose();
			MiddlePanel.Dispose();
			AllTextGroupBox.Dispose();
			GuideTextBox.Dispose();
			CycleDelayLabel.Dispose();
			UserIDLabel.Dispose();
			TextPhonePrLabel.Dispose();
			TextPhone1stLabel.Dispose();
			TextPhone2ndLabel.Dispose();
			ValidCodeLabel.Dispose();
			PasswordLabel.Dispose();
			PasswordTextBox.Dispose();
			UserIDTextBox.Dispose();
			TextPhonePrTextBox.Dispose();
			TextPhone1stTextBox.Dispose();
			TextPhone2ndTextBox.Dispose();
			ValidCodeTextBox.Dispose();
			DelayNumericUpDown.Dispose();
			GetValidateButton.Dispose();
			SendValidateButton.Dispose();
			EnableSendingCheckBox.Dispose();
			ACancelButton.Dispose();
			OKButton.Dispose();
			DomainTextBox.Dispose();
			DomainLabel.Dispose();
			PortLabel.Dispose();
			PortTextBox.Dispose();
			MainToolTip.Dispose();
			Guide2TextBox.Dispose();
			MainPanel.Dispose();
		}
	}
}
