using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TelvoTor.Tests
{
    /// <summary>
    /// Counting, the live and starter graphs, the active graph, pulse sounds, the alert
    /// level controls, User Setup > Configure Alerts, the alerts, Clear Data, Graph Options,
    /// Troubleshoot Geiger Counter, the tray, Other Options and Exit.
    /// </summary>
    public class CountingAndAlertJobsTests
    {
        // ---------------------------------------------------------------- helpers

        static T Field<T>(object Target, string Name)
        {
            return (T)Priv.Get(Target, Name);
        }

        static string Text(TestProgram P, string LabelName)
        {
            return Field<Control>(P.Form, LabelName).Text;
        }

        /// <summary>The window has been shown before, so Show() skips the start-up sequence.</summary>
        static void AsShown(TestProgram P)
        {
            Priv.Set(P.Form, "ShownOnce", true);
        }

        /// <summary>Counting began this many minutes ago (ElapsedMinutes at the next close).</summary>
        static void StartedMinutesAgo(GeigerCounterForm G, int Minutes)
        {
            Field<ECTime>(G, "StartTime").AddMinutes(-Minutes);
        }

        static int RedPixels(Bitmap B)
        {
            int Count = 0;
            for (int x = 0; x < B.Width; x++)
                for (int y = 0; y < B.Height; y++)
                {
                    Color C = B.GetPixel(x, y);
                    if (C.R > 200 && C.G < 60 && C.B < 60)
                        Count++;
                }
            return Count;
        }

        // ---------------------------------------------------------------- jobs

        [Fact]
        public void PulsesAndAClosedMinuteUpdateTheCpmLabelsAndTheGraph()
        {
            // Simulated pulses count up; the minute close moves them to Last/Max/Min and
            // rebuilds the 1-minute series once two minutes have elapsed.
            using (TestProgram P = new TestProgram())
            {
                GeigerCounterForm G = P.Form.GCounterForm;
                CysaNiaGraph Graph = Field<CysaNiaGraph>(P.Form, "RNGraph");
                Assert.True(G.IsSimulation());
                StartedMinutesAgo(G, 3);

                for (int i = 0; i < 7; i++)
                    G.UpdateFromPulse(1);
                Assert.Equal("7", Text(P, "CurrentCPMValLabel"));
                Assert.Equal("N/A", Text(P, "LastCPMValLabel"));

                P.CloseMinute(0);
                P.CloseMinute(12);

                Assert.Equal("0", Text(P, "CurrentCPMValLabel"));
                Assert.Equal("12", Text(P, "LastCPMValLabel"));
                Assert.Equal("12", Text(P, "MaxCPMValLabel"));
                Assert.Equal("7", Text(P, "MinCPMValLabel"));
                Assert.Equal("19", Text(P, "TotalCPMValLabel"));
                Assert.False(Graph.StartupSeries.GetEnabled());
                Assert.True(Graph.CPMSeries.GetEnabled());
                Assert.Equal(2, Graph.CPMSeries.GetGPointArrayLast());
                Assert.Equal(12, Graph.CPMSeries.GetMaximumCPM());
                Assert.Equal(7, Graph.CPMSeries.GetMinimumCPM());
            }
        }

        [Fact]
        public void LiveGraphDrawShowsTheOneMinuteCpmPointsItIsGiven()
        {
            // The live graph: CysaNiaGraph.Draw paints the 1-minute series, and a higher peak
            // among the same few points covers more of the bitmap.
            using (TestProgram P = new TestProgram("GraphUseWhiteBackground: Yes"))
            {
                CysaNiaGraph Graph = Field<CysaNiaGraph>(P.Form, "RNGraph");
                Graph.StartupSeries.SetEnabled(false);
                Graph.CPMSeries.SetEnabled(true);

                int Empty = RedPixels(DrawGraph(Graph));
                int Flat = RedPixels(DrawGraph(Graph, 20, 20, 20, 20));
                int Peak = RedPixels(DrawGraph(Graph, 20, 20, 90, 20));

                Assert.True(Flat > Empty, "flat " + Flat + ", empty " + Empty);
                Assert.True(Peak > Flat, "peak " + Peak + ", flat " + Flat);
            }
        }

        static Bitmap DrawGraph(CysaNiaGraph Graph, params int[] Cpms)
        {
            ECTime Time = new ECTime();
            Time.SetToNow();
            Time.AddMinutes(-Cpms.Length);
            Graph.CPMSeries.Clear();
            foreach (int Cpm in Cpms)
            {
                Time.AddMinutes(1);
                GraphPoint Point = new GraphPoint();
                Point.TimeIndex = Time.GetIndex();
                Point.TimeMillisec = Time.GetTotalMilliseconds();
                Point.CPM = Cpm;
                Graph.CPMSeries.AddGPointRec(Point);
            }
            Bitmap B = new Bitmap(600, 400);
            using (Graphics Gr = Graphics.FromImage(B))
                Graph.Draw(600, 400, Gr, 10, false);
            return B;
        }

        [Fact]
        public void StarterGraphTakesEachCountForTwoMinutesThenTheMinuteSeriesTakeOver()
        {
            // During the first two minutes each count adds a point (counts so far per
            // minute since the start) to the starter series; at the two-minute switch the minute
            // series take over, "Show On Graph" is enabled and later counts add no starter point.
            // In demo mode the two-minute guide's timer is not started.
            using (TestProgram P = new TestProgram())
            {
                GeigerCounterForm G = P.Form.GCounterForm;
                CysaNiaGraph Graph = Field<CysaNiaGraph>(P.Form, "RNGraph");
                CheckBox ShowOnGraph = Field<CheckBox>(P.Form, "SeriesAlertLevelCheckBox");
                Assert.True(P.Form.GetIsInDemoModeNoMessage());
                ECTime Start = Field<ECTime>(G, "StartTime");
                Start.SetToNow();
                Start.AddSeconds(-60);

                G.UpdateFromPulse(5);                    // 5 counts in 60 s: 5 CPM
                G.UpdateFromPulse(5);                    // 10 counts in 60 s: 10 CPM
                Assert.Equal(2, Graph.StartupSeries.GetGPointArrayLast());
                Assert.Equal(5, Graph.StartupSeries.GetMinimumCPM());
                Assert.Equal(10, Graph.StartupSeries.GetMaximumCPM());
                Assert.False(Graph.CPMSeries.GetEnabled());
                Assert.False(ShowOnGraph.Enabled);

                StartedMinutesAgo(G, 2);
                P.CloseMinute(10);

                Assert.False(Graph.StartupSeries.GetEnabled());
                Assert.True(Graph.CPMSeries.GetEnabled());
                Assert.True(ShowOnGraph.Enabled);
                Assert.False(Field<System.Windows.Forms.Timer>(P.Form, "TwoMinuteGuideTimer").Enabled);
                G.UpdateFromPulse(1);
                Assert.Equal(0, Graph.StartupSeries.GetGPointArrayLast());
            }
        }

        [Fact]
        public void PulsesFeedTheActiveGraphAndClosingItTurnsTheOptionOff()
        {
            // After the start-up minutes the inset appears and each pulse updates it; its
            // close button hides it and saves ShowActiveGraph = false.
            using (TestProgram P = new TestProgram("ShowActiveGraph: Yes"))
            {
                AsShown(P);
                P.Form.Show();
                GeigerCounterForm G = P.Form.GCounterForm;
                Control Inset = Field<Control>(P.Form, "ActiveGraphPanel");
                StartedMinutesAgo(G, 3);
                P.CloseMinute(20);
                Assert.True(Inset.Visible);

                for (int i = 0; i < 5; i++)
                {
                    G.UpdateFromPulse(1);
                    Thread.Sleep(5);
                }
                ActiveGraph Active = Field<ActiveGraph>(P.Form, "ActvGraph");
                Assert.True(Active.ActiveSeries.GetGPointArrayLast() > 0);

                Priv.Click(P.Form, "CloseActiveGraphButton_Click");

                Assert.False(Inset.Visible);
                Assert.False(P.Props.GetShowActiveGraph());
            }
        }

        [Fact]
        public void ActiveGraphRatesPulsesSpreadOverMoreThanAMinute()
        {
            // The active graph: one pulse every 18 s is a rate of 3.33 per minute, whatever span the five summed pulses cover.
            using (TestProgram P = new TestProgram())
            {
                GraphPoint[] Pulses = new GraphPoint[20];
                for (int i = 0; i < 6; i++)
                {
                    Pulses[i].TimeIndex = 1;
                    Pulses[i].TimeMillisec = (ulong)(100000 + i * 18000);
                    Pulses[i].CPM = 1;
                }
                ActiveGraph Active = Field<ActiveGraph>(P.Form, "ActvGraph");
                Active.UpdateGraph(Pulses, 6, 3);

                Assert.Equal(5, Active.ActiveSeries.GetGPointArrayLast());
                Assert.Equal(new[] { 3, 3 }, new[] { Active.ActiveSeries.GetMinimumCPM(), Active.ActiveSeries.GetMaximumCPM() });
            }
        }

        [Fact]
        public void SoundSwitchSavesItselfAndEnablesTheClickAndBeepChoices()
        {
            // "Play Sound w/each count" toggles PlayBeepSounds and the radios; Click/Beep
            // save UseClickNotBeep.
            using (TestProgram P = new TestProgram("PlayBeepSounds: Yes", "UseClickNotBeep: No"))
            {
                CheckBox Sounds = Field<CheckBox>(P.Form, "PlaySoundsCheckBox");
                RadioButton Click = Field<RadioButton>(P.Form, "SoundClickRadioButton");
                RadioButton Beep = Field<RadioButton>(P.Form, "SoundBeepRadioButton");
                Assert.True(Sounds.Checked);
                Assert.True(Beep.Checked);

                Priv.Click(P.Form, "PlaySoundsCheckBox_Click");
                Assert.False(Sounds.Checked);
                Assert.False(P.Props.GetPlayBeepSounds());
                Assert.False(Click.Enabled);
                Assert.False(Beep.Enabled);

                Priv.Click(P.Form, "PlaySoundsCheckBox_Click");
                Assert.True(P.Props.GetPlayBeepSounds());
                Assert.True(Click.Enabled);
                Assert.True(Beep.Enabled);

                Click.Checked = true;
                Priv.Click(P.Form, "SoundClickRadioButton_Click");
                Assert.True(P.Props.GetUseClickNotBeep());
                Beep.Checked = true;
                Priv.Click(P.Form, "SoundBeepRadioButton_Click");
                Assert.False(P.Props.GetUseClickNotBeep());
            }
        }

        [Fact]
        public void QuickAlertLevelIsTheLesserOfTheLevelAndBaselineTimesMultiple()
        {
            // The spinners save AlertLevel/AlertMultipleLevel; each minute close counts a
            // minute as over the alert when it is above min(level, baseline x multiple).
            using (TestProgram P = new TestProgram("UserBaseline: 20", "AlertMultipleLevel: 3", "AlertLevel: 100",
                "GraphShowAlertLevel: Yes"))
            {
                AsShown(P);
                GeigerCounterForm G = P.Form.GCounterForm;
                CysaNiaGraph Graph = Field<CysaNiaGraph>(P.Form, "RNGraph");
                StartedMinutesAgo(G, 3);

                P.CloseMinute(70);                      // baseline 20 x 3 = 60 is lower than 100
                Assert.Equal(1, G.GetMinutesOverAlertLevel());

                Field<NumericUpDown>(P.Form, "AlertNumericUpDown").Value = 50;
                Assert.Equal(50, P.Props.GetAlertLevel());
                // The alert line: average 70 / 3 minutes = 23 x 3 = 69, so the level 50 is shown.
                Assert.Equal(50, Graph.AlertLevelSeries.GetMaximumCPM());

                P.CloseMinute(55);                      // the level 50 is now lower than 60
                Assert.Equal(2, G.GetMinutesOverAlertLevel());

                Field<NumericUpDown>(P.Form, "AlertMultNumericUpDown").Value = 1.5m;
                Assert.Equal(1.5, P.Props.GetAlertMultipleLevel());
                P.CloseMinute(40);                      // 20 x 1.5 = 30 is lower than 50
                Assert.Equal(3, G.GetMinutesOverAlertLevel());
            }
        }

        [Fact]
        public void ConfigureAlertsOkStoresItsSettingsAndTheMainWindowShowsThem()
        {
            // User Setup > Configure Alerts (and the "Advanced" button) on the shown main
            // window: OK stores consecutive minutes, level, multiple and pop-up switch, and the
            // main window's spinners and "Enable Pop-Up" box show them; Restore Defaults + OK
            // stores 3 / 100 / 2.5.
            using (TestProgram P = new TestProgram("EnableAlertPopup: Yes"))
            {
                AsShown(P);
                P.Form.Show();
                NumericUpDown Multiple = Field<NumericUpDown>(P.Form, "AlertMultNumericUpDown");
                CheckBox PopUp = Field<CheckBox>(P.Form, "EnableAlertPopupCheckBox");
                Assert.True(PopUp.Checked);

                Dialogs.Answer(() => Priv.Click(P.Form, "configureAlertsToolStripMenuItem_Click"), F =>
                {
                    Field<NumericUpDown>(F, "ConsecMinToAlertNumericUpDown").Value = 5;
                    Field<NumericUpDown>(F, "AlertCPMNumericUpDown").Value = 60;
                    Field<NumericUpDown>(F, "AlertMultNumericUpDown").Value = 3;
                    Field<CheckBox>(F, "EnableAlertPopupCheckBox").Checked = false;
                    Priv.Click(F, "OKButton_Click");
                });
                Assert.Equal(5, P.Props.GetConsecutiveAlertHowMany());
                Assert.Equal(60, P.Props.GetAlertLevel());
                Assert.Equal(3, P.Props.GetAlertMultipleLevel());
                Assert.Equal(60m, Field<NumericUpDown>(P.Form, "AlertNumericUpDown").Value);
                Assert.Equal(3m, Multiple.Value);
                Assert.False(PopUp.Checked);

                Dialogs.Answer(() => Priv.Click(P.Form, "AdvancedAlertButton_Click"), F =>
                {
                    Priv.Click(F, "RestoreDefaultsButton_Click");
                    Priv.Click(F, "OKButton_Click");
                });
                Assert.Equal(3, P.Props.GetConsecutiveAlertHowMany());
                Assert.Equal(100, P.Props.GetAlertLevel());
                Assert.Equal(2.5, P.Props.GetAlertMultipleLevel());
                Assert.Equal(2.5m, Multiple.Value);
            }
        }

        [Fact]
        public void LocalAlertShowsThePopupLogsItAndTheSnoozeHoldsTheNextPopup()
        {
            // Behind the licence check, with a licensed "Simulation (with Alert)" counter:
            // two minutes at or above the level raise the pop-up and a log entry; the pop-up's
            // snooze stops the next pop-up, the log still records the minute.
            using (TestProgram P = new TestProgram("ConsecutiveAlertHowMany: 1", "AlertLevel: 100", "EnableAlertPopup: Yes"))
            {
                AsShown(P);
                GeigerCounterForm G = P.Form.GCounterForm;
                Priv.Set(G, "Hardware", GeigerHardware.SimulationAlert);
                StartedMinutesAgo(G, 3);

                Dialogs.Answer(() => { P.CloseMinute(150); P.CloseMinute(150); });

                Assert.True(G.GetCurrentlyOnAlert());
                AlertForm Popup = Field<AlertForm>(P.Form, "AlertF");
                try
                {
                    Assert.True(Popup.Visible);
                    string PopupText = Field<TextBox>(Popup, "MainTextBox").Text;
                    Assert.Contains("Counts per minute (CPM): 150", PopupText);
                    Assert.Contains("Alert level: 100 CPM", PopupText);
                    AlertLogForm Log = Field<AlertLogForm>(P.Form, "AlertLogF");
                    Assert.Single(Log.GetAlerts(true));
                    string LogFile = Directory.GetFiles(TestProgram.DataDir + "MyData/AlertLogs").Single();
                    Assert.EndsWith("\tLocal Station\t150\t100", File.ReadAllLines(LogFile).Single());

                    Field<ComboBox>(Popup, "SnoozeComboBox").SelectedIndex = 1;   // 10 minutes
                    Priv.Click(Popup, "OKButton_Click");
                    Dialogs.Answer(() => P.CloseMinute(160));

                    Assert.Equal(2, Log.GetAlerts(true).Length);
                    Assert.Same(Popup, Priv.Get(P.Form, "AlertF"));
                    Assert.False(Popup.Visible);
                }
                finally
                {
                    Popup.Dispose();
                }
            }
        }

        [Fact]
        public void AlertNeedsConsecutiveMinutesAtTheLesserOfLevelAndBaselineTimesMultiple()
        {
            // The alert rule (behind the licence check): with 2 consecutive minutes set, the newest 3
            // closed minutes must all be >= min(100, 20 x 3 = 60); a minute at 59 breaks the run.
            using (TestProgram P = new TestProgram("ConsecutiveAlertHowMany: 2", "AlertLevel: 100", "UserBaseline: 20",
                "AlertMultipleLevel: 3", "EnableAlertPopup: No"))
            {
                AsShown(P);
                GeigerCounterForm G = P.Form.GCounterForm;
                Priv.Set(G, "Hardware", GeigerHardware.SimulationAlert);
                StartedMinutesAgo(G, 5);
                int[] Minutes = { 70, 70, 59, 70, 70, 60 };
                bool[] OnAlert = new bool[Minutes.Length];

                Dialogs.Answer(() =>
                {
                    for (int i = 0; i < Minutes.Length; i++)
                    {
                        P.CloseMinute(Minutes[i]);
                        OnAlert[i] = G.GetCurrentlyOnAlert();
                    }
                });

                Assert.Equal(new[] { false, false, false, false, false, true }, OnAlert);
            }
        }

        [Fact]
        public void ExecuteOnAlertRunsTheProgramAtTheLevelAndNotBelowIt()
        {
            // ProgramExecuteConfigForm OK stores the three settings; a minute close at or
            // above the level starts the program, a minute below it does not.
            using (TestProgram P = new TestProgram())
            {
                string Marker = TestProgram.DataDir + "ran.txt";
                string Program = TestProgram.DataDir + "onalert.sh";
                ShellScript.Write(Program, "echo ran >> \"" + Marker + "\"");
                using (ProgramExecuteConfigForm F = new ProgramExecuteConfigForm(P.Form))
                {
                    Field<CheckBox>(F, "EnableCheckBox").Checked = true;
                    Field<TextBox>(F, "FileTextBox").Text = " " + Program + " ";
                    Field<NumericUpDown>(F, "CPMNumericUpDown").Value = 50;
                    Priv.Click(F, "OKButton_Click");
                }
                Assert.True(P.Props.GetExecuteAlertIsEnabled());
                Assert.Equal(Program, P.Props.GetExecuteAlertFile());
                Assert.Equal(50, P.Props.GetExecuteAlertCPM());

                P.CloseMinute(49);
                P.CloseMinute(50);
                Dialogs.PumpUntil(() => File.Exists(Marker), 5000);
                Thread.Sleep(300);

                Assert.Equal(new[] { "ran" }, File.ReadAllLines(Marker));
            }
        }

        [Fact]
        public void ExecuteOnAlertFetchesAnHttpAddressIntoExecutedUrlTxt()
        {
            // The "http:" branch of Execute on Alert: the address is fetched and saved to MyData\ExecutedURL.txt.
            using (FakeWeb Web = new FakeWeb())
            using (TestProgram P = new TestProgram("ExecuteAlertIsEnabled: Yes", "ExecuteAlertCPM: 20",
                "ExecuteAlertFile: http://www.alert-page.example/alert"))
            {
                Web.Pages["/alert"] = "alert page";
                string Saved = TestProgram.DataDir + "MyData/ExecutedURL.txt";
                GeigerCounterForm G = P.Form.GCounterForm;
                Dialogs.Answer(() =>
                {
                    P.CloseMinute(25);
                    Dialogs.PumpUntil(() => File.Exists(Saved) && new FileInfo(Saved).Length > 0, 10000);
                });
                Field<Form>(G, "HttpForm1").Dispose();

                Assert.Equal("alert page", File.ReadAllText(Saved));
            }
        }

        [Fact]
        public void DetectorFailureWindowSnoozesAndClosesOnTheNextPulse()
        {
            // Behind the licence check, with a licensed serial counter that sends nothing: a
            // minute close after DetectFailMinutes without pulses opens the window; its snooze
            // holds the next one; a pulse closes an open one.
            using (TestProgram P = new TestProgram("DetectFailMinutes: 5"))
            {
                AsShown(P);
                GeigerCounterForm G = P.Form.GCounterForm;
                Priv.Set(G, "Hardware", GeigerHardware.SerialPulse);
                Priv.Set(G, "ConnectEnabled", true);
                Field<ECTime>(G, "LastRealPulseTime").AddMinutes(-10);

                Dialogs.Answer(() => P.CloseMinute(0));
                DetectorFailureForm Window = Field<DetectorFailureForm>(P.Form, "DetectorFailForm");
                Assert.True(Window.Visible);
                Assert.Contains("for 5 minute(s)", Field<TextBox>(Window, "MainTextBox").Text);

                Field<ComboBox>(Window, "SnoozeComboBox").SelectedIndex = 2;   // 30 minutes
                Priv.Click(Window, "OKButton_Click");
                Field<ECTime>(G, "LastDetectFailTime").SetToYear1900();
                Dialogs.Answer(() => P.CloseMinute(0));
                Assert.Same(Window, Priv.Get(P.Form, "DetectorFailForm"));
                Assert.False(Window.Visible);
                Window.Dispose();

                Field<ECTime>(P.Form, "DetectorFailUseTime").SetToYear1900();
                Field<ECTime>(G, "LastDetectFailTime").SetToYear1900();
                Dialogs.Answer(() => P.CloseMinute(0));
                DetectorFailureForm Second = Field<DetectorFailureForm>(P.Form, "DetectorFailForm");
                Assert.True(Second.Visible);

                G.UpdateFromPulse(1);

                Assert.Null(Priv.Get(P.Form, "DetectorFailForm"));
                Assert.True(Second.IsDisposed);
            }
        }

        [Fact]
        public void ClearDataAsksFirstAndThenResetsCountsAndGraph()
        {
            // File > Clear Data asks Yes/No; No keeps everything, Yes resets the counts,
            // labels and graph to the start-up state.
            using (TestProgram P = new TestProgram())
            {
                GeigerCounterForm G = P.Form.GCounterForm;
                CysaNiaGraph Graph = Field<CysaNiaGraph>(P.Form, "RNGraph");
                StartedMinutesAgo(G, 3);
                P.CloseMinute(30);
                P.CloseMinute(31);
                Assert.Equal(2, Graph.CPMSeries.GetGPointArrayLast());

                List<string> Asked = Dialogs.Answer(() => Priv.Click(P.Form, "clearDataToolStripMenuItem_Click"), DialogResult.No);
                Assert.Contains("Clear the Data?", Asked.Single());
                Assert.Equal(61, G.GetTotalCPM());

                Dialogs.Answer(() => Priv.Click(P.Form, "clearDataToolStripMenuItem_Click"), DialogResult.Yes);

                Assert.Equal(0, G.GetTotalCPM());
                Assert.Equal(0, G.GetLastCPM());
                Assert.Equal(0, G.GetElapsedMinutes());
                Assert.Equal("N/A", Text(P, "LastCPMValLabel"));
                Assert.Equal("N/A", Text(P, "MaxCPMValLabel"));
                Assert.Equal("0", Text(P, "TotalCPMValLabel"));
                Assert.True(Graph.StartupSeries.GetEnabled());
                Assert.False(Graph.CPMSeries.GetEnabled());
                Assert.Equal(0, Graph.CPMSeries.GetGPointArrayLast());
            }
        }

        [Fact]
        public void GraphOptionsOkSavesTheSwitchesAndTheGraphFollowsThem()
        {
            // GraphOptionsForm OK stores series switches, background, depth and active
            // graph; after the dialog the graph series follow them, and with all three series off
            // the 1-minute series comes back on.
            using (TestProgram P = new TestProgram())
            {
                GeigerCounterForm G = P.Form.GCounterForm;
                CysaNiaGraph Graph = Field<CysaNiaGraph>(P.Form, "RNGraph");
                StartedMinutesAgo(G, 3);
                P.CloseMinute(30);                      // past the start-up graph

                SetGraphOptions(P, false, true, false);
                Assert.False(P.Props.GetGraphShow1Minute());
                Assert.True(P.Props.GetGraphShow10Minute());
                Assert.False(P.Props.GetGraphShow1Hour());
                Assert.True(P.Props.GetGraphUseWhiteBackground());
                Assert.Equal(12, P.Props.GetMainGraphZDepth());
                Assert.False(P.Props.GetShowActiveGraph());

                Dialogs.Answer(() => Priv.Click(P.Form, "GraphOptionsButton_Click"), DialogResult.OK);
                Assert.False(Graph.CPMSeries.GetEnabled());
                Assert.True(Graph.Avg10Series.GetEnabled());
                Assert.False(Graph.Avg1HrSeries.GetEnabled());

                SetGraphOptions(P, false, false, false);
                Dialogs.Answer(() => Priv.Click(P.Form, "GraphOptionsButton_Click"), DialogResult.OK);
                Assert.True(Graph.CPMSeries.GetEnabled());
                Assert.False(Graph.Avg10Series.GetEnabled());
                Assert.True(P.Props.GetGraphShow1Minute());
            }
        }

        static void SetGraphOptions(TestProgram P, bool OneMinute, bool TenMinutes, bool OneHour)
        {
            using (GraphOptionsForm F = new GraphOptionsForm(P.Form))
            {
                Field<CheckBox>(F, "SeriesOneMinuteCheckBox").Checked = OneMinute;
                Field<CheckBox>(F, "SeriesTenMinuteCheckBox").Checked = TenMinutes;
                Field<CheckBox>(F, "SeriesOneHourCheckBox").Checked = OneHour;
                Field<CheckBox>(F, "GraphWhiteBackgroundCheckBox").Checked = true;
                Field<CheckBox>(F, "ShowActiveGraphCheckBox").Checked = false;
                Field<NumericUpDown>(F, "GraphZValNumericUpDown").Value = 12;
                Priv.Click(F, "OKButton_Click");
            }
        }

        [Fact]
        public void TroubleshootGeigerCounterShowsTheStatusWindowWithItsLog()
        {
            // Help > Troubleshoot Geiger Counter shows the counter's status window, whose
            // log names the model in use.
            using (TestProgram P = new TestProgram())
            {
                GeigerCounterForm G = P.Form.GCounterForm;
                Assert.False(G.Visible);

                Priv.Click(P.Form, "troubleshootGeigerCounterToolStripMenuItem_Click_1");

                Assert.True(G.Visible);
                Assert.Contains("Geiger counter model is: Simulation (no Alert)",
                    Field<TextBox>(G, "MainTextBox").Lines);
                G.Hide();
            }
        }

        [Fact]
        public void MinimisedWindowGoesToTheTrayAndTheIconBringsItBack()
        {
            // With ShowNotifyIcon on, a resize to minimised starts the 100 ms tray timer,
            // whose tick hides the window behind the tray icon, which has an image (a tray icon
            // without one is not shown); the icon click shows the window again.
            // With the option off no timer starts. (Xvfb has no window manager, so the window is
            // minimised before it is first shown: a shown window cannot stay minimised there.)
            using (TestProgram P = new TestProgram("ShowNotifyIcon: No"))
            {
                AsShown(P);
                NotifyIcon Icon = Field<NotifyIcon>(P.Form, "notifyIcon1");
                System.Windows.Forms.Timer TrayTimer = Field<System.Windows.Forms.Timer>(P.Form, "TaskTrayTimer");
                Icon.Visible = false;
                P.Form.WindowState = FormWindowState.Minimized;

                Priv.Click(P.Form, "MainForm_Resize");
                Assert.False(TrayTimer.Enabled);

                P.Props.SetShowNotifyIcon(true);
                Priv.Click(P.Form, "MainForm_Resize");
                Assert.True(TrayTimer.Enabled);
                Assert.Equal(100, TrayTimer.Interval);
                Priv.Click(P.Form, "TaskTrayTimer_Tick");
                Assert.False(TrayTimer.Enabled);
                Assert.False(P.Form.Visible);
                Assert.True(Icon.Visible);
                Assert.NotNull(Icon.Icon);

                Priv.Click(P.Form, "notifyIcon1_Click");
                Assert.True(P.Form.Visible);
                Assert.False(Icon.Visible);
            }
        }

        [Fact]
        public void OtherOptionsOkSavesItsSwitchesAndTheMainWindowRereadsClickOrBeep()
        {
            // OtherOptionsForm OK stores its switches; after the dialog the Click/Beep
            // radios follow UseClickNotBeep.
            using (TestProgram P = new TestProgram("UseClickNotBeep: No"))
            {
                Assert.True(Field<RadioButton>(P.Form, "SoundBeepRadioButton").Checked);
                using (OtherOptionsForm F = new OtherOptionsForm(P.Form))
                {
                    Field<NumericUpDown>(F, "DetectFailNumericUpDown").Value = 15;
                    Field<CheckBox>(F, "ShowNotifyIconCheckBox").Checked = false;
                    Field<CheckBox>(F, "DontPlaySoundsCheckBox").Checked = true;
                    Field<CheckBox>(F, "UseClickCheckBox").Checked = true;
                    Field<CheckBox>(F, "ShowTipsCheckBox").Checked = false;
                    Priv.Click(F, "OKButton_Click");
                }
                Assert.Equal(15, P.Props.GetDetectFailMinutes());
                Assert.False(P.Props.GetShowNotifyIcon());
                Assert.True(P.Props.GetDontPlayAnySounds());
                Assert.True(P.Props.GetUseClickNotBeep());
                Assert.False(P.Props.GetShowSequenceTips());

                Dialogs.Answer(() => Priv.Click(P.Form, "otherOptionsToolStripMenuItem_Click"), DialogResult.OK);
                ((System.Windows.Forms.Timer)Priv.Get(P.Form, "IPCheckTimer")).Stop();

                Assert.True(Field<RadioButton>(P.Form, "SoundClickRadioButton").Checked);
                Assert.False(Field<RadioButton>(P.Form, "SoundBeepRadioButton").Checked);
            }
        }

        [Fact]
        public void ClosingAsksWhenSetAndThenSavesScreenGraphAndReport()
        {
            // With the close warning on, "No" keeps the program open and saves nothing;
            // "Yes" saves MyData\Graphs\GGScreen.jpg, GGGraph.jpg and MyData\Report.htm.
            using (TestProgram P = new TestProgram())
            {
                P.Props.SetWarnOnProgramClose(true);
                Priv.Set(P.Form, "GraphBitmap", new Bitmap(800, 600));   // made by MainForm_Shown
                string Screen = TestProgram.DataDir + "MyData/Graphs/GGScreen.jpg";
                string Graph = TestProgram.DataDir + "MyData/Graphs/GGGraph.jpg";
                string Report = TestProgram.DataDir + "MyData/Report.htm";

                FormClosingEventArgs Refused = new FormClosingEventArgs(CloseReason.UserClosing, false);
                List<string> Asked = Dialogs.Answer(() => Priv.Call(P.Form, "MainForm_FormClosing", null, Refused), DialogResult.No);
                Assert.Contains("Close the program?", Asked.Single());
                Assert.True(Refused.Cancel);
                Assert.False(File.Exists(Screen) || File.Exists(Graph) || File.Exists(Report));

                FormClosingEventArgs Accepted = new FormClosingEventArgs(CloseReason.UserClosing, false);
                Dialogs.Answer(() => Priv.Call(P.Form, "MainForm_FormClosing", null, Accepted), DialogResult.Yes);

                Assert.False(Accepted.Cancel);
                Assert.True(new FileInfo(Screen).Length > 0);
                Assert.True(new FileInfo(Graph).Length > 0);
                Assert.Contains("<html", File.ReadAllText(Report), StringComparison.OrdinalIgnoreCase);
                Assert.True(P.Form.GetShuttingDown());
            }
        }
    }
}
