namespace TelvoTor
{
    partial class PRMSpreadSheetForm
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
            this.components = new System.ComponentModel.Container();
            this.TopPanel = new System.Windows.Forms.Panel();
            this.SaveToFileButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.UpperPanel = new System.Windows.Forms.Panel();
            this.PersonLoggingLabel = new System.Windows.Forms.Label();
            this.PersonLoggingTextBox = new System.Windows.Forms.TextBox();
            this.LocationLabel = new System.Windows.Forms.Label();
            this.LocationTextBox = new System.Windows.Forms.TextBox();
            this.AltitudeLabel = new System.Windows.Forms.Label();
            this.AltitudeTextBox = new System.Windows.Forms.TextBox();
            this.OtherCriteriaLabel = new System.Windows.Forms.Label();
            this.OtherCriteriaTextBox = new System.Windows.Forms.TextBox();
            this.MainDataGridView = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.TopPanel.SuspendLayout();
            this.UpperPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // TopPanel
            // 
            this.TopPanel.Controls.Add(this.SaveToFileButton);
            this.TopPanel.Controls.Add(this.CloseButton);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(800, 38);
            this.TopPanel.TabIndex = 0;
            // 
            // SaveToFileButton
            // 
            this.SaveToFileButton.Location = new System.Drawing.Point(6, 5);
            this.SaveToFileButton.Name = "SaveToFileButton";
            this.SaveToFileButton.Size = new System.Drawing.Size(120, 28);
            this.SaveToFileButton.TabIndex = 0;
            this.SaveToFileButton.Text = "&Save to File";
            this.SaveToFileButton.UseVisualStyleBackColor = true;
            this.SaveToFileButton.Click += new System.EventHandler(this.SaveToFileButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(132, 5);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(90, 28);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "&Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // UpperPanel
            // 
            this.UpperPanel.Controls.Add(this.PersonLoggingLabel);
            this.UpperPanel.Controls.Add(this.PersonLoggingTextBox);
            this.UpperPanel.Controls.Add(this.LocationLabel);
            this.UpperPanel.Controls.Add(this.LocationTextBox);
            this.UpperPanel.Controls.Add(this.AltitudeLabel);
            this.UpperPanel.Controls.Add(this.AltitudeTextBox);
            this.UpperPanel.Controls.Add(this.OtherCriteriaLabel);
            this.UpperPanel.Controls.Add(this.OtherCriteriaTextBox);
            this.UpperPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.UpperPanel.Location = new System.Drawing.Point(0, 38);
            this.UpperPanel.Name = "UpperPanel";
            this.UpperPanel.Size = new System.Drawing.Size(800, 108);
            this.UpperPanel.TabIndex = 1;
            // 
            // PersonLoggingLabel
            // 
            this.PersonLoggingLabel.Location = new System.Drawing.Point(6, 7);
            this.PersonLoggingLabel.Name = "PersonLoggingLabel";
            this.PersonLoggingLabel.Size = new System.Drawing.Size(150, 20);
            this.PersonLoggingLabel.Text = "Person Logging:";
            this.PersonLoggingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PersonLoggingTextBox
            // 
            this.PersonLoggingTextBox.Location = new System.Drawing.Point(160, 6);
            this.PersonLoggingTextBox.Name = "PersonLoggingTextBox";
            this.PersonLoggingTextBox.ReadOnly = true;
            this.PersonLoggingTextBox.Size = new System.Drawing.Size(300, 22);
            this.PersonLoggingTextBox.TabStop = false;
            // 
            // LocationLabel
            // 
            this.LocationLabel.Location = new System.Drawing.Point(6, 32);
            this.LocationLabel.Name = "LocationLabel";
            this.LocationLabel.Size = new System.Drawing.Size(150, 20);
            this.LocationLabel.Text = "Location:";
            this.LocationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LocationTextBox
            // 
            this.LocationTextBox.Location = new System.Drawing.Point(160, 31);
            this.LocationTextBox.Name = "LocationTextBox";
            this.LocationTextBox.ReadOnly = true;
            this.LocationTextBox.Size = new System.Drawing.Size(300, 22);
            this.LocationTextBox.TabStop = false;
            // 
            // AltitudeLabel
            // 
            this.AltitudeLabel.Location = new System.Drawing.Point(6, 57);
            this.AltitudeLabel.Name = "AltitudeLabel";
            this.AltitudeLabel.Size = new System.Drawing.Size(150, 20);
            this.AltitudeLabel.Text = "Altitude:";
            this.AltitudeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AltitudeTextBox
            // 
            this.AltitudeTextBox.Location = new System.Drawing.Point(160, 56);
            this.AltitudeTextBox.Name = "AltitudeTextBox";
            this.AltitudeTextBox.ReadOnly = true;
            this.AltitudeTextBox.Size = new System.Drawing.Size(300, 22);
            this.AltitudeTextBox.TabStop = false;
            // 
            // OtherCriteriaLabel
            // 
            this.OtherCriteriaLabel.Location = new System.Drawing.Point(6, 82);
            this.OtherCriteriaLabel.Name = "OtherCriteriaLabel";
            this.OtherCriteriaLabel.Size = new System.Drawing.Size(150, 20);
            this.OtherCriteriaLabel.Text = "Other Criteria:";
            this.OtherCriteriaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // OtherCriteriaTextBox
            // 
            this.OtherCriteriaTextBox.Location = new System.Drawing.Point(160, 81);
            this.OtherCriteriaTextBox.Name = "OtherCriteriaTextBox";
            this.OtherCriteriaTextBox.ReadOnly = true;
            this.OtherCriteriaTextBox.Size = new System.Drawing.Size(300, 22);
            this.OtherCriteriaTextBox.TabStop = false;
            // 
            // MainDataGridView
            // 
            this.MainDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5});
            this.MainDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainDataGridView.Location = new System.Drawing.Point(0, 146);
            this.MainDataGridView.Name = "MainDataGridView";
            this.MainDataGridView.Size = new System.Drawing.Size(800, 454);
            this.MainDataGridView.TabIndex = 2;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Date";
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Time";
            this.Column2.Name = "Column2";
            // 
            // Column3
            // 
            this.Column3.HeaderText = "CPM";
            this.Column3.Name = "Column3";
            // 
            // Column4
            // 
            this.Column4.HeaderText = "Avg 10 Min";
            this.Column4.Name = "Column4";
            // 
            // Column5
            // 
            this.Column5.HeaderText = "Avg 1 Hr";
            this.Column5.Name = "Column5";
            // 
            // PRMSpreadSheetForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.MainDataGridView);
            this.Controls.Add(this.UpperPanel);
            this.Controls.Add(this.TopPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Name = "PRMSpreadSheetForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PRM Data Log Spreadsheet";
            this.TopPanel.ResumeLayout(false);
            this.UpperPanel.ResumeLayout(false);
            this.UpperPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.Button SaveToFileButton;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Panel UpperPanel;
        private System.Windows.Forms.Label PersonLoggingLabel;
        protected System.Windows.Forms.TextBox PersonLoggingTextBox;
        private System.Windows.Forms.Label LocationLabel;
        protected System.Windows.Forms.TextBox LocationTextBox;
        private System.Windows.Forms.Label AltitudeLabel;
        protected System.Windows.Forms.TextBox AltitudeTextBox;
        private System.Windows.Forms.Label OtherCriteriaLabel;
        protected System.Windows.Forms.TextBox OtherCriteriaTextBox;
        internal System.Windows.Forms.DataGridView MainDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.SaveFileDialog SaveFileDialog1;
    }
}
