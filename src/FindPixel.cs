/*
 * Converts a screen pixel back to a longitude or latitude on a globe that is projected through a
 * GeoView, so SetupView must run first to set the view's scale and rotation. FindLongitude and
 * FindLatitude first step the coordinate in 10-degree jumps to get bounds on both sides of the
 * target pixel. They then bisect between those bounds, projecting each trial point and comparing
 * its rounded screen position with the target. A value of 1000 signals that no bounds were found.
 */
using System;
using System.Windows.Forms;

namespace TelvoTor
{
    internal class FindPixel
    { 
        private GeoView View;
        /// <summary>
        /// Scratch vectors shared by every search: PositionVect holds the trial point on the unit
        /// sphere and DrawVect receives its projection, both rewritten on each step.
        /// </summary>
        private Vector3 DrawVect;
        private Vector3 PositionVect;

        public FindPixel()
        {
            View = new GeoView();
            DrawVect = new Vector3();
            PositionVect = new Vector3();
        }
        internal void SetupView(double Longitude, double Latitude, double Scale)
        {
            var LongDeg = Longitude;
            var LatDeg = Latitude;
            View.Scale = Scale;
            View.SpinLat = LatDeg;
            // Longitude is stored negated; FindMinMaxLongitude negates SpinLong again to recover
            // the centre longitude.
            View.SpinLong = -LongDeg;
            View.SetLongitudeRotation();
            View.SetLatitudeRotation();
        }
        /// <summary>
        /// Moves latitude from the start in 10-degree steps, down when IsMin is true and up
        /// otherwise, until the projected row passes FindY, and returns the first latitude beyond
        /// it. Nine trials reach at most 80 degrees from the start, so 1000 is returned if the row
        /// is never passed.
        /// </summary>
        double FindMinMaxLatitude(Boolean IsMin, int Height, int Width, int FindX, int FindY,
                           double Longitude, double Latitude)
        {
            var YMid = Height / 2;
            var LongDeg = Longitude;
            var LatDeg = Latitude;
            var LongRad = LongDeg * Math.PI / 180;
            for (var i = 0; i <= 8; i++)
            {
                var LatRad = LatDeg * Math.PI / 180;
                // Point on the unit sphere: longitude 0, latitude 0 gives (0, 0, 1), and latitude
                // 90 gives (0, 1, 0).
                PositionVect.X = (float)(Math.Sin(LongRad) * Math.Cos(LatRad));
                PositionVect.Y = (float)Math.Sin(LatRad);
                PositionVect.Z = (float)(Math.Cos(LongRad) * Math.Cos(LatRad));
                View.ProjectTo2D(PositionVect, ref DrawVect);
                // Projected Y counts upward from the centre, so subtracting it from YMid gives a
                // row number that grows downward.
                var theY = (int)Math.Round(YMid - DrawVect.Y);
                if (IsMin)
                {
                    if (theY > FindY) return LatDeg;
                    LatDeg = LatDeg - 10;
                } 
                else 
                {
                    if (theY < FindY) return LatDeg;
                    LatDeg = LatDeg + 10;
                }
            }
            return 1000;
        }

        /// <summary>
        /// Brackets columns the same way, but starts from the view's own centre rather than from
        /// the Longitude argument.
        /// </summary>
        double FindMinMaxLongitude(Boolean IsMin, int Height, int Width, int FindX, int FindY,
                           double Longitude, double Latitude)
        {
            var XMid = Width / 2;
            var LongDeg = -View.SpinLong;
            var LatDeg = View.SpinLat;
            var LatRad = LatDeg * Math.PI / 180;
            for (var i = 0; i <= 8; i++)
            {
                var LongRad = LongDeg * Math.PI / 180;
                PositionVect.X = (float)(Math.Sin(LongRad) * Math.Cos(LatRad));
                PositionVect.Y = (float)Math.Sin(LatRad);
                PositionVect.Z = (float)(Math.Cos(LongRad) * Math.Cos(LatRad));
                View.ProjectTo2D(PositionVect, ref DrawVect);
                var theX = (int)Math.Round(XMid - DrawVect.X);
                if (IsMin)
                {
                    if (theX < FindX) return LongDeg;
                    LongDeg = LongDeg - 10;
                } else 
                {
                    if (theX > FindX) return LongDeg;
                    LongDeg = LongDeg + 10;
                }
            }
            return 1000;
        }
        internal double FindLongitude(int Height, int Width, int FindX, int FindY,
                           double Longitude, double Latitude)
        {
            var XMid = Width / 2;
            var MinLongDeg = FindMinMaxLongitude(true, Height, Width, FindX, FindY, Longitude, Latitude);
            var MaxLongDeg = FindMinMaxLongitude(false, Height, Width, FindX, FindY, Longitude, Latitude);
            // A sentinel from either bound means the pixel was not bracketed, so the failure is
            // passed on.
            if (MinLongDeg > 900) return 1000;
            if (MaxLongDeg > 900) return 1000;
            // Example: bounds 30 and 50 give a start of 40, then steps of 10, 5, 2.5 and so on,
            // moving toward FindX.
            var BreakDif = Math.Abs(MaxLongDeg - MinLongDeg);
            BreakDif = (double)(BreakDif / 2.0);
            var LongDeg = (double)(MinLongDeg + BreakDif);
            var LatDeg = Latitude;
            var LatRad = LatDeg * Math.PI / 180;
            for (var i = 0; i < 100; i++)
            {
                var LongRad = LongDeg * Math.PI / 180;
                PositionVect.X = (Single)(Math.Sin(LongRad) * Math.Cos(LatRad));
                PositionVect.Y = (Single)Math.Sin(LatRad);
                PositionVect.Z = (Single)(Math.Cos(LongRad) * Math.Cos(LatRad));
                View.ProjectTo2D(PositionVect, ref DrawVect);
                var theX = (int)Math.Round(XMid - DrawVect.X);
                // An exact column match ends the search early; otherwise the estimate after 100
                // halvings is returned.
                if (theX == FindX) return LongDeg;
                if (theX < FindX)
                {
                    LongDeg = LongDeg + BreakDif;
                }
                else
                {
                    LongDeg = LongDeg - BreakDif;
                }
                BreakDif = (double)(BreakDif / 2.0);
            }
            return LongDeg;
        }

        internal double FindLatitude(int Height, int Width, int FindX, int FindY,
                           double Longitude, double Latitude)
        {
            var YMid = Height / 2;
            var MinLatDeg = FindMinMaxLatitude(true, Height, Width, FindX, FindY, Longitude, Latitude);
            var MaxLatDeg = FindMinMaxLatitude(false, Height, Width, FindX, FindY, Longitude, Latitude);
            if (MinLatDeg > 900) return 1000;
            if (MaxLatDeg > 900) return 1000;
            var BreakDif = Math.Abs(MaxLatDeg - MinLatDeg);
            BreakDif = (double)(BreakDif / 2.0);
            var LatDeg = (double)(MinLatDeg + BreakDif);
            var LongDeg = Longitude;
            var LongRad = LongDeg * Math.PI / 180;
            for (var i = 0; i < 100; i++)
            {
                var LatRad = LatDeg * Math.PI / 180;
                PositionVect.X = (float)(Math.Sin(LongRad) * Math.Cos(LatRad));
                PositionVect.Y = (float)Math.Sin(LatRad);
                PositionVect.Z = (float)(Math.Cos(LongRad) * Math.Cos(LatRad));
                View.ProjectTo2D(PositionVect, ref DrawVect);
                var theY = (int)Math.Round(YMid - DrawVect.Y);
                if (theY == FindY) return LatDeg;
                // Rows grow downward, so a row below the target means the latitude must rise.
                if (theY > FindY)
                {
                    LatDeg = LatDeg + BreakDif;
                }
                else
                {
                    LatDeg = LatDeg - BreakDif;
                }
                BreakDif = (double)(BreakDif / 2.0);
            }
            return LatDeg;
        }
    }
}
