using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace TelvoTor
{
    public partial class DisallowedStationsForm : Form
    {
        // Variables
        private MainForm MForm;
        private bool FormShownOnce;
        private string Selected = "";

        // For windows designer 
        private DisallowedStationsForm()
        {
            InitializeComponent();
        }

        // Initialize with parameters
        internal DisallowedStationsForm(MainForm UseForm)
        {
            InitializeComponent();
            this.MForm = UseForm;
            this.StationsListBox.SelectedIndexChanged += this.StationsListBox_Click;

            // Setup basic guide text and other static text
            string G = "Add some guide text...";
            this.GuideTextBox.Text = G;

            // Display information about disallowed stations here on this window
            UpdateDisallowedList();
        }

        // Closing window
        private void OKButton_Click(object sender, EventArgs e)
        {
            this.MForm.InvalidateAllMaps();
            this.Close();
        }

        // First time window has been shown
        private void DisallowedStationsForm_Shown(object sender, EventArgs e)
        {
            // Focus goes to the list only on the first showing.
            if (!this.FormShownOnce)
            {
                this.FormShownOnce = true;
                this.StationsListBox.Select();
            }
        }

        // Select a station from the list
        private void StationsListBox_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the click lands on no item.
            if (this.StationsListBox.SelectedIndex < 0)
            {
                return; // Since item removed
            }
            this.Selected = (string)this.StationsListBox.Items[this.StationsListBox.SelectedIndex];
            this.RemoveButton.Text = "Remove from Disallowed: " + this.Selected;
        }

        // Remove a station from disallowed list, make it allowed once more
        private void RemoveButton_Click(object sender, EventArgs e)
        {
            // Names shorter than two characters count as no selection, which also covers the
            // initial empty value before any click.
            if (this.Selected.Length < 2)
            {
                return;
            }
            // The list is saved on every single removal, while maps are only invalidated when the
            // window closes.
            this.MForm.Stations.SetAllowedByName(this.Selected, true);

            // Save as current stations list
            this.MForm.Stations.SaveToFile("");

            // Update list
            this.UpdateDisallowedList();
            this.RemoveButton.Text = "Remove from Disallowed: N/A";
        }

        // Refill the list of disallowed stations
        private void UpdateDisallowedList()
        {
            List<string> List = this.MForm.Stations.GetDisallowedNamesList();

            // Sorting is off while refilling and back on afterwards, so items are sorted once at
            // the end, not on every add.
            this.StationsListBox.Sorted = false;
            this.StationsListBox.Items.Clear();

            this.StationsListBox.BeginUpdate();
            foreach (string D in List)
            {
                this.StationsListBox.Items.Add(D);
            }
            this.StationsListBox.EndUpdate();
            this.StationsListBox.Sorted = true;
        }
        private void StationsListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Acts on the name stored by the Click that precedes a double click, not on the item
            // under the mouse.
            RemoveButton_Click(sender, e);
        }
    }
}
