/*
 * Loads, checks, draws and converts road polylines for Canada or Mexico, held as three linked
 * arrays. Each road record names an inclusive span of the vertex-index array, and each index entry
 * points at a vertex holding latitude, longitude and a unit-sphere X/Y/Z position.
 * ReadAndSetupData fills the arrays from three binary files, checks every road's index span, then
 * caches each road's latitude/longitude bounds, which Draw and DrawDetailed use to skip roads far
 * from the view centre. A separate import path parses a semicolon-separated text file in two
 * passes into the same arrays; the Save and Write methods then dump them to text or to the binary
 * files the readers expect. Failures are reported in a message box and returned as false rather
 * than thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

using System.Drawing.Imaging;

namespace TelvoTor
{
    /// <summary>
    /// Holds the road data for one country at a time; ReadAndSetupData clears whatever was loaded
    /// before.
    /// </summary>
    internal class CanadaRoads
    {
        /// <summary>
        /// The owning form, used here only to get the map data directory.
        /// </summary>
        private MainForm MForm = null;
        int RoadType = 0; //1 is Canada, 2 is Mexico

        // The main arrays that are set up from the data files.
        private CanadaRoadRec[] RoadArray = null;
        /// <summary>
        /// Number of used slots in RoadArray; the array is larger because the Add methods grow it
        /// in blocks, so loops must stop at this count, not at Length.
        /// </summary>
        private int RoadArrayLast = 0;
        /// <summary>
        /// Each entry stores Lat/Lon in degrees plus the matching unit-sphere X/Y/Z, so drawing
        /// needs no trigonometry per frame.
        /// </summary>
        private VertexRec[] VertexArray = null;
        private int VertexArrayLast = 0;
        /// <summary>
        /// Each entry is a position in VertexArray. A road's BeginVertex..EndVertex span
        /// (inclusive) indexes this array, not VertexArray directly.
        /// </summary>
        private int[] VertexIndexArray = null;
        private int VertexIndexArrayLast = 0;

        // Dictionarys for organizing the data.
        private SortedDictionary<UInt64, VertexRec> VertexDictionary = null;
        /// <summary>
        /// Used only while importing text: maps the import's sequential coordinate number to that
        /// vertex's position in VertexArray.
        /// </summary>
        private SortedDictionary<UInt64, int> VertexIndexDictionary = null;

        //======================================================================
        private CanadaRoads()
        {
        }
        //======================================================================
        internal CanadaRoads(MainForm UseForm)
        {
            this.MForm = UseForm;
        }

        //======================================================================
        internal void FreeEverything()
        {
            // Drops the array references and counts only; the two import dictionaries are left as
            // they are.
            this.RoadArray = null;
            this.RoadArrayLast = 0;
            this.VertexArray = null;
            this.VertexArrayLast = 0;
            this.VertexIndexArray = null;
            this.VertexIndexArrayLast = 0;
        }
        //======================================================================
        internal bool DataIsLoaded()
        {
            // Only the road array is tested. A failed validation sets RoadArrayLast to 0, so that
            // case also reports false here.
            if (this.RoadArray == null)
                return false;
            if (this.RoadArrayLast == 0)
                return false;
            return true;
        }
        //======================================================================
        internal bool ReadAndSetupData(int UseRoadType)
        {
            // Clearing first means a failed load cannot leave a mix of old and new arrays.
            this.FreeEverything();
            this.RoadType = UseRoadType;

            if (this.RoadType == 1)
            {
                // Each reader stops at its own terminator record. Any failure frees all three
                // arrays, so DataIsLoaded then reports false.
                if (!this.ReadVertexesBinary(this.MForm.GetMapDataDirectory2() + "\\CanadaRoadsVertex.rnd"))
                {
                    this.FreeEverything();
                    return false;
                }
                if (!this.ReadVertexIndexesBinary(this.MForm.GetMapDataDirectory2() + "\\CanadaRoadsVertexIndex.rnd"))
                {
                    this.FreeEverything();
                    return false;
                }
                if (!this.ReadRoadRecsBinary(this.MForm.GetMapDataDirectory2() + "\\CanadaRoadRecs.rnd"))
                {
                    this.FreeEverything();
                    return false;
                }
            }

            if (this.RoadType == 2)
            {
                if (!this.ReadVertexesBinary(this.MForm.GetMapDataDirectory2() + "\\MexicoRoadsVertex.rnd"))
                {
                    this.FreeEverything();
                    return false;
                }
                if (!this.ReadVertexIndexesBinary(this.MForm.GetMapDataDirectory2() + "\\MexicoRoadsVertexIndex.rnd"))
                {
                    this.FreeEverything();
                    return false;
                }
                if (!this.ReadRoadRecsBinary(this.MForm.GetMapDataDirectory2() + "\\MexicoRoadRecs.rnd"))
                {
                    this.FreeEverything();
                    return false;
                }
            }

            // This test runs after the two load blocks, so an unknown type skips all file reading
            // and only clears the arrays here.
            if ((this.RoadType > 2) || (this.RoadType < 1))
            {
                this.FreeEverything();
                MessageBox.Show("Error: Road type is more than 2 in CanadaRoads.ReadAndSetupData().", "GeigerGraph",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Validation must come before the bounds are computed, because the GetMin/GetMax
            // methods index the arrays with no range checks and would throw on a bad span.
            if (!this.DataLoadedIsValid())
            {
                this.FreeEverything();
                string Text =
                    "The map data for Canada/Mexico roads is not valid. You can download new map data on the map screen by going to the menu: File -> Download Map Data.";
                MessageBox.Show(Text, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Stores MinLong/MaxLong/MinLat/MaxLat in each road record for the culling tests in
            // Draw and DrawDetailed.
            this.SetUpMinMaxLongitude();
            this.SetUpMinMaxLatitude();

            return true;
        }
        //======================================================================
        internal bool AddVertexRec(VertexRec Rec)
        {
            // Allocates 16,384 slots on first use. After FreeEverything the array is null again,
            // so the next add starts over here.
            if (this.VertexArray == null)
            {
                this.VertexArrayLast = 0;
                try
                {
                    this.VertexArray = new VertexRec[16 * 1024];
                }
                catch (Exception E)
                {
                    this.FreeEverything();
                    MessageBox.Show("Not enough memory for the Canada Road arrays.\r\n" + E.Message, "GeigerGraph",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            this.VertexArray[this.VertexArrayLast] = Rec;
            this.VertexArrayLast = this.VertexArrayLast + 1;
            // Grows by another 16,384 slots once only one free slot remains. Example: storing at
            // index 16,382 makes the count 16,383; then 16,384 >= 16,384 and the capacity becomes
            // 32,768.
            if (this.VertexArrayLast + 1 >= this.VertexArray.Length)
            {
                try
                {
                    Array.Resize(ref this.VertexArray,
                        this.VertexArray.Length + 16 * 1024);
                }
                catch (Exception E)
                {
                    // On a failed resize everything is released, including records already loaded,
                    // and the caller gets false.
                    this.FreeEverything();
                    MessageBox.Show("Not enough memory to resize the Canada Road arrays.\r\n" + E.Message, "GeigerGraph",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }
        //======================================================================
        internal bool AddVertexIndex(int Index)
        {
            // Same growth scheme as AddVertexRec: 16,384 ints at first, plus 16,384 whenever the
            // count comes within one slot of capacity.
            if (this.VertexIndexArray == null)
            {
                this.VertexIndexArrayLast = 0;
                try
                {
                    this.VertexIndexArray = new int[16 * 1024];
                }
                catch (Exception E)
                {
                    this.FreeEverything();
                    MessageBox.Show("Not enough memory for the Canada Road arrays.\r\n" + E.Message, "GeigerGraph",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            this.VertexIndexArray[this.VertexIndexArrayLast] = Index;
            this.VertexIndexArrayLast = this.VertexIndexArrayLast + 1;
            if (this.VertexIndexArrayLast + 1 >= this.VertexIndexArray.Length)
            {
                try
                {
                    Array.Resize(ref this.VertexIndexArray,
                        this.VertexIndexArray.Length + 16 * 1024);
                }
                catch (Exception E)
                {
                    this.FreeEverything();
                    MessageBox.Show("Not enough memory to resize the Canada Road arrays.\r\n" + E.Message, "GeigerGraph",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }
        //======================================================================
        internal bool AddRoadRec(CanadaRoadRec Rec)
        {
            // Road records use 1,024-slot blocks, smaller than the vertex arrays' blocks.
            if (this.RoadArray == null)
            {
                this.RoadArrayLast = 0;
                try
                {
                    this.RoadArray = new CanadaRoadRec[1024];
                }
                catch (Exception E)
                {
                    this.FreeEverything();
                    MessageBox.Show("Not enough memory for the Canada Road arrays.\r\n" + E.Message, "GeigerGraph",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            this.RoadArray[this.RoadArrayLast] = Rec;
            this.RoadArrayLast = this.RoadArrayLast + 1;
            // Example: after the 1,023rd record the count is 1,023; since 1,024 >= 1,024, the
            // array grows to 2,048.
            if (this.RoadArrayLast + 1 >= this.RoadArray.Length)
            {
                try
                {
                    Array.Resize(ref this.RoadArray,
                        this.RoadArray.Length + 1024);
                }
                catch (Exception E)
                {
                    this.FreeEverything();
                    MessageBox.Show("Not enough memory to resize the Canada Road arrays.\r\n" + E.Message, "GeigerGraph",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }
        //======================================================================
        internal bool ImportVertexDictionaryFromXYZTextFile(string InFile)
        {
            if (!File.Exists(InFile))
            {
                MessageBox.Show("The file was not found:\r\n" + InFile, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // New dictionaries on each run. ImportFromXYZTextFile later reads
            // VertexIndexDictionary, so this method must run before its second pass.
            this.VertexDictionary = new SortedDictionary<UInt64, VertexRec>();
            this.VertexIndexDictionary = new SortedDictionary<UInt64, int>();

            StatusForm SForm = new StatusForm();
            SForm.Show();
            SForm.Update();

            SForm.ShowStatus("Making the dictionary...");

            // Make a dictionary of all Vertexes.
            this.RoadArrayLast = 0;
            // The counts are reset but the arrays are kept, so AddVertexRec overwrites from slot 0
            // into the existing capacity.
            this.VertexArrayLast = 0;
            this.VertexIndexArrayLast = 0;
            int TotalCoordinates = 0;
            int TotalCoordinatesAdded = 0;
            // Coordinate number used as the dictionary key. It is incremented before each use, so
            // the first accepted coordinate gets key 2.
            UInt64 N = 1;
            char[] Seps = { ';' };

            try
            {
                using (StreamReader sr = new StreamReader(InFile))
                {
                    while (sr.Peek() >= 0)
                    {
                        // When CheckEvents returns false the import stops and reports failure with
                        // nothing finished.
                        if (!SForm.CheckEvents())
                            return false;
                        string Line = sr.ReadLine();
                        Line = Line.Trim();
                        if (Line == "")
                            continue;
                        // Lines holding DESCRIPTION= are road headers, not coordinates; this pass
                        // only collects points.
                        if (Line.Contains("=") && Line.Contains("DESCRIPTION="))
                            continue;
                        if (!Line.Contains(";"))
                            continue;
                        // The expected layout is the longitude text, then the latitude text,
                        // separated by semicolons; any further fields are ignored.
                        string[] Words = Line.Split(Seps);
                        if (Words.Length < 2)
                            continue;
                        string N2 = Words[0];
                        string S = Words[1];
                        double Long = Utility.GetLongFromDegreeMinSec(N2);
                        // A result above 999 is treated as unparsable. The raw text and value go
                        // to the status window, and the line is skipped without using a coordinate
                        // number.
                        if (Long > 999.0)
                        {
                            SForm.ShowStatus("LongS: " + N2);
                            SForm.ShowStatus("Lon: " + Long.ToString("N5"));
                            continue;
                        }
                        double Lat = Utility.GetLatFromDegreeMinSec(S);
                        if (Lat > 999.0)
                        {
                            SForm.ShowStatus("LatS: " + S);
                            SForm.ShowStatus("Lat: " + Lat.ToString("N5"));
                            continue;
                        }
                        VertexRec Rec;
                        Rec = new VertexRec();
                        Rec.Lat = (float)Lat;
                        Rec.Lon = (float)Long;
                        // Converts degrees to radians, then to a point on the unit sphere.
                        // Longitude 90 and latitude 0 give X=1, Y=0, Z=0; latitude 90 gives Y=1
                        // with X and Z at 0.
                        double D = Long * 0.017453292519943295;
                        double V = Lat * 0.017453292519943295;
                        Rec.X = (float)(Math.Sin(D) * Math.Cos(V));
                        Rec.Y = (float)(Math.Sin(V));
                        Rec.Z = (float)(Math.Cos(D) * Math.Cos(V));
                        // N advances only on lines that passed both parses. The second pass in
                        // ImportFromXYZTextFile must reach the same N on the same line to find its
                        // vertex.
                        N = N + 1;
                        TotalCoordinates = TotalCoordinates + 1;
                        // Each accepted line gets a new, larger N, so the key is always absent and
                        // every parsed coordinate is inserted; TotalCoordinatesAdded counts these
                        // inserts.
                        if (!this.VertexDictionary.ContainsKey(N))
                        {
                            TotalCoordinatesAdded = TotalCoordinatesAdded + 1;
                            this.VertexDictionary.Add(N, Rec);
                        }
                    }
                }
            }
            catch (Exception E)
            {
                // Any read or parse exception ends the import, and the dictionary may then hold
                // only part of the file.
                MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + E.Message,
                    "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // SortedDictionary enumerates in ascending key order, so vertices land in VertexArray
            // in file order, and each key maps to its array position (the count minus one after
            // the add). Example: key 2 maps to position 0, key 3 to position 1.
            foreach (KeyValuePair<UInt64, VertexRec> Entry in this.VertexDictionary)
            {
                this.AddVertexRec(Entry.Value);
                this.VertexIndexDictionary.Add(Entry.Key, this.VertexArrayLast - 1);
            }

            SForm.ShowStatus("VertexArrayLast: " + this.VertexArrayLast.ToString("N0"));
            SForm.ShowStatus("VertexIndexArrayLast: " + this.VertexIndexArrayLast.ToString("N0"));

            SForm.ShowStatus("TotalCoordinates: " + TotalCoordinates.ToString("N0"));
            SForm.ShowStatus("TotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString("N0"));

            string Out = "TotalCoordinates: " + TotalCoordinates.ToString("N0") + "\r\nTotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString("N0");
            // Shows both counts in a blocking message box before returning.
            MessageBox.Show(Out, "GeigerGraph", MessageBoxButtons.OK);

            return true;
        }
        //======================================================================
        internal bool ImportFromXYZTextFile(string InFile)
        {
            // Must start at 1 and advance exactly as in the dictionary pass, so each coordinate
            // line looks up the vertex made from that same line.
            UInt64 N = 1;

            if (!File.Exists(InFile))
            {
                MessageBox.Show("The file was not found:\r\n" + InFile, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // First pass over the same file: fills VertexArray and VertexIndexDictionary.
            if (!ImportVertexDictionaryFromXYZTextFile(InFile))
                return false;

            StatusForm SForm = new StatusForm();
            SForm.Show();
            SForm.Update();

            // VertexArrayLast is not reset here, so the vertices from the first pass stay in
            // place; only the roads and indexes are rebuilt.
            this.RoadArrayLast = 0;
            this.VertexIndexArrayLast = 0;
            char[] Seps = { ';' };

            try
            {
                using (StreamReader sr = new StreamReader(InFile))
                {
                    CanadaRoadRec Rec;
                    Rec = new CanadaRoadRec();
                    // -1 means no road header has been seen yet, so the first header does not
                    // close a road.
                    Rec.BeginVertex = -1;
                    while (sr.Peek() >= 0)
                    {
                        if (!SForm.CheckEvents())
                            return false;
                        string Line = sr.ReadLine();
                        Line = Line.Trim();
                        if (Line == "")
                            continue;
                        if (Line.Contains("=") && Line.Contains("DESCRIPTION="))
                        {
                            // A header closes the previous road if one was open and got at least
                            // one index. Example: a road begun at index 10, with the count now 15,
                            // gets EndVertex 14 (inclusive).
                            if ((Rec.BeginVertex >= 0) && (Rec.BeginVertex != this.VertexIndexArrayLast))
                            {
                                Rec.EndVertex = this.VertexIndexArrayLast - 1;
                                if (!this.AddRoadRec(Rec))
                                    return false;
                            }

                            Rec = new CanadaRoadRec();
                            // The new road begins at the next index slot, right after the previous
                            // road's last entry.
                            Rec.BeginVertex = this.VertexIndexArrayLast;
                        }
                        if (!Line.Contains(";"))
                            continue;
                        string[] Words = Line.Split(Seps);
                        if (Words.Length < 2)
                            continue;
                        string N2 = Words[0];
                        string S = Words[1];
                        double Long = Utility.GetLongFromDegreeMinSec(N2);
                        if (Long > 999.0)
                        {
                            SForm.ShowStatus("LongS: " + N2);
                            SForm.ShowStatus("Lon: " + Long.ToString("N5"));
                            continue;
                        }
                        double Lat = Utility.GetLatFromDegreeMinSec(S);
                        if (Lat > 999.0)
                        {
                            SForm.ShowStatus("LatS: " + S);
                            SForm.ShowStatus("Lat: " + Lat.ToString("N5"));
                            continue;
                        }
                        // Looks up the VertexArray position recorded for this coordinate number. A
                        // missing key throws KeyNotFoundException, which the catch below turns
                        // into a false result.
                        N = N + 1;
                        int Done = this.VertexIndexDictionary[N];
                        this.AddVertexIndex(Done);
                    }

                    // Finished, add the remaining highway records.
                    if ((Rec.BeginVertex + 1) <= this.VertexIndexArrayLast)
                    {
                        // The last road has no following header to close it. It is closed here if
                        // at least one index was added since its BeginVertex.
                        Rec.EndVertex = this.VertexIndexArrayLast - 1;
                        if (!this.AddRoadRec(Rec))
                            return false;
                    }
               }
            }
            catch (Exception E)
            {
                MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + E.Message,
                    "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            SForm.ShowStatus("VertexIndexArrayLast: " + this.VertexIndexArrayLast.ToString("N0"));

            return true;
        }
        //======================================================================
        internal bool SaveDataToTextFiles()
        {
            // These arrays are the files used as input to make the binary files.
            // Save the roads file.
            try
            {
                // Writes each road as BeginVertex and EndVertex separated by a tab, one road per
                // line. StreamWriter replaces any existing file of that name.
                using (StreamWriter sw = new StreamWriter(this.MForm.GetMapDataDirectory2() + "\\CanadaRoadRecs.txt"))
                {
                    for (int I = 0; I < this.RoadArrayLast; I++)
                    {
                        string Out;
                        Out = this.RoadArray[I].BeginVertex.ToString() + "\t" + this.RoadArray[I].EndVertex.ToString();
                        sw.WriteLine(Out);
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Error: Could not write the Canada Highway data to the file.\r\n" + Ex.Message, "GeigerGraph",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Save the vertex file.
            try
            {
                using (StreamWriter sw = new StreamWriter(this.MForm.GetMapDataDirectory2() + "\\CanadaRoadsVertex.txt"))
                {
                    for (int I = 0; I < this.VertexArrayLast; I++)
                    {
                        string Out;
                        // N6 gives six decimal places and uses the current culture's group and
                        // decimal separators.
                        Out = this.VertexArray[I].Lat.ToString("N6") + "\t" + this.VertexArray[I].Lon.ToString("N6");
                        sw.WriteLine(Out);
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Error: Could not write the Canada Highway vertex data to the file.\r\n" + Ex.Message, "GeigerGraph",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Save the vertex index file.
            try
            {
                using (StreamWriter sw = new StreamWriter(this.MForm.GetMapDataDirectory2() + "\\CanadaRoadsVertexIndex.txt"))
                {
                    for (int I = 0; I < this.VertexIndexArrayLast; I++)
                    {
                        string Out;
                        // One VertexArray position per line, in road order.
                        Out = this.VertexIndexArray[I].ToString();
                        sw.WriteLine(Out);
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Error: Could not write the Canada Highway vertex Index data to the file.\r\n" + Ex.Message, "GeigerGraph",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }
        //======================================================================
        internal bool SaveDataToTextFiles2()
        {
            // These arrays are the files used as input to make the binary files.
            // Save the roads file.
            try
            {
                // Same three files as SaveDataToTextFiles, but with the Mexico file names and
                // messages.
                using (StreamWriter sw = new StreamWriter(this.MForm.GetMapDataDirectory2() + "\\MexicoRoadRecs.txt"))
                {
                    for (int I = 0; I < this.RoadArrayLast; I++)
                    {
                        string Out;
                        Out = this.RoadArray[I].BeginVertex.ToString() + "\t" + this.RoadArray[I].EndVertex.ToString();
                        sw.WriteLine(Out);
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Error: Could not write the Mexico Highway data to the file.\r\n" + Ex.Message, "GeigerGraph",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Save the vertex file.
            try
            {
                using (StreamWriter sw = new StreamWriter(this.MForm.GetMapDataDirectory2() + "\\MexicoRoadsVertex.txt"))
                {
                    for (int I = 0; I < this.VertexArrayLast; I++)
                    {
                        string Out;
                        Out = this.VertexArray[I].Lat.ToString("N6") + "\t" + this.VertexArray[I].Lon.ToString("N6");
                        sw.WriteLine(Out);
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Error: Could not write the Mexico Highway vertex data to the file.\r\n" + Ex.Message, "GeigerGraph",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Save the vertex index file.
            try
            {
                using (StreamWriter sw = new StreamWriter(this.MForm.GetMapDataDirectory2() + "\\MexicoRoadsVertexIndex.txt"))
                {
                    for (int I = 0; I < this.VertexIndexArrayLast; I++)
                    {
                        string Out;
                        Out = this.VertexIndexArray[I].ToString();
                        sw.WriteLine(Out);
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Error: Could not write the Mexico Highway vertex Index data to the file.\r\n" + Ex.Message, "GeigerGraph",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }
        //======================================================================
        internal bool WriteVertexesBinary(string FileName)
        {
            // Save the arrays as binary files.
            FileStream fs = null;

            try
            {
                // FileMode.Create truncates an existing file. FileShare.None makes the open fail
                // while another handle has the file.
                fs = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.None);
            }
            catch (Exception E)
            {
                MessageBox.Show("Could not open the HighwayVertex.rnd file to write.\r\n" + E.Message,
                    "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The encoding only matters for string writes; only floats and ints are written here.
            System.Text.UTF8Encoding Enc = new System.Text.UTF8Encoding();
            // Disposing the BinaryWriter also closes the FileStream.
            using (BinaryWriter bw = new BinaryWriter(fs, Enc))
            {
                for (int I = 0; I < this.VertexArrayLast; I++)
                {
                    // Each vertex is two 4-byte floats, latitude first. X/Y/Z are not stored;
                    // ReadVertexesBinary recomputes them.
                    bw.Write(this.VertexArray[I].Lat);
                    bw.Write(this.VertexArray[I].Lon);
                }
                // Terminator pair: ReadVertexesBinary stops at a latitude above 999, which no real
                // latitude reaches.
                bw.Write(1000.0f);
                bw.Write(1000.0f);
            }
            return true;
        }
        //======================================================================
        internal bool WriteVertexIndexesBinary(string FileName)
        {
            // Save the arrays as binary files.
            FileStream fs = null;

            try
            {
                fs = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.None);
            }
            catch (Exception E)
            {
                MessageBox.Show("Could not open the HighwayVertexIndex.rnd file to write.\r\n" + E.Message,
                    "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            System.Text.UTF8Encoding Enc = new System.Text.UTF8Encoding();
            using (BinaryWriter bw = new BinaryWriter(fs, Enc))
            {
                for (int I = 0; I < this.VertexIndexArrayLast; I++)
                {
                    bw.Write(this.VertexIndexArray[I]);
                }
                // The -1 terminator works because ReadVertexIndexesBinary stops at the first
                // negative value, so stored indexes must be non-negative.
                bw.Write(-1);
            }
            return true;
        }
        //======================================================================
        internal bool WriteRoadsBinary(string FileName)
        {
            // Save the arrays as binary files.
            FileStream fs = null;

            try
            {
                fs = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.None);
            }
            catch (Exception E)
            {
                MessageBox.Show("Could not open the HighwayRecs.rnd file to write.\r\n" + E.Message,
                    "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            System.Text.UTF8Encoding Enc = new System.Text.UTF8Encoding();
            using (BinaryWriter bw = new BinaryWriter(fs, Enc))
            {
                for (int I = 0; I < this.RoadArrayLast; I++)
                {
                    // Eight bytes per road. The cached bounds are not stored; ReadAndSetupData
                    // recomputes them after loading.
                    bw.Write(this.RoadArray[I].BeginVertex);
                    bw.Write(this.RoadArray[I].EndVertex);
                }
                // ReadRoadRecsBinary stops after reading the first -1, so the second is never
                // read.
                bw.Write(-1);
                bw.Write(-1);
            }
            return true;
        }

        //======================================================================
        internal bool ReadRoadRecsBinary(string FileName)
        {
            // The count is reset so records are stored from slot 0. A missing file returns false
            // without a message.
            this.RoadArrayLast = 0;
            if (!File.Exists(FileName))
                return false;

            FileStream fs = null;
            try
            {
                fs = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (Exception E)
            {
                this.FreeEverything();
                MessageBox.Show("Could not open the HighwayRecs.rnd file to read.\r\n" + E.Message,
                    "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            System.Text.UTF8Encoding Enc = new System.Text.UTF8Encoding();
            try
            {
                using (BinaryReader br = new BinaryReader(fs, Enc))
                {
                    CanadaRoadRec Rec;
                    Rec = new CanadaRoadRec();
                    // Reads until a negative BeginVertex. Without the terminator, ReadInt32 throws
                    // EndOfStreamException at the end of the file and the catch below clears
                    // everything.
                    while (true)
                    {
                        Rec.BeginVertex = br.ReadInt32();
                        if (Rec.BeginVertex < 0)
                            break;

                        Rec.EndVertex = br.ReadInt32();

                        // On failure AddRoadRec has already freed the arrays and shown a message.
                        if (!this.AddRoadRec(Rec))
                            return false;
                    }
                 }
            }
            catch (Exception E)
            {
                this.FreeEverything();
                MessageBox.Show("There was an error reading the HighwayRecs.rnd file.\r\n" +
                    E.Message,"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        //======================================================================
        internal bool ReadVertexesBinary(string FileName)
        {
            // Same pattern as ReadRoadRecsBinary: reset the count, fail silently if the file is
            // missing, stop at the terminator.
            this.VertexArrayLast = 0;
            if (!File.Exists(FileName))
                return false;

            FileStream fs = null;
            try
            {
                fs = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (Exception E)
            {
                this.FreeEverything();
                MessageBox.Show("Could not open the RoadsVertex.rnd file to read.\r\n" + E.Message,
                    "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            System.Text.UTF8Encoding Enc = new System.Text.UTF8Encoding();
            try
            {
                using (BinaryReader br = new BinaryReader(fs, Enc))
                {
                    double D, V;
                    VertexRec Rec;
                    Rec = new VertexRec();
                   
                    while (true)
                    {
                        // Latitude comes first, matching WriteVertexesBinary; a value above 999 is
                        // the terminator.
                        Rec.Lat = br.ReadSingle();
                        if (Rec.Lat > 999.0f)
                            break;

                        Rec.Lon = br.ReadSingle();
                        // Same unit-sphere conversion as the text import, so both paths give
                        // identical X/Y/Z for the same coordinates.
                        D = Rec.Lon * 0.017453292519943295;
                        V = Rec.Lat * 0.017453292519943295;
                        Rec.X = (float)(Math.Sin(D) * Math.Cos(V));
                        Rec.Y = (float)(Math.Sin(V));
                        Rec.Z = (float)(Math.Cos(D) * Math.Cos(V));

                        if (!this.AddVertexRec(Rec))
                            return false;
                   }
                }
            }
            catch (Exception E)
            {
                this.FreeEverything();
                MessageBox.Show("There was an error reading the HighwayVertex.rnd file.\r\n" +
                    E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        //======================================================================
        internal bool ReadVertexIndexesBinary(string FileName)
        {
            this.VertexIndexArrayLast = 0;
            if (!File.Exists(FileName))
                return false;

            FileStream fs = null;
            try
            {
                fs = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (Exception E)
            {
                this.FreeEverything();
                MessageBox.Show("Could not open the HighwayVertexIndex.rnd file to read.\r\n" + E.Message,
                    "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            System.Text.UTF8Encoding Enc = new System.Text.UTF8Encoding();
            try
            {
                using (BinaryReader br = new BinaryReader(fs, Enc))
                {
                    while (true)
                    {
                        // Each value is a VertexArray position. A negative value ends the list; a
                        // missing terminator throws at the end of the file and is caught below.
                        int Index = br.ReadInt32();
                        if (Index < 0)
                            break;
                        if (!this.AddVertexIndex(Index))
                            return false;
                    }
                }
            }
            catch (Exception E)
            {
                this.FreeEverything();
                MessageBox.Show("There was an error reading the RoadsVertexIndex.rnd file.\r\n" +
                    E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        //======================================================================
        internal void Draw(GeoView View, Graphics DrawGraphics, int Height, int Width, PixelArrays Pixels)
        {
            // Draws each road as a polyline on the globe view. Roads near the view centre have
            // their unit-sphere points projected by View.ProjectTo2D and passed through Pixels
            // before drawing.
            if (this.RoadArrayLast == 0)
                return;

            // Half sizes by shifting: projected coordinates are offsets from the centre. Example:
            // Width 801 gives Width2 400.
            int Height2 = Height >> 1;
            int Width2 = Width >> 1;

            Vector3 ScreenCoord = new Vector3();
            Vector3 GlobeCoord = new Vector3();

            // One pen serves every road and is disposed in the finally block, even after an early
            // return.
            Pen DrawPen = new Pen(Brushes.Black);
            DrawPen.Width = 1;
            DrawPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            DrawPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            DrawPen.Width = 1.5f;
            try
            {
                Point[] ZoomPoint;
                for (int I = 0; I < this.RoadArrayLast; I++)
                {
                    CanadaRoadRec Rec = this.RoadArray[I];
                    // Coarse culling against the view centre: -SpinLong is compared with the
                    // road's longitude bounds. Example: SpinLong 100 and MinLong -105 are 5
                    // degrees apart, within 70. A road is kept if either longitude bound and
                    // either latitude bound are within 70 degrees.
                    if (Math.Abs(-View.SpinLong - Rec.MinLong) <= 70.0 || Math.Abs(-View.SpinLong - Rec.MaxLong) <= 70.0)
                        if (Math.Abs(View.SpinLat - Rec.MinLat) <= 70.0 || Math.Abs(View.SpinLat - Rec.MaxLat) <= 70.0)
                        {
                            // Called once per road before its vertices are added; what gets drawn
                            // is whatever Pixels reports afterwards.
                            Pixels.SetToStart();

                            // Screen bounding box of the road, started out of range so the first
                            // point sets all four values.
                            int MinX = 10000, MaxX = -1;
                            int MinY = 10000, MaxY = -1;
                            for (int K = Rec.BeginVertex; K <= Rec.EndVertex; K++)
                            {

                                VertexRec VertexRec = this.VertexArray[this.VertexIndexArray[K]];
                                GlobeCoord.X = VertexRec.X;
                                GlobeCoord.Y = VertexRec.Y;
                                GlobeCoord.Z = VertexRec.Z;
                                View.ProjectTo2D(GlobeCoord, ref ScreenCoord);

                                // Projected X is subtracted from the centre, so a positive
                                // ScreenCoord.X lands left of centre; Y likewise grows upward.
                                int X = (int)Math.Round(Width2 - ScreenCoord.X);
                                int Y = (int)Math.Round(Height2 - ScreenCoord.Y);
                                if (X < MinX)
                                    MinX = X;
                                if (X > MaxX)
                                    MaxX = X;
                                if (Y < MinY)
                                    MinY = Y;
                                if (Y > MaxY)
                                    MaxY = Y;

                                // A false return from AddPixels ends the whole draw, not just this
                                // road.
                                if (!Pixels.AddPixels(X, Y))
                                    return;
                            }

                            // Skips roads whose box lies wholly left of, above, right of or below
                            // the area. Partly visible roads are drawn whole and clipped by the
                            // Graphics surface.
                            if (MaxX < 0)
                                continue;
                            if (MaxY < 0)
                                continue;
                            if (MinX > Width)
                                continue;
                            if (MinY > Height)
                                continue;

                            int CurrLast = Pixels.NumberOfPixels();
                            if (CurrLast < 1)
                                continue;
                            ZoomPoint = new Point[CurrLast];
                            for (int J = 0; J < CurrLast; J++)
                            {
                                ZoomPoint[J].X = Pixels.GetXPixel(J);
                                ZoomPoint[J].Y = Pixels.GetYPixel(J);
                            }
                            // DrawLines needs at least two points, so a lone point is drawn as a
                            // zero-length line.
                            if (CurrLast == 1)
                                DrawGraphics.DrawLine(DrawPen, ZoomPoint[0], ZoomPoint[0]);
                            else
                                DrawGraphics.DrawLines(DrawPen, ZoomPoint); 
                        }
                }
            }
            finally
            {
                DrawPen.Dispose();
            }
        }
        //======================================================================
        internal void DrawDetailed(GeoView View, Graphics DrawGraphics, int Height, int Width, PixelArrays Pixels)
        {
            // Same loop and culling as Draw, but places vertices with a flat latitude/longitude
            // mapping around the view centre instead of the globe projection.
            if (this.RoadArrayLast == 0)
                return;

            int Height2 = Height >> 1;
            int Width2 = Width >> 1;
            Pen DrawPen = new Pen(Brushes.Black);
            DrawPen.Width = 1;
            DrawPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            DrawPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            DrawPen.Width = 1.5f;
            try
            {
                Point[] ZoomPoint;

                for (int I = 0; I < this.RoadArrayLast; I++)
                {
                    CanadaRoadRec Rec = this.RoadArray[I];
                    if (Math.Abs(-View.SpinLong - Rec.MinLong) <= 70.0 || Math.Abs(-View.SpinLong - Rec.MaxLong) <= 70.0)
                        if (Math.Abs(View.SpinLat - Rec.MinLat) <= 70.0 || Math.Abs(View.SpinLat - Rec.MaxLat) <= 70.0)
                        {
                            Pixels.SetToStart();

                            int MinX = 10000, MaxX = -1;
                            int MinY = 10000, MaxY = -1;
                            for (int K = Rec.BeginVertex; K <= Rec.EndVertex; K++)
                            {

                                VertexRec VertexRec = this.VertexArray[this.VertexIndexArray[K]];
                                // Example: Lon -100, SpinLong 100 and Scale 10 give ScreenX 0, the
                                // centre. Lat 50 with SpinLat 45 gives ScreenY 5 × 10 × 0.12 = 6,
                                // so Y = Height2 - 6, with north upward.
                                double ScreenX = (VertexRec.Lon - -View.SpinLong) * View.Scale * 0.12;
                                double ScreenY = (VertexRec.Lat - View.SpinLat) * View.Scale * 0.12;

                                // Unlike Draw, X is added to the centre, so east lies to the
                                // right.
                                int X = (int)Math.Round(Width2 + ScreenX);
                                int Y = (int)Math.Round(Height2 - ScreenY);
                                if (X < MinX)
                                    MinX = X;
                                if (X > MaxX)
                                    MaxX = X;
                                if (Y < MinY)
                                    MinY = Y;
                                if (Y > MaxY)
                                    MaxY = Y;

                                // As in Draw, a false return from AddPixels abandons all remaining
                                // roads.
                                if (!Pixels.AddPixels(X, Y))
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

                            int CurrLast = Pixels.NumberOfPixels();
                            if (CurrLast < 1)
                                continue;
                            ZoomPoint = new Point[CurrLast];
                            for (int J = 0; J < CurrLast; J++)
                            {
                                ZoomPoint[J].X = Pixels.GetXPixel(J);
                                ZoomPoint[J].Y = Pixels.GetYPixel(J);
                            }
                            if (CurrLast == 1)
                                DrawGraphics.DrawLine(DrawPen, ZoomPoint[0], ZoomPoint[0]);
                            else
                                DrawGraphics.DrawLines(DrawPen, ZoomPoint); 
                        }
                }
            }
            finally
            {
                DrawPen.Dispose();
            }
        }

        //======================================================================
        internal float GetMinLongitude(CanadaRoadRec Rec)
        {
            // Returns 1000 when an array is missing or the span is empty (BeginVertex >
            // EndVertex). Indexes are not range-checked, so the span must already have passed
            // HasValidVertexes.
            if (this.VertexArray == null)
                return 1000;
            if (this.VertexIndexArray == null)
                return 1000;

            float MinLong = 1000;
            for (int I = Rec.BeginVertex; I <= Rec.EndVertex; I++)
                if (MinLong > this.VertexArray[this.VertexIndexArray[I]].Lon)
                    MinLong = this.VertexArray[this.VertexIndexArray[I]].Lon;
            return MinLong;
        }
        //======================================================================
        internal float GetMaxLongitude(CanadaRoadRec Rec)
        {
            // Returns -1000 when VertexArray is null or the span is empty; otherwise the largest
            // longitude over the road's vertices.
            if (this.VertexArray == null)
                return -1000;

            float MaxLong = -1000;
            for (int I = Rec.BeginVertex; I <= Rec.EndVertex; I++)
                if (MaxLong < this.VertexArray[this.VertexIndexArray[I]].Lon)
                    MaxLong = this.VertexArray[this.VertexIndexArray[I]].Lon;
            return MaxLong;
        }
        //======================================================================
        internal float GetMinLatitude(CanadaRoadRec Rec)
        {
            // Same scheme as GetMinLongitude, applied to latitude.
            if (this.VertexArray == null)
                return 1000;
            if (this.VertexIndexArray == null)
                return 1000;

            float MinLat = 1000;
            for (int I = Rec.BeginVertex; I <= Rec.EndVertex; I++)
                if (MinLat > this.VertexArray[this.VertexIndexArray[I]].Lat)
                    MinLat = this.VertexArray[this.VertexIndexArray[I]].Lat;
            return MinLat;
        }
        //======================================================================
        internal float GetMaxLatitude(CanadaRoadRec Rec)
        {
            // Same scheme as GetMaxLongitude, applied to latitude.
            if (this.VertexArray == null)
                return -1000;

            float MaxLat = -1000;
            for (int I = Rec.BeginVertex; I <= Rec.EndVertex; I++)
                if (MaxLat < this.VertexArray[this.VertexIndexArray[I]].Lat)
                    MaxLat = this.VertexArray[this.VertexIndexArray[I]].Lat;
            return MaxLat;
        }
        //======================================================================
        internal void SetUpMinMaxLongitude()
        {
            // ReadAndSetupData calls this only after DataLoadedIsValid, so each road's span is
            // already known to be in range.
            for (int I = 0; I < this.RoadArrayLast; I++)
            {
                this.RoadArray[I].MinLong = this.GetMinLongitude(this.RoadArray[I]);
                this.RoadArray[I].MaxLong = this.GetMaxLongitude(this.RoadArray[I]);
            }
        }
        //======================================================================
        internal void SetUpMinMaxLatitude()
        {
            // Paired with SetUpMinMaxLongitude; the culling in both draw methods needs all four
            // bounds.
            for (int I = 0; I < this.RoadArrayLast; I++)
            {
                this.RoadArray[I].MinLat = this.GetMinLatitude(this.RoadArray[I]);
                this.RoadArray[I].MaxLat = this.GetMaxLatitude(this.RoadArray[I]);
            }
        }
        //======================================================================
        internal bool DataLoadedIsValid()
        {
            try
            {
                // Any missing array zeroes RoadArrayLast, so DataIsLoaded returns false and both
                // draw methods return at once.
                if (this.RoadArray == null)
                {
                    this.RoadArrayLast = 0;
                    return false;
                }
                if (this.VertexArray == null)
                {
                    this.RoadArrayLast = 0;
                    return false;
                }
                if (this.VertexIndexArray == null)
                {
                    this.RoadArrayLast = 0;
                    return false;
                }

                // One road with a bad span rejects the whole data set.
                for (int J = 0; J < this.RoadArrayLast; J++)
                {
                    CanadaRoadRec Rec;
                    Rec = this.RoadArray[J];
                    if (!this.HasValidVertexes(Rec))
                    {
                        this.RoadArrayLast = 0;
                        return false;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                // An exception here returns false without zeroing RoadArrayLast; ReadAndSetupData
                // still frees everything on a false result.
                return false;
            }
        }
        //======================================================================
        internal bool HasValidVertexes(CanadaRoadRec Rec)
        {
            // A road with BeginVertex > EndVertex passes, since the loop body never runs. Example:
            // with 100 indexes and 50 vertices, span 98..100 fails at J = 100, and any index entry
            // of 50 fails.
            for (int J = Rec.BeginVertex; J <= Rec.EndVertex; J++)
            {
                if (J < 0)
                    return false;
                if (J >= this.VertexIndexArrayLast)
                    return false;
                if (this.VertexIndexArray[J] >= this.VertexArrayLast)
                    return false;
                if (this.VertexIndexArray[J] < 0)
                    return false;
            }
            return true;
        }
        //======================================================================
    }
}
