/*
 * Builds a plain-text report of settings read through MainForm, from GlobalProps and, when
 * present, MapRecs, and puts it in a read-only text box. Nothing is cached: each ShowAllStatus
 * call rebuilds the whole text from the values at that moment, so the window is current only as of
 * its last call. Each setting becomes one "Label: value" line under a titled section with a dashed
 * underline and a trailing blank line.
 */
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
        /// <summary>
        /// Set only by the constructor that takes a MainForm. GetStatusText reads every setting
        /// through it, so with it null ShowAllStatus ends in its error message box.
        /// </summary>
        private MainForm MForm;

        /// <summary>
        /// Private, so code outside this class must pass a MainForm through the other constructor.
        /// </summary>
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
            // Any exception while reading settings or building the text is shown to the user
            // instead of propagating. The text box then keeps whatever text it had before, because
            // the assignment never runs.
            try
            {
                MainTextBox.Text = GetStatusText();
                // Puts the caret at the start with nothing selected.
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

            // Taken once, so every line of the first four sections comes from the same
            // GlobalProperties object.
            GlobalProperties GP = MForm.GlobalProps;

            sb.Append("Radiation Network Options\r\n");
            sb.Append("------------------------------------------\r\n");
            // Yes/no settings go through Utility.BooleToString so they all read the same way;
            // counts use plain ToString.
            AddLine(sb, "Show Station Names", Utility.BooleToString(GP.GetShowStationNames()));
            AddLine(sb, "Show Simulated Stations", Utility.BooleToString(GP.GetShowSimulatedStations()));
            AddLine(sb, "Show Max Hours on Graph", GP.GetMaxHoursOnGraph().ToString());
            AddLine(sb, "Number of Trending Graphs Shown", GP.GetTrendingGraphsShown().ToString());
            AddLine(sb, "CPM Averaging Period for Map", GP.GetCPMAveragePeriod().ToString());
            AddLine(sb, "Show Main Map Automatically", Utility.BooleToString(GP.GetShowMainMapAutomatically()));
            AddLine(sb, "Check for new Messages on RN", Utility.BooleToString(GP.GetCheckMessagesPage()));
            AddLine(sb, "Show Bad Network Connections Warning", Utility.BooleToString(GP.GetShowBadServerConnection()));
            sb.Append("\r\n");

            sb.Append("Alert Level (for Remote Stations)\r\n");
            sb.Append("------------------------------------------\r\n");
            AddLine(sb, "Set CPM Level", GP.GetRemoteAlertLevel().ToString());
            // N2 gives two decimal places in the current culture, for example 2.5 shows as 2.50.
            AddLine(sb, "Multiple of Base", GP.GetRemoteAlertMultLevel().ToString("N2"));
            AddLine(sb, "Consecutive Minutes to Alert", GP.GetRemoteConsecutiveAlertHowMany().ToString());
            AddLine(sb, "Play Alert Sound", Utility.BooleToString(GP.GetPlayRemoteAlertSound()));
            AddLine(sb, "Enable Alert Pop Up", Utility.BooleToString(GP.GetEnableRemoteAlertPopup()));
            sb.Append("\r\n");

            sb.Append("Chat\r\n");
            sb.Append("------------------------------------------\r\n");
            AddLine(sb, "Enable All Chat", Utility.BooleToString(GP.GetEnableAllChat()));
            AddLine(sb, "Show Chat Popup", Utility.BooleToString(GP.GetChatPopupIsEnabled()));
            AddLine(sb, "Play Chat Sounds", Utility.BooleToString(GP.GetChatSoundIsEnabled()));
            sb.Append("\r\n");

            sb.Append("Map Display\r\n");
            sb.Append("------------------------------------------\r\n");
            // The two display settings are shown as words rather than flags: true means decimal
            // degrees or kilometers, false means degrees, minutes, seconds or miles.
            if (GP.GetLatLongIsDecimal())
                AddLine(sb, "Latitude/Longitude shown as", "Decimal degrees");
            else
                AddLine(sb, "Latitude/Longitude shown as", "Degrees, minutes, seconds");
            if (GP.GetDistanceIsMetric())
                AddLine(sb, "Distances shown in", "Kilometers");
            else
                AddLine(sb, "Distances shown in", "Miles");
            sb.Append("\r\n");

            // The map-layers section appears only when MapRecs exists; otherwise the report ends
            // after Map Display.
            if (MForm.MapRecs != null)
            {
                MapRecords MR = MForm.MapRecs;
                sb.Append("Map Layers shown on any Map\r\n");
                sb.Append("------------------------------------------\r\n");
                // One line per layer, in this fixed order; a new layer needs its own line here to
                // be listed.
                AddLine(sb, "City Streets", Utility.BooleToString(MR.IsStreetsDataNeeded()));
                AddLine(sb, "US Counties", Utility.BooleToString(MR.IsCountiesDataNeeded()));
                AddLine(sb, "Interstates", Utility.BooleToString(MR.IsInterstateDataNeeded()));
                AddLine(sb, "Secondary Roads", Utility.BooleToString(MR.IsSecondaryRoadsDataNeeded()));
                AddLine(sb, "Railroads", Utility.BooleToString(MR.IsRailroadsDataNeeded()));
                AddLine(sb, "Airports", Utility.BooleToString(MR.IsAirportsDataNeeded()));
                AddLine(sb, "Nuclear Sites", Utility.BooleToString(MR.IsNuclearDataNeeded()));
                AddLine(sb, "Lakes", Utility.BooleToString(MR.IsLakesDataNeeded()));
                AddLine(sb, "Rivers", Utility.BooleToString(MR.IsRiversDataNeeded()));
                AddLine(sb, "Secondary Rivers", Utility.BooleToString(MR.IsRivers2DataNeeded()));
            }

            return sb.ToString();
        }
        ///===============================================================
        private static void AddLine(StringBuilder sb, string Label, string Value)
        {
            // Every value line has the same "Label: value" form and ends in \r\n so the multiline
            // text box starts a new line.
            sb.Append(Label + ": " + Value + "\r\n");
        }
        ///===============================================================
        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Also reached by Escape, since CloseButton is the form's CancelButton.
            Close();
        }
        ///===============================================================
    }
}
