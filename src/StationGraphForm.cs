/*
 * Shows one station's radiation graph in its own window and, for stations that report GPS, a
 * position panel laid over the graph's bottom-right corner. The window owns a bitmap that a
 * StationGraph object draws into, and the picture box displays it; UpdateGraphData is the periodic
 * entry point that refreshes the GPS labels, graph data and footer, then redraws. The toolbar and
 * context menus send most actions back to MainForm or the station: the map, reports, chat,
 * spreadsheets and history downloads. Closing only hides the window. FreeEverything releases the
 * bitmaps and turns off all later drawing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;


namespace TelvoTor {
    /// <summary>
    /// Each instance is tied to one station for its whole life; the station object supplies both
    /// the graph data and the GPS values.
    /// </summary>
    public class StationGraphForm : Form {
        /// <summary>
        /// Main form, used for global unit settings, the data directory, the main map, centering
        /// and history requests.
        /// </summary>
        MainForm MForm;
        /// <summary>
        /// The station whose readings and GPS values this window shows.
        /// </summary>
        CysaNiaStation Station;

        /// <summary>
        /// Holds the series, titles and footer, and draws them onto GraphBitmap in
        /// DrawToGraphBitmap.
        /// </summary>
        StationGraph SGraph;

        /// <summary>
        /// Set true only at the end of the public constructor and false in FreeEverything.
        /// UpdateGraphData and DrawToGraphBitmap do nothing while it is false, so they never touch
        /// bitmaps that are not built yet or already disposed.
        /// </summary>
        bool IsEnabled = false;

        /// <summary>
        /// Snapshot of the whole window, made in PrintGraphButton_Click and disposed by
        /// GraphPrintDocument_PrintPage once drawn on the page.
        /// </summary>
        Bitmap PrintGraphImage = null;

        /// <summary>
        /// False while the title shows the station name and true while it shows the location; each
        /// ToggleTitleButton_Click flips it.
        /// </summary>
        bool ToggleTitleVal = false;

        /// <summary>
        /// Set to now each time a non-empty GPS status arrives; when it is more than 195 seconds
        /// old the GPS panel and its open button are hidden.
        /// </summary>
        ECTime LastGPSTime;

        /// <summary>
        /// Drawing target shown by GraphPictureBox. It is resized only to grow, so it can be larger
        /// than the panel it fills.
        /// </summary>
        private Bitmap GraphBitmap = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.Button IDButton;
        private System.Windows.Forms.Panel GraphPanel;
        private System.Windows.Forms.Button GoToStationButton;
        private System.Windows.Forms.Button SpreadsheetButton;
        private System.Windows.Forms.Button ReportButton;
        private System.Windows.Forms.Button PrivateChatButton;
        private System.Windows.Forms.Button PrintGraphButton;
        private System.Windows.Forms.Button SaveImageButton;
        private System.Windows.Forms.Button ResetGraphButton;
        private System.Windows.Forms.Button HistoricalGraphButton;
        private System.Windows.Forms.Button RNHelpButton;
        private System.Windows.Forms.ToolTip MainToolTip;
        private System.Drawing.Printing.PrintDocument GraphPrintDocument;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.SaveFileDialog SaveFileDialog1;
        private System.Windows.Forms.Button ToggleTitleButton;
        private System.Windows.Forms.Timer BringToFrontTimer;
        private System.Windows.Forms.Button MoreButtonsButton;
        private System.Windows.Forms.ContextMenuStrip OtherContextMenuStrip;
        private System.Windows.Forms.ContextMenuStrip SpreadsheetContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem viewCurrentSpreadsheetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewHistoricalSpreadsheetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadRecentStationDataToolStripMenuItem;
        private System.Windows.Forms.Panel GPSPanel;
        private System.Windows.Forms.Label GPSBearingValLabel;
        private System.Windows.Forms.Label GPSBearingLabel;
        private System.Windows.Forms.Label GPSDirectionValLabel;
        private System.Windows.Forms.Label GPSDirectionLabel;
        private System.Windows.Forms.Label GPSSpeedValLabel;
        private System.Windows.Forms.Label GPSSpeedLabel;
        private System.Windows.Forms.Label GPSAltitudeValLabel;
        private System.Windows.Forms.Label GPSAltitudeLabel;
        private System.Windows.Forms.Label GPSLongitudeValLabel;
        private System.Windows.Forms.Label GPSLongitudeLabel;
        private System.Windows.Forms.Label GPSLatitudeValLabel;
        private System.Windows.Forms.Label GPSLatitudeLabel;
        private System.Windows.Forms.Label GPSStatusValLabel;
        private System.Windows.Forms.Label GPSStatusLabel;
        private System.Windows.Forms.Panel GPSTopPanel;
        private System.Windows.Forms.Button ShowGPSTrailNoButton;
        private System.Windows.Forms.Button ClearAllCenteredButton;
        private System.Windows.Forms.Button HideGPSPanelButton;
        private System.Windows.Forms.Button ShowGPSTrailButton;
        private System.Windows.Forms.Button CenterMapButton;
        private System.Windows.Forms.Label GPSPanelLabel;
        private System.Windows.Forms.Button OpenGPSButton;
        private System.Windows.Forms.PictureBox GraphPictureBox;
        private System.Windows.Forms.ToolStripMenuItem editOptionsToolStripMenuItem;


        //=====================================
        private StationGraphForm() {
            // Builds the controls only. Station, MForm, SGraph and GraphBitmap stay null and
            // IsEnabled stays false.
            InitializeComponent();
        }

        //-----------------------------------

        internal StationGraphForm( MainForm UseForm, CysaNiaStation UseStation ) {
            // Used by MainForm to create new form for the new station
            InitializeComponent();

            // Station and MForm must be set before SGraph and SetToolTips, which read them.
            Station = UseStation;
            MForm = UseForm;

            // The first bitmap matches the panel size that InitializeComponent set;
            // StationGraphForm_Resize enlarges it later.
            Size GraphPanelSize = GraphPanel.Size;
            GraphBitmap = new Bitmap( GraphPanelSize.Width, GraphPanelSize.Height );
            this.GraphPictureBox.Image = GraphBitmap;

            // Each pair of buttons swaps in one place: the "clear centering" button takes the
            // center button's spot, and the "no trail" button takes the trail button's spot, so
            // only one of each pair is shown at a time.
            CenterMapButton.Visible = true;
            ClearAllCenteredButton.Visible = false;
            ClearAllCenteredButton.Location = CenterMapButton.Location;
            ShowGPSTrailNoButton.Location = ShowGPSTrailButton.Location;

            // The GPS panel stays hidden until UpdateGraphData first sees a non-empty GPS status.
            GPSPanel.Visible = false;
            OpenGPSButton.Visible = false;

            LastGPSTime = new ECTime();

            // Created before SetToolTips and before the title is set, because SetMainTitle is
            // called on it just below.
            SGraph = new StationGraph( MForm );

            SetToolTips();

            // The window caption shows the bare station name, while the graph title adds "
            // Radiation Counts".
            string UseTitle = Station.GetStationName();
            SGraph.SetMainTitle( UseTitle + " Radiation Counts" );
            this.Text = UseTitle;

            // Turned on last, so no update or draw runs against a partly built form.
            IsEnabled = true;
        }


      
        //=====================================
        private void SetToolTips() {

            // ToolTip delays are in milliseconds: a tip appears after 1 s, stays 5 s, and moving
            // to another control reshows it after 0.5 s.
            this.MainToolTip.AutoPopDelay = 5000;
            this.MainToolTip.InitialDelay = 1000;
            this.MainToolTip.ReshowDelay = 500;
            this.MainToolTip.OwnerDraw = false;
            this.MainToolTip.IsBalloon = true;

            this.MainToolTip.SetToolTip( MoreButtonsButton, "Options" );

            string Msg;

            Msg = "Show GPS Trail";
            this.MainToolTip.SetToolTip( ShowGPSTrailButton, Msg );
            Msg = "Don't Show GPS Trail";
            this.MainToolTip.SetToolTip( ShowGPSTrailNoButton, Msg );
            Msg = "Don't Center map on any station";
            this.MainToolTip.SetToolTip( ClearAllCenteredButton, Msg );
            Msg = "Center Map with GPS";
            this.MainToolTip.SetToolTip( CenterMapButton, Msg );

            // Shows whichever of the two trail buttons matches the station's current option;
            // ShowGPSTrailButton_Click swaps them later.
            if( this.Station.GetOptionShowGPSTrail() ) {
                ShowGPSTrailNoButton.Visible = true;
                ShowGPSTrailButton.Visible = false;
            }
            else {
                ShowGPSTrailNoButton.Visible = false;
                ShowGPSTrailButton.Visible = true;
            }

            Msg = "Hide GPS Panel";
            this.MainToolTip.SetToolTip( HideGPSPanelButton, Msg );
            Msg = "Show GPS Panel";
            this.MainToolTip.SetToolTip( OpenGPSButton, Msg );

            Msg = "Toggle Title";
            this.MainToolTip.SetToolTip( ToggleTitleButton, Msg );

            Msg = "Identify station";
            this.MainToolTip.SetToolTip( IDButton, Msg );
            Msg = "Go to this station";
            this.MainToolTip.SetToolTip( GoToStationButton, Msg );
            Msg = "Show Spreadsheet";
            this.MainToolTip.SetToolTip( SpreadsheetButton, Msg );
            Msg = "View Report";
            this.MainToolTip.SetToolTip( ReportButton, Msg );
            Msg = "Private Chat";
            this.MainToolTip.SetToolTip( PrivateChatButton, Msg );
            Msg = "Print Graph";
            this.MainToolTip.SetToolTip( PrintGraphButton, Msg );
            Msg = "Save Image";
            this.MainToolTip.SetToolTip( SaveImageButton, Msg );
            Msg = "Start graph over";
            this.MainToolTip.SetToolTip( ResetGraphButton, Msg );
            Msg = "View Historical Graph";
            this.MainToolTip.SetToolTip( HistoricalGraphButton, Msg );
            Msg = "Help";
            this.MainToolTip.SetToolTip( RNHelpButton, Msg );
        }


        //=====================================
        internal void FreeEverything() {

            // Cleared first so that a later UpdateGraphData or DrawToGraphBitmap returns before
            // reaching the disposed bitmaps.
            IsEnabled = false;

            // A print snapshot that PrintPage never consumed is released here.
            if( PrintGraphImage != null ) {
                PrintGraphImage.Dispose();
                PrintGraphImage = null;
            }

            if( GraphBitmap != null ) {
                GraphBitmap.Dispose();
                GraphBitmap = null;
            }

            SGraph.FreeEverything();
        }

        private void GraphPanel_Paint( object sender, PaintEventArgs e ) {
        }







        // ============================================
        internal void UpdateGraphData( bool IsSimulation ) {

            // After FreeEverything, or when the parameterless constructor was used, calls return
            // at once.
            if( !IsEnabled ) {
                return;
            }

            // A non-empty status marks GPS as live. It refreshes every label in the GPS panel and
            // restarts the 195-second timeout below.
            string GPSStatusS = Station.GetGPSStatus();
            if( GPSStatusS != "" ) {
                LastGPSTime.SetToNow();

                GPSStatusValLabel.Text = GPSStatusS;

                // The panel opens by itself only when the user has not collapsed it; collapsing
                // leaves OpenGPSButton visible, and that blocks this branch.
                if( !GPSPanel.Visible && !OpenGPSButton.Visible ) {
                    GPSPanel.Visible = true;
                    OpenGPSButton.Visible = false;
                }

                double Alt = Station.GetAltitude();
                // The station supplies altitude in meters, which is shown as is or converted to
                // feet. Example: 100 m gives "328 feet".
                if( MForm.GlobalProps.GetDistanceIsMetric() ) {
                    GPSAltitudeValLabel.Text = Alt.ToString( "N0" ) + " meters";
                }
                else {
                    Alt = Alt * 3.28083989501312335958005249343832; // in feet
                    GPSAltitudeValLabel.Text = Alt.ToString( "N0" ) + " feet";
                }

                double Lon = Station.GetLongitude();
                string LonS = "n/a";
                // Longitudes with an absolute value of 200 or more are shown as "n/a"; the others
                // use decimal or degree-minute-second form, following the global setting.
                if( Math.Abs( Lon ) < 200 ) {
                    if( MForm.GlobalProps.GetLatLongIsDecimal() ) {
                        LonS = Lon.ToString( "N4" );
                    }
                    else {
                        LonS = Utility.ShowLongitudeInDegreeMinSec( Lon );
                    }
                }

                GPSLongitudeValLabel.Text = LonS;

                double Lat = Station.GetLatitude();
                string LatS = "n/a";
                // Latitudes must be strictly between -90 and 90, or "n/a" is shown.
                if( Math.Abs( Lat ) < 90 ) {
                    if( MForm.GlobalProps.GetLatLongIsDecimal() ) {
                        LatS = Lat.ToString( "N4" );
                    }
                    else {
                        LatS = Utility.ShowLatitudeInDegreeMinSec( Lat );
                    }
                }

                GPSLatitudeValLabel.Text = LatS;

                double GroundSpeed = Station.GetGroundSpeed();
                // Below 1.9 (kph by the label used) speed, bearing and direction are all shown as
                // "n/a" rather than the station's values.
                if( GroundSpeed < 1.9 ) {
                    GPSSpeedValLabel.Text = "n/a";
                    GPSBearingValLabel.Text = "n/a";
                    GPSDirectionValLabel.Text = "n/a";
                }
                else {
                    // The bearing is rounded to whole degrees. Example: 123.6 gives "124 deg.".
                    int Angle = (int)Math.Round( Station.GetDirectionAngle() );
                    GPSBearingValLabel.Text = Angle.ToString( "N0" ) + " deg.";
                    GPSDirectionValLabel.Text = Station.GetDirectionText();
                    // Speed arrives in kph and is converted only for non-metric display. Example:
                    // 50 kph gives "31.1 mph".
                    if( !MForm.GlobalProps.GetDistanceIsMetric() ) {
                        GroundSpeed = GroundSpeed * .62137119223733397; // in mph
                        GPSSpeedValLabel.Text = GroundSpeed.ToString( "N1" ) + " mph";
                    }
                    else {
                        GPSSpeedValLabel.Text = GroundSpeed.ToString( "N1" ) + " kph";
                    }
                }
            }

            // 60 × 3.25 = 195 seconds. This check runs on every update, including ones with no GPS
            // status, so a station whose GPS goes quiet has its panel and button hidden.
            if( LastGPSTime.GetSecondsToNow() > ( 60.0 * 3.25 ) ) {
                OpenGPSButton.Visible = false;
                GPSPanel.Visible = false;
            }

            // The graph is rebuilt from the station's current count array on every update, before
            // the footer is set and the bitmap redrawn.
            SGraph.UpdateGraphData( Station.GetCPMArrayLength(), true, Station );

            double TrendVal = Station.GetTrendRatio();
            string FootMsg = "Trend: N/A";
            // The ratio becomes a percent change. Example: 1.25 gives "Trend: 25% " and 0.8 gives
            // "Trend: -20% ". A ratio of 0.01 or less leaves "Trend: N/A".
            if( TrendVal > 0.01 ) {
                TrendVal = TrendVal * 100.0 - 100.0;
                FootMsg = "Trend: " + TrendVal.ToString( "N0" ) + "% ";
            }

            SGraph.SetFooter( FootMsg );

            DrawToGraphBitmap();
        }


        // ============================================
        private void StationGraphForm_FormClosing( object sender, FormClosingEventArgs e ) {

            // Closing is cancelled and the window hidden, so the same form and its graph can be
            // shown again later.
            e.Cancel = true;
            this.Hide();
        }


        // ============================================
        private void StationGraphForm_Resize( object sender, EventArgs e ) {
            // The GPS overlay is pinned before the bitmap is redrawn, so it stays in the panel's
            // bottom-right corner after a resize.
            SetGPSPanelLocation();



            Size GraphPanelSize = GraphPanel.Size;

            // The bitmap is replaced only when the panel has grown past it in either direction.
            // After shrinking, the bigger bitmap is kept and Draw is given the smaller panel size.
            // Example: a 400×300 bitmap is kept for a 350×250 panel but replaced for 420×250.
            if( GraphBitmap.Width < GraphPanelSize.Width || GraphBitmap.Height < GraphPanelSize.Height ) {
                GraphBitmap.Dispose();
                GraphBitmap = new Bitmap(  GraphPanelSize.Width, GraphPanelSize.Height );
                this.GraphPictureBox.Image = GraphBitmap;
            }

            DrawToGraphBitmap();
        }

        /// <summary>
        /// Positions are in GraphPanel coordinates, because GPSPanel and OpenGPSButton are its
        /// child controls.
        /// </summary>
        private void SetGPSPanelLocation() {

            Size GPSPanelSize = GPSPanel.Size;
            Point NewLoc = GPSPanel.Location;

            Size GraphPanelSize = GraphPanel.Size;

            // Puts the GPS panel flush with the bottom-right corner. Example: a 347×213 graph
            // panel and a 328×130 GPS panel give location (19, 83).
            NewLoc.X = GraphPanelSize.Width - GPSPanelSize.Width;
            NewLoc.Y = GraphPanelSize.Height - GPSPanelSize.Height;
            
            GPSPanel.Location = NewLoc;


            // GPSPanelSize is reused here to hold the open button's size.
            GPSPanelSize = OpenGPSButton.Size;

            NewLoc.X = GraphPanelSize.Width - GPSPanelSize.Width;
            // The open button sits at the right edge, 22 pixels above the bottom. Example: a 26×26
            // button in a 347×213 panel lands at (321, 165).
            NewLoc.Y = GraphPanelSize.Height - GPSPanelSize.Height - 22;

            OpenGPSButton.Location = NewLoc;

        }

        // ============================================
        private void GoToStationButton_Click( object sender, EventArgs e ) {
            // Nothing happens while the main form is shutting down or when there is no main map
            // form.
            if( MForm.GetShuttingDown() ) {
                return;
            }

            MapForm Map = MForm.GetMainMapForm();
            if( Map == null ) {
                return;
            }

            double Lat = Station.GetLatitude();
            double Lon = Station.GetLongitude();

            Map.GoToLatLongAndShow( Lat, Lon, 1750 );
        }


        // ============================================
        private void SpreadsheetButton_Click( object sender, EventArgs e ) {

            // The offset is relative to TopPanel, which puts the menu near the spreadsheet button
            // at x 60.
            this.SpreadsheetContextMenuStrip.Show( this.TopPanel, 38, 10 );
        }


        // ============================================
        private void ReportButton_Click( object sender, EventArgs e ) {
            // Spaces, backslashes and characters not allowed in a file name, such as path
            // separators, are replaced with underscores.
            string FileName = Station.GetStationName() + "Report.htm";
            // Spaces and backslashes are replaced first, and then every character in
            // GetInvalidFileNameChars.
            FileName = FileName.Replace( " ", "_" ).Replace( "\\", "_" );
            foreach( char BadChar in System.IO.Path.GetInvalidFileNameChars() ) {
                FileName = FileName.Replace( BadChar, '_' );
            }
            // The report is written under the MyData folder of the main data directory.
            FileName = MForm.GetMainDataDirectoryFixed() + "MyData\\" + FileName;

            RemoteReport Report = new RemoteReport( MForm, Station );
            // If the report file cannot be saved, no viewer is opened.
            if( !Report.SaveReportFile( FileName ) ) {
                return;
            }

            string UseName = Station.GetStationName() + " Report";
            MForm.ShowReportViewForm( FileName, UseName );
        }

        // ============================================
        private void OptionsButton_Click( object sender, EventArgs e ) {

            using( StationOptionsForm CForm = new StationOptionsForm( MForm, Station ) ) {
                CForm.ShowDialog();

                // The options dialog can leave the station not allowed; in that case this window
                // hides and the series are left as they were.
                if( !Station.GetAllowed() ) {
                    this.Hide();
                    return;
                }

                // At least one series stays on: if all three were turned off, the one-minute
                // series is turned back on in the station before the graph series are set.
                if( !Station.GetShowOneMinSeries() && !Station.GetShow10MinSeries() && !Station.GetShow1HrSeries() ) {
                    Station.SetShowOneMinSeries( true );
                }

                SGraph.CPMSeries.SetEnabled( Station.GetShowOneMinSeries() );
                SGraph.Avg10Series.SetEnabled( Station.GetShow10MinSeries() );
                SGraph.Avg1HrSeries.SetEnabled( Station.GetShow1HrSeries() );

                DrawToGraphBitmap();
            }
        }

        // ============================================
        private void ShowOptionsDialog() {

            // Holds the same steps as OptionsButton_Click; the Edit Options menu item reaches it
            // through editOptionsToolStripMenuItem_Click.
            using( StationOptionsForm CForm = new StationOptionsForm( MForm, Station ) ) {
                CForm.ShowDialog();

                // A station no longer allowed after the dialog hides this window and skips the
                // series update.
                if( !Station.GetAllowed() ) {
                    this.Hide();
                    return;
                }

                // Forces the one-minute series on when none is selected, so the graph always has a
                // series to draw.
                if( !Station.GetShowOneMinSeries() && !Station.GetShow10MinSeries() && !Station.GetShow1HrSeries() ) {
                    Station.SetShowOneMinSeries( true );
                }

                // Copies the station's choices into the graph series, then redraws.
                SGraph.CPMSeries.SetEnabled( Station.GetShowOneMinSeries() );
                SGraph.Avg10Series.SetEnabled( Station.GetShow10MinSeries() );
                SGraph.Avg1HrSeries.SetEnabled( Station.GetShow1HrSeries() );

                DrawToGraphBitmap();
            }
        }

        // ============================================
        private void IDButton_Click( object sender, EventArgs e ) {

            // Opened as a modal dialog and disposed when it closes.
            using( var StationForm = new StationIDForm( Station, MForm ) ) {
                StationForm.ShowDialog();
            }
        }

        private void PrivateChatButton_Click( object sender, EventArgs e ) {
            string Msg = "";


            // An empty version string means the station is not identified yet; chat is refused
            // until it is.
            if( Station.GetVersionS() == "" ) {
                Msg = "The software version of this station has not been identified yet.  Please wait and try private chat again in a minute.";
                DialogResult DResult = MessageBox.Show( Msg, "GeigerGraph", System.Windows.Forms.MessageBoxButtons.OK );
                return;
            }

            // Any version string containing "GeigerGraph" is refused for private chat.
            if( Station.GetVersionS().Contains( "GeigerGraph" ) ) {
                Msg = "The station you are trying to have private chat with is using the old GeigerGraph software which is not compatible with private chat on the new Radiation Network.";
                DialogResult DResult = MessageBox.Show( Msg, "GeigerGraph", System.Windows.Forms.MessageBoxButtons.OK );
                return;
            }


            Station.GetAndShowPrivateChatForm();
        }

        private void ResetGraphButton_Click( object sender, EventArgs e ) {


            // Empties the station's count array, then rebuilds the graph from the emptied array
            // and redraws.
            Station.ClearCPMArray();
            SGraph.UpdateGraphData( Station.GetCPMArrayLength(), true, Station );
            DrawToGraphBitmap();
        }

        private void PrintGraphButton_Click( object sender, EventArgs e ) {

            // Nothing is captured if the print dialog is cancelled.
            GraphPrintDocument.DocumentName = "Radiation Network Graph";
            if( DialogResult.Cancel == printDialog1.ShowDialog() ) {
                return;
            }


            // The graph is redrawn, the form raised, and pending paints flushed, so the capture
            // below shows the current graph.
            DrawToGraphBitmap();

            this.BringToFront();
            this.Update();

            using( Graphics FormGraphics = this.CreateGraphics() ) {
                if( FormGraphics == null ) {
                    MessageBox.Show( "There was an error printing the image. Could not get the Graphic.", "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
                    return;
                }

                // Captures the whole window at its outer Size. The bitmap is kept in
                // PrintGraphImage for GraphPrintDocument_PrintPage.
                Size PrintSize = this.Size;

                PrintGraphImage = new Bitmap( PrintSize.Width, PrintSize.Height, FormGraphics );
                if( PrintGraphImage == null ) {
                    MessageBox.Show( "There was an error printing the image. Could not get the PrintGraphImage.", "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
                    return;
                }

                Rectangle DrawRectangle = new Rectangle( 0, 0, PrintSize.Width, PrintSize.Height ); ;
                this.DrawToBitmap( PrintGraphImage, DrawRectangle );
            }

            // Print runs the print job and raises PrintPage, which draws and then frees
            // PrintGraphImage.
            GraphPrintDocument.DefaultPageSettings.Landscape = true;
            GraphPrintDocument.Print();
        }

        /// <summary>
        /// Draws the captured window on one page.
        /// </summary>
        private void GraphPrintDocument_PrintPage( object sender, PrintPageEventArgs e ) {

            // Without a captured image, nothing is printed.
            if( PrintGraphImage == null ) {
                return;
            }


            // Page bounds are in hundredths of an inch, so this leaves a one-inch margin on each
            // side. Example: a 1100×850 landscape page gives a 900×650 area at (100, 100); the
            // image is stretched to fill it.
            Rectangle DrawRectanglePage = GraphPrintDocument.DefaultPageSettings.Bounds;
            DrawRectanglePage.X += 100;
            DrawRectanglePage.Y += 100;
            DrawRectanglePage.Width -= 200;
            DrawRectanglePage.Height -= 200;

            // Drawing errors are swallowed, and the image is still disposed after.
            try {
                e.Graphics.DrawImage( PrintGraphImage, DrawRectanglePage );
            }
            catch( Exception ) {
            }

            // Released after every page event so a later print starts from a fresh capture.
            PrintGraphImage.Dispose();
            PrintGraphImage = null;
        }

        private void SaveImageButton_Click( object sender, EventArgs e ) {

            // The dialog opens in MyData\Graphs under the data directory, with a file name built
            // from the station name and a .jpg extension.
            SaveFileDialog1.Filter = "JPEG Image Files (*.jpg)|*.jpg";
            SaveFileDialog1.RestoreDirectory = false;
            SaveFileDialog1.InitialDirectory = MForm.GetMainDataDirectoryFixed() + "MyData\\Graphs";
            SaveFileDialog1.AddExtension = true;
            SaveFileDialog1.Title = "GeigerGraph";
            SaveFileDialog1.FileName = MForm.GetFileNameString( Station.GetStationName() + "_", ".jpg" );




            // A cancelled dialog still redraws, so the graph is repainted after the dialog closed
            // over it.
            if( SaveFileDialog1.ShowDialog() != DialogResult.OK ) {
                DrawToGraphBitmap();
                this.Update();
                return;
            }

            try {
                // Redraws and flushes paints before saving, because SaveGraphToFile copies what
                // the panel shows on screen.
                DrawToGraphBitmap();
                this.Update();

                string FileName = SaveFileDialog1.FileName;

                // Success is reported to the user only when the save returned true;
                // SaveGraphToFile reports its own errors.
                if( SaveGraphToFile( FileName ) ) {
                    string Msg = "The graph image has been saved to:\r\n" + FileName;
                    System.Windows.Forms.MessageBox.Show( Msg, "GeigerGraph", System.Windows.Forms.MessageBoxButtons.OK );
                }
            }
            finally {
                // Runs even when saving throws, so the graph is always repainted.
                DrawToGraphBitmap();
                this.Update();
            }
        }

        //---------------------------
        private bool SaveGraphToFile( string FileName ) {

            // Captures the graph panel as shown, including the GPS panel or open button over it,
            // since they are child controls. A hidden panel, or one under 10 pixels in either
            // direction, returns false with no message.
            if( !this.GraphPanel.Visible ) {
                return false;
            }

            using( Graphics FormGraphics = GraphPanel.CreateGraphics() ) {
                Size PrintSize = GraphPanel.Size;
                if( PrintSize.Width < 10 ) {
                    return false;
                }

                if( PrintSize.Height < 10 ) {
                    return false;
                }

                using( Bitmap SaveImage = new Bitmap( PrintSize.Width, PrintSize.Height, FormGraphics ) ) {
                    if( SaveImage == null ) {
                        return false;
                    }

                    Rectangle DrawRectangle = new Rectangle( 0, 0, PrintSize.Width, PrintSize.Height ); ;
                    this.GraphPanel.DrawToBitmap( SaveImage, DrawRectangle );

                    try {
                        // Backslashes in the chosen name become the platform's directory separator
                        // before the JPEG is written.
                        SaveImage.Save(FileName.Replace('\\', System.IO.Path.DirectorySeparatorChar), ImageFormat.Jpeg );
                    }
                    catch( Exception Ex ) {
                        // Save errors are shown with the file name and exception text, and false
                        // is returned.
                        MessageBox.Show( "Error: Can not save the image file.\r\n" + FileName + "\r\n" + Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
                        return false;
                    }
                }
            }

            return true;
        }

        //---------------------------
        private void RNHelpButton_Click( object sender, EventArgs e ) {

            using( StationGraphHelpForm HelpForm = new StationGraphHelpForm() ) {
                HelpForm.ShowDialog();
            }

            // Repaints the graph after the modal help window closes.
            this.DrawToGraphBitmap();
        }

        private void ToggleTitleButton_Click( object sender, EventArgs e ) {

            // With ToggleTitleVal true the station name comes back; otherwise the title becomes a
            // location.
            string StationNameStr = Station.GetStationName();
            if( ToggleTitleVal ) {
                this.Text = StationNameStr;
                this.SGraph.SetMainTitle( StationNameStr + " Radiation Counts" );
            }
            else {
                string City = Station.GetCity();
                string State = Station.GetState();
                string Country = Station.GetCountry();
                // "City, State" is used when the state is set. Otherwise "City, Country" is used,
                // or the city alone when the country is also empty.
                string UseTitle = City + ", " + State;
                if( State.Length == 0 ) {
                    UseTitle = City + ", " + Country;
                    if( Country.Length == 0 ) {
                        UseTitle = City;
                    }
                }

                // All three fields empty gives "No city data yet".
                if( UseTitle == "" ) {
                    UseTitle = "No city data yet";
                }

                this.Text = UseTitle;
                this.SGraph.SetMainTitle( UseTitle );
            }

            // Flipped after the title is applied, so the next click shows the other title.
            ToggleTitleVal = !ToggleTitleVal;
            this.DrawToGraphBitmap();

        }

        private void HideGPSPanelButton_Click( object sender, EventArgs e ) {
            // Leaving the open button visible also keeps UpdateGraphData from reopening the panel
            // by itself.
            OpenGPSButton.Visible = true;
            GPSPanel.Visible = false;
        }

        private void StationGraphForm_Shown( object sender, EventArgs e ) {

            // Places the GPS overlay again now that the shown window has its real size.
            SetGPSPanelLocation();

            // The local station hides both button pairs for map centering and the GPS trail.
            if( this.Station.GetIsLocalStation() ) {
                CenterMapButton.Visible = false;
                ClearAllCenteredButton.Visible = false;
                ShowGPSTrailNoButton.Visible = false;
                ShowGPSTrailButton.Visible = false;
            }
        }

        private void OpenGPSButton_Click( object sender, EventArgs e ) {
            OpenGPSButton.Visible = false;
            GPSPanel.Visible = true;
        }

        /// <summary>
        /// Fires once: the timer stops on its first tick, then brings the window forward.
        /// </summary>
        private void BringToFrontTimer_Tick( object sender, EventArgs e ) {
            this.BringToFrontTimer.Stop();
            this.BringToFront();
        }

        internal void StartBringToFrontTimer() {

            // The window is raised 100 ms later, from the timer's tick, not during this call.
            this.BringToFrontTimer.Interval = 100;
            this.BringToFrontTimer.Start();
        }

        /// <summary>
        /// Both trail buttons are wired to this handler. It flips the station's trail option and
        /// shows the button for the opposite choice.
        /// </summary>
        private void ShowGPSTrailButton_Click( object sender, EventArgs e ) {

            if( Station.GetOptionShowGPSTrail() ) {
                Station.SetOptionShowGPSTrail( false );
                this.ShowGPSTrailNoButton.Visible = false;
                this.ShowGPSTrailButton.Visible = true;
            }
            else {
                Station.SetOptionShowGPSTrail( true );
                this.ShowGPSTrailNoButton.Visible = true;
                this.ShowGPSTrailButton.Visible = false;
            }

                DrawToGraphBitmap();
        }

        /// <summary>
        /// Makes this station the centered one, repaints every map, and swaps to the
        /// clear-centering button.
        /// </summary>
        private void CenterMapButton_Click( object sender, EventArgs e ) {
            MForm.SetCenteredStation( Station );
            MForm.InvalidateAllMaps();

            this.CenterMapButton.Visible = false;
            this.ClearAllCenteredButton.Visible = true;
        }

        /// <summary>
        /// Resets only the two buttons and changes no centering state.
        /// </summary>
        internal void SetCenterMapButtonsToCleared() {
            this.CenterMapButton.Visible = true;
            this.ClearAllCenteredButton.Visible = false;
        }

        private void ClearAllCenteredButton_Click( object sender, EventArgs e ) {
            SetCenterMapButtonsToCleared();
            // Passing null leaves no station centered.
            MForm.SetCenteredStation( null );
        }

        private void MoreButtonsButton_Click( object sender, EventArgs e ) {

            // The offset places the menu beside MoreButtonsButton, which sits at (286, 2) in
            // TopPanel.
            this.OtherContextMenuStrip.Show( this.TopPanel, 284, 2 );
        }


        private void showHistoricalSpreadsheetToolStripMenuItem_Click( object sender, EventArgs e ) {

            Station.GetAndShowHistorySpreadSheetForm();
        }

        private void viewCurrentSpreadsheetToolStripMenuItem_Click( object sender, EventArgs e ) {

            // Lets pending events run and repaints the form before the spreadsheet call.
            Application.DoEvents();
            this.Update();

            Station.ShowCurrentSpreadsheet();
        }

        private void viewHistoricalSpreadsheetToolStripMenuItem_Click( object sender, EventArgs e ) {
            // Same request as HistoricalGraphButton_Click except for the third argument: false
            // here, true there.
            MForm.StartSendingForHourlyHistory( Station.GetStationName(), false, false );
        }

        private void downloadRecentStationDataToolStripMenuItem_Click( object sender, EventArgs e ) {

            string TypeSearchStr = "Downloading history data is still busy.";

            // A new download is refused while a current-history download is still busy.
            if( MForm.CheckCurrentHistoryIsBusy() ) {
                MessageBox.Show( TypeSearchStr, "GeigerGraph", System.Windows.Forms.MessageBoxButtons.OK );
                return;
            }

            MForm.StartSendingForCurrentHistory( Station.GetStationName() );
        }

        /// <summary>
        /// All drawing goes through here. It returns quietly when the form is disabled or unbuilt,
        /// or when the panel is under 10 pixels in either direction.
        /// </summary>
        private void DrawToGraphBitmap() {
            if( !IsEnabled ) {
                return;
            }

            if( GraphBitmap == null ) {
                return;
            }

            if( SGraph == null ) {
                return;
            }

            Size GraphPanelSize = GraphPanel.Size;

            if( GraphPanelSize.Width < 10 ) {
                return;
            }

            if( GraphPanelSize.Height < 10 ) {
                return;
            }

            try {
                using( Graphics g = Graphics.FromImage( GraphBitmap ) ) {
                    if( g == null ) {
                        return;
                    }
                    // Draws at the panel's size, not the bitmap's; the bitmap can be larger after
                    // a shrink.
                    SGraph.Draw( GraphPanelSize.Width, GraphPanelSize.Height, g, Station, false );
                }

                // Assigned again after drawing so the picture box shows the newly drawn bitmap.
                this.GraphPictureBox.Image = GraphBitmap;
            }
            catch( Exception ) {
            }
        }

        private void editOptionsToolStripMenuItem_Click( object sender, EventArgs e ) {
            // The graph is rebuilt and redrawn even when the dialog hid the window.
            ShowOptionsDialog();
            SGraph.UpdateGraphData( Station.GetCPMArrayLength(), true, Station );
            DrawToGraphBitmap();
        }

        //---------------------------
        private void HistoricalGraphButton_Click( object sender, EventArgs e ) {
            // Requests hourly history with true as the third argument; the historical spreadsheet
            // item sends false.
            MForm.StartSendingForHourlyHistory( Station.GetStationName(), false, true );
        }


        //---------------------------
        protected override void Dispose( bool disposing ) {
            // Disposes the tooltip, timer and context menus created on the components container.
            // The graph bitmaps are freed only by FreeEverything.
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        //---------------------------
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( StationGraphForm ) );
            this.TopPanel = new System.Windows.Forms.Panel();
            this.MoreButtonsButton = new System.Windows.Forms.Button();
            this.ToggleTitleButton = new System.Windows.Forms.Button();
            this.RNHelpButton = new System.Windows.Forms.Button();
            this.HistoricalGraphButton = new System.Windows.Forms.Button();
            this.ResetGraphButton = new System.Windows.Forms.Button();
            this.SaveImageButton = new System.Windows.Forms.Button();
            this.PrintGraphButton = new System.Windows.Forms.Button();
            this.PrivateChatButton = new System.Windows.Forms.Button();
            this.ReportButton = new System.Windows.Forms.Button();
            this.SpreadsheetButton = new System.Windows.Forms.Button();
            this.GoToStationButton = new System.Windows.Forms.Button();
            this.IDButton = new System.Windows.Forms.Button();
            this.GraphPanel = new System.Windows.Forms.Panel();
            this.GPSPanel = new System.Windows.Forms.Panel();
            this.GPSBearingValLabel = new System.Windows.Forms.Label();
            this.GPSBearingLabel = new System.Windows.Forms.Label();
            this.GPSDirectionValLabel = new System.Windows.Forms.Label();
            this.GPSDirectionLabel = new System.Windows.Forms.Label();
            this.GPSSpeedValLabel = new System.Windows.Forms.Label();
            this.GPSSpeedLabel = new System.Windows.Forms.Label();
            this.GPSAltitudeValLabel = new System.Windows.Forms.Label();
            this.GPSAltitudeLabel = new System.Windows.Forms.Label();
            this.GPSLongitudeValLabel = new System.Windows.Forms.Label();
            this.GPSLongitudeLabel = new System.Windows.Forms.Label();
            this.GPSLatitudeValLabel = new System.Windows.Forms.Label();
            this.GPSLatitudeLabel = new System.Windows.Forms.Label();
            this.GPSStatusValLabel = new System.Windows.Forms.Label();
            this.GPSStatusLabel = new System.Windows.Forms.Label();
            this.GPSTopPanel = new System.Windows.Forms.Panel();
            this.ShowGPSTrailNoButton = new System.Windows.Forms.Button();
            this.ClearAllCenteredButton = new System.Windows.Forms.Button();
            this.HideGPSPanelButton = new System.Windows.Forms.Button();
            this.ShowGPSTrailButton = new System.Windows.Forms.Button();
            this.CenterMapButton = new System.Windows.Forms.Button();
            this.GPSPanelLabel = new System.Windows.Forms.Label();
            this.OpenGPSButton = new System.Windows.Forms.Button();
            this.GraphPictureBox = new System.Windows.Forms.PictureBox();
            this.MainToolTip = new System.Windows.Forms.ToolTip( this.components );
            this.GraphPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.BringToFrontTimer = new System.Windows.Forms.Timer( this.components );
            this.OtherContextMenuStrip = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.editOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadRecentStationDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SpreadsheetContextMenuStrip = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.viewCurrentSpreadsheetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewHistoricalSpreadsheetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TopPanel.SuspendLayout();
            this.GraphPanel.SuspendLayout();
            this.GPSPanel.SuspendLayout();
            this.GPSTopPanel.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.GraphPictureBox ) ).BeginInit();
            this.OtherContextMenuStrip.SuspendLayout();
            this.SpreadsheetContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // TopPanel
            // 
            this.TopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TopPanel.Controls.Add( this.MoreButtonsButton );
            this.TopPanel.Controls.Add( this.ToggleTitleButton );
            this.TopPanel.Controls.Add( this.RNHelpButton );
            this.TopPanel.Controls.Add( this.HistoricalGraphButton );
            this.TopPanel.Controls.Add( this.ResetGraphButton );
            this.TopPanel.Controls.Add( this.SaveImageButton );
            this.TopPanel.Controls.Add( this.PrintGraphButton );
            this.TopPanel.Controls.Add( this.PrivateChatButton );
            this.TopPanel.Controls.Add( this.ReportButton );
            this.TopPanel.Controls.Add( this.SpreadsheetButton );
            this.TopPanel.Controls.Add( this.GoToStationButton );
            this.TopPanel.Controls.Add( this.IDButton );
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point( 0, 0 );
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size( 347, 32 );
            this.TopPanel.TabIndex = 0;
            // 
            // MoreButtonsButton
            // 
            this.MoreButtonsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MoreButtonsButton.FlatAppearance.BorderSize = 0;
            this.MoreButtonsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.MoreButtonsButton.Image = ( (System.Drawing.Image)( resources.GetObject( "MoreButtonsButton.Image" ) ) );
            this.MoreButtonsButton.Location = new System.Drawing.Point( 286, 2 );
            this.MoreButtonsButton.Name = "MoreButtonsButton";
            this.MoreButtonsButton.Size = new System.Drawing.Size( 26, 26 );
            this.MoreButtonsButton.TabIndex = 13;
            this.MoreButtonsButton.UseVisualStyleBackColor = true;
            this.MoreButtonsButton.Click += new System.EventHandler( this.MoreButtonsButton_Click );
            // 
            // ToggleTitleButton
            // 
            this.ToggleTitleButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ToggleTitleButton.FlatAppearance.BorderSize = 0;
            this.ToggleTitleButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToggleTitleButton.Image = ( (System.Drawing.Image)( resources.GetObject( "ToggleTitleButton.Image" ) ) );
            this.ToggleTitleButton.Location = new System.Drawing.Point( 258, 2 );
            this.ToggleTitleButton.Name = "ToggleTitleButton";
            this.ToggleTitleButton.Size = new System.Drawing.Size( 26, 26 );
            this.ToggleTitleButton.TabIndex = 11;
            this.ToggleTitleButton.UseVisualStyleBackColor = true;
            this.ToggleTitleButton.Click += new System.EventHandler( this.ToggleTitleButton_Click );
            // 
            // RNHelpButton
            // 
            this.RNHelpButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RNHelpButton.FlatAppearance.BorderSize = 0;
            this.RNHelpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RNHelpButton.Image = ( (System.Drawing.Image)( resources.GetObject( "RNHelpButton.Image" ) ) );
            this.RNHelpButton.Location = new System.Drawing.Point( 314, 2 );
            this.RNHelpButton.Name = "RNHelpButton";
            this.RNHelpButton.Size = new System.Drawing.Size( 26, 26 );
            this.RNHelpButton.TabIndex = 10;
            this.RNHelpButton.UseVisualStyleBackColor = true;
            this.RNHelpButton.Click += new System.EventHandler( this.RNHelpButton_Click );
            // 
            // HistoricalGraphButton
            // 
            this.HistoricalGraphButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HistoricalGraphButton.FlatAppearance.BorderSize = 0;
            this.HistoricalGraphButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.HistoricalGraphButton.Image = ( (System.Drawing.Image)( resources.GetObject( "HistoricalGraphButton.Image" ) ) );
            this.HistoricalGraphButton.Location = new System.Drawing.Point( 88, 2 );
            this.HistoricalGraphButton.Name = "HistoricalGraphButton";
            this.HistoricalGraphButton.Size = new System.Drawing.Size( 26, 26 );
            this.HistoricalGraphButton.TabIndex = 9;
            this.HistoricalGraphButton.UseVisualStyleBackColor = true;
            this.HistoricalGraphButton.Click += new System.EventHandler( this.HistoricalGraphButton_Click );
            // 
            // ResetGraphButton
            // 
            this.ResetGraphButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ResetGraphButton.FlatAppearance.BorderSize = 0;
            this.ResetGraphButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ResetGraphButton.Image = ( (System.Drawing.Image)( resources.GetObject( "ResetGraphButton.Image" ) ) );
            this.ResetGraphButton.Location = new System.Drawing.Point( 228, 2 );
            this.ResetGraphButton.Name = "ResetGraphButton";
            this.ResetGraphButton.Size = new System.Drawing.Size( 26, 26 );
            this.ResetGraphButton.TabIndex = 7;
            this.ResetGraphButton.UseVisualStyleBackColor = true;
            this.ResetGraphButton.Click += new System.EventHandler( this.ResetGraphButton_Click );
            // 
            // SaveImageButton
            // 
            this.SaveImageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SaveImageButton.FlatAppearance.BorderSize = 0;
            this.SaveImageButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SaveImageButton.Image = ( (System.Drawing.Image)( resources.GetObject( "SaveImageButton.Image" ) ) );
            this.SaveImageButton.Location = new System.Drawing.Point( 200, 2 );
            this.SaveImageButton.Name = "SaveImageButton";
            this.SaveImageButton.Size = new System.Drawing.Size( 26, 26 );
            this.SaveImageButton.TabIndex = 6;
            this.SaveImageButton.UseVisualStyleBackColor = true;
            this.SaveImageButton.Click += new System.EventHandler( this.SaveImageButton_Click );
            // 
            // PrintGraphButton
            // 
            this.PrintGraphButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PrintGraphButton.FlatAppearance.BorderSize = 0;
            this.PrintGraphButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PrintGraphButton.Image = ( (System.Drawing.Image)( resources.GetObject( "PrintGraphButton.Image" ) ) );
            this.PrintGraphButton.Location = new System.Drawing.Point( 172, 2 );
            this.PrintGraphButton.Name = "PrintGraphButton";
            this.PrintGraphButton.Size = new System.Drawing.Size( 26, 26 );
            this.PrintGraphButton.TabIndex = 5;
            this.PrintGraphButton.UseVisualStyleBackColor = true;
            this.PrintGraphButton.Click += new System.EventHandler( this.PrintGraphButton_Click );
            // 
            // PrivateChatButton
            // 
            this.PrivateChatButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PrivateChatButton.FlatAppearance.BorderSize = 0;
            this.PrivateChatButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PrivateChatButton.Image = ( (System.Drawing.Image)( resources.GetObject( "PrivateChatButton.Image" ) ) );
            this.PrivateChatButton.Location = new System.Drawing.Point( 144, 2 );
            this.PrivateChatButton.Name = "PrivateChatButton";
            this.PrivateChatButton.Size = new System.Drawing.Size( 26, 26 );
            this.PrivateChatButton.TabIndex = 4;
            this.PrivateChatButton.UseVisualStyleBackColor = true;
            this.PrivateChatButton.Click += new System.EventHandler( this.PrivateChatButton_Click );
            // 
            // ReportButton
            // 
            this.ReportButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ReportButton.FlatAppearance.BorderSize = 0;
            this.ReportButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ReportButton.Image = ( (System.Drawing.Image)( resources.GetObject( "ReportButton.Image" ) ) );
            this.ReportButton.Location = new System.Drawing.Point( 116, 2 );
            this.ReportButton.Name = "ReportButton";
            this.ReportButton.Size = new System.Drawing.Size( 26, 26 );
            this.ReportButton.TabIndex = 3;
            this.ReportButton.UseVisualStyleBackColor = true;
            this.ReportButton.Click += new System.EventHandler( this.ReportButton_Click );
            // 
            // SpreadsheetButton
            // 
            this.SpreadsheetButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SpreadsheetButton.FlatAppearance.BorderSize = 0;
            this.SpreadsheetButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SpreadsheetButton.Image = ( (System.Drawing.Image)( resources.GetObject( "SpreadsheetButton.Image" ) ) );
            this.SpreadsheetButton.Location = new System.Drawing.Point( 60, 2 );
            this.SpreadsheetButton.Name = "SpreadsheetButton";
            this.SpreadsheetButton.Size = new System.Drawing.Size( 26, 26 );
            this.SpreadsheetButton.TabIndex = 2;
            this.SpreadsheetButton.UseVisualStyleBackColor = true;
            this.SpreadsheetButton.Click += new System.EventHandler( this.SpreadsheetButton_Click );
            // 
            // GoToStationButton
            // 
            this.GoToStationButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.GoToStationButton.FlatAppearance.BorderSize = 0;
            this.GoToStationButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GoToStationButton.Image = ( (System.Drawing.Image)( resources.GetObject( "GoToStationButton.Image" ) ) );
            this.GoToStationButton.Location = new System.Drawing.Point( 32, 2 );
            this.GoToStationButton.Name = "GoToStationButton";
            this.GoToStationButton.Size = new System.Drawing.Size( 26, 26 );
            this.GoToStationButton.TabIndex = 1;
            this.GoToStationButton.UseVisualStyleBackColor = true;
            this.GoToStationButton.Click += new System.EventHandler( this.GoToStationButton_Click );
            // 
            // IDButton
            // 
            this.IDButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.IDButton.FlatAppearance.BorderSize = 0;
            this.IDButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.IDButton.Image = ( (System.Drawing.Image)( resources.GetObject( "IDButton.Image" ) ) );
            this.IDButton.Location = new System.Drawing.Point( 2, 2 );
            this.IDButton.Name = "IDButton";
            this.IDButton.Size = new System.Drawing.Size( 26, 26 );
            this.IDButton.TabIndex = 0;
            this.IDButton.UseVisualStyleBackColor = true;
            this.IDButton.Click += new System.EventHandler( this.IDButton_Click );
            // 
            // GraphPanel
            // 
            this.GraphPanel.BackColor = System.Drawing.Color.Blue;
            this.GraphPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GraphPanel.Controls.Add( this.GPSPanel );
            this.GraphPanel.Controls.Add( this.OpenGPSButton );
            this.GraphPanel.Controls.Add( this.GraphPictureBox );
            this.GraphPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GraphPanel.Location = new System.Drawing.Point( 0, 32 );
            this.GraphPanel.Name = "GraphPanel";
            this.GraphPanel.Size = new System.Drawing.Size( 347, 213 );
            this.GraphPanel.TabIndex = 1;
            // 
            // GPSPanel
            // 
            this.GPSPanel.BackColor = System.Drawing.Color.Khaki;
            this.GPSPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GPSPanel.Controls.Add( this.GPSBearingValLabel );
            this.GPSPanel.Controls.Add( this.GPSBearingLabel );
            this.GPSPanel.Controls.Add( this.GPSDirectionValLabel );
            this.GPSPanel.Controls.Add( this.GPSDirectionLabel );
            this.GPSPanel.Controls.Add( this.GPSSpeedValLabel );
            this.GPSPanel.Controls.Add( this.GPSSpeedLabel );
            this.GPSPanel.Controls.Add( this.GPSAltitudeValLabel );
            this.GPSPanel.Controls.Add( this.GPSAltitudeLabel );
            this.GPSPanel.Controls.Add( this.GPSLongitudeValLabel );
            this.GPSPanel.Controls.Add( this.GPSLongitudeLabel );
            this.GPSPanel.Controls.Add( this.GPSLatitudeValLabel );
            this.GPSPanel.Controls.Add( this.GPSLatitudeLabel );
            this.GPSPanel.Controls.Add( this.GPSStatusValLabel );
            this.GPSPanel.Controls.Add( this.GPSStatusLabel );
            this.GPSPanel.Controls.Add( this.GPSTopPanel );
            this.GPSPanel.Location = new System.Drawing.Point( 16, 70 );
            this.GPSPanel.Name = "GPSPanel";
            this.GPSPanel.Size = new System.Drawing.Size( 328, 130 );
            this.GPSPanel.TabIndex = 14;
            // 
            // GPSBearingValLabel
            // 
            this.GPSBearingValLabel.AutoSize = true;
            this.GPSBearingValLabel.Location = new System.Drawing.Point( 240, 104 );
            this.GPSBearingValLabel.Name = "GPSBearingValLabel";
            this.GPSBearingValLabel.Size = new System.Drawing.Size( 28, 18 );
            this.GPSBearingValLabel.TabIndex = 14;
            this.GPSBearingValLabel.Text = "n/a";
            // 
            // GPSBearingLabel
            // 
            this.GPSBearingLabel.AutoSize = true;
            this.GPSBearingLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ( (byte)( 0 ) ) );
            this.GPSBearingLabel.Location = new System.Drawing.Point( 160, 104 );
            this.GPSBearingLabel.Name = "GPSBearingLabel";
            this.GPSBearingLabel.Size = new System.Drawing.Size( 70, 18 );
            this.GPSBearingLabel.TabIndex = 13;
            this.GPSBearingLabel.Text = "Bearing:";
            // 
            // GPSDirectionValLabel
            // 
            this.GPSDirectionValLabel.AutoSize = true;
            this.GPSDirectionValLabel.Location = new System.Drawing.Point( 82, 104 );
            this.GPSDirectionValLabel.Name = "GPSDirectionValLabel";
            this.GPSDirectionValLabel.Size = new System.Drawing.Size( 28, 18 );
            this.GPSDirectionValLabel.TabIndex = 12;
            this.GPSDirectionValLabel.Text = "n/a";
            // 
            // GPSDirectionLabel
            // 
            this.GPSDirectionLabel.AutoSize = true;
            this.GPSDirectionLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ( (byte)( 0 ) ) );
            this.GPSDirectionLabel.Location = new System.Drawing.Point( 4, 104 );
            this.GPSDirectionLabel.Name = "GPSDirectionLabel";
            this.GPSDirectionLabel.Size = new System.Drawing.Size( 81, 18 );
            this.GPSDirectionLabel.TabIndex = 11;
            this.GPSDirectionLabel.Text = "Direction:";
            // 
            // GPSSpeedValLabel
            // 
            this.GPSSpeedValLabel.AutoSize = true;
            this.GPSSpeedValLabel.Location = new System.Drawing.Point( 240, 82 );
            this.GPSSpeedValLabel.Name = "GPSSpeedValLabel";
            this.GPSSpeedValLabel.Size = new System.Drawing.Size( 28, 18 );
            this.GPSSpeedValLabel.TabIndex = 10;
            this.GPSSpeedValLabel.Text = "n/a";
            // 
            // GPSSpeedLabel
            // 
            this.GPSSpeedLabel.AutoSize = true;
            this.GPSSpeedLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ( (byte)( 0 ) ) );
            this.GPSSpeedLabel.Location = new System.Drawing.Point( 160, 82 );
            this.GPSSpeedLabel.Name = "GPSSpeedLabel";
            this.GPSSpeedLabel.Size = new System.Drawing.Size( 60, 18 );
            this.GPSSpeedLabel.TabIndex = 9;
            this.GPSSpeedLabel.Text = "Speed:";
            // 
            // GPSAltitudeValLabel
            // 
            this.GPSAltitudeValLabel.AutoSize = true;
            this.GPSAltitudeValLabel.Location = new System.Drawing.Point( 82, 82 );
            this.GPSAltitudeValLabel.Name = "GPSAltitudeValLabel";
            this.GPSAltitudeValLabel.Size = new System.Drawing.Size( 28, 18 );
            this.GPSAltitudeValLabel.TabIndex = 8;
            this.GPSAltitudeValLabel.Text = "n/a";
            // 
            // GPSAltitudeLabel
            // 
            this.GPSAltitudeLabel.AutoSize = true;
            this.GPSAltitudeLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ( (byte)( 0 ) ) );
            this.GPSAltitudeLabel.Location = new System.Drawing.Point( 4, 82 );
            this.GPSAltitudeLabel.Name = "GPSAltitudeLabel";
            this.GPSAltitudeLabel.Size = new System.Drawing.Size( 68, 18 );
            this.GPSAltitudeLabel.TabIndex = 7;
            this.GPSAltitudeLabel.Text = "Altitude:";
            // 
            // GPSLongitudeValLabel
            // 
            this.GPSLongitudeValLabel.AutoSize = true;
            this.GPSLongitudeValLabel.Location = new System.Drawing.Point( 240, 60 );
            this.GPSLongitudeValLabel.Name = "GPSLongitudeValLabel";
            this.GPSLongitudeValLabel.Size = new System.Drawing.Size( 28, 18 );
            this.GPSLongitudeValLabel.TabIndex = 6;
            this.GPSLongitudeValLabel.Text = "n/a";
            // 
            // GPSLongitudeLabel
            // 
            this.GPSLongitudeLabel.AutoSize = true;
            this.GPSLongitudeLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ( (byte)( 0 ) ) );
            this.GPSLongitudeLabel.Location = new System.Drawing.Point( 160, 60 );
            this.GPSLongitudeLabel.Name = "GPSLongitudeLabel";
            this.GPSLongitudeLabel.Size = new System.Drawing.Size( 86, 18 );
            this.GPSLongitudeLabel.TabIndex = 5;
            this.GPSLongitudeLabel.Text = "Longitude:";
            // 
            // GPSLatitudeValLabel
            // 
            this.GPSLatitudeValLabel.AutoSize = true;
            this.GPSLatitudeValLabel.Location = new System.Drawing.Point( 82, 60 );
            this.GPSLatitudeValLabel.Name = "GPSLatitudeValLabel";
            this.GPSLatitudeValLabel.Size = new System.Drawing.Size( 28, 18 );
            this.GPSLatitudeValLabel.TabIndex = 4;
            this.GPSLatitudeValLabel.Text = "n/a";
            // 
            // GPSLatitudeLabel
            // 
            this.GPSLatitudeLabel.AutoSize = true;
            this.GPSLatitudeLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ( (byte)( 0 ) ) );
            this.GPSLatitudeLabel.Location = new System.Drawing.Point( 4, 60 );
            this.GPSLatitudeLabel.Name = "GPSLatitudeLabel";
            this.GPSLatitudeLabel.Size = new System.Drawing.Size( 72, 18 );
            this.GPSLatitudeLabel.TabIndex = 3;
            this.GPSLatitudeLabel.Text = "Latitude:";
            // 
            // GPSStatusValLabel
            // 
            this.GPSStatusValLabel.AutoSize = true;
            this.GPSStatusValLabel.Location = new System.Drawing.Point( 74, 38 );
            this.GPSStatusValLabel.Name = "GPSStatusValLabel";
            this.GPSStatusValLabel.Size = new System.Drawing.Size( 182, 18 );
            this.GPSStatusValLabel.TabIndex = 2;
            this.GPSStatusValLabel.Text = "Searching for GPS device.";
            // 
            // GPSStatusLabel
            // 
            this.GPSStatusLabel.AutoSize = true;
            this.GPSStatusLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ( (byte)( 0 ) ) );
            this.GPSStatusLabel.Location = new System.Drawing.Point( 4, 38 );
            this.GPSStatusLabel.Name = "GPSStatusLabel";
            this.GPSStatusLabel.Size = new System.Drawing.Size( 61, 18 );
            this.GPSStatusLabel.TabIndex = 1;
            this.GPSStatusLabel.Text = "Status:";
            // 
            // GPSTopPanel
            // 
            this.GPSTopPanel.BackColor = System.Drawing.Color.LightGray;
            this.GPSTopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GPSTopPanel.Controls.Add( this.ShowGPSTrailNoButton );
            this.GPSTopPanel.Controls.Add( this.ClearAllCenteredButton );
            this.GPSTopPanel.Controls.Add( this.HideGPSPanelButton );
            this.GPSTopPanel.Controls.Add( this.ShowGPSTrailButton );
            this.GPSTopPanel.Controls.Add( this.CenterMapButton );
            this.GPSTopPanel.Controls.Add( this.GPSPanelLabel );
            this.GPSTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.GPSTopPanel.Location = new System.Drawing.Point( 0, 0 );
            this.GPSTopPanel.Name = "GPSTopPanel";
            this.GPSTopPanel.Size = new System.Drawing.Size( 326, 32 );
            this.GPSTopPanel.TabIndex = 0;
            // 
            // ShowGPSTrailNoButton
            // 
            this.ShowGPSTrailNoButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowGPSTrailNoButton.FlatAppearance.BorderSize = 0;
            this.ShowGPSTrailNoButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowGPSTrailNoButton.Image = ( (System.Drawing.Image)( resources.GetObject( "ShowGPSTrailNoButton.Image" ) ) );
            this.ShowGPSTrailNoButton.Location = new System.Drawing.Point( 220, 2 );
            this.ShowGPSTrailNoButton.Name = "ShowGPSTrailNoButton";
            this.ShowGPSTrailNoButton.Size = new System.Drawing.Size( 26, 26 );
            this.ShowGPSTrailNoButton.TabIndex = 8;
            this.ShowGPSTrailNoButton.UseVisualStyleBackColor = true;
            this.ShowGPSTrailNoButton.Click += new System.EventHandler( this.ShowGPSTrailButton_Click );
            // 
            // ClearAllCenteredButton
            // 
            this.ClearAllCenteredButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ClearAllCenteredButton.FlatAppearance.BorderSize = 0;
            this.ClearAllCenteredButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ClearAllCenteredButton.Image = ( (System.Drawing.Image)( resources.GetObject( "ClearAllCenteredButton.Image" ) ) );
            this.ClearAllCenteredButton.Location = new System.Drawing.Point( 62, 2 );
            this.ClearAllCenteredButton.Name = "ClearAllCenteredButton";
            this.ClearAllCenteredButton.Size = new System.Drawing.Size( 26, 26 );
            this.ClearAllCenteredButton.TabIndex = 4;
            this.ClearAllCenteredButton.UseVisualStyleBackColor = true;
            this.ClearAllCenteredButton.Click += new System.EventHandler( this.ClearAllCenteredButton_Click );
            // 
            // HideGPSPanelButton
            // 
            this.HideGPSPanelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HideGPSPanelButton.FlatAppearance.BorderSize = 0;
            this.HideGPSPanelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.HideGPSPanelButton.Image = ( (System.Drawing.Image)( resources.GetObject( "HideGPSPanelButton.Image" ) ) );
            this.HideGPSPanelButton.Location = new System.Drawing.Point( 298, 2 );
            this.HideGPSPanelButton.Name = "HideGPSPanelButton";
            this.HideGPSPanelButton.Size = new System.Drawing.Size( 24, 24 );
            this.HideGPSPanelButton.TabIndex = 3;
            this.HideGPSPanelButton.UseVisualStyleBackColor = true;
            this.HideGPSPanelButton.Click += new System.EventHandler( this.HideGPSPanelButton_Click );
            // 
            // ShowGPSTrailButton
            // 
            this.ShowGPSTrailButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowGPSTrailButton.FlatAppearance.BorderSize = 0;
            this.ShowGPSTrailButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowGPSTrailButton.Image = ( (System.Drawing.Image)( resources.GetObject( "ShowGPSTrailButton.Image" ) ) );
            this.ShowGPSTrailButton.Location = new System.Drawing.Point( 2, 2 );
            this.ShowGPSTrailButton.Name = "ShowGPSTrailButton";
            this.ShowGPSTrailButton.Size = new System.Drawing.Size( 26, 26 );
            this.ShowGPSTrailButton.TabIndex = 2;
            this.ShowGPSTrailButton.UseVisualStyleBackColor = true;
            this.ShowGPSTrailButton.Click += new System.EventHandler( this.ShowGPSTrailButton_Click );
            // 
            // CenterMapButton
            // 
            this.CenterMapButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CenterMapButton.FlatAppearance.BorderSize = 0;
            this.CenterMapButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CenterMapButton.Image = ( (System.Drawing.Image)( resources.GetObject( "CenterMapButton.Image" ) ) );
            this.CenterMapButton.Location = new System.Drawing.Point( 32, 2 );
            this.CenterMapButton.Name = "CenterMapButton";
            this.CenterMapButton.Size = new System.Drawing.Size( 26, 26 );
            this.CenterMapButton.TabIndex = 1;
            this.CenterMapButton.UseVisualStyleBackColor = true;
            this.CenterMapButton.Click += new System.EventHandler( this.CenterMapButton_Click );
            // 
            // GPSPanelLabel
            // 
            this.GPSPanelLabel.AutoSize = true;
            this.GPSPanelLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ( (byte)( 0 ) ) );
            this.GPSPanelLabel.Location = new System.Drawing.Point( 110, 6 );
            this.GPSPanelLabel.Name = "GPSPanelLabel";
            this.GPSPanelLabel.Size = new System.Drawing.Size( 90, 18 );
            this.GPSPanelLabel.TabIndex = 0;
            this.GPSPanelLabel.Text = "GPS Panel";
            // 
            // OpenGPSButton
            // 
            this.OpenGPSButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OpenGPSButton.FlatAppearance.BorderSize = 0;
            this.OpenGPSButton.Image = ( (System.Drawing.Image)( resources.GetObject( "OpenGPSButton.Image" ) ) );
            this.OpenGPSButton.Location = new System.Drawing.Point( 298, 14 );
            this.OpenGPSButton.Name = "OpenGPSButton";
            this.OpenGPSButton.Size = new System.Drawing.Size( 26, 26 );
            this.OpenGPSButton.TabIndex = 13;
            this.OpenGPSButton.UseVisualStyleBackColor = true;
            this.OpenGPSButton.Click += new System.EventHandler( this.OpenGPSButton_Click );
            // 
            // GraphPictureBox
            // 
            this.GraphPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GraphPictureBox.Location = new System.Drawing.Point( 0, 0 );
            this.GraphPictureBox.Name = "GraphPictureBox";
            this.GraphPictureBox.Size = new System.Drawing.Size( 345, 211 );
            this.GraphPictureBox.TabIndex = 12;
            this.GraphPictureBox.TabStop = false;
            // 
            // GraphPrintDocument
            // 
            this.GraphPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler( this.GraphPrintDocument_PrintPage );
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.GraphPrintDocument;
            this.printDialog1.UseEXDialog = true;
            // 
            // BringToFrontTimer
            // 
            this.BringToFrontTimer.Tick += new System.EventHandler( this.BringToFrontTimer_Tick );
            // 
            // OtherContextMenuStrip
            // 
            this.OtherContextMenuStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.editOptionsToolStripMenuItem,
            this.downloadRecentStationDataToolStripMenuItem} );
            this.OtherContextMenuStrip.Name = "OtherContextMenuStrip";
            this.OtherContextMenuStrip.Size = new System.Drawing.Size( 284, 52 );
            // 
            // editOptionsToolStripMenuItem
            // 
            this.editOptionsToolStripMenuItem.Name = "editOptionsToolStripMenuItem";
            this.editOptionsToolStripMenuItem.Size = new System.Drawing.Size( 283, 24 );
            this.editOptionsToolStripMenuItem.Text = "Edit &Options";
            this.editOptionsToolStripMenuItem.Click += new System.EventHandler( this.editOptionsToolStripMenuItem_Click );
            // 
            // downloadRecentStationDataToolStripMenuItem
            // 
            this.downloadRecentStationDataToolStripMenuItem.Name = "downloadRecentStationDataToolStripMenuItem";
            this.downloadRecentStationDataToolStripMenuItem.Size = new System.Drawing.Size( 283, 24 );
            this.downloadRecentStationDataToolStripMenuItem.Text = "&Download Recent Station Data";
            this.downloadRecentStationDataToolStripMenuItem.Click += new System.EventHandler( this.downloadRecentStationDataToolStripMenuItem_Click );
            // 
            // SpreadsheetContextMenuStrip
            // 
            this.SpreadsheetContextMenuStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.viewCurrentSpreadsheetToolStripMenuItem,
            this.viewHistoricalSpreadsheetToolStripMenuItem} );
            this.SpreadsheetContextMenuStrip.Name = "SpreadsheetContextMenuStrip";
            this.SpreadsheetContextMenuStrip.Size = new System.Drawing.Size( 264, 52 );
            // 
            // viewCurrentSpreadsheetToolStripMenuItem
            // 
            this.viewCurrentSpreadsheetToolStripMenuItem.Name = "viewCurrentSpreadsheetToolStripMenuItem";
            this.viewCurrentSpreadsheetToolStripMenuItem.Size = new System.Drawing.Size( 263, 24 );
            this.viewCurrentSpreadsheetToolStripMenuItem.Text = "View Current Spreadsheet";
            this.viewCurrentSpreadsheetToolStripMenuItem.Click += new System.EventHandler( this.viewCurrentSpreadsheetToolStripMenuItem_Click );
            // 
            // viewHistoricalSpreadsheetToolStripMenuItem
            // 
            this.viewHistoricalSpreadsheetToolStripMenuItem.Name = "viewHistoricalSpreadsheetToolStripMenuItem";
            this.viewHistoricalSpreadsheetToolStripMenuItem.Size = new System.Drawing.Size( 263, 24 );
            this.viewHistoricalSpreadsheetToolStripMenuItem.Text = "View Historical Spreadsheet";
            this.viewHistoricalSpreadsheetToolStripMenuItem.Click += new System.EventHandler( this.viewHistoricalSpreadsheetToolStripMenuItem_Click );
            // 
            // StationGraphForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size( 347, 245 );
            this.Controls.Add( this.GraphPanel );
            this.Controls.Add( this.TopPanel );
            this.Font = new System.Drawing.Font( "Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ( (byte)( 0 ) ) );
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.Name = "StationGraphForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Station Name";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.StationGraphForm_FormClosing );
            this.Shown += new System.EventHandler( this.StationGraphForm_Shown );
            this.Resize += new System.EventHandler( this.StationGraphForm_Resize );
            this.TopPanel.ResumeLayout( false );
            this.GraphPanel.ResumeLayout( false );
            this.GPSPanel.ResumeLayout( false );
            this.GPSPanel.PerformLayout();
            this.GPSTopPanel.ResumeLayout( false );
            this.GPSTopPanel.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.GraphPictureBox ) ).EndInit();
            this.OtherContextMenuStrip.ResumeLayout( false );
            this.SpreadsheetContextMenuStrip.ResumeLayout( false );
            this.ResumeLayout( false );
        }

    }
}
