/*
 * Loads one data file of per-minute count records into a read-only six-column grid, and lets the
 * user copy, save, print or jump to the highest or lowest count. ShowWithDataFile drives the load:
 * ReadDataFile parses each line and hands records to AddCPMRecord, SortByTimeIndex puts an index
 * array in time order, and FillRows writes each record with a positive count through SetOneRow and
 * then fills the header text boxes. The filled grid is the one source for copying, saving and the
 * print snapshot built by MakeWrapArrayList. The find handlers walk the sorted records instead of
 * the grid and count rows the same way FillRows does, so the two must stay in step. Closing only
 * hides the form, so one instance and its record arrays are reused across loads.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.IO;

namespace TelvoTor
{
    public partial class ArchiveDailySpreadsheetForm : Form
    {
        /// <summary>
        /// Owning main form; supplies settings through GlobalProps, event pumping, decryption and
        /// file launching, so every method except the parameterless constructor needs it set.
        /// </summary>
        MainForm MForm;
        /// <summary>
        /// Index into WrapArray of the next row to print; it persists across PrintPage calls so
        /// each page resumes where the last one stopped, and is reset to 0 just before printing
        /// starts.
        /// </summary>
        int PrintListLine = 0;

        /// <summary>
        /// Print snapshot of the grid: one string per non-blank row, each holding the six cell
        /// values joined and ended by tabs. It is null when there is nothing to print.
        /// </summary>
        System.Collections.ArrayList WrapArray = null;

        /// <summary>
        /// Record storage filled by AddCPMRecord; its length is always larger than
        /// LastCPMDataArray, and slots past that count are stale or empty.
        /// </summary>
        GeigerCPMRec[] CPMDataArray = null;
        /// <summary>
        /// Permutation of CPMDataArray positions; the sort reorders only this array, and every
        /// reader reaches records as CPMDataArray[SortIndexArray[i]].
        /// </summary>
        private int[] SortIndexArray;

        /// <summary>
        /// Number of used slots in CPMDataArray and SortIndexArray; reset to 0 for each new file
        /// while the arrays themselves are kept for reuse.
        /// </summary>
        int LastCPMDataArray = 0;

        /// <summary>
        /// Pages printed in the current job; page 1 is the one that gets the station and header
        /// block, so the print handler zeroes it before each job.
        /// </summary>
        int PageCount = 0;

        /// <summary>
        /// Initializes the controls only, leaving MForm null, so this instance cannot load, fill or
        /// export data.
        /// </summary>
        private ArchiveDailySpreadsheetForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The usable constructor: stores the owner first because later methods read settings
        /// through it, then overrides the designer grid setup and adds tooltips.
        /// </summary>
        internal ArchiveDailySpreadsheetForm(MainForm UseForm)
        {
            InitializeComponent();

            MForm = UseForm;
            SetupGrid();
            SetupToolTips();
        }
        /// <summary>
        /// Balloon tooltips for the toolbar icon buttons; delays are in milliseconds, so a tip
        /// appears after one second and stays for five.
        /// </summary>
        private void SetupToolTips()
        {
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
        /// Hides instead of closing, keeping the form and its loaded data alive for the next
        /// ShowWithDataFile call.
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Cancels every close request and hides the form, so the window's close box behaves like
        /// the Close menu item and the instance is never disposed here.
        /// </summary>
        private void ArchiveDailySpreadsheetForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            this.Hide();
        }

        /// <summary>
        /// Replaces the designer defaults: fixes the six column titles, makes all cells read-only,
        /// turns off adding, deleting and row resizing, and gives headers and data right-aligned
        /// 14-pixel text.
        /// </summary>
        internal void SetupGrid()
        {
            ((ISupportInitialize)MainDataGridView).BeginInit();

            MainDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            MainDataGridView.AllowUserToAddRows = false;
            MainDataGridView.AllowUserToDeleteRows = false;
            MainDataGridView.AllowUserToResizeRows = false;
            MainDataGridView.AllowUserToResizeColumns = true;

            // Copying a selection from the grid always includes the column header text.
            MainDataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            MainDataGridView.RowHeadersVisible = false;
            MainDataGridView.RowTemplate.Height = 24;
            MainDataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            MainDataGridView.GridColor = SystemColors.AppWorkspace;

            // Default for the grid as a whole, left-aligned without wrapping; the per-column
            // styles set further down take precedence for the data cells.
            DataGridViewCellStyle GridDefaultCellStyle = new DataGridViewCellStyle();
            GridDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 14, FontStyle.Regular, GraphicsUnit.Pixel);
            GridDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            GridDefaultCellStyle.BackColor = SystemColors.Window;
            GridDefaultCellStyle.ForeColor = SystemColors.ControlText;
            GridDefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            GridDefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            GridDefaultCellStyle.WrapMode = DataGridViewTriState.False;
            MainDataGridView.DefaultCellStyle = GridDefaultCellStyle;

            GridDefaultCellStyle = new DataGridViewCellStyle();
            GridDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 14, FontStyle.Regular, GraphicsUnit.Pixel);
            GridDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            GridDefaultCellStyle.BackColor = SystemColors.Control;
            GridDefaultCellStyle.ForeColor = SystemColors.WindowText;
            GridDefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            GridDefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            // Column headers may wrap onto several lines; with AutoSize header height the header
            // row grows to fit.
            GridDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            MainDataGridView.ColumnHeadersDefaultCellStyle = GridDefaultCellStyle;

            DataGridViewCellStyle GridHeaderCellStyle = new DataGridViewCellStyle();
            GridHeaderCellStyle.Font = new Font("Microsoft Sans Serif", 14, FontStyle.Regular, GraphicsUnit.Pixel);
            GridHeaderCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridHeaderCellStyle.BackColor = SystemColors.Window;
            GridHeaderCellStyle.ForeColor = SystemColors.ControlText;
            GridHeaderCellStyle.SelectionBackColor = SystemColors.Highlight;
            GridHeaderCellStyle.SelectionForeColor = SystemColors.HighlightText;
            GridHeaderCellStyle.WrapMode = DataGridViewTriState.True;
            GridHeaderCellStyle.Padding = new Padding(1);

            MainDataGridView.Columns[0].HeaderCell.Style = GridHeaderCellStyle;
            MainDataGridView.Columns[1].HeaderCell.Style = GridHeaderCellStyle;
            MainDataGridView.Columns[2].HeaderCell.Style = GridHeaderCellStyle;
            MainDataGridView.Columns[3].HeaderCell.Style = GridHeaderCellStyle;
            MainDataGridView.Columns[4].HeaderCell.Style = GridHeaderCellStyle;
            MainDataGridView.Columns[5].HeaderCell.Style = GridHeaderCellStyle;

            DataGridViewCellStyle GridRowCellsStyle = new DataGridViewCellStyle();
            GridRowCellsStyle.Font = new Font("Microsoft Sans Serif", 14, FontStyle.Regular, GraphicsUnit.Pixel);
            GridRowCellsStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridRowCellsStyle.BackColor = SystemColors.Window;
            GridRowCellsStyle.ForeColor = SystemColors.ControlText;
            GridRowCellsStyle.SelectionBackColor = SystemColors.Highlight;
            GridRowCellsStyle.SelectionForeColor = SystemColors.HighlightText;
            GridRowCellsStyle.WrapMode = DataGridViewTriState.False;

            MainDataGridView.Columns[0].DefaultCellStyle = GridRowCellsStyle;
            MainDataGridView.Columns[1].DefaultCellStyle = GridRowCellsStyle;
            MainDataGridView.Columns[2].DefaultCellStyle = GridRowCellsStyle;
            MainDataGridView.Columns[3].DefaultCellStyle = GridRowCellsStyle;
            MainDataGridView.Columns[4].DefaultCellStyle = GridRowCellsStyle;
            MainDataGridView.Columns[5].DefaultCellStyle = GridRowCellsStyle;

            // Programmatic sort mode means clicking a header does not reorder rows, so the grid
            // order always stays the time order set by SortByTimeIndex, which the find handlers
            // depend on.
            MainDataGridView.Columns[0].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[1].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[2].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[3].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[4].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[5].SortMode = DataGridViewColumnSortMode.Programmatic;

            MainDataGridView.Columns[0].ReadOnly = true;
            MainDataGridView.Columns[1].ReadOnly = true;
            MainDataGridView.Columns[2].ReadOnly = true;
            MainDataGridView.Columns[3].ReadOnly = true;
            MainDataGridView.Columns[4].ReadOnly = true;
            MainDataGridView.Columns[5].ReadOnly = true;

            MainDataGridView.Columns[0].Width = 80;
            MainDataGridView.Columns[1].Width = 80;
            MainDataGridView.Columns[2].Width = 80;
            MainDataGridView.Columns[3].Width = 80;
            MainDataGridView.Columns[4].Width = 80;
            MainDataGridView.Columns[5].Width = 80;

            // Overwrites the placeholder titles from the designer; copy, save and print write the
            // same six names in this order.
            MainDataGridView.Columns[0].HeaderText = "Date";
            MainDataGridView.Columns[1].HeaderText = "Time";
            MainDataGridView.Columns[2].HeaderText = "Count";
            MainDataGridView.Columns[3].HeaderText = "Latitude";
            MainDataGridView.Columns[4].HeaderText = "Longitude";
            MainDataGridView.Columns[5].HeaderText = "Altitude";

            ((ISupportInitialize)MainDataGridView).EndInit();
        }
        /// <summary>
        /// Sets every cell of every row to an empty string rather than null; MakeWrapArrayList
        /// later calls Trim on the first cell of each row and relies on none being null.
        /// </summary>
        private void ClearGrid()
        {
            int i;
            int k;

            for (i = 0; i < MainDataGridView.RowCount; i++)
            {
                for (k = 0; k < MainDataGridView.ColumnCount; k++)
                {
                    MainDataGridView.Rows[i].Cells[k].Value = "";
                }
                // True for row 0 and then every 4096 rows (4096, 8192, ...), letting the main form
                // process pending events during long clears.
                if ((i & 0x0FFF) == 0)
                {
                    MForm.CheckEvents();
                }
            }
        }

        /// <summary>
        /// Resizes the grid, blanks it, then writes the sorted records, skipping any with a count
        /// of zero or less, so grid rows are packed with no gaps for skipped records.
        /// </summary>
        internal void FillRows()
        {
            GeigerCPMRec Rec;
            int row;
            int i;

            // Five spare rows beyond the record count; they stay blank and are dropped by copy,
            // save and print because their first cell is empty.
            MainDataGridView.RowCount = LastCPMDataArray + 5;

            ClearGrid();

            // Set the data.    
            //
            row = 0;
            for (i = 0; i < LastCPMDataArray; i++)
            {
                // Reads records through the sort index so rows come out in ascending TimeIndex
                // order.
                Rec = CPMDataArray[SortIndexArray[i]];

                if (Rec.CPM <= 0)
                {
                    continue;
                }
                // A false return means the row is past the grid's end; filling stops there and the
                // header text boxes are not refreshed.
                if (!SetOneRow(row, Rec))
                {
                    return;
                }
                ++row;

                // Event pumping runs every 4096 written rows, not every 4096 records, because
                // skipped records do not advance row.
                if ((row & 0x0FFF) == 0)               // Every 4096.
                {
                    MForm.CheckEvents();
                }
            }
            UpdateTopLabels();

            BringToFront();
        }
        /// <summary>
        /// Fills the read-only header boxes from the main form's current settings, not from the
        /// loaded file, so they show today's settings even for an older file.
        /// </summary>
        internal void UpdateTopLabels()
        {
            string Str;
            string City;
            string StateProv;
            string Country;
            double d;
            int i;


            EnvironmentTextBox.Text = MForm.GlobalProps.GetRNEnvironment();
            OtherCriteriaTextBox.Text = MForm.GlobalProps.GetOtherCriteria();

            City = MForm.GlobalProps.GetCity();
            StateProv = MForm.GlobalProps.GetStateProvince();
            Country = MForm.GlobalProps.GetCountry();

            // The state or province is included only when it is not empty; for example "Paris,
            // France" versus "Austin, Texas, USA".
            Str = City + ", " + Country;
            if (StateProv.Length > 0)
            {
                Str = City + ", " + StateProv + ", " + Country;
            }
            LocationTextBox.Text = Str;


            GeigerModelTextBox.Text = MForm.GetGeigerModel();
            PersonMonitoringTextBox.Text = MForm.GlobalProps.GetPersonMonitoring();

            // Altitude is held in meters and multiplied by 3.280839895013123 feet per meter when
            // imperial units are chosen; 100 m becomes 328.08 and is rounded to "328 feet".
            d = MForm.GetAltitude();
            if (!MForm.GlobalProps.GetDistanceIsMetric())
            {
                d *= 3.280839895013123;
            }
            i = (int)Math.Round(d);
            if (MForm.GlobalProps.GetDistanceIsMetric())
            {
                Str = i.ToString("N0") + " meters";
            }
            else
            {
                Str = i.ToString("N0") + " feet";
            }
            AltitudeTextBox.Text = Str;
        }
        /// <summary>
        /// Writes one record into grid row Row as six display strings and returns false only when
        /// Row is outside the grid.
        /// </summary>
        private bool SetOneRow(int Row, GeigerCPMRec Rec)
        {
            ECTime MyECTime;
            string Str;
            int column;
            double lat;
            double lon;

            if (Row >= MainDataGridView.RowCount)
            {
                return false;
            }
            column = 0;

            // The record's TimeIndex is turned into local date and local time strings for the
            // first two columns.
            MyECTime = new ECTime(Rec.TimeIndex);

            MainDataGridView.Rows[Row].Cells[column].Value = MyECTime.ToLocalDateStringShort();
            column++;

            MainDataGridView.Rows[Row].Cells[column].Value = MyECTime.ToLocalTimeString();
            column++;

            // "n/a" appears only for counts of zero or less; FillRows never passes such records,
            // so it applies only to other callers. N0 groups thousands by the current culture,
            // 1234 giving "1,234" in English.
            Str = "n/a";
            if (Rec.CPM > 0)
            {
                Str = Rec.CPM.ToString("N0");
            }
            MainDataGridView.Rows[Row].Cells[column].Value = Str;
            column++;

            lat = Rec.Latitude;
            lon = Rec.Longitude;

            // N4 keeps four decimals, so 45.123456 shows as "45.1235".
            Str = lat.ToString("N4");
            string LonStr = lon.ToString("N4");

            // A coordinate above 900 marks a reading with no position; both cells then show "n/a"
            // even if only one of them is out of range.
            if ((lat > 900) || (lon > 900))
            {
                Str = "n/a";
                LonStr = "n/a";
            }

            // Otherwise, when decimal display is off, the Utility degree-minute-second helpers
            // format both cells.
            else if (!MForm.GlobalProps.GetLatLongIsDecimal())
            {
                Str = Utility.ShowLatitudeInDegreeMinSec(lat);
                LonStr = Utility.ShowLongitudeInDegreeMinSec(lon);
            }

            MainDataGridView.Rows[Row].Cells[column].Value = Str;
            column++;

            MainDataGridView.Rows[Row].Cells[column].Value = LonStr;
            column++;

            // The same meters-to-feet conversion as the header, but the cell holds only the
            // grouped number with no unit suffix; the unit is shown in the Altitude header box.
            double d = Rec.Altitude;
            if (!MForm.GlobalProps.GetDistanceIsMetric())
            {
                d *= 3.280839895013123;
            }
            int ltKeepMeters = (int)Math.Round(d);

            if (MForm.GlobalProps.GetDistanceIsMetric())
            {
                MainDataGridView.Rows[Row].Cells[column].Value = ltKeepMeters.ToString("N0");
            }
            else
            {
                MainDataGridView.Rows[Row].Cells[column].Value = ltKeepMeters.ToString("N0");
            }
            return true;
        }

        /// <summary>
        /// Entry point for showing a file: resets the record count, reads and parses the file,
        /// shows and restores the window, then sorts and fills. If reading fails, the form is not
        /// shown and the grid keeps its old contents.
        /// </summary>
        internal void ShowWithDataFile(string FileName)
        {
            LastCPMDataArray = 0;

            if (!ReadDataFile(FileName))
            {
                return;
            }
            Show();
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            // Sorting must come before FillRows because FillRows and both find handlers read
            // records through SortIndexArray.
            SortByTimeIndex();
            FillRows();
        }
        /// <summary>
        /// Reads the file line by line into records and returns false if the file is missing,
        /// cannot be read, or a record cannot be stored. Lines that do not parse are skipped
        /// without any message.
        /// </summary>
        private bool ReadDataFile(string FileName)
        {
            string Str;
            ECTime MyECTime;
            GeigerCPMRec Rec;
            string[] ColList;
            string Temp;
            CultureInfo FileCulture = Utility.DataFileCulture();

            if (!File.Exists(FileName))
            {
                MessageBox.Show("Could not find the file: \r\n" + FileName, "GeigerGraph", MessageBoxButtons.OK);
                return false;
            }
            MyECTime = new ECTime();
            try
            {
                using (StreamReader file = new StreamReader(FileName))
                {
                    while (file.Peek() >= 0)
                    {
                        Str = file.ReadLine();
                        if (Str != null)
                        {
                            // A line with no tab is passed to the owner's decryption and then
                            // checked again, so plain tab-separated lines and encrypted lines can
                            // be mixed in one file.
                            if (!Str.Contains("\t"))
                            {
                                Str = MForm.LicenseEncrypt.DecryptString(Str);
                            }
                            if (Str.Contains("\t"))
                            {
                                ColList = Str.Split('\t');

                                // Lines with fewer than 11 tab-separated fields, or still without
                                // a tab after decryption, are skipped.
                                if (ColList.Length >= 11)
                                {
                                    if (ColList[0] != "Minute")             // Skip the header line.
                                    {
                                        Rec = new GeigerCPMRec();

                                        // Column 9 holds the TimeIndex. Commas are removed before
                                        // each parse so grouped numbers such as "1,234" read as
                                        // 1234; any value that fails to parse skips the whole line
                                        // through continue.
                                        Temp = ColList[9]; Temp = Temp.Replace(",", "");

                                        try
                                        {
                                            Rec.TimeIndex = (ulong)long.Parse(Temp);
                                        }
                                        catch
                                        {
                                            continue;
                                        }
                                        Temp = ColList[1]; Temp = Temp.Replace(",", "");
                                        try
                                        {
                                            // Column 1 is the count, parsed with the current
                                            // culture, unlike the floating fields below, which use
                                            // the data file culture from Utility.
                                            Rec.CPM = int.Parse(Temp);
                                        }
                                        catch
                                        {
                                            continue;
                                        }
                                        // Only records with a count of at least 1 are stored;
                                        // other lines are dropped before their position fields are
                                        // parsed.
                                        if (Rec.CPM >= 1)
                                        {
                                            // Columns 4, 5, 6 and 10 give latitude, longitude,
                                            // altitude and equalization; each is parsed as double
                                            // and narrowed to float.
                                            Temp = ColList[4]; Temp = Temp.Replace(",", "");
                                            try
                                            {
                                                Rec.Latitude = (float)double.Parse(Temp, FileCulture);
                                            }
                                            catch
                                            {
                                                continue;
                                            }

                                            Temp = ColList[5]; Temp = Temp.Replace(",", "");
                                            try
                                            {
                                                Rec.Longitude = (float)double.Parse(Temp, FileCulture);
                                            }
                                            catch
                                            {
                                                continue;
                                            }
                                            Temp = ColList[6]; Temp = Temp.Replace(",", "");
                                            try
                                            {
                                                Rec.Altitude = (float)double.Parse(Temp, FileCulture);
                                            }
                                            catch
                                            {
                                                continue;
                                            }
                                            Temp = ColList[10]; Temp = Temp.Replace(",", "");
                                            try
                                            {
                                                Rec.Equalization = (float)double.Parse(Temp, FileCulture);
                                            }
                                            catch
                                            {
                                                continue;
                                            }

                                            // A storage failure has already cleared the arrays and
                                            // shown its own message, so reading stops at once.
                                            if (!AddCPMRecord(Rec))
                                            {
                                                return false;
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }//while there are more lines
                } // using file
            }
            catch(Exception e)
            {
                // I/O errors from opening or reading the file land here; records added before the
                // error stay in the arrays, but false keeps the form from showing them.
                MessageBox.Show("Could not read the file: \r\n" + FileName + "\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Appends one record and its identity sort index, creating both arrays on first use and
        /// growing them by 262,144 slots whenever the next free slot would be the last one.
        /// </summary>
        internal bool AddCPMRecord(GeigerCPMRec Rec)
        {
            try
            {
                int ByChunkSize = 1024 * 256;
                if (CPMDataArray == null)
                {
                    LastCPMDataArray = 0;
                    CPMDataArray = new GeigerCPMRec[ByChunkSize];

                    // The index array always matches the record array's length so that every
                    // stored record has an index slot.
                    SortIndexArray = new int[CPMDataArray.Length];
                }
                CPMDataArray[LastCPMDataArray] = Rec;
                // Starting each new record's index at its own position means SortByTimeIndex
                // starts from load order on every read, even when the arrays are reused.
                SortIndexArray[LastCPMDataArray] = LastCPMDataArray;

                LastCPMDataArray++;
                // Growth keeps at least one free slot: with 262,144 slots, storing at position
                // 262,142 makes the count 262,143, and 262,144 >= 262,144 grows both arrays to
                // 524,288.
                if ((LastCPMDataArray + 1) >= CPMDataArray.Length)
                {
                    try
                    {
                        Array.Resize(ref CPMDataArray, CPMDataArray.Length + ByChunkSize);
                        Array.Resize(ref SortIndexArray, CPMDataArray.Length);
                    }
                    catch (Exception)
                    {
                        // On a failed resize all stored records are dropped and the count is
                        // reset, so callers see an empty data set rather than a partial one.
                        LastCPMDataArray = 0;
                        CPMDataArray = null;
                        SortIndexArray = null;
                        MessageBox.Show("Error: Not enough memory for the CPMDataArray arrays.", "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                LastCPMDataArray = 0;
                CPMDataArray = null;
                SortIndexArray = null;
                MessageBox.Show("Error in AddCPMDataRec():\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// Bubble sort of SortIndexArray by ascending TimeIndex; CPMDataArray itself is never
        /// moved. Passes repeat until one makes no swap, so equal times keep load order, and sorted
        /// input costs a single pass.
        /// </summary>
        private void SortByTimeIndex()
        {
            bool swapped;
            do
            {
                // Pumps pending window messages once per pass, since a large unsorted file can
                // need many passes.
                Application.DoEvents();
                swapped = false;
                for (int i = 0; i < LastCPMDataArray - 1; i++)
                {
                    if (CPMDataArray[SortIndexArray[i]].TimeIndex > CPMDataArray[SortIndexArray[i + 1]].TimeIndex)
                    {
                        int tmp = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = tmp;
                        swapped = true;
                    }
                }
            } while (swapped);
        }
        /// <summary>
        /// Copies the header details and every non-blank grid row to the clipboard as tab-separated
        /// text. It returns at once without copying when the owner reports demo mode.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MForm.CheckIsInDemoMode()) return;

            StringBuilder SB = new StringBuilder();
            string Str;
            int row;
            int k;
            string CellStr;

            Str = "Daily Spreadsheet\r\n";
            // The station line is added only at subscription level 10 or higher.
            if (MForm.GetSubscriptionLevel() >= 10)
            {
                Str += "Station: " + MForm.GlobalProps.GetStationName() + "\r\n";
            }
            Str += "Person Monitoring: " + PersonMonitoringTextBox.Text + "\r\n";
            Str += "Location: " + LocationTextBox.Text + "\r\n";
            Str += "Environment: " + EnvironmentTextBox.Text + "\r\n";
            Str += "Geiger Model: " + GeigerModelTextBox.Text + "\r\n";
            Str += "Altitude: " + AltitudeTextBox.Text + "\r\n";
            Str += "Other Criteria: " + OtherCriteriaTextBox.Text + "\r\n";

            SB.Append(Str);

            Str = "Date\tTime\tCount\tLatitude\tLongitude\tAltitude" + "\r\n";
            SB.Append(Str);

            for (row = 0; row < MainDataGridView.RowCount; row++)
            {
                // Rows whose date cell is null or blank, such as the five spare rows, are left
                // out; each copied row ends with a trailing tab after its sixth value.
                if (MainDataGridView.Rows[row].Cells[0].Value != null)
                {
                    CellStr = (string)MainDataGridView.Rows[row].Cells[0].Value;

                    if (CellStr.Trim() != "")
                    {
                        CellStr = "";
                        for (k = 0; k < MainDataGridView.ColumnCount; k++)
                        {
                            CellStr += (string)MainDataGridView.Rows[row].Cells[k].Value + "\t";
                        }
                        SB.Append(CellStr + "\r\n");
                    }
                }
            }

            Clipboard.SetText(SB.ToString(), TextDataFormat.UnicodeText);
            MessageBox.Show("The data has been copied.", "GeigerGraph", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Moves the current cell to the Count column of the highest-count row. InnerRow counts
        /// only records with a count of at least 1, the same ones FillRows writes, so it equals the
        /// grid row; for counts 0, 5, 9, 3 the rows hold 5, 9, 3 and the result is row 1.
        /// </summary>
        private void findMaximumCPMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int NewRow = 0;
            int Highest = 0;
            int InnerRow = 0;
            int t;
            GeigerCPMRec Rec;

            for (t = 0; t < LastCPMDataArray; t++)
            {
                Rec = CPMDataArray[SortIndexArray[t]];

                if (Rec.CPM >= 1)
                {
                    // Strict greater-than keeps the earliest row when several share the maximum.
                    if (Rec.CPM > Highest)
                    {
                        Highest = Rec.CPM;
                        NewRow = InnerRow;
                    }
                    ++InnerRow;
                }
            }
            // With no qualifying records NewRow stays 0; any exception from setting the cell is
            // swallowed so the click does nothing visible.
            try
            {
                MainDataGridView.CurrentCell = MainDataGridView.Rows[NewRow].Cells[2];
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mirror of the maximum search: starts from 2,000,000,000 so the first positive count
        /// always replaces it, and strict less-than keeps the earliest of equal minima.
        /// </summary>
        private void findMinimumCPMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int NewRow = 0;
            int Lowest = 2000000000;
            int InnerRow = 0;
            int t;
            GeigerCPMRec Rec;

            for (t = 0; t < LastCPMDataArray; t++)
            {
                Rec = CPMDataArray[SortIndexArray[t]];

                if (Rec.CPM >= 1)
                {
                    if (Rec.CPM < Lowest)
                    {
                        Lowest = Rec.CPM;
                        NewRow = InnerRow;
                    }
                    ++InnerRow;
                }
            }
            try
            {
                MainDataGridView.CurrentCell = MainDataGridView.Rows[NewRow].Cells[2];
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called once per page by PrintDocument1. It draws a title line, on page 1 a block of
        /// header details, the column titles, and up to 41 rows taken from WrapArray starting at
        /// PrintListLine. It sets HasMorePages while rows remain.
        /// </summary>
        private void PrintDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            if (WrapArray == null)
            {
                e.HasMorePages = false;
                return;
            }
            try
            {
                float linesPerPage = 0.0f;
                float yPosition = 0.0f;
                int count = 0;

                float leftMargin = e.MarginBounds.Left;
                float topMargin = e.MarginBounds.Top;
                string line = null;

                // Margins are held to at least 100 units so text never starts closer to the page
                // edge than that, whatever the printer reports.
                if (leftMargin < 100)
                {
                    leftMargin = 100;
                }
                if (topMargin < 100)
                {
                    topMargin = 100;
                }
                yPosition = topMargin;
                float xPosition = leftMargin;

                using (Font printFont = new Font("Courier New", 14, FontStyle.Regular, GraphicsUnit.Pixel))
                {
                    float lineHeight = printFont.GetHeight();
                    // Line height comes from the 14-pixel Courier New font as measured on the
                    // printer graphics.
                    linesPerPage = (e.MarginBounds.Height / lineHeight) - 2;

                    line = "Radiation Network, © Torradex LLC";
                    e.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPosition);
                    yPosition += lineHeight;
                    yPosition += lineHeight;

                    // PageCount persists across calls, so only the first call of a job draws the
                    // station and settings block below the title.
                    PageCount++;
                    if (PageCount == 1)
                    {
                        linesPerPage -= 19;

                        line = "Daily Spreadsheet for: " + MForm.GlobalProps.GetStationName();
                        e.Graphics.DrawString(line, printFont, Brushes.Black, xPosition, yPosition);
                        yPosition += lineHeight;

                        line = "Person Monitoring: " + PersonMonitoringTextBox.Text;
                        e.Graphics.DrawString(line, printFont, Brushes.Black, xPosition, yPosition);
                        yPosition += lineHeight;

                        line = "Location: " + LocationTextBox.Text ;
                        e.Graphics.DrawString(line, printFont, Brushes.Black, xPosition, yPosition);
                        yPosition += lineHeight;

                        line = "Environment: " + EnvironmentTextBox.Text;
                        e.Graphics.DrawString(line, printFont, Brushes.Black, xPosition, yPosition);
                        yPosition += lineHeight;

                        line = "Geiger Model: " + GeigerModelTextBox.Text;
                        e.Graphics.DrawString(line, printFont, Brushes.Black, xPosition, yPosition);
                        yPosition += lineHeight;

                        line = "Altitude: " + AltitudeTextBox.Text;
                        e.Graphics.DrawString(line, printFont, Brushes.Black, xPosition, yPosition);
                        yPosition += lineHeight;

                        line = "Other Criteria: " + OtherCriteriaTextBox.Text;
                        e.Graphics.DrawString(line, printFont, Brushes.Black, xPosition, yPosition);
                        yPosition += lineHeight;

                        yPosition += lineHeight;
                    }

                    line = "Date";
                    e.Graphics.DrawString(line, printFont, Brushes.Black, xPosition, yPosition);
                    // Columns are placed at fixed 100-unit steps from the left margin; the row
                    // loop below uses the same steps so values line up under these titles.
                    xPosition += 100;

                    line = "Time";
                    e.Graphics.DrawString(line, printFont, Brushes.Black, xPosition, yPosition);
                    xPosition += 100;

                    line = "Count";
                    e.Graphics.DrawString(line, printFont, Brushes.Black, xPosition, yPosition);
                    xPosition += 100;

                    line = "Latitude";
                    e.Graphics.DrawString(line, printFont, Brushes.Black, xPosition, yPosition);
                    xPosition += 100;

                    line = "Longitude";
                    e.Graphics.DrawString(line, printFont, Brushes.Black, xPosition, yPosition);
                    xPosition += 100;

                    line = "Altitude";
                    e.Graphics.DrawString(line, printFont, Brushes.Black, xPosition, yPosition);
                    xPosition += 100;

                    yPosition += lineHeight;



                    while (true)               // Use a break to get out.
                    {
                        // Reaching the end of the snapshot ends the job from inside the loop, with
                        // no further page.
                        if (PrintListLine >= WrapArray.Count)
                        {
                            e.HasMorePages = false;
                            return;
                        }
                        line = (string)WrapArray[PrintListLine];
                        PrintListLine++;

                        // yPosition advances before each row is drawn, leaving one blank line
                        // between the column titles and the first row.
                        yPosition += lineHeight;
                        xPosition = leftMargin;

                        string[] items = line.Split('\t');

                        // Snapshot rows split into seven parts because of the trailing tab; a line
                        // with fewer than six fields is used up without being drawn or counted.
                        if (items.Length >= 6)
                        {
                            e.Graphics.DrawString(items[0], printFont, Brushes.Black, xPosition, yPosition);
                            xPosition += 100;

                            e.Graphics.DrawString(items[1], printFont, Brushes.Black, xPosition, yPosition);
                            xPosition += 100;

                            e.Graphics.DrawString(items[2], printFont, Brushes.Black, xPosition, yPosition);
                            xPosition += 100;

                            e.Graphics.DrawString(items[3], printFont, Brushes.Black, xPosition, yPosition);
                            xPosition += 100;

                            e.Graphics.DrawString(items[4], printFont, Brushes.Black, xPosition, yPosition);
                            xPosition += 100;

                            e.Graphics.DrawString(items[5], printFont, Brushes.Black, xPosition, yPosition);
                            xPosition += 100;

                            count++;

                            // The count passes 40 on the 41st drawn row, so each page holds 41
                            // data rows.
                            if (count > 40)          // A break.
                            {
                                break;          // Get out.
                            }
                        }
                    }
                    // Checked after the page fills so that when the rows run out exactly at a page
                    // break no blank extra page is asked for.
                    if (PrintListLine >= WrapArray.Count)
                    {
                        e.HasMorePages = false;
                        return;
                    }
                    e.HasMorePages = true;
                }
            }
            catch (System.Exception err)
            {
                MessageBox.Show("Could not print spreadsheet:\r\n" + err.Message, "GeigerGraph", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Rebuilds the print snapshot from the grid, keeping rows whose date cell is not blank. It
        /// casts and trims the first cell of every row, so it depends on FillRows having run, which
        /// leaves no cell null.
        /// </summary>
        private void MakeWrapArrayList()
        {
            WrapArray = new System.Collections.ArrayList();

            StringBuilder SB = new StringBuilder();
            int row;
            int k;
            string CellStr;

            for (row = 0; row < MainDataGridView.RowCount; row++)
            {
                CellStr = (string)MainDataGridView.Rows[row].Cells[0].Value;

                if (CellStr.Trim() != "")
                {
                    CellStr = "";
                    for (k = 0; k < MainDataGridView.ColumnCount; k++)
                    {
                        CellStr += (string)MainDataGridView.Rows[row].Cells[k].Value + "\t";
                    }
                    WrapArray.Add(CellStr);
                }
            }
        }

        /// <summary>
        /// Print flow: reset the page count, let the user pick a printer, snapshot the grid, reset
        /// the row cursor, then print in landscape. PrintDocument1 then calls
        /// PrintDocument1_PrintPage for each page.
        /// </summary>
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PageCount = 0;

            PrintDocument1.DocumentName = "Radiation Network Spreadsheet";

            // A cancelled dialog clears the snapshot, so any later PrintPage call ends at once
            // with no pages.
            if (DialogResult.Cancel == PrintDialog1.ShowDialog())
            {
                WrapArray = null;
                return;
            }

            MakeWrapArrayList();
            BringToFront();
            Refresh();

            // The row cursor must be reset after the snapshot is built and before Print, because
            // PrintPage resumes from it.
            PrintListLine = 0;
            PrintDocument1.DefaultPageSettings.Landscape = true;
            PrintDocument1.Print();
        }

        /// <summary>
        /// Writes a text file with six header lines, a blank line, the column titles and every
        /// non-blank grid row, tab-separated. Returns false on any exception, showing a message
        /// only when ShowError is true.
        /// </summary>
        internal bool SaveToFile(string FileName, bool ShowError)
        {
            try
            {
                using (StreamWriter SW = new StreamWriter(FileName))
                {
                    string Str;
                    string CellStr;

                    // Header details come straight from the main form's settings, not from the
                    // header text boxes, so they follow the current settings.
                    Str = "Person Monitoring: " + MForm.GlobalProps.GetPersonMonitoring();
                    SW.WriteLine(Str);


                    // Same meters-to-feet conversion and rounding as UpdateTopLabels, so 100 m is
                    // written as "Altitude: 328 feet".
                    double d = MForm.GetAltitude();
                    if (!MForm.GlobalProps.GetDistanceIsMetric())
                    {
                        d *= 3.280839895013123;
                    }
                    int i = (int)Math.Round(d);
                    if (MForm.GlobalProps.GetDistanceIsMetric())
                    {
                        Str = "Altitude: " + i.ToString("N0") + " meters";
                    }
                    else
                    {
                        Str = "Altitude: " + i.ToString("N0") + " feet";
                    }
                    SW.WriteLine(Str);


                    // Unlike the Location text box, the state or province is always included here,
                    // so an empty one leaves two commas in a row.
                    Str = "Location: " + MForm.GlobalProps.GetCity() + ", " + MForm.GlobalProps.GetStateProvince() + ", " + MForm.GlobalProps.GetCountry();
                    SW.WriteLine(Str);

                    // The model comes from GlobalProps.GetGeigerModel, while the header text box
                    // is filled from MForm.GetGeigerModel.
                    Str = "Geiger Model: " + MForm.GlobalProps.GetGeigerModel();
                    SW.WriteLine(Str);

                    Str = "Environment: " + MForm.GlobalProps.GetRNEnvironment();
                    SW.WriteLine(Str);

                    Str = "Other Criteria: " + MForm.GlobalProps.GetOtherCriteria();
                    SW.WriteLine(Str);

                    SW.WriteLine(" ");

                    Str = "Date\tTime\tCount\tLatitude\tLongitude\tAltitude";
                    SW.WriteLine(Str);

                    for (int row = 0; row < MainDataGridView.RowCount; row++)
                    {
                        // Same row filter as the clipboard copy: rows whose date cell is null or
                        // blank are skipped, and each written row ends with a tab.
                        if (MainDataGridView.Rows[row].Cells[0].Value != null)
                        {
                            CellStr = (string)MainDataGridView.Rows[row].Cells[0].Value;

                            if (CellStr.Trim() != "")
                            {
                                CellStr = "";
                                for (int k = 0; k < MainDataGridView.ColumnCount; k++)
                                {
                                    CellStr += (string)MainDataGridView.Rows[row].Cells[k].Value + "\t";
                                }
                                SW.WriteLine(CellStr);
                            }
                        }
                    }
                } // using SW.
            }
            catch (System.Exception e)
            {
                if (ShowError)
                {
                    MessageBox.Show("Error: Could not write the data to the file.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Asks for a .txt target in the MyData\SpreadSheets folder under the main data directory,
        /// offering the station name plus "_Daily_SSheet.txt" as the file name.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog1.Filter = "Text Files (*.txt)|*.txt";
            SaveFileDialog1.RestoreDirectory = false;
            SaveFileDialog1.InitialDirectory = MForm.GetMainDataDirectoryFixed() + "MyData\\SpreadSheets";
            SaveFileDialog1.AddExtension = true;
            SaveFileDialog1.Title = "GeigerGraph";

            ECTime MyECTime = new ECTime();
            MyECTime.SetToNow();
            SaveFileDialog1.FileName = MForm.GlobalProps.GetStationName() + "_Daily_SSheet.txt";

            // Anything but OK, including cancel, leaves without writing.
            if (SaveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string FileName = SaveFileDialog1.FileName;

            // Only after a successful write is the saved path passed to the owner's
            // StartProgramOrFile.
            if (SaveToFile(FileName, true))
            {
                MForm.StartProgramOrFile(FileName, true);
            }

        }

        /// <summary>
        /// Each toolbar button forwards to its menu handler, so both paths share one piece of
        /// behaviour.
        /// </summary>
        private void SaveToFileButton_Click(object sender, EventArgs e)
        {
            saveToolStripMenuItem_Click(sender, e);
        }

        private void CopyButton_Click(object sender, EventArgs e)
        {
            copyToolStripMenuItem_Click(sender, e);
        }

        private void FindCPMMaxButton_Click(object sender, EventArgs e)
        {
            findMaximumCPMToolStripMenuItem_Click(sender, e);
        }

        private void FindCPMMinButton_Click(object sender, EventArgs e)
        {
            findMinimumCPMToolStripMenuItem_Click(sender, e);
        }

        private void PrintButton_Click(object sender, EventArgs e)
        {
            printToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Shows a fixed explanation of the spreadsheet in a message box.
        /// </summary>
        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string Str = "This Daily Spreadsheet is generated from within the Historical Graph to allow you to drill down into minute by minute activity to analyze a peak Alert reading, for instance. Use the Find Maximum CPM function to get you there quickly.";
            MessageBox.Show(Str, "GeigerGraph", MessageBoxButtons.OK);
        }

        /// <summary>
        /// The help button shows the same message as the Help menu item.
        /// </summary>
        private void AHelpButton_Click(object sender, EventArgs e)
        {
            helpToolStripMenuItem1_Click(sender, e);
        }

        /// <summary>
        /// The close button hides the form through the menu handler rather than closing it.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            closeToolStripMenuItem_Click(sender, e);
        }




    }
}
