using System;
using System.Text;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Modeless, read-only window listing the current Radiation Map settings: the station,
    /// alert and chat options that ConfigMapViewForm edits, the map display units and the map
    /// layers switched on in any saved map. MapForm calls ShowAllStatus each time it shows it.
    /// </summary>
    public partial class OptionsStatusForm : Form
    {
        private MainForm MForm;

        private OptionsStatusForm()
        {
            InitializeComponent();
        }
        ///===============================================================
        internal OptionsStatusForm(MainForm UseForm)
        {
            InitializeComponent();

            MForm = UseForm;
        }
        ///===============================================================
        /// <summary>
        /// Rebuilds the text from the settings as they are now.
        /// </summary>
        internal void ShowAllStatus()
        {
            try
            {
                MainTextBox.Text = GetStatusText();
                MainTextBox.SelectionStart = 0;
                MainTextBox.SelectionLength = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: Could not show the options status.\r\n" + ex.Message,
                    MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        ///===============================================================
        private string GetStatusText()
        {
            StringBuilder sb = new StringBuilder();

            GlobalProperties GP = MForm.GlobalProps;

            sb.Append("Radiation Network Options\r\n");
            sb.Append("------------------------------------------\r\n");
            AddLine(sb, "Show Station Names", YesNo(GP.GetShowStationNames()));
            AddLine(sb, "Show Simulated Stations", YesNo(GP.GetShowSimulatedStations()));
            AddLine(sb, "Show Max Hours on Graph", GP.GetMaxHoursOnGraph().ToString());
            AddLine(sb, "Number of Trending Graphs Shown", GP.GetTrendingGraphsShown().ToString());
            AddLine(sb, "CPM Averaging Period for Map", GP.GetCPMAveragePeriod().ToString());
            AddLine(sb, "Show Main Map Automatically", YesNo(GP.GetShowMainMapAutomatically()));
            AddLine(sb, "Check for new Messages on RN", YesNo(GP.GetCheckMessagesPage()));
            AddLine(sb, "Show Bad Network Connections Warning", YesNo(GP.GetShowBadServerConnection()));
            sb.Append("\r\n");

            sb.Append("Alert Level (for Remote Stations)\r\n");
            sb.Append("------------------------------------------\r\n");
            AddLine(sb, "Set CPM Level", GP.GetRemoteAlertLevel().ToString());
            AddLine(sb, "Multiple of Base", GP.GetRemoteAlertMultLevel().ToString("N2"));
            AddLine(sb, "Consecutive Minutes to Alert", GP.GetRemoteConsecutiveAlertHowMany().ToString());
            AddLine(sb, "Play Alert Sound", YesNo(GP.GetPlayRemoteAlertSound()));
            AddLine(sb, "Enable Alert Pop Up", YesNo(GP.GetEnableRemoteAlertPopup()));
            sb.Append("\r\n");

            sb.Append("Chat\r\n");
            sb.Append("------------------------------------------\r\n");
            AddLine(sb, "Enable All Chat", YesNo(GP.GetEnableAllChat()));
            AddLine(sb, "Show Chat Popup", YesNo(GP.GetChatPopupIsEnabled()));
            AddLine(sb, "Play Chat Sounds", YesNo(GP.GetChatSoundIsEnabled()));
            sb.Append("\r\n");

            sb.Append("Map Display\r\n");
            sb.Append("------------------------------------------\r\n");
            if (GP.GetLatLongIsDecimal())
                AddLine(sb, "Latitude/Longitude shown as", "Decimal degrees");
            else
                AddLine(sb, "Latitude/Longitude shown as", "Degrees, minutes, seconds");
            if (GP.GetDistanceIsMetric())
                AddLine(sb, "Distances shown in", "Kilometers");
            else
                AddLine(sb, "Distances shown in", "Miles");
            sb.Append("\r\n");

            if (MForm.MapRecs != null)
            {
                MapRecords MR = MForm.MapRecs;
                sb.Append("Map Layers shown on any Map\r\n");
                sb.Append("------------------------------------------\r\n");
                AddLine(sb, "City Streets", YesNo(MR.IsStreetsDataNeeded()));
                AddLine(sb, "US Counties", YesNo(MR.IsCountiesDataNeeded()));
                AddLine(sb, "Interstates", YesNo(MR.IsInterstateDataNeeded()));
                AddLine(sb, "Secondary Roads", YesNo(MR.IsSecondaryRoadsDataNeeded()));
                AddLine(sb, "Railroads", YesNo(MR.IsRailroadsDataNeeded()));
                AddLine(sb, "Airports", YesNo(MR.IsAirportsDataNeeded()));
                AddLine(sb, "Nuclear Sites", YesNo(MR.IsNuclearDataNeeded()));
                AddLine(sb, "Lakes", YesNo(MR.IsLakesDataNeeded()));
                AddLine(sb, "Rivers", YesNo(MR.IsRiversDataNeeded()));
                AddLine(sb, "Secondary Rivers", YesNo(MR.IsRivers2DataNeeded()));
            }

            return sb.ToString();
        }
        ///===============================================================
        private static void AddLine(StringBuilder sb, string Label, string Value)
        {
            sb.Append(Label + ": " + Value + "\r\n");
        }
        ///===============================================================
        private static string YesNo(bool Value)
        {
            if (Value)
                return "Yes";

            return "No";
        }
        ///===============================================================
        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        ///===============================================================
    }
}
