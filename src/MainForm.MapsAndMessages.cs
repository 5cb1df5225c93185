/*
 * Handles the main window's map, chat, network-status, GPS, alert-setting and upload commands,
 * plus the daily downloads of a tips file and an options file. Most child windows live in MainForm
 * fields and follow one pattern: create the window when the field is null or disposed, then show
 * it, restore it from minimized and bring it to front. Many entry points return first when
 * ShuttingDown is set or SubscriptionLevel is below 10, so the network features do nothing at
 * lower levels. Timers drive the background work: GeneralCheckTimer polls downloads and chat
 * windows, CheckChatTimer sends periodic chat checks at a rate set by SetChatTimer and
 * CheckChatScreens, and MapDataTimer finishes a map data download by reloading the maps.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using System.Net.Mail;


namespace TelvoTor
{
	public partial class MainForm : Form
	{
#region "Message Stuff"
		/// <summary>
		/// Polls the map data download window. While it is still downloading, the timer keeps
		/// running; once it finishes, the timer stops. The early checks also stop the timer when
		/// the level is below 10 or the window is gone, so a later tick never touches a freed form.
		/// </summary>
		private void MapDataTimer_Tick(object sender, EventArgs e)
		{
			if (SubscriptionLevel < 10)
			{
				MapDataTimer.Stop();
				return;
			}

			if (GetMapDataForm == null)
			{
				MapDataTimer.Stop();
				return;
			}

			if (GetMapDataForm.IsDisposed)
			{
				MapDataTimer.Stop();
				GetMapDataForm = null;
				return;
			}

			if (GetMapDataForm.IsStillDownloading())
				return;

			// The timer is stopped before any teardown, so a later tick cannot run this teardown
			// again for the same window.
			MapDataTimer.Stop();

			// Nothing new was fetched, so the open maps keep their current data and only the
			// download window is released.
			if (GetMapDataForm.GetHowManyDownloaded() == 0)
			{
				GetMapDataForm.FreeEverything();
				GetMapDataForm.Hide();
				GetMapDataForm.Dispose();
				GetMapDataForm = null;
				return;
			}

			// Both map windows are disposed before MapData reloads, so no window keeps drawing
			// from the data being replaced; ShowMainMap and ShowSecondMap recreate them when next
			// asked.
			if (MainMapForm != null)
			{
				MainMapForm.Hide();
				MainMapForm.Dispose();
				MainMapForm = null;
			}
			if (SecondMapForm != null)
			{
				SecondMapForm.Hide();
				SecondMapForm.Dispose();
				SecondMapForm = null;
			}

			// All map records are closed before LoadFromFiles, so the reload starts with no map
			// still open on the old data.
			MapRecs.CloseAllMaps();
			MapData.LoadFromFiles();

			GetMapDataForm.FreeEverything();
			GetMapDataForm.Hide();
			GetMapDataForm.Dispose();
			GetMapDataForm = null;
		}

		/// <summary>
		/// Forwards the status text only when the message window exists and is not disposed. Every
		/// other case drops the text silently, so callers need no checks of their own.
		/// </summary>
		internal void ShowRNMsgStatus(String Status)
		{
			if (ShuttingDown)
				return;

			if (SubscriptionLevel < 10)
				return;

			if (RNMessageForm == null)
				return;

			if (RNMessageForm.IsDisposed)
				return;

			RNMessageForm.ShowStatus(Status);
		}

		/// <summary>
		/// The first tick may come at a shorter starting interval. After that, the interval is
		/// reset to 600000 ms (ten minutes), so UpdateServerIP runs every ten minutes. Stop and
		/// Start around the change restart the countdown from the new interval.
		/// </summary>
		private void IPCheckTimer_Tick(object sender, EventArgs e)
		{
			if (IPCheckTimer.Interval < 600000)
			{
				IPCheckTimer.Stop();
				IPCheckTimer.Interval = 600000;
				IPCheckTimer.Start();
			}

			UpdateServerIP();
		}

		private void troubleshootNetworkToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ShowNetworkTroubleshoot();
		}

		/// <summary>
		/// Unlike most show methods here, this one does not check the subscription level, and it
		/// never creates the window: if RNMessageForm is null or disposed, nothing appears.
		/// </summary>
		internal void ShowNetworkTroubleshoot()
		{
			if (ShuttingDown)
				return;

			if (RNMessageForm == null)
				return;

			if (RNMessageForm.IsDisposed)
				return;

			RNMessageForm.Show();
			RNMessageForm.WindowState = FormWindowState.Normal;
			RNMessageForm.BringToFront();
			// Update forces an immediate repaint, so the window draws before control returns to
			// the message loop.
			RNMessageForm.Update();
		}
#endregion "Message Stuff"

#region "Map Stuff"


		private void MainMapButton_Click(object sender, EventArgs e)
		{
			ShowMainMap();
		}


		/// <summary>
		/// If the user has not joined, they are asked whether to join. Only the stored join flag
		/// depends on the answer; the map opens after either Yes or No.
		/// </summary>
		internal void ShowMainMap()
		{
			String S;

			if (ShuttingDown)
				return;

			if (SubscriptionLevel < 10)
				return;

			if (GlobalProps.GetHasJoinedCysaNia() == false)
			{
				S = "You have not joined the Radiation Network yet. Would you like to join it?";
				if (System.Windows.Forms.DialogResult.Yes ==
					 MessageBox.Show(S, MessageBoxTitle,
					 MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					GlobalProps.SetHasJoinedCysaNia(true);
				}
			}

			// Both a null field and a disposed form lead to a fresh MapForm named MainMap that
			// shares MapData. The same null-then-disposed pair recurs for the other child windows
			// in this file.
			if (MainMapForm == null)
				MainMapForm = new MapForm(this, MapData, "MainMap");

			if (MainMapForm.IsDisposed)
				MainMapForm = new MapForm(this, MapData, "MainMap");

			MainMapForm.Show();
			if (MainMapForm.WindowState == FormWindowState.Minimized)
				MainMapForm.WindowState = FormWindowState.Normal;

			MainMapForm.BringToFront();
		}

		/// <summary>
		/// Returns the main map window, creating it if needed but never showing it. Callers get
		/// null while shutting down or below level 10 and must handle that.
		/// </summary>
		internal MapForm GetMainMapForm()
		{
			if (ShuttingDown)
				return null;

			if (SubscriptionLevel < 10)
				return null;

			if (MainMapForm == null)
				MainMapForm = new MapForm(this, MapData, "MainMap");

			if (MainMapForm.IsDisposed)
				MainMapForm = new MapForm(this, MapData, "MainMap");

			return MainMapForm;
		}

		private void showMainMapToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			ShowMainMap();
		}

		/// <summary>
		/// Marking every key except Tab as an input key lets the button receive arrow and other
		/// navigation keys itself, while Tab still moves focus.
		/// </summary>
		private void MainMapButton_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode != Keys.Tab)
				e.IsInputKey = true;
		}

		/// <summary>
		/// Sets the time to now plus Minutes, with Minutes clamped to at least one. For example, 0
		/// or -5 becomes 1, so the time lands at least one minute ahead. SetAlertsUseTime,
		/// SetRemoteAlertsUseTime and SetBadConnectionUseTime follow the same rule.
		/// </summary>
		internal void SetDetectorFailUseTime(int Minutes)
		{
			if (Minutes < 1)
				Minutes = 1;

			DetectorFailUseTime.SetToNow();
			DetectorFailUseTime.AddMinutes(Minutes);
		}

		internal void SetAlertsUseTime(int Minutes)
		{
			if (Minutes < 1)
				Minutes = 1;

			AlertsUseTime.SetToNow();
			AlertsUseTime.AddMinutes(Minutes);
		}

		internal void SetRemoteAlertsUseTime(int Minutes)
		{
			if (Minutes < 1)
				Minutes = 1;

			RemoteAlertsUseTime.SetToNow();
			RemoteAlertsUseTime.AddMinutes(Minutes);
		}

		internal double GetRemoteAlertsMinutesToNow()
		{
			return RemoteAlertsUseTime.GetMinutesToNow();
		}

		/// <summary>
		/// Unlike the other setters, this one also saves the minutes in GlobalProps, so the chosen
		/// delay is stored there as well as in the in-memory time.
		/// </summary>
		internal void SetBadConnectionUseTime(int Minutes)
		{
			if (Minutes < 1)
				Minutes = 1;

			GlobalProps.SetBadConnectionUseTime(Minutes);

			BadConnectionUseTime.SetToNow();
			BadConnectionUseTime.AddMinutes(Minutes);
		}

		/// <summary>
		/// Can be called any number of times. A null field returns at once, a disposed form only
		/// clears the field, and a live form is hidden, disposed and cleared.
		/// </summary>
		internal void CloseAndFreeBadConnectionForm()
		{
			if (BConnectForm == null)
				return;

			if (BConnectForm.IsDisposed)
			{
				BConnectForm = null;
				return;
			}

			BConnectForm.Hide();
			BConnectForm.Dispose();
			BConnectForm = null;
		}

		/// <summary>
		/// The server switch, chat restart and IP update run on every call, before any check. So a
		/// bad connection moves to the next server even when the window itself is held back.
		/// </summary>
		internal void ShowBadConnectionScreen()
		{
			MoveToNextServerIP();
			StartCysaNiaCPMMessages(true);
			UpdateServerIP();

			// SetBadConnectionUseTime places this time Minutes after now. A negative
			// minutes-to-now value returns here, which keeps the window hidden for that span.
			if (BadConnectionUseTime.GetMinutesToNow() < 0)
				return;

			if (GlobalProps.GetShowBadServerConnection() == false)
				return;

			if (BConnectForm == null)
				BConnectForm = new BadConnectionForm(this);

			if (BConnectForm.IsDisposed)
				BConnectForm = new BadConnectionForm(this);

			BConnectForm.Show();
			if (BConnectForm.WindowState == FormWindowState.Minimized)
				BConnectForm.WindowState = FormWindowState.Normal;

			BConnectForm.BringToFront();
		}

		/// <summary>
		/// The timer stops first, so each Start yields a single tick that disposes ServerIPForm and
		/// clears the field.
		/// </summary>
		private void GetIPFormTimer_Tick(object sender, EventArgs e)
		{
			GetIPFormTimer.Stop();

			if (ShuttingDown)
				return;

			if (ServerIPForm == null)
				return;

			if (ServerIPForm.IsDisposed)
			{
				ServerIPForm = null;
				return;
			}

			ServerIPForm.Dispose();
			ServerIPForm = null;
		}

		/// <summary>
		/// Sending requires the message window, a level of at least 10 and a joined network. If
		/// chat is switched off, the user is asked to enable it, and a No answer drops the line.
		/// </summary>
		internal void SendChatLine(String SendTo, String Line)
		{
			if (RNMessageForm == null)
				return;

			if (ShuttingDown)
				return;

			if (SubscriptionLevel < 10)
				return;

			if (GlobalProps.GetHasJoinedCysaNia() == false)
				return;

			if (GlobalProps.GetEnableAllChat() == false)
			{
				if (DialogResult.Yes != MessageBox.Show("Chat was disabled. Enable it now?", MessageBoxTitle,
					 MessageBoxButtons.YesNo, MessageBoxIcon.Question))
					return;

				GlobalProps.SetEnableAllChat(true);
			}

			// LastChatSent records when this send was started.
			LastChatSent.SetToNow();

			UInt64 Seq = ChatRecords.GetLatestTimeSequence();

			RNMessageForm.StartSendingChat(SendTo, Line, Seq);
		}

		/// <summary>
		/// The popup buttons are hidden before the enabled check, so they disappear even when chat
		/// turns out to be disabled.
		/// </summary>
		internal void ShowMainChatForm()
		{
			if (ShuttingDown)
				return;

			if (SubscriptionLevel < 10)
				return;

			HideAllChatPopupButtons();

			if (GlobalProps.GetEnableAllChat() == false || 
				 GlobalProps.GetHasJoinedCysaNia() == false )
			{
				MessageBox.Show("Chat is disabled. You can enable it on the Other Options screen.", MessageBoxTitle, MessageBoxButtons.OK);
				return;
			}

			// A new ChatForm is filled through ShowNewChatLines because NeedFreshData is set; an
			// already open window is left as it is.
			bool NeedFreshData = false;

			if (MainChatForm == null)
			{
				MainChatForm = new ChatForm(this);
				NeedFreshData = true;
			}

			if (MainChatForm.IsDisposed)
			{
				MainChatForm = new ChatForm(this);
				NeedFreshData = true;
			}

			// Opening chat sets the check timer to 13 seconds. CheckChatScreens later slows it to
			// 19 seconds once no chat window is open.
			SetChatTimer(13);

			if (NeedFreshData)
				MainChatForm.ShowNewChatLines();

			MainChatForm.Show();

			if (MainChatForm.WindowState == FormWindowState.Minimized)
				MainChatForm.WindowState = FormWindowState.Normal;

			MainChatForm.BringToFront();
		}



		/// <summary>
		/// Inverts the box's checked state and saves the new state, so one click flips both the
		/// display and the stored setting.
		/// </summary>
		private void EnableAlertPopupCheckBox_Click(object sender, EventArgs e)
		{
			if (EnableAlertPopupCheckBox.Checked)
			{
				EnableAlertPopupCheckBox.Checked = false;
				GlobalProps.SetEnableAlertPopup(false);
				return;
			}

			EnableAlertPopupCheckBox.Checked = true;
			GlobalProps.SetEnableAlertPopup(true);
		}

		/// <summary>
		/// Below level 10, the timer is stopped instead. If the interval already equals Seconds
		/// times 1000, the method returns, so repeated calls such as CheckChatScreens on each
		/// general tick don't restart the countdown. For Seconds = 13, the interval becomes 13000
		/// ms.
		/// </summary>
		void SetChatTimer(int Seconds)
		{
			if (SubscriptionLevel < 10)
			{
				CheckChatTimer.Stop();
				return;
			}

			if (CheckChatTimer.Interval == Seconds * 1000)
				return;

			CheckChatTimer.Stop();
			CheckChatTimer.Interval = Seconds * 1000;
			CheckChatTimer.Start();
		}

		/// <summary>
		/// Counts the open main chat window plus the active private chats, clearing a disposed main
		/// form along the way. Only a count of zero changes anything: it drops the check rate to 19
		/// seconds. A nonzero count leaves the current rate alone.
		/// </summary>
		internal void CheckChatScreens()
		{
			if (SubscriptionLevel < 10)
				return;

			int HowMany = 0;

			if (MainChatForm != null)
			{
				if (MainChatForm.IsDisposed)
					MainChatForm = null;
				else
					HowMany++;
			}

			HowMany += Stations.GetHowManyActivePrivateChats();

			if (HowMany == 0)
			{
				SetChatTimer(19);
			}
		}

		/// <summary>
		/// Each tick sends a fixed check line through SendChatLine. Chat must already be enabled to
		/// get past these checks, so SendChatLine's enable prompt is not reached from this path.
		/// </summary>
		private void CheckChatTimer_Tick(object sender, EventArgs e)
		{
			if (SubscriptionLevel < 10)
				return;

			if (GlobalProps.GetHasJoinedCysaNia() == false)
				return;

			if (GlobalProps.GetEnableAllChat() == false)
				return;

			SendChatLine("Doing Chat Check", "Check");
		}

		// for popup button
		private void ChatPopupButton_Click(object sender, EventArgs e)
		{
			HideAllChatPopupButtons();
			ShowMainChatForm();
		}

		private void ChatPopupButton_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode != Keys.Tab)
				e.IsInputKey = true;
		}


		/// <summary>
		/// Returns the image shown in NuclearPictureBox, cast to Bitmap; the explicit cast throws
		/// if that image is some other Image type.
		/// </summary>
		internal Bitmap GetNuclearImage()
		{
			return (Bitmap)NuclearPictureBox.Image;
		}


		internal Bitmap GetMapLegendImage()
		{
			return (Bitmap)MapLegendPictureBox.Image;
		}

		/// <summary>
		/// The counter form must exist and the user must answer Yes before ClearAllGraphAndCPMData
		/// runs.
		/// </summary>
		private void clearDataToolStripMenuItem_Click(object sender, EventArgs e)
		{
			String S;

			if (ShuttingDown)
				return;

			if (GCounterForm == null)
				return;

			S = "Are you sure you want to Clear out all of the Data, as if you were starting the program over? If yes, your daily archive data for today's date will not show any data prior to it being cleared today. Clear the Data?";
			if (DialogResult.Yes != MessageBox.Show(S, MessageBoxTitle,
				 MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				return;

			ClearAllGraphAndCPMData();
		}

		/// <summary>
		/// Clears the counter values first, then rebuilds the graph, hides the active graph panel,
		/// resets RNGraph and refreshes the CPM display, so each view starts from the cleared
		/// values.
		/// </summary>
		internal void ClearAllGraphAndCPMData()
		{
			if (ShuttingDown)
				return;

			if (GCounterForm == null)
				return;

			GCounterForm.ClearAllValues();

			SetupGraph();
			ActiveGraphPanel.Visible = false;

			RNGraph.ResetToStartup();

			UpdateCPMDisplay(true);
		}

		private void closeAllRemoteGraphsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (SubscriptionLevel < 10)
				return;

			Stations.FreeAllGraphsAndSSheets();
		}

		/// <summary>
		/// The email settings window is modal and is disposed by the using block when it closes.
		/// </summary>
		private void sendAlertsByEMailToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (EMailConfigForm EmailForm = new EMailConfigForm(this))
			{
				EmailForm.ShowDialog();
			}
		}


		/// <summary>
		/// The help page opened depends only on whether the level is below 10; the license handler
		/// below makes the same split.
		/// </summary>
		private void helpNarrativeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (SubscriptionLevel < 10)
				GoToWebSite("http://www.monitorsite.example/GG5StdHelpNarrative.htm");
			else
				GoToWebSite("http://www.monitorsite.example/GG5NetHelpNarrative.htm");
		}

		private void licenseAgreementToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (SubscriptionLevel < 10)
				GoToWebSite("http://www.monitorsite.example/LicenseGGStd.htm");
			else
				GoToWebSite("http://www.monitorsite.example/LicenseCysaNia.htm");

		}

		/// <summary>
		/// The spreadsheet menu pops up at point (38, 10) in ButtonPanel's client coordinates;
		/// TestAlertSoundButton_Click does the same at (114, 10).
		/// </summary>
		private void ShowSpreadSheetButton_Click(object sender, EventArgs e)
		{
			this.SpreadsheetContextMenuStrip.Show(ButtonPanel, 38, 10);
		}

		/// <summary>
		/// These buttons reuse the matching menu item handlers and pass along their own sender and
		/// event args.
		/// </summary>
		private void ViewReportButton_Click(object sender, EventArgs e)
		{
			reportToolStripMenuItem_Click(sender, e);
		}

		private void GoToWebSiteButton_Click(object sender, EventArgs e)
		{
			goToWebSiteToolStripMenuItem_Click(sender, e);
		}

		private void HelpButton_Click(object sender, EventArgs e)
		{
			helpNarrativeToolStripMenuItem_Click(sender, e);
		}

		private void TestAlertSoundButton_Click(object sender, EventArgs e)
		{
			this.AlertContextMenuStrip.Show(ButtonPanel, 114, 10);
		}

		/// <summary>
		/// The explanatory message comes first; Cancel there ends the command before the file
		/// dialog opens.
		/// </summary>
		private void openInfoFilesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			String S;

			S = "Your MyData folder contains Graphs and Spreadsheets and Reports that you have manually created and saved. For access to your own minute by minute radiation count data, exit from this menu, and from the main graphing screen, choose View/Historical Graph, or View/Current Spreadsheet or View/Historical Spreadsheet.";

			if (DialogResult.OK != MessageBox.Show(S, MessageBoxTitle, MessageBoxButtons.OKCancel))
				return;

			OpenFileDialog1.Title = " ";
			// GetMainDataDirectoryFixed is joined directly to MyData, so its result must already
			// end in a path separator.
			OpenFileDialog1.InitialDirectory = GetMainDataDirectoryFixed() + "MyData";
			OpenFileDialog1.FileName = "";
			OpenFileDialog1.Filter = "All files (*.*)|*.*";
			OpenFileDialog1.RestoreDirectory = false;

			if (OpenFileDialog1.ShowDialog() != DialogResult.OK)
				return;

			String PathName = OpenFileDialog1.FileName;

			// The chosen path is checked again before StartProgramOrFile opens it, and a missing
			// file is reported with its full path.
			if (File.Exists(PathName) == false)
			{
				S = "The file was not found:\r\n:" + PathName;
				MessageBox.Show(S, MessageBoxTitle, MessageBoxButtons.OK);
				return;
			}

			StartProgramOrFile(PathName, true);
		}
#endregion "Map Stuff"


#region "General Form Stuff"
		/// <summary>
		/// Repaints each map window that is live, then refreshes every map record through MapRecs.
		/// </summary>
		internal void InvalidateAllMaps()
		{
			if (ShuttingDown)
				return;

			if (SubscriptionLevel < 10)
				return;

			if (MainMapForm != null && !MainMapForm.IsDisposed)
				MainMapForm.InvalidateAllMaps();

			if (SecondMapForm != null && !SecondMapForm.IsDisposed)
				SecondMapForm.InvalidateAllMaps();

			MapRecs.RefreshAllMaps();
		}



		private void EMailAlertsButton_Click(object sender, EventArgs e)
		{
			sendAlertsByEMailToolStripMenuItem_Click(sender, e);
		}



		private void ViewGraphsButton_Click(object sender, EventArgs e)
		{
			ShowTrendGraphs();
		}

		/// <summary>
		/// Makes sure the main map window exists, without showing it, before Stations shows the top
		/// S stations, where S is the stored count of trending graphs. A return of zero means no
		/// station qualified, and the user is told why.
		/// </summary>
		internal void ShowTrendGraphs()
		{
			int S;
			String T;

			if (ShuttingDown)
				return;

			if (SubscriptionLevel < 10)
				return;

			S = GlobalProps.GetTrendingGraphsShown();

			if (MainMapForm == null)
				MainMapForm = new MapForm(this, MapData, "MainMap");

			if (MainMapForm.IsDisposed)
				MainMapForm = new MapForm(this, MapData, "MainMap");

			if (Stations.ShowTopStations(S) == 0)
			{
				T = "There are not any active stations with enough data to show a positive trend yet. Stations need to have at least 10 minutes worth of data to show a trend.";
				MessageBox.Show(T, MessageBoxTitle, MessageBoxButtons.OK);
			}
		}


		/// <summary>
		/// Sound files are looked up in a Sounds folder under the executable's startup path.
		/// </summary>
		private void testAlertSoundToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PlaySound(Application.StartupPath + "\\Sounds\\Alert.wav");
		}

		private void testRemoteAlertSoundToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PlaySound(Application.StartupPath + "\\Sounds\\RemoteAlert.wav");
		}

		private void viewTrendingGraphsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ViewGraphsButton_Click(sender, e);
		}

		private void PrintButton_Click(object sender, EventArgs e)
		{
			printScreenToolStripMenuItem_Click(sender, e);
		}
#endregion "General Form Stuff"

#region "GPS Stuff"
		/// <summary>
		/// When the WiGi device is running, it is told to stop GPS first; then the reader window is
		/// freed, disposed and cleared. GCounterForm must not be null here.
		/// </summary>
		internal void CloseAndFreeGPS()
		{
			if (GCounterForm.WiGiIsRunning())
				GCounterForm.SendWiGiGPSStartStop(false);

			if (GPSReadForm != null)
			{
				GPSReadForm.FreeEverything();
				GPSReadForm.Dispose();
				GPSReadForm = null;
			}
		}

		/// <summary>
		/// Creates the reader window if needed and shows it only when ShowScreen is set. The WiGi
		/// start request is sent either way while the device is running, the reverse of
		/// CloseAndFreeGPS.
		/// </summary>
		internal void StartGPS(bool ShowScreen)
		{
			if (GPSReadForm == null)
				GPSReadForm = new GPSReaderForm(this);

			if (GPSReadForm.IsDisposed)
				GPSReadForm = new GPSReaderForm(this);

			if (ShowScreen)
			{
				GPSReadForm.Show();
				if (GPSReadForm.WindowState == FormWindowState.Minimized)
					GPSReadForm.WindowState = FormWindowState.Normal;

				GPSReadForm.BringToFront();
			}

			if (GCounterForm.WiGiIsRunning())
				GCounterForm.SendWiGiGPSStartStop(true);
		}
#endregion "GPS Stuff"

		/// <summary>
		/// A checked beep button stores false for UseClickNotBeep and an unchecked one stores true.
		/// SoundClickRadioButton_Click uses the opposite mapping, so both buttons store the same
		/// setting for the same choice.
		/// </summary>
		private void SoundBeepRadioButton_Click(object sender, EventArgs e)
		{
			if (SoundBeepRadioButton.Checked)
				GlobalProps.SetUseClickNotBeep(false);
			else
				GlobalProps.SetUseClickNotBeep(true);
		}

		private void SoundClickRadioButton_Click(object sender, EventArgs e)
		{
			if (SoundClickRadioButton.Checked)
				GlobalProps.SetUseClickNotBeep(true);
			else
				GlobalProps.SetUseClickNotBeep(false);
		}

		/// <summary>
		/// Changes made before ShownOnce is set are ignored. After that, the alert level is
		/// recomputed, applied to the graph, and the graph bitmap is redrawn and painted.
		/// </summary>
		private void AlertMultNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (!ShownOnce)
				return;

			SetAlertLevel();
			SetAlertLevelGraph();
			DrawToGraphBitmap();
			this.Update();
		}

		/// <summary>
		/// An empty KeyName means no main graph record exists yet, so defaults are filled in:
		/// GGGraph.jpg from ProgramDataOnly, frequency 5, enabled. The record is written back only
		/// when the dialog returns OK.
		/// </summary>
		private void configureGraphUploadingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (FTPMgrForm == null)
				return;

			FTPPropertiesRec R = FTPMgrForm.GetFTPRecordByName("Main Graph");

			if (R.KeyName == "")
			{
				R.KeyName = "Main Graph";
				R.SendToFileName = "GGGraph.jpg";
				R.SourceFullPath = MainDataDirectory + "ProgramDataOnly\\GGGraph.jpg";
				R.Frequency = 5;
				R.Enabled = true;
			}

			using (FTPConfigFileSendForm IPForm = new FTPConfigFileSendForm(this, R))
			{
				if (DialogResult.OK == IPForm.ShowDialog())
				{
					FTPMgrForm.UpdateFTPRecord(IPForm.GetFTPRecord());
				}
			}

			DrawToGraphBitmap();
			this.Update();
		}

		private void UseGradientCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			DrawToGraphBitmap();
			this.Update();
		}

		/// <summary>
		/// Creates the map window if needed and leaves positioning and showing to
		/// GoToLatLongAndShow; unlike ShowMainMap, there is no join prompt.
		/// </summary>
		internal void ShowMainMapAt(double Lat, double Lon, double Scale)
		{
			if (ShuttingDown)
				return;

			if (SubscriptionLevel < 10)
				return;

			if (MainMapForm == null)
				MainMapForm = new MapForm(this, MapData, "MainMap");

			if (MainMapForm.IsDisposed)
				MainMapForm = new MapForm(this, MapData, "MainMap");

			MainMapForm.GoToLatLongAndShow(Lat, Lon, Scale);
		}

		private void didYouKnowToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ShowTipsTimer.Stop();
			ShowNextTip(true);
		}

		/// <summary>
		/// Stops itself, so it fires once per Start. When uploading is on and the manager exists,
		/// the manager verifies its maps before the main map is shown.
		/// </summary>
		private void ShowMainMapTimer_Tick(object sender, EventArgs e)
		{
			ShowMainMapTimer.Stop();

			if (GlobalProps.GetFTPEnableSending() && FTPMgrForm != null)
				FTPMgrForm.VerifyAllMapsAreOpenAndReady();

			ShowMainMap();
		}

		/// <summary>
		/// Polls the downloads, adjusts the chat check rate, and releases the new-version window
		/// once it is disposed or no longer visible.
		/// </summary>
		private void GeneralCheckTimer_Tick(object sender, EventArgs e)
		{
			CheckForTipsFile();
			CheckChatScreens();
			if (NewVersionForm != null)
			{
				if (NewVersionForm.IsDisposed)
					NewVersionForm = null;
				else
					if ( ! NewVersionForm.Visible)
					{
						NewVersionForm.Dispose();
						NewVersionForm = null;
					}
			}
		}


		/// <summary>
		/// Starts downloading the options text file into ProgramDataOnly. CheckForTipsFile later
		/// notices completion, reads the file into RaltelioOptions and runs the version check.
		/// </summary>
		void CheckForRaltelioOptionsFile()
		{
			TorradexOptionsHttpForm = new GetHttpForm(this);


			String Url = "http://www.monitorsite.example/TorradexOptions.txt";
			String FileName = GetMainDataDirectoryFixed() + "ProgramDataOnly\\TorradexOptions.txt";

			TorradexOptionsHttpForm.StartHttp(Url, FileName, false);
		}

		/// <summary>
		/// Compares this program's VersionDate with the latest date in the downloaded options, read
		/// under the Std or Net key by level; a later published date opens the new-version window.
		/// With DoRecentCheck, a stored check date under 30 days old ends the check silently, and
		/// any date that fails to parse also ends it without a message.
		/// </summary>
		void CheckVersionDate(bool ShowNotNew, bool DoRecentCheck)
		{
			String VerDateStr = GlobalProps.GetVersionDateWasCheckedOn();
			// A stored check date shorter than 2 characters counts as unset and is seeded with
			// VersionDate, so the 30-day span is then measured from the build date.
			if (VerDateStr.Length < 2)
			{
				GlobalProps.SetVersionDateWasCheckedOn(VersionDate);
				VerDateStr = GlobalProps.GetVersionDateWasCheckedOn();
			}

			String OldLatestDateStr = "";
			if (SubscriptionLevel < 10)
				OldLatestDateStr = RaltelioOptions.GetString("Version Date Std", 100);
			else
				OldLatestDateStr = RaltelioOptions.GetString("Version Date Net", 100);

			// Fewer than 4 characters means no usable published date. VersionDate is used instead,
			// which makes the two indexes equal, so no new version is reported.
			if (OldLatestDateStr.Length < 4)
				OldLatestDateStr = VersionDate;

			ECTime OldTime = new ECTime();
			if (OldTime.SetFromDateTimeString(VerDateStr) == false)
				return;


			if (DoRecentCheck && OldTime.GetDaysToNow() < 30)
				return;

			ECTime NewTime = new ECTime();
			if (NewTime.SetFromDateTimeString(VersionDate) == false)
				return;

			ECTime LatestTime = new ECTime();
			if (LatestTime.SetFromDateTimeString(OldLatestDateStr) == false)
				return;

			// GetIndex turns each time into a UInt64 so the dates compare as numbers; only a
			// strictly greater published index counts as newer.
			UInt64 LatestIndex = LatestTime.GetIndex();
			UInt64 ProgIndex = NewTime.GetIndex();

			if (LatestIndex > ProgIndex)
			{
				// Any existing new-version window is disposed first, so only one is open.
				if (NewVersionForm != null)
				{
					NewVersionForm.Dispose();
					NewVersionForm = null;
				}

				NewVersionForm = new NewVersionReadyForm(this);
				NewVersionForm.Show();
				NewVersionForm.BringToFront();

				return;
			}

			if (ShowNotNew)
				MessageBox.Show("This program is up to date.", MessageBoxTitle, MessageBoxButtons.OK);
		}

		/// <summary>
		/// Runs on each GeneralCheckTimer tick. The options download is handled first and on its
		/// own. A tips download still in progress returns early, which also postpones the daily
		/// check until that download finishes.
		/// </summary>
		void CheckForTipsFile()
		{
#region "Check TorradexOptions.txt file"
			if (TorradexOptionsHttpForm != null)
			{
				if (TorradexOptionsHttpForm.IsDisposed == false && TorradexOptionsHttpForm.GetFileIsDone())
				{
					TorradexOptionsHttpForm.Dispose();
					TorradexOptionsHttpForm = null;
					RaltelioOptions.ReadFromTextFile();
					CheckVersionDate(false, true);
				}
			}
#endregion "Check TorradexOptions.txt file"


			if (TipsHttpForm != null)
			{
				if (TipsHttpForm.IsDisposed == false)
				{
					if (TipsHttpForm.GetFileIsDone() == false)
						return;

					TipsHttpForm.Dispose();
				}
				// A disposed or finished tips form is dropped here so that a new one can start.
				TipsHttpForm = null;
			}

			ECTime Today = new ECTime();
			Today.SetToNow();
			int Day = Today.GetLocalDay();

			// LastTipFileCheckDay limits downloads to once per local day. When the day number
			// changes, both the options file and the tips file for this level are fetched again.
			if (Day != LastTipFileCheckDay)
			{
				CheckForRaltelioOptionsFile();
				LastTipFileCheckDay = Day;
				TipsHttpForm = new GetHttpForm(this);

				String Url = "http://www.monitorsite.example/GeigerGraphStdTips.txt";
				if (SubscriptionLevel >= 10)
					Url = "http://www.monitorsite.example/GeigerGraphNetTips.txt";


				String FileName = GetMainDataDirectoryFixed() + "ProgramDataOnly\\GeigerGraphStdTips.txt";
				if (SubscriptionLevel >= 10)
					FileName = GetMainDataDirectoryFixed() + "ProgramDataOnly\\GeigerGraphNetTips.txt";

				TipsHttpForm.StartHttp(Url, FileName, false);
			}
		}

		/// <summary>
		/// With ShowIt false, the manager is only created, never shown.
		/// </summary>
		private void CreateOrOpenFTPMgrForm(bool ShowIt)
		{
			if (ShuttingDown)
				return;

			if (FTPMgrForm == null)
				FTPMgrForm = new FTPManagerForm(this);

			if (FTPMgrForm.IsDisposed)
				FTPMgrForm = new FTPManagerForm(this);

			if (ShowIt == false)
				return;

			FTPMgrForm.Show();
			if (FTPMgrForm.WindowState == FormWindowState.Minimized)
				FTPMgrForm.WindowState = FormWindowState.Normal;

			FTPMgrForm.BringToFront();
		}

		private void troubleshootFTPToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CreateOrOpenFTPMgrForm(true);
		}

		/// <summary>
		/// Sends the main graph when it is due; at level 10 and above, the manager then verifies
		/// the map windows and each map record is checked for an upload.
		/// </summary>
		internal void CheckAndStartFTP()
		{
			if (ShuttingDown)
				return;

			if (GlobalProps.GetFTPEnableSending() == false)
				return;

			SendFTPMainGraph();

			if (SubscriptionLevel >= 10)
				if (GlobalProps.GetFTPEnableSending())
				{
					FTPMgrForm.VerifyAllMapsAreOpenAndReady();
					MapRecs.CheckSendFTPForAllMaps();
				}
		}

		private void SendFTPMainGraph()
		{
			if (GlobalProps.GetFTPEnableSending() == false)
				return;

			FTPPropertiesRec R = FTPMgrForm.GetFTPRecordByName("Main Graph");
			if (R.KeyName == "")
				return;

			if (R.Enabled == false)
				return;

			// The 0.4-minute allowance moves the due point earlier: with Frequency 5, a send
			// happens once more than 4.6 minutes have passed since LastFTPSendTime.
			if (LastFTPSendTime.GetMinutesToNow() > R.Frequency - 0.4)
			{
				// The chat popup button is hidden while the screen is saved, so it is left out of
				// the uploaded image, and afterwards it is restored to its earlier visibility.
				bool OldChatViz = ChatPopupButton.Visible;
				ChatPopupButton.Visible = false;

				DrawToGraphBitmap();
				this.Update();
				// Below level 10 nothing else writes the file that this record uploads.
				SaveScreenToFile(MainDataDirectory + "ProgramDataOnly\\GGGraph.jpg", false);
				FTPMgrForm.SendFTPByName(R.KeyName);

				LastFTPSendTime.SetToNow();

				ChatPopupButton.Visible = OldChatViz;
			}
		}

		/// <summary>
		/// The introductory prompt appears only the first time, and No there ends the command. Demo
		/// mode opens the demo form instead; otherwise the selected counter model must be one of
		/// the two accepted strings before the log form opens.
		/// </summary>
		private void readLogDataToolStripMenuItem_Click(object sender, EventArgs e)
		{
			String S;

			if (PRMShownOnce == false)
			{
				PRMShownOnce = true;

				S = "This software feature is for the express purpose of graphing historically logged data that has been recorded and stored by the PRM X000 line of Geiger counters for later uploading. Other models of Geiger counters of similar design, that accommodate true data logging, along with a means of sending that data for upload to a computer, may also be compatible with this feature.\r\n\r\nYou can also use the software in normal mode for real time graphing and recording of radiation counts from the PRM Geiger counters. To do so, click \"No\" and return to the main menu. Otherwise, to continue and read logged data, click Yes.";
				if (DialogResult.No == MessageBox.Show(S, "Graph PRM Overview", MessageBoxButtons.YesNo))
					return;
			}

			if (IsInDemoMode)
			{
				OpenPRMForDemo();
				return;
			}

			String Model = GlobalProps.GetGeigerModel();
			if (Model != "PRM-8000"  && Model != "PRM-9000")
			{
				S = "This data logging feature is only designed to be used with the PRM-8000 or PRM-9000 geiger counters. The geiger counter model you have selected is: " + Model;
				MessageBox.Show(S, "Graph PRM Overview", MessageBoxButtons.OK);
				return;
			}
			GCounterForm.OpenPRMDataLogForm();
		}

		private void showSecondMapToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ShowSecondMap();
		}

		/// <summary>
		/// Follows the same flow as ShowMainMap but with its own field and the name SecondMap, so
		/// the two windows are created, shown and disposed independently.
		/// </summary>
		internal void ShowSecondMap()
		{
			String S;

			if (ShuttingDown)
				return;

			if (SubscriptionLevel < 10)
				return;

			if (GlobalProps.GetHasJoinedCysaNia() == false)
			{
				S = "You have not joined the Radiation Network yet. Would you like to join it?";
				if (System.Windows.Forms.DialogResult.Yes ==
					 MessageBox.Show(S, MessageBoxTitle,
					 MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					GlobalProps.SetHasJoinedCysaNia(true);
				}
			}


			if (SecondMapForm == null)
				SecondMapForm = new MapForm(this, MapData, "SecondMap");

			if (SecondMapForm.IsDisposed)
				SecondMapForm = new MapForm(this, MapData, "SecondMap");

			SecondMapForm.Show();
			if (SecondMapForm.WindowState == FormWindowState.Minimized)
				SecondMapForm.WindowState = FormWindowState.Normal;

			SecondMapForm.BringToFront();
		}

		private void seeSubscriptionLevelToolStripMenuItem_Click(object sender, EventArgs e)
		{
			String S = "The subscription level is: " + SubscriptionLevel.ToString();
			MessageBox.Show(S, MessageBoxTitle, MessageBoxButtons.OK);
		}

		private void convertOldGGDataFilesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DoGG4Import();
		}
	}
}
