using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace TelvoTor
{
    public partial class DownloadMapDataForm : Form
    {
        // Constants
        private const int HowManyWorkers = 54;   // How many HTTP workers to allocate

        // Variables
        private MainForm MForm = null;
        private bool ThereWasAnError;
        private bool FormShownOnce;
        private int NextIndex;
        private int HowManyDownloaded;
        private bool ItIsFinished;

        // For windows designer 
        private DownloadMapDataForm()
        {
        }

        // Initialize with parameters
        internal DownloadMapDataForm(MainForm UseForm, bool NotConstructedForNow)
        {
            InitializeComponent();
            this.MForm = UseForm;

            // The timer stays off until StartDownloads turns it on.
            this.StartTimer.Enabled = false;
        } // End of DownloadMapDataForm constructor

        // Used to setup determining local file names
        private void SetupFileNames()
        {
        } // End of SetupFileNames function

        // See if there are any background downloads still going on
        internal bool IsStillDownloading()
        {
            return false;
        } // End of IsStillDownloading function

        // See if there was an error
        internal bool GetThereWasAnError()
        {
            return this.ThereWasAnError;
        } // End of GetThereWasAnError function

        // Free all references in this window
        internal void FreeEverything()
        {
        } // End of FreeEverything function

        // Display a status mesage in the edit box
        internal void ShowStatus(string Status)
        {
            // Status messages arriving after disposal are dropped.
            if (this.IsDisposed)
            {
                return;
            }
            
            // See if there was an error
            if (Status.Contains("Error:"))
            {
                // Any message containing "Error:" anywhere sets the flag, and nothing clears it
                // again for the life of this form.
                this.ThereWasAnError = true;
            }

            // Do not have it grow too big
            if (this.MainTextBox.Text.Length > 80000)
            {
                // Past 80000 characters the whole log is wiped rather than trimmed, so
                // SaveStatusToFile later only writes what came after.
                this.MainTextBox.Text = "";
            }
            this.MainTextBox.AppendText(Status + "\r\n");
        } // End of ShowStatus function

        // Background tasks
        private void BackgroundDoWork(object sender, DoWorkEventArgs e)
        {
        } // End of BackgroundDoWork function

        // Show progress while downloading a file
        private void BackgroundProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // This gets called in the calling thread as executed by BackgroundWorker
            this.ShowStatus((string)e.UserState);

        } // End of BackgroundProgressChanged function

        // Start a download worker for a line item
        private void StartWorker(int Index)
        {
        }

        // If the form is closing while the Http download is still in progress, then we have to wait
        private void DownloadMapDataForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel is always set, so closing never disposes the form; it is hidden instead,
            // which keeps the timer, the log and later ShowStatus calls working. Answering No
            // leaves it on screen.
            e.Cancel = true;
            if (this.ItIsFinished)
            {
                // Just hide the form, it can be re-used
                this.Hide();
                return;
            }
            if (DialogResult.Yes == MessageBox.Show("Are you sure you want to close the download screen?",
                "GeigerGraph", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                // Just hide the form, it can be re-used
                this.Hide();
            }
        } // End of DownloadMapDataForm_FormClosing function

        // This timer tick is the heart of the state maintained for downloading files
        private void StartTimer_Tick(object sender, EventArgs e)
        {
            if (this.IsDisposed)
            {
                return; // recovered too late
            }

            // See how many background HTTP workers are busy
            int Busy = HowManyBusy();
            if (Busy > 0)
            {
                ShowStatus("Download processes going now: " + Busy.ToString());
            }

            // We only want one download to go at a time
            if (Busy > 1)
            {
                return;
            }

            // Start another download
            // Move index to the next job item, one that is not downloaded yet
            this.NextIndex = this.GetNextDownloadIndex(this.NextIndex);
            // A negative index means no item is left to start.
            if (this.NextIndex < 0)
            {
                // Detect situation when we are done.  
                if (Busy == 0)
                {
                    // Set before Close so the closing handler hides the form without asking the
                    // user.
                    this.ItIsFinished = true;

                    // Done with all line items
                    ShowStatus("Finished downloads...");

                    // Stopped before closing so no further tick runs on the hidden form.
                    this.StartTimer.Stop();
                    FreeEverything();  // Free references to big stuff

                    // Hide the download status window from view
                    this.Close();
                }
                ShowStatus("Waiting on 1 download...");
                return;
            }

            // Counts downloads started, not ones that completed.
            HowManyDownloaded += 1;
            StartWorker(this.NextIndex);
            // Skip past the item just started so the next search begins after it.
            this.NextIndex++;
            return;

        } // End of StartTimer_Tick function

        // How many downloads did we call on?
        internal int GetHowManyDownloaded()
        {
            return this.HowManyDownloaded;
        } // End of GetHowManyDownloaded function

        // We can only show difference in TextBox if we really show
        private void DownloadMapDataForm_Shown(object sender, EventArgs e)
        {
            if (!this.FormShownOnce)
            {
                this.FormShownOnce = true;
            }
        } // End of DownloadMapDataForm_Shown function

        // See if there are any local workers still busy
        private int HowManyBusy()
        {
            return (0);
        } // End of HowManyBusy function

        // Get the next download line item that needs to be downloaded
        private int GetNextDownloadIndex(int StartAt)
        {
            return (0);

        } // End of GetNextDownloadIndex function

        // This runs in a separate thread -- the background thread
        private void HttpBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
        } // End of HttpBackgroundWorker_DoWork function

        // Progress change
        private void HttpBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // This gets called in the calling thread as executed by BackgroundWorker
            this.ShowStatus((string)e.UserState);
        } // End of HttpBackgroundWorker_ProgressChanged function

        // Thread is done, update the progress of the main timer
        private void HttpBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return; // recovered too late
            }
            // A cancelled or failed download does not re-arm the timer; only a successful
            // completion schedules the next tick.
            if (e.Cancelled)
            {
                return;
            }
            if (e.Error != null)
            {
                return;
            }

            // Start next download in a little while
            this.StartTimer.Interval = 5000;
            // Next tick comes five seconds after the worker finished.
            this.StartTimer.Start();

        } // End of HttpBackgroundWorker_RunWorkerCompleted function

        // Start the downloads
        internal void StartDownloads()
        {

            ShowStatus("Starting download process...");

            // bring up the window
            this.StartTimer.Interval = 5000;
            // Started before ShowDialog because ShowDialog blocks until the form is hidden; the
            // timer keeps ticking on the UI thread meanwhile, first tick after 5000 ms.
            this.StartTimer.Start();
            ShowDialog();
        } // End of StartDownloads function

        // Write status to a file
        internal void SaveStatusToFile(string FileName)
        {
            try
            {
                // Create a new file
                using (StreamWriter sw = new StreamWriter(FileName))
                {
                    // Iterate through status lines, displayed in window
                    foreach (string s in MainTextBox.Lines)
                    {
                        // Write the text to the file
                        sw.WriteLine(s);
                    }
                }
            }
            catch (Exception ex)
            {
                // This line contains "Error:", so a failed save also sets ThereWasAnError; the
                // exception is not passed on.
                ShowStatus("Error: Could not write to the status file.");
                ShowStatus(FileName);
                ShowStatus(ex.Message);
            }
        } // End of SaveStatusToFile function

        // The URL to get, and the FileName to save it under
        public struct HttpWorkerInfo
        {
            // INPUT arguments:
            public string URLToGet;
            public string FileName;        // Output file name to store downloaded file from URLToGet
        } // End of HttpWorkerInfo structure
    }
}
