/*
 * Loads, imports, checks and draws outline polygons for the Japan map data. The geometry lives in
 * three structures held in fields. VertexArray holds unique lat/lon points together with
 * unit-sphere X/Y/Z. VertexIndexArray lists positions in VertexArray in outline order. Each
 * JapanRec names an inclusive slice of VertexIndexArray. ReadAndSetupData fills these from three
 * binary files, checks every index against the loaded sizes, then computes each record's lat/lon
 * bounding box; the Write methods produce those files. ImportFromXYZTextFile builds the same
 * structures from a text export in two passes, and Draw (globe view) and DrawDetailed (flat view)
 * cull records by bounding box before filling and outlining each polygon.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TelvoTor
{
    /// <summary>
    /// Every method shares the array and counter fields. The Add methods allocate and grow the
    /// arrays, the Read and Import methods fill them, and FreeEverything drops them on every
    /// failure path. That leaves JapanArrayLast at zero, so the draw methods return at once.
    /// </summary>
    class JapanAdmin
    {
        const double OneMeterScale = 111319.0; //this is for using meters with ArcGIS
        /// <summary>
        /// Degrees are multiplied by this and truncated to build vertex keys, so one key cell is
        /// 1/22.2638 degree wide, about 0.045; for example 35.6 degrees becomes cell 792. Points
        /// that land in the same cell share one vertex.
        /// </summary>
        const double ConversionScale = 22.2638;  //This is a slightly modified 111320/5000

        /// <summary>
        /// Owning form; its GetMapDataDirectory2 gives the folder for every .rnd and .txt file this
        /// class reads or writes.
        /// </summary>
        MainForm MForm;
 
        /// <summary>
        /// One named polygon. BeginVertex and EndVertex are an inclusive range of positions in
        /// VertexIndexArray, not in VertexArray. The bounding fields stay zero until
        /// SetUpMinMaxLongLat runs.
        /// </summary>
        public struct JapanRec
        {
            public string Name;   
            public int BeginVertex;
            public int EndVertex;

            //Filled out after VertexArray is loaded
            public float MinLong;
            public float MaxLong;
            public float MinLat;
            public float MaxLat;
        }
        /// <summary>
        /// Records in use are JapanArray[0] to JapanArray[JapanArrayLast - 1]; the array is longer
        /// because AddJapanRec keeps spare capacity.
        /// </summary>
        JapanRec[] JapanArray;
        int JapanArrayLast;

        /// <summary>
        /// Unique vertices; entries at or past VertexArrayLast are unused capacity.
        /// </summary>
        VertexRec[] VertexArray;   //From MapBase
        /// <summary>
        /// Positions into VertexArray in drawing order; each JapanRec reads one contiguous run of
        /// it, and the same vertex position may appear in several runs.
        /// </summary>
        int[] VertexIndexArray;
        int VertexArrayLast;
        int VertexIndexArrayLast;

        /// <summary>
        /// Used only while importing: both map a 64-bit quantized lat/lon key to the vertex and to
        /// its position in VertexArray. Being sorted, they enumerate by latitude cell first, then
        /// longitude cell.
        /// </summary>
        SortedDictionary<ulong, VertexRec> VertexDictionary;
        SortedDictionary<ulong, int> VertexIndexDictionary;

        /// <summary>
        /// Used only while importing, to list distinct names and type/name pairs on the status
        /// form; every value stored is 0.
        /// </summary>
        SortedDictionary<string, int> NamesDictionary;
        SortedDictionary<string, int> EngTypeDictionary;

        /// <summary>
        /// Only keeps the form; no data exists until ReadAndSetupData or an import runs.
        /// </summary>
        public JapanAdmin(MainForm UseForm)
        {
            MForm = UseForm;

        }//public JapanAdmin(MainForm UseForm) 
        /// <summary>
        /// Drops the three arrays and zeroes their counters; the import dictionaries are left as
        /// they are. After this the next Add call allocates a fresh array, and the draw methods see
        /// JapanArrayLast at zero and do nothing.
        /// </summary>
        internal void FreeEverything()
        {
            JapanArray = null;
            JapanArrayLast = 0;
            VertexArray = null;
            VertexArrayLast = 0;
            VertexIndexArray = null;
            VertexIndexArrayLast = 0;

        }//internal void FreeEverything()
        /// <summary>
        /// Loads vertices, then indexes, then records; each reader resets its own counter first.
        /// Validation has to pass before SetUpMinMaxLongLat, because the bounding-box methods index
        /// VertexArray through VertexIndexArray without range checks. Any failure frees all arrays
        /// and returns false; a missing file gives false without a message from the reader.
        /// </summary>
        internal bool ReadAndSetupData()
        {
            if (!ReadVertexesBinary(MForm.GetMapDataDirectory2() + "\\JapanVertex.rnd"))
            {
                FreeEverything();
                return false;
            }

            if (!ReadVertexIndexesBinary(MForm.GetMapDataDirectory2() + "\\JapanVertexIndex.rnd"))
            {
                FreeEverything();
                return false;
            }

            if (!ReadJapanRecsBinary(MForm.GetMapDataDirectory2() + "\\JapanRecs.rnd"))
            {
                FreeEverything();
                return false;
            }

            if (!DataLoadedIsValid())
            {
                FreeEverything();
                // Only the validation failure shows this message; the readers show their own
                // messages for open and read errors.
                string Msg = "The map data for Japan is not valid. You can download new map data on the map screen by going to the menu: File -> Download Map Data.";
                MessageBox.Show(Msg, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            SetUpMinMaxLongLat();

            return true;
        }//internal bool ReadAndSetupData()

        //=========================================================
        //  Adding records to the arrays
        //=========================================================
        internal bool AddVertexRec(VertexRec Rec)
        {
            // The first call after a free allocates 32768 entries (1 << 15) and restarts the
            // count. A non-null array is reused, so a reader that only resets VertexArrayLast
            // overwrites the old entries in place.
            if (VertexArray == null)
            {
                VertexArrayLast = 0;
                try
                {
                    VertexArray = new VertexRec[01 << 15];
                }
                catch (Exception E)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory for the Japan arrays.\r\n" + E.Message, "GeigerGraph", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }

            VertexArray[VertexArrayLast] = Rec;
            VertexArrayLast++;

            // Grows as soon as only one free slot would remain, so the next store always fits.
            // Example: with 32768 slots, the 32767th add makes VertexArrayLast 32767; since 32767
            // + 1 >= 32768, the array grows to 65536.
            if (VertexArrayLast + 1 >= VertexArray.Length)
            {
                try
                {
                    Array.Resize(ref VertexArray, VertexArray.Length + (01 << 15));
                }
                catch (Exception E)
                {
                    // On failure the arrays are already freed when false comes back, so callers
                    // must stop adding at once.
                    FreeEverything();
                    MessageBox.Show("Not enough memory to resize the Japan arrays.\r\n" + E.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }

            return true;
        }//internal bool AddVertexRec(VertexRec Rec)
        /// <summary>
        /// Same allocate-and-grow scheme as AddVertexRec, in chunks of 16384 (1 &lt;&lt; 14)
        /// entries.
        /// </summary>
        internal bool AddVertexIndex(int Index)
        {
            if (VertexIndexArray == null)
            {
                VertexIndexArrayLast = 0;
                try
                {
                    VertexIndexArray = new int[01 << 14];
                }
                catch (Exception E)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory for the Japan arrays.\r\n" + E.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }

            VertexIndexArray[VertexIndexArrayLast] = Index;
            VertexIndexArrayLast++;

            if (VertexIndexArrayLast + 1 >= VertexIndexArray.Length)
            {
                try
                {
                    Array.Resize(ref VertexIndexArray, VertexIndexArray.Length + (01 << 14));
                }
                catch (Exception E)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory to resize the Japan arrays.\r\n" + E.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }

            return true;
        }//internal bool AddVertexIndex(int Index)
        /// <summary>
        /// Same allocate-and-grow scheme as AddVertexRec, in chunks of 256 (1 &lt;&lt; 8) records.
        /// </summary>
        internal bool AddJapanRec(JapanRec Rec)
        {
            if (JapanArray == null)
            {
                JapanArrayLast = 0;
                try
                {
                    JapanArray = new JapanRec[01 << 8];
                }
                catch (Exception E)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory for the Japan arrays.\r\n" + E.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }

            // A record without a name is refused with no message and nothing is stored, although
            // the array has already been allocated by this point.
            if (Rec.Name == null)
            {
                return false;
            }

            JapanArray[JapanArrayLast] = Rec;
            JapanArrayLast++;

            if (JapanArrayLast + 1 >= JapanArray.Length)
            {
                try
                {
                    Array.Resize(ref JapanArray, JapanArray.Length + (01 << 8));
                }
                catch (Exception E)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory to resize the Japan arrays.\r\n" + E.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }

            return true;
        }//internal bool AddJapanRec(JapanRec Rec)

        /// <summary>
        /// First import pass. The text is read line by line: DESCRIPTION= starts a block and clears
        /// the type, ENGTYPE_1= and NAME= set the current type and name, and lines with a semicolon
        /// carry a lon;lat pair. Coordinates count only while a type is set. Each point is
        /// quantized into a 64-bit key and stored once in VertexDictionary; afterwards VertexArray
        /// is rebuilt in key order, and VertexIndexDictionary maps each key to its position there.
        /// </summary>
        internal bool ImportVertexDictionaryFromXYZTextFile(string InFile)
        {
            if (!System.IO.File.Exists(InFile))
            {
                MessageBox.Show("The file was not found:\r\n" + InFile, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // Recreated on each import, so keys from an earlier run never mix with this one.
            NamesDictionary = new SortedDictionary<string, int>();
            EngTypeDictionary = new SortedDictionary<string, int>();
            VertexDictionary = new SortedDictionary<ulong, VertexRec>();
            VertexIndexDictionary = new SortedDictionary<ulong, int>();

            StatusForm Status = new StatusForm();
            Status.Show();
            Status.Update();

            // Counters restart at zero but existing arrays are kept; AddVertexRec then overwrites
            // from position 0.
            JapanArrayLast = 0;
            VertexArrayLast = 0;
            VertexIndexArrayLast = 0;

            int TotalCoordinates = 0;
            int TotalCoordinatesAdded = 0;
            char[] Semi = {';'};
            char[] EqChar = {'='};
            try
            {
                string[] SplitString;

                string StringIn;
                string EngType = "Unknown";
                using (StreamReader sr = new StreamReader(InFile))
                {
                    string Name = "Unknown";
                    while (sr.Peek() >= 0)
                    {
                        // When the status form's CheckEvents returns false, the import stops at
                        // once and returns false.
                        if (!Status.CheckEvents())
                        {
                            return false;
                        }

                        StringIn = sr.ReadLine();
                        StringIn = StringIn.Trim();
                        if (StringIn == "")
                        {
                            continue;
                        }

                        // Only three keys are acted on. Any other line with '=' falls through to
                        // the coordinate test below and is used only if it also holds a semicolon
                        // while a type is set.
                        if (StringIn.Contains("="))
                        {
                            // A new block: its coordinates are ignored until its ENGTYPE_1= line
                            // is read. The current name carries over from the previous block until
                            // a NAME= line replaces it.
                            if (StringIn.Contains("DESCRIPTION="))
                            {
                                EngType = "Unknown";
                                continue;
                            }
                            else if (StringIn.Contains("ENGTYPE_1="))
                            {
                                // The value is the text between the first and second '=', trimmed;
                                // anything after a second '=' is dropped.
                                SplitString = StringIn.Split(EqChar);
                                if (SplitString.Length < 2)
                                {
                                    EngType = "Unknown";
                                }
                                else
                                {
                                    EngType = SplitString[1].Trim();
                                }
                                // Pairs the type with the most recently read name, so type A read
                                // after name B gives the key "A: B".
                                string EngTypeKey = EngType + ": " + Name;

                                Status.ShowStatus("EngType: " + EngTypeKey);
                                if (EngTypeDictionary.ContainsKey(EngTypeKey))
                                {
                                    continue;
                                }
                                EngTypeDictionary.Add(EngTypeKey, 0);
                                continue;
                            }
                            else if (StringIn.Contains("NAME="))
                            {
                                SplitString = StringIn.Split(EqChar);
                                if (SplitString.Length < 2)
                                {
                                    Name = "Unknown";
                                }
                                else
                                {
                                    Name = SplitString[1].Trim();
                                }

                                Status.ShowStatus("Name: " + Name);
                                // Duplicate names are skipped so each one is listed once in the
                                // sorted report.
                                if (NamesDictionary.ContainsKey(Name))
                                {
                                    continue;
                                }
                                NamesDictionary.Add(Name, 0);
                                continue;
                            }
                        }

                        // The type test uses Contains, so a type value that merely includes
                        // "Unknown" also turns coordinates off.
                        if (StringIn.Contains(";") && !EngType.Contains("Unknown"))
                        {
                            // Field 0 is longitude and field 1 latitude; any further fields are
                            // ignored.
                            SplitString = StringIn.Split(Semi);
                            if (SplitString.Length >= 2)
                            {
                                //degrees, minutes, and seconds in ddmmss and ddd mm ss format
                                string DegreesMinutesLong;
                                string DegreesMinutesLat;
                                DegreesMinutesLong = SplitString[0];
                                DegreesMinutesLat = SplitString[1];

                                double dLon = Utility.GetLongFromDegreeMinSec(DegreesMinutesLong);
                                // A result above 999 is treated as a parse failure: the raw text
                                // and value are shown and the point is skipped.
                                if (dLon > 999.0)
                                {
                                    //failure
                                    Status.ShowStatus("LongS: " + DegreesMinutesLong);
                                    Status.ShowStatus("Lon: " + dLon.ToString("N5"));
                                    continue;
                                }

                                double dLat = Utility.GetLatFromDegreeMinSec(DegreesMinutesLat);
                                if (dLat > 999.0)
                                {
                                    //failure
                                    Status.ShowStatus("LatS: " + DegreesMinutesLat);
                                    Status.ShowStatus("Lat: " + dLat.ToString("N5"));
                                    continue;
                                }

                                // Degrees are kept here because dLat and dLon are turned into
                                // radians below, while the key must be built from degrees.
                                double InLat = dLat;
                                double InLon = dLon;

                                VertexRec Rec = new VertexRec();
                                Rec.Lat = (float)dLat;
                                Rec.Lon = (float)dLon;

                                dLon = dLon * (0.017453292519943295); //pi / 180.0
                                dLat = dLat * (0.017453292519943295);

                                // Unit-sphere point with Y toward the north pole and Z toward
                                // latitude 0, longitude 0. Example: lat 0, lon 0 gives (0, 0, 1);
                                // lat 0, lon 90 gives (1, 0, 0); lat 90 gives Y = 1.
                                Rec.X = (float)(Math.Sin(dLon) * Math.Cos(dLat));
                                Rec.Y = (float)(Math.Sin(dLat));
                                Rec.Z = (float)(Math.Cos(dLon) * Math.Cos(dLat));

                                ulong UintLat;
                                ulong UintLon;
                                double dUintLat;
                                double dUintLon;
                                // Each axis becomes an unsigned cell number: the magnitude times
                                // ConversionScale, truncated, plus 0x80000000 when the value is
                                // negative. Negative cells therefore sort after all non-negative
                                // ones, and -1 and +1 degree get different cells (0x80000016 and
                                // 0x16).
                                if (InLat < 0.0)
                                { //reverse negative numbers for better sorting
                                    dUintLat = -InLat * ConversionScale;
                                    UintLat = (ulong)dUintLat;
                                    UintLat += (UInt32)(0x80000000); //and set high bit
                                }
                                else
                                {
                                    UintLat = (ulong)(InLat * ConversionScale);
                                }

                                if (InLon < 0.0)
                                { //reverse negative numbers for better sorting
                                    dUintLon = -InLon * ConversionScale;
                                    UintLon = (ulong)dUintLon;
                                    UintLon += (UInt32)(0x80000000); //and set high bit
                                }
                                else
                                {
                                    UintLon = (ulong)(InLon * ConversionScale);
                                }

                                // Latitude fills the upper 32 bits and longitude the lower, so
                                // keys order by latitude cell, then longitude cell. Example: lat
                                // 35.6, lon 139.7 gives (792 << 32) | 3110.
                                ulong LatLon;
                                LatLon = UintLat;
                                LatLon <<= 32;
                                LatLon |= UintLon;

                                TotalCoordinates++;
                                // Only the first point in each cell is kept. Later points in the
                                // same cell count toward TotalCoordinates but not toward
                                // TotalCoordinatesAdded.
                                if (!VertexDictionary.ContainsKey(LatLon))
                                {
                                    TotalCoordinatesAdded++;
                                    VertexDictionary.Add(LatLon, Rec);
                                }
                                
                            }//if (SplitString.Length >= 2)
                            
                        }//if (StringIn.Contains(";") && !EngType.Contains("Unknown"))

                    }//while (sr.Peek() >= 0)
                }//using (StreamReader sr = new StreamReader(InFile))
            }//try 
            catch (Exception E)
            {
                // Any read or parse exception frees the arrays; the dictionaries stay as far as
                // they were filled.
                FreeEverything();
                MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + E.Message, "GeigerGraph",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            //First pass, create VertexArray and VertexIndexArray
            foreach (KeyValuePair<ulong, VertexRec> kvp in VertexDictionary)
            {
                AddVertexRec(kvp.Value);
                VertexIndexDictionary.Add(kvp.Key, VertexArrayLast - 1);
            }

            // The rest only reports. Sorted names, type/name pairs and counts go to the status
            // form, and the two coordinate totals to a message box. VertexIndexArrayLast is still
            // 0 at this point, since this pass adds no indexes.
            Status.ShowStatus(" ");
            Status.ShowStatus(" ");
            Status.ShowStatus(" ");
            Status.ShowStatus("Sorted Names:");
            foreach (KeyValuePair<string, int> kvp in NamesDictionary)
            {
                Status.ShowStatus(kvp.Key);
            }



            Status.ShowStatus(" ");
            Status.ShowStatus(" ");
            Status.ShowStatus(" ");
            Status.ShowStatus(" ");
            Status.ShowStatus(" ");
            Status.ShowStatus(" ");
            Status.ShowStatus(" ");
            Status.ShowStatus("Sorted EngType:");
            foreach (KeyValuePair<string, int> kvp in EngTypeDictionary)
            {
                Status.ShowStatus(kvp.Key);
            }

            Status.ShowStatus(" ");
            Status.ShowStatus(" ");
            Status.ShowStatus(" ");
            Status.ShowStatus(" ");
            Status.ShowStatus("VertexArrayLast: " + VertexArrayLast.ToString("N0"));
            Status.ShowStatus("VertexIndexArrayLast: " + VertexIndexArrayLast.ToString("N0"));
            Status.ShowStatus("TotalCoordinates: " + TotalCoordinates.ToString("N0"));
            Status.ShowStatus("TotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString("N0"));

            string Msg;
            Msg = "TotalCoordinates: " + TotalCoordinates.ToString("N0") + "\r\n" + "TotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString("N0");
            MessageBox.Show(Msg, "GeigerGraph", MessageBoxButtons.OK);
            return true;
        }//internal bool ImportVertexDictionaryFromXYZTextFile(string InFile)

        /// <summary>
        /// Full import. It runs the first pass to build VertexArray and the key-to-position map,
        /// then rereads the same file to build VertexIndexArray and JapanArray. The second pass
        /// must repeat the first pass's filtering and quantization exactly, because it looks up
        /// every coordinate's key in VertexIndexDictionary; a missing key throws and ends in the
        /// catch below. Record bounds are not set here; SetUpMinMaxLongLat fills them.
        /// </summary>
        internal bool ImportFromXYZTextFile(string InFile)
        {
            if (!System.IO.File.Exists(InFile))
            {
                MessageBox.Show("The file was not found:\r\n" + InFile, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (!ImportVertexDictionaryFromXYZTextFile(InFile))
            {
                return false;
            }

            // A second status form for this pass; the first pass opened its own.
            StatusForm Status = new StatusForm();
            Status.Show();
            Status.Update();

            // VertexArrayLast is left as it is, because the indexes built here point into the
            // vertices from the first pass.
            JapanArrayLast = 0;
            VertexIndexArrayLast = 0;

            char[] Semi = { ';' };
            char[] EqChar = { '=' };
            try
            {
                string[] SplitString;

                string StringIn;
                string EngType = "Unknown";
                using (StreamReader sr = new StreamReader(InFile))
                {
                    // Rec is the open record. BeginVertex -1 means none has started, so the first
                    // DESCRIPTION= line has nothing to close.
                    JapanRec Rec = new JapanRec();
                    Rec.BeginVertex = -1;
                    while (sr.Peek() >= 0)
                    {
                        if (!Status.CheckEvents())
                        {
                            return false;
                        }

                        StringIn = sr.ReadLine();
                        StringIn = StringIn.Trim();
                        if (StringIn == "")
                        {
                            continue;
                        }

                        if (StringIn.Contains("="))
                        {
                            if (StringIn.Contains("DESCRIPTION="))
                            {
                                // Closes the open record only if it gathered at least three
                                // indexes, the fewest a polygon needs. Example: BeginVertex 10
                                // with VertexIndexArrayLast 13 gives EndVertex 12, covering
                                // positions 10 to 12. A shorter run is dropped, but its indexes
                                // stay in VertexIndexArray with no record pointing at them.
                                if (Rec.BeginVertex >= 0)
                                {
                                    if (Rec.BeginVertex + 3 <= VertexIndexArrayLast)
                                    {
                                        Rec.EndVertex = VertexIndexArrayLast - 1;
                                        Status.ShowStatus("Added JapanRec: " + Rec.Name);
                                        if (!AddJapanRec(Rec))
                                        {
                                            return false;
                                        }
                                    }
                                }
                                // The new record starts at the next index position and takes over
                                // the previous name, or "None" if there was none, until a NAME=
                                // line in this block replaces it.
                                string Str;
                                Str = "None";
                                if (Rec.Name != null)
                                {
                                    Str = Rec.Name;
                                }
                                Rec = new JapanRec();
                                Rec.BeginVertex = VertexIndexArrayLast;
                                EngType = "Unknown";
                                Rec.Name = Str; //set name
                            }
                            // This is not an else-if, so a DESCRIPTION= line still passes these
                            // tests. Because its type was just cleared, it never reaches the
                            // coordinate code.
                            if (StringIn.Contains("ENGTYPE_1="))
                            {
                                SplitString = StringIn.Split(EqChar);
                                if (SplitString.Length < 2)
                                {
                                    EngType = "Unknown";
                                    continue;
                                }
                                EngType = SplitString[1].Trim();
                                continue;
                            }
                            else if (StringIn.Contains("NAME="))
                            {
                                SplitString = StringIn.Split(EqChar);
                                if (SplitString.Length < 2)
                                {
                                    Rec.Name = "Unknown";
                                }
                                else
                                {
                                    // Only the record's name changes here; the type and the start
                                    // position set at DESCRIPTION= stay as they are.
                                    Rec.Name = SplitString[1].Trim();
                                }

                                Status.ShowStatus("Japan: " + Rec.Name);
                                continue;
                            }
                        }

                        // Same filter, parsing and key building as the first pass, without the
                        // X/Y/Z work, since only the key is needed to find the vertex.
                        if (StringIn.Contains(";") && !EngType.Contains("Unknown"))
                        {
                            SplitString = StringIn.Split(Semi);
                            if (SplitString.Length >= 2)
                            {
                                //degrees, minutes, and seconds in ddmmss and ddd mm ss format
                                string DegreesMinutesLong;
                                string DegreesMinutesLat;
                                DegreesMinutesLong = SplitString[0];
                                DegreesMinutesLat = SplitString[1];

                                double dLon = Utility.GetLongFromDegreeMinSec(DegreesMinutesLong);
                                if (dLon > 999.0)
                                {
                                    //failure
                                    Status.ShowStatus("LongS: " + DegreesMinutesLong);
                                    Status.ShowStatus("Lon: " + dLon.ToString("N5"));
                                    continue;
                                }

                                double dLat = Utility.GetLatFromDegreeMinSec(DegreesMinutesLat);
                                if (dLat > 999.0)
                                {
                                    //failure
                                    Status.ShowStatus("LatS: " + DegreesMinutesLat);
                                    Status.ShowStatus("Lat: " + dLat.ToString("N5"));
                                    continue;
                                }

                                double InLat = dLat;
                                double InLon = dLon;

                                ulong UintLat;
                                ulong UintLon;
                                double dUintLat;
                                double dUintLon;
                                if (InLat < 0.0)
                                { //reverse negative numbers for better sorting
                                    dUintLat = -InLat * ConversionScale;
                                    UintLat = (ulong)dUintLat;
                                    UintLat += (UInt32)(0x80000000); //and set high bit
                                }
                                else
                                {
                                    UintLat = (ulong)(InLat * ConversionScale);
                                }

                                if (InLon < 0.0)
                                { //reverse negative numbers for better sorting
                                    dUintLon = -InLon * ConversionScale;
                                    UintLon = (ulong)dUintLon;
                                    UintLon += (UInt32)(0x80000000); //and set high bit
                                }
                                else
                                {
                                    UintLon = (ulong)(InLon * ConversionScale);
                                }

                                ulong LatLon;
                                LatLon = UintLat;
                                LatLon <<= 32;
                                LatLon |= UintLon;

                                int Index;
                                // Turns the quantized point into its VertexArray position, using
                                // the map the first pass built from the same key.
                                Index = VertexIndexDictionary[LatLon];

                                //check repeat
                                if (VertexIndexArrayLast > 0)
                                {
                                    // Consecutive points in the same key cell would repeat an
                                    // index, so only the first is kept. The comparison is with the
                                    // last stored index, which may belong to the previous record.
                                    if (VertexIndexArray[VertexIndexArrayLast - 1] != Index)
                                    {
                                        AddVertexIndex(Index);
                                    }
                                }
                                else
                                {
                                    AddVertexIndex(Index);
                                }

                            }//if (SplitString.Length >= 2)


                        }//if (StringIn.Contains(";") && !EngType.Contains("Unknown"))

                    }//while (sr.Peek() >= 0)

                    // The last record has no DESCRIPTION= line after it, so it is closed here
                    // under the same three-index rule.
                    if (Rec.BeginVertex + 3 <= VertexIndexArrayLast)
                    {
                        Rec.EndVertex = VertexIndexArrayLast - 1;
                        if (!AddJapanRec(Rec))
                        {
                            return false;
                        }
                    }

                }//using (StreamReader sr = new StreamReader(InFile))
            }//try 
            catch (Exception E)
            {
                // A failure, including a key lookup that finds nothing, frees all arrays; vertices
                // from the first pass are lost too.
                FreeEverything();
                MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + E.Message, "GeigerGraph",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            Status.ShowStatus("VertexIndexArrayLast: " + VertexIndexArrayLast.ToString("N0"));


            return true;
        }//internal bool ImportFromXYZTextFile(string InFile)

        /// <summary>
        /// Writes the used part of each array as readable text next to the .rnd files. Records are
        /// written as name, begin and end separated by tabs, vertices as lat and lon with six
        /// decimals, and indexes one per line. The first failure frees all arrays and stops before
        /// the later files are written.
        /// </summary>
        internal bool SaveDataToTextFiles()
        {
            int i;
            try
            {
                using (StreamWriter sr = new StreamWriter(MForm.GetMapDataDirectory2() + "\\JapanRecs.txt"))
                {
                    for (i = 0; i < JapanArrayLast; i++)
                    {
                        string StrOut;
                        StrOut = JapanArray[i].Name + "\t" + JapanArray[i].BeginVertex.ToString() + "\t" + JapanArray[i].EndVertex.ToString();

                        sr.WriteLine(StrOut);
                    }
                }//using (StreamWriter sr = new StreamWriter(OutFile))

            }//try 
            catch (Exception E)
            {
                FreeEverything();
                MessageBox.Show("Error: Could not write the Japan data to the file.\r\n" + E.Message, "GeigerGraph",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            //Save Vertex Data
            try
            {
                using (StreamWriter sr = new StreamWriter(MForm.GetMapDataDirectory2() + "\\JapanVertex.txt"))
                {
                    for (i = 0; i < VertexArrayLast; i++)
                    {                    
                        string StrOut;
                        // X/Y/Z are not written; they can be rebuilt from lat and lon, as
                        // ReadVertexesBinary does.
                        StrOut = VertexArray[i].Lat.ToString("N6") + "\t" + VertexArray[i].Lon.ToString("N6");

                        sr.WriteLine(StrOut);
                    }
                }//using (StreamWriter sr = new StreamWriter(OutFile))

            }//try 
            catch (Exception E)
            {
                FreeEverything();
                MessageBox.Show("Error: Could not write the Japan vertex data to the file.\r\n" + E.Message, "GeigerGraph",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            //Save VertexIndex data
            try
            {
                using (StreamWriter sr = new StreamWriter(MForm.GetMapDataDirectory2() + "\\JapanVertexIndex.txt"))
                {
                    for (i = 0; i < VertexIndexArrayLast; i++)
                    {
                        string StrOut;
                        StrOut = VertexIndexArray[i].ToString();

                        sr.WriteLine(StrOut);
                    }
                }//using (StreamWriter sr = new StreamWriter(OutFile))

            }//try 
            catch (Exception E)
            {
                FreeEverything();
                MessageBox.Show("Error: Could not write the Japan vertex Index data to the file.\r\n" + E.Message, "GeigerGraph",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }//internal bool SaveDataToTextFiles()

        /// <summary>
        /// Writes each vertex as two floats, latitude then longitude, followed by a 1000/1000 pair
        /// that ReadVertexesBinary treats as the end of data. FileMode.Create replaces any existing
        /// file.
        /// </summary>
        internal bool WriteVertexesBinary(string FileName)
        {
            FileStream f;
            try
            {
                f = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.None);
            }
            catch (Exception E)
            {
                FreeEverything();
                MessageBox.Show("Could not open the JapanVertex.rnd file to write.\r\n" + E.Message, "GeigerGraph",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            UTF8Encoding Enc = new UTF8Encoding();
            // Disposing the writer also closes the FileStream it wraps.
            using (BinaryWriter bw = new BinaryWriter(f, Enc))
            {
                int i;
                for (i = 0; i < VertexArrayLast; i++)
                {
                    bw.Write(VertexArray[i].Lat);
                    bw.Write(VertexArray[i].Lon);
                }
                bw.Write((float)1000.0); //lat  
                bw.Write((float)1000.0); //Lon              
            }

            return true;
        }//internal bool WriteVertexesBinary(string FileName)

        /// <summary>
        /// Writes each index as a 32-bit int and ends with -1; ReadVertexIndexesBinary stops at the
        /// first negative value, so real indexes must never be negative.
        /// </summary>
        internal bool WriteVertexIndexesBinary(string FileName)
        {
            FileStream f;
            try
            {
                f = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.None);
            }
            catch (Exception E)
            {
                FreeEverything();
                MessageBox.Show("Could not open the JapanVertexIndex.rnd file to write.\r\n" + E.Message, "GeigerGraph",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            UTF8Encoding Enc = new UTF8Encoding();
            using (BinaryWriter bw = new BinaryWriter(f, Enc))
            {
                int i;
                for (i = 0; i < VertexIndexArrayLast; i++)
                {
                    bw.Write(VertexIndexArray[i]);
                }
                bw.Write(-1);
            }

            return true;
        }//internal bool WriteVertexIndexesBinary(string FileName)

        /// <summary>
        /// Each record is a length-prefixed UTF-8 name and two 32-bit ints. The terminator is a
        /// placeholder name followed by -1, -1. The reader reads that name and the first -1, stops
        /// on the negative value, and never reads the final -1.
        /// </summary>
        internal bool WriteJapanBinary(string FileName)
        {
            FileStream f;
            try
            {
                f = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.None);
            }
            catch (Exception E)
            {
                FreeEverything();
                MessageBox.Show("Could not open the JapanRecs.rnd file to write.\r\n" + E.Message, "GeigerGraph",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            UTF8Encoding Enc = new UTF8Encoding();
            using (BinaryWriter bw = new BinaryWriter(f, Enc))
            {
                int i;
                for (i = 0; i < JapanArrayLast; i++)
                {
                    bw.Write(JapanArray[i].Name);
                    bw.Write(JapanArray[i].BeginVertex);
                    bw.Write(JapanArray[i].EndVertex);
                }
                bw.Write("End of Data");
                bw.Write(-1);
                bw.Write(-1);
            }

            return true;
        }//internal bool WriteJapanBinary(string FileName)

        /// <summary>
        /// Reads what WriteJapanBinary wrote. The loop ends only on a negative BeginVertex; a file
        /// that ends without the terminator raises an end-of-stream exception, which is reported as
        /// a read error and frees all arrays.
        /// </summary>
        internal bool ReadJapanRecsBinary(string FileName)
        {
            // Resets only the count; an existing array is reused and overwritten from the start.
            JapanArrayLast = 0;
            if (!File.Exists(FileName))
            {
                return false;
            }

            FileStream f;
            try
            {
                // FileShare.None makes the open fail while another handle has the file open.
                f = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (Exception E)
            {
                FreeEverything();
                MessageBox.Show("Could not open the JapanRecs.rnd file to read.\r\n" + E.Message, "GeigerGraph",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            UTF8Encoding Enc = new UTF8Encoding();
            try
            {
                using (BinaryReader br = new BinaryReader(f, Enc))
                {
                    JapanRec Rec;
                    while (true)
                    {
                        Rec = new JapanRec();
                        Rec.Name = br.ReadString();
                        Rec.BeginVertex = br.ReadInt32();
                        if (Rec.BeginVertex < 0)
                        {
                            break;
                        }
                        Rec.EndVertex = br.ReadInt32();
                        // When AddJapanRec fails, it has already freed the arrays and shown any
                        // message, so this only returns.
                        if (!AddJapanRec(Rec))
                        {
                            return false;
                        }
                    }
                } //using (BinaryReader br = new BinaryReader(f, Enc))
            }//try
            catch (Exception E)
            {
                FreeEverything();
                MessageBox.Show("There was an error reading the JapanRecs.rnd file.\r\n" + E.Message, "GeigerGraph",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }//internal bool ReadJapanRecsBinary(string FileName)

        /// <summary>
        /// Reads lat/lon float pairs until a latitude above 999, the writer's 1000 sentinel. Each
        /// vertex's unit-sphere X/Y/Z is rebuilt with the same formula the import uses, so loaded
        /// and imported vertices match.
        /// </summary>
        internal bool ReadVertexesBinary(string FileName)
        {
            VertexArrayLast = 0;
            if (!System.IO.File.Exists(FileName))
            {
                return false;
            }

            FileStream f;
            try
            {
                f = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (Exception E)
            {
                FreeEverything();
                MessageBox.Show("Could not open the JapanVertex.rnd file to read.\r\n" + E.Message, "GeigerGraph",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            UTF8Encoding Enc = new UTF8Encoding();
            try
            {
                using (BinaryReader br = new BinaryReader(f, Enc))
                {
                    VertexRec Rec;
                    double dLon;
                    double dLat;
                    while (true)
                    {
                        Rec = new VertexRec();
                        Rec.Lat = br.ReadSingle();
                        if (Rec.Lat > 999.0)
                        {
                            break;
                        }
                        Rec.Lon = br.ReadSingle();

                        dLon = Rec.Lon * (0.017453292519943295); //pi / 180.0
                        dLat = Rec.Lat * (0.017453292519943295);

                        Rec.X = (float)(Math.Sin(dLon) * Math.Cos(dLat));
                        Rec.Y = (float)(Math.Sin(dLat));
                        Rec.Z = (float)(Math.Cos(dLon) * Math.Cos(dLat));

                        if (!AddVertexRec(Rec))
                        {
                            return false;
                        }

                    }
                } //using (BinaryReader br = new BinaryReader(f, Enc))
            }//try
            catch (Exception E)
            {
                FreeEverything();
                MessageBox.Show("There was an error reading the JapanVertex.rnd file.\r\n" + E.Message, "GeigerGraph",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }//internal bool ReadVertexesBinary(string FileName)

        /// <summary>
        /// Reads 32-bit indexes until the first negative one. Values are not checked against
        /// VertexArray here; DataLoadedIsValid does that once all three files are loaded.
        /// </summary>
        internal bool ReadVertexIndexesBinary(string FileName)
        {
            VertexIndexArrayLast = 0;
            if (!System.IO.File.Exists(FileName))
            {
                return false;
            }

            FileStream f;
            try
            {
                f = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (Exception E)
            {
                FreeEverything();
                MessageBox.Show("Could not open the JapanVertexIndex.rnd file to read.\r\n" + E.Message, "GeigerGraph",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            UTF8Encoding Enc = new UTF8Encoding();
            try
            {
                using (BinaryReader br = new BinaryReader(f, Enc))
                {
                    int Index;
                    while (true)
                    {
                        Index = br.ReadInt32();
                        if (Index < 0)
                        {
                            break;
                        }
                        if (!AddVertexIndex(Index))
                        {
                            return false;
                        }
                    }
                } //using (BinaryReader br = new BinaryReader(f, Enc))
            }//try
            catch (Exception E)
            {
                FreeEverything();
                // A failure at any step frees all arrays, including those loaded by earlier
                // readers.
                MessageBox.Show("There was an error reading the StateVertexIndex.rnd file.\r\n" + E.Message, "GeigerGraph",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }//internal bool ReadVertexIndexesBinary(string FileName)

        /// <summary>
        /// Draws each record as a filled orange polygon with a black one-pixel outline on the globe
        /// view. Records are culled by bounding box, each vertex is projected through
        /// View.ProjectTo2D and added to Pixels, and the polygon is built from the points Pixels
        /// then holds. The pen and brushes are disposed in the finally block, also when the method
        /// returns early.
        /// </summary>
        internal void Draw(GeoView View, Graphics DrawGraphics, int Height, int Width, PixelArrays Pixels)
        {
            if (JapanArrayLast == 0)
            {
                return;
            }

            int Mid2Height;
            int Mid2Width;
            // Half of each size marks the screen centre; for example, Width 801 gives 400.
            Mid2Height = Height >> 1;
            Mid2Width = Width >> 1;

            Vector3 Pt;
            Pt = new Vector3();

            Vector3 RotatePt;
            RotatePt = new Vector3();
             
            Pen DrawPen;
            DrawPen = new Pen(Brushes.Black);
            DrawPen.Width = 1.0F;
            DrawPen.LineJoin = LineJoin.Bevel;
            DrawPen.DashStyle = DashStyle.Solid;

            Color BackColor;
            BackColor = Color.FromArgb(255, 176, 98); //Orange
            SolidBrush FillBrush;
            FillBrush = new SolidBrush(BackColor);

            SolidBrush BlackBrush;
            BlackBrush = new SolidBrush(Color.Black); //Draw Orange with black outline            
         
            try
            {
                Point[] PixelArray;
                int i;
                for (i = 0; i < JapanArrayLast; i++)
                {
                    JapanRec Stt;
                    Stt = JapanArray[i];

                    // A record is skipped only when both its min and max longitude are more than
                    // 90 degrees from -View.SpinLong. Example: SpinLong -138 with MinLong 129 and
                    // MaxLong 146 gives differences of 9 and 8, so the record is kept.
                    if (Math.Abs(-View.SpinLong - Stt.MinLong) > 90)
                    {
                        //Skip Outside
                        if (Math.Abs(-View.SpinLong - Stt.MaxLong) > 90)
                        {
                            continue;
                        }
                    }

                    // Latitude uses an 80-degree limit against View.SpinLat, with no sign change.
                    if (Math.Abs(View.SpinLat - Stt.MinLat) > 80)
                    {
                        //Skip Outside
                        if (Math.Abs(View.SpinLat - Stt.MaxLat) > 80)
                        {
                            continue;
                        }
                    }

                    // Pixels is the same object for every record, so it is reset before each
                    // record's points are added.
                    Pixels.SetToStart();

                    int MinX;
                    int MaxX;
                    int MinY;
                    int MaxY;
                    // Start values chosen so the first point sets all four bounds; together they
                    // track the record's projected screen box.
                    MinX = 10000;
                    MaxX = -1;
                    MinY = 10000;
                    MaxY = -1;

                    int j;
                    int X;
                    int Y;
                    int Index;
                    for (j = Stt.BeginVertex; j <= Stt.EndVertex; j++)
                    {
                        // Two-step lookup: slice position, then vertex position, then the vertex
                        // itself.
                        Index = VertexIndexArray[j];
                        VertexRec VRec;
                        VRec = VertexArray[Index];

                        RotatePt.X = VRec.X;
                        RotatePt.Y = VRec.Y;
                        RotatePt.Z = VRec.Z;

                        // ProjectTo2D writes into Pt. Pt and RotatePt are created once and reused
                        // for every vertex.
                        View.ProjectTo2D(RotatePt, ref Pt);

                        // Both projected axes are subtracted from the centre, so positive
                        // projected X lands left of centre and positive Y above it.
                        X = (int)Math.Round(Mid2Width - Pt.X);
                        Y = (int)Math.Round(Mid2Height - Pt.Y);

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

                        // A false from AddPixels ends the whole draw, not just this record.
                        if (!Pixels.AddPixels(X, Y))
                        {
                            return; //Failure
                        }

                    }//for (j = Stt.BeginVertex; j <= Stt.EndVertex; j++)

                    // Culls the record when its whole screen box lies left of or above the drawing
                    // area, or right of or below it. The right and bottom tests use >, so a box
                    // starting exactly at Width or Height is still drawn.
                    if ((MaxX < 0) || (MaxY < 0))
                    { //skip if all behind the globe
                        continue;
                    }

                    if ((MinX > Width) || (MinY > Height))
                    {//skip if all behind the globe
                        continue;
                    }

                    int NumberOfPixels;
                    NumberOfPixels = Pixels.NumberOfPixels();
                    // Fewer than three points cannot form a polygon. The count is taken from
                    // Pixels, not from the record's vertex range.
                    if (NumberOfPixels < 3)
                    {
                        continue;
                    }

                    // A fresh array per record, sized to the points Pixels holds.
                    PixelArray = new Point[NumberOfPixels];
                    for (j = 0; j < NumberOfPixels; j++)
                    {
                        PixelArray[j].X = Pixels.GetXPixel(j);
                        PixelArray[j].Y = Pixels.GetYPixel(j);
                    }

                    // With alternate fill mode, areas where the outline crosses itself switch
                    // between filled and unfilled. The outline is drawn after the fill so it stays
                    // on top.
                    DrawGraphics.FillPolygon(FillBrush, PixelArray, FillMode.Alternate);
                    DrawGraphics.DrawPolygon(DrawPen, PixelArray);

                }//for (i = 0; i < JapanArrayLast; i++)
            }
            finally
            {
                DrawPen.Dispose();
                FillBrush.Dispose();
                BlackBrush.Dispose();
            }

        }//internal void Draw(GeoView View, Graphics DrawGraphics, int Height, int Width, PixelArrays Pixels)

        /// <summary>
        /// Uses the same culling, screen-box tests and polygon drawing as Draw, but for a flat
        /// view. Each vertex's degrees are offset from the view centre and scaled linearly, with no
        /// sphere projection, so the stored X/Y/Z are not used.
        /// </summary>
        internal void DrawDetailed(GeoView View, Graphics DrawGraphics, int Height, int Width, PixelArrays Pixels)
        {
            if (JapanArrayLast == 0)
            {
                return;
            }

            int Mid2Height;
            int Mid2Width;
            Mid2Height = Height >> 1;
            Mid2Width = Width >> 1;

            Pen DrawPen;
            DrawPen = new Pen(Brushes.Black);
            DrawPen.Width = 1.0F;
            DrawPen.LineJoin = LineJoin.Bevel;
            DrawPen.DashStyle = DashStyle.Solid;

            Color BackColor;
            BackColor = Color.FromArgb(255, 176, 98); //Orange
            SolidBrush FillBrush;
            FillBrush = new SolidBrush(BackColor);

            SolidBrush BlackBrush;
            BlackBrush = new SolidBrush(Color.Black); //Draw Orange with black outline            

            try
            {
                Point[] PixelArray;
                int i;
                for (i = 0; i < JapanArrayLast; i++)
                {
                    JapanRec Stt;
                    Stt = JapanArray[i];

                    if (Math.Abs(-View.SpinLong - Stt.MinLong) > 90)
                    {
                        //Skip Outside
                        if (Math.Abs(-View.SpinLong - Stt.MaxLong) > 90)
                        {
                            continue;
                        }
                    }

                    if (Math.Abs(View.SpinLat - Stt.MinLat) > 80)
                    {
                        //Skip Outside
                        if (Math.Abs(View.SpinLat - Stt.MaxLat) > 80)
                        {
                            continue;
                        }
                    }


                    Pixels.SetToStart();

                    int MinX;
                    int MaxX;
                    int MinY;
                    int MaxY;
                    MinX = 10000;
                    MaxX = -1;
                    MinY = 10000;
                    MaxY = -1;


                    double dbX;
                    double dbY;
                    int j;
                    int X;
                    int Y;
                    int Index;
                    for (j = Stt.BeginVertex; j <= Stt.EndVertex; j++)
                    {
                        Index = VertexIndexArray[j];
                        VertexRec VRec;
                        VRec = VertexArray[Index];

                        // Offset from the centre in degrees, times View.Scale, times 0.12.
                        // Example: Lon 140 with SpinLong -139 is 1 degree east; with Scale 100
                        // that puts the point 12 pixels right of centre.
                        dbX = (VRec.Lon - -View.SpinLong) * View.Scale * 0.12;
                        dbY = (VRec.Lat - View.SpinLat) * View.Scale * 0.12;

                        X = (int)Math.Round(Mid2Width + dbX);
                        // Y is subtracted so higher latitudes appear higher on screen, since
                        // screen Y grows downward.
                        Y = (int)Math.Round(Mid2Height - dbY);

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

                        // As in Draw, a false from AddPixels abandons the remaining records.
                        if (!Pixels.AddPixels(X, Y))
                        {
                            return; //Failure
                        }

                    }//for (j = Stt.BeginVertex; j <= Stt.EndVertex; j++)

                    if ((MaxX < 0) || (MaxY < 0))
                    { //skip if all behind the globe
                        continue;
                    }

                    if ((MinX > Width) || (MinY > Height))
                    {//skip if all behind the globe
                        continue;
                    }

                    int NumberOfPixels;
                    NumberOfPixels = Pixels.NumberOfPixels();
                    if (NumberOfPixels < 3)
                    {
                        continue;
                    }

                    PixelArray = new Point[NumberOfPixels];
                    for (j = 0; j < NumberOfPixels; j++)
                    {
                        PixelArray[j].X = Pixels.GetXPixel(j);
                        PixelArray[j].Y = Pixels.GetYPixel(j);
                    }

                    DrawGraphics.FillPolygon(FillBrush, PixelArray, FillMode.Alternate);
                    DrawGraphics.DrawPolygon(DrawPen, PixelArray);

                }//for (i = 0; i < JapanArrayLast; i++)
            }
            finally
            {
                DrawPen.Dispose();
                FillBrush.Dispose();
                BlackBrush.Dispose();
            }
        }//internal void DrawDetailed(GeoView View, Graphics DrawGraphics, int Height, int Width, PixelArrays Pixels) 

        /// <summary>
        /// Scans the record's inclusive index slice for the smallest longitude. It returns 1000, a
        /// value no real longitude reaches, when the arrays are missing or the slice is empty
        /// (BeginVertex greater than EndVertex). Indexes are not range-checked here, so the data
        /// has to be validated first.
        /// </summary>
        internal float GetMinLongitude(JapanRec Rec)
        {
            if (VertexArray == null)
            {
                return 1000;
            }
            if (VertexIndexArray == null)
            {
                return 1000;
            }

            float MinLongitude = 1000;
            int i;
            for (i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
            {
                if (MinLongitude > VertexArray[VertexIndexArray[i]].Lon)
                {
                    MinLongitude = VertexArray[VertexIndexArray[i]].Lon;
                }
            }

            return MinLongitude;

        }//internal float GetMinLongitude(JapanRec Rec)

        /// <summary>
        /// Largest longitude over the slice, or -1000 when VertexArray is null or the slice is
        /// empty.
        /// </summary>
        internal float GetMaxLongitude(JapanRec Rec)
        {
            if (VertexArray == null)
            {
                return -1000;
            }

            float MaxLongitude = -1000;
            int i;
            for (i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
            {
                if (MaxLongitude < VertexArray[VertexIndexArray[i]].Lon)
                {
                    MaxLongitude = VertexArray[VertexIndexArray[i]].Lon;
                }
            }

            return MaxLongitude;

        }//internal float GetMaxLongitude(JapanRec Rec)

        /// <summary>
        /// Smallest latitude over the slice, with the same 1000 result as GetMinLongitude when
        /// nothing is scanned.
        /// </summary>
        internal float GetMinLatitude(JapanRec Rec)
        {
            if (VertexArray == null)
            {
                return 1000;
            }
            if (VertexIndexArray == null)
            {
                return 1000;
            }

            float MinLatitude = 1000;
            int i;
            for (i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
            {
                if (MinLatitude > VertexArray[VertexIndexArray[i]].Lat)
                {
                    MinLatitude = VertexArray[VertexIndexArray[i]].Lat;
                }
            }

            return MinLatitude;

        }//internal float GetMinLatitude(JapanRec Rec)

        /// <summary>
        /// Largest latitude over the slice, or -1000 when VertexArray is null or the slice is
        /// empty.
        /// </summary>
        internal float GetMaxLatitude(JapanRec Rec)
        {
            if (VertexArray == null)
            {
                return -1000;
            }

            float MaxLatitude = -1000;
            int i;
            for (i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
            {
                if (MaxLatitude < VertexArray[VertexIndexArray[i]].Lat)
                {
                    MaxLatitude = VertexArray[VertexIndexArray[i]].Lat;
                }
            }

            return MaxLatitude;

        }//internal float GetMaxLatitude(JapanRec Rec)

        /// <summary>
        /// Stores each record's bounding box for the culling in Draw and DrawDetailed. It must run
        /// after DataLoadedIsValid, since the Get methods index the arrays unchecked. Each slice is
        /// scanned four times, once per bound.
        /// </summary>
        internal void SetUpMinMaxLongLat()
        {
            int i;
            for (i = 0; i < JapanArrayLast; i++)
            {
                // Assigns through the array element, because JapanRec is a struct and changes to a
                // copy would not be kept.
                JapanArray[i].MinLong = GetMinLongitude(JapanArray[i]);
                JapanArray[i].MaxLong = GetMaxLongitude(JapanArray[i]);
                JapanArray[i].MinLat = GetMinLatitude(JapanArray[i]);
                JapanArray[i].MaxLat = GetMaxLatitude(JapanArray[i]);
            }

        }//internal void SetUpMinMaxLongLat()

        /// <summary>
        /// Confirms that all three arrays exist and that every record's slice stays inside the
        /// loaded data. A failed check sets JapanArrayLast to 0, so drawing is disabled even before
        /// the caller runs FreeEverything. An exception also gives false, but without that reset.
        /// </summary>
        internal bool DataLoadedIsValid()
        {
            //Verify Index pointers don't go out of range
            try
            {
                if (JapanArray == null)
                {
                    JapanArrayLast = 0;
                    return false;
                }
                if (VertexArray == null)
                {
                    JapanArrayLast = 0;
                    return false;
                }
                if (VertexIndexArray == null)
                {
                    JapanArrayLast = 0;
                    return false;
                }

                int i;
                JapanRec State;
                for (i = 0; i < JapanArrayLast; i++)
                {
                    State = JapanArray[i];

                    if (!HasValidVertexes(State))
                    {
                        JapanArrayLast = 0;
                        return false;
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }//internal bool DataLoadedIsValid()

        /// <summary>
        /// Checks that each slice position lies in 0 to VertexIndexArrayLast - 1 and that each
        /// index it holds lies in 0 to VertexArrayLast - 1. A record whose BeginVertex is greater
        /// than EndVertex runs no iterations and passes. Example: with 100 indexes loaded, a record
        /// covering 95 to 100 fails at position 100.
        /// </summary>
        internal bool HasValidVertexes(JapanRec Rec)
        {
            int i;
            for (i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
            {
                if (i < 0)
                {
                    return false;
                }
                if (i >= VertexIndexArrayLast)
                {
                    return false;
                }
                if (VertexIndexArray[i] >= VertexArrayLast)
                {
                    return false;
                }
                if (VertexIndexArray[i] < 0)
                {
                    return false;
                }
            }

            return true;
        }//internal bool HasValidVertexes(JapanRec Rec)


    }//class JapanAdmin
}//namespace TelvoTor
