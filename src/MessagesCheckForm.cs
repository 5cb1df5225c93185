/*
 * Downloads a remote page to a local file on a BackgroundWorker and, when the file's non-blank
 * text differs from what it held before, asks the main form to open the page in a browser.
 * StartDownload snapshots the current file text into StartFile and starts the worker. DoWork
 * streams the response into the file and sends every status line through ReportProgress, and
 * ShowStatus appends those lines to a read-only log box on the UI thread. RunWorkerCompleted
 * compares the texts and sets FileIsDone. Closing the window only hides it, so the same instance
 * and worker are reused; FreeEverything requests cancellation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Net;


namespace TelvoTor
{
    public class MessagesCheckForm : Form
    {

        /// <summary>
        /// Owning form: supplies the data directory, the shutting-down flag and the call that opens
        /// a web page; only the MainForm constructor sets it.
        /// </summary>
        private MainForm MForm;
        /// <summary>
        /// Stripped text of the local file captured before the download; empty when the file was
        /// missing or unreadable.
        /// </summary>
        private String StartFile = "";
        /// <summary>
        /// Opened in the browser when the content changed; the download address itself is set in
        /// StartDownload.
        /// </summary>
        private String MessagesURL = "http://www.geiger-news.example/Message.htm";

        private System.ComponentModel.IContainer components = null;
        private System.ComponentModel.BackgroundWorker HttpBackgroundWorker;
        private System.Windows.Forms.TextBox MainTextBox;



        private MessagesCheckForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        internal MessagesCheckForm(MainForm UseForm)
        {

            InitializeComponent();

            MForm = UseForm;

            // Both flags are needed: ReportProgress and CancelAsync throw
            // InvalidOperationException when their flag is false.
            HttpBackgroundWorker.WorkerReportsProgress = true;
            HttpBackgroundWorker.WorkerSupportsCancellation = true;


        }

        /// <summary>
        /// Set on every completion path of RunWorkerCompleted; nothing here sets it back to false,
        /// so once a run has finished, callers polling it see true.
        /// </summary>
        private bool FileIsDone;

        internal Boolean GetFileIsDone()
        {
            return FileIsDone;

        }





        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        internal void FreeEverything()
        {



            if (this.IsDisposed) { return; }


            try
            {

                // Only requests cancellation; DoWork notices it at its next check, so a blocking
                // GetResponse or Read already under way is not interrupted.
                if (HttpBackgroundWorker.IsBusy && !HttpBackgroundWorker.CancellationPending)
                {
                    HttpBackgroundWorker.CancelAsync();
                }




            }
            catch (Exception)
            {
            }

        }



        /// <summary>
        /// Runs on a pool thread and touches no controls; progress is always reported as 0 percent,
        /// with the text in UserState.
        /// </summary>
        private void HttpBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker HttpWorker = (BackgroundWorker)sender;

            if (HttpWorker.CancellationPending) { e.Cancel = true; return; }

            // This cast is outside the try below, so a bad argument surfaces as e.Error in
            // RunWorkerCompleted.
            HttpWorkerInfo WorkerInfo = (HttpWorkerInfo)e.Argument;


            int PercentDone = 0;


            HttpWorker.ReportProgress(PercentDone, "Started HTTP background thread.");

            HttpWorker.ReportProgress(PercentDone, "URL to get is: " + WorkerInfo.URLToGet);


            try
            {

                WebRequest WebRequestGet = WebRequest.Create(WorkerInfo.URLToGet);

                WebResponse WebResponseGet = WebRequestGet.GetResponse();


                if (HttpWorker.CancellationPending) { e.Cancel = true; return; }



                Stream ResponseStream = WebResponseGet.GetResponseStream();


                try
                {


                    // ContentLength is -1 when the server sends no length; the check at end of
                    // stream then passes and any end counts as finished.
                    Int64 TotalBytesToRead = WebResponseGet.ContentLength;


                    HttpWorker.ReportProgress(PercentDone, " ");
                    HttpWorker.ReportProgress(PercentDone, "Headers are:");

                    for (int i = 0; i < WebResponseGet.Headers.Count; ++i)
                    {
                        HttpWorker.ReportProgress(PercentDone, WebResponseGet.Headers.Keys[i]
                            + ", " + WebResponseGet.Headers[i]);

                    }



                    // FileMode.Create truncates the old file, which is why StartDownload must read
                    // it before the worker starts; a cancelled run leaves a partial file.
                    using (FileStream WriteFileStream = new FileStream(WorkerInfo.FileName, FileMode.Create, FileAccess.Write, FileShare.None))
                    {

                        byte[] DataBuffer = new byte[16384];

                        int TotalBytesRead = 0;



                        // Left only through the returns below.
                        while (true)
                        {

                            if (HttpWorker.CancellationPending) { e.Cancel = true; return; }
                            int NumBytesRead = ResponseStream.Read(DataBuffer, 0, DataBuffer.Length);

                            // A zero-byte read is retried once after 200 ms before it counts as
                            // end of stream.
                            if (NumBytesRead == 0)
                            {

                                System.Threading.Thread.Sleep(200);

                                NumBytesRead = ResponseStream.Read(DataBuffer, 0, DataBuffer.Length);

                                if (NumBytesRead == 0)
                                {
                                    // Example: ContentLength 5000 but only 3000 bytes arrived
                                    // before two empty reads, so the download is reported as
                                    // incomplete.
                                    if (TotalBytesToRead > TotalBytesRead)
                                    {
                                        HttpWorker.ReportProgress(PercentDone, "Error: Could not get the complete file. " + WorkerInfo.URLToGet);
                                        // Cancel makes RunWorkerCompleted take its cancelled
                                        // branch and skip the comparison.
                                        e.Cancel = true;
                                        return;
                                    }
                                    else
                                    {

                                        HttpWorker.ReportProgress(PercentDone, "Finished with download.");
                                        // A normal return leaves Cancelled false and Error null,
                                        // so the file is compared.
                                        return;

                                    }
                                }

                            }


                            TotalBytesRead = TotalBytesRead + NumBytesRead;

                            // One status line per buffer read, up to 16384 bytes each.
                            HttpWorker.ReportProgress(PercentDone, "TotalBytesRead: " + TotalBytesRead.ToString("N0"));

                            WriteFileStream.Write(DataBuffer, 0, NumBytesRead);

                        }



                    }





                }
                finally
                {

                    // Runs even on the early cancel returns inside the loop.
                    ResponseStream.Close();
                    WebResponseGet.Close();

                }


            }
            catch (Exception X)
            {

                // Caught here, so e.Error stays null and the failure shows as a cancellation.
                HttpWorker.ReportProgress(PercentDone, "Error downloading the file " + WorkerInfo.URLToGet + " " + X.Message);

                e.Cancel = true;
                return;
            }



        }

        /// <summary>
        /// Passed to RunWorkerAsync as a boxed copy, so the worker has its own values.
        /// </summary>
        internal struct HttpWorkerInfo
        {
            internal String URLToGet;
            internal String FileName;
        }

        private void HttpBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress and completion arrive on the UI thread but may come after the form was
            // disposed.
            if (this.IsDisposed) { return; }

            // Every ReportProgress call in DoWork passes a string, so this cast holds.
            ShowStatus((String)e.UserState);
        }

        private void HttpBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            if (this.IsDisposed) { return; }


            if (e.Cancelled)
            {
                FileIsDone = true;
                ShowStatus("HTTP Background worker was cancelled.");
                return;
            }
            else if (e.Error != null)
            {
                FileIsDone = true;
                ShowStatus("There was an HTTP error: " + e.Error.Message);
                return;
            }



            // Read with the same stripping as StartFile, so changes to line endings or blank lines
            // alone do not count as a change.
            String StrippedFileText = ReadFromTextFile();

            // Ordinal comparison; for example, a missing file before and an empty file after
            // compare equal.
            if (StartFile != StrippedFileText)
            {
                MForm.GoToWebSite(MessagesURL);

            }





            FileIsDone = true;
            ShowStatus("Background worker is completed.");


        }

        internal void StartDownload()
        {

            // Must run before RunWorkerAsync, because the worker truncates this file.
            StartFile = ReadFromTextFile();

            ShowStatus("About to start HTTP background thread.");

            HttpWorkerInfo WorkerInfo = new HttpWorkerInfo();

            WorkerInfo.URLToGet = "http://www.geiger-news.example/Message.htm";
            // Must match the path in ReadFromTextFile for the comparison to mean anything.
            WorkerInfo.FileName = MForm.GetMainDataDirectoryFixed() + "ProgramDataOnly\\MessageCheck.htm";

            try
            {
                // A call while a download runs starts nothing; RunWorkerAsync would throw if busy.
                if (!HttpBackgroundWorker.IsBusy)
                {
                    HttpBackgroundWorker.RunWorkerAsync(WorkerInfo);
                }
            }
            catch (Exception X)
            {
                ShowStatus("Error starting HTTP background process.");
                ShowStatus(X.Message);
            }




        }

        internal void ShowStatus(String Status)
        {
            if (this.IsDisposed) { return; }

            // Output is dropped while the main form is shutting down.
            if (MForm.GetShuttingDown()) { return; }

            // Once the log exceeds 4000 characters it is cleared before the next line, keeping it
            // near that size.
            if (MainTextBox.Text.Length > 4000)
            {
                MainTextBox.Text = "";
            }

            MainTextBox.AppendText(Status + "\r\n");
        }



        private void MessagesCheckForm_FormClosing(object sender, FormClosingEventArgs e)
        {

            // Cancelling the close keeps the form and its worker alive for the next check; only
            // Hide runs.
            e.Cancel = true;
            Hide();


        }

        internal void SaveToFile(String FileName)
        {

            if (this.IsDisposed) { return; }

            try
            {
                // Overwrites any existing file; write errors go to the log instead of being
                // thrown.
                using (StreamWriter writer = new StreamWriter(FileName))
                {

                    foreach (String line in MainTextBox.Lines)
                    {
                        writer.WriteLine(line);
                    }

                }

            }
            catch (Exception X)
            {
                ShowStatus("Error: Could not write the data to the file.");
                ShowStatus(FileName);
                ShowStatus(X.Message);
            }




        }

        /// <summary>
        /// Joins the file's non-empty lines with no separator: "a", "", "b" gives "ab"; a missing
        /// or unreadable file gives "".
        /// </summary>
        private String ReadFromTextFile()
        {

            String FileName = MForm.GetMainDataDirectoryFixed() + "ProgramDataOnly\\MessageCheck.htm";


            String line;

            StringBuilder ReturnSB = new StringBuilder();


            if (!System.IO.File.Exists(FileName)) { return ""; }


            try
            {
                using (StreamReader sr = new StreamReader(FileName))
                {
                    while (sr.Peek() >= 0)
                    {
                        line = sr.ReadLine();

                        if (line == null) { continue; }

                        if (line == "") { continue; }

                        ReturnSB.Append(line);

                    }
                }
            }
            catch (Exception)
            {
                return "";
            }

            return ReturnSB.ToString();

        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessagesCheckForm));
            this.HttpBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.MainTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // HttpBackgroundWorker
            // 
            this.HttpBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.HttpBackgroundWorker_DoWork);
            this.HttpBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.HttpBackgroundWorker_ProgressChanged);
            this.HttpBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.HttpBackgroundWorker_RunWorkerCompleted);
            // 
            // MainTextBox
            // 
            this.MainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTextBox.Location = new System.Drawing.Point(0, 0);
            this.MainTextBox.Multiline = true;
            this.MainTextBox.Name = "MainTextBox";
            this.MainTextBox.ReadOnly = true;
            this.MainTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.MainTextBox.Size = new System.Drawing.Size(554, 430);
            this.MainTextBox.TabIndex = 0;
            // 
            // MessagesCheckForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(554, 430);
            this.Controls.Add(this.MainTextBox);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MessagesCheckForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Messages Check";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MessagesCheckForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }


    }
}
