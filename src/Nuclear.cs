/*
 * Holds a growing list of place records (name, description, nearest city, county, state or
 * province, country, latitude, longitude, comments), loads and saves them as encrypted
 * tab-separated text, and draws them on a globe view or a flat map view. Each record passes
 * through AddNuclearRec, which fills empty strings and caches unit-sphere coordinates;
 * ReadFromTextFile clears the data first and then calls it once per line. NuclearArray keeps load
 * order, while SortIndexArray is a permutation that the SortBy methods reorder and FindNuclear
 * walks. MarkSpecialByName sets flags that force labels in both draw methods.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace TelvoTor
{
    class Nuclear
    {
        /// <summary>
        /// The owning form; only its LicenseEncrypt member is used, to decrypt each line read and
        /// to encrypt each line saved.
        /// </summary>
        private MainForm MForm;

        //list of arrays of Nuclear
        internal NuclearRec[] NuclearArray;
        /// <summary>
        /// Count of used slots in NuclearArray; slots from here to the array length are spare
        /// capacity, and every loop in the class stops at this count rather than at
        /// NuclearArray.Length.
        /// </summary>
        internal int NuclearArrayLast;

        /// <summary>
        /// Permutation of 0..NuclearArrayLast-1 giving display order; the SortBy methods swap only
        /// these indices, and each new record appends its own index, so the list stays a
        /// permutation.
        /// </summary>
        internal int[] SortIndexArray;

        private Nuclear()
        {
            //hide the constructor that doesn't have a form
        }

        /// <summary>
        /// The arrays stay null until the first record is added.
        /// </summary>
        internal Nuclear(MainForm UseForm)
        {
            MForm = UseForm;
        }

        /// <summary>
        /// Drops both arrays so the next AddNuclearRec allocates fresh 1024-slot ones;
        /// ReadFromTextFile calls this first, so a load replaces the data rather than appending to
        /// it.
        /// </summary>
        internal void FreeEverything()
        {
            NuclearArrayLast = 0;
            NuclearArray = null;
            SortIndexArray = null;
        }

        /// <summary>
        /// True only when the array exists and holds at least one record; after FreeEverything, or
        /// after a read that added nothing, it returns false.
        /// </summary>
        internal bool DataIsLoaded()
        {
            if (NuclearArray == null)
            {
                return (false);
            }
            if (NuclearArrayLast == 0)
            {
                return (false);
            }
            return (true);
        }

        /// <summary>
        /// Validates and appends one record, returning false when it is rejected or memory cannot
        /// be allocated. Name is required and must be non-blank after trimming; the other text
        /// fields change from null to empty strings, so FindNuclear's ToLower calls and the sort
        /// comparisons always get a string.
        /// </summary>
        internal bool AddNuclearRec(NuclearRec Rec)
        {
            if (Rec.Name == null)
            {
                return (false);
            }

            if (Rec.Description == null)
            {
                Rec.Description = "";
            }
            if (Rec.NearestCity == null)
            {
                Rec.NearestCity = "";
            }
            if (Rec.County == null)
            {
                Rec.County = "";
            }
            if (Rec.StateProvince == null)
            {
                Rec.StateProvince = "";
            }
            if (Rec.Country == null)
            {
                Rec.Country = "";
            }
            if (Rec.Comments == null)
            {
                Rec.Comments = "";
            }

            Rec.Name = Rec.Name.Trim();
            if (Rec.Name.Length < 1)
            {
                return (false);
            }

            // First use after construction or FreeEverything: both arrays start at 1024 slots and
            // are kept the same length as each other.
            if (NuclearArray == null)
            {
                NuclearArrayLast = 0;
                try
                {
                    NuclearArray = new NuclearRec[1024];
                    SortIndexArray = new int[NuclearArray.Length];
                }
                catch (Exception e)
                {
                    MessageBox.Show("Not enough memory for the Nuclear arrays.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return (false);
                }
            }

            double rLong;
            double rLat;
            rLong = Rec.Longitude;
            rLat = Rec.Latitude;
            // Degrees become radians (the constant is pi/180) and the point is placed on the unit
            // sphere with Y toward the north pole. Example: latitude 0, longitude 90 gives X=1,
            // Y=0, Z=0; latitude 90 gives Y=1 at any longitude. Draw passes these cached values
            // straight to the projection.
            rLong = rLong * 0.017453292519943295;
            rLat = rLat * 0.017453292519943295;
            Rec.X = (float)(Math.Sin(rLong) * Math.Cos(rLat));
            Rec.Y = (float)(Math.Sin(rLat));
            Rec.Z = (float)(Math.Cos(rLong) * Math.Cos(rLat));

            //write the data to the next pair of arrays
            NuclearArray[NuclearArrayLast] = Rec;
            // The record's own index goes into the sort list, so the list is in load order until a
            // SortBy method runs.
            SortIndexArray[NuclearArrayLast] = NuclearArrayLast;
            NuclearArrayLast++;
            // Both arrays grow by 512 slots once only one free slot is left. Example: at length
            // 1024, adding the 1023rd record makes NuclearArrayLast 1023, and 1024 >= 1024 resizes
            // both arrays to 1536.
            if (NuclearArrayLast + 1 >= NuclearArray.Length)
            {
                try
                {
                    Array.Resize(ref NuclearArray, (NuclearArray.Length + 512));
                    Array.Resize(ref SortIndexArray, NuclearArray.Length);
                }
                catch (Exception e)
                {
                    MessageBox.Show("Not enough memory to resize the Nuclear arrays.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return (false);
                }
            }

            return (true);
        }

        /// <summary>
        /// Replaces the loaded data with the records in InFile, one per line; each line is
        /// decrypted and then split on tabs. Returns false when the file is missing, when reading
        /// throws (all data freed and a message shown) or when AddNuclearRec fails (records already
        /// added stay loaded).
        /// </summary>
        internal bool ReadFromTextFile(string InFile)
        {
            char[] SplitChar = new char[1] { '\t' };

            FreeEverything();

            if (!File.Exists(InFile))
            {
                return (false);
            }

            string s;
            string[] items;
            NuclearRec Rec;

            try
            {
                //OpenText expects UTF8
                using (StreamReader file = new StreamReader(InFile))
                {
                    while (file.Peek() >= 0)
                    {
                        s = file.ReadLine();
                        //decrypt the line
                        s = MForm.LicenseEncrypt.DecryptString(s);
                        items = s.Split(SplitChar);

                        // Lines with fewer than nine fields are skipped silently, and any fields
                        // past the ninth are ignored.
                        if (items.Length >= 9)
                        {
                            Rec = new NuclearRec();
                            Rec.Name = Utility.GetCleanUnicodeString(items[0].Trim(), 100);
                            // A name that is empty after trimming and cleaning skips the line
                            // here. The check comes before AddNuclearRec, which would otherwise
                            // reject the record and end the whole read.
                            if (Rec.Name.Length >= 1)
                            {
                                Rec.Description = Utility.GetCleanUnicodeString(items[1], 100);
                                Rec.NearestCity = Utility.GetCleanUnicodeString(items[2], 100);
                                Rec.County = Utility.GetCleanUnicodeString(items[3], 100);
                                Rec.StateProvince = Utility.GetCleanUnicodeString(items[4], 100);
                                Rec.Country = Utility.GetCleanUnicodeString(items[5], 100);
                                try
                                {
                                    // A latitude or longitude that will not parse skips only this
                                    // line, and reading carries on with the next one.
                                    Rec.Latitude = (float)(double.Parse(items[6], System.Globalization.CultureInfo.InvariantCulture));
                                }
                                catch
                                {
                                    continue;
                                }
                                try
                                {
                                    Rec.Longitude = (float)(double.Parse(items[7], System.Globalization.CultureInfo.InvariantCulture));
                                }
                                catch
                                {
                                    continue;
                                }
                                Rec.Comments = Utility.GetCleanUnicodeString(items[8], 100);

                                // The name was already checked, so a false here comes from an
                                // allocation failure; it ends the read at once and leaves earlier
                                // records loaded.
                                if (AddNuclearRec(Rec) == false)
                                {
                                    return (false);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception while reading or decrypting discards every record read so far, so
                // a half-read file does not stay loaded through this path.
                FreeEverything();
                MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return (false);
            }

            return (true);
        }

        //draw the points on the orthographic projection
        internal void Draw(GeoView View, Graphics DrawGraphics, int Height, int Width, Bitmap NuclearImage,
            bool ShowNames)
        {
            // Each record is culled by its distance from the view centre, projected through
            // View.ProjectTo2D, shifted to the screen centre and drawn as NuclearImage with an
            // optional label. The method returns at once when nothing is loaded or no image is
            // given.
            int h;
            int w;
            int i;
            NuclearRec Rec;
            Vector3 Pos;
            Vector3 Pos2D;
            double dl;
            double dlat;
            int x;
            int y;
            SolidBrush Brush;
            Font DefFont;

            if (NuclearArrayLast == 0)
            {
                return;
            }

            if (NuclearImage == null)
            {
                return;
            }

            // Half the height and width give the screen centre; a width of 801 shifts to 400.
            h = Height >> 1;
            w = Width >> 1;

            // The same two vectors are reused for every record; ProjectTo2D writes its result into
            // Pos2D.
            Pos = new Vector3();
            Pos2D = new Vector3();

            Brush = new SolidBrush(Color.Black);
            DefFont = new System.Drawing.Font(FontFamily.GenericSansSerif, 10f, FontStyle.Regular, GraphicsUnit.Pixel);
            try
            {
                for (i = 0; i < NuclearArrayLast; i++)
                {
                    Rec = NuclearArray[i];

                    //check the longitude is opposite the spin longitude (within limits)
                    dl = Utility.LongitudeApart(-View.SpinLong, Rec.Longitude);
                    // A record is skipped before projecting when Utility.LongitudeApart gives more
                    // than 70, or when its latitude is more than 70 degrees from View.SpinLat. The
                    // negated SpinLong serves as the longitude at the centre of the view.
                    if (dl > 70)
                    {
                        continue;
                    }

                    //check the latitude is close to the spin latitude (within limits)
                    dlat = Math.Abs(View.SpinLat - Rec.Latitude);
                    if (dlat > 70)
                    {
                        continue;
                    }

                    Pos.X = Rec.X;
                    Pos.Y = Rec.Y;
                    Pos.Z = Rec.Z;
                    View.ProjectTo2D(Pos, ref Pos2D);

                    //with x increasing right and y increasing down, with 0,0 at top left
                    x = (int)Math.Round((double)w - Pos2D.X);
                    // Both projected coordinates are subtracted from the centre, so positive
                    // projected X lands left of centre and positive projected Y lands above it.
                    y = (int)Math.Round((double)h - Pos2D.Y);
                    //don't draw if outside the drawing area
                    if ((x < 0) || (y < 0) || (x > Width) || (y > Height))
                    {
                        continue;
                    }

                    // The image's top-left corner is placed 5 pixels up and left of the point.
                    DrawGraphics.DrawImage(NuclearImage, x - 5, y - 5);

                    // Records flagged Special by MarkSpecialByName get a label even when ShowNames
                    // is false.
                    if ((ShowNames == true) || (Rec.Special == true))
                    {
                        //name next
                        string myname = Rec.Name;
                        // The suffix is added only on an exact, case-sensitive description match;
                        // the label starts 3 pixels right of the point.
                        if (Rec.Description == "Nuclear Power Plant")
                        {
                            myname = myname + " Nuclear Power Plant";
                        }
                        DrawGraphics.DrawString(myname, DefFont, Brush, x + 3, y);
                    }

                    //next rec
                }
            }
            finally
            {
                // The brush and font are created on every call and are disposed here even if a
                // draw call throws.
                Brush.Dispose();
                Brush = null;
                DefFont.Dispose();
                DefFont = null;
            }
        }


        //draw the points on the flat projection
        internal void DrawDetailed(GeoView View, Graphics DrawGraphics, int Height, int Width, Bitmap NuclearImage,
            bool ShowNames)
        {
            // Uses the same culling and labelling as Draw, but on a flat map where each degree
            // maps linearly to pixels instead of going through ProjectTo2D.
            int h;
            int w;
            int i;
            NuclearRec Rec;
            double dl;
            double dlat;
            int x;
            int y;
            SolidBrush Brush;
            Font DefFont;

            if (NuclearArrayLast == 0)
            {
                return;
            }

            if (NuclearImage == null)
            {
                return;
            }

            h = Height >> 1;
            w = Width >> 1;

            Brush = new SolidBrush(Color.Black);
            DefFont = new System.Drawing.Font(FontFamily.GenericSansSerif, 10f, FontStyle.Regular, GraphicsUnit.Pixel);
            try
            {
                for (i = 0; i < NuclearArrayLast; i++)
                {
                    Rec = NuclearArray[i];

                    //check the longitude is opposite the spin longitude (within limits)
                    dl = Math.Abs((-View.SpinLong) - Rec.Longitude);
                    // The longitude distance is a plain absolute difference, not the
                    // Utility.LongitudeApart measure that Draw uses.
                    if (dl > 70)
                    {
                        continue;
                    }

                    //check the latitude is close to the spin latitude (within limits)
                    dlat = Math.Abs(View.SpinLat - Rec.Latitude);
                    if (dlat > 70)
                    {
                        continue;
                    }

                    //so it is probably visible
                    double xx;
                    double yy;
                    // Each degree from the centre becomes View.Scale * 0.12 pixels. Example:
                    // SpinLong -10 puts the centre at longitude 10; a record at longitude 20 with
                    // Scale 100 gives xx = 10 * 100 * 0.12 = 120, so x = w + 120.
                    xx = ((Rec.Longitude - (-View.SpinLong)) * View.Scale * 0.12);
                    yy = ((Rec.Latitude - View.SpinLat) * View.Scale * 0.12);
                    //with x increasing right and y increasing down, with 0,0 at top left
                    x = (int)Math.Round((double)w + xx);
                    // Y is subtracted because screen y grows downward, which puts higher latitudes
                    // above the centre.
                    y = (int)Math.Round((double)h - yy);
                    //don't draw if outside the drawing area
                    if ((x < 0) || (y < 0) || (x > Width) || (y > Height))
                    {
                        continue;
                    }

                    DrawGraphics.DrawImage(NuclearImage, x - 5, y - 5);

                    if ((ShowNames == true) || (Rec.Special == true))
                    {
                        //name next
                        string myname = Rec.Name;
                        if (Rec.Description == "Nuclear Power Plant")
                        {
                            myname = myname + " Nuclear Power Plant";
                        }
                        DrawGraphics.DrawString(myname, DefFont, Brush, x + 3, y);
                    }

                    //next rec
                }
            }
            finally
            {
                Brush.Dispose();
                Brush = null;
                DefFont.Dispose();
                DefFont = null;
            }
        }


        //finds the site nearest to the latitude and longitude
        internal NuclearRec FindNearest(double Latitude, double Longitude)
        {
            // Distance is a straight line in degrees, with latitude and longitude weighted equally
            // and no wraparound. Because of the strict less-than, the first record at the smallest
            // distance wins a tie. With nothing loaded, the result is a new record whose empty
            // Name marks that nothing was found.
            double nearestdistance;
            double dx;
            // Starts far above any distance that degree values can reach (about 402 at most), so
            // the first record always replaces the blank result.
            nearestdistance = 2000000000;
            dx = 2000000000;
            NuclearRec Rec;
            Rec = new NuclearRec();
            Rec.Name = "";

            for (int i = 0; i < NuclearArrayLast; i++)
            {
                NuclearRec rec = NuclearArray[i];
                try
                {
                    dx =
                        Math.Sqrt(((Latitude - rec.Latitude) * (Latitude - rec.Latitude)) +
                        ((Longitude - rec.Longitude) * (Longitude - rec.Longitude)));
                }
                catch (Exception)
                {
                    continue;
                }

                if (dx < nearestdistance)
                {
                    nearestdistance = dx;
                    Rec = rec;
                }
                //next reading
            }
            return (Rec);
        }


        //finds matching site and set its Special flag
        internal void MarkSpecialByName(string Name)
        {
            // The comparison is exact and case-sensitive. Only the first match in load order is
            // flagged, an unmatched name changes nothing, and flags last until ClearAllSpecials.
            for (int i = 0; i < NuclearArrayLast; i++)
            {
                if (Name == NuclearArray[i].Name)
                {
                    NuclearArray[i].Special = true;
                    break;
                }
            }
        }


        /// <summary>
        /// Resets every loaded record's flag, so only later MarkSpecialByName calls force labels in
        /// Draw and DrawDetailed.
        /// </summary>
        internal void ClearAllSpecials()
        {
            for (int i = 0; i < NuclearArrayLast; i++)
            {
                NuclearArray[i].Special = false;
            }
        }


        //finds matching reactors and returns them
        internal List<NuclearRec> FindNuclear(string Name, string State, string Country)
        {
            // All three arguments must be non-null because each is trimmed at once; they are
            // lower-cased so the later prefix tests ignore case.
            Name = Name.Trim().ToLower();
            State = State.Trim().ToLower();
            Country = Country.Trim().ToLower();

            // The catch-all choices become empty strings, and an empty filter is skipped below.
            if (State == "all states")
            {
                State = "";
            }
            if (Country == "all countries")
            {
                Country = "";
            }

            bool USFilter;
            USFilter = false;
            // These two country choices become flags, and the country prefix is cleared. The flags
            // then compare Country exactly and case-sensitively against "United States" rather
            // than by prefix.
            if (Country == "united states")
            {
                USFilter = true;
                Country = "";
            }

            bool NonUSFilter;
            NonUSFilter = false;
            if (Country == "all non us countries")
            {
                NonUSFilter = true;
                Country = "";
            }

            List<NuclearRec> MatchingNuclear;
            MatchingNuclear = new List<NuclearRec>();

            string st;

            // Walks SortIndexArray, so results come out in whatever order the last SortBy call
            // left, or in load order if none ran.
            for (int i = 0; i < NuclearArrayLast; i++)
            {
                //do in sorted order
                NuclearRec Nuclear = NuclearArray[SortIndexArray[i]];

                //filter
                if (USFilter == true)
                {
                    if (Nuclear.Country != "United States")
                    {
                        continue;
                    }
                }
                if (NonUSFilter == true)
                {
                    if (Nuclear.Country == "United States")
                    {
                        continue;
                    }
                }

                // Each remaining filter is a case-insensitive prefix test, and an empty filter
                // passes everything. Example: State "new" keeps "New York" and "New Mexico" but
                // not "Renew".
                if (Name.Length > 0)
                {
                    st = Nuclear.Name.ToLower();
                    if (!(st.StartsWith(Name)))
                    {
                        continue;
                    }
                }
                if (State.Length > 0)
                {
                    st = Nuclear.StateProvince.ToLower();
                    if (!(st.StartsWith(State)))
                    {
                        continue;
                    }
                }
                if (Country.Length > 0)
                {
                    st = Nuclear.Country.ToLower();
                    if (!(st.StartsWith(Country)))
                    {
                        continue;
                    }
                }
                MatchingNuclear.Add(Nuclear);
                //next reading
            }

            return (MatchingNuclear);
        }


        //sorts the SortIndexArray values
        //bubblesort
        internal void SortByName()
        {
            // Bubble sort over SortIndexArray alone: passes repeat until one makes no swap, and
            // only indices move, so NuclearArray keeps load order. A swap happens only when the
            // left name is strictly greater, so equal names keep their prior order; sorting by
            // Name and then by Country leaves names alphabetical within each country.
            // String.Compare with true ignores case. With fewer than two records, no comparison
            // runs.
            bool moved;
            do
            {
                moved = false;
                for (int i = 0; i < (NuclearArrayLast - 1); i++)
                {
                    int cmp = String.Compare(NuclearArray[SortIndexArray[i]].Name, NuclearArray[SortIndexArray[i + 1]].Name, true);
                    if (cmp > 0)
                    {
                        //swap
                        int tmp;
                        tmp = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = tmp;
                        moved = true;
                    }
                }
            }
            while (moved == true);
            return;
        }


        //sorts the SortIndexArray values
        //bubblesort
        internal void SortByDescription()
        {
            // Same stable bubble sort as SortByName, keyed on Description with case ignored.
            bool moved;
            do
            {
                moved = false;
                for (int i = 0; i < (NuclearArrayLast - 1); i++)
                {
                    int cmp = String.Compare(NuclearArray[SortIndexArray[i]].Description, NuclearArray[SortIndexArray[i + 1]].Description, true);
                    if (cmp > 0)
                    {
                        //swap
                        int tmp;
                        tmp = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = tmp;
                        moved = true;
                    }
                }
            }
            while (moved == true);
            return;
        }


        //sorts the SortIndexArray values
        //bubblesort
        internal void SortByNearestCity()
        {
            // Same stable bubble sort, keyed on NearestCity with case ignored.
            bool moved;
            do
            {
                moved = false;
                for (int i = 0; i < (NuclearArrayLast - 1); i++)
                {
                    int cmp = String.Compare(NuclearArray[SortIndexArray[i]].NearestCity, NuclearArray[SortIndexArray[i + 1]].NearestCity, true);
                    if (cmp > 0)
                    {
                        //swap
                        int tmp;
                        tmp = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = tmp;
                        moved = true;
                    }
                }
            }
            while (moved == true);
            return;
        }


        //sorts the SortIndexArray values
        //bubblesort
        internal void SortByCounty()
        {
            // Same stable bubble sort, keyed on County with case ignored.
            bool moved;
            do
            {
                moved = false;
                for (int i = 0; i < (NuclearArrayLast - 1); i++)
                {
                    int cmp = String.Compare(NuclearArray[SortIndexArray[i]].County, NuclearArray[SortIndexArray[i + 1]].County, true);
                    if (cmp > 0)
                    {
                        //swap
                        int tmp;
                        tmp = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = tmp;
                        moved = true;
                    }
                }
            }
            while (moved == true);
            return;
        }


        //sorts the SortIndexArray values
        //bubblesort
        internal void SortByStateProvince()
        {
            // Same stable bubble sort, keyed on StateProvince with case ignored.
            bool moved;
            do
            {
                moved = false;
                for (int i = 0; i < (NuclearArrayLast - 1); i++)
                {
                    int cmp = String.Compare(NuclearArray[SortIndexArray[i]].StateProvince, NuclearArray[SortIndexArray[i + 1]].StateProvince, true);
                    if (cmp > 0)
                    {
                        //swap
                        int tmp;
                        tmp = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = tmp;
                        moved = true;
                    }
                }
            }
            while (moved == true);
            return;
        }


        //sorts the SortIndexArray values
        //bubblesort
        internal void SortByCountry()
        {
            // Same stable bubble sort, keyed on Country with case ignored.
            bool moved;
            do
            {
                moved = false;
                for (int i = 0; i < (NuclearArrayLast - 1); i++)
                {
                    int cmp = String.Compare(NuclearArray[SortIndexArray[i]].Country, NuclearArray[SortIndexArray[i + 1]].Country, true);
                    if (cmp > 0)
                    {
                        //swap
                        int tmp;
                        tmp = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = tmp;
                        moved = true;
                    }
                }
            }
            while (moved == true);
            return;
        }


        //sorts the SortIndexArray values
        //bubblesort
        internal void SortByLatitude()
        {
            bool moved;
            do
            {
                moved = false;
                for (int i = 0; i < (NuclearArrayLast - 1); i++)
                {
                    // The ternary yields -1, 0 or 1 as String.Compare does, so latitudes sort
                    // ascending, negative values first.
                    int cmp = (NuclearArray[SortIndexArray[i]].Latitude == NuclearArray[SortIndexArray[i + 1]].Latitude) ? 0 :
                        ((NuclearArray[SortIndexArray[i]].Latitude > NuclearArray[SortIndexArray[i + 1]].Latitude) ? 1 : -1);
                    if (cmp > 0)
                    {
                        //swap
                        int tmp;
                        tmp = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = tmp;
                        moved = true;
                    }
                }
            }
            while (moved == true);
            return;
        }


        //sorts the SortIndexArray values
        //bubblesort
        internal void SortByLongitude()
        {
            bool moved;
            do
            {
                moved = false;
                for (int i = 0; i < (NuclearArrayLast - 1); i++)
                {
                    // Same three-way comparison as SortByLatitude, so longitudes sort ascending,
                    // negative values first.
                    int cmp = (NuclearArray[SortIndexArray[i]].Longitude == NuclearArray[SortIndexArray[i + 1]].Longitude) ? 0 :
                        ((NuclearArray[SortIndexArray[i]].Longitude > NuclearArray[SortIndexArray[i + 1]].Longitude) ? 1 : -1);
                    if (cmp > 0)
                    {
                        //swap
                        int tmp;
                        tmp = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = tmp;
                        moved = true;
                    }
                }
            }
            while (moved == true);
            return;
        }


        //sorts the SortIndexArray values
        //bubblesort
        internal void SortByComments()
        {
            bool moved;
            do
            {
                moved = false;
                for (int i = 0; i < (NuclearArrayLast - 1); i++)
                {
                    int cmp = String.Compare(NuclearArray[SortIndexArray[i]].Comments, NuclearArray[SortIndexArray[i + 1]].Comments, true);
                    if (cmp > 0)
                    {
                        //swap
                        int tmp;
                        tmp = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = tmp;
                        moved = true;
                    }
                }
            }
            while (moved == true);
            return;
        }


        /// <summary>
        /// Writes every loaded record in load order, not sort order, as nine tab-separated fields
        /// in the order ReadFromTextFile expects. Each line is encrypted through the form. The file
        /// is overwritten, and with nothing loaded it is left empty. Any exception returns false
        /// without a message.
        /// </summary>
        internal bool SaveToFile(string FileName)
        {
            NuclearRec Rec;
            string st;

            try
            {
                using (StreamWriter Output = new StreamWriter(FileName))
                {
                    for (int i = 0; i < NuclearArrayLast; i++)
                    {
                        Rec = NuclearArray[i];
                        // Latitude and longitude are written with six decimal places.
                        st = Rec.Name + "\t" + Rec.Description + "\t" + Rec.NearestCity + "\t" + Rec.County + "\t" + Rec.StateProvince + "\t" + Rec.Country + "\t" + Rec.Latitude.ToString("N6") + "\t" + Rec.Longitude.ToString("N6") + "\t" + Rec.Comments;
                        //encrypt the line
                        st = MForm.LicenseEncrypt.EncryptString(st);
                        Output.WriteLine(st);
                        //next reading
                    }
                }
            }
            catch (Exception)
            {
                return (false);
            }
            return (true);
        }

    }
}
