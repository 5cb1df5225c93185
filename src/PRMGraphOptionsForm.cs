/*
 * Shows a dialog that loads the saved PRM graph label fields, series toggles and line depth from
 * MainForm's GlobalProps, lets the user edit them, and writes them back only when OK is pressed.
 * Both loading and saving go through the MainForm handed to the public constructor, so that form
 * must exist before this one is built. OK cleans each text field, stores all values and closes
 * with an OK result; Cancel closes without storing anything.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

// *****
// setup PRM graph options.
// *****
namespace TelvoTor
{
    public class PRMGraphOptionsForm : Form
    {
        #region private members

        private MainForm MForm;
        /// <summary>
        /// Guards the Shown handler so focus moves to the location box only on the first display.
        /// </summary>
        bool FormShownOnce;
        private IContainer components;
        private GroupBox LineSeriesGroupBox;
        private CheckBox SeriesOneHourCheckBox;
        private CheckBox SeriesTenMinuteCheckBox;
        private CheckBox SeriesOneMinuteCheckBox;
        private Button ACancelButton;
        private Button OKButton;
        private TextBox GuideTextBox;
        private Label PersonLoggingLabel;
        private Label LocationLabel;
        private Label AltitudeLabel;
        private TextBox PersonLoggingTextBox;
        private TextBox LocationTextBox;
        private TextBox AltitudeTextBox;
        private Label OtherCriteriaLabel;
        private TextBox OtherCriteriaTextBox;
        private Label GraphZValueLabel;
        private NumericUpDown GraphZValNumericUpDown;

        #endregion private members

        // *****
        // constructors
        // *****
        #region constructors

        private PRMGraphOptionsForm()
        {
            InitializeComponent();
        }

        public PRMGraphOptionsForm(MainForm UseForm)
        {
            // Must run before any control is touched, because it creates every control the
            // constructor fills in.
            InitializeComponent();

            MForm = UseForm;

            string s =
            "Further identify the Graph and Spreadsheet of your logged data by entering these fields, all of which are relevant to the radiation count readings generated.";
            GuideTextBox.Text = s;

            // show the previously saved graph options.
            PersonLoggingTextBox.Text = MForm.GlobalProps.GetPRMPersonLogging();
            if (PersonLoggingTextBox.Text == "") // was empty then reassign the last person monitoring value.
            {
                PersonLoggingTextBox.Text = MForm.GlobalProps.GetPersonMonitoring();
            }
            LocationTextBox.Text = MForm.GlobalProps.GetPRMLocation();
            AltitudeTextBox.Text = MForm.GlobalProps.GetPRMAltitude();
            OtherCriteriaTextBox.Text = MForm.GlobalProps.GetPRMOtherCriteria();

            SeriesOneMinuteCheckBox.Checked = MForm.GlobalProps.GetPRMGraphShow1Minute();
            SeriesTenMinuteCheckBox.Checked = MForm.GlobalProps.GetPRMGraphShow10Minute();
            SeriesOneHourCheckBox.Checked = MForm.GlobalProps.GetPRMGraphShow1Hour();

            // Assigning a Value outside the spin box's 1 to 20 range throws, so a bad stored depth
            // such as 0 or 25 falls back to 5 here.
            try
            { GraphZValNumericUpDown.Value = MForm.GlobalProps.GetPRMGraphZDepth(); }
            catch
            { GraphZValNumericUpDown.Value = 5; }
        }

        #endregion constructors


        // *****
        // save the entered graph options.
        // *****
        private void OKButton_Click(object sender, EventArgs e)
        {
            // Each field is cleaned with its own size argument: 100 for person and altitude, 1000
            // for location and 200 for other criteria.
            MForm.GlobalProps.SetPRMPersonLogging(Utility.GetCleanUnicodeString(PersonLoggingTextBox.Text, 100));
            MForm.GlobalProps.SetPRMLocation(Utility.GetCleanUnicodeString(LocationTextBox.Text, 1000));
            MForm.GlobalProps.SetPRMAltitude(Utility.GetCleanUnicodeString(AltitudeTextBox.Text, 100));
            MForm.GlobalProps.SetPRMOtherCriteria(Utility.GetCleanUnicodeString(OtherCriteriaTextBox.Text, 200));

            MForm.GlobalProps.SetPRMGraphShow1Minute(SeriesOneMinuteCheckBox.Checked);
            MForm.GlobalProps.SetPRMGraphShow10Minute(SeriesTenMinuteCheckBox.Checked);
            MForm.GlobalProps.SetPRMGraphShow1Hour(SeriesOneHourCheckBox.Checked);

            // The cast loses nothing, since the spin box shows no decimal places and holds only
            // whole values from 1 to 20.
            MForm.GlobalProps.SetPRMGraphZDepth((int)GraphZValNumericUpDown.Value);

            // Setting DialogResult lets a caller of ShowDialog tell a save from a cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        // *****
        // cancel clicked.
        // *****
        private void ACancelButton_Click(object sender, EventArgs e)
        {
            // Nothing has been written to GlobalProps at this point, so edits made in the form are
            // discarded.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        // *****
        // form first shown.
        // *****
        private void PRMGraphOptionsForm_Shown(object sender, EventArgs e)
        {
            if (FormShownOnce == false)
            {
                FormShownOnce = true;

                // select the location textbox.
                LocationTextBox.Select();
            }
        }

        // *****
        // clean up.
        // *****
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Sets the spin box limits of 1 to 20 that the constructor's fallback depends on, and
        /// wires the OK, Cancel and Shown handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PRMGraphOptionsForm));
            this.LineSeriesGroupBox = new System.Windows.Forms.GroupBox();
            this.SeriesOneHourCheckBox = new System.Windows.Forms.CheckBox();
            this.SeriesTenMinuteCheckBox = new System.Windows.Forms.CheckBox();
            this.SeriesOneMinuteCheckBox = new System.Windows.Forms.CheckBox();
            this.ACancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.GuideTextBox = new System.Windows.Forms.TextBox();
            this.PersonLoggingLabel = new System.Windows.Forms.Label();
            this.LocationLabel = new System.Windows.Forms.Label();
            this.AltitudeLabel = new System.Windows.Forms.Label();
            this.PersonLoggingTextBox = new System.Windows.Forms.TextBox();
            this.LocationTextBox = new System.Windows.Forms.TextBox();
            this.AltitudeTextBox = new System.Windows.Forms.TextBox();
            this.OtherCriteriaLabel = new System.Windows.Forms.Label();
            this.OtherCriteriaTextBox = new System.Windows.Forms.TextBox();
            this.GraphZValueLabel = new System.Windows.Forms.Label();
            this.GraphZValNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.LineSeriesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GraphZValNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // LineSeriesGroupBox
            // 
            this.LineSeriesGroupBox.Controls.Add(this.SeriesOneHourCheckBox);
            this.LineSeriesGroupBox.Controls.Add(this.SeriesTenMinuteCheckBox);
            this.LineSeriesGroupBox.Controls.Add(this.SeriesOneMinuteCheckBox);
            this.LineSeriesGroupBox.Location = new System.Drawing.Point(6, 210);
            this.LineSeriesGroupBox.Name = "LineSeriesGroupBox";
            this.LineSeriesGroupBox.Size = new System.Drawing.Size(280, 126);
            this.LineSeriesGroupBox.TabIndex = 5;
            this.LineSeriesGroupBox.TabStop = false;
            this.LineSeriesGroupBox.Text = " Show Series ";
            // 
            // SeriesOneHourCheckBox
            // 
            this.SeriesOneHourCheckBox.Location = new System.Drawing.Point(12, 90);
            this.SeriesOneHourCheckBox.Name = "SeriesOneHourCheckBox";
            this.SeriesOneHourCheckBox.Size = new System.Drawing.Size(206, 24);
            this.SeriesOneHourCheckBox.TabIndex = 3;
            this.SeriesOneHourCheckBox.Text = "Every One Hour";
            this.SeriesOneHourCheckBox.UseVisualStyleBackColor = true;
            // 
            // SeriesTenMinuteCheckBox
            // 
            this.SeriesTenMinuteCheckBox.Location = new System.Drawing.Point(12, 60);
            this.SeriesTenMinuteCheckBox.Name = "SeriesTenMinuteCheckBox";
            this.SeriesTenMinuteCheckBox.Size = new System.Drawing.Size(188, 24);
            this.SeriesTenMinuteCheckBox.TabIndex = 2;
            this.SeriesTenMinuteCheckBox.Text = "Every 10 Minutes";
            this.SeriesTenMinuteCheckBox.UseVisualStyleBackColor = true;
            // 
            // SeriesOneMinuteCheckBox
            // 
            this.SeriesOneMinuteCheckBox.Location = new System.Drawing.Point(12, 28);
            this.SeriesOneMinuteCheckBox.Name = "SeriesOneMinuteCheckBox";
            this.SeriesOneMinuteCheckBox.Size = new System.Drawing.Size(176, 24);
            this.SeriesOneMinuteCheckBox.TabIndex = 1;
            this.SeriesOneMinuteCheckBox.Text = "Every 1 Minute";
            this.SeriesOneMinuteCheckBox.UseVisualStyleBackColor = true;
            // 
            // ACancelButton
            // 
            this.ACancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ACancelButton.Location = new System.Drawing.Point(94, 374);
            this.ACancelButton.Name = "ACancelButton";
            this.ACancelButton.Size = new System.Drawing.Size(75, 26);
            this.ACancelButton.TabIndex = 7;
            this.ACancelButton.Text = "&Cancel";
            this.ACancelButton.UseVisualStyleBackColor = true;
            this.ACancelButton.Click += new System.EventHandler(this.ACancelButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OKButton.Location = new System.Drawing.Point(4, 374);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 26);
            this.OKButton.TabIndex = 6;
            this.OKButton.Text = "&OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // GuideTextBox
            // 
            this.GuideTextBox.Location = new System.Drawing.Point(6, 6);
            this.GuideTextBox.Multiline = true;
            this.GuideTextBox.Name = "GuideTextBox";
            this.GuideTextBox.ReadOnly = true;
            this.GuideTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.GuideTextBox.Size = new System.Drawing.Size(450, 70);
            this.GuideTextBox.TabIndex = 4;
            this.GuideTextBox.TabStop = false;
            // 
            // PersonLoggingLabel
            // 
            this.PersonLoggingLabel.AutoSize = true;
            this.PersonLoggingLabel.Location = new System.Drawing.Point(4, 88);
            this.PersonLoggingLabel.Name = "PersonLoggingLabel";
            this.PersonLoggingLabel.Size = new System.Drawing.Size(116, 18);
            this.PersonLoggingLabel.TabIndex = 8;
            this.PersonLoggingLabel.Text = "Person Logging:";
            // 
            // LocationLabel
            // 
            this.LocationLabel.AutoSize = true;
            this.LocationLabel.Location = new System.Drawing.Point(4, 122);
            this.LocationLabel.Name = "LocationLabel";
            this.LocationLabel.Size = new System.Drawing.Size(69, 18);
            this.LocationLabel.TabIndex = 9;
            this.LocationLabel.Text = "Location:";
            // 
            // AltitudeLabel
            // 
            this.AltitudeLabel.AutoSize = true;
            this.AltitudeLabel.Location = new System.Drawing.Point(4, 152);
            this.AltitudeLabel.Name = "AltitudeLabel";
            this.AltitudeLabel.Size = new System.Drawing.Size(59, 18);
            this.AltitudeLabel.TabIndex = 10;
            this.AltitudeLabel.Text = "Altitude:";
            // 
            // PersonLoggingTextBox
            // 
            this.PersonLoggingTextBox.Location = new System.Drawing.Point(124, 86);
            this.PersonLoggingTextBox.Name = "PersonLoggingTextBox";
            this.PersonLoggingTextBox.Size = new System.Drawing.Size(332, 23);
            this.PersonLoggingTextBox.TabIndex = 1;
            // 
            // LocationTextBox
            // 
            this.LocationTextBox.Location = new System.Drawing.Point(124, 116);
            this.LocationTextBox.Name = "LocationTextBox";
            this.LocationTextBox.Size = new System.Drawing.Size(332, 23);
            this.LocationTextBox.TabIndex = 2;
            // 
            // AltitudeTextBox
            // 
            this.AltitudeTextBox.Location = new System.Drawing.Point(124, 146);
            this.AltitudeTextBox.Name = "AltitudeTextBox";
            this.AltitudeTextBox.Size = new System.Drawing.Size(332, 23);
            this.AltitudeTextBox.TabIndex = 3;
            // 
            // OtherCriteriaLabel
            // 
            this.OtherCriteriaLabel.AutoSize = true;
            this.OtherCriteriaLabel.Location = new System.Drawing.Point(4, 182);
            this.OtherCriteriaLabel.Name = "OtherCriteriaLabel";
            this.OtherCriteriaLabel.Size = new System.Drawing.Size(100, 18);
            this.OtherCriteriaLabel.TabIndex = 11;
            this.OtherCriteriaLabel.Text = "Other Criteria:";
            // 
            // OtherCriteriaTextBox
            // 
            this.OtherCriteriaTextBox.Location = new System.Drawing.Point(124, 176);
            this.OtherCriteriaTextBox.Name = "OtherCriteriaTextBox";
            this.OtherCriteriaTextBox.Size = new System.Drawing.Size(332, 23);
            this.OtherCriteriaTextBox.TabIndex = 4;
            // 
            // GraphZValueLabel
            // 
            this.GraphZValueLabel.AutoSize = true;
            this.GraphZValueLabel.Location = new System.Drawing.Point(6, 346);
            this.GraphZValueLabel.Name = "GraphZValueLabel";
            this.GraphZValueLabel.Size = new System.Drawing.Size(127, 18);
            this.GraphZValueLabel.TabIndex = 12;
            this.GraphZValueLabel.Text = "&Graph Line Depth:";
            // 
            // GraphZValNumericUpDown
            // 
            this.GraphZValNumericUpDown.Location = new System.Drawing.Point(134, 344);
            this.GraphZValNumericUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.GraphZValNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.GraphZValNumericUpDown.Name = "GraphZValNumericUpDown";
            this.GraphZValNumericUpDown.Size = new System.Drawing.Size(62, 23);
            this.GraphZValNumericUpDown.TabIndex = 13;
            this.GraphZValNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // PRMGraphOptionsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(465, 408);
            this.Controls.Add(this.GraphZValueLabel);
            this.Controls.Add(this.GraphZValNumericUpDown);
            this.Controls.Add(this.OtherCriteriaTextBox);
            this.Controls.Add(this.OtherCriteriaLabel);
            this.Controls.Add(this.AltitudeTextBox);
            this.Controls.Add(this.LocationTextBox);
            this.Controls.Add(this.PersonLoggingTextBox);
            this.Controls.Add(this.AltitudeLabel);
            this.Controls.Add(this.LocationLabel);
            this.Controls.Add(this.PersonLoggingLabel);
            this.Controls.Add(this.LineSeriesGroupBox);
            this.Controls.Add(this.ACancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.GuideTextBox);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PRMGraphOptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PRM Graph Options";
            this.Shown += new System.EventHandler(this.PRMGraphOptionsForm_Shown);
            this.LineSeriesGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GraphZValNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Windows Form Designer generated code
    }
}
