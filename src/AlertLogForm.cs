using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// The alert history: every local and remote alert minute passed to AddAlert is kept in
    /// memory and appended to MyData\AlertLogs\AlertLog_Y_M_D.txt (one file per local day). A new
    /// form reads back the files of the last LogDaysToRead days, so closing the window loses
    /// nothing.
    /// </summary>
    public partial class AlertLogForm : Form
    {
        private MainForm MForm;

        private string LogDirectory = "";

        private List<AlertLogRec> AlertRecs;

        private bool ShowLocalOnly = true;

        /// <summary>
        /// The name GeigerCounterForm.ShowAndDoAlerts passes for the local counter's alerts.
        /// </summary>
        private const string LocalStationName = "Local Station";

        private const int LogDaysToRead = 31;

        private const int MaxAlertRecs = 20000;

        private AlertLogForm()
        {
            InitializeComponent();
            AlertRecs = new List<AlertLogRec>();
        }

        internal AlertLogForm(MainForm UseForm)
        {
            InitializeComponent();
            MForm = UseForm;
            LogDirectory = UseForm.GetMainDataDirectoryFixed() + "MyData\\AlertLogs\\";
            AlertRecs = new List<AlertLogRec>();
            ReadFromFiles();
        }

        /// <summary>
        /// Logs one alert minute with the current time, appends it to today's file and refreshes
        /// the list if the window is showing.
        /// </summary>
        internal void AddAlert(string StationName, int CPM, int AlertLevel)
        {
            ECTime NowTime = new ECTime();
            NowTime.SetToNow();

            AlertLogRec Rec = new AlertLogRec();
            Rec.StationName = CleanField(StationName);
            Rec.TimeIndex = NowTime.GetIndex();
            Rec.CPM = CPM;
            Rec.AlertLevel = AlertLevel;

            AlertRecs.Add(Rec);
            if (AlertRecs.Count > MaxAlertRecs)
                AlertRecs.RemoveRange(0, AlertRecs.Count - MaxAlertRecs);

            try
            {
                using (StreamWriter objFile = new StreamWriter(GetFileName(NowTime), true))
                {
                    objFile.WriteLine(Rec.TimeIndex.ToString() + "\t" + Rec.StationName + "\t" +
                        Rec.CPM.ToString() + "\t" + Rec.AlertLevel.ToString());
                }
            }
            catch (Exception)
            {
                // A log that cannot be written must not stop the alert itself; the entry is still
                // shown until the program closes.
            }

            if (Visible)
                FillGrid();
        }

        /// <summary>
        /// ShowLocal true lists the local counter's alerts only ("Local Station"); false lists
        /// every station's alerts, local and remote. Newest first.
        /// </summary>
        internal void ShowAlerts(bool ShowLocal)
        {
            ShowLocalOnly = ShowLocal;
            if (ShowLocalOnly)
                Text = "Alert Log - Local Station";
            else
                Text = "Alert Log - All Stations";

            FillGrid();
        }

        /// <summary>
        /// The alerts kept, oldest first: only the local station's when ShowLocal is true,
        /// otherwise all of them.
        /// </summary>
        internal AlertLogRec[] GetAlerts(bool ShowLocal)
        {
            List<AlertLogRec> Result = new List<AlertLogRec>();
            foreach (AlertLogRec Rec in AlertRecs)
            {
                if (ShowLocal && Rec.StationName != LocalStationName)
                    continue;

                Result.Add(Rec);
            }
            return Result.ToArray();
        }

        private void FillGrid()
        {
            if (IsDisposed) return;

            AlertLogRec[] Recs = GetAlerts(ShowLocalOnly);
            MainDataGridView.Rows.Clear();
            if (Recs.Length > 0)
                MainDataGridView.Rows.Add(Recs.Length);

            int Row = 0;
            for (int i = Recs.Length - 1; i >= 0; i--)
            {
                ECTime AlertTime = new ECTime(Recs[i].TimeIndex);
                MainDataGridView.Rows[Row].Cells[0].Value = AlertTime.ToLocalDateStringShort();
                MainDataGridView.Rows[Row].Cells[1].Value = AlertTime.ToLocalTimeString();
                MainDataGridView.Rows[Row].Cells[2].Value = Recs[i].StationName;
                MainDataGridView.Rows[Row].Cells[3].Value = Recs[i].CPM.ToString();
                MainDataGridView.Rows[Row].Cells[4].Value = Recs[i].AlertLevel.ToString();
                Row++;
            }

            CountLabel.Text = "Alerts: " + Recs.Length.ToString("N0");
        }

        /// <summary>
        /// Day files are named like the daily data files, without zero padding, e.g.
        /// AlertLog_2014_8_4.txt.
        /// </summary>
        private string GetFileName(ECTime Day)
        {
            return LogDirectory + "AlertLog_" + Day.GetLocalYear().ToString() + "_" +
                Day.GetLocalMonth().ToString() + "_" + Day.GetLocalDay().ToString() + ".txt";
        }

        /// <summary>
        /// Reads the day files from LogDaysToRead days ago up to today, in that order. Lines that
        /// do not parse are skipped.
        /// </summary>
        private void ReadFromFiles()
        {
            AlertRecs.Clear();
            ECTime Day = new ECTime();
            Day.SetToNow();
            Day.AddDays(-(LogDaysToRead - 1));

            string LastFileName = "";
            for (int d = 0; d < LogDaysToRead; d++)
            {
                string FileName = GetFileName(Day);
                Day.AddDays(1);
                // Never reads one file twice.
                if (FileName == LastFileName)
                    continue;

                LastFileName = FileName;
                if (!File.Exists(FileName))
                    continue;

                try
                {
                    using (StreamReader theFile = new StreamReader(FileName))
                    {
                        string Line;
                        while ((Line = theFile.ReadLine()) != null)
                        {
                            string[] Fields = Line.Split('\t');
                            if (Fields.Length < 4)
                                continue;

                            AlertLogRec Rec = new AlertLogRec();
                            if (!ulong.TryParse(Fields[0].Trim(), out Rec.TimeIndex))
                                continue;

                            Rec.StationName = Fields[1].Trim();
                            if (!int.TryParse(Fields[2].Trim(), out Rec.CPM))
                                continue;

                            if (!int.TryParse(Fields[3].Trim(), out Rec.AlertLevel))
                                continue;

                            AlertRecs.Add(Rec);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            if (AlertRecs.Count > MaxAlertRecs)
                AlertRecs.RemoveRange(0, AlertRecs.Count - MaxAlertRecs);
        }

        private static string CleanField(string Field)
        {
            if (Field == null)
                return "";

            return Field.Replace("\t", " ").Replace("\r", " ").Replace("\n", " ").Trim();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
