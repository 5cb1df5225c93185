/*
 * Draws a counts-per-minute chart onto a Graphics supplied by the caller, laid out as a box with a
 * shallow third-dimension edge. Three GraphSeries objects, titled "Minute", "Avg 10 Min" and "Avg
 * 1 Hr", are built in the constructor. On each Draw the code works out a plot box from the target
 * size and projects its back and front corners to 2D. It then paints the background, box faces,
 * title, legend and axis labels, and derives a rounded CPM range from the enabled series. Next it
 * draws the grid and time labels, lets each enabled series draw itself into the same box, and
 * finishes with the footer boxes. Brushes, fonts and pens are fields shared by every drawing
 * helper; FreeEverything disposes them and turns Draw into a no-op, so it must be the last call.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace TelvoTor
{
    /// <summary>
    /// Each instance is tied to one MainForm, whose GlobalProps is read on every Draw for the
    /// background choice, the model name and the series depth.
    /// </summary>
    internal class PRMGraph
    {
        /// <summary>
        /// Source of the shared GlobalProps settings, and handed to each series when it is created.
        /// </summary>
        private MainForm MForm = null;
        /// <summary>
        /// False until the constructor finishes and false again after FreeEverything. Draw,
        /// DrawLegend and DrawGrid return at once while it is false, which keeps them from passing
        /// disposed, nulled brushes and pens to GDI+.
        /// </summary>
        private bool IsEnabled = false;
        /// <summary>
        /// Back-face corners of the plot box in pixels, with Z=0. Draw rewrites them from the
        /// current size on every call, so between calls they hold the last layout drawn.
        /// </summary>
        Vector3 TopLeft = new Vector3();
        Vector3 TopRight = new Vector3();
        Vector3 BottomLeft = new Vector3();
        Vector3 BottomRight = new Vector3();
        /// <summary>
        /// Front-face corners copy X and Y from the back corners and differ only in Z, which Draw
        /// sets to 10; projecting both sets gives the offset edges used for the left and bottom
        /// faces.
        /// </summary>
        Vector3 FrontTopLeft = new Vector3();
        Vector3 FrontTopRight = new Vector3();
        Vector3 FrontBottomLeft = new Vector3();
        Vector3 FrontBottomRight = new Vector3();
        /// <summary>
        /// Projected copies filled by Utility.ProjectToOrtho2D through ref; the drawing code reads
        /// only their X and Y.
        /// </summary>
        Vector3 TopLeft2D = new Vector3();
        Vector3 TopRight2D = new Vector3();
        Vector3 BottomLeft2D = new Vector3();
        Vector3 BottomRight2D = new Vector3();
        Vector3 FrontTopLeft2D = new Vector3();
        Vector3 FrontTopRight2D = new Vector3();
        Vector3 FrontBottomLeft2D = new Vector3();
        Vector3 FrontBottomRight2D = new Vector3();
        /// <summary>
        /// All three series are created enabled. Their enabled flags decide which series count
        /// toward the legend, the CPM range and the drawing, while the time range and time labels
        /// are always read from CPMSeries whatever its flag.
        /// </summary>
        internal GraphSeries CPMSeries;
        internal GraphSeries Avg10Series;
        internal GraphSeries Avg1HrSeries;
        /// <summary>
        /// Long-lived drawing resources shared by Draw and its helpers; FreeEverything disposes and
        /// nulls each one.
        /// </summary>
        private SolidBrush BlackBrush = new SolidBrush(Color.Black);
        private SolidBrush YellowBrush = new SolidBrush(Color.Yellow);
        private SolidBrush WhiteBrush = new SolidBrush(Color.White);
        private SolidBrush RedBrush = new SolidBrush(Color.Red);
        private SolidBrush GreenBrush = new SolidBrush(Color.Green);
        private SolidBrush BlueBrush = new SolidBrush(Color.Blue);
        private Font TitleFont = new Font("Times New Roman", 20, FontStyle.Bold, GraphicsUnit.Pixel);
        private Font MainTextFont = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Regular, GraphicsUnit.Pixel);
        private Font AxisTextFont = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold, GraphicsUnit.Pixel);
        /// <summary>
        /// The constructor sets LinePen and WhitePen to solid and DashPen to dashed; DashPen draws
        /// every grid line.
        /// </summary>
        private Pen LinePen = new Pen(Brushes.Black,1.0f);
        private Pen DashPen = new Pen(Brushes.Black, 1);
        private Pen WhitePen = new Pen(Brushes.White, 1);
        /// <summary>
        /// Text set through SetFooter and drawn in a box at the lower left on each Draw.
        /// </summary>
        private string Footer = "";
        //--------------------------------------------------------------------/
        // 
        private PRMGraph()
        {
        }
        //--------------------------------------------------------------------/
        // 
        internal PRMGraph(MainForm UseForm)
        {
            // Series receive the form so they can reach its shared state. IsEnabled is set last,
            // after the pens and series exist.
            MForm = UseForm;
            LinePen.DashStyle = DashStyle.Solid;
            DashPen.DashStyle = DashStyle.Dash;
            WhitePen.DashStyle = DashStyle.Solid;
            CPMSeries = new GraphSeries(MForm,"Minute", Color.Red);
            Avg10Series = new GraphSeries(MForm,"Avg 10 Min", Color.Green);
            Avg1HrSeries = new GraphSeries(MForm,"Avg 1 Hr", Color.Yellow);
            CPMSeries.SetEnabled(true);
            Avg10Series.SetEnabled(true);
            Avg1HrSeries.SetEnabled(true);
            IsEnabled = true;
        }
        //--------------------------------------------------------------------/
        // 
        internal void ResetToStartup()
        {
            // Empties each series and turns all three back on, restoring the constructor's state
            // without rebuilding anything; ClearAllSeries differs by leaving the enabled flags as
            // they are.
            CPMSeries.Clear();
            Avg10Series.Clear();
            Avg1HrSeries.Clear();
            CPMSeries.SetEnabled(true);
            Avg10Series.SetEnabled(true);
            Avg1HrSeries.SetEnabled(true);
        }
        //--------------------------------------------------------------------/
        // 
        internal void FreeEverything()
        {
            // IsEnabled is cleared first so any later Draw returns early instead of drawing with
            // null resources. Each resource is nulled after disposal, so a second call skips it;
            // the series are left untouched.
            IsEnabled = false;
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
        //--------------------------------------------------------------------/
        // 
        internal void SetFooter(String ToSet)
        {
            // Only stored here; the new text appears on the next Draw.
            Footer = ToSet;
        }
        //--------------------------------------------------------------------/
        // 
        internal void Draw(int Width, int Height, Graphics UseGraphics)
        {
            // A width or height under 10 is raised to 10 before layout, and a null Graphics ends
            // the call without drawing.
            if (IsEnabled == false) { return; }
            if (Width < 10) { Width = 10; }
            if (Height < 10) { Height = 10; }
            if (UseGraphics == null) { return; }
            // These three are created per call and released in the finally block. That includes
            // the early return after a gradient failure, because that return sits inside the try.
            LinearGradientBrush MyGradBrush = null;
            Font FooterFont = null;
            Pen UsePen = null;
            try
            {
                // Half the width, e.g. 800 gives 400; the gradient's vertical line and the title's
                // centre both use it.
                int TopCenterX = Width >> 1;
                bool UseWhiteBackground = MForm.GlobalProps.GetGraphUseWhiteBackground();
                if (UseWhiteBackground == false)
                {
                    try
                    {
                        // The gradient runs from white at the top to cornflower blue at the bottom
                        // along a vertical line, so each pixel row has one colour. If creation
                        // throws, a message box is shown and the call returns before anything is
                        // drawn.
                        MyGradBrush = new LinearGradientBrush(new Point(TopCenterX, 0), new Point(TopCenterX, Height),
                            Color.White, Color.CornflowerBlue);
                    }
                    catch (System.Exception GradEx)
                    {
                        System.Windows.Forms.MessageBox.Show("Error: There is an error with the Gradient brush in PRMGraph.Draw().\r\n" + GradEx.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }//if (UseWhiteBackground == false)
                // A 14-pixel bold font, larger than the 12-pixel field fonts, used only for the
                // right-hand footer box.
                FooterFont = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold, GraphicsUnit.Pixel);
                UsePen = new Pen(Brushes.Black);
                UsePen.Width = 1;
                //----------------------------------------------------------------/
                //       Create Rectangles using vectors
                int lLeftMargin = 70;
                // Plot box margins are 70 px left, 120 px right (the legend goes in this space),
                // 50 px top and 74 px bottom (time labels and footer). For an 800×600 target the
                // box spans X 70..680 and Y 50..526.
                TopLeft.X = lLeftMargin;
                TopLeft.Y = 50;
                TopLeft.Z = 0;
                TopRight.X = Width - 120;
                TopRight.Y = 50;
                TopRight.Z = 0;
                BottomLeft.X = lLeftMargin;
                BottomLeft.Y = (Height - 74);
                BottomLeft.Z = 0;
                BottomRight.X = Width- 120;
                BottomRight.Y = (Height - 74);
                BottomRight.Z = 0;
                double Depth = 10;
                // A fixed depth of 10 sets the front face apart from the back face; the series get
                // their own depth from GlobalProps.GetPRMGraphZDepth instead.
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
                //----------------------------------------------------------------/
                // 
                Utility.ProjectToOrtho2D(TopRight, ref TopRight2D);
                Utility.ProjectToOrtho2D(TopLeft, ref TopLeft2D);
                Utility.ProjectToOrtho2D(BottomLeft, ref BottomLeft2D);
                Utility.ProjectToOrtho2D(BottomRight, ref BottomRight2D);
                Utility.ProjectToOrtho2D(FrontTopLeft, ref FrontTopLeft2D);
                Utility.ProjectToOrtho2D(FrontTopRight, ref FrontTopRight2D);
                Utility.ProjectToOrtho2D(FrontBottomLeft, ref FrontBottomLeft2D);
                Utility.ProjectToOrtho2D(FrontBottomRight, ref FrontBottomRight2D);
                // The background covers the whole target first, so everything drawn after it lies
                // on top.
                if (UseWhiteBackground==true)
                {
                    UseGraphics.FillRectangle(WhiteBrush, 0, 0, Width, Height);
                }
                else
                {
                    UseGraphics.FillRectangle(MyGradBrush, 0, 0, Width, Height);
                }
                // Outline of the back rectangle.
                UseGraphics.DrawLine(LinePen, (float)TopLeft2D.X, (float)TopLeft2D.Y, (float)TopRight2D.X, (float)TopRight2D.Y);
                UseGraphics.DrawLine(LinePen, (float)TopRight2D.X, (float)TopRight2D.Y, (float)BottomRight2D.X, (float)BottomRight2D.Y);
                UseGraphics.DrawLine(LinePen, (float)BottomRight2D.X, (float)BottomRight2D.Y, (float)BottomLeft2D.X, (float)BottomLeft2D.Y);
                UseGraphics.DrawLine(LinePen, (float)BottomLeft2D.X, (float)BottomLeft2D.Y, (float)TopLeft2D.X, (float)TopLeft2D.Y);
                // Left face: a quadrilateral from back top-left to front top-left, front
                // bottom-left and back bottom-left, filled yellow and then outlined. The same
                // array is reused for the bottom face.
                Point[] points = new Point[4];
                points[0].X = (int)Math.Round(TopLeft2D.X);
                points[0].Y = (int)Math.Round(TopLeft2D.Y);
                points[1].X = (int)Math.Round(FrontTopLeft2D.X);
                points[1].Y = (int)Math.Round(FrontTopLeft2D.Y);
                points[2].X = (int)Math.Round(FrontBottomLeft2D.X);
                points[2].Y = (int)Math.Round(FrontBottomLeft2D.Y);
                points[3].X = (int)Math.Round(BottomLeft2D.X);
                points[3].Y = (int)Math.Round(BottomLeft2D.Y);
                UseGraphics.FillPolygon(YellowBrush, points, FillMode.Alternate);
                UseGraphics.DrawPolygon(LinePen, points);
                // Bottom face, joining the back bottom edge to the front bottom edge.
                points[0].X = (int)Math.Round(BottomLeft2D.X);
                points[0].Y = (int)Math.Round(BottomLeft2D.Y);
                points[1].X = (int)Math.Round(FrontBottomLeft2D.X);
                points[1].Y = (int)Math.Round(FrontBottomLeft2D.Y);
                points[2].X = (int)Math.Round(FrontBottomRight2D.X);
                points[2].Y = (int)Math.Round(FrontBottomRight2D.Y);
                points[3].X = (int)Math.Round(BottomRight2D.X);
                points[3].Y = (int)Math.Round(BottomRight2D.Y);
                UseGraphics.FillPolygon(YellowBrush, points, FillMode.Alternate);
                UseGraphics.DrawPolygon(LinePen, points);
                //----------------------------------------------------------------/
                //             Draw Text on top
                String TitleString = MForm.GlobalProps.GetGeigerModel() + " Graph";
                // The title is the model name from GlobalProps plus " Graph", centred on
                // TopCenterX by subtracting half its measured width, at y 20.
                SizeF UseSize = UseGraphics.MeasureString(TitleString, TitleFont);
                UseGraphics.DrawString(TitleString, TitleFont, BlackBrush, TopCenterX- (int)(UseSize.Width/2),20);
                //----------------------------------------------------------------/
                //                   Draw legend
                DrawLegend((int)TopRight2D.X + 10, (int)TopRight2D.Y + 10, UseGraphics,
                        BlackBrush, WhiteBrush, MainTextFont, LinePen);

                //----------------------------------------------------------------/
                //               Draw Labels
                int HorizontalTextPos = (int)(BottomLeft.X + ((BottomRight.X - BottomLeft.X)/2));
                // "Time" starts, rather than being centred, at the horizontal midpoint of the
                // unprojected box, 10 px below the projected front bottom edge; with a box
                // spanning X 70..680 it starts at 375.
                UseGraphics.DrawString("Time", AxisTextFont, BlackBrush, HorizontalTextPos, (int)(FrontBottomLeft2D.Y + 10));
                int VerticalTextPos = (int)(TopLeft.Y + ((BottomLeft.Y - TopLeft.Y) / 2));
                // "CPM" is rotated 270 degrees and centred on x 20 at the box's vertical midpoint.
                DrawStringAtAngle("CPM", 20, VerticalTextPos, AxisTextFont, 270, BlackBrush, UseGraphics);
                //--------------------------------------------------------------/
                //     Draw grid and horizontal labels and vertical labels
                int MaxRange = GetMaxCPM();
                int MinRange = GetMinCPM();
                // Any value above 1000000000 is taken as GetMinCPM's untouched starting value and
                // becomes 0; with no series enabled the range then ends as 0..15.
                if (MinRange > 1000000000) { MinRange = 0; } //we have the max value
                int OffsetForGridLines = GetVerticalOffset((MaxRange - MinRange));
                // Integer division floors Min to a multiple of the step. Max is floored too and
                // then raised by one step, so for non-negative values it ends above the largest
                // value.
                MinRange = (MinRange / OffsetForGridLines) * OffsetForGridLines;
                MaxRange = (MaxRange / OffsetForGridLines) * OffsetForGridLines + OffsetForGridLines;
                // A span under 15 gets one more step on top. For example, Max 10 and Min 8 give a
                // step of 5, Min 5 and Max 15; the span of 10 then raises Max to 20.
                if ((MaxRange - MinRange) < 15) { MaxRange = MaxRange + OffsetForGridLines; }
                // The time span comes only from CPMSeries; both values go to DrawGrid and to every
                // series.
                long MinTimeMillisec = GetMinTimeMillisec();
                long MaxTimeMillisec = GetMaxTimeMillisec();
                // The grid is drawn before the series, so series lines lie over the grid lines.
                DrawGrid(MinRange, MaxRange, MinTimeMillisec, MaxTimeMillisec, UseGraphics, BlackBrush, WhiteBrush, MainTextFont, LinePen, DashPen);

                // Each enabled series draws with the same corners, CPM range and time range, plus
                // the depth from GlobalProps.
                if (CPMSeries.GetEnabled() == true)
                {
                    CPMSeries.Draw(TopLeft, TopRight, BottomLeft, BottomRight, FrontTopLeft2D, FrontTopRight2D, FrontBottomLeft2D, FrontBottomRight2D, MinRange,
                                    MaxRange, MinTimeMillisec, MaxTimeMillisec, UseGraphics, MForm.GlobalProps.GetPRMGraphZDepth());
                }
                if (Avg10Series.GetEnabled() == true)
                {
                    Avg10Series.Draw(TopLeft, TopRight, BottomLeft, BottomRight, FrontTopLeft2D, FrontTopRight2D, FrontBottomLeft2D, FrontBottomRight2D, MinRange,
                                    MaxRange, MinTimeMillisec, MaxTimeMillisec, UseGraphics, MForm.GlobalProps.GetPRMGraphZDepth());
                }
                if (Avg1HrSeries.GetEnabled() == true)
                {
                    Avg1HrSeries.Draw(TopLeft, TopRight, BottomLeft, BottomRight, FrontTopLeft2D, FrontTopRight2D, FrontBottomLeft2D, FrontBottomRight2D, MinRange,
                                    MaxRange, MinTimeMillisec, MaxTimeMillisec, UseGraphics, MForm.GlobalProps.GetPRMGraphZDepth());
                }
                //--------------------------------------------------------------/
                //                          Footer - Copyright
                VerticalTextPos = Height - 23;
                String MyString = "© Torradex 2013 ";
                UseSize = UseGraphics.MeasureString(MyString, FooterFont);
                HorizontalTextPos = Width - (int)UseSize.Width - 8;
                UseGraphics.FillRectangle(YellowBrush, HorizontalTextPos, VerticalTextPos, UseSize.Width + 4, 19);
                UseGraphics.DrawRectangle(UsePen, HorizontalTextPos, VerticalTextPos, UseSize.Width + 4, 19);
                UseGraphics.DrawString(MyString, FooterFont, BlackBrush, HorizontalTextPos + 2, VerticalTextPos + 1);

              

                ECTime CreateTime = new ECTime();
                CreateTime.SetToNow();
                MyString ="Graph Created at: " + CreateTime.ToLocalTimeString() + " on " + CreateTime.ToLocalDateStringShort();
                UseSize = UseGraphics.MeasureString(MyString, MainTextFont);
                UseGraphics.DrawRectangle(UsePen, ((float)HorizontalTextPos - UseSize.Width - 8), VerticalTextPos, UseSize.Width + 4, 19);
                UseGraphics.DrawString(MyString, MainTextFont, BlackBrush,
                    HorizontalTextPos - UseSize.Width - 8 + 2, VerticalTextPos + 1);

                // The user footer box starts at x 18, with its text indented 4 px instead of the 2
                // px used by the other boxes.
                UseSize = UseGraphics.MeasureString(Footer, MainTextFont);
                UseGraphics.DrawRectangle(UsePen, 18, VerticalTextPos, UseSize.Width + 4, 19);
                UseGraphics.DrawString(Footer, MainTextFont, BlackBrush, 18 + 4, VerticalTextPos + 1);
            }//try
            catch (System.Exception Ex)
            {
                // Any exception while drawing is shown in a message box and not rethrown, so
                // whatever was drawn before the failure stays on the surface.
                System.Windows.Forms.MessageBox.Show("Error: There is a bug in PRMGraph.Draw().\r\n" + Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Releases the per-call objects whether drawing finished, returned early or
                // failed.
                if (MyGradBrush != null) { MyGradBrush.Dispose(); }
                if (FooterFont != null) { FooterFont.Dispose(); FooterFont = null; }
                if (UsePen != null) { UsePen.Dispose(); UsePen = null; }
            }
        }//Draw
        //--------------------------------------------------------------------/
        // 
        private int CountEnabledSeries()
        {
            // Gives 0 to 3; DrawLegend uses it to size its box and skips drawing on 0.
            int Cnt = 0;
            if (CPMSeries.GetEnabled() == true) { Cnt = Cnt + 1; }
            if (Avg10Series.GetEnabled() == true) { Cnt = Cnt + 1; }
            if (Avg1HrSeries.GetEnabled() == true) { Cnt = Cnt + 1; }
            return Cnt;
        }
        //--------------------------------------------------------------------/
        // 
        private void DrawLegend(int X, int Y, Graphics UseGraphics, SolidBrush BlackBrush, SolidBrush WhiteBrush, Font MainTextFont, Pen LinePen)
        {
            // The parameters have the same names as the fields and hide them; Draw passes those
            // same fields in. Height is one row per enabled series, each the measured text height
            // plus 2, plus 6 px of padding; a text height of 14 with three series gives 3×16+6=54.
            if (IsEnabled == false) { return; }
            int NumberEnabled = CountEnabledSeries();
            if (NumberEnabled == 0) { return; }
            SizeF UseTextSize = UseGraphics.MeasureString("Any text", MainTextFont);
            int Width = 100;
            int Height = (int)(NumberEnabled * (UseTextSize.Height + 2))+6;
            // A black rectangle offset by 3 px under the white box gives it a drop shadow.
            UseGraphics.FillRectangle(BlackBrush, X + 3, Y + 3, Width, Height);
            UseGraphics.FillRectangle(WhiteBrush, X, Y, Width, Height);
            UseGraphics.DrawRectangle(LinePen, X, Y, Width, Height);
            // Each row has an 8 px colour square at X+4 with the title 10 px right of it and 2 px
            // higher. Only enabled series advance Y1, so a disabled series leaves no gap. Each
            // brush is created for one square and disposed at once.
            int SquareSize = 8;
            int X1 = X + 4;
            int Y1 = Y + 6;
            SolidBrush UseBrush;
            if (CPMSeries.GetEnabled() == true)
            {
                UseBrush = new SolidBrush(CPMSeries.GetMainColor());
                UseGraphics.FillRectangle(UseBrush, X1, Y1, SquareSize, SquareSize);
                UseBrush.Dispose();
                UseGraphics.DrawRectangle(LinePen, X1, Y1, SquareSize, SquareSize);
                UseGraphics.DrawString(CPMSeries.GetTitle(), MainTextFont, BlackBrush, X1 + 10, Y1 - 2);
                Y1 = Y1 + (int)UseTextSize.Height + 2;
            }
            if (Avg10Series.GetEnabled() == true)
            {
                UseBrush = new SolidBrush(Avg10Series.GetMainColor());
                UseGraphics.FillRectangle(UseBrush, X1, Y1, SquareSize, SquareSize);
                UseBrush.Dispose();
                UseGraphics.DrawRectangle(LinePen, X1, Y1, SquareSize, SquareSize);
                UseGraphics.DrawString(Avg10Series.GetTitle(), MainTextFont, BlackBrush, X1 + 10, Y1 - 2);
                Y1 = Y1 + (int)UseTextSize.Height + 2;
            }
            if (Avg1HrSeries.GetEnabled() == true)
            {
                UseBrush = new SolidBrush(Avg1HrSeries.GetMainColor());
                UseGraphics.FillRectangle(UseBrush, X1, Y1, SquareSize, SquareSize);
                UseBrush.Dispose();
                UseGraphics.DrawRectangle(LinePen, X1, Y1, SquareSize, SquareSize);
                UseGraphics.DrawString(Avg1HrSeries.GetTitle(), MainTextFont, BlackBrush, X1 + 10, Y1 - 2);
                Y1 = Y1 + (int)UseTextSize.Height + 2;
            }
        }//DrawLegend
        //--------------------------------------------------------------------/
        // 
        private void DrawStringAtAngle(String InString, int CenterX, int CenterY, Font UseFont, float Angle, SolidBrush UseBrush, Graphics UseGraphics)
        {
            
            // Translating before rotating makes the rotation turn about (CenterX, CenterY), and
            // drawing at minus half the measured size centres the text on that point.
            // ResetTransform returns to the identity transform rather than to any transform set
            // before the call.
            UseGraphics.TranslateTransform(CenterX, CenterY); //set cursor, rotation origin
            UseGraphics.RotateTransform(Angle);
            SizeF UseSize = UseGraphics.MeasureString(InString, UseFont); //needed for centering
            UseGraphics.DrawString(InString, UseFont, UseBrush, -(UseSize.Width/2), -(UseSize.Height/2));
            UseGraphics.ResetTransform();
        }//DrawStringAtAngle
        //--------------------------------------------------------------------/
        // 
        private int GetMaxCPM()
        {
            // Starting at 10 keeps the result at 10 or more even when the enabled series report
            // smaller maxima or none are enabled; disabled series are ignored.
            int UseValue = 10;
           int MyValue = UseValue;
            if (CPMSeries.GetEnabled() == true)
            {
                MyValue = CPMSeries.GetMaximumCPM();
                if (UseValue < MyValue) { UseValue = MyValue; }
            }
            if (Avg10Series.GetEnabled() == true)
            {
                MyValue = Avg10Series.GetMaximumCPM();
                if (UseValue < MyValue) { UseValue = MyValue; }
            }
            if (Avg1HrSeries.GetEnabled() == true)
            {
                MyValue = Avg1HrSeries.GetMaximumCPM();
                if (UseValue < MyValue) { UseValue = MyValue; }
            }
            return UseValue;
        }//GetMaxCPM
        //--------------------------------------------------------------------/
        // 
        private int GetMinCPM()
        {
            // Keeps the smallest minimum among the enabled series. With none enabled the starting
            // value of 2000000000 is returned, which Draw checks for.
            int UseValue = 2000000000;
            int MyValue = UseValue;
            if (CPMSeries.GetEnabled() == true)
            {
                MyValue = CPMSeries.GetMinimumCPM();
                if (UseValue > MyValue) { UseValue = MyValue; }
            }
            if (Avg10Series.GetEnabled() == true)
            {
                MyValue = Avg10Series.GetMinimumCPM();
                if (UseValue > MyValue) { UseValue = MyValue; }
            }
            if (Avg1HrSeries.GetEnabled() == true)
            {
                MyValue = Avg1HrSeries.GetMinimumCPM();
                if (UseValue > MyValue) { UseValue = MyValue; }
            }
            return UseValue;
        }//GetMinCPM
        //--------------------------------------------------------------------/
        // 
        internal long GetMinTimeMillisec()
        {
            
            // A reported minimum at or above 1152921504606846975 is replaced by 0.
            long UseVal = 0;
            UseVal = (long)CPMSeries.GetMinTimeMillisec();
            if (UseVal >= 1152921504606846975L) { UseVal = 0; }
            

            return UseVal;
        }//GetMinTimeMillisec
        //--------------------------------------------------------------------/
        // 
        internal long GetMaxTimeMillisec()
        {
            // Passed through as reported, with no threshold check like the minimum's.
            long UseVal = (long)CPMSeries.GetMaxTimeMillisec();
           
            return UseVal;
        }//GetMaxTimeMillisec
        //--------------------------------------------------------------------/
        // 
        private int GetVerticalOffset(int Range)
        {
            // Returns the grid step in CPM units, taken from the largest threshold exceeded. The
            // comparisons are strict: a range of 40 gives 5, 100 gives 10, 101 gives 25 and 10001
            // gives 2500.
            int NumberOfSteps = 5;
            if (Range > 40) { NumberOfSteps = 10; }
            if (Range > 100) { NumberOfSteps = 25; }
            if (Range > 500) { NumberOfSteps = 100; }
            if (Range > 1000) { NumberOfSteps = 250; }
            if (Range > 3000) { NumberOfSteps = 1000; }
            if (Range > 10000) { NumberOfSteps = 2500; }
            return NumberOfSteps;
        }//GetVerticalOffset
        //--------------------------------------------------------------------/
        // 
        private void DrawGrid(int MinCPM, int MaxCPM, long MinTimeMillisec, long MaxTimeMillisec, Graphics UseGraphics, SolidBrush BlackBrush, SolidBrush WhiteBrush, Font MainTextFont, Pen LinePen, Pen DashPen)
        {
            // The top and bottom CPM labels sit at the front face's left edge, right-aligned with
            // a 4 px gap and vertically centred on the top and bottom edges.
            if (IsEnabled == false) { return; }

            //First, draw the values on the y axis
            String UseString = MaxCPM.ToString("N0") ;
            SizeF UseSize = UseGraphics.MeasureString(UseString, MainTextFont);
            UseGraphics.DrawString(UseString, MainTextFont, BlackBrush,
                (float)(FrontTopLeft2D.X - UseSize.Width - 4),
                (float)(FrontTopLeft2D.Y - UseSize.Height / 2));
            UseString = MinCPM.ToString("N0");
            UseSize = UseGraphics.MeasureString(UseString, MainTextFont);
            UseGraphics.DrawString(UseString, MainTextFont, BlackBrush, 
                (float)(FrontTopLeft2D.X - UseSize.Width -4), 
                (float)(FrontBottomLeft2D.Y - UseSize.Height /2));
            //draw the interval between them
            int Range2 = MaxCPM - MinCPM;
            int Offset = GetVerticalOffset(Range2);
            int HalfOffset = Offset >> 1;
            double VerticalToPixels = FrontBottomLeft2D.Y - FrontTopLeft2D.Y;
            double Denom = MaxCPM - MinCPM;
            if (Denom < 1) { Denom = 1; }
            double Scale = VerticalToPixels/ Denom;
            int Index;//Counter
            double VerticalDot;//pixel position in graph corresponding to value at index
            double VerticalDotFront;//pixel position in graph on front edge corresponding to value at index
            // Label i is Min + i×step. The loop stops once a value plus half a step reaches Max,
            // so no grid label crowds the top label; the 1000 cap bounds the loop. For Min 40, Max
            // 140 and step 10 the labels run 40..130, and index 0 redraws the bottom label.
            for (Index = 0; Index<1000;Index++)//Well, one would think there would never be more than 10 of these
            {
                int IndexedVal = MinCPM + (Index * Offset);//Our indexed value to use for scale
                if ((IndexedVal + (HalfOffset)) >= MaxCPM) { break; }
                // The first dashed line crosses the back face at this value; the second joins the
                // front-left edge to the back-left edge, carrying the grid line across the left
                // face.
                VerticalDot = BottomLeft2D.Y - ((IndexedVal - MinCPM) * Scale);
                VerticalDotFront = FrontBottomLeft2D.Y - ((IndexedVal - MinCPM) * Scale);
                UseString = IndexedVal.ToString("N0");
                UseSize = UseGraphics.MeasureString(UseString, MainTextFont);
                UseGraphics.DrawString(UseString, MainTextFont, BlackBrush, (float)(FrontTopLeft2D.X - UseSize.Width - 4), 
                        (float)(VerticalDotFront-UseSize.Height / 2));
                UseGraphics.DrawLine(DashPen, (float)TopLeft2D.X, (float)VerticalDot,
                         (float)TopRight2D.X, (float)VerticalDot);
                UseGraphics.DrawLine(DashPen, (float)FrontTopLeft2D.X, (float)VerticalDotFront,
                        (float)TopLeft2D.X, (float)VerticalDot);
            }

            // Time labels are drawn only when CPMSeries.GetGPointArrayLast is 2 or more; otherwise
            // the method ends after the CPM grid.
            if (CPMSeries.GetGPointArrayLast()< 2) { return; }
            //Draw the leftmost string
            int VertOff = 6;
            int VertOff2 = 20;
            ECTime TimeToDraw = new ECTime(CPMSeries.GetFirstTimeIndex());
            int Last = CPMSeries.GetGPointArrayLast();
            UseString = TimeToDraw.ToLocalTimeString();
            UseString = UseString.Replace(" AM", "A");
            UseString = UseString.Replace(" PM", "P");
            UseSize = UseGraphics.MeasureString(UseString, MainTextFont);
            UseGraphics.DrawString(UseString, MainTextFont, BlackBrush, (float)(BottomLeft2D.X - (UseSize.Width/2)), (float)(BottomLeft2D.Y + (UseSize.Height / 2) + VertOff));
            UseString = TimeToDraw.ToLocalDateStringVeryShort();
            UseGraphics.DrawString(UseString, MainTextFont, BlackBrush, (float)(BottomLeft2D.X - (UseSize.Width / 2)), (float)(BottomLeft2D.Y + (UseSize.Height / 2) + VertOff2));
            //Draw the rightmost string
            TimeToDraw = new ECTime(CPMSeries.GetLastTimeIndex());
            UseString = TimeToDraw.ToLocalTimeString();
            UseString = UseString.Replace(" AM", "A");
            UseString = UseString.Replace(" PM", "P");
            UseSize = UseGraphics.MeasureString(UseString, MainTextFont);
            UseGraphics.DrawString(UseString, MainTextFont, BlackBrush, (float)(BottomRight2D.X - (UseSize.Width / 2)), (float)(BottomLeft2D.Y + (UseSize.Height / 2) + VertOff));
            // The right-hand date uses the short format and is measured for centring, while the
            // left and middle dates use the very short format.
            UseString = TimeToDraw.ToLocalDateStringShort();
            UseSize = UseGraphics.MeasureString(UseString, MainTextFont);
            UseGraphics.DrawString(UseString, MainTextFont, BlackBrush, (float)(BottomRight2D.X - (UseSize.Width / 2)), (float)(BottomLeft2D.Y + (UseSize.Height / 2) + VertOff2));
            //if we have more than two, go one third and two thirds of the way
            double EntireWidth = (TopRight2D.X - TopLeft2D.X); //total width of cube
            int lLast = CPMSeries.GetGPointArrayLast();
            if (lLast > 3)
            {
                lLast = lLast / 3;
                TimeToDraw = new ECTime(CPMSeries.GetTimeIndexAt(lLast));
                UseString = TimeToDraw.ToLocalTimeString();
                UseString = UseString.Replace(" AM", "A");
                UseString = UseString.Replace(" PM", "P");
                UseSize = UseGraphics.MeasureString(UseString, MainTextFont);
                UseGraphics.DrawString(UseString, MainTextFont, BlackBrush,
                    (float)(BottomLeft2D.X + (EntireWidth / 3) - (UseSize.Width / 2)),
                    (float)(BottomLeft2D.Y + (UseSize.Height / 2) + VertOff));
                UseString = TimeToDraw.ToLocalDateStringVeryShort();
                UseSize = UseGraphics.MeasureString(UseString, MainTextFont);
                UseGraphics.DrawString(UseString, MainTextFont, BlackBrush,
                    (float)(BottomLeft2D.X + (EntireWidth / 3) - (UseSize.Width / 2)),
                    (float)(BottomLeft2D.Y + (UseSize.Height / 2) + VertOff2));
                UseGraphics.DrawLine(DashPen, (float)(BottomLeft2D.X + (EntireWidth / 3)), (float)BottomLeft2D.Y,
                    (float)(BottomLeft2D.X + (EntireWidth / 3)), (float)TopLeft2D.Y);
                lLast = lLast * 2;
                TimeToDraw = new ECTime(CPMSeries.GetTimeIndexAt(lLast));
                UseString = TimeToDraw.ToLocalTimeString();
                UseString = UseString.Replace(" AM", "A");
                UseString = UseString.Replace(" PM", "P");
                UseSize = UseGraphics.MeasureString(UseString, MainTextFont);
                UseGraphics.DrawString(UseString, MainTextFont, BlackBrush,
                    (float)(BottomLeft2D.X + (EntireWidth * (2.0 / 3.0)) - (UseSize.Width / 2)),
                    (float)(BottomLeft2D.Y + (UseSize.Height / 2) + VertOff));
                UseString = TimeToDraw.ToLocalDateStringVeryShort();
                UseSize = UseGraphics.MeasureString(UseString, MainTextFont);
                UseGraphics.DrawString(UseString, MainTextFont, BlackBrush,
                    (float)(BottomLeft2D.X + (EntireWidth * (2.0 / 3.0)) - (UseSize.Width / 2)),
                    (float)(BottomLeft2D.Y + (UseSize.Height / 2) + VertOff2));
                UseGraphics.DrawLine(DashPen, (float)(BottomLeft2D.X + (EntireWidth * (2.0 / 3.0))), (float)BottomLeft2D.Y,
                       (float)(BottomLeft2D.X + (EntireWidth * (2.0 / 3.0))), (float)TopLeft2D.Y);
            }

        }//DrawGrid
        //--------------------------------------------------------------------/
        // 
        internal void ClearAllSeries()
        {
            // Empties all three series but keeps their enabled flags, unlike ResetToStartup.
            CPMSeries.Clear();
            Avg10Series.Clear();
            Avg1HrSeries.Clear();
        }
    }
}
