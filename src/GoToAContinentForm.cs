using System;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Modal picker listing the seven continents the map knows how to centre on. The names must
    /// match the ones MapForm and MapViewerForm test in their GoToContinentButton_Click.
    /// </summary>
    public partial class GoToAContinentForm : Form
    {
        private static readonly string[] ContinentNames = new string[]
        {
            "Africa",
            "Antarctica",
            "Asia",
            "Australia",
            "Europe",
            "North America",
            "South America"
        };

        private MainForm MForm;
        private string PickedName = "";

        private GoToAContinentForm()
        {
            InitializeComponent();
        }
        ///===============================================================
        internal GoToAContinentForm(MainForm UseForm)
        {
            InitializeComponent();

            MForm = UseForm;

            FillNames();
        }
        ///===============================================================
        /// <summary>
        /// The picked name, or "" when the form was cancelled or nothing was selected.
        /// </summary>
        internal string GetPickedName()
        {
            return PickedName;
        }
        ///===============================================================
        private void FillNames()
        {
            NamesListBox.Items.Clear();
            NamesListBox.BeginUpdate();
            foreach (string Name in ContinentNames)
                NamesListBox.Items.Add(Name);
            NamesListBox.EndUpdate();
        }
        ///===============================================================
        private void OKButton_Click(object sender, EventArgs e)
        {
            if (NamesListBox.SelectedIndex < 0)
                PickedName = "";
            else
                PickedName = (string)NamesListBox.SelectedItem;

            DialogResult = DialogResult.OK;
            Close();
        }
        ///===============================================================
        private void ACancelButton_Click(object sender, EventArgs e)
        {
            PickedName = "";
            DialogResult = DialogResult.Cancel;
            Close();
        }
        ///===============================================================
        private void NamesListBox_DoubleClick(object sender, EventArgs e)
        {
            if (NamesListBox.SelectedIndex < 0)
                return;

            OKButton_Click(sender, e);
        }
        ///===============================================================
    }
}
