/*
 * Keeps a growable array of StreetOld records loaded from text files and uses it for drawing,
 * searching, highlighting and bounds queries. Two batch conversions walk one fixed directory. The
 * first rewrites binary .ggd files as line-based .txt files, swapping some byte values, and prints
 * index-record text to a StatusForm. The second reloads each .txt file into the shared array and
 * writes a '_.txt' file in the delta format, collecting every delta in one HuffmanCodes instance
 * whose statistics are printed at the end. StreetsArrayLast is the live count, and loops stop
 * there because later slots can still hold streets from an earlier load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace TelvoTor
{
    class StreetsOld
    {
        MainForm MForm;

        /// <summary>
        /// Capacity grows in steps of 8192; StreetsArrayLast is both the number of filled slots and
        /// the index of the next free one.
        /// </summary>
        StreetOld[] StreetsArray;
        int StreetsArrayLast;

        /// <summary>
        /// One instance is shared by every file converted in ProcessOneDirectoryForNewFormat, so
        /// its statistics cover the whole directory.
        /// </summary>
        HuffmanCodes HuffmanCode;

        /// <summary>
        /// Private, so every StreetsOld is built through the public constructor with a form and a
        /// HuffmanCodes instance.
        /// </summary>
        private StreetsOld()
        {
        }

        public StreetsOld(MainForm UseForm)
        {
            MForm = UseForm;
            HuffmanCode = new HuffmanCodes();
        }

        /// <summary>
        /// Drops the array, so the next AddStreet allocates a fresh 8192-slot one.
        /// </summary>
        public void FreeEverything()
        {
            StreetsArrayLast = 0;
            StreetsArray = null;
        }

        /// <summary>
        /// True only when at least one street is stored.
        /// </summary>
        public bool DataIsLoaded()
        {
            if (StreetsArray == null)
            {
                return false;
            }
            if (StreetsArrayLast == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// On any failure the whole collection is freed, not just the new street, and a message box
        /// is shown.
        /// </summary>
        public bool AddStreet(StreetOld OneStreet)
        {
            try
            {
                if (StreetsArray == null)
                {
                    StreetsArrayLast = 0;
                    StreetsArray = new StreetOld[8192];
                }

                StreetsArray[StreetsArrayLast] = OneStreet;

                StreetsArrayLast++;
                // The array grows once the count reaches one below its length: with 8192 slots the
                // resize happens when the count becomes 8191, giving 16384 slots.
                if (StreetsArrayLast + 1 >= StreetsArray.Length)
                {
                    try
                    {
                        Array.Resize<StreetOld>(ref StreetsArray, StreetsArray.Length + 8192);
                    }
                    catch (System.Exception)
                    {
                        FreeEverything();
                        System.Windows.Forms.MessageBox.Show("Error: Not enough memory for the StreetsOld arrays.", "GeigerGraph", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        return false;
                    }
                }
                return true;
            }
            catch (System.Exception Excep)
            {
                FreeEverything();
                System.Windows.Forms.MessageBox.Show("Error in AddStreet():\r\n" + Excep.Message, "GeigerGraph", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }
        }

        /// <summary>
        /// Progress and results go to a new StatusForm that stays open after the scan.
        /// </summary>
        public void ConvertOldGGStreets()
        {
            StatusForm StatusF = new StatusForm();
            StatusF.Show();
            StatusF.Update();

            ProcessOneDirectory("C:\\Users\\User\\Maps\\Streets", StatusF);

            StatusF.ShowStatus(" ");
            StatusF.ShowStatus("Finished searching files.");
        }

        void ProcessOneDirectory(string Name, StatusForm StatusF)
        {
            try
            {
                // Only the top directory is searched; subdirectories are not visited.
                string[] Files = System.IO.Directory.GetFiles(Name, "*.ggd");
                for( int FileI = 0; FileI < Files.Length; FileI++ )
                 {
                     string FileName = Files[FileI];
                     // A false result from CheckEvents stops the scan early, and the caller still
                     // prints its finished message.
                     if (StatusF.CheckEvents() == false)
                    {
                        return;
                    }

                    string OutFileName = FileName.Replace(".ggd", ".txt");
                    if( OutFileName.Contains("'") == true )
                    {
                        StatusF.ShowStatus(" ");
                        StatusF.ShowStatus("File name has apostrophe: " + OutFileName);
                        StatusF.ShowStatus(" ");
                        OutFileName = OutFileName.Replace("'", "");
                    }

                    // The replacements are made on the output name only, so the input path is
                    // opened unchanged.
                    OutFileName = OutFileName.Replace("St._", "St_");
                    OutFileName = OutFileName.Replace("Ste._", "St_");

                    // The short name is read from element 5 of the backslash split, so it depends
                    // on the directory depth of the path passed in.
                    string[] Splits = OutFileName.Split('\\');
                    if( Splits.Length < 4 )
                    {
                        StatusF.ShowStatus("SplitS.Length < 4 ");
                        StatusF.ShowStatus("For: " + OutFileName);
                    }
                    else
                    {
                        string ShortName = Utility.GetCleanUnicodeString(Splits[5], 100);
                        ShortName = ShortName.Replace(".txt", "");
                        if( ShortName.Contains(".") == true )
                        {
                             StatusF.ShowStatus(" ");
                             StatusF.ShowStatus("ShortName has a period: " + ShortName);
                             StatusF.ShowStatus(" ");
                             ShortName = ShortName.Replace(".", "");
                        }

                        // The short name is read as state_county words_file: the first part is the
                        // state, the last part is the record file name, and any parts in between
                        // are joined with spaces as the county. E.g. 'AA_Big_Creek_x1' gives state
                        // 'AA', county 'Big Creek' and file 'x1'; a name with no underscore uses
                        // the same text as both state and file.
                        string[] ByUnderscore = ShortName.Split('_');
                        if( ByUnderscore.Length == 0 )
                        {
                        }
                        else
                        {
                            string StateName = Utility.GetCleanUnicodeString(ByUnderscore[0], 100);
                            string CountyName = "";
                            int num = ByUnderscore.Length;
                            for (int i = 1; i < num - 1; i++)
                            {
                                CountyName = CountyName + " " + ByUnderscore[i];
                            }
                            string RecFileName = "";
                            RecFileName = ByUnderscore[num - 1];
                            // A name ending in '_' leaves an empty last part; such files are
                            // reported and not converted.
                            if( RecFileName.Length == 0 )
                            {
                                StatusF.ShowStatus(" ");
                                StatusF.ShowStatus("RecFileName.Length == 0");
                                StatusF.ShowStatus(FileName);
                                StatusF.ShowStatus(" ");
                            }
                            else
                            {

                                // Prints one block of text shaped as C# statements that build and
                                // add a StreetIndexRec for this file.
                                StatusF.ShowStatus("");
                                StatusF.ShowStatus("    Rec = new StreetIndexRec();" );
                                StatusF.ShowStatus("    Rec.State = \"" + StateName + "\";" );
                                StatusF.ShowStatus("    Rec.County = \"" + CountyName.Trim() + "\";" );
                                StatusF.ShowStatus("    Rec.FileName = \"" + RecFileName + "\";" );
                                StatusF.ShowStatus("    AddStreetIndexRec( Rec );" );

                                // A failed conversion stops the remaining files in the directory.
                                if( ConvertFromOldGgdFile(FileName, OutFileName, StatusF) == false)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception Excep)
            {
                StatusF.ShowStatus("Exception with ProcessOneDirectory:");
                StatusF.ShowStatus(Excep.Message);
            }
        }

        /// <summary>
        /// Reads the input in 64 KB blocks and rebuilds lines byte by byte; SB carries a partial
        /// line across blocks, so a line may span a block boundary. Returns false after reporting
        /// any read or write error to the status form.
        /// </summary>
        public bool ConvertFromOldGgdFile(string InFile, string OutFile, StatusForm StatusF)
        {
            try
            {
                // FileShare.None opens the input exclusively while it is read.
                using (FileStream SourceStream = new FileStream(InFile, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    using (System.IO.StreamWriter SW = new System.IO.StreamWriter(OutFile))
                    {
                        byte[] LineBytes = new byte[65536];  // bigger than any line should be.
                        StringBuilder SB = new StringBuilder();

                        while (true)
                        {
                            int NumBytesRead = SourceStream.Read(LineBytes, 0, LineBytes.Length);
                            if (NumBytesRead == 0)
                            {
                                // At end of file any unterminated last line is filtered and
                                // written like the others.
                                if (SB.Length > 0)
                                {
                                    string Str = SB.ToString();
                                    Str = Str.Replace("ε", "");
                                    SW.WriteLine(Str, true);
                                    SB.Length = 0;
                                }
                                break; // end of file
                            }

        
                            for (int i = 0; i < NumBytesRead; i++)
                            {
                                // CR and LF both end a line and empty lines are dropped, so a CRLF
                                // pair yields one line and blank lines disappear.
                                if (LineBytes[i] == 13 || LineBytes[i] == 10)
                                {
                                    if (SB.Length > 0)
                                    {
                                        string Str = SB.ToString();
                                      
                                        Str = Str.Replace("ε", "");  // Sometimes there is a rogue ε placed in the string.  Filter them out.
                                        {
                                            SW.WriteLine(Str, true);
                                        }
                                        SB.Length = 0;
                                    }
                                }
                                else
                                {
                                     // Bytes from 32 to 126 are kept as they are; any other byte
                                     // goes through the replacement checks below, and a byte not
                                     // listed there, such as a tab, is appended as the char with
                                     // the same numeric value.
                                     if (LineBytes[i] < 127 && LineBytes[i] >= 32)
                                    {
                                        SB.Append((Char)LineBytes[i]);
                                    }
                                    else   // fix embedded special chars.
                                    {
                                        // Five specific byte values are swapped for other codes
                                        // before being appended.
                                        int ThisCode = LineBytes[i];
                                        if (ThisCode == 131)
                                        {
                                            ThisCode = 126;
                                        }
                                        if (ThisCode == 132)
                                        {
                                            ThisCode = 64;
                                        }
                                        if (ThisCode == 133)
                                        {
                                            ThisCode = 35;
                                        }
                                        if (ThisCode == 139)
                                        {
                                            ThisCode = 38;
                                        }
                                        if (ThisCode == 140)
                                        {
                                            ThisCode = 33;
                                        }

                                        SB.Append((Char)ThisCode);
                                    }
                                }
                            }
                        }
                    }
                }
                return true;
            }
            catch (System.Exception Excep)
            {
                StatusF.ShowStatus(" ");
                StatusF.ShowStatus("Error reading the file: \r\n" + InFile + "\r\n" + Excep.Message);
                StatusF.ShowStatus(" ");
                return false;
            }
        }






        /// <summary>
        /// Resets the count but keeps the old array, overwriting slots from the start. Lines that
        /// are empty after trimming or that lack '#' are skipped, and lines that fail
        /// ReadFromFileString are skipped silently; only a failed AddStreet stops the load. A
        /// missing file returns false with the count at zero.
        /// </summary>
        public bool ReadFromTextFile(string FileName)
        {
            StreetsArrayLast = 0;

            if (!System.IO.File.Exists(FileName))
            {
                return false;
            }

            int NumRead = 0;

            try
            {
                string Line = "";
                using (System.IO.StreamReader SR = new System.IO.StreamReader(FileName))
                {
                    while (SR.Peek() >= 0)
                    {
                        Line = SR.ReadLine();
                        if (Line != null)
                        {
                            Line = Line.Trim();
                            if ((Line != "") && (Line.Contains("#")==true))
                            {
                                StreetOld ThisStreet = new StreetOld();
                                if (ThisStreet.ReadFromFileString(Line) == true)
                                {
                                    if (AddStreet(ThisStreet) == false)
                                    {
                                        return false;
                                    }
                                    NumRead++;
                                }
                            }
                        }
                    }
                }
                return true;
            }
            catch (System.Exception Excep)
            {
                FreeEverything();
                System.Windows.Forms.MessageBox.Show("Could not read the file: \r\n" + FileName + "\r\n" + Excep.Message, "GeigerGraph", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }
        }

        /// <summary>
        /// Filters each street by its bounding box against the given window, by distance from the
        /// view's spin centre and by feature class for the current scale. It then projects every
        /// vertex through View.ProjectTo2D, collects the pixels in Pixels and draws a polyline,
        /// with an optional rotated name label. The pen, font and brush are made once per call and
        /// disposed in the finally block.
        /// </summary>
        public void Draw(GeoView View, Graphics DrawGraphics, int Height, int Width, PixelArrays Pixels, double MinLatitude, double MaxLatitude, double MinLongitude, double MaxLongitude)
        {
            if (StreetsArrayLast == 0)
            {
                return;
            }

            // Projected coordinates are measured from the screen centre and subtracted, so a
            // positive projected X or Y moves the point left or up.
            int MidY = Height / 2;
            int MidX = Width / 2;

            System.Drawing.Pen StreetPen = new System.Drawing.Pen(Brushes.Black);
            StreetPen.Width = 1;
            StreetPen.LineJoin = LineJoin.Round;
            StreetPen.DashStyle = DashStyle.Solid;

            System.Drawing.Font FontToUse = new System.Drawing.Font(FontFamily.GenericSansSerif, 12, FontStyle.Regular, GraphicsUnit.Pixel);

            System.Drawing.SolidBrush BrushToUse = new SolidBrush(Color.Black);

            System.Drawing.Point[] Locs;

            Vector3 TempLoc = new Vector3();
            Vector3 TempTemp = new Vector3();

            try
            {
                for (int StreetI = 0; StreetI < StreetsArrayLast; StreetI++)
                {
                    StreetOld UseStreet = StreetsArray[StreetI];
                    if (UseStreet.GetMinLat() > MaxLatitude)
                    {
                        continue;
                    }
                    if (UseStreet.GetMaxLat() < MinLatitude)
                    {
                        continue;
                    }
                    if (UseStreet.GetMinLong() > MaxLongitude)
                    {
                        continue;
                    }
                    if (UseStreet.GetMaxLong() < MinLongitude)
                    {
                        continue;
                    }
                    
                    // A street is skipped only when both its min and max longitude lie more than
                    // 30 degrees from the negated SpinLong; e.g. SpinLong 78 compares against -78,
                    // so a street spanning -79 to -78.5 passes. Latitude is tested the same way
                    // below, without the negation.
                    if (Math.Abs(-View.SpinLong - UseStreet.GetMinLong()) > 30)
                    {
                        if (Math.Abs(-View.SpinLong - UseStreet.GetMaxLong()) > 30)
                        {
                            continue;
                        }
                    }
                    if (Math.Abs(View.SpinLat - UseStreet.GetMinLat()) > 30)
                    {
                        if (Math.Abs(View.SpinLat - UseStreet.GetMaxLat()) > 30)
                        {
                            continue;
                        }
                    }
 

                    String StreetFeatureType = UseStreet.GetFeatureClassCode();
                    // The three scale tests cascade: below 5000 only 'A1' codes draw, from 5000 to
                    // below 10000 'A1' and 'A2', from 10000 to below 20000 any 'A' code, and from
                    // 20000 up every class.
                    if (View.Scale < 5000.0)
                    {
                        if (StreetFeatureType.StartsWith("A1") == false)
                        {
                            continue;
                        }
                    }
                    if (View.Scale < 10000)
                    {
                        if (!StreetFeatureType.StartsWith("A1") && !StreetFeatureType.StartsWith("A2"))
                        {
                            continue;
                        }
                    }
                    if (View.Scale < 20000)
                    {
                        if (!StreetFeatureType.StartsWith("A"))
                        {
                            continue;
                        }
                    }

                    // Pixels is reused for every street, so SetToStart clears the previous
                    // street's points first; if AddPixels fails the whole draw ends and later
                    // streets are not drawn.
                    Pixels.SetToStart();
                    // The start values lie outside any normal screen so the first vertex replaces
                    // them; the box only decides whether the projection lies wholly off screen.
                    int MinX = 10000;
                    int MaxX = -1;

                    int MinY = 10000;
                    int MaxY = -1;
                    for (int Vert = 0; Vert < UseStreet.GetVertexArrayLength(); Vert++)
                    {
                        TempTemp.X = UseStreet.GetXAt(Vert);
                        TempTemp.Y = UseStreet.GetYAt(Vert);
                        TempTemp.Z = UseStreet.GetZAt(Vert);


                        View.ProjectTo2D(TempTemp, ref TempLoc);

                        int PixX = (int)Math.Round(MidX - TempLoc.X);
                        int PixY = (int)Math.Round(MidY - TempLoc.Y);

                        if (PixX < MinX)
                        {
                            MinX = PixX;
                        }
                        if (PixX > MaxX)
                        {
                            MaxX = PixX;
                        }
                        if (PixY < MinY)
                        {
                            MinY = PixY;
                        }
                        if (PixY > MaxY)
                        {
                            MaxY = PixY;
                        }


                        if (Pixels.AddPixels(PixX, PixY) == false)
                        {
                            return;
                        }
                    }

                    // Drawn only if the projected box overlaps the window: it must reach at least
                    // pixel 0 on both axes and start no further out than Width and Height.
                    if (MaxX >= 0 && MaxY >= 0 && MinX <= Width && MinY <= Height)
                    {
                        int NumPixels = Pixels.NumberOfPixels();
                        if (NumPixels >= 1)
                        {
                            Locs = new System.Drawing.Point[NumPixels];

                            for (int PixelI = 0; PixelI < NumPixels; PixelI++)
                            {
                                Locs[PixelI].X = Pixels.GetXPixel(PixelI);
                                Locs[PixelI].Y = Pixels.GetYPixel(PixelI);
                            }

                            // Both branches set colour and width because one pen is shared by
                            // every street drawn in this call: special streets are red and 5 wide,
                            // the others black, blue for 'H' codes, and 2 wide for 'A1' codes.
                            if (UseStreet.GetSpecial())
                            {
                                StreetPen.Color = Color.Red;
                                StreetPen.Width = 5;
                            }
                            else
                            {
                                StreetPen.Color = Color.Black;
                                StreetPen.Width = 1;
                                if (StreetFeatureType.StartsWith("H"))
                                {
                                    StreetPen.Color = Color.Blue;
                                }
                                if (StreetFeatureType.StartsWith("A1"))
                                {
                                    StreetPen.Width = 2;
                                }
                            }


                            // DrawLines needs at least two points, so a single point is drawn as a
                            // zero-length line.
                            if (NumPixels == 1)
                            {
                                DrawGraphics.DrawLine(StreetPen, Locs[0], Locs[0]);
                            }
                            else
                            {
                                DrawGraphics.DrawLines(StreetPen, Locs);
                            }

                            // Labels appear for special streets and, at a scale of 300000 or more,
                            // for every street drawn.
                            if (UseStreet.GetSpecial() == true || View.Scale >= 300000.0)
                            {
                                double StartX = Locs[0].X;
                                double StartY = Locs[0].Y;
                                double EndX = Locs[NumPixels - 1].X;
                                double EndY = Locs[NumPixels - 1].Y;

                                // Both label endpoints are moved 6 pixels right and 6 up; only the
                                // moved start point must lie on screen.
                                StartX += 6.0;
                                StartY -= 6.0;
                                EndX += 6.0;
                                EndY -= 6.0;

                                if (StartY >= 0 && StartX >= 0 && StartY <= Height && StartX <= Width)
                                {
                                    string StreetName = UseStreet.GetFeatureName();
                                    if (StreetName != "Unknown")
                                    {
                                        double DeltaHeight = EndY - StartY;
                                        double DeltaWidth = EndX - StartX;
                                        double Angle = 0.0;
                                        // The angle in degrees follows the start-to-end slope, so
                                        // it stays between -90 and 90 and text is never drawn
                                        // upside down; a near-vertical street gets 90. E.g. a rise
                                        // of 10 over a run of 10 gives 45.
                                        if (Math.Abs(DeltaWidth) > 0.00000001)
                                        {
                                            try
                                            {
                                                Angle = Math.Atan(DeltaHeight / DeltaWidth) * 360.0 / (2.0 * Math.PI);
                                            }
                                            catch (System.Exception)
                                            {
                                                Angle = 0.0;
                                            }
                                        }
                                        else
                                        {
                                            Angle = 90.0;
                                        }
                                        DrawStringAtAngle(StreetName, (int)Math.Round(StartX), (int)Math.Round(StartY), FontToUse, (float)Angle, BrushToUse, DrawGraphics);
                                    }
                                }
                            }
                        }
                    }
                }
              }
            finally
            {
               StreetPen.Dispose();
               FontToUse.Dispose();
               BrushToUse.Dispose();
            }
        }

          /// <summary>
          /// Moves the origin to the given point, rotates, then centres the text on that origin
          /// using its measured size. ResetTransform clears every transform on the Graphics,
          /// including any the caller had set before.
          /// </summary>
          void DrawStringAtAngle(string InString, int CenterX, int CenterY, System.Drawing.Font UseFont, float Angle, System.Drawing.SolidBrush UseBrush, Graphics UseGraphics )
        {
            UseGraphics.TranslateTransform((float)CenterX, (float)CenterY);
            UseGraphics.RotateTransform(Angle);

            System.Drawing.SizeF Size;
            Size = UseGraphics.MeasureString(InString, UseFont);

             UseGraphics.DrawString(InString, UseFont, UseBrush, -Size.Width / 2.0f, -Size.Height / 2.0f);
            UseGraphics.ResetTransform();
        }

          /// <summary>
          /// Returns the distinct non-empty city names in sorted order; every value in the
          /// dictionary is 0.
          /// </summary>
          public SortedDictionary<string, int> GetCityNames()
          {
              SortedDictionary<string, int> Dict = new SortedDictionary<string, int>();
              for (int i = 0; i < StreetsArrayLast; i++)
              {
                  StreetOld OneStreet = StreetsArray[i];

                  if (OneStreet.GetCity() != "")
                  {
                      if (!Dict.ContainsKey(OneStreet.GetCity()))
                      {
                          Dict.Add(OneStreet.GetCity(), 0);
                      }
                  }
              }
              return Dict;
          }
        /// <summary>
        /// Lists each distinct non-empty feature class code, sorted, in a new StatusForm.
        /// </summary>
        public void GetFeatureCodes()
        {
            StatusForm StatusF = new StatusForm();
            StatusF.Show();
            StatusF.Update();

            SortedDictionary<string, int> Dict = new SortedDictionary<string, int>();
            for (int i = 0; i < StreetsArrayLast; i++)
            {
                StreetOld OneStreet = StreetsArray[i];

                if (OneStreet.GetFeatureClassCode() != "")
                {
                    if (!Dict.ContainsKey(OneStreet.GetFeatureClassCode()))
                    {
                        Dict.Add(OneStreet.GetFeatureClassCode(), 0);
                    }
                }
            }

            foreach (KeyValuePair<string, int> KVP in Dict)
            {
                 StatusF.ShowStatus(KVP.Key);
            }
        }
        /// <summary>
        /// All matching is a case-insensitive prefix test after trimming. An empty name returns
        /// nothing, and with no city the name needs at least two characters. Address matches only
        /// the start address as decimal text, so '12' matches 12, 120 and 1250, and an unparsed
        /// start address is compared as '-1'.
        /// </summary>
        public List<StreetOld> FindStreets(string City, string Name, string Address)
        {
            Name = Name.Trim().ToLower();
            City = City.Trim().ToLower();
            Address = Address.Trim().ToLower();

            List<StreetOld> Streets = new List<StreetOld>();

            if (Name.Length < 1)
            {
                return Streets;
            }
            if (City.Length == 0 && Name.Length < 2)
            {
                return Streets;
            }

            string StreetValue = "";
            for (int i = 0; i < StreetsArrayLast; i++)
            {
                StreetOld OneStreet = StreetsArray[i];

                if (Name.Length > 0)
                {
                    StreetValue = OneStreet.GetFeatureName().ToLower();
                    if (StreetValue.StartsWith(Name) == false)
                    {
                        continue;
                    }
                }

                if (City.Length > 0)
                {
                    StreetValue = OneStreet.GetCity().ToLower();
                    if (StreetValue.StartsWith(City) == false)
                    {
                        continue;
                    }
                }

                if (Address.Length > 0)
                {
                    StreetValue = OneStreet.GetStartAddress().ToString();
                    if (StreetValue.StartsWith(Address) == false)
                    {
                        continue;
                    }
                }

                Streets.Add(OneStreet);
            }
            return Streets;

        }
        /// <summary>
        /// Marks only the first street whose ID matches; later streets with the same ID stay
        /// unmarked.
        /// </summary>
        public void SetSpecial(string TigerLineID)
        {
            for (int i = 0; i < StreetsArrayLast; i++)
            {
                StreetOld OneStreet = StreetsArray[i];
                if (TigerLineID == OneStreet.GetTigerLineID())
                {
                    OneStreet.SetSpecial(true);
                    return;
                }

            }
        }

        /// <summary>
        /// Clears the flag on every loaded street, so several streets can be unmarked in one call.
        /// </summary>
        public void ClearSpecial()
        {
            for (int i = 0; i < StreetsArrayLast; i++)
            {
                StreetOld OneStreet = StreetsArray[i];
                if (OneStreet.GetSpecial())
                {
                    OneStreet.SetSpecial(false);
                }
            }
        }

        /// <summary>
        /// With no streets loaded this returns its start value of 1000; the max versions return
        /// -1000 and GetMinLat also returns 1000.
        /// </summary>
        public double GetMinLong()
        {
            double Answer = 1000;
            for (int i = 0; i < StreetsArrayLast; i++)
            {
                if (Answer > StreetsArray[i].GetMinLong())
                {
                    Answer = StreetsArray[i].GetMinLong();
                }
            }
            return Answer;
        }

        public double GetMaxLong()
        {
            double Answer = -1000;
            for (int i = 0; i < StreetsArrayLast; i++)
            {
                if (Answer < StreetsArray[i].GetMaxLong())
                {
                    Answer = StreetsArray[i].GetMaxLong();
                }
            }
            return Answer;
        }

        public double GetMinLat()
        {
            double Answer = 1000;
            for (int i = 0; i < StreetsArrayLast; i++)
            {
                if (Answer > StreetsArray[i].GetMinLat())
                {
                    Answer = StreetsArray[i].GetMinLat();
                }
            }
            return Answer;
        }

        public double GetMaxLat()
        {
            double Answer = -1000;
            for (int i = 0; i < StreetsArrayLast; i++)
            {
                if (Answer < StreetsArray[i].GetMaxLat())
                {
                    Answer = StreetsArray[i].GetMaxLat();

                }
            }
            return Answer;
        }


        /// <summary>
        /// Runs the second conversion over the same fixed directory, reading the .txt files that
        /// ConvertOldGGStreets writes there.
        /// </summary>
        public void ConvertStreetsToNewFormat()
        {
            StatusForm StatusF = new StatusForm();
            StatusF.Show();
            StatusF.Update();

            ProcessOneDirectoryForNewFormat("C:\\Users\\User\\Maps\\Streets", StatusF);

            StatusF.ShowStatus(" ");
            StatusF.ShowStatus("Finished searching files.");
        }


        void ProcessOneDirectoryForNewFormat(string Name, StatusForm StatusF)
        {
            try
            {
                // The file list is read once before the loop, so '_.txt' files written during this
                // run are not part of it.
                string[] Files = System.IO.Directory.GetFiles(Name, "*.txt");

                foreach (string FileName in Files)
                {
                    if (StatusF.CheckEvents() == false)
                    {
                        return;
                    }
                    // Files already ending in '_.txt' are outputs of this conversion and are
                    // skipped; e.g. 'x.txt' writes 'x_.txt'.
                    if (!FileName.EndsWith("_.txt"))
                    {
                        string OutFileName = FileName.Replace(".txt", "_.txt");
                        if (ConvertToNewFormatFile(FileName, OutFileName, StatusF) == false)
                        {
                            break;
                        }
                    }
                }
                
                // Ratios and statistics are computed once after all files have added their deltas;
                // a cancel through CheckEvents returns before this, so no statistics are printed
                // in that case.
                HuffmanCode.CalculateRatios();

                StatusF.ShowStatus(HuffmanCode.GetStatsString());
                StatusF.ShowStatus(" ");
                StatusF.ShowStatus(" ");
                StatusF.ShowStatus("There should not be any integers over 32,000.");

            }
            catch (System.Exception Excep)
            {
                StatusF.ShowStatus("Exception with ProcessOneDirectoryForNew:");
                StatusF.ShowStatus(Excep.Message);
            }
        }

        /// <summary>
        /// Loads InFile into the shared StreetsArray, replacing the previous file's streets, then
        /// writes one delta-format line per street; every delta also goes into the shared
        /// HuffmanCode. Returns false after reporting an error, or when CheckEvents asks to stop.
        /// </summary>
        public bool ConvertToNewFormatFile(string InFile, string OutFile, StatusForm StatusF)
        {
            try
            {
                StatusF.ShowStatus(OutFile);

                ReadFromTextFile(InFile);
 
                if (StatusF.CheckEvents() == false)
                {
                    return false;
                }

                using (System.IO.StreamWriter SW = new System.IO.StreamWriter(OutFile))
                {
                    for (int i = 0; i < StreetsArrayLast; i++)
                    {
                        StreetOld OneStreet = StreetsArray[i];
                        string NewVersion = OneStreet.GetNewFormatFileString(HuffmanCode);
                        SW.WriteLine(NewVersion, true);
                    }                     
                }

                return true;

            }
            catch (System.Exception Excep)
            {
                StatusF.ShowStatus(" ");
                StatusF.ShowStatus("Error reading the file: \r\n" + InFile + "\r\n" + Excep.Message);
                StatusF.ShowStatus(" ");
                return false;
            }
        }

    }
}
