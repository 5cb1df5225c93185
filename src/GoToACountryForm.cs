using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Modal picker listing the country names of the map data (MapData.AllCountries.CNames).
    /// The map looks the picked name up again with CNames.GetNameRecByName and centres on that
    /// country.
    /// </summary>
    public partial class GoToACountryForm : Form
    {
        /// <summary>
        /// ISOCode2 of the placeholder record "Un-named polygons", which is not a country to go to.
        /// </summary>
        private const string PlaceholderISOCode2 = "ZZ";

        private MainForm MForm;
        private string PickedName = "";

        private GoToACountryForm()
        {
            InitializeComponent();
        }
        ///===============================================================
        internal GoToACountryForm(MainForm UseForm)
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
        /// <summary>
        /// Lists every country name once, in alphabetical order, leaving out empty names and the
        /// placeholder record.
        /// </summary>
        private void FillNames()
        {
            NamesListBox.Items.Clear();

            if (MForm == null || MForm.MapData == null || MForm.MapData.AllCountries == null)
                return;

            CountryNames CNames = MForm.MapData.AllCountries.CNames;
            if (CNames == null || CNames.NamesArray == null)
                return;

            List<string> Names = new List<string>();

            for (int i = 0; i < CNames.NamesArrayLast; ++i)
            {
                CountryNameRec Rec = CNames.NamesArray[i];

                if (Rec.Name == null)
                    continue;

                if (Rec.Name.Trim().Length == 0)
                    continue;

                if (Rec.ISOCode2 == PlaceholderISOCode2)
                    continue;

                if (!Names.Contains(Rec.Name))
                    Names.Add(Rec.Name);
            }

            Names.Sort(StringComparer.CurrentCultureIgnoreCase);

            NamesListBox.BeginUpdate();
            foreach (string Name in Names)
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
