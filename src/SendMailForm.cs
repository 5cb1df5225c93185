/*
 * Sends one alert e-mail per request on a background thread and logs its progress in a window that
 * is normally hidden. StartSending combines server, login and address settings from the main
 * form's GlobalProps with the caller's values into an EMailWorkerInfo and hands it to
 * MailBackgroundWorker. DoWork runs SMTPSender.ConnectAndSend off the UI thread and passes each
 * message back as a ReportProgress string, which ProgressChanged appends on the UI thread. On
 * failure or error RunWorkerCompleted brings the window forward, and closing the window only hides
 * it, so the form and its log survive between sends.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor
{
	public class SendMailForm : System.Windows.Forms.Form
	{
		private MainForm MForm = null;

        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox MainTextBox;
        private System.ComponentModel.BackgroundWorker MailBackgroundWorker;


		//************************************************************************************
		private SendMailForm()
		{
			InitializeComponent();
		}
		//************************************************************************************
		public SendMailForm(MainForm UseForm)
		{
			InitializeComponent();
			MForm = UseForm;
			// Both flags must be set before use, because ReportProgress and CancelAsync throw
			// InvalidOperationException on a BackgroundWorker that does not allow them.
			MailBackgroundWorker.WorkerReportsProgress = true;
			MailBackgroundWorker.WorkerSupportsCancellation = true;
		}
		//************************************************************************************
		internal void FreeEverything()
		{
			if (this.IsDisposed) return;
			try
			{
				// CancelAsync only sets CancellationPending; DoWork checks that flag once, before
				// building the sender, so a send already under way runs to its end.
				if (MailBackgroundWorker.IsBusy)
					if (!MailBackgroundWorker.CancellationPending)
						MailBackgroundWorker.CancelAsync();
			}
			catch (Exception e)
			{
				ShowStatus("Error on closing MailBackgroundWorker:\r\n" + e.Message);
			}
		}
		//************************************************************************************
		internal void ShowStatus(String Status)
		{
			if (this.IsDisposed) return;
			// In case this is getting too long clear it.
			if (MainTextBox.Text.Length > 80000)
				MainTextBox.Text = "";
			MainTextBox.AppendText(Status + "\r\n");
		}
		//************************************************************************************
		private void MailBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// This runs on a worker thread, so it never touches controls. Each status goes out
			// through ReportProgress with a percentage of 0, and only the string in UserState is
			// used.
			BackgroundWorker MailWorker = (BackgroundWorker)sender;
			MailWorker.ReportProgress(0,"Started E-mail background thread.");
			if (MailWorker.CancellationPending)
			{
				MailWorker.ReportProgress(0,"E-mail background thread is cancelled.");
				e.Cancel = true;
				return;
			}
			EMailWorkerInfo WorkerInfo = (EMailWorkerInfo)e.Argument;

			MailWorker.ReportProgress(0, "SMTPServer: " + WorkerInfo.SMTPServer);
			MailWorker.ReportProgress(0, "UserID: " + WorkerInfo.UserID);
			// The password value is not written to the log here.
			MailWorker.ReportProgress(0, "Password: Not shown");

			MailWorker.ReportProgress(0, "FromAddress: " + WorkerInfo.FromAddress);
			MailWorker.ReportProgress(0, "Domain: " + WorkerInfo.Domain);
			MailWorker.ReportProgress(0, "Port: " + WorkerInfo.Port.ToString());
			MailWorker.ReportProgress(0, "CCHeaderLine: " + WorkerInfo.CCHeaderLine);
			MailWorker.ReportProgress(0, "CCRecipientToLine: " + WorkerInfo.CCRecipientLine);
			MailWorker.ReportProgress(0, "RealName: " + WorkerInfo.RealName);
			MailWorker.ReportProgress(0, "StationName: " + WorkerInfo.StationName);
			MailWorker.ReportProgress(0, "ToAddress: " + WorkerInfo.ToAddress);
			MailWorker.ReportProgress(0, "CPMLevel: " + WorkerInfo.CPMLevel);
			MailWorker.ReportProgress(0, "AlertTimeIndex: " + WorkerInfo.AlertTimeIndex);

			SMTPSender Sender = new SMTPSender(MailWorker, WorkerInfo);
			MailWorker.ReportProgress(0, "SMTPSend created.");

			// A false result is turned into a cancelled run, which makes RunWorkerCompleted show
			// the window.
			if (!Sender.ConnectAndSend())
			{
				MailWorker.ReportProgress(0,"SMTPSend returned false.");
				e.Cancel = true;
				return;
			}
			MailWorker.ReportProgress(0,"SMTPSend returned true.");
		}
		//************************************************************************************
		private void MailBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			if (this.IsDisposed) return;
			// The cast to String matches every ReportProgress call in this file.
			ShowStatus((String)e.UserState);
		}
		//************************************************************************************
		private void MailBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (this.IsDisposed) return;
			// A cancelled run shows the window. An exception thrown in DoWork arrives as
			// e.Error with Cancelled false; it is logged and the window is shown too.
			if (e.Error != null)
				ShowStatus("Error in e-mail background process:\r\n" + e.Error.Message);
			if (e.Cancelled || e.Error != null)
			{
				this.Show();
				WindowState = FormWindowState.Normal;
				this.BringToFront();
				this.Update();
			}
		}
		//************************************************************************************
		private void SendMailForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Hiding and cancelling the close keeps the form alive, so later StartSending calls
			// and the log still work after the user closes the window.
			this.Hide();
			e.Cancel = true;
		}
		//************************************************************************************
		internal void StartSending(bool ShowDiagnostics, Int32 CPMLevel, UInt64 AlertTimeIndex, 
			String ToAddress, String CCHeaderLine, String CCRecipientLine)
		{
			// In demo mode the method returns before anything is logged or shown.
			if (this.IsDisposed) return;
			// Don't send if DemoMode.
			if (MForm.GetIsInDemoModeNoMessage())
				return;

			ShowStatus("About to start sending e-mail.");

			// The window is shown up front only when diagnostics are requested; otherwise it stays
			// hidden unless the send fails.
			if (ShowDiagnostics)
			{
				this.Show();
				WindowState = FormWindowState.Normal;
				this.BringToFront();
				this.Update();
			}
			EMailWorkerInfo WorkerInfo = new EMailWorkerInfo();
			WorkerInfo.SMTPServer = MForm.GlobalProps.GetEMailSMTPServer();
			WorkerInfo.UserID = MForm.GlobalProps.GetEMailUserID();
			WorkerInfo.Password = MForm.GlobalProps.GetEMailPassword();
			WorkerInfo.RealName = MForm.GlobalProps.GetPersonMonitoring();
			WorkerInfo.StationName = MForm.GlobalProps.GetStationName();
			WorkerInfo.FromAddress = MForm.GlobalProps.GetEMailFromAddress();
			WorkerInfo.ToAddress = ToAddress;
			WorkerInfo.CCHeaderLine = CCHeaderLine;
			WorkerInfo.CCRecipientLine = CCRecipientLine;
			WorkerInfo.Domain = MForm.GlobalProps.GetEMailDomain();
			String PortStr = MForm.GlobalProps.GetEMailPort();
			// Port examples: "" becomes 587; "abc" fails to parse and becomes 587; "0" parses but
			// is below 2 and becomes 587; "2525" is used as is. Because of this line, the Length
			// check below is always true.
			if (PortStr == "")	// In case Port was lost
				PortStr = "587";
			Int32 Port = 587;
			if (PortStr.Length > 0)
			{
				try
				{
					Port = Int32.Parse(PortStr);
				}
				catch (Exception)
				{
					Port = 587;
				}
			}
			if (Port <= 1)
				Port = 587;
			WorkerInfo.Port = Port;
			WorkerInfo.CPMLevel = CPMLevel;
			WorkerInfo.AlertTimeIndex = AlertTimeIndex;

			try
			{
				// A request that arrives while a send is running is not queued; it is only logged
				// and then dropped.
				if (!MailBackgroundWorker.IsBusy)
				{
					ShowStatus("Starting asynch.");

					MailBackgroundWorker.RunWorkerAsync(WorkerInfo);
				}
				else
				{
					ShowStatus("E-mail background process is busy.");
				}
			}
			catch (Exception e)
			{
				ShowStatus("Error starting e-mail alert background process.");
				ShowStatus(e.Message);
			}
		}
		//************************************************************************************
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent here never assigns components, so this check is skipped and only
			// base.Dispose runs.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		//*******************************************************************************************************
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendMailForm));
			this.MainTextBox = new System.Windows.Forms.TextBox();
			this.MailBackgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.SuspendLayout();
			// 
			// MainTextBox
			// 
			this.MainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainTextBox.Location = new System.Drawing.Point(0, 0);
			this.MainTextBox.Multiline = true;
			this.MainTextBox.Name = "MainTextBox";
			this.MainTextBox.ReadOnly = true;
			this.MainTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.MainTextBox.Size = new System.Drawing.Size(480, 289);
			this.MainTextBox.TabIndex = 0;
			// 
			// MailBackgroundWorker
			// 
			this.MailBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.MailBackgroundWorker_DoWork);
			this.MailBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.MailBackgroundWorker_ProgressChanged);
			this.MailBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.MailBackgroundWorker_RunWorkerCompleted);
			// 
			// SendMailForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(480, 289);
			this.Controls.Add(this.MainTextBox);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SendMailForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "E-mail Status";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SendMailForm_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		//************************************************************************************
	}
}
