using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Modal picker listing the US state names of the map data (MapData.SNames). The map looks
    /// the picked name up again with SNames.GetNameRecByName and centres on that state.
    /// </summary>
    public partial class GoToAStateForm : Form
    {
        private MainForm MForm;
        private string PickedName = "";

        private GoToAStateForm()
        {
            InitializeComponent();
        }
        ///===============================================================
        internal GoToAStateForm(MainForm UseForm)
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
        /// Lists every non-empty state name once, in alphabetical order.
        /// </summary>
        private void FillNames()
        {
            NamesListBox.Items.Clear();

            if (MForm == null || MForm.MapData == null || MForm.MapData.SNames == null)
                return;

            List<string> Names = new List<string>();

            foreach (string Name in MForm.MapData.SNames.GetNamesList())
            {
                if (Name == null)
                    continue;

                if (Name.Trim().Length == 0)
                    continue;

                if (!Names.Contains(Name))
                    Names.Add(Name);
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
