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
            SpreadsheetForm.SetupGrid(MainDataGridView, 90);
            MainDataGridView.Columns[5].Width = 120;
            MainDataGridView.Columns[6].Width = 120;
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
        private void UpdateTopLabels()
        {
            StationNameTextBox.Text = SpreadsheetForm.NotNull(Station.GetStationName());
            PersonMonitoringTextBox.Text = SpreadsheetForm.NotNull(Station.GetPersonMonitoring());
            GeigerModelTextBox.Text = SpreadsheetForm.NotNull(Station.GetGeigerModel());
            EnvironmentTextBox.Text = SpreadsheetForm.NotNull(Station.GetRNEnvironment());
            OtherCriteriaTextBox.Text = SpreadsheetForm.NotNull(Station.GetOtherCriteria());

            string City = SpreadsheetForm.NotNull(Station.GetCity());
            string State = SpreadsheetForm.NotNull(Station.GetState());
            string Country = SpreadsheetForm.NotNull(Station.GetCountry());
            string Loc = City + ", " + Country;
            // The state is included only when it is not empty.
            if (State.Length > 0) Loc = City + ", " + State + ", " + Country;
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
