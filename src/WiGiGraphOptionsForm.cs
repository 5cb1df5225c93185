/*
 * Shows a dialog for the labels and display choices of the Wi-Gi graph and spreadsheet. The
 * constructor fills each control from the `MForm.GlobalProps` getters. OK writes every field back
 * through the matching setters and closes with `DialogResult.OK`. Cancel closes with
 * `DialogResult.Cancel` and writes nothing, so the stored settings keep their earlier values.
 */
using System;
using System.Windows.Forms;
using System.Linq;

namespace TelvoTor
{
    public partial class WiGiGraphOptionsForm : Form
    {

#region Class Variables

        /// <summary>
        /// Owning form; the constructor reads and `OKButton_Click` writes all settings through its
        /// `GlobalProps`.
        /// </summary>
        private MainForm    MForm;
        /// <summary>
        /// Keeps the focus change in `WiGiGraphOptionsForm_Shown` to the first time the dialog is
        /// shown.
        /// </summary>
        private bool        FormShownOnce;

#endregion // Class Variables

#region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        private WiGiGraphOptionsForm ()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Constructor called with Application Form passed
        /// </summary>
        /// <param name="UseForm">Application form</param>
        internal WiGiGraphOptionsForm (MainForm UseForm)
        {
            InitializeComponent();

            this.MForm = UseForm;

            // Set guide text

            string GuideStr = "Further identify the Graph and Spreadsheet of your " +
                              "logged data by entering these fields, all of which are " +
                              "relevant to the radiation count readings generated.";
            GuideTextBox.Text = GuideStr;

            PersonLoggingTextBox.Text   = MForm.GlobalProps.GetWiGiPersonLogging();
            // With no stored Wi-Gi logger name, the general person-monitoring value is offered
            // instead.
            if (PersonLoggingTextBox.Text == "")
                PersonLoggingTextBox.Text = MForm.GlobalProps.GetPersonMonitoring();
            LocationTextBox.Text        = MForm.GlobalProps.GetWiGiLocation();
            AltitudeTextBox.Text        = MForm.GlobalProps.GetWiGiAltitude();
            OtherCriteriaTextBox.Text   = MForm.GlobalProps.GetWiGiOtherCriteria();

            SeriesOneMinuteCheckBox.Checked     = MForm.GlobalProps.GetWiGiGraphShow1Minute();
            SeriesTenMinuteCheckBox.Checked     = MForm.GlobalProps.GetWiGiGraphShow10Minute();
            SeriesOneHourCheckBox.Checked       = MForm.GlobalProps.GetWiGiGraphShow1Hour();

            // The designer limits this control to 1..20, and assigning a value outside that range
            // throws; a stored 0 or 25, for example, makes the catch show 5 instead.
            try
            {
                GraphZValNumericUpDown.Value    = MForm.GlobalProps.GetWiGiGraphZDepth();
            }
            catch
            {
                GraphZValNumericUpDown.Value    = 5;
            }
        }

#endregion // Constructor

#region Button Events

        private void OKButton_Click (object sender, EventArgs e)
        {
            // Each text passes through `Utility.GetCleanUnicodeString` with its own limit before
            // storing: 100 here, 1000 for location, 100 for altitude and 200 for other criteria.
            MForm.GlobalProps.SetWiGiPersonLogging   (
                Utility.GetCleanUnicodeString(PersonLoggingTextBox.Text, 100)
                                                     );
            MForm.GlobalProps.SetWiGiLocation        (
                Utility.GetCleanUnicodeString(LocationTextBox.Text, 1000)
                                                     );
            MForm.GlobalProps.SetWiGiAltitude        (
                Utility.GetCleanUnicodeString(AltitudeTextBox.Text, 100)
                                                     );
            MForm.GlobalProps.SetWiGiOtherCriteria   (
                Utility.GetCleanUnicodeString(OtherCriteriaTextBox.Text, 200)
                                                     );

            MForm.GlobalProps.SetWiGiGraphShow1Minute(SeriesOneMinuteCheckBox.Checked);
            MForm.GlobalProps.SetWiGiGraphShow10Minute (SeriesTenMinuteCheckBox.Checked);
            MForm.GlobalProps.SetWiGiGraphShow1Hour (SeriesOneHourCheckBox.Checked);

            // The control only holds values from 1 to 20, so the cast keeps the stored depth in
            // that range.
            MForm.GlobalProps.SetWiGiGraphZDepth((int)GraphZValNumericUpDown.Value);

            // Setting `DialogResult` lets the code that opened the dialog with `ShowDialog` tell
            // OK from Cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void ACancelButton_Click (object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

#endregion // Button Events

        private void WiGiGraphOptionsForm_Shown (object sender, EventArgs e)
        {
            if (!this.FormShownOnce)
            {
                this.FormShownOnce = true;
                // Focus goes to Location rather than Person Logging, which is often pre-filled by
                // the fallback.
                this.LocationTextBox.Select();
            }
        }
    }
}
