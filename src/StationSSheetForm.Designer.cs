namespace TelvoTor
{
    partial class StationSSheetForm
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
            this.CloseButton = new System.Windows.Forms.Button();
            this.UpperPanel = new System.Windows.Forms.Panel();
            this.PersonMonitoringLabel = new System.Windows.Forms.Label();
            this.PersonMonitoringTextBox = new System.Windows.Forms.TextBox();
            this.LocationLabel = new System.Windows.Forms.Label();
            this.LocationTextBox = new System.Windows.Forms.TextBox();
            this.GeigerModelLabel = new System.Windows.Forms.Label();
            this.GeigerModelTextBox = new System.Windows.Forms.TextBox();
            this.EnvironmentLabel = new System.Windows.Forms.Label();
            this.EnvironmentTextBox = new System.Windows.Forms.TextBox();
            this.OtherCriteriaLabel = new System.Windows.Forms.Label();
            this.OtherCriteriaTextBox = new System.Windows.Forms.TextBox();
            this.AltitudeLabel = new System.Windows.Forms.Label();
            this.AltitudeTextBox = new System.Windows.Forms.TextBox();
            this.StationNameLabel = new System.Windows.Forms.Label();
            this.StationNameTextBox = new System.Windows.Forms.TextBox();
            this.MainDataGridView = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TopPanel.SuspendLayout();
            this.UpperPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // TopPanel
            // 
            this.TopPanel.Controls.Add(this.CloseButton);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(800, 38);
            this.TopPanel.TabIndex = 0;
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(6, 5);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(90, 28);
            this.CloseButton.TabIndex = 0;
            this.CloseButton.Text = "&Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // UpperPanel
            // 
            this.UpperPanel.Controls.Add(this.PersonMonitoringLabel);
            this.UpperPanel.Controls.Add(this.PersonMonitoringTextBox);
            this.UpperPanel.Controls.Add(this.LocationLabel);
            this.UpperPanel.Controls.Add(this.LocationTextBox);
            this.UpperPanel.Controls.Add(this.GeigerModelLabel);
            this.UpperPanel.Controls.Add(this.GeigerModelTextBox);
            this.UpperPanel.Controls.Add(this.EnvironmentLabel);
            this.UpperPanel.Controls.Add(this.EnvironmentTextBox);
            this.UpperPanel.Controls.Add(this.OtherCriteriaLabel);
            this.UpperPanel.Controls.Add(this.OtherCriteriaTextBox);
            this.UpperPanel.Controls.Add(this.AltitudeLabel);
            this.UpperPanel.Controls.Add(this.AltitudeTextBox);
            this.UpperPanel.Controls.Add(this.StationNameLabel);
            this.UpperPanel.Controls.Add(this.StationNameTextBox);
            this.UpperPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.UpperPanel.Location = new System.Drawing.Point(0, 38);
            this.UpperPanel.Name = "UpperPanel";
            this.UpperPanel.Size = new System.Drawing.Size(800, 132);
            this.UpperPanel.TabIndex = 1;
            // 
            // PersonMonitoringLabel
            // 
            this.PersonMonitoringLabel.Location = new System.Drawing.Point(6, 7);
            this.PersonMonitoringLabel.Name = "PersonMonitoringLabel";
            this.PersonMonitoringLabel.Size = new System.Drawing.Size(150, 20);
            this.PersonMonitoringLabel.Text = "Person Monitoring:";
            this.PersonMonitoringLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PersonMonitoringTextBox
            // 
            this.PersonMonitoringTextBox.Location = new System.Drawing.Point(160, 6);
            this.PersonMonitoringTextBox.Name = "PersonMonitoringTextBox";
            this.PersonMonitoringTextBox.ReadOnly = true;
            this.PersonMonitoringTextBox.Size = new System.Drawing.Size(300, 22);
            this.PersonMonitoringTextBox.TabStop = false;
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
            // GeigerModelLabel
            // 
            this.GeigerModelLabel.Location = new System.Drawing.Point(6, 57);
            this.GeigerModelLabel.Name = "GeigerModelLabel";
            this.GeigerModelLabel.Size = new System.Drawing.Size(150, 20);
            this.GeigerModelLabel.Text = "Geiger Model:";
            this.GeigerModelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GeigerModelTextBox
            // 
            this.GeigerModelTextBox.Location = new System.Drawing.Point(160, 56);
            this.GeigerModelTextBox.Name = "GeigerModelTextBox";
            this.GeigerModelTextBox.ReadOnly = true;
            this.GeigerModelTextBox.Size = new System.Drawing.Size(300, 22);
            this.GeigerModelTextBox.TabStop = false;
            // 
            // EnvironmentLabel
            // 
            this.EnvironmentLabel.Location = new System.Drawing.Point(6, 82);
            this.EnvironmentLabel.Name = "EnvironmentLabel";
            this.EnvironmentLabel.Size = new System.Drawing.Size(150, 20);
            this.EnvironmentLabel.Text = "Environment:";
            this.EnvironmentLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // EnvironmentTextBox
            // 
            this.EnvironmentTextBox.Location = new System.Drawing.Point(160, 81);
            this.EnvironmentTextBox.Name = "EnvironmentTextBox";
            this.EnvironmentTextBox.ReadOnly = true;
            this.EnvironmentTextBox.Size = new System.Drawing.Size(300, 22);
            this.EnvironmentTextBox.TabStop = false;
            // 
            // OtherCriteriaLabel
            // 
            this.OtherCriteriaLabel.Location = new System.Drawing.Point(6, 107);
            this.OtherCriteriaLabel.Name = "OtherCriteriaLabel";
            this.OtherCriteriaLabel.Size = new System.Drawing.Size(150, 20);
            this.OtherCriteriaLabel.Text = "Other Criteria:";
            this.OtherCriteriaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // OtherCriteriaTextBox
            // 
            this.OtherCriteriaTextBox.Location = new System.Drawing.Point(160, 106);
            this.OtherCriteriaTextBox.Name = "OtherCriteriaTextBox";
            this.OtherCriteriaTextBox.ReadOnly = true;
            this.OtherCriteriaTextBox.Size = new System.Drawing.Size(300, 22);
            this.OtherCriteriaTextBox.TabStop = false;
            // 
            // AltitudeLabel
            // 
            this.AltitudeLabel.Location = new System.Drawing.Point(470, 7);
            this.AltitudeLabel.Name = "AltitudeLabel";
            this.AltitudeLabel.Size = new System.Drawing.Size(160, 20);
            this.AltitudeLabel.Text = "Altitude:";
            this.AltitudeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AltitudeTextBox
            // 
            this.AltitudeTextBox.Location = new System.Drawing.Point(634, 6);
            this.AltitudeTextBox.Name = "AltitudeTextBox";
            this.AltitudeTextBox.ReadOnly = true;
            this.AltitudeTextBox.Size = new System.Drawing.Size(150, 22);
            this.AltitudeTextBox.TabStop = false;
            // 
            // StationNameLabel
            // 
            this.StationNameLabel.Location = new System.Drawing.Point(470, 32);
            this.StationNameLabel.Name = "StationNameLabel";
            this.StationNameLabel.Size = new System.Drawing.Size(160, 20);
            this.StationNameLabel.Text = "Station Name:";
            this.StationNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // StationNameTextBox
            // 
            this.StationNameTextBox.Location = new System.Drawing.Point(634, 31);
            this.StationNameTextBox.Name = "StationNameTextBox";
            this.StationNameTextBox.ReadOnly = true;
            this.StationNameTextBox.Size = new System.Drawing.Size(150, 22);
            this.StationNameTextBox.TabStop = false;
            // 
            // MainDataGridView
            // 
            this.MainDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8});
            this.MainDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainDataGridView.Location = new System.Drawing.Point(0, 170);
            this.MainDataGridView.Name = "MainDataGridView";
            this.MainDataGridView.Size = new System.Drawing.Size(800, 430);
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
            // Column6
            // 
            this.Column6.HeaderText = "Latitude";
            this.Column6.Name = "Column6";
            // 
            // Column7
            // 
            this.Column7.HeaderText = "Longitude";
            this.Column7.Name = "Column7";
            // 
            // Column8
            // 
            this.Column8.HeaderText = "Altitude";
            this.Column8.Name = "Column8";
            // 
            // StationSSheetForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.MainDataGridView);
            this.Controls.Add(this.UpperPanel);
            this.Controls.Add(this.TopPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Name = "StationSSheetForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Current Spreadsheet";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StationSSheetForm_FormClosing);
            this.TopPanel.ResumeLayout(false);
            this.UpperPanel.ResumeLayout(false);
            this.UpperPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Panel UpperPanel;
        private System.Windows.Forms.Label PersonMonitoringLabel;
        private System.Windows.Forms.TextBox PersonMonitoringTextBox;
        private System.Windows.Forms.Label LocationLabel;
        private System.Windows.Forms.TextBox LocationTextBox;
        private System.Windows.Forms.Label GeigerModelLabel;
        private System.Windows.Forms.TextBox GeigerModelTextBox;
        private System.Windows.Forms.Label EnvironmentLabel;
        private System.Windows.Forms.TextBox EnvironmentTextBox;
        private System.Windows.Forms.Label OtherCriteriaLabel;
        private System.Windows.Forms.TextBox OtherCriteriaTextBox;
        private System.Windows.Forms.Label AltitudeLabel;
        private System.Windows.Forms.TextBox AltitudeTextBox;
        private System.Windows.Forms.Label StationNameLabel;
        private System.Windows.Forms.TextBox StationNameTextBox;
        internal System.Windows.Forms.DataGridView MainDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
    }
}
