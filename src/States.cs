/*
 * Loads, imports, saves and draws state boundary polygons for a map view. Geometry lives in three
 * linked stores: VertexArray holds points with latitude, longitude and a unit-sphere X/Y/Z,
 * VertexIndexArray lists vertex slots in drawing order, and each StateRec covers an inclusive
 * BeginVertex..EndVertex run of VertexIndexArray. ReadAndSetupData fills these from three binary
 * files (vertices, then indexes, then records), checks every range and caches each record's
 * latitude/longitude bounds. The two import methods build the same stores from one text file in
 * two passes, and the Write and Save methods serialize them back. Draw projects each ring onto a
 * globe and DrawDetailed onto a flat latitude/longitude grid, both passing pixels through a shared
 * PixelArrays buffer before filling the polygon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TelvoTor
{
    class States
    {
        private const double OneMeterScale = 111319;
        /// <summary>
        /// ConversionScale is 111319 / 5000 = 22.2638 key units per degree; the import methods
        /// multiply degrees by it and round, so one key step is about 0.0449 degree.
        /// </summary>
        private const double ConversionScale = OneMeterScale / 5000.0;

        /// <summary>
        /// Source of GetMapDataDirectory2, the folder that ReadAndSetupData and the text savers
        /// build their file names from.
        /// </summary>
        private MainForm MForm;

        private bool DoingAlaska;

        /// <summary>
        /// Each array below is allocated in fixed-size blocks and has spare capacity; the matching
        /// ...Last field counts the entries in use, and every loop stops at that count rather than
        /// at Length.
        /// </summary>
        private StateRec[] StateArray;
        private int StateArrayLast;

        private VertexRec[] VertexArray;
        /// <summary>
        /// Entries are slots in VertexArray; a state's ring is
        /// VertexIndexArray[BeginVertex..EndVertex], so a point that several rings pass through can
        /// be stored once and referenced many times.
        /// </summary>
        private int[] VertexIndexArray;
        private int VertexArrayLast;
        private int VertexIndexArrayLast;

        // Used just for reading the data files
        private SortedDictionary<UInt64, VertexRec> VertexDictionary;
        /// <summary>
        /// VertexDictionary keeps the first VertexRec seen for each quantized key; this one maps
        /// the same key to that vertex's slot in VertexArray, which the second import pass needs in
        /// order to emit indexes.
        /// </summary>
        private SortedDictionary<UInt64, int> VertexIndexDictionary;

        /// <summary>
        /// Only stores the form; the arrays stay null until ReadAndSetupData or an import fills
        /// them, and Draw returns at once while StateArrayLast is 0.
        /// </summary>
        public States(MainForm UseForm)
        {
            this.MForm = UseForm;
        }

        /// <summary>
        /// Drops all three arrays and counters so the next Add call allocates fresh storage; the
        /// import dictionaries and DoingAlaska are left as they are.
        /// </summary>
        internal void FreeEverything()
        {
            StateArray = null;
            StateArrayLast = 0;
            VertexArray = null;
            VertexArrayLast = 0;
            VertexIndexArray = null;
            VertexIndexArrayLast = 0;
        }

        /// <summary>
        /// Loads one data set, Alaska or the other states, from three .rnd files in the map data
        /// directory, in the order vertices, indexes, records. Any read failure or failed
        /// validation frees all arrays and returns false; on success the cached bounds are filled
        /// and the arrays are ready to draw.
        /// </summary>
        internal bool ReadAndSetupData(bool Alaska)
        {
            DoingAlaska = Alaska;

            if (Alaska)
            {
                if (!ReadVertexesBinary(MForm.GetMapDataDirectory2() + "\\AlaskaVertex.rnd"))
                {
                    FreeEverything();
                    return false;
                }

                if (!ReadVertexIndexesBinary(MForm.GetMapDataDirectory2() + "\\AlaskaVertexIndex.rnd"))
                {
                    FreeEverything();
                    return false;
                }

                if (!ReadStateRecsBinary(MForm.GetMapDataDirectory2() + "\\AlaskaRecs.rnd"))
                {
                    FreeEverything();
                    return false;
                }
            }
            else
            {
                if (!ReadVertexesBinary(MForm.GetMapDataDirectory2() + "\\StateVertex.rnd"))
                {
                    FreeEverything();
                    return false;
                }

                if (!ReadVertexIndexesBinary(MForm.GetMapDataDirectory2() + "\\StateVertexIndex.rnd"))
                {
                    FreeEverything();
                    return false;
                }    

                if (!ReadStateRecsBinary(MForm.GetMapDataDirectory2() + "\\StateRecs.rnd"))
                {
                    FreeEverything();
                    return false;
                }    
            }

            // Validation waits until all three files are in, since record ranges refer to
            // VertexIndexArray and index values refer to VertexArray. Only this check shows a
            // message here; a missing file makes the reader return false with no message.
            if (!DataLoadedIsValid())
            {
                FreeEverything();
                String Mess = "The map data for States is not valid. You can download new map data on the map " +
                    "screen by going to the menu: File -> Download Map Data.";

                MessageBox.Show(Mess, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Bounds are computed only after validation, because the getters index the arrays
            // without bounds checks.
            SetUpMinMaxLongitude();
            SetUpMinMaxLatitude();
            
            return true;
        }

        /// <summary>
        /// Appends one vertex, allocating 32768 slots on first use and growing by 32768 more as the
        /// array fills; if memory runs out it calls FreeEverything, shows a message and returns
        /// false.
        /// </summary>
        internal bool AddVertexRec(VertexRec Rec)
        {
            // A null array means nothing is allocated. When the array exists but VertexArrayLast
            // was reset to 0 by a reader or import, appending overwrites the old contents from
            // slot 0 instead of reallocating.
            if (VertexArray == null)
            {
                VertexArrayLast = 0;
                try
                {
                    VertexArray = new VertexRec[32768];
                }
                catch (Exception E)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory for the State arrays.\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            VertexArray[VertexArrayLast] = Rec;
            VertexArrayLast++;
            // Growth happens while one slot is still free: with Length 32768, storing at slot
            // 32766 makes VertexArrayLast 32767, and 32767 + 1 >= 32768 triggers the resize to
            // 65536, so the next store never goes past the end.
            if ((VertexArrayLast + 1) >= VertexArray.Length)
            {
                try
                {
                    Array.Resize<VertexRec>(ref VertexArray, VertexArray.Length + 32768);
                }
                catch (Exception E)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory to resize the State arrays.\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same append-and-grow scheme as AddVertexRec for vertex slots, in blocks of 16384.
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
                catch (Exception E)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory for the State arrays.\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            VertexIndexArray[VertexIndexArrayLast] = Index;
            VertexIndexArrayLast++;
            if ((VertexIndexArrayLast + 1) >= VertexIndexArray.Length)
            {
                try
                {
                    Array.Resize<int>(ref VertexIndexArray, VertexIndexArray.Length + 16384);
                }
                catch (Exception E)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory to resize the State arrays.\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same append-and-grow scheme for records, in blocks of 256.
        /// </summary>
        internal bool AddStateRec(StateRec Rec)
        {
            if (StateArray == null)
            {
                StateArrayLast = 0;
                try
                {
                    StateArray = new StateRec[256];
                }
                catch (Exception E)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory for the State arrays.\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            // A record without a Name is refused with false and no message; the check comes after
            // allocation, so the array can exist with no entries in it.
            if (Rec.Name == null)
                return false;

            StateArray[StateArrayLast]= Rec;
            StateArrayLast++;
            if ((StateArrayLast + 1) >= StateArray.Length)
            {
                try
                {
                    Array.Resize<StateRec>(ref StateArray, StateArray.Length + 256);
                }
                catch (Exception E)
                {
                    FreeEverything();
                    MessageBox.Show("Not enough memory to resize the State arrays.\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// First import pass: reads the text file, keeps only ';' coordinate lines that follow a
        /// STATE= line naming Alaska, turns each into a VertexRec keyed by its quantized
        /// latitude/longitude, and keeps one vertex per key. The vertices are then copied into
        /// VertexArray in key order. ImportFromXYZTextFile calls this before its own pass over the
        /// same file.
        /// </summary>
        internal bool ImportVertexDictionaryFromXYZTextFile(String InFile)
        {
            if (!File.Exists(InFile))
            {
                MessageBox.Show("The file was not found:\r\n" + InFile, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // New dictionaries on every call, so keys from an earlier import do not carry into
            // this one.
            VertexDictionary = new SortedDictionary<UInt64, VertexRec>();
            VertexIndexDictionary = new SortedDictionary<UInt64, int>(); 
            StatusForm Status = new StatusForm();
            Status.Show();
            Status.Update();

            // Counters are reset but existing arrays are kept, so AddVertexRec overwrites from
            // slot 0.
            StateArrayLast = 0;
            VertexArrayLast = 0;
            VertexIndexArrayLast = 0;

            int TotalCoordinates = 0;
            int TotalCoordinatesAdded = 0;

            char[] Delimiter = { ';' };
            char[] Delimiter2 = { '=' };
            
            try
            {
                using (StreamReader Str = new StreamReader(InFile))
                {
                    String State = "Unknown";
                    while (Str.Peek() >= 0)
                    {
                        // When CheckEvents returns false the import ends with false before any
                        // vertex reaches VertexArray.
                        if (!Status.CheckEvents())
                            return false;
                        String Line = Str.ReadLine();
                        Line = Line.Trim();
                        if (Line == "")
                            continue;

                        String[] SS;
                        // The state name is the text between the first '=' and the next '=' or the
                        // end of the line, trimmed; it applies to every coordinate line until the
                        // next STATE= line.
                        if (Line.Contains("=") && Line.Contains("STATE="))
                        {
                            SS = Line.Split(Delimiter2);
                            if (SS.Length < 2)
                                State = "Unknown";
                            else
                                State = SS[1].Trim();
                            Status.ShowStatus("State: " + State);
                            continue;
                        }
                        // Coordinate lines are split on ';': the first field is longitude and the
                        // second latitude, both parsed by Utility from degree/minute/second text.
                        if (Line.Contains(";") && (State == "Alaska"))
                        {
                            SS = Line.Split(Delimiter);
                            if (SS.Length < 2)
                                continue;
                            String LongS = SS[0];
                            String LatS = SS[1];
                            double Long = Utility.GetLongFromDegreeMinSec(LongS);
                            // Values above 999 are treated as unusable: the raw text and value go
                            // to the status window and the line is skipped.
                            if (Long > 999)
                            {
                                Status.ShowStatus("LongS: " + LongS);
                                Status.ShowStatus("Lon: " + Long.ToString("N5"));
                                continue;
                            }
                            double Lat = Utility.GetLatFromDegreeMinSec(LatS);
                            if (Lat > 999)
                            {
                                Status.ShowStatus("LatS: " + LatS);
                                Status.ShowStatus("Lat: " + Lat.ToString("N5"));
                                continue;
                            }

                            double LatReal = Lat;
                            double LongReal = Long;

                            VertexRec Rec = new VertexRec();
                            Rec.Lat = (float)Lat;
                            Rec.Lon = (float)Long;

                            // The unit-sphere point is precomputed here: X = sin(lon)cos(lat), Y =
                            // sin(lat), Z = cos(lon)cos(lat). At lat 0, lon 90 this gives (1, 0,
                            // 0); at lat 90 it gives (0, 1, 0).
                            Long *= (Math.PI / 180.0);
                            Lat *= (Math.PI / 180.0);
                            Rec.X = (float)(Math.Sin(Long) * Math.Cos(Lat));
                            Rec.Y = (float)Math.Sin(Lat);
                            Rec.Z = (float)(Math.Cos(Long) * Math.Cos(Lat));

                            // Latitude half of the key: its magnitude times ConversionScale,
                            // rounded, with bit 31 set for a negative latitude. Example: lat 61.2
                            // gives 61.2 * 22.2638 = 1362.54, rounded to 1363.
                            UInt64 UI1;
                            if (LatReal< 0)
                            {
                                double Part1 = -LatReal * ConversionScale;
                                UI1 = (UInt64)Math.Round(Part1);
                                UI1 |= (UInt64)0x80000000;
                            }
                            else
                                UI1 = (UInt64)Math.Round(LatReal * ConversionScale);

                            UInt64 UI2;
                            // Longitude the same way: lon -150 gives 150 * 22.2638 = 3339.57,
                            // rounded to 3340 = 0xD0C, and the sign bit makes it 0x80000D0C.
                            if (LongReal < 0)
                            {
                                double Part2 = -LongReal * ConversionScale;
                                UI2 = (UInt64)Math.Round(Part2);
                                UI2 |= (UInt64)0x80000000;
                            }
                            else
                                UI2 = (UInt64)Math.Round(LongReal * ConversionScale);

                            // Latitude goes in the high 32 bits and longitude in the low 32, so
                            // (61.2, -150) becomes (1363 << 32) | 0x80000D0C. Two points that
                            // round to the same pair share one key.
                            UInt64 UI12 = UI1;
                            UI12 <<= 32;
                            UI12 |= UI2;
                            TotalCoordinates++;

                            // Only the first point per key is kept; later points in the same cell,
                            // about 0.045 degree wide, count toward TotalCoordinates but not
                            // TotalCoordinatesAdded.
                            if (!VertexDictionary.ContainsKey(UI12))
                            {
                                TotalCoordinatesAdded++;
                                VertexDictionary.Add(UI12, Rec);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // SortedDictionary enumerates in ascending key order, so VertexArray ends up ordered
            // by key, and each key is paired with the slot just filled (VertexArrayLast - 1) for
            // the second pass to look up.
            foreach (KeyValuePair<UInt64, VertexRec> Pair in VertexDictionary)
            {
                AddVertexRec(Pair.Value);
                VertexIndexDictionary.Add(Pair.Key, VertexArrayLast-1);
            }

            Status.ShowStatus("VertexArrayLast: " + VertexArrayLast.ToString("N0"));
            Status.ShowStatus("VertexIndexArrayLast: " + VertexIndexArrayLast.ToString("N0"));

            Status.ShowStatus("TotalCoordinates: " + TotalCoordinates.ToString("N0"));
            Status.ShowStatus("TotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString("N0"));


            MessageBox.Show("TotalCoordinates: " + TotalCoordinates.ToString("N0") + "\r\nTotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString("N0"),
                "GeigerGraph", MessageBoxButtons.OK);
       
            return true;
        }

        /// <summary>
        /// Second import pass: rereads the file, converts each Alaska coordinate to its vertex slot
        /// through the same key formula, appends the slots to VertexIndexArray, and cuts the index
        /// list into StateRec rings at each DESCRIPTION= line.
        /// </summary>
        internal bool ImportFromXYZTextFile(String InFile)
        {
            if (!File.Exists(InFile))
            {
                MessageBox.Show("The file was not found:\r\n" + InFile, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Must run first, since the lookup below needs VertexIndexDictionary built from this
            // same file.
            if (!ImportVertexDictionaryFromXYZTextFile(InFile))
                return false;


            StatusForm Status = new StatusForm();
            Status.Show();
            Status.Update();

            // VertexArrayLast is left alone because the first pass has just filled VertexArray;
            // only records and indexes restart from 0.
            StateArrayLast = 0;
            VertexIndexArrayLast = 0;

            char[] Delimiter = { ';' };
            char[] Delimiter2 = { '=' };
            
            try
            {
                using (StreamReader Str = new StreamReader(InFile))
                {
                    // Rec is the ring being collected; BeginVertex -1 marks that no DESCRIPTION=
                    // line has opened one yet.
                    StateRec Rec = new StateRec();
                    Rec.BeginVertex = -1;
                    while (Str.Peek() >= 0)
                    {
                        if (!Status.CheckEvents())
                            return false;
                        String Line = Str.ReadLine();
                        Line = Line.Trim();
                        if (Line == "")
                            continue;

                        String[] SS;
                        if (Line.Contains("="))
                        {
                            // A DESCRIPTION= line closes the current ring and opens the next. The
                            // ring is kept only if it has started and holds at least five indexes:
                            // with BeginVertex 100 it is kept once VertexIndexArrayLast reaches
                            // 105, ending at 104. Indexes of a ring that is not kept stay in
                            // VertexIndexArray with no record pointing at them.
                            if (Line.Contains("DESCRIPTION="))
                            {
                                if ((Rec.BeginVertex >= 0) && ((Rec.BeginVertex + 5) <= VertexIndexArrayLast))
                                {
                                    Rec.EndVertex = VertexIndexArrayLast - 1;
                                    Status.ShowStatus("Added StateRec: " + Rec.Name);
                                    if (!AddStateRec(Rec))
                                        return false;
                                }
                                // The name carries over to the new ring, so one STATE= line names
                                // every ring until the next STATE= line, and 'None' is used when
                                // no name was set yet. There is no continue here, so the line
                                // still goes through the STATE= and ';' tests below.
                                String SaveName = "None";
                                if (Rec.Name != null)
                                    SaveName = Rec.Name;
                               
                                Rec = new StateRec();
                                Rec.BeginVertex = VertexIndexArrayLast;
                                Rec.Name = SaveName;
                            }
                            if (Line.Contains("STATE="))
                            {
                                SS = Line.Split(Delimiter2);
                                if (SS.Length < 2)
                                    Rec.Name = "Unknown";
                                else
                                    Rec.Name = SS[1].Trim();
                                Status.ShowStatus("State: " + Rec.Name);
                                continue;
                            }
                        }
                        // Same filter and key formula as the first pass, so the
                        // VertexIndexDictionary lookup finds each key; a missing key would throw
                        // KeyNotFoundException, which the catch below reports as a read error.
                        if (Line.Contains(";") && (Rec.Name == "Alaska"))
                        {
                            SS = Line.Split(Delimiter);
                            if (SS.Length < 2)
                                continue;
                            String LongS = SS[0];
                            String LatS = SS[1];
                            double Long = Utility.GetLongFromDegreeMinSec(LongS);
                            if (Long > 999)
                            {
                                Status.ShowStatus("LongS: " + LongS);
                                Status.ShowStatus("Lon: " + Long.ToString("N5"));
                                continue;
                            }
                            double Lat = Utility.GetLatFromDegreeMinSec(LatS);
                            if (Lat > 999)
                            {
                                Status.ShowStatus("LatS: " + LatS);
                                Status.ShowStatus("Lat: " + Lat.ToString("N5"));
                                continue;
                            }

                            double LatReal = Lat;
                            double LongReal = Long;

                            UInt64 UI1;
                            if (LatReal < 0)
                            {
                                double Part1 = -LatReal * ConversionScale;
                                UI1 = (UInt64)Math.Round(Part1);
                                UI1 |= (UInt64)0x80000000;
                            }
                            else
                                UI1 = (UInt64)Math.Round(LatReal * ConversionScale);

                            UInt64 UI2;
                            if (LongReal < 0)
                            {
                                double Part2 = -LongReal * ConversionScale;
                                UI2 = (UInt64)Math.Round(Part2);
                                UI2 |= (UInt64)0x80000000;
                            }
                            else
                                UI2 = (UInt64)Math.Round(LongReal * ConversionScale);
                            
                            UInt64 UI12 = UI1;
                            UI12 <<= 32;
                            UI12 |= UI2;

                            int Index = VertexIndexDictionary[UI12];

                            // A slot equal to the previous entry is not appended, so consecutive
                            // points that fell into the same key cell give one index instead of a
                            // zero-length edge.
                            if (VertexIndexArrayLast > 0)
                            {
                                if (VertexIndexArray[VertexIndexArrayLast - 1] != Index)
                                    AddVertexIndex(Index);
                            }
                            else
                                AddVertexIndex(Index);
                        }
                    }
                    // After the last line, the open ring is kept under the same five-index rule.
                    if ((Rec.BeginVertex + 5) <= VertexIndexArrayLast)
                    {
                        Rec.EndVertex = VertexIndexArrayLast - 1;
                        if (!AddStateRec(Rec))
                            return false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            Status.ShowStatus("VertexIndexArrayLast: " + VertexIndexArrayLast.ToString("N0"));

            return true;
        }

        /// <summary>
        /// Writes the three arrays as text to StateRecs.txt, StateVertex.txt and
        /// StateVertexIndex.txt in the map data directory, one entry per line. It stops and returns
        /// false at the first file that fails, leaving the files before it written.
        /// </summary>
        internal bool SaveDataToTextFiles()
        {
            int Index;
            try
            {
                using (StreamWriter Str = new StreamWriter(this.MForm.GetMapDataDirectory2() + "\\StateRecs.txt"))
                {
                    for (Index = 0; Index < StateArrayLast; Index++)
                    {
                        // Record line: name, BeginVertex and EndVertex, tab-separated.
                        String Line = StateArray[Index].Name + "\t" + StateArray[Index].BeginVertex.ToString() + "\t" + StateArray[Index].EndVertex.ToString();
                        Str.WriteLine(Line);
                    }
                }
            }
            catch (Exception E)
            {
                MessageBox.Show("Error: Could not write the State data to the file.\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                using (StreamWriter Str = new StreamWriter(this.MForm.GetMapDataDirectory2() + "\\StateVertex.txt"))
                {
                    for (Index = 0; Index < VertexArrayLast; Index++)
                    {
                        // Latitude then longitude, each formatted with N6: six decimals using the
                        // current culture's separators.
                        String Line = VertexArray[Index].Lat.ToString("N6") + "\t" + VertexArray[Index].Lon.ToString("N6");
                        Str.WriteLine(Line);
                    }
                }
            }
            catch (Exception E)
            {
                MessageBox.Show("Error: Could not write the State vertex data to the file.\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                using (StreamWriter Str = new StreamWriter(this.MForm.GetMapDataDirectory2() + "\\StateVertexIndex.txt"))
                {
                    for (Index = 0; Index < VertexIndexArrayLast; Index++)
                    {
                        String Line = VertexIndexArray[Index].ToString();
                        Str.WriteLine(Line);
                    }
                }
            }
            catch (Exception E)
            {
                MessageBox.Show("Error: Could not write the State vertex Index data to the file.\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same output as SaveDataToTextFiles under the Alaska file names.
        /// </summary>
        internal bool SaveAlaskaDataToTextFiles()
        {
            int Index;
            try
            {
                using (StreamWriter Str = new StreamWriter(this.MForm.GetMapDataDirectory2() + "\\AlaskaRecs.txt"))
                {
                    for (Index = 0; Index < StateArrayLast; Index++)
                    {
                        String Line = StateArray[Index].Name + "\t" + StateArray[Index].BeginVertex.ToString() + "\t" + StateArray[Index].EndVertex.ToString();
                        Str.WriteLine(Line);
                    }
                }
            }
            catch (Exception E)
            {
                MessageBox.Show("Error: Could not write the State data to the file.\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                using (StreamWriter Str = new StreamWriter(this.MForm.GetMapDataDirectory2() + "\\AlaskaVertex.txt"))
                {
                    for (Index = 0; Index < VertexArrayLast; Index++)
                    {
                        String Line = VertexArray[Index].Lat.ToString("N6") + "\t" + VertexArray[Index].Lon.ToString("N6");
                        Str.WriteLine(Line);
                    }
                }
            }
            catch (Exception E)
            {
                MessageBox.Show("Error: Could not write the State vertex data to the file.\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                using (StreamWriter Str = new StreamWriter(this.MForm.GetMapDataDirectory2() + "\\AlaskaVertexIndex.txt"))
                {
                    for (Index = 0; Index < VertexIndexArrayLast; Index++)
                    {
                        String Line = VertexIndexArray[Index].ToString();
                        Str.WriteLine(Line);
                    }
                }
            }
            catch (Exception E)
            {
                MessageBox.Show("Error: Could not write the State vertex Index data to the file.\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Binary vertex file: for each vertex a 4-byte latitude then a 4-byte longitude, followed
        /// by the pair (1000, 1000) as an end marker, so N vertices take 8N + 8 bytes. X/Y/Z are
        /// not stored; ReadVertexesBinary recomputes them.
        /// </summary>
        internal bool WriteVertexesBinary(String FileName)
        {
            FileStream Str;
            try
            {
                Str = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.None);
            }
            catch (Exception E)
            {
                MessageBox.Show("Could not open the StateVertex.rnd file to write.\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            UTF8Encoding UE = new UTF8Encoding();
            BinaryWriter Wr = new BinaryWriter(Str, UE);

            try
            {

                for (int Index = 0; Index < VertexArrayLast; Index++)
                {
                    Wr.Write(VertexArray[Index].Lat);
                    Wr.Write(VertexArray[Index].Lon);
                }
                // ReadVertexesBinary stops at the first latitude above 999, so this marker must
                // stay above 999 while real latitudes stay below it.
                Wr.Write((Single)1000.0);
                Wr.Write((Single)1000.0);
            }
            finally
            {
                // Only a failure to open the file is caught; an exception while writing goes to
                // the caller after Close here, which also closes the FileStream.
                if (Wr != null)
                    Wr.Close();
            }

            return true;
        }

        /// <summary>
        /// Binary index file: one Int32 per VertexIndexArray entry, then -1 as an end marker.
        /// </summary>
        internal bool WriteVertexIndexesBinary(String FileName)
        {
            FileStream Str;
            try
            {
                Str = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.None);
            }
            catch (Exception E)
            {
                MessageBox.Show("Could not open the StateVertexIndex.rnd file to write.\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            UTF8Encoding UE = new UTF8Encoding();
            BinaryWriter Wr = new BinaryWriter(Str, UE);

            try
            {

                for (int Index = 0; Index < VertexIndexArrayLast; Index++)
                {
                    Wr.Write(VertexIndexArray[Index]);
                }
                // ReadVertexIndexesBinary stops at the first negative value, so the marker depends
                // on real indexes being 0 or more.
                Wr.Write(-1);
            }
            finally
            {
                if (Wr != null)
                    Wr.Close();
            }

            return true;
        }

        /// <summary>
        /// Binary record file: for each record, Name as a BinaryWriter string (a 7-bit-encoded
        /// length prefix then UTF-8 bytes), then BeginVertex and EndVertex as Int32, ending with a
        /// dummy record named 'End of Data' with -1, -1.
        /// </summary>
        internal bool WriteStatesBinary(String FileName)
        {
            FileStream Str;
            try
            {
                Str = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.None);
            }
            catch (Exception E)
            {
                MessageBox.Show("Could not open the StateRecs.rnd file to write.\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            UTF8Encoding UE = new UTF8Encoding();
            BinaryWriter Wr = new BinaryWriter(Str, UE);

            try
            {
                for (int Index = 0; Index < StateArrayLast; Index++)
                {
                    Wr.Write(StateArray[Index].Name);
                    Wr.Write(StateArray[Index].BeginVertex);
                    Wr.Write(StateArray[Index].EndVertex);
                }
                // The reader reads this name and the first -1, sees BeginVertex < 0 and stops, so
                // the trailing -1 is never read; a real record with a negative BeginVertex would
                // end reading early in the same way.
                Wr.Write("End of Data");
                Wr.Write(-1);
                Wr.Write(-1);
            }
            finally
            {
                if (Wr != null)
                    Wr.Close();
            }

            return true;
        }

        /// <summary>
        /// Reads records until the BeginVertex &lt; 0 marker and appends them through AddStateRec.
        /// A missing file returns false with no message; an error while opening or reading,
        /// including a file that ends before the marker, frees every array and shows a message.
        /// </summary>
        internal bool ReadStateRecsBinary(String FileName)
        {
            StateArrayLast = 0;
            if (!File.Exists(FileName))
                return false;

            FileStream Str;
            try
            {
                Str = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.None);

            }
            catch (Exception E)
            {
                FreeEverything();
                MessageBox.Show("Could not open the StateRecs.rnd file to read.\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            UTF8Encoding UE = new UTF8Encoding();
            BinaryReader Rd = null;

            StateRec Rec;
            try
            {
                Rd = new BinaryReader(Str, UE);
            
                do
                {
                    Rec = new StateRec();
                    Rec.Name = Rd.ReadString();
                    Rec.BeginVertex = Rd.ReadInt32();

                    if (Rec.BeginVertex < 0)
                        break;
                    Rec.EndVertex = Rd.ReadInt32();
                    // A refused record returns false; the finally still closes the reader.
                    if (!AddStateRec(Rec))
                        return false;
                } while (true);
            }
            catch (Exception E)
            {
                FreeEverything();
                MessageBox.Show("There was an error reading the StateRecs.rnd file.\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                if (Rd!= null)
                    Rd.Close();
            }
            return true;
        }

        /// <summary>
        /// Reads latitude/longitude float pairs until a latitude above 999, recomputes each
        /// vertex's unit-sphere X/Y/Z with the same formulas the import uses, and appends it
        /// through AddVertexRec. Failures are handled as in ReadStateRecsBinary.
        /// </summary>
        internal bool ReadVertexesBinary(String FileName)
        {
            VertexArrayLast = 0;
            if (!File.Exists(FileName))
                return false;

            FileStream Str;
            try
            {
                Str = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.None);

            }
            catch (Exception E)
            {
                FreeEverything();
                MessageBox.Show("Could not open the StateVertex.rnd file to read.\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            UTF8Encoding UE = new UTF8Encoding();
            BinaryReader Rd = null;

            VertexRec Rec;
            try
            {
                Rd = new BinaryReader(Str, UE);
            
                do
                {
                    Rec = new VertexRec();
                    Rec.Lat = Rd.ReadSingle();
                    // Only the marker's latitude is read; its longitude is left unread in the
                    // file.
                    if (Rec.Lat > 999)
                        break;
                    Rec.Lon = Rd.ReadSingle();

                    double LatReal = Rec.Lat * (Math.PI / 180.0);
                    double LongReal = Rec.Lon * (Math.PI / 180.0);
                    Rec.X = (float)(Math.Sin(LongReal) * Math.Cos(LatReal));
                    Rec.Y = (float)Math.Sin(LatReal);
                    Rec.Z = (float)(Math.Cos(LongReal) * Math.Cos(LatReal));

                    if (!AddVertexRec(Rec))
                        return false;
                } while (true);
            }
            catch (Exception E)
            {
                FreeEverything();
                MessageBox.Show("There was an error reading the StateVertex.rnd file.\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                if (Rd != null)
                    Rd.Close();
            }
            return true;
        }

        /// <summary>
        /// Reads Int32 indexes until the first negative value. Values are not checked against
        /// VertexArray here; DataLoadedIsValid does that after all three files are read.
        /// </summary>
        internal bool ReadVertexIndexesBinary(String FileName)
        {
            VertexIndexArrayLast = 0;
            if (!File.Exists(FileName))
                return false;

            FileStream Str;
            try
            {
                Str = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.None);

            }
            catch (Exception E)
            {
                FreeEverything();
                MessageBox.Show("Could not open the StateVertexIndex.rnd file to read.\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            UTF8Encoding UE = new UTF8Encoding();
            BinaryReader Rd = null;
            int VertexIndex;
            try
            {
                Rd = new BinaryReader(Str, UE);

                do
                {
                    VertexIndex = Rd.ReadInt32();

                    if (VertexIndex < 0)
                        break;
                    if (!AddVertexIndex(VertexIndex))
                        return false;
                } while (true);
            }
            catch (Exception E)
            {
                FreeEverything();
                MessageBox.Show("There was an error reading the StateVertexIndex.rnd file.\r\n" + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                if (Rd != null)
                    Rd.Close();
            }
            return true;
        }

        /// <summary>
        /// Globe drawing: for each state whose cached bounds pass the cull, projects every ring
        /// vertex's X/Y/Z through View.ProjectTo2D, converts it to a pixel around the image center,
        /// collects the pixels in Pixels, and fills and outlines the result. Depends on
        /// SetUpMinMaxLongitude and SetUpMinMaxLatitude having filled the bounds.
        /// </summary>
        internal void Draw(GeoView View, Graphics DrawGraphics, int Height, int Width, PixelArrays Pixels)
        {
            // Nothing to draw when no records are loaded, including after DataLoadedIsValid has
            // set StateArrayLast to 0.
            if (StateArrayLast.Equals(0))
                return;

            int HalfHeight = Height >> 1;
            int HalfWidth = Width >> 1;
            Vector3 Vec1 = new Vector3();
            Vector3 Vec2 = new Vector3();

            Pen BlackPen = new Pen(Brushes.Black);
            BlackPen.Width = 1;
            BlackPen.LineJoin = LineJoin.Bevel;
            BlackPen.DashStyle = DashStyle.Solid;

            // Three-argument FromArgb gives an opaque color with red 160, green 255 and blue 128.
            Color GreenCol = Color.FromArgb(160, 255, 128);
            SolidBrush GreenBrush = new SolidBrush(GreenCol);
            SolidBrush BlackBrush = new SolidBrush(Color.Black);

            Font Fon = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Regular, GraphicsUnit.Pixel);

            try
            {
                for (int Index = 0; Index < StateArrayLast; Index++)
                {
                    StateRec Rec = StateArray[Index];
                    // Coarse cull against the point (-View.SpinLong, View.SpinLat): a state is
                    // skipped only when both its min and its max differ from that point by more
                    // than 90 degrees. Example: SpinLong 150 gives -150, and a state spanning -170
                    // to -140 passes, since |-150 + 170| = 20.
                    if ((Math.Abs(-View.SpinLong - Rec.MinLong) > 90) && (Math.Abs(-View.SpinLong - Rec.MaxLong) > 90))
                        continue;
                    if ((Math.Abs(View.SpinLat - Rec.MinLat) > 90) && (Math.Abs(View.SpinLat - Rec.MaxLat) > 90))
                        continue;
               
                    Point[] APoints;

                    // Pixels is shared by all states and is reset with SetToStart before this
                    // ring's points are added.
                    Pixels.SetToStart();

                    int XMin = 10000;
                    int XMax = -1;
                    int YMin = 10000;
                    int YMax = -1;
                    // The range is inclusive, with EndVertex the ring's last index;
                    // ReadAndSetupData has checked that every index in it is in bounds.
                    for (int Index2 = Rec.BeginVertex; Index2 <= Rec.EndVertex; Index2++)
                    {
                        VertexRec VRec = VertexArray[VertexIndexArray[Index2]];

                        Vec1.X = VRec.X;
                        Vec1.Y = VRec.Y;
                        Vec1.Z = VRec.Z;
                        View.ProjectTo2D(Vec1, ref Vec2);

                        // The column is HalfWidth minus the projected X and the row is HalfHeight
                        // minus the projected Y, so a projected (0, 0) lands at the image center;
                        // with width 800 and Vec2.X = 50 the column is 350.
                        int PixCol = (int)Math.Round(HalfWidth - Vec2.X);
                        int PixRow = (int)Math.Round(HalfHeight - Vec2.Y);

                        if (PixCol < XMin)
                            XMin = PixCol;
                        if (PixCol > XMax)
                            XMax = PixCol;
                        if (PixRow < YMin)
                            YMin = PixRow;
                        if (PixRow > YMax)
                            YMax = PixRow;

                        // If Pixels refuses a point, Draw returns at once and the remaining states
                        // are not drawn; the finally still disposes the pens, brushes and font.
                        if (!Pixels.AddPixels(PixCol, PixRow))
                            return;
                    }

                    // Skip rings whose pixel bounding box lies wholly left of, above, right of or
                    // below the image.
                    if ((XMax < 0) || (YMax < 0) || (XMin > Width) || (YMin > Height))
                        continue;

                    // The polygon is built from what Pixels holds, not from the vertex range, and
                    // needs at least three points.
                    int NPixels = Pixels.NumberOfPixels();
                    if (NPixels < 3)
                        continue;
                    APoints = new Point[NPixels];
                    for (int Index2 = 0; Index2 < NPixels; Index2++)
                    {
                        APoints[Index2].X = Pixels.GetXPixel(Index2);
                        APoints[Index2].Y = Pixels.GetYPixel(Index2);
                    }

                    // FillMode.Alternate fills by the even-odd rule, and then the outline is drawn
                    // over the fill.
                    DrawGraphics.FillPolygon(GreenBrush, APoints, FillMode.Alternate);
                    DrawGraphics.DrawPolygon(BlackPen, APoints);
                }
            }
            finally
            {
                BlackPen.Dispose();
                GreenBrush.Dispose();
                BlackBrush.Dispose();
                Fon.Dispose();
            }
        }

        /// <summary>
        /// Flat drawing: the same culling, pixel buffering, bounding-box test and fill as Draw, but
        /// vertices are placed by plain latitude/longitude offsets from (-View.SpinLong,
        /// View.SpinLat) instead of through the sphere projection.
        /// </summary>
        internal void DrawDetailed(GeoView View, Graphics DrawGraphics, int Height, int Width, PixelArrays Pixels)
        {
            if (StateArrayLast.Equals(0))
                return;

            int HalfHeight = Height >> 1;
            int HalfWidth = Width >> 1;

            Pen BlackPen = new Pen(Brushes.Black);
            BlackPen.Width = 1;
            BlackPen.LineJoin = LineJoin.Bevel;
            BlackPen.DashStyle = DashStyle.Solid;

            Color GreenCol = Color.FromArgb(160, 255, 128);
            SolidBrush GreenBrush = new SolidBrush(GreenCol);
            SolidBrush BlackBrush = new SolidBrush(Color.Black);

            Font Fon = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Regular, GraphicsUnit.Pixel);

            try
            {
                for (int Index = 0; Index < StateArrayLast; Index++)
                {
                    StateRec Rec = StateArray[Index];
                    if ((Math.Abs(-View.SpinLong - Rec.MinLong) > 90) && (Math.Abs(-View.SpinLong - Rec.MaxLong) > 90))
                        continue;
                    if ((Math.Abs(View.SpinLat - Rec.MinLat) > 90) && (Math.Abs(View.SpinLat - Rec.MaxLat) > 90))
                        continue;

                    Point[] APoints;

                    Pixels.SetToStart();
                    int XMin = 10000;
                    int XMax = -1;
                    int YMin = 10000;
                    int YMax = -1;
                    for (int Index2 = Rec.BeginVertex; Index2 <= Rec.EndVertex; Index2++)
                    {

                        VertexRec VRec = VertexArray[VertexIndexArray[Index2]];
                        // Offsets are degrees times View.Scale times 0.12. Example: Scale 100,
                        // SpinLong 150, SpinLat 61 and a vertex at lon -149, lat 62 give (-149 +
                        // 150) * 12 = 12 and (62 - 61) * 12 = 12.
                        double PixColD = (VRec.Lon - -View.SpinLong) * View.Scale * .12;
                        double PixRowD = (VRec.Lat - View.SpinLat) * View.Scale * .12;
                        // The column grows eastward and the row shrinks northward, so that example
                        // vertex lands 12 pixels right of and 12 pixels above the image center.
                        int PixCol = (int)Math.Round(HalfWidth + PixColD);
                        int PixRow = (int)Math.Round(HalfHeight - PixRowD);
                        if (PixCol < XMin)
                            XMin = PixCol;
                        if (PixCol > XMax)
                            XMax = PixCol;
                        if (PixRow < YMin)
                            YMin = PixRow;
                        if (PixRow > YMax)
                            YMax = PixRow;

                        if (!Pixels.AddPixels(PixCol, PixRow))
                            return;
                    }

                    if ((XMax < 0) || (YMax < 0) || (XMin > Width) || (YMin > Height))
                        continue;

                    int NPixels = Pixels.NumberOfPixels();
                    if (NPixels < 3)
                        continue;
                    APoints = new Point[NPixels];
                    for (int Index2 = 0; Index2 < NPixels; Index2++)
                    {
                        APoints[Index2].X = Pixels.GetXPixel(Index2);
                        APoints[Index2].Y = Pixels.GetYPixel(Index2);
                    }

                    DrawGraphics.FillPolygon(GreenBrush, APoints, FillMode.Alternate);
                    DrawGraphics.DrawPolygon(BlackPen, APoints);
                }
            }
            finally
            {
                BlackPen.Dispose();
                GreenBrush.Dispose();
                BlackBrush.Dispose();
                Fon.Dispose();
            }
        }

        /// <summary>
        /// Smallest longitude over the record's ring, starting from 1000 so that any real value
        /// replaces it. Returns 1000 when either array is null or the range is empty (BeginVertex
        /// &gt; EndVertex); indexes are not bounds-checked, so call it only on validated data.
        /// </summary>
        internal float GetMinLongitude(StateRec Rec)
        {
            if (VertexArray == null)
                return (float)1000.0;
            if (VertexIndexArray == null)
                return (float)1000.0;

            float Long = (float)1000.0;

            for (int Index = Rec.BeginVertex; Index <= Rec.EndVertex; Index++)
            {
                if (Long > VertexArray[VertexIndexArray[Index]].Lon)
                    Long = VertexArray[VertexIndexArray[Index]].Lon;
            }

            return Long;
        }

        /// <summary>
        /// Largest longitude, starting from -1000; returns -1000 when VertexArray is null or the
        /// range is empty.
        /// </summary>
        internal float GetMaxLongitude(StateRec Rec)
        {
            if (VertexArray == null)
                return (float)-1000.0;

            float Long = (float)-1000.0;

            for (int Index = Rec.BeginVertex; Index <= Rec.EndVertex; Index++)
            {
                if (Long < VertexArray[VertexIndexArray[Index]].Lon)
                    Long = VertexArray[VertexIndexArray[Index]].Lon;
            }

            return Long;
        }

        /// <summary>
        /// Smallest latitude, with the same 1000 starting value and null handling as
        /// GetMinLongitude.
        /// </summary>
        internal float GetMinLatitude(StateRec Rec)
        {
            if (VertexArray == null)
                return (float)1000.0;
            if (VertexIndexArray == null)
                return (float)1000.0;
            float Lat = (float)1000.0;

            for (int Index = Rec.BeginVertex; Index <= Rec.EndVertex; Index++)
            {
                if (Lat > VertexArray[VertexIndexArray[Index]].Lat)
                    Lat = VertexArray[VertexIndexArray[Index]].Lat;
            }

            return Lat;
        }

        /// <summary>
        /// Largest latitude, with the same -1000 starting value as GetMaxLongitude.
        /// </summary>
        internal float GetMaxLatitude(StateRec Rec)
        {
            if (VertexArray == null)
                return (float)-1000.0;

            float Lat = (float)-1000.0;

            for (int Index = Rec.BeginVertex; Index <= Rec.EndVertex; Index++)
            {
                if (Lat < VertexArray[VertexIndexArray[Index]].Lat)
                    Lat = VertexArray[VertexIndexArray[Index]].Lat;
            }

            return Lat;
        }

        /// <summary>
        /// Caches each record's longitude bounds for the culling in Draw and DrawDetailed. A record
        /// with an empty range keeps MinLong 1000 and MaxLong -1000; for any SpinLong between -900
        /// and 900 both longitude tests then exceed 90, so that record is never drawn.
        /// </summary>
        internal void SetUpMinMaxLongitude()
        {
            for (int Index = 0; Index < StateArrayLast; Index++)
            {
                StateArray[Index].MinLong = GetMinLongitude(StateArray[Index]);
                StateArray[Index].MaxLong = GetMaxLongitude(StateArray[Index]);
            }
        }

        /// <summary>
        /// Same for latitude; this method and SetUpMinMaxLongitude are independent and can run in
        /// either order.
        /// </summary>
        internal void SetUpMinMaxLatitude()
        {
            for (int Index = 0; Index < StateArrayLast; Index++)
            {
                StateArray[Index].MinLat = GetMinLatitude(StateArray[Index]);
                StateArray[Index].MaxLat = GetMaxLatitude(StateArray[Index]);
            }
        }

        /// <summary>
        /// Checks that all three arrays exist and that every record's range passes
        /// HasValidVertexes. Any failed check sets StateArrayLast to 0, which makes Draw and
        /// DrawDetailed return at once; an exception inside returns false without that reset.
        /// </summary>
        internal bool DataLoadedIsValid()
        {
            try
            {
                if (StateArray == null)
                {
                    StateArrayLast = 0;
                    return false;
                }

                if (VertexArray == null)
                {
                    StateArrayLast = 0;
                    return false;
                }

                if (VertexIndexArray == null)
                {
                    StateArrayLast = 0;
                    return false;
                }

                for (int Index = 0; Index < StateArrayLast; Index++)
                {
                    StateRec Rec = StateArray[Index];
                    if (!HasValidVertexes(Rec))
                    {
                        StateArrayLast = 0;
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

        /// <summary>
        /// True when every index from BeginVertex to EndVertex lies in [0, VertexIndexArrayLast)
        /// and points to a slot in [0, VertexArrayLast). An empty range (BeginVertex &gt;
        /// EndVertex) passes with no check; with VertexIndexArrayLast 500, a record spanning
        /// 495..500 fails at 500.
        /// </summary>
        internal bool HasValidVertexes(StateRec Rec)
        {
            for (int Index = Rec.BeginVertex; Index <= Rec.EndVertex; Index++)
            {
                if (Index < 0)
                    return false;
                if (Index >= VertexIndexArrayLast)
                    return false;
                if (VertexIndexArray[Index] >= VertexArrayLast)
                    return false;
                if (VertexIndexArray[Index] < 0)
                    return false;
            }
            return true;
        }
    }
}
