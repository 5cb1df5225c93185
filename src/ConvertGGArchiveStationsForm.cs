/*
 * Converts per-station archive files into one combined file per local day, with each line tagged
 * by its station. On the first showing, StartConversion scans the starting folder for files whose
 * names contain Data.txt but not SSData.txt. It derives a station name from each file name and
 * parses the file's tab-separated lines into OldGeigerCPMRec records through AddCPMRec. AddCPMRec
 * drops bad readings and duplicates, keyed by station and a shifted time index, and tracks the
 * earliest and latest time. WriteToDailyFiles then walks day by day over that range and writes
 * each day's readings from all stations together, while CheckEvents lets Cancel or Escape stop the
 * run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TelvoTor
{
    public class ConvertGGArchiveStationsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Owner form that supplies the main data folder used for the daily files and the status
        /// file.
        /// </summary>
        MainForm MForm;
        /// <summary>
        /// Accepted records from all stations in the order they were read; only the first
        /// CPMArrayLast slots are filled.
        /// </summary>
        OldGeigerCPMRec[]  CPMArray;
        /// <summary>
        /// Number of filled slots and the index for the next record, counted across all files.
        /// </summary>
        int CPMArrayLast;
        /// <summary>
        /// Set by Cancel or Escape; CheckEvents reports it, and the loops stop.
        /// </summary>
        bool Cancelled;
        int HowManyFilesSearched;
        private string StartingDirectory = "";
        /// <summary>
        /// Limits the conversion to the first Shown event, since closing the form only hides it.
        /// </summary>
        bool FormShownOnce;
        /// <summary>
        /// Bounds of the accepted time indexes, seeded in StartConversion and used by
        /// WriteToDailyFiles for its range of days.
        /// </summary>
        UInt64  MinTimeIndex;
        UInt64  MaxTimeIndex;
        /// <summary>
        /// Keyed by the trimmed, lower-cased station name followed by the time index shifted right
        /// 16 bits; only the presence of a key matters, and every value is 0.
        /// </summary>
        internal SortedDictionary<string, int> TimeIndexDictionary;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel BottomPanel;
        private System.Windows.Forms.Button ACancelButton;
        private System.Windows.Forms.TextBox MainTextBox;

        /// <summary>
        /// Builds only the controls and leaves MForm unset.
        /// </summary>
        private ConvertGGArchiveStationsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Besides allocating the first 65536-slot array, creates RawData and
        /// RawData\HistoricalStationData under the main data folder when they are missing, since
        /// WriteToDailyFiles writes its daily files there. A failed allocation returns before the
        /// folders are checked, and AddCPMRec retries the allocation later.
        /// </summary>
        internal ConvertGGArchiveStationsForm(MainForm UseForm, string StartDirectory)
        {
            InitializeComponent();

            MForm = UseForm;
            StartingDirectory = StartDirectory;

            TimeIndexDictionary = new SortedDictionary<string, int>();
            //  Allocate the memory for the list of times;
            try
            {
                CPMArray = new OldGeigerCPMRec[65536];
            }
            catch
            {
                MessageBox.Show("There is not enough memory to convert the GG data.",
                   "GeigerGraph", MessageBoxButtons.OK,
                   MessageBoxIcon.Error);
                return;
            }
            //  If the RawData directory does not exist, create it.

            if (!Directory.Exists(MForm.GetMainDataDirectoryFixed() + "RawData"))
            {
                try
                {
                    Directory.CreateDirectory(MForm.GetMainDataDirectoryFixed() + "RawData");
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: The data directories could not be created.",
                       "GeigerGraph", MessageBoxButtons.OK);
                    return;
                }
            }

            if (!Directory.Exists(MForm.GetMainDataDirectoryFixed() + "RawData\\HistoricalStationData"))
            {
                try
                {
                    Directory.CreateDirectory(MForm.GetMainDataDirectoryFixed() + "RawData\\HistoricalStationData");
                }
                catch (Exception)
                {
                    // This failure is only reported; writes into the missing folder then fail and
                    // are logged one day at a time.
                    MessageBox.Show("Error: The data directories could not be created.",
                       "GeigerGraph", MessageBoxButtons.OK);
                }
            }
        }
        //----------------------------------------
        //  Show the current status
        internal void ShowStatus(string Status)
        {
            // Appends a line to the log box, which SaveToFile later writes to the status file.
            MainTextBox.AppendText(Status + "\r\n");
        }
        //-------------------------------------------------------------------
        //  Check to see if something happened.

        internal bool	CheckEvents()
        {
            // Pumps pending window messages so the Cancel button and Escape can set Cancelled
            // while a long loop runs.
            Application.DoEvents();
            if (Cancelled)
            {
                ShowStatus("Cancelled.");
               return false;
            }
            return true;
        }


        //------------------------------------------------------------
        //  Add one rec to the collection.

        internal bool AddCPMRec(OldGeigerCPMRec Rec)
        {
            string	TempS;

            // Allocates the array here when the constructor could not, returning false on failure
            // so that reading stops.
            if (CPMArray == null)
            {
                CPMArrayLast = 0;
                try
                {
                    CPMArray = new OldGeigerCPMRec[65536];
                }
                catch (Exception)
                {
                    MessageBox.Show("Error: Not enough memory for the CPM arrays in GG convert.",
                        "GeigerGraph", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }
            }

            ECTime TempTime;

            TempTime = new ECTime();
            TempTime.SetFromIndex(Rec.TimeIndex);
            // Readings dated before 2004, or with a CPM below 1, are skipped with true, so only
            // memory failures stop the run.
            if (TempTime.GetLocalYear() < 2004)     //  Bad Date
            {
                return true;
            }
            if (Rec.CPM < 1)   //  Bad CPM
            {
                return true;
            }

            //  Check for an existing Station Name/Time Index
            UInt64  TempI;

            // Shifting right 16 bits drops the low 16 bits, so two readings from one station whose
            // indexes differ only in those bits count as duplicates. Because the name is trimmed
            // and lower-cased, station Hill with index 0x30005 gives the key hill3, and so does "
            // HILL " with the same index.
            TempI = Rec.TimeIndex >> 16;

            TempS = Rec.StationName.Trim().ToLower() + TempI;
            // The first reading for a key is kept, and later ones are logged with their station
            // and time.
            if (TimeIndexDictionary.ContainsKey(TempS))
            {
                ShowStatus("Duplicate record not added for:");
                ShowStatus(Rec.StationName + "   " +
                    TempTime.ToLocalDateString() + " at " + TempTime.ToLocalTimeString());
                return true;

            }


            TimeIndexDictionary.Add(TempS, 0);

            //  Save the min and max values
            if (MinTimeIndex > Rec.TimeIndex)
                MinTimeIndex = Rec.TimeIndex;
            if (MaxTimeIndex < Rec.TimeIndex)
                MaxTimeIndex = Rec.TimeIndex;

            //  add the record to the array
            CPMArray[CPMArrayLast] = Rec;
            CPMArrayLast++;
            // The array grows by 65536 once only one free slot remains: at 65535 records, 65535 +
            // 1 >= 65536 holds and the array is resized to 131072 slots.
            if (CPMArrayLast + 1 >= CPMArray.Length)
            {
                try
                {
                    Array.Resize(ref CPMArray, CPMArray.Length + 65536);
                }
                catch (Exception)
                {
                    // A failed resize resets the count to 0 and returns false, which ends
                    // ReadOneFile and the folder scan.
                    CPMArrayLast = 0;
                    MessageBox.Show("Error: Not enough memory for the CPM arrays.",
                        "GeigerGraph", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }
        //--------------------------------------

        private void ACancelButton_Click(object sender, EventArgs e)
        {
            // Only sets the flag; the work stops at the next CheckEvents call.
            Cancelled = true;
        }
        //--------------------------------------------------------

        private void ProcessOneDirectory(string Name)
        {
            // Only the top level of the folder is listed; an exception from listing is logged and
            // ends the scan.
            try
            {
                //  Get the files
                String[] FileArray = Directory.GetFiles(Name, "*.txt");

                foreach (String FileName in FileArray)
                {
                    // A cancel, or a file that returns false, ends the scan of the rest of the
                    // folder.
                    if (!CheckEvents())
                        return;
                    // Matching ignores case and looks at the whole path: a name containing
                    // SSData.txt is passed over, and one containing Data.txt, such as
                    // HillData.txt, is read.
                    if (!FileName.ToLower().Contains("SSData.txt".ToLower()))
                    {
                        if (FileName.ToLower().Contains("Data.txt".ToLower()))
                        {
                            HowManyFilesSearched++;
                            ShowStatus(" ");
                            ShowStatus("Reading: " + FileName);

                            if (!ReadOneFile(FileName))
                                return;
                        }
                    }
                }
            }
            catch (Exception eProcessOneDir)
            {
                ShowStatus("Exception with ProcessOneDirectory:");
                ShowStatus(eProcessOneDir.Message);
            }
        }
        //------------------------------------------
        private bool	ReadOneFile(string FileName)
        {
            // The station name comes from the path. Removing Data.txt, then the starting folder,
            // then the backslashes turns C:\Arch\HillData.txt, with starting folder C:\Arch, into
            // Hill.
            char[] Tab = { '\t' };
            int		Lines;
            string	Temp;
            StreamReader	Main;
            string	TempS;
            string[]		TempStr;
            OldGeigerCPMRec	TempRec;
            ECTime	TempTime;
            bool    RetVal;

            //  Get the name
            TempS = FileName.Replace("Data.txt", "");
            TempS = TempS.Replace(StartingDirectory, "");
            TempS = TempS.Replace("\\", "");
            TempS = TempS.Trim();
            // A file that leaves no name is skipped with true, so the other files are still read.
            if (TempS == "")
            {
                ShowStatus("No Station Name for:");
                ShowStatus(FileName);
                return true;
            }
            ShowStatus("Station Name is: " + TempS);

            try
            {
                Lines = 0;
                using (Main = new StreamReader(FileName))
                {
                    // Peek returns -1 at the end of the stream, which ends the loop.
                    while (Main.Peek() >= 0)
                    {
                        Lines++;

                        // Checked once per line so that a cancel stops even a long file.
                        if (!CheckEvents())
                        {
                            return false;
                        }

                        //  Read the data
                        Temp = Main.ReadLine();

                        if (Temp == null)    //  No more data
                        {
                            break;
                        }

                        if (Temp.Contains("\t"))
                        {
                            TempStr = Temp.Split(Tab);
                            // Lines need at least 13 tab-separated fields, with the date in field
                            // 2, the time in field 1, the CPM in field 7, and latitude, longitude
                            // and altitude in fields 10 to 12; the Minute header line is skipped.
                            if (TempStr.Length >= 13 && TempStr[0] != "Minute")
                            {
                                TempRec = new OldGeigerCPMRec();
                                // Every record from this file carries the station name derived
                                // above, and AddCPMRec uses that name in its duplicate key.
                                TempRec.StationName = TempS;
                                TempTime = new ECTime();

                                if (TempTime.SetFromDateTimeString(TempStr[2] + " " + TempStr[1]))
                                {
                                    TempRec.TimeIndex = TempTime.GetIndex();

                                    // A field that fails to parse skips the whole line; a record
                                    // is added only when the CPM and all three coordinates parse.
                                    try
                                    {
                                        TempRec.CPM = Int32.Parse(TempStr[7]);
                                    }
                                    catch (Exception)
                                    {
                                        continue;
                                    }

                                    try
                                    {
                                        TempRec.Latitude = (Single)Double.Parse(TempStr[10]);
                                    }
                                    catch
                                    { 
                                        continue;
                                    }

                                    try
                                    {
                                        TempRec.Longitude = (Single)Double.Parse(TempStr[11]);
                                    }
                                    catch
                                    { 
                                        continue;
                                    }

                                    try
                                    {
                                        TempRec.Altitude = (Single)Double.Parse(TempStr[12]);
                                    }
                                    catch
                                    {
                                        continue;
                                    }

                                    // Equalization is fixed at 1 for converted readings.
                                    TempRec.Equalization = 1.0F;

                                    // False from AddCPMRec means memory ran out, and reading of
                                    // this file and any later ones stops.
                                    if (!AddCPMRec(TempRec))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }

                //  Show the number of lines
                ShowStatus("Number of records: " + CPMArrayLast.ToString("N0"));

                RetVal = true;  //   Success

            }
            catch (Exception Eread)
            {
                ShowStatus("Could not read the file:");
                ShowStatus(FileName);
                ShowStatus(Eread.Message);
                RetVal = false;
            }

            return RetVal;
        }

        private void ConvertGGArchiveStationsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing only hides the form and cancels the close, which keeps the instance and its
            // log.
            this.Hide();
            e.Cancel = true;
        }
        //-------------------------------------------------

        private void ConvertGGArchiveStationsForm_Shown(object sender, EventArgs e)
        {
            if (!FormShownOnce)
            {
                FormShownOnce = true;
                // The conversion runs synchronously in the Shown event; only the CheckEvents calls
                // keep the window responsive.
                StartConversion();
            }
        }
        //---------------------------------------------------
        private void StartConversion()
        {
            ShowStatus("Starting to read files in:");
            ShowStatus(StartingDirectory);

            // Seeds the minimum high and the maximum at 0, so the first accepted record sets both.
            MinTimeIndex = 10376293541461622783UL;
            MaxTimeIndex = UInt64.MinValue;

            //  Process the directory
            ProcessOneDirectory(StartingDirectory);

            //  Write to daily files
            WriteToDailyFiles();

            // After a cancel, WriteToDailyFiles returns at its first check, and no status file is
            // written.
            if (!Cancelled)
            {
                ShowStatus("Finished processing files.");

                // The status file holds every log line shown in the box.
                string UseFile = MForm.GetMainDataDirectoryFixed() + "MyData\\GGConvertStationsStatus.txt";
                SaveToFile(UseFile);
            }
        }
        //---------------------------------------------------
        private int	CountRecordsForDate(int Year, int Month, int Day)
        {
            // Counts the stored readings from every station whose local date matches, which costs
            // one full pass over CPMArray per call.
            int		RecsForThisDate;
            int		Index;
            ECTime	TempTime;
            //  Loop through the GeigerCPM Records

            RecsForThisDate = 0;
            TempTime = new ECTime();
            for (Index = 0; Index < CPMArrayLast; Index++)
            {
                TempTime.SetFromIndex(CPMArray[Index].TimeIndex);
                if (Day == TempTime.GetLocalDay() &&
                    Month == TempTime.GetLocalMonth() &&
                    Year == TempTime.GetLocalYear() &&
                    CPMArray[Index].CPM >= 1)
                {
                    RecsForThisDate++;
                }
            }
            return RecsForThisDate;
        }
        //-------------------------------------------------------
        //  Write out all of the daily files.
        private void	WriteToDailyFiles()
        {
            ECTime	TempECTime;
            ECTime	TempTime;

            //  Go one day past the last time
            TempECTime = new ECTime();
            // The walk runs from one day before the earliest reading to one day after the latest.
            // For example, an earliest reading at 1 March 09:00 and a latest at 5 March 14:00
            // start the walk at 28 February 09:00, and it stops after 6 March 09:00, since 7 March
            // 09:00 is past 6 March 14:00.
            TempECTime.SetFromIndex(MaxTimeIndex);
            TempECTime.AddDays(1);
            MaxTimeIndex = TempECTime.GetIndex();

            //  Decrement a date for the min value, in case it is the earliest time in a day
            TempECTime.SetFromIndex(MinTimeIndex);
            TempECTime.AddDays(-1);

            TempTime = new ECTime();

            // A start before 2003 is moved forward by SetToYear2005.
            if (TempECTime.GetLocalYear() < 2003)
                TempECTime.SetToYear2005();

            while (true)
            {
                // A cancel returns here, which skips the final message box.
                if (!CheckEvents())
                    return ;
                int		TempDay;
                int		TempMonth;
                int		TempYear;
                string	TempS;
                StreamWriter	Main;
                int		Index;
                string	WriteStr;

                TempDay = TempECTime.GetLocalDay();
                TempMonth = TempECTime.GetLocalMonth();
                TempYear = TempECTime.GetLocalYear();

                // Days without readings get only a log line and no file.
                if (CountRecordsForDate(TempYear, TempMonth, TempDay) == 0)
                {
                    TempS = "No data for: " + TempMonth + "/" + TempDay + "/" + TempYear;
                    ShowStatus(TempS);
                    TempECTime.AddDays(1);
                    if (TempECTime.GetIndex() > MaxTimeIndex)
                        break;
                    else
                        continue;
                }

                // One file per day holds all stations; the parts of the name are not zero-padded,
                // as in AllStations_2010_3_7.txt, and an existing file is overwritten.
                TempS = MForm.GetMainDataDirectoryFixed() + "RawData\\HistoricalStationData\\AllStations_" +
                    TempYear + "_" + TempMonth + "_" + TempDay + ".txt";

                ShowStatus("Saving: " + TempS);

                try
                {
                    using (Main = new StreamWriter(TempS))
                    {
                        // Each day with data re-scans every record, so writing costs the number of
                        // such days times the number of records.
                        for (Index = 0; Index < CPMArrayLast; Index++)
                        {
                            TempTime.SetFromIndex(CPMArray[Index].TimeIndex);

                            if (TempDay == TempTime.GetLocalDay() &&
                                TempMonth == TempTime.GetLocalMonth() &&
                                TempYear == TempTime.GetLocalYear())
                            {
                                // Writes 14 tab-separated fields: station name in field 0, CPM 2,
                                // latitude 7, longitude 8, altitude 9, time index 12 and
                                // equalization 13, with single spaces elsewhere. N6 and N3 follow
                                // the current culture, including its group separators for large
                                // values.
                                WriteStr = CPMArray[Index].StationName + "\t" +
                                    " " + "\t" +
                                    CPMArray[Index].CPM + "\t" +
                                    " " + "\t" +
                                    " " + "\t" +
                                    " " + "\t" +
                                    " " + "\t" +
                                    CPMArray[Index].Latitude.ToString("N6") + "\t" +
                                    CPMArray[Index].Longitude.ToString("N6") + "\t" +
                                    CPMArray[Index].Altitude.ToString("N3") + "\t" +
                                    " " + "\t" +
                                    " " + "\t" +
                                    CPMArray[Index].TimeIndex + "\t" +
                                    CPMArray[Index].Equalization.ToString("N3");

                                Main.WriteLine(WriteStr);
                            }

                        }
                    }
                }
                catch (Exception EWrite)
                {
                    // A write failure is logged, and the next day is tried.
                    ShowStatus("Error: Could not write the CPM data to the file.\r\n" + EWrite.Message);
                }
                TempECTime.AddDays(1);
                if (TempECTime.GetIndex() > MaxTimeIndex)
                    break;
            }
            // Reached only when the walk ends normally, not after a cancel.
            MessageBox.Show("Finished converting GG4 files.", "GeigerGraph",
                MessageBoxButtons.OK);
        }

        private void ConvertGGArchiveStationsForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so Escape reaches this handler whichever control has
            // focus.
            if (e.KeyCode == Keys.Escape)      //  If ESCAPE
            {
                Cancelled = true;
            }
        }
        //-------------------------------------
        internal void	SaveToFile(string FileName)
        {
            // Writes every line of the log box to FileName, overwriting it; failures are added to
            // the log.
            try
            {
                // Create an instance of StreamWriter to write text to a file.
                using (StreamWriter sw = new StreamWriter(FileName))
                {
                    //  Save each line
                    foreach (string ShowLine in MainTextBox.Lines)
                    {
                        sw.WriteLine(ShowLine);
                    }
                }
            }
            catch (Exception E)
            {
                ShowStatus("Error: Could not write the data to the file.");
                ShowStatus(FileName);
                ShowStatus(E.Message);
            }
        }
   /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConvertGGArchiveStationsForm));
            this.BottomPanel = new System.Windows.Forms.Panel();
            this.MainTextBox = new System.Windows.Forms.TextBox();
            this.ACancelButton = new System.Windows.Forms.Button();
            this.BottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BottomPanel
            // 
            this.BottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BottomPanel.Controls.Add(this.ACancelButton);
            this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomPanel.Location = new System.Drawing.Point(0, 410);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new System.Drawing.Size(743, 39);
            this.BottomPanel.TabIndex = 0;
            // 
            // MainTextBox
            // 
            this.MainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTextBox.Location = new System.Drawing.Point(0, 0);
            this.MainTextBox.Multiline = true;
            this.MainTextBox.Name = "MainTextBox";
            this.MainTextBox.ReadOnly = true;
            this.MainTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.MainTextBox.Size = new System.Drawing.Size(743, 410);
            this.MainTextBox.TabIndex = 1;
            // 
            // ACancelButton
            // 
            this.ACancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ACancelButton.Location = new System.Drawing.Point(6, 6);
            this.ACancelButton.Name = "ACancelButton";
            this.ACancelButton.Size = new System.Drawing.Size(75, 26);
            this.ACancelButton.TabIndex = 0;
            this.ACancelButton.Text = "&Cancel";
            this.ACancelButton.UseVisualStyleBackColor = true;
            this.ACancelButton.Click += new System.EventHandler(this.ACancelButton_Click);
            // 
            // ConvertGGArchiveStationsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(743, 449);
            this.Controls.Add(this.MainTextBox);
            this.Controls.Add(this.BottomPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "ConvertGGArchiveStationsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Convert GG ArchiveStation Files";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConvertGGArchiveStationsForm_FormClosing);
            this.Shown += new System.EventHandler(this.ConvertGGArchiveStationsForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConvertGGArchiveStationsForm_KeyDown);
            this.BottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}
