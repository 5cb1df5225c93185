using System;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Spreadsheet of the PRM data log: one row per PRMDataRec handed over by PRMDataLogForm,
    /// with the PRM logging details from the graph options above. WiGiSpreadsheetForm is the
    /// same sheet for the Wi-Gi data log.
    /// </summary>
    public partial class PRMSpreadSheetForm : Form
    {
        protected MainForm MForm;

        /// <summary>
        /// The folder under MyData and the file name start that Save offers.
        /// </summary>
        protected string SaveFolder = "GraphPRM";
        protected string SaveFilePrefix = "PRMSSheet_";

        // ------------------------------------------------------------
        private PRMSpreadSheetForm()
        {
            InitializeComponent();
        }

        // ------------------------------------------------------------
        internal PRMSpreadSheetForm(MainForm UseForm)
        {
            InitializeComponent();

            MForm = UseForm;
            SpreadsheetForm.SetupGrid(MainDataGridView, 100);
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Counts and averages below 0 show "n/a".
        /// </summary>
        private static string CountText(int Value)
        {
            if (Value < 0) return "n/a";
            return Value.ToString("N0");
        }

        // ------------------------------------------------------------
        protected virtual void UpdateTopLabels()
        {
            PersonLoggingTextBox.Text = SpreadsheetForm.NotNull(MForm.GlobalProps.GetPRMPersonLogging());
            LocationTextBox.Text = SpreadsheetForm.NotNull(MForm.GlobalProps.GetPRMLocation());
            AltitudeTextBox.Text = SpreadsheetForm.NotNull(MForm.GlobalProps.GetPRMAltitude());
            OtherCriteriaTextBox.Text = SpreadsheetForm.NotNull(MForm.GlobalProps.GetPRMOtherCriteria());
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Refills the grid with the first Last records of Data, one row each, in array order.
        /// </summary>
        internal void UpdatePRMData(PRMDataRec[] Data, int Last)
        {
            if (this.IsDisposed) return;

            UpdateTopLabels();

            if (Data == null) Last = 0;
            if (Last < 0) Last = 0;
            if ((Data != null) && (Last > Data.Length)) Last = Data.Length;

            MainDataGridView.RowCount = Last;
            for (int Row = 0; Row < Last; Row++)
            {
                PRMDataRec Rec = Data[Row];
                ECTime RecTime = new ECTime(Rec.DateTimeIndex);

                MainDataGridView.Rows[Row].Cells[0].Value = SpreadsheetForm.NotNull(RecTime.ToLocalDateStringShort());
                MainDataGridView.Rows[Row].Cells[1].Value = SpreadsheetForm.NotNull(RecTime.ToLocalTimeString());
                MainDataGridView.Rows[Row].Cells[2].Value = CountText(Rec.CPM);
                MainDataGridView.Rows[Row].Cells[3].Value = CountText(Rec.Avg10Min);
                MainDataGridView.Rows[Row].Cells[4].Value = CountText(Rec.Avg1Hr);
            }
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Removes all rows, used when the data log is cleared.
        /// </summary>
        internal void ClearGrid()
        {
            if (this.IsDisposed) return;
            MainDataGridView.RowCount = 0;
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Writes the details and the grid rows through SpreadsheetForm.SaveGridToFile, replacing
        /// the file. ShowError shows a message when writing fails.
        /// </summary>
        internal bool SaveToFile(string FileName, bool ShowError)
        {
            return SpreadsheetForm.SaveGridToFile(FileName, ShowError, new string[]
            {
                "Person Logging: " + PersonLoggingTextBox.Text,
                "Location: " + LocationTextBox.Text,
                "Altitude: " + AltitudeTextBox.Text,
                "Other Criteria: " + OtherCriteriaTextBox.Text
            }, "Date\tTime\tCPM\tAvg 10 Min\tAvg 1 Hr", MainDataGridView);
        }

        // ------------------------------------------------------------
        private void SaveToFileButton_Click(object sender, EventArgs e)
        {
            SpreadsheetForm.SaveWithDialog(SaveFileDialog1,
                MForm.GetMainDataDirectoryFixed() + "MyData\\" + SaveFolder + "\\SpreadSheetData", SaveFilePrefix, SaveToFile);
        }

        // ------------------------------------------------------------
        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
