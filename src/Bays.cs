/*
 * Loads, builds and draws filled outlines of bays and lakes. The data lives in three linked
 * stores. VertexArray holds each distinct point once, as lat/lon plus a unit-sphere X/Y/Z.
 * VertexIndexArray holds runs of positions into VertexArray. Each LakeRec names one run by its
 * BeginVertex and EndVertex slots. ImportFromXYZTextFile builds these from a text file of
 * semicolon-separated coordinates in two passes, and the Write*Binary methods save them;
 * ReadAndSetupData reloads the three binary files, checks every index and caches each lake's
 * lat/lon bounds. Draw and DrawDetailed then cull by those bounds and fill each outline as a
 * polygon.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Each ...Last field counts the filled slots of its array, and the arrays are kept larger than
    /// that count, so every loop must stop at the count, never at Length.
    /// </summary>
    class Bays
    {
        const double OneMeterScale = 111319.0;  //Number of meters in one degree at at the equator.
        /// <summary>
        /// Degrees are multiplied by this and truncated to build integer vertex keys, so points
        /// that fall in the same 1/1113.19-degree step on both axes share a key and collapse to one
        /// vertex; for example 41.5 degrees gives 46197.385, kept as 46197.
        /// </summary>
        const double ConversionScale = 1113.19;

        /// <summary>
        /// Supplies the map data directory used for every binary and text file path.
        /// </summary>
        private MainForm MForm;
        /// <summary>
        /// Filled by ImportVertexDictionaryFromXYZTextFile only with names from records whose state
        /// is AK; every value is 0, so only the sorted keys carry information.
        /// </summary>
        internal SortedDictionary<string, int> LakeNamesDictionary;

        /// <summary>
        /// Lake records in the order they were added; only the first LakeArrayLast slots are live,
        /// and AddLakeRec grows the array 1024 slots at a time.
        /// </summary>
        private LakeRec[] LakeArray = null;
        private int LakeArrayLast = 0;

        /// <summary>
        /// Distinct points, in ascending key order after a text import or in file order after a
        /// binary read; VertexIndexArray values are positions in this array.
        /// </summary>
        private VertexRec[] VertexArray = null;
        private int VertexArrayLast;

        /// <summary>
        /// Concatenated outline runs: slots BeginVertex through EndVertex of a LakeRec, inclusive,
        /// hold positions in VertexArray, so one vertex can be shared by several outlines.
        /// </summary>
        private int[] VertexIndexArray = null;
        private int VertexIndexArrayLast;

        /// <summary>
        /// Import-only maps from packed lat/lon key to the vertex and then to its slot in
        /// VertexArray; because they are SortedDictionary, enumeration and so VertexArray order are
        /// ascending by key.
        /// </summary>
        SortedDictionary<ulong, VertexRec> VertexDictionary;
        SortedDictionary<ulong, int> VertexIndexDictionary;

        public Bays(MainForm UseForm)
        {
            MForm = UseForm;
        }
        /// <summary>
        /// Drops all three arrays and zeroes their counts, so the next Add call allocates a fresh
        /// array; the import dictionaries and LakeNamesDictionary are left untouched.
        /// </summary>
        internal void FreeEverything()
        {
            LakeArray = null;
            LakeArrayLast = 0;
            VertexArray = null;
            VertexArrayLast = 0;
            VertexIndexArray = null;
            VertexIndexArrayLast = 0;
        }
        /// <summary>
        /// Read and setup the data in all the binary file.  If there is an error, set the vars to empty.
        /// </summary>
        /// <returns>Returns true if there are no erorrs.</returns>
        internal bool ReadAndSetupData()
        {
            //Read all the binary files
            if (!ReadVertexesBinary(MForm.GetMapDataDirectory2() +"\\BaysLakesVertex.rnd"))
            {
                // Order matters: vertexes, then indexes, then lake records, each reader resetting
                // only its own count and appending through the Add methods. Any failure frees
                // everything so the draw methods see no lakes instead of half-loaded data.
                FreeEverything();
                return false;
            }
            if (!ReadVertexIndexesBinary(MForm.GetMapDataDirectory2() + "\\BaysLakesVertexIndex.rnd")) 
            {
                FreeEverything();
                return false;
            }
            if (!ReadLakeRecsBinary(MForm.GetMapDataDirectory2() + "\\BaysLakesRecs.rnd")) 
            {
                FreeEverything();
                return false;
            }

            //Quick error check
            if (!DataLoadedIsValid())
            {
                // The check runs only after all three reads because it tests lake ranges against
                // both the index count and the vertex count.
                FreeEverything();
                //Tell the user that bad data must have been downloaded
                String Msg = "The map data for Bays/Lakes is not valid. You can download new map data on the map screen by going to the menu: File -> Download Map Data.";
                MessageBox.Show(Msg, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //Set the min and max Lat and long for the lake recs
            SetUpMinMaxLongLat();

            return true;

        }
        /// <summary>
        /// Appends one vertex, creating a 16384-slot array on first use. After each append the
        /// array grows by another 16384 once the count reaches Length - 1, so one empty slot always
        /// remains: with Length 16384 the 16383rd append grows it to 32768. An allocation failure
        /// frees everything, shows a message and returns false.
        /// </summary>
        internal bool AddVertexRec(VertexRec Rec)
        {
            if (VertexArray == null) {
                VertexArrayLast = 0;
                try {
                    VertexArray = new VertexRec[16384];
                }
                catch (Exception ex) {
                    FreeEverything();
                    MessageBox.Show("Not enough memory for the Lake arrays.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            VertexArray[VertexArrayLast] = Rec;
            VertexArrayLast++;
            if (VertexArrayLast + 1 >= VertexArray.Length)
            {
                try
                {
                    Array.Resize(ref VertexArray, VertexArray.Length + 16384);
                }
                catch (Exception ex)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory to resize the Lake arrays.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Same growth scheme as AddVertexRec, for the int runs; values are stored without any
        /// range check, which DataLoadedIsValid performs later.
        /// </summary>
        internal bool AddVertexIndex(int Index)
        {
            if (VertexIndexArray == null)
            {
                VertexIndexArrayLast = 0;
                try
                {
                    VertexIndexArray = new int[16384];
                }
                catch (Exception ex)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory for the Lake arrays.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            VertexIndexArray[VertexIndexArrayLast] = Index;
            VertexIndexArrayLast++;
            if (VertexIndexArrayLast + 1 >= VertexIndexArray.Length)
            {
                try
                {
                    Array.Resize(ref VertexIndexArray, VertexIndexArray.Length + 16384);
                }
                catch (Exception ex)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory to resize the Lake arrays.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Appends a lake in 1024-slot steps. A null Name is refused with false before storing,
        /// which makes ReadLakeRecsBinary stop and fail; a null State is stored as an empty string
        /// so the string operations in FindLakes and WriteLakesBinary get a non-null value.
        /// </summary>
        internal bool AddLakeRec(LakeRec Rec)
        {
            if (LakeArray == null)
            {
                LakeArrayLast = 0;
                try
                {
                    LakeArray = new LakeRec[1024];
                }
                catch (Exception ex)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory for the Lake arrays.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

            }
            if (Rec.Name == null) return false;
            if (Rec.State == null) Rec.State = "";

            LakeArray[LakeArrayLast] = Rec;
            LakeArrayLast++;
            if (LakeArrayLast + 1 >= LakeArray.Length)
            {
                try
                {
                    Array.Resize(ref LakeArray, LakeArray.Length + 1024);
                }
                catch (Exception ex)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory to resize the Lake arrays.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// First import pass. It reads the file line by line, tracks the current FEATURE, STATE and
        /// NAME from key=value lines, and turns each qualifying "longitude;latitude" line into a
        /// VertexRec keyed by its packed coordinates. Repeated keys are dropped. The sorted
        /// dictionary is then copied into VertexArray, and each key is mapped to its slot for the
        /// second pass. Counts go to a status window and a message box.
        /// </summary>
        internal bool ImportVertexDictionaryFromXYZTextFile(string InFile)
        {
            if (!File.Exists(InFile))
            {
                MessageBox.Show("The file was not found:\r\n" + InFile, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // New dictionaries on each import, so keys from an earlier run cannot suppress
            // vertices from this one.
            VertexDictionary = new SortedDictionary<ulong, VertexRec>();
            VertexIndexDictionary = new SortedDictionary<ulong, int>();
            LakeNamesDictionary = new SortedDictionary<string, int>();

            StatusForm SForm = new StatusForm();
            SForm.Show();
            SForm.Update();
            SForm.ShowStatus("Making the dictionary...");
            // Counts are reset but the arrays are kept, so a repeat import overwrites earlier
            // slots in place.
            LakeArrayLast = 0;

            VertexArrayLast = 0;
            VertexIndexArrayLast = 0;

            // TotalCoordinates counts qualifying coordinate lines; its difference from
            // TotalCoordinatesAdded is how many lines merged into an existing key.
            int TotalCoordinates = 0;
            int TotalCoordinatesAdded = 0;

            char[] SplitChar = { ';' };
            char[] SplitChar2 = { '=' };

            string InLine;
            string[] InLineArray;
            try
            {
                using (StreamReader sr = new StreamReader(InFile))
                {
                    string FeatureString = "Unknown";
                    string State = "Unknown";
                    string Name = "";
                    while (sr.Peek() >= 0)
                    {
                        // When CheckEvents returns false the import stops at once and returns
                        // false, leaving the dictionaries partly filled.
                        if (!SForm.CheckEvents()) { return false; }
                        InLine = sr.ReadLine();
                        InLine = InLine.Trim();
                        if (InLine == "") continue;
                        if (InLine.Contains("="))
                        {
                            if (InLine.Contains("DESCRIPTION="))
                            {
                                // A DESCRIPTION= line starts a new record; setting the feature to
                                // a value that passes neither filter drops coordinate lines until
                                // the record's FEATURE= line arrives.
                                FeatureString = "New Record";
                                continue;
                            }
                            else if (InLine.Contains("STATE="))
                            {
                                // Only the text after the first '=' is kept; a line "STATE="
                                // splits into two parts and so gives an empty state rather than
                                // "Unknown".
                                InLineArray = InLine.Split(SplitChar2);
                                if (InLineArray.Length < 2)
                                {
                                    State = "Unknown";
                                    continue;
                                }
                                State = InLineArray[1].Trim();
                                continue;
                            }
                            else if (InLine.Contains("FEATURE="))
                            {
                                InLineArray = InLine.Split(SplitChar2);
                                if (InLineArray.Length < 2)
                                {
                                    FeatureString = "Unknown";
                                    continue;
                                }
                                FeatureString = InLineArray[1].Trim();
                                continue;
                            }
                            else if (InLine.Contains("NAME="))
                            {
                                InLineArray = InLine.Split(SplitChar2);
                                if (InLineArray.Length < 2) continue;
                                Name = InLineArray[1].Trim();
                                // Placeholder names become empty, which the Name check below
                                // treats as unnamed and skips.
                                if (Name == "NONE GIVEN" || Name == "N/A") Name = "";
                                continue;
                            }
                        }
                        // Only lines holding a ';' are coordinates; key=value lines that matched
                        // none of the keys above also reach here and are dropped unless they
                        // contain one.
                        if (!InLine.Contains(";")) continue;
                        if (Name == "") continue;
                        // Only these two exact feature values are imported.
                        if (FeatureString != "Bay or Estuary or Ocean" && FeatureString != "Lake") continue;
                        Boolean Dup = FeatureString.Contains("Hudson");
                        if (Dup)
                        {
                            SForm.ShowStatus("Hudson: " + FeatureString);
                        }
                        if (State == "AK")  //Alaska is so huge that most lakes are outside any of the original thresholds
                        {
                            // AK records only add their name to LakeNamesDictionary and contribute
                            // no vertices.
                            if (!LakeNamesDictionary.ContainsKey(Name)) { LakeNamesDictionary.Add(Name, 0); }
                            continue;
                        }
                        // A name must pass Utility.IsInLakeNamesList before its coordinates are
                        // used.
                        if (!Utility.IsInLakeNamesList(Name)) continue;

                        // The first field is parsed as longitude and the second as latitude; the
                        // parsers signal a value they cannot read with a result above 999.
                        InLineArray = InLine.Split(SplitChar);
                        if (InLineArray.Length < 2) continue;
                        string DegString = InLineArray[0];
                        string LatString = InLineArray[1];
                        double TempLong = Utility.GetLongFromDegreeMinSec(DegString);
                        // Rejected values are echoed to the status window and the line is skipped.
                        if (TempLong > 999.0) 
                        {
                            SForm.ShowStatus("LongS: " + DegString);
                            SForm.ShowStatus("Lon: " + TempLong.ToString("N5")); 
                            continue; 
                        }
                        double TempLat = Utility.GetLatFromDegreeMinSec(LatString);
                        if (TempLat > 999.0) 
                        {
                            SForm.ShowStatus("LatS: " + LatString);
                            SForm.ShowStatus("Lat: " + TempLat.ToString("N5")); 
                            continue; 
                        }

                        // Signed degrees are kept for the key, since TempLat and TempLong are
                        // turned into radians below.
                        double StoreLat = TempLat;
                        double StoreLong = TempLong;

                        VertexRec Rec = new VertexRec();
                        Rec.Lat = (float)TempLat;
                        Rec.Lon = (float)TempLong;
                        //Convert to unit sphere
                        TempLong *= (Math.PI / 180.0);
                        TempLat *= (Math.PI / 180.0);
                        //Delta { cos(Lat)*sin(Long), sin(Lat), cos(Lat)*cos(Long) }
                        Rec.X = (float)(Math.Sin(TempLong) * Math.Cos(TempLat));
                        Rec.Y = (float)(Math.Sin(TempLat));
                        Rec.Z = (float)(Math.Cos(TempLong) * Math.Cos(TempLat));

                        // Each coordinate becomes a 32-bit scaled magnitude with bit 31
                        // (2147483648) marking a negative value; latitude fills the high 32 bits
                        // of the key and longitude the low 32. Example: 41.5, -71.4 gives 46197
                        // and 79481 | 2147483648 = 2147563129, so the key is (46197 << 32) |
                        // 2147563129.
                        ulong LongLongS;
                        ulong LatLatS;
                        if (StoreLat < 0)
                        {
                            LatLatS = (ulong)((-StoreLat) * ConversionScale);
                            LatLatS |= 2147483648;
                        }
                        else
                        {
                            LatLatS = (ulong)((StoreLat) * ConversionScale);
                        }
                        if (StoreLong < 0)
                        {
                            LongLongS = (ulong)((-StoreLong) * ConversionScale);
                            LongLongS |= 2147483648;
                        }
                        else
                        {
                            LongLongS = (ulong)((StoreLong) * ConversionScale);
                        }
                        ulong VertexIndex = LatLatS;
                        VertexIndex <<= 32;
                        VertexIndex |= LongLongS;

                        TotalCoordinates++;
                        // A key already seen, from any record, keeps its first VertexRec;
                        // TotalCoordinatesAdded counts only new keys.
                        if (VertexDictionary.ContainsKey(VertexIndex)) continue;
                        TotalCoordinatesAdded++;
                        VertexDictionary.Add(VertexIndex, Rec);
                    }  //end while
                }  //end using
            }  //end try
            catch (Exception ex)
            {
                MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //Add vertexes to original array
            //Set up dictionary of indexes
            foreach (KeyValuePair<ulong, VertexRec> KVP in VertexDictionary)
            {
                // Enumeration is in ascending key order, and each vertex lands at VertexArrayLast
                // - 1 right after AddVertexRec; that slot is what the second pass writes into
                // VertexIndexArray.
                AddVertexRec(KVP.Value);
                VertexIndexDictionary.Add(KVP.Key, VertexArrayLast - 1);
            }

            //Print sorted names
            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            SForm.ShowStatus("Sorted bay and lake names:");
            // Lists the AK names gathered above, already in sorted order.
            foreach (KeyValuePair<string, int> KVP in LakeNamesDictionary)
            {
                SForm.ShowStatus(KVP.Key);
            }
            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");

            SForm.ShowStatus("VertexArrayLast: " + VertexArrayLast.ToString("N0"));
            SForm.ShowStatus("VertexIndexArrayLast: " + VertexIndexArrayLast.ToString("N0"));
            SForm.ShowStatus("TotalCoordinates: " + TotalCoordinates.ToString("N0"));
            SForm.ShowStatus("TotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString("N0"));
            // This message box blocks until dismissed, so the second pass in ImportFromXYZTextFile
            // starts only afterwards.
            MessageBox.Show("TotalCoordinates: " + TotalCoordinates.ToString("N0") + "\r\nTotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString("N0"), "GeigerGraph", MessageBoxButtons.OK);
            return true;
        }
        /// <summary>
        /// To use this, you need the data file Bays5.txt, which came from http://geonames.usgs.gov/domestic/download_data.htm
        /// States and Regions -> UNITED STATES -> Rhode Island -> Rhode Island Features
        /// </summary>
        /// <param name="InFile"></param>
        /// <returns></returns>
        internal bool ImportFromXYZTextFile(string InFile)
        {
            // Second import pass over the same file. It relies on the first pass having filled
            // VertexArray and VertexIndexDictionary. For each DESCRIPTION-delimited record it
            // appends the VertexArray slots of its qualifying coordinates to VertexIndexArray,
            // then saves a LakeRec spanning them. Records with too few points, empty names or
            // other features produce no LakeRec.
            if (!File.Exists(InFile))
            {
                MessageBox.Show("The file was not found:\r\n" + InFile, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (!ImportVertexDictionaryFromXYZTextFile(InFile)) return false;

            StatusForm SForm = new StatusForm();
            SForm.Show();
            SForm.Update();

            // Lakes and index runs are rebuilt from scratch, while the VertexArray built by the
            // first pass is kept.
            LakeArrayLast = 0;
            VertexIndexArrayLast = 0;

            char[] SplitChar = { ';' };
            char[] SplitChar2 = { '=' };

            // BeginVertex -1 marks that no record has started, so the first DESCRIPTION= line has
            // nothing to store.
            LakeRec Rec = new LakeRec();
            Rec.BeginVertex = -1;
            Rec.Name = "";

            string InLine;
            string[] InLineArray;
            try
            {
                using (StreamReader sr = new StreamReader(InFile))
                {
                    string FeatureString = "Unknown";
                    string StateString = "Unknown";
                    while (sr.Peek() >= 0)
                    {
                        if (!SForm.CheckEvents()) { return false; }
                        InLine = sr.ReadLine();
                        InLine = InLine.Trim();
                        if (InLine == "") continue;
                        if (InLine.Contains("="))
                        {
                            if (InLine.Contains("DESCRIPTION="))
                            {
                                //Store previous rec, if any
                                if (Rec.BeginVertex >= 0 && Rec.Name != "" && Rec.BeginVertex + 5 <= VertexIndexArrayLast)
                                {
                                    // A record is kept only when it added at least five indexes:
                                    // with BeginVertex 10, VertexIndexArrayLast must be at least
                                    // 15, giving EndVertex 14. Shorter runs stay in
                                    // VertexIndexArray unreferenced, and the next record begins
                                    // after them.
                                    Rec.EndVertex = VertexIndexArrayLast - 1;
                                    SForm.ShowStatus("Added LakeRec: " + Rec.Name);
                                    if (!AddLakeRec(Rec)) return false;
                                }
                                //Start new rec
                                FeatureString = "Unknown";
                                // FEATURE resets for each record but StateString does not, so a
                                // record without STATE= is tested against the previous state in
                                // the AK check below, while its own Rec.State stays as a new
                                // LakeRec has it; AddLakeRec turns a null State into an empty
                                // string.
                                Rec = new LakeRec();
                                Rec.BeginVertex = VertexIndexArrayLast;
                            }
                            // These checks are not chained to the DESCRIPTION= test, so that line
                            // also falls through them.
                            if (InLine.Contains("FEATURE=")) 
                            {
                                InLineArray = InLine.Split(SplitChar2);
                                if (InLineArray.Length < 2) { FeatureString = "Unknown"; continue; }
                                FeatureString = InLineArray[1].Trim();
                                continue;
                            }
                            if (InLine.Contains("STATE=")) 
                            {
                                InLineArray = InLine.Split(SplitChar2);
                                if (InLineArray.Length < 2) 
                                {  
                                    StateString = "Unknown"; 
                                }
                                else
                                {
                                    StateString = InLineArray[1].Trim(); 
                                }
                                Rec.State = StateString;
                                continue; 
                            }
                            // Unlike the other keys, a NAME= line does not continue; it falls
                            // through to the coordinate checks, where it is dropped if it holds no
                            // ';'.
                            if (InLine.Contains("NAME="))
                            {
                                InLineArray = InLine.Split(SplitChar2);
                                if (InLineArray.Length >= 2)
                                {
                                    Rec.Name = (InLineArray[1].Trim());
                                    if (Rec.Name == "NONE GIVEN" || Rec.Name == "N/A") { Rec.Name = ""; }
                                }
                            }
                        }
                        if (!InLine.Contains(";")) continue;
                        if (FeatureString != "Bay or Estuary or Ocean" && FeatureString != "Lake") continue;
                        if (Rec.Name == "") continue;
                        if (StateString == "AK")  //Alaska is so huge that most lakes are outside any of the original thresholds
                        {
                            continue;
                        }
                        if (!Utility.IsInLakeNamesList(Rec.Name)) continue;

                        InLineArray = InLine.Split(SplitChar);
                        if (InLineArray.Length < 2) continue;
                        string DegString = InLineArray[0];
                        string LatString = InLineArray[1];
                        double TempLong = Utility.GetLongFromDegreeMinSec(DegString);
                        if (TempLong > 999.0) { SForm.ShowStatus("LongS: " + DegString); SForm.ShowStatus("Lon: " + TempLong.ToString("N5")); continue; }
                        double TempLat = Utility.GetLatFromDegreeMinSec(LatString);
                        if (TempLat > 999.0) { SForm.ShowStatus("LatS: " + LatString); SForm.ShowStatus("Lat: " + TempLat.ToString("N5")); continue; }

                        // This packing must match the first pass exactly, or the dictionary lookup
                        // below would not find the key.
                        ulong LongLongS;
                        ulong LatLatS;
                        if (TempLat < 0)
                        {
                            double temp = (-TempLat) * ConversionScale;
                            LatLatS = (ulong)temp;
                            LatLatS |= 2147483648;
                        }
                        else
                        {
                            LatLatS = (ulong)((TempLat) * ConversionScale);
                        }
                        if (TempLong < 0)
                        {
                            double temp = (-TempLong) * ConversionScale;
                            LongLongS = (ulong)temp;
                            LongLongS |= 2147483648;
                        }
                        else
                        {
                            LongLongS = (ulong)((TempLong) * ConversionScale);
                        }
                        ulong VertexIndex = LatLatS;
                        VertexIndex <<= 32;
                        VertexIndex |= LongLongS;


                        // Reads the slot assigned in the first pass; a key absent from
                        // VertexIndexDictionary throws KeyNotFoundException, which the catch below
                        // reports before returning false.
                        int i = VertexIndexDictionary[VertexIndex];
                        // An index equal to the last one appended is skipped, so consecutive
                        // points that fell into the same key appear once in the run.
                        if (VertexIndexArrayLast > 0)
                        {
                            if (VertexIndexArray[VertexIndexArrayLast - 1] != i)
                            {
                                AddVertexIndex(i);
                            }
                        }
                        else
                        {
                            AddVertexIndex(i);
                        }
                    }  //end while
                    //Store last rec, if any
                    if (Rec.BeginVertex >= 0 && Rec.Name != "" && Rec.BeginVertex + 5 <= VertexIndexArrayLast)
                    {
                        // The file does not end with a DESCRIPTION= line, so the final record is
                        // stored here under the same five-index rule.
                        Rec.EndVertex = VertexIndexArrayLast - 1;
                        SForm.ShowStatus("Added LakeRec: " + Rec.Name);
                        if (!AddLakeRec(Rec)) return false;
                    }
                }  //end using
            }  //end try
            catch (Exception ex)
            {
                MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            SForm.ShowStatus("VertexIndexArrayLast: " + VertexIndexArrayLast.ToString("N0"));

            return true;
        }
        /// <summary>
        /// Test putting out the data to text files.
        /// </summary>
        /// <returns></returns>
        internal bool SaveDataToTextFiles()
        {
            // Writes the loaded data as three text files beside the binary ones, one line per live
            // slot; the first failure shows a message and returns false, leaving any earlier files
            // already written.
            try
            {
                using (StreamWriter sw = new StreamWriter(MForm.GetMapDataDirectory2() + "\\BaysLakesRecs.txt"))
                {
                    for (int i = 0; i < LakeArrayLast; i++)
                    {
                        // Name, State, BeginVertex and EndVertex separated by tabs.
                        string outStr = LakeArray[i].Name + "\t" + LakeArray[i].State + "\t" + LakeArray[i].BeginVertex.ToString() + "\t" + LakeArray[i].EndVertex.ToString();
                        sw.WriteLine(outStr);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: Could not write the Lake data to the file.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                using (StreamWriter sw = new StreamWriter(MForm.GetMapDataDirectory2() +"\\BaysLakesVertex.txt"))
                {
                    for (int i = 0; i < VertexArrayLast; i++)
                    {
                        // Only Lat and Lon are written, with six decimals in the current culture;
                        // X/Y/Z are not saved.
                        string outStr = VertexArray[i].Lat.ToString("N6") + "\t" + VertexArray[i].Lon.ToString("N6");
                        sw.WriteLine(outStr);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: Could not write the Lake vertex data to the file.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                using (StreamWriter sw = new StreamWriter(MForm.GetMapDataDirectory2() + "\\BaysLakesVertexIndex.txt"))
                {
                    for (int i = 0; i < VertexIndexArrayLast; i++)
                    {
                        string outStr = VertexIndexArray[i].ToString();
                        sw.WriteLine(outStr);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: Could not write the Lake vertex Index data to the file.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        #region BINARY FILES

        /// <summary>
        /// Writes each live vertex as two 32-bit floats, Lat then Lon, followed by a 1000,1000 pair
        /// that ReadVertexesBinary takes as the end because its latitude exceeds 999. The
        /// BinaryWriter closes the FileStream when it is disposed.
        /// </summary>
        internal bool WriteVertexesBinary(string FileName)
        {
            System.IO.FileStream fileStream;
            try
            {
                fileStream = new System.IO.FileStream(FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not open the BaysLakesVertex.rnd file to write.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            using (System.IO.BinaryWriter binaryWriter = new System.IO.BinaryWriter(fileStream, encoding))
            {
                for (int i = 0; i < VertexArrayLast; i++)
                {
                    binaryWriter.Write(VertexArray[i].Lat);
                    binaryWriter.Write(VertexArray[i].Lon);
                }
                binaryWriter.Write(1000f);
                binaryWriter.Write(1000f);
            }
            return true;
        }
        /// <summary>
        /// Writes each live index as a 32-bit int and ends with -1, the first negative value, which
        /// ReadVertexIndexesBinary treats as the end.
        /// </summary>
        internal bool WriteVertexIndexesBinary(string FileName)
        {
            System.IO.FileStream fileStream;
            try
            {
                fileStream = new System.IO.FileStream(FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not open the BaysLakesVertexIndex.rnd file to write.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            using (System.IO.BinaryWriter binaryWriter = new System.IO.BinaryWriter(fileStream, encoding))
            {
                for (int i = 0; i < VertexIndexArrayLast; i++)
                {
                    binaryWriter.Write(VertexIndexArray[i]);
                }
                binaryWriter.Write(-1);
            }
            return true;
        }
        /// <summary>
        /// Each lake is Name and State as length-prefixed UTF-8 strings, then BeginVertex and
        /// EndVertex as ints. The trailer has the same shape with -1 as its range, since
        /// ReadLakeRecsBinary reads both strings before it can test BeginVertex for a negative
        /// value.
        /// </summary>
        internal bool WriteLakesBinary(string FileName)
        {
            System.IO.FileStream fileStream;
            try
            {
                fileStream = new System.IO.FileStream(FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not open the BaysLakesRecs.rnd file to write.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            using (System.IO.BinaryWriter binaryWriter = new System.IO.BinaryWriter(fileStream, encoding))
            {
                for (int i = 0; i < LakeArrayLast; i++)
                {
                    binaryWriter.Write(LakeArray[i].Name);
                    binaryWriter.Write(LakeArray[i].State);
                    binaryWriter.Write(LakeArray[i].BeginVertex);
                    binaryWriter.Write(LakeArray[i].EndVertex);
                }
                binaryWriter.Write("End of Data");
                binaryWriter.Write("End of Data");
                binaryWriter.Write(-1);
                binaryWriter.Write(-1);
            }
            return true;
        }

        /// <summary>
        /// Appends records until one has a negative BeginVertex. The file is opened with
        /// FileShare.None, so opening fails while another handle holds it. A file that ends without
        /// the trailer makes ReadString or ReadInt32 throw EndOfStreamException, which is reported
        /// as a read error with false.
        /// </summary>
        internal bool ReadLakeRecsBinary(string FileName)
        {
            LakeArrayLast = 0;
            if (!File.Exists(FileName)) return false;

            System.IO.FileStream fileStream;
            try
            {
                fileStream = new System.IO.FileStream(FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not open the BaysLakesRecs.rnd file to read.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            try
            {
                using (System.IO.BinaryReader br = new System.IO.BinaryReader(fileStream, encoding))
                {
                    while (true)
                    {
                        LakeRec Rec = new LakeRec();
                        Rec.Name = br.ReadString();
                        Rec.State = br.ReadString();
                        Rec.BeginVertex = br.ReadInt32();
                        // The trailer's EndVertex is left unread; nothing follows it.
                        if (Rec.BeginVertex < 0) break;
                        Rec.EndVertex = br.ReadInt32();
                        if (!AddLakeRec(Rec)) return false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("There was an error reading the BaysLakesRecs.rnd file.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads Lat/Lon float pairs until a latitude above 999 and rebuilds each vertex's
        /// unit-sphere X/Y/Z with the same formula the text import uses.
        /// </summary>
        internal bool ReadVertexesBinary(string FileName)
        {
            VertexArrayLast = 0;
            if (!File.Exists(FileName)) return false;

            System.IO.FileStream fileStream;
            try
            {
                fileStream = new System.IO.FileStream(FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not open the BaysLakesVertex.rnd file to read.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            try
            {
                using (System.IO.BinaryReader br = new System.IO.BinaryReader(fileStream, encoding))
                {
                    while (true)
                    {
                        VertexRec Rec = new VertexRec();
                        Rec.Lat = br.ReadSingle();
                        // The end pair's Lon is never read.
                        if (Rec.Lat > 999.0) break;
                        Rec.Lon = br.ReadSingle();
                        //Convert to unit sphere
                        double TempLong = Rec.Lon * (Math.PI / 180.0);
                        double TempLat = Rec.Lat * (Math.PI / 180.0);
                        //Delta { cos(Lat)*sin(Long), sin(Lat), cos(Lat)*cos(Long) }
                        Rec.X = (float)(Math.Sin(TempLong) * Math.Cos(TempLat));
                        Rec.Y = (float)(Math.Sin(TempLat));
                        Rec.Z = (float)(Math.Cos(TempLong) * Math.Cos(TempLat));
                        if (!AddVertexRec(Rec)) return false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("There was an error reading the BaysLakesVertex.rnd file.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Appends ints until the first negative value; no value is range-checked here,
        /// DataLoadedIsValid does that afterwards.
        /// </summary>
        internal bool ReadVertexIndexesBinary(string FileName)
        {
            VertexIndexArrayLast = 0;
            if (!File.Exists(FileName)) return false;

            System.IO.FileStream fileStream;
            try
            {
                fileStream = new System.IO.FileStream(FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not open the BaysLakesVertexIndex.rnd file to read.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            try
            {
                using (System.IO.BinaryReader br = new System.IO.BinaryReader(fileStream, encoding))
                {
                    while (true)
                    {
                        Int32 Val = br.ReadInt32();
                        if (Val < 0) break;
                        if (!AddVertexIndex(Val)) return false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("There was an error reading the BaysLakesVertexIndex.rnd file.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        #endregion


        /// <summary>
        /// Globe view. Each lake not culled by its cached bounds has every outline vertex projected
        /// through View.ProjectTo2D and turned into screen pixels around the centre. The pixels are
        /// collected in Pixels and filled as one polygon. Culling reads MinLong, MaxLong, MinLat
        /// and MaxLat, so SetUpMinMaxLongLat must have run first.
        /// </summary>
        internal void Draw(GeoView View, System.Drawing.Graphics DrawGraphics, int Height, int Width, PixelArrays Pixels)
        {
            //Viewing Coordinate Systemm:  up is Y+, right is X+, into the screen is Z-
            if (LakeArrayLast == 0) return;
            // Screen centre; a Height of 600 gives OffsetY 300.
            int OffsetY = Height >> 1;
            int OffsetX = Width >> 1;

            int X; int Y;
            int MinX; int MaxX;
            int MinY; int MaxY;
            Vector3 temp1 = new Vector3();
            Vector3 temp2 = new Vector3();

            SolidBrush RedBrush = new SolidBrush(Color.Blue);
            try
            {
                for (int LakeIndex = 0; LakeIndex < LakeArrayLast; LakeIndex++)
                {
                    LakeRec Rec = LakeArray[LakeIndex];
                    // A lake is skipped when both its longitude bounds lie more than 90 degrees
                    // from the view centre longitude, -SpinLong, and likewise for latitude against
                    // SpinLat. With SpinLong 71, a lake spanning -72 to -71 differs by 1 and 0 and
                    // is kept.
                    if (Math.Abs((-View.SpinLong) - Rec.MinLong) > 90.0 && Math.Abs(-View.SpinLong - Rec.MaxLong) > 90.0) continue;
                    if (Math.Abs(View.SpinLat - Rec.MinLat) > 90.0 && Math.Abs(View.SpinLat - Rec.MaxLat) > 90.0) continue;
                    // Pixels is shared across lakes, so it is reset before each outline.
                    Pixels.SetToStart();

                    // Bounding-box seeds that the first on-screen pixel replaces.
                    MinX = 10000;
                    MaxX = -1;
                    MinY = 10000;
                    MaxY = -1;

                    for (int i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
                    {
                        VertexRec Rec2 = VertexArray[VertexIndexArray[i]];
                        temp1.X = Rec2.X;
                        temp1.Y = Rec2.Y;
                        temp1.Z = Rec2.Z;
                        View.ProjectTo2D(temp1, ref temp2);
                        // Projected components are subtracted from the centre, so a positive
                        // temp2.X moves the point left of centre and a positive temp2.Y moves it
                        // up.
                        X = (int)Math.Round(OffsetX - temp2.X);
                        Y = (int)Math.Round(OffsetY - temp2.Y);
                        if (X < MinX) MinX = X;
                        if (X > MaxX) MaxX = X;
                        if (Y < MinY) MinY = Y;
                        if (Y > MaxY) MaxY = Y;
                        // When AddPixels returns false the whole draw ends, not just this lake.
                        if (!Pixels.AddPixels(X, Y)) return;

                    }
                    // Skips an outline whose bounding box lies wholly off screen; one that
                    // overlaps the screen is drawn in full.
                    if (MaxX < 0 || MaxY < 0 || MinX > Width || MinY > Height) continue;
                    int PixelCount;
                    // FillPolygon needs at least three points, so smaller outlines are not filled.
                    if ((PixelCount = Pixels.NumberOfPixels()) >= 3)
                    {
                        Point[] DrawList = new Point[PixelCount];
                        for (int i = 0; i < PixelCount; i++)
                        {
                            DrawList[i].X = Pixels.GetXPixel(i);
                            DrawList[i].Y = Pixels.GetYPixel(i);
                        }
                        // Alternate is the even-odd rule, so areas an outline crosses over itself
                        // an even number of times stay unfilled.
                        DrawGraphics.FillPolygon(RedBrush, DrawList, System.Drawing.Drawing2D.FillMode.Alternate);
                    }
                }
            }
            finally
            {
                // Released in finally, so the brush is disposed even when AddPixels ends the draw
                // early.
                RedBrush.Dispose();
            }

        }
        /// <summary>
        /// Flat, zoomed-in counterpart of Draw, with the same culling, bounding-box and fill steps,
        /// but each vertex is placed linearly from its Lat/Lon offset to the view centre instead of
        /// through the sphere projection.
        /// </summary>
        internal void DrawDetailed(GeoView View, System.Drawing.Graphics DrawGraphics, int Height, int Width, PixelArrays Pixels)
        {
            //Viewing Coordinate Systemm:  up is Y+, right is X+, into the screen is Z-
            if (LakeArrayLast == 0) return;
            int OffsetY = Height >> 1;
            int OffsetX = Width >> 1;

            int X; int Y;
            int MinX; int MaxX;
            int MinY; int MaxY;

            SolidBrush RedBrush = new SolidBrush(Color.Blue);
            try
            {
                for (int LakeIndex = 0; LakeIndex < LakeArrayLast; LakeIndex++)
                {
                    LakeRec Rec = LakeArray[LakeIndex];
                    if (Math.Abs((-View.SpinLong) - Rec.MinLong) > 90.0 && Math.Abs(-View.SpinLong - Rec.MaxLong) > 90.0) continue;
                    if (Math.Abs(View.SpinLat - Rec.MinLat) > 90.0 && Math.Abs(View.SpinLat - Rec.MaxLat) > 90.0) continue;
                    Pixels.SetToStart();

                    MinX = 10000;
                    MaxX = -1;
                    MinY = 10000;
                    MaxY = -1;

                    for (int i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
                    {
                        VertexRec Rec2 = VertexArray[VertexIndexArray[i]];
                        // Example: Lon -71.0 with SpinLong 71.5 gives an offset of 0.5 degree; at
                        // Scale 100 that is 0.5 * 100 * 0.12 = 6 pixels, so X = OffsetX + 6.
                        // Latitude is subtracted from OffsetY because screen Y grows downward,
                        // which puts north at the top.
                        double dLon = ((Rec2.Lon - (-View.SpinLong)) * View.Scale * 0.12);
                        double dLat = ((Rec2.Lat - View.SpinLat) * View.Scale * 0.12);
                        X = (int)Math.Round(OffsetX + dLon);
                        Y = (int)Math.Round(OffsetY - dLat);
                        if (X < MinX) MinX = X;
                        if (X > MaxX) MaxX = X;
                        if (Y < MinY) MinY = Y;
                        if (Y > MaxY) MaxY = Y;
                        if (!Pixels.AddPixels(X, Y)) return;
                    }
                    if (MaxX < 0 || MaxY < 0 || MinX > Width || MinY > Height) continue;
                    int PixelCount;
                    if ((PixelCount = Pixels.NumberOfPixels()) >= 3)
                    {
                        Point[] DrawList = new Point[PixelCount];
                        for (int i = 0; i < PixelCount; i++)
                        {
                            DrawList[i].X = Pixels.GetXPixel(i);
                            DrawList[i].Y = Pixels.GetYPixel(i);
                        }
                        DrawGraphics.FillPolygon(RedBrush, DrawList, System.Drawing.Drawing2D.FillMode.Alternate);
                    }
                }
            }
            finally
            {
                RedBrush.Dispose();
            }

        }

        /// <summary>
        /// Smallest Lon over the lake's run, seeded with 1000 so any real longitude replaces it;
        /// missing arrays or an empty run (BeginVertex above EndVertex) return 1000. Slots are not
        /// range-checked here, so it needs data that has passed DataLoadedIsValid.
        /// </summary>
        internal float GetMinLongitude(LakeRec Rec)
        {
            if (VertexArray == null) return 1000.0f;
            if (VertexIndexArray == null) return 1000.0f;
            float Val = 1000.0f;
            for (int i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
            {
                if (Val > VertexArray[VertexIndexArray[i]].Lon) { Val = VertexArray[VertexIndexArray[i]].Lon; }
            }
            return Val;
        }
        /// <summary>
        /// Largest Lon, seeded with -1000, which is also what comes back for a missing vertex array
        /// or an empty run.
        /// </summary>
        internal float GetMaxLongitude(LakeRec Rec)
        {
            if (VertexArray == null) return -1000.0f;
            float Val = -1000.0f;
            for (int i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
            {
                if (Val < VertexArray[VertexIndexArray[i]].Lon) { Val = VertexArray[VertexIndexArray[i]].Lon; }
            }
            return Val;
        }
        /// <summary>
        /// Smallest Lat by the same scheme as GetMinLongitude, with 1000 for missing arrays or an
        /// empty run.
        /// </summary>
        internal float GetMinLatitude(LakeRec Rec)
        {
            if (VertexArray == null) return 1000.0f;
            if (VertexIndexArray == null) return 1000.0f;
            float Val = 1000.0f;
            for (int i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
            {
                if (Val > VertexArray[VertexIndexArray[i]].Lat) { Val = VertexArray[VertexIndexArray[i]].Lat; }
            }
            return Val;
        }
        /// <summary>
        /// Largest Lat by the same scheme as GetMaxLongitude, with -1000 for a missing vertex array
        /// or an empty run.
        /// </summary>
        internal float GetMaxLatitude(LakeRec Rec)
        {
            if (VertexArray == null) return -1000.0f;
            float Val = -1000.0f;
            for (int i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
            {
                if (Val < VertexArray[VertexIndexArray[i]].Lat) { Val = VertexArray[VertexIndexArray[i]].Lat; }
            }
            return Val;
        }
        /// <summary>
        /// Caches each lake's bounding box in degrees, used by the draw methods for culling and by
        /// GetRoughNearestBay; it walks every run, so it must follow a successful
        /// DataLoadedIsValid, as in ReadAndSetupData.
        /// </summary>
        internal void SetUpMinMaxLongLat()
        {
            for (int i = 0; i < LakeArrayLast; i++)
            {
                LakeArray[i].MinLong = GetMinLongitude(LakeArray[i]);
                LakeArray[i].MaxLong = GetMaxLongitude(LakeArray[i]);
                LakeArray[i].MinLat = GetMinLatitude(LakeArray[i]);
                LakeArray[i].MaxLat = GetMaxLatitude(LakeArray[i]);
            }            
        }
        /// <summary>
        /// Uses the min and max lat and long to get an 'eyeball' nearest lake name.  Only for informational purposes.
        /// </summary>
        /// <param name="Latitude"></param>
        /// <param name="Longitude"></param>
        /// <returns></returns>
        internal LakeRec GetRoughNearestBay(double Latitude, double Longitude)
        {
            // Treats degrees as flat coordinates and measures straight-line distance to two
            // corners of each box, (MaxLat, MaxLong) and (MinLat, MinLong), keeping the lake with
            // the nearest corner; on a tie the earlier lake stays. Example: point (41.5, -71.5)
            // against a box from (41.4, -71.6) to (41.6, -71.4) gives about 0.141 for both
            // corners. A NaN distance never compares below BestDist. With no lakes a LakeRec with
            // an empty Name is returned.
            double BestDist = 2000000000;
            LakeRec Rec = new LakeRec();
            Rec.Name = "";
            for (int LakeIndex = 0; LakeIndex < LakeArrayLast; LakeIndex++)
            {
                LakeRec it = LakeArray[LakeIndex];
                double dist;
                try
                {
                    dist = Math.Sqrt((Latitude - it.MaxLat) * (Latitude - it.MaxLat) + (Longitude - it.MaxLong) * (Longitude - it.MaxLong));
                }
                catch (Exception)
                {
                    continue;
                }
                if (dist < BestDist)
                {
                    BestDist = dist;
                    Rec = it;
                }
                try
                {
                    dist = Math.Sqrt((Latitude - it.MinLat) * (Latitude - it.MinLat) + (Longitude - it.MinLong) * (Longitude - it.MinLong));
                }
                catch (Exception)
                {
                    continue;
                }
                if (dist < BestDist)
                {
                    BestDist = dist;
                    Rec = it;
                }
            }
            return Rec;
        }


        #region Error checking
        /// <summary>
        /// Checks that all three arrays exist and that every lake's run passes HasValidVertexes. On
        /// failure LakeArrayLast is set to 0, so the draw methods, FindLakes and GetRoughNearestBay
        /// see no lakes even if the arrays are kept; an exception returns false without that reset.
        /// </summary>
        internal bool DataLoadedIsValid()
        {
            try
            {
                if (LakeArray == null) { LakeArrayLast = 0; return false; }
                if (VertexArray == null) { LakeArrayLast = 0; return false; }
                if (VertexIndexArray == null) { LakeArrayLast = 0; return false; }
                for (int i = 0; i < LakeArrayLast; i++)
                {
                    LakeRec Rec = LakeArray[i];
                    if (!HasValidVertexes(Rec)) { LakeArrayLast = 0; return false; }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Each slot from BeginVertex to EndVertex must lie in 0..VertexIndexArrayLast-1, and each
        /// value stored there in 0..VertexArrayLast-1. A run whose EndVertex is below its
        /// BeginVertex has no slots and passes.
        /// </summary>
        internal bool HasValidVertexes(LakeRec Rec)
        {
            for (int i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
            {
                if (i < 0) return false;
                if (i >= VertexIndexArrayLast) return false;
                if (VertexIndexArray[i] >= VertexArrayLast) return false;
                if (VertexIndexArray[i] < 0) return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// State can be "" or "All States" to mean ALL.
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="State"></param>
        /// <returns></returns>
        internal List<LakeRec> FindLakes(String Name, String State)
        {
            // Returns lakes whose lowercased Name starts with the trimmed, lowercased Name
            // argument and whose State contains the State argument; each test is skipped when its
            // argument is empty. The State test is a case-sensitive substring match, so "A"
            // matches both "AL" and "MA". Example: Name " Long" becomes "long" and matches "Long
            // Pond".
            if (State == "All States") { State = ""; }
            Name = Name.Trim().ToLower();
            List<LakeRec> Found = new List<LakeRec>();
            String StoreName = "";
            for (int i = 0; i < LakeArrayLast; i++)
            {
                //If the name is given, match it, but not for state
                if (Name.Length > 0)
                {
                    StoreName = LakeArray[i].Name.ToLower();
                    if (!StoreName.StartsWith(Name)) continue;
                }
                if (State.Length > 0)
                {
                    if (!LakeArray[i].State.Contains(State)) continue;
                }
                Found.Add(LakeArray[i]);
            }
            return Found;
        }


    }

}
