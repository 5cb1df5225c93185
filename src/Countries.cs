/*
 * Builds, stores and draws country outlines for a globe view and a flat map view. Text boundary
 * files are imported in two passes. The first pass collects each distinct coordinate, keyed by a
 * packed integer, into a sorted dictionary and copies it into VertexArray. The second pass reads
 * the file again, turns each coordinate into its position in VertexArray, appends those positions
 * to VertexIndexArray and closes a CountryRec over each run of them. The three arrays are saved to
 * and loaded from sentinel-terminated binary files, and Draw and DrawDetailed read the shared
 * arrays to fill one polygon per country.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;

namespace TelvoTor
  {
   class Countries
     {
     const double OneMeterScale = 111319.0;
     /// <summary>
     /// Degrees are multiplied by this value and truncated to form each 32-bit half of a coordinate
     /// key. For example, 10.0 degrees becomes 74, and all points that truncate to the same pair of
     /// values share one key.
     /// </summary>
     const double ConversionScale = 7.421266666666667;
     /// <summary>
     /// Supplies the map data directory, through GetMapDataDirectory2, for every file read or
     /// written here.
     /// </summary>
     MainForm MForm;

     /// <summary>
     /// Country records, each naming an inclusive range BeginVertex..EndVertex of VertexIndexArray;
     /// only the first CountryArrayLast slots are in use and the rest is spare capacity.
     /// </summary>
     CountryRec[] CountryArray;
     int CountryArrayLast;

     /// <summary>
     /// Distinct points, each with latitude, longitude and unit-sphere X, Y, Z; outlines refer to
     /// them by position, so a point shared by several outlines is stored once.
     /// </summary>
     VertexRec[] VertexArray;
     /// <summary>
     /// Outline sequence: each entry is a position in VertexArray, and the consecutive entries
     /// inside a country's range are the corners of its polygon.
     /// </summary>
     int[] VertexIndexArray;

     /// <summary>
     /// Counts of used slots; after each successful add the matching array keeps at least two more
     /// slots than its count.
     /// </summary>
     int VertexArrayLast;
     int VertexIndexArrayLast;
     /// <summary>
     /// Lookup for country names, colours and FIPS-to-ISO conversion; it is created once in the
     /// constructor and FreeEverything leaves it in place.
     /// </summary>
     internal CountryNames CNames;
     /// <summary>
     /// Import-only maps, from a packed coordinate key to the first point seen with that key and
     /// then to that point's position in VertexArray; because they are sorted, VertexArray is
     /// filled in ascending key order.
     /// </summary>
     SortedDictionary< UInt64, VertexRec> VertexDictionary;
     SortedDictionary< UInt64, int  >        VertexIndexDictionary;


     public Countries( MainForm UseForm )
       { MForm = UseForm; CNames = new CountryNames(); }

     /// <summary>
     /// Drops the three arrays and zeroes their counts, so Draw returns at once and the Add methods
     /// allocate afresh; the import dictionaries and CNames are kept. Failure paths call it so that
     /// a partly loaded set is discarded.
     /// </summary>
     internal void  FreeEverything()
       {
       CountryArray = null; CountryArrayLast = 0;
       VertexArray = null; VertexArrayLast = 0;
       VertexIndexArray = null; VertexIndexArrayLast = 0;
       }

     /// <summary>
     /// Loads one of two file sets, chosen by IsSelected, in the order the arrays depend on: points
     /// first, then indexes into them, then country ranges over the indexes. A failed read clears
     /// everything and returns false, while a set that loads but has bad ranges also gets the
     /// message shown here.
     /// </summary>
     internal bool  ReadAndSetupData( bool IsSelected )
       {
       if ( !ReadVertexesBinary( IsSelected ) )
         { FreeEverything(); return false; }
       if ( !ReadVertexIndexesBinary( IsSelected ) )
         { FreeEverything(); return false; }
       if ( !ReadCountryRecsBinary( IsSelected ) )
         { FreeEverything(); return false; }
       if ( !DataLoadedIsValid() )
         {
         FreeEverything();
         string  Str = "The map data for Countries is not valid. You can download new map data "
                       + "on the map screen by going to the menu: File -> Download Map Data.";
         System.Windows.Forms.MessageBox.Show( Str, "GeigerGraph",
                     System.Windows.Forms.MessageBoxButtons.OK,
                     System.Windows.Forms.MessageBoxIcon.Hand );
         return false;
         }
       // MinLong/MaxLong and MinLat/MaxLat drive the culling in Draw and DrawDetailed, so they
       // must be set before either runs, and only after validation because they index through
       // every range.
       SetUpMinMaxLongitude();
       SetUpMinMaxLatitude();
       // Fill colours come from CNames by ID, because the binary records store neither a name nor
       // a colour.
       SetUpColors();
       return true;
       }

     /// <summary>
     /// Appends one point. It allocates 16384 slots on first use and grows by 16384 whenever fewer
     /// than two free slots would remain: the 16383rd add leaves VertexArrayLast at 16383, and the
     /// array grows from 16384 to 32768. An allocation failure clears all arrays, shows the error
     /// and returns false.
     /// </summary>
     internal bool  AddVertexRec( VertexRec Rec )
       {
       if ( VertexArray == null )
         {
         VertexArrayLast = 0;
         try { VertexArray = new VertexRec[ 16384 ]; }
         catch ( Exception Except )
           {
           FreeEverything();
           System.Windows.Forms.MessageBox.Show( "Not enough memory for the Country arrays.\r\n"
                                                 + Except.Message, "GeigerGraph",
                          System.Windows.Forms.MessageBoxButtons.OK,
                          System.Windows.Forms.MessageBoxIcon.Hand );
           return false;
           }
         }
       VertexArray[ VertexArrayLast ] = Rec;
       VertexArrayLast++;
       if ( VertexArrayLast + 1 >= VertexArray.Length )
         {
         try  { Array.Resize< VertexRec >( ref VertexArray, VertexArray.Length + 16384 ); }
         catch ( Exception Except )
           {
           FreeEverything();
           System.Windows.Forms.MessageBox.Show( "Not enough memory to resize the Country arrays.\r\n"
                                                 + Except.Message, "GeigerGraph",
                          System.Windows.Forms.MessageBoxButtons.OK,
                          System.Windows.Forms.MessageBoxIcon.Hand );
           return false;
           }
         }
       return true;
       }

     /// <summary>
     /// Uses the same growth scheme as AddVertexRec for the outline index list. When the array
     /// already exists, callers that only reset VertexIndexArrayLast make writing start again at
     /// slot 0 of the old array.
     /// </summary>
     internal bool  AddVertexIndex( int Index )
       {
       if ( VertexIndexArray == null )
         {
         VertexIndexArrayLast = 0;
         try { VertexIndexArray = new Int32[ 16384 ]; }
         catch ( Exception Except )
           {
           FreeEverything();
           System.Windows.Forms.MessageBox.Show( "Not enough memory for the State arrays.\r\n"
                                                 + Except.Message, "GeigerGraph",
                          System.Windows.Forms.MessageBoxButtons.OK,
                          System.Windows.Forms.MessageBoxIcon.Hand );
           return false;
           }
         }
       VertexIndexArray[ VertexIndexArrayLast ] = Index;
       VertexIndexArrayLast++;
       if ( VertexIndexArrayLast + 1 >= VertexIndexArray.Length )
         {
         try  { Array.Resize< int >( ref VertexIndexArray, VertexIndexArray.Length + 16384 ); }
         catch ( Exception Except )
           {
           FreeEverything();
           System.Windows.Forms.MessageBox.Show( "Not enough memory to resize the Country arrays.\r\n"
                                                 + Except.Message, "GeigerGraph",
                          System.Windows.Forms.MessageBoxButtons.OK,
                          System.Windows.Forms.MessageBoxIcon.Hand );
           return false;
           }
         }
       return true;
       }

     /// <summary>
     /// Uses the same scheme in blocks of 1024. A record whose ID is null is refused with false and
     /// no message, possibly after the array has already been allocated.
     /// </summary>
     internal bool  AddCountryRec( CountryRec Rec )
       {
       if ( CountryArray == null )
         {
         CountryArrayLast = 0;
         try { CountryArray = new CountryRec[ 1024 ]; }
         catch ( Exception Except )
           {
           FreeEverything();
           System.Windows.Forms.MessageBox.Show( "Not enough memory for the Country arrays.\r\n"
                                                 + Except.Message, "GeigerGraph",
                          System.Windows.Forms.MessageBoxButtons.OK,
                          System.Windows.Forms.MessageBoxIcon.Hand );
           return false;
           }
         }
       if ( Rec.ID == null ) { return false; }
       CountryArray[ CountryArrayLast ] = Rec;
       CountryArrayLast++;
       if ( CountryArrayLast + 1 >= CountryArray.Length )
         {
         try  { Array.Resize< CountryRec >( ref CountryArray, CountryArray.Length + 1024 ); }
         catch ( Exception Except )
           {
           FreeEverything();
           System.Windows.Forms.MessageBox.Show( "Not enough memory to resize the Country arrays.\r\n"
                                                 + Except.Message, "GeigerGraph",
                          System.Windows.Forms.MessageBoxButtons.OK,
                          System.Windows.Forms.MessageBoxIcon.Hand );
           return false;
           }
         }
       return true;
       }




     /// <summary>
     /// First import pass over a detailed boundary file: it tracks the current ISO2 code, skips the
     /// coordinate lines of excluded countries, converts each remaining line to a point and keeps
     /// the first point for each packed key. The dictionary is then copied into VertexArray in key
     /// order, with each key's new position recorded, so the second pass can turn coordinates into
     /// indexes.
     /// </summary>
     internal bool  ImportVertexDictionaryFromXYZTextFileDetailed( string InFile )
       {
       if ( !File.Exists( InFile ) )
         {
         System.Windows.Forms.MessageBox.Show( "The file was not found:\r\n" + InFile, "GeigerGraph",
                         System.Windows.Forms.MessageBoxButtons.OK,
                         System.Windows.Forms.MessageBoxIcon.Hand );
         return false;
         }
       // Fresh dictionaries discard the keys of any earlier import.
       VertexDictionary = new SortedDictionary< UInt64, VertexRec >();
       VertexIndexDictionary = new SortedDictionary< UInt64, int >();
       StatusForm  StatForm = new StatusForm();
       StatForm.Show();
       StatForm.Update();
       // Counts are reset but the arrays are kept, so new data overwrites from slot 0;
       // VertexIndexArrayLast stays 0 because this pass adds no indexes.
       CountryArrayLast = 0;
       VertexArrayLast = 0;
       VertexIndexArrayLast = 0;
       int  TotalCoordinates = 0, TotalCoordinatesAdded = 0;
       Char[]  Splitter = { ';' };
       Char[]  Splitter2 = { '=' };
       try
         {
         using ( StreamReader  Reader = new StreamReader( InFile ) )
           {
           // Coordinate lines that come before any ISO2= line are filed under Unknown.
           string  CountryID = "Unknown";
           string  Text;
           while ( Reader.Peek() >= 0 )
             {
             // A false result from CheckEvents ends the import with false; the using block still
             // closes the file.
             if ( !StatForm.CheckEvents() ) return false;
             Text = Reader.ReadLine();
             Text = Text.Trim();
             if ( Text == "" ) continue;
             // An ISO2= line sets the code for the coordinate lines that follow, taken as the
             // trimmed field after the first '=' and then passed through GetFixedDetailISOCode.
             if ( Text.Contains("=") && Text.Contains( "ISO2=" ) )
               {
               string[]  Fields = Text.Split( Splitter2 );
               if ( Fields.Length < 2 ) { CountryID = "Unknown"; }
               else { CountryID = Fields[1].Trim(); }
               CountryID = GetFixedDetailISOCode( CountryID );

               }
             // Any line with a semicolon is read as longitude;latitude. The five codes listed here
             // and every IsSelectedCountry code are left out of this data set.
             if ( Text.Contains( ";" ) )
               {
               if ( CountryID == "US" || CountryID == "JP" || CountryID == "CA"
                    || CountryID == "PR" || CountryID == "VI"
                    || IsSelectedCountry( CountryID ) )
                 { continue; }
               // Only the first two fields are used, and a line with fewer is ignored.
               string[]  Fields = Text.Split( Splitter );
               if ( Fields.Length >= 2 )
                 {
                 string LongS = Fields[ 0 ];
                 string LatS  = Fields[ 1 ];
                 double  Long, Lat;

                 // A parser result above 999 marks a field it could not read; the text and value
                 // go to the status form and the line is skipped.
                 Long = Utility.GetLongFromDegreeMinSec( LongS );
                 if ( Long > 999.0 )
                   {
                   StatForm.ShowStatus( "LongS: " + LongS );
                   StatForm.ShowStatus( "Lon: " + Long.ToString("N2") );
                   continue;
                   }
                 Lat = Utility.GetLatFromDegreeMinSec( LatS );
                 if ( Lat > 999.0 )
                   {
                   StatForm.ShowStatus( "LatS: " + LatS );
                   StatForm.ShowStatus( "Lat: " + Lat.ToString("N2") );
                   continue;
                   }
                 // The degree values are saved for the key because Long and Lat are turned into
                 // radians next.
                 double OriginalLat = Lat;
                 double OriginalLong = Long;
                 VertexRec  Rec = new VertexRec();
                 Rec.Lat = (float)Lat;
                 Rec.Lon = (float)Long;
                 // Multiplying by pi/180 gives radians, and the point is then placed on the unit
                 // sphere; for example, latitude 0 and longitude 90 give X 1, Y 0, Z 0.
                 Long = Long * 0.0174532925199433333;
                 Lat = Lat * 0.0174532925199433333;
                 Rec.X = (float)( Math.Sin( (Double)Long ) * Math.Cos( (Double)Lat ) );
                 Rec.Y = (float)( Math.Sin( (Double)Lat ) );
                 Rec.Z = (float)( Math.Cos( (Double)Long ) * Math.Cos( (Double)Lat ) );

                 // The key holds latitude in the high 32 bits and longitude in the low 32 bits,
                 // each as the truncated magnitude times ConversionScale, with bit 31 set for
                 // negative values. For latitude -10 and longitude 20: 74.21 truncates to 74,
                 // giving 0x8000004A, and 148.43 truncates to 148 (0x94), so the key is
                 // 0x8000004A00000094.
                 UInt64  LatValue;
                 if ( OriginalLat < 0.0 )
                   {
                   double  Lat2 = -OriginalLat * ConversionScale;
                   LatValue = (UInt64)Lat2;
                   LatValue |= 0x80000000;
                   }
                 else
                   LatValue = (UInt64)( OriginalLat * ConversionScale );

                 UInt64  LongValue;
                 if ( OriginalLong < 0.0 )
                   {
                   double  Long2 = -OriginalLong * ConversionScale;
                   LongValue = (UInt64)Long2;
                   LongValue |= 0x80000000;
                   }
                 else
                   LongValue = (UInt64)( OriginalLong * ConversionScale );
                 UInt64  Coord = LatValue;
                 Coord <<= 32;
                 Coord |= LongValue;
                 // TotalCoordinates counts every parsed point, while TotalCoordinatesAdded counts
                 // only keys seen for the first time; the gap between them is the number of points
                 // merged into an earlier one.
                 TotalCoordinates++;
                 if ( !VertexDictionary.ContainsKey( Coord ) )
                   {
                   TotalCoordinatesAdded++;
                   VertexDictionary.Add( Coord, Rec );
                   }
                 }
               }
             }
           }
         }
       catch ( Exception  Except )
         {
         // Any read or parse exception clears the arrays and names the file in the message.
         FreeEverything();
         System.Windows.Forms.MessageBox.Show( "Could not read the file: \r\n" + InFile + "\r\n"
                                               + Except.Message, "GeigerGraph",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand );
         return false;
         }

       // Iterating the sorted dictionary puts the points into VertexArray by ascending key; the
       // slot each point lands in, VertexArrayLast - 1 right after its add, is what the second
       // pass looks up by key.
       foreach (KeyValuePair< UInt64, VertexRec > entry in VertexDictionary)
         {
         AddVertexRec( entry.Value );
         VertexIndexDictionary.Add( entry.Key, VertexArrayLast - 1 );
         }
       // VertexIndexArrayLast is still 0 at this point because this pass builds only the point
       // set.
       StatForm.ShowStatus( "VertexArrayLast: " + VertexArrayLast.ToString("N0") );
       StatForm.ShowStatus( "VertexIndexArrayLast: " + VertexIndexArrayLast.ToString("N0") );
       StatForm.ShowStatus( "TotalCoordinates: " + TotalCoordinates.ToString( "N0" ) );
       StatForm.ShowStatus( "TotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString( "N0" ) );
       System.Windows.Forms.MessageBox.Show(
                "TotalCoordinates: " + TotalCoordinates.ToString( "N0" ) + "\r\n"
                + "TotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString( "N0" ),
                "GeigerGraph", System.Windows.Forms.MessageBoxButtons.OK );
       return true;
       }

     /// <summary>
     /// Replaces some detailed-file codes with another code before the code is checked against the
     /// exclusion lists or stored.
     /// </summary>
     string  GetFixedDetailISOCode( string CountryID )
       {
       if ( CountryID == "AX" ) return "FI"; // Aland Island is Finnish
       if ( CountryID == "GG" ) return "GB"; // Guernsey is Local Authority of the United Kingdom
       if ( CountryID == "JE" ) return "GB"; // Jersey is Local Authority of the United Kingdom
       if ( CountryID == "MF" ) return "ZZ"; // St Martins
       if ( CountryID == "BL" ) return "ZZ"; // St Barthelmy
       return CountryID;
       }


     /// <summary>
     /// Second pass for detailed files. After the first pass has filled VertexArray, the file is
     /// read again and each coordinate is mapped to its VertexArray position through
     /// VertexIndexDictionary and appended to VertexIndexArray. Each DESCRIPTION= line closes the
     /// current record and opens the next one at the current index count.
     /// </summary>
     internal bool  ImportFromXYZTextFileDetailed( string InFile )
       {
       if ( !File.Exists( InFile ) )
         {
         System.Windows.Forms.MessageBox.Show( "The file was not found:\r\n" + InFile, "GeigerGraph",
                         System.Windows.Forms.MessageBoxButtons.OK,
                         System.Windows.Forms.MessageBoxIcon.Hand );
         return false;
         }
       // The first pass must succeed, since every coordinate here is looked up in the dictionary
       // it builds.
       if ( !ImportVertexDictionaryFromXYZTextFileDetailed( InFile ) )
         {
         return false;
         }
       StatusForm  StatForm = new StatusForm();
       StatForm.Show();
       StatForm.Update();
       // Only the country and index counts are reset; VertexArrayLast from the first pass has to
       // stay.
       CountryArrayLast = 0;
       VertexIndexArrayLast = 0;

       Char[]  Splitter = { ';' };
       Char[]  Splitter2 = { '=' };
       string  Str;
       try
         {
         using ( StreamReader  Reader = new StreamReader( InFile ) )
           {
           // The placeholder starts at BeginVertex -1, so the first DESCRIPTION= line, which has
           // no outline before it, saves nothing.
           CountryRec  Country = new CountryRec();
           Country.BeginVertex = -1; Country.ID = "None";
           string  Text;
           while ( Reader.Peek() >= 0 )
             {
             if ( !StatForm.CheckEvents() ) return false;
             Text = Reader.ReadLine();
             Text = Text.Trim();
             if ( Text == "" ) continue;
             if ( Text.Contains("=") )
               {
               if ( Text.Contains( "DESCRIPTION=" ) )
                 {
                 // A record is saved only with three or more indexes, since BeginVertex + 3 <=
                 // VertexIndexArrayLast means the range holds at least three; EndVertex is the
                 // last index added.
                 if ( Country.BeginVertex >= 0 && Country.BeginVertex + 3 <= VertexIndexArrayLast )
                   {
                   Country.EndVertex = VertexIndexArrayLast - 1;
                   if ( !IsSelectedCountry( Country.ID ) &&
                         ( Country.ID != "US" || Country.ID == "JP" || Country.ID == "CA"
                                  || Country.ID == "PR" || Country.ID == "VI" ) )
                     {
                     // The looked-up name serves only to warn when CNames has none for the code;
                     // the record's Name is not set in this import.
                     string Name = CNames.GetNameFromID( Country.ID );
                     if ( Name == "" )
                       {
                       System.Windows.Forms.MessageBox.Show( "No Country name for: " + Country.ID,
                              "GeigerGraph", System.Windows.Forms.MessageBoxButtons.OK );
                       }
                     if ( !AddCountryRec( Country ) )
                       { return false; }
                     }
                   }
                 // The next record starts with the current code, keeping it until an ISO2= line
                 // replaces it, and its range starts at the next index to be added.
                 Str = "None";
                 if ( Country.ID != null ) Str = Country.ID;
                 Country = new CountryRec();
                 Country.ID = Str;
                 Country.BeginVertex = VertexIndexArrayLast;
                 }
               // ISO2= is tested after DESCRIPTION=, so a code on the same line as DESCRIPTION=
               // goes to the newly opened record.
               if ( Text.Contains( "ISO2=" ) )
                 {
                 string[]  Fields = Text.Split( Splitter2 );
                 if ( Fields.Length < 2 ) { Country.ID = "Unknown"; }
                 else { Country.ID = Fields[1].Trim(); }
                 Country.ID = GetFixedDetailISOCode( Country.ID );
                 }
               }
             if ( Text.Contains( ";" ) )
               {
               // The exclusion uses the same rule as the first pass, so excluded coordinates add
               // no indexes.
               if ( Country.ID == "US" || Country.ID == "JP" || Country.ID == "CA"
                    || Country.ID == "PR" || Country.ID == "VI"
                    || IsSelectedCountry( Country.ID ) )
                 {
                 continue;
                 }
               string[]  Fields = Text.Split( Splitter );
               if ( Fields.Length >= 2 )
                 {
                 string LongS = Fields[ 0 ];
                 string LatS  = Fields[ 1 ];
                 double  Long, Lat;

                 Long = Utility.GetLongFromDegreeMinSec( LongS );
                 if ( Long > 999.0 )
                   {
                   StatForm.ShowStatus( "LongS: " + LongS );
                   StatForm.ShowStatus( "Lon: " + Long.ToString("N5") );
                   continue;
                   }
                 Lat = Utility.GetLatFromDegreeMinSec( LatS );
                 if ( Lat > 999.0 )
                   {
                   StatForm.ShowStatus( "LatS: " + LatS );
                   StatForm.ShowStatus( "Lat: " + Lat.ToString("N5") );
                   continue;
                   }
                 // The key is built exactly as in the first pass so that it finds the same
                 // dictionary entry.
                 double  Lat2, Long2;
                 UInt64  LatValue;
                 if ( Lat < 0.0 )
                   {
                   Lat2 = -Lat * ConversionScale;
                   LatValue = (UInt64)Lat2;
                   LatValue |= 0x80000000;
                   }
                 else
                   LatValue = (UInt64)( Lat * ConversionScale );

                 UInt64  LongValue;
                 if ( Long < 0.0 )
                   {
                   Long2 = -Long * ConversionScale;
                   LongValue = (UInt64)Long2;
                   LongValue |= 0x80000000;
                   }
                 else
                   LongValue = (UInt64)( Long * ConversionScale );
                 UInt64  Coord = LatValue;
                 Coord <<= 32;
                 Coord |= LongValue;
                 // A coordinate with no entry ends the import with a message and false, leaving
                 // the arrays as built so far.
                 if ( !VertexIndexDictionary.ContainsKey( Coord ) )
                   {
                   System.Windows.Forms.MessageBox.Show(
                   "!VertexIndexDictionary.ContainsKey( Coord )"
                   + "\r\n" + "Country code is: " + Country.ID,
                   "GeigerGraph",
                   System.Windows.Forms.MessageBoxButtons.OK,
                   System.Windows.Forms.MessageBoxIcon.Hand );
                   return false;
                   }
                 int  VertexIndex = VertexIndexDictionary[ Coord ];
                 // An index equal to the one just appended is skipped, so neighbouring points that
                 // collapsed to one key do not produce a repeated polygon corner.
                 if ( VertexIndexArrayLast > 0 )
                   {
                   if ( VertexIndexArray[ VertexIndexArrayLast - 1 ] != VertexIndex )
                     { AddVertexIndex( VertexIndex ); }
                   }
                 else
                   AddVertexIndex( VertexIndex );
                 }
               }
             }
           // The record still open at end of file is closed the same way when BeginVertex + 3 does
           // not exceed the index count.
           if ( Country.BeginVertex + 3 <= VertexIndexArrayLast )
             {
             Country.EndVertex = VertexIndexArrayLast - 1;
             if ( !AddCountryRec( Country ) )
               { return false; }
             }
           }
         }
       catch ( Exception  Except )
         {
         FreeEverything();
         System.Windows.Forms.MessageBox.Show(  "Could not read the file: \r\n" + InFile + "\r\n"
                       + Except.Message, "GeigerGraph",
                       System.Windows.Forms.MessageBoxButtons.OK,
                       System.Windows.Forms.MessageBoxIcon.Hand );
         return false;
         }
       System.Windows.Forms.MessageBox.Show( "Country Count: " + CountryArrayLast.ToString("N0"),
                 "GeigerGraph", System.Windows.Forms.MessageBoxButtons.OK );
       return true;
       }

     /// <summary>
     /// First pass for admin boundary files. It works like the detailed first pass but reads CODE=
     /// lines and turns them into two-letter ISO codes through GetFixedFipsCode and CNames.
     /// SaveSelected picks the countries: true keeps only IsSelectedCountry codes and false keeps
     /// all others. US, JP, CA, PR and VI are left out either way.
     /// </summary>
     internal bool  ImportVertexDictionaryFromXYZTextFileAdmin( string InFile, bool SaveSelected )
       {
       if ( !File.Exists( InFile ) )
         {
         System.Windows.Forms.MessageBox.Show( "The file was not found:\r\n" + InFile, "GeigerGraph",
                         System.Windows.Forms.MessageBoxButtons.OK,
                         System.Windows.Forms.MessageBoxIcon.Hand );
         return false;
         }
       VertexDictionary = new SortedDictionary< UInt64, VertexRec >();
       VertexIndexDictionary = new SortedDictionary< UInt64, int >();
       StatusForm  StatForm = new StatusForm();
       StatForm.Show();
       StatForm.Update();
       CountryArrayLast = 0;
       VertexArrayLast = 0;
       VertexIndexArrayLast = 0;
       int  TotalCoordinates = 0, TotalCoordinatesAdded = 0;
       Char[]  Splitter = { ';' };
       Char[]  Splitter2 = { '=' };
       string[]  Fields;
       try
         {
         using ( StreamReader  Reader = new StreamReader( InFile ) )
           {
           // Coordinate lines that come before any CODE= line are filed under Unknown.
           string  CountryID = "Unknown";
           string  Text;
           while ( Reader.Peek() >= 0 )
             {
             if ( !StatForm.CheckEvents() ) return false;
             Text = Reader.ReadLine();
             Text = Text.Trim();
             if ( Text == "" ) continue;
             if ( Text.Contains("=") && Text.Contains( "CODE=" ) )
               {
               Fields = Text.Split( Splitter2 );
               if ( Fields.Length < 2 ) { CountryID = "Unknown"; }
               else { CountryID = Fields[1].Trim(); }
               // The value is rewritten by GetFixedFipsCode first, so the ISO conversion only sees
               // the codes that function returns.
               CountryID = GetFixedFipsCode( CountryID );
               CountryID = CNames.GetISOCode2FromFips( CountryID );
               }
             if ( Text.Contains( ";" ) )
               {
               if ( CountryID == "US" || CountryID == "JP" || CountryID == "CA"
                    || CountryID == "PR" || CountryID == "VI" )
                 { continue; }
               // Exactly one of these two tests can apply, depending on SaveSelected.
               if ( SaveSelected && !IsSelectedCountry( CountryID ) )
                 { continue; }
               if ( !SaveSelected && IsSelectedCountry( CountryID ) )
                 { continue; }
               Fields = Text.Split( Splitter );
               if ( Fields.Length >= 2 )
                 {
                 string LongS = Fields[ 0 ];
                 string LatS  = Fields[ 1 ];
                 double  Long, Lat;

                 Long = Utility.GetLongFromDegreeMinSec( LongS );
                 if ( Long > 999.0 )
                   {
                   StatForm.ShowStatus( "LongS: " + LongS );
                   StatForm.ShowStatus( "Lon: " + Long.ToString("N2") );
                   continue;
                   }
                 Lat = Utility.GetLatFromDegreeMinSec( LatS );
                 if ( Lat > 999.0 )
                   {
                   StatForm.ShowStatus( "LatS: " + LatS );
                   StatForm.ShowStatus( "Lat: " + Lat.ToString("N2") );
                   continue;
                   }
                 double OriginalLat = Lat;
                 double OriginalLong = Long;
                 VertexRec  Rec = new VertexRec();
                 Rec.Lat = (float)Lat;
                 Rec.Lon = (float)Long;
                 Long = Long * 0.0174532925199433333;
                 Lat = Lat * 0.0174532925199433333;
                 Rec.X = (float)( Math.Sin( (Double)Long ) * Math.Cos( (Double)Lat ) );
                 Rec.Y = (float)( Math.Sin( (Double)Lat ) );
                 Rec.Z = (float)( Math.Cos( (Double)Long ) * Math.Cos( (Double)Lat ) );

                 UInt64  LatValue;
                 if ( OriginalLat < 0.0 )
                   {
                   double  Lat2 = -OriginalLat * ConversionScale;
                   LatValue = (UInt64)Lat2;
                   LatValue |= 0x80000000;
                   }
                 else
                   LatValue = (UInt64)( OriginalLat * ConversionScale );

                 UInt64  LongValue;
                 if ( OriginalLong < 0.0 )
                   {
                   double  Long2 = -OriginalLong * ConversionScale;
                   LongValue = (UInt64)Long2;
                   LongValue |= 0x80000000;
                   }
                 else
                   LongValue = (UInt64)( OriginalLong * ConversionScale );
                 UInt64  Coord = LatValue;
                 Coord <<= 32;
                 Coord |= LongValue;
                 TotalCoordinates++;
                 if ( !VertexDictionary.ContainsKey( Coord ) )
                   {
                   TotalCoordinatesAdded++;
                   VertexDictionary.Add( Coord, Rec );
                   }
                 }
               }
             }
           }
         }
       catch ( Exception  Except )
         {
         FreeEverything();
         System.Windows.Forms.MessageBox.Show( "Could not read the file: \r\n" + InFile + "\r\n"
                                               + Except.Message, "GeigerGraph",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand );
         return false;
         }

       foreach (KeyValuePair< UInt64, VertexRec > entry in VertexDictionary)
         {
         AddVertexRec( entry.Value );
         VertexIndexDictionary.Add( entry.Key, VertexArrayLast - 1 );
         }
       StatForm.ShowStatus( "VertexArrayLast: " + VertexArrayLast.ToString("N0") );
       StatForm.ShowStatus( "VertexIndexArrayLast: " + VertexIndexArrayLast.ToString("N0") );
       StatForm.ShowStatus( "TotalCoordinates: " + TotalCoordinates.ToString( "N0" ) );
       StatForm.ShowStatus( "TotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString( "N0" ) );
       System.Windows.Forms.MessageBox.Show(
                "TotalCoordinates: " + TotalCoordinates.ToString( "N0" ) + "\r\n"
                + "TotalCoordinatesAdded: " + TotalCoordinatesAdded.ToString( "N0" ),
                "GeigerGraph", System.Windows.Forms.MessageBoxButtons.OK );
       return true;
       }

     /// <summary>
     /// Rewrites some CODE= values into other codes before ISO conversion, several onto one target
     /// (fourteen onto BQ and six onto AY); unlisted codes pass through unchanged.
     /// </summary>
     string  GetFixedFipsCode( string CountryID )
       {
       if ( CountryID == "SV" ) return "JM";
       if ( CountryID == "AU" ) return "AT";
       if ( CountryID == "SR" ) return "RI";
       if ( CountryID == "MW" ) return "MJ";
       if ( CountryID == "GK" ) return "UK";
       if ( CountryID == "JE" ) return "UK";
       if ( CountryID == "JN" ) return "JM";
       if ( CountryID == "MQ" ) return "BQ";
       if ( CountryID == "UM" ) return "BQ";
       if ( CountryID == "JQ" ) return "BQ";
       if ( CountryID == "KQ" ) return "BQ";
       if ( CountryID == "LQ" ) return "BQ";
       if ( CountryID == "KR" ) return "BQ";
       if ( CountryID == "DQ" ) return "BQ";
       if ( CountryID == "FQ" ) return "BQ";
       if ( CountryID == "HQ" ) return "BQ";
       if ( CountryID == "WQ" ) return "BQ";
       if ( CountryID == "IP" ) return "BQ";
       if ( CountryID == "PF" ) return "BQ";
       if ( CountryID == "PG" ) return "BQ";
       if ( CountryID == "PJ" ) return "BQ";
       if ( CountryID == "CR" ) return "AS";
       if ( CountryID == "BS" ) return "AY";
       if ( CountryID == "EU" ) return "AY";
       if ( CountryID == "FS" ) return "AY";
       if ( CountryID == "GO" ) return "AY";
       if ( CountryID == "JU" ) return "AY";
       if ( CountryID == "TE" ) return "AY";
       if ( CountryID == "YY" ) return "US";
       return CountryID;
       }


     /// <summary>
     /// The twenty codes of the selected set. The detailed import leaves them out, and the admin
     /// import keeps them or leaves them out according to SaveSelected.
     /// </summary>
     bool  IsSelectedCountry( string CountryID )
       {
       if ( CountryID == "HU" ) return true;
       if ( CountryID == "CZ" ) return true;
       if ( CountryID == "SK" ) return true;

       if ( CountryID == "IE" ) return true;
       if ( CountryID == "GB" ) return true;
       if ( CountryID == "IM" ) return true;

       if ( CountryID == "LU" ) return true;
       if ( CountryID == "LI" ) return true;
       if ( CountryID == "BE" ) return true;
       if ( CountryID == "DK" ) return true;
       if ( CountryID == "FR" ) return true;
       if ( CountryID == "FX" ) return true;

       if ( CountryID == "DE" ) return true;
       if ( CountryID == "IT" ) return true;

       if ( CountryID == "MX" ) return true;
       if ( CountryID == "NL" ) return true;
       if ( CountryID == "PT" ) return true;
       if ( CountryID == "ES" ) return true;

       if ( CountryID == "CH" ) return true;
       if ( CountryID == "AT" ) return true;

       return false;

       }

     /// <summary>
     /// Second admin pass, like the detailed second pass but with CODE= lines and the SaveSelected
     /// choice. At a DESCRIPTION= line, a record whose code is not wanted is dropped instead of
     /// saved, and a new record with the same code is opened at the current index count.
     /// </summary>
     internal bool  ImportFromXYZTextFileAdmin( string InFile, bool SaveSelected )
       {
       if ( !File.Exists( InFile ) )
         {
         System.Windows.Forms.MessageBox.Show( "The file was not found:\r\n" + InFile, "GeigerGraph",
                         System.Windows.Forms.MessageBoxButtons.OK,
                         System.Windows.Forms.MessageBoxIcon.Hand );
         return false;
         }
       // The admin first pass must succeed with the same SaveSelected value, so that each kept
       // coordinate has a dictionary entry.
       if ( !ImportVertexDictionaryFromXYZTextFileAdmin( InFile, SaveSelected ) )
         {
         return false;
         }
       StatusForm  StatForm = new StatusForm();
       StatForm.Show();
       StatForm.Update();
       CountryArrayLast = 0;
       VertexIndexArrayLast = 0;

       Char[]  Splitter = { ';' };
       Char[]  Splitter2 = { '=' };
       string  Str = "";
       try
         {
         using ( StreamReader  Reader = new StreamReader( InFile ) )
           {
           CountryRec  Country = new CountryRec();
           Country.BeginVertex = -1; Country.ID = "None";
           string[]  Fields;
           string  Text;
           while ( Reader.Peek() >= 0 )
             {
             if ( !StatForm.CheckEvents() ) return false;
             Text = Reader.ReadLine();
             Text = Text.Trim();
             if ( Text == "" ) continue;
             if ( Text.Contains("=") )
               {
               if ( Text.Contains( "DESCRIPTION=" ) )
                 {
                 if ( !SaveSelected )
                   {
                   // if this is a selected country then start a new country record with same id
                   if ( Country.ID == "US" || Country.ID == "JP" || Country.ID == "CA"
                        || Country.ID == "PR" || Country.ID == "VI"
                        || IsSelectedCountry( Country.ID ) )
                     {
                     Str = "None";
                     if ( Country.ID != null ) Str = Country.ID;
                     Country = new CountryRec();
                     Country.ID = Str;
                     Country.BeginVertex = VertexIndexArrayLast;
                     // This continue also skips the CODE= test for the current line, so a CODE=
                     // value written on the same line as DESCRIPTION= is not read here.
                     continue;
                     }
                   }
                 // With SaveSelected the test is reversed: records whose code is not selected, or
                 // is one of the five always-excluded codes, are dropped.
                 if ( SaveSelected )
                   {
                   if ( Country.ID == "US" || Country.ID == "JP" || Country.ID == "CA"
                        || Country.ID == "PR" || Country.ID == "VI"
                        || !IsSelectedCountry( Country.ID ) )
                     {
                     Str = "None";
                     if ( Country.ID != null ) Str = Country.ID;
                     Country = new CountryRec();
                     Country.ID = Str;
                     Country.BeginVertex = VertexIndexArrayLast;
                     continue;
                     }
                   }
                 if ( Country.BeginVertex >= 0 && Country.BeginVertex + 3 <= VertexIndexArrayLast )
                   {
                   Country.EndVertex = VertexIndexArrayLast - 1;
                   string Name = CNames.GetNameFromID( Country.ID );
                   if ( Name == "" )
                     {
                     System.Windows.Forms.MessageBox.Show( "No Country name for: " + Country.ID,
                            "GeigerGraph", System.Windows.Forms.MessageBoxButtons.OK );
                     }
                   // Unlike the detailed import, the name is stored on the record and shown on the
                   // status form.
                   Country.Name = Name;
                   StatForm.ShowStatus( Country.ID + ": " + Country.Name );
                   if ( !AddCountryRec( Country ) )
                     { return false; }
                   }
                 Str = "None";
                 if ( Country.ID != null ) Str = Country.ID;
                 Country = new CountryRec();
                 Country.ID = Str;
                 Country.BeginVertex = VertexIndexArrayLast;
                 }
               // Tested after DESCRIPTION=, so a code on the same line goes to the new record,
               // unless the record was dropped above.
               if ( Text.Contains( "CODE=" ) )
                 {
                 Fields = Text.Split( Splitter2 );
                 if ( Fields.Length < 2 ) { Country.ID = "Unknown"; }
                 else { Country.ID = Fields[1].Trim(); }
                 Country.ID = GetFixedFipsCode( Country.ID );
                 Country.ID = CNames.GetISOCode2FromFips( Country.ID );
                 }
               }
             if ( Text.Contains( ";" ) )
               {
               if ( Country.ID == "US" || Country.ID == "JP" || Country.ID == "CA"
                    || Country.ID == "PR" || Country.ID == "VI" )
                 { continue; }
               // Coordinate lines follow the same keep rule as the admin first pass, whose
               // dictionary must contain every kept coordinate.
               if ( SaveSelected )
                 {
                 if ( !IsSelectedCountry( Country.ID ) )
                   { continue; }
                 }
               else
                 if ( IsSelectedCountry( Country.ID ) )
                   { continue; }
               Fields = Text.Split( Splitter );
               if ( Fields.Length >= 2 )
                 {
                 string LongS = Fields[ 0 ];
                 string LatS  = Fields[ 1 ];
                 double  Long, Lat;

                 Long = Utility.GetLongFromDegreeMinSec( LongS );
                 if ( Long > 999.0 )
                   {
                   StatForm.ShowStatus( "LongS: " + LongS );
                   StatForm.ShowStatus( "Lon: " + Long.ToString("N5") );
                   continue;
                   }
                 Lat = Utility.GetLatFromDegreeMinSec( LatS );
                 if ( Lat > 999.0 )
                   {
                   StatForm.ShowStatus( "LatS: " + LatS );
                   StatForm.ShowStatus( "Lat: " + Lat.ToString("N5") );
                   continue;
                   }
                 double  Lat2, Long2;
                 UInt64  LatValue;
                 if ( Lat < 0.0 )
                   {
                   Lat2 = -Lat * ConversionScale;
                   LatValue = (UInt64)Lat2;
                   LatValue |= 0x80000000;
                   }
                 else
                   LatValue = (UInt64)( Lat * ConversionScale );

                 UInt64  LongValue;
                 if ( Long < 0.0 )
                   {
                   Long2 = -Long * ConversionScale;
                   LongValue = (UInt64)Long2;
                   LongValue |= 0x80000000;
                   }
                 else
                   LongValue = (UInt64)( Long * ConversionScale );
                 UInt64  Coord = LatValue;
                 Coord <<= 32;
                 Coord |= LongValue;
                 if ( !VertexIndexDictionary.ContainsKey( Coord ) )
                   {
                   System.Windows.Forms.MessageBox.Show(
                   "!VertexIndexDictionary.ContainsKey( Coord )"
                   + "\r\n" + "Country code is: " + Country.ID,
                   "GeigerGraph",
                   System.Windows.Forms.MessageBoxButtons.OK,
                   System.Windows.Forms.MessageBoxIcon.Hand );
                   return false;
                   }
                 int  VertexIndex = VertexIndexDictionary[ Coord ];
                 if ( VertexIndexArrayLast > 0 )
                   {
                   if ( VertexIndexArray[ VertexIndexArrayLast - 1 ] != VertexIndex )
                     { AddVertexIndex( VertexIndex ); }
                   }
                 else
                   AddVertexIndex( VertexIndex );
                 }
               }
             }
           // The last open record is saved when BeginVertex + 3 does not exceed the index count.
           if ( Country.BeginVertex + 3 <= VertexIndexArrayLast )
             {
             Country.EndVertex = VertexIndexArrayLast - 1;
             if ( !AddCountryRec( Country ) )
               { return false; }
             }
           }
         }
       catch ( Exception  Except )
         {
         FreeEverything();
         System.Windows.Forms.MessageBox.Show( "Could not read the file: \r\n" + InFile + "\r\n"
                        + Except.Message, "GeigerGraph",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand );
         return false;
         }

       System.Windows.Forms.MessageBox.Show( "Country Count: " + CountryArrayLast.ToString("N0"),
                 "GeigerGraph", System.Windows.Forms.MessageBoxButtons.OK );
       return true;
       }

     /// <summary>
     /// Writes the loaded data as three text files in the map data directory: one tab-separated
     /// line per country with ID, name, begin and end; one line per point with latitude and
     /// longitude to six decimals; and one index per line. A failure clears all loaded data, shows
     /// the error and skips the remaining files.
     /// </summary>
     internal bool  SaveDataToTextFiles()
       {
       try
         {
         using ( StreamWriter  Writer = new StreamWriter( MForm.GetMapDataDirectory2() + "\\"
                                                       + "CountryRecs.txt" ) )
           {
           for ( int I = 0; I < CountryArrayLast; I++ )
             {
             string  Str = CountryArray[I].ID + "\t" + CountryArray[I].Name + "\t"
                            + CountryArray[I].BeginVertex.ToString() + "\t"
                                 + CountryArray[I].EndVertex.ToString();
             Writer.WriteLine( Str );
             }
           }
         }
       catch ( Exception  Except )
         {
         FreeEverything();
         System.Windows.Forms.MessageBox.Show( "Error: Could not write the Country data to the file.\r\n"
                                               + Except.Message, "GeigerGraph",
                                   System.Windows.Forms.MessageBoxButtons.OK,
                                   System.Windows.Forms.MessageBoxIcon.Hand );
         return false;
         }
       try
         {
         using ( StreamWriter  Writer = new StreamWriter( MForm.GetMapDataDirectory2() + "\\"
                                                       + "CountryVertex.txt" ) )
           {
           for ( int I = 0; I < VertexArrayLast; I++ )
             {
             string  Str = VertexArray[I].Lat.ToString( "N6" ) + "\t"
                           + VertexArray[I].Lon.ToString( "N6" );
             Writer.WriteLine( Str );
             }
           }
         }
       catch ( Exception  Except )
         {
         FreeEverything();
         System.Windows.Forms.MessageBox.Show( "Error: Could not write the Country vertex data to the file.\r\n"
                                               + Except.Message, "GeigerGraph",
                                   System.Windows.Forms.MessageBoxButtons.OK,
                                   System.Windows.Forms.MessageBoxIcon.Hand );
         return false;
         }
       try
         {
         using ( StreamWriter  Writer = new StreamWriter( MForm.GetMapDataDirectory2() + "\\"
                                                      + "CountryVertexIndex.txt" ) )
           {
           for ( int I = 0; I < VertexIndexArrayLast; I++ )
             {
             string  Str = VertexIndexArray[I].ToString();
             Writer.WriteLine( Str );
             }
           }
         }
       catch ( Exception  Except )
         {
         FreeEverything();
         System.Windows.Forms.MessageBox.Show( "Error: Could not write the Country vertex Index data to the file.\r\n"
                                               + Except.Message, "GeigerGraph",
                                   System.Windows.Forms.MessageBoxButtons.OK,
                                   System.Windows.Forms.MessageBoxIcon.Hand );
         return false;
         }
       return true;
       }



     /// <summary>
     /// Writes each point as two 32-bit floats, latitude then longitude; X, Y, Z are not stored and
     /// are recomputed on reading. FileMode.Create replaces an existing file, and IsSelected picks
     /// the CountrySelected name.
     /// </summary>
     internal bool  WriteVertexesBinary( bool IsSelected )
       {
       FileStream  Stream;
       try
         {
         if ( IsSelected )
           {
           Stream = new System.IO.FileStream( MForm.GetMapDataDirectory2() + "\\"
                                              + "CountrySelectedVertex.rnd", FileMode.Create,
                                              FileAccess.Write, FileShare.None );

           }
         else
           {
           Stream = new System.IO.FileStream( MForm.GetMapDataDirectory2() + "\\"
                                              + "CountryVertex.rnd", FileMode.Create,
                                              FileAccess.Write, FileShare.None );
           }
         }
       catch ( Exception  Except )
         {
         FreeEverything();
         System.Windows.Forms.MessageBox.Show( "Could not open the CountryVertex.rnd file to write.\r\n"
                                               + Except.Message, "GeigerGraph",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand );
         return false;
         }

       System.Text.UTF8Encoding  UTF8Encoder = new System.Text.UTF8Encoding();

       using ( BinaryWriter  Writer = new BinaryWriter( Stream, UTF8Encoder ) )
         {
         for ( int I = 0; I < VertexArrayLast; I++ )
           { 
           Writer.Write( VertexArray[I].Lat );
           Writer.Write( VertexArray[I].Lon );
           }
         // End marker: ReadVertexesBinary stops at a latitude above 999, so this pair of 1000
         // values ends the list.
         Writer.Write( 1000f );
         Writer.Write( 1000f );
         }
       return true;
       }

     /// <summary>
     /// Writes each outline index as a 32-bit int and ends with -1, the negative value at which
     /// ReadVertexIndexesBinary stops.
     /// </summary>
     internal bool  WriteVertexIndexesBinary( bool IsSelected )
       {
       FileStream  Stream;
       try
         {
         if ( IsSelected )
           {
           Stream = new System.IO.FileStream( MForm.GetMapDataDirectory2() + "\\"
                                              + "CountrySelectedVertexIndex.rnd", FileMode.Create,
                                              FileAccess.Write, FileShare.None );

           }
         else
           {
           Stream = new System.IO.FileStream( MForm.GetMapDataDirectory2() + "\\"
                                              + "CountryVertexIndex.rnd", FileMode.Create,
                                              FileAccess.Write, FileShare.None );
           }
         }
       catch ( Exception  Except )
         {
         FreeEverything();
         System.Windows.Forms.MessageBox.Show( "Could not open the CountryVertexIndex.rnd file to write.\r\n"
                                               + Except.Message, "GeigerGraph",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand );
         return false;
         }

       System.Text.UTF8Encoding  UTF8Encoder = new System.Text.UTF8Encoding();

       using ( BinaryWriter  Writer = new BinaryWriter( Stream, UTF8Encoder ) )
         {
         for ( int I = 0; I < VertexIndexArrayLast; I++ )
           { 
           Writer.Write( VertexIndexArray[I] );
           }
         Writer.Write( -1 );
         }
       return true;
       }


     /// <summary>
     /// Writes, for each country, the ID as a length-prefixed UTF-8 string followed by the two
     /// range ints; bounds and colours are rebuilt after loading, and names are not stored.
     /// </summary>
     internal bool  WriteCountriesBinary( bool IsSelected )
       {
       FileStream  Stream;
       try
         {
         if ( IsSelected )
           {
           Stream = new System.IO.FileStream( MForm.GetMapDataDirectory2() + "\\"
                                              + "CountrySelectedRecs.rnd", FileMode.Create,
                                              FileAccess.Write, FileShare.None );

           }
         else
           {
           Stream = new System.IO.FileStream( MForm.GetMapDataDirectory2() + "\\"
                                              + "CountryRecs.rnd", FileMode.Create,
                                              FileAccess.Write, FileShare.None );
           }
         }
       catch ( Exception  Except )
         {
         FreeEverything();
         System.Windows.Forms.MessageBox.Show( "Could not open the CountryRecs.rnd file to write.\r\n"
                                               + Except.Message, "GeigerGraph",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand );
         return false;
         }

       System.Text.UTF8Encoding  UTF8Encoder = new System.Text.UTF8Encoding();

       using ( BinaryWriter  Writer = new BinaryWriter( Stream, UTF8Encoder ) )
         {
         for ( int I = 0; I < CountryArrayLast; I++ )
           { 
           Writer.Write( CountryArray[I].ID );
           Writer.Write( CountryArray[I].BeginVertex );
           Writer.Write( CountryArray[I].EndVertex );
           }
         // End marker: a string followed by BeginVertex -1, where ReadCountryRecsBinary stops; the
         // final -1 is not read there.
         Writer.Write( "End of Data" );
         Writer.Write( -1 );
         Writer.Write( -1 );
         }
       return true;
       }


     /// <summary>
     /// Reads records until one has a negative BeginVertex. A missing file or an open failure
     /// clears everything and returns false without a message, while a read error, including
     /// reaching the end of the stream before the marker, shows one.
     /// </summary>
     internal bool  ReadCountryRecsBinary( bool IsSelected )
       {
       FileStream  Stream;
       try
         {
         if ( IsSelected )
           {
           Stream = new System.IO.FileStream( MForm.GetMapDataDirectory2() + "\\"
                                              + "CountrySelectedRecs.rnd", FileMode.Open,
                                              FileAccess.Read, FileShare.None );

           }
         else
           {
           Stream = new System.IO.FileStream( MForm.GetMapDataDirectory2() + "\\"
                                              + "CountryRecs.rnd", FileMode.Open,
                                              FileAccess.Read, FileShare.None );
           }
         }
       catch ( Exception )
         {
         FreeEverything();
         return false;
         }

       System.Text.UTF8Encoding  UTF8Encoder = new System.Text.UTF8Encoding();

       try
         {
         using ( BinaryReader  Reader = new BinaryReader( Stream, UTF8Encoder ) )
           {
           for ( ; ; )
             {
             CountryRec  Rec = new CountryRec();
             Rec.ID          = Reader.ReadString();
             Rec.BeginVertex = Reader.ReadInt32();
             if ( Rec.BeginVertex < 0 ) { break; }
             Rec.EndVertex = Reader.ReadInt32();
             if ( !AddCountryRec( Rec ) ) { return false; }
             }
           }
         }
       catch ( Exception  Except )
         {
         FreeEverything();
         System.Windows.Forms.MessageBox.Show( "There was an error reading the CountryRecs.rnd file.\r\n"
                                               + Except.Message, "GeigerGraph",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand );
         return false;
         }
       return true;
       }


     /// <summary>
     /// Reads latitude/longitude float pairs until a latitude above 999, recomputing each
     /// unit-sphere X, Y, Z with the same formula as the importers, because the file stores only
     /// degrees.
     /// </summary>
     internal bool  ReadVertexesBinary( bool IsSelected )
       {
       FileStream  Stream;
       try
         {
         if ( IsSelected )
           {
           Stream = new System.IO.FileStream( MForm.GetMapDataDirectory2() + "\\"
                                              + "CountrySelectedVertex.rnd", FileMode.Open,
                                              FileAccess.Read, FileShare.None );

           }
         else
           {
           Stream = new System.IO.FileStream( MForm.GetMapDataDirectory2() + "\\"
                                              + "CountryVertex.rnd", FileMode.Open,
                                              FileAccess.Read, FileShare.None );
           }
         }
       catch ( Exception )
         {
         FreeEverything();
         return false;
         }

       System.Text.UTF8Encoding  UTF8Encoder = new System.Text.UTF8Encoding();

       double  LonRadian, LatRadian;
       try
         {
         using ( BinaryReader  Reader = new BinaryReader( Stream, UTF8Encoder ) )
           {
           for ( ; ; )
             {
             VertexRec  Rec = new VertexRec();
             Rec.Lat        = Reader.ReadSingle();
             // The end pair is recognised from its latitude alone, so the second 1000 is left
             // unread.
             if ( Rec.Lat > 999.0 ) { break; }
             Rec.Lon        = Reader.ReadSingle();
             LonRadian = Rec.Lon * 0.0174532925199433333;
             LatRadian = Rec.Lat * 0.0174532925199433333;
             Rec.X = (float)( Math.Sin( LonRadian ) * Math.Cos( LatRadian ) );
             Rec.Y = (float)( Math.Sin( LatRadian ) );
             Rec.Z = (float)( Math.Cos( LonRadian ) * Math.Cos( LatRadian ) );
             if ( !AddVertexRec( Rec ) ) { return false; }
             }
           }
         }
       catch ( Exception  Except )
         {
         FreeEverything();
         System.Windows.Forms.MessageBox.Show( "There was an error reading the CountryVertex.rnd file.\r\n"
                                               + Except.Message, "GeigerGraph",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand );
         return false;
         }
       return true;
       }


     /// <summary>
     /// Picks the file by IsSelected and returns false at once if it does not exist, which makes
     /// ReadAndSetupData clear everything.
     /// </summary>
     internal bool  ReadVertexIndexesBinary( bool IsSelected )
       {
       // The count is reset so a reload writes into the existing array from slot 0.
       VertexIndexArrayLast = 0;
       string  FileName = MForm.GetMapDataDirectory2() + "\\"
                          + "CountryVertexIndex.rnd";
       if ( IsSelected )
         {
         FileName = MForm.GetMapDataDirectory2() + "\\"
                          + "CountrySelectedVertexIndex.rnd";
         }
       if ( !File.Exists( FileName ) ) { return false; }
       FileStream  Stream;
       try
         {
         Stream = new System.IO.FileStream( FileName, FileMode.Open, FileAccess.Read, FileShare.None );
         }
       catch ( Exception )
         {
         FreeEverything();
         return false;
         }

       System.Text.UTF8Encoding  UTF8Encoder = new System.Text.UTF8Encoding();

       try
         {
         using ( BinaryReader  Reader = new BinaryReader( Stream, UTF8Encoder ) )
           {
           for ( ; ; )
             {
             int  Index = Reader.ReadInt32();
             // Zero is a valid index; only a negative value ends the list.
             if ( Index >= 0 )
               { if ( !AddVertexIndex( Index ) ) { return false; } }
             else
               break;
             }
           }
         }
       catch ( Exception  Except )
         {
         FreeEverything();
         System.Windows.Forms.MessageBox.Show( "There was an error reading the CountryVertexIndex.rnd file.\r\n"
                                               + Except.Message, "GeigerGraph",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand );
         return false;
         }
       return true;
       }







     /// <summary>
     /// Draws each country as a filled, outlined polygon on the globe view. Countries are culled by
     /// their precomputed bounds and by special rules for AQ and RU. Each outline point is
     /// projected with View.ProjectTo2D and collected in Pixels, and the polygon is drawn only if
     /// its pixel box touches the window and Pixels reports at least three points. With Lesotho
     /// true, only the record with ID LS is considered.
     /// </summary>
     internal void  Draw( GeoView View, Graphics  DrawGraphics, int  Height, int Width,
                          bool Lesotho, PixelArrays Pixels )
       {
       // A zero count means nothing is loaded or validation failed, so nothing is drawn.
       if ( CountryArrayLast == 0 )
         {
         return;
         }
       int  CenterY = Height >> 1;
       int  CenterX = Width >> 1;
       Vector3  Proj = default( Vector3 ), Use = default( Vector3 );
       Pen  DrawPen = new Pen( Brushes.Black );
       DrawPen.Width = 1.0f; DrawPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
       DrawPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
       SolidBrush  DrawBrush = new SolidBrush( Color.Green );
       SolidBrush  MissingBrush = new SolidBrush( Color.Black );

       try
         {
           {
           Point[]  Points;
           for ( int I = 0; I < CountryArrayLast; I++ )
             {
             CountryRec  Item = CountryArray[I];
             if ( Lesotho && Item.ID != "LS" ) { continue; }
             // Longitude culling skips a country when both its west and east bounds lie more than
             // 90 degrees from the view centre -SpinLong. With SpinLong -100 the centre is 100, so
             // a country spanning -10 to 5 gives 110 and 95 and is skipped; AQ is exempt from this
             // test.
             if ( Math.Abs( -(View.SpinLong) - Item.MinLong ) > 90
                 && Math.Abs( -(View.SpinLong) - Item.MaxLong ) > 90 && Item.ID != "AQ" )
               { continue; }
             // The same test is applied to latitude against SpinLat, with no exemption.
             if ( Math.Abs( View.SpinLat - Item.MinLat ) > 90
                 && Math.Abs( View.SpinLat - Item.MaxLat ) > 90 ) { continue; }
             // AQ is drawn only when SpinLat is -30 or lower, and RU only when SpinLat is -50 or
             // higher.
             if ( View.SpinLat > -30.0 && Item.ID == "AQ" ) { continue; }
             if ( View.SpinLat < -50.0 && Item.ID == "RU" ) { continue; }
             int PixelMinX = 10000, PixelMaxX = -1;
             int PixelMinY = 10000, PixelMaxY = -1;
                 // Pixels is restarted for each country, and the polygon is built from what it
                 // reports back rather than from the projected points directly.
                 Pixels.SetToStart();
             for ( int Index = Item.BeginVertex; Index <= Item.EndVertex; Index++ )
               {
               // Two lookups: the range entry gives a position in VertexArray, and that point is
               // projected.
               VertexRec  VRec = VertexArray[VertexIndexArray[Index]];
               Use.X = VRec.X; Use.Y = VRec.Y; Use.Z = VRec.Z;
               View.ProjectTo2D( Use, ref Proj );
               // Screen coordinates are the centre minus the projected value, so the sign of
               // Proj.X and Proj.Y decides the direction on screen.
               int  X = (int)Math.Round( CenterX - Proj.X );
               int  Y = (int)Math.Round( CenterY - Proj.Y );
               if ( X < PixelMinX ) PixelMinX = X;
               if ( X > PixelMaxX ) PixelMaxX = X;
               if ( Y < PixelMinY ) PixelMinY = Y;
               if ( Y > PixelMaxY ) PixelMaxY = Y;
               // If AddPixels refuses a point, the whole draw ends and the remaining countries
               // stay undrawn.
               if ( !Pixels.AddPixels( X, Y ) ) { return; }
               }
             // A country whose pixel box lies wholly left of, above, right of or below the window
             // is skipped.
             if ( PixelMaxX < 0 | PixelMaxY < 0 | PixelMinX > Width | PixelMinY > Height )
               { continue; }
             int PixelsCount = Pixels.NumberOfPixels();
             // Fewer than three points cannot form a polygon.
             if ( PixelsCount < 3 )
               { continue; }
             Points = new Point[PixelsCount];
             for ( int I2 = 0; I2 < PixelsCount; I2++ )
               {
               Points[ I2 ].X = Pixels.GetXPixel( I2 );
               Points[ I2 ].Y = Pixels.GetYPixel( I2 );
               }
             DrawBrush.Color = Item.UseColor;
             // Alternate is the even-odd rule, so areas that an outline encloses twice stay
             // unfilled; the black one-pixel outline is drawn over the fill.
             DrawGraphics.FillPolygon( DrawBrush, Points,
                                      System.Drawing.Drawing2D.FillMode.Alternate );
             DrawGraphics.DrawPolygon( DrawPen, Points );
             }
           }
         }
       finally
         {
         // The pen and brushes are released even when the draw ends early.
         DrawPen.Dispose(); DrawBrush.Dispose();  MissingBrush.Dispose();
         }
       }








     /// <summary>
     /// Flat-map version of Draw with the same culling and polygon steps; each point is placed by
     /// its degree offset from the view centre instead of being projected.
     /// </summary>
     internal void  DrawDetailed( GeoView View, Graphics  DrawGraphics, int  Height, int Width,
                                  bool Lesotho, PixelArrays Pixels )
       {
       if ( CountryArrayLast == 0 ) return;
       int  CenterY = Height >> 1;
       int  CenterX = Width >> 1;
       Pen  DrawPen = new Pen( Brushes.Black );
       DrawPen.Width = 1.0f; DrawPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
       DrawPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
       SolidBrush  DrawBrush = new SolidBrush( Color.Green );
       SolidBrush  MissingBrush = new SolidBrush( Color.Black );

       try
         {
           {
           Point[]  Points;
           for ( int I = 0; I < CountryArrayLast; I++ )
             {
             CountryRec  Item = CountryArray[I];
             if ( Lesotho && Item.ID != "LS" ) { continue; }
             if ( Math.Abs( -(View.SpinLong) - Item.MinLong ) > 90
                 && Math.Abs( -(View.SpinLong) - Item.MaxLong ) > 90 && Item.ID != "AQ" )
               { continue; }
             if ( Math.Abs( View.SpinLat - Item.MinLat ) > 90
                 && Math.Abs( View.SpinLat - Item.MaxLat ) > 90 ) { continue; }
             if ( View.SpinLat > -30.0 && Item.ID == "AQ" ) { continue; }
             if ( View.SpinLat < -50.0 && Item.ID == "RU" ) { continue; }
             int PixelMinX = 10000, PixelMaxX = -1;
             int PixelMinY = 10000, PixelMaxY = -1;
             Pixels.SetToStart();
             for ( int Index = Item.BeginVertex; Index <= Item.EndVertex; Index++ )
               {
               VertexRec  VRec = VertexArray[VertexIndexArray[Index]];
               // Offsets are degrees times View.Scale times 0.12. With SpinLong -5 (centre 5),
               // longitude 10 and Scale 100, XD is 5 * 100 * 0.12 = 60, so the point lands 60
               // pixels right of centre; YD is subtracted because screen rows grow downward.
               double  XD = (VRec.Lon - -View.SpinLong) * View.Scale * 0.12;
               double  YD = (VRec.Lat - View.SpinLat) * View.Scale * 0.12;
               int  X = (int)Math.Round( CenterX + XD );
               int  Y = (int)Math.Round( CenterY - YD );

               if ( X < PixelMinX ) PixelMinX = X;
               if ( X > PixelMaxX ) PixelMaxX = X;
               if ( Y < PixelMinY ) PixelMinY = Y;
               if ( Y > PixelMaxY ) PixelMaxY = Y;
               if ( !Pixels.AddPixels( X, Y ) ) { return; }
               }
             if ( PixelMaxX < 0 | PixelMaxY < 0 | PixelMinX > Width | PixelMinY > Height )
               { continue; }
             int PixelsCount = Pixels.NumberOfPixels();
             if ( PixelsCount < 3 )
               { continue; }
             Points  = new Point[PixelsCount];
             for ( int I2 = 0; I2 < PixelsCount; I2++ )
               {
               Points[ I2 ].X = Pixels.GetXPixel( I2 );
               Points[ I2 ].Y = Pixels.GetYPixel( I2 );
               }

             DrawBrush.Color = Item.UseColor;
             DrawGraphics.FillPolygon( DrawBrush, Points,
                                      System.Drawing.Drawing2D.FillMode.Alternate );
             DrawGraphics.DrawPolygon( DrawPen, Points );
             }
           }
         }
       finally
         {
         DrawPen.Dispose();
         DrawBrush.Dispose();
         MissingBrush.Dispose();
         }
       }



     /// <summary>
     /// Smallest longitude over the country's index range; 1000 is returned when there is no vertex
     /// array or the range is empty.
     /// </summary>
     internal float  GetMinLongitude( CountryRec Rec )
       {
       if ( VertexArray == null ) return 1000.0f;
       float  MinLong = 1000.0f;
       for ( int I = Rec.BeginVertex; I <= Rec.EndVertex; I++ )
         {
         if ( MinLong > VertexArray[ VertexIndexArray[I] ].Lon )
           { MinLong = VertexArray[ VertexIndexArray[I] ].Lon; }
         }
       return MinLong;
       }

     /// <summary>
     /// Largest longitude over the range, with -1000 as the empty result.
     /// </summary>
     internal float  GetMaxLongitude( CountryRec Rec )
       {
       if ( VertexArray == null ) return -1000.0f;
       float  MaxLong = -1000.0f;
       for ( int I = Rec.BeginVertex; I <= Rec.EndVertex; I++ )
         {
         if ( MaxLong < VertexArray[ VertexIndexArray[I] ].Lon )
           { MaxLong = VertexArray[ VertexIndexArray[I] ].Lon; }
         }
       return MaxLong;
       }

     /// <summary>
     /// Must run after the vertex and index arrays hold the data the ranges point into, since each
     /// bound walks the whole range.
     /// </summary>
     internal void  SetUpMinMaxLongitude()
       {
       for ( int I = 0; I < CountryArrayLast; I++ )
         {
         CountryArray[I].MinLong = GetMinLongitude( CountryArray[I] );
         CountryArray[I].MaxLong = GetMaxLongitude( CountryArray[I] );
         }
       }

     /// <summary>
     /// Smallest latitude over the range, with 1000 as the empty result.
     /// </summary>
     internal float  GetMinLatitude( CountryRec Rec )
       {
       if ( VertexArray == null ) return 1000.0f;
       float  MinLat = 1000.0f;
       for ( int I = Rec.BeginVertex; I <= Rec.EndVertex; I++ )
         {
         if ( MinLat > VertexArray[ VertexIndexArray[I] ].Lat )
           { MinLat = VertexArray[ VertexIndexArray[I] ].Lat; }
         }
       return MinLat;
       }

     /// <summary>
     /// Largest latitude over the range, with -1000 as the empty result.
     /// </summary>
     internal float  GetMaxLatitude( CountryRec Rec )
       {
       if ( VertexArray == null ) return -1000.0f;
       float  MaxLat = -1000.0f;
       for ( int I = Rec.BeginVertex; I <= Rec.EndVertex; I++ )
         {
         if ( MaxLat < VertexArray[ VertexIndexArray[I] ].Lat )
           { MaxLat = VertexArray[ VertexIndexArray[I] ].Lat; }
         }
       return MaxLat;
       }

     internal void  SetUpMinMaxLatitude()
       {
       for ( int I = 0; I < CountryArrayLast; I++ )
         {
         CountryArray[I].MinLat = GetMinLatitude( CountryArray[I] );
         CountryArray[I].MaxLat = GetMaxLatitude( CountryArray[I] );
         }
       }

     internal void  SetUpColors()
       { for ( int I = 0; I < CountryArrayLast; I++ )
           {
           CountryArray[I].UseColor = CNames.GetColorFromID( CountryArray[I].ID );
           }
       }


     /// <summary>
     /// Checks that all three arrays exist and that every record's range fits them. On a failed
     /// check CountryArrayLast is set to 0, so Draw and DrawDetailed draw nothing; an exception
     /// during the check also gives false.
     /// </summary>
     internal bool  DataLoadedIsValid()
       {
       try
         {
         if ( CountryArray == null )
           { CountryArrayLast = 0; return false; }
         if ( VertexArray == null )
           { CountryArrayLast = 0; return false; }
         if ( VertexIndexArray == null )
           { CountryArrayLast = 0; return false; }
         for ( int I = 0; I < CountryArrayLast; I++ )
           {
           CountryRec  Rec = CountryArray[ I ];
           if ( !HasValidVertexes( Rec ) )
             { CountryArrayLast = 0; return false; }
           }
         return true;
         }
       catch ( Exception ) { return false; }
       }

     /// <summary>
     /// Every position from BeginVertex to EndVertex must be a used slot of VertexIndexArray, and
     /// the value stored there must be a used slot of VertexArray. A record whose EndVertex is
     /// below BeginVertex has nothing to check and passes.
     /// </summary>
     internal bool  HasValidVertexes( CountryRec Rec )
       {
       for ( int I = Rec.BeginVertex; I <= Rec.EndVertex; I++ )
         {
         if ( I < 0 ) return false;
         if ( I >= VertexIndexArrayLast ) return false;
         if ( VertexIndexArray[ I ] >= VertexArrayLast ) return false;
         if ( VertexIndexArray[ I ] < 0 ) return false;
         }
       return true;
       }
     }
  }
