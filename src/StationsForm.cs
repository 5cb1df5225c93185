using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Modal list of every Radiation Network station held in MForm.Stations, one row per
    /// station in the current sort order of AllStations. Clicking a column header re-sorts the
    /// stations by that column and refills the rows.
    /// </summary>
    public partial class StationsForm : Form
    {
        private MainForm MForm;

        private StationsForm()
        {
            InitializeComponent();
        }
        ///===============================================================
        internal StationsForm(MainForm UseForm)
        {
            InitializeComponent();

            MForm = UseForm;

            SetupGrid();
        }
        ///===============================================================
        private void SetupGrid()
        {
            MainDataGridView.AllowUserToAddRows = false;
            MainDataGridView.AllowUserToDeleteRows = false;
            MainDataGridView.AllowUserToResizeRows = false;
            MainDataGridView.AllowUserToResizeColumns = true;
            MainDataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            MainDataGridView.RowHeadersVisible = false;
            MainDataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            MainDataGridView.ReadOnly = true;
            MainDataGridView.GridColor = SystemColors.AppWorkspace;

            DataGridViewCellStyle HeaderStyle = new DataGridViewCellStyle();
            HeaderStyle.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            HeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            HeaderStyle.BackColor = SystemColors.Control;
            HeaderStyle.ForeColor = SystemColors.WindowText;
            HeaderStyle.WrapMode = DataGridViewTriState.True;
            MainDataGridView.ColumnHeadersDefaultCellStyle = HeaderStyle;

            DataGridViewCellStyle NumberStyle = new DataGridViewCellStyle();
            NumberStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            for (int i = 0; i < MainDataGridView.ColumnCount; ++i)
            {
                MainDataGridView.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                MainDataGridView.Columns[i].ReadOnly = true;
            }

            for (int i = 4; i <= 8; ++i)
                MainDataGridView.Columns[i].DefaultCellStyle = NumberStyle;
        }
        ///===============================================================
        /// <summary>
        /// Puts one row per station in the grid, in the order AllStations is sorted in now.
        /// </summary>
        internal void FillRows()
        {
            int Count = MForm.Stations.GetStationsArrayLast();

            MainDataGridView.RowCount = Count;

            NumberListedLabel.Text = "No. Listed: " + Count.ToString("N0");

            if (Count < 1)
                return;

            AllStations St = MForm.Stations;
            bool IsDecimal = MForm.GlobalProps.GetLatLongIsDecimal();

            for (int i = 0; i < Count; ++i)
            {
                DataGridViewRow Row = MainDataGridView.Rows[i];

                Row.Cells[0].Value = St.GetSortedName(i);
                Row.Cells[1].Value = St.GetSortedCity(i);
                Row.Cells[2].Value = St.GetSortedState(i);
                Row.Cells[3].Value = St.GetSortedCountry(i);

                double Lat = St.GetSortedLatitude(i);
                double Lon = St.GetSortedLongitude(i);
                Row.Cells[4].Value = GetLatitudeString(Lat, IsDecimal);
                Row.Cells[5].Value = GetLongitudeString(Lon, IsDecimal);

                Row.Cells[6].Value = GetCPMString(St.GetSortedLatestCPM(i));
                Row.Cells[7].Value = GetCPMString(St.GetSortedLatestCPMAvg10(i));
                Row.Cells[8].Value = GetCPMString(St.GetSortedLatestCPMAvg1Hr(i));

                Row.Cells[9].Value = GetTimeString(St.GetSortedLatestCPMTimeIndex(i));
                Row.Cells[10].Value = GetTimeString(St.GetSortedLastTransactTimeIndex(i));
                Row.Cells[11].Value = St.GetSortedGeigerModel(i);
                Row.Cells[12].Value = St.GetSortedEnvironment(i);
                Row.Cells[13].Value = GetDateString(St.GetSortedOriginalSignInTimeIndex(i));
            }
        }
        ///===============================================================
        private static string GetLatitudeString(double Lat, bool IsDecimal)
        {
            if (Math.Abs(Lat) > 90.0)
                return "n/a";

            if (IsDecimal)
                return Lat.ToString("N4");

            return Utility.ShowLatitudeInDegreeMinSec(Lat);
        }
        ///===============================================================
        private static string GetLongitudeString(double Lon, bool IsDecimal)
        {
            if (Math.Abs(Lon) > 180.0)
                return "n/a";

            if (IsDecimal)
                return Lon.ToString("N4");

            return Utility.ShowLongitudeInDegreeMinSec(Lon);
        }
        ///===============================================================
        private static string GetCPMString(int CPM)
        {
            if (CPM < 0)
                return "n/a";

            return CPM.ToString("N0");
        }
        ///===============================================================
        /// <summary>
        /// A year before 2012 means the station has no such time yet, shown as "n/a" the way
        /// StationIDForm does.
        /// </summary>
        private static string GetTimeString(ulong TimeIndex)
        {
            ECTime T = new ECTime(TimeIndex);
            if (T.GetLocalYear() < 2012)
                return "n/a";

            return T.ToLocalDateStringShort() + " " + T.ToLocalTimeString();
        }
        ///===============================================================
        private static string GetDateString(ulong TimeIndex)
        {
            ECTime T = new ECTime(TimeIndex);
            if (T.GetLocalYear() < 2012)
                return "n/a";

            return T.ToLocalDateStringShort();
        }
        ///===============================================================
        private void MainDataGridView_ColumnHeaderMouseClick(object sender,
            DataGridViewCellMouseEventArgs e)
        {
            AllStations St = MForm.Stations;

            switch (e.ColumnIndex)
            {
                case 0: St.SortByStationName(); break;
                case 1: St.SortByCity(); break;
                case 2: St.SortByState(); break;
                case 3: St.SortByCountry(); break;
                case 4: St.SortByLatitude(); break;
                case 5: St.SortByLongitude(); break;
                case 6: St.SortByLatestCPM(); break;
                case 7: St.SortByLatestCPMAvg10(); break;
                case 8: St.SortByLatestCPMAvg1Hr(); break;
                case 9: St.SortByLatestCPMTimeIndex(); break;
                case 10: St.SortByLastConnectTime(); break;
                case 11: St.SortByGeigerModel(); break;
                case 12: St.SortByEnvironment(); break;
                case 13: St.SortByDateJoined(); break;
                default: return;
            }

            FillRows();
        }
        ///===============================================================
        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        ///===============================================================
    }
}
