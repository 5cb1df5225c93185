/*
 * Shows one station's daily history records in a read-only eight-column grid, with the station's
 * details in text boxes above it, and lets the user copy, save or print the rows or jump to the
 * highest or lowest count. The constructor fills the detail boxes and styles the grid. The first
 * Shown event then calls FillRows, which walks the station's daily records in sort-index order,
 * skips any with a count of zero or less, and writes one grid row per kept record through
 * SetOneRow. Copy, save and print do not go back to the data. They re-read the grid cells and keep
 * only rows whose first cell is non-blank. Printing works in two steps: MakeWrapArrayList takes a
 * snapshot of those rows into WrapArray, and PrintPage then consumes it page by page, with
 * PrintListLine carrying the position from one call to the next. Closing the window only hides it,
 * so the same instance and its filled grid are reused.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TelvoTor
{
    public partial class ArchiveStationSSheetForm : Form
    {
        /// <summary>
        /// Owning main form. It supplies the unit and format settings through GlobalProps, the
        /// shutdown and demo-mode checks, the data directory, and the call that opens a saved file.
        /// </summary>
        private     MainForm    MForm;
        /// <summary>
        /// Set on the first Shown event so the grid is filled only once for this instance; hiding
        /// and re-showing the form does not refill it.
        /// </summary>
        private     bool        FormShownOnce;
        /// <summary>
        /// Index into WrapArray of the next line to print. It must persist across PrintPage calls
        /// because each call draws one page and continues where the last stopped; zero also marks
        /// the first page.
        /// </summary>
        private		int			PrintListLine;
        /// <summary>
        /// Snapshot of the non-blank grid rows as tab-joined strings, built just before printing.
        /// It is set to null when the print dialog is cancelled, and PrintPage then prints nothing.
        /// </summary>
        private     ArrayList   WrapArray;
        /// <summary>
        /// Station whose details and daily history this form displays.
        /// </summary>
        private		CysaNiaStation		Station;

        #region FormHandling
        /// <summary>
        /// Parameterless constructor that only builds the designer controls, with no station or
        /// main form attached.
        /// </summary>
        private ArchiveStationSSheetForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The station and main form must be assigned before UpdateTopLabels runs, because it reads
        /// both. The grid starts with 10 placeholder rows; the real rows come later, when the Shown
        /// handler calls FillRows.
        /// </summary>
        internal ArchiveStationSSheetForm(MainForm UseForm, CysaNiaStation UseStation)
        {
            InitializeComponent();
            // The average boxes and their labels are hidden for this daily view. Copy, save and
            // print still read the text of these boxes, which stays empty because nothing in this
            // class fills it.
            this.Avg30DayTextBox.Visible = false;
            this.Avg1YearTextBox.Visible = false;
            this.AvgOverallTextBox.Visible = false;
            this.AverageOverallLabel.Visible = false;
            this.CPMAvg10Label.Visible = false;
            this.CPMAvg1YearLabel.Visible = false;
            //
            MForm = UseForm;
            Station = UseStation;
            Text = "Daily Historical Spreadsheet for " + Station.GetStationName();
            UpdateTopLabels();
            SetupGrid();
            this.MainDataGridView.RowCount = 10;
            SetupToolTips();
        }

        /// <summary>
        /// Shrinks the grid to a single row, which drops all row data the grid holds while leaving
        /// the form usable.
        /// </summary>
        internal void FreeEverything()
        {
            this.MainDataGridView.RowCount = 1;
        }

        /// <summary>
        /// Balloon tooltips appear after one second, stay for five seconds, and reappear half a
        /// second after the pointer moves between buttons. The icon buttons carry no text, so these
        /// are their only labels.
        /// </summary>
        private void SetupToolTips()
        {
            MainToolTip.AutoPopDelay = 5000;
            MainToolTip.InitialDelay = 1000;
            MainToolTip.ReshowDelay = 500;
            MainToolTip.OwnerDraw = false;
            MainToolTip.IsBalloon = true;
            //
            MainToolTip.SetToolTip(CloseButton, "Close");
            MainToolTip.SetToolTip(SaveToFileButton, "Save to File");
            MainToolTip.SetToolTip(CopyButton, "Copy Data to Clipboard");
            MainToolTip.SetToolTip(PrintButton, "Print");
            MainToolTip.SetToolTip(FindCPMMinButton, "Find Minimum CPM");
            MainToolTip.SetToolTip(FindCPMMaxButton, "Find Maximum CPM");
            MainToolTip.SetToolTip(AHelpButton, "Help");
        }

        /// <summary>
        /// Hides rather than closes, matching the FormClosing handler. The close button also routes
        /// here.
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// The menu Help item reuses the toolbar help button's handler.
        /// </summary>
        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            AHelpButton_Click(sender, e);
        }

        /// <summary>
        /// Cancelling the close keeps the instance alive for reuse by its owner, so FormShownOnce
        /// and the grid contents persist between showings.
        /// </summary>
        private void ArchiveStationSSheetForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;        // do not actually close the form, just hide it
            Hide();
        }
        #endregion FormHandling

        #region SpreadsheetGrid

        /// <summary>
        /// Styles the eight designer-created columns. BeginInit and EndInit bracket the changes so
        /// the grid applies them as one batch. The code indexes columns 0 to 7 directly, so it
        /// depends on the designer having created exactly these eight columns.
        /// </summary>
        internal void SetupGrid()
        {
            //
            // MainDataGridView Initialisation
            //
            ((ISupportInitialize)this.MainDataGridView).BeginInit();
            //
            this.MainDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // Rows come only from FillRows, so the user cannot add, delete or resize them. Column
            // widths remain adjustable.
            this.MainDataGridView.AllowUserToAddRows = false;
            this.MainDataGridView.AllowUserToDeleteRows = false;
            this.MainDataGridView.AllowUserToResizeRows = false;
            this.MainDataGridView.AllowUserToResizeColumns = true;
            // Ctrl+C copies from the grid always include the header text, separately from the Copy
            // command, which builds its own text.
            this.MainDataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.MainDataGridView.RowHeadersVisible = false;
            this.MainDataGridView.RowTemplate.Height = 24;
            this.MainDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.MainDataGridView.GridColor = SystemColors.AppWorkspace;

            // Default Cell Style
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            // Base style for all cells: left-aligned and not wrapped. The column-specific styles
            // below override it for columns 0 to 4.
            style.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = SystemColors.Window;
            style.ForeColor = SystemColors.ControlText;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = SystemColors.HighlightText;
            style.WrapMode = DataGridViewTriState.False;

            this.MainDataGridView.DefaultCellStyle = style;

            // Columns Header Cell Style
            style = new DataGridViewCellStyle();
            // Header style allows wrapping, so long titles such as Remote Time can take two lines
            // under the automatic header height.
            style.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = SystemColors.Control;
            style.ForeColor = SystemColors.WindowText;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = SystemColors.HighlightText;
            style.WrapMode = DataGridViewTriState.True;

            this.MainDataGridView.ColumnHeadersDefaultCellStyle = style;

            // Right-aligned header style, applied only to the five date, time and count columns.
            // Latitude, longitude and altitude headers keep the left-aligned default.
            DataGridViewCellStyle cs1 = new DataGridViewCellStyle();
            cs1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            cs1.Alignment = DataGridViewContentAlignment.MiddleRight;
            cs1.BackColor = SystemColors.Window;
            cs1.ForeColor = SystemColors.ControlText;
            cs1.SelectionBackColor = SystemColors.Highlight;
            cs1.SelectionForeColor = SystemColors.HighlightText;
            cs1.WrapMode = DataGridViewTriState.True;
            cs1.Padding = new Padding(1);

            this.MainDataGridView.Columns[0].HeaderCell.Style = cs1;
            this.MainDataGridView.Columns[1].HeaderCell.Style = cs1;
            this.MainDataGridView.Columns[2].HeaderCell.Style = cs1;
            this.MainDataGridView.Columns[3].HeaderCell.Style = cs1;
            this.MainDataGridView.Columns[4].HeaderCell.Style = cs1;

            // Columns Default Cell Style
            DataGridViewCellStyle cs2 = new DataGridViewCellStyle();
            // Right-aligned, non-wrapping cell style for the same five columns, so values line up
            // with their headers.
            cs2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            cs2.Alignment = DataGridViewContentAlignment.MiddleRight;
            cs2.BackColor = SystemColors.Window;
            cs2.ForeColor = SystemColors.ControlText;
            cs2.SelectionBackColor = SystemColors.Highlight;
            cs2.SelectionForeColor = SystemColors.HighlightText;
            cs2.WrapMode = DataGridViewTriState.False;

            this.MainDataGridView.Columns[0].DefaultCellStyle = cs2;
            this.MainDataGridView.Columns[1].DefaultCellStyle = cs2;
            this.MainDataGridView.Columns[2].DefaultCellStyle = cs2;
            this.MainDataGridView.Columns[3].DefaultCellStyle = cs2;
            this.MainDataGridView.Columns[4].DefaultCellStyle = cs2;

            // Programmatic sort mode means a header click never re-sorts the grid on its own. The
            // ColumnHeaderMouseClick handler is empty, so the rows stay in the order FillRows
            // wrote them.
            this.MainDataGridView.Columns[0].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.MainDataGridView.Columns[1].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.MainDataGridView.Columns[2].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.MainDataGridView.Columns[3].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.MainDataGridView.Columns[4].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.MainDataGridView.Columns[5].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.MainDataGridView.Columns[6].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.MainDataGridView.Columns[7].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;

            this.MainDataGridView.Columns[0].ReadOnly = true;
            this.MainDataGridView.Columns[1].ReadOnly = true;
            this.MainDataGridView.Columns[2].ReadOnly = true;
            this.MainDataGridView.Columns[3].ReadOnly = true;
            this.MainDataGridView.Columns[4].ReadOnly = true;
            this.MainDataGridView.Columns[5].ReadOnly = true;
            this.MainDataGridView.Columns[6].ReadOnly = true;
            this.MainDataGridView.Columns[7].ReadOnly = true;

            // Widths in pixels. Latitude and longitude get 130 so degree-minute-second text fits.
            this.MainDataGridView.Columns[0].Width = 80;
            this.MainDataGridView.Columns[1].Width = 70;
            this.MainDataGridView.Columns[2].Width = 70;
            this.MainDataGridView.Columns[3].Width = 70;
            this.MainDataGridView.Columns[4].Width = 70;
            this.MainDataGridView.Columns[5].Width = 130;
            this.MainDataGridView.Columns[6].Width = 130;
            this.MainDataGridView.Columns[7].Width = 70;

            // These header texts match the tab-separated header lines written by copy, save and
            // print.
            this.MainDataGridView.Columns[0].HeaderText = "My Date";
            this.MainDataGridView.Columns[1].HeaderText = "My Time";
            this.MainDataGridView.Columns[2].HeaderText = "Count";
            this.MainDataGridView.Columns[3].HeaderText = "Remote Time";
            this.MainDataGridView.Columns[4].HeaderText = "UTC Time";
            this.MainDataGridView.Columns[5].HeaderText = "Latitude";
            this.MainDataGridView.Columns[6].HeaderText = "Longitude";
            this.MainDataGridView.Columns[7].HeaderText = "Altitude";
            //
            ((ISupportInitialize)this.MainDataGridView).EndInit();
        }

        /// <summary>
        /// Blanks every cell, so rows past the last filled one read as empty strings. Copy, save
        /// and print skip such rows by testing the first cell.
        /// </summary>
        private void ClearGrid()
        {
            int Row;
            int Col;
            //
            for (Row = 0; Row < this.MainDataGridView.RowCount; Row++)
            {
                // The mask is zero at rows 0, 4096, 8192 and so on, so pending UI messages are
                // processed about every 4096 rows and the window stays responsive on large grids.
                if ((Row & 0xFFF) == 0)
                {
                    Application.DoEvents();
                }
                for (Col = 0; Col < this.MainDataGridView.ColumnCount; Col++)
                {
                    this.MainDataGridView.Rows[Row].Cells[Col].Value = "";
                }
            }
        }

        /// <summary>
        /// Refreshes the detail boxes from the station. It runs from the constructor and again at
        /// the start of each FillRows.
        /// </summary>
        private void UpdateTopLabels()
        {
            StationNameTextBox.Text = Station.GetStationName();
            OtherCriteriaTextBox.Text = Station.GetOtherCriteria();
            EnvironmentTextBox.Text = Station.GetRNEnvironment();
            GeigerModelTextBox.Text = Station.GetGeigerModel();
            PersonMonitoringTextBox.Text = Station.GetPersonMonitoring();
            // Location is "City, Country", or "City, State, Country" when the state is non-empty.
            String TempCityState = Station.GetCity() + ", " + Station.GetCountry();
            if (Station.GetState().Length > 0) TempCityState = Station.GetCity() + ", " + Station.GetState() + ", " + Station.GetCountry();
            LocationTextBox.Text = TempCityState;
            Double Alt;
            Alt = Station.GetAltitude();
            // Altitude is shown in meters when the global setting is metric; otherwise it is
            // converted to feet. For example, 100 becomes 328 feet. N0 rounds to a whole number
            // and adds group separators.
            if (MForm.GlobalProps.GetDistanceIsMetric() == true)
            {
                AltitudeTextBox.Text = Alt.ToString("N0") + " meters";
            }
            else
            {
                Alt = Alt * 3.280839895013123;
                AltitudeTextBox.Text = Alt.ToString("N0") + " feet";
            }
        }

        /// <summary>
        /// Loads the station's daily records into the grid in the order given by the sort-index
        /// array. It returns early, with the grid untouched, if the main form is shutting down, the
        /// data array is null, or the record count is zero.
        /// </summary>
        internal void FillRows()
        {
            if (MForm.GetShuttingDown() == true) return;
            GeigerCPMRec[] DailyArray = Station.GetStationDailyHistoryData().GetDailyDataArray();
            int[] SortIndex = Station.GetStationDailyHistoryData().GetSortIndexArray();
            int DailyArrayLast = Station.GetStationDailyHistoryData().GetLastDailyDataArray();
            if (DailyArray == null) return;
            if (DailyArrayLast == 0) return;
            //
            UpdateTopLabels();
            // Five spare rows beyond the record count. ClearGrid then blanks them all, so rows not
            // reached by the loop stay blank and are skipped by copy, save and print.
            MainDataGridView.RowCount = DailyArrayLast + 5;
            ClearGrid();
            int DataCount = DailyArrayLast;
            if (DataCount == 0) return;
            int Row = 0;
            GeigerCPMRec Rec;
            // Processes UI messages every 4096 records and stops filling if a shutdown began
            // meanwhile.
            for (Int32 index = 0; index < DataCount; index++)
            {
                if ((index & 0xFFF) == 0)
                {
                    Application.DoEvents();
                    if (MForm.GetShuttingDown() == true) return;
                }
                // Each record is looked up through the sort index. Grid rows advance only for
                // records with a positive count, so the grid has no gaps. FindCPMMaxButton_Click
                // and FindCPMMinButton_Click count the same way to turn a record into a grid row.
                Rec = DailyArray[SortIndex[index]];
                if (Rec.CPM > 0)        // these should not have any zero CPM records in the daily array, but just in case we skip them
                {
                    // SetOneRow refuses rows past RowCount, which ends filling. With RowCount set
                    // to the record count plus 5, this cannot happen here.
                    if (SetOneRow(Row, Rec) == false) return;
                    Row++;
                }
            }
            this.BringToFront();
        }

        /// <summary>
        /// Writes one record across the eight columns in header order and returns false only when
        /// Row is beyond the grid. Every branch below advances Col exactly once, so each value
        /// lands in its fixed column.
        /// </summary>
        private bool SetOneRow(Int32 Row, GeigerCPMRec Rec)
        {
            if (Row >= MainDataGridView.RowCount) return false;
            Int32 Col = 0;
            //
            ECTime LocalTime = new ECTime(Rec.TimeIndex);
            String Temp = LocalTime.ToLocalDateStringShort();
            MainDataGridView.Rows[Row].Cells[Col].Value = Temp;    // column 0: where Row is the index in the rows[] array, column 0 my date
            Col++;
            Temp = LocalTime.ToLocalTimeString();
            MainDataGridView.Rows[Row].Cells[Col].Value = Temp;    // column 1: my time
            Col++;
            String TempCount = "n/a";
            // The "n/a" default covers a zero count. FillRows already skips such records.
            if (Rec.CPM > 0) TempCount = Rec.CPM.ToString("N0");
            MainDataGridView.Rows[Row].Cells[Col].Value = TempCount;    // column 2: count
            Col++;
            //
            // for remote time, if data was created prior to remote time support then mark it so with "n/a"
            //
            ulong Cutoff;
            // Records stamped before this fixed local cutoff show "n/a" as the remote time. Newer
            // records show a remote time unless the station is an old-style station, which also
            // shows "n/a".
            ECTime TempTime = new ECTime();
            TempTime.SetFromLocalValues(2013, 11, 10, 1, 0, 0);             // Nov 10, 2013 at 1:00 AM local time
            Cutoff = TempTime.GetIndex();
            if (Cutoff <= Rec.TimeIndex)
            {
                if (Station.IsOldGeigerGraphStation() == true)	// for geiger graph there is no date for event so show n/a
                {
                    MainDataGridView.Rows[Row].Cells[Col].Value = "n/a";
                    Col++;
                }
                else
                {
                    // Remote time is the record's time minus its hour offset. For example, an
                    // offset of 3 shows a time three hours earlier. It is formatted with the same
                    // UTC formatter as column 4.
                    ECTime RemoteTime = new ECTime(Rec.TimeIndex);
                    RemoteTime.AddHours(-Rec.HourOffset);
                    MainDataGridView.Rows[Row].Cells[Col].Value = RemoteTime.ToUTCTimeString();    // column 3: remote time is local time - offset to get time at station
                    Col++;
                }
            }
            else
            {
                MainDataGridView.Rows[Row].Cells[Col].Value = "n/a";    // column 3: remote time
                Col++;
            }
            Temp = LocalTime.ToUTCTimeString();
            MainDataGridView.Rows[Row].Cells[Col].Value = Temp;    // column 4: utc time from ECTime
            Col++;
            //
            Double Lat = Rec.Latitude;
            Double Long = Rec.Longitude;
            // Both values default to four decimal places. If either exceeds 900, both columns show
            // "n/a". Otherwise, when the global setting is not decimal, both are reformatted as
            // degrees, minutes and seconds.
            String LatS = Lat.ToString("N4");
            String LongS = Long.ToString("N4");
            if ((Lat > 900) || (Long > 900))
            {
                LatS = "n/a";
                LongS = "n/a";
            }
            else if (MForm.GlobalProps.GetLatLongIsDecimal() == false)
            {
                LatS = Utility.ShowLatitudeInDegreeMinSec(Lat);
                LongS = Utility.ShowLongitudeInDegreeMinSec(Long);
            }
            MainDataGridView.Rows[Row].Cells[Col].Value = LatS;    // column 5: latitude
            Col++;
            MainDataGridView.Rows[Row].Cells[Col].Value = LongS;    // column 6: longitude
            Col++;
            //
            Double Alt = Rec.Altitude;
            // Converted to feet when the metric setting is off, then rounded to a whole number.
            // For example, 10 becomes 32.8 feet and is shown as 33.
            if (MForm.GlobalProps.GetDistanceIsMetric() == false) Alt *= 3.280839895013123;
            Int32 AltInt = (Int32)Math.Round(Alt);
            MainDataGridView.Rows[Row].Cells[Col].Value = AltInt.ToString("N0");    // column 7: altitude
            Col++;
            return true;
        }

        #endregion SpreadsheetGrid

        /// <summary>
        /// Builds clipboard text from a detail block, a tab-separated header line and the grid
        /// rows. It does nothing in demo mode. It reads the text boxes rather than the station, so
        /// the units and formatting match what is on screen.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MForm.CheckIsInDemoMode() == true) return;
            StringBuilder Builder = new StringBuilder();
            String TempS;
            TempS = "Daily Historical Data for " + Station.GetStationName() +
                    "\r\nPerson Monitoring: " + Station.GetPersonMonitoring() +
                    "\r\nAltitude: " + AltitudeTextBox.Text +
                    "\r\nLocation: " + LocationTextBox.Text +
                    "\r\nGeiger Model: " + GeigerModelTextBox.Text +
                    "\r\nEnvironment: " + EnvironmentTextBox.Text +
                    "\r\nOther Criteria: " + OtherCriteriaTextBox.Text + 
                    "\r\nAverage: " + AvgOverallTextBox.Text + "\r\n\r\n";
            Builder.Append(TempS);
            //
            TempS = "My Date\tMy Time\tCount\tRemote Time\tUTC Time\tLatitude\tLongitude\tAltitude\t\r\n";
            Builder.Append(TempS);
            //
            Int32 row;
            Int32 col;
            // Only rows whose first cell is non-blank are copied. Each kept row joins all cells
            // with tabs and keeps a trailing tab, the same layout the header line uses.
            for (row = 0; row < MainDataGridView.RowCount; row++)
            {
                if (MainDataGridView.Rows[row].Cells[0].Value != null)
                {
                    TempS = (String)MainDataGridView.Rows[row].Cells[0].Value;
                    if (TempS != null)
                    {
                        if (TempS.Trim() != "")
                        {
                            TempS = "";
                            for (col = 0; col < MainDataGridView.ColumnCount; col++)
                            {
                                TempS = TempS + (String)MainDataGridView.Rows[row].Cells[col].Value + "\t";
                            }
                            Builder.Append(TempS + "\r\n");
                        }
                    }
                }
            }
            //
            Clipboard.SetText(Builder.ToString(), TextDataFormat.UnicodeText);
        }

        /// <summary>
        /// The grid is filled on the first showing rather than in the constructor, so the window is
        /// already visible while FillRows works through large data. Select gives the grid keyboard
        /// focus.
        /// </summary>
        private void ArchiveStationSSheetForm_Shown(object sender, EventArgs e)
        {
            if (FormShownOnce == false)
            {
                FormShownOnce = true;
                FillRows();
                MainDataGridView.Select();
            }
        }

        /// <summary>
        /// Header clicks do nothing, and with the programmatic sort mode the grid is not re-sorted.
        /// </summary>
        private void MainDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Finds the grid row with the highest count by scanning the station data in sort-index
        /// order. Index counts only positive-count records, exactly as FillRows does, so it equals
        /// the grid row. For example, counts 0, 20, 35, 10 map to grid rows -, 0, 1, 2, so 35
        /// selects row 1.
        /// </summary>
        private void FindCPMMaxButton_Click(object sender, EventArgs e)
        {
            GeigerCPMRec[] DailyArray = Station.GetStationDailyHistoryData().GetDailyDataArray();
            int[] SortIndex = Station.GetStationDailyHistoryData().GetSortIndexArray();
            int DailyArrayLast = Station.GetStationDailyHistoryData().GetLastDailyDataArray();
            if (DailyArray == null) return;
            int MaxIndex = 0;
            int Max = 0;
            int Index = 0;
            int Value;
            for (int Row = 0; Row < DailyArrayLast; Row++)
            {
                Value = (DailyArray[SortIndex[Row]]).CPM;
                if (Value > 0)
                {
                    // The strict comparison keeps the first row when several share the maximum. If
                    // no record is positive, MaxIndex stays 0 and the first row is selected.
                    if (Value > Max)
                    {
                        Max = Value;
                        MaxIndex = Index;
                    }
                    Index++;
                }
            }
            // Moving the current cell to the Count column scrolls the grid to that row. Any
            // exception from the assignment, for example for a row that does not exist, is caught
            // and the selection stays unchanged.
            try
            {
                MainDataGridView.CurrentCell = MainDataGridView.Rows[MaxIndex].Cells[2];
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mirror of the maximum search. It uses the same positive-only row counting, so the index
        /// matches the grid row.
        /// </summary>
        private void FindCPMMinButton_Click(object sender, EventArgs e)
        {
            GeigerCPMRec[] DailyArray = Station.GetStationDailyHistoryData().GetDailyDataArray();
            int[] SortIndex = Station.GetStationDailyHistoryData().GetSortIndexArray();
            int DailyArrayLast = Station.GetStationDailyHistoryData().GetLastDailyDataArray();
            if (DailyArray == null) return;
            int MinIndex = 0;
            // The starting value is larger than any expected count, so the first positive count
            // replaces it. The strict comparison keeps the earliest row on ties, and with no
            // positive record the first row is selected.
            int Min = 2000000000;
            int Index = 0;
            int Value;
            for (int Row = 0; Row < DailyArrayLast; Row++)
            {
                Value = (DailyArray[SortIndex[Row]]).CPM;
                if (Value > 0)
                {
                    if (Value < Min)
                    {
                        Min = Value;
                        MinIndex = Index;
                    }
                    Index++;
                }
            }
            try
            {
                MainDataGridView.CurrentCell = MainDataGridView.Rows[MinIndex].Cells[2];
            }
            catch
            {
            }
        }

        /// <summary>
        /// Routes to the menu Close handler, which hides the form.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            closeToolStripMenuItem_Click(sender, e);
        }

        #region PrintUpdated
        /// <summary>
        /// Shows the print dialog. Cancelling clears WrapArray. Otherwise it takes a snapshot of
        /// the grid rows, resets PrintListLine so the first page includes the detail block, and
        /// prints in landscape. Print raises PrintPage once per page for as long as HasMorePages is
        /// true.
        /// </summary>
        private void PrintButton_Click(object sender, EventArgs e)
        {
            PrintDocument1.DocumentName = "Radiation Network Spreadsheet";
            if (PrintDialog1.ShowDialog() == DialogResult.Cancel)
            {
                this.WrapArray = null;
                return;
            }
            this.MakeWrapArrayList();
            BringToFront();
            Refresh();
            PrintListLine = 0;
            PrintDocument1.DefaultPageSettings.Landscape = true;
            PrintDocument1.Print();
        }

        /// <summary>
        /// Draws one page from WrapArray, starting at PrintListLine. It draws the title on every
        /// page, the station details only when starting from line zero, then the column headers,
        /// then data lines until a page-break condition ends the loop.
        /// </summary>
        private void PrintDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (this.WrapArray == null)
            {
                e.HasMorePages = false;
                return;
            }
            try
            {
                float YPos = 0;
                const int LinesPerPage = 40;
                int Count = 0;
                float LeftMargin = e.MarginBounds.Left;
                float TopMargin = e.MarginBounds.Top;
                String Line = null;
                // The margins are raised to at least 100 units, so output never starts closer to
                // the paper edge than that.
                if (LeftMargin < 100) LeftMargin = 100;
                if (TopMargin < 100) TopMargin = 100;
                YPos = TopMargin;
                float XPos = LeftMargin;
                // The font is created per page and disposed by the using block when the page is
                // done.
                using (Font font = new Font("Courier New", 14f, FontStyle.Regular, GraphicsUnit.Pixel))
                {
                    float LineHeight = font.GetHeight();
                    int LinesPerPage2 = (int)((float)e.MarginBounds.Height / LineHeight);
                    Line = "Radiation Network, © Torradex LLC";
                    e.Graphics.DrawString(Line, font, Brushes.Black, LeftMargin, YPos);
                    YPos += LineHeight; YPos += LineHeight;  // line space after title
                    // The detail block appears only on the first page, because PrintListLine is
                    // still zero only there.
                    if (this.PrintListLine == 0)
                    {
                        Line = "Person Monitoring: " + PersonMonitoringTextBox.Text;
                        e.Graphics.DrawString(Line, font, Brushes.Black, XPos, YPos);
                        YPos += LineHeight;
                        Line = "Location: " + LocationTextBox.Text;
                        e.Graphics.DrawString(Line, font, Brushes.Black, XPos, YPos);
                        YPos += LineHeight;
                        Line = "Environment: " + EnvironmentTextBox.Text;
                        e.Graphics.DrawString(Line, font, Brushes.Black, XPos, YPos);
                        YPos += LineHeight;
                        Line = "Geiger Model: " + GeigerModelTextBox.Text;
                        e.Graphics.DrawString(Line, font, Brushes.Black, XPos, YPos);
                        YPos += LineHeight;
                        Line = "Altitude: " + AltitudeTextBox.Text;
                        e.Graphics.DrawString(Line, font, Brushes.Black, XPos, YPos);
                        YPos += LineHeight;
                        Line = "Other Criteria: " + OtherCriteriaTextBox.Text;
                        e.Graphics.DrawString(Line, font, Brushes.Black, XPos, YPos);
                        YPos += LineHeight;
                        Line = "Average 30 Days: " + Avg30DayTextBox.Text;
                        e.Graphics.DrawString(Line, font, Brushes.Black, XPos, YPos);
                        YPos += LineHeight;
                        Line = "Average 1 Year: " + Avg1YearTextBox.Text;
                        e.Graphics.DrawString(Line, font, Brushes.Black, XPos, YPos);
                        YPos += LineHeight;
                        Line = "Average Overall: " + AvgOverallTextBox.Text;
                        e.Graphics.DrawString(Line, font, Brushes.Black, XPos, YPos);
                        YPos += LineHeight;
                    }
                    //
                    // above used fixed line spacing, here we spread out columns across the page
                    //
                    e.Graphics.DrawString("My Date", font, Brushes.Black, XPos, YPos);
                    XPos += 100;
                    e.Graphics.DrawString("My Time", font, Brushes.Black, XPos, YPos);
                    XPos += 100;
                    e.Graphics.DrawString("Count", font, Brushes.Black, XPos, YPos);
                    XPos += 100;
                    e.Graphics.DrawString("Remote Time", font, Brushes.Black, XPos, YPos);
                    XPos += 100;
                    e.Graphics.DrawString("UTC Time", font, Brushes.Black, XPos, YPos);
                    XPos += 100;
                    e.Graphics.DrawString("Latitude", font, Brushes.Black, XPos, YPos);
                    XPos += 100;
                    e.Graphics.DrawString("Longitude", font, Brushes.Black, XPos, YPos);
                    XPos += 100;
                    e.Graphics.DrawString("Altitude", font, Brushes.Black, XPos, YPos);
                    XPos += 100;
                    //
                    while (this.PrintListLine < this.WrapArray.Count)
                    {
                        Line = (String)this.WrapArray[this.PrintListLine];
                        PrintListLine++;
                        YPos += LineHeight;
                        XPos = LeftMargin;      // start at left margin
                        // Each snapshot line ends with a tab, so eight cells split into nine
                        // pieces. A line with fewer pieces than the grid has columns is skipped
                        // and does not count toward the page.
                        String[] Words = Line.Split('\t');
                        if (Words.Length >= MainDataGridView.ColumnCount)
                        {
                            int ColIndex;
                            ColIndex = 0;
                            e.Graphics.DrawString(Words[ColIndex], font, Brushes.Black, XPos, YPos);
                            XPos += 100;
                            ColIndex++;
                            e.Graphics.DrawString(Words[ColIndex], font, Brushes.Black, XPos, YPos);
                            XPos += 100;
                            ColIndex++;
                            e.Graphics.DrawString(Words[ColIndex], font, Brushes.Black, XPos, YPos);
                            XPos += 100;
                            ColIndex++;
                            e.Graphics.DrawString(Words[ColIndex], font, Brushes.Black, XPos, YPos);
                            XPos += 100;
                            ColIndex++;
                            e.Graphics.DrawString(Words[ColIndex], font, Brushes.Black, XPos, YPos);
                            XPos += 100;
                            ColIndex++;
                            e.Graphics.DrawString(Words[ColIndex], font, Brushes.Black, XPos, YPos);
                            XPos += 100;
                            ColIndex++;
                            e.Graphics.DrawString(Words[ColIndex], font, Brushes.Black, XPos, YPos);
                            XPos += 100;
                            ColIndex++;
                            e.Graphics.DrawString(Words[ColIndex], font, Brushes.Black, XPos, YPos);
                            XPos += 100;
                            ColIndex++;
                            Count++;
                            if (Count > LinesPerPage) break;
                            if (PrintListLine == 25) break;
                        }
                    }
                    // When every line has been drawn, the print job ends. Otherwise another
                    // PrintPage call continues from PrintListLine on a new page.
                    if (this.PrintListLine >= this.WrapArray.Count)
                    {
                        e.HasMorePages = false;
                        return;
                    }
                    e.HasMorePages = true;
                }
            }
            catch (Exception ex)
            {
                // Print errors are reported in a message box. HasMorePages is not set on this
                // path.
                MessageBox.Show("Could not print spreadsheet:\r\n" + ex.Message, "GeigerGraph");
            }
        }

        /// <summary>
        /// Rebuilds WrapArray from the current grid. It uses the same non-blank first-cell test and
        /// tab-joined layout as copy and save, so all three outputs hold the same rows.
        /// </summary>
        private void MakeWrapArrayList()
        {
            this.WrapArray = new ArrayList();
            StringBuilder Builder = new StringBuilder();
            for (int Row = 0; Row < MainDataGridView.RowCount; Row++)
            {
                String Line;
                Line = (String)MainDataGridView.Rows[Row].Cells[0].Value;
                if (Line != null && Line.Trim() != "")
                {
                    Line = "";
                    for (int Col = 0; Col < MainDataGridView.ColumnCount; Col++)
                    {
                        Line = Line + (String)MainDataGridView.Rows[Row].Cells[Col].Value + "\t";
                    }
                    this.WrapArray.Add(Line);
                }
            }
        }

        #endregion PrintUpdated

        /// <summary>
        /// The Print menu item shares the toolbar button's handler.
        /// </summary>
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintButton_Click(sender, e);
        }

        /// <summary>
        /// Shows a fixed explanation of the form in a message box.
        /// </summary>
        private void AHelpButton_Click(object sender, EventArgs e)
        {
            String Message;
            //
            Message = "This Daily Spreadsheet is generated from within the Historical Graph to allow you to drill down into minute by minute activity to analyze a peak Alert reading, for instance. Use the Find Maximum CPM function to get you there quickly.";
            MessageBox.Show(Message, "GeigerGraph");
        }

        /// <summary>
        /// The toolbar Save button delegates to the menu handler.
        /// </summary>
        private void SaveToFileButton_Click(object sender, EventArgs e)
        {
            saveToFileToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Offers a default text-file name built from the station name and today's local year,
        /// month and day, placed under the main data directory. Months and days are not
        /// zero-padded.
        /// </summary>
        private void saveToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog1.Filter = "Text Files (*.txt)|*.txt";
            SaveFileDialog1.RestoreDirectory = false;
            SaveFileDialog1.InitialDirectory = MForm.GetMainDataDirectoryFixed() + "MyData\\SpreadSheets";
            SaveFileDialog1.AddExtension = true;
            SaveFileDialog1.Title = "GeigerGraph";
            ECTime LocalTime = new ECTime();
            LocalTime.SetToNow();
            SaveFileDialog1.FileName = Station.GetStationName() + "_Daily_Historical_SSheet_" + LocalTime.GetLocalYear().ToString() +
                                        "_" + LocalTime.GetLocalMonth().ToString() + "_" + LocalTime.GetLocalDay().ToString() + ".txt";
            if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                String FileName;
                FileName = SaveFileDialog1.FileName;
                // The saved file is opened through the main form only when writing succeeded.
                if (SaveToFile(FileName, true) == true)
                {
                    MForm.StartProgramOrFile(FileName, true);
                }
            }
        }

        /// <summary>
        /// Writes the detail block, a header line and the non-blank grid rows to FileName. It
        /// returns true on success and false on any exception, and shows the error only when
        /// ShowError is true, so callers can also use it silently. Opening the StreamWriter this
        /// way creates the file or overwrites an existing one.
        /// </summary>
        internal bool SaveToFile(String FileName, bool ShowError)
        {
            try
            {
                using (StreamWriter Writer = new StreamWriter(FileName))
                {
                    String Line;
                    //
                    Line = "Historical Data for " + Station.GetStationName();
                    Writer.WriteLine(Line);
                    Writer.WriteLine(" ");
                    Line = "Person Monitoring: " + Station.GetPersonMonitoring();
                    Writer.WriteLine(Line);
                    Line = "Altitude: " + AltitudeTextBox.Text;
                    Writer.WriteLine(Line);
                    Line = "Location: " + LocationTextBox.Text;
                    Writer.WriteLine(Line);
                    Line = "Geiger Model: " + GeigerModelTextBox.Text;
                    Writer.WriteLine(Line);
                    Line = "Environment: " + EnvironmentTextBox.Text;
                    Writer.WriteLine(Line);
                    Line = "Other Criteria: " + OtherCriteriaTextBox.Text;
                    Writer.WriteLine(Line);
                    Line = "Average: " + AvgOverallTextBox.Text;
                    Writer.WriteLine(Line);
                    Writer.WriteLine(" ");
                    //
                    Line = "My Date\tMy Time\tCount\tRemote Time\tUTC Time\tLatitude\tLongitude\tAltitude";
                    Writer.WriteLine(Line);
                    //
                    for (int Row = 0; Row < MainDataGridView.RowCount; Row++)
                    {
                        Line = (String)MainDataGridView.Rows[Row].Cells[0].Value;
                        if (Line != null && Line.Trim() != "")
                        {
                            Line = "";
                            for (int Col = 0; Col < MainDataGridView.ColumnCount; Col++)
                            {
                                Line = Line + (String)MainDataGridView.Rows[Row].Cells[Col].Value + "\t";
                            }
                            Writer.WriteLine(Line);
                        }
                    }
                }
                return true;
            }
            catch (Exception Exce)
            {
                // The message box is shown only for interactive saves; silent callers get just the
                // false result.
                if (ShowError == true)
                {
                    MessageBox.Show("Error: Could not write the data to the file.\r\n" + Exce.Message, "GeigerGraph",
                                     MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return false;
            }
        }

        /// <summary>
        /// The toolbar Copy button delegates to the Edit menu's copy handler, which does nothing in
        /// demo mode.
        /// </summary>
        private void CopyButton_Click(object sender, EventArgs e)
        {
            copyToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// The menu item shares the toolbar maximum-search handler.
        /// </summary>
        private void findMaximumCPMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FindCPMMaxButton_Click(sender, e);
        }

        /// <summary>
        /// The menu item shares the toolbar minimum-search handler.
        /// </summary>
        private void findMinimumCPMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FindCPMMinButton_Click(sender, e);
        }
    }
}
