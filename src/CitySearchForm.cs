using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace TelvoTor
{
    public partial class CitySearchForm : Form
    {
        /// <summary>
        /// Lets the user search cities by name, US state and country, pick one and close. Found
        /// records sit in CityArray in the order FindCities gave them. Sorting only reorders
        /// SortIndexArray, and grid row i always shows CityArray[SortIndexArray[i]], so every row
        /// lookup has to go through SortIndexArray. Only rows below CityArrayLast hold a city; the
        /// rest are blank filler.
        /// </summary>
        private bool FormShownOnce;
        private MainForm MForm;
        /// <summary>
        /// The record that the Show button names and that the caller gets from GetShowCityRec. It
        /// is an empty CityRec when nothing is found.
        /// </summary>
        private CityRec ShowCityRec;
        /// <summary>
        /// Set just before the form closes through Show, a double click, Enter on a listed row, or
        /// Enter in the name box when exactly one city is listed. Closing the window any other way
        /// leaves it false.
        /// </summary>
        private bool ClosedWithValidSearch;
        internal CityRec[] CityArray;
        internal int CityArrayLast;
        internal int[] SortIndexArray;

        private bool DisableSelectionChanged;

        private CitySearchForm()
        {
            InitializeComponent();
        }
        ///===============================================================
        public CitySearchForm(MainForm UseForm, string Name, string State)
        {
            // The Text values set below raise TextChanged, but FormShownOnce is still false, so no
            // search runs before the form is shown.
            InitializeComponent();

            MForm = UseForm;
            ShowCityRec = new CityRec();

            SetupGrid();
            SetupStatesComboBox();
            SetupCountryComboBox();

            string s = "To find a City, type the first few letters of it in the space, selecting the US State or non-US Country, if applicable. " +
                "You can also double-click on a City in the list, or you can highlight a City and select the Show button or press the Enter Key. " +
                "If there's only one City in the list, you can press Enter to bring it up.\r\n\r\n" +
                "Data can be sorted by Column by just mouse-clicking on the applicable Column header." + 
                "  Choose the Copy button to copy the City data to the Clipboard, where you can paste the data" +
                " as you may desire.";

            GuideTextBox.Text = s;
            CityNameTextBox.Text = Name;
            StateComboBox.Text = State;
            // Left empty here. The Shown handler sets it to "All Countries", and that change runs
            // the first search.
            CountryComboBox.Text = "";
        }
        ///===============================================================
        internal bool GetClosedWithValidSearch()
        {
            return ClosedWithValidSearch;
        }
        ///===============================================================
        internal CityRec GetShowCityRec()
        {
            // Read this only when GetClosedWithValidSearch is true. Otherwise it may still hold
            // the first found or the last selected city.
            return ShowCityRec;
        }
        ///===============================================================
        private void CitySearchForm_Shown(object sender, EventArgs e)
        {
            if (FormShownOnce == true)
                return;

            SetGuideBoxWidth();
            // Set before the country text below, so that text change already runs a search.
            FormShownOnce = true;

            CountryComboBox.Text = "All Countries";

            CityNameTextBox.Select();
        }
        ///===============================================================
        private void SetGuideBoxWidth()
        {
            Size sz = GuideTextBox.Size;
            // Makes the box 38 pixels (7 + 7 + 10 + 7 + 7) narrower than the form, so an 800-pixel
            // form gives a 762-pixel guide box.
            sz.Width = this.Width - 7 - 7 - 10 - 7 - 7;
            GuideTextBox.Size = sz;
        }
        ///===============================================================
        private void CitySearchForm_Resize(object sender, EventArgs e)
        {
            SetGuideBoxWidth();
        }
        ///===============================================================
        private void SetupGrid()
        {
            ((System.ComponentModel.ISupportInitialize)MainDataGridView).BeginInit();

            // Columns 0 to 9 are indexed directly below, so the grid has to have at least 10
            // columns from the designer.
            MainDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            MainDataGridView.AllowUserToAddRows = false;

            MainDataGridView.AllowUserToDeleteRows = false;

            MainDataGridView.AllowUserToResizeRows = false;

            MainDataGridView.AllowUserToResizeColumns = true;

            // Ctrl+C copies from the grid itself include the header texts. CopyButton_Click builds
            // its own text without them.
            MainDataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;

            MainDataGridView.RowHeadersVisible = false;

            MainDataGridView.RowTemplate.Height = 24;

            // Cell selection means a click on any cell of a row picks that row's city in
            // CellClick.
            MainDataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;

            MainDataGridView.GridColor = SystemColors.AppWorkspace;

            DataGridViewCellStyle Style3 = new DataGridViewCellStyle();

            Style3.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular, GraphicsUnit.Pixel);

            Style3.Alignment = DataGridViewContentAlignment.MiddleLeft;

            Style3.BackColor = SystemColors.Window;

            Style3.ForeColor = SystemColors.ControlText;

            Style3.SelectionBackColor = SystemColors.Highlight;

            Style3.SelectionForeColor = SystemColors.HighlightText;

            Style3.WrapMode = DataGridViewTriState.False;

            Style3.Alignment = DataGridViewContentAlignment.MiddleLeft;

            MainDataGridView.DefaultCellStyle = Style3;

            DataGridViewCellStyle Style1 = new DataGridViewCellStyle();

            Style1.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular, GraphicsUnit.Pixel);

            Style1.Alignment = DataGridViewContentAlignment.MiddleLeft;

            Style1.BackColor = SystemColors.Control;

            Style1.ForeColor = SystemColors.WindowText;

            Style1.SelectionBackColor = SystemColors.Highlight;

            Style1.SelectionForeColor = SystemColors.HighlightText;

            // With the header height set to AutoSize above, wrapped header text gets the room it
            // needs.
            Style1.WrapMode = DataGridViewTriState.True;

            MainDataGridView.ColumnHeadersDefaultCellStyle = Style1;

            DataGridViewCellStyle Style2 = new DataGridViewCellStyle();

            Style2.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular, GraphicsUnit.Pixel);

            // Latitude and Longitude, columns 4 and 5, are right-aligned in both their cells and
            // their headers.
            Style2.Alignment = DataGridViewContentAlignment.MiddleRight;

            Style2.BackColor = SystemColors.Window;

            Style2.ForeColor = SystemColors.ControlText;

            Style2.SelectionBackColor = SystemColors.Highlight;

            Style2.SelectionForeColor = SystemColors.HighlightText;

            Style2.WrapMode = DataGridViewTriState.False;

            MainDataGridView.Columns[4].DefaultCellStyle = Style2;
            MainDataGridView.Columns[5].DefaultCellStyle = Style2;

            DataGridViewCellStyle Style4 = new DataGridViewCellStyle();

            Style4.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular, GraphicsUnit.Pixel); 

            Style4.Alignment = DataGridViewContentAlignment.MiddleRight;

            Style4.BackColor = SystemColors.Window;

            Style4.ForeColor = SystemColors.ControlText;

            Style4.SelectionBackColor = SystemColors.Highlight;

            Style4.SelectionForeColor = SystemColors.HighlightText;

            Style4.WrapMode = DataGridViewTriState.True;

            Style4.Padding = new Padding(1);

            MainDataGridView.Columns[4].HeaderCell.Style = Style4;
            MainDataGridView.Columns[5].HeaderCell.Style = Style4;

            ///////////////////////////////////////////////////////

            MainDataGridView.Columns[0].SortMode = DataGridViewColumnSortMode.Programmatic;
            // Programmatic, as for column 0 just above, so a header click never makes the grid
            // sort itself. ColumnHeaderMouseClick reorders SortIndexArray and refills the rows
            // instead, which keeps the rows and SortIndexArray in step.
            MainDataGridView.Columns[1].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[2].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[3].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[4].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[5].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[6].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[7].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[8].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[9].SortMode = DataGridViewColumnSortMode.Programmatic;

            // Read-only, since nothing copies cell values back into CityArray.
            MainDataGridView.Columns[0].ReadOnly = true;
            MainDataGridView.Columns[1].ReadOnly = true;
            MainDataGridView.Columns[2].ReadOnly = true;
            MainDataGridView.Columns[3].ReadOnly = true;
            MainDataGridView.Columns[4].ReadOnly = true;
            MainDataGridView.Columns[5].ReadOnly = true;
            MainDataGridView.Columns[6].ReadOnly = true;
            MainDataGridView.Columns[7].ReadOnly = true;
            MainDataGridView.Columns[8].ReadOnly = true;
            MainDataGridView.Columns[9].ReadOnly = true;

            MainDataGridView.Columns[0].Width = 100;
            MainDataGridView.Columns[1].Width = 100;
            MainDataGridView.Columns[2].Width = 100;
            MainDataGridView.Columns[3].Width = 100;
            MainDataGridView.Columns[4].Width = 100;
            MainDataGridView.Columns[5].Width = 100;
            MainDataGridView.Columns[6].Width = 100;
            MainDataGridView.Columns[7].Width = 100;
            MainDataGridView.Columns[8].Width = 100;
            MainDataGridView.Columns[9].Width = 100;
            
            MainDataGridView.Columns[0].HeaderText = "City";
            MainDataGridView.Columns[1].HeaderText = "County";
            MainDataGridView.Columns[2].HeaderText = "State/Province";
            MainDataGridView.Columns[3].HeaderText = "Country";
            MainDataGridView.Columns[4].HeaderText = "Latitude";
            MainDataGridView.Columns[5].HeaderText = "Longitude";
            MainDataGridView.Columns[6].HeaderText = "Capital";
            MainDataGridView.Columns[7].HeaderText = "County Seat";
            MainDataGridView.Columns[8].HeaderText = "Population";
            // Column 9 has a blank header and is never filled, so it stays "" after ClearGrid.
            MainDataGridView.Columns[9].HeaderText = " ";

            ((System.ComponentModel.ISupportInitialize)MainDataGridView).EndInit();
        }
        ///===============================================================
        private void ClearGrid()
        {
            // Sets every cell to "" rather than null, so CopyButton_Click can cast and Trim each
            // value, and old results never show in the filler rows.
            for (int i = 0; i < MainDataGridView.RowCount; ++i)
            {
                for (int j = 0; j < MainDataGridView.ColumnCount; ++j)
                    MainDataGridView.Rows[i].Cells[j].Value = "";
            }
        }
        ///===============================================================
        private void DoSearch(string Name, string State, string Country)
        {
            // Runs on each change of the name text or either combo text and rebuilds the list from
            // scratch. CityArrayLast goes back to 0, and AddCityRec refills CityArray from index
            // 0.
            int NumInGrid;
            List<CityRec> Cities;

            var Cit = MForm.MapData.AllCities;
            Cities = Cit.FindCities(Name, State, Country);

            ///////////////////////////////////////////////////////

            NumInGrid = Cities.Count + 10;
            // At least 100 rows and 10 more than the cities found: 3 found gives 100 rows, and 500
            // found gives 510. The extra rows are blank, and the handlers ignore them by checking
            // CityArrayLast.
            if (NumInGrid < 100)
                NumInGrid = 100;

            MainDataGridView.RowCount = NumInGrid;

            ClearGrid();

            // Counts what FindCities returned, before AddCityRec skips any record without a name.
            NumberListedLabel.Text = "No. Listed: " + Cities.Count.ToString("N0");

            // With nothing found, the Show button reads Close and the empty ShowCityRec goes back
            // to the caller.
            if (Cities.Count < 1)
            {
                CityArrayLast = 0;
                ShowCityRec = new CityRec();
                ShowCityButton.Text = "Close";
                return;
            }

            // The first record found is preselected, so Show or Enter works before any click.
            ShowCityRec = Cities[0];

            if (ShowCityRec.Name == null)
            {
                ShowCityButton.Text = "Close";
                return;
            }

            // A city with a state or province is named by it, and one without is named by its
            // country.
            if (ShowCityRec.Name.Length == 0)
                ShowCityButton.Text = "Close";
            else if (ShowCityRec.State.Length == 0)
                ShowCityButton.Text = "Show: " + ShowCityRec.Name + ", " + ShowCityRec.Country;
            else
                ShowCityButton.Text = "Show: " + ShowCityRec.Name + ", " + ShowCityRec.State;

            // CityArray keeps its size, and entries past CityArrayLast are never read.
            CityArrayLast = 0;

            foreach (CityRec Rec in Cities)
            {
                AddCityRec(Rec);
            }

            // Rows come out in the order found, because AddCityRec resets SortIndexArray to 0, 1,
            // 2 and so on.
            FillRows();
        }
        ///===============================================================
        private void FillRows()
        {
            int nn;
            CityRec Rec;

            // Fills only the first CityArrayLast rows; the rest stay blank from ClearGrid.
            for (int i = 0; i < CityArrayLast; ++i)
            {
                Rec = CityArray[SortIndexArray[i]];

                MainDataGridView.Rows[i].Cells[0].Value = Rec.Name;
                MainDataGridView.Rows[i].Cells[1].Value = Rec.County;
                MainDataGridView.Rows[i].Cells[2].Value = Rec.State;
                MainDataGridView.Rows[i].Cells[3].Value = Rec.Country;

                string LatString = Rec.Latitude.ToString("N6");
                string LongString = Rec.Longitude.ToString("N6");
                // Shows degrees, minutes and seconds instead of six decimals when the setting
                // isn't decimal.
                if (MForm.GlobalProps.GetLatLongIsDecimal() == false)
                {
                    LatString = Utility.ShowLatitudeInDegreeMinSec(Rec.Latitude);
                    LongString = Utility.ShowLongitudeInDegreeMinSec(Rec.Longitude);
                }

                // No real latitude or longitude goes past 180 either way, so a value beyond 200
                // shows as "n/a" in either format. SortByLatitude and SortByLongitude still use
                // the raw value, so those rows sort to an end.
                if (Math.Abs(Rec.Longitude) > 200)
                    LongString = "n/a";

                if (Math.Abs(Rec.Latitude) > 200)
                    LatString = "n/a";

                MainDataGridView.Rows[i].Cells[4].Value = LatString;
                MainDataGridView.Rows[i].Cells[5].Value = LongString;

                // Only 'T' means yes; any other character shows No.
                if (Rec.Capital == 'T')
                    MainDataGridView.Rows[i].Cells[6].Value = "Yes";
                else
                    MainDataGridView.Rows[i].Cells[6].Value = "No";
                     
                if (Rec.CountySeat == 'T')
                    MainDataGridView.Rows[i].Cells[7].Value = "Yes";
                else
                    MainDataGridView.Rows[i].Cells[7].Value = "No";

                // A population below 1 shows as "n/a". SortByPopulation still sorts by the raw
                // number, so those rows come first.
                if (Rec.Population < 1)
                {
                    MainDataGridView.Rows[i].Cells[8].Value = "n/a"; 
                }
                else
                {
                    nn = Rec.Population;
                    MainDataGridView.Rows[i].Cells[8].Value = nn.ToString("N0");
                }                               
            }
        }
        ///===============================================================
        private void SetupStatesComboBox()
        {
            // Unsorted, so "All States" stays first and the rest keep this order.
            StateComboBox.Sorted = false;
            StateComboBox.Items.Clear();
            StateComboBox.BeginUpdate();
            StateComboBox.Items.Add("All States");
            StateComboBox.Items.Add("AL");
            StateComboBox.Items.Add("AK");
            StateComboBox.Items.Add("AZ");
            StateComboBox.Items.Add("AR");
            StateComboBox.Items.Add("CA");
            StateComboBox.Items.Add("CO");
            StateComboBox.Items.Add("CT");
            StateComboBox.Items.Add("DE");
            StateComboBox.Items.Add("DC");
            StateComboBox.Items.Add("FL");
            StateComboBox.Items.Add("GA");
            StateComboBox.Items.Add("HI");
            StateComboBox.Items.Add("ID");
            StateComboBox.Items.Add("IL");
            StateComboBox.Items.Add("IN");
            StateComboBox.Items.Add("IA");
            StateComboBox.Items.Add("KS");
            StateComboBox.Items.Add("KY");
            StateComboBox.Items.Add("LA");
            StateComboBox.Items.Add("ME");
            StateComboBox.Items.Add("MD");
            StateComboBox.Items.Add("MA");
            StateComboBox.Items.Add("MI");
            StateComboBox.Items.Add("MN");
            StateComboBox.Items.Add("MS");
            StateComboBox.Items.Add("MO");
            StateComboBox.Items.Add("MT");
            StateComboBox.Items.Add("NE");
            StateComboBox.Items.Add("NV");
            StateComboBox.Items.Add("NH");
            StateComboBox.Items.Add("NJ");
            StateComboBox.Items.Add("NM");
            StateComboBox.Items.Add("NY");
            StateComboBox.Items.Add("NC");
            StateComboBox.Items.Add("ND");
            StateComboBox.Items.Add("OH");
            StateComboBox.Items.Add("OK");
            StateComboBox.Items.Add("OR");
            StateComboBox.Items.Add("PA");
            StateComboBox.Items.Add("PR");
            StateComboBox.Items.Add("RI");
            StateComboBox.Items.Add("SC");
            StateComboBox.Items.Add("SD");
            StateComboBox.Items.Add("TN");
            StateComboBox.Items.Add("TX");
            StateComboBox.Items.Add("UT");
            StateComboBox.Items.Add("VA");
            StateComboBox.Items.Add("VI");
            StateComboBox.Items.Add("VT");
            StateComboBox.Items.Add("WA");
            StateComboBox.Items.Add("WI");
            StateComboBox.Items.Add("WV");
            StateComboBox.Items.Add("WY");
            StateComboBox.EndUpdate();
        }
        ///===============================================================
        private void SetupCountryComboBox()
        {
            // Unsorted, so the three group entries stay on top. "All Countries" is also set in the
            // Shown handler and compared literally in ColumnHeaderMouseClick, so all three
            // spellings must match.
            CountryComboBox.Sorted = false;
            CountryComboBox.Items.Clear();
            CountryComboBox.BeginUpdate();
            CountryComboBox.Items.Add("United States");
            CountryComboBox.Items.Add("All Countries");
            CountryComboBox.Items.Add("All Non US Countries");
            CountryComboBox.Items.Add("Afghanistan");
            CountryComboBox.Items.Add("Albania");
            CountryComboBox.Items.Add("Algeria");
            CountryComboBox.Items.Add("Am. Samoa");
            CountryComboBox.Items.Add("Andorra");
            CountryComboBox.Items.Add("Angola");
            CountryComboBox.Items.Add("Anguilla");
            CountryComboBox.Items.Add("Antartica");
            CountryComboBox.Items.Add("Antigua & Barbuda");
            CountryComboBox.Items.Add("Argentina");
            CountryComboBox.Items.Add("Armenia");
            CountryComboBox.Items.Add("Aruba");
            CountryComboBox.Items.Add("Australia");
            CountryComboBox.Items.Add("Austria");
            CountryComboBox.Items.Add("Azerbaijan");
            CountryComboBox.Items.Add("Bahamas");
            CountryComboBox.Items.Add("Bahrain");
            CountryComboBox.Items.Add("Bangladesh");
            CountryComboBox.Items.Add("Barbados");
            CountryComboBox.Items.Add("Belarus");
            CountryComboBox.Items.Add("Belgium");
            CountryComboBox.Items.Add("Belize");
            CountryComboBox.Items.Add("Benin");
            CountryComboBox.Items.Add("Bermuda");
            CountryComboBox.Items.Add("Bhutan");
            CountryComboBox.Items.Add("Bolivia");
            CountryComboBox.Items.Add("Bosnia/Herzegovina");
            CountryComboBox.Items.Add("Botswana");
            CountryComboBox.Items.Add("Bouvet Island");
            CountryComboBox.Items.Add("Brazil");
            CountryComboBox.Items.Add("Brunei");
            CountryComboBox.Items.Add("Bulgaria");
            CountryComboBox.Items.Add("Burkina Faso");
            CountryComboBox.Items.Add("Burundi");
            CountryComboBox.Items.Add("Cambodia");
            CountryComboBox.Items.Add("Cameroon");
            CountryComboBox.Items.Add("Canada");
            CountryComboBox.Items.Add("Cape Verde");
            CountryComboBox.Items.Add("Cayman Is.");
            CountryComboBox.Items.Add("Central African Rep.");
            CountryComboBox.Items.Add("Chad");
            CountryComboBox.Items.Add("Chile");
            CountryComboBox.Items.Add("China");
            CountryComboBox.Items.Add("Christmas Is.");
            CountryComboBox.Items.Add("Cocos (Keeling) Is.");
            CountryComboBox.Items.Add("Columbia");
            CountryComboBox.Items.Add("Comoros");
            CountryComboBox.Items.Add("Congo");
            CountryComboBox.Items.Add("Cook Is.");
            CountryComboBox.Items.Add("Costa Rica");
            CountryComboBox.Items.Add("Croatia");
            CountryComboBox.Items.Add("Cuba");
            CountryComboBox.Items.Add("Cyprus");
            CountryComboBox.Items.Add("Czech Republic");
            CountryComboBox.Items.Add("Denmark");
            CountryComboBox.Items.Add("Djibouti");
            CountryComboBox.Items.Add("Dominica");
            CountryComboBox.Items.Add("Dominican Rep.");
            CountryComboBox.Items.Add("East Timor");
            CountryComboBox.Items.Add("Ecuador");
            CountryComboBox.Items.Add("Egypt");
            CountryComboBox.Items.Add("El Salvador");
            CountryComboBox.Items.Add("Equ. Guinea");
            CountryComboBox.Items.Add("Eritrea");
            CountryComboBox.Items.Add("Estonia");
            CountryComboBox.Items.Add("Ethiopia");
            CountryComboBox.Items.Add("Falkland Is.");
            CountryComboBox.Items.Add("Faroe Is.");
            CountryComboBox.Items.Add("Fiji");
            CountryComboBox.Items.Add("Finland");
            CountryComboBox.Items.Add("France");
            CountryComboBox.Items.Add("Corsica (Fr.)");
            CountryComboBox.Items.Add("French Guiana");
            CountryComboBox.Items.Add("French Polynesia");
            CountryComboBox.Items.Add("French Southern Terr.");
            CountryComboBox.Items.Add("Gabon");
            CountryComboBox.Items.Add("Gambia");
            CountryComboBox.Items.Add("Georgia");
            CountryComboBox.Items.Add("Germany");
            CountryComboBox.Items.Add("Ghana");
            CountryComboBox.Items.Add("Gibralter");
            CountryComboBox.Items.Add("Greece");
            CountryComboBox.Items.Add("Greenland");
            CountryComboBox.Items.Add("Grenada");
            CountryComboBox.Items.Add("Guadeloupe");
            CountryComboBox.Items.Add("Guam");
            CountryComboBox.Items.Add("Guatemala");
            CountryComboBox.Items.Add("Guinea");
            CountryComboBox.Items.Add("Guinea Bissau");
            CountryComboBox.Items.Add("Guyana");
            CountryComboBox.Items.Add("Haiti");
            CountryComboBox.Items.Add("Heard and McDonald Islands");
            CountryComboBox.Items.Add("Honduras");
            CountryComboBox.Items.Add("Hong Kong");
            CountryComboBox.Items.Add("Hungary");
            CountryComboBox.Items.Add("Iceland");
            CountryComboBox.Items.Add("India");
            CountryComboBox.Items.Add("Indonesia");
            CountryComboBox.Items.Add("Iran");
            CountryComboBox.Items.Add("Iraq");
            CountryComboBox.Items.Add("Ireland");
            CountryComboBox.Items.Add("Israel");
            CountryComboBox.Items.Add("Italy");
            CountryComboBox.Items.Add("Ivory Coast");
            CountryComboBox.Items.Add("Jamaica");
            CountryComboBox.Items.Add("Japan");
            CountryComboBox.Items.Add("Jordan");
            CountryComboBox.Items.Add("Kazakhstan");
            CountryComboBox.Items.Add("Kenya");
            CountryComboBox.Items.Add("Kirabati");
            CountryComboBox.Items.Add("Korea (N)");
            CountryComboBox.Items.Add("Korea (S)");
            CountryComboBox.Items.Add("Kuwait");
            CountryComboBox.Items.Add("Kyrgyzstan");
            CountryComboBox.Items.Add("Laos");
            CountryComboBox.Items.Add("Latvia");
            CountryComboBox.Items.Add("Lebanon");
            CountryComboBox.Items.Add("Lesotho");
            CountryComboBox.Items.Add("Liberia");
            CountryComboBox.Items.Add("Libya");
            CountryComboBox.Items.Add("Liechtenstein");
            CountryComboBox.Items.Add("Lithuania");
            CountryComboBox.Items.Add("Luxembourg");
            CountryComboBox.Items.Add("Macau");
            CountryComboBox.Items.Add("Macedonia");
            CountryComboBox.Items.Add("Madagascar");
            CountryComboBox.Items.Add("Malawi");
            CountryComboBox.Items.Add("Malaysia");
            CountryComboBox.Items.Add("Maldives");
            CountryComboBox.Items.Add("Mali");
            CountryComboBox.Items.Add("Malta");
            CountryComboBox.Items.Add("Marshall Is.");
            CountryComboBox.Items.Add("Martinique");
            CountryComboBox.Items.Add("Mauritania");
            CountryComboBox.Items.Add("Mauritius");
            CountryComboBox.Items.Add("Mayotte");
            CountryComboBox.Items.Add("Mexico");
            CountryComboBox.Items.Add("Micronesia");
            CountryComboBox.Items.Add("Moldova");
            CountryComboBox.Items.Add("Monaco");
            CountryComboBox.Items.Add("Mongolia");
            CountryComboBox.Items.Add("Montserrat");
            CountryComboBox.Items.Add("Morocco");
            CountryComboBox.Items.Add("Mozambique");
            CountryComboBox.Items.Add("Myanmar");
            CountryComboBox.Items.Add("Namibia");
            CountryComboBox.Items.Add("Nauru");
            CountryComboBox.Items.Add("Nepal");
            CountryComboBox.Items.Add("Netherlands");
            CountryComboBox.Items.Add("Netherlands Antilles");
            CountryComboBox.Items.Add("New Caledonia");
            CountryComboBox.Items.Add("New Zealand");
            CountryComboBox.Items.Add("Nicaragua");
            CountryComboBox.Items.Add("Niger");
            CountryComboBox.Items.Add("Nigeria");
            CountryComboBox.Items.Add("Niue");
            CountryComboBox.Items.Add("Norfolk Is.");
            CountryComboBox.Items.Add("Northern Mariana Islands");
            CountryComboBox.Items.Add("Norway");
            CountryComboBox.Items.Add("Oman");
            CountryComboBox.Items.Add("Pakistan");
            CountryComboBox.Items.Add("Palau");
            CountryComboBox.Items.Add("Panama");
            CountryComboBox.Items.Add("Papua New Guinea");
            CountryComboBox.Items.Add("Paraguay");
            CountryComboBox.Items.Add("Peru");
            CountryComboBox.Items.Add("Philippines");
            CountryComboBox.Items.Add("Pitcairn");
            CountryComboBox.Items.Add("Poland");
            CountryComboBox.Items.Add("Portugal");
            CountryComboBox.Items.Add("Puerto Rico");
            CountryComboBox.Items.Add("PRI");
            CountryComboBox.Items.Add("Puerto Rico");
            CountryComboBox.Items.Add("Qatar");
            CountryComboBox.Items.Add("Reunion");
            CountryComboBox.Items.Add("Romania");
            CountryComboBox.Items.Add("Russia");
            CountryComboBox.Items.Add("Rwanda");
            CountryComboBox.Items.Add("Saint Lucia");
            CountryComboBox.Items.Add("Samoa");
            CountryComboBox.Items.Add("San Marino");
            CountryComboBox.Items.Add("Sao Tome/Principe");
            CountryComboBox.Items.Add("Saudi Arabia");
            CountryComboBox.Items.Add("Senegal");
            CountryComboBox.Items.Add("Seychelles");
            CountryComboBox.Items.Add("Sierra Leone");
            CountryComboBox.Items.Add("Singapore");
            CountryComboBox.Items.Add("Slovakia");
            CountryComboBox.Items.Add("Slovenia");
            CountryComboBox.Items.Add("Solomon Is.");
            CountryComboBox.Items.Add("Somalia");
            CountryComboBox.Items.Add("South Africa");
            CountryComboBox.Items.Add("S. Georgia/S. Sandwich Is.");
            CountryComboBox.Items.Add("Spain");
            CountryComboBox.Items.Add("Sri Lanka");
            CountryComboBox.Items.Add("St. Helena");
            CountryComboBox.Items.Add("St. Pierre/Miquelon");
            CountryComboBox.Items.Add("St. Kitts & Nevis");
            CountryComboBox.Items.Add("St.Vincent");
            CountryComboBox.Items.Add("Sudan");
            CountryComboBox.Items.Add("Suriname");
            CountryComboBox.Items.Add("Svalbard/Jan Mayen Is.");
            CountryComboBox.Items.Add("Swaziland");
            CountryComboBox.Items.Add("Sweden");
            CountryComboBox.Items.Add("Switzerland");
            CountryComboBox.Items.Add("Syria");
            CountryComboBox.Items.Add("Taiwan");
            CountryComboBox.Items.Add("Tajikistan");
            CountryComboBox.Items.Add("Tanzania");
            CountryComboBox.Items.Add("Thailand");
            CountryComboBox.Items.Add("Togo");
            CountryComboBox.Items.Add("Tokelau");
            CountryComboBox.Items.Add("Tonga");
            CountryComboBox.Items.Add("Trinidad & Tobago");
            CountryComboBox.Items.Add("Tunisia");
            CountryComboBox.Items.Add("Turkey");
            CountryComboBox.Items.Add("Turkmenistan");
            CountryComboBox.Items.Add("Turks and Caicos Is.");
            CountryComboBox.Items.Add("Tuvula");
            CountryComboBox.Items.Add("Uganda");
            CountryComboBox.Items.Add("Ukraine");
            CountryComboBox.Items.Add("United Arab Emirates");
            CountryComboBox.Items.Add("United Kingdom");
            CountryComboBox.Items.Add("Uruguay");
            CountryComboBox.Items.Add("Uzbekistan");
            CountryComboBox.Items.Add("Vanuatu");
            CountryComboBox.Items.Add("Venezuela");
            CountryComboBox.Items.Add("Viet Nam");
            CountryComboBox.Items.Add("Virgin Is. (British)");
            CountryComboBox.Items.Add("Virgin Is. (US)");
            CountryComboBox.Items.Add("Wallis/Futuna Is.");
            CountryComboBox.Items.Add("Yemen");
            CountryComboBox.Items.Add("Yugoslavia");
            CountryComboBox.Items.Add("Zaire");
            CountryComboBox.Items.Add("Zambia");
            CountryComboBox.Items.Add("Zimbabwe");
            CountryComboBox.EndUpdate();
        }
        ///===============================================================
        private void CityNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Searches only after the first Shown, so the constructor's Text assignments run no
            // search.
            if (FormShownOnce == true)
                DoSearch(CityNameTextBox.Text, StateComboBox.Text, CountryComboBox.Text);
        }
        ///===============================================================
        private void USStateComboBox_TextChanged(object sender, EventArgs e)
        {
            if (FormShownOnce == true)
                DoSearch(CityNameTextBox.Text, StateComboBox.Text, CountryComboBox.Text);
        }
        ///===============================================================
        private void CountryComboBox_TextChanged(object sender, EventArgs e)
        {
            if (FormShownOnce == true)
                DoSearch(CityNameTextBox.Text, StateComboBox.Text, CountryComboBox.Text);
        }
        ///===============================================================
        private void ShowCityButton_Click(object sender, EventArgs e)
        {
            ClosedWithValidSearch = true;
            Close();
        }
        ///===============================================================
        private void MainDataGridView_CellClick(object sender,
            DataGridViewCellEventArgs e)
        {
            // Row -1 is the header row, and the rows from CityArrayLast on are blank filler.
            // Neither holds a city.
            if (e.RowIndex < 0)
                return;

            if (e.RowIndex >= CityArrayLast)
                return;

            ShowCityRec = CityArray[SortIndexArray[e.RowIndex]];

            if (ShowCityRec.State.Length == 0)
                ShowCityButton.Text = "Show: " + ShowCityRec.Name + ", " + ShowCityRec.Country;
            else
                ShowCityButton.Text = "Show: " + ShowCityRec.Name + ", " + ShowCityRec.State;
        }
        ///===============================================================
        private void MainDataGridView_CellDoubleClick(object sender,
            DataGridViewCellEventArgs e)
        {
            // The first click of the double click has already run CellClick, which made this row's
            // city ShowCityRec.
            if (e.RowIndex < 0 || e.RowIndex >= CityArrayLast)
                return;

            ClosedWithValidSearch = true;
            Close();
        }
        ///===============================================================
        private void CopyButton_Click(object sender, EventArgs e)
        {
            // Copies the listed cities in their shown (sorted) order, one line each, with every
            // cell followed by a tab and no header line.
            string s = "";
            for (int i = 0; i < MainDataGridView.RowCount; ++i)
            {
                string svalue = (string)MainDataGridView.Rows[i].Cells[0].Value;

                // Skips the blank filler rows left by ClearGrid.
                if (svalue.Trim() == "")
                    continue;

                svalue = "";

                for (int j = 0; j < MainDataGridView.ColumnCount; ++j)
                {
                    svalue += (string)MainDataGridView.Rows[i].Cells[j].Value + "\t";                   
                }

                s += svalue + "\r\n";
            }

            // With nothing listed, the clipboard is left as it was.
            if (s.Length == 0)
                return;

            Clipboard.SetText(s, TextDataFormat.UnicodeText);
        }
        ///===============================================================
        private void MainDataGridView_ColumnHeaderMouseClick(object sender,
            DataGridViewCellMouseEventArgs e)
        {
            // With no city name typed, sorting is allowed only for one chosen country (not empty
            // and not "All Countries") with at most 5000 listed. Each sort repeats full passes
            // until none swaps, so its time grows with the square of the count.
            if (CityNameTextBox.Text.Length < 1)
            {
                if (CountryComboBox.Text.Length < 2)
                    return;

                if (CountryComboBox.Text == "All Countries")
                    return;

                if (CityArrayLast > 5000)
                    return;
            }

            if (e.ColumnIndex == 0)
                SortByCityName();

            if (e.ColumnIndex == 1)
                SortByCountyName();

            if (e.ColumnIndex == 2)
                SortByStateProvince();

            if (e.ColumnIndex == 3)
                SortByCountry();

            if (e.ColumnIndex == 4)
                SortByLatitude();

            if (e.ColumnIndex == 5)
                SortByLongitude();

            if (e.ColumnIndex == 8)
                SortByPopulation();

            // Runs on every header click, including Capital, County Seat and column 9. Those have
            // no sort and keep the current order.
            FillRows();
        }
        ///===============================================================
        internal bool AddCityRec(CityRec Rec)
        {
            // Returns false and adds nothing for a record without a name. It changes the record it
            // is given: null texts become "", the name is trimmed, and a Country of "*" becomes
            // "". The empty texts let the handlers read State.Length without a null check.
            if (Rec.Name == null)
                return false;

            if (Rec.State == null)
                Rec.State = "";

            if (Rec.County == null)
                Rec.County = "";

            if (Rec.Country == null)
                Rec.Country = "";

            Rec.Name = Rec.Name.Trim();

            if (Rec.Name.Length < 1)
                return false;

            if (Rec.Country == "*")
                Rec.Country = "";

            // Made on first use with 8192 slots each, and reused by later searches.
            if (CityArray == null)
            {
                CityArrayLast = 0;

                try
                {
                    CityArray = new CityRec[8192];
                    SortIndexArray = new int[CityArray.Length];
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Not enough memory for the City arrays in the city search form."
                        + "\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }

            CityArray[CityArrayLast] = Rec;
            SortIndexArray[CityArrayLast] = CityArrayLast;
            ++CityArrayLast;

            // Grows by 8192 while one slot is still free, so the next add always has room. With
            // 8192 slots, adding the 8191st record takes both arrays to 16384.
            if (CityArrayLast + 1 >= CityArray.Length)
            {
                try
                {
                    Array.Resize<CityRec>(ref CityArray, CityArray.Length + 8192);
                    // SortIndexArray is kept the same length as CityArray.
                    Array.Resize<int>(ref SortIndexArray, CityArray.Length);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Not enough memory to resize the City arrays in the city search form."
                        + "\r\n" + ex.Message, "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }

            return true;
        }
        ///===============================================================
        internal void SortByCityName()
        {
            int i;
            int n;
            bool Ret;
            string s, s1;

            // A bubble sort on SortIndexArray, repeating passes until one makes no swap. Only a
            // strictly greater pair swaps, so equal names keep their previous order. Sorting by
            // state and then by city name therefore leaves same-named cities in state order.
            do
            {
                Ret = false;

                for (i = 0; i < CityArrayLast - 1; ++i)
                {
                    s1 = CityArray[SortIndexArray[i]].Name;
                    s = CityArray[SortIndexArray[i + 1]].Name;

                    // A case-insensitive compare under the current culture.
                    n = string.Compare(s1, s, true);

                    if (n > 0)
                    {
                        n = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = n;
                        Ret = true;
                    }
                }
            }
            while (Ret == true);
        }
        ///===============================================================
        internal void SortByCountyName()
        {
            int i;
            int n;
            bool Ret;
            string s, s1;

            // The same stable bubble sort as SortByCityName, by County.
            do
            {
                Ret = false;

                for (i = 0; i < CityArrayLast - 1; ++i)
                {
                    s1 = CityArray[SortIndexArray[i]].County;
                    s = CityArray[SortIndexArray[i + 1]].County;

                    n = string.Compare(s1, s, true);

                    if (n > 0)
                    {
                        n = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = n;
                        Ret = true;
                    }
                }
            }
            while (Ret == true);
        }
        ///===============================================================
        internal void SortByStateProvince()
        {
            int i;
            int n;
            bool Ret;
            string s, s1;

            // The same stable bubble sort as SortByCityName, by State.
            do
            {
                Ret = false;

                for (i = 0; i < CityArrayLast - 1; ++i)
                {
                    s1 = CityArray[SortIndexArray[i]].State;
                    s = CityArray[SortIndexArray[i + 1]].State;

                    n = string.Compare(s1, s, true);

                    if (n > 0)
                    {
                        n = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = n;
                        Ret = true;
                    }
                }
            }
            while (Ret == true);
        }
        ///===============================================================
        internal void SortByCountry()
        {
            int i;
            int n;
            bool Ret;
            string s, s1;

            // The same stable bubble sort as SortByCityName, by Country.
            do
            {
                Ret = false;

                for (i = 0; i < CityArrayLast - 1; ++i)
                {
                    s1 = CityArray[SortIndexArray[i]].Country;
                    s = CityArray[SortIndexArray[i + 1]].Country;

                    n = string.Compare(s1, s, true);

                    if (n > 0)
                    {
                        n = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = n;
                        Ret = true;
                    }
                }
            }
            while (Ret == true);
        }
        ///===============================================================
        internal void SortByLatitude()
        {
            int i;
            int n;
            bool Ret;
            double x, x1;

            // Stable and ascending, by the raw Latitude.
            do
            {
                Ret = false;

                for (i = 0; i < CityArrayLast - 1; ++i)
                {
                    x1 = CityArray[SortIndexArray[i]].Latitude;
                    x = CityArray[SortIndexArray[i + 1]].Latitude;

                    if (x1 > x)
                    {
                        n = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = n;
                        Ret = true;
                    }
                }
            }
            while (Ret == true);
        }
        ///===============================================================
        internal void SortByLongitude()
        {
            int i;
            int n;
            bool Ret;
            double x, x1;

            // Stable and ascending, by the raw Longitude.
            do
            {
                Ret = false;

                for (i = 0; i < CityArrayLast - 1; ++i)
                {
                    x1 = CityArray[SortIndexArray[i]].Longitude;
                    x = CityArray[SortIndexArray[i + 1]].Longitude;

                    if (x1 > x)
                    {
                        n = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = n;
                        Ret = true;
                    }
                }
            }
            while (Ret == true);
        }
        ///===============================================================
        internal void SortByPopulation()
        {
            int i;
            int n;
            bool Ret;
            int x, x1;

            // Stable and ascending, by the raw Population.
            do
            {
                Ret = false;

                for (i = 0; i < CityArrayLast - 1; ++i)
                {
                    x1 = CityArray[SortIndexArray[i]].Population;
                    x = CityArray[SortIndexArray[i + 1]].Population;

                    if (x1 > x)
                    {
                        n = SortIndexArray[i];
                        SortIndexArray[i] = SortIndexArray[i + 1];
                        SortIndexArray[i + 1] = n;
                        Ret = true;
                    }
                }
            }
            while (Ret == true);
        }
        ///===============================================================
        private void CityNameTextBox_KeyDown(object sender,
            KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;

            // Enter picks only when exactly one city is listed. With one, SortIndexArray[0] is 0,
            // so CityArray[0] is that city.
            if (CityArrayLast == 1)
            {
                ShowCityRec = CityArray[0];
                ClosedWithValidSearch = true;
                Close();
            }
        }
        ///===============================================================
        private void MainDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Set only by Enter in the grid, just before the form closes.
            if (DisableSelectionChanged == true)
                return;

            // Covers keyboard moves of the current cell as well as mouse moves. It updates
            // ShowCityRec and the Show button the way CellClick does.
            DataGridViewCell Cell = MainDataGridView.CurrentCell;

            if (Cell == null)
                return;

            if (Cell.RowIndex < 0)
                return;

            if (Cell.RowIndex >= CityArrayLast)
                return;

            ShowCityRec = CityArray[SortIndexArray[Cell.RowIndex]];

            if (ShowCityRec.State.Length == 0)
                ShowCityButton.Text = "Show: " + ShowCityRec.Name + ", " + ShowCityRec.Country;
            else
                ShowCityButton.Text = "Show: " + ShowCityRec.Name + ", " + ShowCityRec.State;
        }
        ///===============================================================
        private void MainDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;

            DataGridViewCell Cell = MainDataGridView.CurrentCell;

            if (Cell == null)
                return;

            int iRow = Cell.RowIndex;

            if (iRow < 0)
                return;

            if (iRow >= CityArrayLast)
                return;

            // From here on SelectionChanged ignores changes, since the flag is never cleared. The
            // record picked here stays ShowCityRec while the form closes.
            DisableSelectionChanged = true;

            ShowCityRec = CityArray[SortIndexArray[iRow]];
            ClosedWithValidSearch = true;
            Close();
        }
        ///===============================================================
    }
}
