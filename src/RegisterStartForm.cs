using System;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Help > Registration: takes the station name and the registration key. OK stores both and
    /// returns DialogResult.OK; MainForm then checks the licence and, if it still fails, starts
    /// the registration with the server. Cancel returns DialogResult.Cancel and stores nothing.
    /// </summary>
    public partial class RegisterStartForm : Form
    {
        private MainForm MForm;

        /// <summary>
        /// Shortest registration key that MainForm and the licence check accept.
        /// </summary>
        private const int MinKeyLength = 20;

        private RegisterStartForm()
        {
            InitializeComponent();
        }

        internal RegisterStartForm(MainForm UseForm)
        {
            InitializeComponent();
            MForm = UseForm;

            InfoTextBox.Text =
                "Enter the Station Name and the Registration Key that were provided to you. " +
                "The key has " + MinKeyLength.ToString() + " or more characters.\r\n\r\n" +
                "After OK the program registers this computer with the server, so an " +
                "Internet connection is needed.";

            StationNameTextBox.Text = MForm.GlobalProps.GetStationName();
            RegistrationTextBox.Text = MForm.GlobalProps.GetRegistration();
            UpdateKeyLengthLabel();
        }

        /// <summary>
        /// Tells the user while typing when the key is too short to be accepted.
        /// </summary>
        private void UpdateKeyLengthLabel()
        {
            int Length = RegistrationTextBox.Text.Trim().Length;
            if (Length < MinKeyLength)
            {
                KeyLengthLabel.Text = Length.ToString() + " characters; the key needs " +
                    MinKeyLength.ToString() + ".";
            }
            else
            {
                KeyLengthLabel.Text = "";
            }
        }

        private void RegistrationTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateKeyLengthLabel();
        }

        /// <summary>
        /// Stores the cleaned key (GlobalProps.SetRegistration) and station name, then closes with
        /// DialogResult.OK.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            MForm.GlobalProps.SetRegistration(Utility.GetCleanUnicodeString(RegistrationTextBox.Text, 1000));
            MForm.GlobalProps.SetStationName(Utility.CleanStationName(StationNameTextBox.Text));

            DialogResult = DialogResult.OK;
            Close();
        }

        private void ACancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
