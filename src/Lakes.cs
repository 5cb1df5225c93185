/*
 * Imports, stores, reloads and draws lake outlines for a map. Import runs two passes over a
 * keyword-and-coordinate text file. The first pass collects each distinct quantized lat/long point
 * of a named Lake or Reservoir into a sorted dictionary and copies those points into VertexArray.
 * The second pass turns each record into a run of positions in VertexIndexArray, described by a
 * LakeRec. ReadAndSetupData reloads the three arrays from sentinel-terminated binary files in
 * vertex, index, lake order, checks every lake's ranges, and caches each lake's lat/long bounds
 * for the culling in Draw and DrawDetailed. All methods share the arrays and their ...Last counts,
 * which hold how many slots are used, not the array lengths.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace TelvoTor
{
    /// <summary>
    /// Each instance owns its own arrays. A lake's outline is VertexArray[VertexIndexArray[j]] for
    /// j from LakeRec.BeginVertex to EndVertex inclusive, so the two levels of indexing must stay
    /// consistent whenever either array is rebuilt.
    /// </summary>
    class Lakes
    {
        // 2*pi*R/360 = 111.319 kilometers or 69.2 miles per degree.
        // Multiplying degrees by ConversionScale gives kilometers (when cos(lat) = 1),
        // which is the integer scale used for the vertex keys.
        private const double OneMeterScale = 111319.0;  // meters per degree (cos(lat)=1)
        /// <summary>
        /// Worked example: 45.5 degrees * 111.319 = 5065.0145, which truncates to 5065 in the key.
        /// One key step is 1/111.319, about 0.009 degrees, so points that fall into the same step
        /// in both lat and long collapse onto one key.
        /// </summary>
        private const double ConversionScale = OneMeterScale / 1000.0;

        /// <summary>
        /// Used only to get the map data directory for the binary reads in ReadAndSetupData and the
        /// text files in SaveDataToTextFiles.
        /// </summary>
        MainForm MForm;

        /// <summary>
        /// Rebuilt on each import, this holds every distinct FEATURE= value seen (the Int32 value
        /// is always 0) and is printed in the status window as a set of names.
        /// </summary>
        internal SortedDictionary<String, Int32> FeatureDictionary;
        internal SortedDictionary<String, Int32> LakeNamesDictionary;

        /// <summary>
        /// Only the first LakeArrayLast entries are meaningful; the array grows in chunks of 1024,
        /// so Length is normally larger than the count.
        /// </summary>
        LakeRec[] LakeArray = null;
        Int32 LakeArrayLast = 0;
        /// <summary>
        /// Each distinct vertex holds its degrees (Lat, Lon) and its unit-sphere X, Y, Z. Only the
        /// first VertexArrayLast entries are used, and the array grows by 16384 at a time.
        /// </summary>
        VertexRec[] VertexArray = null;
        Int32 VertexArrayLast = 0;
        /// <summary>
        /// Holds the concatenated outlines of all lakes as positions in VertexArray; each LakeRec
        /// covers an inclusive slice of it.
        /// </summary>
        Int32[] VertexIndexArray = null;
        Int32 VertexIndexArrayLast = 0;

        /// <summary>
        /// Exists only during import. It maps the packed lat/long key to the first vertex seen for
        /// that key, and its ascending key order fixes the order of VertexArray.
        /// </summary>
        SortedDictionary<UInt64, VertexRec> VertexDictionary = null;
        /// <summary>
        /// Maps the same packed key to that vertex's position in VertexArray. The second import
        /// pass uses it to turn each coordinate line into an index.
        /// </summary>
        SortedDictionary<UInt64, Int32> VertexIndexDictionary = null;

        
        /// <summary>
        /// Being private, the parameterless constructor forces every instance to be built with a
        /// MainForm, which the file paths depend on.
        /// </summary>
        Lakes() { }
        public Lakes(MainForm UseForm)
        {
            MForm = UseForm;
        }

        /// <summary>
        /// Drops the three arrays and zeroes their counts so that DataIsLoaded reports false and
        /// the next Add* call allocates a fresh first chunk. The import dictionaries are left as
        /// they are.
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
        /// Reports true only when at least one lake record is present. DataLoadedIsValid zeroes
        /// LakeArrayLast on failure, so a rejected load also reads as not loaded here.
        /// </summary>
        internal Boolean DataIsLoaded()
        {
            if (LakeArray == null)
                return false;

            if (LakeArrayLast == 0)
                return false;

            return true;
        }

        /// <summary>
        /// The files are read in dependency order: vertices, then indexes into them, then lakes
        /// that point into the indexes. Any failure frees all three arrays and returns false. A
        /// missing file fails silently through the File.Exists checks in the readers; only the
        /// validation failure shows a message.
        /// </summary>
        internal Boolean ReadAndSetupData()
        {
            // OPEN THE FILE AND READ INTO OUR DATA STRUCTURE
            if (!ReadVertexesBinary(MForm.GetMapDataDirectory2() + "\\LakesVertex.rnd"))
            {
                FreeEverything();
                return false;
            }

            if (!ReadVertexIndexesBinary(MForm.GetMapDataDirectory2() + "\\LakesVertexIndex.rnd"))
            {
                FreeEverything();
                return false;
            }

            if (!ReadLakeRecsBinary(MForm.GetMapDataDirectory2() + "\\LakesRecs.rnd"))
            {
                FreeEverything();
                return false;
            }

            if (DataLoadedIsValid() == false)
            {
                FreeEverything();
                String Msg = "The map data for Lakes is not valid. You can download new map data on the map screen by going to the menu: File -> Download Map Data.";
                MessageBox.Show(Msg, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // This runs after validation because the Get... bound methods index both arrays
            // without range checks and trust that every lake's slice is in bounds.
            SetUpMinMaxLongLat();

            return true;
        } // end setup


        /// <summary>
        /// Appends one vertex and keeps at least one free slot after the last used entry. It
        /// returns false, after freeing everything and showing a message, if allocation fails.
        /// </summary>
        internal Boolean AddVertexRec(VertexRec Rec)
        {
            // THIS IS ALLOCATED IN CHUNKS TO MANAGE THE MEMORY
            // SO WE CHECK THE ALLOCATION AND ADD ANOTHER CHUNK IF NECESSARY
            if (VertexArray == null)
            {
                VertexArrayLast = 0;
                try
                {
                    VertexArray = new VertexRec[16384];
                }
                catch (Exception ex)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory for the Lake arrays.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return (false);
                }
            }

            // The write happens before the growth check. This is correct only because the previous
            // call left a spare slot, or the array was just allocated.
            VertexArray[VertexArrayLast] = Rec;
            VertexArrayLast++;
            // Example: with Length 16384, storing into slot 16382 makes VertexArrayLast 16383, and
            // 16384 >= 16384 resizes the array to 32768 before the next call can write slot 16383.
            if ((VertexArrayLast + 1) >= VertexArray.Length) // see if we are running out
            {
                try
                {
                    Array.Resize(ref VertexArray, VertexArray.Length + 16384);
                }
                catch (Exception ex)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory to resize the Lake arrays.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return (false);
                }
            }

            return true;
        }

        /// <summary>
        /// Appends one entry to VertexIndexArray, using the same allocate-then-grow-by-16384
        /// pattern as AddVertexRec.
        /// </summary>
        internal Boolean AddVertexIndex(Int32 Index)
        {
            // THIS IS ALLOCATED IN CHUNKS TO MANAGE THE MEMORY
            // SO WE CHECK THE ALLOCATION AND ADD ANOTHER CHUNK IF NECESSARY
            if (VertexIndexArray == null)
            {
                VertexIndexArrayLast = 0;
                try
                {
                    VertexIndexArray = new Int32[16384];
                }
                catch (Exception ex)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory for the Lake arrays.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return (false);
                }
            }

            VertexIndexArray[VertexIndexArrayLast] = Index;
            VertexIndexArrayLast++;
            if ((VertexIndexArrayLast + 1) >= VertexIndexArray.Length) // see if we are running out
            {
                try
                {
                    Array.Resize(ref VertexIndexArray, VertexIndexArray.Length + 16384);
                }
                catch (Exception ex)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory to resize the Lake arrays.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return (false);
                }
            }

            return true;
        }

        /// <summary>
        /// Appends a lake record using the same chunk pattern as the other Add methods, with
        /// 1024-entry chunks.
        /// </summary>
        internal Boolean AddLakeRec(LakeRec Rec)
        {
            // THIS IS ALLOCATED IN CHUNKS TO MANAGE THE MEMORY
            // SO WE CHECK THE ALLOCATION AND ADD ANOTHER CHUNK IF NECESSARY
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
                    return (false);
                }
            }

            // A record with no name is refused. ReadLakeRecsBinary treats this false as a failed
            // load. The first chunk is already allocated at this point, so LakeArray is non-null
            // even when nothing gets added.
            if (Rec.Name == null)
                return false;

            // A null State becomes empty, so that FindLakes can call Contains on it and
            // WriteLakesBinary can write it; BinaryWriter.Write(string) throws on null.
            if (Rec.State == null)
                Rec.State = "";

            LakeArray[LakeArrayLast] = Rec;
            LakeArrayLast++;
            if ((LakeArrayLast + 1) >= LakeArray.Length) // see if we are running out
            {
                try
                {
                    Array.Resize(ref LakeArray, LakeArray.Length + 1024);
                }
                catch (Exception ex)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory to resize the Lake arrays.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return (false);
                }
            }

            return true;

        }

        /// <summary>
        /// First import pass. It collects one vertex per distinct packed key from every coordinate
        /// line that passes the same filters as ImportFromXYZTextFile, then rebuilds VertexArray in
        /// key order and records each key's array position in VertexIndexDictionary.
        /// </summary>
        internal Boolean ImportVertexDictionaryFromXYZTextFile(String InFile)
        {
            if (File.Exists(InFile) == false)
            {
                MessageBox.Show("The file was not found:\r\n" + InFile, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Fresh dictionaries on each call mean a second import starts empty instead of merging
            // with the previous one.
            VertexDictionary = new SortedDictionary<UInt64, VertexRec>();
            VertexIndexDictionary = new SortedDictionary<UInt64, Int32>();

            LakeNamesDictionary = new SortedDictionary<String, int>();
            FeatureDictionary = new SortedDictionary<String, int>();

            StatusForm MyStatusForm = new StatusForm();
            MyStatusForm.Show();
            MyStatusForm.Update();
            MyStatusForm.ShowStatus("Making the dictionary...");

            // The counts are reset but the existing arrays are kept and overwritten from slot 0.
            // VertexIndexArrayLast stays 0 here because this pass builds vertices only.
            LakeArrayLast = 0;
            VertexArrayLast = 0;
            VertexIndexArrayLast = 0;
            Int32 TotalCoordinates = 0;
            Int32 TotalCoordinatesAdded = 0;

            char[] Semicolons = new char[1];
            Semicolons[0] = ';';
            char[] EqualSign = new char[1];
            EqualSign[0] = '=';

            try
            {
                using (StreamReader sr = new StreamReader(InFile))
                {
                    String Feature = "Unknown";
                    String State = "Unknown";
                    String Name = "";
                    String Line;
                    String[] WordList;
                    // Peek returns -1 at end of stream, which ends the loop.
                    while (sr.Peek() >= 0)
                    {
                        // When the status form's CheckEvents returns false, the import stops and
                        // returns false with the dictionaries only partly built and VertexArray
                        // untouched.
                        if (!MyStatusForm.CheckEvents())
                            return false;

                        // GET THE LINE FROM THE FILE AND SEE WHAT IT CONTAINS.
                        Line = sr.ReadLine();
                        Line = Line.Trim();
                        if (Line == "")
                            continue;

                        // SEE IF THIS LINE IS ONE OF OUR KEYWORD DEFINITIONS
                        if (Line.Contains("=") == true)
                        {
                            // A new record sets Feature to a value that fails the Lake/Reservoir
                            // filter, so its coordinates are ignored until a FEATURE= line
                            // appears. Name and State carry over from the previous record.
                            if (Line.Contains("DESCRIPTION=") == true)
                            {
                                Feature = "New Record";
                                continue;
                            }
                            else if (Line.Contains("STATE=") == true)
                            {
                                // Example: "STATE=MN" splits into ["STATE", "MN"], so State
                                // becomes "MN". A line with no text after '=' yields "", not
                                // "Unknown", because Split still returns two parts.
                                WordList = Line.Split(EqualSign);
                                if (WordList.Length < 2)
                                {
                                    State = "Unknown";
                                    continue;
                                }
                                State = WordList[1].Trim();
                                continue;
                            }
                            else if (Line.Contains("FEATURE=") == true)
                            {
                                WordList = Line.Split(EqualSign);
                                if (WordList.Length < 2)
                                    Feature = "Unknown";
                                else
                                    Feature = WordList[1].Trim();

                                // SortedDictionary.Add throws on a duplicate key, so the
                                // ContainsKey check is needed.
                                if (FeatureDictionary.ContainsKey(Feature))
                                    continue;

                                FeatureDictionary.Add(Feature, 0);
                                continue;
                            }
                            else if (Line.Contains("NAME=") == true)
                            {
                                WordList = Line.Split(EqualSign);
                                if (WordList.Length < 2)
                                    continue;
                                Name = WordList[1].Trim();

                                // The placeholder names "NONE GIVEN" and "N/A" become empty, which
                                // makes the Name check below skip every coordinate line until a
                                // real NAME= appears.
                                if (Name != "NONE GIVEN" && Name != "N/A")
                                    continue;
                                Name = "";
                                continue;
                            }
                        }

                        // Only lines containing ';' are coordinates. Keyword lines that matched
                        // none of the branches above also end here.
                        if (Line.Contains(";") == false)
                            continue;
                        if (Name == "")    
                            continue;
                        // Only Lake and Reservoir features are kept. "Unknown" and the "New
                        // Record" marker both fail this test.
                        if (Feature != "Lake" && Feature != "Reservoir")
                            continue;

                        // Sometimes the state files contain Lakes that are in Canada. 
                        // Those Lakes might have State = A? which in Alaska can be US states
                        // so we can't use the StateBorders check. We need a way to indicate
                        // that a Lake is in Alaska. Perhaps a list of Lake names in Alaska?
                        if (State == "AK" && IsGoodAlaskaLake(Name) == false)
                            continue;

                        // Names for which Utility.IsInLakeNamesList returns true are excluded from
                        // the import.
                        if (Utility.IsInLakeNamesList(Name))
                            continue;

                        // The format is longitude then latitude, separated by ';'. Any parts after
                        // the second one are ignored.
                        WordList = Line.Split(Semicolons);
                        if (WordList.Length < 2)
                        {
                            continue;
                        }
                        String Long = WordList[0];
                        String Lat = WordList[1];

                        Double DLong, DLat;
                        DLong = Utility.GetLongFromDegreeMinSec(Long);
                        // Values above 999 are how the parse result is rejected here. The raw text
                        // and the value go to the status window, and the line is skipped.
                        if (DLong > 999.0)
                        {
                            MyStatusForm.ShowStatus("LongS: " + Long);
                            MyStatusForm.ShowStatus("Lon: " + DLong.ToString("N5"));
                            continue;
                        }

                        DLat = Utility.GetLatFromDegreeMinSec(Lat);
                        if (DLat > 999.0)
                        {
                            MyStatusForm.ShowStatus("LatS: " + Lat);
                            MyStatusForm.ShowStatus("Lat: " + DLat.ToString("N5"));
                            continue;
                        }

                        // Signed copies are kept because DLat and DLong are turned into radians
                        // below, while the key needs the degree values.
                        Double LatSigned = DLat;
                        Double LongSigned = DLong;
                        // WE ASSIGN A VERTEX RECORD TO AN INT64 FOR A UNIQUE KEY.
                        // THE LATITUDE AND LONGITUDE ARE SCALED TO INTEGERS, AND THE
                        // HIGH BIT OF EACH 32 BIT HALF TAGS A NEGATIVE SIGN.
                        // FOR THE VERTEX RECORD WE ALSO NEED THE ACTUAL LAT/LONG FLOATS.
                        VertexRec Rec = new VertexRec();
                        Rec.Lat = (Single)DLat;
                        Rec.Lon = (Single)DLong;
                        DLong *= (Math.PI / 180.0);
                        DLat *= (Math.PI / 180.0);
                        // These are unit-sphere coordinates. Example: lat 0, long 0 gives (0, 0,
                        // 1); lat 90 gives (0, 1, 0); lat 0, long 90 gives (1, 0, 0).
                        Rec.X = (Single)(Math.Sin(DLong) * Math.Cos(DLat));
                        Rec.Y = (Single)(Math.Sin(DLat));
                        Rec.Z = (Single)(Math.Cos(DLong) * Math.Cos(DLat));
                        UInt32 HiPart, LowPart;
                        Double DPart;
                        // Example: lat 45.5 gives HiPart 5065 (0x13C9). Long -93.25 gives 93.25 *
                        // 111.319 = 10380.497, which truncates to 10380 (0x288C), and setting the
                        // sign bit gives LowPart 0x8000288C. The key is 0x000013C98000288C. The
                        // magnitude is truncated before the sign bit is applied, so -0.005 and
                        // +0.005 give different keys.
                        if (LatSigned < 0.0)
                        {
                            DPart = -LatSigned * ConversionScale;
                            HiPart = (UInt32)DPart;
                            HiPart |= 0x80000000;
                        }
                        else
                        {
                            HiPart = (UInt32)(LatSigned * ConversionScale);
                        }
                        if (LongSigned < 0.0)
                        {
                            DPart = -LongSigned * ConversionScale;
                            LowPart = (UInt32)DPart;
                            LowPart |= 0x80000000;
                        }
                        else
                        {
                            LowPart = (UInt32)(LongSigned * ConversionScale);
                        }
                        UInt64 Key64 = HiPart;
                        Key64 <<= 32;
                        Key64 |= (UInt64)LowPart;

                        // The first vertex seen for a key wins, and later points in the same cell
                        // are dropped. TotalCoordinates counts every accepted line;
                        // TotalCoordinatesAdded counts only new keys.
                        TotalCoordinates++;
                        if (VertexDictionary.ContainsKey(Key64))
                            continue;

                        TotalCoordinatesAdded++;
                        VertexDictionary.Add(Key64, Rec);

                    } // end while more lines
                } // end using sr
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // OK, NOW WE HAVE OUR DICTIONARY OF ALL THE VERTEXES.
            // WE GO THROUGH THAT NOW AND MAKE THE ACTUAL ARRAYS OF AN X,Y,Z FOR EACH LAT/LONG

            foreach (KeyValuePair<UInt64, VertexRec> pair in VertexDictionary)
            {
                AddVertexRec(pair.Value);
                VertexIndexDictionary.Add(pair.Key, (VertexArrayLast-1));
            }

            MyStatusForm.ShowStatus(" ");
            MyStatusForm.ShowStatus(" ");
            MyStatusForm.ShowStatus(" ");
            MyStatusForm.ShowStatus(" ");
            MyStatusForm.ShowStatus("Sorted lake names:");
            foreach (KeyValuePair<String, Int32> pair in LakeNamesDictionary)
            {
                MyStatusForm.ShowStatus(pair.Key);
            }
            MyStatusForm.ShowStatus(" ");
            MyStatusForm.ShowStatus(" ");
            MyStatusForm.ShowStatus(" ");
            MyStatusForm.ShowStatus(" ");
            MyStatusForm.ShowStatus(" ");
            MyStatusForm.ShowStatus(" ");
            MyStatusForm.ShowStatus(" ");
            MyStatusForm.ShowStatus(" ");
            MyStatusForm.ShowStatus("Sorted feature names:");
            foreach (KeyValuePair<String, Int32> pair in FeatureDictionary)
            {
                MyStatusForm.ShowStatus(pair.Key);
            }
            MyStatusForm.ShowStatus(" ");
            MyStatusForm.ShowStatus(" ");
            MyStatusForm.ShowStatus(" ");
            MyStatusForm.ShowStatus(" ");
            
            // The summary reports the number of unique vertices, which equals
            // TotalCoordinatesAdded unless an AddVertexRec call failed. VertexIndexArrayLast is
            // still 0 at this point.
            MyStatusForm.ShowStatus("VertexArrayLast: " + VertexArrayLast.ToString("N0"));
            MyStatusForm.ShowStatus("VertexIndexArrayLast: " + VertexIndexArrayLast.ToString("N0"));
            MyStatusForm.ShowStatus("TotalCoordinates: " + TotalCoordinates.ToString("N0"));
            MyStatusForm.ShowStatus("TotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString("N0"));

            String Msg;
            Msg = "TotalCoordinates: " + TotalCoordinates.ToString("N0") + "\r\n" +
                  "TotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString("N0");

            MessageBox.Show(Msg, "GeigerGraph", MessageBoxButtons.OK);
            return true;
        }

        /// <summary>
        /// The match is exact and case-sensitive against a fixed list. Any other name with State
        /// "AK" is dropped by both import passes.
        /// </summary>
        private Boolean IsGoodAlaskaLake(String LakeName)
        {
            if (LakeName == "Prince William Sound")
                return true;
            if (LakeName == "Prudhoe Bay")
                return true;
            if (LakeName == "Big Lake")
                return true;
            if (LakeName == "Lake Minchumina")
                return true;
            if (LakeName == "Cottonwood Lake")
                return true;
            if (LakeName == "Skilak Lake")
                return true;
            if (LakeName == "Becharof Lake")
                return true;
            if (LakeName == "Iliamna Lake")
                return true;
            if (LakeName == "Lucile Lake")
                return true;
            if (LakeName == "Red Shirt Lake")
                return true;
            if (LakeName == "Lake Clark")
                return true;
            if (LakeName == "Kenai Lake")
                return true;
            if (LakeName == "Naknek Lake")
                return true;
            if (LakeName == "Lake Aleknagik")
                return true;
            if (LakeName == "Byers Lake")
                return true;
            if (LakeName == "Harding Lake")
                return true;
            if (LakeName == "Abyss Lake")
                return true;                    
            if (LakeName == "Birch Lake")
                return true;
            if (LakeName == "Quartz Lake")
                return true;
            if (LakeName == "Teshekpuk Lake")
                return true;
            if (LakeName == "Tustumena Lake")
                return true;
            if (LakeName == "Lake Louise")
                return true;
            if (LakeName == "Horseshoe Lake")
                return true;
            if (LakeName == "Blue Lake")
                return true;
            if (LakeName == "Selawik Lake")
                return true;
            return false;

        }

        /// <summary>
        /// Full import. The first pass builds VertexArray and VertexIndexDictionary; this second
        /// pass rereads the file, appends each kept coordinate's vertex position to
        /// VertexIndexArray, and closes a LakeRec at each DESCRIPTION= line and at end of file.
        /// LakeArray is filled from scratch.
        /// </summary>
        internal Boolean ImportFromXYZTextFile(String InFile)
        {
            if (File.Exists(InFile) == false)
            {
                MessageBox.Show("The file was not found:\r\n" + InFile, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // MAKE A DICTIONARY OF ALL THE UNIQUE VERTEXES.
            // THEN MAKE THE FINAL ARRAYS FROM THE DICTIONARY KEYS.
            if (!ImportVertexDictionaryFromXYZTextFile(InFile))
                return false;

            StatusForm MyStatusForm = new StatusForm();
            MyStatusForm.Show();
            MyStatusForm.Update();

            // The counts are reset while VertexArray from the first pass is kept; lake and index
            // arrays are overwritten from slot 0.
            LakeArrayLast = 0;
            VertexIndexArrayLast = 0;
            char[] Semicolons = new char[1];
            Semicolons[0] = ';';
            char[] EqualSign = new char[1];
            EqualSign[0] = '=';

            try
            {
                using (StreamReader sr = new StreamReader(InFile))
                {
                    // BeginVertex starts at -1 so that the first DESCRIPTION= line has no previous
                    // record to close.
                    LakeRec Rec = new LakeRec();
                    Rec.BeginVertex = -1;
                    Rec.Name = "";
                    String Feature = "Unknown";
                    String State = "Unknown";
                    String Line;
                    String[] WordList;
                    while (sr.Peek() >= 0)
                    {
                        if (!MyStatusForm.CheckEvents())
                            return false;

                        // GET THE LINE FROM THE FILE AND SEE WHAT IT CONTAINS.
                        Line = sr.ReadLine();
                        Line = Line.Trim();
                        if (Line == "")
                            continue;

                        // SEE IF THIS LINE IS ONE OF OUR KEYWORD DEFINITIONS
                        if (Line.Contains("=") == true)
                        {
                            if (Line.Contains("DESCRIPTION=") == true)
                            {
                                // SINCE WE ARE STARTING A NEW RECORD WE NEED TO TIE UP THE OLD RECORD
                                if (Rec.BeginVertex >= 0)
                                {
                                    if (Rec.Name != "")
                                    {
                                        // Example: BeginVertex 10 with VertexIndexArrayLast 13
                                        // holds indexes 10, 11 and 12, so 10 + 3 <= 13 passes and
                                        // EndVertex becomes 12.
                                        if (Rec.BeginVertex + 3 <= VertexIndexArrayLast) // NEED TO BE A TRIANGLE AT LEAST
                                        {
                                            Rec.EndVertex = VertexIndexArrayLast - 1;
                                            if (!AddLakeRec(Rec))
                                                return false;
                                        }
                                    }
                                }

                                // The new record starts at the current end of VertexIndexArray.
                                // State is not reset, so it carries over until the next STATE=
                                // line, and Rec.State stays null (later "" in AddLakeRec) unless
                                // one appears in this record.
                                Feature = "Unknown";
                                Rec = new LakeRec();
                                Rec.Name = "";
                                Rec.BeginVertex = VertexIndexArrayLast;
                            }

                            if (Line.Contains("FEATURE=") == true)
                            {
                                WordList = Line.Split(EqualSign);
                                if (WordList.Length < 2)
                                {
                                    Feature = "Unknown";
                                    continue;
                                }
                                Feature = WordList[1].Trim();
                                continue;
                            }
                            else if (Line.Contains("STATE=") == true)
                            {
                                WordList = Line.Split(EqualSign);
                                if (WordList.Length < 2)
                                {
                                    State = "Unknown";
                                }
                                else
                                {
                                    State = WordList[1].Trim();
                                }
                                // Rec.State is set here rather than at close time, so a record
                                // takes the last STATE= value seen inside it.
                                Rec.State = State;
                                continue;
                            }
                            else if (Line.Contains("NAME=") == true)
                            {
                                WordList = Line.Split(EqualSign);
                                if (WordList.Length >= 2)
                                {
                                    Rec.Name = WordList[1].Trim();
                                    if (Rec.Name == "NONE GIVEN" || Rec.Name == "N/A")
                                        Rec.Name = "";
                                }
                            }
                        }

                        // These filters repeat those of ImportVertexDictionaryFromXYZTextFile, so
                        // every accepted line here was also keyed there.
                        if (Line.Contains(";") == false)
                            continue;
                        if (Rec.Name == "")
                            continue;
                        if (Feature != "Lake" && Feature != "Reservoir")
                            continue;
                        // Sometimes the state files contain Lakes that are in Canada. Those Lakes might have State = A? which in Alaska can be US states
                        // so we can't use the StateBorders check. We need a way to indicate that a Lake is actually in Alaska. Perhaps a list of Lake names in Alaska?
                        if (State == "AK" && IsGoodAlaskaLake(Rec.Name) == false)
                            continue;
                        if (Utility.IsInLakeNamesList(Rec.Name))
                            continue;

                        WordList = Line.Split(Semicolons);
                        if (WordList.Length < 2)
                            continue;
                        String Long = WordList[0];
                        String Lat = WordList[1];

                        Double DLong, DLat;
                        DLong = Utility.GetLongFromDegreeMinSec(Long);
                        if (DLong > 999.0)
                        {
                            MyStatusForm.ShowStatus("LongS: " + Long);
                            MyStatusForm.ShowStatus("Lon: " + DLong.ToString("N5"));
                            continue;
                        }

                        DLat = Utility.GetLatFromDegreeMinSec(Lat);
                        if (DLat > 999.0)
                        {
                            MyStatusForm.ShowStatus("LatS: " + Lat);
                            MyStatusForm.ShowStatus("Lat: " + DLat.ToString("N5"));
                            continue;
                        }

                        // LAT AND LONG ARE IN DEGREES AS DOUBLES. WE SCALE THEM BY ConversionScale
                        // AND KEEP THE SIGN IN THE HIGH BIT OF EACH 32 BIT HALF, THE SAME WAY
                        // THE VERTEX DICTIONARY KEYS WERE MADE.
                        UInt32 HiPart, LowPart;

                        // The encoding is the same as in the first pass, so the key matches. DLat
                        // and DLong are overwritten because they are not needed afterward.
                        if (DLat < 0.0)
                        {
                            DLat = -DLat * ConversionScale;
                            HiPart = (UInt32)DLat;
                            HiPart |= 0x80000000;
                        }
                        else
                        {
                            HiPart = (UInt32)(DLat * ConversionScale);
                        }

                        if (DLong < 0.0)
                        {
                            DLong = -DLong * ConversionScale;
                            LowPart = (UInt32)DLong;
                            LowPart |= 0x80000000;
                        }
                        else
                        {
                            LowPart = (UInt32)(DLong * ConversionScale);
                        }

                        UInt64 Key64 = ((UInt64)HiPart);
                        Key64 <<= 32;
                        Key64 |= ((UInt64)LowPart);
                        // The indexer throws KeyNotFoundException for an absent key. That
                        // exception would land in the catch below and end the import with false.
                        Int32 ArrayIndex = VertexIndexDictionary[Key64];

                        // SOME LAKES MIGHT HAVE INTERSECTING END POINTS WHERE THE PERIMETER
                        // CROSSES OVER ITSELF, SO WE "GUARD AGAINST ADDING AN EXACT SAME INDEX ALREADY THERE."
                        if (VertexIndexArrayLast > 0)
                        {
                            if (VertexIndexArray[VertexIndexArrayLast - 1] != ArrayIndex)
                            {
                                AddVertexIndex(ArrayIndex);
                            }
                        }
                        else
                        {
                            AddVertexIndex(ArrayIndex);
                        }
                    } // end while more lines

                    // THE LAST RECORD IS NOT FOLLOWED BY A DESCRIPTION= LINE, SO TIE IT UP HERE
                    if (Rec.BeginVertex >= 0 && Rec.Name != "" && Rec.BeginVertex + 3 <= VertexIndexArrayLast)
                    {
                        Rec.EndVertex = VertexIndexArrayLast - 1;
                        if (!AddLakeRec(Rec))
                            return false;
                    }
                } // end using sr
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            MyStatusForm.ShowStatus("VertexIndexArrayLast: " + VertexIndexArrayLast.ToString("N0"));

            return true;
        }

        /// <summary>
        /// Writes three human-readable files: tab-separated lake records, tab-separated lat and
        /// long per vertex, and one index per line. It returns false at the first file that fails,
        /// leaving any earlier files written.
        /// </summary>
        internal Boolean SaveDataToTextFiles()
        {
            // SAVE THE POINT RECS LAKE DATA TO A FILE
            try
            {
                using (StreamWriter sw = new StreamWriter(MForm.GetMapDataDirectory2() + "\\LakeRecs.txt"))
                {
                    for (Int32 i = 0; i < LakeArrayLast; i++)
                    {
                        String OneLine = LakeArray[i].Name + "\t" +
                                         LakeArray[i].State + "\t" +
                                         LakeArray[i].BeginVertex.ToString() + "\t" +
                                         LakeArray[i].EndVertex.ToString();

                        sw.WriteLine(OneLine);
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
                using (StreamWriter sw = new StreamWriter(MForm.GetMapDataDirectory2() + "\\LakeVertex.txt"))
                {
                    for (Int32 i = 0; i < VertexArrayLast; i++)
                    {
                        // The "N6" format follows the current culture, so the decimal and group
                        // separators depend on the machine's settings.
                        String OneLine = VertexArray[i].Lat.ToString("N6") + "\t" +
                                         VertexArray[i].Lon.ToString("N6");

                        sw.WriteLine(OneLine);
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
                using (StreamWriter sw = new StreamWriter(MForm.GetMapDataDirectory2() + "\\LakeVertexIndex.txt"))
                {
                    for (Int32 i = 0; i < VertexIndexArrayLast; i++)
                    {
                        String OneLine = VertexIndexArray[i].ToString();

                        sw.WriteLine(OneLine);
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

        /// <summary>
        /// Writes each vertex as two Singles, Lat then Lon, followed by a 1000, 1000 pair. X, Y and
        /// Z are not saved, because ReadVertexesBinary recomputes them.
        /// </summary>
        internal Boolean WriteVertexesBinary(String FileName)
        {
            FileStream OutData;
            try
            {
                // FileMode.Create replaces any existing file.
                OutData = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.None);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not open the LakesVertex.rnd file to write.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            UTF8Encoding TheEncoding = new UTF8Encoding();
            using (BinaryWriter bw = new BinaryWriter(OutData, TheEncoding))
            {
                for (Int32 i = 0; i < VertexArrayLast; i++)
                {

                    bw.Write(VertexArray[i].Lat);
                    bw.Write(VertexArray[i].Lon);
                }

                // We can't have lat > 90 so we use that as an eof tag
                bw.Write((Single)1000.0);
                bw.Write((Single)1000.0);
            }
            return true;
        } // end 

        /// <summary>
        /// Writes each used index as an Int32, followed by -1, which ReadVertexIndexesBinary stops
        /// on.
        /// </summary>
        internal Boolean WriteVertexIndexesBinary(String FileName)
        {      
            FileStream OutData;
            try
            {
                OutData = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.None);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not open the LakesVertexIndex.rnd file to write.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            UTF8Encoding TheEncoding = new UTF8Encoding();
            using (BinaryWriter bw = new BinaryWriter(OutData, TheEncoding))
            {
                for (Int32 i = 0; i < VertexIndexArrayLast; i++)
                {

                    bw.Write(VertexIndexArray[i]);
                }

                // We can't have a negative index so we use that as an eof tag
                bw.Write((Int32)(-1));
            }
            return true;
        } // end 

        /// <summary>
        /// Writes each lake as Name, State, BeginVertex and EndVertex, then a terminating record
        /// whose BeginVertex is -1. MinLong and the other cached bounds are not saved;
        /// ReadAndSetupData recomputes them.
        /// </summary>
        internal Boolean WriteLakesBinary(String FileName)
        {
            FileStream OutData;
            try
            {
                OutData = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.None);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not open the LakesRecs.rnd file to write.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            UTF8Encoding TheEncoding = new UTF8Encoding();
            using (BinaryWriter bw = new BinaryWriter(OutData, TheEncoding))
            {
                for (Int32 i = 0; i < LakeArrayLast; i++)
                {

                    // BinaryWriter.Write(string) writes a length prefix followed by the UTF-8
                    // bytes, and ReadString reads back exactly that form.
                    bw.Write(LakeArray[i].Name);
                    bw.Write(LakeArray[i].State);
                    bw.Write(LakeArray[i].BeginVertex);
                    bw.Write(LakeArray[i].EndVertex);
                }

                bw.Write("End of Data");
                bw.Write("End of Data");
                bw.Write((Int32)(-1));
                bw.Write((Int32)(-1));
            }
            return true;
        } // end write lakes

        /// <summary>
        /// Reads lake records until one has a negative BeginVertex. If the file ends without that
        /// terminating record, ReadString or ReadInt32 throws, and the catch reports the error.
        /// </summary>
        internal Boolean ReadLakeRecsBinary(String FileName)
        {
            LakeArrayLast = 0;
            if (!File.Exists(FileName))
            {
                return false;
            }

            FileStream Fs;
            try
            {
                Fs = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not open the LakesRecs.rnd file to read.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            UTF8Encoding TheEncoding = new UTF8Encoding();
            LakeRec MyRec;
            try
            {
                using (BinaryReader FileIn = new BinaryReader(Fs, TheEncoding))
                {
                    while (true)
                    {
                        MyRec = new LakeRec();
                        MyRec.Name = FileIn.ReadString();
                        MyRec.State = FileIn.ReadString();
                        MyRec.BeginVertex = FileIn.ReadInt32();
                        // The terminating record's two strings are already consumed before this
                        // test, and its EndVertex is never read.
                        if (MyRec.BeginVertex < 0)
                            break;
                        MyRec.EndVertex = FileIn.ReadInt32();
                        if (!AddLakeRec(MyRec))
                            return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // LakeArrayLast is zeroed so that a partial read does not look loaded.
                LakeArrayLast = 0;
                MessageBox.Show("There was an error reading the LakesRecs.rnd file.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads Lat/Lon pairs until a Lat above 999 and rebuilds each vertex's unit-sphere X, Y, Z
        /// with the same formulas the import uses.
        /// </summary>
        internal Boolean ReadVertexesBinary(String FileName)
        {
            VertexArrayLast = 0;
            if (!File.Exists(FileName))
            {
                return false;
            }

            FileStream Fs;
            try
            {
                Fs = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not open the LakesVertex.rnd file to read.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            UTF8Encoding TheEncoding = new UTF8Encoding();
            VertexRec MyRec;
            try
            {
                using (BinaryReader FileIn = new BinaryReader(Fs, TheEncoding))
                {
                    while (true)
                    {
                        MyRec = new VertexRec();
                        MyRec.Lat = FileIn.ReadSingle();
                        if (MyRec.Lat > 999.0)
                            break;
                        MyRec.Lon = FileIn.ReadSingle();
                        Double Lng = (Double)MyRec.Lon * (Math.PI / 180.0);
                        Double Lt = (Double)MyRec.Lat * (Math.PI / 180.0);
                        MyRec.X = (Single)(Math.Sin(Lng) * Math.Cos(Lt));
                        MyRec.Y = (Single)(Math.Sin(Lt));
                        MyRec.Z = (Single)(Math.Cos(Lng) * Math.Cos(Lt));
                        if (!AddVertexRec(MyRec))
                            return false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("There was an error reading the LakesVertex.rnd file.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads Int32 indexes until a negative one. The values are not range-checked here;
        /// DataLoadedIsValid checks them later through HasValidVertexes.
        /// </summary>
        internal Boolean ReadVertexIndexesBinary(String FileName)
        {
            VertexIndexArrayLast = 0;
            if (!File.Exists(FileName))
            {
                return false;
            }

            FileStream Fs;
            try
            {
                Fs = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not open the LakesVertexIndex.rnd file to read.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            UTF8Encoding TheEncoding = new UTF8Encoding();
            Int32 MyIndex;
            try
            {
                using (BinaryReader FileIn = new BinaryReader(Fs, TheEncoding))
                {
                    while (true)
                    {
                        MyIndex = FileIn.ReadInt32();
                        if (MyIndex < 0)
                            break;
                        if (!AddVertexIndex(MyIndex))
                            return false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("There was an error reading the LakesVertexIndex.rnd file.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills each lake in blue using the view's 3D projection of the unit-sphere X, Y, Z. Lakes
        /// far from the view center and lakes whose projected box lies fully off the image are
        /// skipped. The Pixels buffer is reused for every lake.
        /// </summary>
        internal void Draw(GeoView View, Graphics DrawGraphics, Int32 Height, Int32 Width, PixelArrays Pixels)
        {
            // WE NEED TO BE ABLE TO DRAW TRIANGLES FAST SO WE ARE NOT ABLE TO USE THE
            // e.Graphics.DrawPolygon() METHOD. THIS THEN REQUIRES US TO DO THE BACK-FACE
            // CULLING WHICH MEANS TO DO A FULL 3D SPIN.
            if (LakeArrayLast == 0)
                return;

            Int32 HalfH = Height / 2;
            Int32 HalfW = Width / 2;   // HALF OF THE MAP SIZE IN DEFAULT SIZE

            Vector3 VecProj = new Vector3();
            Vector3 VecProj1 = new Vector3();

            using (SolidBrush FillBrush = new SolidBrush(Color.Blue))
            {
                for (Int32 i = 0; i < LakeArrayLast; i++)
                {
                    LakeRec Rec = LakeArray[i];

                    // SKIP LAKES WHOSE LONGITUDE OR LATITUDE RANGE IS ENTIRELY MORE THAN
                    // 80 DEGREES AWAY FROM THE CENTER OF THE VIEW.
                    if (Math.Abs(-View.SpinLong - Rec.MinLong) > 80.0 &&
                        Math.Abs(-View.SpinLong - Rec.MaxLong) > 80.0)
                        continue;
                    if (Math.Abs(View.SpinLat - Rec.MinLat) > 80.0 &&
                        Math.Abs(View.SpinLat - Rec.MaxLat) > 80.0)
                        continue;

                    // WE ARE PROJECTING THE X,Y,Z AND USING THAT AS THE PIXELS
                    // RADIUS FROM THE CENTER (ROTATED) OF THE MAP.
                    Pixels.SetToStart();
                    // The bounding box starts at 10000 and -1, so the first projected point sets
                    // both ends.
                    Int32 MinX = 10000;
                    Int32 MaxX = -1;
                    Int32 MinY = 10000;
                    Int32 MaxY = -1;
                    for (Int32 j = Rec.BeginVertex; j <= Rec.EndVertex; j++)
                    {
                        VertexRec VRec = VertexArray[VertexIndexArray[j]];
                        VecProj1.X = VRec.X;
                        VecProj1.Y = VRec.Y;
                        VecProj1.Z = VRec.Z;
                        View.ProjectTo2D(VecProj1, ref VecProj);
                        // The projected X and Y are subtracted from the image center to get pixel
                        // positions.
                        Int32 xpix = (Int32)Math.Round(HalfW - VecProj.X);
                        Int32 ypix = (Int32)Math.Round(HalfH - VecProj.Y);
                        if (xpix < MinX)
                            MinX = xpix;
                        if (xpix > MaxX)
                            MaxX = xpix;
                        if (ypix < MinY)
                            MinY = ypix;
                        if (ypix > MaxY)
                            MaxY = ypix;
                        // When AddPixels returns false, the whole draw ends, and the remaining
                        // lakes in the array are not drawn.
                        if (!Pixels.AddPixels(xpix, ypix))
                            return;
                    }

                    // MaxX < 0 means every point is left of the image, and MinX > Width means
                    // every point is right of it; the same holds for Y.
                    if (MaxX < 0 || MaxY < 0)
                        continue;
                    if (MinX > Width || MinY > Height)
                        continue;

                    Int32 NumPix = Pixels.NumberOfPixels(); // number of pixels in spin area
                    // Fewer than three points cannot enclose an area, so such a lake is not
                    // filled.
                    if (NumPix < 3)
                        continue; // squish to nothing

                    Point[] LakePointArray = new Point[NumPix];

                    for (Int32 j = 0; j < NumPix; j++)
                    {
                        LakePointArray[j].X = Pixels.GetXPixel(j);
                        LakePointArray[j].Y = Pixels.GetYPixel(j);
                    }

                    // With FillMode.Alternate, regions crossed an even number of times are left
                    // unfilled, which decides how self-crossing outlines look.
                    DrawGraphics.FillPolygon(FillBrush, LakePointArray, System.Drawing.Drawing2D.FillMode.Alternate);

                }
            } // end using brush
        }

        /// <summary>
        /// Uses the same culling and fill steps as Draw, but places vertices with a flat linear
        /// offset from the view center in degrees instead of the 3D projection.
        /// </summary>
        internal void DrawDetailed(GeoView View, Graphics DrawGraphics, Int32 Height, Int32 Width, PixelArrays Pixels)
        {
            if (LakeArrayLast == 0)
                return;

            // IN DETAILED MODE WE WILL ALWAYS LOOK FULL ON

            Int32 HalfH = Height / 2;
            Int32 HalfW = Width / 2;   // HALF OF THE MAP SIZE IN DEFAULT SIZE

            // USES THE SPIN LAT/LONG AS THE CENTER POINT TO SPREAD THINGS OUT
            // FROM. The lat/long offsets from the center are scaled linearly
            // by the view scale to get the pixel position.

            using (SolidBrush FillBrush = new SolidBrush(Color.Blue))
            {
                for (Int32 i = 0; i < LakeArrayLast; i++)
                {
                    LakeRec Rec = LakeArray[i];

                    // SKIP LAKES WHOSE LONGITUDE OR LATITUDE RANGE IS ENTIRELY MORE THAN
                    // 80 DEGREES AWAY FROM THE CENTER OF THE VIEW.
                    if (Math.Abs(-View.SpinLong - Rec.MinLong) > 80.0 &&
                        Math.Abs(-View.SpinLong - Rec.MaxLong) > 80.0)
                        continue;
                    if (Math.Abs(View.SpinLat - Rec.MinLat) > 80.0 &&
                        Math.Abs(View.SpinLat - Rec.MaxLat) > 80.0)
                        continue;

                    Pixels.SetToStart();
                    Int32 MinX = 10000;
                    Int32 MaxX = -1;
                    Int32 MinY = 10000;
                    Int32 MaxY = -1;
                    for (Int32 j = Rec.BeginVertex; j <= Rec.EndVertex; j++)
                    {
                        VertexRec VRec = VertexArray[VertexIndexArray[j]];
                        // Example: SpinLong 93, Lon -92 and Scale 100 give (-92 + 93) * 100 * 0.12
                        // = 12, so xpix = HalfW + 12. Lat 46 with SpinLat 45 gives yy 12 and ypix
                        // = HalfH - 12, because screen Y grows downward.
                        Double xx = (VRec.Lon - (-View.SpinLong)) * View.Scale * 0.12; ;
                        Double yy = (VRec.Lat - (View.SpinLat)) * View.Scale * 0.12; ;

                        Int32 xpix = (Int32)Math.Round(HalfW + xx);
                        Int32 ypix = (Int32)Math.Round(HalfH - yy);
                        if (xpix < MinX)
                            MinX = xpix;
                        if (xpix > MaxX)
                            MaxX = xpix;
                        if (ypix < MinY)
                            MinY = ypix;
                        if (ypix > MaxY)
                            MaxY = ypix;
                        if (!Pixels.AddPixels(xpix, ypix))
                            return;

                    }

                    if (MaxX < 0 || MaxY < 0)
                        continue;
                    if (MinX > Width || MinY > Height)
                        continue;


                    Int32 NumPix = Pixels.NumberOfPixels();
                    if (NumPix < 3)
                        continue; // squish to nothing

                    Point[] LakePointArray = new Point[NumPix];

                    for (Int32 j = 0; j < NumPix; j++)
                    {
                        LakePointArray[j].X = Pixels.GetXPixel(j);
                        LakePointArray[j].Y = Pixels.GetYPixel(j);
                    }


                    DrawGraphics.FillPolygon(FillBrush, LakePointArray, System.Drawing.Drawing2D.FillMode.Alternate);


                }
            } // end using brush
        }

        /// <summary>
        /// This scans the lake's slice and returns the smallest longitude. The result is 1000 when
        /// either array is null or the slice is empty (BeginVertex &gt; EndVertex).
        /// </summary>
        internal Single GetMinLongitude(LakeRec Rec)
        {
            if (VertexArray == null)
                return 1000;
            if (VertexIndexArray == null)
                return 1000;
            Single minv = 1000.0f;
            for (Int32 i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
            {
                if (minv > VertexArray[VertexIndexArray[i]].Lon)
                    minv = VertexArray[VertexIndexArray[i]].Lon;
            }
            return minv;
        }

        /// <summary>
        /// Returns the largest longitude in the slice, or -1000 when VertexArray is null or the
        /// slice is empty.
        /// </summary>
        internal Single GetMaxLongitude(LakeRec Rec)
        {
            if (VertexArray == null)
                return -1000;
            Single maxv = -1000.0f;
            for (Int32 i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
            {
                if (maxv < VertexArray[VertexIndexArray[i]].Lon)
                    maxv = VertexArray[VertexIndexArray[i]].Lon;
            }
            return maxv;
        }

        /// <summary>
        /// Returns the smallest latitude in the slice, with the same 1000 result for null arrays or
        /// an empty slice.
        /// </summary>
        internal Single GetMinLatitude(LakeRec Rec)
        {
            if (VertexArray == null)
                return 1000;
            if (VertexIndexArray == null)
                return 1000;
            Single minv = 1000.0f;
            for (Int32 i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
            {
                if (minv > VertexArray[VertexIndexArray[i]].Lat)
                    minv = VertexArray[VertexIndexArray[i]].Lat;
            }
            return minv;
        }

        /// <summary>
        /// Returns the largest latitude in the slice, or -1000 for a null VertexArray or an empty
        /// slice.
        /// </summary>
        internal Single GetMaxLatitude(LakeRec Rec)
        {
            if (VertexArray == null)
                return -1000;
            Single maxv = -1000.0f;
            for (Int32 i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
            {
                if (maxv < VertexArray[VertexIndexArray[i]].Lat)
                    maxv = VertexArray[VertexIndexArray[i]].Lat;
            }
            return maxv;
        }

        /// <summary>
        /// This caches each lake's bounding box in its record; Draw, DrawDetailed and
        /// GetRoughNearestLake read only these cached values. The lake arrays must be loaded and
        /// validated first.
        /// </summary>
        internal void SetUpMinMaxLongLat()
        {
            for (Int32 i = 0; i < LakeArrayLast; i++)
            {
                LakeArray[i].MinLong = GetMinLongitude(LakeArray[i]);
                LakeArray[i].MaxLong = GetMaxLongitude(LakeArray[i]);
                LakeArray[i].MinLat = GetMinLatitude(LakeArray[i]);
                LakeArray[i].MaxLat = GetMaxLatitude(LakeArray[i]);
            }

        }

        /// <summary>
        /// This ranks lakes by the straight-line distance in degrees from the point to two corners
        /// of each lake's cached box: (MaxLat, MaxLong) and (MinLat, MinLong). Example: for the
        /// point (45, -93) and a box from 44 to 46 and -94 to -92, both corners are sqrt(2), about
        /// 1.414, away. With no lakes, a record with Name "" is returned.
        /// </summary>
        internal LakeRec GetRoughNearestLake(Double Latitude, Double Longitude)
        {
            Double RecordDist = 2000000000;
            Double TmpDist;
            LakeRec FoundRec = new LakeRec();
            FoundRec.Name = "";
            for (Int32 i = 0; i < LakeArrayLast; i++)
            {
                LakeRec Rec = LakeArray[i];

                try
                {
                    TmpDist = Math.Sqrt((Latitude - Rec.MaxLat) * (Latitude - Rec.MaxLat) + (Longitude - Rec.MaxLong) * (Longitude - Rec.MaxLong));
                }
                catch(Exception)
                {
                    continue;
                }
                // The comparison is strict, so when two lakes tie, the earlier one in LakeArray is
                // kept.
                if (TmpDist < RecordDist)
                {
                    RecordDist = TmpDist;
                    FoundRec = Rec;
                }
                try
                {
                    TmpDist = Math.Sqrt((Latitude - Rec.MinLat) * (Latitude - Rec.MinLat) + (Longitude - Rec.MinLong) * (Longitude - Rec.MinLong));
                }
                catch(Exception)
                {
                    continue;
                }
                if (TmpDist < RecordDist)
                {
                    RecordDist = TmpDist;
                    FoundRec = Rec;
                }
            }
            return FoundRec;
        }

        /// <summary>
        /// This checks that all three arrays exist and that every lake's slice passes
        /// HasValidVertexes. On any failure it zeroes LakeArrayLast, so nothing is drawn or
        /// searched.
        /// </summary>
        internal Boolean DataLoadedIsValid()
        {
            try
            {
                if (LakeArray == null)
                {
                    LakeArrayLast = 0;
                    return false;
                }
                if (VertexArray == null)
                {
                    LakeArrayLast = 0;
                    return false;
                }
                if (VertexIndexArray == null)
                {
                    LakeArrayLast = 0;
                    return false;
                }

                LakeRec Rec;
                for (Int32 i = 0; i < LakeArrayLast; i++)
                {
                    Rec = LakeArray[i];
                    if (HasValidVertexes(Rec) == false)
                    {
                        LakeArrayLast = 0;
                        return false;
                    }
                }

                return true; // looks OK
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// This checks every position from BeginVertex to EndVertex: it must lie within the used
        /// part of VertexIndexArray, and the vertex it names must lie within the used part of
        /// VertexArray. A record with BeginVertex &gt; EndVertex passes because the loop does not
        /// run.
        /// </summary>
        internal Boolean HasValidVertexes(LakeRec Rec)
        {
            for (Int32 i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
            {
                if (i < 0)
                    return false;
                if (i >= VertexIndexArrayLast)
                    return false;
                if (VertexIndexArray[i] >= VertexArrayLast)
                    return false;
                if (VertexIndexArray[i] < 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The name test is a case-insensitive prefix match after trimming. The state test is a
        /// case-sensitive substring match, and "All States" or an empty State disables it. Example:
        /// " Lake " matches "Lake Louise" but not "Big Lake". An empty Name returns every lake that
        /// passes the state test.
        /// </summary>
        internal List<LakeRec> FindLakes(String Name, String State)
        {
            if (State == "All States")
                State = "";

            Name = Name.Trim().ToLower();

            List<LakeRec> ResultList = new List<LakeRec>();
            String LakeName = "";
            for (int i = 0; i < LakeArrayLast; i++)
            {
                LakeRec Rec = LakeArray[i];

                if (Name.Length > 0)
                {
                    LakeName = Rec.Name.ToLower();
                    if (!LakeName.StartsWith(Name))
                    {
                        continue;
                    }
                }

                if (State.Length > 0)
                {
                    if (!Rec.State.Contains(State))
                    {
                        continue;
                    }
                }
                ResultList.Add(Rec);
            }

            return ResultList;

        }
    }
}
