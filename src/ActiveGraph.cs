/*
 * Renders a count-rate chart and rebuilds its single series from a circular buffer of samples.
 * UpdateGraph walks the buffer and turns each valid sample, with the five slots before it, into a
 * per-minute rate stored in ActiveSeries. Draw later paints the background and a framed plot area
 * with a raised yellow left side and bottom strip. It then adds the title, footer, axis labels and
 * grid, and hands the corner geometry and rounded value ranges to ActiveSeries to plot the points.
 * The corner fields are recomputed on each Draw and read by DrawGrid, so DrawGrid relies on Draw
 * having filled them first.
 */
namespace TelvoTor
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;


    class ActiveGraph
    {
        /// <summary>
        /// Owner form; Draw reads the white-background setting from its GlobalProps, and the form
        /// is handed to the series when it is created.
        /// </summary>
        private MainForm MForm;
        /// <summary>
        /// Set true only in the constructor and false only by FreeEverything, so once cleared Draw
        /// and DrawGrid return at once and never reach the disposed brushes, fonts and pens.
        /// </summary>
        private bool IsEnabled;

        //
        // A two dimensional plot of time on x-axis and CPM count rate on y-axis.
        //
        private Vector3 TopLeft;
        private Vector3 TopRight;
        private Vector3 BottomLeft;
        private Vector3 BottomRight;
        /// <summary>
        /// Copies of the back corners that Draw gives Z = 3. Together with the back corners they
        /// bound the yellow side and bottom faces, and the front left edge anchors the CPM label
        /// column.
        /// </summary>
        private Vector3 FrontTopLeft;
        private Vector3 FrontTopRight;
        private Vector3 FrontBottomLeft;
        private Vector3 FrontBottomRight;

        /// <summary>
        /// Screen positions produced by Utility.ProjectToOrtho2D on each Draw. All lines, faces and
        /// labels are placed from these, while ActiveSeries.Draw gets the unprojected back corners
        /// plus the projected front ones.
        /// </summary>
        private Vector3 TopLeft2D;
        private Vector3 TopRight2D;
        private Vector3 BottomLeft2D;
        private Vector3 BottomRight2D;
        private Vector3 FrontTopLeft2D;
        private Vector3 FrontTopRight2D;
        private Vector3 FrontBottomLeft2D;
        private Vector3 FrontBottomRight2D;

        /// <summary>
        /// The one plotted series, drawn in red. UpdateGraph refills it, and Draw reads its minimum
        /// and maximum CPM, its time span and its last index.
        /// </summary>
        internal GraphSeries ActiveSeries;

        /// <summary>
        /// Set by SetFooter and drawn in a box below the front bottom edge on every repaint.
        /// </summary>
        private string Footer = "";

        // GDI graphics objects
        private SolidBrush BlackBrush;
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


        // ***********************************
        // *     Don't allow default         *
        // ***********************************
        private ActiveGraph()
        {
        }

        /// <summary>
        /// Creates every corner point and GDI object once, so each Draw only overwrites
        /// coordinates. The series and the graph both start enabled.
        /// </summary>
        internal ActiveGraph(MainForm UseForm)
        {
            this.MForm = UseForm;
            this.TopLeft = new Vector3();
            this.TopRight = new Vector3();
            this.BottomLeft = new Vector3();
            this.BottomRight = new Vector3();
            this.FrontTopLeft = new Vector3();
            this.FrontTopRight = new Vector3();
            this.FrontBottomLeft = new Vector3();
            this.FrontBottomRight = new Vector3();

            this.TopLeft2D = new Vector3();
            this.TopRight2D = new Vector3();
            this.BottomLeft2D = new Vector3();
            this.BottomRight2D = new Vector3();
            this.FrontTopLeft2D = new Vector3();
            this.FrontTopRight2D = new Vector3();
            this.FrontBottomLeft2D = new Vector3();
            this.FrontBottomRight2D = new Vector3();

            this.BlackBrush = new SolidBrush(Color.Black);
            this.YellowBrush = new SolidBrush(Color.Yellow);
            this.WhiteBrush = new SolidBrush(Color.White);
            this.RedBrush = new SolidBrush(Color.Red);
            this.GreenBrush = new SolidBrush(Color.Green);
            this.BlueBrush = new SolidBrush(Color.Blue);
            this.TitleFont = new Font("Times New Roman", 12.0f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.MainTextFont = new Font(FontFamily.GenericSansSerif, 12.0f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.AxisTextFont = new Font(FontFamily.GenericSansSerif, 12.0f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.LinePen = new Pen(this.BlackBrush, 1.0f);
            this.LinePen.DashStyle = DashStyle.Solid;
            this.DashPen = new Pen(this.BlackBrush, 1.0f);
            this.DashPen.DashStyle = DashStyle.Dash;
            this.WhitePen = new Pen(this.WhiteBrush, 1.0f);
            this.WhitePen.DashStyle = DashStyle.Solid;

            this.ActiveSeries = new GraphSeries(this.MForm, "Active", Color.Red);
            this.ActiveSeries.SetEnabled(true);
            this.IsEnabled = true;
        }

        /// <summary>
        /// Empties the series and turns it back on; IsEnabled is left as it is, so this does not
        /// undo FreeEverything.
        /// </summary>
        internal void ResetToStart()
        {
            this.ActiveSeries.Clear();
            this.ActiveSeries.SetEnabled(true);
        }

        /// <summary>
        /// Clearing IsEnabled first makes any later Draw return before touching the disposed
        /// objects. Each object is nulled after Dispose, so a second call skips it. ActiveSeries is
        /// not released here.
        /// </summary>
        internal void FreeEverything()
        {
            this.IsEnabled = false;

            if (this.BlackBrush != null)
            {
                this.BlackBrush.Dispose();
                this.BlackBrush = null;
            }
            if (this.YellowBrush != null)
            {
                this.YellowBrush.Dispose();
                this.YellowBrush = null;
            }

            if (this.WhiteBrush != null)
            {
                this.WhiteBrush.Dispose();
                this.WhiteBrush = null;
            }
            if (this.RedBrush != null)
            {
                this.RedBrush.Dispose();
                this.RedBrush = null;
            }
            if (this.GreenBrush != null)
            {
                this.GreenBrush.Dispose();
                this.GreenBrush = null;
            }
            if (this.BlueBrush != null)
            {
                this.BlueBrush.Dispose();
                this.BlueBrush = null;
            }
            if (this.TitleFont != null)
            {
                this.TitleFont.Dispose();
                this.TitleFont = null;
            }
            if (this.MainTextFont != null)
            {
                this.MainTextFont.Dispose();
                this.MainTextFont = null;
            }
            if (this.AxisTextFont != null)
            {
                this.AxisTextFont.Dispose();
                this.AxisTextFont = null;
            }
            if (this.LinePen != null)
            {
                this.LinePen.Dispose();
                this.LinePen = null;
            }
            if (this.DashPen != null)
            {
                this.DashPen.Dispose();
                this.DashPen = null;
            }
            if (this.WhitePen != null)
            {
                this.WhitePen.Dispose();
                this.WhitePen = null;
            }
        }

        /// <summary>
        /// Takes effect on the next Draw, where the string is measured to size its box.
        /// </summary>
        internal void SetFooter(String ToSet)
        {
            this.Footer = ToSet;
        }

        /// <summary>
        /// Sizes under 10 pixels are raised to 10 before any geometry is built. Any exception
        /// inside is shown in a message box instead of reaching the paint caller.
        /// </summary>
        internal void Draw(int Width, int Height, Graphics UseGraphics)
        {
            if (this.IsEnabled == false)
            {
                return;
            }
            if (Width < 10)
            {
                Width = 10;
            }
            if (Height < 10)
            {
                Height = 10;
            }
            if (UseGraphics == null)
            {
                return;
            }

            LinearGradientBrush LGBrush = null;
            try
            {
                // Horizontal center, used as the gradient's x and to center the title; a Width of
                // 401 gives 200.
                int Midpoint = Width >> 1;
                // When the setting is off, a vertical gradient runs from white at the top to
                // cornflower blue at the bottom edge. If creating it fails, the user is told and
                // nothing is drawn.
                bool UseWhiteBackground = this.MForm.GlobalProps.GetGraphUseWhiteBackground();
                if (UseWhiteBackground == false)
                {
                    try
                    {
                        LGBrush = new LinearGradientBrush(new Point(Midpoint, 0), new Point(Midpoint, Height),
                             Color.White, Color.CornflowerBlue);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error: There is an error with the Gradient brush in CysaNiaGraph.Draw()." + Environment.NewLine
                            + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Returning here skips the finally below because its try has not started
                        // yet, so the font and pen created after this point do not exist.
                        return;
                    }
                }
                Font AxisTextFontSmall = new Font(FontFamily.GenericSansSerif, 14.0f, FontStyle.Bold, GraphicsUnit.Pixel);
                // AxisPen outlines the footer box; it and the small font are made per call and
                // disposed in the finally below.
                Pen AxisPen = new Pen(Brushes.Black);
                AxisPen.Width = 1.0f;
                try
                {

                    // Plot margins are 50 px on the left, leaving room for the CPM labels and
                    // rotated axis title, 19 px on top for the title, 10 px on the right and 18 px
                    // at the bottom. For a 400 by 300 area the back rectangle spans x 50 to 390
                    // and y 19 to 282.
                    double ScreenLeft = 50.0;
                    double ScreenTop = 19.0;
                    double ScreenRight = Width - 10;
                    double ScreenBottom = Height - 18;

                    this.TopLeft.X = ScreenLeft;
                    this.TopLeft.Y = ScreenTop;
                    this.TopLeft.Z = 0.0;
                    this.TopRight.X = ScreenRight;
                    this.TopRight.Y = ScreenTop;
                    this.TopRight.Z = 0.0;
                    this.BottomLeft.X = ScreenLeft;
                    this.BottomLeft.Y = ScreenBottom;
                    this.BottomLeft.Z = 0.0;
                    this.BottomRight.X = ScreenRight;
                    this.BottomRight.Y = ScreenBottom;
                    this.BottomRight.Z = 0.0;

                    // The front corners share the back corners' X and Y and differ only in Z; the
                    // same FrontZ is also passed to ActiveSeries.Draw.
                    double FrontZ = 3.0;
                    this.FrontTopLeft.X = this.TopLeft.X;
                    this.FrontTopLeft.Y = this.TopLeft.Y;
                    this.FrontTopLeft.Z = FrontZ;
                    this.FrontTopRight.X = this.TopRight.X;
                    this.FrontTopRight.Y = this.TopRight.Y;
                    this.FrontTopRight.Z = FrontZ;
                    this.FrontBottomLeft.X = this.BottomLeft.X;
                    this.FrontBottomLeft.Y = this.BottomLeft.Y;
                    this.FrontBottomLeft.Z = FrontZ;
                    this.FrontBottomRight.X = this.BottomRight.X;
                    this.FrontBottomRight.Y = this.BottomRight.Y;
                    this.FrontBottomRight.Z = FrontZ;


                    // Orthographically project these points into 2D points.
                    Utility.ProjectToOrtho2D(this.TopRight, ref this.TopRight2D);
                    Utility.ProjectToOrtho2D(this.TopLeft, ref this.TopLeft2D);
                    Utility.ProjectToOrtho2D(this.BottomLeft, ref this.BottomLeft2D);
                    Utility.ProjectToOrtho2D(this.BottomRight, ref this.BottomRight2D);

                    // The front corners are projected separately, and the gap between them and the
                    // back corners sets how thick the side and bottom faces appear.
                    Utility.ProjectToOrtho2D(this.FrontTopLeft, ref this.FrontTopLeft2D);
                    Utility.ProjectToOrtho2D(this.FrontTopRight, ref this.FrontTopRight2D);
                    Utility.ProjectToOrtho2D(this.FrontBottomLeft, ref this.FrontBottomLeft2D);
                    Utility.ProjectToOrtho2D(this.FrontBottomRight, ref this.FrontBottomRight2D);


                    // **********************************************
                    //  Draw Ortho Rectangle
                    // *******************
                    {
                        // Fill Screen in Progressive Color Gradient
                        if (UseWhiteBackground)
                        {
                            // The fill covers the whole control, not just the plot area, so the
                            // previous frame is fully painted over.
                            UseGraphics.FillRectangle(this.WhiteBrush, 0, 0, Width, Height);
                        }
                        else
                        {
                            UseGraphics.FillRectangle(LGBrush, 0, 0, Width, Height);
                        }
                    }
                    // Outline of the back rectangle; the horizontal grid lines and vertical third
                    // lines are later drawn on this plane.
                    UseGraphics.DrawLine(this.LinePen, (float)this.TopLeft2D.X, (float)this.TopLeft2D.Y, (float)this.TopRight2D.X, (float)this.TopRight2D.Y);
                    UseGraphics.DrawLine(this.LinePen, (float)this.TopRight2D.X, (float)this.TopRight2D.Y, (float)this.BottomRight2D.X, (float)this.BottomRight2D.Y);
                    UseGraphics.DrawLine(this.LinePen, (float)this.BottomRight2D.X, (float)this.BottomRight2D.Y, (float)this.BottomLeft2D.X, (float)this.BottomLeft2D.Y);
                    UseGraphics.DrawLine(this.LinePen, (float)this.BottomLeft2D.X, (float)this.BottomLeft2D.Y, (float)this.TopLeft2D.X, (float)this.TopLeft2D.Y);

                    // We draw a polygon for the front and a polygon for the bottom.
                    Point[] Poly = new Point[4];
                    // Left face: back top-left, front top-left, front bottom-left, back
                    // bottom-left, in that order so the points trace the quadrilateral's edge.
                    Poly[0].X = (int)Math.Round(this.TopLeft2D.X);
                    Poly[0].Y = (int)Math.Round(this.TopLeft2D.Y);
                    Poly[1].X = (int)Math.Round(this.FrontTopLeft2D.X);
                    Poly[1].Y = (int)Math.Round(this.FrontTopLeft2D.Y);
                    Poly[2].X = (int)Math.Round(this.FrontBottomLeft2D.X);
                    Poly[2].Y = (int)Math.Round(this.FrontBottomLeft2D.Y);
                    Poly[3].X = (int)Math.Round(this.BottomLeft2D.X);
                    Poly[3].Y = (int)Math.Round(this.BottomLeft2D.Y);

                    // Set polygon as yellow and add outline with black Pen.
                    UseGraphics.FillPolygon(this.YellowBrush, Poly, FillMode.Alternate);
                    UseGraphics.DrawPolygon(this.LinePen, Poly);

                    // The same array is reused for the bottom face, running from back bottom-left
                    // along the front bottom edge to back bottom-right.
                    Poly[0].X = (int)Math.Round(this.BottomLeft2D.X);
                    Poly[0].Y = (int)Math.Round(this.BottomLeft2D.Y);
                    Poly[1].X = (int)Math.Round(this.FrontBottomLeft2D.X);
                    Poly[1].Y = (int)Math.Round(this.FrontBottomLeft2D.Y);
                    Poly[2].X = (int)Math.Round(this.FrontBottomRight2D.X);
                    Poly[2].Y = (int)Math.Round(this.FrontBottomRight2D.Y);
                    Poly[3].X = (int)Math.Round(this.BottomRight2D.X);
                    Poly[3].Y = (int)Math.Round(this.BottomRight2D.Y);

                    // Set polygon as yellow and add outline with black Pen.
                    UseGraphics.FillPolygon(this.YellowBrush, Poly, FillMode.Alternate);
                    UseGraphics.DrawPolygon(this.LinePen, Poly);

                    // Write the big title in the front; center the text
                    String TitleString = "Active Graph";

                    // Centering example: a title measured 80 px wide on a 400 px control starts at
                    // 200 - 40 = 160, one pixel from the top.
                    SizeF TitleSize = UseGraphics.MeasureString(TitleString, this.TitleFont);
                    int TitleWidth = (int)(TitleSize.Width);
                    int V1L = Midpoint - (TitleWidth >> 1);  // center text
                    UseGraphics.DrawString(TitleString, this.TitleFont, this.BlackBrush, V1L, 1);

                    //**************************************
                    //       footer text
                    //*******************************
                    SizeF FooterSize = UseGraphics.MeasureString(this.Footer, this.MainTextFont);
                    // The box sits at x 30, 44 px below the projected front bottom edge, and is
                    // six pixels taller than the text. The text starts 4 px right of and 3 px
                    // below the box corner.
                    UseGraphics.DrawRectangle(AxisPen, 30, (float)(this.FrontBottomLeft2D.Y + 44.0), FooterSize.Width, FooterSize.Height + 6);
                    UseGraphics.DrawString(this.Footer, this.MainTextFont, this.BlackBrush, 34, (float)(this.FrontBottomLeft2D.Y + 47.0));


                    // "CPM" label on left y axis
                    int TextMidStr2 = (int)((this.TopLeft.Y + (this.BottomLeft.Y - this.TopLeft.Y) / 2.0));
                    DrawStringAtAngle("CPM", 10, TextMidStr2, this.AxisTextFont, 270.0f, this.BlackBrush, UseGraphics);

                    // Draw grid lines on polygons
                    int MaxCPM = GetMaxCPM();
                    int MinCPM = GetMinCPM();
                    if (MinCPM > 1000000000)
                    {
                        MinCPM = 0;
                    }
                    int VerticalOffset = GetVerticalOffset(MaxCPM - MinCPM);
                    MinCPM /= VerticalOffset;
                    MinCPM = MinCPM * VerticalOffset;
                    MaxCPM /= VerticalOffset;
                    MaxCPM = (MaxCPM * VerticalOffset) + VerticalOffset;
                    // Adds one more step when the rounded span is under 15 CPM.
                    if ((MaxCPM - MinCPM) < 15)
                    {
                        MaxCPM += VerticalOffset;
                    }

                    // The time bounds are not rounded; they go unchanged to DrawGrid and to the
                    // series.
                    long LMinTimeMillisec = GetMinTimeMillisec();
                    long LMaxTimeMillisec = GetMaxTimeMillisec();

                    // DrawGrid gets the rounded bounds and derives its own step from them.
                    DrawGrid(MinCPM, MaxCPM, LMinTimeMillisec, LMaxTimeMillisec, UseGraphics, this.BlackBrush, this.WhiteBrush, this.MainTextFont, this.LinePen, this.DashPen);

                    // Draw the count points and lines
                    this.ActiveSeries.Draw(this.TopLeft, this.TopRight, this.BottomLeft, this.BottomRight,
                        this.FrontTopLeft2D, this.FrontTopRight2D, this.FrontBottomLeft2D, this.FrontBottomRight2D,
                        MinCPM, MaxCPM, LMinTimeMillisec, LMaxTimeMillisec, UseGraphics, FrontZ);
                }
                finally
                {
                    // LGBrush exists only on the gradient path, because a failed creation returns
                    // before this try is entered.
                    if (UseWhiteBackground == false)
                    {
                        LGBrush.Dispose();
                    }
                    AxisTextFontSmall.Dispose();
                    AxisPen.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: There is a bug in CysaNiaGraph.Draw()." + Environment.NewLine
                    + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Moves the origin to the given center, rotates, and draws the text offset by half its
        /// measured size so its middle sits on that center. ResetTransform clears the whole world
        /// transform, not just this rotation, so any transform the caller had set is lost too.
        /// </summary>
        private void DrawStringAtAngle(String InString, int CenterX, int CenterY, Font UseFont, float Angle, SolidBrush UseBrush, Graphics UseGraphics)
        {
            UseGraphics.TranslateTransform((float)CenterX, (float)CenterY);
            UseGraphics.RotateTransform(Angle);
            SizeF StrSize = UseGraphics.MeasureString(InString, UseFont);
            UseGraphics.DrawString(InString, UseFont, UseBrush, -(StrSize.Width / 2.0f), -(StrSize.Height / 2.0f));
            UseGraphics.ResetTransform();
        }

        /// <summary>
        /// Returns the series maximum but never less than 10, so a low series still gets a nonzero
        /// scale.
        /// </summary>
        private int GetMaxCPM()
        {
            int MaxCPM = 10;
            int Test = MaxCPM;
            Test = this.ActiveSeries.GetMaximumCPM();
            if (MaxCPM < Test)
            {
                MaxCPM = Test;
            }
            return MaxCPM;
        }

        /// <summary>
        /// Returns the series minimum capped at 2,000,000,000; Draw replaces any result above one
        /// billion with 0.
        /// </summary>
        private int GetMinCPM()
        {
            int MinCPM = 2000000000;
            int Test = MinCPM;
            Test = this.ActiveSeries.GetMinimumCPM();
            if (MinCPM > Test)
            {
                MinCPM = Test;
            }
            return MinCPM;
        }

        /// <summary>
        /// The series start time as a long; any value at or above long.MaxValue &gt;&gt; 3, about
        /// 1.15e18, is replaced by 0.
        /// </summary>
        internal long GetMinTimeMillisec()
        {
            long Ret = 0;
            Ret = (long)this.ActiveSeries.GetMinTimeMillisec();
            if (Ret >= long.MaxValue >> 3)
            {
                Ret = 0;
            }
            return Ret;
        }

        /// <summary>
        /// Unlike the minimum, the maximum is passed through with no bound.
        /// </summary>
        internal long GetMaxTimeMillisec()
        {
            long Ret = 0;
            Ret = (long)this.ActiveSeries.GetMaxTimeMillisec();
            return Ret;
        }

        /// <summary>
        /// Picks the CPM step between grid lines from the span: up to 500 gives 25, 501 to 1000
        /// gives 100, 1001 to 3000 gives 250, 3001 to 10000 gives 1000, and above that 2500. The
        /// checks run in rising order, so the last one that holds wins; a span of 750 gives 100.
        /// </summary>
        private int GetVerticalOffset(int Range)
        {
            int VerticalOffset = 25;
            if (Range > 100)
            {
                VerticalOffset = 25;
            }
            if (Range > 500)
            {
                VerticalOffset = 100;
            }
            if (Range > 1000)
            {
                VerticalOffset = 250;
            }
            if (Range > 3000)
            {
                VerticalOffset = 1000;
            }
            if (Range > 10000)
            {
                VerticalOffset = 2500;
            }
            return VerticalOffset;
        }

        /// <summary>
        /// Reads the projected corner fields, so it must run after Draw has set them. It draws the
        /// max and min labels right-aligned 4 px left of the front left edge, then one labelled
        /// dashed line per step.
        /// </summary>
        private void DrawGrid(int MinCPM, int MaxCPM, long MinTimeMillisec, long MaxTimeMillisec,
            Graphics UseGraphics, SolidBrush BlackBrush, SolidBrush WhiteBrush, Font MainTextFont, Pen LinePen, Pen DashPen)
        {
            if (this.IsEnabled == false)
            {
                return;
            }

            // N0 adds group separators and drops decimals, so 1234 prints as 1,234 in an English
            // culture.
            String ValueString = MaxCPM.ToString("N0");
            SizeF CPMSize = UseGraphics.MeasureString(ValueString, MainTextFont);
            UseGraphics.DrawString(ValueString, MainTextFont, BlackBrush, (float)(this.FrontTopLeft2D.X - (double)CPMSize.Width - 4), (float)(this.FrontTopLeft2D.Y - CPMSize.Height / 2));

            ValueString = MinCPM.ToString("N0");
            CPMSize = UseGraphics.MeasureString(ValueString, MainTextFont);

            UseGraphics.DrawString(ValueString, MainTextFont, BlackBrush, (float)(this.FrontTopLeft2D.X - (double)CPMSize.Width - 4), (float)(this.FrontBottomLeft2D.Y - CPMSize.Height / 2));

            // The step is recomputed from the already rounded span, so it can be coarser than the
            // one Draw rounded with. Example: raw min 0 and max 500 give step 25 and an axis of 0
            // to 525; the span 525 then gives step 100, so lines fall at 0, 100, 200, 300 and 400.
            int Range = MaxCPM - MinCPM;
            int VerticalOffset = GetVerticalOffset(Range);
            int MidPoint = VerticalOffset >> 1;
            double YLength = this.FrontBottomLeft2D.Y - this.FrontTopLeft2D.Y;
            double ValueLength = MaxCPM - MinCPM;
            if (ValueLength < 1.0)
            {
                ValueLength = 1.0;
            }
            // Pixels per CPM along the front left edge; the span is floored at 1 so the division
            // cannot be by zero.
            double Multiplier = YLength / ValueLength;
            // Stops before any line within half a step of the max, so a step label does not crowd
            // the max label; the 1000 bound caps the loop. With min 25, max 225 and step 25, lines
            // go at 25 through 200, and the first one reprints the min label in place.
            for (int I = 0; I < 1000; I++)
            {
                int LinearVal = MinCPM + (I * VerticalOffset);
                if ((LinearVal + MidPoint) >= MaxCPM)
                {
                    break;
                }
                // The same CPM offset is measured up from the back and the front bottom edges,
                // giving a back-plane height for the horizontal line and a front-plane height for
                // the label and connector.
                double ScreenValue = this.BottomLeft2D.Y - ((LinearVal - MinCPM) * Multiplier);
                double FrontScreenValue = this.FrontBottomLeft2D.Y - ((LinearVal - MinCPM) * Multiplier);

                ValueString = LinearVal.ToString("N0");
                CPMSize = UseGraphics.MeasureString(ValueString, MainTextFont);
                UseGraphics.DrawString(ValueString, MainTextFont, BlackBrush, (float)(this.FrontTopLeft2D.X - (double)CPMSize.Width - 4), (float)(FrontScreenValue - CPMSize.Height / 2));

                // draw dash horiz line
                UseGraphics.DrawLine(this.DashPen, (float)this.TopLeft2D.X, (float)ScreenValue, (float)(this.TopRight2D.X), (float)ScreenValue);

                // draw back vertical line front line
                UseGraphics.DrawLine(this.DashPen, (float)FrontTopLeft2D.X, (float)(FrontScreenValue), (float)this.TopLeft2D.X, (float)ScreenValue);
            }


            //
            // Vertical dashed grid lines at one third and two thirds of the width.
            //

            double XWidth = this.TopRight2D.X - this.TopLeft2D.X;
            // Two vertical dashed lines at fixed thirds of the back width are drawn only when the
            // series' last index is above 3; where they fall does not depend on the point data.
            int LastIdx = this.ActiveSeries.GetGPointArrayLast();
            if (LastIdx > 3)
            {
                LastIdx /= 3;
                UseGraphics.DrawLine(this.DashPen, (float)(this.BottomLeft2D.X + (XWidth / 3.0)), (float)this.BottomLeft2D.Y, (float)(this.BottomLeft2D.X + (XWidth / 3.0)), (float)this.TopLeft2D.Y);
                LastIdx *= 2;
                UseGraphics.DrawLine(this.DashPen, (float)(this.BottomLeft2D.X + (XWidth * 0.6666666666666666)), (float)this.BottomLeft2D.Y, (float)(this.BottomLeft2D.X + (XWidth * 0.6666666666666666)), (float)this.TopLeft2D.Y);
            }
        }

        /// <summary>
        /// Empties the series without changing its enabled flag.
        /// </summary>
        internal void ClearAllSeries()
        {
            this.ActiveSeries.Clear();
        }

        /// <summary>
        /// Rebuilds the whole series from a circular buffer, starting at ActiveTimesArrayLast and
        /// visiting each slot once in order, wrapping to 0 at the end. Slots with TimeIndex below 1
        /// are skipped. For each remaining slot the CPM values of the five slots before it are
        /// summed and scaled by the time since the first of those five.
        /// </summary>
        internal void UpdateGraph(GraphPoint[] ActiveTimesArray, int ActiveTimesArrayLast, int ElapsedMinutes)
        {
            this.ActiveSeries.Clear();

            // GraphPrevTimeM is seeded from the first valid slot. After that it follows the
            // fifth-previous slot's time whenever that time is above 1, so when that slot holds no
            // time the gap is measured from the last start kept.
            double GraphPrevTimeM = 0.0;
            double GraphTimeM = 0.0;

            int I = ActiveTimesArrayLast;
            // Upper bound for a computed rate once the first two minutes have passed.
            int Max = 1000000000;

            for (int Dummy = 0; Dummy < ActiveTimesArray.Length; Dummy++)
            {
                if (ActiveTimesArray[I].TimeIndex < 1)
                {
                    I++;
                    if (I >= ActiveTimesArray.Length)
                    {
                        I = 0;
                    }
                    continue;
                }
                if (GraphPrevTimeM == 0)
                {
                    GraphPrevTimeM = ActiveTimesArray[I].TimeMillisec;
                }
                int Idx = I - 5;
                if (Idx < 0)
                {
                    Idx += ActiveTimesArray.Length;
                }
                int Idx2 = Idx;
                int CumCountsDuringAll = ActiveTimesArray[Idx2].CPM;
                for (int J = 0; J < 4; J++)
                {
                    Idx2++;
                    if (Idx2 >= ActiveTimesArray.Length)
                    {
                        Idx2 = 0;
                    }
                    CumCountsDuringAll += ActiveTimesArray[Idx2].CPM;
                }
                double TimeM = ActiveTimesArray[Idx].TimeMillisec;
                if (TimeM > 1)
                {
                    GraphPrevTimeM = TimeM;
                }
                GraphTimeM = ActiveTimesArray[I].TimeMillisec;

                // Time period in milliseconds

                double TPer = GraphTimeM - GraphPrevTimeM;
                // A gap under 0.0001 ms, including zero when the start time equals this sample's
                // time, is skipped before the division below.
                if (TPer < 0.0001)
                {
                    I++;
                    if (I >= ActiveTimesArray.Length)
                    {
                        I = 0;
                    }
                    continue;
                }

                // Converts the gap between the two sample times into a per-minute scale, then
                // multiplies by the five summed CPM values. Example: TPer = 30000 ms gives 2, and
                // a sum of 40 gives 80. The product is formed in double and limited to Max before
                // the int cast, so fractional factors are kept.
                int GraphNetCountsM = (int)Math.Min((60000.0 / TPer) * CumCountsDuringAll, (double)Max);
                // During the first two elapsed minutes the rate is held to 80; a computed 120 at
                // minute 1 is stored as 80, while the same value at minute 2 stays 120.
                if (ElapsedMinutes < 2)
                {
                    if (GraphNetCountsM > 80)  // Limit on 1st 2 min
                    {
                        GraphNetCountsM = 80;
                    }
                }
                else if (GraphNetCountsM > Max)
                {
                    GraphNetCountsM = Max;
                }
                // Each point keeps the slot's TimeIndex, with its time cast to ulong for the
                // series.
                this.AddActiveGraphPoint(ActiveTimesArray[I].TimeIndex, (ulong)GraphTimeM, GraphNetCountsM);

                // Next point
                I++;
                if (I >= ActiveTimesArray.Length)
                {
                    I = 0;
                }
                continue;
            }
        }

        /// <summary>
        /// Wraps one time index, time and rate into a new GraphPoint and appends it to ActiveSeries
        /// in the order UpdateGraph visits the slots.
        /// </summary>
        private void AddActiveGraphPoint(ulong TimeIndex, ulong MilliSec, int CPM)
        {
            GraphPoint TempG = new GraphPoint();
            TempG.TimeIndex = TimeIndex;
            TempG.TimeMillisec = MilliSec;
            TempG.CPM = CPM;
            this.ActiveSeries.AddGPointRec(TempG);
        }


    }
}
