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
        /// Exactly one grid row per recorded minute (CPM of 0 or more), in time order, read and
        /// written the way the local Current Spreadsheet does it.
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

            int[] Indexes = SpreadsheetForm.GetRecordedIndexes(i => CPMArray[i], CPMArray.Length,
                Station.GetStationCPMArrayLast());

            MainDataGridView.RowCount = Indexes.Length;
            for (int Row = 0; Row < Indexes.Length; Row++)
            {
                int i = Indexes[Row];
                GeigerCPMDisplayRec Disp = new GeigerCPMDisplayRec();
                Disp.CPMAvg10 = -1;
                Disp.CPMAvg1Hr = -1;
                if (i < DisplayArray.Length) Disp = DisplayArray[i];
                SpreadsheetForm.SetMinuteRow(MainDataGridView, Row, CPMArray[i], Disp, MForm.GlobalProps);
            }
        }
    }
}
