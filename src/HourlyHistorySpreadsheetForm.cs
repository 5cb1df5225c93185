/*
 * Shows a station's hourly count history as a ten-column grid and lets the user copy, save, print
 * and search it. The constructor fills the station summary boxes and styles the grid, and FillRows
 * later loads one grid row per hourly record whose MaxCPM is at least 1, in the order given by the
 * station's sort index array. Copy, save and print all read back the grid cells rather than the
 * records, so they output exactly what FillRows wrote. The max/min finders walk the records with
 * the same order and the same MaxCPM filter, which keeps their row counter equal to the grid row
 * FillRows used. Selecting a cell records that row's date, which the daily spreadsheet button
 * turns into a request passed to the main form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Collections;

namespace TelvoTor
{
    public partial class HourlyHistorySpreadsheetForm : Form
    {
        /// <summary>
        /// Owning main form; supplies global settings, the shutdown flag, the demo-mode check, the
        /// data directory and the daily-file request.
        /// </summary>
        MainForm                MForm;
        /// <summary>
        /// Set on the first Shown event so the grid takes focus only that first time, even if the
        /// form is hidden and shown again.
        /// </summary>
        bool                    FormShownOnce = false;
        /// <summary>
        /// Index of the next WrapArray line to print; it carries across PrintPage calls so each
        /// page resumes where the previous one stopped.
        /// </summary>
        int                     PrintListLine = 0;
        /// <summary>
        /// Snapshot of the non-blank grid rows, each row's cells joined with a tab after every
        /// cell, built just before printing.
        /// </summary>
        ArrayList               WrapArray = null;
        /// <summary>
        /// Text of column 0 in the row of the current cell; empty until a cell is selected.
        /// </summary>
        string                  SelectedDate = "";
        CysaNiaStation           Station;

        /// <summary>
        /// Builds only the controls and leaves MForm and Station null, so the methods that read
        /// them need the two-argument constructor.
        /// </summary>
        private HourlyHistorySpreadsheetForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the owning form and the station whose hourly history is shown; both are kept for
        /// the life of the form.
        /// </summary>
        internal HourlyHistorySpreadsheetForm(MainForm UseForm, CysaNiaStation UseStation)
        {
            // Must run first: the summary boxes and the ten grid columns written below are created
            // here.
            InitializeComponent();
            MForm = UseForm;
            Station = UseStation;
            Text = "Hourly Historical Spreadsheet for " + Station.GetStationName();
            // Fills the summary boxes before any rows exist, so they show data even while the grid
            // is still empty.
            UpdateTopLabels();
            SetupGrid();
            // Gives the grid ten placeholder rows; FillRows resizes it to the record count later.
            MainDataGridView.RowCount = 10;
            SetupToolTips();
        }

        // "Close" item of the File menu
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike the toolbar close button, which only hides the form, this calls Close on it.
            Close();
        }

        // Freeing the grid here might help reduce memory consumption
        // when this form is hidden, especially for people with a lot of hourly data
        // Now I do this before closing application, but don't do it
        // While the form is open, that plays hell with a user trying to do things.
        internal void FreeEverything()
        {
            // Shrinks the grid to one row, dropping the cell values of every other row.
            MainDataGridView.RowCount = 1;
        }

        /// <summary>
        /// Sets balloon tooltips for the icon-only toolbar buttons, which have no text of their
        /// own.
        /// </summary>
        private void SetupToolTips()
        {
            // Delays are in milliseconds: a tip appears after 1 second, stays 5 seconds, and
            // moving to another button reshows after half a second.
            MainToolTip.AutoPopDelay = 5000;
            MainToolTip.InitialDelay = 1000;
            MainToolTip.ReshowDelay = 500;
            MainToolTip.OwnerDraw = false;
            MainToolTip.IsBalloon = true;

            MainToolTip.SetToolTip(CloseButton, "Close");
            MainToolTip.SetToolTip(SaveToFileButton, "Save to File");
            MainToolTip.SetToolTip(CopyButton, "Copy Data to Clipboard");
            MainToolTip.SetToolTip(PrintButton, "Print");
            MainToolTip.SetToolTip(FindCPMMinButton, "Find Minimum CPM");
            MainToolTip.SetToolTip(FindCPMMaxButton, "Find Maximum CPM");
            MainToolTip.SetToolTip(AHelpButton, "Help");
        }

        /// <summary>
        /// Styles, sizes, titles and locks the ten designer columns; each index from 0 to 9 must
        /// exist, so adding or removing a designer column means changing these lists.
        /// </summary>
        internal void SetupGrid()
        {
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).BeginInit();

            // Header height grows to fit header text, which can wrap because the header style
            // below allows wrapping.
            MainDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            // Users cannot add or delete rows, so the row count stays the one FillRows sets.
            MainDataGridView.AllowUserToAddRows = false;
            MainDataGridView.AllowUserToDeleteRows = false;
            MainDataGridView.AllowUserToResizeRows = false;
            MainDataGridView.AllowUserToResizeColumns = true;
            // Copying a selection through the grid's own clipboard support always includes the
            // column header text.
            MainDataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;

            MainDataGridView.RowHeadersVisible = false;
            MainDataGridView.RowTemplate.Height = 24;
            // Single cells are selected, so CurrentCell moves with clicks and drives the selected
            // date.
            MainDataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;

            MainDataGridView.GridColor = SystemColors.AppWorkspace;

            // Grid-wide cell default: left aligned, no wrapping; columns 7 to 9 keep this because
            // only columns 0 to 6 get their own style below.
            DataGridViewCellStyle MemCellStyle = new DataGridViewCellStyle();
            MemCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif",
                    14F, System.Drawing.FontStyle.Regular,
                    System.Drawing.GraphicsUnit.Pixel);
            MemCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            MemCellStyle.BackColor = SystemColors.Window;
            MemCellStyle.ForeColor = SystemColors.ControlText;
            MemCellStyle.SelectionBackColor = SystemColors.Highlight;
            MemCellStyle.SelectionForeColor = SystemColors.HighlightText;
            MemCellStyle.WrapMode = DataGridViewTriState.False;
            MainDataGridView.DefaultCellStyle = MemCellStyle;

            // Default header style for all columns; headers 7 to 9 use this one, left aligned.
            MemCellStyle = new DataGridViewCellStyle();
            MemCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif",
                    14F, System.Drawing.FontStyle.Regular,
                    System.Drawing.GraphicsUnit.Pixel);
            MemCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            MemCellStyle.BackColor = SystemColors.Control;
            MemCellStyle.ForeColor = SystemColors.WindowText;
            MemCellStyle.SelectionBackColor = SystemColors.Highlight;
            MemCellStyle.SelectionForeColor = SystemColors.HighlightText;
            MemCellStyle.WrapMode = DataGridViewTriState.True;
            MainDataGridView.ColumnHeadersDefaultCellStyle = MemCellStyle;

            // Right-aligned wrapping header style, applied only to the headers of columns 0 to 6.
            DataGridViewCellStyle ColStyle = new DataGridViewCellStyle();
            ColStyle.Font = new System.Drawing.Font("Microsoft Sans Serif",
                    14F, System.Drawing.FontStyle.Regular,
                    System.Drawing.GraphicsUnit.Pixel);
            ColStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColStyle.BackColor = SystemColors.Window;
            ColStyle.ForeColor = SystemColors.ControlText;
            ColStyle.SelectionBackColor = SystemColors.Highlight;
            ColStyle.SelectionForeColor = SystemColors.HighlightText;
            ColStyle.WrapMode = DataGridViewTriState.True;
            ColStyle.Padding = new Padding(1);

            MainDataGridView.Columns[0].HeaderCell.Style = ColStyle;
            MainDataGridView.Columns[1].HeaderCell.Style = ColStyle;
            MainDataGridView.Columns[2].HeaderCell.Style = ColStyle;
            MainDataGridView.Columns[3].HeaderCell.Style = ColStyle;
            MainDataGridView.Columns[4].HeaderCell.Style = ColStyle;
            MainDataGridView.Columns[5].HeaderCell.Style = ColStyle;
            MainDataGridView.Columns[6].HeaderCell.Style = ColStyle;

            // Right-aligned non-wrapping cell style shared by columns 0 to 6, so dates, times and
            // counts line up on the right.
            DataGridViewCellStyle CellStyle = new DataGridViewCellStyle();
            CellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif",
                    14F, System.Drawing.FontStyle.Regular,
                    System.Drawing.GraphicsUnit.Pixel);
            CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            CellStyle.BackColor = SystemColors.Window;
            CellStyle.ForeColor = SystemColors.ControlText;
            CellStyle.SelectionBackColor = SystemColors.Highlight;
            CellStyle.SelectionForeColor = SystemColors.HighlightText;
            CellStyle.WrapMode = DataGridViewTriState.False;

            MainDataGridView.Columns[0].DefaultCellStyle = CellStyle;
            MainDataGridView.Columns[1].DefaultCellStyle = CellStyle;
            MainDataGridView.Columns[2].DefaultCellStyle = CellStyle;
            MainDataGridView.Columns[3].DefaultCellStyle = CellStyle;
            MainDataGridView.Columns[4].DefaultCellStyle = CellStyle;
            MainDataGridView.Columns[5].DefaultCellStyle = CellStyle;
            MainDataGridView.Columns[6].DefaultCellStyle = CellStyle;

            // Programmatic sort mode means clicking a header never reorders rows, which keeps row
            // positions in step with the record order the finders use.
            MainDataGridView.Columns[0].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[1].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[2].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[3].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[4].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[5].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[6].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[7].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[8].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[9].SortMode = DataGridViewColumnSortMode.Programmatic;

            // Every column is read-only, so grid text changes only through code.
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

            // Widths in pixels; the ten values add up to 770, a little under the 782-pixel client
            // width.
            MainDataGridView.Columns[0].Width = 80;
            MainDataGridView.Columns[1].Width = 80;
            MainDataGridView.Columns[2].Width = 70;
            MainDataGridView.Columns[3].Width = 70;
            MainDataGridView.Columns[4].Width = 70;
            MainDataGridView.Columns[5].Width = 80;
            MainDataGridView.Columns[6].Width = 80;
            MainDataGridView.Columns[7].Width = 80;
            MainDataGridView.Columns[8].Width = 90;
            MainDataGridView.Columns[9].Width = 70;

            // Header titles, in the same order as the values SetOneRow writes and as the header
            // lines copy, save and print use.
            MainDataGridView.Columns[0].HeaderText = "My Date";
            MainDataGridView.Columns[1].HeaderText = "My Time";
            MainDataGridView.Columns[2].HeaderText = "Min CPM";
            MainDataGridView.Columns[3].HeaderText = "Max CPM";
            MainDataGridView.Columns[4].HeaderText = "Avg CPM";
            MainDataGridView.Columns[5].HeaderText = "Remote Time";
            MainDataGridView.Columns[6].HeaderText = "UTC Time";
            MainDataGridView.Columns[7].HeaderText = "Latitude";
            MainDataGridView.Columns[8].HeaderText = "Longitude";
            MainDataGridView.Columns[9].HeaderText = "Altitude";

            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).EndInit();
        }

        /// <summary>
        /// Sets every cell in every row to an empty string, so rows left over from an earlier fill
        /// look blank and are skipped by copy, save and print.
        /// </summary>
        private void ClearGrid()
        {
            for (int irow = 0; irow < MainDataGridView.RowCount; irow++)
            {
                // Lets the message loop run at row 0 and every 4096 rows after it, so the window
                // keeps painting during a long clear.
                if ((irow % 4096) == 0)
                { Application.DoEvents(); }
                for (int i = 0; i < MainDataGridView.ColumnCount; i++)
                {
                    MainDataGridView.Rows[irow].Cells[i].Value = "";
                }
            }
        }

        /// <summary>
        /// Copies the station's details and hourly averages into the read-only summary boxes.
        /// </summary>
        private void UpdateTopLabels()
        {
            StationNameTextBox.Text = Station.GetStationName();
            OtherCriteriaTextBox.Text = Station.GetOtherCriteria();
            EnvironmentTextBox.Text = Station.GetRNEnvironment();
            GeigerModelTextBox.Text = Station.GetGeigerModel();
            PersonMonitoringTextBox.Text = Station.GetPersonMonitoring();
            // City and country by default; when the state text is not empty it goes between them,
            // giving "City, State, Country".
            string loc = Station.GetCity() + ", " + Station.GetCountry();
            if (Station.GetState().Length > 0)
            { loc = Station.GetCity() + ", " + Station.GetState() + ", " + Station.GetCountry(); }

            LocationTextBox.Text = loc;

            double alt = Station.GetAltitude();
            // Altitude is converted to feet unless the global setting says distances are metric.
            if (MForm.GlobalProps.GetDistanceIsMetric())
            { AltitudeTextBox.Text = alt.ToString("N0") + " meters"; }
            else
            {
                // Meters to feet: 100 meters becomes 328.08, shown as "328 feet" by the N0 format.
                alt = alt * 3.280839895013123;
                AltitudeTextBox.Text = alt.ToString("N0") + " feet";
            }

            // The three averages come from the station's hourly history and are shown rounded with
            // thousands separators.
            Avg30DayTextBox.Text = Station.GetStationHourlyHistoryData().Get30DayAverage().ToString("N0");
            Avg1YearTextBox.Text = Station.GetStationHourlyHistoryData().Get365DayAverage().ToString("N0");
            AvgOverallTextBox.Text = Station.GetStationHourlyHistoryData().GetOverallAverage().ToString("N0");
        }

        /// <summary>
        /// Reloads the grid from the station's hourly records, writing only records with MaxCPM at
        /// least 1, packed into consecutive rows from row 0.
        /// </summary>
        internal void FillRows()
        {
            // Nothing is loaded while the main form reports it is shutting down.
            if (MForm.GetShuttingDown()) { return; }
            // The record array, the index array giving display order, and the number of records in
            // use are all read from the same history object.
            StationHourlyCPM[] SortedArray = Station.GetStationHourlyHistoryData().GetHourlyDataArray();
            int[] DsIndexArray = Station.GetStationHourlyHistoryData().GetSortIndexArray();
            int RecCount = Station.GetStationHourlyHistoryData().GetLastHourlyDataArray();

            // With no array or no records the method returns before the wait window appears,
            // leaving the grid as it was.
            if (SortedArray == null) { return; }
            if (RecCount == 0) { return; }

            // The finally block hides and disposes this window on every exit from the try,
            // including the early returns inside the loop.
            PleaseWaitForm PleaseWait = new PleaseWaitForm();
            try
            {
                PleaseWait.Show();
                PleaseWait.SetMainText("Formatting data...");
                // Lets the wait window paint before the long formatting work begins.
                Application.DoEvents();
                // Refreshes the summary boxes so the averages match the data being loaded.
                UpdateTopLabels();
                // Five spare rows beyond the record count; rows never written stay blank after
                // ClearGrid.
                MainDataGridView.RowCount = RecCount + 5;

                ClearGrid();
                if (RecCount == 0) { return; }

                // Next grid row to write; it lags behind i whenever a record is skipped.
                int Dest = 0;
                for (int i = 0; i < RecCount; i++)
                {
                    // Every 4096 records the message loop runs and a shutdown stops the load,
                    // leaving rows written so far in place.
                    if ((i % 4096) == 0)
                    {
                        Application.DoEvents();
                        if (MForm.GetShuttingDown()) { return; }
                    }
                    // DsIndexArray maps display position i to an index in the record array; for
                    // example, if DsIndexArray[0] is 7, the first grid row shows SortedArray[7].
                    StationHourlyCPM DSRec = SortedArray[DsIndexArray[i]];
                    // Records with MaxCPM below 1 get no grid row; the max and min finders apply
                    // the same test so their row counts match.
                    if (DSRec.MaxCPM >= 1)
                    {
                        // Stops loading if SetOneRow reports the target row is outside the grid.
                        if (!SetOneRow(Dest, DSRec)) { return; }
                        Dest++;
                    }
                }
            }
            finally
            {
                PleaseWait.Hide();
                PleaseWait.Dispose();
                PleaseWait = null;
            }
            // Reached only when the loop finishes, not after an early return.
            BringToFront();
            return;
        }

        /// <summary>
        /// Writes one record into the ten cells of the given row and returns false, writing
        /// nothing, when the row is past the end of the grid.
        /// </summary>
        private bool SetOneRow(int Row, StationHourlyCPM Rec)
        {
            if (Row >= MainDataGridView.RowCount) { return false; }

            int Col = 0;
            // TimeC holds the record's time; columns 0, 1 and 6 are all formatted from it.
            ECTime TimeC = new ECTime(Rec.TimeIndex);
            string TimeStr = TimeC.ToLocalDateStringShort();

            MainDataGridView.Rows[Row].Cells[Col].Value = TimeStr;
            Col++;

            TimeStr = TimeC.ToLocalTimeString();
            MainDataGridView.Rows[Row].Cells[Col].Value = TimeStr;
            Col++;

            // A count of zero or below is shown as "n/a" instead of a number; the same rule
            // applies to max and average below.
            string CPM = "n/a";
            if (Rec.MinCPM > 0)
            { CPM = Rec.MinCPM.ToString("N0"); }
            MainDataGridView.Rows[Row].Cells[Col].Value = CPM;
            Col++;

            CPM = "n/a";
            if (Rec.MaxCPM > 0)
            { CPM = Rec.MaxCPM.ToString("N0"); }
            MainDataGridView.Rows[Row].Cells[Col].Value = CPM;
            Col++;

            CPM = "n/a";
            if (Rec.AverageCPM > 0)
            { CPM = Rec.AverageCPM.ToString("N0"); }
            MainDataGridView.Rows[Row].Cells[Col].Value = CPM;
            Col++;

            // Remote time is the record time moved back by HourOffset hours; with HourOffset of
            // -5, AddHours(5) is applied before formatting.
            ECTime TimeC2 = new ECTime(Rec.TimeIndex);
            TimeC2.AddHours(-Rec.HourOffset);
            // Formatted with ToUTCTimeString, the same formatter column 6 uses on the unshifted
            // time.
            MainDataGridView.Rows[Row].Cells[Col].Value = TimeC2.ToUTCTimeString();
            Col++;

            TimeStr = TimeC.ToUTCTimeString();
            MainDataGridView.Rows[Row].Cells[Col].Value = TimeStr;
            Col++;

            double TmpLat = Rec.Latitude;
            double TmpLong = Rec.Longitude;
            // Default text is decimal degrees with four places, used when the decimal setting is
            // on.
            string Lat = TmpLat.ToString("N4");
            string Long = TmpLong.ToString("N4");

            // A latitude or longitude above 900 makes both columns show "n/a".
            if ((TmpLat > 900) || (TmpLong > 900))
            {
                Lat = "n/a";
                Long = "n/a";
            }
            else if (!MForm.GlobalProps.GetLatLongIsDecimal())
            {
                // When the setting is not decimal, both values are shown in degrees, minutes and
                // seconds.
                Lat = Utility.ShowLatitudeInDegreeMinSec(TmpLat);
                Long = Utility.ShowLongitudeInDegreeMinSec(TmpLong);
            }
            MainDataGridView.Rows[Row].Cells[Col].Value = Lat;
            Col++;

            MainDataGridView.Rows[Row].Cells[Col].Value = Long;
            Col++;

            // Record altitude is converted to feet unless metric is set, then rounded to a whole
            // number; 10.4 meters becomes 34 feet.
            double TAlt = Rec.Altitude;
            if (!MForm.GlobalProps.GetDistanceIsMetric())
            {
                TAlt = TAlt * 3.280839895013123;
            }
            int IAlt = (int)(Math.Round(TAlt));
            MainDataGridView.Rows[Row].Cells[Col].Value = IAlt.ToString("N0");
            return true;
        }

        /// <summary>
        /// Puts the station details and every non-blank grid row on the clipboard as tab-separated
        /// text.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Does nothing when the main form reports demo mode.
            if (MForm.CheckIsInDemoMode()) { return; }

            StringBuilder SB = new StringBuilder();

            // Summary lines use the shown text box values, so altitude units match the grid.
            string Line = "Historical Data for " + Station.GetStationName() +
                    "\r\nPerson Monitoring: " + Station.GetPersonMonitoring() +
                    "\r\nAltitude: " + AltitudeTextBox.Text +
                    "\r\nLocation: " + LocationTextBox.Text +
                    "\r\nGeiger Model: " + GeigerModelTextBox.Text +
                    "\r\nEnvironment: " + EnvironmentTextBox.Text +
                    "\r\nOther Criteria: " + OtherCriteriaTextBox.Text +
                    "\r\nAverage: " + AvgOverallTextBox.Text +
                    "\r\n\r\n";

            SB.Append(Line);

            // Header line ends with a tab, like each data row below.
            Line = "My Date\tMy Time\tMin CPM\tMax CPM\tAvg CPM\tRemote Time" +
                    "\tUTC Time\tLatitude\tLongitude\tAltitude\t\r\n";
            SB.Append(Line);
            // Rows whose first cell is null or only whitespace are skipped, which drops the spare
            // and cleared rows.
            for (int irow = 0; irow < MainDataGridView.RowCount; irow++)
            {
                if (MainDataGridView.Rows[irow].Cells[0].Value == null)
                { continue; }
                string StrValue = (string)(MainDataGridView.Rows[irow].Cells[0].Value);
                if (StrValue.Trim().Equals("")) { continue; }

                StrValue = "";
                for (int icol = 0; icol < MainDataGridView.ColumnCount; icol++)
                {
                    // Each cell is followed by a tab, so every row ends with one.
                    StrValue = StrValue + (string)(MainDataGridView.Rows[irow].Cells[icol].Value) + "\t";
                }
                SB.Append(StrValue + "\r\n");
            }
            // Replaces the clipboard content with the built text.
            Clipboard.SetText(SB.ToString(), TextDataFormat.UnicodeText);
        }

        private void CopyButton_Click(object sender, EventArgs e)
        {
            copyToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Runs on each Shown event; the flag limits focusing the grid to the first one.
        /// </summary>
        private void HourlyHistorySpreadsheetForm_Shown(object sender, EventArgs e)
        {
            if (!FormShownOnce)
            {
                FormShownOnce = true;
                MainDataGridView.Select();
            }
        }

        /// <summary>
        /// Moves the current cell to the Max CPM column of the row holding the highest MaxCPM.
        /// </summary>
        private void FindCPMMaxButton_Click(object sender, EventArgs e)
        {
            // Reads the same array, index array and count as FillRows so the row counter below
            // follows the grid's row order.
            if (MForm.GetShuttingDown()) { return; }

            StationHourlyCPM[] SortedArray = Station.GetStationHourlyHistoryData().GetHourlyDataArray();
            int[] DsIndexArray = Station.GetStationHourlyHistoryData().GetSortIndexArray();
            int RecCount = Station.GetStationHourlyHistoryData().GetLastHourlyDataArray();

            if (SortedArray == null) { return; }
            if (RecCount == 0) { return; }

            // If no record qualifies, row 0 is selected.
            int FoundGridRow = 0;
            int FoundCPM = 0;
            int GridRow = 0;
            for (int i = 0; i < RecCount; i++)
            {
                // The display sorts changes the  order of indices into the Non-empty Src records
                int SortNum = DsIndexArray[i];
                // Only records with MaxCPM at least 1 have grid rows, so only they advance
                // GridRow, matching Dest in FillRows.
                int CPM = SortedArray[SortNum].MaxCPM;
                if (CPM >= 1)
                {
                    // A strictly greater test keeps the first row when several share the highest
                    // value; maxima of 50, 80, 80 select the second row.
                    if (CPM > FoundCPM)
                    {
                        FoundCPM = CPM;
                        FoundGridRow = GridRow;
                    }
                    GridRow++;
                }
            }
            // Any failure to set the current cell, such as a row index beyond the grid, is
            // ignored.
            try { MainDataGridView.CurrentCell = MainDataGridView.Rows[FoundGridRow].Cells[3]; }
            catch { };
        }

        /// <summary>
        /// Moves the current cell to the Min CPM column of the row holding the lowest MinCPM that
        /// is at least 1.
        /// </summary>
        private void FindCPMMinButton_Click(object sender, EventArgs e)
        {
            if (MForm.GetShuttingDown()) { return; }

            StationHourlyCPM[] SortedArray = Station.GetStationHourlyHistoryData().GetHourlyDataArray();
            int[] DsIndexArray = Station.GetStationHourlyHistoryData().GetSortIndexArray();
            int RecCount = Station.GetStationHourlyHistoryData().GetLastHourlyDataArray();

            if (SortedArray == null) { return; }
            if (RecCount == 0) { return; }

            int FoundGridRow = 0;
            // Starts above any expected count so the first qualifying MinCPM replaces it.
            int FoundCPM = 2000000000;
            int GridRow = 0;
            for (int i = 0; i < RecCount; i++)
            {
                // The display sorts changes the  order of indices into the Non-empty Src records
                int SortNum = DsIndexArray[i];
                int CPM = SortedArray[SortNum].MinCPM;
                // GridRow advances on the MaxCPM test, the same one FillRows uses, while the
                // candidate test uses MinCPM; a row with MinCPM 0 counts as a row but can never be
                // chosen.
                if (SortedArray[SortNum].MaxCPM >= 1)
                {
                    // Strictly less keeps the first of equal minima.
                    if ((CPM >= 1) && (CPM < FoundCPM))
                    {
                        FoundCPM = CPM;
                        FoundGridRow = GridRow;
                    }
                    GridRow++;
                }
            }
            // Errors setting the current cell are ignored, as in the maximum search.
            try { MainDataGridView.CurrentCell = MainDataGridView.Rows[FoundGridRow].Cells[2]; }
            catch { };
        }

        /// <summary>
        /// Asks for a printer, snapshots the grid into WrapArray and prints it in landscape;
        /// PrintPage is then called once per page.
        /// </summary>
        private void PrintButton_Click(object sender, EventArgs e)
        {
            PrintDocument1.DocumentName = "Radiation Network Spreadsheet";
            // A cancelled dialog clears WrapArray and prints nothing.
            if (DialogResult.Cancel == PrintDialog1.ShowDialog())
            { WrapArray = null; return; }

            MakeWrapArrayList();
            BringToFront();
            Refresh();
            // Reset so the first page starts at the first line and draws the station details.
            PrintListLine = 0;
            PrintDocument1.DefaultPageSettings.Landscape = true;
            // Raises PrintPage repeatedly for as long as the handler sets HasMorePages to true.
            PrintDocument1.Print();
        }

        // print logic that handles long files
        private void PrintDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // With no snapshot there is nothing to draw, so printing ends after this page.
            if (WrapArray == null)
            {
                e.HasMorePages = false;
                return;
            }

            try
            {
                float yPos = 0;
                int RowCount = 0;
                float LeftMargin = e.MarginBounds.Left;
                float TopMargin = e.MarginBounds.Top;
                string Line = null;

                // Both margins are at least 100 units, even if the page settings give less.
                if (LeftMargin < 100) { LeftMargin = 100; }
                if (TopMargin < 100) { TopMargin = 100; }

                yPos = TopMargin;
                float xPos = LeftMargin;

                using (Font MemoryPrintFont = new System.Drawing.Font("Courier New",
                        14f, FontStyle.Regular, GraphicsUnit.Pixel))
                {
                    // Line spacing is the font height; every printed line moves down by this
                    // amount.
                    float lpp = MemoryPrintFont.GetHeight();

                    Line = "Radiation Network, © Torradex LLC";
                    e.Graphics.DrawString(Line, MemoryPrintFont, Brushes.Black, LeftMargin, yPos);
                    yPos += lpp;
                    yPos += lpp;

                    // Station details appear only on the first page, the one where no data line
                    // has been printed yet.
                    if (PrintListLine == 0)
                    {
                        Line = "Person Monitoring: " + PersonMonitoringTextBox.Text;
                        e.Graphics.DrawString(Line, MemoryPrintFont, Brushes.Black, xPos, yPos);
                        yPos += lpp;
                        Line = "Location: " + LocationTextBox.Text;
                        e.Graphics.DrawString(Line, MemoryPrintFont, Brushes.Black, xPos, yPos);
                        yPos += lpp;
                        Line = "Environment: " + EnvironmentTextBox.Text;
                        e.Graphics.DrawString(Line, MemoryPrintFont, Brushes.Black, xPos, yPos);
                        yPos += lpp;
                        Line = "Geiger Model: " + GeigerModelTextBox.Text;
                        e.Graphics.DrawString(Line, MemoryPrintFont, Brushes.Black, xPos, yPos);
                        yPos += lpp;
                        Line = "Altitude: " + AltitudeTextBox.Text;
                        e.Graphics.DrawString(Line, MemoryPrintFont, Brushes.Black, xPos, yPos);
                        yPos += lpp;
                        Line = "Other Criteria: " + OtherCriteriaTextBox.Text;
                        e.Graphics.DrawString(Line, MemoryPrintFont, Brushes.Black, xPos, yPos);
                        yPos += lpp;
                        Line = "Average 30 Days: " + Avg30DayTextBox.Text;
                        e.Graphics.DrawString(Line, MemoryPrintFont, Brushes.Black, xPos, yPos);
                        yPos += lpp;
                        Line = "Average 1 Year: " + Avg1YearTextBox.Text;
                        e.Graphics.DrawString(Line, MemoryPrintFont, Brushes.Black, xPos, yPos);
                        yPos += lpp;
                        Line = "Average Overall: " + AvgOverallTextBox.Text;
                        e.Graphics.DrawString(Line, MemoryPrintFont, Brushes.Black, xPos, yPos);
                        yPos += lpp;
                    }

                    // Column titles are drawn on every page at fixed 100-unit steps, the same
                    // spacing the data cells use.
                    e.Graphics.DrawString("My Date", MemoryPrintFont, Brushes.Black, xPos, yPos);
                    xPos += 100;
                    e.Graphics.DrawString("My Time", MemoryPrintFont, Brushes.Black, xPos, yPos);
                    xPos += 100;
                    e.Graphics.DrawString("Min CPM", MemoryPrintFont, Brushes.Black, xPos, yPos);
                    xPos += 100;
                    e.Graphics.DrawString("Max CPM", MemoryPrintFont, Brushes.Black, xPos, yPos);
                    xPos += 100;
                    e.Graphics.DrawString("Avg CPM", MemoryPrintFont, Brushes.Black, xPos, yPos);
                    xPos += 100;
                    e.Graphics.DrawString("Remote Time", MemoryPrintFont, Brushes.Black, xPos, yPos);
                    xPos += 100;
                    e.Graphics.DrawString("UTC Time", MemoryPrintFont, Brushes.Black, xPos, yPos);
                    xPos += 100;
                    e.Graphics.DrawString("Latitude", MemoryPrintFont, Brushes.Black, xPos, yPos);
                    xPos += 100;
                    e.Graphics.DrawString("Longitude", MemoryPrintFont, Brushes.Black, xPos, yPos);
                    xPos += 100;
                    e.Graphics.DrawString("Altitude", MemoryPrintFont, Brushes.Black, xPos, yPos);
                    xPos += 100;

                    // Draws data lines until the snapshot is used up or a per-page limit breaks
                    // out of the loop.
                    while (true)
                    {
                        // When all lines are printed this page is the last one.
                        if (PrintListLine >= WrapArray.Count)
                        {
                            e.HasMorePages = false;
                            return;
                        }

                        Line = (string)(WrapArray[PrintListLine]);
                        PrintListLine++;

                        // Each data line goes one line below the previous one and starts again at
                        // the left margin.
                        yPos += lpp;
                        xPos = LeftMargin;

                        // Each snapshot line ends with a tab, so splitting a ten-cell line yields
                        // eleven parts, the last empty; lines with fewer parts than the grid has
                        // columns are skipped without drawing.
                        string[] LineArray = Line.Split('\t');
                        if (LineArray.Length >= MainDataGridView.ColumnCount)
                        {
                            int icol = 0;
                            e.Graphics.DrawString(LineArray[icol], MemoryPrintFont, Brushes.Black, xPos, yPos);
                            xPos += 100;
                            icol++;
                            e.Graphics.DrawString(LineArray[icol], MemoryPrintFont, Brushes.Black, xPos, yPos);
                            xPos += 100;
                            icol++;
                            e.Graphics.DrawString(LineArray[icol], MemoryPrintFont, Brushes.Black, xPos, yPos);
                            xPos += 100;
                            icol++;
                            e.Graphics.DrawString(LineArray[icol], MemoryPrintFont, Brushes.Black, xPos, yPos);
                            xPos += 100;
                            icol++;
                            e.Graphics.DrawString(LineArray[icol], MemoryPrintFont, Brushes.Black, xPos, yPos);
                            xPos += 100;
                            icol++;
                            e.Graphics.DrawString(LineArray[icol], MemoryPrintFont, Brushes.Black, xPos, yPos);
                            xPos += 100;
                            icol++;
                            e.Graphics.DrawString(LineArray[icol], MemoryPrintFont, Brushes.Black, xPos, yPos);
                            xPos += 100;
                            icol++;
                            e.Graphics.DrawString(LineArray[icol], MemoryPrintFont, Brushes.Black, xPos, yPos);
                            xPos += 100;
                            icol++;
                            e.Graphics.DrawString(LineArray[icol], MemoryPrintFont, Brushes.Black, xPos, yPos);
                            xPos += 100;
                            icol++;
                            e.Graphics.DrawString(LineArray[icol], MemoryPrintFont, Brushes.Black, xPos, yPos);
                            xPos += 100;
                            icol++;

                            // Counts drawn rows on this page only, since it starts at zero on each
                            // PrintPage call.
                            RowCount++;

                            // limit number of lines printed on a page
                            if ((RowCount > 40) || (PrintListLine == 25)) { break; }
                        }
                    }
                } // ending memory print font

                // After a break, another page is requested only if snapshot lines remain.
                if (PrintListLine >= WrapArray.Count)
                {
                    e.HasMorePages = false;
                    return;
                }
                e.HasMorePages = true;
            }
            catch (System.Exception ex)
            {
                // A drawing error shows a message and leaves HasMorePages unset, so no further
                // page is requested.
                MessageBox.Show("Could not print spreadsheet:\r\n" + ex.Message, "GeigerGraph",
                        MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Builds WrapArray from the grid with the same row filter and tab joining as the clipboard
        /// copy.
        /// </summary>
        private void MakeWrapArrayList()
        {
            WrapArray = new ArrayList();

            for (int irow = 0; irow < MainDataGridView.RowCount; irow++)
            {
                // Rows whose first cell is null or whitespace are left out, so only filled rows
                // get printed.
                if (MainDataGridView.Rows[irow].Cells[0].Value == null)
                { continue; }
                string StrValue = (string)(MainDataGridView.Rows[irow].Cells[0].Value);
                if (StrValue.Trim().Equals("")) { continue; }

                StrValue = "";
                for (int icol = 0; icol < MainDataGridView.ColumnCount; icol++)
                {
                    StrValue = StrValue + (string)(MainDataGridView.Rows[irow].Cells[icol].Value) + "\t";
                }
                WrapArray.Add(StrValue);
            }
            return;
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintButton_Click(sender, e);
        }

        private void AHelpButton_Click(object sender, EventArgs e)
        {
            // Points the user to the daily spreadsheet button, which works on the date of the
            // selected row.
            string HelpString = "This Historical Spreadsheet is graduated for every hour of activity. " +
                    "To see further detail within each 60 minute period, choose the menu/button " +
                    "for \"Get Daily Spreadsheet\" for whatever day is highlighted on the Hourly Spreadsheet.";
            MessageBox.Show(HelpString, "GeigerGraph", MessageBoxButtons.OK);
        }

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            AHelpButton_Click(sender, e);
        }

        /// <summary>
        /// Suggests a file name and folder, asks where to save, writes the file, and on success
        /// passes the path to the main form's StartProgramOrFile.
        /// </summary>
        private void saveToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog1.Filter = "Text Files (*.txt)|*.txt";
            SaveFileDialog1.RestoreDirectory = false;
            // Starts in the SpreadSheets folder under the main data directory returned by the main
            // form.
            SaveFileDialog1.InitialDirectory = MForm.GetMainDataDirectoryFixed() + "MyData\\SpreadSheets";
            SaveFileDialog1.AddExtension = true;
            SaveFileDialog1.Title = "GeigerGraph";
            ECTime UTCNow = new ECTime();
            UTCNow.SetToNow();
            // Month and day are written without leading zeros, so March 5 gives "_3_5" after the
            // year.
            SaveFileDialog1.FileName = Station.GetStationName() + "_Historical_SSheet_" +
                    UTCNow.GetLocalYear().ToString() + "_" + UTCNow.GetLocalMonth().ToString() +
                    "_" + UTCNow.GetLocalDay().ToString() + ".txt";
            if (SaveFileDialog1.ShowDialog() != DialogResult.OK)
            { return; }
            string FullFileName = SaveFileDialog1.FileName;

            // The file is handed on only if SaveToFile returned true.
            if (SaveToFile(FullFileName, true))
            { MForm.StartProgramOrFile(FullFileName, true); }
        }

        /// <summary>
        /// Writes the station details and the non-blank grid rows to a text file, returning false
        /// on any error and showing a message only when ShowError is true.
        /// </summary>
        internal bool SaveToFile(string FileName, bool ShowError)
        {
            try
            {
                // The using block closes the writer even when an exception leaves it early.
                using (StreamWriter SW = new StreamWriter(FileName))
                {
                    // Header lines use the shown text boxes, so the units match the grid.
                    string Line = "Historical Data for " + Station.GetStationName();
                    SW.WriteLine(Line);
                    SW.WriteLine(" ");
                    Line = "Person Monitoring: " + Station.GetPersonMonitoring();
                    SW.WriteLine(Line);
                    Line = "Altitude: " + AltitudeTextBox.Text;
                    SW.WriteLine(Line);
                    Line = "Location: " + LocationTextBox.Text;
                    SW.WriteLine(Line);
                    Line = "Geiger Model: " + GeigerModelTextBox.Text;
                    SW.WriteLine(Line);
                    Line = "Environment: " + EnvironmentTextBox.Text;
                    SW.WriteLine(Line);
                    Line = "Other Criteria: " + OtherCriteriaTextBox.Text;
                    SW.WriteLine(Line);
                    Line = "Average: " + AvgOverallTextBox.Text;
                    SW.WriteLine(Line);
                    SW.WriteLine(" ");
                    // Unlike the clipboard version, this header line has no trailing tab.
                    Line = "My Date\tMy Time\tMin CPM\tMax CPM\tAvg CPM\tRemote Time" +
                            "\tUTC Time\tLatitude\tLongitude\tAltitude";
                    SW.WriteLine(Line);

                    // Every grid row is checked; rows whose first cell is empty or whitespace are
                    // left out.
                    for (int irow = 0; irow < MainDataGridView.RowCount; irow++)
                    {
                        Line = (string)(MainDataGridView.Rows[irow].Cells[0].Value);
                        if (Line.Trim().Equals("")) { continue; }

                        Line = "";
                        for (int icol = 0; icol < MainDataGridView.ColumnCount; icol++)
                        {
                            // Each cell is followed by a tab, so each data row ends with one.
                            Line = Line + (string)(MainDataGridView.Rows[irow].Cells[icol].Value) +
                                    "\t";
                        }
                        SW.WriteLine(Line);
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {
                if (ShowError)
                {
                    MessageBox.Show("Error: Could not write the data to the file.\r\n" + ex.Message,
                            "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
        }

        /// <summary>
        /// Turns the selected row's date into a request string for the daily spreadsheet and passes
        /// it to the main form.
        /// </summary>
        private void DailySSheetButton_Click(object sender, EventArgs e)
        {
            // Fewer than three characters is treated as no selection; nothing is sent.
            if (SelectedDate.Length < 3)
            {
                MessageBox.Show("Click on a row to select a date.", "GeigerGraph", MessageBoxButtons.OK);
                return;
            }

            string useme = SelectedDate;
            // date is in: 2/5/15
            string[] splits = useme.Split('/');
            // Dates without two slashes are ignored without a message.
            if (splits.Length < 3)
            { return; }
            // Parts are taken in order: for "2/5/15", day is "2", month is "5" and year is "15".
            string day = splits[0].Trim();
            string month = splits[1].Trim();
            string year = splits[2].Trim();
            // A two-digit year gets "20" in front, so "15" becomes "2015".
            if (year.Length < 4)
            { year = "20" + year; }
            // we want 5/1 and not 5/01, and 05/13/2016 not 13/05/2016
            if ((day.Length > 1) && day.StartsWith("0"))
            { day = day.Substring(1, 1); }
            // A leading zero is dropped from either part, so "05" becomes "5".
            if ((month.Length > 1) && month.StartsWith("0"))
            { month = month.Substring(1, 1); }
            string name = Station.GetStationName();
            // For station name N and "2/5/15" this gives "N;2015:2:5", with the first date part
            // before the second.
            string TimeStr = name + ";" + year + ":" + day + ":" + month;

            MForm.StartSendingForDailyFile(TimeStr);
        }

        /// <summary>
        /// Keeps SelectedDate and the button caption in step with the row of the current cell.
        /// </summary>
        private void MainDataGridView_CurrentCellChanged(object sender, EventArgs e)
        {
            DataGridViewCell Cell = MainDataGridView.CurrentCell;
            if (Cell == null) { return; }
            // A missing cell or a row index outside the grid leaves the previous selection
            // unchanged.
            if (Cell.RowIndex < 0) { return; }
            if (Cell.RowIndex >= MainDataGridView.RowCount) { return; }
            // A null date cell, such as in a row never filled, gives an empty string, which the
            // daily button rejects.
            SelectedDate = (string)(MainDataGridView.Rows[Cell.RowIndex].Cells[0].Value) ?? "";
            DailySSheetButton.Text = "Get &Daily Historical Spreadsheet for: " + SelectedDate;
        }

        private void findMaximumCPMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FindCPMMaxButton_Click(sender, e);
        }

        private void findMinimumCPMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FindCPMMinButton_Click(sender, e);
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Only hides the form, so its grid and selection remain when it is shown again.
            Hide();
        }

        private void SaveToFileButton_Click(object sender, EventArgs e)
        {
            saveToFileToolStripMenuItem_Click(sender, e);
        }
    }
}
