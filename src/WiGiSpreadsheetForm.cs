using System;

namespace TelvoTor
{
    /// <summary>
    /// Spreadsheet of the Wi-Gi data log: one row per WiGiDataRec handed over by WiGiDataLogForm,
    /// with the Wi-Gi logging details from the graph options above. It is the PRM data log's
    /// sheet over the Wi-Gi settings and folders.
    /// </summary>
    public class WiGiSpreadsheetForm : PRMSpreadSheetForm
    {
        // ------------------------------------------------------------
        internal WiGiSpreadsheetForm(MainForm UseForm) : base(UseForm)
        {
            Text = "Wi-Gi Data Log Spreadsheet";
            SaveFolder = "GraphWiGi";
            SaveFilePrefix = "WiGiSSheet_";
        }

        // ------------------------------------------------------------
        protected override void UpdateTopLabels()
        {
            PersonLoggingTextBox.Text = SpreadsheetForm.NotNull(MForm.GlobalProps.GetWiGiPersonLogging());
            LocationTextBox.Text = SpreadsheetForm.NotNull(MForm.GlobalProps.GetWiGiLocation());
            AltitudeTextBox.Text = SpreadsheetForm.NotNull(MForm.GlobalProps.GetWiGiAltitude());
            OtherCriteriaTextBox.Text = SpreadsheetForm.NotNull(MForm.GlobalProps.GetWiGiOtherCriteria());
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Refills the grid with the first Last records of Data, one row each, in array order.
        /// </summary>
        internal void UpdateWiGiData(WiGiDataRec[] Data, int Last)
        {
            PRMDataRec[] Rows = new PRMDataRec[(Data == null) ? 0 : Data.Length];
            for (int Row = 0; Row < Rows.Length; Row++)
            {
                Rows[Row].DateTimeIndex = Data[Row].DateTimeIndex;
                Rows[Row].CPM = Data[Row].CPM;
                Rows[Row].Avg10Min = Data[Row].Avg10Min;
                Rows[Row].Avg1Hr = Data[Row].Avg1Hr;
            }
            UpdatePRMData(Rows, Last);
        }
    }
}
