using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// EPA CysaNia Graph: shows the EPA results that EPACysaNiaGetDataForm wrote to
    /// RawData\EPAData\EPACysaNiaData.txt, one city at a time, on an EPAGraph
    /// (Alpha, Beta and Strontium series).
    /// </summary>
    public partial class EPACysaNiaGraphForm : Form
    {
        private MainForm MForm;
        private EPAGraph EGraph;
        private Bitmap GraphBitmap;
        private bool IsEnabled;
        /// <summary>
        /// All results read from the data file, in file (time) order.
        /// </summary>
        private List<EPANewResult> Results;

        // ------------------------------------------------------------
        private EPACysaNiaGraphForm()
        {
            InitializeComponent();
        }

        // ------------------------------------------------------------
        internal EPACysaNiaGraphForm(MainForm UseForm)
        {
            InitializeComponent();

            MForm = UseForm;
            Results = new List<EPANewResult>();

            // One bitmap the size of the main screen is reused for every draw.
            GraphBitmap = new Bitmap(MForm.GetMainScreenWidth(), MForm.GetMainScreenHeight());
            GraphPictureBox.Image = GraphBitmap;

            EGraph = new EPAGraph(MForm);
            EGraph.SetFooter("");

            IsEnabled = true;
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Releases the graph and its bitmap; called when the program ends.
        /// </summary>
        internal void FreeEverything()
        {
            // Clearing IsEnabled first makes a later Resize return in DrawToGraphBitmap before it
            // reaches the freed bitmap.
            IsEnabled = false;

            // The image is detached before disposal so that the PictureBox never paints a disposed
            // bitmap.
            GraphPictureBox.Image = null;
            if (GraphBitmap != null)
            {
                GraphBitmap.Dispose();
                GraphBitmap = null;
            }

            if (EGraph != null)
            {
                EGraph.FreeEverything();
            }

            Results.Clear();
        }

        // ------------------------------------------------------------
        internal string GetDataFileName()
        {
            return MForm.GetMainDataDirectoryFixed() + "RawData\\EPAData\\EPACysaNiaData.txt";
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Reads the tab-separated lines city, state, analyte, date, amount, units. Lines that
        /// do not parse are skipped. Returns false when the file cannot be read.
        /// </summary>
        internal bool ReadDataFile(string FileName)
        {
            // Clearing first means a missing or unreadable file leaves no stale results behind.
            Results.Clear();

            if (!File.Exists(FileName))
            {
                return false;
            }

            try
            {
                using (StreamReader sr = new StreamReader(FileName))
                {
                    string Line;
                    while ((Line = sr.ReadLine()) != null)
                    {
                        string[] Parts = Line.Split('\t');
                        // Lines with fewer than six fields are skipped; fields past the sixth are
                        // ignored.
                        if (Parts.Length < 6) continue;

                        double Amount;
                        // The invariant culture is the fallback, so "0.5" still reads where the
                        // decimal mark is a comma.
                        if (!double.TryParse(Parts[4].Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out Amount))
                        {
                            if (!double.TryParse(Parts[4].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out Amount))
                            {
                                continue;
                            }
                        }

                        // The writer puts the date in ECTime's own form, so ECTime reads it.
                        ECTime RecTime = new ECTime();
                        if (!RecTime.SetFromDateTimeString(Parts[3])) continue;
                        // Noon keeps the day the same in any time zone shift of a few hours.
                        RecTime.SetFromLocalValues(RecTime.GetLocalYear(), RecTime.GetLocalMonth(),
                            RecTime.GetLocalDay(), 12, 0, 0);

                        EPANewResult Rec = new EPANewResult();
                        Rec.CityName = Parts[0].Trim();
                        Rec.StateAbbrev = Parts[1].Trim();
                        Rec.AnalyteName = Parts[2].Trim();
                        // The index holds local noon of the record's date, converted to UTC.
                        Rec.TimeIndex = RecTime.GetIndex();
                        Rec.ResultAmountInSI = Amount;
                        Rec.UnitsOfMeasureInSI = Parts[5].Trim();
                        Results.Add(Rec);
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Could not read the file: \r\n" + FileName + "\r\n" + Ex.Message,
                    MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        // ------------------------------------------------------------
        private static string GetCityKey(EPANewResult Rec)
        {
            // With no state, the key is the city name alone, with no trailing comma.
            if (Rec.StateAbbrev.Length == 0) return Rec.CityName;
            return Rec.CityName + ", " + Rec.StateAbbrev;
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Reads the data file and lists its cities, then graphs the first one.
        /// </summary>
        private void LoadData()
        {
            CityComboBox.Items.Clear();
            EGraph.Series1.Clear();
            EGraph.Series2.Clear();
            EGraph.Series3.Clear();

            string FileName = GetDataFileName();
            if (!ReadDataFile(FileName))
            {
                EGraph.SetFooter("No EPA data yet. Use File > Get EPA CysaNia Data first.");
                DrawToGraphBitmap();
                return;
            }

            // The dictionary only removes repeats and sorts the keys in the current culture's
            // order. The value is unused.
            SortedDictionary<string, int> Cities = new SortedDictionary<string, int>();
            foreach (EPANewResult Rec in Results)
            {
                // Assigning rather than calling Add lets a repeated key pass without throwing.
                Cities[GetCityKey(Rec)] = 1;
            }
            foreach (string City in Cities.Keys)
            {
                CityComboBox.Items.Add(City);
            }

            if (CityComboBox.Items.Count > 0)
            {
                // Selecting raises SelectedIndexChanged, which fills the series.
                CityComboBox.SelectedIndex = 0;
            }
            else
            {
                // The file was read, but no line in it parsed.
                EGraph.SetFooter("No EPA results in " + FileName);
                DrawToGraphBitmap();
            }
        }

        // ------------------------------------------------------------
        /// <summary>
        /// Fills the series with one city's results: gross alpha to Series1, gross beta to
        /// Series2 and strontium to Series3, each amount rounded to whole units.
        /// </summary>
        internal void ShowCity(string CityKey)
        {
            EGraph.Series1.Clear();
            EGraph.Series2.Clear();
            EGraph.Series3.Clear();

            int Count = 0;
            string Units = "";
            ECTime RecTime = new ECTime();
            foreach (EPANewResult Rec in Results)
            {
                if (GetCityKey(Rec) != CityKey) continue;

                GraphSeries UseSeries = null;
                string Name = Rec.AnalyteName.ToUpperInvariant();
                // Analytes other than these three are skipped and are not counted in the footer.
                if (Name == "ALPHA") UseSeries = EGraph.Series1;
                else if (Name == "BETA") UseSeries = EGraph.Series2;
                else if (Name.StartsWith("STRONTIUM")) UseSeries = EGraph.Series3;
                if (UseSeries == null) continue;

                RecTime.SetFromIndex(Rec.TimeIndex);
                GraphPoint Point = new GraphPoint();
                Point.TimeIndex = Rec.TimeIndex;
                Point.TimeMillisec = RecTime.GetTotalMilliseconds();
                // Math.Round rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
                Point.CPM = (int)Math.Round(Rec.ResultAmountInSI);
                UseSeries.AddGPointRec(Point);

                // Only the units of the last matching result reach the footer.
                Units = Rec.UnitsOfMeasureInSI;
                Count++;
            }

            EGraph.SetFooter(CityKey + "; " + Count.ToString("N0") + " results " + Units);
            DrawToGraphBitmap();
        }

        // ------------------------------------------------------------
        private void DrawToGraphBitmap()
        {
            if (!IsEnabled) return;
            if (GraphBitmap == null) return;
            if (EGraph == null) return;

            // The graph is drawn at the panel size, not at the size of the bitmap or the picture
            // box. Tiny sizes, as when minimized, are skipped.
            Size Sz = GraphPanel.Size;
            if (Sz.Width < 10) return;
            if (Sz.Height < 10) return;

            try
            {
                using (Graphics BitGraph = Graphics.FromImage(GraphBitmap))
                {
                    EGraph.Draw(Sz.Width, Sz.Height, BitGraph);
                }
                // Drawing into the bitmap does not repaint the control, so the control is
                // invalidated.
                GraphPictureBox.Image = GraphBitmap;
                GraphPictureBox.Invalidate();
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Error: Can't draw to the graph bitmap.\r\n" + Ex.Message,
                    MainForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // ------------------------------------------------------------
        private void EPACysaNiaGraphForm_Shown(object sender, EventArgs e)
        {
            // Shown fires only the first time the form is displayed, so hiding and showing it
            // again does not reread the file.
            LoadData();
        }

        // ------------------------------------------------------------
        private void EPACysaNiaGraphForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close only hides the window; MainForm frees it at the end.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Only a user close is turned into a hide; other close reasons, such as the
                // program ending, go ahead.
                e.Cancel = true;
                this.Hide();
            }
        }

        // ------------------------------------------------------------
        private void CityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null after Items.Clear empties the list.
            if (CityComboBox.SelectedItem == null) return;
            ShowCity(CityComboBox.SelectedItem.ToString());
        }

        // ------------------------------------------------------------
        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        // ------------------------------------------------------------
        private void GraphPanel_Resize(object sender, EventArgs e)
        {
            DrawToGraphBitmap();
        }
    }
}
