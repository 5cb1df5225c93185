/*
 * Draws a pseudo-3D chart of two CPM-over-time series, the raw and the equalized averages, onto a
 * Graphics supplied by the caller. The constructor creates the brushes, fonts, pens and both
 * GraphSeries. Draw then builds a back rectangle from fixed pixel margins and copies it forward in
 * Z. It projects all eight corners to 2D and paints the background, axis strips, title, legend,
 * footers, grid and each enabled series, in that order. The corner fields are shared state: Draw
 * overwrites them on every call, and DrawGrid, DrawLegend and GetCPMEqNearestGraphPoint read them
 * afterward. FreeEverything disposes the drawing resources and stops any further drawing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TelvoTor
    {
    internal class AverageGraph
        {
        /// <summary>
        /// Owner form. Its GlobalProps supply the background and Z-depth settings read on each
        /// Draw, and it is handed to each GraphSeries.
        /// </summary>
        private MainForm MForm;

        /// <summary>
        /// Cleared by FreeEverything so that Draw, DrawLegend and DrawGrid return early instead of
        /// using the disposed and nulled brushes, fonts and pens.
        /// </summary>
        private bool IsEnabled;

        /// <summary>
        /// Back-plane corners in pixel coordinates at Z 0. Draw recomputes them from the control
        /// size, and they are also passed unprojected to the series and to the nearest-point
        /// lookup.
        /// </summary>
        private Vector3 TopLeft;
        private Vector3 TopRight;
        private Vector3 BottomLeft;
        private Vector3 BottomRight;
        /// <summary>
        /// Front-plane copies of the back corners at Z 10. The band between the back and front
        /// corners forms the yellow axis strips.
        /// </summary>
        private Vector3 FrontTopLeft;
        private Vector3 FrontTopRight;
        private Vector3 FrontBottomLeft;
        private Vector3 FrontBottomRight;

        /// <summary>
        /// Results of Utility.ProjectToOrtho2D for the matching corners, written by reference on
        /// each Draw.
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
		/// Both series are created in the constructor and are not null afterward. Legend, scaling
		/// and drawing each test GetEnabled on them separately.
		/// </summary>
		internal GraphSeries AverageSeries;
		internal GraphSeries AverageEQSeries;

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

		private string Footer = "";

		/// <summary>
		/// Private, so that instances can only be made with an owning form.
		/// </summary>
		private AverageGraph()
			{
			}

		internal AverageGraph( MainForm UseForm )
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

			BlackBrush = new System.Drawing.SolidBrush( System.Drawing.Color.Black );
			YellowBrush = new System.Drawing.SolidBrush( System.Drawing.Color.Yellow );
			WhiteBrush = new System.Drawing.SolidBrush( System.Drawing.Color.White );
			RedBrush = new System.Drawing.SolidBrush( System.Drawing.Color.Red );
			GreenBrush = new System.Drawing.SolidBrush( System.Drawing.Color.Green );
			BlueBrush = new System.Drawing.SolidBrush( System.Drawing.Color.Blue );

			TitleFont = new System.Drawing.Font( "Times New Roman", (float)20.0, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel );
			MainTextFont = new System.Drawing.Font( System.Drawing.FontFamily.GenericSansSerif, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
			AxisTextFont = new System.Drawing.Font( System.Drawing.FontFamily.GenericSansSerif, 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel );

			LinePen = new System.Drawing.Pen( BlackBrush, 1.0F );
			LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			DashPen = new System.Drawing.Pen( BlackBrush, 1.0F );
			DashPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			WhitePen = new System.Drawing.Pen( WhiteBrush, 1.0F );
			WhitePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

			// DrawLegend reads these colors back through GetMainColor for the legend swatches.
			AverageSeries = new GraphSeries( MForm, "Average (Raw)", System.Drawing.Color.Red );
			AverageEQSeries = new GraphSeries( MForm, "Avg (Equalized)", System.Drawing.Color.Green );

			AverageSeries.SetEnabled( true );
			AverageEQSeries.SetEnabled( true );

			IsEnabled = true;
			}

		/// <summary>
		/// Empties both series and turns them back on. IsEnabled and the drawing resources are left
		/// as they are, so this does not undo FreeEverything.
		/// </summary>
		internal void ResetToStartup()
			{
			AverageSeries.Clear();
			AverageEQSeries.Clear();
			AverageSeries.SetEnabled( true );
			AverageEQSeries.SetEnabled( true );
			}

		/// <summary>
		/// Each resource is disposed only if it is non-null and is then nulled, so a second call
		/// does nothing more. The GraphSeries objects are not touched here.
		/// </summary>
		internal void FreeEverything()
			{
			IsEnabled = false;

			if ( BlackBrush != null )
				{
				BlackBrush.Dispose();
				BlackBrush = null;
				}
			if ( YellowBrush != null )
				{
				YellowBrush.Dispose();
				YellowBrush = null;
				}
			if ( WhiteBrush != null )
				{
				WhiteBrush.Dispose();
				WhiteBrush = null;
				}
			if ( RedBrush != null )
				{
				RedBrush.Dispose();
				RedBrush = null;
				}
			if ( GreenBrush != null )
				{
				GreenBrush.Dispose();
				GreenBrush = null;
				}
			if ( BlueBrush != null )
				{
				BlueBrush.Dispose();
				BlueBrush = null;
				}
			if ( TitleFont != null )
				{
				TitleFont.Dispose();
				TitleFont = null;
				}
			if ( MainTextFont != null )
				{
				MainTextFont.Dispose();
				MainTextFont = null;
				}
			if ( AxisTextFont != null )
				{
				AxisTextFont.Dispose();
				AxisTextFont = null;
				}
			if ( LinePen != null )
				{
				LinePen.Dispose();
				LinePen = null;
				}
			if ( DashPen != null )
				{
				DashPen.Dispose();
				DashPen = null;
				}
			if ( WhitePen != null )
				{
				WhitePen.Dispose();
				WhitePen = null;
				}
			}

		/// <summary>
		/// The stored text is drawn in the bottom-left box on the next Draw, and the date/time box
		/// is placed just right of its measured width.
		/// </summary>
		internal void SetFooter( string ToSet )
			{
			Footer = ToSet;
			}

		/// <summary>
		/// Paints the whole chart. Sizes under 10 are raised to 10, and a null Graphics or a
		/// disabled graph draws nothing. Any exception inside is caught and shown in a message box
		/// instead of reaching the caller.
		/// </summary>
		internal void Draw( int Width, int Height, System.Drawing.Graphics UseGraphics )
			{
			if ( !IsEnabled )
				return;

			if ( Width < 10 )
				Width = 10;
			if ( Height < 10 )
				Height = 10;
			if ( UseGraphics == null )
				return;

			System.Drawing.Drawing2D.LinearGradientBrush BackBrush = null;

			try
				{
				// Horizontal center, used both for the endpoints of the vertical gradient and for
				// centering the title.
				int Half = Width / 2;

				bool UseWhiteBackground = MForm.GlobalProps.GetGraphUseWhiteBackground();

				// The gradient brush is created only when the white background is off. The finally
				// block below uses the same flag to decide whether to dispose it.
				if ( !UseWhiteBackground )
					{
					try
						{
						BackBrush = new System.Drawing.Drawing2D.LinearGradientBrush( new System.Drawing.Point( Half, 0 ), new System.Drawing.Point( Half, Height ), System.Drawing.Color.White, System.Drawing.Color.CornflowerBlue );
						}
					catch ( Exception EEX )
						{
						System.Windows.Forms.MessageBox.Show( "Error: There is an error with the Gradient brush in CysaNiaGraph.Draw().\r\n" + EEX.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
						return;
						}
					if ( BackBrush == null )
						return;
					}

				// Font and pen made for this call only, disposed in the finally block together
				// with the gradient brush.
				System.Drawing.Font MainTextBoldFont = new System.Drawing.Font( System.Drawing.FontFamily.GenericSansSerif, 14, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel );
				System.Drawing.Pen GridPen = new System.Drawing.Pen( System.Drawing.Brushes.Black );
				GridPen.Width = 1.0F;

				try
					{
					// Pixel margins of the plot area. For an 800 by 600 control the back rectangle
					// spans X 70 to 770 and Y 58 to 518.
					const int Left = 70;
					const int Right = 30;
					const int Top = 58;
					const int Bottom = 82;
					TopLeft.X = Left;
					TopLeft.Y = Top;
					TopLeft.Z = 0.0;

					TopRight.X = Width - Right;
					TopRight.Y = Top;
					TopRight.Z = 0.0;

					BottomLeft.X = Left;
					BottomLeft.Y = Height - Bottom;
					BottomLeft.Z = 0.0;

					BottomRight.X = Width - Right;
					BottomRight.Y = Height - Bottom;
					BottomRight.Z = 0.0;

					// This value is the Z depth of the front plane. X and Y match the back
					// corners, so any offset between the two planes comes only from the
					// projection.
					double FrontY = 10;
					FrontTopLeft.X = TopLeft.X;
					FrontTopLeft.Y = TopLeft.Y;
					FrontTopLeft.Z = FrontY;
					FrontTopRight.X = TopRight.X;
					FrontTopRight.Y = TopRight.Y;
					FrontTopRight.Z = FrontY;

					FrontBottomLeft.X = BottomLeft.X;
					FrontBottomLeft.Y = BottomLeft.Y;
					FrontBottomLeft.Z = FrontY;
					FrontBottomRight.X = BottomRight.X;
					FrontBottomRight.Y = BottomRight.Y;
					FrontBottomRight.Z = FrontY;

					// All eight projections must happen before anything is drawn, since every
					// later line and label, and the series, use the 2D corners.
					Utility.ProjectToOrtho2D( TopRight, ref TopRight2D );
					Utility.ProjectToOrtho2D( TopLeft, ref TopLeft2D );

					Utility.ProjectToOrtho2D( BottomLeft, ref BottomLeft2D );
					Utility.ProjectToOrtho2D( BottomRight, ref BottomRight2D );

					Utility.ProjectToOrtho2D( FrontTopLeft, ref FrontTopLeft2D );
					Utility.ProjectToOrtho2D( FrontTopRight, ref FrontTopRight2D );
					Utility.ProjectToOrtho2D( FrontBottomLeft, ref FrontBottomLeft2D );
					Utility.ProjectToOrtho2D( FrontBottomRight, ref FrontBottomRight2D );

					if ( UseWhiteBackground )
						UseGraphics.FillRectangle( WhiteBrush, 0, 0, Width, Height );
					else
						UseGraphics.FillRectangle( BackBrush, 0, 0, Width, Height );

					UseGraphics.DrawLine( LinePen, (float)TopLeft2D.X, (float)TopLeft2D.Y, (float)TopRight2D.X, (float)TopRight2D.Y );			// Top back edge
					UseGraphics.DrawLine( LinePen, (float)TopRight2D.X, (float)TopRight2D.Y, (float)BottomRight2D.X, (float)BottomRight2D.Y );	// Right back edge
					UseGraphics.DrawLine( LinePen, (float)BottomRight2D.X, (float)BottomRight2D.Y, (float)BottomLeft2D.X, (float)BottomLeft2D.Y );	// Bottom back edge
					UseGraphics.DrawLine( LinePen, (float)BottomLeft2D.X, (float)BottomLeft2D.Y, (float)TopLeft2D.X, (float)TopLeft2D.Y );		// Left back edge

					// Vertical axis (left)
					System.Drawing.Point[] Pts = new Point[4];
					// Left axis strip: a quadrilateral joining the left edges of the back and
					// front planes, filled yellow and then outlined.
					Pts[0].X = (int)Math.Round( TopLeft2D.X );
					Pts[0].Y = (int)Math.Round( TopLeft2D.Y );
					Pts[1].X = (int)Math.Round( FrontTopLeft2D.X );
					Pts[1].Y = (int)Math.Round( FrontTopLeft2D.Y );
					Pts[2].X = (int)Math.Round( FrontBottomLeft2D.X );
					Pts[2].Y = (int)Math.Round( FrontBottomLeft2D.Y );
					Pts[3].X = (int)Math.Round( BottomLeft2D.X );
					Pts[3].Y = (int)Math.Round( BottomLeft2D.Y );
					UseGraphics.FillPolygon( YellowBrush, Pts, System.Drawing.Drawing2D.FillMode.Alternate );
					UseGraphics.DrawPolygon( LinePen, Pts );

					// Horizontal axis (bottom)
					Pts[0].X = (int)Math.Round( BottomLeft2D.X );
					// Bottom axis strip, built the same way from the bottom edges of the two
					// planes.
					Pts[0].Y = (int)Math.Round( BottomLeft2D.Y );
					Pts[1].X = (int)Math.Round( FrontBottomLeft2D.X );
					Pts[1].Y = (int)Math.Round( FrontBottomLeft2D.Y );
					Pts[2].X = (int)Math.Round( FrontBottomRight2D.X );
					Pts[2].Y = (int)Math.Round( FrontBottomRight2D.Y );
					Pts[3].X = (int)Math.Round( BottomRight2D.X );
					Pts[3].Y = (int)Math.Round( BottomRight2D.Y );
					UseGraphics.FillPolygon( YellowBrush, Pts, System.Drawing.Drawing2D.FillMode.Alternate );
					UseGraphics.DrawPolygon( LinePen, Pts );

					string Title = "Radiation Network Average for Representative Stations";
					System.Drawing.SizeF MeasuredSize = UseGraphics.MeasureString( Title, TitleFont );
					UseGraphics.DrawString( Title, TitleFont, BlackBrush, Half - (int)( MeasuredSize.Width / 2 ), 16 );

					// The legend box is anchored 110 pixels left of the projected top-right
					// corner, just past the legend's fixed 108-pixel width.
					DrawLegend( (int)TopRight2D.X - 110, 8, UseGraphics, BlackBrush, WhiteBrush, MainTextFont, LinePen );

					// The footer box sits 25 pixels above the bottom edge, and its width follows
					// the measured footer text.
					MeasuredSize = UseGraphics.MeasureString( Footer, MainTextFont );
					int LegendTop = Height - 25;

					UseGraphics.DrawRectangle( GridPen, 18, LegendTop, MeasuredSize.Width, 19 );
					UseGraphics.DrawString( Footer, MainTextFont, BlackBrush, 22, LegendTop + 1 );

					// A second footer box shows the current local time and date. It starts 28
					// pixels past the text width of the first box.
					ECTime Now = new ECTime();
					Now.SetToNow();
					string Footer2 = Now.ToLocalTimeString() + " on " + Now.ToLocalDateStringShort();

					int XStart = (int)MeasuredSize.Width;
					MeasuredSize = UseGraphics.MeasureString( Footer2, MainTextFont );

					UseGraphics.DrawRectangle( GridPen, XStart + 28, LegendTop, MeasuredSize.Width + 2, 19 );
					UseGraphics.DrawString( Footer2, MainTextFont, BlackBrush, XStart + 30, LegendTop + 1 );

					int CenterX = (int)( BottomLeft.X + ( BottomRight.X - BottomLeft.X ) / 2 );
					UseGraphics.DrawString( "Time", AxisTextFont, BlackBrush, CenterX, (float)( FrontBottomLeft2D.Y + 10 ) );

					int CenterY = (int)( TopLeft.Y + ( BottomLeft.Y - TopLeft.Y ) / 2 );
					// The axis label is drawn rotated 270 degrees, centered at X 20 and at the
					// vertical middle of the back plane.
					DrawStringAtAngle( "CPM", 20, CenterY, AxisTextFont, 270, BlackBrush, UseGraphics );

					int MaxCPM = GetMaxCPM();
					int MinCPM = GetMinCPM();
					// GetMinCPM returns its 2000000000 start value when no enabled series lowers
					// it. Anything above a billion is therefore taken as no data, and the axis
					// starts at 0.
					if ( MinCPM > 1000000000 )
						MinCPM = 0;
					// Rounds the range outward to multiples of a step. Min 92 and max 137 give
					// range 45 and step 10, so min becomes 90 and max becomes 137/10*10+10 = 140.
					// A span under 15 gets one more step: min 8 and max 10 give step 5, min 5 and
					// max 15, then 20.
					int OffsetCPM = GetVerticalOffset( MaxCPM - MinCPM );
					MinCPM = MinCPM / OffsetCPM;
					MinCPM = MinCPM * OffsetCPM;

					MaxCPM = MaxCPM / OffsetCPM;
					MaxCPM = MaxCPM * OffsetCPM + OffsetCPM;
					if ( MaxCPM - MinCPM < 15 )
						MaxCPM += OffsetCPM;

					// The time span comes from the raw series only, and the equalized series is
					// drawn against the same span.
					long MinTime = GetMinTimeMillisec();
					long MaxTime = GetMaxTimeMillisec();

					DrawGrid( MinCPM, MaxCPM, MinTime, MaxTime, UseGraphics, BlackBrush, WhiteBrush, MainTextFont, LinePen, DashPen );

					// The series are drawn after the grid, so they paint over the dashed grid
					// lines.
					if ( AverageSeries.GetEnabled() )
						AverageSeries.Draw( TopLeft, TopRight, BottomLeft, BottomRight, FrontTopLeft2D, FrontTopRight2D, FrontBottomLeft2D, FrontBottomRight2D, MinCPM, MaxCPM, MinTime, MaxTime, UseGraphics, MForm.GlobalProps.GetMainGraphZDepth() );
					if ( AverageEQSeries.GetEnabled() )
						AverageEQSeries.Draw( TopLeft, TopRight, BottomLeft, BottomRight, FrontTopLeft2D, FrontTopRight2D, FrontBottomLeft2D, FrontBottomRight2D, MinCPM, MaxCPM, MinTime, MaxTime, UseGraphics, MForm.GlobalProps.GetMainGraphZDepth() );

					LegendTop = Height - 25;
					// Right-aligned notice box with a 10-pixel right margin, on the same row as
					// the footers.
					string TorraDex = "© Torradex 2013 ";

					MeasuredSize = UseGraphics.MeasureString( TorraDex, MainTextBoldFont );
					XStart = Width - (int)( MeasuredSize.Width ) - 10;

					UseGraphics.FillRectangle( YellowBrush, XStart, LegendTop, MeasuredSize.Width + 4, 19 );
					UseGraphics.DrawRectangle( GridPen, XStart, LegendTop, MeasuredSize.Width + 4, 19 );
					UseGraphics.DrawString( TorraDex, MainTextBoldFont, BlackBrush, XStart + 2, LegendTop + 1 );
					}
				finally
					{
					// Matches the creation condition above: BackBrush exists exactly when the
					// white background is off.
					if ( !UseWhiteBackground )
						BackBrush.Dispose();

					MainTextBoldFont.Dispose();
					GridPen.Dispose();
					}
				}
			catch ( Exception EX )
				{
				System.Windows.Forms.MessageBox.Show( "Error: There is a bug in ArchiveCysaNiaGraph.Draw().\r\n" + EX.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}

		/// <summary>
		/// Counts the enabled series so the legend height fits them. A count of zero means no
		/// legend is drawn.
		/// </summary>
		private int CountEnabledSeries()
			{
			int Count = 0;

			if ( AverageSeries.GetEnabled() )
				Count++;
			if ( AverageEQSeries.GetEnabled() )
				Count++;

			return Count;
			}

		/// <summary>
		/// Draws a white box with a 3-pixel black drop shadow and one swatch-and-title row per
		/// enabled series. The height is the row count times (text height + 2), plus 6. With a
		/// 14-pixel text height and both series on, that is 2*16+6 = 38.
		/// </summary>
		private void DrawLegend( int X, int Y, System.Drawing.Graphics UseGraphics, System.Drawing.SolidBrush BlackBrush, System.Drawing.SolidBrush WhiteBrush, System.Drawing.Font MainTextFont, System.Drawing.Pen LinePen )
			{
			if ( !IsEnabled )
				return;

			int Count = CountEnabledSeries();
			if ( Count == 0 )
				return;

			// Any sample string works here, because only the measured height of the font is used.
			System.Drawing.SizeF Measured = UseGraphics.MeasureString( "Any text", MainTextFont );
			int Width = 108;
			int Height = ( (int)( Count * ( Measured.Height + 2 ) ) ) + 6;

			UseGraphics.FillRectangle( BlackBrush, X + 3, Y + 3, Width, Height );
			UseGraphics.FillRectangle( WhiteBrush, X, Y, Width, Height );
			UseGraphics.DrawRectangle( LinePen, X, Y, Width, Height );

			int Size = 8;
			X += 4;
			Y += 6;
			System.Drawing.SolidBrush ColorBrush;

			if ( AverageSeries.GetEnabled() )
				{
				// A temporary brush in the series color is made and disposed for each row, since
				// the shared brushes cover only fixed colors.
				ColorBrush = new System.Drawing.SolidBrush( AverageSeries.GetMainColor() );
				UseGraphics.FillRectangle( ColorBrush, X, Y, Size, Size );
				ColorBrush.Dispose();
				UseGraphics.DrawRectangle( LinePen, X, Y, Size, Size );
				UseGraphics.DrawString( AverageSeries.GetTitle(), MainTextFont, BlackBrush, X + 10, Y - 2 );
				Y += (int)( Measured.Height + 2 );
				}
			if ( AverageEQSeries.GetEnabled() )
				{
				ColorBrush = new System.Drawing.SolidBrush( AverageEQSeries.GetMainColor() );
				UseGraphics.FillRectangle( ColorBrush, X, Y, Size, Size );
				ColorBrush.Dispose();
				UseGraphics.DrawRectangle( LinePen, X, Y, Size, Size );
				UseGraphics.DrawString( AverageEQSeries.GetTitle(), MainTextFont, BlackBrush, X + 10, Y - 2 );
				Y += (int)( Measured.Height + 2 );
				}
			}

		/// <summary>
		/// Moves the origin to the center point, rotates by Angle degrees, and draws the text
		/// centered on that origin. ResetTransform then clears the whole transform, including any
		/// transform the caller set before this call.
		/// </summary>
		private void DrawStringAtAngle( string InString, int CenterX, int CenterY, System.Drawing.Font UseFont, float Angle, System.Drawing.SolidBrush UseBrush, System.Drawing.Graphics UseGraphics )
			{
			UseGraphics.TranslateTransform( CenterX, CenterY );
			UseGraphics.RotateTransform( Angle );
			System.Drawing.SizeF Size = UseGraphics.MeasureString( InString, UseFont );
			UseGraphics.DrawString( InString, UseFont, UseBrush, -Size.Width / 2, -Size.Height / 2 );
			UseGraphics.ResetTransform();
			}

		/// <summary>
		/// Starts at 10, so the axis top is at least 10 even when the series hold smaller values or
		/// none is enabled.
		/// </summary>
		private int GetMaxCPM()
			{
			int MaxCPM = 10;
			int Max2;

			//max find: AVG
			if ( AverageSeries.GetEnabled() )
				{
				Max2 = AverageSeries.GetMaximumCPM();
				if ( MaxCPM < Max2 )
					MaxCPM = Max2;
				}

			//max find: AVG_EQ
			if ( AverageEQSeries.GetEnabled() )
				{
				Max2 = AverageEQSeries.GetMaximumCPM();
				if ( MaxCPM < Max2 )
					MaxCPM = Max2;
				}

			return MaxCPM;
			}

		/// <summary>
		/// Starts at 2000000000 as a sentinel, and Draw treats values above a billion as no data.
		/// </summary>
		private int GetMinCPM()
			{
			int MinCPM = 2000000000;
			int Min2;

			//min find: AVG
			if ( AverageSeries.GetEnabled() )
				{
				Min2 = AverageSeries.GetMinimumCPM();
				if ( MinCPM > Min2 )
					MinCPM = Min2;
				}

			//min find: AVG_EQ
			if ( AverageEQSeries.GetEnabled() )
				{
				Min2 = AverageEQSeries.GetMinimumCPM();
				if ( MinCPM > Min2 )
					MinCPM = Min2;
				}

			return MinCPM;
			}

		/// <summary>
		/// Only the raw series is read. Values at or above the threshold are mapped to 0.
		/// </summary>
		internal long GetMinTimeMillisec()
			{
			long MinTime = 0;

			// Sample min time
			MinTime = (long)AverageSeries.GetMinTimeMillisec();
			if ( MinTime >= 1152921504606846975L )
				MinTime = 0;

			return MinTime;
			}

		internal long GetMaxTimeMillisec()
			{
			return (long)AverageSeries.GetMaxTimeMillisec();
			}

		/// <summary>
		/// Picks the grid step for a CPM span by thresholds: up to 40 gives 5, up to 100 gives 10,
		/// up to 500 gives 25, up to 1000 gives 100, up to 3000 gives 250, up to 10000 gives 1000,
		/// and above that 2500.
		/// </summary>
		private int GetVerticalOffset( int Range )
			{
			int Offset = 5;

			if ( Range > 40 )
				Offset = 10;

			if ( Range > 100 )
				Offset = 25;

			if ( Range > 500 )
				Offset = 100;

			if ( Range > 1000 )
				Offset = 250;

			if ( Range > 3000 )
				Offset = 1000;

			if ( Range > 10000 )
				Offset = 2500;

			return Offset;
			}

		/// <summary>
		/// Labels the top and bottom CPM values and draws a dashed horizontal line with a label at
		/// each step. It then labels both ends of the time axis and up to seven inner time ticks.
		/// </summary>
		private void DrawGrid( int MinCPM, int MaxCPM, long MinTimeMillisec, long MaxTimeMillisec, System.Drawing.Graphics UseGraphics, System.Drawing.SolidBrush BlackBrush, System.Drawing.SolidBrush WhiteBrush, System.Drawing.Font MainTextFont, System.Drawing.Pen LinePen, System.Drawing.Pen DashPen )
			{
			if ( !IsEnabled )
				return;

			// CPM grid labels
			string Label = MaxCPM.ToString( "N0" );
			System.Drawing.SizeF TextSize = UseGraphics.MeasureString( Label, MainTextFont );
			UseGraphics.DrawString( Label, MainTextFont, BlackBrush, (float)( FrontTopLeft2D.X - TextSize.Width - 4 ), (float)( FrontTopLeft2D.Y - TextSize.Height / 2 ) );

			Label = MinCPM.ToString( "N0" );
			TextSize = UseGraphics.MeasureString( Label, MainTextFont );
			UseGraphics.DrawString( Label, MainTextFont, BlackBrush, (float)( FrontTopLeft2D.X - TextSize.Width - 4 ), (float)( FrontBottomLeft2D.Y - TextSize.Height / 2 ) );

			// Recomputes the step from the bounds Draw already rounded, so the grid steps line up
			// with the rounded minimum.
			int Verticals = MaxCPM - MinCPM;
			int VerticalOffset = GetVerticalOffset( Verticals );
			int HalfOffset = VerticalOffset >> 1;

			double GraphHeight = (double)( FrontBottomLeft2D.Y - FrontTopLeft2D.Y );
			double CPMRange = (double)( MaxCPM - MinCPM );
			// Avoids dividing by zero when max equals min.
			if ( CPMRange < 1 )
				CPMRange = 1;
			double YPerCPM = GraphHeight / CPMRange;

			// Each line is drawn on the back plane, with a slanted dash joining it to the same
			// value on the front left edge. The loop stops once a line would fall within half a
			// step of the top, where the max label already sits. For 90 to 140 with step 10, lines
			// are drawn at 90 through 130, and 140 ends the loop. The 1000 cap bounds the loop.
			for ( int i = 0; i < 1000; i++ )
				{
				int CPMValue = MinCPM + ( i * VerticalOffset );
				if ( CPMValue + HalfOffset >= MaxCPM )
					break;

				// Address the BACK rectangle:
				double YPos = BottomLeft2D.Y - ( CPMValue - MinCPM ) * YPerCPM;

				// Address the FRONT rectangle:
				double FYPos = FrontBottomLeft2D.Y - ( CPMValue - MinCPM ) * YPerCPM;

				Label = CPMValue.ToString( "N0" );
				TextSize = UseGraphics.MeasureString( Label, MainTextFont );
				UseGraphics.DrawString( Label, MainTextFont, BlackBrush, (float)( FrontTopLeft2D.X - TextSize.Width - 4 ), (float)( FYPos - TextSize.Height / 2 ) );

				UseGraphics.DrawLine( DashPen, (float)TopLeft2D.X, (float)YPos, (float)TopRight2D.X, (float)YPos );
				UseGraphics.DrawLine( DashPen, (float)FrontTopLeft2D.X, (float)FYPos, (float)TopLeft2D.X, (float)YPos );
				}

			// Horizontal (time) defaults:
			ECTime StartTime = new ECTime( AverageSeries.GetFirstTimeIndex() );
			// Start and end times are printed in two rows, the time 16 and the date 30 pixels
			// below the back bottom edge, under its left and right corners.
			int HY1 = (int)( BottomLeft2D.Y + 16 );
			int HY2 = (int)( BottomLeft2D.Y + 30 );

			Label = StartTime.ToLocalTimeString();
			// Shortens the " PM" and " AM" suffixes to a single letter to save width.
			Label = Label.Replace( " PM", "P" );
			Label = Label.Replace( " AM", "A" );
			TextSize = UseGraphics.MeasureString( Label, MainTextFont );
			UseGraphics.DrawString( Label, MainTextFont, BlackBrush, (float)( BottomLeft2D.X - TextSize.Width / 2 ), HY1 );
			Label = StartTime.ToLocalDateStringShort();
			TextSize = UseGraphics.MeasureString( Label, MainTextFont );
			UseGraphics.DrawString( Label, MainTextFont, BlackBrush, (float)( BottomLeft2D.X - TextSize.Width / 2 ), HY2 );

			StartTime = new ECTime( AverageSeries.GetLastTimeIndex() );
			Label = StartTime.ToLocalTimeString();
			Label = Label.Replace( " PM", "P" );
			Label = Label.Replace( " AM", "A" );
			TextSize = UseGraphics.MeasureString( Label, MainTextFont );
			UseGraphics.DrawString( Label, MainTextFont, BlackBrush, (float)( BottomRight2D.X - TextSize.Width / 2 ), HY1 );
			Label = StartTime.ToLocalDateStringShort();
			TextSize = UseGraphics.MeasureString( Label, MainTextFont );
			UseGraphics.DrawString( Label, MainTextFont, BlackBrush, (float)( BottomRight2D.X - TextSize.Width / 2 ), HY2 );

			double TimeRange = (double)( TopRight2D.X - TopLeft2D.X );
			const int VSpacing = 6;
			const int VSpacing2 = 20;
			// With more than 8 points, the time axis gets seven inner ticks at point indices that
			// are multiples of Index/8. For a last index of 100 the step is 12, giving points 12,
			// 24 and so on up to 84. They are placed at one-eighth fractions of the back-plane
			// width. With 8 or fewer points, only the end labels are shown.
			int Index = AverageSeries.GetGPointArrayLast();
			if ( Index > 8 )
				{
				int TimeIncr = Index / 8;
				Index = TimeIncr;

				for ( int i = 1; i < 8; i++ )
					{
					StartTime = new ECTime( AverageSeries.GetTimeIndexAt( Index ) );
					Label = StartTime.ToLocalTimeString();
					Label = Label.Replace( " AM", "A" );
					Label = Label.Replace( " PM", "P" );
					TextSize = UseGraphics.MeasureString( Label, MainTextFont );
					UseGraphics.DrawString( Label, MainTextFont, BlackBrush, (float)( BottomLeft2D.X + i * ( TimeRange / 8 ) - TextSize.Width / 2 ), (float)( BottomLeft2D.Y + TextSize.Height / 2 + VSpacing ) );
					Label = StartTime.ToLocalDateStringShort();
					TextSize = UseGraphics.MeasureString( Label, MainTextFont );
					UseGraphics.DrawString( Label, MainTextFont, BlackBrush, (float)( BottomLeft2D.X + i * ( TimeRange / 8 ) - TextSize.Width / 2 ), (float)( BottomLeft2D.Y + TextSize.Height / 2 + VSpacing2 ) );
					UseGraphics.DrawLine( DashPen, (float)( BottomLeft2D.X + i * ( TimeRange / 8 ) ), (float)BottomLeft2D.Y, (float)( BottomLeft2D.X + i * ( TimeRange / 8 ) ), (float)TopLeft2D.Y );
					Index += TimeIncr;
					}
				}
			}

		/// <summary>
		/// Empties both series without changing whether they are enabled.
		/// </summary>
		internal void ClearAllSeries()
			{
			AverageSeries.Clear();
			AverageEQSeries.Clear();
			}

		/// <summary>
		/// Uses the back-plane corners and the time span from the most recent Draw, so the result
		/// matches the screen only after Draw has run at the current size.
		/// </summary>
		internal GraphPoint GetCPMEqNearestGraphPoint( int MouseX )
			{
			return AverageEQSeries.GetNearestGraphPoint( MouseX, TopLeft, TopRight, GetMinTimeMillisec(), GetMaxTimeMillisec() );
			}
		}
	}
