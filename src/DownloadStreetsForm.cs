using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Modeless window that downloads the City Streets file of one US county. The user picks the
    /// State and County (the counties listed are those in StreetsIndex) and chooses Download; the
    /// file named by StreetsIndex.GetStreetFileName is fetched on a BackgroundWorker into
    /// ProgramDataOnly\Streets\StreetsDownload.txt, which MapForm's StreetsDownloadTimer reads
    /// once GetCompletedOK is true.
    /// </summary>
    public partial class DownloadStreetsForm : Form
    {
        private MainForm MForm;
        private StreetsIndex StreetsIdx;
        /// <summary>
        /// Where the download is written; MapForm reads the same file when the download is done.
        /// </summary>
        private string DownloadFileName;
        private bool ThereWasAnError;
        private bool HasStarted;
        private bool StillDownloading;
        private bool CompletedOK;

        private DownloadStreetsForm()
        {
            InitializeComponent();
        }
        ///===============================================================
        /// <summary>
        /// State and County preselect the lists when they are found there; State may be an
        /// abbreviation ("AZ") or a full name ("Arizona").
        /// </summary>
        internal DownloadStreetsForm(MainForm UseForm, string State, string County)
        {
            InitializeComponent();

            MForm = UseForm;

            HttpBackgroundWorker.WorkerReportsProgress = true;
            HttpBackgroundWorker.WorkerSupportsCancellation = true;

            DownloadFileName = MForm.GetMainDataDirectoryFixed() + "ProgramDataOnly\\Streets\\StreetsDownload.txt";

            GuideTextBox.Text = "Choose the State and County whose City Streets you want on the Radiation Map, then choose the Download button. " +
                "You can close this window while the download goes on; the Streets appear on the Map when the download has finished.";
            BytesLabel.Text = "";

            try
            {
                StreetsIdx = new StreetsIndex(MForm);
            }
            catch (Exception ex)
            {
                StreetsIdx = null;
                ShowStatus("Error: Could not read the City Streets index.");
                ShowStatus(ex.Message);
            }

            SetupStatesComboBox();
            SelectState(State);
            FillCountiesComboBox();
            SelectCounty(County);
        }
        ///===============================================================
        internal bool GetThereWasAnError()
        {
            return ThereWasAnError;
        }
        ///===============================================================
        /// <summary>
        /// False until the user has chosen Download and the download was started.
        /// </summary>
        internal bool GetHasStarted()
        {
            return HasStarted;
        }
        ///===============================================================
        internal bool IsStillDownloading()
        {
            return StillDownloading;
        }
        ///===============================================================
        /// <summary>
        /// True once the whole file has been written to StreetsDownload.txt.
        /// </summary>
        internal bool GetCompletedOK()
        {
            return CompletedOK;
        }
        ///===============================================================
        /// <summary>
        /// Asks a running download to stop and drops the index. The worker checks for the stop
        /// between chunks, so a blocking read finishes first.
        /// </summary>
        internal void FreeEverything()
        {
            try
            {
                if (HttpBackgroundWorker.IsBusy && !HttpBackgroundWorker.CancellationPending)
                    HttpBackgroundWorker.CancelAsync();
            }
            catch (Exception ex)
            {
                ShowStatus("Error on DownloadStreetsForm FreeEverything(): " + ex.Message);
            }

            StreetsIdx = null;
        }
        ///===============================================================
        private void SetupStatesComboBox()
        {
            StateComboBox.Items.Clear();
            StateComboBox.BeginUpdate();
            foreach (string Abbrev in CountySearchForm.StateAbbreviations)
                StateComboBox.Items.Add(Abbrev);
            StateComboBox.EndUpdate();
        }
        ///===============================================================
        /// <summary>
        /// Selects the State by its abbreviation, or by its full name through MapData.SNames.
        /// Leaves nothing selected when the State is not known.
        /// </summary>
        private void SelectState(string State)
        {
            if (State == null)
                return;

            string S = State.Trim();
            if (S.Length == 0)
                return;

            int Index = StateComboBox.Items.IndexOf(S.ToUpper());

            if (Index < 0 && MForm.MapData != null && MForm.MapData.SNames != null)
            {
                StateNameRec Rec = MForm.MapData.SNames.GetNameRecByName(S);
                if (Rec.Name != "" && Rec.Abbrev != null)
                    Index = StateComboBox.Items.IndexOf(Rec.Abbrev.Trim().ToUpper());
            }

            if (Index >= 0)
                StateComboBox.SelectedIndex = Index;
        }
        ///===============================================================
        private void SelectCounty(string County)
        {
            if (County == null)
                return;

            string C = County.Trim();
            if (C.Length == 0)
                return;

            for (int i = 0; i < CountyComboBox.Items.Count; ++i)
            {
                if (string.Compare((string)CountyComboBox.Items[i], C, true) == 0)
                {
                    CountyComboBox.SelectedIndex = i;
                    return;
                }
            }
        }
        ///===============================================================
        /// <summary>
        /// Lists, in alphabetical order, the counties the index holds a streets file for in the
        /// State selected.
        /// </summary>
        private void FillCountiesComboBox()
        {
            CountyComboBox.Items.Clear();

            if (StreetsIdx == null)
                return;

            if (StateComboBox.SelectedIndex < 0)
                return;

            List<string> Counties = new List<string>();
            foreach (string County in StreetsIdx.GetMatchingCounties((string)StateComboBox.SelectedItem))
            {
                if (County == null || County.Trim().Length == 0)
                    continue;

                if (!Counties.Contains(County))
                    Counties.Add(County);
            }

            Counties.Sort(StringComparer.CurrentCultureIgnoreCase);

            CountyComboBox.BeginUpdate();
            foreach (string County in Counties)
                CountyComboBox.Items.Add(County);
            CountyComboBox.EndUpdate();

            if (Counties.Count == 0)
                ShowStatus("No City Streets files are listed for " + (string)StateComboBox.SelectedItem + ".");
        }
        ///===============================================================
        private void StateComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillCountiesComboBox();
        }
        ///===============================================================
        private void DownloadButton_Click(object sender, EventArgs e)
        {
            StartDownload();
        }
        ///===============================================================
        /// <summary>
        /// Starts the download of the county picked. A county without a streets file only gets
        /// a status line, so the user can pick another one.
        /// </summary>
        private void StartDownload()
        {
            if (StillDownloading)
                return;

            if (ThereWasAnError)
                return;

            if (StateComboBox.SelectedIndex < 0 || CountyComboBox.SelectedIndex < 0)
            {
                ShowStatus("Please choose a State and a County first.");
                return;
            }

            string State = (string)StateComboBox.SelectedItem;
            string County = (string)CountyComboBox.SelectedItem;

            string URL = "";
            if (StreetsIdx != null)
                URL = StreetsIdx.GetStreetFileName(State, County);

            if (URL.Length == 0)
            {
                ShowStatus("No City Streets file is listed for " + County + ", " + State + ". Please choose another County.");
                return;
            }

            try
            {
                string Dir = MForm.GetMainDataDirectoryFixed() + "ProgramDataOnly\\Streets";
                if (!Directory.Exists(Dir))
                    Directory.CreateDirectory(Dir);
            }
            catch (Exception ex)
            {
                SetError("Error: The Streets data directory could not be created. " + ex.Message);
                return;
            }

            GetHttpForm.HttpWorkerInfo WorkInfo = new GetHttpForm.HttpWorkerInfo();
            WorkInfo.URLToGet = URL;
            WorkInfo.FileName = DownloadFileName;

            ShowStatus("Downloading the City Streets for " + County + ", " + State + "...");

            StillDownloading = true;
            CompletedOK = false;
            HasStarted = true;
            DownloadButton.Enabled = false;
            StateComboBox.Enabled = false;
            CountyComboBox.Enabled = false;

            try
            {
                HttpBackgroundWorker.RunWorkerAsync(WorkInfo);
            }
            catch (Exception ex)
            {
                StillDownloading = false;
                SetError("Error: Could not start the download. " + ex.Message);
            }
        }
        ///===============================================================
        /// <summary>
        /// Marks the download as failed. MapForm reports the error and stops polling, so a new
        /// try needs a new window from the menu.
        /// </summary>
        private void SetError(string Message)
        {
            ThereWasAnError = true;
            ShowStatus(Message);
            ShowStatus("Close this window and choose File / Download City Streets again to try again.");
            DownloadButton.Enabled = false;
        }
        ///===============================================================
        /// <summary>
        /// Runs on the worker thread, so it touches no controls and sends every message through
        /// ReportProgress. e.Result is true only when the whole file was written.
        /// </summary>
        private void HttpBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker Worker = (BackgroundWorker)sender;
            GetHttpForm.HttpWorkerInfo WorkInfo = (GetHttpForm.HttpWorkerInfo)e.Argument;
            e.Result = false;

            if (Worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            Worker.ReportProgress(0, "URL to get is: " + WorkInfo.URLToGet);

            try
            {
                WebRequest Req = WebRequest.Create(WorkInfo.URLToGet);
                using (WebResponse Resp = Req.GetResponse())
                {
                    if (Worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    long ContentLength = Resp.ContentLength;

                    using (Stream InStream = Resp.GetResponseStream())
                    using (FileStream Fs = new FileStream(WorkInfo.FileName, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        const int BUFFER_SIZE = 16 * 1024;
                        byte[] Buffer = new byte[BUFFER_SIZE];
                        long TotalBytesRead = 0;
                        long LastReported = 0;

                        while (true)
                        {
                            if (Worker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            int BytesRead = InStream.Read(Buffer, 0, Buffer.Length);
                            if (BytesRead == 0)
                            {
                                // A zero-byte read is retried once after 200 ms before it is
                                // taken as the end of the stream, as GetHttpForm does.
                                Thread.Sleep(200);
                                BytesRead = InStream.Read(Buffer, 0, Buffer.Length);
                                if (BytesRead == 0)
                                    break;
                            }

                            Fs.Write(Buffer, 0, BytesRead);
                            TotalBytesRead += BytesRead;

                            if (TotalBytesRead - LastReported >= 256 * 1024)
                            {
                                LastReported = TotalBytesRead;
                                Worker.ReportProgress(1, "Bytes downloaded: " + TotalBytesRead.ToString("N0"));
                            }
                        }

                        Worker.ReportProgress(1, "Bytes downloaded: " + TotalBytesRead.ToString("N0"));

                        // ContentLength is -1 when the server sends no length, so this check only
                        // applies to a known length.
                        if (ContentLength > TotalBytesRead)
                        {
                            Worker.ReportProgress(0, "Error: Could not get the complete file. " + WorkInfo.URLToGet);
                            return;
                        }

                        if (TotalBytesRead == 0)
                        {
                            Worker.ReportProgress(0, "Error: The file downloaded is empty. " + WorkInfo.URLToGet);
                            return;
                        }
                    }
                }

                Worker.ReportProgress(0, "Finished with download.");
                e.Result = true;
            }
            catch (Exception ex)
            {
                Worker.ReportProgress(0, "Error downloading the file " + WorkInfo.URLToGet + " " + ex.Message);
            }
        }
        ///===============================================================
        private void HttpBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress messages can still arrive after the form has been disposed.
            if (IsDisposed)
                return;

            if (e.ProgressPercentage == 1)
                BytesLabel.Text = (string)e.UserState;
            else
                ShowStatus((string)e.UserState);
        }
        ///===============================================================
        private void HttpBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            StillDownloading = false;

            if (IsDisposed)
                return;

            if (e.Cancelled)
            {
                SetError("The download was stopped.");
                return;
            }

            if (e.Error != null)
            {
                SetError("Error: " + e.Error.Message);
                return;
            }

            if (!(e.Result is bool) || !(bool)e.Result)
            {
                SetError("Error: The City Streets data was not downloaded.");
                return;
            }

            CompletedOK = true;
            ShowStatus("The City Streets data has been downloaded.");
        }
        ///===============================================================
        private void ShowStatus(string Status)
        {
            if (IsDisposed)
                return;

            // Keeps the log short by clearing all of the text once it passes 8,000 characters.
            if (MainTextBox.Text.Length > 8000)
                MainTextBox.Text = "";

            MainTextBox.AppendText(Status + "\r\n");
        }
        ///===============================================================
        /// <summary>
        /// While a download is running, closing only hides the window so the download goes on
        /// and the map still picks it up; otherwise the window closes for good.
        /// </summary>
        private void DownloadStreetsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (StillDownloading && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
                return;
            }

            FreeEverything();
        }
        ///===============================================================
        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
