/*
 * Handles navigation and display for the map window. Keyboard, button and context-menu handlers
 * change the view of WMap, or of the picture-in-picture map WMapPIP1, by panning, zooming or
 * jumping to a latitude/longitude, and then redraw through DrawToGraphBitmap or DrawToPIPBitmap.
 * Most navigation handlers first call ClearMapCentering and SetCenteredStation(null), so a manual
 * move releases any station the map was following before the view changes. A redraw renders the
 * map into a reused bitmap and updates the coordinate, zoom, scale and station labels. Mouse
 * positions become the ClickLat/ClickLon fields that later menu commands read, and closing the
 * form only hides it.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Media;
using System.Windows.Forms;

namespace TelvoTor
{
    public partial class MapForm : Form
    {

        /// <summary>
        /// Sets the tooltip timing and the texts of the toolbar buttons and menu items. Each
        /// toggle's text offers the opposite of its flag's current value, so "Hide Rivers" appears
        /// while ShowRivers is true. The texts reflect the flags only at the moment of the call, so
        /// after a flag changes this method must run again or the caller must update the text
        /// itself.
        /// </summary>
        private void SetupToolTips()
        {
            // Balloon tooltips stay up for 15 s, appear after 1 s of hovering, and reappear after
            // 0.5 s when the pointer moves to another control.
            MainToolTip.AutoPopDelay = 15000;
            MainToolTip.InitialDelay = 1000;
            MainToolTip.ReshowDelay = 500;
            MainToolTip.OwnerDraw = false;
            MainToolTip.IsBalloon = true;

            MainToolTip.SetToolTip(this.AverageGraphButton, "View Average Graph for Entire Network");
            MainToolTip.SetToolTip(this.OptionsButton, "Radiation Network Options");
            MainToolTip.SetToolTip(this.PIP1LocationButton, "Move PIP Panel Location");
            MainToolTip.SetToolTip(this.PIP1ZoomOutButton, "Zoom Out");
            MainToolTip.SetToolTip(this.PIP1HideButton, "Hide PIP");
            MainToolTip.SetToolTip(this.PIP1ZoomInButton, "Zoom In");
            MainToolTip.SetToolTip(this.PIP1SizeUpButton, "Increase PIP Size");
            MainToolTip.SetToolTip(this.PIP1SizeDownButton, "Decrease PIP Size");
            MainToolTip.SetToolTip(this.PIP1HelpButton, "Help");
            MainToolTip.SetToolTip(this.PIP1OptionsButton, "PIP Options");
            MainToolTip.SetToolTip(this.AHelpButton, "GPS Help");
            MainToolTip.SetToolTip(this.QuickLinksButton, "Web Quick Links");
            MainToolTip.SetToolTip(this.ViewGraphsButton, "View Trending Graphs");

            //--------------------------------------------
            if (MForm.GlobalProps.GetShowLatLongLines())
            {
                // In menu texts the '&' marks the following letter as the keyboard access key, so
                // it underlines the L here.
                showLatLongLinesToolStripMenuItem.Text = "Hide &Lat/Long Lines";
            }
            else
            {
                showLatLongLinesToolStripMenuItem.Text = "Show &Lat/Long Lines";
            }

            if (ShowNuclearNames)
            {
                showNuclearNamesToolStripMenuItem.Text = "Hide N&uclear Names";
            }
            else
            {
                showNuclearNamesToolStripMenuItem.Text = "Show N&uclear Names";
            }

            //---------------- streets ---------------
            if (ShowStreets)
            {
                MainToolTip.SetToolTip(this.ShowStreetsButton, "Hide Streets");
                showStreetsToolStripMenuItem.Text = "Hide S&treets";
            }
            else
            {
                MainToolTip.SetToolTip(this.ShowStreetsButton, "Show Streets");
                showStreetsToolStripMenuItem.Text = "Show S&treets";
            }

            // The GPS trail uses two buttons instead of one button with changing text, and exactly
            // one of them is visible. When the trail is on, only the "don't show" button can be
            // seen.
            if (MForm.GlobalProps.GetShowGPSTrail())
            {
                this.ShowGPSTrailButton.Visible = false;
                this.ShowGPSTrailNoButton.Visible = true;
            }
            else
            {
                this.ShowGPSTrailButton.Visible = true;
                this.ShowGPSTrailNoButton.Visible = false;
            }

            MainToolTip.SetToolTip(this.ShowGPSTrailNoButton, "Don't Show GPS Trail");
            MainToolTip.SetToolTip(this.ShowGPSTrailButton, "Show GPS Trail");
            MainToolTip.SetToolTip(this.HideGPSPanelButton, "Hide GPS Panel");
            MainToolTip.SetToolTip(this.GPSShutDownButton, "Shut down GPS Connection");
            MainToolTip.SetToolTip(this.GPSSimulateButton, "Start GPS Simulation");

            MainToolTip.SetToolTip(this.CenterMapButton, "Center Map with GPS");
            MainToolTip.SetToolTip(this.CenterMapNoButton, "Don't Center Map with GPS");

            MainToolTip.SetToolTip(this.DisableSendCPMButton, "Disable Sending CPM Data");

            MainToolTip.SetToolTip(this.MeasureDistanceButton, "Measure Distance");
            MainToolTip.SetToolTip(this.SaveMapButton, "Save Map");
            MainToolTip.SetToolTip(this.ClearSearchesButton, "Clear Searches");

            //------------------------------------------
            MainToolTip.SetToolTip(this.UniversalChatButton, "Universal Chat");
            MainToolTip.SetToolTip(this.GoToCysaNiaButton, "Go to countermap.example");
            MainToolTip.SetToolTip(this.GoToCountryButton, "Go to a Country");
            MainToolTip.SetToolTip(this.GoToStationButton, "Go to My Station");

            MainToolTip.SetToolTip(this.GoUpButton, "Go Up");
            MainToolTip.SetToolTip(this.GoDownButton, "Go Down");
            MainToolTip.SetToolTip(this.GoLeftButton, "Go Left");
            MainToolTip.SetToolTip(this.GoRightButton, "Go Right");

            MainToolTip.SetToolTip(this.ZoomInButton, "Zoom In");
            MainToolTip.SetToolTip(this.ZoomOutButton, "Zoom Out");
            MainToolTip.SetToolTip(this.ZoomUSAButton, "Go to USA");
            MainToolTip.SetToolTip(this.GoToStateButton, "Go to a US State");
            MainToolTip.SetToolTip(this.GoToAlaskaButton, "Go to Alaska");
            MainToolTip.SetToolTip(this.GoToHawaiiButton, "Go to Hawaii");
            MainToolTip.SetToolTip(this.GoToContinentButton, "Go to a Continent");

            // The crosshair, river, city-name, highway, railroad, airport, nuclear, lake and
            // county toggles all follow the same pattern: the button tooltip and the menu text
            // both name the action that flips the current flag.
            if (ShowCrossHairs)
            {
                MainToolTip.SetToolTip(this.ShowCrossHairsButton, "Hide Crosshairs");
                showCrosshairsToolStripMenuItem.Text = "Hide &Crosshairs";
            }
            else
            {
                MainToolTip.SetToolTip(this.ShowCrossHairsButton, "Show Crosshairs");
                showCrosshairsToolStripMenuItem.Text = "Show &Crosshairs";
            }

            if (ShowRivers)
            {
                MainToolTip.SetToolTip(this.ShowRiversButton, "Hide Rivers");
                showRiversToolStripMenuItem.Text = "Hide &Rivers";
            }
            else
            {
                MainToolTip.SetToolTip(this.ShowRiversButton, "Show Rivers");
                showRiversToolStripMenuItem.Text = "Show &Rivers";
            }

            if (ShowRivers2)
            {
                MainToolTip.SetToolTip(this.ShowRivers2Button, "Hide Secondary Rivers");
                showSecondaryRiversToolStripMenuItem.Text = "Hide &Secondary Rivers";
            }
            else
            {
                MainToolTip.SetToolTip(this.ShowRivers2Button, "Show Secondary Rivers");
                showSecondaryRiversToolStripMenuItem.Text = "Show &Secondary Rivers";
            }

            if (ShowCityNames)
            {
                showCityNamesToolStripMenuItem.Text = "Hide City &Names";
                MainToolTip.SetToolTip(this.ShowCityNamesButton, "Hide City Names");
            }
            else
            {
                showCityNamesToolStripMenuItem.Text = "Show City &Names";
                MainToolTip.SetToolTip(this.ShowCityNamesButton, "Show City Names");
            }

            MainToolTip.SetToolTip(this.EqualizeButton, "Equalize Readings");
            MainToolTip.SetToolTip(this.NotEqualizedButton, "Don't Equalize Readings");
            MainToolTip.SetToolTip(this.PrintButton, "Print Map");
            MainToolTip.SetToolTip(this.OpenGPSButton, "Open GPS");

            // ShowInterstate drives ShowRoadsButton, and ShowRoads drives ShowRoads2Button and the
            // secondary-highway menu item, so the button names are offset from the flags.
            if (ShowInterstate)
            {
                showInterstateHighwaysToolStripMenuItem.Text = "Hide &Interstate Highways";
                MainToolTip.SetToolTip(this.ShowRoadsButton, "Hide Interstate Highways");
            }
            else
            {
                showInterstateHighwaysToolStripMenuItem.Text = "Show &Interstate Highways";
                MainToolTip.SetToolTip(this.ShowRoadsButton, "Show Interstate Highways");
            }

            if (ShowRoads)
            {
                showSecondaryRoadsToolStripMenuItem.Text = "Hide S&econdary Highways";
                MainToolTip.SetToolTip(this.ShowRoads2Button, "Hide Secondary Highways");
            }
            else
            {
                showSecondaryRoadsToolStripMenuItem.Text = "Show S&econdary Highways";
                MainToolTip.SetToolTip(this.ShowRoads2Button, "Show Secondary Highways");
            }

            if (ShowRailRoads)
            {
                MainToolTip.SetToolTip(this.ShowRailroadsButton, "Hide Railroads");
                showRailroadsToolStripMenuItem.Text = "Hide R&ailroads";
            }
            else
            {
                MainToolTip.SetToolTip(this.ShowRailroadsButton, "Show Railroads");
                showRailroadsToolStripMenuItem.Text = "Show R&ailroads";
            }
            if (ShowAirports)
            {
                showAirportsToolStripMenuItem.Text = "&Hide Airports";
                MainToolTip.SetToolTip(this.ShowAirportsButton, "Hide Airports");
            }
            else 
            {
                showAirportsToolStripMenuItem.Text = "S&how Airports";
                MainToolTip.SetToolTip(this.ShowAirportsButton, "Show Airports");
            }

            if (ShowNuclear)
            {
                showNuclearSitesToolStripMenuItem.Text = "Hide &Nuclear Sites";
                MainToolTip.SetToolTip(this.ShowNuclearSitesButton, "Hide Nuclear Sites");
            }
            else
            {
                MainToolTip.SetToolTip(this.ShowNuclearSitesButton, "Show Nuclear Sites");
                showNuclearSitesToolStripMenuItem.Text = "Show &Nuclear Sites";
            }

            if (ShowLakes)
            {
                MainToolTip.SetToolTip(this.ShowLakesButton, "Hide Lakes");
                showLakesToolStripMenuItem.Text = "Hide &Lakes";
            }
            else
            {
                MainToolTip.SetToolTip(this.ShowLakesButton, "Show Lakes");
                showLakesToolStripMenuItem.Text = "Show &Lakes";
            }

            if (ShowCounties)
            {
                MainToolTip.SetToolTip(this.ShowCountiesButton, "Hide Counties");
                showCountiesToolStripMenuItem.Text = "Hide &Counties";
            }
            else
            {
                MainToolTip.SetToolTip(this.ShowCountiesButton, "Show Counties");
                showCountiesToolStripMenuItem.Text = "Show &Counties";
            }
        }

        /// <summary>
        /// This has the same effect as the window's close box. The form is hidden, not disposed, so
        /// it can be shown again with its state intact.
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Cancelling the close keeps the form object and its bitmaps alive, and hiding it makes
        /// the close look normal to the user.
        /// </summary>
        private void MapForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            this.Hide();
        }

        /// <summary>
        /// Shows the map data attributions in a plain OK message box.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {

            string utube1 = "Map data used in the program is courtesy of the " +
                            "National Atlas of the United States of America and the " +
                            "U.S. Geological Survey.\r\n" +
                            "\r\n" +
                            "Map data is also from the OpenStreetMap community and " +
                            "MapCruzin, at www.openstreetmap.org and www.mapcruzin.com.\r\n" +
                            "\r\n" +
                            "Any County Street data that is part of the Radiation Map is courtesy of " +
                              "TIGER/Line Files prepared by the Bureau of the Census, " +
                              "Washington, DC.";
            MessageBox.Show(utube1, "GeigerGraph", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Keyboard navigation. Each branch clears station centering before it changes the view and
        /// returns right after handling its key, so one key press causes at most one view change
        /// and one redraw.
        /// </summary>
        private void MapForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape only releases centering and stops the globe-spin timer. It leaves the view
            // where it is and does no redraw.
            if (e.KeyCode == Keys.Escape)
            {
                MForm.SetCenteredStation(null);
                ClearMapCentering();
                SpinGlobeTimer.Stop();
                return;
            }

            // Right arrow passes -400 and Left passes 400 to MoveLeftRight, matching GoRightButton
            // and GoLeftButton. The sign convention belongs to WMap.
            if (e.KeyCode == Keys.Right)
            {
                ClearMapCentering();
                MForm.SetCenteredStation(null);
                WMap.MoveLeftRight(-400);
                DrawToGraphBitmap();
                return;
            }

            if (e.KeyCode == Keys.Left)
            {
                ClearMapCentering();
                MForm.SetCenteredStation(null);
                WMap.MoveLeftRight(400);
                DrawToGraphBitmap();
                return;
            }
            //---------------------
            if (e.KeyCode == Keys.Up)
            {
                ClearMapCentering();
                MForm.SetCenteredStation(null);
                WMap.MoveUpDown(400);
                DrawToGraphBitmap();
                return;
            }

            if (e.KeyCode == Keys.Down)
            {
                ClearMapCentering();
                MForm.SetCenteredStation(null);
                WMap.MoveUpDown(-400);
                DrawToGraphBitmap();
                return;
            }
            //----------------
            if (e.KeyCode == Keys.Add || e.KeyCode == Keys.Oemplus)
            {
                ClearMapCentering();
                MForm.SetCenteredStation(null);
                if (e.Control == true)
                {
                    WMap.ChangeScale(1.01F);
                }
                else
                {
                    WMap.ChangeScale(1.1F); // zoom in
                }
                DrawToGraphBitmap();
                return;
            }

            // Zoom steps are not exact inverses: one zoom-in (1.1) followed by one zoom-out (0.9)
            // leaves the scale at 0.99 of where it started.
            if (e.KeyCode == Keys.Subtract || e.KeyCode == Keys.OemMinus)
            {
                ClearMapCentering();
                MForm.SetCenteredStation(null);
                if (e.Control == true)
                {
                    WMap.ChangeScale(0.99F);
                }
                else
                {
                    WMap.ChangeScale(0.9F);  // zoom out
                }
                DrawToGraphBitmap();
                return;
            }
        }

        /// <summary>
        /// Keeps the button's vertical position and sets its left edge 50 px inside the form's
        /// outer width. For example, a form 1200 px wide puts the button at X = 1150. It must run
        /// again on every resize.
        /// </summary>
        private void SetGPSandConnectButtonLocation()
        {
            Point p = OpenGPSButton.Location;
            p.X = this.Width - 50;
            OpenGPSButton.Location = p;
        }

        /// <summary>
        /// Layout is updated before the IsEnabled check, so buttons and panels stay in place while
        /// drawing is disabled. Only the redraw is skipped.
        /// </summary>
        private void MapForm_Resize(object sender, EventArgs e)
        {
            SetGPSandConnectButtonLocation();
            SetGPSPanelLocation();
            SetPIP1PicturePanelLocation();

            if (IsEnabled == false)
                return;
            DrawToGraphBitmap();
        }

        /// <summary>
        /// Runs on every Show. The send-CPM texts are refreshed each time, because the send state
        /// can change while the form is hidden.
        /// </summary>
        private void MapForm_Shown(object sender, EventArgs e)
        {
            if (MForm.GetTempEnableSend())
            {
                pauseSendCPMDataToolStripMenuItem.Text = "Pause &Send CPM Data";
                MainToolTip.SetToolTip(this.DisableSendCPMButton, "Pause Send CPM Data");
            }
            else
            {
                pauseSendCPMDataToolStripMenuItem.Text = "Enable &Send CPM Data";
                MainToolTip.SetToolTip(this.DisableSendCPMButton, "Enable Send CPM Data");
            }

            // FormShownOnce makes the initial layout, the reset to the USA view and the timer
            // starts happen only on the first showing, because hiding replaces closing and Shown
            // fires again.
            if (FormShownOnce == false)
            {
                FormShownOnce = true;

                SetGPSandConnectButtonLocation();
                SetPIP1PicturePanelLocation();
                SetUSAOriginalView();
                if (MForm.GlobalProps.GetHasJoinedCysaNia() == false)
                {
                    // The join timer is started only when the user has not yet joined. It fires
                    // after half a second, while FirstMinTimer waits 6 s.
                    CysaNiaJoinTimer.Interval = 500;  // ms until we come back
                    CysaNiaJoinTimer.Start();
                }
                FirstMinTimer.Interval = 6000;  // ms until we come back
                FirstMinTimer.Start();
            }
        }
        /// <summary>
        /// Renders the main map into GraphBitmap and shows it. It does nothing when drawing is
        /// disabled or before the bitmap exists.
        /// </summary>
        private void DrawToGraphBitmap()
        {
            if (IsEnabled == false)
                return;
            if (GraphBitmap == null)
                return;
            try {
                // Centering on a followed station happens first, so the labels below describe the
                // view after centering.
                CenterMapOnStation();
                
                // The view stores longitude with the opposite sign to the one displayed, so it is
                // negated for display, for SetToLatLong and for saved coordinates throughout this
                // class.
                double s = -WMap.View.SpinLong;
                string str1 = "Latitude: " + WMap.View.SpinLat.ToString("N4") +
                    "  Longitude: " + s.ToString("N4");
                LatLongLabel.Text = str1;

                // A zoom of 1.0 corresponds to Scale 50, so Scale 1000 reads "Zoom: 20.0".
                double VZoom = WMap.View.Scale / 50.0;
                str1 = "Zoom: " + VZoom.ToString("N1");
                ZoomLabel.Text = str1;

                ShowMileScale();

                int NumStatsOnMap = MForm.Stations.GetActiveCount();
                int AverageCPM = MForm.Stations.GetAverageCPM(UseEqualization);
                str1 = "";
                // A count or average below 1 shows "n/a" rather than a misleading "0 Stations at 0
                // CPM".
                if ((NumStatsOnMap >= 1) && (AverageCPM >= 1))
                {
                    str1 = NumStatsOnMap.ToString("N0") +
                        " Stations at " +
                        AverageCPM.ToString("N0") + " CPM";

                    StationCountLabel.Text = str1;
                }
                else
                {
                    StationCountLabel.Text = "Stations: n/a";
                }

                // Labels are updated before this size check, so they stay current even when the
                // panel is too small to draw into.
                Size ms = PicturePanel.Size;
                int w1 = ms.Width;
                int h1 = ms.Height;
                if (w1 < 10)
                    return;  // sanity check, just in case
                if (h1 < 10)
                    return;

                // The GPS reader is passed only when the trail option is on. Passing null tells
                // Draw to draw no trail.
                GPSReaderForm ggf = null;  // if all of the options are set to show gps data
                if (MForm.GlobalProps.GetShowGPSTrail() == true)
                    ggf = MForm.GPSReadForm;

                // Uses the panel size, not the bitmap size, as the drawing extent. The Graphics
                // object is disposed at the end of the block so it does not hold the bitmap.
                using (Graphics gr = Graphics.FromImage(GraphBitmap)) // gr is the graphics object for the bit map
                {
                    if (gr == null)
                        return;  // sanity check, just in case

                    WMap.Draw(w1, h1, gr, ShowCrossHairs, UseEqualization, true,
                                ShowCityNames, ShowNuclear, ShowNuclearNames, ShowAirports,
                                ShowLakes, ShowInterstate, ShowRoads, ShowCounties, ShowRailRoads,
                                ShowRivers, ShowRivers2, ShowStreets, ggf, true);
                }
                // Assigning the same bitmap object each time makes the picture box show the new
                // contents.
                MainMapPictureBox.Image = GraphBitmap; // shows us what we drew
            }
            catch (Exception) { }  // don't do anything, just get out of here no good
        }
    

        /// <summary>
        /// Does the same as DrawToGraphBitmap for the picture-in-picture map, using WMapPIP1,
        /// PIPBitMap and PIP1PictureBox. It does no station centering, puts zoom and coordinates
        /// into a single bottom label, and passes false instead of true as the sixth argument to
        /// Draw.
        /// </summary>
        private void DrawToPIPBitmap()
        {
            if (IsEnabled == false)
                return;
            if (PIPBitMap == null)
                return;
            try
            {
                double VZoom = WMapPIP1.View.Scale / 50.0;
                double s = -WMapPIP1.View.SpinLong;
                string str1 = "Zoom: " + VZoom.ToString("N1") +
                              "        Lat: " + WMapPIP1.View.SpinLat.ToString("N4") +
                              "   Long: " + s.ToString("N4");
                PIP1BottomLabel.Text = str1;

                Size ms = PIP1PictureBox.Size;
                int w1 = ms.Width;
                int h1 = ms.Height;
                // The size comes from the PIP picture box itself, not from a surrounding panel as
                // on the main map.
                if (w1 < 10)
                    return;  // sanity check, just in case
                if (h1 < 10)
                    return;

                GPSReaderForm ggf = null;  // if all of the options are set to show gps data
                if (MForm.GlobalProps.GetShowGPSTrail() == true)
                    ggf = MForm.GPSReadForm;

                using (Graphics gr = Graphics.FromImage(PIPBitMap)) // gr is the graphics object for the bit map
                {
                    if (gr == null)
                        return;  // sanity check, just in case

                    WMapPIP1.Draw(w1, h1, gr, ShowCrossHairs, UseEqualization, false,
                                ShowCityNames, ShowNuclear, ShowNuclearNames, ShowAirports,
                                ShowLakes, ShowInterstate, ShowRoads, ShowCounties, ShowRailRoads,
                                ShowRivers, ShowRivers2, ShowStreets, ggf, true);
                }
                PIP1PictureBox.Image = PIPBitMap; // shows us what we drew
            }
            catch (Exception) { }  // don't do anything no good
        }


        /// <summary>
        /// Sets MapScaleLabel from the main view's Scale only, in inches/miles or in centimetres
        /// depending on the metric setting.
        /// </summary>
        private void ShowMileScale()
        {
            // The displayed distance scales linearly with View.Scale. With Scale 1000, miles ≈
            // 2.523, so the label reads 100/2.523 ≈ 39.6 miles per inch. In metric that becomes
            // 39.6 × 1.609344 / 2.54 ≈ 25.1 per centimetre.
            double ScaleLongitude = 1.567855942887398e-07;
            double lon1CurrentToolKm = ScaleLongitude * 1000.0f; // km
            double SizeOfImageInMiles = lon1CurrentToolKm * 1.609344 * 10.0; // miles
            // rim is divided by miles, so the label value falls as Scale grows: doubling Scale
            // from 1000 to 2000 halves the miles-per-inch figure from about 39.6 to about 19.8.
            const double rim = 100.0;  // 10 CM in mm
            double miles = SizeOfImageInMiles * WMap.View.Scale;
            if (MForm.GlobalProps.GetDistanceIsMetric() == true)
            {
                // A Scale of zero or below makes miles non-positive. The label then shows N/A
                // instead of dividing by zero or giving a negative distance.
                if (miles > 0)  // sanity check
                {
                    double km = (rim / miles) * 1.609344 / 2.54;
                    MapScaleLabel.Text = "1 Cm ~= " + km.ToString("N1") + " kilos";
                }
                else
                    MapScaleLabel.Text = "1 Cm ~= N/A Km";
            }
            else
            {
                if (miles > 0)  // sanity check
                {
                    double miles1 = (rim / miles);
                    MapScaleLabel.Text = "1 Inch ~= " + miles1.ToString("N1") + " miles";
                }
                else
                    MapScaleLabel.Text = "1 Inch ~= N/A miles";
            }
        }

        /// <summary>
        /// Turns a pixel (X, Y) on the main panel into ClickLat/ClickLon. When the view is zoomed
        /// out too far for a useful answer, it zooms in around the current centre instead and
        /// leaves the click fields unchanged.
        /// </summary>
        private void FindLatLonForClick(int X, int Y)
        {
            // Below Scale 60, the view is multiplied by 1.3203 and redrawn. For example, 50
            // becomes 66.0, so the next click passes the check.
            if (WMap.View.Scale < 60.0)
            {
                WMap.SetToLatLong(WMap.View.SpinLat, -WMap.View.SpinLong, WMap.View.Scale * 1.3203);
                DrawToGraphBitmap();
                return;
            }
            Size mm1 = PicturePanel.Size;
            int Height = mm1.Height;
            int Width = mm1.Width;
            // A panel collapsed below 10 px in either direction leaves ClickLat/ClickLon
            // unchanged.
            if (Height < 10)
                return;  // don't do anything no good
            if (Width < 10)
                return;  // don't do anything no good

            // FindPix is given the current view centre and scale. The first pair of calls
            // estimates the clicked point from the view centre, and the second pair repeats the
            // calculation starting from that estimate to refine it.
            FindPix.SetupView(-WMap.View.SpinLong, WMap.View.SpinLat, WMap.View.Scale);
            ClickLon = FindPix.FindLongitude(Height, Width, X, Y, -WMap.View.SpinLong,
                                                WMap.View.SpinLat); // first time ClickLon and ClickLat may not be precise
            ClickLat = FindPix.FindLatitude(Height, Width, X, Y, -WMap.View.SpinLong,
                                                WMap.View.SpinLat); // second time they are more precise, good for right click go to       
            ClickLon = FindPix.FindLongitude(Height, Width, X, Y, ClickLon, ClickLat);
            ClickLat = FindPix.FindLatitude(Height, Width, X, Y, ClickLon, ClickLat);
        }
        /// <summary>
        /// Does the same as FindLatLonForClick for the PIP map, but when zoomed out too far it only
        /// warns the user and does not zoom. There is no minimum panel size check here.
        /// </summary>
        private void FindLatLonForClickPIP1(int X, int Y)
        {
            if (WMapPIP1.View.Scale < 60.0)
            {
                MessageBox.Show("The distance is too far. Zoom in closer and try again.", "GeigerGraph", MessageBoxButtons.OK);
                return;
            }
            Size mm1 = PIP1DrawPanel.Size;
            int Height = mm1.Height;
            int Width = mm1.Width;
            FindPix.SetupView(-WMapPIP1.View.SpinLong, WMapPIP1.View.SpinLat, WMapPIP1.View.Scale);
            ClickLon = FindPix.FindLongitude(Height, Width, X, Y, -WMapPIP1.View.SpinLong,
                                                WMapPIP1.View.SpinLat); // first time ClickLon and ClickLat may not be precise
            ClickLat = FindPix.FindLatitude(Height, Width, X, Y, -WMapPIP1.View.SpinLong,
                                                WMapPIP1.View.SpinLat); // second time they are more precise, good for right click go to  
            ClickLon = FindPix.FindLongitude(Height, Width, X, Y, ClickLon, ClickLat);
            ClickLat = FindPix.FindLatitude(Height, Width, X, Y, ClickLon, ClickLat);
        }

        /// <summary>
        /// Enters distance-measuring mode on the main map. Measuring needs Scale 60 or more, and
        /// the how-to message is shown only until the user has seen it once, which is remembered in
        /// GlobalProps.
        /// </summary>
        private void MeasureDistanceButton_Click(object sender, EventArgs e)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            if (WMap.View.Scale < 60.0)
            {
                MessageBox.Show("You are too far away to measure distance. Zoom in closer and try again.", "GeigerGraph", MessageBoxButtons.OK);
                return;
            }
            if (MForm.GlobalProps.GetSawMapMeasureGuide() == false)
            {

                MessageBox.Show("To measure distance, left click your mouse on the " +
                    "two points on the Map between which you wish to measure distance.", "GeigerGraph", MessageBoxButtons.OK);
                MForm.GlobalProps.SetSawMapMeasureGuide(true);
            }

            // 1000 lies outside every real latitude and longitude, so none of the four points can
            // be taken for a clicked position. The cross cursor and a count of 1 mark that the
            // first point is awaited.
            MeasureLat1 = 1000.0;
            MeasureLon1 = 1000.0;
            MeasureLat2 = 1000.0;
            MeasureLon2 = 1000.0;
            PicturePanel.Cursor = Cursors.Cross;
            MouseGetDistanceCount = 1;
        }

        /// <summary>
        /// Returns the great-circle distance in metres by the spherical law of cosines, on a sphere
        /// with radius 6378137 m. For two points on the equator one degree apart, the cosine sum is
        /// cos(0.017453) ≈ 0.99985, acos gives 0.017453 rad, and the result is about 111,319 m.
        /// </summary>
        private double GetMapDistance() // between MeasureLat1,MeasureLon1 and MeasureLat2,MeasureLon2
        {
            double lat1 = MeasureLat1 * (Math.PI / 180.0);
            double lon1 = MeasureLon1 * (Math.PI / 180.0);
            double lat2 = MeasureLat2 * (Math.PI / 180.0);
            double lon2 = MeasureLon2 * (Math.PI / 180.0);
            double dist1 = -1.0;

            try
            {
                double sin1 = Math.Sin(lat2) * Math.Sin(lat1);
                double cos1 = Math.Cos(lat2) * Math.Cos(lat1);
                double cos2 = Math.Cos(lon2 - lon1);
                dist1 = Math.Acos(sin1 + (cos1 * cos2)) * 6378137.0; // c_EarthEquatorialRadiusMeters
            }
            catch (Exception)
            {
                // -1 is the failure value, since a real distance is never negative. The user is
                // also told in a message box.
                dist1 = -1.0;
                MessageBox.Show("Exception in map distance.", "GeigerGraph", MessageBoxButtons.OK);
            }
            return dist1;
        }

        private void GetScreenDimentions()
        {
            Screen s = Screen.FromControl(this);
            Rectangle r1 = s.WorkingArea;
        }

        /// <summary>
        /// Internal entry point for a main-map redraw that does nothing while the form is disabled.
        /// </summary>
        internal void UpdateMap()
        {
            if (IsEnabled == false)
                return;

            DrawToGraphBitmap();
        }


        /// <summary>
        /// Sorting by name before FillRows makes the dialog list stations alphabetically. The using
        /// block disposes the dialog once ShowDialog returns.
        /// </summary>
        private void listToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MForm.Stations.SortByStationName();
            using (StationsForm f = new StationsForm(MForm))
            {
                f.FillRows();
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Saves the current view centre, which is where the crosshairs are, as the user's
        /// location, but only after the user confirms with Yes.
        /// </summary>
        private void SetCoordinatesButton_Click(object sender, EventArgs e)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            double l = -WMap.View.SpinLong;
            double k = WMap.View.SpinLat;
            string sLat = k.ToString("N6");
            string sLon = l.ToString("N6");
            // The confirmation shows six decimal places, or degrees/minutes/seconds when the
            // decimal setting is off. The stored values are the unrounded doubles either way.
            if (MForm.GlobalProps.GetLatLongIsDecimal() == false)
            {
                sLat = Utility.ShowLatitudeInDegreeMinSec(k);
                sLon = Utility.ShowLongitudeInDegreeMinSec(l);
            }
            string str1 =
                "Your location will be set to " +
                "Latitude: " + sLat + " and " +
                "Longitude: " + sLon +
                ", what is now the Crosshairs position on the Map " +
                "which you should have just Zoomed to for your location. Okay?";

            if (DialogResult.Yes != MessageBox.Show(str1, "GeigerGraph", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                return;

            // l is the negated SpinLong, so the saved longitude uses the displayed sign
            // convention.
            MForm.GlobalProps.SetLatitude(k);
            MForm.GlobalProps.SetLongitude(l);
            DrawToGraphBitmap();
        }


        private void ShowMapLayerNamesButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Marks every key except Tab as an input key, so arrow, plus and minus keys pressed while
        /// this button has focus reach the key handlers instead of moving focus. Tab still moves
        /// between controls.
        /// </summary>
        private void SetCoordinatesButton_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode != Keys.Tab)
            {
                e.IsInputKey = true;
            }
        }

        /// <summary>
        /// The four Go buttons use the same ±400 steps and centering release as the arrow keys.
        /// </summary>
        private void GoRightButton_Click(object sender, EventArgs e)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            WMap.MoveLeftRight(-400);
            DrawToGraphBitmap();
        }

        private void GoLeftButton_Click(object sender, EventArgs e)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            WMap.MoveLeftRight(400);
            DrawToGraphBitmap();
        }

        private void GoUpButton_Click(object sender, EventArgs e)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            WMap.MoveUpDown(400);
            DrawToGraphBitmap();
        }

        private void GoDownButton_Click(object sender, EventArgs e)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            WMap.MoveUpDown(-400);
            DrawToGraphBitmap();
        }

        /// <summary>
        /// The buttons always use the coarse 10% zoom step. There is no Ctrl fine step here.
        /// </summary>
        private void ZoomInButton_Click(object sender, EventArgs e)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            WMap.ChangeScale(1.1F); // zoom in
            DrawToGraphBitmap();
        }

        private void ZoomOutButton_Click(object sender, EventArgs e)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            WMap.ChangeScale(0.9F);  // zoom out
            DrawToGraphBitmap();
        }

        /// <summary>
        /// Opens the city search dialog and jumps the main map to the chosen city at Scale 1000,
        /// marking that city as special first so it is drawn highlighted on the new view.
        /// </summary>
        private void citiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);

            using (CitySearchForm f = new CitySearchForm(MForm, "", ""))
            {
                f.ShowDialog();
                CityRec cr = f.GetShowCityRec();
                // The null check must come before the Length test below. A dialog closed without a
                // valid search, or returning an empty name, leaves the view unchanged.
                if (cr.Name == null)
                    return;
                if (f.GetClosedWithValidSearch() == false)
                    return;

                if (cr.Name.Length > 0)
                {
                    MapData.AllCities.SetCitySpecial(cr.Name, cr.State, cr.Country);
                    WMap.SetToLatLong(cr.Latitude, cr.Longitude, 1000.0);
                    DrawToGraphBitmap();
                }
            }
        }

        private void closeMenuToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Moves whichever map received the last mouse-down to ClickLat/ClickLon, which
        /// FindLatLonForClick or FindLatLonForClickPIP1 set. Both branches keep the main map's
        /// Scale, even for the PIP.
        /// </summary>
        private void goToClickedPointToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            if (MouseDownWasOnPIP)
            {
                WMapPIP1.SetToLatLong(ClickLat, ClickLon, WMap.View.Scale);
                DrawToPIPBitmap();
            }
            else
            {
                WMap.SetToLatLong(ClickLat, ClickLon, WMap.View.Scale);
                DrawToGraphBitmap();
            }
        }

        private void PicturePanel_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Jumps the map that was clicked to ClosestCity at Scale 3000. ClosestCity is set
        /// elsewhere before this menu is offered.
        /// </summary>
        private void GoToNearestCityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            if (MouseDownWasOnPIP)
            {
                WMapPIP1.SetToLatLong(ClosestCity.Latitude, ClosestCity.Longitude, 3000.0);
                DrawToPIPBitmap();
            }
            else
            {
                WMap.SetToLatLong(ClosestCity.Latitude, ClosestCity.Longitude, 3000.0);
                DrawToGraphBitmap();
            }
        }

        /// <summary>
        /// Opens the graph form of the nearest station and does nothing when none is known. It
        /// leaves the view and centering as they are.
        /// </summary>
        private void ShowNearestMonitoringStationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ClosestStation == null)
                return;
            ClosestStation.GetAndShowGraphForm(1, true, true);
            return;
        }

        private void coordinatesNotFoundToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Same as the nearest-city command, but targets ClosestCitySeat at Scale 3000.
        /// </summary>
        private void goToNearestUSCountySeatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            if (MouseDownWasOnPIP)
            {
                WMapPIP1.SetToLatLong(ClosestCitySeat.Latitude, ClosestCitySeat.Longitude, 3000.0);
                DrawToPIPBitmap();
            }
            else
            {
                WMap.SetToLatLong(ClosestCitySeat.Latitude, ClosestCitySeat.Longitude, 3000.0);
                DrawToGraphBitmap();
            }
        }

        private void goToNearestNuclearSiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);


            // The site is marked special by name before the jump, so it is highlighted on the
            // redrawn map at Scale 1000.
            MForm.MapData.AllNuclear.MarkSpecialByName(ClosestNuclear.Name);
            if (MouseDownWasOnPIP)
            {
                WMapPIP1.SetToLatLong(ClosestNuclear.Latitude, ClosestNuclear.Longitude, 1000.0);
                DrawToPIPBitmap();
            }
            else
            {
                WMap.SetToLatLong(ClosestNuclear.Latitude, ClosestNuclear.Longitude, 1000.0);
                DrawToGraphBitmap();
            }
        }

        private void goToNearestUSLakeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);

            // A lake is stored as a bounding box, so the view goes to its centre. For example,
            // longitudes -90 and -88 give -89.
            double middleLon = (ClosestBayLake.MinLong + ClosestBayLake.MaxLong) / 2.0f;
            double middleLat = (ClosestBayLake.MinLat + ClosestBayLake.MaxLat) / 2.0f;

            if (MouseDownWasOnPIP)
            {
                WMapPIP1.SetToLatLong(middleLat, middleLon, 2000.0);
                DrawToPIPBitmap();
            }
            else
            {
                WMap.SetToLatLong(middleLat, middleLon, 2000.0);
                DrawToGraphBitmap();
            }
        }
        /// <summary>
        /// Internal jump used from outside this class. It releases centering first, like the manual
        /// navigation handlers, then redraws.
        /// </summary>
        internal void GoToLocation(double Lat, double Lon, double Scale)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            WMap.SetToLatLong(Lat, Lon, Scale);
            DrawToGraphBitmap();
        }


        private void GoToAlaskaButton_Click(object sender, EventArgs e)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            // Longitude is given with the displayed sign, west negative, which is the convention
            // SetToLatLong expects elsewhere in this class.
            WMap.SetToLatLong(63, -152, 203);
            DrawToGraphBitmap();
        }
    }   // end of class
}  // end of namespace TelvoTor
