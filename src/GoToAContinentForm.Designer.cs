namespace TelvoTor
{
    partial class GoToAContinentForm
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
            this.PickLabel = new System.Windows.Forms.Label();
            this.NamesListBox = new System.Windows.Forms.ListBox();
            this.BottomPanel = new System.Windows.Forms.Panel();
            this.ACancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.BottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // PickLabel
            // 
            this.PickLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.PickLabel.Location = new System.Drawing.Point(0, 0);
            this.PickLabel.Name = "PickLabel";
            this.PickLabel.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
            this.PickLabel.Size = new System.Drawing.Size(312, 30);
            this.PickLabel.TabIndex = 0;
            this.PickLabel.Text = "Pick a Continent, then choose OK:";
            // 
            // NamesListBox
            // 
            this.NamesListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NamesListBox.IntegralHeight = false;
            this.NamesListBox.ItemHeight = 18;
            this.NamesListBox.Location = new System.Drawing.Point(0, 30);
            this.NamesListBox.Name = "NamesListBox";
            this.NamesListBox.Size = new System.Drawing.Size(312, 180);
            this.NamesListBox.TabIndex = 1;
            this.NamesListBox.DoubleClick += new System.EventHandler(this.NamesListBox_DoubleClick);
            // 
            // BottomPanel
            // 
            this.BottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BottomPanel.Controls.Add(this.ACancelButton);
            this.BottomPanel.Controls.Add(this.OKButton);
            this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomPanel.Location = new System.Drawing.Point(0, 210);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new System.Drawing.Size(312, 40);
            this.BottomPanel.TabIndex = 2;
            // 
            // ACancelButton
            // 
            this.ACancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ACancelButton.Location = new System.Drawing.Point(184, 6);
            this.ACancelButton.Name = "ACancelButton";
            this.ACancelButton.Size = new System.Drawing.Size(120, 26);
            this.ACancelButton.TabIndex = 1;
            this.ACancelButton.Text = "&Cancel";
            this.ACancelButton.UseVisualStyleBackColor = true;
            this.ACancelButton.Click += new System.EventHandler(this.ACancelButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OKButton.Location = new System.Drawing.Point(8, 6);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(120, 26);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "&OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // GoToAContinentForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.ACancelButton;
            this.ClientSize = new System.Drawing.Size(312, 250);
            this.Controls.Add(this.NamesListBox);
            this.Controls.Add(this.PickLabel);
            this.Controls.Add(this.BottomPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GoToAContinentForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Go to a Continent";
            this.BottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label PickLabel;
        private System.Windows.Forms.ListBox NamesListBox;
        private System.Windows.Forms.Panel BottomPanel;
        private System.Windows.Forms.Button ACancelButton;
        private System.Windows.Forms.Button OKButton;
    }
}
