/*
 * Writes a one-page HTML summary of a monitoring session to a file and reports success as a bool.
 * The settings text comes from MForm.GlobalProps, and the counts, averages and time indexes come
 * from MForm.GCounterForm. Both are read while the page is written, so the report shows their
 * values at the moment of the call. The page has five centred tables of equal width: station
 * details, report period, a one-row counts header, count values, and the times of low, high and
 * alert readings. Write failures inside the try are caught and turned into a false return, with an
 * optional message box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TelvoTor
{
    internal class LocalReport
    {
        /// <summary>
        /// Form that supplies every value in the report: its own altitude, coordinates and
        /// subscription level, the GlobalProps settings and the GCounterForm statistics. It is set
        /// once by the constructor and only read afterwards.
        /// </summary>
        private MainForm MForm;
        /// <summary>
        /// Keeps the supplied form so that later SaveReportFile calls can read its current state.
        /// No report is written here.
        /// </summary>
        internal LocalReport(MainForm UseForm)
        {
            MForm = UseForm;
        }

        /// <summary>
        /// Creates or overwrites FileName with the HTML report and returns true once the writer has
        /// closed. Any exception thrown inside the try block returns false instead, and shows a
        /// message box first only when ShowError is true. The settings reads and the altitude read
        /// come before the try, so an exception from them reaches the caller and is not turned into
        /// false.
        /// </summary>
        internal bool SaveReportFile(string FileName, bool ShowError)
        {
            int MinCPM;
            int MaxCPM;
            int AvgCPM;
            long TotCPM;
            double Alt;
            string Location;
            string S;
            string Text;
            // These settings strings are written into table cells exactly as returned. The only
            // change is to the location parts, which are joined and trimmed below.
            string City = MForm.GlobalProps.GetCity();
            string StateProvince = MForm.GlobalProps.GetStateProvince();
            string Country = MForm.GlobalProps.GetCountry();
            string GeigerModel = MForm.GlobalProps.GetGeigerModel();
            string PMonitoring = MForm.GlobalProps.GetPersonMonitoring();
            string OtherCriteria = MForm.GlobalProps.GetOtherCriteria();
            string StationName = MForm.GlobalProps.GetStationName();
            string Environment = MForm.GlobalProps.GetRNEnvironment();
            string Lat;
            string Lon;
            int FixedUserBaseline;

            ECTime ET;
            ECTime ET2;


            // Altitude is read in meters and converted once here, so the Altitude row below only
            // picks a unit label. For example, 2000 m becomes about 6561.68 and prints as "6,562
            // feet" under N0 with an en-US culture.
            Alt = MForm.GetAltitude();
            if (MForm.GlobalProps.GetDistanceIsMetric() == false)
            {
                Alt = Alt * 3.280839895013123;    //Convert Meters to Feet if needed
            }
            try
            {
                // The StreamWriter(string) constructor creates or overwrites the file using UTF-8,
                // which matches the charset in the meta tag below. The using block closes and
                // flushes the file even when a write throws.
                using (StreamWriter file = new StreamWriter(FileName))
                {
                    file.WriteLine("<html><head>\r\n");
                    file.WriteLine("<meta http-equiv=\"Content-Language\" content=\"en-us\">");
                    file.WriteLine("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">");
                    // One label serves as both the browser title and the page heading. A
                    // subscription level below 10 gives the GeigerGraph label, and such reports
                    // also leave out the Station Name row.
                    Text = "Radiation Network Report";
                    if (MForm.GetSubscriptionLevel() < 10) Text = "GeigerGraph Report";
                    file.WriteLine("<title>" + Text + "</title>");
                    file.WriteLine("</head><body>");
                    file.WriteLine("<p align=\"center\"><b><font size=\"5\">" + Text + "</font></b></p>");
                    file.WriteLine("<p align=\"center\">&nbsp;</p>");
                    file.WriteLine("<div align=\"center\">");
                    file.WriteLine("<center>");
                    file.WriteLine("<table border=\"2\" cellpadding=\"0\" cellspacing=\"0\" style=\"border-collapse: collapse\" bordercolor=\"#111111\" width=\"81%\">");
                    // This uses the same threshold of 10 as the title choice above, so the Station
                    // Name row appears only with the Radiation Network heading.
                    if (MForm.GetSubscriptionLevel() >= 10)
                    {
                        file.WriteLine("    <tr>");
                        file.WriteLine("      <td width=\"37%\"><b>&nbsp;Station Name</b></td>");
                        file.WriteLine("      <td width=\"63%\" align=\"center\">");
                        file.WriteLine(StationName);
                        file.WriteLine("</td>");
                        file.WriteLine("    </tr>");
                    }
                    // Each details row has a bold 37% label cell and a centred 63% value cell. The
                    // value goes on its own line between the opening and closing td.
                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\"><b>&nbsp;Person Monitoring</b></td>");
                    file.WriteLine("      <td width=\"63%\" align=\"center\">");
                    file.WriteLine(PMonitoring);
                    file.WriteLine("</td>");
                    file.WriteLine("    </tr>");
                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\"><b>&nbsp;Location</b></td>");
                    file.WriteLine("      <td width=\"63%\" align=\"center\">");
                    // The location is built as City, State, Country and skips any empty part. When
                    // City is empty the string starts with a comma, which the next two steps
                    // remove. For example, "" + ", Ohio" + ", USA" becomes " Ohio, USA" and then
                    // "Ohio, USA". When all three parts are empty, the length check skips Remove
                    // and an empty cell is written.
                    Location = City;
                    if (StateProvince.Length > 0) Location += ", " + StateProvince;
                    if (Country.Length > 0) Location += ", " + Country;
                    if (Location.Length >= 1) { if (Location[0] == ',') Location = Location.Remove(0, 1); }
                    Location = Location.Trim();
                    file.WriteLine(Location);
                    file.WriteLine("</td>");
                    file.WriteLine("    </tr>");
                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\"><b>&nbsp;Coordinates</b></td>");
                    file.WriteLine("      <td width=\"63%\" align=\"center\">");
                    // The default is decimal degrees with six places, such as "40.123457". When
                    // the setting is not decimal, both values are replaced by the Utility
                    // degree-minute-second strings, so the N6 text is dropped.
                    Lat = MForm.GetLatitude().ToString("N6");
                    Lon = MForm.GetLongitude().ToString("N6");
                    if (MForm.GlobalProps.GetLatLongIsDecimal() == false)
                    {
                        Lon = Utility.ShowLongitudeInDegreeMinSec(MForm.GetLongitude());
                        Lat = Utility.ShowLatitudeInDegreeMinSec(MForm.GetLatitude());
                    }
                    // The Location variable is reused here for the coordinates line. The two
                    // &nbsp; entities keep a visible gap between latitude and longitude.
                    Location = "Latitude: " + Lat + "&nbsp;&nbsp; Longitude: " + Lon;
                    file.WriteLine(Location);
                    file.WriteLine("</td>");
                    file.WriteLine("    </tr>");
                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\"><b>&nbsp;Altitude</b></td>");
                    file.WriteLine("      <td width=\"63%\" align=\"center\">");
                    // The unit label follows the same metric setting that decided the conversion
                    // above, so the number and its label always agree.
                    if (MForm.GlobalProps.GetDistanceIsMetric())
                    {
                        file.WriteLine(Alt.ToString("N0") + " meters");
                    }
                    else
                    {
                        file.WriteLine(Alt.ToString("N0") + " feet");
                    }
                    file.WriteLine("</td>");
                    file.WriteLine("    </tr>");
                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\"><b>&nbsp;Geiger Counter Model</b></td>");
                    file.WriteLine("      <td width=\"63%\" align=\"center\">");
                    file.WriteLine(GeigerModel);
                    file.WriteLine("</td>");
                    file.WriteLine("    </tr>");

                    // The baseline value is the user's fixed setting from GlobalProps and is not
                    // worked out from the session counts. N0 adds group separators, for example
                    // 1500 becomes "1,500" in en-US.
                    FixedUserBaseline = MForm.GlobalProps.GetFixedUserBaseline();
                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\"><b>&nbsp;Baseline Average CPM</b></td>");
                    file.WriteLine("      <td width=\"63%\" align=\"center\">");
                    file.WriteLine(FixedUserBaseline.ToString("N0"));
                    file.WriteLine("</td>");
                    file.WriteLine("    </tr>");

                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\"><b>&nbsp;Environment</b></td>");
                    file.WriteLine("      <td width=\"63%\" align=\"center\">");
                    file.WriteLine(Environment);
                    file.WriteLine("</td>");
                    file.WriteLine("    </tr>");
                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\"><b>&nbsp;Other Criteria</b></td>");
                    file.WriteLine("      <td width=\"63%\" align=\"center\">");
                    file.WriteLine(OtherCriteria);
                    file.WriteLine("</td>");
                    file.WriteLine("    </tr>");
                    file.WriteLine("  </table>");
                    file.WriteLine("  </center>");
                    file.WriteLine("</div>");

                    // This is the second table, the report period. It has a Day column and a Time
                    // column, each 21% wide, to the right of the label column. An empty spacer row
                    // follows the header.
                    file.WriteLine("<P>");
                    file.WriteLine("<div align=\"center\">");
                    file.WriteLine("<center>");
                    file.WriteLine("<table border=\"2\" cellpadding=\"0\" cellspacing=\"0\" style=\"border-collapse: collapse\" bordercolor=\"#111111\" width=\"81%\">");

                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\"><b>&nbsp;Report Period</b></td>");
                    file.WriteLine("      <td width=\"21%\" align=\"center\" style=\"border-right-style: solid; border-right-width: 1; border-top: 2px solid #111111; border-bottom-style: solid; border-bottom-width: 1\">");
                    file.WriteLine("      <b>Day</b></td>");
                    file.WriteLine("      <td width=\"21%\" align=\"center\" style=\"border-left-style: solid; border-left-width: 1; border-right-style: solid; border-right-width: 1; border-top: 2px solid #111111; border-bottom-style: solid; border-bottom-width: 1\">");
                    file.WriteLine("      <b>Time</b></td>");
                    file.WriteLine("    </tr>");

                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\">&nbsp;</td>");
                    file.WriteLine("      <td width=\"21%\" align=\"center\">&nbsp;</td>");
                    file.WriteLine("      <td width=\"21%\" align=\"center\">&nbsp;</td>");
                    file.WriteLine("    </tr>");

                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"201\" style=\"border-left: 1px solid #111111; border-right-style: solid; border-right-width: 1; border-bottom-style: solid; border-bottom-width: 1; border-top-style:solid; border-top-width:1\">");
                    file.WriteLine("      <b>&nbsp;Beginning time</b></td>");
                    file.WriteLine("      <td align=\"center\">");
                    // The beginning time comes from the counter's start index, which ECTime turns
                    // into separate local date and time strings for the two columns.
                    ET = new ECTime(MForm.GCounterForm.GetStartTimeIndex());
                    file.WriteLine(ET.ToLocalDateString());
                    file.WriteLine("</td>");
                    file.WriteLine("      <td align=\"center\">");
                    file.WriteLine(ET.ToLocalTimeString());
                    file.WriteLine("</td>");
                    file.WriteLine("    </tr>");
                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td style=\"border-left: 1px solid #111111; border-right-style: solid; border-right-width: 1; border-top-style: solid; border-top-width: 1; border-bottom-style: solid; border-bottom-width: 1\">");
                    file.WriteLine("      <b>&nbsp;Ending time</b></td>");
                    file.WriteLine("      <td align=\"center\">");
                    // The ending time is the clock at the moment the report is written, not a
                    // stored session end. Two reports of the same session therefore show different
                    // end times.
                    ET2 = new ECTime();
                    ET2.SetToNow();
                    file.WriteLine(ET2.ToLocalDateString());
                    file.WriteLine("</td>");
                    file.WriteLine("      <td align=\"center\">");
                    file.WriteLine(ET2.ToLocalTimeString());
                    file.WriteLine("</td>");
                    file.WriteLine("    </tr>");
                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td style=\"border-left: 1px solid #111111; border-right-style: solid; border-right-width: 1; border-top-style: solid; border-top-width: 1; border-bottom-style: solid; border-bottom-width: 1\">");
                    file.WriteLine("      <b>&nbsp;Elapsed Time</b></td>");
                    // Days, hours and minutes are all derived from one elapsed-minute count. For
                    // example, 1500 minutes gives 1500/24 = 62, then 62/60 = 1 day. Hours are
                    // (1500/60) % 24 = 25 % 24 = 1, and minutes are 1500 % 60 = 0, so the cells
                    // read "1" and "01:00:ss". Integer division truncates, so a partial day or
                    // hour is dropped.
                    int ElapsedMinutes = MForm.GCounterForm.GetElapsedMinutes();
                    int ElapsedDays = (ElapsedMinutes / 24) / 60;
                    file.WriteLine("      <td align=\"center\">");
                    file.WriteLine(ElapsedDays.ToString("N0"));
                    file.WriteLine("</td>");
                    file.WriteLine("      <td align=\"center\">");
                    int hh = (ElapsedMinutes / 60) % 24;
                    int mm = ElapsedMinutes % 60;
                    // Seconds come from a separate elapsed-seconds reading, truncated to an int,
                    // and only the remainder within the current minute is kept. For example,
                    // 3725.9 becomes 3725 and then 5.
                    int ss = (int)MForm.GCounterForm.GetElapsedSeconds();
                    ss = ss % 60;

                    string Hstr;
                    string Mstr;
                    string Sstr;

                    // Each part is zero-padded to two digits, so 1:0:5 prints as "01:00:05". Hours
                    // stay below 24, and minutes and seconds below 60, so N0 never adds a group
                    // separator here.
                    Hstr = hh.ToString("N0");
                    if (Hstr.Length == 1) Hstr = "0" + Hstr;
                    Mstr = mm.ToString("N0");
                    if (Mstr.Length == 1) Mstr = "0" + Mstr;
                    Sstr = ss.ToString("N0");
                    if (Sstr.Length == 1) Sstr = "0" + Sstr;
                    S = Hstr + ":" + Mstr + ":" + Sstr;
                    file.WriteLine(S);
                    file.WriteLine("</td>");
                    file.WriteLine("    </tr>");
                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td style=\"border-left: 1px solid #111111; border-right-style: solid; border-right-width: 1; border-top-style: solid; border-top-width: 1; border-bottom-style: solid; border-bottom-width: 1\">");
                    file.WriteLine("      <b>&nbsp;Elapsed Minutes</b></td>");
                    // The Elapsed Minutes row leaves the Day cell blank and puts the full minute
                    // total, not the remainder, in the Time column.
                    file.WriteLine("      <td align=\"center\" style=\"border-bottom-color: #111111; border-bottom-width: 2\">");
                    file.WriteLine("&nbsp;");
                    file.WriteLine("</td>");
                    file.WriteLine("      <td align=\"center\" style=\"border-bottom-color: #111111; border-bottom-width: 2\">");
                    file.WriteLine(ElapsedMinutes.ToString("N0"));
                    file.WriteLine("</td>");
                    file.WriteLine("    </tr>");
                    file.WriteLine("\r\n");
                    file.WriteLine("  </table>");
                    file.WriteLine("  </center>");
                    file.WriteLine("</div>");

                    // The counts section is split into two tables of the same 81% width. This
                    // first one holds only the "Radiation Counts / Value" header, and the second
                    // holds the spacer row and the values, so the columns line up.
                    file.WriteLine("<p>&nbsp;</p>");
                    file.WriteLine("<div align=\"center\">");
                    file.WriteLine("  <center>");
                    file.WriteLine("  <table border=\"2\" cellpadding=\"0\" cellspacing=\"0\" style=\"border-collapse: collapse\" bordercolor=\"#111111\" width=\"81%\">");
                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\"><b>&nbsp;Radiation Counts</b></td>");
                    file.WriteLine("      <td width=\"63%\">");
                    file.WriteLine("      <p align=\"center\"><b>Value</b></td>");
                    file.WriteLine("    </tr>");
                    file.WriteLine("  </table>");
                    file.WriteLine("  </center>");
                    file.WriteLine("</div>");

                    file.WriteLine("<div align=\"center\">");
                    file.WriteLine("  <center>");
                    file.WriteLine("  <table border=\"2\" cellpadding=\"0\" cellspacing=\"0\" style=\"border-collapse: collapse\" bordercolor=\"#111111\" width=\"81%\">");
                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\">&nbsp;</td>");
                    file.WriteLine("      <td width=\"63%\">&nbsp;</td>");
                    file.WriteLine("    </tr>");
                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\"><b>&nbsp;Total Counts</b></td>");
                    file.WriteLine("      <td width=\"63%\" align=\"center\">");
                    // The total count is a long and is printed with group separators, for example
                    // 1234567 becomes "1,234,567" in en-US.
                    TotCPM = MForm.GCounterForm.GetTotalCPM();
                    file.WriteLine(TotCPM.ToString("N0"));
                    file.WriteLine("</td>");
                    file.WriteLine("    </tr>");
                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\"><b>&nbsp;Overall Average CPM</b></td>");
                    file.WriteLine("      <td width=\"63%\" align=\"center\">");
                    // AvgCPM is reused for all three averages. For each one, any value below 1,
                    // including 0, prints "N/A" instead of a number.
                    AvgCPM = MForm.GCounterForm.GetLastOverAllAverage();
                    if (AvgCPM < 1)
                    {
                        file.WriteLine("N/A");
                    }
                    else
                    {
                        file.WriteLine(AvgCPM.ToString("N0"));
                    }
                    file.WriteLine("</td>");
                    file.WriteLine("    </tr>");
                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\"><b>&nbsp;10 Minute Average CPM</b></td>");
                    file.WriteLine("      <td width=\"63%\" align=\"center\">");
                    AvgCPM = MForm.GCounterForm.GetLastCPMAvg10Min();
                    if (AvgCPM < 1)
                    {
                        file.WriteLine("N/A");
                    }
                    else
                    {
                        file.WriteLine(AvgCPM.ToString("N0"));
                    }
                    file.WriteLine("</td>");
                    file.WriteLine("    </tr>");
                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\"><b>&nbsp;1 Hour Average CPM</b></td>");
                    file.WriteLine("      <td width=\"63%\" align=\"center\">");
                    AvgCPM = MForm.GCounterForm.GetLastCPMAvg1Hr();
                    if (AvgCPM < 1)
                    {
                        file.WriteLine("N/A");
                    }
                    else
                    {
                        file.WriteLine(AvgCPM.ToString("N0"));
                    }
                    file.WriteLine("</td>");
                    file.WriteLine("    </tr>");
                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\"><b>&nbsp;Minimum CPM</b></td>");
                    file.WriteLine("      <td width=\"63%\" align=\"center\">");
                    // For the minimum, the cut-off is the reverse of the averages: any value above
                    // one billion prints "N/A", and smaller values, including 0, print as counts.
                    MinCPM = MForm.GCounterForm.GetMinCPM();
                    if (MinCPM > 1000000000)
                    {
                        file.WriteLine("N/A");
                    }
                    else
                    {
                        file.WriteLine(MinCPM.ToString("N0"));
                    }
                    file.WriteLine("</td>");
                    file.WriteLine("    </tr>");
                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\"><b>&nbsp;Maximum CPM</b></td>");
                    file.WriteLine("      <td width=\"63%\" align=\"center\">");
                    // The maximum follows the averages' rule: a value below 1 prints "N/A".
                    MaxCPM = MForm.GCounterForm.GetMaxCPM();
                    if (MaxCPM < 1)
                    {
                        file.WriteLine("N/A");
                    }
                    else
                    {
                        file.WriteLine(MaxCPM.ToString("N0"));
                    }
                    file.WriteLine("</td>");
                    file.WriteLine("    </tr>");
                    file.WriteLine("  </table>");
                    file.WriteLine("  </center>");
                    file.WriteLine("</div>");

                    file.WriteLine("<p>&nbsp;</p>");
                    // The low/high times section uses the same two-table split as the counts
                    // section: a header table with Day and Time columns, then a table of rows
                    // below it.
                    file.WriteLine("<div align=\"center\">");
                    file.WriteLine("  <center>");
                    file.WriteLine("  <table border=\"2\" cellpadding=\"0\" cellspacing=\"0\" style=\"border-collapse: collapse\" bordercolor=\"#111111\" width=\"81%\">");
                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\"><b>&nbsp;Time of Low/High Radiation</b></td>");
                    file.WriteLine("      <td width=\"21%\" align=\"center\"><b>Day</b></td>");
                    file.WriteLine("      <td width=\"21%\" align=\"center\"><b>Time</b></td>");
                    file.WriteLine("    </tr>");
                    file.WriteLine("  </table>");
                    file.WriteLine("  </center>");
                    file.WriteLine("</div>");

                    file.WriteLine("<div align=\"center\">");
                    file.WriteLine("  <center>");
                    file.WriteLine("  <table border=\"2\" style=\"border-collapse: collapse\" bordercolor=\"#111111\" width=\"81%\">");
                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\">&nbsp;</td>");
                    file.WriteLine("      <td width=\"21%\" align=\"center\">&nbsp;</td>");
                    file.WriteLine("      <td width=\"21%\" align=\"center\">&nbsp;</td>");
                    file.WriteLine("    </tr>");
                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\"><b>&nbsp;Minimum CPM occurred</b></td>");
                    file.WriteLine("      <td width=\"21%\" align=\"center\">");
                    // ET is set to the minimum-count time and ET2 to the maximum-count time. The
                    // Minimum row takes both its date and its time from ET, and the Maximum row
                    // takes both from ET2. These two rows have no "N/A" check, so whatever date
                    // ECTime gives for the stored index is written.
                    ET = new ECTime(MForm.GCounterForm.GetLastMinCPMIndex());
                    file.WriteLine(ET.ToLocalDateString());
                    file.WriteLine("</td>");
                    file.WriteLine("      <td width=\"21%\" align=\"center\">");
                    ET2 = new ECTime(MForm.GCounterForm.GetLastMaxCPMIndex());
                    file.WriteLine(ET.ToLocalTimeString());
                    file.WriteLine("</td>");
                    file.WriteLine("    </tr>");
                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\"><b>&nbsp;Maximum CPM occurred</b></td>");
                    file.WriteLine("      <td width=\"21%\" align=\"center\">");
                    file.WriteLine(ET2.ToLocalDateString());
                    file.WriteLine("</td>");
                    file.WriteLine("      <td width=\"21%\" align=\"center\">");
                    file.WriteLine(ET2.ToLocalTimeString());
                    file.WriteLine("</td>");
                    file.WriteLine("    </tr>");

                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\"><b>&nbsp;Alert Level first exceeded</b></td>");
                    file.WriteLine("      <td width=\"21%\" align=\"center\">");
                    // ET2 is reused for the first alert time. A year of 1900 or earlier prints
                    // "N/A" in both cells. The same check runs separately for the date cell and
                    // the time cell, so the two cells always match.
                    ET2 = new ECTime(MForm.GCounterForm.GetFirstAlertTimeIndex());
                    if (ET2.GetYear() > 1900)
                    {
                        file.WriteLine(ET2.ToLocalDateString());
                    }
                    else
                    {
                        file.WriteLine("N/A");
                    }
                    file.WriteLine("</td>");
                    file.WriteLine("      <td width=\"21%\" align=\"center\">");
                    if (ET2.GetYear() > 1900)
                    {
                        file.WriteLine(ET2.ToLocalTimeString());
                    }
                    else
                    {
                        file.WriteLine("N/A");
                    }
                    file.WriteLine("</td>");
                    file.WriteLine("    </tr>");

                    file.WriteLine("    <tr>");
                    file.WriteLine("      <td width=\"37%\"><b>&nbsp;Alert Level last exceeded</b></td>");
                    file.WriteLine("      <td width=\"21%\" align=\"center\">");
                    // The last alert time follows the same rule: a year above 1900 prints the
                    // local date and time, and anything else prints "N/A" twice.
                    ET2 = new ECTime(MForm.GCounterForm.GetLastAlertTimeIndex());
                    if (ET2.GetYear() > 1900)
                    {
                        file.WriteLine(ET2.ToLocalDateString());
                    }
                    else
                    {
                        file.WriteLine("N/A");
                    }
                    file.WriteLine("</td>");
                    file.WriteLine("      <td width=\"21%\" align=\"center\">");
                    if (ET2.GetYear() > 1900)
                    {
                        file.WriteLine(ET2.ToLocalTimeString());
                    }
                    else
                    {
                        file.WriteLine("N/A");
                    }
                    file.WriteLine("</td>");
                    file.WriteLine("    </tr>");

                    file.WriteLine("    <tr>");
                    // The Consecutive Minutes row leaves the Day cell blank and puts the count in
                    // the Time column, the same as the Elapsed Minutes row.
                    file.WriteLine("      <td width=\"37%\"><b>&nbsp;Consecutive Minutes over Alert</b></td>");
                    file.WriteLine("      <td width=\"21%\" align=\"center\">");
                    file.WriteLine("&nbsp;");
                    file.WriteLine("</td>");
                    file.WriteLine("      <td width=\"21%\" align=\"center\">");

                    // A count of exactly zero prints "N/A". Any other value is printed with plain
                    // ToString, so it has no group separators, unlike the other counts.
                    int bb = MForm.GCounterForm.GetMinutesOverAlertLevel();
                    if (bb == 0)
                    {
                        file.WriteLine("N/A");
                    }
                    else
                    {
                        file.WriteLine(bb.ToString());
                    }
                    file.WriteLine("</td>");
                    file.WriteLine("    </tr>");

                    file.WriteLine("  </table>");
                    file.WriteLine("  </center>");
                    file.WriteLine("</div>");

                    // These are the last writes inside the using block. After them the file is
                    // closed, and the method returns true only if every write before this point
                    // succeeded.
                    file.WriteLine("</body></html>");
                    file.WriteLine(" ");
                    file.WriteLine(" ");
                }
            }
            catch (Exception Exc)
            {
                // When ShowError is false the failure is silent, and the caller learns of it only
                // from the false return. Any part of the page that was already written may remain
                // in the file.
                if (ShowError)
                {
                    MessageBox.Show("Error: Could not write the file." + "\r\n" + FileName + "\r\n" + Exc.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            return true;
        }


    }
}
