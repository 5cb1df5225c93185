namespace TelvoTor {
  partial class SECMonitor4Form {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SECMonitor4Form));
      this.MainTextBox = new System.Windows.Forms.TextBox();
      this.ReadTimer = new System.Windows.Forms.Timer(this.components);
      this.USBBackgroundWorker = new System.ComponentModel.BackgroundWorker();
      this.StartTimer = new System.Windows.Forms.Timer(this.components);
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
      this.MainTextBox.Size = new System.Drawing.Size(488, 331);
      this.MainTextBox.TabIndex = 0;
      // 
      // ReadTimer
      // 
      this.ReadTimer.Tick += new System.EventHandler(this.ReadTimer_Tick);
      // 
      // USBBackgroundWorker
      // 
      this.USBBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.USBBackgroundWorker_DoWork);
      this.USBBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.USBBackgroundWorker_ProgressChanged);
      this.USBBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.USBBackgroundWorker_RunWorkerCompleted);
      // 
      // StartTimer
      // 
      this.StartTimer.Tick += new System.EventHandler(this.StartTimer_Tick);
      // 
      // SECMonitor4Form
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(488, 331);
      this.Controls.Add(this.MainTextBox);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "SECMonitor4Form";
      this.Text = "SEC USB Device";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SECMonitor4Form_FormClosing);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.TextBox MainTextBox;
    private System.Windows.Forms.Timer ReadTimer;
    private System.ComponentModel.BackgroundWorker USBBackgroundWorker;
    private System.Windows.Forms.Timer StartTimer;
  }
}
