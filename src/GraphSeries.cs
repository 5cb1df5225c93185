/*
 * Keeps one named, colored series of graph points in a growable array and draws it as a line or a
 * ribbon across a plot area. AddGPointRec appends points, allocating the array on first use and
 * growing it as it fills. GPointArrayLast counts the used slots, and every scan and draw stops
 * there, so Clear can empty the series while keeping the buffer, and FreeGraphDataArray releases
 * the buffer. The min and max helpers give CPM and time ranges that a caller can pass into Draw
 * and GetNearestGraphPoint. Both of those methods use the same time-to-pixel scaling, so a mouse X
 * maps onto the drawn points.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor
{
internal class GraphSeries
{

private MainForm MForm;
/// <summary>
/// Holds the points in append order; slots at GPointArrayLast and beyond are unused, or left stale
/// after Clear.
/// </summary>
private GraphPoint[] GPointArray;
/// <summary>
/// Count of used slots, and also the index where the next point is written.
/// </summary>
private int GPointArrayLast;
private string Title;
private Color MainColor;
private bool IsEnabled;

/// <summary>
/// Private, so a series can only be built through the constructor that supplies the form, title and
/// color.
/// </summary>
private GraphSeries()
    {
    } //end

internal GraphSeries(MainForm UseForm, string UseTitle, Color UseColor)
    {

    MForm = UseForm;
    Title = UseTitle;
    MainColor = UseColor;

    } //end

/// <summary>
/// Returns 0 for an empty series, so a real time index of 0 cannot be told apart from an empty
/// series by the value alone.
/// </summary>
internal UInt64 GetFirstTimeIndex()
    {
    if (GPointArrayLast == 0)
        return (0);
    return (GPointArray[0].TimeIndex);

    } //end

internal UInt64 GetLastTimeIndex()
    {
    if (GPointArrayLast == 0)
        return (0);
    return (GPointArray[GPointArrayLast - 1].TimeIndex);

    } //end

/// <summary>
/// An index at or past the used count gives 0 rather than stale data left behind by Clear.
/// </summary>
internal UInt64 GetTimeIndexAt(int Index)
    {
    if (Index >= GPointArrayLast)
        return (0);

    return (GPointArray[Index].TimeIndex);

    } //end

internal void FreeGraphDataArray()
    {
    GPointArray = null;
    GPointArrayLast = 0;

    } //end

internal void SetEnabled(bool SetTo)
    {
    IsEnabled = SetTo;
    } //end

internal bool GetEnabled()
    {
    return (IsEnabled);
    } //end

internal string GetTitle()
    {
    return (Title);
    } //end

internal Color GetMainColor()
    {
    return (MainColor);
    } //end

internal int GetGPointArrayLast()
    {
    return (GPointArrayLast);
    } //end
///////////////////////////////////////////////////////////

internal void Clear()
    {

    // Only the count is reset; the allocated array is kept, and later adds overwrite the old
    // entries.
    GPointArrayLast = 0;

    } //end

//FreeGraphDataArray() - call instead of Clear() to save memory.

////////////////////////////////////////////////////
// Add GPoint Rec.
internal bool AddGPointRec(GraphPoint Rec)
    {

    // Allocate a new array if needed.

    if (GPointArray == null)
        {
        GPointArrayLast = 0;

        try
            {
            // Starts with room for 1440 points.
            GPointArray = new GraphPoint[60 * 24];
            }
        catch (Exception Excp)
            {
            // On allocation failure the array stays null, so the next call tries to allocate
            // again.
            MessageBox.Show("Not enough memory for the graph point arrays.\r\n"
                                                        + Excp.Message, "GeigerGraph",
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
            return (false);
            }
        } //end

    // The index is in range because the resize check below leaves at least one free slot after
    // every successful add.
    GPointArray[GPointArrayLast] = Rec;
    GPointArrayLast++;

    //Once in a while resize to fit the usage.
    if (GPointArrayLast + 1 >=
                                    GPointArray.Length)
        {
        // Increase the array size
        try
            {

            // Growth happens when only one slot is left. With 1440 slots, storing the 1439th point
            // makes GPointArrayLast+1 equal 1440, so the array grows to 5536. If the resize
            // throws, the point has already been stored and counted, but false is returned.
            Array.Resize(ref GPointArray, GPointArray.Length + 1024 * 4);
            }
        catch (Exception Excp)
            {
            MessageBox.Show("Not enough memory to resize the graph point arrays.\r\n"
                                                        + Excp.Message, "GeigerGraph",
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
            return (false);
            }

        } //end

    return (true);

    } //end

/// <summary>
/// Returns 0 for an empty series.
/// </summary>
internal int GetMaximumCPM()
    {
    int ux;
    int Largest;

    Largest = 0;

    for (ux = 0; ux < GPointArrayLast; ux++)
        {
        if (Largest < GPointArray[ux].CPM)
            Largest = GPointArray[ux].CPM;
        } //end

    return (Largest);
    } //end

internal int GetMinimumCPM()
    {
    int ux;
    int Smallest;

    // An empty series returns this starting value unchanged, so callers get 2000000000 when there
    // are no points.
    Smallest = 2000000000;

    for (ux = 0; ux < GPointArrayLast; ux++)
        {
        if (Smallest > GPointArray[ux].CPM)
            Smallest = GPointArray[ux].CPM;
        } //end

    return (Smallest);
    } //end

internal UInt64 GetMaxTimeMillisec()
    {
    int ux;
    UInt64 Largest;

    // Returns 0 for an empty series.
    Largest = 0;

    for (ux = 0; ux < GPointArrayLast; ux++)
        {
        if (Largest < GPointArray[ux].TimeMillisec)
            Largest = GPointArray[ux].TimeMillisec;
        } //end

    return (Largest);
    } //end

internal UInt64 GetMinTimeMillisec()
    {
    int ux;
    UInt64 Smallest;

    // Returned unchanged when the series is empty.
    Smallest = 1152921504606846975;

    for (ux = 0; ux < GPointArrayLast; ux++)
        {
        if (Smallest > GPointArray[ux].TimeMillisec)
            Smallest = GPointArray[ux].TimeMillisec;
        } //end

    return (Smallest);
    } //end


// MinCPM and MaxCPM are absolute values while TopLeft, TopRight,
// and BottomLeft are used to draw the points in the graph screen.

internal void Draw(Vector3 TopLeft, Vector3 TopRight, Vector3 BottomLeft,
                   Vector3 BottomRight,
                   Vector3 FrontTopLeft2D, Vector3 FrontTopRight2D,
                   Vector3 FrontBottomLeft2D, Vector3 FrontBottomRight2D,
              int MinCPM, int MaxCPM, Int64 MinTimeMillisec,
              Int64 MaxTimeMillisec,
              Graphics UseGraphics, double UseZValue)
    {

    // At least two points are needed to form one segment.
    if (GPointArrayLast < 2)
        return;


    int a;
    double nx;
    double ny;


    double UseWidth;
    double UseHeight;

    double XScale;
    double YScale;

    double ZValue;

    ZValue = UseZValue;


    UseWidth = 2;
    UseHeight = 2;

    XScale = 2;
    YScale = 2;

    try
    {

    // YScale is pixels per CPM. A 400 pixel tall area with MinCPM 10 and MaxCPM 110 gives 400/100
    // = 4, so CPM 35 lands 100 pixels above BottomLeft.Y. A range below 2 is clamped to 2, which
    // keeps the divisor from being zero.
    UseHeight = BottomLeft.Y - TopLeft.Y;
    UseWidth = MaxCPM - MinCPM;
    if (UseWidth < 2)
        UseWidth = 2;

    YScale = UseHeight / UseWidth;

    // XScale is pixels per millisecond across the plot width, computed the same way as in
    // GetNearestGraphPoint, with the time span clamped to at least 2.
    UseWidth = TopRight.X - TopLeft.X;
    UseHeight = MaxTimeMillisec - MinTimeMillisec;
    if (UseHeight < 2)
        UseHeight = 2;

    XScale = UseWidth / UseHeight;

    Point[] NewPoints;
    NewPoints = new Point[4];


    Vector3 UseVect2DArg;
    UseVect2DArg = new Vector3();

    Vector3 UseVect2DWork;
    UseVect2DWork = new Vector3();

    Vector3 UseVect3D;
    UseVect3D = new Vector3();

    Vector3 UseVect3DNext;
    UseVect3DNext = new Vector3();

    Vector3 UseVect2D;
    UseVect2D = new Vector3();

    Vector3 UseVect2DNext;
    UseVect2DNext = new Vector3();

    //Draw Lines

    SolidBrush MainColorBrush;
    MainColorBrush = new SolidBrush(MainColor);

    SolidBrush BlackBrush;
    BlackBrush = new SolidBrush(Color.Black);

    Pen UsePen;



        // Above depth 1.5, segments are filled ribbons outlined in black; otherwise they are plain
        // lines in the series color.
        if (ZValue > 1.5)
            {
            UsePen = new Pen(BlackBrush, 1.0F);
            }
        else
            {
            UsePen = new Pen(MainColorBrush, 1.0F);
            }

        UsePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;


    // Each pass handles the segment from point a to point a+1, so the loop runs GPointArrayLast-1
    // times.
    for (a = 0; a + 1 < GPointArrayLast; a++)
        {

        ny = GPointArray[a].CPM - MinCPM;
        ny = BottomLeft.Y - (ny * YScale);

        UseVect3D.Y = ny;

        // TimeMillisec is cast to signed, so a point earlier than MinTimeMillisec gives a negative
        // offset instead of wrapping around.
        nx = (Int64)GPointArray[a].TimeMillisec - MinTimeMillisec;
        nx = TopLeft.X + (nx * XScale);

        UseVect3D.X = nx;


        ny = GPointArray[a + 1].CPM - MinCPM;
        ny = BottomLeft.Y - (ny * YScale);

        UseVect3DNext.Y = ny;

        nx = (Int64)GPointArray[a + 1].TimeMillisec - MinTimeMillisec;
        nx = TopLeft.X + (nx * XScale);

        UseVect3DNext.X = nx;


        //Bottom Z for 3D
        UseVect3D.Z = 0;

        UseVect3DNext.Z = 0;

        UseVect2DWork.X = UseVect3D.X;
        UseVect2DWork.Y = UseVect3D.Y;

        UseVect2D.X = UseVect3DNext.X;
        UseVect2D.Y = UseVect3DNext.Y;

        // Copies of the two flat points get the depth ZValue and are projected; the projected pair
        // forms the far edge of the segment and the unprojected pair the near edge.
        UseVect2DWork.Z = ZValue;
        UseVect2D.Z = ZValue;

        Utility.ProjectToOrtho2D(UseVect2DWork, ref UseVect2DArg);
        Utility.ProjectToOrtho2D(UseVect2D, ref UseVect2DNext);

        //Don't draw when empty.
        if (!(UseVect3DNext.X < TopLeft.X - 25) &&
            !(UseVect3DNext.X > TopRight.X + 25) &&
            !(UseVect3DNext.Y < 0) &&
            !(UseVect3DNext.Y > 8000) &&
            !(UseVect3D.X < 0) &&
            !(UseVect3D.X > 8000) &&
            !(UseVect3D.Y < 0) &&
            !(UseVect3D.Y > 8000))
            {
            // Reached only when both points pass the bounds check above. The corners are ordered
            // far start, far end, near end, near start, so the outline does not cross itself.
            NewPoints[0].X = (int)Math.Round(UseVect2DArg.X);
            NewPoints[0].Y = (int)Math.Round(UseVect2DArg.Y);

            NewPoints[1].X = (int)Math.Round(UseVect2DNext.X);
            NewPoints[1].Y = (int)Math.Round(UseVect2DNext.Y);

            NewPoints[2].X = (int)Math.Round(UseVect3DNext.X);
            NewPoints[2].Y = (int)Math.Round(UseVect3DNext.Y);

            NewPoints[3].X = (int)Math.Round(UseVect3D.X);
            NewPoints[3].Y = (int)Math.Round(UseVect3D.Y);

            if (ZValue > 1.5)
                {
                UseGraphics.FillPolygon(MainColorBrush,
                        NewPoints, System.Drawing.Drawing2D.FillMode.Alternate);
                UseGraphics.DrawPolygon(UsePen, NewPoints);
                }
            else
                {
                // DrawLines leaves the path open, so the edge from near start back to far start is
                // not drawn.
                UseGraphics.DrawLines(UsePen, NewPoints);
                }
            }

        } //end loop


    } //end try
    catch (Exception Excp)
    {
    // Any exception shows this message and ends drawing for all remaining segments.
    MessageBox.Show("Error: There is a bug in GraphSeries.Draw().\r\n"
                                                + Excp.Message, "GeigerGraph",
                     MessageBoxButtons.OK, MessageBoxIcon.Error);

    return;
    } //end catch


    } //end sub

// Get the next graph point to the right of the mouse click.

internal GraphPoint GetNearestGraphPoint(int MouseX, Vector3 TopLeft,
              Vector3 TopRight, 
              Int64 MinTimeMillisec, Int64 MaxTimeMillisec)
    {

    GraphPoint ReturnRec;
    ReturnRec = new GraphPoint();


    // A CPM of -1 marks that no point was found; callers check for it before using the record.
    if (GPointArrayLast < 2)
        {
        ReturnRec.CPM = -1;
        return(ReturnRec);
        }


    double XScale;
    double nx;

    double UseWidth;
    double UseHeight;


    XScale = 2;

    try
    {

    UseWidth = TopRight.X - TopLeft.X;
    UseHeight = MaxTimeMillisec - MinTimeMillisec;
    if (UseHeight < 2)
        UseHeight = 2;

    XScale = UseWidth / UseHeight;

    int Ux;
    Int64 De;

    for (Ux = 0; Ux < GPointArrayLast; Ux++)
        {

        // Uses the same offset and XScale as Draw, truncated to a whole pixel.
        nx = (Int64)GPointArray[Ux].TimeMillisec - MinTimeMillisec;
        nx = (Int64)(TopLeft.X + (nx * XScale));

        De = (Int64)nx;

        // Points at negative screen X are ignored, and the first point strictly right of MouseX
        // wins: with points at pixels 100, 150 and 200, a click at 150 returns the one at 200.
        if (De >= 0)
        if ((int)De > MouseX)
            {
            return (GPointArray[Ux]);
            }
        } //end loop


    ReturnRec.CPM = -1;
    return(ReturnRec);
    } //end try
    catch (Exception)
    {
    // Any exception is reported the same way as finding no match.
    ReturnRec.CPM = -1;
    return(ReturnRec);
    } //end catch


    } //end sub

} // end class


} //end namespace
