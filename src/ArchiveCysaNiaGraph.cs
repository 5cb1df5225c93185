/*
 * Draws a pseudo-3D history chart of CPM readings over time: a box with a back face and yellow
 * left and bottom walls, a title, a legend, a footer, axis labels, a dashed grid, and the Avg, Min
 * and Max series, all painted onto a caller-supplied Graphics. Draw recomputes the eight box
 * corners from the target size on every call, projects them to 2D, and derives the rounded CPM
 * range and time span that the grid and each series are scaled to. The series are filled elsewhere
 * and only read here. After FreeEverything the shared brushes, fonts and pens are null, and the
 * drawing methods return early.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TelvoTor
{
    internal class ArchiveCysaNiaGraph
    {
        private MainForm MForm;
        /// <summary>
        /// Set true by the constructor and false by FreeEverything; Draw, DrawLegend and DrawGrid
        /// check it first so they never touch the nulled brushes, fonts or pens.
        /// </summary>
        private bool IsEnabled;

        /// <summary>
        /// Drawn in a boxed strip at the bottom left on every Draw; while empty, the box has zero
        /// width.
        /// </summary>
        private string Footer = "";

        //Not counting the viewing angle, these are
        //3D top level corners
        private Vector3 TopLeft;
        /// <summary>
        /// The back face lies at Z = 0 and is rebuilt from the target size on each Draw, e.g. for
        /// 800 x 600: TopLeft (70,50), TopRight (740,50), BottomLeft (70,520), BottomRight
        /// (740,520).
        /// </summary>
        private Vector3 TopRight;
        private Vector3 BottomLeft;
        private Vector3 BottomRight;
        /// <summary>
        /// The front corners repeat the back X and Y with Z = 10, so after projection the two faces
        /// are offset and the side walls appear.
        /// </summary>
        private Vector3 FrontTopLeft;
        private Vector3 FrontTopRight;
        private Vector3 FrontBottomLeft;
        private Vector3 FrontBottomRight;

        //These are the projected 2D coordinates
        private Vector3 TopLeft2D;
        /// <summary>
        /// Written by Utility.ProjectToOrtho2D during Draw; DrawGrid and the legend position read
        /// these, so they are valid only after a Draw has run.
        /// </summary>
        private Vector3 TopRight2D;
        private Vector3 BottomLeft2D;
        private Vector3 BottomRight2D;
        private Vector3 FrontTopLeft2D;
        private Vector3 FrontTopRight2D;
        private Vector3 FrontBottomLeft2D;
        private Vector3 FrontBottomRight2D;

        //Series lines
        internal GraphSeries AvgSeries;
        /// <summary>
        /// Each series keeps its own enabled flag; Draw, DrawLegend and the CPM range getters read
        /// it. The time bounds and grid ticks always come from MinSeries.
        /// </summary>
        internal GraphSeries MinSeries;
        internal GraphSeries MaxSeries;

        //Material
        private SolidBrush BlackBrush;
        /// <summary>
        /// These brushes, fonts and pens live as long as the object, are shared by every Draw, and
        /// are released only by FreeEverything.
        /// </summary>
        private SolidBrush YellowBrush;
        private SolidBrush WhiteBrush;
        private SolidBrush RedBrush;
        private SolidBrush GreenBrush;
        private SolidBrush BlueBrush;
        private Font TitleFont;
        private Font MainTextFont;
        private Font AxisTextFont;
        private Pen LinePen;
        private Pen DashPen;
        private Pen WhitePen;

        /// <summary>
        /// Private, so an instance can only be created with a MainForm, which the series and global
        /// settings require.
        /// </summary>
        private ArchiveCysaNiaGraph()
        {

        }
        //------------------------------------------------------------------
        internal ArchiveCysaNiaGraph(MainForm UseForm)
        {
            // The form gives access to GlobalProps (background choice, station name, Z depth), and
            // it is handed on to each series.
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
            GreenBrush = new SolidBrush(Color.Green);
            BlueBrush = new SolidBrush(Color.Blue);
            TitleFont = new Font("Times New Roman", 20, FontStyle.Bold, GraphicsUnit.Pixel);
            MainTextFont = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Regular, GraphicsUnit.Pixel);
            AxisTextFont = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold, GraphicsUnit.Pixel);
            LinePen = new Pen(BlackBrush, 1);
            LinePen.DashStyle = DashStyle.Solid;
            DashPen = new Pen(BlackBrush, 1);
            DashPen.DashStyle = DashStyle.Dash;
            WhitePen = new Pen(WhiteBrush, 1);
            WhitePen.DashStyle = DashStyle.Solid;

            // The colours given here are what DrawLegend reads back through GetMainColor for its
            // swatches.
            AvgSeries = new GraphSeries(MForm, "Avg", Color.Yellow);
            MinSeries = new GraphSeries(MForm, "Min", Color.Green);
            MaxSeries = new GraphSeries(MForm, "Max", Color.Red);

            // All three series start enabled, so a fresh graph draws and lists all of them.
            AvgSeries.SetEnabled(true);
            MinSeries.SetEnabled(true);
            MaxSeries.SetEnabled(true);

            IsEnabled = true;
        }

        //--------------------------------------------------------------
        internal void FreeEverything()
        {
            // Cleared first, so any later Draw returns at once instead of using the disposed
            // objects. The series themselves are not touched here.
            IsEnabled = false;

            // Each object is null-checked and then nulled, so calling this method a second time
            // does nothing.
            if (BlackBrush != null) { BlackBrush.Dispose(); BlackBrush = null; }
            if (YellowBrush != null) { YellowBrush.Dispose(); YellowBrush = null; }
            if (WhiteBrush != null) { WhiteBrush.Dispose(); WhiteBrush = null; }
            if (RedBrush != null) { RedBrush.Dispose(); RedBrush = null; }
            if (GreenBrush != null) { GreenBrush.Dispose(); GreenBrush = null; }
            if (BlueBrush != null) { BlueBrush.Dispose(); BlueBrush = null; }
            if (TitleFont != null) { TitleFont.Dispose(); TitleFont = null; }
            if (MainTextFont != null) { MainTextFont.Dispose(); MainTextFont = null; }
            if (AxisTextFont != null) { AxisTextFont.Dispose(); AxisTextFont = null; }
            if (LinePen != null) { LinePen.Dispose(); LinePen = null; }
            if (DashPen != null) { DashPen.Dispose(); DashPen = null; }
            if (WhitePen != null) { WhitePen.Dispose(); WhitePen = null; }
        }
        //------------------------------------------------------------
        internal void SetFooter(string ToSet)
        {
            Footer = ToSet;
        }
        //--------------------------------------------------------------
        internal void Draw(int Width, int Height, Graphics UseGraphics)
        {
            // Sizes under 10 are raised to 10 so the corner arithmetic below still gives a usable
            // box.
            if (IsEnabled == false) return;
            if (Width < 10) Width = 10;
            if (Height < 10) Height = 10;
            if (UseGraphics == null) return;

            LinearGradientBrush BackgroundBrush = null;

            try
            {
                // The horizontal centre, used both for the vertical gradient and for centring the
                // title.
                int Cx = Width >> 1;

                // The setting is read once, and the same value later decides whether the gradient
                // brush gets disposed in the finally block.
                bool UseWhite = MForm.GlobalProps.GetGraphUseWhiteBackground();

                if (UseWhite == false)
                {
                    try
                    {
                        // The gradient runs from white at the top to cornflower blue at the
                        // bottom. If it can't be made, the error is shown and nothing is drawn.
                        BackgroundBrush = new LinearGradientBrush(new Point(Cx, 0),
                            new Point(Cx, Height), Color.White, Color.CornflowerBlue);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error: There is an error with the " +
                            "Gradient brush in CysaNiaGraph.Draw().\r\n" + ex.Message,
                            "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // Created for this call only and disposed in the finally block, even if drawing
                // throws.
                Font SmallFont = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold, GraphicsUnit.Pixel);
                Pen BoxPen = new Pen(Brushes.Black);
                BoxPen.Width = 1;

                try
                {
                    //Set Cube dimensions
                    int LeftIndent = 70;

                    // Margins are 70 px on the left, 60 on the right, 50 at the top and 80 at the
                    // bottom, leaving room for the title, the CPM labels and two lines of time
                    // labels.
                    TopLeft.X = LeftIndent;
                    TopLeft.Y = 50;
                    TopLeft.Z = 0;

                    TopRight.X = Width - 60;
                    TopRight.Y = 50;
                    TopRight.Z = 0;

                    BottomLeft.X = LeftIndent;
                    BottomLeft.Y = Height - 80;
                    BottomLeft.Z = 0;

                    BottomRight.X = Width - 60;
                    BottomRight.Y = Height - 80;
                    BottomRight.Z = 0;

                    double Depth = 10;

                    //Front is along the depth direction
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

                    // All eight corners must be projected before any drawing, because the walls,
                    // grid and series all use the 2D positions.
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
                        // Painting runs back to front: background, back outline, walls, text,
                        // grid, then the series, so the data lines end up on top of the grid.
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
                    Point[] LeftPoints = new Point[4];
                    // Coordinates are rounded to whole pixels because FillPolygon and DrawPolygon
                    // are given integer Point arrays here.
                    LeftPoints[0].X = (int)Math.Round(TopLeft2D.X);
                    LeftPoints[0].Y = (int)Math.Round(TopLeft2D.Y);
                    LeftPoints[1].X = (int)Math.Round(FrontTopLeft2D.X);
                    LeftPoints[1].Y = (int)Math.Round(FrontTopLeft2D.Y);
                    LeftPoints[2].X = (int)Math.Round(FrontBottomLeft2D.X);
                    LeftPoints[2].Y = (int)Math.Round(FrontBottomLeft2D.Y);
                    LeftPoints[3].X = (int)Math.Round(BottomLeft2D.X);
                    LeftPoints[3].Y = (int)Math.Round(BottomLeft2D.Y);

                    UseGraphics.FillPolygon(YellowBrush, LeftPoints, FillMode.Alternate);
                    UseGraphics.DrawPolygon(LinePen, LeftPoints);

                    //Draw Bottom wall
                    Point[] BottomPoints = new Point[4];
                    BottomPoints[0].X = (int)Math.Round(BottomLeft2D.X);
                    BottomPoints[0].Y = (int)Math.Round(BottomLeft2D.Y);
                    BottomPoints[1].X = (int)Math.Round(FrontBottomLeft2D.X);
                    BottomPoints[1].Y = (int)Math.Round(FrontBottomLeft2D.Y);
                    BottomPoints[2].X = (int)Math.Round(FrontBottomRight2D.X);
                    BottomPoints[2].Y = (int)Math.Round(FrontBottomRight2D.Y);
                    BottomPoints[3].X = (int)Math.Round(BottomRight2D.X);
                    BottomPoints[3].Y = (int)Math.Round(BottomRight2D.Y);

                    UseGraphics.FillPolygon(YellowBrush, BottomPoints, FillMode.Alternate);
                    UseGraphics.DrawPolygon(LinePen, BottomPoints);

                    //Title 
                    string Title = "Local History for " + MForm.GlobalProps.GetStationName();
                    SizeF TitleSize = UseGraphics.MeasureString(Title, TitleFont);

                    // The text is centred by subtracting half its measured width from Cx, and its
                    // top sits at y = 20.
                    UseGraphics.DrawString(Title, TitleFont, BlackBrush, new PointF(Cx - (int)(TitleSize.Width / 2), 20));

                    //Legend box
                    DrawLegend((int)TopRight2D.X + 10, (int)TopRight2D.Y + 10, UseGraphics,
                        BlackBrush, WhiteBrush, MainTextFont, LinePen);

                    //UpdateStatus & Footer
                    TitleSize = UseGraphics.MeasureString(Footer, MainTextFont);
                    // The footer box and the notice box both sit 22 px above the bottom edge and
                    // are 19 px tall.
                    int YPosit = Height - 22;

                    UseGraphics.DrawRectangle(BoxPen, 20, YPosit, TitleSize.Width, 19);
                    UseGraphics.DrawString(Footer, MainTextFont, BlackBrush, 24, YPosit + 1);

                    //X axis: Time
                    int MidX = (int)(BottomLeft.X + ((BottomRight.X - BottomLeft.X) / 2));
                    // The label starts at the midpoint of the box width rather than being centred
                    // there; with a width of 800 it starts at x = 405.
                    UseGraphics.DrawString("Time", AxisTextFont, BlackBrush, MidX, (float)(FrontBottomLeft2D.Y + 10));

                    //Y axis: CPM
                    YPosit = (int)(TopLeft.Y + ((BottomLeft.Y - TopLeft.Y) / 2));
                    // An angle of 270 degrees turns the text to read bottom to top, centred 20 px
                    // from the left edge.
                    DrawStringAtAngle("CPM", 20, YPosit, AxisTextFont, 270,
                        BlackBrush, UseGraphics);

                    //Grid, ranges
                    int MaxCPM = GetMaxCPM();
                    int MinCPM = GetMinCPM();
                    // GetMinCPM returns 2,000,000,000 when MinSeries is disabled, and this check
                    // turns that value into 0.
                    if (MinCPM > 1000000000) MinCPM = 0;

                    int VertOff = GetVerticalOffset(MaxCPM - MinCPM);

                    // The minimum is floored to a multiple of the step, and the maximum is floored
                    // and then raised by one step. With min 27, max 35 and step 5: 25 and 40.
                    MinCPM /= VertOff;
                    MinCPM = MinCPM * VertOff;  
                    MaxCPM /= VertOff;
                    MaxCPM = MaxCPM * VertOff + VertOff;

                    // Narrow ranges get one more step of headroom. With min 30, max 33: step 5,
                    // giving 30 and 35, a range of 5, so the maximum becomes 40.
                    if ((MaxCPM - MinCPM) < 15) MaxCPM += VertOff; //1D/HW12s have 27-35 Bg

                    long MinTimeMillisec = GetMinTimeMillisec();
                    long MaxTimeMillisec = GetMaxTimeMillisec();

                    DrawGrid(MinCPM, MaxCPM, MinTimeMillisec, MaxTimeMillisec, UseGraphics, BlackBrush,
                        WhiteBrush, MainTextFont, LinePen, DashPen);

                    //Draw all data, enabled only
                    if (AvgSeries.GetEnabled() == true)
                    {
                        // Each series gets the unprojected back corners, the projected front
                        // corners, the rounded CPM range, the time span and the configured Z
                        // depth, so all three share one scale.
                        AvgSeries.Draw(TopLeft, TopRight, BottomLeft, BottomRight,
                           FrontTopLeft2D, FrontTopRight2D,
                           FrontBottomLeft2D, FrontBottomRight2D,
                           MinCPM, MaxCPM, MinTimeMillisec, MaxTimeMillisec,
                           UseGraphics, MForm.GlobalProps.GetMainGraphZDepth());
                    }

                    if (MinSeries.GetEnabled() == true)
                    {
                        MinSeries.Draw(TopLeft, TopRight, BottomLeft, BottomRight,
                           FrontTopLeft2D, FrontTopRight2D,
                           FrontBottomLeft2D, FrontBottomRight2D,
                           MinCPM, MaxCPM, MinTimeMillisec, MaxTimeMillisec,
                           UseGraphics, MForm.GlobalProps.GetMainGraphZDepth());
                    }

                    // Max is drawn last, so where lines overlap it appears on top.
                    if (MaxSeries.GetEnabled() == true)
                    {
                        MaxSeries.Draw(TopLeft, TopRight, BottomLeft, BottomRight,
                           FrontTopLeft2D, FrontTopRight2D,
                           FrontBottomLeft2D, FrontBottomRight2D,
                           MinCPM, MaxCPM, MinTimeMillisec, MaxTimeMillisec,
                           UseGraphics, MForm.GlobalProps.GetMainGraphZDepth());
                    }

                    YPosit = Height - 22;
                    string Status = "© Torradex 2014 ";
                    TitleSize = UseGraphics.MeasureString(Status, SmallFont);
                    // The notice box is right-aligned, 8 px from the edge, with 2 px of padding
                    // around the measured text.
                    MidX = Width - (int)TitleSize.Width - 8;
                    UseGraphics.FillRectangle(YellowBrush, MidX, YPosit,
                        TitleSize.Width + 4, 19);
                    UseGraphics.DrawRectangle(BoxPen, MidX, YPosit,
                        TitleSize.Width + 4, 19);

                    UseGraphics.DrawString(Status, SmallFont, BlackBrush,
                        MidX + 2, YPosit + 1);
                }
                finally
                {
                    // The gradient brush exists only when the background is not white, and that is
                    // the same condition used here.
                    if (UseWhite == false) BackgroundBrush.Dispose();
                    SmallFont.Dispose();
                    BoxPen.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Any exception during drawing ends up here. The message is shown, and the frame
                // is left partly drawn.
                MessageBox.Show("Error: There is a bug in ArchiveCysaNiaGraph.Draw().\r\n" +
                    ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        //----------------------------------------------------------
        private int CountEnabledSeries()
        {
            // Returns 0 to 3; DrawLegend uses it to size its box and to skip drawing when the
            // count is 0.
            int Result = 0;
            if (AvgSeries.GetEnabled() == true) Result++;
            if (MinSeries.GetEnabled() == true) Result++;
            if (MaxSeries.GetEnabled() == true) Result++;

            return Result;
        }
        
        //-----------------------------------------------------
        private void DrawLegend(int X, int Y, Graphics UseGraphics,
            SolidBrush BlackBrush, SolidBrush WhiteBrush, Font MainTextFont, Pen LinePen)
        {
            if (IsEnabled == false) return;

            int Count = CountEnabledSeries();
            if (Count == 0) return; //Nothing enabled, nothing to draw

            // The height of a sample string sets the row pitch: each entry uses text height plus 2
            // px.
            SizeF TextSize = UseGraphics.MeasureString("Any text", MainTextFont);

            int SquareWidth = 45;  //4x3x15, was 75
            // With a text height of 14 and 3 series enabled, the height is 3 * 16 + 6 = 54 px.
            int SquareHeight = (int)(Count * (TextSize.Height + 2)) + 6;
            // A black copy offset by 3 px is painted first, so the white box on top appears to
            // cast a shadow.
            UseGraphics.FillRectangle(BlackBrush, X + 3, Y + 3, SquareWidth, SquareHeight);
            UseGraphics.FillRectangle(WhiteBrush, X, Y, SquareWidth, SquareHeight);
            UseGraphics.DrawRectangle(LinePen, X, Y, SquareWidth, SquareHeight);

            int Delta = 8;
            int RectX = X + 4;
            int RectY = Y + 6;
            SolidBrush SmallRectBrush;

            // Entries stack from the top as Max, Avg, Min, and a disabled series leaves no gap.
            if (MaxSeries.GetEnabled() == true)
            {
                // A brush is made from the series colour for the 8 px swatch and disposed right
                // after the fill; the swatch outline uses LinePen.
                SmallRectBrush = new SolidBrush(MaxSeries.GetMainColor());

                UseGraphics.FillRectangle(SmallRectBrush, RectX, RectY, Delta, Delta);
                SmallRectBrush.Dispose();
                UseGraphics.DrawRectangle(LinePen, RectX, RectY, Delta, Delta);
                UseGraphics.DrawString(MaxSeries.GetTitle(), MainTextFont, BlackBrush,
                    RectX + Delta + 2, RectY - 2);

                RectY += (int)TextSize.Height + 2;
            }

            if (AvgSeries.GetEnabled() == true)
            {
                SmallRectBrush = new SolidBrush(AvgSeries.GetMainColor());

                UseGraphics.FillRectangle(SmallRectBrush, RectX, RectY, Delta, Delta);
                SmallRectBrush.Dispose();
                UseGraphics.DrawRectangle(LinePen, RectX, RectY, Delta, Delta);
                UseGraphics.DrawString(AvgSeries.GetTitle(), MainTextFont, BlackBrush,
                    RectX + Delta + 2, RectY - 2);

                RectY += (int)TextSize.Height + 2;
            }

            if (MinSeries.GetEnabled() == true)
            {
                SmallRectBrush = new SolidBrush(MinSeries.GetMainColor());

                UseGraphics.FillRectangle(SmallRectBrush, RectX, RectY, Delta, Delta);
                SmallRectBrush.Dispose();
                UseGraphics.DrawRectangle(LinePen, RectX, RectY, Delta, Delta);
                UseGraphics.DrawString(MinSeries.GetTitle(), MainTextFont, BlackBrush,
                    RectX + Delta + 2, RectY - 2);

                RectY += (int)TextSize.Height + 2;
            }
        }

        //----------------------------------------------------------------
        private void DrawStringAtAngle(string InString, int CenterX, int CenterY,
            Font UseFont, float Angle, SolidBrush UseBrush, Graphics UseGraphics)
        {
            // The origin moves to the centre point and the axes rotate, so drawing at minus half
            // the measured size centres the text on that point at the given angle.
            UseGraphics.TranslateTransform(CenterX, CenterY);
            UseGraphics.RotateTransform(Angle);
            SizeF TextSize;

            TextSize = UseGraphics.MeasureString(InString, UseFont);
            UseGraphics.DrawString(InString, UseFont, UseBrush, -TextSize.Width / 2f,
                -TextSize.Height / 2f);

            // The transform goes back to identity, which also clears any transform the Graphics
            // had before this call.
            UseGraphics.ResetTransform();
        }

        //---------------------------------------------------------
        private int GetMaxCPM() //Called by Draw.  Archives
        {
            // The floor is 10, so an empty or disabled MaxSeries still gives a nonzero top for the
            // axis.
            int Result = 10; //Minimum acceptable
            int QuickMax = Result;

            if (MaxSeries.GetEnabled() == true)
            {
                // Only MaxSeries is read, because its peak value is the highest reading the chart
                // needs to show.
                QuickMax = MaxSeries.GetMaximumCPM();
                if (Result < QuickMax) Result = QuickMax;
            }

            return Result;
        }
        //---------------------------------------------------------
        private int GetMinCPM() //Called by Draw
        {
            // Starts at 2,000,000,000 and is lowered only by MinSeries; Draw treats anything above
            // 1,000,000,000 as 0.
            int Result = 2000000000; 
            int QuickMin = Result;

            if (MinSeries.GetEnabled() == true)
            {
                QuickMin = MinSeries.GetMinimumCPM();
                if (Result > QuickMin) Result = QuickMin;
            }

            return Result;
        }

        //------------------------------------------------
        internal long GetMinTimeMillisec() //Used for graph view
        {
            long Result = 0;

            // The time span comes from MinSeries. Values at or above the large threshold are
            // returned as 0.
            Result = (long)MinSeries.GetMinTimeMillisec();
            if (Result >= 1152921504606846975) Result = 0;
            return Result;
        }

        //--------------------------------------------------
        internal long GetMaxTimeMillisec()
        {
            long Result = 0;

            // Also read from MinSeries, so both ends of the time axis and GetMaxNearestGraphPoint
            // use the same series.
            Result = (long)MinSeries.GetMaxTimeMillisec();
            return Result;
        }

        //--------------------------------------------------------
        private int GetVerticalOffset(int Range)
        {
            // Each threshold is checked in turn, so the last one passed wins: a range of 45 gives
            // 10, 150 gives 25, 2,000 gives 250 and 20,000 gives 2,500.
            int Result = 5; //Default, works for HAWKs

            //Need larger 
            if (Range > 40) Result = 10; //10 for Mexico/soil; 5HAWKs were 45

            if (Range > 100) Result = 25;
            if (Range > 500) Result = 100;
            if (Range > 1000) Result = 250;
            if (Range > 3000) Result = 1000;
            if (Range > 10000) Result = 2500;


            return Result;
        }

        //---------------------------------------------------------
        private void DrawGrid(int MinCPM, int MaxCPM, long MinTimeMillisec, long MaxTimeMillisec,
            Graphics UseGraphics, SolidBrush BlackBrush, SolidBrush WhiteBrush, 
            Font MainTextFont, Pen LinePen, Pen DashPen)
        {
            if (IsEnabled == false) return;

            //Calculates and draws grid on the sides of the cube:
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

            int Verticals = MaxCPM - MinCPM;
            // The step is recomputed from the rounded range and can come out coarser than the one
            // used for rounding. With min 27 and max 65, Draw uses 5 to get 25..70, and a range of
            // 45 here gives 10.
            int VertOff = GetVerticalOffset(Verticals);
            int HalfOff = VertOff >> 1;

            double GoalHeight = FrontBottomLeft2D.Y - FrontTopLeft2D.Y;
            double DiffHeight = MaxCPM - MinCPM;
            // A range of at least 1 avoids dividing by zero; VertFactor is pixels per CPM on the
            // front edge.
            if (DiffHeight < 1) DiffHeight = 1;
            //Number of points for horizontal lines along depth direction
            double VertFactor = GoalHeight / DiffHeight;

            double XPosit, YPosit, YPosit2D;
            int i, InCPM;

            // Lines go up from MinCPM in steps of VertOff. The loop stops once a value is within
            // half a step of MaxCPM, so no line crowds the top label. With 25..40 and step 5,
            // lines are drawn at 25, 30 and 35.
            for (i = 0; i < 1000; i++) //Max number of bars
            {
                InCPM = MinCPM + (i * VertOff);

                if (InCPM + HalfOff >= MaxCPM) break;

                YPosit = BottomLeft2D.Y - ((InCPM - MinCPM) * VertFactor);
                YPosit2D = FrontBottomLeft2D.Y - ((InCPM - MinCPM) * VertFactor);

                OutS = InCPM.ToString("N0");
                TextSize = UseGraphics.MeasureString(OutS, MainTextFont);

                UseGraphics.DrawString(OutS, MainTextFont, BlackBrush,
                    (float)(FrontTopLeft2D.X - TextSize.Width - 4),
                    (float)(YPosit2D - (TextSize.Height / 2)));

                // Each level draws a dashed line across the back face and a diagonal from the
                // front-left edge to the back-left edge, which shows it on the left wall.
                UseGraphics.DrawLine(DashPen, (float)TopLeft2D.X, (float)YPosit,
                    (float)TopRight2D.X, (float)YPosit);

                UseGraphics.DrawLine(DashPen, (float)FrontTopLeft2D.X, (float)YPosit2D,
                    (float)TopLeft2D.X, (float)YPosit);
            }

            //X axis 
            ECTime UseTime = new ECTime(MinSeries.GetFirstTimeIndex());
            XPosit = BottomLeft2D.X;
            YPosit = (int)(BottomLeft2D.Y + 16);
            int Yline2 = (int)(BottomLeft2D.Y + 30);
            int XLine;

            OutS = UseTime.ToLocalTimeString();
            // " PM" and " AM" become "P" and "A" to shorten the labels under the axis.
            OutS = OutS.Replace(" PM", "P"); //Narrows for width
            OutS = OutS.Replace(" AM", "A");

            TextSize = UseGraphics.MeasureString(OutS, MainTextFont);
            UseGraphics.DrawString(OutS, MainTextFont, BlackBrush,
                (float)(XPosit - (TextSize.Width / 2)), (float)YPosit);

            OutS = UseTime.ToLocalDateStringShort();
            TextSize = UseGraphics.MeasureString(OutS, MainTextFont);
            UseGraphics.DrawString(OutS, MainTextFont, BlackBrush,
                (float)(XPosit - (TextSize.Width / 2)), Yline2);

            XPosit = BottomRight2D.X;
            UseTime = new ECTime(MinSeries.GetLastTimeIndex());
            OutS = UseTime.ToLocalTimeString();
            OutS = OutS.Replace(" PM", "P"); //Narrows for width
            OutS = OutS.Replace(" AM", "A");

            TextSize = UseGraphics.MeasureString(OutS, MainTextFont);
            UseGraphics.DrawString(OutS, MainTextFont, BlackBrush,
                (float)(XPosit - (TextSize.Width / 2)), (float)YPosit);

            OutS = UseTime.ToLocalDateString();
            TextSize = UseGraphics.MeasureString(OutS, MainTextFont);
            UseGraphics.DrawString(OutS, MainTextFont, BlackBrush,
                (float)(XPosit - (TextSize.Width / 2)), Yline2);

            //Get Increment for horizontals
            double GoalWidth = TopRight2D.X - TopLeft2D.X;
            double DiffTime = MaxTimeMillisec - MinTimeMillisec;
            // A span of at least 2 ms avoids dividing by zero; TimeFactor is pixels per
            // millisecond across the back face.
            if (DiffTime < 2) DiffTime = 2;

            double TimeFactor = (GoalWidth / DiffTime);

            //Number of points for vertical lines along depth direction
            int NumPoints = MinSeries.GetGPointArrayLast(); //Count index
            InCPM = NumPoints;

            // With more than 8 points, 7 inner ticks are placed at indices step, 2*step and so on,
            // where step = count / 8. For 100 points the step is 12, giving indices 12 to 84.
            // InCPM holds the point index here.
            if (NumPoints > 8)
            {
                int TimeStep = NumPoints / 8;
                InCPM = TimeStep;

                for (i = 1; i < 8; i++)
                {
                    UseTime = new ECTime(MinSeries.GetTimeIndexAt(InCPM));
                    long TimeOffset = (long)UseTime.GetTotalMilliseconds() - MinTimeMillisec;

                    // The X position is the left back corner plus the time offset scaled. For a
                    // 670 px width over 3,600,000 ms, a point at 1,800,000 ms lands at 70 + 335 =
                    // 405.
                    XLine = (int)(TopLeft.X + (TimeOffset * TimeFactor));

                    if (XLine >= 0)
                    {
                        OutS = UseTime.ToLocalTimeString();
                        OutS = OutS.Replace(" PM", "P"); //Narrows for width
                        OutS = OutS.Replace(" AM", "A");

                        TextSize = UseGraphics.MeasureString(OutS, MainTextFont);
                        UseGraphics.DrawString(OutS, MainTextFont, BlackBrush,
                            XLine - (TextSize.Width / 2f), (float)YPosit);

                        OutS = UseTime.ToLocalDateStringShort();
                        TextSize = UseGraphics.MeasureString(OutS, MainTextFont);
                        UseGraphics.DrawString(OutS, MainTextFont, BlackBrush,
                            XLine - (TextSize.Width / 2f), Yline2);

                      UseGraphics.DrawLine(DashPen, XLine, (float)BottomLeft2D.Y,
                              XLine, (float)TopLeft2D.Y);

                        // The index moves on only after a tick has been drawn.
                        InCPM += TimeStep;
                    }
                }
            }
        }
        
        //-----------------------------------------------------------------
        internal void ClearAllSeries()
        {
            // Only the series data is cleared; the drawing resources and the footer are kept.
            AvgSeries.Clear();
            MinSeries.Clear();
            MaxSeries.Clear();
        }
        //---------------------------------------------
        internal GraphPoint GetMaxNearestGraphPoint(int MouseX)
        {
            // Passes the back-face corners and the same time bounds Draw uses, so a mouse X
            // position maps to the same time scale as the drawn lines.
            return MaxSeries.GetNearestGraphPoint(MouseX, TopLeft, TopRight, 
                GetMinTimeMillisec(), GetMaxTimeMillisec());
        }

    }
}
