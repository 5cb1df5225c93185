/*
 * Renders a pseudo-3D line chart of three count series (average, minimum and maximum over time)
 * onto a supplied Graphics surface, and answers nearest-point queries for mouse positions. The
 * constructor builds the shared brushes, pen and the three GraphSeries. Draw lays out a back
 * rectangle and a front copy offset in Z, projects all eight corners to 2D through
 * Utility.ProjectToOrtho2D, then paints the background, frame walls, titles, legend, footer and
 * grids before asking each enabled series to draw itself inside those corners. The corner fields
 * persist between calls, so the nearest-point lookups use the geometry of the last Draw.
 * FreeEverything disposes the shared drawing objects, after which Draw returns immediately.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TelvoTor
{
    class HistoryStationGraph
    {
        /// <summary>
        /// The owning form, read during Draw for the white-background and Z-depth settings in
        /// GlobalProps; Draw dereferences it without a null check.
        /// </summary>
        private MainForm MForm = null;
        /// <summary>
        /// Gate checked by Draw, DrawLegend and DrawGrid; the public constructor sets it last and
        /// FreeEverything clears it first, so nothing tries to paint with the nulled brushes.
        /// </summary>
        private bool IsEnabled = false;
        /// <summary>
        /// The shared brushes and pen live as long as the object and are reused by every Draw; only
        /// FreeEverything disposes them.
        /// </summary>
        private SolidBrush BlackBrush = null;
        private SolidBrush YellowBrush = null;
        private SolidBrush RedBrush = null;
        private SolidBrush GreenBrush = null;
        private Pen LinePen = null;

        /// <summary>
        /// Drawn in an outlined box at the bottom-left on every Draw; the box is drawn even when
        /// the text is empty.
        /// </summary>
        private string Footer = "";

        /// <summary>
        /// Centred above the plot; replaced through SetMainTitle and picked up at the next Draw.
        /// </summary>
        private string MainTitle = "High/Low/Average Counts";

        //These are the xyz Cartesian coordinates based on graph width and height, they are then converted to 2D orthographic projection.
        private Vector3 TopLeft = new Vector3();
        private Vector3 TopRight = new Vector3();
        private Vector3 BottomLeft = new Vector3();
        private Vector3 BottomRight = new Vector3();
        private Vector3 FrontTopLeft = new Vector3();
        private Vector3 FrontTopRight = new Vector3();
        private Vector3 FrontBottomLeft = new Vector3();
        private Vector3 FrontBottomRight = new Vector3();

        //These are the projected 2D cartesian coordinates.
        private Vector3 TopLeft2D = new Vector3();
        private Vector3 TopRight2D = new Vector3();
        private Vector3 BottomLeft2D = new Vector3();
        private Vector3 BottomRight2D = new Vector3();
        private Vector3 FrontTopLeft2D = new Vector3();
        private Vector3 FrontTopRight2D = new Vector3();
        private Vector3 FrontBottomLeft2D = new Vector3();
        private Vector3 FrontBottomRight2D = new Vector3();

        /// <summary>
        /// Created and enabled by the constructor; Draw paints them in the order average, minimum,
        /// maximum, so later series overdraw earlier ones where lines cross, and all time-axis
        /// values are read from MinSeries.
        /// </summary>
        internal GraphSeries AverageSeries;
        internal GraphSeries MaxSeries;
        internal GraphSeries MinSeries;

        /// <summary>
        /// Hidden so an instance cannot exist without a form; such an instance would keep IsEnabled
        /// false and null brushes.
        /// </summary>
        private HistoryStationGraph()
        {
        }

        /// <summary>
        /// Creates the shared brushes, pen and series and enables all three series before opening
        /// the IsEnabled gate.
        /// </summary>
        internal HistoryStationGraph(MainForm UseForm)
        {
            MForm = UseForm;
            BlackBrush = new SolidBrush(Color.Black);
            YellowBrush = new SolidBrush(Color.Yellow);
            RedBrush = new SolidBrush(Color.Red);
            GreenBrush = new SolidBrush(Color.Green);
            LinePen = new Pen(BlackBrush, 1);
            LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            AverageSeries = new GraphSeries(MForm, "Avg", Color.Yellow);
            MinSeries = new GraphSeries(MForm, "Min", Color.Green);
            MaxSeries = new GraphSeries(MForm, "Max", Color.Red);
            AverageSeries.SetEnabled(true);
            MinSeries.SetEnabled(true);
            MaxSeries.SetEnabled(true);

            IsEnabled = true;
        }

        /// <summary>
        /// Disposes and nulls each shared brush and the pen; the null checks make a second call
        /// harmless, and closing the gate first stops later draws from reaching the nulled objects.
        /// </summary>
        internal void FreeEverything()
        {
            IsEnabled = false;

            if (BlackBrush != null)
            {
                BlackBrush.Dispose();
                BlackBrush = null;
            }
            if (YellowBrush != null)
            {
                YellowBrush.Dispose();
                YellowBrush = null;
            }
            if (RedBrush != null)
            {
                RedBrush.Dispose();
                RedBrush = null;
            }
            if (GreenBrush != null)
            {
                GreenBrush.Dispose();
                GreenBrush = null;
            }
            if (LinePen != null)
            {
                LinePen.Dispose();
                LinePen = null;
            }
        }

        /// <summary>
        /// Stored only; the new title is measured and drawn at the next Draw.
        /// </summary>
        internal void SetMainTitle(string SetTo)
        {
            MainTitle = SetTo;
        }

        internal void SetFooter(string SetTo)
        {
            Footer = SetTo;
        }

        /// <summary>
        /// Returns the back top-left corner as last set by Draw, which is always X = 50, Y = 30, Z
        /// = 0 once Draw has run past its setup.
        /// </summary>
        internal Vector3 GetTopLeft()
        {
            return TopLeft;
        }

        /// <summary>
        /// Paints the whole chart into a Width by Height area, raising both to at least 10. Station
        /// may be null, which only suppresses the simulation badge; ShowDateYear selects the longer
        /// date format for the start and intermediate time labels. Exceptions are caught and shown
        /// in a message box rather than passed to the paint caller.
        /// </summary>
        internal void Draw(int Width, int Height, Graphics UseGraphics, CysaNiaStation Station, bool ShowDateYear)
        {
            if (IsEnabled == false)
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
            System.Drawing.Drawing2D.LinearGradientBrush GradientBrush = null;
            try
            {
                SolidBrush WhiteBrush = new SolidBrush(Color.White);
                SolidBrush BlueBrush = new SolidBrush(Color.Blue);
                // Per-call fonts, pens and brushes created here are all released in the finally
                // below.
                Font MainTitleFont = new Font("Times New Roman", 18, FontStyle.Bold, GraphicsUnit.Pixel);
                Font MainTextFont = new Font(FontFamily.GenericSansSerif, 11, FontStyle.Regular, GraphicsUnit.Pixel);
                Font AxisTextFont = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold, GraphicsUnit.Pixel);
                Pen DashPen = new Pen(BlackBrush, 1);
                DashPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                Pen SolidPen = new Pen(WhiteBrush, 1);
                SolidPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                // Half the width, so the gradient runs straight down the vertical centre line:
                // white at the top edge, cornflower blue at the bottom.
                int LeftX = Width >> 1;
                // Read on every Draw, so a change shows at the next repaint; when true no gradient
                // brush is created and GradientBrush stays null.
                bool UseWhiteBackground = MForm.GlobalProps.GetGraphUseWhiteBackground();
                if (UseWhiteBackground == false)
                {
                    try
                    {
                        // If building the brush fails, a message is shown and Draw returns before
                        // the inner try, so nothing is painted this time.
                        GradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(LeftX, 0), new Point(LeftX, Height), Color.White, Color.CornflowerBlue);
                    }
                    catch (Exception gbe)
                    {
                        MessageBox.Show("Error: There is an error with the Gradient brush in StationGraph.Draw().\r\n" + gbe.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                Pen OutlinePen = new Pen(Brushes.Black);
                OutlinePen.Width = 1;
                Font FooterFont = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold, GraphicsUnit.Pixel);

                // The finally below releases the per-call objects even when a drawing step throws;
                // the exception then reaches the outer catch.
                try
                {
                    //create the eight 3D points that represent the 3D graph, we will then convert this to 2D for simplicity.
                    int DepthX = 50;
                    this.TopLeft.X = DepthX;
                    this.TopLeft.Y = 30;
                    this.TopLeft.Z = 0;
                    this.TopRight.X = Width - 64;
                    this.TopRight.Y = 30;
                    this.TopRight.Z = 0;
                    this.BottomLeft.X = DepthX;
                    this.BottomLeft.Y = Height - 70;
                    this.BottomLeft.Z = 0;
                    this.BottomRight.X = Width - 64;
                    this.BottomRight.Y = Height - 70;
                    this.BottomRight.Z = 0;

                    // Only Z differs from the back corners, so any offset between back and front
                    // after projection comes from this depth of 10 alone.
                    double Depth = 10;
                    this.FrontTopLeft.X = TopLeft.X;
                    this.FrontTopLeft.Y = TopLeft.Y;
                    this.FrontTopLeft.Z = Depth;
                    this.FrontTopRight.X = TopRight.X;
                    this.FrontTopRight.Y = TopRight.Y;
                    this.FrontTopRight.Z = Depth;
                    this.FrontBottomLeft.X = BottomLeft.X;
                    this.FrontBottomLeft.Y = BottomLeft.Y;
                    this.FrontBottomLeft.Z = Depth;
                    this.FrontBottomRight.X = BottomRight.X;
                    this.FrontBottomRight.Y = BottomRight.Y;
                    this.FrontBottomRight.Z = Depth;

                    //convert the 3D points to 2D orthographic projection.
                    Utility.ProjectToOrtho2D(TopRight, ref TopRight2D);
                    Utility.ProjectToOrtho2D(TopLeft, ref TopLeft2D);
                    Utility.ProjectToOrtho2D(BottomLeft, ref BottomLeft2D);
                    Utility.ProjectToOrtho2D(BottomRight, ref BottomRight2D);
                    Utility.ProjectToOrtho2D(FrontTopLeft, ref FrontTopLeft2D);
                    Utility.ProjectToOrtho2D(FrontTopRight, ref FrontTopRight2D);
                    Utility.ProjectToOrtho2D(FrontBottomLeft, ref FrontBottomLeft2D);
                    Utility.ProjectToOrtho2D(FrontBottomRight, ref FrontBottomRight2D);

                    //Draw the graph background.
                    if (UseWhiteBackground == true)
                    {
                        UseGraphics.FillRectangle(WhiteBrush, 0, 0, Width, Height);
                    }
                    else
                    {
                        UseGraphics.FillRectangle(GradientBrush, 0, 0, Width, Height);
                    }

                    #region Paint the whole frame for the graph

                    // Outline of the back panel.
                    UseGraphics.DrawLine(LinePen, (float)TopLeft2D.X, (float)TopLeft2D.Y, (float)TopRight2D.X, (float)TopRight2D.Y);
                    UseGraphics.DrawLine(LinePen, (float)TopRight2D.X, (float)TopRight2D.Y, (float)BottomRight2D.X, (float)BottomRight2D.Y);
                    UseGraphics.DrawLine(LinePen, (float)BottomRight2D.X, (float)BottomRight2D.Y, (float)BottomLeft2D.X, (float)BottomLeft2D.Y);
                    UseGraphics.DrawLine(LinePen, (float)BottomLeft2D.X, (float)BottomLeft2D.Y, (float)TopLeft2D.X, (float)TopLeft2D.Y);

                    // The same four-point buffer is filled twice: first the left wall joining the
                    // back and front left edges, then the floor strip joining the back and front
                    // bottom edges; each is filled yellow and then outlined.
                    Point[] Points = new Point[4];
                    Points[0].X = (int)Math.Round(TopLeft2D.X);
                    Points[0].Y = (int)Math.Round(TopLeft2D.Y);
                    Points[1].X = (int)Math.Round(FrontTopLeft2D.X);
                    Points[1].Y = (int)Math.Round(FrontTopLeft2D.Y);
                    Points[2].X = (int)Math.Round(FrontBottomLeft2D.X);
                    Points[2].Y = (int)Math.Round(FrontBottomLeft2D.Y);
                    Points[3].X = (int)Math.Round(BottomLeft2D.X);
                    Points[3].Y = (int)Math.Round(BottomLeft2D.Y);
                    UseGraphics.FillPolygon(YellowBrush, Points, System.Drawing.Drawing2D.FillMode.Alternate);
                    UseGraphics.DrawPolygon(LinePen, Points);

                    Points[0].X = (int)Math.Round(BottomLeft2D.X);
                    Points[0].Y = (int)Math.Round(BottomLeft2D.Y);
                    Points[1].X = (int)Math.Round(FrontBottomLeft2D.X);
                    Points[1].Y = (int)Math.Round(FrontBottomLeft2D.Y);
                    Points[2].X = (int)Math.Round(FrontBottomRight2D.X);
                    Points[2].Y = (int)Math.Round(FrontBottomRight2D.Y);
                    Points[3].X = (int)Math.Round(BottomRight2D.X);
                    Points[3].Y = (int)Math.Round(BottomRight2D.Y);
                    UseGraphics.FillPolygon(YellowBrush, Points, System.Drawing.Drawing2D.FillMode.Alternate);
                    UseGraphics.DrawPolygon(LinePen, Points);

                    #endregion Paint the whole frame for the graph

                    #region Draw the titles and legend
                    //draw the main title
                    SizeF StringSize = UseGraphics.MeasureString(MainTitle, MainTitleFont);
                    // Centres the title over the projected bottom edge: with BottomLeft2D.X 50,
                    // BottomRight2D.X 736 and a 200 px wide title, xPos = 50 + 343 - 100 = 293.
                    int xPos = (int)(BottomLeft2D.X + (BottomRight2D.X - BottomLeft2D.X) / 2 - StringSize.Width / 2);
                    UseGraphics.DrawString(MainTitle, MainTitleFont, BlackBrush, xPos, 4);
                    // The badge sits 4 px right of the title at the same y of 4, in a red box as
                    // wide as the word plus 4 px.
                    if (Station != null && Station.IsSimulation())
                    {
                        xPos += (int)(StringSize.Width + 4);
                        StringSize = UseGraphics.MeasureString("Simulation", MainTitleFont);
                        UseGraphics.FillRectangle(RedBrush, xPos, 4, StringSize.Width + 4, 20);
                        UseGraphics.DrawRectangle(OutlinePen, xPos, 4, StringSize.Width + 4, 20);
                        UseGraphics.DrawString("Simulation", MainTitleFont, BlackBrush, xPos + 4, 4);
                    }

                    //draw the legend
                    DrawLegend((int)TopRight2D.X + 4, (int)TopRight2D.Y, UseGraphics, BlackBrush, WhiteBrush, MainTextFont, LinePen);

                    //draw the footer
                    StringSize = UseGraphics.MeasureString(Footer, MainTextFont);
                    int yPos = Height - 19;
                    UseGraphics.DrawRectangle(OutlinePen, 1, yPos, StringSize.Width + 4, 17);
                    UseGraphics.DrawString(Footer, MainTextFont, BlackBrush, 4, yPos + 2);

                    #endregion Draw the titles and legend

                    #region Draw the axis text and grids

                    //draw X and Y axis text
                    int xCenter = (int)(BottomLeft.X + (BottomRight.X - BottomLeft.X) / 2);
                    UseGraphics.DrawString("Time", AxisTextFont, BlackBrush, xCenter, (float)FrontBottomLeft2D.Y + 28);
                    int yCenter = (int)(TopLeft.Y + (BottomLeft.Y - TopLeft.Y) / 2);
                    this.DrawStringAtAngle("CPM", 10, yCenter, AxisTextFont, 270, BlackBrush, UseGraphics);

                    //find the max and min CPM values so that we can draw the appropriate number of horizontal grid line with evenly spaced values.
                    int MaxCPM = this.GetMaxCPM();
                    int MinCPM = this.GetMinCPM();
                    if (MinCPM > 1000000000)
                    {
                        MinCPM = 0;
                    }

                    // Rounds the range out to the grid step: the minimum down to a multiple, the
                    // maximum up past the next multiple. Min 42 and max 137 give range 95 and step
                    // 10, so MinCPM = 40 and MaxCPM = 13 * 10 + 10 = 140; a max already on a
                    // multiple such as 140 still gains a step and becomes 150.
                    int OffsetY = this.GetVerticalOffset(MaxCPM - MinCPM);
                    MinCPM /= OffsetY;
                    MinCPM *= OffsetY;
                    MaxCPM /= OffsetY;
                    MaxCPM = MaxCPM * OffsetY + OffsetY;

                    // Widens tiny ranges by one more step: min 8 and max 10 use step 5 and become
                    // 5 and 15, and since the span of 10 is under 15, MaxCPM becomes 20.
                    if (MaxCPM - MinCPM < 15)
                    {
                        MaxCPM += OffsetY;
                    }
                    // The time range comes from MinSeries alone, and the same values go to the
                    // grid and every series so all share one horizontal scale.
                    long MinTimeMillisec = this.GetMinTimeMillisec();
                    long MaxTimeMillisec = this.GetMaxTimeMillisec();
                    //Draw the horizontal and vertical grid lines at set intervals.
                    DrawGrid(MinCPM, MaxCPM, MinTimeMillisec, MaxTimeMillisec, UseGraphics, BlackBrush, WhiteBrush, MainTextFont, LinePen, DashPen, ShowDateYear);
                    #endregion Draw the axis text and grids

                    //Now draw the graph lines area, cycle through each series and graph them
                    if (AverageSeries.GetEnabled() == true)
                    {
                        AverageSeries.Draw(TopLeft, TopRight, BottomLeft, BottomRight, FrontTopLeft2D, FrontTopRight2D, FrontBottomLeft2D,
                            FrontBottomRight2D, MinCPM, MaxCPM, MinTimeMillisec, MaxTimeMillisec, UseGraphics, MForm.GlobalProps.GetMainGraphZDepth());
                    }
                    if (MinSeries.GetEnabled() == true)
                    {
                        MinSeries.Draw(TopLeft, TopRight, BottomLeft, BottomRight, FrontTopLeft2D, FrontTopRight2D, FrontBottomLeft2D,
                            FrontBottomRight2D, MinCPM, MaxCPM, MinTimeMillisec, MaxTimeMillisec, UseGraphics, MForm.GlobalProps.GetMainGraphZDepth());
                    }
                    if (MaxSeries.GetEnabled() == true)
                    {
                        MaxSeries.Draw(TopLeft, TopRight, BottomLeft, BottomRight, FrontTopLeft2D, FrontTopRight2D, FrontBottomLeft2D,
                            FrontBottomRight2D, MinCPM, MaxCPM, MinTimeMillisec, MaxTimeMillisec, UseGraphics, MForm.GlobalProps.GetMainGraphZDepth());
                    }

                    //draw the copyright
                    yPos = Height - 20;
                    String Temp = "© Torradex 2014 ";
                    StringSize = UseGraphics.MeasureString(Temp, FooterFont);
                    xPos = Width - (int)StringSize.Width - 9;
                    UseGraphics.FillRectangle(YellowBrush, xPos, yPos, StringSize.Width + 6, 18);
                    UseGraphics.DrawRectangle(OutlinePen, xPos, yPos, StringSize.Width + 6, 18);
                    UseGraphics.DrawString(Temp, FooterFont, BlackBrush, xPos + 2, yPos + 1);
                }
                finally
                {
                    // GradientBrush exists only when the gradient background was chosen, so it is
                    // disposed only then.
                    if (UseWhiteBackground == false)
                    {
                        GradientBrush.Dispose();
                    }
                    GradientBrush = null;
                    OutlinePen.Dispose();
                    FooterFont.Dispose();
                    WhiteBrush.Dispose();
                    BlueBrush.Dispose();
                    MainTitleFont.Dispose();
                    MainTextFont.Dispose();
                    AxisTextFont.Dispose();
                    DashPen.Dispose();
                    SolidPen.Dispose();
                }
            }
            catch (Exception DrawE)
            {
                MessageBox.Show("Error: There is a bug in CysaNiaGraph.Draw().\r\n" + DrawE.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the GraphPoint that is nearest to the mouse X position on the graph.
        /// </summary>
        internal GraphPoint GetMinNearestGraphPoint(int MouseX)
        {
            return MinSeries.GetNearestGraphPoint(MouseX, TopLeft, TopRight, GetMinTimeMillisec(), GetMaxTimeMillisec());
        }

        /// <summary>
        /// Returns the GraphPoint that is nearest to the mouse X position on the graph.
        /// </summary>
        internal GraphPoint GetMaxNearestGraphPoint(int MouseX)
        {
            return MaxSeries.GetNearestGraphPoint(MouseX, TopLeft, TopRight, GetMinTimeMillisec(), GetMaxTimeMillisec());
        }

        /// <summary>
        /// Returns the number of enabled series to graph.
        /// </summary>
        private int CountEnabledSeries()
        {
            int Found = 0;
            if (AverageSeries.GetEnabled() == true)
            {
                Found++;
            }
            if (MinSeries.GetEnabled() == true)
            {
                Found++;
            }
            if (MaxSeries.GetEnabled() == true)
            {
                Found++;
            }
            return Found;
        }

        /// <summary>
        /// Draws the dynamic legend in the background. The legend will only show what graphs are active.
        /// The illustrations just need to show a colored box next to the active graphs names.
        /// </summary>
        private void DrawLegend(int X, int Y, Graphics UseGraphics, SolidBrush BlackBrush, SolidBrush WhiteBrush, Font MainTextFont, Pen LinePen)
        {
            if (IsEnabled == false)
            {
                return;
            }
            int FoundSeries = this.CountEnabledSeries();
            if (FoundSeries == 0)
            {
                return;
            }
            // Only the line height of the font is used, so any sample text works.
            SizeF StringSize = UseGraphics.MeasureString("Any text", MainTextFont);
            int LegendWidth = 52;
            int LegendHeight = (int)(FoundSeries * (StringSize.Height + 2)) + 6;
            //Draw a shadow
            UseGraphics.FillRectangle(BlackBrush, X + 3, Y + 3, LegendWidth, LegendHeight);
            UseGraphics.FillRectangle(WhiteBrush, X, Y, LegendWidth, LegendHeight);
            UseGraphics.DrawRectangle(LinePen, X, Y, LegendWidth, LegendHeight);

            int Size = 8;
            int PosX = X + 4;
            int PosY = Y + 6;
            SolidBrush UseBrush;
            //Draw the boxes and legend
            if (MaxSeries.GetEnabled() == true)
            {
                // A fresh brush is made from the series colour for each swatch and disposed
                // straight after the fill.
                UseBrush = new SolidBrush(MaxSeries.GetMainColor());
                UseGraphics.FillRectangle(UseBrush, PosX, PosY, Size, Size);
                UseBrush.Dispose();
                UseGraphics.DrawRectangle(LinePen, PosX, PosY, Size, Size);
                UseGraphics.DrawString(MaxSeries.GetTitle(), MainTextFont, BlackBrush, PosX + 10, PosY - 2);
                PosY += (int)StringSize.Height + 2;
            }
            if (AverageSeries.GetEnabled() == true)
            {
                UseBrush = new SolidBrush(AverageSeries.GetMainColor());
                UseGraphics.FillRectangle(UseBrush, PosX, PosY, Size, Size);
                UseBrush.Dispose();
                UseGraphics.DrawRectangle(LinePen, PosX, PosY, Size, Size);
                UseGraphics.DrawString(AverageSeries.GetTitle(), MainTextFont, BlackBrush, PosX + 10, PosY - 2);
                PosY += (int)StringSize.Height + 2;
            }
            if (MinSeries.GetEnabled() == true)
            {
                UseBrush = new SolidBrush(MinSeries.GetMainColor());
                UseGraphics.FillRectangle(UseBrush, PosX, PosY, Size, Size);
                UseBrush.Dispose();
                UseGraphics.DrawRectangle(LinePen, PosX, PosY, Size, Size);
                UseGraphics.DrawString(MinSeries.GetTitle(), MainTextFont, BlackBrush, PosX + 10, PosY - 2);
                PosY += (int)StringSize.Height + 2;
            }
        }

        /// <summary>
        /// Draws a String at a given angle.
        /// </summary>
        private void DrawStringAtAngle(string InString, int CenterX, int CenterY, Font UseFont, float Angle, SolidBrush UseBrush, Graphics UseGraphics)
        {
            UseGraphics.TranslateTransform(CenterX, CenterY);
            UseGraphics.RotateTransform(Angle);
            SizeF StringSize = UseGraphics.MeasureString(InString, UseFont);
            UseGraphics.DrawString(InString, UseFont, UseBrush, -(StringSize.Width / 2), -(StringSize.Height / 2));
            UseGraphics.ResetTransform();
        }

        /// <summary>
        /// Largest maximum over the enabled series, floored at 10 so an empty or low chart still
        /// reaches at least 10 at the top; disabled series are ignored.
        /// </summary>
        private int GetMaxCPM()
        {
            int HighestCPM = 10;
            int ThisHighest = HighestCPM;
            if (AverageSeries.GetEnabled() == true)
            {
                ThisHighest = AverageSeries.GetMaximumCPM();
                if (HighestCPM < ThisHighest)
                {
                    HighestCPM = ThisHighest;
                }
            }
            if (MinSeries.GetEnabled() == true)
            {
                ThisHighest = MinSeries.GetMaximumCPM();
                if (HighestCPM < ThisHighest)
                {
                    HighestCPM = ThisHighest;
                }
            }
            if (MaxSeries.GetEnabled() == true)
            {
                ThisHighest = MaxSeries.GetMaximumCPM();
                if (HighestCPM < ThisHighest)
                {
                    HighestCPM = ThisHighest;
                }
            }
            return HighestCPM;
        }

        /// <summary>
        /// Smallest minimum over the enabled series; the start value of 2000000000 is returned
        /// unchanged when no enabled series reports a lower one.
        /// </summary>
        private int GetMinCPM()
        {
            int LowestCPM = 2000000000;
            int ThisLowest = LowestCPM;
            if (AverageSeries.GetEnabled() == true)
            {
                ThisLowest = AverageSeries.GetMinimumCPM();
                if (LowestCPM > ThisLowest)
                {
                    LowestCPM = ThisLowest;
                }
            }
            if (MinSeries.GetEnabled() == true)
            {
                ThisLowest = MinSeries.GetMinimumCPM();
                if (LowestCPM > ThisLowest)
                {
                    LowestCPM = ThisLowest;
                }
            }
            if (MaxSeries.GetEnabled() == true)
            {
                ThisLowest = MaxSeries.GetMinimumCPM();
                if (LowestCPM > ThisLowest)
                {
                    LowestCPM = ThisLowest;
                }
            }
            return LowestCPM;
        }

        /// <summary>
        /// Reads the start time from MinSeries only; any value at or above 1152921504606846975
        /// after the cast to long is replaced by 0.
        /// </summary>
        internal long GetMinTimeMillisec()
        {
            long LowestTime = 0;
            LowestTime = (long)MinSeries.GetMinTimeMillisec();
            if (LowestTime >= 1152921504606846975)
            {
                LowestTime = 0;
            }
            return LowestTime;
        }

        /// <summary>
        /// Reads the end time from MinSeries, with no threshold check.
        /// </summary>
        internal long GetMaxTimeMillisec()
        {
            return (long)MinSeries.GetMaxTimeMillisec();
        }

        /// <summary>
        /// Picks the grid step from the count range; each later test overrides the earlier ones, so
        /// the largest exceeded threshold wins. Up to 40 gives 5, 41 to 100 gives 10, 101 to 500
        /// gives 25, 501 to 1000 gives 100, 1001 to 3000 gives 250, 3001 to 10000 gives 1000, and
        /// anything larger 2500; exactly 100 still gives 10.
        /// </summary>
        private int GetVerticalOffset(int Range)
        {
            int YGap = 5;
            if (Range > 40)
            {
                YGap = 10;
            }
            if (Range > 100)
            {
                YGap = 25;
            }
            if (Range > 500)
            {
                YGap = 100;
            }
            if (Range > 1000)
            {
                YGap = 250;
            }
            if (Range > 3000)
            {
                YGap = 1000;
            }
            if (Range > 10000)
            {
                YGap = 2500;
            }
            return YGap;
        }

        /// <summary>
        /// Draws a grid on the background based on the max and min CPM.
        /// </summary>
        private void DrawGrid(int MinCPM, int MaxCPM, long MinTimeMillisec, long MaxTimeMillisec, Graphics UseGraphics, SolidBrush BlackBrush, SolidBrush WhiteBrush, Font MainTextFont, Pen LinePen, Pen DashPen, bool ShowDateYear)
        {
            if (IsEnabled == false)
            {
                return;
            }
            string Temp = MaxCPM.ToString("N0");
            SizeF StringSize = UseGraphics.MeasureString(Temp, MainTextFont);
            UseGraphics.DrawString(Temp, MainTextFont, BlackBrush, (float)FrontTopLeft2D.X - StringSize.Width - 4, (float)FrontTopLeft2D.Y - StringSize.Height / 2);
            Temp = MinCPM.ToString("N0");
            StringSize = UseGraphics.MeasureString(Temp, MainTextFont);
            UseGraphics.DrawString(Temp, MainTextFont, BlackBrush, (float)FrontTopLeft2D.X - StringSize.Width - 4, (float)FrontBottomLeft2D.Y - StringSize.Height / 2);

            // Recomputed from the rounded range, so the step can exceed the one Draw used: min 1
            // and max 100 use step 10 in Draw and become 0 and 110, and the range 110 here gives
            // step 25.
            int Range = MaxCPM - MinCPM;
            int YGap = GetVerticalOffset(Range);
            int YHalfGap = YGap >> 1;

            // Pixels per count on the front edge; Total is floored at 1 so equal min and max
            // cannot divide by zero.
            double HeightPixels = FrontBottomLeft2D.Y - FrontTopLeft2D.Y;
            double Total = MaxCPM - MinCPM;
            if (Total < 1)
            {
                Total = 1;
            }
            double Ratio = HeightPixels / Total;
            // Rows climb from MinCPM in YGap steps and stop once a value comes within half a step
            // of MaxCPM, leaving room for its separate label; with 40 to 140 and step 10, rows go
            // at 40 through 130. The 1000 cap bounds the loop.
            for (int i = 0; i < 1000; i++)
            {
                int Value = MinCPM + (i * YGap);
                if (Value + YHalfGap >= MaxCPM)
                {
                    break;
                }
                // The same Ratio places the row on the back panel and on the front edge; the
                // second DrawLine joins the two across the left wall, and the value label sits on
                // the front edge.
                double PositionFront = BottomLeft2D.Y - ((Value - MinCPM) * Ratio);
                double PositionFrontSlant = FrontBottomLeft2D.Y - ((Value - MinCPM) * Ratio);
                Temp = Value.ToString("N0");
                StringSize = UseGraphics.MeasureString(Temp, MainTextFont);
                UseGraphics.DrawString(Temp, MainTextFont, BlackBrush, (float)FrontTopLeft2D.X - StringSize.Width - 4, (float)PositionFrontSlant - StringSize.Height / 2);
                UseGraphics.DrawLine(DashPen, (float)TopLeft2D.X, (float)PositionFront, (float)TopRight2D.X, (float)PositionFront);
                UseGraphics.DrawLine(DashPen, (float)FrontTopLeft2D.X, (float)PositionFrontSlant, (float)TopLeft2D.X, (float)PositionFront);
            }

            //draw the X axis

            //find the min and max time based on graph series, all the series share the same time index, so we can just use one of the series for both.
            ECTime StartTime = new ECTime(MinSeries.GetFirstTimeIndex());
            Temp = StartTime.ToLocalTimeString();
            Temp = Temp.Replace(" AM", "A");
            Temp = Temp.Replace(" PM", "P");
            StringSize = UseGraphics.MeasureString(Temp, MainTextFont);
            int YOffset = 6;
            //tack the date on to the bottom
            int YOffset2 = 20;
            UseGraphics.DrawString(Temp, MainTextFont, BlackBrush, (float)BottomLeft2D.X - (StringSize.Width / 2), (float)BottomLeft2D.Y + (StringSize.Height / 2) + YOffset);
            if (ShowDateYear == true)
            {
                Temp = StartTime.ToLocalDateStringShort();
            }
            else
            {
                Temp = StartTime.ToLocalDateStringVeryShort();
            }
            StringSize = UseGraphics.MeasureString(Temp, MainTextFont);
            UseGraphics.DrawString(Temp, MainTextFont, BlackBrush, (float)BottomLeft2D.X - (StringSize.Width / 2), (float)BottomLeft2D.Y + (StringSize.Height / 2) + YOffset2);

            // End labels are centred under BottomRight2D.X in the same two rows; the date here
            // always uses the short form.
            ECTime EndTime = new ECTime(MinSeries.GetLastTimeIndex());
            Temp = EndTime.ToLocalTimeString();
            Temp = Temp.Replace(" AM", "A");
            Temp = Temp.Replace(" PM", "P");
            StringSize = UseGraphics.MeasureString(Temp, MainTextFont);
            UseGraphics.DrawString(Temp, MainTextFont, BlackBrush, (float)BottomRight2D.X - (StringSize.Width / 2), (float)BottomLeft2D.Y + (StringSize.Height / 2) + YOffset);
            Temp = EndTime.ToLocalDateStringShort();
            StringSize = UseGraphics.MeasureString(Temp, MainTextFont);
            UseGraphics.DrawString(Temp, MainTextFont, BlackBrush, (float)BottomRight2D.X - (StringSize.Width / 2), (float)BottomLeft2D.Y + (StringSize.Height / 2) + YOffset2);

            //compute the offset
            double Horz = TopRight2D.X - TopLeft2D.X;
            double Total2 = MaxTimeMillisec - MinTimeMillisec;
            if (Total2 < 2)
            {
                Total2 = 2;
            }
            double Ratio2 = Horz / Total2;

            const int VHorzMarks = 8;

            // Intermediate marks need more than 8 points; CountStep is the integer share and j
            // from 1 to 7 gives up to 7 marks, so with 100 points CountStep is 12 and marks fall
            // at indices 12, 24 and so on up to 84.
            int Count = MinSeries.GetGPointArrayLast();
            if (Count > VHorzMarks)
            {
                int CountStep = Count / VHorzMarks;
                Count = CountStep;

                for (int j = 1; j < VHorzMarks; j++)
                {
                    StartTime = new ECTime(MinSeries.GetTimeIndexAt(Count));

                    // The x position starts from the unprojected TopLeft.X plus the elapsed time
                    // scaled by Ratio2; a mark is drawn only when that position is not negative.
                    long Offset = (long)StartTime.GetTotalMilliseconds() - MinTimeMillisec;
                    Offset = (long)(TopLeft.X + (Offset * Ratio2));
                    if (Offset >= 0)
                    {
                        //draw the grid line marks
                        Temp = StartTime.ToLocalTimeString();
                        Temp = Temp.Replace(" AM", "A");
                        Temp = Temp.Replace(" PM", "P");
                        StringSize = UseGraphics.MeasureString(Temp, MainTextFont);
                        UseGraphics.DrawString(Temp, MainTextFont, BlackBrush, Offset - (StringSize.Width / 2), (float)BottomLeft2D.Y + (StringSize.Height / 2) + YOffset);
                        if (ShowDateYear == true)
                        {
                            Temp = StartTime.ToLocalDateStringShort();
                        }
                        else
                        {
                            Temp = StartTime.ToLocalDateStringVeryShort();
                        }
                        StringSize = UseGraphics.MeasureString(Temp, MainTextFont);
                        UseGraphics.DrawString(Temp, MainTextFont, BlackBrush, Offset - (StringSize.Width / 2), (float)BottomLeft2D.Y + (StringSize.Height / 2) + YOffset2);
                        // The dashed vertical line spans the back panel from bottom to top at the
                        // mark's x.
                        UseGraphics.DrawLine(DashPen, Offset, (float)BottomLeft2D.Y, Offset, (float)TopLeft2D.Y);
                        Count += CountStep;
                    }
                }
            }
        }

        /// <summary>
        /// Clear all graph series.
        /// </summary>
        internal void ClearAllSeries()
        {
            // Empties the three series in turn; nothing is repainted here, so the change shows at
            // the next Draw.
            AverageSeries.Clear();
            MinSeries.Clear();
            MaxSeries.Clear();
        }

    }
}
