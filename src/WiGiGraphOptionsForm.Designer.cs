namespace TelvoTor
{
    partial class WiGiGraphOptionsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WiGiGraphOptionsForm));
            this.GraphZValueLabel = new System.Windows.Forms.Label();
            this.OtherCriteriaTextBox = new System.Windows.Forms.TextBox();
            this.OtherCriteriaLabel = new System.Windows.Forms.Label();
            this.AltitudeTextBox = new System.Windows.Forms.TextBox();
            this.LocationTextBox = new System.Windows.Forms.TextBox();
            this.PersonLoggingTextBox = new System.Windows.Forms.TextBox();
            this.AltitudeLabel = new System.Windows.Forms.Label();
            this.LocationLabel = new System.Windows.Forms.Label();
            this.PersonLoggingLabel = new System.Windows.Forms.Label();
            this.LineSeriesGroupBox = new System.Windows.Forms.GroupBox();
            this.SeriesOneHourCheckBox = new System.Windows.Forms.CheckBox();
            this.SeriesTenMinuteCheckBox = new System.Windows.Forms.CheckBox();
            this.SeriesOneMinuteCheckBox = new System.Windows.Forms.CheckBox();
            this.ACancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.GuideTextBox = new System.Windows.Forms.TextBox();
            this.GraphZValNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.LineSeriesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GraphZValNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // GraphZValueLabel
            // 
            this.GraphZValueLabel.AutoSize = true;
            this.GraphZValueLabel.Location = new System.Drawing.Point(6, 348);
            this.GraphZValueLabel.Name = "GraphZValueLabel";
            this.GraphZValueLabel.Size = new System.Drawing.Size(127, 18);
            this.GraphZValueLabel.TabIndex = 25;
            this.GraphZValueLabel.Text = "&Graph Line Depth:";
            // 
            // OtherCriteriaTextBox
            // 
            this.OtherCriteriaTextBox.Location = new System.Drawing.Point(124, 178);
            this.OtherCriteriaTextBox.Name = "OtherCriteriaTextBox";
            this.OtherCriteriaTextBox.Size = new System.Drawing.Size(332, 23);
            this.OtherCriteriaTextBox.TabIndex = 17;
            // 
            // OtherCriteriaLabel
            // 
            this.OtherCriteriaLabel.AutoSize = true;
            this.OtherCriteriaLabel.Location = new System.Drawing.Point(4, 184);
            this.OtherCriteriaLabel.Name = "OtherCriteriaLabel";
            this.OtherCriteriaLabel.Size = new System.Drawing.Size(100, 18);
            this.OtherCriteriaLabel.TabIndex = 24;
            this.OtherCriteriaLabel.Text = "Other Criteria:";
            // 
            // AltitudeTextBox
            // 
            this.AltitudeTextBox.Location = new System.Drawing.Point(124, 148);
            this.AltitudeTextBox.Name = "AltitudeTextBox";
            this.AltitudeTextBox.Size = new System.Drawing.Size(332, 23);
            this.AltitudeTextBox.TabIndex = 15;
            // 
            // LocationTextBox
            // 
            this.LocationTextBox.Location = new System.Drawing.Point(124, 118);
            this.LocationTextBox.Name = "LocationTextBox";
            this.LocationTextBox.Size = new System.Drawing.Size(332, 23);
            this.LocationTextBox.TabIndex = 14;
            // 
            // PersonLoggingTextBox
            // 
            this.PersonLoggingTextBox.Location = new System.Drawing.Point(124, 88);
            this.PersonLoggingTextBox.Name = "PersonLoggingTextBox";
            this.PersonLoggingTextBox.Size = new System.Drawing.Size(332, 23);
            this.PersonLoggingTextBox.TabIndex = 13;
            // 
            // AltitudeLabel
            // 
            this.AltitudeLabel.AutoSize = true;
            this.AltitudeLabel.Location = new System.Drawing.Point(4, 154);
            this.AltitudeLabel.Name = "AltitudeLabel";
            this.AltitudeLabel.Size = new System.Drawing.Size(59, 18);
            this.AltitudeLabel.TabIndex = 23;
            this.AltitudeLabel.Text = "Altitude:";
            // 
            // LocationLabel
            // 
            this.LocationLabel.AutoSize = true;
            this.LocationLabel.Location = new System.Drawing.Point(4, 124);
            this.LocationLabel.Name = "LocationLabel";
            this.LocationLabel.Size = new System.Drawing.Size(69, 18);
            this.LocationLabel.TabIndex = 22;
            this.LocationLabel.Text = "Location:";
            // 
            // PersonLoggingLabel
            // 
            this.PersonLoggingLabel.AutoSize = true;
            this.PersonLoggingLabel.Location = new System.Drawing.Point(4, 90);
            this.PersonLoggingLabel.Name = "PersonLoggingLabel";
            this.PersonLoggingLabel.Size = new System.Drawing.Size(116, 18);
            this.PersonLoggingLabel.TabIndex = 21;
            this.PersonLoggingLabel.Text = "Person Logging:";
            // 
            // LineSeriesGroupBox
            // 
            this.LineSeriesGroupBox.Controls.Add(this.SeriesOneHourCheckBox);
            this.LineSeriesGroupBox.Controls.Add(this.SeriesTenMinuteCheckBox);
            this.LineSeriesGroupBox.Controls.Add(this.SeriesOneMinuteCheckBox);
            this.LineSeriesGroupBox.Location = new System.Drawing.Point(6, 212);
            this.LineSeriesGroupBox.Name = "LineSeriesGroupBox";
            this.LineSeriesGroupBox.Size = new System.Drawing.Size(280, 126);
            this.LineSeriesGroupBox.TabIndex = 18;
            this.LineSeriesGroupBox.TabStop = false;
            this.LineSeriesGroupBox.Text = " Show Series ";
            // 
            // SeriesOneHourCheckBox
            // 
            this.SeriesOneHourCheckBox.Location = new System.Drawing.Point(12, 90);
            this.SeriesOneHourCheckBox.Name = "SeriesOneHourCheckBox";
            this.SeriesOneHourCheckBox.Size = new System.Drawing.Size(206, 24);
            this.SeriesOneHourCheckBox.TabIndex = 3;
            this.SeriesOneHourCheckBox.Text = "Every One Hour";
            this.SeriesOneHourCheckBox.UseVisualStyleBackColor = true;
            // 
            // SeriesTenMinuteCheckBox
            // 
            this.SeriesTenMinuteCheckBox.Location = new System.Drawing.Point(12, 60);
            this.SeriesTenMinuteCheckBox.Name = "SeriesTenMinuteCheckBox";
            this.SeriesTenMinuteCheckBox.Size = new System.Drawing.Size(188, 24);
            this.SeriesTenMinuteCheckBox.TabIndex = 2;
            this.SeriesTenMinuteCheckBox.Text = "Every 10 Minutes";
            this.SeriesTenMinuteCheckBox.UseVisualStyleBackColor = true;
            // 
            // SeriesOneMinuteCheckBox
            // 
            this.SeriesOneMinuteCheckBox.Location = new System.Drawing.Point(12, 28);
            this.SeriesOneMinuteCheckBox.Name = "SeriesOneMinuteCheckBox";
            this.SeriesOneMinuteCheckBox.Size = new System.Drawing.Size(176, 24);
            this.SeriesOneMinuteCheckBox.TabIndex = 1;
            this.SeriesOneMinuteCheckBox.Text = "Every 1 Minute";
            this.SeriesOneMinuteCheckBox.UseVisualStyleBackColor = true;
            // 
            // ACancelButton
            // 
            this.ACancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ACancelButton.Location = new System.Drawing.Point(94, 376);
            this.ACancelButton.Name = "ACancelButton";
            this.ACancelButton.Size = new System.Drawing.Size(75, 26);
            this.ACancelButton.TabIndex = 20;
            this.ACancelButton.Text = "&Cancel";
            this.ACancelButton.UseVisualStyleBackColor = true;
            this.ACancelButton.Click += new System.EventHandler(this.ACancelButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OKButton.Location = new System.Drawing.Point(4, 376);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 26);
            this.OKButton.TabIndex = 19;
            this.OKButton.Text = "&OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // GuideTextBox
            // 
            this.GuideTextBox.Location = new System.Drawing.Point(6, 8);
            this.GuideTextBox.Multiline = true;
            this.GuideTextBox.Name = "GuideTextBox";
            this.GuideTextBox.ReadOnly = true;
            this.GuideTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.GuideTextBox.Size = new System.Drawing.Size(450, 70);
            this.GuideTextBox.TabIndex = 16;
            this.GuideTextBox.TabStop = false;
            // 
            // GraphZValNumericUpDown
            // 
            this.GraphZValNumericUpDown.Location = new System.Drawing.Point(134, 346);
            this.GraphZValNumericUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.GraphZValNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.GraphZValNumericUpDown.Name = "GraphZValNumericUpDown";
            this.GraphZValNumericUpDown.Size = new System.Drawing.Size(62, 23);
            this.GraphZValNumericUpDown.TabIndex = 26;
            this.GraphZValNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // WiGiGraphOptionsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(463, 411);
            this.Controls.Add(this.GraphZValNumericUpDown);
            this.Controls.Add(this.GraphZValueLabel);
            this.Controls.Add(this.OtherCriteriaTextBox);
            this.Controls.Add(this.OtherCriteriaLabel);
            this.Controls.Add(this.AltitudeTextBox);
            this.Controls.Add(this.LocationTextBox);
            this.Controls.Add(this.PersonLoggingTextBox);
            this.Controls.Add(this.AltitudeLabel);
            this.Controls.Add(this.LocationLabel);
            this.Controls.Add(this.PersonLoggingLabel);
            this.Controls.Add(this.LineSeriesGroupBox);
            this.Controls.Add(this.ACancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.GuideTextBox);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "WiGiGraphOptionsForm";
            this.Text = "Wi-Gi Graph Options";
            this.Shown += new System.EventHandler(this.WiGiGraphOptionsForm_Shown);
            this.LineSeriesGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GraphZValNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label GraphZValueLabel;
        private System.Windows.Forms.TextBox OtherCriteriaTextBox;
        private System.Windows.Forms.Label OtherCriteriaLabel;
        private System.Windows.Forms.TextBox AltitudeTextBox;
        private System.Windows.Forms.TextBox LocationTextBox;
        private System.Windows.Forms.TextBox PersonLoggingTextBox;
        private System.Windows.Forms.Label AltitudeLabel;
        private System.Windows.Forms.Label LocationLabel;
        private System.Windows.Forms.Label PersonLoggingLabel;
        private System.Windows.Forms.GroupBox LineSeriesGroupBox;
        private System.Windows.Forms.CheckBox SeriesOneHourCheckBox;
        private System.Windows.Forms.CheckBox SeriesTenMinuteCheckBox;
        private System.Windows.Forms.CheckBox SeriesOneMinuteCheckBox;
        private System.Windows.Forms.Button ACancelButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.TextBox GuideTextBox;
        private System.Windows.Forms.NumericUpDown GraphZValNumericUpDown;
    }
}
