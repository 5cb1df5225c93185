/*
 * Shows a read-only four-column grid of network-wide average readings taken from
 * MForm.AvgGraphData, and lets the user copy it, save it, print it and jump to the highest or
 * lowest raw average. FillRows is the entry point for data: it rewrites the header label, blanks
 * the grid and writes one row per record through SetOneRow. Copy, save and print do not go back to
 * the data source; they read the grid's cell strings and skip any row whose Date cell is null or
 * blank, so rows blanked by ClearGrid or added empty are left out. Printing is split between
 * PrintButton_Click, which snapshots rows into WrapArray and resets PrintListLine, and
 * PrintDocument1_PrintPage, which consumes that snapshot page by page. Closing only hides the
 * form, so one instance keeps its state between showings; each menu item forwards to the matching
 * button handler.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TelvoTor
{
    public partial class AverageSpreadsheetForm : Form
    {
        /// <summary>
        /// Source of all data, options and helpers; it is null on instances built with the
        /// parameterless constructor, so handlers that read it only work after the internal
        /// constructor has run.
        /// </summary>
        private MainForm MForm;
        /// <summary>
        /// Index of the next WrapArray entry to print; it persists across PrintPage calls so each
        /// page resumes where the previous one stopped, and PrintButton_Click resets it to 0 for
        /// each job.
        /// </summary>
        private int PrintListLine;
        /// <summary>
        /// Tab-joined row strings captured just before printing; PrintPage prints nothing when it
        /// is null.
        /// </summary>
        ArrayList WrapArray;

        /// <summary>
        /// Only builds the designer controls and sets no MForm.
        /// </summary>
        private AverageSpreadsheetForm()     //Some Microsoft Weirdness
        {
            InitializeComponent();       
        }

        internal AverageSpreadsheetForm(MainForm UseForm)
        {
            // Must run first: SetupGrid indexes Columns[0] to Columns[3], which the designer code
            // creates.
            InitializeComponent();

            MForm = UseForm;
            SetupGrid();

            // Ten rows exist before any data arrives, so ClearGrid below has cells to blank and
            // the empty form shows a grid of blank rows.
            MainDataGridView.RowCount = 10;

            SetupToolTips();

            ClearGrid();

            // Replaces the longer title set by the designer code.
            Text = "Radiation Network Average";
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Hides rather than closes, so the form and its grid contents survive for the next
            // showing.
            Hide();
        }

        private void SetupToolTips()
        {
            // Delays are in milliseconds: the tip appears after 1 second, stays for 5 seconds, and
            // reappears after 0.5 seconds when moving between buttons.
            MainToolTip.AutoPopDelay = 5000;
            MainToolTip.InitialDelay = 1000;
            MainToolTip.ReshowDelay = 500;
            MainToolTip.OwnerDraw = false;
            MainToolTip.IsBalloon = true;

            MainToolTip.SetToolTip(CloseButton, "Close");
            MainToolTip.SetToolTip(SaveToFileButton, "Save to file");
            MainToolTip.SetToolTip(CopyButton, "Copy Data to Clipboard");
            MainToolTip.SetToolTip(PrintButton, "Print");
            MainToolTip.SetToolTip(FindMinButton, "Find Minimum CPM");
            MainToolTip.SetToolTip(FindMaxButton, "Find Maximum CPM");
            MainToolTip.SetToolTip(AHelpButton, "Help");
        }

        /// <summary>
        /// Cancelling the close and hiding instead keeps this instance reusable; disposing it would
        /// leave later calls such as FillRows working on a disposed form.
        /// </summary>
        private void AverageSpreadsheetForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            Hide();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            closeToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Applies the grid's runtime look and behaviour on top of the designer settings; BeginInit
        /// and EndInit bracket the changes so the grid lays itself out once at the end.
        /// </summary>
        internal void SetupGrid()
        {
            ((ISupportInitialize)MainDataGridView).BeginInit();

            MainDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            MainDataGridView.AllowUserToAddRows = false;
            MainDataGridView.AllowUserToDeleteRows = false;
            MainDataGridView.AllowUserToResizeRows = false;
            MainDataGridView.AllowUserToResizeColumns = true;
            // Makes the grid's own Ctrl+C copy include the column headers; CopyButton_Click builds
            // its clipboard text separately and does not use this setting.
            MainDataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            MainDataGridView.RowHeadersVisible = false;
            MainDataGridView.RowTemplate.Height = 24;
            // Single-cell selection is what lets FindMax and FindMin highlight one cell by setting
            // CurrentCell.
            MainDataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            MainDataGridView.GridColor = SystemColors.AppWorkspace;

            DataGridViewCellStyle CS = new DataGridViewCellStyle();
            CS.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            CS.Alignment = DataGridViewContentAlignment.MiddleLeft;
            CS.BackColor = SystemColors.Window;
            CS.ForeColor = SystemColors.ControlText;
            CS.SelectionBackColor = SystemColors.Highlight;
            CS.SelectionForeColor = SystemColors.HighlightText;
            // Data cells do not wrap, so rows keep the fixed 24-pixel template height.
            CS.WrapMode = DataGridViewTriState.False;

            MainDataGridView.DefaultCellStyle = CS;

            DataGridViewCellStyle CS1 = new DataGridViewCellStyle();
            CS1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            CS1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            CS1.BackColor = SystemColors.Control;
            CS1.ForeColor = SystemColors.WindowText;
            CS1.SelectionBackColor = SystemColors.Highlight;
            CS1.SelectionForeColor = SystemColors.HighlightText;
            // Header cells may wrap, so a long title such as "Average (Equalized)" can break onto
            // two lines within its 100-pixel column; AutoSize header height set above grows the
            // header row to fit.
            CS1.WrapMode = DataGridViewTriState.True;

            MainDataGridView.ColumnHeadersDefaultCellStyle = CS1;


            DataGridViewCellStyle CSRight = new DataGridViewCellStyle();
            CSRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            CSRight.Alignment = DataGridViewContentAlignment.MiddleRight;
            CSRight.BackColor = SystemColors.Window;
            CSRight.ForeColor = SystemColors.ControlText;
            CSRight.SelectionBackColor = SystemColors.Highlight;
            CSRight.SelectionForeColor = SystemColors.HighlightText;
            CSRight.WrapMode = DataGridViewTriState.True;
            CSRight.Padding = new Padding(1);
        
            // Time and both average headers are right-aligned to sit over their right-aligned
            // values; the Date column keeps the left-aligned header default.
            MainDataGridView.Columns[1].HeaderCell.Style = CSRight;
            MainDataGridView.Columns[2].HeaderCell.Style = CSRight;
            MainDataGridView.Columns[3].HeaderCell.Style = CSRight;

            DataGridViewCellStyle CSR = new DataGridViewCellStyle();
            CSR.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            CSR.Alignment = DataGridViewContentAlignment.MiddleRight;
            CSR.BackColor = SystemColors.Window;
            CSR.ForeColor = SystemColors.ControlText;
            CSR.SelectionBackColor = SystemColors.Highlight;
            CSR.SelectionForeColor = SystemColors.HighlightText;
            CSR.WrapMode = DataGridViewTriState.False;

            MainDataGridView.Columns[1].DefaultCellStyle = CSR;
            MainDataGridView.Columns[2].DefaultCellStyle = CSR;
            MainDataGridView.Columns[3].DefaultCellStyle = CSR;
       
            // Programmatic sort mode stops a header click from reordering rows, which keeps grid
            // row i matched to array record i for the Find handlers.
            MainDataGridView.Columns[0].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[1].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[2].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[3].SortMode = DataGridViewColumnSortMode.Programmatic;

            MainDataGridView.Columns[0].ReadOnly = true;
            MainDataGridView.Columns[1].ReadOnly = true;
            MainDataGridView.Columns[2].ReadOnly = true;
            MainDataGridView.Columns[3].ReadOnly = true;

            MainDataGridView.Columns[0].Width = 90;
            MainDataGridView.Columns[1].Width = 90;
            MainDataGridView.Columns[2].Width = 100;
            MainDataGridView.Columns[3].Width = 100;

            MainDataGridView.Columns[0].HeaderText = "Date";
            MainDataGridView.Columns[1].HeaderText = "Time";
            MainDataGridView.Columns[2].HeaderText = "Average (Raw)";
            MainDataGridView.Columns[3].HeaderText = "Average (Equalized)";

            ((ISupportInitialize)MainDataGridView).EndInit();
        }

        /// <summary>
        /// Sets every cell to an empty string rather than null; copy, save and print treat both the
        /// same and skip such rows.
        /// </summary>
        void ClearGrid()
        {
            for (int i = 0; i < MainDataGridView.RowCount; i++)
            {
                for (int j = 0; j < MainDataGridView.ColumnCount; j++)
                {
                     MainDataGridView.Rows[i].Cells[j].Value = "";
                }
            }
       }

        /// <summary>
        /// Reloads everything from MForm.AvgGraphData; the header label is updated even when there
        /// are no records.
        /// </summary>
        internal void FillRows()
        {
            int HowMany;

            HowMany = MForm.AvgGraphData.GetHowManyStations();
            double PKPercent = MForm.AvgGraphData.GetPercentPancake();
            int AltAvg = MForm.AvgGraphData.GetAverageAltitude();

            // N0 rounds to a whole number with group separators, so a pancake percentage of 37.6
            // shows as "38%" and 1234 stations as "1,234" under a culture that uses commas.
            String S = "Number of Stations: " + HowMany.ToString("N0") + "; Pancake Models: " + PKPercent.ToString("N0") + "%; Altitude Average: " + AltAvg.ToString("N0");
            HeaderLabel.Text = S;

            ClearGrid();

            // Count of valid records at the front of the array; records beyond it are ignored here
            // and in the Find handlers.
            int LastArray = MForm.AvgGraphData.GetLastAverageGraphArray();

            // With no records the grid stays at its previous row count with every cell blank.
            if (LastArray < 1)
            {
               return;
            }

            AverageGraphRec[] ArrayData;

            ArrayData = MForm.AvgGraphData.GetAverageGraphArray();

            // Five spare rows follow the data; new rows start with null values and the cleared
            // ones hold empty strings, so both are skipped by copy, save and print. Example: 120
            // records give 125 grid rows.
            MainDataGridView.RowCount = LastArray + 5;

            for (int i = 0; i < LastArray; i++)
            {        
                AverageGraphRec Rec = ArrayData[i];

                // Filling stops at the first row that falls outside the grid rather than throwing.
                if (!SetOneRow(i, Rec))
                {
                    return;
                }              
            }
        }

        /// <summary>
        /// Writes one record into grid row Row and returns false only when that row does not exist.
        /// </summary>
        private bool SetOneRow(int Row, AverageGraphRec Rec)
        {
            if (Row >= MainDataGridView.RowCount)
            {
                return false;
            }

            ECTime dTime = new ECTime();

            // ECTime turns the record's stored time index into a time value that is then rendered
            // as local date and time strings.
            dTime.SetFromIndex(Rec.TimeIndex);

            MainDataGridView.Rows[Row].Cells[0].Value = dTime.ToLocalDateStringShort();

            MainDataGridView.Rows[Row].Cells[1].Value = dTime.ToLocalTimeString();

            // Both averages are rounded to whole counts, so a raw average of 41.5 may show as
            // "42"; FindMax and FindMin compare the unrounded Rec.CPM instead.
            MainDataGridView.Rows[Row].Cells[2].Value = Rec.CPM.ToString("N0");
            MainDataGridView.Rows[Row].Cells[3].Value = Rec.CPMEq.ToString("N0");

            return true;
        }

        private void AHelpButton_Click(object sender, EventArgs e)
        {
            String S = "This Spreadsheet combines the radiation counts from representative stations on the Radiation Network to derive a network-wide average.";

            MessageBox.Show(S, "GeigerGraph", MessageBoxButtons.OK);
        }

        private void CopyButton_Click(object sender, EventArgs e)
        {
            // In demo mode nothing is copied and the clipboard is left unchanged.
            if (MForm.CheckIsInDemoMode())
            {
                return;
            }

            StringBuilder SB = new StringBuilder();

            String S;

            // The text begins with a fixed title line and a user-configured header from the
            // program options, then a blank line and a tab-separated column heading line.
            S = "Radiation Network Average\r\n" + MForm.RaltelioOptions.GetString("Average Spreadsheet Header", 4096);

            S = S + "\r\n\r\nDate\tTime\tAverage (Raw)\tAverage (Equalized)\r\n";

            SB.Append(S);

            for (int i = 0; i < MainDataGridView.RowCount; i++)
            {
                // Each row's value is cast to String, which holds because ClearGrid and SetOneRow
                // only store strings.
                if (MainDataGridView.Rows[i].Cells[0] == null)
                {
                    continue;
                }

                String STEST = (String) MainDataGridView.Rows[i].Cells[0].Value;

                if (STEST == null || STEST.Trim() == "")
                {
                    continue;
                }

                S = "";

                // Each cell is followed by a tab, so a line has four values and a trailing tab,
                // for example "d\tt\t42\t40\t".
                for (int j = 0; j < MainDataGridView.ColumnCount; j++)
                {
                    if (MainDataGridView.Rows[i].Cells[j] == null)
                    {
                        break;
                    }

                    S = S + (String) MainDataGridView.Rows[i].Cells[j].Value + "\t";
                }

                SB.AppendLine(S);
            }

            String US = SB.ToString();

            Clipboard.SetText(US, TextDataFormat.UnicodeText);
        }

        /// <summary>
        /// Snapshots the non-blank grid rows as tab-joined strings, in grid order, so printing
        /// works from a fixed list even if the grid changes during the print job.
        /// </summary>
        void MakeWrapArrayList()
        {
            WrapArray = new ArrayList();

            for (int i = 0; i < MainDataGridView.RowCount; i++)
            {
                String STEST = (String)MainDataGridView.Rows[i].Cells[0].Value;

                if (STEST == null || STEST.Trim() == "")
                {
                    continue;
                }

                String S = "";

                for (int j = 0; j < MainDataGridView.ColumnCount; j++)
                {
                    S = S + (String)MainDataGridView.Rows[i].Cells[j].Value + "\t";
                }

                WrapArray.Add(S);
             }
        }

        private void SaveToFileButton_Click(object sender, EventArgs e)
        {
            saveToFileToolStripMenuItem_Click(sender, e);
        }

        private void saveToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog1.Filter = "Text Files (*.txt)|*.txt";

            SaveFileDialog1.RestoreDirectory = false;

            // The initial folder is the main data directory plus MyData\SpreadSheets; whether the
            // result has a separator between them depends on what GetMainDataDirectoryFixed
            // returns.
            SaveFileDialog1.InitialDirectory = MForm.GetMainDataDirectoryFixed() + @"MyData\SpreadSheets";

            SaveFileDialog1.AddExtension = true;

            SaveFileDialog1.Title = "GeigerGraph";

            ECTime T = new ECTime();

            T.SetToNow();

            // Suggested name follows the pattern AverageSSheet_<year>_<month>_<day>.txt using the
            // local date when the dialog opens.
            SaveFileDialog1.FileName = "AverageSSheet_" + T.GetLocalYear() + "_" + T.GetLocalMonth() + "_" + T.GetLocalDay() + ".txt";

            if (SaveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            String FileName = SaveFileDialog1.FileName;

            // Only a successful write hands the file to MForm.StartProgramOrFile; a failed write
            // has already shown its own error message.
            if (SaveToFile(FileName))
            {
                MForm.StartProgramOrFile(FileName, true);
            }
        }

        /// <summary>
        /// Writes a heading line and then every non-blank grid row as tab-separated text, returning
        /// false after showing a message box if any write or file open throws.
        /// </summary>
        bool SaveToFile(String FileName)
        {
            try
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(FileName))
                {
                    // The heading names eight columns, while each data line below carries the
                    // grid's four cell values, each followed by a tab.
                    String S = "Date\tTime\tAverage (Raw)\tAverage (Equalized)\tNo. of Stations\tPancake Models\tAverage Altitude\tUS Ratio";

                    sw.WriteLine(S);
                  
                    for (int i = 0; i < MainDataGridView.RowCount; i++)
                    {
                        S = (String) MainDataGridView.Rows[i].Cells[0].Value;

                        if (S == null || S.Trim() == "")
                        {
                            continue;
                        }

                        S = "";

                        for (int j = 0; j < MainDataGridView.ColumnCount; j++)
                        {
                            S = S + (String)MainDataGridView.Rows[i].Cells[j].Value + "\t";
                        }

                        sw.WriteLine(S);
                    }
                }

                return true;
            }
            catch (Exception err)
            {
                MessageBox.Show("Error: Could not write the data to the file.\r\n" + err.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
        }

        private void PrintButton_Click(object sender, EventArgs e)
        {
            PrintDocument1.DocumentName = "Radiation Network Spreadsheet";

            if (PrintDialog1.ShowDialog() == DialogResult.Cancel)
            {
                // A cancelled dialog clears the snapshot so that no stale rows can be printed.
                WrapArray = null;
                return;
            }

            MakeWrapArrayList();

            BringToFront();

            Refresh();

            // Restarting at 0 is required because PrintListLine still holds the end position of
            // the previous job.
            PrintListLine = 0;

            PrintDocument1.DefaultPageSettings.Landscape = true;

            // Print raises PrintPage repeatedly until a handler call leaves HasMorePages false.
            PrintDocument1.Print();
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintButton_Click(sender, e);
         }

        /// <summary>
        /// Draws one page: a title, a blank line, a column heading line, then up to 41 rows from
        /// WrapArray starting at PrintListLine, each field 100 units to the right of the last.
        /// </summary>
        private void PrintDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (WrapArray == null)
            {
                e.HasMorePages = false;
                return;
            }

            try
            {
                float LineOffset = 0;
                int NumLines = 0;
                float XPos = e.MarginBounds.Left;
                float YPos = e.MarginBounds.Top;
                string S = null;

                // Margins below 100 units (hundredths of an inch in page coordinates) are raised
                // to 100, so text never starts closer to the edge than that.
                if (XPos < 100)
                {
                    XPos = 100;
                }

                if (YPos < 100)
                {
                    YPos = 100;
                }

                LineOffset = YPos;

                float LeftPos = XPos;

                using (Font F = new Font("Courier New", 14F, FontStyle.Regular, GraphicsUnit.Pixel))
                {
                    float FontHeight = F.GetHeight();

                    // The title is drawn on every page, followed by a blank line before the column
                    // headings.
                    S = "Radiation Network, © Torradex LLC";
            
                    e.Graphics.DrawString(S, F, Brushes.Black, LeftPos, LineOffset);

                    LineOffset += FontHeight;
                    LineOffset += FontHeight;

                    e.Graphics.DrawString("Date", F, System.Drawing.Brushes.Black, XPos, LineOffset);
                    XPos += 100;
                    e.Graphics.DrawString("Time", F, System.Drawing.Brushes.Black, XPos, LineOffset);
                    XPos += 100;
                    e.Graphics.DrawString("Average (Raw)", F, System.Drawing.Brushes.Black, XPos, LineOffset);
                    XPos += 100;
                    e.Graphics.DrawString("Average (Equalized)", F, System.Drawing.Brushes.Black, XPos, LineOffset);
                    XPos += 100;
                    e.Graphics.DrawString("No. of Stations", F, System.Drawing.Brushes.Black, XPos, LineOffset);
                    XPos += 100;
                    e.Graphics.DrawString("Pancake Models", F, System.Drawing.Brushes.Black, XPos, LineOffset);
                    XPos += 100;
                    e.Graphics.DrawString("Average Altitude", F, System.Drawing.Brushes.Black, XPos, LineOffset);
                    XPos += 100;
                    e.Graphics.DrawString("US Ratio", F, System.Drawing.Brushes.Black, XPos, LineOffset);
                    XPos += 100;

                    while (true)
                    {
                        if (PrintListLine >= WrapArray.Count)
                        {
                            e.HasMorePages = false;
                            break;
                        }

                        S = (String)WrapArray[PrintListLine];

                        PrintListLine++;

                        LineOffset = LineOffset + FontHeight;

                        XPos = LeftPos;

                        // Adding three tabs guarantees at least eight fields for a grid row.
                        // Example: "d\tt\t42\t40\t" plus "\t\t\t" splits into d, t, 42, 40 and
                        // four empty strings, so fields 4 to 7 print as blanks.
                        String[] Fields = (S + "\t\t\t").Split(new char[] { '\t' });

                        // A line with too few fields is skipped, but the vertical position has
                        // already moved on, so it leaves a blank line on the page.
                        if (Fields.Length < 8)
                        {
                            continue;
                        }

                        e.Graphics.DrawString(Fields[0], F, System.Drawing.Brushes.Black, XPos, LineOffset);
                        XPos += 100;
                        e.Graphics.DrawString(Fields[1], F, System.Drawing.Brushes.Black, XPos, LineOffset);
                        XPos += 100;
                        e.Graphics.DrawString(Fields[2], F, System.Drawing.Brushes.Black, XPos, LineOffset);
                        XPos += 100;
                        e.Graphics.DrawString(Fields[3], F, System.Drawing.Brushes.Black, XPos, LineOffset);
                        XPos += 100;
                        e.Graphics.DrawString(Fields[4], F, System.Drawing.Brushes.Black, XPos, LineOffset);
                        XPos += 100;
                        e.Graphics.DrawString(Fields[5], F, System.Drawing.Brushes.Black, XPos, LineOffset);
                        XPos += 100;
                        e.Graphics.DrawString(Fields[6], F, System.Drawing.Brushes.Black, XPos, LineOffset);
                        XPos += 100;
                        e.Graphics.DrawString(Fields[7], F, System.Drawing.Brushes.Black, XPos, LineOffset);
                        XPos += 100;

                        NumLines++;

                        // The count is checked after incrementing, so a page holds 41 rows; 100
                        // snapshot rows print as pages of 41, 41 and 18.
                        if (NumLines > 40)
                        {            
                            break;
                        }
                    } // End While

                    // Reached after the 41-row break; the job ends here if that break happened to
                    // take the last row.
                    if (PrintListLine >= WrapArray.Count)
                    {
                        e.HasMorePages = false;
                        return;
                    }

                    e.HasMorePages = true;
                    return;
                }
            }
            catch (Exception err)
            {
                // An exception shows a message and ends the handler with HasMorePages left at its
                // default, so the job stops.
                MessageBox.Show("Could not print spreadsheet:\r\n" + err.Message, "GeigerGraph", MessageBoxButtons.OK);
            }
        }

        private void FindMaxButton_Click(object sender, EventArgs e)
        {
            // Starting at 0 with a strict greater-than test, the first of several equal maxima
            // wins, and row 0 is chosen when no record's CPM exceeds 0.
            int FoundRow = 0;
            double BestCPM = 0;

            int LastArray = MForm.AvgGraphData.GetLastAverageGraphArray();

            if (LastArray < 1)
            {
                return;
            }

            AverageGraphRec[] ArrayData;

            ArrayData = MForm.AvgGraphData.GetAverageGraphArray();

            int RowCount = 0;
 
            for (int i = 0; i < LastArray; i++)
            {
                AverageGraphRec Rec = ArrayData[i];

                if (Rec.CPM > BestCPM)
                {
                    BestCPM = Rec.CPM;

                    // RowCount always equals i here, which is the grid row FillRows wrote for
                    // record i.
                    FoundRow = RowCount;
                }

                RowCount++;
            }

            try
            {
                // Selecting the raw-average cell scrolls the grid to it; if the grid has no such
                // row the exception is swallowed and the selection stays where it was.
                MainDataGridView.CurrentCell = MainDataGridView.Rows[FoundRow].Cells[2];
            }
            catch
            {

            }
        }

        private void FindMinButton_Click(object sender, EventArgs e)
        {
            int FoundRow = 0;
            // The starting value is far above any expected average, so the first record normally
            // replaces it; ties again keep the earliest row.
            double BestCPM = (double)(2000000000.0);

            int LastArray = MForm.AvgGraphData.GetLastAverageGraphArray();

            if (LastArray < 1)
            {
                return;
            }

            AverageGraphRec[] ArrayData;

            ArrayData = MForm.AvgGraphData.GetAverageGraphArray();

            int RowCount = 0;
 
            for (int i = 0; i < LastArray; i++)
            {
                AverageGraphRec Rec = ArrayData[i];

                if (Rec.CPM < BestCPM)
                {
                    BestCPM = Rec.CPM;
                    FoundRow = RowCount;
                }

                RowCount++;
            }

            try
            {
                MainDataGridView.CurrentCell = MainDataGridView.Rows[FoundRow].Cells[2];
            }
            catch
            {

            }
        }

        private void findMaximumCPMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FindMaxButton_Click(sender, e);
        }

        private void findMinimumCPMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FindMinButton_Click(sender, e);
        }

        private void copyDataToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopyButton_Click(sender, e);
        }

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            AHelpButton_Click(sender, e);
        }
    }
}
