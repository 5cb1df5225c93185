/*
 * Fetches a URL into a local file on a BackgroundWorker and logs the response headers and download
 * progress to a text window. On success it calls MainForm.UpdateIPResults. StartHttp clears
 * IsFinished and starts the worker. DoWork writes every message through ReportProgress, and
 * ProgressChanged hands each one to ShowStatus on the UI thread. RunWorkerCompleted sets
 * IsFinished only after a run that was not cancelled, did not fail and was not interrupted by
 * shutdown, so after an error GetIsFinished stays false. FreeEverything requests cancellation of a
 * running fetch.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>A form class.</summary>
    public class GetServerIPForm : Form
    {
        private MainForm MForm;

        private bool IsFinished;

        private IContainer components;

        private TextBox MainTextBox;

        private BackgroundWorker HttpBackgroundWorker;

        private GetServerIPForm()
        {
            InitializeComponent();
        }

        public GetServerIPForm(MainForm UseForm)
        {
            InitializeComponent();
            MForm = UseForm;
            HttpBackgroundWorker.WorkerReportsProgress = true;
            // ReportProgress and CancelAsync both throw unless these two settings are on.
            HttpBackgroundWorker.WorkerSupportsCancellation = true;
        }

        internal void FreeEverything()
        {
            if (IsDisposed) return;
            try
            {
                // CancelAsync only raises CancellationPending. DoWork checks it before the request
                // and before each buffer read, and a GetResponse or Read that is already blocking
                // keeps running until it returns.
                if (HttpBackgroundWorker.IsBusy && !HttpBackgroundWorker.CancellationPending)
                    HttpBackgroundWorker.CancelAsync();
            }
            catch (Exception e)
            {
                ShowStatus("Error on GetServerIPForm FreeEverything(): " + e.Message);
            }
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
                    worker.ReportProgress(0, " ");
                    worker.ReportProgress(0, "Headers are:");
                    // Each header is logged as a "name, value" line before the body is read. The
                    // cast selects the positional indexer of NameValueCollection, so index i gives
                    // the value that belongs to Keys[i].
                    for (int i = 0; i < resp.Headers.Count; i++)
                    {
                        worker.ReportProgress(0, resp.Headers.Keys[i] + ", " + ((NameValueCollection)resp.Headers)[i]);
                    }
                    // FileMode.Create overwrites an earlier result at this path, and
                    // FileShare.None blocks other access until the using block closes the file.
                    using (var fs = new FileStream(WorkInfo.FileName, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        const int BUFFER_SIZE = 16 * 1024;
                        byte[] buffer = new byte[BUFFER_SIZE];
                        int TotalBytesRead = 0;
                        while (true)
                        {
                            if (worker.CancellationPending) { e.Cancel = true; return; };
                            int bytesRead = stream.Read(buffer, 0, buffer.Length);
                            // End of data needs two zero reads 200 ms apart. If the retry read
                            // returns data, it is counted and written normally.
                            if (bytesRead == 0)
                            {
                                Thread.Sleep(200);
                                bytesRead = stream.Read(buffer, 0, buffer.Length);
                                if (bytesRead == 0)
                                {
                                    // With ContentLength 1,200 and 800 bytes received, this
                                    // reports an error and ends the run as cancelled, so
                                    // UpdateIPResults is not called. A ContentLength of -1 skips
                                    // the check.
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
                // Any exception, such as a WebException for a failed request or an error status,
                // becomes a cancelled run instead of a completed one.
                worker.ReportProgress(0, "Error downloading the file " + WorkInfo.URLToGet + " " + ex.Message);
                e.Cancel = true;
            }
        }

        private void HttpBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (IsDisposed) return;
            ShowStatus((string)e.UserState);
        }

        private void HttpBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IsDisposed) return;
            // Returning here during shutdown also leaves IsFinished false, and MainForm is not
            // asked to update.
            if (MForm.GetShuttingDown()) return;
            if (IsDisposed) return;
            if (e.Cancelled) return;
            // UpdateIPResults is called on the UI thread, after DoWork has left the using block
            // that closes the output file.
            MForm.UpdateIPResults();
            IsFinished = true;
        }

        internal bool GetIsFinished()
        {
            return IsFinished;
        }

        internal void StartHttp(string URL, string FileName, bool ShowDiagnostics)
        {
            IsFinished = false;
            ShowStatus("About to start HTTP background thread.");
            if (ShowDiagnostics) { Show(); Update(); }
            HttpWorkerInfo WorkInfo = new HttpWorkerInfo();
            WorkInfo.URLToGet = URL;
            WorkInfo.FileName = FileName;
            // A call made while a fetch is running is ignored, although IsFinished has already
            // been reset to false.
            try { if (!HttpBackgroundWorker.IsBusy) HttpBackgroundWorker.RunWorkerAsync(WorkInfo); }
            catch (Exception e)
            {
                ShowStatus("In GetServerIPForm: Error starting HTTP background process.");
                ShowStatus(e.Message);
            }
        }

        internal void ShowStatus(string Status)
        {
            if (IsDisposed) return;
            if (MForm.GetShuttingDown()) return;
            // The log is cleared entirely once it passes 80,000 characters, which leaves only the
            // new line.
            if (MainTextBox.Text.Length > 80000) MainTextBox.Text = "";
            MainTextBox.AppendText(Status + Environment.NewLine);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GetServerIPForm));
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
            MainTextBox.TabIndex = 1;
            //
            // HttpBackgroundWorker
            //
            HttpBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(HttpBackgroundWorker_DoWork);
            HttpBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(HttpBackgroundWorker_ProgressChanged);
            HttpBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(HttpBackgroundWorker_RunWorkerCompleted);
            //
            // GetServerIPForm
            //
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(282, 255);
            Controls.Add(MainTextBox);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "GetServerIPForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Get Server IP";
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Passed boxed through RunWorkerAsync and unboxed in DoWork by a cast to this struct type.
        /// </summary>
        public struct HttpWorkerInfo
        {
            public string URLToGet;

            public string FileName;
        }
    }
}
