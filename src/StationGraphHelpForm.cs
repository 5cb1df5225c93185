/*
 * Builds the help window for the station graph. The constructor creates the controls, loads the
 * text from GetHelpText into the text box and clears its selection. The OK button closes the
 * window. GetHelpText is static, so callers can read the same text without creating the form.
 */
using System;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Help text for the graph window of a network station (StationGraphForm's Help button).
    /// </summary>
    public partial class StationGraphHelpForm : Form
    {
        // ------------------------------------------------------------
        internal StationGraphHelpForm()
        {
            // This must run first, because HelpTextBox is created here; assigning its Text before
            // this call would dereference a null field.
            InitializeComponent();

            HelpTextBox.Text = GetHelpText();
            // Puts the caret at the start with nothing selected, so the whole text is not shown
            // highlighted when the box gets focus.
            HelpTextBox.SelectionStart = 0;
            HelpTextBox.SelectionLength = 0;
        }

        // ------------------------------------------------------------
        /// <summary>
        /// The text shown, one paragraph per part of the station graph window.
        /// </summary>
        internal static string GetHelpText()
        {
            // Paragraphs are separated by "\r\n\r\n", a blank line in a Windows text box; a bare
            // "\n" would not break the line there. Each paragraph after the first names a window
            // control, then says what it does.
            return
                "This graph shows the radiation counts per minute (CPM) reported by one monitoring " +
                "station of the Radiation Network. It is updated each time the station sends new data. " +
                "The red line is every 1 minute, the green line the 10 minute average and the yellow " +
                "line the one hour average. The footer shows the trend of the station's counts.\r\n\r\n" +
                "Options: \"Edit Options\" chooses the series shown, the maximum hours on the graph, " +
                "and the alert, count data and chat settings for this station only, or disallows the " +
                "station. \"Download Recent Station Data\" fills the graph with the station's recent " +
                "data from the network.\r\n\r\n" +
                "Toggle Title: switches the title between the station name and its location.\r\n\r\n" +
                "Identify station: shows the details the station has given about itself.\r\n\r\n" +
                "Go to this station: shows the station on the Radiation Map.\r\n\r\n" +
                "Show Spreadsheet: \"View Current Spreadsheet\" lists the minutes graphed here; " +
                "\"View Historical Spreadsheet\" downloads the station's hourly history.\r\n\r\n" +
                "View Report: opens a report about this station.\r\n\r\n" +
                "Private Chat: chat privately with the person running this station.\r\n\r\n" +
                "Print Graph and Save Image: print this window, or save it as a picture.\r\n\r\n" +
                "Start graph over: clears the counts graphed so far for this station.\r\n\r\n" +
                "View Historical Graph: downloads and graphs the station's hourly history.\r\n\r\n" +
                "GPS: for a station with a GPS, the panel in the lower right corner shows its status, " +
                "latitude, longitude, altitude, speed, bearing and direction. \"Show GPS Trail\" draws " +
                "the station's trail on the map, and \"Center Map with GPS\" keeps the map centred on " +
                "the station. The panel can be hidden and shown again.";
        }

        // ------------------------------------------------------------
        private void OKButton_Click(object sender, EventArgs e)
        {
            // Closing only dismisses the window; the form keeps no state, since its text always
            // comes from GetHelpText.
            this.Close();
        }
    }
}
