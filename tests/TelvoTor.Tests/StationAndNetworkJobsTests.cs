using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace TelvoTor.Tests
{
    /// <summary>
    /// Station identity, Geiger models, registration and the server connection.
    /// </summary>
    public class StationAndNetworkJobsTests
    {
        // The stand-in registration server's refusal: no ";Plain text." marker in the station value.
        const string Refusal = "X-CysaNiaStation: 5265667573656421\r\n" +
            "X-CysaNiaRefused: Registration refused by the test\r\nX-CysaNiaLast: Last\r\n\r\n";

        // The Identify dialog's OK stores the station; a changed model opens the Geiger screen.
        [Fact]
        public void IdentifyStationOkStoresStationAndOpensGeigerScreenOnModelChange()
        {
            using (TestProgram P = new TestProgram("StationName: Old Station", "GeigerModel: Radalert"))
            {
                List<string> Seen = Dialogs.AnswerWith<IdentifyStationStandardForm>(() => Priv.Click(P.Form, "identifyMonitoringStationToolStripMenuItem_Click"),
                    F =>
                    {
                        Text(F, "StationNameTextBox", "New Station");
                        Text(F, "PersonMonitoringTextBox", "J. Tester");
                        Text(F, "CityTextBox", "Springfield");
                        Text(F, "AltitudeTextBox", "0");
                        Text(F, "UserBaselineTextBox", "");
                        ((ComboBox)Priv.Get(F, "GeigerModelsComboBox")).Text = "Black Cat GM-10";
                        Priv.Call(F, "UpdateCalculatedBaseCPM"); // what leaving the model box does
                        Priv.Click(F, "OKButton_Click");
                    });

                Assert.Equal("New Station", P.Props.GetStationName());
                Assert.Equal("Springfield", P.Props.GetCity());
                Assert.Equal("Black Cat GM-10", P.Props.GetGeigerModel());
                Assert.Equal(11, P.Props.GetFixedUserBaseline()); // empty box: suggested 1080/100
                Assert.Contains(Seen, s => s.StartsWith("Configure/Browse Geiger Models"));
                Assert.Contains("J. Tester; Springfield", (string)Priv.Get(Priv.Get(P.Form, "RNGraph"), "Footer"));
            }
        }

        // OK in the reopened Identify dialog keeps a stored baseline of 1,000 or more.
        [Fact]
        public void IdentifyStationOkKeepsAStoredBaselineOfAThousandOrMore()
        {
            using (TestProgram P = new TestProgram("StationName: Test Station", "UserBaseline: 1500"))
            {
                Dialogs.AnswerWith<IdentifyStationStandardForm>(() => Priv.Click(P.Form, "identifyMonitoringStationToolStripMenuItem_Click"),
                    F => Priv.Click(F, "OKButton_Click"));

                Assert.Equal(1500, P.Props.GetFixedUserBaseline());
            }
        }

        // A malformed latitude or longitude is left as typed when its box is left, so OK warns
        // about it and does not store it.
        [Fact]
        public void IdentifyStationOkWarnsOfAMalformedLatitudeOrLongitudeLeftAsTyped()
        {
            using (TestProgram P = new TestProgram("StationName: Test Station", "Latitude: 40.5"))
            {
                List<string> Seen = null;
                Dialogs.AnswerWith<IdentifyStationStandardForm>(() => Priv.Click(P.Form, "identifyMonitoringStationToolStripMenuItem_Click"),
                    F =>
                    {
                        Text(F, "LatitudeTextBox", "4x.5");
                        Priv.Click(F, "LatitudeTextBox_Leave"); // what leaving the box does
                        Text(F, "LongitudeTextBox", "-10x.5");
                        Priv.Click(F, "LongitudeTextBox_Leave");
                        Seen = Dialogs.Answer(() =>
                        {
                            Priv.Click(F, "OKButton_Click");
                            Text(F, "LongitudeTextBox", "-105.5");
                            Priv.Click(F, "OKButton_Click");
                        });
                    });

                Assert.Contains(Seen, s => s.EndsWith("The longitude is not a valid number."));
                Assert.Contains(Seen, s => s.EndsWith("The latitude is not a valid number."));
                Assert.Equal(40.5, P.Props.GetLatitudeFixed());
            }
        }

        // An added model is written to GeigerModels.txt, read back as a serial model and
        // listed by the browser; in demo the browser's OK saves no other choice.
        [Fact]
        public void AddedGeigerModelIsSavedAndBrowseOkSavesNothingInDemo()
        {
            using (TestProgram P = new TestProgram("StationName: Test Station"))
            {
                using (AddGeigerModelForm Add = new AddGeigerModelForm(P.Form))
                {
                    Text(Add, "DisplayNameTextBox", "TX-1 Counter");
                    Text(Add, "ModelNameTextBox", "TX-1");
                    ((NumericUpDown)Priv.Get(Add, "GammaSensNumericUpDown")).Value = 500;
                    Priv.Click(Add, "OKButton_Click");
                }

                string File1 = File.ReadAllText(TestProgram.DataDir + "ProgramDataOnly/GeigerModels.txt");
                Assert.Contains("TX-1 Counter\tTX-1\t", File1);
                GeigerModels Reread = new GeigerModels(P.Form);
                Assert.Contains("TX-1 Counter", Reread.GetUserAddedModelsList());
                Assert.Equal(GeigerHardware.SerialPulse, Reread.GetGeigerHardwareByName("TX-1 Counter"));
                Assert.Equal(2.0, Reread.GetGeigerEqualizationByName("TX-1 Counter"));
                Assert.Equal("TX-1 Counter", P.Props.GetGeigerModel());

                using (BrowseGeigerModelsForm Browse = new BrowseGeigerModelsForm(P.Form))
                {
                    DataGridView Grid = (DataGridView)Priv.Get(Browse, "MainDataGridView");
                    DataGridViewRow Added = Grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "TX-1 Counter*"); // "*" marks user models
                    Priv.Call(Browse, "MainDataGridView_CellClick", null, new DataGridViewCellEventArgs(0, Added.Index));
                    Assert.Equal("TX-1 Counter", Priv.Get(Browse, "SelectedModel")); // the mark is not part of the name
                    Priv.Set(Browse, "SelectedModel", "Radalert");
                    Dialogs.Answer(() => Priv.Click(Browse, "CloseButton_Click"));
                    Assert.Equal(DialogResult.OK, Browse.DialogResult);
                }
                Assert.Equal("TX-1 Counter", P.Props.GetGeigerModel());
            }
        }

        // Configure COM Port is refused in demo; behind the check, the port screen stores the
        // chosen port and the serial test (GeigerHardware.SerialPulse) tells serial models apart.
        [Fact]
        public void ConfigureComPortRefusedInDemoAndPortScreenStoresPort()
        {
            using (TestProgram P = new TestProgram("StationName: Test Station", "GeigerModel: Radalert"))
            {
                List<string> Seen = Dialogs.Answer(() => Priv.Click(P.Form, "configureCOMPortToolStripMenuItem_Click"));
                Assert.Single(Seen);
                Assert.Contains("disabled in demonstration mode", Seen[0]);

                Assert.Equal(GeigerHardware.SerialPulse, P.Form.GCounterForm.GModels.GetGeigerHardwareByName("Radalert"));
                Assert.NotEqual(GeigerHardware.SerialPulse, P.Form.GCounterForm.GModels.GetGeigerHardwareByName("Wi-Gi"));

                ConfigureGeigerPortForm Port = null;
                Dialogs.Answer(() => Port = new ConfigureGeigerPortForm(P.Form));
                using (Port)
                {
                    ComboBox Ports = (ComboBox)Priv.Get(Port, "PortsComboBox");
                    Ports.Items.Clear();
                    Ports.Items.Add("COM7");
                    Ports.SelectedIndex = 0;
                    Dialogs.Answer(() => Priv.Click(Port, "OKButton_Click"));
                }
                Assert.Equal("COM7", P.Props.GetGeigerPort());
            }
        }

        // After Yes, Help > Install FTDI Driver starts <app>\CDM20830_Setup.exe.
        [Fact]
        public void InstallFtdiDriverStartsTheInstallerNextToTheProgram()
        {
            string Installer = Path.Combine(Application.StartupPath, "CDM20830_Setup.exe");
            string Out = Path.Combine(Path.GetTempPath(), "ftdi-" + Guid.NewGuid().ToString("N") + ".txt");
            try
            {
                ShellScript.Write(Installer, "echo \"$0\" > '" + Out + "'");
                using (TestProgram P = new TestProgram())
                {
                    List<string> Seen = Dialogs.Answer(() => Priv.Click(P.Form, "instalFTDIDriverToolStripMenuItem_Click"), DialogResult.Yes);
                    Dialogs.PumpUntil(() => File.Exists(Out), 5000);

                    Assert.Single(Seen); // the question only, no start error
                    Assert.True(File.Exists(Out), "the installer was not started");
                    Assert.EndsWith("CDM20830_Setup.exe", File.ReadAllText(Out).Trim());
                }
            }
            finally
            {
                File.Delete(Installer);
                File.Delete(Out);
            }
        }

        // The unregistered start shows its screens, then runs the demo: label, simulation, timers.
        [Fact]
        public void UnregisteredStartRunsDemoSimulationAndStartsTimers()
        {
            using (TestProgram P = new TestProgram())
            {
                List<string> Seen = Dialogs.Answer(() => Priv.Click(P.Form, "MainForm_Shown"));

                Assert.StartsWith("Welcome", Seen[0]);
                Assert.Contains(Seen, s => s.StartsWith("Identify Monitoring Station"));
                Assert.Contains("running a Demo version", Seen.Last());
                Assert.True(P.Form.GetIsInDemoModeNoMessage());
                Assert.True((bool)Priv.Get(Priv.Get(P.Form, "DemoModeLabel"), "is_visible")); // Mono's own flag; the form is never shown
                Assert.True(P.Form.GCounterForm.IsSimulation());
                Assert.True(((System.Windows.Forms.Timer)Priv.Get(P.Form.GCounterForm, "SimulationTimer")).Enabled);
                AssertTimer(P, "ShowTipsTimer", 240000);
                AssertTimer(P, "GeneralCheckTimer", 23000);
            }
        }

        // Help > Registration sends the key to the server (GetRegistrationStd); the
        // server refuses, the key stays stored, the program stays in demo, and Troubleshoot shows the log.
        [Fact]
        public void RefusedRegistrationKeepsKeyButStaysInDemo()
        {
            // The program's own setting (on in every test) sends it to 127.0.0.1, port 2014.
            using (TestProgram P = new TestProgram())
            using (LocalServer Server = new LocalServer(2014, LocalServer.ReadHeaders, R => Refusal))
            {
                // The one-time "no Internet" notice counts as shown, so the adapters of the machine don't matter.
                Priv.Set(P.Form, "NetConnectionForRegistationShown", true);
                CysaNiaMessageForm Net = (CysaNiaMessageForm)Priv.Get(P.Form, "RNMessageForm");
                TextBox Log = (TextBox)Priv.Get(Net, "MainTextBox");

                Dialogs.AnswerWith<RegisterStartForm>(() =>
                {
                    Priv.Click(P.Form, "registerGeigerGraphToolStripMenuItem_Click");
                    Dialogs.PumpUntil(() => Log.Text.Contains("Please enter a new registration key.") && Net.Visible);
                }, F =>
                {
                    Text(F, "StationNameTextBox", "Test Station");
                    Text(F, "RegistrationTextBox", NetworkServer.Key20);
                    Priv.Click(F, "OKButton_Click");
                });

                Assert.Single(Server.Requests);
                Assert.Contains("X-CysaNiaStation: Test Station;520;", Server.Requests[0]);
                Assert.Contains("X-CysaNiaCommand: GetRegistrationStd\r\n", Server.Requests[0]);
                Assert.Contains("Please enter a new registration key.", Log.Text);
                Assert.True(P.Form.GetIsInDemoModeNoMessage());
                Assert.False(P.Form.RegRN.CopyProtectKeyIsGood());
                Assert.Equal(NetworkServer.Key20, P.Props.GetRegistration());
                AssertTimer(P, "RegistrationTimer", 10000);

                Net.Hide();
                Priv.Click(P.Form, "troubleshootNetworkToolStripMenuItem_Click");
                Assert.True(Net.Visible);
            }
        }

        // The server-list check downloads rnservers.txt to RNServers.txt and takes the primary server.
        [Fact]
        public void ServerListRefreshStoresFileAndSetsOverride()
        {
            string Body = "Primary Server: 127.0.0.1\r\n";
            using (TestProgram P = new TestProgram())
            using (FakeWeb Web = new FakeWeb())
            {
                Web.Pages["/rnservers.txt"] = Body;
                Dialogs.Answer(() =>
                {
                    Priv.Click(P.Form, "IPCheckTimer_Tick");
                    Dialogs.PumpUntil(() => P.Props.GetServerIPOverride1() != "", 10000);
                });

                Assert.Equal("GET http://www.monitor-hub.example/rnservers.txt", Web.Requests[0]);
                Assert.Equal(Body, File.ReadAllText(TestProgram.DataDir + "ProgramDataOnly/RNServers.txt"));
                Assert.Equal("127.0.0.1", P.Props.GetServerIPOverride1());
            }
        }

        // A bad connection moves to the next server and shows the notice; its snooze
        // suppresses the notice while the rotation goes on.
        [Fact]
        public void BadConnectionRotatesServerAndSnoozeSuppressesNotice()
        {
            using (TestProgram P = new TestProgram("ServerIPOverride1: 127.0.0.5"))
            using (FakeWeb Web = new FakeWeb())
            {
                Web.Pages["/rnservers.txt"] = "Primary Server: 127.0.0.5\r\n";
                object First = Priv.Get(P.Form, "CurrentServerIPIndex");

                Dialogs.Answer(() => P.Form.ShowBadConnectionScreen());
                BadConnectionForm Notice = (BadConnectionForm)Priv.Get(P.Form, "BConnectForm");
                Assert.NotEqual(First, Priv.Get(P.Form, "CurrentServerIPIndex"));
                Assert.True(Notice.Visible);

                ((ComboBox)Priv.Get(Notice, "SnoozeComboBox")).SelectedIndex = 2; // 30 minutes
                Priv.Click(Notice, "OKButton_Click");
                object Second = Priv.Get(P.Form, "CurrentServerIPIndex");
                Dialogs.Answer(() => P.Form.ShowBadConnectionScreen());

                Assert.NotEqual(Second, Priv.Get(P.Form, "CurrentServerIPIndex"));
                Assert.Same(Notice, Priv.Get(P.Form, "BConnectForm"));
                Assert.False(Notice.Visible);
                // Let the server-list downloads the two calls started finish through the test's proxy.
                BackgroundWorker Download = (BackgroundWorker)Priv.Get(Priv.Get(P.Form, "ServerIPForm"), "HttpBackgroundWorker");
                Dialogs.Answer(() => Dialogs.PumpUntil(() => Web.Requests.Count >= 1 && !Download.IsBusy, 10000));
            }
        }

        // The server file upload (SendWebFile) reaches its server through BasicTCPClient.Connect(ip,
        // port) and SendBuffer: a ":station;length@" header followed by that many encrypted bytes.
        [Fact]
        public void WebFileUploadSendsHeaderAndEncryptedFile()
        {
            string Upload = Path.GetTempFileName();
            File.WriteAllText(Upload, "<html>station page</html>");
            try
            {
                using (LocalServer Server = new LocalServer(0, ReadWebFile, R => "X-CysaNiaStation: ok\r\nX-CysaNiaLast: Last\r\n"))
                {
                    RNWorkerInfo Info = new RNWorkerInfo
                    {
                        ServerIP = "127.0.0.1", ServerPort = Server.Port, StationName = "Test Station",
                        Password = NetworkServer.Key20, CysaNia1 = "Page.htm", CysaNia2 = Upload, VersionNumber = MainForm.VersionNumber
                    };

                    NetworkServer.Exchange(W => new SendWebFile(W, Info), M => M); // asserts it was sent

                    Assert.Matches(@"^:Test Station;(\d+)@ received \1$", Server.Requests.Single());
                }
            }
            finally
            {
                File.Delete(Upload);
            }
        }

        // StartSendingDescription stops at the licence check here, so its worker is handed
        // the station's fields as StartSendingDescription lays them out. The Descript2 message
        // carries them, encrypted with the registration, and the reply's descriptions are read back.
        [Fact]
        public void StationDescriptionReachesTheServerAndTheReplyDescriptionsAreReadBack()
        {
            string Fields = "20\tSpringfield\tIL\tUSA\tJ. Tester\tRoof\tOutdoors\tRadalert\tUnix\tPlain text.\t5.20\tj@example.org\t555-0100";
            string Other = "Other Station\tDenver\tCO\tUSA";
            using (TestProgram P = new TestProgram())
            using (NetworkServer Server = new NetworkServer(new AESEncryption(), "X-CysaNiaDescript1", Other))
            {
                CysaNiaMessageForm Net = (CysaNiaMessageForm)Priv.Get(P.Form, "RNMessageForm");
                BackgroundWorker Worker = (BackgroundWorker)Priv.Get(Net, "HttpDescriptBackgroundWorker");
                Worker.RunWorkerAsync(Server.Info(Fields));
                Dialogs.PumpUntil(() => !Worker.IsBusy, 10000);

                string Request = Server.Requests.Single();
                Assert.Contains("X-CysaNiaStation: Test Station;520;", Request);
                Assert.Contains("X-CysaNiaCommand: Descript2\r\n", Request);
                Assert.Equal(Fields, Server.Decrypt(NetworkServer.Header(Request, "X-CysaNiaDescript")));
                Assert.Equal(new[] { Other }, (List<string>)Priv.Get(Net, "DescriptList"));
            }
        }

        #region helpers

        static void Text(Form F, string Box, string Value)
        {
            ((Control)Priv.Get(F, Box)).Text = Value;
        }

        static void AssertTimer(TestProgram P, string Name, int Interval)
        {
            System.Windows.Forms.Timer T = (System.Windows.Forms.Timer)Priv.Get(P.Form, Name);
            Assert.True(T.Enabled, Name + " is not running");
            Assert.Equal(Interval, T.Interval);
        }

        /// <summary>Reads a ":name;length@" header and then that many bytes.</summary>
        static string ReadWebFile(Stream S)
        {
            StringBuilder Header = new StringBuilder();
            int C;
            while ((C = S.ReadByte()) >= 0)
            {
                Header.Append((char)C);
                if (C == '@') break;
            }
            int Length = int.Parse(Header.ToString().Split(';').Last().TrimEnd('@'));
            byte[] Buffer = new byte[Length];
            int Got = 0, N;
            while (Got < Length && (N = S.Read(Buffer, Got, Length - Got)) > 0)
                Got += N;
            return Header + " received " + Got;
        }

        #endregion
    }
}
