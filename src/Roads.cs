/*
 * Holds one layer of road polylines in three parallel arrays: road records naming an inclusive
 * range of the index array, index entries pointing into the vertex array, and vertexes carrying
 * latitude, longitude and a unit-sphere X, Y, Z. ReadAndSetupData fills them from binary .rnd
 * files in a fixed order: vertexes, indexes, records, then a range check, then per-road bounding
 * boxes. Building the data from a text export takes two passes over the same file, and the shared
 * key counter keeps the passes matched. Write*Binary and SaveDataToTextFiles* dump the arrays, and
 * Draw and DrawDetailed render each road with a projected or a flat mapping. Failures show a
 * message box and return false, usually after FreeEverything.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TelvoTor
{
    /// <summary>
    /// Each of the three arrays grows in fixed steps and has its own "Last" count of slots in use.
    /// Length is only capacity, so every loop runs to the count and never to Length.
    /// </summary>
    class Roads
    {
        /// <summary>
        /// Supplies the map data directory that ReadAndSetupData joins to the .rnd file names. Only
        /// the public constructor sets it.
        /// </summary>
        private MainForm MForm;
        /// <summary>
        /// 1, 2 or 3 picks both the .rnd file set that ReadAndSetupData loads and the pen width in
        /// Draw and DrawDetailed. Values above 3 are rejected. Values below 1 load nothing and then
        /// fail the validity check.
        /// </summary>
        private int RoadType;
        /// <summary>
        /// Filled by the first import pass with each distinct FEATURE= value. Every value is 0, so
        /// only the sorted keys matter; they are listed in the status window.
        /// </summary>
        internal SortedDictionary<string, int> FeatureDictionary;
        /// <summary>
        /// Filled by the first import pass with each distinct NAME= value of at least two
        /// characters, or "None". Every value is 0.
        /// </summary>
        internal SortedDictionary<string, int> RoadNamesDictionary;

        /// <summary>
        /// Slots 0 to RoadArrayLast - 1 are live. Each record's BeginVertex..EndVertex is an
        /// inclusive range of positions in VertexIndexArray, not in VertexArray.
        /// </summary>
        private RoadRec[] RoadArray;
        /// <summary>
        /// The number of live road records, and also the next slot AddRoadRec writes.
        /// DataLoadedIsValid sets it to 0 to disable drawing when the data is bad.
        /// </summary>
        private int RoadArrayLast;

        /// <summary>
        /// Shared vertex pool. Roads reach it only through VertexIndexArray, so one vertex can
        /// serve several index entries.
        /// </summary>
        private VertexRec[] VertexArray;
        /// <summary>
        /// The number of live vertexes. It bounds the values that HasValidVertexes accepts in
        /// VertexIndexArray.
        /// </summary>
        private int VertexArrayLast;

        /// <summary>
        /// Each entry is a position in VertexArray. A road's points are the entries from its
        /// BeginVertex to its EndVertex, in file order.
        /// </summary>
        private int[] VertexIndexArray;
        /// <summary>
        /// The number of live index entries. During import it also marks where the next road's
        /// range begins.
        /// </summary>
        private int VertexIndexArrayLast;

        //These are only used in input for making the data.
        private SortedDictionary<ulong, VertexRec> VertexDictionary;
        /// <summary>
        /// Maps each import key to the vertex's position in VertexArray. Both import passes give
        /// out keys in the same order, so the second pass can turn a coordinate line back into the
        /// vertex the first pass stored for it.
        /// </summary>
        private SortedDictionary<ulong, int> VertexIndexDictionary;

        //=============================================================================================
        private Roads()
        {
            // not allowed.
        }

        //=============================================================================================
        internal Roads(MainForm UseForm)
        {
            // The arrays stay null and the counts stay 0 until data is read or imported. Until
            // then DataIsLoaded returns false and both draw methods return at once.
            MForm = UseForm;
        }

        //=============================================================================================
        internal void FreeEverything()
        {
            // Drops the three arrays and zeroes their counts, so the next Add* call allocates a
            // fresh array. RoadType and the import dictionaries are left as they are.
            RoadArray = null;
            RoadArrayLast = 0;

            VertexArray = null;
            VertexArrayLast = 0;

            VertexIndexArray = null;
            VertexIndexArrayLast = 0;
        }

        //=============================================================================================
        internal bool DataIsLoaded()
        {
            // Looks only at the road records. Vertexes and indexes are assumed present, because
            // ReadAndSetupData frees everything whenever any of them fails.
            if (RoadArray == null)
            {
                return false;
            }
            if (RoadArrayLast == 0)
            {
                return false;
            }

            return true;
        }

        //=============================================================================================
        internal bool ReadAndSetupData(int UseRoadType)
        {
            // Nulling the arrays first makes every Add* call during the reads allocate new
            // storage, so no data from an earlier road type is left behind.
            FreeEverything();
            RoadType = UseRoadType;

            // Each set has three files, read as vertexes, then indexes, then records. A failure in
            // any of them clears all three arrays, so nothing half-loaded is kept.
            if (RoadType == 1)
            {
                if (!ReadVertexesBinary(MForm.GetMapDataDirectory2() + @"\RoadsVertex.rnd"))
                {
                    FreeEverything();
                    return false;
                }

                if (!ReadVertexIndexesBinary(MForm.GetMapDataDirectory2() + @"\RoadsVertexIndex.rnd"))
                {
                    FreeEverything();
                    return false;
                }

                if (!ReadRoadRecsBinary(MForm.GetMapDataDirectory2() + @"\RoadsRecs.rnd"))
                {
                    FreeEverything();
                    return false;
                }
            }

            // Same sequence as type 1, using the Roads2 file names.
            if (RoadType == 2)
            {
                if (!ReadVertexesBinary(MForm.GetMapDataDirectory2() + @"\Roads2Vertex.rnd"))
                {
                    FreeEverything();
                    return false;
                }

                if (!ReadVertexIndexesBinary(MForm.GetMapDataDirectory2() + @"\Roads2VertexIndex.rnd"))
                {
                    FreeEverything();
                    return false;
                }

                if (!ReadRoadRecsBinary(MForm.GetMapDataDirectory2() + @"\Roads2Recs.rnd"))
                {
                    FreeEverything();
                    return false;
                }
            }

            // Same sequence as type 1, using the Roads3 file names.
            if (RoadType == 3)
            {
                if (!ReadVertexesBinary(MForm.GetMapDataDirectory2() + @"\Roads3Vertex.rnd"))
                {
                    FreeEverything();
                    return false;
                }

                if (!ReadVertexIndexesBinary(MForm.GetMapDataDirectory2() + @"\Roads3VertexIndex.rnd"))
                {
                    FreeEverything();
                    return false;
                }

                if (!ReadRoadRecsBinary(MForm.GetMapDataDirectory2() + @"\Roads3Recs.rnd"))
                {
                    FreeEverything();
                    return false;
                }
            }

            // Types above 3 are stopped here. Type 0 or a negative type skips every block above,
            // leaves the arrays null, and then fails at DataLoadedIsValid with the "not valid"
            // message.
            if (RoadType > 3)
            {
                FreeEverything();
                MessageBox.Show("Error: Road type is more than 3 in Roads.ReadAndSetupData().", "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The range check must pass before the bounding boxes are built, because the Get*
            // helpers index both arrays directly with each record's range.
            if (!DataLoadedIsValid())
            {
                FreeEverything();
                string Msg = "The map data for highways/roads is not valid. The program has not been installed correctly.";
                MessageBox.Show(Msg, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }


            // Caches a longitude and latitude box in every record. Draw and DrawDetailed use these
            // boxes to skip roads far from the view centre without projecting them.
            SetUpMinMaxLongitude();
            SetUpMinMaxLatitude();
            return true;
        }

        //=============================================================================================
        internal bool AddVertexRec(VertexRec Rec)
        {
            // The first call allocates 16384 slots. A failed allocation frees all three arrays,
            // not only this one.
            if (VertexArray == null)
            {
                VertexArrayLast = 0;

                try
                {
                    VertexArray = new VertexRec[16384];
                }
                catch (Exception Exc)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory for the Road arrays.\r\n" + Exc.Message, "GeigerGraph",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Appends first and grows afterwards, so the slot at VertexArrayLast always exists
            // when the next call arrives.
            VertexArray[VertexArrayLast] = Rec;
            VertexArrayLast++;

            // Grows when at most one free slot is left. After 16383 adds, 16383 + 1 >= 16384, so
            // the array becomes 32768 slots long. Array.Resize copies the live entries into the
            // new array.
            if (VertexArrayLast + 1 >= VertexArray.Length)
            {
                try
                {
                    Array.Resize<VertexRec>(ref VertexArray, VertexArray.Length + 16384);
                }
                catch (Exception Exc)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory to resize the Road arrays.\r\n" + Exc.Message, "GeigerGraph",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

        //=============================================================================================
        internal bool AddVertexIndex(int Index)
        {
            // Same lazy 16384-slot allocation as AddVertexRec. A failure clears all three arrays.
            if (VertexIndexArray == null)
            {
                VertexIndexArrayLast = 0;

                try
                {
                    VertexIndexArray = new int[16384];
                }
                catch (Exception Exc)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory for the Road arrays.\r\n" + Exc.Message, "GeigerGraph",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Appends before the growth check, so the slot at VertexIndexArrayLast always exists
            // for the next call.
            VertexIndexArray[VertexIndexArrayLast] = Index;
            VertexIndexArrayLast++;

            // Same growth rule: at a count of 16383 the array grows from 16384 to 32768 slots.
            if (VertexIndexArrayLast + 1 >= VertexIndexArray.Length)
            {
                try
                {
                    Array.Resize<int>(ref VertexIndexArray, VertexIndexArray.Length + 16384);
                }
                catch (Exception Exc)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory to resize the Road arrays.\r\n" + Exc.Message, "GeigerGraph",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

        //=============================================================================================
        internal bool AddRoadRec(RoadRec Rec)
        {
            // Road records grow in steps of 1024 instead of 16384.
            if (RoadArray == null)
            {
                RoadArrayLast = 0;

                try
                {
                    RoadArray = new RoadRec[1024];
                }
                catch (Exception Exc)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory for the Road arrays.\r\n" + Exc.Message, "GeigerGraph",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // A record without a name is refused without a message, after the array is allocated.
            // Both readers and both import passes stop and return false when this happens.
            if (Rec.Name == null)
            {
                return false;
            }

            // The record goes into the next free slot before the growth check, as in the other Add
            // methods.
            RoadArray[RoadArrayLast] = Rec;
            RoadArrayLast++;

            // Example: the 1023rd record makes 1023 + 1 >= 1024, so the array grows to 2048.
            if (RoadArrayLast + 1 >= RoadArray.Length)
            {
                try
                {
                    Array.Resize<RoadRec>(ref RoadArray, RoadArray.Length + 1024);
                }
                catch (Exception Exc)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory to resize the Road arrays.\r\n" + Exc.Message, "GeigerGraph",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

        //=============================================================================================
        internal bool ImportVertexDictionaryFromXYZTextFile(string InFile)
        {
            // First import pass. It reads a text export in which DESCRIPTION= starts a block,
            // FEATURE= and NAME= set the block's feature and name, and a line with ';' holds a
            // longitude;latitude pair. It stores a vertex for each pair that passes the feature
            // filter and parses, and gives each one the next key.
            string S;
            char[] Delim1 = new char[1] { ';' };
            char[] Delim2 = new char[1] { '=' };
            string[] TextParts;

            if (!File.Exists(InFile))
            {
                MessageBox.Show("The file was not found:\r\n" + InFile, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Fresh dictionaries on every call, so features, names and keys from an earlier import
            // do not mix in.
            VertexDictionary = new SortedDictionary<ulong, VertexRec>();
            VertexIndexDictionary = new SortedDictionary<ulong, int>();
            RoadNamesDictionary = new SortedDictionary<string, int>();
            FeatureDictionary = new SortedDictionary<string, int>();

            // Progress goes to a status window. When CheckEvents returns false, the loop stops and
            // the import returns false.
            StatusForm SForm = new StatusForm();
            SForm.Show();
            SForm.Update();
            SForm.ShowStatus("Making the dictionary...");

            // Only the counts are reset. If the arrays still exist, AddVertexRec writes over them
            // from slot 0.
            RoadArrayLast = 0;
            VertexArrayLast = 0;
            VertexIndexArrayLast = 0;

            int TotalCoordinates = 0;
            int TotalCoordinatesAdded = 0;
            // Starts at 1 and is incremented before each use, so the first stored vertex gets key
            // 2. ImportFromXYZTextFile starts its own counter at 1 and advances it under the same
            // conditions.
            ulong KeyIndex = 1;

            try
            {
                using (StreamReader SReader = new StreamReader(InFile))
                {
                    string FeatureName = "N";
                    string RoadName = "None";

                    // Peek returns -1 at end of stream, which ends the loop.
                    while (SReader.Peek() >= 0)
                    {
                        if (!SForm.CheckEvents())
                        {
                            return false;
                        }

                        S = SReader.ReadLine();
                        S = S.Trim();
                        // Lines are trimmed first, so lines holding only whitespace are skipped as
                        // blank.
                        if (S == "")
                        {
                            continue;
                        }

                        if (S.Contains("="))
                        {
                            // A new block resets the feature to "N" and the name to "None". Unless
                            // a FEATURE= line follows, the block's coordinates fail
                            // FeatureNameIsGood.
                            if (S.Contains("DESCRIPTION="))
                            {
                                FeatureName = "N";
                                RoadName = "None";
                                continue;
                            }

                            if (S.Contains("NAME="))
                            {
                                // Splitting on '=' keeps only the text between the first and
                                // second '='. A missing value, or one shorter than two characters,
                                // becomes "None".
                                TextParts = S.Split(Delim2);
                                if (TextParts.Length < 2)
                                {
                                    RoadName = "None";
                                }
                                else
                                {
                                    RoadName = TextParts[1].Trim();
                                }

                                if (RoadName.Length < 2)
                                {
                                    RoadName = "None";
                                }

                                // A name seen for the first time is recorded and the line ends
                                // here. A repeated name falls through to the FEATURE= and ';'
                                // checks below.
                                if (!RoadNamesDictionary.ContainsKey(RoadName))
                                {
                                    RoadNamesDictionary.Add(RoadName, 0);
                                    continue;
                                }
                            }

                            if (S.Contains("FEATURE="))
                            {
                                // Same parsing as NAME=: the text after the first '=', trimmed,
                                // and "N" when it is missing or shorter than two characters.
                                TextParts = S.Split(Delim2);
                                if (TextParts.Length < 2)
                                {
                                    FeatureName = "N";
                                }
                                else
                                {
                                    FeatureName = TextParts[1].Trim();
                                }

                                if (FeatureName.Length < 2)
                                {
                                    FeatureName = "N";
                                }

                                // Each new feature is shown in the status window once. The line
                                // always ends here, whether the feature is new or not.
                                if (!FeatureDictionary.ContainsKey(FeatureName))
                                {
                                    FeatureDictionary.Add(FeatureName, 0);
                                    SForm.ShowStatus("Feature: " + FeatureName);
                                }
                                continue;
                            }
                        }

                        // A coordinate line counts only under an accepted feature. The first field
                        // is longitude and the second latitude; extra fields are ignored. A line
                        // with fewer than two fields is skipped before any key is used.
                        if (S.Contains(";"))
                        {
                            if (FeatureNameIsGood(FeatureName, RoadName))
                            {
                                TextParts = S.Split(Delim1);
                                if (TextParts.Length >= 2)
                                {
                                    string LongS = TextParts[0];
                                    string LatS = TextParts[1];

                                    double Long = Utility.GetLongFromDegreeMinSec(LongS);
                                    // The conversion results are treated as failed when they come
                                    // back above 999. The raw text and the value go to the status
                                    // window, and the line is skipped before the key counter
                                    // moves, so it gets no key in either pass.
                                    if (Long > 999)
                                    {
                                        SForm.ShowStatus("LongS: " + LongS);
                                        SForm.ShowStatus("Lon: " + Long.ToString("N5"));
                                        continue;
                                    }

                                    double Lat = Utility.GetLatFromDegreeMinSec(LatS);
                                    if (Lat > 999)
                                    {
                                        SForm.ShowStatus("LatS: " + LatS);
                                        SForm.ShowStatus("Lat: " + Lat.ToString("N5"));
                                        continue;
                                    }

                                    VertexRec VRec = new VertexRec();

                                    // Degrees are kept as floats, then multiplied by pi/180 for
                                    // the unit-sphere vector. Example: lat 0, lon 0 gives (0, 0,
                                    // 1); lat 0, lon 90 gives (1, 0, 0); lat 90 gives (0, 1, 0).
                                    // ReadVertexesBinary uses the same formula.
                                    VRec.Lat = (float)Lat;
                                    VRec.Lon = (float)Long;
                                    Long *= 0.017453292519943295;
                                    Lat *= 0.017453292519943295;

                                    VRec.X = (float)(Math.Sin(Long) * Math.Cos(Lat));
                                    VRec.Y = (float)Math.Sin(Lat);
                                    VRec.Z = (float)(Math.Cos(Long) * Math.Cos(Lat));

                                    // Every accepted coordinate gets a new key, so a point that
                                    // repeats in the file is stored as a separate vertex.
                                    KeyIndex++;
                                    TotalCoordinates++;
                                    if (!VertexDictionary.ContainsKey(KeyIndex))
                                    {
                                        TotalCoordinatesAdded++;
                                        VertexDictionary.Add(KeyIndex, VRec);
                                    } 
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Exc)
            {
                // Any read or parse exception ends the pass with a message and false. The
                // dictionaries are left partly filled.
                MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + Exc.Message, "GeigerGraph", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // SortedDictionary enumerates keys in ascending order, and the keys were handed out in
            // file order, so vertex positions follow the file. Example: keys 2, 3, 4 become
            // positions 0, 1, 2, and each key maps to VertexArrayLast - 1 right after its append.
            foreach (KeyValuePair<ulong, VertexRec> Pair in VertexDictionary)
            {
                AddVertexRec(Pair.Value);
                VertexIndexDictionary.Add(Pair.Key, VertexArrayLast - 1); 
            }

            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            // The feature list comes out sorted by name, because the keys of FeatureDictionary are
            // kept in order.
            SForm.ShowStatus("Sorted road features:");
            foreach (KeyValuePair<string, int> Pair in FeatureDictionary)
            {
                SForm.ShowStatus(Pair.Key);
            }

            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            SForm.ShowStatus(" ");
            SForm.ShowStatus("VertexArrayLast: " + VertexArrayLast.ToString("N0"));
            // No index entries are added in this pass, so this line reports the value reset
            // earlier in the method.
            SForm.ShowStatus("VertexIndexArrayLast: " + VertexIndexArrayLast.ToString("N0"));
            SForm.ShowStatus("TotalCoordinates: " + TotalCoordinates.ToString("N0"));
            SForm.ShowStatus("TotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString("N0"));

            // The message box blocks until it is dismissed, so the totals are seen before the
            // second pass begins.
            MessageBox.Show("TotalCoordinates: " + TotalCoordinates.ToString("N0") + "\r\n" + 
                                    "TotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString("N0"), "GeigerGraph", MessageBoxButtons.OK);
            return true;
        }

        //=============================================================================================
        private bool FeatureNameIsGood(string FeatureName, string RoadName)
        {
            //Enough for Regional North Carolina Map.

            if (FeatureName.Contains("Limited Access Highway"))
            {
                // The tests run in order, so a feature text containing both a rejected phrase and
                // an accepted phrase is rejected. Examples: "Principal Highway" gives false,
                // "Other Through Highway" gives true, "Other Highway" gives true, and the default
                // "N" gives false.
                return false;
            }

            if (FeatureName.Contains("Principal Highway"))
            {
                return false;
            }

            if (FeatureName.Contains("Other Through Highway"))
            {
                return true;
            }

            if (FeatureName.Contains("Other Highway"))
            {
                return true;
            }

            return false;
        }

        //=============================================================================================
        internal bool ImportFromXYZTextFile(string InFile)
        {
            // Second import pass. It re-reads the same file and, for each accepted coordinate,
            // appends the vertex position the first pass stored. It groups those index entries
            // into one road record per DESCRIPTION= block.
            string S;
            char[] Delim1 = new char[1] { ';' };
            char[] Delim2 = new char[1] { '=' };
            string[] TextParts;

            if (!File.Exists(InFile))
            {
                MessageBox.Show("The file was not found:\r\n" + InFile, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The first pass must succeed first, because it fills VertexArray and
            // VertexIndexDictionary, which the lookups below depend on.
            if (!ImportVertexDictionaryFromXYZTextFile(InFile))
            {
                return false;
            }


            StatusForm SForm = new StatusForm();
            SForm.Show();
            SForm.Update();

            // Records and indexes are rebuilt from slot 0, while the vertexes from the first pass
            // are kept.
            RoadArrayLast = 0;
            VertexIndexArrayLast = 0;
            //VertexArrayLast will have been set in ImportVertexDictionaryFromXYZTextFile().

            ulong KeyIndex = 1; 

            try
            {
                using (StreamReader SReader = new StreamReader(InFile))
                {
                    // A BeginVertex of -1 means no block is open yet. Indexes added before the
                    // first DESCRIPTION= line are therefore never placed in any record.
                    RoadRec Rec = new RoadRec();
                    Rec.BeginVertex = -1;
                    Rec.Name = "None";

                    string FeatureName = "N";

                    while (SReader.Peek() >= 0)
                    {
                        if (!SForm.CheckEvents())
                        {
                            return false;
                        }

                        S = SReader.ReadLine();
                        S = S.Trim();
                        if (S == "")
                        {
                            continue;
                        }

                        if (S.Contains("="))
                        {
                            // A block's record is closed when the next DESCRIPTION= line
                            // arrives or the file ends. Records whose block added no index (BeginVertex equal to
                            // the current count) are dropped as empty.
                            if (S.Contains("DESCRIPTION="))
                            {
                                if (Rec.BeginVertex >= 0)
                                {
                                    if (Rec.BeginVertex != VertexIndexArrayLast)
                                    {
                                        // Names are shortened before they are stored. "Interstate
                                        // Route 40" becomes "I-40", because the trailing space is
                                        // part of the search text. "US Route 1 Business" becomes
                                        // "US Rt. 1 Bus.".
                                        Rec.Name = Rec.Name.Replace("Interstate Route ", "I-");
                                        Rec.Name = Rec.Name.Replace("State Route", "SR");
                                        Rec.Name = Rec.Name.Replace("US Route", "US Rt.");
                                        Rec.Name = Rec.Name.Replace("Alternate", "Alt.");
                                        Rec.Name = Rec.Name.Replace("Business", "Bus.");
                                        // EndVertex is inclusive. Example: a block that began at
                                        // index 10 and added entries up to a count of 15 covers 10
                                        // through 14.
                                        Rec.EndVertex = VertexIndexArrayLast - 1;
                                        SForm.ShowStatus("Added RoadRec: " + Rec.Name);
                                        // A refused record (null name or no memory) ends the whole
                                        // import with false.
                                        if(!AddRoadRec(Rec))
                                        {
                                            return false;
                                        }
                                    }
                                }

                                // The next block starts at the current index count with no
                                // feature, so its coordinates are ignored until a FEATURE= line
                                // arrives.
                                FeatureName = "N";
                                Rec = new RoadRec();
                                Rec.Name = "None";
                                Rec.BeginVertex = VertexIndexArrayLast;
                            }

                            if (S.Contains("FEATURE="))
                            {
                                // Same rules as the first pass: the text after the first '=',
                                // trimmed, and "N" when it is missing or shorter than two
                                // characters.
                                TextParts = S.Split(Delim2);
                                if (TextParts.Length < 2)
                                {
                                    FeatureName = "N";
                                }
                                else
                                {
                                    FeatureName = TextParts[1].Trim();
                                }
                                if (FeatureName.Length < 2)
                                {
                                    FeatureName = "N";
                                }
                                continue;
                            }

                            if (S.Contains("NAME="))
                            {
                                // The name is taken only when a value follows '='. A name shorter
                                // than two characters falls back to "None", which the abbreviation
                                // step leaves as it is.
                                TextParts = S.Split(Delim2);
                                if (TextParts.Length >= 2)
                                {
                                    Rec.Name = TextParts[1].Trim();
                                }

                                if (Rec.Name.Length < 2)
                                {
                                    Rec.Name = "None";
                                }
                            }
                        }

                        if (S.Contains(";"))
                        {
                            // The filter and both parse checks match the first pass exactly, so
                            // the key counter here moves in step with the keys that pass stored.
                            if (FeatureNameIsGood(FeatureName, Rec.Name))
                            {
                                TextParts = S.Split(Delim1);
                                if (TextParts.Length >= 2)
                                {
                                    string LongS = TextParts[0];
                                    string LatS = TextParts[1];

                                    double Long = Utility.GetLongFromDegreeMinSec(LongS);
                                    if (Long > 999)
                                    {
                                        SForm.ShowStatus("LongS: " + LongS);
                                        SForm.ShowStatus("Lon: " + Long.ToString("N5"));
                                        continue;
                                    }

                                    double Lat = Utility.GetLatFromDegreeMinSec(LatS);
                                    if (Lat > 999)
                                    {
                                        SForm.ShowStatus("LatS: " + LatS);
                                        SForm.ShowStatus("Lat: " + Lat.ToString("N5"));
                                        continue;
                                    }

                                    // The counter here also starts at 1, so the n-th accepted
                                    // coordinate looks up key n + 1. A key that is not present
                                    // makes the dictionary indexer throw KeyNotFoundException,
                                    // which the catch below turns into a failed import.
                                    KeyIndex++;
                                    int Index = VertexIndexDictionary[KeyIndex];
                                    AddVertexIndex(Index);
                                }
                            }
                        }
                    }

                    // At end of file the last open block is closed by the same rules as at a
                    // DESCRIPTION= line. Without this step the final road would be lost.
                    if (Rec.BeginVertex >= 0 && Rec.BeginVertex != VertexIndexArrayLast)
                    {
                        Rec.Name = Rec.Name.Replace("Interstate Route ", "I-");
                        Rec.Name = Rec.Name.Replace("State Route", "SR");
                        Rec.Name = Rec.Name.Replace("US Route", "US Rt.");
                        Rec.Name = Rec.Name.Replace("Alternate", "Alt.");
                        Rec.Name = Rec.Name.Replace("Business", "Bus.");
                        Rec.EndVertex = VertexIndexArrayLast - 1;
                        SForm.ShowStatus("Added RoadRec: " + Rec.Name);
                        if (!AddRoadRec(Rec))
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception Exc)
            {
                // Any exception during the pass, including a failed key lookup, ends the import
                // with a message and false.
                MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + Exc.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Reports the final index count, which the record ranges built above refer to.
            SForm.ShowStatus("VertexIndexArrayLast: " + VertexIndexArrayLast.ToString("N0"));

            return true;
        }

        //=============================================================================================
        internal bool SaveDataToTextFiles()
        {
            // Writes each array to its own tab-separated text file: records as name, begin, end;
            // vertexes as latitude and longitude with six decimals in the current culture's number
            // format; and one index per line.
            string S;
            int I;
            try
            {
                // Each file has its own try block. A failure stops the method before the later
                // files are written, and files already written are kept.
                using (StreamWriter SWriter = new StreamWriter(@"C:\Temp\MapDataOut\RoadsRecs.txt"))
                {
                    for (I = 0; I < RoadArrayLast; I++)
                    {
                        S = RoadArray[I].Name + "\t" + RoadArray[I].BeginVertex.ToString() + "\t" + RoadArray[I].EndVertex.ToString();
                        SWriter.WriteLine(S);
                    }
                }
            }
            catch (Exception Exc)
            {
                MessageBox.Show("Error: Could not write the Highway data to the file.\r\n" + Exc.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                // XYZ values are not written. Only the stored degrees appear.
                using (StreamWriter SWriter = new StreamWriter(@"C:\Temp\MapDataOut\RoadsVertex.txt"))
                {
                    for (I = 0; I < VertexArrayLast; I++)
                    {
                        S = VertexArray[I].Lat.ToString("N6") + "\t" + VertexArray[I].Lon.ToString("N6");
                        SWriter.WriteLine(S);
                    }
                }
            }
            catch (Exception Exc)
            {
                MessageBox.Show("Error: Could not write the Highway vertex data to the file.\r\n" + Exc.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                // Index entries are written in array order, so line n of the file is entry n - 1
                // of the array.
                using (StreamWriter SWriter = new StreamWriter(@"C:\Temp\MapDataOut\RoadsVertexIndex.txt"))
                {
                    for (I = 0; I < VertexIndexArrayLast; I++)
                    {
                        S = VertexIndexArray[I].ToString();
                        SWriter.WriteLine(S);
                    }
                }
            }
            catch (Exception Exc)
            {
                MessageBox.Show("Error: Could not write the Highway vertex Index data to the file.\r\n" + Exc.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        //=============================================================================================
        internal bool SaveDataToTextFiles2()
        {
            // Same three dumps as SaveDataToTextFiles, written under the Roads2 file names.
            string S;
            int I;
            try
            {
                // Records go out as name, begin and end, separated by tabs.
                using (StreamWriter SWriter = new StreamWriter(@"C:\Temp\MapDataOut\Roads2Recs.txt"))
                {
                    for (I = 0; I < RoadArrayLast; I++)
                    {
                        S = RoadArray[I].Name + "\t" + RoadArray[I].BeginVertex.ToString() + "\t" + RoadArray[I].EndVertex.ToString();
                        SWriter.WriteLine(S);
                    }
                }
            }
            catch (Exception Exc)
            {
                MessageBox.Show("Error: Could not write the Highway data to the file.\r\n" + Exc.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                // Vertexes go out as latitude and longitude with six decimals.
                using (StreamWriter SWriter = new StreamWriter(@"C:\Temp\MapDataOut\Roads2Vertex.txt"))
                {
                    for (I = 0; I < VertexArrayLast; I++)
                    {
                        S = VertexArray[I].Lat.ToString("N6") + "\t" + VertexArray[I].Lon.ToString("N6");
                        SWriter.WriteLine(S);
                    }
                }
            }
            catch (Exception Exc)
            {
                MessageBox.Show("Error: Could not write the Highway vertex data to the file.\r\n" + Exc.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                // One index entry per line, in array order.
                using (StreamWriter SWriter = new StreamWriter(@"C:\Temp\MapDataOut\Roads2VertexIndex.txt"))
                {
                    for (I = 0; I < VertexIndexArrayLast; I++)
                    {
                        S = VertexIndexArray[I].ToString();
                        SWriter.WriteLine(S);
                    }
                }
            }
            catch (Exception Exc)
            {
                MessageBox.Show("Error: Could not write the Highway vertex Index data to the file.\r\n" + Exc.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        //=============================================================================================
        internal bool SaveDataToTextFiles3()
        {
            // Same three dumps as SaveDataToTextFiles, written under the Roads3 file names.
            string S;
            int I;
            try
            {
                // Records go out as name, begin and end, separated by tabs.
                using (StreamWriter SWriter = new StreamWriter(@"C:\Temp\MapDataOut\Roads3Recs.txt"))
                {
                    for (I = 0; I < RoadArrayLast; I++)
                    {
                        S = RoadArray[I].Name + "\t" + RoadArray[I].BeginVertex.ToString() + "\t" + RoadArray[I].EndVertex.ToString();
                        SWriter.WriteLine(S);
                    }
                }
            }
            catch (Exception Exc)
            {
                MessageBox.Show("Error: Could not write the Highway data to the file.\r\n" + Exc.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                // Vertexes go out as latitude and longitude with six decimals.
                using (StreamWriter SWriter = new StreamWriter(@"C:\Temp\MapDataOut\Roads3Vertex.txt"))
                {
                    for (I = 0; I < VertexArrayLast; I++)
                    {
                        S = VertexArray[I].Lat.ToString("N6") + "\t" + VertexArray[I].Lon.ToString("N6");
                        SWriter.WriteLine(S);
                    }
                }
            }
            catch (Exception Exc)
            {
                MessageBox.Show("Error: Could not write the Highway vertex data to the file.\r\n" + Exc.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                // One index entry per line, in array order.
                using (StreamWriter SWriter = new StreamWriter(@"C:\Temp\MapDataOut\Roads3VertexIndex.txt"))
                {
                    for (I = 0; I < VertexIndexArrayLast; I++)
                    {
                        S = VertexIndexArray[I].ToString();
                        SWriter.WriteLine(S);
                    }
                }
            }
            catch (Exception Exc)
            {
                MessageBox.Show("Error: Could not write the Highway vertex Index data to the file.\r\n" + Exc.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        //=============================================================================================
        internal bool WriteVertexesBinary(string FileName)
        {
            // Writes latitude and longitude as 32-bit floats in pairs, in the little-endian layout
            // BinaryWriter uses. FileMode.Create replaces any existing file.
            FileStream Stream;
            try
            {
                Stream = new FileStream(FileName, FileMode.Create,
                                        FileAccess.Write, FileShare.None);
            }
            catch (Exception Exc)
            {
                MessageBox.Show("Could not open the HighwayVertex.rnd file to write.\r\n" + Exc.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            UTF8Encoding ToBytes = new UTF8Encoding();
            using (BinaryWriter Writer = new BinaryWriter(Stream, ToBytes))
            {
                // XYZ is not stored, because ReadVertexesBinary recomputes it from the degrees.
                for (int I = 0; I < VertexArrayLast; I++)
                {
                    Writer.Write(VertexArray[I].Lat);
                    Writer.Write(VertexArray[I].Lon);
                }

                // The 1000, 1000 pair ends the data. ReadVertexesBinary stops on any latitude
                // above 999, and no real latitude reaches that value.
                Writer.Write((float)1000);
                Writer.Write((float)1000);
            }

            return true;
        }

        //=============================================================================================
        internal bool WriteVertexIndexesBinary(string FileName)
        {
            // Writes each index as a 32-bit integer in array order.
            FileStream Stream;
            try
            {
                Stream = new FileStream(FileName, FileMode.Create,
                                        FileAccess.Write, FileShare.None);
            }
            catch (Exception Exc)
            {
                MessageBox.Show("Could not open the HighwayVertexIndex.rnd file to write.\r\n" + Exc.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            UTF8Encoding ToBytes = new UTF8Encoding();
            using (BinaryWriter Writer = new BinaryWriter(Stream, ToBytes))
            {
                for (int I = 0; I < VertexIndexArrayLast; I++)
                {
                    Writer.Write(VertexIndexArray[I]);
                }

                // The -1 ends the data. ReadVertexIndexesBinary stops at the first negative value,
                // and valid positions are never negative.
                Writer.Write(-1);
            }

            return true;
        }

        //=============================================================================================
        internal bool WriteRoadsBinary(string FileName)
        {
            FileStream Stream;
            try
            {
                // FileMode.Create replaces any existing file.
                Stream = new FileStream(FileName, FileMode.Create,
                                        FileAccess.Write, FileShare.None);
            }
            catch (Exception Exc)
            {
                MessageBox.Show("Could not open the HighwayRecs.rnd file to write.\r\n" + Exc.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            UTF8Encoding ToBytes = new UTF8Encoding();
            using (BinaryWriter Writer = new BinaryWriter(Stream, ToBytes))
            {
                for (int I = 0; I < RoadArrayLast; I++)
                {
                    // BinaryWriter writes the name with a length prefix, then BeginVertex and
                    // EndVertex as 32-bit integers. ReadRoadRecsBinary reads the fields back in
                    // this order.
                    Writer.Write(RoadArray[I].Name);
                    Writer.Write(RoadArray[I].BeginVertex);
                    Writer.Write(RoadArray[I].EndVertex);
                }

                // End record: a string, then -1, -1. The reader consumes the string and the first
                // -1, then stops on the negative BeginVertex.
                Writer.Write("End of Data");
                Writer.Write(-1);
                Writer.Write(-1);
            }

            return true;
        }

        //=============================================================================================
        internal bool ReadRoadRecsBinary(string FileName)
        {
            // Resetting the count first means a missing file leaves no records. A missing file
            // returns false with no message; ReadAndSetupData then frees everything.
            RoadArrayLast = 0;
            if (!File.Exists(FileName))
            {
                return false;
            }

            FileStream Stream;
            try
            {
                Stream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (Exception Exc)
            {
                FreeEverything();
                MessageBox.Show("Could not open the HighwayRecs.rnd file to read.\r\n" + Exc.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            UTF8Encoding ToBytes = new UTF8Encoding();
            RoadRec Rec;
            try
            {
                // The loop has no count and relies on the end record. A file without one ends in
                // EndOfStreamException, which the catch turns into a freed state and false.
                using (BinaryReader Reader = new BinaryReader(Stream, ToBytes))
                {
                    while (true)
                    {
                        Rec = new RoadRec();
                        Rec.Name = Reader.ReadString();

                        Rec.BeginVertex = Reader.ReadInt32();
                        // The name is read before this test, so the end record's string is read
                        // and then dropped.
                        if (Rec.BeginVertex < 0)
                        {
                            break;
                        }
                        Rec.EndVertex = Reader.ReadInt32();

                        // A refused record returns false from inside the using block, so the
                        // reader and stream are still closed.
                        if (!AddRoadRec(Rec))
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception Exc)
            {
                FreeEverything();
                MessageBox.Show("There was an error reading the HighwayRecs.rnd file.\r\n" + Exc.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        //=============================================================================================
        internal bool ReadVertexesBinary(string FileName)
        {
            // Same pattern as ReadRoadRecsBinary: the count is reset first, and a missing file
            // returns false without a message.
            VertexArrayLast = 0;
            if (!File.Exists(FileName))
            {
                return false;
            }

            FileStream Stream;
            try
            {
                Stream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (Exception Exc)
            {
                FreeEverything();
                MessageBox.Show("Could not open the RoadsVertex.rnd file to read.\r\n" + Exc.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            UTF8Encoding ToBytes = new UTF8Encoding();
            VertexRec Rec;
            try
            {
                using (BinaryReader Reader = new BinaryReader(Stream, ToBytes))
                {
                    while (true)
                    {
                        Rec = new VertexRec();
                        Rec.Lat = Reader.ReadSingle();
                        // A latitude above 999 is the end marker written by WriteVertexesBinary.
                        // The longitude after it is never read.
                        if (Rec.Lat > 999)
                        {
                            break;
                        }

                        Rec.Lon = Reader.ReadSingle();

                        // Rebuilds the unit vector from degrees with the same formula the import
                        // uses, so loaded and imported vertexes match.
                        double Long = Rec.Lon * 0.017453292519943295;
                        double Lat = Rec.Lat * 0.017453292519943295;
                        Rec.X = (float)(Math.Sin(Long) * Math.Cos(Lat));
                        Rec.Y = (float)Math.Sin(Lat);
                        Rec.Z = (float)(Math.Cos(Long) * Math.Cos(Lat));

                        // A failed grow has already freed all arrays and shown a message, so the
                        // read stops at once.
                        if (!AddVertexRec(Rec))
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception Exc)
            {
                FreeEverything();
                MessageBox.Show("There was an error reading the HighwayVertex.rnd file.\r\n" + Exc.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        //=============================================================================================
        internal bool ReadVertexIndexesBinary(string FileName)
        {
            // Same pattern as the other readers: the count is reset first, and a missing file
            // returns false silently.
            VertexIndexArrayLast = 0;
            if (!File.Exists(FileName))
            {
                return false;
            }

            FileStream Stream;
            try
            {
                Stream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (Exception Exc)
            {
                FreeEverything();
                MessageBox.Show("Could not open the HighwayVertexIndex.rnd file to read.\r\n" + Exc.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            UTF8Encoding ToBytes = new UTF8Encoding();
            int Index;
            try
            {
                using (BinaryReader Reader = new BinaryReader(Stream, ToBytes))
                {
                    while (true)
                    {
                        Index = Reader.ReadInt32();
                        // Any negative value ends the data, including the -1 written by
                        // WriteVertexIndexesBinary.
                        if (Index < 0)
                        {
                            break;
                        }

                        if (!AddVertexIndex(Index))
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception Exc)
            {
                FreeEverything();
                MessageBox.Show("There was an error reading the RoadsVertexIndex.rnd file.\r\n" + Exc.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        //=============================================================================================
        internal void Draw(GeoView View, Graphics DrawGraphics, int Height, int Width, PixelArrays Pixels)
        {
            // With no records there is nothing to draw. This also covers data cleared by
            // DataLoadedIsValid.
            if (RoadArrayLast == 0)
            {
                return;
            }

            // Shifting right by one halves the size and rounds down. A width of 801 gives 400.
            int HalfHeight = Height >> 1;
            int HalfWidth = Width >> 1;
            Vector3 Vec = new Vector3();
            Vector3 VecTemp1 = new Vector3();

            // The width depends on RoadType: 2 for type 1, 1.5 for type 2, 1 for type 3, and 1 for
            // any other value. The finally block below disposes the pen on every exit, including
            // the early returns.
            Pen TMPen = new Pen(Brushes.Black);
            TMPen.Width = 1;
            TMPen.LineJoin = LineJoin.Round;
            TMPen.DashStyle = DashStyle.Solid;
            if (RoadType == 1)
            {
                TMPen.Width = 2;
            }
            if (RoadType == 2)
            {
                TMPen.Width = 1.5F;
            }
            if (RoadType == 3)
            {
                TMPen.Width = 1;
            }

            try
            {
                for (int I = 0; I < RoadArrayLast; I++)
                {
                    RoadRec Rec = RoadArray[I];
                    // A rough cull using the cached boxes. A road is skipped only when both its
                    // minimum and its maximum longitude are more than 70 degrees from -SpinLong.
                    // Example: centre 10 and a road spanning 75..90 gives |10 - 75| = 65, so the
                    // road is kept.
                    if (Math.Abs(-View.SpinLong - Rec.MinLong) > 70)
                    {
                        if (Math.Abs(-View.SpinLong - Rec.MaxLong) > 70)
                        {
                            continue;
                        }
                    }

                    // The same test on latitude against SpinLat. A road must pass both tests to be
                    // projected.
                    if (Math.Abs(View.SpinLat - Rec.MinLat) > 70)
                    {
                        if (Math.Abs(View.SpinLat - Rec.MaxLat) > 70)
                        {
                            continue;
                        }
                    }

                    // Pixels is reused for every road, so it is reset here. The bounds start at
                    // 10000 and -1 so that the first point sets all four.
                    Pixels.SetToStart();
                    int MinX = 10000;
                    int MaxX = -1;
                    int MinY = 10000;
                    int MaxY = -1;
                    for (int K = Rec.BeginVertex; K <= Rec.EndVertex; K++)
                    {
                        // Points are reached through the index array and projected by View from
                        // their unit-sphere vector.
                        VertexRec VRec = VertexArray[VertexIndexArray[K]];
                        VecTemp1.X = VRec.X;
                        VecTemp1.Y = VRec.Y;
                        VecTemp1.Z = VRec.Z;
                        View.ProjectTo2D(VecTemp1, ref Vec);
                        // Screen coordinates are the half sizes minus the projected offsets.
                        // Example: width 800 and Vec.X = 50 give X = 350.
                        int X = (int)Math.Round(HalfWidth - Vec.X);
                        int Y = (int)Math.Round(HalfHeight - Vec.Y);
                        if (X < MinX)
                        {
                            MinX = X;
                        }
                        if (X > MaxX)
                        {
                            MaxX = X;
                        }
                        if (Y < MinY)
                        {
                            MinY = Y;
                        }
                        if (Y > MaxY)
                        {
                            MaxY = Y;
                        }
                        // A false result from AddPixels ends the whole draw, not only this road.
                        if (!Pixels.AddPixels(X, Y))
                        {
                            return;
                        }
                    }

                    // A road is skipped only when its box lies wholly off one side of the screen.
                    // A road that is partly visible is drawn, and clipping is left to Graphics.
                    if (MaxX < 0 || MaxY < 0 || MinX > Width || MinY > Height)
                    {
                        continue;
                    }

                    int Num = Pixels.NumberOfPixels();
                    if (Num < 1)
                    {
                        continue;
                    }

                    // The points are copied out of Pixels into a Point array, which is the form
                    // DrawLines takes.
                    Point[] Lines = new Point[Num];
                    for (int J = 0; J < Num; J++)
                    {
                        Lines[J].X = Pixels.GetXPixel(J);
                        Lines[J].Y = Pixels.GetYPixel(J);
                    }

                    // DrawLines needs at least two points, so a single point is drawn as a
                    // zero-length line.
                    if (Num == 1)
                    {
                        DrawGraphics.DrawLine(TMPen, Lines[0], Lines[0]);
                    }
                    else
                    {
                        DrawGraphics.DrawLines(TMPen, Lines);
                    }
                }
            }
            finally
            {
                TMPen.Dispose();
            }
        }

        //=============================================================================================
        internal void DrawDetailed(GeoView View, Graphics DrawGraphics, int Height, int Width, PixelArrays Pixels)
        {
            // Same flow as Draw, except that points are placed by a flat mapping of degrees offset
            // from the view centre instead of a projection.
            if (RoadArrayLast == 0)
            {
                return;
            }

            int HalfHeight = Height >> 1;
            int HalfWidth = Width >> 1;

            // Pen widths per RoadType are the same as in Draw. The finally block disposes the pen
            // on every exit.
            Pen TMPen = new Pen(Brushes.Black);
            TMPen.Width = 1;
            TMPen.LineJoin = LineJoin.Round;
            TMPen.DashStyle = DashStyle.Solid;
            if (RoadType == 1)
            {
                TMPen.Width = 2;
            }
            if (RoadType == 2)
            {
                TMPen.Width = 1.5F;
            }
            if (RoadType == 3)
            {
                TMPen.Width = 1;
            }

            try
            {
                for (int I = 0; I < RoadArrayLast; I++)
                {
                    RoadRec Rec = RoadArray[I];
                    // The same 70-degree rough cull on the cached longitude box as in Draw.
                    if (Math.Abs(-View.SpinLong - Rec.MinLong) > 70)
                    {
                        if (Math.Abs(-View.SpinLong - Rec.MaxLong) > 70)
                        {
                            continue;
                        }
                    }

                    // The same 70-degree rough cull on latitude as in Draw.
                    if (Math.Abs(View.SpinLat - Rec.MinLat) > 70)
                    {
                        if (Math.Abs(View.SpinLat - Rec.MaxLat) > 70)
                        {
                            continue;
                        }
                    }

                    // Pixels is reset for each road. The bounds start at 10000 and -1 so that the
                    // first point sets them.
                    Pixels.SetToStart();
                    int MinX = 10000;
                    int MaxX = -1;
                    int MinY = 10000;
                    int MaxY = -1;
                    for (int K = Rec.BeginVertex; K <= Rec.EndVertex; K++)
                    {
                        VertexRec VRec = VertexArray[VertexIndexArray[K]];
                        // The offset in degrees from the centre (-SpinLong, SpinLat) is multiplied
                        // by View.Scale and 0.12. Example: a point 1 degree east of the centre
                        // with Scale 100 gives DeltaX = 12, so X = HalfWidth + 12.
                        double DeltaX = (VRec.Lon - -View.SpinLong) * View.Scale * 0.12;
                        double DeltaY = (VRec.Lat - View.SpinLat) * View.Scale * 0.12;

                        int X = (int)Math.Round(HalfWidth + DeltaX);
                        // Latitude is subtracted because screen Y grows downward, which puts north
                        // toward the top.
                        int Y = (int)Math.Round(HalfHeight - DeltaY);
                        if (X < MinX)
                        {
                            MinX = X;
                        }
                        if (X > MaxX)
                        {
                            MaxX = X;
                        }
                        if (Y < MinY)
                        {
                            MinY = Y;
                        }
                        if (Y > MaxY)
                        {
                            MaxY = Y;
                        }
                        // A false result from AddPixels ends the whole draw.
                        if (!Pixels.AddPixels(X, Y))
                        {
                            return;
                        }
                    }

                    // A road is skipped only when it lies wholly off one side of the screen.
                    if (MaxX < 0 || MaxY < 0 || MinX > Width || MinY > Height)
                    {
                        continue;
                    }

                    int Num = Pixels.NumberOfPixels();
                    if (Num < 1)
                    {
                        continue;
                    }

                    Point[] Lines = new Point[Num];
                    for (int J = 0; J < Num; J++)
                    {
                        Lines[J].X = Pixels.GetXPixel(J);
                        Lines[J].Y = Pixels.GetYPixel(J);
                    }

                    // A single point is drawn as a zero-length line, because DrawLines needs two
                    // or more points.
                    if (Num == 1)
                    {
                        DrawGraphics.DrawLine(TMPen, Lines[0], Lines[0]);
                    }
                    else
                    {
                        DrawGraphics.DrawLines(TMPen, Lines);
                    }
                }
            }
            finally
            {
                TMPen.Dispose();
            }
        }

        //=============================================================================================
        internal float GetMinLongitude(RoadRec Rec)
        {
            // Returns +1000 when the arrays are missing or the range is empty (BeginVertex >
            // EndVertex). That value lies beyond any real longitude.
            if (VertexArray == null)
            {
                return +1000;
            }

            if (VertexIndexArray == null)
            {
                return +1000;
            }

            float Result = +1000;
            // The range is inclusive. Example: longitudes -80.1 and -79.5 give -80.1.
            for (int I = Rec.BeginVertex; I <= Rec.EndVertex; I++)
            {
                if (Result > VertexArray[VertexIndexArray[I]].Lon)
                {
                    Result = VertexArray[VertexIndexArray[I]].Lon;
                }
            }

            return Result;
        }

        //=============================================================================================
        internal float GetMaxLongitude(RoadRec Rec)
        {
            // Returns -1000 when there is no vertex array or the range is empty, so any real
            // longitude replaces it.
            if (VertexArray == null)
            {
                return -1000;
            }

            float Result = -1000;
            // Keeps the largest longitude over the inclusive range. Example: -80.1 and -79.5 give
            // -79.5.
            for (int I = Rec.BeginVertex; I <= Rec.EndVertex; I++)
            {
                if (Result < VertexArray[VertexIndexArray[I]].Lon)
                {
                    Result = VertexArray[VertexIndexArray[I]].Lon;
                }
            }

            return Result;
        }

        //=============================================================================================
        internal float GetMinLatitude(RoadRec Rec)
        {
            // Same scheme as GetMinLongitude, applied to latitude: +1000 when the arrays are
            // missing or the range is empty.
            if (VertexArray == null)
            {
                return +1000;
            }

            if (VertexIndexArray == null)
            {
                return +1000;
            }

            float Result = +1000;
            // Keeps the smallest latitude over the inclusive range of index positions.
            for (int I = Rec.BeginVertex; I <= Rec.EndVertex; I++)
            {
                if (Result > VertexArray[VertexIndexArray[I]].Lat)
                {
                    Result = VertexArray[VertexIndexArray[I]].Lat;
                }
            }

            return Result;
        }

        //=============================================================================================
        internal float GetMaxLatitude(RoadRec Rec)
        {
            // Returns -1000 when there is no vertex array or the range is empty.
            if (VertexArray == null)
            {
                return -1000;
            }

            float Result = -1000;
            // Keeps the largest latitude over the inclusive range.
            for (int I = Rec.BeginVertex; I <= Rec.EndVertex; I++)
            {
                if (Result < VertexArray[VertexIndexArray[I]].Lat)
                {
                    Result = VertexArray[VertexIndexArray[I]].Lat;
                }
            }

            return Result;
        }

        //=============================================================================================
        internal void SetUpMinMaxLongitude()
        {
            // Fills MinLong and MaxLong in each live record. It must run after DataLoadedIsValid,
            // because the helpers trust every range.
            for (int I = 0; I < RoadArrayLast; I++)
            {
                RoadArray[I].MinLong = GetMinLongitude(RoadArray[I]);
                RoadArray[I].MaxLong = GetMaxLongitude(RoadArray[I]);
            }
        }

        //=============================================================================================
        internal void SetUpMinMaxLatitude()
        {
            // Fills MinLat and MaxLat in each live record under the same precondition as
            // SetUpMinMaxLongitude.
            for (int I = 0; I < RoadArrayLast; I++)
            {
                RoadArray[I].MinLat = GetMinLatitude(RoadArray[I]);
                RoadArray[I].MaxLat = GetMaxLatitude(RoadArray[I]);
            }
        }

        //=============================================================================================
        internal bool DataLoadedIsValid()
        {
            // Each failed check sets RoadArrayLast to 0, so DataIsLoaded and both draw methods
            // treat the layer as empty. An exception returns false without changing the count.
            try
            {
                if (RoadArray == null)
                {
                    RoadArrayLast = 0;
                    return false;
                }

                if (VertexArray == null)
                {
                    RoadArrayLast = 0;
                    return false;
                }

                if (VertexIndexArray == null)
                {
                    RoadArrayLast = 0;
                    return false;
                }

                RoadRec Rec;
                // One record with a bad range rejects the whole data set.
                for (int I = 0; I < RoadArrayLast; I++)
                {
                    Rec = RoadArray[I];
                    if (!HasValidVertexes(Rec))
                    {
                        RoadArrayLast = 0;
                        return false;
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //=============================================================================================
        internal bool HasValidVertexes(RoadRec Rec)
        {
            // Every position in the inclusive range must lie in [0, VertexIndexArrayLast), and the
            // value stored there must lie in [0, VertexArrayLast). Example: Begin 5, End 7 with an
            // index count of 7 fails at position 7. An empty range (Begin > End) passes.
            for (int I = Rec.BeginVertex; I <= Rec.EndVertex; I++)
            {
                if (I < 0)
                {
                    return false;
                }
                if (I >= VertexIndexArrayLast)
                {
                    return false;
                }
                if (VertexIndexArray[I] >= VertexArrayLast)
                {
                    return false;
                }
                if (VertexIndexArray[I] < 0)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
