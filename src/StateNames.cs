/*
 * Builds a table of U.S. state and territory labels and draws their abbreviations onto a map view.
 * The constructor fills the table through SetUpData, which passes each record to AddStateNameRec.
 * That method turns latitude and longitude into a point on a unit sphere and appends the record to
 * a growable array. Draw places labels on a globe using those sphere points and the view's
 * ProjectTo2D. DrawDetailed ignores the sphere points and places labels by a flat scaling of
 * degree offsets. Both draw methods show a label only near the view centre and inside its own
 * scale window, and GetNamesList and GetNameRecByName look records up by full name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor {
    internal class StateNames {
        /// <summary>
        /// Backing store for the records. Only slots 0 to NamesArrayLast-1 hold entries; later
        /// slots are spare capacity. It stays null until the first AddStateNameRec call.
        /// </summary>
        internal StateNameRec[] NamesArray;
        /// <summary>
        /// Number of records stored so far, and so the index the next record will be written to.
        /// Every loop in this class stops here, not at NamesArray.Length.
        /// </summary>
        internal int NamesArrayLast;

        /// <summary>
        /// Fills the table at once, so every draw and lookup method has data as soon as the object
        /// exists.
        /// </summary>
        public StateNames() {
            SetUpData();
        }

        /// <summary>
        /// Stores one record, filling in its X, Y and Z first. Returns false if allocating or
        /// growing the array fails. Because growth happens after the store, a failed resize still
        /// leaves the new record counted even though false comes back.
        /// </summary>
        internal bool AddStateNameRec(StateNameRec Rec) {
            // The array is created lazily on the first call, with room for 256 records.
            if (NamesArray == null) {
                NamesArrayLast = 0;
                try {
                    NamesArray = new StateNameRec[256];
                } catch (Exception ex) {
                    MessageBox.Show("Not enough memory for the State Names arrays.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            // 0.017453292519943295 is pi/180, so this converts degrees to radians for Math.Sin and
            // Math.Cos.
            double lona = Rec.Longitude * 0.017453292519943295;
            double lata = Rec.Latitude * 0.017453292519943295;
            // These three lines place the point on a unit sphere with Y toward the north pole. For
            // example, latitude 0 and longitude 0 give (0, 0, 1), latitude 0 and longitude -90
            // give (-1, 0, 0), and latitude 90 gives (0, 1, 0) whatever the longitude. Draw feeds
            // this point to the view's projection.
            Rec.X = (float)(Math.Sin(lona) * Math.Cos(lata));
            Rec.Y = (float)Math.Sin(lata);
            Rec.Z = (float)(Math.Cos(lona) * Math.Cos(lata));
            NamesArray[NamesArrayLast] = Rec;
            NamesArrayLast++;
            // The array grows by 256 as soon as only one free slot would remain. With 256 slots,
            // it grows to 512 after the 255th record, when NamesArrayLast is 255, since 255 + 1 >=
            // 256. The next write therefore always has a slot.
            if (NamesArrayLast + 1 >= NamesArray.Length) {
                try {
                    Array.Resize(ref NamesArray, (NamesArray.Length + 256));
                } catch (Exception ex) {
                    MessageBox.Show("Not enough memory to resize the State Names arrays.\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A single Rec variable is reused for every entry. Each block sets all seven input fields
        /// before calling AddStateNameRec, so no value from the previous entry leaks in. Any new
        /// entry must also set every field. The insertion order here is the order GetNamesList
        /// returns.
        /// </summary>
        void SetUpData() {
            StateNameRec Rec = new StateNameRec();
            Rec.Name = "Alabama";
            Rec.Abbrev = "AL";
            // GoToScaleBy is stored with each entry but is not read anywhere in this class.
            Rec.GoToScaleBy = 0.64f;
            Rec.Longitude = -86.7f;
            Rec.Latitude = 32.8f;
            // StartScale and EndScale set the zoom window in which the label is drawn. Both draw
            // methods require View.Scale to be at least StartScale * 1.5 and at most EndScale. For
            // this entry that means a scale from 75 to 300.
            Rec.StartScale = 50;
            Rec.EndScale = 300;
            // If an add fails, the remaining entries are skipped and the table keeps only what was
            // already added.
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Alaska";   
            Rec.Abbrev = "AK";
            Rec.GoToScaleBy = 0.64f;
            Rec.Longitude = -150.6f;
            Rec.Latitude = 64.9f;
            Rec.StartScale = 50;
            Rec.EndScale = 300;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Arizona";  
            Rec.Abbrev = "AZ";
            Rec.GoToScaleBy = 0.8f;
            Rec.Longitude = -111.3f;
            Rec.Latitude = 34.2f;
            Rec.StartScale = 50;
            Rec.EndScale = 300;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Arkansas"; 
            Rec.Abbrev = "AR";
            Rec.GoToScaleBy = 0.8f;
            Rec.Longitude = -92.4f;
            Rec.Latitude = 35.0f;
            Rec.StartScale = 50;
            Rec.EndScale = 450;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "California";   
            Rec.Abbrev = "CA";
            Rec.GoToScaleBy = 0.51f;
            Rec.Longitude = -119.2f;
            Rec.Latitude = 36.4f;
            Rec.StartScale = 50;
            Rec.EndScale = 300;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Colorado";  
            Rec.Abbrev = "CO";
            Rec.GoToScaleBy = 1.0f;
            Rec.Longitude = -105.4f;
            Rec.Latitude = 39.0f;
            Rec.StartScale = 50;
            Rec.EndScale = 350;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Connecticut";  
            Rec.Abbrev = "CT";
            Rec.GoToScaleBy = 1.0f;
            Rec.Longitude = -72.6f;
            Rec.Latitude = 41.6f;
            // Small areas get larger scale windows so their labels appear only when zoomed in.
            // Here the label shows from scale 150 up to 1900.
            Rec.StartScale = 100;
            Rec.EndScale = 1900;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Delaware"; 
            Rec.Abbrev = "DE";
            Rec.GoToScaleBy = 0.27f;
            Rec.Longitude = -75.5f;
            Rec.Latitude = 38.6f;
            Rec.StartScale = 300;
            Rec.EndScale = 1400;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "District of Columbia";  
            Rec.Abbrev = "DC";
            Rec.GoToScaleBy = 0.64f;
            Rec.Longitude = -77.0f;
            Rec.Latitude = 38.9f;
            Rec.StartScale = 150;
            Rec.EndScale = 600;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Florida";  
            Rec.Abbrev = "FL";
            Rec.GoToScaleBy = 0.51f;
            Rec.Longitude = -81.2f;
            Rec.Latitude = 27.4f;
            Rec.StartScale = 50;
            Rec.EndScale = 300;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Georgia";  
            Rec.Abbrev = "GA";
            Rec.GoToScaleBy = 0.64f;
            Rec.Longitude = -83.2f;
            Rec.Latitude = 32.4f;
            Rec.StartScale = 50;
            Rec.EndScale = 300;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Hawaii";  
            Rec.Abbrev = "HI";
            Rec.GoToScaleBy = 0.22f;
            Rec.Longitude = -155.5f;
            Rec.Latitude = 19.6f;
            Rec.StartScale = 120;
            // The window runs from 180 (120 * 1.5) up to 3000.
            Rec.EndScale = 3000;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Idaho"; 
            Rec.Abbrev = "ID";
            Rec.GoToScaleBy = 0.41f;
            Rec.Longitude = -114.3f;
            Rec.Latitude = 43.5f;
            Rec.StartScale = 50;
            Rec.EndScale = 300;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Illinois"; 
            Rec.Abbrev = "IL";
            Rec.GoToScaleBy = 0.51f;
            Rec.Longitude = -89.3f;
            Rec.Latitude = 40.1f;
            Rec.StartScale = 50;
            Rec.EndScale = 300;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Indiana";  
            Rec.Abbrev = "IN";
            Rec.GoToScaleBy = 0.64f;
            Rec.Longitude = -86.1f;
            Rec.Latitude = 40.1f;
            Rec.StartScale = 50;
            Rec.EndScale = 400;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Iowa"; 
            Rec.Abbrev = "IA";
            Rec.GoToScaleBy = 1.0f;
            Rec.Longitude = -93.5f;
            Rec.Latitude = 42.1f;
            Rec.StartScale = 50;
            Rec.EndScale = 450;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Kansas";   
            Rec.Abbrev = "KS";
            Rec.GoToScaleBy = 1.0f;
            Rec.Longitude = -98.3f;
            Rec.Latitude = 38.6f;
            Rec.StartScale = 50;
            Rec.EndScale = 400;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Kentucky"; 
            Rec.Abbrev = "KY";
            Rec.GoToScaleBy = 0.64f;
            Rec.Longitude = -84.5f;
            Rec.Latitude = 37.5f;
            Rec.StartScale = 50;
            Rec.EndScale = 350;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Louisiana";
            Rec.Abbrev = "LA";
            Rec.GoToScaleBy = 0.64f;
            Rec.Longitude = -92.6f;
            Rec.Latitude = 32.2f;
            Rec.StartScale = 50;
            Rec.EndScale = 400;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Maine";  
            Rec.Abbrev = "ME";
            Rec.GoToScaleBy = 0.64f;
            Rec.Longitude = -69.0f;
            Rec.Latitude = 45.2f;
            Rec.StartScale = 80;
            Rec.EndScale = 600;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Maryland"; 
            Rec.Abbrev = "MD";
            Rec.GoToScaleBy = 0.51f;
            Rec.Longitude = -77.2f;
            Rec.Latitude = 39.4f;
            Rec.StartScale = 150;
            Rec.EndScale = 800;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Massachusetts";
            Rec.Abbrev = "MA";
            Rec.GoToScaleBy = 0.8f;
            Rec.Longitude = -72.1f;
            Rec.Latitude = 42.3f;
            Rec.StartScale = 100;
            Rec.EndScale = 1300;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Michigan"; 
            Rec.Abbrev = "MI";
            Rec.GoToScaleBy = 0.8f;
            Rec.Longitude = -84.6f;
            Rec.Latitude = 43.0f;
            Rec.StartScale = 50;
            Rec.EndScale = 300;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Minnesota";
            Rec.Abbrev = "MN";
            Rec.GoToScaleBy = 0.64f;
            Rec.Longitude = -94.5f;
            Rec.Latitude = 46.8f;
            Rec.StartScale = 50;
            Rec.EndScale = 300;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Mississippi";  
            Rec.Abbrev = "MS";
            Rec.GoToScaleBy = 0.64f;
            Rec.Longitude = -89.6f;
            Rec.Latitude = 33.3f;
            Rec.StartScale = 50;
            Rec.EndScale = 300;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Missouri"; 
            Rec.Abbrev = "MO";
            Rec.GoToScaleBy = 0.8f;
            Rec.Longitude = -92.4f;
            Rec.Latitude = 38.4f;
            Rec.StartScale = 50;
            Rec.EndScale = 350;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Montana";  
            Rec.Abbrev = "MT";
            Rec.GoToScaleBy = 0.8f;
            Rec.Longitude = -109.4f;
            Rec.Latitude = 46.9f;
            Rec.StartScale = 50;
            Rec.EndScale = 300;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Nebraska";  
            Rec.Abbrev = "NE";
            Rec.GoToScaleBy = 0.8f;
            Rec.Longitude = -99.4f;
            Rec.Latitude = 41.6f;
            Rec.StartScale = 50;
            Rec.EndScale = 400;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Nevada"; 
            Rec.Abbrev = "NV";
            Rec.GoToScaleBy = 0.64f;
            Rec.Longitude = -116.8f;
            Rec.Latitude = 39.5f;
            Rec.StartScale = 50;
            Rec.EndScale = 300;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "New Hampshire";
            Rec.Abbrev = "NH";
            Rec.GoToScaleBy = 0.51f;
            Rec.Longitude = -71.7f;
            Rec.Latitude = 43.2f;
            Rec.StartScale = 100;
            Rec.EndScale = 800;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "New Jersey";
            Rec.Abbrev = "NJ";
            Rec.GoToScaleBy = 0.51f;
            Rec.Longitude = -74.6f;
            Rec.Latitude = 40.7f;
            Rec.StartScale = 150;
            Rec.EndScale = 900;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "New Mexico";
            Rec.Abbrev = "NM";
            Rec.GoToScaleBy = 0.8f;
            Rec.Longitude = -106.1f;
            Rec.Latitude = 34.8f;
            Rec.StartScale = 50;
            Rec.EndScale = 300;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "New York"; 
            Rec.Abbrev = "NY";
            Rec.GoToScaleBy = 0.8f;
            Rec.Longitude = -75.1f;
            Rec.Latitude = 42.9f;
            Rec.StartScale = 50;
            Rec.EndScale = 300;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "North Carolina";
            Rec.Abbrev = "NC";
            Rec.GoToScaleBy = 0.64f;
            Rec.Longitude = -78.9f;
            Rec.Latitude = 35.4f;
            Rec.StartScale = 50;
            Rec.EndScale = 300;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "North Dakota";  
            Rec.Abbrev = "ND";
            Rec.GoToScaleBy = 1.0f;
            Rec.Longitude = -100.4f;
            Rec.Latitude = 47.4f;
            Rec.StartScale = 50;
            Rec.EndScale = 400;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Ohio";  
            Rec.Abbrev = "OH";
            Rec.GoToScaleBy = 0.8f;
            Rec.Longitude = -82.7f;
            Rec.Latitude = 40.3f;
            Rec.StartScale = 50;
            Rec.EndScale = 400;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Oklahoma";   
            Rec.Abbrev = "OK";
            Rec.GoToScaleBy = 0.64f;
            Rec.Longitude = -97.2f;
            Rec.Latitude = 35.5f;
            Rec.StartScale = 50;
            Rec.EndScale = 300;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Oregon";   
            Rec.Abbrev = "OR";
            Rec.GoToScaleBy = 0.8f;
            Rec.Longitude = -120.3f;
            Rec.Latitude = 43.8f;
            Rec.StartScale = 50;
            Rec.EndScale = 300;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Pennsylvania";
            Rec.Abbrev = "PA";
            Rec.GoToScaleBy = 1.0f;
            Rec.Longitude = -77.6f;
            Rec.Latitude = 40.9f;
            Rec.StartScale = 50;
            Rec.EndScale = 450;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Rhode Island";
            Rec.Abbrev = "RI";
            Rec.GoToScaleBy = 0.8f;
            Rec.Longitude = -71.6f;
            Rec.Latitude = 41.7f;
            Rec.StartScale = 300;
            // The window runs from 450 (300 * 1.5) up to 2500.
            Rec.EndScale = 2500;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "South Carolina";
            Rec.Abbrev = "SC";
            Rec.GoToScaleBy = 0.8f;
            Rec.Longitude = -80.7f;
            Rec.Latitude = 33.9f;
            Rec.StartScale = 50;
            Rec.EndScale = 300;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "South Dakota"; 
            Rec.Abbrev = "SD";
            Rec.GoToScaleBy = 1.0f;
            Rec.Longitude = -100.4f;
            Rec.Latitude = 44.4f;
            Rec.StartScale = 50;
            Rec.EndScale = 400;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Tennessee";   
            Rec.Abbrev = "TN";
            Rec.GoToScaleBy = 0.51f;
            Rec.Longitude = -86.4f;
            Rec.Latitude = 35.7f;
            Rec.StartScale = 50;
            Rec.EndScale = 300;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Texas";    
            Rec.Abbrev = "TX";
            Rec.GoToScaleBy = 0.64f;
            Rec.Longitude = -98.7f;
            Rec.Latitude = 31.6f;
            Rec.StartScale = 50;
            Rec.EndScale = 300;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Utah";     
            Rec.Abbrev = "UT";
            Rec.GoToScaleBy = 0.64f;
            Rec.Longitude = -111.7f;
            Rec.Latitude = 39.2f;
            Rec.StartScale = 50;
            Rec.EndScale = 300;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Vermont";  
            Rec.Abbrev = "VT";
            Rec.GoToScaleBy = 0.41f;
            Rec.Longitude = -72.5f;
            Rec.Latitude = 44.5f;
            Rec.StartScale = 100;
            Rec.EndScale = 900;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Virginia"; 
            Rec.Abbrev = "VA";
            Rec.GoToScaleBy = 0.64f;
            Rec.Longitude = -78.3f;
            Rec.Latitude = 37.6f;
            Rec.StartScale = 50;
            Rec.EndScale = 350;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Washington";
            Rec.Abbrev = "WA";
            Rec.GoToScaleBy = 0.8f;
            Rec.Longitude = -119.6f;
            Rec.Latitude = 47.4f;
            Rec.StartScale = 50;
            Rec.EndScale = 400;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "West Virginia";
            Rec.Abbrev = "WV";
            Rec.GoToScaleBy = 0.64f;
            Rec.Longitude = -80.7f;
            Rec.Latitude = 38.5f;
            Rec.StartScale = 70;
            Rec.EndScale = 600;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Wisconsin";
            Rec.Abbrev = "WI";
            Rec.GoToScaleBy = 0.8f;
            Rec.Longitude = -90.0f;
            Rec.Latitude = 44.9f;
            Rec.StartScale = 50;
            Rec.EndScale = 350;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Wyoming";  
            Rec.Abbrev = "WY";
            Rec.GoToScaleBy = 1.0f;
            Rec.Longitude = -107.6f;
            Rec.Latitude = 42.9f;
            Rec.StartScale = 50;
            Rec.EndScale = 350;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Puerto Rico";  
            Rec.Abbrev = "PR";
            Rec.GoToScaleBy = 0.8f;
            Rec.Longitude = -66.4f;
            Rec.Latitude = 18.2f;
            Rec.StartScale = 140;
            Rec.EndScale = 300;
            if (!AddStateNameRec(Rec)) { return; }

            Rec.Name = "Virgin Islands";  
            Rec.Abbrev = "VI";
            Rec.GoToScaleBy = 0.51f;
            Rec.Longitude = -64.85f;
            Rec.Latitude = 18.33f;
            // This entry has the highest window in the table: scale 2250 (1500 * 1.5) to 6000.
            Rec.StartScale = 1500;
            Rec.EndScale = 6000;
            // This is the last entry, so its result is not checked and nothing follows it either
            // way.
            AddStateNameRec(Rec);
        }

        /// <summary>
        /// Draws each visible abbreviation onto the globe view, centred on its projected point.
        /// Height and Width are the drawing area in pixels, and the shift right by one halves each
        /// to find the screen centre.
        /// </summary>
        internal void Draw(GeoView View, Graphics DrawGraphics, int Height, int Width) {
            StateNameRec Rec;
            int Row;
            int Col;
            int CenterRow = (Height >> 1);
            int CenterCol = (Width >> 1);
            Vector3 VecOut = new Vector3();
            Vector3 VecIn = new Vector3();
            SizeF StringSize;
            // The brush and font are created on every call and disposed in the finally block, so
            // nothing outlives the call even if drawing throws.
            SolidBrush Brush = new SolidBrush(Color.Black);
            Font F = new Font(FontFamily.GenericSansSerif, 14.0f, FontStyle.Bold, GraphicsUnit.Pixel);

            try {
                for (int i = 0; i < NamesArrayLast; i++) {
                    Rec = NamesArray[i];
                    // View.SpinLong is negated here, so it holds the view longitude with the
                    // opposite sign to Rec.Longitude. The same negation appears in DrawDetailed.
                    // The 70-degree cut roughly keeps out labels on the far side of the globe.
                    if (Utility.LongitudeApart(-View.SpinLong, Rec.Longitude) > 70) { continue; }
                    // The latitude test uses a plain difference, since latitude does not wrap.
                    if (Math.Abs((View.SpinLat) - Rec.Latitude) > 70) { continue; }
                    // The label is skipped when zoomed out below 1.5 times its StartScale or
                    // zoomed in past its EndScale.
                    if (View.Scale < (Rec.StartScale * 1.5)) { continue; }
                    if (View.Scale > Rec.EndScale) { continue; }
                    VecIn.X = Rec.X;
                    VecIn.Y = Rec.Y;
                    VecIn.Z = Rec.Z;
                    // ProjectTo2D fills VecOut from the sphere point. The result is subtracted
                    // from the centre, so positive VecOut.X and VecOut.Y move the label left and
                    // up from the centre.
                    View.ProjectTo2D(VecIn, ref VecOut);
                    Col = (int)Math.Round(CenterCol - VecOut.X);
                    Row = (int)Math.Round(CenterRow - VecOut.Y);
                    // Only the anchor point is tested, with 0 to Width and 0 to Height inclusive,
                    // so a label whose centre is near an edge can still be drawn partly outside
                    // the area.
                    if ((Col < 0) || (Row < 0) || (Col > Width) || (Row > Height)) { continue; }
                    StringSize = DrawGraphics.MeasureString(Rec.Abbrev, F);
                    // The label is centred on its point by moving it back by half its measured
                    // size, cut to whole pixels. A width of 25.6 gives an offset of 12, so the
                    // text starts 12 pixels left of Col.
                    DrawGraphics.DrawString(Rec.Abbrev, F, Brush, (float)(Col - ((float)((int)(StringSize.Width / 2.0f)))), (float)(Row - ((float)((int)(StringSize.Height / 2.0f)))));
                }
            } finally {
                Brush.Dispose();
                F.Dispose();
            }
        }

        /// <summary>
        /// Draws the abbreviations for a flat, zoomed-in view. It places each label from its
        /// latitude and longitude directly and does not use the sphere point or ProjectTo2D. It
        /// takes the same arguments and applies the same scale window as Draw.
        /// </summary>
        internal void DrawDetailed(GeoView View, Graphics DrawGraphics, int Height, int Width) {
            StateNameRec Rec;
            int Row;
            int Col;
            double Lat;
            double Lon;
            double X;
            double Y;
            int CenterRow = (Height >> 1);
            int CenterCol = (Width >> 1);
            SizeF StringSize;
            SolidBrush Brush = new SolidBrush(Color.Black);
            Font F = new Font(FontFamily.GenericSansSerif, 14.0f, FontStyle.Bold, GraphicsUnit.Pixel);

            try {
                for (int i = 0; i < NamesArrayLast; i++) {
                    Rec = NamesArray[i];
                    // Unlike Draw, the longitude test here is a plain subtraction with no wrap at
                    // ±180 degrees. As in Draw, View.SpinLong is negated before it is compared
                    // with Rec.Longitude.
                    if (Math.Abs((-View.SpinLong - Rec.Longitude)) > 70) { continue; }
                    if (Math.Abs((View.SpinLat) - Rec.Latitude) > 70) { continue; }
                    if (View.Scale < (Rec.StartScale * 1.5)) { continue; }
                    if (View.Scale > Rec.EndScale) { continue; }
                    Lon = Rec.Longitude;
                    Lat = Rec.Latitude;
                    // Degree offsets from the view centre become pixels at Scale * 0.12 per
                    // degree. At scale 300, a label 2 degrees east of the centre lands 2 * 300 *
                    // 0.12 = 72 pixels to the right. One 1 degree north lands 36 pixels up,
                    // because Row subtracts Y so that north is up.
                    X = ((Lon - (-View.SpinLong)) * View.Scale) * .12;
                    Y = ((Lat - (View.SpinLat)) * View.Scale) * .12;
                    Col = (int)Math.Round(CenterCol + X);
                    Row = (int)Math.Round(CenterRow - Y);
                    // As in Draw, only the anchor is tested, so labels near an edge may be
                    // clipped.
                    if ((Col < 0) || (Row < 0) || (Col > Width) || (Row > Height)) { continue; }
                    StringSize = DrawGraphics.MeasureString(Rec.Abbrev, F);
                    DrawGraphics.DrawString(Rec.Abbrev, F, Brush, (float)(Col - ((float)((int)(StringSize.Width / 2.0f)))), (float)(Row - ((float)((int)(StringSize.Height / 2.0f)))));
                }
            } finally {
                Brush.Dispose();
                F.Dispose();
            }
        }

        /// <summary>
        /// Returns the full names in table order, which is the order of SetUpData, with the
        /// territories at the end. The list is new on each call, so changing it does not touch the
        /// table.
        /// </summary>
        internal List<string> GetNamesList() {
            List<string> V = new List<string>();
            StateNameRec Rec;

            for (int i = 0; i < NamesArrayLast; i++) {
                Rec = NamesArray[i];
                V.Add(Rec.Name);
            }
            return V;
        }

        /// <summary>
        /// Finds a record by full name, ignoring case. The argument is lowercased and trimmed, but
        /// the stored names are only lowercased. Name must not be null, or ToLower throws. When
        /// more than one name matched, the first would win.
        /// </summary>
        internal StateNameRec GetNameRecByName(string Name) {
            Name = Name.ToLower().Trim();
            StateNameRec Rec = new StateNameRec();

            for (int i = 0; i < NamesArrayLast; i++) {
                Rec = NamesArray[i];
                if (Rec.Name.ToLower() == Name) {
                    return Rec;
                }
            }
            // When nothing matches, the returned record has its Name set to empty, so callers can
            // tell a miss by testing Name.
            Rec.Name = "";
            return Rec;
        }
    }
}
