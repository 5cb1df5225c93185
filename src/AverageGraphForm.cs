/*
 * Shows a network-wide average radiation graph drawn from MainForm's AvgGraphData, and hides the
 * form instead of closing it. FillGraphSeries copies the averaged records into the graph's two
 * series, CPM and CPM Eq. It can limit them by begin and end time indexes, which the user sets by
 * clicking a point and then picking a context-menu item. GraphPanel_Paint renders the graph into
 * an off-screen bitmap and copies it to the panel. The panel can also be saved as a JPEG, printed
 * from a bitmap captured before PrintDocument.Print, or uploaded through the FTP manager's
 * "Average Graph" record. A 20-second timer asks MainForm to send at minute 2 of each new local
 * hour, but only after the form has been shown once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace TelvoTor
{
    public partial class AverageGraphForm : Form
    {
        /// <summary>
        /// Owner form that supplies the average data, the FTP manager, data directories and the
        /// shutdown state; only the internal constructor assigns it.
        /// </summary>
        private MainForm MForm;
        /// <summary>
        /// Graph renderer whose AverageSeries and AverageEQSeries are rebuilt by FillGraphSeries
        /// and drawn by GraphPanel_Paint.
        /// </summary>
        private AverageGraph RNGraph;
        /// <summary>
        /// Snapshot set by printGraphToolStripMenuItem_Click and used, then disposed and nulled, by
        /// PrintDocument_PrintPage; null means there is nothing to print.
        /// </summary>
        private Bitmap PrintGraphImage;
        /// <summary>
        /// Last pointer position over GraphPanel in panel pixels, -1 before any mouse event; only X
        /// is used to look up the nearest graph point.
        /// </summary>
        private int LastMouseX = -1;
        private int LastMouseY = -1;
        /// <summary>
        /// Set by the first Shown event; CheckTimer_Tick does nothing while it is false, so no
        /// hourly send starts before the form has been displayed.
        /// </summary>
        private bool ShownOnce = false;
        /// <summary>
        /// Time index of the point nearest the last mouse-down with a valid point; Start/End Graph
        /// Here copy it into the bounds, and it stays 0 until such a click.
        /// </summary>
        private UInt64 SelectedDateIndex;
        /// <summary>
        /// Inclusive bounds on record TimeIndex used by FillGraphSeries, where 0 means no bound on
        /// that side; for example Begin 500 and End 0 keeps every record with TimeIndex 500 or
        /// more.
        /// </summary>
        private UInt64 BeginDateIndex;
        private UInt64 EndDateIndex;
        /// <summary>
        /// Local hour of the last hourly send trigger; -1 lets the first minute-2 tick through
        /// whatever the hour.
        /// </summary>
        private int LastSavedHour = -1;

        #region Form Main

        /// <summary>
        /// Builds only the designer controls, leaving MForm and RNGraph null.
        /// </summary>
        private AverageGraphForm()
        {
            InitializeComponent();

        }//* AverageGraphForm

        //*** called with form constructor
        internal AverageGraphForm(MainForm UseForm)
        {
            // Must run first, because the lines below set properties on designer-created controls
            // such as OptionsButton, MainToolTip and CheckTimer.
            InitializeComponent();

            MForm = UseForm;

            //*** This one doesn't need a configuration Options form
            OptionsButton.Visible = false;               

            // The graph must exist before SetupGraph, which returns without doing anything while
            // RNGraph is null.
            RNGraph = new AverageGraph(MForm);

            //*** load up graph defaults etc.
            SetupGraph();

            SetupToolTips();


            // 20000 ms is 20 seconds, so minute 2 of an hour gets about three ticks; LastSavedHour
            // lets only the first of them through.
            CheckTimer.Interval = 20000;
            CheckTimer.Start();

        }//* AverageGraphForm

        //*** File Menu
        //*** call to close, fires form close
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //*** do our own close
            this.Hide();

        }//* closeToolStripMenuItem_Click

        //*** capture the user form close and hide it instead
        private void AverageGraphForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps this instance and its date bounds for the next time it is
            // shown; hiding is how it leaves the screen.
            e.Cancel = true;
            this.Hide();

        }//* AverageGraphForm_FormClosing
        #endregion Form Main

        //*** will be called from MainForm when the program is shutting down
        internal void FreeEverything()
        {

        }//* FreeEverything

        #region Average Graph Items

        /// <summary>
        /// Returns the graph to its startup state and sets its footer; returns early when RNGraph
        /// is null.
        /// </summary>
        private void SetupGraph()
        {
            if (RNGraph == null)
                return;
            RNGraph.ResetToStartup();

            //*** kind of like a title
            RNGraph.SetFooter(GetFooterText());

        }//* SetupGraph

        private string GetFooterText()
        {
            string myStr;

            // Reads three summaries from the shared data on each call, so the footer follows the
            // current data every time the panel paints.
            int avgArraySize = MForm.AvgGraphData.GetHowManyStations();
            double percentPancake = MForm.AvgGraphData.GetPercentPancake();
            int avgAltitude = MForm.AvgGraphData.GetAverageAltitude();

            // "N0" gives thousands separators and no decimals; with en-US formatting, 1234
            // stations, 37.6 percent and altitude 250 give "Number of Stations: 1,234; Pancake
            // Models: 38%; Altitude Average: 250".
            myStr = "Number of Stations: " + avgArraySize.ToString("N0") +
                         "; Pancake Models: " + percentPancake.ToString("N0") +
                         "%; Altitude Average: " + avgAltitude.ToString("N0");

            return myStr;

        }//* GetFooterText


        /// <summary>
        /// Skips drawing while the program shuts down, while the panel is hidden, with no graph, or
        /// when the panel is under 10 pixels either way; otherwise it draws off-screen and copies
        /// the result in one DrawImage call.
        /// </summary>
        private void GraphPanel_Paint(object sender, PaintEventArgs e)
        {
            if (MForm.GetShuttingDown())
                return;

            if (!GraphPanel.Visible)
                return;

            if (RNGraph == null)
                return;

            //*** use this size for drawing to a bitmap
            Size panelSize = GraphPanel.Size;
            // Keeps a zero or tiny panel, such as when the form is minimized, from reaching the
            // Bitmap constructor, which rejects a zero width or height.
            if (panelSize.Width < 10)
                return;
            if (panelSize.Height < 10)
                return;

            //*** refresh on every draw, who cares about overhead ?
            RNGraph.SetFooter(GetFooterText());

            // The panel's Graphics only gives the new bitmap the panel's resolution; all graph
            // drawing goes to bmG.
            using (Graphics panelG = GraphPanel.CreateGraphics())
            {
                if (panelG == null)
                    return;
                using (Bitmap myBitmap = new Bitmap(panelSize.Width, panelSize.Height, panelG))
                {
                    if (myBitmap == null)
                        return;
                    using (Graphics bmG = Graphics.FromImage(myBitmap))
                    {
                        if (bmG == null)
                            return;

                        // The graph is drawn at full panel size, so copying the bitmap to origin
                        // 0,0 covers the whole panel.
                        RNGraph.Draw(panelSize.Width, panelSize.Height, bmG);

                        //*** OK draw bitmap to the panel
                        e.Graphics.DrawImage(myBitmap, 0, 0);

                    }//use

                }//using

            }//using


        }//* GraphPanel_Paint

        /// <summary>
        /// Balloon tips appear after 1 s and stay 5 s; moving to another button shows its tip after
        /// 0.5 s.
        /// </summary>
        private void SetupToolTips()
        {
            MainToolTip.AutoPopDelay = 5000;
            MainToolTip.InitialDelay = 1000;
            MainToolTip.ReshowDelay = 500;
            MainToolTip.OwnerDraw = false;
            MainToolTip.IsBalloon = true;

            MainToolTip.SetToolTip(RefreshDatesButton, "Refresh Dates (Beg. and End.)");
            MainToolTip.SetToolTip(RemoveHighestPeakButton, "Remove Highest Peak");
            // OptionsButton is hidden by the constructor, so it shows no tip unless it is made
            // visible.
            MainToolTip.SetToolTip(OptionsButton, "Graph Options");
            MainToolTip.SetToolTip(CloseButton, "Close");
            MainToolTip.SetToolTip(ShowSpreadSheetButton, "View Spreadsheet");
            MainToolTip.SetToolTip(PrintButton, "Print Graph Screen");
            MainToolTip.SetToolTip(SaveImageButton, "Save Graph Image");
            MainToolTip.SetToolTip(AHelpButton, "Help");

        }// * SetupToolTips

        /// <summary>
        /// Rebuilds the series from the current data and invalidates the panel; Update then runs
        /// the pending paint at once instead of waiting for the message loop.
        /// </summary>
        internal void UpdateGraph()
        {
            FillGraphSeries();
            GraphPanel.Invalidate();
            this.Update();

        }//* UpdateGraph

        /// <summary>
        /// Clears both series first, so each call rebuilds them from scratch and a call with too
        /// little data leaves the graph empty.
        /// </summary>
        private void FillGraphSeries()
        {
            RNGraph.AverageSeries.Clear();
            RNGraph.AverageEQSeries.Clear();

            //*** need to know the real-time for graphing
            ECTime graphTime = new ECTime();

            //*** Average Graph from Average Array - corresponding to the manager's averaging graph array
            int avgArraySize = MForm.AvgGraphData.GetLastAverageGraphArray();

            // Fewer than two records cannot make a line, so the series stay empty.
            if (avgArraySize < 2)
                return;

            // Only entries 0 through avgArraySize-1 are read, using the count from
            // GetLastAverageGraphArray.
            AverageGraphRec[] localAvgGraphRecs = MForm.AvgGraphData.GetAverageGraphArray();

            // One ECTime object is reused for every record to turn its index into milliseconds.
            ECTime localGraphTime = new ECTime();

            for (int i = 0; i < avgArraySize; i++)
            {
                AverageGraphRec localAvgGraphRec = localAvgGraphRecs[i];

                // A bound of 0 turns that side off; with Begin 1000 and End 2000, records 999 and
                // 2001 are skipped and 1000 through 2000 are kept.
                if (BeginDateIndex > 0)
                    if (localAvgGraphRec.TimeIndex < BeginDateIndex)
                        continue;

                if (EndDateIndex > 0)
                    if (localAvgGraphRec.TimeIndex > EndDateIndex)
                        continue;

                localGraphTime.SetFromIndex(localAvgGraphRec.TimeIndex);

                // Both series get the same millisecond x value for a record, so their points line
                // up on the time axis.
                UInt64 timeMilliSecs = (UInt64)localGraphTime.GetTotalMilliseconds();

                GraphPoint pointRec1 = default(GraphPoint);
                pointRec1.TimeIndex = localAvgGraphRec.TimeIndex;
                pointRec1.TimeMillisec = timeMilliSecs;
                pointRec1.CPM = localAvgGraphRec.CPM;
                // Counts of 0 or less are left out of each series separately; a record with CPM 12
                // and CPMEq 0 adds a point only to AverageSeries.
                if (pointRec1.CPM > 0)
                    RNGraph.AverageSeries.AddGPointRec(pointRec1);

                GraphPoint pointRecEq = default(GraphPoint);
                pointRecEq.TimeIndex = localAvgGraphRec.TimeIndex;
                pointRecEq.TimeMillisec = timeMilliSecs;
                pointRecEq.CPM = localAvgGraphRec.CPMEq;
                if (pointRecEq.CPM > 0)
                    RNGraph.AverageEQSeries.AddGPointRec(pointRecEq);

            }//for AvgArray

        }//* FillAvgGraphSeries

        /// <summary>
        /// Unattended upload: it needs the FTP manager, global sending turned on, and an enabled
        /// "Average Graph" record. It saves the panel to the fixed JPEG path, then asks the manager
        /// to send that record. Nothing is sent if the save fails.
        /// </summary>
        internal void CheckSendFTP()
        {
            //*** FTP Manager
            if (MForm.FTPMgrForm == null)
                return;

            if (!MForm.GlobalProps.GetFTPEnableSending())
                return;

            FTPPropertiesRec ftpRec = MForm.FTPMgrForm.GetFTPRecordByName("Average Graph");
            // An empty KeyName means no "Average Graph" record is configured yet.
            if (ftpRec.KeyName == "")
                return;

            if (!ftpRec.Enabled)
                return;

            // Runs any pending paint so the captured image is current.
            this.Update();
            // ShowError is false so a failed save shows no dialog during unattended runs; the
            // backslashes are converted to the platform separator inside SaveGraphToFile.
            if (!SaveGraphToFile(MForm.GetMainDataDirectoryFixed() + "ProgramDataOnly\\CysaNiaAvgGraph.jpg", false))
                return;

            MForm.FTPMgrForm.SendFTPByName(ftpRec.KeyName);

        }//* CheckSendFTP

        #endregion Average Graph Items

        #region Graph Menu / Buttons

        private void ShowSpreadSheetButton_Click(object sender, EventArgs e)
        {
            // The spreadsheet view lives on MainForm; the menu item and the button both come here.
            MForm.ShowAverageSpreadSheetForm();

        }//* ShowSpreadSheetButton_Click

        //*** File Maintenance
        private void uploadGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //*** FTP Manager
            if (MForm.FTPMgrForm == null)
                return;

            // A missing record gets its name and Enabled set to true, while an existing one keeps
            // its Enabled state. The target name, source path and frequency are overwritten each
            // time, so they always match the file CheckSendFTP writes.
            FTPPropertiesRec ftpRec = MForm.FTPMgrForm.GetFTPRecordByName("Average Graph");
            if (ftpRec.KeyName == "")
            {
                ftpRec.KeyName = "Average Graph";
                ftpRec.Enabled = true;
            }

            ftpRec.SendToFileName = "CysaNiaAvgGraph.jpg";
            ftpRec.SourceFullPath = MForm.GetMainDataDirectoryFixed() + "ProgramDataOnly\\CysaNiaAvgGraph.jpg";
            ftpRec.Frequency = 60; //once an hour

            using (FTPConfigFileSendForm myForm = new FTPConfigFileSendForm(MForm, ftpRec))
            {
                // The record is stored and sending is started only when the user confirms with OK;
                // Cancel leaves the FTP manager unchanged.
                myForm.SetFixedReadOnly();
                if (DialogResult.OK == myForm.ShowDialog())
                {
                    MForm.FTPMgrForm.UpdateFTPRecord(myForm.GetFTPRecord());

                    MForm.StartSendingForAverageGraph(true);
                }
            }//using

            // Repaints the panel once the modal dialog has closed.
            GraphPanel.Invalidate();

        }//* uploadGraphToolStripMenuItem_Click

        /// <summary>
        /// Captures the whole form, menus and toolbar included, rather than just the graph panel.
        /// It returns false when the form is under 10 pixels either way or the save throws, and
        /// shows the error only when ShowError is true.
        /// </summary>
        internal bool SaveScreenToFile(string FileName, bool ShowError)
        {
            using (Graphics myG = this.CreateGraphics())
            {
                Size TheSize = this.Size;
                if (myG == null)
                    return false;
                if (TheSize.Width < 10)
                    return false;
                if (TheSize.Height < 10)
                    return false;

                using (Bitmap myBitmap = new Bitmap(TheSize.Width, TheSize.Height, myG))
                {
                    if (myBitmap == null)
                        return false;

                    Rectangle DrawRect = new Rectangle(0, 0, TheSize.Width, TheSize.Height);
                    // The capture uses the form's own size, so the image includes its border area.
                    this.DrawToBitmap(myBitmap, DrawRect);

                    try
                    {
                        // Callers build paths with backslashes; the replace makes them use the
                        // platform separator, which changes nothing on Windows.
                        myBitmap.Save(FileName.Replace('\\', System.IO.Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    catch (Exception ex)
                    {
                        if (ShowError)
                            MessageBox.Show("Error: Can not save the image file.\r\n" + FileName + "\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }


                }

            }

            return true;

        }//* SaveScreenToFile

        //*** my button, called from UI event
        //*** will call Control.Drawtobitmap, sure to be on the correct thread
        internal  bool SaveGraphToFile(string FileName, bool ShowError)
        {
            // A hidden panel cannot be captured, so this returns false with no message whatever
            // ShowError says.
            if (!GraphPanel.Visible)
                return false;

            using (Graphics myG = GraphPanel.CreateGraphics())
            {
                if (myG == null)
                {
                    // This message appears even when ShowError is false, unlike the save failure
                    // further down.
                    MessageBox.Show("Error: Can not save the image file. Can't get the Graphic for it.", "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                Size TheSize = GraphPanel.Size;

                if (TheSize.Width < 10)
                    return false;
                if (TheSize.Height < 10)
                    return false;

                using (Bitmap myBitmap = new Bitmap(TheSize.Width, TheSize.Height, myG))
                {
                    if (myBitmap == null)
                    {
                        MessageBox.Show("Error: Can not save the image file. Can't get the Graphic Image for it.", "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }

                    Rectangle DrawRect = new Rectangle(0, 0, TheSize.Width, TheSize.Height);
                    // Copies the panel's rendering at its current size into the bitmap, which is
                    // then written as JPEG.
                    GraphPanel.DrawToBitmap(myBitmap, DrawRect);

                    try
                    {
                        myBitmap.Save(FileName.Replace('\\', System.IO.Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    catch (Exception ex)
                    {
                        //*** important, don't show on auto saving
                        if (ShowError)
                            MessageBox.Show("Error: Can not save the image file.\r\n" + FileName + "\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }


                }

            }


            return true;

        }//* SaveGraphToFile

        //*** Form resize
        private void AverageGraphForm_Resize(object sender, EventArgs e)
        {
            // Resizing only invalidates; the Paint handler reads the new panel size and sizes its
            // bitmap to match.
            GraphPanel.Invalidate();
        }

        /// <summary>
        /// Opens the save dialog in MyData\Graphs under the main data directory with a generated
        /// file name. After the dialog closes, whether cancelled or accepted, the panel is
        /// invalidated and updated so it is fully painted before the capture.
        /// </summary>
        private void saveGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog1.Filter = "JPEG Image Files (*.jpg)|*.jpg";
            SaveFileDialog1.RestoreDirectory = false;
            SaveFileDialog1.InitialDirectory = MForm.GetMainDataDirectoryFixed() + "MyData\\Graphs\\";

            SaveFileDialog1.AddExtension = true;
            SaveFileDialog1.Title = "GeigerGraph";
            SaveFileDialog1.FileName = MForm.GetFileNameString("CysaNiaAvgGrph_", ".jpg");

            if (SaveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                GraphPanel.Invalidate();
                this.Update();
                return;
            }


            GraphPanel.Invalidate();
            this.Update();

            string FileName = SaveFileDialog1.FileName;

            // Errors are reported inside SaveGraphToFile because ShowError is true, so this
            // confirms only a successful save.
            if (SaveGraphToFile(FileName, true))
                MessageBox.Show("The graph image has been saved to:\r\n" + FileName, "GeigerGraph", MessageBoxButtons.OK);


        }//* saveToolStripMenuItem_Click

        /// <summary>
        /// Does nothing; OptionsButton_Click forwards here, and that button is hidden.
        /// </summary>
        private void graphOptionsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
           
            return;

        }//* graphOptionsToolStripMenuItem1_Click

        //* Edit Menu

        private void OptionsButton_Click(object sender, EventArgs e)
        {
            graphOptionsToolStripMenuItem1_Click(sender, e);

        }//* OptionsButton_Click
        #endregion Graph Menu

        #region Print Event Handlers

        private void PrintButton_Click(object sender, EventArgs e)
        {
            printGraphToolStripMenuItem_Click(sender, e);

        }//* PrintButton_Click

        //*** Print UI menu
        private void printGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The whole print path is inside a try, so any exception becomes a message box instead
            // of escaping the click handler.
            try
            {
                PrintDocument1.DocumentName = "Radiation Network Graph";

                if (DialogResult.Cancel == PrintDialog1.ShowDialog())
                    return;

                // Invalidating, bringing the form to the front and updating makes the panel
                // repaint on top before the capture.
                GraphPanel.Invalidate();
                this.BringToFront();
                this.Update();

                using (Graphics myG = this.CreateGraphics())
                {
                    if (myG == null)
                    {
                        string Msg1 = "There was an error printing the document. (Could not get the screen graphics.)";
                        MessageBox.Show(Msg1, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    Size TheSize = this.Size;
                    // The image is kept in a field because PrintPage runs later, inside Print, and
                    // must not touch GraphPanel itself.
                    PrintGraphImage = new Bitmap(TheSize.Width, TheSize.Height, myG);

                    if (PrintGraphImage == null)
                    {
                        string Msg1 = "There was an error printing the document. (Could not get the print graph image.)";
                        MessageBox.Show(Msg1, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    Rectangle DrawRect = new Rectangle(0, 0, TheSize.Width, TheSize.Height);
                    GraphPanel.DrawToBitmap(PrintGraphImage, DrawRect);
                }

                // Set on the default page settings before Print, since PrintPage reads the bounds
                // from these same settings.
                PrintDocument1.DefaultPageSettings.Landscape = true;

                // Print raises PrintPage for the page, and that handler draws and then frees
                // PrintGraphImage.
                PrintDocument1.Print();

            }
            catch (Exception ex)
            {
                string Msg2 = "There was an error printing the document.\r\n" + ex.Message;
                MessageBox.Show(Msg2, "GeigerGraph", MessageBoxButtons.OK);
            }


        }//* printGraphToolStripMenuItem_Click

        //*** Called by graph printing when the window has been displayed, and is ready to print the graph panel
        private void PrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            //*** ** DO NOT TOUCH Graph Panel here ... hangs and graphics runs in a new bitmap creation
            try
            {
                // Null means the image was never captured or has already been printed and freed.
                if (PrintGraphImage == null)
                    return;

                //*** we have a much larger page to print to
                Rectangle PDBounds = PrintDocument1.DefaultPageSettings.Bounds;
                // Leaves 100 units on each side; a landscape letter page of 1100 x 850 hundredths
                // of an inch gives a 900 x 650 area at (100,100), and the image is stretched to
                // fill it.
                PDBounds.X += 100;
                PDBounds.Y += 100;
                PDBounds.Width -= 200;
                PDBounds.Height -= 200;

                try
                {
                    e.Graphics.DrawImage(PrintGraphImage, PDBounds);
                }
                catch (Exception ex2)
                {
                    string mErrMsg = "There was an error printing the page.\r\n" + ex2.Message;
                    MessageBox.Show(mErrMsg, "GeigerGraph", MessageBoxButtons.OK);
                }

                // Freed after this one page whether or not drawing failed; HasMorePages stays
                // false, so the job is a single page.
                PrintGraphImage.Dispose();
                PrintGraphImage = null;

            }
            catch (Exception ex1)
            {
                string mErrMsg = "There was an error printing the page.\r\n" + ex1.Message;
                MessageBox.Show(mErrMsg, "GeigerGraph", MessageBoxButtons.OK);
            }


        }//* PrintDocument_PrintPage
        #endregion Print Button Click

        #region Form Help

        private void spreadsheetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowSpreadSheetButton_Click(sender, e);

        }//* spreadsheetToolStripMenuItem_Click

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string Msg1 = "This Graph and corresponding Spreadsheet combines the radiation counts from selected stations " +
                    "on the Radiation Network to derive a network-wide average. Use this resource for the following items, as an example:\r\n\r\n" +

                    "Observe the randomness of background radiation, even when station averages are combined.\r\n" +
                    "  Spot any seasonal trends in radiation.\r\n" +
                    "  Discover any elevating or waning radiation levels over time.\r\n" +
                    "  Discern any network-wide impact of a Fukushima-like event.\r\n" +
                    "  Identify any spike from large solar flares or CME's.\r\n\r\n" +

                    "To zero in on an interesting section of the Average Graph, right click on the graph to set a Start and " +
                     "End Date, and watch the header Time and Date change as you move your mouse pointer across the narrowed graph. " +
                     "That will help you determine which section of the corresponding Spreadsheet to examine for further analysis. " +
                     "You may conclude with the Refresh Dates menu to restore the graph to its original date range.\r\n\r\n" +
                     
                    "Notice also the menu and speed button for Remove Highest Peak. Use this feature if any such peaks distract from focusing on the overall graph picture." 

                    ;

            MessageBox.Show(Msg1, "GeigerGraph", MessageBoxButtons.OK);


        }//* helpToolStripMenuItem1_Click

        private void AHelpButton_Click(object sender, EventArgs e)
        {
            // The toolbar Help button shows the same text as the Help menu item.
            helpToolStripMenuItem1_Click(sender, e);

        }//* AHelpButton_Click
        #endregion Form Help

        private void AverageGraphForm_Shown(object sender, EventArgs e)
        {
            if (!ShownOnce)
            {
                // Only sets the flag that CheckTimer_Tick waits for.
                ShownOnce = true;


            }
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            closeToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Same effect as clearing both date bounds.
        /// </summary>
        private void resetGraphDatesTimesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clearBeginningAndEndingToolStripMenuItem_Click(sender, e);

        }//* resetGraphDatesTimesToolStripMenuItem_Click

        private void GraphPanel_MouseMove(object sender, MouseEventArgs e)
        {
            LastMouseX = e.X;
            LastMouseY = e.Y;

            // The nearest point is found by X alone; a CPM below 1 stands for no point there, for
            // example when the series is empty, so the label shows n/a.
            GraphPoint GPoint = RNGraph.GetCPMEqNearestGraphPoint(LastMouseX);
            if (GPoint.CPM < 1)
            {
                MouseLabel.Text = "Mouse Pointer CPM Eq: n/a";
                return;
            }

            // The point's TimeIndex is shown as a local time and short date in the label.
            ECTime tCTime = new ECTime(GPoint.TimeIndex);
            string TimeMsg = "Mouse Pointer CPM Eq: " + GPoint.CPM.ToString("N0") + "  at " + tCTime.ToLocalTimeString() +
                                " on " + tCTime.ToLocalDateStringShort();

            MouseLabel.Text = TimeMsg;

        }//* GraphPanel_MouseMove

        private void GraphPanel_MouseDown(object sender, MouseEventArgs e)
        {
             LastMouseX = e.X;
             LastMouseY = e.Y;

            // A right-click raises MouseDown before the context menu opens, so SelectedDateIndex
            // already holds the point under the pointer when Start or End Graph Here is chosen.
            GraphPoint GPoint = RNGraph.GetCPMEqNearestGraphPoint(LastMouseX);
            if (GPoint.CPM < 1)
                return;

            //*** save point in time as indexed
            ECTime tCTime = new ECTime(GPoint.TimeIndex);
            // Kept as an index so FillGraphSeries can compare it directly with each record's
            // TimeIndex.
            SelectedDateIndex = tCTime.GetIndex();

        }//* GraphPanel_MouseDown

        private void startGraphHereToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A begin later than the end, for example Begin 2000 with End 1000, lets no record
            // pass both checks, and the graph shows nothing.
            BeginDateIndex = SelectedDateIndex;
            FillGraphSeries();
            GraphPanel.Invalidate();
          
        }//* startGraphHereToolStripMenuItem_Click

        private void endGraphHereToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EndDateIndex = SelectedDateIndex;
            FillGraphSeries();
            GraphPanel.Invalidate();

        }//* endGraphHereToolStripMenuItem_Click

        private void clearBeginningAndEndingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Zero in both bounds restores the full date range.
            EndDateIndex = 0;
            BeginDateIndex = 0;
            FillGraphSeries();
            GraphPanel.Invalidate();
        }//* clearBeginningAndEndingToolStripMenuItem_Click

        private void RemoveHighestPeak()
        {
            // Removes the peak from the shared AvgGraphData itself, not only from this view, then
            // rebuilds the series from the changed data.
            MForm.AvgGraphData.RemoveHighestPeak();
            FillGraphSeries();
            GraphPanel.Invalidate();

        }//* RemoveHighestPeak

        private void removeHighestPeakToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveHighestPeak();

        }//* removeHighestPeakToolStripMenuItem_Click

        private void RemoveHighestPeakButton_Click(object sender, EventArgs e)
        {
            removeHighestPeakToolStripMenuItem_Click(sender, e);
        }

        private void refreshDatesBegAndEndToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
            clearBeginningAndEndingToolStripMenuItem_Click(sender, e);

        }//* refreshDatesBegAndEndToolStripMenuItem_Click

        private void clearAndRestartGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears the bounds but does not refill the series here, so the graph keeps its
            // current points until FillGraphSeries runs again.
            BeginDateIndex = 0;
            EndDateIndex = 0;
            MForm.StartSendingForAverageGraph(true);

        }//* clearAndRestartGraphToolStripMenuItem_Click

        private void RefreshDatesButton_Click(object sender, EventArgs e)
        {

            clearBeginningAndEndingToolStripMenuItem_Click(sender, e);
        }

        private void SaveImageButton_Click_1(object sender, EventArgs e)
        {
            saveGraphToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// At 14:02:10 with LastSavedHour 13, the hour differs and the minute is 2, so
        /// LastSavedHour becomes 14 and a send is requested. The ticks at 14:02:30 and 14:02:50
        /// stop at the hour check.
        /// </summary>
        private void CheckTimer_Tick(object sender, EventArgs e)
        {
            if (!ShownOnce)
                return;

            //*** time tick for 20 seconds or so
            ECTime etime = new ECTime();
            etime.SetToNow();

            int nowHour = etime.GetLocalHour();
            if (nowHour == LastSavedHour)
                return;

            int nowMinute = etime.GetLocalMinute();
            if (nowMinute != 2)
                return;

            // Recorded before the FTP checks, so an hour without a usable "Average Graph" record
            // is used up and is not tried again until the next hour.
            LastSavedHour = nowHour;

            //*** FTP Manager
            if (MForm.FTPMgrForm == null)
                return;

            FTPPropertiesRec ftpRec = MForm.FTPMgrForm.GetFTPRecordByName("Average Graph");
            if (ftpRec.KeyName == "")
                return;

            if (!ftpRec.Enabled)
                return;

            // This path checks the record but not the global FTP enable setting, which
            // CheckSendFTP does check.
            MForm.StartSendingForAverageGraph(true);


        }//* CheckTimer_Tick

    }//* AverageGraphForm
}//* namespace
