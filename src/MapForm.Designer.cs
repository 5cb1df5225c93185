namespace TelvoTor
{
	public partial class MapForm
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapForm));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.printMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.printMapScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveMapScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.downloadMapDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.downloadCityStreetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showSecondMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showCrosshairsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showCityNamesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showNuclearNamesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showLatLongLinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.createShowPictureinPictureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.spinGlobeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.trendingGraphsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.alertLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.averageGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dontCenterOnRemoteStationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mapLayersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showCountiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showInterstateHighwaysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showSecondaryRoadsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showRailroadsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showAirportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showNuclearSitesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showLakesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showRiversToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showSecondaryRiversToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showStreetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.monitoringStationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.listToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.closeAllGraphsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.disallowedStationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewMapsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewMap1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewMap2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewMap3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewMap4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewMap5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewMap6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewMap7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewMap8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewMap9ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewMap10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.goToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.uSAMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.alaskaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.hawaiiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.anyUSStateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.anyCountryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.anyContinentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.yourMonitoringStationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.goToRadiationNetworkcomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showNetworkMessagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.webQuickLinksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.citiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.uSCountiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.uSAirportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.nuclearSitesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.uSLakesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cityStreetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.findCoordinatesOnTheMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearSearchesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.findMaximumCPMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.findMinimumCPMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setYourCoordinatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.universalChatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.privateChatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pauseSendCPMDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.equalizeReadingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.radiationNetworkOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openGPSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.troubleshootNetworkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.troubleshootGPSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.TopPanel = new System.Windows.Forms.Panel();
			this.OptionsButton = new System.Windows.Forms.Button();
			this.ViewGraphsButton = new System.Windows.Forms.Button();
			this.NotEqualizedButton = new System.Windows.Forms.Button();
			this.DisableSendCPMButton = new System.Windows.Forms.Button();
			this.QuickLinksButton = new System.Windows.Forms.Button();
			this.EqualizeButton = new System.Windows.Forms.Button();
			this.OpenGPSButton = new System.Windows.Forms.Button();
			this.PrintButton = new System.Windows.Forms.Button();
			this.ShowCityNamesButton = new System.Windows.Forms.Button();
			this.ShowCrossHairsButton = new System.Windows.Forms.Button();
			this.GoToCysaNiaButton = new System.Windows.Forms.Button();
			this.UniversalChatButton = new System.Windows.Forms.Button();
			this.ClearSearchesButton = new System.Windows.Forms.Button();
			this.SaveMapButton = new System.Windows.Forms.Button();
			this.LatLongLabel = new System.Windows.Forms.Label();
			this.BottomPanel = new System.Windows.Forms.Panel();
			this.MeasureDistanceButton = new System.Windows.Forms.Button();
			this.MapScaleLabel = new System.Windows.Forms.Label();
			this.StationCountLabel = new System.Windows.Forms.Label();
			this.ZoomLabel = new System.Windows.Forms.Label();
			this.LeftPanel = new System.Windows.Forms.Panel();
			this.ShowStreetsButton = new System.Windows.Forms.Button();
			this.PIPButton = new System.Windows.Forms.Button();
			this.ShowRivers2Button = new System.Windows.Forms.Button();
			this.ShowRoads2Button = new System.Windows.Forms.Button();
			this.ShowRiversButton = new System.Windows.Forms.Button();
			this.ShowLakesButton = new System.Windows.Forms.Button();
			this.ShowNuclearSitesButton = new System.Windows.Forms.Button();
			this.ShowAirportsButton = new System.Windows.Forms.Button();
			this.ShowRailroadsButton = new System.Windows.Forms.Button();
			this.ShowRoadsButton = new System.Windows.Forms.Button();
			this.ShowCountiesButton = new System.Windows.Forms.Button();
			this.RightPanel = new System.Windows.Forms.Panel();
			this.GoToStationButton = new System.Windows.Forms.Button();
			this.GoToCountryButton = new System.Windows.Forms.Button();
			this.GoToContinentButton = new System.Windows.Forms.Button();
			this.GoToHawaiiButton = new System.Windows.Forms.Button();
			this.GoToAlaskaButton = new System.Windows.Forms.Button();
			this.GoToStateButton = new System.Windows.Forms.Button();
			this.ZoomUSAButton = new System.Windows.Forms.Button();
			this.ZoomOutButton = new System.Windows.Forms.Button();
			this.ZoomInButton = new System.Windows.Forms.Button();
			this.GoRightButton = new System.Windows.Forms.Button();
			this.GoLeftButton = new System.Windows.Forms.Button();
			this.GoDownButton = new System.Windows.Forms.Button();
			this.GoUpButton = new System.Windows.Forms.Button();
			this.PicturePanel = new System.Windows.Forms.Panel();
			this.ChatPopupButton = new System.Windows.Forms.Button();
			this.PIP1PicturePanel = new System.Windows.Forms.Panel();
			this.PIP1DrawPanel = new System.Windows.Forms.Panel();
			this.PIP1PictureBox = new System.Windows.Forms.PictureBox();
			this.PIP1BottomPanel = new System.Windows.Forms.Panel();
			this.PIP1BottomLabel = new System.Windows.Forms.Label();
			this.PIP1TopPanel = new System.Windows.Forms.Panel();
			this.PIP1LocationButton = new System.Windows.Forms.Button();
			this.PIP1OptionsButton = new System.Windows.Forms.Button();
			this.PIP1HelpButton = new System.Windows.Forms.Button();
			this.PIP1SizeDownButton = new System.Windows.Forms.Button();
			this.PIP1ZoomOutButton = new System.Windows.Forms.Button();
			this.PIP1HideButton = new System.Windows.Forms.Button();
			this.PIP1ZoomInButton = new System.Windows.Forms.Button();
			this.PIP1SizeUpButton = new System.Windows.Forms.Button();
			this.PIP1PanelLabel = new System.Windows.Forms.Label();
			this.GPSPanel = new System.Windows.Forms.Panel();
			this.GPSBearingValLabel = new System.Windows.Forms.Label();
			this.GPSBearingLabel = new System.Windows.Forms.Label();
			this.GPSDirectionValLabel = new System.Windows.Forms.Label();
			this.GPSDirectionLabel = new System.Windows.Forms.Label();
			this.GPSSpeedValLabel = new System.Windows.Forms.Label();
			this.GPSSpeedLabel = new System.Windows.Forms.Label();
			this.GPSAltitudeValLabel = new System.Windows.Forms.Label();
			this.GPSAltitudeLabel = new System.Windows.Forms.Label();
			this.GPSLongitudeValLabel = new System.Windows.Forms.Label();
			this.GPSLongitudeLabel = new System.Windows.Forms.Label();
			this.GPSLatitudeValLabel = new System.Windows.Forms.Label();
			this.GPSLatitudeLabel = new System.Windows.Forms.Label();
			this.GPSStatusValLabel = new System.Windows.Forms.Label();
			this.GPSStatusLabel = new System.Windows.Forms.Label();
			this.GPSTopPanel = new System.Windows.Forms.Panel();
			this.AHelpButton = new System.Windows.Forms.Button();
			this.ShowGPSTrailNoButton = new System.Windows.Forms.Button();
			this.CenterMapNoButton = new System.Windows.Forms.Button();
			this.GPSShutDownButton = new System.Windows.Forms.Button();
			this.GPSSimulateButton = new System.Windows.Forms.Button();
			this.HideGPSPanelButton = new System.Windows.Forms.Button();
			this.ShowGPSTrailButton = new System.Windows.Forms.Button();
			this.CenterMapButton = new System.Windows.Forms.Button();
			this.GPSPanelLabel = new System.Windows.Forms.Label();
			this.MainMapPictureBox = new System.Windows.Forms.PictureBox();
			this.MainToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.MapContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.coordinatesNotFoundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ShowNearestMonitoringStationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showHistoricalGraphForToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.GoToNearestCityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.goToNearestUSCountySeatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.goToNearestNuclearSiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.goToNearestUSLakeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.goToClickedPointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.closeMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.CysaNiaJoinTimer = new System.Windows.Forms.Timer(this.components);
			this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.MapPrintDocument = new System.Drawing.Printing.PrintDocument();
			this.PrintDialog1 = new System.Windows.Forms.PrintDialog();
			this.SpinGlobeTimer = new System.Windows.Forms.Timer(this.components);
			this.GPSStatusTimer = new System.Windows.Forms.Timer(this.components);
			this.FirstMinTimer = new System.Windows.Forms.Timer(this.components);
			this.StreetsDownloadTimer = new System.Windows.Forms.Timer(this.components);
			this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.FolderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.AverageGraphButton = new System.Windows.Forms.Button();
			this.menuStrip1.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.BottomPanel.SuspendLayout();
			this.LeftPanel.SuspendLayout();
			this.RightPanel.SuspendLayout();
			this.PicturePanel.SuspendLayout();
			this.PIP1PicturePanel.SuspendLayout();
			this.PIP1DrawPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.PIP1PictureBox).BeginInit();
			this.PIP1BottomPanel.SuspendLayout();
			this.PIP1TopPanel.SuspendLayout();
			this.GPSPanel.SuspendLayout();
			this.GPSTopPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.MainMapPictureBox).BeginInit();
			this.MapContextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.fileToolStripMenuItem,
				this.viewToolStripMenuItem,
				this.mapLayersToolStripMenuItem,
				this.monitoringStationsToolStripMenuItem,
				this.viewMapsToolStripMenuItem,
				this.goToToolStripMenuItem,
				this.searchToolStripMenuItem,
				this.toolsToolStripMenuItem,
				this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(750, 28);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.printMapToolStripMenuItem,
				this.printMapScreenToolStripMenuItem,
				this.saveMapToolStripMenuItem,
				this.saveMapScreenToolStripMenuItem,
				this.downloadMapDataToolStripMenuItem,
				this.downloadCityStreetsToolStripMenuItem,
				this.closeToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(44, 24);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// printMapToolStripMenuItem
			// 
			this.printMapToolStripMenuItem.Name = "printMapToolStripMenuItem";
			this.printMapToolStripMenuItem.Size = new System.Drawing.Size(225, 24);
			this.printMapToolStripMenuItem.Text = "&Print Map";
			this.printMapToolStripMenuItem.Click += new System.EventHandler(this.printMapToolStripMenuItem_Click);
			// 
			// printMapScreenToolStripMenuItem
			// 
			this.printMapScreenToolStripMenuItem.Name = "printMapScreenToolStripMenuItem";
			this.printMapScreenToolStripMenuItem.Size = new System.Drawing.Size(225, 24);
			this.printMapScreenToolStripMenuItem.Text = "Print Map Scr&een";
			this.printMapScreenToolStripMenuItem.Click += new System.EventHandler(this.printMapScreenToolStripMenuItem_Click);
			// 
			// saveMapToolStripMenuItem
			// 
			this.saveMapToolStripMenuItem.Name = "saveMapToolStripMenuItem";
			this.saveMapToolStripMenuItem.Size = new System.Drawing.Size(225, 24);
			this.saveMapToolStripMenuItem.Text = "&Save Map";
			this.saveMapToolStripMenuItem.Click += new System.EventHandler(this.saveMapToolStripMenuItem_Click);
			// 
			// saveMapScreenToolStripMenuItem
			// 
			this.saveMapScreenToolStripMenuItem.Name = "saveMapScreenToolStripMenuItem";
			this.saveMapScreenToolStripMenuItem.Size = new System.Drawing.Size(225, 24);
			this.saveMapScreenToolStripMenuItem.Text = "Save M&ap Screen";
			this.saveMapScreenToolStripMenuItem.Click += new System.EventHandler(this.saveMapScreenToolStripMenuItem_Click);
			// 
			// downloadMapDataToolStripMenuItem
			// 
			this.downloadMapDataToolStripMenuItem.Name = "downloadMapDataToolStripMenuItem";
			this.downloadMapDataToolStripMenuItem.Size = new System.Drawing.Size(225, 24);
			this.downloadMapDataToolStripMenuItem.Text = "Download Map Data";
			this.downloadMapDataToolStripMenuItem.Click += new System.EventHandler(this.downloadMapDataToolStripMenuItem_Click);
			// 
			// downloadCityStreetsToolStripMenuItem
			// 
			this.downloadCityStreetsToolStripMenuItem.Name = "downloadCityStreetsToolStripMenuItem";
			this.downloadCityStreetsToolStripMenuItem.Size = new System.Drawing.Size(225, 24);
			this.downloadCityStreetsToolStripMenuItem.Text = "&Download City Streets";
			this.downloadCityStreetsToolStripMenuItem.Click += new System.EventHandler(this.downloadCityStreetsToolStripMenuItem_Click);
			// 
			// closeToolStripMenuItem
			// 
			this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
			this.closeToolStripMenuItem.Size = new System.Drawing.Size(225, 24);
			this.closeToolStripMenuItem.Text = "&Close";
			this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.zoomInToolStripMenuItem,
				this.zoomOutToolStripMenuItem,
				this.showSecondMapToolStripMenuItem,
				this.showCrosshairsToolStripMenuItem,
				this.showCityNamesToolStripMenuItem,
				this.showNuclearNamesToolStripMenuItem,
				this.showLatLongLinesToolStripMenuItem,
				this.createShowPictureinPictureToolStripMenuItem,
				this.spinGlobeToolStripMenuItem,
				this.trendingGraphsToolStripMenuItem,
				this.alertLogToolStripMenuItem,
				this.averageGraphToolStripMenuItem,
				this.dontCenterOnRemoteStationToolStripMenuItem});
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.Size = new System.Drawing.Size(53, 24);
			this.viewToolStripMenuItem.Text = "&View";
			// 
			// zoomInToolStripMenuItem
			// 
			this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
			this.zoomInToolStripMenuItem.Size = new System.Drawing.Size(302, 24);
			this.zoomInToolStripMenuItem.Text = "Zoom &In";
			this.zoomInToolStripMenuItem.Click += new System.EventHandler(this.zoomInToolStripMenuItem_Click);
			// 
			// zoomOutToolStripMenuItem
			// 
			this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
			this.zoomOutToolStripMenuItem.Size = new System.Drawing.Size(302, 24);
			this.zoomOutToolStripMenuItem.Text = "Zoom &Out";
			this.zoomOutToolStripMenuItem.Click += new System.EventHandler(this.zoomOutToolStripMenuItem_Click);
			// 
			// showSecondMapToolStripMenuItem
			// 
			this.showSecondMapToolStripMenuItem.Name = "showSecondMapToolStripMenuItem";
			this.showSecondMapToolStripMenuItem.Size = new System.Drawing.Size(302, 24);
			this.showSecondMapToolStripMenuItem.Text = "Show Second &Map";
			this.showSecondMapToolStripMenuItem.Click += new System.EventHandler(this.showSecondMapToolStripMenuItem_Click);
			// 
			// showCrosshairsToolStripMenuItem
			// 
			this.showCrosshairsToolStripMenuItem.Name = "showCrosshairsToolStripMenuItem";
			this.showCrosshairsToolStripMenuItem.Size = new System.Drawing.Size(302, 24);
			this.showCrosshairsToolStripMenuItem.Text = "Show Crosshairs";
			this.showCrosshairsToolStripMenuItem.Click += new System.EventHandler(this.showCrosshairsToolStripMenuItem_Click);
			// 
			// showCityNamesToolStripMenuItem
			// 
			this.showCityNamesToolStripMenuItem.Name = "showCityNamesToolStripMenuItem";
			this.showCityNamesToolStripMenuItem.Size = new System.Drawing.Size(302, 24);
			this.showCityNamesToolStripMenuItem.Text = "Show City &Names";
			this.showCityNamesToolStripMenuItem.Click += new System.EventHandler(this.showCityNamesToolStripMenuItem_Click);
			// 
			// showNuclearNamesToolStripMenuItem
			// 
			this.showNuclearNamesToolStripMenuItem.Name = "showNuclearNamesToolStripMenuItem";
			this.showNuclearNamesToolStripMenuItem.Size = new System.Drawing.Size(302, 24);
			this.showNuclearNamesToolStripMenuItem.Text = "Show N&uclear Names";
			this.showNuclearNamesToolStripMenuItem.Click += new System.EventHandler(this.showNuclearNamesToolStripMenuItem_Click);
			// 
			// showLatLongLinesToolStripMenuItem
			// 
			this.showLatLongLinesToolStripMenuItem.Name = "showLatLongLinesToolStripMenuItem";
			this.showLatLongLinesToolStripMenuItem.Size = new System.Drawing.Size(302, 24);
			this.showLatLongLinesToolStripMenuItem.Text = "Show &Lat/Long Lines";
			this.showLatLongLinesToolStripMenuItem.Click += new System.EventHandler(this.showLatLongLinesToolStripMenuItem_Click);
			// 
			// createShowPictureinPictureToolStripMenuItem
			// 
			this.createShowPictureinPictureToolStripMenuItem.Name = "createShowPictureinPictureToolStripMenuItem";
			this.createShowPictureinPictureToolStripMenuItem.Size = new System.Drawing.Size(302, 24);
			this.createShowPictureinPictureToolStripMenuItem.Text = "Create/Show &Picture-in-Picture";
			this.createShowPictureinPictureToolStripMenuItem.Click += new System.EventHandler(this.createShowPictureinPictureToolStripMenuItem_Click);
			// 
			// spinGlobeToolStripMenuItem
			// 
			this.spinGlobeToolStripMenuItem.Name = "spinGlobeToolStripMenuItem";
			this.spinGlobeToolStripMenuItem.Size = new System.Drawing.Size(302, 24);
			this.spinGlobeToolStripMenuItem.Text = "&Spin Globe";
			this.spinGlobeToolStripMenuItem.Click += new System.EventHandler(this.spinGlobeToolStripMenuItem_Click);
			// 
			// trendingGraphsToolStripMenuItem
			// 
			this.trendingGraphsToolStripMenuItem.Name = "trendingGraphsToolStripMenuItem";
			this.trendingGraphsToolStripMenuItem.Size = new System.Drawing.Size(302, 24);
			this.trendingGraphsToolStripMenuItem.Text = "&Trending Graphs";
			this.trendingGraphsToolStripMenuItem.Click += new System.EventHandler(this.trendingGraphsToolStripMenuItem_Click);
			// 
			// alertLogToolStripMenuItem
			// 
			this.alertLogToolStripMenuItem.Name = "alertLogToolStripMenuItem";
			this.alertLogToolStripMenuItem.Size = new System.Drawing.Size(302, 24);
			this.alertLogToolStripMenuItem.Text = "&Alert Log";
			this.alertLogToolStripMenuItem.Click += new System.EventHandler(this.alertLogToolStripMenuItem_Click);
			// 
			// averageGraphToolStripMenuItem
			// 
			this.averageGraphToolStripMenuItem.Name = "averageGraphToolStripMenuItem";
			this.averageGraphToolStripMenuItem.Size = new System.Drawing.Size(302, 24);
			this.averageGraphToolStripMenuItem.Text = "Average &Graph for Entire Network";
			this.averageGraphToolStripMenuItem.Click += new System.EventHandler(this.averageGraphToolStripMenuItem_Click);
			// 
			// dontCenterOnRemoteStationToolStripMenuItem
			// 
			this.dontCenterOnRemoteStationToolStripMenuItem.Name = "dontCenterOnRemoteStationToolStripMenuItem";
			this.dontCenterOnRemoteStationToolStripMenuItem.Size = new System.Drawing.Size(302, 24);
			this.dontCenterOnRemoteStationToolStripMenuItem.Text = "Don't Center on Remote Station";
			this.dontCenterOnRemoteStationToolStripMenuItem.Click += new System.EventHandler(this.dontCenterOnRemoteStationToolStripMenuItem_Click);
			// 
			// mapLayersToolStripMenuItem
			// 
			this.mapLayersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.showCountiesToolStripMenuItem,
				this.showInterstateHighwaysToolStripMenuItem,
				this.showSecondaryRoadsToolStripMenuItem,
				this.showRailroadsToolStripMenuItem,
				this.showAirportsToolStripMenuItem,
				this.showNuclearSitesToolStripMenuItem,
				this.showLakesToolStripMenuItem,
				this.showRiversToolStripMenuItem,
				this.showSecondaryRiversToolStripMenuItem,
				this.showStreetsToolStripMenuItem});
			this.mapLayersToolStripMenuItem.Name = "mapLayersToolStripMenuItem";
			this.mapLayersToolStripMenuItem.Size = new System.Drawing.Size(96, 24);
			this.mapLayersToolStripMenuItem.Text = "&Map Layers";
			// 
			// showCountiesToolStripMenuItem
			// 
			this.showCountiesToolStripMenuItem.Name = "showCountiesToolStripMenuItem";
			this.showCountiesToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
			this.showCountiesToolStripMenuItem.Text = "Show &Counties";
			this.showCountiesToolStripMenuItem.Click += new System.EventHandler(this.showCountiesToolStripMenuItem_Click);
			// 
			// showInterstateHighwaysToolStripMenuItem
			// 
			this.showInterstateHighwaysToolStripMenuItem.Name = "showInterstateHighwaysToolStripMenuItem";
			this.showInterstateHighwaysToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
			this.showInterstateHighwaysToolStripMenuItem.Text = "Show &Interstate Highways";
			this.showInterstateHighwaysToolStripMenuItem.Click += new System.EventHandler(this.showInterstateHighwaysToolStripMenuItem_Click);
			// 
			// showSecondaryRoadsToolStripMenuItem
			// 
			this.showSecondaryRoadsToolStripMenuItem.Name = "showSecondaryRoadsToolStripMenuItem";
			this.showSecondaryRoadsToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
			this.showSecondaryRoadsToolStripMenuItem.Text = "Show S&econdary Roads";
			this.showSecondaryRoadsToolStripMenuItem.Click += new System.EventHandler(this.showSecondaryRoadsToolStripMenuItem_Click);
			// 
			// showRailroadsToolStripMenuItem
			// 
			this.showRailroadsToolStripMenuItem.Name = "showRailroadsToolStripMenuItem";
			this.showRailroadsToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
			this.showRailroadsToolStripMenuItem.Text = "Show R&ailroads";
			this.showRailroadsToolStripMenuItem.Click += new System.EventHandler(this.showRailroadsToolStripMenuItem_Click);
			// 
			// showAirportsToolStripMenuItem
			// 
			this.showAirportsToolStripMenuItem.Name = "showAirportsToolStripMenuItem";
			this.showAirportsToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
			this.showAirportsToolStripMenuItem.Text = "S&how Airports";
			this.showAirportsToolStripMenuItem.Click += new System.EventHandler(this.showAirportsToolStripMenuItem_Click);
			// 
			// showNuclearSitesToolStripMenuItem
			// 
			this.showNuclearSitesToolStripMenuItem.Name = "showNuclearSitesToolStripMenuItem";
			this.showNuclearSitesToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
			this.showNuclearSitesToolStripMenuItem.Text = "Show &Nuclear Sites";
			this.showNuclearSitesToolStripMenuItem.Click += new System.EventHandler(this.showNuclearSitesToolStripMenuItem_Click);
			// 
			// showLakesToolStripMenuItem
			// 
			this.showLakesToolStripMenuItem.Name = "showLakesToolStripMenuItem";
			this.showLakesToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
			this.showLakesToolStripMenuItem.Text = "Show &Lakes";
			this.showLakesToolStripMenuItem.Click += new System.EventHandler(this.showLakesToolStripMenuItem_Click);
			// 
			// showRiversToolStripMenuItem
			// 
			this.showRiversToolStripMenuItem.Name = "showRiversToolStripMenuItem";
			this.showRiversToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
			this.showRiversToolStripMenuItem.Text = "Show &Rivers";
			this.showRiversToolStripMenuItem.Click += new System.EventHandler(this.showRiversToolStripMenuItem_Click);
			// 
			// showSecondaryRiversToolStripMenuItem
			// 
			this.showSecondaryRiversToolStripMenuItem.Name = "showSecondaryRiversToolStripMenuItem";
			this.showSecondaryRiversToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
			this.showSecondaryRiversToolStripMenuItem.Text = "Show Secondary Rivers";
			this.showSecondaryRiversToolStripMenuItem.Click += new System.EventHandler(this.showSecondaryRiversToolStripMenuItem_Click);
			// 
			// showStreetsToolStripMenuItem
			// 
			this.showStreetsToolStripMenuItem.Name = "showStreetsToolStripMenuItem";
			this.showStreetsToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
			this.showStreetsToolStripMenuItem.Text = "Show S&treets";
			this.showStreetsToolStripMenuItem.Click += new System.EventHandler(this.showStreetsToolStripMenuItem_Click);
			// 
			// monitoringStationsToolStripMenuItem
			// 
			this.monitoringStationsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.listToolStripMenuItem,
				this.closeAllGraphsToolStripMenuItem,
				this.disallowedStationsToolStripMenuItem,
				this.optionsStatusToolStripMenuItem});
			this.monitoringStationsToolStripMenuItem.Name = "monitoringStationsToolStripMenuItem";
			this.monitoringStationsToolStripMenuItem.Size = new System.Drawing.Size(152, 24);
			this.monitoringStationsToolStripMenuItem.Text = "M&onitoring Stations";
			// 
			// listToolStripMenuItem
			// 
			this.listToolStripMenuItem.Name = "listToolStripMenuItem";
			this.listToolStripMenuItem.Size = new System.Drawing.Size(209, 24);
			this.listToolStripMenuItem.Text = "&List";
			this.listToolStripMenuItem.Click += new System.EventHandler(this.listToolStripMenuItem_Click);
			// 
			// closeAllGraphsToolStripMenuItem
			// 
			this.closeAllGraphsToolStripMenuItem.Name = "closeAllGraphsToolStripMenuItem";
			this.closeAllGraphsToolStripMenuItem.Size = new System.Drawing.Size(209, 24);
			this.closeAllGraphsToolStripMenuItem.Text = "&Close All Graphs";
			this.closeAllGraphsToolStripMenuItem.Click += new System.EventHandler(this.closeAllGraphsToolStripMenuItem_Click);
			// 
			// disallowedStationsToolStripMenuItem
			// 
			this.disallowedStationsToolStripMenuItem.Name = "disallowedStationsToolStripMenuItem";
			this.disallowedStationsToolStripMenuItem.Size = new System.Drawing.Size(209, 24);
			this.disallowedStationsToolStripMenuItem.Text = "&Disallowed Stations";
			this.disallowedStationsToolStripMenuItem.Click += new System.EventHandler(this.disallowedStationsToolStripMenuItem_Click);
			// 
			// optionsStatusToolStripMenuItem
			// 
			this.optionsStatusToolStripMenuItem.Name = "optionsStatusToolStripMenuItem";
			this.optionsStatusToolStripMenuItem.Size = new System.Drawing.Size(209, 24);
			this.optionsStatusToolStripMenuItem.Text = "&Options Status";
			this.optionsStatusToolStripMenuItem.Click += new System.EventHandler(this.optionsStatusToolStripMenuItem_Click);
			// 
			// viewMapsToolStripMenuItem
			// 
			this.viewMapsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.viewMap1ToolStripMenuItem,
				this.viewMap2ToolStripMenuItem,
				this.viewMap3ToolStripMenuItem,
				this.viewMap4ToolStripMenuItem,
				this.viewMap5ToolStripMenuItem,
				this.viewMap6ToolStripMenuItem,
				this.viewMap7ToolStripMenuItem,
				this.viewMap8ToolStripMenuItem,
				this.viewMap9ToolStripMenuItem,
				this.viewMap10ToolStripMenuItem});
			this.viewMapsToolStripMenuItem.Name = "viewMapsToolStripMenuItem";
			this.viewMapsToolStripMenuItem.Size = new System.Drawing.Size(111, 24);
			this.viewMapsToolStripMenuItem.Text = "&Custom Maps";
			// 
			// viewMap1ToolStripMenuItem
			// 
			this.viewMap1ToolStripMenuItem.Name = "viewMap1ToolStripMenuItem";
			this.viewMap1ToolStripMenuItem.Size = new System.Drawing.Size(164, 24);
			this.viewMap1ToolStripMenuItem.Text = "View Map 1";
			this.viewMap1ToolStripMenuItem.Click += new System.EventHandler(this.viewMap1ToolStripMenuItem_Click);
			// 
			// viewMap2ToolStripMenuItem
			// 
			this.viewMap2ToolStripMenuItem.Name = "viewMap2ToolStripMenuItem";
			this.viewMap2ToolStripMenuItem.Size = new System.Drawing.Size(164, 24);
			this.viewMap2ToolStripMenuItem.Text = "View Map 2";
			this.viewMap2ToolStripMenuItem.Click += new System.EventHandler(this.viewMap2ToolStripMenuItem_Click);
			// 
			// viewMap3ToolStripMenuItem
			// 
			this.viewMap3ToolStripMenuItem.Name = "viewMap3ToolStripMenuItem";
			this.viewMap3ToolStripMenuItem.Size = new System.Drawing.Size(164, 24);
			this.viewMap3ToolStripMenuItem.Text = "View Map 3";
			this.viewMap3ToolStripMenuItem.Click += new System.EventHandler(this.viewMap3ToolStripMenuItem_Click);
			// 
			// viewMap4ToolStripMenuItem
			// 
			this.viewMap4ToolStripMenuItem.Name = "viewMap4ToolStripMenuItem";
			this.viewMap4ToolStripMenuItem.Size = new System.Drawing.Size(164, 24);
			this.viewMap4ToolStripMenuItem.Text = "View Map 4";
			this.viewMap4ToolStripMenuItem.Click += new System.EventHandler(this.viewMap4ToolStripMenuItem_Click);
			// 
			// viewMap5ToolStripMenuItem
			// 
			this.viewMap5ToolStripMenuItem.Name = "viewMap5ToolStripMenuItem";
			this.viewMap5ToolStripMenuItem.Size = new System.Drawing.Size(164, 24);
			this.viewMap5ToolStripMenuItem.Text = "View Map 5";
			this.viewMap5ToolStripMenuItem.Click += new System.EventHandler(this.viewMap5ToolStripMenuItem_Click);
			// 
			// viewMap6ToolStripMenuItem
			// 
			this.viewMap6ToolStripMenuItem.Name = "viewMap6ToolStripMenuItem";
			this.viewMap6ToolStripMenuItem.Size = new System.Drawing.Size(164, 24);
			this.viewMap6ToolStripMenuItem.Text = "View Map 6";
			this.viewMap6ToolStripMenuItem.Click += new System.EventHandler(this.viewMap6ToolStripMenuItem_Click);
			// 
			// viewMap7ToolStripMenuItem
			// 
			this.viewMap7ToolStripMenuItem.Name = "viewMap7ToolStripMenuItem";
			this.viewMap7ToolStripMenuItem.Size = new System.Drawing.Size(164, 24);
			this.viewMap7ToolStripMenuItem.Text = "View Map 7";
			this.viewMap7ToolStripMenuItem.Click += new System.EventHandler(this.viewMap7ToolStripMenuItem_Click);
			// 
			// viewMap8ToolStripMenuItem
			// 
			this.viewMap8ToolStripMenuItem.Name = "viewMap8ToolStripMenuItem";
			this.viewMap8ToolStripMenuItem.Size = new System.Drawing.Size(164, 24);
			this.viewMap8ToolStripMenuItem.Text = "View Map 8";
			this.viewMap8ToolStripMenuItem.Click += new System.EventHandler(this.viewMap8ToolStripMenuItem_Click);
			// 
			// viewMap9ToolStripMenuItem
			// 
			this.viewMap9ToolStripMenuItem.Name = "viewMap9ToolStripMenuItem";
			this.viewMap9ToolStripMenuItem.Size = new System.Drawing.Size(164, 24);
			this.viewMap9ToolStripMenuItem.Text = "View Map 9";
			this.viewMap9ToolStripMenuItem.Click += new System.EventHandler(this.viewMap9ToolStripMenuItem_Click);
			// 
			// viewMap10ToolStripMenuItem
			// 
			this.viewMap10ToolStripMenuItem.Name = "viewMap10ToolStripMenuItem";
			this.viewMap10ToolStripMenuItem.Size = new System.Drawing.Size(164, 24);
			this.viewMap10ToolStripMenuItem.Text = "View Map 10";
			this.viewMap10ToolStripMenuItem.Click += new System.EventHandler(this.viewMap10ToolStripMenuItem_Click);
			// 
			// goToToolStripMenuItem
			// 
			this.goToToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.uSAMapToolStripMenuItem,
				this.alaskaToolStripMenuItem,
				this.hawaiiToolStripMenuItem,
				this.anyUSStateToolStripMenuItem,
				this.anyCountryToolStripMenuItem,
				this.anyContinentToolStripMenuItem,
				this.yourMonitoringStationToolStripMenuItem,
				this.goToRadiationNetworkcomToolStripMenuItem,
				this.showNetworkMessagesToolStripMenuItem,
				this.webQuickLinksToolStripMenuItem});
			this.goToToolStripMenuItem.Name = "goToToolStripMenuItem";
			this.goToToolStripMenuItem.Size = new System.Drawing.Size(61, 24);
			this.goToToolStripMenuItem.Text = "&Go To";
			// 
			// uSAMapToolStripMenuItem
			// 
			this.uSAMapToolStripMenuItem.Name = "uSAMapToolStripMenuItem";
			this.uSAMapToolStripMenuItem.Size = new System.Drawing.Size(230, 24);
			this.uSAMapToolStripMenuItem.Text = "&USA Map";
			this.uSAMapToolStripMenuItem.Click += new System.EventHandler(this.uSAMapToolStripMenuItem_Click);
			// 
			// alaskaToolStripMenuItem
			// 
			this.alaskaToolStripMenuItem.Name = "alaskaToolStripMenuItem";
			this.alaskaToolStripMenuItem.Size = new System.Drawing.Size(230, 24);
			this.alaskaToolStripMenuItem.Text = "&Alaska";
			this.alaskaToolStripMenuItem.Click += new System.EventHandler(this.alaskaToolStripMenuItem_Click);
			// 
			// hawaiiToolStripMenuItem
			// 
			this.hawaiiToolStripMenuItem.Name = "hawaiiToolStripMenuItem";
			this.hawaiiToolStripMenuItem.Size = new System.Drawing.Size(230, 24);
			this.hawaiiToolStripMenuItem.Text = "&Hawaii";
			this.hawaiiToolStripMenuItem.Click += new System.EventHandler(this.hawaiiToolStripMenuItem_Click);
			// 
			// anyUSStateToolStripMenuItem
			// 
			this.anyUSStateToolStripMenuItem.Name = "anyUSStateToolStripMenuItem";
			this.anyUSStateToolStripMenuItem.Size = new System.Drawing.Size(230, 24);
			this.anyUSStateToolStripMenuItem.Text = "Any US &State";
			this.anyUSStateToolStripMenuItem.Click += new System.EventHandler(this.anyUSStateToolStripMenuItem_Click);
			// 
			// anyCountryToolStripMenuItem
			// 
			this.anyCountryToolStripMenuItem.Name = "anyCountryToolStripMenuItem";
			this.anyCountryToolStripMenuItem.Size = new System.Drawing.Size(230, 24);
			this.anyCountryToolStripMenuItem.Text = "Any &Country";
			this.anyCountryToolStripMenuItem.Click += new System.EventHandler(this.anyCountryToolStripMenuItem_Click);
			// 
			// anyContinentToolStripMenuItem
			// 
			this.anyContinentToolStripMenuItem.Name = "anyContinentToolStripMenuItem";
			this.anyContinentToolStripMenuItem.Size = new System.Drawing.Size(230, 24);
			this.anyContinentToolStripMenuItem.Text = "Any C&ontinent";
			this.anyContinentToolStripMenuItem.Click += new System.EventHandler(this.anyContinentToolStripMenuItem_Click);
			// 
			// yourMonitoringStationToolStripMenuItem
			// 
			this.yourMonitoringStationToolStripMenuItem.Name = "yourMonitoringStationToolStripMenuItem";
			this.yourMonitoringStationToolStripMenuItem.Size = new System.Drawing.Size(230, 24);
			this.yourMonitoringStationToolStripMenuItem.Text = "My &Monitoring Station";
			this.yourMonitoringStationToolStripMenuItem.Click += new System.EventHandler(this.yourMonitoringStationToolStripMenuItem_Click);
			// 
			// goToRadiationNetworkcomToolStripMenuItem
			// 
			this.goToRadiationNetworkcomToolStripMenuItem.Name = "goToRadiationNetworkcomToolStripMenuItem";
			this.goToRadiationNetworkcomToolStripMenuItem.Size = new System.Drawing.Size(230, 24);
			this.goToRadiationNetworkcomToolStripMenuItem.Text = "&GammaWatch.example";
			this.goToRadiationNetworkcomToolStripMenuItem.Click += new System.EventHandler(this.goToRadiationNetworkcomToolStripMenuItem_Click);
			// 
			// showNetworkMessagesToolStripMenuItem
			// 
			this.showNetworkMessagesToolStripMenuItem.Name = "showNetworkMessagesToolStripMenuItem";
			this.showNetworkMessagesToolStripMenuItem.Size = new System.Drawing.Size(230, 24);
			this.showNetworkMessagesToolStripMenuItem.Text = "&Network Messages";
			this.showNetworkMessagesToolStripMenuItem.Click += new System.EventHandler(this.showNetworkMessagesToolStripMenuItem_Click);
			// 
			// webQuickLinksToolStripMenuItem
			// 
			this.webQuickLinksToolStripMenuItem.Name = "webQuickLinksToolStripMenuItem";
			this.webQuickLinksToolStripMenuItem.Size = new System.Drawing.Size(230, 24);
			this.webQuickLinksToolStripMenuItem.Text = "&Web Quick Links";
			this.webQuickLinksToolStripMenuItem.Click += new System.EventHandler(this.webQuickLinksToolStripMenuItem_Click);
			// 
			// searchToolStripMenuItem
			// 
			this.searchToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.citiesToolStripMenuItem,
				this.uSCountiesToolStripMenuItem,
				this.uSAirportsToolStripMenuItem,
				this.nuclearSitesToolStripMenuItem,
				this.uSLakesToolStripMenuItem,
				this.cityStreetsToolStripMenuItem,
				this.findCoordinatesOnTheMapToolStripMenuItem,
				this.clearSearchesToolStripMenuItem,
				this.findMaximumCPMToolStripMenuItem,
				this.findMinimumCPMToolStripMenuItem});
			this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
			this.searchToolStripMenuItem.Size = new System.Drawing.Size(65, 24);
			this.searchToolStripMenuItem.Text = "&Search";
			// 
			// citiesToolStripMenuItem
			// 
			this.citiesToolStripMenuItem.Name = "citiesToolStripMenuItem";
			this.citiesToolStripMenuItem.Size = new System.Drawing.Size(270, 24);
			this.citiesToolStripMenuItem.Text = "&Cities";
			this.citiesToolStripMenuItem.Click += new System.EventHandler(this.citiesToolStripMenuItem_Click);
			// 
			// uSCountiesToolStripMenuItem
			// 
			this.uSCountiesToolStripMenuItem.Name = "uSCountiesToolStripMenuItem";
			this.uSCountiesToolStripMenuItem.Size = new System.Drawing.Size(270, 24);
			this.uSCountiesToolStripMenuItem.Text = "US Co&unties";
			this.uSCountiesToolStripMenuItem.Click += new System.EventHandler(this.uSCountiesToolStripMenuItem_Click);
			// 
			// uSAirportsToolStripMenuItem
			// 
			this.uSAirportsToolStripMenuItem.Name = "uSAirportsToolStripMenuItem";
			this.uSAirportsToolStripMenuItem.Size = new System.Drawing.Size(270, 24);
			this.uSAirportsToolStripMenuItem.Text = "US &Airports";
			this.uSAirportsToolStripMenuItem.Click += new System.EventHandler(this.uSAirportsToolStripMenuItem_Click);
			// 
			// nuclearSitesToolStripMenuItem
			// 
			this.nuclearSitesToolStripMenuItem.Name = "nuclearSitesToolStripMenuItem";
			this.nuclearSitesToolStripMenuItem.Size = new System.Drawing.Size(270, 24);
			this.nuclearSitesToolStripMenuItem.Text = "&Nuclear Sites";
			this.nuclearSitesToolStripMenuItem.Click += new System.EventHandler(this.nuclearSitesToolStripMenuItem_Click);
			// 
			// uSLakesToolStripMenuItem
			// 
			this.uSLakesToolStripMenuItem.Name = "uSLakesToolStripMenuItem";
			this.uSLakesToolStripMenuItem.Size = new System.Drawing.Size(270, 24);
			this.uSLakesToolStripMenuItem.Text = "US &Lakes";
			this.uSLakesToolStripMenuItem.Click += new System.EventHandler(this.uSLakesToolStripMenuItem_Click);
			// 
			// cityStreetsToolStripMenuItem
			// 
			this.cityStreetsToolStripMenuItem.Name = "cityStreetsToolStripMenuItem";
			this.cityStreetsToolStripMenuItem.Size = new System.Drawing.Size(270, 24);
			this.cityStreetsToolStripMenuItem.Text = "US City &Streets";
			this.cityStreetsToolStripMenuItem.Click += new System.EventHandler(this.cityStreetsToolStripMenuItem_Click);
			// 
			// findCoordinatesOnTheMapToolStripMenuItem
			// 
			this.findCoordinatesOnTheMapToolStripMenuItem.Name = "findCoordinatesOnTheMapToolStripMenuItem";
			this.findCoordinatesOnTheMapToolStripMenuItem.Size = new System.Drawing.Size(270, 24);
			this.findCoordinatesOnTheMapToolStripMenuItem.Text = "&Find Coordinates on the Map";
			this.findCoordinatesOnTheMapToolStripMenuItem.Click += new System.EventHandler(this.findCoordinatesOnTheMapToolStripMenuItem_Click);
			// 
			// clearSearchesToolStripMenuItem
			// 
			this.clearSearchesToolStripMenuItem.Name = "clearSearchesToolStripMenuItem";
			this.clearSearchesToolStripMenuItem.Size = new System.Drawing.Size(270, 24);
			this.clearSearchesToolStripMenuItem.Text = "Cl&ear Searches";
			this.clearSearchesToolStripMenuItem.Click += new System.EventHandler(this.clearSearchesToolStripMenuItem_Click);
			// 
			// findMaximumCPMToolStripMenuItem
			// 
			this.findMaximumCPMToolStripMenuItem.Name = "findMaximumCPMToolStripMenuItem";
			this.findMaximumCPMToolStripMenuItem.Size = new System.Drawing.Size(270, 24);
			this.findMaximumCPMToolStripMenuItem.Text = "Find Ma&ximum CPM";
			this.findMaximumCPMToolStripMenuItem.Click += new System.EventHandler(this.findMaximumCPMToolStripMenuItem_Click);
			// 
			// findMinimumCPMToolStripMenuItem
			// 
			this.findMinimumCPMToolStripMenuItem.Name = "findMinimumCPMToolStripMenuItem";
			this.findMinimumCPMToolStripMenuItem.Size = new System.Drawing.Size(270, 24);
			this.findMinimumCPMToolStripMenuItem.Text = "Find &Minimum CPM";
			this.findMinimumCPMToolStripMenuItem.Click += new System.EventHandler(this.findMinimumCPMToolStripMenuItem_Click);
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.setYourCoordinatesToolStripMenuItem,
				this.universalChatToolStripMenuItem,
				this.privateChatToolStripMenuItem,
				this.pauseSendCPMDataToolStripMenuItem,
				this.equalizeReadingsToolStripMenuItem,
				this.radiationNetworkOptionsToolStripMenuItem,
				this.openGPSToolStripMenuItem});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			this.toolsToolStripMenuItem.Size = new System.Drawing.Size(57, 24);
			this.toolsToolStripMenuItem.Text = "&Tools";
			// 
			// setYourCoordinatesToolStripMenuItem
			// 
			this.setYourCoordinatesToolStripMenuItem.Name = "setYourCoordinatesToolStripMenuItem";
			this.setYourCoordinatesToolStripMenuItem.Size = new System.Drawing.Size(258, 24);
			this.setYourCoordinatesToolStripMenuItem.Text = "&Adjust your Coordinates";
			this.setYourCoordinatesToolStripMenuItem.Click += new System.EventHandler(SetCoordinatesButton_Click);
			// 
			// universalChatToolStripMenuItem
			// 
			this.universalChatToolStripMenuItem.Name = "universalChatToolStripMenuItem";
			this.universalChatToolStripMenuItem.Size = new System.Drawing.Size(258, 24);
			this.universalChatToolStripMenuItem.Text = "&Universal Chat";
			this.universalChatToolStripMenuItem.Click += new System.EventHandler(this.universalChatToolStripMenuItem_Click);
			// 
			// privateChatToolStripMenuItem
			// 
			this.privateChatToolStripMenuItem.Name = "privateChatToolStripMenuItem";
			this.privateChatToolStripMenuItem.Size = new System.Drawing.Size(258, 24);
			this.privateChatToolStripMenuItem.Text = "&Private Chat";
			this.privateChatToolStripMenuItem.Click += new System.EventHandler(this.privateChatToolStripMenuItem_Click);
			// 
			// pauseSendCPMDataToolStripMenuItem
			// 
			this.pauseSendCPMDataToolStripMenuItem.Name = "pauseSendCPMDataToolStripMenuItem";
			this.pauseSendCPMDataToolStripMenuItem.Size = new System.Drawing.Size(258, 24);
			this.pauseSendCPMDataToolStripMenuItem.Text = "Pause Send CPM Data";
			this.pauseSendCPMDataToolStripMenuItem.Click += new System.EventHandler(this.pauseSendCPMDataToolStripMenuItem_Click);
			// 
			// equalizeReadingsToolStripMenuItem
			// 
			this.equalizeReadingsToolStripMenuItem.Name = "equalizeReadingsToolStripMenuItem";
			this.equalizeReadingsToolStripMenuItem.Size = new System.Drawing.Size(258, 24);
			this.equalizeReadingsToolStripMenuItem.Text = "&Equalize Readings";
			this.equalizeReadingsToolStripMenuItem.Click += new System.EventHandler(this.equalizeReadingsToolStripMenuItem_Click);
			// 
			// radiationNetworkOptionsToolStripMenuItem
			// 
			this.radiationNetworkOptionsToolStripMenuItem.Name = "radiationNetworkOptionsToolStripMenuItem";
			this.radiationNetworkOptionsToolStripMenuItem.Size = new System.Drawing.Size(258, 24);
			this.radiationNetworkOptionsToolStripMenuItem.Text = "Radiation Network &Options";
			this.radiationNetworkOptionsToolStripMenuItem.Click += new System.EventHandler(this.radiationNetworkOptionsToolStripMenuItem_Click);
			// 
			// openGPSToolStripMenuItem
			// 
			this.openGPSToolStripMenuItem.Name = "openGPSToolStripMenuItem";
			this.openGPSToolStripMenuItem.Size = new System.Drawing.Size(258, 24);
			this.openGPSToolStripMenuItem.Text = "Open &GPS";
			this.openGPSToolStripMenuItem.Click += new System.EventHandler(this.openGPSToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.helpToolStripMenuItem1,
				this.troubleshootNetworkToolStripMenuItem,
				this.troubleshootGPSToolStripMenuItem,
				this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(53, 24);
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// helpToolStripMenuItem1
			// 
			this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
			this.helpToolStripMenuItem1.Size = new System.Drawing.Size(226, 24);
			this.helpToolStripMenuItem1.Text = "&Help";
			this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
			// 
			// troubleshootNetworkToolStripMenuItem
			// 
			this.troubleshootNetworkToolStripMenuItem.Name = "troubleshootNetworkToolStripMenuItem";
			this.troubleshootNetworkToolStripMenuItem.Size = new System.Drawing.Size(226, 24);
			this.troubleshootNetworkToolStripMenuItem.Text = "Troubleshoot &Network";
			this.troubleshootNetworkToolStripMenuItem.Click += new System.EventHandler(this.troubleshootNetworkToolStripMenuItem_Click);
			// 
			// troubleshootGPSToolStripMenuItem
			// 
			this.troubleshootGPSToolStripMenuItem.Name = "troubleshootGPSToolStripMenuItem";
			this.troubleshootGPSToolStripMenuItem.Size = new System.Drawing.Size(226, 24);
			this.troubleshootGPSToolStripMenuItem.Text = "Troubleshoot &GPS";
			this.troubleshootGPSToolStripMenuItem.Click += new System.EventHandler(this.troubleshootGPSToolStripMenuItem_Click);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(226, 24);
			this.aboutToolStripMenuItem.Text = "&About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// TopPanel
			// 
			this.TopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TopPanel.Controls.Add(this.AverageGraphButton);
			this.TopPanel.Controls.Add(this.OptionsButton);
			this.TopPanel.Controls.Add(this.ViewGraphsButton);
			this.TopPanel.Controls.Add(this.NotEqualizedButton);
			this.TopPanel.Controls.Add(this.DisableSendCPMButton);
			this.TopPanel.Controls.Add(this.QuickLinksButton);
			this.TopPanel.Controls.Add(this.EqualizeButton);
			this.TopPanel.Controls.Add(this.OpenGPSButton);
			this.TopPanel.Controls.Add(this.PrintButton);
			this.TopPanel.Controls.Add(this.ShowCityNamesButton);
			this.TopPanel.Controls.Add(this.ShowCrossHairsButton);
			this.TopPanel.Controls.Add(this.GoToCysaNiaButton);
			this.TopPanel.Controls.Add(this.UniversalChatButton);
			this.TopPanel.Controls.Add(this.ClearSearchesButton);
			this.TopPanel.Controls.Add(this.SaveMapButton);
			this.TopPanel.Controls.Add(this.LatLongLabel);
			this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.TopPanel.Location = new System.Drawing.Point(0, 28);
			this.TopPanel.Name = "TopPanel";
			this.TopPanel.Size = new System.Drawing.Size(750, 32);
			this.TopPanel.TabIndex = 1;
			// 
			// OptionsButton
			// 
			this.OptionsButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.OptionsButton.FlatAppearance.BorderSize = 0;
			this.OptionsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.OptionsButton.Image = ((System.Drawing.Image)(resources.GetObject("OptionsButton.Image")));
			this.OptionsButton.Location = new System.Drawing.Point(288, 2);
			this.OptionsButton.Name = "OptionsButton";
			this.OptionsButton.Size = new System.Drawing.Size(26, 26);
			this.OptionsButton.TabIndex = 16;
			this.OptionsButton.UseVisualStyleBackColor = true;
			this.OptionsButton.Click += new System.EventHandler(this.OptionsButton_Click);
			// 
			// ViewGraphsButton
			// 
			this.ViewGraphsButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ViewGraphsButton.FlatAppearance.BorderSize = 0;
			this.ViewGraphsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ViewGraphsButton.Image = ((System.Drawing.Image)(resources.GetObject("ViewGraphsButton.Image")));
			this.ViewGraphsButton.Location = new System.Drawing.Point(86, 2);
			this.ViewGraphsButton.Name = "ViewGraphsButton";
			this.ViewGraphsButton.Size = new System.Drawing.Size(26, 26);
			this.ViewGraphsButton.TabIndex = 15;
			this.ViewGraphsButton.UseVisualStyleBackColor = true;
			this.ViewGraphsButton.Click += new System.EventHandler(this.ViewGraphsButton_Click);
			// 
			// NotEqualizedButton
			// 
			this.NotEqualizedButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.NotEqualizedButton.FlatAppearance.BorderSize = 0;
			this.NotEqualizedButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.NotEqualizedButton.Image = ((System.Drawing.Image)(resources.GetObject("NotEqualizedButton.Image")));
			this.NotEqualizedButton.Location = new System.Drawing.Point(556, 2);
			this.NotEqualizedButton.Name = "NotEqualizedButton";
			this.NotEqualizedButton.Size = new System.Drawing.Size(26, 26);
			this.NotEqualizedButton.TabIndex = 14;
			this.NotEqualizedButton.UseVisualStyleBackColor = true;
			this.NotEqualizedButton.Click += new System.EventHandler(this.EqualizeButton_Click);
			// 
			// DisableSendCPMButton
			// 
			this.DisableSendCPMButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.DisableSendCPMButton.FlatAppearance.BorderSize = 0;
			this.DisableSendCPMButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.DisableSendCPMButton.Image = ((System.Drawing.Image)(resources.GetObject("DisableSendCPMButton.Image")));
			this.DisableSendCPMButton.Location = new System.Drawing.Point(344, 2);
			this.DisableSendCPMButton.Name = "DisableSendCPMButton";
			this.DisableSendCPMButton.Size = new System.Drawing.Size(26, 26);
			this.DisableSendCPMButton.TabIndex = 13;
			this.DisableSendCPMButton.UseVisualStyleBackColor = true;
			this.DisableSendCPMButton.Click += new System.EventHandler(this.DisableSendCPMButton_Click);
			this.DisableSendCPMButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// QuickLinksButton
			// 
			this.QuickLinksButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.QuickLinksButton.FlatAppearance.BorderSize = 0;
			this.QuickLinksButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.QuickLinksButton.Image = ((System.Drawing.Image)(resources.GetObject("QuickLinksButton.Image")));
			this.QuickLinksButton.Location = new System.Drawing.Point(172, 2);
			this.QuickLinksButton.Name = "QuickLinksButton";
			this.QuickLinksButton.Size = new System.Drawing.Size(26, 26);
			this.QuickLinksButton.TabIndex = 12;
			this.QuickLinksButton.UseVisualStyleBackColor = true;
			this.QuickLinksButton.Click += new System.EventHandler(this.QuickLinksButton_Click);
			this.QuickLinksButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// EqualizeButton
			// 
			this.EqualizeButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.EqualizeButton.FlatAppearance.BorderSize = 0;
			this.EqualizeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.EqualizeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.EqualizeButton.Image = ((System.Drawing.Image)(resources.GetObject("EqualizeButton.Image")));
			this.EqualizeButton.Location = new System.Drawing.Point(2, 2);
			this.EqualizeButton.Name = "EqualizeButton";
			this.EqualizeButton.Size = new System.Drawing.Size(26, 26);
			this.EqualizeButton.TabIndex = 11;
			this.EqualizeButton.UseVisualStyleBackColor = true;
			this.EqualizeButton.Click += new System.EventHandler(this.EqualizeButton_Click);
			this.EqualizeButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// OpenGPSButton
			// 
			this.OpenGPSButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.OpenGPSButton.FlatAppearance.BorderSize = 0;
			this.OpenGPSButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.OpenGPSButton.Image = ((System.Drawing.Image)(resources.GetObject("OpenGPSButton.Image")));
			this.OpenGPSButton.Location = new System.Drawing.Point(502, 2);
			this.OpenGPSButton.Name = "OpenGPSButton";
			this.OpenGPSButton.Size = new System.Drawing.Size(26, 26);
			this.OpenGPSButton.TabIndex = 10;
			this.OpenGPSButton.UseVisualStyleBackColor = true;
			this.OpenGPSButton.Click += new System.EventHandler(this.OpenGPSButton_Click);
			this.OpenGPSButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// PrintButton
			// 
			this.PrintButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PrintButton.FlatAppearance.BorderSize = 0;
			this.PrintButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.PrintButton.Image = ((System.Drawing.Image)(resources.GetObject("PrintButton.Image")));
			this.PrintButton.Location = new System.Drawing.Point(316, 2);
			this.PrintButton.Name = "PrintButton";
			this.PrintButton.Size = new System.Drawing.Size(26, 26);
			this.PrintButton.TabIndex = 9;
			this.PrintButton.UseVisualStyleBackColor = true;
			this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
			this.PrintButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// ShowCityNamesButton
			// 
			this.ShowCityNamesButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ShowCityNamesButton.FlatAppearance.BorderSize = 0;
			this.ShowCityNamesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ShowCityNamesButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowCityNamesButton.Image")));
			this.ShowCityNamesButton.Location = new System.Drawing.Point(230, 2);
			this.ShowCityNamesButton.Name = "ShowCityNamesButton";
			this.ShowCityNamesButton.Size = new System.Drawing.Size(26, 26);
			this.ShowCityNamesButton.TabIndex = 7;
			this.ShowCityNamesButton.UseVisualStyleBackColor = true;
			this.ShowCityNamesButton.Click += new System.EventHandler(this.ShowCityNamesButton_Click);
			this.ShowCityNamesButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// ShowCrossHairsButton
			// 
			this.ShowCrossHairsButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ShowCrossHairsButton.FlatAppearance.BorderSize = 0;
			this.ShowCrossHairsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ShowCrossHairsButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowCrossHairsButton.Image")));
			this.ShowCrossHairsButton.Location = new System.Drawing.Point(200, 2);
			this.ShowCrossHairsButton.Name = "ShowCrossHairsButton";
			this.ShowCrossHairsButton.Size = new System.Drawing.Size(26, 26);
			this.ShowCrossHairsButton.TabIndex = 6;
			this.ShowCrossHairsButton.UseVisualStyleBackColor = true;
			this.ShowCrossHairsButton.Click += new System.EventHandler(this.ShowCrossHairsButton_Click);
			this.ShowCrossHairsButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// GoToCysaNiaButton
			// 
			this.GoToCysaNiaButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.GoToCysaNiaButton.FlatAppearance.BorderSize = 0;
			this.GoToCysaNiaButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.GoToCysaNiaButton.Image = ((System.Drawing.Image)(resources.GetObject("GoToCysaNiaButton.Image")));
			this.GoToCysaNiaButton.Location = new System.Drawing.Point(144, 2);
			this.GoToCysaNiaButton.Name = "GoToCysaNiaButton";
			this.GoToCysaNiaButton.Size = new System.Drawing.Size(26, 26);
			this.GoToCysaNiaButton.TabIndex = 5;
			this.GoToCysaNiaButton.UseVisualStyleBackColor = true;
			this.GoToCysaNiaButton.Click += new System.EventHandler(this.GoToCysaNiaButton_Click);
			this.GoToCysaNiaButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// UniversalChatButton
			// 
			this.UniversalChatButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.UniversalChatButton.FlatAppearance.BorderSize = 0;
			this.UniversalChatButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.UniversalChatButton.Image = ((System.Drawing.Image)(resources.GetObject("UniversalChatButton.Image")));
			this.UniversalChatButton.Location = new System.Drawing.Point(58, 2);
			this.UniversalChatButton.Name = "UniversalChatButton";
			this.UniversalChatButton.Size = new System.Drawing.Size(26, 26);
			this.UniversalChatButton.TabIndex = 4;
			this.UniversalChatButton.UseVisualStyleBackColor = true;
			this.UniversalChatButton.Click += new System.EventHandler(this.UniversalChatButton_Click);
			this.UniversalChatButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// ClearSearchesButton
			// 
			this.ClearSearchesButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ClearSearchesButton.FlatAppearance.BorderSize = 0;
			this.ClearSearchesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ClearSearchesButton.Image = ((System.Drawing.Image)(resources.GetObject("ClearSearchesButton.Image")));
			this.ClearSearchesButton.Location = new System.Drawing.Point(258, 2);
			this.ClearSearchesButton.Name = "ClearSearchesButton";
			this.ClearSearchesButton.Size = new System.Drawing.Size(26, 26);
			this.ClearSearchesButton.TabIndex = 3;
			this.ClearSearchesButton.UseVisualStyleBackColor = true;
			this.ClearSearchesButton.Click += new System.EventHandler(this.ClearSearchesButton_Click);
			this.ClearSearchesButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// SaveMapButton
			// 
			this.SaveMapButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.SaveMapButton.FlatAppearance.BorderSize = 0;
			this.SaveMapButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.SaveMapButton.Image = ((System.Drawing.Image)(resources.GetObject("SaveMapButton.Image")));
			this.SaveMapButton.Location = new System.Drawing.Point(30, 2);
			this.SaveMapButton.Name = "SaveMapButton";
			this.SaveMapButton.Size = new System.Drawing.Size(26, 26);
			this.SaveMapButton.TabIndex = 2;
			this.SaveMapButton.UseVisualStyleBackColor = true;
			this.SaveMapButton.Click += new System.EventHandler(this.SaveMapButton_Click);
			this.SaveMapButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// LatLongLabel
			// 
			this.LatLongLabel.AutoSize = true;
			this.LatLongLabel.Location = new System.Drawing.Point(386, 6);
			this.LatLongLabel.Name = "LatLongLabel";
			this.LatLongLabel.Size = new System.Drawing.Size(57, 18);
			this.LatLongLabel.TabIndex = 1;
			this.LatLongLabel.Text = "Lat/Lon";
			// 
			// BottomPanel
			// 
			this.BottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.BottomPanel.Controls.Add(this.MeasureDistanceButton);
			this.BottomPanel.Controls.Add(this.MapScaleLabel);
			this.BottomPanel.Controls.Add(this.StationCountLabel);
			this.BottomPanel.Controls.Add(this.ZoomLabel);
			this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomPanel.Location = new System.Drawing.Point(0, 436);
			this.BottomPanel.Name = "BottomPanel";
			this.BottomPanel.Size = new System.Drawing.Size(750, 25);
			this.BottomPanel.TabIndex = 2;
			// 
			// MeasureDistanceButton
			// 
			this.MeasureDistanceButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.MeasureDistanceButton.FlatAppearance.BorderSize = 0;
			this.MeasureDistanceButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.MeasureDistanceButton.Image = ((System.Drawing.Image)(resources.GetObject("MeasureDistanceButton.Image")));
			this.MeasureDistanceButton.Location = new System.Drawing.Point(152, 2);
			this.MeasureDistanceButton.Name = "MeasureDistanceButton";
			this.MeasureDistanceButton.Size = new System.Drawing.Size(26, 21);
			this.MeasureDistanceButton.TabIndex = 3;
			this.MeasureDistanceButton.UseVisualStyleBackColor = true;
			this.MeasureDistanceButton.Click += new System.EventHandler(this.MeasureDistanceButton_Click);
			this.MeasureDistanceButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// MapScaleLabel
			// 
			this.MapScaleLabel.AutoSize = true;
			this.MapScaleLabel.Location = new System.Drawing.Point(4, 2);
			this.MapScaleLabel.Name = "MapScaleLabel";
			this.MapScaleLabel.Size = new System.Drawing.Size(89, 18);
			this.MapScaleLabel.TabIndex = 2;
			this.MapScaleLabel.Text = "One inch ~=";
			// 
			// StationCountLabel
			// 
			this.StationCountLabel.AutoSize = true;
			this.StationCountLabel.Location = new System.Drawing.Point(204, 2);
			this.StationCountLabel.Name = "StationCountLabel";
			this.StationCountLabel.Size = new System.Drawing.Size(62, 18);
			this.StationCountLabel.TabIndex = 1;
			this.StationCountLabel.Text = "Stations";
			// 
			// ZoomLabel
			// 
			this.ZoomLabel.AutoSize = true;
			this.ZoomLabel.Location = new System.Drawing.Point(402, 2);
			this.ZoomLabel.Name = "ZoomLabel";
			this.ZoomLabel.Size = new System.Drawing.Size(52, 18);
			this.ZoomLabel.TabIndex = 0;
			this.ZoomLabel.Text = "Zoom:";
			// 
			// LeftPanel
			// 
			this.LeftPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.LeftPanel.Controls.Add(this.ShowStreetsButton);
			this.LeftPanel.Controls.Add(this.PIPButton);
			this.LeftPanel.Controls.Add(this.ShowRivers2Button);
			this.LeftPanel.Controls.Add(this.ShowRoads2Button);
			this.LeftPanel.Controls.Add(this.ShowRiversButton);
			this.LeftPanel.Controls.Add(this.ShowLakesButton);
			this.LeftPanel.Controls.Add(this.ShowNuclearSitesButton);
			this.LeftPanel.Controls.Add(this.ShowAirportsButton);
			this.LeftPanel.Controls.Add(this.ShowRailroadsButton);
			this.LeftPanel.Controls.Add(this.ShowRoadsButton);
			this.LeftPanel.Controls.Add(this.ShowCountiesButton);
			this.LeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.LeftPanel.Location = new System.Drawing.Point(0, 60);
			this.LeftPanel.Name = "LeftPanel";
			this.LeftPanel.Size = new System.Drawing.Size(34, 376);
			this.LeftPanel.TabIndex = 3;
			// 
			// ShowStreetsButton
			// 
			this.ShowStreetsButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ShowStreetsButton.FlatAppearance.BorderSize = 0;
			this.ShowStreetsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ShowStreetsButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowStreetsButton.Image")));
			this.ShowStreetsButton.Location = new System.Drawing.Point(2, 262);
			this.ShowStreetsButton.Name = "ShowStreetsButton";
			this.ShowStreetsButton.Size = new System.Drawing.Size(26, 26);
			this.ShowStreetsButton.TabIndex = 10;
			this.ShowStreetsButton.UseVisualStyleBackColor = true;
			this.ShowStreetsButton.Click += new System.EventHandler(this.ShowStreetsButton_Click);
			this.ShowStreetsButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// PIPButton
			// 
			this.PIPButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PIPButton.FlatAppearance.BorderSize = 0;
			this.PIPButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.PIPButton.Image = ((System.Drawing.Image)(resources.GetObject("PIPButton.Image")));
			this.PIPButton.Location = new System.Drawing.Point(2, 292);
			this.PIPButton.Name = "PIPButton";
			this.PIPButton.Size = new System.Drawing.Size(26, 26);
			this.PIPButton.TabIndex = 9;
			this.PIPButton.UseVisualStyleBackColor = true;
			this.PIPButton.Click += new System.EventHandler(this.PIPButton_Click);
			this.PIPButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// ShowRivers2Button
			// 
			this.ShowRivers2Button.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ShowRivers2Button.FlatAppearance.BorderSize = 0;
			this.ShowRivers2Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ShowRivers2Button.Image = ((System.Drawing.Image)(resources.GetObject("ShowRivers2Button.Image")));
			this.ShowRivers2Button.Location = new System.Drawing.Point(2, 232);
			this.ShowRivers2Button.Name = "ShowRivers2Button";
			this.ShowRivers2Button.Size = new System.Drawing.Size(26, 26);
			this.ShowRivers2Button.TabIndex = 8;
			this.ShowRivers2Button.UseVisualStyleBackColor = true;
			this.ShowRivers2Button.Click += new System.EventHandler(this.ShowRivers2Button_Click);
			this.ShowRivers2Button.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// ShowRoads2Button
			// 
			this.ShowRoads2Button.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ShowRoads2Button.FlatAppearance.BorderSize = 0;
			this.ShowRoads2Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ShowRoads2Button.Image = ((System.Drawing.Image)(resources.GetObject("ShowRoads2Button.Image")));
			this.ShowRoads2Button.Location = new System.Drawing.Point(2, 60);
			this.ShowRoads2Button.Name = "ShowRoads2Button";
			this.ShowRoads2Button.Size = new System.Drawing.Size(26, 26);
			this.ShowRoads2Button.TabIndex = 7;
			this.ShowRoads2Button.UseVisualStyleBackColor = true;
			this.ShowRoads2Button.Click += new System.EventHandler(this.ShowRoads2Button_Click);
			this.ShowRoads2Button.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// ShowRiversButton
			// 
			this.ShowRiversButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ShowRiversButton.FlatAppearance.BorderSize = 0;
			this.ShowRiversButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ShowRiversButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowRiversButton.Image")));
			this.ShowRiversButton.Location = new System.Drawing.Point(2, 202);
			this.ShowRiversButton.Name = "ShowRiversButton";
			this.ShowRiversButton.Size = new System.Drawing.Size(26, 26);
			this.ShowRiversButton.TabIndex = 6;
			this.ShowRiversButton.UseVisualStyleBackColor = true;
			this.ShowRiversButton.Click += new System.EventHandler(this.ShowRiversButton_Click);
			this.ShowRiversButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// ShowLakesButton
			// 
			this.ShowLakesButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ShowLakesButton.FlatAppearance.BorderSize = 0;
			this.ShowLakesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ShowLakesButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowLakesButton.Image")));
			this.ShowLakesButton.Location = new System.Drawing.Point(2, 174);
			this.ShowLakesButton.Name = "ShowLakesButton";
			this.ShowLakesButton.Size = new System.Drawing.Size(26, 26);
			this.ShowLakesButton.TabIndex = 5;
			this.ShowLakesButton.UseVisualStyleBackColor = true;
			this.ShowLakesButton.Click += new System.EventHandler(this.ShowLakesButton_Click);
			this.ShowLakesButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// ShowNuclearSitesButton
			// 
			this.ShowNuclearSitesButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ShowNuclearSitesButton.FlatAppearance.BorderSize = 0;
			this.ShowNuclearSitesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ShowNuclearSitesButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowNuclearSitesButton.Image")));
			this.ShowNuclearSitesButton.Location = new System.Drawing.Point(2, 144);
			this.ShowNuclearSitesButton.Name = "ShowNuclearSitesButton";
			this.ShowNuclearSitesButton.Size = new System.Drawing.Size(26, 26);
			this.ShowNuclearSitesButton.TabIndex = 4;
			this.ShowNuclearSitesButton.UseVisualStyleBackColor = true;
			this.ShowNuclearSitesButton.Click += new System.EventHandler(this.ShowNuclearSitesButton_Click);
			this.ShowNuclearSitesButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// ShowAirportsButton
			// 
			this.ShowAirportsButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ShowAirportsButton.FlatAppearance.BorderSize = 0;
			this.ShowAirportsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ShowAirportsButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowAirportsButton.Image")));
			this.ShowAirportsButton.Location = new System.Drawing.Point(2, 116);
			this.ShowAirportsButton.Name = "ShowAirportsButton";
			this.ShowAirportsButton.Size = new System.Drawing.Size(26, 26);
			this.ShowAirportsButton.TabIndex = 3;
			this.ShowAirportsButton.UseVisualStyleBackColor = true;
			this.ShowAirportsButton.Click += new System.EventHandler(this.ShowAirportsButton_Click);
			this.ShowAirportsButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// ShowRailroadsButton
			// 
			this.ShowRailroadsButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ShowRailroadsButton.FlatAppearance.BorderSize = 0;
			this.ShowRailroadsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ShowRailroadsButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowRailroadsButton.Image")));
			this.ShowRailroadsButton.Location = new System.Drawing.Point(2, 88);
			this.ShowRailroadsButton.Name = "ShowRailroadsButton";
			this.ShowRailroadsButton.Size = new System.Drawing.Size(26, 26);
			this.ShowRailroadsButton.TabIndex = 2;
			this.ShowRailroadsButton.UseVisualStyleBackColor = true;
			this.ShowRailroadsButton.Click += new System.EventHandler(this.ShowRailroadsButton_Click);
			this.ShowRailroadsButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// ShowRoadsButton
			// 
			this.ShowRoadsButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ShowRoadsButton.FlatAppearance.BorderSize = 0;
			this.ShowRoadsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ShowRoadsButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowRoadsButton.Image")));
			this.ShowRoadsButton.Location = new System.Drawing.Point(2, 32);
			this.ShowRoadsButton.Name = "ShowRoadsButton";
			this.ShowRoadsButton.Size = new System.Drawing.Size(26, 26);
			this.ShowRoadsButton.TabIndex = 1;
			this.ShowRoadsButton.UseVisualStyleBackColor = true;
			this.ShowRoadsButton.Click += new System.EventHandler(this.ShowRoadsButton_Click);
			this.ShowRoadsButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// ShowCountiesButton
			// 
			this.ShowCountiesButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ShowCountiesButton.FlatAppearance.BorderSize = 0;
			this.ShowCountiesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ShowCountiesButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowCountiesButton.Image")));
			this.ShowCountiesButton.Location = new System.Drawing.Point(2, 2);
			this.ShowCountiesButton.Name = "ShowCountiesButton";
			this.ShowCountiesButton.Size = new System.Drawing.Size(26, 26);
			this.ShowCountiesButton.TabIndex = 0;
			this.ShowCountiesButton.UseVisualStyleBackColor = true;
			this.ShowCountiesButton.Click += new System.EventHandler(this.ShowCountiesButton_Click);
			this.ShowCountiesButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// RightPanel
			// 
			this.RightPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.RightPanel.Controls.Add(this.GoToStationButton);
			this.RightPanel.Controls.Add(this.GoToCountryButton);
			this.RightPanel.Controls.Add(this.GoToContinentButton);
			this.RightPanel.Controls.Add(this.GoToHawaiiButton);
			this.RightPanel.Controls.Add(this.GoToAlaskaButton);
			this.RightPanel.Controls.Add(this.GoToStateButton);
			this.RightPanel.Controls.Add(this.ZoomUSAButton);
			this.RightPanel.Controls.Add(this.ZoomOutButton);
			this.RightPanel.Controls.Add(this.ZoomInButton);
			this.RightPanel.Controls.Add(this.GoRightButton);
			this.RightPanel.Controls.Add(this.GoLeftButton);
			this.RightPanel.Controls.Add(this.GoDownButton);
			this.RightPanel.Controls.Add(this.GoUpButton);
			this.RightPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.RightPanel.Location = new System.Drawing.Point(716, 60);
			this.RightPanel.Name = "RightPanel";
			this.RightPanel.Size = new System.Drawing.Size(34, 376);
			this.RightPanel.TabIndex = 4;
			// 
			// GoToStationButton
			// 
			this.GoToStationButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.GoToStationButton.FlatAppearance.BorderSize = 0;
			this.GoToStationButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.GoToStationButton.Image = ((System.Drawing.Image)(resources.GetObject("GoToStationButton.Image")));
			this.GoToStationButton.Location = new System.Drawing.Point(2, 342);
			this.GoToStationButton.Name = "GoToStationButton";
			this.GoToStationButton.Size = new System.Drawing.Size(26, 26);
			this.GoToStationButton.TabIndex = 12;
			this.GoToStationButton.UseVisualStyleBackColor = true;
			this.GoToStationButton.Click += new System.EventHandler(this.GoToStationButton_Click);
			this.GoToStationButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// GoToCountryButton
			// 
			this.GoToCountryButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.GoToCountryButton.FlatAppearance.BorderSize = 0;
			this.GoToCountryButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.GoToCountryButton.Image = ((System.Drawing.Image)(resources.GetObject("GoToCountryButton.Image")));
			this.GoToCountryButton.Location = new System.Drawing.Point(2, 282);
			this.GoToCountryButton.Name = "GoToCountryButton";
			this.GoToCountryButton.Size = new System.Drawing.Size(26, 26);
			this.GoToCountryButton.TabIndex = 11;
			this.GoToCountryButton.UseVisualStyleBackColor = true;
			this.GoToCountryButton.Click += new System.EventHandler(this.GoToCountryButton_Click);
			this.GoToCountryButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// GoToContinentButton
			// 
			this.GoToContinentButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.GoToContinentButton.FlatAppearance.BorderSize = 0;
			this.GoToContinentButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.GoToContinentButton.Image = ((System.Drawing.Image)(resources.GetObject("GoToContinentButton.Image")));
			this.GoToContinentButton.Location = new System.Drawing.Point(2, 312);
			this.GoToContinentButton.Name = "GoToContinentButton";
			this.GoToContinentButton.Size = new System.Drawing.Size(26, 26);
			this.GoToContinentButton.TabIndex = 10;
			this.GoToContinentButton.UseVisualStyleBackColor = true;
			this.GoToContinentButton.Click += new System.EventHandler(this.GoToContinentButton_Click);
			this.GoToContinentButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// GoToHawaiiButton
			// 
			this.GoToHawaiiButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.GoToHawaiiButton.FlatAppearance.BorderSize = 0;
			this.GoToHawaiiButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.GoToHawaiiButton.Image = ((System.Drawing.Image)(resources.GetObject("GoToHawaiiButton.Image")));
			this.GoToHawaiiButton.Location = new System.Drawing.Point(2, 226);
			this.GoToHawaiiButton.Name = "GoToHawaiiButton";
			this.GoToHawaiiButton.Size = new System.Drawing.Size(26, 26);
			this.GoToHawaiiButton.TabIndex = 9;
			this.GoToHawaiiButton.UseVisualStyleBackColor = true;
			this.GoToHawaiiButton.Click += new System.EventHandler(this.GoToHawaiiButton_Click);
			this.GoToHawaiiButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// GoToAlaskaButton
			// 
			this.GoToAlaskaButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.GoToAlaskaButton.FlatAppearance.BorderSize = 0;
			this.GoToAlaskaButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.GoToAlaskaButton.Image = ((System.Drawing.Image)(resources.GetObject("GoToAlaskaButton.Image")));
			this.GoToAlaskaButton.Location = new System.Drawing.Point(2, 198);
			this.GoToAlaskaButton.Name = "GoToAlaskaButton";
			this.GoToAlaskaButton.Size = new System.Drawing.Size(26, 26);
			this.GoToAlaskaButton.TabIndex = 8;
			this.GoToAlaskaButton.UseVisualStyleBackColor = true;
			this.GoToAlaskaButton.Click += new System.EventHandler(this.GoToAlaskaButton_Click);
			this.GoToAlaskaButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// GoToStateButton
			// 
			this.GoToStateButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.GoToStateButton.FlatAppearance.BorderSize = 0;
			this.GoToStateButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.GoToStateButton.Image = ((System.Drawing.Image)(resources.GetObject("GoToStateButton.Image")));
			this.GoToStateButton.Location = new System.Drawing.Point(2, 254);
			this.GoToStateButton.Name = "GoToStateButton";
			this.GoToStateButton.Size = new System.Drawing.Size(26, 26);
			this.GoToStateButton.TabIndex = 7;
			this.GoToStateButton.UseVisualStyleBackColor = true;
			this.GoToStateButton.Click += new System.EventHandler(this.GoToStateButton_Click);
			this.GoToStateButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// ZoomUSAButton
			// 
			this.ZoomUSAButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ZoomUSAButton.FlatAppearance.BorderSize = 0;
			this.ZoomUSAButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ZoomUSAButton.Image = ((System.Drawing.Image)(resources.GetObject("ZoomUSAButton.Image")));
			this.ZoomUSAButton.Location = new System.Drawing.Point(2, 170);
			this.ZoomUSAButton.Name = "ZoomUSAButton";
			this.ZoomUSAButton.Size = new System.Drawing.Size(26, 26);
			this.ZoomUSAButton.TabIndex = 6;
			this.ZoomUSAButton.UseVisualStyleBackColor = true;
			this.ZoomUSAButton.Click += new System.EventHandler(this.ZoomUSAButton_Click);
			this.ZoomUSAButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// ZoomOutButton
			// 
			this.ZoomOutButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ZoomOutButton.FlatAppearance.BorderSize = 0;
			this.ZoomOutButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ZoomOutButton.Image = ((System.Drawing.Image)(resources.GetObject("ZoomOutButton.Image")));
			this.ZoomOutButton.Location = new System.Drawing.Point(2, 142);
			this.ZoomOutButton.Name = "ZoomOutButton";
			this.ZoomOutButton.Size = new System.Drawing.Size(26, 26);
			this.ZoomOutButton.TabIndex = 5;
			this.ZoomOutButton.UseVisualStyleBackColor = true;
			this.ZoomOutButton.Click += new System.EventHandler(this.ZoomOutButton_Click);
			this.ZoomOutButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// ZoomInButton
			// 
			this.ZoomInButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ZoomInButton.FlatAppearance.BorderSize = 0;
			this.ZoomInButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ZoomInButton.Image = ((System.Drawing.Image)(resources.GetObject("ZoomInButton.Image")));
			this.ZoomInButton.Location = new System.Drawing.Point(2, 112);
			this.ZoomInButton.Name = "ZoomInButton";
			this.ZoomInButton.Size = new System.Drawing.Size(26, 26);
			this.ZoomInButton.TabIndex = 4;
			this.ZoomInButton.UseVisualStyleBackColor = true;
			this.ZoomInButton.Click += new System.EventHandler(this.ZoomInButton_Click);
			this.ZoomInButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// GoRightButton
			// 
			this.GoRightButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.GoRightButton.FlatAppearance.BorderSize = 0;
			this.GoRightButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.GoRightButton.Image = ((System.Drawing.Image)(resources.GetObject("GoRightButton.Image")));
			this.GoRightButton.Location = new System.Drawing.Point(2, 86);
			this.GoRightButton.Name = "GoRightButton";
			this.GoRightButton.Size = new System.Drawing.Size(26, 26);
			this.GoRightButton.TabIndex = 3;
			this.GoRightButton.UseVisualStyleBackColor = true;
			this.GoRightButton.Click += new System.EventHandler(this.GoRightButton_Click);
			this.GoRightButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// GoLeftButton
			// 
			this.GoLeftButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.GoLeftButton.FlatAppearance.BorderSize = 0;
			this.GoLeftButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.GoLeftButton.Image = ((System.Drawing.Image)(resources.GetObject("GoLeftButton.Image")));
			this.GoLeftButton.Location = new System.Drawing.Point(2, 58);
			this.GoLeftButton.Name = "GoLeftButton";
			this.GoLeftButton.Size = new System.Drawing.Size(26, 26);
			this.GoLeftButton.TabIndex = 2;
			this.GoLeftButton.UseVisualStyleBackColor = true;
			this.GoLeftButton.Click += new System.EventHandler(this.GoLeftButton_Click);
			this.GoLeftButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// GoDownButton
			// 
			this.GoDownButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.GoDownButton.FlatAppearance.BorderSize = 0;
			this.GoDownButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.GoDownButton.Image = ((System.Drawing.Image)(resources.GetObject("GoDownButton.Image")));
			this.GoDownButton.Location = new System.Drawing.Point(2, 30);
			this.GoDownButton.Name = "GoDownButton";
			this.GoDownButton.Size = new System.Drawing.Size(26, 26);
			this.GoDownButton.TabIndex = 1;
			this.GoDownButton.UseVisualStyleBackColor = true;
			this.GoDownButton.Click += new System.EventHandler(this.GoDownButton_Click);
			this.GoDownButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// GoUpButton
			// 
			this.GoUpButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.GoUpButton.FlatAppearance.BorderSize = 0;
			this.GoUpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.GoUpButton.Image = ((System.Drawing.Image)(resources.GetObject("GoUpButton.Image")));
			this.GoUpButton.Location = new System.Drawing.Point(2, 2);
			this.GoUpButton.Name = "GoUpButton";
			this.GoUpButton.Size = new System.Drawing.Size(26, 26);
			this.GoUpButton.TabIndex = 0;
			this.GoUpButton.UseVisualStyleBackColor = true;
			this.GoUpButton.Click += new System.EventHandler(this.GoUpButton_Click);
			this.GoUpButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SetCoordinatesButton_PreviewKeyDown);
			// 
			// PicturePanel
			// 
			this.PicturePanel.BackColor = System.Drawing.Color.Black;
			this.PicturePanel.Controls.Add(this.ChatPopupButton);
			this.PicturePanel.Controls.Add(this.PIP1PicturePanel);
			this.PicturePanel.Controls.Add(this.GPSPanel);
			this.PicturePanel.Controls.Add(this.MainMapPictureBox);
			this.PicturePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PicturePanel.Location = new System.Drawing.Point(34, 60);
			this.PicturePanel.Name = "PicturePanel";
			this.PicturePanel.Size = new System.Drawing.Size(682, 376);
			this.PicturePanel.TabIndex = 5;
			// 
			// ChatPopupButton
			// 
			this.ChatPopupButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ChatPopupButton.FlatAppearance.BorderSize = 0;
			this.ChatPopupButton.Image = ((System.Drawing.Image)(resources.GetObject("ChatPopupButton.Image")));
			this.ChatPopupButton.Location = new System.Drawing.Point(38, 38);
			this.ChatPopupButton.Name = "ChatPopupButton";
			this.ChatPopupButton.Size = new System.Drawing.Size(76, 70);
			this.ChatPopupButton.TabIndex = 8;
			this.ChatPopupButton.UseVisualStyleBackColor = true;
			this.ChatPopupButton.Click += new System.EventHandler(this.ChatPopupButton_Click);
			// 
			// PIP1PicturePanel
			// 
			this.PIP1PicturePanel.BackColor = System.Drawing.Color.LightGray;
			this.PIP1PicturePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PIP1PicturePanel.Controls.Add(this.PIP1DrawPanel);
			this.PIP1PicturePanel.Controls.Add(this.PIP1BottomPanel);
			this.PIP1PicturePanel.Controls.Add(this.PIP1TopPanel);
			this.PIP1PicturePanel.Location = new System.Drawing.Point(10, 102);
			this.PIP1PicturePanel.Name = "PIP1PicturePanel";
			this.PIP1PicturePanel.Size = new System.Drawing.Size(374, 266);
			this.PIP1PicturePanel.TabIndex = 6;
			// 
			// PIP1DrawPanel
			// 
			this.PIP1DrawPanel.Controls.Add(this.PIP1PictureBox);
			this.PIP1DrawPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PIP1DrawPanel.Location = new System.Drawing.Point(0, 32);
			this.PIP1DrawPanel.Name = "PIP1DrawPanel";
			this.PIP1DrawPanel.Size = new System.Drawing.Size(372, 208);
			this.PIP1DrawPanel.TabIndex = 3;
			// 
			// PIP1PictureBox
			// 
			this.PIP1PictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PIP1PictureBox.Location = new System.Drawing.Point(0, 0);
			this.PIP1PictureBox.Name = "PIP1PictureBox";
			this.PIP1PictureBox.Size = new System.Drawing.Size(372, 208);
			this.PIP1PictureBox.TabIndex = 0;
			this.PIP1PictureBox.TabStop = false;
			this.PIP1PictureBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PIP1DrawPanel_MouseDoubleClick);
			this.PIP1PictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PIP1DrawPanel_MouseDown);
			this.PIP1PictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PIP1DrawPanel_MouseMove);
			// 
			// PIP1BottomPanel
			// 
			this.PIP1BottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PIP1BottomPanel.Controls.Add(this.PIP1BottomLabel);
			this.PIP1BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.PIP1BottomPanel.Location = new System.Drawing.Point(0, 240);
			this.PIP1BottomPanel.Name = "PIP1BottomPanel";
			this.PIP1BottomPanel.Size = new System.Drawing.Size(372, 24);
			this.PIP1BottomPanel.TabIndex = 2;
			// 
			// PIP1BottomLabel
			// 
			this.PIP1BottomLabel.AutoSize = true;
			this.PIP1BottomLabel.Location = new System.Drawing.Point(2, 2);
			this.PIP1BottomLabel.Name = "PIP1BottomLabel";
			this.PIP1BottomLabel.Size = new System.Drawing.Size(52, 18);
			this.PIP1BottomLabel.TabIndex = 0;
			this.PIP1BottomLabel.Text = "Zoom:";
			// 
			// PIP1TopPanel
			// 
			this.PIP1TopPanel.BackColor = System.Drawing.Color.LightGray;
			this.PIP1TopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PIP1TopPanel.Controls.Add(this.PIP1LocationButton);
			this.PIP1TopPanel.Controls.Add(this.PIP1OptionsButton);
			this.PIP1TopPanel.Controls.Add(this.PIP1HelpButton);
			this.PIP1TopPanel.Controls.Add(this.PIP1SizeDownButton);
			this.PIP1TopPanel.Controls.Add(this.PIP1ZoomOutButton);
			this.PIP1TopPanel.Controls.Add(this.PIP1HideButton);
			this.PIP1TopPanel.Controls.Add(this.PIP1ZoomInButton);
			this.PIP1TopPanel.Controls.Add(this.PIP1SizeUpButton);
			this.PIP1TopPanel.Controls.Add(this.PIP1PanelLabel);
			this.PIP1TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.PIP1TopPanel.Location = new System.Drawing.Point(0, 0);
			this.PIP1TopPanel.Name = "PIP1TopPanel";
			this.PIP1TopPanel.Size = new System.Drawing.Size(372, 32);
			this.PIP1TopPanel.TabIndex = 1;
			// 
			// PIP1LocationButton
			// 
			this.PIP1LocationButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PIP1LocationButton.FlatAppearance.BorderSize = 0;
			this.PIP1LocationButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.PIP1LocationButton.Image = ((System.Drawing.Image)(resources.GetObject("PIP1LocationButton.Image")));
			this.PIP1LocationButton.Location = new System.Drawing.Point(86, 2);
			this.PIP1LocationButton.Name = "PIP1LocationButton";
			this.PIP1LocationButton.Size = new System.Drawing.Size(26, 26);
			this.PIP1LocationButton.TabIndex = 8;
			this.PIP1LocationButton.UseVisualStyleBackColor = true;
			this.PIP1LocationButton.Click += new System.EventHandler(this.PIP1LocationButton_Click);
			// 
			// PIP1OptionsButton
			// 
			this.PIP1OptionsButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PIP1OptionsButton.FlatAppearance.BorderSize = 0;
			this.PIP1OptionsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.PIP1OptionsButton.Image = ((System.Drawing.Image)(resources.GetObject("PIP1OptionsButton.Image")));
			this.PIP1OptionsButton.Location = new System.Drawing.Point(58, 2);
			this.PIP1OptionsButton.Name = "PIP1OptionsButton";
			this.PIP1OptionsButton.Size = new System.Drawing.Size(26, 26);
			this.PIP1OptionsButton.TabIndex = 7;
			this.PIP1OptionsButton.UseVisualStyleBackColor = true;
			this.PIP1OptionsButton.Click += new System.EventHandler(this.PIP1OptionsButton_Click);
			// 
			// PIP1HelpButton
			// 
			this.PIP1HelpButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PIP1HelpButton.FlatAppearance.BorderSize = 0;
			this.PIP1HelpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.PIP1HelpButton.Image = ((System.Drawing.Image)(resources.GetObject("PIP1HelpButton.Image")));
			this.PIP1HelpButton.Location = new System.Drawing.Point(116, 2);
			this.PIP1HelpButton.Name = "PIP1HelpButton";
			this.PIP1HelpButton.Size = new System.Drawing.Size(26, 26);
			this.PIP1HelpButton.TabIndex = 6;
			this.PIP1HelpButton.UseVisualStyleBackColor = true;
			this.PIP1HelpButton.Click += new System.EventHandler(this.PIP1HelpButton_Click);
			// 
			// PIP1SizeDownButton
			// 
			this.PIP1SizeDownButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PIP1SizeDownButton.FlatAppearance.BorderSize = 0;
			this.PIP1SizeDownButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.PIP1SizeDownButton.Image = ((System.Drawing.Image)(resources.GetObject("PIP1SizeDownButton.Image")));
			this.PIP1SizeDownButton.Location = new System.Drawing.Point(30, 2);
			this.PIP1SizeDownButton.Name = "PIP1SizeDownButton";
			this.PIP1SizeDownButton.Size = new System.Drawing.Size(26, 26);
			this.PIP1SizeDownButton.TabIndex = 5;
			this.PIP1SizeDownButton.UseVisualStyleBackColor = true;
			this.PIP1SizeDownButton.Click += new System.EventHandler(this.PIP1SizeDownButton_Click);
			// 
			// PIP1ZoomOutButton
			// 
			this.PIP1ZoomOutButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PIP1ZoomOutButton.FlatAppearance.BorderSize = 0;
			this.PIP1ZoomOutButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.PIP1ZoomOutButton.Image = ((System.Drawing.Image)(resources.GetObject("PIP1ZoomOutButton.Image")));
			this.PIP1ZoomOutButton.Location = new System.Drawing.Point(252, 2);
			this.PIP1ZoomOutButton.Name = "PIP1ZoomOutButton";
			this.PIP1ZoomOutButton.Size = new System.Drawing.Size(26, 26);
			this.PIP1ZoomOutButton.TabIndex = 4;
			this.PIP1ZoomOutButton.UseVisualStyleBackColor = true;
			this.PIP1ZoomOutButton.Click += new System.EventHandler(this.PIP1ZoomOutButton_Click);
			// 
			// PIP1HideButton
			// 
			this.PIP1HideButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PIP1HideButton.FlatAppearance.BorderSize = 0;
			this.PIP1HideButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.PIP1HideButton.Image = ((System.Drawing.Image)(resources.GetObject("PIP1HideButton.Image")));
			this.PIP1HideButton.Location = new System.Drawing.Point(298, 2);
			this.PIP1HideButton.Name = "PIP1HideButton";
			this.PIP1HideButton.Size = new System.Drawing.Size(24, 24);
			this.PIP1HideButton.TabIndex = 3;
			this.PIP1HideButton.UseVisualStyleBackColor = true;
			this.PIP1HideButton.Click += new System.EventHandler(this.PIP1HideButton_Click);
			// 
			// PIP1ZoomInButton
			// 
			this.PIP1ZoomInButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PIP1ZoomInButton.FlatAppearance.BorderSize = 0;
			this.PIP1ZoomInButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.PIP1ZoomInButton.Image = ((System.Drawing.Image)(resources.GetObject("PIP1ZoomInButton.Image")));
			this.PIP1ZoomInButton.Location = new System.Drawing.Point(222, 2);
			this.PIP1ZoomInButton.Name = "PIP1ZoomInButton";
			this.PIP1ZoomInButton.Size = new System.Drawing.Size(26, 26);
			this.PIP1ZoomInButton.TabIndex = 2;
			this.PIP1ZoomInButton.UseVisualStyleBackColor = true;
			this.PIP1ZoomInButton.Click += new System.EventHandler(this.PIP1ZoomInButton_Click);
			// 
			// PIP1SizeUpButton
			// 
			this.PIP1SizeUpButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PIP1SizeUpButton.FlatAppearance.BorderSize = 0;
			this.PIP1SizeUpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.PIP1SizeUpButton.Image = ((System.Drawing.Image)(resources.GetObject("PIP1SizeUpButton.Image")));
			this.PIP1SizeUpButton.Location = new System.Drawing.Point(2, 2);
			this.PIP1SizeUpButton.Name = "PIP1SizeUpButton";
			this.PIP1SizeUpButton.Size = new System.Drawing.Size(26, 26);
			this.PIP1SizeUpButton.TabIndex = 1;
			this.PIP1SizeUpButton.UseVisualStyleBackColor = true;
			this.PIP1SizeUpButton.Click += new System.EventHandler(this.PIP1SizeButton_Click);
			// 
			// PIP1PanelLabel
			// 
			this.PIP1PanelLabel.AutoSize = true;
			this.PIP1PanelLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.PIP1PanelLabel.Location = new System.Drawing.Point(168, 6);
			this.PIP1PanelLabel.Name = "PIP1PanelLabel";
			this.PIP1PanelLabel.Size = new System.Drawing.Size(44, 18);
			this.PIP1PanelLabel.TabIndex = 0;
			this.PIP1PanelLabel.Text = "Inset";
			// 
			// GPSPanel
			// 
			this.GPSPanel.BackColor = System.Drawing.Color.Khaki;
			this.GPSPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.GPSPanel.Controls.Add(this.GPSBearingValLabel);
			this.GPSPanel.Controls.Add(this.GPSBearingLabel);
			this.GPSPanel.Controls.Add(this.GPSDirectionValLabel);
			this.GPSPanel.Controls.Add(this.GPSDirectionLabel);
			this.GPSPanel.Controls.Add(this.GPSSpeedValLabel);
			this.GPSPanel.Controls.Add(this.GPSSpeedLabel);
			this.GPSPanel.Controls.Add(this.GPSAltitudeValLabel);
			this.GPSPanel.Controls.Add(this.GPSAltitudeLabel);
			this.GPSPanel.Controls.Add(this.GPSLongitudeValLabel);
			this.GPSPanel.Controls.Add(this.GPSLongitudeLabel);
			this.GPSPanel.Controls.Add(this.GPSLatitudeValLabel);
			this.GPSPanel.Controls.Add(this.GPSLatitudeLabel);
			this.GPSPanel.Controls.Add(this.GPSStatusValLabel);
			this.GPSPanel.Controls.Add(this.GPSStatusLabel);
			this.GPSPanel.Controls.Add(this.GPSTopPanel);
			this.GPSPanel.Location = new System.Drawing.Point(334, 42);
			this.GPSPanel.Name = "GPSPanel";
			this.GPSPanel.Size = new System.Drawing.Size(328, 130);
			this.GPSPanel.TabIndex = 5;
			// 
			// GPSBearingValLabel
			// 
			this.GPSBearingValLabel.AutoSize = true;
			this.GPSBearingValLabel.Location = new System.Drawing.Point(240, 104);
			this.GPSBearingValLabel.Name = "GPSBearingValLabel";
			this.GPSBearingValLabel.Size = new System.Drawing.Size(28, 18);
			this.GPSBearingValLabel.TabIndex = 14;
			this.GPSBearingValLabel.Text = "n/a";
			// 
			// GPSBearingLabel
			// 
			this.GPSBearingLabel.AutoSize = true;
			this.GPSBearingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.GPSBearingLabel.Location = new System.Drawing.Point(160, 104);
			this.GPSBearingLabel.Name = "GPSBearingLabel";
			this.GPSBearingLabel.Size = new System.Drawing.Size(70, 18);
			this.GPSBearingLabel.TabIndex = 13;
			this.GPSBearingLabel.Text = "Bearing:";
			// 
			// GPSDirectionValLabel
			// 
			this.GPSDirectionValLabel.AutoSize = true;
			this.GPSDirectionValLabel.Location = new System.Drawing.Point(82, 104);
			this.GPSDirectionValLabel.Name = "GPSDirectionValLabel";
			this.GPSDirectionValLabel.Size = new System.Drawing.Size(28, 18);
			this.GPSDirectionValLabel.TabIndex = 12;
			this.GPSDirectionValLabel.Text = "n/a";
			// 
			// GPSDirectionLabel
			// 
			this.GPSDirectionLabel.AutoSize = true;
			this.GPSDirectionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.GPSDirectionLabel.Location = new System.Drawing.Point(4, 104);
			this.GPSDirectionLabel.Name = "GPSDirectionLabel";
			this.GPSDirectionLabel.Size = new System.Drawing.Size(81, 18);
			this.GPSDirectionLabel.TabIndex = 11;
			this.GPSDirectionLabel.Text = "Direction:";
			// 
			// GPSSpeedValLabel
			// 
			this.GPSSpeedValLabel.AutoSize = true;
			this.GPSSpeedValLabel.Location = new System.Drawing.Point(240, 82);
			this.GPSSpeedValLabel.Name = "GPSSpeedValLabel";
			this.GPSSpeedValLabel.Size = new System.Drawing.Size(28, 18);
			this.GPSSpeedValLabel.TabIndex = 10;
			this.GPSSpeedValLabel.Text = "n/a";
			// 
			// GPSSpeedLabel
			// 
			this.GPSSpeedLabel.AutoSize = true;
			this.GPSSpeedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.GPSSpeedLabel.Location = new System.Drawing.Point(160, 82);
			this.GPSSpeedLabel.Name = "GPSSpeedLabel";
			this.GPSSpeedLabel.Size = new System.Drawing.Size(60, 18);
			this.GPSSpeedLabel.TabIndex = 9;
			this.GPSSpeedLabel.Text = "Speed:";
			// 
			// GPSAltitudeValLabel
			// 
			this.GPSAltitudeValLabel.AutoSize = true;
			this.GPSAltitudeValLabel.Location = new System.Drawing.Point(82, 82);
			this.GPSAltitudeValLabel.Name = "GPSAltitudeValLabel";
			this.GPSAltitudeValLabel.Size = new System.Drawing.Size(28, 18);
			this.GPSAltitudeValLabel.TabIndex = 8;
			this.GPSAltitudeValLabel.Text = "n/a";
			// 
			// GPSAltitudeLabel
			// 
			this.GPSAltitudeLabel.AutoSize = true;
			this.GPSAltitudeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.GPSAltitudeLabel.Location = new System.Drawing.Point(4, 82);
			this.GPSAltitudeLabel.Name = "GPSAltitudeLabel";
			this.GPSAltitudeLabel.Size = new System.Drawing.Size(68, 18);
			this.GPSAltitudeLabel.TabIndex = 7;
			this.GPSAltitudeLabel.Text = "Altitude:";
			// 
			// GPSLongitudeValLabel
			// 
			this.GPSLongitudeValLabel.AutoSize = true;
			this.GPSLongitudeValLabel.Location = new System.Drawing.Point(240, 60);
			this.GPSLongitudeValLabel.Name = "GPSLongitudeValLabel";
			this.GPSLongitudeValLabel.Size = new System.Drawing.Size(28, 18);
			this.GPSLongitudeValLabel.TabIndex = 6;
			this.GPSLongitudeValLabel.Text = "n/a";
			// 
			// GPSLongitudeLabel
			// 
			this.GPSLongitudeLabel.AutoSize = true;
			this.GPSLongitudeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.GPSLongitudeLabel.Location = new System.Drawing.Point(160, 60);
			this.GPSLongitudeLabel.Name = "GPSLongitudeLabel";
			this.GPSLongitudeLabel.Size = new System.Drawing.Size(86, 18);
			this.GPSLongitudeLabel.TabIndex = 5;
			this.GPSLongitudeLabel.Text = "Longitude:";
			// 
			// GPSLatitudeValLabel
			// 
			this.GPSLatitudeValLabel.AutoSize = true;
			this.GPSLatitudeValLabel.Location = new System.Drawing.Point(82, 60);
			this.GPSLatitudeValLabel.Name = "GPSLatitudeValLabel";
			this.GPSLatitudeValLabel.Size = new System.Drawing.Size(28, 18);
			this.GPSLatitudeValLabel.TabIndex = 4;
			this.GPSLatitudeValLabel.Text = "n/a";
			// 
			// GPSLatitudeLabel
			// 
			this.GPSLatitudeLabel.AutoSize = true;
			this.GPSLatitudeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.GPSLatitudeLabel.Location = new System.Drawing.Point(4, 60);
			this.GPSLatitudeLabel.Name = "GPSLatitudeLabel";
			this.GPSLatitudeLabel.Size = new System.Drawing.Size(72, 18);
			this.GPSLatitudeLabel.TabIndex = 3;
			this.GPSLatitudeLabel.Text = "Latitude:";
			// 
			// GPSStatusValLabel
			// 
			this.GPSStatusValLabel.AutoSize = true;
			this.GPSStatusValLabel.Location = new System.Drawing.Point(74, 38);
			this.GPSStatusValLabel.Name = "GPSStatusValLabel";
			this.GPSStatusValLabel.Size = new System.Drawing.Size(182, 18);
			this.GPSStatusValLabel.TabIndex = 2;
			this.GPSStatusValLabel.Text = "Searching for GPS device.";
			// 
			// GPSStatusLabel
			// 
			this.GPSStatusLabel.AutoSize = true;
			this.GPSStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.GPSStatusLabel.Location = new System.Drawing.Point(4, 38);
			this.GPSStatusLabel.Name = "GPSStatusLabel";
			this.GPSStatusLabel.Size = new System.Drawing.Size(61, 18);
			this.GPSStatusLabel.TabIndex = 1;
			this.GPSStatusLabel.Text = "Status:";
			// 
			// GPSTopPanel
			// 
			this.GPSTopPanel.BackColor = System.Drawing.Color.LightGray;
			this.GPSTopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.GPSTopPanel.Controls.Add(this.AHelpButton);
			this.GPSTopPanel.Controls.Add(this.ShowGPSTrailNoButton);
			this.GPSTopPanel.Controls.Add(this.CenterMapNoButton);
			this.GPSTopPanel.Controls.Add(this.GPSShutDownButton);
			this.GPSTopPanel.Controls.Add(this.GPSSimulateButton);
			this.GPSTopPanel.Controls.Add(this.HideGPSPanelButton);
			this.GPSTopPanel.Controls.Add(this.ShowGPSTrailButton);
			this.GPSTopPanel.Controls.Add(this.CenterMapButton);
			this.GPSTopPanel.Controls.Add(this.GPSPanelLabel);
			this.GPSTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.GPSTopPanel.Location = new System.Drawing.Point(0, 0);
			this.GPSTopPanel.Name = "GPSTopPanel";
			this.GPSTopPanel.Size = new System.Drawing.Size(326, 32);
			this.GPSTopPanel.TabIndex = 0;
			// 
			// AHelpButton
			// 
			this.AHelpButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.AHelpButton.FlatAppearance.BorderSize = 0;
			this.AHelpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.AHelpButton.Image = ((System.Drawing.Image)(resources.GetObject("AHelpButton.Image")));
			this.AHelpButton.Location = new System.Drawing.Point(240, 2);
			this.AHelpButton.Name = "AHelpButton";
			this.AHelpButton.Size = new System.Drawing.Size(26, 26);
			this.AHelpButton.TabIndex = 8;
			this.AHelpButton.UseVisualStyleBackColor = true;
			this.AHelpButton.Click += new System.EventHandler(this.AHelpButton_Click);
			// 
			// ShowGPSTrailNoButton
			// 
			this.ShowGPSTrailNoButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ShowGPSTrailNoButton.FlatAppearance.BorderSize = 0;
			this.ShowGPSTrailNoButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ShowGPSTrailNoButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowGPSTrailNoButton.Image")));
			this.ShowGPSTrailNoButton.Location = new System.Drawing.Point(110, 6);
			this.ShowGPSTrailNoButton.Name = "ShowGPSTrailNoButton";
			this.ShowGPSTrailNoButton.Size = new System.Drawing.Size(26, 26);
			this.ShowGPSTrailNoButton.TabIndex = 7;
			this.ShowGPSTrailNoButton.UseVisualStyleBackColor = true;
			this.ShowGPSTrailNoButton.Click += new System.EventHandler(this.ShowGPSTrailNoButton_Click);
			// 
			// CenterMapNoButton
			// 
			this.CenterMapNoButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.CenterMapNoButton.FlatAppearance.BorderSize = 0;
			this.CenterMapNoButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CenterMapNoButton.Image = ((System.Drawing.Image)(resources.GetObject("CenterMapNoButton.Image")));
			this.CenterMapNoButton.Location = new System.Drawing.Point(92, 6);
			this.CenterMapNoButton.Name = "CenterMapNoButton";
			this.CenterMapNoButton.Size = new System.Drawing.Size(26, 26);
			this.CenterMapNoButton.TabIndex = 6;
			this.CenterMapNoButton.UseVisualStyleBackColor = true;
			this.CenterMapNoButton.Click += new System.EventHandler(this.CenterMapButton_Click);
			// 
			// GPSShutDownButton
			// 
			this.GPSShutDownButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.GPSShutDownButton.FlatAppearance.BorderSize = 0;
			this.GPSShutDownButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.GPSShutDownButton.Image = ((System.Drawing.Image)(resources.GetObject("GPSShutDownButton.Image")));
			this.GPSShutDownButton.Location = new System.Drawing.Point(270, 2);
			this.GPSShutDownButton.Name = "GPSShutDownButton";
			this.GPSShutDownButton.Size = new System.Drawing.Size(26, 26);
			this.GPSShutDownButton.TabIndex = 5;
			this.GPSShutDownButton.UseVisualStyleBackColor = true;
			this.GPSShutDownButton.Click += new System.EventHandler(this.GPSShutDownButton_Click);
			// 
			// GPSSimulateButton
			// 
			this.GPSSimulateButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.GPSSimulateButton.FlatAppearance.BorderSize = 0;
			this.GPSSimulateButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.GPSSimulateButton.Image = ((System.Drawing.Image)(resources.GetObject("GPSSimulateButton.Image")));
			this.GPSSimulateButton.Location = new System.Drawing.Point(58, 2);
			this.GPSSimulateButton.Name = "GPSSimulateButton";
			this.GPSSimulateButton.Size = new System.Drawing.Size(26, 26);
			this.GPSSimulateButton.TabIndex = 4;
			this.GPSSimulateButton.UseVisualStyleBackColor = true;
			this.GPSSimulateButton.Click += new System.EventHandler(this.GPSSimulateButton_Click);
			// 
			// HideGPSPanelButton
			// 
			this.HideGPSPanelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.HideGPSPanelButton.FlatAppearance.BorderSize = 0;
			this.HideGPSPanelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.HideGPSPanelButton.Image = ((System.Drawing.Image)(resources.GetObject("HideGPSPanelButton.Image")));
			this.HideGPSPanelButton.Location = new System.Drawing.Point(298, 2);
			this.HideGPSPanelButton.Name = "HideGPSPanelButton";
			this.HideGPSPanelButton.Size = new System.Drawing.Size(24, 24);
			this.HideGPSPanelButton.TabIndex = 3;
			this.HideGPSPanelButton.UseVisualStyleBackColor = true;
			this.HideGPSPanelButton.Click += new System.EventHandler(this.HideGPSPanelButton_Click);
			// 
			// ShowGPSTrailButton
			// 
			this.ShowGPSTrailButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ShowGPSTrailButton.FlatAppearance.BorderSize = 0;
			this.ShowGPSTrailButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ShowGPSTrailButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowGPSTrailButton.Image")));
			this.ShowGPSTrailButton.Location = new System.Drawing.Point(30, 2);
			this.ShowGPSTrailButton.Name = "ShowGPSTrailButton";
			this.ShowGPSTrailButton.Size = new System.Drawing.Size(26, 26);
			this.ShowGPSTrailButton.TabIndex = 2;
			this.ShowGPSTrailButton.UseVisualStyleBackColor = true;
			this.ShowGPSTrailButton.Click += new System.EventHandler(this.ShowGPSTrailButton_Click);
			// 
			// CenterMapButton
			// 
			this.CenterMapButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.CenterMapButton.FlatAppearance.BorderSize = 0;
			this.CenterMapButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CenterMapButton.Image = ((System.Drawing.Image)(resources.GetObject("CenterMapButton.Image")));
			this.CenterMapButton.Location = new System.Drawing.Point(2, 2);
			this.CenterMapButton.Name = "CenterMapButton";
			this.CenterMapButton.Size = new System.Drawing.Size(26, 26);
			this.CenterMapButton.TabIndex = 1;
			this.CenterMapButton.UseVisualStyleBackColor = true;
			this.CenterMapButton.Click += new System.EventHandler(this.CenterMapButton_Click);
			// 
			// GPSPanelLabel
			// 
			this.GPSPanelLabel.AutoSize = true;
			this.GPSPanelLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.GPSPanelLabel.Location = new System.Drawing.Point(110, 6);
			this.GPSPanelLabel.Name = "GPSPanelLabel";
			this.GPSPanelLabel.Size = new System.Drawing.Size(90, 18);
			this.GPSPanelLabel.TabIndex = 0;
			this.GPSPanelLabel.Text = "GPS Panel";
			// 
			// MainMapPictureBox
			// 
			this.MainMapPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.MainMapPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainMapPictureBox.Location = new System.Drawing.Point(0, 0);
			this.MainMapPictureBox.Name = "MainMapPictureBox";
			this.MainMapPictureBox.Size = new System.Drawing.Size(682, 376);
			this.MainMapPictureBox.TabIndex = 3;
			this.MainMapPictureBox.TabStop = false;
			this.MainMapPictureBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.MainMapPictureBox_MouseDoubleClick);
			this.MainMapPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainMapPictureBox_MouseDown);
			this.MainMapPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainMapPictureBox_MouseMove);
			// 
			// MapContextMenuStrip
			// 
			this.MapContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.coordinatesNotFoundToolStripMenuItem,
				this.ShowNearestMonitoringStationToolStripMenuItem,
				this.showHistoricalGraphForToolStripMenuItem,
				this.GoToNearestCityToolStripMenuItem,
				this.goToNearestUSCountySeatToolStripMenuItem,
				this.goToNearestNuclearSiteToolStripMenuItem,
				this.goToNearestUSLakeToolStripMenuItem,
				this.goToClickedPointToolStripMenuItem,
				this.closeMenuToolStripMenuItem});
			this.MapContextMenuStrip.Name = "MapContextMenuStrip";
			this.MapContextMenuStrip.Size = new System.Drawing.Size(302, 220);
			// 
			// coordinatesNotFoundToolStripMenuItem
			// 
			this.coordinatesNotFoundToolStripMenuItem.Name = "coordinatesNotFoundToolStripMenuItem";
			this.coordinatesNotFoundToolStripMenuItem.Size = new System.Drawing.Size(301, 24);
			this.coordinatesNotFoundToolStripMenuItem.Text = "Coordinates not found";
			this.coordinatesNotFoundToolStripMenuItem.Click += new System.EventHandler(this.coordinatesNotFoundToolStripMenuItem_Click);
			// 
			// ShowNearestMonitoringStationToolStripMenuItem
			// 
			this.ShowNearestMonitoringStationToolStripMenuItem.Name = "ShowNearestMonitoringStationToolStripMenuItem";
			this.ShowNearestMonitoringStationToolStripMenuItem.Size = new System.Drawing.Size(301, 24);
			this.ShowNearestMonitoringStationToolStripMenuItem.Text = "Show Nearest Monitoring Station:";
			this.ShowNearestMonitoringStationToolStripMenuItem.Click += new System.EventHandler(this.ShowNearestMonitoringStationToolStripMenuItem_Click);
			// 
			// showHistoricalGraphForToolStripMenuItem
			// 
			this.showHistoricalGraphForToolStripMenuItem.Name = "showHistoricalGraphForToolStripMenuItem";
			this.showHistoricalGraphForToolStripMenuItem.Size = new System.Drawing.Size(301, 24);
			this.showHistoricalGraphForToolStripMenuItem.Text = "Show Historical Graph for:";
			this.showHistoricalGraphForToolStripMenuItem.Click += new System.EventHandler(this.showHistoricalGraphForToolStripMenuItem_Click);
			// 
			// GoToNearestCityToolStripMenuItem
			// 
			this.GoToNearestCityToolStripMenuItem.Name = "GoToNearestCityToolStripMenuItem";
			this.GoToNearestCityToolStripMenuItem.Size = new System.Drawing.Size(301, 24);
			this.GoToNearestCityToolStripMenuItem.Text = "Go to nearest City:";
			this.GoToNearestCityToolStripMenuItem.Click += new System.EventHandler(this.GoToNearestCityToolStripMenuItem_Click);
			// 
			// goToNearestUSCountySeatToolStripMenuItem
			// 
			this.goToNearestUSCountySeatToolStripMenuItem.Name = "goToNearestUSCountySeatToolStripMenuItem";
			this.goToNearestUSCountySeatToolStripMenuItem.Size = new System.Drawing.Size(301, 24);
			this.goToNearestUSCountySeatToolStripMenuItem.Text = "Go to nearest US county seat";
			this.goToNearestUSCountySeatToolStripMenuItem.Click += new System.EventHandler(this.goToNearestUSCountySeatToolStripMenuItem_Click);
			// 
			// goToNearestNuclearSiteToolStripMenuItem
			// 
			this.goToNearestNuclearSiteToolStripMenuItem.Name = "goToNearestNuclearSiteToolStripMenuItem";
			this.goToNearestNuclearSiteToolStripMenuItem.Size = new System.Drawing.Size(301, 24);
			this.goToNearestNuclearSiteToolStripMenuItem.Text = "Go to nearest Nuclear Site";
			this.goToNearestNuclearSiteToolStripMenuItem.Click += new System.EventHandler(this.goToNearestNuclearSiteToolStripMenuItem_Click);
			// 
			// goToNearestUSLakeToolStripMenuItem
			// 
			this.goToNearestUSLakeToolStripMenuItem.Name = "goToNearestUSLakeToolStripMenuItem";
			this.goToNearestUSLakeToolStripMenuItem.Size = new System.Drawing.Size(301, 24);
			this.goToNearestUSLakeToolStripMenuItem.Text = "Go to nearest US Lake";
			this.goToNearestUSLakeToolStripMenuItem.Click += new System.EventHandler(this.goToNearestUSLakeToolStripMenuItem_Click);
			// 
			// goToClickedPointToolStripMenuItem
			// 
			this.goToClickedPointToolStripMenuItem.Name = "goToClickedPointToolStripMenuItem";
			this.goToClickedPointToolStripMenuItem.Size = new System.Drawing.Size(301, 24);
			this.goToClickedPointToolStripMenuItem.Text = "Go to clicked Point";
			this.goToClickedPointToolStripMenuItem.Click += new System.EventHandler(this.goToClickedPointToolStripMenuItem_Click);
			// 
			// closeMenuToolStripMenuItem
			// 
			this.closeMenuToolStripMenuItem.Name = "closeMenuToolStripMenuItem";
			this.closeMenuToolStripMenuItem.Size = new System.Drawing.Size(301, 24);
			this.closeMenuToolStripMenuItem.Text = "Close Menu";
			this.closeMenuToolStripMenuItem.Click += new System.EventHandler(this.closeMenuToolStripMenuItem_Click);
			// 
			// MapPrintDocument
			// 
			this.MapPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.MapPrintDocument_PrintPage);
			// 
			// PrintDialog1
			// 
			this.PrintDialog1.Document = this.MapPrintDocument;
			this.PrintDialog1.UseEXDialog = true;
			// 
			// CysaNiaJoinTimer
			// 
			this.CysaNiaJoinTimer.Tick += new System.EventHandler(this.CysaNiaJoinTimer_Tick);
			// 
			// SpinGlobeTimer
			// 
			this.SpinGlobeTimer.Tick += new System.EventHandler(this.SpinGlobeTimer_Tick);
			// 
			// GPSStatusTimer
			// 
			this.GPSStatusTimer.Tick += new System.EventHandler(this.GPSStatusTimer_Tick);
			// 
			// FirstMinTimer
			// 
			this.FirstMinTimer.Tick += new System.EventHandler(this.FirstMinTimer_Tick);
			// 
			// StreetsDownloadTimer
			// 
			this.StreetsDownloadTimer.Tick += new System.EventHandler(this.StreetsDownloadTimer_Tick);
			// 
			// OpenFileDialog1
			// 
			this.OpenFileDialog1.FileName = "openFileDialog1";
			// 
			// AverageGraphButton
			// 
			this.AverageGraphButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.AverageGraphButton.FlatAppearance.BorderSize = 0;
			this.AverageGraphButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.AverageGraphButton.Image = ((System.Drawing.Image)(resources.GetObject("AverageGraphButton.Image")));
			this.AverageGraphButton.Location = new System.Drawing.Point(116, 2);
			this.AverageGraphButton.Name = "AverageGraphButton";
			this.AverageGraphButton.Size = new System.Drawing.Size(26, 26);
			this.AverageGraphButton.TabIndex = 17;
			this.AverageGraphButton.UseVisualStyleBackColor = true;
			this.AverageGraphButton.Click += new System.EventHandler(this.AverageGraphButton_Click);
			// 
			// MapForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(750, 461);
			this.Controls.Add(this.PicturePanel);
			this.Controls.Add(this.RightPanel);
			this.Controls.Add(this.LeftPanel);
			this.Controls.Add(this.BottomPanel);
			this.Controls.Add(this.TopPanel);
			this.Controls.Add(this.menuStrip1);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "MapForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Radiation Map";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MapForm_FormClosing);
			this.Shown += new System.EventHandler(this.MapForm_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MapForm_KeyDown);
			this.Resize += new System.EventHandler(this.MapForm_Resize);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.TopPanel.ResumeLayout(false);
			this.TopPanel.PerformLayout();
			this.BottomPanel.ResumeLayout(false);
			this.BottomPanel.PerformLayout();
			this.LeftPanel.ResumeLayout(false);
			this.RightPanel.ResumeLayout(false);
			this.PicturePanel.ResumeLayout(false);
			this.PIP1PicturePanel.ResumeLayout(false);
			this.PIP1DrawPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.PIP1PictureBox)).EndInit();
			this.PIP1BottomPanel.ResumeLayout(false);
			this.PIP1BottomPanel.PerformLayout();
			this.PIP1TopPanel.ResumeLayout(false);
			this.PIP1TopPanel.PerformLayout();
			this.GPSPanel.ResumeLayout(false);
			this.GPSPanel.PerformLayout();
			this.GPSTopPanel.ResumeLayout(false);
			this.GPSTopPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.MainMapPictureBox)).EndInit();
			this.MapContextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
