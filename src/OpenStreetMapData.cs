/*
 * Converts road polylines from a semicolon-separated coordinate text file into a compact
 * delta-encoded road file, and reads that file back to draw the roads. ImportFromXYZTextFile reads
 * the input twice. The first pass builds unit-sphere vertexes keyed by a running counter, and the
 * second groups the same accepted lines into RoadRec ranges of VertexIndexArray. Once each road's
 * bounds are filled in and checked, MakeRecordStrings writes one text line per road to a plain
 * file and to a Deflate-compressed file. ReadFileFromCompressed or ReadFromFile parse those lines
 * into RoadHiResRec entries, which Draw culls, projects through a GeoView and strokes, while
 * errors from every stage are appended to Status.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Text;
namespace TelvoTor
{
    /// <summary>
    /// Every growable array is paired with a Last count. Only elements below that count hold data,
    /// and the slots beyond it are spare capacity kept by the Add methods.
    /// </summary>
    internal class OpenStreetMapData
    {
        /// <summary>
        /// Prefix for every file path. File names are appended after a backslash, as in the
        /// Iran.txt and Iran.rnd paths built below.
        /// </summary>
        private string MapDataDirectory = "";
        /// <summary>
        /// Messages are only ever appended to this in this class, so each failure message follows
        /// the earlier ones rather than replacing them.
        /// </summary>
        private string Status = "";
        /// <summary>
        /// Fixed-point factor for unit-sphere coordinates. A value in [-1, 1] times 2,000,000,000
        /// stays inside the int range of about ±2,147,483,647, so coordinates and their deltas can
        /// be written as ints; for example 0.5 becomes 1,000,000,000.
        /// </summary>
        private const double Scale = 2000000000.0;
        /// <summary>
        /// Multiplying by this reverses the scaling when the file is read back: 1,000,000,000 times
        /// OneOverScale gives 0.5.
        /// </summary>
        private const double OneOverScale = 1.0 / Scale;
        internal SortedDictionary<string, int> FeatureDictionary; // A count of all the feature types.
        internal SortedDictionary<string, int> RoadNamesDictionary; // A count of all the road names with 2 characters or more.
        /// <summary>
        /// Filled by the first import pass. Its keys come from a counter that rises by one for each
        /// accepted coordinate line, starting at 2, and the second pass repeats that counter to
        /// find each vertex again.
        /// </summary>
        private SortedDictionary<ulong, VertexRec> VertexDictionary; // A list of all the vertexes with a long then lat record identifier.
        /// <summary>
        /// Maps the same counter key to the vertex's slot in VertexArray, so the second pass can
        /// turn each coordinate line into an array index.
        /// </summary>
        private SortedDictionary<ulong, int> VertexIndexDictionary; // An index into the VertexArray. Sorted by long then lat values.
        /// <summary>
        /// Each RoadRec names an inclusive BeginVertex..EndVertex range in VertexIndexArray, not in
        /// VertexArray directly.
        /// </summary>
        private RoadRec[] RoadArray; // The road records.
        private int RoadArrayLast; // How many road records.
        /// <summary>
        /// Roads parsed back from the written text. Each carries its own X, Y and Z float arrays
        /// and its bounds, so drawing needs none of the vertex arrays.
        /// </summary>
        private RoadHiResRec[] RoadHiResArray; // The high resolution road records.
        private int RoadHiResArrayLast; // How many high resolution road records.
        private VertexRec[] VertexArray; // The vertex records.
        private int VertexArrayLast; // How many vertex records.
        /// <summary>
        /// Holds VertexArray slots in road order; consecutive RoadRec ranges cut this array into
        /// roads.
        /// </summary>
        private int[] VertexIndexArray; // The list of the Vertex indexes, used by the road records and assorted arrays.
        private int VertexIndexArrayLast; // How many vertex index records.
        /// <summary>
        /// HowManyVertexes, MaxVertexes and AvgVertexes are reset by DataLoadedIsValid and refilled
        /// by HasValidVertexes on each validation run.
        /// </summary>
        private int HowManyVertexes; // Used for debugging.
        private int MaxVertexes; // Used for debugging.
        private int AvgVertexes; // Used for debugging.
        /// <summary>
        /// Receives every delta that MakeRecordStrings writes, through MakeHuffmanCodes.
        /// </summary>
        private HuffmanCodes HuffmanCode; // Used for debugging.
        /// <summary>
        /// Scratch buffer shared by every call of PutOffsetStringInFloatArray: slot 0 takes the
        /// absolute start value and later slots take the deltas, which are then summed in place.
        /// StringToHiResRoadRec creates it with 1024 slots on first use, and afterwards it only
        /// grows.
        /// </summary>
        private int[] ConvertOffsetArray; // Used to convert text offset strings into float values.
        /// <summary>
        /// Null constructor.
        /// </summary>
        private OpenStreetMapData()
        {
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="UseMapDataDirectory">Where the road data files live.</param>
        internal OpenStreetMapData(string UseMapDataDirectory)
        {
            // HuffmanCode is created here because MakeHuffmanCodes calls ClearAll on it without a
            // null check. The parameterless constructor above is private, so other classes can
            // only obtain an instance through this one.
            MapDataDirectory = UseMapDataDirectory;
            HuffmanCode = new HuffmanCodes();
        }
        /// <summary>
        /// Free all the memory used.
        /// </summary>
        internal void FreeEverything()
        {
            // Drops the array references and resets their counts, so every Add method starts over
            // with a fresh allocation; the dictionaries, Status and ConvertOffsetArray are left as
            // they are. The Add methods call this when an allocation fails, which discards
            // everything gathered so far, not just the array that failed.
            RoadHiResArray = null;
            RoadHiResArrayLast = 0;
            RoadArray = null;
            RoadArrayLast = 0;
            VertexArray = null;
            VertexArrayLast = 0;
            VertexIndexArray = null;
            VertexIndexArrayLast = 0;
        }
        /// <summary>
        /// Tells if there is data loaded.
        /// </summary>
        /// <returns>True if there is data loaded.</returns>
        internal bool DataIsLoaded()
        {
            // Only the drawing data counts here: a loaded RoadArray or VertexArray without
            // RoadHiResArray still gives false.
            if (RoadHiResArray == null)
                return false;
            if (RoadHiResArrayLast == 0) // No roads?
                return false;
            return true;
        }
        /// <summary>
        /// Free the old data and read the roads from the compressed file.
        /// </summary>
        internal void ReadAndSetupData()
        {
            // Because RoadHiResArray is null after freeing, the first AddRoadHiResRec allocates a
            // new array. Problems during the read are reported only through Status.
            FreeEverything();
            ReadFileFromCompressed();
        }

        // =========================================================================================================================

        internal bool AddVertexRec(VertexRec Rec)
        {
            // Allocates 16K slots on first use. After each store the array grows by another 16K as
            // soon as fewer than two slots remain free, so the next store always has room: with
            // 16,384 slots, the 16,383rd record triggers a resize to 32,768. It returns false
            // after a failed allocation, having already freed all arrays.
            if (VertexArray == null)
            {
                VertexArrayLast = 0;
                try
                {
                    VertexArray = new VertexRec[16 * 1024];
                }
                catch (Exception Ex)
                {
                    FreeEverything();
                    Status += "Not enough memory for the Road arrays.\r\n" + Ex.Message;
                    return false;
                }
            }
            VertexArray[VertexArrayLast] = Rec;
            ++VertexArrayLast;
            // Check if we need to resize the array.
            if (VertexArrayLast + 1 >= VertexArray.Length)
            {
                try
                {
                    Array.Resize(ref VertexArray, VertexArray.Length + (16 * 1024));
                }
                catch (Exception Ex)
                {
                    FreeEverything();
                    Status += "Not enough memory to resize the Road arrays.\r\n" + Ex.Message;
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Same growth pattern as AddVertexRec, applied to the int slots that the road ranges point
        /// into.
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
                    Status += "Not enough memory for the Road arrays.\r\n" + Ex.Message;
                    return false;
                }
            }
            VertexIndexArray[VertexIndexArrayLast] = Index;
            ++VertexIndexArrayLast;
            // Check if we need to resize the array.
            if (VertexIndexArrayLast + 1 >= VertexIndexArray.Length)
            {
                try
                {
                    Array.Resize(ref VertexIndexArray, VertexIndexArray.Length + (16 * 1024));
                }
                catch (Exception Ex)
                {
                    FreeEverything();
                    Status += "Not enough memory to resize the Road arrays.\r\n" + Ex.Message;
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Starts at 1024 slots and grows by 1024. A record with a null Name is refused with false
        /// after the array exists, and ImportFromXYZTextFile treats that false as a failed import.
        /// </summary>
        internal bool AddRoadRec(RoadRec Rec)
        {
            if (RoadArray == null)
            {
                RoadArrayLast = 0;
                try
                {
                    RoadArray = new RoadRec[1024];
                }
                catch (Exception Ex)
                {
                    FreeEverything();
                    Status += "Not enough memory for the Road arrays.\r\n" + Ex.Message;
                    return false;
                }
            }
            if (Rec.Name == null)
                return false;
            RoadArray[RoadArrayLast] = Rec;
            ++RoadArrayLast;
            // Check if we need to resize the array.
            if (RoadArrayLast + 1 >= RoadArray.Length)
            {
                try
                {
                    Array.Resize(ref RoadArray, RoadArray.Length + 1024);
                }
                catch (Exception Ex)
                {
                    FreeEverything();
                    Status += "Not enough memory to resize the Road arrays.\r\n" + Ex.Message;
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Decides which lines count as roads in both import passes. Only FeatureName is examined,
        /// lower-cased and trimmed, against ten highway values. Anything else, including the
        /// placeholder "N", gives false.
        /// </summary>
        private bool FeatureNameIsGood(string FeatureName, string RoadName)
        {
            string Temp = FeatureName.ToLower().Trim();
            if (Temp == "trunk")
                return true;
            if (Temp == "trunk_link")
                return true;
            if (Temp == "primary")
                return true;
            if (Temp == "primary_link")
                return true;
            if (Temp == "secondary")
                return true;
            if (Temp == "secondary_link")
                return true;
            if (Temp == "tertiary")
                return true;
            if (Temp == "tertiary_link")
                return true;
            if (Temp == "road")
                return true;
            if (Temp == "street")
                return true;
            return false;
        }
        /// <summary>
        /// Imports from an OpenStreetMapConverter XYZ text file to the road records.
        /// </summary>
        /// <param name="InFile">The input text file name.</param>
        /// <returns>True if the vertexes were read.</returns>
        internal bool ImportVertexDictionaryFromXYZTextFile(string InFile)
        {
            // Builds the vertex store used by the second pass. Every dictionary is replaced and
            // every count reset first, so a call discards the previous import's data while the old
            // arrays keep their capacity and are overwritten from slot 0.
            if (!File.Exists(InFile))
            {
                Status += "The file was not found:\r\n" + InFile;
                return false;
            }
            // Let's make the vertex dictionary.
            VertexDictionary = new SortedDictionary<ulong, VertexRec>();
            VertexIndexDictionary = new SortedDictionary<ulong, int>();
            RoadNamesDictionary = new SortedDictionary<string, int>();
            FeatureDictionary = new SortedDictionary<string, int>();
            RoadArrayLast = 0;
            VertexArrayLast = 0;
            VertexIndexArrayLast = 0;
            int NumVertex = 0;
            int NumVertexAdded = 0;
            // Used by the comma separated decimal degrees and min. and sec.
            char[] MySeparator1 = new char[1] { ';' };
            char[] MySeparator2 = new char[1] { '=' };
            string id1 = "";
            string id2 = "";
            // VertexID is advanced just before each store, so the first accepted vertex gets key
            // 2. ImportFromXYZTextFile starts its own counter at the same value and advances it at
            // the same point.
            ulong VertexID = 1;
            try
            {
                string[] Pieces;
                using (var Text = new StreamReader(InFile))
                {
                    string Inp;
                    // Feature and road name carry over to all following coordinate lines until the
                    // next DESCRIPTION= line resets them to "N". While the feature is "N",
                    // FeatureNameIsGood rejects every coordinate line.
                    string feature = "N";
                    string roadname = "N";
                    while (Text.Peek() >= 0) // While not End Of File
                    {
                        Inp = Text.ReadLine();
                        Inp = Inp.Trim();
                        if (Inp == "")
                            continue; // Empty line so skip it.
                        // DESCRIPTION= is matched case-sensitively, while name= and type= are
                        // matched on the lower-cased line.
                        if (Inp.Contains("=") == true)
                        {
                            if (Inp.Contains("DESCRIPTION=") == true)
                            {
                                feature = "N"; // Reset the feature.
                                roadname = "N"; // Reset the road name.
                                continue;
                            }
                            // A name seen for the first time is recorded and the line ends there.
                            // A repeated name falls through to the type= and coordinate checks
                            // below.
                            if (Inp.ToLower().Contains("name=") == true)
                            {
                                // For "name=A=B" only "A" is kept, since Pieces[1] stops at the
                                // second '='. A missing or one-character value becomes "N".
                                Pieces = Inp.Split(MySeparator2); // Name =
                                if (Pieces.Length < 2)
                                    roadname = "N";
                                else
                                    roadname = Utility.GetCleanAsciiString(Pieces[1].Trim(), 100); // Road name next. May not exist which is fine.
                                if (roadname.Length < 2)
                                    roadname = "N";
                                if (RoadNamesDictionary.ContainsKey(roadname) == false)
                                {
                                    RoadNamesDictionary.Add(roadname, 0); // Count of how many times the road name was found.
                                    continue;
                                }
                            }
                            // Pieces[1] is the text between the first and second '='. Values
                            // shorter than two characters become "N", which FeatureNameIsGood
                            // always rejects.
                            if (Inp.ToLower().Contains("type=") == true)
                            {
                                Pieces = Inp.Split(MySeparator2);
                                if (Pieces.Length < 2)
                                    feature = "N";
                                else
                                    feature = Utility.GetCleanAsciiString(Pieces[1].Trim(), 100);
                                if (feature.Length < 2)
                                    feature = "N";
                                if (FeatureDictionary.ContainsKey(feature) == false)
                                    FeatureDictionary.Add(feature, 0); // Count of how many times the feature was found.
                                continue;
                            }
                        }
                        // Only lines holding a ';' under an accepted feature become vertexes.
                        // These filters, and the two range checks below, have to accept exactly
                        // the same lines as ImportFromXYZTextFile, because that pass finds each
                        // vertex by counting accepted lines.
                        if (Inp.Contains(";") == false || FeatureNameIsGood(feature, roadname) == false)
                            continue;
                        Pieces = Inp.Split(MySeparator1);
                        if (Pieces.Length < 2)
                            continue; // Empty. Not a record.
                        id1 = Pieces[0];
                        id2 = Pieces[1];
                        // A value above 999 from either Utility parser makes the line be skipped
                        // before VertexID moves, so that line uses no key in either pass.
                        var LongDegree = Utility.GetLongFromDegreeMinSec(id1);
                        if (LongDegree > 999)
                            continue;
                        var LatDegree = Utility.GetLatFromDegreeMinSec(id2);
                        if (LatDegree > 999)
                            continue;
                        // Lat and Lon keep the degrees for the road bounds. X, Y and Z place the
                        // point on a unit sphere with Y toward the north pole and Z toward
                        // latitude 0, longitude 0; for example, lon 90, lat 0 gives X = 1, Y = 0,
                        // Z = 0.
                        var Vertex = new VertexRec();
                        Vertex.Lat = (float)LatDegree;
                        Vertex.Lon = (float)LongDegree;
                        // The conversion to radians happens only after the degree values are
                        // stored in Lat and Lon.
                        LongDegree *= Math.PI / 180.0;
                        LatDegree *= Math.PI / 180.0;
                        Vertex.X = (float)(Math.Sin(LongDegree) * Math.Cos(LatDegree));
                        Vertex.Y = (float)Math.Sin(LatDegree);
                        Vertex.Z = (float)(Math.Cos(LongDegree) * Math.Cos(LatDegree));
                        ++VertexID;
                        ++NumVertex;
                        if (VertexDictionary.ContainsKey(VertexID) == false)
                        {
                            ++NumVertexAdded;
                            VertexDictionary.Add(VertexID, Vertex);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Status += "Could not read the file: \r\n" + InFile + "\r\n" + err.Message;
                return false;
            }
            // Now copy the vertexes to an array.
            foreach (var kvp in VertexDictionary)
            {
                AddVertexRec(kvp.Value);
                VertexIndexDictionary.Add(kvp.Key, VertexArrayLast - 1); // Note which array element the vertex is into.
            }
            return true;
        }
        /// <summary>
        /// Imports the road records from an XYZ text file.
        /// </summary>
        /// <param name="InFile">The input text file name.</param>
        /// <returns>True if the roads were read.</returns>
        internal bool ImportFromXYZTextFile(string InFile)
        {
            // Second pass over the same file, grouping accepted coordinate lines into roads.
            // VertexID starts at 1 and is advanced exactly where the first pass advanced its own,
            // so VertexIndexDictionary[VertexID] names the vertex that the first pass built from
            // this same line.
            ulong VertexID = 1;
            if (!File.Exists(InFile))
            {
                Status += "The file was not found:\r\n" + InFile;
                return false;
            }
            if (ImportVertexDictionaryFromXYZTextFile(InFile) == false)
                return false;
            // Only the counts are reset. RoadArray and VertexIndexArray keep their capacity and
            // are overwritten from slot 0.
            RoadArrayLast = 0;
            VertexIndexArrayLast = 0;
            // Used by the comma separated decimal degrees and min. and sec.
            char[] MySeparator1 = new char[1] { ';' };
            char[] MySeparator2 = new char[1] { '=' };
            try
            {
                string[] Pieces;
                using (var text = new StreamReader(InFile))
                {
                    // BeginVertex -1 marks the placeholder record that exists before the first
                    // DESCRIPTION= line; it is never saved.
                    var NewRoad = new RoadRec();
                    NewRoad.BeginVertex = -1;
                    NewRoad.Name = "None";
                    NewRoad.Feature = "N";
                    string Inp;
                    // Load the road.
                    while (text.Peek() >= 0) // While not End Of File
                    {
                        Inp = text.ReadLine();
                        Inp = Inp.Trim();
                        if (Inp == "")
                            continue; // Empty line so skip it.
                        if (Inp.Contains("=") == true)
                        {
                            // A DESCRIPTION= line closes the current road and opens the next. The
                            // old road is saved only if it received at least one vertex index:
                            // BeginVertex 10 with three accepted lines leaves VertexIndexArrayLast
                            // at 13, so EndVertex becomes 12 and the range is inclusive.
                            if (Inp.Contains("DESCRIPTION=") == true)
                            {
                                // This is a new road, so we're done with the old one, save it, and start a new road.
                                if (NewRoad.BeginVertex >= 0 && NewRoad.BeginVertex != VertexIndexArrayLast)
                                {
                                    // The name is cleaned only at save time, so the raw text taken
                                    // from the name= line is what GetCleanAsciiString sees.
                                    NewRoad.Name = Utility.GetCleanAsciiString(NewRoad.Name, 100);
                                    NewRoad.EndVertex = VertexIndexArrayLast - 1;
                                    if (AddRoadRec(NewRoad) == false)
                                        return false;
                                }
                                // The new road starts at the next free VertexIndexArray slot with
                                // feature "N", so its points are rejected until a type= line names
                                // an accepted highway class.
                                NewRoad = new RoadRec();
                                NewRoad.Feature = "N";
                                NewRoad.Name = "";
                                NewRoad.BeginVertex = VertexIndexArrayLast; // This is the new begin vertex.
                            }
                            // Here the feature is only trimmed, while the first pass also passes
                            // it through GetCleanAsciiString. Both passes have to reach the same
                            // FeatureNameIsGood result for every line.
                            if (Inp.ToLower().Contains("type=") == true)
                            {
                                Pieces = Inp.Split(MySeparator2);
                                if (Pieces.Length < 2)
                                    NewRoad.Feature = "N";
                                else
                                    NewRoad.Feature = Pieces[1].Trim();
                                if (NewRoad.Feature.Length < 2)
                                    NewRoad.Feature = "N";
                                continue;
                            }
                            // The name= line is not ended here, so it still reaches the coordinate
                            // checks below, as it does in the first pass.
                            if (Inp.ToLower().Contains("name=") == true)
                            {
                                Pieces = Inp.Split(MySeparator2);
                                if (Pieces.Length >= 2)
                                    NewRoad.Name = Pieces[1].Trim();
                            }
                        }
                        // These checks repeat the first pass in the same order, so that VertexID
                        // advances on the same lines.
                        if (Inp.Contains(";") == false)
                            continue;
                        if (FeatureNameIsGood(NewRoad.Feature, NewRoad.Name) == false)
                            continue; // The feature is not a road. This decides what is a road.
                        Pieces = Inp.Split(MySeparator1);
                        if (Pieces.Length < 2)
                            continue; // Empty. Not a record.
                        var id1 = Pieces[0];
                        var id2 = Pieces[1];
                        var LongDegree = Utility.GetLongFromDegreeMinSec(id1);
                        if (LongDegree > 999)
                            continue;
                        var LatDegree = Utility.GetLatFromDegreeMinSec(id2);
                        if (LatDegree > 999)
                            continue;
                        ++VertexID;
                        // If this line was not counted by the first pass, the indexer throws
                        // KeyNotFoundException, and the catch below turns that into a false result
                        // with a Status message.
                        int Index = VertexIndexDictionary[VertexID];
                        AddVertexIndex(Index);
                    }
                    // The last road has no DESCRIPTION= line after it, so save it here.
                    if (NewRoad.BeginVertex >= 0 && NewRoad.BeginVertex != VertexIndexArrayLast)
                    {
                        NewRoad.Name = Utility.GetCleanAsciiString(NewRoad.Name, 100);
                        NewRoad.EndVertex = VertexIndexArrayLast - 1;
                        if (AddRoadRec(NewRoad) == false)
                            return false;
                    }
                }
            }
            catch (Exception Ex)
            {
                Status += "Could not read the file: \r\n" + InFile + "\r\n" + Ex.Message;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Save the final result in a regular text file.
        /// </summary>
        /// <param name="ToSave">The string to save.</param>
        /// <returns>True if saved.</returns>
        private bool SaveToTextFile(string ToSave)
        {
            // Writes the text, plus a trailing line break, to Iran.txt in MapDataDirectory,
            // replacing any existing file. ReadFromFile reads this same path.
            try
            {
                using (var outFile = new StreamWriter(MapDataDirectory + "\\Iran.txt"))
                    outFile.WriteLine(ToSave);
            }
            catch (Exception Ex)
            {
                Status += "Error: Could not write the Highway data to the file.\r\n" + Ex.Message;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Save the final result in a Deflate zip compressed file.
        /// </summary>
        /// <param name="ToSave">The string to save.</param>
        /// <param name="OutFileName">The file to save it to.</param>
        /// <returns>True if saved.</returns>
        internal static bool SaveToCompressedFile(string ToSave, string OutFileName)
        {
            try
            {
                byte[] Buffer = UTF8Strings.StringToBytes(ToSave); // It would not compress the bytes from a .ToArray() stream.
                // FileMode.Create replaces an existing file. The DeflateStream is opened with
                // leaveOpen true, and both streams are closed explicitly inside the using blocks,
                // which flushes the compressed tail into the file. Any exception returns false
                // without a message, since a static method has no Status to write to.
                using (var outFileStream = new FileStream(OutFileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    using (var DS = new DeflateStream(outFileStream, CompressionMode.Compress, true))
                    {
                        DS.Write(Buffer, 0, Buffer.Length);
                        DS.Close();
                        outFileStream.Close();
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Open a Deflate compressed zip file and set up the road records from it.
        /// </summary>
        /// <returns>True if the roads were read.</returns>
        internal bool ReadFileFromCompressed()
        {
            // Decompresses Iran.rnd in 256 KB chunks into a MemoryStream until Read returns 0,
            // then turns the whole buffer into text with UTF8Strings and parses it one record at a
            // time.
            const int BUFFER_SIZE = 256 * 1024;
            string InFile = MapDataDirectory + "\\Iran.rnd";
            try
            {
                using (var stream = new MemoryStream()) // We must use a memory string, else the decompressed string is not right.
                {
                    // FileShare.None keeps other handles from opening the file while it is being
                    // read. An open failure lands in the catch below.
                    using (var sourceStream = new FileStream(InFile, FileMode.Open, FileAccess.Read, FileShare.None)) // Read from this file.
                    {
                        using (var decompressingStream = new DeflateStream(sourceStream, CompressionMode.Decompress, true))
                        {
                            byte[] storeBuffer = new byte[BUFFER_SIZE];
                            int NumRead;
                            while (true)
                            {
                                NumRead = storeBuffer.Length; // Start off with the maximum size.
                                // Read may return fewer bytes than requested, so only NumRead
                                // bytes are copied; a result of 0 means the compressed data is
                                // used up.
                                NumRead = decompressingStream.Read(storeBuffer, 0, NumRead); // Read the number of bytes we want.
                                if (NumRead == 0)
                                    break; // No bytes read, exit.
                                stream.Write(storeBuffer, 0, NumRead); // Write into the MemoryStream.
                            }
                            decompressingStream.Close();
                            sourceStream.Close();
                        }
                    }
                    // The writes left the MemoryStream positioned at its end, so Seek returns to
                    // the start before the bytes are copied out.
                    byte[] byteArray = new byte[stream.Length];
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Read(byteArray, 0, (int)stream.Length);
                    stream.Close();
                    string AllText = UTF8Strings.BytesToString(byteArray, byteArray.Length);
                    // Next we set up the road array one road at a time.
                    RoadHiResArrayLast = 0;
                    // Records end in "\r\n", so splitting on '\r' leaves a leading '\n' on every
                    // piece after the first, which Trim removes. The blank pieces at the end hold
                    // no ';' and are skipped.
                    char[] MySeparator1 = new char[1] { '\r' };
                    string[] Pieces = AllText.Split(MySeparator1);
                    if (Pieces.Length < 1)
                        return false;
                    for (int PieceIndex = 0; PieceIndex < Pieces.Length; ++PieceIndex)
                    {
                        if (Pieces[PieceIndex] == null)
                            continue;
                        if (Pieces[PieceIndex].Contains(";") == false)
                            continue;
                        RoadHiResRec LongLatValues = StringToHiResRoadRec(Pieces[PieceIndex].Trim());
                        // StringToHiResRoadRec marks any parse failure with MinLat 100, which is
                        // above any real latitude, so a bad record is dropped without ending the
                        // read.
                        if (LongLatValues.MinLat > 90)
                            continue;
                        if (AddRoadHiResRec(LongLatValues) == false)
                        {
                            Status += "AddRoadHiResRec() returned false.";
                            return false;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                string Result = "Error reading file from compressed file." + "\r\n" + InFile + "\r\n" + Ex.Message;
                Status += Result;
                return false;
            }
            return true;
        }
        /// <summary>
        /// This draws the roads as black lines.
        /// </summary>
        /// <param name="View">The view used to project the vertexes to the screen.</param>
        /// <param name="DrawGraphics">The Graphics to draw to.</param>
        /// <param name="Height">The height of the window.</param>
        /// <param name="Width">The width of the window.</param>
        /// <param name="Pixels">Holds the screen points of a road.</param>
        /// <param name="MinLatitude">The minimum latitude in degrees.</param>
        /// <param name="MaxLatitude">The maximum latitude in degrees.</param>
        /// <param name="MinLongitude">The minimum longitude in degrees.</param>
        /// <param name="MaxLongitude">The maximum longitude in degrees.</param>
        internal void Draw(GeoView View, Graphics DrawGraphics, int Height, int Width, PixelArrays Pixels, double MinLatitude, double MaxLatitude, double MinLongitude, double MaxLongitude)
        {
            // Draws each RoadHiResRec as a black polyline after several rejection tests: road
            // class against View.Scale, longitude distance from the view's spin, the caller's
            // latitude and longitude window, and finally the projected screen box.
            if (RoadHiResArray == null)
                return;
            if (RoadHiResArrayLast == 0)
                return;
            Vector3 Pix = new Vector3();
            Vector3 P = new Vector3();
            // Half the window size gives the screen centre; for a Width of 801, Width2 is 400.
            int Height2 = Height >> 1; // Divide by 2 to get the vertical pixel offset.
            int Width2 = Width >> 1; // Divide by 2 to get the horizontal pixel offset.
            var LinePen = new Pen(Brushes.Black);
            LinePen.Width = (float)1;
            LinePen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            try
            {
                // Loop through all the roads records. Ignore discontinuous series of lines for now.
                int LineCounter, x, y;
                // Roads are drawn in array order, so a later road paints over an earlier one where
                // they cross.
                for (LineCounter = 0; LineCounter < RoadHiResArrayLast; LineCounter++)
                {
                    var Rec = RoadHiResArray[LineCounter];
                    // HighwayType 1 is always drawn, type 2 only at View.Scale 500 or more, and
                    // type 3 only at 1000 or more. At Scale 600, types 1 and 2 are drawn and type
                    // 3 is skipped.
                    if (Rec.HighwayType > 1)
                        if (View.Scale < 500)
                            continue;
                    if (Rec.HighwayType > 2)
                        if (View.Scale < 1000)
                            continue;
                    // A road is skipped when both of its longitude limits lie more than 70 degrees
                    // from -View.SpinLong. For example, SpinLong -50 gives 50, and a road spanning
                    // 125 to 130 lies 75 and 80 degrees away, so it is skipped.
                    if (Math.Abs((-View.SpinLong) - Rec.MinLong) > 70)
                        if (Math.Abs((-View.SpinLong) - Rec.MaxLong) > 70)
                            continue;
                    // These four tests reject roads whose bounding box does not overlap the
                    // caller's latitude and longitude window.
                    if (Rec.MinLat > MaxLatitude)
                        continue;
                    if (Rec.MaxLat < MinLatitude)
                        continue;
                    if (Rec.MinLong > MaxLongitude)
                        continue;
                    if (Rec.MaxLong < MinLongitude)
                        continue;
                    // The longitude and latitude range in the 3D window are set to the max and min window values.
                    Pixels.SetToStart();
                    // Screen bounds of this road's projected points, used after the loop to decide
                    // whether any part can be visible.
                    int Min2dX = 10000;
                    int Max2dX = -1;
                    int Min2dY = 10000;
                    int Max2dY = -1;
                    if (Rec.XArray == null)
                        continue; // ?? Could happen if bad data error.
                    // YArray and ZArray are read at the same indexes as XArray. MakeRecordStrings
                    // writes the three delta lists with the same number of entries, so the parsed
                    // arrays match in length.
                    for (var VertexIndex = 0; VertexIndex < Rec.XArray.Length; ++VertexIndex) // Loop through all the vertexes.
                    {
                        P.X = Rec.XArray[VertexIndex];
                        P.Y = Rec.YArray[VertexIndex];
                        P.Z = Rec.ZArray[VertexIndex];
                        // Screen x grows as Pix.X shrinks, and screen y as Pix.Y shrinks, both
                        // measured from the window centre.
                        View.ProjectTo2D(P, ref Pix);
                        x = (int)Math.Round(Width2 - Pix.X); // Screen x pixel.
                        y = (int)Math.Round(Height2 - Pix.Y); // Screen y pixel.
                        if (x < Min2dX)
                            Min2dX = x;
                        if (x > Max2dX)
                            Max2dX = x;
                        if (y < Min2dY)
                            Min2dY = y;
                        if (y > Max2dY)
                            Max2dY = y;
                        // When AddPixels returns false, the whole Draw call ends, and the
                        // remaining roads are not drawn by this call.
                        if (Pixels.AddPixels(x, y) == false) // Add this point to the list of selected points.
                            return;
                    }
                    // Skip roads that are entirely off the screen.
                    if (Max2dX < 0)
                        continue;
                    if (Max2dY < 0)
                        continue;
                    if (Min2dX > Width)
                        continue;
                    if (Min2dY > Height)
                        continue;
                    int NumPixel = Pixels.NumberOfPixels();
                    // With no points there is nothing to draw. A single point is handled
                    // separately below because DrawLines needs at least two.
                    if (NumPixel < 1)
                        continue;
                    // Draw this series of points.
                    var PointArray = new Point[NumPixel];
                    // Copies the collected pixels into a Point array, which is the form DrawLines
                    // takes.
                    for (int LineCounter2 = 0; LineCounter2 < NumPixel; ++LineCounter2)
                    {
                        PointArray[LineCounter2].X = Pixels.GetXPixel(LineCounter2);
                        PointArray[LineCounter2].Y = Pixels.GetYPixel(LineCounter2);
                    }
                    if (NumPixel == 1)
                        DrawGraphics.DrawLine(LinePen, PointArray[0], PointArray[0]); // There is no DrawPixel() function. One pixel settings (DrawPoints() does not draw).
                    else
                        DrawGraphics.DrawLines(LinePen, PointArray);
                }
            }
            finally
            {
                // The pen is disposed even when a drawing call throws; the exception itself is not
                // caught here.
                LinePen.Dispose();
            }
        }
        /// <summary>
        /// Scans the road's inclusive index range for its smallest longitude. It returns 1000 when
        /// the arrays are missing, and also when BeginVertex exceeds EndVertex, since the loop then
        /// never runs.
        /// </summary>
        internal float GetMinLongitude(RoadRec Rec)
        {
            if (VertexArray == null)
                return 1000;
            if (VertexIndexArray == null)
                return 1000;
            float Min = 1000;
            for (int Index = Rec.BeginVertex; Index <= Rec.EndVertex; ++Index)
            {
                if (Min > VertexArray[VertexIndexArray[Index]].Lon)
                    Min = VertexArray[VertexIndexArray[Index]].Lon;
            }
            return Min;
        }
        /// <summary>
        /// Mirror of GetMinLongitude for the largest longitude, with -1000 as the empty result.
        /// </summary>
        internal float GetMaxLongitude(RoadRec Rec)
        {
            if (VertexArray == null)
                return -1000;
            float Max = -1000;
            for (int Index = Rec.BeginVertex; Index <= Rec.EndVertex; ++Index)
            {
                if (Max < VertexArray[VertexIndexArray[Index]].Lon)
                    Max = VertexArray[VertexIndexArray[Index]].Lon;
            }
            return Max;
        }
        /// <summary>
        /// Same scan as GetMinLongitude, over latitude.
        /// </summary>
        internal float GetMinLatitude(RoadRec Rec)
        {
            if (VertexArray == null)
                return 1000;
            if (VertexIndexArray == null)
                return 1000;
            float Min = 1000;
            for (int Index = Rec.BeginVertex; Index <= Rec.EndVertex; ++Index)
            {
                if (Min > VertexArray[VertexIndexArray[Index]].Lat)
                    Min = VertexArray[VertexIndexArray[Index]].Lat;
            }
            return Min;
        }
        /// <summary>
        /// Largest latitude in the road's range, with -1000 as the empty result.
        /// </summary>
        internal float GetMaxLatitude(RoadRec Rec)
        {
            if (VertexArray == null)
                return -1000;
            float Max = -1000;
            for (int Index = Rec.BeginVertex; Index <= Rec.EndVertex; ++Index)
            {
                if (Max < VertexArray[VertexIndexArray[Index]].Lat)
                    Max = VertexArray[VertexIndexArray[Index]].Lat;
            }
            return Max;
        }
        /// <summary>
        /// Stores each road's longitude limits back into RoadArray. MakeRecordStrings writes these
        /// fields as they stand, so this method and SetUpMinMaxLatitude have to run between the
        /// import and MakeRecordStrings.
        /// </summary>
        internal void SetUpMinMaxLongitude()
        {
            for (int LineCounter = 0; LineCounter < RoadArrayLast; ++LineCounter)
            {
                RoadArray[LineCounter].MinLong = GetMinLongitude(RoadArray[LineCounter]);
                RoadArray[LineCounter].MaxLong = GetMaxLongitude(RoadArray[LineCounter]);
            }
        }
        /// <summary>
        /// Latitude counterpart of SetUpMinMaxLongitude. Once the written file is read back, Draw's
        /// window test uses the stored MinLat and MaxLat.
        /// </summary>
        internal void SetUpMinMaxLatitude()
        {
            for (int LineCounter = 0; LineCounter < RoadArrayLast; ++LineCounter)
            {
                RoadArray[LineCounter].MinLat = GetMinLatitude(RoadArray[LineCounter]);
                RoadArray[LineCounter].MaxLat = GetMaxLatitude(RoadArray[LineCounter]);
            }
        }
        /// <summary>
        /// Checks that all three arrays exist and that every road's range, and the indexes stored
        /// inside it, are in bounds. On a failed check it sets RoadArrayLast to 0, so
        /// MakeRecordStrings and MakeHuffmanCodes then have no roads to process. An exception
        /// returns false but leaves RoadArrayLast unchanged.
        /// </summary>
        internal bool DataLoadedIsValid()
        {
            HowManyVertexes = 0;
            MaxVertexes = 0;
            AvgVertexes = 0;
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
                for (int LineCounter = 0; LineCounter < RoadArrayLast; ++LineCounter)
                {
                    var Rec = RoadArray[LineCounter];
                    if (HasValidVertexes(Rec) == false)
                    {
                        RoadArrayLast = 0;
                        return false;
                    }
                }
                // Until this point AvgVertexes holds a running sum; here it becomes that sum
                // divided by the number of positions visited.
                if (HowManyVertexes > 0)
                    AvgVertexes = AvgVertexes / HowManyVertexes;
                else
                    AvgVertexes = 0;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Every position in BeginVertex..EndVertex must lie inside the filled part of
        /// VertexIndexArray, and every value stored there inside the filled part of VertexArray. A
        /// range with BeginVertex above EndVertex skips the loop and passes. The statistics grow
        /// once per visited position by the range length Diff: for Begin 10 and End 12, Diff is 2,
        /// the loop runs three times, and 6 is added to AvgVertexes and 3 to HowManyVertexes.
        /// </summary>
        internal bool HasValidVertexes(RoadRec Rec)
        {
            for (int Index = Rec.BeginVertex; Index <= Rec.EndVertex; ++Index)
            {
                if (Index < 0)
                    return false;
                if (Index >= VertexIndexArrayLast)
                    return false;
                int Diff = Rec.EndVertex - Rec.BeginVertex;
                if (Diff < 0)
                {
                    Status += "Diff < 0.";
                    return false;
                }
                if (Diff > MaxVertexes)
                    MaxVertexes = Diff;
                AvgVertexes += Diff;
                HowManyVertexes++;
                if (VertexIndexArray[Index] >= VertexArrayLast)
                    return false;
                if (VertexIndexArray[Index] < 0)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Serialises every road as one text line and saves the result twice, as Iran.txt and as
        /// the compressed Iran.rnd. Each line reads "
        /// ;class;MinLong;MaxLong;MinLat;MaxLat;X0;Y0;Z0;", then the x deltas, a tab, the y deltas,
        /// a tab and the z deltas, each delta followed by ':', and it ends in ";\r\n".
        /// </summary>
        internal bool MakeRecordStrings()
        {
            try
            {
                // MakeHuffmanCodes repeats the delta computation below. When RoadArrayLast is 0 it
                // returns at once, and this method then returns false.
                MakeHuffmanCodes();
                if (RoadArrayLast == 0)
                    return false;
                var TotalOutput = new StringBuilder();
                var RoadOutput = new StringBuilder();
                int LineCounter;
                RoadRec Rec;
                for (LineCounter = 0; LineCounter < RoadArrayLast; ++LineCounter)
                {
                    RoadOutput.Length = 0;
                    Rec = RoadArray[LineCounter];
                    // Class 1 covers trunk and primary roads with their links, class 2 covers
                    // secondary roads with their links, and every other accepted feature, such as
                    // tertiary, road or street, is class 3. Draw uses these classes to hide minor
                    // roads at small View.Scale values.
                    string HighWayType = "3";
                    if (Rec.Feature.ToLower() == "trunk")
                        HighWayType = "1";
                    if (Rec.Feature.ToLower() == "trunk_link")
                        HighWayType = "1";
                    if (Rec.Feature.ToLower() == "primary")
                        HighWayType = "1";
                    if (Rec.Feature.ToLower() == "primary_link")
                        HighWayType = "1";
                    if (Rec.Feature.ToLower() == "secondary")
                        HighWayType = "2";
                    if (Rec.Feature.ToLower() == "secondary_link")
                        HighWayType = "2";
                    // The leading " ;" puts the class in Pieces[1] when StringToHiResRoadRec
                    // splits on ';'. N6 writes the bounds with six decimals.
                    string Temp = " ;" + HighWayType + ";" + Rec.MinLong.ToString("N6") + ";" + Rec.MaxLong.ToString("N6") + ";" + Rec.MinLat.ToString("N6") + ";" + Rec.MaxLat.ToString("N6") + ";";
                    RoadOutput.Append(Temp);
                    // The first vertex is written as absolute fixed-point ints, and every later
                    // point as deltas from the last point written.
                    var vertex = VertexArray[VertexIndexArray[Rec.BeginVertex]];
                    double x = vertex.X;
                    double y = vertex.Y;
                    double z = vertex.Z;
                    int XRound = (int)Math.Round(x * Scale);
                    int YRound = (int)Math.Round(y * Scale);
                    int ZRound = (int)Math.Round(z * Scale);
                    Temp = XRound.ToString() + ";" + YRound.ToString() + ";" + ZRound.ToString() + ";";
                    RoadOutput.Append(Temp);
                    double LastXValue = x;
                    double LastYValue = y;
                    double LastZValue = z;
                    double xx, yy, zz;
                    int zXRound, zYRound, zZRound;
                    int NumPoints = 0;
                    int VertexID;
                    // Output Bag
                    for (VertexID = Rec.BeginVertex + 1; VertexID <= Rec.EndVertex; ++VertexID)
                    {
                        vertex = VertexArray[VertexIndexArray[VertexID]];
                        xx = vertex.X - LastXValue; // Get the small offset.
                        zXRound = (int)Math.Round(xx * Scale);
                        yy = vertex.Y - LastYValue; // Get the small offset.
                        zYRound = (int)Math.Round(yy * Scale);
                        zz = vertex.Z - LastZValue; // Get the small offset.
                        zZRound = (int)Math.Round(zz * Scale);
                        if (zXRound != 0 || zYRound != 0 || zZRound != 0) // Save the x values, but reset the last ones to the initial starting point.
                        {
                            RoadOutput.Append(zXRound.ToString() + ":");
                            NumPoints++;
                            LastXValue = vertex.X;
                            LastYValue = vertex.Y;
                            LastZValue = vertex.Z;
                        }
                    }
                    // Each axis gets its own pass over the road, with the same keep test and the
                    // reference reset to the first vertex. This way the x, y and z lists always
                    // hold the same number of entries and line up by position.
                    RoadOutput.Append("\t");
                    LastXValue = x;
                    LastYValue = y;
                    LastZValue = z;
                    for (VertexID = Rec.BeginVertex + 1; VertexID <= Rec.EndVertex; ++VertexID)
                    {
                        vertex = VertexArray[VertexIndexArray[VertexID]];
                        xx = vertex.X - LastXValue; // Get the small offset.
                        zXRound = (int)Math.Round(xx * Scale);
                        yy = vertex.Y - LastYValue; // Get the small offset.
                        zYRound = (int)Math.Round(yy * Scale);
                        zz = vertex.Z - LastZValue; // Get the small offset.
                        zZRound = (int)Math.Round(zz * Scale);
                        if (zXRound != 0 || zYRound != 0 || zZRound != 0) // Save the y values, but reset the last ones to the initial starting point.
                        {
                            RoadOutput.Append(zYRound.ToString() + ":");
                            LastXValue = vertex.X;
                            LastYValue = vertex.Y;
                            LastZValue = vertex.Z;
                        }
                    }
                    RoadOutput.Append("\t");
                    LastXValue = x;
                    LastYValue = y;
                    LastZValue = z;
                    for (VertexID = Rec.BeginVertex + 1; VertexID <= Rec.EndVertex; ++VertexID)
                    {
                        vertex = VertexArray[VertexIndexArray[VertexID]];
                        xx = vertex.X - LastXValue; // Get the small offset.
                        zXRound = (int)Math.Round(xx * Scale);
                        yy = vertex.Y - LastYValue; // Get the small offset.
                        zYRound = (int)Math.Round(yy * Scale);
                        zz = vertex.Z - LastZValue; // Get the small offset.
                        zZRound = (int)Math.Round(zz * Scale);
                        if (zXRound != 0 || zYRound != 0 || zZRound != 0) // Save the z values, but reset the last ones to the initial starting point.
                        {
                            RoadOutput.Append(zZRound.ToString() + ":");
                            LastXValue = vertex.X;
                            LastYValue = vertex.Y;
                            LastZValue = vertex.Z;
                        }
                    }
                    string xNumPoints = RoadOutput.ToString();
                    // Output Bag
                    TotalOutput.Append(xNumPoints + ";\r\n");
                }
                TotalOutput.Append("\r\n");
                var str = new StringBuilder();
                str.Append(TotalOutput.ToString());
                string StringToSave = str.ToString();
                if (StringToSave != null)
                {
                    // Writes the same text to both files; afterwards Status receives the length of
                    // that text.
                    SaveToTextFile(StringToSave);
                    string FileName = MapDataDirectory + "\\Iran.rnd";
                    SaveToCompressedFile(StringToSave, FileName);
                }
                Status += "Result length: " + StringToSave.Length.ToString("N0");
                return true;
            }
            catch (Exception Ex)
            {
                // Any exception frees all arrays, so the import has to run again before another
                // attempt.
                FreeEverything();
                Status += "Error in MakeRecordStrings.\r\n" + Ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Loads roads from the uncompressed Iran.txt with the same record parser as
        /// ReadFileFromCompressed. Lines without ';' and records that fail to parse are skipped.
        /// </summary>
        internal bool ReadFromFile()
        {
            // Open the highway data file.
            string InFile = MapDataDirectory + "\\Iran.txt";
            if (File.Exists(InFile) == false)
            {
                Status += "The roads.txt file was not found.";
                return false;
            }
            // The count is reset while the old array is kept, so its existing capacity is reused.
            RoadHiResArrayLast = 0;
            try
            {
                // The StreamReader() works much quicker than the .ReadLines.
                using (var text = new StreamReader(InFile))
                {
                    while (text.Peek() >= 0) // While not End Of File
                    {
                        var Inp = text.ReadLine();
                        if (Inp == null)
                            continue;
                        if (Inp.Contains(";") == false)
                            continue;
                        var Rec = StringToHiResRoadRec(Inp);
                        if (Rec.MinLat > 90)
                            continue;
                        if (AddRoadHiResRec(Rec) == false)
                        {
                            Status += "AddRoadHiResRec() returned false.";
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception Ex)
            {
                Status += "Could not read the file: \r\n" + InFile + "\r\n" + Ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Parses one line written by MakeRecordStrings. Fields 1 to 5 give the class and bounds,
        /// fields 6 to 8 the starting X, Y and Z ints, and field 9 the three tab-separated delta
        /// lists. Any failure, whether thrown or detected, returns the record with MinLat 100 for
        /// the caller to drop. double.Parse here and ToString("N6") in MakeRecordStrings both use
        /// the current culture.
        /// </summary>
        private RoadHiResRec StringToHiResRoadRec(string Line)
        {
            var Rec = new RoadHiResRec();
            char[] MySeparator = new char[1] { ';' };
            char[] MySeparator2 = new char[1] { '\t' };
            try
            {
                string[] Pieces = Line.Split(MySeparator);
                if (Pieces.Length < 10)
                {
                    Rec.MinLat = 100; // Error.
                    return Rec;
                }
                Rec.HighwayType = int.Parse(Pieces[1]);
                Rec.MinLong = (float)double.Parse(Pieces[2]);
                Rec.MaxLong = (float)double.Parse(Pieces[3]);
                Rec.MinLat = (float)double.Parse(Pieces[4]);
                Rec.MaxLat = (float)double.Parse(Pieces[5]);
                // ConvertOffsetArray is created on first use and then shared by all later parses.
                if (ConvertOffsetArray == null)
                    ConvertOffsetArray = new int[1024];
                string Values = Pieces[9];
                string[] Pieces2 = Values.Split(MySeparator2);
                if (Pieces2.Length < 3)
                {
                    Rec.MinLat = 100; // Error.
                    return Rec;
                }
                // The x values.
                int FirstOffset = int.Parse(Pieces[6]);
                if (PutOffsetStringInFloatArray(FirstOffset, Pieces2[0], ref Rec.XArray) == false)
                {
                    Rec.MinLat = 100; // Error.
                    return Rec;
                }
                // The y values.
                FirstOffset = int.Parse(Pieces[7]);
                if (PutOffsetStringInFloatArray(FirstOffset, Pieces2[1], ref Rec.YArray) == false)
                {
                    Rec.MinLat = 100; // Error.
                    return Rec;
                }
                // The z values.
                FirstOffset = int.Parse(Pieces[8]);
                if (PutOffsetStringInFloatArray(FirstOffset, Pieces2[2], ref Rec.ZArray) == false)
                {
                    Rec.MinLat = 100; // Error.
                    return Rec;
                }
                return Rec;
            }
            catch (Exception)
            {
                Rec.MinLat = 100; // Error.
                return Rec;
            }
        }
        /// <summary>
        /// Rebuilds absolute coordinates from a start value and a ':'-separated delta list, then
        /// scales them back to unit-sphere floats. Example: FirstVal 1,000,000,000 with "200:-50:"
        /// fills the buffer with 1,000,000,000, 200 and -50. The running sum turns that into
        /// 1,000,000,000, 1,000,000,200 and 1,000,000,150, and scaling gives 0.5, 0.5000001 and
        /// 0.500000075 as floats. Result holds one element more than the number of deltas read.
        /// </summary>
        private bool PutOffsetStringInFloatArray(int FirstVal, string Line, ref float[] Result)
        {
            char[] MySeparator = new char[1] { ':' };
            try
            {
                string[] Pieces = Line.Split(MySeparator);
                if (Pieces.Length < 1)
                    return false;
                // Grows the shared buffer by 1024 slots when the piece count plus the start value
                // would reach its end.
                if (Pieces.Length + 1 >= ConvertOffsetArray.Length)
                {
                    ConvertOffsetArray = new int[ConvertOffsetArray.Length + 1024];
                }
                ConvertOffsetArray[0] = FirstVal;
                int Index = 1; // The first index must contain the first value, so we don't use 0.
                for (int ix = 0; ix < Pieces.Length; ++ix)
                {
                    string Value = Pieces[ix].Trim();
                    // The trailing ':' leaves an empty last piece, which ends the loop; a trimmed
                    // piece equal to ";" also ends it.
                    if (Value.Length < 1)
                        break;
                    if (Value == ";")
                        break; // End of the line value.
                    ConvertOffsetArray[Index] = int.Parse(Value);
                    Index++;
                }
                // Add ints.
                for (int ix = 0; ix < Index - 1; ++ix)
                {
                    ConvertOffsetArray[ix + 1] = ConvertOffsetArray[ix] + ConvertOffsetArray[ix + 1];
                }
                Result = new float[Index];
                for (int ix = 0; ix < Index; ++ix)
                {
                    Result[ix] = (float)(ConvertOffsetArray[ix] * OneOverScale);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Same growth pattern as AddVertexRec, applied to the parsed drawing records.
        /// </summary>
        internal bool AddRoadHiResRec(RoadHiResRec Rec)
        {
            if (RoadHiResArray == null)
            {
                RoadHiResArrayLast = 0;
                try
                {
                    RoadHiResArray = new RoadHiResRec[16 * 1024];
                }
                catch (Exception Ex)
                {
                    FreeEverything();
                    Status += "Not enough memory for the Road HiRes arrays.\r\n" + Ex.Message;
                    return false;
                }
            }
            RoadHiResArray[RoadHiResArrayLast] = Rec;
            ++RoadHiResArrayLast;
            // Check if we need to resize the array.
            if (RoadHiResArrayLast + 1 >= RoadHiResArray.Length)
            {
                try
                {
                    Array.Resize(ref RoadHiResArray, RoadHiResArray.Length + (16 * 1024));
                }
                catch (Exception Ex)
                {
                    FreeEverything();
                    Status += "Not enough memory to resize the Road HiRes arrays.\r\n" + Ex.Message;
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// After ClearAll, feeds HuffmanCode every delta that MakeRecordStrings will write, using
        /// the same keep test and the same per-axis reference resets, so the leaves match the
        /// written delta lists. It returns nothing; a failure frees all arrays and appends to
        /// Status.
        /// </summary>
        internal void MakeHuffmanCodes()
        {
            if (RoadArrayLast == 0)
                return;
            try
            {
                HuffmanCode.ClearAll();
                var TotalOutput = new StringBuilder();
                var RoadOutput = new StringBuilder();
                for (int LineCounter = 0; LineCounter < RoadArrayLast; ++LineCounter)
                {
                    var Rec = RoadArray[LineCounter];
                    var vertex = VertexArray[VertexIndexArray[Rec.BeginVertex]];
                    double x = vertex.X;
                    double y = vertex.Y;
                    double z = vertex.Z;
                    int XRound = (int)Math.Round(x * Scale);
                    int YRound = (int)Math.Round(y * Scale);
                    int ZRound = (int)Math.Round(z * Scale);
                    double LastXValue = x;
                    double LastYValue = y;
                    double LastZValue = z;
                    double xx, yy, zz;
                    int zXRound, zYRound, zZRound;
                    int NumPoints = 0;
                    int VertexID;
                    // Output Bag
                    for (VertexID = Rec.BeginVertex + 1; VertexID <= Rec.EndVertex; ++VertexID)
                    {
                        vertex = VertexArray[VertexIndexArray[VertexID]];
                        xx = vertex.X - LastXValue; // Get the small offset.
                        zXRound = (int)Math.Round(xx * Scale);
                        yy = vertex.Y - LastYValue; // Get the small offset.
                        zYRound = (int)Math.Round(yy * Scale);
                        zz = vertex.Z - LastZValue; // Get the small offset.
                        zZRound = (int)Math.Round(zz * Scale);
                        if (zXRound != 0 || zYRound != 0 || zZRound != 0) // Save the x values, but reset the last ones to the initial starting point.
                        {
                            // AddLeaf receives the same rounded delta that MakeRecordStrings
                            // appends for this point.
                            HuffmanCode.AddLeaf(zXRound);
                            NumPoints++;
                            LastXValue = vertex.X;
                            LastYValue = vertex.Y;
                            LastZValue = vertex.Z;
                        }
                    }
                    LastXValue = x;
                    LastYValue = y;
                    LastZValue = z;
                    for (VertexID = Rec.BeginVertex + 1; VertexID <= Rec.EndVertex; ++VertexID)
                    {
                        vertex = VertexArray[VertexIndexArray[VertexID]];
                        xx = vertex.X - LastXValue; // Get the small offset.
                        zXRound = (int)Math.Round(xx * Scale);
                        yy = vertex.Y - LastYValue; // Get the small offset.
                        zYRound = (int)Math.Round(yy * Scale);
                        zz = vertex.Z - LastZValue; // Get the small offset.
                        zZRound = (int)Math.Round(zz * Scale);
                        if (zXRound != 0 || zYRound != 0 || zZRound != 0) // Save the y values, but reset the last ones to the initial starting point.
                        {
                            HuffmanCode.AddLeaf(zYRound);
                            LastXValue = vertex.X;
                            LastYValue = vertex.Y;
                            LastZValue = vertex.Z;
                        }
                    }
                    LastXValue = x;
                    LastYValue = y;
                    LastZValue = z;
                    for (VertexID = Rec.BeginVertex + 1; VertexID <= Rec.EndVertex; ++VertexID)
                    {
                        vertex = VertexArray[VertexIndexArray[VertexID]];
                        xx = vertex.X - LastXValue; // Get the small offset.
                        zXRound = (int)Math.Round(xx * Scale);
                        yy = vertex.Y - LastYValue; // Get the small offset.
                        zYRound = (int)Math.Round(yy * Scale);
                        zz = vertex.Z - LastZValue; // Get the small offset.
                        zZRound = (int)Math.Round(zz * Scale);
                        if (zXRound != 0 || zYRound != 0 || zZRound != 0) // Save the z values, but reset the last ones to the initial starting point.
                        {
                            HuffmanCode.AddLeaf(zZRound);
                            LastXValue = vertex.X;
                            LastYValue = vertex.Y;
                            LastZValue = vertex.Z;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                FreeEverything();
                Status += "Error in MakeHuffmanCodes().\r\n" + Ex.Message;
                return;
            }
        }
    }
}
