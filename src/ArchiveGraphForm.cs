/*
 * Shows the whole stored history of hourly counts as three lines (minimum, maximum and average
 * CPM), with hover readout, right-click date bounds, opening of daily files, and saving or
 * printing of the window image. FillGraphSeries reads the hourly array from MForm's local history,
 * keeps records that pass the BeginDateIndex/EndDateIndex bounds, and loads them into RNGraph's
 * three series. It then calls DrawToGraphBitmap, which renders RNGraph into GraphBitmap, the image
 * shown by the picture box. Mouse handlers record SelectedDateIndex, which the context-menu items
 * use as a bound or as a day to open. Closing only hides the form, so FreeEverything must be
 * called to release its bitmaps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// One instance lives for the whole run. Closing only hides it, so the date bounds and
    /// selection persist between showings.
    /// </summary>
    public class ArchiveGraphForm : System.Windows.Forms.Form
    {
        #region [Private fields]

        /// <summary>
        /// The owner form. It supplies the history data, settings, data directories and the
        /// spreadsheet windows. Only the internal constructor sets it; the private parameterless
        /// one leaves it null.
        /// </summary>
        private MainForm MForm;

        /// <summary>
        /// Holds the minimum, maximum and average series, draws them, and maps a mouse x position
        /// to the nearest maximum point.
        /// </summary>
        private ArchiveCysaNiaGraph RNGraph;

        /// <summary>
        /// Window snapshot taken in PrintButton_Click. The PrintPage handler consumes it and then
        /// disposes it.
        /// </summary>
        private Bitmap PrintScreenImage;

        /// <summary>
        /// Allocated once at main-screen size and never reallocated on resize. Each draw uses only
        /// the panel-sized part of it.
        /// </summary>
        private Bitmap GraphBitmap;
        /// <summary>
        /// Becomes true at the end of the constructor and false in FreeEverything.
        /// DrawToGraphBitmap does nothing while it is false.
        /// </summary>
        private bool IsEnabled;

        /// <summary>
        /// Stays -1 until the first mouse event. Only the x value is used, for nearest-point
        /// lookup.
        /// </summary>
        private int LastMouseX = -1;
        private int LastMouseY = -1;

        /// <summary>
        /// Changed only when a mouse press lands near a point with CPM of at least 1; otherwise it
        /// keeps its old value. Until then it is 0.
        /// </summary>
        private UInt64 SelectedDateIndex; // Currently selected (right clicked)
        /// <summary>
        /// A value of 0 turns this bound off in FillGraphSeries. Both bounds are inclusive.
        /// </summary>
        private UInt64 BeginDateIndex; // Index of Start of visible for graphing
        private UInt64 EndDateIndex; // Index of End of visible for graphin, if any.


        #endregion [Private fields]

        #region [Construction]

        /// <summary>
        /// Used only by the form designer. It leaves MForm and RNGraph null.
        /// </summary>
        private ArchiveGraphForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent must run first because it creates the controls used below. IsEnabled
        /// is set last so any draw triggered during setup returns early. The series stay empty
        /// until FillGraphSeries is called.
        /// </summary>
        internal ArchiveGraphForm(MainForm UseForm)
        {
            InitializeComponent();

            MForm = UseForm;

            // These options don't apply to Historical Graph
            this.graphOptionsToolStripMenuItem.Visible = false;
            // Hides both options entries; their click handlers stay wired.
            OptionsButton.Visible = false;

            // Set up the graph bitmap
            GraphBitmap = new Bitmap(MForm.GetMainScreenWidth(), MForm.GetMainScreenHeight());

            // The picture box displays the same bitmap object that DrawToGraphBitmap later draws
            // into.
            GraphPictureBox.Image = GraphBitmap as System.Drawing.Image;

            // Set up the graph component 
            RNGraph = new ArchiveCysaNiaGraph(MForm);
            // Enables and empties the series and sets the footer. Data is loaded only by
            // FillGraphSeries.
            SetupGraph();

            SetupToolTips();

            this.IsEnabled = true;
        } // End of ArchiveGraphForm

        /// <summary>
        /// Free all memory used by this form. This is called when program is ending.
        /// </summary>
        internal void FreeEverything()
        {
            // Cleared first so any later resize-driven draw stops before the bitmaps below are
            // disposed.
            this.IsEnabled = false;

            // Usually null here, since the print handler disposes it after printing.
            if (PrintScreenImage != null)
            {
                PrintScreenImage.Dispose();
                PrintScreenImage = null;
            }

            if (GraphBitmap != null)
            {
                GraphBitmap.Dispose();
                GraphBitmap = null;
            }

            // Releases the graph component's own resources; RNGraph itself stays assigned.
            RNGraph.FreeEverything();
        } // End of FreeEverything

        #endregion [Construction]

        #region [Event Handlers]

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Hides rather than closes, so this instance and its date bounds are reused when shown
            // again.
            this.Hide();
        } // End of closeToolStripMenuItem_Click

        /// <summary>
        /// Does nothing when RNGraph is missing. The footer text is built here once, so later
        /// changes to station properties appear only if this runs again.
        /// </summary>
        private void SetupGraph()
        {
            if (this.RNGraph == null)
            {
                return;
            }

            // Set up the graph series.
            this.RNGraph.AvgSeries.SetEnabled(true); // The Historic graph has 2 extra sets
            this.RNGraph.MinSeries.SetEnabled(true);
            this.RNGraph.MaxSeries.SetEnabled(true);

            // Clearing after enabling leaves all three series enabled but empty until
            // FillGraphSeries fills them.
            this.RNGraph.ClearAllSeries();

            // Set up the graph footer
            this.RNGraph.SetFooter(GetFooterText());

        } // End of SetupGraph

        // Collect the appropriate comments.
        private string GetFooterText()
        {
            // Without the counter form the footer is empty, and none of the other station
            // properties are read.
            if (MForm.GCounterForm == null)
            {
                return "";
            }

            // Get the components.
            string SGeigerModel = MForm.GCounterForm.GetGeigerModel();
            string SPersonMon = MForm.GlobalProps.GetPersonMonitoring();
            string SOtherCriteria = MForm.GlobalProps.GetOtherCriteria();
            string SRNEnvironment = MForm.GlobalProps.GetRNEnvironment();
            string SName = MForm.GlobalProps.GetStationName();
            string SCity = MForm.GlobalProps.GetCity(); 
            string SState = MForm.GlobalProps.GetStateProvince();
            string SCountry = MForm.GlobalProps.GetCountry();
            
            // The altitude arrives in meters and is converted to feet for non-metric display, e.g.
            // 100 m becomes 328.08.
            double Meters = MForm.GetAltitude();
            if (! MForm.GlobalProps.GetDistanceIsMetric())
            {
                Meters *= 3.280839895013123; //m->feet
            }

            // Rounded, then formatted with group separators: 1609.7 becomes 1610, shown as "1,610"
            // where the culture uses a comma.
            int IMeters = (int)Math.Round(Meters);
            string SMeters = IMeters.ToString("N0");
            if (MForm.GlobalProps.GetDistanceIsMetric())
            {
                SMeters += " meters; "; 
            }
            else
            {
                SMeters += " feet; "; 
            }

            // Produces "ID: monitoring; name; city, state, country; N meters; model; environment;
            // criteria". SMeters already carries its own "; ".
            string FooterComment
                = "ID: " + SPersonMon + "; "
                + SName + "; "
                + SCity + ", " + SState + ", " + SCountry + "; " 
                + SMeters 
                + SGeigerModel + "; "
                + SRNEnvironment + "; "
                + SOtherCriteria;

            return FooterComment;
        } // End of GetFooterText

        /// <summary>
        /// Left empty; the picture box shows the drawn bitmap itself.
        /// </summary>
        private void GraphPanel_Paint(object sender, PaintEventArgs e)
        {
        } // End of GraphPanel_Paint

        #endregion |Event Handlers]

        #region [Support Methods]

        private void SetupToolTips()
        {
            // Delays are in milliseconds: a tip appears after 1 s, stays 5 s, and takes 0.5 s to
            // reappear when moving between controls.
            this.MainToolTip.AutoPopDelay = 5000;
            this.MainToolTip.InitialDelay = 1000;
            this.MainToolTip.ReshowDelay = 500;

            this.MainToolTip.OwnerDraw = false;

            // Tips are set even for OptionsButton, which the constructor hides.
            this.MainToolTip.IsBalloon = true;
            this.MainToolTip.SetToolTip(this.RefreshDatesButton, "Refresh Dates (Beg. and End.)");
            this.MainToolTip.SetToolTip(this.CloseButton, "Close");
            this.MainToolTip.SetToolTip(this.RemoveHighestPeakButton, "Remove Highest Peak");
            this.MainToolTip.SetToolTip(this.OptionsButton, "Graph Options");
            this.MainToolTip.SetToolTip(this.PrintButton, "Print Graph Screen");
            this.MainToolTip.SetToolTip(this.SaveImageButton, "Save Graph Image");
            this.MainToolTip.SetToolTip(this.ShowSpreadSheetButton, "View the Spreadsheet"); 
            this.MainToolTip.SetToolTip(this.AHelpButton, "Help");

        } // End of SetupToolTips

        /// <summary>
        /// Go thru the archive historical record array and save to the proper series and establish data bounds.
        /// </summary>
        internal void FillGraphSeries()
        {
            // Rebuild this entire graph.
            this.RNGraph.AvgSeries.Clear();
            // All three series are emptied first so repeated calls rebuild the graph instead of
            // adding to it.
            this.RNGraph.MinSeries.Clear();
            this.RNGraph.MaxSeries.Clear();

            // Only entries below LastHourlyDataArray are read; the rest of the array is ignored.
            StationHourlyCPM[] Arr = MForm.GetLocalHistoryData().GetHourlyDataArray();
            int LastHourlyDataArray = MForm.GetLocalHistoryData().GetLastHourlyDataArray();

            // One ECTime is reused for every record to turn its time index into milliseconds.
            ECTime ETime = new ECTime();

            // We save the data as found in the file, because any interpolation was already done when making the files.
            for (int i = 0; i < LastHourlyDataArray; i++)
            {
                StationHourlyCPM R = Arr[i];
                // An hour whose MaxCPM is below 1 is treated as empty and dropped from all three
                // series. A zero minimum paired with a positive maximum is still plotted.
                if (R.MaxCPM < 1)
                {
                    continue;
                }

                // Use for begin
                if (BeginDateIndex > 0)
                {
                    // The bound is inclusive: with BeginDateIndex 500, a record at 500 is kept and
                    // one at 499 is skipped.
                    if (R.TimeIndex < BeginDateIndex)
                    { 
                        continue;
                    }
                }

                // If EndDateIndex is below BeginDateIndex, no record passes both tests and the
                // graph is empty.
                if (EndDateIndex > 0)
                {
                    if (R.TimeIndex > EndDateIndex)
                    {
                        continue;
                    }
                }

                ETime.SetFromIndex(R.TimeIndex);
                // The x-axis value, shared by all three points built from this record.
                UInt64 X = (UInt64)ETime.GetTotalMilliseconds();

                GraphPoint P;

                // Each series gets its own new point with the same time and its own CPM value.
                P = new GraphPoint();
                P.TimeIndex = R.TimeIndex;
                P.TimeMillisec = X; // This is the same a ECTime.TotalMilliseconds.
                P.CPM = R.MinCPM;
                this.RNGraph.MinSeries.AddGPointRec(P);

                P = new GraphPoint();
                P.TimeIndex = R.TimeIndex;
                P.TimeMillisec = X; // This is the same a ECTime.TotalMilliseconds.
                P.CPM = R.MaxCPM;
                this.RNGraph.MaxSeries.AddGPointRec(P);

                P = new GraphPoint();
                P.TimeIndex = R.TimeIndex;
                P.TimeMillisec = X; // This is the same a ECTime.TotalMilliseconds.
                P.CPM = R.AverageCPM;
                this.RNGraph.AvgSeries.AddGPointRec(P);
            }

            // Redraws here so callers need not draw again after refilling.
            DrawToGraphBitmap();
        } // End of FillGraphSeries

        private void ShowSpreadSheetButton_Click(object sender, EventArgs e)
        {
            // Opens the spreadsheet for the whole history through the main form.
            MForm.ShowArchiveSpreadSheetForm();
        } // End of ShowSpreadSheetButton_Click

        // This routine will save the graph to a file as a JPEG type.
        // FileName is a fully qualified path name.
        private bool SaveGraphToFile(string FileName)
        {
            // Stays true; every failure path returns false directly instead.
            bool Success = true;

            using (Graphics newGraphics = this.CreateGraphics())
            {
                if (newGraphics == null)
                {
                    return false;
                }

                // For CreateGraphics().
                Size Sz = new Size();
                // Uses the whole form's size, so the saved image includes the menu and toolbar,
                // not just the graph.
                Sz = this.Size;

                // A form narrower or shorter than 10 pixels is not saved.
                if (Sz.Width < 10)
                {
                    return false;
                }

                if (Sz.Height < 10)
                {
                    return false;
                }

                // Create a bitmap.
                using (Bitmap ImageFile = new Bitmap(Sz.Width, Sz.Height, newGraphics))
                {
                    if (ImageFile == null)
                    {
                        return false;
                    }

                    // DrawToBitmap renders the form's current appearance into this rectangle of
                    // the bitmap.
                    Rectangle DrawingRectangle = new Rectangle(0,0, Sz.Width, Sz.Height);

                    // Now try to save the graphic to file.
                    this.DrawToBitmap(ImageFile, DrawingRectangle);

                    try
                    {
                        // Backslashes become the platform separator; on Windows this changes
                        // nothing.
                        ImageFile.Save(FileName.Replace('\\', System.IO.Path.DirectorySeparatorChar), ImageFormat.Jpeg);
                    }
                    catch (Exception Ex)
                    {
                        // Shows the path and the exception text. Returning false keeps the caller
                        // from showing its success message.
                        MessageBox.Show("Error: Can not save the image file.\r\n"+FileName+"\r\n"+ Ex.Message,
                            "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }

            return Success;
        } // End of SaveGraphToFile

        #endregion [Support Methods]

        #region [Bitmap Drawing and Printing]

        private void SaveImageButton_Click(object sender, EventArgs e)
        {
            // Only .jpg is offered, matching the JPEG encoding used in SaveGraphToFile.
            SaveFileDialog1.Filter = "JPEG Image Files (*.jpg)|*.jpg";
            SaveFileDialog1.RestoreDirectory = false;

            SaveFileDialog1.InitialDirectory = MForm.GetMainDataDirectoryFixed() + @"MyData\Graphs";

            SaveFileDialog1.AddExtension = true;
            SaveFileDialog1.Title = "GeigerGraph";
            ECTime Now = new ECTime();
            Now.SetToNow();

            // Day parts are not zero padded: month 3, day 7 gives "_3_7.jpg".
            SaveFileDialog1.FileName = "HistoricSSheet_" + Now.GetLocalYear().ToString() + "_" +
                Now.GetLocalMonth().ToString() + "_" + Now.GetLocalDay().ToString() +  ".jpg";

            // The graph is redrawn and the form updated on both paths, so the area under the
            // closed dialog is repainted before any capture.
            if (SaveFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                // Draw back to the screen, and return.
                DrawToGraphBitmap();
                Update();
                return;
            }

            // Draw back to the screen.
            DrawToGraphBitmap();
            Update();

            string FileName = SaveFileDialog1.FileName;
            // Success is reported only on true; failures are already reported inside
            // SaveGraphToFile.
            if (SaveGraphToFile(FileName))
            {
                MessageBox.Show("The graph image has been saved to:\r\n" + FileName, "GeigerGraph",
                    MessageBoxButtons.OK);
            }
        } // End of SaveImage

        /// <summary>
        /// Redraw on this resize event.
        /// </summary>
        private void GraphPanel_Resize(object sender, EventArgs e)
        {
            // Redraws at the panel's new size inside the fixed-size GraphBitmap.
            DrawToGraphBitmap();
        } // End of GraphPanel_Resize

        /// <summary>
        /// First the PrintButton_Click is called, then this is a asynchronous call by the
        /// PrintDialog1.ShowDialog(); This will print an image bitmap of the current pamel display.
        /// </summary>
        private void PrintButton_Click(object sender, EventArgs e)
        {
            // The name shown for this job in the print queue.
            GraphPrintDocument.DocumentName = "Radiation Network Graph";

            // Only Cancel stops here; any other dialog result goes on to capture and print.
            if (System.Windows.Forms.DialogResult.Cancel == PrintDialog1.ShowDialog())
            {
                return;
            }

            // Draw the latest data, then bring our window to the front, then take an image of the
            // window.
            DrawToGraphBitmap();

            // Brings the window to the front and forces a repaint so the snapshot shows it fully
            // drawn.
            BringToFront();
            Update();

            using (Graphics newGraphics = CreateGraphics())
            {
                if (newGraphics == null)
                {
                    string Temp = "There was an error printing the document. (Could not get the screen graphics.)";
                    MessageBox.Show(Temp, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // For CreateGraphics().
                Size Sz = new Size();
                // The whole form is captured, including the menu and toolbar.
                Sz = Size;

                // Kept in a field because the PrintPage handler runs later, from inside Print().
                PrintScreenImage = new Bitmap(Sz.Width, Sz.Height, newGraphics);

                if (PrintScreenImage == null)
                {
                    string Temp = "There was an error printing the document. (Could not get the PrintScreenImage.)";
                    MessageBox.Show(Temp, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                System.Drawing.Rectangle DrawingRectangle = new System.Drawing.Rectangle(0, 0, Sz.Width, Sz.Height);
                DrawToBitmap(PrintScreenImage, DrawingRectangle);
            }

            // And we try to print here.
            GraphPrintDocument.DefaultPageSettings.Landscape = true;
            // Landscape is set on the default page settings before Print raises PrintPage.
            GraphPrintDocument.Print();
        } // End of PrintButton_Click

        // Called asynchronously from the above PrintButton_Click.
        private void GraphPrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Nothing was captured, so the page is left blank.
            if (PrintScreenImage == null)
            {
                return;
            }

            Rectangle PageBounds = new Rectangle();
            PageBounds = this.GraphPrintDocument.DefaultPageSettings.Bounds;
            // Page bounds are in hundredths of an inch, so this leaves a one-inch margin on each
            // side. For example, 1100×850 becomes 900×650 at (100,100).
            PageBounds.X += 100;
            PageBounds.Y += 100;
            PageBounds.Width -= 200;
            PageBounds.Height -= 200;

            try
            {
                // The snapshot is stretched to the rectangle without keeping its aspect ratio.
                // Drawing errors are swallowed.
                e.Graphics.DrawImage(this.PrintScreenImage, PageBounds);
            }
            catch (Exception)
            {
            }

            // Disposed after the first page, so only one page carries the image; any further
            // PrintPage call returns early.
            PrintScreenImage.Dispose();
            PrintScreenImage = null;
        } // End of GraphPrintDocument_PrintPage

        #endregion [Bitmap Drawing and Printing]

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The menu item and the toolbar button share this handler.
            AHelpButton_Click(sender, e);
        } // End of helpToolStripMenuItem1_Click

        private void AHelpButton_Click(object sender, EventArgs e)
        {
            // A fixed help message shown as-is.
            string Temp = "This Historical Graph spans the entire history of graphing of the radiation count activity since starting with GeigerGraph. For users of the previous GeigerGraph version 4.x, so that your local Historical Graph contains a complete record, make sure that you have already chosen File/Import Old GG4 Data. (Please note that when viewing Historical Graphs of Remote stations, data will go back only as far as November 2012.)\r\n\r\nNotice there are 3 graph lines - Maximum, Average, and Minimum. The Average graph line, like that of the current graph, is simply the familiar average of your activity, except over the entire history.\r\n\r\nThe Maximum and Minimum graph lines have a different structure, though. Because the graph lines are constructed of hourly points, instead of for every minute, those points are taken from the particular minutes of activity that represented the peak and lowest values, respectively, during those 60 minute periods.\r\n\r\nThis graph structure, therefore, offers some useful analytical tools. Since we normally want to probe peak readings, focus on the Maximum graph line. First, you can\"throw out\" any known \"false alerts\" from glitches and the like that distort the graph, by selecting Edit/Remove Highest Peak.\r\n\r\nSecond, in order to hone in on a particular peak reading, first right click on the Graph to resize it by choosing a narrow Start and End point. Then, you can move and hold the Mouse Pointer over any peak to display the exact date and time of the peak value. Use the Mouse Pointer stats at the top of the graph to guide you.\r\n\r\nThird, you can simply right click on that graph peak to display the Daily Spreadsheet of activity containing that peak, so that you can drill down to the exact time of the peak event - within that Spreadsheet, using the Find Maximum CPM function.\r\n\r\nBeyond the particular attributes of the three graph lines, choose View/Spreadsheet to display the spreadsheet for the entire history as shown by the graph.\r\n\r\nNote that the footer information to this spreadsheet uses the most recent data from the Identify Monitoring Station screen, which could have changed over the years. So if you see an immediately step up or down of the basic graph lines, it would typically mean conversion at that time to another Geiger counter model with a different count rate.\r\n\r\nAnother pointer - intermittent Monitoring Stations will show horizontal graph lines between zig-zag periods of monitoring, representing no available data for those times.";

            MessageBox.Show(Temp, "GeigerGraph", MessageBoxButtons.OK);
        } // End of AHelpButton_Click

        private void saveGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveImageButton_Click(sender, e);
        } // End of saveGraphToolStripMenuItem_Click

        private void spreadsheetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowSpreadSheetButton_Click(sender, e);
        } // End of spreadsheetToolStripMenuItem_Click

        private void printGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintButton_Click(sender, e);
        } // End of printGraphToolStripMenuItem_Click

        ///<summary>
        /// Don't destroy this window, we might just show it again.
        /// So just hide it here, and cancel the close.
        ///</summary>
        private void ArchiveGraphForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelled for every close reason, so the form survives and keeps its state.
            // Resources are released only through FreeEverything.
            e.Cancel = true; this.Hide();
        } // End of ArchiveGraphForm_FormClosing

        /// <summary>
        /// Update the graph bitmap to the most recent data and time.
        /// </summary>
        private void DrawToGraphBitmap()
        {
            // The guards run in order and return silently. Only a failure inside the drawing
            // itself is reported.
            if (! IsEnabled)
            {
                return;
            }

            if (GraphBitmap == null)
            {
                return;
            }

            if (RNGraph == null)
            {
                return;
            }

            Size Sz = new Size();
            // Draws at the panel's size, not the bitmap's. A panel under 10 pixels in either
            // direction, such as when minimized, is skipped.
            Sz = GraphPanel.Size;
            if (Sz.Width < 10)
            {
                return;
            }

            if (Sz.Height < 10)
            {
                return;
            }

            // First, redraw the Radiation Network Graph bitmap.
            // Update the graph bitmap.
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

                    // RNGraph renders the current series into GraphBitmap, using the panel's width
                    // and height.
                    RNGraph.Draw(Sz.Width, Sz.Height, BitGraph);
                }

                // Reassigning the image makes the picture box show the updated bitmap contents.
                GraphPictureBox.Image = GraphBitmap as System.Drawing.Image;
            }
            catch (Exception Ex)
            {
                // Errors are shown in a message box rather than thrown, so callers such as resize
                // handlers continue.
                MessageBox.Show("Error: Can't draw to the graph bitmap.\r\n"+Ex.Message,
                    "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return;
        } // End of DrawToGraphBitmap

        #region [Right Click Menus and World Event Pickup]
        ///<summary>
        /// As the mouse moves along the max graph line, display the date and time, and the max CPM.
        ///</summary>
        private void GraphPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Save for a possible right click event.
            LastMouseX = e.X;
            // Saved for later use; the y value is never read.
            LastMouseY = e.Y;

            // Convert to a GraphPoint. If CPM < 1, we had nothing, or a nearest point beyond the normal
            // range of points.
            GraphPoint GPoint = RNGraph.GetMaxNearestGraphPoint(LastMouseX);
            // A CPM below 1 means no point was found, so the label shows n/a.
            if (GPoint.CPM < 1)
            {
                MouseLabel.Text = "Mouse Pointer Max CPM: n/a";
                return;
            }

            ECTime ETime = new ECTime(GPoint.TimeIndex);

            // The CPM gets group separators, e.g. 1234 shows as "1,234", followed by local time
            // and short date.
            string Temp = "Mouse Pointer Max CPM: " + GPoint.CPM.ToString("N0") + "  at " +
                ETime.ToLocalTimeString() + " on " + ETime.ToLocalDateStringShort();

            MouseLabel.Text = Temp;
        } // End of GraphPictureBox_MouseMove

        private void GraphPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Fires for any button, including the right click that opens the context menu, so the
            // selection is set before a menu item runs.
            LastMouseX = e.X;
            LastMouseY = e.Y;

            GraphPoint GPoint = RNGraph.GetMaxNearestGraphPoint(LastMouseX);
            // With no nearby point, SelectedDateIndex keeps its previous value.
            if (GPoint.CPM < 1)
            {
                return;
            }

            ECTime ETime = new ECTime(GPoint.TimeIndex);

            // The time index is passed through ECTime and stored for the context-menu items.
            this.SelectedDateIndex = ETime.GetIndex();
        } // End of GraphPictureBox_MouseDown

        // This will show the proper Daily Spreadsheet by searching for the currently set filename.
        private void ShowDailySpreadsheet()
        {
            // The alternate path is used only when it has at least 3 characters; otherwise the
            // main data directory is used.
            string DirPath = MForm.GlobalProps.GetAlternateDataPath();
            if (DirPath.Length < 3)
            {
                DirPath = MForm.GetMainDataDirectoryFixed();
            }
            // Plain string concatenation, so the base path must end with a separator for this to
            // form a valid folder.
            DirPath += @"RawData\HistoricalData\";

            if (! System.IO.Directory.Exists(DirPath))
            {
                DirPath = MForm.GetMainDataDirectoryFixed();
                DirPath += @"RawData\HistoricalData\";

                // If the folder is missing, the saved alternate path is reset to empty so later
                // lookups go straight to the default.
                MForm.GlobalProps.SetAlternateDataPath(""); // Set back to default
            }

            string FName;
            ECTime ETime = new ECTime(SelectedDateIndex);

            // Built from the selected index's local date, without zero padding: month 3, day 7
            // gives "GGData_<year>_3_7.txt".
            FName = DirPath + "GGData_" + ETime.GetLocalYear().ToString() + "_" +
                ETime.GetLocalMonth().ToString() + "_" + ETime.GetLocalDay().ToString() + ".txt";
            
            // Some earlier versions of GeigerGraph failed to correct files with a negative zero date string. Check both.
            if (! File.Exists(FName))
            {
                // The fallback name drops only the underscore after the prefix, e.g.
                // "GGData_<year>_3_7.txt" becomes "GGData<year>_3_7.txt".
                FName = FName.Replace("GGData_", "GGData");
            }

            // When neither name exists, the message shows the last name tried and nothing opens.
            if (! File.Exists(FName))
            {
                MessageBox.Show("Could not find the file: \r\n" + FName, "GeigerGraph",
                    MessageBoxButtons.OK);
                return;
            }

            // The main form opens the daily spreadsheet window for this file.
            MForm.ShowArchiveDailySpreadSheetForm(FName);

        } // End of ShowDailySpreadsheet

        private void RemoveHighestPeakButton_Click(object sender, EventArgs e)
        {
            // The toolbar button and the Edit menu item run the same removal.
            removeHighestPeakToolStripMenuItem1_Click(sender, e);
        } // End of RemoveHighestPeakButton_Click

        private void RemoveHighestPeak()
        {
            // The peak is removed from the history data itself; the graph is then rebuilt from the
            // changed data.
            MForm.GetLocalHistoryData().RemoveHighestPeak();
            FillGraphSeries(); // This also calls draw.
        } // End of RemoveHighestPeak

        private void removeHighestPeakToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            RemoveHighestPeak();
        } // End of removeHighestPeakToolStripMenuItem1_Click

        private void graphOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The options form is disposed by the using block. The graph is refilled whatever the
            // dialog result.
            ArchiveGraphOptionsForm Form = new ArchiveGraphOptionsForm(MForm);
            using (Form)
            {
                Form.ShowDialog();
                FillGraphSeries(); // This also calls draw.
            }
        } // End of graphOptionsToolStripMenuItem_Click

        private void clearAndRestartGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both bounds are cleared before hiding, so the graph the main form shows next covers
            // the full history.
            this.BeginDateIndex = 0;
            this.EndDateIndex = 0;

            Hide();
            MForm.ShowLocalHistoricalGraph(true);
        } // End of clearAndRestartGraphToolStripMenuItem_Click

        private void OptionsButton_Click(object sender, EventArgs e)
        {
            graphOptionsToolStripMenuItem_Click(sender, e);
        } // End of OptionsButton_Click

        private void startGraphHereToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // If nothing was ever selected, SelectedDateIndex is 0, which removes the start bound
            // instead of setting one.
            this.BeginDateIndex = this.SelectedDateIndex;
            FillGraphSeries();
            DrawToGraphBitmap();
        } // End of startGraphHereToolStripMenuItem_Click

        private void endGraphHereToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An end earlier than the current start leaves no points to plot.
            this.EndDateIndex = this.SelectedDateIndex;
            FillGraphSeries();
            DrawToGraphBitmap();
        } // End of endGraphHereToolStripMenuItem_Click

        private void showDailySpreadsheetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowDailySpreadsheet();
        } // End of showDailySpreadsheetToolStripMenuItem_Click

        private void clearBeginningAndEndingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clearing both bounds brings back the whole history.
            this.EndDateIndex = 0;
            this.BeginDateIndex = 0;
            FillGraphSeries();
            DrawToGraphBitmap();
        } // End of clearBeginningAndEndingToolStripMenuItem_Click

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Refresh in the Edit menu is the same action as clearing both bounds.
            clearBeginningAndEndingToolStripMenuItem_Click(sender, e);
        } // End of refreshToolStripMenuItem_Click

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // The toolbar Close button only hides the form, like the menu item.
            closeToolStripMenuItem_Click(sender, e);
        } // End of CloseButton_Click

        private void RefreshDatesButton_Click(object sender, EventArgs e)
        {
            // The toolbar refresh button clears both bounds, the same as the menu item.
            clearBeginningAndEndingToolStripMenuItem_Click(sender, e);
        } // End of RefreshDatesButton_Click

        #endregion [Right Click Menus and World Event Pickup]

        #region [Windows Form Designer generated code]

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Frees only the designer's components. GraphBitmap and the print snapshot are
            // released by FreeEverything instead.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArchiveGraphForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeHighestPeakToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAndRestartGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spreadsheetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.TopPanel = new System.Windows.Forms.Panel();
            this.RefreshDatesButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.OptionsButton = new System.Windows.Forms.Button();
            this.RemoveHighestPeakButton = new System.Windows.Forms.Button();
            this.ClickGraphLabel = new System.Windows.Forms.Label();
            this.MouseLabel = new System.Windows.Forms.Label();
            this.ShowSpreadSheetButton = new System.Windows.Forms.Button();
            this.PrintButton = new System.Windows.Forms.Button();
            this.AHelpButton = new System.Windows.Forms.Button();
            this.SaveImageButton = new System.Windows.Forms.Button();
            this.GraphPanel = new System.Windows.Forms.Panel();
            this.GraphPictureBox = new System.Windows.Forms.PictureBox();
            this.GraphContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.startGraphHereToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.endGraphHereToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearBeginningAndEndingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showDailySpreadsheetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.MainToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.GraphPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.PrintDialog1 = new System.Windows.Forms.PrintDialog();
            this.menuStrip1.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.GraphPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GraphPictureBox)).BeginInit();
            this.GraphContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(782, 28);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printGraphToolStripMenuItem,
            this.saveGraphToolStripMenuItem,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(44, 24);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // printGraphToolStripMenuItem
            // 
            this.printGraphToolStripMenuItem.Name = "printGraphToolStripMenuItem";
            this.printGraphToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.printGraphToolStripMenuItem.Text = "&Print Graph";
            this.printGraphToolStripMenuItem.Click += new System.EventHandler(this.printGraphToolStripMenuItem_Click);
            // 
            // saveGraphToolStripMenuItem
            // 
            this.saveGraphToolStripMenuItem.Name = "saveGraphToolStripMenuItem";
            this.saveGraphToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.saveGraphToolStripMenuItem.Text = "&Save Graph";
            this.saveGraphToolStripMenuItem.Click += new System.EventHandler(this.saveGraphToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.closeToolStripMenuItem.Text = "&Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeHighestPeakToolStripMenuItem1,
            this.refreshToolStripMenuItem,
            this.clearAndRestartGraphToolStripMenuItem,
            this.graphOptionsToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(47, 24);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // removeHighestPeakToolStripMenuItem1
            // 
            this.removeHighestPeakToolStripMenuItem1.Name = "removeHighestPeakToolStripMenuItem1";
            this.removeHighestPeakToolStripMenuItem1.Size = new System.Drawing.Size(273, 24);
            this.removeHighestPeakToolStripMenuItem1.Text = "Remove Highest &Peak";
            this.removeHighestPeakToolStripMenuItem1.Click += new System.EventHandler(this.removeHighestPeakToolStripMenuItem1_Click);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(273, 24);
            this.refreshToolStripMenuItem.Text = "Refresh &Dates (Beg. and End.)";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // clearAndRestartGraphToolStripMenuItem
            // 
            this.clearAndRestartGraphToolStripMenuItem.Name = "clearAndRestartGraphToolStripMenuItem";
            this.clearAndRestartGraphToolStripMenuItem.Size = new System.Drawing.Size(273, 24);
            this.clearAndRestartGraphToolStripMenuItem.Text = "&Clear and Restart Graph";
            this.clearAndRestartGraphToolStripMenuItem.Click += new System.EventHandler(this.clearAndRestartGraphToolStripMenuItem_Click);
            // 
            // graphOptionsToolStripMenuItem
            // 
            this.graphOptionsToolStripMenuItem.Name = "graphOptionsToolStripMenuItem";
            this.graphOptionsToolStripMenuItem.Size = new System.Drawing.Size(273, 24);
            this.graphOptionsToolStripMenuItem.Text = "Graph &Options";
            this.graphOptionsToolStripMenuItem.Click += new System.EventHandler(this.graphOptionsToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.spreadsheetToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(53, 24);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // spreadsheetToolStripMenuItem
            // 
            this.spreadsheetToolStripMenuItem.Name = "spreadsheetToolStripMenuItem";
            this.spreadsheetToolStripMenuItem.Size = new System.Drawing.Size(160, 24);
            this.spreadsheetToolStripMenuItem.Text = "&Spreadsheet";
            this.spreadsheetToolStripMenuItem.Click += new System.EventHandler(this.spreadsheetToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem1});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(53, 24);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(110, 24);
            this.helpToolStripMenuItem1.Text = "&Help";
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            // 
            // TopPanel
            // 
            this.TopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TopPanel.Controls.Add(this.RefreshDatesButton);
            this.TopPanel.Controls.Add(this.CloseButton);
            this.TopPanel.Controls.Add(this.OptionsButton);
            this.TopPanel.Controls.Add(this.RemoveHighestPeakButton);
            this.TopPanel.Controls.Add(this.ClickGraphLabel);
            this.TopPanel.Controls.Add(this.MouseLabel);
            this.TopPanel.Controls.Add(this.ShowSpreadSheetButton);
            this.TopPanel.Controls.Add(this.PrintButton);
            this.TopPanel.Controls.Add(this.AHelpButton);
            this.TopPanel.Controls.Add(this.SaveImageButton);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 28);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(782, 32);
            this.TopPanel.TabIndex = 1;
            // 
            // RefreshDatesButton
            // 
            this.RefreshDatesButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RefreshDatesButton.FlatAppearance.BorderSize = 0;
            this.RefreshDatesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RefreshDatesButton.Image = ((System.Drawing.Image)(resources.GetObject("RefreshDatesButton.Image")));
            this.RefreshDatesButton.Location = new System.Drawing.Point(116, 2);
            this.RefreshDatesButton.Name = "RefreshDatesButton";
            this.RefreshDatesButton.Size = new System.Drawing.Size(26, 26);
            this.RefreshDatesButton.TabIndex = 21;
            this.RefreshDatesButton.UseVisualStyleBackColor = true;
            this.RefreshDatesButton.Click += new System.EventHandler(this.RefreshDatesButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CloseButton.FlatAppearance.BorderSize = 0;
            this.CloseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject("CloseButton.Image")));
            this.CloseButton.Location = new System.Drawing.Point(2, 2);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(26, 26);
            this.CloseButton.TabIndex = 19;
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // OptionsButton
            // 
            this.OptionsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OptionsButton.FlatAppearance.BorderSize = 0;
            this.OptionsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OptionsButton.Image = ((System.Drawing.Image)(resources.GetObject("OptionsButton.Image")));
            this.OptionsButton.Location = new System.Drawing.Point(676, 2);
            this.OptionsButton.Name = "OptionsButton";
            this.OptionsButton.Size = new System.Drawing.Size(26, 26);
            this.OptionsButton.TabIndex = 18;
            this.OptionsButton.UseVisualStyleBackColor = true;
            this.OptionsButton.Click += new System.EventHandler(this.OptionsButton_Click);
            // 
            // RemoveHighestPeakButton
            // 
            this.RemoveHighestPeakButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RemoveHighestPeakButton.FlatAppearance.BorderSize = 0;
            this.RemoveHighestPeakButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RemoveHighestPeakButton.Image = ((System.Drawing.Image)(resources.GetObject("RemoveHighestPeakButton.Image")));
            this.RemoveHighestPeakButton.Location = new System.Drawing.Point(86, 2);
            this.RemoveHighestPeakButton.Name = "RemoveHighestPeakButton";
            this.RemoveHighestPeakButton.Size = new System.Drawing.Size(26, 26);
            this.RemoveHighestPeakButton.TabIndex = 17;
            this.RemoveHighestPeakButton.UseVisualStyleBackColor = true;
            this.RemoveHighestPeakButton.Click += new System.EventHandler(this.RemoveHighestPeakButton_Click);
            // 
            // ClickGraphLabel
            // 
            this.ClickGraphLabel.AutoSize = true;
            this.ClickGraphLabel.Location = new System.Drawing.Point(236, 6);
            this.ClickGraphLabel.Name = "ClickGraphLabel";
            this.ClickGraphLabel.Size = new System.Drawing.Size(183, 18);
            this.ClickGraphLabel.TabIndex = 16;
            this.ClickGraphLabel.Text = "Right-click graph for more.";
            // 
            // MouseLabel
            // 
            this.MouseLabel.AutoSize = true;
            this.MouseLabel.Location = new System.Drawing.Point(442, 6);
            this.MouseLabel.Name = "MouseLabel";
            this.MouseLabel.Size = new System.Drawing.Size(109, 18);
            this.MouseLabel.TabIndex = 12;
            this.MouseLabel.Text = "Mouse Pointer:";
            // 
            // ShowSpreadSheetButton
            // 
            this.ShowSpreadSheetButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowSpreadSheetButton.FlatAppearance.BorderSize = 0;
            this.ShowSpreadSheetButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowSpreadSheetButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowSpreadSheetButton.Image")));
            this.ShowSpreadSheetButton.Location = new System.Drawing.Point(58, 2);
            this.ShowSpreadSheetButton.Name = "ShowSpreadSheetButton";
            this.ShowSpreadSheetButton.Size = new System.Drawing.Size(26, 26);
            this.ShowSpreadSheetButton.TabIndex = 11;
            this.ShowSpreadSheetButton.UseVisualStyleBackColor = true;
            this.ShowSpreadSheetButton.Click += new System.EventHandler(this.ShowSpreadSheetButton_Click);
            // 
            // PrintButton
            // 
            this.PrintButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PrintButton.FlatAppearance.BorderSize = 0;
            this.PrintButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PrintButton.Image = ((System.Drawing.Image)(resources.GetObject("PrintButton.Image")));
            this.PrintButton.Location = new System.Drawing.Point(146, 2);
            this.PrintButton.Name = "PrintButton";
            this.PrintButton.Size = new System.Drawing.Size(26, 26);
            this.PrintButton.TabIndex = 9;
            this.PrintButton.UseVisualStyleBackColor = true;
            this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
            // 
            // AHelpButton
            // 
            this.AHelpButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AHelpButton.FlatAppearance.BorderSize = 0;
            this.AHelpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AHelpButton.Image = ((System.Drawing.Image)(resources.GetObject("AHelpButton.Image")));
            this.AHelpButton.Location = new System.Drawing.Point(176, 2);
            this.AHelpButton.Name = "AHelpButton";
            this.AHelpButton.Size = new System.Drawing.Size(26, 26);
            this.AHelpButton.TabIndex = 10;
            this.AHelpButton.UseVisualStyleBackColor = true;
            this.AHelpButton.Click += new System.EventHandler(this.AHelpButton_Click);
            // 
            // SaveImageButton
            // 
            this.SaveImageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SaveImageButton.FlatAppearance.BorderSize = 0;
            this.SaveImageButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SaveImageButton.Image = ((System.Drawing.Image)(resources.GetObject("SaveImageButton.Image")));
            this.SaveImageButton.Location = new System.Drawing.Point(30, 2);
            this.SaveImageButton.Name = "SaveImageButton";
            this.SaveImageButton.Size = new System.Drawing.Size(26, 26);
            this.SaveImageButton.TabIndex = 8;
            this.SaveImageButton.UseVisualStyleBackColor = true;
            this.SaveImageButton.Click += new System.EventHandler(this.SaveImageButton_Click);
            // 
            // GraphPanel
            // 
            this.GraphPanel.Controls.Add(this.GraphPictureBox);
            this.GraphPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GraphPanel.Location = new System.Drawing.Point(0, 60);
            this.GraphPanel.Name = "GraphPanel";
            this.GraphPanel.Size = new System.Drawing.Size(782, 445);
            this.GraphPanel.TabIndex = 2;
            this.GraphPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphPanel_Paint);
            this.GraphPanel.Resize += new System.EventHandler(this.GraphPanel_Resize);
            // 
            // GraphPictureBox
            // 
            this.GraphPictureBox.ContextMenuStrip = this.GraphContextMenuStrip;
            this.GraphPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GraphPictureBox.Location = new System.Drawing.Point(0, 0);
            this.GraphPictureBox.Name = "GraphPictureBox";
            this.GraphPictureBox.Size = new System.Drawing.Size(782, 445);
            this.GraphPictureBox.TabIndex = 0;
            this.GraphPictureBox.TabStop = false;
            this.GraphPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GraphPictureBox_MouseDown);
            this.GraphPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GraphPictureBox_MouseMove);
            // 
            // GraphContextMenuStrip
            // 
            this.GraphContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startGraphHereToolStripMenuItem,
            this.endGraphHereToolStripMenuItem,
            this.clearBeginningAndEndingToolStripMenuItem,
            this.showDailySpreadsheetToolStripMenuItem});
            this.GraphContextMenuStrip.Name = "GraphContextMenuStrip";
            this.GraphContextMenuStrip.Size = new System.Drawing.Size(307, 100);
            // 
            // startGraphHereToolStripMenuItem
            // 
            this.startGraphHereToolStripMenuItem.Name = "startGraphHereToolStripMenuItem";
            this.startGraphHereToolStripMenuItem.Size = new System.Drawing.Size(306, 24);
            this.startGraphHereToolStripMenuItem.Text = "Start Graph Here";
            this.startGraphHereToolStripMenuItem.Click += new System.EventHandler(this.startGraphHereToolStripMenuItem_Click);
            // 
            // endGraphHereToolStripMenuItem
            // 
            this.endGraphHereToolStripMenuItem.Name = "endGraphHereToolStripMenuItem";
            this.endGraphHereToolStripMenuItem.Size = new System.Drawing.Size(306, 24);
            this.endGraphHereToolStripMenuItem.Text = "End Graph Here";
            this.endGraphHereToolStripMenuItem.Click += new System.EventHandler(this.endGraphHereToolStripMenuItem_Click);
            // 
            // clearBeginningAndEndingToolStripMenuItem
            // 
            this.clearBeginningAndEndingToolStripMenuItem.Name = "clearBeginningAndEndingToolStripMenuItem";
            this.clearBeginningAndEndingToolStripMenuItem.Size = new System.Drawing.Size(306, 24);
            this.clearBeginningAndEndingToolStripMenuItem.Text = "Clear Graph Beginning and Ending";
            this.clearBeginningAndEndingToolStripMenuItem.Click += new System.EventHandler(this.clearBeginningAndEndingToolStripMenuItem_Click);
            // 
            // showDailySpreadsheetToolStripMenuItem
            // 
            this.showDailySpreadsheetToolStripMenuItem.Name = "showDailySpreadsheetToolStripMenuItem";
            this.showDailySpreadsheetToolStripMenuItem.Size = new System.Drawing.Size(306, 24);
            this.showDailySpreadsheetToolStripMenuItem.Text = "Show Daily Spreadsheet";
            this.showDailySpreadsheetToolStripMenuItem.Click += new System.EventHandler(this.showDailySpreadsheetToolStripMenuItem_Click);
            // 
            // OpenFileDialog1
            // 
            this.OpenFileDialog1.FileName = "openFileDialog1";
            // 
            // GraphPrintDocument
            // 
            this.GraphPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.GraphPrintDocument_PrintPage);
            // 
            // PrintDialog1
            // 
            this.PrintDialog1.Document = this.GraphPrintDocument;
            this.PrintDialog1.UseEXDialog = true;
            // 
            // ArchiveGraphForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(782, 505);
            this.Controls.Add(this.GraphPanel);
            this.Controls.Add(this.TopPanel);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ArchiveGraphForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Historical Graph";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ArchiveGraphForm_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.GraphPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GraphPictureBox)).EndInit();
            this.GraphContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        } // End of InitializeComponent

        #endregion Windows Form Designer generated code

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.Button PrintButton;
        private System.Windows.Forms.Button AHelpButton;
        private System.Windows.Forms.Button SaveImageButton;
        private System.Windows.Forms.Panel GraphPanel;
        private System.Windows.Forms.Button ShowSpreadSheetButton;
        private System.Windows.Forms.OpenFileDialog OpenFileDialog1;
        private System.Windows.Forms.ToolTip MainToolTip;
        private System.Windows.Forms.SaveFileDialog SaveFileDialog1;
        /// <summary>
        /// Its PrintPage event goes to GraphPrintDocument_PrintPage, and PrintDialog1 targets this
        /// document.
        /// </summary>
        private System.Drawing.Printing.PrintDocument GraphPrintDocument;
        private System.Windows.Forms.PrintDialog PrintDialog1;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem saveGraphToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem spreadsheetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printGraphToolStripMenuItem;
        /// <summary>
        /// Shows GraphBitmap, uses GraphContextMenuStrip for right clicks, and feeds the mouse
        /// handlers that set the selection.
        /// </summary>
        private System.Windows.Forms.PictureBox GraphPictureBox;
        private System.Windows.Forms.Label MouseLabel;
        private System.Windows.Forms.Label ClickGraphLabel;
        private System.Windows.Forms.Button RemoveHighestPeakButton;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeHighestPeakToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem graphOptionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearAndRestartGraphToolStripMenuItem;
        private System.Windows.Forms.Button OptionsButton;
        /// <summary>
        /// Holds the start, end, clear-bounds and daily-spreadsheet items, all of which act on
        /// SelectedDateIndex or the bounds.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip GraphContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem startGraphHereToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem endGraphHereToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearBeginningAndEndingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showDailySpreadsheetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Button RefreshDatesButton;

        #endregion

    } // End of class ArchiveGraphForm
} // End of namespace TelvoTor
