/*
 * Loads, builds, saves and draws county outlines for a map view. The data lives in three linked
 * arrays. A vertex array holds latitude/longitude points with precomputed unit-sphere X, Y and Z.
 * An index array lists vertex positions in outline order, and each county record owns a contiguous
 * slice of it, so a point shared by neighbouring counties is stored once. A text import parses the
 * source file twice: first to collect unique vertexes in sorted dictionaries keyed by a packed
 * latitude/longitude, then to build the index slices and records. Sentinel-terminated binary files
 * are written from these arrays; ReadAndSetupData reads them back, validates them, sorts by name
 * and computes per-county bounds, and the draw methods then cull with those bounds and render
 * polygons.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace TelvoTor
{
    /// <summary>
    /// Holds all county outline data in growable arrays. Each array has a matching "Last" count,
    /// and only slots below that count are valid; capacity is usually larger.
    /// </summary>
    class Counties
    {
        const double OneMeterScale = 111319;        // meters per degree
        /// <summary>
        /// Scale used to turn degrees into whole-meter units when packing a coordinate into a
        /// 64-bit dictionary key. 180 degrees gives 20,037,420, which is well below 2^31, so a
        /// magnitude never reaches the sign-flag bit.
        /// </summary>
        const double ConversionScale = 111319;      // meters per degree
        MainForm MForm;
        /// <summary>
        /// County records in load order. Positions in this array are what SortIndexArray refers to,
        /// so the records themselves are never reordered.
        /// </summary>
        CountyRec[] CountyArray;
        int CountyArrayLast; // pointer to the last valid Rec in the data
        /// <summary>
        /// Each VertexRec also carries X, Y and Z on a unit sphere, computed from Lat/Lon when the
        /// vertex is imported or read.
        /// </summary>
        VertexRec[] VertexArray;    // vertexes are pairs of Latitude and Longitude coordinates
        int VertexArrayLast;
        /// <summary>
        /// Outline order of vertexes. A county uses entries BeginVertex through EndVertex
        /// inclusive, and each entry is a position in VertexArray.
        /// </summary>
        int[] VertexIndexArray;
        int VertexIndexArrayLast;
        /// <summary>
        /// Permutation of CountyArray positions. It starts as the identity (0, 1, 2, ...) and
        /// SortByName reorders it alphabetically without moving the records.
        /// </summary>
        int[] SortIndexArray;
        /// <summary>
        /// Import-only map from packed latitude/longitude key to vertex. Because it is sorted,
        /// enumerating it yields vertexes in ascending key order, and that order becomes
        /// VertexArray's order.
        /// </summary>
        SortedDictionary<ulong, VertexRec> VertexDictionary;
        /// <summary>
        /// Import-only map from the same packed key to the vertex's position in VertexArray, used
        /// by the second import pass to resolve each coordinate to an index.
        /// </summary>
        SortedDictionary<ulong, int> VertexIndexDictionary;

        /// <summary>
        /// Hidden so an instance always has a MainForm, which supplies the map data directory used
        /// by the read and save methods.
        /// </summary>
        private Counties() { }
        public Counties(MainForm UseForm)
        {
            this.MForm = UseForm;
        }
        /// <summary>
        /// Drops the three arrays and their counts so DataIsLoaded reports false and later Add
        /// calls allocate fresh arrays. The import dictionaries are left as they are.
        /// </summary>
        internal void FreeEverything()
        {
            this.CountyArray = null;
            this.SortIndexArray = null;
            this.CountyArrayLast = 0;
            this.VertexArray = null;
            this.VertexArrayLast = 0;
            this.VertexIndexArray = null;
            this.VertexIndexArrayLast = 0;
        }
        /// <summary>
        /// True only when the county array exists and holds at least one record. DataLoadedIsValid
        /// zeroes the count on failure, so a failed validation also makes this false.
        /// </summary>
        internal bool DataIsLoaded()
        {
            if (this.CountyArray == null)
            {
                return false;
            }
            if (this.CountyArrayLast == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Removes the highlight from every loaded county, so the next draw renders them all with
        /// the thin black pen.
        /// </summary>
        internal void ClearSpecial()
        {
            for (int I = 0; I < this.CountyArrayLast; I++)
            {
                this.CountyArray[I].Special = false;
            }
        }
        /// <summary>
        /// Loads the three binary files in a fixed order: vertexes, then indexes, then county
        /// records. Any failure frees everything and returns false. Validation must pass before
        /// SortByName and SetUpMinMaxLongLat run, because the bounds methods index VertexArray
        /// through VertexIndexArray without range checks.
        /// </summary>
        internal bool ReadAndSetupData()
        {
            if (!this.ReadVertexesBinary(MForm.GetMapDataDirectory2() + "\\CountyVertex.rnd"))
            {
                this.FreeEverything();
                return false;
            }
            if (!this.ReadVertexIndexesBinary(MForm.GetMapDataDirectory2() + "\\CountyVertexIndex.rnd"))
            {
                this.FreeEverything();
                return false;
            }
            if (!this.ReadCountyRecsBinary(MForm.GetMapDataDirectory2() + "\\CountyRecs.rnd"))
            {
                this.FreeEverything();
                return false;
            }
            // Checks that every county slice points at real index entries and real vertexes. This
            // is the only step here that shows the user a message; the readers report their own
            // errors.
            if (!this.DataLoadedIsValid())
            {
                this.FreeEverything();
                string Mess = "The map data for Counties is not valid. You can download new map data on the map screen by going to the menu: File -> Download Map Data.";
                MessageBox.Show(Mess, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Sorting only touches SortIndexArray, and the bounds are stored on each record so the
            // draw methods can cull counties without walking their vertexes.
            this.SortByName();
            this.SetUpMinMaxLongLat();
            return true;
        }
        /// <summary>
        /// Appends one vertex and grows the array in 16384-slot blocks. It returns false only when
        /// allocation fails, after freeing all county data.
        /// </summary>
        internal bool AddVertexRec(VertexRec Rec)
        {
            // Capacity is allocated only when the array is null. A reader that resets
            // VertexArrayLast to 0 therefore reuses the existing storage and overwrites it from
            // the start.
            if (this.VertexArray == null)
            {
                this.VertexArrayLast = 0;
                try
                {
                    this.VertexArray = new VertexRec[16384];
                }
                catch (Exception Excep)
                {
                    this.FreeEverything();
                    MessageBox.Show("Not enough memory for the County arrays.\r\n" + Excep.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            this.VertexArray[this.VertexArrayLast] = Rec;
            this.VertexArrayLast++;
            // The array grows once only one free slot remains. For example, after the 16383rd add,
            // Last is 16383 and Last + 1 equals the length of 16384, so the array is resized to
            // 32768.
            if (this.VertexArrayLast + 1 >= this.VertexArray.Length)
            {
                try
                {
                    Array.Resize(ref this.VertexArray, this.VertexArray.Length + 16384);
                }
                catch (Exception Excep)
                {
                    this.FreeEverything();
                    MessageBox.Show("Not enough memory to resize the County arrays.\r\n" + Excep.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Appends one vertex index with the same 16384-block growth and the same free-on-failure
        /// rule as AddVertexRec.
        /// </summary>
        internal bool AddVertexIndex(int Index)
        {
            if (this.VertexIndexArray == null)
            {
                this.VertexIndexArrayLast = 0;
                try
                {
                    this.VertexIndexArray = new int[16384];
                }
                catch (Exception Excep)
                {
                    this.FreeEverything();
                    MessageBox.Show("Not enough memory for the County arrays.\r\n" + Excep.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            this.VertexIndexArray[this.VertexIndexArrayLast] = Index;
            this.VertexIndexArrayLast++;
            // Grows the array when one slot is left, as in AddVertexRec. After the 16383rd index
            // the capacity becomes 32768.
            if (this.VertexIndexArrayLast + 1 >= this.VertexIndexArray.Length)
            {
                try
                {
                    Array.Resize(ref this.VertexIndexArray, this.VertexIndexArray.Length + 16384);
                }
                catch (Exception Excep)
                {
                    this.FreeEverything();
                    MessageBox.Show("Not enough memory to resize the County arrays.\r\n" + Excep.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Appends a county and records its own position in SortIndexArray, keeping the sort array
        /// an identity permutation until SortByName runs. It returns false on a missing name or
        /// state, which makes ReadCountyRecsBinary stop reading.
        /// </summary>
        internal bool AddCountyRec(CountyRec Rec)
        {
            if (this.CountyArray == null)
            {
                this.CountyArrayLast = 0;
                try
                {
                    this.CountyArray = new CountyRec[1024];
                    // SortIndexArray is always given the same length as CountyArray, so the two
                    // can be indexed by the same count.
                    this.SortIndexArray = new int[this.CountyArray.Length];
                }
                catch (Exception Excep)
                {
                    this.FreeEverything();
                    MessageBox.Show("Not enough memory for the County arrays.\r\n" + Excep.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            // Name and State are both needed later. SortByName compares names, and
            // SetCountySpecial lowercases both fields.
            if (Rec.Name == null)
            {
                return false;
            }
            if (Rec.State == null)
            {
                return false;
            }
            // Every newly added county starts without a highlight, whatever the incoming record
            // carried.
            Rec.Special = false;
            this.CountyArray[this.CountyArrayLast] = Rec;
            // A new record's sort slot points at itself, so unsorted data draws and lists in load
            // order.
            this.SortIndexArray[this.CountyArrayLast] = this.CountyArrayLast;
            this.CountyArrayLast++;
            // Grows both arrays in 1024-record blocks when one slot is left. The sort array is
            // resized to the new county length so the two stay in step.
            if (this.CountyArrayLast + 1 >= this.CountyArray.Length)
            {
                try
                {
                    Array.Resize(ref this.CountyArray, this.CountyArray.Length + 1024);
                    Array.Resize(ref this.SortIndexArray, this.CountyArray.Length);
                }
                catch (Exception Excep)
                {
                    this.FreeEverything();
                    MessageBox.Show("Not enough memory to resize the County arrays.\r\n" + Excep.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// First import pass. It scans the text file for coordinate lines belonging to named
        /// counties and converts each one to a vertex with unit-sphere XYZ. Coordinates that
        /// truncate to the same meter-scaled key collapse into a single entry. It then copies the
        /// vertexes into VertexArray in key order and records each key's array position. It returns
        /// false on a missing file, on a read error or when CheckEvents returns false.
        /// </summary>
        internal bool ImportVertexDictionaryFromXYZTextFile(string InFile)
        {
            if (!File.Exists(InFile))
            {
                MessageBox.Show("The file was not found:\r\n" + InFile, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // New dictionaries are created on every import, so keys from an earlier import do not
            // carry over.
            this.VertexDictionary = new SortedDictionary<ulong, VertexRec>();
            this.VertexIndexDictionary = new SortedDictionary<ulong, int>();
            StatusForm StatForm = new StatusForm();
            StatForm.Show();
            StatForm.Update();
            StatForm.ShowStatus("Making the dictionary...");
            // Only the counts are reset here. The vertex array is refilled from index 0 at the end
            // of this pass.
            this.CountyArrayLast = 0;
            this.VertexArrayLast = 0;
            this.VertexIndexArrayLast = 0;
            char[] Semi = { ';' };
            char[] Equals = { '=' };
            int TotalCoordinates = 0;
            int TotalCoordinatesAdded = 0;
            try
            {
                using (StreamReader SReader = new StreamReader(InFile))
                {
                    string CountyName = "Unknown";
                    string Line;
                    string[] Strs;
                    // Peek returns -1 at end of stream, so the loop stops once every line has been
                    // read.
                    while (SReader.Peek() >= 0)
                    {
                        // When the status form's CheckEvents returns false, the import stops at
                        // once and reports failure without filling VertexArray.
                        if (!StatForm.CheckEvents())
                        {
                            return false;
                        }
                        Line = SReader.ReadLine();
                        Line = Line.Trim();
                        if (Line == "")
                        {
                            continue;
                        }
                        if (Line.Contains("="))
                        {
                            // A DESCRIPTION= line starts a new block. Clearing the county name
                            // means coordinates are ignored until the next COUNTY= line names the
                            // county.
                            if (Line.Contains("DESCRIPTION="))
                            {
                                CountyName = "Unknown";
                                continue;
                            }
                            // The state value is parsed but not used in this pass; only the county
                            // name decides whether coordinates are kept.
                            if (Line.Contains("STATE="))
                            {
                                Strs = Line.Split(Equals);
                                if (Strs.Length < 2)
                                {
                                    continue;
                                }
                                string State = Strs[1].Trim();
                                continue;
                            }
                            // A COUNTY= line with nothing after '=' resets the name to "Unknown",
                            // which makes the following coordinate lines be skipped.
                            if (Line.Contains("COUNTY="))
                            {
                                Strs = Line.Split(Equals);
                                if (Strs.Length < 2)
                                {
                                    CountyName = "Unknown";
                                }
                                else
                                {
                                    CountyName = Strs[1].Trim();
                                }
                                StatForm.ShowStatus("County name: " + CountyName);
                                continue;
                            }
                        }
                        // Coordinate lines are recognised by a ';' separating longitude from
                        // latitude. Any other non-empty line is ignored.
                        if (!Line.Contains(";"))
                        {
                            continue;
                        }
                        // Coordinates seen before any county name, or after a name-less COUNTY=
                        // line, are skipped. The second pass uses the matching empty-name rule, so
                        // both passes keep the same lines.
                        if (CountyName == "Unknown")
                        {
                            continue;
                        }
                        // Counties whose name contains "Census Area" contribute no vertexes. The
                        // second pass skips them too, so none of its lookups come from such
                        // counties.
                        if (CountyName.Contains("Census Area"))
                        {
                            continue;
                        }
                        // Only the first two fields are used: field 0 is longitude and field 1 is
                        // latitude, both in the degree/minute/second text that the Utility parsers
                        // read.
                        Strs = Line.Split(Semi);
                        if (Strs.Length < 2)
                        {
                            continue;
                        }
                        string LongS = Strs[0];
                        string LatS = Strs[1];
                        double longitude = Utility.GetLongFromDegreeMinSec(LongS);
                        // A result above 999 is treated as a parse failure. The raw text and the
                        // value go to the status form and the line is skipped.
                        if (longitude > 999)
                        {
                            StatForm.ShowStatus("LongS: " + LongS);
                            StatForm.ShowStatus("Lon: " + longitude.ToString("N5"));
                            continue;
                        }
                        double latitude = Utility.GetLatFromDegreeMinSec(LatS);
                        if (latitude > 999)
                        {
                            StatForm.ShowStatus("LatS: " + LatS);
                            StatForm.ShowStatus("Lat: " + latitude.ToString("N5"));
                            continue;
                        }
                        // Unconverted degree copies are kept because the key below is built from
                        // degrees, while the trig that follows works in radians.
                        double Lat = latitude;
                        double Lon = longitude;
                        VertexRec Rec = new VertexRec();
                        Rec.Lat = (float)latitude;
                        Rec.Lon = (float)longitude;
                        longitude *= Utility.DegreesToRadians;
                        latitude *= Utility.DegreesToRadians;
                        // Unit-sphere position with Y toward the north pole. For example, latitude
                        // 0 and longitude 0 give (0, 0, 1), longitude 90 gives (1, 0, 0), and
                        // latitude 90 gives (0, 1, 0).
                        Rec.X = (float)(Math.Sin(longitude) * Math.Cos(latitude));
                        Rec.Y = (float)Math.Sin(latitude);
                        Rec.Z = (float)(Math.Cos(longitude) * Math.Cos(latitude));
                        // Packs the position into one 64-bit key. The high 32 bits hold the
                        // latitude magnitude times 111319, the low 32 bits hold the longitude
                        // magnitude, and bit 31 of each half flags a negative value. For example,
                        // latitude 32.7 becomes 3640131 and longitude -117.2 becomes 13046586 with
                        // 0x80000000 set. Truncation to whole units means points less than about
                        // one scaled unit apart share a key.
                        ulong LatLon;
                        if (Lat < 0)
                        {
                            double latt = -Lat * ConversionScale;
                            LatLon = (ulong)(latt);
                            // The flag is set before the 32-bit shift below, so for latitude it
                            // ends up at bit 63 of the finished key.
                            LatLon = LatLon | 0x80000000;       // Negate the top bit
                        }
                        else
                        {
                            LatLon = (ulong)(Lat * ConversionScale);
                        }
                        if (Lon < 0)
                        {
                            double lonn = -Lon * ConversionScale;
                            ulong LL = (ulong)(lonn);
                            LL = LL | 0x80000000;       // Negate the top bit
                            // Shifting only after the latitude half is complete moves it into the
                            // upper word, leaving the lower word free for the longitude bits.
                            LatLon = LatLon << 32;
                            LatLon = LatLon | LL;
                        }
                        else
                        {
                            ulong LL = (ulong)(Lon * ConversionScale);
                            LatLon = LatLon << 32;
                            LatLon = LatLon | LL;
                        }
                        TotalCoordinates++;
                        // Only the first occurrence of a key is stored. Later duplicates only
                        // raise TotalCoordinates, so the gap between the two totals counts merged
                        // points.
                        if (!this.VertexDictionary.ContainsKey(LatLon))
                        {
                            TotalCoordinatesAdded++;
                            this.VertexDictionary.Add(LatLon, Rec);
                        }
                    }
                }
            }
            catch (Exception Excep)
            {
                MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + Excep.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Enumeration follows ascending key order. Each vertex's array position is
            // VertexArrayLast - 1 just after it is appended. The return value of AddVertexRec is
            // not checked here.
            foreach (var pair in this.VertexDictionary)
            {
                this.AddVertexRec(pair.Value);
                this.VertexIndexDictionary.Add(pair.Key, this.VertexArrayLast - 1);
            }
            StatForm.ShowStatus("VertexArrayLast: " + this.VertexArrayLast.ToString("N0"));
            StatForm.ShowStatus("VertexIndexArrayLast: " + this.VertexIndexArrayLast.ToString("N0"));
            StatForm.ShowStatus("TotalCoordinates: " + TotalCoordinates.ToString("N0"));
            StatForm.ShowStatus("TotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString("N0"));
            // Reports how many coordinates were read and how many were unique after merging.
            MessageBox.Show("TotalCoordinates: " + TotalCoordinates.ToString("N0") + "\r\n" +
                            "TotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString("N0"),
                            "GeigerGraph", MessageBoxButtons.OK);
            return true;
        }
        /// <summary>
        /// Full text import. It runs the vertex pass first, then reads the same file again to build
        /// index slices and county records. A DESCRIPTION= line closes the previous county and
        /// opens a new slice starting at the current index count. Each coordinate is resolved to
        /// its vertex index through the dictionary, and repeats of the immediately preceding index
        /// are dropped.
        /// </summary>
        internal bool ImportFromXYZTextFile(string InFile)
        {
            if (!File.Exists(InFile))
            {
                MessageBox.Show("The file was not found:\r\n" + InFile, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The second pass depends on VertexIndexDictionary containing every key it will look
            // up, so the vertex pass must finish successfully first.
            if (!this.ImportVertexDictionaryFromXYZTextFile(InFile))
            {
                return false;
            }
            StatusForm StatForm = new StatusForm();
            StatForm.Show();
            StatForm.Update();
            // VertexArrayLast is left alone because the vertexes built by the first pass are kept;
            // only records and indexes are rebuilt.
            this.CountyArrayLast = 0;
            this.VertexIndexArrayLast = 0;
            char[] Semi = { ';' };
            char[] Equals = { '=' };
            try
            {
                using (StreamReader SReader = new StreamReader(InFile))
                {
                    // The starting record has BeginVertex -1, so the first DESCRIPTION= line
                    // closes nothing and simply opens a real record.
                    CountyRec Rec = new CountyRec();
                    Rec.BeginVertex = -1;
                    Rec.Name = "";
                    Rec.State = "";
                    string Line;
                    string[] Strs;
                    while (SReader.Peek() >= 0)
                    {
                        if (!StatForm.CheckEvents())
                        {
                            return false;
                        }
                        Line = SReader.ReadLine();
                        Line = Line.Trim();
                        if (Line == "")
                        {
                            continue;
                        }
                        if (Line.Contains("="))
                        {
                            if (Line.Contains("DESCRIPTION="))
                            {
                                // A record is kept only when it was opened by a DESCRIPTION= line,
                                // has a county name and spans at least two index entries.
                                // BeginVertex + 2 <= Last means at least two entries were added
                                // since it began; for example, begin 10 needs Last of 12 or more.
                                if (Rec.BeginVertex >= 0)
                                {
                                    if (Rec.Name != "")
                                    {
                                        // EndVertex is inclusive, so the last index entry written
                                        // so far is the record's final vertex.
                                        if ((Rec.BeginVertex + 2) <= this.VertexIndexArrayLast)
                                        {
                                            Rec.EndVertex = this.VertexIndexArrayLast - 1;
                                            StatForm.ShowStatus("Added CountyRec: " + Rec.Name);
                                            if (!this.AddCountyRec(Rec))
                                            {
                                                return false;
                                            }
                                        }
                                    }
                                }
                                // A new record is started even when the previous one was
                                // discarded, so a discarded block's index entries stay in the
                                // array without belonging to any county.
                                Rec = new CountyRec();
                                Rec.Name = "";
                                Rec.State = "";
                                // The new slice begins at the next index slot to be written.
                                Rec.BeginVertex = this.VertexIndexArrayLast;
                            }
                            if (Line.Contains("STATE="))
                            {
                                Strs = Line.Split(Equals);
                                if (Strs.Length < 2)
                                {
                                    Rec.State = "";
                                    continue;
                                }
                                Rec.State = Strs[1].Trim();
                                continue;
                            }
                            // Unlike the STATE= branch, this branch does not continue. The line
                            // then falls through to the ';' test, which drops it when it has no
                            // semicolon.
                            if (Line.Contains("COUNTY="))
                            {
                                Strs = Line.Split(Equals);
                                if (Strs.Length < 2)
                                {
                                    Rec.Name = "";
                                    continue;
                                }
                                Rec.Name = Strs[1].Trim();
                            }
                        }
                        // The filters from here down mirror the first pass, so every coordinate
                        // that reaches the lookup was also given a key there.
                        if (!Line.Contains(";"))
                        {
                            continue;
                        }
                        // An empty name plays the role "Unknown" had in the first pass.
                        if (Rec.Name == "")
                        {
                            continue;
                        }
                        if (Rec.Name.Contains("Census Area"))
                        {
                            continue;
                        }
                        Strs = Line.Split(Semi);
                        if (Strs.Length < 2)
                        {
                            continue;
                        }
                        string LongS = Strs[0];
                        string LatS = Strs[1];
                        double longitude = Utility.GetLongFromDegreeMinSec(LongS);
                        if (longitude > 999)
                        {
                            StatForm.ShowStatus("LongS: " + LongS);
                            StatForm.ShowStatus("Lon: " + longitude.ToString("N5"));
                            continue;
                        }
                        double latitude = Utility.GetLatFromDegreeMinSec(LatS);
                        if (latitude > 999)
                        {
                            StatForm.ShowStatus("LatS: " + LatS);
                            StatForm.ShowStatus("Lat: " + latitude.ToString("N5"));
                            continue;
                        }
                        double Lat = latitude;
                        double Lon = longitude;
                        // The same key arithmetic as the first pass is needed; any difference
                        // would produce keys missing from the dictionary.
                        ulong LatLon;
                        if (Lat < 0)
                        {
                            double latt = -Lat * ConversionScale;
                            LatLon = (ulong)(latt);
                            LatLon = LatLon | 0x80000000;       // Negate the top bit
                        }
                        else
                        {
                            LatLon = (ulong)(Lat * ConversionScale);
                        }
                        if (Lon < 0)
                        {
                            double lonn = -Lon * ConversionScale;
                            ulong LL = (ulong)(lonn);
                            LL = LL | 0x80000000;       // Negate the top bit
                            LatLon = LatLon << 32;
                            LatLon = LatLon | LL;
                        }
                        else
                        {
                            ulong LL = (ulong)(Lon * ConversionScale);
                            LatLon = LatLon << 32;
                            LatLon = LatLon | LL;
                        }
                        // A key missing from the dictionary throws KeyNotFoundException, which the
                        // catch below reports as a read error.
                        int Index = this.VertexIndexDictionary[LatLon];
                        // Consecutive identical indexes are collapsed. Two source coordinates that
                        // merged into one vertex therefore do not create a zero-length edge.
                        if (this.VertexIndexArrayLast > 0)
                        {
                            if (this.VertexIndexArray[this.VertexIndexArrayLast - 1] != Index)
                            {
                                this.AddVertexIndex(Index);
                            }
                        }
                        else
                        {
                            this.AddVertexIndex(Index);
                        }
                    }
                    // The last block has no following DESCRIPTION= line, so it is closed here
                    // under the two-entry rule.
                    if ((Rec.BeginVertex + 2) <= this.VertexIndexArrayLast)
                    {
                        Rec.EndVertex = (this.VertexIndexArrayLast - 1);
                        if (!this.AddCountyRec(Rec))
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception Excep)
            {
                MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + Excep.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            StatForm.ShowStatus("VertexIndexArrayLast: " + this.VertexIndexArrayLast.ToString("N0"));
            return true;
        }
        /// <summary>
        /// Writes the three arrays as tab- or line-separated text files in the map data directory.
        /// It stops at the first file that fails, so files written before that point remain.
        /// </summary>
        internal bool SaveDataToTextFiles()
        {
            // Save CountyArray data as text lines:
            //   CountyRec:
            //      Name
            //      State
            //      BeginVertex
            //      EndVertex
            try
            {
                // Each line is Name, State, BeginVertex and EndVertex separated by tabs. Only the
                // first CountyArrayLast records are written, in load order rather than sorted
                // order.
                using (StreamWriter SWriter = new StreamWriter(MForm.GetMapDataDirectory2() + "\\CountyRecs.txt"))
                {
                    for (int I = 0; I < this.CountyArrayLast; I++)
                    {
                        string Line = this.CountyArray[I].Name + "\t" + this.CountyArray[I].State + 
                            "\t" + this.CountyArray[I].BeginVertex.ToString() + "\t" + this.CountyArray[I].EndVertex.ToString();
                        SWriter.WriteLine(Line);
                    }
                }
            }
            catch (Exception Excep)
            {
                MessageBox.Show("Error: Could not write the County data to the file.\r\n" + Excep.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            try
            {
                using (StreamWriter SWriter = new StreamWriter(MForm.GetMapDataDirectory2() + "\\CountyVertex.txt"))
                {
                    for (int I = 0; I < this.VertexArrayLast; I++)
                    {
                        // Vertex lines hold Lat then Lon with six decimals. X, Y and Z are not
                        // written because they can be recomputed from these two values.
                        string Line = VertexArray[I].Lat.ToString("N6") + "\t" + VertexArray[I].Lon.ToString("N6");
                        SWriter.WriteLine(Line);
                    }
                }
            }
            catch (Exception Excep)
            {
                MessageBox.Show("Error: Could not write the County vertex data to the file.\r\n" + Excep.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            try
            {
                using (StreamWriter SWriter = new StreamWriter(MForm.GetMapDataDirectory2() + "\\CountyVertexIndex.txt"))
                {
                    for (int I = 0; I < this.VertexIndexArrayLast; I++)
                    {
                        string Line = VertexIndexArray[I].ToString();
                        SWriter.WriteLine(Line);
                    }
                }
            }
            catch (Exception Excep)
            {
                MessageBox.Show("Error: Could not write the County vertex Index data to the file.\r\n" + Excep.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Writes each vertex as two 4-byte floats, Lat then Lon, followed by a 1000,1000 sentinel
        /// pair. ReadVertexesBinary stops when a latitude exceeds 999, so no count is stored.
        /// </summary>
        internal bool WriteVertexesBinary(string FileName)
        {
            // Save CountyVertex data as binary:
            //   VertexRec:
            //      Lat (float)
            //      Lon (float)
            System.IO.FileStream OutStreamc;
            try
            {
                // FileMode.Create replaces any existing file, and FileShare.None keeps other
                // handles out while it is written.
                OutStreamc = new System.IO.FileStream(FileName,
                    System.IO.FileMode.Create, System.IO.FileAccess.Write,
                    System.IO.FileShare.None);
            }
            catch (Exception Excep)
            {
                MessageBox.Show("Could not open the CountyVertex.rnd file to write.\r\n"
                    + Excep.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            System.Text.UTF8Encoding UTFc = new System.Text.UTF8Encoding();
            using (System.IO.BinaryWriter BWriter = new System.IO.BinaryWriter(OutStreamc, UTFc))
            {
                // Only Lat and Lon are stored. The reader rebuilds X, Y and Z from them.
                for (int I = 0; I < this.VertexArrayLast; I++)
                {
                    BWriter.Write(VertexArray[I].Lat);
                    BWriter.Write(VertexArray[I].Lon);
                }
                // No real latitude exceeds 90, so 1000 cannot be confused with data.
                BWriter.Write(1000.0f);
                BWriter.Write(1000.0f);
            }
            return true;
        }
        /// <summary>
        /// Writes each index as a 4-byte int followed by a -1 sentinel. The reader stops on the
        /// first negative value, which valid indexes never are.
        /// </summary>
        internal bool WriteVertexIndexesBinary(string FileName)
        {
            // Save CountyVertexIndex data as binary:
            //      VertexIndexArray data integers
            System.IO.FileStream OutStreamc;
            try
            {
                OutStreamc = new System.IO.FileStream(FileName,
                    System.IO.FileMode.Create, System.IO.FileAccess.Write,
                    System.IO.FileShare.None);
            }
            catch (Exception Excep)
            {
                MessageBox.Show("Could not open the CountyVertexIndex.rnd file to write.\r\n"
                    + Excep.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            System.Text.UTF8Encoding UTFc = new System.Text.UTF8Encoding();
            using (System.IO.BinaryWriter BWriter = new System.IO.BinaryWriter(OutStreamc, UTFc))
            {
                for (int I = 0; I < this.VertexIndexArrayLast; I++)
                {
                    BWriter.Write(VertexIndexArray[I]);
                }
                // The end marker that ReadVertexIndexesBinary looks for.
                BWriter.Write(-1);
            }
            return true;
        }
        /// <summary>
        /// Writes each county as two length-prefixed UTF-8 strings followed by the begin and end
        /// ints. A terminator record has the text "End of Data" for both strings and -1 for both
        /// ints.
        /// </summary>
        internal bool WriteCountyRecsBinary(string FileName)
        {
            // Save CountyRecs data as binary:
            //      Name, State, BeginVertex, EndVertex
            System.IO.FileStream OutStreamc;
            try
            {
                OutStreamc = new System.IO.FileStream(FileName,
                    System.IO.FileMode.Create, System.IO.FileAccess.Write,
                    System.IO.FileShare.None);
            }
            catch (Exception Excep)
            {
                MessageBox.Show("Could not open the CountyRecs.rnd file to write.\r\n"
                    + Excep.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            System.Text.UTF8Encoding UTFc = new System.Text.UTF8Encoding();
            using (System.IO.BinaryWriter BWriter = new System.IO.BinaryWriter(OutStreamc, UTFc))
            {
                for (int I = 0; I < this.CountyArrayLast; I++)
                {
                    // BinaryWriter.Write(string) prefixes the string with its encoded length, and
                    // ReadString uses that prefix to read it back.
                    BWriter.Write(CountyArray[I].Name);
                    BWriter.Write(CountyArray[I].State);
                    BWriter.Write(CountyArray[I].BeginVertex);
                    BWriter.Write(CountyArray[I].EndVertex);
                }
                // The terminator keeps the full record shape, so the reader can read both strings
                // before it tests BeginVertex.
                BWriter.Write("End of Data");
                BWriter.Write("End of Data");
                BWriter.Write(-1);
                BWriter.Write(-1);
            }
            return true;
        }
        /// <summary>
        /// Reads county records until one has a negative BeginVertex. Any open or read error frees
        /// all data, and a record rejected by AddCountyRec stops the read with false.
        /// </summary>
        internal bool ReadCountyRecsBinary(string FileName)
        {
            // Only the count is reset, so existing CountyArray storage is reused and overwritten
            // from slot 0.
            this.CountyArrayLast = 0;
            if (!File.Exists(FileName))
            {
                return false;
            }
            System.IO.FileStream InStream;
            try
            {
                InStream = new System.IO.FileStream(FileName,
                    System.IO.FileMode.Open, System.IO.FileAccess.Read,
                    System.IO.FileShare.None);
            }
            catch (Exception Excep)
            {
                this.FreeEverything();
                MessageBox.Show("Could not open the CountyRecs.rnd file to read.\r\n"
                    + Excep.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            System.Text.UTF8Encoding UTF = new System.Text.UTF8Encoding();
            try
            {
                using (System.IO.BinaryReader BReader = new System.IO.BinaryReader(InStream, UTF))
                {
                    CountyRec Rec;
                    while (true)
                    {
                        Rec = new CountyRec();
                        // Strings are read before the terminator test because the terminator
                        // record also begins with two strings.
                        Rec.Name = BReader.ReadString();
                        Rec.State = BReader.ReadString();
                        Rec.BeginVertex = BReader.ReadInt32();
                        // The -1 written by WriteCountyRecsBinary ends the loop. The terminator's
                        // EndVertex is left unread.
                        if (Rec.BeginVertex < 0)
                        {
                            break;
                        }
                        Rec.EndVertex = BReader.ReadInt32();
                        if (!this.AddCountyRec(Rec))
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception Excep)
            {
                this.FreeEverything();
                MessageBox.Show("There was an error reading the CountyRecs.rnd file.\r\n" + Excep.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads Lat/Lon float pairs until a latitude above 999 and rebuilds each vertex's
        /// unit-sphere XYZ. A file that ends without the sentinel throws EndOfStreamException,
        /// which is caught and reported as a read error.
        /// </summary>
        internal bool ReadVertexesBinary(string FileName)
        {
            // As in the other readers, only the count is reset and existing storage is refilled
            // from the start.
            this.VertexArrayLast = 0;
            if (!File.Exists(FileName))
            {
                return false;
            }
            System.IO.FileStream InStream;
            try
            {
                InStream = new System.IO.FileStream(FileName,
                    System.IO.FileMode.Open, System.IO.FileAccess.Read,
                    System.IO.FileShare.None);
            }
            catch (Exception Excep)
            {
                this.FreeEverything();
                MessageBox.Show("Could not open the CountyVertex.rnd file to read.\r\n"
                    + Excep.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            System.Text.UTF8Encoding UTF = new System.Text.UTF8Encoding();
            try
            {
                using (System.IO.BinaryReader BReader = new System.IO.BinaryReader(InStream, UTF))
                {
                    VertexRec Rec;
                    while (true)
                    {
                        Rec = new VertexRec();
                        Rec.Lat = BReader.ReadSingle();
                        // The sentinel's longitude is never read; the loop stops on the latitude
                        // alone.
                        if (Rec.Lat > 999)
                        {
                            break;
                        }
                        Rec.Lon = BReader.ReadSingle();
                        // Uses the same sphere formula as the import, so vertexes read from the
                        // binary file draw the same way as freshly imported ones.
                        double longitude = Rec.Lon * Utility.DegreesToRadians;
                        double latitude = Rec.Lat * Utility.DegreesToRadians;
                        Rec.X = (float)(Math.Sin(longitude) * Math.Cos(latitude));
                        Rec.Y = (float)Math.Sin(latitude);
                        Rec.Z = (float)(Math.Cos(longitude) * Math.Cos(latitude));
                        if (!this.AddVertexRec(Rec))
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception Excep)
            {
                this.FreeEverything();
                MessageBox.Show("There was an error reading the CountyVertex.rnd file.\r\n" + Excep.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads int indexes until the first negative one. The values are not range-checked here;
        /// DataLoadedIsValid does that after all three files are loaded.
        /// </summary>
        internal bool ReadVertexIndexesBinary(string FileName)
        {
            this.VertexIndexArrayLast = 0;
            if (!File.Exists(FileName))
            {
                return false;
            }
            System.IO.FileStream InStream;
            try
            {
                InStream = new System.IO.FileStream(FileName,
                    System.IO.FileMode.Open, System.IO.FileAccess.Read,
                    System.IO.FileShare.None);
            }
            catch (Exception Excep)
            {
                this.FreeEverything();
                MessageBox.Show("Could not open the CountyVertexIndex.rnd file to read.\r\n"
                    + Excep.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            System.Text.UTF8Encoding UTF = new System.Text.UTF8Encoding();
            try
            {
                using (System.IO.BinaryReader BReader = new System.IO.BinaryReader(InStream, UTF))
                {
                    int Index;
                    while (true)
                    {
                        // A file that ends without the -1 sentinel throws at this read and is
                        // reported by the catch below.
                        Index = BReader.ReadInt32();
                        if (Index < 0)
                        {
                            break;
                        }
                        if (!this.AddVertexIndex(Index))
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception Excep)
            {
                this.FreeEverything();
                MessageBox.Show("There was an error reading the CountyVertexIndex.rnd file.\r\n" + Excep.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Draws each county as a polygon using the view's 3-D projection of the sphere points.
        /// Counties far from the view centre are skipped first, then those whose projected bounding
        /// box is entirely off the image. Highlighted counties use the red pen.
        /// </summary>
        internal void Draw(GeoView View, System.Drawing.Graphics DrawGraphics, int Height, int Width, PixelArrays Pixels)
        {
            if (this.CountyArrayLast == 0)
            {
                return;
            }
            // Half the height and half the width form the image centre that the projected
            // coordinates are measured from.
            int HH = Height >> 1;
            int HW = Width >> 1;
            Vector3 Outy = new Vector3();
            Vector3 Inny = new Vector3();
            // The 1-pixel black pen is for normal outlines and the 3-pixel red pen is for counties
            // marked Special. Both are disposed in the finally block.
            Pen BlackPen = new Pen(Brushes.Black);
            BlackPen.Width = 1;
            BlackPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
            BlackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            Pen RedPen = new Pen(Brushes.Red);
            RedPen.Width = 3;
            RedPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
            RedPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            // Draw 2-D shapes
            try
            {
                for (int IndexI = 0; IndexI < this.CountyArrayLast; IndexI++)
                {
                    CountyRec Rec = this.CountyArray[IndexI];
                    // Coarse cull on longitude. The view centre is -SpinLong, and a county is
                    // skipped only when both its min and max longitude are more than 80 degrees
                    // away. With SpinLong 117, a county at -117.6 to -116.1 is 0.6 away and is
                    // drawn, while one at +10 is 127 away and is skipped.
                    if (Math.Abs(-View.SpinLong - Rec.MinLong) > 80 && Math.Abs(-View.SpinLong - Rec.MaxLong) > 80)
                    {
                        continue;
                    }
                    // The same 80-degree test, applied to latitude against SpinLat.
                    if (Math.Abs(View.SpinLat - Rec.MinLat) > 80 && Math.Abs(View.SpinLat - Rec.MaxLat) > 80)
                    {
                        continue;
                    }
                    // The pixel buffer is reset for each county before that county's outline
                    // points are added.
                    Pixels.SetToStart();
                    int Minx = 10000;
                    int Maxx = -1;
                    int Miny = 10000;
                    int Maxy = -1;
                    // The range is inclusive and relies on DataLoadedIsValid having confirmed that
                    // every index in it is in bounds.
                    for (int I = Rec.BeginVertex; I <= Rec.EndVertex; I++)
                    {
                        VertexRec VRec = this.VertexArray[this.VertexIndexArray[I]];
                        Inny.X = VRec.X;
                        Inny.Y = VRec.Y;
                        Inny.Z = VRec.Z;
                        // The county's shared unit-sphere point is projected by the view into
                        // Outy.
                        View.ProjectTo2D(Inny, ref Outy);
                        // Projected X is subtracted from the half width and projected Y from the
                        // half height. A positive projected X therefore lands left of centre, and
                        // a positive Y lands above it.
                        int XX = (int)Math.Round(HW - Outy.X);
                        int YY = (int)Math.Round(HH - Outy.Y);
                        if (XX < Minx)
                        {
                            Minx = XX;
                        }
                        if (XX > Maxx)
                        {
                            Maxx = XX;
                        }
                        if (YY < Miny)
                        {
                            Miny = YY;
                        }
                        if (YY > Maxy)
                        {
                            Maxy = YY;
                        }
                        // A false return from AddPixels stops the whole draw, so this county and
                        // all later ones are left undrawn.
                        if (!Pixels.AddPixels(XX, YY))
                        {
                            return;
                        }
                    }
                    // The bounding box starts inverted (min 10000, max -1). If every point lies
                    // left of or above the image, Max stays negative; if every point lies right of
                    // or below it, Min exceeds the size. Either way the county is skipped.
                    if (Maxx < 0 || Maxy < 0 || Minx > Width || Miny > Height)
                    {
                        continue;
                    }
                    // The polygon is built from the points the pixel buffer holds, which need not
                    // equal the number of vertexes. Fewer than three cannot form a polygon.
                    int NumPix = Pixels.NumberOfPixels();
                    if (NumPix < 3)
                    {
                        continue;
                    }
                    Point[] Pts = new Point[NumPix];
                    for (int I = 0; I < NumPix; I++)
                    {
                        Pts[I].X = Pixels.GetXPixel(I);
                        Pts[I].Y = Pixels.GetYPixel(I);
                    }
                    // Special is set by SetCountySpecial and cleared by ClearSpecial or
                    // AddCountyRec.
                    if (Rec.Special)
                    {
                        DrawGraphics.DrawPolygon(RedPen, Pts);
                    }
                    else
                    {
                        DrawGraphics.DrawPolygon(BlackPen, Pts);
                    }
                }
            }
            finally
            {
                // Pens hold GDI handles, so they are released even when drawing throws.
                BlackPen.Dispose();
                RedPen.Dispose();
            }
            return;
        }
        /// <summary>
        /// Flat alternative to Draw. It maps longitude and latitude offsets from the view centre
        /// straight to pixels, scaled by View.Scale, and uses the same culling, bounding box, pixel
        /// buffer and pen rules.
        /// </summary>
        internal void DrawDetailed(GeoView View, System.Drawing.Graphics DrawGraphics, int Height, int Width, PixelArrays Pixels)
        {
            if (this.CountyArrayLast == 0)
            {
                return;
            }
            int HH = Height >> 1;
            int HW = Width >> 1;
            Pen BlackPen = new Pen(Brushes.Black);
            BlackPen.Width = 1;
            BlackPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
            BlackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            Pen RedPen = new Pen(Brushes.Red);
            RedPen.Width = 3;
            RedPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
            RedPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            // Draw 2-D shapes
            try
            {
                for (int IndexI = 0; IndexI < this.CountyArrayLast; IndexI++)
                {
                    CountyRec Rec = this.CountyArray[IndexI];
                    // Same 80-degree longitude and latitude culls as Draw.
                    if (Math.Abs(-View.SpinLong - Rec.MinLong) > 80 && Math.Abs(-View.SpinLong - Rec.MaxLong) > 80)
                    {
                        continue;
                    }
                    if (Math.Abs(View.SpinLat - Rec.MinLat) > 80 && Math.Abs(View.SpinLat - Rec.MaxLat) > 80)
                    {
                        continue;
                    }
                    Pixels.SetToStart();
                    int Minx = 10000;
                    int Maxx = -1;
                    int Miny = 10000;
                    int Maxy = -1;
                    for (int I = Rec.BeginVertex; I <= Rec.EndVertex; I++)
                    {
                        VertexRec VRec = this.VertexArray[this.VertexIndexArray[I]];
                        // The offset from the view centre in degrees, times the scale and the
                        // constant. For example, Lon -116.5, SpinLong 117 and Scale 100 give (0.5)
                        // × 100 × 0.12 = 6.
                        double LL = (VRec.Lon - -View.SpinLong) * View.Scale * 0.12;     // Empirically determined constant
                        double MM = (VRec.Lat - View.SpinLat) * View.Scale * 0.12;        // Empirically determined constant
                        // Unlike Draw, the horizontal offset is added, so east appears right of
                        // centre. The vertical offset is subtracted, so north appears above.
                        int XX = (int)Math.Round(HW + LL);
                        int YY = (int)Math.Round(HH - MM);
                        if (XX < Minx)
                        {
                            Minx = XX;
                        }
                        if (XX > Maxx)
                        {
                            Maxx = XX;
                        }
                        if (YY < Miny)
                        {
                            Miny = YY;
                        }
                        if (YY > Maxy)
                        {
                            Maxy = YY;
                        }
                        if (!Pixels.AddPixels(XX, YY))
                        {
                            return;
                        }
                    }
                    if (Maxx < 0 || Maxy < 0 || Minx > Width || Miny > Height)
                    {
                        continue;
                    }
                    int NumPix = Pixels.NumberOfPixels();
                    if (NumPix < 3)
                    {
                        continue;
                    }
                    Point[] Pts = new Point[NumPix];
                    for (int I = 0; I < NumPix; I++)
                    {
                        Pts[I].X = Pixels.GetXPixel(I);
                        Pts[I].Y = Pixels.GetYPixel(I);
                    }
                    if (Rec.Special)
                    {
                        DrawGraphics.DrawPolygon(RedPen, Pts);
                    }
                    else
                    {
                        DrawGraphics.DrawPolygon(BlackPen, Pts);
                    }
                }
            }
            finally
            {
                BlackPen.Dispose();
                RedPen.Dispose();
            }
            return;
        }
        /// <summary>
        /// Smallest longitude in the county's slice. It returns 1000 when either array is null or
        /// the slice is empty (EndVertex below BeginVertex).
        /// </summary>
        internal float GetMinLongitude(CountyRec Rec)
        {
            // For 2-dimensional coordinates
            if (this.VertexArray == null)
            {
                return 1000;
            }
            if (this.VertexIndexArray == null)
            {
                return 1000;
            }
            float Min = 1000;
            // Walks the inclusive slice and follows each entry to its vertex in VertexArray.
            for (int I = Rec.BeginVertex; I <= Rec.EndVertex; I++)
            {
                if (Min > this.VertexArray[this.VertexIndexArray[I]].Lon)
                {
                    Min = this.VertexArray[this.VertexIndexArray[I]].Lon;
                }
            }
            return Min;
        }
        /// <summary>
        /// Largest longitude in the slice, or -1000 when VertexArray is null or the slice is empty.
        /// These values are the inverse of the minimum sentinels, so an empty county fails every
        /// cull comparison.
        /// </summary>
        internal float GetMaxLongitude(CountyRec Rec)
        {
            // For 2-dimensional coordinates
            if (this.VertexArray == null)
            {
                return -1000;
            }
            float Max = -1000;
            for (int I = Rec.BeginVertex; I <= Rec.EndVertex; I++)
            {
                if (Max < this.VertexArray[this.VertexIndexArray[I]].Lon)
                {
                    Max = this.VertexArray[this.VertexIndexArray[I]].Lon;
                }
            }
            return Max;
        }
        /// <summary>
        /// Smallest latitude in the slice, with the same 1000 sentinel as GetMinLongitude.
        /// </summary>
        internal float GetMinLatitude(CountyRec Rec)
        {
            // For 2-dimensional coordinates
            if (this.VertexArray == null)
            {
                return 1000;
            }
            if (this.VertexIndexArray == null)
            {
                return 1000;
            }
            float Min = 1000;
            for (int I = Rec.BeginVertex; I <= Rec.EndVertex; I++)
            {
                if (Min > this.VertexArray[this.VertexIndexArray[I]].Lat)
                {
                    Min = this.VertexArray[this.VertexIndexArray[I]].Lat;
                }
            }
            return Min;
        }
        /// <summary>
        /// Largest latitude in the slice, with the same -1000 sentinel as GetMaxLongitude.
        /// </summary>
        internal float GetMaxLatitude(CountyRec Rec)
        {
            // For 2-dimensional coordinates
            if (this.VertexArray == null)
            {
                return -1000;
            }
            float Max = -1000;
            for (int I = Rec.BeginVertex; I <= Rec.EndVertex; I++)
            {
                if (Max < this.VertexArray[this.VertexIndexArray[I]].Lat)
                {
                    Max = this.VertexArray[this.VertexIndexArray[I]].Lat;
                }
            }
            return Max;
        }
        /// <summary>
        /// Stores each county's bounds on its record so the draw methods can cull with four
        /// comparisons instead of walking the vertexes every frame. It must run after the data is
        /// loaded and validated.
        /// </summary>
        internal void SetUpMinMaxLongLat()
        {
            for (int I = 0; I < this.CountyArrayLast; I++)
            {
                this.CountyArray[I].MinLong = this.GetMinLongitude(this.CountyArray[I]);
                this.CountyArray[I].MaxLong = this.GetMaxLongitude(this.CountyArray[I]);
                this.CountyArray[I].MinLat = this.GetMinLatitude(this.CountyArray[I]);
                this.CountyArray[I].MaxLat = this.GetMaxLatitude(this.CountyArray[I]);
            }
        }
        /// <summary>
        /// Confirms that all three arrays exist and that every county slice is in range. Any
        /// failure, including an exception, returns false. The explicit failures also zero
        /// CountyArrayLast, so DataIsLoaded and the draw methods then see no counties.
        /// </summary>
        internal bool DataLoadedIsValid()
        {
            try
            {
                if (this.CountyArray == null)
                {
                    this.CountyArrayLast = 0;
                    return false;
                }
                if (this.VertexArray == null)
                {
                    this.CountyArrayLast = 0;
                    return false;
                }
                if (this.VertexIndexArray == null)
                {
                    this.CountyArrayLast = 0;
                    return false;
                }
                // Only the loaded counties are checked; the unused capacity beyond CountyArrayLast
                // is ignored.
                for (int I = 0; I < this.CountyArrayLast; I++)
                {
                    CountyRec Rec = this.CountyArray[I];
                    if (!HasValidVertexes(Rec))
                    {
                        this.CountyArrayLast = 0;
                        return false;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                // An exception here is treated as invalid data rather than passed to the caller.
                return false;
            }
        }
        /// <summary>
        /// True when every position in the county's inclusive slice lies within the loaded indexes
        /// and each index names a loaded vertex. An empty slice (EndVertex below BeginVertex)
        /// passes.
        /// </summary>
        internal bool HasValidVertexes(CountyRec Rec)
        {
            // Each position is checked before it is dereferenced, so the array reads below stay
            // inside VertexIndexArray.
            for (int I = Rec.BeginVertex; I <= Rec.EndVertex; I++)
            {
                if (I < 0)
                {
                    return false;
                }
                if (I >= this.VertexIndexArrayLast)
                {
                    return false;
                }
                // The referenced vertex must be below VertexArrayLast, not merely inside the
                // array's capacity.
                if (this.VertexIndexArray[I] >= this.VertexArrayLast)
                {
                    return false;
                }
                if (this.VertexIndexArray[I] < 0)
                {
                    return false;
                }
            }
            return true;
        }
        internal bool SetCountySpecial(string Name, string State)
        {
            // Format of Name: "San Diego" or "San Diego County" or abbreviated "San Diego Co"
            Name = Name.Trim().ToLower();
            State = State.Trim().ToLower();
            // "all states" is turned into an empty state, and an empty state matches counties of
            // any state.
            if (State == "all states")
            {
                State = "";
            }
            // At least one of Name or State must be given, so a blank request marks nothing.
            if (Name.Length == 0 && State.Length == 0)
            {
                return false;
            }
            // Matching is exact equality after trimming and lowercasing, so a suffix such as
            // "County" matches only if the stored name carries it too. The search runs in load
            // order, not sorted order.
            for (int I = 0; I < this.CountyArrayLast; I++)
            {
                // An empty name matches any county. With a name and an empty state, the first
                // county of that name in any state matches.
                if ((Name.Length <= 0) || (this.CountyArray[I].Name.ToLower().Trim() == Name))
                {
                    if ((State.Length <= 0) || (this.CountyArray[I].State.ToLower().Trim() == State))
                    {
                        this.CountyArray[I].Special = true;
                        // Only the first match is marked. For example, "san diego" with an empty
                        // state stops at the earliest record named San Diego.
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Bubble sort of SortIndexArray by case-insensitive county name, leaving CountyArray in
        /// place so slice positions and stored indexes stay valid. Swaps happen only when the left
        /// name is strictly greater, so equal names keep their load order.
        /// </summary>
        internal void SortByName()
        {
            bool Swapped;
            // Passes repeat until one makes no swap. For example, indexes 0,1,2 for Yuma, Ada and
            // Kern become 1,2,0 after the first pass, and the second pass makes no swaps and ends
            // the sort.
            do
            {
                Swapped = false;
                for (int I = 0; I < (this.CountyArrayLast - 1); I++)
                {
                    // The third argument true makes the comparison ignore case, so "ada" and "Ada"
                    // compare equal and are not swapped.
                    if (string.Compare(this.CountyArray[this.SortIndexArray[I]].Name, this.CountyArray[this.SortIndexArray[I + 1]].Name, true) > 0)
                    {
                        int I0 = this.SortIndexArray[I];
                        this.SortIndexArray[I] = this.SortIndexArray[I + 1];
                        this.SortIndexArray[I + 1] = I0;
                        Swapped = true;
                    }
                }
            }
            while (Swapped);
        }
    }
}
