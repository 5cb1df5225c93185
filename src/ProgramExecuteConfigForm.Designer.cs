namespace TelvoTor
{
    partial class ProgramExecuteConfigForm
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
            this.EnableCheckBox = new System.Windows.Forms.CheckBox();
            this.CPMLabel = new System.Windows.Forms.Label();
            this.CPMNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.FileLabel = new System.Windows.Forms.Label();
            this.FileTextBox = new System.Windows.Forms.TextBox();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.FileStatusLabel = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.ACancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.CPMNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // InfoTextBox
            // 
            this.InfoTextBox.Location = new System.Drawing.Point(12, 12);
            this.InfoTextBox.Multiline = true;
            this.InfoTextBox.Name = "InfoTextBox";
            this.InfoTextBox.ReadOnly = true;
            this.InfoTextBox.Size = new System.Drawing.Size(516, 96);
            this.InfoTextBox.TabIndex = 0;
            this.InfoTextBox.TabStop = false;
            // 
            // EnableCheckBox
            // 
            this.EnableCheckBox.AutoSize = true;
            this.EnableCheckBox.Location = new System.Drawing.Point(12, 120);
            this.EnableCheckBox.Name = "EnableCheckBox";
            this.EnableCheckBox.Size = new System.Drawing.Size(300, 22);
            this.EnableCheckBox.TabIndex = 1;
            this.EnableCheckBox.Text = "Enable program execution on alert";
            this.EnableCheckBox.UseVisualStyleBackColor = true;
            // 
            // CPMLabel
            // 
            this.CPMLabel.AutoSize = true;
            this.CPMLabel.Location = new System.Drawing.Point(12, 155);
            this.CPMLabel.Name = "CPMLabel";
            this.CPMLabel.Size = new System.Drawing.Size(200, 18);
            this.CPMLabel.TabIndex = 2;
            this.CPMLabel.Text = "When the CPM is at or above:";
            // 
            // CPMNumericUpDown
            // 
            this.CPMNumericUpDown.Location = new System.Drawing.Point(230, 153);
            this.CPMNumericUpDown.Name = "CPMNumericUpDown";
            this.CPMNumericUpDown.Size = new System.Drawing.Size(100, 23);
            this.CPMNumericUpDown.TabIndex = 3;
            // 
            // FileLabel
            // 
            this.FileLabel.AutoSize = true;
            this.FileLabel.Location = new System.Drawing.Point(12, 190);
            this.FileLabel.Name = "FileLabel";
            this.FileLabel.Size = new System.Drawing.Size(200, 18);
            this.FileLabel.TabIndex = 4;
            this.FileLabel.Text = "Program, file or web address:";
            // 
            // FileTextBox
            // 
            this.FileTextBox.Location = new System.Drawing.Point(12, 212);
            this.FileTextBox.Name = "FileTextBox";
            this.FileTextBox.Size = new System.Drawing.Size(420, 23);
            this.FileTextBox.TabIndex = 5;
            this.FileTextBox.TextChanged += new System.EventHandler(this.FileTextBox_TextChanged);
            // 
            // BrowseButton
            // 
            this.BrowseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BrowseButton.Location = new System.Drawing.Point(440, 210);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new System.Drawing.Size(88, 26);
            this.BrowseButton.TabIndex = 6;
            this.BrowseButton.Text = "&Browse...";
            this.BrowseButton.UseVisualStyleBackColor = true;
            this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // FileStatusLabel
            // 
            this.FileStatusLabel.AutoSize = true;
            this.FileStatusLabel.Location = new System.Drawing.Point(12, 242);
            this.FileStatusLabel.Name = "FileStatusLabel";
            this.FileStatusLabel.Size = new System.Drawing.Size(0, 18);
            this.FileStatusLabel.TabIndex = 7;
            // 
            // OKButton
            // 
            this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OKButton.Location = new System.Drawing.Point(12, 276);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 26);
            this.OKButton.TabIndex = 8;
            this.OKButton.Text = "&OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // ACancelButton
            // 
            this.ACancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ACancelButton.Location = new System.Drawing.Point(100, 276);
            this.ACancelButton.Name = "ACancelButton";
            this.ACancelButton.Size = new System.Drawing.Size(75, 26);
            this.ACancelButton.TabIndex = 9;
            this.ACancelButton.Text = "&Cancel";
            this.ACancelButton.UseVisualStyleBackColor = true;
            this.ACancelButton.Click += new System.EventHandler(this.ACancelButton_Click);
            // 
            // ProgramExecuteConfigForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.CancelButton = this.ACancelButton;
            this.ClientSize = new System.Drawing.Size(540, 314);
            this.Controls.Add(this.ACancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.FileStatusLabel);
            this.Controls.Add(this.BrowseButton);
            this.Controls.Add(this.FileTextBox);
            this.Controls.Add(this.FileLabel);
            this.Controls.Add(this.CPMNumericUpDown);
            this.Controls.Add(this.CPMLabel);
            this.Controls.Add(this.EnableCheckBox);
            this.Controls.Add(this.InfoTextBox);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgramExecuteConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configure Program Execution";
            ((System.ComponentModel.ISupportInitialize)(this.CPMNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox InfoTextBox;
        private System.Windows.Forms.CheckBox EnableCheckBox;
        private System.Windows.Forms.Label CPMLabel;
        private System.Windows.Forms.NumericUpDown CPMNumericUpDown;
        private System.Windows.Forms.Label FileLabel;
        private System.Windows.Forms.TextBox FileTextBox;
        private System.Windows.Forms.Button BrowseButton;
        private System.Windows.Forms.Label FileStatusLabel;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button ACancelButton;
    }
}
