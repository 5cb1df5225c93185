namespace TelvoTor
{
    partial class RegisterStartForm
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
            this.InfoTextBox = new System.Windows.Forms.TextBox();
            this.StationNameLabel = new System.Windows.Forms.Label();
            this.StationNameTextBox = new System.Windows.Forms.TextBox();
            this.RegistrationLabel = new System.Windows.Forms.Label();
            this.RegistrationTextBox = new System.Windows.Forms.TextBox();
            this.KeyLengthLabel = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.ACancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // InfoTextBox
            // 
            this.InfoTextBox.Location = new System.Drawing.Point(12, 12);
            this.InfoTextBox.Multiline = true;
            this.InfoTextBox.Name = "InfoTextBox";
            this.InfoTextBox.ReadOnly = true;
            this.InfoTextBox.Size = new System.Drawing.Size(476, 100);
            this.InfoTextBox.TabIndex = 0;
            this.InfoTextBox.TabStop = false;
            // 
            // StationNameLabel
            // 
            this.StationNameLabel.AutoSize = true;
            this.StationNameLabel.Location = new System.Drawing.Point(12, 127);
            this.StationNameLabel.Name = "StationNameLabel";
            this.StationNameLabel.Size = new System.Drawing.Size(100, 18);
            this.StationNameLabel.TabIndex = 1;
            this.StationNameLabel.Text = "Station Name:";
            // 
            // StationNameTextBox
            // 
            this.StationNameTextBox.Location = new System.Drawing.Point(160, 124);
            this.StationNameTextBox.MaxLength = 50;
            this.StationNameTextBox.Name = "StationNameTextBox";
            this.StationNameTextBox.Size = new System.Drawing.Size(328, 23);
            this.StationNameTextBox.TabIndex = 2;
            // 
            // RegistrationLabel
            // 
            this.RegistrationLabel.AutoSize = true;
            this.RegistrationLabel.Location = new System.Drawing.Point(12, 161);
            this.RegistrationLabel.Name = "RegistrationLabel";
            this.RegistrationLabel.Size = new System.Drawing.Size(130, 18);
            this.RegistrationLabel.TabIndex = 3;
            this.RegistrationLabel.Text = "Registration Key:";
            // 
            // RegistrationTextBox
            // 
            this.RegistrationTextBox.Location = new System.Drawing.Point(160, 158);
            this.RegistrationTextBox.Name = "RegistrationTextBox";
            this.RegistrationTextBox.Size = new System.Drawing.Size(328, 23);
            this.RegistrationTextBox.TabIndex = 4;
            this.RegistrationTextBox.TextChanged += new System.EventHandler(this.RegistrationTextBox_TextChanged);
            // 
            // KeyLengthLabel
            // 
            this.KeyLengthLabel.AutoSize = true;
            this.KeyLengthLabel.ForeColor = System.Drawing.Color.DarkRed;
            this.KeyLengthLabel.Location = new System.Drawing.Point(160, 188);
            this.KeyLengthLabel.Name = "KeyLengthLabel";
            this.KeyLengthLabel.Size = new System.Drawing.Size(0, 18);
            this.KeyLengthLabel.TabIndex = 5;
            // 
            // OKButton
            // 
            this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OKButton.Location = new System.Drawing.Point(12, 220);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 26);
            this.OKButton.TabIndex = 6;
            this.OKButton.Text = "&OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // ACancelButton
            // 
            this.ACancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ACancelButton.Location = new System.Drawing.Point(100, 220);
            this.ACancelButton.Name = "ACancelButton";
            this.ACancelButton.Size = new System.Drawing.Size(75, 26);
            this.ACancelButton.TabIndex = 7;
            this.ACancelButton.Text = "&Cancel";
            this.ACancelButton.UseVisualStyleBackColor = true;
            this.ACancelButton.Click += new System.EventHandler(this.ACancelButton_Click);
            // 
            // RegisterStartForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.CancelButton = this.ACancelButton;
            this.ClientSize = new System.Drawing.Size(500, 258);
            this.Controls.Add(this.ACancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.KeyLengthLabel);
            this.Controls.Add(this.RegistrationTextBox);
            this.Controls.Add(this.RegistrationLabel);
            this.Controls.Add(this.StationNameTextBox);
            this.Controls.Add(this.StationNameLabel);
            this.Controls.Add(this.InfoTextBox);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterStartForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Registration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox InfoTextBox;
        private System.Windows.Forms.Label StationNameLabel;
        private System.Windows.Forms.TextBox StationNameTextBox;
        private System.Windows.Forms.Label RegistrationLabel;
        private System.Windows.Forms.TextBox RegistrationTextBox;
        private System.Windows.Forms.Label KeyLengthLabel;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button ACancelButton;
    }
}
