namespace TelvoTor
{
    partial class AverageGraphForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AverageGraphForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeHighestPeakToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshDatesBegAndEndToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAndRestartGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spreadsheetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.TopPanel = new System.Windows.Forms.Panel();
            this.SaveImageButton = new System.Windows.Forms.Button();
            this.RefreshDatesButton = new System.Windows.Forms.Button();
            this.RemoveHighestPeakButton = new System.Windows.Forms.Button();
            this.ClickGraphLabel = new System.Windows.Forms.Label();
            this.MouseLabel = new System.Windows.Forms.Label();
            this.CloseButton = new System.Windows.Forms.Button();
            this.OptionsButton = new System.Windows.Forms.Button();
            this.ShowSpreadSheetButton = new System.Windows.Forms.Button();
            this.PrintButton = new System.Windows.Forms.Button();
            this.AHelpButton = new System.Windows.Forms.Button();
            this.GraphPanel = new System.Windows.Forms.Panel();
            this.GraphContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.startGraphHereToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.endGraphHereToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearBeginningAndEndingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.MainToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.PrintDialog1 = new System.Windows.Forms.PrintDialog();
            this.PrintDocument1 = new System.Drawing.Printing.PrintDocument();
            this.CheckTimer = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.TopPanel.SuspendLayout();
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
            this.saveGraphToolStripMenuItem,
            this.uploadGraphToolStripMenuItem,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(44, 24);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // uploadGraphToolStripMenuItem
            // 
            this.uploadGraphToolStripMenuItem.Name = "uploadGraphToolStripMenuItem";
            this.uploadGraphToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.uploadGraphToolStripMenuItem.Text = "&Upload Graph";
            this.uploadGraphToolStripMenuItem.Click += new System.EventHandler(this.uploadGraphToolStripMenuItem_Click);
            // 
            // printGraphToolStripMenuItem
            // 
            this.printGraphToolStripMenuItem.Name = "printGraphToolStripMenuItem";
            this.printGraphToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.printGraphToolStripMenuItem.Text = "&Print Graph";
            this.printGraphToolStripMenuItem.Click += new System.EventHandler(this.printGraphToolStripMenuItem_Click);
            // 
            // saveGraphToolStripMenuItem
            // 
            this.saveGraphToolStripMenuItem.Name = "saveGraphToolStripMenuItem";
            this.saveGraphToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.saveGraphToolStripMenuItem.Text = "&Save Graph";
            this.saveGraphToolStripMenuItem.Click += new System.EventHandler(this.saveGraphToolStripMenuItem_Click);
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
            this.removeHighestPeakToolStripMenuItem,
            this.refreshDatesBegAndEndToolStripMenuItem,
            this.clearAndRestartGraphToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(47, 24);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // removeHighestPeakToolStripMenuItem
            // 
            this.removeHighestPeakToolStripMenuItem.Name = "removeHighestPeakToolStripMenuItem";
            this.removeHighestPeakToolStripMenuItem.Size = new System.Drawing.Size(273, 24);
            this.removeHighestPeakToolStripMenuItem.Text = "Remove Highest &Peak";
            this.removeHighestPeakToolStripMenuItem.Click += new System.EventHandler(this.removeHighestPeakToolStripMenuItem_Click);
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
            this.spreadsheetToolStripMenuItem.Size = new System.Drawing.Size(160, 24);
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
            this.TopPanel.Controls.Add(this.RefreshDatesButton);
            this.TopPanel.Controls.Add(this.RemoveHighestPeakButton);
            this.TopPanel.Controls.Add(this.ClickGraphLabel);
            this.TopPanel.Controls.Add(this.MouseLabel);
            this.TopPanel.Controls.Add(this.CloseButton);
            this.TopPanel.Controls.Add(this.OptionsButton);
            this.TopPanel.Controls.Add(this.ShowSpreadSheetButton);
            this.TopPanel.Controls.Add(this.PrintButton);
            this.TopPanel.Controls.Add(this.AHelpButton);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 28);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(782, 32);
            this.TopPanel.TabIndex = 2;
            // 
            // SaveImageButton
            // 
            this.SaveImageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SaveImageButton.FlatAppearance.BorderSize = 0;
            this.SaveImageButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SaveImageButton.Image = ((System.Drawing.Image)(resources.GetObject("SaveImageButton.Image")));
            this.SaveImageButton.Location = new System.Drawing.Point(30, 2);
            this.SaveImageButton.Name = "SaveImageButton";
            this.SaveImageButton.Size = new System.Drawing.Size(26, 26);
            this.SaveImageButton.TabIndex = 21;
            this.SaveImageButton.UseVisualStyleBackColor = true;
            this.SaveImageButton.Click += new System.EventHandler(this.SaveImageButton_Click_1);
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
            this.RefreshDatesButton.TabIndex = 20;
            this.RefreshDatesButton.UseVisualStyleBackColor = true;
            this.RefreshDatesButton.Click += new System.EventHandler(this.RefreshDatesButton_Click);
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
            this.RemoveHighestPeakButton.TabIndex = 19;
            this.RemoveHighestPeakButton.UseVisualStyleBackColor = true;
            this.RemoveHighestPeakButton.Click += new System.EventHandler(this.RemoveHighestPeakButton_Click);
            // 
            // ClickGraphLabel
            // 
            this.ClickGraphLabel.AutoSize = true;
            this.ClickGraphLabel.Location = new System.Drawing.Point(246, 8);
            this.ClickGraphLabel.Name = "ClickGraphLabel";
            this.ClickGraphLabel.Size = new System.Drawing.Size(183, 18);
            this.ClickGraphLabel.TabIndex = 18;
            this.ClickGraphLabel.Text = "Right-click graph for more.";
            // 
            // MouseLabel
            // 
            this.MouseLabel.AutoSize = true;
            this.MouseLabel.Location = new System.Drawing.Point(452, 8);
            this.MouseLabel.Name = "MouseLabel";
            this.MouseLabel.Size = new System.Drawing.Size(109, 18);
            this.MouseLabel.TabIndex = 17;
            this.MouseLabel.Text = "Mouse Pointer:";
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
            this.CloseButton.TabIndex = 13;
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // OptionsButton
            // 
            this.OptionsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OptionsButton.FlatAppearance.BorderSize = 0;
            this.OptionsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OptionsButton.Image = ((System.Drawing.Image)(resources.GetObject("OptionsButton.Image")));
            this.OptionsButton.Location = new System.Drawing.Point(716, 2);
            this.OptionsButton.Name = "OptionsButton";
            this.OptionsButton.Size = new System.Drawing.Size(26, 26);
            this.OptionsButton.TabIndex = 12;
            this.OptionsButton.UseVisualStyleBackColor = true;
            this.OptionsButton.Click += new System.EventHandler(this.OptionsButton_Click);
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
            this.ShowSpreadSheetButton.TabIndex = 11;
            this.ShowSpreadSheetButton.UseVisualStyleBackColor = true;
            this.ShowSpreadSheetButton.Click += new System.EventHandler(this.ShowSpreadSheetButton_Click);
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
            this.PrintButton.TabIndex = 9;
            this.PrintButton.UseVisualStyleBackColor = true;
            this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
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
            this.AHelpButton.TabIndex = 10;
            this.AHelpButton.UseVisualStyleBackColor = true;
            this.AHelpButton.Click += new System.EventHandler(this.AHelpButton_Click);
            // 
            // GraphPanel
            // 
            this.GraphPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GraphPanel.ContextMenuStrip = this.GraphContextMenuStrip;
            this.GraphPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GraphPanel.Location = new System.Drawing.Point(0, 60);
            this.GraphPanel.Name = "GraphPanel";
            this.GraphPanel.Size = new System.Drawing.Size(782, 445);
            this.GraphPanel.TabIndex = 3;
            this.GraphPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphPanel_Paint);
            this.GraphPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GraphPanel_MouseDown);
            this.GraphPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GraphPanel_MouseMove);
            // 
            // GraphContextMenuStrip
            // 
            this.GraphContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startGraphHereToolStripMenuItem,
            this.endGraphHereToolStripMenuItem,
            this.clearBeginningAndEndingToolStripMenuItem});
            this.GraphContextMenuStrip.Name = "GraphContextMenuStrip";
            this.GraphContextMenuStrip.Size = new System.Drawing.Size(307, 76);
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
            // PrintDialog1
            // 
            this.PrintDialog1.UseEXDialog = true;
            // 
            // PrintDocument1
            // 
            this.PrintDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument_PrintPage);
            // 
            // CheckTimer
            // 
            this.CheckTimer.Tick += new System.EventHandler(this.CheckTimer_Tick);
            // 
            // AverageGraphForm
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
            this.Name = "AverageGraphForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Radiation Network Average for All Stations";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AverageGraphForm_FormClosing);
            this.Shown += new System.EventHandler(this.AverageGraphForm_Shown);
            this.Resize += new System.EventHandler(this.AverageGraphForm_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.GraphContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.Button ShowSpreadSheetButton;
        private System.Windows.Forms.Button PrintButton;
        private System.Windows.Forms.Button AHelpButton;
        private System.Windows.Forms.Panel GraphPanel;
        private System.Windows.Forms.ToolStripMenuItem uploadGraphToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveGraphToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog SaveFileDialog1;
        private System.Windows.Forms.ToolTip MainToolTip;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.Button OptionsButton;
        private System.Windows.Forms.ToolStripMenuItem printGraphToolStripMenuItem;
        private System.Windows.Forms.PrintDialog PrintDialog1;
        private System.Drawing.Printing.PrintDocument PrintDocument1;
        private System.Windows.Forms.ToolStripMenuItem spreadsheetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Label ClickGraphLabel;
        private System.Windows.Forms.Label MouseLabel;
        private System.Windows.Forms.ContextMenuStrip GraphContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem startGraphHereToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem endGraphHereToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearBeginningAndEndingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeHighestPeakToolStripMenuItem;
        private System.Windows.Forms.Button RemoveHighestPeakButton;
        private System.Windows.Forms.ToolStripMenuItem refreshDatesBegAndEndToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearAndRestartGraphToolStripMenuItem;
        private System.Windows.Forms.Button RefreshDatesButton;
        private System.Windows.Forms.Button SaveImageButton;
        private System.Windows.Forms.Timer CheckTimer;
    }
}
