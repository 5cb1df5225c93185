namespace TelvoTor
{
    partial class GPSSimConfigForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GPSSimConfigForm));
            this.GuideTextBox = new System.Windows.Forms.TextBox();
            this.FootSpeedRadioButton = new System.Windows.Forms.RadioButton();
            this.TrainSpeedRadioButton = new System.Windows.Forms.RadioButton();
            this.CarSpeedRadioButton = new System.Windows.Forms.RadioButton();
            this.PlaneSpeedRadioButton = new System.Windows.Forms.RadioButton();
            this.RocketSpeedRadioButton = new System.Windows.Forms.RadioButton();
            this.OKButton = new System.Windows.Forms.Button();
            this.ACancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // GuideTextBox
            // 
            this.GuideTextBox.Location = new System.Drawing.Point(6, 6);
            this.GuideTextBox.Multiline = true;
            this.GuideTextBox.Name = "GuideTextBox";
            this.GuideTextBox.ReadOnly = true;
            this.GuideTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.GuideTextBox.Size = new System.Drawing.Size(488, 108);
            this.GuideTextBox.TabIndex = 0;
            // 
            // FootSpeedRadioButton
            // 
            this.FootSpeedRadioButton.AutoSize = true;
            this.FootSpeedRadioButton.Location = new System.Drawing.Point(6, 122);
            this.FootSpeedRadioButton.Name = "FootSpeedRadioButton";
            this.FootSpeedRadioButton.Size = new System.Drawing.Size(161, 22);
            this.FootSpeedRadioButton.TabIndex = 1;
            this.FootSpeedRadioButton.TabStop = true;
            this.FootSpeedRadioButton.Text = "&Foot Speed (3 mph)";
            this.FootSpeedRadioButton.UseVisualStyleBackColor = true;
            // 
            // TrainSpeedRadioButton
            // 
            this.TrainSpeedRadioButton.AutoSize = true;
            this.TrainSpeedRadioButton.Location = new System.Drawing.Point(6, 150);
            this.TrainSpeedRadioButton.Name = "TrainSpeedRadioButton";
            this.TrainSpeedRadioButton.Size = new System.Drawing.Size(171, 22);
            this.TrainSpeedRadioButton.TabIndex = 2;
            this.TrainSpeedRadioButton.TabStop = true;
            this.TrainSpeedRadioButton.Text = "&Train Speed (40 mph)";
            this.TrainSpeedRadioButton.UseVisualStyleBackColor = true;
            // 
            // CarSpeedRadioButton
            // 
            this.CarSpeedRadioButton.AutoSize = true;
            this.CarSpeedRadioButton.Location = new System.Drawing.Point(6, 178);
            this.CarSpeedRadioButton.Name = "CarSpeedRadioButton";
            this.CarSpeedRadioButton.Size = new System.Drawing.Size(162, 22);
            this.CarSpeedRadioButton.TabIndex = 3;
            this.CarSpeedRadioButton.TabStop = true;
            this.CarSpeedRadioButton.Text = "&Car Speed (60 mph)";
            this.CarSpeedRadioButton.UseVisualStyleBackColor = true;
            // 
            // PlaneSpeedRadioButton
            // 
            this.PlaneSpeedRadioButton.AutoSize = true;
            this.PlaneSpeedRadioButton.Location = new System.Drawing.Point(6, 206);
            this.PlaneSpeedRadioButton.Name = "PlaneSpeedRadioButton";
            this.PlaneSpeedRadioButton.Size = new System.Drawing.Size(183, 22);
            this.PlaneSpeedRadioButton.TabIndex = 4;
            this.PlaneSpeedRadioButton.TabStop = true;
            this.PlaneSpeedRadioButton.Text = "&Plane Speed (450 mph)";
            this.PlaneSpeedRadioButton.UseVisualStyleBackColor = true;
            // 
            // RocketSpeedRadioButton
            // 
            this.RocketSpeedRadioButton.AutoSize = true;
            this.RocketSpeedRadioButton.Location = new System.Drawing.Point(6, 234);
            this.RocketSpeedRadioButton.Name = "RocketSpeedRadioButton";
            this.RocketSpeedRadioButton.Size = new System.Drawing.Size(202, 22);
            this.RocketSpeedRadioButton.TabIndex = 5;
            this.RocketSpeedRadioButton.TabStop = true;
            this.RocketSpeedRadioButton.Text = "&Rocket Speed (4500 mph)";
            this.RocketSpeedRadioButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OKButton.Location = new System.Drawing.Point(6, 264);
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
            this.ACancelButton.Location = new System.Drawing.Point(92, 264);
            this.ACancelButton.Name = "ACancelButton";
            this.ACancelButton.Size = new System.Drawing.Size(75, 26);
            this.ACancelButton.TabIndex = 7;
            this.ACancelButton.Text = "C&ancel";
            this.ACancelButton.UseVisualStyleBackColor = true;
            this.ACancelButton.Click += new System.EventHandler(this.ACancelButton_Click);
            // 
            // GPSSimConfigForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(501, 298);
            this.Controls.Add(this.ACancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.RocketSpeedRadioButton);
            this.Controls.Add(this.PlaneSpeedRadioButton);
            this.Controls.Add(this.CarSpeedRadioButton);
            this.Controls.Add(this.TrainSpeedRadioButton);
            this.Controls.Add(this.FootSpeedRadioButton);
            this.Controls.Add(this.GuideTextBox);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GPSSimConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GPS Simulation Setup";
            this.Shown += new System.EventHandler(this.GPSSimConfigForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox GuideTextBox;
        private System.Windows.Forms.RadioButton FootSpeedRadioButton;
        private System.Windows.Forms.RadioButton TrainSpeedRadioButton;
        private System.Windows.Forms.RadioButton CarSpeedRadioButton;
        private System.Windows.Forms.RadioButton PlaneSpeedRadioButton;
        private System.Windows.Forms.RadioButton RocketSpeedRadioButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button ACancelButton;
    }
}
