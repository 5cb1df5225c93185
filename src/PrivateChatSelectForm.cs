/*
 * Shows a dialog for picking a station to open a private chat with. The constructor fills one list
 * with every station name and another with the names of recent private chats, both taken from the
 * MainForm's station collection. A single click in either list stores the name in ChatName and
 * shows it on the chat button. The button, or a double-click in either list, then asks the station
 * collection to show the private chat window for that name. The sound checkbox reads and writes a
 * setting held in the MainForm's global properties.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;


namespace TelvoTor {


public class PrivateChatSelectForm : Form {
	/// <summary>
	/// Only builds the controls; MForm stays null, so the event handlers need the MainForm
	/// overload.
	/// </summary>
	private PrivateChatSelectForm() {
		InitializeComponent();
	}

	/// <summary>
	/// Fills the guide text, both station lists and the sound checkbox state once, when the form is
	/// built; the lists are not refreshed while it stays open.
	/// </summary>
	internal PrivateChatSelectForm(MainForm UseForm) {
		InitializeComponent();
		MForm       = UseForm;

		string str;

		str = 
			"There may be instances where you do not want to participate in Universal Chat where every " +
			"active Station in the Network could view and engage in your Chat, so in that case, you would " +
			"use Private Chat. Select a Station below with which to engage in Private Chat." + 
			System.Environment.NewLine + System.Environment.NewLine +

			"You can also select a Station for Private Chat by opening that Station's Remote Graph, and selecting the " +
			"Private Chat speed button. You can also hold multiple one-on-one Private Chat sessions. Just select another " +
			"Station from the list below with which to Chat." + 
			System.Environment.NewLine + System.Environment.NewLine +

			"Keep the Play Sound box checked to hear a low-pitched tone signifying an incoming Private Chat message.";

		GuideTextBox.Text = str;

		SelectStationListBox.Items.Clear();
		List<string> SortedStationList = MForm.Stations.GetNamesList();
		foreach ( string sname in SortedStationList ) {
			SelectStationListBox.Items.Add(sname);
		}
		// Setting Sorted after filling sorts the items already added, so station names show
		// alphabetically.
		SelectStationListBox.Sorted = true;

		RecentChatListBox.Items.Clear();
		SortedStationList = MForm.Stations.GetPrivateChatNamesList();
		foreach ( string sname in SortedStationList ) {
			RecentChatListBox.Items.Add(sname);
		}
		RecentChatListBox.Sorted = true;

		PlaySoundCheckBox.Checked = MForm.GlobalProps.GetPrivateChatSoundIsEnabled();
	}

	private MainForm MForm;
	/// <summary>
	/// Holds whichever name was last clicked in either list; it starts empty, so chat requests are
	/// ignored until a name is picked.
	/// </summary>
	private string  ChatName = "";

	private void CloseButton_Click(object sender, EventArgs e) {
		this.Close();
	}

	private void PrivacyButton_Click(object sender, EventArgs e) {
		string msg = 
			"Private Chat is generally seen by only those taking part in the Private Chat. " +
			"However, as a security measure, Private Chat is written to a log file, and the " +
			"Network Administrator reserves the right to view that file. But if viewed, the " +
			"Private Chat in the log file will not be disclosed to other Network participants, " +
			"nor to non-Network participants, except in the case of Network abuse by one or more of " +
			"the Private Chatters.";
		System.Windows.Forms.MessageBox.Show(msg, "GeigerGraph", MessageBoxButtons.OK);
	}

	/// <summary>
	/// The designer sets AutoCheck to false, so this handler flips the check mark itself and saves
	/// the new value to the global setting.
	/// </summary>
	private void PlaySoundCheckBox_Click(object sender, EventArgs e) {
		if ( PlaySoundCheckBox.Checked ) {
			PlaySoundCheckBox.Checked = false;
			MForm.GlobalProps.SetPrivateChatSoundIsEnabled(false);
			return;
		}

		PlaySoundCheckBox.Checked = true;
		MForm.GlobalProps.SetPrivateChatSoundIsEnabled(true);
	}

	private void SelectStationListBox_Click(object sender, EventArgs e) {
		// SelectedIndex is -1 when no item is selected, for example when the list is empty.
		if ( SelectStationListBox.SelectedIndex < 0 ) return;
		try {
			ChatName = (string)SelectStationListBox.Items[SelectStationListBox.SelectedIndex];

		} catch (Exception) {
			ChatName = "";
			// The ampersand makes Alt+H the button's keyboard shortcut.
			ChatWithButton.Text = "C&hat with: n/a";
			return;
		}

		ChatWithButton.Text = "C&hat with: "+ChatName;
	}

	private void ChatWithButton_Click(object sender, EventArgs e) {
		// Rejects names shorter than two characters, which covers the empty ChatName left before
		// any pick or after a failed read.
		if ( ChatName.Length < 2 ) return;
		MForm.Stations.GetAndShowPrivateChatFormByName(ChatName);
	}

	/// <summary>
	/// Uses the ChatName stored by the Click handler rather than reading the list again.
	/// </summary>
	private void SelectStationListBox_MouseDoubleClick(object sender, MouseEventArgs e) {
		if ( ChatName.Length < 2 ) return;
		MForm.Stations.GetAndShowPrivateChatFormByName(ChatName);
	}

	private void RecentChatListBox_Click(object sender, EventArgs e) {
		if ( RecentChatListBox.SelectedIndex < 0 ) return;
		try {
			ChatName = (string)RecentChatListBox.Items[RecentChatListBox.SelectedIndex];

		} catch (Exception) {
			ChatName = "";
			ChatWithButton.Text = "C&hat with: n/a";
			return;
		}

		ChatWithButton.Text = "C&hat with: "+ChatName;
	}

	private void RecentChatListBox_MouseDoubleClick(object sender, MouseEventArgs e) {
		if ( ChatName.Length < 2 ) return;
		MForm.Stations.GetAndShowPrivateChatFormByName(ChatName);
	}


	#region Windows Form Designer generated code

	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Panel BottomPanel;
	private System.Windows.Forms.Button PrivacyButton;
	private System.Windows.Forms.Button CloseButton;
	private System.Windows.Forms.CheckBox PlaySoundCheckBox;
	private System.Windows.Forms.TextBox GuideTextBox;
	private System.Windows.Forms.GroupBox SelectStationGroupBox;
	private System.Windows.Forms.GroupBox RecentChatsGroupBox;
	private System.Windows.Forms.ListBox SelectStationListBox;
	private System.Windows.Forms.ListBox RecentChatListBox;
	private System.Windows.Forms.Button ChatWithButton;

	protected override void Dispose(bool disposing) {
		if ( disposing && (components != null) ) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// PlaySoundCheckBox.AutoCheck is false here, which is why its Click handler toggles the check
	/// mark by hand.
	/// </summary>
	private void InitializeComponent() {
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrivateChatSelectForm));
		this.BottomPanel = new System.Windows.Forms.Panel();
		this.ChatWithButton = new System.Windows.Forms.Button();
		this.PrivacyButton = new System.Windows.Forms.Button();
		this.CloseButton = new System.Windows.Forms.Button();
		this.PlaySoundCheckBox = new System.Windows.Forms.CheckBox();
		this.GuideTextBox = new System.Windows.Forms.TextBox();
		this.SelectStationGroupBox = new System.Windows.Forms.GroupBox();
		this.SelectStationListBox = new System.Windows.Forms.ListBox();
		this.RecentChatsGroupBox = new System.Windows.Forms.GroupBox();
		this.RecentChatListBox = new System.Windows.Forms.ListBox();
		this.BottomPanel.SuspendLayout();
		this.SelectStationGroupBox.SuspendLayout();
		this.RecentChatsGroupBox.SuspendLayout();
		this.SuspendLayout();
		// 
		// BottomPanel
		// 
		this.BottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.BottomPanel.Controls.Add(this.ChatWithButton);
		this.BottomPanel.Controls.Add(this.PrivacyButton);
		this.BottomPanel.Controls.Add(this.CloseButton);
		this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.BottomPanel.Location = new System.Drawing.Point(0, 377);
		this.BottomPanel.Name = "BottomPanel";
		this.BottomPanel.Size = new System.Drawing.Size(440, 41);
		this.BottomPanel.TabIndex = 4;
		// 
		// ChatWithButton
		// 
		this.ChatWithButton.Cursor = System.Windows.Forms.Cursors.Hand;
		this.ChatWithButton.Location = new System.Drawing.Point(6, 6);
		this.ChatWithButton.Name = "ChatWithButton";
		this.ChatWithButton.Size = new System.Drawing.Size(212, 26);
		this.ChatWithButton.TabIndex = 5;
		this.ChatWithButton.Text = "C&hat with: n/a";
		this.ChatWithButton.UseVisualStyleBackColor = true;
		this.ChatWithButton.Click += new System.EventHandler(this.ChatWithButton_Click);
		// 
		// PrivacyButton
		// 
		this.PrivacyButton.Cursor = System.Windows.Forms.Cursors.Hand;
		this.PrivacyButton.Location = new System.Drawing.Point(304, 6);
		this.PrivacyButton.Name = "PrivacyButton";
		this.PrivacyButton.Size = new System.Drawing.Size(126, 26);
		this.PrivacyButton.TabIndex = 7;
		this.PrivacyButton.Text = "&Privacy Policy";
		this.PrivacyButton.UseVisualStyleBackColor = true;
		this.PrivacyButton.Click += new System.EventHandler(this.PrivacyButton_Click);
		// 
		// CloseButton
		// 
		this.CloseButton.Cursor = System.Windows.Forms.Cursors.Hand;
		this.CloseButton.Location = new System.Drawing.Point(226, 6);
		this.CloseButton.Name = "CloseButton";
		this.CloseButton.Size = new System.Drawing.Size(75, 26);
		this.CloseButton.TabIndex = 6;
		this.CloseButton.Text = "&Close";
		this.CloseButton.UseVisualStyleBackColor = true;
		this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
		// 
		// PlaySoundCheckBox
		// 
		this.PlaySoundCheckBox.AutoCheck = false;
		this.PlaySoundCheckBox.AutoSize = true;
		this.PlaySoundCheckBox.Location = new System.Drawing.Point(8, 348);
		this.PlaySoundCheckBox.Name = "PlaySoundCheckBox";
		this.PlaySoundCheckBox.Size = new System.Drawing.Size(113, 22);
		this.PlaySoundCheckBox.TabIndex = 3;
		this.PlaySoundCheckBox.Text = "Play &Sounds";
		this.PlaySoundCheckBox.UseVisualStyleBackColor = true;
		this.PlaySoundCheckBox.Click += new System.EventHandler(this.PlaySoundCheckBox_Click);
		// 
		// GuideTextBox
		// 
		this.GuideTextBox.Location = new System.Drawing.Point(8, 8);
		this.GuideTextBox.Multiline = true;
		this.GuideTextBox.Name = "GuideTextBox";
		this.GuideTextBox.ReadOnly = true;
		this.GuideTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.GuideTextBox.Size = new System.Drawing.Size(422, 102);
		this.GuideTextBox.TabIndex = 0;
		// 
		// SelectStationGroupBox
		// 
		this.SelectStationGroupBox.Controls.Add(this.SelectStationListBox);
		this.SelectStationGroupBox.Location = new System.Drawing.Point(6, 118);
		this.SelectStationGroupBox.Name = "SelectStationGroupBox";
		this.SelectStationGroupBox.Size = new System.Drawing.Size(188, 220);
		this.SelectStationGroupBox.TabIndex = 1;
		this.SelectStationGroupBox.TabStop = false;
		this.SelectStationGroupBox.Text = " Select Station ";
		// 
		// SelectStationListBox
		// 
		this.SelectStationListBox.BackColor = System.Drawing.Color.White;
		this.SelectStationListBox.FormattingEnabled = true;
		this.SelectStationListBox.IntegralHeight = false;
		this.SelectStationListBox.ItemHeight = 17;
		this.SelectStationListBox.Location = new System.Drawing.Point(8, 26);
		this.SelectStationListBox.Name = "SelectStationListBox";
		this.SelectStationListBox.Size = new System.Drawing.Size(172, 186);
		this.SelectStationListBox.TabIndex = 0;
		this.SelectStationListBox.Click += new System.EventHandler(this.SelectStationListBox_Click);
		this.SelectStationListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.SelectStationListBox_MouseDoubleClick);
		// 
		// RecentChatsGroupBox
		// 
		this.RecentChatsGroupBox.Controls.Add(this.RecentChatListBox);
		this.RecentChatsGroupBox.Location = new System.Drawing.Point(206, 118);
		this.RecentChatsGroupBox.Name = "RecentChatsGroupBox";
		this.RecentChatsGroupBox.Size = new System.Drawing.Size(226, 220);
		this.RecentChatsGroupBox.TabIndex = 2;
		this.RecentChatsGroupBox.TabStop = false;
		this.RecentChatsGroupBox.Text = " Recent Chats ";
		// 
		// RecentChatListBox
		// 
		this.RecentChatListBox.BackColor = System.Drawing.Color.White;
		this.RecentChatListBox.FormattingEnabled = true;
		this.RecentChatListBox.IntegralHeight = false;
		this.RecentChatListBox.ItemHeight = 17;
		this.RecentChatListBox.Location = new System.Drawing.Point(8, 26);
		this.RecentChatListBox.Name = "RecentChatListBox";
		this.RecentChatListBox.Size = new System.Drawing.Size(210, 186);
		this.RecentChatListBox.TabIndex = 0;
		this.RecentChatListBox.Click += new System.EventHandler(this.RecentChatListBox_Click);
		this.RecentChatListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.RecentChatListBox_MouseDoubleClick);
		// 
		// PrivateChatSelectForm
		// 
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.BackColor = System.Drawing.Color.Silver;
		this.ClientSize = new System.Drawing.Size(440, 418);
		this.Controls.Add(this.RecentChatsGroupBox);
		this.Controls.Add(this.SelectStationGroupBox);
		this.Controls.Add(this.GuideTextBox);
		this.Controls.Add(this.PlaySoundCheckBox);
		this.Controls.Add(this.BottomPanel);
		this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.MinimizeBox = false;
		this.Name = "PrivateChatSelectForm";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "Private Chat Select";
		this.BottomPanel.ResumeLayout(false);
		this.SelectStationGroupBox.ResumeLayout(false);
		this.RecentChatsGroupBox.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	#endregion
}


} // end namespace TelvoTor
