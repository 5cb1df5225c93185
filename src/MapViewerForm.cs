/*
 * Shows a map window that can be panned and zoomed. It draws a WorldMap view into an off-screen
 * bitmap and hands that bitmap to a picture box. Every way of moving the map changes the WorldMap
 * view and then calls DrawToGraphBitmap, which refreshes the position, zoom, scale and station
 * labels before drawing. These include buttons, arrow and plus/minus keys, menu items, dragging,
 * double-clicking and preset places. Layer flags are read from the map record stored under
 * KeyName, and each layer toggle writes its flag back to that record, marks the matching MapData
 * layer as needed and redraws. Screen pixels become coordinates through FindPixel, which feeds the
 * right-click menu, the two-click distance measure and dragging. The shown map can be saved as
 * JPEG, printed, or written and sent through the FTP manager whenever CheckSendFTP finds its
 * interval has passed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor
    {
    /// <summary>
    /// Map window bound to one named map record; MainForm supplies screen size, shared map data,
    /// stations, global distance units and the FTP manager.
    /// </summary>
    public class MapViewerForm : Form
        {

        /// <summary>
        /// Builds only the controls, leaving MForm, WMap and GraphBitmap unset and IsEnabled false,
        /// so the drawing paths return at once for a form made this way.
        /// </summary>
        MapViewerForm()
            {
            InitializeComponent();
            }


        /// <summary>
        /// Looks up both this map's MapPropertiesRec and its FTPPropertiesRec; an empty KeyName on
        /// a returned record means no record exists.
        /// </summary>
        String KeyName = "";
        WorldMapData MapData;
        MainForm MForm;
        /// <summary>
        /// Toggled by the equalize buttons and passed both to WMap.Draw and to the network average
        /// CPM shown in the station label.
        /// </summary>
        bool UseEqualization = false;
        /// <summary>
        /// Converts pixels to coordinates; it is reloaded with the current view before each
        /// conversion, because the view changes between calls.
        /// </summary>
        FindPixel FindPix;
        /// <summary>
        /// Holds the view centre and scale and does the drawing; every navigation path changes it
        /// and then calls DrawToGraphBitmap.
        /// </summary>
        WorldMap WMap;
        /// <summary>
        /// Screen-sized bitmap reused on every redraw; null after FreeEverything, which makes
        /// DrawToGraphBitmap return early.
        /// </summary>
        Bitmap GraphBitmap;
        /// <summary>
        /// A value of 1000 means no coordinate; every caller treats any click value above 900 as a
        /// failed or missing conversion.
        /// </summary>
        double ClickLon = 1000;
        double ClickLat = 1000;
        /// <summary>
        /// Last mouse position for dragging; MouseX of -1 means no drag start is known, so the next
        /// move only records one.
        /// </summary>
        int MouseX = -1;
        int MouseY = -1;

        /// <summary>
        /// Endpoints of the distance measurement, filled by the first and second left clicks after
        /// MeasureDistanceButton; 1000 marks an unset value.
        /// </summary>
        double MeasureLat1 = 1000;
        double MeasureLon1 = 1000;
        double MeasureLat2 = 1000;
        double MeasureLon2 = 1000;


        /// <summary>
        /// Set true only at the end of the full constructor and false in FreeEverything. UpdateMap,
        /// Resize and DrawToGraphBitmap do nothing while it is false, so a Resize raised before
        /// WMap and GraphBitmap exist never reaches the drawing code.
        /// </summary>
        bool IsEnabled = false;


        /// <summary>
        /// Time of the last automatic save-and-send attempt, reset after each attempt whether or
        /// not the save worked.
        /// </summary>
        ECTime LastFTPSendTime;
        /// <summary>
        /// Snapshot of the panel taken in PrintButton_Click, drawn and then disposed and nulled by
        /// the PrintPage handler.
        /// </summary>
        Bitmap PrintImage = null;
        /// <summary>
        /// Distance-measure state: 0 idle, 1 waiting for the first point, 2 waiting for the second;
        /// any nonzero value also blocks double-click zoom.
        /// </summary>
        int MouseGetDistanceCount = 0;

        /// <summary>
        /// Nearest features found on the last right-click; the context menu items act on these
        /// stored records.
        /// </summary>
        CityRec ClosestCity;
        CityRec ClosestCitySeat;
        LakeRec ClosestBayLake;
        CysaNiaStation ClosestStation;
        NuclearRec ClosestNuclear;

        // Map Properties
        bool ShowCrossHairs;
        /// <summary>
        /// Layer flags handed to WMap.Draw; each toggle handler flips one of them and stores the
        /// new value in the map record.
        /// </summary>
        bool ShowCityNames;
        bool ShowNuclear; // Show nuclear power plants Symbols?
        bool ShowNuclearNames = false;
        bool ShowAirports;
        bool ShowLakes;
        bool ShowInterstate;
        bool ShowRoads;
        bool ShowCounties;
        bool ShowRailRoads;
        bool ShowRivers;
        bool ShowRivers2;
        bool ShowStreets;

        /// <summary>
        /// Builds the form for the map record named by UseKeyName. It allocates the drawing bitmap,
        /// starts the view at 38, -97 with scale 45, and copies the saved layer flags when a record
        /// exists. SetupToolTips runs after the flags are copied because it reads them to choose
        /// Show or Hide texts, and IsEnabled is set last so nothing is drawn before all fields are
        /// in place.
        /// </summary>
        internal MapViewerForm(MainForm UseForm, WorldMapData UseMapData, String UseKeyName, String UseTitle)
            {
            InitializeComponent();

            MForm = UseForm;
            MapData = UseMapData;
            KeyName = UseKeyName;
            this.Text = UseTitle;

            // The bitmap matches the main screen rather than the panel, so it is not reallocated
            // when the window resizes; WMap.Draw is given the picture box size instead.
            GraphBitmap = new Bitmap(MForm.GetMainScreenWidth(), MForm.GetMainScreenHeight());

            // Both equalize buttons share one spot and only one is visible at a time, the visible
            // one showing the current equalization state.
            NotEqualizedButton.Location = EqualizeButton.Location;
            NotEqualizedButton.Visible = false;

            LastFTPSendTime = new ECTime();

            FindPix = new FindPixel();


            WMap = new WorldMap(MForm, UseMapData);
            // SetToLatLong takes longitude in the same sign that GetLongitude returns, which is
            // the negation of View.SpinLong.
            WMap.SetToLatLong(38.0, -97.0, 45.0);

            MapPropertiesRec TheRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            // A record with an empty KeyName means nothing is saved for this map, and the flags
            // keep their false defaults.
            if (TheRec.KeyName != "")
                {
                ShowCityNames = TheRec.ShowCityNames;
                ShowNuclear = TheRec.ShowNuclear;
                ShowNuclearNames = TheRec.ShowNuclearNames;
                ShowAirports = TheRec.ShowAirports;
                ShowLakes = TheRec.ShowLakes;
                ShowInterstate = TheRec.ShowInterstate;
                ShowRoads = TheRec.ShowRoads;
                ShowCounties = TheRec.ShowCounties;
                ShowRailRoads = TheRec.ShowRailRoads;
                ShowRivers = TheRec.ShowRivers;
                ShowRivers2 = TheRec.ShowRivers2;
                ShowStreets = TheRec.ShowStreets;
                }

            SetupButtons();
            SetupToolTips();

            IsEnabled = true;
            }

        /// <summary>
        /// Turns drawing off before releasing the bitmap, so a later UpdateMap or Resize returns
        /// early instead of touching a disposed image; the form itself stays alive.
        /// </summary>
        internal void FreeEverything()
            {
            IsEnabled = false;

            if (GraphBitmap != null)
                {
                GraphBitmap.Dispose();
                GraphBitmap = null;
                }
            }

        /// <summary>
        /// Shows the button matching UseEqualization, the same choice EqualizeButton_Click makes
        /// after flipping the flag.
        /// </summary>
        void SetupButtons()
            {
            if (UseEqualization)
                {
                EqualizeButton.Visible = false;
                NotEqualizedButton.Visible = true;
                }
            else
                {
                EqualizeButton.Visible = true;
                NotEqualizedButton.Visible = false;
                }
            }

        /// <summary>
        /// View.SpinLong is held with the opposite sign, so it is negated here; a SpinLong of 97 is
        /// reported as -97.
        /// </summary>
        internal double GetLongitude()
            {
            return (-WMap.View.SpinLong);
            }

        internal double GetLatitude()
            {
            return (WMap.View.SpinLat);
            }

        /// <summary>
        /// Zoom is scale divided by 50, the factor configureMap multiplies back in; scale 45 gives
        /// zoom 0.9.
        /// </summary>
        internal double GetZoom()
            {
            return (WMap.View.Scale / 50.0);
            }

        internal double GetScale()
            {
            return (WMap.View.Scale);
            }

        /// <summary>
        /// Sets balloon tooltip timing, then makes each tooltip and menu text offer the opposite of
        /// the flag's current state: Hide when a layer is on, Show when it is off.
        /// </summary>
        void SetupToolTips()
            {
            MainToolTip.AutoPopDelay = 15000;
            MainToolTip.InitialDelay = 1000;
            MainToolTip.ReshowDelay = 500;
            MainToolTip.OwnerDraw = false;
            MainToolTip.IsBalloon = true;

            if (ShowNuclearNames)
                showNuclearNamesToolStripMenuItem.Text = "Hide N&uclear Names";
            else
                showNuclearNamesToolStripMenuItem.Text = "Show N&uclearNames";

            MainToolTip.SetToolTip(EqualizeButton, "Use Equalization");
            MainToolTip.SetToolTip(NotEqualizedButton, "Don't Use Equalization");
            MainToolTip.SetToolTip(PrintButton, "Print map");
            MainToolTip.SetToolTip(GoToCountryButton, "Go to a Country");
            MainToolTip.SetToolTip(GoToStationButton, "Go to My Station");
            MainToolTip.SetToolTip(GoUpButton, "Go Up");
            MainToolTip.SetToolTip(GoDownButton, "Go Down");
            MainToolTip.SetToolTip(GoLeftButton, "Go Left");
            MainToolTip.SetToolTip(GoRightButton, "Go Right");
            MainToolTip.SetToolTip(ZoomInButton, "Zoom In");
            MainToolTip.SetToolTip(ZoomOutButton, "Zoom Out");
            MainToolTip.SetToolTip(ZoomUSAButton, "Go to USA");
            MainToolTip.SetToolTip(GoToStateButton, "Go to a US State");
            MainToolTip.SetToolTip(GoToAlaskaButton, "Go to Alaska");
            MainToolTip.SetToolTip(GoToHawaiiButton, "Go to Hawaii");
            MainToolTip.SetToolTip(GoToContinentButton, "Go to a Continent");
            MainToolTip.SetToolTip(SaveMapButton, "Save map");
            MainToolTip.SetToolTip(MeasureDistanceButton, "Measure distance");

            if (ShowCrossHairs)
                {
                MainToolTip.SetToolTip(ShowCrossHairsButton, "Hide Crosshairs");
                showCrosshairsToolStripMenuItem.Text = "Hide &Crosshairs";
                }
            else
                {
                MainToolTip.SetToolTip(ShowCrossHairsButton, "Show Crosshairs");
                showCrosshairsToolStripMenuItem.Text = "Show &Crosshairs";
                }

            if (ShowStreets)
                {
                MainToolTip.SetToolTip(ShowStreetsButton, "Hide Streets");
                showStreetsToolStripMenuItem.Text = "Hide Streets";
                }
            else
                {
                MainToolTip.SetToolTip(ShowStreetsButton, "Show Streets");
                showStreetsToolStripMenuItem.Text = "Show Streets";
                }

            if (ShowRivers)
                {
                MainToolTip.SetToolTip(ShowRiversButton, "Hide Rivers");
                showRiversToolStripMenuItem.Text = "Hide &Rivers";
                }
            else
                {
                MainToolTip.SetToolTip(ShowRiversButton, "Show Rivers");
                showRiversToolStripMenuItem.Text = "Show &Rivers";
                }

            if (ShowRivers2)
                {
                MainToolTip.SetToolTip(ShowRivers2Button, "Hide Secondary Rivers");
                showSecondaryRiversToolStripMenuItem.Text = "Hide &Secondary Rivers";
                }
            else
                {
                MainToolTip.SetToolTip(ShowRivers2Button, "Show Secondary Rivers");
                showSecondaryRiversToolStripMenuItem.Text = "Show &Secondary Rivers";
                }

            if (ShowCityNames)
                {
                showCityNamesToolStripMenuItem.Text = "Hide City &Names";
                MainToolTip.SetToolTip(ShowCityNamesButton, "Hide city names");
                }
            else
                {
                showCityNamesToolStripMenuItem.Text = "Show City &Names";
                MainToolTip.SetToolTip(ShowCityNamesButton, "Show city names");
                }



            MainToolTip.SetToolTip(EqualizeButton, "Use Equalization");
            MainToolTip.SetToolTip(NotEqualizedButton, "Don't Use Equalization");
            MainToolTip.SetToolTip(PrintButton, "Print map");

            // Map layer stuff

            if (ShowInterstate)
                {
                showInterstateHighwaysToolStripMenuItem.Text = "Hide &Interstate Highways";
                // The interstate layer uses ShowRoadsButton and the secondary road layer uses
                // ShowRoads2Button.
                MainToolTip.SetToolTip(ShowRoadsButton, "Hide Interstate Highways");
                }
            else
                {
                showInterstateHighwaysToolStripMenuItem.Text = "Show &Interstate Highways";
                MainToolTip.SetToolTip(ShowRoadsButton, "Show Interstate Highways");
                }

            if (ShowRoads)
                {
                showSecondaryRoadsToolStripMenuItem.Text = "Hide S&econdary Highways";
                MainToolTip.SetToolTip(ShowRoads2Button, "Hide Secondary Highways");
                }
            else
                {
                showSecondaryRoadsToolStripMenuItem.Text = "Show S&econdary Highways";
                MainToolTip.SetToolTip(ShowRoads2Button, "Show Secondary Highways");
                }


            if (ShowRailRoads)
                {
                MainToolTip.SetToolTip(ShowRailroadsButton, "Hide Railroads");
                showRailroadsToolStripMenuItem.Text = "Hide R&ailroads";
                }
            else
                {
                MainToolTip.SetToolTip(ShowRailroadsButton, "Show Railroads");
                showRailroadsToolStripMenuItem.Text = "Show R&ailroads";
                }


            if (ShowAirports)
                {
                showAirportsToolStripMenuItem.Text = "&Hide Airports";
                MainToolTip.SetToolTip(ShowAirportsButton, "Hide Airports");
                }
            else
                {
                showAirportsToolStripMenuItem.Text = "S&how Airports";
                MainToolTip.SetToolTip(ShowAirportsButton, "Show Airports");
                }

            if (ShowNuclear)
                {
                showNuclearSitesToolStripMenuItem.Text = "Hide &Nuclear Sites";
                MainToolTip.SetToolTip(ShowNuclearSitesButton, "Hide Nuclear Sites");
                }
            else
                {
                MainToolTip.SetToolTip(ShowNuclearSitesButton, "Show Nuclear Sites");
                showNuclearSitesToolStripMenuItem.Text = "Show &Nuclear Sites";
                }

            if (ShowLakes)
                {
                MainToolTip.SetToolTip(ShowLakesButton, "Hide Lakes");
                showLakesToolStripMenuItem.Text = "Hide &Lakes";
                }
            else
                {
                MainToolTip.SetToolTip(ShowLakesButton, "Show Lakes");
                showLakesToolStripMenuItem.Text = "Show &Lakes";
                }

            if (ShowCounties)
                {
                MainToolTip.SetToolTip(ShowCountiesButton, "Hide Counties");
                showCountiesToolStripMenuItem.Text = "Hide &Counties";
                }
            else
                {
                MainToolTip.SetToolTip(ShowCountiesButton, "Show Counties");
                showCountiesToolStripMenuItem.Text = "Show &Counties";
                }

            }

        /// <summary>
        /// Hides instead of closing, so the form and its current view stay available to be shown
        /// again.
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
            {
            Hide(); 
            }

        /// <summary>
        /// Redraw entry for outside callers; it does nothing before construction finishes or after
        /// FreeEverything.
        /// </summary>
        internal void UpdateMap()
            {
            if (!IsEnabled)
                return;

            DrawToGraphBitmap();
            }

        private void MapViewerForm_FormClosing(object sender, FormClosingEventArgs e)
            {
            // Every close request is cancelled and the window hidden, so the form, its view and
            // its bitmap persist for reuse.
            e.Cancel = true;
            Hide();
            }

        /// <summary>
        /// Redraws at the new picture box size; the screen-sized bitmap itself is not resized.
        /// </summary>
        private void MapViewerForm_Resize(object sender, EventArgs e)
            {
            if (!IsEnabled)
                return;

            DrawToGraphBitmap(); 
            }

        /// <summary>
        /// Builds the scale label from the view scale: z is a fixed factor, z4 is z times Scale,
        /// and 100 divided by z4 gives miles per inch. Metric mode converts that to kilometres per
        /// centimetre. When z4 is not positive, the label shows N/A instead of dividing.
        /// </summary>
        void ShowMileScale()
            {
            double x = 0.000000156785594288739850d;
            double y = x * 1000.0;
            double z = y * 1.609344 * 10.0;   // this is the number of miles in one lat/lon in units of 100,000s
            double z2 = 100.0;  // we need a map that represents 100,000s of miles which is actually 160,934,400 meters
            double z4 = z * WMap.View.Scale;  // we need the number of 100,000 miles times the Scale of miles
            double z3;
            if (MForm.GlobalProps.GetDistanceIsMetric())
                {
                if (z4 > 0)
                    {
                    // 1.609344 is kilometres per mile, and 2.54 is centimetres per inch.
                    z3 = (z2 / z4) * 1.609344 / 2.54;
                    // For example, 100 miles per inch becomes 100 × 1.609344 / 2.54, about 63.4 km
                    // per centimetre.
                    MapScaleLabel.Text = "1 Cm ~= " + z3.ToString("N1") + " kilos";
                    }
                else
                    MapScaleLabel.Text = "1 Cm ~= N/A Km";
                }
            else
                {
                if (z4 > 0)
                    {
                    z3 = z2 / z4;
                    MapScaleLabel.Text = "1 Inch ~= " + z3.ToString("N1") + " miles";
                    }
                else
                    MapScaleLabel.Text = "1 Inch ~= N/A miles";
                }
            }

        

        /// <summary>
        /// Opens MapConfigForm on this map's record. When the record's key is shorter than 2
        /// characters, or its latitude is at or beyond ±90, the current view is filled in first so
        /// the dialog starts from what is shown. On OK the edited record is stored. Only if
        /// UpdateMapRecord reports success are the main map menus rebuilt, the title changed and
        /// the view moved to the record's location.
        /// </summary>
        private void configureMapToolStripMenuItem_Click(object sender, EventArgs e)
            {
            MapPropertiesRec TheRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (TheRec.KeyName.Length < 2 || Math.Abs(TheRec.Latitude) >= 90.0)
                {
                TheRec.Latitude = GetLatitude();
                TheRec.Longitude = GetLongitude();
                TheRec.Zoom = GetZoom();
                }

            using (MapConfigForm MyForm = new MapConfigForm(MForm, TheRec, this))
                {
                DialogResult Result = MyForm.ShowDialog();

                if (Result != DialogResult.OK)
                    return;

                TheRec = MyForm.GetMapRec();

                if(MForm.MapRecs.UpdateMapRecord(TheRec))
                    {
                    MapForm TheMapForm = MForm.GetMainMapForm();
                    if (TheMapForm != null)
                        TheMapForm.UpdateMapMenus();

                    this.Text = TheRec.Title;

                    // Zoom times 50 undoes GetZoom; zoom 2.0 becomes scale 100.
                    GoToLocation(TheRec.Latitude, TheRec.Longitude, TheRec.Zoom * 50.0);
                    }
                }
            }

        /// <summary>
        /// Recentres and redraws for outside callers; Scale is the raw view scale, not the zoom
        /// value.
        /// </summary>
        internal void GoToLocation(double Lat, double Lon, double Scale)
            {
            WMap.SetToLatLong(Lat, Lon, Scale);
            DrawToGraphBitmap();
            }

        /// <summary>
        /// Shared by most toolbar buttons: marks every key except Tab as an input key, so arrow and
        /// plus/minus keys are not taken as focus moves and reach the form's KeyDown through
        /// KeyPreview, while Tab still moves focus.
        /// </summary>
        private void PrintButton_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
            {
            if (e.KeyCode != Keys.Tab)
                e.IsInputKey = true;
            }

        /// <summary>
        /// Pan buttons and arrow keys use the same fixed steps: Up passes +400 and Down -400 to
        /// MoveUpDown, Left +400 and Right -400 to MoveLeftRight.
        /// </summary>
        private void GoUpButton_Click(object sender, EventArgs e)
            {
            WMap.MoveUpDown(400.0);
            DrawToGraphBitmap();
            }

        private void GoDownButton_Click(object sender, EventArgs e)
            {
            WMap.MoveUpDown(-400.0);
            DrawToGraphBitmap();
            }

        private void GoLeftButton_Click(object sender, EventArgs e)
            {
            WMap.MoveLeftRight(400.0);
            DrawToGraphBitmap();
            }

        private void GoRightButton_Click(object sender, EventArgs e)
            {
            WMap.MoveLeftRight(-400.0);
            DrawToGraphBitmap();
            }

        /// <summary>
        /// Zoom buttons multiply the scale by 1.1 or 0.9; these are not inverses, so zooming in and
        /// then out leaves 0.99 of the starting scale.
        /// </summary>
        private void ZoomInButton_Click(object sender, EventArgs e)
            {
            WMap.ChangeScale(1.1f);
            DrawToGraphBitmap();
            }

        private void ZoomOutButton_Click(object sender, EventArgs e)
            {
            WMap.ChangeScale(0.9f);
            DrawToGraphBitmap();
            }

        /// <summary>
        /// With KeyPreview on, this sees keys for the whole form. Arrows pan like the buttons, and
        /// plus or minus zoom by 10%, or by 1% while Control is held. Escape and any other key do
        /// nothing.
        /// </summary>
        private void MapViewerForm_KeyDown(object sender, KeyEventArgs e)
            {
            if (e.KeyCode == Keys.Escape)
                return;

            if (e.KeyCode == Keys.Right)
                {
                WMap.MoveLeftRight(-400.0);
                DrawToGraphBitmap();
                return;
                }
            if (e.KeyCode == Keys.Left)
                {
                WMap.MoveLeftRight(400.0);
                DrawToGraphBitmap();
                return;
                }
            if (e.KeyCode == Keys.Up)
                {
                WMap.MoveUpDown(400.0);
                DrawToGraphBitmap();
                return;
                }
            if (e.KeyCode == Keys.Down)
                {
                WMap.MoveUpDown(-400.0);
                DrawToGraphBitmap();
                return;
                }



            // Both the keypad and main-keyboard plus keys count; Ctrl+plus takes scale 100 to 101,
            // plus alone to 110.
            if (e.KeyCode == Keys.Add || e.KeyCode == Keys.Oemplus)
                {
                if (e.Control)
                    WMap.ChangeScale(1.01f);
                else
                    WMap.ChangeScale(1.1f);
                DrawToGraphBitmap();
                return;
                }

            if (e.KeyCode == Keys.Subtract || e.KeyCode == Keys.OemMinus)
                {
                if(e.Control)
                    WMap.ChangeScale(0.99f);
                else
                    WMap.ChangeScale(0.9f);
                DrawToGraphBitmap();
                return;
                }
            }

        /// <summary>
        /// Does nothing during shutdown, when no FTP record exists for KeyName, or when that record
        /// is disabled; otherwise it saves and sends at most once per Frequency minutes.
        /// </summary>
        internal void CheckSendFTP()
            {
            if (MForm.GetShuttingDown())
                return;

            FTPPropertiesRec TheRec = MForm.FTPMgrForm.GetFTPRecordByName(KeyName);
            if (TheRec.KeyName == "")
                return;

            if (!TheRec.Enabled)
                return;

            // The 0.4-minute slack lets a send happen slightly early; with Frequency 5, a check
            // after more than 4.6 minutes sends, so a check arriving just before five minutes is
            // not pushed a whole interval later.
            if (LastFTPSendTime.GetMinutesToNow() > ((double)(TheRec.Frequency) - 0.4))
                {
                // The upload is requested only if the JPEG was written, and ShowError false keeps
                // a failed save silent.
                if (SaveMapToFile(TheRec.SourceFullPath, false))
                    MForm.FTPMgrForm.SendFTPByName(TheRec.KeyName);

                // The timer restarts even after a failed save, so a failing save is retried once
                // per interval rather than on every check.
                LastFTPSendTime.SetToNow();
                }
            }

        /// <summary>
        /// Captures what the panel currently shows, not GraphBitmap, by rendering the panel into a
        /// new bitmap of the same size and writing it as JPEG. Returns false when the panel is
        /// hidden, narrower or shorter than 10 pixels, or the save throws. The error box appears
        /// only when ShowError is set.
        /// </summary>
        bool SaveMapToFile(String FileName, bool ShowError)
            {
            if (!PicturePanel.Visible)
                return (false);

            System.Drawing.Size sz = PicturePanel.Size;

            if (sz.Width < 10)
                return (false);

            if (sz.Height < 10)
                return (false);

            // The panel's Graphics only supplies the resolution for the new bitmap; the pixels
            // come from DrawToBitmap.
            using (Graphics theGraphics = PicturePanel.CreateGraphics())
                {
                if (theGraphics == null)
                    return (false);

                using (Bitmap myBitmap = new Bitmap(sz.Width, sz.Height, theGraphics))
                    {
                    if (myBitmap == null)
                        return (false);

                    Rectangle drawToRectangle = new Rectangle(0, 0, sz.Width, sz.Height);

                    PicturePanel.DrawToBitmap(myBitmap, drawToRectangle);

                    try
                        {
                        // Backslashes become the platform's separator, so stored Windows-style
                        // paths such as the default FTP source path still resolve where '/' is
                        // used.
                        myBitmap.Save(FileName.Replace('\\', System.IO.Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Jpeg);
                        }
                    catch (Exception ex)
                        {
                        if (ShowError)
                            MessageBox.Show("Error: Can not save the image file.\r\n" + FileName + "\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return (false);
                        }
                    }
                }

            return (true);
            }

        /// <summary>
        /// Shared by both equalize buttons: flips the flag, swaps which button shows and redraws,
        /// which also recomputes the average CPM in the station label.
        /// </summary>
        private void EqualizeButton_Click(object sender, EventArgs e)
            {
            UseEqualization = !UseEqualization;

            if (UseEqualization)
                {
                EqualizeButton.Visible = false;
                NotEqualizedButton.Visible = true;
                }
            else
                {
                EqualizeButton.Visible = true;
                NotEqualizedButton.Visible = false;
                }

            DrawToGraphBitmap();
            }

        /// <summary>
        /// Asks for a JPEG name under the data directory's MyData folder, redraws and forces a
        /// paint, then captures the panel and reports the saved path; save errors are shown here.
        /// </summary>
        private void SaveMapButton_Click(object sender, EventArgs e)
            {
            SaveFileDialog1.Filter = "JPEG Image Files (*.jpg)|*.jpg";
            SaveFileDialog1.RestoreDirectory = false;
            SaveFileDialog1.InitialDirectory = MForm.GetMainDataDirectoryFixed() + "MyData";
            SaveFileDialog1.AddExtension = true;
            SaveFileDialog1.Title = "GeigerGraph";

            // Cancelling still redraws and repaints the map before returning.
            if (SaveFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                DrawToGraphBitmap();
                Update();
                return;
                }

            DrawToGraphBitmap();
            Update(); // Force the map to redraw

            String FileName = SaveFileDialog1.FileName;
            if (SaveMapToFile(FileName, true))
                MessageBox.Show("The map image has been saved to:\r\n" + FileName, "GeigerGraph", MessageBoxButtons.OK);
            }

        /// <summary>
        /// Prints the panel as shown. After the print dialog it redraws, brings the window to the
        /// front and forces a paint, so the panel is current and on top when DrawToBitmap copies it
        /// into PrintImage. The copy is then printed in landscape.
        /// </summary>
        private void PrintButton_Click(object sender, EventArgs e)
            {
            MapPrintDocument.DocumentName = "Radiation Network Map";
            if (DialogResult.Cancel == PrintDialog1.ShowDialog())
                return;

            DrawToGraphBitmap();
            BringToFront();
            Update(); // Force the map to redraw

            using (Graphics theGraphics = PicturePanel.CreateGraphics())
                {
                System.Drawing.Size sz = PicturePanel.Size;

                PrintImage = new Bitmap(sz.Width, sz.Height, theGraphics);
                Rectangle drawToRectangle = new Rectangle(0, 0, sz.Width, sz.Height);
                PicturePanel.DrawToBitmap(PrintImage, drawToRectangle);
                }

            MapPrintDocument.DefaultPageSettings.Landscape = true;
            MapPrintDocument.Print();
            }

        /// <summary>
        /// Draws PrintImage inside the page bounds inset by 100 on each side, shortening the height
        /// when needed to keep the panel's height-to-width ratio. It then disposes the image, so a
        /// later page event finds null and draws nothing.
        /// </summary>
        private void MapPrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
            {
            if (PrintImage == null)
                return;

            Rectangle bnds = MapPrintDocument.DefaultPageSettings.Bounds;
            System.Drawing.Size sz = PicturePanel.Size;
            // A panel width of 0 or 1 keeps the 0.5 default instead of dividing by it.
            double ratio = 0.5;

            if (sz.Width > 1)
                ratio = (double)sz.Height / (double)sz.Width;

            bnds.X += 100;
            bnds.Y += 100;
            bnds.Width -= 200;
            bnds.Height -= 200;

            // For example, page bounds 1100×850 inset to 900×650; a 670×400 panel has ratio 0.597,
            // giving 537, so the height drops from 650 to 537.
            if (bnds.Height > (int)(bnds.Width * ratio))
                bnds.Height = (int)(bnds.Width * ratio);

            try
                {
                // A drawing failure is ignored, and the image is still released below.
                e.Graphics.DrawImage(PrintImage, bnds);
                }
            catch (Exception)
                {
                }

            PrintImage.Dispose();
            PrintImage = null;
            }

        private void ZoomUSAButton_Click(object sender, EventArgs e)
            {
            SetUSAOriginalView();
            }

        /// <summary>
        /// Fits the USA view to the panel width at 0.145 scale per pixel; a 670-pixel panel gives
        /// scale 97.15, shown as zoom about 1.9.
        /// </summary>
        void SetUSAOriginalView()
            {
            System.Drawing.Size sz = PicturePanel.Size;
            double newZoom = ((double)(sz.Width)) * 0.145; // using 0.149 clips the corners
            WMap.SetToLatLong(38.0, -97.0, newZoom);
            DrawToGraphBitmap();
            }

        private void GoToAlaskaButton_Click(object sender, EventArgs e)
            {
            // Fixed centre and raw scale; 203 shows as zoom 4.06.
            WMap.SetToLatLong(63.0, -152.0, 203.0);
            DrawToGraphBitmap();
            }

        

        private void GoToHawaiiButton_Click(object sender, EventArgs e)
            {
            WMap.SetToLatLong(20.60, -157.48, 969.9999999999999);
            DrawToGraphBitmap();
            }

        /// <summary>
        /// Looks up the picked state; an empty Name on the returned record means not found, and the
        /// view stays where it was. The state's GoToScaleBy is multiplied by 500 to get the view
        /// scale, while countries multiply their Scale by 50.
        /// </summary>
        private void GoToStateButton_Click(object sender, EventArgs e)
            {
            using (GoToAStateForm MyForm = new GoToAStateForm(MForm))
                {
                DialogResult theResult = MyForm.ShowDialog(); // call this to get a result from the window later

                // Only Cancel is checked, so any other dialog result goes on to the lookup.
                if (theResult == DialogResult.Cancel)
                    return;

                String StateName = MyForm.GetPickedName();

                StateNameRec StName1 = MapData.SNames.GetNameRecByName(StateName);
                if (StName1.Name == "")
                    return;

                WMap.SetToLatLong(StName1.Latitude, StName1.Longitude, StName1.GoToScaleBy * 500.0f);
                DrawToGraphBitmap();
                }
            }

        private void GoToCountryButton_Click(object sender, EventArgs e)
            {
            using (GoToACountryForm MyForm = new GoToACountryForm(MForm))
                {
                DialogResult theResult = MyForm.ShowDialog(); // call this to get a result from the window later

                if (theResult == DialogResult.Cancel)
                    return;

                String Name = MyForm.GetPickedName();

                // An empty Name on the country record means the pick was not found, and the view
                // is left unchanged.
                CountryNameRec StName1 = MapData.AllCountries.CNames.GetNameRecByName(Name);
                if (StName1.Name == "")
                    return;

                WMap.SetToLatLong(StName1.Latitude, StName1.Longitude, StName1.Scale * 50.0f);
                DrawToGraphBitmap();
                }
            }

        /// <summary>
        /// Gives each continent name a fixed centre and scale. A name matching none of the seven
        /// leaves the view as it was but still redraws, while an empty name returns without
        /// drawing.
        /// </summary>
        private void GoToContinentButton_Click(object sender, EventArgs e)
            {
            using (GoToAContinentForm MyForm = new GoToAContinentForm(MForm))
                {
                DialogResult theResult = MyForm.ShowDialog(); // call this to get a result from the window later

                if (theResult == DialogResult.Cancel)
                    return;

                String Name = MyForm.GetPickedName();
                if(Name == "")
                    return;

                if (Name == "North America")
                    {
                    WMap.SetToLatLong(43.0, -98.0, 65.0);
                    }
                if(Name == "South America")
                    WMap.SetToLatLong(-18.0, -59.0, 60.0);
                if(Name == "Europe")
                    {
                    WMap.SetToLatLong(48.9, 17.8, 140.0);
                    }
                if (Name == "Africa")
                    WMap.SetToLatLong(0.0, 24.0, 60.0);
                if (Name == "Asia")
                    WMap.SetToLatLong(42.0, 78.0, 60.0);
                if (Name == "Australia")
                    WMap.SetToLatLong(-27.0, 133.0, 115.0);
                if (Name == "Antarctica")
                    WMap.SetToLatLong(-90.0, -54.0, 75.0);
                
                DrawToGraphBitmap();
                }
            }

        /// <summary>
        /// Centres on the station position held by MainForm at a fixed scale of 240, shown as zoom
        /// 4.8.
        /// </summary>
        private void GoToStationButton_Click(object sender, EventArgs e)
            {
            double UseLat = MForm.GetLatitude();
            double UseLon = MForm.GetLongitude();

            WMap.SetToLatLong(UseLat, UseLon, 240.0);

            DrawToGraphBitmap();
            }

        /// <summary>
        /// Arms the two-click measurement; MainMapPictureBox_MouseDown takes the next two left
        /// clicks as endpoints and the cross cursor marks the mode.
        /// </summary>
        private void MeasureDistanceButton_Click(object sender, EventArgs e)
            {
            MouseGetDistanceCount = 1;
            PicturePanel.Cursor = Cursors.Cross;
            }

        /// <summary>
        /// Great-circle distance by the spherical law of cosines: acos(sin φ1 sin φ2 + cos φ1 cos
        /// φ2 cos Δλ) times a radius of 6378137 metres. Returns metres, or -1 when an exception is
        /// caught. Two points on the equator 1 degree apart give 0.0174533 × 6378137, about 111,319
        /// m.
        /// </summary>
        double GetMapDistance()
            {
            // 0.017453292519943295 is π/180, turning degrees into radians.
            double lat1 = MeasureLat1 * 0.017453292519943295;
            double lon1 = MeasureLon1 * 0.017453292519943295;
            double lat2 = MeasureLat2 * 0.017453292519943295;
            double lon2 = MeasureLon2 * 0.017453292519943295;

            double x, x2, x3, x4;

            double distance = -1;
            
            try
                {
                x = Math.Sin(lat2) * Math.Sin(lat1);
                x2 = Math.Cos(lat2) * Math.Cos(lat1);
                x3 = Math.Cos(lon2 - lon1);
                x4 = Math.Acos(x + x2 * x3);
                distance = x4 * 6378137;
                }
            catch (Exception)
                {
                distance = -1;
                MessageBox.Show("Exception in map distance.", "GeigerGraph", MessageBoxButtons.OK);
                }

            return (distance);
            }

        /// <summary>
        /// Converts pixel X,Y into ClickLat and ClickLon with FindPixel in two passes: the first
        /// starts from the view centre, the second refines from the first result. Below scale 60 it
        /// converts nothing: it zooms in by 1.3203 around the current centre, redraws, and leaves
        /// ClickLat and ClickLon as they were.
        /// </summary>
        void FindLatLonForClick(int X, int Y)
            {
            if (WMap.View.Scale < 60.0)
                {
                // Scale 50 becomes 66.0, above the threshold, so a later click on this view
                // converts.
                WMap.SetToLatLong(WMap.View.SpinLat, -WMap.View.SpinLong, WMap.View.Scale * 1.3203);
                DrawToGraphBitmap();
                return;
                }

            System.Drawing.Size sz = PicturePanel.Size;

            // The current view is loaded into FindPixel first; the Find calls then take the panel
            // height and width, the pixel and a starting coordinate.
            FindPix.SetupView(-WMap.View.SpinLong, WMap.View.SpinLat, WMap.View.Scale);

            ClickLon = FindPix.FindLongitude(sz.Height, sz.Width, X, Y, -WMap.View.SpinLong, WMap.View.SpinLat);
            ClickLat = FindPix.FindLatitude(sz.Height, sz.Width, X, Y, -WMap.View.SpinLong, WMap.View.SpinLat);
            ClickLon = FindPix.FindLongitude(sz.Height, sz.Width, X, Y, ClickLon, ClickLat);
            ClickLat = FindPix.FindLatitude(sz.Height, sz.Width, X, Y, ClickLon, ClickLat);
            }

        /// <summary>
        /// Does nothing unless the last right-click found a station.
        /// </summary>
        private void ShowNearestMonitoringStationToolStripMenuItem_Click(object sender, EventArgs e)
            {
            if (ClosestStation == null)
                return;

            ClosestStation.GetAndShowGraphForm(1, true, true);
            }

        /// <summary>
        /// Uses the city stored by the last right-click; the menu item is visible only when that
        /// city had a name.
        /// </summary>
        private void GoToNearestCityToolStripMenuItem_Click(object sender, EventArgs e)
            {
            WMap.SetToLatLong(ClosestCity.Latitude, ClosestCity.Longitude, 3000);
            DrawToGraphBitmap();
            }

        private void goToNearestUSCountySeatToolStripMenuItem_Click(object sender, EventArgs e)
            {
            WMap.SetToLatLong(ClosestCitySeat.Latitude, ClosestCitySeat.Longitude, 3000);
            DrawToGraphBitmap();
            }

        /// <summary>
        /// Calls MarkSpecialByName for the site in the shared nuclear data before moving there at
        /// scale 1000.
        /// </summary>
        private void goToNearestNuclearSiteToolStripMenuItem_Click(object sender, EventArgs e)
            {
            MForm.MapData.AllNuclear.MarkSpecialByName(ClosestNuclear.Name);

            WMap.SetToLatLong(ClosestNuclear.Latitude, ClosestNuclear.Longitude, 1000);
            DrawToGraphBitmap();
            }

        /// <summary>
        /// Centres on the middle of the lake's bounding box; longitudes -90 to -86 and latitudes 42
        /// to 46 give the centre 44, -88, shown at scale 2000.
        /// </summary>
        private void goToNearestUSLakeToolStripMenuItem_Click(object sender, EventArgs e)
            {
            double X = (ClosestBayLake.MinLong + ClosestBayLake.MaxLong) / 2.0f;
            double Y = (ClosestBayLake.MinLat + ClosestBayLake.MaxLat) / 2.0f;
            WMap.SetToLatLong(Y, X, 2000);
            DrawToGraphBitmap();
            }

        /// <summary>
        /// Recentres on the point converted at the last right-click and keeps the current scale.
        /// </summary>
        private void goToClickedPointToolStripMenuItem_Click(object sender, EventArgs e)
            {
            WMap.SetToLatLong(ClickLat, ClickLon, WMap.View.Scale);
            DrawToGraphBitmap();
            }

        /// <summary>
        /// Needs no action: the context menu closes by itself when an item is clicked.
        /// </summary>
        private void closeMenuToolStripMenuItem_Click(object sender, EventArgs e)
            {
            }

        /// <summary>
        /// This menu handler and those below call the matching button handlers, so each menu item
        /// and its button do the same thing.
        /// </summary>
        private void zoomInToolStripMenuItem_Click(object sender, EventArgs e)
            {
            ZoomInButton_Click(sender, e);
            }

        private void zoomOutToolStripMenuItem_Click(object sender, EventArgs e)
            {
            ZoomOutButton_Click(sender, e);
            }

        private void printMapToolStripMenuItem_Click(object sender, EventArgs e)
            {
            PrintButton_Click(sender, e);
            }

        private void saveMapToolStripMenuItem_Click(object sender, EventArgs e)
            {
            SaveMapButton_Click(sender, e);
            }

        /// <summary>
        /// Edits the FTP settings for this map. When none exist, it starts a disabled default named
        /// after KeyName that would send KeyName.jpg from the MyData folder every 5 minutes. Only
        /// OK stores the edited record through the FTP manager.
        /// </summary>
        private void uploadMapToolStripMenuItem_Click(object sender, EventArgs e)
            {
            if (MForm.GetShuttingDown())
                return;

            FTPPropertiesRec TheRec = MForm.FTPMgrForm.GetFTPRecordByName(KeyName);
            if (TheRec.KeyName == "")
                {
                TheRec.KeyName = KeyName;
                TheRec.SendToFileName = KeyName + ".jpg";
                // The backslash here is turned into the platform separator by SaveMapToFile when
                // the file is written.
                TheRec.SourceFullPath = MForm.GetMainDataDirectoryFixed() + "MyData\\" + TheRec.SendToFileName;
                TheRec.Frequency = 5;
                TheRec.Enabled = false;
                }

            using (FTPConfigFileSendForm ConfigForm = new FTPConfigFileSendForm(MForm, TheRec))
                {
                DialogResult Result = ConfigForm.ShowDialog();
                if (Result == DialogResult.OK)
                    {
                    MForm.FTPMgrForm.UpdateFTPRecord(ConfigForm.GetFTPRecord());
                    }
                }
            }

        private void uSAMapToolStripMenuItem_Click(object sender, EventArgs e)
            {
            ZoomUSAButton_Click(sender, e);
            }

        private void alaskaToolStripMenuItem_Click(object sender, EventArgs e)
            {
            GoToAlaskaButton_Click(sender, e);
            }

        private void hawaiiToolStripMenuItem_Click(object sender, EventArgs e)
            {
            GoToHawaiiButton_Click(sender, e);
            }

        private void anyUSStateToolStripMenuItem_Click(object sender, EventArgs e)
            {
            GoToStateButton_Click(sender, e);
            }

        private void anyCountryToolStripMenuItem_Click(object sender, EventArgs e)
            {
            GoToCountryButton_Click(sender, e);
            }

        private void anyContinentToolStripMenuItem_Click(object sender, EventArgs e)
            {
            GoToContinentButton_Click(sender, e);
            }

        private void yourMonitoringStationToolStripMenuItem_Click(object sender, EventArgs e)
            {
            GoToStationButton_Click(sender, e);
            }

        /// <summary>
        /// Each layer toggle follows one pattern. It fetches or starts the map record, flips the
        /// form flag and the record flag together, and sets the tooltip and menu texts to offer the
        /// opposite action. It then saves the record, flags the layer's data as needed in MapData
        /// and redraws.
        /// </summary>
        private void ShowStreetsButton_Click(object sender, EventArgs e)
            {
            MapPropertiesRec TheRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            // A missing record comes back with an empty KeyName and is given this map's KeyName
            // before it is saved.
            if (TheRec.KeyName == "")
                {
                TheRec.KeyName = KeyName;
                }

            if (ShowStreets)
                {
                ShowStreets = false;
                TheRec.ShowStreets = false;
                MainToolTip.SetToolTip(ShowStreetsButton, "Show Streets");
                showStreetsToolStripMenuItem.Text = "Show Streets";
                }
            else
                {
                ShowStreets = true;
                TheRec.ShowStreets = true;
                MainToolTip.SetToolTip(ShowStreetsButton, "Hide Streets");
                showStreetsToolStripMenuItem.Text = "Hide Streets";
                }



            MForm.MapRecs.UpdateMapRecord(TheRec);
            // The streets data is flagged as needed before the redraw that uses the new flag.
            MapData.SetStreetsDataNeeded();
            DrawToGraphBitmap();
            }


        /// <summary>
        /// Same toggle pattern for the county layer.
        /// </summary>
        private void ShowCountiesButton_Click(object sender, EventArgs e)
            {
            MapPropertiesRec TheRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (TheRec.KeyName == "")
                {
                TheRec.KeyName = KeyName;
                }

            if (ShowCounties)
                {
                ShowCounties = false;
                TheRec.ShowCounties = false;
                MainToolTip.SetToolTip(ShowCountiesButton, "Show Counties");
                showCountiesToolStripMenuItem.Text = "Show Counties";
                }
            else
                {
                ShowCounties = true;
                TheRec.ShowCounties = true;
                MainToolTip.SetToolTip(ShowCountiesButton, "Hide Counties");
                showCountiesToolStripMenuItem.Text = "Hide Counties";
                }

            MForm.MapRecs.UpdateMapRecord(TheRec);
            MapData.SetCountiesDataNeeded();
            DrawToGraphBitmap();
            }

        /// <summary>
        /// Crosshairs follow the toggle pattern but have no layer data to flag, so only the record
        /// is saved before redrawing.
        /// </summary>
        private void ShowCrossHairsButton_Click(object sender, EventArgs e)
            {
            MapPropertiesRec TheRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (TheRec.KeyName == "")
                {
                TheRec.KeyName = KeyName;
                }

            if (ShowCrossHairs)
                {
                ShowCrossHairs = false;
                TheRec.ShowCrossHairs = false;
                MainToolTip.SetToolTip(ShowCrossHairsButton, "Show Crosshairs");
                showCrosshairsToolStripMenuItem.Text = "Show &Crosshairs";
                }
            else
                {
                ShowCrossHairs = true;
                TheRec.ShowCrossHairs = true;
                MainToolTip.SetToolTip(ShowCrossHairsButton, "Hide Cross Hairs");
                showCrosshairsToolStripMenuItem.Text = "Hide &Crosshairs";
                }

            MForm.MapRecs.UpdateMapRecord(TheRec);
            DrawToGraphBitmap();
            }

        private void showCountiesToolStripMenuItem_Click(object sender, EventArgs e)
            {
            ShowCountiesButton_Click(sender, e);
            }

        private void showStreetsToolStripMenuItem_Click(object sender, EventArgs e)
            {
            ShowStreetsButton_Click(sender, e);
            }

        /// <summary>
        /// Despite the button name, this toggles the interstate layer, ShowInterstate.
        /// </summary>
        private void ShowRoadsButton_Click(object sender, EventArgs e)
            {
            MapPropertiesRec TheRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (TheRec.KeyName == "")
                {
                TheRec.KeyName = KeyName;
                }

            if (ShowInterstate)
                {
                ShowInterstate = false;
                TheRec.ShowInterstate = false;
                MainToolTip.SetToolTip(ShowRoadsButton, "Show Interstate Highways");
                showInterstateHighwaysToolStripMenuItem.Text = "Show &Interstate Highways";
                }
            else
                {
                ShowInterstate = true;
                TheRec.ShowInterstate = true;
                MainToolTip.SetToolTip(ShowRoadsButton, "Hide Interstate Highways");
                showInterstateHighwaysToolStripMenuItem.Text = "Hide &Interstate Highways";
                }

            MForm.MapRecs.UpdateMapRecord(TheRec);
            MapData.SetInterstateDataNeeded();
            DrawToGraphBitmap();
            }

        private void showInterstateHighwaysToolStripMenuItem_Click(object sender, EventArgs e)
            {
            ShowRoadsButton_Click(sender, e);
            }

        /// <summary>
        /// Toggles ShowRoads, the secondary road layer, and flags the secondary road data as
        /// needed.
        /// </summary>
        private void ShowRoads2Button_Click(object sender, EventArgs e)
            {
            MapPropertiesRec TheRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (TheRec.KeyName == "")
                {
                TheRec.KeyName = KeyName;
                }

            if (ShowRoads)
                {
                ShowRoads = false;
                TheRec.ShowRoads = false;
                MainToolTip.SetToolTip(ShowRoads2Button, "Show Secondary Roads");
                showSecondaryRoadsToolStripMenuItem.Text = "Show S&econdary Roads";
                }
            else
                {
                ShowRoads = true;
                TheRec.ShowRoads = true;
                MainToolTip.SetToolTip(ShowRoads2Button, "Hide Secondary Roads");
                showSecondaryRoadsToolStripMenuItem.Text = "Hide S&econdary Roads";
                }

            MForm.MapRecs.UpdateMapRecord(TheRec);
            MapData.SetSecondaryRoadsDataNeeded();
            DrawToGraphBitmap();
            }

        private void showSecondaryRoadsToolStripMenuItem_Click(object sender, EventArgs e)
            {
            ShowRoads2Button_Click(sender, e);
            }

        /// <summary>
        /// Same toggle pattern for the railroad layer.
        /// </summary>
        private void ShowRailroadsButton_Click(object sender, EventArgs e)
            {
            MapPropertiesRec TheRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (TheRec.KeyName == "")
                {
                TheRec.KeyName = KeyName;
                }

            if (ShowRailRoads)
                {
                ShowRailRoads = false;
                TheRec.ShowRailRoads = false;
                MainToolTip.SetToolTip(ShowRailroadsButton, "Show Railroads");
                showRailroadsToolStripMenuItem.Text = "Show &Railroads";
                }
            else
                {
                ShowRailRoads = true;
                TheRec.ShowRailRoads = true;
                MainToolTip.SetToolTip(ShowRailroadsButton, "Hide Railroads");
                showRailroadsToolStripMenuItem.Text = "Hide &Railroads";
                }

            MForm.MapRecs.UpdateMapRecord(TheRec);
            MapData.SetRailroadsDataNeeded();
            DrawToGraphBitmap();
            }

        private void showRailroadsToolStripMenuItem_Click(object sender, EventArgs e)
            {
            ShowRailroadsButton_Click(sender, e);
            }

        /// <summary>
        /// Same toggle pattern for airports.
        /// </summary>
        private void ShowAirportsButton_Click(object sender, EventArgs e)
            {
            MapPropertiesRec TheRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (TheRec.KeyName == "")
                {
                TheRec.KeyName = KeyName;
                }

            if (ShowAirports)
                {
                ShowAirports = false;
                TheRec.ShowAirports = false;
                MainToolTip.SetToolTip(ShowAirportsButton, "Show Airports");
                showAirportsToolStripMenuItem.Text = "Show &Airports";
                }
            else
                {
                ShowAirports = true;
                TheRec.ShowAirports = true;
                MainToolTip.SetToolTip(ShowAirportsButton, "Hide Airports");
                showAirportsToolStripMenuItem.Text = "Hide &Airports";
                }

            MForm.MapRecs.UpdateMapRecord(TheRec);
            MapData.SetAirportsDataNeeded();
            DrawToGraphBitmap();
            }

        private void showAirportsToolStripMenuItem_Click(object sender, EventArgs e)
            {
            ShowAirportsButton_Click(sender, e);
            }

        /// <summary>
        /// Same toggle pattern for nuclear site symbols; their labels have a separate toggle.
        /// </summary>
        private void ShowNuclearSitesButton_Click(object sender, EventArgs e)
            {
            MapPropertiesRec TheRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (TheRec.KeyName == "")
                {
                TheRec.KeyName = KeyName;
                }

            if (ShowNuclear)
                {
                ShowNuclear = false;
                TheRec.ShowNuclear = false;
                MainToolTip.SetToolTip(ShowNuclearSitesButton, "Show Nuclear Sites");
                showNuclearSitesToolStripMenuItem.Text = "Show &Nuclear Sites";
                }
            else
                {
                ShowNuclear = true;
                TheRec.ShowNuclear = true;
                MainToolTip.SetToolTip(ShowNuclearSitesButton, "Hide Nuclear Sites");
                showNuclearSitesToolStripMenuItem.Text = "Hide &Nuclear Sites";
                }

            MForm.MapRecs.UpdateMapRecord(TheRec);
            MapData.SetNuclearSitesDataNeeded();
            DrawToGraphBitmap();
            }

        private void showNuclearSitesToolStripMenuItem_Click(object sender, EventArgs e)
            {
            ShowNuclearSitesButton_Click(sender, e);
            }

        /// <summary>
        /// Same toggle pattern for lakes.
        /// </summary>
        private void ShowLakesButton_Click(object sender, EventArgs e)
            {
            MapPropertiesRec TheRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (TheRec.KeyName == "")
                {
                TheRec.KeyName = KeyName;
                }

            if (ShowLakes)
                {
                ShowLakes = false;
                TheRec.ShowLakes = false;
                MainToolTip.SetToolTip(ShowLakesButton, "Show Lakes");
                showLakesToolStripMenuItem.Text = "Show &Lakes";
                }
            else
                {
                ShowLakes = true;
                TheRec.ShowLakes = true;
                MainToolTip.SetToolTip(ShowLakesButton, "Hide Lakes");
                showLakesToolStripMenuItem.Text = "Hide &Lakes";
                }

            MForm.MapRecs.UpdateMapRecord(TheRec);
            MapData.SetLakesDataNeeded();
            DrawToGraphBitmap();
            }

        private void showLakesToolStripMenuItem_Click(object sender, EventArgs e)
            {
            ShowLakesButton_Click(sender, e);
            }

        /// <summary>
        /// Same toggle pattern for the main river layer.
        /// </summary>
        private void ShowRiversButton_Click(object sender, EventArgs e)
            {
            MapPropertiesRec TheRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (TheRec.KeyName == "")
                {
                TheRec.KeyName = KeyName;
                }

            if (ShowRivers)
                {
                ShowRivers = false;
                TheRec.ShowRivers = false;
                MainToolTip.SetToolTip(ShowRiversButton, "Show Rivers");
                showRiversToolStripMenuItem.Text = "Show &Rivers";
                }
            else
                {
                ShowRivers = true;
                TheRec.ShowRivers = true;
                MainToolTip.SetToolTip(ShowRiversButton, "Hide Rivers");
                showRiversToolStripMenuItem.Text = "Hide &Rivers";
                }

            MForm.MapRecs.UpdateMapRecord(TheRec);
            MapData.SetRiversDataNeeded();
            DrawToGraphBitmap();
            }

        private void showRiversToolStripMenuItem_Click(object sender, EventArgs e)
            {
            ShowRiversButton_Click(sender, e);
            }

        /// <summary>
        /// Same toggle pattern for the secondary river layer.
        /// </summary>
        private void ShowRivers2Button_Click(object sender, EventArgs e)
            {
            MapPropertiesRec TheRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (TheRec.KeyName == "")
                {
                TheRec.KeyName = KeyName;
                }

            if (ShowRivers2)
                {
                ShowRivers2 = false;
                TheRec.ShowRivers2 = false;
                MainToolTip.SetToolTip(ShowRivers2Button, "Show Secondary Rivers");
                showSecondaryRiversToolStripMenuItem.Text = "Show S&econdary Rivers";
                }
            else
                {
                ShowRivers2 = true;
                TheRec.ShowRivers2 = true;
                MainToolTip.SetToolTip(ShowRivers2Button, "Hide Secondary Rivers");
                showSecondaryRiversToolStripMenuItem.Text = "Hide S&econdary Rivers";
                }

            MForm.MapRecs.UpdateMapRecord(TheRec);
            MapData.SetRivers2DataNeeded();
            DrawToGraphBitmap();
            }

        private void showSecondaryRiversToolStripMenuItem_Click(object sender, EventArgs e)
            {
            ShowRivers2Button_Click(sender, e);
            }

        private void showCrosshairsToolStripMenuItem_Click(object sender, EventArgs e)
            {
            ShowCrossHairsButton_Click(sender, e);
            }

        

        /// <summary>
        /// Toggles nuclear site labels; with no layer data to flag, it saves the record and
        /// redraws.
        /// </summary>
        private void showNuclearNamesToolStripMenuItem_Click(object sender, EventArgs e)
            {
            MapPropertiesRec TheRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (TheRec.KeyName == "")
                {
                TheRec.KeyName = KeyName;
                }

            if (ShowNuclearNames)
                {
                ShowNuclearNames = false;
                TheRec.ShowNuclearNames = false;
                showNuclearNamesToolStripMenuItem.Text = "Show N&uclear Names";
                }
            else
                {
                ShowNuclearNames = true;
                TheRec.ShowNuclearNames = true;
                showNuclearNamesToolStripMenuItem.Text = "Hide N&uclearNames";
                }
            MForm.MapRecs.UpdateMapRecord(TheRec);
            DrawToGraphBitmap();
            }

        /// <summary>
        /// Toggles city labels; with no layer data to flag, it saves the record and redraws.
        /// </summary>
        private void ShowCityNamesButton_Click(object sender, EventArgs e)
            {
            MapPropertiesRec TheRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (TheRec.KeyName == "")
                {
                TheRec.KeyName = KeyName;
                }

            if (ShowCityNames)
                {
                ShowCityNames = false;
                TheRec.ShowCityNames = false;
                showCityNamesToolStripMenuItem.Text = "Show City Names";
                }
            else
                {
                ShowCityNames = true;
                TheRec.ShowCityNames = true;
                showCityNamesToolStripMenuItem.Text = "Hide City Names";
                }
            MForm.MapRecs.UpdateMapRecord(TheRec);
            DrawToGraphBitmap();
            }

        private void showCityNamesToolStripMenuItem_Click(object sender, EventArgs e)
            {
            ShowCityNamesButton_Click(sender, e);
            }

        /// <summary>
        /// Central redraw. It first updates the position, zoom, scale and station labels from the
        /// current view. Then, if the picture box is at least 10 by 10, it has WMap draw into
        /// GraphBitmap and sets that as the picture box image. Exceptions are caught and ignored.
        /// </summary>
        void DrawToGraphBitmap()
            {
            if(!IsEnabled)
                return;

            // GraphBitmap is null after FreeEverything.
            if (GraphBitmap == null)
                return;

            try
                {
                string strValue;
                // Longitude is shown with the sign flipped back from SpinLong, as in GetLongitude.
                double Lon = -WMap.View.SpinLong;

                strValue = "Latitude: " + WMap.View.SpinLat.ToString("N4") +"  Longitude: " + Lon.ToString("N4");
                LatLongLabel.Text = strValue;

                double z = WMap.View.Scale / 50.0;
                strValue = "Zoom: " + z.ToString("N1");
                ZoomLabel.Text = strValue;

                ShowMileScale();

                int StationCount = MForm.Stations.GetActiveCount();
                // The average depends on equalization, so toggling it changes this label as well
                // as the map.
                int NetworkAverage = MForm.Stations.GetAverageCPM(UseEqualization);

                StationCountLabel.Text = StationCount.ToString("N0") + " Stations at " + NetworkAverage.ToString("N0") + " CPM";

                System.Drawing.Size sz = MainMapPictureBox.Size;

                // The labels above are updated even when the box is too small; only the map
                // drawing is skipped.
                if (sz.Width < 10)
                    return;
                if (sz.Height < 10)
                    return;

                using (Graphics GraphContext = Graphics.FromImage(GraphBitmap))
                    {
                    if (GraphContext == null)
                        return;

                    // WMap.Draw gets the picture box size while the bitmap stays screen-sized; the
                    // layer flags must stay in the order Draw expects.
                    WMap.Draw(sz.Width, sz.Height, GraphContext, ShowCrossHairs, UseEqualization, true,
                                ShowCityNames, ShowNuclear, ShowNuclearNames, ShowAirports, ShowLakes, ShowInterstate, ShowRoads, 
                                ShowCounties, ShowRailRoads, ShowRivers, ShowRivers2, ShowStreets, null, false); // doesn't return until page is drawn
                    }

                MainMapPictureBox.Image = GraphBitmap;
                }
            catch (Exception)
                {
                }
            }

        /// <summary>
        /// Zooms in by 1.3 around the double-clicked point, unless a distance measurement is in
        /// progress. When the scale is under 60, the first conversion only zooms the view. If no
        /// earlier click values exist, the unchanged 1000 markers then end the handler; otherwise
        /// the second call converts against the zoomed view.
        /// </summary>
        private void MainMapPictureBox_MouseDoubleClick(object sender, MouseEventArgs e)
            {
            if (MouseGetDistanceCount != 0)
                return;

            MouseX = e.X;
            MouseY = e.Y;

            FindLatLonForClick(MouseX, MouseY);
            if (ClickLon > 900 || ClickLat > 900)
                return;

            FindLatLonForClick(MouseX, MouseY);
            if (ClickLon > 900 || ClickLat > 900)
                return;

            // Scale grows by 1.3 before recentring; 100 becomes 130, centred on the clicked point.
            WMap.View.Scale = WMap.View.Scale * 1.3;
            WMap.SetToLatLong(ClickLat, ClickLon, WMap.View.Scale);
            DrawToGraphBitmap();
            }

        /// <summary>
        /// A left click records the drag start or, while measuring, takes an endpoint; the second
        /// endpoint resets the mode and cursor and reports the distance in kilometres or miles. A
        /// right click converts the point, fills the context menu with it and the nearest nuclear
        /// site, city, county seat, lake or bay and station, then shows the menu.
        /// </summary>
        private void MainMapPictureBox_MouseDown(object sender, MouseEventArgs e)
            {
            if (e.Button == MouseButtons.Left)
                {
                MouseX = e.X;
                MouseY = e.Y;

                if (MouseGetDistanceCount == 1)
                    {
                    FindLatLonForClick(MouseX, MouseY);
                    // A click that cannot be converted cancels measuring instead of waiting for
                    // another first point.
                    if (ClickLon > 900 || ClickLat > 900)
                        {
                        MouseGetDistanceCount = 0;
                        PicturePanel.Cursor = Cursors.Default;
                        return;
                        }

                    MeasureLat1 = ClickLat;
                    MeasureLon1 = ClickLon;
                    MouseGetDistanceCount++;
                    return;
                    }

                if (MouseGetDistanceCount == 2)
                    {
                    // Mode and cursor are reset before converting, so a bad second click also ends
                    // measuring.
                    MouseGetDistanceCount = 0;
                    PicturePanel.Cursor = Cursors.Default;
                    FindLatLonForClick(MouseX, MouseY);
                    if (ClickLon > 900 || ClickLat > 900)
                        return;

                    MeasureLat2 = ClickLat;
                    MeasureLon2 = ClickLon;
                    // A negative distance means the calculation failed, and nothing is reported.
                    double distance = GetMapDistance();
                    if (distance < 0)
                        return;

                    if (MForm.GlobalProps.GetDistanceIsMetric())
                        {
                        // Metres to kilometres; 111,319 m shows as 111.3 kilometers.
                        double d1 = distance / 1000.0; // kilometers
                        String Mess1 = "The distance between the two clicked-on points is approximately " + d1.ToString("N1") + " kilometers.";
                        MessageBox.Show(Mess1, "GeigerGraph", MessageBoxButtons.OK);
                        return;
                        }
                    else
                        {
                        // Dividing by 1609.344, the metres in a mile, turns 111,319 m into 69.2
                        // miles.
                        double d2 = distance / 1609.344; // miles
                        String Mess2 = "The distance between the two clicked-on points is approximately " + d2.ToString("N1") + " miles.";
                        MessageBox.Show(Mess2, "GeigerGraph", MessageBoxButtons.OK);
                        }
                    }
                }
            else
                MouseX = -1;

            // A right-click converts directly with FindPixel instead of FindLatLonForClick, so it
            // never triggers the low-scale zoom.
            if (e.Button == MouseButtons.Right)
                {
                System.Drawing.Size sz = PicturePanel.Size;

                FindPix.SetupView(-WMap.View.SpinLong, WMap.View.SpinLat, WMap.View.Scale);

                // Same two-pass conversion as FindLatLonForClick: first from the view centre, then
                // refined from the first estimate.
                ClickLon = FindPix.FindLongitude(sz.Height, sz.Width, e.X, e.Y, -WMap.View.SpinLong, WMap.View.SpinLat);
                ClickLat = FindPix.FindLatitude(sz.Height, sz.Width, e.X, e.Y, -WMap.View.SpinLong, WMap.View.SpinLat);
                ClickLon = FindPix.FindLongitude(sz.Height, sz.Width, e.X, e.Y, ClickLon, ClickLat);
                ClickLat = FindPix.FindLatitude(sz.Height, sz.Width, e.X, e.Y, ClickLon, ClickLat);

                if (ClickLon > 900 || ClickLat > 900)
                    return;

                string tstr = "";
                tstr = "Go to clicked point: " + ClickLon.ToString("N3") + "/ " + ClickLat.ToString("N3");
                goToClickedPointToolStripMenuItem.Text = tstr;
                goToClickedPointToolStripMenuItem.Visible = true;

                ClosestNuclear = MForm.MapData.AllNuclear.FindNearest(ClickLat, ClickLon);
                // An empty name means no site was found and hides the entry; the same rule applies
                // to the city and county seat entries.
                if (ClosestNuclear.Name.Length > 0)
                    {
                    String Message = ClosestNuclear.Name;
                    // Only sites described exactly as "Nuclear Power Plant" get that suffix.
                    if (ClosestNuclear.Description == "Nuclear Power Plant")
                        Message += " Nuclear Power Plant";

                    goToNearestNuclearSiteToolStripMenuItem.Text = "Go to nearest Nuclear site - " + Message;
                    goToNearestNuclearSiteToolStripMenuItem.Visible = true;
                    }
                else
                    goToNearestNuclearSiteToolStripMenuItem.Visible = false;

                // false here and true below select the nearest city and the nearest county seat,
                // matching the two menu texts.
                ClosestCity = MForm.MapData.AllCities.FindNearestCity(ClickLat, ClickLon, false);
                if (ClosestCity.Name.Length > 0)
                    {
                    GoToNearestCityToolStripMenuItem.Text = "Go to nearest City - " + ClosestCity.Name + ", " + ClosestCity.State;
                    GoToNearestCityToolStripMenuItem.Visible = true;
                    }
                else
                    GoToNearestCityToolStripMenuItem.Visible = false;

                ClosestCitySeat = MForm.MapData.AllCities.FindNearestCity(ClickLat, ClickLon, true);
                if (ClosestCitySeat.Name.Length > 0)
                    {
                    goToNearestUSCountySeatToolStripMenuItem.Text = "Go to nearest US County Seat - " + ClosestCitySeat.Name + ", " + ClosestCitySeat.County
                            + ", " + ClosestCitySeat.State;
                    goToNearestUSCountySeatToolStripMenuItem.Visible = true;
                    }
                else
                    goToNearestUSCountySeatToolStripMenuItem.Visible = false;

                // Two candidates, one from the lake set and one from the bay set. Each is scored
                // by the smaller straight-line distance in degrees from the click to its bounding
                // box's minimum corner or maximum corner. With a click at 40, -90 and a box from
                // 41, -89 to 43, -87, the corners give 1.41 and 4.24, so the score is 1.41.
                LakeRec NearestLake = MForm.MapData.Lakes1.GetRoughNearestLake(ClickLat, ClickLon);
                LakeRec NearestLake2 = MForm.MapData.BaysLakes.GetRoughNearestBay(ClickLat, ClickLon);

                double d1, d2, d3, d4, d5, d6;

                try
                    {
                    d1 = Math.Sqrt((ClickLat - NearestLake.MinLat) * (ClickLat - NearestLake.MinLat) + (ClickLon - NearestLake.MinLong) * (ClickLon - NearestLake.MinLong));
                    }
                catch (Exception)
                    {
                    // A failed distance counts as 2,000,000,000, so that corner loses to any real
                    // distance.
                    d1 = 2000000000;
                    }

                try
                    {
                    d3 = Math.Sqrt((ClickLat - NearestLake.MaxLat) * (ClickLat - NearestLake.MaxLat) + (ClickLon - NearestLake.MaxLong) * (ClickLon - NearestLake.MaxLong));
                    }
                catch (Exception)
                    {
                    d3 = 2000000000;
                    }


                try
                    {
                    d2 = Math.Sqrt((ClickLat - NearestLake2.MinLat) * (ClickLat - NearestLake2.MinLat) + (ClickLon - NearestLake2.MinLong) * (ClickLon - NearestLake2.MinLong));
                    }
                catch (Exception)
                    {
                    d2 = 2000000000;
                    }

                try
                    {
                    d4 = Math.Sqrt((ClickLat - NearestLake2.MaxLat) * (ClickLat - NearestLake2.MaxLat) + (ClickLon - NearestLake2.MaxLong) * (ClickLon - NearestLake2.MaxLong));
                    }
                catch (Exception)
                    {
                    d4 = 2000000000;
                    }

                

                d5 = d1;
                if (d5 > d3)
                    d5 = d3;

                d6 = d2;
                if (d6 > d4)
                    d6 = d4;

                // Ties go to the bay, because the lake replaces it only when strictly closer.
                ClosestBayLake = NearestLake2;
                if (d5 < d6)
                    ClosestBayLake = NearestLake;

                // An unnamed winner is given the name "No Name" before the menu shows it.
                if(ClosestBayLake.Name.Length < 1)
                    ClosestBayLake.Name = "No Name";

                // This entry is always made visible, unlike the other nearest-item entries.
                goToNearestUSLakeToolStripMenuItem.Text = "Go to nearest US Lake - " + ClosestBayLake.Name;
                goToNearestUSLakeToolStripMenuItem.Visible = true;

                // A null result hides the entry, and the show-station handler also returns on
                // null.
                ClosestStation = MForm.Stations.GetClosest(ClickLat, ClickLon);
                if (ClosestStation == null)
                    ShowNearestMonitoringStationToolStripMenuItem.Visible = false;
                else
                    {
                    ShowNearestMonitoringStationToolStripMenuItem.Visible = true;
                    ShowNearestMonitoringStationToolStripMenuItem.Text = "Show nearest Monitoring Station - " + ClosestStation.GetStationName();
                    }
                // Shown relative to the panel using picture box coordinates; the box fills the
                // panel at 0,0, so the two agree.
                MapContextMenuStrip.Show(PicturePanel, e.X, e.Y);
                }
            }

        /// <summary>
        /// Drag to pan. While the left button is held, each move of 4 pixels or more recentres the
        /// map on the point the mouse movement points to and makes the current position the new
        /// start. Without the button the start is cleared, and when MouseX is -1 a move only
        /// records a start.
        /// </summary>
        private void MainMapPictureBox_MouseMove(object sender, MouseEventArgs e)
            {
            if (e.Button != MouseButtons.Left)
                {
                MouseX = -1;
                return;
                }

            if (MouseX < 0)
                {
                MouseX = e.X;
                MouseY = e.Y;
                return;
                }

            // Moves under 4 pixels in both directions are ignored, so small jitter does not
            // redraw.
            if (Math.Abs(MouseX - e.X) < 4 && Math.Abs(MouseY - e.Y) < 4)
                return;

            System.Drawing.Size sz = PicturePanel.Size;

            // Shifting by 1 halves the size. Dragging right by 20 pixels on a 670-wide panel
            // targets x = 335 - 20 = 315, left of centre, so the map content follows the mouse.
            int X1 = (sz.Width >> 1) + (MouseX - e.X);
            int Y1 = (sz.Height >> 1) + (MouseY - e.Y);

            FindPix.SetupView(-WMap.View.SpinLong, WMap.View.SpinLat, WMap.View.Scale);

            ClickLon = FindPix.FindLongitude(sz.Height, sz.Width, X1, Y1, -WMap.View.SpinLong, WMap.View.SpinLat);
            ClickLat = FindPix.FindLatitude(sz.Height, sz.Width, X1, Y1, -WMap.View.SpinLong, WMap.View.SpinLat);
            ClickLon = FindPix.FindLongitude(sz.Height, sz.Width, X1, Y1, ClickLon, ClickLat);
            ClickLat = FindPix.FindLatitude(sz.Height, sz.Width, X1, Y1, ClickLon, ClickLat);

            // A point off the map clears the drag start, and the next move records a new one.
            if (ClickLon > 900 || ClickLat > 900)
                {
                MouseX = -1;
                return;
                }

            MouseX = e.X;
            MouseY = e.Y;


            WMap.SetToLatLong(ClickLat, ClickLon, WMap.View.Scale);
            DrawToGraphBitmap();
            }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.Button PrintButton;
        private System.Windows.Forms.Label LatLongLabel;
        private System.Windows.Forms.Panel BottomPanel;
        private System.Windows.Forms.Button MeasureDistanceButton;
        private System.Windows.Forms.Label MapScaleLabel;
        private System.Windows.Forms.Label StationCountLabel;
        private System.Windows.Forms.Label ZoomLabel;
        private System.Windows.Forms.Panel RightPanel;
        private System.Windows.Forms.Button GoToStationButton;
        private System.Windows.Forms.Button GoToCountryButton;
        private System.Windows.Forms.Button GoToContinentButton;
        private System.Windows.Forms.Button GoToHawaiiButton;
        private System.Windows.Forms.Button GoToAlaskaButton;
        private System.Windows.Forms.Button GoToStateButton;
        private System.Windows.Forms.Button ZoomUSAButton;
        private System.Windows.Forms.Button ZoomOutButton;
        private System.Windows.Forms.Button ZoomInButton;
        private System.Windows.Forms.Button GoRightButton;
        private System.Windows.Forms.Button GoLeftButton;
        private System.Windows.Forms.Button GoDownButton;
        private System.Windows.Forms.Button GoUpButton;
        private System.Windows.Forms.Panel LeftPanel;
        /// <summary>
        /// Holds the map picture box; saving and printing capture this panel, and its size drives
        /// every pixel-to-coordinate conversion.
        /// </summary>
        private System.Windows.Forms.Panel PicturePanel;
        /// <summary>
        /// Displays GraphBitmap; its size bounds the drawn area, and its mouse events drive
        /// panning, zooming, measuring and the context menu.
        /// </summary>
        private System.Windows.Forms.PictureBox MainMapPictureBox;
        /// <summary>
        /// Moved onto EqualizeButton's spot by the constructor; both buttons route to
        /// EqualizeButton_Click.
        /// </summary>
        private System.Windows.Forms.Button NotEqualizedButton;
        private System.Windows.Forms.Button EqualizeButton;
        private System.Windows.Forms.ToolTip MainToolTip;
        private System.Windows.Forms.Button SaveMapButton;
        /// <summary>
        /// Reused for every save; SaveMapButton_Click sets its filter, folder and title each time.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog SaveFileDialog1;
        /// <summary>
        /// Print job whose PrintPage handler draws PrintImage; PrintDialog1 is bound to it.
        /// </summary>
        private System.Drawing.Printing.PrintDocument MapPrintDocument;
        private System.Windows.Forms.PrintDialog PrintDialog1;
        /// <summary>
        /// Right-click menu whose item texts and visibility are rebuilt on each right-click.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip MapContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem ShowNearestMonitoringStationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem GoToNearestCityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem goToNearestUSCountySeatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem goToNearestNuclearSiteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem goToNearestUSLakeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem goToClickedPointToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeMenuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomOutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uploadMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem goToToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uSAMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alaskaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hawaiiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem anyUSStateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem anyCountryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem anyContinentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem yourMonitoringStationToolStripMenuItem;
        private System.Windows.Forms.Button ShowStreetsButton;
        private System.Windows.Forms.Button ShowRivers2Button;
        private System.Windows.Forms.Button ShowRoads2Button;
        private System.Windows.Forms.Button ShowRiversButton;
        private System.Windows.Forms.Button ShowLakesButton;
        private System.Windows.Forms.Button ShowNuclearSitesButton;
        private System.Windows.Forms.Button ShowAirportsButton;
        private System.Windows.Forms.Button ShowRailroadsButton;
        private System.Windows.Forms.Button ShowRoadsButton;
        private System.Windows.Forms.Button ShowCountiesButton;
        private System.Windows.Forms.Button ShowCrossHairsButton;
        private System.Windows.Forms.ToolStripMenuItem mapLayersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showCountiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showInterstateHighwaysToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showSecondaryRoadsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showRailroadsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showAirportsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showNuclearSitesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showLakesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showRiversToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showSecondaryRiversToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showStreetsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showCrosshairsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showCityNamesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showNuclearNamesToolStripMenuItem;
        private System.Windows.Forms.Button ShowCityNamesButton;
        private System.Windows.Forms.ToolStripMenuItem configureMapToolStripMenuItem;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
            {
            // Disposes the container's components; GraphBitmap and PrintImage are not among them
            // and are released by FreeEverything and the print handler.
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapViewerForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showCrosshairsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showCityNamesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showNuclearNamesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mapLayersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showCountiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showInterstateHighwaysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showSecondaryRoadsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showRailroadsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showAirportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showNuclearSitesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showLakesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showRiversToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showSecondaryRiversToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showStreetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.goToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uSAMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alaskaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hawaiiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.anyUSStateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.anyCountryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.anyContinentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.yourMonitoringStationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TopPanel = new System.Windows.Forms.Panel();
            this.ShowCityNamesButton = new System.Windows.Forms.Button();
            this.ShowCrossHairsButton = new System.Windows.Forms.Button();
            this.SaveMapButton = new System.Windows.Forms.Button();
            this.NotEqualizedButton = new System.Windows.Forms.Button();
            this.EqualizeButton = new System.Windows.Forms.Button();
            this.PrintButton = new System.Windows.Forms.Button();
            this.LatLongLabel = new System.Windows.Forms.Label();
            this.BottomPanel = new System.Windows.Forms.Panel();
            this.MeasureDistanceButton = new System.Windows.Forms.Button();
            this.MapScaleLabel = new System.Windows.Forms.Label();
            this.StationCountLabel = new System.Windows.Forms.Label();
            this.ZoomLabel = new System.Windows.Forms.Label();
            this.RightPanel = new System.Windows.Forms.Panel();
            this.GoToStationButton = new System.Windows.Forms.Button();
            this.GoToCountryButton = new System.Windows.Forms.Button();
            this.GoToContinentButton = new System.Windows.Forms.Button();
            this.GoToHawaiiButton = new System.Windows.Forms.Button();
            this.GoToAlaskaButton = new System.Windows.Forms.Button();
            this.GoToStateButton = new System.Windows.Forms.Button();
            this.ZoomUSAButton = new System.Windows.Forms.Button();
            this.ZoomOutButton = new System.Windows.Forms.Button();
            this.ZoomInButton = new System.Windows.Forms.Button();
            this.GoRightButton = new System.Windows.Forms.Button();
            this.GoLeftButton = new System.Windows.Forms.Button();
            this.GoDownButton = new System.Windows.Forms.Button();
            this.GoUpButton = new System.Windows.Forms.Button();
            this.LeftPanel = new System.Windows.Forms.Panel();
            this.ShowStreetsButton = new System.Windows.Forms.Button();
            this.ShowRivers2Button = new System.Windows.Forms.Button();
            this.ShowRoads2Button = new System.Windows.Forms.Button();
            this.ShowRiversButton = new System.Windows.Forms.Button();
            this.ShowLakesButton = new System.Windows.Forms.Button();
            this.ShowNuclearSitesButton = new System.Windows.Forms.Button();
            this.ShowAirportsButton = new System.Windows.Forms.Button();
            this.ShowRailroadsButton = new System.Windows.Forms.Button();
            this.ShowRoadsButton = new System.Windows.Forms.Button();
            this.ShowCountiesButton = new System.Windows.Forms.Button();
            this.PicturePanel = new System.Windows.Forms.Panel();
            this.MainMapPictureBox = new System.Windows.Forms.PictureBox();
            this.MainToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.MapPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.PrintDialog1 = new System.Windows.Forms.PrintDialog();
            this.MapContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ShowNearestMonitoringStationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GoToNearestCityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.goToNearestUSCountySeatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.goToNearestNuclearSiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.goToNearestUSLakeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.goToClickedPointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.BottomPanel.SuspendLayout();
            this.RightPanel.SuspendLayout();
            this.LeftPanel.SuspendLayout();
            this.PicturePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainMapPictureBox)).BeginInit();
            this.MapContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.mapLayersToolStripMenuItem,
            this.goToToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(738, 28);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printMapToolStripMenuItem,
            this.saveMapToolStripMenuItem,
            this.configureMapToolStripMenuItem,
            this.uploadMapToolStripMenuItem,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(44, 24);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // printMapToolStripMenuItem
            // 
            this.printMapToolStripMenuItem.Name = "printMapToolStripMenuItem";
            this.printMapToolStripMenuItem.Size = new System.Drawing.Size(177, 24);
            this.printMapToolStripMenuItem.Text = "&Print Map";
            this.printMapToolStripMenuItem.Click += new System.EventHandler(this.printMapToolStripMenuItem_Click);
            // 
            // saveMapToolStripMenuItem
            // 
            this.saveMapToolStripMenuItem.Name = "saveMapToolStripMenuItem";
            this.saveMapToolStripMenuItem.Size = new System.Drawing.Size(177, 24);
            this.saveMapToolStripMenuItem.Text = "&Save Map";
            this.saveMapToolStripMenuItem.Click += new System.EventHandler(this.saveMapToolStripMenuItem_Click);
            // 
            // configureMapToolStripMenuItem
            // 
            this.configureMapToolStripMenuItem.Name = "configureMapToolStripMenuItem";
            this.configureMapToolStripMenuItem.Size = new System.Drawing.Size(177, 24);
            this.configureMapToolStripMenuItem.Text = "Configure &Map";
            this.configureMapToolStripMenuItem.Click += new System.EventHandler(this.configureMapToolStripMenuItem_Click);
            // 
            // uploadMapToolStripMenuItem
            // 
            this.uploadMapToolStripMenuItem.Name = "uploadMapToolStripMenuItem";
            this.uploadMapToolStripMenuItem.Size = new System.Drawing.Size(177, 24);
            this.uploadMapToolStripMenuItem.Text = "&Upload Map";
            this.uploadMapToolStripMenuItem.Click += new System.EventHandler(this.uploadMapToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(177, 24);
            this.closeToolStripMenuItem.Text = "&Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomInToolStripMenuItem,
            this.zoomOutToolStripMenuItem,
            this.showCrosshairsToolStripMenuItem,
            this.showCityNamesToolStripMenuItem,
            this.showNuclearNamesToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(53, 24);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // zoomInToolStripMenuItem
            // 
            this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
            this.zoomInToolStripMenuItem.Size = new System.Drawing.Size(219, 24);
            this.zoomInToolStripMenuItem.Text = "Zoom &In";
            this.zoomInToolStripMenuItem.Click += new System.EventHandler(this.zoomInToolStripMenuItem_Click);
            // 
            // zoomOutToolStripMenuItem
            // 
            this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
            this.zoomOutToolStripMenuItem.Size = new System.Drawing.Size(219, 24);
            this.zoomOutToolStripMenuItem.Text = "Zoom &Out";
            this.zoomOutToolStripMenuItem.Click += new System.EventHandler(this.zoomOutToolStripMenuItem_Click);
            // 
            // showCrosshairsToolStripMenuItem
            // 
            this.showCrosshairsToolStripMenuItem.Name = "showCrosshairsToolStripMenuItem";
            this.showCrosshairsToolStripMenuItem.Size = new System.Drawing.Size(219, 24);
            this.showCrosshairsToolStripMenuItem.Text = "Show &Crosshairs";
            this.showCrosshairsToolStripMenuItem.Click += new System.EventHandler(this.showCrosshairsToolStripMenuItem_Click);
            // 
            // showCityNamesToolStripMenuItem
            // 
            this.showCityNamesToolStripMenuItem.Name = "showCityNamesToolStripMenuItem";
            this.showCityNamesToolStripMenuItem.Size = new System.Drawing.Size(219, 24);
            this.showCityNamesToolStripMenuItem.Text = "Show City Names";
            this.showCityNamesToolStripMenuItem.Click += new System.EventHandler(this.showCityNamesToolStripMenuItem_Click);
            // 
            // showNuclearNamesToolStripMenuItem
            // 
            this.showNuclearNamesToolStripMenuItem.Name = "showNuclearNamesToolStripMenuItem";
            this.showNuclearNamesToolStripMenuItem.Size = new System.Drawing.Size(219, 24);
            this.showNuclearNamesToolStripMenuItem.Text = "Show N&uclear Names";
            this.showNuclearNamesToolStripMenuItem.Click += new System.EventHandler(this.showNuclearNamesToolStripMenuItem_Click);
            // 
            // mapLayersToolStripMenuItem
            // 
            this.mapLayersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showCountiesToolStripMenuItem,
            this.showInterstateHighwaysToolStripMenuItem,
            this.showSecondaryRoadsToolStripMenuItem,
            this.showRailroadsToolStripMenuItem,
            this.showAirportsToolStripMenuItem,
            this.showNuclearSitesToolStripMenuItem,
            this.showLakesToolStripMenuItem,
            this.showRiversToolStripMenuItem,
            this.showSecondaryRiversToolStripMenuItem,
            this.showStreetsToolStripMenuItem});
            this.mapLayersToolStripMenuItem.Name = "mapLayersToolStripMenuItem";
            this.mapLayersToolStripMenuItem.Size = new System.Drawing.Size(96, 24);
            this.mapLayersToolStripMenuItem.Text = "&Map Layers";
            // 
            // showCountiesToolStripMenuItem
            // 
            this.showCountiesToolStripMenuItem.Name = "showCountiesToolStripMenuItem";
            this.showCountiesToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
            this.showCountiesToolStripMenuItem.Text = "Show &Counties";
            this.showCountiesToolStripMenuItem.Click += new System.EventHandler(this.showCountiesToolStripMenuItem_Click);
            // 
            // showInterstateHighwaysToolStripMenuItem
            // 
            this.showInterstateHighwaysToolStripMenuItem.Name = "showInterstateHighwaysToolStripMenuItem";
            this.showInterstateHighwaysToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
            this.showInterstateHighwaysToolStripMenuItem.Text = "Show &Interstate Highways";
            this.showInterstateHighwaysToolStripMenuItem.Click += new System.EventHandler(this.showInterstateHighwaysToolStripMenuItem_Click);
            // 
            // showSecondaryRoadsToolStripMenuItem
            // 
            this.showSecondaryRoadsToolStripMenuItem.Name = "showSecondaryRoadsToolStripMenuItem";
            this.showSecondaryRoadsToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
            this.showSecondaryRoadsToolStripMenuItem.Text = "Show S&econdary Roads";
            this.showSecondaryRoadsToolStripMenuItem.Click += new System.EventHandler(this.showSecondaryRoadsToolStripMenuItem_Click);
            // 
            // showRailroadsToolStripMenuItem
            // 
            this.showRailroadsToolStripMenuItem.Name = "showRailroadsToolStripMenuItem";
            this.showRailroadsToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
            this.showRailroadsToolStripMenuItem.Text = "Show R&ailroads";
            this.showRailroadsToolStripMenuItem.Click += new System.EventHandler(this.showRailroadsToolStripMenuItem_Click);
            // 
            // showAirportsToolStripMenuItem
            // 
            this.showAirportsToolStripMenuItem.Name = "showAirportsToolStripMenuItem";
            this.showAirportsToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
            this.showAirportsToolStripMenuItem.Text = "S&how Airports";
            this.showAirportsToolStripMenuItem.Click += new System.EventHandler(this.showAirportsToolStripMenuItem_Click);
            // 
            // showNuclearSitesToolStripMenuItem
            // 
            this.showNuclearSitesToolStripMenuItem.Name = "showNuclearSitesToolStripMenuItem";
            this.showNuclearSitesToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
            this.showNuclearSitesToolStripMenuItem.Text = "Show &Nuclear Sites";
            this.showNuclearSitesToolStripMenuItem.Click += new System.EventHandler(this.showNuclearSitesToolStripMenuItem_Click);
            // 
            // showLakesToolStripMenuItem
            // 
            this.showLakesToolStripMenuItem.Name = "showLakesToolStripMenuItem";
            this.showLakesToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
            this.showLakesToolStripMenuItem.Text = "Show &Lakes";
            this.showLakesToolStripMenuItem.Click += new System.EventHandler(this.showLakesToolStripMenuItem_Click);
            // 
            // showRiversToolStripMenuItem
            // 
            this.showRiversToolStripMenuItem.Name = "showRiversToolStripMenuItem";
            this.showRiversToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
            this.showRiversToolStripMenuItem.Text = "Show &Rivers";
            this.showRiversToolStripMenuItem.Click += new System.EventHandler(this.showRiversToolStripMenuItem_Click);
            // 
            // showSecondaryRiversToolStripMenuItem
            // 
            this.showSecondaryRiversToolStripMenuItem.Name = "showSecondaryRiversToolStripMenuItem";
            this.showSecondaryRiversToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
            this.showSecondaryRiversToolStripMenuItem.Text = "Show Secondary Rivers";
            this.showSecondaryRiversToolStripMenuItem.Click += new System.EventHandler(this.showSecondaryRiversToolStripMenuItem_Click);
            // 
            // showStreetsToolStripMenuItem
            // 
            this.showStreetsToolStripMenuItem.Name = "showStreetsToolStripMenuItem";
            this.showStreetsToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
            this.showStreetsToolStripMenuItem.Text = "Show Streets";
            this.showStreetsToolStripMenuItem.Click += new System.EventHandler(this.showStreetsToolStripMenuItem_Click);
            // 
            // goToToolStripMenuItem
            // 
            this.goToToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uSAMapToolStripMenuItem,
            this.alaskaToolStripMenuItem,
            this.hawaiiToolStripMenuItem,
            this.anyUSStateToolStripMenuItem,
            this.anyCountryToolStripMenuItem,
            this.anyContinentToolStripMenuItem,
            this.yourMonitoringStationToolStripMenuItem});
            this.goToToolStripMenuItem.Name = "goToToolStripMenuItem";
            this.goToToolStripMenuItem.Size = new System.Drawing.Size(61, 24);
            this.goToToolStripMenuItem.Text = "Go To";
            // 
            // uSAMapToolStripMenuItem
            // 
            this.uSAMapToolStripMenuItem.Name = "uSAMapToolStripMenuItem";
            this.uSAMapToolStripMenuItem.Size = new System.Drawing.Size(237, 24);
            this.uSAMapToolStripMenuItem.Text = "&USA Map";
            this.uSAMapToolStripMenuItem.Click += new System.EventHandler(this.uSAMapToolStripMenuItem_Click);
            // 
            // alaskaToolStripMenuItem
            // 
            this.alaskaToolStripMenuItem.Name = "alaskaToolStripMenuItem";
            this.alaskaToolStripMenuItem.Size = new System.Drawing.Size(237, 24);
            this.alaskaToolStripMenuItem.Text = "&Alaska";
            this.alaskaToolStripMenuItem.Click += new System.EventHandler(this.alaskaToolStripMenuItem_Click);
            // 
            // hawaiiToolStripMenuItem
            // 
            this.hawaiiToolStripMenuItem.Name = "hawaiiToolStripMenuItem";
            this.hawaiiToolStripMenuItem.Size = new System.Drawing.Size(237, 24);
            this.hawaiiToolStripMenuItem.Text = "&Hawaii";
            this.hawaiiToolStripMenuItem.Click += new System.EventHandler(this.hawaiiToolStripMenuItem_Click);
            // 
            // anyUSStateToolStripMenuItem
            // 
            this.anyUSStateToolStripMenuItem.Name = "anyUSStateToolStripMenuItem";
            this.anyUSStateToolStripMenuItem.Size = new System.Drawing.Size(237, 24);
            this.anyUSStateToolStripMenuItem.Text = "Any US &State";
            this.anyUSStateToolStripMenuItem.Click += new System.EventHandler(this.anyUSStateToolStripMenuItem_Click);
            // 
            // anyCountryToolStripMenuItem
            // 
            this.anyCountryToolStripMenuItem.Name = "anyCountryToolStripMenuItem";
            this.anyCountryToolStripMenuItem.Size = new System.Drawing.Size(237, 24);
            this.anyCountryToolStripMenuItem.Text = "Any &Country";
            this.anyCountryToolStripMenuItem.Click += new System.EventHandler(this.anyCountryToolStripMenuItem_Click);
            // 
            // anyContinentToolStripMenuItem
            // 
            this.anyContinentToolStripMenuItem.Name = "anyContinentToolStripMenuItem";
            this.anyContinentToolStripMenuItem.Size = new System.Drawing.Size(237, 24);
            this.anyContinentToolStripMenuItem.Text = "Any C&ontinent";
            this.anyContinentToolStripMenuItem.Click += new System.EventHandler(this.anyContinentToolStripMenuItem_Click);
            // 
            // yourMonitoringStationToolStripMenuItem
            // 
            this.yourMonitoringStationToolStripMenuItem.Name = "yourMonitoringStationToolStripMenuItem";
            this.yourMonitoringStationToolStripMenuItem.Size = new System.Drawing.Size(237, 24);
            this.yourMonitoringStationToolStripMenuItem.Text = "Your &Monitoring Station";
            this.yourMonitoringStationToolStripMenuItem.Click += new System.EventHandler(this.yourMonitoringStationToolStripMenuItem_Click);
            // 
            // TopPanel
            // 
            this.TopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TopPanel.Controls.Add(this.ShowCityNamesButton);
            this.TopPanel.Controls.Add(this.ShowCrossHairsButton);
            this.TopPanel.Controls.Add(this.SaveMapButton);
            this.TopPanel.Controls.Add(this.NotEqualizedButton);
            this.TopPanel.Controls.Add(this.EqualizeButton);
            this.TopPanel.Controls.Add(this.PrintButton);
            this.TopPanel.Controls.Add(this.LatLongLabel);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 28);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(738, 32);
            this.TopPanel.TabIndex = 2;
            // 
            // ShowCityNamesButton
            // 
            this.ShowCityNamesButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowCityNamesButton.FlatAppearance.BorderSize = 0;
            this.ShowCityNamesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowCityNamesButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowCityNamesButton.Image")));
            this.ShowCityNamesButton.Location = new System.Drawing.Point(118, 2);
            this.ShowCityNamesButton.Name = "ShowCityNamesButton";
            this.ShowCityNamesButton.Size = new System.Drawing.Size(26, 26);
            this.ShowCityNamesButton.TabIndex = 19;
            this.ShowCityNamesButton.UseVisualStyleBackColor = true;
            this.ShowCityNamesButton.Click += new System.EventHandler(this.ShowCityNamesButton_Click);
            // 
            // ShowCrossHairsButton
            // 
            this.ShowCrossHairsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowCrossHairsButton.FlatAppearance.BorderSize = 0;
            this.ShowCrossHairsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowCrossHairsButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowCrossHairsButton.Image")));
            this.ShowCrossHairsButton.Location = new System.Drawing.Point(88, 2);
            this.ShowCrossHairsButton.Name = "ShowCrossHairsButton";
            this.ShowCrossHairsButton.Size = new System.Drawing.Size(26, 26);
            this.ShowCrossHairsButton.TabIndex = 18;
            this.ShowCrossHairsButton.UseVisualStyleBackColor = true;
            this.ShowCrossHairsButton.Click += new System.EventHandler(this.ShowCrossHairsButton_Click);
            // 
            // SaveMapButton
            // 
            this.SaveMapButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SaveMapButton.FlatAppearance.BorderSize = 0;
            this.SaveMapButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SaveMapButton.Image = ((System.Drawing.Image)(resources.GetObject("SaveMapButton.Image")));
            this.SaveMapButton.Location = new System.Drawing.Point(30, 2);
            this.SaveMapButton.Name = "SaveMapButton";
            this.SaveMapButton.Size = new System.Drawing.Size(26, 26);
            this.SaveMapButton.TabIndex = 17;
            this.SaveMapButton.UseVisualStyleBackColor = true;
            this.SaveMapButton.Click += new System.EventHandler(this.SaveMapButton_Click);
            this.SaveMapButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PrintButton_PreviewKeyDown);
            // 
            // NotEqualizedButton
            // 
            this.NotEqualizedButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.NotEqualizedButton.FlatAppearance.BorderSize = 0;
            this.NotEqualizedButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NotEqualizedButton.Image = ((System.Drawing.Image)(resources.GetObject("NotEqualizedButton.Image")));
            this.NotEqualizedButton.Location = new System.Drawing.Point(556, 2);
            this.NotEqualizedButton.Name = "NotEqualizedButton";
            this.NotEqualizedButton.Size = new System.Drawing.Size(26, 26);
            this.NotEqualizedButton.TabIndex = 16;
            this.NotEqualizedButton.UseVisualStyleBackColor = true;
            this.NotEqualizedButton.Click += new System.EventHandler(this.EqualizeButton_Click);
            this.NotEqualizedButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PrintButton_PreviewKeyDown);
            // 
            // EqualizeButton
            // 
            this.EqualizeButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.EqualizeButton.FlatAppearance.BorderSize = 0;
            this.EqualizeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.EqualizeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.EqualizeButton.Image = ((System.Drawing.Image)(resources.GetObject("EqualizeButton.Image")));
            this.EqualizeButton.Location = new System.Drawing.Point(2, 2);
            this.EqualizeButton.Name = "EqualizeButton";
            this.EqualizeButton.Size = new System.Drawing.Size(26, 26);
            this.EqualizeButton.TabIndex = 15;
            this.EqualizeButton.UseVisualStyleBackColor = true;
            this.EqualizeButton.Click += new System.EventHandler(this.EqualizeButton_Click);
            this.EqualizeButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PrintButton_PreviewKeyDown);
            // 
            // PrintButton
            // 
            this.PrintButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PrintButton.FlatAppearance.BorderSize = 0;
            this.PrintButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PrintButton.Image = ((System.Drawing.Image)(resources.GetObject("PrintButton.Image")));
            this.PrintButton.Location = new System.Drawing.Point(58, 0);
            this.PrintButton.Name = "PrintButton";
            this.PrintButton.Size = new System.Drawing.Size(26, 26);
            this.PrintButton.TabIndex = 9;
            this.PrintButton.UseVisualStyleBackColor = true;
            this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
            this.PrintButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PrintButton_PreviewKeyDown);
            // 
            // LatLongLabel
            // 
            this.LatLongLabel.AutoSize = true;
            this.LatLongLabel.Location = new System.Drawing.Point(372, 6);
            this.LatLongLabel.Name = "LatLongLabel";
            this.LatLongLabel.Size = new System.Drawing.Size(57, 18);
            this.LatLongLabel.TabIndex = 1;
            this.LatLongLabel.Text = "Lat/Lon";
            // 
            // BottomPanel
            // 
            this.BottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BottomPanel.Controls.Add(this.MeasureDistanceButton);
            this.BottomPanel.Controls.Add(this.MapScaleLabel);
            this.BottomPanel.Controls.Add(this.StationCountLabel);
            this.BottomPanel.Controls.Add(this.ZoomLabel);
            this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomPanel.Location = new System.Drawing.Point(0, 460);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new System.Drawing.Size(738, 25);
            this.BottomPanel.TabIndex = 3;
            // 
            // MeasureDistanceButton
            // 
            this.MeasureDistanceButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MeasureDistanceButton.FlatAppearance.BorderSize = 0;
            this.MeasureDistanceButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.MeasureDistanceButton.Image = ((System.Drawing.Image)(resources.GetObject("MeasureDistanceButton.Image")));
            this.MeasureDistanceButton.Location = new System.Drawing.Point(152, 2);
            this.MeasureDistanceButton.Name = "MeasureDistanceButton";
            this.MeasureDistanceButton.Size = new System.Drawing.Size(26, 21);
            this.MeasureDistanceButton.TabIndex = 3;
            this.MeasureDistanceButton.UseVisualStyleBackColor = true;
            this.MeasureDistanceButton.Click += new System.EventHandler(this.MeasureDistanceButton_Click);
            // 
            // MapScaleLabel
            // 
            this.MapScaleLabel.AutoSize = true;
            this.MapScaleLabel.Location = new System.Drawing.Point(4, 2);
            this.MapScaleLabel.Name = "MapScaleLabel";
            this.MapScaleLabel.Size = new System.Drawing.Size(89, 18);
            this.MapScaleLabel.TabIndex = 2;
            this.MapScaleLabel.Text = "One inch ~=";
            // 
            // StationCountLabel
            // 
            this.StationCountLabel.AutoSize = true;
            this.StationCountLabel.Location = new System.Drawing.Point(204, 2);
            this.StationCountLabel.Name = "StationCountLabel";
            this.StationCountLabel.Size = new System.Drawing.Size(62, 18);
            this.StationCountLabel.TabIndex = 1;
            this.StationCountLabel.Text = "Stations";
            // 
            // ZoomLabel
            // 
            this.ZoomLabel.AutoSize = true;
            this.ZoomLabel.Location = new System.Drawing.Point(402, 2);
            this.ZoomLabel.Name = "ZoomLabel";
            this.ZoomLabel.Size = new System.Drawing.Size(52, 18);
            this.ZoomLabel.TabIndex = 0;
            this.ZoomLabel.Text = "Zoom:";
            // 
            // RightPanel
            // 
            this.RightPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.RightPanel.Controls.Add(this.GoToStationButton);
            this.RightPanel.Controls.Add(this.GoToCountryButton);
            this.RightPanel.Controls.Add(this.GoToContinentButton);
            this.RightPanel.Controls.Add(this.GoToHawaiiButton);
            this.RightPanel.Controls.Add(this.GoToAlaskaButton);
            this.RightPanel.Controls.Add(this.GoToStateButton);
            this.RightPanel.Controls.Add(this.ZoomUSAButton);
            this.RightPanel.Controls.Add(this.ZoomOutButton);
            this.RightPanel.Controls.Add(this.ZoomInButton);
            this.RightPanel.Controls.Add(this.GoRightButton);
            this.RightPanel.Controls.Add(this.GoLeftButton);
            this.RightPanel.Controls.Add(this.GoDownButton);
            this.RightPanel.Controls.Add(this.GoUpButton);
            this.RightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightPanel.Location = new System.Drawing.Point(704, 60);
            this.RightPanel.Name = "RightPanel";
            this.RightPanel.Size = new System.Drawing.Size(34, 400);
            this.RightPanel.TabIndex = 5;
            // 
            // GoToStationButton
            // 
            this.GoToStationButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.GoToStationButton.FlatAppearance.BorderSize = 0;
            this.GoToStationButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GoToStationButton.Image = ((System.Drawing.Image)(resources.GetObject("GoToStationButton.Image")));
            this.GoToStationButton.Location = new System.Drawing.Point(2, 342);
            this.GoToStationButton.Name = "GoToStationButton";
            this.GoToStationButton.Size = new System.Drawing.Size(26, 26);
            this.GoToStationButton.TabIndex = 12;
            this.GoToStationButton.UseVisualStyleBackColor = true;
            this.GoToStationButton.Click += new System.EventHandler(this.GoToStationButton_Click);
            this.GoToStationButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PrintButton_PreviewKeyDown);
            // 
            // GoToCountryButton
            // 
            this.GoToCountryButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.GoToCountryButton.FlatAppearance.BorderSize = 0;
            this.GoToCountryButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GoToCountryButton.Image = ((System.Drawing.Image)(resources.GetObject("GoToCountryButton.Image")));
            this.GoToCountryButton.Location = new System.Drawing.Point(2, 282);
            this.GoToCountryButton.Name = "GoToCountryButton";
            this.GoToCountryButton.Size = new System.Drawing.Size(26, 26);
            this.GoToCountryButton.TabIndex = 11;
            this.GoToCountryButton.UseVisualStyleBackColor = true;
            this.GoToCountryButton.Click += new System.EventHandler(this.GoToCountryButton_Click);
            this.GoToCountryButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PrintButton_PreviewKeyDown);
            // 
            // GoToContinentButton
            // 
            this.GoToContinentButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.GoToContinentButton.FlatAppearance.BorderSize = 0;
            this.GoToContinentButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GoToContinentButton.Image = ((System.Drawing.Image)(resources.GetObject("GoToContinentButton.Image")));
            this.GoToContinentButton.Location = new System.Drawing.Point(2, 312);
            this.GoToContinentButton.Name = "GoToContinentButton";
            this.GoToContinentButton.Size = new System.Drawing.Size(26, 26);
            this.GoToContinentButton.TabIndex = 10;
            this.GoToContinentButton.UseVisualStyleBackColor = true;
            this.GoToContinentButton.Click += new System.EventHandler(this.GoToContinentButton_Click);
            this.GoToContinentButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PrintButton_PreviewKeyDown);
            // 
            // GoToHawaiiButton
            // 
            this.GoToHawaiiButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.GoToHawaiiButton.FlatAppearance.BorderSize = 0;
            this.GoToHawaiiButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GoToHawaiiButton.Image = ((System.Drawing.Image)(resources.GetObject("GoToHawaiiButton.Image")));
            this.GoToHawaiiButton.Location = new System.Drawing.Point(2, 226);
            this.GoToHawaiiButton.Name = "GoToHawaiiButton";
            this.GoToHawaiiButton.Size = new System.Drawing.Size(26, 26);
            this.GoToHawaiiButton.TabIndex = 9;
            this.GoToHawaiiButton.UseVisualStyleBackColor = true;
            this.GoToHawaiiButton.Click += new System.EventHandler(this.GoToHawaiiButton_Click);
            this.GoToHawaiiButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PrintButton_PreviewKeyDown);
            // 
            // GoToAlaskaButton
            // 
            this.GoToAlaskaButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.GoToAlaskaButton.FlatAppearance.BorderSize = 0;
            this.GoToAlaskaButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GoToAlaskaButton.Image = ((System.Drawing.Image)(resources.GetObject("GoToAlaskaButton.Image")));
            this.GoToAlaskaButton.Location = new System.Drawing.Point(2, 198);
            this.GoToAlaskaButton.Name = "GoToAlaskaButton";
            this.GoToAlaskaButton.Size = new System.Drawing.Size(26, 26);
            this.GoToAlaskaButton.TabIndex = 8;
            this.GoToAlaskaButton.UseVisualStyleBackColor = true;
            this.GoToAlaskaButton.Click += new System.EventHandler(this.GoToAlaskaButton_Click);
            this.GoToAlaskaButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PrintButton_PreviewKeyDown);
            // 
            // GoToStateButton
            // 
            this.GoToStateButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.GoToStateButton.FlatAppearance.BorderSize = 0;
            this.GoToStateButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GoToStateButton.Image = ((System.Drawing.Image)(resources.GetObject("GoToStateButton.Image")));
            this.GoToStateButton.Location = new System.Drawing.Point(2, 254);
            this.GoToStateButton.Name = "GoToStateButton";
            this.GoToStateButton.Size = new System.Drawing.Size(26, 26);
            this.GoToStateButton.TabIndex = 7;
            this.GoToStateButton.UseVisualStyleBackColor = true;
            this.GoToStateButton.Click += new System.EventHandler(this.GoToStateButton_Click);
            this.GoToStateButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PrintButton_PreviewKeyDown);
            // 
            // ZoomUSAButton
            // 
            this.ZoomUSAButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ZoomUSAButton.FlatAppearance.BorderSize = 0;
            this.ZoomUSAButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ZoomUSAButton.Image = ((System.Drawing.Image)(resources.GetObject("ZoomUSAButton.Image")));
            this.ZoomUSAButton.Location = new System.Drawing.Point(2, 170);
            this.ZoomUSAButton.Name = "ZoomUSAButton";
            this.ZoomUSAButton.Size = new System.Drawing.Size(26, 26);
            this.ZoomUSAButton.TabIndex = 6;
            this.ZoomUSAButton.UseVisualStyleBackColor = true;
            this.ZoomUSAButton.Click += new System.EventHandler(this.ZoomUSAButton_Click);
            this.ZoomUSAButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PrintButton_PreviewKeyDown);
            // 
            // ZoomOutButton
            // 
            this.ZoomOutButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ZoomOutButton.FlatAppearance.BorderSize = 0;
            this.ZoomOutButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ZoomOutButton.Image = ((System.Drawing.Image)(resources.GetObject("ZoomOutButton.Image")));
            this.ZoomOutButton.Location = new System.Drawing.Point(2, 142);
            this.ZoomOutButton.Name = "ZoomOutButton";
            this.ZoomOutButton.Size = new System.Drawing.Size(26, 26);
            this.ZoomOutButton.TabIndex = 5;
            this.ZoomOutButton.UseVisualStyleBackColor = true;
            this.ZoomOutButton.Click += new System.EventHandler(this.ZoomOutButton_Click);
            this.ZoomOutButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PrintButton_PreviewKeyDown);
            // 
            // ZoomInButton
            // 
            this.ZoomInButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ZoomInButton.FlatAppearance.BorderSize = 0;
            this.ZoomInButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ZoomInButton.Image = ((System.Drawing.Image)(resources.GetObject("ZoomInButton.Image")));
            this.ZoomInButton.Location = new System.Drawing.Point(2, 112);
            this.ZoomInButton.Name = "ZoomInButton";
            this.ZoomInButton.Size = new System.Drawing.Size(26, 26);
            this.ZoomInButton.TabIndex = 4;
            this.ZoomInButton.UseVisualStyleBackColor = true;
            this.ZoomInButton.Click += new System.EventHandler(this.ZoomInButton_Click);
            this.ZoomInButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PrintButton_PreviewKeyDown);
            // 
            // GoRightButton
            // 
            this.GoRightButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.GoRightButton.FlatAppearance.BorderSize = 0;
            this.GoRightButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GoRightButton.Image = ((System.Drawing.Image)(resources.GetObject("GoRightButton.Image")));
            this.GoRightButton.Location = new System.Drawing.Point(2, 86);
            this.GoRightButton.Name = "GoRightButton";
            this.GoRightButton.Size = new System.Drawing.Size(26, 26);
            this.GoRightButton.TabIndex = 3;
            this.GoRightButton.UseVisualStyleBackColor = true;
            this.GoRightButton.Click += new System.EventHandler(this.GoRightButton_Click);
            this.GoRightButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PrintButton_PreviewKeyDown);
            // 
            // GoLeftButton
            // 
            this.GoLeftButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.GoLeftButton.FlatAppearance.BorderSize = 0;
            this.GoLeftButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GoLeftButton.Image = ((System.Drawing.Image)(resources.GetObject("GoLeftButton.Image")));
            this.GoLeftButton.Location = new System.Drawing.Point(2, 58);
            this.GoLeftButton.Name = "GoLeftButton";
            this.GoLeftButton.Size = new System.Drawing.Size(26, 26);
            this.GoLeftButton.TabIndex = 2;
            this.GoLeftButton.UseVisualStyleBackColor = true;
            this.GoLeftButton.Click += new System.EventHandler(this.GoLeftButton_Click);
            this.GoLeftButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PrintButton_PreviewKeyDown);
            // 
            // GoDownButton
            // 
            this.GoDownButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.GoDownButton.FlatAppearance.BorderSize = 0;
            this.GoDownButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GoDownButton.Image = ((System.Drawing.Image)(resources.GetObject("GoDownButton.Image")));
            this.GoDownButton.Location = new System.Drawing.Point(2, 30);
            this.GoDownButton.Name = "GoDownButton";
            this.GoDownButton.Size = new System.Drawing.Size(26, 26);
            this.GoDownButton.TabIndex = 1;
            this.GoDownButton.UseVisualStyleBackColor = true;
            this.GoDownButton.Click += new System.EventHandler(this.GoDownButton_Click);
            this.GoDownButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PrintButton_PreviewKeyDown);
            // 
            // GoUpButton
            // 
            this.GoUpButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.GoUpButton.FlatAppearance.BorderSize = 0;
            this.GoUpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GoUpButton.Image = ((System.Drawing.Image)(resources.GetObject("GoUpButton.Image")));
            this.GoUpButton.Location = new System.Drawing.Point(2, 2);
            this.GoUpButton.Name = "GoUpButton";
            this.GoUpButton.Size = new System.Drawing.Size(26, 26);
            this.GoUpButton.TabIndex = 0;
            this.GoUpButton.UseVisualStyleBackColor = true;
            this.GoUpButton.Click += new System.EventHandler(this.GoUpButton_Click);
            this.GoUpButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PrintButton_PreviewKeyDown);
            // 
            // LeftPanel
            // 
            this.LeftPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LeftPanel.Controls.Add(this.ShowStreetsButton);
            this.LeftPanel.Controls.Add(this.ShowRivers2Button);
            this.LeftPanel.Controls.Add(this.ShowRoads2Button);
            this.LeftPanel.Controls.Add(this.ShowRiversButton);
            this.LeftPanel.Controls.Add(this.ShowLakesButton);
            this.LeftPanel.Controls.Add(this.ShowNuclearSitesButton);
            this.LeftPanel.Controls.Add(this.ShowAirportsButton);
            this.LeftPanel.Controls.Add(this.ShowRailroadsButton);
            this.LeftPanel.Controls.Add(this.ShowRoadsButton);
            this.LeftPanel.Controls.Add(this.ShowCountiesButton);
            this.LeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftPanel.Location = new System.Drawing.Point(0, 60);
            this.LeftPanel.Name = "LeftPanel";
            this.LeftPanel.Size = new System.Drawing.Size(34, 400);
            this.LeftPanel.TabIndex = 6;
            // 
            // ShowStreetsButton
            // 
            this.ShowStreetsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowStreetsButton.FlatAppearance.BorderSize = 0;
            this.ShowStreetsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowStreetsButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowStreetsButton.Image")));
            this.ShowStreetsButton.Location = new System.Drawing.Point(2, 264);
            this.ShowStreetsButton.Name = "ShowStreetsButton";
            this.ShowStreetsButton.Size = new System.Drawing.Size(26, 26);
            this.ShowStreetsButton.TabIndex = 20;
            this.ShowStreetsButton.UseVisualStyleBackColor = true;
            this.ShowStreetsButton.Click += new System.EventHandler(this.ShowStreetsButton_Click);
            // 
            // ShowRivers2Button
            // 
            this.ShowRivers2Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowRivers2Button.FlatAppearance.BorderSize = 0;
            this.ShowRivers2Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowRivers2Button.Image = ((System.Drawing.Image)(resources.GetObject("ShowRivers2Button.Image")));
            this.ShowRivers2Button.Location = new System.Drawing.Point(2, 234);
            this.ShowRivers2Button.Name = "ShowRivers2Button";
            this.ShowRivers2Button.Size = new System.Drawing.Size(26, 26);
            this.ShowRivers2Button.TabIndex = 19;
            this.ShowRivers2Button.UseVisualStyleBackColor = true;
            this.ShowRivers2Button.Click += new System.EventHandler(this.ShowRivers2Button_Click);
            // 
            // ShowRoads2Button
            // 
            this.ShowRoads2Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowRoads2Button.FlatAppearance.BorderSize = 0;
            this.ShowRoads2Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowRoads2Button.Image = ((System.Drawing.Image)(resources.GetObject("ShowRoads2Button.Image")));
            this.ShowRoads2Button.Location = new System.Drawing.Point(2, 62);
            this.ShowRoads2Button.Name = "ShowRoads2Button";
            this.ShowRoads2Button.Size = new System.Drawing.Size(26, 26);
            this.ShowRoads2Button.TabIndex = 18;
            this.ShowRoads2Button.UseVisualStyleBackColor = true;
            this.ShowRoads2Button.Click += new System.EventHandler(this.ShowRoads2Button_Click);
            // 
            // ShowRiversButton
            // 
            this.ShowRiversButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowRiversButton.FlatAppearance.BorderSize = 0;
            this.ShowRiversButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowRiversButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowRiversButton.Image")));
            this.ShowRiversButton.Location = new System.Drawing.Point(2, 204);
            this.ShowRiversButton.Name = "ShowRiversButton";
            this.ShowRiversButton.Size = new System.Drawing.Size(26, 26);
            this.ShowRiversButton.TabIndex = 17;
            this.ShowRiversButton.UseVisualStyleBackColor = true;
            this.ShowRiversButton.Click += new System.EventHandler(this.ShowRiversButton_Click);
            // 
            // ShowLakesButton
            // 
            this.ShowLakesButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowLakesButton.FlatAppearance.BorderSize = 0;
            this.ShowLakesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowLakesButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowLakesButton.Image")));
            this.ShowLakesButton.Location = new System.Drawing.Point(2, 176);
            this.ShowLakesButton.Name = "ShowLakesButton";
            this.ShowLakesButton.Size = new System.Drawing.Size(26, 26);
            this.ShowLakesButton.TabIndex = 16;
            this.ShowLakesButton.UseVisualStyleBackColor = true;
            this.ShowLakesButton.Click += new System.EventHandler(this.ShowLakesButton_Click);
            // 
            // ShowNuclearSitesButton
            // 
            this.ShowNuclearSitesButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowNuclearSitesButton.FlatAppearance.BorderSize = 0;
            this.ShowNuclearSitesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowNuclearSitesButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowNuclearSitesButton.Image")));
            this.ShowNuclearSitesButton.Location = new System.Drawing.Point(2, 146);
            this.ShowNuclearSitesButton.Name = "ShowNuclearSitesButton";
            this.ShowNuclearSitesButton.Size = new System.Drawing.Size(26, 26);
            this.ShowNuclearSitesButton.TabIndex = 15;
            this.ShowNuclearSitesButton.UseVisualStyleBackColor = true;
            this.ShowNuclearSitesButton.Click += new System.EventHandler(this.ShowNuclearSitesButton_Click);
            // 
            // ShowAirportsButton
            // 
            this.ShowAirportsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowAirportsButton.FlatAppearance.BorderSize = 0;
            this.ShowAirportsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowAirportsButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowAirportsButton.Image")));
            this.ShowAirportsButton.Location = new System.Drawing.Point(2, 118);
            this.ShowAirportsButton.Name = "ShowAirportsButton";
            this.ShowAirportsButton.Size = new System.Drawing.Size(26, 26);
            this.ShowAirportsButton.TabIndex = 14;
            this.ShowAirportsButton.UseVisualStyleBackColor = true;
            this.ShowAirportsButton.Click += new System.EventHandler(this.ShowAirportsButton_Click);
            // 
            // ShowRailroadsButton
            // 
            this.ShowRailroadsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowRailroadsButton.FlatAppearance.BorderSize = 0;
            this.ShowRailroadsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowRailroadsButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowRailroadsButton.Image")));
            this.ShowRailroadsButton.Location = new System.Drawing.Point(2, 90);
            this.ShowRailroadsButton.Name = "ShowRailroadsButton";
            this.ShowRailroadsButton.Size = new System.Drawing.Size(26, 26);
            this.ShowRailroadsButton.TabIndex = 13;
            this.ShowRailroadsButton.UseVisualStyleBackColor = true;
            this.ShowRailroadsButton.Click += new System.EventHandler(this.ShowRailroadsButton_Click);
            // 
            // ShowRoadsButton
            // 
            this.ShowRoadsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowRoadsButton.FlatAppearance.BorderSize = 0;
            this.ShowRoadsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowRoadsButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowRoadsButton.Image")));
            this.ShowRoadsButton.Location = new System.Drawing.Point(2, 34);
            this.ShowRoadsButton.Name = "ShowRoadsButton";
            this.ShowRoadsButton.Size = new System.Drawing.Size(26, 26);
            this.ShowRoadsButton.TabIndex = 12;
            this.ShowRoadsButton.UseVisualStyleBackColor = true;
            this.ShowRoadsButton.Click += new System.EventHandler(this.ShowRoadsButton_Click);
            // 
            // ShowCountiesButton
            // 
            this.ShowCountiesButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowCountiesButton.FlatAppearance.BorderSize = 0;
            this.ShowCountiesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowCountiesButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowCountiesButton.Image")));
            this.ShowCountiesButton.Location = new System.Drawing.Point(2, 4);
            this.ShowCountiesButton.Name = "ShowCountiesButton";
            this.ShowCountiesButton.Size = new System.Drawing.Size(26, 26);
            this.ShowCountiesButton.TabIndex = 11;
            this.ShowCountiesButton.UseVisualStyleBackColor = true;
            this.ShowCountiesButton.Click += new System.EventHandler(this.ShowCountiesButton_Click);
            // 
            // PicturePanel
            // 
            this.PicturePanel.BackColor = System.Drawing.Color.Blue;
            this.PicturePanel.Controls.Add(this.MainMapPictureBox);
            this.PicturePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PicturePanel.Location = new System.Drawing.Point(34, 60);
            this.PicturePanel.Name = "PicturePanel";
            this.PicturePanel.Size = new System.Drawing.Size(670, 400);
            this.PicturePanel.TabIndex = 7;
            // 
            // MainMapPictureBox
            // 
            this.MainMapPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MainMapPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainMapPictureBox.Location = new System.Drawing.Point(0, 0);
            this.MainMapPictureBox.Name = "MainMapPictureBox";
            this.MainMapPictureBox.Size = new System.Drawing.Size(670, 400);
            this.MainMapPictureBox.TabIndex = 0;
            this.MainMapPictureBox.TabStop = false;
            this.MainMapPictureBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.MainMapPictureBox_MouseDoubleClick);
            this.MainMapPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainMapPictureBox_MouseDown);
            this.MainMapPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainMapPictureBox_MouseMove);
            // 
            // MapPrintDocument
            // 
            this.MapPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.MapPrintDocument_PrintPage);
            // 
            // PrintDialog1
            // 
            this.PrintDialog1.Document = this.MapPrintDocument;
            this.PrintDialog1.UseEXDialog = true;
            // 
            // MapContextMenuStrip
            // 
            this.MapContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ShowNearestMonitoringStationToolStripMenuItem,
            this.GoToNearestCityToolStripMenuItem,
            this.goToNearestUSCountySeatToolStripMenuItem,
            this.goToNearestNuclearSiteToolStripMenuItem,
            this.goToNearestUSLakeToolStripMenuItem,
            this.goToClickedPointToolStripMenuItem,
            this.closeMenuToolStripMenuItem});
            this.MapContextMenuStrip.Name = "MapContextMenuStrip";
            this.MapContextMenuStrip.Size = new System.Drawing.Size(302, 172);
            // 
            // ShowNearestMonitoringStationToolStripMenuItem
            // 
            this.ShowNearestMonitoringStationToolStripMenuItem.Name = "ShowNearestMonitoringStationToolStripMenuItem";
            this.ShowNearestMonitoringStationToolStripMenuItem.Size = new System.Drawing.Size(301, 24);
            this.ShowNearestMonitoringStationToolStripMenuItem.Text = "Show Nearest Monitoring Station:";
            this.ShowNearestMonitoringStationToolStripMenuItem.Click += new System.EventHandler(this.ShowNearestMonitoringStationToolStripMenuItem_Click);
            // 
            // GoToNearestCityToolStripMenuItem
            // 
            this.GoToNearestCityToolStripMenuItem.Name = "GoToNearestCityToolStripMenuItem";
            this.GoToNearestCityToolStripMenuItem.Size = new System.Drawing.Size(301, 24);
            this.GoToNearestCityToolStripMenuItem.Text = "Go to nearest City:";
            this.GoToNearestCityToolStripMenuItem.Click += new System.EventHandler(this.GoToNearestCityToolStripMenuItem_Click);
            // 
            // goToNearestUSCountySeatToolStripMenuItem
            // 
            this.goToNearestUSCountySeatToolStripMenuItem.Name = "goToNearestUSCountySeatToolStripMenuItem";
            this.goToNearestUSCountySeatToolStripMenuItem.Size = new System.Drawing.Size(301, 24);
            this.goToNearestUSCountySeatToolStripMenuItem.Text = "Go to nearest US county seat";
            this.goToNearestUSCountySeatToolStripMenuItem.Click += new System.EventHandler(this.goToNearestUSCountySeatToolStripMenuItem_Click);
            // 
            // goToNearestNuclearSiteToolStripMenuItem
            // 
            this.goToNearestNuclearSiteToolStripMenuItem.Name = "goToNearestNuclearSiteToolStripMenuItem";
            this.goToNearestNuclearSiteToolStripMenuItem.Size = new System.Drawing.Size(301, 24);
            this.goToNearestNuclearSiteToolStripMenuItem.Text = "Go to nearest Nuclear Site";
            this.goToNearestNuclearSiteToolStripMenuItem.Click += new System.EventHandler(this.goToNearestNuclearSiteToolStripMenuItem_Click);
            // 
            // goToNearestUSLakeToolStripMenuItem
            // 
            this.goToNearestUSLakeToolStripMenuItem.Name = "goToNearestUSLakeToolStripMenuItem";
            this.goToNearestUSLakeToolStripMenuItem.Size = new System.Drawing.Size(301, 24);
            this.goToNearestUSLakeToolStripMenuItem.Text = "Go to nearest US Lake";
            this.goToNearestUSLakeToolStripMenuItem.Click += new System.EventHandler(this.goToNearestUSLakeToolStripMenuItem_Click);
            // 
            // goToClickedPointToolStripMenuItem
            // 
            this.goToClickedPointToolStripMenuItem.Name = "goToClickedPointToolStripMenuItem";
            this.goToClickedPointToolStripMenuItem.Size = new System.Drawing.Size(301, 24);
            this.goToClickedPointToolStripMenuItem.Text = "Go to clicked Point";
            this.goToClickedPointToolStripMenuItem.Click += new System.EventHandler(this.goToClickedPointToolStripMenuItem_Click);
            // 
            // closeMenuToolStripMenuItem
            // 
            this.closeMenuToolStripMenuItem.Name = "closeMenuToolStripMenuItem";
            this.closeMenuToolStripMenuItem.Size = new System.Drawing.Size(301, 24);
            this.closeMenuToolStripMenuItem.Text = "Close Menu";
            this.closeMenuToolStripMenuItem.Click += new System.EventHandler(this.closeMenuToolStripMenuItem_Click);
            // 
            // MapViewerForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(738, 485);
            this.Controls.Add(this.PicturePanel);
            this.Controls.Add(this.LeftPanel);
            this.Controls.Add(this.RightPanel);
            this.Controls.Add(this.BottomPanel);
            this.Controls.Add(this.TopPanel);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MapViewerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Custom Map";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MapViewerForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MapViewerForm_KeyDown);
            this.Resize += new System.EventHandler(this.MapViewerForm_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.BottomPanel.ResumeLayout(false);
            this.BottomPanel.PerformLayout();
            this.RightPanel.ResumeLayout(false);
            this.LeftPanel.ResumeLayout(false);
            this.PicturePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MainMapPictureBox)).EndInit();
            this.MapContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

            }

        #endregion
        }
    }
