/*
 * Edits FTP upload settings in a dialog. The global server, login, password and master enable
 * switch live in MForm.GlobalProps; the per-file target name, directory, frequency and enable flag
 * live in an FTPPropertiesRec. The constructor copies both sources into the controls, and only the
 * OK handler writes the edited values back, so Cancel leaves both sources unchanged. Callers read
 * the per-file result through GetFTPRecord after the dialog closes with DialogResult.OK.
 * SetFixedReadOnly can lock the file name and frequency fields.
 */
using System;
using System.Windows.Forms;

namespace TelvoTor
{
    public partial class FTPConfigFileSendForm : Form
    {
        // Private memebers
        MainForm MForm;
        /// <summary>
        /// Makes the focus move in the Shown handler happen only the first time the dialog is
        /// displayed.
        /// </summary>
        bool FormShownOnce;
        FTPPropertiesRec FTPRec;

        private FTPConfigFileSendForm()
        {
            InitializeComponent();
        }

        internal FTPConfigFileSendForm(MainForm UseForm, FTPPropertiesRec UseRec)
        {
            InitializeComponent();

            MForm = UseForm;
            FTPRec = UseRec;

            ServerTextBox.Text = MForm.GlobalProps.GetFTPServer();
            LoginNameTextBox.Text = MForm.GlobalProps.GetFTPLoginName();
            PasswordTextBox.Text = MForm.GlobalProps.GetFTPPassword();
            EnableAllFTPSendCheckBox.Checked = MForm.GlobalProps.GetFTPEnableSending();

            SendToFileNameTextBox.Text = FTPRec.SendToFileName;
            SendToDirectoryTextBox.Text = FTPRec.SendToDirectory;
            // Setting Value outside the control's range (Minimum 1, default Maximum 100) throws,
            // so a stored frequency of 0 or 500 falls back to 5 minutes instead of failing the
            // dialog.
            try
            {
                FrequencyNumericUpDown.Value = FTPRec.Frequency;
            }
            catch
            {
                FrequencyNumericUpDown.Value = 5;
            }

            EnableSendingFileCheckBox.Checked = FTPRec.Enabled;

            SetGuideText();
        }

        /// <summary>
        /// Returns the record passed to the constructor, which carries the edits once OK has been
        /// clicked.
        /// </summary>
        internal FTPPropertiesRec GetFTPRecord()
        {
            return(FTPRec);
        }

        private void SetGuideText()
        {
            string Str;

            Str = "Use this screen to FTP or post your maps/graphs/files to the Internet, " +
                "for viewing by others. " +
                "The Server is the name of the Server or Host Name where you want the file " +
                "to go. As an example, if " +
                "your Server or Host Name is earthlink, your entry might be something like: " +
                "ftp-www.earthlink.net.  Likewise, enter the Login " +
                "Name or User ID, along with the Password " +
                "that you would use to FTP files " +
                "to that Server. (Tip: If you use WS_FTP or some " +
                "other FTP software, you may be able to copy all of " +
                "these settings from that entry from." +
                "\r\n\r\n" +
                "Use the check box at the bottom to Enable or Disable " +
                "sending files.\r\n\r\n" +
                "This program uses \"passive " +
                "FTP\" to send files." +
                "\r\n\r\nThe File Name is the name you want to call the file " +
                "when it's on the Server, for example, USAMap.jpg.  " +
                "The Directory is any additional directory where you may want " +
                "the file placed on the Server." +
                "\r\n\r\nFrequency is how often the file " +
                "is sent. If you enter 5, it updates the " +
                "file once every five minutes. Use " +
                "the check box at the bottom to " +
                "Enable or Disable " +
                "sending this file.";

            GuideTextBox.Text = Str;
        }

        /// <summary>
        /// Closes without touching GlobalProps or FTPRec, so every edit made in the dialog is
        /// discarded.
        /// </summary>
        private void ACancelButton_Click(System.Object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void OKButton_Click(System.Object sender, System.EventArgs e)
        {
            // Each text field passes through Utility.GetCleanUnicodeString with its own length
            // argument: 256 for the server, 80 for the login and password, 100 for the file name
            // and 200 for the directory.
            MForm.GlobalProps.SetFTPServer(
                        Utility.GetCleanUnicodeString(ServerTextBox.Text, 256));

            MForm.GlobalProps.SetFTPLoginName(
                        Utility.GetCleanUnicodeString(LoginNameTextBox.Text, 80));

            MForm.GlobalProps.SetFTPPassword(
                        Utility.GetCleanUnicodeString(PasswordTextBox.Text, 80));

            MForm.GlobalProps.SetFTPEnableSending(EnableAllFTPSendCheckBox.Checked);

            FTPRec.SendToFileName = Utility.GetCleanUnicodeString(SendToFileNameTextBox.Text, 100);
            FTPRec.SendToDirectory = Utility.GetCleanUnicodeString(SendToDirectoryTextBox.Text, 200);

            // Spaces become underscores, so a name like "USA Map.jpg" is stored as "USA_Map.jpg".
            FTPRec.SendToFileName = FTPRec.SendToFileName.Replace(" ", "_");

            // The up-down sets no decimal places, so the cast keeps the whole-minute value, which
            // is at least 1.
            FTPRec.Frequency = (int)FrequencyNumericUpDown.Value;
            FTPRec.Enabled = EnableSendingFileCheckBox.Checked;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void FTPConfigFileSendForm_Shown(System.Object sender, System.EventArgs e)
        {
            if (FormShownOnce == false)
            {
                FormShownOnce = true;
                ServerTextBox.Select();
            }
        }

        private void BrowseButton_Click(System.Object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Disables only the file name and frequency controls; the directory, the enable flag and
        /// the global server settings stay editable.
        /// </summary>
        internal void SetFixedReadOnly()
        {
            SendToFileNameTextBox.Enabled = false;
            FrequencyNumericUpDown.Enabled = false;
        }
    }
}
