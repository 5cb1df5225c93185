/*
 * Lets the user edit the options of one station through a fixed dialog. The constructor copies the
 * station's current values into the controls, clamping or replacing any that are out of range. OK
 * writes every control back into that same station object, saves the main form's station list and
 * closes the form. Cancel closes without writing anything. The alert-customizing checkbox has
 * AutoCheck turned off, so its own click handler flips it and enables or disables the alert
 * controls that depend on it.
 */
namespace TelvoTor
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    public class StationOptionsForm : Form
    {
        /// <summary>
        /// Owning main form, used only to reach its Stations list when the OK handler saves.
        /// </summary>
        private MainForm MForm = default(MainForm);

        /// <summary>
        /// Station being edited. The constructor reads from it and the OK handler writes straight
        /// into this object, so changes are applied before the save.
        /// </summary>
        private CysaNiaStation Station = default(CysaNiaStation);

        /// <summary>
        /// Makes the focus change in the Shown handler happen only the first time the form is
        /// shown.
        /// </summary>
        private Boolean ShownOnce = false;


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        // Set default for form with none specified.
        private StationOptionsForm()
        {
            InitializeComponent();
        }



        // Constructor with set params.
        internal StationOptionsForm(MainForm UseForm, CysaNiaStation UseStation)
        {
            InitializeComponent();
            MForm = UseForm;
            Station = UseStation;
            // Both the title and the group caption come from the station name.
            this.Text = Station.GetStationName() + " Options";
            AlertLevelGroupBox.Text = " Customize Alerts for " + Station.GetStationName() + " Only ";                        


            // REM Set the checkbox for disalled station
            DisallowStationCheckBox.Checked = ! (Station.GetAllowed());

            // Max Hours on Graph
            MaxHoursOnGraphComboBox.Items.Add("Use Global Option");
            // Values above 72 are capped, so a stored 100 shows as 72. Values below 1, such as 0
            // or -1, show the "Use Global Option" entry instead of a number.
            int iLongestGraphSize = Station.GetOptionMaxHoursOnGraph();
            if (iLongestGraphSize > 72)
            {
                iLongestGraphSize = 72;
            }
            if (iLongestGraphSize < 1)
            {
                // REM Allow Station to use global value.
                MaxHoursOnGraphComboBox.Text = "Use Global Option";
            }
            else
            {
                // The combo box is editable, so a number that is not in Items can still be shown
                // as its text.
                MaxHoursOnGraphComboBox.Text = iLongestGraphSize.ToString();
            }

            // Enable Alerts
            EnableAlertsCheckBox.Checked = Station.GetOptionEnableAlerts();

            // Enable CPM Data
            EnableCPMCheckBox.Checked = Station.GetOptionEnableCPMData();

            // Enable Chat
            EnableChatCheckBox.Checked = Station.GetOptionEnableChat();

            // Check for Series checkboxes
            SeriesOneMinuteCheckBox.Checked = Station.GetShowOneMinSeries();
            SeriesTenMinuteCheckBox.Checked = Station.GetShow10MinSeries();
            SeriesOneHourCheckBox.Checked = Station.GetShow1HrSeries();

            // Enable Alert Options
            EnableAlertOptionsCheckBox.Checked = Station.GetEnableAlertOptionsForThisStation();
            // Play Alert Sound
            PlayAlertSoundCheckBox.Checked = Station.GetOptionPlayAlertSound();
            EnableAlertPopupCheckBox.Checked = Station.GetOptionEnableAlertPopup();

            // Alert Options
            int iTemp = Station.GetOptionAlertCPMLevel();
            // A value below the control's Minimum is replaced with 100. NumericUpDown.Value throws
            // if it is given a value outside Minimum..Maximum, so the catch also resets values
            // above Maximum to 100.
            if (iTemp < this.AlertNumericUpDown.Minimum)
            {
                iTemp = 100;
            }
            try
            {
                AlertNumericUpDown.Value = iTemp;
            }
            catch
            {
                AlertNumericUpDown.Value = 100;
            }
            // Multiple
            double dTemp = Station.GetOptionAlertMultipleLevel();
            // Same pattern as the CPM level, with a fallback of 2.5. The cast to Decimal can also
            // throw for values a decimal cannot hold, and the catch covers that.
            if (dTemp < (Double)this.AlertMultNumericUpDown.Minimum)
            {
                dTemp = 2.5;
            }
            try
            {
                AlertMultNumericUpDown.Value = (Decimal)dTemp;
            }
            catch
            {
                // Most likely out of range
                AlertMultNumericUpDown.Value = (Decimal)2.5;
            }

            // Consec mins
            iTemp = Station.GetOptionConsecMinToAlert();
            // Values below the control's Minimum become 3. Because no Maximum is set here, the
            // control keeps the NumericUpDown default of 100, and anything above it falls into the
            // catch.
            if (iTemp < this.ConsecMinToAlertNumericUpDown.Minimum)
            {
                iTemp = 3;
            }
            try
            {
                ConsecMinToAlertNumericUpDown.Value = iTemp;
            }
            catch
            {
                ConsecMinToAlertNumericUpDown.Value = 3;
            }

            // Enable/Disable the three boxes based on the alert CHECKBOX 
            if (EnableAlertOptionsCheckBox.Checked)
            {
                ConsecMinToAlertNumericUpDown.Enabled = true;
                AlertMultNumericUpDown.Enabled = true;
                AlertNumericUpDown.Enabled = true;
            }
            else
            {
                ConsecMinToAlertNumericUpDown.Enabled = false;
                AlertMultNumericUpDown.Enabled = false;
                AlertNumericUpDown.Enabled = false;
            }

            String strGuideText = "Notice how you can customize an Alert level for a particular Remote station. For instance, if one was constantly alerting because it was near Fukushima, you might want to up its Alert level, or even Disable Alerts from that station.\r\n\r\nYou can also disable Chat from a particular station if you don't like what you are reading.";
            GuideTextBox.Text = strGuideText;

        }



        /// <summary>
        /// Copies every control back into Station, saves the station list through MForm and closes
        /// the form.
        /// </summary>
        private void OKButton_Click( object sender, EventArgs e)
        {
            // REM Actually modify Station info.

            //Allowed
            Station.SetAllowed(!this.DisallowStationCheckBox.Checked);
            //Max Hours on graph
            int iThisStationsMaxHoursOnGraph = -1;
            // A non-numeric text, such as the "Use Global Option" entry, makes Parse throw and
            // maps to -1. Examples: "48" stays 48, "100" becomes 72 and "0" becomes -1.
            try
            {
                iThisStationsMaxHoursOnGraph = Int32.Parse(MaxHoursOnGraphComboBox.Text);
            }
            catch ( Exception)
            {
                // REM was not parsable -- use global.
                iThisStationsMaxHoursOnGraph = -1;
            }
            if (iThisStationsMaxHoursOnGraph < 1)
            {
                iThisStationsMaxHoursOnGraph = -1;
            }
            if (iThisStationsMaxHoursOnGraph > 72)
            {
                iThisStationsMaxHoursOnGraph = 72;
            }
            Station.SetOptionMaxHoursOnGraph(iThisStationsMaxHoursOnGraph);

            // The three numeric values and the sound flag are written only while customizing is
            // checked; otherwise the station keeps its earlier values. The flags below are written
            // in every case.
            if (EnableAlertOptionsCheckBox.Checked)
            {
                Station.SetOptionAlertCPMLevel((int)AlertNumericUpDown.Value);
                Station.SetOptionAlertMultipleLevel((Double)AlertMultNumericUpDown.Value);
                Station.SetOptionConsecMinToAlert((int)ConsecMinToAlertNumericUpDown.Value);
                Station.SetOptionPlayAlertSound(PlayAlertSoundCheckBox.Checked);
            }

            // These flags, including the pop-up flag, are written whatever the state of the
            // customize checkbox.
            Station.SetOptionEnableAlerts(EnableAlertsCheckBox.Checked);
            Station.SetEnableAlertOptionsForThisStation(EnableAlertOptionsCheckBox.Checked);
            Station.SetOptionEnableAlertPopup(EnableAlertPopupCheckBox.Checked);
            Station.SetOptionEnableCPMData(EnableCPMCheckBox.Checked); 
            Station.SetOptionEnableChat(EnableChatCheckBox.Checked);

            Station.SetShowOneMinSeries(SeriesOneMinuteCheckBox.Checked);
            Station.SetShow10MinSeries(SeriesTenMinuteCheckBox.Checked);
            Station.SetShow1HrSeries(SeriesOneHourCheckBox.Checked);


            // REM save edits to file.
            MForm.Stations.SaveToFile("");
            Close();
        }


        /// <summary>
        /// Nothing is written to Station, so any edits made in the controls are discarded.
        /// </summary>
        private void ACancelButton_Click(object sender, EventArgs e)
        {
            // REM Do nothing, just close.
            Close();
        }


        private void DisallowButton_Click(object sender, EventArgs e)
        {
            MForm.Stations.SetAllowedByName(Station.GetStationName(), false);
            Close();
        }


        /// <summary>
        /// Because AutoCheck is off, clicking does not change Checked by itself. This handler
        /// inverts it and, in step with it, enables or disables the five alert controls. Without
        /// the assignments here the box would never change state.
        /// </summary>
        private void EnableAlertOptionsCheckBox_Click(object sender, EventArgs e)
        {
            // REM This is a "mod 2" type of Checkbox.
            if (EnableAlertOptionsCheckBox.Checked)
            {
                EnableAlertOptionsCheckBox.Checked = false;

                // REM Set the color for the components adjusted by this checkbox.
                ConsecMinToAlertNumericUpDown.Enabled = false;
                AlertMultNumericUpDown.Enabled = false;
                AlertNumericUpDown.Enabled = false;
                PlayAlertSoundCheckBox.Enabled = false;
                this.EnableAlertPopupCheckBox.Enabled = false;

            }
            else
            {
                EnableAlertOptionsCheckBox.Checked = true;

                // REM Set the color for the components adjusted by this checkbox.
                ConsecMinToAlertNumericUpDown.Enabled = true;
                AlertMultNumericUpDown.Enabled = true;
                AlertNumericUpDown.Enabled = true;
                PlayAlertSoundCheckBox.Enabled = true;
                this.EnableAlertPopupCheckBox.Enabled = true;

            }
        }


        /// <summary>
        /// Resets only the controls; Station is changed only if OK is pressed afterwards. The
        /// values 100, 2.5 and 3 match the fallbacks the constructor uses. The pop-up checkbox and
        /// the Enabled state of the two alert checkboxes are left as they are.
        /// </summary>
        private void RestoreDefaultsButton_Click(object sender, EventArgs e)
        {
            EnableAlertOptionsCheckBox.Checked = true;
            PlayAlertSoundCheckBox.Checked = true;
            // REM Default values for alert settings
            AlertNumericUpDown.Value = (Decimal)100;
            AlertMultNumericUpDown.Value = (Decimal)2.5;
            ConsecMinToAlertNumericUpDown.Value = (Decimal)3;

            // REM Set the color for the components adjusted by this checkbox.
            ConsecMinToAlertNumericUpDown.Enabled = true;
            AlertMultNumericUpDown.Enabled = true;
            AlertNumericUpDown.Enabled = true;
        }


        /// <summary>
        /// On first display, focus starts on the Cancel button rather than on the first control in
        /// tab order.
        /// </summary>
        private void StationOptionsForm_Shown(object sender, EventArgs e)
        {
            if (!ShownOnce)
            {
                ShownOnce = true;
                ACancelButton.Select();
            }
        }


        /// <summary> Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only when called with disposing true,
            // then lets Form release its own resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Windows Forms Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StationOptionsForm));
            this.BottomPanel = new System.Windows.Forms.Panel();
            this.ACancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.GuideTextBox = new System.Windows.Forms.TextBox();
            this.AlertLevelGroupBox = new System.Windows.Forms.GroupBox();
            this.RestoreDefaultsButton = new System.Windows.Forms.Button();
            this.LesserOfLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.EnableAlertOptionsCheckBox = new System.Windows.Forms.CheckBox();
            this.AlertMultNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.AlertNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.ConsecMinToAlertLabel = new System.Windows.Forms.Label();
            this.ConsecMinToAlertNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.PlayAlertSoundCheckBox = new System.Windows.Forms.CheckBox();
            this.EnableAlertPopupCheckBox = new System.Windows.Forms.CheckBox();
            this.EnableAlertsCheckBox = new System.Windows.Forms.CheckBox();
            this.EnableCPMCheckBox = new System.Windows.Forms.CheckBox();
            this.EnableChatCheckBox = new System.Windows.Forms.CheckBox();
            this.LineSeriesGroupBox = new System.Windows.Forms.GroupBox();
            this.SeriesOneHourCheckBox = new System.Windows.Forms.CheckBox();
            this.SeriesTenMinuteCheckBox = new System.Windows.Forms.CheckBox();
            this.SeriesOneMinuteCheckBox = new System.Windows.Forms.CheckBox();
            this.DisallowStationCheckBox = new System.Windows.Forms.CheckBox();
            this.MaxHoursLabel = new System.Windows.Forms.Label();
            this.MaxHoursOnGraphComboBox = new System.Windows.Forms.ComboBox();
            this.BottomPanel.SuspendLayout();
            this.AlertLevelGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AlertMultNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConsecMinToAlertNumericUpDown)).BeginInit();
            this.LineSeriesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // BottomPanel
            // 
            this.BottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BottomPanel.Controls.Add(this.ACancelButton);
            this.BottomPanel.Controls.Add(this.OKButton);
            this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomPanel.Location = new System.Drawing.Point(0, 483);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new System.Drawing.Size(619, 36);
            this.BottomPanel.TabIndex = 19;
            // 
            // ACancelButton
            // 
            this.ACancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ACancelButton.Location = new System.Drawing.Point(86, 4);
            this.ACancelButton.Name = "ACancelButton";
            this.ACancelButton.Size = new System.Drawing.Size(75, 26);
            this.ACancelButton.TabIndex = 21;
            this.ACancelButton.Text = "Ca&ncel";
            this.ACancelButton.UseVisualStyleBackColor = true;
            this.ACancelButton.Click += new System.EventHandler(this.ACancelButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OKButton.Location = new System.Drawing.Point(4, 4);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 26);
            this.OKButton.TabIndex = 20;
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
            this.GuideTextBox.Size = new System.Drawing.Size(606, 108);
            this.GuideTextBox.TabIndex = 1;
            this.GuideTextBox.TabStop = false;
            // 
            // AlertLevelGroupBox
            // 
            this.AlertLevelGroupBox.BackColor = System.Drawing.Color.DarkGray;
            this.AlertLevelGroupBox.Controls.Add(this.RestoreDefaultsButton);
            this.AlertLevelGroupBox.Controls.Add(this.LesserOfLabel);
            this.AlertLevelGroupBox.Controls.Add(this.label1);
            this.AlertLevelGroupBox.Controls.Add(this.label2);
            this.AlertLevelGroupBox.Controls.Add(this.EnableAlertOptionsCheckBox);
            this.AlertLevelGroupBox.Controls.Add(this.AlertMultNumericUpDown);
            this.AlertLevelGroupBox.Controls.Add(this.AlertNumericUpDown);
            this.AlertLevelGroupBox.Controls.Add(this.ConsecMinToAlertLabel);
            this.AlertLevelGroupBox.Controls.Add(this.ConsecMinToAlertNumericUpDown);
            this.AlertLevelGroupBox.Controls.Add(this.PlayAlertSoundCheckBox);
            this.AlertLevelGroupBox.Controls.Add(this.EnableAlertPopupCheckBox);
            this.AlertLevelGroupBox.ForeColor = System.Drawing.Color.Black;
            this.AlertLevelGroupBox.Location = new System.Drawing.Point(8, 126);
            this.AlertLevelGroupBox.Name = "AlertLevelGroupBox";
            this.AlertLevelGroupBox.Size = new System.Drawing.Size(310, 254);
            this.AlertLevelGroupBox.TabIndex = 2;
            this.AlertLevelGroupBox.TabStop = false;
            this.AlertLevelGroupBox.Text = " Alert Level for This Statio ";
            // 
            // RestoreDefaultsButton
            // 
            this.RestoreDefaultsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RestoreDefaultsButton.Location = new System.Drawing.Point(8, 218);
            this.RestoreDefaultsButton.Name = "RestoreDefaultsButton";
            this.RestoreDefaultsButton.Size = new System.Drawing.Size(162, 26);
            this.RestoreDefaultsButton.TabIndex = 9;
            this.RestoreDefaultsButton.Text = "Restore Defaults";
            this.RestoreDefaultsButton.UseVisualStyleBackColor = true;
            this.RestoreDefaultsButton.Click += new System.EventHandler(this.RestoreDefaultsButton_Click);
            // 
            // LesserOfLabel
            // 
            this.LesserOfLabel.AutoSize = true;
            this.LesserOfLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.LesserOfLabel.Location = new System.Drawing.Point(10, 54);
            this.LesserOfLabel.Name = "LesserOfLabel";
            this.LesserOfLabel.Size = new System.Drawing.Size(74, 18);
            this.LesserOfLabel.TabIndex = 28;
            this.LesserOfLabel.Text = "Lesser of:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(26, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(117, 18);
            this.label1.TabIndex = 27;
            this.label1.Text = "Multiple of Base:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(26, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 18);
            this.label2.TabIndex = 26;
            this.label2.Text = "Set CPM Level:";
            // 
            // EnableAlertOptionsCheckBox
            // 
            this.EnableAlertOptionsCheckBox.AutoCheck = false;
            this.EnableAlertOptionsCheckBox.AutoSize = true;
            this.EnableAlertOptionsCheckBox.Location = new System.Drawing.Point(10, 26);
            this.EnableAlertOptionsCheckBox.Name = "EnableAlertOptionsCheckBox";
            this.EnableAlertOptionsCheckBox.Size = new System.Drawing.Size(290, 22);
            this.EnableAlertOptionsCheckBox.TabIndex = 3;
            this.EnableAlertOptionsCheckBox.Text = "Customize Alert Options for this Station";
            this.EnableAlertOptionsCheckBox.UseVisualStyleBackColor = true;
            this.EnableAlertOptionsCheckBox.Click += new System.EventHandler(this.EnableAlertOptionsCheckBox_Click);
            // 
            // AlertMultNumericUpDown
            // 
            this.AlertMultNumericUpDown.DecimalPlaces = 2;
            this.AlertMultNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.AlertMultNumericUpDown.Location = new System.Drawing.Point(148, 74);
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
            this.AlertMultNumericUpDown.TabIndex = 4;
            this.AlertMultNumericUpDown.Value = new decimal(new int[] {
            15,
            0,
            0,
            65536});
            // 
            // AlertNumericUpDown
            // 
            this.AlertNumericUpDown.Location = new System.Drawing.Point(148, 102);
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
            this.AlertNumericUpDown.TabIndex = 5;
            this.AlertNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ConsecMinToAlertLabel
            // 
            this.ConsecMinToAlertLabel.AutoSize = true;
            this.ConsecMinToAlertLabel.Location = new System.Drawing.Point(10, 136);
            this.ConsecMinToAlertLabel.Name = "ConsecMinToAlertLabel";
            this.ConsecMinToAlertLabel.Size = new System.Drawing.Size(200, 18);
            this.ConsecMinToAlertLabel.TabIndex = 18;
            this.ConsecMinToAlertLabel.Text = "Consecutive Minutes to Alert:";
            // 
            // ConsecMinToAlertNumericUpDown
            // 
            this.ConsecMinToAlertNumericUpDown.Location = new System.Drawing.Point(208, 134);
            this.ConsecMinToAlertNumericUpDown.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.ConsecMinToAlertNumericUpDown.Name = "ConsecMinToAlertNumericUpDown";
            this.ConsecMinToAlertNumericUpDown.Size = new System.Drawing.Size(60, 23);
            this.ConsecMinToAlertNumericUpDown.TabIndex = 6;
            this.ConsecMinToAlertNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // PlayAlertSoundCheckBox
            // 
            this.PlayAlertSoundCheckBox.AutoSize = true;
            this.PlayAlertSoundCheckBox.Location = new System.Drawing.Point(10, 190);
            this.PlayAlertSoundCheckBox.Name = "PlayAlertSoundCheckBox";
            this.PlayAlertSoundCheckBox.Size = new System.Drawing.Size(138, 22);
            this.PlayAlertSoundCheckBox.TabIndex = 8;
            this.PlayAlertSoundCheckBox.Text = "Play Alert Sound";
            this.PlayAlertSoundCheckBox.UseVisualStyleBackColor = true;
            // 
            // EnableAlertPopupCheckBox
            // 
            this.EnableAlertPopupCheckBox.AutoSize = true;
            this.EnableAlertPopupCheckBox.Location = new System.Drawing.Point(10, 162);
            this.EnableAlertPopupCheckBox.Name = "EnableAlertPopupCheckBox";
            this.EnableAlertPopupCheckBox.Size = new System.Drawing.Size(166, 22);
            this.EnableAlertPopupCheckBox.TabIndex = 7;
            this.EnableAlertPopupCheckBox.Text = "Enable Alert &Pop Up ";
            this.EnableAlertPopupCheckBox.UseVisualStyleBackColor = true;
            // 
            // EnableAlertsCheckBox
            // 
            this.EnableAlertsCheckBox.AutoSize = true;
            this.EnableAlertsCheckBox.Location = new System.Drawing.Point(6, 390);
            this.EnableAlertsCheckBox.Name = "EnableAlertsCheckBox";
            this.EnableAlertsCheckBox.Size = new System.Drawing.Size(233, 22);
            this.EnableAlertsCheckBox.TabIndex = 10;
            this.EnableAlertsCheckBox.Text = "Enable Alerts From this Station";
            this.EnableAlertsCheckBox.UseVisualStyleBackColor = true;
            // 
            // EnableCPMCheckBox
            // 
            this.EnableCPMCheckBox.AutoSize = true;
            this.EnableCPMCheckBox.Location = new System.Drawing.Point(6, 420);
            this.EnableCPMCheckBox.Name = "EnableCPMCheckBox";
            this.EnableCPMCheckBox.Size = new System.Drawing.Size(271, 22);
            this.EnableCPMCheckBox.TabIndex = 11;
            this.EnableCPMCheckBox.Text = "Enable Count Data From this Station";
            this.EnableCPMCheckBox.UseVisualStyleBackColor = true;
            // 
            // EnableChatCheckBox
            // 
            this.EnableChatCheckBox.AutoSize = true;
            this.EnableChatCheckBox.Location = new System.Drawing.Point(6, 452);
            this.EnableChatCheckBox.Name = "EnableChatCheckBox";
            this.EnableChatCheckBox.Size = new System.Drawing.Size(227, 22);
            this.EnableChatCheckBox.TabIndex = 12;
            this.EnableChatCheckBox.Text = "Enable Chat From this Station";
            this.EnableChatCheckBox.UseVisualStyleBackColor = true;
            // 
            // LineSeriesGroupBox
            // 
            this.LineSeriesGroupBox.Controls.Add(this.SeriesOneHourCheckBox);
            this.LineSeriesGroupBox.Controls.Add(this.SeriesTenMinuteCheckBox);
            this.LineSeriesGroupBox.Controls.Add(this.SeriesOneMinuteCheckBox);
            this.LineSeriesGroupBox.Location = new System.Drawing.Point(332, 126);
            this.LineSeriesGroupBox.Name = "LineSeriesGroupBox";
            this.LineSeriesGroupBox.Size = new System.Drawing.Size(280, 126);
            this.LineSeriesGroupBox.TabIndex = 13;
            this.LineSeriesGroupBox.TabStop = false;
            this.LineSeriesGroupBox.Text = " Show Series ";
            // 
            // SeriesOneHourCheckBox
            // 
            this.SeriesOneHourCheckBox.Location = new System.Drawing.Point(12, 90);
            this.SeriesOneHourCheckBox.Name = "SeriesOneHourCheckBox";
            this.SeriesOneHourCheckBox.Size = new System.Drawing.Size(206, 24);
            this.SeriesOneHourCheckBox.TabIndex = 16;
            this.SeriesOneHourCheckBox.Text = "Every One &Hour";
            this.SeriesOneHourCheckBox.UseVisualStyleBackColor = true;
            // 
            // SeriesTenMinuteCheckBox
            // 
            this.SeriesTenMinuteCheckBox.Location = new System.Drawing.Point(12, 60);
            this.SeriesTenMinuteCheckBox.Name = "SeriesTenMinuteCheckBox";
            this.SeriesTenMinuteCheckBox.Size = new System.Drawing.Size(188, 24);
            this.SeriesTenMinuteCheckBox.TabIndex = 15;
            this.SeriesTenMinuteCheckBox.Text = "Every 10 Mi&nutes";
            this.SeriesTenMinuteCheckBox.UseVisualStyleBackColor = true;
            // 
            // SeriesOneMinuteCheckBox
            // 
            this.SeriesOneMinuteCheckBox.Location = new System.Drawing.Point(12, 28);
            this.SeriesOneMinuteCheckBox.Name = "SeriesOneMinuteCheckBox";
            this.SeriesOneMinuteCheckBox.Size = new System.Drawing.Size(176, 24);
            this.SeriesOneMinuteCheckBox.TabIndex = 14;
            this.SeriesOneMinuteCheckBox.Text = "Every 1 &Minute";
            this.SeriesOneMinuteCheckBox.UseVisualStyleBackColor = true;
            // 
            // DisallowStationCheckBox
            // 
            this.DisallowStationCheckBox.AutoSize = true;
            this.DisallowStationCheckBox.Location = new System.Drawing.Point(310, 454);
            this.DisallowStationCheckBox.Name = "DisallowStationCheckBox";
            this.DisallowStationCheckBox.Size = new System.Drawing.Size(168, 22);
            this.DisallowStationCheckBox.TabIndex = 18;
            this.DisallowStationCheckBox.Text = "Disallow This Station";
            this.DisallowStationCheckBox.UseVisualStyleBackColor = true;
            // 
            // MaxHoursLabel
            // 
            this.MaxHoursLabel.AutoSize = true;
            this.MaxHoursLabel.Location = new System.Drawing.Point(324, 262);
            this.MaxHoursLabel.Name = "MaxHoursLabel";
            this.MaxHoursLabel.Size = new System.Drawing.Size(244, 18);
            this.MaxHoursLabel.TabIndex = 23;
            this.MaxHoursLabel.Text = "Max Hours on graph for this station:";
            // 
            // MaxHoursOnGraphComboBox
            // 
            this.MaxHoursOnGraphComboBox.FormattingEnabled = true;
            this.MaxHoursOnGraphComboBox.Location = new System.Drawing.Point(324, 286);
            this.MaxHoursOnGraphComboBox.Name = "MaxHoursOnGraphComboBox";
            this.MaxHoursOnGraphComboBox.Size = new System.Drawing.Size(284, 25);
            this.MaxHoursOnGraphComboBox.TabIndex = 17;
            // 
            // StationOptionsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(619, 519);
            this.Controls.Add(this.MaxHoursOnGraphComboBox);
            this.Controls.Add(this.MaxHoursLabel);
            this.Controls.Add(this.DisallowStationCheckBox);
            this.Controls.Add(this.LineSeriesGroupBox);
            this.Controls.Add(this.EnableChatCheckBox);
            this.Controls.Add(this.EnableCPMCheckBox);
            this.Controls.Add(this.EnableAlertsCheckBox);
            this.Controls.Add(this.AlertLevelGroupBox);
            this.Controls.Add(this.GuideTextBox);
            this.Controls.Add(this.BottomPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "StationOptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GeigerGraph";
            this.Shown += new System.EventHandler(this.StationOptionsForm_Shown);
            this.BottomPanel.ResumeLayout(false);
            this.AlertLevelGroupBox.ResumeLayout(false);
            this.AlertLevelGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AlertMultNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConsecMinToAlertNumericUpDown)).EndInit();
            this.LineSeriesGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel BottomPanel;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.TextBox GuideTextBox;
        private System.Windows.Forms.Button ACancelButton;
        private System.Windows.Forms.GroupBox AlertLevelGroupBox;
        private System.Windows.Forms.Label ConsecMinToAlertLabel;
        private System.Windows.Forms.NumericUpDown ConsecMinToAlertNumericUpDown;
        private System.Windows.Forms.CheckBox PlayAlertSoundCheckBox;
        private System.Windows.Forms.CheckBox EnableAlertPopupCheckBox;
        private System.Windows.Forms.NumericUpDown AlertMultNumericUpDown;
        private System.Windows.Forms.NumericUpDown AlertNumericUpDown;
        /// <summary>
        /// AutoCheck is off for this box, so its Checked value changes only through code such as
        /// its click handler or Restore Defaults.
        /// </summary>
        private System.Windows.Forms.CheckBox EnableAlertOptionsCheckBox;
        private System.Windows.Forms.CheckBox EnableAlertsCheckBox;
        private System.Windows.Forms.CheckBox EnableCPMCheckBox;
        private System.Windows.Forms.CheckBox EnableChatCheckBox;
        private System.Windows.Forms.Label LesserOfLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox LineSeriesGroupBox;
        private System.Windows.Forms.CheckBox SeriesOneHourCheckBox;
        private System.Windows.Forms.CheckBox SeriesTenMinuteCheckBox;
        private System.Windows.Forms.CheckBox SeriesOneMinuteCheckBox;
        private System.Windows.Forms.Button RestoreDefaultsButton;
        private System.Windows.Forms.CheckBox DisallowStationCheckBox;
        private System.Windows.Forms.Label MaxHoursLabel;
        /// <summary>
        /// Editable drop-down, so the user can type any text. The OK handler parses that text and
        /// falls back to -1 when it is not a number.
        /// </summary>
        private System.Windows.Forms.ComboBox MaxHoursOnGraphComboBox;
    }
}
