/*
 * Downloads one URL to a local file on a BackgroundWorker thread and keeps a running text log of
 * the progress in a window that closing only hides. StartHttp clears the FileIsDone and
 * HadErrorOrCancel flags and starts the worker. DoWork streams the response into the file and
 * sends every status line through ReportProgress, and the ProgressChanged handler passes each line
 * to ShowStatus on the UI thread. When the worker ends, RunWorkerCompleted sets FileIsDone, and
 * also HadErrorOrCancel if the run was cancelled or failed, so a caller polls GetFileIsDone and
 * then reads GetHadErrorOrCancel. FreeEverything asks a running download to stop.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>A form class.</summary>
    public class GetHttpForm : Form
    {
        private MainForm MForm;

        private bool FileIsDone;

        private bool HadErrorOrCancel;

        private IContainer components;

        private TextBox MainTextBox;

        private BackgroundWorker HttpBackgroundWorker;

        private GetHttpForm()
        {
            InitializeComponent();
        }

        internal GetHttpForm(MainForm UseForm)
        {
            InitializeComponent();
            MForm = UseForm;
            // Both settings are required: ReportProgress throws unless WorkerReportsProgress is
            // on, and CancelAsync throws unless WorkerSupportsCancellation is on.
            HttpBackgroundWorker.WorkerReportsProgress = true;
            HttpBackgroundWorker.WorkerSupportsCancellation = true;
        }

        internal bool GetFileIsDone()
        {
            return FileIsDone;
        }

        internal void FreeEverything()
        {
            if (IsDisposed) return;
            try
            {
                // CancelAsync only raises CancellationPending. DoWork checks it before the request
                // and before each buffer read, so a GetResponse or Read that is already blocking
                // keeps running until it returns.
                if (HttpBackgroundWorker.IsBusy && !HttpBackgroundWorker.CancellationPending)
                    HttpBackgroundWorker.CancelAsync();
            }
            catch (Exception e)
            {
                ShowStatus("Error on GetHttpForm FreeEverything(): " + e.Message);
            }
        }

        internal bool GetHadErrorOrCancel()
        {
            return HadErrorOrCancel;
        }

        private void HttpBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            if (worker.CancellationPending) { e.Cancel = true; return; }
            HttpWorkerInfo WorkInfo = (HttpWorkerInfo)e.Argument;
            worker.ReportProgress(0, "Started HTTP background thread.");
            worker.ReportProgress(0, "URL to get is: " + WorkInfo.URLToGet);
            try
            {
                WebRequest req = WebRequest.Create(WorkInfo.URLToGet);
                WebResponse resp = req.GetResponse();
                if (worker.CancellationPending) { e.Cancel = true; return; }
                Stream stream = resp.GetResponseStream();
                try
                {
                    long ContentLength = resp.ContentLength;
                    using (var fs = new FileStream(WorkInfo.FileName, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        const int BUFFER_SIZE = 16 * 1024;
                        byte[] buffer = new byte[BUFFER_SIZE];
                        int TotalBytesRead = 0;
                        while (true)
                        {
                            if (worker.CancellationPending) { e.Cancel = true; return; };
                            int bytesRead = stream.Read(buffer, 0, buffer.Length);
                            // A zero read usually means end of stream, but the code waits 200 ms
                            // and reads once more, and only a second zero read ends the loop. If
                            // the retry returns data, it falls through and is counted and written
                            // like any other chunk.
                            if (bytesRead == 0)
                            {
                                Thread.Sleep(200);
                                bytesRead = stream.Read(buffer, 0, buffer.Length);
                                if (bytesRead == 0)
                                {
                                    // Short download check: with ContentLength 50,000 and 32,768
                                    // bytes received, the run ends as cancelled and the bytes
                                    // written so far stay in the file. A ContentLength of -1, sent
                                    // when the server gives no length, never trips this check.
                                    if (ContentLength > TotalBytesRead)
                                    {
                                        worker.ReportProgress(0, "Error: Could not get the complete file. " + WorkInfo.URLToGet);
                                        e.Cancel = true; return;
                                    }
                                    worker.ReportProgress(0, "Finished with download.");
                                    break;
                                }
                            }
                            TotalBytesRead += bytesRead;
                            worker.ReportProgress(0, "TotalBytesRead: " + TotalBytesRead.ToString("N0"));
                            fs.Write(buffer, 0, bytesRead);
                        }
                    }
                }
                finally { stream.Close(); resp.Close(); }
            }
            catch (Exception ex)
            {
                // Any failure, including a WebException for an error status or a failed file open,
                // is logged as text and turned into a cancellation, so RunWorkerCompleted sees
                // Cancelled rather than Error.
                worker.ReportProgress(0, "Error downloading the file " + WorkInfo.URLToGet + " " + ex.Message);
                e.Cancel = true;
            }
        }

        internal bool ThreadIsBusy()
        {
            return HttpBackgroundWorker.IsBusy;
        }

        private void HttpBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressChanged runs on the thread that started the worker, which lets ShowStatus
            // touch the TextBox. The IsDisposed check drops messages that arrive after the form is
            // gone.
            if (IsDisposed) return;
            ShowStatus((string)e.UserState);
        }

        private void HttpBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IsDisposed) return;
            if (e.Cancelled) HadErrorOrCancel = true;
            FileIsDone = true;
        }

        internal void StartHttp(string URL, string FileName, bool ShowDiagnostics)
        {
            FileIsDone = false;
            HadErrorOrCancel = false;
            ShowStatus("About to start HTTP background thread.");
            if (ShowDiagnostics)
            {
                Show();
                Update();
                BringToFront();
            }
            HttpWorkerInfo WorkInfo = new HttpWorkerInfo();
            WorkInfo.URLToGet = URL;
            WorkInfo.FileName = FileName;
            // A call made while a download is running is dropped without a message, yet the flags
            // above are already cleared, so FileIsDone next turns true when the earlier download
            // ends.
            try { if (!HttpBackgroundWorker.IsBusy) HttpBackgroundWorker.RunWorkerAsync(WorkInfo); }
            catch (Exception e)
            { ShowStatus("Error starting HTTP background process."); ShowStatus(e.Message); }
        }

        internal void ShowStatus(string Status)
        {
            if (IsDisposed) return;
            if (MForm.GetShuttingDown()) return;
            // The log is cleared, not trimmed, once it passes 4,000 characters: text of 4,050
            // characters is emptied and only the new line remains.
            if (MainTextBox.Text.Length > 4000) MainTextBox.Text = "";
            MainTextBox.AppendText(Status + Environment.NewLine);
        }

        private void GetHttpForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close request is cancelled and the window hidden, so the form and its worker
            // stay alive for later StartHttp calls.
            e.Cancel = true;
            Hide();
        }

        internal void SaveToFile(string FileName)
        {
            try
            {
                using (StreamWriter sr = new StreamWriter(FileName))
                {
                    int i;
                    for (i = 0; i < MainTextBox.Lines.Length; i++) sr.WriteLine(MainTextBox.Lines[i]);
                }
            }
            catch (Exception w)
            {
                ShowStatus("Error: Could not write the data to the file.");
                ShowStatus(FileName);
                ShowStatus(w.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GetHttpForm));
            MainTextBox = new System.Windows.Forms.TextBox();
            HttpBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            SuspendLayout();
            //
            // MainTextBox
            //
            MainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            MainTextBox.Location = new System.Drawing.Point(0, 0);
            MainTextBox.Multiline = true;
            MainTextBox.Name = "MainTextBox";
            MainTextBox.ReadOnly = true;
            MainTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            MainTextBox.Size = new System.Drawing.Size(282, 255);
            MainTextBox.TabIndex = 0;
            //
            // HttpBackgroundWorker
            //
            HttpBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(HttpBackgroundWorker_DoWork);
            HttpBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(HttpBackgroundWorker_ProgressChanged);
            HttpBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(HttpBackgroundWorker_RunWorkerCompleted);
            //
            // GetHttpForm
            //
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(282, 255);
            Controls.Add(MainTextBox);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "GetHttpForm";
            Text = "Get Http";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(GetHttpForm_FormClosing);
            ResumeLayout(false);
            PerformLayout();
        }

        public struct HttpWorkerInfo
        {
            public string URLToGet;

            public string FileName;
        }
    }
}
