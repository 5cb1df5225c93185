/*
 * Holds one remote station's description, options and a ring of its last 10080 CPM readings, and
 * draws the station on the map. UpdateCPM2 parses a live tab-separated line into a GeigerCPMRec,
 * stores it at StationCPMArrayLast, refreshes the averages, trend ratio and alert state, then
 * updates an open graph and may raise an alert through MainForm. Settings round-trip through
 * GetFileLine and SetFromFileString. The ring is saved and reloaded as compact, deflated,
 * encrypted text, or rebuilt from a server history line. Every average, alert scan and track walks
 * backward from StationCPMArrayLast, so that index may only advance after a record is stored.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO.Compression;
using System.Globalization;

namespace TelvoTor
{
    /// <summary>
    /// One instance per station. MainForm is held so that alerts, global properties, status
    /// messages and screen sizes can be reached from every method here.
    /// </summary>
    class CysaNiaStation
    {

        /// <summary>
        /// Each slot holds one reading, so the ring keeps 7 × 24 × 60 = 10080 readings. After that
        /// the write index wraps to 0 and the oldest slot is overwritten.
        /// </summary>
        internal const int CPMArraySize = 10080;  //minutes for 7 days
        const string Name = "Don't Use This";
        /// <summary>
        /// Seven tabs around six tildes. This is the exact middle of a saved record line when
        /// station name, hour offset, latitude, longitude, altitude and equalization all repeat the
        /// previous line. SaveCurrentDataFile shrinks it to "^" and ReadCurrentDataFile expands "^"
        /// back to it.
        /// </summary>
        internal const string LatLongPattern = "\t~\t~\t~\t~\t~\t~\t";
        /// <summary>
        /// Marks a field that repeats the previous record's value in the compact history formats.
        /// The parsing and saving code below compares against the literal "~" rather than this
        /// constant.
        /// </summary>
        internal const string SameValue = "~";

        MainForm MForm;
        string StationName = "";

        double Latitude;
        double Longitude;
        /// <summary>
        /// Any value above 90 means no earlier position exists. CalcLastDistanceDirection then only
        /// records the current position and leaves DirectionAngle as it was.
        /// </summary>
        double LastLatitude = 100.0;
        double LastLongitude;
        double Altitude;
        string PersonMonitoring = "";
        string City = "";
        string State = "";
        string Country = "";
        string OtherCriteria = "";
        string GeigerModel = "";
        /// <summary>
        /// Model from the previous description. UpdateDescript empties the CPM ring when a new
        /// description brings a different model. SetFromFileString sets both fields, so a matching
        /// description after a reload does not count as a change.
        /// </summary>
        string OldGeigerModel = "";
        /// <summary>
        /// Single-letter type code. "S" marks a simulated station: it gets a white spot, never
        /// alerts and is never saved to the current data file.
        /// </summary>
        string GeigerType = "";
        string RNEnvironment = "";
        string EMail = "";
        string Telephone = "";

        /// <summary>
        /// Set to now whenever a reading or history line is taken in. ClearAll resets it to year
        /// 1900.
        /// </summary>
        ECTime LastTransactTime;

        /// <summary>
        /// Ring buffer of readings. After ClearCPMArray, slots that have not been written hold CPM
        /// -1. StationCPMDisplayArray runs parallel, index for index, and holds the averages
        /// computed when that slot was written.
        /// </summary>
        GeigerCPMRec[] StationCPMArray;
        GeigerCPMDisplayRec[] StationCPMDisplayArray;
        /// <summary>
        /// Index of the next slot to write. The newest record therefore sits at StationCPMArrayLast
        /// - 1, wrapping to the end when the index is 0. Every averaging, alert and drawing loop
        /// counts backward from this value.
        /// </summary>
        int StationCPMArrayLast;

        /// <summary>
        /// -1 in the Latest values means there is no current reading. ClearCPMArray sets them back
        /// to -1, and so does a negative CPM in UpdateCPM2.
        /// </summary>
        int LatestCPM;
        int LatestCPMAvg10;
        int LatestCPMAvg1Hr;
        /// <summary>
        /// Average over MForm's configured period. Draw and DrawDetailed label the spot with it and
        /// fall back to LatestCPM when it is below 1.
        /// </summary>
        int LatestCPMAvgForPeriod;
        UInt64 LatestCPMTimeIndex;
        UInt64 LatestPrivateChatTimeIndex;
        double LatestEqualization;

        StationGraphForm GraphForm;
        StationSSheetForm SSheetForm;
        PrivateChatForm PChatForm;
        HistoryStationGraphForm HistoryGraphForm;
        ArchiveStationSSheetForm DailyStationSSForm;
        HourlyHistorySpreadsheetForm HourlyHistSSheetForm;

        /// <summary>
        /// Draw and DrawDetailed never paint a local station.
        /// </summary>
        bool IsLocalStation;
        /// <summary>
        /// When false, updates, alerts, forms and drawing are all skipped, and UpdateCPM2 disposes
        /// the station's windows.
        /// </summary>
        bool Allowed = true;
        bool IsInAlertState;

        /// <summary>
        /// Sum and count of accepted readings. Their ratio is the overall average behind the trend
        /// ratio and the OverAllAverage display column.
        /// </summary>
        UInt64 TotalRecordsAdded;
        UInt64 TotalAllCPMAdded;

        /// <summary>
        /// Threshold set by the latest CheckAlerts pass that got past its early exits. UpdateCPM2
        /// compares LatestCPM with it to count minutes over the level.
        /// </summary>
        int LastAlertTestLevel;
        double LastBigAverage;
        double LatestTrendRatio;
        double DirectionAngle;

        /// <summary>
        /// Sentinel start values. Any real reading replaces MinCPM, and any reading above zero
        /// replaces MaxCPM.
        /// </summary>
        int MinCPM = 1000000000;
        int MaxCPM = 0;

        ECTime MinimumCPMTime;
        ECTime MaximumCPMTime;
        ECTime LastAlertTime;
        ECTime FirstAlertTime;

        string GPSStatus = "";
        /// <summary>
        /// -1 means unknown or unparsable. Draw shows the heading arrow only at 4.0 or more.
        /// </summary>
        double GroundSpeed = -1.0;

        bool Pancake = false;

        bool EnableAlertOptionsForThisStation = false;
        bool OptionPlayAlertSound = true;
        bool OptionEnableAlertPopup = true;
        bool OptionShowGPSTrail = true;
        bool OptionEnableAlerts = true;
        bool OptionEnableCPMData = true;
        bool OptionEnableChat = true;
        UInt64 LastPrivateChatTimeIndex = 0; //for use with server
        UInt64 OriginalSignInTimeIndex = 0;

        /// <summary>
        /// -1 until a per-station level is loaded. It is read only when
        /// EnableAlertOptionsForThisStation is true.
        /// </summary>
        int OptionAlertCPMLevel = -1;
        /// <summary>
        /// Multiplier on UserBaseline that gives a second, relative threshold. SetFromFileString
        /// replaces values below 1.01 with 2.5.
        /// </summary>
        double OptionAlertMultipleLevel = 2.5;
        int OptionConsecMinToAlert = 3;

        /// <summary>
        /// Together these count consecutive updates above LastAlertTestLevel. An update at or below
        /// the level only clears LastWasOverAlert, so MinutesOverAlertLevel keeps its last count
        /// until the next run restarts it at 1.
        /// </summary>
        bool LastWasOverAlert = false;
        int MinutesOverAlertLevel = 0;

        /// <summary>
        /// Written as the last file column. -1 is used whenever that column is absent or
        /// unparsable.
        /// </summary>
        int OptionMaxHoursOnGraph = -1;

        string VersionS = "";
        /// <summary>
        /// Baseline from the latest UpdateCPM2 line, or 100 when unparsable. Below 5 it turns the
        /// multiple-of-baseline threshold off in CheckAlerts.
        /// </summary>
        int UserBaseline = 100;

        bool IsDemo = false;

        bool ShowOneMinSeries = true;
        bool Show10MinSeries = true;
        bool Show1HrSeries = true;

        ECTime BiggerTime;
        ECTime SmallerTime;
        /// <summary>
        /// Creation time of this object. GetTrendRatio reports 0 for the first 300 seconds after
        /// it.
        /// </summary>
        ECTime StartTime;
        /// <summary>
        /// Hour offset of the last parsed record, whether it came from the live feed or a loaded
        /// file.
        /// </summary>
        int LatestHourOffset = 0;

        StationDailyHistoryData DailyHistData;
        StationHourlyHistoryData HourlyHistData;

        StationHistoryData HistDataForConversion; //for conversions only

        /// <summary>
        /// Keeps every instance tied to a MainForm, since nearly every method reaches MForm.
        /// </summary>
        private CysaNiaStation() { }

        /// <summary>
        /// Order matters here. The ECTime objects and both arrays must exist before ClearAll,
        /// because ClearAll resets the times and walks both arrays. StationName is assigned after
        /// ClearAll because ClearAll blanks it.
        /// </summary>
        internal CysaNiaStation(MainForm UseMainForm, string UseName)
        {
            MForm = UseMainForm;

            LastTransactTime = new ECTime();
            MinimumCPMTime = new ECTime();
            MaximumCPMTime = new ECTime();
            LastAlertTime = new ECTime();
            FirstAlertTime = new ECTime();
            StartTime = new ECTime();
            StartTime.SetToNow();
            BiggerTime = new ECTime();
            SmallerTime = new ECTime();

            DailyHistData = new StationDailyHistoryData(MForm, this);
            HourlyHistData = new StationHourlyHistoryData(MForm, this);
            HistDataForConversion = new StationHistoryData(MForm, this);

            // If either array cannot be allocated, both are set to null and the constructor
            // returns before ClearAll. StationName then stays empty.
            try //make arrays
            {
                StationCPMArray = new GeigerCPMRec[CPMArraySize];
                StationCPMDisplayArray = new GeigerCPMDisplayRec[CPMArraySize];
            }
            catch (Exception)
            {
                StationCPMArray = null;
                StationCPMDisplayArray = null;
                return;
            }

            ClearAll();
            StationName = UseName;
        }

        /// <summary>
        /// Hides, releases and disposes each open station window and drops its reference, so that
        /// the GetAndShow methods build a fresh form next time. DailyHistData and HourlyHistData
        /// get FreeEverything first.
        /// </summary>
        internal void FreeAllForms()
        {
            //Don't free the lists! They're needed for data that's sent without myself displaying.

            DailyHistData.FreeEverything();
            HourlyHistData.FreeEverything();

            if (HistoryGraphForm != null)
            {
                HistoryGraphForm.Hide();
                HistoryGraphForm.FreeEverything();
                HistoryGraphForm.Dispose();
                HistoryGraphForm = null;
            }
            if (HourlyHistSSheetForm != null)
            {
                HourlyHistSSheetForm.FreeEverything();
                HourlyHistSSheetForm.Hide();
                HourlyHistSSheetForm.Dispose();
                HourlyHistSSheetForm = null;
            }
            if (GraphForm != null)
            {
                GraphForm.Hide();
                GraphForm.FreeEverything();
                GraphForm.Dispose();
                GraphForm = null;
            }
            if (SSheetForm != null)
            {
                SSheetForm.Hide();
                SSheetForm.FreeEverything();
                SSheetForm.Dispose();
                SSheetForm = null;
            }
            if (PChatForm != null)
            {
                PChatForm.Hide();
                PChatForm.FreeEverything();
                PChatForm.Dispose();
                PChatForm = null;
            }
        }

        internal int GetOptionMaxHoursOnGraph()
        { return OptionMaxHoursOnGraph; }

        internal void SetOptionMaxHoursOnGraph(int SetTo)
        { OptionMaxHoursOnGraph = SetTo; }

        internal int GetStationCPMArrayLast()
        { return StationCPMArrayLast; }

        internal GeigerCPMRec[] GetStationCPMArray()
        { return StationCPMArray; }

        internal GeigerCPMDisplayRec[] GetStationCPMDisplayArray()
        { return StationCPMDisplayArray; }

        internal StationHistoryData GetStationHistoryData()
        { return HistDataForConversion; }

        internal StationDailyHistoryData GetStationDailyHistoryData()
        { return DailyHistData; }

        internal StationHourlyHistoryData GetStationHourlyHistoryData()
        { return HourlyHistData; }

        internal int GetLatestHourOffset() { return LatestHourOffset; }

        /// <summary>
        /// Also forces GeigerType to "G". SetDemoStation sets "S", so whichever of the two runs
        /// last decides IsSimulation and whether the station can alert.
        /// </summary>
        internal void SetIsDemo(bool SetTo)
        { IsDemo = SetTo; GeigerType = "G"; }

        internal bool GetIsDemo()
        { return IsDemo; }

        internal bool GetShowOneMinSeries()
        { return ShowOneMinSeries; }

        internal bool GetShow10MinSeries()
        { return Show10MinSeries; }

        internal bool GetShow1HrSeries()
        { return Show1HrSeries; }

        internal void SetShowOneMinSeries(bool SetTo)
        { ShowOneMinSeries = SetTo; }

        internal void SetShow10MinSeries(bool SetTo)
        { Show10MinSeries = SetTo; }

        internal void SetShow1HrSeries(bool SetTo)
        { Show1HrSeries = SetTo; }

        internal int GetUserBaseline()
        { return UserBaseline; }

        internal UInt64 GetOriginalSignInTimeIndex()
        { return OriginalSignInTimeIndex; }

        internal string GetEMail()
        { return EMail; }

        internal string GetTelephone()
        { return Telephone; }

        internal bool GetPancake()
        {
            return Pancake;
        }

        internal string GetPancakeString()
        {
            return Utility.BooleToString(Pancake);
        }

        internal UInt64 GetLastPrivateChatTimeIndex()
        {
            return LastPrivateChatTimeIndex;
        }

        internal void SetLastPrivateChatTimeIndex(UInt64 SetTo)
        { LastPrivateChatTimeIndex = SetTo; }

        internal string GetVersionS()
        {
            return VersionS;
        }

        internal bool GetIsInAlertState()
        {
            return IsInAlertState;
        }

        internal bool GetOptionEnableCPMData()
        {
            return OptionEnableCPMData;
        }

        internal bool GetOptionEnableChat()
        {
            return OptionEnableChat;
        }

        internal bool GetOptionShowGPSTrail()
        {
            return OptionShowGPSTrail;
        }

        internal void SetOptionEnableChat(bool SetTo)
        {
            OptionEnableChat = SetTo;
        }

        internal void SetOptionEnableCPMData(bool SetTo)
        { 
            OptionEnableCPMData = SetTo; 
        }

        internal void SetOptionShowGPSTrail(bool SetTo)
        {
            OptionShowGPSTrail=SetTo;
        }

        internal bool GetOptionEnableAlerts()
        {
            return OptionEnableAlerts;
        }

        internal void SetOptionEnableAlerts(bool SetTo)
        {
            OptionEnableAlerts = SetTo;
        }

        internal bool GetEnableAlertOptionsForThisStation()
        {
            return EnableAlertOptionsForThisStation;
        }

        internal int GetOptionAlertCPMLevel()
        {
            return OptionAlertCPMLevel;
        }

        internal double GetOptionAlertMultipleLevel()
        {
            return OptionAlertMultipleLevel;
        }

        internal int GetOptionConsecMinToAlert()
        {
            return OptionConsecMinToAlert;
        }

        internal bool GetOptionPlayAlertSound()
        {
            return OptionPlayAlertSound;
        }

        internal bool GetOptionEnableAlertPopup()
        {
            return OptionEnableAlertPopup;
        }

        internal void SetEnableAlertOptionsForThisStation(bool SetTo)
        {
            EnableAlertOptionsForThisStation = SetTo;
        }

        internal void SetOptionAlertCPMLevel(int SetTo)
        {
            OptionAlertCPMLevel = SetTo;
        }

        internal void SetOptionAlertMultipleLevel(double SetTo)
        {
            OptionAlertMultipleLevel = SetTo;
        }

        internal void SetOptionConsecMinToAlert(int SetTo)
        {
            OptionConsecMinToAlert = SetTo;
        }

        internal void SetOptionPlayAlertSound(bool SetTo)
        {
            OptionPlayAlertSound = SetTo;
        }

        internal void SetOptionEnableAlertPopup(bool SetTo)
        {
            OptionEnableAlertPopup = SetTo;
        }

        /// <summary>
        /// Both alert times read as year 1900 until the first alert since the last clear.
        /// </summary>
        internal UInt64 GetFirstAlertTimeIndex() { return FirstAlertTime.GetIndex(); }

        internal UInt64 GetLastAlertTimeIndex() { return LastAlertTime.GetIndex(); }

        internal UInt64 GetMinimumCPMTimeIndex() { return MinimumCPMTime.GetIndex(); }

        internal UInt64 GetMaximumCPMTimeIndex() { return MaximumCPMTime.GetIndex(); }

        internal UInt64 GetTotalAllCPMAdded() { return TotalAllCPMAdded; }

        internal UInt64 GetTotalRecordsAdded() { return TotalRecordsAdded; }

        internal int GetMinCPM() { return MinCPM; }

        internal int GetMaxCPM() { return MaxCPM; }

        internal double GetDirectionAngle() { return DirectionAngle; }

        internal double GetGroundSpeed() { return GroundSpeed; }

        internal string GetGPSStatus() { return GPSStatus; }

        internal double GetLatestTrendRatio()
        { return LatestTrendRatio; }

        internal double GetLastBigAverage()
        { return LastBigAverage; }

        internal int GetLastAlertTestLevel()
        { return LastAlertTestLevel; }

        internal bool GetIsLocalStation() { return IsLocalStation; }

        internal void SetIsLocalStation(bool SetTo) { IsLocalStation = SetTo; }

        /// <summary>
        /// Returns the station to its empty state, including the CPM ring through ClearCPMArray.
        /// The per-station alert options other than the data and chat enables are left as they
        /// were.
        /// </summary>
        private void ClearAll()
        {
            StationName = "";
            // These out-of-range sentinels mark the position as unknown until a file line or a
            // live update sets a real one.
            Latitude = -1000.0;
            Longitude = -1000.0;
            Altitude = -2000000.0;
            PersonMonitoring = "";
            City = "";
            State = "";
            Country = "";
            OtherCriteria = "";
            RNEnvironment = "";
            GeigerModel = "";
            LastTransactTime.SetToYear1900();
            ClearCPMArray();  //StationCPMArrayLast = 0; is in here
            LatestPrivateChatTimeIndex = 0;
            GeigerType = "";
            Allowed = true;
            TotalRecordsAdded = 0;
            TotalAllCPMAdded = 0;
            GPSStatus = "";
            IsInAlertState = false;

            MinCPM = 1000000000;  //min and max at empty array are invalid
            MaxCPM = 0;

            MinimumCPMTime.SetToYear1900();
            MaximumCPMTime.SetToYear1900();
            FirstAlertTime.SetToYear1900();
            LastAlertTime.SetToYear1900();

            Pancake = false;

            OptionEnableCPMData = true;
            OptionEnableChat = true;

            LastWasOverAlert = false;
            MinutesOverAlertLevel = 0;

            OptionMaxHoursOnGraph = -1;
        }

        /// <summary>
        /// Builds the 27-column tab-separated line that SetFromFileString reads back in the same
        /// column order. Doubles use current-culture "N6" or "N3" formatting, which may include
        /// group separators. SetFromFileString parses them with the current culture as well.
        /// </summary>
        internal string GetFileLine()
        {
            string Line;

            Line = StationName + '\t' + Latitude.ToString("N6") +
                 '\t' + Longitude.ToString("N6") +
                 '\t' + Altitude.ToString("N3") +
                 '\t' + PersonMonitoring +
                 '\t' + City +
                 '\t' + State +
                 '\t' + Country +
                 '\t' + OtherCriteria +
                 '\t' + GeigerModel +
                 '\t' + GeigerType +
                 '\t' + RNEnvironment +
                 '\t' + Utility.BooleToString(Allowed) +
                 '\t' + Utility.BooleToString(EnableAlertOptionsForThisStation) +
                 '\t' + OptionAlertCPMLevel.ToString() +
                 '\t' + OptionAlertMultipleLevel.ToString("N6") +
                 '\t' + OptionConsecMinToAlert.ToString() +
                 '\t' + Utility.BooleToString(OptionPlayAlertSound) +
                 '\t' + Utility.BooleToString(OptionEnableAlertPopup) +
                  '\t' + Utility.BooleToString(OptionShowGPSTrail) +
                '\t' + Utility.BooleToString(OptionEnableAlerts) +
                '\t' + Utility.BooleToString(Pancake) +
                '\t' + Utility.BooleToString(OptionEnableCPMData) +
                '\t' + Utility.BooleToString(OptionEnableChat) +
                '\t' + LastPrivateChatTimeIndex.ToString() +
                '\t' + VersionS +
                '\t' + OptionMaxHoursOnGraph.ToString()
                 ;
            return Line;
        }

        /// <summary>
        /// Restores a station from a GetFileLine line. It clears the station first and needs at
        /// least 26 columns. It returns false at the first unparsable numeric column, leaving the
        /// columns before it already applied. Text columns are cleaned and cut to the limits shown.
        /// </summary>
        internal bool SetFromFileString(string Line)
        {
            ClearAll();
            string[] Values;
            Values = Line.Split('\t');
            // Column 26, the maximum hours on the graph, is optional, so a 26-column line still
            // loads.
            if (Values.Length < 26)
            {
                return false;
            }
            StationName = Utility.CleanStationName(Values[0]);
            try
            {
                Latitude = Double.Parse(Values[1]);
            }
            catch
            {
                return false;
            }
            try
            {
                Longitude = Double.Parse(Values[2]);
            }
            catch
            {
                return false;
            }
            try
            {
                Altitude = Double.Parse(Values[3]);
            }
            catch
            {
                return false;
            }
            PersonMonitoring = Utility.GetCleanUnicodeString(Values[4], 100);
            City = Utility.GetCleanUnicodeString(Values[5], 100);
            State = Utility.GetCleanUnicodeString(Values[6], 100);
            Country = Utility.GetCleanUnicodeString(Values[7], 100);
            OtherCriteria = Utility.GetCleanUnicodeString(Values[8], 250);

            GeigerModel = Utility.GetCleanUnicodeString(Values[9], 100);
            // Asterisks are stripped from the model name before it is stored as the comparison
            // base.
            GeigerModel = GeigerModel.Replace("*", "");
            OldGeigerModel = GeigerModel;

            GeigerType = Utility.GetCleanUnicodeString(Values[10], 100);
            RNEnvironment = Utility.GetCleanUnicodeString(Values[11], 100);
            // Flags tested against "No" default to true for any other text. Those tested against
            // "Yes", the alert options and pancake, default to false.
            if ("No" == Utility.GetCleanUnicodeString(Values[12], 100))
            {
                Allowed = false;
            }
            else
            {
                Allowed = true;
            }
            if ("Yes" == Utility.GetCleanUnicodeString(Values[13], 100))
            {
                EnableAlertOptionsForThisStation = true;
            }
            else
            {
                EnableAlertOptionsForThisStation = false;
            }
            try
            {
                OptionAlertCPMLevel = Int32.Parse(Values[14]);
            }
            catch
            {
                return false;
            }
            try
            {
                OptionAlertMultipleLevel = Double.Parse(Values[15]);
            }
            catch
            {
                return false;
            }
            // The threshold is baseline × multiplier, so 1.0 would put it at the baseline itself.
            // Any value under 1.01 becomes 2.5.
            if (OptionAlertMultipleLevel < 1.01) { OptionAlertMultipleLevel = 2.5; }
            try
            {
                OptionConsecMinToAlert = Int32.Parse(Values[16]);
            }
            catch
            {
                return false;
            }
            if ("No" == Utility.GetCleanUnicodeString(Values[17], 100))
            {
                OptionPlayAlertSound = false;
            }
            else
            {
                OptionPlayAlertSound = true;
            }
            if ("No" == Utility.GetCleanUnicodeString(Values[18], 100))
            {
                OptionEnableAlertPopup = false;
            }
            else
            {
                OptionEnableAlertPopup = true;
            }
            if ("No" == Utility.GetCleanUnicodeString(Values[19], 100))
            {
                OptionShowGPSTrail = false;
            }
            else
            {
                OptionShowGPSTrail = true;
            }
            if ("No" == Utility.GetCleanUnicodeString(Values[20], 100))
            {
                OptionEnableAlerts = false;
            }
            else
            {
                OptionEnableAlerts = true;
            }
            if ("Yes" == Utility.GetCleanUnicodeString(Values[21], 100))
            {
                Pancake = true;
            }
            else
            {
                Pancake = false;
            }
            if ("No" == Utility.GetCleanUnicodeString(Values[22], 100))
            {
                OptionEnableCPMData = false;
            }
            else
            {
                OptionEnableCPMData = true;
            }
            if ("No" == Utility.GetCleanUnicodeString(Values[23], 100))
            {
                OptionEnableChat = false;
            }
            else
            {
                OptionEnableChat = true;
            }
            // Unlike the other numeric columns, a bad chat index does not reject the line; it
            // becomes 0.
            try
            {
                LastPrivateChatTimeIndex = (UInt64)Int64.Parse(Values[24]);
            }
            catch
            {
                LastPrivateChatTimeIndex = 0;
            }
            VersionS = Utility.GetCleanUnicodeString(Values[25], 100);

            if (Values.Length < 27)
            {
                OptionMaxHoursOnGraph = -1;
            }
            else
            {
                try
                {
                    OptionMaxHoursOnGraph = Int32.Parse(Values[26]);
                }
                catch
                {
                    OptionMaxHoursOnGraph = -1;
                }
            }

            // GPS status and alert state are runtime-only and start cleared, whatever the file
            // held.
            GPSStatus = "";
            IsInAlertState = false;
            return true;
        }

        /// <summary>
        /// Fills a demo station's description from the caller's values after a full clear.
        /// StationName is left blank by ClearAll and is not set here.
        /// </summary>
        internal void SetDemoStation(int DemoNumber, double UseLatitude, double UseLongitude,
            double UseAltitude, string UseCity, string UseState, string UseCountry, string UseCriteria,
            string UseModel, string Enviro, bool UsePancake)
        {
            ClearAll();
            Latitude = UseLatitude;
            Longitude = UseLongitude;
            Altitude = UseAltitude;
            PersonMonitoring = "Demo User Name " + DemoNumber.ToString();
            City = UseCity;
            State = UseState;
            Country = UseCountry;
            OtherCriteria = UseCriteria;
            GeigerModel = UseModel;
            GeigerType = "S";  //demo stations are 'S
            RNEnvironment = Enviro;
            Pancake = UsePancake;
            VersionS = "Demo";
            GPSStatus = "";
            IsInAlertState = false;
        }

        /// <summary>
        /// Empties the ring by marking every slot's CPM and both display averages -1, then resets
        /// the write index, totals, min, max and alert times. Other record fields, such as
        /// TimeIndex, keep their old values.
        /// </summary>
        internal void ClearCPMArray()
        {
            LatestCPM = -1;
            LatestCPMAvg10 = -1;
            LatestCPMAvg1Hr = -1;
            LatestCPMTimeIndex = 0;

            MinCPM = 1000000000;
            MaxCPM = 0;

            MinimumCPMTime.SetToYear1900();
            MaximumCPMTime.SetToYear1900();
            FirstAlertTime.SetToYear1900();
            LastAlertTime.SetToYear1900();

            for (int I = 0; I < StationCPMArray.Length; I++)
            {
                StationCPMArray[I].CPM = -1;
                StationCPMDisplayArray[I].CPMAvg10 = -1;
                StationCPMDisplayArray[I].CPMAvg1Hr = -1;
            }
            StationCPMArrayLast = 0;
            IsInAlertState = false;
            TotalAllCPMAdded = 0;
            TotalRecordsAdded = 0;
        }

        /// <summary>
        /// Writes 100 random readings into slots 0 to 99, one minute apart and ending just before
        /// now, and sets the totals as if they had been received. Random.Next(Min, Max) excludes
        /// Max and throws when Min is greater than Max. Slots from 100 upward are left as they
        /// were.
        /// </summary>
        internal void SetupDemoCPMArray(int Min, int Max)
        {
            MinCPM = 1000000000;
            MaxCPM = 0;

            MinimumCPMTime.SetToYear1900();
            MaximumCPMTime.SetToYear1900();
            FirstAlertTime.SetToYear1900();
            LastAlertTime.SetToYear1900();

            ECTime Time = new ECTime();
            Time.SetToNow();
            Time.AddMinutes(-1 * 100);
            Random RInt = new Random();

            StationCPMArrayLast = 0;
            for (int I = 0; I < 100; I++)
            {
                StationCPMArray[I].CPM = RInt.Next(Min, Max);
                TotalAllCPMAdded += (UInt64)StationCPMArray[I].CPM;
                LatestCPM = StationCPMArray[I].CPM;
                StationCPMArray[I].TimeIndex = Time.GetIndex();
                StationCPMArray[I].Latitude = (float)Latitude;
                StationCPMArray[I].Longitude = (float)Longitude;
                StationCPMArray[I].Altitude = (float)Altitude;
                StationCPMArray[I].Equalization = 0.28F;
                StationCPMArray[I].HourOffset = 1;

                // Averages are taken before StationCPMArrayLast advances. For I = 0 the ten-minute
                // window is the ten slots at the end of the array.
                StationCPMDisplayArray[I].CPMAvg10 = CalculateAvg10Min();
                LatestCPMAvg10 = StationCPMDisplayArray[I].CPMAvg10;
                StationCPMDisplayArray[I].CPMAvg1Hr = CalculateAvg1Hour();
                LatestCPMAvg1Hr = StationCPMDisplayArray[I].CPMAvg1Hr;

                if (StationCPMArray[I].CPM < MinCPM)
                {
                    // Demo min and max times use now, not the record's own time.
                    MinimumCPMTime.SetToNow();
                    MinCPM = StationCPMArray[I].CPM;
                }
                if (StationCPMArray[I].CPM > MaxCPM)
                {
                    MaximumCPMTime.SetToNow();
                    MaxCPM = StationCPMArray[I].CPM;
                }
                Time.AddMinutes(1);
                StationCPMArrayLast++;
            }
            ECTime NowTime = new ECTime();
            NowTime.SetToNow();
            LatestCPMTimeIndex = NowTime.GetIndex();
            LatestEqualization = 0.28;
            IsInAlertState = false;
            TotalRecordsAdded = 100;
            LastTransactTime.SetToNow();
            // Example: 100 readings summing to 5000 give an overall average of 50.
            LastBigAverage = (double)TotalAllCPMAdded / (double)TotalRecordsAdded;
            LatestCPMAvg10 = CalculateAvg10Min();
            LatestCPMAvg1Hr = CalculateAvg1Hour();
        }

        /// <summary>
        /// Empty slots hold -1 and zero readings hold 0. This method counts only positive readings
        /// across all 10080 slots, while HowManyGoodCPMRecords also counts zeros.
        /// </summary>
        internal int HowManyCPMAboveZero()
        {
            int Count = 0;
            for (int I = 0; I < StationCPMArray.Length; I++)
            {
                if (StationCPMArray[I].CPM > 0)
                {
                    Count++;
                }
            }
            return Count;
        }

        internal int HowManyGoodCPMRecords()
        {
            int Count = 0;
            for (int I = 0; I < StationCPMArray.Length; I++)
            {
                if (StationCPMArray[I].CPM >= 0)
                {
                    Count++;
                }
            }
            return Count;
        }

        internal double GetLatestEqualization()
        {
            return LatestEqualization;
        }

        internal UInt64 GetLastTransactTimeIndex()
        { 
            return LastTransactTime.GetIndex(); 
        }

        internal UInt64 GetLatestPrivateChatTimeIndex()
        { 
            return LatestPrivateChatTimeIndex; 
        }

        internal long GetLastTransactTimeTicks()
        { 
            return LastTransactTime.GetTicks(); 
        }

        internal int GetMinutesOverAlertLevel()
        { return MinutesOverAlertLevel; }

        /// <summary>
        /// Applies one live reading line. Columns: 1 latitude, 2 longitude, 3 altitude, 4 CPM, 5
        /// equalization, 6 time index, 7 Geiger type, 8 hour offset, 9 ground speed, 10 GPS status,
        /// 11 pancake flag, 12 baseline; column 0 is not read. Parsing stops at the first bad
        /// required field. State changed before that point, such as a type change, position or
        /// heading, stays changed.
        /// </summary>
        internal void UpdateCPM2(string Line)
        {
            // A disallowed station releases its windows on each update attempt instead of taking
            // data.
            if (!Allowed)
            {
                FreeAllForms();
                return;
            }
            if (!OptionEnableCPMData)
            {
                return;
            }
            string[] Vals;
            Vals = Line.Split('\t');
            if (Vals.Length < 13)
            {
                return;
            }

            string GType;
            GType = Utility.GetCleanUnicodeString(Vals[7].Trim(), 100);
            // A different type empties the ring first, so readings of two types never share
            // averages. An open graph is redrawn at once with the emptied data.
            if (GType!=GeigerType)
            {
                ClearCPMArray();
                GeigerType = GType;
                if (GraphForm != null)
                {
                    if (GraphForm.IsDisposed == true)
                    {
                        GraphForm = null;
                    }
                    else
                    {
                        GraphForm.UpdateGraphData(IsSimulation());
                    }
                }
            }

            GeigerCPMRec Rec;
            Rec = new GeigerCPMRec();

            string LatS;
            double LatD;
            LatS = Vals[1];
            LatS = LatS.Replace(",", "");
            // The start values 100.0 and 1000.0 are always replaced by a successful parse. A
            // failed parse returns before they are used.
            LatD = 100.0;
            try
            {
                LatD = Double.Parse(LatS, CultureInfo.InvariantCulture);
            }
            catch
            {
                return;
            }
            // Example: "95.0" parses but fails this test. Latitude keeps its old value, and the
            // record stores that old value.
            if (Math.Abs(LatD)<90)
            {
                Latitude = LatD;
            }
            Rec.Latitude = (float)Latitude;

            string Longs;
            double LongD;
            Longs = Vals[2];
            Longs = Longs.Replace(",", "");
            LongD = 1000.0;
            try
            {
                LongD = Double.Parse(Longs, CultureInfo.InvariantCulture);
            }
            catch
            {
                return;
            }
            if (Math.Abs(LongD) < 181)
            {
                Longitude = LongD;
            }
            Rec.Longitude = (float)Longitude;

            // Runs once both coordinates are settled. It compares them with the position saved by
            // its previous call and updates DirectionAngle.
            CalcLastDistanceDirection();

            string Alts;
            double AltD;
            Alts = Vals[3];
            Alts = Alts.Replace(",", "");
            AltD = -100000.0;
            try
            {
                AltD = Double.Parse(Alts, CultureInfo.InvariantCulture);
            }
            catch
            {
                return;
            }
            // Only values above -99999 replace the stored altitude; the record otherwise gets the
            // previous one.
            if (AltD > -99999)
            {
                Altitude = AltD;
            }
            Rec.Altitude = (float)Altitude;

            string CPMs;
            CPMs = Vals[4];
            CPMs = CPMs.Replace(",", "");
            try
            {
                Rec.CPM = Int32.Parse(CPMs);
            }
            catch
            {
                return;
            }
            // From here the update counts as a transaction, even if the reading is then dropped as
            // negative, unparsable or duplicate.
            LastTransactTime.SetToNow();
            GPSStatus = Utility.GetCleanUnicodeString(Vals[10].Trim(), 100);

            // Zero still counts toward MinCPM. Only positive values are added to the totals
            // further down.
            if (Rec.CPM >= 0)
            {
                if (Rec.CPM < MinCPM)
                {
                    MinimumCPMTime.SetToNow();
                    MinCPM = Rec.CPM;
                }
                if (Rec.CPM > MaxCPM)
                {
                    MaximumCPMTime.SetToNow();
                    MaxCPM = Rec.CPM;
                }
            }
            else //no cpm
            {
                // A negative CPM means no reading. The Latest values go to -1 and nothing is
                // stored in the ring.
                LatestCPM = -1;
                LatestCPMAvg10 = -1;
                LatestCPMAvg1Hr = -1;
                return;
            }

            string EquaS;
            EquaS = Vals[5];
            EquaS = EquaS.Replace(",", "");
            try
            {
                Rec.Equalization = (float)Double.Parse(EquaS, CultureInfo.InvariantCulture);
            }
            catch
            {
                return;
            }

            string TmIndex;
            TmIndex = Vals[6];
            TmIndex = TmIndex.Replace(",", "");
            try
            {
                Rec.TimeIndex = (UInt64)Int64.Parse(TmIndex);
            }
            catch
            {
                return;
            }

            // Compares with the newest stored record, which is the last array slot when the write
            // index is 0. Only an immediate repeat of the same time index is dropped, and it
            // leaves the totals and ring untouched.
            int CheckLast;
            CheckLast = StationCPMArrayLast - 1;
            if (CheckLast < 0)
            {
                CheckLast += StationCPMArray.Length;
            }
            if (Rec.TimeIndex == StationCPMArray[CheckLast].TimeIndex)  //duplicate
            {
                return;
            }

            // Offset, speed, pancake and baseline never reject a reading; bad values take defaults
            // instead.
            try
            {
                Rec.HourOffset = Int32.Parse(Vals[8]);
            }
            catch (Exception)
            {
                Rec.HourOffset = 0;
            }
            // Offsets beyond ±24 hours are treated as 0.
            if (Math.Abs(Rec.HourOffset) > 24) { Rec.HourOffset = 0; }
            LatestHourOffset = Rec.HourOffset;

            string GroundSp;
            try
            {
                GroundSp = Vals[9];
                GroundSp = GroundSp.Replace(",", "");
                GroundSpeed = Double.Parse(GroundSp, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                GroundSpeed = -1.0;
            }

            // Only an exact "Yes" sets the flag.
            if ("Yes"==Utility.GetCleanUnicodeString(Vals[11].Trim(), 30))
            {
                Pancake = true;
            }
            else
            {
                Pancake = false;
            }

            try
            {
                UserBaseline = Int32.Parse(Vals[12]);
            }
            catch
            {
                UserBaseline = 100;
            }
            


            LatestCPM = Rec.CPM;
            LatestCPMTimeIndex = Rec.TimeIndex;
            LatestEqualization = Rec.Equalization;
            // Zero readings are stored in the ring but are not added to the totals.
            if (Rec.CPM > 0)
            {
                TotalAllCPMAdded += (UInt64)Rec.CPM;
                TotalRecordsAdded++;
            }

            // Example: totals of 12,000 over 400 records give a LastBigAverage of 30. While no
            // positive reading has been counted, it falls back to LatestCPM.
            if (TotalRecordsAdded > 0)
            {
                LastBigAverage = (double)TotalAllCPMAdded / (double)TotalRecordsAdded;
            }
            else
            {
                LastBigAverage = LatestCPM;
            }

            // The record is written before the averages run. Those averages cover the slots up to
            // StationCPMArrayLast - 1, since the index has not advanced yet.
            StationCPMArray[StationCPMArrayLast] = Rec;

            LatestCPMAvg10 = CalculateAvg10Min();
            LatestCPMAvg1Hr = CalculateAvg1Hour();
            // The display slot at the same index keeps the averages, running total and rounded
            // overall average as of this reading, for the spreadsheet and graph.
            GeigerCPMDisplayRec QuickRec;
            QuickRec = new GeigerCPMDisplayRec();
            QuickRec.CPMAvg10 = LatestCPMAvg10;
            QuickRec.CPMAvg1Hr = LatestCPMAvg1Hr;
            QuickRec.TotalCPM = (long)TotalAllCPMAdded;
            QuickRec.OverAllAverage = (int)Math.Round(LastBigAverage);   
            StationCPMDisplayArray[StationCPMArrayLast] = QuickRec;

            StationCPMArray[StationCPMArrayLast] = Rec;
            LatestCPMAvgForPeriod = CalculateLatestCPMAvgForPeriod();

            // The index must advance before the trend ratio and alert scan below, because both
            // treat StationCPMArrayLast - 1 as the newest record. Example: after writing slot
            // 10079 the index wraps to 0.
            StationCPMArrayLast++;
            if (StationCPMArrayLast >= StationCPMArray.Length)
            {
                StationCPMArrayLast = 0;
            }
            // Called for its side effect of refreshing LatestTrendRatio, which sets the spot
            // colour in Draw.
            GetTrendRatio();
            if (GraphForm != null)
            {
                if (GraphForm.IsDisposed == true)
                {
                    GraphForm = null;
                }
                else
                {
                    GraphForm.UpdateGraphData(IsSimulation());
                }
            }

            // CheckAlerts also updates LastAlertTestLevel, and the over-level count below relies
            // on that.
            IsInAlertState = CheckAlerts();
  
            if (LatestCPM > LastAlertTestLevel)
            {
                if (!LastWasOverAlert)
                {
                    MinutesOverAlertLevel = 1;
                }
                else
                {
                    MinutesOverAlertLevel++;
                }
                LastWasOverAlert = true;
            }
            else//not over
            {
                LastWasOverAlert = false;
            }
            // FirstAlertTime stays at the year-1900 reset value until the first alert, so the year
            // test keeps the earliest alert time.
            if (IsInAlertState)
            {
                if (FirstAlertTime.GetYear() < 2000)
                {
                    FirstAlertTime.SetToNow();
                }
                LastAlertTime.SetToNow();
                MForm.AddToAlertLog(StationName, LatestCPM, LastAlertTestLevel);
                bool PlaySound;
                PlaySound = MForm.GlobalProps.GetPlayRemoteAlertSound();
                bool EnablePopup;
                EnablePopup = MForm.GlobalProps.GetEnableRemoteAlertPopup();
                // The station's own sound and popup choices override the global ones only when its
                // own alert options are on.
                if (EnableAlertOptionsForThisStation)
                {
                    PlaySound = OptionPlayAlertSound;
                    EnablePopup = OptionEnableAlertPopup;
                }
                MForm.ShowRemoteAlertForm(this, PlaySound, EnablePopup);
            }
        }

        /// <summary>
        /// Returns true when the recent consecutive readings are all at or above the threshold. The
        /// threshold is the absolute level, taken from the station or the global settings, lowered
        /// to baseline × multiplier when that is above 20 and smaller. Example: baseline 100,
        /// multiplier 2.5 and level 300 give 250. Simulated stations, disabled data or alerts, and
        /// a latest reading below 1 never alert.
        /// </summary>
        private bool CheckAlerts()
        {
            if (!Allowed) { return false; }
            if (!OptionEnableCPMData) { return false; }
            if (!OptionEnableAlerts) { return false; }
            if (LatestCPM < 1) { return false; }
            if (GeigerType == "S") { return false; } //No alerts for simulated stations 

            // The consecutive count N comes from the global setting unless the station has its own
            // alert options.
            int ConsecutiveAlertHowMany = MForm.GlobalProps.GetRemoteConsecutiveAlertHowMany();
            if (EnableAlertOptionsForThisStation) { ConsecutiveAlertHowMany = OptionConsecMinToAlert; }
            // At least N readings, and never fewer than 2, must have been counted since the ring
            // was last cleared.
            if (TotalRecordsAdded < (UInt64)ConsecutiveAlertHowMany)
            {
                return false;
            }
            if (TotalRecordsAdded < 2)
            {
                return false;
            }

            if (EnableAlertOptionsForThisStation)
            {
                LastAlertTestLevel = OptionAlertCPMLevel;
            }
            else
            {
                LastAlertTestLevel = MForm.GlobalProps.GetRemoteAlertLevel();
            }
            int AlertMultLevel = LastAlertTestLevel;
            if (EnableAlertOptionsForThisStation)
            {
                AlertMultLevel = (int)(UserBaseline * OptionAlertMultipleLevel);
            }
            else
            {
                AlertMultLevel = (int)(UserBaseline * MForm.GlobalProps.GetRemoteAlertMultLevel());
            }
            
            // A baseline under 5 zeroes the relative threshold, and the > 20 test below then keeps
            // the absolute level.
            if (UserBaseline < 5) { AlertMultLevel = 0; }
            if ((AlertMultLevel > 20) && (AlertMultLevel < LastAlertTestLevel))
            {
                LastAlertTestLevel = AlertMultLevel;
            }

            // Must run after UpdateCPM2 advances the index. The scan starts N + 1 slots back: with
            // N = 3 and StationCPMArrayLast = 10 it checks slots 6 to 9, four readings. Any one
            // below the threshold, including an empty -1 slot, ends the scan with false.
            int WhereToStart;
            WhereToStart = StationCPMArrayLast - ConsecutiveAlertHowMany - 1;
            int Count = 0;
            // Wrapped case: with StationCPMArrayLast = 2 and N = 3 the start is -2 + 10080. Slots
            // 10078 and 10079 are checked here, and slots 0 and 1 in the loop below.
            if (WhereToStart < 0)
            {
                WhereToStart += StationCPMArray.Length;
                for (int I = WhereToStart; I < StationCPMArray.Length; I++)
                {
                    if (StationCPMArray[I].CPM < LastAlertTestLevel) 
                    {
                        return false;
                    }
                    Count++;
                }
                WhereToStart = 0;
            }
            for (int I = WhereToStart; I < StationCPMArrayLast; I++)
            {
                // Count limits the scan to N + 1 slots across both loops.
                if (Count > ConsecutiveAlertHowMany)
                {
                    break;
                }
                if (StationCPMArray[I].CPM < LastAlertTestLevel) 
                {
                    return false;  
                }
                Count++;
            }
            return true;
        }

        

        /// <summary>
        /// Stores and returns the ratio of the ten-minute average to the overall average, or 0 when
        /// there is too little or too weak data. Example: a ten-minute average of 36 against an
        /// overall 30 gives 1.2. A 0 result colours the station yellow in Draw, the same as a
        /// steady one.
        /// </summary>
        internal double GetTrendRatio()
        {
            if (!Allowed)
            {
                LatestTrendRatio = 0.0;
                return LatestTrendRatio;
            }
            if (!OptionEnableCPMData)
            {
                LatestTrendRatio = 0.0;
                return LatestTrendRatio;
            }
            // Needs 10 counted readings, a nonzero total, a ten-minute average of at least 5, and
            // 300 seconds since the object was made.
            if (TotalRecordsAdded < 10)
            {
                LatestTrendRatio = 0.0;
                return LatestTrendRatio;
            }
            if (TotalAllCPMAdded < 1)
            {
                LatestTrendRatio = 0.0;
                return LatestTrendRatio;
            }
            if (LatestCPMAvg10 < 5)
            {
                LatestTrendRatio = 0.0;
                return LatestTrendRatio;
            }
            if (StartTime.GetSecondsToNow() < 300.0)
            {
                LatestTrendRatio = 0.0;
                return LatestTrendRatio;
            }

            double BigAvg;
            BigAvg = (double)TotalAllCPMAdded / (double)TotalRecordsAdded;
            // Before the ring first wraps, the last array slot still holds -1. With fewer than ten
            // writes, the window would reach into empty slots.
            if ((StationCPMArray[StationCPMArray.Length - 1].CPM < 1) && (StationCPMArrayLast<10))
            {
                LatestTrendRatio = 0.0;
                return LatestTrendRatio;
            }
            // Each of the ten newest slots must read at least 5. The check starts at
            // StationCPMArrayLast - 10 and wraps past the end of the array.
            int AloneCount;
            AloneCount = StationCPMArrayLast - 10;
            if (AloneCount < 0)
            {
                AloneCount += StationCPMArray.Length;
            }
            for (int I = 0; I < 10; I++)
            {
                if (StationCPMArray[AloneCount].CPM < 5)
                {
                    LatestTrendRatio = 0.0;
                    return LatestTrendRatio;
                }
                AloneCount++;
                if (AloneCount >= StationCPMArray.Length)
                {
                    AloneCount = 0;
                }
            }

            LatestTrendRatio = (double)LatestCPMAvg10 / BigAvg;
            return LatestTrendRatio;
        }

        /// <summary>
        /// Averages the positive readings among the Period slots before StationCPMArrayLast, where
        /// Period comes from the global properties. Zero and empty slots are skipped rather than
        /// counted. The result is truncated to int, and is -1 when no slot qualifies.
        /// </summary>
        private int CalculateLatestCPMAvgForPeriod()
        {
            int Total = 0;
            int Count = 0;

            // Example: a Period of 30 with StationCPMArrayLast = 10 reads slots 10060 to 10079,
            // then 0 to 9.
            int Period = MForm.GlobalProps.GetCPMAveragePeriod();
            int WhereToStart;
            WhereToStart = StationCPMArrayLast - Period;
            if (WhereToStart < 0)
            {
                WhereToStart += StationCPMArray.Length;
            }
            for (int I = 0; I < Period; I++)
            {
                GeigerCPMRec Rec;
                Rec = StationCPMArray[WhereToStart];
                if (Rec.CPM > 0)
                {
                    Count++;
                    Total += Rec.CPM;
                }
                WhereToStart++;
                if (WhereToStart >= StationCPMArray.Length)
                {
                    WhereToStart = 0;
                }
            }
            if (Count == 0)
            {
                return -1;
            }
            return (int)((double)Total / (double)Count);
        }

        /// <summary>
        /// Same method as the period average, over a fixed ten slots. Example: StationCPMArrayLast
        /// = 3 reads slots 10073 to 10079, then 0 to 2. Readings of 20, 25, 0 and 30 among six
        /// empty slots give (20 + 25 + 30) / 3 = 25.
        /// </summary>
        private int CalculateAvg10Min()
        {
            int Total = 0;
            int Count = 0;

            int WhereToStart;
            WhereToStart = StationCPMArrayLast - 10;
            if (WhereToStart < 0)
            {
                WhereToStart += StationCPMArray.Length;
            }
            for (int I = 0; I < 10; I++)
            {
                GeigerCPMRec Rec;
                Rec = StationCPMArray[WhereToStart];
                if (Rec.CPM > 0)
                {
                    Count++;
                    Total += Rec.CPM;
                }
                WhereToStart++;
                if (WhereToStart >= StationCPMArray.Length)
                {
                    WhereToStart = 0;
                }
            }
            if (Count == 0)
            {
                return -1;
            }
            return (int)((double)Total / (double)Count);
        }

        /// <summary>
        /// Sixty-slot version of the same average. One reading of 40 among 59 empty slots gives 40.
        /// </summary>
        private int CalculateAvg1Hour()
        {
            int Total = 0;
            int Count = 0;

            int WhereToStart;
            WhereToStart = StationCPMArrayLast - 60;
            if (WhereToStart < 0)
            {
                WhereToStart += StationCPMArray.Length;
            }
            for (int I = 0; I < 60; I++)
            {
                GeigerCPMRec Rec;
                Rec = StationCPMArray[WhereToStart];
                if (Rec.CPM > 0)
                {
                    Count++;
                    Total += Rec.CPM;
                }
                WhereToStart++;
                if (WhereToStart >= StationCPMArray.Length)
                {
                    WhereToStart = 0;
                }
            }
            if (Count == 0)
            {
                return -1;
            }
            return (int)((double)Total / (double)Count);
        }

        /// <summary>
        /// Applies a description line from the server. Columns: 1 to 6 text fields, 7 model, 8
        /// check field, 9 version, 10 and 11 contact, 12 original sign-in index. Lines shorter than
        /// 13 columns are dropped silently. A column 8 without "Plain text." is rejected with a
        /// status message.
        /// </summary>
        internal void UpdateDescript(string Line)
        {
            if (!Allowed) { return; }
            string[] Vals;
            Vals = Line.Split('\t');
            if (Vals.Length < 13)
            {
                return;
            }

            string VerS;
            VerS = Utility.GetCleanUnicodeString(Vals[8].Trim(), 100);
            if (!(VerS.Contains("Plain text.")))
            {
                MForm.ShowRNMsgStatus("The server sent a bad descript line.");
                return;
            }

            City = Utility.GetCleanUnicodeString(Vals[1].Trim(), 100);
            State = Utility.GetCleanUnicodeString(Vals[2].Trim(), 100);
            Country = Utility.GetCleanUnicodeString(Vals[3].Trim(), 100);
            PersonMonitoring = Utility.GetCleanUnicodeString(Vals[4].Trim(), 100);
            OtherCriteria = Utility.GetCleanUnicodeString(Vals[5].Trim(), 1000);
            RNEnvironment = Utility.GetCleanUnicodeString(Vals[6].Trim(), 100);

            // A model change empties the CPM ring, so readings from different models are not
            // averaged together.
            GeigerModel = Utility.GetCleanUnicodeString(Vals[7].Trim(), 100);
            if (OldGeigerModel != GeigerModel)
            {
                ClearCPMArray();
            }
            OldGeigerModel = GeigerModel;

            VersionS = Utility.GetCleanUnicodeString(Vals[9].Trim(), 100);

            EMail = Utility.GetCleanUnicodeString(Vals[10].Trim(), 100);
            Telephone = Utility.GetCleanUnicodeString(Vals[11].Trim(), 100);
            string SignIndexS;
            SignIndexS = Utility.GetCleanUnicodeString(Vals[12].Trim(), 100);
            try
            {
                // An unparsable index becomes 0 rather than rejecting the line.
                OriginalSignInTimeIndex = (UInt64)Int64.Parse(SignIndexS);
            }
            catch (Exception)
            {
                OriginalSignInTimeIndex = 0;
            }
        }

        /// <summary>
        /// Paints the station on the globe view: a coloured spot labelled with its CPM, red alert
        /// rings, and, when GPS status is present, a red track and a heading arrow. Nothing is
        /// drawn for disallowed, data-disabled, local, empty or hidden simulated stations. Nothing
        /// is drawn either for stations more than 70 degrees from the view centre, or when the
        /// projected point falls outside the bitmap.
        /// </summary>
        internal void Draw(GeoView View, System.Drawing.Graphics DrawGraphics,
            int Height, int Width,
            Pen MainPen, Pen WidePen,
            SolidBrush BlackBrush, SolidBrush YellowBrush, SolidBrush WhiteBrush,
            SolidBrush DarkOrangeBrush, SolidBrush OrangeBrush,
            Font MainFont, bool UseEqualization, PixelArrays Pixels)
        {
            if (!Allowed)
            {
                return;
            }
            if (!OptionEnableCPMData)
            {
                return;
            }
            if (IsLocalStation) { return; }
            if (!IsDemo)
            {
                // A non-demo station with write index 0 and an empty last slot has never stored a
                // reading.
                if ((StationCPMArrayLast == 0) && (StationCPMArray[StationCPMArray.Length - 1].CPM < 0))
                {
                    return;
                }
            }
            if (LatestCPM < 0)
            {
                return;
            }

            if (!MForm.GlobalProps.GetShowSimulatedStations()) { if (GeigerType == "S") { return; } }

            // Cheap cull before projection: stations far from the view's spin centre are skipped.
            if (Utility.LongitudeApart(-View.SpinLong, Longitude) > 70)
            {
                return;
            }
            if (Math.Abs(View.SpinLat - Latitude) > 70)
            {
                return;
            }
            int CenterX, CenterY;
            CenterY = (Height >> 1);
            CenterX = (Width >> 1);
            Vector3 XYZ2D = new Vector3();
            Vector3 XYZ = new Vector3();
            // Lats holds the longitude and Longs the latitude. In radians they build a unit vector
            // X = sin(lon)·cos(lat), Y = sin(lat), Z = cos(lon)·cos(lat). Example: longitude 0 and
            // latitude 0 give (0, 0, 1).
            double Lats = Longitude;
            double Longs = Latitude;
            Lats *= Math.PI / 180;
            Longs *= Math.PI / 180;
            XYZ.X = (float)(Math.Sin(Lats) * Math.Cos(Longs));
            XYZ.Y = (float)(Math.Sin(Longs));
            XYZ.Z = (float)(Math.Cos(Lats) * Math.Cos(Longs));

            View.ProjectTo2D(XYZ, ref XYZ2D);
            int X, Y;
            // The projected offset is subtracted from the bitmap centre, whose half sizes come
            // from the right shifts above.
            X = (int)Math.Round(CenterX - XYZ2D.X);
            Y = (int)Math.Round(CenterY - XYZ2D.Y);

            if (X < 0)
            {
                return;
            }
            if (Y < 0)
            {
                return;
            }
            if (X > Width) //outside boundaries
            {
                return;
            }
            if (Y > Height)
            {
                return;
            }


            // Colour by trend ratio: yellow below 0.2 and up to 1.1, orange above 1.1 up to 1.2,
            // dark orange above 1.2. Simulated stations are always white.
            Brush UseBrush = YellowBrush;

            if (GeigerType == "S")
            {
                UseBrush = WhiteBrush;
            }
            else
            {
                if (this.LatestTrendRatio < 0.2)
                {
                    UseBrush = YellowBrush;
                }
                else
                {

                    if (LatestTrendRatio > 1.2)
                    {
                        UseBrush = DarkOrangeBrush;
                    }
                    if ((LatestTrendRatio <= 1.2) && (LatestTrendRatio > 1.1))
                    {
                        UseBrush = OrangeBrush;
                    }
                    if (LatestTrendRatio <= 1.1)
                    {
                        UseBrush = YellowBrush;
                    }
                }
            }



            if (GPSStatus != "") //draw a direction and track line
            {
                if (OptionShowGPSTrail)
                {
                    DrawTrackData(View, Pixels, DrawGraphics, Height, Width);
                }
                // The arrow needs a ground speed of at least 4.0. Below that the heading worked
                // out from position changes is not shown.
                if (this.GroundSpeed >= 4.0)
                {
                    double Direction = DirectionAngle;
                    // Turns a compass bearing, clockwise from north, into a screen angle
                    // counter-clockwise from east. Y is subtracted because screen Y grows
                    // downward. Example: bearing 90 gives 0 radians, with the tip at (X + 26, Y).
                    // Bearing 0 puts the tip 26 pixels above the spot.
                    Direction = (-Direction + 90.0) * (Math.PI / 180.0);
                    double X2, Y2, XL, YL, XR, YR;
                    try
                    {
                        X2 = X + 26.0 * Math.Cos(Direction);
                        Y2 = Y - 26.0 * Math.Sin(Direction);
                        XL = X + 12.0 * Math.Cos(Direction + (Math.PI / 2.0));
                        YL = Y - 12.0 * Math.Sin(Direction + (Math.PI / 2.0));
                        XR = X + 12.0 * Math.Cos(Direction - (Math.PI / 2.0));
                        YR = Y - 12.0 * Math.Sin(Direction - (Math.PI / 2.0));
                    }
                    catch
                    {
                        X2 = X;
                        Y2 = Y;
                        XL = X;
                        YL = Y;
                        XR = X;
                        YR = Y;
                    }
                    // Triangle with its base corners 12 pixels to each side of the spot and its
                    // tip 26 pixels ahead.
                    Point[] Points = new Point[3];
                    Points[0].X = (int)Math.Round(XL);
                    Points[0].Y = (int)Math.Round(YL);
                    Points[1].X = (int)Math.Round(X2);
                    Points[1].Y = (int)Math.Round(Y2);
                    Points[2].X = (int)Math.Round(XR);
                    Points[2].Y = (int)Math.Round(YR);

                    DrawGraphics.FillPolygon(UseBrush, Points);
                    // Pancake stations get the wide outline, except when equalization is being
                    // shown.
                    if (Pancake && (!UseEqualization))
                    {
                        DrawGraphics.DrawPolygon(WidePen, Points);
                    }
                    else
                    {
                        DrawGraphics.DrawPolygon(MainPen, Points);
                    }
                }
            }

            const int SpotMax = 24;
            const int SpotMaxH = SpotMax / 2;

            // Three rings of diameter 36, 32 and 28 are painted largest first, so each smaller and
            // darker one sits on top. The 24-pixel spot then covers the centre.
            if (IsInAlertState)
            {
                Color C1 = Color.FromArgb(255, 128, 128);
                Color C2 = Color.FromArgb(255, 0, 0);
                Color C3 = Color.FromArgb(128, 0, 0);
                SolidBrush B1 = new SolidBrush(C1);
                SolidBrush B2 = new SolidBrush(C2);
                SolidBrush B3 = new SolidBrush(C3);
                // The temporary brushes are disposed in finally even if a drawing call throws.
                try
                {
                    DrawGraphics.FillEllipse(B1, X - SpotMaxH - 6, Y - SpotMaxH - 6, SpotMax + 12, SpotMax + 12);
                    DrawGraphics.DrawEllipse(MainPen, X - SpotMaxH - 6, Y - SpotMaxH - 6, SpotMax + 12, SpotMax + 12);
                    DrawGraphics.FillEllipse(B2, X - SpotMaxH - 4, Y - SpotMaxH - 4, SpotMax + 8, SpotMax + 8);
                    DrawGraphics.DrawEllipse(MainPen, X - SpotMaxH - 4, Y - SpotMaxH - 4, SpotMax + 8, SpotMax + 8);
                    DrawGraphics.FillEllipse(B3, X - SpotMaxH - 2, Y - SpotMaxH - 2, SpotMax + 4, SpotMax + 4);
                    DrawGraphics.DrawEllipse(MainPen, X - SpotMaxH - 2, Y - SpotMaxH - 2, SpotMax + 4, SpotMax + 4);
                }
                finally
                {
                    B1.Dispose();
                    B2.Dispose();
                    B3.Dispose();
                }
            }

            DrawGraphics.FillEllipse(UseBrush, X - SpotMaxH, Y - SpotMaxH, SpotMax, SpotMax);

            if (Pancake && !UseEqualization)
            {
                DrawGraphics.DrawEllipse(WidePen, X - SpotMaxH, Y - SpotMaxH, SpotMax, SpotMax);
            }
            else
            {
                DrawGraphics.DrawEllipse(MainPen, X - SpotMaxH, Y - SpotMaxH, SpotMax, SpotMax);
            }

            // Example: a period average of 40 with equalization 0.28 shows 11. When the period
            // average is below 1 the latest single reading is used instead, and a negative value
            // shows n/a.
            int UseCPMValue = LatestCPMAvgForPeriod;
            if (LatestCPMAvgForPeriod < 1) { UseCPMValue = LatestCPM; }
            if (UseEqualization & (this.LatestEqualization > 0.01))
            {
                UseCPMValue = (int)Math.Round(this.LatestEqualization * (double)UseCPMValue);
            }

            string CPMS;
            CPMS = UseCPMValue.ToString("N0");
            if (UseCPMValue < 0)
            {
                CPMS = "n/a";
            }
            SizeF S;
            S = DrawGraphics.MeasureString(CPMS, MainFont);
            // The label is centred on the spot using its measured size.
            DrawGraphics.DrawString(CPMS, MainFont, BlackBrush, (float)(X - ((int)(S.Width / 2))), (float)(Y - ((int)(S.Height / 2))));
        }


        /// <summary>
        /// Flat-map version of Draw, with the same filters, colours, arrow and alert rings, plus an
        /// optional station name beside the spot. Position is the degree offset from the view
        /// centre times View.Scale times 0.12 pixels.
        /// </summary>
        internal void DrawDetailed(GeoView View, System.Drawing.Graphics DrawGraphics, 
            int Height, int Width,
            Pen MainPen, Pen WidePen,
            SolidBrush BlackBrush, SolidBrush YellowBrush, SolidBrush WhiteBrush,
            SolidBrush DarkOrangeBrush, SolidBrush OrangeBrush,
            Font MainFont, bool UseEqualization, PixelArrays Pixels, 
            bool ShowStationName)
        {
            if (!Allowed)
            {
                return;
            }
            if (!OptionEnableCPMData)
            {
                return;
            }
            if (IsLocalStation) { return; }
            // Here write index 0 alone sets LatestCPM to 0, so an empty station passes the
            // negative test below and is drawn. This changes the stored value, not just the
            // drawing.
            if (StationCPMArrayLast == 0)
            {
                LatestCPM = 0;
            }

            if (LatestCPM < 0)
            {
                return;
            }

            if (!MForm.GlobalProps.GetShowSimulatedStations()) { if (GeigerType == "S") { return; } }

            if (Math.Abs(-View.SpinLong - Longitude) > 70)
            {
                return;
            }
            if (Math.Abs(View.SpinLat - Latitude) > 70)
            {
                return;
            }
            int CenterX, CenterY;
            CenterY = (Height >> 1);
            CenterX = (Width >> 1);

            // Example: a station 2 degrees east and 1 degree north of the centre, with Scale 50,
            // lands 12 pixels right and 6 pixels up.
            double LongDiff = (Longitude - -View.SpinLong);
            double LatDiff = (Latitude - View.SpinLat);

            LongDiff *= View.Scale;
            LongDiff *= 0.12;
            LatDiff *= View.Scale;
            LatDiff *= 0.12;
            int X, Y;
            X = (int)Math.Round(CenterX + LongDiff);
            Y = (int)Math.Round(CenterY - LatDiff);

            if (X < 0)
            {
                return;
            }
            if (Y < 0)
            {
                return;
            }
            if (X > Width) //outside boundaries
            {
                return;
            }
            if (Y > Height)
            {
                return;
            }


            Brush UseBrush = YellowBrush;

            if (GeigerType == "S")
            {
                UseBrush = WhiteBrush;
            }
            else
            {
                if (this.LatestTrendRatio < 0.2)
                {
                    UseBrush = YellowBrush;
                }
                else
                {

                    if (LatestTrendRatio > 1.2)
                    {
                        UseBrush = DarkOrangeBrush;
                    }
                    if ((LatestTrendRatio <= 1.2) && (LatestTrendRatio > 1.1))
                    {
                        UseBrush = OrangeBrush;
                    }
                    if (LatestTrendRatio <= 1.1)
                    {
                        UseBrush = YellowBrush;
                    }
                }
            }



            if (GPSStatus!="") //draw a direction and track line
            {
                if (OptionShowGPSTrail)
                {
                    DrawTrackDataDetailed(View, Pixels, DrawGraphics, Height, Width);
                }
                if (this.GroundSpeed >= 4.0)
                {
                    double Direction=DirectionAngle;
                    Direction=(-Direction+90.0)*(Math.PI/180.0);
                    double X2,Y2,XL,YL,XR,YR;
                    try
                    {
                        X2 = X + 26.0 * Math.Cos(Direction);
                        Y2 = Y - 26.0 * Math.Sin(Direction);
                        XL = X + 12.0 * Math.Cos(Direction + (Math.PI / 2.0));
                        YL = Y - 12.0 * Math.Sin(Direction + (Math.PI / 2.0));
                        XR = X + 12.0 * Math.Cos(Direction - (Math.PI / 2.0));
                        YR = Y - 12.0 * Math.Sin(Direction - (Math.PI / 2.0));
                    }
                    catch
                    {
                        X2 = X;
                        Y2 = Y;
                        XL = X;
                        YL = Y;
                        XR = X;
                        YR = Y;
                    }
                    Point[] Points = new Point[3];
                    Points[0].X = (int)Math.Round(XL);
                    Points[0].Y = (int)Math.Round(YL);
                    Points[1].X = (int)Math.Round(X2);
                    Points[1].Y = (int)Math.Round(Y2);
                    Points[2].X = (int)Math.Round(XR);
                    Points[2].Y = (int)Math.Round(YR);

                    DrawGraphics.FillPolygon(UseBrush, Points);
                    if (Pancake && (!UseEqualization))
                    {
                        DrawGraphics.DrawPolygon(WidePen, Points);
                    }
                    else
                    {
                        DrawGraphics.DrawPolygon(MainPen, Points);
                    }
                }
            }

            const int SpotMax = 24;
            const int SpotMaxH = SpotMax / 2;

            if (IsInAlertState)
            {
                Color C1 = Color.FromArgb(255, 128, 128);
                Color C2 = Color.FromArgb(255, 0, 0);
                Color C3 = Color.FromArgb(128, 0, 0);
                SolidBrush B1 = new SolidBrush(C1);
                SolidBrush B2 = new SolidBrush(C2);
                SolidBrush B3 = new SolidBrush(C3);
                try
                {
                    DrawGraphics.FillEllipse(B1, X - SpotMaxH - 6, Y - SpotMaxH - 6, SpotMax + 12, SpotMax + 12);
                    DrawGraphics.DrawEllipse(MainPen, X - SpotMaxH - 6, Y - SpotMaxH - 6, SpotMax + 12, SpotMax + 12);
                    DrawGraphics.FillEllipse(B2, X - SpotMaxH - 4, Y - SpotMaxH - 4, SpotMax + 8, SpotMax + 8);
                    DrawGraphics.DrawEllipse(MainPen, X - SpotMaxH - 4, Y - SpotMaxH - 4, SpotMax + 8, SpotMax + 8);
                    DrawGraphics.FillEllipse(B3, X - SpotMaxH - 2, Y - SpotMaxH - 2, SpotMax + 4, SpotMax + 4);
                    DrawGraphics.DrawEllipse(MainPen, X - SpotMaxH - 2, Y - SpotMaxH - 2, SpotMax + 4, SpotMax + 4);
                }
                finally
                {
                    B1.Dispose();
                    B2.Dispose();
                    B3.Dispose();
                }
            }

            DrawGraphics.FillEllipse(UseBrush, X - SpotMaxH, Y - SpotMaxH, SpotMax, SpotMax);

            if (Pancake && !UseEqualization)
            {
                DrawGraphics.DrawEllipse(WidePen, X - SpotMaxH, Y - SpotMaxH, SpotMax, SpotMax);
            }
            else
            {
                DrawGraphics.DrawEllipse(MainPen, X - SpotMaxH, Y - SpotMaxH, SpotMax, SpotMax);
            }

            int UseCPMValue = LatestCPMAvgForPeriod;
            if (LatestCPMAvgForPeriod < 1) { UseCPMValue = LatestCPM; }
            if (UseEqualization & (this.LatestEqualization > 0.01))
            {
                UseCPMValue = (int)Math.Round(this.LatestEqualization * (double)UseCPMValue);
            }

            string CPMS;
            CPMS=UseCPMValue.ToString("N0");
            if (UseCPMValue<0)
            {
                CPMS = "n/a";
            }

            SizeF S;
            S = DrawGraphics.MeasureString(CPMS, MainFont);
            DrawGraphics.DrawString(CPMS, MainFont, BlackBrush, (float)(X - ((int)(S.Width / 2))), (float)(Y - ((int)(S.Height / 2))));

            // The name's top-left corner is placed 8 pixels right of and below the spot centre.
            if (ShowStationName)
            {
                DrawGraphics.DrawString(StationName, MainFont, BlackBrush, X+8, Y+8);
            }

        }

        /// <summary>
        /// Draws the last 120 ring slots with non-negative CPM as a red 2-pixel polyline on the
        /// globe projection, oldest first. Points collect in the caller's PixelArrays, and
        /// SetToStart is called before any are added. When AddPixels returns false the method stops
        /// and returns false without drawing. The pen is disposed in every case.
        /// </summary>
        private bool DrawTrackData(GeoView View, PixelArrays Pixels, System.Drawing.Graphics DrawGraphics,
            int Height, int Width)
        {
            Pen UsePen = new Pen(Brushes.Red);
            UsePen.Width = 2.0F;
            UsePen.LineJoin = LineJoin.Round;

            UsePen.DashStyle = DashStyle.Solid;

            try
            {
                int CenterY = (Height >> 1);
                int CenterX = (Width >> 1);

                Vector3 XYZ2D = new Vector3();
                Vector3 XYZ = new Vector3();

                Pixels.SetToStart();

                // Example: StationCPMArrayLast = 50 starts at 50 - 120 + 10080 = 10010 and walks
                // forward, wrapping, to slot 49.
                int WhereToStart = StationCPMArrayLast - 120;
                if (WhereToStart < 0)
                {
                    WhereToStart += StationCPMArray.Length;
                }

                for (int I = 0; I < 120; I++)
                {

                    // Empty slots are skipped but still count toward the 120, so gaps shorten the
                    // track.
                    if (StationCPMArray[WhereToStart].CPM < 0)
                    {
                        WhereToStart++;
                        if (WhereToStart >= StationCPMArray.Length)
                        {
                            WhereToStart = 0;
                        }
                        continue;
                    }
                    double Lats = StationCPMArray[WhereToStart].Longitude;
                    double Longs = StationCPMArray[WhereToStart].Latitude;

                    Lats *= Math.PI / 180;
                    Longs *= Math.PI / 180;
                    XYZ.X = (float)(Math.Sin(Lats) * Math.Cos(Longs));
                    XYZ.Y = (float)(Math.Sin(Longs));
                    XYZ.Z = (float)(Math.Cos(Lats) * Math.Cos(Longs));

                    View.ProjectTo2D(XYZ, ref XYZ2D);
                    int X, Y;
                    X = (int)Math.Round(CenterX - XYZ2D.X);
                    Y = (int)Math.Round(CenterY - XYZ2D.Y);

                    if (!Pixels.AddPixels(X, Y))
                    {
                        return false;
                    }
                    WhereToStart++;
                    if (WhereToStart >= StationCPMArray.Length)
                    {
                        WhereToStart = 0;
                    }
                }

                int Cnt = Pixels.NumberOfPixels();
                // DrawLines needs at least two points. With fewer, nothing is drawn and the method
                // still reports true.
                if (Cnt < 2)
                {
                    return true;
                }
                Point[] Points = new Point[Cnt];
                for (int I = 0; I < Cnt; I++)
                {
                    Points[I].X = Pixels.GetXPixel(I);
                    Points[I].Y = Pixels.GetYPixel(I);
                }
                DrawGraphics.DrawLines(UsePen, Points);
            }
            finally
            {
                UsePen.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Flat-map track for DrawDetailed. It uses the same 0.12 × Scale degree-to-pixel mapping
        /// as DrawDetailed, and the same slot walk and skip rules as DrawTrackData.
        /// </summary>
        private bool DrawTrackDataDetailed(GeoView View, PixelArrays Pixels, System.Drawing.Graphics DrawGraphics,
    int Height, int Width)
        {
            Pen UsePen = new Pen(Brushes.Red);
            UsePen.Width = 2.0F;
            UsePen.LineJoin = LineJoin.Round;

            UsePen.DashStyle = DashStyle.Solid;

            try
            {
                int CenterY = (Height >> 1);
                int CenterX = (Width >> 1);

                Pixels.SetToStart();

                int WhereToStart = StationCPMArrayLast - 120;
                if (WhereToStart < 0)
                {
                    WhereToStart += StationCPMArray.Length;
                }

                for (int I = 0; I < 120; I++)
                {

                    if (StationCPMArray[WhereToStart].CPM < 0)
                    {
                        WhereToStart++;
                        if (WhereToStart >= StationCPMArray.Length)
                        {
                            WhereToStart = 0;
                        }
                        continue;
                    }
                    double Longs = StationCPMArray[WhereToStart].Longitude;
                    double Lats = StationCPMArray[WhereToStart].Latitude;

                    double LongDiff=(Longs-(-View.SpinLong));
                    double LatDiff = Lats - View.SpinLat;
                    LongDiff *= View.Scale;
                    LongDiff *= 0.12;
                    LatDiff *= View.Scale;
                    LatDiff *= 0.12;
                    int X, Y;
                    X =(int)Math.Round(CenterX + LongDiff);
                    Y = (int)Math.Round(CenterY - LatDiff);

                    if (!Pixels.AddPixels(X, Y))
                    {
                        return false;
                    }
                    WhereToStart++;
                    if (WhereToStart >= StationCPMArray.Length)
                    {
                        WhereToStart = 0;
                    }
                }

                int Cnt = Pixels.NumberOfPixels();
                if (Cnt < 2)
                {
                    return true;
                }
                Point[] Points = new Point[Cnt];
                for (int I = 0; I < Cnt; I++)
                {
                    Points[I].X = Pixels.GetXPixel(I);
                    Points[I].Y = Pixels.GetYPixel(I);
                }
                DrawGraphics.DrawLines(UsePen, Points);
            }
            finally
            {
                UsePen.Dispose();
            }
            return true;
        }

        internal string GetStationName()
        {
            return StationName;
        }

        internal double GetLatitude()
        {
            return Latitude;
        }

        internal double GetLongitude()
        {
            return Longitude;
        }

        internal double GetAltitude()
        {
            return Altitude;
        }

        internal string GetPersonMonitoring()
        {
            return PersonMonitoring;
        }

        internal string GetCity()
        {
            return City;
        }

        internal string GetState()
        {
            return State;
        }

        internal string GetCountry()
        {
            return Country;
        }

        internal string GetOtherCriteria()
        {
            return OtherCriteria;
        }

        internal string GetGeigerModel()
        {
            return GeigerModel;
        }

        internal string GetGeigerType()
        {
            return GeigerType;
        }

        internal string GetRNEnvironment()
        {
            return RNEnvironment;
        }

        internal int GetLatestCPM()
        { 
            return LatestCPM;
        }

        internal int GetLatestCPMAvg10()
        { 
            return LatestCPMAvg10; 
        }

        internal int GetLatestCPMAvg1Hr()
        { 
            return LatestCPMAvg1Hr; 
        }

        internal UInt64 GetLatestCPMTimeIndex()
        {
            return LatestCPMTimeIndex; 
        }

        internal bool GetAllowed()
        {
            return Allowed;
        }

        internal void SetAllowed(bool SetTo)
        {
            Allowed = SetTo;
        }

        /// <summary>
        /// Brings the main window up, then reuses the chat window or makes a new one when none
        /// exists or the old one was disposed. The window is restored from minimized and raised.
        /// Returns false only for a disallowed station or while MainForm is shutting down.
        /// </summary>
        internal bool GetAndShowPrivateChatForm()
        {
            if (!Allowed)
            {
                return false;
            }
            if (MForm.GetShuttingDown()) { return false; }
            MForm.ShowMainWindow();
            if (PChatForm == null)
            {
                PChatForm = new PrivateChatForm(MForm, this);
            }
            if (PChatForm.IsDisposed == true)
            {
                PChatForm = new PrivateChatForm(MForm, this);
            }
            PChatForm.Text = "Private Chat with: " + StationName;
            PChatForm.Show();
            if (PChatForm.WindowState == FormWindowState.Minimized)
            {
                PChatForm.WindowState = FormWindowState.Normal;
            }
            PChatForm.BringToFront();
            return true;
        }

        /// <summary>
        /// Records now as the latest private-chat time. A disallowed station keeps its old value.
        /// </summary>
        internal void UpdateLatestPrivateChatTime()
        {
            if (!Allowed)
            {
                return;
            }
            ECTime NowTime = new ECTime();
            NowTime.SetToNow();
            LatestPrivateChatTimeIndex = NowTime.GetIndex();
        }

        /// <summary>
        /// Creates or reuses the live graph window and refreshes its data. It places the window
        /// along the bottom of the main screen when the window is new or SetLocation is set. X is
        /// folded into the free width: a 1920 screen and a 600 form leave 1320, so X = 1500 lands
        /// at 180. With 200 or fewer free pixels the window is not placed.
        /// </summary>
        internal void GetAndShowGraphForm(int X, bool ShowIt, bool SetLocation) //station graph form
        {
            if (!Allowed) { return; }
            if (MForm.GetShuttingDown()) { return; }
            bool NewForm=false;
            if (GraphForm == null)
            {
                GraphForm = new StationGraphForm(MForm, this);
                NewForm = true;
            }
            if (GraphForm.IsDisposed == true)
            {
                GraphForm = new StationGraphForm(MForm, this);
                NewForm = true;
            }
            GraphForm.UpdateGraphData(IsSimulation());
            Point P;
            P=GraphForm.Location;

            int WNeed;
            WNeed = MForm.GetMainScreenWidth() - GraphForm.Size.Width;
            if (WNeed > 200)
            {
                if (SetLocation||NewForm)
                {
                    X = X % WNeed;
                    P.X = X;
                    // Five pixels above the bottom edge of the main screen.
                    P.Y = (MForm.GetMainScreenHeight() - GraphForm.Size.Height) - 5;
                    GraphForm.Location = P;
                }
            }
            if (ShowIt)
            {
                GraphForm.Show();
                if (GraphForm.WindowState==FormWindowState.Minimized)
        	    {
                    GraphForm.WindowState = FormWindowState.Normal;
                }

                GraphForm.StartBringToFrontTimer();

            }
        }

        internal void GetAndShowHistorySpreadSheetForm()
        {
            if (!Allowed) { return; }
            if (MForm.GetShuttingDown()) { return; }
            // Fewer than 2 hourly entries counts as no history; the user gets a message box
            // instead of a window.
            if (HourlyHistData.GetLastHourlyDataArray()<2)
            {
                MessageBox.Show("There is no historical data yet for " + StationName, "GeigerGraph", MessageBoxButtons.OK);
                return;
            }
            if (HourlyHistSSheetForm == null)
            {
                HourlyHistSSheetForm = new HourlyHistorySpreadsheetForm(MForm,this);
            }
            if (HourlyHistSSheetForm.IsDisposed==true)
            {
                HourlyHistSSheetForm = new HourlyHistorySpreadsheetForm(MForm,this);
            }
            HourlyHistSSheetForm.FillRows();
            HourlyHistSSheetForm.Show();
            if (HourlyHistSSheetForm.WindowState == FormWindowState.Minimized)
            {
                HourlyHistSSheetForm.WindowState = FormWindowState.Normal;
            }
            HourlyHistSSheetForm.BringToFront();
        }

        /// <summary>
        /// Same gate and reuse as the hourly spreadsheet. After Show, Update runs before
        /// DrawToGraphBitmap, and a timer then brings the window to the front.
        /// </summary>
        internal void GetAndShowHistoryGraphForm()
        {
            if (!Allowed) { return; }
            if (MForm.GetShuttingDown()) { return; }
            if (HourlyHistData.GetLastHourlyDataArray() < 2)
            {
                MessageBox.Show("There is no historical data yet for " + StationName, "GeigerGraph", MessageBoxButtons.OK);
                return;
            }
            if (HistoryGraphForm == null)
            {
                HistoryGraphForm = new HistoryStationGraphForm(MForm, this);
            }
            if (HistoryGraphForm.IsDisposed == true)
            {
                HistoryGraphForm = new HistoryStationGraphForm(MForm,this);
            }
            HistoryGraphForm.FillGraphSeries();
            HistoryGraphForm.Show();
            if (HistoryGraphForm.WindowState == FormWindowState.Minimized)
            {
                HistoryGraphForm.WindowState = FormWindowState.Normal;
            }
            HistoryGraphForm.Update();
            HistoryGraphForm.DrawToGraphBitmap();
            HistoryGraphForm.StartBringToFrontTimer();
        }

        /// <summary>
        /// Also drops a disposed chat reference, so the next GetAndShowPrivateChatForm builds a new
        /// window.
        /// </summary>
        internal bool IsPrivateChatActive()
        {
            if (PChatForm == null) { return false; }
            if (PChatForm.IsDisposed == true)
            {
                PChatForm = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Indices outside the array return -1, the same value an empty slot holds.
        /// </summary>
        internal int GetCPMAt(int Index)
        {
            if (Index >= StationCPMArray.Length) { return -1; }
            if (Index < 0) { return -1; }
            return StationCPMArray[Index].CPM;
        }

        /// <summary>
        /// Returns the newest stored record. When the write index is 0 it returns slot 0 rather
        /// than the last array slot.
        /// </summary>
        internal GeigerCPMRec GetLatestCPMRec()
        {
            int WhereToStart;
            WhereToStart = StationCPMArrayLast - 1;
            if (WhereToStart < 0) { WhereToStart = 0; }
            return StationCPMArray[WhereToStart];
        }

        /// <summary>
        /// Sets DirectionAngle to the compass bearing, in degrees clockwise from north, from the
        /// previous position to the current one, then saves the current position. Differences are
        /// turned into metres on an equatorial radius of 6378137 m, with the east-west part scaled
        /// by cos(latitude).
        /// </summary>
        private void CalcLastDistanceDirection()
        {
            if (LastLatitude > 90.0F)
            {
                LastLongitude = Longitude;
                LastLatitude = Latitude;
                return;
            }
            try
            {
                double DiffLong = (Longitude - LastLongitude) * (Math.PI / 180.0F);
                double DiffLat = (Latitude - LastLatitude) * (Math.PI / 180.0F);
                DiffLong *= 6378137;  //Equitorial radius of earth
                DiffLat *= 6378137;

                DiffLong *= (Math.Abs(Math.Cos(Latitude * (Math.PI / 180.0F))));  //adjust Long based on latitude


                // Near-zero east-west movement gives north if latitude grew and π otherwise. An
                // unchanged position lands here with DiffLat zero and gives 180 degrees.
                if (Math.Abs(DiffLong) < 0.0000001)
                {
                    if (DiffLat > 0.0)
                    {
                        DirectionAngle = 0.0;
                    }
                    else
                    {
                        DirectionAngle = (Math.PI);
                    }
                }
                else
                {
                    // The arctangent of the ratio is the angle from the east-west axis, and the
                    // four branches map it to a bearing. Examples: equal moves north and east give
                    // π/2 − π/4, which is 45 degrees. Due west gives 3π/2, which is 270. Equal
                    // moves south and east give π/2 + π/4, which is 135.
                    DirectionAngle = Math.Atan(Math.Abs(DiffLat) / Math.Abs(DiffLong));
                    if (DiffLong < 0.0)
                    {
                        if (DiffLat < 0.0)
                        {
                            DirectionAngle = (3.0 * Math.PI) / 2.0 - DirectionAngle;
                        }
                        else
                        {
                            DirectionAngle = (3.0 * Math.PI) / 2.0 + DirectionAngle;
                        }
                    }
                    else
                    {
                        if (DiffLat < 0.0)
                        {
                            DirectionAngle = (Math.PI / 2.0) + DirectionAngle;
                        }
                        else
                        {
                            DirectionAngle = (Math.PI / 2.0) - DirectionAngle;
                        }
                    }
                }
                DirectionAngle *= 180.0F / Math.PI;
                if (DirectionAngle < 0.0)
                {
                    DirectionAngle += 360.0;
                }
                LastLongitude = Longitude;
                LastLatitude = Latitude;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Maps DirectionAngle to one of 16 compass labels, using bands 22 degrees wide centred on
        /// multiples of 22, with each band's upper edge included. N covers 0 to 11 and above 349.
        /// Example: 45 falls in the band around 44, (33, 55], giving NE. An angle in no band
        /// returns an empty string.
        /// </summary>
        internal string GetDirectionText()
        {
            double Base = 11.0;
            double TestDir = DirectionAngle;

            double Zero = 0.0;
            if ((TestDir <= (Zero + Base)) && (TestDir >= Zero))
            { return "N"; }
            if ((TestDir <= (Zero + 360.0)) && (TestDir > ((360.0) - Base)))
            { return "N"; }

            Zero += 2.0 * Base;
            if ((TestDir <= (Zero + Base)) && (TestDir > (Zero - Base)))
            { return "NNE"; }

            Zero += 2.0 * Base;
            if ((TestDir <= (Zero + Base)) && (TestDir > (Zero - Base)))
            { return "NE"; }

            Zero += 2.0 * Base;
            if ((TestDir <= (Zero + Base)) && (TestDir > (Zero - Base)))
            { return "ENE"; }

            Zero += 2.0 * Base;
            if ((TestDir <= (Zero + Base)) && (TestDir > (Zero - Base)))
            { return "E"; }

            Zero += 2.0 * Base;
            if ((TestDir <= (Zero + Base)) && (TestDir > (Zero - Base)))
            { return "ESE"; }

            Zero += 2.0 * Base;
            if ((TestDir <= (Zero + Base)) && (TestDir > (Zero - Base)))
            { return "SE"; }

            Zero += 2.0 * Base;
            if ((TestDir <= (Zero + Base)) && (TestDir > (Zero - Base)))
            { return "SSE"; }

            Zero += 2.0 * Base;
            if ((TestDir <= (Zero + Base)) && (TestDir > (Zero - Base)))
            { return "S"; }

            Zero += 2.0 * Base;
            if ((TestDir <= (Zero + Base)) && (TestDir > (Zero - Base)))
            { return "SSW"; }

            Zero += 2.0 * Base;
            if ((TestDir <= (Zero + Base)) && (TestDir > (Zero - Base)))
            { return "SW"; }

            Zero += 2.0 * Base;
            if ((TestDir <= (Zero + Base)) && (TestDir > (Zero - Base)))
            { return "WSW"; }

            Zero += 2.0 * Base;
            if ((TestDir <= (Zero + Base)) && (TestDir > (Zero - Base)))
            { return "W"; }

            Zero += 2.0 * Base;
            if ((TestDir <= (Zero + Base)) && (TestDir > (Zero - Base)))
            { return "WNW"; }

            Zero += 2.0 * Base;
            if ((TestDir <= (Zero + Base)) && (TestDir > (Zero - Base)))
            { return "NW"; }

            Zero += 2.0 * Base;
            if ((TestDir <= (Zero + Base)) && (TestDir > (Zero - Base)))
            { return "NNW"; }

            return "";
        }

        internal int GetCPMArrayLength()
        {
            return StationCPMArray.Length;
        }

        /// <summary>
        /// Bubble sort by TimeIndex over slots 0 to StationCPMArrayLast - 1, repeating passes until
        /// one makes no swap. Slots from the write index upward are not touched. Only the records
        /// move; the parallel display array stays as it was.
        /// </summary>
        internal void SortByTimeIndex()
        {
            bool Changed;
            do
            {
                Changed = false;
                for (int I = 0; I < StationCPMArrayLast - 1; I++)
                {
                    if (StationCPMArray[I].TimeIndex > StationCPMArray[I + 1].TimeIndex)
                    {
                        GeigerCPMRec Save = StationCPMArray[I];
                        StationCPMArray[I] = StationCPMArray[I + 1];
                        StationCPMArray[I + 1] = Save;
                        Changed = true;
                    }
                }
            } while (Changed);
        }

        /// <summary>
        /// Any VersionS without the text "Version date", including an empty one, counts as old.
        /// </summary>
        internal bool IsOldGeigerGraphStation()
        {
            if (VersionS.Contains("Version date"))  //"(Version date 2014-04-22)";
            {
                return false;
            }
            return true;
        }

        internal bool IsSimulation()
        {
            if (GeigerType == "S")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Appends a loaded record to the ring as UpdateCPM2 does, but without type, duplicate or
        /// position handling. It adds every record to the totals, zeros included, where UpdateCPM2
        /// adds only positive readings. Min and max times come from the record's own TimeIndex
        /// rather than from now.
        /// </summary>
        private void AddCPMRecFromFileAtStart(GeigerCPMRec Rec)
        {
            if (Rec.CPM < MinCPM)
            {
                MinimumCPMTime.SetFromIndex(Rec.TimeIndex);
                MinCPM = Rec.CPM;
            }
            if (Rec.CPM > MaxCPM)
            {
                MaximumCPMTime.SetFromIndex(Rec.TimeIndex);
                MaxCPM = Rec.CPM;
            }

            LatestCPM = Rec.CPM;
            LatestCPMTimeIndex = Rec.TimeIndex;
            LatestEqualization = Rec.Equalization;
            TotalAllCPMAdded += (UInt64)Rec.CPM;
            TotalRecordsAdded++;
            if (TotalRecordsAdded > 0)
            {
                LastBigAverage = (double)TotalAllCPMAdded / (double)TotalRecordsAdded;
            }
            else
            {
                LastBigAverage = LatestCPM;
            }

            StationCPMArray[StationCPMArrayLast] = Rec;

            LatestCPMAvg10 = CalculateAvg10Min();
            LatestCPMAvg1Hr = CalculateAvg1Hour();
            GeigerCPMDisplayRec QuickRec;
            QuickRec = new GeigerCPMDisplayRec();
            QuickRec.CPMAvg10 = LatestCPMAvg10;
            QuickRec.CPMAvg1Hr = LatestCPMAvg1Hr;
            QuickRec.TotalCPM = (long)TotalAllCPMAdded;
            QuickRec.OverAllAverage = (int)Math.Round(LastBigAverage);
            StationCPMDisplayArray[StationCPMArrayLast] = QuickRec;

            LatestCPMAvgForPeriod = CalculateLatestCPMAvgForPeriod();

            StationCPMArrayLast++;
            if (StationCPMArrayLast >= StationCPMArray.Length)
            {
                StationCPMArrayLast = 0;
            }
        }

        /// <summary>
        /// Loads the ring from the older plain-text file, used when the compressed file is absent.
        /// Only lines whose first column equals the station name and that have at least 14 columns
        /// are read: 2 CPM, 5 hour offset, 7 to 9 position, 12 time index, 13 equalization. A line
        /// with a bad required field is skipped. Failure to open or read the file returns false.
        /// </summary>
        internal bool ReadCurrentDataFileOld()
        {
            string TopPath;
            TopPath = MForm.GlobalProps.GetAlternateDataPath();

            // An alternate path shorter than 3 characters, or one that does not exist, falls back
            // to the main data directory; a missing one is also cleared in the global settings.
            // The path is joined by plain concatenation, so it needs a trailing separator.
            if (TopPath.Length < 3)
            {
                TopPath = MForm.GetMainDataDirectoryFixed();
            }

            if (!System.IO.Directory.Exists(TopPath))
            {
                TopPath = MForm.GetMainDataDirectoryFixed();
                MForm.GlobalProps.SetAlternateDataPath("");
            }

            string UseName;
            // Spaces in the station name become underscores in the file name.
            UseName = StationName.Replace(" ", "_");
            string CurrentName;
            CurrentName = TopPath + "RawData\\HistoricalStationData\\CurrentData_" + UseName + ".txt";

            if (!System.IO.File.Exists(CurrentName))
            {
                return false;
            }

            string Line;
            System.IO.StreamReader Reader;
   
            try
            {
                Reader = new System.IO.StreamReader(CurrentName);
                try
                {
                    // Peek returns -1 at the end of the stream, which ends the loop.
                    while (Reader.Peek() >= 0)
                    {
                        Line = Reader.ReadLine();
                        if (Line != null)
                        {
                            if (Line.StartsWith(StationName))
                            {
                                string[] Toks;
                                Toks = Line.Split('\t');
                                if (Toks.Length >= 14)
                                {
                                    if (Toks[0] != "Station Name")
                                    {
                                        if (Toks[0] == StationName)
                                        {
                                            GeigerCPMRec Rec;
                                            Rec = new GeigerCPMRec();
                                            string UseStr;

                                            UseStr = Toks[12];
                                            UseStr = UseStr.Replace(",", "");
                                            try
                                            {
                                                Rec.TimeIndex = (ulong)Int64.Parse(UseStr);
                                            }
                                            catch
                                            {
                                                continue;
                                            }

                                            UseStr = Toks[2];
                                            UseStr = UseStr.Replace(",", "");
                                            try
                                            {
                                                Rec.CPM = Int32.Parse(UseStr);
                                            }
                                            catch
                                            {
                                                continue;
                                            }

                                            UseStr = Toks[5];
                                            UseStr = UseStr.Replace(",", "");
                                            try
                                            {
                                                Rec.HourOffset = Int32.Parse(UseStr);
                                            }
                                            catch
                                            {
                                                Rec.HourOffset = 0;
                                            }
                                            LatestHourOffset = Rec.HourOffset;

                                            UseStr = Toks[7];
                                            // Position and equalization are parsed with the
                                            // current culture after stripping its group separator,
                                            // unlike the invariant parsing of the live feed.
                                            UseStr = UseStr.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, "");
                                            try
                                            {
                                                Rec.Latitude = (float)Double.Parse(UseStr);
                                            }
                                            catch
                                            {
                                                continue;
                                            }
                                            UseStr = Toks[8];
                                            UseStr = UseStr.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, "");
                                            try
                                            {
                                                Rec.Longitude = (float)Double.Parse(UseStr);
                                            }
                                            catch
                                            {
                                                continue;
                                            }
                                            UseStr = Toks[9];
                                            UseStr = UseStr.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, "");
                                            try
                                            {
                                                Rec.Altitude = (float)Double.Parse(UseStr);
                                            }
                                            catch
                                            {
                                                continue;
                                            }
                                            UseStr = Toks[13];
                                            UseStr = UseStr.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, "");
                                            try
                                            {
                                                Rec.Equalization = (float)Double.Parse(UseStr);
                                            }
                                            catch
                                            {
                                                continue;
                                            }

                                            // Records are appended in file order after whatever
                                            // the ring already holds; this method does not clear
                                            // it.
                                            AddCPMRecFromFileAtStart(Rec);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    if (Reader != null)
                        ((IDisposable)Reader).Dispose();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces the ring with a server history line, then saves it, shows the live graph and
        /// marks the transaction time. Records are separated by "@" and hold 7 tab fields: CPM,
        /// time, latitude, longitude, altitude, equalization, hour offset. Any exception ends the
        /// method silently, possibly after the ring was cleared.
        /// </summary>
        internal void UpdateCurrentHistoryLine(string HistoryLine)
        {
            try
            {
                string[] Vals;
                Vals = HistoryLine.Split('@');
                if (Vals.Length < 1)
                {
                    return;
                }

                ClearCPMArray();

                char[] Toks = new char[1];
                Toks[0] = '\t';
                int VLen = 7;
                string[] E;
                string[] S;
                E = new string[VLen];
                S = new string[VLen];
                UInt64 LastTime=0;

                for (int I=0; I<Vals.Length; I++)
                {
                    string UseV;
                    UseV = Vals[I];
                    if (UseV.Length<2)
                    {
                        continue;
                    }
                    // Shorthand expansion: "#" stands for six repeated fields and "^" for five.
                    // Example: "25#" becomes CPM 25 with every other field repeated. "25\t+1^"
                    // becomes CPM 25 and time +1, with the rest repeated.
                    UseV = UseV.Replace("#", "\t~\t~\t~\t~\t~\t~");
                    UseV = UseV.Replace("^", "\t~\t~\t~\t~\t~");

                    string[] Vs;
                    Vs = UseV.Split(Toks);
                    if (Vs.Length >= VLen)
                    {
                        for (int J = 0; J < VLen; J++)
                        {
                            // A "~" takes the field's value from the previous record; S holds each
                            // field's last value across records.
                            if (Vs[J] == "~")
                            {
                                E[J] = S[J];
                            }
                            else
                            {
                                E[J] = Vs[J];
                            }
                            S[J] = E[J];
                        }

                        GeigerCPMRec Rec;
                        Rec = new GeigerCPMRec();

                        string Stmp;

                        Stmp = E[0];
                        Stmp = Stmp.Replace(",","");
                        try
                        {
                            Rec.CPM = Int32.Parse(Stmp);
                        }
                        catch
                        {
                            continue;
                        }

                        try
                        {
                            string SLongTime;
                            UInt64 LongTime;
                            SLongTime = E[1];
                            // The first time must be absolute; later ones may be "+n", relative to
                            // the previous one. A "~" after "+60" repeats the delta, so "1000",
                            // "+60", "~" give 1000, 1060 and 1120. Each result is shifted left 16
                            // bits into TimeIndex.
                            if (LastTime == 0)
                            {
                                LongTime = (UInt64)Int64.Parse(SLongTime);
                            }
                            else if (SLongTime.StartsWith("+"))
                            {
                                string SLongTimeStripped;
                                SLongTimeStripped = SLongTime.Replace("+", "");
                                LongTime = (UInt64)Int64.Parse(SLongTimeStripped);
                                LongTime += LastTime;
                            }
                            else
                            {
                                LongTime = (UInt64)Int64.Parse(SLongTime);
                            }
                            LastTime = LongTime;
                            LongTime <<= 16;
                            Rec.TimeIndex = LongTime;
                        }
                        catch
                        {
                            continue;
                        }

                        Stmp = E[2];
                        Stmp = Stmp.Replace(",", "");
                        try
                        {
                            Rec.Latitude = (float)Double.Parse(Stmp, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            continue;
                        }

                        Stmp = E[3];
                        Stmp = Stmp.Replace(",", "");
                        try
                        {
                            Rec.Longitude = (float)Double.Parse(Stmp, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            continue;
                        }

                        Stmp = E[4];
                        Stmp = Stmp.Replace(",", "");
                        try
                        {
                            Rec.Altitude = (float)Double.Parse(Stmp, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            continue;
                        }

                        Stmp = E[5];
                        Stmp = Stmp.Replace(",", "");
                        try
                        {
                            Rec.Equalization = (float)Double.Parse(Stmp, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            continue;
                        }

                        Stmp = E[6];
                        Stmp = Stmp.Replace(",", "");
                        try
                        {
                            Rec.HourOffset = Int32.Parse(Stmp);
                        }
                        catch
                        {
                            Rec.HourOffset = 0;
                        }
                        LatestHourOffset = Rec.HourOffset;

                        AddCPMRecFromFileAtStart(Rec);
                    }
                }
                // Saving at once keeps the compressed file in step with the ring just rebuilt.
                SaveCurrentDataFile();

                // SetLocation is false, so an existing graph window keeps its position.
                GetAndShowGraphForm(1, true, false);

                LastTransactTime.SetToNow();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Shows a wait form while the hourly history object takes in the server line, then opens
        /// the hourly graph or spreadsheet depending on ShowGraph.
        /// </summary>
        internal void UpdateHourlyHistoryLine(string HistoryLine, bool ShowGraph)
        {
            if (!Allowed) { return; }
            if (!OptionEnableCPMData)
            {
                return;
            }
            MForm.ShowHistoryWaitForm("Updating data...");
            HourlyHistData.AddFromServerHistoryLine(HistoryLine);
            MForm.FreeHistoryWaitForm();

            if (ShowGraph)
            {
                GetAndShowHistoryGraphForm();
            }
            else
            {
                GetAndShowHistorySpreadSheetForm();
            }
        }

        /// <summary>
        /// Writes every reading of 1 or more in the ring, oldest first, as compact text. Each
        /// record is one line of eight tab fields ended by "\r": CPM, station name, hour offset,
        /// latitude, longitude, altitude, equalization, time. A field equal to the previous line's
        /// becomes "~", later times become "+delta" unless they go backward, and six repeated
        /// middle fields become "^". The text is deflated and passed to CompressEncrypt. Simulated
        /// and demo stations are skipped and report success.
        /// </summary>
        internal bool SaveCurrentDataFile()  //writes an entire current file, not an append
        {
            if (IsSimulation()) { return true; }
            if (GetIsDemo()) { return true; }
            
            string LastS = "";
            string LastD = "";
            string LastOff = "";
            string LastLat = "";
            string LastLong = "";
            string LastAlt = "";
            string LastTimeStr = "";
            string LastEquali = "";

            string S = "";
            string D = "";
            string OFF = "";
            string LAT = "";
            string LONG = "";
            string ALT = "";
            string TIMESTR = "";
            string EQUALI = "";
            UInt64 LastTimeInd=0;
            UInt64 LongTimeNum = 0;

            try
            {
                StringBuilder SB;
                SB = new StringBuilder();

                // Once the ring has wrapped, slots from the write index to the end hold the older
                // readings, so they are written before slots 0 to StationCPMArrayLast - 1.
                for (int I = StationCPMArrayLast; I < CPMArraySize; I++)
                {
                    if (StationCPMArray[I].CPM >= 1)
                    {
                        if (LastS.Length == 0)
                        {
                            S = this.StationName;
                            D = StationCPMArray[I].CPM.ToString();
                            OFF = StationCPMArray[I].HourOffset.ToString();
                            LAT = StationCPMArray[I].Latitude.ToString("N5");
                            LONG = StationCPMArray[I].Longitude.ToString("N5");
                            ALT = StationCPMArray[I].Altitude.ToString("N2");
                            LongTimeNum = StationCPMArray[I].TimeIndex;
                            // Only the upper bits of TimeIndex are saved, and ReadCurrentDataFile
                            // shifts them back, so the low 16 bits come back as zero. Example:
                            // 0x2A0005 saves as 42 and reloads as 0x2A0000.
                            LongTimeNum >>= 16;
                            TIMESTR = LongTimeNum.ToString();
                            LastTimeInd = LongTimeNum;
                            EQUALI = StationCPMArray[I].Equalization.ToString("N3");

                            LastS = S;
                            LastD = D;
                            LastOff = OFF;
                            LastLat = LAT;
                            LastLong = LONG;
                            LastAlt = ALT;
                            LastTimeStr = TIMESTR;
                            LastEquali = EQUALI;
                        }
                        else
                        {
                            S = this.StationName;
                            D = StationCPMArray[I].CPM.ToString();
                            OFF = StationCPMArray[I].HourOffset.ToString();
                            LAT = StationCPMArray[I].Latitude.ToString("N5");
                            LONG = StationCPMArray[I].Longitude.ToString("N5");
                            ALT = StationCPMArray[I].Altitude.ToString("N2");
                            LongTimeNum = StationCPMArray[I].TimeIndex;
                            LongTimeNum >>= 16;
                            if (LastTimeInd == 0)
                            {
                                TIMESTR = LongTimeNum.ToString();
                            }
                            else if (LongTimeNum >= LastTimeInd)
                            {
                                // Example: times 1000 then 1060 write "+60". A second 60-step
                                // writes "~", because the text repeats.
                                UInt64 MyDiff = LongTimeNum - LastTimeInd;
                                TIMESTR = "+" + MyDiff.ToString();
                            }
                            else
                            {
                                TIMESTR = LongTimeNum.ToString();
                            }
                            LastTimeInd = LongTimeNum;
                            EQUALI = StationCPMArray[I].Equalization.ToString("N3");

                            // Formatted text is compared, not numbers, to match the reader, which
                            // restores the text and parses it again.
                            if (S == LastS) { S = "~"; } else { LastS = S; }
                            if (D == LastD) { D = "~"; } else { LastD = D; }
                            if (OFF == LastOff) { OFF = "~"; } else { LastOff = OFF; }
                            if (LAT == LastLat) { LAT = "~"; } else { LastLat = LAT; }
                            if (LONG == LastLong) { LONG = "~"; } else { LastLong = LONG; }
                            if (ALT == LastAlt) { ALT = "~"; } else { LastAlt = ALT; }
                            if (TIMESTR == LastTimeStr) { TIMESTR = "~"; } else { LastTimeStr = TIMESTR; }
                            if (EQUALI == LastEquali) { EQUALI = "~"; } else { LastEquali = EQUALI; }

                        }

                        string OutStr = D + "\t" + S + "\t" + OFF + "\t" + LAT + "\t" + LONG + "\t" + ALT + "\t" + EQUALI + "\t" + TIMESTR;
                        // Example: "31\t~\t~\t~\t~\t~\t~\t+60" becomes "31^+60".
                        OutStr = OutStr.Replace(LatLongPattern, "^");
                        SB.Append(OutStr + "\r");
                    }
                }

                for (int I = 0; I < StationCPMArrayLast; I++)
                {
                    if (StationCPMArray[I].CPM >= 1)
                    {
                        if (LastS.Length == 0)
                        {
                            S = this.StationName;
                            D = StationCPMArray[I].CPM.ToString();
                            OFF = StationCPMArray[I].HourOffset.ToString();
                            LAT = StationCPMArray[I].Latitude.ToString("N5");
                            LONG = StationCPMArray[I].Longitude.ToString("N5");
                            ALT = StationCPMArray[I].Altitude.ToString("N2");
                            LongTimeNum = StationCPMArray[I].TimeIndex;
                            LongTimeNum >>= 16;
                            TIMESTR = LongTimeNum.ToString();
                            LastTimeInd = LongTimeNum;
                            EQUALI = StationCPMArray[I].Equalization.ToString("N3");

                            LastS = S;
                            LastD = D;
                            LastOff = OFF;
                            LastLat = LAT;
                            LastLong = LONG;
                            LastAlt = ALT;
                            LastTimeStr = TIMESTR;
                            LastEquali = EQUALI;
                        }
                        else
                        {
                            S = this.StationName;
                            D = StationCPMArray[I].CPM.ToString();
                            OFF = StationCPMArray[I].HourOffset.ToString();
                            LAT = StationCPMArray[I].Latitude.ToString("N5");
                            LONG = StationCPMArray[I].Longitude.ToString("N5");
                            ALT = StationCPMArray[I].Altitude.ToString("N2");
                            LongTimeNum = StationCPMArray[I].TimeIndex;
                            LongTimeNum >>= 16;
                            if (LastTimeInd == 0)
                            {
                                TIMESTR = LongTimeNum.ToString();
                            }
                            else if (LongTimeNum >= LastTimeInd)
                            {
                                UInt64 MyDiff = LongTimeNum - LastTimeInd;
                                TIMESTR = "+" + MyDiff.ToString();
                            }
                            else
                            {
                                TIMESTR = LongTimeNum.ToString();
                            }
                            LastTimeInd = LongTimeNum;
                            EQUALI = StationCPMArray[I].Equalization.ToString("N3");

                            if (S == LastS) { S = "~"; } else { LastS = S; }
                            if (D == LastD) { D = "~"; } else { LastD = D; }
                            if (OFF == LastOff) { OFF = "~"; } else { LastOff = OFF; }
                            if (LAT == LastLat) { LAT = "~"; } else { LastLat = LAT; }
                            if (LONG == LastLong) { LONG = "~"; } else { LastLong = LONG; }
                            if (ALT == LastAlt) { ALT = "~"; } else { LastAlt = ALT; }
                            if (TIMESTR == LastTimeStr) { TIMESTR = "~"; } else { LastTimeStr = TIMESTR; }
                            if (EQUALI == LastEquali) { EQUALI = "~"; } else { LastEquali = EQUALI; }

                        }

                        string OutStr = D + "\t" + S + "\t" + OFF + "\t" + LAT + "\t" + LONG + "\t" + ALT + "\t" + EQUALI + "\t" + TIMESTR;
                        OutStr = OutStr.Replace(LatLongPattern, "^");
                        SB.Append(OutStr + "\r");
                    }
                }

                // With nothing to save, any existing file is left untouched and the method reports
                // success.
                if (SB.Length < 2) { return true; }

                byte[] Buffer;
                Buffer = UTF8Strings.StringToBytes(SB.ToString());
                if (Buffer == null) { return true; }
                if (Buffer.Length < 2) { return true; }
                string OName;
                OName = GetCurrentDataFileName();

                bool WriteResult;
                WriteResult = true;
                using (MemoryStream CompressStream = new MemoryStream())
                {
                    // leaveOpen is true, so closing the deflate stream flushes its last block
                    // while CompressStream stays usable for saving. The reader passes the same
                    // fixed phrase.
                    using (DeflateStream CompStream = new DeflateStream(CompressStream, CompressionMode.Compress, true))
                    {
                        CompStream.Write(Buffer, 0, Buffer.Length);
                        CompStream.Close();
                        if (!CompressEncrypt.SaveMemStreamToEncryptedFile(CompressStream, OName, "Copyright Torradex"))
                        {
                            WriteResult = false;
                        }
                        CompressStream.Close();
                    }
                }
                return WriteResult;
            }
            catch (Exception Er)
            {
                // Any failure also clears the alternate data path, so later saves and loads use
                // the main directory.
                MForm.GlobalProps.SetAlternateDataPath("");
                MForm.ShowRNMsgStatus("Error: Could not write the current CPM data to the file.");
                MForm.ShowRNMsgStatus(Er.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds the compressed file path under CompressedStationData, with the same path fallback
        /// as ReadCurrentDataFileOld. Calling it can clear a missing alternate path in the global
        /// settings.
        /// </summary>
        private string GetCurrentDataFileName()
        {
            string TopPath;
            TopPath = MForm.GlobalProps.GetAlternateDataPath();

            if (TopPath.Length < 3)
            {
                TopPath = MForm.GetMainDataDirectoryFixed() ;
            }
            if (!System.IO.Directory.Exists(TopPath))
            {
                TopPath = MForm.GetMainDataDirectoryFixed();
                MForm.GlobalProps.SetAlternateDataPath("");
            }
            string UseName;
            UseName = StationName.Replace(" ", "_");

            string FullName;
            FullName = TopPath + "CompressedStationData\\CurrentData_" + UseName + ".rad";
            return FullName;
        }

        /// <summary>
        /// Loads the ring from the compressed file, falling back to the old text file when it is
        /// missing. It decrypts into memory, inflates, splits on "\r", expands "^", "~" and
        /// "+delta" times, and feeds each good record to AddCPMRecFromFileAtStart. Returns false on
        /// a decrypt or inflate failure and true for empty content.
        /// </summary>
        internal bool ReadCurrentDataFile()
        {
            string CurrentName;
            CurrentName = GetCurrentDataFileName();

            if (!System.IO.File.Exists(CurrentName))
            {
                return ReadCurrentDataFileOld();
            }


            byte[] Buffer;
            // 2 << 15 is 65536. The buffer grows by another 65536 each time it fills, so 100,000
            // bytes of text end up in a 131072-byte buffer.
            Buffer = new byte[2 << 15];
            int LoopReadLen = 0;
            byte[] TempArray;
            try
            {
                using (MemoryStream OutStream = new MemoryStream())
                {
                    if (!CompressEncrypt.ReadFileFromEncryptedToMemStream(CurrentName, OutStream, "Copyright Torradex"))
                    {
                        return false;
                    }
                    OutStream.Seek(0, SeekOrigin.Begin);

                    TempArray = new byte[2 << 15];
                    LoopReadLen = 0;
                    using (DeflateStream CompStream = new DeflateStream(OutStream, CompressionMode.Decompress, true))
                    {
                        int ReadLen = CompStream.Read(TempArray, 0, TempArray.Length);
                        while (ReadLen > 0)
                        {
                            for (int I = 0; I < ReadLen; I++)
                            {
                                Buffer[LoopReadLen] = TempArray[I];
                                LoopReadLen++;
                                if (LoopReadLen >= Buffer.Length)
                                {
                                    Array.Resize<byte>(ref Buffer, Buffer.Length + (2 << 15));  //makes large files open up
                                }
                            }
                            ReadLen = CompStream.Read(TempArray, 0, TempArray.Length);
                        }
                        CompStream.Close();
                        OutStream.Close();
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            string S;
            // LoopReadLen, not the buffer length, is the count of inflated bytes.
            S = UTF8Strings.BytesToString(Buffer, LoopReadLen);
            if (S == "")
            {
                return true;
            }

            char[] RetToks = new char[1];
            RetToks[0] = '\r';

            char[] TabToks = new char[1];
            TabToks[0] = '\t';

            string[] Lines;
            Lines = S.Split(RetToks);

            if (Lines.Length < 1)
            {
                return true;
            }

            int VLen = 8;
            string[] E;
            string[] St;
            E = new string[VLen];
            St = new string[VLen];
            UInt64 LastTime=0;

            for (int I=0; I<Lines.Length; I++)
            {
                string UseV;
                UseV = Lines[I];
                if (UseV.Length < 2)
                {
                    continue;
                }

                // Undoes the saver's shortening, giving back the seven tabs between CPM and time.
                UseV = UseV.Replace("^", LatLongPattern);

                string[] Vs;
                Vs = UseV.Split(TabToks);
                if (Vs.Length >= VLen)
                {
                    for (int J = 0; J < VLen; J++)
                    {
                        // Column 1, the station name, is tracked for "~" but never parsed.
                        if (Vs[J] == "~")
                        {
                            E[J] = St[J];
                        }
                        else
                        {
                            E[J] = Vs[J];
                        }
                        St[J] = E[J];
                    }

                    GeigerCPMRec Rec;
                    Rec = new GeigerCPMRec();

                    string Stmp;

                    Stmp = E[0];
                    Stmp = Stmp.Replace(",", "");
                    try
                    {
                        Rec.CPM = Int32.Parse(Stmp);
                    }
                    catch
                    {
                        continue;
                    }

                    Stmp = E[2];
                    Stmp = Stmp.Replace(",", "");
                    try
                    {
                        Rec.HourOffset = Int32.Parse(Stmp);
                    }
                    catch
                    {
                        Rec.HourOffset = 0;
                    }

                    Stmp = E[3];
                    Stmp = Stmp.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, "");
                    try
                    {
                        Rec.Latitude = (float)Double.Parse(Stmp);
                    }
                    catch
                    {
                        continue;
                    }

                    Stmp = E[4];
                    Stmp = Stmp.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, "");
                    try
                    {
                        Rec.Longitude = (float)Double.Parse(Stmp);
                    }
                    catch
                    {
                        continue;
                    }

                    Stmp = E[5];
                    Stmp = Stmp.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, "");
                    try
                    {
                        Rec.Altitude = (float)Double.Parse(Stmp);
                    }
                    catch
                    {
                        continue;
                    }

                    Stmp = E[6];
                    Stmp = Stmp.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, "");
                    try
                    {
                        Rec.Equalization = (float)Double.Parse(Stmp);
                    }
                    catch
                    {
                        continue;
                    }
                    try
                    {
                        string SLongTime;
                        UInt64 LongTime;
                        SLongTime = E[7];
                        if (LastTime == 0)
                        {
                            LongTime = (UInt64)Int64.Parse(SLongTime);
                        }
                        else if (SLongTime.StartsWith("+"))
                        {
                            string SLongTimeStripped;
                            SLongTimeStripped = SLongTime.Replace("+", "");
                            LongTime = (UInt64)Int64.Parse(SLongTimeStripped);
                            LongTime += LastTime;
                        }
                        else
                        {
                            LongTime = (UInt64)Int64.Parse(SLongTime);
                        }
                        LastTime = LongTime;
                        LongTime <<= 16;
                        Rec.TimeIndex = LongTime;
                    }
                    catch
                    {
                        continue;
                    }
                    AddCPMRecFromFileAtStart(Rec);
                }
            }
            return true;
        }

        private byte[] StringForCopyright(string Phrase, int BlockByteSize)
        {
            Phrase = Phrase + " 2015";
            byte[] Buf;
            Buf = new byte[BlockByteSize];
            while (true)
            {
                if (Phrase.Length >= BlockByteSize)
                {
                    break;
                }
                Phrase = Phrase + Phrase;
            }
            for (int I = 0; I < BlockByteSize; I++)
            {
                Buf[I] = (byte)Phrase[I];
            }
            return Buf;
        }

        /// <summary>
        /// Drops a disposed reference first, then creates the window if needed, refills its rows
        /// and raises it restored.
        /// </summary>
        internal void ShowCurrentSpreadsheet()
        {
            if (SSheetForm != null)
            {
                if (SSheetForm.IsDisposed == true)
                {
                    SSheetForm = null;
                }
            }
            if (SSheetForm == null)
            {
                SSheetForm = new StationSSheetForm(MForm, this);
            }
            SSheetForm.FillRows();
            SSheetForm.Show();
            if (SSheetForm.WindowState == FormWindowState.Minimized)
            {
                SSheetForm.WindowState = FormWindowState.Normal;
            }
            SSheetForm.BringToFront();
        }

        internal int GetHourlyHistoryLastCount()
        { return HourlyHistData.GetLastHourlyDataArray(); }

        /// <summary>
        /// Shows a wait form while the daily history object takes in the line, then opens the daily
        /// spreadsheet.
        /// </summary>
        internal void UpdateDailyFileLine(string DailyLine)
        {
            if (!Allowed) { return; }
            MForm.ShowDailyFileWaitForm("Updating data...");
            DailyHistData.AddFromDailyDateLine(DailyLine);
            MForm.FreeDailyFileWaitForm();
            GetAndShowDailySpreadsheetForm();
        }

        /// <summary>
        /// Reuses the daily spreadsheet window, or recreates it when missing or disposed, then
        /// refills its rows and raises it.
        /// </summary>
        internal void GetAndShowDailySpreadsheetForm()
        {
            if (!Allowed) { return; }
            if (MForm.GetShuttingDown()) { return; }
            if (DailyStationSSForm == null)
            {
                DailyStationSSForm = new ArchiveStationSSheetForm(MForm, this);
            }
            if (DailyStationSSForm.IsDisposed == true)
            {
                DailyStationSSForm = new ArchiveStationSSheetForm(MForm,this);
            }
            DailyStationSSForm.FillRows();
            DailyStationSSForm.Show();
            if (DailyStationSSForm.WindowState == FormWindowState.Minimized)
            {
                DailyStationSSForm.WindowState = FormWindowState.Normal;
            }
            DailyStationSSForm.BringToFront();
        }

        /// <summary>
        /// Forwarded only when a live graph window exists.
        /// </summary>
        internal void SetCenterMapButtonsToCleared()
        {
            if (GraphForm == null) { return; }
            if (GraphForm.IsDisposed == true) { return; }
            GraphForm.SetCenterMapButtonsToCleared();
        }
 
    }
}
