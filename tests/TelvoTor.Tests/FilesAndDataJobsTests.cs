/*
 * Tests of the file, image, print, spreadsheet and data-log jobs. Each test builds a TestProgram
 * in a using block, so it starts on a freshly recreated data folder and ends with the form freed
 * and its single-instance mutex released. The tests seed input files under that folder, then reach
 * private handlers and fields through Priv. Modal boxes are answered through Dialogs, and launches
 * of the desktop opener are caught by FakeOpener. They then check the files written, the grid
 * cells, the series counts or the recorded browser URLs. The helpers Index and DataLine produce
 * time indexes and daily-file lines in the layout the program itself reads back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using Xunit;

namespace TelvoTor.Tests
{
    /// <summary>
    /// Files, images, prints, spreadsheets and data logs: File › Save Graph, Save Screen, Print Graph
    /// and Print Screen, View › Report, opening MyData files, File › Import Old GG4 Data, the
    /// current, historical and daily spreadsheets, the historical graph and the PRM data log.
    /// </summary>
    public class FilesAndDataJobsTests
    {
        // ---------------------------------------------------------------- helpers

        static string HistDir
        {
            // Ends in a slash, so daily file names such as GGData_2020_6_15.txt are appended
            // straight on.
            get { return TestProgram.DataDir + "RawData/HistoricalData/"; }
        }

        /// <summary>A packed time index for a local time, as the program writes it.</summary>
        static ulong Index(int Year, int Month, int Day, int Hour, int Minute)
        {
            // Seconds are fixed at zero because every reading the tests build falls on a whole
            // minute, and the result is compared with indexes the program derives from
            // minute-level times.
            ECTime T = new ECTime();
            T.SetFromLocalValues(Year, Month, Day, Hour, Minute, 0);
            return T.GetIndex();
        }

        /// <summary>One line of a daily GGData file, in the layout SaveDailyDataFile writes.</summary>
        static string DataLine(int CPM, ulong TimeIndex)
        {
            return " \t" + CPM + "\t \t \t45.500000\t-75.250000\t100.000\t \t \t" + TimeIndex + "\t1.000\t";
        }

        /// <summary>Starts the MainForm's graph bitmap the way MainForm_Shown does.</summary>
        static void MakeGraphBitmap(MainForm Form)
        {
            // The bitmap takes the size of the working area of the screen that holds the form, not
            // the size of the picture box, so it can be larger than the box.
            Rectangle R = Screen.FromControl(Form).WorkingArea;
            Bitmap B = new Bitmap(R.Width, R.Height);
            // The private field and the picture box are given the same Bitmap object.
            Priv.Set(Form, "GraphBitmap", B);
            ((PictureBox)Priv.Get(Form, "GraphPictureBox1")).Image = B;
        }

        /// <summary>
        /// Counts only rows whose first cell holds a non-empty string, so rows left blank at the
        /// end of a grid are not counted; a cell holding a non-string value also counts as empty,
        /// because "as string" gives null for it.
        /// </summary>
        static int GridRowsWithData(DataGridView Grid)
        {
            int N = 0;
            for (int r = 0; r < Grid.RowCount; r++)
                if (!string.IsNullOrEmpty(Grid.Rows[r].Cells[0].Value as string)) N++;
            return N;
        }

        /// <summary>
        /// A null cell gives null, and a cell holding a non-string value throws
        /// InvalidCastException from the cast.
        /// </summary>
        static string Cell(DataGridView Grid, int Row, int Col)
        {
            return (string)Grid.Rows[Row].Cells[Col].Value;
        }

        /// <summary>
        /// Stands between a WebBrowser and its Mono web host (which shows nothing and keeps no
        /// URL) and records each URL the browser is told to go to; every other call is passed on.
        /// </summary>
        class NavigationRecorder : RealProxy
        {
            /// <summary>
            /// The real web host; every call except Go is forwarded to it.
            /// </summary>
            readonly object Inner;
            /// <summary>
            /// A single list is shared by this recorder and every recorder it creates for the
            /// Navigation object, so URLs sent through either path land in the same list.
            /// </summary>
            readonly List<string> Urls;

            NavigationRecorder(Type Interface, object Inner, List<string> Urls) : base(Interface)
            {
                this.Inner = Inner;
                this.Urls = Urls;
            }

            /// <summary>
            /// Must run before the browser is told to navigate, because it swaps the browser's
            /// private host for the proxy and only calls made afterwards pass through Invoke.
            /// </summary>
            internal static List<string> Watch(WebBrowser Browser)
            {
                object Host = Priv.Get(Browser, "webHost");
                List<string> Urls = new List<string>();
                // The interface is looked up by its full name on the host's runtime type, and the
                // transparent proxy is created for that interface type.
                Type Interface = Host.GetType().GetInterface("Mono.WebBrowser.IWebBrowser");
                // The transparent proxy is stored in the browser's own field, so the browser calls
                // it in place of the host.
                Priv.Set(Browser, "webHost", new NavigationRecorder(Interface, Host, Urls).GetTransparentProxy());
                return Urls;
            }

            /// <summary>
            /// Every call to the proxied interface arrives here as a method-call message.
            /// </summary>
            public override IMessage Invoke(IMessage Message)
            {
                IMethodCallMessage Call = (IMethodCallMessage)Message;
                object Result = null;
                // Go is recorded and not forwarded, so the real host never navigates and the call
                // returns null.
                if (Call.MethodName == "Go") Urls.Add((string)Call.Args[0]);
                else Result = Call.MethodBase.Invoke(Inner, Call.Args);
                // The Navigation getter's result is itself wrapped, typed by the getter's return
                // type and sharing Urls, so a Go made through browser navigation is caught as
                // well.
                if (Call.MethodName == "get_Navigation")
                    Result = new NavigationRecorder(((MethodInfo)Call.MethodBase).ReturnType, Result, Urls).GetTransparentProxy();
                // Returns the result with no out arguments and the caller's call context.
                return new ReturnMessage(Result, null, 0, Call.LogicalCallContext, Call);
            }
        }

        // ---------------------------------------------------------------- jobs

        [Fact]
        public void SaveGraph_WritesJpegOfGraphOnceTheBitmapExists()
        {
            // SaveGraphToFile needs the graph bitmap from MainForm_Shown, then writes a JPEG of the graph box.
            using (TestProgram P = new TestProgram())
            {
                string File1 = TestProgram.DataDir + "MyData/Graphs/GGGraph_test.jpg";
                // Called before the graph bitmap exists; the assertion below expects false.
                bool Before = (bool)Priv.Call(P.Form, "SaveGraphToFile", File1, false);

                MakeGraphBitmap(P.Form);
                bool After = (bool)Priv.Call(P.Form, "SaveGraphToFile", File1, false);

                Assert.False(Before);
                Assert.True(After);
                Assert.True(TestProgram.IsJpeg(File1));
                // The JPEG is expected to match the picture box's size, not the larger
                // working-area bitmap, so the save captures the box alone.
                Size Box = ((PictureBox)Priv.Get(P.Form, "GraphPictureBox1")).Size;
                using (Image I = Image.FromFile(File1))
                    Assert.Equal(Box, I.Size);
            }
        }

        [Fact]
        public void SaveScreen_WritesJpegOfWindowAndReportsABadPath()
        {
            // SaveScreenToFile writes a JPEG the size of the window; an unwritable path returns false with a message.
            using (TestProgram P = new TestProgram())
            {
                string Good = TestProgram.DataDir + "MyData/Graphs/GGScrn_test.jpg";
                // No test creates NoSuchFolder; TestProgram only makes ProgramDataOnly, so this
                // path's folder is missing.
                string Bad = TestProgram.DataDir + "NoSuchFolder/GGScrn_test.jpg";

                bool Saved = P.Form.SaveScreenToFile(Good, true);
                // Starts as true so that the assertion proves the failing call set it to false.
                bool BadSaved = true;
                // Dialogs.Answer presses OK on the error box the failed save opens and returns
                // that box's text.
                List<string> Shown = Dialogs.Answer(() => BadSaved = P.Form.SaveScreenToFile(Bad, true));

                Assert.True(Saved);
                Assert.True(TestProgram.IsJpeg(Good));
                using (Image I = Image.FromFile(Good))
                    Assert.Equal(P.Form.Size, I.Size);
                Assert.False(BadSaved);
                Assert.Contains(Shown, s => s.Contains("Can not save the image file"));
            }
        }

        [Fact]
        public void PrintPage_DrawsTheImageInsideInchMarginsOnOnePage()
        {
            // ScreenPrintDocument_PrintPage stretches the captured image into the page less 1-inch margins, once.
            using (TestProgram P = new TestProgram())
            {
                Bitmap Captured = new Bitmap(200, 100);
                using (Graphics g = Graphics.FromImage(Captured)) g.Clear(Color.Red);
                Priv.Set(P.Form, "PrintScreenImage", Captured);
                PrintDocument Doc = (PrintDocument)Priv.Get(P.Form, "ScreenPrintDocument");
                Rectangle Bounds = Doc.DefaultPageSettings.Bounds;
                // PrintDocument page units are hundredths of an inch, so 100 is one inch. For a
                // Letter page of 850 by 1100, Inside runs from 100,100 to 750,1000.
                Rectangle Inside = new Rectangle(Bounds.X + 100, Bounds.Y + 100, Bounds.Width - 200, Bounds.Height - 200);

                // Sized to Bounds.Right and Bounds.Bottom so every point of the page bounds lies
                // inside the bitmap; on a bitmap's Graphics one unit is one pixel.
                using (Bitmap Page = new Bitmap(Bounds.Right, Bounds.Bottom))
                using (Graphics g = Graphics.FromImage(Page))
                {
                    g.Clear(Color.White);
                    // The page bounds are also passed as the margin bounds, so a one-inch border
                    // in the drawing can only come from the handler's own margin.
                    PrintPageEventArgs E = new PrintPageEventArgs(g, Bounds, Bounds, Doc.DefaultPageSettings);
                    Priv.Call(P.Form, "ScreenPrintDocument_PrintPage", null, E);
                    // Red has a green value of 0 and white has 255; the threshold of 100 tells
                    // them apart even at softened edges.
                    Func<int, int, bool> RedAt = (x, y) => Page.GetPixel(x, y).G < 100;

                    // The probes sit 10 units inside two opposite corners of the margin box and 3
                    // units outside them.
                    Assert.True(RedAt(Inside.X + 10, Inside.Y + 10));
                    Assert.True(RedAt(Inside.Right - 10, Inside.Bottom - 10));
                    Assert.False(RedAt(Inside.X - 3, Inside.Y - 3));
                    Assert.False(RedAt(Inside.Right + 3, Inside.Bottom + 3));
                    Assert.False(E.HasMorePages);
                    // The handler clears the captured image after drawing it.
                    Assert.Null(Priv.Get(P.Form, "PrintScreenImage"));

                    // A second page event has no image left and draws nothing.
                    g.Clear(Color.White);
                    // The same arguments are sent again; with the image field now null, the page
                    // must stay white.
                    Priv.Call(P.Form, "ScreenPrintDocument_PrintPage", null, E);
                    Assert.False(RedAt(Inside.X + 10, Inside.Y + 10));
                }
            }
        }

        [Fact]
        public void Report_WritesReportHtmAndShowsItInTheViewer()
        {
            // View > Report writes MyData/Report.htm with the station data and hands its file:/// URL to the viewer's WebBrowser.
            using (TestProgram P = new TestProgram("PersonMonitoring: Jane Tester", "City: Springfield"))
            {
                // The viewer is made first, as an earlier View > Report leaves it, so its browser can be watched.
                HTMLViewerForm Viewer = new HTMLViewerForm(P.Form, "Report");
                // With this field already set, the menu handler is expected to use this viewer,
                // whose browser is watched below.
                Priv.Set(P.Form, "ReportViewForm", Viewer);
                // Installed before the click so the navigation to the report passes through the
                // recorder.
                List<string> Urls = NavigationRecorder.Watch((WebBrowser)Priv.Get(Viewer, "MainWebBrowser"));

                // Priv.Click calls the handler with a null sender and EventArgs.Empty.
                Priv.Click(P.Form, "reportToolStripMenuItem_Click");

                string Report = File.ReadAllText(TestProgram.DataDir + "MyData/Report.htm");
                Assert.Contains("Jane Tester", Report);
                Assert.Contains("Springfield", Report);
                // Exactly one URL must have been sent.
                string Url = Assert.Single(Urls);
                Assert.StartsWith("file:///", Url);
                Assert.Equal(Path.GetFullPath(TestProgram.DataDir + "MyData/Report.htm"), Path.GetFullPath(Url.Substring(8).Replace('\\', '/')));
                Assert.True(Viewer.Visible);
            }
        }

        [Fact]
        public void OpenMyDataFile_HandsAnExistingFileToTheDesktopOpener()
        {
            // StartProgramOrFile hands an existing MyData file to the system opener; a missing file is refused quietly.
            using (TestProgram P = new TestProgram())
            {
                string Existing = TestProgram.DataDir + "MyData/Notes.txt";
                // The file is created so that it exists when the opener is asked for it.
                File.WriteAllText(Existing, "notes");
                // Each flag starts at the opposite of its expected value, so the assertions prove
                // the calls set them.
                bool Started = false;
                bool Missing = true;
                List<string> Shown = null;
                // Launched joins the texts of any windows it saw, then adds the argument the fake
                // xdg-open recorded.
                string Opened;
                using (FakeOpener Opener = new FakeOpener())
                    Opened = Opener.Launched(() => Shown = Dialogs.Answer(() =>
                    {
                        Started = P.Form.StartProgramOrFile(Existing, true);
                        // The path is never created, so this call must return false.
                        Missing = P.Form.StartProgramOrFile(TestProgram.DataDir + "MyData/None.txt", true);
                    }));

                // No box may appear, either for the opened file or for the missing one.
                Assert.Empty(Shown);
                Assert.True(Started);
                // printf ends the recorded argument with a newline, which is trimmed before the
                // paths are compared.
                Assert.Equal(Path.GetFullPath(Existing), Path.GetFullPath(Opened.TrimEnd('\n').Replace('\\', '/')));
                Assert.False(Missing);
            }
        }

        [Fact]
        public void ImportOldGG4Data_WritesOneDailyFilePerDay()
        {
            // ConvertGGArchiveForm reads old GG4 .txt logs and writes RawData/HistoricalData/GGData_Y_M_D.txt per local day.
            using (TestProgram P = new TestProgram())
            {
                string OldDir = TestProgram.DataDir + "OldGG4";
                Directory.CreateDirectory(OldDir);
                // Fields: 0 minute, 1 time, 2 date, 7 CPM, 10 latitude, 11 longitude, 12 altitude.
                File.WriteAllLines(Path.Combine(OldDir, "old.txt"), new[]
                {
                    "Minute\tTime\tDate\t\t\t\t\tCPM\t\t\tLat\tLon\tAlt",
                    "1\t10:05:00 AM\t6/15/2011\t\t\t\t\t21\t\t\t45.5\t-75.25\t1,234.5",
                    "2\t10:06:00 AM\t6/15/2011\t\t\t\t\t22\t\t\t45.5\t-75.25\t1,234.5",
                    "2\t10:06:00 AM\t6/15/2011\t\t\t\t\t99\t\t\t45.5\t-75.25\t1,234.5",  // duplicate time: dropped
                    "3\t10:07:00 AM\t6/15/2011\t\t\t\t\t0\t\t\t45.5\t-75.25\t1,234.5",   // zero count: dropped
                    "4\t11:00:00 PM\t6/17/2011\t\t\t\t\t33\t\t\t45.5\t-75.25\t1,234.5",
                });

                // The converter reads the folder given here; it is also stored in the main form's
                // field, as the program keeps it there.
                ConvertGGArchiveForm Conv = new ConvertGGArchiveForm(P.Form, OldDir);
                Priv.Set(P.Form, "ConvertGGArcForm", Conv);
                // Anything the conversion hands to the desktop opener reaches the fake script
                // instead of a real program, and any box it shows is answered.
                using (FakeOpener Opener = new FakeOpener())
                    Opener.Launched(() => Priv.Call(Conv, "StartConversion"));

                string[] Day1 = File.ReadAllLines(HistDir + "GGData_2011_6_15.txt");
                string[] Day3 = File.ReadAllLines(HistDir + "GGData_2011_6_17.txt");
                // No reading is dated 6/16, so that day has no file.
                Assert.False(File.Exists(HistDir + "GGData_2011_6_16.txt"));
                // The duplicate 10:06 line with 99 and the zero-count line are absent, leaving 21
                // and 22 in field 1.
                Assert.Equal(new[] { "21", "22" }, Day1.Select(l => l.Split('\t')[1]).ToArray());
                // Field 9 of the first kept line must be the packed index of 10:05 AM local time
                // on 6/15/2011.
                Assert.Equal(Index(2011, 6, 15, 10, 5).ToString(), Day1[0].Split('\t')[9]);
                Assert.Equal("33", Day3.Single().Split('\t')[1]);
                Assert.True(File.Exists(TestProgram.DataDir + "MyData/GGConvertStatus.txt"));
            }
        }

        [Fact]
        public void ImportOldGG4Data_KeepsTheRecordsOf2004()
        {
            // The import takes readings from 2004 on, so a log of 2004 gets its daily file too.
            using (TestProgram P = new TestProgram())
            {
                string OldDir = TestProgram.DataDir + "OldGG4";
                Directory.CreateDirectory(OldDir);
                File.WriteAllLines(Path.Combine(OldDir, "old.txt"), new[]
                {
                    "1\t10:05:00 AM\t6/15/2004\t\t\t\t\t21\t\t\t45.5\t-75.25\t1,234.5",
                });

                ConvertGGArchiveForm Conv = new ConvertGGArchiveForm(P.Form, OldDir);
                Priv.Set(P.Form, "ConvertGGArcForm", Conv);
                using (FakeOpener Opener = new FakeOpener())
                    Opener.Launched(() => Priv.Call(Conv, "StartConversion"));

                // Month and day in the file name are not zero-padded.
                Assert.Equal("21", File.ReadAllLines(HistDir + "GGData_2004_6_15.txt").Single().Split('\t')[1]);
            }
        }

        [Fact]
        public void CurrentSpreadsheet_OneRowPerMinuteAndAutoSaveWritesThem()
        {
            // The current spreadsheet has one row per recorded minute; each minute close then saves SpreadSheet.txt.
            using (TestProgram P = new TestProgram("PersonMonitoring: Jane Tester"))
            {
                // Each call records that many counts and closes one minute, so three rows with CPM
                // 11, 12 and 13 are expected.
                P.CloseMinute(11);
                P.CloseMinute(12);
                P.CloseMinute(13);

                // The handler creates the spreadsheet form and keeps it in SSheetForm.
                Priv.Click(P.Form, "spreadsheetToolStripMenuItem_Click");
                Form Sheet = (Form)Priv.Get(P.Form, "SSheetForm");
                DataGridView Grid = (DataGridView)Priv.Get(Sheet, "MainDataGridView");
                // Every row is read, so the grid must hold exactly the three recorded rows and no
                // blank one.
                string[] Shown = Enumerable.Range(0, Grid.RowCount).Select(r => Cell(Grid, r, 2)).ToArray();

                // This minute closes after the sheet is open, and its close writes
                // SpreadSheet.txt.
                P.CloseMinute(14);
                string[] Saved = File.ReadAllLines(TestProgram.DataDir + "MyData/SpreadSheets/SpreadSheet.txt");
                // The index of the column header line; anything before it is the heading block.
                int Header = Array.IndexOf(Saved, "Date\tTime\tCPM\tAvg 10 Min\tAvg 1 Hr\tLatitude\tLongitude\tAltitude");

                Assert.Equal(new[] { "11", "12", "13" }, Shown);
                // The setting "PersonMonitoring: Jane Tester" is expected in the file as "Person
                // Monitoring: Jane Tester".
                Assert.Contains("Person Monitoring: Jane Tester", Saved);
                Assert.True(Header > 0);
                // The data rows follow the header, with CPM in column 2, and include the fourth
                // minute.
                Assert.Equal(new[] { "11", "12", "13", "14" },
                    Saved.Skip(Header + 1).Select(l => l.Split('\t')[2]).ToArray());
            }
        }

        [Fact]
        public void HistoricalSpreadsheet_HourlyMaxAvgMinRows()
        {
            // The historical spreadsheet reads every GGData file and shows one min/max/avg row per hour.
            using (TestProgram P = new TestProgram())
            {
                // Hour 10 of 6/15 gets 10, 20 and 31, so its row has min 10, max 31 and avg 61 / 3
                // ≈ 20.3, shown as 20.
                File.WriteAllLines(HistDir + "GGData_2020_6_15.txt", new[]
                {
                    DataLine(10, Index(2020, 6, 15, 10, 5)),
                    DataLine(20, Index(2020, 6, 15, 10, 20)),
                    DataLine(31, Index(2020, 6, 15, 10, 40)),
                });
                // A single reading in hour 9 of 6/16 makes min, max and avg all 40.
                File.WriteAllLines(HistDir + "GGData_2020_6_16.txt", new[]
                {
                    DataLine(40, Index(2020, 6, 16, 9, 0)),
                });

                P.Form.ShowArchiveSpreadSheetForm();
                Form Sheet = (Form)Priv.Get(P.Form, "ArchiveSSForm");
                DataGridView Grid = (DataGridView)Priv.Get(Sheet, "MainDataGridView");

                // Two hours hold data, so there are two filled rows, one per hour.
                Assert.Equal(2, GridRowsWithData(Grid));
                // Column 0 holds the date and columns 2, 3 and 4 hold min, max and avg.
                Assert.Equal(new[] { "6/15/20", "10", "31", "20" },
                    new[] { Cell(Grid, 0, 0), Cell(Grid, 0, 2), Cell(Grid, 0, 3), Cell(Grid, 0, 4) });
                Assert.Equal(new[] { "6/16/20", "40", "40", "40" },
                    new[] { Cell(Grid, 1, 0), Cell(Grid, 1, 2), Cell(Grid, 1, 3), Cell(Grid, 1, 4) });
            }
        }

        [Fact]
        public void DailySpreadsheet_PerMinuteRowsInTimeOrder()
        {
            // The daily spreadsheet shows one row per minute of one GGData file, sorted by time, skipping zero counts.
            using (TestProgram P = new TestProgram())
            {
                string Day = HistDir + "GGData_2020_6_15.txt";
                // The lines are written out of time order, and the 10:06 reading has zero counts.
                File.WriteAllLines(Day, new[]
                {
                    DataLine(30, Index(2020, 6, 15, 10, 7)),
                    DataLine(0, Index(2020, 6, 15, 10, 6)),
                    DataLine(10, Index(2020, 6, 15, 10, 5)),
                });

                P.Form.ShowArchiveDailySpreadSheetForm(Day);
                Form Sheet = (Form)Priv.Get(P.Form, "ArchiveDailySSForm");
                DataGridView Grid = (DataGridView)Priv.Get(Sheet, "MainDataGridView");

                Assert.True(Sheet.Visible);
                Assert.Equal(2, GridRowsWithData(Grid));
                // After sorting, the 10:05 reading comes first, the zero-count 10:06 is gone and
                // 10:07 follows.
                Assert.Equal(new[] { "10:05:00 AM", "10" }, new[] { Cell(Grid, 0, 1), Cell(Grid, 0, 2) });
                Assert.Equal(new[] { "10:07:00 AM", "30" }, new[] { Cell(Grid, 1, 1), Cell(Grid, 1, 2) });
            }
        }

        [Fact]
        public void DailySpreadsheet_PrintDrawsFortyOneRowsOnAPage()
        {
            // Printing the daily spreadsheet draws its rows, 41 on a page, and asks for another page for the rest.
            using (TestProgram P = new TestProgram())
            {
                string Day = HistDir + "GGData_2020_6_15.txt";
                // 45 readings, one a minute from 10:00 to 10:44, all with CPM 10.
                File.WriteAllLines(Day, Enumerable.Range(0, 45).Select(m => DataLine(10, Index(2020, 6, 15, 10, m))));
                P.Form.ShowArchiveDailySpreadSheetForm(Day);
                Form Sheet = (Form)Priv.Get(P.Form, "ArchiveDailySSForm");
                // Called before the page event, because the page handler is run directly below and
                // not through PrintDocument.Print.
                Priv.Call(Sheet, "MakeWrapArrayList");
                PageSettings Settings = ((PrintDocument)Priv.Get(Sheet, "PrintDocument1")).DefaultPageSettings;
                Rectangle Bounds = Settings.Bounds;

                using (Bitmap Page = new Bitmap(Bounds.Right, Bounds.Bottom))
                using (Graphics g = Graphics.FromImage(Page))
                {
                    PrintPageEventArgs E = new PrintPageEventArgs(g, Bounds, Bounds, Settings);
                    Priv.Call(Sheet, "PrintDocument1_PrintPage", null, E);
                    // After one page, 41 of the 45 rows are drawn, so 4 remain and another page is
                    // requested.
                    Assert.Equal(41, (int)Priv.Get(Sheet, "PrintListLine"));
                    Assert.True(E.HasMorePages);
                }
            }
        }

        [Fact]
        public void HistoricalGraph_SeriesGetOnePointPerHour()
        {
            // The historical graph reads the daily files and fills its min/max/avg series, one point per hour.
            using (TestProgram P = new TestProgram())
            {
                File.WriteAllLines(HistDir + "GGData_2020_6_15.txt", new[]
                {
                    DataLine(10, Index(2020, 6, 15, 10, 5)),
                    DataLine(30, Index(2020, 6, 15, 10, 6)),
                    DataLine(50, Index(2020, 6, 15, 11, 5)),
                });

                // The graph form is created and stored in ArcGraphForm, with its graph in the
                // RNGraph field.
                P.Form.ShowLocalHistoricalGraph(false);
                ArchiveCysaNiaGraph Graph = (ArchiveCysaNiaGraph)Priv.Get(Priv.Get(P.Form, "ArcGraphForm"), "RNGraph");

                // Hour 10 (10 and 30) and hour 11 (50) make two points in each series.
                Assert.Equal(2, Graph.MinSeries.GetGPointArrayLast());
                Assert.Equal(2, Graph.MaxSeries.GetGPointArrayLast());
                Assert.Equal(2, Graph.AvgSeries.GetGPointArrayLast());
                // The highest reading is 50 and the lowest is 10.
                Assert.Equal(50, Graph.MaxSeries.GetMaximumCPM());
                Assert.Equal(10, Graph.MinSeries.GetMinimumCPM());
            }
        }

        [Fact]
        public void PRMDataLog_LoadsLogIntoSpreadsheetAndItsFile()
        {
            // The PRM log form reads a data log (the call ShowDemoData makes); its spreadsheet shows and saves one row per record.
            using (TestProgram P = new TestProgram("PRMPersonLogging: Jane Tester"))
            {
                string Log = TestProgram.DataDir + "MyData/GraphPRMData/PRMLog.txt";
                // The line without a tab-separated record is expected to be skipped, leaving two
                // records.
                File.WriteAllLines(Log, new[]
                {
                    "20\t20\t20\t" + Index(2020, 6, 15, 10, 5),
                    "not a record",
                    "30\t25\t25\t" + Index(2020, 6, 15, 10, 6),
                });
                // The form is built directly, with the main form and its Geiger counter form.
                PRMDataLogForm Form = new PRMDataLogForm(P.Form, P.Form.GCounterForm);
                try
                {
                    bool Read = Form.ReadFromDataFile(Log);
                    // The handler creates the PRM spreadsheet form and keeps it in PRMSSheetForm.
                    Priv.Click(Form, "SpreadSheetButton_Click");
                    PRMSpreadSheetForm Sheet = (PRMSpreadSheetForm)Priv.Get(Form, "PRMSSheetForm");
                    DataGridView Grid = (DataGridView)Priv.Get(Sheet, "MainDataGridView");
                    string SheetFile = TestProgram.DataDir + "MyData/GraphPRM/SpreadSheetData/PRMSheet.txt";
                    bool Saved = Sheet.SaveToFile(SheetFile, true);
                    string[] Lines = File.ReadAllLines(SheetFile);

                    Assert.True(Read);
                    Assert.Equal(2, (int)Priv.Get(Form, "PRMDataArrayLast"));
                    // Column 2 holds the first field of each record and column 3 the second: 25
                    // for the second record.
                    Assert.Equal(new[] { "20", "30" }, new[] { Cell(Grid, 0, 2), Cell(Grid, 1, 2) });
                    Assert.Equal("25", Cell(Grid, 1, 3));
                    Assert.True(Saved);
                    // The setting "PRMPersonLogging: Jane Tester" is expected as "Person Logging:
                    // Jane Tester".
                    Assert.Contains("Person Logging: Jane Tester", Lines);
                    Assert.Equal(new[] { "20", "30" },
                        Lines.SkipWhile(l => !l.StartsWith("Date\t")).Skip(1).Select(l => l.Split('\t')[2]).ToArray());
                }
                finally
                {
                    // Run in finally so the form is released even when an assertion fails.
                    Form.FreeEverything();
                    Form.Dispose();
                }
            }
        }

        [Fact]
        public void PRMDemo_ReportsWhereItLooksForTheExampleFile()
        {
            // Demo path: OpenPRMForDemo reads <app>\PRMLogDataExample.txt; when it is absent the user is told where it was looked for.
            using (TestProgram P = new TestProgram())
            {
                // Built with a backslash, exactly as the message is expected to show it.
                string Expected = Application.StartupPath + "\\PRMLogDataExample.txt";

                // The missing-file box is answered with OK and its text collected.
                List<string> Shown = Dialogs.Answer(() => Priv.Call(P.Form, "OpenPRMForDemo"));
                // Exactly one PRM log form must be open after the demo call.
                Form Prm = Application.OpenForms.OfType<PRMDataLogForm>().Single();
                int Records = (int)Priv.Get(Prm, "PRMDataArrayLast");
                ((PRMDataLogForm)Prm).FreeEverything();
                Prm.Dispose();

                Assert.Contains(Shown, s => s.Contains("The example file was not found") && s.Contains(Expected));
                // Without the example file, no record is loaded.
                Assert.Equal(0, Records);
            }
        }

        [Fact]
        public void PRMCapture_ParsesCpmLinesAfterTheQuietPeriod()
        {
            // Serial text with ",CPM" lines is collected by AddPRMCPMData and parsed into records once 3 s pass without data.
            using (TestProgram P = new TestProgram())
            {
                // Behind the licence check: the form SerialPortPulse.OpenPRMLogForm makes once out of demo mode.
                PRMDataLogForm Form = new PRMDataLogForm(P.Form, P.Form.GCounterForm);
                try
                {
                    // The first chunk ends in the middle of a line, "…,3"; the next chunk starts
                    // with "0,CPM", so the pieces must join to give 30.
                    Form.AddPRMCPMData("06/15/2020,10:05:00,20,CPM\r06/15/2020,10:06:00,3");
                    // The garbage line and the line whose CPM is "xx" are expected to be dropped,
                    // leaving 20, 30 and 40.
                    Form.AddPRMCPMData("0,CPM\rgarbage line\r06/15/2020,10:07:00,xx,CPM\r06/15/2020,10:08:00,40,CPM\r");
                    // This tick comes right after the data arrived, inside the quiet period, so
                    // nothing is parsed yet.
                    Priv.Click(Form, "CheckTimer_Tick");
                    int TooSoon = (int)Priv.Get(Form, "PRMDataArrayLast");

                    ((ECTime)Priv.Get(Form, "LastDataReceivedTime")).AddSeconds(-5);
                    // The last-data time is now 5 seconds back, past the 3-second quiet period, so
                    // this tick parses the data and shows the finished box.
                    List<string> Shown = Dialogs.Answer(() => Priv.Click(Form, "CheckTimer_Tick"));
                    PRMDataRec[] Recs = (PRMDataRec[])Priv.Get(Form, "PRMDataArray");
                    int Count = (int)Priv.Get(Form, "PRMDataArrayLast");
                    // Parsing also saves the records to a PRMLogData_ file, which must be the only
                    // one.
                    string[] AutoSaved = Directory.GetFiles(TestProgram.DataDir + "MyData/GraphPRMData", "PRMLogData_*.txt");

                    Assert.Equal(0, TooSoon);
                    Assert.Equal(3, Count);
                    Assert.Equal(new[] { 20, 30, 40 }, Recs.Take(3).Select(r => r.CPM).ToArray());
                    Assert.Equal(Index(2020, 6, 15, 10, 5), Recs[0].DateTimeIndex);
                    Assert.Contains(Shown, s => s.Contains("The upload of your logged data is finished"));
                    // One line per parsed record.
                    Assert.Equal(3, File.ReadAllLines(AutoSaved.Single()).Length);
                }
                finally
                {
                    Form.FreeEverything();
                    Form.Dispose();
                }
            }
        }

        [Fact]
        public void HistoricalDataOfSpreadsheetAndGraph_ReadsEncryptedAndPlainLinesOfADailyFile()
        {
            // LocalHistoryData, which the historical spreadsheet and graph read, takes a GGData file
            // holding lines encrypted with LicenseEncrypt next to plain tab lines; both are read.
            using (TestProgram P = new TestProgram())
            {
                // Only the 10:05 reading is encrypted; the 11:05 reading stays a plain tab line.
                string Encrypted = P.Form.LicenseEncrypt.EncryptString(DataLine(22, Index(2020, 6, 15, 10, 5)));
                File.WriteAllLines(HistDir + "GGData_2020_6_15.txt", new[]
                {
                    Encrypted,
                    DataLine(44, Index(2020, 6, 15, 11, 5)),
                });

                LocalHistoryData Hist = P.Form.GetLocalHistoryData();
                // Reads every daily file in the historical folder into hourly records.
                Hist.ReadAllDataFiles(true);
                StationHourlyCPM[] Hours = Hist.GetHourlyDataArray();

                // The encrypted text holds no tab, so it cannot pass as a plain tab line and its
                // 22 can only come from decryption.
                Assert.DoesNotContain("\t", Encrypted);
                // Hours 10 and 11 make two hourly records.
                Assert.Equal(2, Hist.GetLastHourlyDataArray());
                // Each hour holds one reading, so its maximum is that reading: 22 from the
                // decrypted line, then 44.
                Assert.Equal(new[] { 22, 44 }, Hours.Take(2).Select(h => h.MaxCPM).ToArray());
            }
        }
    }
}
