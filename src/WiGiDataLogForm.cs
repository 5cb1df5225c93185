/*
 * Collects Wi-Gi log records into a growing array and shows them as a three-series graph
 * (per-record CPM, 10-record average, 60-record average) in a window with a status text box.
 * Records come in one at a time through AddWiGiDataRec, which fills in the two averages from the
 * records already stored. FinishDataLog then rebuilds the graph series from the array, shows the
 * form and auto-saves a timestamped data file. ReadFromDataFile does the same from a tab-separated
 * file written by SaveDataFile. Closing only hides the form, so its array, graph object and
 * spreadsheet form are reused until FreeEverything is called.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace TelvoTor
{
    public partial class WiGiDataLogForm : Form
    {
        /// <summary>
        /// Owner form; supplies GlobalProps settings, the data directory, shutdown state and the
        /// GCounterForm that talks to the Wi-Gi.
        /// </summary>
        MainForm MForm;
        /// <summary>
        /// Holds the three series (CPMSeries, Avg10Series, Avg1HrSeries) and the footer text drawn
        /// on GraphPanel; null after FreeEverything, which the paint handler and UpdateGraphOptions
        /// check for.
        /// </summary>
        WiGiDataLogGraph WiGiLogGraph;
        ECTime LastDataReceivedTime;
        /// <summary>
        /// Record store; only indexes 0 to WiGiDataArrayLast - 1 are current data, and slots past
        /// that may still hold records from before a clear.
        /// </summary>
        WiGiDataRec[] WiGiDataArray;
        /// <summary>
        /// Count of current records and the index where the next record goes; AddWiGiDataRec keeps
        /// it below WiGiDataArray.Length - 1.
        /// </summary>
        int WiGiDataArrayLast;
        WiGiSpreadsheetForm WiGiSSheetForm;
        /// <summary>
        /// Snapshot of GraphPanel taken by PrintButton_Click and consumed and disposed by
        /// PrintDocument1_PrintPage.
        /// </summary>
        Bitmap PrintScreenImage;
        /// <summary>
        /// Makes the first Shown event the only one that sends a log request; later shows after a
        /// hide do not.
        /// </summary>
        bool FormShownOnce;

        //private constructor
        private WiGiDataLogForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The graph object must exist before ClearFooter and UpdateGraphOptions run below, since
        /// both call into it.
        /// </summary>
        internal WiGiDataLogForm(MainForm UseForm)
            : this()
        {
            MForm = UseForm;

            WiGiLogGraph = new WiGiDataLogGraph(MForm);

            LastDataReceivedTime = new ECTime();

            WiGiSSheetForm = new WiGiSpreadsheetForm(MForm);

            try
            {
                // If this allocation throws, WiGiDataArray stays null and AddWiGiDataRec tries
                // again with a 16384-slot array on the first record.
                WiGiDataArray = new WiGiDataRec[44640];  
            }
            catch (Exception ex)
            {
                WiGiDataArrayLast = 0;
                MessageBox.Show("Error: Not enough memory for the WiGi data arrays.\r\n" + ex.Message,
                            "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Location, altitude and other criteria start empty for each new form; the person
            // logging is kept, so SetFooter still shows it.
            MForm.GlobalProps.SetWiGiLocation("");
            MForm.GlobalProps.SetWiGiAltitude("");
            MForm.GlobalProps.SetWiGiOtherCriteria("");
            ClearFooter();

            SetupToolTips();

            // Applies the saved series visibility and builds the first footer from GlobalProps.
            UpdateGraphOptions();     
        }

        /// <summary>
        /// Releases the spreadsheet form and graph resources; afterwards painting and option
        /// updates return early because WiGiLogGraph is null.
        /// </summary>
        internal void FreeEverything()
        {
            if (WiGiSSheetForm != null)
            {
                WiGiSSheetForm.Dispose();
                WiGiSSheetForm = null;
            }

            if (WiGiLogGraph != null)
            {
                WiGiLogGraph.FreeEverything();
                WiGiLogGraph = null;
            }
        }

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

        /// <summary>
        /// Returns false only when memory for the array cannot be found; otherwise stores the
        /// record and returns true.
        /// </summary>
        internal bool AddWiGiDataRec(WiGiDataRec Rec)
        {
            if (WiGiDataArray == null)
            {
                WiGiDataArrayLast = 0;
                try
                {
                    WiGiDataArray = new WiGiDataRec[16384];
                }
                catch (Exception ex)
                {
                    WiGiDataArrayLast = 0;
                    MessageBox.Show("Not enough memory for the Wi-Gi data arrays.\r\n" + ex.Message,
                                "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Both averages are taken over the records already stored, before Rec is added, so the
            // new record is not part of its own averages.
            Rec.Avg10Min = CalculateAvg10Min();
            Rec.Avg1Hr = CalculateAvg1Hr();

            // A negative average means no earlier record in the window had CPM above zero, so the
            // record's own CPM is used instead.
            if(Rec.Avg10Min<0)
                Rec.Avg10Min = Rec.CPM;
            if(Rec.Avg1Hr<0)
                Rec.Avg1Hr = Rec.CPM;

            WiGiDataArray[WiGiDataArrayLast] = Rec;
            ++WiGiDataArrayLast;
            // Grows by 16384 as soon as only one free slot is left; for example a 44640-slot array
            // grows to 61024 when the count reaches 44639. This keeps WiGiDataArrayLast a valid
            // index for the average calculations.
            if ((WiGiDataArrayLast + 1) >= WiGiDataArray.Length)
            {
                try
                {
                    Array.Resize(ref WiGiDataArray, WiGiDataArray.Length + 16384);
                }
                catch (Exception ex)
                {
                    // On a failed resize the count goes back to zero, so later records are written
                    // from the start of the array.
                    WiGiDataArrayLast = 0;
                    ShowStatus("Not enough memory to resize the Wi-Gi data arrays.");
                    ShowStatus(ex.Message);
                    return false;
                }
            }

            // Marks when the last record arrived.
            LastDataReceivedTime.SetToNow();

            ShowStatus("Adding log data record " + WiGiDataArrayLast.ToString("N0") + ".");

            return true;
        }

        /// <summary>
        /// Cancelling the close and hiding keeps this instance and its data alive for the next time
        /// it is shown; any pending print snapshot is released.
        /// </summary>
        private void WiGiDataLogForm_FormClosing(object sender, FormClosingEventArgs e) 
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
        /// Turns the collected records into graph series, shows the form and saves the data; does
        /// nothing while the program is shutting down.
        /// </summary>
        internal void FinishDataLog()
        {
            if (MForm.GetShuttingDown())
                return;

            // With no records the user is sent to the Wi-Gi settings screen to turn logging on,
            // and the graph form is hidden.
            if (WiGiDataArrayLast == 0)
            {
                string MSG =
                    "There is no log data yet. " +
                    "On the next screen you can turn on data logging.";
                MessageBox.Show(MSG, "GeigerGraph", MessageBoxButtons.OK);
                Hide();
                MForm.ShowwiGiSettings();
                return;
            }

            ShowStatus(" ");
            ShowStatus("Processing Wi-Gi Data...");

            // The series are rebuilt from scratch so calling this again does not duplicate points.
            WiGiLogGraph.ClearAllSeries();
            ECTime TempET = new ECTime();
            for (int i = 0; i < WiGiDataArrayLast; ++i)
            {
                WiGiDataRec WiGiRec = WiGiDataArray[i];
                TempET.SetFromIndex(WiGiRec.DateTimeIndex);
                // Holds the value from GetTotalMilliseconds for the record's time index; the same
                // value becomes the time coordinate of all three points.
                ulong MinSinceStart = (ulong)TempET.GetTotalMilliseconds();

                GraphPoint GPoint;

                GPoint = new GraphPoint();
                GPoint.TimeIndex = WiGiRec.DateTimeIndex;
                GPoint.TimeMillisec = MinSinceStart;
                GPoint.CPM = WiGiRec.CPM;
                WiGiLogGraph.CPMSeries.AddGPointRec(GPoint);

                GPoint = new GraphPoint();
                GPoint.TimeIndex = WiGiRec.DateTimeIndex;
                GPoint.TimeMillisec = MinSinceStart;
                GPoint.CPM = WiGiRec.Avg10Min;
                WiGiLogGraph.Avg10Series.AddGPointRec(GPoint);

                GPoint = new GraphPoint();
                GPoint.TimeIndex = WiGiRec.DateTimeIndex;
                GPoint.TimeMillisec = MinSinceStart;
                GPoint.CPM = WiGiRec.Avg1Hr;
                WiGiLogGraph.Avg1HrSeries.AddGPointRec(GPoint);
            }

            Show();
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            BringToFront();

            // Hiding the status panel gives the graph the space it was using.
            LowerPanel.Visible = false;
            GraphPanel.Invalidate();

            // Opening the options dialog here also auto-saves the graph image, because
            // ShowGraphOptionsForm always saves after the dialog closes.
            OptionsButton_Click(null, null);          

            SaveDataFileWithDateTime();

            GraphPanel.Invalidate();
        }

        /// <summary>
        /// A single space is used as the cleared footer.
        /// </summary>
        private void ClearFooter()
        {
            WiGiLogGraph.SetFooter(" ");
        }

        /// <summary>
        /// Footer is the four GlobalProps values joined with "; ", so empty values still leave
        /// their separators, as in "Name; ; ; ".
        /// </summary>
        private void SetFooter()
        {

            ECTime ET = new ECTime();
            ET.SetToNow();

            string FooterStr;
            FooterStr =
                MForm.GlobalProps.GetWiGiPersonLogging() + "; " +
                MForm.GlobalProps.GetWiGiLocation() + "; " +
                MForm.GlobalProps.GetWiGiAltitude() + "; " +
                MForm.GlobalProps.GetWiGiOtherCriteria();

            WiGiLogGraph.SetFooter(FooterStr);
        }

        /// <summary>
        /// Averages CPM over the 10 slots before WiGiDataArrayLast, counting only slots with CPM
        /// above zero, with integer division. For CPM values 20, 0, 30 and the rest zero, the sum
        /// is 50 over a count of 2, giving 25. Returns -1 when no slot has CPM above zero.
        /// </summary>
        private int CalculateAvg10Min()
        {
            int OutVal = 0;
            int Count = 0;

            int Index = WiGiDataArrayLast - 10;
            // With fewer than 10 records the start index wraps to the end of the array, so the
            // window also reads slots past the current data.
            if (Index < 0)
                Index += WiGiDataArray.Length;

            for (int i = 0; i < 10; ++i)
            {
                WiGiDataRec TempRec = WiGiDataArray[Index];
                if (TempRec.CPM > 0)
                {
                    OutVal += TempRec.CPM;
                    ++Count;
                }

                ++Index;
                if (Index >= WiGiDataArray.Length)
                    Index = 0;
            }

            if (Count == 0)
                return -1;
            else
                return OutVal / Count;
        }

        /// <summary>
        /// Same method as CalculateAvg10Min over 60 slots; for example 60 slots all at CPM 12 give
        /// 720 / 60 = 12, and none above zero gives -1.
        /// </summary>
        private int CalculateAvg1Hr()
        {
            int OutVal = 0;
            int Count = 0;

            int Index = WiGiDataArrayLast - 60;
            if (Index < 0)
                Index += WiGiDataArray.Length;

            for (int i = 0; i < 60; ++i)
            {
                WiGiDataRec TempRec = WiGiDataArray[Index];
                if (TempRec.CPM > 0)
                {
                    OutVal += TempRec.CPM;
                    ++Count;
                }

                ++Index;
                if (Index >= WiGiDataArray.Length)
                    Index = 0;
            }

            if (Count == 0)
                return -1;
            else
                return OutVal / Count;
        }

        /// <summary>
        /// Appends a line to the status box; ignored during shutdown.
        /// </summary>
        internal void ShowStatus(string Status)
        {
            if (MForm.GetShuttingDown())
                return;
           
            //Prevent the textbox from using too much memory
            if (MainTextBox.Text.Length > 800000)
                MainTextBox.Text = "";
            
            MainTextBox.AppendText(Status + "\r\n");
        }

        /// <summary>
        /// Draws the graph into an off-screen bitmap and then copies that to the panel in one
        /// DrawImage call. Skips drawing when the panel is hidden, the graph is freed, or either
        /// side is under 10 pixels.
        /// </summary>
        private void GraphPanel_Paint(object sender, PaintEventArgs e)
        {
            if (MForm.GetShuttingDown())
                return;

            if (!GraphPanel.Visible)
                return;

            if (WiGiLogGraph == null)
                return;

            Size GSize = GraphPanel.Size;
            if (GSize.Width < 10)
                return;
            if (GSize.Height < 10)
                return;

            using (Graphics g = GraphPanel.CreateGraphics())
            {
                if (g == null)
                    return;

                // The bitmap is created to match the panel's Graphics, so its resolution follows
                // the screen.
                using (Bitmap TempGraphImage = new Bitmap(GSize.Width, GSize.Height, g))
                {
                    if (TempGraphImage == null)
                        return;

                    using (Graphics dGr = Graphics.FromImage(TempGraphImage))
                    {
                        if (dGr == null)
                            return;

                        WiGiLogGraph.Draw(GSize.Width, GSize.Height, dGr);

                        e.Graphics.DrawImage(TempGraphImage, 0, 0);
                    }
                }
            }
        }

        private void AHelpButton_Click(object sender, EventArgs e)
        {
            string Msg;
            Msg = "Use this Wi-Gi Graph screen to upload historically logged data to the program for viewing in " +
                         "both Graph and Spreadsheet form. Once the data is uploaded, be sure to customize your log according to the Person, Location, Altitude, and any relevant Other Criteria.\r\n\r\n" +
                         "You may save the Graph and Spreadsheet with a custom name, but in any case, the program will auto save them so that you always have a historical record. You can view that log at any later time by selecting File/Load Data from File, or choosing the corresponding speed button.\r\n\r\n" +
                         "Note that when later returning to the Graph Wi-Gi screen, it shows the Graph of the last log that you uploaded, so if you have new data to upload, first choose the File/Clear Graph menu or the speed button. Be sure to customize the new upload with any differing values for Location, Altitude, and Other Criteria.";
            MessageBox.Show(Msg, "GeigerGraph", MessageBoxButtons.OK);
        }

        /// <summary>
        /// A resize alone may not repaint the whole panel, so it is invalidated to redraw the graph
        /// at the new size.
        /// </summary>
        private void WiGiDataLogForm_Resize(object sender, EventArgs e)
        {
            GraphPanel.Invalidate();

        }

        /// <summary>
        /// Recreates the spreadsheet form if it was freed or disposed, then passes it the current
        /// array and count before showing it.
        /// </summary>
        private void ShowSSheetForm()
        {
            if (WiGiSSheetForm == null)
            {
                WiGiSSheetForm = new WiGiSpreadsheetForm(MForm);
            }

            if (WiGiSSheetForm.IsDisposed)
            {
                WiGiSSheetForm = new WiGiSpreadsheetForm(MForm);
            }

            WiGiSSheetForm.UpdateWiGiData(WiGiDataArray, WiGiDataArrayLast);
            WiGiSSheetForm.Show();
            if (WiGiSSheetForm.WindowState == FormWindowState.Minimized)
                WiGiSSheetForm.WindowState = FormWindowState.Normal;
            WiGiSSheetForm.BringToFront();
        }

        private void SpreadSheetButton_Click(object sender, EventArgs e)
        {
            ShowSSheetForm();
        }

        /// <summary>
        /// Saves the records as text to a path the user picks; a cancelled dialog only repaints the
        /// graph.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog1.Filter = "Text Files (*.txt)|*.txt";
            SaveFileDialog1.RestoreDirectory = false;
            SaveFileDialog1.InitialDirectory = MForm.GetMainDataDirectoryFixed() + "MyData\\GraphWiGiData\\";
            SaveFileDialog1.AddExtension = true;
            SaveFileDialog1.Title = "GeigerGraph";
            string TempStr = "WiGiLogData.txt";
            SaveFileDialog1.FileName = TempStr;
            if (SaveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                GraphPanel.Invalidate();
                return;
            }
            GraphPanel.Invalidate();
            TempStr = SaveFileDialog1.FileName;

            if (!SaveDataFile(TempStr))
                MessageBox.Show("Error: Can not save the data file.\r\n" + TempStr,
                    "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Saves a JPEG of the graph to a path the user picks. Invalidate and Update repaint the
        /// panel after the dialog covered it.
        /// </summary>
        private void SaveGraphButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog1.Filter = "JPEG Image Files (*.jpg)|*.jpg";
            SaveFileDialog1.RestoreDirectory = false;
            SaveFileDialog1.InitialDirectory = MForm.GetMainDataDirectoryFixed() + "MyData\\GraphWiGi\\Graphs";
            SaveFileDialog1.AddExtension = true;
            SaveFileDialog1.Title = "GeigerGraph";
            SaveFileDialog1.FileName = "WiGiGraph.jpg";
            if (SaveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                GraphPanel.Invalidate();
                this.Update();
                return;
            }
            GraphPanel.Invalidate();
            this.Update();
            string xFileName = SaveFileDialog1.FileName;
            if (SaveGraphToFile(xFileName, true))
            {
                MessageBox.Show("The graph image has been saved to:\r\n" + xFileName, "GeigerGraph", MessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// Captures GraphPanel with DrawToBitmap and saves it as JPEG. Returns false if the panel
        /// is under 10 pixels or the save fails; the error message is shown only when ShowError is
        /// true.
        /// </summary>
        private bool SaveGraphToFile(string FileName, bool ShowError)
        {
            using (Graphics g = GraphPanel.CreateGraphics())
            {
                if (g == null)
                    return false;

                Size GSize = GraphPanel.Size;


                if (GSize.Width < 10)
                    return false;
                if (GSize.Height < 10)
                    return false;

                Bitmap TempGraphImage = new Bitmap(GSize.Width, GSize.Height, g);
                try
                {
                    if (TempGraphImage == null)
                        return false;

                    Rectangle rect = new Rectangle(0, 0, GSize.Width, GSize.Height);
                    GraphPanel.DrawToBitmap(TempGraphImage, rect);
               
                    try
                    {
                        // Backslashes in the path become the platform's directory separator before
                        // saving.
                        TempGraphImage.Save(FileName.Replace('\\', System.IO.Path.DirectorySeparatorChar),System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    catch (Exception ex)
                    {
                        if (ShowError)
                            MessageBox.Show("Error: Can not save the image file." +
                                "\r\n" + FileName + "\r\n" + ex.Message,
                                "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                finally
                {
                    if (TempGraphImage != null)
                        TempGraphImage.Dispose();
                }
            }

            return true;
        }

        /// <summary>
        /// Lets the user pick any file in the Wi-Gi data folder and replaces the current data with
        /// its contents.
        /// </summary>
        private void LoadFromFileButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog1.Title = " ";

            OpenFileDialog1.InitialDirectory = MForm.GetMainDataDirectoryFixed() + "MyData\\GraphWiGiData\\";
            OpenFileDialog1.FileName = "";
            OpenFileDialog1.Filter = "All files (*.*)|*.*";

            OpenFileDialog1.RestoreDirectory = false;
            if (OpenFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string FileN = OpenFileDialog1.FileName;
            if (!File.Exists(FileN))
            {
                MessageBox.Show("The file was not found:\r\n:" + FileN,
                    "GeigerGraph", MessageBoxButtons.OK);
                return;
            }

            ReadFromDataFile(FileN);       
        }

        /// <summary>
        /// Resets everything for a new upload: the location settings, the status text, the records,
        /// the graph, the footer and the spreadsheet grid. Does nothing in demo mode.
        /// </summary>
        private void ClearDataButton_Click(object sender, EventArgs e)
        {
            if (MForm.CheckIsInDemoMode())
                return;

            MForm.GlobalProps.SetWiGiLocation("");
            MForm.GlobalProps.SetWiGiAltitude("");
            MForm.GlobalProps.SetWiGiOtherCriteria("");

            LowerPanel.Visible = true;
            MainTextBox.Text = "";
            ClearData();
            ClearFooter();

            if (WiGiSSheetForm != null)
            {
                if (WiGiSSheetForm.IsDisposed == false)
                    WiGiSSheetForm.ClearGrid();
            }

            GraphPanel.Invalidate();
        }

        /// <summary>
        /// Only the count is reset; the array keeps its size and old contents, and the graph
        /// returns to its startup state.
        /// </summary>
        private void ClearData()
        {
            WiGiDataArrayLast = 0;

            WiGiLogGraph.ResetToStartup();
        }

        /// <summary>
        /// Writes one line per record as CPM, 10-record average, 1-hour average and time index,
        /// separated by tabs, for example "25\t24\t23\t" followed by the index. ReadFromDataFile
        /// reads this layout back. With no records it writes nothing and returns true; returns
        /// false if the form is disposed or writing fails.
        /// </summary>
        internal bool SaveDataFile(string FileName)
        {
            if (this.IsDisposed)
                return false;
            if (WiGiDataArrayLast == 0)
                return true;

            try
            {
                //write the file
                using (StreamWriter SWriter = new StreamWriter(FileName))
                {

                    for (int i = 0; i < WiGiDataArrayLast; ++i)
                    {
                        WiGiDataRec WiGiRec = WiGiDataArray[i];

                        ECTime TempET = new ECTime(WiGiRec.DateTimeIndex);

                        string InStr;
                        InStr = WiGiRec.CPM.ToString() + "\t" +
                            WiGiRec.Avg10Min.ToString() + "\t" +
                            WiGiRec.Avg1Hr.ToString() + "\t" +
                            WiGiRec.DateTimeIndex;

                        SWriter.WriteLine(InStr);
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Replaces the current data with the records from a tab-separated file and rebuilds the
        /// graph; returns false if the file is missing, unreadable or a spreadsheet file.
        /// </summary>
        internal bool ReadFromDataFile(string InFile)
        {
            if (!File.Exists(InFile))
            {
                MessageBox.Show("The file was not found:\r\n" + InFile,
                        "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            LowerPanel.Visible = false;

            // Data is cleared before parsing, so it also stays cleared if the file is then
            // rejected or fails to read.
            ClearData();

            char[] delimiters = { '\t' };
            ECTime TempET = new ECTime();

            try
            {
                using (StreamReader SReader = new StreamReader(InFile))
                {
                    while (SReader.Peek() >= 0)
                    {
                        string InLine = SReader.ReadLine();
                        // Lines without a tab, or with fewer than four fields, are skipped without
                        // a message.
                        if (InLine.Contains("\t"))
                        {
                            string[] FStrArray = InLine.Split(delimiters);
                            if (FStrArray.Length >= (4))
                            {
                                // A first field containing "Minute" marks a spreadsheet file;
                                // reading stops at that line.
                                if (FStrArray[0].Contains("Minute"))
                                {
                                    MessageBox.Show("This is not a Wi-Gi data log file. It is a Wi-Gi spreadsheet file.",
                                    "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                    return false;
                                }

                                WiGiDataRec WiGiRec = new WiGiDataRec();
                                try
                                {
                                    // Any field that fails to parse skips the whole line through
                                    // continue; the lines before and after it are still loaded.
                                    WiGiRec.CPM = int.Parse(FStrArray[0]);
                                }
                                catch
                                {
                                    continue;
                                }
                                try
                                {
                                    WiGiRec.Avg10Min = int.Parse(FStrArray[1]);
                                }
                                catch
                                {
                                    continue;
                                }
                                try
                                {
                                    WiGiRec.Avg1Hr = int.Parse(FStrArray[2]);
                                }
                                catch
                                {
                                    continue;
                                }
                                try
                                {
                                    WiGiRec.DateTimeIndex = (ulong)long.Parse(FStrArray[3]);
                                }
                                catch
                                {
                                    continue;
                                }

                                // Each record goes through AddWiGiDataRec, which advances the
                                // count and fills in its averages from the records loaded before
                                // it.
                                AddWiGiDataRec(WiGiRec);

                                TempET.SetFromIndex(WiGiRec.DateTimeIndex);
                                GraphPoint GPoint;

                                GPoint = new GraphPoint();
                                GPoint.TimeIndex = WiGiRec.DateTimeIndex;
                                GPoint.TimeMillisec = (ulong)TempET.GetTotalMilliseconds();
                                GPoint.CPM = WiGiRec.CPM;
                                WiGiLogGraph.CPMSeries.AddGPointRec(GPoint);

                                GPoint = new GraphPoint();
                                GPoint.TimeIndex = WiGiRec.DateTimeIndex;
                                GPoint.TimeMillisec = (ulong)TempET.GetTotalMilliseconds();
                                GPoint.CPM = WiGiRec.Avg10Min;
                                WiGiLogGraph.Avg10Series.AddGPointRec(GPoint);

                                GPoint = new GraphPoint();
                                GPoint.TimeIndex = WiGiRec.DateTimeIndex;
                                GPoint.TimeMillisec = (ulong)TempET.GetTotalMilliseconds();
                                GPoint.CPM = WiGiRec.Avg1Hr;
                                WiGiLogGraph.Avg1HrSeries.AddGPointRec(GPoint);
                            }
                        }
                    }
                }

                // The footer is rebuilt once, after all lines are read.
                SetFooter();

                GraphPanel.Invalidate();

            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + ex.Message,
                    "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Auto-saves the data under a name built from the local year, month, day, hour and minute,
        /// without zero padding (month 3 gives "_3_"). Also saves the spreadsheet when its form is
        /// still open. The spreadsheet name uses only year, month and day, so saves on the same day
        /// get the same path.
        /// </summary>
        internal void SaveDataFileWithDateTime()
        {
            if (this.IsDisposed)
                return;

            ECTime ET = new ECTime();
            ET.SetToNow();
            ECTime ETStart = new ECTime();
            int StartDay = ET.GetLocalDay();
            string TempFN;
            TempFN = MForm.GetMainDataDirectoryFixed() + "MyData\\GraphWiGiData\\WiGiLogData_" +
                ET.GetLocalYear().ToString() + "_" +
                ET.GetLocalMonth().ToString() + "_" +
                StartDay.ToString() + "_" +
                ET.GetLocalHour().ToString() + "_" +
                ET.GetLocalMinute().ToString() + ".txt";

            SaveDataFile(TempFN);

            if (WiGiSSheetForm != null && !WiGiSSheetForm.IsDisposed)
            {
                // The spreadsheet is given the current records first so the saved file matches the
                // data file.
                WiGiSSheetForm.UpdateWiGiData(WiGiDataArray, WiGiDataArrayLast);

                TempFN = MForm.GetMainDataDirectoryFixed() + "MyData\\GraphWiGi\\SpreadSheetData\\WiGiSSheet_" +
                    ET.GetLocalYear().ToString() + "_" +
                    ET.GetLocalMonth().ToString() + "_" +
                    StartDay.ToString() + ".txt";
                WiGiSSheetForm.SaveToFile(TempFN,false);
            }
        }

        private void OptionsButton_Click(object sender, EventArgs e)
        {
            ShowGraphOptionsForm();
        }

        /// <summary>
        /// Settings are applied only when the dialog returns OK, but the graph image is saved to
        /// the fixed WiGiGraph.jpg path either way.
        /// </summary>
        private void ShowGraphOptionsForm()
        {
            using (WiGiGraphOptionsForm NGOF = new WiGiGraphOptionsForm(MForm))
            {
                if (DialogResult.OK == NGOF.ShowDialog())
                {
                    UpdateGraphOptions();
                }
            }
            GraphPanel.Invalidate();

            //Auto save graph
            this.Update();
            string FileN = MForm.GetMainDataDirectoryFixed() + "MyData\\GraphWiGi\\Graphs\\WiGiGraph.jpg";
            SaveGraphToFile(FileN, false);
        }

        /// <summary>
        /// Copies the three visibility flags from GlobalProps to the series and refreshes the
        /// footer.
        /// </summary>
        internal void UpdateGraphOptions()
        {
            if (WiGiLogGraph == null)
                return;

            if (MForm.GlobalProps.GetWiGiGraphShow1Minute())
                WiGiLogGraph.CPMSeries.SetEnabled(true);
            else
                WiGiLogGraph.CPMSeries.SetEnabled(false);

            if (MForm.GlobalProps.GetWiGiGraphShow10Minute())
                WiGiLogGraph.Avg10Series.SetEnabled(true);
            else
                WiGiLogGraph.Avg10Series.SetEnabled(false);

            if (MForm.GlobalProps.GetWiGiGraphShow1Hour())
                WiGiLogGraph.Avg1HrSeries.SetEnabled(true);
            else
                WiGiLogGraph.Avg1HrSeries.SetEnabled(false);

            // At least one series always stays visible. If all three are off, the per-record
            // series is turned on and the setting is saved that way.
            if (WiGiLogGraph.CPMSeries.GetEnabled() == false &&
                WiGiLogGraph.Avg10Series.GetEnabled() == false &&
                WiGiLogGraph.Avg1HrSeries.GetEnabled() == false)
            {
                //If no part of the graph was chosen then default to showing the 1 minute graph
                WiGiLogGraph.CPMSeries.SetEnabled(true);
                MForm.GlobalProps.SetWiGiGraphShow1Minute(true);
            }

            SetFooter();
        }

        /// <summary>
        /// Takes a snapshot of the panel into PrintScreenImage and prints it on one landscape page.
        /// Cancelling the print dialog returns before any snapshot is made.
        /// </summary>
        private void PrintButton_Click(object sender, EventArgs e)
        {
            PrintDocument1.DocumentName = "Wi-Gi Data Log Graph";
            if (DialogResult.Cancel == PrintDialog1.ShowDialog())
                return;

            // The panel is repainted and brought forward first, so the capture does not include
            // parts of the print dialog.
            GraphPanel.Invalidate();
            BringToFront();
            Update();

            using (Graphics g = GraphPanel.CreateGraphics())
            {
                Size GSize = GraphPanel.Size;
                PrintScreenImage = new Bitmap(GSize.Width, GSize.Height, g);
                Rectangle rect = new Rectangle(0, 0, GSize.Width, GSize.Height);
                GraphPanel.DrawToBitmap(PrintScreenImage, rect);
            }

            PrintDocument1.DefaultPageSettings.Landscape = true;
            PrintDocument1.Print();
        }

        /// <summary>
        /// Draws the snapshot inside page bounds inset by 100 units on each side; these bounds are
        /// in hundredths of an inch, so the margin is one inch. Drawing errors are ignored, and the
        /// snapshot is always disposed afterwards.
        /// </summary>
        private void PrintDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (this.IsDisposed)
                return;

            if (PrintScreenImage == null)
                return;

            Rectangle rect = PrintDocument1.DefaultPageSettings.Bounds;

            rect.X += 100;
            rect.Y += 100;
            rect.Width -= 200;
            rect.Height -= 200;

            try
            {
                e.Graphics.DrawImage(PrintScreenImage, rect);
            }
            catch (Exception)
            {
            }

            PrintScreenImage.Dispose();
            PrintScreenImage = null;
        }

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

        private void viewSpreadsheetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SpreadSheetButton_Click(sender, e);
        }

        /// <summary>
        /// Asks the Wi-Gi through the counter form to send its log; the records then arrive through
        /// AddWiGiDataRec.
        /// </summary>
        internal void SendLogRequestMessage()
        {
            ShowStatus("Sending log request.");
            MForm.GCounterForm.SendWiGiDataLogRequest();
        }

        /// <summary>
        /// Because closing only hides the form, this request is made once for the life of the form.
        /// </summary>
        private void WiGiDataLogForm_Shown(object sender, EventArgs e)
        {
            if(FormShownOnce==false)
            {
                FormShownOnce = true;
                SendLogRequestMessage();
            }
        }

        /// <summary>
        /// Shows the status panel and resets the record count before requesting a fresh log, so the
        /// incoming records replace the old ones.
        /// </summary>
        private void ReloadDataFromWiGi()
        {
            LowerPanel.Visible = true;
            GraphPanel.Invalidate();

            MForm.CheckEvents();
            WiGiDataArrayLast = 0;

            SendLogRequestMessage();
        }

        private void reloadDataFromWiGiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ReloadDataFromWiGi();
        }

        /// <summary>
        /// Sends the start-logging command only when the counter form reports the Wi-Gi as running.
        /// </summary>
        private void startLoggingDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MForm.GCounterForm.WiGiIsRunning() == false)
            {
                MessageBox.Show("The Wi-Gi is not connected and running now.",
                        "GeigerGraph", MessageBoxButtons.OK);
                return;
            }

            MForm.GCounterForm.SendStartStopLogMessage(true);
        }

        /// <summary>
        /// Sends the stop-logging command only when the counter form reports the Wi-Gi as running.
        /// </summary>
        private void stopLoggingDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MForm.GCounterForm.WiGiIsRunning() == false)
            {
                MessageBox.Show("The Wi-Gi is not connected and running now.",
                        "GeigerGraph", MessageBoxButtons.OK);
                return;
            }

            MForm.GCounterForm.SendStartStopLogMessage(false);
        }

        /// <summary>
        /// Opens the Wi-Gi settings screen unless the program is shutting down.
        /// </summary>
        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MForm.GetShuttingDown())
                return;

            MForm.ShowwiGiSettings();
        }
    }
}
