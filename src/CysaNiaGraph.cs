using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TelvoTor
{
    /// <summary>
    /// The live graph of the main window: a startup series for the first two minutes, then the
    /// 1-minute, 10-minute and 1-hour series and the alert level line. MainForm fills the series
    /// and calls Draw on its graph bitmap.
    /// </summary>
    internal class CysaNiaGraph
    {
        private MainForm MForm;
        private bool IsEnabled;

        private string Footer = "";

        //Not counting the viewing angle, these are
        //3D top level corners
        private Vector3 TopLeft;
        private Vector3 TopRight;
        private Vector3 BottomLeft;
        private Vector3 BottomRight;
        private Vector3 FrontTopLeft;
        private Vector3 FrontTopRight;
        private Vector3 FrontBottomLeft;
        private Vector3 FrontBottomRight;

        //These are the projected 2D coordinates
        private Vector3 TopLeft2D;
        private Vector3 TopRight2D;
        private Vector3 BottomLeft2D;
        private Vector3 BottomRight2D;
        private Vector3 FrontTopLeft2D;
        private Vector3 FrontTopRight2D;
        private Vector3 FrontBottomLeft2D;
        private Vector3 FrontBottomRight2D;

        //Series lines
        /// <summary>
        /// Running CPM of the first two minutes, one point per count (MainForm.UpdateStarterGraph).
        /// </summary>
        internal GraphSeries StartupSeries;
        internal GraphSeries CPMSeries;
        internal GraphSeries Avg10Series;
        internal GraphSeries Avg1HrSeries;
        /// <summary>
        /// Two points at the alert CPM, from the start to the last graph time (MainForm.SetAlertLevelGraph).
        /// </summary>
        internal GraphSeries AlertLevelSeries;
        /// <summary>
        /// Work copy of the alert line, clipped to the time axis when drawn.
        /// </summary>
        private GraphSeries AlertLineSeries;

        //Material
        private SolidBrush BlackBrush;
        private SolidBrush YellowBrush;
        private SolidBrush WhiteBrush;
        private SolidBrush RedBrush;
        private Font TitleFont;
        private Font MainTextFont;
        private Font AxisTextFont;
        private Pen LinePen;
        private Pen DashPen;

        private CysaNiaGraph()
        {

        }
        //------------------------------------------------------------------
        internal CysaNiaGraph(MainForm UseForm)
        {
            MForm = UseForm;

            TopLeft = new Vector3();
            TopRight = new Vector3();
            BottomLeft = new Vector3();
            BottomRight = new Vector3();
            FrontTopLeft = new Vector3();
            FrontTopRight = new Vector3();
            FrontBottomLeft = new Vector3();
            FrontBottomRight = new Vector3();

            TopLeft2D = new Vector3();
            TopRight2D = new Vector3();
            BottomLeft2D = new Vector3();
            BottomRight2D = new Vector3();
            FrontTopLeft2D = new Vector3();
            FrontTopRight2D = new Vector3();
            FrontBottomLeft2D = new Vector3();
            FrontBottomRight2D = new Vector3();

            BlackBrush = new SolidBrush(Color.Black);
            YellowBrush = new SolidBrush(Color.Yellow);
            WhiteBrush = new SolidBrush(Color.White);
            RedBrush = new SolidBrush(Color.Red);
            TitleFont = new Font("Times New Roman", 20, FontStyle.Bold, GraphicsUnit.Pixel);
            MainTextFont = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Regular, GraphicsUnit.Pixel);
            AxisTextFont = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold, GraphicsUnit.Pixel);
            LinePen = new Pen(BlackBrush, 1);
            LinePen.DashStyle = DashStyle.Solid;
            DashPen = new Pen(BlackBrush, 1);
            DashPen.DashStyle = DashStyle.Dash;

            // The legend shows these titles, and the colours fill its swatches.
            StartupSeries = new GraphSeries(MForm, "Start", Color.Red);
            CPMSeries = new GraphSeries(MForm, "1 Min", Color.Red);
            Avg10Series = new GraphSeries(MForm, "10 Min", Color.Green);
            Avg1HrSeries = new GraphSeries(MForm, "1 Hr", Color.Yellow);
            AlertLevelSeries = new GraphSeries(MForm, "Alert", Color.Orange);
            AlertLineSeries = new GraphSeries(MForm, "Alert", Color.Orange);

            // Startup state; MainForm.SetupGraph sets the same flags again.
            ResetToStartup();

            IsEnabled = true;
        }

        //--------------------------------------------------------------
        /// <summary>
        /// Disables the graph first so Draw returns at once instead of using the released
        /// brushes, fonts and pens. A second call does nothing more.
        /// </summary>
        internal void FreeEverything()
        {
            IsEnabled = false;

            if (BlackBrush != null) { BlackBrush.Dispose(); BlackBrush = null; }
            if (YellowBrush != null) { YellowBrush.Dispose(); YellowBrush = null; }
            if (WhiteBrush != null) { WhiteBrush.Dispose(); WhiteBrush = null; }
            if (RedBrush != null) { RedBrush.Dispose(); RedBrush = null; }
            if (TitleFont != null) { TitleFont.Dispose(); TitleFont = null; }
            if (MainTextFont != null) { MainTextFont.Dispose(); MainTextFont = null; }
            if (AxisTextFont != null) { AxisTextFont.Dispose(); AxisTextFont = null; }
            if (LinePen != null) { LinePen.Dispose(); LinePen = null; }
            if (DashPen != null) { DashPen.Dispose(); DashPen = null; }

            StartupSeries.FreeGraphDataArray();
            CPMSeries.FreeGraphDataArray();
            Avg10Series.FreeGraphDataArray();
            Avg1HrSeries.FreeGraphDataArray();
            AlertLevelSeries.FreeGraphDataArray();
            AlertLineSeries.FreeGraphDataArray();
        }
        //------------------------------------------------------------
        internal void SetFooter(string ToSet)
        {
            Footer = ToSet;
            if (Footer == null) Footer = "";
        }

        //-----------------------------------------------------------------
        internal void ClearAllSeries()
        {
            StartupSeries.Clear();
            CPMSeries.Clear();
            Avg10Series.Clear();
            Avg1HrSeries.Clear();
            AlertLevelSeries.Clear();
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Back to the first-two-minutes state after the data was cleared: only the startup series
        /// is enabled. The startup points MainForm.SetupGraph has just added are kept.
        /// </summary>
        internal void ResetToStartup()
        {
            CPMSeries.Clear();
            Avg10Series.Clear();
            Avg1HrSeries.Clear();
            AlertLevelSeries.Clear();

            StartupSeries.SetEnabled(true);
            CPMSeries.SetEnabled(false);
            Avg10Series.SetEnabled(false);
            Avg1HrSeries.SetEnabled(false);
            AlertLevelSeries.SetEnabled(false);
        }

        //--------------------------------------------------------------
        /// <summary>
        /// Draws the whole graph. ElapsedMinutes is the counting time so far; during the first two
        /// minutes a startup note is shown. ShowingSimulation adds a red "Simulation" badge beside
        /// the title.
        /// </summary>
        internal void Draw(int Width, int Height, Graphics UseGraphics, int ElapsedMinutes, bool ShowingSimulation)
        {
            if (IsEnabled == false) return;
            if (Width < 10) Width = 10;
            if (Height < 10) Height = 10;
            if (UseGraphics == null) return;

            LinearGradientBrush BackgroundBrush = null;

            try
            {
                // Cx is the horizontal centre, used for the gradient.
                int Cx = Width >> 1;

                bool UseWhite = MForm.GlobalProps.GetGraphUseWhiteBackground();

                if (UseWhite == false)
                {
                    try
                    {
                        BackgroundBrush = new LinearGradientBrush(new Point(Cx, 0),
                            new Point(Cx, Height), Color.White, Color.CornflowerBlue);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error: There is an error with the " +
                            "Gradient brush in CysaNiaGraph.Draw().\r\n" + ex.Message,
                            MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                Font SmallFont = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold, GraphicsUnit.Pixel);
                Pen BoxPen = new Pen(Brushes.Black);
                BoxPen.Width = 1;

                try
                {
                    //Set Cube dimensions
                    // The back face leaves 60 pixels on the left for the CPM labels, 64 on the
                    // right for the legend, 50 at the top for the title and 70 at the bottom for
                    // the time labels and the footer.
                    int LeftIndent = 60;

                    TopLeft.X = LeftIndent;
                    TopLeft.Y = 50;
                    TopLeft.Z = 0;

                    TopRight.X = Width - 64;
                    TopRight.Y = 50;
                    TopRight.Z = 0;

                    BottomLeft.X = LeftIndent;
                    BottomLeft.Y = Height - 70;
                    BottomLeft.Z = 0;

                    BottomRight.X = Width - 64;
                    BottomRight.Y = Height - 70;
                    BottomRight.Z = 0;

                    // The front face sits 10 units deep; its projection gives the yellow walls.
                    double Depth = 10;

                    FrontTopLeft.X = TopLeft.X;
                    FrontTopLeft.Y = TopLeft.Y;
                    FrontTopLeft.Z = Depth;

                    FrontTopRight.X = TopRight.X;
                    FrontTopRight.Y = TopRight.Y;
                    FrontTopRight.Z = Depth;

                    FrontBottomLeft.X = BottomLeft.X;
                    FrontBottomLeft.Y = BottomLeft.Y;
                    FrontBottomLeft.Z = Depth;

                    FrontBottomRight.X = BottomRight.X;
                    FrontBottomRight.Y = BottomRight.Y;
                    FrontBottomRight.Z = Depth;

                    Utility.ProjectToOrtho2D(TopRight, ref TopRight2D);
                    Utility.ProjectToOrtho2D(TopLeft, ref TopLeft2D);
                    Utility.ProjectToOrtho2D(BottomLeft, ref BottomLeft2D);
                    Utility.ProjectToOrtho2D(BottomRight, ref BottomRight2D);
                    Utility.ProjectToOrtho2D(FrontTopLeft, ref FrontTopLeft2D);
                    Utility.ProjectToOrtho2D(FrontTopRight, ref FrontTopRight2D);
                    Utility.ProjectToOrtho2D(FrontBottomLeft, ref FrontBottomLeft2D);
                    Utility.ProjectToOrtho2D(FrontBottomRight, ref FrontBottomRight2D);

                    //Background, then back face of cube
                    if (UseWhite == true)
                    {
                        UseGraphics.FillRectangle(WhiteBrush, new Rectangle(0, 0, Width, Height));
                    }
                    else
                    {
                        UseGraphics.FillRectangle(BackgroundBrush, new Rectangle(0, 0, Width, Height));
                    }

                    UseGraphics.DrawLine(LinePen, (float)TopLeft2D.X, (float)TopLeft2D.Y,
                        (float)TopRight2D.X, (float)TopRight2D.Y);

                    UseGraphics.DrawLine(LinePen, (float)TopRight2D.X, (float)TopRight2D.Y,
                        (float)BottomRight2D.X, (float)BottomRight2D.Y);

                    UseGraphics.DrawLine(LinePen, (float)BottomRight2D.X, (float)BottomRight2D.Y,
                        (float)BottomLeft2D.X, (float)BottomLeft2D.Y);

                    UseGraphics.DrawLine(LinePen, (float)BottomLeft2D.X, (float)BottomLeft2D.Y,
                        (float)TopLeft2D.X, (float)TopLeft2D.Y);

                    //Draw Left wall
                    Point[] WallPoints = new Point[4];
                    WallPoints[0].X = (int)Math.Round(TopLeft2D.X);
                    WallPoints[0].Y = (int)Math.Round(TopLeft2D.Y);
                    WallPoints[1].X = (int)Math.Round(FrontTopLeft2D.X);
                    WallPoints[1].Y = (int)Math.Round(FrontTopLeft2D.Y);
                    WallPoints[2].X = (int)Math.Round(FrontBottomLeft2D.X);
                    WallPoints[2].Y = (int)Math.Round(FrontBottomLeft2D.Y);
                    WallPoints[3].X = (int)Math.Round(BottomLeft2D.X);
                    WallPoints[3].Y = (int)Math.Round(BottomLeft2D.Y);

                    UseGraphics.FillPolygon(YellowBrush, WallPoints, FillMode.Alternate);
                    UseGraphics.DrawPolygon(LinePen, WallPoints);

                    //Draw Bottom wall
                    WallPoints[0].X = (int)Math.Round(BottomLeft2D.X);
                    WallPoints[0].Y = (int)Math.Round(BottomLeft2D.Y);
                    WallPoints[1].X = (int)Math.Round(FrontBottomLeft2D.X);
                    WallPoints[1].Y = (int)Math.Round(FrontBottomLeft2D.Y);
                    WallPoints[2].X = (int)Math.Round(FrontBottomRight2D.X);
                    WallPoints[2].Y = (int)Math.Round(FrontBottomRight2D.Y);
                    WallPoints[3].X = (int)Math.Round(BottomRight2D.X);
                    WallPoints[3].Y = (int)Math.Round(BottomRight2D.Y);

                    UseGraphics.FillPolygon(YellowBrush, WallPoints, FillMode.Alternate);
                    UseGraphics.DrawPolygon(LinePen, WallPoints);

                    //Title, centred over the plot width
                    string Title = GetTitle();
                    SizeF TitleSize = UseGraphics.MeasureString(Title, TitleFont);
                    int X = (int)(BottomLeft2D.X + ((BottomRight2D.X - BottomLeft2D.X) / 2.0) - TitleSize.Width / 2.0f);
                    if (X < 4) X = 4;
                    UseGraphics.DrawString(Title, TitleFont, BlackBrush, X, 12);

                    // The simulation badge sits just to the right of the title.
                    if (ShowingSimulation)
                    {
                        X += (int)(TitleSize.Width + 4.0f);
                        SizeF SimSize = UseGraphics.MeasureString("Simulation", TitleFont);
                        UseGraphics.FillRectangle(RedBrush, X, 12, SimSize.Width + 4, 24);
                        UseGraphics.DrawRectangle(BoxPen, X, 12, SimSize.Width + 4, 24);
                        UseGraphics.DrawString("Simulation", TitleFont, BlackBrush, X + 2, 12);
                    }

                    // During the first two minutes the counts are graphed one by one.
                    if (StartupSeries.GetEnabled() && ElapsedMinutes < 2)
                    {
                        string StartNote = "Starting: each count is minutized for the first 2 minutes";
                        UseGraphics.DrawString(StartNote, MainTextFont, BlackBrush,
                            (float)(TopLeft2D.X + 4), (float)(TopLeft2D.Y + 4));
                    }

                    //Legend box
                    DrawLegend((int)TopRight2D.X + 4, (int)TopRight2D.Y, UseGraphics,
                        BlackBrush, WhiteBrush, MainTextFont, LinePen);

                    //Footer
                    TitleSize = UseGraphics.MeasureString(Footer, MainTextFont);
                    int YPosit = Height - 22;

                    if (Footer.Length > 0)
                    {
                        UseGraphics.DrawRectangle(BoxPen, 4, YPosit, TitleSize.Width + 6, 19);
                        UseGraphics.DrawString(Footer, MainTextFont, BlackBrush, 7, YPosit + 2);
                    }

                    //Y axis: CPM
                    YPosit = (int)(TopLeft.Y + ((BottomLeft.Y - TopLeft.Y) / 2));
                    DrawStringAtAngle("CPM", 12, YPosit, AxisTextFont, 270,
                        BlackBrush, UseGraphics);

                    //Grid, ranges
                    int MaxCPM = GetMaxCPM();
                    int MinCPM = GetMinCPM();
                    // GetMinCPM returns its 2,000,000,000 starting value when no series has data,
                    // so the scale then starts at zero.
                    if (MinCPM > 1000000000) MinCPM = 0;

                    // Min is rounded down to a multiple of the step and Max is rounded up one step
                    // past its own multiple, e.g. 27 to 35 with a step of 5 gives 25 to 40.
                    int VertOff = GetVerticalOffset(MaxCPM - MinCPM);
                    MinCPM /= VertOff;
                    MinCPM = MinCPM * VertOff;
                    MaxCPM /= VertOff;
                    MaxCPM = MaxCPM * VertOff + VertOff;

                    // A span under 15 gets one more step of headroom.
                    if ((MaxCPM - MinCPM) < 15) MaxCPM += VertOff;

                    long MinTimeMillisec = GetMinTimeMillisecDrawn();
                    long MaxTimeMillisec = (long)GetMaxTimeMillisec();
                    if (MaxTimeMillisec < MinTimeMillisec) MaxTimeMillisec = MinTimeMillisec;

                    DrawGrid(MinCPM, MaxCPM, MinTimeMillisec, MaxTimeMillisec, UseGraphics, BlackBrush,
                        MainTextFont, DashPen);

                    //Draw all data, enabled only
                    double ZDepth = MForm.GlobalProps.GetMainGraphZDepth();

                    if (StartupSeries.GetEnabled() == true)
                    {
                        DrawSeries(StartupSeries, MinCPM, MaxCPM, MinTimeMillisec, MaxTimeMillisec,
                            UseGraphics, ZDepth);
                    }
                    else
                    {
                        // The alert line goes first so the counts are drawn over it.
                        if (AlertLevelSeries.GetEnabled() == true)
                        {
                            DrawAlertLine(MinCPM, MaxCPM, MinTimeMillisec, MaxTimeMillisec,
                               UseGraphics, ZDepth);
                        }

                        foreach (GraphSeries Series in new GraphSeries[] { Avg1HrSeries, Avg10Series, CPMSeries })
                        {
                            if (Series.GetEnabled() == true)
                            {
                                DrawSeries(Series, MinCPM, MaxCPM, MinTimeMillisec, MaxTimeMillisec,
                                    UseGraphics, ZDepth);
                            }
                        }
                    }

                    YPosit = Height - 22;
                    string Status = "© Torradex 2014 ";
                    TitleSize = UseGraphics.MeasureString(Status, SmallFont);
                    // The box is right-aligned with 8 pixels of margin.
                    int MidX = Width - (int)TitleSize.Width - 8;
                    UseGraphics.FillRectangle(YellowBrush, MidX, YPosit,
                        TitleSize.Width + 4, 19);
                    UseGraphics.DrawRectangle(BoxPen, MidX, YPosit,
                        TitleSize.Width + 4, 19);

                    UseGraphics.DrawString(Status, SmallFont, BlackBrush,
                        MidX + 2, YPosit + 1);
                }
                finally
                {
                    // BackgroundBrush exists only when the gradient path was taken.
                    if (BackgroundBrush != null) BackgroundBrush.Dispose();
                    SmallFont.Dispose();
                    BoxPen.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: There is a bug in CysaNiaGraph.Draw().\r\n" +
                    ex.Message, MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        //----------------------------------------------------------
        /// <summary>
        /// Draws the alert level as a flat line, clipped to the time axis: MainForm starts it one
        /// minute after the counting start, which is off the left edge once the oldest minutes
        /// have left the 3-day ring, and GraphSeries skips segments that start off the graph.
        /// </summary>
        private void DrawAlertLine(int MinCPM, int MaxCPM, long MinTimeMillisec, long MaxTimeMillisec,
            Graphics UseGraphics, double ZDepth)
        {
            if (AlertLevelSeries.GetGPointArrayLast() < 2) return;

            long From = (long)AlertLevelSeries.GetMinTimeMillisec();
            long To = (long)AlertLevelSeries.GetMaxTimeMillisec();
            if (From < MinTimeMillisec) From = MinTimeMillisec;
            if (To > MaxTimeMillisec) To = MaxTimeMillisec;
            if (From >= To) return;

            int Level = AlertLevelSeries.GetMaximumCPM();

            AlertLineSeries.Clear();
            GraphPoint Point = new GraphPoint();
            Point.TimeIndex = AlertLevelSeries.GetFirstTimeIndex();
            Point.TimeMillisec = (ulong)From;
            Point.CPM = Level;
            AlertLineSeries.AddGPointRec(Point);

            Point.TimeIndex = AlertLevelSeries.GetLastTimeIndex();
            Point.TimeMillisec = (ulong)To;
            AlertLineSeries.AddGPointRec(Point);

            DrawSeries(AlertLineSeries, MinCPM, MaxCPM, MinTimeMillisec, MaxTimeMillisec, UseGraphics, ZDepth);
        }

        //----------------------------------------------------------
        private void DrawSeries(GraphSeries Series, int MinCPM, int MaxCPM, long MinTimeMillisec,
            long MaxTimeMillisec, Graphics UseGraphics, double ZDepth)
        {
            Series.Draw(TopLeft, TopRight, BottomLeft, BottomRight,
               FrontTopLeft2D, FrontTopRight2D,
               FrontBottomLeft2D, FrontBottomRight2D,
               MinCPM, MaxCPM, MinTimeMillisec, MaxTimeMillisec,
               UseGraphics, ZDepth);
        }

        //----------------------------------------------------------
        private string GetTitle()
        {
            string Title = "Radiation Counts";

            string Name = MForm.GlobalProps.GetStationName();
            if (Name == null) return Title;
            Name = Name.Trim();
            if (Name.Length == 0) return Title;
            return Name + " " + Title;
        }

        //----------------------------------------------------------
        /// <summary>
        /// The series that can be drawn, so those listed in the legend and setting the CPM range:
        /// the startup series alone while it is enabled, the others afterwards.
        /// </summary>
        private GraphSeries[] GetShownSeries()
        {
            if (StartupSeries.GetEnabled())
            {
                return new GraphSeries[] { StartupSeries };
            }
            return new GraphSeries[] { CPMSeries, Avg10Series, Avg1HrSeries, AlertLevelSeries };
        }

        //-----------------------------------------------------
        private void DrawLegend(int X, int Y, Graphics UseGraphics,
            SolidBrush BlackBrush, SolidBrush WhiteBrush, Font MainTextFont, Pen LinePen)
        {
            if (IsEnabled == false) return;

            GraphSeries[] Items = GetShownSeries();
            int Count = 0;
            foreach (GraphSeries Item in Items)
            {
                if (Item.GetEnabled()) Count++;
            }
            if (Count == 0) return; //Nothing enabled, nothing to draw

            // The sample text only supplies a line height, which spaces the legend rows.
            SizeF TextSize = UseGraphics.MeasureString("Any text", MainTextFont);

            int SquareWidth = 52;
            int SquareHeight = (int)(Count * (TextSize.Height + 2)) + 6;
            // The black fill, offset by 3 pixels, shows as a drop shadow.
            UseGraphics.FillRectangle(BlackBrush, X + 3, Y + 3, SquareWidth, SquareHeight);
            UseGraphics.FillRectangle(WhiteBrush, X, Y, SquareWidth, SquareHeight);
            UseGraphics.DrawRectangle(LinePen, X, Y, SquareWidth, SquareHeight);

            int Delta = 8;
            int RectX = X + 4;
            int RectY = Y + 6;

            foreach (GraphSeries Item in Items)
            {
                if (Item.GetEnabled() == false) continue;

                using (SolidBrush SmallRectBrush = new SolidBrush(Item.GetMainColor()))
                {
                    UseGraphics.FillRectangle(SmallRectBrush, RectX, RectY, Delta, Delta);
                }
                UseGraphics.DrawRectangle(LinePen, RectX, RectY, Delta, Delta);
                UseGraphics.DrawString(Item.GetTitle(), MainTextFont, BlackBrush,
                    RectX + Delta + 2, RectY - 2);

                RectY += (int)TextSize.Height + 2;
            }
        }

        //----------------------------------------------------------------
        private void DrawStringAtAngle(string InString, int CenterX, int CenterY,
            Font UseFont, float Angle, SolidBrush UseBrush, Graphics UseGraphics)
        {
            // Text is drawn centred on the translated origin, so the rotation turns it about its
            // own middle. ResetTransform clears the whole transform afterwards.
            UseGraphics.TranslateTransform(CenterX, CenterY);
            UseGraphics.RotateTransform(Angle);
            SizeF TextSize;

            TextSize = UseGraphics.MeasureString(InString, UseFont);
            UseGraphics.DrawString(InString, UseFont, UseBrush, -TextSize.Width / 2f,
                -TextSize.Height / 2f);

            UseGraphics.ResetTransform();
        }

        //---------------------------------------------------------
        /// <summary>
        /// Highest CPM of the series that are drawn; never below 10, so an empty graph still
        /// gets some height. The alert line counts when it is shown.
        /// </summary>
        private int GetMaxCPM()
        {
            int Result = 10; //Minimum acceptable

            foreach (GraphSeries Series in GetShownSeries())
            {
                if (Series.GetEnabled() && Result < Series.GetMaximumCPM())
                    Result = Series.GetMaximumCPM();
            }

            return Result;
        }

        //---------------------------------------------------------
        /// <summary>
        /// Lowest CPM of the series that are drawn; 2,000,000,000 means no data (Draw checks it).
        /// </summary>
        private int GetMinCPM()
        {
            int Result = 2000000000;

            foreach (GraphSeries Series in GetShownSeries())
            {
                if (Series.GetEnabled() && Result > Series.GetMinimumCPM())
                    Result = Series.GetMinimumCPM();
            }

            return Result;
        }

        //------------------------------------------------
        /// <summary>
        /// The series that sets the time axis and its labels: the startup series while it is
        /// enabled, otherwise the 1-minute series (MainForm fills it even when it is hidden), or
        /// an average series when the 1-minute one is empty.
        /// </summary>
        private GraphSeries GetTimeSeries()
        {
            if (StartupSeries.GetEnabled()) return StartupSeries;
            if (CPMSeries.GetGPointArrayLast() > 0) return CPMSeries;
            if (Avg10Series.GetGPointArrayLast() > 0) return Avg10Series;
            if (Avg1HrSeries.GetGPointArrayLast() > 0) return Avg1HrSeries;
            return CPMSeries;
        }

        //------------------------------------------------
        private long GetMinTimeMillisecDrawn()
        {
            GraphSeries TimeSeries = GetTimeSeries();
            if (TimeSeries.GetGPointArrayLast() == 0) return 0;

            return (long)TimeSeries.GetMinTimeMillisec();
        }

        //--------------------------------------------------
        /// <summary>
        /// Latest time on the graph in milliseconds, 0 when there is no data. MainForm ends the
        /// alert level line here.
        /// </summary>
        internal ulong GetMaxTimeMillisec()
        {
            return GetTimeSeries().GetMaxTimeMillisec();
        }

        //--------------------------------------------------------
        private int GetVerticalOffset(int Range)
        {
            // Steps grow with the span so the number of grid lines stays modest.
            int Result = 5;

            if (Range > 40) Result = 10;
            if (Range > 100) Result = 25;
            if (Range > 500) Result = 100;
            if (Range > 1000) Result = 250;
            if (Range > 3000) Result = 1000;
            if (Range > 10000) Result = 2500;

            return Result;
        }

        //--------------------------------------------------------
        /// <summary>
        /// Local time, with AM/PM shortened to one letter so labels stay narrow, on LineY1 and the
        /// short local date on LineY2, both centred on XCentre.
        /// </summary>
        private void DrawTimeLabels(ECTime UseTime, double XCentre, float LineY1, float LineY2,
            Graphics UseGraphics, SolidBrush BlackBrush, Font MainTextFont)
        {
            string OutS = UseTime.ToLocalTimeString().Replace(" PM", "P").Replace(" AM", "A");
            SizeF TextSize = UseGraphics.MeasureString(OutS, MainTextFont);
            UseGraphics.DrawString(OutS, MainTextFont, BlackBrush,
                (float)(XCentre - (TextSize.Width / 2)), LineY1);

            OutS = UseTime.ToLocalDateStringShort();
            TextSize = UseGraphics.MeasureString(OutS, MainTextFont);
            UseGraphics.DrawString(OutS, MainTextFont, BlackBrush,
                (float)(XCentre - (TextSize.Width / 2)), LineY2);
        }

        //---------------------------------------------------------
        private void DrawGrid(int MinCPM, int MaxCPM, long MinTimeMillisec, long MaxTimeMillisec,
            Graphics UseGraphics, SolidBrush BlackBrush, Font MainTextFont, Pen DashPen)
        {
            if (IsEnabled == false) return;

            //CPM labels and horizontal grid lines on the back wall and the left wall
            string OutS = MaxCPM.ToString("N0");
            SizeF TextSize;

            TextSize = UseGraphics.MeasureString(OutS, MainTextFont);
            UseGraphics.DrawString(OutS, MainTextFont, BlackBrush,
                (float)(FrontTopLeft2D.X - TextSize.Width - 4),
               (float)(FrontTopLeft2D.Y - (TextSize.Height / 2)));

            OutS = MinCPM.ToString("N0");
            TextSize = UseGraphics.MeasureString(OutS, MainTextFont);

            UseGraphics.DrawString(OutS, MainTextFont, BlackBrush,
                (float)(FrontTopLeft2D.X - TextSize.Width - 4),
                (float)(FrontBottomLeft2D.Y - (TextSize.Height / 2)));

            int VertOff = GetVerticalOffset(MaxCPM - MinCPM);
            int HalfOff = VertOff >> 1;

            double GoalHeight = FrontBottomLeft2D.Y - FrontTopLeft2D.Y;
            double DiffHeight = MaxCPM - MinCPM;
            if (DiffHeight < 1) DiffHeight = 1;
            double VertFactor = GoalHeight / DiffHeight;

            double YPosit, YPosit2D;
            int i, InCPM;

            for (i = 0; i < 1000; i++) //Max number of bars
            {
                InCPM = MinCPM + (i * VertOff);

                // Lines stop half a step below Max so none lands on the Max label.
                if (InCPM + HalfOff >= MaxCPM) break;

                YPosit = BottomLeft2D.Y - ((InCPM - MinCPM) * VertFactor);
                YPosit2D = FrontBottomLeft2D.Y - ((InCPM - MinCPM) * VertFactor);

                OutS = InCPM.ToString("N0");
                TextSize = UseGraphics.MeasureString(OutS, MainTextFont);

                UseGraphics.DrawString(OutS, MainTextFont, BlackBrush,
                    (float)(FrontTopLeft2D.X - TextSize.Width - 4),
                    (float)(YPosit2D - (TextSize.Height / 2)));

                UseGraphics.DrawLine(DashPen, (float)TopLeft2D.X, (float)YPosit,
                    (float)TopRight2D.X, (float)YPosit);

                UseGraphics.DrawLine(DashPen, (float)FrontTopLeft2D.X, (float)YPosit2D,
                    (float)TopLeft2D.X, (float)YPosit);
            }

            //X axis: time labels at both ends, below the bottom wall
            GraphSeries TimeSeries = GetTimeSeries();
            int NumPoints = TimeSeries.GetGPointArrayLast();

            float LineY1 = (float)(FrontBottomLeft2D.Y + 4);
            float LineY2 = (float)(FrontBottomLeft2D.Y + 18);

            // "Time" sits in the middle of the label row, between the inner labels.
            TextSize = UseGraphics.MeasureString("Time", AxisTextFont);
            UseGraphics.DrawString("Time", AxisTextFont, BlackBrush,
                (float)(FrontBottomLeft2D.X + ((FrontBottomRight2D.X - FrontBottomLeft2D.X) / 2) - (TextSize.Width / 2)), LineY1);

            if (NumPoints == 0) return;

            ECTime UseTime = new ECTime(TimeSeries.GetFirstTimeIndex());
            DrawTimeLabels(UseTime, FrontBottomLeft2D.X, LineY1, LineY2, UseGraphics, BlackBrush, MainTextFont);

            if (NumPoints < 2) return;

            UseTime = new ECTime(TimeSeries.GetLastTimeIndex());
            DrawTimeLabels(UseTime, FrontBottomRight2D.X, LineY1, LineY2, UseGraphics, BlackBrush, MainTextFont);

            // Two inner labels with vertical grid lines, at the points one third and two thirds
            // along the series, placed by their own times. The startup series is too short-lived
            // for them.
            if (TimeSeries == StartupSeries) return;
            if (NumPoints <= 3) return;

            double GoalWidth = TopRight2D.X - TopLeft2D.X;
            double DiffTime = MaxTimeMillisec - MinTimeMillisec;
            if (DiffTime < 2) DiffTime = 2;
            double TimeFactor = GoalWidth / DiffTime;

            int Step = NumPoints / 3;
            for (i = 1; i <= 2; i++)
            {
                UseTime = new ECTime(TimeSeries.GetTimeIndexAt(Step * i));
                long TimeOffset = (long)UseTime.GetTotalMilliseconds() - MinTimeMillisec;

                double XLine = TopLeft2D.X + (TimeOffset * TimeFactor);
                if (XLine < TopLeft2D.X) continue;
                if (XLine > TopRight2D.X) continue;

                UseGraphics.DrawLine(DashPen, (float)XLine, (float)BottomLeft2D.Y,
                    (float)XLine, (float)TopLeft2D.Y);

                // The label sits under the front edge, which is shifted by the projection.
                double XLabel = XLine + (FrontBottomLeft2D.X - BottomLeft2D.X);
                DrawTimeLabels(UseTime, XLabel, LineY1, LineY2, UseGraphics, BlackBrush, MainTextFont);
            }
        }

    }
}
