/*
 * Keeps a compact tab-separated text history of Geiger records in a StringBuilder, one
 * "\r"-terminated line per record. UpdateFromCPMRec writes each line. Any column whose text
 * matches the previous line is written as "~", the shifted time index becomes a "+delta" after the
 * first record, and runs of five or six trailing "~" columns collapse to "^" or "#". ReadDataFile
 * and RemoveOldData undo this encoding and feed each rebuilt record back through UpdateFromCPMRec,
 * so the builder is re-encoded from a clean start. The Previous* fields are the encoder's state
 * and must always match the builder's contents, which is why Clear and Copy reset or copy them
 * together.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace TelvoTor
{
    //------------------------------
    // Reads day history
    //
    internal class HistoryBuilder
    {
        /// <summary>
        /// Five and six "\t~" pairs. Since the seven columns are separated by six tabs, a line
        /// where all six columns after CPM are unchanged, such as "12\t~\t~\t~\t~\t~\t~", becomes
        /// "12#". The six-pair pattern must be replaced before the five-pair one, and expanded
        /// first when reading, or "#" lines would never form.
        /// </summary>
        private const string LatLongReplaceLine = "\t~\t~\t~\t~\t~";
        private const string LatLongReplaceLine2 = "\t~\t~\t~\t~\t~\t~";

        /// <summary>
        /// The private parameterless constructor makes callers supply a form.
        /// </summary>
        private HistoryBuilder() { } // Prevent these.

        private MainForm MForm;

        /// <summary>
        /// Each Previous* field holds the exact text last written for its column. An empty
        /// PreviousCPM means no line has been written since the last Clear.
        /// </summary>
        private string PreviousCPM = "";
        private string PreviousTimeIndex = "";
        private string PreviousLatitude = "";
        private string PreviousLongitude = "";
        private string PreviousAltitude = "";
        private string PreviousEqualization = "";
        private string PreviousHourOffset = "";

        /// <summary>
        /// This is the last record's TimeIndex shifted right by 16. Zero means there is no previous
        /// record, so the next index is written in full rather than as a delta.
        /// </summary>
        private ulong PreviousULongTimeIndex;
        private StringBuilder HistorySBuilder;

        internal HistoryBuilder(MainForm UseForm)
        {
            MForm = UseForm;

            HistorySBuilder = new StringBuilder();
            
        } // End of constructor

        /// <summary>
        /// Lines in the returned text end with "\r" only. SaveDataFile turns them into "\r\n".
        /// </summary>
        internal string GetHistoryString()
        {
            return HistorySBuilder.ToString();
        }

        internal void Clear()
        {
            HistorySBuilder.Length = 0;

            PreviousCPM = "";
            PreviousTimeIndex = "";
            PreviousLatitude = "";
            PreviousLongitude = "";
            PreviousAltitude = "";
            PreviousEqualization = "";
            PreviousHourOffset = "";

            PreviousULongTimeIndex = 0;
        }

        /// <summary>
        /// The text and the encoder state are copied together, so later UpdateFromCPMRec calls on
        /// this instance continue the same "~" and delta chain as CopyFrom.
        /// </summary>
        internal void Copy(HistoryBuilder CopyFrom)
        {
            HistorySBuilder.Length = 0;
            HistorySBuilder.Append(CopyFrom.HistorySBuilder.ToString());

            PreviousCPM = CopyFrom.PreviousCPM;
            PreviousTimeIndex = CopyFrom.PreviousTimeIndex;
            PreviousLatitude = CopyFrom.PreviousLatitude;
            PreviousLongitude = CopyFrom.PreviousLongitude;
            PreviousAltitude = CopyFrom.PreviousAltitude;
            PreviousEqualization = CopyFrom.PreviousEqualization;
            PreviousHourOffset = CopyFrom.PreviousHourOffset;

            PreviousULongTimeIndex = CopyFrom.PreviousULongTimeIndex;
        }

        /// <summary>
        /// Appends one encoded line for Rec. Each column is compared as text with the previous
        /// line, so values that format the same count as unchanged.
        /// </summary>
        internal void UpdateFromCPMRec(GeigerCPMRec Rec)
        {
            // Records with a CPM below 1 produce no line and leave the encoder state unchanged.
            if (Rec.CPM < 1) return;

            string CPM = Rec.CPM.ToString();
            // The low 16 bits of the index are dropped. ReadDataFile and RemoveOldData shift back
            // by 16, so those bits come back as zero.
            ulong ULongTimeIndex = Rec.TimeIndex >> 16;
            string TimeIndex = ULongTimeIndex.ToString();

            // For example, a previous index of 1000 and a new index of 1060 give "+60". An index
            // that goes backwards, or the first record after Clear, is written as an absolute
            // number.
            if ((PreviousULongTimeIndex > 0) && (ULongTimeIndex >= PreviousULongTimeIndex))
            {
                ulong Delta = ULongTimeIndex - PreviousULongTimeIndex;
                TimeIndex = "+" + Delta.ToString();
            }
            PreviousULongTimeIndex = ULongTimeIndex;

            // Values are rounded by the current culture's "N" format before the comparison, so,
            // for example, latitudes that differ only past the fifth decimal produce "~".
            string Latitude = Rec.Latitude.ToString("N5"); // "000.00000";
            string Longitude = Rec.Longitude.ToString("N5"); // "000.00000";
            string Altitude = Rec.Altitude.ToString("N3"); // "000.000";
            string Equalization = Rec.Equalization.ToString("N3"); // "000.000";
            string HourOffset = Rec.HourOffset.ToString(); // "00";
            
            string OutCPM = CPM;
            string OutTimeIndex = TimeIndex;
            string OutLatitude = Latitude;
            string OutLongitude = Longitude;
            string OutAltitude = Altitude;
            string OutEqualization = Equalization;
            string OutHourOffset = HourOffset;

            // The first line after Clear always writes every column in full and seeds the
            // comparison state.
            if(PreviousCPM == "")
            {
                PreviousCPM = CPM;
                PreviousTimeIndex = TimeIndex;
                PreviousLatitude = Latitude;
                PreviousLongitude = Longitude;
                PreviousAltitude = Altitude;
                PreviousEqualization = Equalization;
                PreviousHourOffset = HourOffset;
            }
            else
            {
                // The same rule holds for every column below: a match becomes "~" and keeps the
                // stored value, while a change is written out and becomes the new stored value.
                // Because the delta text is compared too, two equal deltas in a row such as "+60",
                // "+60" store the second as "~".
                if (CPM == PreviousCPM)
                {
                    OutCPM = "~";
                }
                else
                {
                    PreviousCPM = CPM;
                }

                if (TimeIndex == PreviousTimeIndex)
                {
                    OutTimeIndex = "~";
                }
                else
                {
                    PreviousTimeIndex = TimeIndex;
                }

                if (Latitude == PreviousLatitude)
                {
                    OutLatitude = "~";
                }
                else
                {
                    PreviousLatitude = Latitude;
                }
                if (Longitude == PreviousLongitude)
                {
                    OutLongitude = "~";
                }
                else
                {
                    PreviousLongitude = Longitude;
                }
                if (Altitude == PreviousAltitude)
                {
                    OutAltitude = "~";
                }
                else
                {
                    PreviousAltitude = Altitude;
                }

                if (Equalization == PreviousEqualization)
                {
                    OutEqualization = "~";
                }
                else
                {
                    PreviousEqualization = Equalization;
                }

                if (HourOffset == PreviousHourOffset)
                {
                    OutHourOffset = "~";
                }
                else
                {
                    PreviousHourOffset = HourOffset;
                }
            }

            string Out;

            // To save storage space replace
            Out = OutCPM + "\t" + OutTimeIndex + "\t" +
                OutLatitude + "\t" + OutLongitude + "\t" + OutAltitude +
                "\t" + OutEqualization + "\t" + 
                OutHourOffset;

            // These strings to shorter versions to take less file storage space,
            // but should be easy to reverse.
            Out = Out.Replace(LatLongReplaceLine2, "#");
            // For example, "40\t+60\t~\t~\t~\t~\t~" (only the time changed) becomes "40\t+60^".
            Out = Out.Replace(LatLongReplaceLine, "^");

            HistorySBuilder.Append(Out + "\r");
        } // End of UpdateFromCPMRec()

        /// <summary>
        /// Writes the history with Windows line endings. Any exception is swallowed, so a failed
        /// save leaves no sign to the caller.
        /// </summary>
        internal void SaveDataFile(string FileName)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(FileName))
                {
                    // Put \r\n back at the end of each line.
                    string s = HistorySBuilder.ToString();
                    // WriteLine adds one more line break after the last "\r\n", so the file ends
                    // with an empty line. The readers skip it because of their minimum-length
                    // check.
                    s = s.Replace("\r", "\r\n");

                    sw.WriteLine(s);
                }
            }
            catch (Exception)
            {
                return;
            }

        } // End of SaveDataFile()

        /// <summary>
        /// Rebuilds the history from a saved file by decoding each line into a GeigerCPMRec and
        /// re-encoding it. Returns false if the file is missing (with the history left untouched)
        /// or if reading throws.
        /// </summary>
        internal bool ReadDataFile(string FileName)
        {
            if (!File.Exists(FileName)) return false;

            // Clearing resets the encoder, so the first rebuilt record is written in full again.
            Clear();

            // This is the running absolute time index in shifted-down units, used to turn "+delta"
            // text back into absolute values.
            ulong PreviousTimeIndex = 0;

            // The decoder keeps its own Prev* copies, because the Previous* fields are being
            // rewritten by UpdateFromCPMRec during the loop.
            string PrevCPM = "";
            string PrevTimeIndex = "";
            string PrevLatitude = "";
            string PrevLongitude = "";
            string PrevAltitude = "";
            string PrevEqualization = "";
            string PrevHourOffset = "";

            char[] chararr = {'\t'};

            try
            {
                using (StreamReader sr = new StreamReader(FileName))
                {
                    while (sr.Peek() >= 0)
                    {
                        string Line = sr.ReadLine();

                        if ((Line != null) && (Line.Length >= 2))
                        {
                            // Markers are expanded back into their "\t~" runs before splitting,
                            // "#" first, mirroring how they were written.
                            Line = Line.Replace("#", LatLongReplaceLine2);
                            Line = Line.Replace("^", LatLongReplaceLine);

                            string[] strarr = Line.Split(chararr);
                            // Lines with fewer than seven columns are skipped, and they do not
                            // update the decoder's Prev* state.
                            if (strarr.Length >= 7)
                            {
                                string CPM = strarr[0];
                                string TimeIndex = strarr[1];
                                string Latitude = strarr[2];
                                string Longitude = strarr[3];
                                string Altitude = strarr[4];
                                string Equalization = strarr[5];
                                string HourOffset = strarr[6];
                                HourOffset = HourOffset.Trim();

                                // The first full line seeds the decoder. Each later "~" takes the
                                // last explicit text for that column, and explicit text replaces
                                // it, the reverse of UpdateFromCPMRec.
                                if (PrevCPM == "")
                                {
                                    PrevCPM = CPM;
                                    PrevTimeIndex = TimeIndex;
                                    PrevLatitude = Latitude;
                                    PrevLongitude = Longitude;
                                    PrevAltitude = Altitude;
                                    PrevEqualization = Equalization;
                                    PrevHourOffset = HourOffset;
                                }
                                else
                                {
                                    // Copy previous lines
                                    if (CPM == "~")
                                    {
                                        CPM = PrevCPM;
                                    }
                                    else
                                    {
                                        PrevCPM = CPM;
                                    }

                                    if (TimeIndex == "~")
                                    {
                                        TimeIndex = PrevTimeIndex;
                                    }
                                    else
                                    {
                                        PrevTimeIndex = TimeIndex;
                                    }

                                    if (Latitude == "~")
                                    {
                                        Latitude = PrevLatitude;
                                    }
                                    else
                                    {
                                        PrevLatitude = Latitude;
                                    }

                                    if (Longitude == "~")
                                    {
                                        Longitude = PrevLongitude;
                                    }
                                    else
                                    {
                                        PrevLongitude = Longitude;
                                    }

                                    if (Altitude == "~")
                                    {
                                        Altitude = PrevAltitude;
                                    }
                                    else
                                    {
                                        PrevAltitude = Altitude;
                                    }

                                    if (Equalization == "~")
                                    {
                                        Equalization = PrevEqualization;
                                    }
                                    else
                                    {
                                        PrevEqualization = Equalization;
                                    }

                                    if (HourOffset == "~")
                                    {
                                        HourOffset = PrevHourOffset;
                                    }
                                    else
                                    {
                                        PrevHourOffset = HourOffset;
                                    }
                                }

                                GeigerCPMRec Rec = new GeigerCPMRec();

                                try
                                {
                                    // A CPM that fails to parse or is below 1 skips the record.
                                    // The Prev* text state above has already been updated, so
                                    // later "~" columns still resolve.
                                    Rec.CPM = int.Parse(CPM);
                                    if (Rec.CPM < 1) continue;
                                }
                                catch (Exception)
                                {
                                    continue;
                                }

                                try
                                {
                                    // A delta is added to the last absolute index. For example,
                                    // 1000 followed by "+60" gives 1060. An absolute value
                                    // replaces the running index.
                                    if (TimeIndex.StartsWith("+"))
                                    {
                                        TimeIndex = TimeIndex.Replace("+", "");
                                        ulong Delta = (ulong)Int64.Parse(TimeIndex);
                                        Rec.TimeIndex = PreviousTimeIndex + Delta;
                                    }
                                    else
                                    {
                                        Rec.TimeIndex = (ulong)Int64.Parse(TimeIndex);
                                    }

                                    // The running index is updated before the remaining columns
                                    // are parsed, so a record dropped later for a bad latitude
                                    // still advances the time chain for the next "+delta".
                                    PreviousTimeIndex = Rec.TimeIndex;

                                    // Shifting back by 16 restores the scale of
                                    // GeigerCPMRec.TimeIndex, with the low 16 bits as zero.
                                    Rec.TimeIndex = Rec.TimeIndex << 16;
                                }
                                catch (Exception)
                                {
                                    continue;
                                }

                                try
                                {
                                    // Parsed as double with the current culture and stored as
                                    // float. Unparseable text drops the record.
                                    Rec.Latitude = (float) Double.Parse(Latitude);
                                }
                                catch (Exception)
                                {
                                    continue;
                                }

                                try
                                {
                                    Rec.Longitude = (float) Double.Parse(Longitude);
                                }
                                catch (Exception)
                                {
                                    continue;
                                }

                                try
                                {
                                    Rec.Altitude = (float) Double.Parse(Altitude);
                                }
                                catch (Exception)
                                {
                                    continue;
                                }

                                try
                                {
                                    Rec.Equalization = (float) Double.Parse(Equalization);
                                }
                                catch (Exception)
                                {
                                    continue;
                                }

                                try
                                {
                                    Rec.HourOffset = int.Parse(HourOffset);
                                }
                                catch (Exception)
                                {
                                    continue;
                                }

                                // Re-encoding through UpdateFromCPMRec appends the record to the
                                // cleared builder and rebuilds the encoder state.
                                UpdateFromCPMRec(Rec);

                            } // End is a good line. 
                        } // End if NOT end of file.
                    } // End while (sr.Peek() >= 0)
                } // End of using StreamReaderr
            }    // End of TRY
            catch (Exception)
            {
                // Any exception, including one from opening the file, returns false. Records
                // appended before the failure stay in the builder.
                return false;
            }

            return true;
        } // End of ReadDataFile()

        /// <summary>
        /// Rebuilds the history keeping only records whose shifted time index is at least the index
        /// of the moment Minutes ago. It uses the same decoding as ReadDataFile, but works on the
        /// builder's own text.
        /// </summary>
        internal void RemoveOldData(int Minutes)
        {
            ECTime Now = new ECTime();
            Now.SetToNow();
            // Actually Minutes in the past
            Now.AddMinutes(-Minutes);

            // This cutoff is compared with Rec.TimeIndex after the shift back by 16.
            ulong MinimumAllowedIndex = Now.GetIndex();

            // The text is captured before Clear, because Clear empties the builder that is about
            // to be rebuilt.
            string InString = HistorySBuilder.ToString();

            Clear();

            // Get lines.
            string Temp = InString;

            char[] chararr = { '\r' };

            // Lines end in "\r", so the last element is empty and is then skipped by the length
            // check.
            string[] strarr = Temp.Split(chararr);

            if (strarr.Length < 1) return;

            ulong PreviousTimeIndex = 0;

            string PrevCPM = "";
            string PrevTimeIndex = "";
            string PrevLatitude = "";
            string PrevLongitude = "";
            string PrevAltitude = "";
            string PrevEqualization = "";
            string PrevHourOffset = "";

            try
            {
                for (int i = 0; i < strarr.Length; i++)
                {
                    string Line = strarr[i];

                    if ((Line != null) && (Line.Length >= 2))
                    {
                        Line = Line.Replace("#", LatLongReplaceLine2);
                        Line = Line.Replace("^", LatLongReplaceLine);

                        char[] tabarr = { '\t' };
                        string[] subarr = Line.Split(tabarr);
                        if (subarr.Length >= 7)
                        {
                            string CPM = subarr[0];
                            string TimeIndex = subarr[1];
                            string Latitude = subarr[2];
                            string Longitude = subarr[3];
                            string Altitude = subarr[4];
                            string Equalization = subarr[5];
                            string HourOffset = subarr[6];
                            HourOffset = HourOffset.Trim();

                            if (PrevCPM == "")
                            {
                                PrevCPM = CPM;
                                PrevTimeIndex = TimeIndex;
                                PrevLatitude = Latitude;
                                PrevLongitude = Longitude;
                                PrevAltitude = Altitude;
                                PrevEqualization = Equalization;
                                PrevHourOffset = HourOffset;
                            }
                            else
                            {
                                // Copy previous lines
                                if (CPM == "~")
                                {
                                    CPM = PrevCPM;
                                }
                                else
                                {
                                    PrevCPM = CPM;
                                }

                                if (TimeIndex == "~")
                                {
                                    TimeIndex = PrevTimeIndex;
                                }
                                else
                                {
                                    PrevTimeIndex = TimeIndex;
                                }

                                if (Latitude == "~")
                                {
                                    Latitude = PrevLatitude;
                                }
                                else
                                {
                                    PrevLatitude = Latitude;
                                }

                                if (Longitude == "~")
                                {
                                    Longitude = PrevLongitude;
                                }
                                else
                                {
                                    PrevLongitude = Longitude;
                                }

                                if (Altitude == "~")
                                {
                                    Altitude = PrevAltitude;
                                }
                                else
                                {
                                    PrevAltitude = Altitude;
                                }

                                if (Equalization == "~")
                                {
                                    Equalization = PrevEqualization;
                                }
                                else
                                {
                                    PrevEqualization = Equalization;
                                }

                                if (HourOffset == "~")
                                {
                                    HourOffset = PrevHourOffset;
                                }
                                else
                                {
                                    PrevHourOffset = HourOffset;
                                }
                            }

                            GeigerCPMRec Rec = new GeigerCPMRec();

                            try
                            {
                                Rec.CPM = int.Parse(CPM);
                                if (Rec.CPM < 1) continue;
                            }
                            catch (Exception)
                            {
                                continue;
                            }

                            try
                            {
                                if (TimeIndex.StartsWith("+"))
                                {
                                    TimeIndex = TimeIndex.Replace("+", "");
                                    ulong Delta = (ulong)Int64.Parse(TimeIndex);
                                    Rec.TimeIndex = PreviousTimeIndex + Delta;
                                }
                                else
                                {
                                    Rec.TimeIndex = (ulong)Int64.Parse(TimeIndex);
                                }

                                PreviousTimeIndex = Rec.TimeIndex;

                                Rec.TimeIndex = Rec.TimeIndex << 16;

                                // Old records are dropped only after PreviousTimeIndex has
                                // advanced, so "+delta" values on the newer lines that follow
                                // still decode to the right absolute index.
                                if (Rec.TimeIndex < MinimumAllowedIndex) continue;
                            }
                            catch (Exception)
                            {
                                continue;
                            }

                            try
                            {
                                Rec.Latitude = (float) Double.Parse(Latitude);
                            }
                            catch (Exception)
                            {
                                continue;
                            }

                            try
                            {
                                Rec.Longitude = (float) Double.Parse(Longitude);
                            }
                            catch (Exception)
                            {
                                continue;
                            }

                            try
                            {
                                Rec.Altitude = (float) Double.Parse(Altitude);
                            }
                            catch (Exception)
                            {
                                continue;
                            }

                            try
                            {
                                Rec.Equalization = (float) Double.Parse(Equalization);
                            }
                            catch (Exception)
                            {
                                continue;
                            }

                            try
                            {
                                Rec.HourOffset = int.Parse(HourOffset);
                            }
                            catch (Exception)
                            {
                                continue;
                            }

                            UpdateFromCPMRec(Rec);

                        } // End if a good line
                    } // End if a line is available
                } // End of for all lines
            }    // End of TRY
            catch (Exception)
            {
                // Exceptions are swallowed. The builder keeps whatever was rebuilt before the
                // failure, and the lines after it are lost.
                ;
            }

        } // End of RemoveOldData(int Minutes)
    }// End of class
}
