namespace TelvoTor
{
    partial class AlertForm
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
            this.BottomPanel = new System.Windows.Forms.Panel();
            this.SnoozeLabel = new System.Windows.Forms.Label();
            this.SnoozeComboBox = new System.Windows.Forms.ComboBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.MainTextBox = new System.Windows.Forms.TextBox();
            this.BottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BottomPanel
            // 
            this.BottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BottomPanel.Controls.Add(this.SnoozeLabel);
            this.BottomPanel.Controls.Add(this.SnoozeComboBox);
            this.BottomPanel.Controls.Add(this.OKButton);
            this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomPanel.Location = new System.Drawing.Point(0, 200);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new System.Drawing.Size(460, 40);
            this.BottomPanel.TabIndex = 1;
            // 
            // SnoozeLabel
            // 
            this.SnoozeLabel.AutoSize = true;
            this.SnoozeLabel.Location = new System.Drawing.Point(6, 10);
            this.SnoozeLabel.Name = "SnoozeLabel";
            this.SnoozeLabel.Size = new System.Drawing.Size(200, 18);
            this.SnoozeLabel.TabIndex = 0;
            this.SnoozeLabel.Text = "Don't alert again for:";
            // 
            // SnoozeComboBox
            // 
            this.SnoozeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SnoozeComboBox.Items.AddRange(new object[] {
            "None",
            "10 minutes",
            "30 minutes",
            "1 hour",
            "2 hours",
            "4 hours",
            "8 hours",
            "24 hours"});
            this.SnoozeComboBox.Location = new System.Drawing.Point(214, 6);
            this.SnoozeComboBox.Name = "SnoozeComboBox";
            this.SnoozeComboBox.Size = new System.Drawing.Size(120, 24);
            this.SnoozeComboBox.TabIndex = 1;
            // 
            // OKButton
            // 
            this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OKButton.Location = new System.Drawing.Point(376, 6);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 26);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "&OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // MainTextBox
            // 
            this.MainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTextBox.Location = new System.Drawing.Point(0, 0);
            this.MainTextBox.Multiline = true;
            this.MainTextBox.Name = "MainTextBox";
            this.MainTextBox.ReadOnly = true;
            this.MainTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.MainTextBox.Size = new System.Drawing.Size(460, 200);
            this.MainTextBox.TabIndex = 0;
            this.MainTextBox.TabStop = false;
            // 
            // AlertForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(460, 240);
            this.Controls.Add(this.MainTextBox);
            this.Controls.Add(this.BottomPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "AlertForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Radiation Alert";
            this.BottomPanel.ResumeLayout(false);
            this.BottomPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        protected System.Windows.Forms.Panel BottomPanel;
        private System.Windows.Forms.Label SnoozeLabel;
        private System.Windows.Forms.ComboBox SnoozeComboBox;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.TextBox MainTextBox;
    }
}
