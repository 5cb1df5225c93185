/*
 * Runs the status window that handles every kind of server request for the station: descriptions,
 * chat, registration, CPM3 count uploads, current and hourly history, daily files, average graphs,
 * text validation codes and web files. For each request a Start method on the UI thread packs the
 * settings from MForm.GlobalProps into an RNWorkerInfo and launches that request's
 * BackgroundWorker. The worker's DoWork connects, exchanges messages and frees the connection,
 * then leaves its result in a form field. The RunWorkerCompleted handler reads that field back on
 * the UI thread and hands it to MForm. Progress strings from the workers are appended to
 * MainTextBox, and some marker strings open dialogs. A timer drives the periodic description
 * sends, and FreeEverything sets ShuttingDown, which silences all later logging and result
 * handling.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace TelvoTor
{
	/// <summary>
	/// When the user closes this window it is only hidden, so the same instance and its workers
	/// stay alive. The public constructor must receive the owning MForm, because every request
	/// reads its server address and settings from it.
	/// </summary>
	public class CysaNiaMessageForm : Form
	{
        /// <summary>
        /// Set only by the public constructor. It supplies the server address, settings and flags,
        /// and receives each worker's result through its Update methods.
        /// </summary>
        private MainForm MForm;
        /// <summary>
        /// Written by CPM3BackgroundWorker_DoWork on the worker thread and read by
        /// CPM3BackgroundWorker_RunWorkerCompleted on the UI thread after the worker ends. Null
        /// after a failed connect or exchange, which the completion handler takes as no reply.
        /// </summary>
        private List<string> CPMList;
        /// <summary>
        /// Filled by the description worker and read by its completion handler. It stays null when
        /// the connect or the exchange fails, so nothing is passed to MForm for that run.
        /// </summary>
        private List<string> DescriptList;
        /// <summary>
        /// Filled by the chat worker from the server's reply. Null after a failed connect or
        /// exchange, in which case ChatBackgroundWorker_RunWorkerCompleted sends nothing to MForm.
        /// </summary>
        private List<string> ChatList;
        /// <summary>
        /// Set by FreeEverything and cleared nowhere in this class. Once true, ShowStatus, the
        /// progress handlers, the completion handlers and the description timer all return without
        /// acting.
        /// </summary>
        private bool ShuttingDown;
        /// <summary>
        /// Chat lines waiting to go out. Lines pile up here while ChatBackgroundWorker is busy, and
        /// all of them are sent, separated by '|', with the next call that finds the worker idle.
        /// </summary>
        private List<string> BusyChatList;
        /// <summary>
        /// Shared by the registration and CPM3 progress handlers, so an existing notice is reused
        /// instead of a second one being opened. Replaced when it has been disposed and torn down
        /// by FreeEverything.
        /// </summary>
        private DuplicateNoticeForm DuplicateForm;

        /// <summary>
        /// Each start time below is stamped just before its worker is launched. The matching
        /// completion handler reads it to log the round trip in seconds, and the chat and CPM3
        /// times also feed the shared network delay average.
        /// </summary>
        private ECTime ChatStartTime;
        private ECTime CPMStartTime;
        private ECTime CurrentHistoryStartTime;
        private ECTime HourlyHistoryStartTime;
        private ECTime AverageGraphStartTime;
        private ECTime DailyFileStartTime;
		#region " Component Designer generated code "
		
		// Constructors:
		private System.ComponentModel.IContainer components;
		
		// Required by the Windows Form Designer:
        private System.ComponentModel.BackgroundWorker HttpDescriptBackgroundWorker;
        /// <summary>
        /// Drives SendDescriptTimer_Tick. Its Interval also serves as state: a value below 300000
        /// means the first, one-year look-back send has not happened yet.
        /// </summary>
        private System.Windows.Forms.Timer SendDescriptTimer;
        /// <summary>
        /// Each worker here has its own Start, DoWork, ProgressChanged and RunWorkerCompleted
        /// methods and runs one request at a time. A Start call made while its worker is busy is
        /// logged and dropped; only chat lines are kept for a later send.
        /// </summary>
        private System.ComponentModel.BackgroundWorker ChatBackgroundWorker;
        private System.ComponentModel.BackgroundWorker RegisterBackgroundWorker;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem proxyServerTestToolStripMenuItem;
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.TextBox MainTextBox;
        private System.Windows.Forms.GroupBox AdvancedGroupBox;
        private System.Windows.Forms.CheckBox LocalLoopbackCheckBox;
        private System.Windows.Forms.Button SaveSettingsButton;
        private System.Windows.Forms.CheckBox UseHTTPPostCheckBox;
        private System.Windows.Forms.Label NetworkDelayLabel;
        private System.Windows.Forms.CheckBox Port80CheckBox;
        private System.ComponentModel.BackgroundWorker CurrentHistoryBackgroundWorker;
        private System.ComponentModel.BackgroundWorker HourlyHistoryBackgroundWorker;
        private System.ComponentModel.BackgroundWorker DailyFileBackgroundWorker;
        private System.ComponentModel.BackgroundWorker CPM3BackgroundWorker;
        private System.ComponentModel.BackgroundWorker AverageGraphBackgroundWorker;
		
		/// <summary>
		/// Only InitializeComponent runs here, so MForm, the ECTime fields and BusyChatList stay
		/// null. An instance built this way cannot make requests; every other member needs the
		/// public constructor.
		/// </summary>
		private CysaNiaMessageForm()
		{
			InitializeComponent();			
		}
		
		/// <summary>
		/// The order matters. InitializeComponent must run first because it creates every control,
		/// worker and the timer used below, and MForm must be set before any GlobalProps read.
		/// </summary>
		public CysaNiaMessageForm(MainForm UseForm)
		{			
			InitializeComponent();
            this.MForm = UseForm;

            // Created once and restamped by each Start method. The completion handlers call
            // GetSecondsToNow on them without a null check, so they must exist before any worker
            // can finish.
            this.ChatStartTime = new ECTime();
            this.CPMStartTime = new ECTime();
            this.CurrentHistoryStartTime = new ECTime();
            this.HourlyHistoryStartTime = new ECTime();
            this.AverageGraphStartTime = new ECTime();
            this.DailyFileStartTime = new ECTime();

            // The loopback option stays on the form but is hidden from the user.
            this.LocalLoopbackCheckBox.Visible = false;

            // The check boxes only display the stored settings. An edit takes effect after
            // SaveSettingsButton_Click writes it back, because each Start method reads GlobalProps
            // and not the boxes.
            this.UseHTTPPostCheckBox.Checked = this.MForm.GlobalProps.GetUseHTTPPost();
            this.Port80CheckBox.Checked = this.MForm.GlobalProps.GetUsePort80();

            this.ShowStatus("GeigerGraph Version date: " + "8/4/2014");
            this.ShowStatus("Station Name is: " + this.MForm.GlobalProps.GetStationName());
            this.ShowStatus(this.GetOperatingSystem());
            this.ShowStatus(" ");

            // InitializeComponent leaves both flags off. ReportProgress and CancelAsync throw
            // InvalidOperationException on a worker without them, and the DoWork methods report
            // progress while FreeEverything cancels.
            this.AverageGraphBackgroundWorker.WorkerReportsProgress = true;
            this.AverageGraphBackgroundWorker.WorkerSupportsCancellation = true;

            this.CPM3BackgroundWorker.WorkerReportsProgress = true;
            this.CPM3BackgroundWorker.WorkerSupportsCancellation = true;

            this.HttpDescriptBackgroundWorker.WorkerReportsProgress = true;
            this.HttpDescriptBackgroundWorker.WorkerSupportsCancellation = true;

            this.ChatBackgroundWorker.WorkerReportsProgress = true;
            this.ChatBackgroundWorker.WorkerSupportsCancellation = true;

            this.RegisterBackgroundWorker.WorkerReportsProgress = true;
            this.RegisterBackgroundWorker.WorkerSupportsCancellation = true;

            this.CurrentHistoryBackgroundWorker.WorkerReportsProgress = true;
            this.CurrentHistoryBackgroundWorker.WorkerSupportsCancellation = true;

            this.HourlyHistoryBackgroundWorker.WorkerReportsProgress = true;
            this.HourlyHistoryBackgroundWorker.WorkerSupportsCancellation = true;

            this.DailyFileBackgroundWorker.WorkerReportsProgress = true;
            this.DailyFileBackgroundWorker.WorkerSupportsCancellation = true;

            // Must exist before the first StartSendingChat call, which adds to it without a null
            // check.
            this.BusyChatList = new List<string>();

            // The return value is ignored here. The call is made only to log adapter details at
            // start-up.
            this.NetworkConnectionIsAvailable();
            // The first tick comes 15 s after construction. That tick finds an interval below
            // 300000 and so makes the long first description send.
            this.SendDescriptTimer.Interval = 15000;
            this.SendDescriptTimer.Start();

            int hoursToUTC = this.MForm.GetTimeDifferenceForLocalToUTC();
            this.ShowStatus("UTC Time offset is: " + hoursToUTC.ToString() + " hours.");
            
            this.ShowStatus(" ");
		}

        /// <summary>
        /// Touches MainTextBox, so it must run on the UI thread. Workers reach it only through
        /// ReportProgress, which raises ProgressChanged on the thread that called RunWorkerAsync.
        /// </summary>
        internal void ShowStatus(string Status)
        {
            // Handlers may still fire after the form is gone; this check keeps them away from a
            // disposed text box.
            if (this.IsDisposed)
            {
                return;
            }
            if (ShuttingDown)
            {
                return;
            }

            // Past 400000 characters the log is wiped, not trimmed. A log of 400001 characters
            // restarts empty, and then the new line is added.
            if (this.MainTextBox.Text.Length > 400000)
            {
                this.MainTextBox.Text = "";
            }
            // Each entry ends with \r\n, so MainTextBox.Lines gives the same lines back when
            // SaveToFile writes them out.
            this.MainTextBox.AppendText(Status + "\r\n");
        }

        /// <summary>
        /// Sets ShuttingDown first, so any completion handler that runs after the cancels returns
        /// at once. CancelAsync only requests a stop; the DoWork methods notice it at their
        /// CancellationPending checks before and after connecting, not during an exchange.
        /// </summary>
        internal void FreeEverything()
        {
            if (this.IsDisposed)
            {
                return;
            }

            this.ShuttingDown = true;
            try
            {
                // IsBusy skips idle workers, and the CancellationPending test avoids asking a
                // worker twice.
                if (this.CPM3BackgroundWorker.IsBusy && !this.CPM3BackgroundWorker.CancellationPending)
                {
                    this.CPM3BackgroundWorker.CancelAsync();
                }
                if (this.CurrentHistoryBackgroundWorker.IsBusy && !this.CurrentHistoryBackgroundWorker.CancellationPending)
                {
                    this.CurrentHistoryBackgroundWorker.CancelAsync();
                }
                if (this.HourlyHistoryBackgroundWorker.IsBusy && !this.HourlyHistoryBackgroundWorker.CancellationPending)
                {
                    this.HourlyHistoryBackgroundWorker.CancelAsync();
                }
                if (this.DailyFileBackgroundWorker.IsBusy && !this.DailyFileBackgroundWorker.CancellationPending)
                {
                    this.DailyFileBackgroundWorker.CancelAsync();
                }
                
                if (this.ChatBackgroundWorker.IsBusy && !this.ChatBackgroundWorker.CancellationPending)
                {
                    this.ChatBackgroundWorker.CancelAsync();
                }
                if (this.RegisterBackgroundWorker.IsBusy && !this.RegisterBackgroundWorker.CancellationPending)
                {
                    this.RegisterBackgroundWorker.CancelAsync();
                }
                // StartMessageWorker creates these three on first use, so any of them may still be
                // null here.
                foreach (BackgroundWorker Worker in new BackgroundWorker[] { this.TextValidCodeBackgroundWorker,
                    this.SendTextValidCodeBackgroundWorker, this.WebFileBackgroundWorker })
                {
                    if (Worker != null && Worker.IsBusy && !Worker.CancellationPending)
                    {
                        Worker.CancelAsync();
                    }
                }

                // The notice is hidden and disposed, then the field is cleared so a later
                // not-unique reply would build a fresh one.
                if (this.DuplicateForm != null)
                {
                    if (!this.DuplicateForm.IsDisposed)
                    {
                        this.DuplicateForm.Hide();
                        this.DuplicateForm.Dispose();
                    }
                    this.DuplicateForm = null;
                }
            }
            catch (Exception ex)
            {
                this.ShowStatus("Error on closing HttpBackgroundWorkers:" + "\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Asks only the registration worker to stop; nothing happens if it is idle or already
        /// asked. The worker still runs on until its next CancellationPending check.
        /// </summary>
        internal void CancelRegistrationIfItIsBusy()
        {
            if (this.RegisterBackgroundWorker.IsBusy && !this.RegisterBackgroundWorker.CancellationPending)
            {
                this.RegisterBackgroundWorker.CancelAsync();
            }
        }

        /// <summary>
        /// Cancelling the close keeps the form, its timer and its workers alive. Show calls in this
        /// class can bring it back, for example when registration fails.
        /// </summary>
        private void CysaNiaMessageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            this.Hide();
        }

        /// <summary>
        /// The components container holds SendDescriptTimer, which InitializeComponent created with
        /// it, so disposing the container also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and attaches each designer worker's DoWork, ProgressChanged and
        /// RunWorkerCompleted handlers. The three workers made on demand are wired in
        /// StartMessageWorker instead. Only the timer is added to components.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CysaNiaMessageForm));
            this.HttpDescriptBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.SendDescriptTimer = new System.Windows.Forms.Timer(this.components);
            this.ChatBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.RegisterBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.proxyServerTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TopPanel = new System.Windows.Forms.Panel();
            this.NetworkDelayLabel = new System.Windows.Forms.Label();
            this.AdvancedGroupBox = new System.Windows.Forms.GroupBox();
            this.Port80CheckBox = new System.Windows.Forms.CheckBox();
            this.UseHTTPPostCheckBox = new System.Windows.Forms.CheckBox();
            this.SaveSettingsButton = new System.Windows.Forms.Button();
            this.LocalLoopbackCheckBox = new System.Windows.Forms.CheckBox();
            this.MainTextBox = new System.Windows.Forms.TextBox();
            this.CurrentHistoryBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.HourlyHistoryBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.DailyFileBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.CPM3BackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.AverageGraphBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.menuStrip1.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.AdvancedGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // HttpDescriptBackgroundWorker
            // 
            this.HttpDescriptBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.HttpDescriptBackgroundWorker_DoWork);
            this.HttpDescriptBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.HttpDescriptBackgroundWorker_ProgressChanged);
            this.HttpDescriptBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.HttpDescriptBackgroundWorker_RunWorkerCompleted);
            // 
            // SendDescriptTimer
            // 
            this.SendDescriptTimer.Tick += new System.EventHandler(this.SendDescriptTimer_Tick);
            // 
            // ChatBackgroundWorker
            // 
            this.ChatBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ChatBackgroundWorker_DoWork);
            this.ChatBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.ChatBackgroundWorker_ProgressChanged);
            this.ChatBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ChatBackgroundWorker_RunWorkerCompleted);
            // 
            // RegisterBackgroundWorker
            // 
            this.RegisterBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.RegisterBackgroundWorker_DoWork);
            this.RegisterBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.RegisterBackgroundWorker_ProgressChanged);
            this.RegisterBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.RegisterBackgroundWorker_RunWorkerCompleted);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(584, 28);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.copyAllToolStripMenuItem,
            this.proxyServerTestToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(44, 24);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(190, 24);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // copyAllToolStripMenuItem
            // 
            this.copyAllToolStripMenuItem.Name = "copyAllToolStripMenuItem";
            this.copyAllToolStripMenuItem.Size = new System.Drawing.Size(190, 24);
            this.copyAllToolStripMenuItem.Text = "&Copy All";
            this.copyAllToolStripMenuItem.Click += new System.EventHandler(this.copyAllToolStripMenuItem_Click);
            // 
            // proxyServerTestToolStripMenuItem
            // 
            this.proxyServerTestToolStripMenuItem.Name = "proxyServerTestToolStripMenuItem";
            this.proxyServerTestToolStripMenuItem.Size = new System.Drawing.Size(190, 24);
            this.proxyServerTestToolStripMenuItem.Text = "Proxy Server &Test";
            this.proxyServerTestToolStripMenuItem.Click += new System.EventHandler(this.proxyServerTestToolStripMenuItem_Click);
            // 
            // TopPanel
            // 
            this.TopPanel.BackColor = System.Drawing.Color.DarkGray;
            this.TopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TopPanel.Controls.Add(this.NetworkDelayLabel);
            this.TopPanel.Controls.Add(this.AdvancedGroupBox);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 28);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(584, 148);
            this.TopPanel.TabIndex = 2;
            // 
            // NetworkDelayLabel
            // 
            this.NetworkDelayLabel.AutoSize = true;
            this.NetworkDelayLabel.Location = new System.Drawing.Point(6, 118);
            this.NetworkDelayLabel.Name = "NetworkDelayLabel";
            this.NetworkDelayLabel.Size = new System.Drawing.Size(151, 20);
            this.NetworkDelayLabel.TabIndex = 29;
            this.NetworkDelayLabel.Text = "Network Delay: n/a";
            // 
            // AdvancedGroupBox
            // 
            this.AdvancedGroupBox.Controls.Add(this.Port80CheckBox);
            this.AdvancedGroupBox.Controls.Add(this.UseHTTPPostCheckBox);
            this.AdvancedGroupBox.Controls.Add(this.SaveSettingsButton);
            this.AdvancedGroupBox.Controls.Add(this.LocalLoopbackCheckBox);
            this.AdvancedGroupBox.Location = new System.Drawing.Point(8, 8);
            this.AdvancedGroupBox.Name = "AdvancedGroupBox";
            this.AdvancedGroupBox.Size = new System.Drawing.Size(566, 98);
            this.AdvancedGroupBox.TabIndex = 28;
            this.AdvancedGroupBox.TabStop = false;
            this.AdvancedGroupBox.Text = " Advanced Network Settings ";
            // 
            // Port80CheckBox
            // 
            this.Port80CheckBox.AutoSize = true;
            this.Port80CheckBox.Location = new System.Drawing.Point(12, 64);
            this.Port80CheckBox.Name = "Port80CheckBox";
            this.Port80CheckBox.Size = new System.Drawing.Size(120, 24);
            this.Port80CheckBox.TabIndex = 31;
            this.Port80CheckBox.Text = "Use &Port 80";
            this.Port80CheckBox.UseVisualStyleBackColor = true;
            // 
            // UseHTTPPostCheckBox
            // 
            this.UseHTTPPostCheckBox.AutoSize = true;
            this.UseHTTPPostCheckBox.Location = new System.Drawing.Point(12, 30);
            this.UseHTTPPostCheckBox.Name = "UseHTTPPostCheckBox";
            this.UseHTTPPostCheckBox.Size = new System.Drawing.Size(149, 24);
            this.UseHTTPPostCheckBox.TabIndex = 30;
            this.UseHTTPPostCheckBox.Text = "Use &HTTP Post";
            this.UseHTTPPostCheckBox.UseVisualStyleBackColor = true;
            // 
            // SaveSettingsButton
            // 
            this.SaveSettingsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SaveSettingsButton.Location = new System.Drawing.Point(404, 64);
            this.SaveSettingsButton.Name = "SaveSettingsButton";
            this.SaveSettingsButton.Size = new System.Drawing.Size(152, 26);
            this.SaveSettingsButton.TabIndex = 29;
            this.SaveSettingsButton.Text = "&Save Settings";
            this.SaveSettingsButton.UseVisualStyleBackColor = true;
            this.SaveSettingsButton.Click += new System.EventHandler(this.SaveSettingsButton_Click);
            // 
            // LocalLoopbackCheckBox
            // 
            this.LocalLoopbackCheckBox.AutoSize = true;
            this.LocalLoopbackCheckBox.Location = new System.Drawing.Point(372, 30);
            this.LocalLoopbackCheckBox.Name = "LocalLoopbackCheckBox";
            this.LocalLoopbackCheckBox.Size = new System.Drawing.Size(184, 24);
            this.LocalLoopbackCheckBox.TabIndex = 28;
            this.LocalLoopbackCheckBox.Text = "Use Local Loopback";
            this.LocalLoopbackCheckBox.UseVisualStyleBackColor = true;
            // 
            // MainTextBox
            // 
            this.MainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTextBox.Location = new System.Drawing.Point(0, 176);
            this.MainTextBox.Multiline = true;
            this.MainTextBox.Name = "MainTextBox";
            this.MainTextBox.ReadOnly = true;
            this.MainTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.MainTextBox.Size = new System.Drawing.Size(584, 269);
            this.MainTextBox.TabIndex = 3;
            // 
            // CurrentHistoryBackgroundWorker
            // 
            this.CurrentHistoryBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.CurrentHistoryBackgroundWorker_DoWork);
            this.CurrentHistoryBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.CurrentHistoryBackgroundWorker_ProgressChanged);
            this.CurrentHistoryBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.CurrentHistoryBackgroundWorker_RunWorkerCompleted);
            // 
            // HourlyHistoryBackgroundWorker
            // 
            this.HourlyHistoryBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.HourlyHistoryBackgroundWorker_DoWork);
            this.HourlyHistoryBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.HourlyHistoryBackgroundWorker_ProgressChanged);
            this.HourlyHistoryBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.HourlyHistoryBackgroundWorker_RunWorkerCompleted);
            // 
            // DailyFileBackgroundWorker
            // 
            this.DailyFileBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.DailyFileBackgroundWorker_DoWork);
            this.DailyFileBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.DailyFileBackgroundWorker_ProgressChanged);
            this.DailyFileBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.DailyFileBackgroundWorker_RunWorkerCompleted);
            // 
            // CPM3BackgroundWorker
            // 
            this.CPM3BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.CPM3BackgroundWorker_DoWork);
            this.CPM3BackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.CPM3BackgroundWorker_ProgressChanged);
            this.CPM3BackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.CPM3BackgroundWorker_RunWorkerCompleted);
            // 
            // AverageGraphBackgroundWorker
            // 
            this.AverageGraphBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.AverageGraphBackgroundWorker_DoWork);
            this.AverageGraphBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.AverageGraphBackgroundWorker_ProgressChanged);
            this.AverageGraphBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.AverageGraphBackgroundWorker_RunWorkerCompleted);
            // 
            // CysaNiaMessageForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(584, 445);
            this.Controls.Add(this.MainTextBox);
            this.Controls.Add(this.TopPanel);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "CysaNiaMessageForm";
            this.Text = "Radiation Network Status";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CysaNiaMessageForm_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.AdvancedGroupBox.ResumeLayout(false);
            this.AdvancedGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion " Component Designer generated code "

        #region HttpDescriptBackgroundWorker

        /// <summary>
        /// Runs on a worker thread, so it touches no controls and reports only through
        /// ReportProgress. Cancellation is checked before connecting and again after, but not
        /// during the exchange.
        /// </summary>
        private void HttpDescriptBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker theWorker = (BackgroundWorker)sender;
            // The RNWorkerInfo built by StartSendingDescription. A new one is made for each call,
            // so the UI thread does not change it while this runs.
            RNWorkerInfo WorkerInfo = (RNWorkerInfo)e.Argument;

            try
            {
                if (theWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // The inner finally frees the connection on every path after construction,
                // including a failed connect and a cancel.
                SendDescriptionMessage descriptMessage = 
                    new SendDescriptionMessage(
                        theWorker, WorkerInfo);

                try
                {
                    // A failed connect leaves DescriptList null without setting e.Cancel. The
                    // completion handler then runs normally and finds no list to apply.
                    if (!descriptMessage.Connect())
                    {
                        this.DescriptList = null;
                        return;
                    }

                    if (theWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // The old list is dropped before the exchange, so a failed exchange leaves
                    // null and nothing from an earlier run is applied again.
                    if (this.DescriptList != null)
                    {
                        this.DescriptList.Clear();
                        this.DescriptList = null;
                    }

                    if (descriptMessage.ExchangeMessages())
                    {
                        this.DescriptList = descriptMessage.GetDescriptList();
                    }
                }
                finally
                {
                    // Sent on every path through the inner try, so this line appears even after a
                    // failed connect.
                    theWorker.ReportProgress(0, "Closing the connection.");
                    descriptMessage.FreeEverything();
                }
            }
            catch (Exception ex)
            {
                // Setting e.Cancel makes the completion handler treat the exception like a cancel
                // and skip the update.
                theWorker.ReportProgress(0, "Error in CysaNiaMessageForm Description DoWork process:");
                theWorker.ReportProgress(0, ex.Message);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Used for a start-up status line and as one field of the description line. The trimmed
        /// OSVersion text is passed through Utility.GetCleanUnicodeString with a limit of 100.
        /// </summary>
        private string GetOperatingSystem()
        {
            string returnValue = Environment.OSVersion.ToString().Trim();
            returnValue = Utility.GetCleanUnicodeString(returnValue, 100);
            return returnValue;
        }

        /// <summary>
        /// HowManyMinutes becomes the first field of the line; SendDescriptTimer_Tick passes 525600
        /// on the first send and 20 afterwards. Returns silently in demo mode or before joining,
        /// and with a status line when the station name or password is shorter than two characters.
        /// </summary>
        internal void StartSendingDescription(int HowManyMinutes)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.MForm.GetIsInDemoModeNoMessage())
            {
                return;
            }
            if (!this.MForm.GlobalProps.GetHasJoinedCysaNia())
            {
                return;
            }

            this.ShowStatus("Starting to send Description data.");

            RNWorkerInfo WorkerInfo = new RNWorkerInfo();
            WorkerInfo.ServerIP = this.MForm.GetCurrentServerIP();

            // Port 80 replaces BinaryTcpClient.DefaultServerPort when the user chose it. Every
            // Start method in this class uses the same rule.
            if (this.MForm.GlobalProps.GetUsePort80())
            {
                WorkerInfo.ServerPort = 80;
            }
            else
            {
                WorkerInfo.ServerPort = BinaryTcpClient.DefaultServerPort;
            }

            WorkerInfo.StationName = this.MForm.GlobalProps.GetStationName();
            if (WorkerInfo.StationName.Length < 2)
            {
                this.ShowStatus("The station name has not been set yet.");
                return;
            }

            // ProxySequence is shared by all requests and rises once for each attempt that gets
            // this far, even when the password check below then rejects it. The worker info
            // carries the new value.
            this.ProxySequence++;
            WorkerInfo.ProxyServerSequence = this.ProxySequence;
            WorkerInfo.MachineName = this.MForm.GlobalProps.GetUniqueMachineName();

            WorkerInfo.Password = this.MForm.GlobalProps.GetRegistration();
            if (WorkerInfo.Password.Length < 2)
            {
                this.ShowStatus("The password has not been set yet.");
                return;
            }

            WorkerInfo.VersionNumber = MainForm.VersionNumber;
            WorkerInfo.UseHTTPPost = this.MForm.GlobalProps.GetUseHTTPPost();

            // Thirteen tab-separated fields in a fixed order. No field is escaped, so the server
            // reads them by position.
            string Line = HowManyMinutes.ToString() + "\t" +
                this.MForm.GlobalProps.GetCity() + "\t" +
                this.MForm.GlobalProps.GetStateProvince() + "\t" +
                this.MForm.GlobalProps.GetCountry() + "\t" +
                this.MForm.GlobalProps.GetPersonMonitoring() + "\t" +
                this.MForm.GlobalProps.GetOtherCriteria() + "\t" +
                this.MForm.GlobalProps.GetRNEnvironment() + "\t" +
                this.MForm.GlobalProps.GetGeigerModel() + "\t" +
                this.GetOperatingSystem() + "\t" +
                "Plain text." + "\t" +
                this.MForm.GetVersionString() + "\t" +
                this.MForm.GlobalProps.GetEMail() + "\t" +
                this.MForm.GlobalProps.GetPhone();

            WorkerInfo.CysaNia1 = Line;

            try
            {
                // Start the background worker if it is not busy.
                if (!this.HttpDescriptBackgroundWorker.IsBusy)
                {
                    this.HttpDescriptBackgroundWorker.RunWorkerAsync(WorkerInfo);
                }
                else
                {
                    // The request is dropped, not queued; the timer's next tick tries again.
                    this.ShowStatus("Radiation Network Message background process is busy (for descriptions).");
                }
            }
            catch (Exception ex)
            {
                this.ShowStatus("Error starting Message background process for descriptions.");
                this.ShowStatus(ex.Message);
            }
        }

        /// <summary>
        /// Only string UserState values are shown, and null or empty strings are skipped. After
        /// shutdown nothing is written.
        /// </summary>
        private void HttpDescriptBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (ShuttingDown)
            {
                return;
            }

            string theInfo = (string)e.UserState;
            if (theInfo == null)
            {
                return;
            }
            if (theInfo.Length < 1)
            {
                return;
            }
            this.ShowStatus(theInfo);
        }

        /// <summary>
        /// Runs on the UI thread after DoWork has returned, so DescriptList is read only once the
        /// worker has finished writing it. Either MForm's or this form's shutdown flag stops the
        /// update.
        /// </summary>
        private void HttpDescriptBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.MForm.GetShuttingDown())
            {
                return;
            }
			if (this.ShuttingDown) 
			{
				return;
			}
			
			// e.Cancelled is also true after an exception in DoWork, because its catch sets
			// e.Cancel.
			if(e.Cancelled)
			{
				return;
			}
			
			// Here is where list of descriptions is updated
			if(this.DescriptList != null)
			{
				this.MForm.UpdateDescriptionsFromServer(this.DescriptList, this);
			}
        }

        /// <summary>
        /// Once joined, a 1000 ms interval makes the next tick come within a second. That tick sees
        /// an interval below 300000, sends and then switches to 5-minute ticks.
        /// DescriptionMinutesBack is not restored, so after the first send this quick send asks for
        /// only 20 minutes. Before joining the interval is 60000, and each tick returns early until
        /// the station joins.
        /// </summary>
        internal void ResetDescriptTimer()
        {
            this.SendDescriptTimer.Stop();
            if (this.MForm.GlobalProps.GetHasJoinedCysaNia())
            {
                this.SendDescriptTimer.Interval = 1000;
            }
            else
            {
                this.SendDescriptTimer.Interval = 60000;
            }
            this.SendDescriptTimer.Start();
        }

        /// <summary>
        /// (60 * 24) * 365 = 525600 minutes. Used for the first send only; SendDescriptTimer_Tick
        /// then sets it to 20.
        /// </summary>
        private int DescriptionMinutesBack = (60 * 24) * 365; // One year.

        /// <summary>
        /// Uses the same guards as StartSendingDescription, plus both shutdown flags, so no send
        /// starts while either side is closing.
        /// </summary>
        private void SendDescriptTimer_Tick(object sender, EventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.MForm.GetIsInDemoModeNoMessage())
            {
                return;
            }
            if (!this.MForm.GlobalProps.GetHasJoinedCysaNia())
            {
                return;
            }
            if (this.MForm.GetShuttingDown())
            {
                return;
            }
            if (ShuttingDown)
            {
                return;
            }

            // An interval below 300000 marks the first send: 15000 from the constructor, or 1000
            // or 60000 from ResetDescriptTimer. Stopping and restarting around the change makes
            // the new 300000 interval count from now.
            if (this.SendDescriptTimer.Interval < 300000)
            {
                this.SendDescriptTimer.Stop();
                this.StartSendingDescription(this.DescriptionMinutesBack);
                // With ticks every 300000 ms (5 minutes), each later send asks for the last 20
                // minutes.
                this.DescriptionMinutesBack = 20;
                this.SendDescriptTimer.Interval = 300000;
                this.SendDescriptTimer.Start();
            }
            else
            {
                this.StartSendingDescription(this.DescriptionMinutesBack);
            }
        }

        #endregion HttpDescriptBackgroundWorker

        #region ChatBackgroundWorker

        /// <summary>
        /// Builds one chat line from HighestSequence, SendTo and Line, queues it in BusyChatList
        /// and sends the whole queue. Returns before queuing when the station name or password is
        /// shorter than two characters, so such a line is lost.
        /// </summary>
        internal void StartSendingChat(string SendTo, string Line, ulong HighestSequence)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.MForm.GetIsInDemoModeNoMessage())
            {
                return;
            }

            if (!this.MForm.GlobalProps.GetHasJoinedCysaNia())
            {
                return;
            }

            if (this.MForm.GetShuttingDown())
            {
                return;
            }

            if (ShuttingDown)
            {
                return;
            }

            // Braces to make the ECTime expire early.
            {
                // Tmp exists only to print the current local time in the status line.
                ECTime Tmp = new ECTime();
                Tmp.SetToNow();
                this.ShowStatus("Starting Chat send.  " + Tmp.ToLocalTimeString());
            }
            
            RNWorkerInfo WorkerInfo = new RNWorkerInfo();
            WorkerInfo.ServerIP = this.MForm.GetCurrentServerIP();

            if (this.MForm.GlobalProps.GetUsePort80())
            {
                WorkerInfo.ServerPort = 80;
            }
            else
            {
                WorkerInfo.ServerPort = BinaryTcpClient.DefaultServerPort;
            }

            WorkerInfo.StationName = this.MForm.GlobalProps.GetStationName();
            if (WorkerInfo.StationName.Length < 2)
            {
                this.ShowStatus("The station name has not been set yet.");
                return;
            }

            this.ProxySequence++;
            WorkerInfo.ProxyServerSequence = this.ProxySequence;
            WorkerInfo.MachineName = this.MForm.GlobalProps.GetUniqueMachineName();

            WorkerInfo.Password = this.MForm.GlobalProps.GetRegistration();
            if (WorkerInfo.Password.Length < 2)
            {
                this.ShowStatus("The password has not been set yet.");
                return;
            }

            WorkerInfo.VersionNumber = MainForm.VersionNumber;
            WorkerInfo.UseHTTPPost = this.MForm.GlobalProps.GetUseHTTPPost();

            // Example: HighestSequence 57, SendTo "All" and Line "hi" give "57\tAll\thi\tPlain
            // text.".
            string Line2 = HighestSequence.ToString() + "\t" + 
                SendTo + "\t" + 
                Line + "\t" +
                "Plain text.";
            // '|' separates the queued lines in the payload below, so it is removed from the line
            // itself.
            Line2 = Line2.Replace("|", "");
            this.BusyChatList.Add(Line2);

            // Every queued line gets a trailing '|': two queued lines A and B become "A|B|".
            Line2 = "";
            foreach (string Item in this.BusyChatList)
            {
                Line2 = Line2 + Item + "|";
            }

            WorkerInfo.CysaNia1 = Line2;

            try
            {
                // Start the background worker if it is not busy.
                if (!this.ChatBackgroundWorker.IsBusy)
                {
                    // The queue is emptied only when a worker actually starts. While the worker is
                    // busy the new line stays in BusyChatList and goes out with the next call.
                    this.ChatStartTime.SetToNow();
                    this.BusyChatList.Clear();
                    this.ChatBackgroundWorker.RunWorkerAsync(WorkerInfo);
                }
                else
                {
                    this.ShowStatus("Background process is busy (for chat).");
                }
            }
            catch (Exception ex)
            {
                this.ShowStatus("Error starting Message background process for chat.");
                this.ShowStatus(ex.Message);
            }
        }

        /// <summary>
        /// Follows the same connect, check, exchange and free order as the description worker.
        /// ChatList is left null when the connect or the exchange fails, and an exception is
        /// reported and turned into a cancel.
        /// </summary>
        private void ChatBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker theWorker = (BackgroundWorker)sender;
            RNWorkerInfo WorkerInfo = (RNWorkerInfo)e.Argument;

            try
            {
                if (theWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                SendCysaNiaChatMessage ChatMessage = new SendCysaNiaChatMessage(theWorker, WorkerInfo);
                try
                {
                    if (!ChatMessage.Connect())
                    {
                        this.ChatList = null;
                        return;
                    }

                    if (theWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (this.ChatList != null)
                    {
                        this.ChatList.Clear();
                        this.ChatList = null;
                    }

                    if (ChatMessage.ExchangeMessages())
                    {
                        this.ChatList = ChatMessage.GetChatList();
                    }
                }
                finally
                {
                    ChatMessage.FreeEverything();
                }
            }
            catch (Exception ex)
            {
                theWorker.ReportProgress(0, "Error in CysaNiaMessageForm DoWork process for Chat:");
                theWorker.ReportProgress(0, ex.Message);
                e.Cancel = true;
            }
        }

        private void ChatBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (ShuttingDown)
            {
                return;
            }

            string theInfo = (string)e.UserState;
            if (theInfo == null)
            {
                return;
            }
            if (theInfo.Length < 1)
            {
                return;
            }
            this.ShowStatus(theInfo);
        }

        /// <summary>
        /// The delay is measured and averaged before the cancel check, so cancelled and failed runs
        /// also count toward the average.
        /// </summary>
        private void ChatBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.MForm.GetShuttingDown())
            {
                return;
            }
            if (ShuttingDown)
            {
                return;
            }

            double SecondDelay = this.ChatStartTime.GetSecondsToNow();

            this.ShowStatus("Chat delay time is: " + SecondDelay.ToString("N1"));

            // A running mean shared with the CPM3 completions: delays of 2.0 and 4.0 seconds give
            // 6.0 / 2 = 3.00. The count is raised before the division, so the divisor is at least
            // 1.
            this.NetworkTimeDelay += SecondDelay;
            this.NetworkTimeCounts++;
            this.AverageNetworkTimeDelay = this.NetworkTimeDelay / this.NetworkTimeCounts;

            // The same average is also sent as the last field of each CPM3 line.
            this.NetworkDelayLabel.Text = "Network Delay: " + this.AverageNetworkTimeDelay.ToString("N2") + " seconds.";

            if (e.Cancelled)
            {
                this.ShowStatus("Chat background process was cancelled.");
                return;
            }

            this.ShowStatus("Finished Chat list.");

            if (this.ChatList != null)
            {
                this.MForm.UpdateChatFromServer(this.ChatList, this);
            }
        }

        #endregion ChatBackgroundWorker

        #region NetworkAvailable

        /// <summary>
        /// Returns true when at least one adapter is up and is neither loopback nor tunnel. Every
        /// other case, and any exception, returns false. The name, description and IPv4 counters of
        /// each qualifying adapter are logged.
        /// </summary>
        internal bool NetworkConnectionIsAvailable()
        {
            try
            {
                NetworkInterface[] theInterfaces = NetworkInterface.GetAllNetworkInterfaces();

                if (theInterfaces == null)
                {
                    this.ShowStatus("There is no Internet connection available on this computer.");
                    this.ShowStatus("No network interfaces.");
                    return false;
                }

                if (theInterfaces.Length < 1)
                {
                    this.ShowStatus("There is no Internet connection available on this computer.");
                    this.ShowStatus("No network interfaces.");
                    return false;
                }

                // Checked before the loop, so a machine with interfaces but no connected network
                // stops here.
                if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
                {
                    this.ShowStatus("There is no Internet connection available on this computer.");
                    this.ShowStatus("No network adapters connected.");
                    return false;
                }

                bool anyUp = false;

                // The loop does not stop at the first match, so every qualifying adapter is
                // logged.
                foreach (NetworkInterface Interface in theInterfaces)
                {
                    if (Interface.OperationalStatus == OperationalStatus.Up &&
                        Interface.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                        Interface.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                    {
                        this.ShowStatus(" ");
                        this.ShowStatus("Network Adapter is:");
                        this.ShowStatus(Interface.Name);
                        this.ShowStatus(Interface.Description);
                        if (Interface.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                        {
                            this.ShowStatus("This network connection is wireless.");
                        }

                        // Any exception here reaches the outer catch, which returns false even if
                        // an earlier adapter was up.
                        IPv4InterfaceStatistics stats = Interface.GetIPv4Statistics();
                        if (stats.BytesSent < 1)
                        {
                            this.ShowStatus("No bytes have been sent on this network adapter.");
                        }
                        else
                        {
                            this.ShowStatus("Bytes Sent: " + stats.BytesSent.ToString("N0"));
                        }

                        if (stats.BytesReceived < 1)
                        {
                            this.ShowStatus("No bytes have been received on this network adapter.");
                        }
                        else
                        {
                            this.ShowStatus("Bytes Received: " + stats.BytesReceived.ToString("N0"));
                        }

                        this.ShowStatus("Discarded Packets: " + stats.OutgoingPacketsDiscarded.ToString("N0"));
                        this.ShowStatus("Packets w/ Errors: " + stats.OutgoingPacketsWithErrors.ToString("N0"));

                        anyUp = true;
                    }
                }

                return anyUp;
            }
            catch (Exception)
            {
                this.ShowStatus("There was an error checking network availability.");
                return false;
            }
        }

        #endregion NetworkAvailable

        #region RegisterBackgroundWorker

        /// <summary>
        /// Unlike the other requests, registration skips the demo-mode and joined checks, sends the
        /// subscription level and carries the fixed payload "Nothing".
        /// </summary>
        internal void StartRegistration()
        {
            if (this.IsDisposed)
            {
                return;
            }

            this.ShowStatus("Starting to send for registration data.");

            RNWorkerInfo WorkerInfo = new RNWorkerInfo();
            WorkerInfo.ServerIP = this.MForm.GetCurrentServerIP();

            if (this.MForm.GlobalProps.GetUsePort80())
            {
                WorkerInfo.ServerPort = 80;
            }
            else
            {
                WorkerInfo.ServerPort = BinaryTcpClient.DefaultServerPort;
            }

            WorkerInfo.StationName = this.MForm.GlobalProps.GetStationName();
            if (WorkerInfo.StationName.Length < 2)
            {
                this.ShowStatus("The station name has not been set yet.");
                return;
            }

            WorkerInfo.Password = this.MForm.GlobalProps.GetRegistration();
            if (WorkerInfo.Password.Length < 2)
            {
                this.ShowStatus("The registration key has not been set yet.");
                return;
            }

            WorkerInfo.VersionNumber = MainForm.VersionNumber;

            WorkerInfo.UseHTTPPost = this.MForm.GlobalProps.GetUseHTTPPost();
            WorkerInfo.SubscriptionLevel = this.MForm.GetSubscriptionLevel();

            this.ProxySequence++;
            WorkerInfo.ProxyServerSequence = this.ProxySequence;
            WorkerInfo.MachineName = this.MForm.GlobalProps.GetUniqueMachineName();

            WorkerInfo.CysaNia1 = "Nothing";

            try
            {
                // Start the background worker if it is not busy.
                if (!this.RegisterBackgroundWorker.IsBusy)
                {
                    this.ShowStatus("Starting registration background process.");
                    this.RegisterBackgroundWorker.RunWorkerAsync(WorkerInfo);
                }
                else
                {
                    // The window is shown so the user sees why nothing started.
                    this.ShowStatus("Register background process is still busy.");
                    this.Show();
                }
            }
			catch(Exception ex)
			{
				this.ShowStatus("Error starting Register background process.");
                this.ShowStatus(ex.Message);
			}		
		}

        /// <summary>
        /// Any failure sets e.Cancel: a failed connect, a failed exchange or an exception. The
        /// completion handler then shows this window instead of finishing registration.
        /// </summary>
        private void RegisterBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker theWorker = (BackgroundWorker)sender;
            RNWorkerInfo WorkerInfo = (RNWorkerInfo)e.Argument;

            try
            {
                if (theWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                SendSetRegistrationKey RegisterMessage = 
                    new SendSetRegistrationKey(theWorker, WorkerInfo);

                try
                {
                    if (!RegisterMessage.Connect())
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (theWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (!RegisterMessage.ExchangeMessages())
                    {
                        e.Cancel = true;
                    }
                }
                finally
                {
                    RegisterMessage.FreeEverything();
                }
            }
            catch (Exception ex)
            {
                theWorker.ReportProgress(0, "Error in Registration DoWork process:");
                theWorker.ReportProgress(0, ex.Message);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Marker strings in angle brackets select extra handling. The proxy and timeout markers
        /// show the window and add guidance, and the connect marker opens MForm's bad connection
        /// screen; all three then still log the raw text. The not-unique marker opens the duplicate
        /// notice and returns without logging the raw text.
        /// </summary>
        private void RegisterBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (ShuttingDown)
            {
                return;
            }

            string theInfo = (string)e.UserState;
            if (theInfo == null)
            {
                return;
            }
            if (theInfo.Length < 1)
            {
                return;
            }

            if (theInfo.Contains("<A proxy server is blocking the connection to the Radiation Network server.>"))
            {
                this.Show();
                this.WindowState = FormWindowState.Normal;
                this.BringToFront();
                this.Update();
                this.ShowStatus(" ");
                this.ShowStatus(" ");
                this.ShowStatus(" ");
                this.ShowStatus("A Proxy server or firewall is blocking the connection");
                this.ShowStatus("to the Radiation Network server. The proxy server/");
                this.ShowStatus("firewall may be in your own network or it may be in");
                this.ShowStatus("your Internet service provider's network. It may be");
                this.ShowStatus("amti-virus software that is acting as a Proxy server.");
                this.ShowStatus("Please copy and paste this error information into an");
                this.ShowStatus("e-mail and send it to: support@station-help.example");
                this.ShowStatus(" ");
                this.ShowStatus(" ");
                this.ShowStatus(" ");
                this.ShowStatus(" ");
                this.ShowStatus(" ");
            }

            if (theInfo.Contains("<Timed out waiting for the server on registration.>"))
            {
                this.Show();
                this.WindowState = FormWindowState.Normal;
                this.BringToFront();
                this.Update();
                this.ShowStatus(" ");
                this.ShowStatus(" ");
                this.ShowStatus(" ");
                this.ShowStatus(" ");
                this.ShowStatus("Timed out waiting for a registration response from the server.");
                this.ShowStatus("The most likely reasons for this are that the");
                this.ShowStatus("registration information was not entered correctly,");
                this.ShowStatus("or there is a network connection problem.");
                this.ShowStatus(" ");
            }

            if (theInfo.Contains("<Can't connect to the server.>"))
            {
                this.MForm.ShowBadConnectionScreen();
            }

            if (theInfo.Contains("<The server says the station is not unique.>"))
            {
                this.ShowStatus(" ");
                this.ShowStatus("The Radiation Network server has responded that the");
                this.ShowStatus("Station Name is being used on another computer at the same");
                this.ShowStatus("time.");

                // A notice that is still alive is reused and a disposed one is replaced. Either
                // way it is shown and the handler returns.
                if (this.DuplicateForm != null)
                {
                    if (this.DuplicateForm.IsDisposed)
                    {
                        this.DuplicateForm = new DuplicateNoticeForm();
                    }
                    this.DuplicateForm.Show();
                    return;
                }
                this.DuplicateForm = new DuplicateNoticeForm();
                this.DuplicateForm.Show();

                return;
            }

            this.ShowStatus(theInfo);
        }

        /// <summary>
        /// Reaching the end means DoWork never set e.Cancel, so both the connect and the exchange
        /// succeeded. Only then is the bad connection form closed and MForm.FinishRegistration
        /// called.
        /// </summary>
        private void RegisterBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.MForm.GetShuttingDown())
            {
                return;
            }
            if (ShuttingDown)
            {
                return;
            }

            // A failed run restores and raises the window so the logged reasons can be seen.
            if (e.Cancelled)
            {
                this.Show();
                this.WindowState = FormWindowState.Normal;
                this.BringToFront();
                this.Update();
                return;
            }

            this.ShowStatus("Registration background process completed.");

            this.MForm.CloseAndFreeBadConnectionForm();
            this.MForm.FinishRegistration();
        }

        /// <summary>
        /// Writes MainTextBox line by line, replacing any existing FileName, then asks MForm to
        /// open the file. A write failure is logged and the file is not opened.
        /// </summary>
        internal void SaveToFile(string FileName)
        {
            try
            {
                // The using block closes the file before StartProgramOrFile tries to open it.
                using (StreamWriter OutLine = new StreamWriter(FileName))
                {
                    foreach (string MyLine in this.MainTextBox.Lines)
                    {
                        OutLine.WriteLine(MyLine);
                    }
                }

                this.MForm.StartProgramOrFile(FileName, true);
            }
            catch (Exception ex)
            {
                this.ShowStatus("Error: Could not write the data to the file.");
                this.ShowStatus(FileName);
                this.ShowStatus(ex.Message);
            }
        }

        #endregion RegisterBackgroundWorker

        #region FileMenu
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Always saves as NetworkStatus.txt, appended directly to GetMainDataDirectoryFixed's
            // result with no separator added here.
            string FileName = this.MForm.GetMainDataDirectoryFixed() + "NetworkStatus.txt";
            this.SaveToFile(FileName);
        }

        private void copyAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(this.MainTextBox.Text, TextDataFormat.UnicodeText);
        }
        /// <summary>
        /// Opens an outside page through MForm; nothing here reads its result.
        /// </summary>
        private void proxyServerTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.MForm.GoToWebSite(@"http://whatismyipaddress.com/proxy-check");
        }
        #endregion

        /// <summary>
        /// Each later Start call reads the saved values. A request already running keeps the
        /// settings it was started with, since its RNWorkerInfo was filled at start.
        /// </summary>
        private void SaveSettingsButton_Click(object sender, EventArgs e)
        {
            this.MForm.GlobalProps.SetUseHTTPPost(this.UseHTTPPostCheckBox.Checked);
            this.MForm.GlobalProps.SetUsePort80(this.Port80CheckBox.Checked);
            this.ShowStatus("The network settings have been saved.");
        }

        #region CurrentHistoryBackgroundWorker

        /// <summary>
        /// Returns false, meaning not busy, when the form is disposed or the check throws.
        /// </summary>
        internal bool CheckCurrentHistoryIsBusy()
        {
            if (this.IsDisposed)
            {
                return false;
            }

            try
            {
                if (this.CurrentHistoryBackgroundWorker.IsBusy)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same checks and worker info as the description request. The payload is the name of the
        /// station to fetch, which need not be this one.
        /// </summary>
        internal void StartSendingForCurrentHistory(string StationNameToGet)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.MForm.GetIsInDemoModeNoMessage())
            {
                return;
            }
            if (!this.MForm.GlobalProps.GetHasJoinedCysaNia())
            {
                return;
            }

            this.ShowStatus("Starting to send for CPM history data.");

            RNWorkerInfo WorkerInfo = new RNWorkerInfo();
            WorkerInfo.ServerIP = this.MForm.GetCurrentServerIP();

            if (this.MForm.GlobalProps.GetUsePort80())
            {
                WorkerInfo.ServerPort = 80;
            }
            else
            {
                WorkerInfo.ServerPort = BinaryTcpClient.DefaultServerPort;
            }

            WorkerInfo.StationName = this.MForm.GlobalProps.GetStationName();
            if (WorkerInfo.StationName.Length < 2)
            {
                this.ShowStatus("The station name has not been set yet.");
                return;
            }

            this.ProxySequence++;
            WorkerInfo.ProxyServerSequence = this.ProxySequence;
            WorkerInfo.MachineName = this.MForm.GlobalProps.GetUniqueMachineName();

            WorkerInfo.Password = this.MForm.GlobalProps.GetRegistration();
            if (WorkerInfo.Password.Length < 2)
            {
                this.ShowStatus("The registration key has not been set yet.");
                return;
            }

            WorkerInfo.VersionNumber = MainForm.VersionNumber;

            WorkerInfo.UseHTTPPost = this.MForm.GlobalProps.GetUseHTTPPost();

            // Braces to make the ECTime expire early.
            {
                ECTime Tmp = new ECTime();
                Tmp.SetToNow();
            }

            // CysaNia1 names the station whose history is requested, which need not be this
            // station.
            WorkerInfo.CysaNia1 = StationNameToGet;

            try
            {
                // Start the background worker if it is not busy.
                if (!this.CurrentHistoryBackgroundWorker.IsBusy)
                {
                    // Stamped only when the worker really starts, so the logged delay never covers
                    // a call that was rejected.
                    this.CurrentHistoryStartTime.SetToNow();
                    this.CurrentHistoryBackgroundWorker.RunWorkerAsync(WorkerInfo);
                }
                else
                {
                    this.ShowStatus("Current History background process is busy.");
                }
            }
            catch (Exception ex)
            {
                this.ShowStatus("Error starting Current History background process.");
                this.ShowStatus(ex.Message);
            }
        }

        /// <summary>
        /// Empty means no data. A failed connect sets it empty, and so does each exchange before it
        /// starts, so a failed exchange leaves nothing from an earlier run.
        /// </summary>
        private string CurrentHistoryLine = "";

        /// <summary>
        /// Progress lines record the connect and exchange outcomes in the log. An exception is
        /// reported and turned into a cancel.
        /// </summary>
        private void CurrentHistoryBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker theWorker = (BackgroundWorker)sender;
            RNWorkerInfo WorkerInfo = (RNWorkerInfo)e.Argument;
            try
            {
                if (theWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                SendCPMHistoryMessage CPMHistoryMessage = new SendCPMHistoryMessage(theWorker, WorkerInfo);
                try
                {
                    if (!CPMHistoryMessage.Connect())
                    {
                        this.CurrentHistoryLine = "";
                        return;
                    }

                    theWorker.ReportProgress(0, "A connection was made to the server for CPM history.");

                    if (theWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    this.CurrentHistoryLine = "";

                    if (CPMHistoryMessage.ExchangeMessages())
                    {
                        theWorker.ReportProgress(0, "Finished exchanging CPM history messages.");
                        this.CurrentHistoryLine = CPMHistoryMessage.GetHistoryLine();
                    }
                    else
                    {
                        theWorker.ReportProgress(0, "CPM exchange messages returned false.");
                    }
                }
                finally
                {
                    CPMHistoryMessage.FreeEverything();
                }
            }
            catch (Exception ex)
            {
                theWorker.ReportProgress(0, "Error in CPM History DoWork process:");
                theWorker.ReportProgress(0, ex.Message);
                e.Cancel = true;
            }
        }

        private void CurrentHistoryBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (ShuttingDown)
            {
                return;
            }

            string theInfo = (string)e.UserState;
            if (theInfo == null)
            {
                return;
            }
            if (theInfo.Length < 1)
            {
                return;
            }
            this.ShowStatus(theInfo);
        }

        /// <summary>
        /// The delay is logged before the cancel check. A non-empty line goes to
        /// MForm.UpdateFromCurrentHistoryMessages; an empty one is dropped without a message.
        /// </summary>
        private void CurrentHistoryBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.MForm.GetShuttingDown())
            {
                return;
            }
            if (ShuttingDown)
            {
                return;
            }

            double SecondDelay = this.CurrentHistoryStartTime.GetSecondsToNow();

            this.ShowStatus("Current History delay time is: " + SecondDelay.ToString("N1") + " seconds.");

            if (e.Cancelled)
            {
                this.ShowStatus("CPM history background worker was cancelled.");
                return;
            }

            this.ShowStatus("CPM history background worker is completed.");

            if (this.CurrentHistoryLine.Length > 0)
            {
                this.MForm.UpdateFromCurrentHistoryMessages(this.CurrentHistoryLine, this);
            }
        }

        #endregion CurrentHistoryBackgroundWorker

        #region HourlyHistoryBackgroundWorker

        /// <summary>
        /// ShowGraph is stored on MForm.Stations before the name, password and busy checks, so it
        /// is set even when no request starts.
        /// </summary>
        internal void StartSendingForHourlyHistory(string StationNameToGet, bool ShowGraph)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.MForm.GetIsInDemoModeNoMessage())
            {
                return;
            }
            if (!this.MForm.GlobalProps.GetHasJoinedCysaNia())
            {
                return;
            }

            this.MForm.Stations.SetHourlyHistoryGraphIsToShow(ShowGraph);

            this.ShowStatus("Starting to send for CPM hourly history data.");

            RNWorkerInfo WorkerInfo = new RNWorkerInfo();
            WorkerInfo.ServerIP = this.MForm.GetCurrentServerIP();

            if (this.MForm.GlobalProps.GetUsePort80())
            {
                WorkerInfo.ServerPort = 80;
            }
            else
            {
                WorkerInfo.ServerPort = BinaryTcpClient.DefaultServerPort;
            }

            WorkerInfo.StationName = this.MForm.GlobalProps.GetStationName();
            if (WorkerInfo.StationName.Length < 2)
            {
                this.ShowStatus("The station name has not been set yet.");
                return;
            }

            this.ProxySequence++;
            WorkerInfo.ProxyServerSequence = this.ProxySequence;
            WorkerInfo.MachineName = this.MForm.GlobalProps.GetUniqueMachineName();

            WorkerInfo.Password = this.MForm.GlobalProps.GetRegistration();
            if (WorkerInfo.Password.Length < 2)
            {
                this.ShowStatus("The registration key has not been set yet.");
                return;
            }

            WorkerInfo.VersionNumber = MainForm.VersionNumber;

            WorkerInfo.UseHTTPPost = this.MForm.GlobalProps.GetUseHTTPPost();

            // Braces to make the ECTime expire early.
            {
                ECTime Tmp = new ECTime();
                Tmp.SetToNow();
            }

            WorkerInfo.CysaNia1 = StationNameToGet;

            try
            {
                // Start the background worker if it is not busy.
                if (!this.HourlyHistoryBackgroundWorker.IsBusy)
                {
                    this.HourlyHistoryStartTime.SetToNow();
                    this.HourlyHistoryBackgroundWorker.RunWorkerAsync(WorkerInfo);
                }
                else
                {
                    this.ShowStatus("Hourly History background process is busy.");
                }
            }
            catch (Exception ex)
            {
                this.ShowStatus("Error starting Hourly History background process.");
                this.ShowStatus(ex.Message);
            }
        }

        /// <summary>
        /// Follows the same empty-means-no-data rule as CurrentHistoryLine.
        /// </summary>
        private string HourlyHistoryLine = "";

        /// <summary>
        /// Mirrors the current history worker, using SendCPMHourlyHistoryMessage and
        /// HourlyHistoryLine.
        /// </summary>
        private void HourlyHistoryBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker theWorker = (BackgroundWorker)sender;
            RNWorkerInfo WorkerInfo = (RNWorkerInfo)e.Argument;

            try
            {
                if (theWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                SendCPMHourlyHistoryMessage CPMHistoryMessage = new SendCPMHourlyHistoryMessage(theWorker, WorkerInfo);
                try
                {
                    if (!CPMHistoryMessage.Connect())
                    {
                        this.HourlyHistoryLine = "";
                        return;
                    }

                    theWorker.ReportProgress(0, "A connection was made to the server for CPM hourly history.");

                    if (theWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    this.HourlyHistoryLine = "";

                    if (CPMHistoryMessage.ExchangeMessages())
                    {
                        theWorker.ReportProgress(0, "Finished exchanging CPM hourly history messages.");
                        this.HourlyHistoryLine = CPMHistoryMessage.GetHistoryLine();
                    }
                    else
                    {
                        theWorker.ReportProgress(0, "CPM hourly exchange messages returned false.");
                    }
                }
                finally
                {
                    CPMHistoryMessage.FreeEverything();
                }
            }
            catch (Exception ex)
            {
                theWorker.ReportProgress(0, "Error in Hourly history DoWork process:");
                theWorker.ReportProgress(0, ex.Message);
                e.Cancel = true;
            }
        }

        private void HourlyHistoryBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (ShuttingDown)
            {
                return;
            }

            string theInfo = (string)e.UserState;
            if (theInfo == null)
            {
                return;
            }
            if (theInfo.Length < 1)
            {
                return;
            }
            this.ShowStatus(theInfo);
        }

        /// <summary>
        /// The wait form is first told that downloading finished. It is freed here on a cancel or
        /// an empty line; when there is data it stays open and the line goes to
        /// UpdateFromHourlyHistoryMessages.
        /// </summary>
        private void HourlyHistoryBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.MForm.GetShuttingDown())
            {
                return;
            }
            if (ShuttingDown)
            {
                return;
            }

            this.MForm.ShowHistoryWaitForm("Finished downloading historical data...");

            double SecondDelay = this.HourlyHistoryStartTime.GetSecondsToNow();

            this.ShowStatus("Hourly History delay time is: " + SecondDelay.ToString("N1") + " seconds.");

            if (e.Cancelled)
            {
                this.ShowStatus("Hourly history background worker was cancelled.");
                this.MForm.FreeHistoryWaitForm();
                return;
            }

            this.ShowStatus("Hourly history background worker is completed.");

            if (this.HourlyHistoryLine.Length > 0)
            {
                this.MForm.UpdateFromHourlyHistoryMessages(this.HourlyHistoryLine, this);
            }
            else
            {
                this.MForm.FreeHistoryWaitForm();
            }
        }

        #endregion HourlyHistoryBackgroundWorker

        #region DailyFileBackgroundWorker

        /// <summary>
        /// FileToGet is the payload. When the worker is busy or the start throws, the window is
        /// brought forward so the message is seen.
        /// </summary>
        internal void StartSendingForDailyFile(string FileToGet)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.MForm.GetIsInDemoModeNoMessage())
            {
                return;
            }
            if (!this.MForm.GlobalProps.GetHasJoinedCysaNia())
            {
                return;
            }

            this.ShowStatus("Starting to send for daily file.");

            RNWorkerInfo WorkerInfo = new RNWorkerInfo();
            WorkerInfo.ServerIP = this.MForm.GetCurrentServerIP();

            if (this.MForm.GlobalProps.GetUsePort80())
            {
                WorkerInfo.ServerPort = 80;
            }
            else
            {
                WorkerInfo.ServerPort = BinaryTcpClient.DefaultServerPort;
            }

            WorkerInfo.StationName = this.MForm.GlobalProps.GetStationName();
            if (WorkerInfo.StationName.Length < 2)
            {
                this.ShowStatus("The station name has not been set yet.");
                return;
            }

            this.ProxySequence++;
            WorkerInfo.ProxyServerSequence = this.ProxySequence;
            WorkerInfo.MachineName = this.MForm.GlobalProps.GetUniqueMachineName();

            WorkerInfo.Password = this.MForm.GlobalProps.GetRegistration();
            if (WorkerInfo.Password.Length < 2)
            {
                this.ShowStatus("The registration key has not been set yet.");
                return;
            }

            WorkerInfo.VersionNumber = MainForm.VersionNumber;

            WorkerInfo.UseHTTPPost = this.MForm.GlobalProps.GetUseHTTPPost();

            // Braces to make the ECTime expire early.
            {
                ECTime Tmp = new ECTime();
                Tmp.SetToNow();
            }

            WorkerInfo.CysaNia1 = FileToGet;

            try
            {
                // Start the background worker if it is not busy.
                if (!this.DailyFileBackgroundWorker.IsBusy)
                {
                    this.DailyFileStartTime.SetToNow();
                    this.DailyFileBackgroundWorker.RunWorkerAsync(WorkerInfo);
                }
                else
                {
                    this.ShowStatus("DailyFile background process is busy.");
                    this.Show();
                    this.BringToFront();
                }
            }
            catch (Exception ex)
            {
                this.ShowStatus("Error starting Daily File background process.");
                this.ShowStatus(ex.Message);
                this.Show();
                this.BringToFront();
            }
        }

        /// <summary>
        /// Empty means no data, as with the history lines. It is reset before each exchange.
        /// </summary>
        private string DailyFileLine = "";

        private void DailyFileBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker theWorker = (BackgroundWorker)sender;
            RNWorkerInfo WorkerInfo = (RNWorkerInfo)e.Argument;

            try
            {
                if (theWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                SendDailyFileMessage DailyFileMessage = 
                    new SendDailyFileMessage(theWorker, WorkerInfo);
                try
                {
                    if (!DailyFileMessage.Connect())
                    {
                        this.DailyFileLine = "";
                        return;
                    }

                    theWorker.ReportProgress(0, "A connection was made to the server for a daily file.");

                    if (theWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    this.DailyFileLine = "";

                    if (DailyFileMessage.ExchangeMessages())
                    {
                        theWorker.ReportProgress(0, "Finished exchanging daily file messages.");
                        this.DailyFileLine = DailyFileMessage.GetDailyFileLine();
                    }
                    else
                    {
                        theWorker.ReportProgress(0, "Daily file messages returned false.");
                    }
                }
                finally
                {
                    DailyFileMessage.FreeEverything();
                }
            }
            catch (Exception ex)
            {
                theWorker.ReportProgress(0, "Error in Daily File DoWork process:");
                theWorker.ReportProgress(0, ex.Message);
                e.Cancel = true;
            }
        }

        private void DailyFileBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (ShuttingDown)
            {
                return;
            }

            string theInfo = (string)e.UserState;
            if (theInfo == null)
            {
                return;
            }
            if (theInfo.Length < 1)
            {
                return;
            }
            this.ShowStatus(theInfo);
        }

        /// <summary>
        /// FreeDailyFileWaitForm runs on every completion that gets past the shutdown checks,
        /// before the cancel check, so a cancelled or failed download also closes the wait form.
        /// </summary>
        private void DailyFileBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.MForm.GetShuttingDown())
            {
                return;
            }
            if (ShuttingDown)
            {
                return;
            }

            double SecondDelay = this.DailyFileStartTime.GetSecondsToNow();

            this.ShowStatus("Daily file delay time is: " + SecondDelay.ToString("N1") + " seconds.");

            this.MForm.FreeDailyFileWaitForm();

            if (e.Cancelled)
            {
                this.ShowStatus("Daily file background worker was cancelled.");
                return;
            }

            this.ShowStatus("Daily file background worker is completed.");

            if (this.DailyFileLine.Length > 0)
            {
                this.MForm.UpdateFromDailyFileMessages(this.DailyFileLine, this);
            }
        }

        #endregion DailyFileBackgroundWorker

        #region TextValidCode, SendTextValidCode and WebFile BackgroundWorkers

        /// <summary>
        /// Null until StartMessageWorker first creates each one; FreeEverything allows for that.
        /// </summary>
        private BackgroundWorker TextValidCodeBackgroundWorker;
        private BackgroundWorker SendTextValidCodeBackgroundWorker;
        private BackgroundWorker WebFileBackgroundWorker;

        /// <summary>
        /// Asks the server to text a validation code to the phone number.
        /// </summary>
        internal void StartGetTextValidCode(string PhoneNumber)
        {
            // The field is passed by ref so the first call can store the worker it creates.
            this.StartMessageWorker(ref this.TextValidCodeBackgroundWorker, this.TextValidCodeBackgroundWorker_DoWork,
                "Text Valid Code", PhoneNumber, "");
        }

        /// <summary>
        /// Sends the code the user received back to the server.
        /// </summary>
        internal void StartSendTextValidCode(string Code)
        {
            this.StartMessageWorker(ref this.SendTextValidCodeBackgroundWorker, this.SendTextValidCodeBackgroundWorker_DoWork,
                "Send Text Valid Code", Code, "");
        }

        /// <summary>
        /// Sends the file at FullPath to the server under the name Key.
        /// </summary>
        internal void StartSendingWebFile(string Key, string FullPath)
        {
            // CysaNia2 carries the file path here; the two text-code requests send it empty.
            this.StartMessageWorker(ref this.WebFileBackgroundWorker, this.WebFileBackgroundWorker_DoWork,
                "Web File", Key, FullPath);
        }

        /// <summary>
        /// Fills the worker info the way StartSendingForDailyFile does, with the registration as the
        /// encryption key, and starts the worker, which is made on first use.
        /// </summary>
        private void StartMessageWorker(ref BackgroundWorker Worker, DoWorkEventHandler DoWork, string Name,
            string CysaNia1, string CysaNia2)
        {
            if (this.IsDisposed)
            {
                return;
            }
            // Only the demo check applies here. Unlike the other Start methods this one does not
            // require having joined.
            if (this.MForm.GetIsInDemoModeNoMessage())
            {
                return;
            }

            this.ShowStatus("Starting " + Name + ".");

            RNWorkerInfo WorkerInfo = new RNWorkerInfo();
            WorkerInfo.ServerIP = this.MForm.GetCurrentServerIP();

            if (this.MForm.GlobalProps.GetUsePort80())
            {
                WorkerInfo.ServerPort = 80;
            }
            else
            {
                WorkerInfo.ServerPort = BinaryTcpClient.DefaultServerPort;
            }

            WorkerInfo.StationName = this.MForm.GlobalProps.GetStationName();
            if (WorkerInfo.StationName.Length < 2)
            {
                this.ShowStatus("The station name has not been set yet.");
                return;
            }

            this.ProxySequence++;
            WorkerInfo.ProxyServerSequence = this.ProxySequence;
            WorkerInfo.MachineName = this.MForm.GlobalProps.GetUniqueMachineName();

            WorkerInfo.Password = this.MForm.GlobalProps.GetRegistration();
            if (WorkerInfo.Password.Length < 2)
            {
                this.ShowStatus("The registration key has not been set yet.");
                return;
            }
            // The registration doubles as RegistrationForEncryption. Only these three requests set
            // it in this class.
            WorkerInfo.RegistrationForEncryption = WorkerInfo.Password;

            WorkerInfo.VersionNumber = MainForm.VersionNumber;
            WorkerInfo.UseHTTPPost = this.MForm.GlobalProps.GetUseHTTPPost();
            WorkerInfo.CysaNia1 = CysaNia1;
            WorkerInfo.CysaNia2 = CysaNia2;

            try
            {
                // Handlers are attached once, when the worker is created, so repeated calls add no
                // duplicate subscriptions.
                if (Worker == null)
                {
                    // Both flags must be set before RunWorkerAsync, because ExchangeInWorker
                    // reports progress and FreeEverything may cancel.
                    Worker = new BackgroundWorker();
                    Worker.WorkerReportsProgress = true;
                    Worker.WorkerSupportsCancellation = true;
                    Worker.DoWork += DoWork;
                    // Their progress lines are only logged, as the daily file worker's are.
                    Worker.ProgressChanged += this.DailyFileBackgroundWorker_ProgressChanged;
                    // The shared completion handler only logs success or failure; no result is
                    // handed to MForm.
                    Worker.RunWorkerCompleted += this.MessageWorker_RunWorkerCompleted;
                }

                if (!Worker.IsBusy)
                {
                    Worker.RunWorkerAsync(WorkerInfo);
                }
                else
                {
                    this.ShowStatus(Name + " background process is busy.");
                    this.Show();
                    this.BringToFront();
                }
            }
            catch (Exception ex)
            {
                this.ShowStatus("Error starting " + Name + " background process.");
                this.ShowStatus(ex.Message);
                this.Show();
                this.BringToFront();
            }
        }

        /// <summary>
        /// The message object is built outside ExchangeInWorker's try, so an exception in its
        /// constructor reaches the completion handler as e.Error.
        /// </summary>
        private void TextValidCodeBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            SendGetTextValidCode Message = new SendGetTextValidCode((BackgroundWorker)sender, (RNWorkerInfo)e.Argument);
            this.ExchangeInWorker((BackgroundWorker)sender, e, Message.Connect, Message.ExchangeMessages, Message.FreeEverything);
        }

        private void SendTextValidCodeBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            SendSendTextValidCode Message = new SendSendTextValidCode((BackgroundWorker)sender, (RNWorkerInfo)e.Argument);
            this.ExchangeInWorker((BackgroundWorker)sender, e, Message.Connect, Message.ExchangeMessages, Message.FreeEverything);
        }

        private void WebFileBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            SendWebFile Message = new SendWebFile((BackgroundWorker)sender, (RNWorkerInfo)e.Argument);
            this.ExchangeInWorker((BackgroundWorker)sender, e, Message.Connect, Message.ExchangeMessages, Message.FreeEverything);
        }

        /// <summary>
        /// Connects, exchanges the messages and frees the connection, as the daily file worker
        /// does. The result is true only when the server answered.
        /// </summary>
        private void ExchangeInWorker(BackgroundWorker theWorker, DoWorkEventArgs e, Func<bool> Connect,
            Func<bool> Exchange, Action Free)
        {
            // False by default, so every early return, including a failed connect, reads as an
            // unsuccessful exchange.
            e.Result = false;
            try
            {
                if (theWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                if (!Connect())
                {
                    return;
                }
                if (theWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                e.Result = Exchange();
            }
            catch (Exception ex)
            {
                theWorker.ReportProgress(0, "Error in DoWork process:");
                theWorker.ReportProgress(0, ex.Message);
                // Setting e.Cancel in the catch makes the completion handler report a cancel, not
                // an error.
                e.Cancel = true;
            }
            finally
            {
                // Free runs on every path, even the early cancel before Connect was called.
                Free();
            }
        }

        /// <summary>
        /// Cancelled and Error are tested before e.Result because reading Result on a cancelled or
        /// faulted run throws.
        /// </summary>
        private void MessageWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed || ShuttingDown)
            {
                return;
            }

            if (e.Cancelled)
            {
                this.ShowStatus("The background worker was cancelled.");
            }
            else if (e.Error != null)
            {
                this.ShowStatus("Error in the background worker: " + e.Error.Message);
            }
            else if ((bool)e.Result)
            {
                this.ShowStatus("The server answered OK.");
            }
            else
            {
                this.ShowStatus("The exchange with the server did not succeed.");
            }
        }

        #endregion TextValidCode, SendTextValidCode and WebFile BackgroundWorkers

        #region CPM3BackgroundWorker

        /// <summary>
        /// Sends the latest count with position and settings, or only fetches the server's list
        /// when ResponseOnly holds. The returned list is applied through UpdateCysaNiaCPM2Messages.
        /// </summary>
        internal void StartSendingCPM3(bool ResponseOnly)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.MForm.GetIsInDemoModeNoMessage())
            {
                return;
            }
            if (!this.MForm.GlobalProps.GetHasJoinedCysaNia())
            {
                return;
            }

            this.ShowStatus("Starting to send CPM3 data.");
            this.ShowStatus("Server IP is: " + this.MForm.GetCurrentServerIP());

            // GCounterForm supplies the count and calibration values used below, so a missing or
            // closed one stops the send.
            if (this.MForm.GCounterForm == null)
            {
                this.ShowStatus("The geiger counter form is not ready.");
                return;
            }
            if (this.MForm.GCounterForm.IsDisposed)
            {
                this.ShowStatus("The geiger counter form is closed.");
                return;
            }

            RNWorkerInfo WorkerInfo = new RNWorkerInfo();
            WorkerInfo.ServerIP = this.MForm.GetCurrentServerIP();
            if (this.MForm.GlobalProps.GetUsePort80())
            {
                WorkerInfo.ServerPort = 80;
            }
            else
            {
                WorkerInfo.ServerPort = BinaryTcpClient.DefaultServerPort;
            }

            WorkerInfo.StationName = this.MForm.GlobalProps.GetStationName();

            // A station name ending in "Remote" or a geiger model of "None" forces ResponseOnly,
            // so such stations only fetch.
            if (WorkerInfo.StationName.EndsWith("Remote"))
            {
                ResponseOnly = true;
            }
            if ("None" == this.MForm.GlobalProps.GetGeigerModel())
            {
                ResponseOnly = true;
            }

            if (WorkerInfo.StationName.Length < 2)
            {
                this.ShowStatus("The station name has not been set yet.");
                return;
            }

            this.ProxySequence++;
            WorkerInfo.ProxyServerSequence = this.ProxySequence;
            WorkerInfo.MachineName = this.MForm.GlobalProps.GetUniqueMachineName();

            WorkerInfo.Password = this.MForm.GlobalProps.GetRegistration();
            // This request needs a registration of at least 10 characters, not 2.
            if (WorkerInfo.Password.Length < 10)
            {
                this.ShowStatus("The registration key has not been set yet.");
                return;
            }

            WorkerInfo.VersionNumber = MainForm.VersionNumber;

            WorkerInfo.UseHTTPPost = this.MForm.GlobalProps.GetUseHTTPPost();

            GeigerCPMRec MyCPM;
            // CPM -1 with TimeIndex 0 is the no-reading value. It is used when only fetching, and
            // when the latest count is below 1, for example a count of 0.
            if (ResponseOnly)
            {
                MyCPM = new GeigerCPMRec();
                MyCPM.CPM = -1;
                MyCPM.TimeIndex = 0;
            }
            else
            {
                MyCPM = this.MForm.GCounterForm.GetMostRecentCPMRec(0);
                if (MyCPM.CPM < 1)
                {
                    MyCPM.CPM = -1;
                    MyCPM.TimeIndex = 0;
                }
            }

            // Format is "G" unless GCounterForm reports IsGeigerNone ("N") or IsSimulation ("S").
            // A simulating GPS below also forces "S", overriding either of the others.
            string Format = "G";
            if (this.MForm.GCounterForm.IsGeigerNone())
            {
                Format = "N";
            }
            else if (this.MForm.GCounterForm.IsSimulation())
            {
                Format = "S";
            }

            double Equal = this.MForm.GCounterForm.GetEqualization();
            bool PanCake = this.MForm.GCounterForm.GetPancake();

            ECTime TmpTime = new ECTime();
            TmpTime.SetToNow();
            // Altitude is sent with 3 decimals, latitude and longitude with 5, and speed with
            // none; 45.123456 becomes "45.12346". N formats follow the current culture, so the
            // group and decimal separators depend on the machine.
            string Alt = this.MForm.GetAltitude().ToString("N3");
            string Lat = this.MForm.GetLatitude().ToString("N5");
            string Lon = this.MForm.GetLongitude().ToString("N5");
            string Speed = this.MForm.GetGroundSpeed().ToString("N0");
            string GPSStatus = "";
            // GPS status is sent only from a live GPSReadForm that is not shutting down; otherwise
            // the field is empty.
            if (this.MForm.GPSReadForm != null)
            {
                if (!this.MForm.GPSReadForm.IsDisposed)
                {
                    if (!this.MForm.GPSReadForm.GetShuttingDown())
                    {
                        GPSStatus = this.MForm.GPSReadForm.GetGPSStatus();
                        if (this.MForm.GPSReadForm.GetIsSimulating())
                        {
                            Format = "S";
                        }
                    }
                }
            }

            int Hours = this.MForm.GetTimeDifferenceForLocalToUTC();
            int FixedUserBaseline = this.MForm.GlobalProps.GetFixedUserBaseline();

            // Thirteen tab-separated fields. The last is the running network delay average from
            // the chat and CPM3 completions, which reads 0.00 before the first completion.
            string Line = Alt + "\t" +
                Lat + "\t" +
                Lon + "\t" +
                MyCPM.CPM.ToString() + "\t" +
                Equal.ToString("N3") + "\t" +
                "Plain" + "\t" +
                Format + "\t" +
                Hours.ToString() + "\t" +
                Speed + "\t" +
                GPSStatus + "\t" +
                Utility.BooleToString(PanCake) + "\t" +
                FixedUserBaseline.ToString() + "\t" +
                this.AverageNetworkTimeDelay.ToString("N2");

            WorkerInfo.CysaNia1 = Line;

            try
            {
                // Start the background worker if it is not busy.
                if (!this.CPM3BackgroundWorker.IsBusy)
                {
                    this.CPMStartTime.SetToNow();
                    this.CPM3BackgroundWorker.RunWorkerAsync(WorkerInfo);
                }
                else
                {
                    // The count is dropped when the worker is busy, and nothing here retries it.
                    this.ShowStatus("CPM3 background process is busy.");
                }
            }
            catch (Exception ex)
            {
                this.ShowStatus("Error starting CPM3 Message background process.");
                this.ShowStatus(ex.Message);
            }
        }

        /// <summary>
        /// Starts at 0 and is raised before each request in this class, so the first request
        /// carries 1.
        /// </summary>
        private long ProxySequence;

        /// <summary>
        /// Running sum and count behind AverageNetworkTimeDelay. Only the chat and CPM3 completion
        /// handlers update them, on the UI thread.
        /// </summary>
        private double NetworkTimeDelay;
        private long NetworkTimeCounts;
        private double AverageNetworkTimeDelay;

        /// <summary>
        /// CPMList is null after a failed connect or exchange, which the completion handler reads
        /// as no server reply. An exception is reported and turned into a cancel.
        /// </summary>
        private void CPM3BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker theWorker = (BackgroundWorker)sender;
            RNWorkerInfo WorkerInfo = (RNWorkerInfo)e.Argument;

            try
            {
                if (theWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                SendCPM3Message CPM3Message = new SendCPM3Message(theWorker, WorkerInfo);
                try
                {
                    if (!CPM3Message.Connect())
                    {
                        this.CPMList = null;
                        return;
                    }

                    theWorker.ReportProgress(0, "A connection was made to the server.");

                    if (theWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (this.CPMList != null)
                    {
                        this.CPMList.Clear();
                        this.CPMList = null;
                    }

                    if (CPM3Message.ExchangeMessages())
                    {
                        theWorker.ReportProgress(0, "Finished exchanging CPM3 messages.");
                        this.CPMList = CPM3Message.GetCPMList();
                    }
                    else
                    {
                        theWorker.ReportProgress(0, "CPM3 exchange messages returned false.");
                    }
                }
                finally
                {
                    CPM3Message.FreeEverything();
                }
            }
            catch (Exception ex)
            {
                theWorker.ReportProgress(0, "Error in CPM3 DoWork process:");
                theWorker.ReportProgress(0, ex.Message);
                e.Cancel = true;
            }
        }

        private void CPM3BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (ShuttingDown)
            {
                return;
            }

            string theInfo = (string)e.UserState;
            if (theInfo == null)
            {
                return;
            }
            if (theInfo.Length < 1)
            {
                return;
            }
            // The order differs from the registration handler: here the not-unique marker is
            // checked before the proxy marker and returns early. The other markers fall through to
            // logging the raw text.
            if (theInfo.Contains("<Can't connect to the server.>"))
            {
                this.MForm.ShowBadConnectionScreen();
            }

            if (theInfo.Contains("<The server says the station is not unique.>"))
            {
                this.ShowStatus(" ");
                this.ShowStatus("The Radiation Network server has responded that the");
                this.ShowStatus("Station Name is being used on another computer at the same");
                this.ShowStatus("time.");

                if (this.DuplicateForm != null)
                {
                    if (this.DuplicateForm.IsDisposed)
                    {
                        this.DuplicateForm = new DuplicateNoticeForm();
                    }
                    this.DuplicateForm.Show();
                    return;
                }
                this.DuplicateForm = new DuplicateNoticeForm();
                this.DuplicateForm.Show();

                return;
            }

            if (theInfo.Contains("<A proxy server is blocking the connection to the Radiation Network server.>"))
            {
                this.Show();
                this.WindowState = FormWindowState.Normal;
                this.BringToFront();
                this.Update();
                this.ShowStatus(" ");
                this.ShowStatus(" ");
                this.ShowStatus(" ");
                this.ShowStatus("A Proxy server or firewall is blocking the connection");
                this.ShowStatus("to the Radiation Network server. The proxy server/");
                this.ShowStatus("firewall may be in your own network or it may be in");
                this.ShowStatus("your Internet service provider's network. It may be");
                this.ShowStatus("anti-virus software that is acting as a Proxy server.");
                this.ShowStatus("Please copy and paste this error information into an");
                this.ShowStatus("e-mail and send it to: support@station-help.example");
                this.ShowStatus(" ");
                this.ShowStatus(" ");
                this.ShowStatus(" ");
                this.ShowStatus(" ");
                this.ShowStatus(" ");
            }

            this.ShowStatus(theInfo);
        }

        /// <summary>
        /// As with chat, every completion counts toward the delay average. A non-null CPMList means
        /// the server answered, so the bad connection form is closed before MForm takes the list.
        /// </summary>
        private void CPM3BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.MForm.GetShuttingDown())
            {
                return;
            }
            if (ShuttingDown)
            {
                return;
            }

            double SecondDelay = this.CPMStartTime.GetSecondsToNow();

            this.ShowStatus("CPM delay time is: " + SecondDelay.ToString("N1"));

            this.NetworkTimeDelay += SecondDelay;
            this.NetworkTimeCounts++;
            this.AverageNetworkTimeDelay = this.NetworkTimeDelay / this.NetworkTimeCounts;

            this.NetworkDelayLabel.Text = "Network Delay: " + this.AverageNetworkTimeDelay.ToString("N2") + " seconds.";

            if (e.Cancelled)
            {
                this.ShowStatus("CPM3 Background worker was cancelled.");
                return;
            }

            this.ShowStatus("CPM3 Background worker is completed.");

            if (this.CPMList != null)
            {
                this.MForm.CloseAndFreeBadConnectionForm();
                this.MForm.UpdateCysaNiaCPM2Messages(this.CPMList, this);
            }
        }

        #endregion CPM3BackgroundWorker

        #region AverageGraphBackgroundWorker

        /// <summary>
        /// Same checks as the history requests. The payload is the fixed text "Nada".
        /// </summary>
        internal void StartSendingForAverageGraph()
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.MForm.GetIsInDemoModeNoMessage())
            {
                return;
            }
            if (!this.MForm.GlobalProps.GetHasJoinedCysaNia())
            {
                return;
            }

            this.ShowStatus("Starting to send for Average Graph data.");

            RNWorkerInfo WorkerInfo = new RNWorkerInfo();
            WorkerInfo.ServerIP = this.MForm.GetCurrentServerIP();

            if (this.MForm.GlobalProps.GetUsePort80())
            {
                WorkerInfo.ServerPort = 80;
            }
            else
            {
                WorkerInfo.ServerPort = BinaryTcpClient.DefaultServerPort;
            }


            WorkerInfo.StationName = this.MForm.GlobalProps.GetStationName();
            if (WorkerInfo.StationName.Length < 2)
            {
                this.ShowStatus("The station name has not been set yet.");
                return;
            }

            this.ProxySequence++;
            WorkerInfo.ProxyServerSequence = this.ProxySequence;
            WorkerInfo.MachineName = this.MForm.GlobalProps.GetUniqueMachineName();

            WorkerInfo.Password = this.MForm.GlobalProps.GetRegistration();
            if (WorkerInfo.Password.Length < 2)
            {
                this.ShowStatus("The registration key has not been set yet.");
                return;
            }

            WorkerInfo.VersionNumber = MainForm.VersionNumber;

            WorkerInfo.UseHTTPPost = this.MForm.GlobalProps.GetUseHTTPPost();

            // Braces to make the ECTime expire early.
            {
                ECTime Tmp = new ECTime();
                Tmp.SetToNow();
            }

            WorkerInfo.CysaNia1 = "Nada";

            try
            {
                // Start the background worker if it is not busy.
                if (!this.AverageGraphBackgroundWorker.IsBusy)
                {
                    this.AverageGraphStartTime.SetToNow();
                    this.AverageGraphBackgroundWorker.RunWorkerAsync(WorkerInfo);
                }
                else
                {
                    this.ShowStatus("Average Graph background process is busy.");
                }
            }
            catch (Exception ex)
            {
                this.ShowStatus("Error starting Average Graph background process.");
                this.ShowStatus(ex.Message);
            }
        }

        /// <summary>
        /// Empty means no data. It is set empty on a failed connect and before each exchange.
        /// </summary>
        private string AvgGraphLine = "";

        private void AverageGraphBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker theWorker = (BackgroundWorker)sender;
            RNWorkerInfo WorkerInfo = (RNWorkerInfo)e.Argument;
            try
            {
                if (theWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                SendAverageGraphMessage AverageGraphMessage = new SendAverageGraphMessage(theWorker, WorkerInfo);
                try
                {
                    if (!AverageGraphMessage.Connect())
                    {
                        this.AvgGraphLine = "";
                        return;
                    }

                    theWorker.ReportProgress(0, "A connection was made to the server for Average Graph data.");

                    if (theWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    this.AvgGraphLine = "";

                    if (AverageGraphMessage.ExchangeMessages())
                    {
                        theWorker.ReportProgress(0, "Finished exchanging Average Graph messages.");
                        this.AvgGraphLine = AverageGraphMessage.GetAvgGraphLine();
                    }
                    else
                    {
                        theWorker.ReportProgress(0, "Average Graph exchange messages returned false.");
                    }
                }
                finally
                {
                    AverageGraphMessage.FreeEverything();
                }
            }
            catch (Exception ex)
            {
                theWorker.ReportProgress(0, "Error in Average Graph DoWork process:");
                theWorker.ReportProgress(0, ex.Message);
                e.Cancel = true;
            }
        }

        private void AverageGraphBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (ShuttingDown)
            {
                return;
            }

            string theInfo = (string)e.UserState;
            if (theInfo == null)
            {
                return;
            }
            if (theInfo.Length < 1)
            {
                return;
            }
            this.ShowStatus(theInfo);
        }

        /// <summary>
        /// Handles the wait form as the hourly history does: freed here on a cancel or an empty
        /// line, otherwise left open while UpdateFromAverageGraphMessages takes the line.
        /// </summary>
        private void AverageGraphBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.MForm.GetShuttingDown())
            {
                return;
            }
            if (ShuttingDown)
            {
                return;
            }

            this.MForm.ShowHistoryWaitForm("Finished downloading Average Graph data...");

            double SecondDelay = this.AverageGraphStartTime.GetSecondsToNow();

            this.ShowStatus("Average Graph delay time is: " + SecondDelay.ToString("N1") + " seconds.");

            if (e.Cancelled)
            {
                this.ShowStatus("Average Graph background worker was cancelled.");
                this.MForm.FreeHistoryWaitForm();
                return;
            }

            this.ShowStatus("Average Graph background worker is completed.");

            if (this.AvgGraphLine.Length > 0)
            {
                this.MForm.UpdateFromAverageGraphMessages(this.AvgGraphLine);
            }
            else
            {
                this.MForm.FreeHistoryWaitForm();
            }
        }

        #endregion AverageGraphBackgroundWorker

    }
}
