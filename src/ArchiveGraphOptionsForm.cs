/*
 * Lets the user set how many days the local history graph shows. The constructor loads the stored
 * value from the main form's global properties into a spinner limited to 1 to 36500. OK writes the
 * spinner value back and closes; Cancel closes without saving.
 */
using System;
using System.Windows.Forms;

namespace TelvoTor {
    public partial class ArchiveGraphOptionsForm : Form {
        private MainForm MForm;

        private ArchiveGraphOptionsForm() {
            InitializeComponent();
        }

        internal ArchiveGraphOptionsForm(MainForm UseForm) {
            InitializeComponent();
            MForm = UseForm;
            MaxDaysNumericUpDown.Maximum = 36500;
            MaxDaysNumericUpDown.Minimum = 1;
            // The range is set first, so a stored value outside 1 to 36500 makes the Value setter
            // throw, and any failure falls back to 365 days.
            try {
                MaxDaysNumericUpDown.Value = MForm.GlobalProps.GetLocalHistoryMaxDaysOnGraph();
            } catch (Exception) {
                MaxDaysNumericUpDown.Value = 365;
            }
        }

        private void ACancelButton_Click(object sender, EventArgs e) {
            Close();
        }

        private void OKButton_Click(object sender, EventArgs e) {
            // The cast to int cannot lose digits because the spinner keeps its default of zero
            // decimal places.
            MForm.GlobalProps.SetLocalHistoryMaxDaysOnGraph((int)MaxDaysNumericUpDown.Value);
            Close();
        }
    }
}
