using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor
{
	public partial class FTPConfigFileSendForm : Form
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TelvoTor.FTPConfigFileSendForm));
            this.GuideTextBox = new TextBox();
            this.OKButton = new Button();
            this.ACancelButton = new Button();
            this.FTPServerGroupBox = new GroupBox();
            this.EnableAllFTPSendCheckBox = new CheckBox();
            this.PasswordLabel = new Label();
            this.LoginNameLabel = new Label();
            this.ServerLabel = new Label();
            this.PasswordTextBox = new TextBox();
            this.LoginNameTextBox = new TextBox();
            this.ServerTextBox = new TextBox();
            this.FileSettingsGroupBox = new GroupBox();
            this.EnableSendingFileCheckBox = new CheckBox();
            this.FrequencyNumericUpDown = new NumericUpDown();
            this.FrequencyLabel = new Label();
            this.DirectoryLabel = new Label();
            this.SendToDirectoryTextBox = new TextBox();
            this.FileNameLabel = new Label();
            this.SendToFileNameTextBox = new TextBox();
            this.OpenFileDialog1 = new OpenFileDialog();
            this.FTPServerGroupBox.SuspendLayout();
            this.FileSettingsGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.FrequencyNumericUpDown)).BeginInit();
            base.SuspendLayout();
            this.GuideTextBox.Location = new Point(8, 8);
            this.GuideTextBox.Multiline = true;
            this.GuideTextBox.Name = "GuideTextBox";
            this.GuideTextBox.ReadOnly = true;
            this.GuideTextBox.ScrollBars = ScrollBars.Vertical;
            this.GuideTextBox.Size = new Size(0x1de, 0x62);
            this.GuideTextBox.TabIndex = 0;
            this.OKButton.Location = new Point(6, 0x16e);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(0x4b, 0x1a);
            this.OKButton.TabIndex = 0x12;
            this.OKButton.Text = "&OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            this.ACancelButton.Location = new Point(90, 0x16e);
            this.ACancelButton.Name = "ACancelButton";
            this.ACancelButton.Size = new Size(0x4b, 0x1a);
            this.ACancelButton.TabIndex = 0x13;
            this.ACancelButton.Text = "&Cancel";
            this.ACancelButton.UseVisualStyleBackColor = true;
            this.ACancelButton.Click += new EventHandler(this.ACancelButton_Click);
            this.FTPServerGroupBox.Controls.Add(this.EnableAllFTPSendCheckBox);
            this.FTPServerGroupBox.Controls.Add(this.PasswordLabel);
            this.FTPServerGroupBox.Controls.Add(this.LoginNameLabel);
            this.FTPServerGroupBox.Controls.Add(this.ServerLabel);
            this.FTPServerGroupBox.Controls.Add(this.PasswordTextBox);
            this.FTPServerGroupBox.Controls.Add(this.LoginNameTextBox);
            this.FTPServerGroupBox.Controls.Add(this.ServerTextBox);
            this.FTPServerGroupBox.Location = new Point(6, 0x72);
            this.FTPServerGroupBox.Name = "FTPServerGroupBox";
            this.FTPServerGroupBox.Size = new Size(0x1e4, 120);
            this.FTPServerGroupBox.TabIndex = 1;
            this.FTPServerGroupBox.TabStop = false;
            this.FTPServerGroupBox.Text = " FTP Server Global Settings ";
            this.EnableAllFTPSendCheckBox.AutoSize = true;
            this.EnableAllFTPSendCheckBox.Location = new Point(8, 88);
            this.EnableAllFTPSendCheckBox.Name = "EnableAllFTPSendCheckBox";
            this.EnableAllFTPSendCheckBox.Size = new Size(0xb7, 0x16);
            this.EnableAllFTPSendCheckBox.TabIndex = 8;
            this.EnableAllFTPSendCheckBox.Text = "&Enable All FTP Sending";
            this.EnableAllFTPSendCheckBox.UseVisualStyleBackColor = true;
            this.PasswordLabel.AutoSize = true;
            this.PasswordLabel.Location = new Point(0x110, 60);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Size = new Size(0x4f, 0x12);
            this.PasswordLabel.TabIndex = 6;
            this.PasswordLabel.Text = "&Password:";
            this.LoginNameLabel.AutoSize = true;
            this.LoginNameLabel.Location = new Point(6, 60);
            this.LoginNameLabel.Name = "LoginNameLabel";
            this.LoginNameLabel.Size = new Size(0x5c, 0x12);
            this.LoginNameLabel.TabIndex = 4;
            this.LoginNameLabel.Text = "&Login Name:";
            this.ServerLabel.AutoSize = true;
            this.ServerLabel.Location = new Point(6, 30);
            this.ServerLabel.Name = "ServerLabel";
            this.ServerLabel.Size = new Size(0x37, 0x12);
            this.ServerLabel.TabIndex = 2;
            this.ServerLabel.Text = "&Server:";
            this.PasswordTextBox.Location = new Point(350, 0x38);
            this.PasswordTextBox.Name = "PasswordTextBox";
            this.PasswordTextBox.Size = new Size(0x7e, 0x17);
            this.PasswordTextBox.TabIndex = 7;
            this.LoginNameTextBox.Location = new Point(0x62, 0x38);
            this.LoginNameTextBox.Name = "LoginNameTextBox";
            this.LoginNameTextBox.Size = new Size(0x8e, 0x17);
            this.LoginNameTextBox.TabIndex = 5;
            this.ServerTextBox.Location = new Point(0x62, 0x1a);
            this.ServerTextBox.Name = "ServerTextBox";
            this.ServerTextBox.Size = new Size(0x17a, 0x17);
            this.ServerTextBox.TabIndex = 3;
            this.FileSettingsGroupBox.Controls.Add(this.EnableSendingFileCheckBox);
            this.FileSettingsGroupBox.Controls.Add(this.FrequencyNumericUpDown);
            this.FileSettingsGroupBox.Controls.Add(this.FrequencyLabel);
            this.FileSettingsGroupBox.Controls.Add(this.DirectoryLabel);
            this.FileSettingsGroupBox.Controls.Add(this.SendToDirectoryTextBox);
            this.FileSettingsGroupBox.Controls.Add(this.FileNameLabel);
            this.FileSettingsGroupBox.Controls.Add(this.SendToFileNameTextBox);
            this.FileSettingsGroupBox.Location = new Point(6, 0xee);
            this.FileSettingsGroupBox.Name = "FileSettingsGroupBox";
            this.FileSettingsGroupBox.Size = new Size(0x1e4, 120);
            this.FileSettingsGroupBox.TabIndex = 9;
            this.FileSettingsGroupBox.TabStop = false;
            this.FileSettingsGroupBox.Text = " Settings for This File Only ";
            this.EnableSendingFileCheckBox.AutoSize = true;
            this.EnableSendingFileCheckBox.Location = new Point(260, 86);
            this.EnableSendingFileCheckBox.Name = "EnableSendingFileCheckBox";
            this.EnableSendingFileCheckBox.Size = new Size(0xbf, 0x16);
            this.EnableSendingFileCheckBox.TabIndex = 0x10;
            this.EnableSendingFileCheckBox.Text = "Enable Sending &This File";
            this.EnableSendingFileCheckBox.UseVisualStyleBackColor = true;
            this.FrequencyNumericUpDown.Location = new Point(0xa2, 86);
            int[] bits = new int[4];
            bits[0] = 1;
            this.FrequencyNumericUpDown.Minimum = new decimal(bits);
            this.FrequencyNumericUpDown.Name = "FrequencyNumericUpDown";
            this.FrequencyNumericUpDown.Size = new Size(60, 0x17);
            this.FrequencyNumericUpDown.TabIndex = 0xf;
            bits = new int[4];
            bits[0] = 1;
            this.FrequencyNumericUpDown.Value = new decimal(bits);
            this.FrequencyLabel.AutoSize = true;
            this.FrequencyLabel.Location = new Point(10, 90);
            this.FrequencyLabel.Name = "FrequencyLabel";
            this.FrequencyLabel.Size = new Size(0x93, 0x12);
            this.FrequencyLabel.TabIndex = 14;
            this.FrequencyLabel.Text = "Frequency (&Minutes):";
            this.DirectoryLabel.AutoSize = true;
            this.DirectoryLabel.Location = new Point(6, 0x3a);
            this.DirectoryLabel.Name = "DirectoryLabel";
            this.DirectoryLabel.Size = new Size(0x84, 0x12);
            this.DirectoryLabel.TabIndex = 12;
            this.DirectoryLabel.Text = "Send To &Directory:";
            this.SendToDirectoryTextBox.Location = new Point(140, 0x36);
            this.SendToDirectoryTextBox.Name = "SendToDirectoryTextBox";
            this.SendToDirectoryTextBox.Size = new Size(0x150, 0x17);
            this.SendToDirectoryTextBox.TabIndex = 13;
            this.FileNameLabel.AutoSize = true;
            this.FileNameLabel.Location = new Point(6, 28);
            this.FileNameLabel.Name = "FileNameLabel";
            this.FileNameLabel.Size = new Size(0x8b, 0x12);
            this.FileNameLabel.TabIndex = 10;
            this.FileNameLabel.Text = "Send To &File Name:";
            this.SendToFileNameTextBox.Location = new Point(0x92, 0x18);
            this.SendToFileNameTextBox.Name = "SendToFileNameTextBox";
            this.SendToFileNameTextBox.Size = new Size(330, 0x17);
            this.SendToFileNameTextBox.TabIndex = 11;
            this.OpenFileDialog1.FileName = "openFileDialog1";
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.LightGray;
            base.ClientSize = new Size(0x1f7, 0x18d);
            base.Controls.Add(this.FileSettingsGroupBox);
            base.Controls.Add(this.FTPServerGroupBox);
            base.Controls.Add(this.ACancelButton);
            base.Controls.Add(this.OKButton);
            base.Controls.Add(this.GuideTextBox);
            this.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MinimizeBox = false;
            base.Name = "FTPConfigFileSendForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Configure File Upload";
            base.Shown += new EventHandler(this.FTPConfigFileSendForm_Shown);
            this.FTPServerGroupBox.ResumeLayout(false);
            this.FTPServerGroupBox.PerformLayout();
            this.FileSettingsGroupBox.ResumeLayout(false);
            this.FileSettingsGroupBox.PerformLayout();
            ((ISupportInitialize)(this.FrequencyNumericUpDown)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private TextBox GuideTextBox;

        private Button OKButton;

        private Button ACancelButton;

        private GroupBox FTPServerGroupBox;

        private CheckBox EnableAllFTPSendCheckBox;

        private Label PasswordLabel;

        private Label LoginNameLabel;

        private Label ServerLabel;

        private TextBox PasswordTextBox;

        private TextBox LoginNameTextBox;

        private TextBox ServerTextBox;

        private GroupBox FileSettingsGroupBox;

        private CheckBox EnableSendingFileCheckBox;

        private NumericUpDown FrequencyNumericUpDown;

        private Label FrequencyLabel;

        private Label DirectoryLabel;

        private TextBox SendToDirectoryTextBox;

        private Label FileNameLabel;

        private TextBox SendToFileNameTextBox;

        private OpenFileDialog OpenFileDialog1;
    }
}
