/*
 * Handlers and helpers on the main window for four kinds of work: importing old count-data files,
 * registration, drawing the two graph bitmaps, and opening or recycling secondary windows. Most
 * child windows are cached in fields and recreated whenever the field is null or the form was
 * disposed, so callers can ask for one at any time. MidnightFreeRAM disposes those cached forms
 * and nulls the fields, and the next request builds them again. Registration runs in stages:
 * ShowRegistrationScreen leads to StartRegistrationProcess. That starts RegistrationTimer, and
 * either FinishRegistration stops it or its tick reports failure.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.IO.Ports;
using System.Media;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace TelvoTor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Walks the user through importing old text data files. It gives an explanation with
        /// Yes/No, then a proposed folder or a folder browser, and finally opens a non-modal
        /// conversion form for the chosen folder. Declining or cancelling at any step returns
        /// without creating the form.
        /// </summary>
        private void DoGG4Import()
        {
            string YesNoMsg;
            YesNoMsg = "If you are an upgrader from version 4.x of GeigerGraph, " +
                "this will enable you to import historical radiation count data " +
                "from your Monitoring Station recorded under GeigerGraph 4, " +
                "that was saved to your computer, either automatically or manually.\r\n\r\n" +
                "This import step is necessary in order to create a complete and continuous " +
                "radiation count history for your Monitoring Station. Version 5 of Geiger Graph " +
                "features a new Historical Graph and Historical Spreadsheet that puts " +
                "it all together for your visualization, analysis, and record.\r\n\r\n" +
                "This import function will capture all data files that end with the .txt extension, " +
                "typically residing in your GG4 MyData/Data directory, including any data files " +
                "that you manually saved with the same .txt extension. If you have saved " +
                "data files in different directories other than MyData/Data, then first " +
                "collect them together into the one MyData/Data directory before importing.\r\n\r\n" +
                "Continue to the next step?";

            DialogResult Result = MessageBox.Show(YesNoMsg, "Import Old GG4 Data",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (Result != DialogResult.Yes) return;

            string StartDir = "";
            // The three install locations are tested in order and each match overwrites StartDir.
            // If several exist, the last one found wins; for example, if the first and third
            // executables both exist, the third folder is offered.
            if (File.Exists("C:\\GGNet\\GeigerGraph.exe"))
                StartDir = "C:\\GGNet\\MyData\\Data";
            if (File.Exists("C:\\Program Files\\GeigerGraphNet\\GeigerGraph.exe"))
                StartDir = "C:\\Program Files\\GeigerGraphNet\\MyData\\Data";
            if (File.Exists("C:\\GeigerGraphNet\\GeigerGraph.exe"))
                StartDir = "C:\\GeigerGraphNet\\MyData\\Data";
            // StartDir is still empty when no known install was found, so this prompt is skipped
            // and the folder browser below is shown instead.
            if (StartDir.Length > 1)
            {
                YesNoMsg = "Do you want to import data from this directory?\r\n\r\n" + StartDir;

                Result = MessageBox.Show(YesNoMsg, MessageBoxTitle,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // Answering No clears StartDir, which sends the user to the folder browser rather
                // than abandoning the import.
                if (Result != DialogResult.Yes) StartDir = "";
            }

            if (StartDir == "")
            {

                string SetDescription = "Browse to the location of the GeigerGraph data files. It will normally be in C:\\GeigerGraphNet\\MyData\\Data.";
                this.FolderBrowserDialog1.Description = SetDescription;

                this.FolderBrowserDialog1.ShowNewFolderButton = false;
                this.FolderBrowserDialog1.RootFolder = Environment.SpecialFolder.MyComputer;

                DialogResult dlgResult = this.FolderBrowserDialog1.ShowDialog();

                if (dlgResult != DialogResult.OK) return;

                StartDir = this.FolderBrowserDialog1.SelectedPath;
            }

            // The new form is kept in ConvertGGArcForm so MidnightFreeRAM can dispose it later;
            // any earlier instance in the field is simply replaced.
            ConvertGGArcForm = new ConvertGGArchiveForm(this, StartDir);
            ConvertGGArcForm.Show();
            ConvertGGArcForm.BringToFront();
        }
        /// <summary>
        /// Makes sure AlertLogF refers to a live form, creating one when the field is null or the
        /// user closed (disposed) the previous window. Every alert-log entry point calls this
        /// first, so alerts can be recorded even while no log window is open.
        /// </summary>
        internal void CheckOpenAlertLogForm()
        {
            if (AlertLogF == null) AlertLogF = new AlertLogForm(this);
            if (AlertLogF.IsDisposed) AlertLogF = new AlertLogForm(this);
        }
        /// <summary>
        /// Records one alert in the log form without showing it; the form is created on demand if
        /// needed.
        /// </summary>
        internal void AddToAlertLog(string StationName, int CPM, int AlertLevel)
        {
            CheckOpenAlertLogForm();
            AlertLogF.AddAlert(StationName, CPM, AlertLevel);
        }
        /// <summary>
        /// Brings the alert log forward, restoring it from minimized, then asks it to list alerts.
        /// ShowLocal is passed straight through; the menu item passes true.
        /// </summary>
        internal void ShowAlertLogScreen(bool ShowLocal)
        {
            CheckOpenAlertLogForm();
            AlertLogF.Show();
            if (AlertLogF.WindowState == FormWindowState.Minimized)
                AlertLogF.WindowState = FormWindowState.Normal;
            AlertLogF.BringToFront();
            AlertLogF.ShowAlerts(ShowLocal);
        }

        private void alertLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowAlertLogScreen(true);
        }




        /// <summary>
        /// Runs the periodic message check, and only for subscription level 10 or above. It
        /// dispatches a download at most once per hour, because MessageCheckTime holds the next
        /// allowed time and is moved 60 minutes ahead on each download.
        /// </summary>
        private void MessagesCheckTimer_Tick(object sender, EventArgs e)
        {
            if (SubscriptionLevel < 10) return;
            // Any interval shorter than 180000 ms is raised to 3 minutes after the first
            // qualifying tick. Stop and Start around the change make the new interval take effect
            // from now.
            if (MessagesCheckTimer.Interval < 180000)
            {
                MessagesCheckTimer.Stop();
                MessagesCheckTimer.Interval = 180000;
                MessagesCheckTimer.Start();
            }

            if (!GlobalProps.GetCheckMessagesPage()) return;
            // Any previous MessagesCheckForm is freed and disposed on every tick that passes the
            // setting check, even when the hourly limit below then prevents a new download.
            if (MessagesForm != null)
            {
                if (!MessagesForm.IsDisposed)
                {
                    MessagesForm.FreeEverything();
                    MessagesForm.Dispose();
                }
                MessagesForm = null;
            }
            // A negative value means the stored next-check time is still in the future. For
            // example, a download at 10:00 sets it to 11:00, so a tick at 10:03 returns here.
            if (MessageCheckTime.GetSecondsToNow() < 0) return;
            MessageCheckTime.SetToNow();
            MessageCheckTime.AddMinutes(60);
            MessagesForm = new MessagesCheckForm(this);
            MessagesForm.StartDownload();
        }
        /// <summary>
        /// Entry point for new live-count data. It hands the points to ActvGraph and then repaints
        /// the active-graph bitmap. It does nothing once shutdown has begun or when no active graph
        /// object exists.
        /// </summary>
        internal void UpdateActiveGraph(GraphPoint[] ActiveTimesArray,
            int ActiveTimesArrayLast,
            int ElapsedMinutes)
        {
            if (ShuttingDown) return;
            if (ActvGraph == null) return;
            ActvGraph.UpdateGraph(ActiveTimesArray, ActiveTimesArrayLast, ElapsedMinutes);
            DrawToActiveGraphBitmap();
        }

        /// <summary>
        /// Hides the active-graph panel and saves the choice so the panel stays hidden according to
        /// the stored setting.
        /// </summary>
        private void CloseActiveGraphButton_Click(object sender, EventArgs e)
        {
            ActiveGraphPanel.Visible = false;
            GlobalProps.SetShowActiveGraph(false);
        }

        /// <summary>
        /// Paints the close box as an X, using two diagonals drawn with a 2-pixel black pen on the
        /// panel's own Graphics. Panels under 4 pixels in either dimension, or a hidden
        /// active-graph panel, are skipped. Any drawing exception is reported in a message box
        /// instead of propagating.
        /// </summary>
        private void ActiveGraphClosePanel_Paint(object sender, PaintEventArgs e)
        {
            if (ShuttingDown) return;
            if (!ActiveGraphPanel.Visible) return;
            Size sz; sz = ActiveGraphClosePanel.Size;
            if (sz.Width < 4) return;
            if (sz.Height < 4) return;
            try
            {
                Pen ThePen = new Pen(Brushes.Black);
                ThePen.Width = 2;
                try
                {
                    using (Graphics gr = this.ActiveGraphClosePanel.CreateGraphics())
                    {
                        if (gr == null) return;
                        // The line ends are inset by 2 to 2.5 pixels so the pen width does not
                        // clip at the right and bottom edges. For a 16x16 panel, the lines run
                        // from (0,0) to (14,14) and from (0,13.5) to (13.5,0).
                        gr.DrawLine(ThePen, 0, 0, sz.Width - 2, sz.Height - 2);
                        gr.DrawLine(ThePen, 0, sz.Height - (float)2.5, sz.Width - (float)2.5, 0);
                    }
                }
                finally
                {
                    ThePen.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: There is a bug in ActiveGraphClosePanel_Paint().\r\n" + ex.Message,
                    MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Toggles the temporary send flag. After the toggle, the tooltip and the menu text name
        /// the action the next click will perform, so they always show the opposite of the current
        /// state.
        /// </summary>
        private void DisableSendCPMButton_Click(object sender, EventArgs e)
        {
            if (GetTempEnableSend())
            {
                SetTempEnableSend(false);
                this.MainToolTip.SetToolTip(this.DisableSendCPMButton,
                        "Enable Send CPM Data");

                pauseSendCPMDataToolStripMenuItem.Text = "Enable &Send CPM Data";

                MessageBox.Show("Sending CPM data has been temporarily disabled.",
                    MessageBoxTitle, MessageBoxButtons.OK);
                return;
            }
            SetTempEnableSend(true);
            this.MainToolTip.SetToolTip(this.DisableSendCPMButton,
                    "Pause Send CPM Data");

            pauseSendCPMDataToolStripMenuItem.Text = "Pause &Send CPM Data";
            MessageBox.Show("Sending CPM data has been enabled.",
                    MessageBoxTitle, MessageBoxButtons.OK);
        }

        /// <summary>
        /// The menu item shares the button's toggle so the two controls cannot get out of step.
        /// </summary>
        private void pauseSendCPMDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DisableSendCPMButton_Click(sender, e);
        }

        private void testRSAKeysToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TestRSAKeysForm TestRSA = new TestRSAKeysForm(this);
            TestRSA.Show();
        }

        /// <summary>
        /// Assigns consecutive TabIndex values from 0 in the listed order. A control added or moved
        /// here shifts the numbers of every control after it. Tab order in WinForms is compared
        /// only among siblings in the same container, so the running count only needs to be
        /// increasing within each parent. Controls not listed keep whatever index the designer gave
        /// them.
        /// </summary>
        private void SetTabOrder()
        {
            int i = 0;
            ButtonPanel.TabIndex = i; i++;
            SaveImageButton.TabIndex = i; i++;
            ShowSpreadSheetButton.TabIndex = i; i++;
            ViewReportButton.TabIndex = i; i++;
            GoToWebSiteButton.TabIndex = i; i++;
            TestAlertSoundButton.TabIndex = i; i++;
            PrintButton.TabIndex = i; i++;
            AHelpButton.TabIndex = i; i++;
            MainMapButton.TabIndex = i; i++;
            ViewGraphsButton.TabIndex = i; i++;
            EMailAlertsButton.TabIndex = i; i++;
            DisableSendCPMButton.TabIndex = i; i++;

            UpperPanel.TabIndex = i; i++;
            CountsGroupBox.TabIndex = i; i++;
            CurrentCPMLabel.TabIndex = i; i++;
            CurrentCPMValLabel.TabIndex = i; i++;
            LastCPMLabel.TabIndex = i; i++;
            LastCPMValLabel.TabIndex = i; i++;
            MinCPMValLabel.TabIndex = i; i++;
            MinimumCPMLabel.TabIndex = i; i++;
            AvgCPMValLabel.TabIndex = i; i++;
            AvgCPMLabel.TabIndex = i; i++;
            TotalCPMValLabel.TabIndex = i; i++;
            TotalCPMLabel.TabIndex = i; i++;
            MaxCPMValLabel.TabIndex = i; i++;
            MaximumCPMLabel.TabIndex = i; i++;
            TotalAverageValLabel.TabIndex = i; i++;
            TotalAverageLabel.TabIndex = i; i++;
            AvgCPM1HrValLabel.TabIndex = i; i++;
            AvgCPM1HrLabel.TabIndex = i; i++;
            AMPMLabel.TabIndex = i; i++;

            TimeGroupBox.TabIndex = i; i++;
            ElapsedTimeLabel.TabIndex = i; i++;
            EndingTimeLabel.TabIndex = i; i++;
            BeginningTimeLabel.TabIndex = i; i++;

            ElapsedMinValLabel.TabIndex = i; i++;
            ElapsedDayValLabel.TabIndex = i; i++;
            EndDayValLabel.TabIndex = i; i++;
            BeginDayValLabel.TabIndex = i; i++;
            DayLabel.TabIndex = i; i++;
            ElapsedMinutesLabel.TabIndex = i; i++;
            BeginTimeHourValLabel.TabIndex = i; i++;
            HourLabel.TabIndex = i; i++;
            ElapsedTimeHourValLabel.TabIndex = i; i++;
            EndTimeHourValLabel.TabIndex = i; i++;
            EndTimeAMPMValLabel.TabIndex = i; i++;
            BeginTimeAMPMValLabel.TabIndex = i; i++;

            AlertLevelGroupBox.TabIndex = i; i++;
            LesserOfLabel.TabIndex = i; i++;
            SetMultLabel.TabIndex = i; i++;
            AlertMultNumericUpDown.TabIndex = i; i++;
            SetCPMLabel.TabIndex = i; i++;
            AlertNumericUpDown.TabIndex = i; i++;
            EnableAlertPopupCheckBox.TabIndex = i; i++;
            SeriesAlertLevelCheckBox.TabIndex = i; i++;
            AdvancedAlertButton.TabIndex = i; i++;

            SoundsGroupBox.TabIndex = i; i++;
            PlaySoundsCheckBox.TabIndex = i; i++;
            SoundBeepRadioButton.TabIndex = i; i++;
            SoundClickRadioButton.TabIndex = i; i++;
            GraphOptionsButton.TabIndex = i; i++;
            ChatPopupButton.TabIndex = i; i++;

            GraphPanel.TabIndex = i; i++;

            ActiveGraphPanel.TabIndex = i; i++;
            ActiveGraphDrawPanel.TabIndex = i; i++;
            ActiveGraphClosePanel.TabIndex = i; i++;

            NuclearPictureBox.TabIndex = i; i++;
            BlinkLEDOffButton.TabIndex = i; i++;
            BlinkLEDOnButton.TabIndex = i; i++;
            MapLegendPictureBox.TabIndex = i; i++;
        }








        private void registerGeigerGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowRegistrationScreen();
        }
        /// <summary>
        /// Shows the registration start dialog modally and continues to the network registration
        /// only when it was not cancelled. The copy-protect key must not already be valid, and both
        /// a stored registration key (at least 20 characters after trimming) and a station name (at
        /// least 2 characters) must exist.
        /// </summary>
        private void ShowRegistrationScreen()
        {
            using (RegisterStartForm RegisterF = new RegisterStartForm(this))
            {
                if (DialogResult.Cancel == RegisterF.ShowDialog()) return;
            }
            if (RegRN.CopyProtectKeyIsGood()) return;
            string RegKeyRead;
            RegKeyRead = GlobalProps.GetRegistration().Trim();
            if (RegKeyRead.Length < 20) return; // don't even try, if no registration
            string Name = GlobalProps.GetStationName();
            if (Name.Length < 2) return;
            StartRegistrationProcess();
        }
        /// <summary>
        /// Starts an online registration through RNMessageForm and arms RegistrationTimer. If
        /// FinishRegistration is not reached within 10 seconds, the timer's tick reports failure.
        /// Status lines are written before the form checks, and the method returns silently if the
        /// message form is missing or disposed.
        /// </summary>
        private void StartRegistrationProcess()
        {
            ShowRNMsgStatus("Starting registration process.");
            if (this.RNMessageForm == null) return;
            if (RNMessageForm.IsDisposed) return;
            // Don't allow more than one registration launch per unit time (10 seconds)
            if (StartRegistrationtime.GetSecondsToNow() < 10)
            {
                ShowRNMsgStatus("The registration process can't be started within less than");
                ShowRNMsgStatus("10 seconds from the last registration start.");
                ShowRNMsgStatus("Seconds since last registration: " +
                    StartRegistrationtime.GetSecondsToNow().ToString("N0"));
                RNMessageForm.Show();
                RNMessageForm.BringToFront();
                return;
            }
            // The start time is recorded before the network checks, so even an attempt that stops
            // for lack of a connection begins a new 10-second lockout.
            StartRegistrationtime.SetToNow();
            // The no-connection prompt appears only while NetConnectionForRegistationShown is
            // false. Once it has been set, a later call with no network skips this block and goes
            // on to attempt registration anyway.
            if (!RNMessageForm.NetworkConnectionIsAvailable()
                && !NetConnectionForRegistationShown)
            {
                NetConnectionForRegistationShown = true;
                // Below subscription level 10 the user is offered phone registration. At 10 or
                // above, only a notice and the network troubleshooting screen are shown.
                if (SubscriptionLevel < 10)
                {
                    string YesNoMsg =
                        "There is no Internet connection available on this computer. An " +
                        "Internet connection is needed to register the software. If you " +
                        "are not able to connect to the Internet from this computer you can " +
                        "still register it on the phone. Would you like to register it on the phone now?";
                    DialogResult Result = MessageBox.Show(YesNoMsg,
                        MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Result == DialogResult.No) return;
                    DoPhoneRegistration(); return;
                }
                string OkMsg =
                    "There is no Internet connection available on this computer. An " +
                    "Internet connection is needed to register the software.";
                MessageBox.Show(OkMsg,
                    MessageBoxTitle, MessageBoxButtons.OK);
                ShowNetworkTroubleshoot();
                return;
            }
            string RegKey = GlobalProps.GetRegistration();
            string Name = GlobalProps.GetStationName();
            // These minimums (7 and 3 characters) are looser than the 20 and 2 required by
            // ShowRegistrationScreen. The identify screen is offered when the stored key or
            // station name is too short.
            if ((RegKey.Length < 7) || (Name.Length < 3))
            {
                string OkMsg;
                OkMsg =
                  "You have not yet entereed Identifying information. " +
                  "The next screen will allow you to enter ID information.";

                MessageBox.Show(OkMsg,
                MessageBoxTitle, MessageBoxButtons.OK);

                ShowIdentifyScreen();

            }
            RNMessageForm.StartRegistration();
            // 10000 ms is the window in which FinishRegistration must stop this timer. Otherwise
            // RegistrationTimer_Tick shows the failure message.
            RegistrationTimer.Interval = 10000;
            RegistrationTimer.Start();

        }
        private void DoPhoneRegistration()
        {
            MessageBox.Show("Phone registration is not enabled yet.",
                MessageBoxTitle, MessageBoxButtons.OK);
        }
        /// <summary>
        /// Completes a successful registration. It stops the timeout timer first, so no failure
        /// message can follow the success message. It then stores the new copy-protect key, leaves
        /// demo mode, and reinitialises the hardware and the network state.
        /// </summary>
        internal void FinishRegistration()
        {
            RegistrationTimer.Stop();
            RegRN.SetNewCopyProtectKey();
            IsInDemoMode = false;
            ClearDemoModeLabel();

            string OkMsg;
            OkMsg = "The registration process has completed.";
            MessageBox.Show(OkMsg, MessageBoxTitle,
                MessageBoxButtons.OK);

            using (ScanWarnForm ScanW = new ScanWarnForm(this))
            {
                ScanW.ShowDialog();
            }
            // Hardware detection runs after the modal scan warning has closed. Stations whose name
            // ends in "Remote" skip the Geiger configuration screen.
            FindAndSetUsbHidDevice();

            if (!GlobalProps.GetStationName().EndsWith("Remote"))
                ShowConfigureGeigerScreen();

            // Station data and graph/CPM data are cleared before the map timer fires after 100 ms
            // and CPM messaging restarts, so the new registration starts from empty data.
            Stations.FreeEverything();
            ClearAllGraphAndCPMData();
            ShowMainMapTimer.Interval = 100;
            ShowMainMapTimer.Start();
            StartCysaNiaCPMMessages(true);

            // The import reminder is armed only once. The flag is set before the 300000 ms
            // (5-minute) timer starts, so later registrations do not arm it again.
            if (!GlobalProps.GetAskedAboutGG4Import())
            {
                GlobalProps.SetAskedAboutGG4ImportTrue();
                GG4ImportTimer.Interval = 300000;
                GG4ImportTimer.Start();
            }



        }
        /// <summary>
        /// Opens a new data-log window filled with demo data; each call creates a separate
        /// instance.
        /// </summary>
        private void OpenPRMForDemo()
        {
            PRMDataLogForm NewPRM = new PRMDataLogForm(this, GCounterForm);
            NewPRM.Show();
            NewPRM.BringToFront();
            NewPRM.ShowDemoData();
        }



        private void convertAverageDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }




        private void troubleshootDataCablesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GoToWebSite("http://www.geigersupport.example/DataCables.htm");
        }





        /// <summary>
        /// Builds the encrypted firmware package in two steps. The .hex file is compressed to a
        /// .cmp file, and that .cmp file is then encrypted to a .enc file, so the compressed output
        /// must exist before encryption reads it.
        /// </summary>
        private void CompressHexFiles()
        {
            string encPW = "ENCRYPTION_PASSWORD_PLACEHOLDER";

            string ToDir = @"c:\Users\JDoe\RadiationNetwork\";
            string FromDir = @"C:\Users\JDoe\AJDoe\JDoe\WiGi\";
            CompressEncrypt.SaveFileToCompressed(FromDir + "WiGi.hex", ToDir + "WiGi.cmp");
            CompressEncrypt.SaveFileToEncrypted(ToDir + "WiGi.cmp", ToDir + "WiGi.enc", encPW);
            MessageBox.Show("Finished with the files.", MessageBoxTitle,
                MessageBoxButtons.OK);
        }




        private void compressHexFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CompressHexFiles();
        }
        /// <summary>
        /// Releases the counter hardware, discards any previous boot-loader form, and starts
        /// installing the firmware file in a fresh boot-loader form. ReEnableGeigerCounterForm is
        /// the call that resumes listening afterwards.
        /// </summary>
        internal void UpdateWiGiFirmware()
        {
            GCounterForm.CloseAndDisableHardware();

            if (WiGiBootForm != null)
            {
                if (!WiGiBootForm.IsDisposed)
                {
                    WiGiBootForm.FreeEverything();
                    WiGiBootForm.Dispose();
                }
                WiGiBootForm = null;
            }
            WiGiBootForm = new WiGiBootLoaderForm(this);
            // The current value of DownloadedHexFile is passed before being set to true. If the
            // flag is false, this call receives false, and every later call receives true.
            WiGiBootForm.InstallGCFile(DownloadedHexFile);

            DownloadedHexFile = true;
        }

        internal void ReEnableGeigerCounterForm()
        {
            GCounterForm.StartListening();
        }

        /// <summary>
        /// Renders the main graph into the shared GraphBitmap, then assigns it to the picture box.
        /// It does nothing until the bitmap and graph exist, the panel is visible and at least
        /// 10x10 pixels, and shutdown has not begun.
        /// </summary>
        private void DrawToGraphBitmap()
        {
            if (this.GraphBitmap == null) return;
            if (ShuttingDown) return;
            if (!GraphPanel.Visible) return;

            if (RNGraph == null) return;

            Size sz; sz = GraphPanel.Size;
            if (sz.Width < 10) return;
            if (sz.Height < 10) return;
            try
            {
                using (Graphics BitmapGraphics = Graphics.FromImage(this.GraphBitmap))
                {
                    if (BitmapGraphics == null) return;
                    bool ShowingSimulation;
                    // Simulation styling is used only when the form is ready to show it and the
                    // counter reports a simulation. Both conditions must hold.
                    ShowingSimulation = ReadyToShowSim && GCounterForm.IsSimulation();
                    RNGraph.Draw(sz.Width, sz.Height, BitmapGraphics,
                        GCounterForm.GetElapsedMinutes(), ShowingSimulation);

                }
                GraphPictureBox1.Image = this.GraphBitmap;
            }
            catch (Exception)
            {
                // do not interfere with multithreaded operation
            }

        }

        private void wiGiSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowwiGiSettings();
        }
        /// <summary>
        /// Opens the Wi-Gi settings through the counter form unless demo mode blocks it.
        /// </summary>
        internal void ShowwiGiSettings()
        {
            if (CheckIsInDemoMode()) return;
            GCounterForm.ShowWiGiForm();
        }
        private void UniversalChatButton_Click(object sender, EventArgs e)
        {
            if (ShuttingDown) return;
            ShowMainChatForm();
        }

        private void liveChatOverTheRadiationNetworkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UniversalChatButton_Click(sender, e);
        }
        /// <summary>
        /// Renders the active graph into ActiveGraphBitmap at the draw panel's current size, under
        /// the same visibility, size and shutdown guards as DrawToGraphBitmap. Any exception is
        /// swallowed.
        /// </summary>
        private void DrawToActiveGraphBitmap()
        {
            if (this.ActiveGraphBitmap == null) return;
            if (ShuttingDown) return;
            if (!ActiveGraphDrawPanel.Visible) return;
            if (RNGraph == null) return;

            Size sz; sz = ActiveGraphDrawPanel.Size;
            if (sz.Width < 10) return;
            if (sz.Height < 10) return;
            try
            {
                using (Graphics BitmapGraphics = Graphics.FromImage(this.ActiveGraphBitmap))
                {
                    if (BitmapGraphics == null) return;
                    ActvGraph.Draw(sz.Width, sz.Height, BitmapGraphics);
                }
                ActiveGraphPictureBox.Image = this.ActiveGraphBitmap;
            }
            catch (Exception)
            {
                // do not interfere with multithreaded operation
            }

        }

        /// <summary>
        /// Fires only if FinishRegistration did not stop the timer within its interval. It stops
        /// itself so the failure message is shown once per attempt.
        /// </summary>
        private void RegistrationTimer_Tick(object sender, EventArgs e)
        {
            RegistrationTimer.Stop();
            string OkMsg;
            OkMsg =
              "The registration was not successful. Please check your station name and registration key.";

            MessageBox.Show(OkMsg,
            MessageBoxTitle, MessageBoxButtons.OK);
        }
        /// <summary>
        /// Returns the centered station, but first drops it if its last transaction is more than
        /// 600 seconds old. For example, at 12:00:00 the cutoff is 11:50:00, so a station last
        /// heard at 11:49:30 is cleared and null is returned.
        /// </summary>
        internal CysaNiaStation GetCenteredStation()
        {
            if (this.CenteredStation != null)
            {
                ECTime TestDT = new ECTime();
                TestDT.SetToNow();
                TestDT.AddSeconds(-600); long MaxTicks;
                MaxTicks = TestDT.GetTicks();
                if (MaxTicks > this.CenteredStation.GetLastTransactTimeTicks())
                    this.CenteredStation = null;
            }
            return this.CenteredStation;
        }
        /// <summary>
        /// Null clears every station's center-map button. A station instead clears the main map's
        /// own centering first, so only one kind of centering is active at a time.
        /// </summary>
        internal void SetCenteredStation(CysaNiaStation SetTo)
        {
           if (SetTo == null)
               Stations.SetAllCenterMapButtonsToCleared();
            else
               if (this.MainMapForm != null) MainMapForm.ClearMapCentering();
           this.CenteredStation = SetTo;
        }

        private void graphInspectorUSBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string OkMsg;
            OkMsg = "The Inspector USB model is not available yet.";

            MessageBox.Show(OkMsg,
            MessageBoxTitle, MessageBoxButtons.OK);

        }
        /// <summary>
        /// Returns the cached Wi-Gi log form, creating it when missing or disposed. It returns null
        /// only during shutdown, which is why every caller checks for null.
        /// </summary>
        internal WiGiDataLogForm GetOpenWiGiDataLogForm()
        {
            if (ShuttingDown) return null;
            if (this.WiGiLogForm == null)
                this.WiGiLogForm = new WiGiDataLogForm(this);
            if (this.WiGiLogForm.IsDisposed)
                this.WiGiLogForm = new WiGiDataLogForm(this);
            return this.WiGiLogForm;
        }
        /// <summary>
        /// The log window opens only while the counter reports a running Wi-Gi; otherwise the user
        /// gets a notice.
        /// </summary>
        private void graphWiGiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!GCounterForm.WiGiIsRunning())
            {
                string OkMsg;
                OkMsg = "The Wi-Gi is not plugged in and running now.";

                MessageBox.Show(OkMsg, MessageBoxTitle, MessageBoxButtons.OK);
                return;
            }
            if (GetOpenWiGiDataLogForm() == null) return;
            this.WiGiLogForm.Show();
            if (this.WiGiLogForm.WindowState == FormWindowState.Minimized)
                this.WiGiLogForm.WindowState = FormWindowState.Normal;
            this.WiGiLogForm.BringToFront();
        }
        /// <summary>
        /// Passes one record to the log form and returns its result; it returns false without
        /// logging during shutdown.
        /// </summary>
        internal bool AddWiGiDataRec(WiGiDataRec Rec)
        {
            if (GetOpenWiGiDataLogForm() == null) return false;
            return this.WiGiLogForm.AddWiGiDataRec(Rec);
        }
        internal void FinishWiGuDataLog()
        {
            if (GetOpenWiGiDataLogForm() == null) return;
            this.WiGiLogForm.FinishDataLog();
        }
        private void historicalGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowLocalHistoricalGraph(false);
        }
        /// <summary>
        /// Reads the data files before the form is shown, so the data is loaded before
        /// FillGraphSeries runs after Show. ClearData is passed through to ReadAllDataFiles.
        /// </summary>
        internal void ShowLocalHistoricalGraph(bool ClearData)
        {
            if (this.ArcGraphForm == null)
                this.ArcGraphForm = new ArchiveGraphForm(this);
            if (this.ArcGraphForm.IsDisposed)
                this.ArcGraphForm = new ArchiveGraphForm(this);
            LocalHistData.ReadAllDataFiles(ClearData);

            this.ArcGraphForm.Show();
            if (this.ArcGraphForm.WindowState == FormWindowState.Minimized)
                this.ArcGraphForm.WindowState = FormWindowState.Normal;
            this.ArcGraphForm.BringToFront();
            this.ArcGraphForm.FillGraphSeries();
        }

        /// <summary>
        /// With a working connection the user must confirm before phone registration; without one
        /// it proceeds directly.
        /// </summary>
        private void doPhoneRegistrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (RNMessageForm.NetworkConnectionIsAvailable())
            {
                string YesNoMsg =
                    "There is an Internet connection available on this computer " +
                    "so it is not necessary to register by phone. Register by " +
                    "phone anyway?";

                DialogResult Result = MessageBox.Show(YesNoMsg,
                    MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (Result == DialogResult.No) return;
            }
            DoPhoneRegistration();
        }

        /// <summary>
        /// Reconfigures the COM port, but only for a chosen model whose hardware type is
        /// SerialPulse. After the port screen, the counter hardware is closed, the model is
        /// reloaded and listening restarts, so the newly chosen port is opened.
        /// </summary>
        private void configureCOMPortToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckIsInDemoMode()) return;

            string OkMsg = "";
            string ModStr = GlobalProps.GetGeigerModel();
            if (ModStr.Length < 2)
            {
                OkMsg = "You have not selected a geiger model yet.";

                MessageBox.Show(OkMsg, MessageBoxTitle, MessageBoxButtons.OK);
                return;
            }
            if (GCounterForm.GModels.GetGeigerHardwareByName(ModStr)
                != GeigerHardware.SerialPulse)
            {
                OkMsg = "Your Geiger Model: " + ModStr +
                    "\r\n does not have a serial port type connection " +
                    "so the COM port setting is not used for this model.";
                MessageBox.Show(OkMsg, MessageBoxTitle,
                       MessageBoxButtons.OK);
                return;
            }
            ShowConfigureGeigerPortsScreenIfNeeded();
            GCounterForm.CloseAndDisableHardware();
            GCounterForm.UpdateGeigerModel();
            GCounterForm.StartListening();
        }

        /// <summary>
        /// Loads the data files without clearing them, then creates or reuses the spreadsheet form.
        /// It fills the rows after Show and before BringToFront.
        /// </summary>
        internal void ShowArchiveSpreadSheetForm()
        {
            LocalHistData.ReadAllDataFiles(false);

            if (this.ArchiveSSForm == null)
                this.ArchiveSSForm = new ArchiveSSheetForm(this);
            if (this.ArchiveSSForm.IsDisposed)
                this.ArchiveSSForm = new ArchiveSSheetForm(this);
            this.ArchiveSSForm.Show();
            if (this.ArchiveSSForm.WindowState == FormWindowState.Minimized)
                this.ArchiveSSForm.WindowState = FormWindowState.Normal;
            this.ArchiveSSForm.FillRows();
            this.ArchiveSSForm.BringToFront();
        }
        /// <summary>
        /// Reuses or recreates the daily spreadsheet form and shows the given data file in it.
        /// </summary>
        internal void ShowArchiveDailySpreadSheetForm(string FileName)
        {
            if (this.ArchiveDailySSForm == null)
                this.ArchiveDailySSForm = new ArchiveDailySpreadsheetForm(this);
            if (this.ArchiveDailySSForm.IsDisposed)
                this.ArchiveDailySSForm = new ArchiveDailySpreadsheetForm(this);
            this.ArchiveDailySSForm.ShowWithDataFile(FileName);
        }
        private void historicalSpreadsheetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowArchiveSpreadSheetForm();
        }

        /// <summary>
        /// Drops the string when no GPS reader window is open or it has been disposed.
        /// </summary>
        internal void ForwardStringToGPSReader(string ToSend)
        {
            if (this.GPSReadForm == null) return;
            if (this.GPSReadForm.IsDisposed) return;
            GPSReadForm.ProcessGPSString(ToSend);
        }
        /// <summary>
        /// Releases station graphs and spreadsheets and disposes the cached windows and print
        /// image. Each field is nulled so the lazy getters above build fresh forms on the next
        /// request.
        /// </summary>
        private void MidnightFreeRAM()
        {
            Stations.FreeAllGraphsAndSSheets();

            if (this.ArchiveSSForm != null)
            {
                this.ArchiveSSForm.Hide();
                this.ArchiveSSForm.Dispose();
                this.ArchiveSSForm = null;
            }
            if (this.WiGiLogForm != null)
            {
                this.WiGiLogForm.FreeEverything();
                this.WiGiLogForm.Dispose();
                this.WiGiLogForm = null;
            }
            if (this.ConvertGGArcForm != null)
            {
                this.ConvertGGArcForm.Dispose();
                this.ConvertGGArcForm = null;
            }
            if (this.ArcGraphForm != null)
            {
                this.ArcGraphForm.FreeEverything();
                this.ArcGraphForm.Hide();
                this.ArcGraphForm.Dispose();
                this.ArcGraphForm = null;
            }
            if (this.PrintScreenImage != null)
            {
                this.PrintScreenImage.Dispose();
                this.PrintScreenImage = null;
            }
            if (this.ReportViewForm != null)
            {
                this.ReportViewForm.Hide();
                this.ReportViewForm.Dispose();
                this.ReportViewForm = null;
            }
            if (this.ConvertGGArcForm != null)
            {
                this.ConvertGGArcForm.Dispose();
                this.ConvertGGArcForm = null;
            }

        }

        private void viewCurrentSpreadsheetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            spreadsheetToolStripMenuItem_Click(sender, e);
        }

        private void viewHistoricalSpreadsheetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            historicalSpreadsheetToolStripMenuItem_Click(sender, e);
        }

        private void getEPACysaNiaDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the data-retrieval form only when the last CPM list arrived within 1440 minutes
        /// (24 hours), demo mode is off, and the subscription level is at least 10.
        /// </summary>
        private void ShowEPACysaNiaForm()
        {
            if (this.LastCPMListReceived.GetMinutesToNow() > (60 * 24)) return;
            if (CheckIsInDemoMode()) return;
            if (SubscriptionLevel < 10) return;
            if (EPARNForm == null) EPARNForm = new EPACysaNiaGetDataForm(this);
            if (EPARNForm.IsDisposed) EPARNForm = new EPACysaNiaGetDataForm(this);
            EPARNForm.Show();
            EPARNForm.BringToFront();
        }
        /// <summary>
        /// This is the whole hours of the local time-zone offset, negated. UTC 14 and local 9
        /// give 5, and UTC 02 and local 21 of the previous day also give 5.
        /// </summary>
        internal int GetTimeDifferenceForLocalToUTC()
        {
            // TimeSpan.Hours keeps only whole hours, so half-hour zones are truncated. An offset
            // of +5:30 gives -5, and -3:30 gives 3.
            return -TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).Hours;
        }



        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift+E is the only path to ShowEPACysaNiaForm in this class.
            if (e.Control && e.Shift && e.KeyCode == Keys.E) ShowEPACysaNiaForm();
        }








        /// <summary>
        /// Restores the two fixed addresses, reloads the user override from settings, and sends the
        /// next connection back to index 0.
        /// </summary>
        private void ResetServerIPs()
        {
            ServerIPs[(int)eServerIP.nodejs_prod] = "203.0.113.10";
            ServerIPs[(int)eServerIP.php_prod] = "203.0.113.11";
            ServerIPs[(int)eServerIP.override1] = GlobalProps.GetServerIPOverride1();
            CurrentServerIPIndex = 0;
        }



        /// <summary>
        /// Moves CurrentServerIPIndex to the next usable address, cycling through the array at most
        /// once. An entry counts as usable when it is at least 7 characters long and contains a
        /// dot. For example, with three slots and an empty override, stepping onto the override
        /// slot skips it and wraps to index 0. If no entry qualifies, the index resets to 0.
        /// </summary>
        private void MoveToNextServerIP()
        {
            // The override is reloaded each time so a setting changed while the program runs is
            // considered on the next move.
            ServerIPs[(int)eServerIP.override1] = GlobalProps.GetServerIPOverride1();
            for (int i = 0; i < ServerIPs.Length; i++)
            {
                CurrentServerIPIndex = CurrentServerIPIndex
                    + 1;
                if (CurrentServerIPIndex >= ServerIPs.Length) CurrentServerIPIndex = 0;
                if (ServerIPs[CurrentServerIPIndex].Length >= 7)
                    if (ServerIPs[CurrentServerIPIndex].Contains("."))
                        return;
            }
            CurrentServerIPIndex = 0;
        }



        private void ePACysaNiaGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowEPACysaNiaGraphForm();
        }
        /// <summary>
        /// Reuses or recreates the graph form, shows it, restores it from minimized and brings it
        /// forward.
        /// </summary>
        internal void ShowEPACysaNiaGraphForm()
        {
            if (this.EPAGraphForm == null)
                this.EPAGraphForm = new EPACysaNiaGraphForm(this);
            if (this.EPAGraphForm.IsDisposed)
                this.EPAGraphForm = new EPACysaNiaGraphForm(this);
            this.EPAGraphForm.Show();
            if (this.EPAGraphForm.WindowState == FormWindowState.Minimized)
                this.EPAGraphForm.WindowState = FormWindowState.Normal;
            this.EPAGraphForm.BringToFront();
        }
        /// <summary>
        /// Requests current history for one station, but only with a live message form, no
        /// shutdown, subscription level 10 or above, and a joined network.
        /// </summary>
        internal void StartSendingForCurrentHistory(string StationNameToGet)
        {
            if (this.RNMessageForm == null) return;
            if (this.ShuttingDown) return;
            if (SubscriptionLevel < 10) return;
            if (!GlobalProps.GetHasJoinedCysaNia()) return;
            RNMessageForm.StartSendingForCurrentHistory(StationNameToGet);
        }

    }
}
