/*
 * Renders a rotatable globe map onto a GDI+ Graphics surface and keeps the view's center and zoom
 * in one shared GeoView. The pan and zoom methods change View, and every Draw call reads View
 * again to place each layer. Above a scale of 2500, Draw hands the whole frame to DrawDetailed.
 * The globe path maps points onto a unit sphere and projects them through View.ProjectTo2D, while
 * the detailed path places the local station with a flat degrees-to-pixels factor. Both paths
 * paint layers in a fixed order, so stations, the local station, crosshairs and legends end up on
 * top of the map data, and longitude is stored negated in View.SpinLong throughout.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TelvoTor
{
    /// <summary>
    /// Holds the view state and draws frames from two sources: the loaded map layers, and the main
    /// form, which supplies stations, counter readings, GPS, images and location.
    /// </summary>
    class WorldMap
    {
        /// <summary>
        /// Every draw path dereferences this for the shutting-down flag, station list, counter
        /// form, GPS form, images and home location, so it must be non-null once drawing starts.
        /// </summary>
        private MainForm MForm = null;
        /// <summary>
        /// Map layers and the shared Pixels point buffer; no layer is drawn until its DataWasLoaded
        /// flag is true.
        /// </summary>
        private WorldMapData MapData;
        /// <summary>
        /// Set only by the constructor; when false, both draw paths return before touching the
        /// Graphics.
        /// </summary>
        private bool IsEnabled = false;
        /// <summary>
        /// Holds center latitude, negated center longitude and scale; it is passed to every layer's
        /// draw call, so changing it moves all layers together.
        /// </summary>
        internal GeoView View;

        /// <summary>
        /// Stores the collaborators and enables drawing; the view's center and scale stay at
        /// GeoView's defaults until SetToLatLong or a Move/ChangeScale call changes them.
        /// </summary>
        internal WorldMap(MainForm UseForm, WorldMapData UseMapData)
        {
            MForm = UseForm;
            this.MapData = UseMapData;
            this.View = new GeoView();
            this.IsEnabled = true;
        }

        /// <summary>
        /// Centers the view on a latitude/longitude and sets the zoom. A latitude beyond ±90 is
        /// rejected and the view is left unchanged, with no clamping. Longitude gets a single
        /// 360-degree wrap, so 200 becomes -160, while 600 only becomes 240 and is used as is.
        /// Scale is clamped to 1..60000. Both rotation setters run last so the new spin values take
        /// effect.
        /// </summary>
        internal void SetToLatLong(Double Lat, Double Long, Double Scale)
        {
            if (Math.Abs(Lat) > 90.0)
                return;

            if (Long > 180.0)
                Long = Long - 360.0;

            if (Long < -180.0)
                Long = Long + 360.0;

            View.SpinLat = Lat;
            // Longitude is stored negated, which is why the draw code compares positions against
            // -View.SpinLong. Example: Long -160 gives SpinLong 160.
            View.SpinLong = -Long;

            if (Scale < 1.0)
                Scale = 1.0;

            if (Scale > 60000.0)
                Scale = 60000.0;

            View.Scale = Scale;
            View.SetLongitudeRotation();
            View.SetLatitudeRotation();
        }

        /// <summary>
        /// Pans by MoveBy divided by the current scale, so the same MoveBy covers fewer degrees
        /// when zoomed in: MoveBy 50 at Scale 100 shifts 0.5 degrees, at Scale 1000 only 0.05.
        /// Because SpinLong is the negated longitude, a positive MoveBy moves the center toward
        /// more negative (western) longitude.
        /// </summary>
        internal void MoveLeftRight(double MoveBy)
        {
            View.SpinLong = View.SpinLong + (MoveBy / View.Scale);
            // Wraps back into -180..180 with one 360 step, which is enough while a single shift
            // stays under 360 degrees.
            if (View.SpinLong < -180.0)
                View.SpinLong = View.SpinLong + 360.0;

            if (View.SpinLong > 180.0)
                View.SpinLong = View.SpinLong - 360.0;

            View.SetLongitudeRotation();
        }


        /// <summary>
        /// Pans by MoveBy / Scale degrees like MoveLeftRight, but latitude is clamped at the poles
        /// rather than wrapped, so repeated moves stop at ±90.
        /// </summary>
        internal void MoveUpDown(double MoveBy)
        {
            View.SpinLat = View.SpinLat + (MoveBy / View.Scale);
            if (View.SpinLat < -90.0)
                View.SpinLat = -90.0;

            if (View.SpinLat > 90.0)
                View.SpinLat = 90.0;

            View.SetLatitudeRotation();
        }


        /// <summary>
        /// Multiplies the zoom by ScaleBy: above 1 enlarges the globe, below 1 shrinks it. The
        /// result is clamped to 1..1500000, a higher ceiling than SetToLatLong's 60000. A ScaleBy
        /// of 0 or below drops Scale to the floor of 1. Only Scale changes here, and no rotation
        /// setter is called.
        /// </summary>
        internal void ChangeScale(float ScaleBy)
        {
            View.Scale = View.Scale * ScaleBy;

            if (View.Scale < 1.0)
                View.Scale = 1.0;

            if (View.Scale > 1500000.0)
                View.Scale = 1500000.0;
        }


        /// <summary>
        /// Paints one frame. Above a scale of 2500 the whole job goes to DrawDetailed. Otherwise it
        /// draws a globe disk and then the layers in order, and most optional layers need both
        /// their flag and a per-layer scale threshold. Any exception is caught and shown in a
        /// message box, so a failing layer leaves the frame partly painted instead of propagating
        /// to the caller.
        /// </summary>
        internal void Draw(int Width, int Height, Graphics UseGraphics,
                            bool CrossHairsShowing, bool UseEqualization,
                            bool ShowBottomLegend,
                            bool ShowCityNames,
                            bool ShowNuclear, bool ShowNuclearNames,
                            bool ShowAirports,
                            bool ShowLakes, bool ShowInterstate,
                            bool ShowRoads, bool ShowCounties,
                            bool ShowRailRoads, bool ShowRivers, bool ShowRivers2,
                            bool ShowStreets,
                            GPSReaderForm GPSReadForm, bool ShowSpecial)
        {
            // The DrawDetailed hand-off also runs inside this try, so its exceptions reach the
            // same catch.
            try
            {

                // The switch comes before the enabled and shutdown checks below; DrawDetailed
                // repeats those checks itself.
                if (View.Scale > 2500.0)
                {
                    DrawDetailed(Width, Height, UseGraphics,
                                      CrossHairsShowing, UseEqualization, ShowBottomLegend,
                                      ShowCityNames,
                                      ShowNuclear, ShowNuclearNames,
                                      ShowAirports,
                                      ShowLakes, ShowInterstate,
                                      ShowRoads, ShowCounties,
                                      ShowRailRoads,
                                      ShowRivers, ShowRivers2,
                                      ShowStreets,
                                      GPSReadForm, ShowSpecial);
                    return;
                }

                if (IsEnabled == false)
                    return;

                if (MForm.GetShuttingDown() == true)
                    return;

                if (UseGraphics == null)
                    return;

                // Floors the size so the centers computed below are at least 5 and the bounds at
                // least 10.
                if (Width < 10)
                    Width = 10;

                if (Height < 10)
                    Height = 10;

                // Black fills the area outside the globe; the disk drawn next supplies the ocean
                // color.
                UseGraphics.Clear(Color.Black);

                // Integer halving rounds odd sizes down, e.g. Width 801 gives XCenter 400.
                int YCenter = Height >> 1;
                int XCenter = Width >> 1;

                Color BackColor;
                BackColor = Color.FromArgb(48, 48, 255);

                SolidBrush UseBrush = new SolidBrush(BackColor);
                try
                {
                    // Disk size grows linearly with Scale: at Scale 100 the diameter is
                    // 100*10*1.15 = 1150 px, the radius is 575, and the disk's box starts at
                    // (XCenter-575, YCenter-575).
                    double DiameterE = View.Scale * 10.0 * 1.15;
                    double RadiusE = DiameterE * 0.5;
                    UseGraphics.FillEllipse(UseBrush, XCenter - ((int)RadiusE), YCenter - ((int)RadiusE), (int)DiameterE, (int)DiameterE);
                }
                finally
                {
                    UseBrush.Dispose();
                }

                // Without loaded data, only the black background and the ocean disk appear.
                if (MapData.DataWasLoaded == false)
                    return;

                // Country shapes are drawn twice, with the boolean false and then true, followed
                // by the selected countries with false, so later passes paint over earlier ones.
                MapData.AllCountries.Draw(View, UseGraphics, Height, Width, false, MapData.Pixels);
                MapData.AllCountries.Draw(View, UseGraphics, Height, Width, true, MapData.Pixels);
                MapData.SelectedCountries.Draw(View, UseGraphics, Height, Width, false, MapData.Pixels);
                MapData.AllCanada.Draw(View, UseGraphics, Height, Width, MapData.Pixels);
                MapData.USStates.Draw(View, UseGraphics, Height, Width, MapData.Pixels);
                MapData.Alaska.Draw(View, UseGraphics, Height, Width, MapData.Pixels);
                MapData.Japan.Draw(View, UseGraphics, Height, Width, MapData.Pixels);

                // Country and province labels follow all the region shapes, so no outline hides
                // them; water, grid and road layers drawn later can still cover them.
                MapData.AllCountries.CNames.Draw(View, UseGraphics, Height, Width);
                MapData.ProvNames.Draw(View, UseGraphics, Height, Width);

                // Bays are always drawn, and Lakes1 needs its flag plus a Scale of at least 200;
                // this threshold is inclusive, unlike the strict ones below.
                MapData.BaysLakes.Draw(View, UseGraphics, Height, Width, MapData.Pixels);
                if (ShowLakes == true)
                    if (View.Scale >= 200)
                        MapData.Lakes1.Draw(View, UseGraphics, Height, Width, MapData.Pixels);

                // Grid lines sit over the land and water shapes but under rivers, roads, cities
                // and stations. Both grid methods reuse MapData.Pixels as their point buffer.
                if (MForm.GlobalProps.GetShowLatLongLines() == true)
                {
                    DrawLongitudeLines(View, UseGraphics, Height, Width, MapData.Pixels);
                    DrawLatitudeLines(View, UseGraphics, Height, Width, MapData.Pixels);
                }

                // Thresholds rise with detail: Rivers1 above 70, Rivers2 above 300, counties above
                // 150. At Scale 100, only Rivers1 of these is drawn.
                if (ShowRivers == true)
                    if (View.Scale > 70)
                        MapData.Rivers1.Draw(View, UseGraphics, Height, Width, MapData.Pixels);

                if (ShowRivers2 == true)
                    if (View.Scale > 300)
                        MapData.Rivers2.Draw(View, UseGraphics, Height, Width, MapData.Pixels);

                if (ShowCounties == true)
                    if (View.Scale > 150)
                        MapData.County.Draw(View, UseGraphics, Height, Width, MapData.Pixels);


                // State labels are drawn with no flag or scale condition.
                MapData.SNames.Draw(View, UseGraphics, Height, Width);

                if (ShowRailRoads == true)
                    if (View.Scale > 150)
                        MapData.RailRoad.Draw(View, UseGraphics, Height, Width, MapData.Pixels);

                // Major roads for three regions share the one flag and the 150 threshold.
                if (ShowInterstate == true)
                    if (View.Scale > 150)
                    {
                        MapData.Roads1.Draw(View, UseGraphics, Height, Width, MapData.Pixels);
                        MapData.CanadaRoads1.Draw(View, UseGraphics, Height, Width, MapData.Pixels);
                        MapData.MexicoRoads1.Draw(View, UseGraphics, Height, Width, MapData.Pixels);
                    }

                // Roads2 and RoadsHiR need Scale above 400, and Roads3 above 700; at Scale 500
                // only the first two are drawn.
                if (ShowRoads == true)
                {
                    if (View.Scale > 400)
                    {
                        MapData.Roads2.Draw(View, UseGraphics, Height, Width, MapData.Pixels);
                        MapData.RoadsHiR.Draw(View, UseGraphics, Height, Width, MapData.Pixels);
                    }
                    if (View.Scale > 700)
                        MapData.Roads3.Draw(View, UseGraphics, Height, Width, MapData.Pixels);
                }


                // Cities have no flag of their own; ShowCityNames and ShowSpecial pass through to
                // the layer, which is skipped entirely at Scale 50 or below.
                if (View.Scale > 50)
                    MapData.AllCities.Draw(View, UseGraphics, Height, Width, ShowCityNames, ShowSpecial);

                if (ShowAirports == true)
                    if (View.Scale > 2000)
                        MapData.AllAirports.Draw(View, UseGraphics, Height, Width);

                if (ShowNuclear == true)
                {
                    // Nuclear sites need Scale above 80 and are drawn with the image the main form
                    // returns.
                    Bitmap NuclearBMP = MForm.GetNuclearImage();

                    if (View.Scale > 80)
                        MapData.AllNuclear.Draw(View, UseGraphics, Height, Width, NuclearBMP, ShowNuclearNames);
                }

                // The GPS layer is drawn only when the reader form exists, is not disposed or
                // shutting down, and its last GPRMC sentence arrived under 5 seconds ago. The null
                // check must come first because the later checks dereference the form.
                if (GPSReadForm != null)
                    if (GPSReadForm.IsDisposed == false)
                        if (GPSReadForm.GetShuttingDown() == false)
                            if (GPSReadForm.GetLastGPRMCSecondsToNow() < 5)
                                GPSReadForm.Draw(View, UseGraphics, Height, Width, MapData.Pixels);

                // Stations are drawn in two passes with the seventh argument false and then true,
                // so the second pass lands on top of the first. The last argument is false here
                // and true in DrawDetailed.
                MForm.Stations.Draw(View, UseGraphics, Height, Width, UseEqualization, MapData.Pixels, false, false);

                MForm.Stations.Draw(View, UseGraphics, Height, Width, UseEqualization, MapData.Pixels, true, false);

                // Drawn after every station pass, so other station markers cannot cover the home
                // marker.
                DrawLocalStation(UseGraphics, Height, Width, UseEqualization);

                if (CrossHairsShowing == true)
                {
                    // The pen is created per frame and released in finally even if a DrawLine
                    // throws; the two lines are each 40 px long and cross at the surface center.
                    Pen CrossHairs = new Pen(Brushes.Black);
                    try
                    {
                        CrossHairs.Width = 1.0f;
                        Int32 LineLength = 20;
                        UseGraphics.DrawLine(CrossHairs, XCenter - LineLength, YCenter, XCenter + LineLength, YCenter);
                        UseGraphics.DrawLine(CrossHairs, XCenter, YCenter - LineLength, XCenter, YCenter + LineLength);
                    }
                    finally
                    {
                        CrossHairs.Dispose();
                    }
                }

                // Legends come last, so they overlay everything else in the frame.
                if (ShowBottomLegend == true)
                    DrawLegends(View, UseGraphics, Height, Width, UseEqualization);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception in WorldMap.Draw().\r\n" + ex.Message, "GeigerGraph",
                                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }



        /// <summary>
        /// Close-zoom renderer that Draw calls above Scale 2500. It clears to the ocean color
        /// instead of drawing a disk and calls each layer's DrawDetailed variant. It drops the
        /// per-layer scale thresholds, so every flagged layer is drawn; only streets keep a check,
        /// above 2500. It has no exception handler of its own, so when it is called from Draw,
        /// Draw's catch reports its failures.
        /// </summary>
        internal void DrawDetailed(Int32 Width, Int32 Height, Graphics UseGraphics,
                                      bool CrossHairsShowing, bool UseEqualization,
                                      bool ShowBottomLegend,
                                      bool ShowCityNames,
                                      bool ShowNuclear, bool ShowNuclearNames,
                                      bool ShowAirports,
                                      bool ShowLakes, bool ShowInterstate,
                                      bool ShowRoads, bool ShowCounties,
                                      bool ShowRailRoads, bool ShowRivers, bool ShowRivers2,
                                      bool ShowStreets,
                                      GPSReaderForm GPSReadForm, bool ShowSpecial)
        {
            if (IsEnabled == false)
                return;

            if (MForm.GetShuttingDown() == true)
                return;

            if (UseGraphics == null)
                return;


            if (Width < 10)
                Width = 10;

            if (Height < 10)
                Height = 10;

            Color BackColor;
            BackColor = Color.FromArgb(48, 48, 255);

            // Same blue as Draw's globe disk, so the water color does not change when the frame
            // switches between paths.
            UseGraphics.Clear(BackColor);

            if (MapData.DataWasLoaded == false)
                return;

            MapData.AllCountries.DrawDetailed(View, UseGraphics, Height, Width, false, MapData.Pixels);
            MapData.AllCountries.DrawDetailed(View, UseGraphics, Height, Width, true, MapData.Pixels);
            MapData.SelectedCountries.DrawDetailed(View, UseGraphics, Height, Width, false, MapData.Pixels);
            MapData.AllCanada.DrawDetailed(View, UseGraphics, Height, Width, MapData.Pixels);
            MapData.USStates.DrawDetailed(View, UseGraphics, Height, Width, MapData.Pixels);
            MapData.Alaska.DrawDetailed(View, UseGraphics, Height, Width, MapData.Pixels);
            MapData.Japan.DrawDetailed(View, UseGraphics, Height, Width, MapData.Pixels);

            MapData.AllCountries.CNames.DrawDetailed(View, UseGraphics, Height, Width);
            MapData.ProvNames.DrawDetailed(View, UseGraphics, Height, Width);

            MapData.BaysLakes.DrawDetailed(View, UseGraphics, Height, Width, MapData.Pixels);
            if (ShowLakes == true)
                MapData.Lakes1.DrawDetailed(View, UseGraphics, Height, Width, MapData.Pixels);

            if (ShowRivers == true)
                MapData.Rivers1.DrawDetailed(View, UseGraphics, Height, Width, MapData.Pixels);

            if (ShowRivers2 == true)
                MapData.Rivers2.DrawDetailed(View, UseGraphics, Height, Width, MapData.Pixels);

            if (ShowCounties == true)
                MapData.County.DrawDetailed(View, UseGraphics, Height, Width, MapData.Pixels);

            MapData.SNames.DrawDetailed(View, UseGraphics, Height, Width);

            if (ShowRailRoads == true)
                MapData.RailRoad.DrawDetailed(View, UseGraphics, Height, Width, MapData.Pixels);

            if (ShowInterstate == true)
            {
                MapData.Roads1.DrawDetailed(View, UseGraphics, Height, Width, MapData.Pixels);
                MapData.CanadaRoads1.DrawDetailed(View, UseGraphics, Height, Width, MapData.Pixels);
                MapData.MexicoRoads1.DrawDetailed(View, UseGraphics, Height, Width, MapData.Pixels);
            }

            if (ShowRoads == true)
            {
                MapData.Roads2.DrawDetailed(View, UseGraphics, Height, Width, MapData.Pixels);
                MapData.Roads3.DrawDetailed(View, UseGraphics, Height, Width, MapData.Pixels);
                MapData.RoadsHiR.DrawDetailed(View, UseGraphics, Height, Width, MapData.Pixels);
            }

            // Streets appear only on this path and still require Scale above 2500.
            if (ShowStreets == true)
                if (View.Scale > 2500)
                    MapData.AllStreets.DrawDetailed(View, UseGraphics, Height, Width, MapData.Pixels);

            MapData.AllCities.DrawDetailed(View, UseGraphics, Height, Width, ShowCityNames, ShowSpecial);

            if (ShowAirports == true)
                MapData.AllAirports.DrawDetailed(View, UseGraphics, Height, Width);

            if (ShowNuclear == true)
            {
                Bitmap NuclearBMP = MForm.GetNuclearImage();
                MapData.AllNuclear.DrawDetailed(View, UseGraphics, Height, Width, NuclearBMP, ShowNuclearNames);
            }

            // Same GPS freshness rule as in Draw: form present, not disposed, not shutting down,
            // last GPRMC under 5 seconds old.
            if (GPSReadForm != null)
                if (GPSReadForm.IsDisposed == false)
                    if (GPSReadForm.GetShuttingDown() == false)
                        if (GPSReadForm.GetLastGPRMCSecondsToNow() < 5.0)
                            GPSReadForm.DrawDetailed(View, UseGraphics, Height, Width, MapData.Pixels);

            // The final argument is true here and false in Draw; both paths keep the two-pass
            // order.
            MForm.Stations.Draw(View, UseGraphics, Height, Width, UseEqualization, MapData.Pixels, false, true);

            MForm.Stations.Draw(View, UseGraphics, Height, Width, UseEqualization, MapData.Pixels, true, true);

            // The home marker is placed by DrawLocalStationDetailed's flat degrees-to-pixels
            // mapping instead of by sphere projection.
            DrawLocalStationDetailed(UseGraphics, Height, Width, UseEqualization);

            if (CrossHairsShowing == true)
            {
                // The center is needed here only for the crosshairs and is computed after Width
                // and Height were floored at 10.
                Int32 YCenter = Height >> 1;
                Int32 XCenter = Width >> 1;

                Pen CrossHairs = new Pen(Brushes.Black);
                try
                {
                    CrossHairs.Width = 1.0f;
                    Int32 LineLength = 20;
                    UseGraphics.DrawLine(CrossHairs, XCenter - LineLength, YCenter, XCenter + LineLength, YCenter);
                    UseGraphics.DrawLine(CrossHairs, XCenter, YCenter - LineLength, XCenter, YCenter + LineLength);
                }
                finally
                {
                    CrossHairs.Dispose();
                }
            }

            if (ShowBottomLegend == true)
                DrawLegends(View, UseGraphics, Height, Width, UseEqualization);
        }



        /// <summary>
        /// Draws the home station marker. Its latitude/longitude is projected through the same
        /// sphere mapping as the grid lines, and a 24 px circle is colored by the station's latest
        /// trend ratio. A heading triangle is added when GPS shows movement, alert rings are added
        /// when the counter is on alert, and the CPM value is written centered inside. Nothing is
        /// drawn when the station is more than 70 degrees from the view center on either axis, or
        /// when its projected pixel lies outside the surface.
        /// </summary>
        internal void DrawLocalStation(Graphics DrawGraphics, int Height, int Width, Boolean UseEqualization)
        {
            Double WLong = MForm.GetLongitude();
            Double WLat = MForm.GetLatitude();

            // -View.SpinLong gives back the center longitude. Example: center -100 (SpinLong 100)
            // and station -112 differ by 12, which is within 70.
            if (Math.Abs(-View.SpinLong - WLong) > 70.0)
                return;

            if (Math.Abs(View.SpinLat - WLat) > 70.0)
                return;

            Int32 YCenter = Height >> 1;
            Int32 XCenter = Width >> 1;

            Vector3 TVector;
            TVector = new Vector3();

            Vector3 FP;
            FP = new Vector3();

            Int32 XPix, YPix;
            Double Phi = WLong;
            Double Tht = WLat;

            // Degrees to radians; Phi is the longitude and Tht the latitude.
            Phi = Phi * (Math.PI / 180.0);
            Tht = Tht * (Math.PI / 180.0);

            // Unit-sphere point: longitude 0, latitude 0 gives (0, 0, 1); longitude 90, latitude 0
            // gives (1, 0, 0); the north pole gives (0, 1, 0).
            FP.X = (float)(Math.Sin(Phi) * Math.Cos(Tht));
            FP.Y = (float)(Math.Sin(Tht));
            FP.Z = (float)(Math.Cos(Phi) * Math.Cos(Tht));

            View.ProjectTo2D(FP, ref TVector);
            // Projected offsets are subtracted from the center, so positive TVector components
            // move the point left and up on screen.
            XPix = (Int32)Math.Round(((double)XCenter) - TVector.X);
            YPix = (Int32)Math.Round(((double)YCenter) - TVector.Y);

            // Only the marker's center point is tested, so a center on the edge still draws, with
            // its circle partly off the surface.
            if (XPix < 0)
                return;

            if (YPix < 0)
                return;

            if (XPix > Width)
                return;

            if (YPix > Height)
                return;

            // The 1 px outline is used in the normal case; the 2 px PancakePen replaces it on the
            // triangle and circle when the counter reports pancake mode and readings are not
            // equalized.
            Pen OutlinePen = new Pen(Brushes.Black);
            OutlinePen.Width = 1.0f;
            OutlinePen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
            OutlinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            Pen PancakePen = new Pen(Brushes.Black);
            PancakePen.Width = 2.0f;
            PancakePen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
            PancakePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            SolidBrush DrawBrush;
            // The finally block disposes all five brushes; DrawBrush only refers to one of them
            // and needs no disposal of its own.
            SolidBrush Black = new SolidBrush(Color.Black);
            SolidBrush Orange = new SolidBrush(Color.DarkOrange);
            SolidBrush Red = new SolidBrush(Color.Red);
            SolidBrush White = new SolidBrush(Color.White);
            SolidBrush Yellow = new SolidBrush(Color.Yellow);

            // White in simulation. Otherwise the color follows the trend ratio: below 0.2 yellow,
            // above 1.2 red, above 1.1 up to 1.2 dark orange, else yellow. Example: 1.15 gives
            // orange, 1.25 red, 0.9 yellow. A NaN ratio fails every comparison and keeps the
            // Yellow set just below.
            Double RatioCPM = MForm.Stations.GetLatestTrendRatioByName(MForm.GlobalProps.GetStationName());
            DrawBrush = Yellow;

            if (MForm.GCounterForm.IsSimulation() == true)
            {
                DrawBrush = White;
            }
            else if (RatioCPM < .2)
                DrawBrush = Yellow;
            else
            {
                if (RatioCPM > 1.2)
                    DrawBrush = Red;

                if (RatioCPM <= 1.2)
                    if (RatioCPM > 1.1)
                        DrawBrush = Orange;

                if (RatioCPM <= 1.1)
                    DrawBrush = Yellow;
            }

            // The 14 px sans-serif font uses pixel units, so the text size does not follow the
            // display's DPI setting.
            Font DrawFont = new Font(FontFamily.GenericSansSerif, 14.0f, FontStyle.Regular, GraphicsUnit.Pixel);

            try
            {
                // The heading triangle needs a GPS fix under 2 seconds old and a ground speed
                // above 4 MPH; below that, only the circle is drawn.
                if (MForm.GPSReadForm != null)
                    if (MForm.GPSReadForm.IsDisposed == false)
                        if (MForm.GPSReadForm.GetLastGPRMCSecondsToNow() < 2)
                            if (MForm.GPSReadForm.GetGroundSpeed() > 4)   // MPH
                            {
                                Double Angle = MForm.GPSReadForm.GetDirectionAngle();
                                // Maps the direction angle d to 90 - d in radians, turning a
                                // clockwise-from-north bearing into a counterclockwise-from-east
                                // angle: bearing 0 becomes 90 degrees and bearing 90 becomes 0.
                                Angle = ((-Angle) + 90.0) * (Math.PI / 180.0);
                                double RPointX;
                                double RPointY;
                                double PntX1;
                                double PntY1;
                                double PntX2;
                                double PntY2;
                                try
                                {
                                    // The tip lies 26 px ahead along the heading and the base
                                    // corners lie 12 px to each side at right angles; Y is
                                    // subtracted because screen Y grows downward. Example, heading
                                    // 90 (east): the angle is 0, the tip is at (X+26, Y) and the
                                    // corners at (X, Y-12) and (X, Y+12).
                                    RPointX = XPix + (26.0 * Math.Cos(Angle));
                                    RPointY = YPix - (26.0 * Math.Sin(Angle));
                                    PntX1 = XPix + (12.0 * Math.Cos(Angle + (Math.PI / 2.0)));
                                    PntY1 = YPix - (12.0 * Math.Sin(Angle + (Math.PI / 2.0)));
                                    PntX2 = XPix + (12.0 * Math.Cos(Angle - (Math.PI / 2.0)));
                                    PntY2 = YPix - (12.0 * Math.Sin(Angle - (Math.PI / 2.0)));
                                }
                                catch
                                {
                                    // If any of the trigonometry throws, all three vertices fall
                                    // back to the marker point and the triangle collapses to a
                                    // single point.
                                    RPointX = XPix;
                                    RPointY = YPix;
                                    PntX1 = XPix;
                                    PntY1 = YPix;
                                    PntX2 = XPix;
                                    PntY2 = YPix;
                                }

                                Point[] PointList = new Point[3];
                                PointList[0].X = (Int32)Math.Round(PntX1);
                                PointList[0].Y = (Int32)Math.Round(PntY1);
                                PointList[1].X = (Int32)Math.Round(RPointX);
                                PointList[1].Y = (Int32)Math.Round(RPointY);
                                PointList[2].X = (Int32)Math.Round(PntX2);
                                PointList[2].Y = (Int32)Math.Round(PntY2);

                                // The triangle goes first, so the circle drawn later covers its
                                // base: the corners sit exactly on the 12 px circle radius and
                                // only the last 14 px of the tip shows beyond it.
                                DrawGraphics.FillPolygon(DrawBrush, PointList, System.Drawing.Drawing2D.FillMode.Alternate);
                                if (MForm.GCounterForm.GetPancake() == true && UseEqualization == false)
                                {
                                    DrawGraphics.DrawPolygon(PancakePen, PointList);
                                }
                                else
                                { 
                                    DrawGraphics.DrawPolygon(OutlinePen, PointList);
                                }
                            }


                // A 24 px circle, offset by 12 so its bounding box is centered on the marker
                // point.
                Int32 CircSize = 24;
                Int32 Offset = CircSize >> 1;

                // Alert rings are drawn largest first at 36, 32 and 28 px, each with an outline,
                // so each smaller ring overlays the one before. The 24 px marker then covers their
                // centers, leaving three 2 px bands.
                if (MForm.GCounterForm.GetCurrentlyOnAlert() == true)
                {
                    Color AlertInnerColor = Color.FromArgb(255, 128, 128);
                    Color AlertMidColor = Color.FromArgb(255, 0, 0);
                    Color AlertOuterColor = Color.FromArgb(128, 0, 0);
                    SolidBrush AlertInnerBrush = new SolidBrush(AlertInnerColor);
                    SolidBrush AlertMidBrush = new SolidBrush(AlertMidColor);
                    SolidBrush AlertOuterBrush = new SolidBrush(AlertOuterColor);

                    try
                        {
                        DrawGraphics.FillEllipse(AlertInnerBrush, XPix - Offset - 6, YPix - Offset - 6, CircSize + 12, CircSize + 12);
                        DrawGraphics.DrawEllipse(OutlinePen, XPix - Offset - 6, YPix - Offset - 6, CircSize + 12, CircSize + 12);

                        DrawGraphics.FillEllipse(AlertMidBrush, XPix - Offset - 4, YPix - Offset - 4, CircSize + 8, CircSize + 8);
                        DrawGraphics.DrawEllipse(OutlinePen, XPix - Offset - 4, YPix - Offset - 4, CircSize + 8, CircSize + 8);

                        DrawGraphics.FillEllipse(AlertOuterBrush, XPix - Offset - 2, YPix - Offset - 2, CircSize + 4, CircSize + 4);
                        DrawGraphics.DrawEllipse(OutlinePen, XPix - Offset - 2, YPix - Offset - 2, CircSize + 4, CircSize + 4);
                        }
                    finally
                    {
                        AlertInnerBrush.Dispose();
                        AlertMidBrush.Dispose();
                        AlertOuterBrush.Dispose();
                    }
                }

                DrawGraphics.FillEllipse(DrawBrush, XPix - Offset, YPix - Offset, CircSize, CircSize);
                if (MForm.GCounterForm.GetPancake() == true && UseEqualization == false)
                {
                    DrawGraphics.DrawEllipse(PancakePen, XPix - Offset, YPix - Offset, CircSize, CircSize);
                }
                else
                {
                    DrawGraphics.DrawEllipse(OutlinePen, XPix - Offset, YPix - Offset, CircSize, CircSize);
                }

                // The CPM shown comes from the 10-minute average, or from the last CPM when that
                // average is below 1; during the first elapsed minute, the current CPM overrides
                // both. Example: average 0, last 18, elapsed 5 minutes gives 18.
                Int32 CPM = MForm.GCounterForm.GetLastCPMAvg10Min();
                if (CPM < 1)
                    CPM = MForm.GCounterForm.GetLastCPM();


                if (MForm.GCounterForm.GetElapsedMinutes() < 1)
                    CPM = MForm.GCounterForm.GetCurrentCPM();

                // Equalized readings are multiplied by the ratio and truncated toward zero: 41 CPM
                // at 0.85 is 34.85, shown as 34.
                Double EqulizationRatio = MForm.GCounterForm.GetEqualization();
                if (UseEqualization == true)
                    CPM = (int)((double)CPM * EqulizationRatio);

                // A negative count shows as a blank; zero and above are formatted with group
                // separators, e.g. 1234 as 1,234 under an English culture.
                String CPMString = " ";
                if (CPM >= 0)
                    CPMString = CPM.ToString("N0");

                // The text is centered on the marker using its measured width and height.
                SizeF TextSize = DrawGraphics.MeasureString(CPMString, DrawFont);
                DrawGraphics.DrawString(CPMString, DrawFont, Black,
                    XPix - ((int)(TextSize.Width / 2.0f)),
                    YPix - ((int)(TextSize.Height / 2.0f)));
            }
            finally
            {
                OutlinePen.Dispose();
                PancakePen.Dispose();
                Black.Dispose();
                Yellow.Dispose();
                White.Dispose();
                Orange.Dispose();
                Red.Dispose();
                DrawFont.Dispose();
            }
        }


        /// <summary>
        /// Same marker as DrawLocalStation, for the close-zoom path. It is placed by a flat mapping
        /// instead of sphere projection and uses Color.Orange instead of DarkOrange. The heading
        /// triangle always gets the 1 px outline, a zero count shows as a blank, and the station
        /// name is written beside the marker.
        /// </summary>
        internal void DrawLocalStationDetailed(Graphics DrawGraphics, int Height, int Width, Boolean UseEqualization)
        {
            Double WLong = MForm.GetLongitude();
            Double WLat = MForm.GetLatitude();

            if (Math.Abs(-View.SpinLong - WLong) > 70.0)
                return;

            if (Math.Abs(View.SpinLat - WLat) > 70.0)
                return;

            Int32 YCenter = Height >> 1;
            Int32 XCenter = Width >> 1;

            // Flat placement: the offset in degrees times Scale times 0.12. Example: at Scale
            // 5000, a station 0.01 degrees east of center is 0.01*5000*0.12 = 6 px right; Y is
            // subtracted so north is up.
            Double PointX = (WLong - (-View.SpinLong)) * View.Scale * 0.12;
            Double PointY = (WLat - View.SpinLat) * View.Scale * 0.12;
            Int32 XPix = (int)Math.Round(XCenter + PointX);
            Int32 YPix = (int)Math.Round(YCenter - PointY);

            if (XPix < 0)
                return;

            if (YPix < 0)
                return;

            if (XPix > Width)
                return;

            if (YPix > Height)
                return;

            Pen OutlinePen = new Pen(Brushes.Black);
            OutlinePen.Width = 1.0f;
            OutlinePen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
            OutlinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            Pen PancakePen = new Pen(Brushes.Black);
            PancakePen.Width = 2.0f;
            PancakePen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
            PancakePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            SolidBrush DrawBrush;
            SolidBrush Black = new SolidBrush(Color.Black);
            SolidBrush Orange = new SolidBrush(Color.Orange);
            SolidBrush Red = new SolidBrush(Color.Red);
            SolidBrush White = new SolidBrush(Color.White);
            SolidBrush Yellow = new SolidBrush(Color.Yellow);

            Double RatioCPM = MForm.Stations.GetLatestTrendRatioByName(MForm.GlobalProps.GetStationName());
            // A NaN ratio fails every comparison below and keeps this Yellow default.
            DrawBrush = Yellow;

            if (MForm.GCounterForm.IsSimulation() == true)
            {
                DrawBrush = White;
            }
            else if (RatioCPM < .2)         // Dampens noise
                DrawBrush = Yellow;
            else
            {
                if (RatioCPM > 1.2)              // 20%
                    DrawBrush = Red;

                if (RatioCPM <= 1.2)
                    if (RatioCPM > 1.1)          // 10% - 20%
                        DrawBrush = Orange;

                if (RatioCPM <= 1.1)
                    DrawBrush = Yellow;
            }

            Font DrawFont = new Font(FontFamily.GenericSansSerif, 14.0f, FontStyle.Regular, GraphicsUnit.Pixel);

            try
            {
                // Same heading-triangle gating as the globe path: a fix under 2 seconds old and
                // ground speed above 4.
                if (MForm.GPSReadForm != null)
                    if (MForm.GPSReadForm.IsDisposed == false)
                        if (MForm.GPSReadForm.GetLastGPRMCSecondsToNow() < 2)
                            if (MForm.GPSReadForm.GetGroundSpeed() > 4)   // MPH
                            {
                                Double Angle = MForm.GPSReadForm.GetDirectionAngle();
                                Angle = ((-Angle) + 90.0) * (Math.PI / 180.0);
                                double RPointX;
                                double RPointY;
                                double PntX1;
                                double PntY1;
                                double PntX2;
                                double PntY2;
                                try
                                {
                                    RPointX = XPix + (26.0 * Math.Cos(Angle));
                                    RPointY = YPix - (26.0 * Math.Sin(Angle));
                                    PntX1 = XPix + (12.0 * Math.Cos(Angle + (Math.PI / 2.0)));
                                    PntY1 = YPix - (12.0 * Math.Sin(Angle + (Math.PI / 2.0)));
                                    PntX2 = XPix + (12.0 * Math.Cos(Angle - (Math.PI / 2.0)));
                                    PntY2 = YPix - (12.0 * Math.Sin(Angle - (Math.PI / 2.0)));
                                }
                                catch
                                {
                                    RPointX = XPix;
                                    RPointY = YPix;
                                    PntX1 = XPix;
                                    PntY1 = YPix;
                                    PntX2 = XPix;
                                    PntY2 = YPix;
                                }

                                Point[] PointList = new Point[3];
                                PointList[0].X = (Int32)Math.Round(PntX1);
                                PointList[0].Y = (Int32)Math.Round(PntY1);
                                PointList[1].X = (Int32)Math.Round(RPointX);
                                PointList[1].Y = (Int32)Math.Round(RPointY);
                                PointList[2].X = (Int32)Math.Round(PntX2);
                                PointList[2].Y = (Int32)Math.Round(PntY2);
                                // Unlike the globe path, the triangle never uses PancakePen,
                                // though the circle below still can.
                                DrawGraphics.FillPolygon(DrawBrush, PointList, System.Drawing.Drawing2D.FillMode.Alternate);
                                DrawGraphics.DrawPolygon(OutlinePen, PointList);
                            }


                Int32 CircSize = 24;
                Int32 Offset = CircSize >> 1;

                if (MForm.GCounterForm.GetCurrentlyOnAlert() == true)
                {
                    Color AlertInnerColor = Color.FromArgb(255, 128, 128);
                    Color AlertMidColor = Color.FromArgb(255, 0, 0);
                    Color AlertOuterColor = Color.FromArgb(128, 0, 0);
                    SolidBrush AlertInnerBrush = new SolidBrush(AlertInnerColor);
                    SolidBrush AlertMidBrush = new SolidBrush(AlertMidColor);
                    SolidBrush AlertOuterBrush = new SolidBrush(AlertOuterColor);

                    try
                    {
                        DrawGraphics.FillEllipse(AlertInnerBrush, XPix - Offset - 6, YPix - Offset - 6, CircSize + 12, CircSize + 12);
                        DrawGraphics.DrawEllipse(OutlinePen, XPix - Offset - 6, YPix - Offset - 6, CircSize + 12, CircSize + 12);

                        DrawGraphics.FillEllipse(AlertMidBrush, XPix - Offset - 4, YPix - Offset - 4, CircSize + 8, CircSize + 8);
                        DrawGraphics.DrawEllipse(OutlinePen, XPix - Offset - 4, YPix - Offset - 4, CircSize + 8, CircSize + 8);

                        DrawGraphics.FillEllipse(AlertOuterBrush, XPix - Offset - 2, YPix - Offset - 2, CircSize + 4, CircSize + 4);
                        DrawGraphics.DrawEllipse(OutlinePen, XPix - Offset - 2, YPix - Offset - 2, CircSize + 4, CircSize + 4);
                    }
                    finally
                    {
                        AlertInnerBrush.Dispose();
                        AlertMidBrush.Dispose();
                        AlertOuterBrush.Dispose();
                    }
                }

                DrawGraphics.FillEllipse(DrawBrush, XPix - Offset, YPix - Offset, CircSize, CircSize);
                if (MForm.GCounterForm.GetPancake() == true && UseEqualization == false)
                {
                    DrawGraphics.DrawEllipse(PancakePen, XPix - Offset, YPix - Offset, CircSize, CircSize);
                }
                else
                {
                    DrawGraphics.DrawEllipse(OutlinePen, XPix - Offset, YPix - Offset, CircSize, CircSize);
                }


                // Same CPM source order and equalization truncation as in DrawLocalStation.
                Int32 CPM = MForm.GCounterForm.GetLastCPMAvg10Min();
                if (CPM < 1)
                    CPM = MForm.GCounterForm.GetLastCPM();

                if (MForm.GCounterForm.GetElapsedMinutes() < 1)
                    CPM = MForm.GCounterForm.GetCurrentCPM();

                Double EqulizationRatio = MForm.GCounterForm.GetEqualization();
                if (UseEqualization == true)
                    CPM = (int)((double)CPM * EqulizationRatio);

                String CPMString = " ";
                // Only positive counts print; zero or negative leaves a blank, while the globe
                // path prints zero.
                if (CPM > 0)
                    CPMString = CPM.ToString("N0");

                SizeF TextSize = DrawGraphics.MeasureString(CPMString, DrawFont);
                DrawGraphics.DrawString(CPMString, DrawFont, Black,
                    XPix - ((int)(TextSize.Width / 2.0f)),
                    YPix - ((int)(TextSize.Height / 2.0f)));

                // The name starts 8 px right of and below the marker point, inside the circle's 12
                // px radius, so it begins over the circle's lower-right quarter.
                String StationName = MForm.GlobalProps.GetStationName();
                DrawGraphics.DrawString(StationName, DrawFont, Black, XPix + 8, YPix + 8);
            }
            finally
            {
                OutlinePen.Dispose();
                PancakePen.Dispose();
                Black.Dispose();
                Yellow.Dispose();
                White.Dispose();
                Orange.Dispose();
                Red.Dispose();
                DrawFont.Dispose();
            }
        }



        /// <summary>
        /// Draws the overlay boxes: local time and date centered at the bottom, a fixed text box at
        /// the bottom right, an equalized/not-equalized note centered at the top, and, when the
        /// main form supplies one, the legend image with a CPM label at the bottom left. Each box
        /// is a yellow fill with a black border, sized from the measured bold text.
        /// </summary>
        internal void DrawLegends(GeoView View, Graphics UseGraphics, Int32 Height, Int32 Width, Boolean UseEqualization)
        {
            Pen BorderPen = new Pen(Brushes.Black);
            BorderPen.Width = 1.0f;

            SolidBrush Black = new SolidBrush(Color.Black);
            SolidBrush Yellow = new SolidBrush(Color.Yellow);
            SolidBrush Silver = new SolidBrush(Color.Silver);
            SolidBrush Khaki = new SolidBrush(Color.Khaki);
            Font DrawFont = new Font(FontFamily.GenericSansSerif, 14.0f, FontStyle.Regular, GraphicsUnit.Pixel);
            Font DrawFontBold = new Font(FontFamily.GenericSansSerif, 14.0f, FontStyle.Bold, GraphicsUnit.Pixel);

            try
            {
                Int32 DrawX;
                Int32 DrawY;
                SizeF TextSize;
                ECTime TimeNow = new ECTime();
                TimeNow.SetToNow();
                // Only a local time zone whose display name contains Arizona gets a suffix; every
                // other zone gets an empty one.
                String TimeZoneName = System.TimeZoneInfo.Local.DisplayName;
                if (TimeZoneName.Contains("Arizona") == true)
                {
                    TimeZoneName = " AZ Time";
                }
                else
                {
                    TimeZoneName = "";
                }

                String String1 = TimeNow.ToLocalTimeString() + TimeZoneName + " on " + TimeNow.ToLocalDateStringShort() + " ";
                TextSize = UseGraphics.MeasureString(String1, DrawFontBold);
                // Bottom boxes are 19 px tall at Height - 21, and each box is the text width plus
                // 4 with the text inset 2 px.
                DrawX = (Width >> 1) - ((int)(TextSize.Width / 2.0f));
                DrawY = Height - 21;
                UseGraphics.FillRectangle(Yellow, DrawX, DrawY, TextSize.Width + 4, 19);
                UseGraphics.DrawRectangle(BorderPen, DrawX, DrawY, TextSize.Width + 4, 19);
                UseGraphics.DrawString(String1, DrawFontBold, Black, DrawX + 2, DrawY + 1);

                String1 = "© Torradex 2013 ";
                TextSize = UseGraphics.MeasureString(String1, DrawFontBold);
                // Right-aligned 8 px from the right edge by text width; with the extra 4 px of box
                // width, the box ends 4 px from the edge and shares the bottom row's DrawY.
                DrawX = Width - ((int)TextSize.Width) - 8;
                UseGraphics.FillRectangle(Yellow, DrawX, DrawY, TextSize.Width + 4, 19);
                UseGraphics.DrawRectangle(BorderPen, DrawX, DrawY, TextSize.Width + 4, 19);
                UseGraphics.DrawString(String1, DrawFontBold, Black, DrawX + 2, DrawY + 1);

                if (UseEqualization == true)
                    String1 = "Readings Equalized* ";
                else
                    String1 = "Readings Not Equalized* ";

                // The top row starts at Y 2, and this box is 7 px wider than its text rather than
                // 4.
                DrawY = 2;
                TextSize = UseGraphics.MeasureString(String1, DrawFontBold);
                DrawX = (Width >> 1) - ((int)(TextSize.Width / 2.0f));
                UseGraphics.FillRectangle(Yellow, DrawX, DrawY, TextSize.Width + 7, 19);
                UseGraphics.DrawRectangle(BorderPen, DrawX, DrawY, TextSize.Width + 7, 19);
                UseGraphics.DrawString(String1, DrawFontBold, Black, DrawX + 2, DrawY + 1);

                Bitmap Legend = MForm.GetMapLegendImage();
                if (Legend != null)
                {
                    // The label box's top is at Height - h - 20, so its 19 px height ends at
                    // Height - h - 1, exactly where the legend image drawn below begins.
                    DrawY = Height - Legend.Size.Height - 20;
                    UseGraphics.FillRectangle(Yellow, 1, DrawY, 48, 19);
                    UseGraphics.DrawRectangle(BorderPen, 1, DrawY, 48, 19);
                    UseGraphics.DrawString("CPM", DrawFontBold, Black, 6, DrawY + 1);

                    UseGraphics.DrawImage(Legend, 1, Height - Legend.Size.Height - 1);
                }
            }
            finally
            {
                BorderPen.Dispose();
                Black.Dispose();
                Yellow.Dispose();
                Silver.Dispose();
                Khaki.Dispose();
                DrawFont.Dispose();
                DrawFontBold.Dispose();
            }
        }

        //--- Draw grid of lines parallel to longitude.
        private void DrawLongitudeLines(GeoView View, Graphics DrawGraphics, Int32 Height, Int32 Width, PixelArrays Pixels)
        {
            // Each meridian, 10 degrees apart and within 70 degrees of the center longitude, is
            // built from points at 10-degree latitude steps that lie within 70 degrees of the
            // center latitude. The points are projected like the station marker and joined with a
            // 1 px black polyline. The shared Pixels buffer is reset before each meridian and read
            // back for drawing; if AddPixels refuses a point, the method returns and the remaining
            // meridians are not drawn.
            Int32 YCenter = Height >> 1;
            Int32 XCenter = Width >> 1;

            Vector3 TVector;
            TVector = new Vector3();

            Vector3 FP;
            FP = new Vector3();

            Pen GPen = new Pen(Brushes.Black);
            GPen.Width = 1.0f;
            GPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            GPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            try
            {
                // Phi = J*10 - 180, starting at -180 in 10-degree steps.
                for (Int32 J = 0; J < 40; J++)               // Longitude
                {
                    Pixels.SetToStart();
                    Int32 MinXPix, MaxXPix;
                    Int32 MinYPix, MaxYPix;
                    // The bounding box starts inverted (min 10000, max -1) so the first point sets
                    // it; it decides whether the line touches the surface at all.
                    MinXPix = 10000;
                    MaxXPix = -1;
                    MinYPix = 10000;
                    MaxYPix = -1;

                    Double Phi = (J * 10) - 180;
                    // Example: center longitude 20 (SpinLong -20) keeps meridians -50 through 90.
                    if (Math.Abs(-View.SpinLong - Phi) > 70.0)
                        continue;

                    if (Math.Abs(-View.SpinLong - Phi) > 70.0)
                        continue;

                    for (Int32 I = 0; I < 19; I++)          // Latitude
                    {
                        Double Tht = (I * 10) - 90;
                        // Example: center latitude 40 keeps latitudes -30 through 90.
                        if (Math.Abs(View.SpinLat - Tht) > 70.0)
                            continue;

                        if (Math.Abs(View.SpinLat - Tht) > 70.0)
                            continue;

                        Int32 XPix, YPix;
                        Double PhiRad = Phi * (Math.PI / 180.0);
                        Double ThtRad = Tht * (Math.PI / 180.0);

                        FP.X = (float)(Math.Sin(PhiRad) * Math.Cos(ThtRad));
                        FP.Y = (float)(Math.Sin(ThtRad));
                        FP.Z = (float)(Math.Cos(PhiRad) * Math.Cos(ThtRad));

                        View.ProjectTo2D(FP, ref TVector);
                        XPix = (Int32)Math.Round(((double)XCenter) - TVector.X);
                        YPix = (Int32)Math.Round(((double)YCenter) - TVector.Y);

                        if (XPix < MinXPix)
                            MinXPix = XPix;

                        if (XPix > MaxXPix)
                            MaxXPix = XPix;

                        if (YPix < MinYPix)
                            MinYPix = YPix;

                        if (YPix > MaxYPix)
                            MaxYPix = YPix;

                        // A false return ends the whole method, not just this meridian.
                        if (Pixels.AddPixels(XPix, YPix) == false)
                            return;
                    }


                    // Skips a line whose bounding box lies wholly left of, above, right of or
                    // below the surface; a box that overlaps the surface is drawn whole and GDI+
                    // clips it.
                    if (MaxXPix < 0)
                        continue;

                    if (MaxYPix < 0)
                        continue;

                    if (MinXPix > Width)
                        continue;

                    if (MinYPix > Height)
                        continue;


                    Int32 NumPix;
                    NumPix = Pixels.NumberOfPixels();
                    // A single point cannot go to DrawLines, so it is drawn below as a zero-length
                    // line from the point to itself.
                    if (NumPix < 1)
                        continue;

                    Point[] PointList = new Point[NumPix];
                    for (Int32 J2 = 0; J2 < NumPix; J2++)
                    {
                        PointList[J2].X = Pixels.GetXPixel(J2);
                        PointList[J2].Y = Pixels.GetYPixel(J2);
                    }

                    if (NumPix == 1)
                    {
                        DrawGraphics.DrawLine(GPen, PointList[0], PointList[0]);
                    }
                    else
                    {
                        DrawGraphics.DrawLines(GPen, PointList);
                    }
                }
            }
            finally
            {
                GPen.Dispose();
            }
        }

        //--- Draw grid of lines parallel to latitude.
        private void DrawLatitudeLines(GeoView View, Graphics DrawGraphics, Int32 Height, Int32 Width, PixelArrays Pixels)
        {
            // Same as DrawLongitudeLines with the loops swapped: each parallel within 70 degrees
            // of the center latitude becomes one polyline through meridian points 10 degrees
            // apart, in increasing longitude order, keeping those within 70 degrees of the center
            // longitude. It shares the same buffer reset, bounding-box skip and early return on a
            // refused point.
            Int32 YCenter = Height >> 1;
            Int32 XCenter = Width >> 1;

            Vector3 TVector;
            TVector = new Vector3();

            Vector3 FP;
            FP = new Vector3();

            Pen GPen = new Pen(Brushes.Black);
            GPen.Width = 1.0f;
            GPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            GPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            try
            {
                for (Int32 I = 0; I < 19; I++)          // Latitude
                {
                    // The reset comes before the latitude filter, so a skipped parallel still
                    // leaves an empty buffer for the next one.
                    Pixels.SetToStart();
                    Double Tht = (I * 10) - 90.0;
                    if (Math.Abs(View.SpinLat - Tht) > 70.0)
                        continue;

                    if (Math.Abs(View.SpinLat - Tht) > 70.0)
                        continue;

                    Int32 MinXPix, MaxXPix;
                    Int32 MinYPix, MaxYPix;
                    MinXPix = 10000;
                    MaxXPix = -1;
                    MinYPix = 10000;
                    MaxYPix = -1;

                    for (Int32 J = 0; J < 40; J++)               // Longitude
                    {
                        Double Phi = (J * 10) - 180;
                        if (Math.Abs(-View.SpinLong - Phi) > 70.0)
                            continue;

                        if (Math.Abs(-View.SpinLong - Phi) > 70.0)
                            continue;

                        Int32 XPix, YPix;
                        Double PhiRad = Phi * (Math.PI / 180.0);
                        Double ThtRad = Tht * (Math.PI / 180.0);

                        FP.X = (float)(Math.Sin(PhiRad) * Math.Cos(ThtRad));
                        FP.Y = (float)(Math.Sin(ThtRad));
                        FP.Z = (float)(Math.Cos(PhiRad) * Math.Cos(ThtRad));

                        View.ProjectTo2D(FP, ref TVector);
                        XPix = (Int32)Math.Round(((double)XCenter) - TVector.X);
                        YPix = (Int32)Math.Round(((double)YCenter) - TVector.Y);

                        if (XPix < MinXPix)
                            MinXPix = XPix;

                        if (XPix > MaxXPix)
                            MaxXPix = XPix;

                        if (YPix < MinYPix)
                            MinYPix = YPix;

                        if (YPix > MaxYPix)
                            MaxYPix = YPix;

                        // As in DrawLongitudeLines, a refused point ends drawing for all remaining
                        // parallels.
                        if (Pixels.AddPixels(XPix, YPix) == false)
                            return;
                    }

                    if (MaxXPix < 0)
                        continue;

                    if (MaxYPix < 0)
                        continue;

                    if (MinXPix > Width)
                        continue;

                    if (MinYPix > Height)
                        continue;

                    Int32 NumPix;
                    NumPix = Pixels.NumberOfPixels();
                    if (NumPix < 1)
                        continue;

                    Point[] PointList = new Point[NumPix];
                    for (Int32 J2 = 0; J2 < NumPix; J2++)
                    {
                        PointList[J2].X = Pixels.GetXPixel(J2);
                        PointList[J2].Y = Pixels.GetYPixel(J2);
                    }

                    if (NumPix == 1)
                    {
                        DrawGraphics.DrawLine(GPen, PointList[0], PointList[0]);
                    }
                    else
                    {
                        DrawGraphics.DrawLines(GPen, PointList);
                    }
                }
            }
            finally
            {
                GPen.Dispose();
            }
        }
    }
}
