using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TelvoTor.Tests
{
    /// <summary>
    /// The network jobs of subscription level 10 (GPS, sending CPM, chat, station list, trending
    /// and history graphs, average graph, remote alerts). The program runs at level 5 in demo
    /// mode, where their menus, timers and MainForm handlers stop at the level or demo check, so
    /// each test starts below that check, at the class the level-10 handler calls. The server
    /// messages go to a test server on 127.0.0.1 that answers as the network server does. The
    /// chat pop-up button (ShowAllChatPopupButtons) and the remote alert window
    /// (ShowRemoteAlertForm) are raised only from behind the level check, so the tests check
    /// the chat lines and the remote alert window's own work instead.
    /// </summary>
    public class NetworkJobsTests
    {
        // NMEA sentences handed to the GPS reader (as the Wi-Gi forwards them) set the
        // latitude, longitude, altitude and speed the CPM messages read.
        [Fact]
        public void NmeaSentencesSetPositionAltitudeAndSpeed()
        {
            using (TestProgram P = new TestProgram())
            {
                P.Form.StartGPS(false);
                P.Form.GPSReadForm.StopSimulation(); // demo mode starts the reader simulating

                P.Form.ForwardStringToGPSReader("$GPRMC,123519,A,4807.038,N,01131.000,W,022.4,084.4,230394,003.1,W,A*6A");
                Assert.Equal(-1, P.Form.GetGroundSpeed()); // a first fix has no earlier one to give a speed
                P.Form.ForwardStringToGPSReader("$GPGGA,123519,4807.038,N,01131.000,W,1,08,0.9,545.4,M,46.9,M,,*47");
                P.Form.ForwardStringToGPSReader("$GPVTG,084.4,T,081.3,M,022.4,N,041.5,K,A*2C");

                Assert.Equal(48.1173, P.Form.GetLatitude(), 4);
                Assert.Equal(-11.516667, P.Form.GetLongitude(), 4);
                Assert.Equal(545.4, P.Form.GetAltitude(), 4);
                Assert.Equal(41.5, P.Form.GetGroundSpeed(), 4);
            }
        }

        // NMEA sentences under a locale whose decimal separator is a comma: NMEA numbers still use a dot.
        [Fact]
        public void NmeaSentencesAreReadAlikeUnderACommaDecimalLocale()
        {
            using (TestProgram P = new TestProgram())
            {
                P.Form.StartGPS(false);
                P.Form.GPSReadForm.StopSimulation();
                TestProgram.InCulture(new CultureInfo("de-DE"), () =>
                {
                    P.Form.ForwardStringToGPSReader("$GPRMC,123519,A,4807.038,N,01131.000,W,022.4,084.4,230394,003.1,W,A*6A");
                    P.Form.ForwardStringToGPSReader("$GPGGA,123519,4807.038,N,01131.000,W,1,08,0.9,545.4,M,46.9,M,,*47");
                    P.Form.ForwardStringToGPSReader("$GPVTG,084.4,T,081.3,M,022.4,N,041.5,K,A*2C");
                });

                Assert.Equal(48.1173, P.Form.GetLatitude(), 4);
                Assert.Equal(-11.516667, P.Form.GetLongitude(), 4);
                Assert.Equal(545.4, P.Form.GetAltitude(), 4);
                Assert.Equal(41.5, P.Form.GetGroundSpeed(), 4);
            }
        }

        // The CPM3 message carries the station and its CPM line to the server; the
        // reply's station list updates the stations and Stations.txt, as UpdateCysaNiaCPM2Messages
        // does with it.
        [Fact]
        public void SendCpmCarriesTheStationLineAndTheReplyUpdatesStations()
        {
            // The line StartSendingCPM3 builds (altitude, latitude, longitude, CPM, equalization,
            // "Plain", format, UTC offset, speed, GPS status, pancake, baseline, network delay);
            // its demo check stops it before that here.
            string Line = "50.000\t45.50000\t-122.60000\t42\t1.000\tPlain\tG\t-8\t-1\t\tNo\t100\t0.00";
            using (TestProgram P = new TestProgram("StationName: Test Station"))
            using (NetworkServer Server = new NetworkServer(new AESEncryption(), "X-CysaNiaCPM1", CpmLine("Far Station", 42, 0)))
            {
                List<string> Reply = NetworkServer.Exchange(W => new SendCPM3Message(W, Server.Info(Line)), M => M.GetCPMList());
                P.Form.Stations.UpdateFromCPM2Messages(Reply);
                P.Form.Stations.SaveToFile("");

                string Request = Server.Requests.Single();
                Assert.StartsWith("X-CysaNiaStation: Test Station;520;", Request);
                Assert.Contains("X-CysaNiaCommand: CPM3\r\n", Request);
                Assert.Equal(Line, Server.Decrypt(NetworkServer.Header(Request, "X-CysaNiaCPM")));
                Assert.Equal(42, P.Form.Stations.FindMaximumCPM().GetLatestCPM());
                Assert.StartsWith("Far Station\t45.500000\t-122.600000\t50.000\t",
                    File.ReadAllLines(TestProgram.DataDir + "ProgramDataOnly/Stations.txt").Single());
            }
        }

        // The CPM reply under a locale whose decimal separator is a comma: the server's CPM line still
        // uses a dot.
        [Fact]
        public void ServerCpmLineIsReadAlikeUnderACommaDecimalLocale()
        {
            using (TestProgram P = new TestProgram())
            {
                TestProgram.InCulture(new CultureInfo("de-DE"),
                    () => P.Form.Stations.UpdateFromCPM2Messages(new List<string> { CpmLine("Far Station", 42, 0) }));

                CysaNiaStation Far = P.Form.Stations.FindMaximumCPM();
                Assert.Equal(new[] { 45.5, -122.6, 50.0 }, new[] { Far.GetLatitude(), Far.GetLongitude(), Far.GetAltitude() });
            }
        }

        // Network > Pause Send CPM Data turns sending off and on and names the next action.
        [Fact]
        public void PauseSendCpmDataTogglesSendingAndItsLabel()
        {
            using (TestProgram P = new TestProgram())
            {
                ToolStripMenuItem Menu = (ToolStripMenuItem)Priv.Get(P.Form, "pauseSendCPMDataToolStripMenuItem");

                List<string> Seen = Dialogs.Answer(() => Priv.Click(P.Form, "pauseSendCPMDataToolStripMenuItem_Click"));
                Assert.False(P.Form.GetTempEnableSend());
                Assert.Equal("Enable &Send CPM Data", Menu.Text);
                Assert.Contains("temporarily disabled", Seen.Single());

                Dialogs.Answer(() => Priv.Click(P.Form, "pauseSendCPMDataToolStripMenuItem_Click"));
                Assert.True(P.Form.GetTempEnableSend());
                Assert.Equal("Pause &Send CPM Data", Menu.Text);
            }
        }

        // The chat check's reply lines are kept, shown in the chat window and saved to
        // CurrentChat.txt; the private line opens its station's private chat only.
        [Fact]
        public void ChatLinesAreKeptShownSavedAndPrivateLineGoesToItsStation()
        {
            using (TestProgram P = new TestProgram("StationName: Test Station"))
            using (NetworkServer Server = new NetworkServer(new AESEncryption(),
                "X-CysaNiaChat1", Sequence(1) + "\tFar Station\tAll\tHello everyone",
                "X-CysaNiaChat2", Sequence(0) + "\tFar Station\tTest Station\tJust for you"))
            {
                Priv.Set(P.Form, "ShownOnce", true); // a private line brings up the main window
                Directory.CreateDirectory(TestProgram.DataDir + "RawData/HistoricalChatData"); // made at level 10
                Directory.CreateDirectory(TestProgram.DataDir + "MyData/HistoricalChat");
                CysaNiaStation Far = new CysaNiaStation(P.Form, "Far Station");
                CysaNiaStation Near = new CysaNiaStation(P.Form, "Near Station");
                P.Form.Stations.AddStation(Far);
                P.Form.Stations.AddStation(Near);

                // The 19-second chat check (StartSendingChat's "Check" line) and its reply.
                List<string> Lines = NetworkServer.Exchange(W => new SendCysaNiaChatMessage(W, Server.Info("0\tDoing Chat Check\tCheck\tPlain text.|")), M => M.GetChatList());
                Dialogs.Answer(() => P.Form.ChatRecords.UpdateFromChatMessages(Lines));
                string Shown;
                using (ChatForm Chat = new ChatForm(P.Form))
                {
                    Chat.ShowNewChatLines();
                    Shown = ((TextBox)Priv.Get(Chat, "MainTextBox")).Text;
                }
                PrivateChatForm Private = (PrivateChatForm)Priv.Get(Far, "PChatForm");
                Assert.NotNull(Private);
                Priv.Click(Private, "LinesTimer_Tick");

                Assert.Equal("0\tDoing Chat Check\tCheck\tPlain text.", Server.Decrypt(NetworkServer.Header(Server.Requests.Single(), "X-CysaNiaChat1")));
                Assert.Equal(2, P.Form.ChatRecords.GetChatArrayLast());
                Assert.Contains("Far Station: ", Shown);
                Assert.Contains("Hello everyone", Shown);
                Assert.DoesNotContain("Just for you", Shown);
                string PrivateShown = ((TextBox)Priv.Get(Private, "MainTextBox")).Text;
                Assert.Contains("Just for you", PrivateShown);
                Assert.DoesNotContain("Hello everyone", PrivateShown);
                Assert.Null(Priv.Get(Near, "PChatForm"));
                string[] Saved = File.ReadAllLines(TestProgram.DataDir + "RawData/HistoricalChatData/CurrentChat.txt");
                Assert.Equal(new[] { "Far Station\tAll\tHello everyone", "Far Station\tTest Station\tJust for you" },
                    Saved.Select(s => s.Substring(0, s.LastIndexOf('\t'))));
            }
        }

        // The station list shows the stations it is given and sorts by the clicked column.
        [Fact]
        public void StationListShowsStationsSortedByClickedColumn()
        {
            using (TestProgram P = new TestProgram())
            {
                P.Form.Stations.UpdateFromCPM2Messages(new List<string>
                {
                    CpmLine("Alpha Station", 20, 0), CpmLine("Beta Station", 90, 0)
                });
                using (StationsForm List = new StationsForm(P.Form))
                {
                    DataGridView Grid = (DataGridView)Priv.Get(List, "MainDataGridView");
                    List.FillRows();
                    Assert.Equal(new[] { "Alpha Station", "Beta Station" }, Column(Grid, 0));

                    Priv.Call(List, "MainDataGridView_ColumnHeaderMouseClick", null,
                        new DataGridViewCellMouseEventArgs(6, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                    Assert.Equal(new[] { "Beta Station", "Alpha Station" }, Column(Grid, 0));
                    Assert.Equal(new[] { "90", "20" }, Column(Grid, 6));
                }
            }
        }

        // A station's recent CPM history from the server draws its station graph
        // and fills its current spreadsheet; its hourly history draws the historical graph and
        // fills the historical spreadsheet.
        [Fact]
        public void StationHistoryDrawsGraphsAndFillsSpreadsheets()
        {
            using (TestProgram P = new TestProgram())
            {
                CysaNiaStation Far = new CysaNiaStation(P.Form, "Far Station");
                P.Form.Stations.AddStation(Far);
                string Minutes = "30\t" + (MinutesAgo(2) >> 16) + "\t45.5\t-122.6\t50\t1.0\t-8@" +
                    "40\t" + (MinutesAgo(1) >> 16) + "\t45.5\t-122.6\t50\t1.0\t-8";
                string Hours = (MinutesAgo(120) >> 22) + "\t20\t60\t35\t45.5\t-122.6\t50\t1.0\t-8@" +
                    (MinutesAgo(60) >> 22) + "\t25\t70\t45\t45.5\t-122.6\t50\t1.0\t-8";

                using (NetworkServer Server = new NetworkServer(new AESEncryption(), "X-CysaNiaHistory", "Far Station$" + Minutes))
                    P.Form.Stations.UpdateFromCurrentHistoryMessages(
                        NetworkServer.Exchange(W => new SendCPMHistoryMessage(W, Server.Info("Far Station")), M => M.GetHistoryLine()));
                string HourlyLine;
                using (NetworkServer Server = new NetworkServer(new CFBEncrypt(), "X-CysaNiaHistory", "Far Station$" + Hours))
                    HourlyLine = NetworkServer.Exchange(W => new SendCPMHourlyHistoryMessage(W, Server.Info("Far Station")), M => M.GetHistoryLine());
                List<string> Seen = Dialogs.Answer(() =>
                {
                    P.Form.Stations.UpdateFromHourlyHistoryMessages(HourlyLine);
                    Far.ShowCurrentSpreadsheet();          // the station graph's View Current Spreadsheet
                    Far.GetAndShowHistorySpreadSheetForm(); // its View Historical Spreadsheet
                });

                Assert.Empty(Seen); // no "There is no historical data yet"

                StationGraph Graph = (StationGraph)Priv.Get(Priv.Get(Far, "GraphForm"), "SGraph");
                Assert.Equal(new[] { 30, 40 }, Points(Graph.CPMSeries));
                Assert.Equal(2, ((DataGridView)Priv.Get(Priv.Get(Far, "SSheetForm"), "MainDataGridView")).RowCount);
                HistoryStationGraph History = (HistoryStationGraph)Priv.Get(Priv.Get(Far, "HistoryGraphForm"), "SGraph");
                Assert.Equal(new[] { 35, 45 }, Points(History.AverageSeries));
                Assert.Equal(new[] { 60, 70 }, Points(History.MaxSeries));
                DataGridView Hourly = (DataGridView)Priv.Get(Priv.Get(Far, "HourlyHistSSheetForm"), "MainDataGridView");
                Assert.Equal(2, Hourly.Rows.Cast<DataGridViewRow>().Count(r => (string)r.Cells[0].Value != ""));
            }
        }

        // The average-graph reply fills the average graph's data and footer.
        [Fact]
        public void AverageGraphReplyFillsTheAverageGraph()
        {
            using (TestProgram P = new TestProgram())
            using (NetworkServer Server = new NetworkServer(new AESEncryption(), "X-CysaNiaAvgGraph",
                "12\t25.0\t150!" + (MinutesAgo(120) >> 22) + "\t40\t44$"))
            {
                string Line = NetworkServer.Exchange(W => new SendAverageGraphMessage(W, Server.Info("Nada")), M => M.GetAvgGraphLine());
                P.Form.AvgGraphData.AddFromServerLine(Line); // as UpdateFromAverageGraphMessages does
                P.Form.ShowAvgGraphForm();

                AverageGraphForm Form = (AverageGraphForm)Priv.Get(P.Form, "AvgGraphForm");
                AverageGraph Graph = (AverageGraph)Priv.Get(Form, "RNGraph");
                Assert.Equal(new[] { 40, 40 }, Points(Graph.AverageSeries)); // "$" repeats the hour before
                Assert.Equal(new[] { 44, 44 }, Points(Graph.AverageEQSeries));
                Assert.Contains("Number of Stations: 12", (string)Priv.Get(Graph, "Footer"));
            }
        }

        // A station over its alert level for the consecutive minutes is logged, the remote
        // alert window shows it, and the window's snooze holds the next remote alert.
        [Fact]
        public void RemoteStationOverItsLevelIsLoggedShownAndSnoozed()
        {
            using (TestProgram P = new TestProgram())
            {
                P.Form.Stations.UpdateFromCPM2Messages(new List<string> { CpmLine("Far Station", 500, 3) });
                P.Form.Stations.UpdateFromCPM2Messages(new List<string> { CpmLine("Far Station", 500, 2) });
                Assert.Null(Priv.Get(P.Form, "AlertLogF")); // two minutes are not enough
                P.Form.Stations.UpdateFromCPM2Messages(new List<string> { CpmLine("Far Station", 500, 1) });

                AlertLogRec Logged = ((AlertLogForm)Priv.Get(P.Form, "AlertLogF")).GetAlerts(false).Single();
                Assert.Equal("Far Station", Logged.StationName);
                Assert.Equal(100, Logged.AlertLevel);
                using (RemoteAlertForm Alert = new RemoteAlertForm(P.Form))
                {
                    Alert.UpdateTimesAndCount(P.Form.Stations.FindMaximumCPM());
                    string Notice = ((TextBox)Priv.Get(Alert, "MainTextBox")).Text;
                    Assert.Contains("Station: Far Station", Notice);
                    Assert.Contains("Latest CPM: 500", Notice);
                    Assert.Contains("Alert level: 100 CPM", Notice);

                    Assert.True(P.Form.GetRemoteAlertsMinutesToNow() >= 0);
                    ((ComboBox)Priv.Get(Alert, "SnoozeComboBox")).SelectedIndex = 1; // 10 minutes
                    Priv.Click(Alert, "OKButton_Click");
                    Assert.InRange(P.Form.GetRemoteAlertsMinutesToNow(), -10.1, -9.9);
                }
            }
        }

        #region helpers

        /// <summary>The time index of this many minutes ago.</summary>
        static ulong MinutesAgo(int Minutes)
        {
            ECTime T = new ECTime();
            T.SetToNow();
            T.AddMinutes(-Minutes);
            return T.GetIndex();
        }

        /// <summary>A chat time sequence (time index shifted by 8) of this many minutes ago.</summary>
        static ulong Sequence(int Minutes)
        {
            return MinutesAgo(Minutes) << 8;
        }

        /// <summary>A server CPM line: name, position, altitude, CPM, equalization, time, type G, offset, speed, GPS, pancake, baseline.</summary>
        static string CpmLine(string Name, int CPM, int Minutes)
        {
            return Name + "\t45.5\t-122.6\t50\t" + CPM + "\t1.0\t" + MinutesAgo(Minutes) + "\tG\t-8\t-1\t\tNo\t100";
        }

        static string[] Column(DataGridView Grid, int Index)
        {
            return Grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[Index].Value).ToArray();
        }

        static int[] Points(GraphSeries Series)
        {
            GraphPoint[] All = (GraphPoint[])Priv.Get(Series, "GPointArray");
            return All.Take(Series.GetGPointArrayLast()).Select(p => p.CPM).ToArray();
        }

        #endregion
    }
}
