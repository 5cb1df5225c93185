/*
 * Renders a chart of three counts-per-minute series onto a caller-supplied GDI+ surface, drawn as
 * a box with a shallow third dimension. The constructor builds the shared brushes, fonts, pens and
 * three GraphSeries. Draw lays out the plot rectangle from the given size and projects its back
 * and front corners. It then paints the background, walls, title, legend and axis captions,
 * derives rounded CPM bounds and the time span, and hands the same geometry and bounds to DrawGrid
 * and to each enabled series. FreeEverything disposes the shared drawing objects and turns drawing
 * off, so no later call to Draw paints anything.
 */
namespace TelvoTor
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    using System.Windows.Forms;

    /// <summary>
    /// Holds no chart data beyond the footer text; the data lives in the three series, and the
    /// corner vectors are scratch geometry that each Draw rewrites.
    /// </summary>
    class WiGiDataLogGraph
    {
        private MainForm    MForm;
        /// <summary>
        /// Set true only by the constructor and false by FreeEverything. Draw, DrawLegend and
        /// DrawGrid return early when it is false, which keeps them away from the disposed and
        /// nulled brushes, fonts and pens.
        /// </summary>
        private bool        IsEnabled;

        /// <summary>
        /// Back-plane corners of the plot area in layout coordinates, with Z of 0; Draw recomputes
        /// them from the current width and height on every call.
        /// </summary>
        private Vector3     TopLeft;
        private Vector3     TopRight;
        private Vector3     BottomLeft;
        private Vector3     BottomRight;

        /// <summary>
        /// Same X and Y as the back corners, but with Z set to the depth chosen in Draw, giving the
        /// near face of the box.
        /// </summary>
        private Vector3     FrontTopLeft;
        private Vector3     FrontTopRight;
        private Vector3     FrontBottomLeft;
        private Vector3     FrontBottomRight;

        /// <summary>
        /// Projected screen positions of the back corners, written by Utility.ProjectToOrtho2D
        /// through ref on each Draw.
        /// </summary>
        private Vector3     TopLeft2D;
        private Vector3     TopRight2D;
        private Vector3     BottomLeft2D;
        private Vector3     BottomRight2D;

        /// <summary>
        /// Projected screen positions of the front corners; DrawGrid places the CPM labels against
        /// these, and each series receives them for plotting.
        /// </summary>
        private Vector3     FrontTopLeft2D;
        private Vector3     FrontTopRight2D;
        private Vector3     FrontBottomLeft2D;
        private Vector3     FrontBottomRight2D;

        /// <summary>
        /// Three series titled for the minute count, the 10-minute average and the 1-hour average.
        /// All three start enabled, and only the CPM series sets the time axis range and its
        /// labels.
        /// </summary>
        internal GraphSeries  CPMSeries;
        internal GraphSeries  Avg10Series;
        internal GraphSeries  Avg1HrSeries;

        private SolidBrush  BlackBrush;
        private SolidBrush  YellowBrush;
        private SolidBrush  WhiteBrush;
        private SolidBrush  RedBrush;
        private SolidBrush  GreenBrush;
        private SolidBrush  BlueBrush;

        private Font        TitleFont;
        private Font        MainTextFont;
        private Font        AxisTextFont;

        private Pen         LinePen;
        private Pen         DashPen;
        private Pen         WhitePen;

        /// <summary>
        /// Text for the bottom-left box of every drawing; it starts empty, and an empty footer
        /// still gets a narrow frame.
        /// </summary>
        private string      Footer = "";


        /// <summary>
        /// Blocked so that every instance has a MainForm, which Draw and the series need for global
        /// properties.
        /// </summary>
        private WiGiDataLogGraph()
        {
        }

        /// <summary>
        /// Allocates the corner vectors once, along with brushes, pixel-sized fonts and one-pixel
        /// pens that this object owns until FreeEverything disposes them.
        /// </summary>
        internal WiGiDataLogGraph(MainForm UseForm)
        {
            MForm           = UseForm;

            TopLeft         = new Vector3();
            TopRight        = new Vector3();
            BottomLeft      = new Vector3();
            BottomRight     = new Vector3();

            FrontTopLeft    = new Vector3();
            FrontTopRight   = new Vector3();
            FrontBottomLeft = new Vector3();
            FrontBottomRight = new Vector3();

            TopLeft2D       = new Vector3();
            TopRight2D      = new Vector3();
            BottomLeft2D    = new Vector3();
            BottomRight2D   = new Vector3();

            FrontTopLeft2D  = new Vector3();
            FrontTopRight2D = new Vector3();
            FrontBottomLeft2D   = new Vector3();
            FrontBottomRight2D  = new Vector3();

            BlackBrush      = new SolidBrush(Color.Black);
            YellowBrush     = new SolidBrush(Color.Yellow);
            WhiteBrush      = new SolidBrush(Color.White);
            RedBrush        = new SolidBrush(Color.Red);
            GreenBrush      = new SolidBrush(Color.Green);
            BlueBrush       = new SolidBrush(Color.Blue);

            TitleFont       = new Font("Times New Roman", 20, FontStyle.Bold, GraphicsUnit.Pixel);
            MainTextFont    = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Regular, GraphicsUnit.Pixel);
            AxisTextFont    = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold,    GraphicsUnit.Pixel);

            LinePen         = new Pen(BlackBrush, 1);
            LinePen.DashStyle = DashStyle.Solid;

            DashPen         = new Pen(BlackBrush, 1);
            DashPen.DashStyle = DashStyle.Dash;

            WhitePen        = new Pen(WhiteBrush, 1);
            WhitePen.DashStyle = DashStyle.Solid;

            // Each series gets the form, a title and a main colour; DrawLegend uses that colour
            // for the series swatch.
            CPMSeries       = new GraphSeries(MForm, "Minute",        Color.Red);
            Avg10Series     = new GraphSeries(MForm, "Avg 10 Min",    Color.Green);
            Avg1HrSeries    = new GraphSeries(MForm, "Avg 1 Hr",      Color.Yellow);

            CPMSeries.SetEnabled(true);
            Avg10Series.SetEnabled(true);
            Avg1HrSeries.SetEnabled(true);

            // Drawing is allowed only once all the shared objects above exist.
            IsEnabled       = true;
        }

        /// <summary>
        /// Empties every series and turns all three back on. Unlike ClearAllSeries it restores the
        /// enabled state, but it does not turn drawing back on after FreeEverything.
        /// </summary>
        internal void ResetToStartup()
        {
            CPMSeries.Clear();
            Avg10Series.Clear();
            Avg1HrSeries.Clear();

            CPMSeries.SetEnabled(true);
            Avg10Series.SetEnabled(true);
            Avg1HrSeries.SetEnabled(true);
        }

        /// <summary>
        /// Disposes each shared brush, font and pen and nulls its field, so a second call does
        /// nothing. The objects are never rebuilt, so this call is final for the instance.
        /// </summary>
        internal void FreeEverything()
        {
            // Cleared first, so that a later Draw returns before it reaches the nulled fields.
            IsEnabled       = false;

            if(BlackBrush != null)
            {
                BlackBrush.Dispose();
                BlackBrush  = null;
            }

            if(YellowBrush != null)
            {
                YellowBrush.Dispose();
                YellowBrush  = null;
            }

            if(WhiteBrush != null)
            {
                WhiteBrush.Dispose();
                WhiteBrush  = null;
            }

            if(RedBrush != null)
            {
                RedBrush.Dispose();
                RedBrush  = null;
            }

            if(GreenBrush != null)
            {
                GreenBrush.Dispose();
                GreenBrush  = null;
            }

            if(BlueBrush != null)
            {
                BlueBrush.Dispose();
                BlueBrush  = null;
            }

            if(TitleFont != null)
            {
                TitleFont.Dispose();
                TitleFont  = null;
            }

            if(MainTextFont != null)
            {
                MainTextFont.Dispose();
                MainTextFont    = null;
            }

            if(AxisTextFont != null)
            {
                AxisTextFont.Dispose();
                AxisTextFont    = null;
            }

            if(LinePen != null)
            {
                LinePen.Dispose();
                LinePen     = null;
            }

            if(DashPen != null)
            {
                DashPen.Dispose();
                DashPen     = null;
            }

            if(WhitePen != null)
            {
                WhitePen.Dispose();
                WhitePen    = null;
            }
        }

        /// <summary>
        /// Only stores the text; it appears on the next Draw.
        /// </summary>
        internal void SetFooter(string ToSet)
        {
            Footer      = ToSet;
        }

        /// <summary>
        /// Paints the whole chart into a Width by Height area of UseGraphics. Any exception inside
        /// is caught and reported in a message box, so failures never reach the caller.
        /// </summary>
        internal void Draw(int Width, int Height, Graphics UseGraphics)
        {
            if(!IsEnabled)
            {
                return;
            }

            // Sizes below 10 are raised to 10, which also keeps the two gradient endpoints apart.
            if(Width < 10)
            {
                Width   = 10;
            }

            if(Height < 10)
            {
                Height  = 10;
            }

            // Checked after the clamps; a null surface draws nothing.
            if(UseGraphics == null)
            {
                return;
            }

            LinearGradientBrush     BGBrush = null;
            try
            {
                // Horizontal middle of the area, used for the vertical gradient line and for
                // centring the title; for example, a width of 801 gives 400.
                int         TextCenter      = Width >> 1;
                // Global setting that chooses a plain white fill over the white-to-cornflower-blue
                // gradient.
                bool        UseWhiteBG      = MForm.GlobalProps.GetGraphUseWhiteBackground();
                if(!UseWhiteBG)
                {
                    try
                    {
                        // The gradient runs down the centre line, white at y 0 and cornflower blue
                        // at Height.
                        BGBrush = new LinearGradientBrush(new Point(TextCenter, 0), new Point(TextCenter, Height), Color.White, Color.CornflowerBlue);
                    }
                    catch(Exception Except)
                    {
                        MessageBox.Show("Error: There is an error with the Gradient brush in PRMGraph.Draw().\r\n" + Except.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Leaves before the bold font and frame pen are created and before the
                        // inner try begins, so its finally block does not run in this case.
                        return;
                    }
                }

                // Created on each call and disposed in the finally block, unlike the shared fonts.
                Font        BoldTextFont    = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold, GraphicsUnit.Pixel);
                Pen         FramePen        = new Pen(Brushes.Black);
                FramePen.Width   = 1;

                try
                {
                    // The plot box spans x from 70 to Width-120, leaving room on the right for the
                    // legend, and y from 50 to Height-74, leaving room for the time labels and the
                    // bottom text row. For example, 800 by 600 gives x 70 to 680 and y 50 to 526.
                    int     GraphSpaceLeft  = 70;

                    TopLeft.X       = GraphSpaceLeft;
                    TopLeft.Y       = 50;
                    TopLeft.Z       = 0;

                    TopRight.X      = (Width - 120);
                    TopRight.Y      = 50;
                    TopRight.Z      = 0;

                    BottomLeft.X    = GraphSpaceLeft;
                    BottomLeft.Y    = (Height - 74);
                    BottomLeft.Z    = 0;

                    BottomRight.X   = (Width - 120);
                    BottomRight.Y   = (Height - 74);
                    BottomRight.Z   = 0;

                    // The front corners repeat the back X and Y with Z 10; after projection, the
                    // offset between the two sets of corners is what gives the box its depth.
                    double      Depth   = 10;

                    FrontTopLeft.X      = TopLeft.X;
                    FrontTopLeft.Y      = TopLeft.Y;
                    FrontTopLeft.Z      = Depth;

                    FrontTopRight.X     = TopRight.X;
                    FrontTopRight.Y     = TopRight.Y;
                    FrontTopRight.Z     = Depth;

                    FrontBottomLeft.X   = BottomLeft.X;
                    FrontBottomLeft.Y   = BottomLeft.Y;
                    FrontBottomLeft.Z   = Depth;

                    FrontBottomRight.X  = BottomRight.X;
                    FrontBottomRight.Y  = BottomRight.Y;
                    FrontBottomRight.Z  = Depth;

                    Utility.ProjectToOrtho2D(TopRight,    ref TopRight2D);
                    Utility.ProjectToOrtho2D(TopLeft,     ref TopLeft2D);
                    Utility.ProjectToOrtho2D(BottomLeft,  ref BottomLeft2D);
                    Utility.ProjectToOrtho2D(BottomRight, ref BottomRight2D);

                    Utility.ProjectToOrtho2D(FrontTopLeft,     ref FrontTopLeft2D);
                    Utility.ProjectToOrtho2D(FrontTopRight,    ref FrontTopRight2D);
                    Utility.ProjectToOrtho2D(FrontBottomLeft,  ref FrontBottomLeft2D);
                    Utility.ProjectToOrtho2D(FrontBottomRight, ref FrontBottomRight2D);

                    // The background fill comes first because everything after it paints over it.
                    if(UseWhiteBG)
                    {
                        UseGraphics.FillRectangle(WhiteBrush,  0, 0, Width, Height);
                    }
                    else
                    {
                        UseGraphics.FillRectangle(BGBrush,  0, 0, Width, Height);
                    }

                    // Outline of the back plane.
                    UseGraphics.DrawLine(LinePen, (float)TopLeft2D.X,    (float)TopLeft2D.Y,    (float)TopRight2D.X,   (float)TopRight2D.Y);
                    UseGraphics.DrawLine(LinePen, (float)TopRight2D.X,   (float)TopRight2D.Y,   (float)BottomRight2D.X,(float)BottomRight2D.Y);
                    UseGraphics.DrawLine(LinePen, (float)BottomRight2D.X,(float)BottomRight2D.Y,(float)BottomLeft2D.X, (float)BottomLeft2D.Y);
                    UseGraphics.DrawLine(LinePen, (float)BottomLeft2D.X, (float)BottomLeft2D.Y, (float)TopLeft2D.X,    (float)TopLeft2D.Y);

                    // One four-point array is reused, first for the left wall and then for the
                    // floor.
                    Point[]     UsePoints   = new Point[4];

                    // Left wall: back top-left, front top-left, front bottom-left and back
                    // bottom-left, filled yellow and then outlined.
                    UsePoints[0].X  = (int)Math.Round(TopLeft2D.X);
                    UsePoints[0].Y  = (int)Math.Round(TopLeft2D.Y);
                    UsePoints[1].X  = (int)Math.Round(FrontTopLeft2D.X);
                    UsePoints[1].Y  = (int)Math.Round(FrontTopLeft2D.Y);
                    UsePoints[2].X  = (int)Math.Round(FrontBottomLeft2D.X);
                    UsePoints[2].Y  = (int)Math.Round(FrontBottomLeft2D.Y);
                    UsePoints[3].X  = (int)Math.Round(BottomLeft2D.X);
                    UsePoints[3].Y  = (int)Math.Round(BottomLeft2D.Y);

                    UseGraphics.FillPolygon(YellowBrush, UsePoints, FillMode.Alternate);
                    UseGraphics.DrawPolygon(LinePen, UsePoints);


                    // Floor: the bottom edges of the back and front planes joined into one
                    // quadrilateral.
                    UsePoints[0].X  = (int)Math.Round(BottomLeft2D.X);
                    UsePoints[0].Y  = (int)Math.Round(BottomLeft2D.Y);
                    UsePoints[1].X  = (int)Math.Round(FrontBottomLeft2D.X);
                    UsePoints[1].Y  = (int)Math.Round(FrontBottomLeft2D.Y);
                    UsePoints[2].X  = (int)Math.Round(FrontBottomRight2D.X);
                    UsePoints[2].Y  = (int)Math.Round(FrontBottomRight2D.Y);
                    UsePoints[3].X  = (int)Math.Round(BottomRight2D.X);
                    UsePoints[3].Y  = (int)Math.Round(BottomRight2D.Y);

                    UseGraphics.FillPolygon(YellowBrush, UsePoints, FillMode.Alternate);
                    UseGraphics.DrawPolygon(LinePen, UsePoints);


                    string      Title   = "Wi-Gi Data Log Graph";
                    SizeF       TitleSize   = UseGraphics.MeasureString(Title, TitleFont);
                    // The X value centres the title on TextCenter; the text is placed at y 20,
                    // above the plot top at 50.
                    UseGraphics.DrawString(Title, TitleFont, BlackBrush, (float)(TextCenter - (int)(TitleSize.Width / 2)), 20);

                    // The legend sits 10 pixels right of and below the projected back top-right
                    // corner, inside the 120-pixel right margin.
                    DrawLegend((int)TopRight2D.X + 10, (int)TopRight2D.Y + 10, UseGraphics, BlackBrush, WhiteBrush, MainTextFont, LinePen);

                    // Midpoint of the unprojected bottom edge; the caption starts at this point
                    // rather than being centred on it.
                    int     TextCenterBottom    = (int)(BottomLeft.X + (BottomRight.X - BottomLeft.X) / 2);
                    UseGraphics.DrawString("Time", AxisTextFont, BlackBrush, (float)TextCenterBottom, (float)(FrontBottomLeft2D.Y +10));

                    int     TextCenterVert      = (int)(TopLeft.Y + (BottomLeft.Y - TopLeft.Y) / 2);

                    // An angle of 270 rotates the caption so it reads from bottom to top, centred
                    // at x 20 and halfway down the plot.
                    DrawStringAtAngle("CPM", 20, TextCenterVert, AxisTextFont, 270, BlackBrush, UseGraphics);

                    // Both bounds come from enabled series only; the maximum is at least 10 even
                    // when there is no data.
                    int     MaxCPM              = GetMaxCPM();
                    int     MinCPM              = GetMinCPM();

                    // With no series enabled, GetMinCPM returns its 2,000,000,000 seed; any result
                    // above a billion is treated as 0.
                    if(MinCPM > 1000000000)
                    {
                        MinCPM  = 0;
                    }

                    // A step size is picked from the raw range and then used to round the bounds
                    // outward: the minimum down to a multiple of the step, and the maximum up one
                    // step past its own multiple. For example, min 23 and max 87 give a range of
                    // 64 and a step of 10, so the bounds become 20 and 90.
                    int     VOffset             = GetVerticalOffset(MaxCPM - MinCPM);

                    MinCPM  = MinCPM / VOffset;
                    MinCPM  = MinCPM * VOffset;

                    MaxCPM  = MaxCPM / VOffset;
                    MaxCPM  = (MaxCPM * VOffset) + VOffset;

                    // Widens a spread of less than 15 by one step. For example, min 12 and max 18
                    // give a step of 5 and bounds of 10 and 20, and this line raises the maximum
                    // to 25.
                    if((MaxCPM - MinCPM) < 15)
                    {
                        MaxCPM  = MaxCPM + VOffset;
                    }

                    // The time span comes from the CPM series alone.
                    long        MinTime             = GetMinTimeMillisec();
                    long        MaxTime             = GetMaxTimeMillisec();

                    // The grid is drawn before the series so that the plotted lines lie over it.
                    DrawGrid(MinCPM, MaxCPM, MinTime, MaxTime, UseGraphics, BlackBrush, WhiteBrush, MainTextFont, LinePen, DashPen);

                    // Series are drawn in this fixed order, so where lines overlap the 1-hour
                    // series ends up on top. Each gets the same back corners, projected front
                    // corners, bounds and z depth.
                    if(CPMSeries.GetEnabled())
                    {
                        CPMSeries.Draw(TopLeft, TopRight, BottomLeft, BottomRight, FrontTopLeft2D, FrontTopRight2D, FrontBottomLeft2D, FrontBottomRight2D, MinCPM, MaxCPM, MinTime, MaxTime, UseGraphics, MForm.GlobalProps.GetPRMGraphZDepth());
                    }

                    if(Avg10Series.GetEnabled())
                    {
                        Avg10Series.Draw(TopLeft, TopRight, BottomLeft, BottomRight, FrontTopLeft2D, FrontTopRight2D, FrontBottomLeft2D, FrontBottomRight2D, MinCPM, MaxCPM, MinTime, MaxTime, UseGraphics, MForm.GlobalProps.GetPRMGraphZDepth());
                    }

                    if(Avg1HrSeries.GetEnabled())
                    {
                        Avg1HrSeries.Draw(TopLeft, TopRight, BottomLeft, BottomRight, FrontTopLeft2D, FrontTopRight2D, FrontBottomLeft2D, FrontBottomRight2D, MinCPM, MaxCPM, MinTime, MaxTime, UseGraphics, MForm.GlobalProps.GetPRMGraphZDepth());
                    }

                    // Bottom text row: all three boxes share a top edge 23 pixels above the bottom
                    // and a height of 19.
                    TextCenterVert          = Height - 23;
                    string      LicenseText = "© Example Labs 2013 ";
                    SizeF       LicenseSize = UseGraphics.MeasureString(LicenseText, BoldTextFont);
                    // This box is right-aligned 8 pixels from the right edge, and its left edge is
                    // the anchor for the timestamp box to its left.
                    TextCenterBottom        = Width - (int)LicenseSize.Width - 8;
                    UseGraphics.FillRectangle(YellowBrush,   TextCenterBottom, TextCenterVert, LicenseSize.Width + 4, 19);
                    UseGraphics.DrawRectangle(FramePen,      TextCenterBottom, TextCenterVert, LicenseSize.Width + 4, 19);
                    UseGraphics.DrawString(LicenseText, BoldTextFont, BlackBrush,   TextCenterBottom + 2, TextCenterVert + 1);

                    // The timestamp is taken at draw time, so each redraw shows a new creation
                    // time.
                    ECTime      TimeStamp   = new ECTime();
                    TimeStamp.SetToNow();
                    LicenseText             = "Graph Created at: " + TimeStamp.ToLocalTimeString() + " on " + TimeStamp.ToLocalDateStringShort();
                    LicenseSize             = UseGraphics.MeasureString(LicenseText, MainTextFont);
                    // Framed but not filled, and placed just left of the right-hand box.
                    UseGraphics.DrawRectangle(FramePen, (TextCenterBottom) - LicenseSize.Width - 8, TextCenterVert, LicenseSize.Width + 4, 19);
                    UseGraphics.DrawString(LicenseText, MainTextFont, BlackBrush, (TextCenterBottom) - LicenseSize.Width - 6, TextCenterVert + 1);

                    // The footer box is anchored at x 18 on the left and sized to fit its text.
                    LicenseSize                 = UseGraphics.MeasureString(Footer, MainTextFont);
                    UseGraphics.DrawRectangle(FramePen, 18, TextCenterVert, LicenseSize.Width + 4, 19);
                    UseGraphics.DrawString(Footer, MainTextFont, BlackBrush, 22, TextCenterVert + 1);
                }
                finally
                {
                    // Matches the condition under which the gradient brush was created, so it is
                    // disposed only when it exists.
                    if(!UseWhiteBG)
                    {
                        BGBrush.Dispose();
                    }

                    BoldTextFont.Dispose();
                    FramePen.Dispose();
                }
            }
            catch(Exception Except)
            {
                // Every drawing failure ends here in a message box; whatever was drawn before the
                // failure stays on the surface.
                MessageBox.Show("Error: There is a bug in PRMGraph.Draw().\r\n" + Except.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Counts the enabled series so the legend can be sized.
        /// </summary>
        private int CountEnabledSeries()
        {
            int     EnabledCount    = 0;
            if(CPMSeries.GetEnabled())
            {
                ++EnabledCount;
            }
            if(Avg10Series.GetEnabled())
            {
                ++EnabledCount;
            }
            if(Avg1HrSeries.GetEnabled())
            {
                ++EnabledCount;
            }

            return EnabledCount;
        }

        /// <summary>
        /// Draws a white box with a black drop shadow, holding one colour swatch and title per
        /// enabled series in the same order Draw plots them; nothing is drawn when no series is
        /// enabled.
        /// </summary>
        private void DrawLegend(int X, int Y, Graphics UseGraphics, SolidBrush BlackBrush, SolidBrush WhiteBrush, Font MainTextFont, Pen LinePen)
        {
            if(!IsEnabled)
            {
                return;
            }
            int     EnabledCount    = CountEnabledSeries();

            if(EnabledCount == 0)
            {
                return;
            }

            // Measured only to get the line height; this text is never drawn.
            SizeF   TextSize    = UseGraphics.MeasureString("Any text", MainTextFont);

            int     Width   = 100;
            // Each row takes the text height plus 2, and 6 more is added for padding; for example,
            // a 14-pixel line and three rows give 54. The width is fixed at 100, so longer titles
            // run past the box.
            int     Height  = (int)(EnabledCount * (TextSize.Height+2)) + 6;

            // The shadow is a black rectangle offset 3 pixels down and right, which the white box
            // then mostly covers.
            UseGraphics.FillRectangle(BlackBrush, X+3, Y+3, Width, Height);
            UseGraphics.FillRectangle(WhiteBrush, X, Y, Width, Height);
            UseGraphics.DrawRectangle(LinePen,    X, Y, Width, Height);

            int     Spacer      = 8;
            int     LineX       = X + 4;
            // Rows start 6 pixels below the box top. Each title is drawn 10 pixels right of its
            // 8-pixel swatch and 2 pixels higher so it lines up with the swatch.
            int     LineY       = Y + 6;
            SolidBrush UseBrush;

            if(CPMSeries.GetEnabled())
            {
                // Temporary brush in the series colour, disposed straight after the fill.
                UseBrush        = new SolidBrush(CPMSeries.GetMainColor());
                UseGraphics.FillRectangle(UseBrush, LineX, LineY, Spacer, Spacer);
                UseBrush.Dispose();
                UseGraphics.DrawRectangle(LinePen,  LineX, LineY, Spacer, Spacer);
                UseGraphics.DrawString(CPMSeries.GetTitle(), MainTextFont, BlackBrush, LineX + 10, LineY - 2);
                LineY   = LineY + (int)TextSize.Height + 2;
            }

            if(Avg10Series.GetEnabled())
            {
                UseBrush        = new SolidBrush(Avg10Series.GetMainColor());
                UseGraphics.FillRectangle(UseBrush, LineX, LineY, Spacer, Spacer);
                UseBrush.Dispose();
                UseGraphics.DrawRectangle(LinePen,  LineX, LineY, Spacer, Spacer);
                UseGraphics.DrawString(Avg10Series.GetTitle(), MainTextFont, BlackBrush, LineX + 10, LineY - 2);
                LineY   = LineY + (int)TextSize.Height + 2;
            }

            if(Avg1HrSeries.GetEnabled())
            {
                UseBrush        = new SolidBrush(Avg1HrSeries.GetMainColor());
                UseGraphics.FillRectangle(UseBrush, LineX, LineY, Spacer, Spacer);
                UseBrush.Dispose();
                UseGraphics.DrawRectangle(LinePen,  LineX, LineY, Spacer, Spacer);
                UseGraphics.DrawString(Avg1HrSeries.GetTitle(), MainTextFont, BlackBrush, LineX + 10, LineY - 2);
                LineY   = LineY + (int)TextSize.Height + 2;
            }
        }

        /// <summary>
        /// Draws text rotated Angle degrees clockwise and centred on CenterX, CenterY. The origin
        /// is moved to that point and rotated, and the text is offset by half its measured size.
        /// </summary>
        private void DrawStringAtAngle(string InString, int CenterX, int CenterY, Font UseFont, float Angle, SolidBrush UseBrush, Graphics UseGraphics)
        {
            UseGraphics.TranslateTransform(CenterX, CenterY);
            UseGraphics.RotateTransform(Angle);                 //0 to 360 clockwise

            SizeF       StrSize     = UseGraphics.MeasureString(InString, UseFont);
            UseGraphics.DrawString(InString, UseFont, UseBrush, -StrSize.Width / 2, -StrSize.Height / 2);

            // ResetTransform clears the whole transform, including any transform the caller had
            // set before this call.
            UseGraphics.ResetTransform();
        }

        /// <summary>
        /// Largest maximum among the enabled series, never below 10, so an empty or quiet log still
        /// gets a scale.
        /// </summary>
        private int GetMaxCPM()
        {
            int     MaxCPM  = 10;

            int     NewMax  = MaxCPM;
            if(CPMSeries.GetEnabled())
            {
                NewMax  = CPMSeries.GetMaximumCPM();
                if(MaxCPM < NewMax)
                {
                    MaxCPM  = NewMax;
                }
            }

            if(Avg10Series.GetEnabled())
            {
                NewMax  = Avg10Series.GetMaximumCPM();
                if(MaxCPM < NewMax)
                {
                    MaxCPM  = NewMax;
                }
            }

            if(Avg1HrSeries.GetEnabled())
            {
                NewMax  = Avg1HrSeries.GetMaximumCPM();
                if(MaxCPM < NewMax)
                {
                    MaxCPM  = NewMax;
                }
            }

            return MaxCPM;
        }

        /// <summary>
        /// Smallest minimum among the enabled series. It starts at 2,000,000,000 and returns that
        /// value unchanged when no series is enabled; Draw then replaces it with 0.
        /// </summary>
        private int GetMinCPM()
        {
            int     MinCPM  = 2000000000;

            int     NewMin  = MinCPM;
            if(CPMSeries.GetEnabled())
            {
                NewMin  = CPMSeries.GetMinimumCPM();
                if(MinCPM > NewMin)
                {
                    MinCPM  = NewMin;
                }
            }

            if(Avg10Series.GetEnabled())
            {
                NewMin  = Avg10Series.GetMinimumCPM();
                if(MinCPM > NewMin)
                {
                    MinCPM  = NewMin;
                }
            }

            if(Avg1HrSeries.GetEnabled())
            {
                NewMin  = Avg1HrSeries.GetMinimumCPM();
                if(MinCPM > NewMin)
                {
                    MinCPM  = NewMin;
                }
            }

            return MinCPM;
        }

        /// <summary>
        /// Start of the time axis, taken from the CPM series only; results at or above the
        /// 0x0FFFFFFFFFFFFFFF threshold are replaced by 0.
        /// </summary>
        internal long GetMinTimeMillisec()
        {
            long        MinTime = 0;

            MinTime             = (long)CPMSeries.GetMinTimeMillisec();
            if(MinTime >= 0x0FFFFFFFFFFFFFFFL)
            {
                MinTime         = 0;
            }

            return MinTime;
        }

        /// <summary>
        /// End of the time axis, also taken from the CPM series alone and not adjusted.
        /// </summary>
        internal long GetMaxTimeMillisec()
        {
            return (long)CPMSeries.GetMaxTimeMillisec();
        }

        /// <summary>
        /// Maps a CPM range to a grid step. The checks run from the smallest threshold to the
        /// largest and each later match overrides the earlier one, so the largest threshold
        /// exceeded wins. For example, a range of 64 gives 10, 2,000 gives 250, and exactly 40
        /// gives 5.
        /// </summary>
        private int GetVerticalOffset(int Range)
        {
            int     Offset   = 5;
            if(Range > 40)
            {
                Offset  = 10;
            }

            if(Range > 100)
            {
                Offset  = 25;
            }

            if(Range > 500)
            {
                Offset  = 100;
            }

            if(Range > 1000)
            {
                Offset  = 250;
            }

            if(Range > 3000)
            {
                Offset  = 1000;
            }

            if(Range > 10000)
            {
                Offset  = 2500;
            }

            return Offset;
        }

        /// <summary>
        /// Labels the CPM axis and draws dashed horizontal grid lines. When the CPM series has
        /// enough points, it also adds time labels at the axis ends and dashed vertical lines with
        /// labels at the thirds.
        /// </summary>
        private void DrawGrid(int MinCPM, int MaxCPM, long MinTimeMillisec, long MaxTimeMillisec, Graphics UseGraphics, SolidBrush BlackBrush, SolidBrush WhiteBrush, Font MainTextFont, Pen LinePen, Pen DashPen)
        {
            if(!IsEnabled)
            {
                return;
            }

            // The maximum is labelled at the front top-left corner and the minimum at the front
            // bottom-left. Both labels end 4 pixels left of the front edge and are centred
            // vertically on their corner; the N0 format adds group separators.
            string      HCaption    = MaxCPM.ToString("N0");
            SizeF       HSize       = UseGraphics.MeasureString(HCaption, MainTextFont);
            UseGraphics.DrawString(HCaption, MainTextFont, BlackBrush, (float)(FrontTopLeft2D.X - HSize.Width - 4), (float)(FrontTopLeft2D.Y - HSize.Height/2));


            HCaption   = MinCPM.ToString("N0");
            HSize      = UseGraphics.MeasureString(HCaption, MainTextFont);
            UseGraphics.DrawString(HCaption, MainTextFont, BlackBrush, (float)(FrontTopLeft2D.X - HSize.Width - 4), (float)(FrontBottomLeft2D.Y - HSize.Height/2));

            int     CPMRange    = MaxCPM - MinCPM;
            // The step is recomputed from the rounded bounds, so it can differ from the one Draw
            // used. Grid lines are drawn at every step and stop within half a step of the maximum.
            int     VOffset     = GetVerticalOffset(CPMRange);
            int     HLineStep   = VOffset >> 1;

            double  VPixelRange = FrontBottomLeft2D.Y - FrontTopLeft2D.Y;
            double  CPMRange2   = (double)MaxCPM - MinCPM;
            // Guards against dividing by zero when both bounds are equal.
            if(CPMRange2 < 1)
            {
                CPMRange2       = 1;
            }

            double      PixelsPerCPM    = VPixelRange / CPMRange2;


            int         HLocation;
            double      YLocation;
            double      FrontYLocation;
            // The cap of 1,000 limits the number of lines, though the break normally ends the loop
            // first. For example, bounds of 20 to 90 with a step of 10 draw lines at 20 through
            // 80, because 90 plus 5 reaches the maximum, and the maximum keeps its own label.
            for(HLocation = 0;HLocation < 1000;++HLocation)
            {
                int     UseCPM  = MinCPM + (HLocation * VOffset);
                if(UseCPM + HLineStep >= MaxCPM)
                {
                    break;
                }


                // The same offset is taken from the back and the front bottom edges, since both
                // share one pixel scale.
                YLocation       = BottomLeft2D.Y - ((UseCPM - MinCPM) * PixelsPerCPM);
                FrontYLocation  = FrontBottomLeft2D.Y - ((UseCPM - MinCPM) * PixelsPerCPM);

                HCaption        = UseCPM.ToString("N0");
                HSize           = UseGraphics.MeasureString(HCaption, MainTextFont);
                UseGraphics.DrawString(HCaption, MainTextFont, BlackBrush, (float)(FrontTopLeft2D.X - HSize.Width - 4), (float)(FrontYLocation - HSize.Height/2));

                // A dashed line across the back plane, plus a dashed line on the left wall joining
                // the front edge to the back plane at this CPM.
                UseGraphics.DrawLine(DashPen, (float)TopLeft2D.X,       (float)YLocation,       (float)TopRight2D.X,      (float)YLocation);
                UseGraphics.DrawLine(DashPen, (float)FrontTopLeft2D.X,  (float)FrontYLocation,  (float)TopLeft2D.X,       (float)YLocation);
            }

            // Time labels need GetGPointArrayLast to be at least 2; below that, only the CPM
            // labels and lines are drawn.
            if(CPMSeries.GetGPointArrayLast() < 2)
            {
                return;
            }


            // For each time label, the clock time sits 6 pixels and the date 20 pixels further
            // down than the half-height offset below the bottom edge.
            int         TimeOffsetV = 6;
            int         TimeOffsetH = 20;

            ECTime      UseTime     = new ECTime(CPMSeries.GetFirstTimeIndex());

            int         GPointLast  = CPMSeries.GetGPointArrayLast();

            HCaption                = UseTime.ToLocalTimeString();
            // Shortens the " AM" and " PM" suffixes to a single letter to keep the labels narrow.
            HCaption                = HCaption.Replace(" AM", "A");
            HCaption                = HCaption.Replace(" PM", "P");
            HSize                   = UseGraphics.MeasureString(HCaption, MainTextFont);
            UseGraphics.DrawString(HCaption, MainTextFont, BlackBrush, (float)(BottomLeft2D.X - (HSize.Width / 2)), (float)(BottomLeft2D.Y + (HSize.Height / 2) + TimeOffsetV));

            HCaption                = UseTime.ToLocalDateStringVeryShort();
            // The date is centred using the width measured for the time string above it.
            UseGraphics.DrawString(HCaption, MainTextFont, BlackBrush, (float)(BottomLeft2D.X - (HSize.Width / 2)), (float)(BottomLeft2D.Y + (HSize.Height / 2) + TimeOffsetH));

            UseTime                 = new ECTime(CPMSeries.GetLastTimeIndex());
            HCaption                = UseTime.ToLocalTimeString();
            HCaption                = HCaption.Replace(" AM", "A");
            HCaption                = HCaption.Replace(" PM", "P");
            HSize                   = UseGraphics.MeasureString(HCaption, MainTextFont);
            UseGraphics.DrawString(HCaption, MainTextFont, BlackBrush, (float)(BottomRight2D.X - (HSize.Width / 2)), (float)(BottomLeft2D.Y + (HSize.Height / 2) + TimeOffsetV));

            // The right end uses the short date form, while the other labels use the very short
            // one.
            HCaption                = UseTime.ToLocalDateStringShort();
            HSize                   = UseGraphics.MeasureString(HCaption, MainTextFont);
            UseGraphics.DrawString(HCaption, MainTextFont, BlackBrush, (float)(BottomRight2D.X - (HSize.Width / 2)), (float)(BottomLeft2D.Y + (HSize.Height / 2) + TimeOffsetH));

            double      XRange          = TopRight2D.X - TopLeft2D.X;

            // With more than 3 points, the inner labels use the points at one third and two thirds
            // of the index range; for example, a last index of 10 gives indices 3 and 6. The
            // labels themselves are placed at exactly one third and two thirds of the pixel width.
            GPointLast  = CPMSeries.GetGPointArrayLast();
            if(GPointLast > 3)
            {
                GPointLast              = GPointLast / 3;

                UseTime                 = new ECTime(CPMSeries.GetTimeIndexAt(GPointLast));
                HCaption                = UseTime.ToLocalTimeString();
                HCaption                = HCaption.Replace(" AM", "A");
                HCaption                = HCaption.Replace(" PM", "P");
                HSize                   = UseGraphics.MeasureString(HCaption, MainTextFont);
                UseGraphics.DrawString(HCaption, MainTextFont, BlackBrush, (float)(BottomLeft2D.X + (XRange / 3) - (HSize.Width / 2)), (float)(BottomLeft2D.Y + (HSize.Height / 2) + TimeOffsetV));

                HCaption                = UseTime.ToLocalDateStringVeryShort();
                HSize                   = UseGraphics.MeasureString(HCaption, MainTextFont);
                UseGraphics.DrawString(HCaption, MainTextFont, BlackBrush, (float)(BottomLeft2D.X + (XRange / 3) - (HSize.Width / 2)), (float)(BottomLeft2D.Y + (HSize.Height / 2) + TimeOffsetH));

                // Dashed vertical line from the bottom edge to the top edge at the one-third mark.
                UseGraphics.DrawLine(DashPen, (float)(BottomLeft2D.X + (XRange / 3)), (float)BottomLeft2D.Y, (float)(BottomLeft2D.X + (XRange / 3)), (float)TopLeft2D.Y);

                GPointLast             *= 2;

                UseTime                 = new ECTime(CPMSeries.GetTimeIndexAt(GPointLast));
                HCaption                = UseTime.ToLocalTimeString();
                HCaption                = HCaption.Replace(" AM", "A");
                HCaption                = HCaption.Replace(" PM", "P");
                HSize                   = UseGraphics.MeasureString(HCaption,  MainTextFont);
                UseGraphics.DrawString(HCaption, MainTextFont, BlackBrush,  (float)(BottomLeft2D.X + (XRange * (2.0 / 3.0)) - (HSize.Width / 2)), (float)(BottomLeft2D.Y + (HSize.Height / 2) + TimeOffsetV));

                HCaption                = UseTime.ToLocalDateStringVeryShort();
                HSize                   = UseGraphics.MeasureString(HCaption,  MainTextFont);
                UseGraphics.DrawString(HCaption, MainTextFont, BlackBrush, (float)(BottomLeft2D.X + (XRange * (2.0 / 3.0)) - (HSize.Width / 2)), (float)(BottomLeft2D.Y + (HSize.Height / 2) + TimeOffsetH));
                UseGraphics.DrawLine(DashPen, (float)(BottomLeft2D.X + (XRange * (2.0 / 3.0))), (float)BottomLeft2D.Y, (float)(BottomLeft2D.X + (XRange * (2.0 / 3.0))), (float)TopLeft2D.Y);
            }
        }

        /// <summary>
        /// Empties all three series but leaves their enabled state unchanged.
        /// </summary>
        internal void ClearAllSeries()
        {
            CPMSeries.Clear();
            Avg10Series.Clear();
            Avg1HrSeries.Clear();
        }
    }
}
