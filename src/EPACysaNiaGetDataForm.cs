/*
 * Downloads the EPA Envirofacts ERM result, analysis and sample tables as CSV files of 2000 rows
 * each, then joins them into one tab-separated file of gross alpha and beta readings with city and
 * state, sorted by date. Each download first fetches the table's row count through HttpForm1 and a
 * one-second polling timer, and a ten-second timer then asks for successive row ranges, rotating
 * among four GetHttpForm instances. Conversion reads the analysis and sample files before the
 * result files, because each result row is resolved through the dictionaries they fill and the
 * built-in analyte and location tables. Escape sets a cancel flag that long loops poll through
 * CheckEvents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TelvoTor
{
    public partial class EPACysaNiaGetDataForm : Form
    {
        /// <summary>
        /// Owning main form; every file path here is built from its data directory, and it is
        /// handed to each GetHttpForm that CheckOpenHttpForms creates.
        /// </summary>
        MainForm MForm;
        /// <summary>
        /// Set by the Escape handler and read by CheckEvents. Only the conversion menu handlers
        /// clear it, so once Escape is pressed every loop that polls CheckEvents stops at its next
        /// check until a conversion is started again.
        /// </summary>
        bool Cancelled;

        /// <summary>
        /// Four download forms used as rotating slots by the row-range timers, chosen by TimerCount
        /// &amp; 3, so up to four transfers can overlap. HttpForm1 also fetches the table counts.
        /// They are created or replaced by CheckOpenHttpForms and released by FreeEverything.
        /// </summary>
        GetHttpForm HttpForm1;
        GetHttpForm HttpForm2;
        GetHttpForm HttpForm3;
        GetHttpForm HttpForm4;

        /// <summary>
        /// ERMResultRecordsCount is the first row of the next range to request and grows by 2000
        /// per tick; nothing in this form resets it, so starting the result download a second time
        /// continues after the last requested range. ERMResultTimerCount numbers the output files
        /// and picks the download slot.
        /// </summary>
        int ERMResultRecordsCount;
        int ERMResultTimerCount;

        /// <summary>
        /// Same roles as the result counters, for the ERM analysis table; they advance only in
        /// GetAnalysisTimer_Tick.
        /// </summary>
        int ERMAnalysisRecordsCount;
        int ERMAnalysisTimerCount;

        /// <summary>
        /// Same roles as the result counters, for the ERM sample table; they advance only in
        /// GetERMSampleDataTimer_Tick.
        /// </summary>
        int ERMSampleRecordsCount;
        int ERMSampleTimerCount;

        /// <summary>
        /// Joined output records in the order they were read. Only the first NewResultArrayLast
        /// entries are valid. SortIndexArray always has the same length and holds the positions of
        /// those records; sorting reorders these positions, not the records.
        /// </summary>
        internal EPANewResult[] NewResultArray;
        int[] SortIndexArray;
        internal int NewResultArrayLast;

        SortedDictionary<string, int> ERMResultDictionary;
        /// <summary>
        /// Analyte table keyed by the analyte ID from column 2 of a result row, and location table
        /// keyed by the location number from column 4 of a sample row. Both are filled once, in the
        /// constructor.
        /// </summary>
        SortedDictionary<string, EPAAnalyte> AnalyteDictionary;
        SortedDictionary<int, EPAERMLocation> LocationDictionary;
        /// <summary>
        /// SampleDictionary maps a sample number to its sample row, and AnalysisDictionary maps an
        /// analysis number to its sample number. Both are filled from downloaded files, and this
        /// form only adds or overwrites entries, so repeated conversions keep earlier entries.
        /// </summary>
        Dictionary<int, EPAERMSample> SampleDictionary;
        Dictionary<int, int> AnalysisDictionary;

        /// <summary>
        /// Row counts parsed from each table's COUNT reply. The chunk timers stop once the next
        /// start row is past this value. Each stays 0 until its count has been read successfully.
        /// </summary>
        int HighestERMResultRow;
        int HighestERMAnalysisRow;
        int HighestERMSampleRow;

        // ----------------------------------------------------------------
        private EPACysaNiaGetDataForm()
        {
            // Parameterless constructor for the designer only. It leaves MForm and every
            // dictionary null, so neither the download path nor the conversion path can run on an
            // instance built this way.
            InitializeComponent();
        }

        // ----------------------------------------------------------------
        internal EPACysaNiaGetDataForm(MainForm UseForm)
        {
            // Builds the menu, text box and timers. The instance must be built this way before the
            // fields below are touched.
            InitializeComponent();

            MForm = UseForm;
            // The separate analysis and sample conversion items are hidden. Their work runs as the
            // first two steps of the result conversion, which needs both dictionaries filled.
            doERMAnalysisConversionToolStripMenuItem.Visible = false;
            doERMSampleConversionToolStripMenuItem.Visible = false;

            // The dictionaries must exist before AddEPAAnalytes and AddLocations fill them below,
            // and before any conversion adds sample or analysis entries.
            ERMResultDictionary = new SortedDictionary<string, int>();
            AnalyteDictionary = new SortedDictionary<string, EPAAnalyte>();
            LocationDictionary = new SortedDictionary<int, EPAERMLocation>();
            AnalysisDictionary = new Dictionary<int, int>();
            SampleDictionary = new Dictionary<int, EPAERMSample>();

            AddEPAAnalytes();
            AddLocations();
        }

        // ----------------------------------------------------------------
        internal void FreeEverything()
        {
            // Disposes each download form that exists and clears its field. CheckOpenHttpForms
            // treats a null field like a disposed one and creates a fresh form on the next
            // download request.
            if (HttpForm1 != null)
            {
                HttpForm1.Dispose();
                HttpForm1 = null;
            }

            if (HttpForm2 != null)
            {
                HttpForm2.Dispose();
                HttpForm2 = null;
            }

            if (HttpForm3 != null)
            {
                HttpForm3.Dispose();
                HttpForm3 = null;
            }

            if (HttpForm4 != null)
            {
                HttpForm4.Dispose();
                HttpForm4 = null;
            }
        }

        // ----------------------------------------------------------------
        internal bool CheckEvents()
        {
            // Pumps queued window messages while a long loop holds the UI thread. Through this,
            // Escape reaches the KeyDown handler (KeyPreview is on, so the form sees keys first)
            // and timer ticks can run. A false result tells the caller to stop.
            Application.DoEvents();//Let windows process events.
            if (Cancelled) return (false);
            return (true);
        }

        // ----------------------------------------------------------------
        internal void ShowStatus(string Status)
        {
            // Keeps the log bounded. Once the text passes 160,000 characters the box is emptied
            // before the next line is appended, so all earlier lines are lost at once rather than
            // trimmed.
            if (MainTextBox.Text.Length > 160000)
            {
                MainTextBox.Text = "";
            }
            MainTextBox.AppendText(Status + "\r\n");
        }

        // ----------------------------------------------------------------
        internal bool AddERMResultRecord(EPANewResult Rec)
        {
            // Appends one joined record and reports false only when the arrays cannot be allocated
            // or grown, which makes ReadOneERMResultDataFile abandon its file. The units string is
            // cleaned here even though the caller copied it from an already parsed field.
            Rec.UnitsOfMeasureInSI = Utility.GetCleanUnicodeString(Rec.UnitsOfMeasureInSI, 1000);

            // The arrays are allocated on first use with 512 * 1024 = 524,288 slots each. Later
            // conversions reuse them, because the result conversion only resets
            // NewResultArrayLast.
            if (NewResultArray == null)
            {
                NewResultArrayLast = 0;
                try
                {
                    NewResultArray = new EPANewResult[512 * 1024];
                    SortIndexArray = new int[NewResultArray.Length];
                }
                catch (Exception exc)
                {
                    ShowStatus("Not enough memory for the EPA Result arrays.");
                    ShowStatus(exc.Message);
                    return (false);
                }
            }

            // Writing the identity position on every add matters. A rerun starts again at 0 in
            // arrays that still hold the previous run's sorted permutation, and this line restores
            // each slot before SortByTimeIndex runs.
            NewResultArray[NewResultArrayLast] = Rec;
            SortIndexArray[NewResultArrayLast] = NewResultArrayLast;
            ++NewResultArrayLast;
            // Growth keeps at least one free slot. With 524,288 slots, storing record number
            // 524,287 (index 524,286) makes NewResultArrayLast 524,287; plus 1 equals the length,
            // so both arrays grow to 1,048,576 before the next write.
            if (NewResultArrayLast + 1 >= NewResultArray.Length)
            {
                try
                {
                    // The index array is resized to the new record-array length so the two stay
                    // the same size. A failure here returns false with the record already stored
                    // and counted.
                    Array.Resize<EPANewResult>(ref NewResultArray, NewResultArray.Length + 512 * 1024);
                    Array.Resize<int>(ref SortIndexArray, NewResultArray.Length);
                }
                catch (Exception exc)
                {
                    ShowStatus("Not enough memory to resize the EPA ERM Result arrays.");
                    ShowStatus(exc.Message);
                    return (false);
                }
            }

            return (true);
        }

        // ----------------------------------------------------------------
        private void ProcessOneDirectoryForERMResultFiles()
        {
            // Reads every file named ERM_RESULT*.txt in the EPA data folder. The count file
            // ERMResultTableCount.txt has no underscore after ERM and does not match. Escape stops
            // before the next file. A file that fails to read reports in the status box and the
            // loop continues.
            ECTime CToday = new ECTime();
            CToday.SetToNow();

            try
            {
                // Same folder the download timers write to, so the reader picks up every chunk
                // saved so far.
                string DataDir = MForm.GetMainDataDirectoryFixed() + @"RawData\EPAData\";
                string[] Files = Directory.GetFiles(DataDir, "ERM_RESULT*.txt");
                int i = 1;
                foreach (string File in Files)
                {
                    ++i;
                    if (!CheckEvents()) return;

                    // The order of the files does not matter for the output, because
                    // SortByTimeIndex orders the records by date afterwards.
                    ReadOneERMResultDataFile(File);
                }
            }
            catch (Exception exc)
            {
                // Reached when the folder cannot be listed, for example when it does not exist.
                // Errors inside a single file are caught in ReadOneERMResultDataFile and do not
                // land here.
                MessageBox.Show("There was an error reading the files: " + exc.Message, "GeigerGraph", MessageBoxButtons.OK);
            }
        }

        // ----------------------------------------------------------------
        internal bool ReadOneERMResultDataFile(string InFile)
        {
            // Parses one result CSV chunk. It keeps only ALPHA and BETA rows that can be resolved
            // through analysis, sample, location and analyte tables, and adds each resolved row to
            // NewResultArray. It returns false when the file is missing, on Escape, on a read
            // error, or when storage fails.
            if (!File.Exists(InFile)) return (false);

            ShowStatus(" ");
            ShowStatus("Reading: " + InFile);

            char[] SplitArray = new char[] { ',' };
            try
            {
                using (StreamReader sr = new StreamReader(InFile))
                {
                    int j = 0;
                    // Peek returns -1 at end of stream, so every line is read, including a final
                    // line with no line break.
                    while (sr.Peek() >= 0)
                    {
                        ++j;
                        if ((j & 4095) == 0)
                        {
                            if (!CheckEvents()) return (false);
                        }

                        string Line = sr.ReadLine();
                        // Skips blank or comma-free lines and the header row, which is recognised
                        // by its ERM_RESULT.ANA_NUM column name.
                        if (Line.Contains(",") && (!Line.Contains("ERM_RESULT.ANA_NUM")))
                        {
                            // Quoted decimals without a leading zero become parseable. For example
                            // "\".25\"" turns into 0.25" and then 0.25, and "\"-.3\"" skips the
                            // first replacement, becomes -0.3", then -0.3. The third replacement
                            // removes all remaining quotes.
                            Line = Line.Replace("\".", "0.");
                            Line = Line.Replace("\"-.", "-0.");
                            Line = Line.Replace("\"", "");

                            // Split on every comma. Column 11 (units in SI) is the highest index
                            // read, so a row needs at least 12 fields; shorter rows log a message
                            // and are skipped.
                            string[] SplitResult = Line.Split(SplitArray);
                            if (SplitResult.Length < 12)
                            {
                                ShowStatus("Line was too short.");
                            }
                            else
                            {
                                EPAERMResult CRecord = new EPAERMResult();
                                try
                                {
                                    // A non-numeric analysis number skips the row silently. The
                                    // continue goes to the next line of the file.
                                    CRecord.AnalysisNumber = int.Parse(SplitResult[0]);
                                }
                                catch (Exception) { continue; }
                                // Field map used below: 0 analysis number, 1 result ID, 2 analyte
                                // ID, 3 amount, 6 units, 7 date, 8 amount in SI, 11 units in SI.
                                CRecord.ResultID = SplitResult[1].Trim();
                                CRecord.AnalyteID = SplitResult[2].Trim();
                                // Only the two gross analytes are processed. Rows for every other
                                // analyte are dropped without a message, even though the analyte
                                // table lists them.
                                if ((CRecord.AnalyteID == "ALPHA") || (CRecord.AnalyteID == "BETA"))
                                {
                                    CRecord.ResultAmount = SplitResult[3].Trim();
                                    CRecord.UnitsOfMeasure = SplitResult[6].Trim();
                                    string EDate = SplitResult[7].Trim();
                                    // An unparseable or pre-1951 date gives 0 here. The row is
                                    // still kept, and a 0 index sorts before every real date.
                                    CRecord.TimeIndex = GetTimeIndexFromEPADate(EDate);
                                    CRecord.ResultAmountInSI = SplitResult[8].Trim();
                                    CRecord.UnitsOfMeasureInSI = SplitResult[11].Trim();

                                    // ResultAmountInSI is not cleaned, because it is parsed as a
                                    // number further down.
                                    CRecord.ResultID = Utility.GetCleanUnicodeString(CRecord.ResultID, 1000);
                                    CRecord.AnalyteID = Utility.GetCleanUnicodeString(CRecord.AnalyteID, 1000);
                                    CRecord.ResultAmount = Utility.GetCleanUnicodeString(CRecord.ResultAmount, 1000);
                                    CRecord.UnitsOfMeasure = Utility.GetCleanUnicodeString(CRecord.UnitsOfMeasure, 1000);

                                    EPANewResult NewRecord = new EPANewResult();
                                    int SampleNumber = 0;
                                    try
                                    {
                                        // Join step 1: analysis number to sample number. The
                                        // dictionary indexer throws on a missing key, so the catch
                                        // turns a missing key into a status line and skips the
                                        // row. This only works if DoAnalysisConversion ran first.
                                        SampleNumber = AnalysisDictionary[CRecord.AnalysisNumber];
                                    }
                                    catch (Exception)
                                    {
                                        ShowStatus("No sample number for: " + CRecord.AnalysisNumber.ToString());
                                        continue;
                                    }

                                    EPAERMSample NewSample;
                                    try
                                    {
                                        // Join step 2: sample number to sample row, filled by
                                        // DoSampleConversion. A miss logs the sample number and
                                        // skips the row.
                                        NewSample = SampleDictionary[SampleNumber];
                                    }
                                    catch (Exception)
                                    {
                                        ShowStatus("No sample record for: " + SampleNumber.ToString());
                                        continue;
                                    }

                                    EPAERMLocation NewLocation;
                                    try
                                    {
                                        // Join step 3: the sample's location number to the fixed
                                        // table from AddLocations. A location number not in that
                                        // table logs a message and drops the row.
                                        NewLocation = LocationDictionary[NewSample.LocationNumber];
                                    }
                                    catch (Exception)
                                    {
                                        ShowStatus("No location record for: " + NewSample.LocationNumber.ToString());
                                        continue;
                                    }

                                    // Only the city and state of the location reach the output.
                                    // Station and SurfaceWaterSource are not used.
                                    NewRecord.StateAbbrev = NewLocation.StateAbbrev;
                                    NewRecord.CityName = NewLocation.CityName;

                                    EPAAnalyte NewAnalyte;
                                    try
                                    {
                                        // Join step 4: analyte ID to analyte record. ALPHA and
                                        // BETA are both in the fixed table, so this lookup
                                        // succeeds for every row that gets this far.
                                        NewAnalyte = AnalyteDictionary[CRecord.AnalyteID];
                                    }
                                    catch (Exception)
                                    {
                                        ShowStatus("No analyte record for: " + CRecord.AnalyteID);
                                        continue;
                                    }

                                    // Both ALPHA and BETA names contain "Gross", so the test
                                    // passes for them, and removing it and trimming leaves "Alpha"
                                    // or "Beta" for the output file.
                                    if (NewAnalyte.AnalyteName.Contains("Gross"))
                                    {
                                        NewRecord.AnalyteName = NewAnalyte.AnalyteName.Replace("Gross", "");
                                        NewRecord.AnalyteName = NewRecord.AnalyteName.Trim();

                                        NewRecord.TimeIndex = CRecord.TimeIndex;
                                        // The amount is parsed with the invariant culture, so a
                                        // '.' decimal point works whatever the system locale. An
                                        // unparseable amount drops the row silently.
                                        string SampleAmount = CRecord.ResultAmountInSI.Replace(",", "");
                                        try
                                        {
                                            NewRecord.ResultAmountInSI = double.Parse(SampleAmount, System.Globalization.CultureInfo.InvariantCulture);
                                        }
                                        catch (Exception)
                                        {
                                            continue;
                                        }
                                        NewRecord.UnitsOfMeasureInSI = CRecord.UnitsOfMeasureInSI;

                                        // A storage failure stops the whole file with false. Any
                                        // later rows in this file are not read.
                                        if (!AddERMResultRecord(NewRecord)) return (false);
                                    }
                                }
                            }
                        }
                    }
                }

                // True means the file was read to the end; individual skipped rows do not change
                // the result.
                return (true);
            }
            catch (Exception exc)
            {
                // An exception while opening or reading ends this file. The directory loop goes on
                // to the next file.
                ShowStatus("Error: Could not read the ERM Result data file.");
                ShowStatus(exc.Message);
                return (false);
            }
        }

        // ----------------------------------------------------------------
        private ulong GetTimeIndexFromEPADate(string EDate)
        {
            // Turns an EPA date of the form DD-MON-YY into an ECTime index, or 0 when it cannot.
            // For example, "15-MAR-86" gives day 15, month 3 and year 1986, and "07-JUN-11" gives
            // year 2011.
            int Month = 0;
            int Day = 0;
            int Year = 0;

            string[] SplitArray = EDate.Split('-');
            // Fewer than three dash-separated parts returns 0. Extra parts after the year are
            // ignored.
            if (SplitArray.Length < 3) return (0);

            string M = SplitArray[1];
            // Month names must match the upper-case three-letter forms exactly; "Mar" or "03"
            // leaves Month at 0 and returns 0.
            if (M == "JAN") Month = 1;
            if (M == "FEB") Month = 2;
            if (M == "MAR") Month = 3;
            if (M == "APR") Month = 4;
            if (M == "MAY") Month = 5;
            if (M == "JUN") Month = 6;
            if (M == "JUL") Month = 7;
            if (M == "AUG") Month = 8;
            if (M == "SEP") Month = 9;
            if (M == "OCT") Month = 10;
            if (M == "NOV") Month = 11;
            if (M == "DEC") Month = 12;
            if (Month == 0) return (0);

            try
            {
                // The year part is parsed as an integer, and a non-numeric value returns 0.
                Year = int.Parse(SplitArray[2]);
            }
            catch (Exception)
            {
                return (0);
            }
            // Two-digit pivot: 00 to 49 map to 2000 to 2049, and 50 to 99 map to 1950 to 1999. A
            // four-digit year is treated the same way, so 1986 becomes 3886.
            if (Year < 50)
            {
                Year += 2000;
            }
            else
            {
                Year += 1900;
            }

            try
            {
                // The day is parsed after the year, and a bad day returns 0. The day's range is
                // not checked here.
                Day = int.Parse(SplitArray[0]);
            }
            catch (Exception)
            {
                return (0);
            }

            ECTime CT = new ECTime();
            // The time of day is fixed at 01:01:01 local, so every record on a date gets the same
            // index and sorting only orders by day.
            CT.SetFromLocalValues(Year, Month, Day, 1, 1, 1);
            // Only years after 1950 are accepted. "01-JAN-50" maps to 1950 and returns 0.
            if (CT.GetLocalYear() > 1950)
            {
                return (CT.GetIndex());
            }
            return (0);
        }

        // ----------------------------------------------------------------
        private void CheckOpenHttpForms()
        {
            // Makes sure all four download slots are usable. Each is created when null, or
            // recreated when it has been disposed. Existing live forms are kept, along with any
            // transfer they are running.
            if (HttpForm1 == null)
            {
                HttpForm1 = new GetHttpForm(MForm);
            }
            else
            {
                if (HttpForm1.IsDisposed)
                {
                    HttpForm1 = new GetHttpForm(MForm);
                }
            }

            if (HttpForm2 == null)
            {
                HttpForm2 = new GetHttpForm(MForm);
            }
            else
            {
                if (HttpForm2.IsDisposed)
                {
                    HttpForm2 = new GetHttpForm(MForm);
                }
            }

            if (HttpForm3 == null)
            {
                HttpForm3 = new GetHttpForm(MForm);
            }
            else
            {
                if (HttpForm3.IsDisposed)
                {
                    HttpForm3 = new GetHttpForm(MForm);
                }
            }

            if (HttpForm4 == null)
            {
                HttpForm4 = new GetHttpForm(MForm);
            }
            else
            {
                if (HttpForm4.IsDisposed)
                {
                    HttpForm4 = new GetHttpForm(MForm);
                }
            }
        }

        // ----------------------------------------------------------------
        private void GetDataTimer_Tick(object sender, EventArgs e)
        {
            // Each ten-second tick requests the next 2000 rows of the result table until the start
            // row passes the table count. For a count of 5000, ticks request 0:1999, 2000:3999 and
            // 4000:5999, and the fourth tick stops the timer.
            if (ERMResultRecordsCount > HighestERMResultRow)
            {
                GetERMResultDataTimer.Stop();
                ShowStatus("Done with EPA ERM Result data.");
                return;
            }

            // A slot may have been disposed through FreeEverything while the timer was running, so
            // the slots are checked on every tick.
            CheckOpenHttpForms();

            ECTime CT = new ECTime();
            CT.SetToNow();

            // Counting starts from 1 on the first tick. The value numbers the file and picks the
            // slot below.
            ++ERMResultTimerCount;
            ShowStatus("Getting data file: " + ERMResultTimerCount.ToString("N0") +
                " at " + CT.ToLocalTimeString());

            // Files are named ERM_RESULT1.txt, ERM_RESULT2.txt and so on, which is the pattern
            // ProcessOneDirectoryForERMResultFiles reads back.
            string FileName = MForm.GetMainDataDirectoryFixed() + @"RawData\EPAData\" + "ERM_RESULT" + ERMResultTimerCount.ToString() + ".txt";

            // The row range in the request is inclusive at both ends: a start of 2000 asks for
            // rows 2000 through 3999, exactly 2000 rows.
            int LocalHighRecord = ERMResultRecordsCount + 1999;
            string URL = "http://iaspub.epa.gov/enviro/efservice/ERM_RESULT/ROWS/" + ERMResultRecordsCount.ToString() + ":" +
                LocalHighRecord.ToString() + "/CSV";
            // The counter advances before the request is issued. The stop test at the top of the
            // method compares the start of the next range with the table count.
            ERMResultRecordsCount += 2000;

            // We only have 4 timer "slots".
            if ((ERMResultTimerCount & 3) == 0)
            {
                // Slot selection: tick 1 uses HttpForm2, ticks 2 and 3 use HttpForm3 and
                // HttpForm4, and tick 4 uses HttpForm1. Each slot is reused every fourth tick,
                // forty seconds after its previous request.
                HttpForm1.StartHttp(URL, FileName, false);
            }
            if ((ERMResultTimerCount & 3) == 1)
            {
                HttpForm2.StartHttp(URL, FileName, false);
            }
            if ((ERMResultTimerCount & 3) == 2)
            {
                HttpForm3.StartHttp(URL, FileName, false);
            }
            if ((ERMResultTimerCount & 3) == 3)
            {
                HttpForm4.StartHttp(URL, FileName, false);
            }
        }

        // ----------------------------------------------------------------
        private void AddEPAAnalytes()
        {
            // Fills the analyte table used by the result join and ShowAnalytes. Record is a value
            // type (it is declared without new), so each indexer assignment stores a copy, and the
            // same variable can be refilled for every entry.
            EPAAnalyte Record;

            // Each entry sets all four fields before it is stored. A repeated ID would replace the
            // earlier entry, because the indexer overwrites.
            Record.AnalyteID = "AC228";
            Record.HalfLife = 6.13f;
            Record.HalfLifeUnits = 'H';
            Record.AnalyteName = "Actinium-228";
            AnalyteDictionary[Record.AnalyteID] = Record;

            // One of the two IDs the result reader accepts. Its name contains "Gross", which the
            // reader requires, and becomes "Alpha" in the output.
            Record.AnalyteID = "ALPHA";
            Record.HalfLife = -1.0f;
            Record.HalfLifeUnits = ' ';
            Record.AnalyteName = "Gross Alpha";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "AM241";
            Record.HalfLife = 432.2f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Americium-241";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "BA133";
            Record.HalfLife = 10.5f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Barium-133";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "BA140";
            Record.HalfLife = 12.789f;
            Record.HalfLifeUnits = 'D';
            Record.AnalyteName = "Barium-140";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "BE7";
            Record.HalfLife = 53.44f;
            Record.HalfLifeUnits = 'D';
            Record.AnalyteName = "Beryllium-7";
            AnalyteDictionary[Record.AnalyteID] = Record;

            // The other accepted ID. It is kept for the same reason and written as "Beta".
            Record.AnalyteID = "BETA";
            Record.HalfLife = -1.0f;
            Record.HalfLifeUnits = ' ';
            Record.AnalyteName = "Gross Beta";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "BI206";
            Record.HalfLife = 6.243f;
            Record.HalfLifeUnits = 'D';
            Record.AnalyteName = "Bismuth-206";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "BI207";
            Record.HalfLife = 33.4f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Bismuth-207";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "BI212";
            Record.HalfLife = 60.55f;
            Record.HalfLifeUnits = 'M';
            Record.AnalyteName = "Bismuth-212";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "BI214";
            Record.HalfLife = 19.9f;
            Record.HalfLifeUnits = 'M';
            Record.AnalyteName = "Bismuth-214";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "C14";
            Record.HalfLife = 5730.0f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Carbon-14";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "C14/C";
            Record.HalfLife = 5730.0f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Carbon-14/Total Carbon";
            AnalyteDictionary[Record.AnalyteID] = Record;

            // Entries like this carry -1.0f and a blank unit. Nothing in this form reads HalfLife
            // or HalfLifeUnits; only the ID and name are used.
            Record.AnalyteID = "CA";
            Record.HalfLife = -1.0f;
            Record.HalfLifeUnits = ' ';
            Record.AnalyteName = "Calcium";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "CE141";
            Record.HalfLife = 32.5f;
            Record.HalfLifeUnits = 'D';
            Record.AnalyteName = "Cerium-141";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "CE144";
            Record.HalfLife = 284.3f;
            Record.HalfLifeUnits = 'D';
            Record.AnalyteName = "Cerium-144";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "CO60";
            Record.HalfLife = 5.271f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Cobalt-60";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "CS134";
            Record.HalfLife = 2.062f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Cesium-134";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "CS136";
            Record.HalfLife = 13.16f;
            Record.HalfLifeUnits = 'D';
            Record.AnalyteName = "Cesium-136";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "CS137";
            Record.HalfLife = 30.17f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Cesium-137";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "H3";
            Record.HalfLife = 12.312f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Tritium";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "I131";
            Record.HalfLife = 8.0233f;
            Record.HalfLifeUnits = 'D';
            Record.AnalyteName = "Iodine-131";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "I132";
            Record.HalfLife = 2.3f;
            Record.HalfLifeUnits = 'H';
            Record.AnalyteName = "Iodine-132";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "I133";
            Record.HalfLife = 20.8f;
            Record.HalfLifeUnits = 'H';
            Record.AnalyteName = "Iodine-133";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "K";
            Record.HalfLife = -1.0f;
            Record.HalfLifeUnits = ' ';
            Record.AnalyteName = "Potassium";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "K40";
            Record.HalfLife = 1277000000.0f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Potassium-40";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "KR85";
            Record.HalfLife = 10.72f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Krypton-85";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "LA138";
            Record.HalfLife = 105000000000.0f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Lanthanum-138";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "LA140";
            Record.HalfLife = 40.22f;
            Record.HalfLifeUnits = 'H';
            Record.AnalyteName = "Lanthanum-140";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "NA22";
            Record.HalfLife = 2.602f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Sodium-22";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "NB95";
            Record.HalfLife = 34.991f;
            Record.HalfLifeUnits = 'D';
            Record.AnalyteName = "Niobium-95";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "PA234M";
            Record.HalfLife = 1.17f;
            Record.HalfLifeUnits = 'M';
            Record.AnalyteName = "Protactinium-234m";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "PB210";
            Record.HalfLife = 22.26f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Lead-210";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "PB211";
            Record.HalfLife = 36.1f;
            Record.HalfLifeUnits = 'M';
            Record.AnalyteName = "Lead-211";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "PB212";
            Record.HalfLife = 10.643f;
            Record.HalfLifeUnits = 'H';
            Record.AnalyteName = "Lead-212";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "PB214";
            Record.HalfLife = 26.8f;
            Record.HalfLifeUnits = 'M';
            Record.AnalyteName = "Lead-214";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "PO210";
            Record.HalfLife = 138.378f;
            Record.HalfLifeUnits = 'D';
            Record.AnalyteName = "Polonium-210";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "PU238";
            Record.HalfLife = 87.75f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Plutonium-238";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "PU239";
            Record.HalfLife = 24131.0f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Plutonium-239";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "RA223";
            Record.HalfLife = 11.434f;
            Record.HalfLifeUnits = 'D';
            Record.AnalyteName = "Radium-223";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "RA224";
            Record.HalfLife = 3.62f;
            Record.HalfLifeUnits = 'D';
            Record.AnalyteName = "Radium-224";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "RA226";
            Record.HalfLife = 1600.0f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Radium-226";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "RA228";
            Record.HalfLife = 5.75f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Radium-228";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "RN219";
            Record.HalfLife = 3.96f;
            Record.HalfLifeUnits = 'S';
            Record.AnalyteName = "Radon-219";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "RN220";
            Record.HalfLife = 55.61f;
            Record.HalfLifeUnits = 'S';
            Record.AnalyteName = "Radon-220";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "RU103";
            Record.HalfLife = 39.35f;
            Record.HalfLifeUnits = 'D';
            Record.AnalyteName = "Ruthenium-103";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "RU106";
            Record.HalfLife = 368.2f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Ruthenium-106";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "SR89";
            Record.HalfLife = 50.55f;
            Record.HalfLifeUnits = 'D';
            Record.AnalyteName = "Strontium-89";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "SR90";
            Record.HalfLife = 28.6f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Strontium-90";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "TE123M";
            Record.HalfLife = 119.7f;
            Record.HalfLifeUnits = 'D';
            Record.AnalyteName = "Tellurium-123m";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "TE129";
            Record.HalfLife = 69.6f;
            Record.HalfLifeUnits = 'M';
            Record.AnalyteName = "Tellurium-129";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "TE129M";
            Record.HalfLife = 33.6f;
            Record.HalfLifeUnits = 'D';
            Record.AnalyteName = "Tellurium-129m";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "TE132";
            Record.HalfLife = 3.204f;
            Record.HalfLifeUnits = 'D';
            Record.AnalyteName = "Tellurium-132";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "TH227";
            Record.HalfLife = 18.72f;
            Record.HalfLifeUnits = 'D';
            Record.AnalyteName = "Thorium-227";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "TH228";
            Record.HalfLife = 1.9127f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Thorium-228";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "TH230";
            Record.HalfLife = 75380.0f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Thorium-230";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "TH232";
            Record.HalfLife = 14020000000.0f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Thorium-232";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "TH234";
            Record.HalfLife = 24.1f;
            Record.HalfLifeUnits = 'D';
            Record.AnalyteName = "Thorium-234";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "TL208";
            Record.HalfLife = 3.053f;
            Record.HalfLifeUnits = 'M';
            Record.AnalyteName = "Thallium-208";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "U234";
            Record.HalfLife = 245500.0f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Uranium-234";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "U235";
            Record.HalfLife = 703800000.0f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Uranium-235";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "U238";
            Record.HalfLife = 4468000000.0f;
            Record.HalfLifeUnits = 'Y';
            Record.AnalyteName = "Uranium-238";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "ZN65";
            Record.HalfLife = 244.4f;
            Record.HalfLifeUnits = 'D';
            Record.AnalyteName = "Zinc-65";
            AnalyteDictionary[Record.AnalyteID] = Record;

            // The ID contains a slash, and keys are matched as written. It is never reached by the
            // result reader, which only looks up ALPHA and BETA.
            Record.AnalyteID = "ZR/NB95";
            Record.HalfLife = -1.0f;
            Record.HalfLifeUnits = ' ';
            Record.AnalyteName = "Zirconium/Niobium-95";
            AnalyteDictionary[Record.AnalyteID] = Record;

            Record.AnalyteID = "ZR95";
            Record.HalfLife = 64.02f;
            Record.HalfLifeUnits = 'D';
            Record.AnalyteName = "Zirconium-95";
            AnalyteDictionary[Record.AnalyteID] = Record;
        }

        // ----------------------------------------------------------------
        private void ShowAnalytes()
        {
            // Lists the analyte table in the SortedDictionary's key order, one "ID: name" line per
            // entry.
            foreach (KeyValuePair<string, EPAAnalyte> Record in AnalyteDictionary)
            {
                ShowStatus(Record.Key + ": " + Record.Value.AnalyteName);
            }
        }

        // ----------------------------------------------------------------
        private void startDataConversionToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        // ----------------------------------------------------------------
        private void EPACysaNiaGetDataForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape only raises the flag. A loop sees it the next time it calls CheckEvents, and
            // downloads driven by the timers are not stopped by it.
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                Cancelled = true;
            }
        }

        // ----------------------------------------------------------------
        internal void SortByTimeIndex()
        {
            // Reports how many records are about to be sorted. The message box blocks until it is
            // dismissed.
            MessageBox.Show("Top of sort: " + NewResultArrayLast.ToString("N0"), "GeigerGraph", MessageBoxButtons.OK);

            PleaseWaitForm PF = new PleaseWaitForm();
            try
            {
                PF.Show();
                PF.SetMainText("Sorting data...");

                // Repeated adjacent-swap passes over the index array, ending after a pass with no
                // swaps. For times [30, 10, 20], pass 1 gives positions [1, 0, 2] and then [1, 2,
                // 0], and pass 2 makes no swap, giving the order 10, 20, 30.
                bool Swaps;
                do
                {
                    Swaps = false;
                    for (int i = 0; i < NewResultArrayLast - 1; ++i)
                    {
                        // Messages are pumped every 4096 comparisons to keep the window drawn. The
                        // return value is not checked, so the sort runs to completion even after
                        // Escape.
                        if ((i & 4095) == 0)
                        {
                            CheckEvents();
                        }

                        // Only a strictly greater time swaps, so records with equal TimeIndex keep
                        // the order in which they were read.
                        if (NewResultArray[SortIndexArray[i]].TimeIndex >
                            NewResultArray[SortIndexArray[i + 1]].TimeIndex)
                        {
                            // Only the positions move; the records stay where AddERMResultRecord
                            // put them.
                            int Temp = SortIndexArray[i];
                            SortIndexArray[i] = SortIndexArray[i + 1];
                            SortIndexArray[i + 1] = Temp;
                            Swaps = true;
                        }
                    }

                } while (Swaps);

                MessageBox.Show("End of sort: " + NewResultArrayLast.ToString("N0"), "GeigerGraph", MessageBoxButtons.OK);
            }
            finally
            {
                // The wait window is hidden and disposed even if the sort throws.
                PF.Hide();
                PF.Dispose();
                PF = null;
            }
        }

        // ----------------------------------------------------------------
        public bool WriteToNewResultDataFile(string FileName)
        {
            // Writes the first NewResultArrayLast records in sorted order, one tab-separated line
            // each. It returns false after logging the error if the file cannot be opened or
            // written.
            ECTime CT = new ECTime();
            try
            {
                // This StreamWriter constructor replaces an existing file, so each conversion
                // rewrites the output file from scratch.
                using (StreamWriter sw = new StreamWriter(FileName))
                {
                    int i;
                    for (i = 0; i < NewResultArrayLast; ++i)
                    {
                        // The record is reached through the sorted index array, so the file is
                        // ordered by date even though the records are stored in read order.
                        EPANewResult CurrentResult = NewResultArray[SortIndexArray[i]];
                        // One ECTime is reused for every line, because each call to SetFromIndex
                        // resets it from the record's index.
                        CT.SetFromIndex(CurrentResult.TimeIndex);
                        // Column order is city, state, analyte, local date, amount and units, for
                        // example DENVER, CO, Beta, then the date, amount and units, separated by
                        // tabs.
                        string Line = CurrentResult.CityName + "\t" +
                            CurrentResult.StateAbbrev + "\t" +
                            CurrentResult.AnalyteName + "\t" +
                            CT.ToLocalDateString() + "\t" +
                            CurrentResult.ResultAmountInSI + "\t" +
                            CurrentResult.UnitsOfMeasureInSI;
                        sw.WriteLine(Line);
                    }
                    // A final line holding a single space follows the last record.
                    sw.WriteLine(" ");
                }

            }
            catch (Exception exc)
            {
                ShowStatus("Error: Could not write the ERM New Result data to the file.");
                ShowStatus(exc.Message);
                return (false);
            }

            return (true);
        }

        // ----------------------------------------------------------------
        private void RecordCountTimer_Tick(object sender, EventArgs e)
        {
            // Polls once a second until HttpForm1 reports the count file is complete. Until then
            // the tick does nothing.
            if (!HttpForm1.GetFileIsDone()) return;

            // The timer is stopped before parsing, so a bad reply is reported once and not on
            // every later tick.
            RecordCountTimer.Stop();

            // The reply is read as one string with line breaks removed. The XML declaration and
            // the two wrapper elements are stripped, so a reply whose only content is 123456
            // inside those tags leaves "123456".
            string FileS = ReadFileToString(MForm.GetMainDataDirectoryFixed() + @"RawData\EPAData\" + "ERMResultTableCount.txt");
            FileS = FileS.Replace("<Envirofacts>", "");
            FileS = FileS.Replace("</Envirofacts>", "");
            FileS = FileS.Replace("<RequestRecordCount>", "");
            FileS = FileS.Replace("</RequestRecordCount>", "");
            FileS = FileS.Replace(@"<?xml version=""1.0""?>", "");
            FileS = FileS.Trim();
            ShowStatus("FileS is: " + FileS);

            try
            {
                // A reply that is not a plain integer, including an empty string from a missing
                // file, leaves HighestERMResultRow unchanged and never starts the chunk timer.
                HighestERMResultRow = int.Parse(FileS);
            }
            catch (Exception)
            {
                ShowStatus("Could not get the ERM Result table count from the EPA web site.");
                return;
            }
            ShowStatus("The ERM Result table count is: " + HighestERMResultRow.ToString("N0"));

            ShowStatus("Starting to download EPA ERM Result data.");
            // A new range is requested every ten seconds, which spaces out the requests across the
            // four slots.
            GetERMResultDataTimer.Interval = 10000;
            GetERMResultDataTimer.Start();
        }

        // ----------------------------------------------------------------
        private void GetERMResultTableRowCount()
        {
            // The slots must exist before HttpForm1 is used for the count request.
            CheckOpenHttpForms();

            ShowStatus("Getting EPA ERM Result table count.");
            ShowStatus("This can take a while.");

            // The count file name has no underscore after ERM, so the reader's ERM_RESULT*.txt
            // pattern never treats it as data.
            string FileName = MForm.GetMainDataDirectoryFixed() + @"RawData\EPAData\" + "ERMResultTableCount.txt";
            string URL = "http://iaspub.epa.gov/enviro/efservice/ERM_RESULT/COUNT";

            // The count must go through HttpForm1, because RecordCountTimer_Tick polls that same
            // form to know when the file is done.
            HttpForm1.StartHttp(URL, FileName, false);
            RecordCountTimer.Interval = 1000;
            RecordCountTimer.Start();
        }

        // ----------------------------------------------------------------
        private string ReadFileToString(string FileName)
        {
            // Returns the file's trimmed, non-empty lines joined with no separator. A missing file
            // or a read error gives "", which then fails int.Parse in the count handlers.
            if (!File.Exists(FileName)) return ("");
            StringBuilder SBuilder = new StringBuilder();

            try
            {
                using (StreamReader sr = new StreamReader(FileName))
                {
                    while (sr.Peek() >= 0)
                    {
                        string Line = sr.ReadLine();
                        // ReadLine returns null only at end of stream. Peek has already checked
                        // for that, so this guard does not normally fire.
                        if (Line == null) continue;
                        Line = Line.Trim();
                        if (Line == "") continue;
                        SBuilder.Append(Line);
                    }
                }

                return (SBuilder.ToString());
            }
            catch (Exception)
            {
                return ("");
            }
        }

        // ----------------------------------------------------------------
        private void downloadEPADataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts the result download chain: the count request, then the row-range timer once
            // the count is known.
            GetERMResultTableRowCount();
        }

        // ----------------------------------------------------------------
        private void EPACysaNiaGetDataForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close is cancelled and the form is only hidden. The instance, its dictionaries,
            // its arrays and any running timers stay alive and are still there when it is shown
            // again.
            e.Cancel = true;
            Hide();
        }

        // ----------------------------------------------------------------
        private void doERMResultConversionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The cancel flag is cleared so that an Escape from an earlier run does not end this
            // one at its first CheckEvents.
            Cancelled = false;
            // Only the count is reset. The arrays are reused and overwritten from the start.
            NewResultArrayLast = 0;
            // Analysis and sample files must be loaded first, because every result row is joined
            // through AnalysisDictionary and SampleDictionary. If Escape ends one step, the later
            // steps stop at their first CheckEvents, but the sort and the write still run on
            // whatever was gathered.
            DoAnalysisConversion();
            DoSampleConversion();

            // Each ALPHA or BETA row that resolves completely is appended to NewResultArray.
            ProcessOneDirectoryForERMResultFiles();

            MessageBox.Show("NewResultArrayLast: " + NewResultArrayLast.ToString("N0"), "GeigerGraph", MessageBoxButtons.OK);

            // Sorting orders SortIndexArray, which WriteToNewResultDataFile follows, so it must
            // run before the write.
            SortByTimeIndex();

            string FileName = MForm.GetMainDataDirectoryFixed() + @"RawData\EPAData\" + "EPACysaNiaData.txt";
            // A write failure is reported in the status box by WriteToNewResultDataFile; the
            // message box below appears either way.
            WriteToNewResultDataFile(FileName);

            MessageBox.Show("Finished writing the file.", "GeigerGraph", MessageBoxButtons.OK);
        }

        // ----------------------------------------------------------------
        private void AddLocations()
        {
            // Fills the fixed location table that turns a sample's location number into the city
            // and state written to the output. Rec is a value type, so each stored entry is a
            // separate copy.
            EPAERMLocation Rec;

            // Location numbers are not contiguous, and only numbers listed here can be resolved. A
            // sample pointing at any other number makes its result rows be dropped with a "No
            // location record" message.
            Rec.LocationNumber = 1;
            Rec.StateAbbrev = "AL";
            Rec.CityName = "MONTGOMERY";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "MONTGOMERY";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2;
            Rec.StateAbbrev = "AL";
            Rec.CityName = "BIRMINGHAM";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "BIRMINGHAM";
            LocationDictionary[Rec.LocationNumber] = Rec;

            // SurfaceWaterSource and Station are stored for every entry, but only CityName and
            // StateAbbrev reach the output file.
            Rec.LocationNumber = 5;
            Rec.StateAbbrev = "AL";
            Rec.CityName = "DOTHAN";
            Rec.SurfaceWaterSource = "Chattahoochee River";
            Rec.Station = "DOTHAN";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 6;
            Rec.StateAbbrev = "FL";
            Rec.CityName = "TALLAHASSEE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "TALLAHASSEE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 7;
            Rec.StateAbbrev = "FL";
            Rec.CityName = "MIAMI";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "MIAMI";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 9;
            Rec.StateAbbrev = "FL";
            Rec.CityName = "JACKSONVILLE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "JACKSONVILLE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 10;
            Rec.StateAbbrev = "GA";
            Rec.CityName = "ATLANTA";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "ATLANTA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 11;
            Rec.StateAbbrev = "GA";
            Rec.CityName = "SAVANNAH";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "SAVANNAH";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 13;
            Rec.StateAbbrev = "GA";
            Rec.CityName = "AUGUSTA";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "AUGUSTA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 23;
            Rec.StateAbbrev = "DC";
            Rec.CityName = "WASHINGTON";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "WASHINGTON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 24;
            Rec.StateAbbrev = "CT";
            Rec.CityName = "HARTFORD";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "HARTFORD";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 25;
            Rec.StateAbbrev = "NY";
            Rec.CityName = "NEW YORK CITY";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "NEW YORK CITY";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 26;
            Rec.StateAbbrev = "MD";
            Rec.CityName = "CONOWINGO";
            Rec.SurfaceWaterSource = "Susquehanna River";
            Rec.Station = "CONOWINGO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 27;
            Rec.StateAbbrev = "PA";
            Rec.CityName = "HARRISBURG";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "HARRISBURG";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 28;
            Rec.StateAbbrev = "WA";
            Rec.CityName = "RICHLAND";
            Rec.SurfaceWaterSource = "Columbia River";
            Rec.Station = "RICHLAND";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 29;
            Rec.StateAbbrev = "PA";
            Rec.CityName = "COLUMBIA";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "COLUMBIA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 30;
            Rec.StateAbbrev = "WI";
            Rec.CityName = "TWO CREEKS";
            Rec.SurfaceWaterSource = "Lake Michigan";
            Rec.Station = "TWO CREEKS";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 31;
            Rec.StateAbbrev = "MI";
            Rec.CityName = "CHARLEVOIX";
            Rec.SurfaceWaterSource = "Lake Michigan";
            Rec.Station = "CHARLEVOIX";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 33;
            Rec.StateAbbrev = "MA";
            Rec.CityName = "BOSTON";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "BOSTON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 35;
            Rec.StateAbbrev = "WY";
            Rec.CityName = "LARAMIE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "LARAMIE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 37;
            Rec.StateAbbrev = "AK";
            Rec.CityName = "FAIRBANKS";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "FAIRBANKS";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 39;
            Rec.StateAbbrev = "ID";
            Rec.CityName = "IDAHO FALLS";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "IDAHO FALLS";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 40;
            Rec.StateAbbrev = "RI";
            Rec.CityName = "PROVIDENCE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "PROVIDENCE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 41;
            Rec.StateAbbrev = "MI";
            Rec.CityName = "DETROIT";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "DETROIT";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 42;
            Rec.StateAbbrev = "WA";
            Rec.CityName = "SEATTLE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "SEATTLE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 43;
            Rec.StateAbbrev = "NV";
            Rec.CityName = "LAS VEGAS";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "LAS VEGAS";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 44;
            Rec.StateAbbrev = "TX";
            Rec.CityName = "EL PASO";
            Rec.SurfaceWaterSource = "Rio Grande";
            Rec.Station = "EL PASO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 45;
            Rec.StateAbbrev = "LA";
            Rec.CityName = "NEW ORLEANS";
            Rec.SurfaceWaterSource = "Mississippi River";
            Rec.Station = "NEW ORLEANS";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 46;
            Rec.StateAbbrev = "OH";
            Rec.CityName = "CINCINNATI";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "CINCINNATI";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 47;
            Rec.StateAbbrev = "MO";
            Rec.CityName = "JEFFERSON CITY";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "JEFFERSON CITY";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 48;
            Rec.StateAbbrev = "CA";
            Rec.CityName = "LOS ANGELES";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "LOS ANGELES";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 49;
            Rec.StateAbbrev = "PA";
            Rec.CityName = "PITTSBURGH";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "PITTSBURGH";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 50;
            Rec.StateAbbrev = "MI";
            Rec.CityName = "BRIDGMAN";
            Rec.SurfaceWaterSource = "Lake Michigan";
            Rec.Station = "BRIDGMAN";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 51;
            Rec.StateAbbrev = "AR";
            Rec.CityName = "LITTLE ROCK";
            Rec.SurfaceWaterSource = "Arkansas River";
            Rec.Station = "LITTLE ROCK";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 52;
            Rec.StateAbbrev = "MI";
            Rec.CityName = "S. HAVEN";
            Rec.SurfaceWaterSource = "Lake Michigan";
            Rec.Station = "S. HAVEN";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 55;
            Rec.StateAbbrev = "NJ";
            Rec.CityName = "TRENTON";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "TRENTON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 56;
            Rec.StateAbbrev = "NY";
            Rec.CityName = "NIAGARA FALLS";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "NIAGARA FALLS";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 57;
            Rec.StateAbbrev = "SC";
            Rec.CityName = "BARNWELL";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "BARNWELL";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 58;
            Rec.StateAbbrev = "ND";
            Rec.CityName = "BISMARCK";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "BISMARCK";
            LocationDictionary[Rec.LocationNumber] = Rec;

            // The region entries put R01 to R10 in the state field, and that text is written as
            // the state column for their results.
            Rec.LocationNumber = 59;
            Rec.StateAbbrev = "R01";
            Rec.CityName = "REGION 1";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "REGION 1";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 60;
            Rec.StateAbbrev = "R02";
            Rec.CityName = "REGION 2";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "REGION 2";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 61;
            Rec.StateAbbrev = "R03";
            Rec.CityName = "REGION 3";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "REGION 3";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 62;
            Rec.StateAbbrev = "R04";
            Rec.CityName = "REGION 4";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "REGION 4";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 63;
            Rec.StateAbbrev = "R05";
            Rec.CityName = "REGION 5";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "REGION 5";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 64;
            Rec.StateAbbrev = "R06";
            Rec.CityName = "REGION 6";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "REGION 6";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 65;
            Rec.StateAbbrev = "R07";
            Rec.CityName = "REGION 7";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "REGION 7";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 66;
            Rec.StateAbbrev = "R08";
            Rec.CityName = "REGION 8";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "REGION 8";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 67;
            Rec.StateAbbrev = "R09";
            Rec.CityName = "REGION 9";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "REGION 9";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 68;
            Rec.StateAbbrev = "R10";
            Rec.CityName = "REGION 10";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "REGION 10";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 70;
            Rec.StateAbbrev = "OH";
            Rec.CityName = "E. LIVERPOOL";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "E. LIVERPOOL";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 71;
            Rec.StateAbbrev = "TN";
            Rec.CityName = "CHATTANOOGA";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "CHATTANOOGA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 72;
            Rec.StateAbbrev = "CA";
            Rec.CityName = "SAN ONOFRE";
            Rec.SurfaceWaterSource = "Pacific Ocean";
            Rec.Station = "SAN ONOFRE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 73;
            Rec.StateAbbrev = "PA";
            Rec.CityName = "DANVILLE";
            Rec.SurfaceWaterSource = "Susquehanna River";
            Rec.Station = "DANVILLE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 75;
            Rec.StateAbbrev = "HI";
            Rec.CityName = "HONOLULU";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "HONOLULU";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 76;
            Rec.StateAbbrev = "MI";
            Rec.CityName = "GRAND RAPIDS";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "GRAND RAPIDS";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 77;
            Rec.StateAbbrev = "FL";
            Rec.CityName = "TAMPA";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "TAMPA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 78;
            Rec.StateAbbrev = "NJ";
            Rec.CityName = "BAYSIDE";
            Rec.SurfaceWaterSource = "Delaware River";
            Rec.Station = "BAYSIDE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 79;
            Rec.StateAbbrev = "AK";
            Rec.CityName = "ANCHORAGE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "ANCHORAGE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 80;
            Rec.StateAbbrev = "CO";
            Rec.CityName = "DENVER";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "DENVER";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 81;
            Rec.StateAbbrev = "WI";
            Rec.CityName = "GENOA";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "GENOA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 82;
            Rec.StateAbbrev = "CA";
            Rec.CityName = "DIABLO CANYON";
            Rec.SurfaceWaterSource = "Pacific Ocean";
            Rec.Station = "DIABLO CANYON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 83;
            Rec.StateAbbrev = "MI";
            Rec.CityName = "MONROE";
            Rec.SurfaceWaterSource = "Lake Erie";
            Rec.Station = "MONROE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 84;
            Rec.StateAbbrev = "CO";
            Rec.CityName = "GREELEY";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "GREELEY";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 85;
            Rec.StateAbbrev = "VT";
            Rec.CityName = "VERNON";
            Rec.SurfaceWaterSource = "Connecticut River";
            Rec.Station = "VERNON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 86;
            Rec.StateAbbrev = "MN";
            Rec.CityName = "MINN/ST. PAUL";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "MINN/ST. PAUL";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 87;
            Rec.StateAbbrev = "CO";
            Rec.CityName = "PLATTEVILLE";
            Rec.SurfaceWaterSource = "South Platte River";
            Rec.Station = "PLATTEVILLE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 88;
            Rec.StateAbbrev = "VA";
            Rec.CityName = "NEWPORT NEWS";
            Rec.SurfaceWaterSource = "James River";
            Rec.Station = "NEWPORT NEWS";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 89;
            Rec.StateAbbrev = "CA";
            Rec.CityName = "CLAY STATION";
            Rec.SurfaceWaterSource = "Folsom S. Canal";
            Rec.Station = "CLAY STATION";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 92;
            Rec.StateAbbrev = "DE";
            Rec.CityName = "WILMINGTON";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "WILMINGTON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 93;
            Rec.StateAbbrev = "WI";
            Rec.CityName = "VICTORY";
            Rec.SurfaceWaterSource = "Mississippi River";
            Rec.Station = "VICTORY";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 94;
            Rec.StateAbbrev = "OR";
            Rec.CityName = "WESTPORT";
            Rec.SurfaceWaterSource = "Columbia River";
            Rec.Station = "WESTPORT";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 95;
            Rec.StateAbbrev = "WI";
            Rec.CityName = "MILWAUKEE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "MILWAUKEE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 96;
            Rec.StateAbbrev = "OK";
            Rec.CityName = "OKLAHOMA CITY";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "OKLAHOMA CITY";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 97;
            Rec.StateAbbrev = "MD";
            Rec.CityName = "BALTIMORE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "BALTIMORE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 98;
            Rec.StateAbbrev = "PC";
            Rec.CityName = "CRISTOBAL";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "CRISTOBAL";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 99;
            Rec.StateAbbrev = "SC";
            Rec.CityName = "SENECA";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "SENECA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 100;
            Rec.StateAbbrev = "MS";
            Rec.CityName = "JACKSON";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "JACKSON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 101;
            Rec.StateAbbrev = "NC";
            Rec.CityName = "CHARLOTTE";
            Rec.SurfaceWaterSource = "Catawba River";
            Rec.Station = "CHARLOTTE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 102;
            Rec.StateAbbrev = "WV";
            Rec.CityName = "CHARLESTON";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "CHARLESTON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 103;
            Rec.StateAbbrev = "SC";
            Rec.CityName = "JENKINSVILLE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "JENKINSVILLE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 104;
            Rec.StateAbbrev = "WA";
            Rec.CityName = "NORTHPORT";
            Rec.SurfaceWaterSource = "Columbia River";
            Rec.Station = "NORTHPORT";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 105;
            Rec.StateAbbrev = "TX";
            Rec.CityName = "AUSTIN";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "AUSTIN";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 106;
            Rec.StateAbbrev = "TX";
            Rec.CityName = "DALLAS";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "DALLAS";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 107;
            Rec.StateAbbrev = "UT";
            Rec.CityName = "SALT LAKE CITY";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "SALT LAKE CITY";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 108;
            Rec.StateAbbrev = "ME";
            Rec.CityName = "PORTLAND";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "PORTLAND";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 109;
            Rec.StateAbbrev = "KY";
            Rec.CityName = "LOUISVILLE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "LOUISVILLE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 110;
            Rec.StateAbbrev = "OR";
            Rec.CityName = "PORTLAND";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "PORTLAND";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 111;
            Rec.StateAbbrev = "IL";
            Rec.CityName = "CHICAGO";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "CHICAGO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 112;
            Rec.StateAbbrev = "IN";
            Rec.CityName = "INDIANAPOLIS";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "INDIANAPOLIS";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 113;
            Rec.StateAbbrev = "OH";
            Rec.CityName = "CLEVELAND";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "CLEVELAND";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 114;
            Rec.StateAbbrev = "PA";
            Rec.CityName = "PHILADELPHIA";
            Rec.SurfaceWaterSource = "NA";
            Rec.Station = "PHILADELPHIA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 115;
            Rec.StateAbbrev = "NY";
            Rec.CityName = "BUFFALO";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "BUFFALO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 116;
            Rec.StateAbbrev = "NY";
            Rec.CityName = "SYRACUSE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "SYRACUSE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 117;
            Rec.StateAbbrev = "NM";
            Rec.CityName = "ALBUQUERQUE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "ALBUQUERQUE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 118;
            Rec.StateAbbrev = "MT";
            Rec.CityName = "HELENA";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "HELENA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 119;
            Rec.StateAbbrev = "IA";
            Rec.CityName = "DES MOINES";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "DES MOINES";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 120;
            Rec.StateAbbrev = "NH";
            Rec.CityName = "MANCHESTER";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "MANCHESTER";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 121;
            Rec.StateAbbrev = "VA";
            Rec.CityName = "NORFOLK";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "NORFOLK";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 122;
            Rec.StateAbbrev = "SC";
            Rec.CityName = "ANDERSON";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "ANDERSON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 124;
            Rec.StateAbbrev = "ND";
            Rec.CityName = "MINOT";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "MINOT";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 125;
            Rec.StateAbbrev = "WA";
            Rec.CityName = "SPOKANE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "SPOKANE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 126;
            Rec.StateAbbrev = "PR";
            Rec.CityName = "SAN JUAN";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "SAN JUAN";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 127;
            Rec.StateAbbrev = "MO";
            Rec.CityName = "KANSAS CITY";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "KANSAS CITY";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 128;
            Rec.StateAbbrev = "SC";
            Rec.CityName = "CHARLESTON";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "CHARLESTON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 129;
            Rec.StateAbbrev = "VT";
            Rec.CityName = "BURLINGTON";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "BURLINGTON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 130;
            Rec.StateAbbrev = "NE";
            Rec.CityName = "OMAHA";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "OMAHA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 131;
            Rec.StateAbbrev = "CA";
            Rec.CityName = "SAN FRANCISCO";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "SAN FRANCISCO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 132;
            Rec.StateAbbrev = "CA";
            Rec.CityName = "SACRAMENTO";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "SACRAMENTO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 133;
            Rec.StateAbbrev = "MA";
            Rec.CityName = "ROWE";
            Rec.SurfaceWaterSource = "Deerfield River";
            Rec.Station = "ROWE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 134;
            Rec.StateAbbrev = "SC";
            Rec.CityName = "BROAD RIVER";
            Rec.SurfaceWaterSource = "Broad River";
            Rec.Station = "BROAD RIVER";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 135;
            Rec.StateAbbrev = "MI";
            Rec.CityName = "LANSING";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "LANSING";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 136;
            Rec.StateAbbrev = "SD";
            Rec.CityName = "RAPID CITY";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "RAPID CITY";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 137;
            Rec.StateAbbrev = "TN";
            Rec.CityName = "MEMPHIS";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "MEMPHIS";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 138;
            Rec.StateAbbrev = "SC";
            Rec.CityName = "ALLENDALE";
            Rec.SurfaceWaterSource = "Savannah River";
            Rec.Station = "ALLENDALE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 139;
            Rec.StateAbbrev = "CA";
            Rec.CityName = "BERKELEY";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "BERKELEY";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 140;
            Rec.StateAbbrev = "IL";
            Rec.CityName = "MORRIS";
            Rec.SurfaceWaterSource = "Illinois River";
            Rec.Station = "MORRIS";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 141;
            Rec.StateAbbrev = "TN";
            Rec.CityName = "KNOXVILLE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "KNOXVILLE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 142;
            Rec.StateAbbrev = "MO";
            Rec.CityName = "ST. LOUIS";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "ST. LOUIS";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 143;
            Rec.StateAbbrev = "TX";
            Rec.CityName = "MATAGORDA";
            Rec.SurfaceWaterSource = "Colorado River";
            Rec.Station = "MATAGORDA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 144;
            Rec.StateAbbrev = "TN";
            Rec.CityName = "DAISY";
            Rec.SurfaceWaterSource = "Tennessee River";
            Rec.Station = "DAISY";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 145;
            Rec.StateAbbrev = "SC";
            Rec.CityName = "COLUMBIA";
            Rec.SurfaceWaterSource = "Broad River";
            Rec.Station = "COLUMBIA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 146;
            Rec.StateAbbrev = "OH";
            Rec.CityName = "COLUMBUS";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "COLUMBUS";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 147;
            Rec.StateAbbrev = "AK";
            Rec.CityName = "PALMER";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "PALMER";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 149;
            Rec.StateAbbrev = "NM";
            Rec.CityName = "SANTA FE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "SANTA FE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 155;
            Rec.StateAbbrev = "AZ";
            Rec.CityName = "PHOENIX";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "PHOENIX";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 158;
            Rec.StateAbbrev = "VA";
            Rec.CityName = "LYNCHBURG";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "LYNCHBURG";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 159;
            Rec.StateAbbrev = "KS";
            Rec.CityName = "WICHITA";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "WICHITA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 178;
            Rec.StateAbbrev = "NC";
            Rec.CityName = "CHARLESTON";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "CHARLESTON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 179;
            Rec.StateAbbrev = "AR";
            Rec.CityName = "FAYETTEVILLE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "FAYETTEVILLE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 180;
            Rec.StateAbbrev = "TN";
            Rec.CityName = "NASHVILLE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "NASHVILLE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 181;
            Rec.StateAbbrev = "NY";
            Rec.CityName = "ALBANY";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "ALBANY";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 182;
            Rec.StateAbbrev = "AL";
            Rec.CityName = "MUSCLE SHOALS";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "MUSCLE SHOALS";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 183;
            Rec.StateAbbrev = "PC";
            Rec.CityName = "ANCON";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "ANCON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 184;
            Rec.StateAbbrev = "GA";
            Rec.CityName = "BAXLEY";
            Rec.SurfaceWaterSource = "Altamaha River";
            Rec.Station = "BAXLEY";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 185;
            Rec.StateAbbrev = "IA";
            Rec.CityName = "CEDAR RAPIDS";
            Rec.SurfaceWaterSource = "Cedar River";
            Rec.Station = "CEDAR RAPIDS";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 186;
            Rec.StateAbbrev = "ID";
            Rec.CityName = "BOISE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "BOISE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 187;
            Rec.StateAbbrev = "KS";
            Rec.CityName = "TOPEKA";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "TOPEKA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 188;
            Rec.StateAbbrev = "MA";
            Rec.CityName = "LAWRENCE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "LAWRENCE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 189;
            Rec.StateAbbrev = "ME";
            Rec.CityName = "AUGUSTA";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "AUGUSTA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 190;
            Rec.StateAbbrev = "MN";
            Rec.CityName = "RED WING";
            Rec.SurfaceWaterSource = "Mississippi River";
            Rec.Station = "RED WING";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 191;
            Rec.StateAbbrev = "NC";
            Rec.CityName = "WILMINGTON";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "WILMINGTON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 192;
            Rec.StateAbbrev = "NE";
            Rec.CityName = "LINCOLN";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "LINCOLN";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 193;
            Rec.StateAbbrev = "NH";
            Rec.CityName = "CONCORD";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "CONCORD";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 194;
            Rec.StateAbbrev = "NJ";
            Rec.CityName = "WARETOWN";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "WARETOWN";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 195;
            Rec.StateAbbrev = "OH";
            Rec.CityName = "PAINESVILLE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "PAINESVILLE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 196;
            Rec.StateAbbrev = "OH";
            Rec.CityName = "TOLEDO";
            Rec.SurfaceWaterSource = "Lake Erie";
            Rec.Station = "TOLEDO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 197;
            Rec.StateAbbrev = "SC";
            Rec.CityName = "HARTSVILLE";
            Rec.SurfaceWaterSource = "Lake Robinson";
            Rec.Station = "HARTSVILLE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 198;
            Rec.StateAbbrev = "VA";
            Rec.CityName = "DOSWELL";
            Rec.SurfaceWaterSource = "North Anna River";
            Rec.Station = "DOSWELL";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 199;
            Rec.StateAbbrev = "WI";
            Rec.CityName = "MADISON";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "MADISON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 201;
            Rec.StateAbbrev = "FL";
            Rec.CityName = "CRYSTAL RIVER";
            Rec.SurfaceWaterSource = "Gulf of Mexico";
            Rec.Station = "CRYSTAL RIVER";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 202;
            Rec.StateAbbrev = "TN";
            Rec.CityName = "KINGSTON";
            Rec.SurfaceWaterSource = "Clinch River";
            Rec.Station = "KINGSTON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 203;
            Rec.StateAbbrev = "MA";
            Rec.CityName = "PLYMOUTH";
            Rec.SurfaceWaterSource = "Cape Cod Bay";
            Rec.Station = "PLYMOUTH";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 204;
            Rec.StateAbbrev = "FL";
            Rec.CityName = "FT. PIERCE";
            Rec.SurfaceWaterSource = "Atlantic Ocean";
            Rec.Station = "FT. PIERCE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 205;
            Rec.StateAbbrev = "MN";
            Rec.CityName = "MONTICELLO";
            Rec.SurfaceWaterSource = "Mississippi River";
            Rec.Station = "MONTICELLO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 206;
            Rec.StateAbbrev = "NC";
            Rec.CityName = "SOUTHPORT";
            Rec.SurfaceWaterSource = "Atlantic Ocean";
            Rec.Station = "SOUTHPORT";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 207;
            Rec.StateAbbrev = "IA";
            Rec.CityName = "PALO";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "PALO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 208;
            Rec.StateAbbrev = "WV";
            Rec.CityName = "WHEELING";
            Rec.SurfaceWaterSource = "Ohio River";
            Rec.Station = "WHEELING";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 209;
            Rec.StateAbbrev = "ME";
            Rec.CityName = "WISCASSET";
            Rec.SurfaceWaterSource = "Montseway Bay";
            Rec.Station = "WISCASSET";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 210;
            Rec.StateAbbrev = "CT";
            Rec.CityName = "E. HADDAM";
            Rec.SurfaceWaterSource = "Connecticut River";
            Rec.Station = "E. HADDAM";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 211;
            Rec.StateAbbrev = "NY";
            Rec.CityName = "OSWEGO";
            Rec.SurfaceWaterSource = "Lake Ontario";
            Rec.Station = "OSWEGO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 212;
            Rec.StateAbbrev = "CT";
            Rec.CityName = "WATERFORD";
            Rec.SurfaceWaterSource = "Long Island Sound";
            Rec.Station = "WATERFORD";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 213;
            Rec.StateAbbrev = "AL";
            Rec.CityName = "SCOTTSBORO";
            Rec.SurfaceWaterSource = "Tennessee River";
            Rec.Station = "SCOTTSBORO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 214;
            Rec.StateAbbrev = "AL";
            Rec.CityName = "DECATUR";
            Rec.SurfaceWaterSource = "Tennessee River";
            Rec.Station = "DECATUR";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 215;
            Rec.StateAbbrev = "FL";
            Rec.CityName = "HOMESTEAD";
            Rec.SurfaceWaterSource = "Biscayne Bay";
            Rec.Station = "HOMESTEAD";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 216;
            Rec.StateAbbrev = "ID";
            Rec.CityName = "BUHL";
            Rec.SurfaceWaterSource = "Snake River";
            Rec.Station = "BUHL";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 217;
            Rec.StateAbbrev = "IL";
            Rec.CityName = "MOLINE";
            Rec.SurfaceWaterSource = "Mississippi River";
            Rec.Station = "MOLINE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 218;
            Rec.StateAbbrev = "MD";
            Rec.CityName = "LUSBY";
            Rec.SurfaceWaterSource = "Chesapeake Bay";
            Rec.Station = "LUSBY";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 219;
            Rec.StateAbbrev = "NV";
            Rec.CityName = "BOULDER CITY";
            Rec.SurfaceWaterSource = "Colorado River";
            Rec.Station = "BOULDER CITY";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 220;
            Rec.StateAbbrev = "NJ";
            Rec.CityName = "OYSTER CREEK";
            Rec.SurfaceWaterSource = "Oyster Creek";
            Rec.Station = "OYSTER CREEK";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 221;
            Rec.StateAbbrev = "NY";
            Rec.CityName = "OSSINING";
            Rec.SurfaceWaterSource = "Hudson River";
            Rec.Station = "OSSINING";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 222;
            Rec.StateAbbrev = "CA";
            Rec.CityName = "EUREKA";
            Rec.SurfaceWaterSource = "Humboldt Bay";
            Rec.Station = "EUREKA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 223;
            Rec.StateAbbrev = "NY";
            Rec.CityName = "POUGHKEEPSIE";
            Rec.SurfaceWaterSource = "Hudson River";
            Rec.Station = "POUGHKEEPSIE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 237;
            Rec.StateAbbrev = "WA";
            Rec.CityName = "TACOMA";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "TACOMA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 241;
            Rec.StateAbbrev = "AL";
            Rec.CityName = "ASHFORD";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "ASHFORD";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 242;
            Rec.StateAbbrev = "NY";
            Rec.CityName = "SENECA";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "SENECA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 247;
            Rec.StateAbbrev = "AL";
            Rec.CityName = "GORDON";
            Rec.SurfaceWaterSource = "Chattahoochee River";
            Rec.Station = "GORDON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 249;
            Rec.StateAbbrev = "NC";
            Rec.CityName = "RALEIGH";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "RALEIGH";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 250;
            Rec.StateAbbrev = "NE";
            Rec.CityName = "RULO";
            Rec.SurfaceWaterSource = "Missouri River";
            Rec.Station = "RULO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 259;
            Rec.StateAbbrev = "OR";
            Rec.CityName = "BRADWOOD";
            Rec.SurfaceWaterSource = "Columbia River";
            Rec.Station = "BRADWOOD";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 261;
            Rec.StateAbbrev = "MS";
            Rec.CityName = "PORT GIBSON";
            Rec.SurfaceWaterSource = "Mississippi River";
            Rec.Station = "PORT GIBSON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 262;
            Rec.StateAbbrev = "AZ";
            Rec.CityName = "TUCSON";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "TUCSON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 268;
            Rec.StateAbbrev = "IL";
            Rec.CityName = "AURORA";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "AURORA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 283;
            Rec.StateAbbrev = "FL";
            Rec.CityName = "PLANT CITY";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "PLANT CITY";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 312;
            Rec.StateAbbrev = "VT";
            Rec.CityName = "MONTPELIER";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "MONTPELIER";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 324;
            Rec.StateAbbrev = "PC";
            Rec.CityName = "PANAMA";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "PANAMA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 333;
            Rec.StateAbbrev = "MA";
            Rec.CityName = "WORCESTER";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "WORCESTER";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 334;
            Rec.StateAbbrev = "MN";
            // CityName and Station differ here. Output uses CityName, so this number and 1662 both
            // produce MINNEAPOLIS/ST. PAUL and cannot be told apart in the file.
            Rec.CityName = "MINNEAPOLIS/ST. PAUL";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "MINNEAPOLIS";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 339;
            Rec.StateAbbrev = "VI";
            Rec.CityName = "ST. THOMAS";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "ST. THOMAS";
            LocationDictionary[Rec.LocationNumber] = Rec;
            
            Rec.LocationNumber = 340;
            Rec.StateAbbrev = "IA";
            Rec.CityName = "IOWA CITY";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "IOWA CITY";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 344;
            Rec.StateAbbrev = "WY";
            Rec.CityName = "CHEYENNE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "CHEYENNE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 346;
            Rec.StateAbbrev = "VA";
            Rec.CityName = "VIRGINIA BEACH";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "VIRGINIA BEACH";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 348;
            Rec.StateAbbrev = "KY";
            Rec.CityName = "FRANKFORT";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "FRANKFORT";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 351;
            Rec.StateAbbrev = "WA";
            Rec.CityName = "OLYMPIA";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "OLYMPIA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 352;
            Rec.StateAbbrev = "IL";
            Rec.CityName = "ZION";
            Rec.SurfaceWaterSource = "Lake Michigan";
            Rec.Station = "ZION";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 366;
            Rec.StateAbbrev = "MT";
            Rec.CityName = "BILLINGS";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "BILLINGS";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 368;
            Rec.StateAbbrev = "TX";
            Rec.CityName = "FT. WORTH";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "FT. WORTH";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 369;
            Rec.StateAbbrev = "NY";
            Rec.CityName = "YAPHANK";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "YAPHANK";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 370;
            Rec.StateAbbrev = "CA";
            Rec.CityName = "RICHMOND";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "RICHMOND";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 371;
            Rec.StateAbbrev = "CA";
            Rec.CityName = "OAKLAND";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "OAKLAND";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 377;
            Rec.StateAbbrev = "SD";
            Rec.CityName = "PIERRE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "PIERRE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 429;
            Rec.StateAbbrev = "NV";
            Rec.CityName = "RENO";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "RENO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 445;
            Rec.StateAbbrev = "IL";
            Rec.CityName = "OREGON";
            Rec.SurfaceWaterSource = "Rock River";
            Rec.Station = "OREGON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 446;
            Rec.StateAbbrev = "IL";
            Rec.CityName = "MARSEILLES";
            Rec.SurfaceWaterSource = "Illinois River";
            Rec.Station = "MARSEILLES";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 487;
            Rec.StateAbbrev = "FL";
            Rec.CityName = "ORLANDO";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "ORLANDO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 495;
            Rec.StateAbbrev = "WI";
            Rec.CityName = "GENOA CITY";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "GENOA CITY";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 500;
            Rec.StateAbbrev = "TX";
            Rec.CityName = "AMARILLO";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "AMARILLO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 516;
            Rec.StateAbbrev = "DE";
            Rec.CityName = "DOVER";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "DOVER";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 694;
            Rec.StateAbbrev = "IL";
            Rec.CityName = "BYRON";
            Rec.SurfaceWaterSource = "Rock River";
            Rec.Station = "BYRON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 822;
            Rec.StateAbbrev = "WI";
            Rec.CityName = "SHAWANO";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "SHAWANO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 964;
            Rec.StateAbbrev = "UT";
            Rec.CityName = "ST. GEORGE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "ST. GEORGE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 1036;
            Rec.StateAbbrev = "NY";
            Rec.CityName = "CROTON-ON-HUDSON";
            Rec.SurfaceWaterSource = "Hudson River";
            Rec.Station = "CROTON-ON-HUDSON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 1107;
            Rec.StateAbbrev = "AZ";
            Rec.CityName = "YUMA";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "YUMA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 1130;
            Rec.StateAbbrev = "IL";
            Rec.CityName = "E. MOLINE";
            Rec.SurfaceWaterSource = "Mississippi River";
            Rec.Station = "E. MOLINE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 1234;
            Rec.StateAbbrev = "IL";
            Rec.CityName = "W. CHICAGO";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "W. CHICAGO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 1409;
            Rec.StateAbbrev = "SC";
            Rec.CityName = "DOSWELL";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "DOSWELL";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 1662;
            Rec.StateAbbrev = "MN";
            Rec.CityName = "MINNEAPOLIS/ST. PAUL";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "ST. PAUL";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 1733;
            Rec.StateAbbrev = "OH";
            Rec.CityName = "E. MOLINE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "E. MOLINE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2016;
            Rec.StateAbbrev = "NM";
            Rec.CityName = "CARLSBAD";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "CARLSBAD";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2103;
            Rec.StateAbbrev = "VA";
            Rec.CityName = "RICHMOND";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "RICHMOND";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2196;
            Rec.StateAbbrev = "NM";
            Rec.CityName = "ESPANOLA";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "ESPANOLA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2414;
            Rec.StateAbbrev = "KS";
            Rec.CityName = "KANSAS CITY";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "KANSAS CITY";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2651;
            Rec.StateAbbrev = "WY";
            Rec.CityName = "RIVERTON";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "RIVERTON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2727;
            Rec.StateAbbrev = "AK";
            Rec.CityName = "JUNEAU";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "JUNEAU";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2728;
            Rec.StateAbbrev = "NJ";
            Rec.CityName = "CAMDEN";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "CAMDEN";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2729;
            Rec.StateAbbrev = "NC";
            Rec.CityName = "GREENSBORO";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "GREENSBORO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2730;
            Rec.StateAbbrev = "NY";
            Rec.CityName = "UTICA";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "UTICA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2731;
            Rec.StateAbbrev = "MI";
            Rec.CityName = "E. LANSING";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "E. LANSING";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2738;
            Rec.StateAbbrev = "LA";
            Rec.CityName = "BATON ROUGE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "BATON ROUGE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2746;
            Rec.StateAbbrev = "TX";
            Rec.CityName = "LA PORTE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "LA PORTE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2747;
            Rec.StateAbbrev = "NJ";
            Rec.CityName = "EDISON";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "EDISON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2748;
            Rec.StateAbbrev = "TN";
            Rec.CityName = "OAK RIDGE";
            Rec.SurfaceWaterSource = "Clinch River";
            Rec.Station = "OAK RIDGE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2781;
            Rec.StateAbbrev = "PA";
            Rec.CityName = "TMI";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "TMI";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2782;
            Rec.StateAbbrev = "PA";
            Rec.CityName = "THREE MILE ISLAND";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "THREE MILE ISLAND";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2805;
            Rec.StateAbbrev = "PA";
            Rec.CityName = "GOLDSBORO";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "GOLDSBORO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2807;
            Rec.StateAbbrev = "PA";
            Rec.CityName = "MIDDLETOWN";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "MIDDLETOWN";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2817;
            Rec.StateAbbrev = "AZ";
            Rec.CityName = "TEMPE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "TEMPE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2821;
            Rec.StateAbbrev = "PA";
            Rec.CityName = "LANCASTER";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "LANCASTER";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2826;
            Rec.StateAbbrev = "PA";
            Rec.CityName = "PLYMOUTH";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "PLYMOUTH";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2850;
            Rec.StateAbbrev = "NY";
            Rec.CityName = "CHELSEA";
            Rec.SurfaceWaterSource = "Hudson River";
            Rec.Station = "CHELSEA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2906;
            Rec.StateAbbrev = "IL";
            Rec.CityName = "BUHL";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "BUHL";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 2963;
            Rec.StateAbbrev = "CA";
            Rec.CityName = "FRESNO";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "FRESNO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3018;
            Rec.StateAbbrev = "MD";
            Rec.CityName = "MARYLAND";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "MARYLAND";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3033;
            Rec.StateAbbrev = "NE";
            Rec.CityName = "KEARNEY";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "KEARNEY";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3043;
            Rec.StateAbbrev = "AK";
            Rec.CityName = "DUTCH HARBOR";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "DUTCH HARBOR";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3063;
            Rec.StateAbbrev = "HI";
            Rec.CityName = "HILO";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "HILO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3067;
            Rec.StateAbbrev = "OH";
            Rec.CityName = "ROSS";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "ROSS";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3075;
            Rec.StateAbbrev = "OK";
            Rec.CityName = "TULSA";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "TULSA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3090;
            Rec.StateAbbrev = "PC";
            Rec.CityName = "COROZAL";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "COROZAL";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3091;
            Rec.StateAbbrev = "KS";
            Rec.CityName = "LE ROY";
            Rec.SurfaceWaterSource = "Neosho River";
            Rec.Station = "LE ROY";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3117;
            Rec.StateAbbrev = "MO";
            Rec.CityName = "SPRINGFIELD";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "SPRINGFIELD";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3122;
            Rec.StateAbbrev = "ME";
            Rec.CityName = "ORONO";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "ORONO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3127;
            Rec.StateAbbrev = "CA";
            Rec.CityName = "SAN DIEGO";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "SAN DIEGO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3129;
            Rec.StateAbbrev = "TN";
            Rec.CityName = "CLINCH R.";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "CLINCH R.";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3145;
            Rec.StateAbbrev = "MI";
            Rec.CityName = "BAY CITY";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "BAY CITY 48708";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3193;
            Rec.StateAbbrev = "MA";
            Rec.CityName = "JAMAICA PLAINS";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "JAMAICA PLAINS";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3229;
            Rec.StateAbbrev = "TN";
            Rec.CityName = "BULL RUN";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "BULL RUN";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3458;
            Rec.StateAbbrev = "AL";
            Rec.CityName = "CHATTAHOOCHEE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "CHATTAHOOCHEE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3790;
            Rec.StateAbbrev = "VA";
            Rec.CityName = "NEW PORT";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "NEW PORT";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3811;
            Rec.StateAbbrev = "TX";
            Rec.CityName = "CORPUS CHRISTI";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "CORPUS CHRISTI";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3819;
            Rec.StateAbbrev = "MN";
            Rec.CityName = "WELCH";
            Rec.SurfaceWaterSource = "Mississippi River";
            Rec.Station = "WELCH";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3822;
            Rec.StateAbbrev = "TX";
            Rec.CityName = "SAN ANTONIO";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "SAN ANTONIO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            // Several numbers share the city OAK RIDGE with different stations, so their results
            // appear in the output under the same city and state.
            Rec.LocationNumber = 3834;
            Rec.StateAbbrev = "TN";
            Rec.CityName = "OAK RIDGE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "OAK RIDGE/BETHEL";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3838;
            Rec.StateAbbrev = "TN";
            Rec.CityName = "OAK RIDGE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "OAK RIDGE/MELTON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3839;
            Rec.StateAbbrev = "TN";
            Rec.CityName = "OAK RIDGE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "OAK RIDGE/K25";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3843;
            Rec.StateAbbrev = "NY";
            Rec.CityName = "LOCKPORT";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "LOCKPORT";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3844;
            Rec.StateAbbrev = "TN";
            Rec.CityName = "OAK RIDGE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "OAK RIDGE/Y12 E";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3847;
            Rec.StateAbbrev = "MN";
            Rec.CityName = "DULUTH";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "DULUTH";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3874;
            Rec.StateAbbrev = "TN";
            Rec.CityName = "OAK RIDGE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "OAK RIDGE/Y12 W";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3890;
            Rec.StateAbbrev = "TX";
            Rec.CityName = "HOUSTON";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "HOUSTON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3929;
            Rec.StateAbbrev = "MN";
            Rec.CityName = "WELCH";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "WELCH/510";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3930;
            Rec.StateAbbrev = "MN";
            Rec.CityName = "WELCH";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "WELCH/511";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3934;
            Rec.StateAbbrev = "PC";
            Rec.CityName = "BALBOA";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "BALBOA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3938;
            Rec.StateAbbrev = "VA";
            Rec.CityName = "ASHLAND";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "ASHLAND";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3973;
            Rec.StateAbbrev = "NY";
            Rec.CityName = "ROCHESTER";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "ROCHESTER";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3978;
            Rec.StateAbbrev = "PA";
            Rec.CityName = "PHILADELPHIA";
            Rec.SurfaceWaterSource = "Delaware River";
            Rec.Station = "PHILADELPHIA/BAXTER";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3979;
            Rec.StateAbbrev = "PA";
            Rec.CityName = "PHILADELPHIA";
            Rec.SurfaceWaterSource = "Schuylkill R.";
            Rec.Station = "PHILADELPHIA/BELMONT";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3980;
            Rec.StateAbbrev = "PA";
            Rec.CityName = "PHILADELPHIA";
            Rec.SurfaceWaterSource = "Schuylkill R.";
            Rec.Station = "PHILADELPHIA/QUEEN";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3989;
            Rec.StateAbbrev = "NV";
            Rec.CityName = "LAS VEGAS";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "LAS VEGAS/913";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3992;
            Rec.StateAbbrev = "AL";
            Rec.CityName = "MONTGOMERY";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "MONTGOMERY/411";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3996;
            Rec.StateAbbrev = "NV";
            Rec.CityName = "LAS VEGAS";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "LAS VEGAS/906";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 3997;
            Rec.StateAbbrev = "AL";
            Rec.CityName = "MONTGOMERY";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "MONTGOMERY/408";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4003;
            Rec.StateAbbrev = "ON";
            Rec.CityName = "OTTAWA";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "OTTAWA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4006;
            Rec.StateAbbrev = "CA";
            Rec.CityName = "SAN JOSE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "SAN JOSE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4008;
            Rec.StateAbbrev = "CA";
            Rec.CityName = "RIVERSIDE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "RIVERSIDE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4010;
            Rec.StateAbbrev = "CT";
            Rec.CityName = "NEW HAVEN";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "NEW HAVEN";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4021;
            Rec.StateAbbrev = "KY";
            Rec.CityName = "LEXINGTON";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "LEXINGTON";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4035;
            Rec.StateAbbrev = "IN";
            Rec.CityName = "FORT WAYNE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "FORT WAYNE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4037;
            Rec.StateAbbrev = "LA";
            Rec.CityName = "SHREVEPORT";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "SHREVEPORT";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4041;
            Rec.StateAbbrev = "TX";
            Rec.CityName = "LUBBOCK";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "LUBBOCK";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4044;
            Rec.StateAbbrev = "CO";
            Rec.CityName = "COLORADO SPRINGS";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "COLORADO SPRINGS";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4047;
            Rec.StateAbbrev = "CO";
            Rec.CityName = "GRAND JUNCTION";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "GRAND JUNCTION";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4051;
            Rec.StateAbbrev = "CA";
            Rec.CityName = "BAKERSFIELD";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "BAKERSFIELD";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4059;
            Rec.StateAbbrev = "CA";
            Rec.CityName = "SAN BERNARDINO CTY.";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "SAN BERNARDINO CTY.";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4061;
            Rec.StateAbbrev = "TN";
            Rec.CityName = "OAK RIDGE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "OAK RIDGE/#371";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4062;
            Rec.StateAbbrev = "TN";
            Rec.CityName = "OAK RIDGE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "OAK RIDGE/#772";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4063;
            Rec.StateAbbrev = "TN";
            Rec.CityName = "OAK RIDGE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "OAK RIDGE/#768";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4064;
            Rec.StateAbbrev = "TN";
            Rec.CityName = "OAK RIDGE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "OAK RIDGE/#4442";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4065;
            Rec.StateAbbrev = "TN";
            Rec.CityName = "OAK RIDGE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "OAK RIDGE/#360";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4066;
            Rec.StateAbbrev = "CA";
            Rec.CityName = "ANAHEIM";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "ANAHEIM";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4071;
            Rec.StateAbbrev = "VA";
            Rec.CityName = "HARRISONBURG";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "HARRISONBURG";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4073;
            Rec.StateAbbrev = "IL";
            Rec.CityName = "CHAMPAIGN";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "CHAMPAIGN";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4074;
            Rec.StateAbbrev = "WI";
            Rec.CityName = "LACROSSE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "LACROSSE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4076;
            Rec.StateAbbrev = "TX";
            Rec.CityName = "SAN ANGELO";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "SAN ANGELO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4077;
            Rec.StateAbbrev = "AR";
            Rec.CityName = "FORT SMITH";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "FORT SMITH";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4082;
            Rec.StateAbbrev = "TX";
            Rec.CityName = "LAREDO";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "LAREDO";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4085;
            Rec.StateAbbrev = "IA";
            Rec.CityName = "MASON CITY";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "MASON CITY";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4087;
            Rec.StateAbbrev = "AZ";
            Rec.CityName = "PHOENIX";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "PHOENIX/956";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4088;
            Rec.StateAbbrev = "OR";
            Rec.CityName = "CORVALLIS";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "CORVALLIS";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4096;
            Rec.StateAbbrev = "TX";
            Rec.CityName = "AUSTIN";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "AUSTIN/CONCORDIA";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4100;
            Rec.StateAbbrev = "NY";
            Rec.CityName = "HAUPPAUGE";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "HAUPPAUGE";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4102;
            Rec.StateAbbrev = "MS";
            Rec.CityName = "JACKSON";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "JACKSON/DEQ";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4107;
            Rec.StateAbbrev = "TX";
            Rec.CityName = "HARLINGEN";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "HARLINGEN";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4108;
            Rec.StateAbbrev = "NM";
            Rec.CityName = "NAVAJO LAKE ST PARK";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "NAVAJO LAKE ST PARK";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4112;
            Rec.StateAbbrev = "AK";
            Rec.CityName = "NOME";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "NOME";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4113;
            Rec.StateAbbrev = "GU";
            Rec.CityName = "GUAM";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "GUAM";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4115;
            Rec.StateAbbrev = "CNMI";
            Rec.CityName = "SAIPAN";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "SAIPAN";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4116;
            Rec.StateAbbrev = "HI";
            Rec.CityName = "KAHUKU";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "KAHUKU";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4117;
            Rec.StateAbbrev = "HI";
            Rec.CityName = "KAUAI";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "KAUAI";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4118;
            Rec.StateAbbrev = "TN";
            Rec.CityName = "ATHENS";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "ATHENS";
            LocationDictionary[Rec.LocationNumber] = Rec;

            Rec.LocationNumber = 4138;
            Rec.StateAbbrev = "PA";
            Rec.CityName = "BLOOMSBURG";
            Rec.SurfaceWaterSource = "";
            Rec.Station = "BLOOMSBURG";
            LocationDictionary[Rec.LocationNumber] = Rec;
        }

        // ----------------------------------------------------------------
        private void ShowLocations()
        {
            // Lists each location as "city, state" in ascending location-number order.
            foreach (KeyValuePair<int, EPAERMLocation> Record in LocationDictionary)
            {
                ShowStatus(Record.Value.CityName + ", " + Record.Value.StateAbbrev);
            }
        }

        // ----------------------------------------------------------------
        private void ProcessOneDirectoryForERMAnalysisFiles()
        {
            // Reads every ERM_ANALYSIS*.txt file in the data folder into AnalysisDictionary.
            // Escape stops before the next file, and a folder listing error shows a message box.
            ECTime CToday = new ECTime();
            CToday.SetToNow();

            try
            {
                string DataDir = MForm.GetMainDataDirectoryFixed() + @"RawData\EPAData\";
                string[] Files = Directory.GetFiles(DataDir, "ERM_ANALYSIS*.txt");
                int i = 1;
                foreach (string File in Files)
                {
                    ++i;
                    if (!CheckEvents()) return;

                    ReadOneERMAnalysisDataFile(File);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("There was an error reading the files: " + exc.Message, "GeigerGraph", MessageBoxButtons.OK);
            }
        }

        // ----------------------------------------------------------------
        internal bool ReadOneERMAnalysisDataFile(string InFile)
        {
            // Reads one analysis CSV chunk. It keeps only the first two columns, analysis number
            // and sample number, and returns false on a missing file, Escape or a read error.
            if (!File.Exists(InFile)) return (false);

            ShowStatus(" ");
            ShowStatus("Reading: " + InFile);

            char[] SplitArray = new char[] { ',' };
            try
            {
                using (StreamReader sr = new StreamReader(InFile))
                {
                    int j = 0;
                    while (sr.Peek() >= 0)
                    {
                        ++j;
                        if ((j & 4095) == 0)
                        {
                            if (!CheckEvents()) return (false);
                        }

                        string Line = sr.ReadLine();
                        // The header row is recognised by its ERM_ANALYSIS.ANA_NUM column name and
                        // skipped, like lines without a comma.
                        if (Line.Contains(",") && (!Line.Contains("ERM_ANALYSIS.ANA_NUM")))
                        {
                            // The same quote clean-up as in the result reader, so numbers survive
                            // the split.
                            Line = Line.Replace("\".", "0.");
                            Line = Line.Replace("\"-.", "-0.");
                            Line = Line.Replace("\"", "");

                            string[] SplitResult = Line.Split(SplitArray);
                            // Only two fields are needed here, so this check is looser than the
                            // twelve required for result and sample rows.
                            if (SplitResult.Length < 2)
                            {
                                ShowStatus("Line was too short.");
                            }
                            else
                            {
                                int AnalysisNumber = -1;
                                int SampleNumber = -1;
                                try
                                {
                                    // Either number failing to parse skips the row silently; no
                                    // entry is added for it.
                                    AnalysisNumber = int.Parse(SplitResult[0]);
                                }
                                catch (Exception) { continue; }
                                try
                                {
                                    SampleNumber = int.Parse(SplitResult[1]);
                                }
                                catch (Exception) { continue; }
                                // A repeated analysis number replaces the earlier sample number,
                                // so the last file read wins for that key.
                                AnalysisDictionary[AnalysisNumber] = SampleNumber;
                            }
                        }
                    }
                }

                return (true);
            }
            catch (Exception exc)
            {
                ShowStatus("Error: Could not read the ERM Analysis data file.");
                ShowStatus(exc.Message);
                return (false);
            }
        }

        // ----------------------------------------------------------------
        private void doERMAnalysisConversionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Standalone handler for the hidden menu item. It clears the cancel flag so the load
            // is not stopped at once.
            Cancelled = false;
            DoAnalysisConversion();
        }

        // ----------------------------------------------------------------
        private void DoAnalysisConversion()
        {
            // Loads the analysis files; the message box then shows the dictionary's total size.
            // Entries from earlier runs are kept, so the count is cumulative.
            ProcessOneDirectoryForERMAnalysisFiles();

            MessageBox.Show("AnalysisDictionary.Count: " + AnalysisDictionary.Count.ToString("N0"), "GeigerGraph", MessageBoxButtons.OK);
        }

        // ----------------------------------------------------------------
        private void GetAnalysisTimer_Tick(object sender, EventArgs e)
        {
            // Same chunking as the result timer, for the analysis table. Each tick requests 2000
            // rows and rotates through the same four slots until the next start row passes
            // HighestERMAnalysisRow.
            if (ERMAnalysisRecordsCount > HighestERMAnalysisRow)
            {
                GetAnalysisTimer.Stop();
                ShowStatus("Done with EPA ERM Analysis data.");
                return;
            }

            CheckOpenHttpForms();

            ECTime CT = new ECTime();
            CT.SetToNow();

            // Counting starts from 1; the value names the file and picks the slot.
            ++ERMAnalysisTimerCount;
            ShowStatus("Getting data file: " + ERMAnalysisTimerCount.ToString("N0") +
                " at " + CT.ToLocalTimeString());

            // Files are named ERM_ANALYSIS1.txt and so on, which matches the pattern
            // ProcessOneDirectoryForERMAnalysisFiles reads.
            string FileName = MForm.GetMainDataDirectoryFixed() + @"RawData\EPAData\" + "ERM_ANALYSIS" + ERMAnalysisTimerCount.ToString() + ".txt";

            // Inclusive range: a start of 0 asks for rows 0 through 1999.
            int LocalHighRecord = ERMAnalysisRecordsCount + 1999;
            string URL = "http://iaspub.epa.gov/enviro/efservice/ERM_ANALYSIS/ROWS/" + ERMAnalysisRecordsCount.ToString() + ":" +
                LocalHighRecord.ToString() + "/CSV";
            ERMAnalysisRecordsCount += 2000;

            // We only have 4 timer "slots".
            if ((ERMAnalysisTimerCount & 3) == 0)
            {
                // The tick count modulo 4 picks the slot: 0 goes to HttpForm1, and 1 to 3 go to
                // HttpForm2 to HttpForm4.
                HttpForm1.StartHttp(URL, FileName, false);
            }
            if ((ERMAnalysisTimerCount & 3) == 1)
            {
                HttpForm2.StartHttp(URL, FileName, false);
            }
            if ((ERMAnalysisTimerCount & 3) == 2)
            {
                HttpForm3.StartHttp(URL, FileName, false);
            }
            if ((ERMAnalysisTimerCount & 3) == 3)
            {
                HttpForm4.StartHttp(URL, FileName, false);
            }
        }

        // ----------------------------------------------------------------
        private void downloadERMAnalysisDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts the analysis download chain with the count request.
            GetERMAnalysisTableRowCount();
        }

        // ----------------------------------------------------------------
        private void GetERMAnalysisTableRowCount()
        {
            // HttpForm1 must exist before the count request, because the polling timer checks it.
            CheckOpenHttpForms();

            ShowStatus("Getting EPA ERM Analysis table count.");
            ShowStatus("This can take a while.");

            string FileName = MForm.GetMainDataDirectoryFixed() + @"RawData\EPAData\" + "ERMAnalysisTableCount.txt";
            string URL = "http://iaspub.epa.gov/enviro/efservice/ERM_ANALYSIS/COUNT";

            // The count goes through HttpForm1, which AnalysisRecordCountTimer_Tick polls for
            // completion.
            HttpForm1.StartHttp(URL, FileName, false);
            AnalysisRecordCountTimer.Interval = 1000;//We wait 1 second, then we read the record count.
            AnalysisRecordCountTimer.Start();
        }

        // ----------------------------------------------------------------
        private void AnalysisRecordCountTimer_Tick(object sender, EventArgs e)
        {
            // Waits, checking each second, until HttpForm1 has finished writing the count file.
            if (!HttpForm1.GetFileIsDone()) return;

            // Stopped first, so a bad reply is reported once.
            AnalysisRecordCountTimer.Stop();

            // The same XML stripping as for the result count, leaving just the number.
            string FileS = ReadFileToString(MForm.GetMainDataDirectoryFixed() + @"RawData\EPAData\" + "ERMAnalysisTableCount.txt");
            FileS = FileS.Replace("<Envirofacts>", "");
            FileS = FileS.Replace("</Envirofacts>", "");
            FileS = FileS.Replace("<RequestRecordCount>", "");
            FileS = FileS.Replace("</RequestRecordCount>", "");
            FileS = FileS.Replace(@"<?xml version=""1.0""?>", "");
            FileS = FileS.Trim();
            ShowStatus("FileS is: " + FileS);

            try
            {
                // A failed parse leaves HighestERMAnalysisRow unchanged and the chunk timer is not
                // started.
                HighestERMAnalysisRow = int.Parse(FileS);
            }
            catch (Exception)
            {
                ShowStatus("Could not get the ERM Analysis table count from the EPA web site.");
                return;
            }
            ShowStatus("The ERM Analysis table count is: " + HighestERMAnalysisRow.ToString("N0"));

            ShowStatus("Starting to download EPA ERM Analysis data.");
            // A ten-second interval between range requests, as for the result table.
            GetAnalysisTimer.Interval = 10000;
            GetAnalysisTimer.Start();
        }

        // ----------------------------------------------------------------
        private void downloadERMSampleDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts the sample download chain with the count request.
            GetERMSampleTableRowCount();
        }

        // ----------------------------------------------------------------
        private void GetERMSampleTableRowCount()
        {
            // The slots must exist before HttpForm1 is used.
            CheckOpenHttpForms();

            ShowStatus("Getting EPA ERM Sample table count.");
            ShowStatus("This can take a while.");

            string FileName = MForm.GetMainDataDirectoryFixed() + @"RawData\EPAData\" + "ERMSampleTableCount.txt";
            string URL = "http://iaspub.epa.gov/enviro/efservice/ERM_SAMPLE/COUNT";

            // The count goes through HttpForm1, the form SampleCountTimer_Tick polls.
            HttpForm1.StartHttp(URL, FileName, false);
            SampleCountTimer.Interval = 1000;//We wait 1 second, then we read the record count.
            SampleCountTimer.Start();
        }

        // ----------------------------------------------------------------
        private void SampleCountTimer_Tick(object sender, EventArgs e)
        {
            // Polls once a second until the count file is complete.
            if (!HttpForm1.GetFileIsDone()) return;

            // Stopped before parsing, so a bad reply is reported only once.
            SampleCountTimer.Stop();

            // The file is read as one joined string and the XML wrapper is stripped, leaving the
            // row count.
            string FileS = ReadFileToString(MForm.GetMainDataDirectoryFixed() + @"RawData\EPAData\" + "ERMSampleTableCount.txt");
            FileS = FileS.Replace("<Envirofacts>", "");
            FileS = FileS.Replace("</Envirofacts>", "");
            FileS = FileS.Replace("<RequestRecordCount>", "");
            FileS = FileS.Replace("</RequestRecordCount>", "");
            FileS = FileS.Replace(@"<?xml version=""1.0""?>", "");
            FileS = FileS.Trim();
            ShowStatus("FileS is: " + FileS);

            try
            {
                // A reply that does not parse leaves HighestERMSampleRow unchanged and does not
                // start the chunk timer.
                HighestERMSampleRow = int.Parse(FileS);
            }
            catch (Exception)
            {
                ShowStatus("Could not get the ERM Sample table count from the EPA web site.");
                return;
            }
            ShowStatus("The ERM Sample table count is: " + HighestERMSampleRow.ToString("N0"));

            ShowStatus("Starting to download EPA ERM Sample data.");
            // A new range of sample rows is requested every ten seconds.
            GetERMSampleDataTimer.Interval = 10000;
            GetERMSampleDataTimer.Start();
        }

        // ----------------------------------------------------------------
        private void GetERMSampleDataTimer_Tick(object sender, EventArgs e)
        {
            // Stops once the next start row is past the sample count. Otherwise it requests the
            // next 2000 rows through the rotating slots.
            if (ERMSampleRecordsCount > HighestERMSampleRow)
            {
                GetERMSampleDataTimer.Stop();
                ShowStatus("Done with EPA ERM Sample data.");
                return;
            }

            CheckOpenHttpForms();

            ECTime CT = new ECTime();
            CT.SetToNow();

            // Counting starts from 1, naming the file and choosing the slot.
            ++ERMSampleTimerCount;
            ShowStatus("Getting data file: " + ERMSampleTimerCount.ToString("N0") +
                " at " + CT.ToLocalTimeString());

            // Files are named ERM_SAMPLE1.txt and so on, which matches what
            // ProcessOneDirectoryForERMSampleFiles reads.
            string FileName = MForm.GetMainDataDirectoryFixed() + @"RawData\EPAData\" + "ERM_SAMPLE" + ERMSampleTimerCount.ToString() + ".txt";

            // Inclusive range ending 1999 rows after the start, so each request covers exactly
            // 2000 rows.
            int LocalHighRecord = ERMSampleRecordsCount + 1999;
            string URL = "http://iaspub.epa.gov/enviro/efservice/ERM_SAMPLE/ROWS/" + ERMSampleRecordsCount.ToString() + ":" +
                LocalHighRecord.ToString() + "/CSV";
            // The start row advances before the request; the stop test compares this next start
            // row with the table count.
            ERMSampleRecordsCount += 2000;

            // We only have 4 timer "slots".
            if ((ERMSampleTimerCount & 3) == 0)
            {
                // The tick count modulo 4 selects the slot, the same mapping as the result and
                // analysis timers.
                HttpForm1.StartHttp(URL, FileName, false);
            }
            if ((ERMSampleTimerCount & 3) == 1)
            {
                HttpForm2.StartHttp(URL, FileName, false);
            }
            if ((ERMSampleTimerCount & 3) == 2)
            {
                HttpForm3.StartHttp(URL, FileName, false);
            }
            if ((ERMSampleTimerCount & 3) == 3)
            {
                HttpForm4.StartHttp(URL, FileName, false);
            }
        }

        // ----------------------------------------------------------------
        private void ProcessOneDirectoryForERMSampleFiles()
        {
            // Reads every ERM_SAMPLE*.txt file in the data folder into SampleDictionary. The count
            // file ERMSampleTableCount.txt does not match the pattern.
            ECTime CToday = new ECTime();
            CToday.SetToNow();

            try
            {
                string DataDir = MForm.GetMainDataDirectoryFixed() + @"RawData\EPAData\";
                // Only files whose names start with ERM_SAMPLE are read, so the count file and the
                // other tables' chunks are not picked up here.
                string[] Files = Directory.GetFiles(DataDir, "ERM_SAMPLE*.txt");
                int i = 1;
                foreach (string File in Files)
                {
                    ++i;
                    if (!CheckEvents()) return;

                    ReadOneERMSampleDataFile(File);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("There was an error reading the files: " + exc.Message, "GeigerGraph", MessageBoxButtons.OK);
            }
        }

        // ----------------------------------------------------------------
        internal bool ReadOneERMSampleDataFile(string InFile)
        {
            // Reads one sample CSV chunk into SampleDictionary. It returns false on a missing
            // file, Escape or a read error.
            if (!File.Exists(InFile)) return (false);

            ShowStatus(" ");
            ShowStatus("Reading: " + InFile);

            char[] SplitArray = new char[] { ',' };
            try
            {
                using (StreamReader sr = new StreamReader(InFile))
                {
                    int j = 0;
                    while (sr.Peek() >= 0)
                    {
                        ++j;
                        if ((j & 4095) == 0)
                        {
                            if (!CheckEvents()) return (false);
                        }

                        string Line = sr.ReadLine();
                        // Skips blank or comma-free lines and the header row, which is recognised
                        // by its ERM_SAMPLE.SAMP_NUM column name.
                        if (Line.Contains(",") && (!Line.Contains("ERM_SAMPLE.SAMP_NUM")))
                        {
                            Line = Line.Replace("\".", "0.");
                            Line = Line.Replace("\"-.", "-0.");
                            Line = Line.Replace("\"", "");

                            string[] SplitResult = Line.Split(SplitArray);
                            // Columns 0 to 11 are all read, so a row with fewer than 12 fields is
                            // logged and skipped.
                            if (SplitResult.Length < 12)
                            {
                                ShowStatus("Line was too short.");
                            }
                            else
                            {
                                EPAERMSample CRecord = new EPAERMSample();
                                try
                                {
                                    // A sample number that does not parse skips the row silently.
                                    CRecord.SampleNumber = int.Parse(SplitResult[0]);
                                }
                                catch (Exception) { continue; }
                                CRecord.ProjectNumber = Utility.GetCleanUnicodeString(SplitResult[1], 1000);
                                CRecord.SampleID = Utility.GetCleanUnicodeString(SplitResult[2], 1000);
                                CRecord.ClientID = Utility.GetCleanUnicodeString(SplitResult[3], 1000);
                                try
                                {
                                    // The location number is what the result join looks up in
                                    // LocationDictionary. A row with a non-numeric value is
                                    // dropped here rather than stored.
                                    CRecord.LocationNumber = int.Parse(SplitResult[4]);
                                }
                                catch (Exception) { continue; }
                                // The remaining text columns are cleaned and stored. The result
                                // join uses only LocationNumber from this record.
                                CRecord.CollectionStart = Utility.GetCleanUnicodeString(SplitResult[5], 1000);
                                CRecord.CollectionEnd = Utility.GetCleanUnicodeString(SplitResult[6], 1000);
                                CRecord.SampleSize = Utility.GetCleanUnicodeString(SplitResult[7], 1000);
                                CRecord.SampleUnit = Utility.GetCleanUnicodeString(SplitResult[8], 1000);
                                CRecord.MatrixID = Utility.GetCleanUnicodeString(SplitResult[9], 1000);
                                CRecord.Description = Utility.GetCleanUnicodeString(SplitResult[10], 1000);
                                CRecord.Comment = Utility.GetCleanUnicodeString(SplitResult[11], 1000);

                                // A repeated sample number replaces the earlier record, so the
                                // last file read wins.
                                SampleDictionary[CRecord.SampleNumber] = CRecord;
                            }
                        }
                    }
                }

                return (true);
            }
            catch (Exception exc)
            {
                ShowStatus("Error: Could not read the ERM Sample data file.");
                ShowStatus(exc.Message);
                return (false);
            }
        }

        // ----------------------------------------------------------------
        private void ShowSamples()
        {
            // Prints sample number and location number for at most 1001 samples. The counter is
            // tested after each line, so it returns once it reaches 1001.
            int i = 0;
            foreach (KeyValuePair<int, EPAERMSample> Record in SampleDictionary)
            {
                ShowStatus(Record.Value.SampleNumber.ToString() + ", " + Record.Value.LocationNumber.ToString());
                ++i;
                if (i > 1000) return;
            }
        }

        // ----------------------------------------------------------------
        private void doERMSampleConversionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears the cancel flag, then runs only the sample load.
            Cancelled = false;
            DoSampleConversion();
        }

        // ----------------------------------------------------------------
        private void DoSampleConversion()
        {
            // Loads the sample files; the message box then shows the total count. Entries from
            // earlier loads are kept, so the count is cumulative.
            ProcessOneDirectoryForERMSampleFiles();

            MessageBox.Show("SampleDictionary.Count: " + SampleDictionary.Count.ToString("N0"), "GeigerGraph", MessageBoxButtons.OK);
        }
    }
}
