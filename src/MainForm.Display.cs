/*
 * Drives the main window's readouts and graph from the Geiger counter form's data. A timer tick
 * formats the begin, current and elapsed times into labels. UpdateCPMDisplay copies count figures
 * into labels and, once two minutes have passed, rebuilds the per-minute, 10-minute-average,
 * 1-hour-average and alert-level series from a 4320-slot array before redrawing. Before that point
 * UpdateStarterGraph plots a running rate into a startup series, and the first UpdateCPMDisplay
 * after two minutes turns that series off and applies the saved graph options. The rest handles
 * the pulse light and sound, alert settings, the identify dialogs and first display, where the
 * copy-protect check picks the registered or unregistered start.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using System.Security.Cryptography;
using System.Media;



namespace TelvoTor
{
    public partial class MainForm : Form
    {





        /// <summary>
        /// Refreshes the begin, end and elapsed labels from the counter form's start index and a
        /// fresh reading of the clock. Each field is padded to a fixed width: months and hours get
        /// a leading space, while days, minutes and seconds get a leading zero. For example, month
        /// 3 and day 5 show as " 3/05". Returns at once while shutting down.
        /// </summary>
        internal void UpdateDisplayTimesOnly()
        {
            if (ShuttingDown)
            {
                return;
            }

            ECTime ETimeEnd = new ECTime();
            ETimeEnd.SetToNow();
            // The begin time is rebuilt from the start index on every call, so a change to that
            // index shows on the next tick.
            ECTime ETimeBegin = new ECTime(GCounterForm.GetStartTimeIndex());

            string StrMonth;
            string StrDay;
            int IntYear;
            int H; int M; int S;
            string StrH; string StrM; string StrS;
            string AMPM;
            int DaysDiff;
            int addition;  // used for 12-hour display
            int SecToDisplay;

            StrMonth = ETimeBegin.GetLocalMonth().ToString();
            if (StrMonth.Length == 1)
            {
                StrMonth = " " + StrMonth;  // for 1 digit months, add a space at beginning
            }

            StrDay = ETimeBegin.GetLocalDay().ToString();
            if (StrDay.Length == 1)
            {
                StrDay = "0" + StrDay;  // for 1 digit days, add an 0 at beginning
            }

            IntYear = ETimeBegin.GetLocalYear() % 100;  // get year only last 2 digits

            BeginDayValLabel.Text = StrMonth + "/" + StrDay + "/" + IntYear.ToString();

            H = ETimeBegin.GetLocalHour(); // this is in 24 hr scale, 0-23,
            // convert to 12 hour scale
            AMPM = "AM";
            // Converts the 0-23 hour to a 12-hour face: 0 becomes 12 AM, 12 stays 12 PM, and 13
            // becomes 1 PM, which is then padded to " 1".
            if (H >= 12)
            {
                if (H > 12) H -= 12;
                AMPM = "PM";
            }
            else if (H == 0)
            {
                H = 12;
            }

            StrH = H.ToString();
            if (StrH.Length == 1)
            {
                StrH = " " + StrH;  // for 1 digit hour, add a space at beginning
            }

            M = ETimeBegin.GetLocalMinute();
            StrM = M.ToString();
            if (StrM.Length == 1)
            {
                StrM = "0" + StrM;  // for 1 digit minute, add an 0 at beginning
            }

            S = ETimeBegin.GetLocalSecond();
            StrS = S.ToString();
            if (StrS.Length == 1)
            {
                StrS = "0" + StrS;  // for 1 digit minute, add an 0 at beginning
            }

            BeginTimeHourValLabel.Text = StrH + ":" + StrM + ":" + StrS;
            BeginTimeAMPMValLabel.Text = AMPM;

            // EndTime

            StrMonth = ETimeEnd.GetLocalMonth().ToString();
            if (StrMonth.Length == 1)
            {
                StrMonth = " " + StrMonth;  // for 1 digit months, add a space at beginning
            }

            IntYear = ETimeEnd.GetLocalYear() % 100;  // get year only last 2 digits

            StrDay = ETimeEnd.GetLocalDay().ToString();
            if (StrDay.Length == 1)
            {
                StrDay = "0" + StrDay;  // for 1 digit days, add an 0 at beginning
            }

            EndDayValLabel.Text = StrMonth + "/" + StrDay + "/" + IntYear.ToString();

            H = ETimeEnd.GetLocalHour(); // this is in 24 hr scale, 0-23,
            // convert to 12 hour scale
            AMPM = "AM";
            // Same 12-hour conversion as for the begin time, applied to the current hour.
            if (H >= 12)
            {
                if (H > 12) H -= 12;
                AMPM = "PM";
            }
            else if (H == 0)
            {
                H = 12;
            }

            StrH = H.ToString();
            if (StrH.Length == 1)
            {
                StrH = " " + StrH;  // for 1 digit hour, add a space at beginning
            }

            M = ETimeEnd.GetLocalMinute();
            StrM = M.ToString();
            if (StrM.Length == 1)
            {
                StrM = "0" + StrM;  // for 1 digit minute, add an 0 at beginning
            }

            S = ETimeEnd.GetLocalSecond();
            StrS = S.ToString();
            if (StrS.Length == 1)
            {
                StrS = "0" + StrS;  // for 1 digit minute, add an 0 at beginning
            }

            EndTimeHourValLabel.Text = StrH + ":" + StrM + ":" + StrS;

            EndTimeAMPMValLabel.Text = AMPM;

            // ElapsedMin
            SecToDisplay = (int)ETimeBegin.GetMinutesToNow();
            // A negative elapsed count, which a start time later than the current time would give,
            // clears all graph and count data. The value computed before the clear is still the
            // one written to the label below.
            if (SecToDisplay < 0)
            {
                ClearAllGraphAndCPMData();
            }
            ElapsedMinValLabel.Text = SecToDisplay.ToString("N0");

            // ElapsedDay
            DaysDiff = (int)ETimeBegin.GetDaysToNow();
            ElapsedDayValLabel.Text = DaysDiff.ToString("N0");

            // ElapsedTime
            addition = (int)ETimeBegin.GetHoursToNow();
            addition %= 24; // remove everythig above 24
            StrH = addition.ToString();
            if (StrH.Length == 1)
            {
                StrH = " " + StrH;  // for 1 digit hour, add a space at beginning
            }

            addition = (int)ETimeBegin.GetMinutesToNow();
            addition %= 60;
            StrM = addition.ToString();
            if (StrM.Length == 1)
            {
                StrM = "0" + StrM;  // for 1 digit minute, add an 0 at beginning
            }

            addition = (int)ETimeBegin.GetSecondsToNow();
            addition %= 60;
            StrS = addition.ToString();
            if (StrS.Length == 1)
            {
                StrS = "0" + StrS;  // for 1 digit minute, add an 0 at beginning
            }

            ElapsedTimeHourValLabel.Text = StrH + ":" + StrM + ":" + StrS;

            if (SubscriptionLevel >= 10)
            {
                // save graphic once per minute when seconds is 57, 58, or 59
                // so it will be broadcast with the measurement
                string FName;

                S = ETimeEnd.GetLocalSecond();
                M = ETimeEnd.GetLocalMinute();
                if (S >= 57 && S <= 59)
                {
                    // GraphSaveMinute holds the minute already saved, so the several timer ticks
                    // that can land in the 57-59 second window give one save. The field is set
                    // before the save call, so that minute counts as done whatever the save does.
                    if (GraphSaveMinute != M)
                    {
                        GraphSaveMinute = M;

                        // The path is built by plain concatenation, so MainDataDirectory must
                        // already end with a path separator.
                        FName = MainDataDirectory + "ProgramDataOnly\\GGGraph.jpg";
                        SaveScreenToFile(FName, false);
                    }
                }
            }


        }
        /// <summary>
        /// Signals one counted pulse by showing the lit LED button and starting a 300 ms timer,
        /// whose tick in LEDBlinkTimer_Tick swaps the buttons back and stops itself. When the
        /// form's sound box is checked, it plays the click or beep file chosen in GlobalProps.
        /// PlaySound then applies its own shutdown, global-mute and missing-file checks.
        /// </summary>
        internal void DoGeigerPulseLightAndSound()
        {
            if (ShuttingDown)
            {
                return;
            }

            BlinkLEDOffButton.Visible = false;
            BlinkLEDOnButton.Visible = true;
            LEDBlinkTimer.Interval = 300;
            LEDBlinkTimer.Start();

            if (PlaySoundsCheckBox.Checked)
            {
                if (GlobalProps.GetUseClickNotBeep())
                {
                    PlaySound(System.Windows.Forms.Application.StartupPath + "\\Sounds\\Click.wav");
                }
                else
                {
                    PlaySound(System.Windows.Forms.Application.StartupPath + "\\Sounds\\Beep.wav");
                }
            }
        }
        /// <summary>
        /// Rebuilds the alert line as two points at the same CPM: one a minute after the start
        /// index and one at the graph's maximum time, which gives a flat line across the plotted
        /// span. The series is cleared before the enabled check, so a disabled series ends up empty
        /// instead of keeping old points.
        /// </summary>
        internal void SetAlertLevelGraph()
        {
            if (RNGraph == null)
            {
                return;
            }

            RNGraph.AlertLevelSeries.Clear();
            if (!RNGraph.AlertLevelSeries.GetEnabled())
            {
                return;
            }

            // The plotted level comes from the counter form, not from the numeric controls on this
            // form.
            int AlertCPM = GCounterForm.GetAlertLevelToShow();

            GraphPoint InPoint;
            InPoint = new GraphPoint();

            ECTime ETime = new ECTime(GCounterForm.GetStartTimeIndex());
            ETime.AddMinutes(1); // needed at the beginning.  Actually should actually be added for 10 minutes and one hour, also.
            InPoint.TimeMillisec = ETime.GetTotalMilliseconds();
            InPoint.CPM = AlertCPM;
            RNGraph.AlertLevelSeries.AddGPointRec(InPoint);

            InPoint.TimeMillisec = RNGraph.GetMaxTimeMillisec();
            InPoint.CPM = AlertCPM;
            RNGraph.AlertLevelSeries.AddGPointRec(InPoint);
        }
        
        /// <summary>
        /// Copies the counter form's figures into the labels, then rebuilds and redraws the graph
        /// series. Until two minutes have elapsed, it stops before any graph work and leaves the
        /// graph to UpdateStarterGraph. DoSeries decides whether the total-average label is
        /// refreshed. After the startup phase, it also decides whether the graph is rebuilt at all.
        /// </summary>
        internal void UpdateCPMDisplay(bool DoSeries)
        {
            if (ShuttingDown)
            {
                return;
            }

            if (RNGraph == null)
            {
                return;
            }

            // Update Data Display
            CurrentCPMValLabel.Text = GCounterForm.GetCurrentCPM().ToString("N0");

            // A last-minute count of zero or less is treated as no reading: the tray tip falls
            // back to the message box title and the label shows N/A.
            int LCPM = GCounterForm.GetLastCPM();
            if (LCPM > 0)
            {
                notifyIcon1.Text = "Radiation Network: " + LCPM.ToString("N0") + " CPM";
                LastCPMValLabel.Text = LCPM.ToString("N0");
            }
            else
            {
                notifyIcon1.Text = MessageBoxTitle;
                LastCPMValLabel.Text = "N/A";
            }

            TotalCPMValLabel.Text = GCounterForm.GetTotalCPM().ToString("N0");

            // The 10-minute and 1-hour averages use a negative value for no average yet, so a zero
            // average is still shown as a number.
            int Counts = GCounterForm.GetLastCPMAvg10Min();
            if (Counts < 0)
            {
                AvgCPMValLabel.Text = "N/A";
            }
            else
            {
                AvgCPMValLabel.Text = Counts.ToString("N0");
            }

            Counts = GCounterForm.GetLastCPMAvg1Hr();
            if (Counts < 0)
            {
                AvgCPM1HrValLabel.Text = "N/A";
            }
            else
            {
                AvgCPM1HrValLabel.Text = Counts.ToString("N0");
            }

            if (DoSeries)
            {
                // The total average treats anything below 1, including zero, as unavailable.
                Counts = GCounterForm.GetAverageSinceStart();
                if (Counts < 1)
                {
                    TotalAverageValLabel.Text = "N/A";
                }
                else
                {
                    TotalAverageValLabel.Text = Counts.ToString("N0");
                }
            }

            // A minimum at or above 1000000000 shows N/A. Below, a maximum of zero or less also
            // shows N/A.
            int MinVal = GCounterForm.GetMinCPM();
            if (MinVal < 1000000000)
            {
                MinCPMValLabel.Text = MinVal.ToString("N0");
            }
            else
            {
                MinCPMValLabel.Text = "N/A";
            }

            int MaxVal = GCounterForm.GetMaxCPM();
            if (MaxVal > 0)
            {
                MaxCPMValLabel.Text = MaxVal.ToString("N0");
            }
            else
            {
                MaxCPMValLabel.Text = "N/A";
            }

            // Update the spreadsheet from here, not because it is necessary, but just 
            // to keep down timers and background threads.
            if (SSheetForm != null)
            {
                // The spreadsheet form may have been closed; a disposed form is skipped rather
                // than refilled.
                if (!SSheetForm.IsDisposed)
                {
                    SSheetForm.FillRows();
                }
            }

            // Graph work waits for two elapsed minutes; before that, only the labels above change.
            if (GCounterForm.GetElapsedMinutes() < 2)
            {
                return;
            }


            // The first call after two minutes, while the startup series is still on, turns it off
            // and frees its data before calling UpdateGraphOptions, which itself calls
            // UpdateCPMDisplay(true). Because the startup series is already disabled, that nested
            // call skips this branch and rebuilds the series. This call then continues and
            // rebuilds them again.
            if (RNGraph.StartupSeries.GetEnabled())
            {
                RNGraph.StartupSeries.SetEnabled(false);
                SeriesAlertLevelCheckBox.Enabled = true;

                RNGraph.StartupSeries.FreeGraphDataArray();

                UpdateGraphOptions();

                // The explanation of the graph's change is scheduled 5 seconds later. This happens
                // only when it is enabled in settings, outside demo mode, and with a last count
                // above 2.
                if (GlobalProps.GetShowTwoMinuteGuide())
                {
                    if (!IsInDemoMode)
                    {
                        if (GCounterForm.GetLastCPM() > 2) // for slow-running tests
                        {
                            TwoMinuteGuideTimer.Interval = 5000;
                            TwoMinuteGuideTimer.Start();
                        }
                    }
                }
            } 
            else if (!DoSeries)
            {
                // Once the startup phase is over, a call with DoSeries false ends here. The three
                // checkbox click handlers below therefore refresh labels but not the graph.
                return;
            }


            //// This is done by hand because wasn't getting set right automatically
            ECTime ETimeRightNow = new ECTime();
            // ETmp first serves as a clock reading so MidnightFreeRAM runs during local 00:01. It
            // is then reused in the loops below to convert time indexes to milliseconds.
            ECTime ETmp = new ECTime();
            ETmp.SetToNow();
            if (ETmp.GetLocalHour() == 0)
            {
                if (ETmp.GetLocalMinute() == 1)
                {
                    MidnightFreeRAM();
                }
            }

            //// DO 1 Min Graph First, this is also the update on top of the others
            //// Update CPMSeries
            RNGraph.CPMSeries.Clear();
            // The 4320-slot array is read as a ring: from the index GetLastCPMArray returns up to
            // slot 4319, then from 0 to just before that index, so each slot is visited once. If
            // that index is 100, slots 100-4319 are read, then 0-99. Records with negative CPM are
            // skipped, and a zero CPM adds no point.
            for (int i = GCounterForm.GetLastCPMArray(); i < 4320; i++) // clear to end, 3 days
            {
                GeigerCPMRec InRec = GCounterForm.GetGeigerCPMRec(i);
                if (InRec.CPM >= 0)
                {
                    GraphPoint OutPoint = new GraphPoint();

                    OutPoint.TimeIndex = InRec.TimeIndex;
                    // Each record's time index is converted through ETmp to the millisecond value
                    // the graph plots against.
                    ETmp.SetFromIndex(InRec.TimeIndex);
                    ulong MillSec = ETmp.GetTotalMilliseconds();
                    OutPoint.TimeMillisec = MillSec;

                    OutPoint.CPM = InRec.CPM;

                    if (OutPoint.CPM > 0)
                    {
                        RNGraph.CPMSeries.AddGPointRec(OutPoint);
                    }
                }
            }
            // Second half of the ring, with the same filters as above.
            for (int i = 0; i < GCounterForm.GetLastCPMArray(); i++)
            {
                GeigerCPMRec InRec = GCounterForm.GetGeigerCPMRec(i);
                if (InRec.CPM >= 0)
                {
                    GraphPoint OutPoint = new GraphPoint();

                    OutPoint.TimeIndex = InRec.TimeIndex;
                    ETmp.SetFromIndex(InRec.TimeIndex);
                    ulong MillSec = ETmp.GetTotalMilliseconds();
                    OutPoint.TimeMillisec = MillSec;

                    OutPoint.CPM = InRec.CPM;

                    if (OutPoint.CPM > 0)
                    {
                        RNGraph.CPMSeries.AddGPointRec(OutPoint);
                    }
                }
            }

            // The alert line is rebuilt on every graph rebuild, after the per-minute series.
            SetAlertLevelGraph();

            // 10 Min Series
            if (RNGraph.Avg10Series.GetEnabled())
            {
                // The 10-minute averages come from the display records, but their time stamps come
                // from the per-minute record in the same slot. The two arrays must therefore stay
                // aligned by index. The same ring order and filters apply, and a disabled series
                // is just cleared.
                RNGraph.Avg10Series.Clear();
                for (int i = GCounterForm.GetLastCPMArray(); i < 4320; i++)
                {
                    GeigerCPMDisplayRec InRec = GCounterForm.GetGeigerCPMDisplayRec(i);
                    if (InRec.CPMAvg10 >= 0)
                    {
                        GraphPoint OutPoint = new GraphPoint();
                        GeigerCPMRec CPMRec = GCounterForm.GetGeigerCPMRec(i);

                        OutPoint.TimeIndex = CPMRec.TimeIndex;
                        ETmp.SetFromIndex(CPMRec.TimeIndex);
                        ulong MillSec = ETmp.GetTotalMilliseconds();
                        OutPoint.TimeMillisec = MillSec;

                        OutPoint.CPM = InRec.CPMAvg10;

                        if (OutPoint.CPM > 0)
                        {
                            RNGraph.Avg10Series.AddGPointRec(OutPoint);
                        }
                    }
                }
                for (int i = 0; i < GCounterForm.GetLastCPMArray(); i++)
                {
                    GeigerCPMDisplayRec InRec = GCounterForm.GetGeigerCPMDisplayRec(i);
                    if (InRec.CPMAvg10 >= 0)
                    {
                        GraphPoint OutPoint = new GraphPoint();
                        GeigerCPMRec CPMRec = GCounterForm.GetGeigerCPMRec(i);

                        OutPoint.TimeIndex = CPMRec.TimeIndex;
                        ETmp.SetFromIndex(CPMRec.TimeIndex);
                        ulong MillSec = ETmp.GetTotalMilliseconds();
                        OutPoint.TimeMillisec = MillSec;

                        OutPoint.CPM = InRec.CPMAvg10;

                        if (OutPoint.CPM > 0)
                        {
                            RNGraph.Avg10Series.AddGPointRec(OutPoint);
                        }
                    }
                }
            }
            else
            {
                RNGraph.Avg10Series.Clear();
            }


            // 1 Hr
            //// Update Avg1HrSeries
            if (RNGraph.Avg1HrSeries.GetEnabled())
            {
                // The 1-hour series follows the 10-minute pattern, reading CPMAvg1Hr and borrowing
                // time stamps from the per-minute records.
                RNGraph.Avg1HrSeries.Clear();
                for (int i = GCounterForm.GetLastCPMArray(); i < 4320; i++)
                {
                    GeigerCPMDisplayRec InRec = GCounterForm.GetGeigerCPMDisplayRec(i);
                    if (InRec.CPMAvg1Hr >= 0)
                    {
                        GraphPoint OutPoint = new GraphPoint();
                        GeigerCPMRec CPMRec = GCounterForm.GetGeigerCPMRec(i);
                        OutPoint.TimeIndex = CPMRec.TimeIndex;
                        ETmp.SetFromIndex(CPMRec.TimeIndex);
                        ulong MillSec = ETmp.GetTotalMilliseconds();
                        OutPoint.TimeMillisec = MillSec;

                        OutPoint.CPM = InRec.CPMAvg1Hr;

                        if (OutPoint.CPM > 0)
                        {
                            RNGraph.Avg1HrSeries.AddGPointRec(OutPoint);
                        }
                    }
                }
                for (int i = 0; i < GCounterForm.GetLastCPMArray(); i++)
                {
                    GeigerCPMDisplayRec InRec = GCounterForm.GetGeigerCPMDisplayRec(i);
                    if (InRec.CPMAvg1Hr >= 0)
                    {
                        GraphPoint OutPoint = new GraphPoint();
                        GeigerCPMRec CPMRec = GCounterForm.GetGeigerCPMRec(i);
                        OutPoint.TimeIndex = CPMRec.TimeIndex;
                        ETmp.SetFromIndex(CPMRec.TimeIndex);
                        ulong MillSec = ETmp.GetTotalMilliseconds();
                        OutPoint.TimeMillisec = MillSec;

                        OutPoint.CPM = InRec.CPMAvg1Hr;

                        if (OutPoint.CPM > 0)
                        {
                            RNGraph.Avg1HrSeries.AddGPointRec(OutPoint);
                        }
                    }
                }
            }
            else
            {
                RNGraph.Avg1HrSeries.Clear();
            }

            // One redraw after all series are rebuilt.
            DrawToGraphBitmap();
        }
        /// <summary>
        /// Clears its own setting before showing the message, so the check in UpdateCPMDisplay will
        /// not schedule it again.
        /// </summary>
        private void ShowTwoMinuteGuide()
        {
            GlobalProps.SetShowTwoMinuteGuide(false);

            string s = "The graph suddenly flattened out because the \"averaging period\" changed. "+
"During the first two minutes, the graphing appears very rapid and zig-zagged because the program is " +
"continuously graphing individual radiation counts that are \"minutized\" to vividly demonstrate " +
"the randomness of radioactive emissions.  After those first two minutes, the graph \"settles down\" because " +
"the program starts collecting a full minute of radiation counts before graphing." +
"\r\n\r\n" +
"Over a longer period of time, however, you will observe the graph taking on the same zig-zag " +
"pattern that you noticed during the first two minutes.";

            System.Windows.Forms.MessageBox.Show(s, MessageBoxTitle, System.Windows.Forms.MessageBoxButtons.OK);
        }
        /// <summary>
        /// Plots the running rate during the startup phase. TotalCPM is taken as the count since
        /// start and scaled to a per-minute rate by elapsed seconds: 12 counts after 8 seconds give
        /// 12 / 8 * 60 = 90 CPM after rounding. Calls before 6 seconds are ignored, which also
        /// keeps the division away from very small elapsed times. The first accepted call wipes
        /// every series once, guarded by StartedStartupSeries.
        /// </summary>
        internal void UpdateStarterGraph(int TotalCPM)
        {
            if (ShuttingDown)
            {
                return;
            }

            if (RNGraph == null)
            {
                return;
            }

            double TimeElapsed = GCounterForm.GetElapsedSeconds();
            if (TimeElapsed < 6.0) // wait five seconds for draw of beginning of 5-sec changes BUT NOT TOO SLOW BECASUE OTHERWISE IT ALREADY CHANGED TO REGULAR GRAPH
            {
                return;
            }

            if (!StartedStartupSeries)
            {
                RNGraph.ClearAllSeries();
                StartedStartupSeries = true;
            }

            ECTime ETimeRightNow = new ECTime();
            ETimeRightNow.SetToNow();

            GraphPoint Pt;
            Pt = new GraphPoint();

            Pt.TimeIndex = ETimeRightNow.GetIndex();
            Pt.TimeMillisec = ETimeRightNow.GetTotalMilliseconds();
            double TotCPM = (double)TotalCPM / TimeElapsed;
            TotCPM *= 60.0;
            Pt.CPM = (int)Math.Round(TotCPM);

            RNGraph.StartupSeries.AddGPointRec(Pt);


            DrawToGraphBitmap();

            // Update repaints any invalidated area now rather than waiting for the next paint
            // message.
            this.Update();
        }

        #region Buttons and Graph Main Form
        /// <summary>
        /// The display timer only refreshes the time labels; counts and the graph change through
        /// UpdateCPMDisplay.
        /// </summary>
        private void UpdateDisplayTimer_Tick(object sender, EventArgs e)
        {
            UpdateDisplayTimesOnly();
        }

        /// <summary>
        /// These three handlers pass false, so after the startup phase only the labels are
        /// refreshed.
        /// </summary>
        private void ShowByMinuteCheckBox_Click(object sender, EventArgs e)
        {
            UpdateCPMDisplay(false);
        }

        private void ShowAvg10MinCheckBox_Click(object sender, EventArgs e)
        {
            UpdateCPMDisplay(false);
        }

        private void ShowAvg1HrCheckBox_Click(object sender, EventArgs e)
        {
            UpdateCPMDisplay(false);
        }

        #region Sounds
        /// <summary>
        /// Plays a WAV file without blocking: Load reads the file, and SoundPlayer.Play starts
        /// playback on another thread. Returns quietly during shutdown, when all sounds are turned
        /// off in settings, when the file is absent, or when loading or playing throws, so a bad
        /// sound file produces no error.
        /// </summary>
        internal void PlaySound(string FileName)
        {
            if (ShuttingDown)
            {
                return;
            }

            if(GlobalProps.GetDontPlayAnySounds())
            {
                return;
            }

            if (!File.Exists(FileName))
            {
                return;
            }
            try
            {
                SoundPlayer player = new SoundPlayer();
                player.SoundLocation = FileName;
                player.Load();
                player.Play();
            }
            catch (Exception)
            {
                return;
            }
            
        }
        
        /// <summary>
        /// Flips the check box from its current state and saves the result with SetPlayBeepSounds.
        /// The click and beep choice buttons are enabled only while sounds are on. This setting is
        /// separate from the DontPlayAnySounds setting that PlaySound checks.
        /// </summary>
        private void PlaySoundsCheckBox_Click(object sender, EventArgs e)
        {
            if (PlaySoundsCheckBox.Checked)
            {
                PlaySoundsCheckBox.Checked = false;

                GlobalProps.SetPlayBeepSounds(false);

                SoundClickRadioButton.Enabled = false;
                SoundBeepRadioButton.Enabled = false;
            }
            else
            {
                PlaySoundsCheckBox.Checked = true;

                GlobalProps.SetPlayBeepSounds(true);

                SoundClickRadioButton.Enabled = true;
                SoundBeepRadioButton.Enabled = true;
            }
        }
        #endregion
        #region TheRest

        /// <summary>
        /// Ends the LED flash: stopping the timer first makes each flash a single tick, then the
        /// unlit button is shown again.
        /// </summary>
        private void LEDBlinkTimer_Tick(object sender, EventArgs e)
        {
            if (ShuttingDown)
            {
                return;
            }

            LEDBlinkTimer.Stop();
            BlinkLEDOffButton.Visible = true;
            BlinkLEDOnButton.Visible = false;
        }

        /// <summary>
        /// Cancels any registration still running before opening the identify dialog, since that
        /// dialog can start a new one. Nothing happens when the message form does not exist.
        /// </summary>
        private void identifyMonitoringStationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (null == RNMessageForm)
            {
                return;
            }

            RNMessageForm.CancelRegistrationIfItIsBusy();

            ShowIdentifyScreen();
        }

        /// <summary>
        /// Shows the identify dialog that matches the subscription level, then reacts to what
        /// changed. Registration, station name and Geiger model are captured before the dialog so
        /// they can be compared afterwards. A changed registration or name, or a failing
        /// copy-protect check, starts registration and suppresses the Geiger setup screen.
        /// Otherwise, a changed model opens the Geiger configuration. Stops early if shutdown began
        /// while the dialog was open.
        /// </summary>
        internal void ShowIdentifyScreen()
        {
            string GeigerModel = GlobalProps.GetGeigerModel();

            string Reg = GlobalProps.GetRegistration().Trim();
            string StName = GlobalProps.GetStationName().Trim();

            if (RNGraph == null)
            {
                return;
            }

            if (SubscriptionLevel < 10)
            {
                using (IdentifyStationStandardForm frm = new IdentifyStationStandardForm(this))
                {
                    frm.ShowDialog();
                    if (ShuttingDown)
                    {
                        return;
                    }
                }
            }
            else
            {
                using (IdentifyStationForm frm = new IdentifyStationForm(this))
                {
                    frm.ShowDialog();
                    if (ShuttingDown)
                    {
                        return;
                    }
                }
            }
            bool DoGeigerModel = true;

            // before showing, see if Registration changed
            {
                string RegChk = GlobalProps.GetRegistration().Trim();
                // Registration only starts when the registration has at least 3 characters and the
                // station name at least 2; shorter entries leave things as they are.
                if (RegChk.Length >= 3)
                {
                    string SNameChk = GlobalProps.GetStationName();
                    if (SNameChk.Length > 1)
                    {
                        if (!RegRN.CopyProtectKeyIsGood()
                            || StName != SNameChk
                            || Reg != RegChk)
                        {
                            DoGeigerModel = false;
                            StartRegistrationProcess();
                        }
                    }
                }
            }

            {
                string GeigerModelChk = GlobalProps.GetGeigerModel();
                // Stations whose name ends in "Remote" never get the Geiger configuration screen
                // from here.
                if (GlobalProps.GetStationName().EndsWith("Remote"))
                {
                    DoGeigerModel = false;
                }
                if (DoGeigerModel && GeigerModel != GeigerModelChk)
                {
                    ShowConfigureGeigerScreen();
                }
            }

            // The footer is rebuilt from the possibly new identity, then the graph, form and maps
            // are refreshed.
            RNGraph.SetFooter(GetFooterText());

            if (SubscriptionLevel >= 10)
            {
                if (null != RNMessageForm)
                {
                    RNMessageForm.ResetDescriptTimer();
                }
            }

            DrawToGraphBitmap();

            this.Update();

            RefreshAllMaps();
        }

        /// <summary>
        /// Same dialog and refresh as ShowIdentifyScreen, without the registration and Geiger model
        /// checks afterwards.
        /// </summary>
        internal void ShowIdentifyScreenForBrowseGeiger()
        {
            if (RNGraph == null)
            {
                return;
            }

            if (SubscriptionLevel < 10)
            {
                using (IdentifyStationStandardForm frm = new IdentifyStationStandardForm(this))
                {
                    frm.ShowDialog();
                    if (ShuttingDown)
                    {
                        return;
                    }
                }
            }
            else
            {
                using (IdentifyStationForm frm = new IdentifyStationForm(this))
                {
                    frm.ShowDialog();
                    if (ShuttingDown)
                    {
                        return;
                    }
                }
            }
            RNGraph.SetFooter(GetFooterText());

            if (SubscriptionLevel >= 10)
            {
                if (null != RNMessageForm)
                {
                    RNMessageForm.ResetDescriptTimer();
                }
            }

            DrawToGraphBitmap();

            this.Update();

            RefreshAllMaps();
        }
        private void SingleInstanceTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the tick run once before the exit.
            SingleInstanceTimer.Stop();
            DoApplicationExit();
        }

        /// <summary>
        /// Brings the counter form back into view: shows it, restores it from minimized, and puts
        /// it in front.
        /// </summary>
        private void troubleshootGeigerCounterToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            GCounterForm.Show();
            if (GCounterForm.WindowState == FormWindowState.Minimized)
            {
                GCounterForm.WindowState = FormWindowState.Normal;
            }
            GCounterForm.BringToFront();
        }


        /// <summary>
        /// Saves the alert multiplier and the fixed CPM level from the two numeric controls to
        /// GlobalProps. Does nothing if the counter form is absent or disposed. The cast to int
        /// drops any fractional part of the fixed level.
        /// </summary>
        internal void SetAlertLevel()
        {
            if (null == GCounterForm)
            {
                return;
            }
            if (GCounterForm.IsDisposed)
            {
                return;
            }

            double MultiplyLevel = (double)AlertMultNumericUpDown.Value;
            GlobalProps.SetAlertMultipleLevel(MultiplyLevel);

            int FixedLevel = (int)AlertNumericUpDown.Value;
            GlobalProps.SetAlertLevel(FixedLevel);
        }
        /// <summary>
        /// Changes that arrive before the form's first Shown event are ignored, so values set while
        /// the form is being built are not written back. After that, each change saves the
        /// settings, rebuilds the alert line and redraws.
        /// </summary>
        private void AlertNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (!ShownOnce)
            {
                return;
            }

            SetAlertLevel();

            SetAlertLevelGraph();
            DrawToGraphBitmap();

            this.Update();
        }

        /// <summary>
        /// Toggles the alert line. Turning it on enables the series only when the startup series is
        /// off; otherwise only the check box and the saved setting change, and UpdateGraphOptions
        /// enables it when the startup phase ends. UpdateCPMDisplay(true) then rebuilds the line.
        /// </summary>
        private void SeriesAlertLevelCheckBox_Click(object sender, EventArgs e)
        {
            if (RNGraph == null)
            {
                return;
            }

            if (SeriesAlertLevelCheckBox.Checked)
            {
                RNGraph.AlertLevelSeries.SetEnabled(false);
                SeriesAlertLevelCheckBox.Checked = false;

                GlobalProps.SetGraphShowAlertLevel(false);
            }
            else
            {
                if (!RNGraph.StartupSeries.GetEnabled())
                {
                    RNGraph.AlertLevelSeries.SetEnabled(true);
                }
                SeriesAlertLevelCheckBox.Checked = true;

                // Must not set the series "enabled", because doesn't draw right at startup!

                GlobalProps.SetGraphShowAlertLevel(true);
            }
            UpdateCPMDisplay(true);
        }

        /// <summary>
        /// Applies the saved graph choices to the series and the active-graph panel, then rebuilds
        /// with UpdateCPMDisplay(true). During the startup phase it only hides the active-graph
        /// panel and returns, leaving the series flags untouched. If all three count series end up
        /// off, the per-minute series is switched on and saved, so at least one is always shown.
        /// </summary>
        internal void UpdateGraphOptions()
        {
            if (RNGraph == null)
            {
                return;
            }

            if (RNGraph.StartupSeries.GetEnabled())
            {
                ActiveGraphPanel.Visible = false;
                return;
            }

            if (GlobalProps.GetShowActiveGraph())
            {
                ActiveGraphPanel.Visible = true;
                DrawToActiveGraphBitmap();
                ActiveGraphDrawPanel.Update();
            }
            else
            {
                ActiveGraphPanel.Visible = false;
            }

            if (!GlobalProps.GetGraphShowAlertLevel())
            {
                RNGraph.AlertLevelSeries.SetEnabled(false);
                SeriesAlertLevelCheckBox.Checked = false;
            }
            else
            {
                SeriesAlertLevelCheckBox.Checked = true;
                // Must not set the series "enabled", because doesn't draw right at startup!
                RNGraph.AlertLevelSeries.SetEnabled(true);
            }

            if (GlobalProps.GetGraphShow1Minute())
            {
                RNGraph.CPMSeries.SetEnabled(true);
            }
            else
            {
                RNGraph.CPMSeries.SetEnabled(false);
            }

            if (GlobalProps.GetGraphShow10Minute())
            {
                RNGraph.Avg10Series.SetEnabled(true);
            }
            else
            {
                RNGraph.Avg10Series.SetEnabled(false);
            }

            if (GlobalProps.GetGraphShow1Hour())
            {
                RNGraph.Avg1HrSeries.SetEnabled(true);
            }
            else
            {
                RNGraph.Avg1HrSeries.SetEnabled(false);
            }

            if (!RNGraph.CPMSeries.GetEnabled() &&
                !RNGraph.Avg10Series.GetEnabled() &&
                !RNGraph.Avg1HrSeries.GetEnabled())
            {
                RNGraph.CPMSeries.SetEnabled(true);
                GlobalProps.SetGraphShow1Minute(true);
            }

            UpdateCPMDisplay(true);
        }

        private void graphOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowGraphOptionsForm();
        }
        /// <summary>
        /// Graph settings are applied only when the dialog returns OK, but the graph is redrawn in
        /// either case.
        /// </summary>
        private void ShowGraphOptionsForm()
        {
            using (GraphOptionsForm frm = new GraphOptionsForm(this))
            {
                if (DialogResult.OK == frm.ShowDialog())
                {
                    UpdateGraphOptions();
                }
            }

            DrawToGraphBitmap();
            this.Update();
        }

        private void AdvancedAlertButton_Click(object sender, EventArgs e)
        {
            ShowAlertOptionsForm();
        }

        /// <summary>
        /// On OK, the alert controls are reloaded from settings; the count display and graph are
        /// refreshed either way.
        /// </summary>
        private void ShowAlertOptionsForm()
        {
            using (AlertOptionsForm frm = new AlertOptionsForm(this))
            {
                if (DialogResult.OK == frm.ShowDialog())
                {
                    SetupAlertNumericUpDown();
                }
            }
            UpdateCPMDisplay(true);

            DrawToGraphBitmap();
            this.Update();
        }

        /// <summary>
        /// Loads the saved alert level, multiplier and pop-up switch into their controls. Both
        /// values are read first: each assignment's ValueChanged saves both controls. A stored
        /// value outside a control's range falls back to 100 CPM or 2.2. An assignment the control
        /// still rejects leaves the previous value in place.
        /// </summary>
        internal void SetupAlertNumericUpDown()
        {
            int FixedLevel = GlobalProps.GetAlertLevel();
            double MultiplyLevel = GlobalProps.GetAlertMultipleLevel();
            // For example, a stored level below the control's Minimum is replaced by 100 before
            // the assignment is tried.
            int MinVal = (int)AlertNumericUpDown.Minimum;
            if (FixedLevel < MinVal)
            {
                FixedLevel = 100;
            }
            int MaxVal = (int)AlertNumericUpDown.Maximum;
            if (FixedLevel > MaxVal)
            {
                FixedLevel = 100;
            }
            try
            {
                AlertNumericUpDown.Value = (decimal)FixedLevel;
            }
            catch
            {
            }

            if (MultiplyLevel < (double)AlertMultNumericUpDown.Minimum)
            {
                MultiplyLevel = 2.2;
            }
            if (MultiplyLevel > (double)AlertMultNumericUpDown.Maximum)
            {
                MultiplyLevel = 2.2;
            }
            try
            {
                AlertMultNumericUpDown.Value = (decimal)MultiplyLevel;
            }
            catch
            {
                AlertMultNumericUpDown.Value = 2.2m;
            }
            EnableAlertPopupCheckBox.Checked = GlobalProps.GetEnableAlertPopup();

            // The alert series is enabled only outside the startup phase; during it, only the
            // check box reflects the saved setting.
            if (GlobalProps.GetGraphShowAlertLevel())
            {
                SeriesAlertLevelCheckBox.Checked = true;
                // Must not set the series "enabled", because doesn't draw right at startup!
                if (!RNGraph.StartupSeries.GetEnabled())
                {
                    RNGraph.AlertLevelSeries.SetEnabled(true);
                }
            }
            else
            {
                SeriesAlertLevelCheckBox.Checked = false;
                RNGraph.AlertLevelSeries.SetEnabled(false);
            }

            DrawToGraphBitmap();
        }


        /// <summary>
        /// Runs the first-show setup: hides the tray icon, then returns for a second instance or
        /// for any later Shown event. Setting ShownOnce also lets AlertNumericUpDown_ValueChanged
        /// act from now on. The graph bitmap is sized to the working area of the screen showing the
        /// form, and the active-graph bitmap to its panel. The copy-protect check then picks the
        /// registered or unregistered start.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            notifyIcon1.Visible = false;
            if (!IsSingleInstance)
            {
                return;
            }

            if (ShownOnce)
            {
                return;
            }
            ShownOnce = true;

            Screen F = Screen.FromControl(this);
            Rectangle R;
            R = F.WorkingArea; // not Bounds;
            MainScreenWidth = R.Width;
            MainScreenHeight = R.Height;

            GraphBitmap = new Bitmap(MainScreenWidth, MainScreenHeight);

            ActiveGraphBitmap = new Bitmap(ActiveGraphPanel.Size.Width, ActiveGraphPanel.Size.Height);

            // The picture box displays this bitmap, so drawing into GraphBitmap changes what it
            // shows.
            GraphPictureBox1.Image = GraphBitmap;

            SetActiveGraphPanelLocation();

            // Missing map data only produces a warning; startup continues.
            if (SubscriptionLevel >= 10)
            {
                if (!MapData.MapDataFilesExist())
                {
                    string Z = "Not all of the map data files have been installed. " +
                        "The program has not been installed correctly. " +
                        "Please reinstall the program.";
                    System.Windows.Forms.MessageBox.Show(Z, MessageBoxTitle,
                                System.Windows.Forms.MessageBoxButtons.OK);
                }
            }

            if (RegRN.CopyProtectKeyIsGood())
            {
                StartRegistered();
            }
            else
            {
                StartUnRegistered();
            }
        }


        /// <summary>
        /// Unregistered start: shows the welcome form and a licensing note, then the identify
        /// dialog for the subscription level. A registration longer than 10 characters with a
        /// station name of at least 2 characters starts registration. Afterwards, a registration
        /// under 7 characters or a name under 2 runs the simulation in demo mode. At level 10 and
        /// above, demo mode also adds demo stations and the map. Stops early if shutdown began
        /// while the dialog was open.
        /// </summary>
        private void StartUnRegistered()
        {
            IsInDemoMode = false;

            // Be 100% sure it's not registered
            //
            IsInDemoMode = true;

            DrawToGraphBitmap();
            this.Update();

            using (WelcomeForm frm = new WelcomeForm(this))
            {
                frm.ShowDialog();
            }

            string S = "This software is licensed and needs to be registered. " +
                        "On the next screen, you can enter your Station Name and Registration Key. " +
                        "If you just want to see the Demo, you can leave the Station Name and " +
                        "Registration Key blank. The registration process does not send any information " +
                        "except your Station Name and Registration Key.";
            if (SubscriptionLevel >= 10)
            {
                S += " If you choose to join the Radiation Network, the program will send the information " +
                        "you enter on the Identify screen to other stations in the network. " +
                        "To see the Privacy Policy, click on the View Privacy Policy button on the next screen.";
            }
            System.Windows.Forms.MessageBox.Show(S, MessageBoxTitle,
                        System.Windows.Forms.MessageBoxButtons.OK);

            if (RNGraph == null)
            {
                return;
            }

            if (SubscriptionLevel < 10)
            {
                using (IdentifyStationStandardForm frm = new IdentifyStationStandardForm(this))
                {
                    frm.ShowDialog();
                    if (ShuttingDown)
                    {
                        return;
                    }
                }
            }
            else
            {
                using (IdentifyStationForm frm = new IdentifyStationForm(this))
                {
                    frm.ShowDialog();
                    if (ShuttingDown)
                    {
                        return;
                    }
                }
            }
            
            
            // even the standard eition will join the netwwork temporarily

            string Reg = GlobalProps.GetRegistration().Trim();
            string StName = GlobalProps.GetStationName();
            if (Reg.Length > 10 && StName.Length > 1)
            {
                StartRegistrationProcess();
            }

            RNGraph.SetFooter(GetFooterText());

            DrawToGraphBitmap();

            this.Update();

            RefreshAllMaps();

            {
                string RegChk = GlobalProps.GetRegistration();
                string SNameChk = GlobalProps.GetStationName();
                if (RegChk.Length < 7 || SNameChk.Length < 2)
                {
                    ReadyToShowSim = true; // third wait

                    DemoModeLabel.Visible = true;

                    // Listening starts on this path only in demo mode, right after ReadyToShowSim
                    // is set.
                    GCounterForm.StartListening();

                    S = "You are running a Demo version of the program, only, " +
                        "which among other things, runs a Simulation of Geiger counting and graphing. " +
                        "Certain other features are also disabled by design, " +
                        "while the program still retains sufficient components to give you an idea " +
                        "of its content and capabilities. " +
                        "For the fully featured, paid version of the program, you can purchase that " +
                        "on the same web site from where you received the Demo.";

                    if (SubscriptionLevel >= 10)
                    {
                        Stations.AddDemoStations();

                        // The main map is shown through a 100 ms timer tick rather than directly.
                        ShowMainMapTimer.Interval = 100;
                        ShowMainMapTimer.Start();
                    }

                    System.Windows.Forms.MessageBox.Show(S, MessageBoxTitle,
                                System.Windows.Forms.MessageBoxButtons.OK);
                }

                // Clearing and the two timers run whether or not demo mode was entered.
                ClearAllGraphAndCPMData();

                ShowTipsTimer.Interval = 1000 * 60 * 4; // 4 minutes
                ShowTipsTimer.Start();

                GeneralCheckTimer.Interval = 1000 * 23; // 23 seconds
                GeneralCheckTimer.Start();
            }
        }
        #endregion
        #endregion
    
    }
}
