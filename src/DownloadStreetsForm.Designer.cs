namespace TelvoTor
{
    partial class DownloadStreetsForm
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
            this.TopPanel = new System.Windows.Forms.Panel();
            this.BytesLabel = new System.Windows.Forms.Label();
            this.DownloadButton = new System.Windows.Forms.Button();
            this.CountyComboBox = new System.Windows.Forms.ComboBox();
            this.CountyLabel = new System.Windows.Forms.Label();
            this.StateComboBox = new System.Windows.Forms.ComboBox();
            this.StateLabel = new System.Windows.Forms.Label();
            this.GuideTextBox = new System.Windows.Forms.TextBox();
            this.MainTextBox = new System.Windows.Forms.TextBox();
            this.BottomPanel = new System.Windows.Forms.Panel();
            this.CloseButton = new System.Windows.Forms.Button();
            this.HttpBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.TopPanel.SuspendLayout();
            this.BottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TopPanel
            // 
            this.TopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TopPanel.Controls.Add(this.BytesLabel);
            this.TopPanel.Controls.Add(this.DownloadButton);
            this.TopPanel.Controls.Add(this.CountyComboBox);
            this.TopPanel.Controls.Add(this.CountyLabel);
            this.TopPanel.Controls.Add(this.StateComboBox);
            this.TopPanel.Controls.Add(this.StateLabel);
            this.TopPanel.Controls.Add(this.GuideTextBox);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(592, 158);
            this.TopPanel.TabIndex = 0;
            // 
            // GuideTextBox
            // 
            this.GuideTextBox.Location = new System.Drawing.Point(6, 6);
            this.GuideTextBox.Multiline = true;
            this.GuideTextBox.Name = "GuideTextBox";
            this.GuideTextBox.ReadOnly = true;
            this.GuideTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.GuideTextBox.Size = new System.Drawing.Size(578, 70);
            this.GuideTextBox.TabIndex = 0;
            this.GuideTextBox.TabStop = false;
            // 
            // StateLabel
            // 
            this.StateLabel.AutoSize = true;
            this.StateLabel.Location = new System.Drawing.Point(6, 88);
            this.StateLabel.Name = "StateLabel";
            this.StateLabel.Size = new System.Drawing.Size(46, 18);
            this.StateLabel.TabIndex = 1;
            this.StateLabel.Text = "&State:";
            // 
            // StateComboBox
            // 
            this.StateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StateComboBox.FormattingEnabled = true;
            this.StateComboBox.Location = new System.Drawing.Point(60, 85);
            this.StateComboBox.Name = "StateComboBox";
            this.StateComboBox.Size = new System.Drawing.Size(80, 25);
            this.StateComboBox.TabIndex = 2;
            this.StateComboBox.SelectedIndexChanged += new System.EventHandler(this.StateComboBox_SelectedIndexChanged);
            // 
            // CountyLabel
            // 
            this.CountyLabel.AutoSize = true;
            this.CountyLabel.Location = new System.Drawing.Point(160, 88);
            this.CountyLabel.Name = "CountyLabel";
            this.CountyLabel.Size = new System.Drawing.Size(56, 18);
            this.CountyLabel.TabIndex = 3;
            this.CountyLabel.Text = "C&ounty:";
            // 
            // CountyComboBox
            // 
            this.CountyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CountyComboBox.FormattingEnabled = true;
            this.CountyComboBox.Location = new System.Drawing.Point(222, 85);
            this.CountyComboBox.Name = "CountyComboBox";
            this.CountyComboBox.Size = new System.Drawing.Size(220, 25);
            this.CountyComboBox.TabIndex = 4;
            // 
            // DownloadButton
            // 
            this.DownloadButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DownloadButton.Location = new System.Drawing.Point(460, 84);
            this.DownloadButton.Name = "DownloadButton";
            this.DownloadButton.Size = new System.Drawing.Size(124, 26);
            this.DownloadButton.TabIndex = 5;
            this.DownloadButton.Text = "&Download";
            this.DownloadButton.UseVisualStyleBackColor = true;
            this.DownloadButton.Click += new System.EventHandler(this.DownloadButton_Click);
            // 
            // BytesLabel
            // 
            this.BytesLabel.Location = new System.Drawing.Point(6, 124);
            this.BytesLabel.Name = "BytesLabel";
            this.BytesLabel.Size = new System.Drawing.Size(578, 22);
            this.BytesLabel.TabIndex = 6;
            // 
            // MainTextBox
            // 
            this.MainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTextBox.Location = new System.Drawing.Point(0, 158);
            this.MainTextBox.Multiline = true;
            this.MainTextBox.Name = "MainTextBox";
            this.MainTextBox.ReadOnly = true;
            this.MainTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.MainTextBox.Size = new System.Drawing.Size(592, 202);
            this.MainTextBox.TabIndex = 1;
            this.MainTextBox.TabStop = false;
            // 
            // BottomPanel
            // 
            this.BottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BottomPanel.Controls.Add(this.CloseButton);
            this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomPanel.Location = new System.Drawing.Point(0, 360);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new System.Drawing.Size(592, 40);
            this.BottomPanel.TabIndex = 2;
            // 
            // CloseButton
            // 
            this.CloseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CloseButton.Location = new System.Drawing.Point(8, 6);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(120, 26);
            this.CloseButton.TabIndex = 0;
            this.CloseButton.Text = "&Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // HttpBackgroundWorker
            // 
            this.HttpBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.HttpBackgroundWorker_DoWork);
            this.HttpBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.HttpBackgroundWorker_ProgressChanged);
            this.HttpBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.HttpBackgroundWorker_RunWorkerCompleted);
            // 
            // DownloadStreetsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(592, 400);
            this.Controls.Add(this.MainTextBox);
            this.Controls.Add(this.TopPanel);
            this.Controls.Add(this.BottomPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MinimizeBox = false;
            this.Name = "DownloadStreetsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Download City Streets";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DownloadStreetsForm_FormClosing);
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.BottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.TextBox GuideTextBox;
        private System.Windows.Forms.Label StateLabel;
        private System.Windows.Forms.ComboBox StateComboBox;
        private System.Windows.Forms.Label CountyLabel;
        private System.Windows.Forms.ComboBox CountyComboBox;
        private System.Windows.Forms.Button DownloadButton;
        private System.Windows.Forms.Label BytesLabel;
        private System.Windows.Forms.TextBox MainTextBox;
        private System.Windows.Forms.Panel BottomPanel;
        private System.Windows.Forms.Button CloseButton;
        private System.ComponentModel.BackgroundWorker HttpBackgroundWorker;
    }
}
