using System;
using System.IO;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Configure Alerts > Configure Program Execution: whether a program, file or web address is
    /// run when the CPM reaches a level, which one, and the level. GeigerCounterForm's
    /// CheckExecuteAlerts reads these settings at every minute close.
    /// </summary>
    public partial class ProgramExecuteConfigForm : Form
    {
        private MainForm MForm;

        private ProgramExecuteConfigForm()
        {
            InitializeComponent();
        }

        internal ProgramExecuteConfigForm(MainForm UseForm)
        {
            InitializeComponent();
            MForm = UseForm;

            InfoTextBox.Text =
                "At every minute with a CPM at or above the level below, the program is started " +
                "or the file is opened with its usual program. An address containing \"http:\" " +
                "is fetched instead, and the page is saved to MyData\\ExecutedURL.txt. This " +
                "repeats every minute for as long as the level holds.";

            // Set the range before Value; a saved value outside 1-1,000,000 falls back to 100.
            CPMNumericUpDown.Minimum = 1;
            CPMNumericUpDown.Maximum = 1000000;
            try
            {
                CPMNumericUpDown.Value = MForm.GlobalProps.GetExecuteAlertCPM();
            }
            catch (Exception)
            {
                CPMNumericUpDown.Value = 100;
            }

            EnableCheckBox.Checked = MForm.GlobalProps.GetExecuteAlertIsEnabled();
            FileTextBox.Text = MForm.GlobalProps.GetExecuteAlertFile();
            UpdateFileStatus();
        }

        /// <summary>
        /// Shows whether the entry is a web address, an existing file, or not found.
        /// </summary>
        private void UpdateFileStatus()
        {
            string Entry = FileTextBox.Text.Trim();
            if (Entry.Length < 2) FileStatusLabel.Text = "Nothing will be run.";
            else if (Entry.Contains("http:")) FileStatusLabel.Text = "Web address: it will be fetched.";
            else if (File.Exists(Entry)) FileStatusLabel.Text = "File found.";
            else FileStatusLabel.Text = "File not found: nothing will be run.";
        }

        private void FileTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateFileStatus();
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog FileDialog = new OpenFileDialog())
            {
                FileDialog.Title = "Program or File to Run on Alert";
                FileDialog.Filter = "All files (*.*)|*.*";
                FileDialog.CheckFileExists = true;
                try
                {
                    string Entry = FileTextBox.Text.Trim();
                    if ((Entry.Length > 1) && File.Exists(Entry))
                        FileDialog.InitialDirectory = Path.GetDirectoryName(Entry);
                }
                catch (Exception)
                {
                }
                if (FileDialog.ShowDialog() != DialogResult.OK) return;
                FileTextBox.Text = FileDialog.FileName;
            }
        }

        /// <summary>
        /// Stores ExecuteAlertIsEnabled, ExecuteAlertFile and ExecuteAlertCPM, then closes with
        /// DialogResult.OK.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            MForm.GlobalProps.SetExecuteAlertIsEnabled(EnableCheckBox.Checked);
            MForm.GlobalProps.SetExecuteAlertFile(FileTextBox.Text.Trim());
            MForm.GlobalProps.SetExecuteAlertCPM((int)CPMNumericUpDown.Value);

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
