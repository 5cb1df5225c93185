/*
 * Loads airports from a tab-separated text file into a growable array, keeps a parallel index
 * array that the sort methods reorder, and draws the loaded airports on a map. ReadFromTextFile
 * clears any earlier data, parses each line and hands each record to AddAirportRec, which grows
 * both arrays in steps of 1024. The SortBy methods reorder only SortIndexArray, and FindAirports
 * walks records in that order, so its results follow whichever sort ran last. Draw places airports
 * through the view's 3D projection, DrawDetailed through a flat longitude and latitude scaling,
 * and both skip airports more than 70 degrees from the view centre.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace TelvoTor
{
    /// <summary>
    /// Holds all loaded airports for one MainForm, which it uses only to read the operating system
    /// version when choosing how to draw the airport symbol.
    /// </summary>
    internal class Airports
    {
        //This file reads the Airports list consisting of a Name, LocationID, County, State, Longitude, and Latitude.

        private MainForm MForm;

        /// <summary>
        /// Capacity is always a multiple of 1024, and after each add at least one slot is left
        /// free; only entries below AirportArrayLast hold records.
        /// </summary>
        internal AirportRec[] AirportArray;
        /// <summary>
        /// Count of stored records, which is also the index where AddAirportRec writes the next
        /// one.
        /// </summary>
        internal int AirportArrayLast;
        /// <summary>
        /// Permutation of record positions that the sort methods rearrange; AirportArray itself is
        /// never reordered, so an index stays tied to its record.
        /// </summary>
        internal int[] SortIndexArray;

        //Prevent unqualified calls of the Class constructor.
        private Airports() { }

        //Constructor
        internal Airports(MainForm UseForm)
        {
            MForm = UseForm;
        }

        /// <summary>
        /// ReadFromTextFile calls this first, so loading a file replaces earlier data rather than
        /// appending to it.
        /// </summary>
        internal void FreeEverything()
        {//This function MUST reset all variables to their original values because there is no code 
            //to guarantee that the Class constructor is called before this function is called.
            AirportArrayLast = 0;
            AirportArray = null;
            SortIndexArray = null;
        }

        /// <summary>
        /// Data counts as loaded only when the array exists and holds at least one record.
        /// </summary>
        internal bool DataIsLoaded()
        {
            if (AirportArray == null)
            {
                return false;
            }
            if (AirportArrayLast == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The first call allocates both arrays; later calls only append and grow them.
        /// </summary>
        internal bool AddAirportRec(AirportRec Rec)
        {
            // A failed allocation here clears everything and returns false, so callers need not
            // clean up.
            if (AirportArray == null)
            {
                AirportArrayLast = 0;
                try
                {
                    AirportArray = new AirportRec[1024];
                    SortIndexArray = new int[AirportArray.Length];
                }
                catch (Exception ex)
                {
                    FreeEverything();
                    System.Windows.Forms.MessageBox.Show("Not enough memory for the Airport arrays.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }//end of a new array

            //Make sure important fields are not null.
            if (Rec.Name == null)
            {
                return false;
            }
            if (Rec.LocationID == null)
            {
                return false;
            }
            if (Rec.County == null)
            {
                return false;
            }
            if (Rec.State == null)
            {
                return false;
            }

            AirportArray[AirportArrayLast] = Rec;
            // The new record is given the next position in the sort order, so a record added after
            // a sort comes last until the next sort.
            SortIndexArray[AirportArrayLast] = AirportArrayLast;
            AirportArrayLast += 1;
            // Example: with capacity 1024, the add that makes AirportArrayLast 1023 gives 1024 >=
            // 1024, so both arrays grow to 2048 and the next add still has room.
            if (AirportArrayLast + 1 >= AirportArray.Length)
            {//+1 used to make sure total array size is evenly divisible by 1024
                try
                {
                    System.Array.Resize<AirportRec>(ref AirportArray, AirportArray.Length + 1024);
                    // The index array is resized to the new record array length so the two always
                    // stay the same size.
                    System.Array.Resize<int>(ref SortIndexArray, AirportArray.Length);
                }
                catch (Exception ex)
                {
                    FreeEverything();
                    System.Windows.Forms.MessageBox.Show("Not enough memory to resize the Airport arrays.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }//end of AddAirportRec Function

        /// <summary>
        /// Returns true even when no line qualifies; DataIsLoaded tells whether any record was
        /// actually stored.
        /// </summary>
        internal bool ReadFromTextFile(string InFile)
        {
            FreeEverything();

            // A missing file returns false quietly, with no message box, after the earlier data
            // has already been cleared.
            if (System.IO.File.Exists(InFile) == false)
            {
                return false;
            }

            const char SEPARATOR = '\t';
            char[] Split = { SEPARATOR };
            string Line;

            try
            {
                using (StreamReader AIRPORTFILE = new StreamReader(InFile))
                {
                    // Peek returns -1 at end of stream, so the loop reads every line, including a
                    // last line with no line ending.
                    while (AIRPORTFILE.Peek() >= 0)
                    {
                        Line = AIRPORTFILE.ReadLine();
                        // Lines with no tab are skipped, as are tabbed lines with fewer than six
                        // fields; fields after the sixth are ignored.
                        if (Line.Contains(SEPARATOR.ToString()))
                        {
                            string[] Items = Line.Split(Split);
                            if (Items.Length >= 6)
                            {
                                AirportRec A = new AirportRec();
                                // Fields produced by Split are never null, so AddAirportRec's null
                                // checks always pass for records read here.
                                A.Name = Items[0];
                                A.LocationID = Items[1];
                                A.County = Items[2];
                                A.State = Items[3];

                                // Invariant culture means the file must use a period as the
                                // decimal separator whatever the machine's locale; a field that
                                // fails to parse skips just that line.
                                try
                                {
                                    A.Lon = (float)double.Parse(Items[4], System.Globalization.CultureInfo.InvariantCulture);
                                }
                                catch
                                {
                                    continue;
                                }

                                try
                                {
                                    A.Lat = (float)double.Parse(Items[5], System.Globalization.CultureInfo.InvariantCulture);
                                }
                                catch
                                {
                                    continue;
                                }

                                // Converts longitude and latitude to a point on the unit sphere:
                                // for example, lon 0, lat 0 gives (0, 0, 1), lon 90, lat 0 gives
                                // (1, 0, 0), and lat 90 gives Y = 1.
                                double Lo = A.Lon;
                                double La = A.Lat;
                                Lo *= (Math.PI / 180.0);
                                La *= (Math.PI / 180.0);
                                A.X = (float)(Math.Sin(Lo) * Math.Cos(La));
                                A.Y = (float)(Math.Sin(La));
                                A.Z = (float)(Math.Cos(Lo) * Math.Cos(La));

                                // Every freshly loaded airport starts unmarked; SetAirportSpecial
                                // sets the flag later.
                                A.Special = false;

                                // AddAirportRec returns false here only after an allocation
                                // failure, since the parsed fields are never null.
                                if (AddAirportRec(A) == false)
                                {//Problem with finding more memory.
                                    FreeEverything();
                                    return false;
                                }
                            }
                        }
                    }//while
                }//using
            }
            catch (Exception ex)
            {
                // Any read or I/O exception leaves the object empty and reports the file name with
                // the error text.
                FreeEverything();
                System.Windows.Forms.MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }//end of ReadFromTextFile Function

        //Just like the Location class Draw routine, but using Airport variables and font size and symbol size different
        //and randomly chosen hardwire settings.
        internal void Draw(GeoView View, Graphics DrawGraphics, int Height, int Width)
        {
            // With no records there is nothing to draw, and the pens, brushes and fonts below are
            // never created.
            if (AirportArrayLast == 0)
            {
                return;
            }

            int HalfHeight = Height / 2;
            int HalfWidth = Width / 2;

            //These are variables used in the Draw routine for Airports.
            //They are declared here to avoid repeatedly allocating memory in the Draw routine.
            Vector3 V;
            V = new Vector3();
            Vector3 S;
            S = new Vector3();

            // Drawing resources are created on each call and released in the finally block, even
            // if a draw call throws.
            System.Drawing.Pen BlackPen = new Pen(Brushes.Black, 2);
            BlackPen.LineJoin = LineJoin.Bevel;
            BlackPen.DashStyle = DashStyle.Solid;
            System.Drawing.SolidBrush BlackBrush = new SolidBrush(Color.Black);
            System.Drawing.Font Normal = new System.Drawing.Font(FontFamily.GenericSansSerif, 14, FontStyle.Regular, GraphicsUnit.Pixel);
            System.Drawing.Font Big = new System.Drawing.Font(FontFamily.GenericSansSerif, 18, FontStyle.Bold, GraphicsUnit.Pixel);

            try
            {
                int i;
                for (i = 0; i < AirportArrayLast; i++)
                {
                    AirportRec Rec = AirportArray[i];
                    // Culls airports more than 70 degrees from the view centre, measured against
                    // the negated SpinLong, before doing the projection.
                    if (Utility.LongitudeApart(-View.SpinLong, Rec.Lon) > 70) continue;
                    if (Math.Abs(View.SpinLat - Rec.Lat) > 70) continue;

                    //Assign without allocating memory
                    S.X = Rec.X; S.Y = Rec.Y; S.Z = Rec.Z;

                    // The projected offsets are subtracted from the screen centre, so a positive
                    // V.X moves the symbol left and a positive V.Y moves it up.
                    View.ProjectTo2D(S, ref V);
                    int x = (int)(Math.Round(HalfWidth - V.X));
                    int y = (int)(Math.Round(HalfHeight - V.Y));
                    // Points outside the area are skipped; a point exactly at x = Width or y =
                    // Height is still drawn.
                    if (x < 0) continue;
                    if (y < 0) continue;
                    if (x > Width) continue;
                    if (y > Height) continue;

                    // This check runs once for each airport drawn, so it queries the operating
                    // system version on every iteration.
                    if (ShowUnicodeAirplane() == true)
                    {
                        string Symbol = char.ToString('\u2708');//Airplane
                        DrawGraphics.DrawString(Symbol, Big, BlackBrush, x - 9, y);
                    }
                    else
                    {
                        //Draw a plus symbol denoting an Airport
                        DrawGraphics.DrawLine(BlackPen, x - 5, y, x + 5, y);
                        // Together with the line above and the one below, this draws a horizontal
                        // bar, a vertical stem and a short base.
                        DrawGraphics.DrawLine(BlackPen, x, y - 3, x, y + 5);
                        DrawGraphics.DrawLine(BlackPen, x - 3, y + 5, x + 3, y + 5);
                    }
                    // The name is drawn 10 pixels right of the symbol for both the airplane and
                    // the plus sign.
                    DrawGraphics.DrawString(Rec.Name, Normal, BlackBrush, x + 10, y + 2);
                }//Next location
            }
            finally
            {
                BlackPen.Dispose();
                BlackBrush.Dispose();
                Normal.Dispose();
                Big.Dispose();
            }

        }//end of Draw Function

        /// <summary>
        /// Returns true for a major version above 6, or major 6 with minor 1 or higher. For
        /// example, 6.0 gives false, 6.1 gives true, and 5.x gives false.
        /// </summary>
        private bool ShowUnicodeAirplane()
        {
            int Major = MForm.GetOperatingSystemMajor();
            if (Major < 6)
            {
                return false;
            }
            if (Major == 6)
            {
                if (MForm.GetOperatingSystemMinor() < 1)
                {
                    return false;
                }
            }
            return true;
        }

        //Just like the above Draw routine, but places the airports by a flat projection of longitude and latitude.
        internal void DrawDetailed(GeoView View, Graphics DrawGraphics, int Height, int Width)
        {
            // Uses the same empty check and resource handling as Draw.
            if (AirportArrayLast == 0)
            {
                return;
            }

            int HalfHeight = Height / 2;
            int HalfWidth = Width / 2;

            System.Drawing.Pen BlackPen = new Pen(Brushes.Black, 2);
            BlackPen.LineJoin = LineJoin.Bevel;
            BlackPen.DashStyle = DashStyle.Solid;
            System.Drawing.SolidBrush BlackBrush = new SolidBrush(Color.Black);
            System.Drawing.Font Normal = new System.Drawing.Font(FontFamily.GenericSansSerif, 14, FontStyle.Regular, GraphicsUnit.Pixel);
            System.Drawing.Font Big = new System.Drawing.Font(FontFamily.GenericSansSerif, 18, FontStyle.Bold, GraphicsUnit.Pixel);

            try
            {
                int i;
                for (i = 0; i < AirportArrayLast; i++)
                {
                    AirportRec Rec = AirportArray[i];

                    // The longitude difference here is a plain absolute difference, unlike the
                    // LongitudeApart call in Draw.
                    if (Math.Abs(-View.SpinLong - Rec.Lon) > 70) continue;
                    if (Math.Abs(View.SpinLat - Rec.Lat) > 70) continue;

                    // Screen offsets are degrees from the centre times Scale times 0.12. For
                    // example, Lon -100 with SpinLong 95 gives -5 degrees, and at Scale 100 that
                    // is -60 pixels, so x = HalfWidth - 60.
                    double X = (Rec.Lon - -View.SpinLong) * View.Scale * 0.12;
                    double Y = (Rec.Lat - View.SpinLat) * View.Scale * 0.12;

                    int x = (int)(Math.Round(HalfWidth + X));
                    // Y is subtracted because screen y grows downward, so airports north of the
                    // centre are drawn higher.
                    int y = (int)(Math.Round(HalfHeight - Y));

                    if (x < 0) continue;
                    if (y < 0) continue;
                    if (x > Width) continue;
                    if (y > Height) continue;

                    if (ShowUnicodeAirplane() == true)
                    {
                        string Symbol = char.ToString('\u2708');//Airplane
                        DrawGraphics.DrawString(Symbol, Big, BlackBrush, x - 9, y);
                    }
                    else
                    {
                        //Draw a plus symbol denoting an Airport
                        DrawGraphics.DrawLine(BlackPen, x - 5, y, x + 5, y);
                        DrawGraphics.DrawLine(BlackPen, x, y - 3, x, y + 5);
                        DrawGraphics.DrawLine(BlackPen, x - 3, y + 5, x + 3, y + 5);
                    }
                    DrawGraphics.DrawString(Rec.Name, Normal, BlackBrush, x + 10, y + 2);
                }//Next location
            }
            finally
            {
                BlackPen.Dispose();
                BlackBrush.Dispose();
                Normal.Dispose();
                Big.Dispose();
            }

        }//end of DrawDetailed Function

        /// <summary>
        /// Both arguments must be non-null because they are trimmed and lowercased before any
        /// check.
        /// </summary>
        internal List<AirportRec> FindAirports(string Name, string State)
        {
            Name = Name.Trim().ToLower();
            State = State.Trim().ToLower();

            // The entry "all states" turns into an empty filter, and an empty filter matches every
            // record.
            if (State == "all states")
            {
                State = "";
            }

            List<AirportRec> Recs;
            Recs = new List<AirportRec>();
            string TestString = "";
            int i;
            for (i = 0; i < AirportArrayLast; i++)
            {
                // Records are read through SortIndexArray, so the list comes out in the order of
                // the last sort, or in file order if no sort has run.
                AirportRec Rec = AirportArray[SortIndexArray[i]];

                if (Name.Length > 0)
                {
                    TestString = Rec.Name.ToLower();
                    // Matching is a case-insensitive prefix test, so "san" matches every name
                    // starting with "San"; the state filter works the same way.
                    if (TestString.StartsWith(Name) == false)
                    {
                        continue;
                    }
                }

                if (State.Length > 0)
                {
                    TestString = Rec.State.ToLower();
                    if (TestString.StartsWith(State) == false)
                    {
                        continue;
                    }
                }

                Recs.Add(Rec);
            }

            return Recs;
        }//end of FindAirports Function

        /// <summary>
        /// Marks only the first record whose LocationID equals the trimmed ID, ignoring case, and
        /// returns true if one was found.
        /// </summary>
        internal bool SetAirportSpecial(string ID)
        {
            ID = ID.Trim().ToLower();
            if (ID.Length == 0)
            {
                return false;
            }

            int i;
            for (i = 0; i < AirportArrayLast; i++)
            {
                // Only the argument is trimmed; a stored LocationID with surrounding spaces never
                // matches.
                if (ID == AirportArray[i].LocationID.ToLower())
                {
                    AirportArray[i].Special = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Bubble sort on the index array: passes repeat until one makes no swap, and since only
        /// strictly greater pairs swap, records with equal names keep their relative order.
        /// </summary>
        internal void SortByName()
        {
            bool Sorting;
            do
            {
                Sorting = false;
                int i;
                // With zero or one record the loop body never runs and the method returns after a
                // single pass.
                for (i = 0; i < AirportArrayLast - 1; i++)
                {
                    // The third argument makes the comparison ignore case, so "abc" and "ABC"
                    // count as equal and are not swapped.
                    if (String.Compare(AirportArray[SortIndexArray[i]].Name, AirportArray[SortIndexArray[i + 1]].Name, true) > 0)
                    {
                        int Swap = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = Swap;
                        Sorting = true;
                    }
                }//Next
            } while (Sorting == true);
        }//end of SortByName Function

        /// <summary>
        /// Same bubble sort as SortByName, keyed on LocationID and ignoring case.
        /// </summary>
        internal void SortByLocationID()
        {
            bool Sorting;
            do
            {
                Sorting = false;
                int i;
                for (i = 0; i < AirportArrayLast - 1; i++)
                {
                    if (String.Compare(AirportArray[SortIndexArray[i]].LocationID, AirportArray[SortIndexArray[i + 1]].LocationID, true) > 0)
                    {
                        int Swap = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = Swap;
                        Sorting = true;
                    }
                }//Next
            } while (Sorting == true);
        }//end of SortByLocationID Function

        /// <summary>
        /// Same bubble sort, keyed on County and ignoring case.
        /// </summary>
        internal void SortByCounty()
        {
            bool Sorting;
            do
            {
                Sorting = false;
                int i;
                for (i = 0; i < AirportArrayLast - 1; i++)
                {
                    if (String.Compare(AirportArray[SortIndexArray[i]].County, AirportArray[SortIndexArray[i + 1]].County, true) > 0)
                    {
                        int Swap = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = Swap;
                        Sorting = true;
                    }
                }//Next
            } while (Sorting == true);
        }//end of SortByCounty Function

        /// <summary>
        /// Same bubble sort, keyed on State and ignoring case.
        /// </summary>
        internal void SortByState()
        {
            bool Sorting;
            do
            {
                Sorting = false;
                int i;
                for (i = 0; i < AirportArrayLast - 1; i++)
                {
                    if (String.Compare(AirportArray[SortIndexArray[i]].State, AirportArray[SortIndexArray[i + 1]].State, true) > 0)
                    {
                        int Swap = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = Swap;
                        Sorting = true;
                    }
                }//Next
            } while (Sorting == true);
        }//end of SortByState Function

        /// <summary>
        /// Orders by numeric latitude, so the most southern airport comes first.
        /// </summary>
        internal void SortByLatitude()
        {
            bool Sorting;
            do
            {
                Sorting = false;
                int i;
                for (i = 0; i < AirportArrayLast - 1; i++)
                {
                    if (AirportArray[SortIndexArray[i]].Lat > AirportArray[SortIndexArray[i + 1]].Lat)
                    {
                        int Swap = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = Swap;
                        Sorting = true;
                    }
                }//Next
            } while (Sorting == true);
        }//end of SortByLatitude Function

        /// <summary>
        /// Orders by numeric longitude from the smallest value upward; records with equal values
        /// keep their relative order.
        /// </summary>
        internal void SortByLongitude()
        {
            bool Sorting;
            do
            {
                Sorting = false;
                int i;
                for (i = 0; i < AirportArrayLast - 1; i++)
                {
                    if (AirportArray[SortIndexArray[i]].Lon > AirportArray[SortIndexArray[i + 1]].Lon)
                    {
                        int Swap = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = Swap;
                        Sorting = true;
                    }
                }//Next
            } while (Sorting == true);
        }//end of SortByLongitude Function
    }
}
