namespace TelvoTor
{
    partial class GraphOptionsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphOptionsForm));
            this.GuideTextBox = new System.Windows.Forms.TextBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.ACancelButton = new System.Windows.Forms.Button();
            this.LineSeriesGroupBox = new System.Windows.Forms.GroupBox();
            this.SeriesOneHourCheckBox = new System.Windows.Forms.CheckBox();
            this.SeriesTenMinuteCheckBox = new System.Windows.Forms.CheckBox();
            this.SeriesOneMinuteCheckBox = new System.Windows.Forms.CheckBox();
            this.GraphWhiteBackgroundCheckBox = new System.Windows.Forms.CheckBox();
            this.GraphZValueLabel = new System.Windows.Forms.Label();
            this.GraphZValNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.RestoreDefaultsButton = new System.Windows.Forms.Button();
            this.ShowActiveGraphCheckBox = new System.Windows.Forms.CheckBox();
            this.LineSeriesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GraphZValNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // GuideTextBox
            // 
            this.GuideTextBox.Location = new System.Drawing.Point(8, 8);
            this.GuideTextBox.Multiline = true;
            this.GuideTextBox.Name = "GuideTextBox";
            this.GuideTextBox.ReadOnly = true;
            this.GuideTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.GuideTextBox.Size = new System.Drawing.Size(280, 70);
            this.GuideTextBox.TabIndex = 0;
            // 
            // OKButton
            // 
            this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OKButton.Location = new System.Drawing.Point(6, 304);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(58, 26);
            this.OKButton.TabIndex = 6;
            this.OKButton.Text = "&OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // ACancelButton
            // 
            this.ACancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ACancelButton.Location = new System.Drawing.Point(68, 304);
            this.ACancelButton.Name = "ACancelButton";
            this.ACancelButton.Size = new System.Drawing.Size(66, 26);
            this.ACancelButton.TabIndex = 7;
            this.ACancelButton.Text = "&Cancel";
            this.ACancelButton.UseVisualStyleBackColor = true;
            this.ACancelButton.Click += new System.EventHandler(this.ACancelButton_Click);
            // 
            // LineSeriesGroupBox
            // 
            this.LineSeriesGroupBox.Controls.Add(this.SeriesOneHourCheckBox);
            this.LineSeriesGroupBox.Controls.Add(this.SeriesTenMinuteCheckBox);
            this.LineSeriesGroupBox.Controls.Add(this.SeriesOneMinuteCheckBox);
            this.LineSeriesGroupBox.Location = new System.Drawing.Point(8, 84);
            this.LineSeriesGroupBox.Name = "LineSeriesGroupBox";
            this.LineSeriesGroupBox.Size = new System.Drawing.Size(280, 126);
            this.LineSeriesGroupBox.TabIndex = 1;
            this.LineSeriesGroupBox.TabStop = false;
            this.LineSeriesGroupBox.Text = " Show Series ";
            // 
            // SeriesOneHourCheckBox
            // 
            this.SeriesOneHourCheckBox.Location = new System.Drawing.Point(12, 90);
            this.SeriesOneHourCheckBox.Name = "SeriesOneHourCheckBox";
            this.SeriesOneHourCheckBox.Size = new System.Drawing.Size(206, 24);
            this.SeriesOneHourCheckBox.TabIndex = 2;
            this.SeriesOneHourCheckBox.Text = "Every One &Hour";
            this.SeriesOneHourCheckBox.UseVisualStyleBackColor = true;
            // 
            // SeriesTenMinuteCheckBox
            // 
            this.SeriesTenMinuteCheckBox.Location = new System.Drawing.Point(12, 60);
            this.SeriesTenMinuteCheckBox.Name = "SeriesTenMinuteCheckBox";
            this.SeriesTenMinuteCheckBox.Size = new System.Drawing.Size(188, 24);
            this.SeriesTenMinuteCheckBox.TabIndex = 1;
            this.SeriesTenMinuteCheckBox.Text = "Every 10 Mi&nutes";
            this.SeriesTenMinuteCheckBox.UseVisualStyleBackColor = true;
            // 
            // SeriesOneMinuteCheckBox
            // 
            this.SeriesOneMinuteCheckBox.Location = new System.Drawing.Point(12, 28);
            this.SeriesOneMinuteCheckBox.Name = "SeriesOneMinuteCheckBox";
            this.SeriesOneMinuteCheckBox.Size = new System.Drawing.Size(176, 24);
            this.SeriesOneMinuteCheckBox.TabIndex = 0;
            this.SeriesOneMinuteCheckBox.Text = "Every 1 &Minute";
            this.SeriesOneMinuteCheckBox.UseVisualStyleBackColor = true;
            // 
            // GraphWhiteBackgroundCheckBox
            // 
            this.GraphWhiteBackgroundCheckBox.AutoSize = true;
            this.GraphWhiteBackgroundCheckBox.Location = new System.Drawing.Point(8, 244);
            this.GraphWhiteBackgroundCheckBox.Name = "GraphWhiteBackgroundCheckBox";
            this.GraphWhiteBackgroundCheckBox.Size = new System.Drawing.Size(249, 22);
            this.GraphWhiteBackgroundCheckBox.TabIndex = 4;
            this.GraphWhiteBackgroundCheckBox.Text = "Use &White Background on Graph";
            this.GraphWhiteBackgroundCheckBox.UseVisualStyleBackColor = true;
            // 
            // GraphZValueLabel
            // 
            this.GraphZValueLabel.AutoSize = true;
            this.GraphZValueLabel.Location = new System.Drawing.Point(10, 218);
            this.GraphZValueLabel.Name = "GraphZValueLabel";
            this.GraphZValueLabel.Size = new System.Drawing.Size(127, 18);
            this.GraphZValueLabel.TabIndex = 2;
            this.GraphZValueLabel.Text = "&Graph Line Depth:";
            // 
            // GraphZValNumericUpDown
            // 
            this.GraphZValNumericUpDown.Location = new System.Drawing.Point(138, 216);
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
            this.GraphZValNumericUpDown.TabIndex = 3;
            this.GraphZValNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // RestoreDefaultsButton
            // 
            this.RestoreDefaultsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RestoreDefaultsButton.Location = new System.Drawing.Point(138, 304);
            this.RestoreDefaultsButton.Name = "RestoreDefaultsButton";
            this.RestoreDefaultsButton.Size = new System.Drawing.Size(146, 26);
            this.RestoreDefaultsButton.TabIndex = 8;
            this.RestoreDefaultsButton.Text = "Restore &Defaults";
            this.RestoreDefaultsButton.UseVisualStyleBackColor = true;
            this.RestoreDefaultsButton.Click += new System.EventHandler(this.RestoreDefaultsButton_Click);
            // 
            // ShowActiveGraphCheckBox
            // 
            this.ShowActiveGraphCheckBox.AutoSize = true;
            this.ShowActiveGraphCheckBox.Location = new System.Drawing.Point(8, 274);
            this.ShowActiveGraphCheckBox.Name = "ShowActiveGraphCheckBox";
            this.ShowActiveGraphCheckBox.Size = new System.Drawing.Size(156, 22);
            this.ShowActiveGraphCheckBox.TabIndex = 5;
            this.ShowActiveGraphCheckBox.Text = "Show &Active Graph";
            this.ShowActiveGraphCheckBox.UseVisualStyleBackColor = true;
            // 
            // GraphOptionsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(295, 338);
            this.Controls.Add(this.ShowActiveGraphCheckBox);
            this.Controls.Add(this.RestoreDefaultsButton);
            this.Controls.Add(this.GraphWhiteBackgroundCheckBox);
            this.Controls.Add(this.GraphZValueLabel);
            this.Controls.Add(this.GraphZValNumericUpDown);
            this.Controls.Add(this.LineSeriesGroupBox);
            this.Controls.Add(this.ACancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.GuideTextBox);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GraphOptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Graph Options";
            this.Shown += new System.EventHandler(this.GraphOptionsForm_Shown);
            this.LineSeriesGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GraphZValNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox GuideTextBox;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button ACancelButton;
        private System.Windows.Forms.GroupBox LineSeriesGroupBox;
        private System.Windows.Forms.CheckBox SeriesOneHourCheckBox;
        private System.Windows.Forms.CheckBox SeriesTenMinuteCheckBox;
        private System.Windows.Forms.CheckBox SeriesOneMinuteCheckBox;
        private System.Windows.Forms.CheckBox GraphWhiteBackgroundCheckBox;
        private System.Windows.Forms.Label GraphZValueLabel;
        private System.Windows.Forms.NumericUpDown GraphZValNumericUpDown;
        private System.Windows.Forms.Button RestoreDefaultsButton;
        private System.Windows.Forms.CheckBox ShowActiveGraphCheckBox;
    }
}
