namespace TelvoTor
{
    partial class DisallowedStationsForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox GuideTextBox;
        private System.Windows.Forms.Label StationsLabel;
        private System.Windows.Forms.ListBox StationsListBox;
        private System.Windows.Forms.Button RemoveButton;
        private System.Windows.Forms.Button OKButton;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisallowedStationsForm));
            this.GuideTextBox = new System.Windows.Forms.TextBox();
            this.StationsLabel = new System.Windows.Forms.Label();
            this.StationsListBox = new System.Windows.Forms.ListBox();
            this.RemoveButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // GuideTextBox
            // 
            this.GuideTextBox.Location = new System.Drawing.Point(6, 8);
            this.GuideTextBox.Multiline = true;
            this.GuideTextBox.Name = "GuideTextBox";
            this.GuideTextBox.ReadOnly = true;
            this.GuideTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.GuideTextBox.Size = new System.Drawing.Size(646, 94);
            this.GuideTextBox.TabIndex = 0;
            // 
            // StationsLabel
            // 
            this.StationsLabel.AutoSize = true;
            this.StationsLabel.Location = new System.Drawing.Point(6, 108);
            this.StationsLabel.Name = "StationsLabel";
            this.StationsLabel.Size = new System.Drawing.Size(271, 18);
            this.StationsLabel.TabIndex = 1;
            this.StationsLabel.Text = "Do not receive data from these stations:";
            // 
            // StationsListBox
            // 
            this.StationsListBox.FormattingEnabled = true;
            this.StationsListBox.IntegralHeight = false;
            this.StationsListBox.ItemHeight = 17;
            this.StationsListBox.Location = new System.Drawing.Point(6, 132);
            this.StationsListBox.Name = "StationsListBox";
            this.StationsListBox.Size = new System.Drawing.Size(646, 138);
            this.StationsListBox.TabIndex = 2;
            this.StationsListBox.Click += new System.EventHandler(this.StationsListBox_Click);
            this.StationsListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.StationsListBox_MouseDoubleClick);
            // 
            // RemoveButton
            // 
            this.RemoveButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RemoveButton.Location = new System.Drawing.Point(6, 276);
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.Size = new System.Drawing.Size(646, 26);
            this.RemoveButton.TabIndex = 3;
            this.RemoveButton.Text = "&Remove from Disallowed: N/A";
            this.RemoveButton.UseVisualStyleBackColor = true;
            this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OKButton.Location = new System.Drawing.Point(6, 308);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 26);
            this.OKButton.TabIndex = 4;
            this.OKButton.Text = "&Close";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // DisallowedStationsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(660, 342);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.RemoveButton);
            this.Controls.Add(this.StationsListBox);
            this.Controls.Add(this.StationsLabel);
            this.Controls.Add(this.GuideTextBox);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisallowedStationsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Disallowed Stations";
            this.Shown += new System.EventHandler(this.DisallowedStationsForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
