/*
 * Loads, builds, saves and draws river polylines for the map. The data is held in three linked
 * arrays. VertexArray holds unique points in degrees and as unit-sphere X, Y, Z. VertexIndexArray
 * lists VertexArray positions in drawing order. RiverArray holds records that each name an
 * inclusive BeginVertex..EndVertex span of VertexIndexArray. Building from a text export takes two
 * passes over the same file: ImportVertexDictionaryFromXYZTextFile collects deduplicated vertices
 * keyed by packed, scaled latitude and longitude, then ImportFromXYZTextFile rereads the file to
 * emit index runs and records for the Write*Binary methods. At run time ReadAndSetupData reads the
 * three binary files in order, validates every span and caches each river's bounds, which Draw and
 * DrawDetailed use to cull rivers before drawing them through a PixelArrays buffer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace TelvoTor
{
    /// <summary>
    /// One instance owns one river set, chosen by RiverType, together with its arrays. The Add
    /// methods grow those arrays and FreeEverything drops them, so the set must be read or imported
    /// again before it can be drawn.
    /// </summary>
    class Rivers
    {
        private const double OneMeterScale = 111319;
        /// <summary>
        /// Multiplies degrees before they are truncated to integers for the vertex keys. For
        /// example, latitude 40.5 gives 40.5 × 55.6595 = 2254.2, stored as 2254, so points whose
        /// scaled values truncate alike share one key.
        /// </summary>
        private const double ConversionScale = 55.6595;

        /// <summary>
        /// Supplies the map data directory used to build every binary and text file path in this
        /// class.
        /// </summary>
        private MainForm MForm;

        /// <summary>
        /// Hidden, so an instance can only be made with a form and a river type.
        /// </summary>
        private Rivers() { }

        /// <summary>
        /// Selects the file set that ReadAndSetupData reads (1 or 2; any other value reads
        /// nothing). It also sets the pen width in both draw methods: 2 pixels for type 1, 1 pixel
        /// otherwise.
        /// </summary>
        private int RiverType;

        /// <summary>
        /// Filled by the first import pass with each distinct FEATURE= value, added with value 0.
        /// It acts as a sorted set for the status listing.
        /// </summary>
        internal SortedDictionary<string, int> FeatureDictionary;
        /// <summary>
        /// Filled by the first import pass with each river name that passed both filters, added
        /// with value 0, for the sorted status listing.
        /// </summary>
        internal SortedDictionary<string, int> RiverNamesDictionary;

        /// <summary>
        /// River records in file or import order. After every successful add the array keeps at
        /// least one slot past RiverArrayLast.
        /// </summary>
        private RiverRec[] RiverArray;
        /// <summary>
        /// Number of records in use. Draw, DrawDetailed and DataIsLoaded treat 0 as nothing loaded.
        /// </summary>
        private int RiverArrayLast;

        /// <summary>
        /// Unique points, each with degrees (Lat, Lon) and a unit-sphere position (X, Y, Z). Only
        /// the first VertexArrayLast entries are meaningful.
        /// </summary>
        private VertexRec[] VertexArray;
        private int VertexArrayLast;

        /// <summary>
        /// Concatenated polylines. Each river's entries, from BeginVertex through EndVertex
        /// inclusive, are VertexArray positions in drawing order, so a point shared by several
        /// lines is stored once.
        /// </summary>
        private int[] VertexIndexArray;
        private int VertexIndexArrayLast;

        /// <summary>
        /// Used while importing: maps a packed latitude/longitude key to its vertex. Its ascending
        /// key order decides the order in which vertices land in VertexArray.
        /// </summary>
        private SortedDictionary<ulong, VertexRec> VertexDictionary;
        /// <summary>
        /// Maps the same key to the vertex's position in VertexArray, so the second import pass can
        /// turn a coordinate line into an index.
        /// </summary>
        private SortedDictionary<ulong, int> VertexIndexDictionary;

        /// <summary>
        /// Nothing is allocated here; the arrays stay null until a binary read or an import fills
        /// them.
        /// </summary>
        public Rivers(MainForm UseForm, int UseRiverType)
        {
            MForm = UseForm;
            RiverType = UseRiverType;
        }

        /// <summary>
        /// Drops the three arrays and zeroes their counts, so DataIsLoaded reports false and the
        /// Add methods allocate afresh on their next call. The import dictionaries are not touched.
        /// </summary>
        internal void FreeEverything()
        {
            RiverArray = null;
            RiverArrayLast = 0;

            VertexArray = null;
            VertexArrayLast = 0;

            VertexIndexArray = null;
            VertexIndexArrayLast = 0;
        }

        /// <summary>
        /// True only when RiverArray exists and holds at least one record. Vertex and index arrays
        /// are not examined here; DataLoadedIsValid covers them.
        /// </summary>
        internal bool DataIsLoaded()
        {
            if (RiverArray == null)
                return false;
            if (RiverArrayLast == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Reads vertices, then indexes, then records, so that validation can check every span
        /// against both counts before SetUpMinMaxLongLat walks those spans without bounds checks. A
        /// failed read frees everything, so no half-loaded set remains. A missing file gives false
        /// with no message; the read methods show messages only for open or read errors.
        /// </summary>
        internal bool ReadAndSetupData()
        {
            if (RiverType == 1) // State rivers
            {
                // The paths join the map data directory and a file name with a backslash
                // separator.
                if (ReadVertexesBinary(MForm.GetMapDataDirectory2() + "\\RiversVertex.rnd") == false)
                {
                    FreeEverything();
                    return false;
                }
                if (ReadVertexIndexesBinary(MForm.GetMapDataDirectory2() + "\\RiversVertexIndex.rnd") == false)
                {
                    FreeEverything();
                    return false;
                }
                if (ReadRiverRecsBinary(MForm.GetMapDataDirectory2() + "\\RiverRecs.rnd") == false)
                {
                    FreeEverything();
                    return false;
                }
            }
            if (RiverType == 2) // Major rivers
            {
                if (ReadVertexesBinary(MForm.GetMapDataDirectory2() + "\\Rivers2Vertex.rnd") == false)
                {
                    FreeEverything();
                    return false;
                }
                if (ReadVertexIndexesBinary(MForm.GetMapDataDirectory2() + "\\Rivers2VertexIndex.rnd") == false)
                {
                    FreeEverything();
                    return false;
                }
                if (ReadRiverRecsBinary(MForm.GetMapDataDirectory2() + "\\Rivers2Recs.rnd") == false)
                {
                    FreeEverything();
                    return false;
                }
            }
            // With RiverType neither 1 nor 2 nothing was read above, and this check decides on
            // whatever arrays already exist.
            if (DataLoadedIsValid() == false)
            {
                FreeEverything();
                string S = "The map data for Rivers is not valid. You can download new map data on the map screen by going to the menu: File -> Download Map Data.";
                MessageBox.Show(S, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Caches each river's bounding box for the 80-degree culling in Draw and DrawDetailed.
            // This can only run after validation has confirmed every span.
            SetUpMinMaxLongLat();
            return true;
        }

        /// <summary>
        /// Appends one vertex at VertexArrayLast. The first call allocates 16,384 slots, and the
        /// array grows by another 16,384 whenever only one free slot would remain. For example, the
        /// 16,383rd add leaves VertexArrayLast at 16,383; since 16,384 &gt;= 16,384, the array is
        /// resized to 32,768. On allocation failure everything is freed and false is returned,
        /// which ends the read loop in ReadVertexesBinary.
        /// </summary>
        internal bool AddVertexRec(VertexRec Rec)
        {
            if (VertexArray == null)
            {
                // The count is zeroed only when the array is missing. With an existing array,
                // callers reset VertexArrayLast themselves and the old slots are overwritten.
                VertexArrayLast = 0;
                try
                {
                    VertexArray = new VertexRec[16 * 1024];
                }
                catch (Exception Ex)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory for the River arrays.\r\n" + Ex.Message, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            // Writing before checking is safe because the growth rule below always leaves at least
            // one free slot after each successful add.
            VertexArray[VertexArrayLast++] = Rec;

            // The + 1 keeps a spare slot, so the next call can store without checking capacity
            // first.
            if (VertexArrayLast + 1 >= VertexArray.Length)
            {
                try
                {
                    Array.Resize<VertexRec>(ref VertexArray, VertexArray.Length + 16 * 1024);
                }
                catch (Exception Ex)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory to resize the River arrays.\r\n" + Ex.Message, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Uses the same allocate-then-grow scheme as AddVertexRec, in steps of 16,384 ints.
        /// ReadVertexIndexesBinary stops and fails on its false return.
        /// </summary>
        internal bool AddVertexIndex(int Index)
        {
            if (VertexIndexArray == null)
            {
                VertexIndexArrayLast = 0;
                try
                {
                    VertexIndexArray = new int[16 * 1024];
                }
                catch (Exception Ex)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory for the River arrays.\r\n" + Ex.Message, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            VertexIndexArray[VertexIndexArrayLast++] = Index;

            if (VertexIndexArrayLast + 1 >= VertexIndexArray.Length)
            {
                try
                {
                    Array.Resize<int>(ref VertexIndexArray, VertexIndexArray.Length + 16 * 1024);
                }
                catch (Exception Ex)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory to resize the River arrays.\r\n" + Ex.Message, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Appends one record, with growth in steps of 1,024. A record whose Name is null is
        /// rejected with false before it is stored, and no message is shown. ReadRiverRecsBinary
        /// treats any false as the end of its loop and then as a failed read.
        /// </summary>
        internal bool AddRiverRec(RiverRec Rec)
        {
            if (RiverArray == null)
            {
                RiverArrayLast = 0;
                try
                {
                    RiverArray = new RiverRec[1024];
                }
                catch (Exception Ex)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory for the River arrays.\r\n" + Ex.Message, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            // This check comes after the allocation, so a rejected first record still leaves an
            // allocated, empty array.
            if (Rec.Name == null)
                return false;

            RiverArray[RiverArrayLast] = Rec;
            RiverArrayLast++;

            if (RiverArrayLast + 1 >= RiverArray.Length)
            {
                try
                {
                    Array.Resize<RiverRec>(ref RiverArray, RiverArray.Length + 1024);
                }
                catch (Exception Ex)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory to resize the River arrays.\r\n" + Ex.Message, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// First of two import passes over the same text file. The file holds records made of
        /// KEY=value header lines followed by 'longitude;latitude' coordinate lines. Coordinates
        /// are kept only for named records whose STATE is not AK and that both name filters accept,
        /// and each distinct packed key is stored once. The sorted dictionary is then copied into
        /// VertexArray, and VertexIndexDictionary records where each key landed. Returns false if
        /// the file is missing or unreadable, or if the status window asks to stop.
        /// </summary>
        internal bool ImportVertexDictionaryFromXYZTextFile(string InFile)
        {
            if (File.Exists(InFile) == false)
            {
                MessageBox.Show("The file was not found:\r\n" + InFile, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // New dictionaries on every import, so keys and names from an earlier import are not
            // carried over.
            VertexDictionary = new SortedDictionary<UInt64, VertexRec>();
            VertexIndexDictionary = new SortedDictionary<UInt64, int>();
            RiverNamesDictionary = new SortedDictionary<string, int>();
            FeatureDictionary = new SortedDictionary<string, int>();

            StatusForm SForm = new StatusForm();
            SForm.Show();
            SForm.Update();
            SForm.ShowStatus("Making the dictionary...");

            // The counts are zeroed but existing arrays are kept, so AddVertexRec overwrites from
            // the start instead of reallocating.
            RiverArrayLast = 0;
            VertexArrayLast = 0;
            VertexIndexArrayLast = 0;

            int TotalCoordinates = 0, TotalCoordinatesAdded = 0;

            string[] Stmp, Words;
            // ';' separates the fields of a coordinate line and '=' separates a header key from
            // its value.
            char[] Delimiters = { ';' };
            char[] Delimiters2 = { '=' };
            string S;
            double Long, Lat;
            double dConversion;

            try
            {
                using (StreamReader SR = new StreamReader(InFile))
                {
                    // Header values persist until a later header of the same kind changes them.
                    // DESCRIPTION= resets only Feature, so State and RiverName carry into the next
                    // record until its own STATE= or NAME= line arrives.
                    string Feature = "Unknown", State = "Unknown", RiverName = "";
                    while (SR.Peek() >= 0)
                    {
                        // Lets the status window process events; a false result abandons the pass
                        // with the dictionaries partly filled.
                        if (SForm.CheckEvents() == false)
                            return false;

                        S = SR.ReadLine();
                        S = S.Trim();
                        if (S == "")
                            continue;

                        if (S.Contains("=") == true)
                        {
                            // A new record sets a Feature value that IsGoodRiver rejects, so its
                            // coordinates are ignored until a FEATURE= line follows.
                            if (S.Contains("DESCRIPTION=") == true)
                            {
                                Feature = "New Record";
                                continue;
                            }
                            if (S.Contains("STATE=") == true)
                            {
                                // Splitting on '=' and taking element 1 keeps only the text
                                // between the first and second '='. A line with no value after the
                                // key falls back to Unknown.
                                Stmp = S.Split(Delimiters2);
                                if (Stmp.Length < 2)
                                {
                                    State = "Unknown";
                                    continue;
                                }
                                State = Stmp[1].Trim();
                                continue;
                            }
                            if (S.Contains("FEATURE=") == true)
                            {
                                Stmp = S.Split(Delimiters2);
                                if (Stmp.Length < 2)
                                    Feature = "Unknown";
                                else
                                    Feature = Stmp[1].Trim();

                                // Records the feature name whether or not any of its coordinates
                                // are later accepted.
                                if (FeatureDictionary.ContainsKey(Feature) == false)
                                    FeatureDictionary.Add(Feature, 0);

                                continue;
                            }
                            if (S.Contains("NAME=") == true)
                            {
                                Stmp = S.Split(Delimiters2);
                                if (Stmp.Length < 2)
                                    continue;

                                RiverName = Stmp[1].Trim();
                                // These placeholder names count as no name, so the RiverName check
                                // below skips the record's coordinates.
                                if ((RiverName == "NONE GIVEN") || (RiverName == "N/A"))
                                    RiverName = "";
                                // Any name containing Hudson is echoed to the status window as it
                                // is read.
                                if (RiverName.Contains("Hudson") == true)
                                {
                                    SForm.ShowStatus("Hudson: " + RiverName);
                                }
                                continue;
                            }
                        }

                        // Only lines containing ';' are coordinates. Every other line, including
                        // unrecognised KEY=value lines, ends here.
                        if (S.Contains(";") == false)
                            continue;
                        if (RiverName == "")
                            continue;
                        // Records whose STATE value is AK are excluded from the vertex set.
                        if (State == "AK")
                            continue;

                        // Both filters must pass. IsMajorRiver matches exact names, and
                        // IsGoodRiver rejects by name substring and requires a stream or bank
                        // feature.
                        if (IsMajorRiver(Feature, RiverName) == false)
                            continue;

                        if (IsGoodRiver(Feature, RiverName) == false)
                            continue;

                        if (RiverNamesDictionary.ContainsKey(RiverName) == false)
                            RiverNamesDictionary.Add(RiverName, 0);

                        // Only the first two fields are used, longitude first and then latitude.
                        // Extra fields are ignored, and lines with fewer than two fields are
                        // dropped.
                        Stmp = S.Split(Delimiters);
                        if (Stmp.Length >= 2)
                        {
                            string LongS = Stmp[0];
                            string LatS = Stmp[1];

                            // A result above 999 is treated as text that could not be parsed: the
                            // raw text and the value go to the status window, and the line is
                            // dropped.
                            Long = Utility.GetLongFromDegreeMinSec(LongS);
                            if (Long > 999)
                            {
                                SForm.ShowStatus("LongS: " + LongS);
                                SForm.ShowStatus("Lon: " + Long.ToString("N5"));
                                continue;
                            }
                            Lat = Utility.GetLatFromDegreeMinSec(LatS);
                            if (Lat > 999)
                            {
                                SForm.ShowStatus("LatS: " + LatS);
                                SForm.ShowStatus("Lat: " + Lat.ToString("N5"));
                                continue;
                            }

                            // Copies of the degree values are kept for the key, because Long and
                            // Lat are converted to radians below.
                            double DLat = Lat;
                            double DLong = Long;

                            VertexRec VRec = new VertexRec();
                            // Degrees are stored as floats for the binary vertex file and for
                            // DrawDetailed.
                            VRec.Lat = (float)Lat;
                            VRec.Lon = (float)Long;

                            Long *= Utility.DegreesToRadians;
                            Lat *= Utility.DegreesToRadians;

                            // Unit-sphere position with Y toward latitude +90 and longitude 0 on
                            // +Z. For example, latitude 0 and longitude 90 give (1, 0, 0).
                            VRec.X = (float)(Math.Sin(Long) * Math.Cos(Lat));
                            VRec.Y = (float)(Math.Sin(Lat));
                            VRec.Z = (float)(Math.Cos(Long) * Math.Cos(Lat));

                            UInt64 Num;

                            // Each axis becomes a 32-bit sign-magnitude value: the magnitude is
                            // scaled and truncated, and bit 31 marks a negative angle. Magnitudes
                            // stay far below bit 31, since 180 × 55.6595 ≈ 10,019. For example,
                            // latitude 40.5 gives 2254, and longitude -74.0 gives 74 × 55.6595 =
                            // 4118.8, so 4118 | 0x80000000.
                            if (DLat < 0)
                            {
                                dConversion = -DLat * ConversionScale;
                                Num = (UInt64)dConversion;
                                Num |= 0x80000000;
                            }
                            else
                                Num = (UInt64)(DLat * ConversionScale);

                            UInt64 Num2;
                            if (DLong < 0)
                            {
                                dConversion = -DLong * ConversionScale;
                                Num2 = (UInt64)dConversion;
                                Num2 |= 0x80000000;
                            }
                            else
                                Num2 = (UInt64)(DLong * ConversionScale);

                            UInt64 bigkey;


                            // Latitude goes in the high 32 bits and longitude in the low 32, so
                            // the sorted dictionary orders vertices by the latitude part first.
                            // Negative latitudes sort after positive ones because of bit 31.
                            bigkey = Num;
                            bigkey = bigkey << 32;
                            bigkey = bigkey | Num2;


                            TotalCoordinates++;
                            // Only the first vertex read for a key is stored. Later points that
                            // truncate to the same key are counted in TotalCoordinates but not
                            // added.
                            if (VertexDictionary.ContainsKey(bigkey) == false)
                            {
                                TotalCoordinatesAdded++;
                                VertexDictionary.Add(bigkey, VRec);
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Any exception inside the read loop ends the pass here with false, and nothing is
                // moved into VertexArray.
                MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + Ex.Message, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Enumeration runs in ascending key order, so VertexArray is laid out by key. Each
            // key's array position is VertexArrayLast - 1 right after its own add.
            foreach (KeyValuePair<UInt64, VertexRec> item in VertexDictionary)
            {
                AddVertexRec(item.Value);
                VertexIndexDictionary.Add(item.Key, VertexArrayLast - 1);
            }

            // Status output only: the sorted river names, the feature names and the counts.
            // TotalCoordinates minus TotalCoordinatesAdded is the number of points that collapsed
            // onto an existing key.
            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            SForm.ShowStatus("Sorted river names:");
            foreach (KeyValuePair<string, int> item in RiverNamesDictionary)
            {
                SForm.ShowStatus(item.Key);
            }

            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            SForm.ShowStatus("Sorted feature names:");

            foreach (KeyValuePair<string, int> item in FeatureDictionary)
            {
                SForm.ShowStatus(item.Key);
            }

            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            SForm.ShowStatus("VertexArrayLast: " + VertexArrayLast.ToString("N0"));
            SForm.ShowStatus("VertexIndexArrayLast: " + VertexIndexArrayLast.ToString("N0"));

            SForm.ShowStatus("TotalCoordinates: " + TotalCoordinates.ToString("N0"));
            SForm.ShowStatus("TotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString("N0"));

            // The modal summary must be dismissed before the method returns true.
            MessageBox.Show("TotalCoordinates: " + TotalCoordinates.ToString("N0")
                + "\r\nTotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString("N0"), MainForm.MessageBoxTitle, MessageBoxButtons.OK);
            return true;
        }

        /// <summary>
        /// Exact, case-sensitive match on Name against a fixed list. The Is...River helpers group
        /// the lakes, reservoirs and forks accepted alongside a main river. Names are compared as
        /// read, before ImportFromXYZTextFile strips 'River' from stored records.
        /// </summary>
        private bool IsMajorRiver(string FeatureName, string Name)
        {
            if (IsRioGrandeRiver(Name) == true)
                return true;
            if (Name == "Hudson River")
                return true;

            if (Name == "Mississippi River")
                return true;
            if (Name == "South Pass")
                return true;
            if (Name == "Southeast Pass")
                return true;
            if (Name == "Southwest Pass")
                return true;
            if (Name == "Pass Manchac")
                return true;
            if (Name == "Bayou Petite Passe")
                return true;

            if (Name == "Ohio River")
                return true;

            if (Name == "Colorado River")
                return true;
            if (Name == "Lake Powell")
                return true;
            if (Name == "Lake Mead")
                return true;

            if (IsMissouriRiver(Name) == true)
                return true;

            if (Name == "Yukon River")
                return true;
            if (Name == "Kwikluak Pass")
                return true;

            if (IsBrazosRiver(Name) == true)
                return true;

            if (Name == "Columbia River")
                return true;
            if (Name == "Banks Lake")
                return true;
            if (Name == "Franklin D. Roosevelt Lake")
                return true;
            if (Name == "Priest Rapids Lake")
                return true;
            if (Name == "Yakima River")
                return true;
            if (Name == "Lake Chelan")
                return true;
            if (Name == "Chelan River")
                return true;

            if (Name == "Atchafalaya Basin Main Channel")
                return true;
            if (Name == "Atchafalaya River")
                return true;
            if (Name == "Atchafalaya Bay")
                return true;
            if (Name == "Lower Atchafalaya River")
                return true;
            if (Name == "Little Atchafalaya River")
                return true;

            if (Name == "Arkansas River")
                return true;
            if (Name == "East Fork Arkansas River")
                return true;
            if (Name == "Salt Fork Arkansas River")
                return true;

            if (Name == "Red River")
                return true;

            if (IsSnakeRiver(Name) == true)
                return true;
            if (Name == "Yellowstone River")
                return true;
            if (Name == "North Platte River")
                return true;

            if (Name == "Potomac River")
                return true;
            if (Name == "South Branch Potomac River")
                return true;
            if (Name == "South Fork South Branch Potomac River")
                return true;
            if (Name == "North Branch Potomac River")
                return true;
            if (Name == "North Fork South Branch Potomac River")
                return true;
            return false;
        }

        /// <summary>
        /// Names accepted as part of the Snake River set; called only from IsMajorRiver.
        /// </summary>
        private bool IsSnakeRiver(string Name)
        {
            if (Name == "Snake River")
                return true;
            if (Name == "Palisades Reservoir")
                return true;
            if (Name == "American Falls Reservoir")
                return true;
            return false;
        }

        /// <summary>
        /// Names accepted as part of the Brazos River set; called only from IsMajorRiver.
        /// </summary>
        private bool IsBrazosRiver(string Name)
        {
            if (Name == "Brazos River")
                return true;
            if (Name == "Lake Whitney")
                return true;
            if (Name == "Little Brazos River")
                return true;
            if (Name == "Double Mountain Fork Brazos River")
                return true;
            if (Name == "Salt Fork Brazos River")
                return true;
            if (Name == "North Fork Double Mountain Fork Brazos River")
                return true;
            if (Name == "Clear Fork Brazos River")
                return true;
            if (Name == "South Fork Double Mountain Fork Brazos River")
                return true;
            if (Name == "Lake Granbury")
                return true;
            if (Name == "Possum Kingdom Lake")
                return true;
            return false;
        }

        /// <summary>
        /// Names accepted as part of the Missouri River set, including both Lake Francis spellings;
        /// called only from IsMajorRiver.
        /// </summary>
        private bool IsMissouriRiver(string Name)
        {
            if (Name == "Missouri River")
                return true;
            if (Name == "Lake Francis")
                return true;
            if (Name == "Lake Francis Case")
                return true;
            if (Name == "Lake Oahe")
                return true;
            if (Name == "Lake Sakakawea")
                return true;
            if (Name == "Lake Sakakawea, Van Hook Arm")
                return true;
            if (Name == "Fort Peck Lake")
                return true;
            if (Name == "Lake Sharpe")
                return true;
            if (Name == "Little Missouri River") 
                return true;
            if (Name == "North Fork Little Missouri River") 
                return true;
            return false;
        }

        /// <summary>
        /// Names accepted as part of the Rio Grande set; called only from IsMajorRiver.
        /// </summary>
        private bool IsRioGrandeRiver(string Name)
        {
            if (Name == "Rio Grande")
                return true;
            if (Name == "Rio Grande Reservoir")
                return true;
            if (Name == "Elephant Butte Reservoir")
                return true;
            if (Name == "Caballo Reservoir")
                return true;
            if (Name == "Cochiti East Side Main Canal")
                return true;
            if (Name == "Cochiti Lake")
                return true;
            return false;
        }

        /// <summary>
        /// Rejects first, then accepts. A name containing any listed word fails whatever its
        /// feature; the match is a case-sensitive substring, so a name such as Drawbridge fails on
        /// Draw. Otherwise only the features Stream, Right Bank and Left Bank pass. For example,
        /// Missouri River with FEATURE Stream passes, but with FEATURE Unknown it fails.
        /// </summary>
        private bool IsGoodRiver(string FeatureName, string Name)
        {
            if (Name.Contains("Slough") == true)
                return false;
            if (Name.Contains("Creek") == true)
                return false;
            if (Name.Contains("Stream") == true)
                return false;
            if (Name.Contains("Brook") == true)
                return false;
            if (Name.Contains("Bayou") == true)
                return false;
            if (Name.Contains("Swamp") == true)
                return false;
            if (Name.Contains("Canal") == true)
                return false;
            if (Name.Contains("Draw") == true)
                return false;
            if (Name.Contains("Ditch") == true)
                return false;
            if (Name.Contains("Drain") == true)
                return false;
            if (Name.Contains("Wasteway") == true)
                return false;
            if (Name.Contains("Chute") == true)
                return false;

            if (FeatureName == "Stream")
                return true;
            if (FeatureName == "Right Bank")
                return true;
            if (FeatureName == "Left Bank")
                return true;

            return false;
        }

        /// <summary>
        /// Second import pass. After running the first pass, it rereads the file and turns each
        /// record's accepted coordinates into a run of VertexIndexArray entries plus a RiverRec
        /// spanning that run. On success the three arrays are ready for the Write*Binary methods.
        /// Bounds fields are not set here; ReadAndSetupData computes them after a binary read.
        /// </summary>
        internal bool ImportFromXYZTextFile(string InFile)
        {
            if (File.Exists(InFile) == false)
            {
                MessageBox.Show("The file was not found:\r\n" + InFile, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Must run first, because it fills VertexArray and VertexIndexDictionary, which the
            // key lookup below depends on.
            if (ImportVertexDictionaryFromXYZTextFile(InFile) == false)
                return false;


            StatusForm SForm = new StatusForm();
            SForm.Show();
            SForm.Update();

            // Record and index counts restart at zero; VertexArray from the first pass is kept as
            // is.
            RiverArrayLast = 0;
            VertexIndexArrayLast = 0;

            string[] Stmp;
            char[] Delimiters = { ';' };
            char[] Delimiters2 = { '=' };
            string S;
            double Long, Lat;
            double dConversion;
            int TotalCoordinates = 0;

            try
            {
                using (StreamReader SR = new StreamReader(InFile))
                {
                    // BeginVertex starts at -1, so indexes gathered before the first DESCRIPTION=
                    // line never become a stored record.
                    RiverRec Rec = new RiverRec();
                    Rec.BeginVertex = -1;
                    Rec.Name = "";
                    string Feature = "Unknown", State = "Unknown";
                    while (SR.Peek() >= 0)
                    {
                        if (SForm.CheckEvents() == false)
                            return false;

                        S = SR.ReadLine();
                        S = S.Trim();
                        if (S == "")
                            continue;

                        if (S.Contains("=") == true)
                        {
                            if (S.Contains("DESCRIPTION=") == true)
                            {
                                // A record is stored when the next DESCRIPTION= arrives, and the
                                // last open record is stored after the loop ends.
                                if ((Rec.BeginVertex >= 0) && (Rec.Name != ""))
                                {
                                    // Requires at least one index since BeginVertex. For example,
                                    // BeginVertex 120 with VertexIndexArrayLast 121 stores the
                                    // span 120..120.
                                    if (Rec.BeginVertex + 1 <= VertexIndexArrayLast)
                                    {
                                        // Every occurrence of River is removed, so Ohio River is
                                        // stored as Ohio. This happens only after filtering, which
                                        // compared the full name.
                                        Rec.Name = Rec.Name.Replace("River", "");
                                        Rec.Name = Rec.Name.Trim();

                                        Rec.EndVertex = VertexIndexArrayLast - 1;

                                        SForm.ShowStatus("Added RiverRec: " + Rec.Name);
                                        if (AddRiverRec(Rec) == false)
                                            return false;
                                    }
                                }
                                // The next record begins at the current end of the index array.
                                // Its Name is cleared so no coordinates are kept until its own
                                // NAME= line. This block has no continue: the line falls through
                                // the remaining key checks and is dropped at the ';' test.
                                Feature = "Unknown";
                                Rec = new RiverRec();
                                Rec.Name = "";
                                Rec.BeginVertex = VertexIndexArrayLast;
                            }
                            // Feature is reset to Unknown by each DESCRIPTION= line, so a record
                            // without a FEATURE= line fails IsGoodRiver.
                            if (S.Contains("FEATURE=") == true)
                            {
                                Stmp = S.Split(Delimiters2);
                                if (Stmp.Length < 2)
                                {
                                    Feature = "Unknown";
                                    continue;
                                }
                                Feature = Stmp[1].Trim();
                                continue;
                            }
                            if (S.Contains("STATE=") == true)
                            {
                                Stmp = S.Split(Delimiters2);
                                if (Stmp.Length < 2)
                                {
                                    State = "Unknown";
                                    continue;
                                }
                                State = Stmp[1].Trim();
                                continue;
                            }
                            // No continue here either; the NAME= line is dropped at the ';' test
                            // below.
                            if (S.Contains("NAME=") == true)
                            {
                                Stmp = S.Split(Delimiters2);
                                if (Stmp.Length >= 2)
                                {
                                    Rec.Name = Stmp[1].Trim();
                                    if ((Rec.Name == "NONE GIVEN") || (Rec.Name == "N/A"))
                                        Rec.Name = "";
                                }
                            }
                        }

                        if (S.Contains(";") == false)
                            continue;

                        // Applies the same acceptance rules as the first pass, using the current
                        // record's untrimmed name.
                        if (IsMajorRiver(Feature, Rec.Name) == false)
                            continue;

                        if (IsGoodRiver(Feature, Rec.Name) == false)
                            continue;

                        if (Rec.Name == "")
                            continue;

                        if (State == "AK")
                            continue;

                        // Fields are split exactly as in the first pass, so the same longitude and
                        // latitude text produces the same key.
                        Stmp = S.Split(Delimiters);
                        if (Stmp.Length >= 2)
                        {
                            string LongS = Stmp[0];
                            string LatS = Stmp[1];

                            Long = Utility.GetLongFromDegreeMinSec(LongS);
                            if (Long > 999)
                            {
                                SForm.ShowStatus("LongS: " + LongS);
                                SForm.ShowStatus("Lon: " + Long.ToString("N5"));
                                continue;
                            }
                            Lat = Utility.GetLatFromDegreeMinSec(LatS);
                            if (Lat > 999)
                            {
                                SForm.ShowStatus("LatS: " + LatS);
                                SForm.ShowStatus("Lat: " + Lat.ToString("N5"));
                                continue;
                            }

                            // Key packing identical to the first pass. The two must stay the same
                            // or the lookup below will not find the key.
                            UInt64 Num;
                            if (Lat < 0)
                            {
                                dConversion = -Lat * ConversionScale;
                                Num = (UInt64)dConversion;
                                Num |= 0x80000000;
                            }
                            else
                                Num = (UInt64)(Lat * ConversionScale);

                            UInt64 Num2;
                            if (Long < 0)
                            {
                                dConversion = -Long * ConversionScale;
                                Num2 = (UInt64)dConversion;
                                Num2 |= 0x80000000;
                            }
                            else
                                Num2 = (UInt64)(Long * ConversionScale);

                            UInt64 bigkey;


                            bigkey = Num;
                            bigkey = bigkey << 32;
                            bigkey = bigkey | Num2;


                            // A key missing from the dictionary throws, and the catch below turns
                            // that into a read-error message and a false return.
                            int Index = VertexIndexDictionary[bigkey];

                            // An index equal to the previous entry is not appended, so repeated
                            // points, including distinct points that collapsed to one key, add no
                            // zero-length segments.
                            if (VertexIndexArrayLast > 0)
                            {
                                if (VertexIndexArray[VertexIndexArrayLast - 1] != Index)
                                {
                                    AddVertexIndex(Index);
                                }
                            }
                            else
                            {
                                AddVertexIndex(Index);
                            }
                        }
                    }
                    // Stores the final record, which no later DESCRIPTION= line would close.
                    if ((Rec.BeginVertex >= 0) && (Rec.Name != "") && (Rec.BeginVertex + 1 <= VertexIndexArrayLast))
                    {
                        Rec.Name = Rec.Name.Replace("River", "").Trim();
                        Rec.EndVertex = VertexIndexArrayLast - 1;
                        SForm.ShowStatus("Added RiverRec: " + Rec.Name);
                        if (AddRiverRec(Rec) == false)
                            return false;
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + Ex.Message, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            SForm.ShowStatus("VertexIndexArrayLast: " + VertexIndexArrayLast.ToString("N0"));
            return true;
        }

        /// <summary>
        /// Dumps the current arrays as tab-separated text into three files in the map data
        /// directory. Each record line holds the name, begin and end; each vertex line holds
        /// latitude and longitude in N6 format; each index line holds one index. Writing stops at
        /// the first file that fails, so files written earlier stay replaced.
        /// </summary>
        internal bool SaveDataToTextFiles()
        {
            int i;
            string S;

            try
            {
                using (StreamWriter SW = new StreamWriter(MForm.GetMapDataDirectory2() + @"\RiverRecs.txt"))
                {
                    for (i = 0; i < RiverArrayLast; i++)
                    {
                        // The begin and end values are written as-is, so they remain positions in
                        // the index listing written to RiverVertexIndex.txt.
                        S = RiverArray[i].Name + "\t" + RiverArray[i].BeginVertex + "\t" + RiverArray[i].EndVertex;
                        SW.WriteLine(S);
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Error: Could not write the River data to the file.\r\n" + Ex.Message, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                using (StreamWriter SW = new StreamWriter(MForm.GetMapDataDirectory2() + @"\RiverVertex.txt"))
                {
                    for (i = 0; i < VertexArrayLast; i++)
                    {
                        S = VertexArray[i].Lat.ToString("N6") + "\t" + VertexArray[i].Lon.ToString("N6");
                        SW.WriteLine(S);
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Error: Could not write the River vertex data to the file.\r\n" + Ex.Message, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                using (StreamWriter SW = new StreamWriter(MForm.GetMapDataDirectory2() + @"\RiverVertexIndex.txt"))
                {
                    for (i = 0; i < VertexIndexArrayLast; i++)
                    {
                        S = VertexIndexArray[i].ToString();
                        SW.WriteLine(S);
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Error: Could not write the River vertex Index data to the file.\r\n" + Ex.Message, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes each vertex as two 4-byte floats, latitude then longitude, followed by a 1000,
        /// 1000 pair that ReadVertexesBinary recognises by a latitude above 999. X, Y and Z are not
        /// stored because the reader recomputes them.
        /// </summary>
        internal bool WriteVertexesBinary(string FileName)
        {
            FileStream IFile;
            try
            {
                IFile = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.None);
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Could not open the RiversVertex.rnd file to write.\r\n" + Ex.Message, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            UTF8Encoding utf8 = new UTF8Encoding();

            using (BinaryWriter BWriter = new BinaryWriter(IFile, utf8))
            {
                for (int i = 0; i < VertexArrayLast; i++)
                {
                    BWriter.Write(VertexArray[i].Lat);
                    BWriter.Write(VertexArray[i].Lon);
                }
                // The terminating pair makes the file self-delimiting, so the reader needs no
                // count.
                BWriter.Write((float)1000);
                BWriter.Write((float)1000);
            }
            return true;
        }

        /// <summary>
        /// Writes each index as a 4-byte int, followed by -1, because ReadVertexIndexesBinary stops
        /// at the first negative value.
        /// </summary>
        internal bool WriteVertexIndexesBinary(string FileName)
        {
            FileStream IFile;
            try
            {
                IFile = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.None);
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Could not open the RiversVertexIndex.rnd file to write.\r\n" + Ex.Message, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            UTF8Encoding utf8 = new UTF8Encoding();

            using (BinaryWriter BWriter = new BinaryWriter(IFile, utf8))
            {
                for (int i = 0; i < VertexIndexArrayLast; i++)
                {
                    BWriter.Write(VertexIndexArray[i]);
                }
                BWriter.Write((int)(-1));
            }
            return true;
        }

        /// <summary>
        /// Each record is a length-prefixed UTF-8 name followed by BeginVertex and EndVertex as
        /// 4-byte ints. The bounds fields are not written; ReadAndSetupData recomputes them.
        /// </summary>
        internal bool WriteRiverRecsBinary(string FileName)
        {
            FileStream IFile;
            try
            {
                IFile = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.None);
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Could not open the RiverRecs.rnd file to write.\r\n" + Ex.Message, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            UTF8Encoding utf8 = new UTF8Encoding();

            using (BinaryWriter BWriter = new BinaryWriter(IFile, utf8))
            {
                for (int i = 0; i < RiverArrayLast; i++)
                {
                    BWriter.Write(RiverArray[i].Name);
                    BWriter.Write(RiverArray[i].BeginVertex);
                    BWriter.Write(RiverArray[i].EndVertex);
                }
                // The closing entry has the same shape as a record, so the reader can read its
                // name and then stop on the negative BeginVertex.
                BWriter.Write("End of Data");
                BWriter.Write((int)(-1));
                BWriter.Write((int)(-1));
            }
            return true;
        }

        /// <summary>
        /// Reads records until the terminator's negative BeginVertex. Quit tells that normal end
        /// apart from an AddRiverRec failure, which makes the method return false. A file that ends
        /// before the terminator throws EndOfStreamException, which the catch reports.
        /// </summary>
        internal bool ReadRiverRecsBinary(string FileName)
        {
            // The count is reset before the existence check, so a missing file also leaves no
            // records in use.
            RiverArrayLast = 0;
            if (File.Exists(FileName) == false)
                return false;

            FileStream IFile;
            try
            {
                // The file is opened without sharing, so any other open of it fails until the
                // reader is disposed.
                IFile = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Could not open the RiverRecs.rnd file to read.\r\n" + Ex.Message, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            UTF8Encoding utf8 = new UTF8Encoding();

            try
            {
                using (BinaryReader BReader = new BinaryReader(IFile, utf8))
                {
                    RiverRec Rec;
                    bool Quit = false;
                    do
                    {
                        Rec = new RiverRec();
                        // The name is read before the terminator check, because the terminator
                        // entry begins with a string too.
                        Rec.Name = BReader.ReadString();
                        Rec.BeginVertex = BReader.ReadInt32();
                        if (Rec.BeginVertex < 0)
                        {
                            Quit = true;
                            break;
                        }
                        Rec.EndVertex = BReader.ReadInt32();
                    }
                    while (AddRiverRec(Rec) == true);

                    if (Quit == false)
                        return false;
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show("There was an error reading the RiverRecs.rnd file.\r\n" + Ex.Message, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads latitude/longitude pairs until a latitude above 999. Each vertex's unit-sphere X,
        /// Y and Z are rebuilt with the same formula as the import, so Draw can project them.
        /// </summary>
        internal bool ReadVertexesBinary(string FileName)
        {
            VertexArrayLast = 0;
            if (File.Exists(FileName) == false)
                return false;

            FileStream IFile;
            try
            {
                IFile = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Could not open the RiversVertex.rnd file to read.\r\n" + Ex.Message, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            UTF8Encoding utf8 = new UTF8Encoding();

            double RLon, RLat;

            try
            {
                using (BinaryReader BReader = new BinaryReader(IFile, utf8))
                {
                    VertexRec Rec;
                    bool Quit = false;
                    do
                    {
                        Rec = new VertexRec();
                        Rec.Lat = BReader.ReadSingle();
                        if (Rec.Lat > 999)
                        {
                            Quit = true;
                            break;
                        }
                        Rec.Lon = BReader.ReadSingle();

                        // The stored values are degrees, so they are converted to radians before
                        // the sine and cosine.
                        RLon = Rec.Lon * Utility.DegreesToRadians;
                        RLat = Rec.Lat * Utility.DegreesToRadians;

                        Rec.X = (float)(Math.Sin(RLon) * Math.Cos(RLat));
                        Rec.Y = (float)(Math.Sin(RLat));
                        Rec.Z = (float)(Math.Cos(RLon) * Math.Cos(RLat));
                    }
                    while (AddVertexRec(Rec) == true);

                    // Reaching here without Quit means AddVertexRec failed and has already freed
                    // the arrays.
                    if (Quit == false)
                        return false;
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show("There was an error reading the RiversVertex.rnd file.\r\n" + Ex.Message, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads 4-byte indexes until the first negative one. The values are not range-checked
        /// here; DataLoadedIsValid does that once all three files are read.
        /// </summary>
        internal bool ReadVertexIndexesBinary(string FileName)
        {
            VertexIndexArrayLast = 0;
            if (File.Exists(FileName) == false)
                return false;

            FileStream IFile;
            try
            {
                IFile = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Could not open the RiversVertexIndex.rnd file to read.\r\n" + Ex.Message, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            UTF8Encoding utf8 = new UTF8Encoding();

            try
            {
                using (BinaryReader BReader = new BinaryReader(IFile, utf8))
                {
                    int Index;
                    while (true)
                    {
                        Index = BReader.ReadInt32();
                        if (Index < 0)
                            break;
                        if (AddVertexIndex(Index) == false)
                            return false;
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show("There was an error reading the RiversVertexIndex.rnd file.\r\n" + Ex.Message, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Globe view. For each river that passes the bounding-box cull, every vertex of its span
        /// is projected with View.ProjectTo2D and its screen point collected in Pixels. Rivers
        /// whose screen box lies wholly off one side are skipped, and the rest are drawn as
        /// polylines. If Pixels.AddPixels returns false the whole draw stops, and the finally block
        /// still disposes the pen.
        /// </summary>
        internal void Draw(GeoView View, Graphics DrawGraphics, int Height, int Width, PixelArrays Pixels)
        {
            if (RiverArrayLast == 0)
                return;

            // The shift halves the size; for example, a height of 601 gives a centre of 300.
            int CenterY = Height >> 1;
            int CenterX = Width >> 1;

            // Created once and reused for every vertex; ProjectTo2D fills S through its ref
            // parameter.
            Vector3 S = new Vector3();
            Vector3 X = new Vector3();

            // Type 1 rivers draw 2 pixels wide and all others 1 pixel; bevel joins keep sharp
            // bends from producing long mitre spikes.
            Pen RPen = new Pen(Brushes.Blue);
            if (RiverType == 1)
                RPen.Width = 2;
            else
                RPen.Width = 1;

            RPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
            RPen.DashStyle = DashStyle.Solid;
            try
            {
                Point[] P;
                int i, j;

                int MinX, MaxX, MinY, MaxY;
                int LocX, LocY;
                int NumPixels;
                int VI;

                for (i = 0; i < RiverArrayLast; i++)
                {
                    RiverRec Rec = RiverArray[i];

                    // A river is culled only if both its minimum and maximum longitude lie more
                    // than 80 degrees from the view centre -SpinLong, and likewise for latitude.
                    // For example, SpinLong 100 puts the centre at -100; a river spanning -10 to
                    // -5 gives differences of 90 and 95, so it is skipped.
                    if (Math.Abs((-View.SpinLong) - Rec.MinLong) > 80)
                        if (Math.Abs((-View.SpinLong) - Rec.MaxLong) > 80)
                            continue;

                    if (Math.Abs(View.SpinLat - Rec.MinLat) > 80)
                        if (Math.Abs(View.SpinLat - Rec.MaxLat) > 80)
                            continue;


                    // Clears the buffer for this river's points.
                    Pixels.SetToStart();

                    // The screen box starts inverted, so the first vertex sets all four bounds.
                    MinX = 10000;
                    MaxX = -1;

                    MinY = 10000;
                    MaxY = -1;
                    for (j = Rec.BeginVertex; j <= Rec.EndVertex; j++)
                    {
                        VI = VertexIndexArray[j];
                        VertexRec VRec = VertexArray[VI];

                        X.X = VRec.X;
                        X.Y = VRec.Y;
                        X.Z = VRec.Z;

                        View.ProjectTo2D(X, ref S);

                        // Screen position is the centre minus the projected offsets.
                        LocX = (int)Math.Round(CenterX - S.X);
                        LocY = (int)Math.Round(CenterY - S.Y);

                        if (LocX < MinX)
                            MinX = LocX;
                        if (LocX > MaxX)
                            MaxX = LocX;
                        if (LocY < MinY)
                            MinY = LocY;
                        if (LocY > MaxY)
                            MaxY = LocY;

                        if (Pixels.AddPixels((int)Math.Round(CenterX - S.X), (int)Math.Round(CenterY - S.Y)) == false)
                            return;
                    }
                    // The river is skipped if its whole box lies left of, above, right of or below
                    // the drawing area.
                    if (MaxX < 0)
                        continue;
                    if (MaxY < 0)
                        continue;
                    if (MinX > Width)
                        continue;
                    if (MinY > Height)
                        continue;

                    // The point count is read back from Pixels rather than taken from the span
                    // length.
                    NumPixels = Pixels.NumberOfPixels();
                    if (NumPixels < 1)
                        continue;

                    P = new Point[NumPixels];

                    for (j = 0; j < NumPixels; j++)
                    {
                        P[j].X = Pixels.GetXPixel(j);
                        P[j].Y = Pixels.GetYPixel(j);
                    }
                    // DrawLines needs at least two points, so a single point is drawn as a
                    // zero-length line.
                    if (NumPixels == 1)
                        DrawGraphics.DrawLine(RPen, P[0], P[0]);
                    else
                        DrawGraphics.DrawLines(RPen, P);
                }
            }
            finally
            {
                RPen.Dispose();
            }
        }

        /// <summary>
        /// Flat view. Each position is the longitude and latitude offset from the view centre,
        /// multiplied by View.Scale and then by 0.12, with no sphere projection. Culling,
        /// off-screen skipping, the early stop on AddPixels and the drawing itself follow Draw.
        /// </summary>
        internal void DrawDetailed(GeoView View, Graphics DrawGraphics, int Height, int Width, PixelArrays Pixels)
        {
            if (RiverArrayLast == 0)
                return;

            int CenterY = Height >> 1;
            int CenterX = Width >> 1;

            Pen RPen = new Pen(Brushes.Blue);
            if (RiverType == 1)
                RPen.Width = 2;
            else
                RPen.Width = 1;

            RPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
            RPen.DashStyle = DashStyle.Solid;
            try
            {
                Point[] P;
                int i, j;
                double dX, dY;
                int LocX, LocY;
                int NumPixels;
                int VI;

                int MinX, MaxX, MinY, MaxY;
                // Extra factor applied on top of View.Scale. For example, with View.Scale 50, a
                // vertex 2 degrees east of the centre gives dX = 2 × 50 × 0.12 = 12 pixels right
                // of ViewCenterX.
                double Scale = 0.12;

                int ViewCenterX = Width >> 1;
                int ViewCenterY = Height >> 1;


                for (i = 0; i < RiverArrayLast; i++)
                {
                    RiverRec Rec = RiverArray[i];

                    if (Math.Abs((-View.SpinLong) - Rec.MinLong) > 80)
                        if (Math.Abs((-View.SpinLong) - Rec.MaxLong) > 80)
                            continue;

                    if (Math.Abs(View.SpinLat - Rec.MinLat) > 80)
                        if (Math.Abs(View.SpinLat - Rec.MaxLat) > 80)
                            continue;

                    Pixels.SetToStart();

                    MinX = 10000;
                    MaxX = -1;

                    MinY = 10000;
                    MaxY = -1;
                    for (j = Rec.BeginVertex; j <= Rec.EndVertex; j++)
                    {
                        VI = VertexIndexArray[j];
                        VertexRec VRec = VertexArray[VI];

                        // The centre longitude is -SpinLong, the same convention the cull above
                        // uses.
                        dX = VRec.Lon - (-View.SpinLong);
                        dX *= View.Scale;
                        dX *= Scale;

                        dY = VRec.Lat - View.SpinLat;
                        dY *= View.Scale;
                        dY *= Scale;

                        LocX = (int)Math.Round(ViewCenterX + dX);
                        // Latitude grows upward but screen Y grows downward, so dY is subtracted.
                        LocY = (int)Math.Round(ViewCenterY - dY);

                        if (LocX < MinX)
                            MinX = LocX;
                        if (LocX > MaxX)
                            MaxX = LocX;
                        if (LocY < MinY)
                            MinY = LocY;
                        if (LocY > MaxY)
                            MaxY = LocY;

                        if (Pixels.AddPixels((int)Math.Round(ViewCenterX + dX), (int)Math.Round(ViewCenterY - dY)) == false)
                            return;
                    }
                    if (MaxX < 0)
                        continue;
                    if (MaxY < 0)
                        continue;
                    if (MinX > Width)
                        continue;
                    if (MinY > Height)
                        continue;

                    NumPixels = Pixels.NumberOfPixels();
                    if (NumPixels < 1)
                        continue;

                    P = new Point[NumPixels];

                    for (j = 0; j < NumPixels; j++)
                    {
                        P[j].X = Pixels.GetXPixel(j);
                        P[j].Y = Pixels.GetYPixel(j);
                    }
                    if (NumPixels == 1)
                        DrawGraphics.DrawLine(RPen, P[0], P[0]);
                    else
                        DrawGraphics.DrawLines(RPen, P);
                }
            }
            finally
            {
                RPen.Dispose();
            }
        }

        /// <summary>
        /// Scans the record's span through VertexIndexArray. Returns the 1000 sentinel when either
        /// array is missing or when the span is empty, that is, when BeginVertex exceeds EndVertex.
        /// </summary>
        internal float GetMinLongitude(RiverRec Rec)
        {
            if (VertexArray == null)
                return 1000;
            if (VertexIndexArray == null)
                return 1000;

            float Min = 1000;

            for (int i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
                if (Min > VertexArray[VertexIndexArray[i]].Lon)
                    Min = VertexArray[VertexIndexArray[i]].Lon;

            return (Min);
        }

        /// <summary>
        /// Same scan for the largest longitude, with -1000 as the sentinel for a missing vertex
        /// array or an empty span.
        /// </summary>
        internal float GetMaxLongitude(RiverRec Rec)
        {
            if (VertexArray == null)
                return -1000;

            float Max = -1000;

            for (int i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
                if (Max < VertexArray[VertexIndexArray[i]].Lon)
                    Max = VertexArray[VertexIndexArray[i]].Lon;

            return (Max);
        }

        /// <summary>
        /// Same scan for the smallest latitude, with 1000 as the sentinel.
        /// </summary>
        internal float GetMinLatitude(RiverRec Rec)
        {
            if (VertexArray == null)
                return 1000;
            if (VertexIndexArray == null)
                return 1000;

            float Min = 1000;

            for (int i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
                if (Min > VertexArray[VertexIndexArray[i]].Lat)
                    Min = VertexArray[VertexIndexArray[i]].Lat;

            return (Min);
        }

        /// <summary>
        /// Same scan for the largest latitude, with -1000 as the sentinel.
        /// </summary>
        internal float GetMaxLatitude(RiverRec Rec)
        {
            if (VertexArray == null)
                return -1000;

            float Max = -1000;

            for (int i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
                if (Max < VertexArray[VertexIndexArray[i]].Lat)
                    Max = VertexArray[VertexIndexArray[i]].Lat;

            return (Max);
        }

        /// <summary>
        /// Writes the four bound fields on each record in place, scanning each river's span four
        /// times. Its spans must already be validated, because the Get methods index without bounds
        /// checks.
        /// </summary>
        internal void SetUpMinMaxLongLat()
        {
            for (int i = 0; i < RiverArrayLast; i++)
            {
                RiverArray[i].MinLong = GetMinLongitude(RiverArray[i]);
                RiverArray[i].MaxLong = GetMaxLongitude(RiverArray[i]);

                RiverArray[i].MinLat = GetMinLatitude(RiverArray[i]);
                RiverArray[i].MaxLat = GetMaxLatitude(RiverArray[i]);
            }
        }

        /// <summary>
        /// Each failed check zeroes RiverArrayLast, so Draw and DrawDetailed return at once and
        /// DataIsLoaded reports false even though the arrays remain. An exception instead returns
        /// false without changing the count.
        /// </summary>
        internal bool DataLoadedIsValid()
        {
            try
            {
                if (RiverArray == null)
                {
                    RiverArrayLast = 0;
                    return false;
                }

                if (VertexArray == null)
                {
                    RiverArrayLast = 0;
                    return false;
                }

                if (VertexIndexArray == null)
                {
                    RiverArrayLast = 0;
                    return false;
                }

                for (int i = 0; i < RiverArrayLast; i++)
                {
                    RiverRec Rec = RiverArray[i];

                    if (HasValidVertexes(Rec) == false)
                    {
                        RiverArrayLast = 0;
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks every position in BeginVertex..EndVertex against the index count, and every
        /// referenced vertex against the vertex count. For example, with 500 indexes a span of
        /// 495..500 fails at j = 500. A span whose BeginVertex exceeds EndVertex checks nothing and
        /// passes.
        /// </summary>
        internal bool HasValidVertexes(RiverRec Rec)
        {
            for (int j = Rec.BeginVertex; j <= Rec.EndVertex; j++)
            {
                if (j < 0)
                    return false;
                if (j >= VertexIndexArrayLast)
                    return false;

                // Compared against VertexArrayLast rather than the array length, so spare slots
                // past the loaded vertices count as invalid.
                if (VertexIndexArray[j] >= VertexArrayLast)
                    return false;
                if (VertexIndexArray[j] < 0)
                    return false;
            }

            return true;
        }
    }
}
