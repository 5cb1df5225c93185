namespace TelvoTor {
  partial class ScanWarnForm {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanWarnForm));
      this.BottomPanel = new System.Windows.Forms.Panel();
      this.LicenseButton = new System.Windows.Forms.Button();
      this.AgreeButton = new System.Windows.Forms.Button();
      this.MainTextBox = new System.Windows.Forms.TextBox();
      this.BottomPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // BottomPanel
      // 
      this.BottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.BottomPanel.Controls.Add(this.LicenseButton);
      this.BottomPanel.Controls.Add(this.AgreeButton);
      this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.BottomPanel.Location = new System.Drawing.Point(0, 121);
      this.BottomPanel.Name = "BottomPanel";
      this.BottomPanel.Size = new System.Drawing.Size(437, 40);
      this.BottomPanel.TabIndex = 0;
      // 
      // LicenseButton
      // 
      this.LicenseButton.Cursor = System.Windows.Forms.Cursors.Hand;
      this.LicenseButton.Location = new System.Drawing.Point(6, 6);
      this.LicenseButton.Name = "LicenseButton";
      this.LicenseButton.Size = new System.Drawing.Size(210, 26);
      this.LicenseButton.TabIndex = 1;
      this.LicenseButton.Text = "View &License Agreement";
      this.LicenseButton.UseVisualStyleBackColor = true;
      this.LicenseButton.Click += new System.EventHandler(this.LicenseButton_Click);
      // 
      // AgreeButton
      // 
      this.AgreeButton.Cursor = System.Windows.Forms.Cursors.Hand;
      this.AgreeButton.Location = new System.Drawing.Point(310, 6);
      this.AgreeButton.Name = "AgreeButton";
      this.AgreeButton.Size = new System.Drawing.Size(120, 26);
      this.AgreeButton.TabIndex = 0;
      this.AgreeButton.Text = "&I understand";
      this.AgreeButton.UseVisualStyleBackColor = true;
      this.AgreeButton.Click += new System.EventHandler(this.AgreeButton_Click);
      // 
      // MainTextBox
      // 
      this.MainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.MainTextBox.Location = new System.Drawing.Point(0, 0);
      this.MainTextBox.Multiline = true;
      this.MainTextBox.Name = "MainTextBox";
      this.MainTextBox.ReadOnly = true;
      this.MainTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.MainTextBox.Size = new System.Drawing.Size(437, 121);
      this.MainTextBox.TabIndex = 1;
      // 
      // ScanWarnForm
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.LightGray;
      this.ClientSize = new System.Drawing.Size(437, 161);
      this.Controls.Add(this.MainTextBox);
      this.Controls.Add(this.BottomPanel);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.Name = "ScanWarnForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "License Agreement";
      this.BottomPanel.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Panel BottomPanel;
    private System.Windows.Forms.Button LicenseButton;
    private System.Windows.Forms.Button AgreeButton;
    private System.Windows.Forms.TextBox MainTextBox;
  }
}
