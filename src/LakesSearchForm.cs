/*
 * Lets the user find a lake by typing the first letters of its name and picking a state, then
 * hands the chosen lake record back to the caller. Each change of name or state runs DoSearch,
 * which merges matches from two lake lists of MForm.MapData, drops repeated name-and-state pairs
 * and stores the rest in LakeArray. FillRows then writes them to the grid through SortIndexArray,
 * which maps each displayed row to an array entry and is reordered by the header-click sorts.
 * Clicks, selection changes and the Enter key set ShowLakeRec; the Show button, a double-click or
 * Enter close the form with ClosedWithValidSearch set, and the caller reads both afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor
{
    public partial class LakesSearchForm : Form
    {
        /// <summary>
        /// The designer code builds and wires these controls; SetupGrid then restyles them. Only
        /// the first four columns receive lake data; the other six only ever hold empty strings.
        /// </summary>
        DataGridView MainDataGridView;
        DataGridViewTextBoxColumn Column1;
        DataGridViewTextBoxColumn Column2;
        DataGridViewTextBoxColumn Column3;
        DataGridViewTextBoxColumn Column4;
        DataGridViewTextBoxColumn Column5;
        DataGridViewTextBoxColumn Column6;
        DataGridViewTextBoxColumn Column7;
        DataGridViewTextBoxColumn Column8;
        DataGridViewTextBoxColumn Column9;
        DataGridViewTextBoxColumn Column10;

        /// <summary>
        /// Set by the first Shown event; the text-changed handlers search only once it is true.
        /// </summary>
        private bool FormShownOnce;
        /// <summary>
        /// Set just before Close by the Show button, a double-click on a lake row or the Enter key;
        /// the caller reads it through GetClosedWithValidSearch.
        /// </summary>
        private bool ClosedWithValidSearch;
        private MainForm MForm;
        /// <summary>
        /// The record the form would return right now; it is a blank LakeRec whenever the list is
        /// empty.
        /// </summary>
        private LakeRec ShowLakeRec;
        /// <summary>
        /// Search results in the key order of DoSearch's dictionary; this order stays fixed while
        /// the user re-sorts.
        /// </summary>
        private LakeRec[] LakeArray;
        /// <summary>
        /// Number of filled entries in LakeArray and therefore of real rows in the grid; rows from
        /// this index on are blank padding.
        /// </summary>
        private int LakeArrayLast;
        /// <summary>
        /// Entry Row holds the LakeArray index shown in grid row Row, so the sorts only swap
        /// indexes and never move records.
        /// </summary>
        private int[] SortIndexArray;
        /// <summary>
        /// Set only by the Enter key handler, so that any SelectionChanged raised after a lake has
        /// been chosen cannot replace ShowLakeRec.
        /// </summary>
        private bool DisableSelectionChanged;

        /// <summary>
        /// Builds the controls only; MForm stays null and no search runs, so only the internal
        /// constructor yields a working search form.
        /// </summary>
        private LakesSearchForm() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order matters: the grid columns and the state list must exist before DoSearch fills
        /// rows and reads StateComboBox.Text.
        /// </summary>
        internal LakesSearchForm(MainForm UseForm) : base()
        {
            InitializeComponent();
            MForm = UseForm;
            SetupGrid();
            SetupStatesComboBox();
            try
            {
                // These first arrays are replaced on every DoSearch call, which sizes them to the
                // number of matches.
                LakeArray = new LakeRec[1024];
                SortIndexArray = new int[LakeArray.Length];
            }
            catch (Exception catchException)
            {
                LakeArrayLast = 0;
                MessageBox.Show("Not enough memory for the Lake arrays.\r\n" + catchException.Message,
                    "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            string Instructions = "To find a Lake, type the first few letters of its name in the space, selecting the " +
                "State as desired. You can also double-click on a Lake in the list, or you can highlight a Lake and " +
                "select the Show button or press the Enter Key.\r\n\r\n" +
                "If there's only one Lake in the list, you can press Enter to bring it up. Some lake names begin with the word Lake, " +
                "like Lake Erie, Lake Michigan, etc. If you are not finding what you are looking for, try entering the word 'Lake' before the name.\r\n\r\n" + 
                "Choose the Copy button to copy the Lake data " +
                "to the Clipboard, from where you can paste the data as desired.";
            GuideTextBox.Text = Instructions;

            ShowLakeRec = new LakeRec();
            // Fills the list at construction with whatever the name box and the state box hold at
            // this point, before the text-changed handlers are allowed to search.
            DoSearch(LakeNameTextBox.Text, StateComboBox.Text);
        }

        /// <summary>
        /// Tracks the form's outer width, borders included; at the designed width of 650 the guide
        /// box would become 612 pixels wide.
        /// </summary>
        private void SetGuideBoxWidth()
        {
            Size Size = GuideTextBox.Size;
            Size.Width = this.Width - 38;
            GuideTextBox.Size = Size;
        }

        internal bool GetClosedWithValidSearch()
        {
            return ClosedWithValidSearch;
        }

        /// <summary>
        /// After the form closes this is the lake last picked, the first listed row after a fill,
        /// or a blank record if nothing matched.
        /// </summary>
        internal LakeRec GetShowLakeRec()
        {
            return ShowLakeRec;
        }

        /// <summary>
        /// Header clicks do not sort the grid itself because every column uses Programmatic sort
        /// mode; MainDataGridView_ColumnHeaderMouseClick reorders SortIndexArray and refills the
        /// rows instead.
        /// </summary>
        private void SetupGrid()
        {
            ((ISupportInitialize)MainDataGridView).BeginInit();
            MainDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            MainDataGridView.AllowUserToAddRows = false;
            MainDataGridView.AllowUserToDeleteRows = false;
            MainDataGridView.AllowUserToResizeRows = false;
            MainDataGridView.AllowUserToResizeColumns = true;
            // Governs the grid's own copy command; the Copy button builds its text separately and
            // leaves out the headers.
            MainDataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            MainDataGridView.RowHeadersVisible = false;
            MainDataGridView.RowTemplate.Height = 24;
            MainDataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            MainDataGridView.GridColor = SystemColors.AppWorkspace;
            DataGridViewCellStyle DataStyle = new DataGridViewCellStyle(); DataStyle.Font = new Font("Microsoft Sans Serif", 14, FontStyle.Regular, GraphicsUnit.Pixel);
            DataStyle.Alignment = DataGridViewContentAlignment.MiddleLeft; DataStyle.BackColor = SystemColors.Window;
            DataStyle.ForeColor = SystemColors.ControlText;
            DataStyle.SelectionBackColor = SystemColors.Highlight;
            DataStyle.SelectionForeColor = SystemColors.HighlightText;
            DataStyle.WrapMode = DataGridViewTriState.False;
            DataStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            MainDataGridView.DefaultCellStyle = DataStyle;

            DataGridViewCellStyle HeaderStyle = new DataGridViewCellStyle();
            HeaderStyle.Font = new Font("Microsoft Sans Serif", 14, FontStyle.Regular, GraphicsUnit.Pixel);
            HeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft; HeaderStyle.BackColor = SystemColors.Control;
            HeaderStyle.ForeColor = SystemColors.WindowText;
            HeaderStyle.SelectionBackColor = SystemColors.Highlight;
            HeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            HeaderStyle.WrapMode = DataGridViewTriState.True;
            MainDataGridView.ColumnHeadersDefaultCellStyle = HeaderStyle;

            // Numeric Columns
            DataGridViewCellStyle NumericStyle = new DataGridViewCellStyle();
            NumericStyle.Font = new Font("Microsoft Sans Serif", 14, FontStyle.Regular, GraphicsUnit.Pixel);
            NumericStyle.Alignment = DataGridViewContentAlignment.MiddleRight; NumericStyle.BackColor = SystemColors.Window;
            NumericStyle.ForeColor = SystemColors.ControlText;
            NumericStyle.SelectionBackColor = SystemColors.Highlight;
            NumericStyle.SelectionForeColor = SystemColors.HighlightText;
            NumericStyle.WrapMode = DataGridViewTriState.False;
            // Latitude and longitude are right-aligned so the decimal places of the N6 strings
            // line up.
            MainDataGridView.Columns[2].DefaultCellStyle = NumericStyle;
            MainDataGridView.Columns[3].DefaultCellStyle = NumericStyle;

            DataGridViewCellStyle NumericHeaderStyle = new DataGridViewCellStyle();
            NumericHeaderStyle.Font = new Font("Microsoft Sans Serif", 14, FontStyle.Regular, GraphicsUnit.Pixel);
            NumericHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleRight; NumericHeaderStyle.BackColor = SystemColors.Window;
            NumericHeaderStyle.ForeColor = SystemColors.ControlText;
            NumericHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            NumericHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            NumericHeaderStyle.WrapMode = DataGridViewTriState.True;
            NumericHeaderStyle.Padding = new Padding(1);
            MainDataGridView.Columns[2].HeaderCell.Style = NumericHeaderStyle;
            MainDataGridView.Columns[3].HeaderCell.Style = NumericHeaderStyle;

            MainDataGridView.Columns[0].SortMode = DataGridViewColumnSortMode.Programmatic;  // Name
            MainDataGridView.Columns[1].SortMode = DataGridViewColumnSortMode.Programmatic;  // State
            MainDataGridView.Columns[2].SortMode = DataGridViewColumnSortMode.Programmatic;  // Latitude
            MainDataGridView.Columns[3].SortMode = DataGridViewColumnSortMode.Programmatic;  // Longitude
            MainDataGridView.Columns[4].SortMode = DataGridViewColumnSortMode.Programmatic;  // Empty
            MainDataGridView.Columns[5].SortMode = DataGridViewColumnSortMode.Programmatic;  // Empty
            MainDataGridView.Columns[6].SortMode = DataGridViewColumnSortMode.Programmatic;  // Empty
            MainDataGridView.Columns[7].SortMode = DataGridViewColumnSortMode.Programmatic;  // Empty
            MainDataGridView.Columns[8].SortMode = DataGridViewColumnSortMode.Programmatic;  // Empty
            MainDataGridView.Columns[9].SortMode = DataGridViewColumnSortMode.Programmatic;  // Empty
            MainDataGridView.Columns[0].ReadOnly = true;
            MainDataGridView.Columns[1].ReadOnly = true;
            MainDataGridView.Columns[2].ReadOnly = true;
            MainDataGridView.Columns[3].ReadOnly = true;
            MainDataGridView.Columns[4].ReadOnly = true;
            MainDataGridView.Columns[5].ReadOnly = true;
            MainDataGridView.Columns[6].ReadOnly = true;
            MainDataGridView.Columns[7].ReadOnly = true;
            MainDataGridView.Columns[8].ReadOnly = true;
            MainDataGridView.Columns[9].ReadOnly = true;

            MainDataGridView.Columns[0].Width = 250;
            MainDataGridView.Columns[1].Width = 50;
            MainDataGridView.Columns[2].Width = 100;
            MainDataGridView.Columns[3].Width = 100;
            MainDataGridView.Columns[4].Width = 100;
            MainDataGridView.Columns[5].Width = 100;
            MainDataGridView.Columns[6].Width = 100;
            MainDataGridView.Columns[7].Width = 100;
            MainDataGridView.Columns[8].Width = 300;
            MainDataGridView.Columns[9].Width = 100;

            MainDataGridView.Columns[0].HeaderText = "Name";
            MainDataGridView.Columns[1].HeaderText = "State";
            MainDataGridView.Columns[2].HeaderText = "Latitude";
            MainDataGridView.Columns[3].HeaderText = "Longitude";
            // Columns 5 to 9 keep the header text given by the designer code.
            MainDataGridView.Columns[4].HeaderText = " ";

            ((ISupportInitialize)MainDataGridView).EndInit();
        }

        /// <summary>
        /// Blanks the existing rows rather than removing them. The Copy button casts and trims each
        /// Name value, so blank cells must hold an empty string and never the null that newly added
        /// rows start with.
        /// </summary>
        private void ClearGrid()
        {
            for (int RowIndex = 0; RowIndex < MainDataGridView.RowCount; RowIndex++)
            {
                for (int ColumnIndex = 0; ColumnIndex < MainDataGridView.ColumnCount; ColumnIndex++)
                {
                    MainDataGridView.Rows[RowIndex].Cells[ColumnIndex].Value = "";
                }
            }
        }

        private void SetupStatesComboBox()
        {
            // Unsorted so that All States stays first and the codes keep the order given here. The
            // text, All States included, is passed unchanged to FindLakes, and typed text raises
            // TextChanged as well.
            StateComboBox.Sorted = false;
            StateComboBox.Items.Clear();
            StateComboBox.BeginUpdate();
            StateComboBox.Items.Add("All States");
            StateComboBox.Items.Add("AL");
            StateComboBox.Items.Add("AK");
            StateComboBox.Items.Add("AZ");
            StateComboBox.Items.Add("AR");
            StateComboBox.Items.Add("CA");
            StateComboBox.Items.Add("CO");
            StateComboBox.Items.Add("CT");
            StateComboBox.Items.Add("DE");
            StateComboBox.Items.Add("DC");
            StateComboBox.Items.Add("FL");
            StateComboBox.Items.Add("GA");
            StateComboBox.Items.Add("HI");
            StateComboBox.Items.Add("ID");
            StateComboBox.Items.Add("IL");
            StateComboBox.Items.Add("IN");
            StateComboBox.Items.Add("IA");
            StateComboBox.Items.Add("KS");
            StateComboBox.Items.Add("KY");
            StateComboBox.Items.Add("LA");
            StateComboBox.Items.Add("ME");
            StateComboBox.Items.Add("MD");
            StateComboBox.Items.Add("MA");
            StateComboBox.Items.Add("MI");
            StateComboBox.Items.Add("MN");
            StateComboBox.Items.Add("MS");
            StateComboBox.Items.Add("MO");
            StateComboBox.Items.Add("MT");
            StateComboBox.Items.Add("NE");
            StateComboBox.Items.Add("NV");
            StateComboBox.Items.Add("NH");
            StateComboBox.Items.Add("NJ");
            StateComboBox.Items.Add("NM");
            StateComboBox.Items.Add("NY");
            StateComboBox.Items.Add("NC");
            StateComboBox.Items.Add("ND");
            StateComboBox.Items.Add("OH");
            StateComboBox.Items.Add("OK");
            StateComboBox.Items.Add("OR");
            StateComboBox.Items.Add("PA");
            StateComboBox.Items.Add("PR");
            StateComboBox.Items.Add("RI");
            StateComboBox.Items.Add("SC");
            StateComboBox.Items.Add("SD");
            StateComboBox.Items.Add("TN");
            StateComboBox.Items.Add("TX");
            StateComboBox.Items.Add("UT");
            StateComboBox.Items.Add("VA");
            StateComboBox.Items.Add("VI");
            StateComboBox.Items.Add("VT");
            StateComboBox.Items.Add("WA");
            StateComboBox.Items.Add("WI");
            StateComboBox.Items.Add("WV");
            StateComboBox.Items.Add("WY");
            StateComboBox.EndUpdate();
        }

        /// <summary>
        /// Both lists are searched with the same name and state; a lake appearing in both is kept
        /// only from Lakes1, since the later list is added only when its key is new.
        /// </summary>
        private void DoSearch(string Name, string State)
        {
            // Keyed by name and state, e.g. the key for a lake named Clear Lake in CA is Clear
            // Lake, CA, so two records with the same pair yield one row while the same name in two
            // states yields two.
            SortedDictionary<string, LakeRec> LakesDict = new SortedDictionary<string, LakeRec>();
            List<LakeRec> AList = MForm.MapData.Lakes1.FindLakes(Name, State);
            foreach (LakeRec List1Rec in AList)
            {
                string Combined = List1Rec.Name + ", " + List1Rec.State;
                if (!LakesDict.ContainsKey(Combined))
                {
                    LakesDict.Add(Combined, List1Rec);
                }
            }
            AList = MForm.MapData.BaysLakes.FindLakes(Name, State);
            foreach (LakeRec List1Rec in AList)
            {
                string Combined = List1Rec.Name + ", " + List1Rec.State;
                if (!LakesDict.ContainsKey(Combined))
                {
                    LakesDict.Add(Combined, List1Rec);
                }
            }
            // Reset before allocating, so if the allocation fails the count stays at zero and the
            // earlier grid contents are left unchanged.
            LakeArrayLast = 0;
            try
            {
                LakeArray = new LakeRec[LakesDict.Count];
                SortIndexArray = new int[LakeArray.Length];
            }
            catch (Exception catchException)
            {
                MessageBox.Show("Not enough memory for the Lake arrays.\r\n" + catchException.Message,
                    "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Enumeration follows the dictionary's sorted key order, so the identity index written
            // to SortIndexArray lists the lakes by name, then state, until a header click re-sorts
            // them.
            foreach (KeyValuePair<string, LakeRec> Record in LakesDict)
            {
                LakeRec LakeRec = Record.Value;
                LakeArray[LakeArrayLast] = LakeRec;
                SortIndexArray[LakeArrayLast] = LakeArrayLast;
                LakeArrayLast++;
            }
            FillRows();
        }

        /// <summary>
        /// Always makes the first listed row the current choice, so a header click or a new search
        /// discards any row the user had picked.
        /// </summary>
        private void FillRows()
        {
            NumberListedLabel.Text = "No. Listed: " + LakeArrayLast.ToString("N0");
            // With no matches the row count is left as it was and every cell is blanked, and the
            // Show button, labelled Close, would return the blank record.
            if (LakeArrayLast <= 0)
            {
                ShowLakeRec = new LakeRec();
                ShowLakeButton.Text = "Close";
                ClearGrid();
                return;
            }
            // Five extra rows leave blank padding below the lakes; the handlers ignore any row
            // index at or past LakeArrayLast.
            MainDataGridView.RowCount = LakeArrayLast + 5;
            ClearGrid();
            ShowLakeRec = LakeArray[SortIndexArray[0]];
            if (ShowLakeRec.Name.Length <= 0) { ShowLakeButton.Text = "Close"; }
            else if (ShowLakeRec.State.Length <= 0) { ShowLakeButton.Text = "Show: " + ShowLakeRec.Name; }
            else { ShowLakeButton.Text = "Show: " + ShowLakeRec.Name + ", " + ShowLakeRec.State; }
            for (int Row = 0; Row < LakeArrayLast; Row++)
            {
                LakeRec LakeRec = LakeArray[SortIndexArray[Row]];
                MainDataGridView.Rows[Row].Cells[0].Value = LakeRec.Name;
                MainDataGridView.Rows[Row].Cells[1].Value = LakeRec.State;
                // The shown position is the centre of the lake's bounds, e.g. MinLat 44.0 and
                // MaxLat 45.0 give 44.5, written as 44.500000.
                double Latitude = (LakeRec.MinLat + LakeRec.MaxLat) / 2.0f;
                double Longitude = (LakeRec.MinLong + LakeRec.MaxLong) / 2.0f;
                string SLatitude = Latitude.ToString("N6");
                string SLongitude = Longitude.ToString("N6");
                if (!MForm.GlobalProps.GetLatLongIsDecimal())
                {
                    SLatitude = Utility.ShowLatitudeInDegreeMinSec(Latitude);
                    SLongitude = Utility.ShowLongitudeInDegreeMinSec(Longitude);
                }
                // These checks run after formatting, so an out-of-range value shows n/a in either
                // the decimal or the degree-minute-second form.
                if (Math.Abs(Longitude) > 200.0) { SLongitude = "n/a"; }
                if (Math.Abs(Latitude) > 90.0) { SLatitude = "n/a"; }
                MainDataGridView.Rows[Row].Cells[2].Value = SLatitude;
                MainDataGridView.Rows[Row].Cells[3].Value = SLongitude;
            }
        }

        /// <summary>
        /// Copies the rows in their current sort order; each kept row is all ten cells, each
        /// followed by a tab, then CR LF, so a lake gives four values and ten tabs per line.
        /// </summary>
        private void CopyButton_Click(object sender, EventArgs e)
        {
            string AllLines = "";
            for (int Row = 0; Row < MainDataGridView.RowCount; Row++)
            {
                string Value = (string)MainDataGridView.Rows[Row].Cells[0].Value;   // Name
                // Skips padding rows, whose Name cell ClearGrid left empty.
                if (Value.Trim() == "") { continue; }
                Value = "";
                for (int ColIndex = 0; ColIndex < MainDataGridView.ColumnCount; ColIndex++)
                {
                    Value += (string)MainDataGridView.Rows[Row].Cells[ColIndex].Value + "\t";
                }
                AllLines += Value + "\r\n";
            }
            // With nothing listed the clipboard is left as it was.
            if (AllLines.Length == 0) { return; }
            Clipboard.SetText(AllLines, TextDataFormat.UnicodeText);
        }

        private void ShowLakeButton_Click(object sender, EventArgs e)
        {
            // Set whatever the list holds; when nothing matched the button reads Close and
            // ShowLakeRec is blank.
            ClosedWithValidSearch = true;
            Close();
        }

        /// <summary>Occurs when the user clicks the row on which one would like to search next. This hopefully means that the user selected this row. Take note of
        /// which row the user clicked on.</summary>
        private void MainDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Padding rows below the lakes fall through the next check; a real row is mapped
            // through SortIndexArray, since grid row order follows the latest sort.
            if (e.RowIndex < 0) { return; }     // A click could have been on the column headers
            if (e.RowIndex >= LakeArrayLast) { return; }
            ShowLakeRec = LakeArray[SortIndexArray[e.RowIndex]];
            if (ShowLakeRec.State.Length <= 0) { ShowLakeButton.Text = "Show: " + ShowLakeRec.Name; }
            else { ShowLakeButton.Text = "Show: " + ShowLakeRec.Name + ", " + ShowLakeRec.State; }
        }

        /// <summary>
        /// The record returned here is not read from e.RowIndex; it relies on the preceding click
        /// or selection change on that row.
        /// </summary>
        private void MainDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on a header or a padding row is ignored. Otherwise it returns
            // ShowLakeRec as last set by a click, a selection change or FillRows.
            if (e.RowIndex < 0 || e.RowIndex >= LakeArrayLast) { return; }
            ClosedWithValidSearch = true;
            Close();
        }

        /// <summary>
        /// Only the first Shown event sizes the guide box, enables searching on text changes and
        /// puts the caret in the name box.
        /// </summary>
        private void LakesSearchForm_Shown(object sender, EventArgs e)
        {
            if (!FormShownOnce)
            {
                SetGuideBoxWidth();
                FormShownOnce = true;
                LakeNameTextBox.Select();
            }
        }

        private void LakesSearchForm_Resize(object sender, EventArgs e)
        {
            SetGuideBoxWidth();
        }

        private void LakeNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Runs a full search on every keystroke, replacing LakeArray and resetting the choice
            // to the first listed row.
            if (FormShownOnce) { DoSearch(LakeNameTextBox.Text, StateComboBox.Text); }
        }

        private void StateComboBox_TextChanged(object sender, EventArgs e)
        {
            if (FormShownOnce) { DoSearch(LakeNameTextBox.Text, StateComboBox.Text); }
        }

        private void LakeNameTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // With exactly one match SortIndexArray[0] is 0 whatever the sort, so LakeArray[0]
                // is the only listed lake; with any other count Enter here does nothing.
                if (LakeArrayLast == 1)
                {
                    ShowLakeRec = LakeArray[0];
                    ClosedWithValidSearch = true;
                    Close();
                }
            }
        }

        /// <summary>
        /// Sorting is always ascending and re-sorting a sorted list changes nothing, so a second
        /// click on the same header does not reverse the order. Clicks on columns 4 to 9 sort
        /// nothing but still refill the rows.
        /// </summary>
        private void MainDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == 0) { SortByName(); }
            if (e.ColumnIndex == 1) { SortByState(); }
            if (e.ColumnIndex == 2) { SortByLatitude(); }
            if (e.ColumnIndex == 3) { SortByLongitude(); }
            FillRows();
        }

        /// <summary>
        /// Keeps the choice in step with keyboard moves as well as clicks; header and padding rows
        /// are ignored as in MainDataGridView_CellClick.
        /// </summary>
        private void MainDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (DisableSelectionChanged) { return; }
            DataGridViewCell Cell = MainDataGridView.CurrentCell;
            if (Cell == null) { return; }
            if (Cell.RowIndex < 0) { return; }     // A click could have been on the column headers
            if (Cell.RowIndex >= LakeArrayLast) { return; }
            ShowLakeRec = LakeArray[SortIndexArray[Cell.RowIndex]];
            if (ShowLakeRec.State.Length <= 0) { ShowLakeButton.Text = "Show: " + ShowLakeRec.Name; }
            else { ShowLakeButton.Text = "Show: " + ShowLakeRec.Name + ", " + ShowLakeRec.State; }
        }

        private void MainDataGridView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                DataGridViewCell Cell = MainDataGridView.CurrentCell;
                if (Cell == null) { return; }
                int RowIndex = Cell.RowIndex;
                if (RowIndex < 0) { return; }     // A click could have been on the column headers
                if (RowIndex >= LakeArrayLast) { return; }
                // Reads the record from the current cell directly, so it does not depend on an
                // earlier selection event.
                ShowLakeRec = LakeArray[SortIndexArray[RowIndex]];
                DisableSelectionChanged = true;
                ClosedWithValidSearch = true;
                Close();
            }
        }

        /// <summary>
        /// Bubble sort on SortIndexArray, case-insensitive. Swapping only on greater-than keeps
        /// equal names in their prior order, so sorting by Name and then by State lists each
        /// state's lakes by name. Each pass is linear and passes repeat until none swaps.
        /// </summary>
        internal void SortByName()
        {
            bool SortMade;
            do
            {
                SortMade = false;
                for (int Row = 0; Row < LakeArrayLast - 1; Row++)
                {
                    if (string.Compare(LakeArray[SortIndexArray[Row]].Name,
                        LakeArray[SortIndexArray[Row + 1]].Name,
                        true) > 0)
                    {
                        int Temp = SortIndexArray[Row];
                        SortIndexArray[Row] = SortIndexArray[Row + 1];
                        SortIndexArray[Row + 1] = Temp;
                        SortMade = true;
                    }
                }
            } while (SortMade);
        }

        /// <summary>
        /// Same stable bubble sort as SortByName, keyed on the state code, case-insensitive.
        /// </summary>
        internal void SortByState()
        {
            bool SortMade;
            do
            {
                SortMade = false;
                for (int Row = 0; Row < LakeArrayLast - 1; Row++)
                {
                    if (string.Compare(LakeArray[SortIndexArray[Row]].State,
                        LakeArray[SortIndexArray[Row + 1]].State,
                        true) > 0)
                    {
                        int Temp = SortIndexArray[Row];
                        SortIndexArray[Row] = SortIndexArray[Row + 1];
                        SortIndexArray[Row + 1] = Temp;
                        SortMade = true;
                    }
                }
            } while (SortMade);
        }

        /// <summary>
        /// Orders by MinLat, the southern bound of each lake, not by the centre value shown in the
        /// Latitude column; ties keep their prior order.
        /// </summary>
        internal void SortByLatitude()
        {
            bool SortMade;
            do
            {
                SortMade = false;
                for (int Row = 0; Row < LakeArrayLast - 1; Row++)
                {
                    if (LakeArray[SortIndexArray[Row]].MinLat > LakeArray[SortIndexArray[Row + 1]].MinLat)
                    {
                        int Temp = SortIndexArray[Row];
                        SortIndexArray[Row] = SortIndexArray[Row + 1];
                        SortIndexArray[Row + 1] = Temp;
                        SortMade = true;
                    }
                }
            } while (SortMade);
        }

        /// <summary>
        /// Orders by MinLong rather than the centre value shown in the Longitude column, ascending
        /// and stable like the other sorts.
        /// </summary>
        internal void SortByLongitude()
        {
            bool SortMade;
            do
            {
                SortMade = false;
                for (int Row = 0; Row < LakeArrayLast - 1; Row++)
                {
                    if (LakeArray[SortIndexArray[Row]].MinLong > LakeArray[SortIndexArray[Row + 1]].MinLong)
                    {
                        int Temp = SortIndexArray[Row];
                        SortIndexArray[Row] = SortIndexArray[Row + 1];
                        SortIndexArray[Row + 1] = Temp;
                        SortMade = true;
                    }
                }
            } while (SortMade);
        }
    }
}
