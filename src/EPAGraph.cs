/*
 * Renders a pseudo-3D line chart of up to three GraphSeries onto a caller-supplied Graphics
 * surface, with a shaded frame, title, legend, footer, axis labels and a grid. Draw is the entry
 * point. It lays out a back rectangle at Z=0 and a front copy at Z=10, and projects all eight
 * corners to 2D through Utility.ProjectToOrtho2D. It then uses the combined value and time ranges
 * of the enabled series to scale DrawGrid and each series' own Draw. The corner fields are
 * rewritten on every Draw and read afterwards by DrawGrid, so DrawGrid depends on Draw having
 * filled them first. Brushes, fonts and pens are created once in the constructor and released by
 * FreeEverything, after which each drawing method returns at once.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using TelvoTor;

namespace TelvoTor
{
	/// <summary>
	/// Owns the three series and the GDI+ drawing objects; MainForm is kept for its GlobalProps
	/// settings and is handed to each series.
	/// </summary>
	internal class EPAGraph
	{
		private MainForm MForm;
		/// <summary>
		/// Cleared by FreeEverything; Draw, DrawLegend and DrawGrid all test it so nothing is drawn
		/// with disposed brushes or pens.
		/// </summary>
		private bool IsEnabled;
		/// <summary>
		/// Back face of the frame in 3D (Z=0). Draw sets its corners from the surface size and
		/// passes them unprojected to each series.
		/// </summary>
		private Vector3 TopLeft;
		private Vector3 TopRight;
		private Vector3 BottomLeft;
		private Vector3 BottomRight;
		/// <summary>
		/// Front face: the same rectangle moved to Z=10, which gives the frame its depth.
		/// </summary>
		private Vector3 FrontTopLeft;
		private Vector3 FrontTopRight;
		private Vector3 FrontBottomLeft;
		private Vector3 FrontBottomRight;
		/// <summary>
		/// Projected screen positions of the eight corners, filled by reference on each Draw; the
		/// grid, labels, legend and footer are placed from these.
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
		/// Reachable from outside so callers can load data and switch series on or off; the legend,
		/// ranges and time axis only consider series whose GetEnabled is true.
		/// </summary>
		internal GraphSeries Series1;
		internal GraphSeries Series2;
		internal GraphSeries Series3;
		private System.Drawing.SolidBrush BlackBrush;
		private System.Drawing.SolidBrush YellowBrush;
		private System.Drawing.SolidBrush WhiteBrush;
		private System.Drawing.SolidBrush RedBrush;
		private System.Drawing.SolidBrush GreenBrush;
		private System.Drawing.SolidBrush BlueBrush;
		private System.Drawing.Font TitleFont;
		private System.Drawing.Font MainTextFont;
		private System.Drawing.Font AxisTextFont;
		private System.Drawing.Pen LinePen;
		private System.Drawing.Pen DashPen;
		private System.Drawing.Pen WhitePen;
		/// <summary>
		/// Text drawn in a box under the frame; set through SetFooter and read on each Draw.
		/// </summary>
		private string Footer = "";
		
		
		
		/// <summary>
		/// Hidden so an instance can't be made without the form whose settings it reads.
		/// </summary>
		private EPAGraph() {}
		
		/// <summary>
		/// Creates all drawing resources once; FreeEverything releases them. Only Series2 is
		/// switched on here, Series1 is switched off, and Series3 keeps whatever state GraphSeries
		/// gives it.
		/// </summary>
		internal EPAGraph(MainForm UseForm)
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
			
			BlackBrush = new SolidBrush(System.Drawing.Color.Black);
			YellowBrush = new SolidBrush(System.Drawing.Color.Yellow);
			WhiteBrush = new SolidBrush(System.Drawing.Color.White);
			RedBrush = new SolidBrush(System.Drawing.Color.Red);
			GreenBrush = new SolidBrush(System.Drawing.Color.Green);
			BlueBrush = new SolidBrush(System.Drawing.Color.Blue);
			TitleFont = new System.Drawing.Font("Times New Roman", 20, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
			MainTextFont = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Regular, GraphicsUnit.Pixel);
			AxisTextFont = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold, GraphicsUnit.Pixel);
			// The dashed pen draws grid lines; the solid pen draws the frame, polygon outlines and
			// legend boxes.
			LinePen = new System.Drawing.Pen(BlackBrush, 1);
			LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			DashPen = new System.Drawing.Pen(BlackBrush, 1);
			DashPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			WhitePen = new System.Drawing.Pen(WhiteBrush, 1);
			WhitePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			
			Series1 = new GraphSeries(MForm, "Alpha", System.Drawing.Color.Red);
			Series2 = new GraphSeries(MForm, "Beta", System.Drawing.Color.Green);
			Series3 = new GraphSeries(MForm, "Strontium?", System.Drawing.Color.Yellow);
			Series1.SetEnabled(false);
			Series2.SetEnabled(true);
			IsEnabled = true;
		}
		
		
		internal bool GetIsEnabled() {return IsEnabled;}
		
		/// <summary>
		/// Turns the graph off before disposing, so a later Draw returns early. Each field is
		/// nulled after disposal, so a second call skips it.
		/// </summary>
		internal void FreeEverything()
		{
			IsEnabled = false;
			
			if (BlackBrush != null) {BlackBrush.Dispose(); BlackBrush = null;}
			if (YellowBrush != null) {YellowBrush.Dispose(); YellowBrush = null;}
			if (WhiteBrush != null) {WhiteBrush.Dispose(); WhiteBrush = null;}
			if (RedBrush != null) {RedBrush.Dispose(); RedBrush = null;}
			if (GreenBrush != null) {GreenBrush.Dispose(); GreenBrush = null;}
			if (BlueBrush != null) {BlueBrush.Dispose(); BlueBrush = null;}
			if (TitleFont != null) {TitleFont.Dispose(); TitleFont = null;}
			if (MainTextFont != null) {MainTextFont.Dispose(); MainTextFont = null;}
			if (AxisTextFont != null) {AxisTextFont.Dispose(); AxisTextFont = null;}
			if (LinePen != null) {LinePen.Dispose(); LinePen = null;}
			if (DashPen != null) {DashPen.Dispose(); DashPen = null;}
			if (WhitePen != null) {WhitePen.Dispose(); WhitePen = null;}
		}
		
		
		internal void SetFooter(string ToSet) {Footer = ToSet;}
		
		
		
		/// <summary>
		/// Paints the whole chart into a Width by Height area. Sizes under 10 are raised to 10. An
		/// exception while drawing is shown in a message box instead of reaching the caller.
		/// </summary>
		internal void Draw(int Width, int Height, System.Drawing.Graphics UseGraphics)
		{
			if (!IsEnabled) return;
			if (Width < 10) Width = 10;
			if (Height < 10) Height = 10;
			if (UseGraphics == null) return;
			
			System.Drawing.Drawing2D.LinearGradientBrush LGB = null;
			try
			{
				int HalfWidth = Width >> 1;
				// The background choice is read once so that painting and the disposal in the
				// finally block agree on whether LGB exists.
				bool UseWhiteBackground = MForm.GlobalProps.GetGraphUseWhiteBackground();

				if (!UseWhiteBackground)
				{
					// Vertical gradient from white at the top to cornflower blue at the bottom. If
					// it can't be made, the error is shown and nothing is painted.
					try {LGB = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(HalfWidth, 0), new Point(HalfWidth, Height), Color.White, Color.CornflowerBlue);}
					catch (Exception Ex)
					{
						MessageBox.Show("Error: There is an error with the Gradient brush in EPAGraph.Draw().\r\n" + Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
					if (LGB == null) return;
				}

				
				// Font and pen used only for this call; they are disposed in the finally below
				// together with the gradient brush.
				System.Drawing.Font TempFont = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold, GraphicsUnit.Pixel);
				System.Drawing.Pen BlackPen = new System.Drawing.Pen(System.Drawing.Brushes.Black);
				BlackPen.Width = 1;
				
				try
				{
					// Define location of Isometric graph frame in 3D space.
					int LeftEdge = 70;
					// Back rectangle margins: 70 px left, 50 px top, 120 px right for the legend
					// and 80 px bottom for time labels and footer. For an 800 by 600 area that
					// gives x 70..680 and y 50..520.
					TopLeft.X = LeftEdge;
					TopLeft.Y = 50;
					TopLeft.Z = 0;
					TopRight.X = Width - 120;
					TopRight.Y = 50;
					TopRight.Z = 0;
					BottomLeft.X = LeftEdge;
					BottomLeft.Y = Height - 80;
					BottomLeft.Z = 0;
					BottomRight.X = Width - 120;
					BottomRight.Y = Height - 80;
					BottomRight.Z = 0;

					// Depth of the frame's front face; the series themselves use the depth from
					// GlobalProps instead.
					double ZDepth = 10.0;
					FrontTopLeft.X = TopLeft.X;
					FrontTopLeft.Y = TopLeft.Y;
					FrontTopLeft.Z = ZDepth;
					FrontTopRight.X = TopRight.X;
					FrontTopRight.Y = TopRight.Y;
					FrontTopRight.Z = ZDepth;
					FrontBottomLeft.X = BottomLeft.X;
					FrontBottomLeft.Y = BottomLeft.Y;
					FrontBottomLeft.Z = ZDepth;
					FrontBottomRight.X = BottomRight.X;
					FrontBottomRight.Y = BottomRight.Y;
					FrontBottomRight.Z = ZDepth;
					
					// Convert to 2D orthogonal points.
					Utility.ProjectToOrtho2D(TopRight, ref TopRight2D);
					Utility.ProjectToOrtho2D(TopLeft, ref TopLeft2D);
					Utility.ProjectToOrtho2D(BottomLeft, ref BottomLeft2D);
					Utility.ProjectToOrtho2D(BottomRight, ref BottomRight2D);
					Utility.ProjectToOrtho2D(FrontTopLeft, ref FrontTopLeft2D);
					Utility.ProjectToOrtho2D(FrontTopRight, ref FrontTopRight2D);
					Utility.ProjectToOrtho2D(FrontBottomLeft, ref FrontBottomLeft2D);
					Utility.ProjectToOrtho2D(FrontBottomRight, ref FrontBottomRight2D);

					// Paint background.
					if (UseWhiteBackground)
					{
						UseGraphics.FillRectangle(WhiteBrush, 0, 0, Width, Height);
					}
					else
					{
						UseGraphics.FillRectangle(LGB, 0, 0, Width, Height);
					}
					
					// Draw mid-screen center isometric frame.		
					UseGraphics.DrawLine(LinePen, (float)(TopLeft2D.X), (float)(TopLeft2D.Y), (float)(TopRight2D.X), (float)(TopRight2D.Y));
					UseGraphics.DrawLine(LinePen, (float)(TopRight2D.X), (float)(TopRight2D.Y), (float)(BottomRight2D.X), (float)(BottomRight2D.Y));
					UseGraphics.DrawLine(LinePen, (float)(BottomRight2D.X), (float)(BottomRight2D.Y), (float)(BottomLeft2D.X), (float)(BottomLeft2D.Y));
					UseGraphics.DrawLine(LinePen, (float)(BottomLeft2D.X), (float)(BottomLeft2D.Y), (float)(TopLeft2D.X), (float)(TopLeft2D.Y));
					System.Drawing.Point[] RPoints = new System.Drawing.Point[4];
					// Draw the left side
					RPoints[0].X = (int)Math.Round(TopLeft2D.X);
					RPoints[0].Y = (int)Math.Round(TopLeft2D.Y);
					RPoints[1].X = (int)Math.Round(FrontTopLeft2D.X);
					RPoints[1].Y = (int)Math.Round(FrontTopLeft2D.Y);
					RPoints[2].X = (int)Math.Round(FrontBottomLeft2D.X);
					RPoints[2].Y = (int)Math.Round(FrontBottomLeft2D.Y);
					RPoints[3].X = (int)Math.Round(BottomLeft2D.X);
					RPoints[3].Y = (int)Math.Round(BottomLeft2D.Y);
					UseGraphics.FillPolygon(YellowBrush, RPoints, FillMode.Alternate);
					UseGraphics.DrawPolygon(LinePen, RPoints);
					// Draw the bottom side
					RPoints[0].X = (int)Math.Round(BottomLeft2D.X);
					RPoints[0].Y = (int)Math.Round(BottomLeft2D.Y);
					RPoints[1].X = (int)Math.Round(FrontBottomLeft2D.X);
					RPoints[1].Y = (int)Math.Round(FrontBottomLeft2D.Y);
					RPoints[2].X = (int)Math.Round(FrontBottomRight2D.X);
					RPoints[2].Y = (int)Math.Round(FrontBottomRight2D.Y);
					RPoints[3].X = (int)Math.Round(BottomRight2D.X);
					RPoints[3].Y = (int)Math.Round(BottomRight2D.Y);
					UseGraphics.FillPolygon(YellowBrush, RPoints, FillMode.Alternate);
					UseGraphics.DrawPolygon(LinePen, RPoints);
					
					// Draw title.
					string Title = "EPA CysaNia Data";
					SizeF SZ = UseGraphics.MeasureString(Title, TitleFont);
					// Centres the title on HalfWidth using its measured width, 20 px from the top.
					int LeftX = HalfWidth - (int)(SZ.Width / 2);
					UseGraphics.DrawString(Title, TitleFont, BlackBrush, LeftX, 20);

					// Draw legend
					DrawLegend((int)TopRight2D.X + 10, (int)TopRight2D.Y + 10, UseGraphics, BlackBrush, WhiteBrush, MainTextFont, LinePen);

					
					// Draw footer text
					SZ = UseGraphics.MeasureString(Footer, MainTextFont);
					// The footer box starts 44 px below the front bottom edge. It is as wide as
					// the measured text and 6 px taller than it, and the text has a 4 px left and
					// 3 px top inset.
					UseGraphics.DrawRectangle(BlackPen, 18, (float)(FrontBottomLeft2D.Y + 44.0), SZ.Width, SZ.Height + 6.0F);
					UseGraphics.DrawString(Footer, MainTextFont, BlackBrush, 22, (float)(FrontBottomLeft2D.Y + 47.0));

					
					// Draw time text axis label.
					int CenterX = (int)(BottomLeft.X + (BottomRight.X - BottomLeft.X) / 2);
					UseGraphics.DrawString("Time", AxisTextFont, BlackBrush, (float)(CenterX + 20), (float)(FrontBottomLeft2D.Y + 10.0));
					
					// Draw BQ/L axis text label.
					int CenterY = (int)(TopLeft.Y + (BottomLeft.Y - TopLeft.Y) / 2);
					// Rotated 270 degrees so the value-axis label reads upward, centred 20 px from
					// the left at the frame's vertical middle.
					DrawStringAtAngle("BQ/L", 20, CenterY, AxisTextFont, 270.0F, BlackBrush, UseGraphics);

					// Work out the vertical value range.
					int MaxBecquerel = GetMaxBecquerel();
					int MinBecquerel = GetMinBecquerel();
					// GetMinBecquerel returns 2,000,000,000 when no series is enabled; that
					// sentinel becomes 0 here.
					if (MinBecquerel > 1000000000) MinBecquerel = 0;
					int Offset = GetVerticalOffset(MaxBecquerel - MinBecquerel);
					MinBecquerel = (MinBecquerel / Offset) * Offset;
					MaxBecquerel = (MaxBecquerel / Offset) * Offset + Offset;
					if (MaxBecquerel - MinBecquerel < 15) MaxBecquerel += Offset;

					
					// Draw values and grid lines.
					long MinTimeMillisec = GetMinTimeMillisec();
					long MaxTimeMillisec = GetMaxTimeMillisec();
					DrawGrid(MinBecquerel, MaxBecquerel, MinTimeMillisec, MaxTimeMillisec, UseGraphics, BlackBrush, WhiteBrush, MainTextFont, LinePen, DashPen);
					
					// Draw the series graph(s).
					if (Series1.GetEnabled())
					{
						Series1.Draw(TopLeft, TopRight, BottomLeft, BottomRight, FrontTopLeft2D, FrontTopRight2D, FrontBottomLeft2D, FrontBottomRight2D,
							MinBecquerel, MaxBecquerel, MinTimeMillisec, MaxTimeMillisec, UseGraphics, MForm.GlobalProps.GetMainGraphZDepth());
					}
					if (Series2.GetEnabled())
					{
						Series2.Draw(TopLeft, TopRight, BottomLeft, BottomRight, FrontTopLeft2D, FrontTopRight2D, FrontBottomLeft2D, FrontBottomRight2D,
							MinBecquerel, MaxBecquerel, MinTimeMillisec, MaxTimeMillisec, UseGraphics, MForm.GlobalProps.GetMainGraphZDepth());
					}
					if (Series3.GetEnabled())
					{
						Series3.Draw(TopLeft, TopRight, BottomLeft, BottomRight, FrontTopLeft2D, FrontTopRight2D, FrontBottomLeft2D, FrontBottomRight2D,
							MinBecquerel, MaxBecquerel, MinTimeMillisec, MaxTimeMillisec, UseGraphics, MForm.GlobalProps.GetMainGraphZDepth());
					}
					// Draw copyright text.
					int YPos = Height - 23;
					string CopyrightStr = "© Torradex 2013 ";
					SZ = UseGraphics.MeasureString(CopyrightStr, TempFont);
					LeftX = Width - (int)(SZ.Width) - 8;
					UseGraphics.FillRectangle(YellowBrush, LeftX, YPos, SZ.Width + 4.0F, 19);
					UseGraphics.DrawRectangle(BlackPen, LeftX, YPos, SZ.Width + 4.0F, 19);
					UseGraphics.DrawString(CopyrightStr, TempFont, BlackBrush, LeftX + 2, YPos + 1);
					
				}
				finally {if (!UseWhiteBackground) LGB.Dispose(); if (TempFont != null) TempFont.Dispose(); if (BlackPen != null) BlackPen.Dispose();}
			}
			catch (Exception Ex)
			{
				MessageBox.Show("Error: There is a bug in EPAGraph.Draw().\r\n" + Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		
		
		/// <summary>
		/// Gives 0 to 3; DrawLegend uses the count to size its box and skips drawing at 0.
		/// </summary>
		private int CountEnabledSeries()
		{
			int Count = 0;
			if (Series1.GetEnabled()) Count++;
			if (Series2.GetEnabled()) Count++;
			if (Series3.GetEnabled()) Count++;
			return Count;
		}
		
		/// <summary>
		/// The first enabled series in the order 1, 2, 3 supplies the time labels; with none
		/// enabled it falls back to Series1.
		/// </summary>
		private GraphSeries GetTimeAxisSeries()
		{
			if (Series1.GetEnabled()) return Series1;
			if (Series2.GetEnabled()) return Series2;
			if (Series3.GetEnabled()) return Series3;
			return Series1;
		}
		/// <summary>
		/// The box is 100 px wide and, per enabled series, one text line plus 2 px tall, plus 6 px
		/// overall. With a 14 px line and two series that is 2 * 16 + 6 = 38 px. A black copy
		/// offset by 3 px is filled first as a shadow under the white box.
		/// </summary>
		private void DrawLegend(int X, int Y, System.Drawing.Graphics UseGraphics, System.Drawing.SolidBrush BlackBrush, System.Drawing.SolidBrush WhiteBrush, System.Drawing.Font MainTextFont, System.Drawing.Pen LinePen)
		{
			if (!IsEnabled) return;
			
			int Count = CountEnabledSeries();
			if (Count == 0) return;
			
			// Any string gives the line height, which is the only part of this measurement used.
			SizeF SZ = UseGraphics.MeasureString("Any text", MainTextFont);
			
			int BoxWidth = 100;
			int BoxHeight = (int)(Count * (SZ.Height + 2.0F)) + 6;
			UseGraphics.FillRectangle(BlackBrush, X + 3, Y + 3, BoxWidth, BoxHeight);
			UseGraphics.FillRectangle(WhiteBrush, X, Y, BoxWidth, BoxHeight);
			UseGraphics.DrawRectangle(LinePen, X, Y, BoxWidth, BoxHeight);

			int SquareDim = 8;
			int LeftX = X + 4;
			int TopY = Y + 6;
			System.Drawing.SolidBrush TempBrush;
			// Each row is an 8 px swatch in the series colour with its title 10 px to the right.
			// TopY then moves down one line plus 2 px, matching the step used for the box height.
			if (Series1.GetEnabled())
			{
				TempBrush = new SolidBrush(Series1.GetMainColor());
				UseGraphics.FillRectangle(TempBrush, LeftX, TopY, SquareDim, SquareDim);
				TempBrush.Dispose();
				UseGraphics.DrawRectangle(LinePen, LeftX, TopY, SquareDim, SquareDim);
				UseGraphics.DrawString(Series1.GetTitle(), MainTextFont, BlackBrush, LeftX + 10, TopY - 2);
				TopY += (int)SZ.Height + 2;
			}
			if (Series2.GetEnabled())
			{
				TempBrush = new SolidBrush(Series2.GetMainColor());
				UseGraphics.FillRectangle(TempBrush, LeftX, TopY, SquareDim, SquareDim);
				TempBrush.Dispose();
				UseGraphics.DrawRectangle(LinePen, LeftX, TopY, SquareDim, SquareDim);
				UseGraphics.DrawString(Series2.GetTitle(), MainTextFont, BlackBrush, LeftX + 10, TopY - 2);
				TopY += (int)SZ.Height + 2;
			}
			if (Series3.GetEnabled())
			{
				TempBrush = new SolidBrush(Series3.GetMainColor());
				UseGraphics.FillRectangle(TempBrush, LeftX, TopY, SquareDim, SquareDim);
				TempBrush.Dispose();
				UseGraphics.DrawRectangle(LinePen, LeftX, TopY, SquareDim, SquareDim);
				UseGraphics.DrawString(Series3.GetTitle(), MainTextFont, BlackBrush, LeftX + 10, TopY - 2);
				TopY += (int)SZ.Height + 2;
			}
		}
		
		
		
		/// <summary>
		/// Moves the origin to the centre point and rotates about it, then draws the text centred
		/// on the new origin. ResetTransform restores the identity matrix, so any transform the
		/// caller had set on UseGraphics is discarded rather than restored.
		/// </summary>
		private void DrawStringAtAngle(string InString, int CenterX, int CenterY, System.Drawing.Font UseFont, float Angle, System.Drawing.SolidBrush UseBrush, System.Drawing.Graphics UseGraphics)
		{
			UseGraphics.TranslateTransform(CenterX, CenterY);
			UseGraphics.RotateTransform(Angle);
			SizeF SZ = UseGraphics.MeasureString(InString, UseFont);
			UseGraphics.DrawString(InString, UseFont, UseBrush, -SZ.Width / 2, -SZ.Height / 2);
			UseGraphics.ResetTransform();
		}
		
		
		/// <summary>
		/// Largest value among enabled series via GetMaximumCPM, never below 10, so an empty or low
		/// chart still has a usable top.
		/// </summary>
		private int GetMaxBecquerel()
		{
			int Result = 10;
			int TempMax = Result;
			
			if (Series1.GetEnabled())
			{
				TempMax = Series1.GetMaximumCPM();
				if (Result < TempMax) Result = TempMax;
			}
			if (Series2.GetEnabled())
			{
				TempMax = Series2.GetMaximumCPM();
				if (Result < TempMax) Result = TempMax;
			}
			if (Series3.GetEnabled())
			{
				TempMax = Series3.GetMaximumCPM();
				if (Result < TempMax) Result = TempMax;
			}
			
			return Result;
		}
		
		/// <summary>
		/// Smallest value among enabled series; returns 2,000,000,000 when none is enabled, which
		/// Draw replaces with 0.
		/// </summary>
		private int GetMinBecquerel()
		{
			int Result = 2000000000;
			int TempMin = Result;
			
			if (Series1.GetEnabled())
			{
				TempMin = Series1.GetMinimumCPM();
				if (Result > TempMin) Result = TempMin;
			}
			if (Series2.GetEnabled())
			{
				TempMin = Series2.GetMinimumCPM();
				if (Result > TempMin) Result = TempMin;
			}
			if (Series3.GetEnabled())
			{
				TempMin = Series3.GetMinimumCPM();
				if (Result > TempMin) Result = TempMin;
			}
			
			return Result;
		}
		
		/// <summary>
		/// Earliest time among enabled series. If none is enabled, the large starting sentinel is
		/// returned unchanged.
		/// </summary>
		internal long GetMinTimeMillisec()
		{
			long Result = 0x0FFFFFFFFFFFFFFF;
			long TempMin = 0;
			
			if (Series1.GetEnabled())
			{
				TempMin = (long)Series1.GetMinTimeMillisec();
				if (TempMin < Result) Result = TempMin;
			}
			if (Series2.GetEnabled())
			{
				TempMin = (long)Series2.GetMinTimeMillisec();
				if (TempMin < Result) Result = TempMin;
			}
			if (Series3.GetEnabled())
			{
				TempMin = (long)Series3.GetMinTimeMillisec();
				if (TempMin < Result) Result = TempMin;
			}
			
			return Result;
		}
		
		/// <summary>
		/// Latest time among enabled series, or 0 when none is enabled.
		/// </summary>
		internal long GetMaxTimeMillisec()
		{
			long Result = 0;
			long TempMax = Result;
			
			if (Series1.GetEnabled())
			{
				TempMax = (long)Series1.GetMaxTimeMillisec();
				if (TempMax > Result) Result = TempMax;
			}
			if (Series2.GetEnabled())
			{
				TempMax = (long)Series2.GetMaxTimeMillisec();
				if (TempMax > Result) Result = TempMax;
			}
			if (Series3.GetEnabled())
			{
				TempMax = (long)Series3.GetMaxTimeMillisec();
				if (TempMax > Result) Result = TempMax;
			}
			
			return Result;
		}

		
		/// <summary>
		/// Chooses the grid step from the span: 5 up to 40, then 10, 25, 100, 250, 1000, and 2500
		/// above 10000. Each test overrides the last, so the largest threshold exceeded wins; a
		/// span of 3001 gives 1000. Zero or negative spans give 5.
		/// </summary>
		private int GetVerticalOffset(int Range)
		{
			const int Min = 5;
			int Result = Min;
			
			if (Range > 40) Result = 10;
			if (Range > 100) Result = 25;
			if (Range > 500) Result = 100;
			if (Range > 1000) Result = 250;
			if (Range > 3000) Result = 1000;
			if (Range > 10000) Result = 2500;
			return Result;
		}
		
		
		/// <summary>
		/// Labels the value axis and draws the grid lines, then labels the time axis from the
		/// series chosen by GetTimeAxisSeries. It reads the 2D corner fields that Draw has just
		/// filled.
		/// </summary>
		private void DrawGrid(int MinBecquerel, int MaxBecquerel, long MinTimeMillisec, long MaxTimeMillisec, System.Drawing.Graphics UseGraphics, System.Drawing.SolidBrush BlackBrush, System.Drawing.SolidBrush WhiteBrush, System.Drawing.Font MainTextFont, System.Drawing.Pen LinePen, System.Drawing.Pen DashPen)
		{
			if (!IsEnabled) return;
			
			// Do the horizontal stuff first.
			string Str = MaxBecquerel.ToString("N0");
			SizeF SZ = UseGraphics.MeasureString(Str, MainTextFont);
			UseGraphics.DrawString(Str, MainTextFont, BlackBrush, (float)(FrontTopLeft2D.X - SZ.Width - 4.0), (float)(FrontTopLeft2D.Y - SZ.Height / 2));
			
			Str = MinBecquerel.ToString("N0");
			SZ = UseGraphics.MeasureString(Str, MainTextFont);
			UseGraphics.DrawString(Str, MainTextFont, BlackBrush, (float)(FrontTopLeft2D.X - SZ.Width - 4.0), (float)(FrontBottomLeft2D.Y - SZ.Height / 2));
			
			// Draw passes a range already rounded to its step, so recomputing the step here
			// normally yields the same one. A zero range is treated as 1 to avoid dividing by
			// zero.
			int BecquerelRange = MaxBecquerel - MinBecquerel;
			int Offset = GetVerticalOffset(BecquerelRange);
			int Offset05 = Offset >> 1;

			double GraphHeight = FrontBottomLeft2D.Y - FrontTopLeft2D.Y;
			double BecquerelRangeF = MaxBecquerel - MinBecquerel;
			if (BecquerelRangeF < 1.0) BecquerelRangeF = 1.0;
			double PixelsPerBecq = GraphHeight / BecquerelRangeF;
			int Count, TempBecq;
			double SY, SYFront;
			// Walks up one step at a time and stops once a value is within half a step of the top,
			// where the max label already sits. With 0..150 and step 25, lines go at 0, 25 ...
			// 125. The 1000 cap bounds the loop for huge ranges.
			for (Count = 0; Count < 1000; Count++) // Somewhat arbitrary limitation to prevent possible freeze.
			{
				TempBecq = MinBecquerel + Count * Offset;
				if (TempBecq + Offset05 >= MaxBecquerel) break;
				
				// SY is the height on the back face and SYFront on the front face, both scaled by
				// the front face's projected height.
				SY = BottomLeft2D.Y - ((double)(TempBecq - MinBecquerel) * PixelsPerBecq);
				SYFront = FrontBottomLeft2D.Y - ((double)(TempBecq - MinBecquerel) * PixelsPerBecq);
				Str = TempBecq.ToString("N0");
				SZ = UseGraphics.MeasureString(Str, MainTextFont);
				UseGraphics.DrawString(Str, MainTextFont, BlackBrush, (float)(FrontTopLeft2D.X - SZ.Width - 4.0), (float)(SYFront - SZ.Height / 2));			

				// A dashed line across the back wall, and a short diagonal across the left wall
				// joining the front edge to the back.
				UseGraphics.DrawLine(DashPen, (float)(TopLeft2D.X), (float)SY, (float)(TopRight2D.X), (float)SY);
				UseGraphics.DrawLine(DashPen, (float)(FrontTopLeft2D.X), (float)SYFront, (float)(TopLeft2D.X), (float)SY);
			}

			// Now do the vertical stuff.
			GraphSeries TimeSeries = GetTimeAxisSeries();
			// The first and last time indices of that series label the two ends of the time axis.
			// The time goes 16 px and the date 30 px under the back bottom edge, each centred on
			// its corner.
			ECTime T = new ECTime(TimeSeries.GetFirstTimeIndex());
			int FirstTimeY = (int)(BottomLeft2D.Y + 16);
			int FirstDateY = (int)(BottomLeft2D.Y + 30);
			
			Str = T.ToLocalTimeString();
			// AM and PM suffixes are shortened to one letter to keep the labels narrow.
			Str = Str.Replace(" PM", "P");
			Str = Str.Replace(" AM", "A");
			SZ = UseGraphics.MeasureString(Str, MainTextFont);
			UseGraphics.DrawString(Str, MainTextFont, BlackBrush, (float)(BottomLeft2D.X - SZ.Width / 2), FirstTimeY);
			Str = T.ToLocalDateString();
			SZ = UseGraphics.MeasureString(Str, MainTextFont);
			UseGraphics.DrawString(Str, MainTextFont, BlackBrush, (float)(BottomLeft2D.X - SZ.Width / 2), FirstDateY);

			T = new ECTime(TimeSeries.GetLastTimeIndex());
			Str = T.ToLocalTimeString();
			Str = Str.Replace(" PM", "P");
			Str = Str.Replace(" AM", "A");
			SZ = UseGraphics.MeasureString(Str, MainTextFont);
			UseGraphics.DrawString(Str, MainTextFont, BlackBrush, (float)(BottomRight2D.X - SZ.Width / 2), FirstTimeY);
			Str = T.ToLocalDateString();
			SZ = UseGraphics.MeasureString(Str, MainTextFont);
			UseGraphics.DrawString(Str, MainTextFont, BlackBrush, (float)(BottomRight2D.X - SZ.Width / 2), FirstDateY);

			
			// The inner ticks depend on how many points the series holds, taken from
			// GetGPointArrayLast. Above 8, the axis is cut into eighths with seven inner ticks; 80
			// gives 10 per division and ticks at indices 10, 20 ... 70. From 4 to 8 there are two
			// ticks at the thirds, and 3 or fewer gives only the end labels.
			double XRange = (TopRight2D.X - TopLeft2D.X);
			int LastGPointValueIndex = TimeSeries.GetGPointArrayLast();
			if (LastGPointValueIndex > 8)
			{
				int ValuesPerDivision = LastGPointValueIndex / 8;
				LastGPointValueIndex = ValuesPerDivision;
				for (int Cnt0 = 1; Cnt0 < 8; Cnt0++)
				{
					// Each label shows the time of that point, but its position is an even
					// fraction of the width whatever that time is. Inner ticks use the short date
					// form, unlike the two ends.
					T = new ECTime(TimeSeries.GetTimeIndexAt(LastGPointValueIndex));
					Str = T.ToLocalTimeString();
					Str = Str.Replace(" AM", "A");
					Str = Str.Replace(" PM", "P");
					SZ = UseGraphics.MeasureString(Str, MainTextFont);
					UseGraphics.DrawString(Str, MainTextFont, BlackBrush, (float)(BottomLeft2D.X + Cnt0 * (XRange / 8.0) - SZ.Width / 2), FirstTimeY);
	
					Str = T.ToLocalDateStringShort();
					SZ = UseGraphics.MeasureString(Str, MainTextFont);
					UseGraphics.DrawString(Str, MainTextFont, BlackBrush, (float)(BottomLeft2D.X + Cnt0 * (XRange / 8.0) - SZ.Width / 2), FirstDateY);
					
					UseGraphics.DrawLine(DashPen, (float)(BottomLeft2D.X + Cnt0 * (XRange / 8.0)), (float)BottomLeft2D.Y, (float)(BottomLeft2D.X + Cnt0 * (XRange / 8.0)), (float)TopLeft2D.Y);
					
					LastGPointValueIndex += ValuesPerDivision;
				}
			}
			else if (LastGPointValueIndex > 3 & LastGPointValueIndex <= 8)
			{
				// With 7 points, for example, the ticks read indices 2 and 4 (7 / 3 = 2, then
				// doubled) and sit at one and two thirds of the width.
				LastGPointValueIndex = LastGPointValueIndex / 3;
				T = new ECTime(TimeSeries.GetTimeIndexAt(LastGPointValueIndex));
				Str = T.ToLocalTimeString();
				Str = Str.Replace(" PM", "P");
				Str = Str.Replace(" AM", "A");
				SZ = UseGraphics.MeasureString(Str, MainTextFont);
				UseGraphics.DrawString(Str, MainTextFont, BlackBrush, (float)(int)(BottomLeft2D.X + XRange / 3.0 - SZ.Width / 2), FirstTimeY);
				Str = T.ToLocalDateString();
				SZ = UseGraphics.MeasureString(Str, MainTextFont);
				UseGraphics.DrawString(Str, MainTextFont, BlackBrush, (float)(int)(BottomLeft2D.X + XRange / 3.0 - SZ.Width / 2), FirstDateY);
				UseGraphics.DrawLine(DashPen, (float)(BottomLeft2D.X + XRange / 3.0), (float)BottomLeft2D.Y, (float)(BottomLeft2D.X + XRange / 3.0), (float)TopLeft2D.Y);

				
				LastGPointValueIndex *= 2;
				T = new ECTime(TimeSeries.GetTimeIndexAt(LastGPointValueIndex));
				Str = T.ToLocalTimeString();
				Str = Str.Replace(" PM", "P");
				Str = Str.Replace(" AM", "A");
				SZ = UseGraphics.MeasureString(Str, MainTextFont);
				UseGraphics.DrawString(Str, MainTextFont, BlackBrush, (float)(int)(BottomLeft2D.X + XRange * (2.0 / 3.0) - SZ.Width / 2), FirstTimeY);
				Str = T.ToLocalDateString();
				SZ = UseGraphics.MeasureString(Str, MainTextFont);
				UseGraphics.DrawString(Str, MainTextFont, BlackBrush, (float)(int)(BottomLeft2D.X + XRange * (2.0 / 3.0) - SZ.Width / 2), FirstDateY);
				UseGraphics.DrawLine(DashPen, (float)(BottomLeft2D.X + XRange * (2.0 / 3.0)), (float)BottomLeft2D.Y, (float)(BottomLeft2D.X + XRange * (2.0 / 3.0)), (float)TopLeft2D.Y);
			}
		}
	}
}
