/*
 * Shows a settings dialog for the radiation map and its alerts, chat and graphs, backed by the
 * settings object that MForm.GlobalProps returns. The constructor reads each setting into its
 * control, and when a stored number is rejected it substitutes a fixed fallback. OK writes every
 * control back through the matching setters and closes with DialogResult.OK. Cancel closes without
 * writing anything. The Shown handler moves focus to the alert multiplier box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace TelvoTor
{
	public class ConfigMapViewForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set only by the internal constructor; the private constructor leaves it null and loads
		/// or saves nothing.
		/// </summary>
		MainForm MForm;
		/// <summary>
		/// Keeps the Shown handler's focus change to the first showing.
		/// </summary>
		bool FormShownOnce = false;

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel BottomPanel;
		private System.Windows.Forms.Button ACancelButton;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.TextBox GuideTextBox;
		private System.Windows.Forms.GroupBox AlertLevelGroupBox;
		private System.Windows.Forms.NumericUpDown AlertMultNumericUpDown;
		private System.Windows.Forms.CheckBox EnableAlertPopupCheckBox;
		private System.Windows.Forms.NumericUpDown AlertNumericUpDown;
		private System.Windows.Forms.CheckBox PlayAlertSoundCheckBox;
		private System.Windows.Forms.Label ConsecMinToAlertLabel;
		private System.Windows.Forms.NumericUpDown ConsecMinToAlertNumericUpDown;
		private System.Windows.Forms.NumericUpDown TrendingGraphsNumericUpDown;
		private System.Windows.Forms.Label TrendingGraphLabel;
		private System.Windows.Forms.CheckBox ShowSimulatedCheckBox;
		private System.Windows.Forms.Label LesserOfLabel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label HoursOnGraphLabel;
		private System.Windows.Forms.NumericUpDown MaxHoursOnGraphNumericUpDown;
		private System.Windows.Forms.Button RestoreDefaultsButton;
		private CheckBox MessagePageCheckBox;
		private CheckBox ShowBadConnectionsCheckBox;
		private CheckBox EnableAllChatCheckBox;
		private CheckBox ShowChatPopupCheckBox;
		private CheckBox PlayChatSoundsCheckBox;
		private CheckBox ShowMainMapAutoCheckBox;
		private CheckBox ShowStationNamesCheckBox;
		private NumericUpDown CPMAvgPeriodNumericUpDown;
		private Label CPMAvgPeriodLabel;

		/// <summary>
		/// Builds the controls only; no settings are read.
		/// </summary>
		private ConfigMapViewForm()
		{
			InitializeComponent();
		}

		internal ConfigMapViewForm(MainForm UseForm)
		{
			InitializeComponent();

			MForm = UseForm;

			RestoreDefaultsButton.Visible = false;

			PlayAlertSoundCheckBox.Checked = MForm.GlobalProps.GetPlayRemoteAlertSound();

			ShowSimulatedCheckBox.Checked = MForm.GlobalProps.GetShowSimulatedStations();

			ShowStationNamesCheckBox.Checked = MForm.GlobalProps.GetShowStationNames();

			// Minimum and Maximum are set before Value because NumericUpDown.Value throws
			// ArgumentOutOfRangeException outside that range. For example, a stored 200 or 0
			// throws and falls back to 72.
			MaxHoursOnGraphNumericUpDown.Maximum = 72;
			MaxHoursOnGraphNumericUpDown.Minimum = 1;
			try { MaxHoursOnGraphNumericUpDown.Value = MForm.GlobalProps.GetMaxHoursOnGraph(); }
			catch { MaxHoursOnGraphNumericUpDown.Value = 72; }

			// The designer sets Minimum to 2, so a stored 0 or 1 throws and becomes 3.
			try { ConsecMinToAlertNumericUpDown.Value = MForm.GlobalProps.GetRemoteConsecutiveAlertHowMany(); }
			catch { ConsecMinToAlertNumericUpDown.Value = 3; }

			if (ConsecMinToAlertNumericUpDown.Value < 2)
			{ ConsecMinToAlertNumericUpDown.Value = 3; }

			// The range is 1 to 100000, so a stored 0 falls back to 100.
			try { AlertNumericUpDown.Value = MForm.GlobalProps.GetRemoteAlertLevel(); }
			catch { AlertNumericUpDown.Value = 100; }

			// The range is 1.1 to 100000, so a stored 1.0 throws and becomes 2.5. A NaN or huge
			// double fails the decimal cast, and the same catch handles it.
			try { AlertMultNumericUpDown.Value = (decimal)MForm.GlobalProps.GetRemoteAlertMultLevel(); }
			catch { AlertMultNumericUpDown.Value = new decimal(2.5); }

			// The range is 1 to 10, so a stored 12 throws and becomes 3.
			TrendingGraphsNumericUpDown.Maximum = 10;
			TrendingGraphsNumericUpDown.Minimum = 1;
			try { TrendingGraphsNumericUpDown.Value = MForm.GlobalProps.GetTrendingGraphsShown(); }
			catch { TrendingGraphsNumericUpDown.Value = 3; }

			// Only the designer's Minimum of 1 and the default Maximum of 100 apply, so a stored 0
			// becomes 3.
			try { CPMAvgPeriodNumericUpDown.Value = MForm.GlobalProps.GetCPMAveragePeriod(); }
			catch { CPMAvgPeriodNumericUpDown.Value = 3; }
			
			EnableAlertPopupCheckBox.Checked = MForm.GlobalProps.GetEnableRemoteAlertPopup();

			PlayChatSoundsCheckBox.Checked = MForm.GlobalProps.GetChatSoundIsEnabled();
			ShowChatPopupCheckBox.Checked = MForm.GlobalProps.GetChatPopupIsEnabled();
			EnableAllChatCheckBox.Checked = MForm.GlobalProps.GetEnableAllChat();

			MessagePageCheckBox.Checked = MForm.GlobalProps.GetCheckMessagesPage();

			ShowBadConnectionsCheckBox.Checked = MForm.GlobalProps.GetShowBadServerConnection();

			ShowMainMapAutoCheckBox.Checked = MForm.GlobalProps.GetShowMainMapAutomatically();

			String Guide = "On the Radiation Map, you can set a different Radiation Alert Level for " +
				"Remote Stations than the Alert Level you have set for your Local Station from the " +
				"Main Screen. By default, the Alert Level on the Radiation Map is 100 CPM, so if you " +
				"want to change that, just edit the box below.\r\n\r\nAlso, the program is designed " +
				"to issue a Remote Alert only after 2 consecutive minutes at the Alert Level for " +
				"that Remote Station. This will reduce the likelihood of false Alerts from a " +
				"momentary Radiation spike.";
			GuideTextBox.Text = Guide;
		}

		/// <summary>
		/// Every edit is discarded because no setter is called.
		/// </summary>
		private void ACancelButton_Click(object sender, System.EventArgs e)
		{ this.DialogResult = DialogResult.Cancel; this.Close(); }

		private void OKButton_Click(object sender, System.EventArgs e)
		{
			// The controls already hold every value inside its range. The int casts drop nothing,
			// since these boxes have no decimal places. Only the multiplier goes out as a double.
			MForm.GlobalProps.SetShowStationNames(ShowStationNamesCheckBox.Checked);
			MForm.GlobalProps.SetMaxHoursOnGraph((int)MaxHoursOnGraphNumericUpDown.Value);
			MForm.GlobalProps.SetRemoteConsecutiveAlertHowMany((int)ConsecMinToAlertNumericUpDown.Value);
			MForm.GlobalProps.SetRemoteAlertLevel((int)AlertNumericUpDown.Value);
			MForm.GlobalProps.SetRemoteAlertMultLevel((double)AlertMultNumericUpDown.Value);
			MForm.GlobalProps.SetPlayRemoteAlertSound(PlayAlertSoundCheckBox.Checked);
			MForm.GlobalProps.SetEnableRemoteAlertPopup(EnableAlertPopupCheckBox.Checked);
			MForm.GlobalProps.SetTrendingGraphsShown((int)TrendingGraphsNumericUpDown.Value);
			MForm.GlobalProps.SetCPMAveragePeriod((int)CPMAvgPeriodNumericUpDown.Value);
			MForm.GlobalProps.SetShowSimulatedStations(ShowSimulatedCheckBox.Checked);
			MForm.GlobalProps.SetChatSoundIsEnabled(PlayChatSoundsCheckBox.Checked);
			MForm.GlobalProps.SetChatPopupIsEnabled(ShowChatPopupCheckBox.Checked);
			MForm.GlobalProps.SetEnableAllChat(EnableAllChatCheckBox.Checked);
			MForm.GlobalProps.SetShowBadServerConnection(ShowBadConnectionsCheckBox.Checked);
			MForm.GlobalProps.SetCheckMessagesPage(MessagePageCheckBox.Checked);
			MForm.GlobalProps.SetShowMainMapAutomatically(ShowMainMapAutoCheckBox.Checked);

			// DialogResult is set before Close so that a ShowDialog caller receives OK.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void RestoreDefaultsButton_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("This isn't working yet.", "GeigerGraph", MessageBoxButtons.OK);
		}

		/// <summary>
		/// Select moves keyboard focus to the multiplier field, and the flag limits this to the
		/// first showing.
		/// </summary>
		private void ConfigMapViewForm_Shown(object sender, System.EventArgs e)
		{
			if (!this.FormShownOnce)
			{ FormShownOnce = true;
			AlertMultNumericUpDown.Select();
			}
		}

		/// <summary>
		/// The components container is released only on an explicit dispose, not from the finalizer
		/// path.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{ if (components != null) { components.Dispose(); } }
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The Minimum, Maximum and Value set here are only starting points, and the constructor
		/// overrides several of them. BeginInit and EndInit keep the numeric boxes from checking
		/// Value against their limits until all three properties are set.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigMapViewForm));
			this.BottomPanel = new System.Windows.Forms.Panel();
			this.RestoreDefaultsButton = new System.Windows.Forms.Button();
			this.ACancelButton = new System.Windows.Forms.Button();
			this.OKButton = new System.Windows.Forms.Button();
			this.GuideTextBox = new System.Windows.Forms.TextBox();
			this.AlertLevelGroupBox = new System.Windows.Forms.GroupBox();
			this.LesserOfLabel = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.ConsecMinToAlertLabel = new System.Windows.Forms.Label();
			this.ConsecMinToAlertNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.PlayAlertSoundCheckBox = new System.Windows.Forms.CheckBox();
			this.AlertMultNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.EnableAlertPopupCheckBox = new System.Windows.Forms.CheckBox();
			this.AlertNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.TrendingGraphsNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.TrendingGraphLabel = new System.Windows.Forms.Label();
			this.ShowSimulatedCheckBox = new System.Windows.Forms.CheckBox();
			this.HoursOnGraphLabel = new System.Windows.Forms.Label();
			this.MaxHoursOnGraphNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.MessagePageCheckBox = new System.Windows.Forms.CheckBox();
			this.ShowBadConnectionsCheckBox = new System.Windows.Forms.CheckBox();
			this.EnableAllChatCheckBox = new System.Windows.Forms.CheckBox();
			this.ShowChatPopupCheckBox = new System.Windows.Forms.CheckBox();
			this.PlayChatSoundsCheckBox = new System.Windows.Forms.CheckBox();
			this.ShowMainMapAutoCheckBox = new System.Windows.Forms.CheckBox();
			this.ShowStationNamesCheckBox = new System.Windows.Forms.CheckBox();
			this.CPMAvgPeriodNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.CPMAvgPeriodLabel = new System.Windows.Forms.Label();
			this.BottomPanel.SuspendLayout();
			this.AlertLevelGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ConsecMinToAlertNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AlertMultNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AlertNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TrendingGraphsNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MaxHoursOnGraphNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CPMAvgPeriodNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// BottomPanel
			// 
			this.BottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.BottomPanel.Controls.Add(this.RestoreDefaultsButton);
			this.BottomPanel.Controls.Add(this.ACancelButton);
			this.BottomPanel.Controls.Add(this.OKButton);
			this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomPanel.Location = new System.Drawing.Point(0, 381);
			this.BottomPanel.Name = "BottomPanel";
			this.BottomPanel.Size = new System.Drawing.Size(610, 40);
			this.BottomPanel.TabIndex = 17;
			// 
			// RestoreDefaultsButton
			// 
			this.RestoreDefaultsButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.RestoreDefaultsButton.Location = new System.Drawing.Point(418, 8);
			this.RestoreDefaultsButton.Name = "RestoreDefaultsButton";
			this.RestoreDefaultsButton.Size = new System.Drawing.Size(158, 26);
			this.RestoreDefaultsButton.TabIndex = 20;
			this.RestoreDefaultsButton.Text = "&Restore Defaults";
			this.RestoreDefaultsButton.UseVisualStyleBackColor = true;
			this.RestoreDefaultsButton.Click += new System.EventHandler(this.RestoreDefaultsButton_Click);
			// 
			// ACancelButton
			// 
			this.ACancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ACancelButton.Location = new System.Drawing.Point(94, 6);
			this.ACancelButton.Name = "ACancelButton";
			this.ACancelButton.Size = new System.Drawing.Size(75, 26);
			this.ACancelButton.TabIndex = 19;
			this.ACancelButton.Text = "&Cancel";
			this.ACancelButton.UseVisualStyleBackColor = true;
			this.ACancelButton.Click += new System.EventHandler(this.ACancelButton_Click);
			// 
			// OKButton
			// 
			this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.OKButton.Location = new System.Drawing.Point(6, 6);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 26);
			this.OKButton.TabIndex = 18;
			this.OKButton.Text = "&OK";
			this.OKButton.UseVisualStyleBackColor = true;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// GuideTextBox
			// 
			this.GuideTextBox.Location = new System.Drawing.Point(6, 8);
			this.GuideTextBox.Multiline = true;
			this.GuideTextBox.Name = "GuideTextBox";
			this.GuideTextBox.ReadOnly = true;
			this.GuideTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.GuideTextBox.Size = new System.Drawing.Size(596, 76);
			this.GuideTextBox.TabIndex = 21;
			// 
			// AlertLevelGroupBox
			// 
			this.AlertLevelGroupBox.BackColor = System.Drawing.Color.DarkGray;
			this.AlertLevelGroupBox.Controls.Add(this.LesserOfLabel);
			this.AlertLevelGroupBox.Controls.Add(this.label1);
			this.AlertLevelGroupBox.Controls.Add(this.label2);
			this.AlertLevelGroupBox.Controls.Add(this.ConsecMinToAlertLabel);
			this.AlertLevelGroupBox.Controls.Add(this.ConsecMinToAlertNumericUpDown);
			this.AlertLevelGroupBox.Controls.Add(this.PlayAlertSoundCheckBox);
			this.AlertLevelGroupBox.Controls.Add(this.AlertMultNumericUpDown);
			this.AlertLevelGroupBox.Controls.Add(this.EnableAlertPopupCheckBox);
			this.AlertLevelGroupBox.Controls.Add(this.AlertNumericUpDown);
			this.AlertLevelGroupBox.ForeColor = System.Drawing.Color.Black;
			this.AlertLevelGroupBox.Location = new System.Drawing.Point(6, 90);
			this.AlertLevelGroupBox.Name = "AlertLevelGroupBox";
			this.AlertLevelGroupBox.Size = new System.Drawing.Size(280, 190);
			this.AlertLevelGroupBox.TabIndex = 0;
			this.AlertLevelGroupBox.TabStop = false;
			this.AlertLevelGroupBox.Text = " Alert Level (for Remote Stations)  ";
			// 
			// LesserOfLabel
			// 
			this.LesserOfLabel.AutoSize = true;
			this.LesserOfLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.LesserOfLabel.Location = new System.Drawing.Point(8, 24);
			this.LesserOfLabel.Name = "LesserOfLabel";
			this.LesserOfLabel.Size = new System.Drawing.Size(74, 18);
			this.LesserOfLabel.TabIndex = 19;
			this.LesserOfLabel.Text = "Lesser of:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(24, 46);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(117, 18);
			this.label1.TabIndex = 18;
			this.label1.Text = "Multiple of Base:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(24, 74);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(110, 18);
			this.label2.TabIndex = 17;
			this.label2.Text = "Set CPM Level:";
			// 
			// ConsecMinToAlertLabel
			// 
			this.ConsecMinToAlertLabel.AutoSize = true;
			this.ConsecMinToAlertLabel.Location = new System.Drawing.Point(10, 102);
			this.ConsecMinToAlertLabel.Name = "ConsecMinToAlertLabel";
			this.ConsecMinToAlertLabel.Size = new System.Drawing.Size(200, 18);
			this.ConsecMinToAlertLabel.TabIndex = 14;
			this.ConsecMinToAlertLabel.Text = "Consecutive Minutes to Alert:";
			// 
			// ConsecMinToAlertNumericUpDown
			// 
			this.ConsecMinToAlertNumericUpDown.Location = new System.Drawing.Point(208, 100);
			this.ConsecMinToAlertNumericUpDown.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.ConsecMinToAlertNumericUpDown.Name = "ConsecMinToAlertNumericUpDown";
			this.ConsecMinToAlertNumericUpDown.Size = new System.Drawing.Size(60, 23);
			this.ConsecMinToAlertNumericUpDown.TabIndex = 3;
			this.ConsecMinToAlertNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			// 
			// PlayAlertSoundCheckBox
			// 
			this.PlayAlertSoundCheckBox.AutoSize = true;
			this.PlayAlertSoundCheckBox.Location = new System.Drawing.Point(12, 158);
			this.PlayAlertSoundCheckBox.Name = "PlayAlertSoundCheckBox";
			this.PlayAlertSoundCheckBox.Size = new System.Drawing.Size(138, 22);
			this.PlayAlertSoundCheckBox.TabIndex = 5;
			this.PlayAlertSoundCheckBox.Text = "Play Alert Sound";
			this.PlayAlertSoundCheckBox.UseVisualStyleBackColor = true;
			// 
			// AlertMultNumericUpDown
			// 
			this.AlertMultNumericUpDown.DecimalPlaces = 2;
			this.AlertMultNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.AlertMultNumericUpDown.Location = new System.Drawing.Point(142, 44);
			this.AlertMultNumericUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.AlertMultNumericUpDown.Minimum = new decimal(new int[] {
            11,
            0,
            0,
            65536});
			this.AlertMultNumericUpDown.Name = "AlertMultNumericUpDown";
			this.AlertMultNumericUpDown.Size = new System.Drawing.Size(68, 23);
			this.AlertMultNumericUpDown.TabIndex = 1;
			this.AlertMultNumericUpDown.Value = new decimal(new int[] {
            15,
            0,
            0,
            65536});
			// 
			// EnableAlertPopupCheckBox
			// 
			this.EnableAlertPopupCheckBox.AutoSize = true;
			this.EnableAlertPopupCheckBox.Location = new System.Drawing.Point(12, 130);
			this.EnableAlertPopupCheckBox.Name = "EnableAlertPopupCheckBox";
			this.EnableAlertPopupCheckBox.Size = new System.Drawing.Size(166, 22);
			this.EnableAlertPopupCheckBox.TabIndex = 4;
			this.EnableAlertPopupCheckBox.Text = "Enable Alert &Pop Up ";
			this.EnableAlertPopupCheckBox.UseVisualStyleBackColor = true;
			// 
			// AlertNumericUpDown
			// 
			this.AlertNumericUpDown.Location = new System.Drawing.Point(142, 70);
			this.AlertNumericUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.AlertNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.AlertNumericUpDown.Name = "AlertNumericUpDown";
			this.AlertNumericUpDown.Size = new System.Drawing.Size(68, 23);
			this.AlertNumericUpDown.TabIndex = 2;
			this.AlertNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// TrendingGraphsNumericUpDown
			// 
			this.TrendingGraphsNumericUpDown.Location = new System.Drawing.Point(248, 344);
			this.TrendingGraphsNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.TrendingGraphsNumericUpDown.Name = "TrendingGraphsNumericUpDown";
			this.TrendingGraphsNumericUpDown.Size = new System.Drawing.Size(62, 23);
			this.TrendingGraphsNumericUpDown.TabIndex = 8;
			this.TrendingGraphsNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// TrendingGraphLabel
			// 
			this.TrendingGraphLabel.AutoSize = true;
			this.TrendingGraphLabel.Location = new System.Drawing.Point(4, 346);
			this.TrendingGraphLabel.Name = "TrendingGraphLabel";
			this.TrendingGraphLabel.Size = new System.Drawing.Size(246, 18);
			this.TrendingGraphLabel.TabIndex = 16;
			this.TrendingGraphLabel.Text = "Number of Trending Graphs Shown:";
			// 
			// ShowSimulatedCheckBox
			// 
			this.ShowSimulatedCheckBox.AutoSize = true;
			this.ShowSimulatedCheckBox.Location = new System.Drawing.Point(296, 120);
			this.ShowSimulatedCheckBox.Name = "ShowSimulatedCheckBox";
			this.ShowSimulatedCheckBox.Size = new System.Drawing.Size(195, 22);
			this.ShowSimulatedCheckBox.TabIndex = 10;
			this.ShowSimulatedCheckBox.Text = "Show Simulated Stations";
			this.ShowSimulatedCheckBox.UseVisualStyleBackColor = true;
			// 
			// HoursOnGraphLabel
			// 
			this.HoursOnGraphLabel.AutoSize = true;
			this.HoursOnGraphLabel.Location = new System.Drawing.Point(4, 318);
			this.HoursOnGraphLabel.Name = "HoursOnGraphLabel";
			this.HoursOnGraphLabel.Size = new System.Drawing.Size(193, 18);
			this.HoursOnGraphLabel.TabIndex = 19;
			this.HoursOnGraphLabel.Text = "Show Max Hours on Graph:";
			// 
			// MaxHoursOnGraphNumericUpDown
			// 
			this.MaxHoursOnGraphNumericUpDown.Location = new System.Drawing.Point(222, 316);
			this.MaxHoursOnGraphNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.MaxHoursOnGraphNumericUpDown.Name = "MaxHoursOnGraphNumericUpDown";
			this.MaxHoursOnGraphNumericUpDown.Size = new System.Drawing.Size(62, 23);
			this.MaxHoursOnGraphNumericUpDown.TabIndex = 7;
			this.MaxHoursOnGraphNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// MessagePageCheckBox
			// 
			this.MessagePageCheckBox.AutoSize = true;
			this.MessagePageCheckBox.Location = new System.Drawing.Point(296, 274);
			this.MessagePageCheckBox.Name = "MessagePageCheckBox";
			this.MessagePageCheckBox.Size = new System.Drawing.Size(246, 22);
			this.MessagePageCheckBox.TabIndex = 15;
			this.MessagePageCheckBox.Text = "Check for new Messages on RN";
			this.MessagePageCheckBox.UseVisualStyleBackColor = true;
			// 
			// ShowBadConnectionsCheckBox
			// 
			this.ShowBadConnectionsCheckBox.AutoSize = true;
			this.ShowBadConnectionsCheckBox.Location = new System.Drawing.Point(296, 300);
			this.ShowBadConnectionsCheckBox.Name = "ShowBadConnectionsCheckBox";
			this.ShowBadConnectionsCheckBox.Size = new System.Drawing.Size(305, 22);
			this.ShowBadConnectionsCheckBox.TabIndex = 16;
			this.ShowBadConnectionsCheckBox.Text = "Show Bad Network Connections Warning";
			this.ShowBadConnectionsCheckBox.UseVisualStyleBackColor = true;
			// 
			// EnableAllChatCheckBox
			// 
			this.EnableAllChatCheckBox.AutoSize = true;
			this.EnableAllChatCheckBox.Location = new System.Drawing.Point(296, 186);
			this.EnableAllChatCheckBox.Name = "EnableAllChatCheckBox";
			this.EnableAllChatCheckBox.Size = new System.Drawing.Size(129, 22);
			this.EnableAllChatCheckBox.TabIndex = 12;
			this.EnableAllChatCheckBox.Text = "Enable All Chat";
			this.EnableAllChatCheckBox.UseVisualStyleBackColor = true;
			// 
			// ShowChatPopupCheckBox
			// 
			this.ShowChatPopupCheckBox.AutoSize = true;
			this.ShowChatPopupCheckBox.Location = new System.Drawing.Point(296, 238);
			this.ShowChatPopupCheckBox.Name = "ShowChatPopupCheckBox";
			this.ShowChatPopupCheckBox.Size = new System.Drawing.Size(150, 22);
			this.ShowChatPopupCheckBox.TabIndex = 14;
			this.ShowChatPopupCheckBox.Text = "Show Chat Popup";
			this.ShowChatPopupCheckBox.UseVisualStyleBackColor = true;
			// 
			// PlayChatSoundsCheckBox
			// 
			this.PlayChatSoundsCheckBox.AutoSize = true;
			this.PlayChatSoundsCheckBox.Location = new System.Drawing.Point(296, 212);
			this.PlayChatSoundsCheckBox.Name = "PlayChatSoundsCheckBox";
			this.PlayChatSoundsCheckBox.Size = new System.Drawing.Size(148, 22);
			this.PlayChatSoundsCheckBox.TabIndex = 13;
			this.PlayChatSoundsCheckBox.Text = "Play Chat Sounds";
			this.PlayChatSoundsCheckBox.UseVisualStyleBackColor = true;
			// 
			// ShowMainMapAutoCheckBox
			// 
			this.ShowMainMapAutoCheckBox.AutoSize = true;
			this.ShowMainMapAutoCheckBox.Location = new System.Drawing.Point(296, 92);
			this.ShowMainMapAutoCheckBox.Name = "ShowMainMapAutoCheckBox";
			this.ShowMainMapAutoCheckBox.Size = new System.Drawing.Size(228, 22);
			this.ShowMainMapAutoCheckBox.TabIndex = 9;
			this.ShowMainMapAutoCheckBox.Text = "Show Main Map Automatically";
			this.ShowMainMapAutoCheckBox.UseVisualStyleBackColor = true;
			// 
			// ShowStationNamesCheckBox
			// 
			this.ShowStationNamesCheckBox.AutoSize = true;
			this.ShowStationNamesCheckBox.Location = new System.Drawing.Point(296, 148);
			this.ShowStationNamesCheckBox.Name = "ShowStationNamesCheckBox";
			this.ShowStationNamesCheckBox.Size = new System.Drawing.Size(170, 22);
			this.ShowStationNamesCheckBox.TabIndex = 11;
			this.ShowStationNamesCheckBox.Text = "Show Station Names";
			this.ShowStationNamesCheckBox.UseVisualStyleBackColor = true;
			// 
			// CPMAvgPeriodNumericUpDown
			// 
			this.CPMAvgPeriodNumericUpDown.Location = new System.Drawing.Point(222, 288);
			this.CPMAvgPeriodNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.CPMAvgPeriodNumericUpDown.Name = "CPMAvgPeriodNumericUpDown";
			this.CPMAvgPeriodNumericUpDown.Size = new System.Drawing.Size(62, 23);
			this.CPMAvgPeriodNumericUpDown.TabIndex = 6;
			this.CPMAvgPeriodNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// CPMAvgPeriodLabel
			// 
			this.CPMAvgPeriodLabel.AutoSize = true;
			this.CPMAvgPeriodLabel.Location = new System.Drawing.Point(4, 290);
			this.CPMAvgPeriodLabel.Name = "CPMAvgPeriodLabel";
			this.CPMAvgPeriodLabel.Size = new System.Drawing.Size(216, 18);
			this.CPMAvgPeriodLabel.TabIndex = 29;
			this.CPMAvgPeriodLabel.Text = "CPM Averaging Period for Map:";
			// 
			// ConfigMapViewForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(610, 421);
			this.Controls.Add(this.CPMAvgPeriodLabel);
			this.Controls.Add(this.CPMAvgPeriodNumericUpDown);
			this.Controls.Add(this.ShowStationNamesCheckBox);
			this.Controls.Add(this.ShowMainMapAutoCheckBox);
			this.Controls.Add(this.MessagePageCheckBox);
			this.Controls.Add(this.ShowBadConnectionsCheckBox);
			this.Controls.Add(this.EnableAllChatCheckBox);
			this.Controls.Add(this.ShowChatPopupCheckBox);
			this.Controls.Add(this.PlayChatSoundsCheckBox);
			this.Controls.Add(this.HoursOnGraphLabel);
			this.Controls.Add(this.MaxHoursOnGraphNumericUpDown);
			this.Controls.Add(this.ShowSimulatedCheckBox);
			this.Controls.Add(this.TrendingGraphLabel);
			this.Controls.Add(this.TrendingGraphsNumericUpDown);
			this.Controls.Add(this.AlertLevelGroupBox);
			this.Controls.Add(this.GuideTextBox);
			this.Controls.Add(this.BottomPanel);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ConfigMapViewForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Radiation Network Options";
			this.Shown += new System.EventHandler(this.ConfigMapViewForm_Shown);
			this.BottomPanel.ResumeLayout(false);
			this.AlertLevelGroupBox.ResumeLayout(false);
			this.AlertLevelGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ConsecMinToAlertNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AlertMultNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AlertNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TrendingGraphsNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MaxHoursOnGraphNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CPMAvgPeriodNumericUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
