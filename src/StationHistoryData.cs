/*
 * Loads a station's history from files in a data directory: each file is decrypted, inflated and
 * parsed into records of count, position, altitude, equalization, hour offset and time. The
 * records go into a growing array with a parallel index array, which SortByTimeIndex puts in
 * ascending time order. ReadAllDataFiles drives the load: ProcessOneDirectoryForAllFiles finds the
 * matching files, ReadDataFile parses each one, and AddCPMRecord filters and stores every record,
 * dropping times already taken in the same load. ConvertToDailyFiles loads within fixed time
 * bounds, writes one text file per local day through HistoryBuilder, then frees the arrays.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;

namespace TelvoTor
{
    /// <summary>
    /// Each instance serves one station; the record arrays are created by the first stored record
    /// and released by FreeEverything or at the end of ConvertToDailyFiles.
    /// </summary>
    class StationHistoryData
    {

        /// <summary>
        /// Supplies the main data directory and the alternate data path setting used to locate the
        /// files.
        /// </summary>
        private MainForm MForm;

        /// <summary>
        /// Records in load order; the first LastCPMDataArray slots hold them and the rest is spare
        /// capacity. RemoveHighestPeak may set an entry's CPM to -1.
        /// </summary>
        private GeigerCPMRec[] CPMDataArray;
        /// <summary>
        /// Positions into CPMDataArray. AddCPMRecord sets slot n to n, and SortByTimeIndex rewrites
        /// the front so that walking it visits records in ascending TimeIndex.
        /// </summary>
        private Int32[] SortIndexArray;
        /// <summary>
        /// Count of stored records, which is also the next free slot.
        /// </summary>
        private Int32 LastCPMDataArray;

        private CysaNiaStation Station;

        /// <summary>
        /// Highest TimeIndex found after the last load.
        /// </summary>
        private UInt64 MostRecentTimeIndex;

        /// <summary>
        /// Keys are TimeIndex shifted right 16 bits; a present key means a record with that value
        /// was already taken during the current directory load.
        /// </summary>
        private SortedDictionary<UInt64, Int32> UniqueTimeIndexDictionary;

        /// <summary>
        /// Inclusive TimeIndex bounds enforced by AddCPMRecord; ConvertToDailyFiles sets them
        /// before loading.
        /// </summary>
        private UInt64 LastTimeIndex;
        private UInt64 FirstTimeIndex;

        /// <summary>
        /// Substituted for a '^' in a file line. It splices six '~' fields between tabs, so 'A^B'
        /// splits into A, six repeat markers and B: the eight columns ReadDataFile expects.
        /// </summary>
        private const String LatLongPattern = "\t~\t~\t~\t~\t~\t~\t";
        /// <summary>
        /// A field equal to this repeats the same column from the previous line that was expanded.
        /// </summary>
        private const String SameValue = "~";

        /// <summary>
        /// Hidden so callers must use the constructor that takes a form and a station.
        /// </summary>
        private StationHistoryData() { }

        internal StationHistoryData( MainForm UseForm, CysaNiaStation UseStation )
        {
            MForm = UseForm;
            Station = UseStation;

            // Created once here and cleared at the start of each directory load; FreeEverything
            // leaves it alone.
            UniqueTimeIndexDictionary = new SortedDictionary<UInt64, Int32>();
        }
        //-------------------------------------------------------------------------
        internal void FreeEverything()
        {
            // The next AddCPMRecord sees a null array and allocates fresh storage of 65536 slots.
            LastCPMDataArray = 0;
            CPMDataArray = null;
            SortIndexArray = null;
        }
        //-------------------------------------------------------------------------
        internal Int32 GetLastCPMDataArray()
        {
            // Number of valid entries in the arrays returned below; indexes at or above it are
            // unused capacity.
            return LastCPMDataArray;
        }
        //-------------------------------------------------------------------------
        internal GeigerCPMRec[] GetCPMDataArray()
        {
            // Returns the live array rather than a copy, so callers see later changes such as
            // marks from RemoveHighestPeak.
            return CPMDataArray;
        }
        //-------------------------------------------------------------------------
        internal Int32[] GetSortIndexArray()
        {
            // Also the live array. Read CPMDataArray[SortIndexArray[k]] for k below the record
            // count to go in time order.
            return SortIndexArray;
        }
        //-------------------------------------------------------------------------
        private UInt64 GetMostRecentTimeIndex()
        {
            // Returns 0 when nothing has been loaded; otherwise a linear scan over the stored
            // records keeps the largest TimeIndex.
            if (CPMDataArray == null)
            {
                return 0;
            }
            UInt64 TempMaxTimeIndex = 0;

            for (Int32 i = 0; i < LastCPMDataArray; i++)
            {
                if (TempMaxTimeIndex < CPMDataArray[i].TimeIndex)
                {
                    TempMaxTimeIndex = CPMDataArray[i].TimeIndex;
                }
            }
            return TempMaxTimeIndex;
        }
        //-------------------------------------------------------------------------
        private bool AddCPMRecord(GeigerCPMRec Rec)
        {
            // Counts below 1 are dropped but reported as success, so ReadDataFile keeps going;
            // false is returned for storage failures.
            if (Rec.CPM < 1)
            {
                return true;
            }
            // Times outside FirstTimeIndex..LastTimeIndex are dropped the same way.
            if (LastTimeIndex < Rec.TimeIndex)
            {
                return true;
            }
            if (FirstTimeIndex > Rec.TimeIndex)
            {
                return true;
            }
            // ReadDataFile stores the parsed time shifted left 16 bits, so shifting back recovers
            // the parsed value. A line with time 1005 has TimeIndex 1005 << 16 and key 1005. The
            // first record with a key is kept; later ones from this or another file in the same
            // load are silently dropped.
            UInt64 Minute = (Rec.TimeIndex >> 16);
            if (UniqueTimeIndexDictionary.ContainsKey(Minute))
            {
                return true;
            }
            // The key is claimed before the record is stored.
            UniqueTimeIndexDictionary[Minute] = 1;

            try
            {
                if (CPMDataArray == null)
                {
                    LastCPMDataArray = 0;
                    // Allocated on the first accepted record; both arrays are kept the same
                    // length.
                    CPMDataArray = new GeigerCPMRec[65536];
                    SortIndexArray = new Int32[CPMDataArray.Length];
                }

                CPMDataArray[LastCPMDataArray] = Rec;
                // Identity mapping until SortByTimeIndex reorders it.
                SortIndexArray[LastCPMDataArray] = LastCPMDataArray;

                LastCPMDataArray++;

                // Grows by 8192 once the count comes within one slot of the end, so the next write
                // index stays inside the array. At length 65536, storing record 65535 makes the
                // count 65535; 65536 >= 65536 holds, and both arrays grow to 73728.
                if ((LastCPMDataArray + 1) >= CPMDataArray.Length)
                {
                    try
                    {
                        Array.Resize(ref CPMDataArray, CPMDataArray.Length + 8192);
                        Array.Resize(ref SortIndexArray, CPMDataArray.Length);
                    }
                    catch (Exception)
                    {
                        // On failure the count resets to 0, which discards the stored records.
                        // Returning false makes ReadDataFile stop the current file.
                        LastCPMDataArray = 0;
                        MessageBox.Show("Error: Not enough memory for the CPMDataArray arrays.", "GeigerGraph",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception Ex)
            {
                LastCPMDataArray = 0;
                MessageBox.Show("Error in AddCPMDataRec():\r\n" +
                                    Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        //-------------------------------------------------------------------------
        private void ProcessOneDirectoryForAllFiles( String FileMatch )
        {
            try
            {
                // Clearing here makes duplicate detection span every file of this load without
                // carrying over from an earlier load.
                UniqueTimeIndexDictionary.Clear();

                PleaseWaitForm WaitForm = new PleaseWaitForm();

                try
                {
                    WaitForm.Show();
                    WaitForm.SetMainText( "Reading files..." );

                    // An alternate path shorter than three characters counts as unset, and the
                    // main data directory is used instead.
                    String SourceDirectory = MForm.GlobalProps.GetAlternateDataPath();

                    if ( SourceDirectory.Length < 3 )
                    {
                        SourceDirectory = MForm.GetMainDataDirectoryFixed();
                    }

                    SourceDirectory += "CompressedStationData\\";

                    // If the compressed folder is missing, the raw historical folder under the
                    // main directory is used. The stored alternate path is cleared, so later loads
                    // start from the main directory.
                    if ( !Directory.Exists( SourceDirectory ) )
                    {
                        SourceDirectory = MForm.GetMainDataDirectoryFixed();
                        SourceDirectory += "RawData\\HistoricalStationData";
                        MForm.GlobalProps.SetAlternateDataPath( "" );
                    }

                    // Files are read in the order GetFiles returns them. Since the first record
                    // per key wins, that order decides which copy of a repeated time is kept.
                    String[] FileNames = Directory.GetFiles( SourceDirectory, FileMatch );

                    Int32 FileCount = 1;
                    Int32 TotalFiles = FileNames.Length;

                    foreach ( String OneFile in FileNames )
                    {
                        WaitForm.SetMainText( "Reading: " + FileCount.ToString( "N0" ) + " of " +
                            TotalFiles.ToString( "N0" ) + " files." );
                        FileCount++;
                        // Lets the wait form repaint its progress text between files.
                        Application.DoEvents();

                        // The result is not checked, so a file that fails to read is passed over
                        // and the next one is tried.
                        ReadDataFile( OneFile );
                    }

                    Application.DoEvents();
                }
                finally
                {
                    WaitForm.Hide();
                    WaitForm.Dispose();
                    WaitForm = null;
                }
            }
            catch (Exception Ex )
            {
                // Any exception, including a missing directory, ends the whole load with a
                // message; records stored before it remain.
                MessageBox.Show( "There was an error reading the files: " + Ex.Message, "GeigerGraph",
                                    MessageBoxButtons.OK);
            }
        }
        //-------------------------------------------------------------------------
        private void SortByTimeIndex()
        {
            // Nothing to sort before the first record is stored.
            if ( CPMDataArray == null )
            {
                return;
            }

            PleaseWaitForm WaitForm = new PleaseWaitForm();

            try
            {
                WaitForm.Show();
                WaitForm.SetMainText( "Sorting data..." );

                // Keyed by TimeIndex, so enumerating it yields record positions in ascending time.
                // AddCPMRecord already rejects repeated times, so each stored record gets its own
                // entry here.
                SortedDictionary<UInt64, Int32> TempDictionary = new SortedDictionary<UInt64, int>();

                for ( Int32 i = 0; i < LastCPMDataArray; i++ )
                {
                    // Every 4096 records the message queue is pumped so the wait form stays
                    // responsive.
                    if ( ( i & 0x00000FFF ) == 0 )
                    {
                        Application.DoEvents();
                    }

                    UInt64 LookFor = CPMDataArray[i].TimeIndex;

                    if ( !TempDictionary.ContainsKey( LookFor ) )
                    {
                        TempDictionary.Add( LookFor, i );     // only unique times
                    }
                }

                Int32 TempCount = 0;

                foreach ( KeyValuePair<UInt64, Int32> OneEntry in TempDictionary )
                {
                    // Overwrites the front of SortIndexArray with positions in time order: times
                    // 30, 10 and 20 stored at positions 0, 1 and 2 give 1, 2, 0. Slots past the
                    // number of distinct times keep their earlier values.
                    SortIndexArray[TempCount] = OneEntry.Value;
                    TempCount++;

                    // Stops before writing past the record count.
                    if ( TempCount >= LastCPMDataArray )
                    {
                        break;
                    }
                }
            }
            finally
            {
                WaitForm.Hide();
                WaitForm.Dispose();
                WaitForm = null;
            }
        }
        //#############################################################################################
        //#############################################################################################
        //#############################################################################################
        internal bool ReadDataFile( String FileName )
        {
            // Returns false for a missing file, a failed decrypt, decrypted data under two bytes,
            // a storage failure in AddCPMRecord or any exception. Empty decompressed text, or text
            // with no usable lines, returns true.
            if ( !File.Exists( FileName ) )
            {
                return false;
            }
            try
            {
                // Buffer receives each inflated chunk. DecompressBuffer collects the whole text
                // and grows by 65536 bytes whenever it fills.
                Byte[] Buffer = new Byte[65536];
                Byte[] DecompressBuffer = new Byte[65536];

                Int32 TotalBytes = 0;

                using ( MemoryStream MS = new MemoryStream() )
                {
                    // Decrypts the file into MS, which then holds the deflate-compressed text.
                    if ( CompressEncrypt.ReadFileFromEncryptedToMemStream( FileName, MS, "ENCRYPTION_PASSWORD_PLACEHOLDER" ) )
                    {
                        if ( MS.Length < 2 )
                        {
                            return false;
                        }
                        // Rewinds so inflation starts from the first byte of the decrypted data.
                        MS.Seek( 0, SeekOrigin.Begin );

                        // leaveOpen is true, so the memory stream is closed separately below.
                        using ( DeflateStream DS = new DeflateStream( MS, CompressionMode.Decompress, true ) )
                        {
                            while ( true )
                            {
                                Int32 ByteRead = DS.Read( Buffer, 0, Buffer.Length );

                                if ( ByteRead == 0 )
                                {
                                    break;
                                }

                                for ( Int32 i = 0; i < ByteRead; i++ )
                                {
                                    DecompressBuffer[TotalBytes] = Buffer[i];
                                    TotalBytes++;

                                    // Growing as soon as the buffer is full keeps the next write
                                    // index in range; a 70000-byte text ends in a 131072-byte
                                    // buffer.
                                    if ( TotalBytes >= DecompressBuffer.Length )
                                    {
                                        Array.Resize( ref DecompressBuffer, DecompressBuffer.Length + 65536 );
                                    }
                                }
                            }
                            DS.Close();
                            MS.Close();
                        }
                    }
                    else
                    {
                        return false;
                    }
                }

                // Only the first TotalBytes bytes are converted, leaving out the unused tail of
                // the buffer.
                String BufferString = UTF8Strings.BytesToString( DecompressBuffer, TotalBytes );

                if ( BufferString == "" )
                {
                    return true;    // empty file
                }

                Char[] SplitChars0 = { '\t' };
                Char[] SplitChars = { '\r' };

                String[] AllLines = BufferString.Split( SplitChars );

                if ( AllLines.Length < 1 )
                {
                    return true;    // some might be empty
                }

                // Column 0 is CPM, 2 hour offset, 3 latitude, 4 longitude, 5 altitude, 6
                // equalization and 7 time. Column 1 takes part in '~' repeats but is not read.
                // Fields past the eighth are ignored.
                Int32 UseColumns = 8;
                CultureInfo FileCulture = Utility.DataFileCulture();

                String[] Values = new String[UseColumns];
                // PreviousValues persists across lines, so '~' copies the column from the last
                // line that got this far, even if that line was then skipped for a bad value.
                String[] PreviousValues = new String[UseColumns];

                // Time of the last line that parsed a time; 0 means none yet, so the next time is
                // taken as absolute.
                UInt64 CarriedTimeIndex = 0;

                for ( Int32 OneLine = 0; OneLine < AllLines.Length; OneLine++ )
                {
                    String Line = AllLines[OneLine];

                    // Blank lines and single stray characters are skipped.
                    if ( Line.Length < 2 )
                    {
                        continue;
                    }

                    // Expanding before the split lets a compact line such as CPM^time still yield
                    // eight fields, with columns 1 to 6 repeated from the previous line.
                    Line = Line.Replace( "^", LatLongPattern );

                    String[] Fields = Line.Split( SplitChars0 );

                    // Lines with fewer than eight fields after expansion are skipped without
                    // error.
                    if ( Fields.Length < UseColumns )
                    {
                        continue;
                    }

                    for ( Int32 OneField = 0; OneField < UseColumns; OneField++ )
                    {
                        if ( Fields[OneField] == SameValue )
                        {
                            Values[OneField] = PreviousValues[OneField];
                        }
                        else
                        {
                            Values[OneField] = Fields[OneField];
                        }
                        PreviousValues[OneField] = Values[OneField];
                    }
                    GeigerCPMRec OneRec = new GeigerCPMRec();

                    String Temp = Values[0];
                    // Thousands separators are removed, so '1,234' parses as 1234. A CPM that
                    // fails to parse skips the line.
                    Temp = Temp.Replace( ",", "" );

                    try
                    {
                        OneRec.CPM = Int32.Parse( Temp );
                    }
                    catch
                    {
                        continue;
                    }
                    Temp = Values[2];        // hour offset
                    Temp = Temp.Replace( ",", "" );

                    try
                    {
                        OneRec.HourOffset = Int32.Parse( Temp );
                    }
                    catch
                    {
                        // Hour offset is the one column whose parse failure does not skip the
                        // line; it falls back to 0.
                        OneRec.HourOffset = 0;
                    }

                    Temp = Values[3];
                    Temp = Temp.Replace( ",", "" );

                    try
                    {
                        // Latitude, longitude, altitude and equalization are parsed with the
                        // data-file culture, and any failure drops the line.
                        OneRec.Latitude = (float)(Double.Parse( Temp, FileCulture ));
                    }
                    catch
                    {
                        continue;
                    }
                    Temp = Values[4];
                    Temp = Temp.Replace( ",", "" );

                    try
                    {
                        OneRec.Longitude = (float)(Double.Parse( Temp, FileCulture ));
                    }
                    catch
                    {
                        continue;
                    }
                    Temp = Values[5];
                    Temp = Temp.Replace( ",", "" );

                    try
                    {
                        OneRec.Altitude = (float)(Double.Parse( Temp, FileCulture ));
                    }
                    catch
                    {
                        continue;
                    }
                    Temp = Values[6];
                    Temp = Temp.Replace( ",", "" );

                    try
                    {
                        OneRec.Equalization = (float)(Double.Parse( Temp, FileCulture ));
                    }
                    catch
                    {
                        continue;
                    }
                    UInt64 NowIndex;

                    try      // time index
                    {
                        // The first time is absolute; after that, '+n' is an offset from the
                        // previous time and anything else is absolute. The values 1000, +5, +3 and
                        // 2000 give 1000, 1005, 1008 and 2000.
                        if ( CarriedTimeIndex == 0 )
                        {
                            NowIndex = (UInt64)Int64.Parse( Values[7] );
                        }
                        else if ( Values[7].StartsWith( "+" ) )
                        {
                            String NewTime = Values[7].Replace( "+", "" );
                            NowIndex = (UInt64)Int64.Parse( NewTime );
                            NowIndex += CarriedTimeIndex;
                        }
                        else
                        {
                            NowIndex = (UInt64)Int64.Parse( Values[7] );
                        }

                        // Carried forward before the shift, so offsets add to the unshifted value.
                        CarriedTimeIndex = NowIndex;

                        // Shifted left 16 bits; AddCPMRecord shifts right 16 to get its repeat
                        // key.
                        NowIndex = NowIndex << 16;
                        OneRec.TimeIndex = NowIndex;
                    }
                    catch
                    {
                        continue;
                    }

                    // A storage failure abandons the rest of this file and reports false;
                    // filtered-out records do not.
                    if ( !AddCPMRecord( OneRec ) )
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        //-------------------------------------------------------------------------
        internal void ReadAllDataFiles()
        {
            // Loading is skipped when more than two records are already present. A second call,
            // including the one in ConvertToDailyFiles, does not reread files until the arrays are
            // freed.
            if ( LastCPMDataArray > 2 )
            {
                return;      // already loaded
            }

            // Spaces become underscores, so a station named 'Big Lake' matches Hist_Big_Lake*.rad.
            String GoodStationName = Station.GetStationName().Replace( " ", "_" );

            String FileMatch = "Hist_" + GoodStationName + "*.rad";

            ProcessOneDirectoryForAllFiles( FileMatch );

            // The maximum is taken from the loaded records first; then the index array is sorted
            // for time-ordered readers.
            MostRecentTimeIndex = GetMostRecentTimeIndex();

            SortByTimeIndex();
        }
        //-------------------------------------------------------------------------
        internal Int32 CalculateAvg10Min( Int32 Where )
        {
            // Averages up to ten records at sorted positions Where-10 to Where-1, skipping counts
            // below 1; a start below 0 wraps by adding the array length. Returns -1 if none of the
            // ten qualifies, else the truncated mean. The counts 10, 11, 0 and seven 12s give 105
            // / 9 = 11.
            Int32 Total = 0;
            Int32 Count = 0;
            Where = Where - 10;

            if ( Where < 0 )
            {
                Where += CPMDataArray.Length;
            }

            for ( Int32 i = 0; i < 10; i++ )
            {
                GeigerCPMRec Rec = CPMDataArray[SortIndexArray[Where]];

                if ( Rec.CPM > 0 )
                {
                    Total += Rec.CPM;
                    Count++;
                }
                Where++;

                if ( Where >= CPMDataArray.Length )
                {
                    Where = 0;
                }
            }

            if ( Count == 0 )
            {
                return -1;
            }

            return Total / Count;
        }
        //-------------------------------------------------------------------------
        internal Int32 CalculateAvg1Hour( Int32 Where )
        {
            // Same scheme as CalculateAvg10Min over the sixty sorted positions Where-60 to
            // Where-1, so Where 100 covers positions 40 to 99. Returns -1 when all sixty counts
            // are below 1.
            Int32 Total = 0;
            Int32 Count = 0;
            Where = Where - 60;     // 60 minutes

            if ( Where < 0 )
            {
                Where += CPMDataArray.Length;
            }

            for ( Int32 i = 0; i < 60; i++ )
            {
                GeigerCPMRec Rec = CPMDataArray[SortIndexArray[Where]];

                if ( Rec.CPM > 0 )
                {
                    Total += Rec.CPM;
                    Count++;
                }
                Where++;

                if ( Where >= CPMDataArray.Length )
                {
                    Where = 0;
                }
            }

            if ( Count == 0 )
            {
                return -1;
            }

            return Total / Count;
        }
        //-------------------------------------------------------------------------
        internal void RemoveHighestPeak()
        {
            // Finds the first record with the largest CPM and sets it to -1, so the averages,
            // which count only CPM of at least 1, ignore it. Each call removes the next highest.
            // With no positive counts, nothing changes.
            if ( LastCPMDataArray < 1 )
            {
                return;
            }
            int HighestValue = 0;
            int WhereFound = 0;

            for ( int i = 0; i < LastCPMDataArray; i++ )
            {
                if ( CPMDataArray[i].CPM > HighestValue )
                {
                    HighestValue = CPMDataArray[i].CPM;
                    WhereFound = i;
                }
            }

            if ( HighestValue > 0 )
            {
                CPMDataArray[WhereFound].CPM = -1;    // negative for invalid data
            }
        }
        //-------------------------------------------------------------------------
        internal int Get30DayAverage()
        {
            // Averages counts of at least 1 whose TimeIndex is at or after the index ECTime gives
            // for thirty days before now. The sum is kept in a long so many records cannot
            // overflow it. Returns 0 when no record qualifies; the division truncates.
            long Total = 0;
            int Count = 0;
            ECTime EC = new ECTime();
            EC.SetToNow();
            EC.AddDays( -30 );
            UInt64 AvgIndex = EC.GetIndex();

            for ( int i = 0; i < LastCPMDataArray; i++ )
            {
                if ( ( CPMDataArray[i].TimeIndex >= AvgIndex ) && ( CPMDataArray[i].CPM >= 1 ) )
                {
                    Total += CPMDataArray[i].CPM;
                    Count++;
                }
            }
            if ( Count == 0 )
            {
                return 0;
            }

            return (int)(Total / Count);
        }
        //-------------------------------------------------------------------------
        internal int Get365DayAverage()
        {
            // Same as Get30DayAverage with a 365-day cutoff.
            long Total = 0;
            int Count = 0;
            ECTime EC = new ECTime();
            EC.SetToNow();
            EC.AddDays( -365 );
            UInt64 AvgIndex = EC.GetIndex();

            for ( int i = 0; i < LastCPMDataArray; i++ )
            {
                if ( ( CPMDataArray[i].TimeIndex >= AvgIndex ) && ( CPMDataArray[i].CPM >= 1 ) )
                {
                    Total += CPMDataArray[i].CPM;
                    Count++;
                }
            }
            if ( Count == 0 )
            {
                return 0;
            }

            return (int)(Total / Count);
        }
        //-------------------------------------------------------------------------
        internal int GetOverallAverage()
        {
            // Averages every stored count of at least 1, so peaks marked by RemoveHighestPeak are
            // left out. Returns 0 when none qualifies.
            long Total = 0;
            int Count = 0;

            for ( int i = 0; i < LastCPMDataArray; i++ )
            {
                if ( CPMDataArray[i].CPM >= 1 )
                {
                    Total += CPMDataArray[i].CPM;
                    Count++;
                }
            }
            if ( Count == 0 )
            {
                return 0;
            }

            return (int)(Total / Count);
        }
        //-------------------------------------------------------------------------
        internal void ConvertToDailyFiles()
        {
            // If the folder cannot be created, the method returns without writing anything.
            String DailyDir = MForm.GetMainDataDirectoryFixed() + "ServerDailyFiles\\";

            if ( !Directory.Exists( DailyDir ) )
            {
                try
                {
                    Directory.CreateDirectory( DailyDir );
                }
                catch (Exception)
                {
                    return;
                }
            }
            ECTime HighTime = new ECTime();
            ECTime LowTime = new ECTime();

            // These bounds are read by AddCPMRecord during the load below, restricting it to
            // records between the two fixed times.
            HighTime.SetFromLocalValues( 2014, 3, 14, 23, 59, 59 );
            LowTime.SetFromLocalValues( 2000, 1, 1, 0, 0, 1 );
            LastTimeIndex = HighTime.GetIndex();
            FirstTimeIndex = LowTime.GetIndex();

            // Loads and sorts. If records are already loaded, those are used as they are, without
            // the bounds.
            ReadAllDataFiles();

            if ( CPMDataArray == null )
            {
                return;
            }

            PleaseWaitForm WaitForm = new PleaseWaitForm();

            try
            {
                WaitForm.Show();
                WaitForm.SetMainText( "Saving data..." );

                HistoryBuilder HB = new HistoryBuilder( MForm );

                // LastDay starts at -1, so the first record only opens the first day.
                Int32 LastDay = -1;
                ECTime NowTime = new ECTime();
                ECTime MidTime = new ECTime();
                String GoodStationName = Station.GetStationName().Replace( " ", "_" );
                String DailyFileName = "";

                for ( Int32 i = 0; i < LastCPMDataArray; i++ )
                {
                    // Walks records in time order through the sorted index, so a change of local
                    // day marks the end of a day's block.
                    GeigerCPMRec Rec = CPMDataArray[SortIndexArray[i]];

                    NowTime.SetFromIndex( Rec.TimeIndex );
                    Int32 ThisDay = NowTime.GetLocalDay();

                    if ( ( LastDay > 0 ) && ( ThisDay != LastDay ) )
                    {
                        // The file is named for the date of the last record of the day just
                        // finished.
                        MidTime.SetFromIndex( CPMDataArray[SortIndexArray[i - 1]].TimeIndex );

                        // Produces Daily_<station>_<year>_<month>_<day>.txt with unpadded numbers,
                        // so month 7 appears as 7.
                        DailyFileName = DailyDir + "Daily_" + GoodStationName + "_" +
                            MidTime.GetLocalYear().ToString() + "_" + MidTime.GetLocalMonth().ToString() + "_" +
                            MidTime.GetLocalDay().ToString() + ".txt";

                        // The finished day is written and the builder cleared before the current
                        // record is added, so that record opens the new day.
                        HB.SaveDataFile( DailyFileName );
                        HB.Clear();

                        WaitForm.SetMainText( DailyFileName );
                        Application.DoEvents();
                    }

                    HB.UpdateFromCPMRec( Rec );

                    LastDay = ThisDay;
                }

                // The last day has no following change of day, so it is written here if the
                // builder holds more than two characters. Its name comes from the last record
                // read.
                if ( HB.GetHistoryString().Length > 2 )
                {
                    MidTime.Copy( NowTime );

                    DailyFileName = DailyDir + "Daily_" + GoodStationName + "_" +
                        MidTime.GetLocalYear().ToString() + "_" + MidTime.GetLocalMonth().ToString() + "_" +
                        MidTime.GetLocalDay().ToString() + ".txt";

                    HB.SaveDataFile( DailyFileName );
                }
            }
            finally
            {
                // Arrays are released even if saving throws, so a later call reloads from the
                // files.
                LastCPMDataArray = 0;
                CPMDataArray = null;
                SortIndexArray = null;

                WaitForm.Hide();
                WaitForm.Dispose();
                WaitForm = null;
            }
        }
    }
}
