using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Keeps the named FTP upload records ("Main Graph", "Average Graph" and one per uploaded
    /// map) in ProgramDataOnly\FTPRecords.txt, starts their uploads and shows the upload log.
    /// Each record has its own FTPSendForm, so uploads of different records can run together.
    /// </summary>
    public partial class FTPManagerForm : Form
    {
        private MainForm MForm;

        private string FileName = "";

        private List<FTPPropertiesRec> FTPRecs;

        private FTPManagerForm()
        {
            InitializeComponent();
            FTPRecs = new List<FTPPropertiesRec>();
        }

        internal FTPManagerForm(MainForm UseForm)
        {
            InitializeComponent();
            MForm = UseForm;
            FileName = UseForm.GetMainDataDirectoryFixed() + "ProgramDataOnly\\FTPRecords.txt";
            FTPRecs = new List<FTPPropertiesRec>();
            ReadFromFile();
        }

        /// <summary>
        /// When nothing matches, a record with an empty KeyName (and empty strings) is returned
        /// instead of null, so callers can test KeyName == "". Names match trimmed and ignoring
        /// case.
        /// </summary>
        internal FTPPropertiesRec GetFTPRecordByName(string KeyName)
        {
            int Index = FindIndex(KeyName);
            if (Index >= 0)
                return FTPRecs[Index];

            FTPPropertiesRec NewRec = new FTPPropertiesRec();
            NewRec.KeyName = "";
            NewRec.SendToFileName = "";
            NewRec.SendToDirectory = "";
            NewRec.SourceFullPath = "";
            NewRec.Frequency = 5;
            NewRec.Enabled = false;
            NewRec.SendForm = null;
            return NewRec;
        }

        /// <summary>
        /// Replaces the record with the same KeyName, or adds it, and rewrites the file. The
        /// stored record keeps its own FTPSendForm.
        /// </summary>
        internal void UpdateFTPRecord(FTPPropertiesRec Rec)
        {
            if (Rec.KeyName == null)
                return;

            Rec.KeyName = Rec.KeyName.Trim();
            if (Rec.KeyName == "")
                return;

            int Index = FindIndex(Rec.KeyName);
            if (Index >= 0)
            {
                if (Rec.SendForm == null)
                    Rec.SendForm = FTPRecs[Index].SendForm;

                FTPRecs[Index] = Rec;
            }
            else
            {
                FTPRecs.Add(Rec);
            }

            ShowStatus("Saved the upload settings for " + Rec.KeyName + ".");
            SaveToFile();
        }

        /// <summary>
        /// Starts the upload of the named record's SourceFullPath with the server, login and
        /// password from GlobalProps. The callers check Enabled and the frequency first. A record
        /// whose last upload is still running is skipped.
        /// </summary>
        internal void SendFTPByName(string KeyName)
        {
            if (MForm.GetShuttingDown())
                return;

            int Index = FindIndex(KeyName);
            if (Index < 0)
            {
                ShowStatus("No upload record is named " + KeyName + ".");
                return;
            }

            FTPPropertiesRec Rec = FTPRecs[Index];
            if (Rec.SendForm == null || Rec.SendForm.IsDisposed)
            {
                Rec.SendForm = new FTPSendForm(MForm);
                FTPRecs[Index] = Rec;
            }

            if (Rec.SendForm.ThreadIsBusy())
            {
                ShowStatus(Rec.KeyName + ": the previous upload is still running, so this one is skipped.");
                return;
            }

            ShowStatus("Starting the upload of " + Rec.KeyName + ".");
            Rec.SendForm.StartFTPSend(Rec, MForm.GlobalProps.GetFTPLoginName(), MForm.GlobalProps.GetFTPPassword(),
                MForm.GlobalProps.GetFTPServer(), false);
        }

        /// <summary>
        /// Map uploads are sent by the map windows themselves (MapRecords.CheckSendFTPForAllMaps
        /// only asks live windows), so every enabled record that names a map has its window
        /// opened and repainted here. Nothing happens below subscription level 10, where MapRecs
        /// is null.
        /// </summary>
        internal void VerifyAllMapsAreOpenAndReady()
        {
            if (MForm.GetShuttingDown())
                return;

            if (MForm.MapRecs == null)
                return;

            // A copy, because opening a map window can lead back into UpdateFTPRecord.
            FTPPropertiesRec[] Recs = FTPRecs.ToArray();
            foreach (FTPPropertiesRec Rec in Recs)
            {
                if (!Rec.Enabled)
                    continue;

                if (MForm.MapRecs.GetMapRecordByKeyName(Rec.KeyName).KeyName == "")
                    continue;

                MForm.MapRecs.VerifyMapIsOpenAndReady(Rec.KeyName);
            }
        }

        /// <summary>
        /// Stops and disposes every record's FTPSendForm. The records themselves stay in memory
        /// and in the file.
        /// </summary>
        internal void FreeEverything()
        {
            for (int i = 0; i < FTPRecs.Count; i++)
            {
                FTPPropertiesRec Rec = FTPRecs[i];
                if (Rec.SendForm == null)
                    continue;

                try
                {
                    if (!Rec.SendForm.IsDisposed)
                    {
                        Rec.SendForm.FreeEverything();
                        Rec.SendForm.Dispose();
                    }
                }
                catch (Exception)
                {
                }
                Rec.SendForm = null;
                FTPRecs[i] = Rec;
            }
        }

        /// <summary>
        /// Adds a time-stamped line to the upload log shown in this window.
        /// </summary>
        internal void ShowStatus(string Status)
        {
            if (IsDisposed) return;
            if (MForm.GetShuttingDown()) return;
            // Keeps the log short by clearing all of the text once it passes 20,000 characters.
            if (MainTextBox.Text.Length > 20000) MainTextBox.Text = "";
            MainTextBox.AppendText(DateTime.Now.ToLongTimeString() + "  " + Status + Environment.NewLine);
        }

        private int FindIndex(string KeyName)
        {
            if (KeyName == null)
                return -1;

            KeyName = KeyName.Trim();
            if (KeyName == "")
                return -1;

            for (int i = 0; i < FTPRecs.Count; i++)
            {
                if (string.Equals(FTPRecs[i].KeyName, KeyName, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// One record a line: KeyName, SendToFileName, SendToDirectory, SourceFullPath,
        /// Frequency, Enabled ("Yes"/"No"), separated by tabs. Returns false after showing an
        /// error when the file cannot be written.
        /// </summary>
        internal bool SaveToFile()
        {
            try
            {
                using (StreamWriter objFile = new StreamWriter(FileName))
                {
                    foreach (FTPPropertiesRec Rec in FTPRecs)
                    {
                        string Encoded = CleanField(Rec.KeyName) + "\t" + CleanField(Rec.SendToFileName) + "\t" +
                            CleanField(Rec.SendToDirectory) + "\t" + CleanField(Rec.SourceFullPath) + "\t" +
                            Rec.Frequency.ToString() + "\t" + Utility.BooleToString(Rec.Enabled);
                        objFile.WriteLine(Encoded);
                    }
                }
            }
            catch (Exception z)
            {
                ShowStatus("Error: Could not write the FTP upload records to " + FileName + " " + z.Message);
                MessageBox.Show("Error: Could not write the FTP upload records to the file.\r\n" + FileName + "\r\n" + z.Message,
                    MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lines with fewer than 6 fields, an empty KeyName or a KeyName already read are
        /// skipped. A missing file leaves the list empty.
        /// </summary>
        internal void ReadFromFile()
        {
            FTPRecs.Clear();
            if (!File.Exists(FileName))
            {
                ShowStatus("No FTP upload records yet.");
                return;
            }
            try
            {
                using (StreamReader theFile = new StreamReader(FileName))
                {
                    string Line;
                    while ((Line = theFile.ReadLine()) != null)
                    {
                        string[] Fields = Line.Split('\t');
                        if (Fields.Length < 6)
                            continue;

                        FTPPropertiesRec NewRec = new FTPPropertiesRec();
                        NewRec.KeyName = Fields[0].Trim();
                        if (NewRec.KeyName == "" || FindIndex(NewRec.KeyName) >= 0)
                            continue;

                        NewRec.SendToFileName = Fields[1].Trim();
                        NewRec.SendToDirectory = Fields[2].Trim();
                        NewRec.SourceFullPath = Fields[3].Trim();
                        if (!int.TryParse(Fields[4].Trim(), out NewRec.Frequency))
                            NewRec.Frequency = 5;

                        NewRec.Enabled = Utility.StringToBooleDefaultNo(Fields[5].Trim());
                        NewRec.SendForm = null;
                        FTPRecs.Add(NewRec);
                    }
                }
            }
            catch (Exception z)
            {
                ShowStatus("Error: Could not read the FTP upload records from " + FileName + " " + z.Message);
                return;
            }

            ShowStatus("FTP upload records read: " + FTPRecs.Count.ToString());
            foreach (FTPPropertiesRec Rec in FTPRecs)
            {
                ShowStatus(Rec.KeyName + ": " + Rec.SourceFullPath + " to " + Rec.SendToDirectory + "/" + Rec.SendToFileName +
                    ", every " + Rec.Frequency.ToString() + " minutes, " + (Rec.Enabled ? "enabled." : "disabled."));
            }
        }

        private static string CleanField(string Field)
        {
            if (Field == null)
                return "";

            return Field.Replace("\t", " ").Replace("\r", " ").Replace("\n", " ").Trim();
        }

        private void FTPManagerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by the user only hides the form, so the records and the log stay.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
