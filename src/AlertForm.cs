using System;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Pop-up for a local radiation alert. MainForm keeps one open window and passes each new
    /// alert to UpdateAlert, which also shows the window.
    /// </summary>
    public partial class AlertForm : Form
    {
        private MainForm MForm;

        /// <summary>
        /// Minutes for each entry of SnoozeComboBox, in the same order. 0 sets no pause.
        /// </summary>
        private readonly int[] SnoozeMinutes = { 0, 10, 30, 60, 120, 240, 480, 1440 };

        private AlertForm()
        {
            InitializeComponent();
        }

        internal AlertForm(MainForm UseForm, int CPM, int AlertLevel)
        {
            InitializeComponent();
            MForm = UseForm;
            SnoozeComboBox.SelectedIndex = 0;
            SetAlertText(CPM, AlertLevel);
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
            ECTime Now = new ECTime();
            Now.SetToNow();

            MainTextBox.Text =
                "RADIATION ALERT\r\n\r\n" +
                "The radiation level has reached the alert level.\r\n\r\n" +
                "Counts per minute (CPM): " + CPM.ToString("N0") + "\r\n" +
                "Alert level: " + AlertLevel.ToString("N0") + " CPM\r\n" +
                "Time: " + Now.ToLocalDateString() + " " + Now.ToLocalTimeString() + "\r\n\r\n" +
                "To stop the pop-up, sound and e-mail alerts for a while, choose a time below " +
                "and click OK.";
            MainTextBox.SelectionLength = 0;
        }

        private int GetSnoozeMinutes()
        {
            int Index = SnoozeComboBox.SelectedIndex;
            if ((Index < 0) || (Index >= SnoozeMinutes.Length)) return 0;
            return SnoozeMinutes[Index];
        }

        /// <summary>
        /// Sets MainForm's alert pause (AlertsUseTime) when a time is chosen, then closes.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            int Minutes = GetSnoozeMinutes();
            if (Minutes > 0) MForm.SetAlertsUseTime(Minutes);
            Close();
        }
    }
}
