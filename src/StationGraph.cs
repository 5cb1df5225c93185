/*
 * Draws a station's count history as a pseudo-3D chart onto a supplied Graphics. The chart has a
 * rectangular back plane with a shallow yellow ledge along its left and bottom edges, plus a
 * title, legend, footer, axis labels, a dashed grid and three data series. UpdateGraphData refills
 * the three GraphSeries from the station's record arrays. Draw then reads their extents to choose
 * the CPM and time bounds, and passes the same corner geometry to each series. The brushes and pen
 * made in the constructor are shared by every Draw call until FreeEverything disposes them and
 * clears IsEnabled. After that, Draw, DrawLegend, DrawGrid and UpdateGraphData return without
 * doing anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace TelvoTor
{
	internal class StationGraph
	{
		/// <summary>
		/// The owning form, used for its GlobalProps settings and passed to each series.
		/// </summary>
		private MainForm MForm = null;
		/// <summary>
		/// Gate checked by Draw, DrawLegend, DrawGrid and UpdateGraphData; set only at the end of
		/// the public constructor and cleared by FreeEverything.
		/// </summary>
		private bool IsEnabled = false;
		
		private SolidBrush BlackBrush = null;
		private SolidBrush YellowBrush = null;
		private SolidBrush RedBrush = null;
		private SolidBrush GreenBrush = null;
		private Pen LinePen = null;

		/// <summary>
		/// World-space corners of the plot: the four plain corners sit at Z 0, and the Front ones
		/// copy their X and Y at Z 10 to give the ledge its depth. Draw rewrites them on each call
		/// from the current size.
		/// </summary>
		private Vector3 TopLeft = new Vector3(), TopRight = new Vector3(), BottomLeft = new Vector3(), BottomRight = new Vector3(), FrontTopLeft = new Vector3(), FrontTopRight = new Vector3(), FrontBottomLeft = new Vector3(), FrontBottomRight = new Vector3();

		/// <summary>
		/// Screen positions of the corners, written by Utility.ProjectToOrtho2D in Draw and read by
		/// DrawGrid, so DrawGrid depends on Draw having filled them first.
		/// </summary>
		private Vector3 TopLeft2D = new Vector3(), TopRight2D = new Vector3(), BottomLeft2D = new Vector3(), BottomRight2D = new Vector3();
		private Vector3 FrontTopLeft2D = new Vector3(), FrontTopRight2D = new Vector3(), FrontBottomLeft2D = new Vector3(), FrontBottomRight2D = new Vector3();

		/// <summary>
		/// Internal so callers can enable or disable each series; CPMSeries alone also supplies the
		/// time bounds and the time labels.
		/// </summary>
		internal GraphSeries CPMSeries = null;
		internal GraphSeries Avg10Series = null;
		internal GraphSeries Avg1HrSeries = null;

		private string Footer = "";
		private string MainTitle = "Radiation Counts";

		/// <summary>
		/// Private so a graph cannot be made without a form; this constructor leaves IsEnabled
		/// false.
		/// </summary>
		private StationGraph()
		{
		}

		internal StationGraph(MainForm UseForm)
		{
			MForm = UseForm;

			BlackBrush = new SolidBrush(Color.Black);
			YellowBrush = new SolidBrush(Color.Yellow);
			RedBrush = new SolidBrush(Color.Red);
			GreenBrush = new SolidBrush(Color.Green);

			LinePen = new Pen(BlackBrush, 1);
			LinePen.DashStyle = DashStyle.Solid;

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

			// These titles are what the legend prints, and these colors are the legend swatch
			// colors read back through GetMainColor.
			CPMSeries = new GraphSeries(MForm, "1 Min", Color.Red);
			Avg10Series = new GraphSeries(MForm, "10 Min", Color.Green);
			Avg1HrSeries = new GraphSeries(MForm, "1 Hr", Color.Yellow);

			CPMSeries.SetEnabled(true);
			Avg10Series.SetEnabled(true);
			Avg1HrSeries.SetEnabled(true);

			// Enabled last, after every brush and series exists, since the drawing methods
			// dereference them once this is true.
			IsEnabled = true;
		}

		/// <summary>
		/// Disposes the shared brushes and pen and nulls them, so a second call does nothing.
		/// Clearing IsEnabled first keeps Draw and the helpers away from the released objects. The
		/// series themselves are left untouched.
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

		internal void SetMainTitle(string SetTo)
		{
			MainTitle = SetTo;
		}

		internal void SetFooter(string SetTo)
		{
			Footer = SetTo;
		}

		/// <summary>
		/// Fixes the corner geometry from Width and Height, then paints the background and frame,
		/// then the title, legend, footer and axis captions. It then computes rounded CPM bounds
		/// and the time span, draws the grid, and draws each enabled series over it. Any exception
		/// is shown in a message box instead of reaching the caller.
		/// </summary>
		internal void Draw(int Width, int Height, Graphics UseGraphics, CysaNiaStation Station, bool ShowDateYear)
		{
			if (!IsEnabled) return;

			// Sizes below 10 are raised to 10, so the gradient's two end points at Y 0 and Y
			// Height never coincide.
			if (Width < 10) Width = 10;
			if (Height < 10) Height = 10;

			LinearGradientBrush UseFillBrush = null;

			try
			{
				// These GDI objects are created per call and released in the inner finally.
				SolidBrush WhiteBrush = new SolidBrush(Color.White);
				SolidBrush BlueBrush = new SolidBrush(Color.Blue);

				Font UseFont1 = new Font("Times New Roman", 18, FontStyle.Bold, GraphicsUnit.Pixel);
				Font UseFont2 = new Font(FontFamily.GenericSansSerif, 11, FontStyle.Regular, GraphicsUnit.Pixel);
				Font UseFont3 = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold, GraphicsUnit.Pixel);

				Pen DashPen = new Pen(BlackBrush, 1);
				DashPen.DashStyle = DashStyle.Dash;

				Pen WhitePen = new Pen(WhiteBrush, 1);
				WhitePen.DashStyle = DashStyle.Solid;
				
				int CenterX = Width >> 1;
				// A white background gets a plain fill; otherwise a vertical gradient runs from
				// white at the top to cornflower blue at the bottom.
				bool WhiteBackground = MForm.GlobalProps.GetGraphUseWhiteBackground();
				if (!WhiteBackground)
				{
					try
					{
						UseFillBrush = new LinearGradientBrush(new Point(CenterX, 0), new Point(CenterX, Height),
							Color.White, Color.CornflowerBlue);
					}
					catch (Exception E)
					{
						// A failure while building the gradient ends the call before anything is
						// drawn.
						MessageBox.Show("Error: There is an error with the Gradient brush in StationGraph.Draw()." + Environment.NewLine + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}

					if (UseFillBrush == null) return;
				}

				Pen TextBlackPen = new Pen(Brushes.Black);
				TextBlackPen.Width = 1;

				Font UseFont4 = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold, GraphicsUnit.Pixel);

				try
				{
					// Margins are 50 px left for CPM labels and the rotated caption, 64 px right
					// for the legend, 30 px top for the title, and 70 px bottom for time labels
					// and the footer. Example: a 600 by 400 area gives a back plane from (50, 30)
					// to (536, 330).
					int LeftOffset = 50;
					TopLeft.X = LeftOffset;
					TopLeft.Y = 30;
					TopLeft.Z = 0;

					TopRight.X = Width - 64;
					TopRight.Y = 30;
					TopRight.Z = 0;

					BottomLeft.X = LeftOffset;
					BottomLeft.Y = Height - 70;
					BottomLeft.Z = 0;

					BottomRight.X = Width - 64;
					BottomRight.Y = Height - 70;
					BottomRight.Z = 0;

					double FrontDepth = 10;
					FrontTopLeft.X = TopLeft.X;
					FrontTopLeft.Y = TopLeft.Y;
					FrontTopLeft.Z = FrontDepth;

					FrontTopRight.X = TopRight.X;
					FrontTopRight.Y = TopRight.Y;
					FrontTopRight.Z = FrontDepth;

					FrontBottomLeft.X = BottomLeft.X;
					FrontBottomLeft.Y = BottomLeft.Y;
					FrontBottomLeft.Z = FrontDepth;

					FrontBottomRight.X = BottomRight.X;
					FrontBottomRight.Y = BottomRight.Y;
					FrontBottomRight.Z = FrontDepth;

					//Calculate vector projection to 2D orthographic screen
					Utility.ProjectToOrtho2D(TopRight, ref TopRight2D);
					Utility.ProjectToOrtho2D(TopLeft, ref TopLeft2D);
					Utility.ProjectToOrtho2D(BottomLeft, ref BottomLeft2D);
					Utility.ProjectToOrtho2D(BottomRight, ref BottomRight2D);

					Utility.ProjectToOrtho2D(FrontTopLeft, ref FrontTopLeft2D);
					Utility.ProjectToOrtho2D(FrontTopRight, ref FrontTopRight2D);
					Utility.ProjectToOrtho2D(FrontBottomLeft, ref FrontBottomLeft2D);
					Utility.ProjectToOrtho2D(FrontBottomRight, ref FrontBottomRight2D);

					if (WhiteBackground)
					{
						UseGraphics.FillRectangle(WhiteBrush, 0, 0, Width, Height);
					}
					else
					{
						UseGraphics.FillRectangle(UseFillBrush, 0, 0, Width, Height);
					}

					// Only the back rectangle is outlined here; the ledge edges come from the two
					// polygons below.
					UseGraphics.DrawLine(LinePen, (float)TopLeft2D.X, (float)TopLeft2D.Y, (float)TopRight2D.X, (float)TopRight2D.Y);
					UseGraphics.DrawLine(LinePen, (float)TopRight2D.X, (float)TopRight2D.Y, (float)BottomRight2D.X, (float)BottomRight2D.Y);
					UseGraphics.DrawLine(LinePen, (float)BottomRight2D.X, (float)BottomRight2D.Y, (float)BottomLeft2D.X, (float)BottomLeft2D.Y);
					UseGraphics.DrawLine(LinePen, (float)BottomLeft2D.X, (float)BottomLeft2D.Y, (float)TopLeft2D.X, (float)TopLeft2D.Y);

					// The first polygon joins the back and front left edges into the left ledge;
					// the array is then reused for the bottom ledge between the two bottom edges.
					Point[] FillPoint = new Point[4];
					FillPoint[0].X = (int)Math.Round(TopLeft2D.X);
					FillPoint[0].Y = (int)Math.Round(TopLeft2D.Y);
					FillPoint[1].X = (int)Math.Round(FrontTopLeft2D.X);
					FillPoint[1].Y = (int)Math.Round(FrontTopLeft2D.Y);
					FillPoint[2].X = (int)Math.Round(FrontBottomLeft2D.X);
					FillPoint[2].Y = (int)Math.Round(FrontBottomLeft2D.Y);
					FillPoint[3].X = (int)Math.Round(BottomLeft2D.X);
					FillPoint[3].Y = (int)Math.Round(BottomLeft2D.Y);

					UseGraphics.FillPolygon(YellowBrush, FillPoint, System.Drawing.Drawing2D.FillMode.Alternate);
					UseGraphics.DrawPolygon(LinePen, FillPoint);

					FillPoint[0].X = (int)Math.Round(BottomLeft2D.X);
					FillPoint[0].Y = (int)Math.Round(BottomLeft2D.Y);
					FillPoint[1].X = (int)Math.Round(FrontBottomLeft2D.X);
					FillPoint[1].Y = (int)Math.Round(FrontBottomLeft2D.Y);
					FillPoint[2].X = (int)Math.Round(FrontBottomRight2D.X);
					FillPoint[2].Y = (int)Math.Round(FrontBottomRight2D.Y);
					FillPoint[3].X = (int)Math.Round(BottomRight2D.X);
					FillPoint[3].Y = (int)Math.Round(BottomRight2D.Y);

					UseGraphics.FillPolygon(YellowBrush, FillPoint, System.Drawing.Drawing2D.FillMode.Alternate);
					UseGraphics.DrawPolygon(LinePen, FillPoint);

					SizeF WidthHeight = UseGraphics.MeasureString(MainTitle, UseFont1);
					// Centers the title over the projected bottom edge: that edge's midpoint minus
					// half the measured text width.
					int X = (int)(BottomLeft2D.X + ((BottomRight2D.X - BottomLeft2D.X) / 2.0) - WidthHeight.Width / 2.0f);
					UseGraphics.DrawString(MainTitle, UseFont1, BlackBrush, X, 4);

					if (Station != null)
					{
						// X is advanced past the title's measured width, so the red Simulation
						// badge starts 4 px to the right of the title.
						if (Station.IsSimulation())
						{
							X += (int)(WidthHeight.Width + 4.0f);
							WidthHeight = UseGraphics.MeasureString("Simulation", UseFont1);
							UseGraphics.FillRectangle(RedBrush, X, 4, WidthHeight.Width + 4, 20);
							UseGraphics.DrawRectangle(TextBlackPen, X, 4, WidthHeight.Width + 4, 20);
							UseGraphics.DrawString("Simulation", UseFont1, BlackBrush, X + 4, 4);
						}
					}

					// The legend hangs 4 px right of the projected top-right corner, inside the 64
					// px right margin.
					DrawLegend((int)TopRight2D.X + 4, (int)TopRight2D.Y, UseGraphics, BlackBrush, WhiteBrush, UseFont2, LinePen);

					WidthHeight = UseGraphics.MeasureString(Footer, UseFont2);
					int Y = Height - 19;
					UseGraphics.DrawRectangle(TextBlackPen, 1, Y, WidthHeight.Width + 4, 17);
					UseGraphics.DrawString(Footer, UseFont2, BlackBrush, 4, Y + 2);

					// The X midpoint comes from the unprojected corners, and DrawString puts the
					// text's left edge there, not its center. The caption sits 28 px below the
					// front bottom edge.
					X = (int)(BottomLeft.X + ((BottomRight.X - BottomLeft.X) / 2.0));
					UseGraphics.DrawString("Time", UseFont3, BlackBrush, X, (int)(FrontBottomLeft2D.Y + 28));

					// The CPM caption is rotated 270 degrees and centered at X 10, halfway down
					// the back plane.
					Y = (int)(TopLeft.Y + (BottomLeft.Y - TopLeft.Y) / 2.0);
					DrawStringAtAngle("CPM", 10, Y, UseFont3, 270.0f, BlackBrush, UseGraphics);

					// Rounds the bounds outward to the grid step: the minimum goes down to a
					// multiple, and the maximum goes up past the next multiple, with at least 15
					// counts of span. Example: data from 23 to 87 has range 64, so the step is 10
					// and the bounds become 20 and 90. Data from 10 to 12 gives step 5 and bounds
					// 10 and 15, widened to 20.
					int MaxCPM = GetMaxCPM();
					int MinCPM = GetMinCPM();
					// GetMinCPM starts at 2000000000, so a value this large means no series
					// reported anything lower, and the axis then starts at 0.
					if (MinCPM > 1000000000) MinCPM = 0;
					int VerticalOffset = GetVerticalOffset(MaxCPM - MinCPM);
					MinCPM /= VerticalOffset;
					MinCPM *= VerticalOffset;
					MaxCPM /= VerticalOffset;
					MaxCPM = ((MaxCPM * VerticalOffset) + VerticalOffset);
					if (MaxCPM - MinCPM < 15) MaxCPM += VerticalOffset;

					long MinTimeMillisec = GetMinTimeMillisec();
					long MaxTimeMillisec = GetMaxTimeMillisec();
					DrawGrid(MinCPM, MaxCPM, MinTimeMillisec, MaxTimeMillisec, UseGraphics, BlackBrush, WhiteBrush, UseFont2, LinePen, DashPen, ShowDateYear);

					// Every series gets the same world corners, projected front corners, bounds
					// and Z depth from settings, so all of them share one scale.
					if (CPMSeries.GetEnabled())
					{
						CPMSeries.Draw(TopLeft, TopRight, BottomLeft, BottomRight, FrontTopLeft2D, FrontTopRight2D, FrontBottomLeft2D, FrontBottomRight2D, MinCPM, MaxCPM, MinTimeMillisec, MaxTimeMillisec, UseGraphics, MForm.GlobalProps.GetMainGraphZDepth());
					}
					if (Avg10Series.GetEnabled())
					{
						Avg10Series.Draw(TopLeft, TopRight, BottomLeft, BottomRight, FrontTopLeft2D, FrontTopRight2D, FrontBottomLeft2D, FrontBottomRight2D, MinCPM, MaxCPM, MinTimeMillisec, MaxTimeMillisec, UseGraphics, MForm.GlobalProps.GetMainGraphZDepth());
					}
					if (Avg1HrSeries.GetEnabled())
					{
						Avg1HrSeries.Draw(TopLeft, TopRight, BottomLeft, BottomRight, FrontTopLeft2D, FrontTopRight2D, FrontBottomLeft2D, FrontBottomRight2D, MinCPM, MaxCPM, MinTimeMillisec, MaxTimeMillisec, UseGraphics, MForm.GlobalProps.GetMainGraphZDepth());
					}

					// The notice box is right-aligned 9 px from the edge, on the same bottom strip
					// as the footer.
					Y = Height - 20;
					string UseString = ("© Torradex 2013 ");
					WidthHeight = UseGraphics.MeasureString(UseString, UseFont4);
					X = Width - ((int)WidthHeight.Width) - 9;
					UseGraphics.FillRectangle(YellowBrush, X, Y, WidthHeight.Width + 6, 18);
					UseGraphics.DrawRectangle(TextBlackPen, X, Y, WidthHeight.Width + 6, 18);
					UseGraphics.DrawString(UseString, UseFont4, BlackBrush, X + 2, Y + 1);
				}
				finally
				{
					// The gradient brush exists only when the background is not white, so it is
					// released only then.
					if (!WhiteBackground) UseFillBrush.Dispose();
					UseFillBrush = null;
					TextBlackPen.Dispose();
					UseFont4.Dispose();
					WhiteBrush.Dispose();
					BlueBrush.Dispose();
					UseFont1.Dispose();
					UseFont2.Dispose();
					UseFont3.Dispose();
					DashPen.Dispose();
					WhitePen.Dispose();
				}
			}
			catch (Exception E)
			{
				// Errors from the whole drawing pass end here, and whatever was drawn before the
				// error stays on the surface.
				MessageBox.Show("Error: There is a bug in CysaNiaGraph.Draw()." + Environment.NewLine + E.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Counts the series whose GetEnabled is true, from 0 to 3; DrawLegend sizes its box from
		/// this count.
		/// </summary>
		private int CountEnabledSeries()
		{
			int Count = 0;

			if (CPMSeries.GetEnabled()) Count++;
			if (Avg10Series.GetEnabled()) Count++;
			if (Avg1HrSeries.GetEnabled()) Count++;

			return Count;
		}

		/// <summary>
		/// Draws a fixed 52 px wide box with a black shadow offset by 3 px. Inside it, each enabled
		/// series gets one swatch and title, in the order 1 Min, 10 Min, 1 Hr. Each row sits one
		/// text line plus 2 px below the previous one.
		/// </summary>
		private void DrawLegend(int X, int Y, Graphics UseGraphics, SolidBrush BlackBrush, SolidBrush WhiteBrush, Font MainTextFont, Pen LinePen)
		{
			if (!IsEnabled) return;

			int NumActiveSeries = CountEnabledSeries();
			if (NumActiveSeries == 0) return;

			// Any sample string gives the font's line height, which sets the row pitch.
			SizeF WidthHeight = UseGraphics.MeasureString("Any text", MainTextFont);

			int LegendWidth = 52;
			// Example: a measured line height of 13 px with three enabled series gives 3 × 15 + 6
			// = 51 px.
			int LegendHeight = (int)(NumActiveSeries * (WidthHeight.Height + 2))	//NumItems * (Brush.Size + Padding)
				+ 6;	//BrushPad

			UseGraphics.FillRectangle(BlackBrush, X + 3, Y + 3, LegendWidth, LegendHeight);
			UseGraphics.FillRectangle(WhiteBrush, X, Y, LegendWidth, LegendHeight);
			UseGraphics.DrawRectangle(LinePen, X, Y, LegendWidth, LegendHeight);

			int BrushSize = 8;
			int Padding = 2;
			int BrushLW = 2;
			int TextX = X + Padding + BrushLW;
			int TextY = Y + 4 + Padding;

			if (CPMSeries.GetEnabled())
			{
				// A temporary brush per swatch, disposed right after the fill.
				SolidBrush UseBrush = new SolidBrush(CPMSeries.GetMainColor());
				UseGraphics.FillRectangle(UseBrush, TextX, TextY, BrushSize, BrushSize);
				UseBrush.Dispose();
				UseGraphics.DrawRectangle(LinePen, TextX, TextY, BrushSize, BrushSize);
				// The text is raised by the padding so it lines up with the 8 px swatch.
				UseGraphics.DrawString(CPMSeries.GetTitle(), MainTextFont, BlackBrush, TextX + (BrushSize + Padding), TextY - Padding);
				TextY += ((int)WidthHeight.Height + Padding);
			}

			if (Avg10Series.GetEnabled())
			{
				SolidBrush UseBrush = new SolidBrush(Avg10Series.GetMainColor());
				UseGraphics.FillRectangle(UseBrush, TextX, TextY, BrushSize, BrushSize);
				UseBrush.Dispose();
				UseGraphics.DrawRectangle(LinePen, TextX, TextY, BrushSize, BrushSize);
				UseGraphics.DrawString(Avg10Series.GetTitle(), MainTextFont, BlackBrush, TextX + (BrushSize + Padding), TextY - Padding);
				TextY += ((int)WidthHeight.Height + Padding);
			}

			if (Avg1HrSeries.GetEnabled())
			{
				SolidBrush UseBrush = new SolidBrush(Avg1HrSeries.GetMainColor());
				UseGraphics.FillRectangle(UseBrush, TextX, TextY, BrushSize, BrushSize);
				UseBrush.Dispose();
				UseGraphics.DrawRectangle(LinePen, TextX, TextY, BrushSize, BrushSize);
				UseGraphics.DrawString(Avg1HrSeries.GetTitle(), MainTextFont, BlackBrush, TextX + (BrushSize + Padding), TextY - Padding);
				TextY += ((int)WidthHeight.Height + Padding);
			}
		}

		/// <summary>
		/// Moves the origin to the given center, rotates, and draws the text centered on that
		/// origin. ResetTransform then sets the transform to identity, not to whatever it was
		/// before the call.
		/// </summary>
		private void DrawStringAtAngle(string InString, int CenterX, int CenterY, Font UseFont, float Angle, SolidBrush UseBrush, Graphics UseGraphics)
		{
			UseGraphics.TranslateTransform(CenterX, CenterY);
			UseGraphics.RotateTransform(Angle);
			SizeF StrSize = UseGraphics.MeasureString(InString, UseFont);
			UseGraphics.DrawString(InString, UseFont, UseBrush, -(StrSize.Width / 2.0f), -(StrSize.Height / 2.0f));
			UseGraphics.ResetTransform();
		}

		/// <summary>
		/// Starts at 10, so the top of the axis is never below 10. CPMSeries is always included;
		/// the averaged series count only when enabled.
		/// </summary>
		private int GetMaxCPM()
		{
			int MaxCPM = 10;
			int Temp = MaxCPM;
			Temp = CPMSeries.GetMaximumCPM();
			if (MaxCPM < Temp) MaxCPM = Temp;

			if (Avg10Series.GetEnabled())
			{
				Temp = Avg10Series.GetMaximumCPM();
				if (MaxCPM < Temp) MaxCPM = Temp;
			}

			if (Avg1HrSeries.GetEnabled())
			{
				Temp = Avg1HrSeries.GetMaximumCPM();
				if (MaxCPM < Temp) MaxCPM = Temp;
			}

			return MaxCPM;
		}

		/// <summary>
		/// Mirror of GetMaxCPM, starting from 2000000000; Draw treats a result above one billion as
		/// no data.
		/// </summary>
		private int GetMinCPM()
		{
			int MinCPM = 2000000000;
			int Temp = MinCPM;
			Temp = CPMSeries.GetMinimumCPM();
			if (MinCPM > Temp) MinCPM = Temp;

			if (Avg10Series.GetEnabled())
			{
				Temp = Avg10Series.GetMinimumCPM();
				if (MinCPM > Temp) MinCPM = Temp;
			}

			if (Avg1HrSeries.GetEnabled())
			{
				Temp = Avg1HrSeries.GetMinimumCPM();
				if (MinCPM > Temp) MinCPM = Temp;
			}

			return MinCPM;
		}

		/// <summary>
		/// Lower end of the time axis, taken from CPMSeries alone; the averaged series are plotted
		/// against this same span.
		/// </summary>
		internal long GetMinTimeMillisec()
		{
			long Result = 0;

			Result = (long)CPMSeries.GetMinTimeMillisec();

			if (Result >= 1152921504606846975)		//Indicates nothing added yet
			{
				Result = 0;
			}
			return Result;
		}

		/// <summary>
		/// Upper end of the time axis, taken from CPMSeries alone and passed through without any
		/// empty-series check.
		/// </summary>
		internal long GetMaxTimeMillisec()
		{
			long Result = 0;

			Result = (long)CPMSeries.GetMaxTimeMillisec();

			return Result;
		}

		/// <summary>
		/// Picks the grid step from the CPM span using rising thresholds. Each test overrides the
		/// one before, so the last true test wins. Example: range 64 gives 10, range 2000 gives
		/// 250, and range 20000 gives 2500.
		/// </summary>
		private int GetVerticalOffset(int Range)
		{
			int Offset = 5;

			if (Range > 40) Offset = 10;
			if (Range > 100) Offset = 25;
			if (Range > 500) Offset = 100;
			if (Range > 1000) Offset = 250;
			if (Range > 3000) Offset = 1000;
			if (Range > 10000) Offset = 2500;

			return Offset;
		}

		/// <summary>
		/// Labels the CPM axis at its maximum, its minimum and each grid step, and draws dashed
		/// grid lines on the back plane with diagonals to the front edge. It then labels the time
		/// axis at both ends and, when there are more than three points, at one third and two
		/// thirds of the width.
		/// </summary>
		private void DrawGrid(int MinCPM, int MaxCPM, long MinTimeMillisec, long MaxTimeMillisec, Graphics UseGraphics, SolidBrush BlackBrush, SolidBrush WhiteBrush, Font MainTextFont, Pen LinePen, Pen DashPen, bool ShowDateYear)
		{
			if (!IsEnabled) return;

			// The bound labels sit left of the front-left edge, vertically centered on the front
			// top and front bottom.
			string CPMText = MaxCPM.ToString("N0");
			SizeF WidthHeight = UseGraphics.MeasureString(CPMText, MainTextFont);
			UseGraphics.DrawString(CPMText, MainTextFont, BlackBrush, (float)(FrontTopLeft2D.X - WidthHeight.Width - 4), (float)(FrontTopLeft2D.Y - (WidthHeight.Height / 2.0)));

			CPMText = MinCPM.ToString("N0");
			WidthHeight = UseGraphics.MeasureString(CPMText, MainTextFont);
			UseGraphics.DrawString(CPMText, MainTextFont, BlackBrush, (float)(FrontTopLeft2D.X - WidthHeight.Width - 4), (float)(FrontBottomLeft2D.Y - (WidthHeight.Height / 2.0)));

			// The step is recomputed from the already rounded span, so it can move up a tier.
			// Example: data from 0 to 100 gives step 10 and bounds 0 and 110 in Draw, but a span
			// of 110 here gives step 25, with ticks at 0, 25, 50 and 75.
			int Range = MaxCPM - MinCPM;
			int VerticalOffset = GetVerticalOffset(Range);
			int HalfOffset = VerticalOffset >> 1;
			// VerticalStep is pixels per CPM, taken from the front edge height; VScale is kept at
			// least 1 so the division is never by zero.
			double Height = FrontBottomLeft2D.Y - FrontTopLeft2D.Y;
			double VScale = MaxCPM - MinCPM;
			if (VScale < 1) VScale = 1;
			double VerticalStep = (Height) / (VScale);
			int N;
			int RawY;
			double CurY;
			// Ticks stop once one lies within half a step of the maximum, so they do not crowd the
			// maximum's own label. Example: with bounds 20 and 90 and step 10, ticks run from 20
			// to 80; at 90, the test 95 ≥ 90 ends the loop. The 1000 cap bounds the loop whatever
			// the inputs are.
			for (N = 0; N < 1000; N++)
			{
				RawY = MinCPM + (N * VerticalOffset);
				if (RawY + HalfOffset >= MaxCPM) break;
				// The back and front positions use the same step, each measured from its own
				// bottom edge; the second dashed line is the diagonal across the left ledge.
				CurY = BottomLeft2D.Y - ((RawY - MinCPM) * VerticalStep);
				double DepthCurY = FrontBottomLeft2D.Y - ((RawY - MinCPM) * VerticalStep);

				CPMText = RawY.ToString("N0");
				WidthHeight = UseGraphics.MeasureString(CPMText, MainTextFont);
				UseGraphics.DrawString(CPMText, MainTextFont, BlackBrush, (float)(FrontTopLeft2D.X - WidthHeight.Width - 4), (float)(DepthCurY - (WidthHeight.Height / 2.0)));

				UseGraphics.DrawLine(DashPen, (float)TopLeft2D.X, (float)CurY, (float)TopRight2D.X, (float)CurY);
				UseGraphics.DrawLine(DashPen, (float)FrontTopLeft2D.X, (float)DepthCurY, (float)TopLeft2D.X, (float)CurY);
			}

			// The left end shows the first point of CPMSeries, with the time on one line and the
			// date 14 px below it. AM and PM are shortened to A and P to save width.
			ECTime UseTime = new ECTime(CPMSeries.GetFirstTimeIndex());

			CPMText = UseTime.ToLocalTimeString();
			CPMText = CPMText.Replace(" AM", "A");
			CPMText = CPMText.Replace(" PM", "P");
			WidthHeight = UseGraphics.MeasureString(CPMText, MainTextFont);
			int Y1 = 6;
			int Y2 = 20;
			UseGraphics.DrawString(CPMText, MainTextFont, BlackBrush, (float)(BottomLeft2D.X - (WidthHeight.Width / 2.0)), (float)(BottomLeft2D.Y + (WidthHeight.Height / 2.0) + Y1));
			// ShowDateYear chooses the short date form over the very short one.
			if (ShowDateYear)
			{
				CPMText = UseTime.ToLocalDateStringShort();
			}
			else
			{
				CPMText = UseTime.ToLocalDateStringVeryShort();
			}
			WidthHeight = UseGraphics.MeasureString(CPMText, MainTextFont);
			UseGraphics.DrawString(CPMText, MainTextFont, BlackBrush, (float)(BottomLeft2D.X - (WidthHeight.Width / 2.0)), (float)(BottomLeft2D.Y + (WidthHeight.Height / 2.0) + Y2));

			// The right end labels the last point; its date uses the short form whatever
			// ShowDateYear is.
			UseTime = new ECTime(CPMSeries.GetLastTimeIndex());
			CPMText = UseTime.ToLocalTimeString();
			CPMText = CPMText.Replace(" AM", "A");
			CPMText = CPMText.Replace(" PM", "P");
			WidthHeight = UseGraphics.MeasureString(CPMText, MainTextFont);
			UseGraphics.DrawString(CPMText, MainTextFont, BlackBrush, (float)(BottomRight2D.X - (WidthHeight.Width / 2.0)), (float)(BottomLeft2D.Y + (WidthHeight.Height / 2.0) + Y1));
			CPMText = UseTime.ToLocalDateStringShort();
			WidthHeight = UseGraphics.MeasureString(CPMText, MainTextFont);
			UseGraphics.DrawString(CPMText, MainTextFont, BlackBrush, (float)(BottomRight2D.X - (WidthHeight.Width / 2.0)), (float)(BottomLeft2D.Y + (WidthHeight.Height / 2.0) + Y2));

			// The back plane's projected width, used to place the one-third and two-thirds labels.
			double Width = TopRight2D.X - TopLeft2D.X;
			// The labels take their times from the points at one third and two thirds of the index
			// range, but are placed at fixed thirds of the width. They match the axis only as far
			// as the points are evenly spaced in time.
			int MiddlePoint = CPMSeries.GetGPointArrayLast();
			if (MiddlePoint > 3)
			{
				MiddlePoint /= 3;

				UseTime = new ECTime(CPMSeries.GetTimeIndexAt(MiddlePoint));
				CPMText = UseTime.ToLocalTimeString();
				CPMText = CPMText.Replace(" AM", "A");
				CPMText = CPMText.Replace(" PM", "P");
				WidthHeight = UseGraphics.MeasureString(CPMText, MainTextFont);
				UseGraphics.DrawString(CPMText, MainTextFont, BlackBrush, (float)(BottomLeft2D.X + (Width / 3.0) - (WidthHeight.Width / 2.0)), (float)(BottomLeft2D.Y + (WidthHeight.Height / 2.0) + Y1));
				if (ShowDateYear)
				{
					CPMText = UseTime.ToLocalDateStringShort();
				}
				else
				{
					CPMText = UseTime.ToLocalDateStringVeryShort();
				}
				WidthHeight = UseGraphics.MeasureString(CPMText, MainTextFont);
				UseGraphics.DrawString(CPMText, MainTextFont, BlackBrush, (float)(BottomLeft2D.X + (Width / 3.0) - (WidthHeight.Width / 2.0)), (float)(BottomLeft2D.Y + (WidthHeight.Height / 2.0) + Y2));

				UseGraphics.DrawLine(DashPen, (float)(BottomLeft2D.X + (Width / 3.0)), (float)BottomLeft2D.Y, (float)(BottomLeft2D.X + (Width / 3.0)), (float)(TopLeft2D.Y));

				// Doubling the one-third index gives the two-thirds index; for example, 31 becomes
				// 31 / 3 = 10, giving indices 10 and 20.
				MiddlePoint *= 2;

				UseTime = new ECTime(CPMSeries.GetTimeIndexAt(MiddlePoint));
				CPMText = UseTime.ToLocalTimeString();
				CPMText = CPMText.Replace(" AM", "A");
				CPMText = CPMText.Replace(" PM", "P");
				WidthHeight = UseGraphics.MeasureString(CPMText, MainTextFont);
				UseGraphics.DrawString(CPMText, MainTextFont, BlackBrush, (float)(BottomLeft2D.X + (Width * (2.0 / 3.0)) - (WidthHeight.Width / 2.0)), (float)(BottomLeft2D.Y + (WidthHeight.Height / 2.0) + Y1));
				if (ShowDateYear)
				{
					CPMText = UseTime.ToLocalDateStringShort();
				}
				else
				{
					CPMText = UseTime.ToLocalDateStringVeryShort();
				}
				WidthHeight = UseGraphics.MeasureString(CPMText, MainTextFont);
				UseGraphics.DrawString(CPMText, MainTextFont, BlackBrush, (float)(BottomLeft2D.X + (Width * (2.0 / 3.0)) - (WidthHeight.Width / 2.0)), (float)(BottomLeft2D.Y + (WidthHeight.Height / 2.0) + Y2));

				UseGraphics.DrawLine(DashPen, (float)(BottomLeft2D.X + (Width * (2.0 / 3.0))), (float)BottomLeft2D.Y, (float)(BottomLeft2D.X + (Width * (2.0 / 3.0))), (float)(TopLeft2D.Y));
			}
		}

		/// <summary>
		/// Empties all three series without checking IsEnabled.
		/// </summary>
		internal void ClearAllSeries()
		{
			CPMSeries.Clear();
			Avg10Series.Clear();
			Avg1HrSeries.Clear();
		}

		/// <summary>
		/// Rebuilds the series from the station's parallel arrays. CPMSeries takes the raw counts,
		/// and the other two take the averaged fields of the display record at the same index.
		/// Station must not be null, and ArraySize must not exceed the length of either array.
		/// </summary>
		internal void UpdateGraphData(int ArraySize, bool UseMaxHours, CysaNiaStation Station)
		{
			if (!IsEnabled) return;

			GeigerCPMRec[] CPMRecords = Station.GetStationCPMArray();
			GeigerCPMDisplayRec[] CPMDisplayRecords = Station.GetStationCPMDisplayArray();
			int StationCPMArrayLast = Station.GetStationCPMArrayLast();

			// The hour limit is the global setting, or 72 if that is below 1. It is lowered to the
			// station's own limit when that limit is at least 1 and smaller. Example: global 72
			// with station 24 gives 24; a station value of 100 or 0 leaves 72.
			int MaxHoursOnGraph = MForm.GlobalProps.GetMaxHoursOnGraph();
			if (MaxHoursOnGraph < 1) MaxHoursOnGraph = 72;
			int OptionMaxHoursOnGraph = Station.GetOptionMaxHoursOnGraph();
			if (OptionMaxHoursOnGraph >= 1)
			{
				if (OptionMaxHoursOnGraph < MaxHoursOnGraph)
				{
					MaxHoursOnGraph = OptionMaxHoursOnGraph;
				}
			}

			// Ear64 is the time index of now minus the hour limit; records before it fall outside
			// the window.
			ECTime Temp1 = new ECTime();
			ECTime Ear = new ECTime();
			Ear.SetToNow();
			Ear.AddMinutes(-(MaxHoursOnGraph * 60));
			ulong Ear64 = Ear.GetIndex();


			CPMSeries.Clear();
			int I;
			// Walks from StationCPMArrayLast to ArraySize, then from 0 back up to
			// StationCPMArrayLast, so records are added in that circular order. Only counts above
			// zero become points.
			for (I = StationCPMArrayLast; I < ArraySize; I++)
			{
				GeigerCPMRec Temp = CPMRecords[I];
				// The window applies to the raw counts only when UseMaxHours is set.
				if (UseMaxHours)
				{
					if (Temp.TimeIndex < Ear64) continue;
				}
				Temp1.SetFromIndex(Temp.TimeIndex);
				ulong TimeMS = (ulong)Temp1.GetTotalMilliseconds();
				if (Temp.CPM > 0)
				{
					GraphPoint Pnt = new GraphPoint();
					Pnt.TimeIndex = Temp.TimeIndex;
					Pnt.TimeMillisec = TimeMS;
					Pnt.CPM = Temp.CPM;

					CPMSeries.AddGPointRec(Pnt);
				}
			}
			for (I = 0; I < StationCPMArrayLast; I++)
			{
				GeigerCPMRec Temp = CPMRecords[I];
				if (UseMaxHours)
				{
					if (Temp.TimeIndex < Ear64) continue;
				}
				Temp1.SetFromIndex(Temp.TimeIndex);
				ulong TimeMS = (ulong)Temp1.GetTotalMilliseconds();
				if (Temp.CPM > 0)
				{
					GraphPoint Pnt = new GraphPoint();
					Pnt.TimeIndex = Temp.TimeIndex;
					Pnt.TimeMillisec = TimeMS;
					Pnt.CPM = Temp.CPM;

					CPMSeries.AddGPointRec(Pnt);
				}
			}

			// The averaged series always apply the window, whatever UseMaxHours is, and skip
			// averages that are not positive.
			if (Avg10Series.GetEnabled())
			{
				Avg10Series.Clear();
				for (I = StationCPMArrayLast; I < ArraySize; I++)
				{
					GeigerCPMRec Temp = CPMRecords[I];
					GeigerCPMDisplayRec Disp = CPMDisplayRecords[I];
					if (Temp.TimeIndex >= Ear64)
					{
						if (Disp.CPMAvg10 > 0)
						{
							GraphPoint Pnt = new GraphPoint();
							Pnt.TimeIndex = Temp.TimeIndex;
							Temp1.SetFromIndex(Temp.TimeIndex);
							ulong TimeMS = (ulong)Temp1.GetTotalMilliseconds();
							Pnt.TimeMillisec = TimeMS;
							Pnt.CPM = Disp.CPMAvg10;

							Avg10Series.AddGPointRec(Pnt);
						}
					}
				}
				for (I = 0; I < StationCPMArrayLast; I++)
				{
					GeigerCPMRec Temp = CPMRecords[I];
					GeigerCPMDisplayRec Disp = CPMDisplayRecords[I];
					if (Temp.TimeIndex >= Ear64)
					{
						if (Disp.CPMAvg10 > 0)
						{
							GraphPoint Pnt = new GraphPoint();
							Pnt.TimeIndex = Temp.TimeIndex;
							Temp1.SetFromIndex(Temp.TimeIndex);
							ulong TimeMS = (ulong)Temp1.GetTotalMilliseconds();
							Pnt.TimeMillisec = TimeMS;
							Pnt.CPM = Disp.CPMAvg10;

							Avg10Series.AddGPointRec(Pnt);
						}
					}
				}
			}
			else
			{
				// A disabled series is still emptied, so enabling it later shows nothing until the
				// next update.
				Avg10Series.Clear();
			}

			// Same two-pass walk as the 10 Min series, reading the one-hour average instead.
			if (Avg1HrSeries.GetEnabled())
			{
				Avg1HrSeries.Clear();
				for (I = StationCPMArrayLast; I < ArraySize; I++)
				{
					GeigerCPMRec Temp = CPMRecords[I];
					GeigerCPMDisplayRec Disp = CPMDisplayRecords[I];
					if (Temp.TimeIndex >= Ear64)
					{
						if (Disp.CPMAvg1Hr > 0)
						{
							GraphPoint Pnt = new GraphPoint();
							Pnt.TimeIndex = Temp.TimeIndex;
							Temp1.SetFromIndex(Temp.TimeIndex);
							ulong TimeMS = (ulong)Temp1.GetTotalMilliseconds();
							Pnt.TimeMillisec = TimeMS;
							Pnt.CPM = Disp.CPMAvg1Hr;

							Avg1HrSeries.AddGPointRec(Pnt);
						}
					}
				}
				for (I = 0; I < StationCPMArrayLast; I++)
				{
					GeigerCPMRec Temp = CPMRecords[I];
					GeigerCPMDisplayRec Disp = CPMDisplayRecords[I];
					if (Temp.TimeIndex >= Ear64)
					{
						if (Disp.CPMAvg1Hr > 0)
						{
							GraphPoint Pnt = new GraphPoint();
							Pnt.TimeIndex = Temp.TimeIndex;
							Temp1.SetFromIndex(Temp.TimeIndex);
							ulong TimeMS = (ulong)Temp1.GetTotalMilliseconds();
							Pnt.TimeMillisec = TimeMS;
							Pnt.CPM = Disp.CPMAvg1Hr;

							Avg1HrSeries.AddGPointRec(Pnt);
						}
					}
				}
			}
			else
			{
				Avg1HrSeries.Clear();
			}
		}
	}
}
