using System;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// The Help › About box: program name, version and version date, closed with OK.
    /// </summary>
    public partial class AboutCysaNiaForm : Form
    {
        private MainForm MForm;

        private AboutCysaNiaForm()
        {
            InitializeComponent();
        }

        internal AboutCysaNiaForm(MainForm UseForm)
        {
            InitializeComponent();
            MForm = UseForm;
        }

        /// <summary>
        /// Fills in the version, e.g. "5.2", and its date, e.g. "8/4/2014", and shows the box
        /// modally. The caller disposes the form.
        /// </summary>
        internal void ShowWithVersion(string Version, string VersionDate)
        {
            TitleLabel.Text = MForm.Text;

            VersionLabel.Text = "Version " + Version;
            VersionDateLabel.Text = "Version date: " + VersionDate;
            Text = "About " + MainForm.MessageBoxTitle;
            ShowDialog();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
