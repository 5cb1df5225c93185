/*
 * Reads counts from a USB HID device on a BackgroundWorker and forwards them to the
 * GeigerCounterForm. The constructor picks the vendor and product IDs from the model string, and
 * ConnectToMonitor4 starts StartTimer, whose ticks launch the worker whenever it is idle, so a run
 * that ends is retried about two seconds later. The worker opens the device, polls it in a loop
 * and reaches the UI thread only through ReportProgress: a positive percentage carries a count for
 * the Geiger form, zero carries a status line for the text box. IsStarted is shared by these
 * handlers and FreeEverything, which clears it before cancelling.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;




namespace TelvoTor {
  public partial class SECMonitor4Form : Form {
    private GeigerCounterForm GeigerForm;
    /// <summary>
    /// While false, ProgressChanged discards every report from the worker.
    /// </summary>
    private bool IsStarted = true;
    private uint VendorID = 6017;
    private uint ProductID = 2281;

    /// <summary>
    /// Written only by the worker thread and reset to zero at the start of each run.
    /// </summary>
    private long TotalBytesRead;

    private SECMonitor4Form() {
      InitializeComponent();
    }


    /// <summary>
    /// A model string matching neither name keeps the field defaults, which equal the first model's
    /// pair.
    /// </summary>
    public SECMonitor4Form(GeigerCounterForm UseGeigerForm, string Model) {
      InitializeComponent();

      if (Model == "Digilert 200") {
        VendorID = 6017;
        ProductID = 2281;
      }
      if (Model == "Monitor 4 (USB)") {
        VendorID = 24599;
        ProductID = 8832;
      }

      GeigerForm = UseGeigerForm;
      USBBackgroundWorker.WorkerReportsProgress = true;
      USBBackgroundWorker.WorkerSupportsCancellation = true;
    }

    /// <summary>
    /// True only for the second model's ID pair with a worker run in progress.
    /// </summary>
    internal bool Monitor4IsRunning() {
      if (VendorID != 24599) {
        return false;
      }
      if (ProductID != 8832) {
        return false;
      }

      if (!USBIsBusy()) {
        return false;
      }

      return true;
    }


    internal bool USBIsBusy() {
      try {
        return USBBackgroundWorker.IsBusy;
      }
      catch (System.Exception e) {
        ShowStatus("Error in IsBusy for USB background process.");
        ShowStatus(e.Message);
        return false;
      }

    }


    internal bool USBIsStarted() {
      return IsStarted;
    }

    internal void FreeEverything() {
      // Cleared first so progress messages still queued from the worker are ignored by
      // ProgressChanged.
      IsStarted = false;

      try {
        if (USBBackgroundWorker.IsBusy) {
          if (!USBBackgroundWorker.CancellationPending) {
            USBBackgroundWorker.CancelAsync();
          }

          // Blocks the calling thread for at most 300 ms in total, giving the worker loop, which
          // checks CancellationPending on each pass, time to exit; it does not wait any longer
          // than that.
          System.Threading.Thread.Sleep(100);

          if (USBBackgroundWorker.IsBusy) {
            System.Threading.Thread.Sleep(200);
          }
        }
      }
      catch (System.Exception e) {
        ShowStatus("Error on closing USB background process: " + e.Message);

      }

    }

    internal void ShowStatus(string Status) {
      // Clears the log once it passes 80,000 characters so the text box does not grow without
      // bound.
      if (MainTextBox.Text.Length > 80000) {
        MainTextBox.Text = "";
      }
      MainTextBox.AppendText(Status + "\r\n");
    }

    private void SECMonitor4Form_FormClosing(object sender, FormClosingEventArgs e) {
      // Closing only hides the form, so this instance and its worker stay available for later use.
      e.Cancel = true;
      this.Hide();
    }

    internal bool ConnectToMonitor4() {
      // Each tick restarts the worker if it is idle, so a run that ended, for example on
      // unplugging, is retried every 2,000 ms.
      StartTimer.Interval = 2000;
      StartTimer.Start();

      return true;

    }

    private void ReadTimer_Tick(object sender, EventArgs e) {
    }

    private void USBBackgroundWorker_DoWork(object sender, DoWorkEventArgs e) {

      int CPM = 0;
      int ReportedModel = 0;
      ECTime LastData = new ECTime();
      LastData.SetToNow();
      Int64 TotalReports = 0;
      OpenHidInfo Info;
      Info.DevicePathName = "";
      Info.DeviceHandle = null;

      BackgroundWorker worker = (BackgroundWorker)sender;

      try {
        if (worker.CancellationPending == true) {
          e.Cancel = true;
          return;
        }

        worker.ReportProgress(0, "Started USB background thread.");



        string Status = "";
        TotalBytesRead = 0;

        Info = UsbHid.GetDeviceHandle(
        ref Status, VendorID, ProductID);

        // A zero report length would make the modulo arithmetic below divide by zero, so the run
        // ends here.
        if (Info.InReportLength < 1) {
          worker.ReportProgress(0, "Error: Info.InReportLength < 1.");
          e.Cancel = true;
          return;
        }


        int[] OldData = new int[Info.InReportLength];

        // Returns without setting Cancel; the run completes normally and a later StartTimer tick
        // tries again.
        if (Info.DeviceHandle == null) {
          worker.ReportProgress(0, "The device was not found.");
          return;
        }
        else {
          worker.ReportProgress(0, "Found the device.");
        }

        while (true) {
          if (worker.CancellationPending == true) {
            e.Cancel = true;
            return;
          }

          Status = "";
          byte[] DataBuffer = new byte[16];

          int BytesRead = UsbHid.ReadData(ref Status, Info, ref DataBuffer, 1024);
          // Counts whole reports: 16 bytes read with an 8-byte report length adds 2.
          TotalReports += BytesRead / Info.InReportLength;

          // With no data, polling repeats every 50 ms until more than 2 seconds have passed since
          // the last successful read, then the run ends.
          if (BytesRead <= 0) {
            if (LastData.GetSecondsToNow() > 2) {
              worker.ReportProgress(0, "SEC USB Device is unplugged or not");
              worker.ReportProgress(0, "sending any data.");
              e.Cancel = true;
              return;
            }
            System.Threading.Thread.Sleep(50);
          }
          else {
            LastData.SetToNow();
            TotalBytesRead += BytesRead;

            // A partial report would shift the position of every later byte, so the run is
            // abandoned.
            if (BytesRead % Info.InReportLength != 0) {
              worker.ReportProgress(0, "Error: BytesRead % Info.InReportLength) != 0.");
              e.Cancel = true;
              return;
            }

            if (Status != "") {
              worker.ReportProgress(0, Status);
            }

            // Count modulo the report length gives the byte's position within its report; with
            // length 8, Counts 1 and 9 both land at position 1.
            for (int Count = 0; Count < BytesRead; Count++) {

              int Index = Count % Info.InReportLength;
              int NewValue = DataBuffer[Count];

              OldData[Index] = NewValue;


              if (Count % Info.InReportLength == 1) {
                CPM = DataBuffer[Count];
              }

              if (Count % Info.InReportLength == 5) {
                int ReadReportedModel = DataBuffer[Count];

                // A count is forwarded only when the position-5 byte changes from the previous
                // report, the count is nonzero and more than 250 reports have arrived; it travels
                // as the percentage so ProgressChanged routes it to UpdateFromPulse.
                if (ReadReportedModel != ReportedModel && CPM != 0 && TotalReports > 250) {
                  worker.ReportProgress(CPM, "");
                }
                ReportedModel = ReadReportedModel;
              }
            }
            System.Threading.Thread.Sleep(5);
          }
        }
      }
      catch (System.Exception e2) {
        worker.ReportProgress(0, "Error in USB Background process:");
        worker.ReportProgress(0, e2.Message);
        e.Cancel = true;
      }
      finally {
        // Runs on every exit path, including cancellation and the not-found return, closing the
        // handle if one was opened.
        if (Info.DeviceHandle != null &&
          !Info.DeviceHandle.IsInvalid) {
          Info.DeviceHandle.Close();
          Info.DeviceHandle = null;
        }
      }

    }

    private void USBBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e) {

      if (!IsStarted) {
        return;
      }

      int PData = e.ProgressPercentage;

      if (PData > 0) {
        GeigerForm.UpdateFromPulse(PData);
      }
      else {
        ShowStatus((string)e.UserState);
      }
    }

    private void USBBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
      IsStarted = false;
    }

    private void StartTimer_Tick(object sender, EventArgs e) {
      try {

        if (!USBBackgroundWorker.IsBusy) {
          // Set before RunWorkerAsync so the first reports of the new run are not dropped by
          // ProgressChanged.
          IsStarted = true;
          USBBackgroundWorker.RunWorkerAsync();
        }
      }
      catch (System.Exception e2) {
        ShowStatus("Error starting USB background process.");
        ShowStatus(e2.Message);

      }

    }
  }
}
