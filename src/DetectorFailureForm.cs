using System;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Notice that no counts have arrived from the detector. MainForm shows it and closes it
    /// again when the next count arrives (CloseDetectorFailForm).
    /// </summary>
    public partial class DetectorFailureForm : Form
    {
        private MainForm MForm;

        /// <summary>
        /// Minutes for each entry of SnoozeComboBox, in the same order. 0 sets no pause.
        /// </summary>
        private readonly int[] SnoozeMinutes = { 0, 10, 30, 60, 120, 240, 480, 1440 };

        private DetectorFailureForm()
        {
            InitializeComponent();
        }

        internal DetectorFailureForm(MainForm UseForm)
        {
            InitializeComponent();
            MForm = UseForm;
            SnoozeComboBox.SelectedIndex = 0;

            int FailMinutes = MForm.GlobalProps.GetDetectFailMinutes();
            ECTime Now = new ECTime();
            Now.SetToNow();

            MainTextBox.Text =
                "DETECTOR FAILURE\r\n\r\n" +
                "No counts have been received from the Geiger counter for " +
                FailMinutes.ToString("N0") + " minute(s) or more.\r\n\r\n" +
                "Please check that the detector is turned on, that its cable is plugged in, and " +
                "that the right Geiger model and port are selected under User Setup.\r\n\r\n" +
                "This window closes by itself when counts arrive again. The time without counts " +
                "is set under User Setup > Other Options.\r\n\r\n" +
                "Time: " + Now.ToLocalDateString() + " " + Now.ToLocalTimeString();
            MainTextBox.SelectionLength = 0;
        }

        private int GetSnoozeMinutes()
        {
            int Index = SnoozeComboBox.SelectedIndex;
            if ((Index < 0) || (Index >= SnoozeMinutes.Length)) return 0;
            return SnoozeMinutes[Index];
        }

        /// <summary>
        /// Sets MainForm's detector-failure pause (DetectorFailUseTime) when a time is chosen,
        /// then closes.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            int Minutes = GetSnoozeMinutes();
            if (Minutes > 0) MForm.SetDetectorFailUseTime(Minutes);
            Close();
        }
    }
}
