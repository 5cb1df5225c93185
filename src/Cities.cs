using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace TelvoTor
{
    /// <summary>
    /// Holds the loaded place list in a growable array of records and offers drawing, searching,
    /// nearest-place lookup and saving over it. Only the first CityArrayLast slots hold records;
    /// every loop in this class stops there.
    /// </summary>
    class Cities
    {
        MainForm MForm;

        /// <summary>
        /// An array of structs holding the city records
        /// </summary>
        internal CityRec[] CityArray;

        /// <summary>
        /// The last filled record in our CityRecord array
        /// </summary>
        internal int CityArrayLast;

        /// <summary>
        /// Sorted Dictionary of the city names for the combo boxes.  Format is "City; State; County; Country" with the Int being the
        /// record number in our CityArray
        /// </summary>
        internal SortedDictionary<string, int> NamesDictionary;


        #region "Startup stuff"

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="UseForm"></param>
        public Cities(MainForm UseForm)
        {
            MForm = UseForm;
        }

        /// <summary>
        /// Free up all of the memory we are using for cities.
        /// </summary>
        internal void FreeEverything()
        {
            // The count is reset along with the array so later loops over CityArrayLast do not
            // index a null array.
            CityArrayLast = 0;
            CityArray = null;
            return;
        }

        /// <summary>
        /// Add a new record to our arrays
        /// </summary>
        /// <param name="Rec"></param>
        internal bool AddCityRec(CityRec Rec)
        {
            //Some cleaup...

            //No city
            if (Rec.Name == null)
            {
                // A record with no name is rejected before any cleanup, so the caller sees false
                // and nothing is stored.
                return false;
            }

            // State, County and Country are forced to empty strings so the searches and the save
            // can call ToLower and Length on them without null checks.
            if (Rec.State == null)
            {
                Rec.State = "";
            }
            if (Rec.County == null)
            {
                Rec.County = "";
            }
            if (Rec.Country == null)
            {
                Rec.Country = "";
            }

            // Trimming comes before the length test, so a name of only spaces counts as empty and
            // is rejected.
            Rec.Name = Rec.Name.Trim();
            if (Rec.Name.Length < 1)
            {
                return false;
            }

            // A "*" country is stored as empty. The searches treat an empty country as the United
            // States, so these rows are found by the "united states" filter.
            if (Rec.Country == "*")
            {
                Rec.Country = "";
            }

            // Country names are normalised here so the exact-match searches compare against one
            // spelling.
            if (Rec.Country == "N. Korea")
            {
                Rec.Country = "Korea (N)";
            }

            if (Rec.Country == "S. Korea")
            {
                Rec.Country = "Korea (S)";
            }

            // A zero char means the flag was never set. 'F' is stored so the save writes a visible
            // character and the 'T' tests behave the same as for a loaded 'F'.
            if (Rec.Capital == 0)
            {
                Rec.Capital = 'F';
            }

            if (Rec.CountySeat == 0)
            {
                Rec.CountySeat = 'F';
            }


            // The array is created lazily on the first add, starting with 8192 slots. A failed
            // allocation shows a message and returns false, which also stops ReadFromTextFile.
            if (CityArray == null)
            {
                CityArrayLast = 0;
                try
                {
                    CityArray = new CityRec[8192];
                }
                catch (Exception Ex)
                {
                    MessageBox.Show("Not enough memory for the City arrays.\r\n" + Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            //Add the X, Y, Z coordinates for drawing in 3D
            double Lo = Rec.Longitude;
            // This converts degrees to a point on the unit sphere for the globe view. For example,
            // longitude 0 and latitude 0 give (0, 0, 1), longitude 90 and latitude 0 give (1, 0,
            // 0), and latitude 90 gives (0, 1, 0).
            double La = Rec.Latitude;
            Lo *= Math.PI / 180.0;
            La *= Math.PI / 180.0;
            Rec.X = (float)(Math.Sin(Lo) * Math.Cos(La));
            Rec.Y = (float)(Math.Sin(La));
            Rec.Z = (float)(Math.Cos(Lo) * Math.Cos(La));
            // New records start without the highlight; only SetCitySpecial and FindCityExact set
            // it, and ClearSpecial removes it.
            Rec.Special = false;

            //If we don't know the population then set it to zero
            if (Rec.Population < 0)
            {
                // A negative population becomes 0, which puts the place in the smallest zoom band
                // in ZoomLevelIsInPopulationRange.
                Rec.Population = 0;
            }

            //Add the record
            CityArray[CityArrayLast] = Rec;
            // CityArrayLast is both the count and the index of the next free slot.
            CityArrayLast++;

            //Keep enough empty space...
            if ((CityArrayLast + 1) >= CityArray.Length)
            {
                try
                {
                    Array.Resize(ref CityArray, CityArray.Length + 8192);
                }
                catch (Exception Ex)
                {
                    MessageBox.Show("Not enough memory to resize the City arrays.\r\n" + Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // If the resize fails, the record just added stays counted, but false is
                    // returned and the file load is abandoned.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Read all of the cities and coordinates from a text file .
        /// </summary>
        /// <param name="InFile"></param>
        internal bool ReadFromTextFile(string InFile)
        {
            //Start with an empty list
            FreeEverything();

            //Make sure the file exists
            if (File.Exists(InFile) == false)
            {
                return false;
            }

            char[] CharArray;
            CharArray = new char[] { '\t' };
            string InputLine;
            try
            {
                using (StreamReader InStream = new StreamReader(InFile))
                {

                    // Peek is used so that a final line without a line break is still read.
                    while (InStream.Peek() >= 0)
                    {
                        //Read a line.  Skip any lines without enough fields
                        InputLine = InStream.ReadLine();
                        string[] Words = InputLine.Split(CharArray);
                        // Lines with fewer than 9 tab-separated fields are skipped silently. Extra
                        // fields beyond 9 are ignored. The field order is name, population, state,
                        // longitude, latitude, capital, county seat, county, country, and it
                        // matches WriteToTextFile.
                        if (Words.Length >= 9)
                        {
                            CityRec Rec = new CityRec();
                            Rec.Name = Utility.GetCleanUnicodeString(Words[0].Trim(), 100);
                            if (Rec.Name.Length >= 1)
                            {
                                try
                                {
                                    // An unreadable population is not fatal; the row is kept with
                                    // a population of 0.
                                    Rec.Population = int.Parse(Words[1]);
                                }
                                catch
                                {
                                    Rec.Population = 0;
                                }
                                Rec.State = Utility.GetCleanUnicodeString(Words[2], 30);
                                try
                                {
                                    // An unreadable longitude or latitude drops only this row. The
                                    // continue moves on to the next line.
                                    Rec.Longitude = (float)double.Parse(Words[3], System.Globalization.CultureInfo.InvariantCulture);
                                }
                                catch
                                {
                                    continue;
                                }

                                try
                                {
                                    Rec.Latitude = (float)double.Parse(Words[4], System.Globalization.CultureInfo.InvariantCulture);
                                }
                                catch
                                {
                                    continue;
                                }

                                //Capital?
                                string Word;
                                Word = Words[5];
                                // Only the first character of the flag field is kept. Drawing and
                                // searching test for 'T' exactly, so a lowercase 't' is not
                                // treated as set.
                                if (Word.Length >= 1)
                                {
                                    Rec.Capital = Word[0];
                                }
                                else
                                {
                                    Rec.Capital = 'F';
                                }
                                Word = Words[6];
                                if (Word.Length >= 1)
                                {
                                    Rec.CountySeat = Word[0];
                                }
                                else
                                {
                                    Rec.CountySeat = 'F';
                                }
                                Rec.County = Utility.GetCleanUnicodeString(Words[7], 30);
                                Rec.Country = Utility.GetCleanUnicodeString(Words[8], 30);

                                //Add this record
                                if (AddCityRec(Rec) == false)
                                {
                                    // A failed add ends the whole load with false, but the records
                                    // read so far are kept.
                                    return false;
                                }
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                // On a read error the partial list is discarded, so callers never see a
                // half-loaded list after an exception.
                FreeEverything();
                MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }
        #endregion

        #region "Draw routines"
        /// <summary>
        /// Draw all of the cities which are visible relative to the center of the globe
        /// </summary>
        /// <param name="View"></param>
        /// <param name="DrawGraphics"></param>
        /// <param name="Height"></param>
        /// <param name="Width"></param>
        /// <param name="ShowNames"></param>
        /// <param name="ShowSpecial"></param>
        internal void Draw(GeoView View, Graphics DrawGraphics, int Height, int Width, bool ShowNames, bool ShowSpecial)
        {
            //Any cities?
            if (CityArrayLast == 0)
            {
                return;
            }

            // The halves are integer shifts, so an odd size loses half a pixel. For example, a
            // width of 801 gives a half-width of 400.
            int HalfHeight = Height >> 1;
            int HalfWidth = Width >> 1;
            int PosX;
            int PosY;
            Vector3 Spot;
            Spot = new Vector3();
            Vector3 City;
            City = new Vector3();

            // The drawing objects are created once per call and disposed in the finally block, so
            // an exception while drawing does not leak GDI handles.
            Pen MainPen = new Pen(Brushes.Black);
            MainPen.Width = 1.0f;
            MainPen.LineJoin = LineJoin.Bevel;
            MainPen.DashStyle = DashStyle.Solid;
            SolidBrush MainBlackBrush = new SolidBrush(Color.Black);
            Font MainFont8 = new Font(FontFamily.GenericSansSerif, 10.0f, FontStyle.Regular, GraphicsUnit.Pixel);

            try
            {
                for (int CityNum = 0; CityNum < CityArrayLast; ++CityNum)
                {
                    CityRec Rec = CityArray[CityNum];

                    //Make sure this city is not on the other side of the Earth
                    if (Utility.LongitudeApart(-View.SpinLong, Rec.Longitude) > 70.0)
                    {
                        continue;
                    }

                    //Make sure this city is not on the other side of the Earth
                    if (Math.Abs(View.SpinLat - Rec.Latitude) > 70.0)
                    {
                        continue;
                    }

                    //Draw all large and special cities
                    if ((Rec.Special == true && ShowSpecial) || ZoomLevelIsInPopulationRange(View.Scale * 0.02, Rec.Population) == true)
                    {
                        //How big the dot?
                        float DotSize = 2.0f;
                        // The later tests override the earlier ones. Populations from 250,000 to
                        // 499,998 keep the starting size of 2. For example, 100,000 gives 1,
                        // 300,000 gives 2 and 1,200,000 gives 3. A county seat is raised to at
                        // least 2.
                        if (Rec.Population <= 249999)
                        {
                            DotSize = 1.0f;
                        }
                        if (Rec.Population >= 499999)
                        {
                            DotSize = 2.0f;
                        }
                        if (Rec.Population >= 999999)
                        {
                            DotSize = 3.0f;
                        }
                        if (Rec.CountySeat == 'T' && DotSize < 2.0f)
                        {
                            DotSize = 2.0f;
                        }

                        //Project this coordinate onto our 2D plot and then draw it
                        City.X = Rec.X;
                        City.Y = Rec.Y;
                        City.Z = Rec.Z;
                        View.ProjectTo2D(City, ref Spot);
                        // The projected offset is subtracted from the centre, so positive
                        // projected X moves left on screen.
                        PosX = (int)Math.Round((double)HalfWidth - Spot.X);
                        PosY = (int)Math.Round((double)HalfHeight - Spot.Y);
                        // Points are drawn only inside the control. The bounds are inclusive of
                        // Width and Height.
                        if (PosX >= 0 && PosY >= 0 && PosX <= Width && PosY <= Height)
                        {
                            //Draw a star for the state capitals
                            if (Rec.Capital == 'T')
                            {
                                DrawStar(PosX, PosY, MainPen, DrawGraphics);
                            }
                            else //Draw a ellipse for regular dots
                            {
                                // The ellipse is placed up and to the left of the point by its own
                                // size rather than centred on it.
                                DrawGraphics.DrawEllipse(MainPen, PosX - DotSize, PosY - DotSize, DotSize, DotSize);
                            }

                            //If a big city then draw a small  second ellipse
                            if (DotSize == 3.0f)
                            {
                                DrawGraphics.DrawEllipse(MainPen, PosX - 2.0f, PosY - 2.0f, 2.0f, 2.0f);
                            }

                            //Draw the name
                            if (ShowNames)
                            {
                                DrawGraphics.DrawString(Rec.Name, MainFont8, MainBlackBrush, PosX + 3, PosY);
                            }
                            else
                            {
                                // In the globe view the name of a highlighted place is drawn even
                                // when ShowSpecial is off, as long as the dot itself passed the
                                // zoom filter.
                                if (Rec.Special)
                                {
                                    DrawGraphics.DrawString(Rec.Name, MainFont8, MainBlackBrush, PosX + 3, PosY);
                                }
                            }
                        }
                    }

                }
            }
            finally
            {
                MainPen.Dispose();
                MainPen = null;
                MainBlackBrush.Dispose();
                MainBlackBrush = null;
                MainFont8.Dispose();
                MainFont8 = null;
            }

        }


        /// <summary>
        /// Draw a star
        /// </summary>
        /// <param name="XPos"></param>
        /// <param name="YPos"></param>
        /// <param name="MainPen"></param>
        /// <param name="DrawGraphics"></param>
        void DrawStar(int XPos, int YPos, Pen MainPen, Graphics DrawGraphics)
        {
            // The first tip points straight up, at 90 degrees. Screen Y grows downward, which is
            // why the sine is subtracted.
            double CurAngle = Math.PI * 0.50;
            double OutsideSize = 4.0;
            double InsideSize = 1.0;
            Point[] TriangleList = new Point[3];

            for (int LoopV = 0; LoopV < 5; ++LoopV)
            {
                double OutsidePosX, OutsidePosY;
                double InsidePosX, InsidePosY;
                double InsidePosX2, InsidePosY2;

                try
                {
                    OutsidePosX = XPos + OutsideSize * Math.Cos(CurAngle);
                    OutsidePosY = YPos - OutsideSize * Math.Sin(CurAngle);

                    // This constant is pi/2, so the two base points sit perpendicular to the tip
                    // direction.
                    InsidePosX = XPos + InsideSize * Math.Cos(CurAngle + 1.5707963267948965579989817342720925807952880859375);
                    InsidePosY = YPos - InsideSize * Math.Sin(CurAngle + 1.5707963267948965579989817342720925807952880859375);

                    InsidePosX2 = XPos + InsideSize * Math.Cos(CurAngle - 1.5707963267948965579989817342720925807952880859375);
                    InsidePosY2 = YPos - InsideSize * Math.Sin(CurAngle - 1.5707963267948965579989817342720925807952880859375);
                }
                catch (Exception)
                {
                    OutsidePosX = XPos;
                    OutsidePosY = YPos;
                    InsidePosX = XPos;
                    InsidePosY = YPos;
                    InsidePosX2 = XPos;
                    InsidePosY2 = YPos;
                }

                TriangleList[0].X = (int)Math.Round(InsidePosX);
                TriangleList[0].Y = (int)Math.Round(InsidePosY);
                TriangleList[1].X = (int)Math.Round(OutsidePosX);
                TriangleList[1].Y = (int)Math.Round(OutsidePosY);
                TriangleList[2].X = (int)Math.Round(InsidePosX2);
                TriangleList[2].Y = (int)Math.Round(InsidePosY2);
                DrawGraphics.DrawPolygon(MainPen, TriangleList);

                //Adjust our angle for the next triangle
                CurAngle += (Math.PI * 2 / 5);
            }

        }

        //See if this zoom level is in the range of this city's population size
        bool ZoomLevelIsInPopulationRange(double Zoom, int Population)
        {

            if (Population <= 100)
            {
                if (Zoom > 35.0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            if (Population <= 9999)
            {
                if (Zoom > 25.0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            // This band uses < while the others use <=, so exactly 25,000 falls into the next
            // band.
            if (Population < 25000)
            {
                if (Zoom > 20.0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            if (Population <= 49999)
            {
                if (Zoom > 15.0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            if (Population <= 99999)
            {
                if (Zoom > 10.0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            if (Population <= 249999)
            {
                if (Zoom > 5.0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            if (Population <= 499999)
            {
                if (Zoom > 2.0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            if (Population <= 999999)
            {
                if (Zoom > 1.40)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            if (Population <= 2500000)
            {
                if (Zoom > 1.30)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            if (Population <= 5000000)
            {
                if (Zoom > 1.20)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            if (Population <= 9999999)
            {
                if (Zoom > 1.0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return true;

        }


        #endregion


        #region "Detailed Draw"
        /// <summary>
        /// Draw all of the cities using a detailed Spin, Lat, Scale Mercator projection to 2D
        /// </summary>
        /// <param name="View"></param>
        /// <param name="DrawGraphics"></param>
        /// <param name="Height"></param>
        /// <param name="Width"></param>
        /// <param name="ShowNames"></param>
        /// <param name="ShowSpecial"></param>
        internal void DrawDetailed(GeoView View, Graphics DrawGraphics, int Height, int Width, bool ShowNames, bool ShowSpecial)
        {
            //Any cities?
            if (CityArrayLast == 0)
            {
                return;
            }

            int HalfHeight = Height >> 1;
            int HalfWidth = Width >> 1;

            Pen MainPen = new Pen(Brushes.Black);
            MainPen.Width = 1.0f;
            MainPen.LineJoin = LineJoin.Bevel;
            MainPen.DashStyle = DashStyle.Solid;
            SolidBrush MainBlackBrush = new SolidBrush(Color.Black);
            Font MainFont8 = new Font(FontFamily.GenericSansSerif, 10.0f, FontStyle.Regular, GraphicsUnit.Pixel);

            try
            {
                for (int CityNum = 0; CityNum < CityArrayLast; ++CityNum)
                {
                    CityRec Rec = CityArray[CityNum];

                    //Make sure this city is not on the other side of the Earth
                    if (Math.Abs(-View.SpinLong - Rec.Longitude) > 70.0)
                    {
                        continue;
                    }

                    //Draw all large and special cities
                    if ((Rec.Special == true && ShowSpecial) || ZoomLevelIsInPopulationRange(View.Scale * 0.02, Rec.Population) == true)
                    {
                        //How big the dot?
                        float DotSize = 2.0f;
                        if (Rec.Population <= 249999)
                        {
                            DotSize = 1.0f;
                        }
                        if (Rec.Population >= 499999)
                        {
                            DotSize = 2.0f;
                        }
                        if (Rec.Population >= 999999)
                        {
                            DotSize = 3.0f;
                        }
                        if (Rec.CountySeat == 'T' && DotSize < 2.0f)
                        {
                            DotSize = 2.0f;
                        }

                        // Each degree away from the view centre is Scale × 0.12 pixels. For
                        // example, with a Scale of 100 a place 1 degree east of centre lands 12
                        // pixels right. Latitude is subtracted from the half-height because screen
                        // Y grows downward.
                        double NewLong = (Rec.Longitude - -View.SpinLong) * View.Scale * .12; 
                        double NewLat = (Rec.Latitude - View.SpinLat) * View.Scale * .12; 


                        int PosX = (int)Math.Round((double)HalfWidth + NewLong);
                        int PosY = (int)Math.Round((double)HalfHeight - NewLat);
                        if (PosX >= 0 && PosY >= 0 && PosX <= Width && PosY <= Height)
                        {
                            //Draw a star for the state capitals
                            if (Rec.Capital == 'T')
                            {
                                DrawStar(PosX, PosY, MainPen, DrawGraphics);
                            }
                            else //Draw a ellipse for regular dots
                            {
                                DrawGraphics.DrawEllipse(MainPen, PosX - DotSize, PosY - DotSize, DotSize, DotSize);
                            }

                            //If a big city then draw a small  second ellipse
                            if (DotSize == 3.0f)
                            {
                                DrawGraphics.DrawEllipse(MainPen, PosX - 2.0f, PosY - 2.0f, 2.0f, 2.0f);
                            }


                            //Draw the name
                            if (ShowNames)
                            {
                                DrawGraphics.DrawString(Rec.Name, MainFont8, MainBlackBrush, PosX + 3, PosY);
                            }
                            else
                            {
                                // Unlike the globe view, this view requires ShowSpecial to label a
                                // highlighted place when names are off.
                                if (Rec.Special && ShowSpecial)
                                {
                                    DrawGraphics.DrawString(Rec.Name, MainFont8, MainBlackBrush, PosX + 3, PosY);
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                MainPen.Dispose();
                MainPen = null;
                MainBlackBrush.Dispose();
                MainBlackBrush = null;
                MainFont8.Dispose();
                MainFont8 = null;
            }

        }

        #endregion

        #region "Search routines"

        /// <summary>
        /// Make a dictionary, which is used in the combo boxes
        /// </summary>
        internal void MakeNamesDictionary()
        {
            NamesDictionary = new SortedDictionary<string, int>();

            for (int Num = 0; Num < CityArrayLast; ++Num)
            {
                CityRec Rec = CityArray[Num];
                string Desc = Rec.Name + ";" + Rec.State + ";" + Rec.County + ";" + Rec.Country;
                Desc = Desc.ToLower().Trim();
                if (Desc.Length >= 4 && NamesDictionary.ContainsKey(Desc) == false)
                {
                    NamesDictionary.Add(Desc, Num);
                }
            }


        }

        /// <summary>
        /// Write out all of the city information to a disk file.
        /// </summary>
        /// <param name="FileName"></param>
        internal bool WriteToTextFile(string FileName)
        {
            //Make a dictionary...
            MakeNamesDictionary();

            int Num;
            CityRec Rec;
 
            try
            {
                StreamWriter Output = new StreamWriter(FileName, false);
                try
                {
                    foreach (KeyValuePair<string, int> DictEntry in NamesDictionary)
                    {
                        Num = DictEntry.Value;
                        Rec = CityArray[Num];
                        // The field order matches ReadFromTextFile. "N5" gives five decimals.
                        // Depending on the culture it may also insert group separators, which the
                        // reader's double.Parse must accept.
                        string Desc = Rec.Name + "\t" + Rec.Population.ToString() + "\t" + Rec.State + "\t" + Rec.Longitude.ToString("N5") + "\t" + Rec.Latitude.ToString("N5") + "\t" + Char.ToString(Rec.Capital) + "\t" + Char.ToString(Rec.CountySeat) + "\t" + Rec.County + "\t" + Rec.Country;
                        Output.WriteLine(Desc);
                    }

                    return true;
                }
                finally
                {
                    // Closing in finally flushes the writer even when a write throws. The
                    // exception still reaches the outer catch and returns false.
                    Output.Close();
                    Output.Dispose();
                    Output = null;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Error: Could not write the city data to the file.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Find all cities that match these criteria
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="State"></param>
        /// <param name="Country"></param>
        /// <returns></returns>
        internal List<CityRec> FindCities(string Name, string State, string Country)
        {
            Name = Name.Trim().ToLower();
            State = State.Trim().ToLower();
            Country = Country.Trim().ToLower();
            if (State == "all states")
            {
                State = "";
            }
            if (Country == "all countries")
            {
                Country = "";
            }

            //Our results
            List<CityRec> SearchResults = new List<CityRec>();

            //Do we have any sort of search terms?  If not then we skip the search all together!
            if (Name.Length == 0)
            {
                if (State.Length == 0)
                {
                    if (Country.Length == 0)
                    {
                        return SearchResults;
                    }
                }
            }

            //Detect if the user typed in United States
            bool SearchUS = false;
            // This check runs after the empty-term test, so "united states" alone still counts as
            // a search term even though Country is then cleared.
            if (Country == "united states")
            {
                SearchUS = true;
                Country = "";
            }

            //Detect if the user typed in All non US countries
            bool SearchNonUS = false;
            if (Country == "all non us countries")
            {
                SearchNonUS = true;
                Country = "";
            }

            //Examine all of the cities we have
            string TempField = "";
            for (int Num = 0; Num < CityArrayLast; ++Num)
            {
                CityRec Rec = CityArray[Num];

                //Filter out the things we are looking for
                if (SearchUS == true)
                {
                    if (Rec.Country.Length > 0) //United states has an empty string for country
                    {
                        continue;
                    }
                }

                if (SearchNonUS == true)
                {
                    if (Rec.Country.Length == 0) //The non USA cities have a non empty string for country
                    {
                        continue;
                    }
                }

                //Filter out things that don't match because different criteria was entered???
                if (Name.Length > 0)
                {
                    TempField = Rec.Name.ToLower();
                    // StartsWith here uses the current culture, like the ToLower calls around it.
                    if (TempField.StartsWith(Name) == false)
                    {
                        continue;
                    }
                }

                if (Country.Length > 0)
                {
                    TempField = Rec.Country.ToLower();
                    if (TempField.StartsWith(Country) == false)
                    {
                        continue;
                    }
                }

                if (State.Length > 0)
                {
                    TempField = Rec.State.ToLower();
                    if (TempField.StartsWith(State) == false)
                    {
                        continue;
                    }
                }

                //Yee haw! We found a match
                SearchResults.Add(Rec);
            }

            return SearchResults;
        }

        /// <summary>
        /// Find the exact record specified.  Returns an empty actual record if it could not be found.
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="State"></param>
        /// <param name="Country"></param>
        /// <returns></returns>
        internal CityRec FindCityExact(string Name, string State, string Country)
        {
            CityRec ExactRec = new CityRec();

            //Our name is processed. Other fields are not.
            Name = Name.Trim().ToLower();
            if (Name.Length == 0)
            {
                ExactRec.Name = "";
                return ExactRec;
            }

            State = State.Trim().ToLower();
            Country = Country.Trim().ToLower();
            if (State == "all states")
            {
                State = "";
            }
            if (Country == "all countries")
            {
                Country = "";
            }

            //Detect if the user typed in United States
            bool SearchUS = false;
            if (Country == "united states")
            {
                SearchUS = true;
                Country = "";
            }

            //Detect if the user typed in All non US countries
            bool SearchNonUS = false;
            if (Country == "all non us countries")
            {
                SearchNonUS = true;
                Country = "";
            }

            //Look for an exact match specified
            for (int Num = 0; Num < CityArrayLast; ++Num)
            {
                // CityRec is a struct, so ExactRec is a copy. The flag is set through
                // CityArray[Num] so it sticks in the array.
                ExactRec = CityArray[Num];

                //Filter out the things we are looking for
                if (SearchUS == true)
                {
                    if (ExactRec.Country.Length > 0) //United states has an empty string for country
                    {
                        continue;
                    }
                }

                if (SearchNonUS == true)
                {
                    if (ExactRec.Country.Length == 0) //The non USA cities have a non empty string for country
                    {
                        continue;
                    }
                }

                if (Country.Length > 0)
                {
                    if (Country != ExactRec.Country.ToLower())
                    {
                        continue;
                    }
                }

                if (State.Length > 0)
                {
                    if (State != ExactRec.State.ToLower())
                    {
                        continue;
                    }
                }

                if (Name == ExactRec.Name.ToLower())
                {
                    CityArray[Num].Special = true; //Mark this one as special for easy display
                    return ExactRec;
                }
            }

            //Not found
            ExactRec.Name = "";
            return ExactRec;
        }

        /// <summary>
        /// Does an exact search but instead of returning the struct, returns
        /// true if found and false if not.  This routine sets the "special" flag to true to tag the city as special.
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="State"></param>
        /// <param name="Country"></param>
        /// <returns></returns>
        internal bool SetCitySpecial(string Name, string State, string Country)
        {
            //Our name is processed. Other fields are not.
            Name = Name.Trim().ToLower();
            if (Name.Length == 0)
            {
                return false;
            }
            State = State.Trim().ToLower();
            Country = Country.Trim().ToLower();
            for (int Num = 0; Num < CityArrayLast; ++Num)
            {
                CityRec ExactRec = CityArray[Num];
                if (Country.Length > 0)
                {
                    if (Country != ExactRec.Country.ToLower())
                    {
                        continue;
                    }
                }

                if (State.Length > 0)
                {
                    if (State != ExactRec.State.ToLower())
                    {
                        continue;
                    }
                }

                if (Name == ExactRec.Name.ToLower())
                {
                    CityArray[Num].Special = true; //Mark this one as special for easy display
                    return true;
                }
            }

            //Not found
            return false;
        }

        /// <summary>
        /// Clear all special tags which are used to highlight default cities from lists we create
        /// </summary>
        internal void ClearSpecial()
        {
            for (int Num = 0; Num < CityArrayLast; ++Num)
            {
                CityArray[Num].Special = false;
            }
        }

        /// <summary>
        /// Used by the combo boxes for counties
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="State"></param>
        /// <returns></returns>
        internal SortedDictionary<string, CityRec> FindCounties(string Name, string State)
        {
            SortedDictionary<string, CityRec> SearchResults = new SortedDictionary<string, CityRec>();

            Name = Name.Trim().ToLower();
            State = State.Trim().ToLower();
            if (State == "all states")
            {
                State = "";
            }

            //Examine all of the cities we have
            string TempField = "";
            for (int Num = 0; Num < CityArrayLast; ++Num)
            {
                CityRec Rec = CityArray[Num];

                if (Rec.CountySeat != 'T')
                {
                    continue;
                }

                //Filter out things that don't match because different criteria was entered???
                if (Name.Length > 0)
                {
                    TempField = Rec.County.ToLower();
                    if (TempField.StartsWith(Name) == false)
                    {
                        continue;
                    }
                }

                if (State.Length > 0)
                {
                    TempField = Rec.State.ToLower();
                    if (TempField.StartsWith(State) == false)
                    {
                        continue;
                    }
                }

                //Yee haw! We found a match
                string Itemz = Rec.County + ", " + Rec.State;
                Itemz = Itemz.ToLower().Trim();
                if (SearchResults.ContainsKey(Itemz) == false)
                {
                    SearchResults.Add(Itemz, Rec);
                }
            }

            return SearchResults;
        }


        /// <summary>
        /// Routine used to pop up a message box if there was a comma in any field.  This happens when a tab delim file was saved to a CSV file and lost the tabs, so we can't load it.
        /// </summary>
        internal void FindCommas()
        {
            for (int Num = 0; Num < CityArrayLast; ++Num)
            {
                CityRec Rec = CityArray[Num];

                if (Rec.Name.Contains(",") == true)
                {
                    MessageBox.Show("Comma was found in: " + Rec.Name, "GeigerGraph", MessageBoxButtons.OK);
                    return;
                }

            }
        }

        /// <summary>
        /// Given a latitude and longitude, find the nearest city.
        /// If CountySeatOnly is set to true, then we must find a city which is also a county seat city
        /// </summary>
        /// <param name="Latitude"></param>
        /// <param name="Longitude"></param>
        /// <param name="CountySeatOnly"></param>
        /// <returns></returns>
        internal CityRec FindNearestCity(double Latitude, double Longitude, bool CountySeatOnly)
        {
            //Find the distance using 2D points

            double Shortest = 2000000000.0;
            // Starting at 2e9 means the first candidate always wins the first comparison.
            double Distance = 2000000000.0;
            CityRec ReturnMe = new CityRec();
            ReturnMe.Name = "";

            //Look for the closest city
            for (int C = 0; C < CityArrayLast; ++C)
            {
                CityRec NextRec = CityArray[C];

                if (CountySeatOnly == true)
                {
                    if (NextRec.CountySeat != 'T')
                    {
                        continue;
                    }
                }

                try
                {
                    Distance = Math.Sqrt((Latitude - NextRec.Latitude) * (Latitude - NextRec.Latitude) + (Longitude - NextRec.Longitude) * (Longitude - NextRec.Longitude));
                }
                catch (Exception)
                {
                    continue;
                }

                if (Distance < Shortest)
                {
                    Shortest = Distance;
                    ReturnMe = NextRec;
                }

            }

            return ReturnMe;
        }

        #endregion
    }

}
