/*
 * Keeps loaded street segments in a growable array, fills it from a delimited text file, writes it
 * back, and draws it onto a map view. StreetsArrayLast counts the filled slots and every loop
 * stops there. Reading goes through Street.ReadFromFileString and AddStreet; writing through
 * Street.GetFileString. A separate conversion path turns raw data files into text, reporting
 * progress in a StatusForm.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TelvoTor
{
	class Streets
	{
		private MainForm MForm;
		private Street[] StreetsArray;
        /// <summary>
        /// Number of filled slots in StreetsArray and the index of the next free one.
        /// </summary>
        private int StreetsArrayLast;

		private Streets()
		{
		}

		internal Streets( MainForm UseForm )
		{
			MForm = UseForm;
		}

		/// <summary>
		/// Drops the array so DataIsLoaded returns false and the next AddStreet starts a fresh
		/// 8192-slot array.
		/// </summary>
		internal void FreeEverything()
		{
            StreetsArrayLast = 0;
			StreetsArray = null;
		}

		internal bool DataIsLoaded()
		{
			if( StreetsArray == null )
			{
				return false;
			}
			if( StreetsArrayLast == 0 )
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Allocates 8192 slots on first use and grows by 8192 when only one free slot is left;
		/// e.g. after the 8191st add, StreetsArrayLast is 8191, 8191 + 1 &gt;= 8192, and the array
		/// becomes 16384. Any failure discards all loaded streets and returns false.
		/// </summary>
		internal bool AddStreet( Street OneStreet )
		{
			try
			{
				if( StreetsArray == null )
				{
                    StreetsArrayLast = 0;
					StreetsArray = new Street[8192];
				}

				StreetsArray[StreetsArrayLast] = OneStreet;
				StreetsArrayLast++;

				if( StreetsArrayLast + 1 >= StreetsArray.Length )
				{
					try
					{
						Array.Resize( ref StreetsArray, StreetsArray.Length + 8192 );
					}
					catch( Exception )
					{
						FreeEverything();
						MessageBox.Show( "Error: Not enough memory for the Streets arrays.", "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
						return false;
					}
				}
				return true;
			}
			catch( Exception Ex )
			{
				FreeEverything();
				MessageBox.Show( "Error in AddStreet():\r\n" + Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}
		}

		//--------------------------------------------------------------------
		// Conversion func
		//--------------------------------------------------------------------

		internal void ConvertOldGGStreets()
		{
			// Converts every matching data file in a fixed directory, printing progress and
			// generated index code to a status window that is left open.
			StatusForm StatusF = new StatusForm();
			StatusF.Show();
			StatusF.Update();

			ProcessOneDirectory( @"C:\GGData\Streets", StatusF );
			StatusF.ShowStatus( " " );
			StatusF.ShowStatus( "Finished searching files." );
		}

		/// <summary>
		/// For each matching file directly in the directory: checks for Escape, derives a .txt
		/// output name, parses state, county and file name from it, prints them as code lines, and
		/// converts the file. A cancel or failed conversion ends the whole run; an exception is
		/// reported in the window.
		/// </summary>
		private void ProcessOneDirectory( string Name, StatusForm StatusF )
		{
			try
			{
				string[] FileNames = Directory.GetFiles( Name, "*.ggd" );
				foreach( string InFile in FileNames )
				{
					if( !StatusF.CheckEvents() )
					{
						return;
					}
					// The output goes beside the input, with every ".ggd" in the path replaced by
					// ".txt".
					string OutFile = InFile.Replace( ".ggd", ".txt" );
					if( OutFile.Contains( "'" ) )
					{
						StatusF.ShowStatus( " " );
						StatusF.ShowStatus( "File name has apostrophe: " + OutFile );
						StatusF.ShowStatus( " " );
						OutFile = OutFile.Replace( "'", "" );
					}
					// Abbreviations followed by '_' become "St_" so their period does not reach
					// the short name.
					OutFile = OutFile.Replace( "St._", "St_" );
					OutFile = OutFile.Replace( "Ste._", "St_" );
					// For a file directly under the fixed three-level directory, piece 3 of the
					// backslash split is the file name.
					string[] NameSplit = OutFile.Split( '\\' );
					if( NameSplit.Length < 4 )
					{
						StatusF.ShowStatus( "SplitS.Length < 4 " );
						StatusF.ShowStatus( "For: " + OutFile );
						continue;
					}
					string ShortName = Utility.GetCleanUnicodeString( NameSplit[3], 100 );
					ShortName = ShortName.Replace( ".txt", "" );
					if( ShortName.Contains( "." ) )
					{
						StatusF.ShowStatus( " " );
						StatusF.ShowStatus( "ShortName has a period: " + ShortName );
						StatusF.ShowStatus( " " );
						ShortName = ShortName.Replace( ".", "" );
					}
					// The short name is State_County words_FileName; e.g. "Ab_Some_Place_Town"
					// gives State "Ab", County " Some Place" (trimmed when printed) and FileName
					// "Town". With no '_', State and FileName are the same text and County is
					// empty.
					NameSplit = ShortName.Split( '_' );

					if( NameSplit.Length == 0 )
					{
						continue;
					}
					string ThisState = Utility.GetCleanUnicodeString( NameSplit[0], 100 );
					string ThisCounty = "";
					int Leng = NameSplit.Length;
					for( int i = 1; i < Leng - 1; i++ )
					{
						ThisCounty = ThisCounty + " " + NameSplit[i];
					}
					string ThisFileName = "";
					ThisFileName = NameSplit[Leng - 1];
					if( ThisFileName.Length == 0 )
					{
						StatusF.ShowStatus( " " );
						StatusF.ShowStatus( "RecFileName.Length == 0" );
						StatusF.ShowStatus( InFile );
						StatusF.ShowStatus( " " );
						continue;
					}

					// Write vars and code for StreetIndexRec and ProcessNewStreetDataLocationFiles() to make
					// a db of where the streets data files are.

					StatusF.ShowStatus( "" );
					// These lines print C# statement text for the user to copy; nothing here runs
					// it.
					StatusF.ShowStatus( "    Rec = new StreetIndexRec();" );
					StatusF.ShowStatus( "    Rec.State = \"" + ThisState + "\";" );
					StatusF.ShowStatus( "    Rec.County = \"" + ThisCounty.Trim() + "\";" );
					StatusF.ShowStatus( "    Rec.FileName = \"" + ThisFileName + "\";" );
					StatusF.ShowStatus( "    AddStreetIndexRec( Rec );" );

					// Done writing vars and code.

					if( !ConvertFromOldGgdFile( InFile, OutFile, StatusF ) )
					{
						return;
					}
				}
			}
			catch( Exception Ex )
			{
				StatusF.ShowStatus( "Exception with ProcessOneDirectory:" );
				StatusF.ShowStatus( Ex.Message );
			}
		}

		/// <summary>
		/// Reads the input as raw bytes in 64 KB chunks and rebuilds text lines; returns false
		/// after reporting any exception in the status window.
		/// </summary>
		internal bool ConvertFromOldGgdFile( string InFile, string OutFile, StatusForm StatusF )
		{
			try
			{
				using( FileStream Fs = new FileStream( InFile, FileMode.Open, FileAccess.Read, FileShare.None ) )
				{
					using( StreamWriter sw = new StreamWriter( OutFile ) )
					{
						const int BufSize = 1024 * 64;
						byte[] Buf = new byte[BufSize];
						// The builder persists across reads, so a line split between two chunks is
						// joined correctly.
						StringBuilder sb = new StringBuilder();
						while( true )
						{
							int BytesRead = Fs.Read( Buf, 0, BufSize );
							if( BytesRead == 0 )
							{
								break;
							}
							for( int i = 0; i < BytesRead; i++ )
							{
								// CR or LF ends a line and an empty builder is skipped, so a CRLF
								// pair or blank line produces no empty output line.
								if( Buf[i] == 13 || Buf[i] == 10 )
								{
									// New line character.
									if( sb.Length > 0 )
									{
										string ThisLine = sb.ToString();

										// Get rid of ε char, that 1 of the 3 is not valid and now results in an exception in .NET 2.0.
										ThisLine = ThisLine.Replace( "ε", "" );
										
										sw.WriteLine( ThisLine, true );
										sb.Length = 0;
									}
								}
								else if( Buf[i] < 127 && Buf[i] >= 32 )
								{
									// Acceptable char.
									sb.Append( (char)Buf[i] );
								}
								else if( Buf[i] >= 131 && Buf[i] <= 140 )
								{
									// These chars don't translate from Extended ASCII to UCS.
									int Lit = Buf[i];
									// Byte 131 becomes char code 940 and byte 140 becomes 949;
									// bytes outside 32..126 and 131..140 are dropped.
									Lit += 809; // Add to get Baltic char set from 131, 'Ę'.
									sb.Append( (char)Lit );
								}
							}
						}
						// Flushes a last line that had no trailing line break.
						if( sb.Length > 0 )
						{
							string ThisLine = sb.ToString();
							ThisLine = ThisLine.Replace( "ε", "" );
							sw.WriteLine( ThisLine, true );
							sb.Length = 0;
						}
					}
				}
			}
			catch( Exception Ex )
			{
				StatusF.ShowStatus( " " );
                StatusF.ShowStatus( "Error reading the file: \r\n" + InFile + "\r\n" + Ex.Message );
				StatusF.ShowStatus( " " );
				return false;
			}
			return true;
		}

		//--------------------------------------------------------------------
		// Read and write streets text file funcs
		//--------------------------------------------------------------------

		internal void ReadFromTextFile( string FileName )
		{
			// A missing file is ignored silently and leaves any loaded streets in place.
			if( !File.Exists( FileName ) )
			{
				return;
			}
			int NumRead = 0;
			try
			{
				string Str = "";
				using( StreamReader Sr = new StreamReader( FileName ) )
				{
					while( Sr.Peek() >= 0 )
					{
						Str = Sr.ReadLine();
						if( Str == null )
						{
							continue;
						}
						Str = Str.Trim();
						if( Str == "" )
						{
							continue;
						}
						// Only lines containing the field separator are parsed.
						if( !Str.Contains( "ή" ) )
						{
							continue;
						}

						Street OneStreet = new Street();

						// This will read in the vertex array, too.
						if( !OneStreet.ReadFromFileString( Str ) )
						{
							// The first line that fails to parse ends the read, keeping the
							// streets added before it.
							return;
						}
						if( !AddStreet( OneStreet ) )
						{
							return;
						}
						NumRead++;
					}
				}
			}
			catch( Exception Ex )
			{
				// An exception discards everything, including streets loaded before this call.
				FreeEverything();
				MessageBox.Show( "Could not read the file: \r\n" + FileName + "\r\n" + Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		/// <summary>
		/// Overwrites the file with one GetFileString line per loaded street, the format
		/// ReadFromTextFile reads back.
		/// </summary>
		internal bool WriteToTextFile( string FileName )
		{
			try
			{
				using( StreamWriter Writer = new StreamWriter( FileName ) )
				{
                    for( int i = 0; i < StreetsArrayLast; i++ )
					{
						Street OneStreet = StreetsArray[i];
						string FileString = OneStreet.GetFileString();
						Writer.WriteLine( FileString );
					}
				}
			}
			catch( Exception Ex )
			{
				MessageBox.Show( "Error: Could not write the Streets data to the file.\r\n" + Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}
			return true;
		}

		//--------------------------------------------------------------------
		// Drawing funcs
		//--------------------------------------------------------------------

		internal void DrawDetailed( GeoView View, Graphics DrawGraphics, int Height, int Width, PixelArrays Pixels )
		{
			if( StreetsArrayLast == 0 )
			{
				return;
			}

			int CenterY = Height >> 1;
			int CenterX = Width >> 1;

			// One pen is reused for every street; colour and width are reset before each draw, and
			// the finally block disposes it with the font and brush.
			Pen OnePen = new Pen( Brushes.Black );
			OnePen.Width = 1F;
			OnePen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
			OnePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

			Font OneFont = new Font( FontFamily.GenericSansSerif, 12, FontStyle.Regular, GraphicsUnit.Pixel );
			SolidBrush Brush = new SolidBrush( Color.Black );
			try
			{
				for( int Which = 0; Which < StreetsArrayLast; Which++ )
				{
					Street OneStreet = StreetsArray[Which];

					// If the Street is way off toward longitude 179.99.. (or other side), but the SpinLon is at 180,
					// the diffs will be greater than 30 deg and this Street won't be shown.
					const double MaxDiff = 30.0;

					// SpinLong is used negated, as in the projection below. A street is skipped
					// only when both its west and east edges are over 30 degrees away; latitude is
					// tested the same way.
					if( Math.Abs( -View.SpinLong - OneStreet.GetMinLong() ) > MaxDiff )
					{
						if( Math.Abs( -View.SpinLong - OneStreet.GetMaxLong() ) > MaxDiff  )
						{
							continue;
						}
					}
					if( Math.Abs( View.SpinLat - OneStreet.GetMinLat() ) > MaxDiff )
					{
						if( Math.Abs( View.SpinLat - OneStreet.GetMaxLat() ) > MaxDiff  )
						{
							continue;
						}
					}

					string FeatureClassCode = OneStreet.GetFeatureClassCode();
					// Detail grows with Scale: below 5000 only class codes starting "A1", below
					// 10000 also "A2", below 20000 any "A" code, and from 20000 every street.
					if( View.Scale < 5000 )
					{
						// Show only some.
						if( !FeatureClassCode.StartsWith( "A1" ) )
						{
							continue;
						}
					}
					else if( View.Scale < 10000 )
					{
						// Show only some more.
						if( !FeatureClassCode.StartsWith( "A1" ) && !FeatureClassCode.StartsWith( "A2" ) )
						{
							continue;
						}
					}
					else if( View.Scale < 20000 )
					{
						// Show only some more.
						if( !FeatureClassCode.StartsWith( "A" ) )
						{
							continue;
						}
					}

					// Draw it.
					Pixels.SetToStart();
					int MinX = 10000;
					int MaxX = -1;
					int MinY = 10000;
					int MaxY = -1;
					for( int i = 0; i < OneStreet.GetVertexArrayLength(); i++ )
					{
						// Convert longitude and lat into x-y coordinates.  Set these floating values to be added to the center.
						double Lon = OneStreet.GetLongitudeAt( i );
						double Lat = OneStreet.GetLatitudeAt( i );
						// Degrees become pixels at Scale * 0.12 per degree; e.g. Scale 10000 gives
						// 1200 px per degree, so a vertex 0.5 degrees west of the view centre
						// lands 600 px left of CenterX.
						double FloatOffsetX = ( Lon - -View.SpinLong ) * View.Scale * 0.12;
						double FloatOffsetY = ( Lat - View.SpinLat ) * View.Scale * 0.12;

						// The separate var is because -View.SpinLong must stay as is without rounding.
						int LonIntOffset = (int)Math.Round( CenterX + FloatOffsetX );

						// Because y-axis is backwards.
						int LatIntOffset = (int)Math.Round( CenterY - FloatOffsetY );

						if( LonIntOffset < MinX )
						{
							MinX = LonIntOffset;
						}
						if( LonIntOffset > MaxX )
						{
							MaxX = LonIntOffset;
						}
						if( LatIntOffset < MinY )
						{
							MinY = LatIntOffset;
						}
						if( LatIntOffset > MaxY )
						{
							MaxY = LatIntOffset;
						}
						// If a point is refused, drawing stops for all remaining streets, not just
						// this one.
						if( !Pixels.AddPixels( LonIntOffset, LatIntOffset ) )
						{
							return;
						}
					}
					// Skips streets whose screen box lies wholly off the left, top, right or
					// bottom edge.
					if( MaxX < 0 )
					{
						continue;
					}
					if( MaxY < 0 )
					{
						continue;
					}
					if( MinX > Width )
					{
						continue;
					}
					if( MinY > Height )
					{
						continue;
					}

					// Draw the Pixels array.
					int PixelArrayLeng = Pixels.NumberOfPixels();
					if( PixelArrayLeng < 1 )
					{
						continue;
					}
					// An array that can be used with the func that is much faster.
					Point[] FastPixelArray = new Point[PixelArrayLeng];
					for( int i = 0; i < PixelArrayLeng; i++ )
					{
						FastPixelArray[i].X = Pixels.GetXPixel( i );
						FastPixelArray[i].Y = Pixels.GetYPixel( i );
					}

					// Set pen color.
					if( OneStreet.GetSpecial() )
					{
						// Highlighted streets are red and 5 px wide; otherwise codes starting "H"
						// are blue and "A1" are 2 px.
						OnePen.Color = Color.Red;
						OnePen.Width = 5;
					}
					else
					{
						OnePen.Color = Color.Black;
						OnePen.Width = 1;
						if( FeatureClassCode.StartsWith( "H" ) )
						{
							OnePen.Color = Color.Blue;
						}
						if( FeatureClassCode.StartsWith( "A1" ) )
						{
							OnePen.Width = 2;
						}
					}

					// Draw line.
					if( PixelArrayLeng == 1 )
					{
						// A single point is drawn as a line from the point to itself.
						DrawGraphics.DrawLine( OnePen, FastPixelArray[0], FastPixelArray[0] );
					}
					else
					{
						DrawGraphics.DrawLines( OnePen, FastPixelArray );
					}

					// Draw the name.
					if( OneStreet.GetSpecial() || View.Scale >= 300000 )
					{
						// Labels go on highlighted streets at any scale and on all streets from
						// Scale 300000, anchored 6 px right of and 6 px above the first point.
						double StartPtX = FastPixelArray[0].X;
						double StartPtY = FastPixelArray[0].Y;
						double LastPtX = FastPixelArray[PixelArrayLeng - 1].X;
						double LastPtY = FastPixelArray[PixelArrayLeng - 1].Y;
						const double TextOffsetAdd = 6;
						StartPtX += TextOffsetAdd;
						StartPtY -= TextOffsetAdd;
						LastPtX += TextOffsetAdd;
						LastPtY -= TextOffsetAdd;
						// No label if the anchor is off the drawing area or the name is "Unknown".
						if( StartPtY < 0 || StartPtX < 0 || StartPtY > Height || StartPtX > Width )
						{
							continue;
						}

						string TextToShow = OneStreet.GetFeatureName();
						if( TextToShow == "Unknown" )
						{
							continue;
						}

						double YDiff = LastPtY - StartPtY;
						double XDiff = LastPtX - StartPtX;
						double Angle = 0;
						// The angle follows the first-to-last line; Atan keeps it within -90..90,
						// so text is never upside down. E.g. XDiff 10 and YDiff 10 give 45,
						// slanting down-right since screen y grows downward; a near-vertical line
						// gets 90.
						if( Math.Abs( XDiff ) > .00000001 )
						{
							try
							{
								Angle = Math.Atan( YDiff / XDiff ) * 180 / Math.PI;
							}
							catch( Exception )
							{
								Angle = 0;
							}
						}
						else
						{
							Angle = 90;
						}
						DrawStringAtAngle( TextToShow, (int)Math.Round( StartPtX ), (int)Math.Round( StartPtY ), OneFont, (float)Angle, Brush, DrawGraphics );
					}
				}
			}
			finally
			{
				OnePen.Dispose();
				OneFont.Dispose();
				Brush.Dispose();
			}
		}

		/// <summary>
		/// Moves the origin to the point, rotates, and draws the string centred there;
		/// ResetTransform then leaves the identity transform, whatever the Graphics had before.
		/// </summary>
		private void DrawStringAtAngle( string InString, int CenterX, int CenterY, Font UseFont, float Angle, SolidBrush UseBrush, Graphics UseGraphics )
		{
			UseGraphics.TranslateTransform( CenterX, CenterY );
			UseGraphics.RotateTransform( Angle );
			SizeF Size = UseGraphics.MeasureString( InString, UseFont );
			UseGraphics.DrawString( InString, UseFont, UseBrush, -Size.Width / 2, -Size.Height / 2 );
			UseGraphics.ResetTransform();
		}

		//--------------------------------------------------------------------
		// Other funcs
		//--------------------------------------------------------------------

		internal SortedDictionary<string, int> GetCityNames()
		{
			// Used as a sorted set of distinct non-empty city names; every value is 0.
			SortedDictionary<string, int> CityDict = new SortedDictionary<string, int>();
            for( int Which = 0; Which < StreetsArrayLast; Which++ )
			{
				Street OneStreet = StreetsArray[Which];
				if( OneStreet.GetCity() == "" )
				{
					continue;
				}
				if( CityDict.ContainsKey( OneStreet.GetCity() ) )
				{
					continue;
				}
				CityDict.Add( OneStreet.GetCity(), 0 );
			}
			return CityDict;
		}
		
		internal void GetFeatureCodes()
		{
			// Lists each distinct non-empty feature class code once, sorted, in a new status
			// window.
			StatusForm StatusF = new StatusForm();
			StatusF.Show();
			StatusF.Update();

			SortedDictionary<string, int> Dict = new SortedDictionary<string, int>();
            for( int Which = 0; Which < StreetsArrayLast; Which++ )
			{
				Street OneStreet = StreetsArray[Which];
				if( OneStreet.GetFeatureClassCode() == "" )
				{
					continue;
				}
				if( Dict.ContainsKey( OneStreet.GetFeatureClassCode() ) )
				{
					continue;
				}
				Dict.Add( OneStreet.GetFeatureClassCode(), 0 );
			}

			foreach( KeyValuePair<string, int> OnePair in Dict )
			{
				StatusF.ShowStatus( OnePair.Key );
			}
		}

		/// <summary>
		/// Case-insensitive prefix search on trimmed name, city and start address, skipping empty
		/// criteria. An empty name returns an empty list, and without a city the name needs two
		/// characters.
		/// </summary>
		internal List<Street> FindStreets( string City, string Name, string Address )
		{
			Name = Name.Trim().ToLower();
			City = City.Trim().ToLower();
			Address = Address.Trim().ToLower();
			List<Street> OneList = new List<Street>();

			// Allow name by itself if 2 or more letters.
			// Return an empty list instead of popping up a Message Box.
			if( Name.Length < 1 )
			{
				return OneList;
			}
			if( City.Length == 0 && Name.Length < 2 )
			{
				return OneList;
			}

			string Match = "";
            for( int Which = 0; Which < StreetsArrayLast; Which++ )
			{
				Street OneStreet = StreetsArray[Which];

				if( Name.Length > 0 )
				{
					Match = OneStreet.GetFeatureName().ToLower();
					if( !Match.StartsWith( Name ) )
					{
						continue;
					}
				}
				if( City.Length > 0 )
				{
					Match = OneStreet.GetCity().ToLower();
					if( !Match.StartsWith( City ) )
					{
						continue;
					}
				}
				if( Address.Length > 0 )
				{
					// Matched as decimal text, so "12" matches 12, 120 and 1234, and an unparsed
					// address matches "-1".
					Match = OneStreet.GetStartAddress().ToString();
					if( !Match.StartsWith( Address ) )
					{
						continue;
					}
				}

				// Got a match.  Not using a SortedList here so that multiple
				// streets with the same street name are still allowed.
				OneList.Add( OneStreet );
			}
			return OneList;
		}

		/// <summary>
		/// Marks only the first street with this ID; later duplicates stay unmarked.
		/// </summary>
		internal void SetSpecial( string TigerLineID )
		{
            for( int Which = 0; Which < StreetsArrayLast; Which++ )
			{
				if( TigerLineID == StreetsArray[Which].GetTigerLineID() )
				{
					StreetsArray[Which].SetSpecial( true );
					return;
				}
			}
		}

		internal void ClearSpecial()
		{
            for( int Which = 0; Which < StreetsArrayLast; Which++ )
			{
				if( StreetsArray[Which].GetSpecial() )
				{
					StreetsArray[Which].SetSpecial( false );
				}
			}
		}

		/// <summary>
		/// Returns 1000 when no streets are loaded; the three methods below likewise return their
		/// starting values.
		/// </summary>
		internal double GetMinLong()
		{
			double MinLong = 1000;
            for( int Which = 0; Which < StreetsArrayLast; Which++ )
			{
				if( MinLong > StreetsArray[Which].GetMinLong() )
				{
					MinLong = StreetsArray[Which].GetMinLong();
				}
			}
			return MinLong;
		}

		internal double GetMaxLong()
		{
			double MaxLong = -1000;
            for( int Which = 0; Which < StreetsArrayLast; Which++ )
			{
				if( MaxLong < StreetsArray[Which].GetMaxLong() )
				{
					MaxLong = StreetsArray[Which].GetMaxLong();
				}
			}
			return MaxLong;
		}

		internal double GetMinLat()
		{
			double MinLat = 1000;
            for( int Which = 0; Which < StreetsArrayLast; Which++ )
			{
				if( MinLat > StreetsArray[Which].GetMinLat() )
				{
					MinLat = StreetsArray[Which].GetMinLat();
				}
			}
			return MinLat;
		}

		internal double GetMaxLat()
		{
			double MaxLat = -1000;
            for( int Which = 0; Which < StreetsArrayLast; Which++ )
			{
				if( MaxLat < StreetsArray[Which].GetMaxLat() )
				{
					MaxLat = StreetsArray[Which].GetMaxLat();
				}
			}
			return MaxLat;
		}
	}
}
