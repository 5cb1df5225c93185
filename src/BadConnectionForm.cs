using System;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Notice that the network server could not be reached. MainForm shows it from
    /// ShowBadConnectionScreen and frees it again when a connection works
    /// (CloseAndFreeBadConnectionForm).
    /// </summary>
    public partial class BadConnectionForm : Form
    {
        private MainForm MForm;

        /// <summary>
        /// Minutes for each entry of SnoozeComboBox, in the same order. 0 sets no pause.
        /// </summary>
        private readonly int[] SnoozeMinutes = { 0, 10, 30, 60, 120, 240, 480, 1440 };

        private BadConnectionForm()
        {
            InitializeComponent();
        }

        internal BadConnectionForm(MainForm UseForm)
        {
            InitializeComponent();
            MForm = UseForm;
            SnoozeComboBox.SelectedIndex = 0;

            ECTime Now = new ECTime();
            Now.SetToNow();

            MainTextBox.Text =
                "BAD SERVER CONNECTION\r\n\r\n" +
                "The program could not connect to the Radiation Network server. It keeps " +
                "trying, and moves on to the next server address.\r\n\r\n" +
                "Please check that this computer is connected to the Internet and that a " +
                "firewall does not block the program. Network Status shows the messages " +
                "exchanged with the server.\r\n\r\n" +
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
        /// Sets MainForm's bad-connection pause (BadConnectionUseTime, also stored in GlobalProps)
        /// when a time is chosen, then closes.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            int Minutes = GetSnoozeMinutes();
            if (Minutes > 0) MForm.SetBadConnectionUseTime(Minutes);
            Close();
        }

        private void StatusButton_Click(object sender, EventArgs e)
        {
            MForm.ShowNetworkTroubleshoot();
        }
    }
}
