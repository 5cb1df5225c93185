/*
 * Displays one station's hourly radiation history as three graph lines (minimum, maximum and
 * average counts per minute) and lets the user narrow, inspect, print and save them.
 * FillGraphSeries copies the station's hourly records, in sort-index order, into the
 * HistoryStationGraph series, skipping those outside the optional begin and end time indexes.
 * DrawToGraphBitmap then renders that graph at the graph panel's size into a bitmap shown by the
 * picture box. Mouse events find the nearest maximum point, and the context-menu items use its
 * time index to set bounds or request a daily file. Closing only hides the form, and
 * FreeEverything releases its bitmaps and stops further drawing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


namespace TelvoTor
{
    public partial class HistoryStationGraphForm : Form
    {
        MainForm MForm = null;
        CysaNiaStation Station = null;
        HistoryStationGraph SGraph = null;
        /// <summary>
        /// Created by PrintGraphButton_Click as a capture of the whole form;
        /// GraphPrintDocument_PrintPage draws it, then disposes it and sets it back to null.
        /// </summary>
        Bitmap PrintGraphImage = null;
        /// <summary>
        /// Sized to the main screen rather than the panel, so one bitmap holds the graph at any
        /// panel size up to that; draws use only the panel-sized part.
        /// </summary>
        Bitmap GraphBitmap = null;
        /// <summary>
        /// Set true only as the last step of the public constructor and false by FreeEverything;
        /// DrawToGraphBitmap does nothing while it is false, so resize events raised before setup
        /// or after teardown never draw.
        /// </summary>
        bool IsEnabled = false;

        /// <summary>
        /// Time index of the nearest maximum point at the last mouse-down that landed on a point
        /// with CPM of 1 or more; stays 0 until then.
        /// </summary>
        ulong SelectedDateIndex = 0;
        /// <summary>
        /// A value of 0 means no bound on that side; FillGraphSeries applies each bound only when
        /// it is above 0.
        /// </summary>
        ulong BeginDateIndex = 0;
        ulong EndDateIndex = 0;

        /// <summary>
        /// Updated on every move and press over the graph; only the X value is used for the
        /// nearest-point lookup.
        /// </summary>
        int LastMouseX = -1;
        int LastMouseY = -1;

        /// <summary>
        /// Leaves Station and SGraph null and IsEnabled false, so DrawToGraphBitmap returns early
        /// on such an instance.
        /// </summary>
        private HistoryStationGraphForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: MForm must be set before the screen-sized bitmap is made, and Station
        /// before the title and footer are built; IsEnabled is set last so drawing starts only once
        /// everything exists.
        /// </summary>
        internal HistoryStationGraphForm(MainForm UseForm, CysaNiaStation UseStation)
        {
            InitializeComponent();
            
            MForm = UseForm;

            GraphBitmap = new Bitmap(MForm.GetMainScreenWidth(), MForm.GetMainScreenHeight());
            GraphPictureBox.Image = GraphBitmap;

            Station = UseStation;
            SGraph = new HistoryStationGraph(MForm);
            SGraph.SetMainTitle(Station.GetStationName() + " Radiation Counts");
            this.Text = "Historical Graph for " + Station.GetStationName();
            SGraph.SetFooter(GetFooterText());

            SetupToolTips();

            IsEnabled = true;
        }

        /// <summary>
        /// Builds a single footer line from the station's identification fields; altitude is shown
        /// in meters or feet per the global distance setting, and the result is capped at 150
        /// characters.
        /// </summary>
        private string GetFooterText()
        {
            string ModelLine = Station.GetGeigerModel();
            string IDLine = Station.GetPersonMonitoring();
            string EquipLine = Station.GetOtherCriteria();

            string StationName = Station.GetStationName();
            string SCity = Station.GetCity();
            string SState = Station.GetState();
            string SCountry = Station.GetCountry();
            string REnvironment = Station.GetRNEnvironment();
            double Alt = Station.GetAltitude();
            // Converts meters to feet; for example 100 m becomes 328.08, rounds to 328 and shows
            // as "328 feet; ".
            if (false == MForm.GlobalProps.GetDistanceIsMetric())
                Alt *= 3.280839895013123;
            int iAlt = (int)Math.Round(Alt);
            string AltS = iAlt.ToString("N0");
            if (true == MForm.GlobalProps.GetDistanceIsMetric())
                AltS += " meters; ";
            else
                AltS += " feet; ";

            string Info = null;
            Info =
                "ID: " + IDLine + "; " +
                SCity + ", " + SState + ", " + SCountry + "; " +
                AltS + ModelLine + "; " +
                REnvironment + "; " +
                EquipLine;

            // Only at subscription level 10 or more is the station name included in the footer.
            if (10 <= MForm.GetSubscriptionLevel())
            {
                Info =
                "ID: " + IDLine + "; " +
                StationName + "; " +
                SCity + ", " + SState + ", " + SCountry + "; " +
                AltS + ModelLine + "; " +
                REnvironment + "; " +
                EquipLine;
            }

            // Each empty field leaves "; ;" behind, e.g. "feet; ; Env" becomes "feet; Env"; each
            // pass shrinks a run of empties by one, so only a few consecutive empty fields are
            // fully collapsed.
            Info = Info.Replace("; ;", ";");
            Info = Info.Replace("; ;", ";");
            Info = Info.Replace("; ;", ";");
            if (Info.Length > 150)
            {
                // Remove(150) keeps the first 150 characters and drops the rest.
                Info = Info.Remove(150);
            }

            return Info;
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// IsEnabled is cleared first so a later resize cannot draw into a disposed bitmap; each
        /// bitmap is nulled after disposal so a second call skips it.
        /// </summary>
        internal void FreeEverything()
        {
            IsEnabled = false;

            if (PrintGraphImage != null)
            {
                PrintGraphImage.Dispose();
                PrintGraphImage = null;
            }

            if (GraphBitmap != null)
            {
                GraphBitmap.Dispose();
                GraphBitmap = null;
            }

            SGraph.FreeEverything();
        }

        /// <summary>
        /// Delays are in milliseconds: tips appear after 1 s, stay 5 s, and reappear after 0.5 s
        /// when moving between controls.
        /// </summary>
        private void SetupToolTips()
        {
            MainToolTip.AutoPopDelay = 5000;
            MainToolTip.InitialDelay = 1000;
            MainToolTip.ReshowDelay = 500;
            MainToolTip.OwnerDraw = false;
            MainToolTip.IsBalloon = true;

            MainToolTip.SetToolTip(RefreshDatesButton, "Refresh Dates (Beg. and End.)");
            MainToolTip.SetToolTip(CloseButton, "Close");
            MainToolTip.SetToolTip(SaveImageButton, "Save Graph Image");

            MainToolTip.SetToolTip(PrintGraphButton, "Print Graph");
            MainToolTip.SetToolTip(ShowSpreadSheetButton, "View the Spreadsheet");
            MainToolTip.SetToolTip(RNHelpButton, "Help");
            MainToolTip.SetToolTip(RemoveHighestPeakButton, "Remove Highest Peak");
        }

        /// <summary>
        /// Cancelling the close keeps this instance alive so it can be shown again with its bounds
        /// and series intact; FreeEverything is the release path instead.
        /// </summary>
        private void HistoryStationGraphForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            this.Hide();
        }

        private void HistoryStationGraphForm_Resize(object sender, EventArgs e)
        {
            // Redraws at the new panel size; this does nothing until IsEnabled is set.
            DrawToGraphBitmap();
        }

        /// <summary>
        /// Prints a capture of the whole form, including menu and toolbar, not just the graph
        /// bitmap; cancelling the print dialog does nothing.
        /// </summary>
        private void PrintGraphButton_Click(object sender, EventArgs e)
        {
            GraphPrintDocument.DocumentName = "Radiation Network Graph";
            if (DialogResult.Cancel == PrintDialog1.ShowDialog())
                return;

            // Redrawing, bringing the form to the front and forcing Update make the on-screen form
            // current before DrawToBitmap captures it.
            DrawToGraphBitmap();
            this.BringToFront();
            this.Update();

            using (Graphics gr = this.CreateGraphics())
            {
                if (gr == null)
                {
                    MessageBox.Show("There was an error printing the image. Could not get Graphic.",
                                    "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                Size ThisSize = this.Size;
                PrintGraphImage = new Bitmap(ThisSize.Width, ThisSize.Height, gr);
                if (PrintGraphImage == null)
                {
                    MessageBox.Show("There was an error printing the image. Could not get PrintGraphImage.",
                                    "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                Rectangle ImageRectangle = new Rectangle(0, 0, ThisSize.Width, ThisSize.Height);
                this.DrawToBitmap(PrintGraphImage, ImageRectangle);
            }
            // Print raises PrintPage, which consumes and disposes PrintGraphImage.
            GraphPrintDocument.DefaultPageSettings.Landscape = true;
            GraphPrintDocument.Print();
        }

        private void printGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintGraphButton_Click(sender, e);
        }

        /// <summary>
        /// Offers a JPEG file named from the station name under the main data directory's
        /// MyData\Graphs folder; a success message appears only when SaveGraphToFile returns true.
        /// </summary>
        private void SaveImageButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog1.Filter = "JPEG Image Files (*.jpg)|*.jpg";
            SaveFileDialog1.RestoreDirectory = false;

            SaveFileDialog1.InitialDirectory = MForm.GetMainDataDirectoryFixed()
                                               + "MyData\\Graphs";
            SaveFileDialog1.AddExtension = true;
            SaveFileDialog1.Title = "GeigerGraph";
            SaveFileDialog1.FileName = MForm.GetFileNameString(Station.GetStationName() + "_", ".jpg");

            // The graph is redrawn and the form updated on both paths, so the area the dialog
            // covered is repainted; on the save path this also happens before the capture.
            if (DialogResult.OK != SaveFileDialog1.ShowDialog())
            {
                DrawToGraphBitmap();
                this.Update();
                return;
            }

            DrawToGraphBitmap();
            this.Update();

            string FileName = SaveFileDialog1.FileName;
            if (true == SaveGraphToFile(FileName))
            {
                MessageBox.Show("The graph image has been saved to:\r\n" + FileName, "GeigerGraph",
                                MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Captures the whole form as a JPEG; returns false without saving if no Graphics is
        /// available or the form is under 10 pixels in either dimension, and shows a message then
        /// returns false if Save throws.
        /// </summary>
        private bool SaveGraphToFile(string FileName)
        {
            using (Graphics gr = this.CreateGraphics())
            {
                if (gr == null)
                    return false;

                Size ThisSize = this.Size;
                if (ThisSize.Width < 10)
                    return false;
                if (ThisSize.Height < 10)
                    return false;

                using (Bitmap BitGraph = new Bitmap(ThisSize.Width, ThisSize.Height, gr))
                {
                    if (BitGraph == null)
                    {
                        return false;
                    }
                    Rectangle ImageRectangle =
                        new Rectangle(0, 0, ThisSize.Width, ThisSize.Height);
                    this.DrawToBitmap(BitGraph, ImageRectangle);
                    try
                    {
                        // Backslashes are turned into the platform's directory separator so the
                        // same path string works where that separator differs.
                        BitGraph.Save(FileName.Replace('\\', System.IO.Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("Error: Can not save the image file.\r\n" + FileName + "\r\n" + e.Message,
                                        "GeigerGraph",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            return true;
        }

        private void saveGraphImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveImageButton_Click(sender, e);
        }
        
        private void ShowSpreadSheetButton_Click(object sender, EventArgs e)
        {
            Station.GetAndShowHistorySpreadSheetForm();
        }

        /// <summary>
        /// Defers BringToFront by about 100 ms instead of calling it at once.
        /// </summary>
        internal void StartBringToFrontTimer()
        {
            BringToFrontTimer.Interval = 100;
            BringToFrontTimer.Start();
        }

        private void BringToFrontTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so it fires once per StartBringToFrontTimer call.
            BringToFrontTimer.Stop();
            this.BringToFront();
        }

        /// <summary>
        /// Rebuilds all three series from scratch, so repeated calls replace rather than append.
        /// Records are visited through the sort index array up to the last filled entry, and both
        /// bounds are inclusive; with BeginDateIndex 500 and EndDateIndex 0, every record with
        /// TimeIndex of 500 or more is kept. If the end bound is below the begin bound, no record
        /// passes.
        /// </summary>
        internal void FillGraphSeries()
        {
            StationHourlyCPM[] ArrayA = Station.GetStationHourlyHistoryData().GetHourlyDataArray();
            int[] SortIndexArray = Station.GetStationHourlyHistoryData().GetSortIndexArray();
            
            int iLast = Station.GetStationHourlyHistoryData().GetLastHourlyDataArray();

            SGraph.AverageSeries.Clear();
            SGraph.MinSeries.Clear();
            SGraph.MaxSeries.Clear();

            // One ECTime is reused for every record to turn its time index into milliseconds.
            ECTime LocalTime = new ECTime();
            for (int i = 0; i < iLast; i++)
            {
                StationHourlyCPM Tic = ArrayA[SortIndexArray[i]];

                if ((0 < BeginDateIndex) && (Tic.TimeIndex < BeginDateIndex))
                    continue;
                if ((0 < EndDateIndex) && (Tic.TimeIndex > EndDateIndex))
                    continue;

                LocalTime.SetFromIndex(Tic.TimeIndex);
                ulong Msec = (ulong)LocalTime.GetTotalMilliseconds();

                GraphPoint Ptc;

                Ptc = new GraphPoint();
                Ptc.TimeIndex = Tic.TimeIndex;
                Ptc.TimeMillisec = Msec;
                Ptc.CPM = Tic.MinCPM;
                // Values of 0 or less are left out of that one series only, so the three series
                // can hold different numbers of points.
                if (Ptc.CPM > 0)
                    SGraph.MinSeries.AddGPointRec(Ptc);

                Ptc = new GraphPoint();
                Ptc.TimeMillisec = Msec;
                Ptc.TimeIndex = Tic.TimeIndex;
                Ptc.CPM = Tic.MaxCPM;
                if (Ptc.CPM > 0)
                    SGraph.MaxSeries.AddGPointRec(Ptc);

                Ptc = new GraphPoint();
                Ptc.TimeMillisec = Msec;
                Ptc.TimeIndex = Tic.TimeIndex;
                Ptc.CPM = Tic.AverageCPM;
                if (Ptc.CPM > 0)
                    SGraph.AverageSeries.AddGPointRec(Ptc);
            }
        }

        private void RNHelpButton_Click(object sender, EventArgs e)
        {
            string Message =
"This Historical Graph spans the entire history of graphing of the radiation count activity since starting with " +
"GeigerGraph. For users of the previous GeigerGraph version 4.x, so that your local Historical Graph contains a " +
"complete record, make sure that you have already chosen File/Import Old GG4 Data. (Please note that when viewing " +
"Historical Graphs of Remote stations, data will go back only as far as November 2012.)\r\n\r\n" +

"Notice there are 3 graph lines - Maximum, Average, and Minimum. The Average graph line, like that of the current " +
"graph, is simply the familiar average of your activity, except over the entire history.\r\n\r\n" +

"The Maximum and Minimum graph lines have a different structure, though. Because the graph lines are constructed " +
"of hourly points, instead of for every minute, those points are taken from the particular minutes of activity that " +
"represented the peak and lowest values, respectively, during those 60 minute periods.\r\n\r\n" +

"This graph structure, therefore, offers some useful analytical tools. Since we normally want to probe peak " +
"readings, focus on the Maximum graph line. " +

"First, you can\"throw out\" any known \"false alerts\" from glitches and the like that distort the graph, by " +
"selecting Edit/Remove Highest Peak.\r\n\r\n" +

"Second, in order to hone in on a particular peak reading, first right click on the Graph to resize it by choosing " +
"a narrow Start and End point. Then, you can move and hold the Mouse Pointer over any peak to display the exact " +
"date and time of the peak value. Use the Mouse Pointer stats at the top of the graph to guide you.\r\n\r\n" +

"Third, you can simply right click on that graph peak to display the Daily Spreadsheet of activity containing that " +
"peak, so that you can drill down to the exact time of the peak event - within that Spreadsheet, using the Find " +
"Maximum CPM function.\r\n\r\n" +

"Beyond the particular attributes of the three graph lines, choose View/Spreadsheet to display the spreadsheet for " +
"the entire history as shown by the graph.\r\n\r\n" +

"Note that the footer information to this spreadsheet uses the most recent data from the Identify Monitoring " +
"Station screen, which could have changed over the years. So if you see an immediately step up or down of the " +
"basic graph lines, it would typically mean conversion at that time to another Geiger counter model with a " +
"different count rate.\r\n\r\n" +

"Another pointer - intermittent Monitoring Stations will show horizontal graph lines between zig-zag periods of " +
"monitoring, representing no available data for those times.";

            // Shows the fixed help text describing the three graph lines and the graph's tools.
            MessageBox.Show(Message, "GeigerGraph", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Draws the captured form into the page bounds inset by 100 units on each side, i.e. one
        /// inch at the default hundredths-of-an-inch units; a drawing error is ignored, and the
        /// image is disposed either way, so a repeat event returns at the null check.
        /// </summary>
        private void GraphPrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            if (PrintGraphImage == null)
                return;

            Rectangle GraphRect = GraphPrintDocument.DefaultPageSettings.Bounds;
            GraphRect.X += 100;
            GraphRect.Y += 100;
            GraphRect.Width -= 200;
            GraphRect.Height -= 200;

            try
            {
                e.Graphics.DrawImage(PrintGraphImage, GraphRect);
            }
            catch (Exception )
            {
            }
            PrintGraphImage.Dispose();
            PrintGraphImage = null;
        }

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            RNHelpButton_Click(sender, e);
        }

        private void spreadsheetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowSpreadSheetButton_Click(sender, e);
        }

        private void removeHighestPeakToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Renders the graph into GraphBitmap and reassigns it to the picture box; it returns
        /// quietly if disabled, if the bitmap or graph is missing, or if the panel is under 10
        /// pixels wide or high, and reports any drawing exception in a message box.
        /// </summary>
        internal void DrawToGraphBitmap()
        {
            if (false == IsEnabled)
                return;

            if (GraphBitmap == null)
                return;

            if (SGraph == null)
                return;

            // The panel's size, not the form's, is used so the graph fills only the area below the
            // menu and toolbar.
            Size ThisSize = GraphPanel.Size;
            if (ThisSize.Width < 10)
                return;
            if (ThisSize.Height < 10)
                return;

            try
            {
                using (Graphics BitGraph = Graphics.FromImage(GraphBitmap))
                {
                    if (BitGraph == null)
                    {
                        MessageBox.Show("Error: BitGraph is null. Can't draw to the graph bitmap.",
                                         "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    SGraph.Draw(ThisSize.Width, ThisSize.Height, BitGraph, Station, true);
                }
                GraphPictureBox.Image = GraphBitmap;
            }
            catch (Exception e)
            {
                MessageBox.Show("Error: Can't draw to the graph bitmap.\r\n" + e.Message,
                                "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Shows the maximum point nearest the pointer's X position in the toolbar label, with its
        /// local time and date; a nearest point with CPM below 1 is treated as no point.
        /// </summary>
        private void GraphPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            LastMouseX = e.X;
            LastMouseY = e.Y;

            GraphPoint NearPoint = SGraph.GetMaxNearestGraphPoint(LastMouseX);
            if (NearPoint.CPM < 1)
            {
                MouseLabel.Text = "Max CPM: n/a";
                return;
            }
            ECTime GTime = new ECTime(NearPoint.TimeIndex);
            string GKey = "Mouse Pointer Max CPM: " + NearPoint.CPM.ToString("N0") +
                          "  at " + GTime.ToLocalTimeString() + " on " + GTime.ToLocalDateStringShort();
            MouseLabel.Text = GKey;
        }

        /// <summary>
        /// Handles every mouse button, so a right-click records the point under the pointer just
        /// before the context menu opens; if no point with CPM of 1 or more is found, the previous
        /// selection is kept.
        /// </summary>
        private void GraphPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            LastMouseX = e.X;
            LastMouseY = e.Y;

            GraphPoint NearPoint = SGraph.GetMaxNearestGraphPoint(LastMouseX);
            if (NearPoint.CPM < 1)
                return;

            ECTime GTime = new ECTime(NearPoint.TimeIndex);
            SelectedDateIndex = GTime.GetIndex();
        }

        /// <summary>
        /// Asks the main form for the daily file of the selected point's local date, keyed as
        /// name;year:month:day, e.g. station "Alpha" on year 2015, month 3, day 7 gives
        /// "Alpha;2015:3:7".
        /// </summary>
        private void ShowDailySpreadsheet()
        {
            ECTime GTime = new ECTime(SelectedDateIndex);

            string SName = Station.GetStationName();
            string SendKey =
                SName + ";" + GTime.GetLocalYear().ToString() +
                ":" + GTime.GetLocalMonth().ToString() +
                ":" + GTime.GetLocalDay().ToString();

            MForm.StartSendingForDailyFile(SendKey);
        }

        /// <summary>
        /// The station's hourly data is changed first, then the series are refilled from it and
        /// redrawn; refilling before the removal would show the old peak.
        /// </summary>
        private void removeHighestPeakToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Station.GetStationHourlyHistoryData().RemoveHighestPeak();
            FillGraphSeries();
            DrawToGraphBitmap();
        }

        private void RemoveHighestPeakButton_Click(object sender, EventArgs e)
        {
            removeHighestPeakToolStripMenuItem1_Click(sender, e);
        }

        /// <summary>
        /// Clears both bounds and asks the main form to fetch the hourly history again; it neither
        /// refills the series nor redraws here.
        /// </summary>
        private void clearAndRestartGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BeginDateIndex = 0;
            EndDateIndex = 0;

            MForm.StartSendingForHourlyHistory(Station.GetStationName(), true, true);
        }

        /// <summary>
        /// Uses the point chosen by the last mouse-down; if none was chosen, 0 is copied, which
        /// means no begin bound.
        /// </summary>
        private void startGraphHereToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BeginDateIndex = SelectedDateIndex;
            FillGraphSeries();
            DrawToGraphBitmap();
        }

        /// <summary>
        /// Uses the point chosen by the last mouse-down; an end before the current begin leaves the
        /// graph with no points.
        /// </summary>
        private void endGraphHereToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EndDateIndex = SelectedDateIndex;
            FillGraphSeries();
            DrawToGraphBitmap();
        }

        /// <summary>
        /// Removes both bounds and shows the full history again; the toolbar button and the Edit
        /// menu item route here too.
        /// </summary>
        private void clearBeginningAndEndingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BeginDateIndex = 0;
            EndDateIndex = 0;
            FillGraphSeries();
            DrawToGraphBitmap();
        }

        private void showDailySpreadsheetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowDailySpreadsheet();
        }

        private void refreshDatesBegAndEndToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clearBeginningAndEndingToolStripMenuItem_Click(sender, e);
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            closeToolStripMenuItem_Click(sender, e);
        }

        private void RefreshDatesButton_Click(object sender, EventArgs e)
        {
            clearBeginningAndEndingToolStripMenuItem_Click(sender, e);
        }
    }
}
