/*
 * Holds one street segment parsed from a '#'-separated text record: its identifiers, address
 * range, city and a list of longitude/latitude vertices. ReadFromFileString fills the fields and
 * trims the vertex array to the vertices that parsed. It then derives the bounding box and a
 * unit-sphere X/Y/Z position for each vertex, so the bounds and X/Y/Z getters hold real values
 * only after a successful read. GetNewFormatFileString turns those X/Y/Z values into scaled
 * integer deltas and feeds each delta to a HuffmanCodes instance. GetFileString and
 * GetVertexArrayString write the degree coordinates back out as text.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace TelvoTor
{
    /// <summary>
    /// Instances start empty and are filled by ReadFromFileString; until then the vertex array
    /// holds two zeroed vertices and the X/Y/Z arrays are not built.
    /// </summary>
    class StreetOld
    {
        String TigerLineID = "";      //             Like 78118956.

        String FeatureName = "";      //             Like "SkylineDr".

        String FeatureClassCode = "";    //           Like "A41".  The numbers at the start are important, the rest doesn't matter.
        /// <summary>
        /// Set to -1 when the field does not parse as an integer; the same holds for EndAddress.
        /// </summary>
        int StartAddress;    //         Address on one side of the street.
        int EndAddress;    //           Address on the other side of the street.
        String City = "";      //           Like "Waynesboro".  May be "".

        /// <summary>
        /// Coordinates are kept in degrees exactly as parsed; they are converted to radians only
        /// while the X/Y/Z arrays are built.
        /// </summary>
        struct StreetVertex   // Make a list of vertex points for each street.
        {
            public double Latitude;
            public double Longitude;
        };

        /// <summary>
        /// Multiplier that turns unit-sphere coordinates into integer millionths; e.g. X = 0.5
        /// becomes 500000.
        /// </summary>
        const double Scale = 1000000.0;
        const double OneOverScale = 0.000001;
        StreetVertex[] VertexArray;       //   Array of vertex points

        /// <summary>
        /// Parallel to VertexArray: entry i is the unit-sphere position of vertex i, rebuilt from
        /// VertexArray by MakeXYZArraysFromLatLongVertexes after each read.
        /// </summary>
        float[] XArray;     // Don't save these in files.
        float[] YArray = null;
        float[] ZArray = null;

        /// <summary>
        /// Bounding box in degrees, stored as float and recomputed by the four Set methods after
        /// each read.
        /// </summary>
        float MinLong;
        float MaxLong;
        float MinLat;
        float MaxLat;
        /// <summary>
        /// Highlight flag that StreetsOld sets and clears and that its Draw method reads.
        /// </summary>
        bool Special;

        public StreetOld()
        {
            // Two slots, so GetVertexArrayLength reports 2 before any read.
            VertexArray = new StreetVertex[2];
        }
        public int GetVertexArrayLength()
        {
            return VertexArray.Length;
        }
        public bool GetSpecial()
        {
            return Special;
        }
        public void SetSpecial(bool SetTo)
        {
            Special = SetTo;
        }
        /// <summary>
        /// Valid only after a successful ReadFromFileString; index i matches GetLongitudeAt(i) and
        /// GetLatitudeAt(i).
        /// </summary>
        public float GetXAt(int Where)
        {
            return XArray[Where];
        }
        public float GetYAt(int Where)
        {
            return YArray[Where];
        }
        public float GetZAt(int Where)
        {
            return ZArray[Where];
        }
        public double GetLongitudeAt(int Where)
        {
            return VertexArray[Where].Longitude;
        }
        public double GetLatitudeAt(int Where)
        {
            return VertexArray[Where].Latitude;
        }
        /// <summary>
        /// The bounds are held as float, so the returned double carries only float precision, about
        /// seven significant digits.
        /// </summary>
        public double GetMinLong()
        {
            return MinLong;
        }
        public double GetMaxLong()
        {
            return MaxLong;
        }
        public double GetMinLat()
        {
            return MinLat;
        }
        public double GetMaxLat()
        {
            return MaxLat;
        }


        //           Read a Street record string in Old format.       
        public bool ReadFromFileString(string Line)
        {
           // Expected layout is ID#Name#ClassCode#StartAddr#EndAddr#City#Vertices, with '&'
           // between vertices and each vertex written as index~longitude~latitude; fields past the
           // seventh are ignored. Returns false on too few fields or fewer than two parsed
           // vertices, but fields set before that point keep their new values.
           try
           {
                // Every '!' is stripped from the whole line before splitting, so no field can
                // contain one.
                Line = Line.Replace("!", "");

                string[] Split = Line.Split('#');
                if (Split.Length < 7)
                {
                    return false;
                }

                TigerLineID = Utility.GetCleanUnicodeString(Split[0], 100);       //           Like "78118956".
                FeatureName = Utility.GetCleanUnicodeString(Split[1], 100);       //           Like "SkylineDr".
                FeatureClassCode = Utility.GetCleanUnicodeString(Split[2], 100);    //         Like "A41".  The numbers at the start are important, the rest doesn't matter.
                // A non-numeric or empty address becomes -1 rather than rejecting the whole
                // record.
                try
                {
                    StartAddress = int.Parse(Split[3]);    //            Address of one side of the street.
                }
                catch
                {
                    StartAddress = -1;
                }

                try
                {
                    EndAddress = int.Parse(Split[4]);
                }
                catch
                {
                    EndAddress = -1;
                }
                City = Utility.GetCleanUnicodeString(Split[5], 100);           //           Like "Waynesboro".   May be ""

                // The vertex field is cleaned with a length limit of 10000, far above the 100 used
                // for the text fields.
                string VertStr = Utility.GetCleanUnicodeString(Split[6], 10000);
                string[] VertSplit = VertStr.Split('&');
                // At least two '&'-separated entries are required; a field holding a single entry
                // returns false at once.
                if (VertSplit.Length < 2)
                {
                    return false;
                }

                // Sized for every entry; entries with fewer than three '~' parts or an unparsable
                // number are skipped, and Count tracks how many slots are actually filled.
                VertexArray = new StreetVertex[VertSplit.Length];
                int Count = 0;
                for (int i = 0; i < VertSplit.Length; i++)
                {
                    string CoordStr = VertSplit[i];
                    string[] CoordSplit = CoordStr.Split('~');
                    // Element 0, the index, is never read; vertex order comes from the order of
                    // the entries.
                    if (CoordSplit.Length >= 3)         //  index, long, lat.  
                    {
                        StreetVertex OneVertex;
                        try
                        {
                            OneVertex.Longitude = double.Parse(CoordSplit[1]);
                        }
                        catch
                        {
                            // Skips the whole vertex, so a vertex is stored only if both of its
                            // coordinates parse.
                            continue;
                        }
                        try
                        {
                            OneVertex.Latitude = double.Parse(CoordSplit[2]);     
                        }
                        catch
                        {
                            continue;
                        }
                        VertexArray[Count] = OneVertex;
                        Count++;
                    }
                }
                // E.g. three entries where one has a bad latitude give Count 2 and pass, while two
                // entries with one bad give Count 1 and fail.
                if( Count < 2 )
                {
                    return false;
                }
                
                try
                {             
                    // Drops the unfilled tail, so every later loop over VertexArray.Length sees
                    // only parsed vertices.
                    Array.Resize<StreetVertex>(ref VertexArray, Count);
                }
                catch
                {
                    return false;
                }
                // Bounds and X/Y/Z must be rebuilt after the resize because both are computed from
                // the final VertexArray.
                SetMinLongitude();
                SetMaxLongitude();
                SetMinLatitude();
                SetMaxLatitude();

                MakeXYZArraysFromLatLongVertexes();
                return true;
            }
            catch (System.Exception Excep)
            {
                // Any other failure shows a modal message box and returns false, so the calling
                // thread waits until the box is closed.
                System.Windows.Forms.MessageBox.Show("Could not read the string:\r\n" + Line + "\r\n" + Excep.Message, "GeigerGraph", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }

        }

        bool MakeXYZArraysFromLatLongVertexes()
        {
            try
            {
                // Maps each degree pair onto a unit sphere: Y is the sine of latitude, and X and Z
                // split the cosine of latitude by longitude. E.g. longitude 0, latitude 0 gives
                // (0, 0, 1); longitude 90, latitude 0 gives (1, 0, 0).
                XArray = new float[VertexArray.Length];
                YArray = new float[VertexArray.Length];
                ZArray = new float[VertexArray.Length];

                double RLong;
                double RLat;
                // Degrees-to-radians factor, equal to pi/180.
                double Radians = (2.0 * Math.PI) / 360.0;

                for (int Verti = 0; Verti < VertexArray.Length; Verti++)
                {
                    RLong = VertexArray[Verti].Longitude;
                    RLat = VertexArray[Verti].Latitude;
                    RLong = RLong * Radians;
                    RLat = RLat * Radians;
                    // Stored as float, so each component keeps about seven significant digits,
                    // close to the 1/1,000,000 units used when the deltas are written.
                    XArray[Verti] = (float)(Math.Sin(RLong) * Math.Cos(RLat));
                    YArray[Verti] = (float)(Math.Sin(RLat));
                    ZArray[Verti] = (float)(Math.Cos(RLong) * Math.Cos(RLat));
                }
                return true;
            }
            catch (System.Exception Excep)
            {
                System.Windows.Forms.MessageBox.Show("Error in MakeXYZArraysFromLatLongVertexes():\r\n" + Excep.Message, "GeigerGraph", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }
        }



        /// <summary>
        /// Writes the six text fields joined by '#', then each vertex as index~longitude~latitude
        /// followed by '!', using the current culture's N6 format, which can insert group
        /// separators.
        /// </summary>
        public string GetFileString()
        {
            string OutStr;

            OutStr = TigerLineID + "#" + FeatureName + "#" + FeatureClassCode + "#" + StartAddress.ToString() + "#" + EndAddress.ToString() + "#" + City + "#";

            string VertStr = "";
            for (int Count = 0; Count < VertexArray.Length; Count++)
            {
                 VertStr = VertStr + Count.ToString() + "~" + VertexArray[Count].Longitude.ToString("N6") + "~" + VertexArray[Count].Latitude.ToString("N6") + "!";
            }

            return OutStr + VertStr;
        }

        /// <summary>
        /// Later tests override earlier ones, so their order matters: 'A1x' first gets 10 and then
        /// 1, 'A63' gets 10 and then 2, and 'A65' ends as 9. Codes starting with 'B' or 'H' give
        /// 30, and anything else, including an empty code, stays 100. The parameter hides the
        /// FeatureName field; the caller passes FeatureClassCode.
        /// </summary>
        int GetFeatureTypeFromCode(string FeatureName)
        {
            int FeatureType = 100;

            if (FeatureName.StartsWith("A"))
            {
                FeatureType = 10;
            }
            if (FeatureName.StartsWith("A1"))
            {
                FeatureType = 1;
            }
            if (FeatureName.StartsWith("A2"))
            {
                FeatureType = 2;
            }
            if (FeatureName == "A63")
            {
                FeatureType = 2;
            }
            if (FeatureName.StartsWith("A3"))
            {
                FeatureType = 3;
            }
            if (FeatureName.StartsWith("A4"))
            {
                FeatureType = 4;
            }
            if (FeatureName == "A65")
            {
                FeatureType = 9;
            }
            if (FeatureName.StartsWith("B"))
            {
                FeatureType = 30;
            }
            if (FeatureName.StartsWith("H"))
            {
                FeatureType = 30;
            }

            return FeatureType;
        }

        /// <summary>
        /// Output is tab-separated: name, feature type, the four bounds with five decimals, the
        /// first vertex's X, Y and Z as integers, then three lists of deltas for X, Y and Z, each
        /// delta followed by ':'. Each delta is also passed to HuffmanCode.AddLeaf, so calling this
        /// twice for one street counts its deltas twice. XArray must already be built, which
        /// happens only after a successful read.
        /// </summary>
        public string GetNewFormatFileString(HuffmanCodes HuffmanCode)
        {
            int FeatureType = GetFeatureTypeFromCode(FeatureClassCode);
            StringBuilder SB = new StringBuilder();

            // Rewrites the field itself, so GetFeatureName returns "U" for this street from then
            // on.
            if (FeatureName == "Unknown")
            {
                FeatureName = "U";
            }

            SB.Append(FeatureName + "\t");
            SB.Append(FeatureType.ToString() + "\t");
            SB.Append(MinLong.ToString("N5") + "\t");
            SB.Append(MaxLong.ToString("N5") + "\t");
            SB.Append(MinLat.ToString("N5") + "\t");
            SB.Append(MaxLat.ToString("N5") + "\t");

            int PrevX, PrevY, PrevZ;    // in 1/1,000,000 units, after rounding
            int PrevX2, PrevY2, PrevZ2; // in 1/1,000,000 units, after rounding

            // Scaled to millionths and rounded; e.g. X = 0.123456789 becomes 123457.
            PrevX = (int)Math.Round(XArray[0] * Scale);
            PrevY = (int)Math.Round(YArray[0] * Scale);
            PrevZ = (int)Math.Round(ZArray[0] * Scale);

            SB.Append(PrevX.ToString() + "\t");
            SB.Append(PrevY.ToString() + "\t");
            SB.Append(PrevZ.ToString() + "\t");


            // Each delta is taken against the previous rounded value, not the previous float, so
            // adding the deltas to the start value gives back every rounded coordinate exactly.
            // E.g. rounded X values 500000, 500012 and 499990 give deltas 12 and -22.
            for (int Verti = 1; Verti < VertexArray.Length; Verti++)
            {
                PrevX2 = (int)Math.Round(XArray[Verti] * Scale);

                int DeltaX = PrevX2 - PrevX;
                HuffmanCode.AddLeaf(DeltaX);
                SB.Append(DeltaX.ToString() + ":");
                PrevX = PrevX2;

            }
            // Tabs separate the three delta lists; the last list has no tab after it.
            SB.Append("\t");

            for (int Verti = 1; Verti < VertexArray.Length; Verti++)
            {
                PrevY2 = (int)Math.Round(YArray[Verti] * Scale);

                int DeltaY = PrevY2 - PrevY;
                HuffmanCode.AddLeaf(DeltaY);

                SB.Append(DeltaY.ToString() + ":");
                PrevY = PrevY2;
            }
            SB.Append("\t");


            for (int Verti = 1; Verti < VertexArray.Length; Verti++)
            {
      
                PrevZ2 = (int)Math.Round(ZArray[Verti] * Scale);

                int DeltaZ = PrevZ2 - PrevZ;
                HuffmanCode.AddLeaf(DeltaZ);

                SB.Append(DeltaZ.ToString() + ":");
                PrevZ = PrevZ2;
            }


            return SB.ToString();
        }

        /// <summary>
        /// Latitude comes before longitude, both with six decimals, and each value is followed by a
        /// tab, including the last one.
        /// </summary>
        public string GetVertexArrayString()
        {
            string RetString = "";

            for (int i = 0; i < VertexArray.Length; i++)
            {
                RetString = RetString + VertexArray[i].Latitude.ToString("N6") + "\t" + VertexArray[i].Longitude.ToString("N6") + "\t";
            }

            return RetString;
        }

        public string GetTigerLineID()
        {
            return TigerLineID;
        }

        public string GetFeatureName()
        {
            return FeatureName;
        }

        public string GetFeatureClassCode()
        {
            return FeatureClassCode;
        }

        public int GetStartAddress()
        {
            return StartAddress;
        }

        public int GetEndAddress()
        {
            return EndAddress;
        }

        public string GetCity()
        {
            return City;
        }

        /// <summary>
        /// Starts at 1000 so that any real degree value replaces it; if there were no vertices the
        /// 1000 start value would remain. The other three setters work the same way with their own
        /// start values.
        /// </summary>
        public void SetMinLongitude()
        {
            MinLong = 1000.0f;
            for (int Vert = 0; Vert < VertexArray.Length; Vert++)
            {
                if (VertexArray[Vert].Longitude < MinLong)
                {
                    MinLong = (float)(VertexArray[Vert].Longitude);
                }
            }
        }

        public void SetMaxLongitude()
        {
            MaxLong = -1000.0f;
            for (int Vert = 0; Vert < VertexArray.Length; Vert++)
            {
                if (VertexArray[Vert].Longitude > MaxLong)
                {
                    MaxLong = (float)(VertexArray[Vert].Longitude);
                }
            }
        }

        public void SetMinLatitude()
        {
            MinLat = 1000.0f;
            for (int Vert = 0; Vert < VertexArray.Length; Vert++)
            {
                if (VertexArray[Vert].Latitude < MinLat)
                {
                    MinLat = (float)(VertexArray[Vert].Latitude);
                }
            }
        }
        public void SetMaxLatitude()
        {
            MaxLat = -1000.0f;
            for (int Vert = 0; Vert < VertexArray.Length; Vert++)
            {
                if (VertexArray[Vert].Latitude > MaxLat)
                {
                    MaxLat = (float)(VertexArray[Vert].Latitude);
                }
            }
        }


    }
}
