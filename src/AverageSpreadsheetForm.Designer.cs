namespace TelvoTor
{
    partial class AverageSpreadsheetForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AverageSpreadsheetForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyDataToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findMaximumCPMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findMinimumCPMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SSPanel = new System.Windows.Forms.Panel();
            this.MainDataGridView = new System.Windows.Forms.DataGridView();
            this.TopPanel = new System.Windows.Forms.Panel();
            this.AHelpButton = new System.Windows.Forms.Button();
            this.FindMaxButton = new System.Windows.Forms.Button();
            this.FindMinButton = new System.Windows.Forms.Button();
            this.PrintButton = new System.Windows.Forms.Button();
            this.CopyButton = new System.Windows.Forms.Button();
            this.SaveToFileButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.MainToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.PrintDocument1 = new System.Drawing.Printing.PrintDocument();
            this.PrintDialog1 = new System.Windows.Forms.PrintDialog();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HeaderPanel = new System.Windows.Forms.Panel();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SSPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).BeginInit();
            this.TopPanel.SuspendLayout();
            this.HeaderPanel.SuspendLayout();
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
            this.menuStrip1.Size = new System.Drawing.Size(744, 28);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToFileToolStripMenuItem,
            this.printToolStripMenuItem,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(44, 24);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // saveToFileToolStripMenuItem
            // 
            this.saveToFileToolStripMenuItem.Name = "saveToFileToolStripMenuItem";
            this.saveToFileToolStripMenuItem.Size = new System.Drawing.Size(114, 24);
            this.saveToFileToolStripMenuItem.Text = "&Save";
            this.saveToFileToolStripMenuItem.Click += new System.EventHandler(this.saveToFileToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(114, 24);
            this.printToolStripMenuItem.Text = "&Print";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(114, 24);
            this.closeToolStripMenuItem.Text = "&Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyDataToClipboardToolStripMenuItem,
            this.findMaximumCPMToolStripMenuItem,
            this.findMinimumCPMToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(47, 24);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // copyDataToClipboardToolStripMenuItem
            // 
            this.copyDataToClipboardToolStripMenuItem.Name = "copyDataToClipboardToolStripMenuItem";
            this.copyDataToClipboardToolStripMenuItem.Size = new System.Drawing.Size(236, 24);
            this.copyDataToClipboardToolStripMenuItem.Text = "&Copy Data to Clipboard";
            this.copyDataToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyDataToClipboardToolStripMenuItem_Click);
            // 
            // findMaximumCPMToolStripMenuItem
            // 
            this.findMaximumCPMToolStripMenuItem.Name = "findMaximumCPMToolStripMenuItem";
            this.findMaximumCPMToolStripMenuItem.Size = new System.Drawing.Size(236, 24);
            this.findMaximumCPMToolStripMenuItem.Text = "Find Ma&ximum CPM";
            this.findMaximumCPMToolStripMenuItem.Click += new System.EventHandler(this.findMaximumCPMToolStripMenuItem_Click);
            // 
            // findMinimumCPMToolStripMenuItem
            // 
            this.findMinimumCPMToolStripMenuItem.Name = "findMinimumCPMToolStripMenuItem";
            this.findMinimumCPMToolStripMenuItem.Size = new System.Drawing.Size(236, 24);
            this.findMinimumCPMToolStripMenuItem.Text = "Find Mi&nimum CPM";
            this.findMinimumCPMToolStripMenuItem.Click += new System.EventHandler(this.findMinimumCPMToolStripMenuItem_Click);
            // 
            // SSPanel
            // 
            this.SSPanel.Controls.Add(this.MainDataGridView);
            this.SSPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SSPanel.Location = new System.Drawing.Point(0, 92);
            this.SSPanel.Name = "SSPanel";
            this.SSPanel.Size = new System.Drawing.Size(744, 355);
            this.SSPanel.TabIndex = 6;
            // 
            // MainDataGridView
            // 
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
            this.MainDataGridView.Size = new System.Drawing.Size(744, 355);
            this.MainDataGridView.TabIndex = 0;
            // 
            // TopPanel
            // 
            this.TopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TopPanel.Controls.Add(this.HeaderPanel);
            this.TopPanel.Controls.Add(this.AHelpButton);
            this.TopPanel.Controls.Add(this.FindMaxButton);
            this.TopPanel.Controls.Add(this.FindMinButton);
            this.TopPanel.Controls.Add(this.PrintButton);
            this.TopPanel.Controls.Add(this.CopyButton);
            this.TopPanel.Controls.Add(this.SaveToFileButton);
            this.TopPanel.Controls.Add(this.CloseButton);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 28);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(744, 64);
            this.TopPanel.TabIndex = 4;
            // 
            // AHelpButton
            // 
            this.AHelpButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AHelpButton.FlatAppearance.BorderSize = 0;
            this.AHelpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AHelpButton.Image = ((System.Drawing.Image)(resources.GetObject("AHelpButton.Image")));
            this.AHelpButton.Location = new System.Drawing.Point(170, 2);
            this.AHelpButton.Name = "AHelpButton";
            this.AHelpButton.Size = new System.Drawing.Size(26, 26);
            this.AHelpButton.TabIndex = 7;
            this.AHelpButton.UseVisualStyleBackColor = true;
            this.AHelpButton.Click += new System.EventHandler(this.AHelpButton_Click);
            // 
            // FindMaxButton
            // 
            this.FindMaxButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FindMaxButton.FlatAppearance.BorderSize = 0;
            this.FindMaxButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FindMaxButton.Image = ((System.Drawing.Image)(resources.GetObject("FindMaxButton.Image")));
            this.FindMaxButton.Location = new System.Drawing.Point(86, 2);
            this.FindMaxButton.Name = "FindMaxButton";
            this.FindMaxButton.Size = new System.Drawing.Size(26, 26);
            this.FindMaxButton.TabIndex = 6;
            this.FindMaxButton.UseVisualStyleBackColor = true;
            this.FindMaxButton.Click += new System.EventHandler(this.FindMaxButton_Click);
            // 
            // FindMinButton
            // 
            this.FindMinButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FindMinButton.FlatAppearance.BorderSize = 0;
            this.FindMinButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FindMinButton.Image = ((System.Drawing.Image)(resources.GetObject("FindMinButton.Image")));
            this.FindMinButton.Location = new System.Drawing.Point(114, 2);
            this.FindMinButton.Name = "FindMinButton";
            this.FindMinButton.Size = new System.Drawing.Size(26, 26);
            this.FindMinButton.TabIndex = 5;
            this.FindMinButton.UseVisualStyleBackColor = true;
            this.FindMinButton.Click += new System.EventHandler(this.FindMinButton_Click);
            // 
            // PrintButton
            // 
            this.PrintButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PrintButton.FlatAppearance.BorderSize = 0;
            this.PrintButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PrintButton.Image = ((System.Drawing.Image)(resources.GetObject("PrintButton.Image")));
            this.PrintButton.Location = new System.Drawing.Point(142, 2);
            this.PrintButton.Name = "PrintButton";
            this.PrintButton.Size = new System.Drawing.Size(26, 26);
            this.PrintButton.TabIndex = 4;
            this.PrintButton.UseVisualStyleBackColor = true;
            this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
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
            this.CopyButton.TabIndex = 2;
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
            this.SaveToFileButton.TabIndex = 1;
            this.SaveToFileButton.UseVisualStyleBackColor = true;
            this.SaveToFileButton.Click += new System.EventHandler(this.SaveToFileButton_Click);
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
            // PrintDocument1
            // 
            this.PrintDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument1_PrintPage);
            // 
            // PrintDialog1
            // 
            this.PrintDialog1.UseEXDialog = true;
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
            // HeaderPanel
            // 
            this.HeaderPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.HeaderPanel.Controls.Add(this.HeaderLabel);
            this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.HeaderPanel.Location = new System.Drawing.Point(0, 30);
            this.HeaderPanel.Name = "HeaderPanel";
            this.HeaderPanel.Size = new System.Drawing.Size(742, 32);
            this.HeaderPanel.TabIndex = 8;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.AutoSize = true;
            this.HeaderLabel.Location = new System.Drawing.Point(10, 6);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(46, 18);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "label1";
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
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(175, 24);
            this.helpToolStripMenuItem1.Text = "&Help";
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            // 
            // AverageSpreadsheetForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(744, 447);
            this.Controls.Add(this.SSPanel);
            this.Controls.Add(this.TopPanel);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "AverageSpreadsheetForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Radiation Network Average for All Stations";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AverageSpreadsheetForm_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.SSPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).EndInit();
            this.TopPanel.ResumeLayout(false);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.Panel SSPanel;
        private System.Windows.Forms.DataGridView MainDataGridView;
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.Button AHelpButton;
        private System.Windows.Forms.Button FindMaxButton;
        private System.Windows.Forms.Button FindMinButton;
        private System.Windows.Forms.Button PrintButton;
        private System.Windows.Forms.Button CopyButton;
        private System.Windows.Forms.Button SaveToFileButton;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.ToolTip MainToolTip;
        private System.Windows.Forms.ToolStripMenuItem saveToFileToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog SaveFileDialog1;
        private System.Drawing.Printing.PrintDocument PrintDocument1;
        private System.Windows.Forms.PrintDialog PrintDialog1;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyDataToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem findMaximumCPMToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem findMinimumCPMToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.Panel HeaderPanel;
        private System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
    }
}
