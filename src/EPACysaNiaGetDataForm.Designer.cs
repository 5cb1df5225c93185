namespace TelvoTor
{
    partial class EPACysaNiaGetDataForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EPACysaNiaGetDataForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadEPADataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadERMAnalysisDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.doERMResultConversionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.doERMAnalysisConversionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MainTextBox = new System.Windows.Forms.TextBox();
            this.GetERMResultDataTimer = new System.Windows.Forms.Timer(this.components);
            this.RecordCountTimer = new System.Windows.Forms.Timer(this.components);
            this.GetAnalysisTimer = new System.Windows.Forms.Timer(this.components);
            this.AnalysisRecordCountTimer = new System.Windows.Forms.Timer(this.components);
            this.downloadERMSampleDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SampleCountTimer = new System.Windows.Forms.Timer(this.components);
            this.GetERMSampleDataTimer = new System.Windows.Forms.Timer(this.components);
            this.doERMSampleConversionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(598, 28);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.downloadEPADataToolStripMenuItem,
            this.downloadERMAnalysisDataToolStripMenuItem,
            this.downloadERMSampleDataToolStripMenuItem,
            this.saveStatusToolStripMenuItem,
            this.doERMResultConversionToolStripMenuItem,
            this.doERMAnalysisConversionToolStripMenuItem,
            this.doERMSampleConversionToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(44, 24);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // downloadEPADataToolStripMenuItem
            // 
            this.downloadEPADataToolStripMenuItem.Name = "downloadEPADataToolStripMenuItem";
            this.downloadEPADataToolStripMenuItem.Size = new System.Drawing.Size(274, 24);
            this.downloadEPADataToolStripMenuItem.Text = "Download ERM Result Data";
            this.downloadEPADataToolStripMenuItem.Click += new System.EventHandler(this.downloadEPADataToolStripMenuItem_Click);
            // 
            // downloadERMAnalysisDataToolStripMenuItem
            // 
            this.downloadERMAnalysisDataToolStripMenuItem.Name = "downloadERMAnalysisDataToolStripMenuItem";
            this.downloadERMAnalysisDataToolStripMenuItem.Size = new System.Drawing.Size(274, 24);
            this.downloadERMAnalysisDataToolStripMenuItem.Text = "Download ERM Analysis Data";
            this.downloadERMAnalysisDataToolStripMenuItem.Click += new System.EventHandler(this.downloadERMAnalysisDataToolStripMenuItem_Click);
            // 
            // saveStatusToolStripMenuItem
            // 
            this.saveStatusToolStripMenuItem.Name = "saveStatusToolStripMenuItem";
            this.saveStatusToolStripMenuItem.Size = new System.Drawing.Size(274, 24);
            this.saveStatusToolStripMenuItem.Text = "&Save Status";
            // 
            // doERMResultConversionToolStripMenuItem
            // 
            this.doERMResultConversionToolStripMenuItem.Name = "doERMResultConversionToolStripMenuItem";
            this.doERMResultConversionToolStripMenuItem.Size = new System.Drawing.Size(274, 24);
            this.doERMResultConversionToolStripMenuItem.Text = "Do ERM Result Conversion";
            this.doERMResultConversionToolStripMenuItem.Click += new System.EventHandler(this.doERMResultConversionToolStripMenuItem_Click);
            // 
            // doERMAnalysisConversionToolStripMenuItem
            // 
            this.doERMAnalysisConversionToolStripMenuItem.Name = "doERMAnalysisConversionToolStripMenuItem";
            this.doERMAnalysisConversionToolStripMenuItem.Size = new System.Drawing.Size(274, 24);
            this.doERMAnalysisConversionToolStripMenuItem.Text = "Do ERM Analysis Conversion";
            this.doERMAnalysisConversionToolStripMenuItem.Click += new System.EventHandler(this.doERMAnalysisConversionToolStripMenuItem_Click);
            // 
            // MainTextBox
            // 
            this.MainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTextBox.Location = new System.Drawing.Point(0, 28);
            this.MainTextBox.Multiline = true;
            this.MainTextBox.Name = "MainTextBox";
            this.MainTextBox.ReadOnly = true;
            this.MainTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.MainTextBox.Size = new System.Drawing.Size(598, 372);
            this.MainTextBox.TabIndex = 1;
            // 
            // GetERMResultDataTimer
            // 
            this.GetERMResultDataTimer.Tick += new System.EventHandler(this.GetDataTimer_Tick);
            // 
            // RecordCountTimer
            // 
            this.RecordCountTimer.Tick += new System.EventHandler(this.RecordCountTimer_Tick);
            // 
            // GetAnalysisTimer
            // 
            this.GetAnalysisTimer.Tick += new System.EventHandler(this.GetAnalysisTimer_Tick);
            // 
            // AnalysisRecordCountTimer
            // 
            this.AnalysisRecordCountTimer.Tick += new System.EventHandler(this.AnalysisRecordCountTimer_Tick);
            // 
            // downloadERMSampleDataToolStripMenuItem
            // 
            this.downloadERMSampleDataToolStripMenuItem.Name = "downloadERMSampleDataToolStripMenuItem";
            this.downloadERMSampleDataToolStripMenuItem.Size = new System.Drawing.Size(274, 24);
            this.downloadERMSampleDataToolStripMenuItem.Text = "Download ERM Sample Data";
            this.downloadERMSampleDataToolStripMenuItem.Click += new System.EventHandler(this.downloadERMSampleDataToolStripMenuItem_Click);
            // 
            // SampleCountTimer
            // 
            this.SampleCountTimer.Tick += new System.EventHandler(this.SampleCountTimer_Tick);
            // 
            // GetERMSampleDataTimer
            // 
            this.GetERMSampleDataTimer.Tick += new System.EventHandler(this.GetERMSampleDataTimer_Tick);
            // 
            // doERMSampleConversionToolStripMenuItem
            // 
            this.doERMSampleConversionToolStripMenuItem.Name = "doERMSampleConversionToolStripMenuItem";
            this.doERMSampleConversionToolStripMenuItem.Size = new System.Drawing.Size(274, 24);
            this.doERMSampleConversionToolStripMenuItem.Text = "Do ERM Sample Conversion";
            this.doERMSampleConversionToolStripMenuItem.Click += new System.EventHandler(this.doERMSampleConversionToolStripMenuItem_Click);
            // 
            // EPACysaNiaGetDataForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(598, 400);
            this.Controls.Add(this.MainTextBox);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "EPACysaNiaGetDataForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EPA CysaNia Data Download";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EPACysaNiaGetDataForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EPACysaNiaGetDataForm_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveStatusToolStripMenuItem;
        private System.Windows.Forms.TextBox MainTextBox;
        private System.Windows.Forms.Timer GetERMResultDataTimer;
        private System.Windows.Forms.Timer RecordCountTimer;
        private System.Windows.Forms.ToolStripMenuItem downloadEPADataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem doERMResultConversionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem doERMAnalysisConversionToolStripMenuItem;
        private System.Windows.Forms.Timer GetAnalysisTimer;
        private System.Windows.Forms.ToolStripMenuItem downloadERMAnalysisDataToolStripMenuItem;
        private System.Windows.Forms.Timer AnalysisRecordCountTimer;
        private System.Windows.Forms.ToolStripMenuItem downloadERMSampleDataToolStripMenuItem;
        private System.Windows.Forms.Timer SampleCountTimer;
        private System.Windows.Forms.Timer GetERMSampleDataTimer;
        private System.Windows.Forms.ToolStripMenuItem doERMSampleConversionToolStripMenuItem;
    }
}
