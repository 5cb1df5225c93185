/*
 * Parses a station's daily history, delivered as one string of '@'-separated lines, into an array
 * of Geiger count records plus a separate index array that orders them by time.
 * AddFromDailyDateLine expands each line's shorthand and rebuilds absolute times from deltas. It
 * drops pre-2010 and repeated timestamps, then passes each record to AddStationDailyRecord, which
 * grows the storage as needed. SortByTimeIndex then reorders only the index array, so callers read
 * DailyDataArray[SortIndexArray[i]] for i below GetLastDailyDataArray(). The arrays are reused
 * between calls and dropped by FreeEverything or by a storage failure.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace TelvoTor {
    internal class StationDailyHistoryData {
        MainForm MForm;
        /// <summary>
        /// Records in arrival order; only the first LastDailyDataArray entries are valid.
        /// </summary>
        GeigerCPMRec[] DailyDataArray;
        /// <summary>
        /// Positions into DailyDataArray, ordered by TimeIndex once SortByTimeIndex has run.
        /// </summary>
        int[] SortIndexArray;
        /// <summary>
        /// Count of valid records, which is also the next free slot.
        /// </summary>
        int LastDailyDataArray;
        CysaNiaStation Station;
        /// <summary>
        /// Set to the current time at the start of each parse.
        /// </summary>
        ECTime LastDownloadTime;
        // ------------------------------------------------------------------------------
        StationDailyHistoryData() {

        }
        internal StationDailyHistoryData(MainForm UseForm, CysaNiaStation UseStation) {
            MForm = UseForm;
            Station = UseStation;

            LastDownloadTime = new ECTime();
        }
        // ------------------------------------------------------------------------------
        internal void FreeEverything() {
            LastDailyDataArray = 0;
            DailyDataArray = null;
            SortIndexArray = null;
        }
        // ------------------------------------------------------------------------------
        internal int GetLastDailyDataArray() { return LastDailyDataArray; }
        internal GeigerCPMRec[] GetDailyDataArray() { return DailyDataArray; }
        internal int[] GetSortIndexArray() { return SortIndexArray; }
        // ------------------------------------------------------------------------------
        private bool AddStationDailyRecord(GeigerCPMRec Rec) {
            // Records with CPM below 1 are dropped but still reported as success.
            if (Rec.CPM < 1) { return true; }

            try {
                if (DailyDataArray == null) {
                    LastDailyDataArray = 0;
                    // Allocated on first use, in blocks of 8192.
                    DailyDataArray = new GeigerCPMRec[1024 * 8];
                    SortIndexArray = new int[DailyDataArray.Length];
                }

                ref GeigerCPMRec R = ref DailyDataArray[LastDailyDataArray];
                R = Rec;
                // Each new record starts with its own position as its index; ordering is applied
                // later by SortByTimeIndex.
                SortIndexArray[LastDailyDataArray] = LastDailyDataArray;
                LastDailyDataArray++;
                // Growth happens one slot early. With 8192 slots, the 8191st record brings the
                // count to 8191, and 8191 + 1 >= 8192, so both arrays grow to 16384 together and
                // stay the same length.
                if (LastDailyDataArray + 1 >= DailyDataArray.Length) {
                    try {
                        Array.Resize(ref DailyDataArray, DailyDataArray.Length + (1024 * 8));
                        Array.Resize(ref SortIndexArray, DailyDataArray.Length);
                    } catch {
                        // On failure all stored records are discarded, not only the new one.
                        LastDailyDataArray = 0;
                        DailyDataArray = null;
                        SortIndexArray = null;
                        MessageBox.Show("Error: Not enough memory for the DailyDataArray arrays.", "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                return true;

            } catch (Exception MyException) {
                LastDailyDataArray = 0;
                DailyDataArray = null;
                SortIndexArray = null;
                MessageBox.Show("Error in AddDailyDataRec():\r\n" + MyException.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        // ------------------------------------------------------------------------------
        internal void SortByTimeIndex() {
            // Done is set when a pass swaps something, so passes repeat until one finds the order
            // already correct; with zero or one record no comparison runs.
            bool Done;

            do {
                Done = false;

                for (int i = 0; i < LastDailyDataArray - 1; i++) {
                    // Only indices move; the records themselves stay in insertion order.
                    if (DailyDataArray[SortIndexArray[i]].TimeIndex > DailyDataArray[SortIndexArray[i + 1]].TimeIndex) {
                        int TempIndex = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = TempIndex;
                        Done = true;
                    }
                }
            } while (Done);
        }
        // ------------------------------------------------------------------------------

        internal void AddFromDailyDateLine(string DailyLine) {

            LastDownloadTime.SetToNow();

            // Reuses the existing arrays, overwriting earlier records from slot zero.
            LastDailyDataArray = 0;
            // Local, so duplicate detection covers only one call; it is keyed by time in seconds.
            SortedDictionary<ulong, int> Dict = new SortedDictionary<ulong, int>();

            try {
                string[] Lines = DailyLine.Split('@');
                if (Lines.Length < 1) { MForm.ShowRNMsgStatus("Lines.Length < 1 for DailyLine."); return; }

                char[] TabDelim = { '\t' };
                ECTime ECT = new ECTime();

                int Fields = 7;
                string[] LastFields = new string[Fields];
                string[] CurFields = new string[Fields];
                ulong LastTime = 0;

                for (int ln = 0; ln < Lines.Length; ln++) {

                    // Progress is shown on every eighth line.
                    if ((ln & 0x07) == 0) {
                        MForm.ShowDailyFileWaitForm("Updating data: " + ln.ToString("N0"));
                    }

                    string ThisLine = Lines[ln];
                    if (ThisLine.Length < 2) { continue; }
                    // '^' stands for five repeated fields and '#' for six. So "12\t+30^" becomes
                    // CPM 12, time +30, and fields 2 to 6 copied from the previous line, while
                    // "12#" also copies the time field.
                    ThisLine = ThisLine.Replace("^", "\t~\t~\t~\t~\t~");
                    ThisLine = ThisLine.Replace("#", "\t~\t~\t~\t~\t~\t~");

                    string[] Fld = ThisLine.Split(TabDelim);
                    if (Fld.Length < Fields) { continue; }

                    for (int i = 0; i < Fields; i++) {
                        // A "~" takes the previous line's value for that column, and the resolved
                        // value becomes the one the next line inherits.
                        if (Fld[i] == "~") {
                            CurFields[i] = LastFields[i];
                        } else {
                            CurFields[i] = Fld[i];
                        }
                        LastFields[i] = CurFields[i];
                    }

                    GeigerCPMRec CPMRec = new GeigerCPMRec();

                    // CPM
                    string Pf = CurFields[0];
                    // Commas are stripped so that thousands separators parse.
                    Pf = Pf.Replace(",", "");
                    try { CPMRec.CPM = int.Parse(Pf); } catch { continue; }

                    // Time Index
                    try {
                        string BufTimeStr = CurFields[1];
                        ulong BufTime;

                        // The first parsed time is absolute; later ones prefixed with "+" are
                        // deltas from the previous time, so 1000 followed by "+30" gives 1030. A
                        // copied "+30" adds another 30.
                        if (LastTime == 0) {
                            BufTime = (ulong)long.Parse(BufTimeStr);
                        } else {
                            if (BufTimeStr.StartsWith("+")) {
                                string BufTimeStrTrimmed = BufTimeStr.Replace("+", "");
                                BufTime = (ulong)long.Parse(BufTimeStrTrimmed);
                                BufTime += LastTime;
                            } else {
                                BufTime = (ulong)long.Parse(BufTimeStr);
                            }
                        }

                        LastTime = BufTime;

                        // Seconds are shifted into the upper bits of TimeIndex; the duplicate
                        // check below shifts them back down to form its key.
                        CPMRec.TimeIndex = BufTime << 16;
                    } catch { continue; }


                    ECT.SetFromIndex(CPMRec.TimeIndex);
                    // Records dated before 2010 in local time are ignored.
                    if (ECT.GetLocalYear() >= 2010) {
                        // only add these times once, since some may be duplicated
                        ulong HashIndex = CPMRec.TimeIndex >> 16;
                        if (!Dict.ContainsKey(HashIndex)) {
                            // The time is marked as seen before the other fields are parsed. If
                            // one of them fails, later lines with the same time are skipped too.
                            Dict[HashIndex] = 1;
                            // Latitude
                            Pf = CurFields[2];
                            Pf = Pf.Replace(",", "");
                            try { CPMRec.Latitude = (float)Double.Parse(Pf, CultureInfo.InvariantCulture); } catch { continue; }

                            // Longitude
                            Pf = CurFields[3];
                            Pf = Pf.Replace(",", "");
                            try { CPMRec.Longitude = (float)Double.Parse(Pf, CultureInfo.InvariantCulture); } catch { continue; }

                            // Altitude
                            Pf = CurFields[4];
                            Pf = Pf.Replace(",", "");
                            try { CPMRec.Altitude = (float)Double.Parse(Pf, CultureInfo.InvariantCulture); } catch { continue; }

                            // Tube Equalization
                            Pf = CurFields[5];
                            Pf = Pf.Replace(",", "");
                            try { CPMRec.Equalization = (float)Double.Parse(Pf, CultureInfo.InvariantCulture); } catch { continue; }

                            // HourOffset
                            Pf = CurFields[6];
                            Pf = Pf.Replace(",", "");
                            // A bad hour offset falls back to 0 rather than dropping the record.
                            try { CPMRec.HourOffset = int.Parse(Pf); } catch { CPMRec.HourOffset = 0; }

                            // The return value is ignored; after a storage failure the arrays are
                            // null, so the next record starts a fresh allocation at slot zero.
                            AddStationDailyRecord(CPMRec);
                        }
                    }
                }

                // Reached only when the loop completes; an exception outside the per-field
                // handlers ends the parse with the records stored so far left unsorted.
                SortByTimeIndex();
            } catch (Exception) { }
        }
    }
}
