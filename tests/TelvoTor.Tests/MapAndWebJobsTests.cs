using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace TelvoTor.Tests
{
    /// <summary>
    /// The radiation map and its web jobs. They run at subscription level
    /// 10 only, so each test calls the class that the level-10 menu or timer calls.
    /// </summary>
    public class MapAndWebJobsTests
    {
        static string MapConfigFile
        {
            get { return TestProgram.DataDir + "ProgramDataOnly\\MapConfig.txt"; }
        }

        // The map records are written to MapConfig.txt (the 12 default maps when
        // there is none) and a changed map is read back from it by a new MapRecords.
        [Fact]
        public void MapRecordsWriteMapConfigAndReadAChangedMapBack()
        {
            using (TestProgram P = new TestProgram())
            {
                MapRecords Recs = new MapRecords(P.Form, MapConfigFile, P.Form.MapData);
                string[] Lines = File.ReadAllLines(TestProgram.DataDir + "ProgramDataOnly/MapConfig.txt");
                Assert.Equal(Enumerable.Range(1, 10).Select(i => "Map" + i).Concat(new[] { "MainMap", "SecondMap" }),
                    Lines.Where(l => l.Split('\t').Length == 18).Select(l => l.Split('\t')[0]));

                MapPropertiesRec Rec = Recs.GetMapRecordByKeyName("Map3");
                Rec.Title = "Reactor Area";
                Rec.Latitude = 40.15;
                Rec.Longitude = -76.72;
                Rec.Zoom = 20;
                Rec.ShowAirports = true;
                Rec.ShowCityNames = false;
                Assert.True(Recs.UpdateMapRecord(Rec));

                MapRecords Again = new MapRecords(P.Form, MapConfigFile, P.Form.MapData);
                MapPropertiesRec Back = Again.GetMapRecordByKeyName(" map3 ");
                Assert.Equal("Map3", Back.KeyName);
                Assert.Equal("Reactor Area", Back.Title);
                Assert.Equal(new[] { 40.15, -76.72, 20.0 }, new[] { Back.Latitude, Back.Longitude, Back.Zoom });
                Assert.True(Back.ShowAirports);
                Assert.False(Back.ShowCityNames);
                Assert.True(Back.ShowNuclear);
                Assert.True(Again.IsAirportsDataNeeded());
                Assert.Equal("Map 4", Again.GetTitleByKeyName("Map4"));
            }
        }

        // A MapConfig.txt holding fewer than 12 maps is replaced by the 12 default maps,
        // and each key is saved once.
        [Fact]
        public void MapRecordsReplaceAShortMapConfigByTheDefaultMaps()
        {
            using (TestProgram P = new TestProgram())
            {
                string[] Lines = { "Map3\tReactor Area\t40.15\t-76.72\t20" + string.Concat(Enumerable.Repeat("\tNo", 13)) };
                File.WriteAllLines(TestProgram.DataDir + "ProgramDataOnly/MapConfig.txt", Lines);
                Assert.True(new MapRecords(P.Form, MapConfigFile, P.Form.MapData).SaveToFile());
                Lines = File.ReadAllLines(TestProgram.DataDir + "ProgramDataOnly/MapConfig.txt");
                Assert.Equal(Enumerable.Range(1, 10).Select(i => "Map" + i).Concat(new[] { "MainMap", "SecondMap" }),
                    Lines.Where(l => l.Split('\t').Length == 18).Select(l => l.Split('\t')[0]));
            }
        }

        // Centred on 38 N 97 W at scale 100, the map draws a place at 39 N 96 W 14 pixels
        // right of and 18 pixels above the centre of a 400 x 300 picture, as the globe's
        // perspective gives; a click on that pixel is found back at the same place.
        [Fact]
        public void MapProjectionPutsALatLongAtItsPixelAndAClickThereFindsItBack()
        {
            using (TestProgram P = new TestProgram())
            {
                P.Form.MapData.AllCities.AddCityRec(new CityRec { Name = "Testville", State = "KS", Latitude = 39f, Longitude = -96f });
                CityRec City = P.Form.MapData.AllCities.FindCities("Testville", "", "")[0];

                WorldMap Map = new WorldMap(P.Form, P.Form.MapData);
                Map.SetToLatLong(38.0, -97.0, 100.0);
                Vector3 Spot = new Vector3();
                Map.View.ProjectTo2D(new Vector3 { X = City.X, Y = City.Y, Z = City.Z }, ref Spot);
                // The drawing rule of the map layers: the projected offset is taken from the centre.
                int X = (int)Math.Round(200 - Spot.X);
                int Y = (int)Math.Round(150 - Spot.Y);
                Assert.Equal(new[] { 214, 132 }, new[] { X, Y });

                // The map window's click search, as FindLatLonForClick runs it.
                FindPixel Find = new FindPixel();
                double CentreLong = -Map.View.SpinLong, CentreLat = Map.View.SpinLat;
                Find.SetupView(CentreLong, CentreLat, Map.View.Scale);
                double Long = Find.FindLongitude(300, 400, X, Y, CentreLong, CentreLat);
                double Lat = Find.FindLatitude(300, 400, X, Y, CentreLong, CentreLat);
                Long = Find.FindLongitude(300, 400, X, Y, Long, Lat);
                Lat = Find.FindLatitude(300, 400, X, Y, Long, Lat);
                Assert.InRange(Lat, 38.95, 39.05);
                Assert.InRange(Long, -96.05, -95.95);
            }
        }

        // Centred on 17 S 179 E at scale 100, the globe draws a nuclear site at 179 W,
        // just across the date line, with its icon 33 pixels right of the centre.
        [Fact]
        public void GlobeDrawsANuclearSiteJustAcrossTheDateLine()
        {
            using (TestProgram P = new TestProgram())
            {
                string Data = WriteLines("Nuclear.txt", P.Form.LicenseEncrypt.EncryptString(
                    "Dateline\tPower Plant\tSuva\tRewa\t\tFiji\t-17.0\t-179.0\tOperating"));
                Assert.True(P.Form.MapData.AllNuclear.ReadFromTextFile(Data));
                WorldMap Map = new WorldMap(P.Form, P.Form.MapData);
                Map.SetToLatLong(-17.0, 179.0, 100.0);
                using (System.Drawing.Bitmap Icon = new System.Drawing.Bitmap(10, 10))
                using (System.Drawing.Bitmap Pic = new System.Drawing.Bitmap(400, 300))
                {
                    using (System.Drawing.Graphics G = System.Drawing.Graphics.FromImage(Icon))
                        G.Clear(System.Drawing.Color.Red);
                    using (System.Drawing.Graphics G = System.Drawing.Graphics.FromImage(Pic))
                        P.Form.MapData.AllNuclear.Draw(Map.View, G, 300, 400, Icon, false);
                    Assert.Equal(System.Drawing.Color.Red.ToArgb(), Pic.GetPixel(232, 150).ToArgb());
                }
            }
        }

        // Map Search › Cities: Cities.txt is read, the name typed lists the matching
        // cities and the one clicked is the record the map centres on.
        [Fact]
        public void CitySearchReturnsThePickedCityFromCitiesTxt()
        {
            using (TestProgram P = new TestProgram())
            {
                string Data = WriteLines("Cities.txt",
                    "Phoenix\t1500000\tAZ\t-112.07\t33.45\tT\tT\tMaricopa\t",
                    "Springfield\t116000\tIL\t-89.65\t39.80\tT\tT\tSangamon\t",
                    "Springfield\t160000\tMO\t-93.29\t37.21\tF\tT\tGreene\t",
                    "Springbok\t12000\t\t17.88\t-29.66\tF\tF\t\tSouth Africa");
                Assert.True(P.Form.MapData.AllCities.ReadFromTextFile(Data));

                using (CitySearchForm Frm = new CitySearchForm(P.Form, "", ""))
                {
                    Assert.Equal(2, SearchAndPick(Frm, "CitySearchForm_Shown", "CityNameTextBox", "springf", 1, "ShowCityButton_Click"));
                    CityRec Picked = Frm.GetShowCityRec();
                    Assert.True(Frm.GetClosedWithValidSearch());
                    Assert.Equal(new[] { "Springfield", "MO", "Greene" }, new[] { Picked.Name, Picked.State, Picked.County });
                    Assert.Equal(new[] { 37.21f, -93.29f }, new[] { Picked.Latitude, Picked.Longitude });
                    Assert.Equal('T', Picked.CountySeat);
                }
            }
        }

        // Map Search › Cities: a search narrowed from one match to none leaves no city
        // for Enter in the name box to pick.
        [Fact]
        public void CitySearchNarrowedToNoMatchPicksNothingOnEnter()
        {
            using (TestProgram P = new TestProgram())
            {
                Assert.True(P.Form.MapData.AllCities.ReadFromTextFile(WriteLines("Cities.txt",
                    "Springfield\t116000\tIL\t-89.65\t39.80\tT\tT\tSangamon\t")));

                using (CitySearchForm Frm = new CitySearchForm(P.Form, "", ""))
                {
                    Priv.Click(Frm, "CitySearchForm_Shown");
                    TextBox Name = (TextBox)Priv.Get(Frm, "CityNameTextBox");
                    Name.Text = "springf";
                    Name.Text = "springx";
                    Priv.Call(Frm, "CityNameTextBox_KeyDown", Name, new KeyEventArgs(Keys.Return));
                    Assert.False(Frm.GetClosedWithValidSearch());
                }
            }
        }

        // Map Search › US Airports: Airports.txt is read, sorted by name, and the airport
        // clicked is returned with its location ID and coordinates.
        [Fact]
        public void AirportSearchReturnsThePickedAirportFromAirportsTxt()
        {
            using (TestProgram P = new TestProgram())
            {
                string Data = WriteLines("Airports.txt",
                    "Springfield Capital\tSPI\tSangamon\tIL\t-89.68\t39.84",
                    "Sky Harbor Intl\tPHX\tMaricopa\tAZ\t-112.01\t33.43",
                    "Springfield Branson\tSGF\tGreene\tMO\t-93.39\t37.25");
                Assert.True(P.Form.MapData.AllAirports.ReadFromTextFile(Data));

                using (AirportSearchForm Frm = new AirportSearchForm(P.Form))
                {
                    Assert.Equal(2, SearchAndPick(Frm, "AirportSearchForm_Shown", "AirportNameTextBox", "spring", 1, "ShowAirportButton_Click"));
                    AirportRec Picked = Frm.GetShowAirportRec();
                    Assert.True(Frm.GetClosedWithValidSearch());
                    Assert.Equal(new[] { "Springfield Capital", "SPI", "IL" }, new[] { Picked.Name, Picked.LocationID, Picked.State });
                    Assert.Equal(new[] { 39.84f, -89.68f }, new[] { Picked.Lat, Picked.Lon });
                }
            }
        }

        // Map Search › US Airports: a double-click on a column header picks no airport.
        [Fact]
        public void AirportSearchHeaderDoubleClickPicksNothing()
        {
            using (TestProgram P = new TestProgram())
            {
                Assert.True(P.Form.MapData.AllAirports.ReadFromTextFile(WriteLines("Airports.txt",
                    "Springfield Capital\tSPI\tSangamon\tIL\t-89.68\t39.84")));

                using (AirportSearchForm Frm = new AirportSearchForm(P.Form))
                {
                    Priv.Click(Frm, "AirportSearchForm_Shown");
                    ((TextBox)Priv.Get(Frm, "AirportNameTextBox")).Text = "spring";
                    Priv.Call(Frm, "MainDataGridView_CellDoubleClick", null, new DataGridViewCellEventArgs(0, -1));
                    Assert.False(Frm.GetClosedWithValidSearch());
                }
            }
        }

        // Map Search › Nuclear Sites: the lines of Nuclear.txt (kept encrypted with the
        // program's licence cipher) are read, the search keeps to the United States at first,
        // and the site clicked is returned.
        [Fact]
        public void NuclearSearchReturnsThePickedSiteFromNuclearTxt()
        {
            using (TestProgram P = new TestProgram())
            {
                string Data = WriteLines("Nuclear.txt", new[]
                {
                    "Pilgrim\tPower Plant\tPlymouth\tPlymouth\tMA\tUnited States\t41.94\t-70.58\tClosed",
                    "Pickering\tPower Plant\tPickering\tDurham\tON\tCanada\t43.81\t-79.07\tOperating",
                    "Palo Verde\tPower Plant\tWintersburg\tMaricopa\tAZ\tUnited States\t33.39\t-112.86\tOperating"
                }.Select(P.Form.LicenseEncrypt.EncryptString).ToArray());
                Assert.True(P.Form.MapData.AllNuclear.ReadFromTextFile(Data));
                P.Form.MapData.AllNuclear.SortByName();

                using (NuclearSearchForm Frm = new NuclearSearchForm(P.Form))
                {
                    Assert.Equal(2, SearchAndPick(Frm, "NuclearSearchForm_Shown", "NuclearNameTextBox", "p", 1, "ShowNuclearButton_Click"));
                    NuclearRec Picked = Frm.GetShowNuclearRec();
                    Assert.True(Frm.GetClosedWithValidSearch());
                    Assert.Equal(new[] { "Pilgrim", "Plymouth", "MA", "Closed" },
                        new[] { Picked.Name, Picked.NearestCity, Picked.StateProvince, Picked.Comments });
                    Assert.Equal(new[] { 41.94f, -70.58f }, new[] { Picked.Latitude, Picked.Longitude });
                }
            }
        }

        // Map Search › US Lakes: the lakes map data (vertex, index and lake files) is
        // read, and the lake clicked comes back with the bounds of its outline, whose middle the
        // map centres on.
        [Fact]
        public void LakesSearchReturnsThePickedLakeWithItsBoundsFromTheLakesData()
        {
            using (TestProgram P = new TestProgram())
            {
                string Dir = TestProgram.DataDir + "MapData";
                Directory.CreateDirectory(Dir);
                Priv.Set(P.Form, "MapDataDirectory", Dir);
                WriteBinary(Dir + "/LakesVertex.rnd", W =>
                {
                    foreach (float F in new[] { 36.0f, -114.8f, 36.5f, -114.2f, 36.1f, -114.0f,
                                                37.0f, -111.5f, 37.6f, -110.9f, 37.2f, -110.6f, 1000f, 1000f })
                        W.Write(F);
                });
                WriteBinary(Dir + "/LakesVertexIndex.rnd", W =>
                {
                    foreach (int I in new[] { 0, 1, 2, 3, 4, 5, -1 })
                        W.Write(I);
                });
                WriteBinary(Dir + "/LakesRecs.rnd", W =>
                {
                    W.Write("Lake Powell"); W.Write("UT"); W.Write(3); W.Write(5);
                    W.Write("Lake Mead"); W.Write("NV"); W.Write(0); W.Write(2);
                    W.Write("End of Data"); W.Write("End of Data"); W.Write(-1); W.Write(-1);
                });
                Assert.True(P.Form.MapData.Lakes1.ReadAndSetupData());

                using (LakesSearchForm Frm = new LakesSearchForm(P.Form))
                {
                    Assert.Equal(2, SearchAndPick(Frm, "LakesSearchForm_Shown", "LakeNameTextBox", "lake", 1, "ShowLakeButton_Click"));
                    LakeRec Picked = Frm.GetShowLakeRec();
                    Assert.True(Frm.GetClosedWithValidSearch());
                    Assert.Equal(new[] { "Lake Powell", "UT" }, new[] { Picked.Name, Picked.State });
                    Assert.Equal(new[] { 37.0f, 37.6f, -111.5f, -110.6f }, new[] { Picked.MinLat, Picked.MaxLat, Picked.MinLong, Picked.MaxLong });
                }
            }
        }

        // Map Search › US Counties: the county seats of the counties whose names match
        // are listed, and the one clicked is returned.
        [Fact]
        public void CountySearchReturnsThePickedCountySeatRecord()
        {
            using (TestProgram P = new TestProgram())
            {
                Cities All = P.Form.MapData.AllCities;
                All.AddCityRec(new CityRec { Name = "Phoenix", State = "AZ", County = "Maricopa", CountySeat = 'T', Latitude = 33.45f, Longitude = -112.07f });
                All.AddCityRec(new CityRec { Name = "Mesa", State = "AZ", County = "Maricopa", CountySeat = 'F', Latitude = 33.42f, Longitude = -111.83f });
                All.AddCityRec(new CityRec { Name = "El Portal", State = "CA", County = "Mariposa", CountySeat = 'F', Latitude = 37.68f, Longitude = -119.78f });
                All.AddCityRec(new CityRec { Name = "Salem", State = "OR", County = "Marion", CountySeat = 'T', Latitude = 44.94f, Longitude = -123.03f });
                All.AddCityRec(new CityRec { Name = "Tucson", State = "AZ", County = "Pima", CountySeat = 'T', Latitude = 32.22f, Longitude = -110.97f });

                using (CountySearchForm Frm = new CountySearchForm(P.Form))
                {
                    Assert.Equal(2, SearchAndPick(Frm, "CountySearchForm_Shown", "CountyNameTextBox", "mari", 1, "ShowCountyButton_Click"));
                    CityRec Picked = Frm.GetShowCityRec();
                    Assert.True(Frm.GetClosedWithValidSearch());
                    Assert.Equal("Marion", Picked.County);
                    Assert.Equal("OR", Picked.State);
                    Assert.Equal("Salem", Picked.Name);
                    Assert.Equal(44.94f, Picked.Latitude);
                }
            }
        }

        // Configure Map › Configure Uploading Map stores the map's upload record (named
        // after the map, with the map's JPEG in MyData), and the map upload of the FTP timer
        // opens that map, saves it to the record's file and starts its upload.
        [Fact]
        public void ConfigureUploadingMapStoresTheRecordTheMapUploadUses()
        {
            using (TestProgram P = new TestProgram("FTPServer: 127.0.0.1:" + LocalServer.FreePort(), "FTPEnableSending: Yes"))
            {
                P.Form.MapRecs = new MapRecords(P.Form, MapConfigFile, P.Form.MapData);
                using (MapConfigForm Frm = new MapConfigForm(P.Form, P.Form.MapRecs.GetMapRecordByKeyName("Map2"), null))
                {
                    Dialogs.Answer(() => Priv.Click(Frm, "FTPButton_Click"), D =>
                    {
                        ((TextBox)Priv.Get(D, "SendToDirectoryTextBox")).Text = "maps";
                        Priv.Click(D, "OKButton_Click");
                    });
                }

                string Source = P.Form.GetMainDataDirectoryFixed() + "MyData\\Map2.jpg";
                using (FTPManagerForm Fresh = new FTPManagerForm(P.Form))
                {
                    FTPPropertiesRec R = Fresh.GetFTPRecordByName("Map2");
                    Assert.Equal(new[] { "Map2", "Map2.jpg", "maps", Source },
                        new[] { R.KeyName, R.SendToFileName, R.SendToDirectory, R.SourceFullPath });
                    Assert.Equal(5, R.Frequency);
                    Assert.True(R.Enabled);
                }

                P.Form.FTPMgrForm.VerifyAllMapsAreOpenAndReady();
                P.Form.MapRecs.CheckSendFTPForAllMaps();
                FTPSendForm Sender = P.Form.FTPMgrForm.GetFTPRecordByName("Map2").SendForm;
                Assert.NotNull(Sender);
                Dialogs.PumpUntil(() => !Sender.ThreadIsBusy(), 20000);
                Assert.True(TestProgram.IsJpeg(TestProgram.DataDir + "MyData/Map2.jpg"), "Map2.jpg is a JPEG");
                Assert.Contains("Starting the upload of Map2.", ((TextBox)Priv.Get(P.Form.FTPMgrForm, "MainTextBox")).Text);
            }
        }

        // The messages page is downloaded to MessageCheck.htm; a page that differs from
        // the one kept is opened in the browser, the same page again is not.
        [Fact]
        public void MessagesPageThatChangedIsOpenedAndAnUnchangedOneIsNot()
        {
            const string Url = "http://www.geiger-news.example/Message.htm";
            using (FakeOpener Browser = new FakeOpener())
            using (TestProgram P = new TestProgram())
            using (FakeWeb Web = new FakeWeb())
            {
                File.WriteAllText(TestProgram.DataDir + "ProgramDataOnly/MessageCheck.htm", "<html>\r\n<p>Old news</p>\r\n</html>\r\n");
                Web.Pages["/Message.htm"] = "<html>\r\n<p>New: network upgrade</p>\r\n</html>\r\n";

                Assert.Contains(Url, Browser.Launched(() => CheckMessages(P)));
                Assert.Equal(Web.Pages["/Message.htm"], File.ReadAllText(TestProgram.DataDir + "ProgramDataOnly/MessageCheck.htm"));
                Assert.Equal("", Browser.Launched(() => CheckMessages(P), 1000));
                Assert.Equal(2, Web.Requests.Count(r => r == "GET " + Url));
            }
        }

        static void CheckMessages(TestProgram P)
        {
            using (MessagesCheckForm Check = new MessagesCheckForm(P.Form))
            {
                Check.StartDownload();
                Dialogs.PumpUntil(Check.GetFileIsDone, 20000);
                Assert.True(Check.GetFileIsDone());
            }
        }

        // Web Quick Links › Add New Link stores the link in QuickLinks.txt, the list shows
        // it at once, and the list of a new window still shows it.
        [Fact]
        public void AddNewLinkStoresTheLinkInQuickLinksTxtAndTheListShowsIt()
        {
            using (TestProgram P = new TestProgram())
            {
                using (WebQuickLinksForm Links = new WebQuickLinksForm(P.Form))
                {
                    Dialogs.Answer(() => Priv.Click(Links, "AddLinkButton_Click"), D =>
                    {
                        ((TextBox)Priv.Get(D, "TitleTextBox")).Text = " Local Readings ";
                        ((TextBox)Priv.Get(D, "LinkTextBox")).Text = "http://127.0.0.1/readings";
                        Priv.Click(D, "OKButton_Click");
                    });
                    Assert.Contains("Local Readings:   http://127.0.0.1/readings", LinkList(Links));
                }

                Assert.Equal(new[] { "Title\tLink", "Local Readings\thttp://127.0.0.1/readings", " " },
                    File.ReadAllLines(TestProgram.DataDir + "ProgramDataOnly/QuickLinks.txt"));
                using (WebQuickLinksForm Again = new WebQuickLinksForm(P.Form))
                {
                    Assert.Contains("Local Readings:   http://127.0.0.1/readings", LinkList(Again));
                    Assert.Contains("Space Weather:   http://www.swpc.noaa.gov/alerts/index.html", LinkList(Again));
                }
            }
        }

        static List<string> LinkList(WebQuickLinksForm Links)
        {
            return ((ComboBox)Priv.Get(Links, "URLComboBox")).Items.Cast<string>().ToList();
        }

        // Radiation Network Options' OK stores each option, which the settings file
        // gives back.
        [Fact]
        public void NetworkOptionsOkStoresTheOptions()
        {
            using (TestProgram P = new TestProgram())
            {
                using (ConfigMapViewForm Frm = new ConfigMapViewForm(P.Form))
                {
                    ((NumericUpDown)Priv.Get(Frm, "AlertNumericUpDown")).Value = 250;
                    ((NumericUpDown)Priv.Get(Frm, "AlertMultNumericUpDown")).Value = 3.5m;
                    ((NumericUpDown)Priv.Get(Frm, "ConsecMinToAlertNumericUpDown")).Value = 4;
                    ((NumericUpDown)Priv.Get(Frm, "TrendingGraphsNumericUpDown")).Value = 6;
                    ((NumericUpDown)Priv.Get(Frm, "CPMAvgPeriodNumericUpDown")).Value = 7;
                    ((NumericUpDown)Priv.Get(Frm, "MaxHoursOnGraphNumericUpDown")).Value = 48;
                    ((CheckBox)Priv.Get(Frm, "MessagePageCheckBox")).Checked = true;
                    ((CheckBox)Priv.Get(Frm, "ShowStationNamesCheckBox")).Checked = false;
                    ((CheckBox)Priv.Get(Frm, "EnableAllChatCheckBox")).Checked = false;
                    Priv.Click(Frm, "OKButton_Click");
                    Assert.Equal(DialogResult.OK, Frm.DialogResult);
                }

                GlobalProperties Saved = new GlobalProperties(P.Form);
                Assert.Equal(new[] { 250, 4, 6, 7, 48 }, new[] { Saved.GetRemoteAlertLevel(), Saved.GetRemoteConsecutiveAlertHowMany(),
                    Saved.GetTrendingGraphsShown(), Saved.GetCPMAveragePeriod(), Saved.GetMaxHoursOnGraph() });
                Assert.Equal(3.5, Saved.GetRemoteAlertMultLevel());
                Assert.True(Saved.GetCheckMessagesPage());
                Assert.False(Saved.GetShowStationNames());
                Assert.False(Saved.GetEnableAllChat());
            }
        }

        // Map File › Download City Streets: the county picked is looked up in the
        // streets index and its street file is fetched from the web into
        // ProgramDataOnly\Streets\StreetsDownload.txt, which the map then reads.
        [Fact]
        public void DownloadStreetsFetchesTheCountysStreetFile()
        {
            using (TestProgram P = new TestProgram())
            using (FakeWeb Web = new FakeWeb())
            {
                Directory.CreateDirectory(TestProgram.DataDir + "ProgramDataOnly/Streets");
                File.WriteAllLines(TestProgram.DataDir + "ProgramDataOnly/Streets/StreetsIndex.txt",
                    new[] { "AZ,Maricopa,0,AArea", "AZ,Pima,0,AArea" });
                Web.Pages["/MapData/Streets/AZ_Pima_AArea.txt"] = "E Speedway Blvd\t32.2363\t-110.9501\r\nN Oracle Rd\t32.2861\t-110.9776\r\n";

                using (DownloadStreetsForm Frm = new DownloadStreetsForm(P.Form, "AZ", "pima"))
                {
                    Priv.Click(Frm, "DownloadButton_Click");
                    Assert.True(Frm.GetHasStarted());
                    Dialogs.PumpUntil(() => !Frm.IsStillDownloading(), 20000);

                    Assert.True(Frm.GetCompletedOK(), ((TextBox)Priv.Get(Frm, "MainTextBox")).Text);
                    Assert.False(Frm.GetThereWasAnError());
                }
                Assert.Equal(new[] { "GET http://www.counter-data.example/MapData/Streets/AZ_Pima_AArea.txt" }, Web.Requests);
                Assert.Equal(Web.Pages["/MapData/Streets/AZ_Pima_AArea.txt"],
                    File.ReadAllText(TestProgram.DataDir + "ProgramDataOnly/Streets/StreetsDownload.txt"));
            }
        }

        // Do ERM Result Conversion joins a small ERM result page to its analysis and
        // sample pages, keeps the gross alpha and beta results in time order in
        // EPACysaNiaData.txt, and the EPA graph reads that file into its alpha and beta series.
        [Fact]
        public void ErmResultPageIsConvertedIntoTheDataFileTheEpaGraphReads()
        {
            using (TestProgram P = new TestProgram())
            {
                string Dir = TestProgram.DataDir + "RawData/EPAData/";
                Directory.CreateDirectory(Dir);
                File.WriteAllLines(Dir + "ERM_ANALYSIS1.txt", new[] { "ERM_ANALYSIS.ANA_NUM,ERM_ANALYSIS.SAMP_NUM", "101,201", "102,201", "103,201" });
                File.WriteAllLines(Dir + "ERM_SAMPLE1.txt", new[]
                {
                    "ERM_SAMPLE.SAMP_NUM,PROJ,SAMP_ID,CLIENT,LOC_NUM,START,END,SIZE,UNIT,MATRIX,DESCR,COMMENT",
                    "201,P1,S1,C1,1,01-MAR-11,14-MAR-11,1,L,AIR,filter,none"
                });
                File.WriteAllLines(Dir + "ERM_RESULT1.txt", new[]
                {
                    "ERM_RESULT.ANA_NUM,RESULT_ID,ANALYTE_ID,AMOUNT,CSU,MDC,UNITS,DATE,AMOUNT_SI,CSU_SI,MDC_SI,UNITS_SI",
                    "\"102\",\"R2\",\"BETA\",\"30.2\",\"1\",\"1\",\"pCi/m3\",\"14-MAR-11\",\"117.4\",\"1\",\"1\",\"mBq/m3\"",
                    "\"101\",\"R1\",\"ALPHA\",\"0.4\",\"1\",\"1\",\"pCi/m3\",\"05-MAR-11\",\"14.8\",\"1\",\"1\",\"mBq/m3\"",
                    "\"103\",\"R3\",\"K40\",\"2.0\",\"1\",\"1\",\"pCi/m3\",\"06-MAR-11\",\"74.0\",\"1\",\"1\",\"mBq/m3\""
                });

                using (EPACysaNiaGetDataForm Get = new EPACysaNiaGetDataForm(P.Form))
                {
                    Dialogs.Answer(() => Priv.Click(Get, "doERMResultConversionToolStripMenuItem_Click"));
                    // A second run on the same window writes the same file again.
                    string[] Once = File.ReadAllLines(Dir + "EPACysaNiaData.txt");
                    Dialogs.Answer(() => Priv.Click(Get, "doERMResultConversionToolStripMenuItem_Click"));
                    Assert.Equal(Once, File.ReadAllLines(Dir + "EPACysaNiaData.txt"));
                    Get.FreeEverything();
                }

                Assert.Equal(new[] { "MONTGOMERY\tAL\tAlpha\t3/5/2011\t14.8\tmBq/m3", "MONTGOMERY\tAL\tBeta\t3/14/2011\t117.4\tmBq/m3", " " },
                    File.ReadAllLines(Dir + "EPACysaNiaData.txt"));
                using (EPACysaNiaGraphForm Graph = new EPACysaNiaGraphForm(P.Form))
                {
                    Priv.Call(Graph, "LoadData");
                    Assert.Equal(new[] { "MONTGOMERY, AL" }, ((ComboBox)Priv.Get(Graph, "CityComboBox")).Items.Cast<string>());
                    EPAGraph Drawn = (EPAGraph)Priv.Get(Graph, "EGraph");
                    Assert.Equal(new[] { 1, 15, 1, 117 }, new[] { Drawn.Series1.GetGPointArrayLast(), Drawn.Series1.GetMaximumCPM(),
                        Drawn.Series2.GetGPointArrayLast(), Drawn.Series2.GetMaximumCPM() });
                    Graph.FreeEverything();
                }
            }
        }

        #region Test helpers

        /// <summary>
        /// Runs a search window as the user does: it is shown, the name is typed, the row is
        /// clicked and Show is pressed. Returns the number of places listed.
        /// </summary>
        static int SearchAndPick(Form Frm, string Shown, string NameBox, string Typed, int Row, string Show)
        {
            Priv.Click(Frm, Shown);
            ((TextBox)Priv.Get(Frm, NameBox)).Text = Typed;
            Label Listed = (Label)Priv.Get(Frm, "NumberListedLabel");
            Priv.Call(Frm, "MainDataGridView_CellClick", null, new DataGridViewCellEventArgs(0, Row));
            Priv.Click(Frm, Show);
            return int.Parse(Listed.Text.Replace("No. Listed: ", ""));
        }

        static string WriteLines(string Name, params string[] Lines)
        {
            string File = TestProgram.DataDir + Name;
            System.IO.File.WriteAllLines(File, Lines);
            return File;
        }

        static void WriteBinary(string File, Action<BinaryWriter> Write)
        {
            using (BinaryWriter W = new BinaryWriter(System.IO.File.Create(File), Encoding.UTF8))
                Write(W);
        }

        #endregion
    }
}
