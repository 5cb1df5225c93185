/*
 * Holds a road network as three linked arrays: road records, each naming an inclusive range in a
 * vertex-index list, whose entries point into an array of vertex records carrying latitude,
 * longitude and a unit-sphere X, Y, Z. The arrays are built by a two-pass import of a
 * semicolon-separated coordinate text file (vertexes first, then indexes and roads) and saved by
 * the Write methods. They are loaded back from three binary .rnd files by ReadAndSetupData, which
 * validates every index and caches each road's latitude and longitude bounds. Draw projects
 * vertexes through the GeoView onto the globe, while DrawDetailed places them linearly around the
 * view centre; both skip roads by their cached bounds and draw polylines through a PixelArrays
 * buffer.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

namespace TelvoTor
{
	// This class is a list of high resolution road coordinates read from an external XYZ file.

	class RoadsHiRes
	{
		/// <summary>
		/// Supplies the map data directory used by ReadAndSetupData; set only by the public
		/// constructor.
		/// </summary>
		private MainForm MForm;

		// These are used for Importing the Highway Coordinates text file.
		SortedDictionary<UInt64, VertexRec> VertexDictionary;
		/// <summary>
		/// Maps that same counter to the vertex's position in VertexArray, so the second import
		/// pass can turn each coordinate line back into a position.
		/// </summary>
		SortedDictionary<UInt64, Int32> VertexIndexDictionary;
		/// <summary>
		/// Values are always 0; the sorted keys act as a set of distinct PRE_TYPE values listed on
		/// the status form.
		/// </summary>
		internal SortedDictionary<string, Int32> FeatureDictionary; // Not cleared after import
 		/// <summary>
 		/// Values are always 0; the keys act as a set of distinct PRIME_NAME values.
 		/// </summary>
 		internal SortedDictionary<string, Int32> RoadNamesDictionary; // Not cleared after import

		/// <summary>
		/// Each RoadRec's BeginVertex..EndVertex is an inclusive range of positions in
		/// VertexIndexArray; RoadArrayLast counts the used slots.
		/// </summary>
		RoadRec[] RoadArray;
		Int32 RoadArrayLast;

		/// <summary>
		/// Vertexes in degrees plus unit-sphere coordinates; VertexArrayLast counts used slots, and
		/// the add method keeps the array longer than that count.
		/// </summary>
		VertexRec[] VertexArray;
		Int32 VertexArrayLast;
		/// <summary>
		/// Positions into VertexArray listed road after road; a road's points are
		/// VertexArray[VertexIndexArray[i]] for each i in its range.
		/// </summary>
		Int32[] VertexIndexArray;
		Int32 VertexIndexArrayLast;

		/// <summary>
		/// Private so every instance has a MainForm, which ReadAndSetupData needs for the data
		/// directory.
		/// </summary>
		private RoadsHiRes()
		{
		}

		// This call passes the MainForm so this class has access to the MainForm functions
		internal RoadsHiRes( MainForm UseForm )
		{
			MForm = UseForm;
		}

		/// <summary>
		/// Drops the three arrays and zeroes their counts, after which DataIsLoaded is false and
		/// both draw methods return at once; the import dictionaries are left as they are.
		/// </summary>
		internal void FreeEverything()
		{
			RoadArray = null;
			RoadArrayLast = 0;
			VertexArray = null;
			VertexArrayLast = 0;
			VertexIndexArray = null;
			VertexIndexArrayLast = 0;
		}

		/// <summary>
		/// Loaded means at least one road; a failed validation also sets RoadArrayLast to 0, so
		/// this reads false afterwards.
		/// </summary>
		internal bool DataIsLoaded()
		{
			if( RoadArray == null ) return false;
			if( RoadArrayLast == 0 ) return false;
			return true;
		}

		/// <summary>
		/// Roads are read after vertexes and indexes because validation and the bound calculations
		/// index through both arrays. Any failure frees all three arrays so no partial set remains,
		/// and the bounds are filled only after validation has proved every index in range.
		/// </summary>
		internal bool ReadAndSetupData()
		{
			FreeEverything();

			if( !ReadVertexesBinary( MForm.GetMapDataDirectory2() + "\\RoadsHiRVertex.rnd" ) ) { FreeEverything(); return false; }
			if( !ReadVertexIndexesBinary( MForm.GetMapDataDirectory2() + "\\RoadsHiRVertexIndex.rnd" ) ) { FreeEverything(); return false; }
			if( !ReadRoadRecsBinary( MForm.GetMapDataDirectory2() + "\\RoadsHiRRecs.rnd" ) ) { FreeEverything(); return false; }

			if( !DataLoadedIsValid() ) { FreeEverything(); return false; }

			SetUpMinMaxLongitude();
			SetUpMinMaxLatitude();

			return true;
		} // End of ReadAndSetupData

		/// <summary>
		/// Appends one record, allocating 16384 slots on first use and growing by 16384 whenever
		/// fewer than two slots remain. Example: after the 16383rd add VertexArrayLast is 16383,
		/// 16383 + 1 &gt;= 16384, so the array becomes 32768 long. On allocation failure everything
		/// is freed and false is returned.
		/// </summary>
		internal bool AddVertexRec( VertexRec Rec )
		{
			// Only a null array is allocated; otherwise the record goes at VertexArrayLast, so
			// callers reset that count to overwrite an existing array from slot 0.
			if( VertexArray == null )
			{
				VertexArrayLast = 0;

				try
				{
					VertexArray = new VertexRec[ 16384 ];
				}
				catch( Exception e )
				{
					FreeEverything();
					MessageBox.Show( "Not enough memory for the Road arrays.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
					return false;
				}
			}

			VertexArray[ VertexArrayLast ] = Rec;
			VertexArrayLast ++;

			if( VertexArrayLast + 1 >= VertexArray.Length )
			{
				try
				{
					Array.Resize( ref VertexArray, VertexArray.Length + 16384 );
				}
				catch( Exception e )
				{
					FreeEverything();
					MessageBox.Show( "Not enough memory to resize the Road arrays.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
					return false;
				}
			}

			return true;
		} // End of AddVertexRec


		/// <summary>
		/// Same growth scheme as AddVertexRec, for the index list: 16384 initial slots and 16384
		/// more each time the count comes within one of the length.
		/// </summary>
		internal bool AddVertexIndex( Int32 Index )
		{
			if( VertexIndexArray == null )
			{
				VertexIndexArrayLast = 0;

				try
				{
					VertexIndexArray = new Int32[ 16384 ];
				}
				catch( Exception e )
				{
					FreeEverything();
					MessageBox.Show( "Not enough memory for the Road arrays.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
					return false;
				}
			}

			VertexIndexArray[ VertexIndexArrayLast ] = Index;
			VertexIndexArrayLast ++;

			if( VertexIndexArrayLast + 1 >= VertexIndexArray.Length )
			{
				try
				{
					Array.Resize( ref VertexIndexArray, VertexIndexArray.Length + 16384 );
				}
				catch( Exception e )
				{
					FreeEverything();
					MessageBox.Show( "Not enough memory to resize the Road arrays.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
					return false;
				}
			}

			return true;
		} // End of AddVertexIndex


		/// <summary>
		/// Grows in steps of 1024; for example the 1023rd road triggers a resize to 2048. A record
		/// with a null Name is refused with false, which both the binary reader and the import
		/// treat as failure.
		/// </summary>
		internal bool AddRoadRec( RoadRec Rec )
		{
			if( RoadArray == null )
			{
				RoadArrayLast = 0;

				try
				{
					RoadArray = new RoadRec[ 1024 ];
				}
				catch( Exception e )
				{
					FreeEverything();
					MessageBox.Show( "Not enough memory for the Road arrays.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
					return false;
				}
			}

			// The null check comes after allocation, so a rejected first record still leaves an
			// allocated, empty array.
			if( Rec.Name == null ) return false;

			RoadArray[ RoadArrayLast ] = Rec;

			RoadArrayLast ++;
			if( RoadArrayLast + 1 >= RoadArray.Length )
			{
				try
				{
					Array.Resize( ref RoadArray, RoadArray.Length + 1024 );
				}
				catch( Exception e )
				{
					FreeEverything();
					MessageBox.Show( "Not enough memory to resize the Road arrays.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
					return false;
				}
			}

			return true;
		} // End of AddRoadRec

		/// <summary>
		/// First import pass: walks the text file tracking the current PRE_TYPE and PRIME_NAME, and
		/// for each longitude;latitude line in an accepted block parses the degree-minute-second
		/// text, stores degrees and the unit-sphere vector, and keys it by a counter. Afterwards
		/// the vertexes are copied into VertexArray in key order and each key is mapped to its
		/// array position. Totals go to the status form and a message box.
		/// </summary>
		internal bool ImportVertexDictionaryFromXYZTextFile( string InFile )
		{
			if( !File.Exists( InFile ) )
			{
				MessageBox.Show( "The file was not found:\r\n" + InFile, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			VertexDictionary = new SortedDictionary<UInt64, VertexRec>();
			VertexIndexDictionary = new SortedDictionary<UInt64, Int32>();
			RoadNamesDictionary = new SortedDictionary<string, Int32>();
			FeatureDictionary = new SortedDictionary<string, Int32>();

			StatusForm SF = new StatusForm();
			SF.Show();
			SF.Update();
			SF.ShowStatus( "Making the dictionary..." );

			// Counts are reset rather than arrays freed, so existing arrays are overwritten from
			// slot 0.
			RoadArrayLast = 0;
			VertexArrayLast = 0;
			VertexIndexArrayLast = 0;
			Int32 TotalCoordinates = 0;
			Int32 TotalCoordinatesAdded = 0;
			// Starts at 1 and is incremented before use, so the first accepted coordinate gets key
			// 2; ImportFromXYZTextFile repeats exactly this counting to find the same keys.
			UInt64 Index = 1;

			char[] Semi = { ';' };
			char[] Equal = { '=' };

			try
			{
				using( StreamReader SR = new StreamReader( InFile ) )
				{
					string FName = "N";
					string RName = "None";

					while( SR.Peek() >= 0 )
					{
						// When the status form's CheckEvents returns false the import stops and
						// returns false.
						if( !SF.CheckEvents() ) return false;

						string Ln = SR.ReadLine();
						Ln = Ln.Trim();
						if( Ln == "" ) continue;

						if( Ln.Contains( "=" ) )
						{
							// A DESCRIPTION line starts a new feature block, so type and name
							// revert to their defaults.
							if( Ln.Contains( "DESCRIPTION=" ) )
							{
								FName = "N";
								RName = "None";
								continue;
							}
							if( Ln.Contains( "PRIME_NAME=" ) )
							{
								string[] As = Ln.Split( Equal );
								if( As.Length < 2 )
								{
									RName = "None";
								}
								else
								{
									RName = As[ 1 ].Trim();
								}

								// Names shorter than two characters, including an empty value
								// after '=', become "None".
								if( RName.Length < 2 ) RName = "None";

								if( !RoadNamesDictionary.ContainsKey( RName ) )
								{
									RoadNamesDictionary.Add( RName, 0 );
									continue;
								}
							}
							if( Ln.Contains( "PRE_TYPE=" ) )
							{
								string[] As = Ln.Split( Equal );
								if( As.Length < 2 )
								{
									FName = "N";
								}
								else
								{
									FName = As[ 1 ].Trim();
								}

								// Same rule for feature types: under two characters becomes "N",
								// which FeatureNameIsGood rejects.
								if( FName.Length < 2 ) FName = "N";

								if( FeatureDictionary.ContainsKey( FName ) ) continue;

								FeatureDictionary.Add( FName, 0 );
								SF.ShowStatus( "Feature: " + FName );

								continue;
							}
						}

						// Only coordinate lines inside blocks accepted by FeatureNameIsGood become
						// vertexes; all other lines are ignored without advancing Index.
						if( Ln.Contains( ";" ) &&
							FeatureNameIsGood( FName, RName ) )
						{
							string[] As = Ln.Split( Semi );
							if( As.Length >= 2 )
							{
								string SLong = As[ 0 ];
								string SLat = As[ 1 ];
								double Lon = Utility.GetLongFromDegreeMinSec( SLong );
								// A parsed value above 999 marks unparsable text; the line is
								// shown and skipped without advancing Index, which keeps both
								// passes counting alike.
								if( Lon > 999.0 )
								{
									SF.ShowStatus( "LongS: " + SLong );
									SF.ShowStatus( "Lon: " + Lon.ToString( "N5" ) );
								}
								else
								{
									double Lat = Utility.GetLatFromDegreeMinSec( SLat );
									if( Lat > 999.0 )
									{
										SF.ShowStatus( "LatS: " + SLat );
										SF.ShowStatus( "Lat: " + Lat.ToString( "N5" ) );
									}
									else
									{
										VertexRec Rec = new VertexRec();
										Rec.Lat = (float)( Lat );
										Rec.Lon = (float)( Lon );

										// Must convert Lat and Lon to Radians.
										Lon *= Utility.DegreesToRadians;
										Lat *= Utility.DegreesToRadians;
										// Unit-sphere point: latitude 0, longitude 0 gives (0, 0,
										// 1); latitude 90 gives (0, 1, 0); longitude 90 on the
										// equator gives (1, 0, 0).
										Rec.X = (float)( Math.Sin( Lon ) * Math.Cos( Lat ) );
										Rec.Y = (float)( Math.Sin( Lat ) );
										Rec.Z = (float)( Math.Cos( Lon ) * Math.Cos( Lat ) );
				
										Index ++;
										TotalCoordinates ++;
										// Index is new on every accepted line, so each coordinate
										// line becomes its own vertex.
										if( !VertexDictionary.ContainsKey( Index ) )
										{
											TotalCoordinatesAdded ++;
											VertexDictionary.Add( Index, Rec );
										}
									}
								}
							}
						}
					}
				}
			}
			catch( Exception e )
			{
				MessageBox.Show( "Could not read the file: \r\n" + InFile + "\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			// Put the road vertexes in the RoadsArrays.

			foreach( KeyValuePair<UInt64, VertexRec> h in VertexDictionary )
			{
				// SortedDictionary enumerates keys in ascending order, so VertexArray follows file
				// order and key k lands at position k - 2; the first key, 2, goes to position 0.
				AddVertexRec( h.Value );
				VertexIndexDictionary.Add( h.Key, VertexArrayLast - 1 );
			}

			SF.ShowStatus( " " );
			SF.ShowStatus( " " );
			SF.ShowStatus( " " );
			SF.ShowStatus( " " );

			SF.ShowStatus( "Sorted road features:" );
			foreach( KeyValuePair<string, Int32> h in FeatureDictionary )
			{
				SF.ShowStatus( h.Key );
			}

			SF.ShowStatus( " " );
			SF.ShowStatus( " " );
			SF.ShowStatus( " " );
			SF.ShowStatus( " " );
			SF.ShowStatus( "VertexArrayLast: " + VertexArrayLast.ToString( "N0" ) );
			SF.ShowStatus( "VertexIndexArrayLast: " + VertexIndexArrayLast.ToString( "N0" ) );
			SF.ShowStatus( "TotalCoordinates: " + TotalCoordinates.ToString( "N0" ) );
			SF.ShowStatus( "TotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString( "N0" ) );

			MessageBox.Show( "TotalCoordinates: " + TotalCoordinates.ToString( "N0" ) +
				"\r\nTotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString( "N0" ), "GeigerGraph", MessageBoxButtons.OK );

			return true;
		} // End of ImportVertexDictionaryFromXYZTextFile

		/// <summary>
		/// Accepts a block only when its PRE_TYPE is exactly "INDIAN ROUTE"; every other type,
		/// including the default "N", gives false. RoadName is not consulted, and both import
		/// passes pass the same feature type, so they accept the same coordinate lines.
		/// </summary>
		bool FeatureNameIsGood( string FeatureName, string RoadName )
		{
			if( FeatureName == "INDIAN ROUTE" ) return true;

			if( FeatureName == "N" ) return false;
			return false;
		} // End of FeatureNameIsGood

		/// <summary>
		/// Second import pass: runs the first pass to fill VertexArray and the key map, then
		/// rereads the file. Each accepted coordinate appends the vertex position found under the
		/// same counter, and each DESCRIPTION line closes a RoadRec covering the indexes added
		/// since the previous one. The result fills VertexIndexArray and RoadArray for the Write
		/// methods.
		/// </summary>
		internal bool ImportFromXYZTextFile( string InFile )
		{
			UInt64 Index = 1;
			if( !File.Exists( InFile ) )
			{
				MessageBox.Show( "The file was not found:\r\n" + InFile, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			if( !ImportVertexDictionaryFromXYZTextFile( InFile ) ) return false;

			StatusForm SF = new StatusForm();
			SF.Show();
			SF.Update();

			// VertexArray from the first pass is kept; only the roads and the index list start
			// over.
			RoadArrayLast = 0;
			VertexIndexArrayLast = 0;

			char[] Semi = { ';' };
			char[] Equal = { '=' };

			try
			{
				using( StreamReader SR = new StreamReader( InFile ) )
				{
					RoadRec Rec = new RoadRec();
					// -1 means no DESCRIPTION has been seen yet, so coordinates before the first
					// one never form a road.
					Rec.BeginVertex = -1;
					Rec.Name = "None";
					string FName = "N";

					while( SR.Peek() >= 0 )
					{
						if( !SF.CheckEvents() ) return false;

						string Ln = SR.ReadLine();
						Ln = Ln.Trim();
						if( Ln == "" ) continue;

						// DESCRIPTION corresponds to the name of a road if the following lines include PRIME_NAME= weird.
						// This has to do with the way the file was compiled but it makes it easy to read for this way.
						if( Ln.Contains( "=" ) )
						{
							if( Ln.Contains( "DESCRIPTION=" ) )
							{
								// A road is stored only if its block added at least one index; its
								// range ends at the last index added, e.g. BeginVertex 40 with 5
								// indexes added gives EndVertex 44.
								if( Rec.BeginVertex >= 0 && Rec.BeginVertex != VertexIndexArrayLast )
								{
									// Replacement order matters: "STATE ROUTE 9" must become "SR
									// 9" before the bare "ROUTE" rule runs, which would otherwise
									// give "STATE Rt 9"; "INTERSTATE 5" becomes "I-5".
									Rec.Name = Rec.Name.Replace( "INTERSTATE ", "I-" );
									Rec.Name = Rec.Name.Replace( "STATE ROUTE", "SR" );
									Rec.Name = Rec.Name.Replace( "ROUTE", "Rt" );

									Rec.EndVertex = VertexIndexArrayLast - 1;
									SF.ShowStatus( "Added RoadRec: " + Rec.Name );
									if( !AddRoadRec( Rec ) ) return false;
								}

								FName = "N";
								Rec = new RoadRec();
								Rec.Name = "None";
								// The next road begins at the next index to be added.
								Rec.BeginVertex = VertexIndexArrayLast;
							}
							if( Ln.Contains( "PRE_TYPE=" ) )
							{
								string[] As = Ln.Split( Equal );
								if( As.Length < 2 )
								{
									FName = "N";
								}
								else
								{
									FName = As[ 1 ].Trim();
								}

								// Valid feature types are kept; shorter ones revert to "N".
								if( FName.Length >= 2 ) continue;

								FName = "N";
								continue;
							}
							if( Ln.Contains( "PRIME_NAME=" ) )
							{
								string[] As = Ln.Split( Equal );
								if( As.Length >= 2 )
								{
									// Unlike the first pass there is no length check; the road
									// takes the value from the last PRIME_NAME line in its block.
									Rec.Name = As[ 1 ].Trim();
								}
							}
						}

						if( Ln.Contains( ";" ) && FeatureNameIsGood(FName, Rec.Name) )
						{
							string[] As = Ln.Split( Semi );
							if( As.Length >= 2 )
							{
								string SLong = As[ 0 ];
								string SLat = As[ 1 ];

								double Lon = Utility.GetLongFromDegreeMinSec( SLong );
								if( Lon > 999.0 )
								{
									SF.ShowStatus( "LongS: " + SLong );
									SF.ShowStatus( "Lon: " + Lon.ToString( "N5" ) );
								}
								else
								{
									double Lat = Utility.GetLatFromDegreeMinSec( SLat );
									if( Lat > 999.0 )
									{
										SF.ShowStatus( "LatS: " + SLat );
										SF.ShowStatus( "Lat: " + Lat.ToString( "N5" ) );
									}
									else
									{
										// Counted exactly as in the first pass, so the key is
										// found in VertexIndexDictionary; if the passes disagreed
										// the lookup would throw, and the catch below would report
										// the file as unreadable.
										Index ++;
										Int32 UsePos = VertexIndexDictionary[ Index ];
										AddVertexIndex( UsePos );
									}
								}
							}
						}
					}

					// The last road has no following DESCRIPTION line, so it is stored here.
					if( Rec.BeginVertex >= 0 && Rec.BeginVertex != VertexIndexArrayLast )
					{
						Rec.Name = Rec.Name.Replace( "INTERSTATE ", "I-" );
						Rec.Name = Rec.Name.Replace( "STATE ROUTE", "SR" );
						Rec.Name = Rec.Name.Replace( "ROUTE", "Rt" );

						Rec.EndVertex = VertexIndexArrayLast - 1;
						SF.ShowStatus( "Added RoadRec: " + Rec.Name );
						if( !AddRoadRec( Rec ) ) return false;
					}
				}
			}
			catch( Exception e )
			{
				MessageBox.Show( "Could not read the file: \r\n" + InFile + "\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			SF.ShowStatus( "VertexIndexArrayLast: " + VertexIndexArrayLast.ToString( "N0" ) );
			return true;
		} // End of ImportFromXYZTextFile

		/// <summary>
		/// Writes each vertex as two floats, latitude then longitude, and ends with a pair of
		/// 1000s; ReadVertexesBinary stops at a latitude above 999 and recomputes X, Y, Z, so those
		/// are not stored. Disposing the BinaryWriter also closes the FileStream.
		/// </summary>
		internal bool WriteVertexesBinary( string FileName )
		{
			FileStream FS;
		
			try
			{
				FS = new FileStream( FileName, FileMode.Create, FileAccess.Write, FileShare.None );
			}
			catch( Exception e )
			{
				MessageBox.Show( "Could not open the HighwayVertex.rnd file to write.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			UTF8Encoding UTF8 = new UTF8Encoding();
			using( BinaryWriter BW = new BinaryWriter( FS, UTF8 ) )
			{
				for( Int32 i = 0; i < VertexArrayLast; i ++ )
				{
					BW.Write( VertexArray[ i ].Lat );
					BW.Write( VertexArray[ i ].Lon );
				}
				BW.Write( 1000.0F );
				BW.Write( 1000.0F );
			}
			return true;
		} // End of WriteVertexBinary

		/// <summary>
		/// Writes each position as an Int32 and ends with -1, which ReadVertexIndexesBinary takes
		/// as the end marker.
		/// </summary>
		internal bool WriteVertexIndexesBinary( string FileName )
		{
			FileStream FS;
		
			try
			{
				FS = new FileStream( FileName, FileMode.Create, FileAccess.Write, FileShare.None );
			}
			catch( Exception e )
			{
				MessageBox.Show( "Could not open the HighwayVertexIndex.rnd file to write.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			UTF8Encoding UTF8 = new UTF8Encoding();
			using( BinaryWriter BW = new BinaryWriter( FS, UTF8 ) )
			{
				for( Int32 i = 0; i < VertexIndexArrayLast; i ++ )
				{
					BW.Write( VertexIndexArray[ i ] );
				}
				BW.Write( -1 );
			}
			return true;
		} // End of WriteVertexIndexBinary


		/// <summary>
		/// Each road is a length-prefixed UTF-8 name followed by BeginVertex and EndVertex; the
		/// trailer is a dummy name with -1, -1, and the reader stops at the negative BeginVertex
		/// without reading the last -1. The bounds are not saved; ReadAndSetupData recomputes them.
		/// </summary>
		internal bool WriteRoadsBinary( string FileName )
		{
			FileStream FS;
		
			try
			{
				FS = new FileStream( FileName, FileMode.Create, FileAccess.Write, FileShare.None );
			}
			catch( Exception e )
			{
				MessageBox.Show( "Could not open the HighwayRecs.rnd file to write.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			UTF8Encoding UTF8 = new UTF8Encoding();
			using( BinaryWriter BW = new BinaryWriter( FS, UTF8 ) )
			{
				for( Int32 i = 0; i < RoadArrayLast; i ++ )
				{
					BW.Write( RoadArray[ i ].Name );
					BW.Write( RoadArray[ i ].BeginVertex );
					BW.Write( RoadArray[ i ].EndVertex );
				}
				BW.Write( "End of Data" );
				BW.Write( -1 );
				BW.Write( -1 );
			}
			return true;
		} // End of WriteRoadsBinary


		// Reads the roads .rnd file.
		// Returns false if it does not exist or has invalid data
		internal bool ReadRoadRecsBinary( string FileName )
		{
			// Reading ends at the first negative BeginVertex; a file that ends before that marker
			// makes BinaryReader throw EndOfStreamException, which is caught, frees all arrays and
			// returns false.
			RoadArrayLast = 0;
			if( !File.Exists( FileName ) )
			{
				return false;
			}

			FileStream FS;

			try
			{
				FS = new FileStream( FileName, FileMode.Open, FileAccess.Read, FileShare.None );
			}
			catch( Exception e )
			{
				FreeEverything();
				MessageBox.Show( "Could not open the HighwayRecs.rnd file to read.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			// If corrupt data it returns false so that the data can then be read again in.

			UTF8Encoding UTF8 = new UTF8Encoding();
			try
			{
				using( BinaryReader BR = new BinaryReader( FS, UTF8 ) )
				{
					while( true )
					{
						RoadRec Rec = new RoadRec();
						Rec.Name = BR.ReadString();
						Rec.BeginVertex = BR.ReadInt32();
						if( Rec.BeginVertex < 0 ) break;
						Rec.EndVertex = BR.ReadInt32();

						// Only false if error
						if( !AddRoadRec( Rec ) ) return false;
					}
				}
			}
			catch( Exception e )
			{
				FreeEverything();
				MessageBox.Show( "There was an error reading the HighwayRecs.rnd file.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			return true;
		} // End of ReadRoadRecsBinary

		// Reads the roads .rnd file.
		// Returns false if it does not exist or has invalid data
		internal bool ReadVertexesBinary( string FileName )
		{
			VertexArrayLast = 0;
			if( !File.Exists( FileName ) )
			{
				return false;
			}

			FileStream FS;

			try
			{
				FS = new FileStream( FileName, FileMode.Open, FileAccess.Read, FileShare.None );
			}
			catch( Exception e )
			{
				FreeEverything();
				MessageBox.Show( "Could not open the RoadsVertex.rnd file to read.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			// If corrupt data it returns false so that the data can then be read again in.

			UTF8Encoding UTF8 = new UTF8Encoding();
			try
			{
				using( BinaryReader BR = new BinaryReader( FS, UTF8 ) )
				{
					while( true )
					{
						VertexRec Rec = new VertexRec();
						Rec.Lat = BR.ReadSingle();
						// The writer's 1000 trailer ends the list here, before a longitude is
						// read.
						if( Rec.Lat > 999 ) break;
						Rec.Lon = BR.ReadSingle();
						double Lon = (double)( Rec.Lon );
						double Lat = (double)( Rec.Lat );

						// Must convert Lat and Lon to Radians.
						Lon *= Utility.DegreesToRadians;
						Lat *= Utility.DegreesToRadians;
						Rec.X = (float)( Math.Sin( Lon ) * Math.Cos( Lat ) );
						Rec.Y = (float)( Math.Sin( Lat ) );
						Rec.Z = (float)( Math.Cos( Lon ) * Math.Cos( Lat ) );

						// Only false if error
						if( !AddVertexRec( Rec ) ) return false;
					}
				}
			}
			catch( Exception e )
			{
				FreeEverything();
				MessageBox.Show( "There was an error reading the HighwayVertex.rnd file.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			return true;
		} // End of ReadVertexRecsBinary


		// Reads the roads .rnd file.
		// Returns false if it does not exist or has invalid data
		internal bool ReadVertexIndexesBinary( string FileName )
		{
			VertexIndexArrayLast = 0;
			if( !File.Exists( FileName ) )
			{
				return false;
			}

			FileStream FS;

			try
			{
				FS = new FileStream( FileName, FileMode.Open, FileAccess.Read, FileShare.None );
			}
			catch( Exception e )
			{
				FreeEverything();
				MessageBox.Show( "Could not open the HighwayVertexIndex.rnd file to read.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			// If corrupt data it returns false so that the data can then be read again in.

			UTF8Encoding UTF8 = new UTF8Encoding();
			try
			{
				using( BinaryReader BR = new BinaryReader( FS, UTF8 ) )
				{
					while( true )
					{
						Int32 Index = BR.ReadInt32();
						if( Index < 0 ) break;
						// Only false if error
						if( !AddVertexIndex( Index ) ) return false;
					}
				}
			}
			catch( Exception e )
			{
				FreeEverything();
				MessageBox.Show( "There was an error reading the RoadsVertexIndex.rnd file.\r\n" + e.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			return true;
		} // End of ReadVertexIndexesBinary

		// Draws a set of road cords from the supplied Road Coordinates object
		internal void Draw( GeoView View, Graphics DrawGraphics, Int32 Height, Int32 Width, PixelArrays Pixels )
		{
			if( RoadArrayLast == 0 ) return;

			// Halving by shift, e.g. Width 801 gives 400.
			Int32 HeightMid = Height >> 1;
			Int32 WidthMid = Width >> 1;

			Vector3 UseVert = new Vector3();
			Vector3 GetVert = new Vector3();

			Pen UseRed = new Pen( Brushes.Black );
			UseRed.Width = 1.0F;
			UseRed.LineJoin = LineJoin.Round;
			UseRed.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

			try
			{
				for( Int32 index = 0; index < RoadArrayLast; index ++ )
				{
					RoadRec R = RoadArray[ index ];

					// Optimize to make sure the entire road is not within 70 degree of the back face
					if( Math.Abs( -View.SpinLong - R.MinLong ) > 70.0 && Math.Abs( -View.SpinLong - R.MaxLong ) > 70.0 )
						continue;

					if( Math.Abs( View.SpinLat - R.MinLat ) > 70.0 && Math.Abs( View.SpinLat - R.MaxLat ) > 70.0 ) continue;

					Pixels.SetToStart();
					// MinX starts above and MaxX below any on-screen value, so the first vertex
					// sets both.
					Int32 MinX = 10000;
					Int32 MaxX = -1;
					Int32 MinY = 10000;
					Int32 MaxY = -1;

					for( Int32 i = R.BeginVertex; i <= R.EndVertex; i ++ )
					{
						VertexRec V = VertexArray[ VertexIndexArray[ i ] ];
					
						GetVert.X = V.X;
						GetVert.Y = V.Y;
						GetVert.Z = V.Z;

						View.ProjectTo2D( GetVert, ref UseVert );

						// Screen X is WidthMid minus the projected X, and screen Y is HeightMid
						// minus the projected Y, so both projected axes run opposite to the
						// screen's.
						Int32 UseX = (Int32)Math.Round( ( WidthMid - UseVert.X ) );
						Int32 UseY = (Int32)Math.Round( ( HeightMid - UseVert.Y ) );
						// Record Min and Max to quickly eliminate some roads
						if( UseX < MinX ) MinX = UseX;
						if( UseX > MaxX ) MaxX = UseX;
						if( UseY < MinY ) MinY = UseY;
						if( UseY > MaxY ) MaxY = UseY;

						if( !Pixels.AddPixels( UseX, UseY ) ) return;
					}

					// Eliminate roads obviously off screen.
					// Also must make sure MinX and MaxX were set.
					if( MaxX < 0 || MaxY < 0 || MinX > Width || MinY > Height ) continue;

					// Points come from Pixels rather than straight from the vertexes, so its
					// count, not the vertex count, sets the polyline size.
					Int32 PSize = Pixels.NumberOfPixels();
					if( PSize < 1 ) continue;

					Point[] Points = new Point[ PSize ];
					for( Int32 p = 0; p < PSize; p ++ )
					{
						Points[ p ].X = Pixels.GetXPixel( p );
						Points[ p ].Y = Pixels.GetYPixel( p );
					}

					// Graphics.DrawLines needs at least two points, so a single point is drawn as
					// a zero-length line.
					if( PSize == 1 )
					{
						DrawGraphics.DrawLine( UseRed, Points[ 0 ], Points[ 0 ] );
					}
					else
					{
						DrawGraphics.DrawLines( UseRed, Points );
					}
				}
			}
			finally
			{
				// The pen is disposed even when AddPixels ends the draw early.
				UseRed.Dispose();
			}
		} // End of Draw


		// Draws a set of road cords from the supplied Road Coordinates object
		internal void DrawDetailed( GeoView View, Graphics DrawGraphics, Int32 Height, Int32 Width, PixelArrays Pixels )
		{
			if( RoadArrayLast == 0 ) return;

			Int32 HeightMid = Height >> 1;
			Int32 WidthMid = Width >> 1;

			Pen UseRed = new Pen( Brushes.Black );
			UseRed.LineJoin = LineJoin.Round;
			UseRed.Width = 1.0F;
			UseRed.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

			try
			{
				for( Int32 index = 0; index < RoadArrayLast; index ++ )
				{
					RoadRec R = RoadArray[ index ];

					// Optimize to make sure the entire road is not within 70 degree of the back face
					if( Math.Abs( -View.SpinLong - R.MinLong ) > 70.0 && Math.Abs( -View.SpinLong - R.MaxLong ) > 70.0 )
						continue;

					if( Math.Abs( View.SpinLat - R.MinLat ) > 70.0 && Math.Abs( View.SpinLat - R.MaxLat ) > 70.0 ) continue;

					Pixels.SetToStart();
					Int32 MinX = 10000;
					Int32 MaxX = -1;
					Int32 MinY = 10000;
					Int32 MaxY = -1;

					for( Int32 i = R.BeginVertex; i <= R.EndVertex; i ++ )
					{
						VertexRec V = VertexArray[ VertexIndexArray[ i ] ];
					
						// V.Lon - -SpinLong is the longitude offset from the centre. Example: Lon
						// -99, SpinLong 100, Scale 1000 gives 1 * 1000 * 0.120 = 120 pixels, so
						// with Width 800 NewX is 520.
						double UseX = ( V.Lon - -View.SpinLong ) * View.Scale * 0.120;
						double UseY = ( V.Lat - View.SpinLat ) * View.Scale * 0.120;

						Int32 NewX = (Int32)Math.Round( ( WidthMid + UseX ) );
						// Screen Y grows downward, so subtracting draws larger latitudes higher.
						Int32 NewY = (Int32)Math.Round( ( HeightMid - UseY ) );
						// Record Min and Max to quickly eliminate some roads
						if( NewX < MinX ) MinX = NewX;
						if( NewX > MaxX ) MaxX = NewX;
						if( NewY < MinY ) MinY = NewY;
						if( NewY > MaxY ) MaxY = NewY;

						if( !Pixels.AddPixels( NewX, NewY ) ) return;
					}

					// Eliminate roads obviously off screen.
					// Also must make sure MinX and MaxX were set.
					if( MaxX < 0 || MaxY < 0 || MinX > Width || MinY > Height ) continue;

					Int32 PSize = Pixels.NumberOfPixels();
					if( PSize < 1 ) continue;

					Point[] Points = new Point[ PSize ];
					for( Int32 p = 0; p < PSize; p ++ )
					{
						Points[ p ].X = Pixels.GetXPixel( p );
						Points[ p ].Y = Pixels.GetYPixel( p );
					}

					if( PSize == 1 )
					{
						DrawGraphics.DrawLine( UseRed, Points[ 0 ], Points[ 0 ] );
					}
					else
					{
						DrawGraphics.DrawLines( UseRed, Points );
					}
				}
			}
			finally
			{
				UseRed.Dispose();
			}
		} // End of DrawDetailed

		/// <summary>
		/// Smallest longitude over the road's range, read through VertexIndexArray; returns 1000
		/// when an array is missing or the range is empty (BeginVertex greater than EndVertex).
		/// </summary>
		internal float GetMinLongitude( RoadRec Rec )
		{
			if( VertexArray == null ) return 1000.0F;
			if( VertexIndexArray == null ) return 1000.0F;

			float Ret = 1000.0F;
			for( Int32 i = Rec.BeginVertex; i <= Rec.EndVertex; i ++ )
			{
				if( Ret > VertexArray[ VertexIndexArray[ i ] ].Lon ) Ret = VertexArray[ VertexIndexArray[ i ] ].Lon;
			}

			return Ret;
		} // End of GetMinLongitude

		/// <summary>
		/// Largest longitude, -1000 for an empty range; ReadAndSetupData calls these only after
		/// DataLoadedIsValid has checked every range.
		/// </summary>
		internal float GetMaxLongitude( RoadRec Rec )
		{
			if( VertexArray == null ) return -1000.0F;

			float Ret = -1000.0F;
			for( Int32 i = Rec.BeginVertex; i <= Rec.EndVertex; i ++ )
			{
				if( Ret < VertexArray[ VertexIndexArray[ i ] ].Lon ) Ret = VertexArray[ VertexIndexArray[ i ] ].Lon;
			}

			return Ret;
		} // End of GetMaxLongitude

		/// <summary>
		/// Smallest latitude over the range, with the same 1000 result for missing arrays or an
		/// empty range.
		/// </summary>
		internal float GetMinLatitude( RoadRec Rec )
		{
			if( VertexArray == null ) return 1000.0F;
			if( VertexIndexArray == null ) return 1000.0F;

			float Ret = 1000.0F;
			for( Int32 i = Rec.BeginVertex; i <= Rec.EndVertex; i ++ )
			{
				if( Ret > VertexArray[ VertexIndexArray[ i ] ].Lat ) Ret = VertexArray[ VertexIndexArray[ i ] ].Lat;
			}

			return Ret;
		} // End of GetMinLatitude

		/// <summary>
		/// Largest latitude, -1000 for an empty range.
		/// </summary>
		internal float GetMaxLatitude( RoadRec Rec )
		{
			if( VertexArray == null ) return -1000.0F;

			float Ret = -1000.0F;
			for( Int32 i = Rec.BeginVertex; i <= Rec.EndVertex; i ++ )
			{
				if( Ret < VertexArray[ VertexIndexArray[ i ] ].Lat ) Ret = VertexArray[ VertexIndexArray[ i ] ].Lat;
			}

			return Ret;
		} // End of GetMaxLatitude

		/// <summary>
		/// Caches each road's longitude bounds in its RoadRec for the culling tests in both draw
		/// methods.
		/// </summary>
		internal void SetUpMinMaxLongitude()
		{
			for( Int32 i = 0; i < RoadArrayLast; i ++ )
			{
				RoadArray[ i ].MinLong = GetMinLongitude( RoadArray[ i ] );
				RoadArray[ i ].MaxLong = GetMaxLongitude( RoadArray[ i ] );
			}
		} // End of SetUpMinMaxLongitude

		/// <summary>
		/// Same as SetUpMinMaxLongitude for latitude bounds.
		/// </summary>
		internal void SetUpMinMaxLatitude()
		{
			for( Int32 i = 0; i < RoadArrayLast; i ++ )
			{
				RoadArray[ i ].MinLat = GetMinLatitude( RoadArray[ i ] );
				RoadArray[ i ].MaxLat = GetMaxLatitude( RoadArray[ i ] );
			}
		}

		// This function insures that all vertex indexes are within range.
		internal bool DataLoadedIsValid()
		{
			try
			{
				if( RoadArray == null ) { RoadArrayLast = 0; return false; }
				if( VertexArray == null ) { RoadArrayLast = 0; return false; }
				if( VertexIndexArray == null ) { RoadArrayLast = 0; return false; }

				for( Int32 i = 0; i < RoadArrayLast; i ++ )
				{
					RoadRec Rec = RoadArray[ i ];
					if( !HasValidVertexes( Rec ) ) { RoadArrayLast = 0; return false; }
				}
			}
			catch( Exception )
			{
				return false;
			}
			return true;
		} // End of DataLoadedIsValid

		/// <summary>
		/// Checks both levels of lookup for each position in the inclusive range. Example: with
		/// VertexIndexArrayLast 100, a road 95..100 fails at i = 100; an entry equal to
		/// VertexArrayLast also fails. An empty range passes.
		/// </summary>
		internal bool HasValidVertexes( RoadRec Rec )
		{
			for( Int32 i = Rec.BeginVertex; i <= Rec.EndVertex; i ++ )
			{
				if( i < 0 ) return false;
				if( i >= VertexIndexArrayLast ) return false;
				if( VertexIndexArray[ i ] >= VertexArrayLast ) return false;
				if( VertexIndexArray[ i ] < 0 ) return false;
			}
			return true;
		} // End of HasValidVertexes
	} // End of class
} // End of namespace
