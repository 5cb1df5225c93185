namespace TelvoTor
    {
    partial class WebQuickLinksForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebQuickLinksForm));
            this.URLComboBox = new System.Windows.Forms.ComboBox();
            this.GoToSiteLabel = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.AddLinkButton = new System.Windows.Forms.Button();
            this.GuideTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // URLComboBox
            // 
            this.URLComboBox.FormattingEnabled = true;
            this.URLComboBox.Location = new System.Drawing.Point(8, 100);
            this.URLComboBox.Name = "URLComboBox";
            this.URLComboBox.Size = new System.Drawing.Size(758, 25);
            this.URLComboBox.TabIndex = 0;
            this.URLComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.URLComboBox_KeyDown);
            // 
            // GoToSiteLabel
            // 
            this.GoToSiteLabel.AutoSize = true;
            this.GoToSiteLabel.Location = new System.Drawing.Point(8, 78);
            this.GoToSiteLabel.Name = "GoToSiteLabel";
            this.GoToSiteLabel.Size = new System.Drawing.Size(460, 18);
            this.GoToSiteLabel.TabIndex = 1;
            this.GoToSiteLabel.Text = "Go To Web Site - Click on drop-down arrow at right for complete list.";
            // 
            // OKButton
            // 
            this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OKButton.Location = new System.Drawing.Point(8, 132);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 26);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "&OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // AddLinkButton
            // 
            this.AddLinkButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AddLinkButton.Location = new System.Drawing.Point(110, 132);
            this.AddLinkButton.Name = "AddLinkButton";
            this.AddLinkButton.Size = new System.Drawing.Size(174, 26);
            this.AddLinkButton.TabIndex = 3;
            this.AddLinkButton.Text = "Add New &Link";
            this.AddLinkButton.UseVisualStyleBackColor = true;
            this.AddLinkButton.Click += new System.EventHandler(this.AddLinkButton_Click);
            // 
            // GuideTextBox
            // 
            this.GuideTextBox.Location = new System.Drawing.Point(10, 8);
            this.GuideTextBox.Multiline = true;
            this.GuideTextBox.Name = "GuideTextBox";
            this.GuideTextBox.ReadOnly = true;
            this.GuideTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.GuideTextBox.Size = new System.Drawing.Size(758, 62);
            this.GuideTextBox.TabIndex = 4;
            // 
            // WebQuickLinksForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(778, 167);
            this.Controls.Add(this.GuideTextBox);
            this.Controls.Add(this.AddLinkButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.GoToSiteLabel);
            this.Controls.Add(this.URLComboBox);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "WebQuickLinksForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Web Quick Links";
            this.Shown += new System.EventHandler(this.WebQuickLinksForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
            }

        private System.Windows.Forms.ComboBox URLComboBox;
        private System.Windows.Forms.Label GoToSiteLabel;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button AddLinkButton;
        private System.Windows.Forms.TextBox GuideTextBox;
        }
    }
