using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor
{
    partial class NuclearSearchForm
    {
        private IContainer components = null;

        private Panel MiddlePanel;
        private DataGridView MainDataGridView;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column10;
        private Panel BottomPanel;
        private Label NumberListedLabel;
        private Button CopyButton;
        private Button ShowNuclearButton;
        private Panel TopPanel;
        private ComboBox StateComboBox;
        private Label StateLabel;
        private Label EnterNameLabel;
        private TextBox NuclearNameTextBox;
        private TextBox GuideTextBox;
        private ComboBox CountryComboBox;
        private Label CountryLabel;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NuclearSearchForm));
            MiddlePanel = new Panel();
            MainDataGridView = new DataGridView();
            Column1 = new DataGridViewTextBoxColumn();
            Column2 = new DataGridViewTextBoxColumn();
            Column3 = new DataGridViewTextBoxColumn();
            Column4 = new DataGridViewTextBoxColumn();
            Column5 = new DataGridViewTextBoxColumn();
            Column6 = new DataGridViewTextBoxColumn();
            Column7 = new DataGridViewTextBoxColumn();
            Column8 = new DataGridViewTextBoxColumn();
            Column9 = new DataGridViewTextBoxColumn();
            Column10 = new DataGridViewTextBoxColumn();
            BottomPanel = new Panel();
            NumberListedLabel = new Label();
            CopyButton = new Button();
            ShowNuclearButton = new Button();
            TopPanel = new Panel();
            CountryComboBox = new ComboBox();
            CountryLabel = new Label();
            StateComboBox = new ComboBox();
            StateLabel = new Label();
            EnterNameLabel = new Label();
            NuclearNameTextBox = new TextBox();
            GuideTextBox = new TextBox();
            MiddlePanel.SuspendLayout();
            ((ISupportInitialize)(MainDataGridView)).BeginInit();
            BottomPanel.SuspendLayout();
            TopPanel.SuspendLayout();
            SuspendLayout();
            //
            // MiddlePanel
            //
            MiddlePanel.BackColor = Color.Silver;
            MiddlePanel.Controls.Add(MainDataGridView);
            MiddlePanel.Dock = DockStyle.Fill;
            MiddlePanel.Location = new Point(0, 150);
            MiddlePanel.Name = "MiddlePanel";
            MiddlePanel.Size = new Size(655, 219);
            MiddlePanel.TabIndex = 2;
            //
            // MainDataGridView
            //
            MainDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            MainDataGridView.Columns.AddRange(new DataGridViewColumn[] {
                Column1,
                Column2,
                Column3,
                Column4,
                Column5,
                Column6,
                Column7,
                Column8,
                Column9,
                Column10});
            MainDataGridView.Dock = DockStyle.Fill;
            MainDataGridView.Location = new Point(0, 0);
            MainDataGridView.Name = "MainDataGridView";
            MainDataGridView.RowTemplate.Height = 24;
            MainDataGridView.Size = new Size(655, 219);
            MainDataGridView.TabIndex = 0;
            MainDataGridView.CellClick += new DataGridViewCellEventHandler(MainDataGridView_CellClick);
            MainDataGridView.CellDoubleClick += new DataGridViewCellEventHandler(MainDataGridView_CellDoubleClick);
            MainDataGridView.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(MainDataGridView_ColumnHeaderMouseClick);
            MainDataGridView.SelectionChanged += new EventHandler(MainDataGridView_SelectionChanged);
            MainDataGridView.KeyDown += new KeyEventHandler(MainDataGridView_KeyDown);
            //
            // Column1
            //
            Column1.HeaderText = "Column1";
            Column1.Name = "Column1";
            //
            // Column2
            //
            Column2.HeaderText = "Column2";
            Column2.Name = "Column2";
            //
            // Column3
            //
            Column3.HeaderText = "Column3";
            Column3.Name = "Column3";
            //
            // Column4
            //
            Column4.HeaderText = "Column4";
            Column4.Name = "Column4";
            //
            // Column5
            //
            Column5.HeaderText = "Column5";
            Column5.Name = "Column5";
            //
            // Column6
            //
            Column6.HeaderText = "Column6";
            Column6.Name = "Column6";
            //
            // Column7
            //
            Column7.HeaderText = "Column7";
            Column7.Name = "Column7";
            //
            // Column8
            //
            Column8.HeaderText = "Column8";
            Column8.Name = "Column8";
            //
            // Column9
            //
            Column9.HeaderText = "Column9";
            Column9.Name = "Column9";
            //
            // Column10
            //
            Column10.HeaderText = "Column10";
            Column10.Name = "Column10";
            //
            // BottomPanel
            //
            BottomPanel.BackColor = Color.Silver;
            BottomPanel.BorderStyle = BorderStyle.FixedSingle;
            BottomPanel.Controls.Add(NumberListedLabel);
            BottomPanel.Controls.Add(CopyButton);
            BottomPanel.Controls.Add(ShowNuclearButton);
            BottomPanel.Dock = DockStyle.Bottom;
            BottomPanel.Location = new Point(0, 369);
            BottomPanel.Name = "BottomPanel";
            BottomPanel.Size = new Size(655, 40);
            BottomPanel.TabIndex = 3;
            //
            // NumberListedLabel
            //
            NumberListedLabel.AutoSize = true;
            NumberListedLabel.Location = new Point(540, 10);
            NumberListedLabel.Name = "NumberListedLabel";
            NumberListedLabel.Size = new Size(91, 18);
            NumberListedLabel.TabIndex = 2;
            NumberListedLabel.Text = "No. Listed: 0";
            //
            // CopyButton
            //
            CopyButton.Cursor = Cursors.Hand;
            CopyButton.Location = new Point(356, 6);
            CopyButton.Name = "CopyButton";
            CopyButton.Size = new Size(160, 26);
            CopyButton.TabIndex = 1;
            CopyButton.Text = "C&opy to Clipboard";
            CopyButton.UseVisualStyleBackColor = true;
            CopyButton.Click += new EventHandler(CopyButton_Click);
            //
            // ShowNuclearButton
            //
            ShowNuclearButton.Cursor = Cursors.Hand;
            ShowNuclearButton.Location = new Point(8, 6);
            ShowNuclearButton.Name = "ShowNuclearButton";
            ShowNuclearButton.Size = new Size(338, 26);
            ShowNuclearButton.TabIndex = 0;
            ShowNuclearButton.Text = "&Show: n/a";
            ShowNuclearButton.UseVisualStyleBackColor = true;
            ShowNuclearButton.Click += new EventHandler(ShowNuclearButton_Click);
            //
            // TopPanel
            //
            TopPanel.BackColor = Color.Silver;
            TopPanel.BorderStyle = BorderStyle.FixedSingle;
            TopPanel.Controls.Add(CountryComboBox);
            TopPanel.Controls.Add(CountryLabel);
            TopPanel.Controls.Add(StateComboBox);
            TopPanel.Controls.Add(StateLabel);
            TopPanel.Controls.Add(EnterNameLabel);
            TopPanel.Controls.Add(NuclearNameTextBox);
            TopPanel.Controls.Add(GuideTextBox);
            TopPanel.Dock = DockStyle.Top;
            TopPanel.Location = new Point(0, 0);
            TopPanel.Name = "TopPanel";
            TopPanel.Size = new Size(655, 150);
            TopPanel.TabIndex = 1;
            //
            // CountryComboBox
            //
            CountryComboBox.FormattingEnabled = true;
            CountryComboBox.Location = new Point(486, 114);
            CountryComboBox.Name = "CountryComboBox";
            CountryComboBox.Size = new Size(160, 25);
            CountryComboBox.TabIndex = 8;
            CountryComboBox.TextChanged += new EventHandler(CountryComboBox_TextChanged);
            //
            // CountryLabel
            //
            CountryLabel.AutoSize = true;
            CountryLabel.Location = new Point(416, 118);
            CountryLabel.Name = "CountryLabel";
            CountryLabel.Size = new Size(64, 18);
            CountryLabel.TabIndex = 7;
            CountryLabel.Text = "C&ountry:";
            //
            // StateComboBox
            //
            StateComboBox.FormattingEnabled = true;
            StateComboBox.Location = new Point(324, 114);
            StateComboBox.Name = "StateComboBox";
            StateComboBox.Size = new Size(82, 25);
            StateComboBox.TabIndex = 4;
            StateComboBox.TextChanged += new EventHandler(StateComboBox_TextChanged);
            //
            // StateLabel
            //
            StateLabel.AutoSize = true;
            StateLabel.Location = new Point(274, 118);
            StateLabel.Name = "StateLabel";
            StateLabel.Size = new Size(46, 18);
            StateLabel.TabIndex = 3;
            StateLabel.Text = "&State:";
            //
            // EnterNameLabel
            //
            EnterNameLabel.AutoSize = true;
            EnterNameLabel.Location = new Point(6, 118);
            EnterNameLabel.Name = "EnterNameLabel";
            EnterNameLabel.Size = new Size(175, 18);
            EnterNameLabel.TabIndex = 2;
            EnterNameLabel.Text = "&Enter Nuclear Site Name:";
            //
            // NuclearNameTextBox
            //
            NuclearNameTextBox.BackColor = Color.White;
            NuclearNameTextBox.Location = new Point(180, 114);
            NuclearNameTextBox.Name = "NuclearNameTextBox";
            NuclearNameTextBox.Size = new Size(84, 23);
            NuclearNameTextBox.TabIndex = 1;
            NuclearNameTextBox.TextChanged += new EventHandler(NuclearNameTextBox_TextChanged);
            NuclearNameTextBox.KeyDown += new KeyEventHandler(NuclearNameTextBox_KeyDown);
            //
            // GuideTextBox
            //
            GuideTextBox.Location = new Point(6, 6);
            GuideTextBox.Multiline = true;
            GuideTextBox.Name = "GuideTextBox";
            GuideTextBox.ReadOnly = true;
            GuideTextBox.ScrollBars = ScrollBars.Vertical;
            GuideTextBox.Size = new Size(556, 100);
            GuideTextBox.TabIndex = 0;
            GuideTextBox.TabStop = false;
            //
            // NuclearSearchForm
            //
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.LightGray;
            ClientSize = new Size(655, 409);
            Controls.Add(MiddlePanel);
            Controls.Add(BottomPanel);
            Controls.Add(TopPanel);
            Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MinimizeBox = false;
            Name = "NuclearSearchForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Nuclear Site Search";
            Shown += new EventHandler(NuclearSearchForm_Shown);
            Resize += new EventHandler(NuclearSearchForm_Resize);
            MiddlePanel.ResumeLayout(false);
            ((ISupportInitialize)(MainDataGridView)).EndInit();
            BottomPanel.ResumeLayout(false);
            BottomPanel.PerformLayout();
            TopPanel.ResumeLayout(false);
            TopPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
