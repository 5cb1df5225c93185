/*
 * Holds a station's hourly records (minimum, maximum and average count, position, altitude,
 * equalization, hour offset and time), parsed from one server history string into a growing array
 * with a parallel index array. AddFromServerHistoryLine replaces the contents on every call and
 * stamps the reload time, which CanDownloadNewData checks; AddStationHourlyRecord stores each
 * parsed record. The peak and averaging methods then work on the stored records.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace TelvoTor
{
    class StationHourlyHistoryData
    {

        private MainForm MForm;

        /// <summary>
        /// Hourly records; the first LastHourlyDataArray slots hold them.
        /// </summary>
        private StationHourlyCPM[] HourlyDataArray;
        /// <summary>
        /// Holds n at slot n as records are stored; nothing in this class reorders it.
        /// </summary>
        private Int32[] SortIndexArray;
        private int LastHourlyDataArray;

        private CysaNiaStation Station;

        /// <summary>
        /// Set when a reload starts and compared with the current time by CanDownloadNewData.
        /// </summary>
        private ECTime LastDownloadTime;

        private StationHourlyHistoryData() { }

        internal StationHourlyHistoryData( MainForm UseForm, CysaNiaStation UseStation )
        {
            MForm = UseForm;
            Station = UseStation;
            LastDownloadTime = new ECTime();
        }
        //-------------------------------------------------------------------------
        internal void FreeEverything()
        {
            // The next stored record allocates 8192 fresh slots; LastDownloadTime is kept.
            LastHourlyDataArray = 0;
            HourlyDataArray = null;
            SortIndexArray = null;
        }
        //-------------------------------------------------------------------------
        internal Int32 GetLastHourlyDataArray()
        {
            return LastHourlyDataArray;
        }
        //-------------------------------------------------------------------------
        internal StationHourlyCPM[] GetHourlyDataArray()
        {
            // Returns the live array rather than a copy; only indexes below GetLastHourlyDataArray
            // hold records.
            return HourlyDataArray;
        }
        //-------------------------------------------------------------------------
        internal Int32[] GetSortIndexArray()
        {
            return SortIndexArray;
        }
        //-------------------------------------------------------------------------
        private bool AddStationHourlyRecord( StationHourlyCPM Rec )
        {
            // Records whose maximum is below 1 are dropped but reported as success.
            if ( Rec.MaxCPM < 1 )
            {
                return true;
            }

            try
            {
                if ( HourlyDataArray == null )
                {
                    LastHourlyDataArray = 0;
                    HourlyDataArray = new StationHourlyCPM[8192];
                    SortIndexArray = new Int32[HourlyDataArray.Length];
                }

                HourlyDataArray[LastHourlyDataArray] = Rec;
                SortIndexArray[LastHourlyDataArray] = LastHourlyDataArray;

                LastHourlyDataArray++;

                // Grows by 8192 once the count is within one slot of the end, so the next write
                // stays in range: at length 8192, record 8191 grows both arrays to 16384.
                if ( (LastHourlyDataArray + 1) >= HourlyDataArray.Length )
                {
                    try
                    {
                        Array.Resize( ref HourlyDataArray, HourlyDataArray.Length + 8192 );
                        Array.Resize( ref SortIndexArray, HourlyDataArray.Length );
                    }
                    catch ( Exception )
                    {
                        // On failure the count resets to 0, discarding the stored records.
                        LastHourlyDataArray = 0;
                        MessageBox.Show( "Error: Not enough memory for the HourlyDataArray arrays.", "GeigerGraph", 
                            MessageBoxButtons.OK, MessageBoxIcon.Error );
                        return false;
                    }
                }
                return true;
            }
            catch ( Exception Ex )
            {
                LastHourlyDataArray = 0;
                MessageBox.Show( "Error in AddHourlyDataRec():\r\n" + 
                    Ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error );
                return false;
            }
        }
        //###########################################################################################################
        //###########################################################################################################
        //###########################################################################################################
        internal void AddFromServerHistoryLine(String HistoryLine)
        {
            LastDownloadTime.SetToNow();
            // Resetting the count first makes each call replace the previous records; the arrays
            // are reused and overwritten from slot 0.
            LastHourlyDataArray = 0; // this is a reload and not an addition!

            try
            {
                String TempLine = HistoryLine;
                char[] StationSplit = {'@'};
                // Records are separated by '@'; empty pieces are skipped below.
                String[] Stations = TempLine.Split(StationSplit);

                if (Stations.Length < 1)
                {
                    return;
                }
                char[] SplitChars = {'\t'};
                ECTime EC = new ECTime();
                int NumFields = 9;
                String[] Fields = new String[NumFields];
                String[] PreviousFields = new String[NumFields];
                // Time of the previous parsed record; 0 means none yet.
                ulong CarriedTimeIndex = 0;

                for (int i = 0; i < Stations.Length; i++)
                {
                    // Every eighth record, the main form's history wait form shows progress.
                    if ((i & 0x07) == 0)
                    {
                        MForm.ShowHistoryWaitForm("Updating data: " + i.ToString("N0"));
                    }
                    String OneLine = Stations[i];

                    if (OneLine.Length < 1)
                    {
                        continue;
                    }
                    // '#' stands for a time of +1 with its tab, and '^' for five repeated fields
                    // from latitude to hour offset. '#10\t20\t15^' becomes +1, 10, 20, 15 and five
                    // '~' fields: the nine fields for time, minimum, maximum, average, latitude,
                    // longitude, altitude, equalization and hour offset.
                    OneLine = OneLine.Replace("#", "+1\t");
                    OneLine = OneLine.Replace("^", "\t~\t~\t~\t~\t~");
                    String[] AllFields = OneLine.Split(SplitChars);

                    if (AllFields.Length < NumFields)
                    {
                        continue;
                    }

                    // '~' copies the field from the last record that got this far, even if that
                    // record was later skipped.
                    for (int OneField = 0; OneField < NumFields; OneField++)
                    {
                        if (AllFields[OneField] == "~")
                        {
                            Fields[OneField] = PreviousFields[OneField];
                        }
                        else
                        {
                            Fields[OneField] = AllFields[OneField];
                        }
                        PreviousFields[OneField] = Fields[OneField];
                    }
                    StationHourlyCPM Rec = new StationHourlyCPM();

                    try
                    {
                        String Temp = Fields[0];

                        // The first time is absolute; after that, '+n' adds n to the previous time
                        // and other values replace it. The values 500, +1, +1 and 600 give 500,
                        // 501, 502 and 600. The carry updates before any other field is checked,
                        // so a skipped record still advances it.
                        if (CarriedTimeIndex == 0)
                        {
                            CarriedTimeIndex = (UInt64) Int64.Parse(Temp);
                        }
                        else if (Temp.StartsWith("+"))
                        {
                            String NewTime = Temp.Replace("+", "");
                            ulong NowTime = (UInt64) Int64.Parse(NewTime);
                            NowTime += CarriedTimeIndex;
                            CarriedTimeIndex = NowTime;
                        }
                        else
                        {
                            CarriedTimeIndex = (UInt64) Int64.Parse(Temp);
                        }

                        // Stored shifted left 22 bits.
                        Rec.TimeIndex = CarriedTimeIndex << 22;
                    }
                    catch
                    {
                        continue;
                    }
                    EC.SetFromIndex(Rec.TimeIndex);

                    // Records whose local year is before a fixed cutoff are skipped; the time
                    // carry has already advanced.
                    if (EC.GetLocalYear() < 2010)
                    {
                        continue;
                    }
                    // Minimum, maximum, average, latitude, longitude, altitude and equalization
                    // must all parse, with commas removed and decimals read in the invariant
                    // culture, or the record is skipped. The hour offset falls back to 0 instead.
                    String Temp1 = Fields[1];
                    Temp1 = Temp1.Replace(",", "");

                    try
                    {
                        Rec.MinCPM = Int32.Parse(Temp1);
                    }
                    catch
                    {
                        continue;
                    }
                    Temp1 = Fields[2];
                    Temp1 = Temp1.Replace(",", "");

                    try
                    {
                        Rec.MaxCPM = Int32.Parse(Temp1);
                    }
                    catch
                    {
                        continue;
                    }
                    Temp1 = Fields[3];
                    Temp1 = Temp1.Replace(",", "");

                    try
                    {
                        Rec.AverageCPM = Int32.Parse(Temp1);
                    }
                    catch
                    {
                        continue;
                    }
                    Temp1 = Fields[4];
                    Temp1 = Temp1.Replace(",", "");

                    try
                    {
                        Rec.Latitude = (float) (Double.Parse(Temp1, CultureInfo.InvariantCulture));
                    }
                    catch
                    {
                        continue;
                    }
                    Temp1 = Fields[5];
                    Temp1 = Temp1.Replace(",", "");

                    try
                    {
                        Rec.Longitude = (float) (Double.Parse(Temp1, CultureInfo.InvariantCulture));
                    }
                    catch
                    {
                        continue;
                    }
                    Temp1 = Fields[6];
                    Temp1 = Temp1.Replace(",", "");

                    try
                    {
                        Rec.Altitude = (float) (Double.Parse(Temp1, CultureInfo.InvariantCulture));
                    }
                    catch
                    {
                        continue;
                    }
                    Temp1 = Fields[7];
                    Temp1 = Temp1.Replace(",", "");

                    try
                    {
                        Rec.Equalization = (float) (Double.Parse(Temp1, CultureInfo.InvariantCulture));
                    }
                    catch
                    {
                        continue;
                    }
                    Temp1 = Fields[8]; // hour offset
                    Temp1 = Temp1.Replace(",", "");

                    try
                    {
                        Rec.HourOffset = Int32.Parse(Temp1);
                    }
                    catch
                    {
                        Rec.HourOffset = 0;
                    }
                    // The result is not checked, so parsing continues after a storage failure.
                    AddStationHourlyRecord(Rec);
                }
            }
            catch (Exception)
            {
            }
        }
        //-------------------------------------------------------------------------
        internal bool CanDownloadNewData()
        {
            // Allows a download when fewer than ten records are held, or when more than sixty
            // minutes have passed since the last reload began.
            if ( LastHourlyDataArray < 10 )
            {
                return true;
            }

            if ( LastDownloadTime.GetMinutesToNow() > 60.0 )
            {
                return true;
            }
            return false;
        }
        //-------------------------------------------------------------------------
        internal void RemoveHighestPeak()
        {
            // Marks the first record with the largest maximum by setting its minimum, maximum and
            // average to -1. The averages need an average of at least 1, so they then ignore it.
            if ( LastHourlyDataArray < 1 )
            {
                return;
            }
            int HighestValue = 0;
            int WhereFound = 0;

            for ( int i = 0; i < LastHourlyDataArray; i++ )
            {
                if ( HourlyDataArray[i].MaxCPM > HighestValue )
                {
                    HighestValue = HourlyDataArray[i].MaxCPM;
                    WhereFound = i;
                }
            }

            if ( HighestValue > 0 )
            {
                HourlyDataArray[WhereFound].MaxCPM = -1;    // negative for invalid data
                HourlyDataArray[WhereFound].MinCPM = -1;  
                HourlyDataArray[WhereFound].AverageCPM = -1;  
            }
        }
        //-------------------------------------------------------------------------
        internal int Get30DayAverage()
        {
            // Averages values of at least 1 for records at or after the index ECTime gives for
            // thirty days before now. The sum is kept in a long and the division truncates.
            // Returns 0 when none qualifies.
            long Total = 0;
            int Count = 0;
            ECTime EC = new ECTime();
            EC.SetToNow();
            EC.AddDays( -30 );
            UInt64 AvgIndex = EC.GetIndex();

            for ( int i = 0; i < LastHourlyDataArray; i++ )
            {
                if ( ( HourlyDataArray[i].TimeIndex >= AvgIndex ) && ( HourlyDataArray[i].AverageCPM >= 1 ) )
                {
                    Total += HourlyDataArray[i].AverageCPM;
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

            for ( int i = 0; i < LastHourlyDataArray; i++ )
            {
                if ( ( HourlyDataArray[i].TimeIndex >= AvgIndex ) && ( HourlyDataArray[i].AverageCPM >= 1 ) )
                {
                    Total += HourlyDataArray[i].AverageCPM;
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
            // Averages every stored average of at least 1; returns 0 when none qualifies.
            long Total = 0;
            int Count = 0;

            for ( int i = 0; i < LastHourlyDataArray; i++ )
            {
                if ( HourlyDataArray[i].AverageCPM >= 1 )
                {
                    Total += HourlyDataArray[i].AverageCPM;
                    Count++;
                }
            }
            if ( Count == 0 )
            {
                return 0;
            }

            return (int)(Total / Count);
        }
    }
}
