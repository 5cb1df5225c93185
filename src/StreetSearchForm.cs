/*
 * Lets the user search the main form's street data by city, street name and address, lists the
 * matches in a grid, and hands one chosen street back to the caller. Each edit of the three search
 * boxes calls DoSearch, which gets a fresh list from MForm.MapData.AllStreets, copies it into
 * StreetsArray, orders SortIndexArray by name and fills the grid rows through that index.
 * Clicking, double-clicking, keyboard selection and Enter in the grid all set ShowStreet from the
 * same index, and the Show button shows the current pick. After the form closes, the caller reads
 * GetClosedWithValidSearch and GetShowStreet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Grid row N shows StreetsArray[SortIndexArray[N]] for N below StreetsArrayLast; every row at
    /// or past that count is blank padding, and each grid handler checks this bound before
    /// indexing.
    /// </summary>
    public class StreetSearchForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel MiddlePanel;
        private System.Windows.Forms.Panel BottomPanel;
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.Label NumberListedLabel;
        private System.Windows.Forms.Button CopyButton;
        private System.Windows.Forms.Button ShowStreetButton;
        private System.Windows.Forms.Label AddressLabel;
        private System.Windows.Forms.Label CityLabel;
        private System.Windows.Forms.Label StreetNameLabel;
        private System.Windows.Forms.TextBox StreetNameTextBox;
        private System.Windows.Forms.TextBox GuideTextBox;
        private System.Windows.Forms.TextBox AddressTextBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.ComboBox CityComboBox;
        /// <summary>
        /// Stays false until the first Shown event, so the TextChanged handlers run no search while
        /// the form is still being built.
        /// </summary>
        private bool FormShownOnce;
        /// <summary>
        /// Set just before Close by the Show button, by a double-click on a street row, or by Enter
        /// on a street row.
        /// </summary>
        private bool ClosedWithValidSearch;
        private DataGridView MainDataGridView;
        /// <summary>
        /// Owner form; the constructor stores it before loading cities, because both the city list
        /// and every search read MForm.MapData.
        /// </summary>
        private MainForm MForm;
        /// <summary>
        /// Street handed back to the caller; it starts as an empty Street and is replaced by the
        /// first sorted match or by the user's pick.
        /// </summary>
        private Street ShowStreet;
        private List<Street> StreetList;
        /// <summary>
        /// Set only by the Enter handler just before Close, so SelectionChanged events raised while
        /// the form closes can't change ShowStreet or the button text.
        /// </summary>
        private bool DisableSelectionChanged;


        //==========================================================================================
        private StreetSearchForm()
        {
            // Parameterless constructor that only builds the controls; it sets no MForm, so
            // SetupCitiesComboBox and searches must not run on an instance made this way.
            InitializeComponent();
        }

        //==========================================================================================
        internal StreetSearchForm(MainForm UseForm)
        {
            InitializeComponent();

            MForm = UseForm;

            // Must follow InitializeComponent, because SetupGrid indexes Columns[0] to Columns[9],
            // which InitializeComponent adds.
            SetupGrid();
            // Needs MForm to be set first, since it reads the city names from MForm.MapData.
            SetupCitiesComboBox();

            string StreetSearchGuideString = "To find a ...";

            GuideTextBox.Text = StreetSearchGuideString;

            // Gives GetShowStreet a non-null result even if no search ever runs.
            ShowStreet = new Street();
        }

        //==========================================================================================
        private void SetupCitiesComboBox()
        {
            // With Sorted off, each Add just appends; turning it back on after EndUpdate sorts the
            // whole list in one pass.
            CityComboBox.Sorted = false;   // Save time in Add, sorted after EndUpdate.
            CityComboBox.Items.Clear();

            CityComboBox.BeginUpdate();  // Speeds up Add().

            // Only the keys, the city names, are used below; the int values of the dictionary are
            // ignored.
            SortedDictionary<string, int> CityList = MForm.MapData.AllStreets.GetCityNames();

            foreach (KeyValuePair<string, int> KVP in CityList)
            {
                CityComboBox.Items.Add(KVP.Key);
            }

            CityComboBox.EndUpdate();
            // Setting Sorted to true sorts the items already in the list.
            CityComboBox.Sorted = true;
        }

        //==========================================================================================
        internal Street GetShowStreet()
        {
            // Read by the caller after the form closes; it is only a real selection if
            // GetClosedWithValidSearch returns true.
            return ShowStreet;
        }

        //==========================================================================================
        private void ShowStreetButton_Click(object sender, EventArgs e)
        {
            ClosedWithValidSearch = true;
            Close();
        }

        //==========================================================================================
        internal bool GetClosedWithValidSearch()
        {
            return ClosedWithValidSearch;
        }

        //==========================================================================================
        private void StreetSearchForm_Shown(object sender, EventArgs e)
        {

            // Shown can be raised more than once, so the flag limits setting focus on the city box
            // to the first time.
            if (!FormShownOnce)
            {
                FormShownOnce = true;

                // Puts focus on the city box so the user can type a city as soon as the form
                // appears.
                CityComboBox.Select();
            }
        }

        //==========================================================================================
        private void SetupGrid()
        {
            ((System.ComponentModel.ISupportInitialize)MainDataGridView).BeginInit();

            // All ten columns are indexed below by number, so this method assumes the ten columns
            // that InitializeComponent adds, in that order.
            MainDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            MainDataGridView.AllowUserToAddRows = false;
            MainDataGridView.AllowUserToDeleteRows = false;
            MainDataGridView.AllowUserToResizeRows = false;
            MainDataGridView.AllowUserToResizeColumns = true;
            // Ctrl+C from the grid always includes the header row; CopyButton_Click builds its own
            // text and has no header line.
            MainDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            MainDataGridView.RowHeadersVisible = false;
            MainDataGridView.RowTemplate.Height = 24;
            // Single-cell selection; the handlers below use only the current cell's row index to
            // find the street.
            MainDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            MainDataGridView.GridColor = System.Drawing.SystemColors.AppWorkspace;

            //-----------------------------------------------------------
            DataGridViewCellStyle TableStyleLeft = new DataGridViewCellStyle();

            TableStyleLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            TableStyleLeft.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            TableStyleLeft.BackColor = System.Drawing.SystemColors.Window;
            TableStyleLeft.ForeColor = System.Drawing.SystemColors.ControlText;
            TableStyleLeft.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            TableStyleLeft.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            TableStyleLeft.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            TableStyleLeft.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;

            // Default style for every cell; columns 2 and 3 get their own right-aligned style
            // below.
            MainDataGridView.DefaultCellStyle = TableStyleLeft;

            DataGridViewCellStyle TableHeadingStyle = new DataGridViewCellStyle();
            TableHeadingStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            TableHeadingStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            TableHeadingStyle.BackColor = System.Drawing.SystemColors.Control;
            TableHeadingStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            TableHeadingStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            TableHeadingStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            // Headers wrap so long titles such as "Start Address" can fit an 80-pixel column on
            // two lines.
            TableHeadingStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            // We will wrap the header, but we won't wrap the column so it is a pain to single-space the heading.

            MainDataGridView.ColumnHeadersDefaultCellStyle = TableHeadingStyle;


            //-----------------------------------------------------------
            DataGridViewCellStyle TableStyleRight = new DataGridViewCellStyle();

            TableStyleRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            TableStyleRight.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            TableStyleRight.BackColor = System.Drawing.SystemColors.Window;
            TableStyleRight.ForeColor = System.Drawing.SystemColors.ControlText;
            TableStyleRight.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            TableStyleRight.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            TableStyleRight.WrapMode = System.Windows.Forms.DataGridViewTriState.False;

            // Latitude and longitude, columns 2 and 3, are right-aligned so their digits line up.
            MainDataGridView.Columns[2].DefaultCellStyle = TableStyleRight;
            MainDataGridView.Columns[3].DefaultCellStyle = TableStyleRight;

            DataGridViewCellStyle TableHeadingStyleRight = new DataGridViewCellStyle();
            TableHeadingStyleRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            TableHeadingStyleRight.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            TableHeadingStyleRight.BackColor = System.Drawing.SystemColors.Window;
            TableHeadingStyleRight.ForeColor = System.Drawing.SystemColors.ControlText;
            TableHeadingStyleRight.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            TableHeadingStyleRight.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            TableHeadingStyleRight.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            TableHeadingStyleRight.Padding = new System.Windows.Forms.Padding(1);

            // The matching right-aligned header style keeps each heading over its right-aligned
            // numbers.
            MainDataGridView.Columns[2].HeaderCell.Style = TableHeadingStyleRight;
            MainDataGridView.Columns[3].HeaderCell.Style = TableHeadingStyleRight;


            //-----------------------------------------------------------
            MainDataGridView.Columns[0].SortMode = DataGridViewColumnSortMode.Programmatic;
            // Programmatic mode means a header click doesn't sort the grid by itself;
            // MainDataGridView_ColumnHeaderMouseClick decides what happens.
            MainDataGridView.Columns[1].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[2].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[3].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[4].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[5].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[6].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[7].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[8].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[9].SortMode = DataGridViewColumnSortMode.Programmatic;


            //-----------------------------------------------------------
            MainDataGridView.Columns[0].ReadOnly = true;
            // Results are for viewing and copying only; edits would not reach StreetsArray.
            MainDataGridView.Columns[1].ReadOnly = true;
            MainDataGridView.Columns[2].ReadOnly = true;
            MainDataGridView.Columns[3].ReadOnly = true;
            MainDataGridView.Columns[4].ReadOnly = true;
            MainDataGridView.Columns[5].ReadOnly = true;
            MainDataGridView.Columns[6].ReadOnly = true;
            MainDataGridView.Columns[7].ReadOnly = true;
            MainDataGridView.Columns[8].ReadOnly = true;
            MainDataGridView.Columns[9].ReadOnly = true;

            //-----------------------------------------------------------
            MainDataGridView.Columns[0].Width = 250;
            // Column 0 holds the street name and is widest at 250; every other column is 80
            // pixels.
            MainDataGridView.Columns[1].Width = 80;
            MainDataGridView.Columns[2].Width = 80;
            MainDataGridView.Columns[3].Width = 80;
            MainDataGridView.Columns[4].Width = 80;
            MainDataGridView.Columns[5].Width = 80;
            MainDataGridView.Columns[6].Width = 80;
            MainDataGridView.Columns[7].Width = 80;
            MainDataGridView.Columns[8].Width = 80;
            MainDataGridView.Columns[9].Width = 80;

            MainDataGridView.Columns[0].HeaderText = "Name";
            MainDataGridView.Columns[1].HeaderText = "City";
            MainDataGridView.Columns[2].HeaderText = "Latitude";
            MainDataGridView.Columns[3].HeaderText = "Longitude";
            MainDataGridView.Columns[4].HeaderText = "Start Address";
            MainDataGridView.Columns[5].HeaderText = "End Address";
            MainDataGridView.Columns[6].HeaderText = "Code";
            // Columns 7 to 9 have blank headings, and FillRows writes nothing into them.
            MainDataGridView.Columns[7].HeaderText = " ";
            MainDataGridView.Columns[8].HeaderText = " ";
            MainDataGridView.Columns[9].HeaderText = " ";


            //===========================================================
            ((System.ComponentModel.ISupportInitialize)MainDataGridView).EndInit();
        }


        //==========================================================================================
        private void ClearGrid()
        {
            // Writes "" into every cell, padding rows included, so the copy handler and the grid
            // see empty strings instead of last search's values.
            for (int i = 0; i < MainDataGridView.RowCount; i++)
            {
                for (int j = 0; j < MainDataGridView.ColumnCount; j++)
                {
                    MainDataGridView.Rows[i].Cells[j].Value = "";
                }
            }
        }


        //==========================================================================================
        private void CopyButton_Click(object sender, EventArgs e)
        {
            //------------------------------
            string CopyBuf = "";

            // Rows whose first cell is blank, such as the padding rows, are skipped.
            for (int i = 0; i < MainDataGridView.RowCount; i++)
            {
                string OneLine = (string)MainDataGridView.Rows[i].Cells[0].Value;

                if (OneLine.Trim() != "")
                {
                    OneLine = "";

                    for (int j = 0; j < MainDataGridView.ColumnCount; j++)
                    {
                        // A tab follows every cell, including the last, so each copied line has
                        // ten tab-ended fields.
                        OneLine = OneLine + (string)MainDataGridView.Rows[i].Cells[j].Value + "\t";
                    }

                    // Lines end with CRLF, so two matches give two lines ready to paste into a
                    // spreadsheet.
                    CopyBuf = CopyBuf + OneLine + "\r\n";
                }
            }

            // When no row has a name, the clipboard is left as it was.
            if (CopyBuf == "") return;

            Clipboard.SetText(CopyBuf, TextDataFormat.UnicodeText);
        }

        //==========================================================================================
        private void DoSearch(string City, string Name, string Address)
        {
            // Resetting the count reuses the arrays from an earlier search; AddStreet overwrites
            // from slot 0 and old entries past the new count are ignored.
            StreetsArrayLast = 0;
            // Every keystroke in any of the three boxes runs a full search with all three trimmed
            // values.
            StreetList = MForm.MapData.AllStreets.FindStreets(City, Name, Address);

            // Five extra blank rows follow the matches, e.g. 3 matches give 8 rows; grid handlers
            // ignore any row at or past StreetsArrayLast.
            MainDataGridView.RowCount = StreetList.Count + 5;

            // Runs after RowCount is set, so the newly added rows are blanked too.
            ClearGrid();

            // "N0" adds group separators, e.g. 12345 matches show as "No. Listed: 12,345" under a
            // culture that uses commas.
            NumberListedLabel.Text = "No. Listed: " + StreetList.Count.ToString("N0");

            if (StreetList.Count < 1)
            {
                // With no matches, ShowStreet goes back to an empty Street and the button reads
                // "Close".
                ShowStreet = new Street();
                ShowStreetButton.Text = "Close";
                return;
            }

            // AddStreet fills StreetsArray in list order and makes SortIndexArray the identity
            // mapping, so rows stay in search order if SortByName skips sorting.
            foreach (Street OneStreet in StreetList)
            {
                AddStreet(OneStreet);
            }

            // Sorts only when there are at most 5000 matches; larger lists keep the order
            // FindStreets gave.
            SortByName();

            FillRows();
        }

        //==========================================================================================
        private void FillRows()
        {
            // Nothing to show when the last search found no streets.
            if (StreetsArrayLast == 0) return;

            string NameBuf;

            for (int RowNum = 0; RowNum < StreetsArrayLast; RowNum++)
            {
                // Goes through the sort index, so row order follows SortIndexArray while
                // StreetsArray keeps insertion order.
                Street StreetBuf = StreetsArray[SortIndexArray[RowNum]];

                MainDataGridView.Rows[RowNum].Cells[0].Value = StreetBuf.GetFeatureName();
                MainDataGridView.Rows[RowNum].Cells[1].Value = StreetBuf.GetCity();

                //------------------------
                double Lat = (StreetBuf.GetMinLat() + StreetBuf.GetMaxLat()) / 2.0;
                // Each coordinate is the midpoint of the street's bounding box, e.g. minimum and
                // maximum longitudes of -122.30 and -122.20 give -122.25.
                double Long = (StreetBuf.GetMinLong() + StreetBuf.GetMaxLong()) / 2.0;
                // "N6" gives six decimal places, so -122.25 is shown as "-122.250000".
                string LatStr = Lat.ToString("N6");
                string LongStr = Long.ToString("N6");

                // When the global setting is not decimal, both coordinates are shown in degrees,
                // minutes and seconds.
                if (!MForm.GlobalProps.GetLatLongIsDecimal())
                {
                    LatStr = Utility.ShowLatitudeInDegreeMinSec(Lat);
                    LongStr = Utility.ShowLongitudeInDegreeMinSec(Long);
                }

                // Runs after the format is chosen, so a longitude beyond 200 or a latitude beyond
                // 90 shows "n/a" in either format.
                if (Math.Abs(Long) > 200) LongStr = "n/a";
                if (Math.Abs(Lat) > 90) LatStr = "n/a";

                MainDataGridView.Rows[RowNum].Cells[2].Value = LatStr;
                MainDataGridView.Rows[RowNum].Cells[3].Value = LongStr;

                //------------------------
                string StartStr, EndStr;
                StartStr = StreetBuf.GetStartAddress().ToString();
                // A negative address number is shown as "n/a" instead of the number.
                if (StreetBuf.GetStartAddress() < 0) StartStr = "n/a";

                EndStr = StreetBuf.GetEndAddress().ToString();
                if (StreetBuf.GetEndAddress() < 0) EndStr = "n/a";

                MainDataGridView.Rows[RowNum].Cells[4].Value = StartStr;
                MainDataGridView.Rows[RowNum].Cells[5].Value = EndStr;

                //------------------------
                MainDataGridView.Rows[RowNum].Cells[6].Value = StreetBuf.GetFeatureClassCode();
            }

            // The first row in sorted order becomes the default pick, so Show works without a
            // click in the grid.
            ShowStreet = StreetsArray[SortIndexArray[0]];

            NameBuf = ShowStreet.GetFeatureName();
            // A nameless first street leaves the button reading "Close".
            if (NameBuf == "")
            {
                ShowStreetButton.Text = "Close";
                return;
            }

            NameBuf = ShowStreet.GetCity();
            // When the city is empty, the button shows only the name, avoiding a dangling comma.
            if (NameBuf.Length == 0)
            {
                ShowStreetButton.Text = "Show: " + ShowStreet.GetFeatureName();
                return;
            }

            // E.g. "Main St" in "Springfield" reads "Show: Main St, Springfield".
            ShowStreetButton.Text = "Show: " + ShowStreet.GetFeatureName() + ", " + ShowStreet.GetCity();
        }

        //==========================================================================================
        private void CityComboBox_TextChanged(object sender, EventArgs e)
        {
            // Ignores text changes before the form is first shown, such as ones raised while the
            // controls are set up.
            if (!FormShownOnce) return;

            DoSearch(CityComboBox.Text.Trim(), StreetNameTextBox.Text.Trim(), AddressTextBox.Text.Trim());
        }

        //==========================================================================================
        private void StreetNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Same guard and search as the city box, so all three boxes search the same way.
            if (!FormShownOnce) return;

            DoSearch(CityComboBox.Text.Trim(), StreetNameTextBox.Text.Trim(), AddressTextBox.Text.Trim());
        }

        //==========================================================================================
        private void AddressTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!FormShownOnce) return;

            // Fields are trimmed, so spaces alone before or after a value don't change the result.
            DoSearch(CityComboBox.Text.Trim(), StreetNameTextBox.Text.Trim(), AddressTextBox.Text.Trim());
        }



        //##########################################################################################
        // Arrays
        //##########################################################################################
        private Street[] StreetsArray;
        /// <summary>
        /// Number of streets from the current search held in StreetsArray; it doubles as the count
        /// of real rows in the grid.
        /// </summary>
        private int StreetsArrayLast;
        /// <summary>
        /// Maps each grid row to a slot in StreetsArray; sorting swaps only these indexes, never
        /// the streets.
        /// </summary>
        private int[] SortIndexArray;

        //==========================================================================================
        internal bool AddStreet(Street OneStreet)
        {
            try
            {
                //------------------
                if (StreetsArray == null)
                {
                    StreetsArrayLast = 0;
                    // Both arrays start with 8192 slots and keep the same length.
                    StreetsArray = new Street[8192];
                    SortIndexArray = new int[StreetsArray.Length];
                }

                //------------------
                StreetsArray[StreetsArrayLast] = OneStreet;
                // Each new street first maps to its own slot, so an unsorted list shows in
                // insertion order.
                SortIndexArray[StreetsArrayLast] = StreetsArrayLast;

                //------------------
                StreetsArrayLast++;

                //------------------
                if (StreetsArrayLast + 1 >= StreetsArray.Length)
                {
                    // Grows by 8192 while one spare slot is still free, e.g. the 8191st street
                    // grows the arrays from 8192 to 16384 slots.
                    try
                    {
                        Array.Resize(ref StreetsArray, StreetsArray.Length + 8192);
                        // Resized to StreetsArray's new length so the two arrays stay in step.
                        Array.Resize(ref SortIndexArray, StreetsArray.Length);
                    }
                    catch (Exception)
                    {
                        // When growing fails, the count resets to 0, the grid then treats every
                        // row as padding, and false is returned.
                        StreetsArrayLast = 0;
                        MessageBox.Show("Error: Not enough memory for the Streets arrays.", "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                return true;
            }
            catch (Exception Exc)
            {
                // Any other failure also resets the count and reports the message before returning
                // false.
                StreetsArrayLast = 0;

                MessageBox.Show("Error in AddStreet():\r\n" +
                    Exc.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        //==========================================================================================
        internal void SortByName()
        {
            // Lists over 5000 streets are not sorted, so this bubble sort's many passes don't
            // stall the window.
            if (StreetsArrayLast > 5000)  // Avoid causing "Not Responding" display for long lists.
                return;

            bool SortingNow;

            // Bubble sort on SortIndexArray: it repeats full passes until a pass makes no swap.
            do
            {
                SortingNow = false;
                for (int i = 0; i < StreetsArrayLast - 1; i++)
                {
                    // Names are compared without regard to case, so "main st" and "Main St" count
                    // as equal.
                    int ret = string.Compare(StreetsArray[SortIndexArray[i]].GetFeatureName(), StreetsArray[SortIndexArray[i + 1]].GetFeatureName(), true);

                    // Equal names are ordered by start address ascending, e.g. two "Main St"
                    // entries starting at 500 and 100 swap so 100 comes first.
                    if (ret == 0)
                    {
                        if (StreetsArray[SortIndexArray[i]].GetStartAddress() > StreetsArray[SortIndexArray[i + 1]].GetStartAddress())
                        {
                            int temp = SortIndexArray[i];
                            SortIndexArray[i] = SortIndexArray[i + 1];
                            SortIndexArray[i + 1] = temp;
                            SortingNow = true;
                        }
                    }
                    else if (0 < ret)
                    {
                        int temp = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = temp;
                        SortingNow = true;
                    }
                }
            } while (SortingNow);
        }



        //##########################################################################################
        // Events
        //##########################################################################################
        private void MainDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index is the header row.
            if (e.RowIndex < 0) return;
            // Padding rows past the last street are ignored.
            if (e.RowIndex >= StreetsArrayLast) return;

            // A single click picks the street and updates the button but does not close the form.
            ShowStreet = StreetsArray[SortIndexArray[e.RowIndex]];
            string NameBuf = ShowStreet.GetCity();

            // Same button text rule as FillRows: the city follows the name only when it is not
            // empty.
            if (NameBuf.Length == 0)
            {
                ShowStreetButton.Text = "Show: " + ShowStreet.GetFeatureName();
                return;
            }

            ShowStreetButton.Text = "Show: " + ShowStreet.GetFeatureName() + ", " + ShowStreet.GetCity();
        }

        //==========================================================================================
        private void MainDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The CellClick that precedes a double-click has already set ShowStreet. A
            // double-click on the header or a padding row is ignored.
            if (e.RowIndex < 0 || e.RowIndex >= StreetsArrayLast) return;
            // A double-click closes the form with the street the preceding CellClick set.
            ClosedWithValidSearch = true;
            Close();
        }

        //==========================================================================================
        private void MainDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // For more than 1000 rows a header click does nothing, not even refilling the rows.
            if (StreetsArrayLast > 1000) return;  // SortByName() is too slow for over 1000 rows.

            // Streets
            if (e.ColumnIndex == 0) SortByName();

            // Rows are rewritten in SortIndexArray order; only the name column re-sorts first, so
            // clicking any other header refills the rows in their present order.
            FillRows();
        }

        //==========================================================================================
        private void MainDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on a street row closes the form with that street, the same as a double-click.
            if (e.KeyCode == Keys.Enter)
            {

                DataGridViewCell CurrentCellBuf = MainDataGridView.CurrentCell;

                // CurrentCell is null until the user picks a row.
                if (CurrentCellBuf == null) return;

                int RowIndex = CurrentCellBuf.RowIndex;
                // Negative row indexes are ignored as in the other grid handlers.
                if (RowIndex < 0) return;

                // Streets
                if (RowIndex >= StreetsArrayLast) return;

                // Set before Close so selection events raised while the form closes can't
                // overwrite ShowStreet.
                DisableSelectionChanged = true;  // Since we are shutting down.
                // ShowStreet is set here as well as by SelectionChanged, so Enter always closes
                // with the row under the current cell.
                ShowStreet = StreetsArray[SortIndexArray[RowIndex]];
                ClosedWithValidSearch = true;
                Close();
            }
        }

        //==========================================================================================
        private void MainDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Skipped once the Enter handler has started closing the form.
            if (DisableSelectionChanged) return;

            DataGridViewCell CurrentCellBuf = MainDataGridView.CurrentCell;

            // CurrentCell is null when no cell is current, e.g. after the rows are cleared or
            // reset.
            if (CurrentCellBuf == null) return;
            if (CurrentCellBuf.RowIndex < 0) return;

            //--------
            // Streets
            if (CurrentCellBuf.RowIndex >= StreetsArrayLast) return;  // Indexes from CurrentCellBuf.RowIndex will be invalid.

            // Arrow-key moves and other selection changes update the pick just as a click does.
            ShowStreet = StreetsArray[SortIndexArray[CurrentCellBuf.RowIndex]];

            string NameBuf = ShowStreet.GetCity();

            // Same button text rule as CellClick and FillRows.
            if (NameBuf.Length == 0)
            {
                ShowStreetButton.Text = "Show: " + ShowStreet.GetFeatureName();
                return;
            }

            ShowStreetButton.Text = "Show: " + ShowStreet.GetFeatureName() + ", " + ShowStreet.GetCity();
        }


        //==========================================================================================
        private void button1_Click(object sender, EventArgs e)
        {
            MForm.MapData.AllStreets.GetFeatureCodes();
        }

        //==========================================================================================
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container when there is one, then the form itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //==========================================================================================
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StreetSearchForm));
            this.MiddlePanel = new System.Windows.Forms.Panel();
            this.MainDataGridView = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BottomPanel = new System.Windows.Forms.Panel();
            this.NumberListedLabel = new System.Windows.Forms.Label();
            this.CopyButton = new System.Windows.Forms.Button();
            this.ShowStreetButton = new System.Windows.Forms.Button();
            this.TopPanel = new System.Windows.Forms.Panel();
            this.CityComboBox = new System.Windows.Forms.ComboBox();
            this.AddressTextBox = new System.Windows.Forms.TextBox();
            this.AddressLabel = new System.Windows.Forms.Label();
            this.CityLabel = new System.Windows.Forms.Label();
            this.StreetNameLabel = new System.Windows.Forms.Label();
            this.StreetNameTextBox = new System.Windows.Forms.TextBox();
            this.GuideTextBox = new System.Windows.Forms.TextBox();
            this.MiddlePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).BeginInit();
            this.BottomPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MiddlePanel
            // 
            this.MiddlePanel.BackColor = System.Drawing.Color.Silver;
            this.MiddlePanel.Controls.Add(this.MainDataGridView);
            this.MiddlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MiddlePanel.Location = new System.Drawing.Point(0, 150);
            this.MiddlePanel.Name = "MiddlePanel";
            this.MiddlePanel.Size = new System.Drawing.Size(791, 265);
            this.MiddlePanel.TabIndex = 5;
            // 
            // MainDataGridView
            // 
            this.MainDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MainDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column9,
            this.Column10});
            this.MainDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainDataGridView.Location = new System.Drawing.Point(0, 0);
            this.MainDataGridView.Name = "MainDataGridView";
            this.MainDataGridView.RowTemplate.Height = 24;
            this.MainDataGridView.Size = new System.Drawing.Size(791, 265);
            this.MainDataGridView.TabIndex = 2;
            this.MainDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.MainDataGridView_CellClick);
            this.MainDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.MainDataGridView_CellDoubleClick);
            this.MainDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.MainDataGridView_ColumnHeaderMouseClick);
            this.MainDataGridView.SelectionChanged += new System.EventHandler(this.MainDataGridView_SelectionChanged);
            this.MainDataGridView.KeyDown += new KeyEventHandler(this.MainDataGridView_KeyDown);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Column3";
            this.Column3.Name = "Column3";
            // 
            // Column4
            // 
            this.Column4.HeaderText = "Column4";
            this.Column4.Name = "Column4";
            // 
            // Column5
            // 
            this.Column5.HeaderText = "Column5";
            this.Column5.Name = "Column5";
            // 
            // Column6
            // 
            this.Column6.HeaderText = "Column6";
            this.Column6.Name = "Column6";
            // 
            // Column7
            // 
            this.Column7.HeaderText = "Column7";
            this.Column7.Name = "Column7";
            // 
            // Column8
            // 
            this.Column8.HeaderText = "Column8";
            this.Column8.Name = "Column8";
            // 
            // Column9
            // 
            this.Column9.HeaderText = "Column9";
            this.Column9.Name = "Column9";
            // 
            // Column10
            // 
            this.Column10.HeaderText = "Column10";
            this.Column10.Name = "Column10";
            // 
            // BottomPanel
            // 
            this.BottomPanel.BackColor = System.Drawing.Color.Silver;
            this.BottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BottomPanel.Controls.Add(this.NumberListedLabel);
            this.BottomPanel.Controls.Add(this.CopyButton);
            this.BottomPanel.Controls.Add(this.ShowStreetButton);
            this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomPanel.Location = new System.Drawing.Point(0, 415);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new System.Drawing.Size(791, 40);
            this.BottomPanel.TabIndex = 3;
            // 
            // NumberListedLabel
            // 
            this.NumberListedLabel.AutoSize = true;
            this.NumberListedLabel.Location = new System.Drawing.Point(540, 10);
            this.NumberListedLabel.Name = "NumberListedLabel";
            this.NumberListedLabel.Size = new System.Drawing.Size(91, 18);
            this.NumberListedLabel.TabIndex = 2;
            this.NumberListedLabel.Text = "No. Listed: 0";
            // 
            // CopyButton
            // 
            this.CopyButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CopyButton.Location = new System.Drawing.Point(356, 6);
            this.CopyButton.Name = "CopyButton";
            this.CopyButton.Size = new System.Drawing.Size(160, 26);
            this.CopyButton.TabIndex = 2;
            this.CopyButton.Text = "C&opy to Clipboard";
            this.CopyButton.UseVisualStyleBackColor = true;
            this.CopyButton.Click += new System.EventHandler(this.CopyButton_Click);
            // 
            // ShowStreetButton
            // 
            this.ShowStreetButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowStreetButton.Location = new System.Drawing.Point(8, 6);
            this.ShowStreetButton.Name = "ShowStreetButton";
            this.ShowStreetButton.Size = new System.Drawing.Size(338, 26);
            this.ShowStreetButton.TabIndex = 1;
            this.ShowStreetButton.Text = "&Show: n/a";
            this.ShowStreetButton.UseVisualStyleBackColor = true;
            this.ShowStreetButton.Click += new System.EventHandler(this.ShowStreetButton_Click);
            // 
            // TopPanel
            // 
            this.TopPanel.BackColor = System.Drawing.Color.Silver;
            this.TopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TopPanel.Controls.Add(this.CityComboBox);
            this.TopPanel.Controls.Add(this.AddressTextBox);
            this.TopPanel.Controls.Add(this.AddressLabel);
            this.TopPanel.Controls.Add(this.CityLabel);
            this.TopPanel.Controls.Add(this.StreetNameLabel);
            this.TopPanel.Controls.Add(this.StreetNameTextBox);
            this.TopPanel.Controls.Add(this.GuideTextBox);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(791, 150);
            this.TopPanel.TabIndex = 1;
            // 
            // CityComboBox
            // 
            this.CityComboBox.FormattingEnabled = true;
            this.CityComboBox.Location = new System.Drawing.Point(96, 114);
            this.CityComboBox.Name = "CityComboBox";
            this.CityComboBox.Size = new System.Drawing.Size(121, 25);
            this.CityComboBox.TabIndex = 1;
            this.CityComboBox.TextChanged += new System.EventHandler(this.CityComboBox_TextChanged);
            // 
            // AddressTextBox
            // 
            this.AddressTextBox.Location = new System.Drawing.Point(536, 114);
            this.AddressTextBox.Name = "AddressTextBox";
            this.AddressTextBox.Size = new System.Drawing.Size(100, 23);
            this.AddressTextBox.TabIndex = 3;
            this.AddressTextBox.TextChanged += new System.EventHandler(this.AddressTextBox_TextChanged);
            // 
            // AddressLabel
            // 
            this.AddressLabel.AutoSize = true;
            this.AddressLabel.Location = new System.Drawing.Point(466, 118);
            this.AddressLabel.Name = "AddressLabel";
            this.AddressLabel.Size = new System.Drawing.Size(66, 18);
            this.AddressLabel.TabIndex = 7;
            this.AddressLabel.Text = "&Address:";
            // 
            // CityLabel
            // 
            this.CityLabel.AutoSize = true;
            this.CityLabel.Location = new System.Drawing.Point(4, 118);
            this.CityLabel.Name = "CityLabel";
            this.CityLabel.Size = new System.Drawing.Size(92, 18);
            this.CityLabel.TabIndex = 3;
            this.CityLabel.Text = "Closest &City:";
            // 
            // StreetNameLabel
            // 
            this.StreetNameLabel.AutoSize = true;
            this.StreetNameLabel.Location = new System.Drawing.Point(232, 118);
            this.StreetNameLabel.Name = "StreetNameLabel";
            this.StreetNameLabel.Size = new System.Drawing.Size(95, 18);
            this.StreetNameLabel.TabIndex = 2;
            this.StreetNameLabel.Text = "&Street Name:";
            // 
            // StreetNameTextBox
            // 
            this.StreetNameTextBox.BackColor = System.Drawing.Color.White;
            this.StreetNameTextBox.Location = new System.Drawing.Point(328, 114);
            this.StreetNameTextBox.Name = "StreetNameTextBox";
            this.StreetNameTextBox.Size = new System.Drawing.Size(124, 23);
            this.StreetNameTextBox.TabIndex = 2;
            this.StreetNameTextBox.TextChanged += new System.EventHandler(this.StreetNameTextBox_TextChanged);
            // 
            // GuideTextBox
            // 
            this.GuideTextBox.Location = new System.Drawing.Point(6, 6);
            this.GuideTextBox.Multiline = true;
            this.GuideTextBox.Name = "GuideTextBox";
            this.GuideTextBox.ReadOnly = true;
            this.GuideTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.GuideTextBox.Size = new System.Drawing.Size(774, 100);
            this.GuideTextBox.TabIndex = 0;
            this.GuideTextBox.TabStop = false;
            // 
            // StreetSearchForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(791, 455);
            this.Controls.Add(this.MiddlePanel);
            this.Controls.Add(this.BottomPanel);
            this.Controls.Add(this.TopPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "StreetSearchForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Street Search";
            this.Shown += new System.EventHandler(this.StreetSearchForm_Shown);
            this.MiddlePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).EndInit();
            this.BottomPanel.ResumeLayout(false);
            this.BottomPanel.PerformLayout();
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
