using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;


namespace TelvoTor
{
    /// <summary>
    /// One point in time, kept as a UTC DateTime. The time index packs the UTC fields into one
    /// number: milliseconds in bits 0-9, seconds 10-15, minutes 16-21, hours 22-26, day 27-31,
    /// month 32-35 and the year from bit 36 up. Indices therefore sort in time order, index &gt;&gt;
    /// 16 is a key for the minute and index &gt;&gt; 22 a key for the hour. A new ECTime holds the
    /// "not set" time of SetToYear1900 until it is set.
    /// </summary>
    internal class ECTime
    {
        private const int SecondShift = 10;
        private const int MinuteShift = 16;
        private const int HourShift = 22;
        private const int DayShift = 27;
        private const int MonthShift = 32;
        private const int YearShift = 36;

        /// <summary>
        /// Counts the calls to GetRandomishTickCount, so two calls in the same tick still differ.
        /// </summary>
        private static long RandomishCounter;

        /// <summary>
        /// The time itself, always of kind Utc.
        /// </summary>
        private DateTime UTCTime;

        internal ECTime()
        {
            SetToYear1900();
        }

        internal ECTime(ulong Index)
        {
            SetFromIndex(Index);
        }

        /// <summary>
        /// A number that differs from call to call, mixed from the timer counts and a call counter.
        /// It is at most 48 bits; callers keep the low bits they need.
        /// </summary>
        internal static ulong GetRandomishTickCount()
        {
            ulong Count = (ulong)Interlocked.Increment(ref RandomishCounter);
            ulong Mix = (ulong)Stopwatch.GetTimestamp();
            Mix ^= ((ulong)(uint)Environment.TickCount) << 21;
            Mix ^= Count * 0x9E3779B97F4A7C15UL;
            // Spread every input bit over the whole result.
            Mix ^= Mix >> 30;
            Mix *= 0xBF58476D1CE4E5B9UL;
            Mix ^= Mix >> 27;
            Mix *= 0x94D049BB133111EBUL;
            Mix ^= Mix >> 31;
            return Mix & 0xFFFFFFFFFFFFUL;
        }

        //-------------------------------------------------------------
        internal void SetToNow()
        {
            UTCTime = DateTime.UtcNow;
        }

        /// <summary>
        /// The "not set" time: January 1, 1900 at 12:00 UTC, which is still in 1900 in every time
        /// zone. Callers test GetYear() below 1901 for it.
        /// </summary>
        internal void SetToYear1900()
        {
            UTCTime = new DateTime(1900, 1, 1, 12, 0, 0, DateTimeKind.Utc);
        }

        /// <summary>
        /// January 1, 2005 at 12:00 UTC, the earliest date the archive conversions use.
        /// </summary>
        internal void SetToYear2005()
        {
            UTCTime = new DateTime(2005, 1, 1, 12, 0, 0, DateTimeKind.Utc);
        }

        internal void Copy(ECTime From)
        {
            if (From == null) return;
            UTCTime = From.UTCTime;
        }

        /// <summary>
        /// Drops the milliseconds, leaving a whole second.
        /// </summary>
        internal void TruncateToEvenSeconds()
        {
            long Ticks = UTCTime.Ticks;
            UTCTime = new DateTime(Ticks - (Ticks % TimeSpan.TicksPerSecond), DateTimeKind.Utc);
        }

        //-------------------------------------------------------------
        internal void AddDays(int Days)
        {
            AddUnits(Days, TimeSpan.TicksPerDay);
        }

        internal void AddHours(int Hours)
        {
            AddUnits(Hours, TimeSpan.TicksPerHour);
        }

        internal void AddMinutes(int Minutes)
        {
            AddUnits(Minutes, TimeSpan.TicksPerMinute);
        }

        internal void AddSeconds(int Seconds)
        {
            AddUnits(Seconds, TimeSpan.TicksPerSecond);
        }

        internal void AddMilliseconds(int Milliseconds)
        {
            AddUnits(Milliseconds, TimeSpan.TicksPerMillisecond);
        }

        /// <summary>
        /// Moves the time by Count units; a result outside the DateTime range stops at its end.
        /// </summary>
        private void AddUnits(int Count, long TicksPerUnit)
        {
            decimal Total = (decimal)UTCTime.Ticks + ((decimal)Count * TicksPerUnit);
            if (Total < DateTime.MinValue.Ticks) Total = DateTime.MinValue.Ticks;
            if (Total > DateTime.MaxValue.Ticks) Total = DateTime.MaxValue.Ticks;
            UTCTime = new DateTime((long)Total, DateTimeKind.Utc);
        }

        //-------------------------------------------------------------
        // Elapsed time from this time to now; positive when this time is in the past.
        internal double GetDaysToNow()
        {
            return GetTicksToNow() / (double)TimeSpan.TicksPerDay;
        }

        internal double GetHoursToNow()
        {
            return GetTicksToNow() / (double)TimeSpan.TicksPerHour;
        }

        internal double GetMinutesToNow()
        {
            return GetTicksToNow() / (double)TimeSpan.TicksPerMinute;
        }

        internal double GetSecondsToNow()
        {
            return GetTicksToNow() / (double)TimeSpan.TicksPerSecond;
        }

        private long GetTicksToNow()
        {
            return DateTime.UtcNow.Ticks - UTCTime.Ticks;
        }

        //-------------------------------------------------------------
        /// <summary>
        /// DateTime ticks (100 ns since January 1 of year 1, UTC).
        /// </summary>
        internal long GetTicks()
        {
            return UTCTime.Ticks;
        }

        /// <summary>
        /// Milliseconds since January 1 of year 1, UTC. The graphs use it as their time axis.
        /// </summary>
        internal ulong GetTotalMilliseconds()
        {
            return (ulong)(UTCTime.Ticks / TimeSpan.TicksPerMillisecond);
        }

        //-------------------------------------------------------------
        /// <summary>
        /// The packed UTC time index described on the class.
        /// </summary>
        internal ulong GetIndex()
        {
            DateTime T = UTCTime;
            ulong Index = (ulong)T.Year << YearShift;
            Index |= (ulong)T.Month << MonthShift;
            Index |= (ulong)T.Day << DayShift;
            Index |= (ulong)T.Hour << HourShift;
            Index |= (ulong)T.Minute << MinuteShift;
            Index |= (ulong)T.Second << SecondShift;
            Index |= (ulong)(uint)T.Millisecond;
            return Index;
        }

        /// <summary>
        /// Reads a packed UTC time index. A field past its range carries into the next one (for
        /// example minute 60 is the next hour); an index with no usable year, such as 0, gives the
        /// "not set" time of SetToYear1900.
        /// </summary>
        internal void SetFromIndex(ulong Index)
        {
            long Year = (long)(Index >> YearShift);
            long Month = (long)((Index >> MonthShift) & 0x0F);
            long Day = (long)((Index >> DayShift) & 0x1F);
            long Hour = (long)((Index >> HourShift) & 0x1F);
            long Minute = (long)((Index >> MinuteShift) & 0x3F);
            long Second = (long)((Index >> SecondShift) & 0x3F);
            long Millisecond = (long)(Index & 0x3FF);

            DateTime T;
            if (BuildTime(Year, Month, Day, Hour, Minute, Second, Millisecond, out T))
                UTCTime = DateTime.SpecifyKind(T, DateTimeKind.Utc);
            else
                SetToYear1900();
        }

        /// <summary>
        /// Sets the time from local calendar values. Values past their range carry over (day 32 is
        /// the next month); a year outside 1 to 9998 gives the "not set" time.
        /// </summary>
        internal void SetFromLocalValues(int Year, int Month, int Day, int Hour, int Minute, int Second)
        {
            DateTime T;
            if (BuildTime(Year, Month, Day, Hour, Minute, Second, 0, out T))
                UTCTime = DateTime.SpecifyKind(T, DateTimeKind.Local).ToUniversalTime();
            else
                SetToYear1900();
        }

        /// <summary>
        /// Parses a local date, or date and time, such as "8/4/2014" or "8/4/14 3:05:09 PM"
        /// (month first). Returns false and leaves the time unchanged when it cannot be read.
        /// </summary>
        internal bool SetFromDateTimeString(string DateTimeString)
        {
            if (DateTimeString == null) return false;
            string S = DateTimeString.Trim();
            if (S.Length == 0) return false;

            DateTimeStyles Styles = DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.AssumeLocal;
            DateTime Parsed;
            if (!DateTime.TryParse(S, CultureInfo.InvariantCulture, Styles, out Parsed))
            {
                if (!DateTime.TryParse(S, CultureInfo.CurrentCulture, Styles, out Parsed))
                    return false;
            }
            UTCTime = Parsed.ToUniversalTime();
            return true;
        }

        /// <summary>
        /// Builds a time from calendar fields, letting out-of-range fields carry over. Returns
        /// false when the result would fall outside the DateTime range.
        /// </summary>
        private static bool BuildTime(long Year, long Month, long Day, long Hour, long Minute,
            long Second, long Millisecond, out DateTime Result)
        {
            Result = DateTime.MinValue;
            if (Year < 1 || Year > 9998) return false;
            try
            {
                DateTime T = new DateTime((int)Year, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
                T = T.AddMonths((int)(Month - 1));
                long Millis = checked(((((Day - 1) * 24 + Hour) * 60 + Minute) * 60 + Second) * 1000 + Millisecond);
                Result = T.AddTicks(checked(Millis * TimeSpan.TicksPerMillisecond));
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
        }

        //-------------------------------------------------------------
        private DateTime GetLocalTime()
        {
            return UTCTime.ToLocalTime();
        }

        internal int GetYear()
        {
            return UTCTime.Year;
        }

        internal int GetUTCHour()
        {
            return UTCTime.Hour;
        }

        internal int GetLocalYear()
        {
            return GetLocalTime().Year;
        }

        internal int GetLocalMonth()
        {
            return GetLocalTime().Month;
        }

        internal int GetLocalDay()
        {
            return GetLocalTime().Day;
        }

        internal int GetLocalHour()
        {
            return GetLocalTime().Hour;
        }

        internal int GetLocalMinute()
        {
            return GetLocalTime().Minute;
        }

        internal int GetLocalSecond()
        {
            return GetLocalTime().Second;
        }

        /// <summary>
        /// 0 for Sunday through 6 for Saturday.
        /// </summary>
        internal uint GetLocalDayOfWeek()
        {
            return (uint)GetLocalTime().DayOfWeek;
        }

        //-------------------------------------------------------------
        /// <summary>
        /// Local time as "h:mm:ss AM", e.g. "3:05:09 PM".
        /// </summary>
        internal string ToLocalTimeString()
        {
            return GetLocalTime().ToString("h:mm:ss tt", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// UTC time in the same form as ToLocalTimeString.
        /// </summary>
        internal string ToUTCTimeString()
        {
            return UTCTime.ToString("h:mm:ss tt", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Local time on a 24-hour clock with milliseconds, e.g. "15:05:09.042".
        /// </summary>
        internal string GetLocalMillisecondTime()
        {
            return GetLocalTime().ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Local date as month/day/year, e.g. "8/4/2014".
        /// </summary>
        internal string ToLocalDateString()
        {
            return GetLocalTime().ToString("M/d/yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Local date with a two-digit year, e.g. "8/4/14". ArchiveSSheetForm splits it on '/'.
        /// </summary>
        internal string ToLocalDateStringShort()
        {
            return GetLocalTime().ToString("M/d/yy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Local month and day only, e.g. "8/4".
        /// </summary>
        internal string ToLocalDateStringVeryShort()
        {
            return GetLocalTime().ToString("M/d", CultureInfo.InvariantCulture);
        }
    }
}
