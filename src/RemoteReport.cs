/*
 * Writes a one-page HTML report of a station's settings and counting statistics to a file. The
 * constructor stores the main form and the station object, and SaveReportFile reads the values it
 * needs from them. The form supplies the shutdown flag and the unit and coordinate display
 * preferences. The station supplies identity, location, counts, averages and time indexes. The
 * page is built top to bottom, one WriteLine per fragment, as centered tables for station details,
 * report period, radiation counts, and times of low/high readings and alerts. The method returns
 * false with no file written during shutdown, false after an error box when writing fails, and
 * true otherwise.
 */
using System;
using System.IO;

using System.Windows.Forms;

namespace TelvoTor {
    /// <summary>
    /// The RemoteReport class is responsible for saving an HTML report on the
    /// Geiger counter for submission to CysaNia.
    /// </summary>
    class RemoteReport {


        /// <summary>
        /// Main form that supplies the shutdown flag and the GlobalProps display preferences
        /// (metric distance, decimal coordinates); set only by the constructor.
        /// </summary>
        private MainForm MForm;
        /// <summary>
        /// Station whose settings and count statistics fill the cells of the report; set only by
        /// the constructor and read again on each save.
        /// </summary>
        private CysaNiaStation Station;
        
        /// <summary>
        /// Constructor sets up the pointers the the Remote Report
        /// </summary>
        /// <param name="UseForm">Pointer to the MainForm</param>
        /// <param name="UseStation">Pointer to the CysaNia Station</param>
        internal RemoteReport( MainForm UseForm, CysaNiaStation UseStation ) {
            // Only stores the references; nothing is read from them until SaveReportFile runs, so
            // the report reflects station values at save time, not at construction.
            MForm = UseForm;
            Station = UseStation;
        }

        /// <summary>
        /// Saves the Remote Report to a file in HTML format.
        /// </summary>
        /// <param name="FileName">RemoteReport file name</param>
        /// <returns>true on success save</returns>
        internal bool SaveReportFile( string FileName ) {

            // i is reused for the overall, 10-minute and 1-hour averages and the last alert level;
            // each use overwrites the previous value before it is printed.
            int i;
            // Holds the total counts, written later with group separators.
            ulong u;

            // A save requested while the form is shutting down returns false before any file is
            // opened, so no file is created or overwritten and no message is shown.
            if ( MForm.GetShuttingDown() ) {
                return false;
            }
            // Altitude is taken as meters; when the distance preference is not metric it is
            // converted here once, and the same flag later picks the unit label in the Altitude
            // row.
            double dElevation = Station.GetAltitude();
            if ( !MForm.GlobalProps.GetDistanceIsMetric() ) {
                // 3280.839895013123 / 1000 is about 3.28084 feet per meter, so 1000 m becomes
                // 3280.84 and prints as 3,281 feet after N0 rounding.
                dElevation *= 3280.839895013123 / 1000.0;
            }
            // All station values are read up front, before the file is opened; a null state or
            // country string would throw at its Length check below, inside the try, ending in the
            // error box and a false result.
            string ModelName = Station.GetGeigerModel();
            string sMonitor = Station.GetPersonMonitoring();
            string sCriteria = Station.GetOtherCriteria(); 
            string sName = Station.GetStationName();
            string sCity = Station.GetCity();
            string sState = Station.GetState();
            string sCountry = Station.GetCountry();      
            // Latitude and longitude stay as doubles until the coordinate row, where the decimal
            // or degree-minute-second preference picks their text form.
            double dLatitude = Station.GetLatitude();
            double dLongitude = Station.GetLongitude();
            string sEMail = Station.GetEMail();
            string sPhone = Station.GetTelephone();
            string sRNEnvironment = Station.GetRNEnvironment();
            // sLocation is a scratch string reused for the location line, the coordinate line and
            // the elapsed hours:minutes text.
            string sLocation = "";
            string sLat, sLong;

            try {
                // The StreamWriter(string) constructor creates the file or replaces an existing
                // one and writes UTF-8; the @ before FileName is only the verbatim-identifier
                // prefix and changes nothing. The using block closes the file on normal exit and
                // on exceptions.
                using ( StreamWriter OutFile = new StreamWriter( @FileName ) ) {

                    // cSpell:ignore charset, bordercolor, bgcolor, coords, rect, dataflg, minflg, maxflg

                    OutFile.WriteLine( "<html><head>\r\n" );
                    // Helps search engines figure out what to display under the entry.
                    OutFile.WriteLine( "<meta http-equiv=\"Content-Language\" content=\"en-us\">" );
                    // The page declares the utf-8 charset that the StreamWriter writes. Any change to
                    // how the writer encodes text should be kept consistent with this declaration.
                    OutFile.WriteLine( "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">" );
                    OutFile.WriteLine( "<title>Radiation Network Report</title>" );
                    OutFile.WriteLine( "</head><body>" );
                    // A title heading and an empty centered paragraph come before the first table.
                    OutFile.WriteLine( "<p align=\"center\"><b><font size=\"5\">Radiation Network Report</font></b></p>" );
                    OutFile.WriteLine( "<p align=\"center\">&nbsp;</p>" );
                    OutFile.WriteLine( "<div align=\"center\">" );
                    OutFile.WriteLine( "<center>" );
                    // Each section is a centered table 81% wide with a 37% label column and a 63%
                    // value column; the time sections split the value area into two 21% Day and
                    // Time columns instead.
                    OutFile.WriteLine( "<table border=\"2\" cellpadding=\"0\" cellspacing=\"0\" style=\"border-collapse: collapse\" bordercolor=\"#111111\" width=\"81%\">" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;Station Name</b></td>" );
                    OutFile.WriteLine( "      <td width=\"63%\" align=\"center\">" );
                    // Each value sits on its own line between the opening and closing td lines,
                    // which HTML treats as whitespace around the cell text.
                    OutFile.WriteLine( sName );
                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;Location</b></td>" );
                    OutFile.WriteLine( "      <td width=\"63%\" align=\"center\">" );

                    // Builds "City, State, Country", skipping empty state or country. A leading
                    // comma appears only when the city is empty: city "", state "S", country "C"
                    // gives ", S, C", the comma is removed to " S, C", and Trim leaves "S, C".
                    sLocation = sCity;
                    if ( sState.Length > 0 ) {
                        sLocation += ", " + sState;
                    }
                    if ( sCountry.Length > 0 ) {
                        sLocation += ", " + sCountry;
                    }
                    // The length test keeps the index safe when all three parts are empty, in
                    // which case an empty line is written into the cell.
                    if ( ( sLocation.Length >= 1 ) && ( sLocation[0] == ',' ) ) {
                        sLocation = sLocation.Remove( 0, 1 );
                    }
                    sLocation = sLocation.Trim();
                    OutFile.WriteLine( sLocation );

                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;Coordinates</b></td>" );
                    OutFile.WriteLine( "      <td width=\"63%\" align=\"center\">" );
                    // N6 gives six decimals with the current culture's group and decimal
                    // separators, so 45.5 becomes "45.500000".
                    sLat = dLatitude.ToString( "N6" );
                    sLong = dLongitude.ToString( "N6" );

                    // When the coordinate preference is not decimal, both strings are replaced by
                    // Utility's degree-minute-second forms and the N6 text is discarded.
                    if ( !MForm.GlobalProps.GetLatLongIsDecimal() ) {
                        sLong = Utility.ShowLongitudeInDegreeMinSec( dLongitude );
                        sLat = Utility.ShowLatitudeInDegreeMinSec( dLatitude );
                    }

                    // The two non-breaking spaces keep a visible gap between the latitude and
                    // longitude parts in the cell.
                    sLocation = "Latitude: " + sLat + "&nbsp;&nbsp; Longitude: " + sLong;
                    OutFile.WriteLine( sLocation );

                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;Altitude</b></td>" );
                    OutFile.WriteLine( "      <td width=\"63%\" align=\"center\">" );

                    // Tests the same metric flag used for the conversion above, so the printed
                    // label matches the number's unit.
                    if ( MForm.GlobalProps.GetDistanceIsMetric() ) {
                        OutFile.WriteLine( dElevation.ToString( "N0" ) + " meters" );
                    }
                    else {
                        OutFile.WriteLine( dElevation.ToString( "N0" ) + " feet" );
                    }

                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;Geiger Counter Model</b></td>" );
                    OutFile.WriteLine( "      <td width=\"63%\" align=\"center\">" );
                    OutFile.WriteLine( ModelName );
                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;Baseline Average CPM</b></td>" );
                    // The baseline below is printed with N0, rounded to a whole number with group
                    // separators.
                    OutFile.WriteLine( "      <td width=\"63%\" align=\"center\">" );

                    // Output the GlobalBaseline
                    OutFile.WriteLine( Station.GetUserBaseline().ToString("N0") );

                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;Environment</b></td>" );
                    OutFile.WriteLine( "      <td width=\"63%\" align=\"center\">" );
                    OutFile.WriteLine( sRNEnvironment );
                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;Other Criteria</b></td>" );
                    OutFile.WriteLine( "      <td width=\"63%\" align=\"center\">" );
                    OutFile.WriteLine( sCriteria );
                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;Person Monitoring</b></td>" );
                    OutFile.WriteLine( "      <td width=\"63%\" align=\"center\">" );
                    OutFile.WriteLine( sMonitor );
                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;E-Mail Address</b></td>" );
                    OutFile.WriteLine( "      <td width=\"63%\" align=\"center\">" );
                    OutFile.WriteLine( sEMail );
                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;Phone Number</b></td>" );
                    OutFile.WriteLine( "      <td width=\"63%\" align=\"center\">" );
                    OutFile.WriteLine( sPhone );
                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "  </table>" );
                    OutFile.WriteLine( "  </center>" );
                    OutFile.WriteLine( "</div>" );
                    OutFile.WriteLine( "<P>" );
                    OutFile.WriteLine( "<div align=\"center\">" );
                    OutFile.WriteLine( "<center>" );
                    OutFile.WriteLine( "<table border=\"2\" cellpadding=\"0\" cellspacing=\"0\" style=\"border-collapse: collapse\" bordercolor=\"#111111\" width=\"81%\">" );
                    OutFile.WriteLine( "    <tr>" );
                    // The Report Period header is its own table; the rows beneath it follow in a
                    // separate table styled to line up under it.
                    OutFile.WriteLine( "      <td width=\"37%\" style=\"border-style: solid; border-width: 1\"><b>&nbsp;Report Period</b></td>" );
                    OutFile.WriteLine( "      <td width=\"21%\" align=\"center\" style=\"border-right-style: solid; border-right-width: 1; border-top: 2px solid #111111; border-bottom-style: solid; border-bottom-width: 1\">" );
                    OutFile.WriteLine( "      <b>Day</b></td>" );
                    OutFile.WriteLine( "      <td width=\"21%\" align=\"center\" style=\"border-left-style: solid; border-left-width: 1; border-right-style: solid; border-right-width: 1; border-top: 2px solid #111111; border-bottom-style: solid; border-bottom-width: 1\">" );
                    OutFile.WriteLine( "      <b>Time</b></td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "</table>" );
                    OutFile.WriteLine( "</center>" );
                    OutFile.WriteLine( "</div>" );
                    OutFile.WriteLine( "<div align=\"center\">" );
                    OutFile.WriteLine( "  <center>" );
                    OutFile.WriteLine( "  <table border=\"2\" style=\"border-collapse: collapse\" bordercolor=\"#111111\" width=\"81%\">" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"201\" style=\"border-left: 1px solid #111111; border-right-style: solid; border-right-width: 1; border-bottom-style: solid; border-bottom-width: 1; border-top-style:solid; border-top-width:1\">" );
                    OutFile.WriteLine( "      <b>&nbsp;Beginning time</b></td>" );
                    OutFile.WriteLine( "      <td width=\"114\" align=\"center\">" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"201\" style=\"border-left: 1px solid #111111; border-right-style: solid; border-right-width: 1; border-top-style: solid; border-top-width: 1; border-bottom-style: solid; border-bottom-width: 1\">" );
                    OutFile.WriteLine( "      <b>&nbsp;Ending time</b></td>" );
                    OutFile.WriteLine( "      <td width=\"114\" align=\"center\">" );

                    // The Ending time cells come from the station's latest CPM time index, turned
                    // into local date and time strings by ECTime.
                    ECTime TempECTime = new ECTime(Station.GetLatestCPMTimeIndex());
                    OutFile.WriteLine(TempECTime.ToLocalDateString());
                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "      <td width=\"115\" align=\"center\">" );
                     OutFile.WriteLine(TempECTime.ToLocalTimeString());
                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"201\" style=\"border-left: 1px solid #111111; border-right-style: solid; border-right-width: 1; border-top-style: solid; border-top-width: 1; border-bottom-style: solid; border-bottom-width: 1\">" );
                    OutFile.WriteLine( "      <b>&nbsp;Elapsed Time</b></td>" );
                    OutFile.WriteLine( "      <td width=\"114\" align=\"center\">" );

                    // Elapsed time treats each added record as one minute; the count is cast to
                    // int and split into whole days plus leftover hours and minutes.
                    int iMinutes = (int)Station.GetTotalRecordsAdded();
                    // For example 1,530 minutes gives 1530 / 1440 = 1 whole day in the Day cell.
                    int iDays = iMinutes / (60*24);
                    OutFile.WriteLine(iDays.ToString("N0"));

                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "      <td width=\"115\" align=\"center\">" );
                    // Get remainder, and turn it into hours and minutes
                    int iHours = (iMinutes / 60) % 24;
                    // Continuing 1,530 minutes: (1530 / 60) % 24 = 25 % 24 = 1 hour and 1530 % 60
                    // = 30 minutes, printed as "1:30".
                    int iMins = iMinutes % 60;
                    sLocation = iHours.ToString("N0") + ":" + iMins.ToString("N0");
                    OutFile.WriteLine(sLocation);

                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"201\" style=\"border-left: 1px solid #111111; border-right-style: solid; border-right-width: 1; border-top-style: solid; border-top-width: 1; border-bottom-style: solid; border-bottom-width: 1\">" );
                    OutFile.WriteLine( "      <b>&nbsp;Elapsed Minutes</b></td>" );
                    // The Elapsed Minutes row leaves the Day cell blank and puts the full minute
                    // count, not the remainder, in the Time cell.
                    OutFile.WriteLine( "      <td width=\"114\" align=\"center\" style=\"border-bottom-color: #111111; border-bottom-width: 2\">&nbsp;</td>" );
                    OutFile.WriteLine( "      <td width=\"115\" align=\"center\" style=\"border-bottom-color: #111111; border-bottom-width: 2\">" );
                    OutFile.WriteLine(iMinutes.ToString("N0"));

                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    // Only adds blank lines to the file; browsers ignore them between the last row
                    // and the closing table tag.
                    OutFile.WriteLine( "\r\n" );
                    OutFile.WriteLine( "  </table>" );
                    OutFile.WriteLine( "  </center>" );
                    OutFile.WriteLine( "</div>" );
                    OutFile.WriteLine( "<p>&nbsp;</p>" );
                    OutFile.WriteLine( "<div align=\"center\">" );
                    OutFile.WriteLine( "  <center>" );
                    // The Radiation Counts header is a separate table with a Value heading; the
                    // figures follow in a second table whose first row is blank spacing.
                    OutFile.WriteLine( "  <table border=\"2\" cellpadding=\"0\" cellspacing=\"0\" style=\"border-collapse: collapse\" bordercolor=\"#111111\" width=\"81%\">" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;Radiation Counts</b></td>" );
                    OutFile.WriteLine( "      <td width=\"63%\">" );
                    OutFile.WriteLine( "      <p align=\"center\"><b>Value</b></td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "  </table>" );
                    OutFile.WriteLine( "  </center>" );
                    OutFile.WriteLine( "</div>" );
                    OutFile.WriteLine( "<div align=\"center\">" );
                    OutFile.WriteLine( "  <center>" );
                    OutFile.WriteLine( "  <table border=\"2\" cellpadding=\"0\" cellspacing=\"0\" style=\"border-collapse: collapse\" bordercolor=\"#111111\" width=\"81%\">" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\">&nbsp;</td>" );
                    OutFile.WriteLine( "      <td width=\"63%\">&nbsp;</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;Total Counts</b></td>" );
                    OutFile.WriteLine( "      <td width=\"63%\" align=\"center\">" );

                    // This call has to stay ahead of the total, average, minimum and maximum reads
                    // that follow.
                    double dBaseline = Station.GetLatestCPM();       // Forces calc on all values first

                    u = Station.GetTotalAllCPMAdded();

                    // N0 adds group separators, so 1234567 prints as "1,234,567" under an English
                    // culture.
                    OutFile.WriteLine(u.ToString("N0"));
                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;Overall Average CPM</b></td>" );
                    OutFile.WriteLine( "      <td width=\"63%\" align=\"center\">" );

                    // Each average is shown only when at least 1 after the cast to int; 0 or below
                    // prints N/A instead of a number.
                    i = (int)Station.GetLastBigAverage();
                    if (i < 1) {
                        OutFile.WriteLine("N/A");
                    }
                    else {
                        OutFile.WriteLine(i.ToString("N0"));
                    }
                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;10 Minute Average CPM</b></td>" );
                    OutFile.WriteLine( "      <td width=\"63%\" align=\"center\">" );

                    // The 10-minute average uses the same rule: below 1 prints N/A.
                    i = Station.GetLatestCPMAvg10();
                    if (i < 1) {
                        OutFile.WriteLine("N/A");
                    }
                    else {
                        OutFile.WriteLine(i.ToString("N0"));
                    }
                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;1 Hour Average CPM</b></td>" );
                    OutFile.WriteLine( "      <td width=\"63%\" align=\"center\">" );
                    // The 1-hour average follows the same below-1 N/A rule.
                    i = Station.GetLatestCPMAvg1Hr();
                    if (i < 1) {
                        OutFile.WriteLine("N/A");
                    }
                    else {
                        OutFile.WriteLine(i.ToString("N0"));
                    }
                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;Minimum CPM</b></td>" );
                    OutFile.WriteLine( "      <td width=\"63%\" align=\"center\">" );
                    // The minimum is shown only when it is at most 100,000,000; anything larger
                    // prints N/A, while 0 prints as "0".
                    int TempInt = Station.GetMinCPM();
                    if ( TempInt > 100000000) {
                        OutFile.WriteLine("N/A");
                    }
                    else {
                        OutFile.WriteLine(TempInt.ToString("N0"));
                    }
                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;Maximum CPM</b></td>" );
                    OutFile.WriteLine( "      <td width=\"63%\" align=\"center\">" );
                    // The maximum uses a different test from the minimum: values below 1 print
                    // N/A.
                    int TempInt2 = Station.GetMaxCPM();
                    if (TempInt2 < 1) {
                        OutFile.WriteLine("N/A");
                    }
                    else {
                        OutFile.WriteLine(TempInt2.ToString("N0"));
                    }
                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;Last Alert Level Set (CPM)</b></td>" );
                    OutFile.WriteLine( "      <td width=\"63%\" align=\"center\">" );
                    // The last alert level is printed with no N/A check, so a level of 0 shows as
                    // "0".
                    i = Station.GetLastAlertTestLevel();

                    OutFile.WriteLine(i.ToString("N0"));

                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "  </table>" );
                    OutFile.WriteLine( "  </center>" );
                    OutFile.WriteLine( "</div>" );
                    OutFile.WriteLine( "<p>&nbsp;</p>" );
                    OutFile.WriteLine( "<div align=\"center\">" );
                    OutFile.WriteLine( "  <center>" );
                    // Header table for the Day and Time columns of the low/high and alert section;
                    // the rows follow in a second table starting with a blank spacer row.
                    OutFile.WriteLine( "  <table border=\"2\" cellpadding=\"0\" cellspacing=\"0\" style=\"border-collapse: collapse\" bordercolor=\"#111111\" width=\"81%\">" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;Time of Low/High Radiation</b></td>" );
                    OutFile.WriteLine( "      <td width=\"21%\" align=\"center\"><b>Day</b></td>" );
                    OutFile.WriteLine( "      <td width=\"21%\" align=\"center\"><b>Time</b></td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "  </table>" );
                    OutFile.WriteLine( "  </center>" );
                    OutFile.WriteLine( "</div>" );
                    OutFile.WriteLine( "<div align=\"center\">" );
                    OutFile.WriteLine( "  <center>" );
                    OutFile.WriteLine( "  <table border=\"2\" style=\"border-collapse: collapse\" bordercolor=\"#111111\" width=\"81%\">" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\">&nbsp;</td>" );
                    OutFile.WriteLine( "      <td width=\"21%\" align=\"center\">&nbsp;</td>" );
                    OutFile.WriteLine( "      <td width=\"21%\" align=\"center\">&nbsp;</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;Minimum CPM occurred</b></td>" );

                    OutFile.WriteLine( "      <td width=\"21%\" align=\"center\">" );

                    // Minimum and maximum times are printed straight from their time indexes with
                    // no check, unlike the alert times below.
                    ECTime TempECTime2 = new ECTime(Station.GetMinimumCPMTimeIndex());

                    OutFile.WriteLine(TempECTime2.ToLocalDateString());
                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "      <td width=\"21%\" align=\"center\">" );
                    OutFile.WriteLine(TempECTime2.ToLocalTimeString());

                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );

                    // The maximum's ECTime is built before its row is opened; that order does not
                    // change the output.
                    ECTime TempECTime3 = new ECTime(Station.GetMaximumCPMTimeIndex());

                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;Maximum CPM occurred</b></td>" );
                    OutFile.WriteLine( "      <td width=\"21%\" align=\"center\">" );
                    OutFile.WriteLine(TempECTime3.ToLocalDateString());

                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "      <td width=\"21%\" align=\"center\">" );
                    OutFile.WriteLine(TempECTime3.ToLocalTimeString());

                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;Alert Level first exceeded</b></td>" );
                    OutFile.WriteLine( "      <td width=\"21%\" align=\"center\">" );
                    // An alert time whose year is 2000 or earlier prints N/A; the test is repeated
                    // for the Day and Time cells so both show N/A together.
                    ECTime TempECTime4 = new ECTime(Station.GetFirstAlertTimeIndex());
                    if (TempECTime4.GetYear() > 2000) {
                        OutFile.WriteLine(TempECTime4.ToLocalDateString());
                    }
                    else {
                        OutFile.WriteLine("N/A");
                    }
                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "      <td width=\"21%\" align=\"center\">" );
                    if (TempECTime4.GetYear() > 2000) {
                        OutFile.WriteLine(TempECTime4.ToLocalTimeString());
                    }
                    else {
                        OutFile.WriteLine("N/A");
                    }
                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;Alert Level last exceeded</b></td>" );
                    OutFile.WriteLine( "      <td width=\"21%\" align=\"center\">" );
                    // The last-exceeded time uses the same year test as the first-exceeded time.
                    ECTime TempECTime5 = new ECTime(Station.GetLastAlertTimeIndex());
                    if (TempECTime5.GetYear() > 2000) {
                        OutFile.WriteLine(TempECTime5.ToLocalDateString());
                    }
                    else {
                        OutFile.WriteLine("N/A");
                    }
                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "      <td width=\"21%\" align=\"center\">" );
                    if (TempECTime5.GetYear() > 2000) {
                        OutFile.WriteLine(TempECTime5.ToLocalTimeString());
                    }
                    else {
                        OutFile.WriteLine("N/A");
                    }
                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "    <tr>" );
                    OutFile.WriteLine( "      <td width=\"37%\"><b>&nbsp;Consecutive Minutes over Alert</b></td>" );
                    OutFile.WriteLine( "      <td width=\"21%\" align=\"center\">" );
                    // The Day cell is left blank; the minute count goes in the Time column.
                    OutFile.WriteLine( "&nbsp;" );
                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "      <td width=\"21%\" align=\"center\">" );
                    int iMinutesOverAlert = Station.GetMinutesOverAlertLevel();
                    // Only exactly 0 prints N/A; any other value, including a negative one, is
                    // printed with N0.
                    if (iMinutesOverAlert == 0) {
                        OutFile.WriteLine("N/A");
                    }
                    else {
                        OutFile.WriteLine(iMinutesOverAlert.ToString("N0"));
                    }                    
                    OutFile.WriteLine( "</td>" );
                    OutFile.WriteLine( "    </tr>" );
                    OutFile.WriteLine( "  </table>" );
                    OutFile.WriteLine( "  </center>" );
                    OutFile.WriteLine( "</div>" );
                    OutFile.WriteLine( "</body></html>" );
                    // Lines after the closing html tag hold only spaces and do not change the
                    // page.
                    OutFile.WriteLine( " " );
                    OutFile.WriteLine( " " );
                }
            }
            catch ( Exception Ex ) {
                // Any exception inside the try lands here, whether from opening the file, a getter
                // or a formatting call. The message names the file and the exception text. The
                // using block has already closed the writer, so the file may hold whatever part of
                // the page was written before the failure.
                MessageBox.Show( "Error: Could not write the file.\r\n" + FileName + "\r\n" + Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
                return false;
            }

            // Reached only after the using block has closed and flushed the file.
            return true;
        }
    }
}
