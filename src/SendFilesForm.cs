/*
 * Sends text files from a fixed local folder to an FTP server one at a time, paced by a timer. The
 * Start menu item lists the matching files into FileEntries, resets LastFileEntry and starts a
 * five-second timer. On each tick the form waits for the previous FTPSendForm to finish, skips a
 * missing or oddly named file, or starts one send and advances the index. The timer stops once the
 * index passes the end of the list, and all progress goes to a read-only text box through
 * ShowStatus.
 */
using System;
using System.Threading;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TelvoTor
{
	public class SendFilesForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Owning main form; it supplies the shutdown flag, the FTP login settings and the parent
		/// for each FTPSendForm.
		/// </summary>
		private MainForm MForm = null;
		/// <summary>
		/// The FTPSendForm started on an earlier tick, kept so a later tick can wait on it and then
		/// dispose it; at most one exists at a time.
		/// </summary>
		private FTPSendForm SendForm = null;
		private String[] FileEntries = null;
		/// <summary>
		/// Index of the next file to try; every tick that gets past the null, empty and busy checks
		/// advances it by exactly one.
		/// </summary>
		private int LastFileEntry = 0;

        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox MainTextBox;
		private System.Windows.Forms.Timer SendTimer;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem startToolStripMenuItem;


		//************************************************************************************
		private SendFilesForm()
		{
			InitializeComponent();
		}
		//************************************************************************************
		internal SendFilesForm(MainForm UseForm)
		{
			InitializeComponent();
			MForm = UseForm;
		}
		//************************************************************************************
		internal void ShowStatus(String Status)
		{
			// Messages that arrive after disposal or during shutdown are dropped instead of
			// touching the text box.
			if (this.IsDisposed) return;
			if (MForm.GetShuttingDown()) return;
			MainTextBox.AppendText(Status + "\r\n");
		}
		//************************************************************************************
		private void SendTimer_Tick(object sender, System.EventArgs e)
		{
			ShowStatus("Checking on FTP.");

			// Null when the directory listing threw on the latest Start.
			if (FileEntries == null)
			{
				SendTimer.Stop();
				MessageBox.Show("FileEntries == null","GeigerGraph",MessageBoxButtons.OK);
				return;
			}
			if (FileEntries.Length == 0)
			{
				SendTimer.Stop();
				MessageBox.Show("FileEntries.Length == 0","GeigerGraph",MessageBoxButtons.OK);
				return;
			}
			// A still-busy send makes this tick return without advancing, so the next file waits
			// for a later tick; a finished send is disposed here before the next one starts.
			if (SendForm != null)
			{
				if (SendForm.IsDisposed)
					SendForm = null;
				else
				{
					if (SendForm.ThreadIsBusy())
						return;
					SendForm.Dispose();
					SendForm = null;
				}
			}

			ShowStatus("Starting FTP send.");

			// LastFileEntry is below Length here, because the timer is stopped whenever the index
			// reaches Length.
			String Ent = FileEntries[LastFileEntry];
			if (!File.Exists(Ent))
			{
				ShowStatus("File not found: " + Ent);
				LastFileEntry++;
				if (LastFileEntry >= FileEntries.Length)
				{
					SendTimer.Stop();
					ShowStatus("No more files to send.");
				}
				return;
			}
			FTPPropertiesRec FTPRec = new FTPPropertiesRec();
			FTPRec.KeyName = "Streets";
			FTPRec.SourceFullPath = Ent;
			FTPRec.Enabled = true;
			FTPRec.SendForm = null;
			FTPRec.SendToDirectory = "radiationnetwork/MapData/Streets";
			String Full = Ent;
			// For "C:\FenneRex\Streets\W1.txt" the split gives four parts: "C:", "FenneRex",
			// "Streets", "W1.txt", and part 3 becomes the remote file name.
			String[] Splits = Full.Split('\\');
			if (Splits.Length < 4)
			{
				ShowStatus("SplitS.Length < 4 for file name.");
				LastFileEntry++;
				if (LastFileEntry >= FileEntries.Length)
				{
					SendTimer.Stop();
					ShowStatus("No more files to send.");
				}
				return;
			}
			FTPRec.SendToFileName = Splits[3].Trim();

			ShowStatus(" ");
			ShowStatus("About to send: " + FTPRec.SendToFileName);
			ShowStatus("FTPRec.SourceFullPath: " + FTPRec.SourceFullPath);

			SendForm = new FTPSendForm(MForm);
			SendForm.StartFTPSend(FTPRec,
				MForm.GlobalProps.GetFTPLoginName(), MForm.GlobalProps.GetFTPPassword(), MForm.GlobalProps.GetFTPServer(),
				true);
			// The index advances as soon as the send is started, not when it completes. For
			// example, with two files, one tick starts file 0, ticks while it runs return early,
			// and a later tick starts file 1 and stops the timer.
			LastFileEntry++;
			if (LastFileEntry >= FileEntries.Length)
			{
				SendTimer.Stop();
				ShowStatus("No more files to send.");
			}
		}
		//************************************************************************************
		private void startToolStripMenuItem_Click(object sender, EventArgs e)
		{
			GetSendingFileNames();
			// Choosing Start while the timer is running re-reads the folder and begins again from
			// the first file.
			SendTimer.Interval = 5000;
			SendTimer.Start();
		}
		//************************************************************************************
		private void GetSendingFileNames()
		{
			try
			{
				// Only names matching W*.txt are picked, and GetFiles returns full paths, which
				// the tick then splits on backslashes.
				FileEntries = System.IO.Directory.GetFiles("C:\\FenneRex\\Streets", "W*.txt");
				LastFileEntry = 0;
				foreach (String Ent in FileEntries)
				{
					ShowStatus("Adding: " + Ent);
				}
			}
			catch (Exception ex)
			{
				ShowStatus("Exception with GetSendingFileNames():");
				ShowStatus(ex.Message);
				// A null list makes the next tick stop the timer and show a message box.
				FileEntries = null;
			}
		}
		//************************************************************************************
		private void SendFilesForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing is always cancelled, so this window cannot be closed by the user.
			e.Cancel = true;
		}
		//*******************************************************************************************************
		protected override void Dispose(bool disposing)
		{
			// components owns SendTimer, so disposing it also disposes the timer.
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendFilesForm));
			this.MainTextBox = new System.Windows.Forms.TextBox();
			this.SendTimer = new System.Windows.Forms.Timer(this.components);
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.startToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainTextBox
			// 
			this.MainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainTextBox.Location = new System.Drawing.Point(0, 28);
			this.MainTextBox.Multiline = true;
			this.MainTextBox.Name = "MainTextBox";
			this.MainTextBox.ReadOnly = true;
			this.MainTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.MainTextBox.Size = new System.Drawing.Size(650, 364);
			this.MainTextBox.TabIndex = 0;
			// 
			// SendTimer
			// 
			this.SendTimer.Tick += new System.EventHandler(this.SendTimer_Tick);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(650, 28);
			this.menuStrip1.TabIndex = 1;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(44, 24);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// startToolStripMenuItem
			// 
			this.startToolStripMenuItem.Name = "startToolStripMenuItem";
			this.startToolStripMenuItem.Size = new System.Drawing.Size(109, 24);
			this.startToolStripMenuItem.Text = "&Start";
			this.startToolStripMenuItem.Click += new System.EventHandler(this.startToolStripMenuItem_Click);
			// 
			// SendFilesForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(650, 392);
			this.Controls.Add(this.MainTextBox);
			this.Controls.Add(this.menuStrip1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "SendFilesForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Send Files";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SendFilesForm_FormClosing);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		//************************************************************************************
	}
}
