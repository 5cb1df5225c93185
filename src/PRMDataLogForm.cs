/*
 * Collects raw text uploaded from a PRM counter, turns it into per-minute count records with
 * 10-minute and 1-hour running averages, and shows them as three graph series alongside a status
 * log, a spreadsheet view, file save and load, and printing. Incoming chunks are appended to a
 * text buffer by AddPRMCPMData. A one-second timer waits until no chunk has arrived for more than
 * three seconds, then ProcessPRMCPMData parses the whole buffer. Parsed records live in a growable
 * array whose filled length is PRMDataArrayLast; that array feeds the averages, the spreadsheet
 * form and the tab-separated data files. Closing only hides the form, so FreeEverything is what
 * releases the graph and the spreadsheet form.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace TelvoTor
    {
    public partial class PRMDataLogForm : Form
        {
        /// <summary>
        /// Owning form; supplies global settings, the data directory, demo-mode and shutdown
        /// checks. Nearly every method dereferences it, so it must be set by the internal
        /// constructor.
        /// </summary>
        MainForm MForm;
        GeigerCounterForm GCounterForm;
        /// <summary>
        /// Raw upload text accumulated across AddPRMCPMData calls. ProcessPRMCPMData parses all of
        /// it each time, and only ClearDataButton_Click empties it.
        /// </summary>
        private string CPMDataS = "";

        /// <summary>
        /// Graph holding the CPM, 10-minute and 1-hour series that processing and file loading both
        /// fill.
        /// </summary>
        PRMGraph MainPRMGraph;

        /// <summary>
        /// Set by the first incoming chunk. The timer does nothing until this is true, so
        /// processing cannot start on an empty buffer.
        /// </summary>
        private bool HasReceivedData;
        /// <summary>
        /// Time of the most recent chunk; the timer measures the quiet gap from here.
        /// </summary>
        private ECTime LastDataReceivedTime;
        /// <summary>
        /// Record store; entries at and beyond PRMDataArrayLast are not cleared when the count is
        /// reset, so they keep whatever was stored there before.
        /// </summary>
        private PRMDataRec[] PRMDataArray;
        /// <summary>
        /// Number of filled records and also the index where the next record is written.
        /// </summary>
        private int PRMDataArrayLast;

        /// <summary>
        /// Spreadsheet window; it is recreated on demand if it has been disposed.
        /// </summary>
        private PRMSpreadSheetForm PRMSSheetForm;
        /// <summary>
        /// Snapshot of the graph panel taken just before printing. PrintPage disposes it, and so
        /// does hiding the form.
        /// </summary>
        private Bitmap PrintScreenImage;

        #region ConstructorEtc 
        /// <summary>
        /// Only builds the controls; every other field stays unset.
        /// </summary>
        PRMDataLogForm()
            {
            InitializeComponent();
            }

        internal PRMDataLogForm(MainForm UseForm, GeigerCounterForm UseGCounterForm)
            {
            InitializeComponent();

            MForm = UseForm;
            GCounterForm = UseGCounterForm;

            // Each of these objects is created before anything can draw or process data, because
            // later handlers use them without null checks, apart from Paint and
            // UpdateGraphOptions.
            MainPRMGraph = new PRMGraph(MForm);
        
            LastDataReceivedTime = new ECTime();

            PRMSSheetForm = new PRMSpreadSheetForm(MForm);
            try
                {
                // Initial capacity of 44640 records. If this allocation fails, the array stays
                // null and AddPRMDataRec allocates a smaller one on first use.
                PRMDataArray = new PRMDataRec[44640];
                }
            catch (Exception Ex)
                {
                PRMDataArrayLast = 0;
                MessageBox.Show("Error: Not enough memory for the PRM data arrays." + "\r\n" + Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            // Blanks the per-log footer details, so a new session does not show the previous log's
            // location, altitude or criteria.
            MForm.GlobalProps.SetPRMLocation("");
            MForm.GlobalProps.SetPRMAltitude("");
            MForm.GlobalProps.SetPRMOtherCriteria("");

            ClearFooter();
            SetupToolTips();

            // In demo mode no counter is connected, so the waiting prompt and the one-second
            // polling timer are skipped.
            if (!MForm.GetIsInDemoModeNoMessage())
                {
                ShowStatus("Waiting for PRM data...");
                CheckTimer.Interval = 1000;
                CheckTimer.Start();

                string Msg = "Waiting for PRM Data - Select the \"Send Data\" menu from within the Data Logging section of your PRM.";
                WaitingTextBox.Text = Msg;
                }

            // Applies the saved series visibility settings and builds the footer once the graph
            // exists.
            UpdateGraphOptions();
            }

        /// <summary>
        /// Releases the spreadsheet form and the graph. Nulling them makes later Paint and
        /// UpdateGraphOptions calls return early instead of touching freed objects.
        /// </summary>
        internal void FreeEverything()
            {
            if(PRMSSheetForm != null)
                {
                PRMSSheetForm.Dispose();
                PRMSSheetForm = null;
                }

            if (MainPRMGraph != null)
                {
                MainPRMGraph.FreeEverything();
                MainPRMGraph = null;
                }
            }

        /// <summary>
        /// Balloon tooltips for the icon-only toolbar buttons: they appear after one second and
        /// stay for five.
        /// </summary>
        private void SetupToolTips()
            {
            MainToolTip.AutoPopDelay = 5000;
            MainToolTip.InitialDelay = 1000;
            MainToolTip.ReshowDelay = 500;
            MainToolTip.OwnerDraw = false;
            MainToolTip.IsBalloon = true;
            MainToolTip.SetToolTip(PrintButton, "Print Graph");
            MainToolTip.SetToolTip(CloseButton, "Close");
            MainToolTip.SetToolTip(AHelpButton, "Help");
            MainToolTip.SetToolTip(SpreadSheetButton, "View Data in Spreadsheet");
            MainToolTip.SetToolTip(SaveButton, "Save Data");
            MainToolTip.SetToolTip(SaveGraphButton, "Save Graph");
            MainToolTip.SetToolTip(LoadFromFileButton, "Load Data from File");
            MainToolTip.SetToolTip(OptionsButton, "Graph Options");
            MainToolTip.SetToolTip(ClearDataButton, "Clear Graph");
            }
        #endregion
        #region FormEvents

        /// <summary>
        /// Appends one record and keeps at least one spare slot free by growing the array 16384
        /// entries at a time. Example: with Length 44640, storing at index 44638 makes the count
        /// 44639; since 44639 + 1 &gt;= 44640, the array grows to 61024. On any allocation failure
        /// the count is reset to 0 and false is returned.
        /// </summary>
        internal bool AddPRMDataRec(PRMDataRec Rec)
            {
            // A null array here means the constructor's allocation failed, so a smaller
            // 16384-entry array is tried instead.
            if (PRMDataArray == null)
                {
                PRMDataArrayLast = 0;
                try
                    {
                    PRMDataArray = new PRMDataRec[16384];
                    }
                catch (Exception Ex)
                    {
                    PRMDataArrayLast = 0;
                    MessageBox.Show("Not enough memory for the PRM data arrays." + "\r\n" + Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                    }
                }

            // Write happens before the growth check, which is safe because the previous call
            // always left a free slot at this index.
            PRMDataArray[PRMDataArrayLast] = Rec;

            PRMDataArrayLast++;
            if (PRMDataArrayLast + 1 >= PRMDataArray.Length)
                {
                try
                    {
                    Array.Resize(ref PRMDataArray, PRMDataArray.Length + 16384);
                    }
                catch (Exception Ex)
                    {
                    // After a failed resize the count drops to 0, so the caller's later records
                    // overwrite from the start.
                    PRMDataArrayLast = 0;
                    MessageBox.Show("Not enough memory to resize the PRM data arrays." + "\r\n" +  Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                    }
                }
            return true;
            }

        /// <summary>
        /// Cancels the close and hides the form instead, so the form, its data and its graph
        /// survive for the next time it is shown.
        /// </summary>
        private void PRMDataLogForm_FormClosing(object sender, FormClosingEventArgs e)
            {
            e.Cancel = true;

            this.Hide();
            if (PrintScreenImage != null)
                {
                PrintScreenImage.Dispose();
                PrintScreenImage = null;
                }
            }

        private void CloseButton_Click(object sender, EventArgs e)
            {
            this.Hide();
            }

        /// <summary>
        /// Called for each chunk of uploaded text. It only buffers the text and refreshes the
        /// timestamp; parsing waits until the timer sees a quiet gap.
        /// </summary>
        internal void AddPRMCPMData(string Data)
            {
            if (MForm.GetShuttingDown())
                return;

            // The first chunk hides the waiting prompt so the graph area is uncovered.
            if (WaitingPanel.Visible == true)
                WaitingPanel.Visible = false;

            HasReceivedData = true;

            LastDataReceivedTime.SetToNow();

            CPMDataS += Data;

            ShowStatus("Adding: " + Data);
            }

        /// <summary>
        /// Rebuilds the records and all three series from the entire buffer. Lines are split on
        /// carriage returns and must hold ",CPM" and at least four comma fields: date, time, count,
        /// and then the rest. Example: a line with fields date, time, "25", "CPM" gives CPM 25,
        /// with its averages taken from the records before it. At the end the form is brought
        /// forward, the options dialog is shown (which also saves a fixed-name graph image) and the
        /// data is auto-saved.
        /// </summary>
        internal void ProcessPRMCPMData()
            {
            if (MForm.GetShuttingDown())
                return;

            string Msg = "";

            ShowStatus(" ");
            ShowStatus("Processing PRM Data...");

            // Both the series and the record count are reset, because the whole buffer is reparsed
            // rather than only new lines.
            MainPRMGraph.ClearAllSeries();

            PRMDataArrayLast = 0;

            int DataCount = 0;

            string Data = this.CPMDataS;
            string[] CPMDataSS = Data.Split('\r');

            foreach (string StrBuff in CPMDataSS)
                {
                DataCount++;

                // Every 4096 lines, including skipped ones, the graph is invalidated and
                // MForm.CheckEvents is called, so long uploads show progress.
                if ((DataCount % 4096) == 0)
                    {
                    GraphPanel.Invalidate();
                    MForm.CheckEvents();
                    }

                string ThisStr = StrBuff.Trim();

                if (ThisStr.Length == 0)
                    continue;

                if (!ThisStr.Contains(",CPM"))
                    continue;

                string[] Elements = ThisStr.Split(',');
                if (Elements.Length < 4)
                    continue;

                string DateS = Utility.GetCleanUnicodeString(Elements[0], 100);
                string TimeS = Utility.GetCleanUnicodeString(Elements[1], 100);

                ECTime TimeRec = new ECTime();
                // A bad date or time stops processing completely. Records added before it stay in
                // the array and graph, but the form is not brought forward and no auto-save
                // happens.
                if (!TimeRec.SetFromDateTimeString(DateS + " " + TimeS))
                    {
                    ShowStatus("Bad date and time values.");
                    ShowStatus("Date: " + DateS);
                    ShowStatus("Time: " + TimeS);

                    Msg = "The PRM geiger counter is sending bad date and time data. Make sure your cable is plugged in tightly.";
                    MessageBox.Show(Msg, "Graph PRM", MessageBoxButtons.OK);

                    return;
                    }

                int Value = 0;
                try
                    {
                    // A count that does not parse skips only this line.
                    Value = int.Parse(Elements[2]);
                    }
                catch
                    {
                    ShowStatus("Error getting count from: " + Elements[2]);
                    continue;
                    }

                PRMDataRec Rec = new PRMDataRec();
                Rec.DateTimeIndex = TimeRec.GetIndex();
                Rec.CPM = Value;
                // Averages are computed before this record is added, so they cover the records
                // before it, not the current value.
                Rec.Avg10Min = CalculateAvg10Min();
                Rec.Avg1Hr = CalculateAvg1Hr();

                // A -1 result means none of the window's entries had a positive count, so the
                // current minute's count stands in. This is always the case for the first record
                // of an empty array.
                if (Rec.Avg10Min < 0)
                    Rec.Avg10Min = Value;
                if (Rec.Avg1Hr < 0)
                    Rec.Avg1Hr = Value;

                // A failed allocation ends processing; the user has already been shown a message.
                if (!AddPRMDataRec(Rec))
                    return;

                // The same time is used for all three points, so the series line up on the time
                // axis.
                GraphPoint GPoint = new GraphPoint();
                GPoint.TimeIndex = Rec.DateTimeIndex;
                GPoint.TimeMillisec = (ulong)TimeRec.GetTotalMilliseconds();
                GPoint.CPM = Value;
                MainPRMGraph.CPMSeries.AddGPointRec(GPoint);

                GPoint = new GraphPoint();
                GPoint.TimeIndex = Rec.DateTimeIndex;
                GPoint.TimeMillisec = (ulong)TimeRec.GetTotalMilliseconds();
                GPoint.CPM = Rec.Avg10Min;
                MainPRMGraph.Avg10Series.AddGPointRec(GPoint);

                GPoint = new GraphPoint();
                GPoint.TimeIndex = Rec.DateTimeIndex;
                GPoint.TimeMillisec = (ulong)TimeRec.GetTotalMilliseconds();
                GPoint.CPM = Rec.Avg1Hr;
                MainPRMGraph.Avg1HrSeries.AddGPointRec(GPoint);
                }

            ShowStatus("Finished processing PRM Data...");
            // The form is shown and restored only after parsing, because the upload may arrive
            // while it is hidden or minimized.
            this.Show();
            if (this.WindowState == FormWindowState.Minimized)
                this.WindowState = FormWindowState.Normal;
            this.BringToFront();

            GraphPanel.Invalidate();

            Msg = "The upload of your logged data is finished. Click OK to study both the Graph and your Spreadsheet as well, which details your minute by minute radiation count data.\r\n\r\nRemember that in order to restore your PRM-X000 for graphing and recording counts in _real_ time, you must reset its Ext Audio/Data menu to \"Pulse Out\". (Note: You may need to cycle twice through that menu for \"Pulse Out\" to reset.)\r\n\r\nWhen returning to real time graphing and counting, you might also select File/Clear Data to start with a fresh Graph.";
            MessageBox.Show(Msg, "Graph PRM", MessageBoxButtons.OK);

            // The status log is hidden after processing to give the graph the full window height.
            LowerPanel.Visible = false;
            GraphPanel.Invalidate();

            // Opens the options dialog modally, so the user can enter footer details before the
            // auto-save below runs.
            OptionsButton_Click(null, null);
            
            SaveDataFileWithDateTime();

            GraphPanel.Invalidate();
            }

        /// <summary>
        /// A single space is used rather than an empty string to blank the graph footer.
        /// </summary>
        void ClearFooter()
            {
            MainPRMGraph.SetFooter(" ");
            }

        /// <summary>
        /// Joins person, location, altitude and other criteria from the global settings with "; "
        /// separators, adding "Altitude " before the altitude value.
        /// </summary>
        void SetFooter()
            {
            ECTime Now = new ECTime();
            Now.SetToNow();

            string FooterStr = MForm.GlobalProps.GetPRMPersonLogging() + "; " + MForm.GlobalProps.GetPRMLocation() + "; Altitude " + MForm.GlobalProps.GetPRMAltitude() + "; " + MForm.GlobalProps.GetPRMOtherCriteria();

            MainPRMGraph.SetFooter(FooterStr);
            }

        /// <summary>
        /// Integer average of the 10 slots just before PRMDataArrayLast; only positive counts are
        /// included. Example: slots of 20, 31, 0 and the rest 0 give (20 + 31) / 2 = 25, since
        /// division truncates. Returns -1 when no slot has a positive count.
        /// </summary>
        private int CalculateAvg10Min()
            {
            int TotalCount = 0;
            int CountCount = 0;
            int Index = PRMDataArrayLast - 10;
            // Near the start of the array the index wraps to the end. With a count of 3, reading
            // starts at Length - 7, covers the last seven slots, then indices 0 to 2.
            if (Index < 0)
                Index += PRMDataArray.Length;

            for (int i = 0; i < 10; i++)
                {
                PRMDataRec Rec = PRMDataArray[Index];
                if (Rec.CPM > 0)
                    {
                    TotalCount += Rec.CPM;
                    CountCount++;
                    }

                Index++;

                if (Index >= PRMDataArray.Length)
                    Index = 0;
                }

            if (CountCount == 0)
                return -1;

            return TotalCount / CountCount;
            }

        /// <summary>
        /// Same method as the 10-minute average, over the 60 slots before PRMDataArrayLast,
        /// wrapping to the array's end when fewer than 60 records precede it. Returns -1 when none
        /// of the 60 is positive.
        /// </summary>
        private int CalculateAvg1Hr()
            {
            int TotalCount = 0;
            int CountCount = 0;
            int Index = PRMDataArrayLast - 60;
            if (Index < 0)
                Index += PRMDataArray.Length;

            for (int i = 0; i < 60; i++)
                {
                PRMDataRec Rec = PRMDataArray[Index];
                if (Rec.CPM > 0)
                    {
                    TotalCount += Rec.CPM;
                    CountCount++;
                    }

                Index++;

                if (Index >= PRMDataArray.Length)
                    Index = 0;
                }

            if (CountCount == 0)
                return -1;

            return TotalCount / CountCount;
            }

        /// <summary>
        /// Appends a line to the status log. Once the text passes 800000 characters, the whole log
        /// is wiped first, so it never grows without bound.
        /// </summary>
        internal void ShowStatus(string Status)
            {
            if (MForm.GetShuttingDown())
                return;

            if (MainTextBox.Text.Length > 800000)
                MainTextBox.Text = "";

            MainTextBox.AppendText(Status + "\r\n");
            }

        /// <summary>
        /// Draws the graph into an off-screen bitmap the size of the panel, then copies it to the
        /// screen in one step. Panels smaller than 10 pixels in either direction are not drawn.
        /// </summary>
        private void GraphPanel_Paint(object sender, PaintEventArgs e)
            {
            if (MForm.GetShuttingDown())
                return;

            if (GraphPanel.Visible == false)
                return;

            if (MainPRMGraph == null)
                return;

            Size gSize = GraphPanel.Size;
            if (gSize.Width < 10)
                return;
            if (gSize.Height < 10)
                return;

            using (Graphics g = GraphPanel.CreateGraphics())
                {
                if (g == null)
                    return;
                // The bitmap is created from the panel's Graphics so it takes the screen's
                // resolution.
                using (Bitmap bm = new Bitmap(gSize.Width, gSize.Height, g))
                    {
                    if (bm == null)
                        return;
                    using (Graphics bg = Graphics.FromImage(bm))
                        {
                        if (bg == null)
                            return;

                        MainPRMGraph.Draw(gSize.Width, gSize.Height, bg);
                        e.Graphics.DrawImage(bm, 0, 0);
                        }
                    }
                }
            }

        /// <summary>
        /// Runs once a second. As soon as data has arrived and more than 3 seconds have passed
        /// without a new chunk, it stops itself and processes the buffer once. Clearing the data
        /// restarts it.
        /// </summary>
        private void CheckTimer_Tick(object sender, EventArgs e)
            {
            if (!HasReceivedData)
                return;

            if (LastDataReceivedTime.GetSecondsToNow() > 3.0)
                {
                CheckTimer.Stop();
                this.ProcessPRMCPMData();
                }

            }

        private void AHelpButton_Click(object sender, EventArgs e)
            {
            string Msg = "Use this PRM Graph screen to upload historically logged data to the program for viewing in both Graph and Spreadsheet form. Follow the prompts to Send Data and once the data is uploaded, be sure to customize your log according to the Person, Location, Altitude, and any relevant Other Criteria.\r\n\r\nYou may save the Graph and Spreadsheet with a custom name, but in any case, the program will auto save them so that you always have a historical record. You can view that log at any later time by selecting File/Load Data from File, or choosing the corresponding speed button.\r\n\r\nNote that when later returning to the Graph PRM screen, it shows the Graph of the last log that you uploaded, so if you have new data to upload, first choose the File/Clear Graph menu or the speed button. Be sure to customize the new upload with any differing values for Location, Altitude, and Other Criteria.";
            MessageBox.Show(Msg, "GeigerGraph", MessageBoxButtons.OK);
            }

        /// <summary>
        /// Recentres the waiting prompt and redraws the graph for the new panel size.
        /// </summary>
        private void PRMDataLogForm_Resize(object sender, EventArgs e)
            {
            SetWaitingPanelLocation();
            GraphPanel.Invalidate();
            }

        /// <summary>
        /// Creates the spreadsheet form again if it was never made or has been disposed. It then
        /// hands over the record array and its filled count before showing it.
        /// </summary>
        private void ShowPRMSSheetForm()
            {
            if (PRMSSheetForm == null)
                {
                PRMSSheetForm = new PRMSpreadSheetForm(MForm);
                }

            if (PRMSSheetForm.IsDisposed)
                {
                PRMSSheetForm = new PRMSpreadSheetForm(MForm);
                }

            PRMSSheetForm.UpdatePRMData(PRMDataArray, PRMDataArrayLast);

            PRMSSheetForm.Show();
            if (PRMSSheetForm.WindowState == FormWindowState.Minimized)
                PRMSSheetForm.WindowState = FormWindowState.Normal;
            PRMSSheetForm.BringToFront();
            }

        private void SpreadSheetButton_Click(object sender, EventArgs e)
            {
            ShowPRMSSheetForm();
            }

        /// <summary>
        /// Offers a default name built from local year, month, day, hour and minute joined by
        /// underscores without zero-padding. The records are then written with SaveDataFile.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
            {
            SaveFileDialog1.Filter = "Text Files (*.txt)|*.txt";
            SaveFileDialog1.RestoreDirectory = false;
            SaveFileDialog1.InitialDirectory = (MForm.GetMainDataDirectoryFixed() + "MyData\\GraphPRMData\\");
            SaveFileDialog1.AddExtension = true;
            SaveFileDialog1.Title = "GeigerGraph";

            ECTime Now = new ECTime();
            Now.SetToNow();

            string FileName = "PRMLogData_" + Now.GetLocalYear().ToString() + "_" + Now.GetLocalMonth().ToString() + "_" + Now.GetLocalDay().ToString() + "_" + Now.GetLocalHour().ToString() + "_" + Now.GetLocalMinute().ToString() + ".txt";
            SaveFileDialog1.FileName = FileName;

            // The graph is redrawn on both paths so the area the dialog covered is repainted.
            if (SaveFileDialog1.ShowDialog() != DialogResult.OK)
                {
                GraphPanel.Invalidate();
                return;
                }

            GraphPanel.Invalidate();

            FileName = SaveFileDialog1.FileName;
            // SaveDataFile returns true without writing anything when there are no records, so an
            // empty log shows no error and creates no file.
            if (!SaveDataFile(FileName))
                MessageBox.Show("Error: Can not save the data file.\r\n" + FileName,
                    "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        /// <summary>
        /// Saves a JPEG of the graph panel, defaulting to a timestamped name built the same way as
        /// the data file name. Invalidate followed by Update forces an immediate repaint after the
        /// dialog closes, so the capture shows the graph and not what the dialog left on screen.
        /// </summary>
        private void SaveGraphButton_Click(object sender, EventArgs e)
            {
            SaveFileDialog1.Filter = "JPEG Image Files (*.jpg)|*.jpg";
            SaveFileDialog1.RestoreDirectory = false;
            SaveFileDialog1.InitialDirectory = (MForm.GetMainDataDirectoryFixed() + "MyData\\GraphPRM\\Graphs");
            SaveFileDialog1.AddExtension = true;
            SaveFileDialog1.Title = "GeigerGraph";

            ECTime Now = new ECTime();
            Now.SetToNow();

            SaveFileDialog1.FileName = "PRMGraph_" + Now.GetLocalYear().ToString() + "_" + Now.GetLocalMonth().ToString() + "_" + Now.GetLocalDay().ToString() + "_" + Now.GetLocalHour().ToString() + "_" + Now.GetLocalMinute().ToString() + ".jpg";

            if (SaveFileDialog1.ShowDialog() != DialogResult.OK)
                {
                GraphPanel.Invalidate();
                this.Update();
                return;
                }

            GraphPanel.Invalidate();
            this.Update();

            string FileName = SaveFileDialog1.FileName;

            if (SaveGraphToFile(FileName, true))
                {
                string Msg = "The graph image has been saved to:\r\n" + FileName;
                MessageBox.Show(Msg, "GeigerGraph", MessageBoxButtons.OK);
                }
            }

        /// <summary>
        /// Captures the panel with DrawToBitmap and saves it as JPEG. It returns false for a panel
        /// under 10 pixels or a failed save; ShowError decides whether the failure is reported to
        /// the user.
        /// </summary>
        private bool SaveGraphToFile(string FileName, bool ShowError)
            {
            using (Graphics g = GraphPanel.CreateGraphics())
                {
                if (g == null)
                    return false;

                Size gSize = GraphPanel.Size;

                if (gSize.Width < 10)
                    return false;
                if (gSize.Height < 10)
                    return false;

                Bitmap b = new Bitmap(gSize.Width, gSize.Height, g);

                using (b)
                    {
                    if (b == null)
                        return false;

                    Rectangle gRect = new Rectangle(0, 0, gSize.Width, gSize.Height);
                    GraphPanel.DrawToBitmap(b, gRect);

                    try
                        {
                        // Backslashes in the path are turned into the platform's directory
                        // separator before saving.
                        b.Save(FileName.Replace('\\', System.IO.Path.DirectorySeparatorChar), ImageFormat.Jpeg);
                        }
                    catch (Exception Ex)
                        {
                        if (ShowError)
                            MessageBox.Show("Error: Can not save the image file." + "\r\n" + FileName + "\r\n" + Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                        }
                    }
                }

            return true;
            }

        private void LoadFromFileButton_Click(object sender, EventArgs e)
            {
            OpenFileDialog1.Title = " ";
            OpenFileDialog1.InitialDirectory = MForm.GetMainDataDirectoryFixed() + "MyData\\GraphPRMData\\";
            OpenFileDialog1.FileName = "";
            OpenFileDialog1.Filter = "All files (*.*)|*.*";
            OpenFileDialog1.RestoreDirectory = false;

            if (OpenFileDialog1.ShowDialog() != DialogResult.OK)
                return;

            string FileName = OpenFileDialog1.FileName;

            if (!File.Exists(FileName))
                {
                string Msg = "The file was not found:\r\n:" + FileName;
                MessageBox.Show(Msg, "GeigerGraph", MessageBoxButtons.OK);
                return;
                }

            // Loading replaces the current records and graph. ReadFromDataFile checks again that
            // the file exists.
            this.ReadFromDataFile(FileName);
            }

        /// <summary>
        /// Returns the form to its waiting state for a fresh upload. It clears the footer details,
        /// the status log, the raw buffer, the received flag, the records, the graph and the
        /// spreadsheet grid, then restarts the one-second timer. MForm.CheckIsInDemoMode ends it
        /// early when it returns true.
        /// </summary>
        private void ClearDataButton_Click(object sender, EventArgs e)
            {
            if (MForm.CheckIsInDemoMode())
                return;

            MForm.GlobalProps.SetPRMLocation("");
            MForm.GlobalProps.SetPRMAltitude("");
            MForm.GlobalProps.SetPRMOtherCriteria("");

            LowerPanel.Visible = true;
            MainTextBox.Text = "";

            ShowStatus("Waiting for PRM data...");
            WaitingPanel.Visible = true;
            CPMDataS = "";
              
            HasReceivedData = false;

            ClearData();
            ClearFooter();

            if (PRMSSheetForm != null && !PRMSSheetForm.IsDisposed)
                PRMSSheetForm.ClearGrid();

            CheckTimer.Interval = 1000;
            CheckTimer.Start();

            GraphPanel.Invalidate();
            }

        /// <summary>
        /// Only resets the count; old entries stay in the array until they are overwritten.
        /// </summary>
        private void ClearData()
            {
            PRMDataArrayLast = 0;
            MainPRMGraph.ResetToStartup();
            }

        /// <summary>
        /// Writes one tab-separated line per record: CPM, 10-minute average, 1-hour average, then
        /// the raw time index. ReadFromDataFile expects this same order. Returns false if the form
        /// is disposed or any write throws, and true without creating a file when there are no
        /// records.
        /// </summary>
        internal bool SaveDataFile(string FileName)
            {
            if (this.IsDisposed)
                return false;

            if (PRMDataArrayLast == 0)
                return true;

            try
                {
                using (StreamWriter sw = new StreamWriter(FileName))
                    {
                    for (int i = 0; i < PRMDataArrayLast; i++)
                        {
                        PRMDataRec Rec = PRMDataArray[i];

                        ECTime TimeRec = new ECTime(Rec.DateTimeIndex);

                        string Line = Rec.CPM.ToString() + "\t" + Rec.Avg10Min.ToString() + "\t" + Rec.Avg1Hr.ToString() + "\t" + Rec.DateTimeIndex;

                        sw.WriteLine(Line);
                        }
                    }

                return true;
                }
            catch (Exception)
                {
                return false;
                }
            }

        /// <summary>
        /// Loads a file written by SaveDataFile, replacing the current records and series. Lines
        /// without a tab or with fewer than four fields are skipped, and so is any line where one
        /// of the four numbers fails to parse. Returns true once the whole file is read, even if
        /// every line was skipped.
        /// </summary>
        internal bool ReadFromDataFile(string InFile)
            {
            if (!File.Exists(InFile))
                {
                string Msg = "The file was not found:\r\n" + InFile;
                MessageBox.Show(Msg, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
                }

            // Stopping the timer keeps a pending upload from being processed and overwriting the
            // loaded file.
            CheckTimer.Stop();

            LowerPanel.Visible = false;
            WaitingPanel.Visible = false;

            ClearData();

            char[] SplitC = new char[1];
            SplitC[0] = '\t';

            ECTime TimeRec = new ECTime();

            try
                {
                using (StreamReader sr = new StreamReader(InFile))
                    {
                    while (sr.Peek() >= 0)
                        {
                        string StrBuff = sr.ReadLine();
                        if (!StrBuff.Contains("\t"))
                            continue;

                        string[] Elements = StrBuff.Split(SplitC);
                        if (Elements.Length < 4)
                            continue;

                        // A "Minute" header in the first field marks a spreadsheet export. Reading
                        // stops and returns false, leaving any records already loaded in the graph
                        // without a footer.
                        if (Elements[0].Contains("Minute"))
                            {
                            MessageBox.Show("This is not a PRM data log file. It is a PRM spreadsheet file.", "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                            }

                        PRMDataRec Rec = new PRMDataRec();

                        try
                            {
                            Rec.CPM = int.Parse(Elements[0]);
                            }
                        catch
                            {
                            continue;
                            }

                        try
                            {
                            Rec.Avg10Min = int.Parse(Elements[1]);
                            }
                        catch
                            {
                            continue;
                            }

                        try
                            {
                            Rec.Avg1Hr = int.Parse(Elements[2]);
                            }
                        catch
                            {
                            continue;
                            }

                        try
                            {
                            // Parsed as a signed long and then cast, so the index matches the
                            // unsigned value SaveDataFile wrote for ordinary values.
                            Rec.DateTimeIndex = (ulong)long.Parse(Elements[3]);
                            }
                        catch
                            {
                            continue;
                            }
                            

                        // The return value is ignored, so after an allocation failure the
                        // following lines are still read into the graph.
                        AddPRMDataRec(Rec);

                        TimeRec.SetFromIndex(Rec.DateTimeIndex);

                        GraphPoint GPoint = new GraphPoint();
                        GPoint.TimeIndex = Rec.DateTimeIndex;
                        GPoint.TimeMillisec = (ulong)TimeRec.GetTotalMilliseconds();
                        GPoint.CPM = Rec.CPM;
                        MainPRMGraph.CPMSeries.AddGPointRec(GPoint);

                        GPoint = new GraphPoint();
                        GPoint.TimeIndex = Rec.DateTimeIndex;
                        GPoint.TimeMillisec = (ulong)TimeRec.GetTotalMilliseconds();
                        GPoint.CPM = Rec.Avg10Min;
                        MainPRMGraph.Avg10Series.AddGPointRec(GPoint);

                        GPoint = new GraphPoint();
                        GPoint.TimeIndex = Rec.DateTimeIndex;
                        GPoint.TimeMillisec = (ulong)TimeRec.GetTotalMilliseconds();
                        GPoint.CPM = Rec.Avg1Hr;
                        MainPRMGraph.Avg1HrSeries.AddGPointRec(GPoint);
                        }
                    }

                SetFooter();

                GraphPanel.Invalidate();

                return true;
                }
            catch (Exception Ex)
                {
                MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
                }
            }

        /// <summary>
        /// Automatic copy saved after each processed upload: the data file takes a name down to the
        /// minute, while the spreadsheet file uses only year, month and day, so every save on the
        /// same day uses one spreadsheet file name. The spreadsheet form gets the current records
        /// first so its saved grid matches the data file.
        /// </summary>
        internal void SaveDataFileWithDateTime()
            {
            if (this.IsDisposed)
                return;

            ECTime TimeRec = new ECTime();
            TimeRec.SetToNow();

            int TDay = TimeRec.GetLocalDay();

            string OutFile = MForm.GetMainDataDirectoryFixed() + "MyData\\GraphPRMData\\PRMLogData_" + TimeRec.GetLocalYear().ToString() + "_" + TimeRec.GetLocalMonth().ToString() + "_" + TDay.ToString() + "_" + TimeRec.GetLocalHour().ToString() + "_" + TimeRec.GetLocalMinute().ToString() + ".txt";

            SaveDataFile(OutFile);

            if (PRMSSheetForm != null && !PRMSSheetForm.IsDisposed)
                {
                PRMSSheetForm.UpdatePRMData(this.PRMDataArray, this.PRMDataArrayLast);
                OutFile = MForm.GetMainDataDirectoryFixed() + "MyData\\GraphPRM\\SpreadSheetData\\PRMSSheet_" + TimeRec.GetLocalYear().ToString() + "_" + TimeRec.GetLocalMonth().ToString() + "_" + TDay.ToString() + ".txt";
                PRMSSheetForm.SaveToFile(OutFile, false);
                }
            }

        /// <summary>
        /// Centres the waiting prompt in the graph panel. Example: a 766 by 312 panel and a 338 by
        /// 62 prompt give X = 383 - 169 = 214 and Y = 156 - 31 = 125.
        /// </summary>
        private void SetWaitingPanelLocation()
            {
            Size GSize = GraphPanel.Size;

            Point ThisPt = WaitingPanel.Location;

            Size TextS = WaitingPanel.Size;

            ThisPt.X = GSize.Width / 2 - TextS.Width / 2;
            ThisPt.Y = GSize.Height / 2 - WaitingPanel.Height / 2;

            WaitingPanel.Location = ThisPt;
            }

        /// <summary>
        /// The prompt is also centred here because the panel's final size is known once the form is
        /// shown.
        /// </summary>
        private void PRMDataLogForm_Shown(object sender, EventArgs e)
            {
            SetWaitingPanelLocation();
            }

        #endregion
        #region GraphOptions

        private void OptionsButton_Click(object sender, EventArgs e)
            {
            ShowGraphOptionsForm();
            }

        /// <summary>
        /// Shows the options dialog modally and reapplies settings only on OK. On either path it
        /// redraws and then silently saves a fixed-name PRMGraph.jpg, overwriting that name each
        /// time. Update makes sure the capture shows the redrawn graph.
        /// </summary>
        private void ShowGraphOptionsForm()
            {
            using (PRMGraphOptionsForm GOptionsForm = new PRMGraphOptionsForm(MForm))
                {
                if (DialogResult.OK == GOptionsForm.ShowDialog())
                    {
                    UpdateGraphOptions();
                    }
                }

            GraphPanel.Invalidate();
            this.Update();

            #region Save For Firefox
            string FileName = MForm.GetMainDataDirectoryFixed() + "MyData\\GraphPRM\\Graphs\\PRMGraph.jpg";
            SaveGraphToFile(FileName, false);
            #endregion
            }

        /// <summary>
        /// Turns each series on or off from the saved settings and rebuilds the footer. If all
        /// three are off, the 1-minute series is forced on and that choice is written back, so the
        /// graph always shows at least one series.
        /// </summary>
        internal void UpdateGraphOptions()
            {
            if (MainPRMGraph == null)
                return;

            if (MForm.GlobalProps.GetPRMGraphShow1Minute())
                MainPRMGraph.CPMSeries.SetEnabled(true);
            else
                MainPRMGraph.CPMSeries.SetEnabled(false);

            if (MForm.GlobalProps.GetPRMGraphShow10Minute())
                MainPRMGraph.Avg10Series.SetEnabled(true);
            else
                MainPRMGraph.Avg10Series.SetEnabled(false);

            if (MForm.GlobalProps.GetPRMGraphShow1Hour())
                MainPRMGraph.Avg1HrSeries.SetEnabled(true);
            else
                MainPRMGraph.Avg1HrSeries.SetEnabled(false);

            if (!MainPRMGraph.CPMSeries.GetEnabled() && !MainPRMGraph.Avg10Series.GetEnabled() && !MainPRMGraph.Avg1HrSeries.GetEnabled())
                {
                MainPRMGraph.CPMSeries.SetEnabled(true);
                MForm.GlobalProps.SetPRMGraphShow1Minute(true);
                }

            SetFooter();
            }
        #endregion
        #region Printing
        /// <summary>
        /// Captures the graph panel into PrintScreenImage before printing, because the PrintPage
        /// handler draws that stored image rather than the live panel. The page is forced to
        /// landscape.
        /// </summary>
        private void PrintButton_Click(object sender, EventArgs e)
            {
            PrintDocument1.DocumentName = "PRM Data Log Graph";

            if (DialogResult.Cancel == PrintDialog1.ShowDialog())
                return;

            GraphPanel.Invalidate();
            this.BringToFront();
            this.Update();

            using (Graphics g = GraphPanel.CreateGraphics())
                {
                Size gSize = GraphPanel.Size;

                PrintScreenImage = new Bitmap(gSize.Width, gSize.Height, g);

                Rectangle gRect = new Rectangle(0, 0, gSize.Width, gSize.Height);
                GraphPanel.DrawToBitmap(PrintScreenImage, gRect);
                }

            PrintDocument1.DefaultPageSettings.Landscape = true;
            PrintDocument1.Print();
            }

        /// <summary>
        /// Draws the captured graph stretched to the page bounds minus 100 units on every side,
        /// which is one inch, since page bounds are in hundredths of an inch. HasMorePages is never
        /// set, so only one page prints. The image is disposed afterwards, so each print needs a
        /// new capture.
        /// </summary>
        private void PrintDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
            {
            if (this.IsDisposed)
                return;
            if (PrintScreenImage == null)
                return;

            Rectangle RectFrame = PrintDocument1.DefaultPageSettings.Bounds;

            RectFrame.X += 100;
            RectFrame.Y += 100;
            RectFrame.Width -= 200;
            RectFrame.Height -= 200;

            try
                {
                // A drawing failure is ignored, so the image is still released below.
                e.Graphics.DrawImage(PrintScreenImage, RectFrame);
                }
            catch(Exception)
                {
                }

            PrintScreenImage.Dispose();
            PrintScreenImage = null;
            }
        #endregion

        #region Menu
        /// <summary>
        /// Each menu item forwards to its toolbar button's handler, so the menu and toolbar always
        /// act the same way.
        /// </summary>
        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
            {
            AHelpButton_Click(sender, e);
            }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
            {
            CloseButton_Click(sender, e);
            }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
            {
            PrintButton_Click(sender, e);
            }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
            {
            OptionsButton_Click(sender, e);
            }

        private void clearDataToolStripMenuItem_Click(object sender, EventArgs e)
            {
            ClearDataButton_Click(sender, e);
            }

        private void loadFromFileToolStripMenuItem_Click(object sender, EventArgs e)
            {
            LoadFromFileButton_Click(sender, e);
            }

        private void saveGraphToolStripMenuItem_Click(object sender, EventArgs e)
            {
            SaveGraphButton_Click(sender, e);
            }

        private void saveFileToolStripMenuItem_Click(object sender, EventArgs e)
            {
            SaveButton_Click(sender, e);
            }

        private void viewSpreadsheetToolStripMenuItem_Click_1(object sender, EventArgs e)
            {
            SpreadSheetButton_Click(sender, e);
            }
        #endregion

        /// <summary>
        /// Loads PRMLogDataExample.txt from the application folder and, if that works, fills the
        /// footer with sample location, altitude and criteria. The new footer overrides the one
        /// ReadFromDataFile set.
        /// </summary>
        internal void ShowDemoData()
            {
            string FileName = Application.StartupPath + "\\PRMLogDataExample.txt";

            if (!File.Exists(FileName))
                {
                string Msg = "The example file was not found at:\r\n:" + FileName;
                MessageBox.Show(Msg, "GeigerGraph", MessageBoxButtons.OK);
                return;
                }

            if (!ReadFromDataFile(FileName))
                {
                return;
                }

            MForm.GlobalProps.SetPRMLocation("Any Town, USA");
            MForm.GlobalProps.SetPRMAltitude("1234");
            MForm.GlobalProps.SetPRMOtherCriteria("Example other criteria");
            SetFooter();

            GraphPanel.Invalidate();
            }
        }
    }
