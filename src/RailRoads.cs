/*
 * Holds railroad polylines for the map screen as three linked arrays: unique vertices (latitude,
 * longitude and a unit-sphere X, Y, Z), a list of indexes into those vertices in path order, and
 * named records that each cover an inclusive range of that index list. Data enters in one of two
 * ways. A semicolon-separated text file is read in two passes: the first collects unique quantized
 * coordinates into VertexArray, and the second maps each coordinate line to its vertex position
 * and cuts records at DESCRIPTION= lines. Three binary .rnd files can instead be read by
 * ReadAndSetupData in a fixed order and then range-checked. After loading, each record gets its
 * latitude and longitude bounds, which Draw and DrawDetailed use to skip far-away railroads before
 * drawing the rest as dash-dot polylines. Allocation failures and binary read failures release the
 * arrays through FreeEverything and report false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace TelvoTor
{
    /// <summary>Data for drawing RailRoads on the map screen.</summary>
    class RailRoads
    {
        // The values of long and lat in arrays have been multiplied by this to convert to integers in the stored files.
        private const Double OneMeterScale = 111319.0;
        /// <summary>
        /// Degrees are multiplied by this and truncated to form the integer halves of the import
        /// dictionary key, a grid of 1/111.319 degree. For example, 45.5 degrees becomes 45.5 *
        /// 111.319 = 5065.01, stored as 5065, so coordinates in the same cell share one key.
        /// </summary>
        private const Double ConversionScale = 111.319; // = 0.001 * OneMeterScale

        //------------------ Instance variables -------------------------
        MainForm MForm;

        //------------------- Data variables -------------------------
        // Dictionary of RailRoad names, used for creating the set of RailRoad files. RailRoads.txt lists them all.
        internal SortedDictionary<String, Int32> RailRoadNamesDictionary;
        // RailRoad arrays loaded from data files.
        RailRoadRec[] RailRoadArray;
        /// <summary>
        /// Number of filled entries in RailRoadArray. The array is larger because the Add methods
        /// grow it in blocks, so loops must stop at this count rather than at Length; the other two
        /// Last counters work the same way.
        /// </summary>
        Int32 RailRoadArrayLast;
        /// <summary>
        /// Unique vertices. In imported data they are in dictionary-key order, not file order, so a
        /// railroad's path exists only through VertexIndexArray.
        /// </summary>
        VertexRec[] VertexArray;
        Int32 VertexArrayLast;
        /// <summary>
        /// Positions into VertexArray listed in path order. Each RailRoadRec names an inclusive
        /// BeginVertex..EndVertex range of this array, and a vertex shared by several railroads
        /// appears here once per use.
        /// </summary>
        Int32[] VertexIndexArray;
        Int32 VertexIndexArrayLast;
        // Used only when importing data
        SortedDictionary<UInt64, VertexRec> VertexDictionary;
        /// <summary>
        /// Maps each quantized coordinate key to its position in VertexArray; it is filled by the
        /// first import pass and read by the second.
        /// </summary>
        SortedDictionary<UInt64, Int32> VertexIndexDictionary;

        //============== The Constructor ======================
        /// <summary>Empty constructor -- Not to be used</summary>
        private RailRoads() { }

        //============== Public methods Start Here ======================

        /// <summary>Constructor: Save the MainForm reference</summary>
        public RailRoads(MainForm UseForm)
        {
            // MForm supplies the map data directory that every file read and text write path is
            // built from.
            MForm = UseForm;
        }

        /// <summary>Release all data and reset the settings flags</summary>
        internal void FreeEverything()
        {
            // Data Arrays
            RailRoadArray = null;
            // Counts are reset with the arrays so the Add methods allocate fresh arrays on next
            // use and DataIsLoaded reports false. The import dictionaries and
            // RailRoadNamesDictionary are left as they are.
            RailRoadArrayLast = 0;
            VertexArray = null;
            VertexArrayLast = 0;
            VertexIndexArray = null;
            VertexIndexArrayLast = 0;
        }

        /// <summary>Check that the RailRoad data has been loaded</summary>
        internal Boolean DataIsLoaded()
        {
            // Loaded means at least one railroad record exists. The vertex arrays are not checked
            // here; ReadAndSetupData clears everything unless all three files read and validate.
            if (RailRoadArray == null) { return false; }
            if (RailRoadArrayLast == 0) { return false; }
            return true;
        }

        /// <summary>Called from MapScreen to read in the current data</summary>
        internal Boolean ReadAndSetupData()
        {
            // Data Arrays and Settings
            FreeEverything();

            // The three files are read in this order, and DataLoadedIsValid then checks every
            // record against both vertex arrays, so all three must be present before validation. A
            // missing file returns false with no message.
            if (!ReadVertexesBinary(MForm.GetMapDataDirectory2() + "\\RailRoadsVertex.rnd"))
            {
                FreeEverything();
                return false;
            }
            if (!ReadVertexIndexesBinary(MForm.GetMapDataDirectory2() + "\\RailRoadsVertexIndex.rnd"))
            {
                FreeEverything();
                return false;
            }
            if (!ReadRailRoadRecsBinary(MForm.GetMapDataDirectory2() + "\\RailRoadsRecs.rnd"))
            {
                FreeEverything();
                return false;
            }
            if (!DataLoadedIsValid())
            {
                FreeEverything();
                String Message = "The map data for Railroads is not valid. You can download new map data on the map screen by going to the menu: File -> Download Map Data.";
                // This message appears only for data that was read but failed the range check;
                // open and read errors show their own messages from the Read methods.
                DialogResult Response = MessageBox.Show(Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Bounds are computed only after validation, because the Get methods index VertexArray
            // through VertexIndexArray and would throw on out-of-range records.
            SetUpMinMaxLongitude();
            SetUpMinMaxLatitude();
            return true;
        } //ReadAndSetupData()

        /// <summary>Add a new VertexRec to VertexArray</summary>
        internal Boolean AddVertexRec(VertexRec Rec)
        {
            // Allocate the array
            if (VertexArray == null)
            {
                // First use allocates 16384 slots, and the counter is reset so appending starts at
                // slot 0. A failure frees every array, not just this one.
                VertexArrayLast = 0;
                try
                {
                    VertexArray = new VertexRec[16384];
                }
                catch (Exception ex)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory for the RailRoad arrays.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            } //If the array has not been allocated

            // Add the data
            VertexArray[VertexArrayLast] = Rec;
            VertexArrayLast++;
            // Growth keeps at least one spare slot. When the count reaches Length - 1, another
            // 16384 entries are added: the 16383rd add makes the count 16383, and since 16383 + 1
            // >= 16384, Length becomes 32768 before the next write.
            if (VertexArrayLast + 1 >= VertexArray.Length)
            {
                try
                {
                    Array.Resize(ref VertexArray, VertexArray.Length + 16384);
                }
                catch (Exception ex)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory to resize the RailRoad arrays.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            } //If resize needed
            return true;
        }//AddVertexRec()

        /// <summary>Add a new vertex index to VertexIndexArray</summary>
        internal Boolean AddVertexIndex(Int32 Index)
        {
            // Allocate the array
            if (VertexIndexArray == null)
            {
                // Uses the same block scheme as AddVertexRec: 16384 initial Int32 slots, grown by
                // 16384 whenever only one free slot remains.
                VertexIndexArrayLast = 0;
                try
                {
                    VertexIndexArray = new Int32[16384];
                }
                catch (Exception ex)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory for the RailRoad arrays.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            } //If the array has not been allocated

            // Add the data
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
                    MessageBox.Show("Not enough memory to resize the RailRoad arrays.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            } //If resize needed
            return true;
        }//AddVertexIndex()

        /// <summary>Add a new RailRoadRec to RailRoadArray</summary>
        internal Boolean AddRailRoadRec(RailRoadRec Rec)
        {
            // Allocate the array
            if (RailRoadArray == null)
            {
                // Records use blocks of 1024; the growth test below keeps one spare slot just as
                // the vertex arrays do.
                RailRoadArrayLast = 0;
                try
                {
                    RailRoadArray = new RailRoadRec[1024];
                }
                catch (Exception ex)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory for the RailRoad arrays.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            } //If the array has not been allocated

            // Add the data
            if (Rec.Name == null) { return false; }
            // A record with a null Name was refused just above without taking a slot. It returns
            // false like an allocation failure, which stops ReadRailRoadRecsBinary and the import.
            RailRoadArray[RailRoadArrayLast] = Rec;
            RailRoadArrayLast++;
            if (RailRoadArrayLast + 1 >= RailRoadArray.Length)
            {
                try
                {
                    Array.Resize(ref RailRoadArray, RailRoadArray.Length + 1024);
                }
                catch (Exception ex)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory to resize the RailRoad arrays.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            } //If resize needed
            return true;
        }//AddRailRoadRec()


        /// <summary>Make the dictionary of RailRoad points from an .xyz text file.</summary>
        internal Boolean ImportVertexDictionaryFromXYZTextFile(String InFile)
        {
            // First import pass: reads every coordinate line and keeps one VertexRec per quantized
            // key. It then copies the survivors into VertexArray in key order and records each
            // key's array position in VertexIndexDictionary for the second pass.
            if (!File.Exists(InFile))
            {
                MessageBox.Show("The file was not found:\r\n" + InFile,
                    "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The dictionaries are recreated on each import, so keys from an earlier file cannot
            // mix with this one.
            VertexDictionary = new SortedDictionary<UInt64, VertexRec>();
            VertexIndexDictionary = new SortedDictionary<UInt64, int>();
            RailRoadNamesDictionary = new SortedDictionary<string, int>();
            StatusForm SF = new StatusForm();
            SF.Show();
            SF.Update();
            SF.ShowStatus("Making the dictionary...");

            // Counts are zeroed but allocated arrays are kept, so AddVertexRec overwrites an
            // existing VertexArray from slot 0 instead of reallocating.
            RailRoadArrayLast = 0;
            VertexArrayLast = 0;
            VertexIndexArrayLast = 0;
            Int32 TotalCoord = 0;
            Int32 TotalCoordAdded = 0;
            UInt64 DictKey = 1;

            Char[] Sep = new Char[1];
            Sep[0] = ';';
            Char[] Sep2 = new Char[1];
            Sep2[0] = '=';
            try
            {
                using (StreamReader SR = new StreamReader(InFile))
                {
                    // Write the data
                    String Railroad = "Unknown";
                    // Peek returns -1 at end of stream, which ends the loop. CheckEvents returning
                    // false aborts the whole import with false.
                    while (SR.Peek() >= 0)
                    {
                        // Check for program kill
                        if (!SF.CheckEvents()) { return false; }

                        String Line = SR.ReadLine();
                        Line = Line.Trim();
                        if (Line == "") { continue; }

                        if (Line.Contains("="))
                        {
                            // A DESCRIPTION= line starts a new railroad, so the name falls back to
                            // Unknown until a MARK1= line supplies one.
                            if (Line.Contains("DESCRIPTION="))
                            {
                                Railroad = "Unknown";
                                continue;
                            }
                            if (Line.Contains("MARK1="))
                            {
                                // The name is the text after the first '='; a bare MARK1= still
                                // splits into two parts and gives an empty name. A new name is
                                // added with a count of 0 and the line is skipped. A name seen
                                // before falls through to the coordinate checks below.
                                String[] Words = Line.Split(Sep2);
                                if (Words.Length < 2) { Railroad = "Unknown"; }
                                else { Railroad = Words[1].Trim(); }
                                if (!RailRoadNamesDictionary.ContainsKey(Railroad))
                                {
                                    RailRoadNamesDictionary.Add(Railroad, 0);
                                    continue;
                                }
                            }
                        }

                        // Coordinate lines hold longitude then latitude separated by ';',
                        // converted by the Utility methods below. Only the first two fields are
                        // used.
                        if (!Line.Contains(";")) { continue; }

                        String[] SplitLine = Line.Split(Sep);
                        if (SplitLine.Length < 2) { continue; }
                        String LongS = SplitLine[0];
                        String LatS = SplitLine[1];

                        Double Lon = Utility.GetLongFromDegreeMinSec(LongS);
                        // A result above 999 is treated as a bad value: the raw text and the
                        // result are shown in the status window, and the line is skipped without
                        // counting toward TotalCoord.
                        if (Lon > 999)
                        {
                            SF.ShowStatus("LongS: " + LongS);
                            SF.ShowStatus("Lon: " + Lon.ToString("N5"));
                            continue;
                        }

                        Double Lat = Utility.GetLatFromDegreeMinSec(LatS);
                        if (Lat > 999)
                        {
                            SF.ShowStatus("LatS: " + LatS);
                            SF.ShowStatus("Lat: " + Lat.ToString("N5"));
                            continue;
                        }

                        // Signed degree copies are kept because Lon and Lat are converted to
                        // radians below, while the key must be built from degrees.
                        Double DLat = Lat;
                        Double DLon = Lon;
                        VertexRec Vert = new VertexRec();
                        Vert.Lat = (Single)Lat;
                        Vert.Lon = (Single)Lon;

                        // Converts degrees to radians (pi/180), then forms a point on the unit
                        // sphere. Longitude 0 and latitude 0 give X 0, Y 0, Z 1; latitude 90 gives
                        // Y 1.
                        Lon *= 0.017453292519943295;
                        Lat *= 0.017453292519943295;
                        Vert.X = (Single)(Math.Sin(Lon) * Math.Cos(Lat));
                        Vert.Y = (Single)(Math.Sin(Lat));
                        Vert.Z = (Single)(Math.Cos(Lon) * Math.Cos(Lat));

                        // Each key half is the truncated absolute value times ConversionScale,
                        // with bit 31 (0x80000000) set for negative values so that -45.5 and 45.5
                        // get different codes. For example, latitude -45.5 gives 5065 | 0x80000000
                        // = 2147488713.
                        UInt64 UILat;
                        UInt64 UILon;
                        Double DDLat, DDLon;
                        if (DLat < 0)
                        {
                            DDLat = -DLat * ConversionScale;
                            UILat = (UInt64)DDLat;
                            UILat |= (UInt64)(UInt32.MaxValue >> 1) + 1;
                        }
                        else { UILat = (UInt64)(DLat * ConversionScale); }
                        if (DLon < 0)
                        {
                            DDLon = -DLon * ConversionScale;
                            UILon = (UInt64)DDLon;
                            UILon |= (UInt64)(UInt32.MaxValue >> 1) + 1;
                        }
                        else { UILon = (UInt64)(DLon * ConversionScale); }

                        // The latitude code goes in the upper 32 bits and the longitude code in
                        // the lower 32, so dictionary order is by latitude code first. Positive
                        // codes sort before negative ones because of the set bit.
                        DictKey = UILat << 32;
                        DictKey |= UILon;
                        TotalCoord++;
                        // The first coordinate seen in a grid cell wins. Later ones in the same
                        // cell count toward TotalCoord but are dropped, which is how repeated and
                        // nearby points collapse to one vertex.
                        if (!VertexDictionary.ContainsKey(DictKey))
                        {
                            TotalCoordAdded++;
                            VertexDictionary.Add(DictKey, Vert);
                        }
                    }//while Peek()
                }//using
            }//try
            catch (Exception ex)
            {
                MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // SortedDictionary enumerates in ascending key order, so VertexArray follows key
            // order, and each key's position is VertexArrayLast - 1 right after its AddVertexRec.
            foreach (KeyValuePair<UInt64, VertexRec> KVP in VertexDictionary)
            {
                AddVertexRec(KVP.Value);
                VertexIndexDictionary.Add(KVP.Key, VertexArrayLast - 1);
            }

            // The status window lists the sorted railroad names and counts. The message box
            // repeats the two coordinate totals, so their difference shows how many points were
            // merged.
            SF.ShowStatus(" ");
            SF.ShowStatus(" ");
            SF.ShowStatus(" ");
            SF.ShowStatus(" ");
            SF.ShowStatus("Sorted railroad names:");
            foreach (KeyValuePair<String, Int32> KVP in RailRoadNamesDictionary)
            {
                SF.ShowStatus(KVP.Key);
            }
            SF.ShowStatus(" ");
            SF.ShowStatus(" ");
            SF.ShowStatus(" ");
            SF.ShowStatus(" ");
            SF.ShowStatus("VertexArrayLast: " + VertexArrayLast.ToString("N0"));
            SF.ShowStatus("VertexIndexArrayLast: " + VertexIndexArrayLast.ToString("N0"));
            SF.ShowStatus("TotalCoordinates: " + TotalCoord.ToString("N0"));
            SF.ShowStatus("TotalCoordinatesAdded: " + TotalCoordAdded.ToString("N0"));
            MessageBox.Show("TotalCoordinates: " + TotalCoord.ToString("N0") + "\r\nTotalCoordinatesAdded: " + TotalCoordAdded.ToString("N0"), "GeigerGraph", MessageBoxButtons.OK);
            return true;
        }//ImportVertexDictionaryFromXYZTextFile()

        /// <summary>Read RailRoad data from an .xyz text file and set up the Binary form</summary>
        internal Boolean ImportFromXYZTextFile(String InFile)
        {
            // Second import pass: the file is read again, and each coordinate is turned into the
            // same key and replaced by its VertexArray position. DESCRIPTION= lines split the
            // resulting index list into RailRoadRec ranges.
            UInt64 DictKey = 1;
            if (!File.Exists(InFile)) 
            {
                MessageBox.Show("The file was not found:\r\n" + InFile,
                    "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false; 
            }

            // The first pass must run before this loop, because it builds VertexIndexDictionary,
            // which the lookup below needs.
            if (!ImportVertexDictionaryFromXYZTextFile(InFile))
            { return false; }

            StatusForm SF = new StatusForm();
            SF.Show();
            SF.Update();

            // VertexArray from the first pass is kept; only the records and the index list
            // restart.
            RailRoadArrayLast = 0;
            VertexIndexArrayLast = 0;
            Char[] Sep = new Char[1];
            Sep[0] = ';';
            Char[] Sep2 = new Char[1];
            Sep2[0] = '=';
            try
            {
                using (StreamReader SR = new StreamReader(InFile))
                {
                    // Write the data
                    RailRoadRec NewRec = new RailRoadRec();
                    // BeginVertex -1 marks that no DESCRIPTION= line has been seen yet, so nothing
                    // before the first one is closed as a record.
                    NewRec.BeginVertex = -1;
                    NewRec.Name = "";
                    while (SR.Peek() >= 0)
                    {
                        // Check for program kill
                        if (!SF.CheckEvents()) { return false; }

                        String Line = SR.ReadLine();
                        Line = Line.Trim();
                        if (Line == "") { continue; }

                        if (Line.Contains("="))
                        {
                            if (Line.Contains("DESCRIPTION="))
                            {
                                // Closes the previous record if it gained at least one index since
                                // its start. For example, Begin 120 with the count now 135 gives
                                // EndVertex 134; a record with no coordinates is dropped. The new
                                // record starts at the current count.
                                if (NewRec.BeginVertex >= 0)
                                {
                                    if (NewRec.BeginVertex != VertexIndexArrayLast)
                                    {
                                        NewRec.EndVertex = VertexIndexArrayLast - 1;
                                        SF.ShowStatus("Added RailRoadRec: " + NewRec.Name);
                                        if (!AddRailRoadRec(NewRec)) { return false; }
                                    }
                                }
                                NewRec = new RailRoadRec();
                                NewRec.Name = "";
                                NewRec.BeginVertex = VertexIndexArrayLast;
                            }

                            // MARK1= names the open record; a later MARK1= within the same record
                            // replaces the name.
                            if (Line.Contains("MARK1="))
                            {
                                String[] Words = Line.Split(Sep2);
                                if (Words.Length >= 2)
                                { NewRec.Name = Words[1].Trim(); }
                            }
                        }

                        if (!Line.Contains(";")) { continue; }

                        String[] SplitLine = Line.Split(Sep);
                        if (SplitLine.Length < 2) { continue; }
                        String LongS = SplitLine[0];
                        String LatS = SplitLine[1];

                        Double Lon = Utility.GetLongFromDegreeMinSec(LongS);
                        if (Lon > 999)
                        {
                            SF.ShowStatus("LongS: " + LongS);
                            SF.ShowStatus("Lon: " + Lon.ToString("N5"));
                            continue;
                        }

                        Double Lat = Utility.GetLatFromDegreeMinSec(LatS);
                        if (Lat > 999)
                        {
                            SF.ShowStatus("LatS: " + LatS);
                            SF.ShowStatus("Lat: " + Lat.ToString("N5"));
                            continue;
                        }

                        UInt64 UILat;
                        UInt64 UILon;
                        Double DDLat, DDLon;
                        if (Lat < 0)
                        {
                            DDLat = -Lat * ConversionScale;
                            UILat = (UInt64)DDLat;
                            UILat |= (UInt64)(UInt32.MaxValue >> 1) + 1;
                        }
                        else { UILat = (UInt64)(Lat * ConversionScale); }
                        if (Lon < 0)
                        {
                            DDLon = -Lon * ConversionScale;
                            UILon = (UInt64)DDLon;
                            UILon |= (UInt64)(UInt32.MaxValue >> 1) + 1;
                        }
                        else { UILon = (UInt64)(Lon * ConversionScale); }

                        DictKey = UILat << 32;
                        DictKey |= UILon;
                        // The key is built by the same steps as in the first pass, so it finds the
                        // vertex stored there. An absent key throws KeyNotFoundException, which is
                        // caught below and reported as a read error.
                        Int32 Ind = VertexIndexDictionary[DictKey];
                        AddVertexIndex(Ind);
                    }//while Peek()

                    // Closes the final record, which has no following DESCRIPTION= line, if its
                    // start is below the current count.
                    if (NewRec.BeginVertex + 1 <= VertexIndexArrayLast)
                    {
                        NewRec.EndVertex = VertexIndexArrayLast - 1;
                        if (!AddRailRoadRec(NewRec)) { return false; }
                    }
                }//using
            }//try
            catch (Exception ex)
            {
                MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            SF.ShowStatus("VertexIndexArrayLast: " + VertexIndexArrayLast.ToString("N0"));
            return true;
        }//ImportFromXYZTextFile()

        /// <summary>Save the data to the found Data directory as text files</summary>
        internal Boolean SaveDataToTextFiles()
        {
            // Writes three tab-separated text files mirroring the binary ones, without end
            // markers: records as name, begin and end; vertices as latitude and longitude with six
            // decimals in the current culture's number format; and one vertex index per line.
            Int32 i;

            // Write the RailRoadRec array as text
            try
            {
                using (StreamWriter SW = new StreamWriter(MForm.GetMapDataDirectory2() + "\\RailRoadsRecs.txt"))
                {
                    for (i = 0; i < RailRoadArrayLast; i++)
                    {
                        String Text = RailRoadArray[i].Name +
                            "\t" + RailRoadArray[i].BeginVertex.ToString() +
                            "\t" + RailRoadArray[i].EndVertex.ToString();
                        SW.WriteLine(Text);
                    }//for i
                }//using
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: Could not write the Railroad data to the file.\r\n" + ex.Message, "GeigerGraph",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Write the VertexArray as text
            try
            {
                using (StreamWriter SW = new StreamWriter(MForm.GetMapDataDirectory2() + "\\RailRoadsVertex.txt"))
                {
                    for (i = 0; i < VertexArrayLast; i++)
                    {
                        String Text = VertexArray[i].Lat.ToString("N6") + "\t" + VertexArray[i].Lon.ToString("N6");
                        SW.WriteLine(Text);
                    }//for i
                }//using
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: Could not write the Railroad vertex data to the file.\r\n" + ex.Message, "GeigerGraph",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Write the VertexIndesArray as text
            try
            {
                using (StreamWriter SW = new StreamWriter(MForm.GetMapDataDirectory2() + "\\RailRoadsVertexIndex.txt"))
                {
                    for (i = 0; i < VertexIndexArrayLast; i++)
                    {
                        String Text = VertexIndexArray[i].ToString();
                        SW.WriteLine(Text);
                    }//for i
                }//using
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: Could not write the Railroad vertex Index data to the file.\r\n" + ex.Message, "GeigerGraph",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }//SaveDataToTextFiles()

        /// <summary>Writes the VertexArray out as binary data</summary>
        internal Boolean WriteVertexesBinary(String FileName)
        {
            // Binary vertex layout is one Single latitude and one Single longitude per vertex. X,
            // Y and Z are left out because ReadVertexesBinary recomputes them. FileMode.Create
            // replaces any existing file.
            FileStream FS;
            try
            {
                FS = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.None);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not open the RailroadsVertex.rnd file to write.\r\n" + ex.Message, "GeigerGraph",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }//catch
            // Disposing the BinaryWriter at the end of the using block also closes FS.
            System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
            using (BinaryWriter BW = new BinaryWriter(FS, enc))
            {
                for (Int32 i = 0; i < VertexArrayLast; i++)
                {
                    BW.Write(VertexArray[i].Lat);
                    BW.Write(VertexArray[i].Lon);
                }
                // The pair 1000, 1000 works as a terminator because ReadVertexesBinary stops at a
                // latitude above 999, which no real latitude reaches.
                BW.Write((Single)1000);  //An end-of file signal
                BW.Write((Single)1000);  //An end-of file signal
            }//using
            return true;
        }//WriteVertexesBinary()

        /// <summary>Writes the VertexIndexArray out as binary data</summary>
        internal Boolean WriteVertexIndexesBinary(String FileName)
        {
            // Layout is one Int32 per entry followed by -1. The reader stops at the first negative
            // value, and a valid index is never negative.
            FileStream FS;
            try
            {
                FS = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.None);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not open the RailroadsVertexIndex.rnd file to write.\r\n" + ex.Message, "GeigerGraph",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }//catch
            System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
            using (BinaryWriter BW = new BinaryWriter(FS, enc))
            {
                for (Int32 i = 0; i < VertexIndexArrayLast; i++)
                {
                    BW.Write(VertexIndexArray[i]);
                }
                BW.Write(-1);  //An end-of file signal
            }//using
            return true;
        }//WriteVertexIndexesBinary()

        /// <summary>Writes the RailRoadRecs array out as binary data</summary>
        internal Boolean WriteRailRoadsBinary(String FileName)
        {
            // Each record is written as a length-prefixed UTF-8 Name string, then BeginVertex and
            // EndVertex as Int32. The bounds are not stored; ReadAndSetupData rebuilds them after
            // loading.
            FileStream FS;
            try
            {
                FS = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.None);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not open the RailroadRecs.rnd file to write.\r\n" + ex.Message, "GeigerGraph",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }//catch
            System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
            using (BinaryWriter BW = new BinaryWriter(FS, enc))
            {
                for (Int32 i = 0; i < RailRoadArrayLast; i++)
                {
                    BW.Write(RailRoadArray[i].Name);
                    BW.Write(RailRoadArray[i].BeginVertex);
                    BW.Write(RailRoadArray[i].EndVertex);
                }
                // The reader reads this string as a name, then stops at the negative BeginVertex
                // that follows, so the last -1 is never read.
                BW.Write("End of Data");    //An end-of file signal
                BW.Write(-1);  //An end-of file signal
                BW.Write(-1);  //An end-of file signal
            }//using
            return true;
        }//WriteRailRoadsBinary()

        /// <summary>Reads the RailRoadRec array in binary data</summary>
        internal Boolean ReadRailRoadRecsBinary(String FileName)
        {
            // The count reset lets AddRailRoadRec write from slot 0. When called from
            // ReadAndSetupData, the arrays are already null after FreeEverything, so a fresh array
            // is allocated.
            RailRoadArrayLast = 0;

            // A missing file returns false with no message; ReadAndSetupData then frees
            // everything.
            if (!File.Exists(FileName)) { return false; }
            FileStream FS;
            try
            {
                FS = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (Exception ex)
            {
                FreeEverything();
                MessageBox.Show("Could not open the RailroadRecs.rnd file to read.\r\n" + ex.Message, "GeigerGraph",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }//catch
            // Read the records
            System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
            try
            {
                using (BinaryReader BR = new BinaryReader(FS, enc))
                {
                    Boolean EndOfData = false;
                    RailRoadRec NewRec = new RailRoadRec();
                    while (!EndOfData)
                    {
                        // The name is read before the begin value because the writer puts the
                        // marker string first. A negative BeginVertex then stops the loop before
                        // EndVertex is read. A file cut off before its marker throws
                        // EndOfStreamException, which goes to the catch.
                        NewRec.Name = BR.ReadString();
                        NewRec.BeginVertex = BR.ReadInt32();
                        if (NewRec.BeginVertex < 0) { EndOfData = true; continue; }
                        NewRec.EndVertex = BR.ReadInt32();
                        if (!AddRailRoadRec(NewRec)) { return false; }
                    }
                }//using
            }//try
            catch (Exception ex)
            {
                FreeEverything();
                MessageBox.Show("There was an error reading the RailroadRecs.rnd file.\r\n" + ex.Message, "GeigerGraph",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }//catch
            return true;
        }//ReadRailRoadsBinary()

        /// <summary>Reads the VertexArray in binary data</summary>
        internal Boolean ReadVertexesBinary(String FileName)
        {
            // Only latitude and longitude are on disk, so the unit-sphere vector used by Draw is
            // rebuilt for each vertex with the same formula as the import.
            VertexArrayLast = 0;

            if (!File.Exists(FileName)) { return false; }
            FileStream FS;
            try
            {
                FS = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (Exception ex)
            {
                FreeEverything();
                MessageBox.Show("Could not open the RailroadsVertex.rnd file to read.\r\n" + ex.Message, "GeigerGraph",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }//catch
            // Read the records
            System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
            try
            {
                using (BinaryReader BR = new BinaryReader(FS, enc))
                {
                    VertexRec NewRec = new VertexRec();
                    while (true)
                    {
                        // A latitude above 999 is the end marker written by WriteVertexesBinary,
                        // so its paired longitude is left unread.
                        NewRec.Lat = BR.ReadSingle();
                        if (NewRec.Lat > 999) { break; }
                        NewRec.Lon = BR.ReadSingle();

                        Double Lon = NewRec.Lon * 0.017453292519943295;
                        Double Lat = NewRec.Lat * 0.017453292519943295;
                        NewRec.X = (Single)(Math.Sin(Lon) * Math.Cos(Lat));
                        NewRec.Y = (Single)(Math.Sin(Lat));
                        NewRec.Z = (Single)(Math.Cos(Lon) * Math.Cos(Lat));

                        // Add the new Rec
                        if (!AddVertexRec(NewRec)) { return false; }
                    }//while true
                }//using
            }//try
            catch (Exception ex)
            {
                FreeEverything();
                MessageBox.Show("There was an error reading the RailroadsVertex.rnd file.\r\n" + ex.Message, "GeigerGraph",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }//catch
            return true;
        }//ReadVertexesBinary()

        /// <summary>Reads the VertexIndexArray in binary data</summary>
        internal Boolean ReadVertexIndexesBinary(String FileName)
        {
            // Reads Int32 values until the first negative one. The -1 written by
            // WriteVertexIndexesBinary ends the loop; a file without it throws at end of stream
            // and is reported as a read error.
            VertexIndexArrayLast = 0;

            if (!File.Exists(FileName)) { return false; }
            FileStream FS;
            try
            {
                FS = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (Exception ex)
            {
                FreeEverything();
                MessageBox.Show("Could not open the RailroadsVertexIndex.rnd file to read.\r\n" + ex.Message, "GeigerGraph",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }//catch
            // Read the records
            System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
            try
            {
                using (BinaryReader BR = new BinaryReader(FS, enc))
                {
                    while (true)
                    {
                        Int32 LastIndex = BR.ReadInt32();
                        if (LastIndex >= 0)  // While not an EOF
                        {
                            if (!AddVertexIndex(LastIndex)) { return false; }
                            continue;
                        }
                        break; // We are at the end of the data
                    }//while true
                }//using
            }//try
            catch (Exception ex)
            {
                FreeEverything();
                MessageBox.Show("There was an error reading the RailroadsVertexIndex.rnd file.\r\n" + ex.Message, "GeigerGraph",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }//catch
            return true;
        }//ReadVertexIndexesBinary()

        /// <summary>Do the actual Railroads plotting on the 2D map using the current orientation of the globe view</summary>
        internal void Draw(GeoView View, Graphics DrawGraphics, Int32 Height, Int32 Width, PixelArrays Pixels)
        {
            // Globe view: each vertex's stored unit vector is projected through View.ProjectTo2D
            // and placed relative to the screen centre. Records are culled first by their stored
            // bounds, which SetUpMinMaxLongitude and SetUpMinMaxLatitude must already have filled.
            if (RailRoadArrayLast == 0) { return; }
            // Half1 and Half2 are the screen centre, computed by a right shift: a width of 801
            // gives Half1 400.
            Int32 Half2 = Height >> 1;
            Int32 Half1 = Width >> 1;
            Vector3 Vec = new Vector3();
            Vector3 Vec2 = new Vector3();

            using (Pen BlackPen = new Pen(Brushes.Black))
            { 
                // Using this non-zero width enables anti-aliasing
                BlackPen.Width = 1;
                BlackPen.LineJoin = LineJoin.Round;
                BlackPen.DashStyle = DashStyle.DashDot;
                BlackPen.Width = 1;
                for (Int32 i = 0; i < RailRoadArrayLast; i++)
                {
                    RailRoadRec rail = RailRoadArray[i];
                    //Does this part of the globe face longitude view they are looking at?
                    if (Math.Abs(-View.SpinLong - rail.MinLong) > 70 && Math.Abs(-View.SpinLong - rail.MaxLong) > 70) { continue; }
                    if (Math.Abs(View.SpinLat - rail.MinLat) > 70 && Math.Abs(View.SpinLat - rail.MaxLat) > 70) { continue; }

                    // Set to draw the union of the places it hits: a distortion effect.
                    Pixels.SetToStart();
                    // Bounds start at 10000 and -1 so the first point sets them, and the test
                    // below rejects a record whose points all lie left of or above the drawing
                    // area.
                    Int32 MinX = 10000; Int32 MaxX = -1;
                    Int32 MinY = 10000; Int32 MaxY = -1;
                    for (Int32 j = rail.BeginVertex; j <= rail.EndVertex; j++)
                    {
                        // Path order comes from VertexIndexArray; the vertex itself may be shared
                        // with other railroads.
                        VertexRec Point = VertexArray[VertexIndexArray[j]];
                        Vec2.X = Point.X; Vec2.Y = Point.Y; Vec2.Z = Point.Z;
                        View.ProjectTo2D(Vec2, ref Vec);
                        // Projected X and Y are subtracted from the centre, so a positive
                        // projected X lands left of centre and a positive projected Y lands above
                        // it.
                        Int32 X = (Int32)Math.Round(Half1 - Vec.X);
                        Int32 Y = (Int32)Math.Round(Half2 - Vec.Y);
                        if (X < MinX) { MinX = X; } if (X > MaxX) { MaxX = X; }
                        if (Y < MinY) { MinY = Y; } if (Y > MaxY) { MaxY = Y; }
                        // A false return from AddPixels ends the whole Draw call, not just this
                        // railroad, and the remaining records stay undrawn.
                        if (!Pixels.AddPixels(X, Y)) { return; }
                    }

                    // Check if we are outside the drawing area: MaxX >= 0 and MaxY >= 0 is a backside check.
                    if (MaxX >= 0 && MaxY >= 0 && MinX <= Width && MinY <= Height)
                    {
                        // We have some place in the Pixels to draw, so create an array and draw the lines
                        Int32 Num = Pixels.NumberOfPixels();
                        // The polyline is taken from Pixels by its own count, not by the vertex
                        // range. A single point is drawn as a zero-length line because DrawLines
                        // needs at least two points.
                        if (Num >= 1)
                        { 
                            Point[] Points = new Point[Num];
                            for (Int32 j = 0; j < Num; j++)
                            {
                                Points[j].X = Pixels.GetXPixel(j);
                                Points[j].Y = Pixels.GetYPixel(j);
                            }
                            if (Num == 1) { DrawGraphics.DrawLine(BlackPen, Points[0], Points[0]); }
                            else { DrawGraphics.DrawLines(BlackPen, Points); }
                        }//If Num
                    }//if worth drawing
                }//for
            }//using BlackPen
        }
        /// <summary>Do the actual Railroads plotting on the 2D map using the current orientation of the globe view</summary>
        internal void DrawDetailed(GeoView View, Graphics DrawGraphics, Int32 Height, Int32 Width, PixelArrays Pixels)
        {
            // Detailed view: instead of the globe projection, offsets in degrees from the view
            // centre are scaled linearly. The same culling, bounds test and pixel handling as Draw
            // apply.
            if (RailRoadArrayLast == 0) { return; }
            Int32 Half2 = Height >> 1;
            Int32 Half1 = Width >> 1;

            using (Pen BlackPen = new Pen(Brushes.Black))
            {
                // Using this non-zero width enables anti-aliasing
                BlackPen.Width = 1;
                BlackPen.LineJoin = LineJoin.Round;
                BlackPen.DashStyle = DashStyle.DashDot;
                BlackPen.Width = 1;

                for (Int32 i = 0; i < RailRoadArrayLast; i++)
                {
                    RailRoadRec Rec = RailRoadArray[i];

                    // Does this part of the globe face longitude view they are looking at?
                    if (Math.Abs(-View.SpinLong - Rec.MinLong) > 70 && Math.Abs(-View.SpinLong - Rec.MaxLong) > 70) { continue; }
                    if (Math.Abs(View.SpinLat - Rec.MinLat) > 70 && Math.Abs(View.SpinLat - Rec.MaxLat) > 70) { continue; }

                    // Set to draw the union of the places it hits: a distortion effect.
                    Pixels.SetToStart();
                    Int32 MinX = 10000; Int32 MaxX = -1;
                    Int32 MinY = 10000; Int32 MaxY = -1;
                    for (Int32 j = Rec.BeginVertex; j <= Rec.EndVertex; j++)
                    {
                        VertexRec Point = VertexArray[VertexIndexArray[j]];
                        const Double Mul = 0.12; //Adjust this multiplier to make the detailed lines fit better
                        // For example, Lon 10.5 with SpinLong -10 and Scale 100 gives dx = 0.5 *
                        // 100 * 0.12 = 6, so X = Half1 + 6. Lat 50.25 with SpinLat 50 gives dy =
                        // 3, so Y = Half2 - 3, with north up.
                        Double dx = (Point.Lon - -View.SpinLong) * View.Scale * Mul;
                        Double dy = (Point.Lat - View.SpinLat) * View.Scale * Mul;
                        Int32 X = (Int32)Math.Round(Half1 + dx);
                        Int32 Y = (Int32)Math.Round(Half2 - dy);
                        if (X < MinX) { MinX = X; } if (X > MaxX) { MaxX = X; }
                        if (Y < MinY) { MinY = Y; } if (Y > MaxY) { MaxY = Y; }
                        // As in Draw, a false return here stops all further railroads for this
                        // call.
                        if (!Pixels.AddPixels(X, Y)) { return; }
                    }

                    // See if we are outside the drawing area.
                    if (MaxX >= 0 && MaxY >= 0 && MinX <= Width && MinY <= Height)
                    {
                        // We have some place in the Pixels to draw, so create an array and draw the lines
                        Int32 Num = Pixels.NumberOfPixels();
                        // Same drawing rule as Draw: a lone point becomes a zero-length line, and
                        // longer runs become a polyline.
                        if (Num >= 1)
                        {
                            Point[] Points = new Point[Num];
                            for (Int32 j = 0; j < Num; j++)
                            {
                                Points[j].X = Pixels.GetXPixel(j);
                                Points[j].Y = Pixels.GetYPixel(j);
                            }
                            if (Num == 1) { DrawGraphics.DrawLine(BlackPen, Points[0], Points[0]); }
                            else { DrawGraphics.DrawLines(BlackPen, Points); }
                        }//If Num
                    }//if worth drawing
                }//for
            }//using
        }//DrawDetailed()

        //============== Private methods Start Here ======================

        /// <summary>Get the minimum value of Longitude of the RailRoadRec</summary>
        internal Single GetMinLongitude(RailRoadRec Rec)
        {
            // Scans the record's inclusive index range. With nothing to scan (null arrays or
            // BeginVertex greater than EndVertex), the result stays 1000, so together with the
            // -1000 maximum the culling test skips the record for any ordinary view centre.
            if (VertexArray == null) { return 1000; }
            if (VertexIndexArray == null) { return 1000; }
            Single MinLongitude = 1000;
            for (Int32 i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
            {
                if (MinLongitude > VertexArray[VertexIndexArray[i]].Lon) { MinLongitude = VertexArray[VertexIndexArray[i]].Lon; }
            }
            return MinLongitude;
        }
        /// <summary>Get the maximum value of Longitude of the RailRoadRec</summary>
        internal Single GetMaxLongitude(RailRoadRec Rec)
        {
            // Mirror of GetMinLongitude, starting at -1000; an empty range returns that value
            // unchanged.
            if (VertexArray == null) { return -1000; }
            Single MaxLongitude = -1000;
            for (Int32 i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
            {
                if (MaxLongitude < VertexArray[VertexIndexArray[i]].Lon) { MaxLongitude = VertexArray[VertexIndexArray[i]].Lon; }
            }
            return MaxLongitude;
        }
        /// <summary>Get the minimum value of Latitude of the RailRoadRec</summary>
        internal Single GetMinLatitude(RailRoadRec Rec)
        {
            // Same scan over latitude; 1000 is returned when there is nothing to scan.
            if (VertexArray == null) { return 1000; }
            if (VertexIndexArray == null) { return 1000; }
            Single MinLatitude = 1000;
            for (Int32 i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
            {
                if (MinLatitude > VertexArray[VertexIndexArray[i]].Lat) { MinLatitude = VertexArray[VertexIndexArray[i]].Lat; }
            }
            return MinLatitude;
        }
        /// <summary>Get the maximum value of Latitude of the RailRoadRec</summary>
        internal Single GetMaxLatitude(RailRoadRec Rec)
        {
            // Same scan for the largest latitude, starting at -1000.
            if (VertexArray == null) { return -1000; }
            Single MaxLatitude = -1000;
            for (Int32 i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
            {
                if (MaxLatitude < VertexArray[VertexIndexArray[i]].Lat) { MaxLatitude = VertexArray[VertexIndexArray[i]].Lat; }
            }
            return MaxLatitude;
        }

        /// <summary>Sets up the min and max values of the Longitude for each record. This enables a speedup</summary>
        internal void SetUpMinMaxLongitude()
        {
            // Stores each record's longitude bounds in place. It must run after the vertices and
            // indexes are loaded and validated, and before Draw or DrawDetailed use the bounds.
            for (Int32 i = 0; i < RailRoadArrayLast; i++)
            {
                RailRoadArray[i].MinLong = GetMinLongitude(RailRoadArray[i]);
                RailRoadArray[i].MaxLong = GetMaxLongitude(RailRoadArray[i]);
            }
        }//SetUpMinMaxLongitude()

        /// <summary>Sets up the min and max values of the Latitude for each record. This enables a speedup</summary>
        internal void SetUpMinMaxLatitude()
        {
            // Latitude counterpart of SetUpMinMaxLongitude, with the same ordering requirement.
            for (Int32 i = 0; i < RailRoadArrayLast; i++)
            {
                RailRoadArray[i].MinLat = GetMinLatitude(RailRoadArray[i]);
                RailRoadArray[i].MaxLat = GetMaxLatitude(RailRoadArray[i]);
            }
        }//SetUpMinMaxLatitude()

        /// <summary>Make sure all the RailRoad data is within the range of ThePoint array</summary>
        internal Boolean DataLoadedIsValid()
        {
            try
            {
                // A missing array or a record with any bad range sets RailRoadArrayLast to 0,
                // which makes DataIsLoaded false and keeps Draw from indexing the arrays. An
                // exception returns false without changing the count.
                if (RailRoadArray == null) { RailRoadArrayLast = 0; return false; }
                if (VertexArray == null) { RailRoadArrayLast = 0; return false; }
                if (VertexIndexArray == null) { RailRoadArrayLast = 0; return false; }

                Int32 i;
                RailRoadRec Rec;
                for (i = 0; i < RailRoadArrayLast; i++)
                {
                    Rec = RailRoadArray[i];
                    if (!HasValidVertexes(Rec)) { RailRoadArrayLast = 0; return false; }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }//DataLoadedIsValid()

        /// <summary>Check that record has valid vertexes</summary>
        internal Boolean HasValidVertexes(RailRoadRec Rec)
        {
            // Each position in BeginVertex..EndVertex must lie in 0..VertexIndexArrayLast-1, and
            // the index stored there in 0..VertexArrayLast-1; for example, with 500 indexes,
            // EndVertex 500 fails. A record with BeginVertex greater than EndVertex has nothing to
            // check and passes.
            for (Int32 i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
            {
                if (i < 0) { return false; }
                if (i >= VertexIndexArrayLast) { return false; }
                if (VertexIndexArray[i] >= VertexArrayLast) { return false; }
                if (VertexIndexArray[i] < 0) { return false; }
            }
            return true;    
        }
    }//class RailRoads
}//namespace
