/*
 * Handles the map window's inset map, mouse actions on the main map, and several menu and button
 * commands. The inset is redrawn through DrawToPIPBitmap after each change to its scale, size or
 * corner. The main map is redrawn through DrawToGraphBitmap after a drag, a zoom or a jump to a
 * searched place. Mouse handling shares fields across events: MouseX/MouseY hold the drag anchor,
 * with MouseX set to -1 when no drag is under way. MouseGetDistanceCount steps through the two
 * clicks of a distance measurement. Any coordinate above 900 is treated throughout as a click that
 * missed the globe. The streets download is started from a menu and then polled by a one-second
 * timer until it ends.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Timers;
using System.Windows.Forms;

namespace TelvoTor {
    public partial class MapForm : Form {

        private void PIP1ZoomInButton_Click(object sender, EventArgs e) {
            // Each zoom-in press enlarges the inset scale by 30%, so 500 becomes 650. The inset is
            // then redrawn at the new scale.
            WMapPIP1.View.Scale = WMapPIP1.View.Scale * 1.30;
            DrawToPIPBitmap();
        }

        private void PIP1ZoomOutButton_Click(object sender, EventArgs e) {
            // Zoom-out multiplies by 0.80, which is not the exact inverse of 1.30. One press in
            // and one out leaves 1.04 times the start scale, for example 500 to 650 to 520.
            WMapPIP1.View.Scale = WMapPIP1.View.Scale * 0.80;
            DrawToPIPBitmap();
        }

        private void PIP1SizeButton_Click(object sender, EventArgs e) {
            Size sz, pipSz;
            Point pipLoc, pipButtonLoc;

            sz = PIP1PicturePanel.Size;
            // The inset grows by 10% per press, truncated to whole pixels. For example, 300x200
            // becomes 330x220.
            sz.Width = (int)((double)sz.Width * 1.1);
            sz.Height = (int)((double)sz.Height * 1.1);
            // max size is limited to the map panel size.
            if (sz.Width < PicturePanel.Width && sz.Height < PicturePanel.Height) {
                if (PIPBitMap != null) {
                    // The old bitmap is disposed before a new one is made at the new size, so the
                    // drawing surface always matches the panel size.
                    PIPBitMap.Dispose();
                    PIPBitMap = null;
                }
                PIPBitMap = new Bitmap(sz.Width, sz.Height);
                PIP1PicturePanel.Size = sz;
            }
            Size tpsz = PIP1TopPanel.Size;
            pipSz = PIP1PanelLabel.Size;
            pipLoc = PIP1PanelLabel.Location;
            pipButtonLoc = PIP1HelpButton.Location;
            // Centers the title label in the top bar, for example (330/2) - (100/2) = 115. If that
            // would put the label at or left of 28 px past the help button, the label is placed
            // there instead so it never overlaps the button.
            pipLoc.X = (tpsz.Width / 2) - (pipSz.Width / 2);
            pipButtonLoc.X += 28;
            if (pipLoc.X > pipButtonLoc.X)
                PIP1PanelLabel.Location = pipLoc;
            else
                PIP1PanelLabel.Location = pipButtonLoc;

            // The panel's size changed, so its corner position is recomputed before redrawing.
            SetPIP1PicturePanelLocation();
            DrawToPIPBitmap();
        }

        private void PIP1SizeDownButton_Click(object sender, EventArgs e) {
            Size sz, pipSz;
            Point pipLoc, pipButtonLoc;

            sz = PIP1PicturePanel.Size;
            // Shrinks by 10% per press, for example 200x200 to 180x180. A size is refused once
            // either side would drop to 150 px or less: 160 becomes 144, which is rejected.
            sz.Width = (int)((double)sz.Width * 0.9);
            sz.Height = (int)((double)sz.Height * 0.9);
            if (sz.Width > 150 && sz.Height > 150) {
                if (PIPBitMap != null) {
                    PIPBitMap.Dispose();
                    PIPBitMap = null;
                }
                PIPBitMap = new Bitmap(sz.Width, sz.Height);
                PIP1PicturePanel.Size = sz;
            }
            Size tpsz = PIP1TopPanel.Size;
            pipSz = PIP1PanelLabel.Size;
            pipLoc = PIP1PanelLabel.Location;
            pipButtonLoc = PIP1HelpButton.Location;
            // Same label centering as the size-up handler, placed to the right of the help button
            // when space is short.
            pipLoc.X = (tpsz.Width / 2) - (pipSz.Width / 2);
            pipButtonLoc.X += 28;
            if (pipLoc.X > pipButtonLoc.X)
                PIP1PanelLabel.Location = pipLoc;
            else
                PIP1PanelLabel.Location = pipButtonLoc;

            SetPIP1PicturePanelLocation();
            DrawToPIPBitmap();
        }

        private void PIP1HelpButton_Click(object sender, EventArgs e) {
            string s = "Move the mouse pointer on the map to move the map's location. Double-click on the map to zoom in. You can rename this SubMap or Inset by clicking on the Options button. Choose the Up or Down Size button for changing the size of the SubMap, noting that this Picture-in-Picture feature is best utilized with the Main Map maximized to fill your computer screen. You can zoom in and out of the subMap just as you can on the Main Map by choosing the corresponding Zoom icons. Please note that Map Layers will display on the subMap only if you have chosen to show those same layers on the Main Map.";
            MessageBox.Show(s, "GeigerGraph", MessageBoxButtons.OK);
        }

        private void PIP1OptionsButton_Click(object sender, EventArgs e) {
            using (PIPOptionsForm fm = new PIPOptionsForm()) {
                // Cancel leaves the inset title unchanged. Only an accepted dialog copies its
                // title into the label.
                if (DialogResult.Cancel == fm.ShowDialog()) {
                    return;
                }

                PIP1PanelLabel.Text = fm.GetPIPTitle();
            }
        }

        private void uSLakesToolStripMenuItem_Click(object sender, EventArgs e) {
            // Turns the lakes layer on first, so the lake the user searches for is drawn once the
            // map moves to it.
            if (!ShowLakes) {
                SetLakesToShow();
            }

            using (LakesSearchForm fm = new LakesSearchForm(MForm)) {
                fm.ShowDialog();
                LakeRec rec = fm.GetShowLakeRec();
                // A null name means no lake was picked in the search form.
                if (rec.Name == null) {
                    return;
                }

                // The form must also report a valid search. Otherwise the map is left where it is.
                if (!fm.GetClosedWithValidSearch()) {
                    return;
                }

                if (rec.Name.Length > 0) {
                    // Centers on the middle of the lake's bounding box, for example latitudes 40
                    // and 42 give 41, at a fixed scale of 3500.
                    double lat = (rec.MinLat + rec.MaxLat) / 2.0f;
                    double lon = (rec.MinLong + rec.MaxLong) / 2.0f;
                    WMap.SetToLatLong(lat, lon, 3500.0);
                    DrawToGraphBitmap();
                }
            }
        }

        private void ShowGPSTrailNoButton_Click(object sender, EventArgs e) {
            ShowGPSTrailButton_Click(sender, e);
        }

        private void PIP1LocationButton_Click(object sender, EventArgs e) {
            PIP1PanelLocationVal++;
            PIP1PanelLocationVal &= 3;
            SetPIP1PicturePanelLocation();
            DrawToPIPBitmap();
        }

        private void downloadCityStreetsToolStripMenuItem_Click(object sender, EventArgs e) {
            DrawToGraphBitmap();
            Update();
            // Only one download form is kept. If it is still alive it is shown again instead of
            // starting a second download.
            if (DownloadStreetsDataForm != null && !DownloadStreetsDataForm.IsDisposed) {
                DownloadStreetsDataForm.Show();
                DownloadStreetsDataForm.BringToFront();
                return;
            }

            string stateFull = MForm.GlobalProps.GetStateProvince();
            string city = MForm.GlobalProps.GetCity();
            string country = MForm.GlobalProps.GetCountry();

            using (PleaseWaitForm fw = new PleaseWaitForm()) {
                fw.Show();
                fw.SetMainText("Getting county data...");
                fw.Update();

                // The county comes from an exact city, state and country match. It stays empty
                // when no city matches or the match has a null county.
                CityRec rec = MapData.AllCities.FindCityExact(city, stateFull, country);
                string county = "";
                if (rec.Name.Length > 0) {
                    county = rec.County;
                }
                if (county == null) {
                    county = "";
                }

                DownloadStreetsDataForm = new DownloadStreetsForm(MForm, stateFull, county);

                fw.Hide();
                DownloadStreetsDataForm.Show();
                // Polling starts here. StreetsDownloadTimer_Tick checks the form's progress once a
                // second.
                StreetsDownloadTimer.Interval = 1000;
                StreetsDownloadTimer.Start();
            }
        }

        private void StreetsDownloadTimer_Tick(object sender, EventArgs e) {
            // The timer is stopped on entry and restarted only on the waiting paths. On every
            // other path, the tick is the last one.
            StreetsDownloadTimer.Stop();
            if (DownloadStreetsDataForm == null) {
                return;
            }
            if (DownloadStreetsDataForm.IsDisposed) {
                return;
            }

            string s = "";
            // On an error, a message is shown and polling ends.
            if (DownloadStreetsDataForm.GetThereWasAnError()) {
                s = "There was an error downloading streets data.";
                MessageBox.Show(s, "GeigerGraph", MessageBoxButtons.OK);
                return;
            }
            // The download has not begun or is still running, so the timer is rearmed for another
            // second.
            if (!DownloadStreetsDataForm.GetHasStarted()) {
                StreetsDownloadTimer.Start();
                return;
            }
            if (DownloadStreetsDataForm.IsStillDownloading()) {
                StreetsDownloadTimer.Start();
                return;
            }

            // On success, the download form is released and the map is uncentered so it can zoom
            // to the new streets.
            if (DownloadStreetsDataForm.GetCompletedOK()) {
                DownloadStreetsDataForm.Hide();
                DownloadStreetsDataForm.Dispose();
                DownloadStreetsDataForm = null;

                ClearMapCentering();
                MForm.SetCenteredStation(null);
                Update();

                MapPropertiesRec mapRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
                // An empty key is read as no stored record for this map. The key is filled in so
                // the update below saves it under this map's name.
                if (mapRec.KeyName == "") {
                    mapRec.KeyName = KeyName;
                }

                // The streets layer is turned on in the field, the stored map record, the tooltip
                // and the menu text together, so they all agree.
                ShowStreets = true;

                mapRec.ShowStreets = true;
                MainToolTip.SetToolTip(ShowStreetsButton, "Hide Streets");
                showStreetsToolStripMenuItem.Text = "Hide S&treets";
                MForm.MapRecs.UpdateMapRecord(mapRec);
                MapData.SetStreetsDataNeeded();
                if (MapData.AllStreets.DataIsLoaded()) {
                    s = "The streets data has completed downloading. Do you want to clear your existing streets data before adding the new data?";
                    // Only when streets are already loaded is the user asked whether to clear
                    // them. Answering Yes frees the existing data before the new file is read.
                    if (DialogResult.Yes == MessageBox.Show(s, "GeigerGraph", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                        MapData.AllStreets.FreeEverything();
                    }
                }

                s = "The Streets data has been downloaded. If you want to download City Streets for adjacent or any other Counties, just choose the File/Download City Streets menu from the Radiation Map. But keep in mind that there is a practical limit to the number of Counties/City Streets that you can display on the Map at one time. Any file that you download uses roughly the same amount of RAM as the file size being downloaded, whenever the Map Layer for City Streets is \"shown\". For instance, a 5 MB City Streets file will use an additional 5MB of RAM from your computer. Too much RAM usage will slow down your computer, so keep this in mind.";
                MessageBox.Show(s, "GeigerGraph", MessageBoxButtons.OK);
                Update();
                // The downloaded file is read after the optional clear and then written out as the
                // main streets file. The map then zooms to the streets' center.
                MapData.AllStreets.ReadFromTextFile(MForm.GetMainDataDirectoryFixed() + "ProgramDataOnly\\Streets\\StreetsDownload.txt");
                MapData.AllStreets.WriteToTextFile(MForm.GetMainDataDirectoryFixed() + "ProgramDataOnly\\Streets\\Streets.txt");
                ZoomToStreetsCenter();
                DrawToGraphBitmap();
                return;
            }
            // Reached when the form is neither still downloading nor completed OK.
            s = "The streets data download has timed out without the data being downloaded.";
            MessageBox.Show(s, "GeigerGraph", MessageBoxButtons.OK);
        }

        private void cityStreetsToolStripMenuItem_Click(object sender, EventArgs e) {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            Update();
            if (!ShowStreets) {
                // Makes sure the streets layer is visible before searching, so the found street is
                // drawn.
                SetStreetsToShow();
            }

            if (!MapData.AllStreets.DataIsLoaded()) {
                string s = "You do not have any streets data downloaded yet. Do you want to download streets data now?";
                if (DialogResult.Yes != MessageBox.Show(s, "GeigerGraph", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                    return;
                }
                // With no streets data, a Yes answer starts the download flow instead of the
                // search.
                downloadCityStreetsToolStripMenuItem_Click(sender, e);
                return;
            }

            // Bring up the Search Form
            using (StreetSearchForm fm = new StreetSearchForm(MForm)) {
                fm.ShowDialog();
                Street rec = fm.GetShowStreet();
                if (!fm.GetClosedWithValidSearch()) {
                    return;
                }

                if (rec.GetFeatureName().Length > 0) {
                    // Marks the found street by its ID so it can be drawn distinctly. The map then
                    // centers on the middle of its bounding box at scale 10000.
                    MapData.AllStreets.SetSpecial(rec.GetTigerLineID());
                    double lat = (rec.GetMinLat() + rec.GetMaxLat()) / 2.0;
                    double lon = (rec.GetMinLong() + rec.GetMaxLong()) / 2.0;
                    WMap.SetToLatLong(lat, lon, 10000.0);
                    DrawToGraphBitmap();
                }
            }
        }

        private void findCoordinatesOnTheMapToolStripMenuItem_Click(object sender, EventArgs e) {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            using (FindCoordinatesForm fm = new FindCoordinatesForm()) {
                if (DialogResult.Cancel == fm.ShowDialog()) {
                    return;
                }
                double lat = fm.GetLatitude();
                double lon = fm.GetLongitude();
                // Coordinates outside ±90 latitude or ±180 longitude are dropped silently. The
                // exact limits, such as 90.0, are accepted.
                if (lat > 90.0) {
                    return;
                }

                if (lat < -90.0) {
                    return;
                }

                if (lon > 180.0) {
                    return;
                }

                if (lon < -180.0) {
                    return;
                }

                WMap.SetToLatLong(lat, lon, 500.0);
                DrawToGraphBitmap();
            }
        }

        private void convertOldGGStationArchiveFilesToolStripMenuItem_Click(object sender, EventArgs e) {
            string archiveDirectory = "";

            // Three install locations are probed in turn. A later match overwrites an earlier one,
            // so the last existing location wins.
            if (File.Exists("C:\\GGNet\\GeigerGraph.exe")) {
                archiveDirectory = "C:\\GGNet\\MyData\\RemoteData";
            }
            if (File.Exists("C:\\Program Files\\GeigerGraphNet\\GeigerGraph.exe")) {
                archiveDirectory = "C:\\Program Files\\GeigerGraphNet\\MyData\\RemoteData";
            }
            if (File.Exists("C:\\GeigerGraphNet\\GeigerGraph.exe")) {
                archiveDirectory = "C:\\GeigerGraphNet\\MyData\\RemoteData";
            }

            // A found directory must be confirmed. Answering No clears it, which falls through to
            // the folder browser.
            if (archiveDirectory.Length > 1) {
                string s = "Do you want to import data from this directory?\r\n\r\n" + archiveDirectory;
                if (DialogResult.Yes != MessageBox.Show(s, "GeigerGraph", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                    archiveDirectory = "";
                }
            }

            if (archiveDirectory == "") {
                string s = "Browse to the location of the GeigerGraph data files. It will normally be in C:\\GeigerGraphNet\\MyData\\RemoteData.";
                FolderBrowserDialog1.Description = s;
                FolderBrowserDialog1.ShowNewFolderButton = false;
                FolderBrowserDialog1.RootFolder = Environment.SpecialFolder.MyComputer;
                DialogResult res = FolderBrowserDialog1.ShowDialog();
                // Cancelling the browser aborts the import. No conversion form is created.
                if (DialogResult.OK != res) {
                    return;
                }

                archiveDirectory = FolderBrowserDialog1.SelectedPath;
            }

            // The conversion form is modeless. Its reference is kept in a field while it runs.
            ConvertGGArcForm = new ConvertGGArchiveStationsForm(MForm, archiveDirectory);
            ConvertGGArcForm.Show();
            ConvertGGArcForm.BringToFront();
        }

        private void showNetworkMessagesToolStripMenuItem_Click(object sender, EventArgs e) {
            MForm.GoToWebSite("http://www.stationmap.example/Message.htm");
        }

        private void averageGraphToolStripMenuItem_Click(object sender, EventArgs e) {
            MForm.StartSendingForAverageGraph(false);
        }

        private void showHistoricalGraphForToolStripMenuItem_Click(object sender, EventArgs e) {
            if (ClosestStation == null) {
                return;
            }

            MForm.StartSendingForHourlyHistory(ClosestStation.GetStationName(), false, true);
        }

        private void radiationNetworkOptionsToolStripMenuItem_Click(object sender, EventArgs e) {
            using (ConfigMapViewForm fm = new ConfigMapViewForm(MForm)) {
                fm.ShowDialog();
                DrawToGraphBitmap();
            }
        }

        private void OptionsButton_Click(object sender, EventArgs e) {
            radiationNetworkOptionsToolStripMenuItem_Click(sender, e);
        }

        private void MainMapPictureBox_MouseDoubleClick(object sender, MouseEventArgs e) {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            // Double-clicks are ignored while a distance measurement is in progress, so the
            // measurement clicks do not zoom the map.
            if (MouseGetDistanceCount != 0) {
                return;
            }

            MouseX = e.X;
            MouseY = e.Y;
            FindLatLonForClick(MouseX, MouseY);
            if (ClickLon > 900.0 || ClickLat > 900.0) {
                return;
            }

            FindLatLonForClick(MouseX, MouseY);
            if (ClickLon > 900.0 || ClickLat > 900.0) {
                return;
            }

            // Zooms in by 30% and centers the map on the double-clicked point.
            WMap.View.Scale = WMap.View.Scale * 1.3;
            WMap.SetToLatLong(ClickLat, ClickLon, WMap.View.Scale);
            DrawToGraphBitmap();
        }

        private void MainMapPictureBox_MouseDown(object sender, MouseEventArgs e) {
            try {
                // The flag is reset on every press.
                MouseDownWasOnPIP = false;
                if (e.Button == MouseButtons.Left) {
                    // OpenPIP1 is set from the View/Add Map Inset menu selection
                    if (OpenPIP1) {
                        // The add-inset request is one-shot. It is cleared before the hit test, so
                        // a click off the globe also cancels it.
                        OpenPIP1 = false;
                        MouseX = e.X;
                        MouseY = e.Y;
                        FindLatLonForClick(MouseX, MouseY);
                        if (ClickLon > 900.0 || ClickLat > 900.0) {
                            return;
                        }

                        SetPIP1PicturePanelLocation();
                        PIP1PicturePanel.Visible = true;
                        // A new inset always opens at scale 500, centered on the clicked point.
                        WMapPIP1.View.Scale = 500.0;
                        WMapPIP1.SetToLatLong(ClickLat, ClickLon, WMapPIP1.View.Scale);
                        DrawToPIPBitmap();
                        return;
                    }

                    MouseX = e.X;
                    MouseY = e.Y;
                    // First measurement click: the point is stored and the step advances to 2. A
                    // miss ends the measurement and restores the cursor.
                    if (MouseGetDistanceCount == 1) {
                        FindLatLonForClick(MouseX, MouseY);
                        if (ClickLon > 900.0 || ClickLat > 900.0) {
                            MouseGetDistanceCount = 0;
                            PicturePanel.Cursor = Cursors.Default;
                            return;
                        }

                        MeasureLat1 = ClickLat;
                        MeasureLon1 = ClickLon;
                        MouseGetDistanceCount++;
                        return;
                    }

                    if (MouseGetDistanceCount == 2) {
                        // Second measurement click: the mode is reset before the hit test, so even
                        // a missed click ends the measurement.
                        MouseGetDistanceCount = 0;
                        PicturePanel.Cursor = Cursors.Default;
                        FindLatLonForClick(MouseX, MouseY);
                        if (ClickLon > 900.0 || ClickLat > 900.0) {
                            return;
                        }

                        MeasureLat2 = ClickLat;
                        MeasureLon2 = ClickLon;
                        double d = GetMapDistance();
                        // A negative distance means no result, and nothing is shown.
                        if (d < 0.0) {
                            return;
                        }

                        if (MForm.GlobalProps.GetDistanceIsMetric()) {
                            // The distance is in meters. For example, 16093.44 shows as 16.1
                            // kilometers or 10.0 miles.
                            double kms = d / 1000.0;
                            string s = "The distance between the two clicked-on points is approximately " + kms.ToString("N1") + " kilometers.";
                            MessageBox.Show(s, "GeigerGraph", MessageBoxButtons.OK);
                        }
                        else {
                            double miles = d / 1609.344;
                            string s = "The distance between the two clicked-on points is approximately " + miles.ToString("N1") + " miles.";
                            MessageBox.Show(s, "GeigerGraph", MessageBoxButtons.OK);
                        }
                        return;
                    }
                }
                else {
                    // Any non-left press sets the not-dragging marker, so a later move starts a
                    // fresh drag.
                    MouseX = -1;
                }

                if (e.Button == MouseButtons.Right) {
                    // show the map's pop-up menu
                    Size isz = PicturePanel.Size;
                    // Finding the clicked coordinate takes two passes. The first uses the view
                    // center as the reference point. The second refines that estimate using the
                    // first result as the reference.
                    FindPix.SetupView(-WMap.View.SpinLong, WMap.View.SpinLat, WMap.View.Scale);
                    ClickLon = FindPix.FindLongitude(isz.Height, isz.Width, e.X, e.Y,
                      -WMap.View.SpinLong, WMap.View.SpinLat);
                    ClickLat = FindPix.FindLatitude(isz.Height, isz.Width, e.X, e.Y,
                     -WMap.View.SpinLong, WMap.View.SpinLat);
                    ClickLon = FindPix.FindLongitude(isz.Height, isz.Width, e.X, e.Y,
                      ClickLon, ClickLat);
                    ClickLat = FindPix.FindLatitude(isz.Height, isz.Width, e.X, e.Y,
                     ClickLon, ClickLat);
                    // Off the globe, only the "not found" item is shown. Every location-based item
                    // is hidden.
                    if (ClickLon > 900.0 || ClickLat > 900.0) {
                        coordinatesNotFoundToolStripMenuItem.Visible = true;
                        goToClickedPointToolStripMenuItem.Visible = false;
                        GoToNearestCityToolStripMenuItem.Visible = false;
                        goToNearestUSCountySeatToolStripMenuItem.Visible = false;
                        ShowNearestMonitoringStationToolStripMenuItem.Visible = false;
                        goToNearestUSLakeToolStripMenuItem.Visible = false;
                        goToNearestNuclearSiteToolStripMenuItem.Visible = false;
                        MapContextMenuStrip.Show(PicturePanel, e.X, e.Y);
                        return;
                    }

                    coordinatesNotFoundToolStripMenuItem.Visible = false;
                    string s = "";
                    s = "Go to clicked point: " + ClickLon.ToString("N3") + "/ " + ClickLat.ToString("N3");
                    goToClickedPointToolStripMenuItem.Text = s;
                    goToClickedPointToolStripMenuItem.Visible = true;

                    // Nuclear Power Plants
                    ClosestNuclear = MForm.MapData.AllNuclear.FindNearest(ClickLat, ClickLon);
                    // An empty name means no nuclear site was found, and the item is hidden. The
                    // suffix is added only for entries described as power plants.
                    if (ClosestNuclear.Name.Length > 0) {
                        s = ClosestNuclear.Name;
                        if (ClosestNuclear.Description == "Nuclear Power Plant") {
                            s += " Nuclear Power Plant";
                        }
                        goToNearestNuclearSiteToolStripMenuItem.Text = "Go to nearest Nuclear site - " + s;
                        goToNearestNuclearSiteToolStripMenuItem.Visible = true;
                    }
                    else {
                        goToNearestNuclearSiteToolStripMenuItem.Visible = false;
                    }

                    // Cities
                    ClosestCity = MForm.MapData.AllCities.FindNearestCity(ClickLat, ClickLon, false);
                    if (ClosestCity.Name.Length > 0) {
                        GoToNearestCityToolStripMenuItem.Text = "Go to nearest City - " + ClosestCity.Name + ", " + ClosestCity.State;
                        GoToNearestCityToolStripMenuItem.Visible = true;
                    }
                    else {
                        GoToNearestCityToolStripMenuItem.Visible = false;
                    }

                    // County Seats
                    ClosestCitySeat = MForm.MapData.AllCities.FindNearestCity(ClickLat, ClickLon, true);
                    if (ClosestCitySeat.Name.Length > 0) {
                        goToNearestUSCountySeatToolStripMenuItem.Text = "Go to nearest US County Seat - " + ClosestCitySeat.Name + ", " + ClosestCitySeat.County + ", " + ClosestCitySeat.State;
                        goToNearestUSCountySeatToolStripMenuItem.Visible = true;
                    }
                    else {
                        goToNearestUSCountySeatToolStripMenuItem.Visible = false;
                    }

                    // Lakes
                    LakeRec r;
                    LakeRec r2;
                    double dist1, dist2, dist3, dist4;
                    double dist5, dist6;
                    // Finds the nearest lake and the nearest bay. For each, the click is compared
                    // with both corners of its bounding box, in plain degree units.
                    r = MForm.MapData.Lakes1.GetRoughNearestLake(ClickLat, ClickLon);
                    r2 = MForm.MapData.BaysLakes.GetRoughNearestBay(ClickLat, ClickLon);
                    try {
                        dist1 = Math.Sqrt((ClickLat - r.MinLat) * (ClickLat - r.MinLat) + (ClickLon - r.MinLong) * (ClickLon - r.MinLong));
                    }
                    catch (Exception) {
                        // If a distance cannot be computed, it falls back to a very large value,
                        // so the other candidate wins.
                        dist1 = 2000000000;
                    }
                    try {
                        dist2 = Math.Sqrt((ClickLat - r.MaxLat) * (ClickLat - r.MaxLat) + (ClickLon - r.MaxLong) * (ClickLon - r.MaxLong));
                    }
                    catch (Exception) {
                        dist2 = 2000000000;
                    }
                    try {
                        dist3 = Math.Sqrt((ClickLat - r2.MinLat) * (ClickLat - r2.MinLat) + (ClickLon - r2.MinLong) * (ClickLon - r2.MinLong));
                    }
                    catch (Exception) {
                        dist3 = 2000000000;
                    }
                    try {
                        dist4 = Math.Sqrt((ClickLat - r2.MaxLat) * (ClickLat - r2.MaxLat) + (ClickLon - r2.MaxLong) * (ClickLon - r2.MaxLong));
                    }
                    catch (Exception) {
                        dist4 = 2000000000;
                    }

                    dist5 = dist1;
                    if (dist5 > dist2) {
                        dist5 = dist2;
                    }

                    dist6 = dist3;
                    if (dist6 > dist4) {
                        dist6 = dist4;
                    }

                    ClosestBayLake = r2;
                    // The lake is chosen only when strictly nearer than the bay. A tie goes to the
                    // bay.
                    if (dist5 < dist6) {
                        ClosestBayLake = r;
                    }

                    // Unnamed water bodies get a placeholder name, so the menu item never ends in
                    // an empty name.
                    if (ClosestBayLake.Name.Length < 1) {
                        ClosestBayLake.Name = "No Name";
                    }

                    goToNearestUSLakeToolStripMenuItem.Text = "Go to nearest US Lake - " + ClosestBayLake.Name;
                    goToNearestUSLakeToolStripMenuItem.Visible = true;
                    // monitoring station
                    ClosestStation = MForm.Stations.GetClosest(ClickLat, ClickLon);
                    // With no station found, both station items are hidden. The historical-graph
                    // handler also returns early while ClosestStation is null.
                    if (ClosestStation == null) {
                        showHistoricalGraphForToolStripMenuItem.Visible = false;
                        ShowNearestMonitoringStationToolStripMenuItem.Visible = false;
                    }
                    else {
                        ShowNearestMonitoringStationToolStripMenuItem.Visible = true;
                        ShowNearestMonitoringStationToolStripMenuItem.Text = "Show nearest Monitoring Station - " + ClosestStation.GetStationName();
                        showHistoricalGraphForToolStripMenuItem.Visible = true;
                        showHistoricalGraphForToolStripMenuItem.Text = "Show Historical Graph for: " + ClosestStation.GetStationName();
                    }

                    MapContextMenuStrip.Show(PicturePanel, e.X, e.Y);
                    return;
                }
            }
            catch (Exception ex) {
                // Any failure while building the menu or measuring is reported in a message box
                // instead of being thrown from the event.
                MessageBox.Show("Error in MainMapPictureBox_MouseDown():\r\n" + ex.Message, "GeigerGraph",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void MainMapPictureBox_MouseMove(object sender, MouseEventArgs e) {
            // Moving without the left button held ends any drag.
            if (e.Button != MouseButtons.Left) {
                MouseX = -1;
                return;
            }
            // The first move of a drag only records the anchor. The map does not move yet.
            if (MouseX < 0) {
                // recently not dragging map
                MouseX = e.X;
                MouseY = e.Y;
                return;
            }
            // Moves of under 4 px on both axes are ignored. This filters out small jitter during a
            // click.
            if (Math.Abs(MouseX - e.X) < 4 && Math.Abs(MouseY - e.Y) < 4) {
                // movement too small
                return;
            }

            // Map is being dragged
            Size isz = PicturePanel.Size;
            // The new map center is the panel center shifted opposite to the pointer, so the map
            // follows the pointer. For example, on an 800 px panel, a move from 400 to 420 gives
            // newX = 400 + (400 - 420) = 380.
            int newX = (isz.Width >> 1) + (MouseX - e.X);
            int newY = (isz.Height >> 1) + (MouseY - e.Y);
            // Uses the same two-pass coordinate lookup as the right-click menu.
            FindPix.SetupView(-WMap.View.SpinLong, WMap.View.SpinLat, WMap.View.Scale);
            ClickLon = FindPix.FindLongitude(isz.Height, isz.Width, newX, newY,
             -WMap.View.SpinLong, WMap.View.SpinLat);
            ClickLat = FindPix.FindLatitude(isz.Height, isz.Width, newX, newY,
             -WMap.View.SpinLong, WMap.View.SpinLat);
            ClickLon = FindPix.FindLongitude(isz.Height, isz.Width, newX, newY,
             ClickLon, ClickLat);
            ClickLat = FindPix.FindLatitude(isz.Height, isz.Width, newX, newY,
             ClickLon, ClickLat);
            // If the new center falls off the globe, the drag ends and the map is left as it was.
            if (ClickLon > 900.0 || ClickLat > 900.0) {
                MouseX = -1;
                return;
            }

            // The anchor moves to the current point, so each move pans by the step since the
            // previous move.
            MouseX = e.X;
            MouseY = e.Y;
            // A manual drag cancels centering on a station.
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            WMap.SetToLatLong(ClickLat, ClickLon, WMap.View.Scale);
            DrawToGraphBitmap();
        }

        private void openGPSToolStripMenuItem_Click(object sender, EventArgs e) {
            OpenGPSButton_Click(sender, e);
        }

        private void CenterMapOnStation() {
            // Make sure that we are handling the main map
            if (KeyName != "MainMap") {
                return;
            }

            // Get the station that we are supposed to center on, if any
            CysaNiaStation rec = MForm.GetCenteredStation();
            if (rec == null) {
                return;
            }

            // Make sure it is not stale
            ECTime et = new ECTime();
            // A station whose last transaction is more than 65 seconds old is treated as stale,
            // and the map is not moved.
            et.SetToNow();
            et.AddSeconds(-65);
            long t = et.GetTicks();
            if (t > rec.GetLastTransactTimeTicks()) {
                return;
            }
            double lat = rec.GetLatitude();
            // Out-of-range coordinates are skipped, so the map is only centered on a valid
            // position, at scale 5000.
            if (Math.Abs(lat) > 90.0) {
                return;
            }

            double lon = rec.GetLongitude();
            if (Math.Abs(lon) > 180.0) {
                return;
            }
            WMap.SetToLatLong(lat, lon, 5000.0);
        }

        private void dontCenterOnRemoteStationToolStripMenuItem_Click(object sender, EventArgs e) {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
        }

        private void showSecondMapToolStripMenuItem_Click(object sender, EventArgs e) {
            MForm.ShowSecondMap();
        }

        private void webQuickLinksToolStripMenuItem_Click(object sender, EventArgs e) {
            QuickLinksButton_Click(sender, e);
        }

        private void showHistoricalSpreadsheetForToolStripMenuItem_Click(object sender, EventArgs e) {
            if (ClosestStation == null) {
                return;
            }

            ClosestStation.GetAndShowHistorySpreadSheetForm();

        }

        private void alertLogToolStripMenuItem_Click(object sender, EventArgs e) {
            MForm.ShowAlertLogScreen(false);
        }

        private void equalizeReadingsToolStripMenuItem_Click(object sender, EventArgs e) {
            EqualizeButton_Click(sender, e);
        }

        private void importGG5AllStationHistoriyFilesToolStripMenuItem_Click(object sender, EventArgs e) {
            // This form and the search form are opened modeless, with no reference kept in this
            // class.
            ConvertAllStationsFilesForm fm = new ConvertAllStationsFilesForm(MForm);
            fm.Show();
        }

        private void searchForImportFilesToolStripMenuItem_Click(object sender, EventArgs e) {
            SearchFilesForm fm = new SearchFilesForm();
            fm.Show();
        }

        private void optionsStatusToolStripMenuItem_Click(object sender, EventArgs e) {
            // Keeps one status form. It is created again if it is null or has been closed.
            if (OptionsStatForm == null) {
                OptionsStatForm = new OptionsStatusForm(MForm);
            }
            if (OptionsStatForm.IsDisposed) {
                OptionsStatForm = new OptionsStatusForm(MForm);
            }

            OptionsStatForm.Show();
            OptionsStatForm.ShowAllStatus();
            // A minimized form is restored so that BringToFront makes it visible.
            if (OptionsStatForm.WindowState == FormWindowState.Minimized) {
                OptionsStatForm.WindowState = FormWindowState.Normal;
            }

            OptionsStatForm.BringToFront();
        }

        private void AHelpButton_Click(object sender, EventArgs e) {
            string s = "This GPS feature will allow you to connect a GPS device to your computer and send position data to the program in order to precisely locate your Monitoring Station on the Radiation Map.\r\n\r\nIn addition, it can turn your Monitoring Station into a mobile detection station whereby your Station Circle moves across the Map with a directional arrow and optional GPS trail, while other members of the Radiation Network can track your progress on their Map, provided your Station is connected to the Internet while on the move.\r\n\r\nWhen ready, make sure that your GPS device is on, configured to transmit \"NMEA\" data, receiving Satellite data, and plugged into the computer. Then choose the Enable GPS button, and in a few seconds, look for Position, Speed and Directional data. If the program does not detect the GPS, choose the Troubleshoot GPS menu item for additional Help, and to review and save Status and Data files.";
            MessageBox.Show(s, "GeigerGraph", MessageBoxButtons.OK);
        }

        private void AverageGraphButton_Click(object sender, EventArgs e) {
            averageGraphToolStripMenuItem_Click(sender, e);
        }

        protected override void Dispose(bool disposing) {
            // Follows the Windows Forms pattern: designer components are disposed only on an
            // explicit dispose, and the base form always disposes.
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }

}
