using System;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Current spreadsheet of one network station: one row per recorded minute of the station's
    /// CPM ring, oldest first, with the station details above.
    /// </summary>
    public partial class StationSSheetForm : Form
    {
        private MainForm MForm;
        private CysaNiaStation Station;

        // ------------------------------------------------------------
        private StationSSheetForm()
        {
            InitializeComponent();
        }

        // ------------------------------------------------------------
        internal StationSSheetForm(MainForm UseForm, CysaNiaStation UseStation)
        {
            InitializeComponent();

            MForm = UseForm;
            Station = UseStation;

            this.Text = "Current Spreadsheet for " + Station.GetStationName();
            SetupGrid();
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Empties the grid to release the row objects; the station calls it before disposing
        /// the form.
        /// </summary>
        internal void FreeEverything()
        {
            this.MainDataGridView.RowCount = 0;
        }

        // ------------------------------------------------------------
        private void StationSSheetForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close only hides the form, so the station can show the same one again.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        // ------------------------------------------------------------
        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        // ------------------------------------------------------------
        private void SetupGrid()
        {
            ((System.ComponentModel.ISupportInitialize)MainDataGridView).BeginInit();

            MainDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            MainDataGridView.AllowUserToAddRows = false;
            MainDataGridView.AllowUserToDeleteRows = false;
            MainDataGridView.AllowUserToResizeRows = false;
            MainDataGridView.AllowUserToResizeColumns = true;
            MainDataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            MainDataGridView.RowHeadersVisible = false;
            MainDataGridView.RowTemplate.Height = 24;
            MainDataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            MainDataGridView.ReadOnly = true;

            DataGridViewCellStyle RightStyle = new DataGridViewCellStyle();
            RightStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            MainDataGridView.Columns[2].DefaultCellStyle = RightStyle;
            MainDataGridView.Columns[3].DefaultCellStyle = RightStyle;
            MainDataGridView.Columns[4].DefaultCellStyle = RightStyle;

            for (int x = 0; x < MainDataGridView.ColumnCount; x++)
            {
                MainDataGridView.Columns[x].SortMode = DataGridViewColumnSortMode.NotSortable;
                MainDataGridView.Columns[x].ReadOnly = true;
                MainDataGridView.Columns[x].Width = 90;
            }
            MainDataGridView.Columns[5].Width = 120;
            MainDataGridView.Columns[6].Width = 120;

            // This column order must match SetOneRow.
            MainDataGridView.Columns[0].HeaderText = "Date";
            MainDataGridView.Columns[1].HeaderText = "Time";
            MainDataGridView.Columns[2].HeaderText = "CPM";
            MainDataGridView.Columns[3].HeaderText = "Avg 10 Min";
            MainDataGridView.Columns[4].HeaderText = "Avg 1 Hr";
            MainDataGridView.Columns[5].HeaderText = "Latitude";
            MainDataGridView.Columns[6].HeaderText = "Longitude";
            MainDataGridView.Columns[7].HeaderText = "Altitude";

            ((System.ComponentModel.ISupportInitialize)MainDataGridView).EndInit();
        }

        // ------------------------------------------------------------
        private static string NotNull(string S)
        {
            if (S == null) return "";
            return S;
        }

        // ------------------------------------------------------------
        private void UpdateTopLabels()
        {
            StationNameTextBox.Text = NotNull(Station.GetStationName());
            PersonMonitoringTextBox.Text = NotNull(Station.GetPersonMonitoring());
            GeigerModelTextBox.Text = NotNull(Station.GetGeigerModel());
            EnvironmentTextBox.Text = NotNull(Station.GetRNEnvironment());
            OtherCriteriaTextBox.Text = NotNull(Station.GetOtherCriteria());

            string State = NotNull(Station.GetState());
            string Loc = NotNull(Station.GetCity()) + ", " + NotNull(Station.GetCountry());
            // The state is included only when it is not empty.
            if (State.Length > 0) Loc = NotNull(Station.GetCity()) + ", " + State + ", " + NotNull(Station.GetCountry());
            LocationTextBox.Text = Loc;

            double Alt = Station.GetAltitude();
            if (Alt < -10000)
            {
                AltitudeTextBox.Text = "n/a";
            }
            else if (MForm.GlobalProps.GetDistanceIsMetric())
            {
                AltitudeTextBox.Text = Alt.ToString("N0") + " meters";
            }
            else
            {
                Alt = Alt * 3.280839895013123;
                AltitudeTextBox.Text = Alt.ToString("N0") + " feet";
            }
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Exactly one grid row per recorded minute (CPM of 0 or more), in time order. The ring
        /// is read from the next slot to write round to the newest one, then sorted by time.
        /// </summary>
        internal void FillRows()
        {
            if (this.IsDisposed) return;
            if (MForm.GetShuttingDown()) return;

            UpdateTopLabels();

            GeigerCPMRec[] CPMArray = Station.GetStationCPMArray();
            GeigerCPMDisplayRec[] DisplayArray = Station.GetStationCPMDisplayArray();
            if ((CPMArray == null) || (DisplayArray == null))
            {
                MainDataGridView.RowCount = 0;
                return;
            }

            int Size = CPMArray.Length;
            int Start = Station.GetStationCPMArrayLast();
            if ((Start < 0) || (Start >= Size)) Start = 0;

            int[] Indexes = new int[Size];
            int Count = 0;
            for (int n = 0; n < Size; n++)
            {
                int i = Start + n;
                if (i >= Size) i -= Size;
                if (CPMArray[i].CPM < 0) continue; // -1 marks an empty slot
                Indexes[Count] = i;
                Count++;
            }

            // A stable sort by time keeps ring order for minutes with the same time.
            int[] Order = new int[Count];
            for (int n = 0; n < Count; n++) Order[n] = n;
            Array.Sort(Order, delegate (int a, int b)
            {
                int c = CPMArray[Indexes[a]].TimeIndex.CompareTo(CPMArray[Indexes[b]].TimeIndex);
                if (c != 0) return c;
                return a.CompareTo(b);
            });

            MainDataGridView.RowCount = Count;
            for (int Row = 0; Row < Count; Row++)
            {
                int i = Indexes[Order[Row]];
                GeigerCPMDisplayRec Disp = new GeigerCPMDisplayRec();
                Disp.CPMAvg10 = -1;
                Disp.CPMAvg1Hr = -1;
                if (i < DisplayArray.Length) Disp = DisplayArray[i];
                SetOneRow(Row, CPMArray[i], Disp);
            }
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Writes one minute into the 8 columns in header order. Averages below 0 show "n/a".
        /// </summary>
        private void SetOneRow(int Row, GeigerCPMRec Rec, GeigerCPMDisplayRec Disp)
        {
            int Col = 0;

            ECTime RecTime = new ECTime(Rec.TimeIndex);
            MainDataGridView.Rows[Row].Cells[Col].Value = NotNull(RecTime.ToLocalDateStringShort());
            Col++;

            MainDataGridView.Rows[Row].Cells[Col].Value = NotNull(RecTime.ToLocalTimeString());
            Col++;

            MainDataGridView.Rows[Row].Cells[Col].Value = Rec.CPM.ToString("N0");
            Col++;

            string S = "n/a";
            if (Disp.CPMAvg10 >= 0) S = Disp.CPMAvg10.ToString("N0");
            MainDataGridView.Rows[Row].Cells[Col].Value = S;
            Col++;

            S = "n/a";
            if (Disp.CPMAvg1Hr >= 0) S = Disp.CPMAvg1Hr.ToString("N0");
            MainDataGridView.Rows[Row].Cells[Col].Value = S;
            Col++;

            // A coordinate beyond 900 degrees means no position.
            double Lat = Rec.Latitude;
            double Long = Rec.Longitude;
            string LatS = Lat.ToString("N4");
            string LongS = Long.ToString("N4");
            if (MForm.GlobalProps.GetLatLongIsDecimal() == false)
            {
                LatS = Utility.ShowLatitudeInDegreeMinSec(Lat);
                LongS = Utility.ShowLongitudeInDegreeMinSec(Long);
            }
            if ((Math.Abs(Lat) > 900) || (Math.Abs(Long) > 900))
            {
                LatS = "n/a";
                LongS = "n/a";
            }
            MainDataGridView.Rows[Row].Cells[Col].Value = LatS;
            Col++;
            MainDataGridView.Rows[Row].Cells[Col].Value = LongS;
            Col++;

            double Alt = Rec.Altitude;
            if (MForm.GlobalProps.GetDistanceIsMetric() == false) Alt *= 3.280839895013123;
            int AltInt = (int)Math.Round(Alt);
            S = AltInt.ToString("N0");
            // Below -10000 meters the altitude is unknown (the same limit as MainForm.GetAltitude).
            if (Rec.Altitude < -10000) S = "n/a";
            MainDataGridView.Rows[Row].Cells[Col].Value = S;
        }
    }
}
