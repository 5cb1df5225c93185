/*
 * Searches the US counties, by name, State or both, and returns the one the user picks. Any change
 * to the name box or to the State box runs DoSearch. DoSearch rebuilds CountyList, sizes the grid
 * to match, picks the first county and fills the rows through FillRows. CountyList and the grid
 * rows share one index order. Clicks, selection changes and sorts all rely on that order, so row i
 * always shows CountyList[i]. Picking by double-click, Enter or the Show button sets
 * ClosedWithValidSearch and closes the form; the caller then reads GetClosedWithValidSearch and
 * GetShowCityRec.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Search for a US county, the county counterpart of CitySearchForm. The counties come from
    /// the city data through MapData.AllCities.FindCounties, which returns one county seat city
    /// per county; that CityRec (County, State and the seat's Latitude/Longitude) is what
    /// GetShowCityRec hands back to the map.
    /// </summary>
    public partial class CountySearchForm : Form
    {
        /// <summary>
        /// The States listed for picking, in list order; DownloadStreetsForm lists them too.
        /// </summary>
        internal static readonly string[] StateAbbreviations = new string[]
        {
            "AL", "AK", "AZ", "AR", "CA", "CO", "CT", "DE", "DC", "FL", "GA", "HI", "ID", "IL",
            "IN", "IA", "KS", "KY", "LA", "ME", "MD", "MA", "MI", "MN", "MS", "MO", "MT", "NE",
            "NV", "NH", "NJ", "NM", "NY", "NC", "ND", "OH", "OK", "OR", "PA", "PR", "RI", "SC",
            "SD", "TN", "TX", "UT", "VA", "VI", "VT", "WA", "WI", "WV", "WY"
        };

        /// <summary>
        /// Lets CountySearchForm_Shown do its setup only the first time it runs.
        /// </summary>
        private bool FormShownOnce;
        /// <summary>
        /// Gives access to the city data (MapData.AllCities) and to the latitude/longitude display
        /// setting (GlobalProps).
        /// </summary>
        private MainForm MForm;
        /// <summary>
        /// The county handed back to the caller. Each search, click, selection change or Enter
        /// replaces it.
        /// </summary>
        private CityRec ShowCityRec;
        /// <summary>
        /// Set to true only just before Close on the pick paths. Closing the window any other way
        /// leaves it false.
        /// </summary>
        private bool ClosedWithValidSearch;
        /// <summary>
        /// The county seat records of the last search, in the order shown in the grid.
        /// </summary>
        private List<CityRec> CountyList;

        /// <summary>
        /// True while the grid's row count changes and while the form closes after Enter, so
        /// selection events raised then don't replace ShowCityRec.
        /// </summary>
        private bool DisableSelectionChanged;

        /// <summary>
        /// Private, so outside code must pass a MainForm, without which DoSearch has no city data
        /// to search.
        /// </summary>
        private CountySearchForm()
        {
            InitializeComponent();
        }
        ///===============================================================
        internal CountySearchForm(MainForm UseForm)
        {
            InitializeComponent();

            MForm = UseForm;
            ShowCityRec = new CityRec();
            CountyList = new List<CityRec>();

            // The grid and the State list must exist before the texts below are set, because
            // setting them can start a search.
            SetupGrid();
            SetupStatesComboBox();

            string s = "To find a US County, type the first few letters of it in the space, selecting the US State if applicable. " +
                "You can also pick only a State to list all of its Counties. " +
                "You can double-click on a County in the list, or you can highlight a County and select the Show button or press the Enter Key. " +
                "If there's only one County in the list, you can press Enter to bring it up.\r\n\r\n" +
                "Data can be sorted by Column by just mouse-clicking on the applicable Column header." +
                "  Choose the Copy button to copy the County data to the Clipboard, where you can paste the data" +
                " as you may desire.";

            GuideTextBox.Text = s;
            CountyNameTextBox.Text = "";
            // Setting this text raises StateComboBox_TextChanged. DoSearch then runs once with an
            // empty name and "All States", which lists nothing and makes the Show button read
            // Close.
            StateComboBox.Text = "All States";
        }
        ///===============================================================
        internal bool GetClosedWithValidSearch()
        {
            return ClosedWithValidSearch;
        }
        ///===============================================================
        /// <summary>
        /// The county seat record of the county picked. County is null when nothing was found.
        /// </summary>
        internal CityRec GetShowCityRec()
        {
            return ShowCityRec;
        }
        ///===============================================================
        private void CountySearchForm_Shown(object sender, EventArgs e)
        {
            if (FormShownOnce == true)
                return;

            SetGuideBoxWidth();
            FormShownOnce = true;

            // Puts the caret in the name box, so the first key typed starts a search.
            CountyNameTextBox.Select();
        }
        ///===============================================================
        private void SetGuideBoxWidth()
        {
            Size sz = GuideTextBox.Size;
            // Leaves 6 pixels on each side, matching the box's x of 6, plus 2 for the panel's
            // single border. For example, a client width of 792 gives 778.
            sz.Width = this.ClientSize.Width - 6 - 6 - 2;
            // Keeps the box usable when the form is made very narrow.
            if (sz.Width < 100)
                sz.Width = 100;
            GuideTextBox.Size = sz;
        }
        ///===============================================================
        private void CountySearchForm_Resize(object sender, EventArgs e)
        {
            SetGuideBoxWidth();
        }
        ///===============================================================
        private void SetupGrid()
        {
            MainDataGridView.AllowUserToAddRows = false;
            MainDataGridView.AllowUserToDeleteRows = false;
            MainDataGridView.AllowUserToResizeRows = false;
            MainDataGridView.AllowUserToResizeColumns = true;
            // With this mode, a Ctrl+C copy of the selected cells includes the column headers.
            MainDataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            MainDataGridView.RowHeadersVisible = false;
            // In cell selection, CurrentCell.RowIndex is the row the handlers below use to index
            // CountyList.
            MainDataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            MainDataGridView.GridColor = SystemColors.AppWorkspace;

            DataGridViewCellStyle HeaderStyle = new DataGridViewCellStyle();
            HeaderStyle.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            HeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            HeaderStyle.BackColor = SystemColors.Control;
            HeaderStyle.ForeColor = SystemColors.WindowText;
            HeaderStyle.WrapMode = DataGridViewTriState.True;
            MainDataGridView.ColumnHeadersDefaultCellStyle = HeaderStyle;

            DataGridViewCellStyle NumberStyle = new DataGridViewCellStyle();
            NumberStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Columns 3 to 5 hold latitude, longitude and population, so they are right-aligned.
            MainDataGridView.Columns[3].DefaultCellStyle = NumberStyle;
            MainDataGridView.Columns[4].DefaultCellStyle = NumberStyle;
            MainDataGridView.Columns[5].DefaultCellStyle = NumberStyle;

            for (int i = 0; i < MainDataGridView.ColumnCount; ++i)
            {
                // Programmatic mode stops the grid from reordering rows itself, which would break
                // the row-to-CountyList match. Sorting is done in
                // MainDataGridView_ColumnHeaderMouseClick instead.
                MainDataGridView.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                MainDataGridView.Columns[i].ReadOnly = true;
            }
        }
        ///===============================================================
        private void SetupStatesComboBox()
        {
            // Keeps "All States" first and the abbreviations in the order of StateAbbreviations.
            StateComboBox.Sorted = false;
            StateComboBox.Items.Clear();
            StateComboBox.BeginUpdate();
            // This text must match the "all states" test in DoSearch, which treats it as no State.
            StateComboBox.Items.Add("All States");
            foreach (string Abbrev in StateAbbreviations)
                StateComboBox.Items.Add(Abbrev);
            StateComboBox.EndUpdate();
        }
        ///===============================================================
        /// <summary>
        /// Lists the counties whose name starts with Name (ignoring case) in the State given. With
        /// no name and no State ("All States") nothing is listed. The first county found becomes
        /// the one to show.
        /// </summary>
        private void DoSearch(string Name, string State)
        {
            if (Name == null)
                Name = "";

            if (State == null)
                State = "";

            CountyList = new List<CityRec>();

            // StateTest only decides whether to search at all. FindCounties still gets State as
            // given, "All States" included.
            string StateTest = State.Trim().ToLower();
            if (StateTest == "all states")
                StateTest = "";

            // For example, an empty name with "TX" lists every Texas county, while an empty name
            // with "All States" lists none.
            if (Name.Trim().Length > 0 || StateTest.Length > 0)
            {
                SortedDictionary<string, CityRec> Found = MForm.MapData.AllCities.FindCounties(Name, State);

                // The counties come out in the SortedDictionary's key order.
                foreach (CityRec Rec in Found.Values)
                {
                    // Records with a null or blank county are left out, so every listed row has a
                    // county name for the Show button.
                    if (Rec.County == null)
                        continue;

                    if (Rec.County.Trim().Length == 0)
                        continue;

                    CountyList.Add(Rec);
                }
            }

            // "N0" adds group separators, so 1234 shows as 1,234 in cultures that use commas.
            NumberListedLabel.Text = "No. Listed: " + CountyList.Count.ToString("N0");

            // Changing RowCount adds or removes blank rows and can raise SelectionChanged while
            // the rows don't match CountyList yet.
            DisableSelectionChanged = true;
            MainDataGridView.RowCount = CountyList.Count;
            DisableSelectionChanged = false;

            // With no counties, the pick is reset to a new empty record. The button reads Close,
            // but clicking it still sets ClosedWithValidSearch.
            if (CountyList.Count < 1)
            {
                ShowCityRec = new CityRec();
                ShowCountyButton.Text = "Close";
                return;
            }

            // The first county becomes the pick before the user selects anything, so Enter or Show
            // works right away.
            SetShowCityRec(CountyList[0]);

            // Runs after RowCount is set, so every CountyList index has a row to fill.
            FillRows();
        }
        ///===============================================================
        private void FillRows()
        {
            // The display format is read once per fill and applies to every row.
            bool IsDecimal = MForm.GlobalProps.GetLatLongIsDecimal();

            for (int i = 0; i < CountyList.Count; ++i)
            {
                CityRec Rec = CountyList[i];
                DataGridViewRow Row = MainDataGridView.Rows[i];

                Row.Cells[0].Value = Rec.County;
                Row.Cells[1].Value = Rec.State;
                Row.Cells[2].Value = Rec.Name;

                // Decimal form uses six places, for example 30.267153.
                string LatString = Rec.Latitude.ToString("N6");
                string LongString = Rec.Longitude.ToString("N6");
                if (IsDecimal == false)
                {
                    LatString = Utility.ShowLatitudeInDegreeMinSec(Rec.Latitude);
                    LongString = Utility.ShowLongitudeInDegreeMinSec(Rec.Longitude);
                }

                // Any value whose magnitude is over 200 shows n/a in place of the text above, in
                // either format.
                if (Math.Abs(Rec.Latitude) > 200)
                    LatString = "n/a";

                if (Math.Abs(Rec.Longitude) > 200)
                    LongString = "n/a";

                Row.Cells[3].Value = LatString;
                Row.Cells[4].Value = LongString;

                // Zero or negative populations show n/a.
                if (Rec.Population < 1)
                    Row.Cells[5].Value = "n/a";
                else
                    Row.Cells[5].Value = Rec.Population.ToString("N0");
            }
        }
        ///===============================================================
        private void SetShowCityRec(CityRec Rec)
        {
            ShowCityRec = Rec;
            // For example, a seat record with County "Travis" and State "TX" makes the button read
            // "Show: Travis, TX".
            ShowCountyButton.Text = "Show: " + Rec.County + ", " + Rec.State;
        }
        ///===============================================================
        private void CountyNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke reruns the whole search and refills the grid.
            DoSearch(CountyNameTextBox.Text, StateComboBox.Text);
        }
        ///===============================================================
        private void StateComboBox_TextChanged(object sender, EventArgs e)
        {
            DoSearch(CountyNameTextBox.Text, StateComboBox.Text);
        }
        ///===============================================================
        private void ShowCountyButton_Click(object sender, EventArgs e)
        {
            // Closes whatever the list holds, including the empty record when nothing is listed.
            ClosedWithValidSearch = true;
            Close();
        }
        ///===============================================================
        private void MainDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header row come in with RowIndex -1.
            if (e.RowIndex < 0)
                return;

            // Guards against a row index that no longer fits CountyList.
            if (e.RowIndex >= CountyList.Count)
                return;

            SetShowCityRec(CountyList[e.RowIndex]);
        }
        ///===============================================================
        private void MainDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            if (e.RowIndex >= CountyList.Count)
                return;

            SetShowCityRec(CountyList[e.RowIndex]);
            ClosedWithValidSearch = true;
            Close();
        }
        ///===============================================================
        private void MainDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (DisableSelectionChanged == true)
                return;

            DataGridViewCell Cell = MainDataGridView.CurrentCell;

            if (Cell == null)
                return;

            if (Cell.RowIndex < 0)
                return;

            if (Cell.RowIndex >= CountyList.Count)
                return;

            SetShowCityRec(CountyList[Cell.RowIndex]);
        }
        ///===============================================================
        private void MainDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;

            DataGridViewCell Cell = MainDataGridView.CurrentCell;

            if (Cell == null)
                return;

            if (Cell.RowIndex < 0)
                return;

            if (Cell.RowIndex >= CountyList.Count)
                return;

            // Stops selection changes raised during closing from overwriting the pick made on the
            // next line.
            DisableSelectionChanged = true;

            SetShowCityRec(CountyList[Cell.RowIndex]);
            ClosedWithValidSearch = true;
            Close();
        }
        ///===============================================================
        private void CountyNameTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;

            // Enter in the name box picks only when exactly one county is listed; otherwise it
            // does nothing.
            if (CountyList.Count == 1)
            {
                SetShowCityRec(CountyList[0]);
                ClosedWithValidSearch = true;
                Close();
            }
        }
        ///===============================================================
        private void MainDataGridView_ColumnHeaderMouseClick(object sender,
            DataGridViewCellMouseEventArgs e)
        {
            // Fewer than two rows leave nothing to reorder.
            if (CountyList.Count < 2)
                return;

            Comparison<CityRec> Compare = null;

            // Text columns compare without regard to case. Every sort is ascending, so clicking
            // the same header again gives the same order.
            if (e.ColumnIndex == 0)
                Compare = delegate (CityRec a, CityRec b) { return string.Compare(a.County, b.County, true); };

            if (e.ColumnIndex == 1)
                Compare = delegate (CityRec a, CityRec b) { return string.Compare(a.State, b.State, true); };

            if (e.ColumnIndex == 2)
                Compare = delegate (CityRec a, CityRec b) { return string.Compare(a.Name, b.Name, true); };

            // Numeric columns sort on the stored values, not the shown text, so n/a rows sort by
            // their raw numbers.
            if (e.ColumnIndex == 3)
                Compare = delegate (CityRec a, CityRec b) { return a.Latitude.CompareTo(b.Latitude); };

            if (e.ColumnIndex == 4)
                Compare = delegate (CityRec a, CityRec b) { return a.Longitude.CompareTo(b.Longitude); };

            if (e.ColumnIndex == 5)
                Compare = delegate (CityRec a, CityRec b) { return a.Population.CompareTo(b.Population); };

            if (Compare == null)
                return;

            // List.Sort doesn't keep the order of equal entries. FillRows then rewrites every row
            // so the grid follows the new list order.
            CountyList.Sort(Compare);

            FillRows();
        }
        ///===============================================================
        private void CopyButton_Click(object sender, EventArgs e)
        {
            // Builds tab-separated text: a header line, then one line per row, each line ending in
            // a tab and a CRLF.
            string s = "";
            for (int j = 0; j < MainDataGridView.ColumnCount; ++j)
                s += MainDataGridView.Columns[j].HeaderText + "\t";
            s += "\r\n";

            for (int i = 0; i < MainDataGridView.RowCount; ++i)
            {
                string svalue = "";

                // FillRows stores every cell as a string, so the cast holds for filled rows.
                for (int j = 0; j < MainDataGridView.ColumnCount; ++j)
                    svalue += (string)MainDataGridView.Rows[i].Cells[j].Value + "\t";

                s += svalue + "\r\n";
            }

            // Clipboard.SetText can throw when the Clipboard can't be opened. The error is shown
            // in a message box instead of being passed on.
            try
            {
                Clipboard.SetText(s, TextDataFormat.UnicodeText);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: Could not copy to the Clipboard.\r\n" + ex.Message,
                    MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        ///===============================================================
    }
}
