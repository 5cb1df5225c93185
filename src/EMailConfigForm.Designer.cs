namespace TelvoTor
{
    partial class EMailConfigForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EMailConfigForm));
			this.TopPanel = new System.Windows.Forms.Panel();
			this.Guide2TextBox = new System.Windows.Forms.TextBox();
			this.AllMailGroupBox = new System.Windows.Forms.GroupBox();
			this.PortLabel = new System.Windows.Forms.Label();
			this.PortTextBox = new System.Windows.Forms.TextBox();
			this.DomainTextBox = new System.Windows.Forms.TextBox();
			this.DomainLabel = new System.Windows.Forms.Label();
			this.ClearDataButton = new System.Windows.Forms.Button();
			this.PasswordTextBox = new System.Windows.Forms.TextBox();
			this.UserIDTextBox = new System.Windows.Forms.TextBox();
			this.FromAddressTextBox = new System.Windows.Forms.TextBox();
			this.MailServerTextBox = new System.Windows.Forms.TextBox();
			this.DelayNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.PasswordLabel = new System.Windows.Forms.Label();
			this.CycleDelayLabel = new System.Windows.Forms.Label();
			this.UserIDLabel = new System.Windows.Forms.Label();
			this.FromAddressLabel = new System.Windows.Forms.Label();
			this.SMTPServerLabel = new System.Windows.Forms.Label();
			this.GuideTextBox = new System.Windows.Forms.TextBox();
			this.BottomPanel = new System.Windows.Forms.Panel();
			this.EnableSendingCheckBox = new System.Windows.Forms.CheckBox();
			this.ACancelButton = new System.Windows.Forms.Button();
			this.OKButton = new System.Windows.Forms.Button();
			this.MiddlePanel = new System.Windows.Forms.Panel();
			this.MainDataGridView = new System.Windows.Forms.DataGridView();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.MainToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.TopPanel.SuspendLayout();
			this.AllMailGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DelayNumericUpDown)).BeginInit();
			this.BottomPanel.SuspendLayout();
			this.MiddlePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// TopPanel
			// 
			this.TopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TopPanel.Controls.Add(this.Guide2TextBox);
			this.TopPanel.Controls.Add(this.AllMailGroupBox);
			this.TopPanel.Controls.Add(this.GuideTextBox);
			this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.TopPanel.Location = new System.Drawing.Point(0, 0);
			this.TopPanel.Name = "TopPanel";
			this.TopPanel.Size = new System.Drawing.Size(772, 368);
			this.TopPanel.TabIndex = 0;
			// 
			// Guide2TextBox
			// 
			this.Guide2TextBox.Location = new System.Drawing.Point(8, 284);
			this.Guide2TextBox.Multiline = true;
			this.Guide2TextBox.Name = "Guide2TextBox";
			this.Guide2TextBox.ReadOnly = true;
			this.Guide2TextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.Guide2TextBox.Size = new System.Drawing.Size(752, 72);
			this.Guide2TextBox.TabIndex = 2;
			// 
			// AllMailGroupBox
			// 
			this.AllMailGroupBox.Controls.Add(this.PortLabel);
			this.AllMailGroupBox.Controls.Add(this.PortTextBox);
			this.AllMailGroupBox.Controls.Add(this.DomainTextBox);
			this.AllMailGroupBox.Controls.Add(this.DomainLabel);
			this.AllMailGroupBox.Controls.Add(this.ClearDataButton);
			this.AllMailGroupBox.Controls.Add(this.PasswordTextBox);
			this.AllMailGroupBox.Controls.Add(this.UserIDTextBox);
			this.AllMailGroupBox.Controls.Add(this.FromAddressTextBox);
			this.AllMailGroupBox.Controls.Add(this.MailServerTextBox);
			this.AllMailGroupBox.Controls.Add(this.DelayNumericUpDown);
			this.AllMailGroupBox.Controls.Add(this.PasswordLabel);
			this.AllMailGroupBox.Controls.Add(this.CycleDelayLabel);
			this.AllMailGroupBox.Controls.Add(this.UserIDLabel);
			this.AllMailGroupBox.Controls.Add(this.FromAddressLabel);
			this.AllMailGroupBox.Controls.Add(this.SMTPServerLabel);
			this.AllMailGroupBox.Location = new System.Drawing.Point(8, 78);
			this.AllMailGroupBox.Name = "AllMailGroupBox";
			this.AllMailGroupBox.Size = new System.Drawing.Size(752, 198);
			this.AllMailGroupBox.TabIndex = 1;
			this.AllMailGroupBox.TabStop = false;
			this.AllMailGroupBox.Text = " All E-mail ";
			// 
			// PortLabel
			// 
			this.PortLabel.AutoSize = true;
			this.PortLabel.Location = new System.Drawing.Point(596, 110);
			this.PortLabel.Name = "PortLabel";
			this.PortLabel.Size = new System.Drawing.Size(40, 18);
			this.PortLabel.TabIndex = 11;
			this.PortLabel.Text = "P&ort:";
			// 
			// PortTextBox
			// 
			this.PortTextBox.Location = new System.Drawing.Point(644, 108);
			this.PortTextBox.Name = "PortTextBox";
			this.PortTextBox.Size = new System.Drawing.Size(100, 23);
			this.PortTextBox.TabIndex = 12;
			// 
			// DomainTextBox
			// 
			this.DomainTextBox.Location = new System.Drawing.Point(194, 108);
			this.DomainTextBox.Name = "DomainTextBox";
			this.DomainTextBox.Size = new System.Drawing.Size(344, 23);
			this.DomainTextBox.TabIndex = 10;
			// 
			// DomainLabel
			// 
			this.DomainLabel.AutoSize = true;
			this.DomainLabel.Location = new System.Drawing.Point(6, 110);
			this.DomainLabel.Name = "DomainLabel";
			this.DomainLabel.Size = new System.Drawing.Size(108, 18);
			this.DomainLabel.TabIndex = 9;
			this.DomainLabel.Text = "Domain &Name:";
			// 
			// ClearDataButton
			// 
			this.ClearDataButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ClearDataButton.Location = new System.Drawing.Point(14, 164);
			this.ClearDataButton.Name = "ClearDataButton";
			this.ClearDataButton.Size = new System.Drawing.Size(112, 26);
			this.ClearDataButton.TabIndex = 16;
			this.ClearDataButton.Text = "Clear &Data";
			this.ClearDataButton.UseVisualStyleBackColor = true;
			this.ClearDataButton.Click += new System.EventHandler(this.ClearDataButton_Click);
			// 
			// PasswordTextBox
			// 
			this.PasswordTextBox.Location = new System.Drawing.Point(552, 80);
			this.PasswordTextBox.Name = "PasswordTextBox";
			this.PasswordTextBox.Size = new System.Drawing.Size(192, 23);
			this.PasswordTextBox.TabIndex = 8;
			// 
			// UserIDTextBox
			// 
			this.UserIDTextBox.Location = new System.Drawing.Point(194, 80);
			this.UserIDTextBox.Name = "UserIDTextBox";
			this.UserIDTextBox.Size = new System.Drawing.Size(264, 23);
			this.UserIDTextBox.TabIndex = 6;
			// 
			// FromAddressTextBox
			// 
			this.FromAddressTextBox.Location = new System.Drawing.Point(194, 24);
			this.FromAddressTextBox.Name = "FromAddressTextBox";
			this.FromAddressTextBox.Size = new System.Drawing.Size(550, 23);
			this.FromAddressTextBox.TabIndex = 2;
			this.FromAddressTextBox.Leave += new System.EventHandler(this.FromAddressTextBox_Leave);
			// 
			// MailServerTextBox
			// 
			this.MailServerTextBox.Location = new System.Drawing.Point(194, 52);
			this.MailServerTextBox.Name = "MailServerTextBox";
			this.MailServerTextBox.Size = new System.Drawing.Size(550, 23);
			this.MailServerTextBox.TabIndex = 4;
			this.MailServerTextBox.Leave += new System.EventHandler(this.MailServerTextBox_Leave);
			// 
			// DelayNumericUpDown
			// 
			this.DelayNumericUpDown.Location = new System.Drawing.Point(194, 138);
			this.DelayNumericUpDown.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.DelayNumericUpDown.Name = "DelayNumericUpDown";
			this.DelayNumericUpDown.Size = new System.Drawing.Size(66, 23);
			this.DelayNumericUpDown.TabIndex = 14;
			this.DelayNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// PasswordLabel
			// 
			this.PasswordLabel.AutoSize = true;
			this.PasswordLabel.Location = new System.Drawing.Point(468, 82);
			this.PasswordLabel.Name = "PasswordLabel";
			this.PasswordLabel.Size = new System.Drawing.Size(79, 18);
			this.PasswordLabel.TabIndex = 7;
			this.PasswordLabel.Text = "&Password:";
			// 
			// CycleDelayLabel
			// 
			this.CycleDelayLabel.AutoSize = true;
			this.CycleDelayLabel.Location = new System.Drawing.Point(6, 140);
			this.CycleDelayLabel.Name = "CycleDelayLabel";
			this.CycleDelayLabel.Size = new System.Drawing.Size(127, 18);
			this.CycleDelayLabel.TabIndex = 13;
			this.CycleDelayLabel.Text = "Cycle Delay &Time:";
			// 
			// UserIDLabel
			// 
			this.UserIDLabel.AutoSize = true;
			this.UserIDLabel.Location = new System.Drawing.Point(6, 82);
			this.UserIDLabel.Name = "UserIDLabel";
			this.UserIDLabel.Size = new System.Drawing.Size(164, 18);
			this.UserIDLabel.TabIndex = 5;
			this.UserIDLabel.Text = "&User ID or Login Name:";
			// 
			// FromAddressLabel
			// 
			this.FromAddressLabel.AutoSize = true;
			this.FromAddressLabel.Location = new System.Drawing.Point(6, 26);
			this.FromAddressLabel.Name = "FromAddressLabel";
			this.FromAddressLabel.Size = new System.Drawing.Size(106, 18);
			this.FromAddressLabel.TabIndex = 1;
			this.FromAddressLabel.Text = "From &Address:";
			// 
			// SMTPServerLabel
			// 
			this.SMTPServerLabel.AutoSize = true;
			this.SMTPServerLabel.Location = new System.Drawing.Point(6, 54);
			this.SMTPServerLabel.Name = "SMTPServerLabel";
			this.SMTPServerLabel.Size = new System.Drawing.Size(189, 18);
			this.SMTPServerLabel.TabIndex = 3;
			this.SMTPServerLabel.Text = "Mail &Server (SMTP Server):";
			// 
			// GuideTextBox
			// 
			this.GuideTextBox.Location = new System.Drawing.Point(8, 6);
			this.GuideTextBox.Multiline = true;
			this.GuideTextBox.Name = "GuideTextBox";
			this.GuideTextBox.ReadOnly = true;
			this.GuideTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.GuideTextBox.Size = new System.Drawing.Size(752, 64);
			this.GuideTextBox.TabIndex = 0;
			// 
			// BottomPanel
			// 
			this.BottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.BottomPanel.Controls.Add(this.EnableSendingCheckBox);
			this.BottomPanel.Controls.Add(this.ACancelButton);
			this.BottomPanel.Controls.Add(this.OKButton);
			this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomPanel.Location = new System.Drawing.Point(0, 574);
			this.BottomPanel.Name = "BottomPanel";
			this.BottomPanel.Size = new System.Drawing.Size(772, 43);
			this.BottomPanel.TabIndex = 4;
			// 
			// EnableSendingCheckBox
			// 
			this.EnableSendingCheckBox.AutoSize = true;
			this.EnableSendingCheckBox.Location = new System.Drawing.Point(206, 8);
			this.EnableSendingCheckBox.Name = "EnableSendingCheckBox";
			this.EnableSendingCheckBox.Size = new System.Drawing.Size(219, 22);
			this.EnableSendingCheckBox.TabIndex = 2;
			this.EnableSendingCheckBox.Text = "&Enable Sending E-mail Alerts";
			this.EnableSendingCheckBox.UseVisualStyleBackColor = true;
			// 
			// ACancelButton
			// 
			this.ACancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ACancelButton.Location = new System.Drawing.Point(90, 6);
			this.ACancelButton.Name = "ACancelButton";
			this.ACancelButton.Size = new System.Drawing.Size(75, 26);
			this.ACancelButton.TabIndex = 1;
			this.ACancelButton.Text = "&Cancel";
			this.ACancelButton.UseVisualStyleBackColor = true;
			this.ACancelButton.Click += new System.EventHandler(this.ACancelButton_Click);
			// 
			// OKButton
			// 
			this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.OKButton.Location = new System.Drawing.Point(6, 6);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 26);
			this.OKButton.TabIndex = 0;
			this.OKButton.Text = "&OK";
			this.OKButton.UseVisualStyleBackColor = true;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// MiddlePanel
			// 
			this.MiddlePanel.Controls.Add(this.MainDataGridView);
			this.MiddlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MiddlePanel.Location = new System.Drawing.Point(0, 368);
			this.MiddlePanel.Name = "MiddlePanel";
			this.MiddlePanel.Size = new System.Drawing.Size(772, 206);
			this.MiddlePanel.TabIndex = 3;
			// 
			// MainDataGridView
			// 
			this.MainDataGridView.AllowUserToAddRows = false;
			this.MainDataGridView.AllowUserToDeleteRows = false;
			this.MainDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.MainDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4});
			this.MainDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainDataGridView.Location = new System.Drawing.Point(0, 0);
			this.MainDataGridView.Name = "MainDataGridView";
			this.MainDataGridView.RowTemplate.Height = 24;
			this.MainDataGridView.Size = new System.Drawing.Size(772, 206);
			this.MainDataGridView.TabIndex = 3;
			// 
			// Column1
			// 
			this.Column1.HeaderText = "Column1";
			this.Column1.Name = "Column1";
			// 
			// Column2
			// 
			this.Column2.HeaderText = "Column2";
			this.Column2.Name = "Column2";
			// 
			// Column3
			// 
			this.Column3.HeaderText = "Column3";
			this.Column3.Name = "Column3";
			// 
			// Column4
			// 
			this.Column4.HeaderText = "Column4";
			this.Column4.Name = "Column4";
			// 
			// EMailConfigForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Silver;
			this.ClientSize = new System.Drawing.Size(772, 617);
			this.Controls.Add(this.MiddlePanel);
			this.Controls.Add(this.BottomPanel);
			this.Controls.Add(this.TopPanel);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "EMailConfigForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "E-Mail/Text Alert Configuration";
			this.Shown += new System.EventHandler(this.EMailConfigForm_Shown);
			this.TopPanel.ResumeLayout(false);
			this.TopPanel.PerformLayout();
			this.AllMailGroupBox.ResumeLayout(false);
			this.AllMailGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.DelayNumericUpDown)).EndInit();
			this.BottomPanel.ResumeLayout(false);
			this.BottomPanel.PerformLayout();
			this.MiddlePanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.Panel BottomPanel;
        private System.Windows.Forms.Panel MiddlePanel;
        private System.Windows.Forms.DataGridView MainDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.GroupBox AllMailGroupBox;
        private System.Windows.Forms.TextBox GuideTextBox;
        private System.Windows.Forms.Label CycleDelayLabel;
        private System.Windows.Forms.Label UserIDLabel;
        private System.Windows.Forms.Label FromAddressLabel;
        private System.Windows.Forms.Label SMTPServerLabel;
        private System.Windows.Forms.Label PasswordLabel;
        private System.Windows.Forms.TextBox PasswordTextBox;
        private System.Windows.Forms.TextBox UserIDTextBox;
        private System.Windows.Forms.TextBox FromAddressTextBox;
        private System.Windows.Forms.TextBox MailServerTextBox;
        private System.Windows.Forms.NumericUpDown DelayNumericUpDown;
        private System.Windows.Forms.Button ClearDataButton;
		private System.Windows.Forms.CheckBox EnableSendingCheckBox;
        private System.Windows.Forms.Button ACancelButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.TextBox DomainTextBox;
        private System.Windows.Forms.Label DomainLabel;
		private System.Windows.Forms.Label PortLabel;
		private System.Windows.Forms.TextBox PortTextBox;
		private System.Windows.Forms.ToolTip MainToolTip;
		private System.Windows.Forms.TextBox Guide2TextBox;
    }
}
