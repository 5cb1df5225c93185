/*
 * Handles the map form's navigation, layer, chat, save and print commands. Navigation handlers
 * clear any map centering and MForm's centered station, give WMap a new center and scale, then
 * call DrawToGraphBitmap. Layer toggles flip a form field and the same flag in the
 * MapPropertiesRec stored under KeyName, write the record back, flag the matching MapData set as
 * needed, and redraw. Save and print draw the map first, copy PicturePanel or the whole form into
 * a bitmap, and then write it as JPEG or print it. Printing passes its bitmap to the PrintPage
 * handler through the PrintImage field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor
{
    public partial class MapForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Moves to a fixed center at scale 19.4 * 50 = 970. Centering is cleared before the move,
        /// and the redraw comes last so it uses the new center and scale.
        /// </summary>
        private void GoToHawaiiButton_Click(object sender, EventArgs e)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            WMap.SetToLatLong(20.6, -157.48, 19.4 * 50.0);
            DrawToGraphBitmap();
        }

        /// <summary>
        /// SetUSAOriginalView clears centering again, so the two calls here only repeat that step.
        /// </summary>
        private void ZoomUSAButton_Click(object sender, EventArgs e)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            SetUSAOriginalView();
        }

        /// <summary>
        /// The scale grows with the panel width, so the view covers about the same area at any
        /// window size. For example, a panel 1000 pixels wide gives 1000 * 0.13 = 130, and one 500
        /// wide gives 65.
        /// </summary>
        private void SetUSAOriginalView()
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            Size SizeNow = PicturePanel.Size;
            double ScaleFac = SizeNow.Width * 0.13;
            WMap.SetToLatLong(38.0f, -97.0f, ScaleFac);
            DrawToGraphBitmap();
        }
        /// <summary>
        /// Lets other forms jump the map to a point. The form is shown, restored if minimized and
        /// brought to the front before drawing, so the redraw happens on a visible window at its
        /// normal size.
        /// </summary>
        internal void GoToLatLongAndShow(double Lat,double Long,double Scale)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            WMap.SetToLatLong(Lat, Long, Scale);
            base.Show();
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            this.BringToFront();
            DrawToGraphBitmap();
        }

        /// <summary>
        /// FindMaximumCPM can return null. In that case the view stays where it was, though
        /// centering has already been cleared. A found station is shown at a fixed scale of 500.
        /// </summary>
        private void findMaximumCPMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            CysaNiaStation Stat = MForm.Stations.FindMaximumCPM();
            if (Stat == null) return;
            double Lat = Stat.GetLatitude();
            double Lon = Stat.GetLongitude();
            WMap.SetToLatLong(Lat, Lon, 500);
            DrawToGraphBitmap();

        }

        /// <summary>
        /// Mirrors the maximum search. A null result leaves the view unchanged, and a found station
        /// is shown at scale 500.
        /// </summary>
        private void findMinimumCPMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            CysaNiaStation Stat = MForm.Stations.FindMinimumCPM();
            if (Stat == null) return;
            double Lat = Stat.GetLatitude();
            double Lon = Stat.GetLongitude();
            WMap.SetToLatLong(Lat, Lon, 500);
            DrawToGraphBitmap();
        }

        /// <summary>
        /// A one-shot prompt. The timer is stopped before the modal message box, because a running
        /// WinForms timer keeps ticking while the box is open and would raise the prompt again.
        /// </summary>
        private void CysaNiaJoinTimer_Tick(object sender, EventArgs e)
        {
            CysaNiaJoinTimer.Stop();
            string JoinMessage = "You have not yet joined the Radiation Network. Stations can not appear on the map until you join the Radiation Network. On the next screen you can enter your information (or choose to cancel) to join the network.";
            MessageBox.Show(JoinMessage, "GeigerGraph", MessageBoxButtons.OK);
            MForm.ShowIdentifyScreen();
        }

        private void universalChatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Returns quietly in demo mode or while IsEnabled is false. If chat is turned off, the
            // user is asked first, and answering anything but Yes leaves chat off and opens
            // nothing.
            if (MForm.GetIsInDemoModeNoMessage()) return;
            if (!IsEnabled) return;
            if (!MForm.GlobalProps.GetEnableAllChat())
            {
                if (DialogResult.Yes != MessageBox.Show("Chat was disabled. Enable it now?", "GeigerGraph", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    return;
                }
                MForm.GlobalProps.SetEnableAllChat(true);
            }
            MForm.ShowMainChatForm();
        }

        private void ChatPopupButton_Click(object sender, EventArgs e)
        {
            // Does nothing while IsEnabled is false.
            if (!IsEnabled) return;
            MForm.ShowMainChatForm();
        }

        /// <summary>
        /// While IsEnabled is false the button keeps whatever visibility it had.
        /// </summary>
        internal void ShowChatPopupButton()
        {
            if (!IsEnabled) return;
            ChatPopupButton.Visible = true;
        }

        /// <summary>
        /// Like ShowChatPopupButton, this is skipped entirely while IsEnabled is false.
        /// </summary>
        internal void HideChatPopupButton()
        {
            if (!IsEnabled) return;
            ChatPopupButton.Visible = false;
        }

        private void UniversalChatButton_Click(object sender, EventArgs e)
        {
            if (!IsEnabled) return;
            MForm.ShowMainChatForm();
        }

        /// <summary>
        /// Marks every key except Tab as an input key, so keys such as the arrows reach the
        /// button's own key handling instead of moving focus. Tab still moves between controls.
        /// </summary>
        private void ChatPopupButton_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if(e.KeyCode != Keys.Tab)
            {
                e.IsInputKey = true;
            }
        }

        /// <summary>
        /// Checks demo mode and the chat setting the same way as universal chat, but does not check
        /// IsEnabled.
        /// </summary>
        private void privateChatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MForm.GetIsInDemoModeNoMessage()) return;
            if (!MForm.GlobalProps.GetEnableAllChat())
            {
                //Chat is disabled, offer to enable it
                if (DialogResult.Yes != MessageBox.Show("Chat was disabled. Enable it now?", "GeigerGraph", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    return;
                }
                //They want to enable it, so they do
                MForm.GlobalProps.SetEnableAllChat(true);
            }
            // The selection dialog is modal and is disposed by the using block when it closes.
            using (PrivateChatSelectForm FormToCall = new PrivateChatSelectForm(MForm))
            {
                FormToCall.ShowDialog();
            }

        }

        /// <summary>
        /// Same key handling as ChatPopupButton: only Tab keeps its focus-moving role.
        /// </summary>
        private void ShowRoads2Button_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if(e.KeyCode != Keys.Tab)
            {
                e.IsInputKey = true;
            }
        }

        /// <summary>
        /// Pattern shared by the layer toggles. A record whose KeyName comes back empty is given
        /// this form's KeyName, so the record written back carries this map's key. The form field
        /// and the record flag are flipped together, and the tooltip and menu text then name the
        /// next action.
        /// </summary>
        private void ShowNuclearSitesButton_Click(object sender, EventArgs e)
        {
            MapPropertiesRec MapRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (MapRec.KeyName == "")
            {
                MapRec.KeyName = KeyName;
            }
            if (ShowNuclear)
            {
                ShowNuclear = false;
                MapRec.ShowNuclear = false;
                MainToolTip.SetToolTip(ShowNuclearSitesButton, "Show Nuclear Sites");
                showNuclearSitesToolStripMenuItem.Text = "Show &Nuclear Sites";
            }
            else
            {
                ShowNuclear = true;
                MapRec.ShowNuclear = true;
                MainToolTip.SetToolTip(ShowNuclearSitesButton, "Hide Nuclear Sites");
                showNuclearSitesToolStripMenuItem.Text = "Hide &Nuclear Sites";
            }
            // The record is written, the layer's data is flagged as needed, and only then is the
            // map redrawn, so the redraw sees both changes.
            MForm.MapRecs.UpdateMapRecord(MapRec);
            MapData.SetNuclearSitesDataNeeded();
            DrawToGraphBitmap();
        }   //ShowNuclearSitesButton_Click

        /// <summary>
        /// Unlike the toggle, this only turns airports on. If they already show, it returns before
        /// touching the record or redrawing.
        /// </summary>
        private void SetAirportsToShow()
        {
            if (ShowAirports) return;
            MapPropertiesRec MapRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (MapRec.KeyName == "")
            {
                MapRec.KeyName = KeyName;
            }
            ShowAirports = true;
            MapRec.ShowAirports = true;
            MainToolTip.SetToolTip(ShowAirportsButton, "Hide Airports");
            showAirportsToolStripMenuItem.Text = "Hide &Airports";
            MForm.MapRecs.UpdateMapRecord(MapRec);
            MapData.SetAirportsDataNeeded();
            DrawToGraphBitmap();
        }   //SetAirportsToShow

        /// <summary>
        /// Turns nuclear sites on only if they are not shown yet; otherwise nothing is written or
        /// redrawn.
        /// </summary>
        private void SetNuclearToShow()
        {
            if (ShowNuclear) return;
            MapPropertiesRec MapRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (MapRec.KeyName == "")
            {
                MapRec.KeyName = KeyName;
            }
            ShowNuclear = true;
            MapRec.ShowNuclear = true;
            MainToolTip.SetToolTip(ShowNuclearSitesButton, "Hide Nuclear Sites");
            showNuclearSitesToolStripMenuItem.Text = "Hide &Nuclear";
            MForm.MapRecs.UpdateMapRecord(MapRec);
            MapData.SetNuclearSitesDataNeeded();
            DrawToGraphBitmap();
        }   //SetNuclearToShow

        /// <summary>
        /// Turns lakes on only if they are not shown yet, using the same record, tooltip, data and
        /// redraw steps as the lakes toggle.
        /// </summary>
        private void SetLakesToShow()
        {
            if (ShowLakes) return;
            MapPropertiesRec MapRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (MapRec.KeyName == "")
            {
                MapRec.KeyName = KeyName;
            }
            ShowLakes = true;
            MapRec.ShowLakes = true;
            MainToolTip.SetToolTip(ShowLakesButton, "Hide Lakes");
            showLakesToolStripMenuItem.Text = "Hide &Lakes";
            MForm.MapRecs.UpdateMapRecord(MapRec);
            MapData.SetLakesDataNeeded();
            DrawToGraphBitmap();
        }   //SetLakesToShow

        /// <summary>
        /// Turns streets on only if they are not shown yet. Streets have no toggle handler here;
        /// this is their only switch in this code.
        /// </summary>
        private void SetStreetsToShow()
        {
            if (ShowStreets) return;
            MapPropertiesRec MapRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (MapRec.KeyName == "")
            {
                MapRec.KeyName = KeyName;
            }
            ShowStreets = true;
            MapRec.ShowStreets = true;
            MainToolTip.SetToolTip(ShowStreetsButton, "Hide Streets");
            showStreetsToolStripMenuItem.Text = "Hide S&treets";
            MForm.MapRecs.UpdateMapRecord(MapRec);
            MapData.SetStreetsDataNeeded();
            DrawToGraphBitmap();
        }   //SetStreetsToShow

        /// <summary>
        /// Airport toggle. The menu item forwards here, so the button and menu stay in step.
        /// </summary>
        private void ShowAirportsButton_Click(object sender, EventArgs e)
        {
            MapPropertiesRec MapRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (MapRec.KeyName == "")
            {
                MapRec.KeyName = KeyName;
            }
            if(ShowAirports)
            {
                ShowAirports = false;
                MapRec.ShowAirports = false;
                MainToolTip.SetToolTip(ShowAirportsButton, "Show Airports");
                showAirportsToolStripMenuItem.Text = "Show &Airports";
            }
            else
            {
                ShowAirports = true;
                MapRec.ShowAirports = true;
                MainToolTip.SetToolTip(ShowAirportsButton, "Hide Airports");
                showAirportsToolStripMenuItem.Text = "Hide &Airports";
            }
            MForm.MapRecs.UpdateMapRecord(MapRec);
            MapData.SetAirportsDataNeeded();
            DrawToGraphBitmap();
        }   //ShowAirportsButton_Click

        /// <summary>
        /// ShowInterstate drives ShowRoadsButton and the interstate menu item, and asks MapData for
        /// interstate data.
        /// </summary>
        private void ShowRoadsButton_Click(object sender, EventArgs e)
        {
            MapPropertiesRec MapRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (MapRec.KeyName == "")
            {
                MapRec.KeyName = KeyName;
            }
            if (ShowInterstate)
            {
                ShowInterstate = false;
                MapRec.ShowInterstate = false;
                MainToolTip.SetToolTip(ShowRoadsButton, "Show Interstate Highways");
                showInterstateHighwaysToolStripMenuItem.Text = "Show &Interstate Highways";
            }
            else
            {
                ShowInterstate = true;
                MapRec.ShowInterstate = true;
                MainToolTip.SetToolTip(ShowRoadsButton, "Hide Interstate Highways");
                showInterstateHighwaysToolStripMenuItem.Text = "Hide &Interstate Highways";
            }
            MForm.MapRecs.UpdateMapRecord(MapRec);
            MapData.SetInterstateDataNeeded();
            DrawToGraphBitmap();
        }   //ShowRoadsButton_Click

        /// <summary>
        /// ShowRoads drives the second roads button and the secondary roads menu item.
        /// </summary>
        private void ShowRoads2Button_Click(object sender, EventArgs e)
        {
            MapPropertiesRec MapRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (MapRec.KeyName == "")
            {
                MapRec.KeyName = KeyName;
            }
            if (ShowRoads)
            {
                ShowRoads = false;
                MapRec.ShowRoads = false;
                MainToolTip.SetToolTip(ShowRoads2Button, "Show Secondary Roads");
                showSecondaryRoadsToolStripMenuItem.Text = "Show S&econdary Roads";
            }
            else
            {
                ShowRoads = true;
                MapRec.ShowRoads = true;
                MainToolTip.SetToolTip(ShowRoads2Button, "Hide Secondary Roads");
                showSecondaryRoadsToolStripMenuItem.Text = "Hide S&econdary Roads";
            }
            MForm.MapRecs.UpdateMapRecord(MapRec);
            MapData.SetSecondaryRoadsDataNeeded();
            DrawToGraphBitmap();
        }   //ShowRoads2Button_Click

        /// <summary>
        /// Lakes toggle. SetLakesToShow does the same steps when only turning lakes on.
        /// </summary>
        private void ShowLakesButton_Click(object sender, EventArgs e)
        {
            MapPropertiesRec MapRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (MapRec.KeyName == "")
            {
                MapRec.KeyName = KeyName;
            }
            if (ShowLakes)
            {
                ShowLakes = false;
                MapRec.ShowLakes = false;
                MainToolTip.SetToolTip(ShowLakesButton, "Show Lakes");
                showLakesToolStripMenuItem.Text = "Show &Lakes";
            }
            else
            {
                ShowLakes = true;
                MapRec.ShowLakes = true;
                MainToolTip.SetToolTip(ShowLakesButton, "Hide Lakes");
                showLakesToolStripMenuItem.Text = "Hide &Lakes";
            }
            MForm.MapRecs.UpdateMapRecord(MapRec);
            MapData.SetLakesDataNeeded();
            DrawToGraphBitmap();
        }   //ShowLakesButton_Click

        private void GoToCysaNiaButton_Click(object sender, EventArgs e)
        {
            // Passes a fixed address to MForm.GoToWebSite.
            MForm.GoToWebSite("http://RadiationNetwork.com");
        }

        private void zoomInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Menu zoom reuses the button handler.
            ZoomInButton_Click(sender, e);
        }

        private void zoomOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZoomOutButton_Click(sender, e);
        }

        /// <summary>
        /// Unlike the layer toggles, this flags no MapData set. Only the stored record and the
        /// redraw change.
        /// </summary>
        private void ShowCrossHairsButton_Click(object sender, EventArgs e)
        {
            MapPropertiesRec MapRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (MapRec.KeyName == "")
            {
                MapRec.KeyName = KeyName;
            }
            if(ShowCrossHairs)
            {
                ShowCrossHairs = false;
                MapRec.ShowCrossHairs = false;
            MainToolTip.SetToolTip(ShowCrossHairsButton, "Show Crosshairs");
                showCrosshairsToolStripMenuItem.Text = "Show &Crosshairs";
            }
            else
            {
                ShowCrossHairs = true;
                MapRec.ShowCrossHairs = true;
            MainToolTip.SetToolTip(ShowCrossHairsButton, "Hide Cross Hairs");
                showCrosshairsToolStripMenuItem.Text = "Hide &Crosshairs";
            }
            MForm.MapRecs.UpdateMapRecord(MapRec);
            DrawToGraphBitmap();
        }   //ShowCrossHairsButton_Click

        /// <summary>
        /// The save dialog starts in the MyData folder under MForm's data directory and offers JPEG
        /// only. The map is redrawn and the form updated whether or not the user cancels, so the
        /// area the dialog covered is painted again. When the user saves, this also happens before
        /// the panel is captured.
        /// </summary>
        private void SaveMapButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog1.Filter = "JPEG Image Files (*.jpg)|*.jpg";
            SaveFileDialog1.RestoreDirectory = false;
            SaveFileDialog1.InitialDirectory = MForm.GetMainDataDirectoryFixed() + "MyData";
            SaveFileDialog1.AddExtension = true;
            SaveFileDialog1.Title = "GeigerGraph";
            if (DialogResult.OK != SaveFileDialog1.ShowDialog())
            {
                DrawToGraphBitmap();
                this.Update();
                return;
            }
            DrawToGraphBitmap();
            this.Update();
            string PickedFileName = SaveFileDialog1.FileName;
            bool WasOk = SaveMapToFile(PickedFileName, true);
            if (WasOk)
            {
                // SaveMapToFile has already shown any error, so only success is reported here.
                MessageBox.Show("The map image has been saved to:\r\n" + PickedFileName, "GeigerGraph", MessageBoxButtons.OK);
            }
        }   //SaveMapButton_Click

        /// <summary>
        /// Returns false without writing when PicturePanel is hidden or under 10 pixels in either
        /// dimension. The bitmap is created from the panel's Graphics so it matches the panel's
        /// resolution, and DrawToBitmap copies what the panel shows.
        /// </summary>
        private bool SaveMapToFile(string FileName, bool ShowError)
        {
            if (!PicturePanel.Visible) return false;
            Size SizeNow = PicturePanel.Size;
            if (SizeNow.Width < 10) return false;
            if (SizeNow.Height < 10) return false;
            using (Graphics g = PicturePanel.CreateGraphics())
            {
                if (g == null) return false;
                using (Bitmap AMap = new Bitmap(SizeNow.Width, SizeNow.Height, g))
                {
                    if (AMap == null) return false;
                    Rectangle BitmapRect = new Rectangle(0, 0, SizeNow.Width, SizeNow.Height);
                    PicturePanel.DrawToBitmap(AMap, BitmapRect);
                    try
                    {
                        // Backslashes become the platform's separator. On Windows this changes
                        // nothing; elsewhere it turns them into forward slashes.
                        AMap.Save(FileName.Replace('\\', System.IO.Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    catch (Exception Ex)
                    {
                        // With ShowError false, a failed save returns false silently.
                        if (ShowError) MessageBox.Show("Error: Can not save the image file.\r\n" + FileName + "\r\n" + Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }   //using AMap
            }   //using g
            return true;
        }   //SaveMapToFile

        /// <summary>
        /// Captures the whole form at its outer Size, title bar and borders included. Unlike
        /// SaveMapToFile, it does not check visibility.
        /// </summary>
        private bool SaveScreenToFile(string FileName, bool ShowError)
        {
            Size SizeNow = this.Size;
            if (SizeNow.Width < 10) return false;
            if (SizeNow.Height < 10) return false;
            using (Graphics g = this.CreateGraphics())
            {
                if (g == null) return false;
                using (Bitmap AMap = new Bitmap(SizeNow.Width, SizeNow.Height, g))
                {
                    Rectangle BitmapRect = new Rectangle(0, 0, SizeNow.Width, SizeNow.Height);
                    this.DrawToBitmap(AMap, BitmapRect);
                    try
                    {
                        AMap.Save(FileName.Replace('\\', System.IO.Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    catch (Exception Ex)
                    {
                        if (ShowError) MessageBox.Show("Error: Can not save the image file.\r\n" + FileName + "\r\n" + Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }   //using AMap
            }   //using g
            return true;

        }   //SaveScreenToFile

        /// <summary>
        /// Only the menu text follows this toggle; no tooltip is set and no MapData set is flagged.
        /// </summary>
        private void ShowCityNamesButton_Click(object sender, EventArgs e)
        {
            MapPropertiesRec MapRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (MapRec.KeyName == "")
            {
                MapRec.KeyName = KeyName;
            }
            if (ShowCityNames)
            {
                ShowCityNames = false; 
                MapRec.ShowCityNames = false; 
                showCityNamesToolStripMenuItem.Text = "Show City &Names" ;
            }
            else
            {
                ShowCityNames = true; 
                MapRec.ShowCityNames = true; 
                showCityNamesToolStripMenuItem.Text = "Hide City &Names"; 
            }
            MForm.MapRecs.UpdateMapRecord(MapRec);
            DrawToGraphBitmap();
        }   //ShowCityNamesButton_Click

        /// <summary>
        /// Cancelling the print dialog returns before any capture. The redraw, BringToFront and
        /// Update let the panel paint fully before DrawToBitmap copies it.
        /// </summary>
        private void PrintButton_Click(object sender, EventArgs e)
        {
            MapPrintDocument.DocumentName = "Radiation Network Map";
            if (DialogResult.Cancel == PrintDialog1.ShowDialog()) return;
            DrawToGraphBitmap();
            this.BringToFront();
            this.Update();
            using (System.Drawing.Graphics g = PicturePanel.CreateGraphics())
            {
                Size SizeNow = PicturePanel.Size;
                // PrintImage outlives this using block. MapPrintDocument_PrintPage draws it and
                // then disposes it.
                PrintImage = new Bitmap(SizeNow.Width,SizeNow.Height, g);
                Rectangle BitmapRect = new Rectangle(0,0 , SizeNow.Width,SizeNow.Height);
                PicturePanel.DrawToBitmap(PrintImage, BitmapRect);
            }   //using g
            MapPrintDocument.DefaultPageSettings.Landscape = true;
            // Print raises PrintPage, which prints one page from PrintImage.
            MapPrintDocument.Print();
        }   //PrintButton_Click

        private void MapPrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Without a captured image there is nothing to print, for example when a second page
            // event follows the first disposal below.
            if (PrintImage == null) return;
            Rectangle PrintBounds = MapPrintDocument.DefaultPageSettings.Bounds;
            Size SizeNow = PrintImage.Size;
            // The fallback ratio of 0.5 is used only when the image is one pixel wide or less,
            // which keeps the division below from using a zero width.
            double HeightOverWidth = 0.5f;
            if (SizeNow.Width > 1)
            {
                HeightOverWidth = ((double)SizeNow.Height / (double)SizeNow.Width);
            }
            // Bounds here are in hundredths of an inch, so this leaves a margin of about an inch
            // on each side. A landscape page 1100 by 850 becomes 900 by 650.
            PrintBounds.X += 100;
            PrintBounds.Y += 100;
            PrintBounds.Width -= 200;
            PrintBounds.Height -= 200;
            // Only the height is reduced to match the image's shape. With a 900-wide area and an
            // 800 by 400 image (ratio 0.5) the height becomes 450, so the image keeps its
            // proportions.
            if (PrintBounds.Height > (int)(PrintBounds.Width * HeightOverWidth))
            {
                PrintBounds.Height = (int)(PrintBounds.Width * HeightOverWidth);
            }
            // A failure while drawing is ignored, so the bitmap below is still released.
            try
            {
                e.Graphics.DrawImage(PrintImage, PrintBounds);
            }
            catch (Exception)
            {
            }
            // Disposing and clearing PrintImage leaves each capture used for one page only. The
            // next print must capture again.
            PrintImage.Dispose();
            PrintImage = null;
        }   //MapPrintDocument_PrintPage

        private void GoToStateButton_Click(object sender, EventArgs e)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            using (GoToAStateForm FormToCall = new GoToAStateForm(MForm))
            {
                // A cancelled dialog leaves the view as it was, though centering has already been
                // cleared.
                if (DialogResult.Cancel == FormToCall.ShowDialog()) return;
                string PickedName = FormToCall.GetPickedName();
                StateNameRec Rec = MapData.SNames.GetNameRecByName(PickedName);
                // A record with an empty Name means the picked name was not found, so the view
                // does not move.
                if (Rec.Name == "") return;
                // Each state carries its own zoom factor. For example, GoToScaleBy 2 gives scale
                // 1000.
                WMap.SetToLatLong(Rec.Latitude, Rec.Longitude, Rec.GoToScaleBy * 500.0f);
                DrawToGraphBitmap();
            }
        }   //GoToStateButton_Click

        private void GoToContinentButton_Click(object sender, EventArgs e)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            using (GoToAContinentForm FormToCall = new GoToAContinentForm(MForm))
            {
                if (DialogResult.Cancel == FormToCall.ShowDialog()) return;
                string PickedName = FormToCall.GetPickedName();
                // Names are checked one by one, each with a fixed center and scale. A non-empty
                // name that matches none still reaches the redraw with the view unchanged.
                if (PickedName == "") return;

                if (PickedName == "North America")
                {
                    WMap.SetToLatLong(43, -98, 65f);
                }

                if (PickedName == "South America")
                {
                    WMap.SetToLatLong(-18, -59, 60f);
                }


                if (PickedName == "Europe")
                {
                    WMap.SetToLatLong(48.9, 17.8, 140f);
                }

                if (PickedName == "Africa")
                {
                    WMap.SetToLatLong(0f, (double)24.0f, 60f);
                }

                if (PickedName == "Asia")
                {
                    WMap.SetToLatLong(42f, 78f, 60f);
                }

                if (PickedName == "Australia")
                {
                    WMap.SetToLatLong(-27f, 133f, 115.0f);
                }
                if (PickedName == "Antarctica")
                {
                    WMap.SetToLatLong(-90f, -54f, 75.0f);
                }
                DrawToGraphBitmap();
            }
        }   //GoToContinentButton_Click

        private void SpinGlobeTimer_Tick(object sender, EventArgs e)
        {
            // Each tick shifts the view sideways by 200. At the 400 ms interval set below, that is
            // 2.5 steps per second.
            WMap.MoveLeftRight(200.0f);
            DrawToGraphBitmap();
        }   //SpinGlobeTimer_Tick

        private void spinGlobeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each click flips the spin. A running timer is stopped and the menu text restored;
            // otherwise the interval is set and the timer started.
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            if (SpinGlobeTimer.Enabled)
            {
                spinGlobeToolStripMenuItem.Text = "&Spin Globe";
                SpinGlobeTimer.Stop();
                return;
            }
            spinGlobeToolStripMenuItem.Text = "&Stop Globe Spin";
            SpinGlobeTimer.Interval = 400;
            SpinGlobeTimer.Start();

        }   //spinGlobeToolStripMenuItem_Click

        private void printMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Menu print reuses the panel print path.
            PrintButton_Click(sender, e);
        }

        /// <summary>
        /// Like PrintButton_Click, but captures the whole form. Invalidate followed by Update
        /// forces a full repaint before the form is copied.
        /// </summary>
        private void printMapScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MapPrintDocument.DocumentName = "Radiation Network Map";
            if (DialogResult.Cancel == PrintDialog1.ShowDialog()) return;
            DrawToGraphBitmap();
            this.Invalidate();
            this.BringToFront();
            this.Update();
            // This captures the whole form, including the title bar and borders, at the form's
            // outer size. PrintPage scales it using the ratio of the captured image.
            using (System.Drawing.Graphics g = this.CreateGraphics())
            {
                Size SizeNow = this.Size;
                PrintImage = new Bitmap(SizeNow.Width, SizeNow.Height, g);
                Rectangle BitmapRect = new Rectangle(0, 0, SizeNow.Width, SizeNow.Height);
                this.DrawToBitmap(PrintImage, BitmapRect);
            }   //using g
            MapPrintDocument.DefaultPageSettings.Landscape = true;
            MapPrintDocument.Print();
        }

        private void saveMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveMapButton_Click(sender, e);
        }

        /// <summary>
        /// Mirrors SaveMapButton_Click, but also invalidates the form before Update and captures
        /// the whole form through SaveScreenToFile.
        /// </summary>
        private void saveMapScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog1.Filter = "JPEG Image Files (*.jpg)|*.jpg";
            SaveFileDialog1.RestoreDirectory = false;
            SaveFileDialog1.InitialDirectory = MForm.GetMainDataDirectoryFixed() + "MyData";
            SaveFileDialog1.AddExtension = true;
            SaveFileDialog1.Title = "GeigerGraph";
            if (DialogResult.OK != SaveFileDialog1.ShowDialog())
            {
                DrawToGraphBitmap();
                this.Invalidate();
                this.Update();
                return;
            }
            DrawToGraphBitmap();
            this.Invalidate();
            this.Update();
            string PickedFileName = SaveFileDialog1.FileName;
            if (SaveScreenToFile(PickedFileName, true))
            {
                MessageBox.Show("The screen image has been saved to:\r\n" + PickedFileName, "GeigerGraph", MessageBoxButtons.OK);
            }
        }

        private void downloadMapDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }   //downloadMapDataToolStripMenuItem_Click

        private void uploadMapToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void showCrosshairsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowCrossHairsButton_Click(sender, e);
        }

        private void showCityNamesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowCityNamesButton_Click(sender, e);
        }

        private void showMapLayerTextNamesToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This setting is kept in MForm.GlobalProps rather than in the per-map record, so it is
        /// not saved under KeyName. The menu text names the next action.
        /// </summary>
        private void showLatLongLinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MForm.GlobalProps.GetShowLatLongLines())
            {
                showLatLongLinesToolStripMenuItem.Text = "Show &Lat/Long Lines";
                MForm.GlobalProps.SetShowLatLongLines(false);
            }
            else
            {
                showLatLongLinesToolStripMenuItem.Text = "Hide &Lat/Long Lines";
                MForm.GlobalProps.SetShowLatLongLines(true);
            }
            DrawToGraphBitmap();
        }

        private void createShowPictureinPictureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Menu items below forward to the matching button handlers, so tooltips, menu text and
            // records are updated in one place.
            PIPButton_Click(sender, e);
        }

        private void goToRadiationNetworkcomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GoToCysaNiaButton_Click(sender, e);
        }

        private void showInterstateHighwaysToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowRoadsButton_Click(sender, e);
        }

        private void showSecondaryRoadsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowRoads2Button_Click(sender, e);
        }

        private void showAirportsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowAirportsButton_Click(sender, e);
        }

        private void showNuclearSitesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowNuclearSitesButton_Click(sender, e);
        }

        private void showLakesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowLakesButton_Click(sender, e);
        }

        /// <summary>
        /// Counties toggle, with the same record, tooltip, data and redraw steps as the other
        /// layers.
        /// </summary>
        private void ShowCountiesButton_Click(object sender, System.EventArgs e)
        {
            MapPropertiesRec MapRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (MapRec.KeyName == "")
            {
                MapRec.KeyName = KeyName;
            }
            if (ShowCounties)
            {
                ShowCounties = false;
                MapRec.ShowCounties = false;
                MainToolTip.SetToolTip(ShowCountiesButton, "Show Counties");
                showCountiesToolStripMenuItem.Text = "Show &Counties";
            }
            else
            {
                ShowCounties = true;
                MapRec.ShowCounties = true;
                MainToolTip.SetToolTip(ShowCountiesButton, "Hide Counties");
                showCountiesToolStripMenuItem.Text = "Hide &Counties";
            }
            MForm.MapRecs.UpdateMapRecord(MapRec);
            MapData.SetCountiesDataNeeded();
            DrawToGraphBitmap();
        }   //ShowCountiesButton_Click

        /// <summary>
        /// Sets counties on and redraws whenever called, whether or not they already show.
        /// </summary>
        private void SetCountiesToShow()
        {
            MapPropertiesRec MapRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (MapRec.KeyName == "")
            {
                MapRec.KeyName = KeyName;
            }
            ShowCounties = true;
            MapRec.ShowCounties = true;
            MainToolTip.SetToolTip(ShowCountiesButton, "Hide Counties");
            showCountiesToolStripMenuItem.Text = "Hide &Counties";
            MForm.MapRecs.UpdateMapRecord(MapRec);
            MapData.SetCountiesDataNeeded();
            DrawToGraphBitmap();
        }   //SetCountiesToShow

        private void showCountiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowCountiesButton_Click(sender, e);
        }

        /// <summary>
        /// Railroads toggle. Note the field name ShowRailRoads also used in the record.
        /// </summary>
        private void ShowRailroadsButton_Click(object sender, System.EventArgs e)
        {
            MapPropertiesRec MapRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (MapRec.KeyName == "")
            {
                MapRec.KeyName = KeyName;
            }
            if (ShowRailRoads)
            {
                ShowRailRoads = false;
                MapRec.ShowRailRoads = false;
                MainToolTip.SetToolTip(ShowRailroadsButton, "Show Railroads");
                showRailroadsToolStripMenuItem.Text = "Show &Railroads";
            }
            else
            {
                ShowRailRoads = true;
                MapRec.ShowRailRoads = true;
                MainToolTip.SetToolTip(ShowRailroadsButton, "Hide Railroads");
                showRailroadsToolStripMenuItem.Text = "Hide &Railroads";
            }
            MForm.MapRecs.UpdateMapRecord(MapRec);
            MapData.SetRailroadsDataNeeded();
            DrawToGraphBitmap();
        }   //ShowRailroadsButton_Click

        private void showRailroadsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowRailroadsButton_Click(sender, e);
        }

        /// <summary>
        /// Rivers toggle. Secondary rivers have their own field, record flag and data set below.
        /// </summary>
        private void ShowRiversButton_Click(object sender, System.EventArgs e)
        {
            MapPropertiesRec MapRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (MapRec.KeyName == "")
            {
                MapRec.KeyName = KeyName;
            }
            if (ShowRivers)
            {
                ShowRivers = false;
                MapRec.ShowRivers = false;
                MainToolTip.SetToolTip(ShowRiversButton, "Show Rivers");
                showRiversToolStripMenuItem.Text = "Show &Rivers";
            }
            else
            {
                ShowRivers = true;
                MapRec.ShowRivers = true;
                MainToolTip.SetToolTip(ShowRiversButton, "Hide Rivers");
                showRiversToolStripMenuItem.Text = "Hide &Rivers";
            }
            MForm.MapRecs.UpdateMapRecord(MapRec);
            MapData.SetRiversDataNeeded();
            DrawToGraphBitmap();
        }   //ShowRiversButton_Click

        private void showRiversToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowRiversButton_Click(sender, e);
        }

        private void showSecondaryRiversToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowRivers2Button_Click(sender, e);
        }

        /// <summary>
        /// ShowRivers2 is independent of ShowRivers, so either can show without the other.
        /// </summary>
        private void ShowRivers2Button_Click(object sender, System.EventArgs e)
        {
            MapPropertiesRec MapRec = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (MapRec.KeyName == "")
            {
                MapRec.KeyName = KeyName;
            }
            if (ShowRivers2)
            {
                ShowRivers2 = false;
                MapRec.ShowRivers2 = false;
                MainToolTip.SetToolTip(ShowRivers2Button, "Show Secondary Rivers");
                showSecondaryRiversToolStripMenuItem.Text = "Show S&econdary Rivers";
            }
            else
            {
                ShowRivers2 = true;
                MapRec.ShowRivers2 = true;
                MainToolTip.SetToolTip(ShowRivers2Button, "Hide Secondary Rivers");
                showSecondaryRiversToolStripMenuItem.Text = "Hide S&econdary Rivers";
            }
            MForm.MapRecs.UpdateMapRecord(MapRec);
            MapData.SetRivers2DataNeeded();
            DrawToGraphBitmap();
        }   //ShowRivers2Button_Click

        /// <summary>
        /// Centers on the latitude and longitude MForm returns, at a fixed scale of 1500.
        /// </summary>
        private void GoToStationButton_Click(object sender, EventArgs e)
        {
            ClearMapCentering();
            MForm.SetCenteredStation(null);
            double Lat = MForm.GetLatitude();
            double Long = MForm.GetLongitude();
            WMap.SetToLatLong(Lat, Long, 1500.0f);
            DrawToGraphBitmap();
        }

    }   //MapForm
}
