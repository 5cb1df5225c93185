/*
 * Runs the main window's startup once registered, its local, remote and detector-failure popups,
 * tray minimising, opening of files and web pages, capture of the screen or graph to JPEG or
 * printer, and the hooks for the station network's server messages. Most of the network features
 * are gated on SubscriptionLevel 10 or above, with standard forms shown below that level. Child
 * forms live in fields and are created again only when null or disposed, otherwise reused. Timers
 * split work into steps: an alert schedules the email through StartAlertsTimer, a resize schedules
 * the tray hide through TaskTrayTimer, and printing captures PrintScreenImage, which the PrintPage
 * handler draws and then releases.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace TelvoTor
{
    public partial class MainForm : Form
    {
      /// <summary>
      /// Leaves demo mode and, if the setting asks for it, shows the identify-station dialog. A
      /// changed registration or name, or a bad copy-protect key, restarts registration; otherwise
      /// a changed detector model opens the Geiger setup. After that it clears graph data, starts
      /// listening and starts the map, message, tips and check timers.
      /// </summary>
      private void StartRegistered()
      {
        IsInDemoMode = false;
        DemoModeLabel.Visible = false;
        DrawToGraphBitmap();
        this.Update();

        if (GlobalProps.GetShowIdentifyFormAtStartup())
        {
          string UseModel = GlobalProps.GetGeigerModel();
          // Captured before the dialog so that changes made in it can be detected afterwards.
          string OldReg = GlobalProps.GetRegistration().Trim();
          string OldName = GlobalProps.GetStationName().Trim();

          // Without a graph the whole method ends here, before any dialog and before listening or
          // any timer starts.
          if (RNGraph == null) return;

          if (SubscriptionLevel < 10)
          {
            using (IdentifyStationStandardForm F = new IdentifyStationStandardForm(this))
            {
              F.ShowDialog();

              // The dialog is modal, and the application may begin closing while it is open;
              // returning skips everything after it.
              if (ShuttingDown) return;
            }
          }
          else
          {
            using (IdentifyStationForm F = new IdentifyStationForm(this))
            {
              F.ShowDialog();

              if (ShuttingDown) return;
            }
          }

          bool CheckOtherSettings= true;
          string Reg = GlobalProps.GetRegistration().Trim();
          if (Reg.Length >= 3)
          {
            string UseName = GlobalProps.GetStationName();
            if (UseName.Length > 1)
            {
              // Registration runs only for a registration of at least 3 characters and a name of
              // at least 2. Running it clears CheckOtherSettings, so the model check below is
              // skipped.
              if (!RegRN.CopyProtectKeyIsGood() || OldName != UseName || OldReg != Reg)
              {
                CheckOtherSettings = false;
                StartRegistrationProcess();
              }
            }
          }

          {
            // Read again after the dialog and any registration, and compared with UseModel from
            // before, so the Geiger setup opens only when the model really changed.
            string UseModel2 = GlobalProps.GetGeigerModel();

            // Station names ending in "Remote" never trigger the Geiger setup screen.
            if (GlobalProps.GetStationName().EndsWith("Remote"))
            {
              CheckOtherSettings = false;
            }

            if (CheckOtherSettings && UseModel != UseModel2)
            {
              ShowConfigureGeigerScreen();
            }

            RNGraph.SetFooter(GetFooterText());

            if (SubscriptionLevel >= 10)
            {
              if (RNMessageForm != null) RNMessageForm.ResetDescriptTimer();
            }

            DrawToGraphBitmap();
            this.Update();
            RefreshAllMaps();
          }
        }

        // This runs whether or not the identify dialog was shown, so listening always starts on
        // cleared graph and CPM data.
        ClearAllGraphAndCPMData();
        GCounterForm.StartListening();

        if (SubscriptionLevel >= 10 && GlobalProps.GetShowMainMapAutomatically() && GlobalProps.GetHasJoinedCysaNia())
        {
          // A one-shot 100 ms delay lets startup finish before the main map opens.
          ShowMainMapTimer.Interval = 100;
          ShowMainMapTimer.Start();
        }

        if (SubscriptionLevel >= 10)
        {
          StartCysaNiaCPMMessages(true);
        }

        if (GlobalProps.GetShowSequenceTips())
        {
          // 240000 ms is four minutes before the first tip.
          ShowTipsTimer.Interval = 240000;
          ShowTipsTimer.Start();
        }

        // The general check first fires 23 seconds after startup.
        GeneralCheckTimer.Interval = 23000;
        GeneralCheckTimer.Start();
      }


    
      /// <summary>
      /// Only sets the flag and shows the label; StartRegistered clears both.
      /// </summary>
      internal void SetToDemoMode()
      {
        IsInDemoMode = true;
        DemoModeLabel.Visible = true;
      }
      internal void ClearDemoModeLabel()
      {
        DemoModeLabel.Visible = false;
      }


      private void otherOptionsToolStripMenuItem_Click(object sender, EventArgs e)
      {
        ShowOtherOptionsForm();
      }
      private void configureAlertsToolStripMenuItem_Click(object sender, EventArgs e)
      {
        ShowAlertOptionsForm();
      }



      /// <summary>
      /// After the modal options dialog closes, an IP check is scheduled 2 seconds later and the
      /// click or beep radio buttons are set to match the saved sound setting, since the dialog may
      /// have changed either.
      /// </summary>
      private void ShowOtherOptionsForm()
      {
        using (OtherOptionsForm F1 = new OtherOptionsForm(this))
        {
          F1.ShowDialog();
          IPCheckTimer.Interval = 2000;
          IPCheckTimer.Start();
        }

        if (GlobalProps.GetUseClickNotBeep()) SoundClickRadioButton.Checked = true;
        else SoundBeepRadioButton.Checked = true;

        DrawToGraphBitmap();
        this.Update();
      }




      /// <summary>
      /// Keeps the small graph panel positioned and redrawn at every size. When the tray icon is
      /// enabled, the move to the tray waits for TaskTrayTimer.
      /// </summary>
      private void MainForm_Resize(object sender, EventArgs e)
      {
        SetActiveGraphPanelLocation();
        DrawToGraphBitmap();

        //Only start timer if show notify icon is enabled
        //When minimized real quick no timer with show would happen
        if (GlobalProps.GetShowNotifyIcon())
        {
          // Stopping first restarts the 100 ms wait, so a run of quick resize events gives only
          // one tick, 100 ms after the last.
          if (TaskTrayTimer.Enabled) TaskTrayTimer.Stop();
          TaskTrayTimer.Interval = 100;
          TaskTrayTimer.Start();
        }
      }
      /// <summary>
      /// Sizes the small graph panel to a fifth of the main graph panel and anchors it 80 pixels
      /// above the bottom: left side at subscription level 10 or above, right side below it. For
      /// example, a 1000 x 600 graph panel gives a 200 x 120 panel at (70, 400), or at (680, 400)
      /// for the standard level.
      /// </summary>
      private void SetActiveGraphPanelLocation()
      {
        Size AGPSize = ActiveGraphPanel.Size;
        Point AGPLoc = ActiveGraphPanel.Location;
        Size GPSize = GraphPanel.Size;

        AGPSize.Width = (int)(GPSize.Width * 0.2);
        AGPSize.Height = (int)(GPSize.Height * 0.2);
        ActiveGraphPanel.Size = AGPSize;

        if (SubscriptionLevel >= 10)
        {
          AGPLoc.X = 70;
          AGPLoc.Y = GPSize.Height - AGPSize.Height - 80;
        }
        else
        {
          AGPLoc.X = GPSize.Width - AGPSize.Width - 120;
          AGPLoc.Y = GPSize.Height - AGPSize.Height - 80;
        }
        ActiveGraphPanel.Location = AGPLoc;

        // The close strip sits at X 1 and Y equal to the small panel's height minus 21, which is
        // 99 in the example above.
        AGPLoc.X = 1;
        AGPLoc.Y = AGPSize.Height - 21;
        ActiveGraphClosePanel.Location = AGPLoc;

        DrawToActiveGraphBitmap();
      }

      /// <summary>
      /// Restores from the tray; a minimised window comes back maximised rather than normal.
      /// </summary>
      private void notifyIcon1_Click(object sender, EventArgs e)
      {
        notifyIcon1.Visible = false;
        this.Show();
        if (this.WindowState == FormWindowState.Minimized) this.WindowState = FormWindowState.Maximized;
        this.BringToFront();
      }
      private void notifyIcon1_MouseDown(object sender, MouseEventArgs e)
      {
      }

      private void TwoMinuteGuideTimer_Tick(object sender, EventArgs e)
      {
        TwoMinuteGuideTimer.Stop();
        ShowTwoMinuteGuide();
      }

      /// <summary>
      /// Brings the main window forward and shows one detector-failure window with its sound. A
      /// negative DetectorFailUseTime.GetMinutesToNow() suppresses both.
      /// </summary>
      internal void ShowDetectorFailure()
      {
        if (ShuttingDown) return;
        if (DetectorFailUseTime.GetMinutesToNow() < 0.0) return;

        Show();
        if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Maximized;
        notifyIcon1.Visible = false;
        this.BringToFront();
        this.Update();

        // When the window is already open, only the sound plays again, so repeated failures never
        // stack windows.
        if (DetectorFailForm != null && !DetectorFailForm.IsDisposed)
        {
          PlaySound(Application.StartupPath + "\\Sounds\\Detector.wav");
          return;
        }

        if (DetectorFailForm == null) DetectorFailForm = new DetectorFailureForm(this);
        if (DetectorFailForm.IsDisposed) DetectorFailForm = new DetectorFailureForm(this);
        DetectorFailForm.Show();
        DetectorFailForm.WindowState = FormWindowState.Normal;
        DetectorFailForm.Update();

        PlaySound(Application.StartupPath + "\\Sounds\\Detector.wav");
      }

      /// <summary>
      /// Disposes the failure window and clears the field. If the form was already disposed, only
      /// the field is cleared.
      /// </summary>
      internal void CloseDetectorFailForm()
      {
        if (ShuttingDown) return;
        if (DetectorFailForm == null) return;

        if (DetectorFailForm.IsDisposed) DetectorFailForm = null;
        else
        {
          DetectorFailForm.Hide();
          DetectorFailForm.Dispose();
          DetectorFailForm = null;
        }
      }

      /// <summary>
      /// An alert replaces any open detector-failure window. The CPM and time are stored before the
      /// repeat check, so the delayed email reports the most recent alert.
      /// </summary>
      internal void ShowAlertForm(int CPM, int AlertLevel)
      {
        if (ShuttingDown) return;

        if (DetectorFailForm != null && !DetectorFailForm.IsDisposed)
        {
          DetectorFailForm.Hide();
          DetectorFailForm.Dispose();
          DetectorFailForm = null;
        }

        KeepDelayedCPM = CPM;
        KeepDelayedAlertTime = new ECTime();
        KeepDelayedAlertTime.SetToNow();
        // When this check returns early, the email timer is not started and no window, popup or
        // sound appears.
        if (AlertsUseTime.GetMinutesToNow() < 0.0) return;   //see if alert should happen again

        // StartAlertsTimer_Tick calls CheckAndSendEMailAlerts two seconds later, which applies its
        // own send interval.
        StartAlertsTimer.Interval = 2000;   // Send emails alert after this delay
        StartAlertsTimer.Start();

        Show();
        if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Maximized;
        notifyIcon1.Visible = false;
        this.BringToFront();
        this.Update();

        // With popups turned off, the alert is only the sound.
        if (!EnableAlertPopupCheckBox.Checked)
        {
          PlaySound(Application.StartupPath + "\\Sounds\\Alert.wav");
          return;
        }

        if (AlertF == null) AlertF = new AlertForm(this, CPM, AlertLevel);
        if (AlertF.IsDisposed) AlertF = new AlertForm(this, CPM, AlertLevel);
        // UpdateAlert is called even on a newly built form, so the latest CPM and level reach it
        // either way.
        AlertF.UpdateAlert(CPM, AlertLevel);

        PlaySound(Application.StartupPath + "\\Sounds\\Alert.wav");
      }
      /// <summary>
      /// Only at subscription level 10 or above, and only when GetRemoteAlertsMinutesToNow() is not
      /// negative. The sound depends on PlaySounds alone. An open popup is only updated, without
      /// being shown or brought forward again, so focus is not taken on every remote alert.
      /// </summary>
      internal void ShowRemoteAlertForm(CysaNiaStation Station, bool PlaySounds, bool ShowPopup)
      {
        if (ShuttingDown) return;
        if (SubscriptionLevel < 10) return;
        if (GetRemoteAlertsMinutesToNow() < 0.0) return;   //see if remote alert should happen again

        if (PlaySounds) PlaySound(Application.StartupPath + "\\Sounds\\RemoteAlert.wav");
        if (!ShowPopup) return;

        if (RemoteAlertF != null)
        {
          if (RemoteAlertF.IsDisposed) RemoteAlertF = null;
          else
          {
            RemoteAlertF.UpdateTimesAndCount(Station);
            return;
          }
        }

        if (RemoteAlertF == null)
        {
          RemoteAlertF = new RemoteAlertForm(this);
          RemoteAlertF.UpdateTimesAndCount(Station);
        }

        RemoteAlertF.Show();
        RemoteAlertF.WindowState = FormWindowState.Normal;
        RemoteAlertF.Update();
        RemoteAlertF.BringToFront();
      }

      /// <summary>
      /// One-shot. The setting is checked again because it may have changed during the wait, and
      /// the window goes to the tray only if it is still minimised when the tick comes.
      /// </summary>
      private void TaskTrayTimer_Tick(object sender, EventArgs e)
      {
        TaskTrayTimer.Stop();
        if (!GlobalProps.GetShowNotifyIcon()) return;

        if (this.WindowState == FormWindowState.Minimized)
        {
          this.Hide();
          notifyIcon1.Visible = true;
        }
      }


      internal void ShowMainWindow()
      {
        notifyIcon1.Visible = false;
        this.Show();
        if (this.WindowState == FormWindowState.Minimized) this.WindowState = FormWindowState.Maximized;
        this.BringToFront();
      }

      /// <summary>
      /// Checks two known USB HID vendor and product pairs in turn. The first one connected whose
      /// model is not already selected prompts the user. Yes sets the baseline from
      /// GetBaselineForAutoUpdate, saves the model and tells the counter. Any answer ends the
      /// method, so the second device is checked only when the first is absent or already selected.
      /// </summary>
      private void FindAndSetUsbHidDevice()
      {
        if (!RegRN.CopyProtectKeyIsGood()) return;

        uint vendorId = 0x04D8;     // Microchip Technology
        uint productId = 0xF90E;    // Wi-Gi
        string temp = "";
        if (UsbHid.DeviceIsConnected(ref temp, vendorId, productId))
        {
          string GeigerModel = GlobalProps.GetGeigerModel();
          if ("Wi-Gi" != GeigerModel)
          {
            string Question = "The Wi-Gi is connected to your computer. Do you want to set the Wi-Gi as your Geiger model?";
            if (DialogResult.Yes != MessageBox.Show(Question, MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question)) return;
            int UseBase = GetBaselineForAutoUpdate("Wi-Gi");
            GlobalProps.SetUserBaseline(UseBase);
            GlobalProps.SetGeigerModel2("Wi-Gi");
            GCounterForm.UpdateGeigerModel();
            MessageBox.Show("The base value has been set to: " + UseBase.ToString("N0"), MessageBoxTitle, MessageBoxButtons.OK);
            return;
          }
        }

        vendorId = 0x6017;     // Monitor 4 (USB)
        productId = 0x2280;    // Monitor 4 (USB)
        temp = "";
        if (UsbHid.DeviceIsConnected(ref temp, vendorId, productId))
        {
          string GeigerModel = GlobalProps.GetGeigerModel();
          if ("Monitor 4 (USB)" != GeigerModel)
          {
            string Question = "The Monitor 4 (USB) is connected to your computer. Do you want to set the Monitor 4 (USB) as your Geiger model?";
            if (DialogResult.Yes != MessageBox.Show(Question, MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question)) return;
            int UseBase = GetBaselineForAutoUpdate("Monitor 4 (USB)");
            GlobalProps.SetUserBaseline(UseBase);
            GlobalProps.SetGeigerModel2("Monitor 4 (USB)");
            GCounterForm.UpdateGeigerModel();
            MessageBox.Show("The base value has been set to: " + UseBase.ToString("N0"), MessageBoxTitle, MessageBoxButtons.OK);
            return;
          }
        }
      }

      /// <summary>
      /// Baseline from the model's gamma value and the altitude in feet; a gamma below 1 gives 0.
      /// For example, gamma 1000 at 100 m: 328.08 ft, so 1000/100 + 0.328 * (0.9 + 1000/1000/1.3) =
      /// 10 + 0.328 * 1.669, about 10.55, which rounds to 11.
      /// </summary>
      private int GetBaselineForAutoUpdate(string GeigerModel)
      {
        double UseGamma = GCounterForm.GModels.GetGeigerGammaByName(GeigerModel);
        if (UseGamma < 1.0) return 0;
        double Alt = GetAltitude();
        Alt *= 3.280839895013123;	//convert meters to feet
        double Factor = (UseGamma / 100.0) + (Alt / 1000.0) * (0.9 + (UseGamma / 1000.0 / 1.3));

        return (int)Math.Round(Factor);
      }

      /// <summary>
      /// The viewer opens only when the report file was saved.
      /// </summary>
      private void reportToolStripMenuItem_Click(object sender, EventArgs e)
      {
        string UseFile = MainDataDirectory + "MyData\\Report.htm";

        LocalReport Rep = new LocalReport(this);
        if (!Rep.SaveReportFile(UseFile, true)) return;
        ShowReportViewForm(UseFile, "Report");
      }

      internal bool ShowReportViewForm(string FileName, string UseTitle)
      {
        if (ReportViewForm == null) ReportViewForm = new HTMLViewerForm(this, UseTitle);
        else if (ReportViewForm.IsDisposed) ReportViewForm = new HTMLViewerForm(this, UseTitle);

        if (!ReportViewForm.SetURL("file:///" + FileName)) return false;

        ReportViewForm.Show();
        ReportViewForm.WindowState = FormWindowState.Maximized;
        ReportViewForm.BringToFront();
        return true;
      }

      private void goToWebSiteToolStripMenuItem_Click(object sender, EventArgs e)
      {
        GoToWebSite("http://www.detector-shop.example");
      }
      /// <summary>
      /// Any failure to launch is reported in a message box and returns false; a null URL returns
      /// false silently.
      /// </summary>
      public bool GoToWebSite(string URL)
      {
        if (URL == null) return false;

        try { StartThroughShell(new ProcessStartInfo(URL)); }
        catch (Exception ex)
        {
          MessageBox.Show("Could not go to the web site:\r\n" + URL + "\r\n\r\nThe error was:\r\n" + ex.Message, MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return false;
        }

        return true;
      }
      /// <summary>
      /// Hands a file or web address to the shell. Mono on Linux cannot open one that is not a
      /// program itself, so there xdg-open is asked to open it.
      /// </summary>
      static void StartThroughShell(ProcessStartInfo Info)
      {
        // Only a Win32Exception on Unix falls back to xdg-open, and other platforms rethrow it.
        // Backslashes become forward slashes and the path is quoted, and xdg-open runs directly
        // with the shell turned off.
        try { Process.Start(Info); }
        catch (System.ComponentModel.Win32Exception)
        {
          if (Environment.OSVersion.Platform != PlatformID.Unix) throw;
          ProcessStartInfo Opener = new ProcessStartInfo("xdg-open", "\"" + Info.FileName.Replace('\\', '/') + "\"");
          Opener.UseShellExecute = false;
          Process.Start(Opener);
        }
      }

      /// <summary>
      /// A missing file returns false silently, whatever ShowError is. Only launch failures can
      /// show the message.
      /// </summary>
      internal bool StartProgramOrFile(string FileName, bool ShowError)
      {
        if (FileName == null) return false;
        if (!File.Exists(FileName)) return false;

        Process AProcess = new Process();
        try
        {
          AProcess.StartInfo.FileName = FileName;
          AProcess.StartInfo.Verb = "";
          AProcess.StartInfo.CreateNoWindow = false;
          AProcess.StartInfo.ErrorDialog = false;
          StartThroughShell(AProcess.StartInfo);
        }
        catch (Exception ex)
        {
          if (ShowError) MessageBox.Show("Could not start the file: \r\n" + FileName + "\r\n\r\nThe error was:\r\n" + ex.Message, MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return false;
        }

        return true;
      }



      /// <summary>
      /// Sends the alert email using the CPM and time stored by ShowAlertForm. It needs sending
      /// enabled, a monitoring person, a station name and a valid address. The cycle delay is at
      /// least 5 minutes, with 0.4 minutes of slack: with a setting of 3, 5 is used and a send is
      /// allowed after 4.6 minutes.
      /// </summary>
      private void CheckAndSendEMailAlerts()
      {
        if (ShuttingDown) return;

        if (!GlobalProps.GetEMailEnableSending()) return;
        if ("" == GlobalProps.GetPersonMonitoring()) return;
        if ("" == GlobalProps.GetStationName()) return;
        string ToAddress = MailData.GetFirstValidAddressToSend();
        if (ToAddress == "") return;

        int UseEMailCycleDelay = GlobalProps.GetEMailCycleDelay();
        if (UseEMailCycleDelay < 5) UseEMailCycleDelay = 5;
        if (EmailAlertSentTime.GetMinutesToNow() < UseEMailCycleDelay - 0.4) return;    //to not send too fast

        // Stamped before sending, so a failed send still waits a full cycle before the next try.
        EmailAlertSentTime.SetToNow();

        string CCHeaderList = MailData.GetEnabledCCHeaderList();
        string TheCCRecipientList = MailData.GetEnabledCCRecipientList();

        if (MailAlertForm == null) MailAlertForm = new SendMailForm(this);
        else if (MailAlertForm.IsDisposed) MailAlertForm = new SendMailForm(this);

        MailAlertForm.StartSending(false, KeepDelayedCPM, KeepDelayedAlertTime.GetIndex(), ToAddress, CCHeaderList, TheCCRecipientList);
      }


      /// <summary>
      /// One-shot; stopping first keeps each alert to a single email attempt.
      /// </summary>
      private void StartAlertsTimer_Tick(object sender, EventArgs e)
      {
        StartAlertsTimer.Stop();

        if (ShuttingDown) return;

        CheckAndSendEMailAlerts();
      }

      /// <summary>
      /// Opens the same mail form the alerts use, so sending can be watched and tested.
      /// </summary>
      private void troubleshootEmailAlertsToolStripMenuItem_Click(object sender, EventArgs e)
      {
        //Alerts
        if (MailAlertForm == null) MailAlertForm = new SendMailForm(this);
        else if (MailAlertForm.IsDisposed) MailAlertForm = new SendMailForm(this);
        MailAlertForm.Show();
        MailAlertForm.WindowState = FormWindowState.Normal;
        MailAlertForm.BringToFront();
        MailAlertForm.Update();
      }

      private void GraphOptionsButton_Click(object sender, EventArgs e)
      {
        ShowGraphOptionsForm();
      }

      private void testTimeIndexToolStripMenuItem_Click(object sender, EventArgs e)
      {
      }

      private void readMeToolStripMenuItem_Click(object sender, EventArgs e)
      {
        if (SubscriptionLevel < 10) GoToWebSite("http://www.monitor-hub.example/GG5StdReadme.htm");
        else GoToWebSite("http://www.monitor-hub.example/GG5NetReadme.htm");
      }

      /// <summary>
      /// The graph is redrawn after the dialog closes, whether it was cancelled or not, to repaint
      /// what the dialog covered. On OK this happens before the capture, so the file gets a fresh
      /// graph.
      /// </summary>
      private void saveScreenToolStripMenuItem_Click(object sender, EventArgs e)
      {
        SaveFileDialog1.Filter = "JPEG Image Files (*.jpg)|*.jpg";
        SaveFileDialog1.RestoreDirectory = false;
        SaveFileDialog1.InitialDirectory = MainDataDirectory + "MyData\\Graphs";
        SaveFileDialog1.AddExtension = true;
        SaveFileDialog1.Title = MessageBoxTitle;
        if (SubscriptionLevel < 10) SaveFileDialog1.FileName = GetFileNameString("GGScrn_", ".jpg");
        else SaveFileDialog1.FileName = GetFileNameString("CysaNiaScrn_", ".jpg");
        if (SaveFileDialog1.ShowDialog() != DialogResult.OK)
        {
          DrawToGraphBitmap();
          this.Update();
          return;
        }

        DrawToGraphBitmap();
        this.Update();
        string FileName = SaveFileDialog1.FileName;
        if (SaveScreenToFile(FileName, true))
        {
          MessageBox.Show("The screen has been saved to:\r\n" + FileName, MessageBoxTitle, MessageBoxButtons.OK);
        }
      }

      /// <summary>
      /// Builds prefix + YYMMDD_HHMM + extension from local time, with each part padded to two
      /// digits, so month 3 becomes 03. The year is taken modulo 100. Names repeat within the same
      /// minute.
      /// </summary>
      internal string GetFileNameString(string FirstPart, string Extension)
      {
        ECTime UseTime = new ECTime();
        UseTime.SetToNow();
        int yr = UseTime.GetLocalYear() % 100;
        string TmpYrString = yr.ToString();
        if (TmpYrString.Length == 1) TmpYrString = "0" + TmpYrString;

        string TmpMoString = UseTime.GetLocalMonth().ToString();
        if (TmpMoString.Length == 1) TmpMoString = "0" + TmpMoString;
        string TmpDyString = UseTime.GetLocalDay().ToString();
        if (TmpDyString.Length == 1) TmpDyString = "0" + TmpDyString;

        string TmpHrString = UseTime.GetLocalHour().ToString();
        if (TmpHrString.Length == 1) TmpHrString = "0" + TmpHrString;
        string TmpMinString = UseTime.GetLocalMinute().ToString();
        if (TmpMinString.Length == 1) TmpMinString = "0" + TmpMinString;

        string TempString = FirstPart + TmpYrString + TmpMoString + TmpDyString + "_" + TmpHrString + TmpMinString + Extension;
        return TempString;
      }

      /// <summary>
      /// Captures the whole form at its outer size into a JPEG. A size under 10 pixels on either
      /// side returns false. Only errors from Save are caught and reported, and the finally block
      /// always disposes the bitmap.
      /// </summary>
      internal bool SaveScreenToFile(string FileName, bool ShowError)
      {
        using (Graphics g = this.CreateGraphics())
        {
          Size UseSize = this.Size;

          if (g == null) return false;
          if (UseSize.Width < 10) return false;
          if (UseSize.Height < 10) return false;

          Bitmap screeniBitMap = new Bitmap(UseSize.Width, UseSize.Height, g);
          Rectangle srcRect;
          try
          {
            srcRect = new Rectangle(0, 0, UseSize.Width, UseSize.Height);
            this.DrawToBitmap(screeniBitMap, srcRect);
            // The image is written by native code, which takes the path as given, so the
            // separators are those of the system (the same path on Windows).
            try { screeniBitMap.Save(FileName.Replace('\\', System.IO.Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Jpeg); }
            catch (Exception ex)
            {
              if (ShowError) MessageBox.Show("Error: Can not save the image file.\r\n" + FileName + "\r\n" + ex.Message, MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
              return false;
            }
          }
          finally
          {
            if (screeniBitMap != null) screeniBitMap.Dispose();
          }
        }

        return true;
      }

      /// <summary>
      /// Captures the graph picture box as it is shown, not GraphBitmap itself, which only has to
      /// exist. Any exception during capture or saving returns false, with a message if asked.
      /// </summary>
      private bool SaveGraphToFile(string FileName, bool ShowError)
      {
        if (GraphBitmap == null) return false;
        Size UseSize = GraphPictureBox1.Size;

        if (UseSize.Width < 10) return false;
        if (UseSize.Height < 10) return false;

        try
        {
          using (Graphics g = GraphPictureBox1.CreateGraphics())
          {
            if (g == null) return false;

            using (Bitmap screeniBitMap = new Bitmap(UseSize.Width, UseSize.Height, g))
            {
              if (screeniBitMap == null) return false;
              Rectangle srcRect = new Rectangle(0, 0, UseSize.Width, UseSize.Height);
              GraphPictureBox1.DrawToBitmap(screeniBitMap, srcRect);
              screeniBitMap.Save(FileName.Replace('\\', System.IO.Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Jpeg);
            }
          }

          return true;
        }
        catch (Exception ex)
        {
          if (ShowError) MessageBox.Show("Error: Can not save the image file.\r\n" + FileName + "\r\n" + ex.Message, MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return false;
        }
      }

      /// <summary>
      /// Cancel on the print dialog stops before any capture. The graph is redrawn and captured
      /// into PrintScreenImage, and the PrintPage handler prints it in landscape.
      /// </summary>
      private void printGraphToolStripMenuItem_Click(object sender, EventArgs e)
      {
        ScreenPrintDocument.DocumentName = "GalviTix Main Graph";
        if (DialogResult.Cancel == printDialog1.ShowDialog()) return;

        DrawToGraphBitmap();
        this.BringToFront();
        this.Update();

        using (Graphics g = GraphPictureBox1.CreateGraphics())
        {
          if (g == null) return;

          Size UseSize = GraphPictureBox1.Size;
          PrintScreenImage = new Bitmap(UseSize.Width, UseSize.Height, g);

          Rectangle srcRect = new Rectangle(0, 0, UseSize.Width, UseSize.Height);
          GraphPictureBox1.DrawToBitmap(PrintScreenImage, srcRect);
        }
        ScreenPrintDocument.DefaultPageSettings.Landscape = true;
        ScreenPrintDocument.Print();
      }

      /// <summary>
      /// Same as the graph print but captures the whole form.
      /// </summary>
      private void printScreenToolStripMenuItem_Click(object sender, EventArgs e)
      {
        ScreenPrintDocument.DocumentName = "GalviTix Main Screen";
        if (DialogResult.Cancel == printDialog1.ShowDialog()) return;

        DrawToGraphBitmap();
        this.BringToFront();
        this.Update();

        using (Graphics g = this.CreateGraphics())
        {
          if (g == null) return;

          Size UseSize = this.Size;
          PrintScreenImage = new Bitmap(UseSize.Width, UseSize.Height, g);

          Rectangle srcRect = new Rectangle(0, 0, UseSize.Width, UseSize.Height);
          this.DrawToBitmap(PrintScreenImage, srcRect);
        }
        ScreenPrintDocument.DefaultPageSettings.Landscape = true;
        ScreenPrintDocument.Print();
      }
      /// <summary>
      /// Page bounds are in hundredths of an inch, so the image gets a one-inch margin on each side
      /// and is stretched to fill the rest, without keeping its aspect ratio. Drawing errors are
      /// ignored. HasMorePages is never set, so one page prints, and the image is released so the
      /// next print captures a fresh one.
      /// </summary>
      private void ScreenPrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
      {
        if (PrintScreenImage == null) return;

        Rectangle UseRect = ScreenPrintDocument.DefaultPageSettings.Bounds;
        UseRect.X += 100;
        UseRect.Y += 100;
        UseRect.Width -= 200;
        UseRect.Height -= 200;

        try { e.Graphics.DrawImage(PrintScreenImage, UseRect); }
        catch (Exception) { }

        PrintScreenImage.Dispose();
        PrintScreenImage = null;
      }

      #region New Features

      /// <summary>
      /// One-shot four-minute timer. The setting is checked again and the tip shown without error
      /// messages.
      /// </summary>
      private void ShowTipsTimer_Tick(object sender, EventArgs e)
      {
        ShowTipsTimer.Stop();

        if (GlobalProps.GetShowSequenceTips())
        {
          ShowNextTip(false);
        }
      }

      /// <summary>
      /// Reloads the tips file each time. Both a failed read and an empty tip list count as not yet
      /// downloaded, and the message appears only when ShowError is true.
      /// </summary>
      private void ShowNextTip(bool ShowError)
      {
        //load from file
        if (TipsForm == null) TipsForm = new ShowTipsForm(this);
        if (TipsForm.IsDisposed) TipsForm = new ShowTipsForm(this);
        if (!TipsForm.ReadFromTextFile())
        {
          if (ShowError) MessageBox.Show("Tips information has not been downloaded yet.", MessageBoxTitle, MessageBoxButtons.OK);
          return;
        }

        if (TipsForm.GetTipCount() == 0)
        {
          if (ShowError) MessageBox.Show("Tips information has not been downloaded yet.", MessageBoxTitle, MessageBoxButtons.OK);
          return;
        }

        TipsForm.ShowNextTipScreen();
      }

      internal void ShowEnvironmentInfo()
      {
        string TempMsg;
        TempMsg =
          "Operating system: " + Environment.OSVersion.ToString() + "\r\n" +
          "Major version: " + Environment.OSVersion.Version.Major.ToString() + "\r\n" +
          "Minor version: " + Environment.OSVersion.Version.Minor.ToString() + "\r\n" +
          "Major Revision: " + Environment.OSVersion.Version.MajorRevision.ToString() + "\r\n" +
          "Minor Revision: " + Environment.OSVersion.Version.MinorRevision.ToString();
        MessageBox.Show(TempMsg, MessageBoxTitle, MessageBoxButtons.OK);
      }

      private void showOperatingSystemToolStripMenuItem_Click(object sender, EventArgs e)
      {
        ShowEnvironmentInfo();
      }

      #endregion

      #region Find GalviTix Server Address Stuff

      /// <summary>
      /// Starts downloading the server list into ServersFileName, which GetIPsFromServersFile
      /// reads.
      /// </summary>
      private void UpdateServerIP()
      {
        if (ShuttingDown) return;

        if (ServerIPForm == null) ServerIPForm = new GetServerIPForm(this);
        else if (ServerIPForm.IsDisposed) ServerIPForm = new GetServerIPForm(this);

        string URL = "http://www.monitor-hub.example/rnservers.txt";
        ServerIPForm.StartHttp(URL, ServersFileName, false);
      }

      /// <summary>
      /// Applies the server address from the file, restarts network messages in response-only mode
      /// and starts GetIPFormTimer for one second.
      /// </summary>
      internal void UpdateIPResults()
      {
        GetIPsFromServersFile();

        StartCysaNiaCPMMessages(true);
        GetIPFormTimer.Interval = 1000;
        GetIPFormTimer.Start();
      }

      /// <summary>
      /// Takes the first non-empty line containing "Primary Server:" and stores the text between
      /// its first and any second colon, trimmed, as both server overrides. For example, "Primary
      /// Server: abc" gives "abc". With no such line or no file, nothing changes; read errors are
      /// shown in a message box.
      /// </summary>
      private void GetIPsFromServersFile()
      {
        if (!File.Exists(ServersFileName)) return;

        try
        {
          string Line;
          string[] Columns;
          using (StreamReader sr = new StreamReader(ServersFileName))
          {
            while (sr.Peek() >= 0)
            {
              Line = sr.ReadLine();
              if (Line == null) continue;
              Line = Line.Trim();
              if (Line == "") continue;

              //look for the Primary Server line
              if (!Line.Contains("Primary Server:")) continue;

              Columns = Line.Split(':');
              if (Columns.Length >= 2)
              {
                GlobalProps.SetServerIPOverride1(Columns[1].Trim());
                GlobalProps.SetServerIPOverride2(Columns[1].Trim());
                return;
              }
            }
          }
        }
        catch (Exception ex)
        {
          MessageBox.Show("Error: Could not read the file: \r\n" + ServersFileName + "\r\n" + ex.Message, MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }

      /// <summary>
      /// Needs subscription level 10 or above and a joined network. Creates the message form if
      /// needed. When TempEnableSend is false, sending is forced to response-only whatever the
      /// caller asked.
      /// </summary>
      internal void StartCysaNiaCPMMessages(bool ResponseOnly)
      {
        if (SubscriptionLevel < 10) return;
        if (!GlobalProps.GetHasJoinedCysaNia()) return;

        if (RNMessageForm == null) RNMessageForm = new CysaNiaMessageForm(this);
        else if (RNMessageForm.IsDisposed) RNMessageForm = new CysaNiaMessageForm(this);

        if (!TempEnableSend) ResponseOnly = true;
        RNMessageForm.StartSendingCPM3(ResponseOnly);
      }

      /// <summary>
      /// Null or empty lists return before the timestamp, so LastCPMListReceived marks only lists
      /// that had content. The stations are updated, saved and then shown on the maps.
      /// </summary>
      internal void UpdateCysaNiaCPM2Messages(List<string> CPMList, CysaNiaMessageForm MsgForm)
      {
        if (ShuttingDown) return;
        if (SubscriptionLevel < 10) return;

        if (CPMList == null) return;
        if (CPMList.Count == 0) return;

        LastCPMListReceived.SetToNow();

        Stations.UpdateFromCPM2Messages(CPMList);
        Stations.SaveToFile("");
        RefreshAllMaps();
      }

      /// <summary>
      /// Updates both map windows when they are open, then the maps in MapRecs.
      /// </summary>
      internal void RefreshAllMaps()
      {
        if (ShuttingDown) return;
        if (SubscriptionLevel < 10) return;

        if (MainMapForm != null && !MainMapForm.IsDisposed) MainMapForm.UpdateMap();
        if (SecondMapForm != null && !SecondMapForm.IsDisposed) SecondMapForm.UpdateMap();
        MapRecs.RefreshAllMaps();
      }


      /// <summary>
      /// Updates station descriptions and saves them; unlike CPM messages, the maps are not
      /// refreshed here.
      /// </summary>
      internal void UpdateDescriptionsFromServer(List<string> DescriptList, CysaNiaMessageForm MsgForm)
      {
        if (ShuttingDown) return;
        if (SubscriptionLevel < 10) return;
        if (!GlobalProps.GetHasJoinedCysaNia()) return;

        Stations.UpdateFromDescriptMessages(DescriptList);
        Stations.SaveToFile("");
      }

      /// <summary>
      /// Chat is applied only when all chat is enabled and the list has entries.
      /// </summary>
      internal void UpdateChatFromServer(List<string> ChatList, CysaNiaMessageForm MsgForm)
      {
        if (ShuttingDown) return;
        if (SubscriptionLevel < 10) return;
        if (!GlobalProps.GetHasJoinedCysaNia()) return;
        if (!GlobalProps.GetEnableAllChat()) return;
        if (ChatList.Count > 0) ChatRecords.UpdateFromChatMessages(ChatList);
      }

      /// <summary>
      /// The main button is shown, and the map windows' buttons too when those windows are open.
      /// </summary>
      internal void ShowAllChatPopupButtons()
      {
        if (ShuttingDown) return;
        if (SubscriptionLevel < 10) return;
        if (!GlobalProps.GetEnableAllChat()) return;
        if (!GlobalProps.GetHasJoinedCysaNia()) return;

        ChatPopupButton.Visible = true;
        if (MainMapForm != null && !MainMapForm.IsDisposed) MainMapForm.ShowChatPopupButton();
        if (SecondMapForm != null && !SecondMapForm.IsDisposed) SecondMapForm.ShowChatPopupButton();
      }
      /// <summary>
      /// Unlike showing, hiding skips the subscription and setting checks, so it always hides the
      /// buttons unless the application is closing.
      /// </summary>
      internal void HideAllChatPopupButtons()
      {
        if (ShuttingDown) return;

        ChatPopupButton.Visible = false;
        if (MainMapForm != null && !MainMapForm.IsDisposed) MainMapForm.HideChatPopupButton();
        if (SecondMapForm != null && !SecondMapForm.IsDisposed) SecondMapForm.HideChatPopupButton();
      }

      #endregion

    }
}
