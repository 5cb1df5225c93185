namespace TelvoTor
{
    partial class ArchiveDailySpreadsheetForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArchiveDailySpreadsheetForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findMaximumCPMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findMinimumCPMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.TopPanel = new System.Windows.Forms.Panel();
            this.CopyButton = new System.Windows.Forms.Button();
            this.SaveToFileButton = new System.Windows.Forms.Button();
            this.FindCPMMaxButton = new System.Windows.Forms.Button();
            this.FindCPMMinButton = new System.Windows.Forms.Button();
            this.AHelpButton = new System.Windows.Forms.Button();
            this.PrintButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.UpperPanel = new System.Windows.Forms.Panel();
            this.OtherCriteriaTextBox = new System.Windows.Forms.TextBox();
            this.EnvironmentTextBox = new System.Windows.Forms.TextBox();
            this.AltitudeTextBox = new System.Windows.Forms.TextBox();
            this.LocationTextBox = new System.Windows.Forms.TextBox();
            this.GeigerModelTextBox = new System.Windows.Forms.TextBox();
            this.PersonMonitoringTextBox = new System.Windows.Forms.TextBox();
            this.EnvironmentLabel = new System.Windows.Forms.Label();
            this.OtherCriteriaLabel = new System.Windows.Forms.Label();
            this.AltitudeLabel = new System.Windows.Forms.Label();
            this.LocationLabel = new System.Windows.Forms.Label();
            this.GeigerModelLabel = new System.Windows.Forms.Label();
            this.PersonMonitoringLabel = new System.Windows.Forms.Label();
            this.MainDataGridView = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MainToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.PrintDocument1 = new System.Drawing.Printing.PrintDocument();
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.PrintDialog1 = new System.Windows.Forms.PrintDialog();
            this.menuStrip1.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.UpperPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(782, 28);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.printToolStripMenuItem,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(44, 24);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.printToolStripMenuItem.Text = "&Print";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.closeToolStripMenuItem.Text = "&Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.findMaximumCPMToolStripMenuItem,
            this.findMinimumCPMToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(47, 24);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.copyToolStripMenuItem.Text = "&Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // findMaximumCPMToolStripMenuItem
            // 
            this.findMaximumCPMToolStripMenuItem.Name = "findMaximumCPMToolStripMenuItem";
            this.findMaximumCPMToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.findMaximumCPMToolStripMenuItem.Text = "Find Ma&ximum CPM";
            this.findMaximumCPMToolStripMenuItem.Click += new System.EventHandler(this.findMaximumCPMToolStripMenuItem_Click);
            // 
            // findMinimumCPMToolStripMenuItem
            // 
            this.findMinimumCPMToolStripMenuItem.Name = "findMinimumCPMToolStripMenuItem";
            this.findMinimumCPMToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.findMinimumCPMToolStripMenuItem.Text = "Find M&inimum CPM";
            this.findMinimumCPMToolStripMenuItem.Click += new System.EventHandler(this.findMinimumCPMToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem1});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(53, 24);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(110, 24);
            this.helpToolStripMenuItem1.Text = "&Help";
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            // 
            // TopPanel
            // 
            this.TopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TopPanel.Controls.Add(this.CopyButton);
            this.TopPanel.Controls.Add(this.SaveToFileButton);
            this.TopPanel.Controls.Add(this.FindCPMMaxButton);
            this.TopPanel.Controls.Add(this.FindCPMMinButton);
            this.TopPanel.Controls.Add(this.AHelpButton);
            this.TopPanel.Controls.Add(this.PrintButton);
            this.TopPanel.Controls.Add(this.CloseButton);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 28);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(782, 34);
            this.TopPanel.TabIndex = 5;
            // 
            // CopyButton
            // 
            this.CopyButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CopyButton.FlatAppearance.BorderSize = 0;
            this.CopyButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CopyButton.Image = ((System.Drawing.Image)(resources.GetObject("CopyButton.Image")));
            this.CopyButton.Location = new System.Drawing.Point(58, 2);
            this.CopyButton.Name = "CopyButton";
            this.CopyButton.Size = new System.Drawing.Size(26, 26);
            this.CopyButton.TabIndex = 13;
            this.CopyButton.UseVisualStyleBackColor = true;
            this.CopyButton.Click += new System.EventHandler(this.CopyButton_Click);
            // 
            // SaveToFileButton
            // 
            this.SaveToFileButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SaveToFileButton.FlatAppearance.BorderSize = 0;
            this.SaveToFileButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SaveToFileButton.Image = ((System.Drawing.Image)(resources.GetObject("SaveToFileButton.Image")));
            this.SaveToFileButton.Location = new System.Drawing.Point(30, 2);
            this.SaveToFileButton.Name = "SaveToFileButton";
            this.SaveToFileButton.Size = new System.Drawing.Size(26, 26);
            this.SaveToFileButton.TabIndex = 12;
            this.SaveToFileButton.UseVisualStyleBackColor = true;
            this.SaveToFileButton.Click += new System.EventHandler(this.SaveToFileButton_Click);
            // 
            // FindCPMMaxButton
            // 
            this.FindCPMMaxButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FindCPMMaxButton.FlatAppearance.BorderSize = 0;
            this.FindCPMMaxButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FindCPMMaxButton.Image = ((System.Drawing.Image)(resources.GetObject("FindCPMMaxButton.Image")));
            this.FindCPMMaxButton.Location = new System.Drawing.Point(88, 2);
            this.FindCPMMaxButton.Name = "FindCPMMaxButton";
            this.FindCPMMaxButton.Size = new System.Drawing.Size(26, 26);
            this.FindCPMMaxButton.TabIndex = 11;
            this.FindCPMMaxButton.UseVisualStyleBackColor = true;
            this.FindCPMMaxButton.Click += new System.EventHandler(this.FindCPMMaxButton_Click);
            // 
            // FindCPMMinButton
            // 
            this.FindCPMMinButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FindCPMMinButton.FlatAppearance.BorderSize = 0;
            this.FindCPMMinButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FindCPMMinButton.Image = ((System.Drawing.Image)(resources.GetObject("FindCPMMinButton.Image")));
            this.FindCPMMinButton.Location = new System.Drawing.Point(116, 2);
            this.FindCPMMinButton.Name = "FindCPMMinButton";
            this.FindCPMMinButton.Size = new System.Drawing.Size(26, 26);
            this.FindCPMMinButton.TabIndex = 10;
            this.FindCPMMinButton.UseVisualStyleBackColor = true;
            this.FindCPMMinButton.Click += new System.EventHandler(this.FindCPMMinButton_Click);
            // 
            // AHelpButton
            // 
            this.AHelpButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AHelpButton.FlatAppearance.BorderSize = 0;
            this.AHelpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AHelpButton.Image = ((System.Drawing.Image)(resources.GetObject("AHelpButton.Image")));
            this.AHelpButton.Location = new System.Drawing.Point(172, 2);
            this.AHelpButton.Name = "AHelpButton";
            this.AHelpButton.Size = new System.Drawing.Size(26, 26);
            this.AHelpButton.TabIndex = 7;
            this.AHelpButton.UseVisualStyleBackColor = true;
            this.AHelpButton.Click += new System.EventHandler(this.AHelpButton_Click);
            // 
            // PrintButton
            // 
            this.PrintButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PrintButton.FlatAppearance.BorderSize = 0;
            this.PrintButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PrintButton.Image = ((System.Drawing.Image)(resources.GetObject("PrintButton.Image")));
            this.PrintButton.Location = new System.Drawing.Point(144, 2);
            this.PrintButton.Name = "PrintButton";
            this.PrintButton.Size = new System.Drawing.Size(26, 26);
            this.PrintButton.TabIndex = 4;
            this.PrintButton.UseVisualStyleBackColor = true;
            this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CloseButton.FlatAppearance.BorderSize = 0;
            this.CloseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject("CloseButton.Image")));
            this.CloseButton.Location = new System.Drawing.Point(2, 2);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(26, 26);
            this.CloseButton.TabIndex = 0;
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // UpperPanel
            // 
            this.UpperPanel.Controls.Add(this.OtherCriteriaTextBox);
            this.UpperPanel.Controls.Add(this.EnvironmentTextBox);
            this.UpperPanel.Controls.Add(this.AltitudeTextBox);
            this.UpperPanel.Controls.Add(this.LocationTextBox);
            this.UpperPanel.Controls.Add(this.GeigerModelTextBox);
            this.UpperPanel.Controls.Add(this.PersonMonitoringTextBox);
            this.UpperPanel.Controls.Add(this.EnvironmentLabel);
            this.UpperPanel.Controls.Add(this.OtherCriteriaLabel);
            this.UpperPanel.Controls.Add(this.AltitudeLabel);
            this.UpperPanel.Controls.Add(this.LocationLabel);
            this.UpperPanel.Controls.Add(this.GeigerModelLabel);
            this.UpperPanel.Controls.Add(this.PersonMonitoringLabel);
            this.UpperPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.UpperPanel.Location = new System.Drawing.Point(0, 62);
            this.UpperPanel.Name = "UpperPanel";
            this.UpperPanel.Size = new System.Drawing.Size(782, 68);
            this.UpperPanel.TabIndex = 8;
            // 
            // OtherCriteriaTextBox
            // 
            this.OtherCriteriaTextBox.Location = new System.Drawing.Point(610, 34);
            this.OtherCriteriaTextBox.Name = "OtherCriteriaTextBox";
            this.OtherCriteriaTextBox.ReadOnly = true;
            this.OtherCriteriaTextBox.Size = new System.Drawing.Size(154, 23);
            this.OtherCriteriaTextBox.TabIndex = 27;
            // 
            // EnvironmentTextBox
            // 
            this.EnvironmentTextBox.Location = new System.Drawing.Point(610, 6);
            this.EnvironmentTextBox.Name = "EnvironmentTextBox";
            this.EnvironmentTextBox.ReadOnly = true;
            this.EnvironmentTextBox.Size = new System.Drawing.Size(154, 23);
            this.EnvironmentTextBox.TabIndex = 26;
            // 
            // AltitudeTextBox
            // 
            this.AltitudeTextBox.Location = new System.Drawing.Point(378, 34);
            this.AltitudeTextBox.Name = "AltitudeTextBox";
            this.AltitudeTextBox.ReadOnly = true;
            this.AltitudeTextBox.Size = new System.Drawing.Size(118, 23);
            this.AltitudeTextBox.TabIndex = 24;
            // 
            // LocationTextBox
            // 
            this.LocationTextBox.Location = new System.Drawing.Point(378, 6);
            this.LocationTextBox.Name = "LocationTextBox";
            this.LocationTextBox.ReadOnly = true;
            this.LocationTextBox.Size = new System.Drawing.Size(118, 23);
            this.LocationTextBox.TabIndex = 23;
            // 
            // GeigerModelTextBox
            // 
            this.GeigerModelTextBox.Location = new System.Drawing.Point(140, 34);
            this.GeigerModelTextBox.Name = "GeigerModelTextBox";
            this.GeigerModelTextBox.ReadOnly = true;
            this.GeigerModelTextBox.Size = new System.Drawing.Size(136, 23);
            this.GeigerModelTextBox.TabIndex = 21;
            // 
            // PersonMonitoringTextBox
            // 
            this.PersonMonitoringTextBox.Location = new System.Drawing.Point(140, 6);
            this.PersonMonitoringTextBox.Name = "PersonMonitoringTextBox";
            this.PersonMonitoringTextBox.ReadOnly = true;
            this.PersonMonitoringTextBox.Size = new System.Drawing.Size(134, 23);
            this.PersonMonitoringTextBox.TabIndex = 20;
            // 
            // EnvironmentLabel
            // 
            this.EnvironmentLabel.AutoSize = true;
            this.EnvironmentLabel.Location = new System.Drawing.Point(508, 10);
            this.EnvironmentLabel.Name = "EnvironmentLabel";
            this.EnvironmentLabel.Size = new System.Drawing.Size(95, 18);
            this.EnvironmentLabel.TabIndex = 18;
            this.EnvironmentLabel.Text = "Environment:";
            // 
            // OtherCriteriaLabel
            // 
            this.OtherCriteriaLabel.AutoSize = true;
            this.OtherCriteriaLabel.Location = new System.Drawing.Point(508, 38);
            this.OtherCriteriaLabel.Name = "OtherCriteriaLabel";
            this.OtherCriteriaLabel.Size = new System.Drawing.Size(100, 18);
            this.OtherCriteriaLabel.TabIndex = 9;
            this.OtherCriteriaLabel.Text = "Other Criteria:";
            // 
            // AltitudeLabel
            // 
            this.AltitudeLabel.AutoSize = true;
            this.AltitudeLabel.Location = new System.Drawing.Point(288, 38);
            this.AltitudeLabel.Name = "AltitudeLabel";
            this.AltitudeLabel.Size = new System.Drawing.Size(59, 18);
            this.AltitudeLabel.TabIndex = 5;
            this.AltitudeLabel.Text = "Altitude:";
            // 
            // LocationLabel
            // 
            this.LocationLabel.AutoSize = true;
            this.LocationLabel.Location = new System.Drawing.Point(288, 10);
            this.LocationLabel.Name = "LocationLabel";
            this.LocationLabel.Size = new System.Drawing.Size(69, 18);
            this.LocationLabel.TabIndex = 4;
            this.LocationLabel.Text = "Location:";
            // 
            // GeigerModelLabel
            // 
            this.GeigerModelLabel.AutoSize = true;
            this.GeigerModelLabel.Location = new System.Drawing.Point(6, 38);
            this.GeigerModelLabel.Name = "GeigerModelLabel";
            this.GeigerModelLabel.Size = new System.Drawing.Size(101, 18);
            this.GeigerModelLabel.TabIndex = 1;
            this.GeigerModelLabel.Text = "Geiger Model:";
            // 
            // PersonMonitoringLabel
            // 
            this.PersonMonitoringLabel.AutoSize = true;
            this.PersonMonitoringLabel.Location = new System.Drawing.Point(6, 10);
            this.PersonMonitoringLabel.Name = "PersonMonitoringLabel";
            this.PersonMonitoringLabel.Size = new System.Drawing.Size(134, 18);
            this.PersonMonitoringLabel.TabIndex = 0;
            this.PersonMonitoringLabel.Text = "Person Monitoring:";
            // 
            // MainDataGridView
            // 
            this.MainDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MainDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6});
            this.MainDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainDataGridView.Location = new System.Drawing.Point(0, 130);
            this.MainDataGridView.Name = "MainDataGridView";
            this.MainDataGridView.RowTemplate.Height = 24;
            this.MainDataGridView.Size = new System.Drawing.Size(782, 406);
            this.MainDataGridView.TabIndex = 9;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Column3";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "Column4";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "Column5";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "Column6";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // PrintDocument1
            // 
            this.PrintDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument1_PrintPage);
            // 
            // PrintDialog1
            // 
            this.PrintDialog1.Document = this.PrintDocument1;
            this.PrintDialog1.UseEXDialog = true;
            // 
            // ArchiveDailySpreadsheetForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(782, 536);
            this.Controls.Add(this.MainDataGridView);
            this.Controls.Add(this.UpperPanel);
            this.Controls.Add(this.TopPanel);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ArchiveDailySpreadsheetForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Daily Historical Spreadsheet";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ArchiveDailySpreadsheetForm_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.TopPanel.ResumeLayout(false);
            this.UpperPanel.ResumeLayout(false);
            this.UpperPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.Button CopyButton;
        private System.Windows.Forms.Button SaveToFileButton;
        private System.Windows.Forms.Button FindCPMMaxButton;
        private System.Windows.Forms.Button FindCPMMinButton;
        private System.Windows.Forms.Button AHelpButton;
        private System.Windows.Forms.Button PrintButton;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Panel UpperPanel;
        private System.Windows.Forms.TextBox OtherCriteriaTextBox;
        private System.Windows.Forms.TextBox EnvironmentTextBox;
        private System.Windows.Forms.TextBox AltitudeTextBox;
        private System.Windows.Forms.TextBox LocationTextBox;
        private System.Windows.Forms.TextBox GeigerModelTextBox;
        private System.Windows.Forms.TextBox PersonMonitoringTextBox;
        private System.Windows.Forms.Label EnvironmentLabel;
        private System.Windows.Forms.Label OtherCriteriaLabel;
        private System.Windows.Forms.Label AltitudeLabel;
        private System.Windows.Forms.Label LocationLabel;
        private System.Windows.Forms.Label GeigerModelLabel;
        private System.Windows.Forms.Label PersonMonitoringLabel;
        private System.Windows.Forms.DataGridView MainDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.ToolTip MainToolTip;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem findMaximumCPMToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem findMinimumCPMToolStripMenuItem;
        private System.Drawing.Printing.PrintDocument PrintDocument1;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog SaveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.PrintDialog PrintDialog1;
    }
}
