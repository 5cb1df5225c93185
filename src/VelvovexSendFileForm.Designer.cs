namespace TelvoTor
{
    partial class VelvovexSendFileForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VelvovexSendFileForm));
            this.AddLinkButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.SendFileLabel = new System.Windows.Forms.Label();
            this.URLComboBox = new System.Windows.Forms.ComboBox();
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // AddLinkButton
            // 
            this.AddLinkButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AddLinkButton.Location = new System.Drawing.Point(212, 64);
            this.AddLinkButton.Name = "AddLinkButton";
            this.AddLinkButton.Size = new System.Drawing.Size(134, 26);
            this.AddLinkButton.TabIndex = 7;
            this.AddLinkButton.Text = "Add New File";
            this.AddLinkButton.UseVisualStyleBackColor = true;
            this.AddLinkButton.Click += new System.EventHandler(this.AddLinkButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OKButton.Location = new System.Drawing.Point(8, 64);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 26);
            this.OKButton.TabIndex = 6;
            this.OKButton.Text = "&OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // SendFileLabel
            // 
            this.SendFileLabel.AutoSize = true;
            this.SendFileLabel.Location = new System.Drawing.Point(8, 10);
            this.SendFileLabel.Name = "SendFileLabel";
            this.SendFileLabel.Size = new System.Drawing.Size(73, 18);
            this.SendFileLabel.TabIndex = 5;
            this.SendFileLabel.Text = "Send File:";
            // 
            // URLComboBox
            // 
            this.URLComboBox.FormattingEnabled = true;
            this.URLComboBox.Location = new System.Drawing.Point(8, 32);
            this.URLComboBox.Name = "URLComboBox";
            this.URLComboBox.Size = new System.Drawing.Size(336, 25);
            this.URLComboBox.TabIndex = 4;
            this.URLComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.URLComboBox_KeyDown);
            // 
            // OpenFileDialog1
            // 
            this.OpenFileDialog1.FileName = "openFileDialog1";
            // 
            // VelvovexSendFileForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(354, 100);
            this.Controls.Add(this.AddLinkButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.SendFileLabel);
            this.Controls.Add(this.URLComboBox);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "VelvovexSendFileForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Send Files";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button AddLinkButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Label SendFileLabel;
        private System.Windows.Forms.ComboBox URLComboBox;
        private System.Windows.Forms.OpenFileDialog OpenFileDialog1;
    }
}
