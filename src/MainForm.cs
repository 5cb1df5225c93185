/*
 * Builds and starts the main window. The constructor sets up settings, data stores, graphs and
 * helper forms. Then, only if this process created the named single-instance mutex, it loads
 * station and mail data, calls FindAndSetUsbHidDevice and starts the periodic timers.
 * SubscriptionLevel decides which features are switched on, and demo mode is set once, at
 * construction, from RegRN's key check. Position getters prefer a live GPS reader form and fall
 * back to the fixed values in GlobalProps. A static UI-thread exception handler lets the program
 * keep running after socket errors, but reports any other error and exits.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Net.Sockets;

using System.Drawing.Printing;
using System.Drawing;
using System.Drawing.Imaging;
using System.Media;
using System.Security.Cryptography;


namespace TelvoTor
{
  public partial class MainForm : Form
  {
    /// <summary>
    /// Shown at the end of the string built by GetVersionString.
    /// </summary>
    internal const string VersionDate = "8/4/2014";
    internal const string VersionDailySequence = "";
    /// <summary>
    /// GetVersionString turns 520 into 5.20 for display.
    /// </summary>
    internal const int VersionNumber = 520;             // Divide this by 100.

    internal const string MessageBoxTitle = "GeigerGraph";

    /// <summary>
    /// Only the values 5 and 10 get a window title in the constructor. Any value below 10 disables
    /// the chat, map, remote graph and CPM-send controls, and 10 or above loads map records and
    /// stations and starts message checks.
    /// </summary>
    int SubscriptionLevel = 5;
    /// <summary>
    /// Overwritten in the constructor by RegRN.CopyProtectKeyIsGood(): false when the key check
    /// passes, true otherwise.
    /// </summary>
    bool IsInDemoMode = true;

    internal TorradexOptions RaltelioOptions;

    bool ReadyToShowSim;   // the third wait is the simulation and is shown once
    // second if Registration.  First if just closing splash.
    string[] ServerIPs;
    /// <summary>
    /// Index into ServerIPs used by GetCurrentServerIP. It must stay within 0 to 2, because the
    /// array is created with three slots.
    /// </summary>
    int CurrentServerIPIndex;
    /// <summary>
    /// Kept in a field so the mutex created in CheckSingleInstance stays referenced, and so owned,
    /// for as long as the form exists.
    /// </summary>
    System.Threading.Mutex SingleInstanceMutex;
    internal FTPManagerForm FTPMgrForm;
    BadConnectionForm BConnectForm;
    GetServerIPForm ServerIPForm;
    SpreadsheetForm SSheetForm;
    ChatForm MainChatForm;
    MapForm MainMapForm;
    MapForm SecondMapForm;
    internal GeigerCounterForm GCounterForm;
    WiGiDataLogForm WiGiLogForm;
    HTMLViewerForm ReportViewForm;
    SendMailForm MailAlertForm;
    CysaNiaMessageForm RNMessageForm;
    DownloadMapDataForm GetMapDataForm;
    AlertForm AlertF;
    RemoteAlertForm RemoteAlertF;
    DetectorFailureForm DetectorFailForm;
    ArchiveSSheetForm ArchiveSSForm;
    ArchiveDailySpreadsheetForm ArchiveDailySSForm;
    internal WorldMapData MapData;
    internal AllStations Stations;
    internal GlobalProperties GlobalProps;
    bool Cancelled;
    bool ShownOnce;
    internal EMailData MailData;
    /// <summary>
    /// The CPM value and the time stored for an alert that has been put off, so it can be handled
    /// later.
    /// </summary>
    int KeepDelayedCPM;
    ECTime KeepDelayedAlertTime;
    ECTime EmailAlertSentTime;
    bool ShuttingDown;
    CysaNiaGraph RNGraph;
    ActiveGraph ActvGraph;
    Bitmap PrintScreenImage;
    ECTime DetectorFailUseTime;
    ECTime BadConnectionUseTime;
    internal ChatLines ChatRecords;
    ECTime LastChatSent;
    internal GPSReaderForm GPSReadForm;
    ECTime AlertsUseTime;
    ECTime RemoteAlertsUseTime;
    internal MapRecords MapRecs;
    GetHttpForm TipsHttpForm;
    GetHttpForm TorradexOptionsHttpForm;
    int LastTipFileCheckDay;
    ECTime LastFTPSendTime;
    ECTime LastFTPAvgGraphSendTime;
    int OperatingSystemMajor;
    int OperatingSystemMinor;
    bool PRMShownOnce;
    ConvertGGArchiveForm ConvertGGArcForm;
    ArchiveGraphForm ArcGraphForm;
    AlertLogForm AlertLogF;
    int GraphSaveMinute;
    MessagesCheckForm MessagesForm;
    ECTime MessageCheckTime;
    internal CFBEncrypt LicenseEncrypt;
    AverageGraphForm AvgGraphForm;
    WiGiBootLoaderForm WiGiBootForm;
    Bitmap GraphBitmap;
    Bitmap ActiveGraphBitmap;
    bool DownloadedHexFile;
    ECTime StartRegistrationtime;
    bool NetConnectionForRegistationShown;
    CysaNiaStation CenteredStation;
    internal RegisterRN RegRN;   // register upon first use
    bool IsSingleInstance;
    EPACysaNiaGetDataForm EPARNForm;
    ECTime LastCPMListReceived;
    bool StartedStartupSeries;
    ShowTipsForm TipsForm;
    EPACysaNiaGraphForm EPAGraphForm;
    PleaseWaitForm HistoryWaitForm;
    PleaseWaitForm DailyFileWaitForm;
    LocalHistoryData LocalHistData;
    internal AverageGraphData AvgGraphData;
    AverageSpreadsheetForm AvgSSForm;
    NewVersionReadyForm NewVersionForm;

    string MapDataDirectory = "";
    string MainDataDirectory = "";
    /// <summary>
    /// Starts true. SetTempEnableSend and GetTempEnableSend are the only access shown, so other
    /// code can switch sending off for a while and read the state back.
    /// </summary>
    bool TempEnableSend = true;
    /// <summary>
    /// Default size of the main screen, returned as is by GetMainScreenWidth and
    /// GetMainScreenHeight.
    /// </summary>
    int MainScreenWidth = 1024;
    int MainScreenHeight = 768;
    string ServersFileName = "";
    string TorradexOptionsFileName = "";

    System.ComponentModel.IContainer components;
    MenuStrip menuStrip1;
    ToolStripMenuItem fileToolStripMenuItem;
    ToolStripMenuItem exitToolStripMenuItem;
    ToolStripMenuItem userSetupToolStripMenuItem;
    ToolStripMenuItem viewToolStripMenuItem;
    ToolStripMenuItem networkToolStripMenuItem;
    ToolStripMenuItem helpToolStripMenuItem;
    ToolStripMenuItem clearDataToolStripMenuItem;
    ToolStripMenuItem saveGraphToolStripMenuItem;
    ToolStripMenuItem saveScreenToolStripMenuItem;
    ToolStripMenuItem printGraphToolStripMenuItem;
    ToolStripMenuItem printScreenToolStripMenuItem;
    ToolStripMenuItem configureGeigerPortToolStripMenuItem;
    ToolStripMenuItem identifyMonitoringStationToolStripMenuItem;
    ToolStripMenuItem configureAlertsToolStripMenuItem;
    ToolStripMenuItem otherOptionsToolStripMenuItem;
    Panel ButtonPanel;
    Button SaveImageButton;
    Panel UpperPanel;
    GroupBox CountsGroupBox;
    ToolStripMenuItem aboutToolStripMenuItem;
    Panel GraphPanel;
    ToolStripMenuItem spreadsheetToolStripMenuItem;
    ToolStripMenuItem reportToolStripMenuItem;
    ToolStripMenuItem goToWebSiteToolStripMenuItem;
    ToolStripMenuItem sendAlertsByEMailToolStripMenuItem;
    ToolStripMenuItem helpNarrativeToolStripMenuItem;
    ToolStripMenuItem troubleshootNetworkToolStripMenuItem;
    ToolStripMenuItem licenseAgreementToolStripMenuItem;
    GroupBox AlertLevelGroupBox;
    GroupBox TimeGroupBox;
    Label CurrentCPMLabel;
    NumericUpDown AlertNumericUpDown;
    Button AdvancedAlertButton;
    Label CurrentCPMValLabel;
    Label LastCPMLabel;
    Label LastCPMValLabel;
    ToolStripMenuItem showUnicodeTextToolStripMenuItem;
    ToolStripMenuItem convertMapDataFilesToolStripMenuItem;
    ToolStripMenuItem troubleshootGeigerCounterToolStripMenuItem;
    Label MinCPMValLabel;
    Label MinimumCPMLabel;
    Label AvgCPMValLabel;
    Label AvgCPMLabel;
    Label TotalCPMValLabel;
    Label TotalCPMLabel;
    Label MaxCPMValLabel;
    Label MaximumCPMLabel;
    Label ElapsedTimeLabel;
    Label EndingTimeLabel;
    Label BeginningTimeLabel;
    Label ElapsedMinValLabel;
    Label ElapsedDayValLabel;
    Label EndDayValLabel;
    Label BeginDayValLabel;
    Label DayLabel;
    Label ElapsedMinutesLabel;
    Label BeginTimeHourValLabel;
    Label HourLabel;
    Label ElapsedTimeHourValLabel;
    Label EndTimeHourValLabel;
    System.Windows.Forms.Timer UpdateDisplayTimer;
    SaveFileDialog SaveFileDialog1;
    Button BlinkLEDOffButton;
    Button BlinkLEDOnButton;
    System.Windows.Forms.Timer LEDBlinkTimer;
    System.Windows.Forms.Timer SingleInstanceTimer;
    Button GraphOptionsButton;
    NotifyIcon notifyIcon1;
    System.Windows.Forms.Timer TwoMinuteGuideTimer;
    System.Windows.Forms.Timer TaskTrayTimer;
    System.Windows.Forms.Timer StartAlertsTimer;
    ToolStripMenuItem troubleshootEmailAlertsToolStripMenuItem;
    ToolStripMenuItem readMeToolStripMenuItem;
    PrintDialog printDialog1;
    PrintDocument ScreenPrintDocument;
    System.Windows.Forms.Timer ShowTipsTimer;
    ToolStripMenuItem showOperatingSystemToolStripMenuItem;
    System.Windows.Forms.Timer MapDataTimer;
    System.Windows.Forms.Timer IPCheckTimer;
    Button MainMapButton;
    ToolStripMenuItem showMainMapToolStripMenuItem1;
    System.Windows.Forms.Timer GetIPFormTimer;
    System.Windows.Forms.Timer CheckChatTimer;
    PictureBox NuclearPictureBox;
    ToolStripMenuItem closeAllRemoteGraphsToolStripMenuItem;
    Button ShowSpreadSheetButton;
    Button ViewReportButton;
    Button GoToWebSiteButton;
    Button AHelpButton;
    ToolTip MainToolTip;
    Button TestAlertSoundButton;
    ToolStripMenuItem openInfoFilesToolStripMenuItem;
    OpenFileDialog OpenFileDialog1;
    Button EMailAlertsButton;
    Label TotalAverageValLabel;
    Label TotalAverageLabel;
    Button ViewGraphsButton;
    ContextMenuStrip AlertContextMenuStrip;
    ToolStripMenuItem testAlertSoundToolStripMenuItem;
    ToolStripMenuItem testRemoteAlertSoundToolStripMenuItem;
    ToolStripMenuItem viewTrendingGraphsToolStripMenuItem;
    Button PrintButton;
    Label EndTimeAMPMValLabel;
    Label BeginTimeAMPMValLabel;
    Label AvgCPM1HrValLabel;
    Label AvgCPM1HrLabel;
    Label AMPMLabel;
    GroupBox SoundsGroupBox;
    CheckBox PlaySoundsCheckBox;
    RadioButton SoundClickRadioButton;
    RadioButton SoundBeepRadioButton;
    Label SetCPMLabel;
    Label SetMultLabel;
    NumericUpDown AlertMultNumericUpDown;
    ToolStripMenuItem configureGraphUploadingToolStripMenuItem;
    PictureBox MapLegendPictureBox;
    ToolStripMenuItem didYouKnowToolStripMenuItem;
    System.Windows.Forms.Timer ShowMainMapTimer;
    System.Windows.Forms.Timer GeneralCheckTimer;
    ToolStripMenuItem troubleshootFTPToolStripMenuItem;
    ToolStripMenuItem graphPRMToolStripMenuItem;
    ToolStripMenuItem readLogDataToolStripMenuItem;
    ToolStripMenuItem showSecondMapToolStripMenuItem;
    ToolStripMenuItem seeSubscriptionLevelToolStripMenuItem;
    Label LesserOfLabel;
    ToolStripMenuItem convertOldGGDataFilesToolStripMenuItem;
    FolderBrowserDialog FolderBrowserDialog1;
    ToolStripMenuItem alertLogToolStripMenuItem;
    System.Windows.Forms.Timer MessagesCheckTimer;
    Panel ActiveGraphPanel;
    Panel ActiveGraphDrawPanel;
    ToolStripMenuItem setGraphOptionsToolStripMenuItem;
    Panel ActiveGraphClosePanel;
    Button DisableSendCPMButton;
    ToolStripMenuItem pauseSendCPMDataToolStripMenuItem;
    ToolStripMenuItem testRSAKeysToolStripMenuItem;
    CheckBox EnableAlertPopupCheckBox;
    CheckBox SeriesAlertLevelCheckBox;
    ToolStripMenuItem registerGeigerGraphToolStripMenuItem;
    Label DemoModeLabel;
    ToolStripMenuItem convertAverageDataToolStripMenuItem;
    ToolStripMenuItem troubleshootDataCablesToolStripMenuItem;
    ToolStripMenuItem compressHexFilesToolStripMenuItem;
    ToolStripMenuItem wiGiSettingsToolStripMenuItem;
    Button UniversalChatButton;
    ToolStripMenuItem liveChatOverTheRadiationNetworkToolStripMenuItem;
    PictureBox GraphPictureBox1;
    PictureBox ActiveGraphPictureBox;
    Button ChatPopupButton;
    System.Windows.Forms.Timer RegistrationTimer;
    ToolStripMenuItem graphWiGiToolStripMenuItem;
    ToolStripMenuItem graphInspectorUSBToolStripMenuItem;
    ToolStripMenuItem historicalGraphToolStripMenuItem;
    ToolStripMenuItem doPhoneRegistrationToolStripMenuItem;
    ToolStripMenuItem configureCOMPortToolStripMenuItem;
    ToolStripMenuItem historicalSpreadsheetToolStripMenuItem;
    ContextMenuStrip SpreadsheetContextMenuStrip;
    ToolStripMenuItem viewCurrentSpreadsheetToolStripMenuItem;
    ToolStripMenuItem viewHistoricalSpreadsheetToolStripMenuItem;
    ToolStripMenuItem getEPACysaNiaDataToolStripMenuItem;
    ToolStripMenuItem ePACysaNiaGraphToolStripMenuItem;
    Label TestVersionLabel;
    ToolStripMenuItem convertToDailyFilesToolStripMenuItem;
    ToolStripMenuItem instalFTDIDriverToolStripMenuItem;
    Button HistoricalGraphButton;
    System.Windows.Forms.Timer GG4ImportTimer;
    ToolStripMenuItem checkForNewVersionsToolStripMenuItem;
    ToolStripMenuItem privacyPolicyToolStripMenuItem;
    ToolStripMenuItem testHTTPToolStripMenuItem;

    /// <summary>
    /// The order of the constructor matters. Controls must exist before they are touched, the data
    /// directory must be known before file names are built from it, and GlobalProps must exist
    /// before its getters set the checkboxes and radio buttons.
    /// </summary>
    public MainForm()
    {
      // Must run first, because almost every later line reads or changes a designer-created
      // control.
      InitializeComponent();

      SetLocaleEnglish();

      // Sets MainDataDirectory, which is later joined with "ProgramDataOnly\\..." to build the
      // servers, options, e-mail and map file paths.
      SetupMainDataDirectory();

      SetOperatingSystemValues();

      GlobalProps = new GlobalProperties(this);

      RaltelioOptions = new TorradexOptions(this);

      // Only used for the hidden test-version label. The label is made invisible right after its
      // text is set.
      double TempVersionNumber;
      TempVersionNumber = 5.20;

      TestVersionLabel.Text = "Test Version " + TempVersionNumber.ToString("N2");
      TestVersionLabel.Visible = false;
      testHTTPToolStripMenuItem.Visible = false;
      convertToDailyFilesToolStripMenuItem.Visible = false;
      ePACysaNiaGraphToolStripMenuItem.Visible = false;
      wiGiSettingsToolStripMenuItem.Visible = false;

      LocalHistData = new LocalHistoryData(this);


      // The three-slot array must exist before ResetServerIPs runs and before GetCurrentServerIP
      // indexes into it.
      ServerIPs = new string[3];
      ResetServerIPs();

      getEPACysaNiaDataToolStripMenuItem.Visible = false;
      ActiveGraphPanel.Visible = false;

      StartRegistrationtime = new ECTime();
      LastCPMListReceived = new ECTime();


      DemoModeLabel.Visible = false;

      GraphPictureBox1.Dock = DockStyle.Fill;


      // Built from the executable's folder, not from MainDataDirectory, so map data sits next to
      // the program.
      MapDataDirectory = Application.StartupPath + "\\MapData";

      // Note: The following features are not implemented in GeigerGraph.

      doPhoneRegistrationToolStripMenuItem.Visible = false;
      graphInspectorUSBToolStripMenuItem.Visible = false;
      compressHexFilesToolStripMenuItem.Visible = false;
      showSecondMapToolStripMenuItem.Visible = false;
      testRSAKeysToolStripMenuItem.Visible = false;

      SeriesAlertLevelCheckBox.Enabled = false;

      convertMapDataFilesToolStripMenuItem.Visible = false;
      convertAverageDataToolStripMenuItem.Visible = false;
      showUnicodeTextToolStripMenuItem.Visible = false;
      showOperatingSystemToolStripMenuItem.Visible = false;
      seeSubscriptionLevelToolStripMenuItem.Visible = false;

      SetTabOrder();

      AvgGraphData = new AverageGraphData(this);

      // Set up with its key here, before any other code can use it through the internal
      // LicenseEncrypt field.
      LicenseEncrypt = new CFBEncrypt();
      String Key1 = "Not very";
      Key1 += " secure.";
      LicenseEncrypt.SetKey(Key1);

      // Only the values 5 and 10 set a title. Any other level keeps the title given by the
      // designer.
      if (SubscriptionLevel == 5)
      {
        this.Text = "GeigerGraph Standard Version";
      }

      if (SubscriptionLevel == 10)
      {
        this.Text = "GeigerGraph for the Radiation Network";
      }

      // Below level 10 the network features are disabled rather than hidden, and the network
      // troubleshoot item is renamed to cover registration only.
      if (SubscriptionLevel < 10)
      {
        liveChatOverTheRadiationNetworkToolStripMenuItem.Enabled = false;
        UniversalChatButton.Enabled = false;
        
        pauseSendCPMDataToolStripMenuItem.Enabled = false;
        DisableSendCPMButton.Enabled = false;
        
        showMainMapToolStripMenuItem1.Enabled = false;
        showSecondMapToolStripMenuItem.Enabled = false;
        closeAllRemoteGraphsToolStripMenuItem.Enabled = false;
        viewTrendingGraphsToolStripMenuItem.Enabled = false;

        troubleshootNetworkToolStripMenuItem.Text = "Troubleshoot Registration";

        MainMapButton.Enabled = false;
        ViewGraphsButton.Enabled = false;

        testRemoteAlertSoundToolStripMenuItem.Enabled = false;
      }

      // Both names come from GetMainDataDirectoryFixed(), so SetupMainDataDirectory must have run
      // first.
      ServersFileName = GetMainDataDirectoryFixed() + "ProgramDataOnly\\RNServers.txt";

      TorradexOptionsFileName = GetMainDataDirectoryFixed() + "ProgramDataOnly\\TorradexOptions.txt";

      NuclearPictureBox.Visible = false;
      MapLegendPictureBox.Visible = false;

      RegRN = new RegisterRN(this);
      // Decides demo mode for the whole session. CheckIsInDemoMode and GetIsInDemoModeNoMessage
      // only read this result later.
      if (RegRN.CopyProtectKeyIsGood()) IsInDemoMode = false;
      else IsInDemoMode = true;

      // Checking one radio button of the pair clears the other, so exactly one sound type is
      // selected from the stored setting.
      if (GlobalProps.GetUseClickNotBeep()) SoundClickRadioButton.Checked = true;
      else SoundBeepRadioButton.Checked = true;

      SeriesAlertLevelCheckBox.Checked = GlobalProps.GetGraphShowAlertLevel();

      PlaySoundsCheckBox.Checked = GlobalProps.GetPlayBeepSounds();

      // The sound-type choice only makes sense while sounds are on, so both radio buttons follow
      // the checkbox's state.
      if (PlaySoundsCheckBox.Checked == true)
      {
        SoundClickRadioButton.Enabled = true;
        SoundBeepRadioButton.Enabled = true;
      }
      else
      {
        SoundClickRadioButton.Enabled = false;
        SoundBeepRadioButton.Enabled = false;
      }

      // Both LED buttons sit at the same spot. Only the "off" button is shown at start, so the
      // blink timer can switch between them in place.
      BlinkLEDOffButton.Visible = true;
      BlinkLEDOnButton.Visible = false;
      BlinkLEDOffButton.Location = BlinkLEDOnButton.Location;

      Stations = new AllStations(this);


      RNGraph = new CysaNiaGraph(this);
      ActvGraph = new ActiveGraph(this);

      LastFTPSendTime = new ECTime();
      LastFTPAvgGraphSendTime = new ECTime();
      AlertsUseTime = new ECTime();
      RemoteAlertsUseTime = new ECTime();
      KeepDelayedAlertTime = new ECTime();

      DetectorFailUseTime = new ECTime();
      BadConnectionUseTime = new ECTime();

      EmailAlertSentTime = new ECTime();


      // Set to now, so any interval measured from the last chat or message check counts from
      // startup and not from an unset time.
      LastChatSent = new ECTime();
      LastChatSent.SetToNow();

      MessageCheckTime = new ECTime();
      MessageCheckTime.SetToNow();


      HideAllChatPopupButtons();

      GCounterForm = new GeigerCounterForm(this);
      // GCounterForm is created just before SetupGraph and the first UpdateCPMDisplay(true), so
      // any counter state they read already exists.
      SetupGraph();

      SetupToolTips();
      UpdateCPMDisplay(true);
      MapData = new WorldMapData(this);

      MailData = new EMailData(this, MainDataDirectory + "ProgramDataOnly\\EMailRecords.txt");

      // MailData is created before this call, but its file is only read later, in the
      // single-instance branch.
      SetupAlertNumericUpDown();

      // Map records and the saved station list are only loaded at level 10 or above. At lower
      // levels MapRecs stays null, so code that uses it must check for that.
      if (SubscriptionLevel >= 10)
      {
        MapRecs = new MapRecords(this, MainDataDirectory + "ProgramDataOnly\\MapConfig.txt", MapData);

        Stations.ReadFromFile();
      }

      ChatRecords = new ChatLines(this);

      // When another instance holds the mutex, all data loading, device search and timers below
      // are skipped. SingleInstanceTimer, started in CheckSingleInstance, then handles closing
      // this copy.
      if (CheckSingleInstance())
      {
        IsSingleInstance = true;

        // Runs for every level, unlike Stations.ReadFromFile, which only runs at level 10 or
        // above.
        Stations.ReadAllCurrentDataFiles();

        RNMessageForm = new CysaNiaMessageForm(this);

        SSheetForm = new SpreadsheetForm(this);

        MailData.ReadFromTextFile();

        FTPMgrForm = new FTPManagerForm(this);

        FindAndSetUsbHidDevice();

        // Interval values are in milliseconds: the display refreshes every 100 ms and the IP check
        // runs every 2000 ms.
        UpdateDisplayTimer.Interval = 100;
        UpdateDisplayTimer.Start();

        IPCheckTimer.Interval = 2000;
        IPCheckTimer.Start();

        if (SubscriptionLevel >= 10)
        {
          MapData.LoadFromFiles();

          // Messages are checked every 30000 ms (30 s). SetChatTimer gets 19, whose unit is set
          // inside that method.
          MessagesCheckTimer.Interval = 30000;
          MessagesCheckTimer.Start();

          SetChatTimer(19);
        }
      }
    }

    internal LocalHistoryData GetLocalHistoryData()
    {
      return LocalHistData;
    }

    internal string GetMapDataDirectory2()
    {
      return MapDataDirectory;
    }

    /// <summary>
    /// Reads the demo flag without showing anything to the user. Use it where a silent test is
    /// needed.
    /// </summary>
    internal bool GetIsInDemoModeNoMessage()
    {
      return IsInDemoMode;
    }

    /// <summary>
    /// Returns true, after showing an error box, when in demo mode. Callers should stop the
    /// requested action on true and go on only on false.
    /// </summary>
    internal bool CheckIsInDemoMode()
    {
      if (IsInDemoMode)
      {
        string Message = "This activity is disabled in demonstration mode.";

        MessageBox.Show(Message, MessageBoxTitle,
          MessageBoxButtons.OK, MessageBoxIcon.Error);

        return true;
      }
      return false;
    }

    /// <summary>
    /// Static so it can be attached as the application's ThreadException handler, since it uses no
    /// form state.
    /// </summary>
    internal static void UIThreadException(object sender, ThreadExceptionEventArgs t)
    {
      string TempString = t.Exception.Message;

      // A socket error only shows a message and returns, so the program keeps running.
      if (t.Exception is SocketException)
      {
        MessageBox.Show("Error: There was a socket exception caught by UIThreadException.\r\n"
          + TempString, "Program Error",
          MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }


      // Any other exception is reported with its message, and the finally block makes sure the
      // application exits even if showing the message box throws.
      try
      {
        string Message;

        Message = "There was an unexpected error in the GeigerGraph program:" +
          "\r\n\r\n" +
          "Please report this error message to Technical Support and report exactly " +
          "what events happened immediately before this error. We need to know exactly which " +
          "button was pressed, which window was open, et cetera, in order to reproduce (exactly) " +
          "the problem for evaluation.\r\n\r\nThe program will close now." +
          "\r\n\r\n" + TempString;

        MessageBox.Show(Message, "Program Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

      }
      finally
      {
        Application.Exit();
      }
    }

    internal int GetSubscriptionLevel()
    {
      return SubscriptionLevel;
    }

    void SetOperatingSystemValues()
    {
      OperatingSystemMajor = Environment.OSVersion.Version.Major;
      OperatingSystemMinor = Environment.OSVersion.Version.Minor;
    }

    internal int GetOperatingSystemMajor()
    {
      return OperatingSystemMajor;
    }

    internal int GetOperatingSystemMinor()
    {
      return OperatingSystemMinor;
    }

    /// <summary>
    /// Builds the display version. For example, VersionNumber 520 is divided by 100 to give 5.2,
    /// and "N2" formats it with two decimals as 5.20, followed by two spaces, "Version date: " and
    /// VersionDate.
    /// </summary>
    internal string GetVersionString()
    {
      double TempVersionNumber;

      TempVersionNumber = VersionNumber;
      TempVersionNumber /= 100;
      return (TempVersionNumber.ToString("N2") +
        "  Version date: " +
        VersionDate);
    }


    internal int GetMainScreenWidth()
    {
      return MainScreenWidth;
    }

    internal int GetMainScreenHeight()
    {
      return MainScreenHeight;
    }

    internal void SetTempEnableSend(bool SetTo)
    {
      TempEnableSend = SetTo;
    }

    internal bool GetTempEnableSend()
    {
      return TempEnableSend;
    }

    /// <summary>
    /// Uses the GPS reader form only while it exists and is not disposed. Otherwise the fixed
    /// latitude from GlobalProps is returned.
    /// </summary>
    internal double GetLatitude()
    {
      if (GPSReadForm == null)
        return GlobalProps.GetLatitudeFixed();

      if (GPSReadForm.IsDisposed) return GlobalProps.GetLatitudeFixed();

      double TempLat = GPSReadForm.GetLatitude();

      // Latitudes cannot go above 90, so a larger value from the reader is not used. The fixed
      // latitude is returned instead.
      if (TempLat > 90) return GlobalProps.GetLatitudeFixed();

      return TempLat;
    }

    /// <summary>
    /// Works like GetLatitude, falling back to the fixed longitude from GlobalProps.
    /// </summary>
    internal double GetLongitude()
    {
      double TempLon;

      if (GPSReadForm == null) return GlobalProps.GetLongitudeFixed();

      if (GPSReadForm.IsDisposed) return GlobalProps.GetLongitudeFixed();

      TempLon = GPSReadForm.GetLongitude();

      // Only readings above 200 are rejected, so any value from -180 to 180 is passed through.
      if (TempLon > 200) return GlobalProps.GetLongitudeFixed();

      return TempLon;
    }

    /// <summary>
    /// Works like GetLatitude, but only a very low reading causes the fallback to the fixed
    /// altitude.
    /// </summary>
    internal double GetAltitude()
    {
      double TempAlt;

      if (GPSReadForm == null) return GlobalProps.GetAltitudeFixed();

      if (GPSReadForm.IsDisposed) return GlobalProps.GetAltitudeFixed();

      TempAlt = GPSReadForm.GetAltitude();

      // A reading below -10000 is not used. The fixed altitude is returned instead.
      if (TempAlt < -10000) return GlobalProps.GetAltitudeFixed();

      return TempAlt;
    }


    /// <summary>
    /// Unlike the position getters, there is no stored fallback: -1 is returned when no live GPS
    /// reader form exists.
    /// </summary>
    internal double GetGroundSpeed()
    {
      if (GPSReadForm == null) return -1;

      if (GPSReadForm.IsDisposed) return -1;

      return GPSReadForm.GetGroundSpeed();
    }

    internal string GetCurrentServerIP()
    {
      if (GlobalProps.GetUseLocalLoopBack())
      {
        return "127.0.0.1";
      }

      // Throws IndexOutOfRangeException if CurrentServerIPIndex is outside 0 to 2.
      return ServerIPs[CurrentServerIPIndex];
    }


    void SetupToolTips()
    {
      // Set up the delays for the ToolTip.
      MainToolTip.AutoPopDelay = 5000;

      MainToolTip.InitialDelay = 1000;

      MainToolTip.ReshowDelay = 500;

      MainToolTip.OwnerDraw = false;

      MainToolTip.IsBalloon = true;

      // Gives the image-only buttons, and a few checkboxes and panels, hover text.
      MainToolTip.SetToolTip(this.HistoricalGraphButton, "View Historical Graph");
      MainToolTip.SetToolTip(this.UniversalChatButton, "Universal Chat");
      MainToolTip.SetToolTip(this.DisableSendCPMButton, "Pause Send CPM Data");
      MainToolTip.SetToolTip(this.ActiveGraphClosePanel, "Hide Active Graph");
      
      MainToolTip.SetToolTip(this.PrintButton, "Print Graph Screen");
      MainToolTip.SetToolTip(this.SaveImageButton, "Save Graph Image");
      MainToolTip.SetToolTip(this.EnableAlertPopupCheckBox, "Enable the alert popup screen.");
      MainToolTip.SetToolTip(this.AdvancedAlertButton, "Advanced alert options");
      MainToolTip.SetToolTip(this.PlaySoundsCheckBox, "Play sound when Geiger pulse is received.");
      MainToolTip.SetToolTip(this.SeriesAlertLevelCheckBox, "Show alert level on graph.");
      MainToolTip.SetToolTip(this.GraphOptionsButton, "Select graph options.");
      MainToolTip.SetToolTip(this.MainMapButton, "Open Radiation Map");
      MainToolTip.SetToolTip(this.ViewGraphsButton, "View Trending Graphs");
      MainToolTip.SetToolTip(this.ChatPopupButton, "Chat with other stations.");
      MainToolTip.SetToolTip(this.ShowSpreadSheetButton, "View Spreadsheet");
      MainToolTip.SetToolTip(this.ViewReportButton, "View Report");
      MainToolTip.SetToolTip(this.GoToWebSiteButton, "Go to detectorshop.example");
      MainToolTip.SetToolTip(this.AHelpButton, "Help");
      MainToolTip.SetToolTip(this.TestAlertSoundButton, "Test Alert Sound");
      MainToolTip.SetToolTip(this.EMailAlertsButton, "E-Mail/Text Alerts");

    }


    internal string GetMainDataDirectoryFixed()
    {
      return MainDataDirectory;
    }

    /// <summary>
    /// Returns an empty string when the counter form has not been created yet, so callers need no
    /// null check.
    /// </summary>
    internal string GetGeigerModel()
    {
      if (GCounterForm == null)
        return "";

      return GCounterForm.GetGeigerModel();
    }

    internal bool GetShuttingDown()
    {
      return ShuttingDown;
    }

    /// <summary>
    /// Returns true only when this process created and owns the named mutex. Both failure paths
    /// show the same message, start SingleInstanceTimer at 50 ms and return false.
    /// </summary>
    bool CheckSingleInstance()
    {
      bool newProgram = false;

      try
      {
        // The first argument, true, asks for ownership. newProgram comes back false when a mutex
        // with this name already exists, for example one held by another running copy.
        SingleInstanceMutex = new System.Threading.Mutex(true, "GeigerGraph Client Single Instance", out newProgram);
      }
      catch
      {
        // If creating the mutex throws, this is treated the same as finding another instance.
        MessageBox.Show("Another instance of the GeigerGraph program is already running. " +
          "This instance will close.",
          MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);

        SingleInstanceTimer.Interval = 50;
        SingleInstanceTimer.Start();

        return false;
      }


      // The mutex exists but was not newly created, so another process already holds the name.
      if (!newProgram)
      {
        MessageBox.Show("Another instance of the GeigerGraph program is already running. " +
          "This instance will close.",
          MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);

        SingleInstanceTimer.Interval = 50;
        SingleInstanceTimer.Start();

        return false;
      }
      // This instance owns the mutex, and the constructor goes on to load data and start timers.
      return true;
    }

  }
}
