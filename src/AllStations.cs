/*
 * Keeps the program's registry of CysaNiaStation objects, which arrive from tab-separated update
 * lines, from the stations file or as demo stations. AddStation files each one into a growing
 * array and into a dictionary keyed by its lowercased, trimmed name. Incoming CPM, description,
 * history and daily lines are routed to the matching station through that key, and a new local
 * minute during a CPM update saves every station's current data file. The SortBy methods reorder
 * only an index array, and the GetSorted accessors read through it, so a caller sorts first and
 * then walks positions 0 to GetStationsArrayLast() - 1. Most live-station queries count a station
 * only if its last transaction is no older than LiveTimeDelay from now.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace TelvoTor
{
	/// <summary>
	/// Owns every station object and the lookup structures over them. The dictionary entry, the
	/// array slot and StationsArrayLast must stay in step; AddStation, FreeEverything and
	/// ReadFromFile are the places that change them together.
	/// </summary>
	class AllStations
	{
		/// <summary>
		/// Offset added to the current time to get the live cutoff, so a station whose last
		/// transaction is more than 150 seconds old is treated as gone. Example: at 12:00:00 the
		/// cutoff is 11:57:30, so a station last heard at 11:57:10 is skipped and one heard at
		/// 11:58:00 is kept.
		/// </summary>
		const int LiveTimeDelay = -150;	//seconds

		/// <summary>
		/// Main window, used here for status messages, global settings, the data directory and
		/// event checks; it is also passed to every station created in this class.
		/// </summary>
		private MainForm MForm;
		/// <summary>
		/// Default path for SaveToFile and the only path ReadFromFile reads; it is set once in the
		/// public constructor.
		/// </summary>
		private string StationsFileName = "";

		/// <summary>
		/// Stations in the order they were added. Only slots 0 to StationsArrayLast - 1 are in use,
		/// and a station keeps its slot until the list is cleared, because the dictionary stores
		/// slot numbers.
		/// </summary>
		private CysaNiaStation[] StationsArray;
		/// <summary>
		/// Count of used slots, which is also the slot the next added station goes into.
		/// </summary>
		private int StationsArrayLast;
		/// <summary>
		/// Permutation of the used slot numbers giving the current display order. The sorts swap
		/// entries here and leave StationsArray untouched, so position i holds the slot of the i-th
		/// station in sorted order.
		/// </summary>
		private int[] SortIndexArray;
		/// <summary>
		/// Maps each station's lowercased, trimmed name to its slot in StationsArray. Lookups by
		/// name in this class lowercase the search text first, so matching ignores case.
		/// </summary>
		private SortedDictionary<string, int> NamesDictionary;

		/// <summary>
		/// Passed to each station with every hourly history update; it stays true until
		/// SetHourlyHistoryGraphIsToShow changes it.
		/// </summary>
		private bool HourlyHistoryGraphIsToShow = true;

		/// <summary>
		/// Last local day and minute seen by UpdateFromCPM2Messages. The minute value is what makes
		/// the data-file save happen once per new minute rather than on every batch; both start at
		/// 0.
		/// </summary>
		private int LatestLocalDay = 0;
		private int LatestLocalMinute = 0;


        //*******
        private AllStations()
        {
            // Private, so code outside the class cannot create an instance without a MainForm; the
            // public constructor is the only way in.
            return;
        } //AllStations()
        //*******
        public AllStations(MainForm UseForm)
        {
            // The station arrays are not created here. AddStation allocates them on the first add,
            // so they stay null until then.
            MForm = UseForm;

            // The directory string is joined directly to a relative name, so the result is a
            // proper path only if GetMainDataDirectoryFixed ends with a backslash.
            StationsFileName = MForm.GetMainDataDirectoryFixed() +
                               "ProgramDataOnly\\Stations.txt";
            StationsArrayLast = 0;

            NamesDictionary = new SortedDictionary<string, int>();
            return;
        } //AllStations(UseForm)
        //*******
        internal void FreeEverything()
        {
            // StationsArray is null only before the first AddStation, so this check lets the
            // method run before any station exists. Each station's forms are released before its
            // slot is cleared.
            if (StationsArray != null)
            {
                for (int I = 0; I < StationsArrayLast; ++I)
                {
                    StationsArray[I].FreeAllForms();
                    StationsArray[I] = null;
                }
            }

            // The arrays themselves are kept, so the next AddStation reuses them at their current
            // size and writes fresh entries from slot 0. SortIndexArray entries are overwritten
            // one by one as stations are added again.
            NamesDictionary.Clear();

            StationsArrayLast = 0;

            return;
        } //FreeEverything()
        //*******
        internal void FreeAllGraphsAndSSheets()
        {
            // Closes the forms of every station but keeps the stations, the dictionary and the
            // sort order. There is no null check on the array, but with StationsArrayLast at 0 the
            // loop body never runs.
            for (int I = 0; I < StationsArrayLast; ++I)
            {
                StationsArray[I].FreeAllForms();
            }

            return;
        } //FreeAllGraphsAndSSheets()
        //*******
        internal string GetStationsString()
        {
            // Names are joined in slot order, not sorted order, with nothing between them. With no
            // stations the result is the empty string.
            string Result = "";
            for (int I = 0; I < StationsArrayLast; ++I)
            {
                Result = Result + StationsArray[I].GetStationName();
            }

            return Result;
        } //GetStationsString()
        //*******
        internal bool AddStation(CysaNiaStation Station)
        {
            // The first call allocates 512 slots for both arrays. If that allocation fails, an
            // error box is shown and false is returned with nothing added.
            if (StationsArray == null)
            {
                StationsArrayLast = 0;
                try
                {
                    StationsArray = new CysaNiaStation[512];
                    SortIndexArray = new int[StationsArray.Length];
                }
                catch (Exception Except)
                {
                    MessageBox.Show("Not enough memory for the Stations arrays.\r\n" +
                        Except.Message, "GeigerGraph",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // The key is the lowercased, trimmed name, so "Alpha " and "alpha" count as the same
            // station.
            string Name = Station.GetStationName().ToLower().Trim();
            // Too-short names are reported and skipped, but true is returned, so callers carry on
            // as if the add had succeeded even though the station is not in the list.
            if (Name.Length < 2)
            {
                MForm.ShowRNMsgStatus("The station name is too short.");
                MForm.ShowRNMsgStatus("Name is: " + Name);
                return true;
            }

            // Names containing this text are skipped without a message, again returning true
            // without adding the station.
            if (Name.Contains("backup server"))
            {
                return true;
            }

            // A duplicate returns false. UpdateFromCPM2Messages and UpdateFromDescriptMessages
            // read false as the signal to drop the line.
            if (NamesDictionary.ContainsKey(Name))
            {
                MForm.ShowRNMsgStatus("Duplicate Station Name not added: " + Name);
                return false;
            }

            // This compares the exact name, with its case and spaces, against the name in the
            // global properties; only an exact match marks the station as the local one.
            if (Station.GetStationName() == MForm.GlobalProps.GetStationName())
            {
                Station.SetIsLocalStation(true);
            }

            // The dictionary entry, the slot and an identity sort position are written together
            // before the count is increased. The new station therefore appears at the end of the
            // current sort order until the next sort.
            NamesDictionary.Add(Name, StationsArrayLast);

            StationsArray[StationsArrayLast] = Station;
            SortIndexArray[StationsArrayLast] = StationsArrayLast;
            ++StationsArrayLast;

            // Grows both arrays by 256 when only one free slot would remain. Example: starting at
            // 512, adding the 511th station makes StationsArrayLast 511; since 511 + 1 >= 512,
            // both arrays become 768 long. If the resize throws, the station is already stored but
            // false is returned.
            if ((StationsArrayLast + 1) >= StationsArray.Length)
            {
                try
                {
                    Array.Resize(ref StationsArray, (StationsArray.Length + 256));
                    Array.Resize(ref SortIndexArray, StationsArray.Length);
                }
                catch (Exception Except)
                {
                    MessageBox.Show("Not enough memory to resize the Stations arrays." + "\r\n" +
                        Except.Message, "GeigerGraph",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        } //AddStation(Station)
        //*******
        internal void UpdateFromCPM2Messages(List<string> CPMList)
        {
            // Each line is tab-separated with the station name first and needs at least 13 fields;
            // shorter lines are skipped without a message. Unknown names create a new station
            // before the line is applied, so this is also how new stations enter the list.
            try
            {
                foreach (string Line
                         in CPMList)
                {
                    string[] Fields = Line.Split('\t');
                    if (Fields.Length < 13)
                    {
                        continue;
                    }

                    // The trimmed name keeps its case and becomes the new station's name, while
                    // the lowercased copy is used as the dictionary key.
                    string OrigName = Fields[0].Trim();
                    string Name = OrigName.ToLower();
                    if (Name.Length < 2)
                    {
                        MForm.ShowRNMsgStatus("Bad name in CPMList.");
                        MForm.ShowRNMsgStatus("Name is: " + Name);
                        continue;
                    }

                    CysaNiaStation Station;
                    if (!NamesDictionary.ContainsKey(Name))
                    {
                        // Create a new station;

                        Station = new CysaNiaStation(MForm, OrigName);
                        // A false return means a duplicate or an allocation failure, and the line
                        // is dropped. When AddStation returns true without storing the station, as
                        // for a name containing "backup server", the update below still runs on
                        // that unregistered object, which is then discarded.
                        if (!AddStation(Station))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        int StatIndex = NamesDictionary[Name];
                        Station = StationsArray[StatIndex];
                    }

                    // The whole line, not the split fields, is passed to the station, which parses
                    // it itself.
                    Station.UpdateCPM2(Line);
                }

                // After the batch the clock is read once; the day value is only recorded here.
                ECTime NowTime = new ECTime();
                NowTime.SetToNow();

                int Day = NowTime.GetLocalDay();
                if (Day != LatestLocalDay)
                {
                    LatestLocalDay = Day;
                }

                int Minute = NowTime.GetLocalMinute();
                // When the local minute differs from the last one seen, every station's current
                // data file is saved with event checks on. Only the first batch in each new minute
                // triggers a save, and after a gap of several minutes the next batch saves once.
                if (Minute != LatestLocalMinute)
                {
                    // New minute;

                    LatestLocalMinute = Minute;

                    SaveCurrentDataFiles(true);
                }
            }
            catch (Exception Except)
            {
                // An exception on any line ends the whole batch, including the minute check, and
                // is only reported in the status area.
                MForm.ShowRNMsgStatus("Error in UpdateFromCPM2Messages.");
                MForm.ShowRNMsgStatus(Except.Message);
            }

            return;
        } //UpdateFromCPM2Messages(CPMList)
        //*******
        internal void UpdateFromDescriptMessages(List<string> DescriptList)
        {
            // Uses the same routing as UpdateFromCPM2Messages but needs only two tab-separated
            // fields and has no per-minute save. Description lines can therefore also create
            // stations.
            try
            {
                foreach (string Line
                         in DescriptList)
                {
                    string[] Fields = Line.Split('\t');
                    if (Fields.Length < 2)
                    {
                        continue;
                    }

                    string OrigName = Fields[0].Trim();
                    string Name = OrigName.ToLower();
                    if (Name.Length < 2)
                    {
                        MForm.ShowRNMsgStatus("Bad name in DescriptList.");
                        MForm.ShowRNMsgStatus("Name is: " + Name);
                        continue;
                    }

                    CysaNiaStation Station;
                    if (!NamesDictionary.ContainsKey(Name))
                    {
                        // Create a new station;

                        Station = new CysaNiaStation(MForm, OrigName);
                        if (!AddStation(Station))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        int StatIndex = NamesDictionary[Name];
                        Station = StationsArray[StatIndex];
                    }

                    // The station parses the full line itself; this method only picks the target.
                    Station.UpdateDescript(Line);
                }
            }
            catch (Exception Except)
            {
                MForm.ShowRNMsgStatus("Error in UpdateFromDescriptMessages.");
                MForm.ShowRNMsgStatus(Except.Message);
            }

            return;
        } //UpdateFromDescriptMessages(DescriptList)
        //*******
        internal void Draw(GeoView View, Graphics DrawGraphics,
            int Height, int Width, 
            bool UseEqualization, PixelArrays Pixels,
            bool ShowAlerts, bool DrawDetailed)
        {
            // Pens, brushes and the font are created once per call and shared by every station
            // drawn. The finally block disposes them even if a station's drawing throws.
            Pen BlackPen = new Pen(Brushes.Black);
            BlackPen.Width = 1.0F;
            BlackPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
            BlackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            Pen RedPen = new Pen(Brushes.Black);
            RedPen.Width = 2.0F;
            RedPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
            RedPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            SolidBrush BlackBrush = new SolidBrush(Color.Black);
            SolidBrush WhiteBrush = new SolidBrush(Color.White);
            SolidBrush YellowBrush = new SolidBrush(Color.Yellow);
            SolidBrush DarkOrangeBrush = new SolidBrush(Color.DarkOrange);
            SolidBrush OrangeBrush = new SolidBrush(Color.Orange);
            // GraphicsUnit.Pixel makes the size 14 a pixel count rather than a point size.
            Font ArialFont = new Font(FontFamily.GenericSansSerif, 14,
                                    FontStyle.Regular, GraphicsUnit.Pixel);

            try
            {
                // Live cutoff for this drawing pass: now plus LiveTimeDelay, in ticks.
                ECTime CurTime = new ECTime();
                CurTime.SetToNow();
                CurTime.AddSeconds(LiveTimeDelay);
                long CurTimeTicks = CurTime.GetTicks();

                bool ShowStationNames = MForm.GlobalProps.GetShowStationNames();

                // Iterates in slot order, so stations added later are drawn over earlier ones
                // where they overlap.
                for (int I = 0; I < StationsArrayLast; ++I)
                {
                    // Demo stations skip the staleness test, so they are drawn whatever their last
                    // transaction time. Other stations are drawn only while their last transaction
                    // is at or after the cutoff.
                    if (!StationsArray[I].GetIsDemo())
                    {
                        if (CurTimeTicks > StationsArray[I].GetLastTransactTimeTicks())
                        {
                            continue;
                        }
                    }

                    // Each call draws one group: stations in alert state when ShowAlerts is true,
                    // and the rest otherwise. Drawing every station therefore takes two calls.
                    if (StationsArray[I].GetIsInAlertState() != ShowAlerts)
                    {
                        continue; // Skip the other one
                    }

                    // DrawDetailed also receives the global show-names setting, which the plain
                    // Draw does not get.
                    if (DrawDetailed)
                    {
                        StationsArray[I].DrawDetailed(View, DrawGraphics,
                            Height, Width, BlackPen, RedPen,
                            BlackBrush, YellowBrush,
                            WhiteBrush, DarkOrangeBrush, OrangeBrush,
                            ArialFont,
                            UseEqualization, Pixels,
                            ShowStationNames);
                    }
                    else
                    {
                        StationsArray[I].Draw(View, DrawGraphics,
                            Height, Width, BlackPen, RedPen,
                            BlackBrush, YellowBrush,
                            WhiteBrush, DarkOrangeBrush, OrangeBrush,
                            ArialFont,
                            UseEqualization, Pixels);
                    }
                }
            }
            finally
            {
                BlackPen.Dispose();
                RedPen.Dispose();
                BlackBrush.Dispose();
                YellowBrush.Dispose();
                WhiteBrush.Dispose();
                DarkOrangeBrush.Dispose();
                OrangeBrush.Dispose();
                ArialFont.Dispose();
            }

            return;
        } //Draw(...)
        //*******
        internal void SortByStationName()
        {
            // Bubble sort on SortIndexArray, ascending by station name and ignoring case,
            // repeating passes until one makes no swap. Example: slots 0, 1 and 2 named "b", "a"
            // and "c": the first pass swaps positions 0 and 1, giving 1, 0, 2, the second pass
            // swaps nothing, and the loop ends. With fewer than two stations the first pass does
            // nothing and ends it.
            while (true)
            {
                bool Swapped = false;
                // Only neighbours in the current order are compared, and only a strictly greater
                // key swaps, so equal keys keep their earlier relative order. The previous sort
                // therefore acts as the tie-breaker for this one, and the same holds for every
                // sort below.
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (0 < String.Compare(
                        StationsArray[SortIndexArray[I]].GetStationName(),
                        StationsArray[SortIndexArray[I + 1]].GetStationName(),
                        true))
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByStationName()
        //*******
        internal void SortByEMail()
        {
            // Ascending by e-mail text, ignoring case, with the same pass-until-no-swap scheme as
            // SortByStationName.
            while (true)
            {
                bool Swapped = false;
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (0 < String.Compare(
                        StationsArray[SortIndexArray[I]].GetEMail(),
                        StationsArray[SortIndexArray[I + 1]].GetEMail(),
                        true))
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByEMail()
        //*******
        internal void SortByTelephone()
        {
            // Ascending by telephone text, ignoring case. Digits are compared as characters, so
            // "10" sorts before "9".
            while (true)
            {
                bool Swapped = false;
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (0 < String.Compare(
                        StationsArray[SortIndexArray[I]].GetTelephone(),
                        StationsArray[SortIndexArray[I + 1]].GetTelephone(),
                        true))
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByTelephone()
        //*******
        internal void SortByPancake()
        {
            // Moves stations whose GetPancake is true after those where it is false. A swap
            // happens only for a true followed by a false, so the previous order is kept within
            // each group.
            while (true)
            {
                bool Swapped = false;
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (StationsArray[SortIndexArray[I]].GetPancake() &&
                        (!StationsArray[SortIndexArray[I + 1]].GetPancake()))
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByPancake()
        //*******
        internal void SortByEnvironment()
        {
            // Ascending by environment text, ignoring case.
            while (true)
            {
                bool Swapped = false;
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (0 < String.Compare(
                        StationsArray[SortIndexArray[I]].GetRNEnvironment(),
                        StationsArray[SortIndexArray[I + 1]].GetRNEnvironment(),
                        true))
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByEnvironment()
        //*******
        internal void SortByPersonMonitoring()
        {
            // Ascending by the person-monitoring text, ignoring case.
            while (true)
            {
                bool Swapped = false;
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (0 < String.Compare(
                        StationsArray[SortIndexArray[I]].GetPersonMonitoring(),
                        StationsArray[SortIndexArray[I + 1]].GetPersonMonitoring(),
                        true))
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByPersonMonitoring()
        //*******
        internal void SortByCity()
        {
            // Ascending by city, ignoring case.
            while (true)
            {
                bool Swapped = false;
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (0 < String.Compare(
                        StationsArray[SortIndexArray[I]].GetCity(),
                        StationsArray[SortIndexArray[I + 1]].GetCity(),
                        true))
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByCity()
        //*******
        internal void SortByState()
        {
            // Ascending by state text, ignoring case.
            while (true)
            {
                bool Swapped = false;
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (0 < String.Compare(
                        StationsArray[SortIndexArray[I]].GetState(),
                        StationsArray[SortIndexArray[I + 1]].GetState(),
                        true))
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByState()
        //*******
        internal void SortByVersionS()
        {
            // Ascending by version string compared as text, so "10.0" sorts before "9.0".
            while (true)
            {
                bool Swapped = false;
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (0 < String.Compare(
                        StationsArray[SortIndexArray[I]].GetVersionS(),
                        StationsArray[SortIndexArray[I + 1]].GetVersionS(),
                        true))
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByVersionS()
        //*******
        internal void SortByGeigerModel()
        {
            // Ascending by Geiger model text, ignoring case.
            while (true)
            {
                bool Swapped = false;
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (0 < String.Compare(
                        StationsArray[SortIndexArray[I]].GetGeigerModel(),
                        StationsArray[SortIndexArray[I + 1]].GetGeigerModel(),
                        true))
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByGeigerModel()
        //*******
        internal void SortByLastConnectTime()
        {
            // Descending: entries swap when the earlier one's last transaction index is smaller,
            // so the most recently heard station comes first.
            while (true)
            {
                bool Swapped = false;
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (StationsArray[SortIndexArray[I]].GetLastTransactTimeIndex() <
                        StationsArray[SortIndexArray[I + 1]].GetLastTransactTimeIndex())
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByLastConnectTime()
        //*******
        internal void SortByUserBaseline()
        {
            // Calls CalculateAllTrends on every station before comparing, then sorts descending by
            // user baseline, largest first.
            CalculateAllTrends();

            while (true)
            {
                bool Swapped = false;
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (StationsArray[SortIndexArray[I]].GetUserBaseline() <
                        StationsArray[SortIndexArray[I + 1]].GetUserBaseline())
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByUserBaseline()
        //*******
        internal void SortByLastBigAverage()
        {
            // Descending by last big average, after the same CalculateAllTrends call.
            CalculateAllTrends();

            while (true)
            {
                bool Swapped = false;
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (StationsArray[SortIndexArray[I]].GetLastBigAverage() <
                        StationsArray[SortIndexArray[I + 1]].GetLastBigAverage())
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByLastBigAverage()
        //*******
        internal void SortByTrend()
        {
            // Descending by latest trend ratio after CalculateAllTrends, so the largest ratio is
            // at position 0; ShowTopStations depends on this order.
            CalculateAllTrends();

            while (true)
            {
                bool Swapped = false;
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (StationsArray[SortIndexArray[I]].GetLatestTrendRatio() <
                        StationsArray[SortIndexArray[I + 1]].GetLatestTrendRatio())
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByTrend()
        //*******
        private void CalculateAllTrends()
        {
            // Calls GetTrendRatio on every station in slot order and ignores the returned value.
            // The three sorts that call this method then compare GetLatestTrendRatio,
            // GetUserBaseline or GetLastBigAverage.
            for (int I = 0; I < StationsArrayLast; ++I)
            {
                StationsArray[I].GetTrendRatio();
            }

            return;
        } //CalculateAllTrends()
        //*******
        internal void SortByLatitude()
        {
            // Descending by latitude, so the northernmost station comes first.
            while (true)
            {
                bool Swapped = false;
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (StationsArray[SortIndexArray[I]].GetLatitude() <
                        StationsArray[SortIndexArray[I + 1]].GetLatitude())
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByLatitude()
        //*******
        internal void SortByLongitude()
        {
            // Descending by longitude, so the largest longitude value comes first.
            while (true)
            {
                bool Swapped = false;
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (StationsArray[SortIndexArray[I]].GetLongitude() <
                        StationsArray[SortIndexArray[I + 1]].GetLongitude())
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByLongitude()
        //*******
        internal void SortByAltitude()
        {
            // Descending by altitude, highest first.
            while (true)
            {
                bool Swapped = false;
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (StationsArray[SortIndexArray[I]].GetAltitude() <
                        StationsArray[SortIndexArray[I + 1]].GetAltitude())
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByAltitude()
        //*******
        internal void SortByCountry()
        {
            // Ascending by country name, ignoring case.
            while (true)
            {
                bool Swapped = false;
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (0 < String.Compare(
                        StationsArray[SortIndexArray[I]].GetCountry(),
                        StationsArray[SortIndexArray[I + 1]].GetCountry(),
                        true))
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByCountry()
        //*******
        internal void SortByOtherCriteria()
        {
            // Ascending by the other-criteria text, ignoring case.
            while (true)
            {
                bool Swapped = false;
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (0 < String.Compare(
                        StationsArray[SortIndexArray[I]].GetOtherCriteria(),
                        StationsArray[SortIndexArray[I + 1]].GetOtherCriteria(),
                        true))
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByOtherCriteria()
        //*******
        internal void SortByLatestCPM()
        {
            // Descending by latest CPM, highest reading first.
            while (true)
            {
                bool Swapped = false;
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (StationsArray[SortIndexArray[I]].GetLatestCPM() <
                        StationsArray[SortIndexArray[I + 1]].GetLatestCPM())
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByLatestCPM()
        //*******
        internal void SortByLatestCPMAvg10()
        {
            // Descending by GetLatestCPMAvg10, largest first.
            while (true)
            {
                bool Swapped = false;
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (StationsArray[SortIndexArray[I]].GetLatestCPMAvg10() <
                        StationsArray[SortIndexArray[I + 1]].GetLatestCPMAvg10())
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByLatestCPMAvg10()
        //*******
        internal void SortByLatestCPMAvg1Hr()
        {
            // Descending by GetLatestCPMAvg1Hr, largest first.
            while (true)
            {
                bool Swapped = false;
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (StationsArray[SortIndexArray[I]].GetLatestCPMAvg1Hr() <
                        StationsArray[SortIndexArray[I + 1]].GetLatestCPMAvg1Hr())
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByLatestCPMAvg1Hr()
        //*******
        internal void SortByLatestCPMTimeIndex()
        {
            // Descending by the time index of the latest CPM, newest first.
            while (true)
            {
                bool Swapped = false;
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (StationsArray[SortIndexArray[I]].GetLatestCPMTimeIndex() <
                        StationsArray[SortIndexArray[I + 1]].GetLatestCPMTimeIndex())
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByLatestCPMTimeIndex()
        //*******
        internal void SortByDateJoined()
        {
            // Descending by original sign-in time index, so the most recently joined station comes
            // first.
            while (true)
            {
                bool Swapped = false;
                for (int I = 0; I < (StationsArrayLast - 1); ++I)
                {
                    if (StationsArray[SortIndexArray[I]].GetOriginalSignInTimeIndex() <
                        StationsArray[SortIndexArray[I + 1]].GetOriginalSignInTimeIndex())
                    {
                        int X = SortIndexArray[I];
                        SortIndexArray[I] = SortIndexArray[I + 1];
                        SortIndexArray[I + 1] = X;
                        Swapped = true;
                    }
                }

                if (!Swapped)
                {
                    break;
                }
            }

            return;
        } //SortByDateJoined()
        //*******
        internal int ShowTopStations(int HowMany)
        {
            // Orders all stations by trend ratio, largest first, so the first HowMany positions
            // hold the strongest trends. The GetSorted accessors see this new order afterwards.
            SortByTrend();

            ECTime CurTime = new ECTime();
            CurTime.SetToNow();
            CurTime.AddSeconds(LiveTimeDelay);
            long CurTimeTicks = CurTime.GetTicks();

            // Horizontal step between graph forms; left positions cycle through 0, 200 and 400.
            const int XVal = 200;

            // Clamped so the loop never reads past the used positions. A HowMany of 0 or less
            // shows nothing and returns 0.
            if (HowMany > StationsArrayLast)
            {
                HowMany = StationsArrayLast;
            }

            int Fix = 0;
            int LeftLocation = 0;

            // Walks the top positions from the lowest-ranked to the highest, so the station with
            // the largest ratio is shown last. Example: with HowMany 4 and all four qualifying,
            // positions 3, 2, 1 and 0 are visited and their forms are placed at 0, 200, 400 and 0.
            for (int I = (HowMany - 1); I >= 0; --I)
            {
                // Simulated stations are never shown here, whatever their ratio.
                if (StationsArray[SortIndexArray[I]].IsSimulation())
                {
                    continue;
                }

                // Only ratios above 1.0 qualify. A skipped station still uses up one of the
                // HowMany positions, so fewer forms may appear than were asked for.
                if (StationsArray[SortIndexArray[I]].GetLatestTrendRatio() <= 1.0)
                {
                    continue;
                }

                // Stations last heard before the live cutoff are skipped; demo stations get no
                // exemption here.
                if (CurTimeTicks > StationsArray[SortIndexArray[I]].GetLastTransactTimeTicks())
                {
                    continue; // Too old;	
                }

                int Rem = (Fix % 3);
                LeftLocation = Rem * XVal;

                StationsArray[SortIndexArray[I]].GetAndShowGraphForm(LeftLocation, true, true);
                ++Fix;
            }

            // Number of graph forms actually shown.
            return Fix;
        } //ShowTopStations(HowMany)
        //*******
        internal ulong GetSortedOriginalSignInTimeIndex(int Index)
        {
            // The GetSorted accessors take a position in the current sort order, not a slot. A
            // position at or past the count returns a fixed out-of-range value instead; here that
            // value is 0.
            if (Index >= StationsArrayLast)
            {
                return 0;
            }

            return StationsArray[SortIndexArray[Index]].GetOriginalSignInTimeIndex();
        } //GetSortedOriginalSignInTimeIndex(Index)
        //*******
        internal int GetSortedUserBaseline(int Index)
        {
            // A position past the end returns 0.
            if (Index >= StationsArrayLast)
            {
                return 0;
            }

            return StationsArray[SortIndexArray[Index]].GetUserBaseline();
        } //GetSortedUserBaseline(Index)
        //*******
        internal string GetSortedVersionS(int Index)
        {
            // A position past the end returns the empty string, as do the other text accessors
            // below.
            if (Index >= StationsArrayLast)
            {
                return "";
            }

            return StationsArray[SortIndexArray[Index]].GetVersionS();
        } //GetSortedVersionS(Index)
        //*******
        internal double GetSortedLastBigAverage(int Index)
        {
            // A position past the end returns -1.0.
            if (Index >= StationsArrayLast)
            {
                return -1.0;
            }

            return StationsArray[SortIndexArray[Index]].GetLastBigAverage();
        } //GetSortedLastBigAverage(Index)
        //*******
        internal string GetSortedEnvironment(int Index)
        {
            if (Index >= StationsArrayLast)
            {
                return "";
            }

            return StationsArray[SortIndexArray[Index]].GetRNEnvironment();
        } //GetSortedEnvironment(Index)
        //*******
        internal string GetSortedPancakeString(int Index)
        {
            if (Index >= StationsArrayLast)
            {
                return "";
            }

            return StationsArray[SortIndexArray[Index]].GetPancakeString();
        } //GetSortedPancakeString(Index)
        //*******
        internal string GetSortedName(int Index)
        {
            if (Index >= StationsArrayLast)
            {
                return "";
            }

            return StationsArray[SortIndexArray[Index]].GetStationName();
        } //GetSortedName(Index)
        //*******
        internal string GetSortedGeigerType(int Index)
        {
            if (Index >= StationsArrayLast)
            {
                return "";
            }

            return StationsArray[SortIndexArray[Index]].GetGeigerType();
        } //GetSortedGeigerType(Index)
        //*******
        internal double GetSortedLatitude(int Index)
        {
            // A position past the end returns -1000.0, which no valid latitude can have.
            if (Index >= StationsArrayLast)
            {
                return -1000.0;
            }

            return StationsArray[SortIndexArray[Index]].GetLatitude();
        } //GetSortedLatitude(Index)
        //*******
        internal double GetSortedLongitude(int Index)
        {
            // Likewise -1000.0 past the end, outside any valid longitude.
            if (Index >= StationsArrayLast)
            {
                return -1000.0;
            }

            return StationsArray[SortIndexArray[Index]].GetLongitude();
        } //GetSortedLongitude(Index)
        //*******
        internal double GetSortedAltitude(int Index)
        {
            if (Index >= StationsArrayLast)
            {
                // A position past the end returns -1000000.0.
                return -1000000.0;
            }

            return StationsArray[SortIndexArray[Index]].GetAltitude();
        } //GetSortedAltitude(Index)
        //*******
        internal string GetSortedPersonMonitoring(int Index)
        {
            if (Index >= StationsArrayLast)
            {
                return "";
            }

            return StationsArray[SortIndexArray[Index]].GetPersonMonitoring();
        } //GetSortedPersonMonitoring(Index)
        //*******
        internal string GetSortedCity(int Index)
        {
            if (Index >= StationsArrayLast)
            {
                return "";
            }

            return StationsArray[SortIndexArray[Index]].GetCity();
        } //GetSortedCity(Index)
        //*******
        internal string GetSortedState(int Index)
        {
            if (Index >= StationsArrayLast)
            {
                return "";
            }

            return StationsArray[SortIndexArray[Index]].GetState();
        } //GetSortedState(Index)
        //*******
        internal string GetSortedCountry(int Index)
        {
            if (Index >= StationsArrayLast)
            {
                return "";
            }

            return StationsArray[SortIndexArray[Index]].GetCountry();
        } //GetSortedCountry(Index)
        //*******
        internal string GetSortedEMail(int Index)
        {
            if (Index >= StationsArrayLast)
            {
                return "";
            }

            return StationsArray[SortIndexArray[Index]].GetEMail();
        } //GetSortedEMail(Index)
        //*******
        internal string GetSortedTelephone(int Index)
        {
            if (Index >= StationsArrayLast)
            {
                return "";
            }

            return StationsArray[SortIndexArray[Index]].GetTelephone();
        } //GetSortedTelephone(Index)
        //*******
        internal string GetSortedOtherCriteria(int Index)
        {
            if (Index >= StationsArrayLast)
            {
                return "";
            }

            return StationsArray[SortIndexArray[Index]].GetOtherCriteria();
        } //GetSortedOtherCriteria(Index)
        //*******
        internal string GetSortedGeigerModel(int Index)
        {
            if (Index >= StationsArrayLast)
            {
                return "";
            }

            return StationsArray[SortIndexArray[Index]].GetGeigerModel();
        } //GetSortedGeigerModel(Index)
        //*******
        internal ulong GetSortedLastTransactTimeIndex(int Index)
        {
            // A position past the end returns 0.
            if (Index >= StationsArrayLast)
            {
                return 0;
            }

            return StationsArray[SortIndexArray[Index]].GetLastTransactTimeIndex();
        } //GetSortedLastTransactTimeIndex(Index)
        //*******
        internal int GetSortedLatestCPM(int Index)
        {
            // A position past the end returns -1, as do the two average accessors below.
            if (Index >= StationsArrayLast)
            {
                return -1;
            }

            return StationsArray[SortIndexArray[Index]].GetLatestCPM();
        } //GetSortedLatestCPM(Index)
        //*******
        internal int GetSortedLatestCPMAvg10(int Index)
        {
            if (Index >= StationsArrayLast)
            {
                return -1;
            }

            return StationsArray[SortIndexArray[Index]].GetLatestCPMAvg10();
        } //GetSortedLatestCPMAvg10(Index)
        //*******
        internal int GetSortedLatestCPMAvg1Hr(int Index)
        {
            if (Index >= StationsArrayLast)
            {
                return -1;
            }

            return StationsArray[SortIndexArray[Index]].GetLatestCPMAvg1Hr();
        } //GetSortedLatestCPMAvg1Hr(Index)
        //*******
        internal ulong GetSortedLatestCPMTimeIndex(int Index)
        {
            // A position past the end returns 0.
            if (Index >= StationsArrayLast)
            {
                return 0;
            }

            return StationsArray[SortIndexArray[Index]].GetLatestCPMTimeIndex();
        } //GetSortedLatestCPMTimeIndex(Index)
        //*******
        internal int GetStationsArrayLast()
        {
            // Number of stations held; positions 0 to this value minus one are valid for the
            // GetSorted accessors.
            return StationsArrayLast;
        } //GetStationsArrayLast()
        //*******
        internal bool SaveCurrentDataFiles(bool UseCheckEvents)
        {
            try
            {
                // Saves in slot order. When UseCheckEvents is set, MForm.CheckEvents runs after
                // each station whose save returned true. An exception stops the loop, leaves the
                // later stations unsaved and shows an error box.
                for (int Index = 0; Index < StationsArrayLast; ++Index)
                {
                    if (StationsArray[Index].SaveCurrentDataFile())
                    {
                        if (UseCheckEvents)
                        {
                            MForm.CheckEvents();
                        }
                    }
                }
                
                return true;
            }
            catch (Exception Except)
            {
                MessageBox.Show("Exception in AllStations.SaveDailyDataFiles(): \r\n" +
                    Except.Message,
                    "GeigerGraph",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        } //SaveCurrentDataFiles(UseCheckEvents)
        //*******
        internal bool SaveToFile(string FileName)
        {
            // An empty name selects the default stations file; SetAllowedByName saves this way.
            if (FileName == "")
            {
                FileName = StationsFileName;
            }

            try
            {
                using (StreamWriter W = new StreamWriter(FileName))
                {
                    // Writes one line per station from GetFileLine, in the current sort order. The
                    // using block disposes the writer, which flushes the file; any exception, such
                    // as a locked file, returns false with no message.
                    for (int I = 0; I < StationsArrayLast; ++I)
                    {
                        string Line = StationsArray[SortIndexArray[I]].GetFileLine();
                        W.WriteLine(Line);
                    }
                }
            }
	        catch (Exception)
	        {
                return false;
	        }

            return true;
        } //SaveToFile(FileName)
        //*******
        internal bool ReadFromFile()
        {
            // The count and dictionary are reset first, so even a missing file leaves the list
            // empty before false is returned. Old array slots are overwritten as new lines are
            // added.
            StationsArrayLast = 0;
            NamesDictionary.Clear();

            if (!File.Exists(StationsFileName))
            {
                return false;
            }

            try
            {
                string Line;
                using(StreamReader Reader = new StreamReader(StationsFileName))
                {
                    // Peek returns -1 at the end of the stream, which ends the loop.
                    while (Reader.Peek() >= 0)
                    {
                        Line = Reader.ReadLine();
                        if (Line == null)
                        {
                            continue;
                        }
                        // Surrounding whitespace is removed before the blank and tab checks.
                        Line = Line.Trim();

                        if (Line == "")
                        {
                            continue;
                        }
                        // Blank lines and lines without a tab cannot be station records and are
                        // skipped.
                        if (!Line.Contains("\t"))
                        {
                            continue;
                        }

                        CysaNiaStation Station = new CysaNiaStation(MForm, "");
                        // Only lines the station accepts are added. AddStation's own checks then
                        // reject duplicates and short names, and its return value is not checked
                        // here.
                        if (Station.SetFromFileString(Line))
                        {
                            AddStation(Station);
                        }
                    }
                }

                // After loading, the display order is by name; AddStation alone would leave it in
                // file order.
                SortByStationName();
            }
	        catch (Exception)
	        {
                return false;
	        }

            return true;
        } //ReadFromFile()
        //*******
        internal CysaNiaStation GetClosest(double Lat, double Long)
        {
            // Picks the nearest live station to the given point, or returns null if none
            // qualifies.
            CysaNiaStation BestStation = null;
            // The starting bound is larger than any real distance in degrees, so the first
            // qualifying station always becomes the best.
            double Least = 10000000;

            ECTime CurTime = new ECTime();
            CurTime.SetToNow();
            CurTime.AddSeconds(LiveTimeDelay);
            long CurTimeTicks = CurTime.GetTicks();

            for (int I = 0; I < StationsArrayLast; ++I)
            {
                // Demo stations are exempt from the live check, as in Draw.
                if (!StationsArray[I].GetIsDemo())
                {
                    if (CurTimeTicks > StationsArray[I].GetLastTransactTimeTicks())
                    {
                        continue;
                    }
                }

                // When simulated stations are hidden in the global settings, stations whose Geiger
                // type is "S" are left out.
                if (!MForm.GlobalProps.GetShowSimulatedStations())
                {
                    if (StationsArray[I].GetGeigerType() == "S")
                    {
                        continue;
                    }
                }

                double SLat = StationsArray[I].GetLatitude();
                double SLong = StationsArray[I].GetLongitude();
                double LatDist = Lat - SLat;
                double LongDist = Long - SLong;
                // Distance is a straight line in degrees, treating latitude and longitude as flat
                // coordinates. Example: the point 45, -93 against a station at 44, -90 gives
                // sqrt(3 * 3 + 1 * 1), about 3.16.
                double Dist = Math.Sqrt((LongDist * LongDist) + (LatDist * LatDist));

                // Strict less-than keeps the earlier slot when two stations are equally close.
                if (Dist < Least)
                {
                    Least = Dist;
                    BestStation = StationsArray[I];
                }
            }

            return BestStation;
        } //GetClosest(Lat, Long)
        //*******
        internal CysaNiaStation FindMaximumCPM()
        {
            // Returns the live station whose Geiger type is not "S" and whose latest CPM is
            // highest. Demo stations get no staleness exemption here.
            CysaNiaStation FoundStation = null;

            ECTime CurTime = new ECTime();
            CurTime.SetToNow();
            CurTime.AddSeconds(LiveTimeDelay);
            long CurTimeTicks = CurTime.GetTicks();

            // Because the search starts at 0, a station must report at least 1 CPM to be chosen;
            // if every live reading is 0 or less, null is returned. Ties keep the earlier slot.
            int Found = 0;
            for (int I = 0; I < StationsArrayLast; ++I)
            {
                if (CurTimeTicks > StationsArray[I].GetLastTransactTimeTicks())
                {
                    continue;
                }

                if (StationsArray[I].GetGeigerType() == "S")
                {
                    continue;
                }

                int CPM = StationsArray[I].GetLatestCPM();
                if (CPM > Found)
                {
                    Found = CPM;
                    FoundStation = StationsArray[I];
                }
            }

            return FoundStation;
        } //FindMaximumCPM()
        //*******
        internal CysaNiaStation FindMinimumCPM()
        {
            CysaNiaStation FoundStation = null;

            ECTime CurTime = new ECTime();
            CurTime.SetToNow();
            CurTime.AddSeconds(LiveTimeDelay);
            long CurTimeTicks = CurTime.GetTicks();

            // Starts high so the first positive reading wins. Readings of 0 or below are ignored,
            // so null comes back when no live station reports a positive CPM.
            int Found = 2000000000;
            for (int I = 0; I < StationsArrayLast; ++I)
            {
                if (CurTimeTicks > StationsArray[I].GetLastTransactTimeTicks())
                {
                    continue;
                }

                if (StationsArray[I].GetGeigerType() == "S")
                {
                    continue;
                }

                int CPM = StationsArray[I].GetLatestCPM();
                if ((CPM > 0) && (CPM < Found))
                {
                    Found = CPM;
                    FoundStation = StationsArray[I];
                }
            }

            return FoundStation;
        } //FindMinimumCPM()
        //*******
        internal List<string> GetNamesList()
        {
            // Collects the names of live stations in slot order.
            List<string> Result = new List<string>();

            ECTime CurTime = new ECTime();
            CurTime.SetToNow();
            CurTime.AddSeconds(LiveTimeDelay);
            // This compares time indexes from GetIndex against GetLastTransactTimeIndex, unlike
            // the tick comparisons elsewhere. A station exactly at the cutoff is included.
            ulong CurTimeIndex = CurTime.GetIndex();

            for (int I = 0; I < StationsArrayLast; ++I)
            {
                if (CurTimeIndex <= StationsArray[I].GetLastTransactTimeIndex())
                {
                    string Name = StationsArray[I].GetStationName();
                    Result.Add(Name);
                }
            }

            return Result;
        } //GetNamesList()
        //*******
        internal List<string> GetPrivateChatNamesList()
        {
            List<string> Result = new List<string>();

            ECTime CurTime = new ECTime();
            CurTime.SetToNow();
            // 7 * 24 * 60 gives 10080 minutes, one week before now.
            CurTime.AddMinutes(-7 * 24 * 60); // 1 week back;
            ulong CurTimeIndex = CurTime.GetIndex();

            for (int I = 0; I < StationsArrayLast; ++I)
            {
                if (CurTimeIndex <= StationsArray[I].GetLatestPrivateChatTimeIndex())
                {
                    // Stations that the old-station check flags are left out, even if they had a
                    // private chat within the week.
                    if (!StationsArray[I].IsOldGeigerGraphStation())
                    {
                        string Name = StationsArray[I].GetStationName();
                        Result.Add(Name);
                    }
                }
            }

            return Result;
        } //GetPrivateChatNamesList()
        //*******
        internal double GetLatestTrendRatioByName(string FindName)
        {
            try
            {
                // Returns 0.0 for short or unknown names and on any exception; otherwise the
                // station's GetLatestTrendRatio is returned as is.
                FindName = FindName.ToLower().Trim();
                if (FindName.Length < 2)
                {
                    return 0.0;
                }

                if (!NamesDictionary.ContainsKey(FindName))
                {
                    return 0.0;
                }

                int Index = NamesDictionary[FindName];
                return StationsArray[Index].GetLatestTrendRatio();
            }
            catch (Exception Except)
            {
                MForm.ShowRNMsgStatus("Error in GetLatestTrendRatioByName().");
                MForm.ShowRNMsgStatus(Except.Message);
                return 0.0;
            }
        } //GetLatestTrendRatioByName(FindName)
        //*******
        internal bool GetAndShowPrivateChatFormByName(string Name)
        {
            // Logged before the name is normalised, so the status line shows the name exactly as
            // passed in.
            MForm.ShowRNMsgStatus("Starting GetAndShowPrivateChatFormByName() for: " + Name);

            try
            {
                // Returns false for a short or unknown name; otherwise returns whatever the
                // station's GetAndShowPrivateChatForm returns.
                Name = Name.ToLower().Trim();
                if (Name.Length < 2)
                {
                    return false;
                }

                if (!NamesDictionary.ContainsKey(Name))
                {
                    return false;
                }

                int Index = NamesDictionary[Name];
                CysaNiaStation Station = StationsArray[Index];

                MForm.ShowRNMsgStatus("Showing private chat screen for: " + Name);
                return Station.GetAndShowPrivateChatForm();
            }
            catch (Exception Except)
            {
                MForm.ShowRNMsgStatus("Error in GetAndShowPrivateChatFormByName().");
                MForm.ShowRNMsgStatus(Except.Message);
                return false;
            }
        } //GetAndShowPrivateChatFormByName(FindName)
        //*******
        internal bool GetAllowChatByName(string Name)
        {
            try
            {
                // Short or unknown names default to true, so chat is allowed unless a known
                // station has chat disabled. An exception returns false instead.
                Name = Name.ToLower().Trim();
                if (Name.Length < 2)
                {
                    return true;
                }

                if (!NamesDictionary.ContainsKey(Name))
                {
                    return true;
                }

                int Index = NamesDictionary[Name];
                CysaNiaStation Station = StationsArray[Index];
                return Station.GetOptionEnableChat();
            }
            catch (Exception Except)
            {
                MForm.ShowRNMsgStatus("Error in GetAllowChatByName().");
                MForm.ShowRNMsgStatus(Except.Message);
                return false;
            }
        } //GetAllowChatByName(Name)
        //*******
        internal bool GetAndShowGraphByName(string Name)
        {
            try
            {
                // The graph form is requested with a left position of 1. True means the station
                // was found and the form was requested without an exception.
                Name = Name.ToLower().Trim();
                if (Name.Length < 2)
                {
                    return false;
                }

                if (!NamesDictionary.ContainsKey(Name))
                {
                    return false;
                }

                int Index = NamesDictionary[Name];
                CysaNiaStation Station = StationsArray[Index];
                Station.GetAndShowGraphForm(1, true, false);

                return true;
            }
            catch (Exception Except)
            {
                MForm.ShowRNMsgStatus("Error in GetAndShowGraphByName().");
                MForm.ShowRNMsgStatus(Except.Message);
                return false;
            }
        } //GetAndShowGraphByName(Name)
        //*******
        internal int GetHowManyActivePrivateChats()
        {
            // Counts the stations whose private chat is active, across all slots.
            int Result = 0;

            for (int I = 0; I < StationsArrayLast; ++I)
            {
                if (StationsArray[I].IsPrivateChatActive())
                {
                    ++Result;
                }
            }

            return Result;
        } //GetHowManyActivePrivateChats()
        //*******
        internal List<string> GetDisallowedNamesList()
        {
            List<string> Result = new List<string>();

            // Collects the names of stations marked as not allowed, in slot order.
            for (int I = 0; I < StationsArrayLast; ++I)
            {
                if (!StationsArray[I].GetAllowed())
                {
                    string Name = StationsArray[I].GetStationName();
                    Result.Add(Name);
                }
            }

            return Result;
        } //GetDisallowedNamesList()
        //*******
        internal bool SetAllowedByName(string Name, bool SetTo)
        {
            try
            {
                // After the flag changes, the whole stations file is rewritten to the default path
                // so the change persists. A failed save is not reported, and true is still
                // returned.
                Name = Name.ToLower().Trim();
                if (Name.Length < 2)
                {
                    return false;
                }

                if (!NamesDictionary.ContainsKey(Name))
                {
                    return false;
                }

                int Index = NamesDictionary[Name];
                CysaNiaStation Station = StationsArray[Index];
                Station.SetAllowed(SetTo);
                
                SaveToFile("");

                return true;
            }
            catch (Exception Except)
            {
                MForm.ShowRNMsgStatus("Error in SetAllowedByName().");
                MForm.ShowRNMsgStatus(Except.Message);
                return false;
            }
        } //SetAllowedByName(Name, SetTo)
        //*******
        internal void ReadAllCurrentDataFiles()
        {
            // Asks every station, in slot order, to load its current data file.
            for (int I = 0; I < StationsArrayLast; ++I)
            {
                StationsArray[I].ReadCurrentDataFile();
            }

            return;
        } //ReadAllCurrentDataFiles()
        //*******
        internal int GetAverageCPM(bool IsEqualized)
        {
            // Averages over live, non-simulated stations. It returns 0 when there are none, so the
            // division below never divides by zero.
            int ActiveCount = GetActiveCount();
            if (ActiveCount == 0)
            {
                return 0;
            }

            ECTime CurTime = new ECTime();
            CurTime.SetToNow();
            CurTime.AddSeconds(LiveTimeDelay);
            long CurTimeTicks = CurTime.GetTicks();

            int Sum = 0;
            for (int I = 0; I < StationsArrayLast; ++I)
            {
                if (CurTimeTicks > StationsArray[I].GetLastTransactTimeTicks())
                {
                    continue;
                }

                if (StationsArray[I].IsSimulation())
                {
                    continue; // Simulated stations are to be ignored;
                }

                // Equalized readings are each rounded before they are summed. Example: a CPM of 30
                // with equalization 1.2 adds 36.
                if (IsEqualized)
                {
                    Sum += (int)Math.Round(
                        StationsArray[I].GetLatestCPM() *
                        StationsArray[I].GetLatestEqualization());
                }
                else
                {
                    Sum += StationsArray[I].GetLatestCPM();
                }
            }

            // Integer division drops the remainder. Example: live readings of 30 and 45 sum to 75,
            // and 75 / 2 gives 37.
            int Result = (Sum / ActiveCount);
            return Result;
        }//GetAverageCPM(IsEqualized)
        //*******
        internal int GetActiveCount()
        {
            // Uses the same filters as the averaging loop in GetAverageCPM: live by the cutoff and
            // not a simulation.
            ECTime CurTime = new ECTime();
            CurTime.SetToNow();
            CurTime.AddSeconds(LiveTimeDelay);
            long CurTimeTicks = CurTime.GetTicks();

            int Result = 0;
            for (int I = 0; I < StationsArrayLast; ++I)
            {
                if (CurTimeTicks > StationsArray[I].GetLastTransactTimeTicks())
                {
                    continue;
                }

                if (StationsArray[I].IsSimulation())
                {
                    continue; // Simulated stations are to be ignored;
                }

                ++Result;
            }

            return Result;
        } //GetActiveCount()
        //*******
        internal int GetActiveTrendCount()
        {
            // Counts live stations whose trend ratio is above 1.0, calling GetTrendRatio on each
            // live one. Unlike GetActiveCount, it does not exclude simulated stations.
            ECTime CurTime = new ECTime();
            CurTime.SetToNow();
            CurTime.AddSeconds(LiveTimeDelay);
            long CurTimeTicks = CurTime.GetTicks();

            int Result = 0;
            for (int I = 0; I < StationsArrayLast; ++I)
            {
                if (CurTimeTicks > StationsArray[I].GetLastTransactTimeTicks())
                {
                    continue;
                }

                // Written as a negated greater-than, so a NaN ratio is skipped as well.
                if (!(StationsArray[I].GetTrendRatio() > 1.0))
                {
                    continue;
                }

                ++Result;
            }

            return Result;
        } //GetActiveTrendCount()
        //*******
        internal void ShowStationOptionsFormByName(string Name)
        {
            // Short or unknown names do nothing. The options dialog is modal and is disposed when
            // it closes.
            Name = Name.ToLower().Trim();
            if (Name.Length < 2)
            {
                return;
            }

            if (!NamesDictionary.ContainsKey(Name))
            {
                return;
            }

            int Index = NamesDictionary[Name];
            CysaNiaStation Station = StationsArray[Index];

            using (StationOptionsForm StatDlg = new StationOptionsForm(MForm, Station))
            {
                StatDlg.ShowDialog();
            }

            return;
        } //ShowStationOptionsFormByName(Name)
        //*******
        internal int GetUnitedStatesStationsCount()
        {
            // Counts live stations whose country string equals "United States" exactly, including
            // case and spacing.
            int Result = 0;

            ECTime CurTime = new ECTime();
            CurTime.SetToNow();
            CurTime.AddSeconds(LiveTimeDelay);
            long CurTimeTicks = CurTime.GetTicks();

            for (int Dex = 0; Dex < StationsArrayLast; ++Dex)
            {
                if (CurTimeTicks > StationsArray[Dex].GetLastTransactTimeTicks())
                {
                    continue;
                }

                if ("United States" == StationsArray[Dex].GetCountry())
                {
                    ++Result;
                }
            }

            return Result;
        } //GetUnitedStatesStationsCount()
        //*******
        internal bool ShowHistoryGraphByName(string Name)
        {
            try
            {
                // Returns true once the station is found and its history graph form requested;
                // returns false for short or unknown names or on an exception.
                Name = Name.ToLower().Trim();
                if (Name.Length < 2)
                {
                    return false;
                }

                if (!NamesDictionary.ContainsKey(Name))
                {
                    return false;
                }

                int Index = NamesDictionary[Name];
                CysaNiaStation Station = StationsArray[Index];
                Station.GetAndShowHistoryGraphForm();

                return true;
            }
            catch (Exception Except)
            {
                MForm.ShowRNMsgStatus("Error in GetAndShowHistoryGraphForm().");
                MForm.ShowRNMsgStatus(Except.Message);
                return false;
            }
        } //ShowHistoryGraphByName(Name)
        //*******
        internal bool ShowHistorySpreadsheetByName(string Name)
        {
            try
            {
                // Same lookup as ShowHistoryGraphByName, but opens the history spreadsheet form.
                Name = Name.ToLower().Trim();
                if (Name.Length < 2)
                {
                    return false;
                }

                if (!NamesDictionary.ContainsKey(Name))
                {
                    return false;
                }

                int Index = NamesDictionary[Name];
                CysaNiaStation Station = StationsArray[Index];
                Station.GetAndShowHistorySpreadSheetForm();

                return true;
            }
            catch (Exception Except)
            {
                MForm.ShowRNMsgStatus("Error in GetAndShowHistorySpreadSheetForm().");
                MForm.ShowRNMsgStatus(Except.Message);
                return false;
            }
        } //ShowHistorySpreadsheetByName(Name)

        internal void AddDemoStations()
        {
            // All existing stations are freed first, so afterwards the list holds only the five
            // demo stations. They are marked as demo, so Draw and GetClosest ignore their
            // transaction times.
            FreeEverything();

            // Add the Demo Stations;

            CysaNiaStation Station = new CysaNiaStation(MForm, "Demo Station 1");
            // Each demo station is configured through SetDemoStation and SetupDemoCPMArray, with
            // the same two CPM arguments, and then added like any other station.
            Station.SetDemoStation(1, 45.00, -93.00, 282,
                "Farmington", "MN", "United States", "", "Inspector Alert", "Indoor", true);
            Station.SetIsDemo(true);
            Station.SetupDemoCPMArray(40, 80);

            // AddStation's checks still apply, so the five demo names must stay distinct after
            // lowercasing.
            AddStation(Station);

            Station = new CysaNiaStation(MForm, "Demo Station 2");
            Station.SetDemoStation(2, 37.2750, -107.8800, 1981.2,
                "Durango", "CO", "United States", "", "The Geiger", "Indoor", false);
            Station.SetIsDemo(true);
            Station.SetupDemoCPMArray(40, 80);

            AddStation(Station);

            Station = new CysaNiaStation(MForm, "Demo Station 3");
            Station.SetDemoStation(3, 38.225385, -77.525166, 18.0,
                "Fredericksburg", "VA", "United States", "", "Inspector EXP+", "Indoor", true);
            Station.SetIsDemo(true);
            Station.SetupDemoCPMArray(40, 80);

            AddStation(Station);

            Station = new CysaNiaStation(MForm, "Demo Station 4");
            Station.SetDemoStation(4, 35.9655, -80.0048, 306,
                "High Point", "NC", "United States", "", "GCA-07 w/ LND 712", 
                "Outdoor", true);
            Station.SetIsDemo(true);
            Station.SetupDemoCPMArray(40, 80);

            AddStation(Station);

            Station = new CysaNiaStation(MForm, "Demo Station 5");
            Station.SetDemoStation(5, 33.619999, -86.609001, 61,
                "Trussville", "AL", "United States", "", "PRM-9000", 
                "Outdoor", true);
            Station.SetIsDemo(true);
            Station.SetupDemoCPMArray(40, 80);

            AddStation(Station);

            return;
        }//AddDemoStations()

        internal void UpdateFromCurrentHistoryMessages(string CPMHistoryLine)
        {
            // The line is the station name, a '$', then the history text; anything after a second
            // '$' is ignored.
            if (CPMHistoryLine == null)
            {
                return;
            }

            string[] Fields = CPMHistoryLine.Split('$');
            if (Fields.Length < 2)
            {
                return;
            }

            // The name is lowercased but not trimmed before the lookup, so surrounding spaces
            // prevent a match.
            string OrigName = Fields[0];
            if (OrigName.Length < 2)
            {
                return;
            }

            string HistoryLines = Fields[1];

            try
            {
                string Name = OrigName.ToLower();
                // Unlike the CPM and description updates, unknown names are ignored rather than
                // creating a station.
                if (!NamesDictionary.ContainsKey(Name))
                {
                    return;
                }

                int Index = NamesDictionary[Name];
                CysaNiaStation Station = StationsArray[Index];

                Station.UpdateCurrentHistoryLine(HistoryLines);
            }
            catch (Exception Except)
            {
                MForm.ShowRNMsgStatus("Error in UpdateFromCurrentHistoryMessages.");
                MForm.ShowRNMsgStatus(Except.Message);
            }

            return;
        }//UpdateFromCurrentHistoryMessages(CPMHistoryLine)

        internal bool CanDownloadHourlyHistoryDataByName(string SName)
        {
            // No trim or length check is done here; an unknown name returns false.
            SName = SName.ToLower();
            if (!NamesDictionary.ContainsKey(SName))
            {
                return false;
            }

            int Index = NamesDictionary[SName];
            return StationsArray[Index].GetStationHourlyHistoryData().CanDownloadNewData();
        }//CanDownloadHourlyHistoryDataByName

        internal void SetHourlyHistoryGraphIsToShow(bool SetTo)
        {
            // Stored and passed to stations with each later hourly history update.
            HourlyHistoryGraphIsToShow = SetTo;
        }//SetHourlyHistoryGraphIsToShow(bool SetTo)

        internal void UpdateFromHourlyHistoryMessages(string HistoryLine)
        {
            if (HistoryLine == null)
            {
                return;
            }

            string[] Fields = HistoryLine.Split('$');
            if (Fields.Length < 2)
            {
                return;
            }

            // Same format and lookup as UpdateFromCurrentHistoryMessages, with the show flag
            // passed to the station as well.
            string OrigName = Fields[0];
            if (OrigName.Length < 2)
            {
                return;
            }

            string HistoryLines = Fields[1];

            try
            {
                string Name = OrigName.ToLower();
                if (!NamesDictionary.ContainsKey(Name))
                {
                    return;
                }

                int Index = NamesDictionary[Name];
                CysaNiaStation Station = StationsArray[Index];

                Station.UpdateHourlyHistoryLine(HistoryLines, HourlyHistoryGraphIsToShow);
            }
            catch (Exception Except)
            {
                MForm.ShowRNMsgStatus("Error in UpdateFromHourlyHistoryMessages.");
                MForm.ShowRNMsgStatus(Except.Message);
            }

            return;
        }//UpdateFromHourlyHistoryMessages(CPMHistoryLine)

        internal void ConvertToDailyFiles()
        {
            // Each station's history data converts itself, in slot order.
            for (int I = 0; I < StationsArrayLast; ++I)
            {
                StationsArray[I].GetStationHistoryData().ConvertToDailyFiles();
            }
        }//ConvertToDailyFiles()

        internal void UpdateDailyFileLineByName(string FindName, string DailyLine)
        {
            try
            {
                // Same lookup as the other by-name methods; short or unknown names are ignored,
                // and exceptions are only reported.
                FindName = FindName.ToLower().Trim();
                if (FindName.Length < 2)
                {
                    return;
                }

                if (!NamesDictionary.ContainsKey(FindName))
                {
                    return;
                }

                int Index = NamesDictionary[FindName];
                StationsArray[Index].UpdateDailyFileLine(DailyLine);
            }
            catch (Exception Except)
            {
                MForm.ShowRNMsgStatus("Error in UpdateDailyFileLineByName().");
                MForm.ShowRNMsgStatus(Except.Message);
            }

            return;
        } //UpdateDailyFileLineByName(FindName, DailyLine)

        internal List<string> GetOptionStatusList()
        {
            // Builds a text report in six groups, each a heading followed by the matching station
            // names indented two spaces, with a single-space line between groups.
            List<string> Result = new List<string>();

            Result.Add("Stations with alerts disabled:");
            for (int I = 0; I < StationsArrayLast; ++I)
            {
                if (!StationsArray[I].GetOptionEnableAlerts())
                {
                    Result.Add("  " +  StationsArray[I].GetStationName());
                }
            }

            Result.Add(" ");
            Result.Add("Stations with CPM disabled:");
            Result.Add("(Disabling CPM disables alerts.)");
            for (int I = 0; I < StationsArrayLast; ++I)
            {
                if (!StationsArray[I].GetOptionEnableCPMData())
                {
                    Result.Add("  " + StationsArray[I].GetStationName());
                }
            }

            Result.Add(" ");
            Result.Add("Stations with Chat disabled:");
            for (int I = 0; I < StationsArrayLast; ++I)
            {
                if (!StationsArray[I].GetOptionEnableChat())
                {
                    Result.Add("  " + StationsArray[I].GetStationName());
                }
            }

            Result.Add(" ");
            Result.Add("Stations that are completely disallowed:");
            for (int I = 0; I < StationsArrayLast; ++I)
            {
                if (!StationsArray[I].GetAllowed())
                {
                    Result.Add("  " + StationsArray[I].GetStationName());
                }
            }

            Result.Add(" ");
            Result.Add("Stations with individualized alert options:");
            for (int I = 0; I < StationsArrayLast; ++I)
            {
                if (StationsArray[I].GetEnableAlertOptionsForThisStation())
                {
                    Result.Add("  " + StationsArray[I].GetStationName());
                }
            }

            Result.Add(" ");
            Result.Add("Stations with individualized max hours on graph:");
            for (int I = 0; I < StationsArrayLast; ++I)
            {
                // A max-hours value of 1 or more counts as individualized; stations with lower
                // values are not listed.
                if (StationsArray[I].GetOptionMaxHoursOnGraph() >= 1)
                {
                    Result.Add("  " + StationsArray[I].GetStationName());
                }
            }

            Result.Add(" ");

            return Result;
        } //GetOptionStatusList()

        internal void SetAllCenterMapButtonsToCleared()
        {
            // Clears the centre-map button state on every station.
            for (int I = 0; I < StationsArrayLast; ++I)
            {
                StationsArray[I].SetCenterMapButtonsToCleared();
            }

            return;
        }
    } //class AllStations
} //namespace TelvoTor
