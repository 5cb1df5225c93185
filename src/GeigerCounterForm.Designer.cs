namespace TelvoTor
{
    partial class GeigerCounterForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeigerCounterForm));
            this.CheckTimer = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.statusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showMonitor4USBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showTroubleshootHistogramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SimulationTimer = new System.Windows.Forms.Timer(this.components);
            this.TopPanel = new System.Windows.Forms.Panel();
            this.MainTextBox = new System.Windows.Forms.TextBox();
            this.PulseCheckBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.MalfunctioningLabel = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // CheckTimer
            // 
            this.CheckTimer.Tick += new System.EventHandler(this.CheckTimer_Tick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(544, 28);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // statusToolStripMenuItem
            // 
            this.statusToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showMonitor4USBToolStripMenuItem,
            this.showTroubleshootHistogramToolStripMenuItem});
            this.statusToolStripMenuItem.Name = "statusToolStripMenuItem";
            this.statusToolStripMenuItem.Size = new System.Drawing.Size(61, 24);
            this.statusToolStripMenuItem.Text = "&Status";
            // 
            // showMonitor4USBToolStripMenuItem
            // 
            this.showMonitor4USBToolStripMenuItem.Name = "showMonitor4USBToolStripMenuItem";
            this.showMonitor4USBToolStripMenuItem.Size = new System.Drawing.Size(280, 24);
            this.showMonitor4USBToolStripMenuItem.Text = "Show &SEI USB Device";
            this.showMonitor4USBToolStripMenuItem.Click += new System.EventHandler(this.showMonitor4USBToolStripMenuItem_Click);
            // 
            // showTroubleshootHistogramToolStripMenuItem
            // 
            this.showTroubleshootHistogramToolStripMenuItem.Name = "showTroubleshootHistogramToolStripMenuItem";
            this.showTroubleshootHistogramToolStripMenuItem.Size = new System.Drawing.Size(280, 24);
            this.showTroubleshootHistogramToolStripMenuItem.Text = "Show Troubleshoot Histogram";
            this.showTroubleshootHistogramToolStripMenuItem.Click += new System.EventHandler(this.showTroubleshootHistogramToolStripMenuItem_Click);
            // 
            // SimulationTimer
            // 
            this.SimulationTimer.Tick += new System.EventHandler(this.SimulationTimer_Tick);
            // 
            // TopPanel
            // 
            this.TopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TopPanel.Controls.Add(this.MalfunctioningLabel);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 28);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(544, 54);
            this.TopPanel.TabIndex = 2;
            // 
            // MainTextBox
            // 
            this.MainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTextBox.Location = new System.Drawing.Point(0, 82);
            this.MainTextBox.Multiline = true;
            this.MainTextBox.Name = "MainTextBox";
            this.MainTextBox.ReadOnly = true;
            this.MainTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.MainTextBox.Size = new System.Drawing.Size(544, 273);
            this.MainTextBox.TabIndex = 3;
            // 
            // PulseCheckBackgroundWorker
            // 
            this.PulseCheckBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.PulseCheckBackgroundWorker_DoWork);
            this.PulseCheckBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.PulseCheckBackgroundWorker_RunWorkerCompleted);
            // 
            // MalfunctioningLabel
            // 
            this.MalfunctioningLabel.AutoSize = true;
            this.MalfunctioningLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MalfunctioningLabel.Location = new System.Drawing.Point(8, 8);
            this.MalfunctioningLabel.Name = "MalfunctioningLabel";
            this.MalfunctioningLabel.Size = new System.Drawing.Size(468, 36);
            this.MalfunctioningLabel.TabIndex = 0;
            this.MalfunctioningLabel.Text = "Geiger Counter Malfunctioning?";
            // 
            // GeigerCounterForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(544, 355);
            this.Controls.Add(this.MainTextBox);
            this.Controls.Add(this.TopPanel);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "GeigerCounterForm";
            this.Text = "Geiger Counter Status";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GeigerCounterForm_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer CheckTimer;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem statusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showMonitor4USBToolStripMenuItem;
        private System.Windows.Forms.Timer SimulationTimer;
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.TextBox MainTextBox;
        private System.ComponentModel.BackgroundWorker PulseCheckBackgroundWorker;
        private System.Windows.Forms.ToolStripMenuItem showTroubleshootHistogramToolStripMenuItem;
        private System.Windows.Forms.Label MalfunctioningLabel;
    }
}
