namespace TelvoTor
{
    public partial class MainForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertOldGGDataFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertAverageDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getEPACysaNiaDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertMapDataFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testRSAKeysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.compressHexFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertToDailyFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.identifyMonitoringStationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureGeigerPortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureCOMPortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureAlertsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setGraphOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureGraphUploadingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otherOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wiGiSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spreadsheetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.historicalSpreadsheetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.historicalGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showMainMapToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.showSecondMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alertLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.goToWebSiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewTrendingGraphsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllRemoteGraphsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ePACysaNiaGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.networkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.liveChatOverTheRadiationNetworkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendAlertsByEMailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseSendCPMDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphPRMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphWiGiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readLogDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphInspectorUSBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpNarrativeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.didYouKnowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openInfoFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.troubleshootGeigerCounterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.troubleshootDataCablesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.instalFTDIDriverToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.troubleshootEmailAlertsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.troubleshootFTPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.troubleshootNetworkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.licenseAgreementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.privacyPolicyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerGeigerGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.doPhoneRegistrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForNewVersionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readMeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showUnicodeTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.seeSubscriptionLevelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showOperatingSystemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ButtonPanel = new System.Windows.Forms.Panel();
            this.HistoricalGraphButton = new System.Windows.Forms.Button();
            this.TestVersionLabel = new System.Windows.Forms.Label();
            this.UniversalChatButton = new System.Windows.Forms.Button();
            this.DemoModeLabel = new System.Windows.Forms.Label();
            this.DisableSendCPMButton = new System.Windows.Forms.Button();
            this.PrintButton = new System.Windows.Forms.Button();
            this.ViewGraphsButton = new System.Windows.Forms.Button();
            this.EMailAlertsButton = new System.Windows.Forms.Button();
            this.TestAlertSoundButton = new System.Windows.Forms.Button();
            this.AHelpButton = new System.Windows.Forms.Button();
            this.GoToWebSiteButton = new System.Windows.Forms.Button();
            this.ViewReportButton = new System.Windows.Forms.Button();
            this.ShowSpreadSheetButton = new System.Windows.Forms.Button();
            this.MainMapButton = new System.Windows.Forms.Button();
            this.SaveImageButton = new System.Windows.Forms.Button();
            this.UpperPanel = new System.Windows.Forms.Panel();
            this.SoundsGroupBox = new System.Windows.Forms.GroupBox();
            this.SoundClickRadioButton = new System.Windows.Forms.RadioButton();
            this.SoundBeepRadioButton = new System.Windows.Forms.RadioButton();
            this.PlaySoundsCheckBox = new System.Windows.Forms.CheckBox();
            this.GraphOptionsButton = new System.Windows.Forms.Button();
            this.BlinkLEDOffButton = new System.Windows.Forms.Button();
            this.BlinkLEDOnButton = new System.Windows.Forms.Button();
            this.AlertLevelGroupBox = new System.Windows.Forms.GroupBox();
            this.EnableAlertPopupCheckBox = new System.Windows.Forms.CheckBox();
            this.SeriesAlertLevelCheckBox = new System.Windows.Forms.CheckBox();
            this.LesserOfLabel = new System.Windows.Forms.Label();
            this.AlertMultNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.SetMultLabel = new System.Windows.Forms.Label();
            this.SetCPMLabel = new System.Windows.Forms.Label();
            this.AdvancedAlertButton = new System.Windows.Forms.Button();
            this.AlertNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.TimeGroupBox = new System.Windows.Forms.GroupBox();
            this.AMPMLabel = new System.Windows.Forms.Label();
            this.EndTimeAMPMValLabel = new System.Windows.Forms.Label();
            this.BeginTimeAMPMValLabel = new System.Windows.Forms.Label();
            this.ElapsedTimeHourValLabel = new System.Windows.Forms.Label();
            this.EndTimeHourValLabel = new System.Windows.Forms.Label();
            this.BeginTimeHourValLabel = new System.Windows.Forms.Label();
            this.HourLabel = new System.Windows.Forms.Label();
            this.ElapsedMinValLabel = new System.Windows.Forms.Label();
            this.ElapsedDayValLabel = new System.Windows.Forms.Label();
            this.EndDayValLabel = new System.Windows.Forms.Label();
            this.BeginDayValLabel = new System.Windows.Forms.Label();
            this.DayLabel = new System.Windows.Forms.Label();
            this.ElapsedMinutesLabel = new System.Windows.Forms.Label();
            this.ElapsedTimeLabel = new System.Windows.Forms.Label();
            this.EndingTimeLabel = new System.Windows.Forms.Label();
            this.BeginningTimeLabel = new System.Windows.Forms.Label();
            this.CountsGroupBox = new System.Windows.Forms.GroupBox();
            this.AvgCPM1HrValLabel = new System.Windows.Forms.Label();
            this.AvgCPM1HrLabel = new System.Windows.Forms.Label();
            this.TotalAverageValLabel = new System.Windows.Forms.Label();
            this.TotalAverageLabel = new System.Windows.Forms.Label();
            this.TotalCPMValLabel = new System.Windows.Forms.Label();
            this.TotalCPMLabel = new System.Windows.Forms.Label();
            this.MaxCPMValLabel = new System.Windows.Forms.Label();
            this.MaximumCPMLabel = new System.Windows.Forms.Label();
            this.MinCPMValLabel = new System.Windows.Forms.Label();
            this.MinimumCPMLabel = new System.Windows.Forms.Label();
            this.AvgCPMValLabel = new System.Windows.Forms.Label();
            this.AvgCPMLabel = new System.Windows.Forms.Label();
            this.LastCPMLabel = new System.Windows.Forms.Label();
            this.LastCPMValLabel = new System.Windows.Forms.Label();
            this.CurrentCPMValLabel = new System.Windows.Forms.Label();
            this.CurrentCPMLabel = new System.Windows.Forms.Label();
            this.GraphPanel = new System.Windows.Forms.Panel();
            this.ChatPopupButton = new System.Windows.Forms.Button();
            this.ActiveGraphPanel = new System.Windows.Forms.Panel();
            this.ActiveGraphDrawPanel = new System.Windows.Forms.Panel();
            this.ActiveGraphClosePanel = new System.Windows.Forms.Panel();
            this.ActiveGraphPictureBox = new System.Windows.Forms.PictureBox();
            this.MapLegendPictureBox = new System.Windows.Forms.PictureBox();
            this.NuclearPictureBox = new System.Windows.Forms.PictureBox();
            this.GraphPictureBox1 = new System.Windows.Forms.PictureBox();
            this.UpdateDisplayTimer = new System.Windows.Forms.Timer(this.components);
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.LEDBlinkTimer = new System.Windows.Forms.Timer(this.components);
            this.SingleInstanceTimer = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.TwoMinuteGuideTimer = new System.Windows.Forms.Timer(this.components);
            this.TaskTrayTimer = new System.Windows.Forms.Timer(this.components);
            this.StartAlertsTimer = new System.Windows.Forms.Timer(this.components);
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.ScreenPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.ShowTipsTimer = new System.Windows.Forms.Timer(this.components);
            this.MapDataTimer = new System.Windows.Forms.Timer(this.components);
            this.IPCheckTimer = new System.Windows.Forms.Timer(this.components);
            this.GetIPFormTimer = new System.Windows.Forms.Timer(this.components);
            this.CheckChatTimer = new System.Windows.Forms.Timer(this.components);
            this.MainToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.AlertContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.testAlertSoundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testRemoteAlertSoundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ShowMainMapTimer = new System.Windows.Forms.Timer(this.components);
            this.GeneralCheckTimer = new System.Windows.Forms.Timer(this.components);
            this.FolderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.MessagesCheckTimer = new System.Windows.Forms.Timer(this.components);
            this.RegistrationTimer = new System.Windows.Forms.Timer(this.components);
            this.SpreadsheetContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viewCurrentSpreadsheetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewHistoricalSpreadsheetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GG4ImportTimer = new System.Windows.Forms.Timer(this.components);
            this.testHTTPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.UpperPanel.SuspendLayout();
            this.SoundsGroupBox.SuspendLayout();
            this.AlertLevelGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AlertMultNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertNumericUpDown)).BeginInit();
            this.TimeGroupBox.SuspendLayout();
            this.CountsGroupBox.SuspendLayout();
            this.GraphPanel.SuspendLayout();
            this.ActiveGraphPanel.SuspendLayout();
            this.ActiveGraphDrawPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ActiveGraphPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MapLegendPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NuclearPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GraphPictureBox1)).BeginInit();
            this.AlertContextMenuStrip.SuspendLayout();
            this.SpreadsheetContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.userSetupToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.networkToolStripMenuItem,
            this.graphPRMToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(962, 28);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearDataToolStripMenuItem,
            this.saveGraphToolStripMenuItem,
            this.saveScreenToolStripMenuItem,
            this.printGraphToolStripMenuItem,
            this.printScreenToolStripMenuItem,
            this.convertOldGGDataFilesToolStripMenuItem,
            this.convertAverageDataToolStripMenuItem,
            this.exitToolStripMenuItem,
            this.getEPACysaNiaDataToolStripMenuItem,
            this.convertMapDataFilesToolStripMenuItem,
            this.testRSAKeysToolStripMenuItem,
            this.compressHexFilesToolStripMenuItem,
            this.convertToDailyFilesToolStripMenuItem,
            this.testHTTPToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(44, 24);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // clearDataToolStripMenuItem
            // 
            this.clearDataToolStripMenuItem.Name = "clearDataToolStripMenuItem";
            this.clearDataToolStripMenuItem.Size = new System.Drawing.Size(289, 24);
            this.clearDataToolStripMenuItem.Text = "&Clear Data";
            this.clearDataToolStripMenuItem.Click += new System.EventHandler(this.clearDataToolStripMenuItem_Click);
            // 
            // saveGraphToolStripMenuItem
            // 
            this.saveGraphToolStripMenuItem.Name = "saveGraphToolStripMenuItem";
            this.saveGraphToolStripMenuItem.Size = new System.Drawing.Size(289, 24);
            this.saveGraphToolStripMenuItem.Text = "Save &Graph";
            this.saveGraphToolStripMenuItem.Click += new System.EventHandler(this.saveGraphToolStripMenuItem_Click);
            // 
            // saveScreenToolStripMenuItem
            // 
            this.saveScreenToolStripMenuItem.Name = "saveScreenToolStripMenuItem";
            this.saveScreenToolStripMenuItem.Size = new System.Drawing.Size(289, 24);
            this.saveScreenToolStripMenuItem.Text = "Save Scree&n";
            this.saveScreenToolStripMenuItem.Click += new System.EventHandler(this.saveScreenToolStripMenuItem_Click);
            // 
            // printGraphToolStripMenuItem
            // 
            this.printGraphToolStripMenuItem.Name = "printGraphToolStripMenuItem";
            this.printGraphToolStripMenuItem.Size = new System.Drawing.Size(289, 24);
            this.printGraphToolStripMenuItem.Text = "&Print Graph";
            this.printGraphToolStripMenuItem.Click += new System.EventHandler(this.printGraphToolStripMenuItem_Click);
            // 
            // printScreenToolStripMenuItem
            // 
            this.printScreenToolStripMenuItem.Name = "printScreenToolStripMenuItem";
            this.printScreenToolStripMenuItem.Size = new System.Drawing.Size(289, 24);
            this.printScreenToolStripMenuItem.Text = "Prin&t Screen";
            this.printScreenToolStripMenuItem.Click += new System.EventHandler(this.printScreenToolStripMenuItem_Click);
            // 
            // convertOldGGDataFilesToolStripMenuItem
            // 
            this.convertOldGGDataFilesToolStripMenuItem.Name = "convertOldGGDataFilesToolStripMenuItem";
            this.convertOldGGDataFilesToolStripMenuItem.Size = new System.Drawing.Size(289, 24);
            this.convertOldGGDataFilesToolStripMenuItem.Text = "&Import Old GG4 Data";
            this.convertOldGGDataFilesToolStripMenuItem.Click += new System.EventHandler(this.convertOldGGDataFilesToolStripMenuItem_Click);
            // 
            // convertAverageDataToolStripMenuItem
            // 
            this.convertAverageDataToolStripMenuItem.Name = "convertAverageDataToolStripMenuItem";
            this.convertAverageDataToolStripMenuItem.Size = new System.Drawing.Size(289, 24);
            this.convertAverageDataToolStripMenuItem.Text = "Import Old GG5 Average Data";
            this.convertAverageDataToolStripMenuItem.Click += new System.EventHandler(this.convertAverageDataToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(289, 24);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // getEPACysaNiaDataToolStripMenuItem
            // 
            this.getEPACysaNiaDataToolStripMenuItem.Name = "getEPACysaNiaDataToolStripMenuItem";
            this.getEPACysaNiaDataToolStripMenuItem.Size = new System.Drawing.Size(289, 24);
            this.getEPACysaNiaDataToolStripMenuItem.Text = "Get EPA CysaNia Data";
            this.getEPACysaNiaDataToolStripMenuItem.Click += new System.EventHandler(this.getEPACysaNiaDataToolStripMenuItem_Click);
            // 
            // convertMapDataFilesToolStripMenuItem
            // 
            this.convertMapDataFilesToolStripMenuItem.Name = "convertMapDataFilesToolStripMenuItem";
            this.convertMapDataFilesToolStripMenuItem.Size = new System.Drawing.Size(289, 24);
            this.convertMapDataFilesToolStripMenuItem.Text = "Convert Map Data Files";
            this.convertMapDataFilesToolStripMenuItem.Click += new System.EventHandler(this.convertMapDataFilesToolStripMenuItem_Click);
            // 
            // testRSAKeysToolStripMenuItem
            // 
            this.testRSAKeysToolStripMenuItem.Name = "testRSAKeysToolStripMenuItem";
            this.testRSAKeysToolStripMenuItem.Size = new System.Drawing.Size(289, 24);
            this.testRSAKeysToolStripMenuItem.Text = "Test RSA Keys";
            this.testRSAKeysToolStripMenuItem.Click += new System.EventHandler(this.testRSAKeysToolStripMenuItem_Click);
            // 
            // compressHexFilesToolStripMenuItem
            // 
            this.compressHexFilesToolStripMenuItem.Name = "compressHexFilesToolStripMenuItem";
            this.compressHexFilesToolStripMenuItem.Size = new System.Drawing.Size(289, 24);
            this.compressHexFilesToolStripMenuItem.Text = "Compress Hex Files";
            this.compressHexFilesToolStripMenuItem.Click += new System.EventHandler(this.compressHexFilesToolStripMenuItem_Click);
            // 
            // convertToDailyFilesToolStripMenuItem
            // 
            this.convertToDailyFilesToolStripMenuItem.Name = "convertToDailyFilesToolStripMenuItem";
            this.convertToDailyFilesToolStripMenuItem.Size = new System.Drawing.Size(289, 24);
            this.convertToDailyFilesToolStripMenuItem.Text = "Convert To Daily Files for Server";
            this.convertToDailyFilesToolStripMenuItem.Click += new System.EventHandler(this.convertToDailyFilesToolStripMenuItem_Click);
            // 
            // userSetupToolStripMenuItem
            // 
            this.userSetupToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.identifyMonitoringStationToolStripMenuItem,
            this.configureGeigerPortToolStripMenuItem,
            this.configureCOMPortToolStripMenuItem,
            this.configureAlertsToolStripMenuItem,
            this.setGraphOptionsToolStripMenuItem,
            this.configureGraphUploadingToolStripMenuItem,
            this.otherOptionsToolStripMenuItem,
            this.wiGiSettingsToolStripMenuItem});
            this.userSetupToolStripMenuItem.Name = "userSetupToolStripMenuItem";
            this.userSetupToolStripMenuItem.Size = new System.Drawing.Size(92, 24);
            this.userSetupToolStripMenuItem.Text = "&User Setup";
            // 
            // identifyMonitoringStationToolStripMenuItem
            // 
            this.identifyMonitoringStationToolStripMenuItem.Name = "identifyMonitoringStationToolStripMenuItem";
            this.identifyMonitoringStationToolStripMenuItem.Size = new System.Drawing.Size(273, 24);
            this.identifyMonitoringStationToolStripMenuItem.Text = "&Identify Monitoring Station";
            this.identifyMonitoringStationToolStripMenuItem.Click += new System.EventHandler(this.identifyMonitoringStationToolStripMenuItem_Click);
            // 
            // configureGeigerPortToolStripMenuItem
            // 
            this.configureGeigerPortToolStripMenuItem.Name = "configureGeigerPortToolStripMenuItem";
            this.configureGeigerPortToolStripMenuItem.Size = new System.Drawing.Size(273, 24);
            this.configureGeigerPortToolStripMenuItem.Text = "Select/Browse Geiger &Models";
            this.configureGeigerPortToolStripMenuItem.Click += new System.EventHandler(this.configureGeigerPortToolStripMenuItem_Click);
            // 
            // configureCOMPortToolStripMenuItem
            // 
            this.configureCOMPortToolStripMenuItem.Name = "configureCOMPortToolStripMenuItem";
            this.configureCOMPortToolStripMenuItem.Size = new System.Drawing.Size(273, 24);
            this.configureCOMPortToolStripMenuItem.Text = "Configure COM &Port";
            this.configureCOMPortToolStripMenuItem.Click += new System.EventHandler(this.configureCOMPortToolStripMenuItem_Click);
            // 
            // configureAlertsToolStripMenuItem
            // 
            this.configureAlertsToolStripMenuItem.Name = "configureAlertsToolStripMenuItem";
            this.configureAlertsToolStripMenuItem.Size = new System.Drawing.Size(273, 24);
            this.configureAlertsToolStripMenuItem.Text = "Configure &Alerts";
            this.configureAlertsToolStripMenuItem.Click += new System.EventHandler(this.configureAlertsToolStripMenuItem_Click);
            // 
            // setGraphOptionsToolStripMenuItem
            // 
            this.setGraphOptionsToolStripMenuItem.Name = "setGraphOptionsToolStripMenuItem";
            this.setGraphOptionsToolStripMenuItem.Size = new System.Drawing.Size(273, 24);
            this.setGraphOptionsToolStripMenuItem.Text = "Set &Graph Options";
            this.setGraphOptionsToolStripMenuItem.Click += new System.EventHandler(this.graphOptionsToolStripMenuItem_Click);
            // 
            // configureGraphUploadingToolStripMenuItem
            // 
            this.configureGraphUploadingToolStripMenuItem.Name = "configureGraphUploadingToolStripMenuItem";
            this.configureGraphUploadingToolStripMenuItem.Size = new System.Drawing.Size(273, 24);
            this.configureGraphUploadingToolStripMenuItem.Text = "&Upload Graph";
            this.configureGraphUploadingToolStripMenuItem.Click += new System.EventHandler(this.configureGraphUploadingToolStripMenuItem_Click);
            // 
            // otherOptionsToolStripMenuItem
            // 
            this.otherOptionsToolStripMenuItem.Name = "otherOptionsToolStripMenuItem";
            this.otherOptionsToolStripMenuItem.Size = new System.Drawing.Size(273, 24);
            this.otherOptionsToolStripMenuItem.Text = "Other &Options";
            this.otherOptionsToolStripMenuItem.Click += new System.EventHandler(this.otherOptionsToolStripMenuItem_Click);
            // 
            // wiGiSettingsToolStripMenuItem
            // 
            this.wiGiSettingsToolStripMenuItem.Name = "wiGiSettingsToolStripMenuItem";
            this.wiGiSettingsToolStripMenuItem.Size = new System.Drawing.Size(273, 24);
            this.wiGiSettingsToolStripMenuItem.Text = "&Wi-Gi Settings";
            this.wiGiSettingsToolStripMenuItem.Click += new System.EventHandler(this.wiGiSettingsToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.spreadsheetToolStripMenuItem,
            this.historicalSpreadsheetToolStripMenuItem,
            this.historicalGraphToolStripMenuItem,
            this.reportToolStripMenuItem,
            this.showMainMapToolStripMenuItem1,
            this.showSecondMapToolStripMenuItem,
            this.alertLogToolStripMenuItem,
            this.goToWebSiteToolStripMenuItem,
            this.viewTrendingGraphsToolStripMenuItem,
            this.closeAllRemoteGraphsToolStripMenuItem,
            this.ePACysaNiaGraphToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(53, 24);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // spreadsheetToolStripMenuItem
            // 
            this.spreadsheetToolStripMenuItem.Name = "spreadsheetToolStripMenuItem";
            this.spreadsheetToolStripMenuItem.Size = new System.Drawing.Size(242, 24);
            this.spreadsheetToolStripMenuItem.Text = "Current &Spreadsheet";
            this.spreadsheetToolStripMenuItem.Click += new System.EventHandler(this.spreadsheetToolStripMenuItem_Click);
            // 
            // historicalSpreadsheetToolStripMenuItem
            // 
            this.historicalSpreadsheetToolStripMenuItem.Name = "historicalSpreadsheetToolStripMenuItem";
            this.historicalSpreadsheetToolStripMenuItem.Size = new System.Drawing.Size(242, 24);
            this.historicalSpreadsheetToolStripMenuItem.Text = "H&istorical Spreadsheet";
            this.historicalSpreadsheetToolStripMenuItem.Click += new System.EventHandler(this.historicalSpreadsheetToolStripMenuItem_Click);
            // 
            // historicalGraphToolStripMenuItem
            // 
            this.historicalGraphToolStripMenuItem.Name = "historicalGraphToolStripMenuItem";
            this.historicalGraphToolStripMenuItem.Size = new System.Drawing.Size(242, 24);
            this.historicalGraphToolStripMenuItem.Text = "&Historical Graph";
            this.historicalGraphToolStripMenuItem.Click += new System.EventHandler(this.historicalGraphToolStripMenuItem_Click);
            // 
            // reportToolStripMenuItem
            // 
            this.reportToolStripMenuItem.Name = "reportToolStripMenuItem";
            this.reportToolStripMenuItem.Size = new System.Drawing.Size(242, 24);
            this.reportToolStripMenuItem.Text = "&Report";
            this.reportToolStripMenuItem.Click += new System.EventHandler(this.reportToolStripMenuItem_Click);
            // 
            // showMainMapToolStripMenuItem1
            // 
            this.showMainMapToolStripMenuItem1.Name = "showMainMapToolStripMenuItem1";
            this.showMainMapToolStripMenuItem1.Size = new System.Drawing.Size(242, 24);
            this.showMainMapToolStripMenuItem1.Text = "Radiation &Map";
            this.showMainMapToolStripMenuItem1.Click += new System.EventHandler(this.showMainMapToolStripMenuItem1_Click);
            // 
            // showSecondMapToolStripMenuItem
            // 
            this.showSecondMapToolStripMenuItem.Name = "showSecondMapToolStripMenuItem";
            this.showSecondMapToolStripMenuItem.Size = new System.Drawing.Size(242, 24);
            this.showSecondMapToolStripMenuItem.Text = "Show Second Map";
            this.showSecondMapToolStripMenuItem.Click += new System.EventHandler(this.showSecondMapToolStripMenuItem_Click);
            // 
            // alertLogToolStripMenuItem
            // 
            this.alertLogToolStripMenuItem.Name = "alertLogToolStripMenuItem";
            this.alertLogToolStripMenuItem.Size = new System.Drawing.Size(242, 24);
            this.alertLogToolStripMenuItem.Text = "&Alert Log";
            this.alertLogToolStripMenuItem.Click += new System.EventHandler(this.alertLogToolStripMenuItem_Click);
            // 
            // goToWebSiteToolStripMenuItem
            // 
            this.goToWebSiteToolStripMenuItem.Name = "goToWebSiteToolStripMenuItem";
            this.goToWebSiteToolStripMenuItem.Size = new System.Drawing.Size(242, 24);
            this.goToWebSiteToolStripMenuItem.Text = "Go to &Web Site";
            this.goToWebSiteToolStripMenuItem.Click += new System.EventHandler(this.goToWebSiteToolStripMenuItem_Click);
            // 
            // viewTrendingGraphsToolStripMenuItem
            // 
            this.viewTrendingGraphsToolStripMenuItem.Name = "viewTrendingGraphsToolStripMenuItem";
            this.viewTrendingGraphsToolStripMenuItem.Size = new System.Drawing.Size(242, 24);
            this.viewTrendingGraphsToolStripMenuItem.Text = "View &Trending Graphs";
            this.viewTrendingGraphsToolStripMenuItem.Click += new System.EventHandler(this.viewTrendingGraphsToolStripMenuItem_Click);
            // 
            // closeAllRemoteGraphsToolStripMenuItem
            // 
            this.closeAllRemoteGraphsToolStripMenuItem.Name = "closeAllRemoteGraphsToolStripMenuItem";
            this.closeAllRemoteGraphsToolStripMenuItem.Size = new System.Drawing.Size(242, 24);
            this.closeAllRemoteGraphsToolStripMenuItem.Text = "&Close All Remote Graphs";
            this.closeAllRemoteGraphsToolStripMenuItem.Click += new System.EventHandler(this.closeAllRemoteGraphsToolStripMenuItem_Click);
            // 
            // ePACysaNiaGraphToolStripMenuItem
            // 
            this.ePACysaNiaGraphToolStripMenuItem.Name = "ePACysaNiaGraphToolStripMenuItem";
            this.ePACysaNiaGraphToolStripMenuItem.Size = new System.Drawing.Size(242, 24);
            this.ePACysaNiaGraphToolStripMenuItem.Text = "EPA CysaNia Graph";
            this.ePACysaNiaGraphToolStripMenuItem.Click += new System.EventHandler(this.ePACysaNiaGraphToolStripMenuItem_Click);
            // 
            // networkToolStripMenuItem
            // 
            this.networkToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.liveChatOverTheRadiationNetworkToolStripMenuItem,
            this.sendAlertsByEMailToolStripMenuItem,
            this.pauseSendCPMDataToolStripMenuItem});
            this.networkToolStripMenuItem.Name = "networkToolStripMenuItem";
            this.networkToolStripMenuItem.Size = new System.Drawing.Size(77, 24);
            this.networkToolStripMenuItem.Text = "&Network";
            // 
            // liveChatOverTheRadiationNetworkToolStripMenuItem
            // 
            this.liveChatOverTheRadiationNetworkToolStripMenuItem.Name = "liveChatOverTheRadiationNetworkToolStripMenuItem";
            this.liveChatOverTheRadiationNetworkToolStripMenuItem.Size = new System.Drawing.Size(324, 24);
            this.liveChatOverTheRadiationNetworkToolStripMenuItem.Text = "Live &Chat over the Radiation Network";
            this.liveChatOverTheRadiationNetworkToolStripMenuItem.Click += new System.EventHandler(this.liveChatOverTheRadiationNetworkToolStripMenuItem_Click);
            // 
            // sendAlertsByEMailToolStripMenuItem
            // 
            this.sendAlertsByEMailToolStripMenuItem.Name = "sendAlertsByEMailToolStripMenuItem";
            this.sendAlertsByEMailToolStripMenuItem.Size = new System.Drawing.Size(324, 24);
            this.sendAlertsByEMailToolStripMenuItem.Text = "Send Alerts by &E-mail/Text";
            this.sendAlertsByEMailToolStripMenuItem.Click += new System.EventHandler(this.sendAlertsByEMailToolStripMenuItem_Click);
            // 
            // pauseSendCPMDataToolStripMenuItem
            // 
            this.pauseSendCPMDataToolStripMenuItem.Name = "pauseSendCPMDataToolStripMenuItem";
            this.pauseSendCPMDataToolStripMenuItem.Size = new System.Drawing.Size(324, 24);
            this.pauseSendCPMDataToolStripMenuItem.Text = "Pause &Send CPM Data";
            this.pauseSendCPMDataToolStripMenuItem.Click += new System.EventHandler(this.pauseSendCPMDataToolStripMenuItem_Click);
            // 
            // graphPRMToolStripMenuItem
            // 
            this.graphPRMToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.graphWiGiToolStripMenuItem,
            this.readLogDataToolStripMenuItem,
            this.graphInspectorUSBToolStripMenuItem});
            this.graphPRMToolStripMenuItem.Name = "graphPRMToolStripMenuItem";
            this.graphPRMToolStripMenuItem.Size = new System.Drawing.Size(99, 24);
            this.graphPRMToolStripMenuItem.Text = "Upload &Log";
            // 
            // graphWiGiToolStripMenuItem
            // 
            this.graphWiGiToolStripMenuItem.Name = "graphWiGiToolStripMenuItem";
            this.graphWiGiToolStripMenuItem.Size = new System.Drawing.Size(214, 24);
            this.graphWiGiToolStripMenuItem.Text = "Graph &Wi-Gi";
            this.graphWiGiToolStripMenuItem.Click += new System.EventHandler(this.graphWiGiToolStripMenuItem_Click);
            // 
            // readLogDataToolStripMenuItem
            // 
            this.readLogDataToolStripMenuItem.Name = "readLogDataToolStripMenuItem";
            this.readLogDataToolStripMenuItem.Size = new System.Drawing.Size(214, 24);
            this.readLogDataToolStripMenuItem.Text = "Graph &PRM";
            this.readLogDataToolStripMenuItem.Click += new System.EventHandler(this.readLogDataToolStripMenuItem_Click);
            // 
            // graphInspectorUSBToolStripMenuItem
            // 
            this.graphInspectorUSBToolStripMenuItem.Name = "graphInspectorUSBToolStripMenuItem";
            this.graphInspectorUSBToolStripMenuItem.Size = new System.Drawing.Size(214, 24);
            this.graphInspectorUSBToolStripMenuItem.Text = "Graph &Inspector USB";
            this.graphInspectorUSBToolStripMenuItem.Click += new System.EventHandler(this.graphInspectorUSBToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpNarrativeToolStripMenuItem,
            this.didYouKnowToolStripMenuItem,
            this.openInfoFilesToolStripMenuItem,
            this.troubleshootGeigerCounterToolStripMenuItem,
            this.troubleshootDataCablesToolStripMenuItem,
            this.instalFTDIDriverToolStripMenuItem,
            this.troubleshootEmailAlertsToolStripMenuItem,
            this.troubleshootFTPToolStripMenuItem,
            this.troubleshootNetworkToolStripMenuItem,
            this.licenseAgreementToolStripMenuItem,
            this.privacyPolicyToolStripMenuItem,
            this.registerGeigerGraphToolStripMenuItem,
            this.doPhoneRegistrationToolStripMenuItem,
            this.checkForNewVersionsToolStripMenuItem,
            this.readMeToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.showUnicodeTextToolStripMenuItem,
            this.seeSubscriptionLevelToolStripMenuItem,
            this.showOperatingSystemToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(53, 24);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // helpNarrativeToolStripMenuItem
            // 
            this.helpNarrativeToolStripMenuItem.Name = "helpNarrativeToolStripMenuItem";
            this.helpNarrativeToolStripMenuItem.Size = new System.Drawing.Size(296, 24);
            this.helpNarrativeToolStripMenuItem.Text = "Help &Narrative";
            this.helpNarrativeToolStripMenuItem.Click += new System.EventHandler(this.helpNarrativeToolStripMenuItem_Click);
            // 
            // didYouKnowToolStripMenuItem
            // 
            this.didYouKnowToolStripMenuItem.Name = "didYouKnowToolStripMenuItem";
            this.didYouKnowToolStripMenuItem.Size = new System.Drawing.Size(296, 24);
            this.didYouKnowToolStripMenuItem.Text = "Did You &Know";
            this.didYouKnowToolStripMenuItem.Click += new System.EventHandler(this.didYouKnowToolStripMenuItem_Click);
            // 
            // openInfoFilesToolStripMenuItem
            // 
            this.openInfoFilesToolStripMenuItem.Name = "openInfoFilesToolStripMenuItem";
            this.openInfoFilesToolStripMenuItem.Size = new System.Drawing.Size(296, 24);
            this.openInfoFilesToolStripMenuItem.Text = "&Open MyData Folder";
            this.openInfoFilesToolStripMenuItem.Click += new System.EventHandler(this.openInfoFilesToolStripMenuItem_Click);
            // 
            // troubleshootGeigerCounterToolStripMenuItem
            // 
            this.troubleshootGeigerCounterToolStripMenuItem.Name = "troubleshootGeigerCounterToolStripMenuItem";
            this.troubleshootGeigerCounterToolStripMenuItem.Size = new System.Drawing.Size(296, 24);
            this.troubleshootGeigerCounterToolStripMenuItem.Text = "Troubleshoot &Geiger Counter";
            this.troubleshootGeigerCounterToolStripMenuItem.Click += new System.EventHandler(this.troubleshootGeigerCounterToolStripMenuItem_Click_1);
            // 
            // troubleshootDataCablesToolStripMenuItem
            // 
            this.troubleshootDataCablesToolStripMenuItem.Name = "troubleshootDataCablesToolStripMenuItem";
            this.troubleshootDataCablesToolStripMenuItem.Size = new System.Drawing.Size(296, 24);
            this.troubleshootDataCablesToolStripMenuItem.Text = "Troubleshoot Data &Cables";
            this.troubleshootDataCablesToolStripMenuItem.Click += new System.EventHandler(this.troubleshootDataCablesToolStripMenuItem_Click);
            // 
            // instalFTDIDriverToolStripMenuItem
            // 
            this.instalFTDIDriverToolStripMenuItem.Name = "instalFTDIDriverToolStripMenuItem";
            this.instalFTDIDriverToolStripMenuItem.Size = new System.Drawing.Size(296, 24);
            this.instalFTDIDriverToolStripMenuItem.Text = "&Install FTDI Driver for Data Cable";
            this.instalFTDIDriverToolStripMenuItem.Click += new System.EventHandler(this.instalFTDIDriverToolStripMenuItem_Click);
            // 
            // troubleshootEmailAlertsToolStripMenuItem
            // 
            this.troubleshootEmailAlertsToolStripMenuItem.Name = "troubleshootEmailAlertsToolStripMenuItem";
            this.troubleshootEmailAlertsToolStripMenuItem.Size = new System.Drawing.Size(296, 24);
            this.troubleshootEmailAlertsToolStripMenuItem.Text = "Troubleshoot &E-Mail Alerts";
            this.troubleshootEmailAlertsToolStripMenuItem.Click += new System.EventHandler(this.troubleshootEmailAlertsToolStripMenuItem_Click);
            // 
            // troubleshootFTPToolStripMenuItem
            // 
            this.troubleshootFTPToolStripMenuItem.Name = "troubleshootFTPToolStripMenuItem";
            this.troubleshootFTPToolStripMenuItem.Size = new System.Drawing.Size(296, 24);
            this.troubleshootFTPToolStripMenuItem.Text = "Troubleshoot &FTP Upload";
            this.troubleshootFTPToolStripMenuItem.Click += new System.EventHandler(this.troubleshootFTPToolStripMenuItem_Click);
            // 
            // troubleshootNetworkToolStripMenuItem
            // 
            this.troubleshootNetworkToolStripMenuItem.Name = "troubleshootNetworkToolStripMenuItem";
            this.troubleshootNetworkToolStripMenuItem.Size = new System.Drawing.Size(296, 24);
            this.troubleshootNetworkToolStripMenuItem.Text = "Troubleshoot Net&work";
            this.troubleshootNetworkToolStripMenuItem.Click += new System.EventHandler(this.troubleshootNetworkToolStripMenuItem_Click);
            // 
            // licenseAgreementToolStripMenuItem
            // 
            this.licenseAgreementToolStripMenuItem.Name = "licenseAgreementToolStripMenuItem";
            this.licenseAgreementToolStripMenuItem.Size = new System.Drawing.Size(296, 24);
            this.licenseAgreementToolStripMenuItem.Text = "&License Agreement";
            this.licenseAgreementToolStripMenuItem.Click += new System.EventHandler(this.licenseAgreementToolStripMenuItem_Click);
            // 
            // privacyPolicyToolStripMenuItem
            // 
            this.privacyPolicyToolStripMenuItem.Name = "privacyPolicyToolStripMenuItem";
            this.privacyPolicyToolStripMenuItem.Size = new System.Drawing.Size(296, 24);
            this.privacyPolicyToolStripMenuItem.Text = "Privacy Policy";
            this.privacyPolicyToolStripMenuItem.Click += new System.EventHandler(this.privacyPolicyToolStripMenuItem_Click);
            // 
            // registerGeigerGraphToolStripMenuItem
            // 
            this.registerGeigerGraphToolStripMenuItem.Name = "registerGeigerGraphToolStripMenuItem";
            this.registerGeigerGraphToolStripMenuItem.Size = new System.Drawing.Size(296, 24);
            this.registerGeigerGraphToolStripMenuItem.Text = "GeigerGraph &Registration";
            this.registerGeigerGraphToolStripMenuItem.Click += new System.EventHandler(this.registerGeigerGraphToolStripMenuItem_Click);
            // 
            // doPhoneRegistrationToolStripMenuItem
            // 
            this.doPhoneRegistrationToolStripMenuItem.Name = "doPhoneRegistrationToolStripMenuItem";
            this.doPhoneRegistrationToolStripMenuItem.Size = new System.Drawing.Size(296, 24);
            this.doPhoneRegistrationToolStripMenuItem.Text = "Do Phone Registration";
            this.doPhoneRegistrationToolStripMenuItem.Click += new System.EventHandler(this.doPhoneRegistrationToolStripMenuItem_Click);
            // 
            // checkForNewVersionsToolStripMenuItem
            // 
            this.checkForNewVersionsToolStripMenuItem.Name = "checkForNewVersionsToolStripMenuItem";
            this.checkForNewVersionsToolStripMenuItem.Size = new System.Drawing.Size(296, 24);
            this.checkForNewVersionsToolStripMenuItem.Text = "Check for &Updates";
            this.checkForNewVersionsToolStripMenuItem.Click += new System.EventHandler(this.checkForNewVersionsToolStripMenuItem_Click);
            // 
            // readMeToolStripMenuItem
            // 
            this.readMeToolStripMenuItem.Name = "readMeToolStripMenuItem";
            this.readMeToolStripMenuItem.Size = new System.Drawing.Size(296, 24);
            this.readMeToolStripMenuItem.Text = "Read &Me";
            this.readMeToolStripMenuItem.Click += new System.EventHandler(this.readMeToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(296, 24);
            this.aboutToolStripMenuItem.Text = "&About GeigerGraph";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // showUnicodeTextToolStripMenuItem
            // 
            this.showUnicodeTextToolStripMenuItem.Name = "showUnicodeTextToolStripMenuItem";
            this.showUnicodeTextToolStripMenuItem.Size = new System.Drawing.Size(296, 24);
            this.showUnicodeTextToolStripMenuItem.Text = "Show Unicode Text";
            this.showUnicodeTextToolStripMenuItem.Click += new System.EventHandler(this.showUnicodeTextToolStripMenuItem_Click);
            // 
            // seeSubscriptionLevelToolStripMenuItem
            // 
            this.seeSubscriptionLevelToolStripMenuItem.Name = "seeSubscriptionLevelToolStripMenuItem";
            this.seeSubscriptionLevelToolStripMenuItem.Size = new System.Drawing.Size(296, 24);
            this.seeSubscriptionLevelToolStripMenuItem.Text = "See Subscription Level";
            this.seeSubscriptionLevelToolStripMenuItem.Click += new System.EventHandler(this.seeSubscriptionLevelToolStripMenuItem_Click);
            // 
            // showOperatingSystemToolStripMenuItem
            // 
            this.showOperatingSystemToolStripMenuItem.Name = "showOperatingSystemToolStripMenuItem";
            this.showOperatingSystemToolStripMenuItem.Size = new System.Drawing.Size(296, 24);
            this.showOperatingSystemToolStripMenuItem.Text = "Show Operating System";
            this.showOperatingSystemToolStripMenuItem.Click += new System.EventHandler(this.showOperatingSystemToolStripMenuItem_Click);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ButtonPanel.Controls.Add(this.HistoricalGraphButton);
            this.ButtonPanel.Controls.Add(this.TestVersionLabel);
            this.ButtonPanel.Controls.Add(this.UniversalChatButton);
            this.ButtonPanel.Controls.Add(this.DemoModeLabel);
            this.ButtonPanel.Controls.Add(this.DisableSendCPMButton);
            this.ButtonPanel.Controls.Add(this.PrintButton);
            this.ButtonPanel.Controls.Add(this.ViewGraphsButton);
            this.ButtonPanel.Controls.Add(this.EMailAlertsButton);
            this.ButtonPanel.Controls.Add(this.TestAlertSoundButton);
            this.ButtonPanel.Controls.Add(this.AHelpButton);
            this.ButtonPanel.Controls.Add(this.GoToWebSiteButton);
            this.ButtonPanel.Controls.Add(this.ViewReportButton);
            this.ButtonPanel.Controls.Add(this.ShowSpreadSheetButton);
            this.ButtonPanel.Controls.Add(this.MainMapButton);
            this.ButtonPanel.Controls.Add(this.SaveImageButton);
            this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ButtonPanel.Location = new System.Drawing.Point(0, 28);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(962, 32);
            this.ButtonPanel.TabIndex = 1;
            // 
            // HistoricalGraphButton
            // 
            this.HistoricalGraphButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HistoricalGraphButton.FlatAppearance.BorderSize = 0;
            this.HistoricalGraphButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.HistoricalGraphButton.Image = ((System.Drawing.Image)(resources.GetObject("HistoricalGraphButton.Image")));
            this.HistoricalGraphButton.Location = new System.Drawing.Point(58, 2);
            this.HistoricalGraphButton.Name = "HistoricalGraphButton";
            this.HistoricalGraphButton.Size = new System.Drawing.Size(26, 26);
            this.HistoricalGraphButton.TabIndex = 15;
            this.HistoricalGraphButton.UseVisualStyleBackColor = true;
            this.HistoricalGraphButton.Click += new System.EventHandler(this.HistoricalGraphButton_Click);
            // 
            // TestVersionLabel
            // 
            this.TestVersionLabel.AutoSize = true;
            this.TestVersionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.TestVersionLabel.Location = new System.Drawing.Point(718, 4);
            this.TestVersionLabel.Name = "TestVersionLabel";
            this.TestVersionLabel.Size = new System.Drawing.Size(116, 20);
            this.TestVersionLabel.TabIndex = 14;
            this.TestVersionLabel.Text = "Test Version";
            // 
            // UniversalChatButton
            // 
            this.UniversalChatButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.UniversalChatButton.FlatAppearance.BorderSize = 0;
            this.UniversalChatButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.UniversalChatButton.Image = ((System.Drawing.Image)(resources.GetObject("UniversalChatButton.Image")));
            this.UniversalChatButton.Location = new System.Drawing.Point(350, 2);
            this.UniversalChatButton.Name = "UniversalChatButton";
            this.UniversalChatButton.Size = new System.Drawing.Size(26, 26);
            this.UniversalChatButton.TabIndex = 13;
            this.UniversalChatButton.UseVisualStyleBackColor = true;
            this.UniversalChatButton.Click += new System.EventHandler(this.UniversalChatButton_Click);
            // 
            // DemoModeLabel
            // 
            this.DemoModeLabel.AutoSize = true;
            this.DemoModeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.DemoModeLabel.ForeColor = System.Drawing.Color.Red;
            this.DemoModeLabel.Location = new System.Drawing.Point(486, 2);
            this.DemoModeLabel.Name = "DemoModeLabel";
            this.DemoModeLabel.Size = new System.Drawing.Size(205, 24);
            this.DemoModeLabel.TabIndex = 12;
            this.DemoModeLabel.Text = "In Demonstration Mode";
            // 
            // DisableSendCPMButton
            // 
            this.DisableSendCPMButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DisableSendCPMButton.FlatAppearance.BorderSize = 0;
            this.DisableSendCPMButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DisableSendCPMButton.Image = ((System.Drawing.Image)(resources.GetObject("DisableSendCPMButton.Image")));
            this.DisableSendCPMButton.Location = new System.Drawing.Point(438, 2);
            this.DisableSendCPMButton.Name = "DisableSendCPMButton";
            this.DisableSendCPMButton.Size = new System.Drawing.Size(26, 26);
            this.DisableSendCPMButton.TabIndex = 11;
            this.DisableSendCPMButton.UseVisualStyleBackColor = true;
            this.DisableSendCPMButton.Click += new System.EventHandler(this.DisableSendCPMButton_Click);
            // 
            // PrintButton
            // 
            this.PrintButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PrintButton.FlatAppearance.BorderSize = 0;
            this.PrintButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PrintButton.Image = ((System.Drawing.Image)(resources.GetObject("PrintButton.Image")));
            this.PrintButton.Location = new System.Drawing.Point(170, 2);
            this.PrintButton.Name = "PrintButton";
            this.PrintButton.Size = new System.Drawing.Size(26, 26);
            this.PrintButton.TabIndex = 6;
            this.PrintButton.UseVisualStyleBackColor = true;
            this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
            // 
            // ViewGraphsButton
            // 
            this.ViewGraphsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ViewGraphsButton.FlatAppearance.BorderSize = 0;
            this.ViewGraphsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ViewGraphsButton.Image = ((System.Drawing.Image)(resources.GetObject("ViewGraphsButton.Image")));
            this.ViewGraphsButton.Location = new System.Drawing.Point(380, 2);
            this.ViewGraphsButton.Name = "ViewGraphsButton";
            this.ViewGraphsButton.Size = new System.Drawing.Size(26, 26);
            this.ViewGraphsButton.TabIndex = 9;
            this.ViewGraphsButton.UseVisualStyleBackColor = true;
            this.ViewGraphsButton.Click += new System.EventHandler(this.ViewGraphsButton_Click);
            // 
            // EMailAlertsButton
            // 
            this.EMailAlertsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.EMailAlertsButton.FlatAppearance.BorderSize = 0;
            this.EMailAlertsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.EMailAlertsButton.Image = ((System.Drawing.Image)(resources.GetObject("EMailAlertsButton.Image")));
            this.EMailAlertsButton.Location = new System.Drawing.Point(410, 2);
            this.EMailAlertsButton.Name = "EMailAlertsButton";
            this.EMailAlertsButton.Size = new System.Drawing.Size(26, 26);
            this.EMailAlertsButton.TabIndex = 10;
            this.EMailAlertsButton.UseVisualStyleBackColor = true;
            this.EMailAlertsButton.Click += new System.EventHandler(this.EMailAlertsButton_Click);
            // 
            // TestAlertSoundButton
            // 
            this.TestAlertSoundButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.TestAlertSoundButton.FlatAppearance.BorderSize = 0;
            this.TestAlertSoundButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TestAlertSoundButton.Image = ((System.Drawing.Image)(resources.GetObject("TestAlertSoundButton.Image")));
            this.TestAlertSoundButton.Location = new System.Drawing.Point(142, 2);
            this.TestAlertSoundButton.Name = "TestAlertSoundButton";
            this.TestAlertSoundButton.Size = new System.Drawing.Size(26, 26);
            this.TestAlertSoundButton.TabIndex = 5;
            this.TestAlertSoundButton.UseVisualStyleBackColor = true;
            this.TestAlertSoundButton.Click += new System.EventHandler(this.TestAlertSoundButton_Click);
            // 
            // AHelpButton
            // 
            this.AHelpButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AHelpButton.FlatAppearance.BorderSize = 0;
            this.AHelpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AHelpButton.Image = ((System.Drawing.Image)(resources.GetObject("AHelpButton.Image")));
            this.AHelpButton.Location = new System.Drawing.Point(198, 2);
            this.AHelpButton.Name = "AHelpButton";
            this.AHelpButton.Size = new System.Drawing.Size(26, 26);
            this.AHelpButton.TabIndex = 7;
            this.AHelpButton.UseVisualStyleBackColor = true;
            this.AHelpButton.Click += new System.EventHandler(this.HelpButton_Click);
            // 
            // GoToWebSiteButton
            // 
            this.GoToWebSiteButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.GoToWebSiteButton.FlatAppearance.BorderSize = 0;
            this.GoToWebSiteButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GoToWebSiteButton.Image = ((System.Drawing.Image)(resources.GetObject("GoToWebSiteButton.Image")));
            this.GoToWebSiteButton.Location = new System.Drawing.Point(114, 2);
            this.GoToWebSiteButton.Name = "GoToWebSiteButton";
            this.GoToWebSiteButton.Size = new System.Drawing.Size(26, 26);
            this.GoToWebSiteButton.TabIndex = 4;
            this.GoToWebSiteButton.UseVisualStyleBackColor = true;
            this.GoToWebSiteButton.Click += new System.EventHandler(this.GoToWebSiteButton_Click);
            // 
            // ViewReportButton
            // 
            this.ViewReportButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ViewReportButton.FlatAppearance.BorderSize = 0;
            this.ViewReportButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ViewReportButton.Image = ((System.Drawing.Image)(resources.GetObject("ViewReportButton.Image")));
            this.ViewReportButton.Location = new System.Drawing.Point(86, 2);
            this.ViewReportButton.Name = "ViewReportButton";
            this.ViewReportButton.Size = new System.Drawing.Size(26, 26);
            this.ViewReportButton.TabIndex = 3;
            this.ViewReportButton.UseVisualStyleBackColor = true;
            this.ViewReportButton.Click += new System.EventHandler(this.ViewReportButton_Click);
            // 
            // ShowSpreadSheetButton
            // 
            this.ShowSpreadSheetButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowSpreadSheetButton.FlatAppearance.BorderSize = 0;
            this.ShowSpreadSheetButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowSpreadSheetButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowSpreadSheetButton.Image")));
            this.ShowSpreadSheetButton.Location = new System.Drawing.Point(30, 2);
            this.ShowSpreadSheetButton.Name = "ShowSpreadSheetButton";
            this.ShowSpreadSheetButton.Size = new System.Drawing.Size(26, 26);
            this.ShowSpreadSheetButton.TabIndex = 2;
            this.ShowSpreadSheetButton.UseVisualStyleBackColor = true;
            this.ShowSpreadSheetButton.Click += new System.EventHandler(this.ShowSpreadSheetButton_Click);
            // 
            // MainMapButton
            // 
            this.MainMapButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MainMapButton.FlatAppearance.BorderSize = 0;
            this.MainMapButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.MainMapButton.Image = ((System.Drawing.Image)(resources.GetObject("MainMapButton.Image")));
            this.MainMapButton.Location = new System.Drawing.Point(320, 2);
            this.MainMapButton.Name = "MainMapButton";
            this.MainMapButton.Size = new System.Drawing.Size(26, 26);
            this.MainMapButton.TabIndex = 8;
            this.MainMapButton.UseVisualStyleBackColor = true;
            this.MainMapButton.Click += new System.EventHandler(this.MainMapButton_Click);
            this.MainMapButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.MainMapButton_PreviewKeyDown);
            // 
            // SaveImageButton
            // 
            this.SaveImageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SaveImageButton.FlatAppearance.BorderSize = 0;
            this.SaveImageButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SaveImageButton.Image = ((System.Drawing.Image)(resources.GetObject("SaveImageButton.Image")));
            this.SaveImageButton.Location = new System.Drawing.Point(2, 2);
            this.SaveImageButton.Name = "SaveImageButton";
            this.SaveImageButton.Size = new System.Drawing.Size(26, 26);
            this.SaveImageButton.TabIndex = 1;
            this.SaveImageButton.UseVisualStyleBackColor = true;
            this.SaveImageButton.Click += new System.EventHandler(this.SaveImageButton_Click);
            // 
            // UpperPanel
            // 
            this.UpperPanel.BackColor = System.Drawing.Color.DarkGray;
            this.UpperPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.UpperPanel.Controls.Add(this.SoundsGroupBox);
            this.UpperPanel.Controls.Add(this.GraphOptionsButton);
            this.UpperPanel.Controls.Add(this.BlinkLEDOffButton);
            this.UpperPanel.Controls.Add(this.BlinkLEDOnButton);
            this.UpperPanel.Controls.Add(this.AlertLevelGroupBox);
            this.UpperPanel.Controls.Add(this.TimeGroupBox);
            this.UpperPanel.Controls.Add(this.CountsGroupBox);
            this.UpperPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.UpperPanel.Location = new System.Drawing.Point(0, 60);
            this.UpperPanel.Name = "UpperPanel";
            this.UpperPanel.Size = new System.Drawing.Size(962, 168);
            this.UpperPanel.TabIndex = 2;
            // 
            // SoundsGroupBox
            // 
            this.SoundsGroupBox.Controls.Add(this.SoundClickRadioButton);
            this.SoundsGroupBox.Controls.Add(this.SoundBeepRadioButton);
            this.SoundsGroupBox.Controls.Add(this.PlaySoundsCheckBox);
            this.SoundsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.SoundsGroupBox.ForeColor = System.Drawing.Color.Black;
            this.SoundsGroupBox.Location = new System.Drawing.Point(676, 4);
            this.SoundsGroupBox.Name = "SoundsGroupBox";
            this.SoundsGroupBox.Size = new System.Drawing.Size(198, 104);
            this.SoundsGroupBox.TabIndex = 3;
            this.SoundsGroupBox.TabStop = false;
            this.SoundsGroupBox.Text = " Sounds ";
            // 
            // SoundClickRadioButton
            // 
            this.SoundClickRadioButton.AutoSize = true;
            this.SoundClickRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.SoundClickRadioButton.Location = new System.Drawing.Point(24, 74);
            this.SoundClickRadioButton.Name = "SoundClickRadioButton";
            this.SoundClickRadioButton.Size = new System.Drawing.Size(58, 20);
            this.SoundClickRadioButton.TabIndex = 11;
            this.SoundClickRadioButton.TabStop = true;
            this.SoundClickRadioButton.Text = "&Click";
            this.SoundClickRadioButton.UseVisualStyleBackColor = true;
            this.SoundClickRadioButton.Click += new System.EventHandler(this.SoundClickRadioButton_Click);
            // 
            // SoundBeepRadioButton
            // 
            this.SoundBeepRadioButton.AutoSize = true;
            this.SoundBeepRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.SoundBeepRadioButton.Location = new System.Drawing.Point(24, 50);
            this.SoundBeepRadioButton.Name = "SoundBeepRadioButton";
            this.SoundBeepRadioButton.Size = new System.Drawing.Size(62, 20);
            this.SoundBeepRadioButton.TabIndex = 10;
            this.SoundBeepRadioButton.TabStop = true;
            this.SoundBeepRadioButton.Text = "&Beep";
            this.SoundBeepRadioButton.UseVisualStyleBackColor = true;
            this.SoundBeepRadioButton.Click += new System.EventHandler(this.SoundBeepRadioButton_Click);
            // 
            // PlaySoundsCheckBox
            // 
            this.PlaySoundsCheckBox.AutoCheck = false;
            this.PlaySoundsCheckBox.AutoSize = true;
            this.PlaySoundsCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.PlaySoundsCheckBox.Location = new System.Drawing.Point(8, 24);
            this.PlaySoundsCheckBox.Name = "PlaySoundsCheckBox";
            this.PlaySoundsCheckBox.Size = new System.Drawing.Size(180, 20);
            this.PlaySoundsCheckBox.TabIndex = 9;
            this.PlaySoundsCheckBox.Text = "Pla&y Sound w/each count";
            this.PlaySoundsCheckBox.UseVisualStyleBackColor = true;
            this.PlaySoundsCheckBox.Click += new System.EventHandler(this.PlaySoundsCheckBox_Click);
            // 
            // GraphOptionsButton
            // 
            this.GraphOptionsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.GraphOptionsButton.Location = new System.Drawing.Point(760, 112);
            this.GraphOptionsButton.Name = "GraphOptionsButton";
            this.GraphOptionsButton.Size = new System.Drawing.Size(116, 26);
            this.GraphOptionsButton.TabIndex = 12;
            this.GraphOptionsButton.Text = "&Graph Options";
            this.GraphOptionsButton.UseVisualStyleBackColor = true;
            this.GraphOptionsButton.Click += new System.EventHandler(this.GraphOptionsButton_Click);
            // 
            // BlinkLEDOffButton
            // 
            this.BlinkLEDOffButton.FlatAppearance.BorderSize = 0;
            this.BlinkLEDOffButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BlinkLEDOffButton.Image = ((System.Drawing.Image)(resources.GetObject("BlinkLEDOffButton.Image")));
            this.BlinkLEDOffButton.Location = new System.Drawing.Point(722, 132);
            this.BlinkLEDOffButton.Name = "BlinkLEDOffButton";
            this.BlinkLEDOffButton.Size = new System.Drawing.Size(32, 32);
            this.BlinkLEDOffButton.TabIndex = 7;
            this.BlinkLEDOffButton.TabStop = false;
            this.BlinkLEDOffButton.Text = "button2";
            this.BlinkLEDOffButton.UseVisualStyleBackColor = true;
            // 
            // BlinkLEDOnButton
            // 
            this.BlinkLEDOnButton.FlatAppearance.BorderSize = 0;
            this.BlinkLEDOnButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BlinkLEDOnButton.Image = ((System.Drawing.Image)(resources.GetObject("BlinkLEDOnButton.Image")));
            this.BlinkLEDOnButton.Location = new System.Drawing.Point(680, 112);
            this.BlinkLEDOnButton.Name = "BlinkLEDOnButton";
            this.BlinkLEDOnButton.Size = new System.Drawing.Size(32, 32);
            this.BlinkLEDOnButton.TabIndex = 6;
            this.BlinkLEDOnButton.TabStop = false;
            this.BlinkLEDOnButton.UseVisualStyleBackColor = true;
            // 
            // AlertLevelGroupBox
            // 
            this.AlertLevelGroupBox.BackColor = System.Drawing.Color.DarkGray;
            this.AlertLevelGroupBox.Controls.Add(this.EnableAlertPopupCheckBox);
            this.AlertLevelGroupBox.Controls.Add(this.SeriesAlertLevelCheckBox);
            this.AlertLevelGroupBox.Controls.Add(this.LesserOfLabel);
            this.AlertLevelGroupBox.Controls.Add(this.AlertMultNumericUpDown);
            this.AlertLevelGroupBox.Controls.Add(this.SetMultLabel);
            this.AlertLevelGroupBox.Controls.Add(this.SetCPMLabel);
            this.AlertLevelGroupBox.Controls.Add(this.AdvancedAlertButton);
            this.AlertLevelGroupBox.Controls.Add(this.AlertNumericUpDown);
            this.AlertLevelGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.AlertLevelGroupBox.ForeColor = System.Drawing.Color.Black;
            this.AlertLevelGroupBox.Location = new System.Drawing.Point(450, 4);
            this.AlertLevelGroupBox.Name = "AlertLevelGroupBox";
            this.AlertLevelGroupBox.Size = new System.Drawing.Size(220, 140);
            this.AlertLevelGroupBox.TabIndex = 2;
            this.AlertLevelGroupBox.TabStop = false;
            this.AlertLevelGroupBox.Text = " Alert Level (Local Station) ";
            // 
            // EnableAlertPopupCheckBox
            // 
            this.EnableAlertPopupCheckBox.AutoCheck = false;
            this.EnableAlertPopupCheckBox.AutoSize = true;
            this.EnableAlertPopupCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.EnableAlertPopupCheckBox.Location = new System.Drawing.Point(6, 86);
            this.EnableAlertPopupCheckBox.Name = "EnableAlertPopupCheckBox";
            this.EnableAlertPopupCheckBox.Size = new System.Drawing.Size(126, 20);
            this.EnableAlertPopupCheckBox.TabIndex = 6;
            this.EnableAlertPopupCheckBox.Text = "&Enable Pop-Up ";
            this.EnableAlertPopupCheckBox.UseVisualStyleBackColor = true;
            this.EnableAlertPopupCheckBox.Click += new System.EventHandler(this.EnableAlertPopupCheckBox_Click);
            // 
            // SeriesAlertLevelCheckBox
            // 
            this.SeriesAlertLevelCheckBox.AutoCheck = false;
            this.SeriesAlertLevelCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.SeriesAlertLevelCheckBox.Location = new System.Drawing.Point(6, 110);
            this.SeriesAlertLevelCheckBox.Name = "SeriesAlertLevelCheckBox";
            this.SeriesAlertLevelCheckBox.Size = new System.Drawing.Size(128, 22);
            this.SeriesAlertLevelCheckBox.TabIndex = 7;
            this.SeriesAlertLevelCheckBox.Text = "&Show On Graph";
            this.SeriesAlertLevelCheckBox.UseVisualStyleBackColor = true;
            this.SeriesAlertLevelCheckBox.Click += new System.EventHandler(this.SeriesAlertLevelCheckBox_Click);
            // 
            // LesserOfLabel
            // 
            this.LesserOfLabel.AutoSize = true;
            this.LesserOfLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.LesserOfLabel.Location = new System.Drawing.Point(6, 22);
            this.LesserOfLabel.Name = "LesserOfLabel";
            this.LesserOfLabel.Size = new System.Drawing.Size(66, 16);
            this.LesserOfLabel.TabIndex = 1;
            this.LesserOfLabel.Text = "Lesser of:";
            // 
            // AlertMultNumericUpDown
            // 
            this.AlertMultNumericUpDown.DecimalPlaces = 2;
            this.AlertMultNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.AlertMultNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.AlertMultNumericUpDown.Location = new System.Drawing.Point(146, 40);
            this.AlertMultNumericUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.AlertMultNumericUpDown.Minimum = new decimal(new int[] {
            11,
            0,
            0,
            65536});
            this.AlertMultNumericUpDown.Name = "AlertMultNumericUpDown";
            this.AlertMultNumericUpDown.Size = new System.Drawing.Size(68, 21);
            this.AlertMultNumericUpDown.TabIndex = 3;
            this.AlertMultNumericUpDown.Value = new decimal(new int[] {
            15,
            0,
            0,
            65536});
            this.AlertMultNumericUpDown.ValueChanged += new System.EventHandler(this.AlertMultNumericUpDown_ValueChanged);
            // 
            // SetMultLabel
            // 
            this.SetMultLabel.AutoSize = true;
            this.SetMultLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.SetMultLabel.Location = new System.Drawing.Point(18, 42);
            this.SetMultLabel.Name = "SetMultLabel";
            this.SetMultLabel.Size = new System.Drawing.Size(106, 16);
            this.SetMultLabel.TabIndex = 2;
            this.SetMultLabel.Text = "&Multiple of Base:";
            // 
            // SetCPMLabel
            // 
            this.SetCPMLabel.AutoSize = true;
            this.SetCPMLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.SetCPMLabel.Location = new System.Drawing.Point(18, 64);
            this.SetCPMLabel.Name = "SetCPMLabel";
            this.SetCPMLabel.Size = new System.Drawing.Size(76, 16);
            this.SetCPMLabel.TabIndex = 4;
            this.SetCPMLabel.Text = "CPM &Level:";
            // 
            // AdvancedAlertButton
            // 
            this.AdvancedAlertButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AdvancedAlertButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.AdvancedAlertButton.Location = new System.Drawing.Point(136, 96);
            this.AdvancedAlertButton.Name = "AdvancedAlertButton";
            this.AdvancedAlertButton.Size = new System.Drawing.Size(80, 26);
            this.AdvancedAlertButton.TabIndex = 8;
            this.AdvancedAlertButton.Text = "&Advanced";
            this.AdvancedAlertButton.UseVisualStyleBackColor = true;
            this.AdvancedAlertButton.Click += new System.EventHandler(this.AdvancedAlertButton_Click);
            // 
            // AlertNumericUpDown
            // 
            this.AlertNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.AlertNumericUpDown.Location = new System.Drawing.Point(146, 64);
            this.AlertNumericUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.AlertNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.AlertNumericUpDown.Name = "AlertNumericUpDown";
            this.AlertNumericUpDown.Size = new System.Drawing.Size(68, 21);
            this.AlertNumericUpDown.TabIndex = 5;
            this.AlertNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.AlertNumericUpDown.ValueChanged += new System.EventHandler(this.AlertNumericUpDown_ValueChanged);
            // 
            // TimeGroupBox
            // 
            this.TimeGroupBox.BackColor = System.Drawing.Color.DarkGray;
            this.TimeGroupBox.Controls.Add(this.AMPMLabel);
            this.TimeGroupBox.Controls.Add(this.EndTimeAMPMValLabel);
            this.TimeGroupBox.Controls.Add(this.BeginTimeAMPMValLabel);
            this.TimeGroupBox.Controls.Add(this.ElapsedTimeHourValLabel);
            this.TimeGroupBox.Controls.Add(this.EndTimeHourValLabel);
            this.TimeGroupBox.Controls.Add(this.BeginTimeHourValLabel);
            this.TimeGroupBox.Controls.Add(this.HourLabel);
            this.TimeGroupBox.Controls.Add(this.ElapsedMinValLabel);
            this.TimeGroupBox.Controls.Add(this.ElapsedDayValLabel);
            this.TimeGroupBox.Controls.Add(this.EndDayValLabel);
            this.TimeGroupBox.Controls.Add(this.BeginDayValLabel);
            this.TimeGroupBox.Controls.Add(this.DayLabel);
            this.TimeGroupBox.Controls.Add(this.ElapsedMinutesLabel);
            this.TimeGroupBox.Controls.Add(this.ElapsedTimeLabel);
            this.TimeGroupBox.Controls.Add(this.EndingTimeLabel);
            this.TimeGroupBox.Controls.Add(this.BeginningTimeLabel);
            this.TimeGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.TimeGroupBox.ForeColor = System.Drawing.Color.Black;
            this.TimeGroupBox.Location = new System.Drawing.Point(164, 4);
            this.TimeGroupBox.Name = "TimeGroupBox";
            this.TimeGroupBox.Size = new System.Drawing.Size(280, 140);
            this.TimeGroupBox.TabIndex = 1;
            this.TimeGroupBox.TabStop = false;
            this.TimeGroupBox.Text = " Time ";
            // 
            // AMPMLabel
            // 
            this.AMPMLabel.AutoSize = true;
            this.AMPMLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.AMPMLabel.Location = new System.Drawing.Point(226, 22);
            this.AMPMLabel.Name = "AMPMLabel";
            this.AMPMLabel.Size = new System.Drawing.Size(52, 16);
            this.AMPMLabel.TabIndex = 24;
            this.AMPMLabel.Text = "AM/PM";
            // 
            // EndTimeAMPMValLabel
            // 
            this.EndTimeAMPMValLabel.AutoSize = true;
            this.EndTimeAMPMValLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.EndTimeAMPMValLabel.Location = new System.Drawing.Point(238, 58);
            this.EndTimeAMPMValLabel.Name = "EndTimeAMPMValLabel";
            this.EndTimeAMPMValLabel.Size = new System.Drawing.Size(15, 16);
            this.EndTimeAMPMValLabel.TabIndex = 23;
            this.EndTimeAMPMValLabel.Text = "0";
            // 
            // BeginTimeAMPMValLabel
            // 
            this.BeginTimeAMPMValLabel.AutoSize = true;
            this.BeginTimeAMPMValLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.BeginTimeAMPMValLabel.Location = new System.Drawing.Point(238, 40);
            this.BeginTimeAMPMValLabel.Name = "BeginTimeAMPMValLabel";
            this.BeginTimeAMPMValLabel.Size = new System.Drawing.Size(15, 16);
            this.BeginTimeAMPMValLabel.TabIndex = 22;
            this.BeginTimeAMPMValLabel.Text = "0";
            // 
            // ElapsedTimeHourValLabel
            // 
            this.ElapsedTimeHourValLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ElapsedTimeHourValLabel.Location = new System.Drawing.Point(160, 76);
            this.ElapsedTimeHourValLabel.Name = "ElapsedTimeHourValLabel";
            this.ElapsedTimeHourValLabel.Size = new System.Drawing.Size(62, 16);
            this.ElapsedTimeHourValLabel.TabIndex = 12;
            this.ElapsedTimeHourValLabel.Text = "0";
            this.ElapsedTimeHourValLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // EndTimeHourValLabel
            // 
            this.EndTimeHourValLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.EndTimeHourValLabel.Location = new System.Drawing.Point(160, 58);
            this.EndTimeHourValLabel.Name = "EndTimeHourValLabel";
            this.EndTimeHourValLabel.Size = new System.Drawing.Size(62, 16);
            this.EndTimeHourValLabel.TabIndex = 11;
            this.EndTimeHourValLabel.Text = "0";
            this.EndTimeHourValLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // BeginTimeHourValLabel
            // 
            this.BeginTimeHourValLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.BeginTimeHourValLabel.Location = new System.Drawing.Point(160, 40);
            this.BeginTimeHourValLabel.Name = "BeginTimeHourValLabel";
            this.BeginTimeHourValLabel.Size = new System.Drawing.Size(62, 16);
            this.BeginTimeHourValLabel.TabIndex = 10;
            this.BeginTimeHourValLabel.Text = "0";
            this.BeginTimeHourValLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // HourLabel
            // 
            this.HourLabel.AutoSize = true;
            this.HourLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.HourLabel.Location = new System.Drawing.Point(164, 22);
            this.HourLabel.Name = "HourLabel";
            this.HourLabel.Size = new System.Drawing.Size(62, 16);
            this.HourLabel.TabIndex = 9;
            this.HourLabel.Text = "Hr:Mn:Sc";
            this.HourLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ElapsedMinValLabel
            // 
            this.ElapsedMinValLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ElapsedMinValLabel.Location = new System.Drawing.Point(160, 108);
            this.ElapsedMinValLabel.Name = "ElapsedMinValLabel";
            this.ElapsedMinValLabel.Size = new System.Drawing.Size(62, 16);
            this.ElapsedMinValLabel.TabIndex = 8;
            this.ElapsedMinValLabel.Text = "n/a";
            this.ElapsedMinValLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ElapsedDayValLabel
            // 
            this.ElapsedDayValLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ElapsedDayValLabel.Location = new System.Drawing.Point(104, 76);
            this.ElapsedDayValLabel.Name = "ElapsedDayValLabel";
            this.ElapsedDayValLabel.Size = new System.Drawing.Size(52, 16);
            this.ElapsedDayValLabel.TabIndex = 7;
            this.ElapsedDayValLabel.Text = "n/a";
            this.ElapsedDayValLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // EndDayValLabel
            // 
            this.EndDayValLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.EndDayValLabel.Location = new System.Drawing.Point(94, 58);
            this.EndDayValLabel.Name = "EndDayValLabel";
            this.EndDayValLabel.Size = new System.Drawing.Size(62, 16);
            this.EndDayValLabel.TabIndex = 6;
            this.EndDayValLabel.Text = "n/a";
            this.EndDayValLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // BeginDayValLabel
            // 
            this.BeginDayValLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.BeginDayValLabel.Location = new System.Drawing.Point(94, 40);
            this.BeginDayValLabel.Name = "BeginDayValLabel";
            this.BeginDayValLabel.Size = new System.Drawing.Size(62, 16);
            this.BeginDayValLabel.TabIndex = 5;
            this.BeginDayValLabel.Text = "n/a";
            this.BeginDayValLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // DayLabel
            // 
            this.DayLabel.AutoSize = true;
            this.DayLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.DayLabel.Location = new System.Drawing.Point(114, 22);
            this.DayLabel.Name = "DayLabel";
            this.DayLabel.Size = new System.Drawing.Size(33, 16);
            this.DayLabel.TabIndex = 4;
            this.DayLabel.Text = "Day";
            // 
            // ElapsedMinutesLabel
            // 
            this.ElapsedMinutesLabel.AutoSize = true;
            this.ElapsedMinutesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ElapsedMinutesLabel.Location = new System.Drawing.Point(6, 108);
            this.ElapsedMinutesLabel.Name = "ElapsedMinutesLabel";
            this.ElapsedMinutesLabel.Size = new System.Drawing.Size(111, 16);
            this.ElapsedMinutesLabel.TabIndex = 3;
            this.ElapsedMinutesLabel.Text = "Elapsed Minutes:";
            // 
            // ElapsedTimeLabel
            // 
            this.ElapsedTimeLabel.AutoSize = true;
            this.ElapsedTimeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ElapsedTimeLabel.Location = new System.Drawing.Point(6, 76);
            this.ElapsedTimeLabel.Name = "ElapsedTimeLabel";
            this.ElapsedTimeLabel.Size = new System.Drawing.Size(96, 16);
            this.ElapsedTimeLabel.TabIndex = 2;
            this.ElapsedTimeLabel.Text = "Elapsed Time:";
            // 
            // EndingTimeLabel
            // 
            this.EndingTimeLabel.AutoSize = true;
            this.EndingTimeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.EndingTimeLabel.Location = new System.Drawing.Point(6, 58);
            this.EndingTimeLabel.Name = "EndingTimeLabel";
            this.EndingTimeLabel.Size = new System.Drawing.Size(53, 16);
            this.EndingTimeLabel.TabIndex = 1;
            this.EndingTimeLabel.Text = "Ending:";
            // 
            // BeginningTimeLabel
            // 
            this.BeginningTimeLabel.AutoSize = true;
            this.BeginningTimeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.BeginningTimeLabel.Location = new System.Drawing.Point(6, 40);
            this.BeginningTimeLabel.Name = "BeginningTimeLabel";
            this.BeginningTimeLabel.Size = new System.Drawing.Size(71, 16);
            this.BeginningTimeLabel.TabIndex = 0;
            this.BeginningTimeLabel.Text = "Beginning:";
            // 
            // CountsGroupBox
            // 
            this.CountsGroupBox.BackColor = System.Drawing.Color.DarkGray;
            this.CountsGroupBox.Controls.Add(this.AvgCPM1HrValLabel);
            this.CountsGroupBox.Controls.Add(this.AvgCPM1HrLabel);
            this.CountsGroupBox.Controls.Add(this.TotalAverageValLabel);
            this.CountsGroupBox.Controls.Add(this.TotalAverageLabel);
            this.CountsGroupBox.Controls.Add(this.TotalCPMValLabel);
            this.CountsGroupBox.Controls.Add(this.TotalCPMLabel);
            this.CountsGroupBox.Controls.Add(this.MaxCPMValLabel);
            this.CountsGroupBox.Controls.Add(this.MaximumCPMLabel);
            this.CountsGroupBox.Controls.Add(this.MinCPMValLabel);
            this.CountsGroupBox.Controls.Add(this.MinimumCPMLabel);
            this.CountsGroupBox.Controls.Add(this.AvgCPMValLabel);
            this.CountsGroupBox.Controls.Add(this.AvgCPMLabel);
            this.CountsGroupBox.Controls.Add(this.LastCPMLabel);
            this.CountsGroupBox.Controls.Add(this.LastCPMValLabel);
            this.CountsGroupBox.Controls.Add(this.CurrentCPMValLabel);
            this.CountsGroupBox.Controls.Add(this.CurrentCPMLabel);
            this.CountsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.CountsGroupBox.ForeColor = System.Drawing.Color.Black;
            this.CountsGroupBox.Location = new System.Drawing.Point(4, 4);
            this.CountsGroupBox.Name = "CountsGroupBox";
            this.CountsGroupBox.Size = new System.Drawing.Size(154, 158);
            this.CountsGroupBox.TabIndex = 0;
            this.CountsGroupBox.TabStop = false;
            this.CountsGroupBox.Text = " Counts Per Minute ";
            // 
            // AvgCPM1HrValLabel
            // 
            this.AvgCPM1HrValLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.AvgCPM1HrValLabel.Location = new System.Drawing.Point(92, 102);
            this.AvgCPM1HrValLabel.Name = "AvgCPM1HrValLabel";
            this.AvgCPM1HrValLabel.Size = new System.Drawing.Size(58, 16);
            this.AvgCPM1HrValLabel.TabIndex = 22;
            this.AvgCPM1HrValLabel.Text = "0";
            this.AvgCPM1HrValLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // AvgCPM1HrLabel
            // 
            this.AvgCPM1HrLabel.AutoSize = true;
            this.AvgCPM1HrLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.AvgCPM1HrLabel.Location = new System.Drawing.Point(4, 102);
            this.AvgCPM1HrLabel.Name = "AvgCPM1HrLabel";
            this.AvgCPM1HrLabel.Size = new System.Drawing.Size(85, 16);
            this.AvgCPM1HrLabel.TabIndex = 21;
            this.AvgCPM1HrLabel.Text = "Avg (1 Hour):";
            // 
            // TotalAverageValLabel
            // 
            this.TotalAverageValLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.TotalAverageValLabel.Location = new System.Drawing.Point(92, 86);
            this.TotalAverageValLabel.Name = "TotalAverageValLabel";
            this.TotalAverageValLabel.Size = new System.Drawing.Size(58, 16);
            this.TotalAverageValLabel.TabIndex = 20;
            this.TotalAverageValLabel.Text = "15";
            this.TotalAverageValLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // TotalAverageLabel
            // 
            this.TotalAverageLabel.AutoSize = true;
            this.TotalAverageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.TotalAverageLabel.Location = new System.Drawing.Point(4, 86);
            this.TotalAverageLabel.Name = "TotalAverageLabel";
            this.TotalAverageLabel.Size = new System.Drawing.Size(63, 16);
            this.TotalAverageLabel.TabIndex = 19;
            this.TotalAverageLabel.Text = "Average:";
            // 
            // TotalCPMValLabel
            // 
            this.TotalCPMValLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.TotalCPMValLabel.Location = new System.Drawing.Point(92, 138);
            this.TotalCPMValLabel.Name = "TotalCPMValLabel";
            this.TotalCPMValLabel.Size = new System.Drawing.Size(58, 16);
            this.TotalCPMValLabel.TabIndex = 18;
            this.TotalCPMValLabel.Text = "45";
            this.TotalCPMValLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // TotalCPMLabel
            // 
            this.TotalCPMLabel.AutoSize = true;
            this.TotalCPMLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.TotalCPMLabel.Location = new System.Drawing.Point(4, 138);
            this.TotalCPMLabel.Name = "TotalCPMLabel";
            this.TotalCPMLabel.Size = new System.Drawing.Size(86, 16);
            this.TotalCPMLabel.TabIndex = 17;
            this.TotalCPMLabel.Text = "Total Counts:";
            // 
            // MaxCPMValLabel
            // 
            this.MaxCPMValLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MaxCPMValLabel.Location = new System.Drawing.Point(92, 66);
            this.MaxCPMValLabel.Name = "MaxCPMValLabel";
            this.MaxCPMValLabel.Size = new System.Drawing.Size(58, 16);
            this.MaxCPMValLabel.TabIndex = 15;
            this.MaxCPMValLabel.Text = "45";
            this.MaxCPMValLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // MaximumCPMLabel
            // 
            this.MaximumCPMLabel.AutoSize = true;
            this.MaximumCPMLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MaximumCPMLabel.Location = new System.Drawing.Point(4, 66);
            this.MaximumCPMLabel.Name = "MaximumCPMLabel";
            this.MaximumCPMLabel.Size = new System.Drawing.Size(68, 16);
            this.MaximumCPMLabel.TabIndex = 14;
            this.MaximumCPMLabel.Text = "Maximum:";
            // 
            // MinCPMValLabel
            // 
            this.MinCPMValLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MinCPMValLabel.Location = new System.Drawing.Point(92, 50);
            this.MinCPMValLabel.Name = "MinCPMValLabel";
            this.MinCPMValLabel.Size = new System.Drawing.Size(58, 16);
            this.MinCPMValLabel.TabIndex = 12;
            this.MinCPMValLabel.Text = "23";
            this.MinCPMValLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // MinimumCPMLabel
            // 
            this.MinimumCPMLabel.AutoSize = true;
            this.MinimumCPMLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MinimumCPMLabel.Location = new System.Drawing.Point(4, 50);
            this.MinimumCPMLabel.Name = "MinimumCPMLabel";
            this.MinimumCPMLabel.Size = new System.Drawing.Size(64, 16);
            this.MinimumCPMLabel.TabIndex = 11;
            this.MinimumCPMLabel.Text = "Minimum:";
            // 
            // AvgCPMValLabel
            // 
            this.AvgCPMValLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.AvgCPMValLabel.Location = new System.Drawing.Point(92, 118);
            this.AvgCPMValLabel.Name = "AvgCPMValLabel";
            this.AvgCPMValLabel.Size = new System.Drawing.Size(58, 16);
            this.AvgCPMValLabel.TabIndex = 9;
            this.AvgCPMValLabel.Text = "12";
            this.AvgCPMValLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // AvgCPMLabel
            // 
            this.AvgCPMLabel.AutoSize = true;
            this.AvgCPMLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.AvgCPMLabel.Location = new System.Drawing.Point(4, 118);
            this.AvgCPMLabel.Name = "AvgCPMLabel";
            this.AvgCPMLabel.Size = new System.Drawing.Size(84, 16);
            this.AvgCPMLabel.TabIndex = 8;
            this.AvgCPMLabel.Text = "Avg (10 min):";
            // 
            // LastCPMLabel
            // 
            this.LastCPMLabel.AutoSize = true;
            this.LastCPMLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.LastCPMLabel.Location = new System.Drawing.Point(4, 34);
            this.LastCPMLabel.Name = "LastCPMLabel";
            this.LastCPMLabel.Size = new System.Drawing.Size(68, 16);
            this.LastCPMLabel.TabIndex = 7;
            this.LastCPMLabel.Text = "Last CPM:";
            // 
            // LastCPMValLabel
            // 
            this.LastCPMValLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.LastCPMValLabel.Location = new System.Drawing.Point(92, 34);
            this.LastCPMValLabel.Name = "LastCPMValLabel";
            this.LastCPMValLabel.Size = new System.Drawing.Size(58, 16);
            this.LastCPMValLabel.TabIndex = 5;
            this.LastCPMValLabel.Text = "56";
            this.LastCPMValLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // CurrentCPMValLabel
            // 
            this.CurrentCPMValLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.CurrentCPMValLabel.Location = new System.Drawing.Point(92, 18);
            this.CurrentCPMValLabel.Name = "CurrentCPMValLabel";
            this.CurrentCPMValLabel.Size = new System.Drawing.Size(58, 16);
            this.CurrentCPMValLabel.TabIndex = 3;
            this.CurrentCPMValLabel.Text = "12";
            this.CurrentCPMValLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // CurrentCPMLabel
            // 
            this.CurrentCPMLabel.AutoSize = true;
            this.CurrentCPMLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.CurrentCPMLabel.Location = new System.Drawing.Point(4, 18);
            this.CurrentCPMLabel.Name = "CurrentCPMLabel";
            this.CurrentCPMLabel.Size = new System.Drawing.Size(53, 16);
            this.CurrentCPMLabel.TabIndex = 0;
            this.CurrentCPMLabel.Text = "Current:";
            // 
            // GraphPanel
            // 
            this.GraphPanel.BackColor = System.Drawing.Color.Blue;
            this.GraphPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.GraphPanel.Controls.Add(this.ChatPopupButton);
            this.GraphPanel.Controls.Add(this.ActiveGraphPanel);
            this.GraphPanel.Controls.Add(this.MapLegendPictureBox);
            this.GraphPanel.Controls.Add(this.NuclearPictureBox);
            this.GraphPanel.Controls.Add(this.GraphPictureBox1);
            this.GraphPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GraphPanel.Location = new System.Drawing.Point(0, 228);
            this.GraphPanel.Name = "GraphPanel";
            this.GraphPanel.Size = new System.Drawing.Size(962, 277);
            this.GraphPanel.TabIndex = 3;
            // 
            // ChatPopupButton
            // 
            this.ChatPopupButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ChatPopupButton.FlatAppearance.BorderSize = 0;
            this.ChatPopupButton.Image = ((System.Drawing.Image)(resources.GetObject("ChatPopupButton.Image")));
            this.ChatPopupButton.Location = new System.Drawing.Point(54, 40);
            this.ChatPopupButton.Name = "ChatPopupButton";
            this.ChatPopupButton.Size = new System.Drawing.Size(76, 70);
            this.ChatPopupButton.TabIndex = 6;
            this.ChatPopupButton.UseVisualStyleBackColor = true;
            this.ChatPopupButton.Click += new System.EventHandler(this.ChatPopupButton_Click);
            // 
            // ActiveGraphPanel
            // 
            this.ActiveGraphPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ActiveGraphPanel.Controls.Add(this.ActiveGraphDrawPanel);
            this.ActiveGraphPanel.Location = new System.Drawing.Point(505, 82);
            this.ActiveGraphPanel.Name = "ActiveGraphPanel";
            this.ActiveGraphPanel.Size = new System.Drawing.Size(213, 120);
            this.ActiveGraphPanel.TabIndex = 3;
            // 
            // ActiveGraphDrawPanel
            // 
            this.ActiveGraphDrawPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ActiveGraphDrawPanel.Controls.Add(this.ActiveGraphClosePanel);
            this.ActiveGraphDrawPanel.Controls.Add(this.ActiveGraphPictureBox);
            this.ActiveGraphDrawPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ActiveGraphDrawPanel.Location = new System.Drawing.Point(0, 0);
            this.ActiveGraphDrawPanel.Name = "ActiveGraphDrawPanel";
            this.ActiveGraphDrawPanel.Size = new System.Drawing.Size(211, 118);
            this.ActiveGraphDrawPanel.TabIndex = 1;
            // 
            // ActiveGraphClosePanel
            // 
            this.ActiveGraphClosePanel.BackColor = System.Drawing.Color.LightGray;
            this.ActiveGraphClosePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ActiveGraphClosePanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ActiveGraphClosePanel.Location = new System.Drawing.Point(0, 92);
            this.ActiveGraphClosePanel.Name = "ActiveGraphClosePanel";
            this.ActiveGraphClosePanel.Size = new System.Drawing.Size(16, 16);
            this.ActiveGraphClosePanel.TabIndex = 0;
            this.ActiveGraphClosePanel.Click += new System.EventHandler(this.CloseActiveGraphButton_Click);
            this.ActiveGraphClosePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.ActiveGraphClosePanel_Paint);
            // 
            // ActiveGraphPictureBox
            // 
            this.ActiveGraphPictureBox.BackColor = System.Drawing.Color.White;
            this.ActiveGraphPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ActiveGraphPictureBox.Location = new System.Drawing.Point(0, 0);
            this.ActiveGraphPictureBox.Name = "ActiveGraphPictureBox";
            this.ActiveGraphPictureBox.Size = new System.Drawing.Size(209, 116);
            this.ActiveGraphPictureBox.TabIndex = 1;
            this.ActiveGraphPictureBox.TabStop = false;
            // 
            // MapLegendPictureBox
            // 
            this.MapLegendPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("MapLegendPictureBox.Image")));
            this.MapLegendPictureBox.Location = new System.Drawing.Point(168, 18);
            this.MapLegendPictureBox.Name = "MapLegendPictureBox";
            this.MapLegendPictureBox.Size = new System.Drawing.Size(276, 82);
            this.MapLegendPictureBox.TabIndex = 2;
            this.MapLegendPictureBox.TabStop = false;
            // 
            // NuclearPictureBox
            // 
            this.NuclearPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("NuclearPictureBox.Image")));
            this.NuclearPictureBox.Location = new System.Drawing.Point(428, 58);
            this.NuclearPictureBox.Name = "NuclearPictureBox";
            this.NuclearPictureBox.Size = new System.Drawing.Size(24, 34);
            this.NuclearPictureBox.TabIndex = 1;
            this.NuclearPictureBox.TabStop = false;
            // 
            // GraphPictureBox1
            // 
            this.GraphPictureBox1.BackColor = System.Drawing.Color.White;
            this.GraphPictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GraphPictureBox1.Location = new System.Drawing.Point(0, 0);
            this.GraphPictureBox1.Name = "GraphPictureBox1";
            this.GraphPictureBox1.Size = new System.Drawing.Size(962, 277);
            this.GraphPictureBox1.TabIndex = 4;
            this.GraphPictureBox1.TabStop = false;
            // 
            // UpdateDisplayTimer
            // 
            this.UpdateDisplayTimer.Tick += new System.EventHandler(this.UpdateDisplayTimer_Tick);
            // 
            // LEDBlinkTimer
            // 
            this.LEDBlinkTimer.Tick += new System.EventHandler(this.LEDBlinkTimer_Tick);
            // 
            // SingleInstanceTimer
            // 
            this.SingleInstanceTimer.Tick += new System.EventHandler(this.SingleInstanceTimer_Tick);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipText = MessageBoxTitle;
            this.notifyIcon1.BalloonTipTitle = MessageBoxTitle;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon"))) ?? System.Drawing.Icon.FromHandle(new System.Drawing.Bitmap(16, 16).GetHicon());
            this.notifyIcon1.Text = MessageBoxTitle;
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
            this.notifyIcon1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDown);
            // 
            // TwoMinuteGuideTimer
            // 
            this.TwoMinuteGuideTimer.Tick += new System.EventHandler(this.TwoMinuteGuideTimer_Tick);
            // 
            // TaskTrayTimer
            // 
            this.TaskTrayTimer.Tick += new System.EventHandler(this.TaskTrayTimer_Tick);
            // 
            // StartAlertsTimer
            // 
            this.StartAlertsTimer.Tick += new System.EventHandler(this.StartAlertsTimer_Tick);
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.ScreenPrintDocument;
            this.printDialog1.UseEXDialog = true;
            // 
            // ScreenPrintDocument
            // 
            this.ScreenPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.ScreenPrintDocument_PrintPage);
            // 
            // ShowTipsTimer
            // 
            this.ShowTipsTimer.Tick += new System.EventHandler(this.ShowTipsTimer_Tick);
            // 
            // MapDataTimer
            // 
            this.MapDataTimer.Tick += new System.EventHandler(this.MapDataTimer_Tick);
            // 
            // IPCheckTimer
            // 
            this.IPCheckTimer.Tick += new System.EventHandler(this.IPCheckTimer_Tick);
            // 
            // GetIPFormTimer
            // 
            this.GetIPFormTimer.Tick += new System.EventHandler(this.GetIPFormTimer_Tick);
            // 
            // CheckChatTimer
            // 
            this.CheckChatTimer.Tick += new System.EventHandler(this.CheckChatTimer_Tick);
            // 
            // OpenFileDialog1
            // 
            this.OpenFileDialog1.FileName = "openFileDialog1";
            // 
            // AlertContextMenuStrip
            // 
            this.AlertContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.testAlertSoundToolStripMenuItem,
            this.testRemoteAlertSoundToolStripMenuItem});
            this.AlertContextMenuStrip.Name = "AlertContextMenuStrip";
            this.AlertContextMenuStrip.Size = new System.Drawing.Size(244, 52);
            // 
            // testAlertSoundToolStripMenuItem
            // 
            this.testAlertSoundToolStripMenuItem.Name = "testAlertSoundToolStripMenuItem";
            this.testAlertSoundToolStripMenuItem.Size = new System.Drawing.Size(243, 24);
            this.testAlertSoundToolStripMenuItem.Text = "Test &Alert Sound";
            this.testAlertSoundToolStripMenuItem.Click += new System.EventHandler(this.testAlertSoundToolStripMenuItem_Click);
            // 
            // testRemoteAlertSoundToolStripMenuItem
            // 
            this.testRemoteAlertSoundToolStripMenuItem.Name = "testRemoteAlertSoundToolStripMenuItem";
            this.testRemoteAlertSoundToolStripMenuItem.Size = new System.Drawing.Size(243, 24);
            this.testRemoteAlertSoundToolStripMenuItem.Text = "Test &Remote Alert Sound";
            this.testRemoteAlertSoundToolStripMenuItem.Click += new System.EventHandler(this.testRemoteAlertSoundToolStripMenuItem_Click);
            // 
            // ShowMainMapTimer
            // 
            this.ShowMainMapTimer.Tick += new System.EventHandler(this.ShowMainMapTimer_Tick);
            // 
            // GeneralCheckTimer
            // 
            this.GeneralCheckTimer.Tick += new System.EventHandler(this.GeneralCheckTimer_Tick);
            // 
            // FolderBrowserDialog1
            // 
            this.FolderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // MessagesCheckTimer
            // 
            this.MessagesCheckTimer.Tick += new System.EventHandler(this.MessagesCheckTimer_Tick);
            // 
            // RegistrationTimer
            // 
            this.RegistrationTimer.Tick += new System.EventHandler(this.RegistrationTimer_Tick);
            // 
            // SpreadsheetContextMenuStrip
            // 
            this.SpreadsheetContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewCurrentSpreadsheetToolStripMenuItem,
            this.viewHistoricalSpreadsheetToolStripMenuItem});
            this.SpreadsheetContextMenuStrip.Name = "SpreadsheetContextMenuStrip";
            this.SpreadsheetContextMenuStrip.Size = new System.Drawing.Size(264, 52);
            // 
            // viewCurrentSpreadsheetToolStripMenuItem
            // 
            this.viewCurrentSpreadsheetToolStripMenuItem.Name = "viewCurrentSpreadsheetToolStripMenuItem";
            this.viewCurrentSpreadsheetToolStripMenuItem.Size = new System.Drawing.Size(263, 24);
            this.viewCurrentSpreadsheetToolStripMenuItem.Text = "View Current Spreadsheet";
            this.viewCurrentSpreadsheetToolStripMenuItem.Click += new System.EventHandler(this.viewCurrentSpreadsheetToolStripMenuItem_Click);
            // 
            // viewHistoricalSpreadsheetToolStripMenuItem
            // 
            this.viewHistoricalSpreadsheetToolStripMenuItem.Name = "viewHistoricalSpreadsheetToolStripMenuItem";
            this.viewHistoricalSpreadsheetToolStripMenuItem.Size = new System.Drawing.Size(263, 24);
            this.viewHistoricalSpreadsheetToolStripMenuItem.Text = "View Historical Spreadsheet";
            this.viewHistoricalSpreadsheetToolStripMenuItem.Click += new System.EventHandler(this.viewHistoricalSpreadsheetToolStripMenuItem_Click);
            // 
            // GG4ImportTimer
            // 
            this.GG4ImportTimer.Tick += new System.EventHandler(this.GG4ImportTimer_Tick);
            // 
            // testHTTPToolStripMenuItem
            // 
            this.testHTTPToolStripMenuItem.Name = "testHTTPToolStripMenuItem";
            this.testHTTPToolStripMenuItem.Size = new System.Drawing.Size(289, 24);
            this.testHTTPToolStripMenuItem.Text = "Test HTTP";
            this.testHTTPToolStripMenuItem.Click += new System.EventHandler(this.testHTTPToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(962, 505);
            this.Controls.Add(this.GraphPanel);
            this.Controls.Add(this.UpperPanel);
            this.Controls.Add(this.ButtonPanel);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = MessageBoxTitle;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ButtonPanel.ResumeLayout(false);
            this.ButtonPanel.PerformLayout();
            this.UpperPanel.ResumeLayout(false);
            this.SoundsGroupBox.ResumeLayout(false);
            this.SoundsGroupBox.PerformLayout();
            this.AlertLevelGroupBox.ResumeLayout(false);
            this.AlertLevelGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AlertMultNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertNumericUpDown)).EndInit();
            this.TimeGroupBox.ResumeLayout(false);
            this.TimeGroupBox.PerformLayout();
            this.CountsGroupBox.ResumeLayout(false);
            this.CountsGroupBox.PerformLayout();
            this.GraphPanel.ResumeLayout(false);
            this.ActiveGraphPanel.ResumeLayout(false);
            this.ActiveGraphDrawPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ActiveGraphPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MapLegendPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NuclearPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GraphPictureBox1)).EndInit();
            this.AlertContextMenuStrip.ResumeLayout(false);
            this.SpreadsheetContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
