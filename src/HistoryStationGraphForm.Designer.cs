namespace TelvoTor
{
    partial class HistoryStationGraphForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistoryStationGraphForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveGraphImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeHighestPeakToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshDatesBegAndEndToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAndRestartGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spreadsheetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.TopPanel = new System.Windows.Forms.Panel();
            this.ClickGraphLabel = new System.Windows.Forms.Label();
            this.RemoveHighestPeakButton = new System.Windows.Forms.Button();
            this.MouseLabel = new System.Windows.Forms.Label();
            this.ShowSpreadSheetButton = new System.Windows.Forms.Button();
            this.RNHelpButton = new System.Windows.Forms.Button();
            this.PrintGraphButton = new System.Windows.Forms.Button();
            this.GraphPanel = new System.Windows.Forms.Panel();
            this.GraphPictureBox = new System.Windows.Forms.PictureBox();
            this.GraphContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.startGraphHereToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.endGraphHereToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearBeginningAndEndingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showDailySpreadsheetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.MainToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.GraphPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.PrintDialog1 = new System.Windows.Forms.PrintDialog();
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.BringToFrontTimer = new System.Windows.Forms.Timer(this.components);
            this.RefreshDatesButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SaveImageButton = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.GraphPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GraphPictureBox)).BeginInit();
            this.GraphContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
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
            this.printGraphToolStripMenuItem,
            this.saveGraphImageToolStripMenuItem,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(44, 24);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // printGraphToolStripMenuItem
            // 
            this.printGraphToolStripMenuItem.Name = "printGraphToolStripMenuItem";
            this.printGraphToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.printGraphToolStripMenuItem.Text = "&Print Graph";
            this.printGraphToolStripMenuItem.Click += new System.EventHandler(this.printGraphToolStripMenuItem_Click);
            // 
            // saveGraphImageToolStripMenuItem
            // 
            this.saveGraphImageToolStripMenuItem.Name = "saveGraphImageToolStripMenuItem";
            this.saveGraphImageToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.saveGraphImageToolStripMenuItem.Text = "&Save Graph";
            this.saveGraphImageToolStripMenuItem.Click += new System.EventHandler(this.saveGraphImageToolStripMenuItem_Click);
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
            this.removeHighestPeakToolStripMenuItem1,
            this.refreshDatesBegAndEndToolStripMenuItem,
            this.clearAndRestartGraphToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(47, 24);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // removeHighestPeakToolStripMenuItem1
            // 
            this.removeHighestPeakToolStripMenuItem1.Name = "removeHighestPeakToolStripMenuItem1";
            this.removeHighestPeakToolStripMenuItem1.Size = new System.Drawing.Size(273, 24);
            this.removeHighestPeakToolStripMenuItem1.Text = "Remove Highest &Peak";
            this.removeHighestPeakToolStripMenuItem1.Click += new System.EventHandler(this.removeHighestPeakToolStripMenuItem1_Click);
            // 
            // refreshDatesBegAndEndToolStripMenuItem
            // 
            this.refreshDatesBegAndEndToolStripMenuItem.Name = "refreshDatesBegAndEndToolStripMenuItem";
            this.refreshDatesBegAndEndToolStripMenuItem.Size = new System.Drawing.Size(273, 24);
            this.refreshDatesBegAndEndToolStripMenuItem.Text = "Refresh &Dates (Beg. and End.)";
            this.refreshDatesBegAndEndToolStripMenuItem.Click += new System.EventHandler(this.refreshDatesBegAndEndToolStripMenuItem_Click);
            // 
            // clearAndRestartGraphToolStripMenuItem
            // 
            this.clearAndRestartGraphToolStripMenuItem.Name = "clearAndRestartGraphToolStripMenuItem";
            this.clearAndRestartGraphToolStripMenuItem.Size = new System.Drawing.Size(273, 24);
            this.clearAndRestartGraphToolStripMenuItem.Text = "&Clear and Restart Graph";
            this.clearAndRestartGraphToolStripMenuItem.Click += new System.EventHandler(this.clearAndRestartGraphToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.spreadsheetToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(53, 24);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // spreadsheetToolStripMenuItem
            // 
            this.spreadsheetToolStripMenuItem.Name = "spreadsheetToolStripMenuItem";
            this.spreadsheetToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.spreadsheetToolStripMenuItem.Text = "&Spreadsheet";
            this.spreadsheetToolStripMenuItem.Click += new System.EventHandler(this.spreadsheetToolStripMenuItem_Click);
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
            this.TopPanel.Controls.Add(this.SaveImageButton);
            this.TopPanel.Controls.Add(this.CloseButton);
            this.TopPanel.Controls.Add(this.RefreshDatesButton);
            this.TopPanel.Controls.Add(this.ClickGraphLabel);
            this.TopPanel.Controls.Add(this.RemoveHighestPeakButton);
            this.TopPanel.Controls.Add(this.MouseLabel);
            this.TopPanel.Controls.Add(this.ShowSpreadSheetButton);
            this.TopPanel.Controls.Add(this.RNHelpButton);
            this.TopPanel.Controls.Add(this.PrintGraphButton);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 28);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(782, 32);
            this.TopPanel.TabIndex = 2;
            // 
            // ClickGraphLabel
            // 
            this.ClickGraphLabel.AutoSize = true;
            this.ClickGraphLabel.Location = new System.Drawing.Point(230, 6);
            this.ClickGraphLabel.Name = "ClickGraphLabel";
            this.ClickGraphLabel.Size = new System.Drawing.Size(183, 18);
            this.ClickGraphLabel.TabIndex = 15;
            this.ClickGraphLabel.Text = "Right-click graph for more.";
            // 
            // RemoveHighestPeakButton
            // 
            this.RemoveHighestPeakButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RemoveHighestPeakButton.FlatAppearance.BorderSize = 0;
            this.RemoveHighestPeakButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RemoveHighestPeakButton.Image = ((System.Drawing.Image)(resources.GetObject("RemoveHighestPeakButton.Image")));
            this.RemoveHighestPeakButton.Location = new System.Drawing.Point(86, 2);
            this.RemoveHighestPeakButton.Name = "RemoveHighestPeakButton";
            this.RemoveHighestPeakButton.Size = new System.Drawing.Size(26, 26);
            this.RemoveHighestPeakButton.TabIndex = 14;
            this.RemoveHighestPeakButton.UseVisualStyleBackColor = true;
            this.RemoveHighestPeakButton.Click += new System.EventHandler(this.RemoveHighestPeakButton_Click);
            // 
            // MouseLabel
            // 
            this.MouseLabel.AutoSize = true;
            this.MouseLabel.Location = new System.Drawing.Point(446, 6);
            this.MouseLabel.Name = "MouseLabel";
            this.MouseLabel.Size = new System.Drawing.Size(70, 18);
            this.MouseLabel.TabIndex = 13;
            this.MouseLabel.Text = "CPM: n/a";
            // 
            // ShowSpreadSheetButton
            // 
            this.ShowSpreadSheetButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowSpreadSheetButton.FlatAppearance.BorderSize = 0;
            this.ShowSpreadSheetButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowSpreadSheetButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowSpreadSheetButton.Image")));
            this.ShowSpreadSheetButton.Location = new System.Drawing.Point(58, 2);
            this.ShowSpreadSheetButton.Name = "ShowSpreadSheetButton";
            this.ShowSpreadSheetButton.Size = new System.Drawing.Size(26, 26);
            this.ShowSpreadSheetButton.TabIndex = 12;
            this.ShowSpreadSheetButton.UseVisualStyleBackColor = true;
            this.ShowSpreadSheetButton.Click += new System.EventHandler(this.ShowSpreadSheetButton_Click);
            // 
            // RNHelpButton
            // 
            this.RNHelpButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RNHelpButton.FlatAppearance.BorderSize = 0;
            this.RNHelpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RNHelpButton.Image = ((System.Drawing.Image)(resources.GetObject("RNHelpButton.Image")));
            this.RNHelpButton.Location = new System.Drawing.Point(172, 2);
            this.RNHelpButton.Name = "RNHelpButton";
            this.RNHelpButton.Size = new System.Drawing.Size(26, 26);
            this.RNHelpButton.TabIndex = 10;
            this.RNHelpButton.UseVisualStyleBackColor = true;
            this.RNHelpButton.Click += new System.EventHandler(this.RNHelpButton_Click);
            // 
            // PrintGraphButton
            // 
            this.PrintGraphButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PrintGraphButton.FlatAppearance.BorderSize = 0;
            this.PrintGraphButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PrintGraphButton.Image = ((System.Drawing.Image)(resources.GetObject("PrintGraphButton.Image")));
            this.PrintGraphButton.Location = new System.Drawing.Point(144, 2);
            this.PrintGraphButton.Name = "PrintGraphButton";
            this.PrintGraphButton.Size = new System.Drawing.Size(26, 26);
            this.PrintGraphButton.TabIndex = 5;
            this.PrintGraphButton.UseVisualStyleBackColor = true;
            this.PrintGraphButton.Click += new System.EventHandler(this.PrintGraphButton_Click);
            // 
            // GraphPanel
            // 
            this.GraphPanel.BackColor = System.Drawing.Color.Blue;
            this.GraphPanel.Controls.Add(this.GraphPictureBox);
            this.GraphPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GraphPanel.Location = new System.Drawing.Point(0, 60);
            this.GraphPanel.Name = "GraphPanel";
            this.GraphPanel.Size = new System.Drawing.Size(782, 445);
            this.GraphPanel.TabIndex = 11;
            // 
            // GraphPictureBox
            // 
            this.GraphPictureBox.ContextMenuStrip = this.GraphContextMenuStrip;
            this.GraphPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GraphPictureBox.Location = new System.Drawing.Point(0, 0);
            this.GraphPictureBox.Name = "GraphPictureBox";
            this.GraphPictureBox.Size = new System.Drawing.Size(782, 445);
            this.GraphPictureBox.TabIndex = 0;
            this.GraphPictureBox.TabStop = false;
            this.GraphPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GraphPictureBox_MouseDown);
            this.GraphPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GraphPictureBox_MouseMove);
            // 
            // GraphContextMenuStrip
            // 
            this.GraphContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startGraphHereToolStripMenuItem,
            this.endGraphHereToolStripMenuItem,
            this.clearBeginningAndEndingToolStripMenuItem,
            this.showDailySpreadsheetToolStripMenuItem});
            this.GraphContextMenuStrip.Name = "GraphContextMenuStrip";
            this.GraphContextMenuStrip.Size = new System.Drawing.Size(307, 100);
            // 
            // startGraphHereToolStripMenuItem
            // 
            this.startGraphHereToolStripMenuItem.Name = "startGraphHereToolStripMenuItem";
            this.startGraphHereToolStripMenuItem.Size = new System.Drawing.Size(306, 24);
            this.startGraphHereToolStripMenuItem.Text = "Start Graph Here";
            this.startGraphHereToolStripMenuItem.Click += new System.EventHandler(this.startGraphHereToolStripMenuItem_Click);
            // 
            // endGraphHereToolStripMenuItem
            // 
            this.endGraphHereToolStripMenuItem.Name = "endGraphHereToolStripMenuItem";
            this.endGraphHereToolStripMenuItem.Size = new System.Drawing.Size(306, 24);
            this.endGraphHereToolStripMenuItem.Text = "End Graph Here";
            this.endGraphHereToolStripMenuItem.Click += new System.EventHandler(this.endGraphHereToolStripMenuItem_Click);
            // 
            // clearBeginningAndEndingToolStripMenuItem
            // 
            this.clearBeginningAndEndingToolStripMenuItem.Name = "clearBeginningAndEndingToolStripMenuItem";
            this.clearBeginningAndEndingToolStripMenuItem.Size = new System.Drawing.Size(306, 24);
            this.clearBeginningAndEndingToolStripMenuItem.Text = "Clear Graph Beginning and Ending";
            this.clearBeginningAndEndingToolStripMenuItem.Click += new System.EventHandler(this.clearBeginningAndEndingToolStripMenuItem_Click);
            // 
            // showDailySpreadsheetToolStripMenuItem
            // 
            this.showDailySpreadsheetToolStripMenuItem.Name = "showDailySpreadsheetToolStripMenuItem";
            this.showDailySpreadsheetToolStripMenuItem.Size = new System.Drawing.Size(306, 24);
            this.showDailySpreadsheetToolStripMenuItem.Text = "Show Daily Spreadsheet";
            this.showDailySpreadsheetToolStripMenuItem.Click += new System.EventHandler(this.showDailySpreadsheetToolStripMenuItem_Click);
            // 
            // OpenFileDialog1
            // 
            this.OpenFileDialog1.FileName = "openFileDialog1";
            // 
            // GraphPrintDocument
            // 
            this.GraphPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.GraphPrintDocument_PrintPage);
            // 
            // PrintDialog1
            // 
            this.PrintDialog1.Document = this.GraphPrintDocument;
            this.PrintDialog1.UseEXDialog = true;
            // 
            // BringToFrontTimer
            // 
            this.BringToFrontTimer.Tick += new System.EventHandler(this.BringToFrontTimer_Tick);
            // 
            // RefreshDatesButton
            // 
            this.RefreshDatesButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RefreshDatesButton.FlatAppearance.BorderSize = 0;
            this.RefreshDatesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RefreshDatesButton.Image = ((System.Drawing.Image)(resources.GetObject("RefreshDatesButton.Image")));
            this.RefreshDatesButton.Location = new System.Drawing.Point(116, 2);
            this.RefreshDatesButton.Name = "RefreshDatesButton";
            this.RefreshDatesButton.Size = new System.Drawing.Size(26, 26);
            this.RefreshDatesButton.TabIndex = 16;
            this.RefreshDatesButton.UseVisualStyleBackColor = true;
            this.RefreshDatesButton.Click += new System.EventHandler(this.RefreshDatesButton_Click);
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
            this.CloseButton.TabIndex = 17;
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // SaveImageButton
            // 
            this.SaveImageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SaveImageButton.FlatAppearance.BorderSize = 0;
            this.SaveImageButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SaveImageButton.Image = ((System.Drawing.Image)(resources.GetObject("SaveImageButton.Image")));
            this.SaveImageButton.Location = new System.Drawing.Point(30, 0);
            this.SaveImageButton.Name = "SaveImageButton";
            this.SaveImageButton.Size = new System.Drawing.Size(26, 26);
            this.SaveImageButton.TabIndex = 18;
            this.SaveImageButton.UseVisualStyleBackColor = true;
            this.SaveImageButton.Click += new System.EventHandler(this.SaveImageButton_Click);
            // 
            // HistoryStationGraphForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(782, 505);
            this.Controls.Add(this.GraphPanel);
            this.Controls.Add(this.TopPanel);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "HistoryStationGraphForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "History Graph";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HistoryStationGraphForm_FormClosing);
            this.Resize += new System.EventHandler(this.HistoryStationGraphForm_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.GraphPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GraphPictureBox)).EndInit();
            this.GraphContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printGraphToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveGraphImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.Button ShowSpreadSheetButton;
        private System.Windows.Forms.Button RNHelpButton;
        private System.Windows.Forms.Button PrintGraphButton;
        private System.Windows.Forms.Panel GraphPanel;
        private System.Windows.Forms.OpenFileDialog OpenFileDialog1;
        private System.Windows.Forms.ToolTip MainToolTip;
        private System.Drawing.Printing.PrintDocument GraphPrintDocument;
        private System.Windows.Forms.PrintDialog PrintDialog1;
        private System.Windows.Forms.SaveFileDialog SaveFileDialog1;
        private System.Windows.Forms.Timer BringToFrontTimer;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem spreadsheetToolStripMenuItem;
        private System.Windows.Forms.PictureBox GraphPictureBox;
        private System.Windows.Forms.Label MouseLabel;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeHighestPeakToolStripMenuItem1;
        private System.Windows.Forms.Button RemoveHighestPeakButton;
        private System.Windows.Forms.Label ClickGraphLabel;
        private System.Windows.Forms.ToolStripMenuItem clearAndRestartGraphToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip GraphContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem startGraphHereToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem endGraphHereToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearBeginningAndEndingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showDailySpreadsheetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshDatesBegAndEndToolStripMenuItem;
        private System.Windows.Forms.Button RefreshDatesButton;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Button SaveImageButton;
    }
}
