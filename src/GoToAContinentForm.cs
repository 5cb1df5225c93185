using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Modal picker listing the seven continents the map knows how to centre on. The names must
    /// match the ones MapForm and MapViewerForm test in their GoToContinentButton_Click.
    /// GoToAStateForm and GoToACountryForm are the same picker over other names.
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

        private string PickedName = "";

        private GoToAContinentForm()
        {
            InitializeComponent();
        }
        ///===============================================================
        internal GoToAContinentForm(MainForm UseForm) : this("Continent", ContinentNames)
        {
        }
        ///===============================================================
        /// <summary>
        /// Place is what is picked ("State"), for the title and the label; every non-empty name
        /// of Names is listed once, in alphabetical order.
        /// </summary>
        protected GoToAContinentForm(string Place, IEnumerable<string> Names)
        {
            InitializeComponent();

            Text = "Go to a " + Place;
            PickLabel.Text = "Pick a " + Place + ", then choose OK:";

            List<string> Listed = new List<string>();
            foreach (string Name in Names)
            {
                if (Name == null)
                    continue;

                if (Name.Trim().Length == 0)
                    continue;

                if (!Listed.Contains(Name))
                    Listed.Add(Name);
            }

            Listed.Sort(StringComparer.CurrentCultureIgnoreCase);

            NamesListBox.BeginUpdate();
            foreach (string Name in Listed)
                NamesListBox.Items.Add(Name);
            NamesListBox.EndUpdate();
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
