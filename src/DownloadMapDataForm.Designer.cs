namespace TelvoTor
{
    partial class DownloadMapDataForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox MainTextBox;
        private System.Windows.Forms.Timer StartTimer;
        private System.ComponentModel.BackgroundWorker HttpBackgroundWorker;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadMapDataForm));
            this.MainTextBox = new System.Windows.Forms.TextBox();
            this.StartTimer = new System.Windows.Forms.Timer(this.components);
            this.HttpBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // MainTextBox
            // 
            this.MainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTextBox.Location = new System.Drawing.Point(0, 0);
            this.MainTextBox.Multiline = true;
            this.MainTextBox.Name = "MainTextBox";
            this.MainTextBox.ReadOnly = true;
            this.MainTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.MainTextBox.Size = new System.Drawing.Size(782, 505);
            this.MainTextBox.TabIndex = 0;
            // 
            // StartTimer
            // 
            this.StartTimer.Tick += new System.EventHandler(this.StartTimer_Tick);
            // 
            // HttpBackgroundWorker
            // 
            this.HttpBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.HttpBackgroundWorker_DoWork);
            this.HttpBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.HttpBackgroundWorker_ProgressChanged);
            this.HttpBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.HttpBackgroundWorker_RunWorkerCompleted);
            // 
            // DownloadMapDataForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(782, 505);
            this.Controls.Add(this.MainTextBox);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "DownloadMapDataForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Download Map Data";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DownloadMapDataForm_FormClosing);
            this.Shown += new System.EventHandler(this.DownloadMapDataForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
