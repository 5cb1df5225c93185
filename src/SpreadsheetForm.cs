using System;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Current Spreadsheet: one row per recorded minute of the CPM ring held by GeigerCounterForm
    /// (up to 3 days), oldest first, with the station details and the running statistics above.
    /// </summary>
    public partial class SpreadsheetForm : Form
    {
        // Local Variables:
        private MainForm MForm;
        /// <summary>
        /// What the grid was last filled from; FillRows skips the refill while it is unchanged,
        /// because MainForm calls it on every display update.
        /// </summary>
        private string LastFillKey = "";

        // ------------------------------------------------------------
        private SpreadsheetForm()
        {
            InitializeComponent();
        }

        // ------------------------------------------------------------
        internal SpreadsheetForm(MainForm UseForm)
        {
            // InitializeComponent must run before SetupGrid, which uses the designer columns.
            InitializeComponent();

            MForm = UseForm;

            this.Text = "Current Spreadsheet for " + MForm.GlobalProps.GetStationName();
            SetupGrid(MainDataGridView, 90);
            // Latitude and longitude are wider.
            MainDataGridView.Columns[5].Width = 120;
            MainDataGridView.Columns[6].Width = 120;
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Makes Grid a read-only sheet of its designer columns, each ColumnWidth wide, with
        /// columns 2 to 4 right-aligned for numbers. The station and PRM/Wi-Gi sheets use it too.
        /// </summary>
        internal static void SetupGrid(DataGridView Grid, int ColumnWidth)
        {
            ((System.ComponentModel.ISupportInitialize)Grid).BeginInit();

            Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            Grid.AllowUserToResizeRows = false;
            Grid.AllowUserToResizeColumns = true;
            Grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            Grid.RowHeadersVisible = false;
            Grid.RowTemplate.Height = 24;
            Grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            Grid.ReadOnly = true;

            // Columns 2 to 4 hold numbers and are right-aligned.
            DataGridViewCellStyle RightStyle = new DataGridViewCellStyle();
            RightStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Grid.Columns[2].DefaultCellStyle = RightStyle;
            Grid.Columns[3].DefaultCellStyle = RightStyle;
            Grid.Columns[4].DefaultCellStyle = RightStyle;

            for (int x = 0; x < Grid.ColumnCount; x++)
            {
                // Rows stay in time order; header clicks do not sort.
                Grid.Columns[x].SortMode = DataGridViewColumnSortMode.NotSortable;
                Grid.Columns[x].ReadOnly = true;
                Grid.Columns[x].Width = ColumnWidth;
            }

            ((System.ComponentModel.ISupportInitialize)Grid).EndInit();
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Ring positions of the recorded minutes (CPM of 0 or more), oldest first. The ring of
        /// Size slots is read from Start, the next slot to write, round to the newest one, then
        /// sorted by time. StationSSheetForm reads a station's ring the same way.
        /// </summary>
        internal static int[] GetRecordedIndexes(Func<int, GeigerCPMRec> RecAt, int Size, int Start)
        {
            if ((Start < 0) || (Start >= Size)) Start = 0;

            int[] Indexes = new int[Size];
            ulong[] Times = new ulong[Size];
            int Count = 0;
            for (int n = 0; n < Size; n++)
            {
                int i = Start + n;
                if (i >= Size) i -= Size;

                GeigerCPMRec Rec = RecAt(i);
                if (Rec.CPM < 0) continue; // -1 marks an empty slot

                Indexes[Count] = i;
                Times[Count] = Rec.TimeIndex;
                Count++;
            }

            // A stable sort keeps ring order for minutes with the same time.
            int[] Order = new int[Count];
            for (int n = 0; n < Count; n++) Order[n] = n;
            Array.Sort(Order, delegate (int a, int b)
            {
                int c = Times[a].CompareTo(Times[b]);
                if (c != 0) return c;
                return a.CompareTo(b);
            });

            int[] Result = new int[Count];
            for (int n = 0; n < Count; n++) Result[n] = Indexes[Order[n]];
            return Result;
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Fill In Values In Rows: exactly one grid row per recorded minute. Nothing is redone
        /// when the records and display settings are the same as at the last fill.
        /// </summary>
        internal void FillRows()
        {
            if (this.IsDisposed) return;
            GeigerCounterForm GForm = MForm.GCounterForm;
            if (GForm == null) return;

            try
            {
                int[] Indexes = GetRecordedIndexes(GForm.GetGeigerCPMRec, GeigerCounterForm.CPMArraySize,
                    GForm.GetLastCPMArray());

                string Key = Indexes.Length.ToString() + "|" + GForm.GetLastCPMArray().ToString();
                if (Indexes.Length > 0)
                {
                    Key += "|" + GForm.GetGeigerCPMRec(Indexes[0]).TimeIndex.ToString() +
                        "|" + GForm.GetGeigerCPMRec(Indexes[Indexes.Length - 1]).TimeIndex.ToString();
                }
                Key += "|" + MForm.GlobalProps.GetDistanceIsMetric().ToString() + "|" +
                    MForm.GlobalProps.GetLatLongIsDecimal().ToString();
                if (Key == LastFillKey) return;

                MainDataGridView.RowCount = Indexes.Length;

                for (int Row = 0; Row < Indexes.Length; Row++)
                {
                    SetMinuteRow(MainDataGridView, Row, GForm.GetGeigerCPMRec(Indexes[Row]),
                        GForm.GetGeigerCPMDisplayRec(Indexes[Row]), MForm.GlobalProps);
                }

                LastFillKey = Key;
            }
            catch (Exception ex)
            {
                LastFillKey = "";
                MessageBox.Show("Error: Could not fill the spreadsheet.\r\n" + ex.Message,
                    MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // ------------------------------------------------------------
        internal static string NotNull(string S)
        {
            if (S == null) return "";
            return S;
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Writes one minute into the 8 columns of Grid in header order, in the units the settings
        /// choose. Averages below 0 show "n/a". StationSSheetForm writes its rows with it too.
        /// </summary>
        internal static void SetMinuteRow(DataGridView Grid, int Row, GeigerCPMRec Rec, GeigerCPMDisplayRec Disp,
            GlobalProperties Props)
        {
            int Col = 0;

            ECTime RecTime = new ECTime(Rec.TimeIndex);
            Grid.Rows[Row].Cells[Col].Value = NotNull(RecTime.ToLocalDateStringShort());
            Col++;

            Grid.Rows[Row].Cells[Col].Value = NotNull(RecTime.ToLocalTimeString());
            Col++;

            Grid.Rows[Row].Cells[Col].Value = Rec.CPM.ToString("N0");
            Col++;

            string S = "n/a";
            if (Disp.CPMAvg10 >= 0) S = Disp.CPMAvg10.ToString("N0");
            Grid.Rows[Row].Cells[Col].Value = S;
            Col++;

            S = "n/a";
            if (Disp.CPMAvg1Hr >= 0) S = Disp.CPMAvg1Hr.ToString("N0");
            Grid.Rows[Row].Cells[Col].Value = S;
            Col++;

            // Latitude/Longitude; a coordinate beyond 900 degrees means no position.
            double Lat = Rec.Latitude;
            double Long = Rec.Longitude;
            string LatStr = Lat.ToString("N4");
            string LongStr = Long.ToString("N4");
            if (Props.GetLatLongIsDecimal() == false)
            {
                LatStr = Utility.ShowLatitudeInDegreeMinSec(Lat);
                LongStr = Utility.ShowLongitudeInDegreeMinSec(Long);
            }
            if ((900 < Math.Abs(Lat)) || (900 < Math.Abs(Long)))
            {
                LatStr = "n/a";
                LongStr = "n/a";
            }
            Grid.Rows[Row].Cells[Col].Value = LatStr;
            Col++;

            Grid.Rows[Row].Cells[Col].Value = LongStr;
            Col++;

            // Altitude is kept in meters and shown in feet when the setting is not metric.
            double DAlt = Rec.Altitude;
            if (Props.GetDistanceIsMetric() == false)
            {
                DAlt *= 3.280839895013123;
            }
            int Alt = (int)Math.Round(DAlt);
            S = Alt.ToString("N0");
            // Below -10000 meters the altitude is unknown (the same limit as MainForm.GetAltitude).
            if (Rec.Altitude < -10000) S = "n/a";
            Grid.Rows[Row].Cells[Col].Value = S;
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Station details from the settings and the running statistics of the counter.
        /// </summary>
        internal void UpdateTopLabels()
        {
            if (this.IsDisposed) return;

            this.PersonMonitoringTextBox.Text = NotNull(MForm.GlobalProps.GetPersonMonitoring());
            this.EnvironmentTextBox.Text = NotNull(MForm.GlobalProps.GetRNEnvironment());
            this.OtherCriteriaTextBox.Text = NotNull(MForm.GlobalProps.GetOtherCriteria());

            string Loc = NotNull(MForm.GlobalProps.GetCity());
            string ST = NotNull(MForm.GlobalProps.GetStateProvince());
            string Country = NotNull(MForm.GlobalProps.GetCountry());
            string LL = Loc + ", " + Country;
            // An empty state or province is left out.
            if (0 < ST.Length) LL = Loc + ", " + ST + ", " + Country;
            this.LocationTextBox.Text = LL;

            double Alt = MForm.GetAltitude();
            if (MForm.GlobalProps.GetDistanceIsMetric() == false)
            {
                Alt *= 3.280839895013123;
            }
            int I = (int)Math.Round(Alt);
            if (MForm.GlobalProps.GetDistanceIsMetric())
            {
                this.AltitudeTextBox.Text = I.ToString("N0") + " meters";
            }
            else
            {
                this.AltitudeTextBox.Text = I.ToString("N0") + " feet";
            }

            this.GeigerModelTextBox.Text = NotNull(MForm.GetGeigerModel());

            GeigerCounterForm GForm = MForm.GCounterForm;
            if (GForm == null) return;

            // The same "no data" rules as the labels on the main window.
            int Counts = GForm.GetAverageSinceStart();
            if (Counts < 1)
            {
                this.AverageTextBox.Text = "N/A";
            }
            else
            {
                this.AverageTextBox.Text = Counts.ToString("N0");
            }

            Counts = GForm.GetMinCPM();
            if (Counts < 1000000000)
            {
                this.MinCPMTextBox.Text = Counts.ToString("N0");
            }
            else
            {
                this.MinCPMTextBox.Text = "N/A";
            }

            Counts = GForm.GetMaxCPM();
            if (Counts > 0)
            {
                this.MaxCPMTextBox.Text = Counts.ToString("N0");
            }
            else
            {
                this.MaxCPMTextBox.Text = "N/A";
            }
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Writes the details and the grid rows through SaveGridToFile, replacing
        /// the file. ShowError shows a message when writing fails.
        /// </summary>
        internal bool SaveToFile(string FileName, bool ShowError)
        {
            return SaveGridToFile(FileName, ShowError, new string[]
            {
                "Person Monitoring: " + PersonMonitoringTextBox.Text,
                "Altitude: " + AltitudeTextBox.Text,
                "Location: " + LocationTextBox.Text,
                "Geiger Model: " + GeigerModelTextBox.Text,
                "Environment: " + EnvironmentTextBox.Text,
                "Other Criteria: " + OtherCriteriaTextBox.Text,
                "Average Since Start: " + AverageTextBox.Text,
                "Minimum CPM: " + MinCPMTextBox.Text,
                "Maximum CPM: " + MaxCPMTextBox.Text
            }, "Date\tTime\tCPM\tAvg 10 Min\tAvg 1 Hr\tLatitude\tLongitude\tAltitude", MainDataGridView);
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Writes the TopLines, a line holding one space, the Header and one tab-separated line
        /// per row of Grid (each ending with a tab), replacing the file. ShowError shows a message
        /// when writing fails. The PRM and Wi-Gi sheets save through it too.
        /// </summary>
        internal static bool SaveGridToFile(string FileName, bool ShowError, string[] TopLines, string Header,
            DataGridView Grid)
        {
            try
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(FileName))
                {
                    foreach (string TopLine in TopLines)
                    {
                        sw.WriteLine(TopLine);
                    }
                    sw.WriteLine(" ");

                    sw.WriteLine(Header);
                    for (int y = 0; y < Grid.RowCount; y++)
                    {
                        string Line = "";
                        for (int x = 0; x < Grid.ColumnCount; x++)
                        {
                            Line += NotNull((string)Grid.Rows[y].Cells[x].Value) + "\t";
                        }
                        sw.WriteLine(Line);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                if (ShowError)
                {
                    MessageBox.Show("Error: Could not write the data to the file.\r\n" + ex.Message,
                        MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                return false;
            }
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Offers FilePrefix followed by today's Y_M_D.txt in Folder with the save dialog, saves
        /// the file chosen through Save and tells where it went. The PRM and Wi-Gi sheets' Save to
        /// File buttons use it too.
        /// </summary>
        internal static void SaveWithDialog(SaveFileDialog Dialog, string Folder, string FilePrefix,
            Func<string, bool, bool> Save)
        {
            Dialog.Filter = "Text Files (*.txt)|*.txt";
            Dialog.RestoreDirectory = false;
            Dialog.InitialDirectory = Folder;
            Dialog.AddExtension = true;
            Dialog.Title = MainForm.MessageBoxTitle;
            ECTime ecTime = new ECTime();
            ecTime.SetToNow();
            Dialog.FileName = FilePrefix +
                ecTime.GetLocalYear().ToString() + "_" +
                ecTime.GetLocalMonth().ToString() + "_" +
                ecTime.GetLocalDay().ToString() + ".txt";
            if (DialogResult.OK != Dialog.ShowDialog())
            {
                return;
            }

            string FileName = Dialog.FileName;
            if (Save(FileName, true))
            {
                MessageBox.Show("The file has been saved to:\r\n" + FileName,
                    MainForm.MessageBoxTitle, MessageBoxButtons.OK);
            }
        }

        // ------------------------------------------------------------
        private void SaveToFileButton_Click(object sender, EventArgs e)
        {
            FillRows();
            UpdateTopLabels();

            SaveWithDialog(SaveFileDialog1, MForm.GetMainDataDirectoryFixed() + "MyData\\SpreadSheets", "SpreadSheet_",
                SaveToFile);
        }

        // ------------------------------------------------------------
        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
