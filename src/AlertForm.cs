using System;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Pop-up for a local radiation alert. MainForm keeps one open window and passes each new
    /// alert to UpdateAlert, which also shows the window. The other notices with a pause choice
    /// (DetectorFailureForm, RemoteAlertForm, BadConnectionForm) are this window with their own
    /// text and pause.
    /// </summary>
    public partial class AlertForm : Form
    {
        protected MainForm MForm;

        /// <summary>
        /// Minutes for each entry of SnoozeComboBox, in the same order. 0 sets no pause.
        /// </summary>
        private readonly int[] SnoozeMinutes = { 0, 10, 30, 60, 120, 240, 480, 1440 };

        private AlertForm()
        {
            InitializeComponent();
        }

        internal AlertForm(MainForm UseForm, int CPM, int AlertLevel)
            : this(UseForm, "Radiation Alert", "Don't alert again for:")
        {
            SetAlertText(CPM, AlertLevel);
        }

        protected AlertForm(MainForm UseForm, string Title, string SnoozeText)
        {
            InitializeComponent();
            MForm = UseForm;
            Text = Title;
            SnoozeLabel.Text = SnoozeText;
            SnoozeComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Puts the newest CPM and alert level in the window and brings it up. A pause already
        /// chosen in the list is kept.
        /// </summary>
        internal void UpdateAlert(int CPM, int AlertLevel)
        {
            SetAlertText(CPM, AlertLevel);

            Show();
            WindowState = FormWindowState.Normal;
            BringToFront();
            Update();
        }

        private void SetAlertText(int CPM, int AlertLevel)
        {
            SetNotice(
                "RADIATION ALERT\r\n\r\n" +
                "The radiation level has reached the alert level.\r\n\r\n" +
                "Counts per minute (CPM): " + CPM.ToString("N0") + "\r\n" +
                "Alert level: " + AlertLevel.ToString("N0") + " CPM\r\n" +
                "Time: " + NowText() + "\r\n\r\n" +
                "To stop the pop-up, sound and e-mail alerts for a while, choose a time below " +
                "and click OK.");
        }

        /// <summary>
        /// The local date and time as the notices show them, e.g. "8/4/2014 3:05:09 PM".
        /// </summary>
        internal static string TimeText(ECTime Time)
        {
            return Time.ToLocalDateString() + " " + Time.ToLocalTimeString();
        }

        protected static string NowText()
        {
            ECTime Now = new ECTime();
            Now.SetToNow();
            return TimeText(Now);
        }

        protected void SetNotice(string Notice)
        {
            MainTextBox.Text = Notice;
            MainTextBox.SelectionLength = 0;
        }

        private int GetSnoozeMinutes()
        {
            int Index = SnoozeComboBox.SelectedIndex;
            if ((Index < 0) || (Index >= SnoozeMinutes.Length)) return 0;
            return SnoozeMinutes[Index];
        }

        /// <summary>
        /// Sets MainForm's alert pause (AlertsUseTime).
        /// </summary>
        protected virtual void Snooze(int Minutes)
        {
            MForm.SetAlertsUseTime(Minutes);
        }

        /// <summary>
        /// Sets the pause when a time is chosen, then closes.
        /// </summary>
        protected void OKButton_Click(object sender, EventArgs e)
        {
            int Minutes = GetSnoozeMinutes();
            if (Minutes > 0) Snooze(Minutes);
            Close();
        }
    }
}
