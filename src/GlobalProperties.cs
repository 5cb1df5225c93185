using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace TelvoTor
{
    /// <summary>
    /// The program's settings. They are kept in the plain text file
    /// ProgramDataOnly\GlobalProperties.txt in the data directory, one "Name: value" line each.
    /// The file is read once in the constructor and written again on every Set that changes a
    /// value, so a setting survives a restart. A missing line gives the default shown in its Get.
    /// </summary>
    internal class GlobalProperties
    {
        private MainForm MForm;

        /// <summary>
        /// Full path of the settings file, or "" when there is no data directory (values are then
        /// kept in memory only).
        /// </summary>
        private string FileName = "";

        /// <summary>
        /// Setting name to stored text. Names are matched without regard to case, and lines this
        /// class does not know are kept and written back.
        /// </summary>
        private SortedDictionary<string, string> Settings =
            new SortedDictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        private GlobalProperties() { }

        /// <summary>
        /// MainForm builds this right after SetupMainDataDirectory, so the data directory is
        /// known here. ProgramDataOnly is created on the first write if it is still missing.
        /// </summary>
        internal GlobalProperties(MainForm UseForm)
        {
            MForm = UseForm;

            string DataDirectory = MForm.GetMainDataDirectoryFixed();
            if (!String.IsNullOrEmpty(DataDirectory))
            {
                // The directory ends with a separator, like every other data path in the program.
                // The backslashes are turned into the system's separator so the file also lands
                // in ProgramDataOnly on systems that use '/'.
                FileName = (DataDirectory + "ProgramDataOnly\\GlobalProperties.txt")
                    .Replace('\\', Path.DirectorySeparatorChar);
            }

            ReadFromTextFile();
        }

        #region Station identity

        internal string GetStationName() { return GetString("StationName", ""); }
        internal void SetStationName(string Value) { SetString("StationName", Value); }

        internal string GetPersonMonitoring() { return GetString("PersonMonitoring", ""); }
        internal void SetPersonMonitoring(string Value) { SetString("PersonMonitoring", Value); }

        internal string GetEMail() { return GetString("EMail", ""); }
        internal void SetEMail(string Value) { SetString("EMail", Value); }

        internal string GetPhone() { return GetString("Phone", ""); }
        internal void SetPhone(string Value) { SetString("Phone", Value); }

        internal string GetCity() { return GetString("City", ""); }
        internal void SetCity(string Value) { SetString("City", Value); }

        internal string GetStateProvince() { return GetString("StateProvince", ""); }
        internal void SetStateProvince(string Value) { SetString("StateProvince", Value); }

        internal string GetCountry() { return GetString("Country", ""); }
        internal void SetCountry(string Value) { SetString("Country", Value); }

        internal string GetOtherCriteria() { return GetString("OtherCriteria", ""); }
        internal void SetOtherCriteria(string Value) { SetString("OtherCriteria", Value); }

        internal string GetRNEnvironment() { return GetString("RNEnvironment", ""); }
        internal void SetRNEnvironment(string Value) { SetString("RNEnvironment", Value); }

        internal string GetTextPhonePr() { return GetString("TextPhonePr", ""); }
        internal void SetTextPhonePr(string Value) { SetString("TextPhonePr", Value); }

        /// <summary>
        /// The registration the user typed. It starts empty; RegisterRN checks it together with
        /// RegistrationKey.
        /// </summary>
        internal string GetRegistration() { return GetString("Registration", ""); }
        internal void SetRegistration(string Value) { SetString("Registration", Value); }

        /// <summary>
        /// The copy-protect key written by RegisterRN.SetNewCopyProtectKey. It starts empty.
        /// </summary>
        internal string GetRegistrationKey() { return GetString("RegistrationKey", ""); }
        internal void SetRegistrationKey(string Value) { SetString("RegistrationKey", Value); }

        /// <summary>
        /// The name this installation sends to the server with each message. It is made once,
        /// from the computer name plus a random part, and then kept. It plays no part in the
        /// copy-protect check.
        /// </summary>
        internal string GetUniqueMachineName()
        {
            lock (Settings)
            {
                string Name = GetString("UniqueMachineName", "");
                if (Name.Length < 2)
                {
                    Name = MakeUniqueMachineName();
                    SetString("UniqueMachineName", Name);
                }
                return Name;
            }
        }

        internal bool GetHasJoinedCysaNia() { return GetBool("HasJoinedCysaNia", false); }
        internal void SetHasJoinedCysaNia(bool Value) { SetBool("HasJoinedCysaNia", Value); }

        internal bool GetShowIdentifyFormAtStartup() { return GetBool("ShowIdentifyFormAtStartup", true); }
        internal void SetShowIdentifyFormAtStartup(bool Value) { SetBool("ShowIdentifyFormAtStartup", Value); }

        #endregion

        #region Detector and location

        /// <summary>
        /// Empty means no model chosen yet; the counter form then runs the simulation.
        /// </summary>
        internal string GetGeigerModel() { return GetString("GeigerModel", ""); }
        internal void SetGeigerModel2(string Value) { SetString("GeigerModel", Value); }

        internal string GetGeigerPort() { return GetString("GeigerPort", ""); }
        internal void SetGeigerPort(string Value) { SetString("GeigerPort", Value); }

        /// <summary>
        /// 0 means the baseline was never set (the alert code then uses the CPM level only).
        /// </summary>
        internal int GetFixedUserBaseline() { return GetInt("UserBaseline", 0); }
        internal void SetUserBaseline(int Value) { SetInt("UserBaseline", Value); }

        internal double GetLatitudeFixed() { return GetDouble("Latitude", 0.0); }
        internal void SetLatitude(double Value) { SetDouble("Latitude", Value); }

        internal double GetLongitudeFixed() { return GetDouble("Longitude", 0.0); }
        internal void SetLongitude(double Value) { SetDouble("Longitude", Value); }

        /// <summary>
        /// In meters.
        /// </summary>
        internal double GetAltitudeFixed() { return GetDouble("Altitude", 0.0); }
        internal void SetAltitude(double Value) { SetDouble("Altitude", Value); }

        internal bool GetDistanceIsMetric() { return GetBool("DistanceIsMetric", false); }
        internal void SetDistanceIsMetric(bool Value) { SetBool("DistanceIsMetric", Value); }

        internal bool GetLatLongIsDecimal() { return GetBool("LatLongIsDecimal", false); }
        internal void SetLatLongIsDecimal(bool Value) { SetBool("LatLongIsDecimal", Value); }

        /// <summary>
        /// Minutes without a pulse from real hardware before the detector-failure notice. A
        /// value of 0 or less would show it on every check, so the default is 5.
        /// </summary>
        internal int GetDetectFailMinutes() { return GetInt("DetectFailMinutes", 5); }
        internal void SetDetectFailMinutes(int Value) { SetInt("DetectFailMinutes", Value); }

        internal bool GetUseLowResGPS() { return GetBool("UseLowResGPS", false); }
        internal void SetUseLowResGPS(bool Value) { SetBool("UseLowResGPS", Value); }

        internal string GetAlternateDataPath() { return GetString("AlternateDataPath", ""); }
        internal void SetAlternateDataPath(string Value) { SetString("AlternateDataPath", Value); }

        internal bool GetAskedAboutGG4Import() { return GetBool("AskedAboutGG4Import", false); }
        internal void SetAskedAboutGG4ImportTrue() { SetBool("AskedAboutGG4Import", true); }

        #endregion

        #region Local alerts and sounds

        internal int GetAlertLevel() { return GetInt("AlertLevel", 100); }
        internal void SetAlertLevel(int Value) { SetInt("AlertLevel", Value); }

        internal double GetAlertMultipleLevel() { return GetDouble("AlertMultipleLevel", 2.5); }
        internal void SetAlertMultipleLevel(double Value) { SetDouble("AlertMultipleLevel", Value); }

        internal int GetConsecutiveAlertHowMany() { return GetInt("ConsecutiveAlertHowMany", 3); }
        internal void SetConsecutiveAlertHowMany(int Value) { SetInt("ConsecutiveAlertHowMany", Value); }

        internal bool GetEnableAlertPopup() { return GetBool("EnableAlertPopup", true); }
        internal void SetEnableAlertPopup(bool Value) { SetBool("EnableAlertPopup", Value); }

        internal bool GetExecuteAlertIsEnabled() { return GetBool("ExecuteAlertIsEnabled", false); }
        internal void SetExecuteAlertIsEnabled(bool Value) { SetBool("ExecuteAlertIsEnabled", Value); }

        /// <summary>
        /// Same level as the default alert level.
        /// </summary>
        internal int GetExecuteAlertCPM() { return GetInt("ExecuteAlertCPM", 100); }
        internal void SetExecuteAlertCPM(int Value) { SetInt("ExecuteAlertCPM", Value); }

        internal string GetExecuteAlertFile() { return GetString("ExecuteAlertFile", ""); }
        internal void SetExecuteAlertFile(string Value) { SetString("ExecuteAlertFile", Value); }

        internal bool GetPlayBeepSounds() { return GetBool("PlayBeepSounds", true); }
        internal void SetPlayBeepSounds(bool Value) { SetBool("PlayBeepSounds", Value); }

        internal bool GetUseClickNotBeep() { return GetBool("UseClickNotBeep", false); }
        internal void SetUseClickNotBeep(bool Value) { SetBool("UseClickNotBeep", Value); }

        internal bool GetDontPlayAnySounds() { return GetBool("DontPlayAnySounds", false); }
        internal void SetDontPlayAnySounds(bool Value) { SetBool("DontPlayAnySounds", Value); }

        #endregion

        #region Remote stations, map and chat

        internal int GetRemoteAlertLevel() { return GetInt("RemoteAlertLevel", 100); }
        internal void SetRemoteAlertLevel(int Value) { SetInt("RemoteAlertLevel", Value); }

        internal double GetRemoteAlertMultLevel() { return GetDouble("RemoteAlertMultLevel", 2.5); }
        internal void SetRemoteAlertMultLevel(double Value) { SetDouble("RemoteAlertMultLevel", Value); }

        /// <summary>
        /// Remote alerts need 2 consecutive minutes by default (ConfigMapViewForm guide text).
        /// </summary>
        internal int GetRemoteConsecutiveAlertHowMany() { return GetInt("RemoteConsecutiveAlertHowMany", 2); }
        internal void SetRemoteConsecutiveAlertHowMany(int Value) { SetInt("RemoteConsecutiveAlertHowMany", Value); }

        internal bool GetPlayRemoteAlertSound() { return GetBool("PlayRemoteAlertSound", true); }
        internal void SetPlayRemoteAlertSound(bool Value) { SetBool("PlayRemoteAlertSound", Value); }

        internal bool GetEnableRemoteAlertPopup() { return GetBool("EnableRemoteAlertPopup", true); }
        internal void SetEnableRemoteAlertPopup(bool Value) { SetBool("EnableRemoteAlertPopup", Value); }

        internal int GetCPMAveragePeriod() { return GetInt("CPMAveragePeriod", 3); }
        internal void SetCPMAveragePeriod(int Value) { SetInt("CPMAveragePeriod", Value); }

        internal int GetMaxHoursOnGraph() { return GetInt("MaxHoursOnGraph", 72); }
        internal void SetMaxHoursOnGraph(int Value) { SetInt("MaxHoursOnGraph", Value); }

        internal int GetTrendingGraphsShown() { return GetInt("TrendingGraphsShown", 3); }
        internal void SetTrendingGraphsShown(int Value) { SetInt("TrendingGraphsShown", Value); }

        internal bool GetShowSimulatedStations() { return GetBool("ShowSimulatedStations", false); }
        internal void SetShowSimulatedStations(bool Value) { SetBool("ShowSimulatedStations", Value); }

        internal bool GetShowStationNames() { return GetBool("ShowStationNames", true); }
        internal void SetShowStationNames(bool Value) { SetBool("ShowStationNames", Value); }

        /// <summary>
        /// On by default: the network edition opens the main map by itself after registering
        /// (StartRegistered), and this only matters at that level.
        /// </summary>
        internal bool GetShowMainMapAutomatically() { return GetBool("ShowMainMapAutomatically", true); }
        internal void SetShowMainMapAutomatically(bool Value) { SetBool("ShowMainMapAutomatically", Value); }

        internal bool GetShowBadServerConnection() { return GetBool("ShowBadServerConnection", true); }
        internal void SetShowBadServerConnection(bool Value) { SetBool("ShowBadServerConnection", Value); }

        internal bool GetCheckMessagesPage() { return GetBool("CheckMessagesPage", true); }
        internal void SetCheckMessagesPage(bool Value) { SetBool("CheckMessagesPage", Value); }

        /// <summary>
        /// On by default: the callers ask "Chat was disabled. Enable it now?" only after the user
        /// turned it off.
        /// </summary>
        internal bool GetEnableAllChat() { return GetBool("EnableAllChat", true); }
        internal void SetEnableAllChat(bool Value) { SetBool("EnableAllChat", Value); }

        internal bool GetChatSoundIsEnabled() { return GetBool("ChatSoundIsEnabled", true); }
        internal void SetChatSoundIsEnabled(bool Value) { SetBool("ChatSoundIsEnabled", Value); }

        internal bool GetChatPopupIsEnabled() { return GetBool("ChatPopupIsEnabled", true); }
        internal void SetChatPopupIsEnabled(bool Value) { SetBool("ChatPopupIsEnabled", Value); }

        internal bool GetPrivateChatSoundIsEnabled() { return GetBool("PrivateChatSoundIsEnabled", true); }
        internal void SetPrivateChatSoundIsEnabled(bool Value) { SetBool("PrivateChatSoundIsEnabled", Value); }

        internal bool GetShowLatLongLines() { return GetBool("ShowLatLongLines", false); }
        internal void SetShowLatLongLines(bool Value) { SetBool("ShowLatLongLines", Value); }

        internal bool GetShowGPSTrail() { return GetBool("ShowGPSTrail", false); }
        internal void SetShowGPSTrail(bool Value) { SetBool("ShowGPSTrail", Value); }

        internal bool GetSawMapMeasureGuide() { return GetBool("SawMapMeasureGuide", false); }
        internal void SetSawMapMeasureGuide(bool Value) { SetBool("SawMapMeasureGuide", Value); }

        #endregion

        #region Main graph

        internal bool GetGraphShow1Minute() { return GetBool("GraphShow1Minute", true); }
        internal void SetGraphShow1Minute(bool Value) { SetBool("GraphShow1Minute", Value); }

        internal bool GetGraphShow10Minute() { return GetBool("GraphShow10Minute", true); }
        internal void SetGraphShow10Minute(bool Value) { SetBool("GraphShow10Minute", Value); }

        internal bool GetGraphShow1Hour() { return GetBool("GraphShow1Hour", true); }
        internal void SetGraphShow1Hour(bool Value) { SetBool("GraphShow1Hour", Value); }

        /// <summary>
        /// Off by default: the alert options guide says showing it limits the height of the
        /// normal graph lines.
        /// </summary>
        internal bool GetGraphShowAlertLevel() { return GetBool("GraphShowAlertLevel", false); }
        internal void SetGraphShowAlertLevel(bool Value) { SetBool("GraphShowAlertLevel", Value); }

        internal bool GetGraphUseWhiteBackground() { return GetBool("GraphUseWhiteBackground", false); }
        internal void SetGraphUseWhiteBackground(bool Value) { SetBool("GraphUseWhiteBackground", Value); }

        internal int GetMainGraphZDepth() { return GetInt("MainGraphZDepth", 5); }
        internal void SetMainGraphZDepth(int Value) { SetInt("MainGraphZDepth", Value); }

        internal bool GetShowActiveGraph() { return GetBool("ShowActiveGraph", true); }
        internal void SetShowActiveGraph(bool Value) { SetBool("ShowActiveGraph", Value); }

        internal int GetLocalHistoryMaxDaysOnGraph() { return GetInt("LocalHistoryMaxDaysOnGraph", 365); }
        internal void SetLocalHistoryMaxDaysOnGraph(int Value) { SetInt("LocalHistoryMaxDaysOnGraph", Value); }

        #endregion

        #region PRM and Wi-Gi data logs

        internal string GetPRMPersonLogging() { return GetString("PRMPersonLogging", ""); }
        internal void SetPRMPersonLogging(string Value) { SetString("PRMPersonLogging", Value); }

        internal string GetPRMLocation() { return GetString("PRMLocation", ""); }
        internal void SetPRMLocation(string Value) { SetString("PRMLocation", Value); }

        internal string GetPRMAltitude() { return GetString("PRMAltitude", ""); }
        internal void SetPRMAltitude(string Value) { SetString("PRMAltitude", Value); }

        internal string GetPRMOtherCriteria() { return GetString("PRMOtherCriteria", ""); }
        internal void SetPRMOtherCriteria(string Value) { SetString("PRMOtherCriteria", Value); }

        internal bool GetPRMGraphShow1Minute() { return GetBool("PRMGraphShow1Minute", true); }
        internal void SetPRMGraphShow1Minute(bool Value) { SetBool("PRMGraphShow1Minute", Value); }

        internal bool GetPRMGraphShow10Minute() { return GetBool("PRMGraphShow10Minute", true); }
        internal void SetPRMGraphShow10Minute(bool Value) { SetBool("PRMGraphShow10Minute", Value); }

        internal bool GetPRMGraphShow1Hour() { return GetBool("PRMGraphShow1Hour", true); }
        internal void SetPRMGraphShow1Hour(bool Value) { SetBool("PRMGraphShow1Hour", Value); }

        internal int GetPRMGraphZDepth() { return GetInt("PRMGraphZDepth", 5); }
        internal void SetPRMGraphZDepth(int Value) { SetInt("PRMGraphZDepth", Value); }

        internal string GetWiGiPersonLogging() { return GetString("WiGiPersonLogging", ""); }
        internal void SetWiGiPersonLogging(string Value) { SetString("WiGiPersonLogging", Value); }

        internal string GetWiGiLocation() { return GetString("WiGiLocation", ""); }
        internal void SetWiGiLocation(string Value) { SetString("WiGiLocation", Value); }

        internal string GetWiGiAltitude() { return GetString("WiGiAltitude", ""); }
        internal void SetWiGiAltitude(string Value) { SetString("WiGiAltitude", Value); }

        internal string GetWiGiOtherCriteria() { return GetString("WiGiOtherCriteria", ""); }
        internal void SetWiGiOtherCriteria(string Value) { SetString("WiGiOtherCriteria", Value); }

        internal bool GetWiGiGraphShow1Minute() { return GetBool("WiGiGraphShow1Minute", true); }
        internal void SetWiGiGraphShow1Minute(bool Value) { SetBool("WiGiGraphShow1Minute", Value); }

        internal bool GetWiGiGraphShow10Minute() { return GetBool("WiGiGraphShow10Minute", true); }
        internal void SetWiGiGraphShow10Minute(bool Value) { SetBool("WiGiGraphShow10Minute", Value); }

        internal bool GetWiGiGraphShow1Hour() { return GetBool("WiGiGraphShow1Hour", true); }
        internal void SetWiGiGraphShow1Hour(bool Value) { SetBool("WiGiGraphShow1Hour", Value); }

        internal int GetWiGiGraphZDepth() { return GetInt("WiGiGraphZDepth", 5); }
        internal void SetWiGiGraphZDepth(int Value) { SetInt("WiGiGraphZDepth", Value); }

        #endregion

        #region E-mail and FTP

        internal string GetEMailSMTPServer() { return GetString("EMailSMTPServer", ""); }
        internal void SetEMailSMTPServer(string Value) { SetString("EMailSMTPServer", Value); }

        internal string GetEMailUserID() { return GetString("EMailUserID", ""); }
        internal void SetEMailUserID(string Value) { SetString("EMailUserID", Value); }

        internal string GetEMailPassword() { return GetString("EMailPassword", ""); }
        internal void SetEMailPassword(string Value) { SetString("EMailPassword", Value); }

        internal string GetEMailFromAddress() { return GetString("EMailFromAddress", ""); }
        internal void SetEMailFromAddress(string Value) { SetString("EMailFromAddress", Value); }

        internal string GetEMailDomain() { return GetString("EMailDomain", ""); }
        internal void SetEMailDomain(string Value) { SetString("EMailDomain", Value); }

        internal string GetEMailPort() { return GetString("EMailPort", "587"); }
        internal void SetEMailPort(string Value) { SetString("EMailPort", Value); }

        /// <summary>
        /// Minutes between alert e-mails; the callers never go below 5.
        /// </summary>
        internal int GetEMailCycleDelay() { return GetInt("EMailCycleDelay", 5); }
        internal void SetEMailCycleDelay(int Value) { SetInt("EMailCycleDelay", Value); }

        internal bool GetEMailEnableSending() { return GetBool("EMailEnableSending", false); }
        internal void SetEMailEnableSending(bool Value) { SetBool("EMailEnableSending", Value); }

        internal string GetFTPServer() { return GetString("FTPServer", ""); }
        internal void SetFTPServer(string Value) { SetString("FTPServer", Value); }

        internal string GetFTPLoginName() { return GetString("FTPLoginName", ""); }
        internal void SetFTPLoginName(string Value) { SetString("FTPLoginName", Value); }

        internal string GetFTPPassword() { return GetString("FTPPassword", ""); }
        internal void SetFTPPassword(string Value) { SetString("FTPPassword", Value); }

        internal bool GetFTPEnableSending() { return GetBool("FTPEnableSending", false); }
        internal void SetFTPEnableSending(bool Value) { SetBool("FTPEnableSending", Value); }

        #endregion

        #region Network

        internal bool GetUsePort80() { return GetBool("UsePort80", false); }
        internal void SetUsePort80(bool Value) { SetBool("UsePort80", Value); }

        internal bool GetUseHTTPPost() { return GetBool("UseHTTPPost", false); }
        internal void SetUseHTTPPost(bool Value) { SetBool("UseHTTPPost", Value); }

        /// <summary>
        /// When on, every server message goes to 127.0.0.1 (MainForm.GetCurrentServerIP). Other
        /// Options sets it, and so does the line "UseLocalLoopBack: Yes" in the settings file.
        /// </summary>
        internal bool GetUseLocalLoopBack() { return GetBool("UseLocalLoopBack", false); }
        internal void SetUseLocalLoopBack(bool Value) { SetBool("UseLocalLoopBack", Value); }

        internal string GetServerIPOverride1() { return GetString("ServerIPOverride1", ""); }
        internal void SetServerIPOverride1(string Value) { SetString("ServerIPOverride1", Value); }

        internal void SetServerIPOverride2(string Value) { SetString("ServerIPOverride2", Value); }

        internal void SetBadConnectionUseTime(int Value) { SetInt("BadConnectionUseTime", Value); }

        #endregion

        #region Program window and guides

        internal bool GetShowTwoMinuteGuide() { return GetBool("ShowTwoMinuteGuide", true); }
        internal void SetShowTwoMinuteGuide(bool Value) { SetBool("ShowTwoMinuteGuide", Value); }

        internal bool GetShowSequenceTips() { return GetBool("ShowSequenceTips", true); }
        internal void SetShowSequenceTips(bool Value) { SetBool("ShowSequenceTips", Value); }

        internal int GetTipSequenceNumber() { return GetInt("TipSequenceNumber", 0); }
        internal void SetTipSequenceNumber(int Value) { SetInt("TipSequenceNumber", Value); }

        internal bool GetShowNotifyIcon() { return GetBool("ShowNotifyIcon", true); }
        internal void SetShowNotifyIcon(bool Value) { SetBool("ShowNotifyIcon", Value); }

        internal bool GetWarnOnProgramClose() { return GetBool("WarnOnProgramClose", true); }
        internal void SetWarnOnProgramClose(bool Value) { SetBool("WarnOnProgramClose", Value); }

        /// <summary>
        /// Empty until the first version check, which stores the program's own version date.
        /// </summary>
        internal string GetVersionDateWasCheckedOn() { return GetString("VersionDateWasCheckedOn", ""); }
        internal void SetVersionDateWasCheckedOn(string Value) { SetString("VersionDateWasCheckedOn", Value); }

        #endregion

        #region Typed access to the stored text

        private string GetString(string Name, string Default)
        {
            lock (Settings)
            {
                string Value;
                if (Settings.TryGetValue(Name, out Value))
                {
                    return Value;
                }
                return Default;
            }
        }

        /// <summary>
        /// A null is stored as "". The file is rewritten only when the value really changes.
        /// </summary>
        private void SetString(string Name, string Value)
        {
            if (Value == null)
            {
                Value = "";
            }
            lock (Settings)
            {
                string OldValue;
                if (Settings.TryGetValue(Name, out OldValue) && OldValue == Value)
                {
                    return;
                }
                Settings[Name] = Value;
                WriteToTextFile();
            }
        }

        /// <summary>
        /// Yes/No as written by Utility.BooleToString; True/False and 1/0 are read too. Anything
        /// else gives the default.
        /// </summary>
        private bool GetBool(string Name, bool Default)
        {
            string Value = GetString(Name, "").Trim().ToLowerInvariant();
            if (Value == "yes" || Value == "true" || Value == "1")
            {
                return true;
            }
            if (Value == "no" || Value == "false" || Value == "0")
            {
                return false;
            }
            return Default;
        }

        private void SetBool(string Name, bool Value)
        {
            SetString(Name, Utility.BooleToString(Value));
        }

        private int GetInt(string Name, int Default)
        {
            int Value;
            if (Int32.TryParse(GetString(Name, "").Trim(), NumberStyles.Integer,
                CultureInfo.InvariantCulture, out Value))
            {
                return Value;
            }
            return Default;
        }

        private void SetInt(string Name, int Value)
        {
            SetString(Name, Value.ToString(CultureInfo.InvariantCulture));
        }

        private double GetDouble(string Name, double Default)
        {
            double Value;
            if (Double.TryParse(GetString(Name, "").Trim(), NumberStyles.Float,
                CultureInfo.InvariantCulture, out Value))
            {
                return Value;
            }
            return Default;
        }

        /// <summary>
        /// Written with the invariant culture ("2.5", never "2,5"), so the file reads back the
        /// same under any locale.
        /// </summary>
        private void SetDouble(string Name, double Value)
        {
            SetString(Name, Value.ToString("R", CultureInfo.InvariantCulture));
        }

        #endregion

        #region Settings file

        /// <summary>
        /// Reads every "Name: value" line. Lines without a colon and lines starting with '#' are
        /// skipped. A missing file leaves all settings at their defaults.
        /// </summary>
        private void ReadFromTextFile()
        {
            if (FileName == "")
            {
                return;
            }
            if (!File.Exists(FileName))
            {
                return;
            }

            try
            {
                lock (Settings)
                {
                    using (StreamReader reader = new StreamReader(FileName, Encoding.UTF8, true))
                    {
                        string TextLine;
                        while ((TextLine = reader.ReadLine()) != null)
                        {
                            if (TextLine.TrimStart().StartsWith("#")) continue;
                            int Colon = TextLine.IndexOf(':');
                            if (Colon < 1) continue;
                            string Name = TextLine.Substring(0, Colon).Trim();
                            if (Name == "") continue;
                            string Value = TextLine.Substring(Colon + 1);
                            // Only the one space written after the colon is removed, so a value's
                            // own leading spaces survive.
                            if (Value.StartsWith(" "))
                            {
                                Value = Value.Substring(1);
                            }
                            Settings[Name] = Unescape(Value);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // An unreadable file leaves the settings read so far; the rest keep their defaults.
            }
        }

        /// <summary>
        /// Writes all settings to the file, replacing what it held. A failure is ignored, so saving
        /// a setting never stops the program; the value is still kept in memory for this run.
        /// </summary>
        private void WriteToTextFile()
        {
            if (FileName == "")
            {
                return;
            }
            try
            {
                string Directory1 = Path.GetDirectoryName(FileName);
                if (!String.IsNullOrEmpty(Directory1) && !Directory.Exists(Directory1))
                {
                    Directory.CreateDirectory(Directory1);
                }

                using (StreamWriter writer = new StreamWriter(FileName, false, new UTF8Encoding(false)))
                {
                    foreach (KeyValuePair<string, string> Pair in Settings)
                    {
                        writer.WriteLine(Pair.Key + ": " + Escape(Pair.Value));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Backslash, CR, LF and tab are written as \\, \r, \n and \t, so any value fits on one
        /// line and reads back unchanged.
        /// </summary>
        private static string Escape(string Value)
        {
            StringBuilder S = new StringBuilder(Value.Length + 8);
            foreach (char C in Value)
            {
                switch (C)
                {
                    case '\\': S.Append("\\\\"); break;
                    case '\r': S.Append("\\r"); break;
                    case '\n': S.Append("\\n"); break;
                    case '\t': S.Append("\\t"); break;
                    default: S.Append(C); break;
                }
            }
            return S.ToString();
        }

        /// <summary>
        /// Undoes Escape. A backslash before any other character is kept as it is, so a path
        /// typed by hand with single backslashes (C:\Data\) also reads correctly.
        /// </summary>
        private static string Unescape(string Value)
        {
            if (Value.IndexOf('\\') < 0)
            {
                return Value;
            }
            StringBuilder S = new StringBuilder(Value.Length);
            for (int i = 0; i < Value.Length; i++)
            {
                char C = Value[i];
                if (C == '\\' && i + 1 < Value.Length)
                {
                    char Next = Value[i + 1];
                    if (Next == '\\') { S.Append('\\'); i++; continue; }
                    if (Next == 'r') { S.Append('\r'); i++; continue; }
                    if (Next == 'n') { S.Append('\n'); i++; continue; }
                    if (Next == 't') { S.Append('\t'); i++; continue; }
                }
                S.Append(C);
            }
            return S.ToString();
        }

        /// <summary>
        /// Letters and digits of the computer name (at most 40), an underscore and 8 random hex
        /// digits, e.g. "OFFICEPC_3f9a01c2". No ';' or tab, which the messages use as separators.
        /// </summary>
        private static string MakeUniqueMachineName()
        {
            string Machine = "";
            try
            {
                Machine = Environment.MachineName;
            }
            catch (Exception)
            {
            }
            StringBuilder S = new StringBuilder();
            if (Machine != null)
            {
                foreach (char C in Machine)
                {
                    if (S.Length >= 40) break;
                    if ((C >= '0' && C <= '9') || (C >= 'A' && C <= 'Z') || (C >= 'a' && C <= 'z'))
                    {
                        S.Append(C);
                    }
                }
            }
            if (S.Length == 0)
            {
                S.Append("PC");
            }
            S.Append('_');
            S.Append(Guid.NewGuid().ToString("N").Substring(0, 8));
            return S.ToString();
        }

        #endregion
    }
}
