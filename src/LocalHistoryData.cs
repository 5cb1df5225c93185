/*
 * Builds an hourly radiation history from the local GGData text files. ReadAllDataFiles drives a
 * reload: ProcessOneDirectoryForAllFiles feeds each file to ReadDataFile, which parses and
 * de-duplicates lines and appends them through AddCPMRecord. SortByTimeIndex then orders them by
 * time index, and AddAllHourlyRecords folds them into one min/max/average record per local hour
 * before dropping the per-minute arrays. Only the hourly array survives between reloads.
 * RemoveHighestPeak and the average getters read it, and a reload is skipped while the data is
 * recent and not tiny.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Keeps two growable arrays with separate fill counts; only the first Last* slots of each
    /// array hold valid records.
    /// </summary>
    class LocalHistoryData
    {
        /// <summary>
        /// Supplies the license decryptor, the data directory paths and the alternate path setting
        /// used while reading files.
        /// </summary>
        private MainForm MForm;               //Pointer to main form

        /// <summary>
        /// Holds per-minute records only during a reload; AddAllHourlyRecords sets it to null once
        /// the hourly records are built.
        /// </summary>
        private GeigerCPMRec[] CPMDataArray;        //A list of the data recs read, grown as needed
        /// <summary>
        /// Parallel to CPMDataArray and always the same length; each slot holds a position in
        /// CPMDataArray, so walking it in order visits records by ascending time index.
        /// </summary>
        private int[] SortIndexArray;               //A list of sorted indexes
        /// <summary>
        /// Count of filled CPMDataArray slots, which is also the next slot AddCPMRecord writes.
        /// </summary>
        private int LastCPMDataArray;

        /// <summary>
        /// Hourly summaries in time order; hours removed as peaks keep their slot but hold -1
        /// values.
        /// </summary>
        private StationHourlyCPM[] HourlyDataArray; //A list of recs summed hourly
        /// <summary>
        /// Count of filled HourlyDataArray slots; ReadAllDataFiles also treats it as the measure of
        /// how much data is loaded.
        /// </summary>
        private int LastHourlyDataArray;

        /// <summary>
        /// Keys are record time indexes shifted right by 16 bits; it is cleared at the start of
        /// each reload, so de-duplication spans all files of one reload but not earlier reloads.
        /// </summary>
        private SortedDictionary<UInt64, int> UniqueTimeIndexDictionary;        //used to check for dupecount rec's already added
        /// <summary>
        /// Starts as a fresh ECTime and is set only after a completed reload; ReadAllDataFiles
        /// compares it with now to skip reloads under an hour apart.
        /// </summary>
        private ECTime LastFileReadTime;                            //Used to limit reading the data file over and over

        //--------------------------------------·---------------------------------------
        private LocalHistoryData()
        {
        }//end LocalHistoryData
        //--------------------------------------·---------------------------------------
        internal LocalHistoryData(MainForm UseForm)
        {
            // The arrays stay null here and are created lazily by the first AddCPMRecord or
            // AddHourlyRecord call.
            MForm = UseForm;
            LastFileReadTime = new ECTime();
            UniqueTimeIndexDictionary = new SortedDictionary<UInt64, int>();
        }//end LocalHistoryData
        //--------------------------------------·---------------------------------------
        internal void FreeEverything()
        {
            // Resetting the counts and nulling the arrays together makes the next add allocate
            // fresh arrays starting at slot zero.
            LastHourlyDataArray = 0;
            LastCPMDataArray = 0;
            HourlyDataArray = null;
            SortIndexArray = null;
            CPMDataArray = null;
        }//end FreeEverything
        //--------------------------------------·---------------------------------------
        internal int GetLastHourlyDataArray()
        {
            return LastHourlyDataArray;
        }//end GetLastHourlyDataArray
        //--------------------------------------·---------------------------------------
        internal StationHourlyCPM[] GetHourlyDataArray()
        {
            //Get the Hourly Data array
            return HourlyDataArray;
        }//end GetHourlyDataArray
        //--------------------------------------·---------------------------------------
        private bool ReadDataFile(string FileName)
        {
            //Reads one data file, plain tab delimited or encrypted lines
            if (!File.Exists(FileName)) return false;

            // A line gets a record only if it is tab-delimited (directly or after decryption), has
            // at least 11 fields and is not the header; any field that fails to parse skips just
            // that line through continue.
            ECTime T1 = new ECTime();
            string V;
            string[] Ps;
            GeigerCPMRec R1;
            string SS;
            UInt64 TI;
            CultureInfo FileCulture = Utility.DataFileCulture();
            try
            {
                using (StreamReader SR = new StreamReader(FileName))
                {
                    // Peek returns -1 at end of stream, so every line is read, including a last
                    // line with no line break.
                    while (SR.Peek() >= 0)
                    {
                        V = SR.ReadLine();
                        if (V != null)
                        {
                            // Any line without a tab is taken as an encrypted line; if the
                            // decrypted text still has no tab, the line is ignored.
                            if (!V.Contains("\t")) V = MForm.LicenseEncrypt.DecryptString(V);     //Use this if it is a license data file
                            if (V.Contains("\t"))
                            {
                                Ps = V.Split('\t');
                                // A first field of "Minute" marks the header row, which has enough
                                // fields but no numbers.
                                if ((Ps.Length >= 11) && (Ps[0]!="Minute"))
                                {
                                    R1 = new GeigerCPMRec();

                                    SS = Ps[9];
                                    // Thousands separators are stripped before parsing, so a value
                                    // such as 1,234 reads as 1234; the same is done for every
                                    // numeric field below.
                                    SS = SS.Replace(",", "");
                                    try
                                    {
                                        R1.TimeIndex = (UInt64)Int64.Parse(SS);
                                    }
                                    catch
                                    {
                                        // Leaving before the de-duplication check means a bad time
                                        // index never reserves a key.
                                        continue;
                                    }//Bad time index

                                    //De-dupe the rec using the date, not including the seconds
                                    TI = R1.TimeIndex >> 16;
                                    // Records whose time indexes differ only in the low 16 bits
                                    // share a key, so only the first one met in file order is
                                    // kept.
                                    if (!UniqueTimeIndexDictionary.ContainsKey(TI))
                                    {
                                        // The key is stored before CPM and location are checked,
                                        // so a line rejected below for a bad value or a CPM under
                                        // 1 still blocks any later line with the same key.
                                        UniqueTimeIndexDictionary[TI] = 1;

                                        SS = Ps[1];
                                        SS = SS.Replace(",", "");
                                        try
                                        {
                                            R1.CPM = Int32.Parse(SS);
                                        }
                                        catch
                                        {
                                            continue;
                                        }//Bad CPM value
                                        // Zero and negative counts are dropped, which lets the
                                        // averages treat values below 1 as missing data.
                                        if (R1.CPM >= 1)
                                        {
                                            SS = Ps[4];
                                            SS = SS.Replace(",", "");
                                            try
                                            {
                                                // FileCulture fixes the decimal separator used by
                                                // the files, so parsing does not change with the
                                                // user's regional settings.
                                                R1.Latitude = (float)Double.Parse(SS, FileCulture);
                                            }
                                            catch
                                            {
                                                continue;
                                            }//Bad latitude

                                            SS = Ps[5];
                                            SS = SS.Replace(",", "");
                                            try
                                            {
                                                R1.Longitude = (float)Double.Parse(SS, FileCulture);
                                            }
                                            catch
                                            {
                                                continue;
                                            }//Bad Longitude

                                            SS = Ps[6];
                                            SS = SS.Replace(",", "");
                                            try
                                            {
                                                R1.Altitude = (float)Double.Parse(SS, FileCulture);
                                            }
                                            catch
                                            {
                                                continue;
                                            }//Bad altitude

                                            SS = Ps[10];
                                            SS = SS.Replace(",", "");
                                            try
                                            {
                                                R1.Equalization = (float)Double.Parse(SS, FileCulture);
                                            }
                                            catch
                                            {
                                                continue;
                                            }//Bad equalization


                                            // AddCPMRecord returns false only after freeing the
                                            // arrays on an error, so reading stops instead of
                                            // filling a null array.
                                            if (!AddCPMRecord(R1)) return false;
                                        }//end is good CPM
                                    }//end unique rec

                                }//end good split value
                            }//end if a tab delimited line
                        }//end if not null line
                    }//end while looping through file
                }//end using reader for the file
                
                return true;
            }
            catch (Exception E)
            {
                // Errors opening or reading the file are shown to the user here and reported as
                // false; records added before the error stay in the arrays.
                MessageBox.Show("Could not read the file: \r\n" + FileName + "\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }//end ReadDataFile
        //--------------------------------------·--------------------------------------
        internal bool AddHourlyRecord(StationHourlyCPM Rec)
        {
            //We are assuming these are sorted by time so we are doing it LAST
            //so we can release all the CPM records in the second array
            try
            {
                //Create a new Hourly Datarec array
                if (HourlyDataArray == null)
                {
                    // Allocating the hourly array on first use pairs with AddAllHourlyRecords
                    // resetting the count to zero, so a rebuild overwrites slots from the start.
                    LastHourlyDataArray = 0;
                    HourlyDataArray = new StationHourlyCPM[65536];
                }
                //Get the next available rec
                HourlyDataArray[LastHourlyDataArray] = Rec;
                // The count is bumped before the size check, so the test below looks at the slot
                // the next call will write.
                LastHourlyDataArray++;

                //Bump up the array size if it is nearly full
                if ((LastHourlyDataArray + 1) >= HourlyDataArray.Length)
                {
                    try
                    {
                        // Growth happens once the count plus one reaches the length, leaving free
                        // slots before the next write; for example, at length 65536 the 65535th
                        // record grows the array to 131072.
                        Array.Resize<StationHourlyCPM>(ref HourlyDataArray, HourlyDataArray.Length + 65536);
                    }
                    catch (Exception)
                    {
                        // On a failed resize both arrays are dropped and the hourly count reset,
                        // so callers must treat false as the loss of all hourly data.
                        LastHourlyDataArray = 0;
                        CPMDataArray = null;
                        SortIndexArray = null;
                        HourlyDataArray = null;
                        MessageBox.Show("Error: Not enough memory for the local historical data arrays.", "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }//end exception on memory
                }
                return true;
            }
            catch (Exception E)
            {
                LastHourlyDataArray = 0;
                LastCPMDataArray = 0;
                CPMDataArray = null;
                SortIndexArray = null;
                HourlyDataArray = null;
                MessageBox.Show("Error in AddHourlyRecord():\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }//end AddHourlyRecord
        //--------------------------------------·--------------------------------------
        internal bool AddCPMRecord(GeigerCPMRec Rec)
        {
            try
            {
                //Create a new array
                if (CPMDataArray == null)
                {
                    LastCPMDataArray = 0;
                    // 262144 slots are allocated at first; SortIndexArray is created at the same
                    // length so the two arrays can be indexed together.
                    CPMDataArray = new GeigerCPMRec[262144];
                    SortIndexArray = new int[CPMDataArray.Length];
                }
                //Get the next available rec
                CPMDataArray[LastCPMDataArray] = Rec;
                // Each new slot starts as its own index, the unsorted order that SortByTimeIndex
                // later overwrites.
                SortIndexArray[LastCPMDataArray] = LastCPMDataArray;
                LastCPMDataArray++;

                //Bump up the array size if it is nearly full
                if ((LastCPMDataArray + 1) >= CPMDataArray.Length)
                {
                    try
                    {
                        Array.Resize<GeigerCPMRec>(ref CPMDataArray, CPMDataArray.Length + 262144);
                        // SortIndexArray is resized to the new CPMDataArray length so the two
                        // arrays stay the same size.
                        Array.Resize<int>(ref SortIndexArray, CPMDataArray.Length);
                    }
                    catch (Exception)
                    {
                        LastCPMDataArray = 0;
                        CPMDataArray = null;
                        SortIndexArray = null;
                        MessageBox.Show("Error: Not enough memory for the CPMDataArray arrays.", "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }//end exception on memory
                }
                return true;
            }
            catch (Exception E)
            {
                LastCPMDataArray = 0;
                CPMDataArray = null;
                SortIndexArray = null;
                MessageBox.Show("Error in AddCPMDataRec():\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }//end AddCPMRecord
        //--------------------------------------·-------------------------------------------
        private void ProcessOneDirectoryForAllFiles()
        {
            //Process All files in one folder
            PleaseWaitForm PL = new PleaseWaitForm();
            try
            {
                PL.Show();
                PL.SetMainText("Reading files...");
                try
                {
                    string UseHHDataDir = MForm.GlobalProps.GetAlternateDataPath();
                    // An alternate path shorter than three characters is treated as unset and the
                    // main data directory is used.
                    if (UseHHDataDir.Length < 3)
                    {
                        UseHHDataDir = MForm.GetMainDataDirectoryFixed();
                    }
                    UseHHDataDir += "RawData\\HistoricalData\\";

                    // When the chosen folder does not exist, the main data folder is used and the
                    // stored alternate path is cleared so later reads skip it.
                    if (!Directory.Exists(UseHHDataDir))
                    {
                        UseHHDataDir = MForm.GetMainDataDirectoryFixed();
                        UseHHDataDir += "RawData\\HistoricalData\\";
                        MForm.GlobalProps.SetAlternateDataPath("");
                    }

                    // Only files matching GGData*.txt are read, in the order Directory.GetFiles
                    // returns them; the order does not matter because SortByTimeIndex orders the
                    // records afterwards.
                    string[] Ss = Directory.GetFiles(UseHHDataDir, "GGData*.txt");
                    int C = 1;
                    int Tot = Ss.Length;
                    foreach (string S1 in Ss)
                    {
                        PL.SetMainText("Reading: " + C.ToString("N0") + " of " + Tot.ToString("N0") + " files.");
                        C++;
                        // DoEvents lets the wait form repaint its progress text while this loop
                        // runs on the UI thread.
                        Application.DoEvents();
                        // The result is ignored, so a file that fails to read is skipped and the
                        // next file is still processed.
                        ReadDataFile(S1);
                    }//end looping through each file in the directory
                }
                catch (Exception E)
                {
                    MessageBox.Show("There was an error reading the files: " + E.Message, "GeigerGraph", MessageBoxButtons.OK);
                }
            }
            finally
            {
                // The finally block hides and disposes the wait form even when reading throws.
                PL.Hide();
                PL.Dispose(); PL = null;
            }
        }//end ProcessOneDirectoryForAllFiles
        //--------------------------------------·-------------------------------------------
        internal void ReadAllDataFiles(bool ClearData)
        {
            // Zeroing the hourly count makes the check below fail, forcing a full reload.
            if (ClearData) LastHourlyDataArray = 0;
            // A reload is skipped only when more than 10 hourly records exist and the last reload
            // finished under 60 minutes ago; with 10 or fewer records it reloads every time.
            if ((LastHourlyDataArray > 10) && (LastFileReadTime.GetMinutesToNow()) < 60) return;

            //Reads everything from all the files if the last reading is an hour old or there is little data
            LastCPMDataArray = 0;
            // Clearing the key set lets records already summarised in a previous reload be read
            // again rather than rejected as duplicates.
            UniqueTimeIndexDictionary.Clear();
            // The three steps must run in this order: the sort needs every record loaded, and the
            // hourly pass walks SortIndexArray in sorted order.
            ProcessOneDirectoryForAllFiles();

            //Sort the data into the CPM array
            SortByTimeIndex();

            //Now sort this into the hourly array
            AddAllHourlyRecords();

            // The time is stamped only after the rebuild, so an interrupted reload does not hold
            // off the next one.
            LastFileReadTime.SetToNow();
        }//end ReadAllDataFiles
        //--------------------------------------·-------------------------------------------
        private void AddAllHourlyRecords()
        {
            //Now add all the CPM records back into the Hourly record array
            int Cm1 = 0;
            // Starting the running minimum at a very large value lets the first record of each
            // hour replace it; the running maximum starts at 0.
            int Cm2 = 2000000000;
            int Cpms = 0;
            int Recs = 0;
            // -1 marks that no hour has been seen yet, so the first record cannot close a group.
            int LastHr = -1;
            UInt64 FirstMin=0;
            LastHourlyDataArray = 0;

            GeigerCPMRec Rec1;
            ECTime T = new ECTime();
            for (int I1=0; I1<LastCPMDataArray; I1++)
            {
                // Reading through SortIndexArray visits records in ascending time index order.
                Rec1 = CPMDataArray[SortIndexArray[I1]];
                T.SetFromIndex(Rec1.TimeIndex);
                int Hr = T.GetLocalHour();

                //Check for hour mismatch
                if (LastHr >= 0)
                {
                    // Only the local hour number is compared, so a group ends whenever that value
                    // differs from the previous record's.
                    if (LastHr!=Hr)
                    {
                        if (Recs > 0)
                        {
                            StationHourlyCPM Rec2 = new StationHourlyCPM();
                            Rec2.MinCPM = Cm2;
                            Rec2.MaxCPM = Cm1;
                            // Integer division truncates: CPMs 20 and 31 in one hour give Min 20,
                            // Max 31 and Average 25.
                            Rec2.AverageCPM = (Cpms / Recs);
                            // FirstMin is overwritten on every record, so at this point it holds
                            // the time index of the last record of the finished hour.
                            Rec2.TimeIndex = FirstMin;
                            // Location, equalization and hour offset come from Rec1, the first
                            // record of the new hour, not from the group being closed.
                            Rec2.Latitude = Rec1.Latitude;
                            Rec2.Longitude = Rec1.Longitude;
                            Rec2.Altitude = Rec1.Altitude;
                            Rec2.Equalization = Rec1.Equalization;
                            Rec2.HourOffset = Rec1.HourOffset;
                            // A false result means AddHourlyRecord has already cleared the arrays
                            // and told the user, so the pass stops here.
                            if (!AddHourlyRecord(Rec2)) return;
                            Cm1 = 0;
                            Cm2 = 2000000000;
                            Cpms = 0;
                            Recs = 0;
                        }//end if some recs
                    }//end if the hour has changed
                }//end is good LastHr

                //Save the min or max values
                LastHr = Hr;
                FirstMin = Rec1.TimeIndex;
                Cpms += Rec1.CPM;
                Recs++;
                if (Cm2 > Rec1.CPM) Cm2 = Rec1.CPM;
                if (Cm1 < Rec1.CPM) Cm1 = Rec1.CPM;
            }//end doing each rec

            // The last hour never sees an hour change inside the loop, so it is emitted here using
            // the final sorted record for location.
            if (Recs > 0)
            {
                StationHourlyCPM Rec2 = new StationHourlyCPM();
                Rec2.MinCPM = Cm2;
                Rec2.MaxCPM = Cm1;
                Rec2.AverageCPM = (Cpms / Recs);
                Rec2.TimeIndex = FirstMin;
                Rec1 = CPMDataArray[SortIndexArray[LastCPMDataArray - 1]];
                Rec2.Latitude = Rec1.Latitude;
                Rec2.Longitude = Rec1.Longitude;
                Rec2.Altitude = Rec1.Altitude;
                Rec2.Equalization = Rec1.Equalization;
                Rec2.HourOffset = Rec1.HourOffset;
                if (!AddHourlyRecord(Rec2)) return;
            }//end if some recs

            //Be a nice guy and release the CPM record array
            CPMDataArray = null;
            SortIndexArray = null;
            LastCPMDataArray = 0;

        }//end AddAllHourlyRecords
        //--------------------------------------·-------------------------------------------
        private void SortByTimeIndex()
        {
            //Makes a sorted indexes array to get the sorted look
            PleaseWaitForm PL = new PleaseWaitForm();
            try
            {
                PL.Show();
                PL.SetMainText("Sorting data...");
                //Always start with all elements
                SortedDictionary<UInt64, int> Sd = new SortedDictionary<UInt64, int>();

                //Add the first entry for each UI
                int I1;
                UInt64 UI;
                for (I1 = 0; I1 < LastCPMDataArray; I1++)
                {
                    UI = CPMDataArray[I1].TimeIndex;
                    // When two records share a full time index only the first position is kept;
                    // ReadDataFile's shifted-key check already rejects records with identical time
                    // indexes.
                    if (!Sd.ContainsKey(UI))
                    {
                        Sd.Add(UI, I1);
                    }
                }//end adding all the array entries

                //Loop through it by key and save the index as the order of sorting
                int I2 = 0;
                foreach (KeyValuePair<UInt64, int> Kv in Sd)
                {
                    // Positions are written from slot zero in key order; for time indexes 30, 10,
                    // 20 at positions 0, 1, 2 the slots become 1, 2, 0.
                    SortIndexArray[I2] = Kv.Value;
                    I2++;
                    if (I2 >= LastCPMDataArray) break;
                }//end looping through sorted dictionary
            }
            finally
            {
                PL.Hide();
                PL.Dispose(); PL = null;
            }
        }//end SortByTimeIndex
        //--------------------------------------·-------------------------------------------
        internal void RemoveHighestPeak()
        {
            //Removes the highest peak
            if (LastHourlyDataArray < 1) return;
            // Because M starts at 0, only an hour with a MaxCPM above 0 can be chosen.
            int M = 0;
            int P = 0;
            for (int I1 = 0; I1 < LastHourlyDataArray; I1++)
            {
                // The strict comparison keeps the earliest hour when several share the highest
                // MaxCPM.
                if (HourlyDataArray[I1].MaxCPM > M)
                {
                    M = HourlyDataArray[I1].MaxCPM;
                    P = I1;
                }
            }

            if (M > 0)
            {
                // The slot is marked with -1 values instead of being removed, so indexes stay the
                // same and the averages skip it because they require AverageCPM of at least 1;
                // each call removes the next highest remaining hour.
                HourlyDataArray[P].MinCPM = -1;
                HourlyDataArray[P].MaxCPM = -1;
                HourlyDataArray[P].AverageCPM = -1;
            }

        }//end RemoveHighestPeak
        //--------------------------------------·--------------------------------------
        internal int Get30DayAverage()
        {
            //Average the last 30 days...
            Int64 T = 0;
            int M = 0;
            ECTime StartTime = new ECTime();
            StartTime.SetToNow();
            // The window is measured back from the moment of the call, and its start is turned
            // into a time index so it can be compared with each record's TimeIndex.
            StartTime.AddDays(-30);
            UInt64 StartIndex = StartTime.GetIndex();
            for (int I1 = 0; I1 < LastHourlyDataArray; I1++)
            {
                // Hours with an average below 1, including ones marked by RemoveHighestPeak, are
                // left out of both the sum and the count.
                if ((HourlyDataArray[I1].TimeIndex >= StartIndex) && (HourlyDataArray[I1].AverageCPM >= 1))
                {
                    T += HourlyDataArray[I1].AverageCPM;
                    M++;
                }
            }
            // Returning 0 when nothing matched avoids dividing by zero and also covers an empty or
            // unloaded history.
            if (M == 0) return 0;
            // The result is the mean of the hourly averages, not of the raw minutes, truncated:
            // hourly averages 20 and 25 give 22.
            return (int)(T / M);
        }//end Get30DayAverage
        //--------------------------------------·--------------------------------------
        internal int Get365DayAverage()
        {
            //Average the last 365 days...
            Int64 T = 0;
            int M = 0;
            ECTime StartTime = new ECTime();
            StartTime.SetToNow();
            StartTime.AddDays(-365);
            // Same method as Get30DayAverage, with the start moved back 365 days.
            UInt64 StartIndex = StartTime.GetIndex();
            for (int I1 = 0; I1 < LastHourlyDataArray; I1++)
            {
                // The Int64 sum cannot overflow over a year of hourly values, and hours with
                // averages below 1 are skipped as in the 30-day average.
                if ((HourlyDataArray[I1].TimeIndex >= StartIndex) && (HourlyDataArray[I1].AverageCPM >= 1))
                {
                    T += HourlyDataArray[I1].AverageCPM;
                    M++;
                }
            }
            if (M == 0) return 0;
            return (int)(T / M);
        }//end Get365DayAverage
        //--------------------------------------·--------------------------------------
        internal int GetOverallAverage()
        {
            //Average everything...
            Int64 T = 0;
            int M = 0;
            for (int I1 = 0; I1 < LastHourlyDataArray; I1++)
            {
                // No time window applies here; every loaded hour with an average of at least 1
                // counts.
                if (HourlyDataArray[I1].AverageCPM >= 1)
                {
                    T += HourlyDataArray[I1].AverageCPM;
                    M++;
                }
            }
            if (M == 0) return 0;
            // Returns the truncated mean over the whole loaded history, or 0 from the line above
            // when no hour qualifies.
            return (int)(T / M);
        }//end GetOverallAverage
        //--------------------------------------·--------------------------------------
    }//end class LocalHistoryData
}//end namespace TelvoTor
