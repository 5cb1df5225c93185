/*
 * Loads, imports, saves and draws Canadian region outlines as filled polygons. Three growable
 * arrays share the data: vertex records (latitude/longitude plus a unit-sphere X/Y/Z), an index
 * array whose entries point into the vertices, and region records that each name a span
 * BeginVertex..EndVertex of the index array. At startup ReadAndSetupData reads the vertex, index
 * and region binary files, validates every span, then caches each region's latitude/longitude
 * bounds, which the two draw methods use to skip far-away regions. For import,
 * ImportFromXYZTextFile first runs ImportVertexDictionaryFromXYZTextFile to build a deduplicated
 * vertex array keyed by quantized coordinates. It then reparses the same text file to build the
 * index spans, and the Write*Binary methods emit the sentinel-terminated files the readers expect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TelvoTor
{
	class Canada
	{

		//*****************************************************************
		//*****************************************************************
		//*****************************************************************
		// Variables

		private const double OneMeterScale = 111319.0;
		/// <summary>
		/// Multiplier from degrees to integer key cells, about 5.566 per degree. For example 45.0
		/// degrees gives 250.47, truncated to 250, so points less than roughly 0.18 degree apart
		/// can land in the same cell and be merged during import.
		/// </summary>
		private const double ConversionScale = OneMeterScale / 20000.0;

		/// <summary>
		/// Owning form; only used here to get the directory the map data files live in.
		/// </summary>
		private MainForm MForm;

		/// <summary>
		/// Region records; CanadaArrayLast is the count of filled entries, while the array length
		/// is larger capacity grown in steps of 256.
		/// </summary>
		private CanadaRec[] CanadaArray = null;
		private int CanadaArrayLast = 0;

		/// <summary>
		/// Vertices referenced through VertexIndexArray; each region span holds positions in
		/// VertexIndexArray, not in VertexArray, so drawing takes two lookups per point.
		/// </summary>
		private VertexRec[] VertexArray = null;
		private int[] VertexIndexArray = null;
		/// <summary>
		/// Counts of filled entries; everything past them is spare capacity and must not be read.
		/// </summary>
		private int VertexArrayLast = 0;
		private int VertexIndexArrayLast = 0;


		/// <summary>
		/// Import-only lookup from packed lat/lon key to vertex; being sorted, its iteration order
		/// fixes the order of VertexArray.
		/// </summary>
		private SortedDictionary<ulong, VertexRec> VertexDictionary = null;
		/// <summary>
		/// Import-only lookup from the same packed key to the vertex's position in VertexArray,
		/// filled after the vertex array is built and consulted by the second import pass.
		/// </summary>
		private SortedDictionary<ulong, int> VertexIndexDictionary = null;
		/// <summary>
		/// Import-only set of names seen in NAME= lines, used just to list them on the status form;
		/// the int values are always 0.
		/// </summary>
		private SortedDictionary<string, int> NamesDictionary = null;



		//*****************************************************************
		//*****************************************************************
		//*****************************************************************
		// Setup

		//-------------------------------------------------------------------
		//
		// Constructor
		//
		public Canada(MainForm UseForm)
		{
			// Stores the form; nothing is loaded until ReadAndSetupData or an import is called.
			MForm = UseForm;
		}//constructor


		//*****************************************************************
		//*****************************************************************
		//*****************************************************************

		// Free Memory


		//-------------------------------------------------------------------
		//
		// FreeEverything
		//
		internal void FreeEverything()
		{
			// Nulling the arrays makes the next Add* call allocate a fresh array; the import
			// dictionaries are left alone.
			CanadaArray = null;
			CanadaArrayLast = 0;

			VertexArray = null;
			VertexArrayLast = 0;

			VertexIndexArray = null;
			VertexIndexArrayLast = 0;
		}//FreeEverything


		//*****************************************************************
		//*****************************************************************
		//*****************************************************************

		//Read Data Load at Startup

		//-------------------------------------------------------------------
		//
		// ReadAndSetupData
		//
		internal bool ReadAndSetupData()
		{

			// Files are read in order vertices, indexes, regions; any failure drops all arrays so
			// Draw, seeing CanadaArrayLast 0, draws nothing.
			if (!ReadVertexesBinary(MForm.GetMapDataDirectory2() + "\\CanadaVertex.rnd"))
			{
				FreeEverything();
				return false;
			}

			if (!ReadVertexIndexesBinary(MForm.GetMapDataDirectory2() + "\\CanadaVertexIndex.rnd"))
			{
				FreeEverything();
				return false;
			}

			if (!ReadCanadaRecsBinary(MForm.GetMapDataDirectory2() + "\\CanadaRecs.rnd"))
			{
				FreeEverything();
				return false;
			}


			// Validation must run before the bounds are set up, because the GetMin/GetMax methods
			// index the arrays without range checks.
			if (!DataLoadedIsValid())
			{
				FreeEverything();

				// Only the validation failure shows a message here; the read methods report their
				// own errors, and a missing file simply returns false.
				string S = "The map data for Canada is not valid." +
					" You can download new map data on the map screen by going to the menu:" +
					" File -> Download Map Data.";

				MessageBox.Show(S, "GeigerGraph",
							MessageBoxButtons.OK, MessageBoxIcon.Error);

				return false;
			}


			// Setup Min and Max Long
			SetUpMinMaxLongitude();

			// Setup Min and Max Lat
			SetUpMinMaxLatitude();


			// Reaching here means all three arrays are loaded, every span is in range and each
			// region has its bounds cached.
			return true;
		}//ReadAndSetupData



		//*****************************************************************
		//*****************************************************************
		//*****************************************************************

		// Add Data as Import new Map Data


		//-------------------------------------------------------------------
		//
		// AddVertexRec
		//
		internal bool AddVertexRec(VertexRec Rec)
		{
			// First call allocates 32768 slots; later calls reuse the array, and a reader that
			// resets VertexArrayLast to 0 overwrites earlier content.
			if (VertexArray == null)
			{
				VertexArrayLast = 0;
				try
				{
					VertexArray = new VertexRec[32768];
				}
				catch (Exception ex)
				{
					FreeEverything();
					MessageBox.Show("Not enough memory for the Canada arrays." + "\r\n" + ex.Message,
						"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}

			VertexArray[VertexArrayLast] = Rec;
			VertexArrayLast++;

			// Grows whenever only one free slot would remain, so there is always a spare slot;
			// after 32767 adds Last is 32767, 32768 >= 32768, and the array grows to 65536.
			if ((VertexArrayLast + 1) >= (VertexArray.Length))
			{
				try
				{
					Array.Resize(ref VertexArray, (VertexArray.Length + 32768));
				}
				catch (Exception ex)
				{
					// On a failed resize all arrays are dropped, not just this one, so callers
					// must treat false as the whole data set being lost.
					FreeEverything();
					MessageBox.Show("Not enough memory to resize the Canada arrays." + "\r\n" + ex.Message,
						"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}

			return true;
		}//AddVertexRec


		//-------------------------------------------------------------------
		//
		// AddVertexIndex
		//
		internal bool AddVertexIndex(int Index)
		{
			// Same lazy allocation and grow-before-full pattern as AddVertexRec, in steps of 16384
			// ints.
			if (VertexIndexArray == null)
			{
				VertexIndexArrayLast = 0;
				try
				{
					VertexIndexArray = new int[16384];
				}
				catch (Exception ex)
				{
					FreeEverything();
					MessageBox.Show("Not enough memory for the Canada arrays." + "\r\n" + ex.Message,
						"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}

			VertexIndexArray[VertexIndexArrayLast] = Index;
			VertexIndexArrayLast++;

			if ((VertexIndexArrayLast + 1) >= (VertexIndexArray.Length))
			{
				try
				{
					Array.Resize(ref VertexIndexArray, (VertexIndexArray.Length + 16384));
				}
				catch (Exception ex)
				{
					FreeEverything();
					MessageBox.Show("Not enough memory to resize the Canada arrays." + "\r\n" + ex.Message,
						"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}

			return true;
		}//AddVertexIndex


		//-------------------------------------------------------------------
		//
		// AddCanadaRec
		//
		internal bool AddCanadaRec(CanadaRec Rec)
		{
			// Same lazy allocation and growth pattern, in steps of 256 records.
			if (CanadaArray == null)
			{
				CanadaArrayLast = 0;
				try
				{
					CanadaArray = new CanadaRec[256];
				}
				catch (Exception ex)
				{
					FreeEverything();
					MessageBox.Show("Not enough memory for the Canada arrays." + "\r\n" + ex.Message,
						"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}


			// A nameless record is refused without a message; WriteCanadaBinary writes Name as a
			// string, which would fail on null.
			if (Rec.Name == null)
				return false;

			CanadaArray[CanadaArrayLast] = Rec;
			CanadaArrayLast++;

			// Growth keeps one free slot, as in AddVertexRec; 255 records trigger the first resize
			// to 512.
			if ((CanadaArrayLast + 1) >= (CanadaArray.Length))
			{
				try
				{
					Array.Resize(ref CanadaArray, (CanadaArray.Length + 256));
				}
				catch (Exception ex)
				{
					FreeEverything();
					MessageBox.Show("Not enough memory to resize the Canada arrays." + "\r\n" + ex.Message,
						"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}


			return true;
		}//AddCanadaRec




		//-------------------------------------------------------------------
		//
		// ImportVertexDictionaryFromXYZTextFile
		//
		internal bool ImportVertexDictionaryFromXYZTextFile(string InFile)
		{
			// Clears all arrays so the AddVertexRec calls below start from a new allocation and
			// the following pass starts with empty index and region arrays.
			FreeEverything();

			if (!File.Exists(InFile))
			{
				MessageBox.Show("The file was not found:\r\n" + InFile,
							"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// Fresh dictionaries on every import, so keys from an earlier import cannot leak into
			// this one.
			NamesDictionary = new SortedDictionary<string, int>();
			VertexDictionary = new SortedDictionary<ulong, VertexRec>();
			VertexIndexDictionary = new SortedDictionary<ulong, int>();


			StatusForm SForm = new StatusForm();
			SForm.Show();
			SForm.Update();


			CanadaArrayLast = 0;

			VertexArrayLast = 0;
			VertexIndexArrayLast = 0;


			char[] Delimiters = new char[1] { ';' };
			char[] DelimitersEqual = new char[1] { '=' };

			int TotalCoordinates = 0;
			int TotalCoordinatesAdded = 0;


			try
			{
				using (StreamReader SR = new StreamReader(InFile))
				{
					string SName = "Unknown";
					string line;
					string[] Items;
					while (SR.Peek() >= 0)
					{
						// Returning false here leaves the dictionaries partly filled and the
						// arrays empty; the status form decides when this happens.
						if (!SForm.CheckEvents())
							return false;

						line = SR.ReadLine();
						line = line.Trim();
						if (line != "")
						{
							// Both NAME= and ADMIN_NAME= lines match this test; the text after the
							// first '=' becomes the name, e.g. "ADMIN_NAME= Yukon" gives "Yukon".
							if (line.Contains("=") && line.Contains("NAME="))
							{
								Items = line.Split(DelimitersEqual);
								if (Items.Length < 2)
								{
									SName = "Unknown";
								}
								else
								{
									SName = Items[1].Trim();
								}

								SForm.ShowStatus("Name: " + SName);

								if (!NamesDictionary.ContainsKey(SName))
								{
									NamesDictionary.Add(SName, 0);
								}
							}
							else if (line.Contains(";"))
							{
								// Coordinate lines hold longitude first, then latitude, separated
								// by ';'; extra fields are ignored.
								Items = line.Split(Delimiters);
								if (Items.Length >= 2)
								{
									string LongS = Items[0];
									string LatS = Items[1];



									double Lon = Utility.GetLongFromDegreeMinSec(LongS);
									// A longitude above 999 is the parser's failure value; the bad
									// text is shown on the status form and the line is skipped.
									if (Lon > 999)
									{
										SForm.ShowStatus("LongS: " + LongS);
										SForm.ShowStatus("Lon: " + Lon.ToString("N5"));
									}
									else
									{
										double Lat = Utility.GetLatFromDegreeMinSec(LatS);
										if (Lat > 999)
										{
											SForm.ShowStatus("LatS: " + LatS);
											SForm.ShowStatus("Lat: " + Lat.ToString("N5"));
										}
										else
										{
											// Alt is just a copy of the latitude in degrees, kept
											// because Lat is converted to radians below and the
											// key must use degrees.
											double Alt = Lat;
											double LonDeg = Lon;


											// Lat/Lon are kept in degrees for saving and culling,
											// while X/Y/Z is the point on a unit sphere used by
											// the 3D projection.
											VertexRec Vertex = new VertexRec();
											Vertex.Lat = (float)Lat;
											Vertex.Lon = (float)Lon;



                                            Lon = Lon * Math.PI / 180d;
                                            Lat = Lat * Math.PI / 180d;


                                            // Lon 0, lat 0 gives (0,0,1); lat 90 gives Y = 1; lon
                                            // 90, lat 0 gives X = 1. ReadVertexesBinary recomputes
                                            // the same formula.
                                            Vertex.X = (float)(Math.Sin(Lon) * Math.Cos(Lat));
											Vertex.Y = (float)(Math.Sin(Lat));
											Vertex.Z = (float)(Math.Cos(Lon) * Math.Cos(Lat));


                                            // Each half of the key is a truncated magnitude with
                                            // bit 31 set for negatives; lat 49.0 gives 272, lon
                                            // -123.0 gives 684 with the sign bit set.
                                            ulong LatKey;
											if (Alt < 0)
												LatKey = (ulong)((-Alt) * ConversionScale) | 0x80000000;
											else
												LatKey = (ulong)((Alt) * ConversionScale);


											ulong LongKey;
											if (LonDeg < 0)
												LongKey = (ulong)((-LonDeg) * ConversionScale) | 0x80000000;
											else
												LongKey = (ulong)((LonDeg) * ConversionScale);


											// Latitude goes in the upper 32 bits and longitude in
											// the lower, so sorted key order runs by latitude
											// magnitude first.
											ulong Key = LatKey;
											Key <<= 32;
											Key |= LongKey;

											TotalCoordinates++;

											// Only the first vertex seen for a cell is kept; later
											// points in the same cell map to it in the second
											// pass.
											if (!VertexDictionary.ContainsKey(Key))
											{
												TotalCoordinatesAdded++;
												VertexDictionary.Add(Key, Vertex);
											}

										}//Lat
									}//Lon
								}//Items.Length >= 2
							}//line.Contains(";")
						}//line != ""
					}//while
				}//readline
			}
			catch (Exception ex)
			{
				MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + ex.Message,
					"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}


			//Fill in Arrays
			foreach (KeyValuePair<ulong, VertexRec> postmeta in VertexDictionary)
			{
				// The return value is ignored; a failed add leaves VertexArrayLast unchanged and
				// the next lookup records a stale position.
				AddVertexRec(postmeta.Value);
				VertexIndexDictionary.Add(postmeta.Key, VertexArrayLast - 1);
			}//postmeta


			SForm.ShowStatus(" ");
			SForm.ShowStatus(" ");
			SForm.ShowStatus(" ");


			SForm.ShowStatus("Sorted Names:");
			foreach (KeyValuePair<string, int> postmeta in NamesDictionary)
			{
				SForm.ShowStatus(postmeta.Key);
			}//postmeta

			SForm.ShowStatus(" ");
			SForm.ShowStatus(" ");
			SForm.ShowStatus(" ");
			SForm.ShowStatus(" ");


			// VertexIndexArrayLast is 0 at this point, since only vertices are built here.
			SForm.ShowStatus("VertexArrayLast: " + VertexArrayLast.ToString("N0"));
			SForm.ShowStatus("VertexIndexArrayLast: " + VertexIndexArrayLast.ToString("N0"));
			SForm.ShowStatus("TotalCoordinates: " + TotalCoordinates.ToString("N0"));
			SForm.ShowStatus("TotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString("N0"));


			// TotalCoordinates minus TotalCoordinatesAdded is the number of points merged into an
			// existing cell.
			MessageBox.Show("TotalCoordinates: " + TotalCoordinates.ToString("N0") +
				"\r\nTotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString("N0") , "GeigerGraph",
						MessageBoxButtons.OK);


			return true;
		}//ImportVertexDictionaryFromXYZTextFile


		//-------------------------------------------------------------------
		//
		// ImportFromXYZTextFile Cont
		//
		internal bool ImportFromXYZTextFile(string InFile)
		{
			if (!File.Exists(InFile))
			{
				MessageBox.Show("The file was not found:\r\n" + InFile,
							"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}


			// Must run first: it fills VertexIndexDictionary, which every coordinate lookup below
			// depends on.
			if (!ImportVertexDictionaryFromXYZTextFile(InFile))
				return false;



			StatusForm SForm = new StatusForm();
			SForm.Show();
			SForm.Update();


			// Rebuilds regions and index spans from zero while keeping the vertex array from the
			// first pass.
			CanadaArrayLast = 0;

			VertexIndexArrayLast = 0;


			char[] Delimiters = new char[1] { ';' };
			char[] DelimitersEqual = new char[1] { '=' };

			// BeginVertex -1 marks that no DESCRIPTION= line has opened a region yet.
			CanadaRec CurrCanadaRec = new CanadaRec();
			CurrCanadaRec.BeginVertex = -1;

			try
			{
				using (StreamReader SR = new StreamReader(InFile))
				{
					string line;
					string[] Items;
					while (SR.Peek() >= 0)
					{
						if (!SForm.CheckEvents())
							return false;


						line = SR.ReadLine();
						line = line.Trim();
						if (line != "")
						{
							if (line.Contains("="))
							{
								// Each DESCRIPTION= line closes the open region and starts a new
								// one at the current end of the index array.
								if (line.Contains("DESCRIPTION="))
								{
									// A region is kept only if it spans at least 5 indexes; Begin
									// 10 with Last 14 gives 15 <= 14, false, so it is dropped.
									if (((CurrCanadaRec.BeginVertex >= 0) && ((CurrCanadaRec.BeginVertex + 5) <= VertexIndexArrayLast)))
									{
										CurrCanadaRec.EndVertex = VertexIndexArrayLast - 1;
										SForm.ShowStatus("Added CanadaRec: " + CurrCanadaRec.Name);
										if (!AddCanadaRec(CurrCanadaRec))
											return false;
									}

									// The new region inherits the previous name until an
									// ADMIN_NAME= line in its block replaces it.
									string OldName = "None";
									if (CurrCanadaRec.Name != null)
										OldName = CurrCanadaRec.Name;


									CurrCanadaRec = new CanadaRec();
									CurrCanadaRec.BeginVertex = VertexIndexArrayLast;
									CurrCanadaRec.Name = OldName;
								}


								// The continue keeps the name line from being parsed as a
								// coordinate line below.
								if (line.Contains("ADMIN_NAME="))
								{
									Items = line.Split(DelimitersEqual);
									if (Items.Length < 2)
									{
										CurrCanadaRec.Name = "Unknown";
									}
									else
									{
										CurrCanadaRec.Name = Items[1].Trim();
									}

									SForm.ShowStatus("Canada: " + CurrCanadaRec.Name);
									continue;
								}

							}//#

							if (line.Contains(";"))
							{
								Items = line.Split(Delimiters);
								if (Items.Length >= 2)
								{
									string LongS = Items[0];
									string LatS = Items[1];



									double Lon = Utility.GetLongFromDegreeMinSec(LongS);
									if (Lon > 999)
									{
										SForm.ShowStatus("LongS: " + LongS);
										SForm.ShowStatus("Lon: " + Lon.ToString("N5"));
									}
									else
									{
										double Lat = Utility.GetLatFromDegreeMinSec(LatS);
										if (Lat > 999)
										{
											SForm.ShowStatus("LatS: " + LatS);
											SForm.ShowStatus("Lat: " + Lat.ToString("N5"));
										}
										else
										{
											// The key is built exactly as in the first pass so
											// that every parsed point finds its entry.
											double Alt = Lat;



											ulong LatKey;
											if (Alt < 0)
												LatKey = (ulong)((-Alt) * ConversionScale) | 0x80000000;
											else
												LatKey = (ulong)((Alt) * ConversionScale);


											ulong LongKey;
											if (Lon < 0)
												LongKey = (ulong)((-Lon) * ConversionScale) | 0x80000000;
											else
												LongKey = (ulong)((Lon) * ConversionScale);


											ulong Key = LatKey;
											Key <<= 32;
											Key |= LongKey;


											// The indexer throws if the key is missing, which is
											// caught below and ends the import with a message.
											int Index = VertexIndexDictionary[Key];

											// Repeated indexes in a row are skipped, so two points
											// merged into one cell do not produce a zero-length
											// edge.
											if (VertexIndexArrayLast > 0)
											{
												if (VertexIndexArray[VertexIndexArrayLast - 1] != Index)
													AddVertexIndex(Index);
											}
											else
											{
												AddVertexIndex(Index);
											}
                                  

										}//Lat
									}//Lon
								}//Items.Length >= 2
							}//in line.Contains(";")
						}//!= ""
					}//while

					// Flushes the last open region after the file ends, with the same 5-index
					// minimum.
					if ((CurrCanadaRec.BeginVertex + 5) <= VertexIndexArrayLast)
					{
						CurrCanadaRec.EndVertex = VertexIndexArrayLast - 1;
						if (!AddCanadaRec(CurrCanadaRec))
							return false;
					}

				}//readline
			}
			catch (Exception ex)
			{
				MessageBox.Show("Could not read the file: \r\n" + InFile + "\r\n" + ex.Message,
					"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}


			// Only the index count is shown; the vertex count was already shown by the first pass.
			SForm.ShowStatus("VertexIndexArrayLast: " + VertexIndexArrayLast.ToString("N0"));


			return true;
		}//ImportFromXYZTextFile



		//-------------------------------------------------------------------
		//
		// SaveDataToTextFiles
		//
		internal bool SaveDataToTextFiles()
		{
			string OutFile;
			int I;


			// Writes one tab-separated line per region: name, first and last index position.
			OutFile = MForm.GetMapDataDirectory2() + "\\CanadaRecs.txt";
			try
			{
				using (StreamWriter SW = new StreamWriter(OutFile))
				{
					for (I = 0; I < CanadaArrayLast; I++)
					{
						string SW_Line = CanadaArray[I].Name + "\t" +
										 CanadaArray[I].BeginVertex.ToString() + "\t" +
										 CanadaArray[I].EndVertex.ToString();
						SW.WriteLine(SW_Line);
					}//for I
				}//End using
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error: Could not write the Canada data to the file." + "\r\n" + ex.Message,
					"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}



			// Writes latitude then longitude per vertex with format N6, so the text follows the
			// current culture's number format.
			OutFile = MForm.GetMapDataDirectory2() + "\\CanadaVertex.txt";
			try
			{
				using (StreamWriter SW = new StreamWriter(OutFile))
				{
					for (I = 0; I < VertexArrayLast; I++)
					{
						string SW_Line = VertexArray[I].Lat.ToString("N6") + "\t" +
										 VertexArray[I].Lon.ToString("N6");
						SW.WriteLine(SW_Line);
					}//for I
				}//End using
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error: Could not write the Canada vertex data to the file." + "\r\n" + ex.Message,
					"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}



			// Each line is one VertexArray position; the order matches the region spans in
			// CanadaRecs.txt.
			OutFile = MForm.GetMapDataDirectory2() + "\\CanadaVertexIndex.txt";
			try
			{
				using (StreamWriter SW = new StreamWriter(OutFile))
				{
					for (I = 0; I < VertexIndexArrayLast; I++)
					{
						string SW_Line = VertexIndexArray[I].ToString();
						SW.WriteLine(SW_Line);
					}//for I
				}//End using
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error: Could not write the Canada vertex Index data to the file." + "\r\n" + ex.Message,
					"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}



			return true;
		}//SaveDataToTextFiles



		//-------------------------------------------------------------------
		//
		// WriteVertexesBinary
		//
		internal bool WriteVertexesBinary(string FileName)
		{
			FileStream FL;
			try
			{
				// FileMode.Create replaces any existing file.
				FL = new FileStream(FileName, FileMode.Create,
										 FileAccess.Write, FileShare.None);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Could not open the CanadaVertex.rnd file to write."
									+ "\r\n" + ex.Message,
					"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}


			// The BinaryWriter owns the stream and closes it when the using block ends.
			var AsciiEncoding = new System.Text.UTF8Encoding();
			using (BinaryWriter BW = new BinaryWriter(FL, AsciiEncoding))
			{
				// Format: float latitude, float longitude per vertex, no count header.
				for (int I = 0; I < VertexArrayLast; I++)
				{
					BW.Write(VertexArray[I].Lat);
					BW.Write(VertexArray[I].Lon);
				}

				// A 1000,1000 pair ends the list; ReadVertexesBinary stops on any latitude above
				// 999.
				BW.Write((float)1000.0);
				BW.Write((float)1000.0);
			}//using

			return true;
		}//WriteVertexesBinary


		//-------------------------------------------------------------------
		//
		// WriteVertexIndexesBinary
		//
		internal bool WriteVertexIndexesBinary(string FileName)
		{
			FileStream FL;
			try
			{
				FL = new FileStream(FileName, FileMode.Create,
										 FileAccess.Write, FileShare.None);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Could not open the CanadaVertexIndex.rnd file to write."
									+ "\r\n" + ex.Message,
					"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}


			var AsciiEncoding = new System.Text.UTF8Encoding();
			using (BinaryWriter BW = new BinaryWriter(FL, AsciiEncoding))
			{
				// Format: one int per entry, ended by -1; ReadVertexIndexesBinary stops on any
				// negative value.
				for (int I = 0; I < VertexIndexArrayLast; I++)
				{
					BW.Write(VertexIndexArray[I]);
				}

				BW.Write((int)-1);
			}//using

			return true;
		}//WriteVertexIndexesBinary


		//-------------------------------------------------------------------
		//
		// WriteCanadaBinary
		//
		internal bool WriteCanadaBinary(string FileName)
		{
			FileStream FL;
			try
			{
				FL = new FileStream(FileName, FileMode.Create,
										 FileAccess.Write, FileShare.None);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Could not open the CanadaRecs.rnd file to write."
									+ "\r\n" + ex.Message,
					"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}


			var AsciiEncoding = new System.Text.UTF8Encoding();
			using (BinaryWriter BW = new BinaryWriter(FL, AsciiEncoding))
			{
				// Format per region: length-prefixed UTF-8 name, then BeginVertex and EndVertex as
				// ints.
				for (int I = 0; I < CanadaArrayLast; I++)
				{
					BW.Write(CanadaArray[I].Name);
					BW.Write(CanadaArray[I].BeginVertex);
					BW.Write(CanadaArray[I].EndVertex);
				}

				// The terminator still writes a name string so the reader can read a name before
				// it sees the negative BeginVertex.
				BW.Write("End of Data");
				BW.Write((int)-1);
				BW.Write((int)-1);
			}//using

			return true;
		}//WriteCanadaBinary


		//-------------------------------------------------------------------
		//
		// ReadCanadaRecsBinary
		//
		internal bool ReadCanadaRecsBinary(string FileName)
		{
			// Resets the count but keeps any existing array, so old records past the new count
			// stay allocated but unused.
			CanadaArrayLast = 0;
			if (!File.Exists(FileName))
				return false;


			FileStream FL;
			try
			{
				FL = new FileStream(FileName, FileMode.Open,
										FileAccess.Read, FileShare.None);
			}
			catch (Exception ex)
			{
				FreeEverything();
				MessageBox.Show("Could not open the StateRecs.rnd file to read."
									+ "\r\n" + ex.Message,
					"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}


			CanadaRec Rec;
			var AsciiEncoding = new System.Text.UTF8Encoding();
			try
			{
				using (BinaryReader BR = new BinaryReader(FL, AsciiEncoding))
				{
					// The loop ends only on a negative BeginVertex; a file without the terminator
					// throws at end of stream and lands in the catch.
					do
					{
						Rec = new CanadaRec();
						Rec.Name = BR.ReadString();
						Rec.BeginVertex = BR.ReadInt32();
						if (Rec.BeginVertex < 0)
							break;
						Rec.EndVertex = BR.ReadInt32();

						// AddCanadaRec has already shown its own message if it fails, so none is
						// shown here.
						if (!AddCanadaRec(Rec))
							return false;

					}
					while (true);
				}//using
			}
			catch (Exception ex)
			{
				FreeEverything();
				MessageBox.Show("There was an error reading the CanadaRecs.rnd file."
									+ "\r\n" + ex.Message,
					"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}//ReadCanadaRecsBinary



		//-------------------------------------------------------------------
		//
		// ReadVertexesBinary
		//
		internal bool ReadVertexesBinary(string FileName)
		{
			// Same reuse of an existing array as in ReadCanadaRecsBinary.
			VertexArrayLast = 0;
			if (!File.Exists(FileName))
				return false;


			FileStream FL;
			try
			{
				FL = new FileStream(FileName, FileMode.Open,
										FileAccess.Read, FileShare.None);
			}
			catch (Exception ex)
			{
				FreeEverything();
				MessageBox.Show("Could not open the CanadaVertex.rnd file to read."
									+ "\r\n" + ex.Message,
					"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}


			VertexRec Rec;
			var AsciiEncoding = new System.Text.UTF8Encoding();
			try
			{
				using (BinaryReader BR = new BinaryReader(FL, AsciiEncoding))
				{
					do
					{
						Rec = new VertexRec();
						Rec.Lat = BR.ReadSingle();
						// Latitude above 999 is the end marker; the trailing longitude of the
						// marker is left unread.
						if (Rec.Lat > 999)
							break;
						Rec.Lon = BR.ReadSingle();



						// Only lat/lon are stored on disk, so the unit-sphere X/Y/Z is rebuilt
						// here with the import formula.
						double Lon = Rec.Lon * Math.PI / 180d;
						double Lat = Rec.Lat * Math.PI / 180d;
						Rec.X = (float)(Math.Sin(Lon) * Math.Cos(Lat));
						Rec.Y = (float)(Math.Sin(Lat));
						Rec.Z = (float)(Math.Cos(Lon) * Math.Cos(Lat));

						if (!AddVertexRec(Rec))
							return false;

					}
					while (true);
				}//using
			}
			catch (Exception ex)
			{
				FreeEverything();
				MessageBox.Show("There was an error reading the CanadaVertex.rnd file."
									+ "\r\n" + ex.Message,
					"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}//ReadVertexesBinary



		//-------------------------------------------------------------------
		//
		// ReadVertexIndexesBinary
		//
		internal bool ReadVertexIndexesBinary(string FileName)
		{
			VertexIndexArrayLast = 0;
			if (!File.Exists(FileName))
				return false;


			FileStream FL;
			try
			{
				FL = new FileStream(FileName, FileMode.Open,
										FileAccess.Read, FileShare.None);
			}
			catch (Exception ex)
			{
				FreeEverything();
				MessageBox.Show("Could not open the CanadaVertexIndex.rnd file to read."
									+ "\r\n" + ex.Message,
					"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}


			int Index;
			var AsciiEncoding = new System.Text.UTF8Encoding();
			try
			{
				using (BinaryReader BR = new BinaryReader(FL, AsciiEncoding))
				{
					do
					{
						// Vertex positions are never negative, so a negative value serves as the
						// end marker.
						Index = BR.ReadInt32();
                        if (Index < 0)
							break;

						if (!AddVertexIndex(Index))
							return false;
                    }
					while (true);
				}//using
			}
			catch (Exception ex)
			{
				FreeEverything();
				MessageBox.Show("There was an error reading the StateVertexIndex.rnd file."
									+ "\r\n" + ex.Message,
					"GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}//ReadVertexIndexesBinary



		//*****************************************************************
		//*****************************************************************
		//*****************************************************************

		//Draw




		//-------------------------------------------------------------------
		//
		// Draw
		//
		internal void Draw(GeoView View, System.Drawing.Graphics DrawGraphics,
									 int Height, int Width,
									 PixelArrays Pixels)
		{

			// Zero regions covers both no data loaded and a failed validation, which reset the
			// count.
			if (CanadaArrayLast == 0)
				return;


			// Screen centre; projected coordinates are measured from it.
			int YOffset = Height >> 1;
			int XOffset = Width >> 1;

			Vector3 ProjectedLocation = new Vector3();
			Vector3 TmpVertex = new Vector3();

			Pen WPen = new Pen(Brushes.Black);

			Color MyColor = Color.FromArgb(0, 166, 166);
			WPen.Width = 1.0F;
			WPen.LineJoin = LineJoin.Bevel;
			WPen.DashStyle = DashStyle.Solid;


			SolidBrush FillBrush = new SolidBrush(MyColor);
			SolidBrush TBrush = new SolidBrush(Color.Black);


			for (int I = 0; I < CanadaArrayLast; I++)
			{
				CanadaRec Rec = CanadaArray[I];


				// A region is skipped only when both its min and max longitude lie more than 90
				// degrees from the view centre (-SpinLong). With SpinLong 100, centre -100, a
				// region spanning -141..-52 gives 41 and is kept.
				if (Math.Abs(-View.SpinLong - Rec.MinLong) > 90.0)
					if (Math.Abs(-View.SpinLong - Rec.MaxLong) > 90.0)
						continue;

				// The same test on latitude against SpinLat.
				if (Math.Abs(View.SpinLat - Rec.MinLat) > 90.0)
					if (Math.Abs(View.SpinLat - Rec.MaxLat) > 90.0)
						continue;


				// Pixels is a shared buffer; it is reset for each region so points from the
				// previous polygon are not reused.
				Pixels.SetToStart();

				// Screen bounding box of the region, with start values chosen so any real point
				// replaces them.
				int MinX = 10000;
				int MaxX = -1;
				int MinY = 10000;
				int MaxY = -1;

				for (int j = Rec.BeginVertex; j <= Rec.EndVertex; j++)
				{
					// Two lookups: the span position gives an index, which gives the vertex.
					VertexRec v = VertexArray[VertexIndexArray[j]];

					TmpVertex.X = v.X;
					TmpVertex.Y = v.Y;
					TmpVertex.Z = v.Z;

					View.ProjectTo2D(TmpVertex, ref ProjectedLocation);

					// Projected X is subtracted from the centre while Y is subtracted to turn the
					// upward axis into screen rows growing downward.
					int X = (int)Math.Round(XOffset - ProjectedLocation.X);
					int Y = (int)Math.Round(YOffset - ProjectedLocation.Y);

					if (X < MinX)
						MinX = X;
					if (X > MaxX)
						MaxX = X;

					if (Y < MinY)
						MinY = Y;
					if (Y > MaxY)
						MaxY = Y;

					// If the buffer refuses a point, drawing stops for all remaining regions,
					// after freeing the GDI objects.
					if (!Pixels.AddPixels(X, Y))
					{
						WPen.Dispose();
						FillBrush.Dispose();
						TBrush.Dispose();
						return;
					}
				}//j


				// Skips regions whose bounding box lies wholly left of, above, right of or below
				// the screen.
				if (MaxX < 0)
					continue;
				if (MaxY < 0)
					continue;
				if (MinX > Width)
					continue;
				if (MinY > Height)
					continue;


				int NumPoints = Pixels.NumberOfPixels();
				// A polygon needs at least 3 points; the buffer's count is used, not the span
				// length.
				if (NumPoints < 3)
					continue;

				Point[] Points = new Point[NumPoints];
				for (int j = 0; j < NumPoints; j++)
				{
					Points[j].X = Pixels.GetXPixel(j);
					Points[j].Y = Pixels.GetYPixel(j);
				}


				// Filled first, then outlined, so the black edge lies over the fill; Alternate
				// uses even-odd filling for self-crossing outlines.
				DrawGraphics.FillPolygon(FillBrush, Points, FillMode.Alternate);
				DrawGraphics.DrawPolygon(WPen, Points);


			}//I


			// GDI pens and brushes hold native handles and are disposed on both exit paths.
			WPen.Dispose();
			FillBrush.Dispose();
			TBrush.Dispose();

		}//Draw


		//-------------------------------------------------------------------
		//
		// DrawDetailed
		//
		internal void DrawDetailed(GeoView View, System.Drawing.Graphics DrawGraphics,
									 int Height, int Width,
									 PixelArrays Pixels)
		{

			if (CanadaArrayLast == 0)
				return;


			// Same layout as Draw, but points are placed by a flat lat/lon mapping instead of the
			// sphere projection.
			int YOffset = Height >> 1;
			int XOffset = Width >> 1;



			Pen WPen = new Pen(Brushes.Black);

			Color MyColor = Color.FromArgb(0, 166, 166);
			WPen.Width = 1.0F;
			WPen.LineJoin = LineJoin.Bevel;
			WPen.DashStyle = DashStyle.Solid;


			SolidBrush FillBrush = new SolidBrush(MyColor);
			SolidBrush TBrush = new SolidBrush(Color.Black);


			for (int I = 0; I < CanadaArrayLast; I++)
			{
				CanadaRec Rec = CanadaArray[I];


				// Same hemisphere cull as Draw.
				if (Math.Abs(-View.SpinLong - Rec.MinLong) > 90.0)
					if (Math.Abs(-View.SpinLong - Rec.MaxLong) > 90.0)
						continue;

				if (Math.Abs(View.SpinLat - Rec.MinLat) > 90.0)
					if (Math.Abs(View.SpinLat - Rec.MaxLat) > 90.0)
						continue;


				Pixels.SetToStart();

				int MinX = 10000;
				int MaxX = -1;
				int MinY = 10000;
				int MaxY = -1;

				for (int j = Rec.BeginVertex; j <= Rec.EndVertex; j++)
				{
					VertexRec v = VertexArray[VertexIndexArray[j]];


					// Degrees from the view centre times View.Scale times 0.12; with Scale 100, a
					// vertex 1 degree east of the centre lands 12 pixels right of XOffset.
					double IX = (v.Lon - -View.SpinLong) * View.Scale * 0.12;
					double IY = (v.Lat - View.SpinLat) * View.Scale * 0.12;

					int X = (int)Math.Round(XOffset + IX);
					// Latitude grows upward while screen Y grows downward, hence the subtraction.
					int Y = (int)Math.Round(YOffset - IY);


					if (X < MinX)
						MinX = X;
					if (X > MaxX)
						MaxX = X;

					if (Y < MinY)
						MinY = Y;
					if (Y > MaxY)
						MaxY = Y;

					// Same abort-and-dispose path as in Draw when the pixel buffer is full.
					if (!Pixels.AddPixels(X, Y))
					{
						WPen.Dispose();
						FillBrush.Dispose();
						TBrush.Dispose();
						return;
					}
				}//j


				// Same off-screen and too-few-points skips as Draw.
				if (MaxX < 0)
					continue;
				if (MaxY < 0)
					continue;
				if (MinX > Width)
					continue;
				if (MinY > Height)
					continue;


				int NumPoints = Pixels.NumberOfPixels();
				if (NumPoints < 3)
					continue;

				Point[] Points = new Point[NumPoints];
				for (int j = 0; j < NumPoints; j++)
				{
					Points[j].X = Pixels.GetXPixel(j);
					Points[j].Y = Pixels.GetYPixel(j);
				}

				DrawGraphics.FillPolygon(FillBrush, Points, FillMode.Alternate);
				DrawGraphics.DrawPolygon(WPen, Points);


			}//I


			WPen.Dispose();
			FillBrush.Dispose();
			TBrush.Dispose();

		}//DrawDetailed






		//*****************************************************************
		//*****************************************************************
		//*****************************************************************

		//Misc Functions

		//-------------------------------------------------------------------
		//
		// GetMinLongitude
		//
		internal float GetMinLongitude(CanadaRec Rec)
		{
			// Returns 1000 when nothing is loaded; the same value comes back for an empty span
			// (EndVertex < BeginVertex).
			if (VertexArray == null)
				return ((float)1000.0);

			if (VertexIndexArray == null)
				return ((float)1000.0);

			float MinLong = (float)1000.0;
			// No range checks; DataLoadedIsValid must have passed for this span first.
			for (int i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
			{
				if (MinLong > VertexArray[VertexIndexArray[i]].Lon)
					MinLong = VertexArray[VertexIndexArray[i]].Lon;

			}//i

			return MinLong;
		}//GetMinLongitude


		//-------------------------------------------------------------------
		//
		// GetMaxLongitude
		//
		internal float GetMaxLongitude(CanadaRec Rec)
		{
			// -1000 is the value when nothing is loaded or the span is empty, so any real
			// longitude replaces it.
			if (VertexArray == null)
				return ((float)-1000.0);


			float MaxLong = (float)-1000.0;
			for (int i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
			{
				if (MaxLong < VertexArray[VertexIndexArray[i]].Lon)
					MaxLong = VertexArray[VertexIndexArray[i]].Lon;

			}//i

			return MaxLong;
		}//GetMaxLongitude



		//-------------------------------------------------------------------
		//
		// GetMinLatitude
		//
		internal float GetMinLatitude(CanadaRec Rec)
		{
			// Same pattern as GetMinLongitude, over latitudes.
			if (VertexArray == null)
				return ((float)1000.0);

			if (VertexIndexArray == null)
				return ((float)1000.0);

			float MinLat = (float)1000.0;
			for (int i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
			{
				if (MinLat > VertexArray[VertexIndexArray[i]].Lat)
					MinLat = VertexArray[VertexIndexArray[i]].Lat;

			}//i

			return MinLat;
		}//GetMinLatitude


		//-------------------------------------------------------------------
		//
		// GetMaxLatitude
		//
		internal float GetMaxLatitude(CanadaRec Rec)
		{
			// Same pattern as GetMaxLongitude, over latitudes.
			if (VertexArray == null)
				return ((float)-1000.0);


			float MaxLat = (float)-1000.0;
			for (int i = Rec.BeginVertex; i <= Rec.EndVertex; i++)
			{
				if (MaxLat < VertexArray[VertexIndexArray[i]].Lat)
					MaxLat = VertexArray[VertexIndexArray[i]].Lat;

			}//i

			return MaxLat;
		}//GetMaxLatitude


		//-------------------------------------------------------------------
		//
		// SetUpMinMaxLongitude
		//
		internal void SetUpMinMaxLongitude()
		{
			// Caches per-region longitude bounds for the draw-time cull; it must follow loading,
			// since the bounds are not stored in the files.
			for (int I = 0; I < CanadaArrayLast; I++)
			{
				CanadaArray[I].MinLong = GetMinLongitude(CanadaArray[I]);
				CanadaArray[I].MaxLong = GetMaxLongitude(CanadaArray[I]);
			}//I
		}//SetUpMinMaxLongitude


		//-------------------------------------------------------------------
		//
		// SetUpMinMaxLatitude
		//
		internal void SetUpMinMaxLatitude()
		{
			// Latitude counterpart of SetUpMinMaxLongitude, used by the same cull.
			for (int I = 0; I < CanadaArrayLast; I++)
			{
				CanadaArray[I].MinLat = GetMinLatitude(CanadaArray[I]);
				CanadaArray[I].MaxLat = GetMaxLatitude(CanadaArray[I]);
			}//I
		}//SetUpMinMaxLatitude




		//-------------------------------------------------------------------
		//
		// DataLoadedIsValid
		//
		internal bool DataLoadedIsValid()
		{
			try
			{
				// Zeroing CanadaArrayLast on failure makes Draw and DrawDetailed return at once
				// even if arrays remain.
				if (CanadaArray == null)
				{
					CanadaArrayLast = 0;
					return false;
				}

				if (VertexArray == null)
				{
					CanadaArrayLast = 0;
					return false;
				}

				if (VertexIndexArray == null)
				{
					CanadaArrayLast = 0;
					return false;
				}


				// One bad span rejects the whole data set rather than just that region.
				for (int I = 0; I < CanadaArrayLast; I++)
				{
					CanadaRec rec = CanadaArray[I];

					//Verify Rec is Valid
					if (!HasValidVertexes(rec))
					{
						CanadaArrayLast = 0;
						return false;
					}
				}//I
			}
			catch (Exception)
			{
				// An exception leaves CanadaArrayLast unchanged; ReadAndSetupData frees everything
				// in that case anyway.
				return false;
			}


			return true;
		}//DataLoadedIsValid


		//-------------------------------------------------------------------
		//
		// HasValidVertexes
		//
		internal bool HasValidVertexes(CanadaRec Rec)
		{
			// Checks every position in the span against the filled index count, and every
			// referenced vertex against the filled vertex count. With Begin 0, End 4 and
			// VertexIndexArrayLast 4, I = 4 fails.
			for (int I = Rec.BeginVertex; I <= Rec.EndVertex; I++)
			{
				if (I < 0)
					return false;
				if (I >= VertexIndexArrayLast)
					return false;

				if (VertexIndexArray[I] >= VertexArrayLast)
					return false;
				if (VertexIndexArray[I] < 0)
					return false;
			}

			// An empty span (EndVertex < BeginVertex) passes, since the loop never runs.
			return true;
		}//HasValidVertexes




	}//class
}
