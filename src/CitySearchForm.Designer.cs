namespace TelvoTor
{
    partial class CitySearchForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.Panel MiddlePanel;
        private System.Windows.Forms.Panel BottomPanel;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CitySearchForm));
            this.TopPanel = new System.Windows.Forms.Panel();
            this.CountryComboBox = new System.Windows.Forms.ComboBox();
            this.CountryLabel = new System.Windows.Forms.Label();
            this.StateComboBox = new System.Windows.Forms.ComboBox();
            this.StateLabel = new System.Windows.Forms.Label();
            this.EnterNameLabel = new System.Windows.Forms.Label();
            this.CityNameTextBox = new System.Windows.Forms.TextBox();
            this.GuideTextBox = new System.Windows.Forms.TextBox();
            this.MiddlePanel = new System.Windows.Forms.Panel();
            this.MainDataGridView = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BottomPanel = new System.Windows.Forms.Panel();
            this.NumberListedLabel = new System.Windows.Forms.Label();
            this.CopyButton = new System.Windows.Forms.Button();
            this.ShowCityButton = new System.Windows.Forms.Button();
            this.TopPanel.SuspendLayout();
            this.MiddlePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).BeginInit();
            this.BottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TopPanel
            // 
            this.TopPanel.BackColor = System.Drawing.Color.Silver;
            this.TopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TopPanel.Controls.Add(this.CountryComboBox);
            this.TopPanel.Controls.Add(this.CountryLabel);
            this.TopPanel.Controls.Add(this.StateComboBox);
            this.TopPanel.Controls.Add(this.StateLabel);
            this.TopPanel.Controls.Add(this.EnterNameLabel);
            this.TopPanel.Controls.Add(this.CityNameTextBox);
            this.TopPanel.Controls.Add(this.GuideTextBox);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(772, 152);
            this.TopPanel.TabIndex = 0;
            // 
            // CountryComboBox
            // 
            this.CountryComboBox.FormattingEnabled = true;
            this.CountryComboBox.Location = new System.Drawing.Point(566, 114);
            this.CountryComboBox.Name = "CountryComboBox";
            this.CountryComboBox.Size = new System.Drawing.Size(160, 25);
            this.CountryComboBox.TabIndex = 6;
            this.CountryComboBox.TextChanged += new System.EventHandler(this.CountryComboBox_TextChanged);
            // 
            // CountryLabel
            // 
            this.CountryLabel.AutoSize = true;
            this.CountryLabel.Location = new System.Drawing.Point(496, 116);
            this.CountryLabel.Name = "CountryLabel";
            this.CountryLabel.Size = new System.Drawing.Size(64, 18);
            this.CountryLabel.TabIndex = 5;
            this.CountryLabel.Text = "C&ountry:";
            // 
            // StateComboBox
            // 
            this.StateComboBox.FormattingEnabled = true;
            this.StateComboBox.Location = new System.Drawing.Point(360, 114);
            this.StateComboBox.Name = "StateComboBox";
            this.StateComboBox.Size = new System.Drawing.Size(121, 25);
            this.StateComboBox.TabIndex = 4;
            this.StateComboBox.TextChanged += new System.EventHandler(this.USStateComboBox_TextChanged);
            // 
            // StateLabel
            // 
            this.StateLabel.AutoSize = true;
            this.StateLabel.Location = new System.Drawing.Point(250, 116);
            this.StateLabel.Name = "StateLabel";
            this.StateLabel.Size = new System.Drawing.Size(108, 18);
            this.StateLabel.TabIndex = 3;
            this.StateLabel.Text = "&State/Province:";
            // 
            // EnterNameLabel
            // 
            this.EnterNameLabel.AutoSize = true;
            this.EnterNameLabel.Location = new System.Drawing.Point(6, 116);
            this.EnterNameLabel.Name = "EnterNameLabel";
            this.EnterNameLabel.Size = new System.Drawing.Size(120, 18);
            this.EnterNameLabel.TabIndex = 2;
            this.EnterNameLabel.Text = "&Enter City Name:";
            // 
            // CityNameTextBox
            // 
            this.CityNameTextBox.BackColor = System.Drawing.Color.White;
            this.CityNameTextBox.Location = new System.Drawing.Point(128, 114);
            this.CityNameTextBox.Name = "CityNameTextBox";
            this.CityNameTextBox.Size = new System.Drawing.Size(100, 23);
            this.CityNameTextBox.TabIndex = 1;
            this.CityNameTextBox.TextChanged += new System.EventHandler(this.CityNameTextBox_TextChanged);
            this.CityNameTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CityNameTextBox_KeyDown);
            // 
            // GuideTextBox
            // 
            this.GuideTextBox.Location = new System.Drawing.Point(6, 6);
            this.GuideTextBox.Multiline = true;
            this.GuideTextBox.Name = "GuideTextBox";
            this.GuideTextBox.ReadOnly = true;
            this.GuideTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.GuideTextBox.Size = new System.Drawing.Size(556, 100);
            this.GuideTextBox.TabIndex = 0;
            this.GuideTextBox.TabStop = false;
            // 
            // MiddlePanel
            // 
            this.MiddlePanel.BackColor = System.Drawing.Color.Silver;
            this.MiddlePanel.Controls.Add(this.MainDataGridView);
            this.MiddlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MiddlePanel.Location = new System.Drawing.Point(0, 152);
            this.MiddlePanel.Name = "MiddlePanel";
            this.MiddlePanel.Size = new System.Drawing.Size(772, 313);
            this.MiddlePanel.TabIndex = 1;
            // 
            // MainDataGridView
            // 
            this.MainDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MainDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column9,
            this.Column10});
            this.MainDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainDataGridView.Location = new System.Drawing.Point(0, 0);
            this.MainDataGridView.Name = "MainDataGridView";
            this.MainDataGridView.RowTemplate.Height = 24;
            this.MainDataGridView.Size = new System.Drawing.Size(772, 313);
            this.MainDataGridView.TabIndex = 0;
            this.MainDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.MainDataGridView_CellClick);
            this.MainDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.MainDataGridView_CellDoubleClick);
            this.MainDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.MainDataGridView_ColumnHeaderMouseClick);
            this.MainDataGridView.SelectionChanged += new System.EventHandler(this.MainDataGridView_SelectionChanged);
            this.MainDataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainDataGridView_KeyDown);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Column3";
            this.Column3.Name = "Column3";
            // 
            // Column4
            // 
            this.Column4.HeaderText = "Column4";
            this.Column4.Name = "Column4";
            // 
            // Column5
            // 
            this.Column5.HeaderText = "Column5";
            this.Column5.Name = "Column5";
            // 
            // Column6
            // 
            this.Column6.HeaderText = "Column6";
            this.Column6.Name = "Column6";
            // 
            // Column7
            // 
            this.Column7.HeaderText = "Column7";
            this.Column7.Name = "Column7";
            // 
            // Column8
            // 
            this.Column8.HeaderText = "Column8";
            this.Column8.Name = "Column8";
            // 
            // Column9
            // 
            this.Column9.HeaderText = "Column9";
            this.Column9.Name = "Column9";
            // 
            // Column10
            // 
            this.Column10.HeaderText = "Column10";
            this.Column10.Name = "Column10";
            // 
            // BottomPanel
            // 
            this.BottomPanel.BackColor = System.Drawing.Color.Silver;
            this.BottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BottomPanel.Controls.Add(this.NumberListedLabel);
            this.BottomPanel.Controls.Add(this.CopyButton);
            this.BottomPanel.Controls.Add(this.ShowCityButton);
            this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomPanel.Location = new System.Drawing.Point(0, 465);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new System.Drawing.Size(772, 40);
            this.BottomPanel.TabIndex = 2;
            // 
            // NumberListedLabel
            // 
            this.NumberListedLabel.AutoSize = true;
            this.NumberListedLabel.Location = new System.Drawing.Point(540, 10);
            this.NumberListedLabel.Name = "NumberListedLabel";
            this.NumberListedLabel.Size = new System.Drawing.Size(91, 18);
            this.NumberListedLabel.TabIndex = 2;
            this.NumberListedLabel.Text = "No. Listed: 0";
            // 
            // CopyButton
            // 
            this.CopyButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CopyButton.Location = new System.Drawing.Point(356, 6);
            this.CopyButton.Name = "CopyButton";
            this.CopyButton.Size = new System.Drawing.Size(160, 26);
            this.CopyButton.TabIndex = 1;
            this.CopyButton.Text = "C&opy to Clipboard";
            this.CopyButton.UseVisualStyleBackColor = true;
            this.CopyButton.Click += new System.EventHandler(this.CopyButton_Click);
            // 
            // ShowCityButton
            // 
            this.ShowCityButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowCityButton.Location = new System.Drawing.Point(8, 6);
            this.ShowCityButton.Name = "ShowCityButton";
            this.ShowCityButton.Size = new System.Drawing.Size(338, 26);
            this.ShowCityButton.TabIndex = 0;
            this.ShowCityButton.Text = "&Show: n/a";
            this.ShowCityButton.UseVisualStyleBackColor = true;
            this.ShowCityButton.Click += new System.EventHandler(this.ShowCityButton_Click);
            // 
            // CitySearchForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(772, 505);
            this.Controls.Add(this.MiddlePanel);
            this.Controls.Add(this.BottomPanel);
            this.Controls.Add(this.TopPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "CitySearchForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Search for a City";
            this.Shown += new System.EventHandler(this.CitySearchForm_Shown);
            this.Resize += new System.EventHandler(this.CitySearchForm_Resize);
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.MiddlePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).EndInit();
            this.BottomPanel.ResumeLayout(false);
            this.BottomPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label EnterNameLabel;
        private System.Windows.Forms.TextBox CityNameTextBox;
        private System.Windows.Forms.TextBox GuideTextBox;
        private System.Windows.Forms.Label CountryLabel;
        private System.Windows.Forms.ComboBox CountryComboBox;
        private System.Windows.Forms.Label StateLabel;
        private System.Windows.Forms.ComboBox StateComboBox;
        private System.Windows.Forms.Button CopyButton;
        private System.Windows.Forms.Button ShowCityButton;
        private System.Windows.Forms.DataGridView MainDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.Label NumberListedLabel;
    }
}
