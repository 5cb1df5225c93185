using System;

namespace TelvoTor
{
    /// <summary>
    /// Pop-up for an alert at a remote network station. MainForm shows it and passes each new
    /// alerting station to UpdateTimesAndCount.
    /// </summary>
    public class RemoteAlertForm : AlertForm
    {
        /// <summary>
        /// Remote alerts passed to this window since it was opened.
        /// </summary>
        private int AlertCount;

        internal RemoteAlertForm(MainForm UseForm)
            : base(UseForm, "Remote Station Alert", "Don't show remote alerts for:")
        {
            ClientSize = new System.Drawing.Size(480, 280);
            AlertCount = 0;
        }

        /// <summary>
        /// Shows the station, its CPM and alert level, when it first and last went over the alert
        /// level, its consecutive minutes over the level, and how many remote alerts this window
        /// has received. Times with a year of 2000 or earlier are shown as "N/A", as in the remote
        /// station report.
        /// </summary>
        internal void UpdateTimesAndCount(CysaNiaStation Station)
        {
            if (Station == null) return;
            AlertCount++;

            string Location = Station.GetCity();
            if (!string.IsNullOrEmpty(Station.GetState())) Location += ", " + Station.GetState();
            if (!string.IsNullOrEmpty(Station.GetCountry())) Location += ", " + Station.GetCountry();

            int MinutesOver = Station.GetMinutesOverAlertLevel();
            string MinutesOverS = (MinutesOver == 0) ? "N/A" : MinutesOver.ToString("N0");

            SetNotice(
                "REMOTE RADIATION ALERT\r\n\r\n" +
                "Station: " + Station.GetStationName() + "\r\n" +
                "Location: " + Location + "\r\n" +
                "Latest CPM: " + Station.GetLatestCPM().ToString("N0") + "\r\n" +
                "Alert level: " + Station.GetLastAlertTestLevel().ToString("N0") + " CPM\r\n" +
                "Alert level first exceeded: " + TimeIndexToString(Station.GetFirstAlertTimeIndex()) + "\r\n" +
                "Alert level last exceeded: " + TimeIndexToString(Station.GetLastAlertTimeIndex()) + "\r\n" +
                "Consecutive minutes over alert: " + MinutesOverS + "\r\n\r\n" +
                "Remote alerts since this window opened: " + AlertCount.ToString("N0"));
        }

        private string TimeIndexToString(UInt64 TimeIndex)
        {
            ECTime AlertTime = new ECTime(TimeIndex);
            if (AlertTime.GetYear() <= 2000) return "N/A";
            return TimeText(AlertTime);
        }

        /// <summary>
        /// Sets MainForm's remote alert pause (RemoteAlertsUseTime).
        /// </summary>
        protected override void Snooze(int Minutes)
        {
            MForm.SetRemoteAlertsUseTime(Minutes);
        }
    }
}
