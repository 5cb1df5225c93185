namespace TelvoTor
{
    partial class OtherOptionsForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.DetectFailLabel = new System.Windows.Forms.Label();
            this.DetectFailNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.ShowNotifyIconCheckBox = new System.Windows.Forms.CheckBox();
            this.WarnOnCloseCheckBox = new System.Windows.Forms.CheckBox();
            this.DontPlaySoundsCheckBox = new System.Windows.Forms.CheckBox();
            this.UseClickCheckBox = new System.Windows.Forms.CheckBox();
            this.ShowTipsCheckBox = new System.Windows.Forms.CheckBox();
            this.ShowIdentifyCheckBox = new System.Windows.Forms.CheckBox();
            this.LowResGPSCheckBox = new System.Windows.Forms.CheckBox();
            this.LoopBackCheckBox = new System.Windows.Forms.CheckBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.ACancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.DetectFailNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // DetectFailLabel
            // 
            this.DetectFailLabel.AutoSize = true;
            this.DetectFailLabel.Location = new System.Drawing.Point(12, 14);
            this.DetectFailLabel.Name = "DetectFailLabel";
            this.DetectFailLabel.Size = new System.Drawing.Size(400, 18);
            this.DetectFailLabel.TabIndex = 0;
            this.DetectFailLabel.Text = "Show a detector failure after this many minutes without counts:";
            // 
            // DetectFailNumericUpDown
            // 
            this.DetectFailNumericUpDown.Location = new System.Drawing.Point(440, 12);
            this.DetectFailNumericUpDown.Name = "DetectFailNumericUpDown";
            this.DetectFailNumericUpDown.Size = new System.Drawing.Size(80, 23);
            this.DetectFailNumericUpDown.TabIndex = 1;
            // 
            // ShowNotifyIconCheckBox
            // 
            this.ShowNotifyIconCheckBox.AutoSize = true;
            this.ShowNotifyIconCheckBox.Location = new System.Drawing.Point(12, 50);
            this.ShowNotifyIconCheckBox.Name = "ShowNotifyIconCheckBox";
            this.ShowNotifyIconCheckBox.Size = new System.Drawing.Size(400, 22);
            this.ShowNotifyIconCheckBox.TabIndex = 2;
            this.ShowNotifyIconCheckBox.Text = "Show an icon in the system tray when the program is minimized";
            this.ShowNotifyIconCheckBox.UseVisualStyleBackColor = true;
            // 
            // WarnOnCloseCheckBox
            // 
            this.WarnOnCloseCheckBox.AutoSize = true;
            this.WarnOnCloseCheckBox.Location = new System.Drawing.Point(12, 80);
            this.WarnOnCloseCheckBox.Name = "WarnOnCloseCheckBox";
            this.WarnOnCloseCheckBox.Size = new System.Drawing.Size(400, 22);
            this.WarnOnCloseCheckBox.TabIndex = 3;
            this.WarnOnCloseCheckBox.Text = "Ask before closing the program";
            this.WarnOnCloseCheckBox.UseVisualStyleBackColor = true;
            // 
            // DontPlaySoundsCheckBox
            // 
            this.DontPlaySoundsCheckBox.AutoSize = true;
            this.DontPlaySoundsCheckBox.Location = new System.Drawing.Point(12, 110);
            this.DontPlaySoundsCheckBox.Name = "DontPlaySoundsCheckBox";
            this.DontPlaySoundsCheckBox.Size = new System.Drawing.Size(400, 22);
            this.DontPlaySoundsCheckBox.TabIndex = 4;
            this.DontPlaySoundsCheckBox.Text = "Don't play any sounds";
            this.DontPlaySoundsCheckBox.UseVisualStyleBackColor = true;
            // 
            // UseClickCheckBox
            // 
            this.UseClickCheckBox.AutoSize = true;
            this.UseClickCheckBox.Location = new System.Drawing.Point(12, 140);
            this.UseClickCheckBox.Name = "UseClickCheckBox";
            this.UseClickCheckBox.Size = new System.Drawing.Size(400, 22);
            this.UseClickCheckBox.TabIndex = 5;
            this.UseClickCheckBox.Text = "Use a click sound instead of a beep for each count";
            this.UseClickCheckBox.UseVisualStyleBackColor = true;
            // 
            // ShowTipsCheckBox
            // 
            this.ShowTipsCheckBox.AutoSize = true;
            this.ShowTipsCheckBox.Location = new System.Drawing.Point(12, 170);
            this.ShowTipsCheckBox.Name = "ShowTipsCheckBox";
            this.ShowTipsCheckBox.Size = new System.Drawing.Size(400, 22);
            this.ShowTipsCheckBox.TabIndex = 6;
            this.ShowTipsCheckBox.Text = "Show tips after the program starts";
            this.ShowTipsCheckBox.UseVisualStyleBackColor = true;
            // 
            // ShowIdentifyCheckBox
            // 
            this.ShowIdentifyCheckBox.AutoSize = true;
            this.ShowIdentifyCheckBox.Location = new System.Drawing.Point(12, 200);
            this.ShowIdentifyCheckBox.Name = "ShowIdentifyCheckBox";
            this.ShowIdentifyCheckBox.Size = new System.Drawing.Size(400, 22);
            this.ShowIdentifyCheckBox.TabIndex = 7;
            this.ShowIdentifyCheckBox.Text = "Show the Identify Monitoring Station screen at startup";
            this.ShowIdentifyCheckBox.UseVisualStyleBackColor = true;
            // 
            // LowResGPSCheckBox
            // 
            this.LowResGPSCheckBox.AutoSize = true;
            this.LowResGPSCheckBox.Location = new System.Drawing.Point(12, 230);
            this.LowResGPSCheckBox.Name = "LowResGPSCheckBox";
            this.LowResGPSCheckBox.Size = new System.Drawing.Size(400, 22);
            this.LowResGPSCheckBox.TabIndex = 8;
            this.LowResGPSCheckBox.Text = "Round GPS positions to 0.1 degree (low resolution)";
            this.LowResGPSCheckBox.UseVisualStyleBackColor = true;
            // 
            // LoopBackCheckBox
            // 
            this.LoopBackCheckBox.AutoSize = true;
            this.LoopBackCheckBox.Location = new System.Drawing.Point(12, 260);
            this.LoopBackCheckBox.Name = "LoopBackCheckBox";
            this.LoopBackCheckBox.Size = new System.Drawing.Size(400, 22);
            this.LoopBackCheckBox.TabIndex = 9;
            this.LoopBackCheckBox.Text = "Use a local test server (127.0.0.1) instead of the network";
            this.LoopBackCheckBox.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OKButton.Location = new System.Drawing.Point(12, 306);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 26);
            this.OKButton.TabIndex = 10;
            this.OKButton.Text = "&OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // ACancelButton
            // 
            this.ACancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ACancelButton.Location = new System.Drawing.Point(100, 306);
            this.ACancelButton.Name = "ACancelButton";
            this.ACancelButton.Size = new System.Drawing.Size(75, 26);
            this.ACancelButton.TabIndex = 11;
            this.ACancelButton.Text = "&Cancel";
            this.ACancelButton.UseVisualStyleBackColor = true;
            this.ACancelButton.Click += new System.EventHandler(this.ACancelButton_Click);
            // 
            // OtherOptionsForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.CancelButton = this.ACancelButton;
            this.ClientSize = new System.Drawing.Size(540, 346);
            this.Controls.Add(this.ACancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.LoopBackCheckBox);
            this.Controls.Add(this.LowResGPSCheckBox);
            this.Controls.Add(this.ShowIdentifyCheckBox);
            this.Controls.Add(this.ShowTipsCheckBox);
            this.Controls.Add(this.UseClickCheckBox);
            this.Controls.Add(this.DontPlaySoundsCheckBox);
            this.Controls.Add(this.WarnOnCloseCheckBox);
            this.Controls.Add(this.ShowNotifyIconCheckBox);
            this.Controls.Add(this.DetectFailNumericUpDown);
            this.Controls.Add(this.DetectFailLabel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OtherOptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Other Options";
            ((System.ComponentModel.ISupportInitialize)(this.DetectFailNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label DetectFailLabel;
        private System.Windows.Forms.NumericUpDown DetectFailNumericUpDown;
        private System.Windows.Forms.CheckBox ShowNotifyIconCheckBox;
        private System.Windows.Forms.CheckBox WarnOnCloseCheckBox;
        private System.Windows.Forms.CheckBox DontPlaySoundsCheckBox;
        private System.Windows.Forms.CheckBox UseClickCheckBox;
        private System.Windows.Forms.CheckBox ShowTipsCheckBox;
        private System.Windows.Forms.CheckBox ShowIdentifyCheckBox;
        private System.Windows.Forms.CheckBox LowResGPSCheckBox;
        private System.Windows.Forms.CheckBox LoopBackCheckBox;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button ACancelButton;
    }
}
