/*
 * A Windows Forms window for private chat with one station. When Enter is pressed, the typed line
 * becomes a ChatRecord stamped with a shifted time index. That record is added to the shared store
 * on MForm, written to its data file and sent through MForm.SendChatLine. A timer, started the
 * first time the window is shown, polls that store every 250 ms and appends new lines between that
 * station and ours. Closing only hides the window, and the Close button saves the last shown
 * sequence on the station, where the constructor reads it back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor
{
public class PrivateChatForm : Form
	{
	private MainForm MForm;
	private CysaNiaStation Station;
	private bool FormShownOnce;
	/// <summary>
	/// Highest time sequence already appended, seeded from the station. The scan starts at the
	/// record holding it, and only records with a larger sequence are shown.
	/// </summary>
	private UInt64 LastTimeSequenceShown;
	private IContainer components;
	private Panel TopPanel;
	private Panel BottomPanel;
	private TextBox MainTextBox;
	private Label TypeTextLabel;
	private TextBox TypingTextBox;
	private Button PrivacyPolicyButton;
	private Button SaveChatButton;
	private Button CloseButton;
	private Button AHelpButton;
	private System.Windows.Forms.Timer LinesTimer;

	private PrivateChatForm()
		{
		InitializeComponent();
		}

	internal PrivateChatForm(MainForm UseForm, CysaNiaStation UseStation)
		{
		InitializeComponent();
		this.MForm = UseForm;
		this.Station = UseStation;
		this.LastTimeSequenceShown = this.Station.GetLastPrivateChatTimeIndex();
		}

	internal void FreeEverything()
		{
		}

	internal void ShowChatLine(string Line)
		{
		// Nothing is appended once the main form reports it is shutting down.
		if (this.MForm.GetShuttingDown()){return;}
		this.MainTextBox.AppendText(Line + "\r\n");
		}

	private void PrivacyPolicyButton_Click(object sender, EventArgs e)
		{
		string PPText = "Private Chat is generally seen by only those taking part in the Private Chat. However, as a security measure, Private Chat is written to a log file, and the Network Administrator reserves the right to view that file. But if viewed, the Private Chat in the log file will not be disclosed to other Network participants, nor to non-Network participants, except in the case of Network abuse by one or more of the Private Chatters.";
		MessageBox.Show(PPText, "GeigerGraph", MessageBoxButtons.OK);
		}

	private void PrivateChatForm_FormClosing(object sender, FormClosingEventArgs e)
		{
		// The close is cancelled and the form hidden, so it and its running timer stay alive and
		// the window can be shown again.
		e.Cancel = true;
		this.Hide();
		}

	private void CloseButton_Click(object sender, EventArgs e)
		{
		this.Station.UpdateLatestPrivateChatTime();
		this.Station.SetLastPrivateChatTimeIndex(this.LastTimeSequenceShown);
		this.Hide();
		}

	private void HelpButton_Click(object sender, EventArgs e)
		{
		string Helptext = "To engage in Private Chat with this Monitoring Station, simply type a line of text in the top box and press the Enter key. You will be alerted to an incoming Private Chat message by a low-pitched tone, unless you have unchecked the Play Sounds box on the main Private Chat menu. You can also hide this Private Chat Session window and multi-task, and retrieve the window at any time by selecting Tools / Private Chat from the main map screen.";
		MessageBox.Show(Helptext, "GeigerGraph", MessageBoxButtons.OK);
		}

	private void TypingTextBox_KeyDown(object sender, KeyEventArgs e)
		{
		if (e.KeyCode == Keys.Return)
			{
			string Line = Utility.GetCleanUnicodeString(this.TypingTextBox.Text, 1024);
			this.TypingTextBox.Text = "";
			Line = Line.Trim();
			// Lines under two characters after trimming are dropped unsent; for example, " a "
			// becomes "a" and is ignored.
			if (Line.Length < 2){return;}
			ChatRecord CR;
			CR = new ChatRecord();
			ECTime CTime = new ECTime();
			CTime.SetToNow();
			CR.TimeSequence = CTime.GetIndex();
			// The time index is shifted left 8 bits, so index 5 becomes 1280. The tick handler
			// shifts it right by 8 to recover the time.
			CR.TimeSequence = CR.TimeSequence << 8;
			CR.From = this.MForm.GlobalProps.GetStationName();
			CR.SentTo = this.Station.GetStationName();
			CR.ChatText = Line;
			this.MForm.ChatRecords.AddChatRecord(CR);
			this.MForm.ChatRecords.WriteToDataFile();
			this.Station.UpdateLatestPrivateChatTime();
			this.MForm.SendChatLine(this.Station.GetStationName(), Line);
			}
		}

	private void TypingTextBox_KeyUp(object sender, KeyEventArgs e)
		{
		if (e.KeyCode == Keys.Return)
			{
			// Clears the box again when Return is released, removing any line break the multiline
			// box accepted after KeyDown emptied it, and puts the caret at the start.
			this.TypingTextBox.Text = "";
			this.TypingTextBox.Select(0, 0);
			}
		}

	private void LinesTimer_Tick(object sender, EventArgs e)
		{
		// The timer is paused during the scan and restarted in finally, even when the early return
		// or an exception leaves the method.
		this.LinesTimer.Stop();
		try
			{
			// A negative index means the last shown sequence was not found, so this tick shows
			// nothing.
			int StartIndex = this.MForm.ChatRecords.GetIndexOfTimeSequence(this.LastTimeSequenceShown);
			if (StartIndex < 0){return;}
			int EndIndex = this.MForm.ChatRecords.GetChatArrayLast();
			string OriginalStationNm = this.Station.GetStationName();
			string OurStationNm = this.MForm.GlobalProps.GetStationName();
			string SentTo;
			string SentFrom;
			for (int Xptr = StartIndex; Xptr < EndIndex; Xptr ++)
				{
				SentTo = this.MForm.ChatRecords.GetSentTo(Xptr);
				// Broadcast records addressed to "All" are skipped.
				if (SentTo == "All"){continue;}
				SentFrom = this.MForm.ChatRecords.GetSentFrom(Xptr);
				if (OriginalStationNm == SentFrom ||  // A message from the original station to anyone.
					(SentFrom == OurStationNm && SentTo == OriginalStationNm))  // A return message from us to the original station.
					{
					UInt64 ChatTimeSequence = this.MForm.ChatRecords.GetTimeSequence(Xptr);
					// The greater-than test skips the start record, which was already shown, and
					// any record that is not newer.
					if (ChatTimeSequence > this.LastTimeSequenceShown)
						{
						this.LastTimeSequenceShown = ChatTimeSequence;
						// Shifting right 8 bits undoes the shift applied when the record was made,
						// giving back the ECTime index.
						ECTime TimeOfChat = new ECTime(ChatTimeSequence >> 8);
						string ChatTextLine = this.MForm.ChatRecords.GetChatText(Xptr);
						string FromCaptionLine = SentFrom + ": " + TimeOfChat.ToLocalTimeString() + 
							" on " + TimeOfChat.ToLocalDateStringShort();
						this.ShowChatLine(FromCaptionLine);
						this.ShowChatLine(ChatTextLine);
						this.ShowChatLine(" ");
						}
					}
				}//for (int Xptr = StartIndex; Xptr < EndIndex; Xptr ++)
			}
		finally
			{
			this.LinesTimer.Start();
			}
		}

	private void PrivateChatForm_Shown(object sender, EventArgs e)
		{
		// The flag makes sure the interval and timer start are set up only once.
		if (!this.FormShownOnce)
			{
			this.LinesTimer.Interval = 250;
			this.LinesTimer.Start();
			this.FormShownOnce = true;
			this.TypingTextBox.Select();
			}
		}

	private void PrivateChatForm_Resize(object sender, EventArgs e)
		{
		}

	private void PrivateChatForm_Activated(object sender, EventArgs e)
		{
		// Each activation puts focus back in the typing box.
		this.TypingTextBox.Select();
		}

	protected override void Dispose(bool disposing)
		{
		if (disposing && this.components != null)
			{
			this.components.Dispose();
			}
		base.Dispose(disposing);
		}

	private void InitializeComponent()
		{
		this.components = new Container();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(PrivateChatForm));
		this.TopPanel = new Panel();
		this.TypeTextLabel = new Label();
		this.TypingTextBox = new TextBox();
		this.BottomPanel = new Panel();
		this.AHelpButton = new Button();
		this.PrivacyPolicyButton = new Button();
		this.SaveChatButton = new Button();
		this.CloseButton = new Button();
		this.MainTextBox = new TextBox();
		this.LinesTimer = new System.Windows.Forms.Timer(this.components);
		this.TopPanel.SuspendLayout();
		this.BottomPanel.SuspendLayout();
		this.SuspendLayout();

		this.TopPanel.BorderStyle = BorderStyle.FixedSingle;
		this.TopPanel.Controls.Add(this.TypeTextLabel);
		this.TopPanel.Controls.Add(this.TypingTextBox);
		this.TopPanel.Dock = DockStyle.Top;
		this.TopPanel.Location = new Point(0, 0);
		this.TopPanel.Name = "TopPanel";
		this.TopPanel.Size = new Size(527, 88);
		this.TopPanel.TabIndex = 0;

		this.TypeTextLabel.AutoSize = true;
		this.TypeTextLabel.Location = new Point(4, 4);
		this.TypeTextLabel.Name = "TypeTextLabel";
		this.TypeTextLabel.Size = new Size(221, 18);
		this.TypeTextLabel.TabIndex = 1;
		this.TypeTextLabel.Text = "Type some text and press &Enter:";

		this.TypingTextBox.BackColor = Color.White;
		this.TypingTextBox.Location = new Point(4, 24);
		this.TypingTextBox.MaxLength = 1024;
		this.TypingTextBox.Multiline = true;
		this.TypingTextBox.Name = "TypingTextBox";
		this.TypingTextBox.Size = new Size(512, 54);
		this.TypingTextBox.TabIndex = 2;
		this.TypingTextBox.KeyDown += new KeyEventHandler(this.TypingTextBox_KeyDown);
		this.TypingTextBox.KeyUp += new KeyEventHandler(this.TypingTextBox_KeyUp);

		this.BottomPanel.BorderStyle = BorderStyle.FixedSingle;
		this.BottomPanel.Controls.Add(this.AHelpButton);
		this.BottomPanel.Controls.Add(this.PrivacyPolicyButton);
		this.BottomPanel.Controls.Add(this.SaveChatButton);
		this.BottomPanel.Controls.Add(this.CloseButton);
		this.BottomPanel.Dock = DockStyle.Bottom;
		this.BottomPanel.Location = new Point(0, 406);
		this.BottomPanel.Name = "BottomPanel";
		this.BottomPanel.Size = new Size(527, 39);
		this.BottomPanel.TabIndex = 3;

		this.AHelpButton.Cursor = Cursors.Hand;
		this.AHelpButton.Location = new Point(304, 4);
		this.AHelpButton.Name = "AHelpButton";
		this.AHelpButton.Size = new Size(75, 26);
		this.AHelpButton.TabIndex = 3;
		this.AHelpButton.Text = "&Help";
		this.AHelpButton.UseVisualStyleBackColor = true;
		this.AHelpButton.Click += new EventHandler(this.HelpButton_Click);

		this.PrivacyPolicyButton.Cursor = Cursors.Hand;
		this.PrivacyPolicyButton.Location = new Point(390, 4);
		this.PrivacyPolicyButton.Name = "PrivacyPolicyButton";
		this.PrivacyPolicyButton.Size = new Size(124, 26);
		this.PrivacyPolicyButton.TabIndex = 3;
		this.PrivacyPolicyButton.Text = "Pri&vacy Policy";
		this.PrivacyPolicyButton.UseVisualStyleBackColor = true;
		this.PrivacyPolicyButton.Click += new EventHandler(this.PrivacyPolicyButton_Click);

		this.SaveChatButton.Cursor = Cursors.Hand;
		this.SaveChatButton.Location = new Point(96, 4);
		this.SaveChatButton.Name = "SaveChatButton";
		this.SaveChatButton.Size = new Size(98, 26);
		this.SaveChatButton.TabIndex = 2;
		this.SaveChatButton.Text = "&Save Chat";
		this.SaveChatButton.UseVisualStyleBackColor = true;

		this.CloseButton.Cursor = Cursors.Hand;
		this.CloseButton.Location = new Point(4, 4);
		this.CloseButton.Name = "CloseButton";
		this.CloseButton.Size = new Size(82, 26);
		this.CloseButton.TabIndex = 0;
		this.CloseButton.Text = "&Close";
		this.CloseButton.UseVisualStyleBackColor = true;
		this.CloseButton.Click += new EventHandler(this.CloseButton_Click);

		this.MainTextBox.Dock = DockStyle.Fill;
		this.MainTextBox.Location = new Point(0, 88);
		this.MainTextBox.Multiline = true;
		this.MainTextBox.Name = "MainTextBox";
		this.MainTextBox.ReadOnly = true;
		this.MainTextBox.ScrollBars = ScrollBars.Vertical;
		this.MainTextBox.Size = new Size(527, 318);
		this.MainTextBox.TabIndex = 2;

		this.LinesTimer.Tick += new EventHandler(this.LinesTimer_Tick);

		this.AutoScaleMode = AutoScaleMode.None;
		this.BackColor = Color.Silver;
		this.ClientSize = new Size(527, 445);
		this.Controls.Add(this.MainTextBox);
		this.Controls.Add(this.BottomPanel);
		this.Controls.Add(this.TopPanel);
		this.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
		this.Icon = (Icon)resources.GetObject("$this.Icon");
		this.Name = "PrivateChatForm";
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = "Private Chat";
		this.Activated += new EventHandler(this.PrivateChatForm_Activated);
		this.FormClosing += new FormClosingEventHandler(this.PrivateChatForm_FormClosing);
		this.Shown += new EventHandler(this.PrivateChatForm_Shown);
		this.Resize += new EventHandler(this.PrivateChatForm_Resize);
		this.TopPanel.ResumeLayout(false);
		this.TopPanel.PerformLayout();
		this.BottomPanel.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();
		}
	}
}
