using System;

namespace TelvoTor
{
    /// <summary>
    /// Notice that no counts have arrived from the detector. MainForm shows it and closes it
    /// again when the next count arrives (CloseDetectorFailForm).
    /// </summary>
    public class DetectorFailureForm : AlertForm
    {
        internal DetectorFailureForm(MainForm UseForm)
            : base(UseForm, "Detector Failure", "Don't show again for:")
        {
            ClientSize = new System.Drawing.Size(460, 280);

            int FailMinutes = MForm.GlobalProps.GetDetectFailMinutes();

            SetNotice(
                "DETECTOR FAILURE\r\n\r\n" +
                "No counts have been received from the Geiger counter for " +
                FailMinutes.ToString("N0") + " minute(s) or more.\r\n\r\n" +
                "Please check that the detector is turned on, that its cable is plugged in, and " +
                "that the right Geiger model and port are selected under User Setup.\r\n\r\n" +
                "This window closes by itself when counts arrive again. The time without counts " +
                "is set under User Setup > Other Options.\r\n\r\n" +
                "Time: " + NowText());
        }

        /// <summary>
        /// Sets MainForm's detector-failure pause (DetectorFailUseTime).
        /// </summary>
        protected override void Snooze(int Minutes)
        {
            MForm.SetDetectorFailUseTime(Minutes);
        }
    }
}
