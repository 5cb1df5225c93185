/*
 * Shows hourly CPM records from the main form's local history data in a read-only grid of eight
 * columns, with station details and averages in the text boxes above it. FillRows reads the hourly
 * array, blanks a grid sized five rows larger than the record count, and posts one row for each
 * record whose maximum CPM is positive. Because only those records get rows, grid row numbers
 * match a count of valid records, and the find-minimum and find-maximum handlers count the same
 * way to choose the row to select. Copy, save and print all rebuild their text from the grid and
 * skip rows whose first cell is blank. The date of the current row is kept in SelectedDate and
 * turned into a daily data file name, which is passed back to the main form. Closing only hides
 * the window, so the same instance and its fields are reused.
 */
using System;
using System.Windows.Forms;
using System.Text;

namespace TelvoTor
{
    public partial class ArchiveSSheetForm : Form
    {
        // Local Variables:
        private MainForm MForm;
        /// <summary>
        /// Index into WrapArray of the next row to print; it carries across PrintPage calls so each
        /// page continues where the last one stopped, and zero marks the first page.
        /// </summary>
        private Int32 PrintListLine;
        /// <summary>
        /// Tab-joined grid rows built by MakeWrapArrayList before printing, each ending in a tab;
        /// null means there is nothing to print.
        /// </summary>
        private System.Collections.ArrayList WrapArray;
        /// <summary>
        /// Date text from column 0 of the current row, read by the daily spreadsheet button; it can
        /// be empty when a blank row is current.
        /// </summary>
        private string SelectedDate = "";

        // ------------------------------------------------------------
        private ArchiveSSheetForm()
        {
            // Only builds the designer controls; MForm stays null, so anything that reads the main
            // form cannot run on an instance made this way.
            InitializeComponent();
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Hourly Spreadsheet
        /// </summary>
        /// <param name="UseForm"></param>
        internal ArchiveSSheetForm(MainForm UseForm)
        {
            // Builds the designer controls before anything else touches them.
            InitializeComponent();

            // Local Variables:
            MForm = UseForm;
   
            // Setup the Dialog:
            this.Text = "Hourly Historical Spreadsheet for " + MForm.GlobalProps.GetStationName();
            // SetupGrid indexes Columns[0] to Columns[7], which exist only after
            // InitializeComponent has added the eight designer columns.
            this.SetupGrid();
            this.SetupToolTips();
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Setup Tooltips Object
        /// </summary>
        private void SetupToolTips()
        {
            // Set up the ToolTip delays:
            MainToolTip.AutoPopDelay = 5000;
            // All three delays are in milliseconds: the tip appears after one second, moves to a
            // neighbouring control after half a second and hides after five seconds.
            MainToolTip.InitialDelay = 1000;
            MainToolTip.ReshowDelay = 500;
            MainToolTip.OwnerDraw = false;
            MainToolTip.IsBalloon = true;

            // Set up the ToolTip text for the Buttons:
            MainToolTip.SetToolTip(CloseButton, "Close");
            MainToolTip.SetToolTip(SaveToFileButton, "Save to File");
            MainToolTip.SetToolTip(CopyButton, "Copy Data to Clipboard");
            MainToolTip.SetToolTip(PrintButton, "Print");
            MainToolTip.SetToolTip(FindCPMMinButton, "Find Minimum CPM");
            MainToolTip.SetToolTip(FindCPMMaxButton, "Find Maximum CPM");
            MainToolTip.SetToolTip(AHelpButton, "Help");
        }

        // ------------------------------------------------------------
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Hides instead of closing, the same as the close button and the window's own close
            // box.
            this.Hide();
        }

        // ------------------------------------------------------------
        private void ArchiveSSheetForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps the form and its grid contents alive; the hide that
            // follows is all the user sees.
            e.Cancel = true;
            this.Hide();
        }

        // ------------------------------------------------------------
        internal void SetupGrid()
        {
            // Begin Initialization:
            ((System.ComponentModel.ISupportInitialize)MainDataGridView).BeginInit();

            // These were done in the designer, but are here to help with performance:
            MainDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // The grid has exactly as many rows as FillRows sets, so the user cannot add or remove
            // them.
            MainDataGridView.AllowUserToAddRows = false;
            MainDataGridView.AllowUserToDeleteRows = false;
            MainDataGridView.AllowUserToResizeRows = false;
            MainDataGridView.AllowUserToResizeColumns = true;
            MainDataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            MainDataGridView.RowHeadersVisible = false;
            MainDataGridView.RowTemplate.Height = 24;
            MainDataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;

            MainDataGridView.GridColor = System.Drawing.SystemColors.AppWorkspace;
            DataGridViewCellStyle style1 = new DataGridViewCellStyle();
            style1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            style1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style1.BackColor = System.Drawing.SystemColors.Window;
            style1.ForeColor = System.Drawing.SystemColors.ControlText;
            style1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            style1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            style1.WrapMode = DataGridViewTriState.False;
            // Grid-wide cell style; the six columns that get Style3 below override it, so only
            // Longitude and Altitude keep this left alignment.
            MainDataGridView.DefaultCellStyle = style1;
            //--
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            style2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            style2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style2.BackColor = System.Drawing.SystemColors.Control;
            style2.ForeColor = System.Drawing.SystemColors.WindowText;
            style2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            style2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            style2.WrapMode = DataGridViewTriState.True;
            MainDataGridView.ColumnHeadersDefaultCellStyle = style2;
            //--
            DataGridViewCellStyle HeaderStyleRight = new DataGridViewCellStyle();
            HeaderStyleRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            HeaderStyleRight.Alignment = DataGridViewContentAlignment.MiddleRight;
            HeaderStyleRight.BackColor = System.Drawing.SystemColors.Window;
            HeaderStyleRight.ForeColor = System.Drawing.SystemColors.ControlText;
            HeaderStyleRight.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            HeaderStyleRight.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            HeaderStyleRight.WrapMode = DataGridViewTriState.True;
            HeaderStyleRight.Padding = new Padding(1);
            // Right-aligned headers for the first six columns only; the Longitude and Altitude
            // headers fall back to the grid's header style, which is left-aligned and wraps.
            MainDataGridView.Columns[0].HeaderCell.Style = HeaderStyleRight;
            MainDataGridView.Columns[1].HeaderCell.Style = HeaderStyleRight;
            MainDataGridView.Columns[2].HeaderCell.Style = HeaderStyleRight;
            MainDataGridView.Columns[3].HeaderCell.Style = HeaderStyleRight;
            MainDataGridView.Columns[4].HeaderCell.Style = HeaderStyleRight;
            MainDataGridView.Columns[5].HeaderCell.Style = HeaderStyleRight;

            DataGridViewCellStyle Style3 = new DataGridViewCellStyle();
            Style3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            Style3.Alignment = DataGridViewContentAlignment.MiddleRight;
            Style3.BackColor = System.Drawing.SystemColors.Window;
            Style3.ForeColor = System.Drawing.SystemColors.ControlText;
            Style3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            Style3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            Style3.WrapMode = DataGridViewTriState.False;
            // One style object is shared by the first six columns, so changing Style3 later would
            // change all six at once.
            MainDataGridView.Columns[0].DefaultCellStyle = Style3;
            MainDataGridView.Columns[1].DefaultCellStyle = Style3;
            MainDataGridView.Columns[2].DefaultCellStyle = Style3;
            MainDataGridView.Columns[3].DefaultCellStyle = Style3;
            MainDataGridView.Columns[4].DefaultCellStyle = Style3;
            MainDataGridView.Columns[5].DefaultCellStyle = Style3;

            // Sorting Handled Programmatically:
            MainDataGridView.Columns[0].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[1].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[2].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[3].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[4].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[5].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[6].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[7].SortMode = DataGridViewColumnSortMode.Programmatic;

            // Do not allow Editing:
            MainDataGridView.Columns[0].ReadOnly = true;
            MainDataGridView.Columns[1].ReadOnly = true;
            MainDataGridView.Columns[2].ReadOnly = true;
            MainDataGridView.Columns[3].ReadOnly = true;
            MainDataGridView.Columns[4].ReadOnly = true;
            MainDataGridView.Columns[5].ReadOnly = true;
            MainDataGridView.Columns[6].ReadOnly = true;
            MainDataGridView.Columns[7].ReadOnly = true;

            // Set the column end widths:
            MainDataGridView.Columns[0].Width = 80;
            MainDataGridView.Columns[1].Width = 80;
            MainDataGridView.Columns[2].Width = 80;
            MainDataGridView.Columns[3].Width = 80;
            MainDataGridView.Columns[4].Width = 80;
            MainDataGridView.Columns[5].Width = 80;
            MainDataGridView.Columns[6].Width = 80;
            MainDataGridView.Columns[7].Width = 80;
            
            // Header Text
            MainDataGridView.Columns[0].HeaderText = "Date";
            // Headers set here replace the designer's placeholder texts "Column1" and so on.
            MainDataGridView.Columns[1].HeaderText = "Time";
            MainDataGridView.Columns[2].HeaderText = "Min CPM";
            MainDataGridView.Columns[3].HeaderText = "Max CPM";
            MainDataGridView.Columns[4].HeaderText = "Avg CPM";
            MainDataGridView.Columns[5].HeaderText = "Latitude";
            MainDataGridView.Columns[6].HeaderText = "Longitude";
            MainDataGridView.Columns[7].HeaderText = "Altitude";

            ((System.ComponentModel.ISupportInitialize)MainDataGridView).EndInit();
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Clear out the Columns of the Grid (note that # of rows should already be set):
        /// </summary>
        private void ClearGrid()
        {
            // Clear the Values out.
            for (Int32 y = 0; y < MainDataGridView.RowCount; y++)
            {
                // Writes an empty string into every cell, so blank rows have "" in column 0 rather
                // than null; copy, save and print rely on this to skip them.
                for (Int32 x = 0; x < MainDataGridView.ColumnCount; x++)
                {
                    MainDataGridView.Rows[y].Cells[x].Value = "";
                }

                // Check for message events every 4096 lines
                if (0 == (y & 4095))
                {
                    // Since y & 4095 is zero at every multiple of 4096, the first check happens at
                    // row 0, then at 4096, 8192 and so on.
                    MForm.CheckEvents(); // avoid one thread flooding all the others!
                }
            }
            
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Fill In Values In Rows
        /// </summary>
        internal void FillRows()
        {
            // Created outside the try so that the finally block can always hide and dispose it.
            PleaseWaitForm PleaseWaitDialog = new PleaseWaitForm();
            try
            {
                // Inform User, this may take a while:
                PleaseWaitDialog.Show();
                PleaseWaitDialog.SetMainText("Formatting data...");

                // Local Variables:
                StationHourlyCPM[] data = MForm.GetLocalHistoryData().GetHourlyDataArray();
                // Count is the number of used entries in the array, not its length; only the first
                // Count entries are read.
                Int32 Count = MForm.GetLocalHistoryData().GetLastHourlyDataArray();

                // Five rows more than records, so there are always at least five blank rows at the
                // end and row 0 exists even when there are no records. Example: 100 records of
                // which 90 have a positive maximum give 105 rows, rows 0 to 89 filled and 90 to
                // 104 blank.
                MainDataGridView.RowCount = Count + 5;

                // Reset and Setup Rows:
                ClearGrid();

                // Loop through all information:
                Int32 RowDex = 0;
                // Records are posted in array order, so grid order matches the hourly array.
                for (Int32 x = 0; x < Count; x++)
                {
                    StationHourlyCPM Rec = data[x];
                    if (0 < Rec.MaxCPM) // only post to the spreadsheet when a valid record exists
                    {
                        // RowDex never runs past x, so a false result can only come from a row
                        // beyond RowCount.
                        if (false == SetOneRow(RowDex, Rec))
                        {
                            // Returning here still runs the finally block, but skips the date,
                            // label and bring-to-front steps below.
                            return; // avoid possible array out-of-bounds error
                        }

                        // RowDex counts only posted records, so it is the grid row of the next
                        // valid record; FindCPMMaxButton_Click and FindCPMMinButton_Click rebuild
                        // the same numbering.
                        RowDex++;

                        // Check for message events every 4096 lines
                        if (0 == (RowDex & 4095))
                        {
                            MForm.CheckEvents(); // avoid one thread flooding all the others!
                        }
                    }
                }
            }
            finally // if there is an error, this will catch it and close the Dialog:
            {
                // Runs on normal completion, on the early return and on an exception, so the wait
                // dialog never stays open.
                PleaseWaitDialog.Hide();
                PleaseWaitDialog.Dispose();
                PleaseWaitDialog = null;
            }

            // Fill in the date for the selected date button.
            SelectedDate = (string)MainDataGridView.Rows[0].Cells[0].Value;
            // Row 0 holds the first posted record, or "" when no record had a positive maximum, in
            // which case the button shows no date and its click handler asks for a row.
            DailySSheetButton.Text = @"Get &Daily Historical Spreadsheet for: " + SelectedDate;

            // Fill in the Labels:
            this.UpdateTopLabels();

            // Force the form in Display:
            this.BringToFront();
        }

        // ------------------------------------------------------------
        internal void UpdateTopLabels()
        {
            // Calculate Mean:
            this.Avg30DayTextBox.Text = MForm.GetLocalHistoryData().Get30DayAverage().ToString("N0");
            // The averages come from the history data object, not from the grid; "N0" rounds to a
            // whole number with group separators, so 1234.6 shows as "1,235" under a US culture.
            this.Avg1YearTextBox.Text = MForm.GetLocalHistoryData().Get365DayAverage().ToString("N0");
            this.AvgOverallTextBox.Text = MForm.GetLocalHistoryData().GetOverallAverage().ToString("N0");

            // Show details:
            this.EnvironmentTextBox.Text = MForm.GlobalProps.GetRNEnvironment();
            this.OtherCriteriaTextBox.Text = MForm.GlobalProps.GetOtherCriteria();
            
            // Show Location:
            string Loc = MForm.GlobalProps.GetCity();
            string ST = MForm.GlobalProps.GetStateProvince();
            string Country = MForm.GlobalProps.GetCountry();
            string LL = Loc + ", " + Country;
            // The state or province is included only when it is not empty: "City, Country" becomes
            // "City, ST, Country".
            if (0 < ST.Length) LL = Loc + ", " + ST + ", " + Country;
            this.LocationTextBox.Text = LL;

            // Model and Monitoring:
            this.GeigerModelTextBox.Text = MForm.GetGeigerModel();
            this.PersonMonitoringTextBox.Text = MForm.GlobalProps.GetPersonMonitoring();

            // Show Altitude:
            Double Alt = MForm.GetAltitude();
            if (false == MForm.GlobalProps.GetDistanceIsMetric())
            {
                // The altitude is taken as meters and converted only for the non-metric setting;
                // for example 100 is multiplied to 328.08 and shown as "328 feet".
                Alt *= 3.280839895013123;
            }
            // Rounding happens after conversion, so the feet value is not a rounded meter value
            // multiplied.
            Int32 I = (Int32)Math.Round(Alt);
            if (MForm.GlobalProps.GetDistanceIsMetric())
            {
                LL = I.ToString("N0") + " meters";
            }
            else
            {
                LL = I.ToString("N0") + " feet";
            }
            // LL is reused here: it now holds the altitude text, not the location.
            this.AltitudeTextBox.Text = LL;
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Set One Row
        /// </summary>
        /// <param name="Row"></param>
        /// <param name="Rec"></param>
        /// <returns></returns>
        private bool SetOneRow(Int32 Row, StationHourlyCPM Rec)
        {
            // Refuses rows past the end of the grid so that the cell writes below cannot go out of
            // range.
            if (Row >= MainDataGridView.RowCount)
            {
                return false;
            }

            // Local Variables:
            Int32 Col = 0;

            // Start with Date:
            ECTime ecDate = new ECTime(Rec.TimeIndex);
            // Col advances after each cell, so the eight writes land in columns 0 to 7 in the same
            // order as the header texts.
            MainDataGridView.Rows[Row].Cells[Col].Value = ecDate.ToLocalDateStringShort();
            Col++;

            // Time
            MainDataGridView.Rows[Row].Cells[Col].Value = ecDate.ToLocalTimeString();
            Col++;

            // Min CPM:
            String S = "n/a";
            // A count of zero or less prints as "n/a" rather than a number; the same test is used
            // for maximum and average.
            if (0 < Rec.MinCPM)
            {
                S = Rec.MinCPM.ToString("N0");
            }
            MainDataGridView.Rows[Row].Cells[Col].Value = S;
            Col++;

            // Max CPM:
            S = "n/a";
            if (0 < Rec.MaxCPM)
            {
                S = Rec.MaxCPM.ToString("N0");
            }
            MainDataGridView.Rows[Row].Cells[Col].Value = S;
            Col++;

            // Average CPM:
            S = "n/a";
            if (0 < Rec.AverageCPM)
            {
                S = Rec.AverageCPM.ToString("N0");
            }
            MainDataGridView.Rows[Row].Cells[Col].Value = S;
            Col++;

            // Latitude/Longitude:
            Double Lat = Rec.Latitude;
            Double Long = Rec.Longitude;
            String LatStr = Lat.ToString("N4");
            String LongStr = Long.ToString("N4");
            // A value above 900 cannot be a real latitude or longitude, so such a record shows
            // "n/a" for both coordinates even if only one is out of range.
            if ((900 < Lat) || (900 < Long))
            {
                LatStr = "n/a"; // avoid irrelevant differences
                LongStr = "n/a";
            }
            // When the setting is not decimal, both strings come from the Utility conversions of
            // the raw values instead of the "N4" text or "n/a".
            if (false == MForm.GlobalProps.GetLatLongIsDecimal())
            {
                LatStr = Utility.ShowLatitudeInDegreeMinSec(Lat);
                LongStr = Utility.ShowLongitudeInDegreeMinSec(Long);
            }
            MainDataGridView.Rows[Row].Cells[Col].Value = LatStr;
            Col++;

            MainDataGridView.Rows[Row].Cells[Col].Value = LongStr;
            Col++;

            // Altitude:
            Double DAlt = Rec.Altitude;
            if (false == MForm.GlobalProps.GetDistanceIsMetric())
            {
                DAlt *= 3.280839895013123; // if we want feet, we need to convert from meters
            }
            // As in UpdateTopLabels, the rounding is applied after any conversion to feet.
            Int32 Alt = (Int32)Math.Round(DAlt);
            // Both branches store the same rounded number with no unit; only the earlier
            // multiplication depends on the metric setting.
            if (MForm.GlobalProps.GetDistanceIsMetric())
            {
                MainDataGridView.Rows[Row].Cells[Col].Value = (Alt).ToString("N0");
            }
            else
            {
                MainDataGridView.Rows[Row].Cells[Col].Value = (Alt).ToString("N0"); 
            }

            return true;
        }

        // ------------------------------------------------------------
        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            AHelpButton_Click(sender, e);
        }

        // ------------------------------------------------------------
        private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // In demo mode nothing is copied and no message is shown.
            if (MForm.CheckIsInDemoMode())
            {
                return; // no copy in demo mode!
            }

            StringBuilder CopyStr = new StringBuilder();

            string Str = "Hourly Historical Spreadsheet\r\n";
            // The station name line is added only at subscription level 10 or higher; every other
            // header line is always written.
            if (MForm.GetSubscriptionLevel() >= 10)
            {
                Str += "Station: " + MForm.GlobalProps.GetStationName() + "\r\n";
            }
            // The header lines are read from the text boxes, so they show whatever UpdateTopLabels
            // last wrote.
            Str += "Person Monitoring: " + this.PersonMonitoringTextBox.Text + "\r\n";
            Str += "Location: " + this.LocationTextBox.Text + "\r\n";
            Str += "Environment: " + this.EnvironmentTextBox.Text + "\r\n";
            Str += "Geiger Model: " + this.GeigerModelTextBox.Text + "\r\n";
            Str += "Altitude: " + this.AltitudeTextBox.Text + "\r\n";
            Str += "Other Criteria: " + this.OtherCriteriaTextBox.Text + "\r\n";
            Str += "Average 30 Days: " + this.Avg30DayTextBox.Text + "\r\n";
            Str += "Average 1 Year: " + this.Avg1YearTextBox.Text + "\r\n";
            Str += "Average Overall: " + this.AvgOverallTextBox.Text + "\r\n";
            Str += "\r\n";
            CopyStr.Append(Str);

            Str = "Date\tTime\tMin CPM\tMax CPM\tAvg CPM\tLatitude\tLongitude\tAltitude\r\n";
            CopyStr.Append(Str);

            // Every grid row is visited, but only rows with a non-blank date in column 0 are
            // copied, which drops the blank rows at the end.
            for (Int32 y = 0; y < MainDataGridView.RowCount; y++)
            {
                // Column 0 can be null if FillRows has never run, so it is checked before the cast
                // and Trim.
                if (null != MainDataGridView.Rows[y].Cells[0].Value)
                {
                    string TimeStr = (string)MainDataGridView.Rows[y].Cells[0].Value;
                    if (null != TimeStr)
                    {
                        if (0 < TimeStr.Trim().Length)
                        {
                            TimeStr = ""; // reset the string!
                            for (Int32 x = 0; x < MainDataGridView.ColumnCount; x++)
                            {
                                // Each cell is followed by a tab, so every data line ends with a
                                // tab before its CRLF, unlike the header line written above.
                                TimeStr += (string)MainDataGridView.Rows[y].Cells[x].Value + "\t";
                            }
                            CopyStr.Append(TimeStr + "\r\n");
                        }
                    }
                }
            }

            // Replaces the clipboard contents with the whole text as Unicode; the confirmation
            // follows the call, so it is not shown if the call throws.
            Clipboard.SetText(CopyStr.ToString(), TextDataFormat.UnicodeText);
            MessageBox.Show(@"The data has been copied.", @"GeigerGraph", MessageBoxButtons.OK);
        }

        // ------------------------------------------------------------
        private void FindCPMMaxButton_Click(object sender, EventArgs e)
        {
            // Max is a grid row index, not an array index; it stays 0 when no record has a
            // positive maximum.
            Int32 Max = 0; // store indexes
            Int32 mCPM = 0; // store values
            // The search reads the current history data again instead of the grid, so it picks the
            // right row only while that data matches what FillRows posted.
            Int32 Count = MForm.GetLocalHistoryData().GetLastHourlyDataArray();
            StationHourlyCPM[] data = MForm.GetLocalHistoryData().GetHourlyDataArray();
            Int32 I = 0;
            for (Int32 y = 0; y < Count; y++)
            {
                // Local Variables:
                Int32 mm = data[y].MaxCPM;
                if (0 < mm)
                {
                    // A strict comparison keeps the first of several equal maxima, so a tie
                    // selects the earliest row.
                    if (mm > mCPM)
                    {
                        mCPM = mm;
                        Max = I;
                    }
                    I++;
                }
            }

            try
            {
                // Column 3 is Max CPM; setting CurrentCell scrolls to the cell and raises
                // CurrentCellChanged, which updates SelectedDate.
                MainDataGridView.CurrentCell = MainDataGridView.Rows[Max].Cells[3];
            }
            catch
            {
                // A failure to select the cell is ignored and leaves the selection unchanged.
                ; // ok
            }
        }

        // ------------------------------------------------------------
        private void FindCPMMinButton_Click(object sender, EventArgs e)
        {
            Int32 Min = 0; // store indexes
            // Starting value far above any count, so the first positive minimum always replaces
            // it.
            Int32 MinCPMValue = 2000000000; // store values
            StationHourlyCPM[] data = MForm.GetLocalHistoryData().GetHourlyDataArray();
            Int32 Count = MForm.GetLocalHistoryData().GetLastHourlyDataArray();
            Int32 I = 0;
            for (Int32 y = 0; y < Count; y++)
            {
                Int32 mm = data[y].MinCPM;
                if (0 < data[y].MaxCPM)
                {
                    // Minimums of zero or less are excluded from the search, but their rows still
                    // count because the maximum was positive.
                    if ((0 < mm) && (mm < MinCPMValue))
                    {
                        MinCPMValue = mm;
                        Min = I;
                    }
                    I++;
                }
            }

            try
            {
                // Column 2 is Min CPM; if no positive minimum exists, row 0 is selected.
                MainDataGridView.CurrentCell = MainDataGridView.Rows[Min].Cells[2];
            }
            catch
            {
                ; // ok
            }
        }

        // ------------------------------------------------------------
        private void MainDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Because SortMode is Programmatic for every column, a header click does not sort the
            // grid, and this handler does nothing either.
            return; // Not currently implemented in the Hourly Data.
        }

        // ------------------------------------------------------------
        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        // ------------------------------------------------------------
        private void PrintButton_Click(object sender, EventArgs e)
        {
            // Designer Variables Are Used:
            PrintDocument1.DocumentName = @"Radiation Network Spreadsheet";

            // If the Printer Selection Dialog Was Canceled, stop, because no printer has been selected:
            if (DialogResult.Cancel == PrintDialog1.ShowDialog())
            {
                // Clears any rows left from a previous print job so that no stale data is kept.
                WrapArray = null;
                return;
            }

            // Make an ArrayList of Strings
            MakeWrapArrayList();

            // Bring the Dialog to the Front:
            this.BringToFront();
            // Repaints the form after the printer dialog closes, before printing starts.
            this.Refresh();

            // Print Initialization:
            PrintListLine = 0;
            // Restarting at zero makes the first PrintPage call draw the station details block.
            PrintDocument1.DefaultPageSettings.Landscape = true;

            // Print to the Printer:
            PrintDocument1.Print();
        }

        // ------------------------------------------------------------
        private void PrintDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // PrintPage can be raised with no prepared rows; it then ends the job at once.
            if (null == WrapArray) // avoid error
            {
                e.HasMorePages = false;
                return;
            }

            // Print the Spreadsheet Data to the Printer:
            try
            {
                // Local Variables:
                float Y = 0, XOrg = 0;
                // Counts rows drawn on this page only; PrintListLine counts across the whole job.
                Int32 PageLines = 0; // Count as we print
                float lm = e.MarginBounds.Left;
                float tm = e.MarginBounds.Top;
                string Line = null;

                // Set Restrictions to be the Upper-Left Corner:
                if (100 > lm)
                    lm = 100;
                // Both margins are raised to at least 100 hundredths of an inch, so text never
                // starts closer than one inch to the top or left edge.
                if (100 > tm)
                    tm = 100;
                Y = tm;
                XOrg = lm;

                // Local Variables:
                System.Drawing.Font PrintFont = new System.Drawing.Font("Courier New", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
                // Line height comes from the font, so every row advances Y by the same amount.
                float LineSize = PrintFont.GetHeight();

                // Local Variables:
                Line = "Radiation Network, © Torradex LLC";
                // This title line is drawn at the top of every page, followed by one empty line.
                e.Graphics.DrawString(Line, PrintFont, System.Drawing.Brushes.Black, lm, Y);
                Y += LineSize;
                Y += LineSize; // space line
                
                // On the First Page, Display the Details:
                if (0 == PrintListLine)
                {
                    // Print out the Top Info:
                    Line = "Person Monitoring: " + this.PersonMonitoringTextBox.Text;
                    // The details block is drawn only on the first page, when no row has been
                    // printed yet.
                    e.Graphics.DrawString(Line, PrintFont, System.Drawing.Brushes.Black, XOrg, Y);
                    Y += LineSize;
                    Line = "Location: " + this.LocationTextBox.Text;
                    e.Graphics.DrawString(Line, PrintFont, System.Drawing.Brushes.Black, XOrg, Y);
                    Y += LineSize;
                    Line = "Environment: " + this.EnvironmentTextBox.Text;
                    e.Graphics.DrawString(Line, PrintFont, System.Drawing.Brushes.Black, XOrg, Y);
                    Y += LineSize;
                    Line = "Geiger Model: " + this.GeigerModelTextBox.Text;
                    e.Graphics.DrawString(Line, PrintFont, System.Drawing.Brushes.Black, XOrg, Y);
                    Y += LineSize;
                    Line = "Altitude: " + this.AltitudeTextBox.Text;
                    e.Graphics.DrawString(Line, PrintFont, System.Drawing.Brushes.Black, XOrg, Y);
                    Y += LineSize;
                    Line = "Other Criteria: " + this.OtherCriteriaTextBox.Text;
                    e.Graphics.DrawString(Line, PrintFont, System.Drawing.Brushes.Black, XOrg, Y);
                    Y += LineSize;
                    Line = "Average 30 Days: " + this.Avg30DayTextBox.Text;
                    e.Graphics.DrawString(Line, PrintFont, System.Drawing.Brushes.Black, XOrg, Y);
                    Y += LineSize;
                    Line = "Average 1 Year: " + this.Avg1YearTextBox.Text;
                    e.Graphics.DrawString(Line, PrintFont, System.Drawing.Brushes.Black, XOrg, Y);
                    Y += LineSize;
                    Line = "Average Overall: " + this.AvgOverallTextBox.Text;
                    e.Graphics.DrawString(Line, PrintFont, System.Drawing.Brushes.Black, XOrg, Y);
                    Y += LineSize;
                }

                // Column headers are repeated on each page, each column 100 units to the right of
                // the last; XOrg is reset to the left margin before each data row.
                e.Graphics.DrawString(@"Date", PrintFont, System.Drawing.Brushes.Black, XOrg, Y); XOrg += 100;
                e.Graphics.DrawString(@"Time", PrintFont, System.Drawing.Brushes.Black, XOrg, Y); XOrg += 100;
                e.Graphics.DrawString(@"Min CPM", PrintFont, System.Drawing.Brushes.Black, XOrg, Y); XOrg += 100;
                e.Graphics.DrawString(@"Max CPM", PrintFont, System.Drawing.Brushes.Black, XOrg, Y); XOrg += 100;
                e.Graphics.DrawString(@"Avg CPM", PrintFont, System.Drawing.Brushes.Black, XOrg, Y); XOrg += 100;
                e.Graphics.DrawString(@"Latitude", PrintFont, System.Drawing.Brushes.Black, XOrg, Y); XOrg += 100;
                e.Graphics.DrawString(@"Longitude", PrintFont, System.Drawing.Brushes.Black, XOrg, Y); XOrg += 100;
                e.Graphics.DrawString(@"Altitude", PrintFont, System.Drawing.Brushes.Black, XOrg, Y); XOrg += 100;

                for (; ; )
                {
                    // Checking before reading the list ends the job cleanly even when the list is
                    // empty.
                    if (PrintListLine >= WrapArray.Count)
                    {
                        e.HasMorePages = false;
                        break;
                    }

                    // Create the Print String:
                    Line = (string)WrapArray[PrintListLine];
                    // The row is consumed before it is checked, so a line with fewer than eight
                    // fields is skipped rather than printed again.
                    PrintListLine++;
                    // Y advances before drawing, so the first data row sits one line below the
                    // column headers.
                    Y += LineSize;

                    // Return to the Left Margin:
                    XOrg = lm;
                    string[] Values = Line.Split('\t'); // Values:
                    // MakeWrapArrayList ends each row with a tab, so a full row splits into nine
                    // parts: eight values and a trailing empty string.
                    if (8 <= Values.Length)
                    {
                        e.Graphics.DrawString(Values[0], PrintFont, System.Drawing.Brushes.Black, XOrg, Y); XOrg += 100;
                        e.Graphics.DrawString(Values[1], PrintFont, System.Drawing.Brushes.Black, XOrg, Y); XOrg += 100;
                        e.Graphics.DrawString(Values[2], PrintFont, System.Drawing.Brushes.Black, XOrg, Y); XOrg += 100;
                        e.Graphics.DrawString(Values[3], PrintFont, System.Drawing.Brushes.Black, XOrg, Y); XOrg += 100;
                        e.Graphics.DrawString(Values[4], PrintFont, System.Drawing.Brushes.Black, XOrg, Y); XOrg += 100;
                        e.Graphics.DrawString(Values[5], PrintFont, System.Drawing.Brushes.Black, XOrg, Y); XOrg += 100;
                        e.Graphics.DrawString(Values[6], PrintFont, System.Drawing.Brushes.Black, XOrg, Y); XOrg += 100;
                        e.Graphics.DrawString(Values[7], PrintFont, System.Drawing.Brushes.Black, XOrg, Y); XOrg += 100;

                        // Page Processing:
                        PageLines++;
                        // The first page stops once the 25th row is printed, leaving room for the
                        // details block; later pages stop after 41 rows. Example with 100 rows:
                        // page one prints rows 1 to 25, page two 26 to 66, page three 67 to 100.
                        if ((40 < PageLines) || (25 == PrintListLine))
                        {
                            break;
                        }
                    }
                }

                // Finish Up:
                if (PrintListLine >= WrapArray.Count)
                {
                    // HasMorePages tells the print system whether to raise PrintPage again for
                    // another page.
                    e.HasMorePages = false;
                }
                else
                {
                    e.HasMorePages = true;
                }

                PrintFont.Dispose();
                PrintFont = null;
            }
            catch (Exception ex)
            {
                // Should Not Happen:
                MessageBox.Show(@"Could not print spreadsheet:" + "\r\n" + ex.Message, @"GeigerGraph", MessageBoxButtons.OK);
            }
        }

        // ------------------------------------------------------------
        private void MakeWrapArrayList()
        {
            // Local Variables:
            WrapArray = new System.Collections.ArrayList();
            // Builds the print list from the grid, not from the history data, so it prints exactly
            // what is displayed.
            for (Int32 y = 0; y < MainDataGridView.RowCount; y++ )
            {
                string TimeStr = (string)MainDataGridView.Rows[y].Cells[0].Value;
                // Trim is called on the cell value directly, so this relies on ClearGrid having
                // put "" into every cell; blank rows are left out.
                if (0 < TimeStr.Trim().Length)
                {
                    TimeStr = ""; // reset the string!
                    for (Int32 x = 0; x < MainDataGridView.ColumnCount; x++)
                    {
                        // Each cell is followed by a tab, the layout that PrintDocument1_PrintPage
                        // splits on.
                        TimeStr += (string)MainDataGridView.Rows[y].Cells[x].Value + "\t";
                    }
                    WrapArray.Add(TimeStr);
                }
            }
        }

        // ------------------------------------------------------------
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintButton_Click(sender, e);
        }

        // ------------------------------------------------------------
        private void AHelpButton_Click(object sender, EventArgs e)
        {
            String Message 
                = "This Historical Spreadsheet is graduated for every hour of activity. To see further detail within each 60 minute period, "
                + "choose the menu/button for \"Get Daily Spreadsheet\" for whatever day is highlighted on the Hourly Spreadsheet.";
            MessageBox.Show(Message, @"GeigerGraph", MessageBoxButtons.OK);
        }

        // ------------------------------------------------------------
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog1.Filter = @"Text Files (*.txt)|*.txt";
            SaveFileDialog1.RestoreDirectory = false;
            // The main data directory string is joined directly to "MyData\SpreadSheets", so it
            // must already end with a backslash.
            SaveFileDialog1.InitialDirectory = (MForm.GetMainDataDirectoryFixed() + @"MyData\SpreadSheets");
            SaveFileDialog1.AddExtension = true;
            SaveFileDialog1.Title = @"GeigerGraph";
            ECTime ecTime = new ECTime();
            ecTime.SetToNow();
            // Suggested name is the station name followed by "HistoricSSheet_" and the local year,
            // month and day joined by underscores.
            SaveFileDialog1.FileName = MForm.GlobalProps.GetStationName() + @"HistoricSSheet_" +
                ecTime.GetLocalYear().ToString() + "_" +
                ecTime.GetLocalMonth().ToString() + "_" +
                ecTime.GetLocalDay().ToString() +
                @".txt";
            if (DialogResult.OK != SaveFileDialog1.ShowDialog())
            {
                return; // no file to save out
            }

            // Process File Name and Try to Save it:
            string FileName = SaveFileDialog1.FileName;
            // SaveToFile is asked to show its own error message, so only the success message is
            // shown here.
            if (SaveToFile(FileName, true)) // show error message
            {
                MessageBox.Show(@"The file has been saved to:" + "\r\n" + FileName, "GeigerGraph", MessageBoxButtons.OK);
            }
        }

        // ------------------------------------------------------------
        internal bool SaveToFile(string FileName, bool ShowError)
        {
            try
            {
                // The StreamWriter creates or overwrites the file; the using block closes it even
                // if a write throws.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(FileName))
                {
                    // Write out the Top Info:
                    string Line = "Person Monitoring: " + MForm.GlobalProps.GetPersonMonitoring();
                    sw.WriteLine(Line);

                    Double Alt = MForm.GetAltitude();
                    if (false == MForm.GlobalProps.GetDistanceIsMetric())
                    {
                        Alt *= 3.280839895013123;
                    }
                    Int32 I = (Int32)Math.Round(Alt);
                    if (MForm.GlobalProps.GetDistanceIsMetric())
                    {
                        Line = "Altitude: " + I.ToString("N0") + " meters";
                    }
                    else
                    {
                        Line = "Altitude: " + I.ToString("N0") + " feet";
                    }
                    sw.WriteLine(Line);

                    // Unlike UpdateTopLabels, this always writes all three parts, so an empty
                    // state or province leaves ", ," in the line.
                    Line = "Location: " + MForm.GlobalProps.GetCity() + ", " +
                        MForm.GlobalProps.GetStateProvince() + ", " +
                        MForm.GlobalProps.GetCountry();
                    sw.WriteLine(Line);
                    Line = "Geiger Model: " + MForm.GlobalProps.GetGeigerModel();
                    sw.WriteLine(Line);
                    Line = "Environment: " + MForm.GlobalProps.GetRNEnvironment();
                    sw.WriteLine(Line);
                    Line = "Other Criteria: " + MForm.GlobalProps.GetOtherCriteria();
                    sw.WriteLine(Line);
                    // The three averages are the only values copied from the text boxes, so they
                    // match the last UpdateTopLabels call.
                    Line = "Average 30 Days: " + Avg30DayTextBox.Text;
                    sw.WriteLine(Line);
                    Line = "Average 1 Year: " + Avg1YearTextBox.Text;
                    sw.WriteLine(Line);
                    Line = "Average Overall: " + AvgOverallTextBox.Text;
                    sw.WriteLine(Line);
                    // A line holding one space separates the details from the table.
                    sw.WriteLine(" ");

                    Line = "Date\tTime \tMin CPM\tMax CPM\tAvg CPM\tLatitude\tLongitude\tAltitude";
                    sw.WriteLine(Line);
                    for (Int32 y = 0; y < MainDataGridView.RowCount; y++)
                    {
                        Line = (string)MainDataGridView.Rows[y].Cells[0].Value;
                        // Same blank-row test as printing; the cast and Trim rely on every cell
                        // having been set to a string.
                        if (0 < Line.Trim().Length)
                        {
                            Line = ""; // reset the string!
                            for (Int32 x = 0; x < MainDataGridView.ColumnCount; x++)
                            {
                                Line += (string)MainDataGridView.Rows[y].Cells[x].Value + "\t";
                            }
                            sw.WriteLine(Line);
                        }
                    }
                }

                return true; // write succeeded
            }
            catch(Exception ex)
            {
                if (ShowError)
                {
                    MessageBox.Show(@"Error: Could not write the data to the file." + "\r\n" + ex.Message, @"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                // Errors are reported only when ShowError is true; callers passing false get just
                // the return value.
                return false; // write failed, but no system crash
            }
        }

        // ------------------------------------------------------------
        private void SaveToFileButton_Click(object sender, EventArgs e)
        {
            saveAsToolStripMenuItem_Click(sender, e);
        }

        // ------------------------------------------------------------
        private void CopyButton_Click(object sender, EventArgs e)
        {
            copyToClipboardToolStripMenuItem_Click(sender, e);
        }

        // ------------------------------------------------------------
        private void findMaximumCPMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FindCPMMaxButton_Click(sender, e);
        }

        // ------------------------------------------------------------
        private void findMinimumCPMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FindCPMMinButton_Click(sender, e);
        }

        // ------------------------------------------------------------
        private void DailySSheetButton_Click(object sender, EventArgs e)
        {
            // Fewer than three characters cannot hold a month/day/year date, which covers the
            // empty string left by blank rows.
            if (3 > SelectedDate.Length)
            {
                MessageBox.Show(@"Click on a row to select a date.", @"GeigerGraph", MessageBoxButtons.OK);
                return;
            }

            // Local Variables:
            string[] Strings = SelectedDate.Split('/');
            // The date text is read as month/day/year, so it needs at least three parts separated
            // by '/'.
            if (3 > Strings.Length) return; // avoid array out-of-bounds error

            string Path = MForm.GlobalProps.GetAlternateDataPath();
            // A configured alternate path shorter than three characters is treated as not set.
            if (3 > Path.Length)
            {
                Path = MForm.GetMainDataDirectoryFixed();
            }
            Path += @"RawData\HistoricalData\";
            // The folder is appended directly, so both base paths must already end with a
            // backslash.
            if (false == System.IO.Directory.Exists(Path))
            {
                Path = MForm.GetMainDataDirectoryFixed();
                Path += @"RawData\HistoricalData\"; // revert to main folder
                // Clearing the setting makes later requests go straight to the main data folder.
                MForm.GlobalProps.SetAlternateDataPath(""); // avoid this problem in the future
            }

            string Month = Strings[0].Trim();
            string Day = Strings[1].Trim();
            string Year = Strings[2].Trim();
            // A two-digit year "yy" becomes "20yy"; a four-digit year is kept.
            if (4 > Year.Length) Year = "20" + Year;
            // A leading zero is dropped from month and day, so "07" becomes "7", because the file
            // names use unpadded numbers.
            if ((1 < Month.Length) && (Month.StartsWith("0")))
            {
                Month = "" + Month[1];
            }
            if ((1 < Day.Length) && (Day.StartsWith("0")))
            {
                Day = "" + Day[1];
            }

            // Example: month "07", day "05" and year "yy" give "GGData_20yy_7_5.txt" in the
            // historical data folder.
            string FileName = Path + @"GGData_" + Year + "_" + Month + "_" + Day + @".txt";
            // Only the file name is passed; opening and reading the file is left to the main form.
            MForm.ShowArchiveDailySpreadSheetForm(FileName);
        }

        // ------------------------------------------------------------
        private void MainDataGridView_CurrentCellChanged(object sender, EventArgs e)
        {
            DataGridViewCell aCell = MainDataGridView.CurrentCell;
            if (null == aCell)
            {
                return; // avoid error
            }
            // CurrentCell can report a negative row index, which is rejected before the row is
            // used.
            if (0 > aCell.RowIndex)
            {
                return; // avoid error
            }
            if (MainDataGridView.RowCount <= aCell.RowIndex)
            {
                return; // avoid error
            }

            // Local Variables:
            int aRow = aCell.RowIndex;
            // A blank trailing row sets SelectedDate to "", so a later click on the daily button
            // asks the user to pick a row.
            SelectedDate = (string)MainDataGridView.Rows[aRow].Cells[0].Value;
            DailySSheetButton.Text = @"Get &Daily Historical Spreadsheet for: " + SelectedDate;
        }

    }

} // End of Namespace
