/*
 * Handles the map window's toolbar buttons and menu items, the GPS status panel, and mouse input
 * on the picture-in-picture (PIP) map. Many menu items forward to a toolbar handler so both paths
 * share one behavior. Most handlers that change the view finish with DrawToGraphBitmap to redraw
 * the main map. Several navigation handlers first call ClearMapCentering, because
 * GPSStatusTimer_Tick recenters the main map on the GPS fix about once a second while
 * CenterMapOnGPS is set, which would undo the jump. The streets and nuclear-names toggles are
 * saved to the map record found by KeyName, while the GPS trail toggle is stored in the global
 * properties. The PIP mouse handlers share MouseX/MouseY as a drag anchor, where MouseX of -1
 * means no anchor.
 */
#region Using directives
using System;
using System.Net.Mail;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
#endregion

namespace TelvoTor
{
    public partial class MapForm : Form
    {
        private void GoToCountryButton_Click(object sender, EventArgs e)
        {
            // Turn off GPS following first; otherwise the next GPS tick could pull the map back to
            // the fix.
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            using (GoToACountryForm Frm = new GoToACountryForm(MForm))
            {
                // Cancel leaves the view unchanged; any other result goes on to look up the picked
                // name.
                if (DialogResult.Cancel == Frm.ShowDialog()) return;
                string CtryName = Frm.GetPickedName();
                CountryNameRec CtryRec = MapData.AllCountries.CNames.GetNameRecByName(CtryName);
                // An empty Name on the returned record is treated as "country not found", and the
                // view is left as it is.
                if (CtryRec.Name == "") return;
                // The zoom is the country's own Scale times 75 (50 × 1.5); for example, a Scale of
                // 4 gives 300.
                WMap.SetToLatLong(CtryRec.Latitude, CtryRec.Longitude, (CtryRec.Scale * 50f) * (1.5));
                DrawToGraphBitmap();
            }
        }

        private void configureMapViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void closeAllGraphsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MForm.Stations.FreeAllGraphsAndSSheets();
        }

        private void disallowedStationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (DisallowedStationsForm Frm = new DisallowedStationsForm(MForm))
            {
                Frm.ShowDialog();
                // Redraws after the dialog closes whatever its result, so changes made in the
                // dialog show on the map.
                DrawToGraphBitmap();
            }
        }

        /// <summary>
        /// Draws the the main viewing window and the PIP map.
        /// </summary>
        internal void InvalidateAllMaps()
        {
            // The PIP map is drawn before the main map.
            DrawToPIPBitmap();
            DrawToGraphBitmap();
        }

        private void uSAMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // These menu handlers pass their sender and args to the matching toolbar handler, so
            // the menu and the button behave the same.
            ZoomUSAButton_Click(sender, e);
        }

        private void anyUSStateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GoToStateButton_Click(sender, e);
        }

        private void alaskaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GoToAlaskaButton_Click(sender, e);
        }

        private void hawaiiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GoToHawaiiButton_Click(sender, e);
        }

        private void anyContinentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GoToContinentButton_Click(sender, e);
        }

        private void anyCountryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GoToCountryButton_Click(sender, e);
        }

        private void yourMonitoringStationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GoToStationButton_Click(sender, e);
        }

        private void uSCountiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
        
            ClearMapCentering();
            MForm.SetCenteredStation(null);

            // The county layer is switched on before the search opens. Update makes the form paint
            // any pending invalidated areas right away, so the screen is current before the modal
            // dialog appears.
            if (ShowCounties == false)
            {
                this.Update();
                SetCountiesToShow();
            }

            using (CountySearchForm Frm = new CountySearchForm(MForm))
            {
                Frm.ShowDialog();
                CityRec ShowCity = Frm.GetShowCityRec();
                // The null check must come before the Length check below, or a null County would
                // throw there.
                if (ShowCity.County == null) return;
                if (ShowCity.County.Length == 0) return;
                // The jump happens only when the dialog reports a valid search, even if a city
                // record came back.
                if (!Frm.GetClosedWithValidSearch()) return;
                // County results always use a fixed scale of 1000, whatever the current zoom.
                WMap.SetToLatLong(ShowCity.Latitude, ShowCity.Longitude, 1000);
                // Marks the found county, by county and state, so the redraw below can show it
                // specially.
                MapData.County.SetCountySpecial(ShowCity.County, ShowCity.State);

                DrawToGraphBitmap();
            }
        }

        private void clearSearchesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MapData.ClearSearches();
            DrawToGraphBitmap();
        }

        private void ClearSearchesButton_Click(object sender, EventArgs e)
        {
            clearSearchesToolStripMenuItem_Click(sender, e);
        }

        private void QuickLinksButton_Click(object sender, EventArgs e)
        {
            using (WebQuickLinksForm Frm = new WebQuickLinksForm(MForm))
            {
                Frm.ShowDialog();
            }
        }

        private void DisableSendCPMButton_Click(object sender, EventArgs e)
        {
            // Toggles the temporary send flag. The tooltip and menu text always name the action
            // the next click will take, so after a pause they read "Enable".
            if (MForm.GetTempEnableSend())
            {
                MForm.SetTempEnableSend(false);
                MainToolTip.SetToolTip(DisableSendCPMButton, "Enable Send CPM Data");
                pauseSendCPMDataToolStripMenuItem.Text = "Enable &Send CPM Data";
                string tStr = "Sending CPM data has been temporarily disabled.";
                MessageBox.Show(tStr, "GeigerGraph", MessageBoxButtons.OK);
            }
            else
            {
                MForm.SetTempEnableSend(true);
                MainToolTip.SetToolTip(DisableSendCPMButton, "Pause Send CPM Data");
                pauseSendCPMDataToolStripMenuItem.Text = "Pause &Send CPM Data";
                string tStr = "Sending CPM data has been enabled.";
                MessageBox.Show(tStr, "GeigerGraph", MessageBoxButtons.OK);
            }
        }

        private void pauseSendCPMDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DisableSendCPMButton_Click(sender, e);
        }

        private void PicturePanel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        private void EqualizeButton_Click(object sender, EventArgs e)
        {
            // Flip the flag, then swap the two buttons so that only the one matching the new state
            // is visible. The menu text names the opposite action.
            UseEqualization = !UseEqualization;
            if (UseEqualization)
            {
                equalizeReadingsToolStripMenuItem.Text = "Don't &Equalize Readings";
                EqualizeButton.Visible = false;
                NotEqualizedButton.Visible = true;
            }
            else
            {
                equalizeReadingsToolStripMenuItem.Text = "&Equalize Readings";
                EqualizeButton.Visible = true;
                NotEqualizedButton.Visible = false;
            }
            DrawToGraphBitmap();
        }

        private void HideGPSPanelButton_Click(object sender, EventArgs e)
        {
            GPSPanel.Visible = false;
        }

        private void OpenGPSButton_Click(object sender, EventArgs e)
        {
            // The panel is moved to the bottom-right corner before it is shown, so it appears
            // there even if the picture panel has been resized.
            SetGPSPanelLocation();
            GPSPanel.Visible = true;
            MForm.StartGPS(false);
            // The status panel refreshes once per second. The tick stops the timer itself when the
            // GPS reader form goes away.
            GPSStatusTimer.Interval = 1000;
            GPSStatusTimer.Start();
        }

        private void GPSStatusTimer_Tick(object sender, EventArgs e)
        {
            // With no reader form, or a disposed one, the timer stops and hides the panel. This
            // keeps the timer from running on with nothing to read.
            if (MForm.GPSReadForm == null)
            {
                GPSStatusTimer.Stop();
                GPSPanel.Visible = false;
                return;
            }
            if ((MForm.GPSReadForm).IsDisposed)
            {
                GPSStatusTimer.Stop();
                GPSPanel.Visible = false;
                return;
            }
            GPSStatusValLabel.Text = MForm.GPSReadForm.GetGPSStatus();

            double CurrLat = MForm.GPSReadForm.GetLatitude();
            double CurrLon = MForm.GPSReadForm.GetLongitude();
            // A latitude above 90 cannot be a real position, so both coordinates are shown as
            // "n/a".
            if (CurrLat > 90.0)
            {
                GPSLongitudeValLabel.Text = "n/a";
                GPSLatitudeValLabel.Text = "n/a";
            }
            else
            {
                // Decimal mode shows four decimals, for example -122.4194. Otherwise the Utility
                // helpers format the value as degrees, minutes and seconds.
                if (MForm.GlobalProps.GetLatLongIsDecimal())
                {
                    GPSLongitudeValLabel.Text = CurrLon.ToString("N4");
                    GPSLatitudeValLabel.Text = CurrLat.ToString("N4");
                }
                else
                {
                    GPSLongitudeValLabel.Text = Utility.ShowLongitudeInDegreeMinSec(CurrLon);
                    GPSLatitudeValLabel.Text = Utility.ShowLatitudeInDegreeMinSec(CurrLat);
                }
            }

            double AltNow = MForm.GPSReadForm.GetAltitude();
            // Rounded to whole meters first. The imperial branch converts the unrounded value and
            // rounds again.
            int AltInt = (int)(Math.Round(AltNow));
            // Altitudes below -10000 are shown as "n/a" rather than as a number.
            if (AltNow < -10000.0)
            {
                GPSAltitudeValLabel.Text = "n/a";
            }
            else
            {
                if (MForm.GlobalProps.GetDistanceIsMetric())
                {
                    GPSAltitudeValLabel.Text = AltInt.ToString("N0") + " meters";
                }
                else
                {
                    // Meters to feet: for example, 100 m becomes 328.08 and shows as "328 feet".
                    AltNow = AltNow * 3.280839895013123;
                    AltInt = (int)(Math.Round(AltNow));
                    GPSAltitudeValLabel.Text = AltInt.ToString("N0") + " feet";
                }
            }

            double CurrSpeed = MForm.GPSReadForm.GetGroundSpeed();
            // Speeds below 1.9 show "n/a"; the value is first compared in the reader's kph.
            if (CurrSpeed < 1.9)
            {
                GPSSpeedValLabel.Text = "n/a";
            }
            else
            {
                if (!MForm.GlobalProps.GetDistanceIsMetric())
                {
                    // kph to mph: for example, 100 kph becomes 62.1 mph. CurrSpeed keeps the mph
                    // value, so the bearing check below compares mph in imperial mode.
                    CurrSpeed = CurrSpeed * 0.621371192237334;
                    GPSSpeedValLabel.Text = CurrSpeed.ToString("N1") + " mph";
                }
                else
                {
                    GPSSpeedValLabel.Text = CurrSpeed.ToString("N1") + " kph";
                }
            }

            // Bearing and direction text show only while moving at or above the 1.9 threshold,
            // using the CurrSpeed left by the block above.
            if (CurrSpeed < 1.9)
            {
                GPSBearingValLabel.Text = "n/a";
                GPSDirectionValLabel.Text = "n/a";
            }
            else
            {
                // Rounded to whole degrees for display; for example, 181.6 shows as "182 deg.".
                int DirectionInt = (int)(Math.Round(MForm.GPSReadForm.GetDirectionAngle()));
                GPSBearingValLabel.Text = DirectionInt.ToString("N0") + " deg.";
                GPSDirectionValLabel.Text = MForm.GPSReadForm.GetDirectionText();
            }

            // Follows the GPS only when following is on, the last RMC sentence was valid, and it
            // arrived under 2 seconds ago. This keeps the map from jumping to an old or bad fix.
            // The current scale is kept, so only the center moves.
            if (CenterMapOnGPS && MForm.GPSReadForm.GetLastGPRMCWasValid() && MForm.GPSReadForm.GetLastGPRMCSecondsToNow()<2.0)
            {
                var sc = WMap.View.Scale;
                WMap.SetToLatLong(CurrLat, CurrLon, sc);
                DrawToGraphBitmap();
            }
        }

        private void SetPIP1ButtonLocations()
        {
            // Right-aligns the three PIP buttons in 28-pixel steps, keeping the Hide button's Y
            // for all three. With a panel 300 wide, Hide goes to X 272, Zoom Out to 244 and Zoom
            // In to 216.
            var Sz = PIP1TopPanel.Size;
            var Pt = PIP1HideButton.Location;
            Pt.X = Sz.Width - 28;
            PIP1HideButton.Location = Pt;
            Pt.X = Pt.X - 28;
            PIP1ZoomOutButton.Location = Pt;
            Pt.X = Pt.X - 28;
            PIP1ZoomInButton.Location = Pt;
        }

        private void SetPIP1PicturePanelLocation()
        {
            var LocalSz = PIP1PicturePanel.Size;
            var LocalPt = PIP1PicturePanel.Location;
            var PicSz= PicturePanel.Size;
            // PIP1PanelLocationVal picks a corner with a 1-pixel margin: 0 bottom-left, 1
            // top-left, 2 top-right, 3 bottom-right. Any other value keeps the current location.
            if (PIP1PanelLocationVal == 0)
            {
                LocalPt.X = 1;
                LocalPt.Y = PicSz.Height - LocalSz.Height - 1;
            }
            if (PIP1PanelLocationVal == 1)
            {
                LocalPt.X = 1;
                LocalPt.Y = 1;
            }
            if (PIP1PanelLocationVal == 2)
            {
                LocalPt.X = PicSz.Width - LocalSz.Width - 1;
                LocalPt.Y = 1;
            }
            if (PIP1PanelLocationVal == 3)
            {
                LocalPt.X = PicSz.Width - LocalSz.Width - 1;
                LocalPt.Y = PicSz.Height - LocalSz.Height - 1;
            }
            PIP1PicturePanel.Location = LocalPt;

            // The buttons are laid out again each time the PIP panel is placed.
            SetPIP1ButtonLocations();
        }

        private void SetGPSPanelLocation()
        {
            var LocalSz = GPSPanel.Size;
            var LocalPt = GPSPanel.Location;
            var PicSz = PicturePanel.Size;
            // Sits flush with the bottom-right corner of the picture panel, with no margin, using
            // the panel's current size.
            LocalPt.X = PicSz.Width - LocalSz.Width;
            LocalPt.Y = PicSz.Height - LocalSz.Height;
            GPSPanel.Location = LocalPt;
        }

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string WebAddress = "http://www.radmaps.example/MapHelpNarrative.htm";
            MForm.GoToWebSite(WebAddress);
        }

        private void CenterMapButton_Click(object sender, EventArgs e)
        {
            // Clears any centered station whichever way the GPS-follow toggle goes. The two
            // buttons are swapped so the visible one shows the current state.
            MForm.SetCenteredStation(null);
            if (CenterMapOnGPS)
            {
                CenterMapOnGPS = false;
                CenterMapNoButton.Visible = false;
                CenterMapButton.Visible = true;
            }
            else
            {
                CenterMapOnGPS = true;
                CenterMapNoButton.Visible = true;
                CenterMapButton.Visible = false;
            }
            DrawToGraphBitmap();
        }

        /// <summary>
        /// Forces GPS following off and shows the default button. Navigation handlers call it so a
        /// later GPS tick cannot override their jump.
        /// </summary>
        internal void ClearMapCentering()
        {
            CenterMapOnGPS = false;
            CenterMapNoButton.Visible = false;
            CenterMapButton.Visible = true;
        }

        private void ShowGPSTrailButton_Click(object sender, EventArgs e)
        {
            // The trail setting lives in the global properties rather than in this map's record,
            // and the redraw below reflects it.
            if (MForm.GlobalProps.GetShowGPSTrail())
            {
                ShowGPSTrailButton.Visible = true;
                ShowGPSTrailNoButton.Visible = false;
                MForm.GlobalProps.SetShowGPSTrail(false);
            }
            else
            {
                ShowGPSTrailButton.Visible = false;
                ShowGPSTrailNoButton.Visible = true;
                MForm.GlobalProps.SetShowGPSTrail(true);
            }
            DrawToGraphBitmap();
        }

        private void troubleshootGPSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same start call as opening the GPS panel, but with true, and without showing the
            // panel or starting the status timer.
            MForm.StartGPS(true);
        }

        private void GPSSimulateButton_Click(object sender, EventArgs e)
        {
            // Works only while a live GPS reader form exists. A second click while simulating
            // stops the simulation and resets the tooltip.
            if (MForm.GPSReadForm == null) return;
            if (MForm.GPSReadForm.IsDisposed) return;
            if (MForm.GPSReadForm.GetIsSimulating())
            {
                MForm.GPSReadForm.StopSimulation();
                MainToolTip.SetToolTip(GPSSimulateButton, "Start GPS Simulation");
                return;
            }

            // The 60 is replaced by whatever the dialog returns, because GetSpeedSelected is read
            // after every ShowDialog.
            double Speed = 60.0; // 60 mph default
            using (GPSSimConfigForm Frm = new GPSSimConfigForm(MForm))
            {
                Frm.ShowDialog();
                Speed = Frm.GetSpeedSelected();
            }
            // mph to kph before starting; for example, 60 mph becomes 96.56 kph.
            Speed = Speed * 1.609344; //kph
            MForm.GPSReadForm.StartSimulation(Speed);
            MainToolTip.SetToolTip(GPSSimulateButton, "Stop GPS Simulation");
        }

        private void FirstMinTimer_Tick(object sender, EventArgs e)
        {
            // A one-shot redraw chain. When the interval is 7000 ms or less, the map is redrawn
            // and the timer restarts once at 20000 ms. On that next tick the interval is above
            // 7000, so the timer stays stopped.
            FirstMinTimer.Stop();
            DrawToGraphBitmap();
            // Forces the redraw to paint now instead of waiting for the next paint cycle.
            this.Update();
            if (FirstMinTimer.Interval > 7000)
            {
                return;
            }
            FirstMinTimer.Interval = 20000;
            FirstMinTimer.Start();
        }

        private void PIP1HideButton_Click(object sender, EventArgs e)
        {
            PIP1PicturePanel.Visible = false;
        }

        private void PIPButton_Click(object sender, EventArgs e)
        {
            // Only sets OpenPIP1 and tells the user to click the area's center; the PIP view is
            // not changed here.
            OpenPIP1 = true;
            string tStr = "To show a sub-Map of a localized area, click on the center of it.";
            MessageBox.Show(tStr, "GeigerGraph", MessageBoxButtons.OK);
        }

        private void GPSShutDownButton_Click(object sender, EventArgs e)
        {
            // Frees the GPS, hides the status panel and redraws the main map.
            MForm.CloseAndFreeGPS();
            GPSPanel.Visible = false;
            DrawToGraphBitmap();
        }

        private void ViewGraphsButton_Click(object sender, EventArgs e)
        {
            MForm.ShowTrendGraphs();
        }

        private void trendingGraphsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ViewGraphsButton_Click(sender, e);
        }

        private void troubleshootNetworkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MForm.ShowNetworkTroubleshoot();
        }

        internal void UpdateMapMenus()
        {
            // For each of the ten slots, a title shorter than 2 characters or equal to the default
            // "Map n" gives a plain label. Otherwise the title is appended; for example, "Home"
            // becomes "Map &1 - Home". The & marks the keyboard access letter.
            string Ttl = MForm.MapRecs.GetTitleByKeyName("Map1");
            if (Ttl.Length < 2 || Ttl == "Map 1")
            {
                viewMap1ToolStripMenuItem.Text = "Map &1";
            }
            else
            {
                viewMap1ToolStripMenuItem.Text = "Map &1 - " + Ttl;
            }
            Ttl = MForm.MapRecs.GetTitleByKeyName("Map2");
            if (Ttl.Length < 2 || Ttl == "Map 2")
            {
                viewMap2ToolStripMenuItem.Text = "Map &2";
            }
            else
            {
                viewMap2ToolStripMenuItem.Text = "Map &2 - " + Ttl;
            }
            Ttl = MForm.MapRecs.GetTitleByKeyName("Map3");
            if (Ttl.Length < 2 || Ttl == "Map 3")
            {
                viewMap3ToolStripMenuItem.Text = "Map &3";
            }
            else
            {
                viewMap3ToolStripMenuItem.Text = "Map &3 - " + Ttl;
            }
            Ttl = MForm.MapRecs.GetTitleByKeyName("Map4");
            if (Ttl.Length < 2 || Ttl == "Map 4")
            {
                viewMap4ToolStripMenuItem.Text = "Map &4";
            }
            else
            {
                viewMap4ToolStripMenuItem.Text = "Map &4 - " + Ttl;
            }
            Ttl = MForm.MapRecs.GetTitleByKeyName("Map5");
            if (Ttl.Length < 2 || Ttl == "Map 5")
            {
                viewMap5ToolStripMenuItem.Text = "Map &5";
            }
            else
            {
                viewMap5ToolStripMenuItem.Text = "Map &5 - " + Ttl;
            }
            Ttl = MForm.MapRecs.GetTitleByKeyName("Map6");
            if (Ttl.Length < 2 || Ttl == "Map 6")
            {
                viewMap6ToolStripMenuItem.Text = "Map &6";
            }
            else
            {
                viewMap6ToolStripMenuItem.Text = "Map &6 - " + Ttl;
            }
            Ttl = MForm.MapRecs.GetTitleByKeyName("Map7");
            if (Ttl.Length < 2 || Ttl == "Map 7")
            {
                viewMap7ToolStripMenuItem.Text = "Map &7";
            }
            else
            {
                viewMap7ToolStripMenuItem.Text = "Map &7 - " + Ttl;
            }
            Ttl = MForm.MapRecs.GetTitleByKeyName("Map8");
            if (Ttl.Length < 2 || Ttl == "Map 8")
            {
                viewMap8ToolStripMenuItem.Text = "Map &8";
            }
            else
            {
                viewMap8ToolStripMenuItem.Text = "Map &8 - " + Ttl;
            }
            Ttl = MForm.MapRecs.GetTitleByKeyName("Map9");
            if (Ttl.Length < 2 || Ttl == "Map 9")
            {
                viewMap9ToolStripMenuItem.Text = "Map &9";
            }
            else
            {
                viewMap9ToolStripMenuItem.Text = "Map &9 - " + Ttl;
            }
            Ttl = MForm.MapRecs.GetTitleByKeyName("Map10");
            if (Ttl.Length < 2 || Ttl == "Map 10")
            {
                // Slot 10 puts the access key on M, since "&1" would clash with slot 1's key.
                viewMap10ToolStripMenuItem.Text = "&Map 10";
            }
            else
            {
                viewMap10ToolStripMenuItem.Text = "&Map 10 - " + Ttl;
            }
        }

        private void viewMap1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each Map n item shows the map stored under the matching key name.
            MForm.MapRecs.ShowMapByKeyName("Map1");
        }

        private void viewMap2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MForm.MapRecs.ShowMapByKeyName("Map2");
        }

        private void viewMap3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MForm.MapRecs.ShowMapByKeyName("Map3");
        }

        private void viewMap4ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MForm.MapRecs.ShowMapByKeyName("Map4");
        }

        private void viewMap5ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MForm.MapRecs.ShowMapByKeyName("Map5");
        }

        private void viewMap6ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MForm.MapRecs.ShowMapByKeyName("Map6");
        }

        private void viewMap7ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MForm.MapRecs.ShowMapByKeyName("Map7");
        }

        private void viewMap8ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MForm.MapRecs.ShowMapByKeyName("Map8");
        }

        private void viewMap9ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MForm.MapRecs.ShowMapByKeyName("Map9");
        }

        private void viewMap10ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MForm.MapRecs.ShowMapByKeyName("Map10");
        }

        private void ShowStreetsButton_Click(object sender, EventArgs e)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);

            // An empty KeyName on the returned record is given this map's KeyName before saving,
            // so UpdateMapRecord stores the toggle under the current map.
            MapPropertiesRec Rec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (Rec.KeyName == "") Rec.KeyName = KeyName;
            // The form field and the saved record are flipped together. The tooltip and menu text
            // then name the next action.
            if (ShowStreets)
            {
                ShowStreets = false;
                Rec.ShowStreets = false;
                MainToolTip.SetToolTip(ShowStreetsButton, "Show Streets");
                showStreetsToolStripMenuItem.Text = "Show S&treets";
            }
            else
            {
                ShowStreets = true;
                Rec.ShowStreets = true;
                MainToolTip.SetToolTip(ShowStreetsButton, "Hide Streets");
                showStreetsToolStripMenuItem.Text = "Hide S&treets";
            }
            MForm.MapRecs.UpdateMapRecord(Rec);

            // Flags the streets data as needed before the loaded-data check below.
            MapData.SetStreetsDataNeeded();
            if (ShowStreets)
            {
                // With data already loaded, the map zooms to the streets area. ZoomToStreetsCenter
                // does its own redraw, hence the early return.
                if (MapData.AllStreets.DataIsLoaded())
                {
                    ZoomToStreetsCenter();
                    return;
                }
                string tStr = "You do not have any Streets data downloaded yet. Would you like to download it now?";
                if (DialogResult.Yes == MessageBox.Show(tStr, "GeigerGraph", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // Accepting the prompt runs the download menu's handler. Either answer ends in
                    // the redraw below.
                    downloadCityStreetsToolStripMenuItem_Click(sender, e);
                }
            }
            DrawToGraphBitmap();
        }

        private void ZoomToStreetsCenter()
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            double MinLon = MapData.AllStreets.GetMinLong();
            double MaxLon = MapData.AllStreets.GetMaxLong();
            double MinLat = MapData.AllStreets.GetMinLat();
            double MaxLat = MapData.AllStreets.GetMaxLat();
            // The center of the streets bounding box; for example, longitudes -122.5 to -122.1
            // give -122.3.
            double CenterLon = MinLon + (MaxLon - MinLon) / 2.0;
            double CenterLat = MinLat + (MaxLat - MinLat) / 2.0;
            // A box wider or taller than 2 degrees leaves the view as it is and skips the redraw.
            if (Math.Abs(MaxLon - MinLon) > 2.0) return;
            if (Math.Abs(MaxLat - MinLat) > 2.0) return;
            // The center must lie strictly inside ±180 longitude and ±90 latitude, or the view is
            // not moved, though the map is still redrawn.
            if (Math.Abs(CenterLon) < 180.0 && Math.Abs(CenterLat) < 90.0)
            {
                WMap.SetToLatLong(CenterLat, CenterLon, 10000.5f);
            }
            DrawToGraphBitmap();
        }

        private void showStreetsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowStreetsButton_Click(sender, e);
        }

        private void uSAirportsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Turns on the airport layer before searching, so the found airport is visible after
            // the jump.
            if (ShowAirports == false)
            {
                SetAirportsToShow();
            }
            using (AirportSearchForm Frm = new AirportSearchForm(MForm))
            {
                Frm.ShowDialog();
                AirportRec ShowAirportRec = Frm.GetShowAirportRec();
                // A null Name means no record was chosen; this is tested before the valid-search
                // flag and the Length check.
                if (ShowAirportRec.Name == null) return;
                if (!Frm.GetClosedWithValidSearch()) return;
                if (ShowAirportRec.Name.Length > 0)
                {
                    // The airport is marked by LocationID, not by name. The jump uses a fixed
                    // scale of 5000.
                    MapData.AllAirports.SetAirportSpecial(ShowAirportRec.LocationID);
                    WMap.SetToLatLong(ShowAirportRec.Lat, ShowAirportRec.Lon, 5000f);
                    DrawToGraphBitmap();
                }
            }
        }

        private void showNuclearNamesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern as the streets toggle: fetch this map's record, fill in a missing
            // KeyName, flip the field and the record, save, then redraw.
            MapPropertiesRec Rec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (Rec.KeyName == "") Rec.KeyName = KeyName;
            if (ShowNuclearNames)
            {
                ShowNuclearNames = false;
                Rec.ShowNuclearNames = false;
                showNuclearNamesToolStripMenuItem.Text = "Show N&uclear Names";
            }
            else
            {
                ShowNuclearNames = true;
                Rec.ShowNuclearNames = true;
                showNuclearNamesToolStripMenuItem.Text = "Hide N&uclear Names";
            }
            MForm.MapRecs.UpdateMapRecord(Rec);
            DrawToGraphBitmap();
        }
        
        private void nuclearSitesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ShowNuclear == false)
            {
                SetNuclearToShow();
            }
            // The nuclear list is sorted by name before the search dialog opens.
            MapData.AllNuclear.SortByName();
            using (NuclearSearchForm Frm = new NuclearSearchForm(MForm))
            {
                Frm.ShowDialog();
                NuclearRec ShowNuclearRec = Frm.GetShowNuclearRec();
                if (ShowNuclearRec.Name == null) return;
                if (!Frm.GetClosedWithValidSearch()) return;
                if (ShowNuclearRec.Name.Length > 0)
                {
                    // The site is marked by Name, so every entry sharing that name is matched by
                    // the same call.
                    MapData.AllNuclear.MarkSpecialByName(ShowNuclearRec.Name);
                    WMap.SetToLatLong(ShowNuclearRec.Latitude, ShowNuclearRec.Longitude, 5000f);
                    DrawToGraphBitmap();
                }
            }
        }

        private void PIP1DrawPanel_MouseDown(object sender, MouseEventArgs e)
        {
            // Set for any button. The left button stores the drag anchor, and any other button
            // clears it with -1 so MouseMove starts no pan.
            MouseDownWasOnPIP = true;
            if (e.Button == MouseButtons.Left)
            {
                MouseX = e.X;
                MouseY = e.Y;
            }
            else
            {
                MouseX = -1;
            }
            if (e.Button == MouseButtons.Right)
            {
                var PicerSz = PIP1PictureBox.Size;
                // Two passes: the first pass uses the view center as its reference point, and the
                // second reuses the first result as the reference.
                FindPix.SetupView(-WMapPIP1.View.SpinLong, WMapPIP1.View.SpinLat, WMapPIP1.View.Scale);
                ClickLon = FindPix.FindLongitude(PicerSz.Height, PicerSz.Width, e.X, e.Y, -WMapPIP1.View.SpinLong, WMapPIP1.View.SpinLat);
                ClickLat = FindPix.FindLatitude(PicerSz.Height, PicerSz.Width, e.X, e.Y, -WMapPIP1.View.SpinLong, WMapPIP1.View.SpinLat);
                ClickLon = FindPix.FindLongitude(PicerSz.Height, PicerSz.Width, e.X, e.Y, ClickLon, ClickLat);
                ClickLat = FindPix.FindLatitude(PicerSz.Height, PicerSz.Width, e.X, e.Y, ClickLon, ClickLat);
                // A coordinate above 900 is treated as "no map point under the cursor". The menu
                // then shows only the not-found item.
                if (ClickLon > 900.0 || ClickLat > 900.0)
                {
                    coordinatesNotFoundToolStripMenuItem.Visible = true;
                    goToClickedPointToolStripMenuItem.Visible = false;
                    GoToNearestCityToolStripMenuItem.Visible = false;
                    goToNearestUSCountySeatToolStripMenuItem.Visible = false;
                    ShowNearestMonitoringStationToolStripMenuItem.Visible = false;
                    goToNearestUSLakeToolStripMenuItem.Visible = false;
                    goToNearestNuclearSiteToolStripMenuItem.Visible = false;
                    MapContextMenuStrip.Show(PIP1DrawPanel, e.X, e.Y);
                    return;
                }

                coordinatesNotFoundToolStripMenuItem.Visible = false;
                string tStr = "";
                tStr = "Go to clicked point: " + ClickLon.ToString("N3") + "/ " + ClickLat.ToString("N3");
                goToClickedPointToolStripMenuItem.Text = tStr;
                goToClickedPointToolStripMenuItem.Visible = true;

                ClosestNuclear = MForm.MapData.AllNuclear.FindNearest(ClickLat, ClickLon);
                if (ClosestNuclear.Name.Length > 0)
                {
                    string Ttl = ClosestNuclear.Name;
                    // Sites whose Description is exactly "Nuclear Power Plant" get that phrase
                    // added to their name in the menu text.
                    if (ClosestNuclear.Description == "Nuclear Power Plant") Ttl = Ttl + " Nuclear Power Plant";
                    goToNearestNuclearSiteToolStripMenuItem.Text = "Go to nearest Nuclear site - " + Ttl;
                    goToNearestNuclearSiteToolStripMenuItem.Visible = true;
                }
                else
                {
                    goToNearestNuclearSiteToolStripMenuItem.Visible = false;
                }

                // The same city search is run twice: with false it finds any city, with true only
                // county seats. Each result is kept in a field for later use by the menu items.
                ClosestCity = MForm.MapData.AllCities.FindNearestCity(ClickLat, ClickLon, false);
                if (ClosestCity.Name.Length > 0)
                {
                    GoToNearestCityToolStripMenuItem.Text = "Go to nearest City - " + ClosestCity.Name + ", "
                        + ClosestCity.State;
                    GoToNearestCityToolStripMenuItem.Visible = true;
                }
                else
                {
                    GoToNearestCityToolStripMenuItem.Visible = false;
                }

                ClosestCitySeat = MForm.MapData.AllCities.FindNearestCity(ClickLat, ClickLon, true);
                if (ClosestCitySeat.Name.Length > 0)
                {
                    goToNearestUSCountySeatToolStripMenuItem.Text = "Go to nearest US County Seat - "
                        + ClosestCitySeat.Name + ", " + ClosestCitySeat.County + ", " + ClosestCitySeat.State;
                    goToNearestUSCountySeatToolStripMenuItem.Visible = true;
                }
                else
                {
                    goToNearestUSCountySeatToolStripMenuItem.Visible = false;
                }

                // A lake and a bay are each found roughly. The one nearer the click, by distance
                // in plain degrees, is offered in the menu.
                var Lake1 = MForm.MapData.Lakes1.GetRoughNearestLake(ClickLat, ClickLon);
                var Bay1 = MForm.MapData.BaysLakes.GetRoughNearestBay(ClickLat, ClickLon);

                double LakeSepLeastA, LakeSepLeastB, BaySepA, BaySepB;
                try
                {
                    // The distance is measured to both corners of the feature's bounding box, and
                    // the smaller is used. For a click at 40/-100 and a lake corner at
                    // 40.3/-100.4, sqrt(0.09 + 0.16) = 0.5.
                    LakeSepLeastA = Math.Sqrt((ClickLat - Lake1.MinLat) * (ClickLat - Lake1.MinLat)
                        + (ClickLon - Lake1.MinLong) * (ClickLon - Lake1.MinLong));
                }
                catch (Exception)
                {
                    // If the distance cannot be computed, a huge value is used so the other
                    // candidate wins.
                    LakeSepLeastA = 2000000000.0;
                }
                try
                {
                    LakeSepLeastB = Math.Sqrt((ClickLat - Lake1.MaxLat) * (ClickLat - Lake1.MaxLat)
                        + (ClickLon - Lake1.MaxLong) * (ClickLon - Lake1.MaxLong));
                }
                catch (Exception)
                {
                    LakeSepLeastB = 2000000000.0;
                }
                try
                {
                    BaySepA = Math.Sqrt((ClickLat - Bay1.MinLat) * (ClickLat - Bay1.MinLat)
                        + (ClickLon - Bay1.MinLong) * (ClickLon - Bay1.MinLong));
                }
                catch (Exception)
                {
                    BaySepA = 2000000000.0;
                }
                try
                {
                    BaySepB = Math.Sqrt((ClickLat - Bay1.MaxLat) * (ClickLat - Bay1.MaxLat)
                        + (ClickLon - Bay1.MaxLong) * (ClickLon - Bay1.MaxLong));
                }
                catch (Exception)
                {
                    BaySepB = 2000000000.0;
                }
                double LakeSepLeast = LakeSepLeastA;
                if (LakeSepLeast > LakeSepLeastB) LakeSepLeast = LakeSepLeastB;
                double BaySepLeast = BaySepA;
                if (BaySepLeast > BaySepB) BaySepLeast = BaySepB;
                ClosestBayLake = Bay1;
                // Ties go to the bay: the lake is chosen only when strictly nearer.
                if (LakeSepLeast < BaySepLeast) ClosestBayLake = Lake1;
                // An unnamed feature is given "No Name" so the menu text is never left blank.
                if (ClosestBayLake.Name.Length < 1) ClosestBayLake.Name = "No Name";
                goToNearestUSLakeToolStripMenuItem.Text = "Go to nearest US Lake - " + ClosestBayLake.Name;
                goToNearestUSLakeToolStripMenuItem.Visible = true;

                ClosestStation = MForm.Stations.GetClosest(ClickLat, ClickLon);
                // With no station found, both the nearest-station item and the historical-graph
                // item are hidden.
                if (ClosestStation == null)
                {
                    ShowNearestMonitoringStationToolStripMenuItem.Visible = false;
                    showHistoricalGraphForToolStripMenuItem.Visible = false;
                }
                else
                {
                    ShowNearestMonitoringStationToolStripMenuItem.Visible = true;
                    ShowNearestMonitoringStationToolStripMenuItem.Text = "Show nearest Monitoring Station - "
                        + ClosestStation.GetStationName();
                    showHistoricalGraphForToolStripMenuItem.Visible = true;
                    showHistoricalGraphForToolStripMenuItem.Text = "Show Historical Graph for: "
                        + ClosestStation.GetStationName();
                }

                // The menu opens at the click point, in picture-box coordinates.
                MapContextMenuStrip.Show(PIP1PictureBox, e.X, e.Y);
            }
        }

        private void PIP1DrawPanel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            MouseX = e.X;
            MouseY = e.Y;
            FindLatLonForClickPIP1(MouseX, MouseY);
            // Each lookup result is checked against the 900 threshold before the zoom, and the
            // handler stops on failure.
            if (ClickLon > 900.0 || ClickLat > 900.0) return;
            FindLatLonForClickPIP1(MouseX, MouseY);
            if (ClickLon > 900.0 || ClickLat > 900.0) return;
            // Multiplies the PIP scale by 1.3 (for example, 1000 becomes 1300) and centers the PIP
            // on the double-clicked point.
            WMapPIP1.View.Scale = WMapPIP1.View.Scale * 1.3;
            WMapPIP1.SetToLatLong(ClickLat, ClickLon, WMapPIP1.View.Scale);
            DrawToPIPBitmap();
        }

        private void PIP1DrawPanel_MouseMove(object sender, MouseEventArgs e)
        {
            // Panning needs the left button held. Releasing it clears the anchor, so the next drag
            // starts fresh.
            if (e.Button != MouseButtons.Left)
            {
                MouseX = -1;
                return;
            }
            if (MouseX < 0) //then first point has not been taken yet
            {
                MouseX = e.X;
                MouseY = e.Y;
                return;
            }
            // Movements under 4 pixels on both axes are ignored, which keeps small jitter from
            // redrawing the PIP.
            if(Math.Abs(MouseX-e.X)<4 && Math.Abs(MouseY-e.Y)<4)  //then no significant move.
            {
                return;
            }

            var PicerSz = PIP1PictureBox.Size;
            // Finds the pixel that becomes the new center. On a 200-wide box, dragging left from X
            // 120 to 100 gives 100 + 20 = 120, so the content follows the cursor.
            int UseX = (PicerSz.Width >> 1) + (MouseX - e.X);
            int UseY = (PicerSz.Height >> 1) + (MouseY - e.Y);
            FindPix.SetupView(-WMapPIP1.View.SpinLong, WMapPIP1.View.SpinLat, WMapPIP1.View.Scale);
            ClickLon = FindPix.FindLongitude(PicerSz.Height, PicerSz.Width, UseX, UseY, -WMapPIP1.View.SpinLong, WMapPIP1.View.SpinLat);
            ClickLat = FindPix.FindLatitude(PicerSz.Height, PicerSz.Width, UseX, UseY, -WMapPIP1.View.SpinLong, WMapPIP1.View.SpinLat);
            ClickLon = FindPix.FindLongitude(PicerSz.Height, PicerSz.Width, UseX, UseY, ClickLon, ClickLat);
            ClickLat = FindPix.FindLatitude(PicerSz.Height, PicerSz.Width, UseX, UseY, ClickLon, ClickLat);
            // If the target point is off the map, the anchor is dropped and the view is not moved.
            if (ClickLon > 900.0 || ClickLat > 900.0)
            {
                MouseX = -1;
                return;
            }
            // The anchor moves to the current point, so each pan step is measured from the last
            // move that was applied.
            MouseX = e.X;
            MouseY = e.Y;
            WMapPIP1.SetToLatLong(ClickLat, ClickLon, WMapPIP1.View.Scale);
            DrawToPIPBitmap();
        }
    }
}
