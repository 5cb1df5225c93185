/*
 * Shows a world map in a Windows form and keeps the state for its layers, search results, mouse
 * clicks, distance measuring, picture-in-picture view and GPS panel. The constructor takes the
 * main form, shared map data and a key name. It sizes the form and its bitmaps from the main
 * screen, builds two WorldMap objects on the same data, copies layer flags from a stored
 * properties record when one exists, and docks the form in the bottom-right corner. FreeEverything
 * clears IsEnabled first, then disposes the child forms and bitmaps the form owns. SetupButtons
 * swaps the equalize button pair and the menu text to match UseEqualization.
 */
using ComTypes = System.Runtime.InteropServices.ComTypes;
using ColorBlend = System.Drawing.Drawing2D.ColorBlend;
using LinearGradientBrush = System.Drawing.Drawing2D.LinearGradientBrush;

using System.Threading;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.Net.NetworkInformation;
using System.Net.Mail;
using System.IO.Ports;
using System.Drawing.Design;
using System.Net.Sockets;
using System.Reflection.Emit;
using Microsoft.Win32;

namespace TelvoTor
{
    public partial class MapForm : Form
    {
        /// <summary>
        /// Main form that supplies the screen size for the bitmaps and placement, and the MapRecs
        /// store that the constructor reads layer settings from.
        /// </summary>
        private MainForm MForm;

        /// <summary>
        /// The constructor builds both maps from the same MForm and WorldMapData, so they draw from
        /// one shared data set.
        /// </summary>
        private WorldMap WMap;
        private WorldMap WMapPIP1;
        private WorldMapData MapData;

        bool FormShownOnce;

        /// <summary>
        /// Set true only as the constructor's last step and set false as the first step of
        /// FreeEverything, so it is true only between full setup and teardown.
        /// </summary>
        bool IsEnabled;

        /// <summary>
        /// Selects the stored map properties record to load. The value "SecondMap" also shrinks the
        /// form to 90 percent in the constructor.
        /// </summary>
        private string KeyName = "";
        /// <summary>
        /// Starts false, so the SetupButtons call in the constructor shows EqualizeButton and hides
        /// NotEqualizedButton.
        /// </summary>
        bool UseEqualization;
        private FindPixel FindPix;
        /// <summary>
        /// The constructor creates this record and the next two with Name set to an empty string,
        /// so reading Name before any search returns "" rather than throwing on a null record.
        /// </summary>
        private CityRec ClosestCity;
        private CityRec ClosestCitySeat;
        private  LakeRec ClosestBayLake;
        /// <summary>
        /// Unlike the other closest-item fields, the constructor does not create this one, so it
        /// stays null after construction.
        /// </summary>
        private CysaNiaStation ClosestStation;
        private NuclearRec ClosestNuclear;


        private Bitmap PrintImage;

        /// <summary>
        /// Starts at 1000, which is outside every valid latitude (-90 to 90) and longitude (-180 to
        /// 180), so the starting value cannot be taken for a real clicked point.
        /// </summary>
        double ClickLon = 1000;
        double ClickLat = 1000;
        /// <summary>
        /// -1 is outside any pixel of the map, so it marks that no mouse position has been recorded
        /// yet.
        /// </summary>
        int MouseX = -1;
        int MouseY = -1;

        /// <summary>
        /// Counts the points picked so far for a distance measurement. The two end points below
        /// also start at 1000, outside any real coordinate.
        /// </summary>
        private int MouseGetDistanceCount = 0;
        double MeasureLat1 = 1000;
        double MeasureLon1 = 1000;
        double MeasureLat2 = 1000;
        double MeasureLon2 = 1000;

        /// <summary>
        /// These layer flags start false and the two below start true. The constructor overwrites
        /// them from the stored properties record when one is found for KeyName.
        /// </summary>
        bool CenterMapOnGPS = false;
        bool ShowCrossHairs = false;
        private bool ShowNuclearNames = false;
        bool ShowAirports = false;
        bool ShowLakes = false;
        bool ShowInterstate = false;
        bool ShowRoads = false;
        bool ShowCounties = false;
        bool ShowRailRoads = false;
        bool ShowRivers = false;
        bool ShowRivers2 = false;
        bool ShowStreets = false;

        bool ShowCityNames = true;
        bool ShowNuclear = true;

        bool OpenPIP1;
        int PIP1PanelLocationVal = 0;

        DownloadStreetsForm DownloadStreetsDataForm;
        bool MouseDownWasOnPIP = false;

        ConvertGGArchiveStationsForm ConvertGGArcForm;

        Bitmap GraphBitmap;
        /// <summary>
        /// Allocated 10 percent wider and taller than PIP1PicturePanel in the constructor, rather
        /// than at the panel's exact size.
        /// </summary>
        Bitmap PIPBitMap;

        OptionsStatusForm OptionsStatForm;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.Panel BottomPanel;
        private System.Windows.Forms.Panel LeftPanel;
        private System.Windows.Forms.Panel RightPanel;
        private System.Windows.Forms.Panel PicturePanel;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.Label LatLongLabel;
        private System.Windows.Forms.Label ZoomLabel;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem monitoringStationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomOutToolStripMenuItem;
        private System.Windows.Forms.Button SaveMapButton;
        private System.Windows.Forms.Button ClearSearchesButton;
        private System.Windows.Forms.Button UniversalChatButton;
        private System.Windows.Forms.Button GoToCysaNiaButton;
        private System.Windows.Forms.Button ShowCrossHairsButton;
        private System.Windows.Forms.Button ShowCityNamesButton;
        private System.Windows.Forms.Button PrintButton;
        private System.Windows.Forms.Button OpenGPSButton;
        private System.Windows.Forms.Button ShowCountiesButton;
        private System.Windows.Forms.Button ShowRoadsButton;
        private System.Windows.Forms.Button ShowRailroadsButton;
        private System.Windows.Forms.Button ShowAirportsButton;
        private System.Windows.Forms.Button ShowNuclearSitesButton;
        private System.Windows.Forms.Button ShowLakesButton;
        private System.Windows.Forms.Button ShowRiversButton;
        private System.Windows.Forms.Button GoUpButton;
        private System.Windows.Forms.Button GoDownButton;
        private System.Windows.Forms.Button GoLeftButton;
        private System.Windows.Forms.Button GoRightButton;
        private System.Windows.Forms.Button ZoomInButton;
        private System.Windows.Forms.Button ZoomOutButton;
        private System.Windows.Forms.Button ZoomUSAButton;
        private System.Windows.Forms.Button GoToStateButton;
        private System.Windows.Forms.Button GoToAlaskaButton;
        private System.Windows.Forms.Button GoToHawaiiButton;
        private System.Windows.Forms.ToolTip MainToolTip;
        private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem citiesToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip MapContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem ShowNearestMonitoringStationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem GoToNearestCityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem goToClickedPointToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeMenuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem coordinatesNotFoundToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem goToNearestUSCountySeatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem goToNearestNuclearSiteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem goToNearestUSLakeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem findMaximumCPMToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem findMinimumCPMToolStripMenuItem;
        private System.Windows.Forms.Timer CysaNiaJoinTimer;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem universalChatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem privateChatToolStripMenuItem;
        private System.Windows.Forms.Button ShowRoads2Button;
        private System.Windows.Forms.SaveFileDialog SaveFileDialog1;
        private System.Drawing.Printing.PrintDocument MapPrintDocument;
        private System.Windows.Forms.PrintDialog PrintDialog1;
        private System.Windows.Forms.Button GoToContinentButton;
        private System.Windows.Forms.Timer SpinGlobeTimer;
        private System.Windows.Forms.ToolStripMenuItem spinGlobeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printMapScreenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveMapScreenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadMapDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showCrosshairsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showCityNamesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showLatLongLinesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createShowPictureinPictureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mapLayersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showCountiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showInterstateHighwaysToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showSecondaryRoadsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showRailroadsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showAirportsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showNuclearSitesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showLakesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showRiversToolStripMenuItem;
        private System.Windows.Forms.Button ShowRivers2Button;
        private System.Windows.Forms.ToolStripMenuItem showSecondaryRiversToolStripMenuItem;
        private System.Windows.Forms.Button GoToStationButton;
        private System.Windows.Forms.Button GoToCountryButton;
        private System.Windows.Forms.Button EqualizeButton;
        private System.Windows.Forms.ToolStripMenuItem closeAllGraphsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disallowedStationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem goToToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uSAMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alaskaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hawaiiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem anyUSStateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem anyCountryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem anyContinentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem yourMonitoringStationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uSCountiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearSearchesToolStripMenuItem;
        private System.Windows.Forms.Button QuickLinksButton;
        private System.Windows.Forms.Button PIPButton;
        private System.Windows.Forms.Label StationCountLabel;
        private System.Windows.Forms.Label MapScaleLabel;
        private System.Windows.Forms.Button MeasureDistanceButton;
        private System.Windows.Forms.ToolStripMenuItem setYourCoordinatesToolStripMenuItem;
        private System.Windows.Forms.Button DisableSendCPMButton;
        private System.Windows.Forms.ToolStripMenuItem pauseSendCPMDataToolStripMenuItem;
        private System.Windows.Forms.Button NotEqualizedButton;
        private System.Windows.Forms.Timer GPSStatusTimer;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem troubleshootGPSToolStripMenuItem;
        private System.Windows.Forms.Timer FirstMinTimer;
        private System.Windows.Forms.Button ViewGraphsButton;
        private System.Windows.Forms.ToolStripMenuItem trendingGraphsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem troubleshootNetworkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMapsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMap1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMap2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMap3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMap4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMap5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMap6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMap7ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMap8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMap9ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMap10ToolStripMenuItem;
        private System.Windows.Forms.Button ShowStreetsButton;
        private System.Windows.Forms.ToolStripMenuItem showStreetsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uSAirportsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nuclearSitesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uSLakesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem findCoordinatesOnTheMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showNuclearNamesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadCityStreetsToolStripMenuItem;
        private System.Windows.Forms.Timer StreetsDownloadTimer;
        private System.Windows.Forms.ToolStripMenuItem cityStreetsToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog OpenFileDialog1;
        private System.Windows.Forms.FolderBrowserDialog FolderBrowserDialog1;
        private System.Windows.Forms.ToolStripMenuItem averageGraphToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showHistoricalGraphForToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem radiationNetworkOptionsToolStripMenuItem;
        private System.Windows.Forms.Button OptionsButton;
        private System.Windows.Forms.PictureBox MainMapPictureBox;
        private System.Windows.Forms.Button ChatPopupButton;
        private System.Windows.Forms.Panel PIP1PicturePanel;
        private System.Windows.Forms.Panel PIP1DrawPanel;
        private System.Windows.Forms.Panel PIP1BottomPanel;
        private System.Windows.Forms.Label PIP1BottomLabel;
        private System.Windows.Forms.Panel PIP1TopPanel;
        private System.Windows.Forms.Button PIP1LocationButton;
        private System.Windows.Forms.Button PIP1OptionsButton;
        private System.Windows.Forms.Button PIP1HelpButton;
        private System.Windows.Forms.Button PIP1SizeDownButton;
        private System.Windows.Forms.Button PIP1ZoomOutButton;
        private System.Windows.Forms.Button PIP1HideButton;
        private System.Windows.Forms.Button PIP1ZoomInButton;
        private System.Windows.Forms.Button PIP1SizeUpButton;
        private System.Windows.Forms.Label PIP1PanelLabel;
        private System.Windows.Forms.Panel GPSPanel;
        private System.Windows.Forms.Label GPSBearingValLabel;
        private System.Windows.Forms.Label GPSBearingLabel;
        private System.Windows.Forms.Label GPSDirectionValLabel;
        private System.Windows.Forms.Label GPSDirectionLabel;
        private System.Windows.Forms.Label GPSSpeedValLabel;
        private System.Windows.Forms.Label GPSSpeedLabel;
        private System.Windows.Forms.Label GPSAltitudeValLabel;
        private System.Windows.Forms.Label GPSAltitudeLabel;
        private System.Windows.Forms.Label GPSLongitudeValLabel;
        private System.Windows.Forms.Label GPSLongitudeLabel;
        private System.Windows.Forms.Label GPSLatitudeValLabel;
        private System.Windows.Forms.Label GPSLatitudeLabel;
        private System.Windows.Forms.Label GPSStatusValLabel;
        private System.Windows.Forms.Label GPSStatusLabel;
        private System.Windows.Forms.Panel GPSTopPanel;
        private System.Windows.Forms.Button ShowGPSTrailNoButton;
        private System.Windows.Forms.Button CenterMapNoButton;
        private System.Windows.Forms.Button GPSShutDownButton;
        private System.Windows.Forms.Button GPSSimulateButton;
        private System.Windows.Forms.Button HideGPSPanelButton;
        private System.Windows.Forms.Button ShowGPSTrailButton;
        private System.Windows.Forms.Button CenterMapButton;
        private System.Windows.Forms.Label GPSPanelLabel;
        private System.Windows.Forms.PictureBox PIP1PictureBox;
        private System.Windows.Forms.ToolStripMenuItem openGPSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dontCenterOnRemoteStationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showSecondMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem goToRadiationNetworkcomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showNetworkMessagesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem webQuickLinksToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alertLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem equalizeReadingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsStatusToolStripMenuItem;
        private System.Windows.Forms.Button AHelpButton;
        private System.Windows.Forms.Button AverageGraphButton;

        /// <summary>
        /// Builds only the designer controls. MForm, the maps, the bitmaps and the closest-item
        /// records stay null, and IsEnabled stays false, so this instance cannot run the steps that
        /// need them.
        /// </summary>
        private MapForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setup order matters. The bitmaps and form size are settled before the WorldMaps and
        /// layer flags, SetupButtons and the menu update run once the flags hold their final
        /// values, and placement uses the final Width and Height.
        /// </summary>
        internal MapForm(MainForm UseForm, WorldMapData UseMapData, string UseKeyName)
        {
            InitializeComponent();

            MForm = UseForm;
            MapData = UseMapData;

            KeyName = UseKeyName;

            // The graph bitmap covers the whole main screen, so its size does not follow later
            // changes to the form's size.
            GraphBitmap = new Bitmap(MForm.GetMainScreenWidth(), MForm.GetMainScreenHeight());

            Size S = Size;

            // The second map opens smaller than the designer size. For example, 800 x 600 becomes
            // 720 x 540. The int cast truncates, so 801 x 0.90 = 720.9 gives 720.
            if (KeyName == "SecondMap")
            {
                S.Width = (int)((double)S.Width * 0.90);
                S.Height = (int)((double)S.Height * 0.90);
                Size = S;
            }


            // The panel size is scaled up by 10 percent before the bitmap is made. For example,
            // 300 x 200 gives a 330 x 220 bitmap. Truncation turns 305 x 1.10 = 335.5 into 335.
            S = PIP1PicturePanel.Size;

            S.Width = (int)((double)S.Width * 1.10);
            S.Height = (int)((double)S.Height * 1.10);
            PIPBitMap = new Bitmap(S.Width, S.Height);

            downloadMapDataToolStripMenuItem.Visible = false;

            dontCenterOnRemoteStationToolStripMenuItem.Visible = false;


            // The picture-in-picture panel and the GPS panel further down both start hidden.
            PIP1PicturePanel.Visible = false;

            // Each "No" button is moved onto its partner's spot, so switching which one is Visible
            // swaps them in place without moving the layout. Here only CenterMapNoButton is also
            // hidden.
            CenterMapNoButton.Location = CenterMapButton.Location;
            CenterMapNoButton.Visible = false;

            ShowGPSTrailNoButton.Location = ShowGPSTrailButton.Location;
            

            FindPix = new FindPixel();

            // Each closest-item record is created up front with an empty name, so the context-menu
            // logic can read Name before any nearest-item search has filled it.
            ClosestCity = new CityRec();
            ClosestCity.Name = "";

            ClosestCitySeat = new CityRec();
            ClosestCitySeat.Name = "";

            ClosestBayLake = new LakeRec();
            ClosestBayLake.Name = "";

            ClosestNuclear = new NuclearRec();
            ClosestNuclear.Name = "";

            GPSPanel.Visible = false;

            // Stacks the pair in the same spot. The SetupButtons call further down then settles
            // which one is visible, based on UseEqualization.
            NotEqualizedButton.Location = EqualizeButton.Location;
            NotEqualizedButton.Visible = false;

            // Two independent WorldMap instances on the same data. WMap is the main map and
            // WMapPIP1 has the name of the PIP1 picture-in-picture controls.
            WMap = new WorldMap(MForm, UseMapData);
            WMapPIP1 = new WorldMap(MForm, UseMapData);

            // An empty KeyName on the returned record means no stored settings exist for this map.
            // In that case every layer flag keeps the default declared on its field, such as
            // ShowCityNames true and ShowRoads false.
            MapPropertiesRec MPR = MForm.MapRecs.GetMapRecordByKeyName(KeyName);
            if (MPR.KeyName != "")
            {
                ShowCityNames = MPR.ShowCityNames;
                ShowNuclear = MPR.ShowNuclear;
                ShowNuclearNames = MPR.ShowNuclearNames;
                ShowAirports = MPR.ShowAirports;
                ShowLakes = MPR.ShowLakes;
                ShowInterstate = MPR.ShowInterstate;
                ShowRoads = MPR.ShowRoads;
                ShowCounties = MPR.ShowCounties;
                ShowRailRoads = MPR.ShowRailRoads;
                ShowRivers = MPR.ShowRivers;
                ShowRivers2 = MPR.ShowRivers2;
                ShowStreets = MPR.ShowStreets;
            }

            // Runs after the stacked button placement above, so the swap it does on the equalize
            // pair lines up.
            SetupButtons();

            SetupToolTips();

            // The chat popup button starts hidden whatever the stored settings say.
            ChatPopupButton.Visible = false;

            // Called after the layer flags are final, so the menus reflect the loaded settings
            // rather than the field defaults.
            UpdateMapMenus();

            // Docks the form at the bottom-right of the main screen with a 2-pixel gap. On a 1920
            // x 1080 screen, a 720 x 540 form lands at X = 1920 - 720 - 2 = 1198 and Y = 1080 -
            // 540 - 2 = 538. Because Width and Height are read after the SecondMap shrink, the
            // smaller size is used.
            Point P = Location;
            P.X = MForm.GetMainScreenWidth() - Width - 2;
            P.Y = MForm.GetMainScreenHeight() - Height - 2;

            Location = P;

            // Set last, so IsEnabled is true only once every field the form relies on has been
            // assigned.
            IsEnabled = true;

        }

        /// <summary>
        /// Frees everything up that is used by the MapForm.
        /// </summary>
        internal void FreeEverything()
        {
            // Cleared before anything is disposed, so code that checks IsEnabled sees the form as
            // off while its resources are being released.
            IsEnabled = false;

            // The download form is hidden, told to free its own resources, then disposed, but only
            // if it is not already disposed. The reference is nulled in both cases.
            if (DownloadStreetsDataForm != null)
            {
                if (!DownloadStreetsDataForm.IsDisposed)
                {
                    DownloadStreetsDataForm.Hide();
                    DownloadStreetsDataForm.FreeEverything();
                    DownloadStreetsDataForm.Dispose();
                }
                DownloadStreetsDataForm = null;
            }

            // The converter and options forms are disposed whenever their reference is set, with
            // no IsDisposed check, and then nulled.
            if (ConvertGGArcForm != null)
            {
                ConvertGGArcForm.Dispose();
                ConvertGGArcForm = null;
            }

            if (OptionsStatForm != null)
            {
                OptionsStatForm.Dispose();
                OptionsStatForm = null;
            }

            // Each bitmap is set to null after disposal. A later call to this method then finds
            // them null and skips them.
            if (GraphBitmap != null)
            {
                GraphBitmap.Dispose();
                GraphBitmap = null;
            }

            if (PIPBitMap != null)
            {
                PIPBitMap.Dispose();
                PIPBitMap = null;
            }
        }

        /// <summary>
        /// Sets up the Equalize and Not Equalized buttons
        /// </summary>
        private void SetupButtons()
        {
            // The two buttons share one spot, so exactly one of them shows and it reflects the
            // current mode. The menu text flips to match, and the ampersand marks E as the access
            // key in both labels.
            if (UseEqualization == true)
            {
                EqualizeButton.Visible = false;
                NotEqualizedButton.Visible = true;
                equalizeReadingsToolStripMenuItem.Text = "Don't &Equalize Readings";
            }
            else
            {
                EqualizeButton.Visible = true;
                NotEqualizedButton.Visible = false;
                equalizeReadingsToolStripMenuItem.Text = "&Equalize Readings";
            }
        }
    }
}
