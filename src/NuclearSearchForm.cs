/*
 * Lets the user narrow the shared nuclear-site collection by name text, US state and country,
 * shows the matches in a grid, and hands one chosen record back to the calling form. The
 * constructor sets up the grid and both combo boxes, then runs one search. Each later change to
 * the name box or a combo box calls DoSearch again, which queries
 * MForm.MapData.AllNuclear.FindNuclear, refills the grid and resets ShowNuclearRec to the first
 * match. Clicks, selection changes and the Enter key change ShowNuclearRec, and every closing
 * handler sets ClosedWithValidSearch, so the caller reads GetClosedWithValidSearch and
 * GetShowNuclearRec after the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor
{
    public partial class NuclearSearchForm : Form
    {
        /// <summary>
        /// Set by the first Shown event. Until then the three TextChanged handlers do not search,
        /// so control setup in the constructor cannot start a search. It also limits the guide
        /// resize and initial focus to the first showing.
        /// </summary>
        private bool FormShownOnce;
        /// <summary>
        /// False until one of the closing handlers sets it. Closing the window any other way leaves
        /// it false, and the caller can read that as a cancel.
        /// </summary>
        private bool ClosedWithValidSearch;
        /// <summary>
        /// The owning main form. It supplies the site data, the demo-mode check and the
        /// latitude/longitude format setting. Only the internal constructor assigns it.
        /// </summary>
        private MainForm MForm;
        /// <summary>
        /// The record that the Show button names and that the caller receives. After a search that
        /// finds nothing it is a freshly constructed NuclearRec, not null.
        /// </summary>
        private NuclearRec ShowNuclearRec;
        /// <summary>
        /// Results of the most recent search, in grid order: grid row R shows NuclearList[R] for R
        /// below Count. Rows from Count upward are blank padding. Every row handler checks this
        /// bound before indexing.
        /// </summary>
        private List<NuclearRec> NuclearList;
        /// <summary>
        /// Set by the grid's Enter handler just before it closes the form. After that,
        /// SelectionChanged can no longer replace the record that was chosen.
        /// </summary>
        private bool DisableSelectionChanged;

        /// <summary>
        /// Runs only the designer setup. MForm, NuclearList and ShowNuclearRec stay null, so the
        /// search and copy paths depend on the internal constructor being used instead.
        /// </summary>
        private NuclearSearchForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the form for the given main form and fills the grid with an initial search.
        /// SetupGrid must run before DoSearch, because DoSearch writes cells by column index 0 to
        /// 8.
        /// </summary>
        internal NuclearSearchForm(MainForm UseForm)
        {
            InitializeComponent();

            MForm = UseForm;

            SetupGrid();
            SetupStatesComboBox();
            SetupCountryComboBox();
            // This assignment raises CountryComboBox_TextChanged, but FormShownOnce is still
            // false, so no search runs. The first search is the explicit call at the end.
            // StateComboBox.Text is never set here, so that call passes an empty state string.
            CountryComboBox.Text = "United States";

            string Guide = "To find a Nuclear Site, type the first few letters of it in the " +
                "space, selecting the US State or non-US Country, if applicable. You can also " +
                "double-click on a Nuclear Site in the list, or you can highlight a Nuclear Site and " +
                "select the Show button or press the Enter Key. If there's only one Nuclear Site in " +
                "the list, you can press Enter to bring it up." +
                "\r\n\r\n" +
                "Data can be sorted by Column by just mouse-clicking on the applicable Column header.  " +
                "Choose the Copy button to copy the Nuclear Site data to the Clipboard, " +
                "where you can paste the data as you may desire.\r\n" +
                "\r\n" +
                "Nuclear Power Plant listings are taken from the database of the International Nuclear " +
                "Safety Center. Coordinate locations are approximate, so if you have more exact coordinates, " +
                "please provide those to Torradex. Also, Comments indicating status of the plants is current " +
                "only as of the date of the program.\r\n" +
                "\r\n" +
                "Nuclear Site data for Atomic Testing is in part derived from the web " +
                "sites for \"The Physics Hypertextbook\" and \"The Catalog of Worldwide Nuclear Testing\". Nuclear Site " +
                "Data for Nuclear Weapons is derived in part from the web site for \"Bulletin " +
                "of the Atomic Scientists\".";
            // The guide box is read-only and multiline. The "\r\n" pairs in the string above
            // become its paragraph breaks.
            GuideTextBox.Text = Guide;

            // Both fields are given non-null values before the first search. DoSearch then
            // replaces both.
            ShowNuclearRec = new NuclearRec();
            NuclearList = new List<NuclearRec>();
            // First search: empty name, empty state and "United States". FindNuclear decides how
            // each of those values filters the data.
            DoSearch(NuclearNameTextBox.Text, StateComboBox.Text, CountryComboBox.Text);
        }

        /// <summary>
        /// Read by the caller after the form closes, to tell a selection apart from a plain close.
        /// </summary>
        internal bool GetClosedWithValidSearch()
        {
            return ClosedWithValidSearch;
        }

        /// <summary>
        /// Returns the record last chosen. It is meaningful mainly when GetClosedWithValidSearch
        /// returns true.
        /// </summary>
        internal NuclearRec GetShowNuclearRec()
        {
            return ShowNuclearRec;
        }

        /// <summary>
        /// Keeps the guide box 38 pixels narrower than the form's outer width. For example, a form
        /// 671 wide gives a box 633 wide. Size is a struct, so the copy is edited and then assigned
        /// back; changing GuideTextBox.Size.Width directly would not compile.
        /// </summary>
        private void SetGuideBoxWidth()
        {
            Size TempSize = GuideTextBox.Size;
            TempSize.Width = Width - 38;
            GuideTextBox.Size = TempSize;
        }

        /// <summary>
        /// Reconfigures the ten designer columns, which are addressed here and in DoSearch by index
        /// 0 to 9, so the column count must stay at least ten. Headers, widths, styles, read-only
        /// flags and sort modes set here replace the designer's placeholder values.
        /// </summary>
        private void SetupGrid()
        {
            // Setup the grid columns, data formatting

            ((ISupportInitialize)(MainDataGridView)).BeginInit();

            MainDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            MainDataGridView.AllowUserToAddRows = false;
            MainDataGridView.AllowUserToDeleteRows = false;
            MainDataGridView.AllowUserToResizeRows = false;
            MainDataGridView.AllowUserToResizeColumns = true;

            // Applies only to the grid's own Ctrl+C copy. The Copy button builds its text
            // separately and adds no header line.
            MainDataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;

            MainDataGridView.RowHeadersVisible = false;

            MainDataGridView.RowTemplate.Height = 24;
            // In cell selection the current cell's row index identifies the record.
            // SelectionChanged and KeyDown both read that index.
            MainDataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;

            MainDataGridView.GridColor = System.Drawing.SystemColors.AppWorkspace;

            // The base style for every data cell: one line, left-aligned. Columns 6 and 7 override
            // it below.
            DataGridViewCellStyle DefCellStyle = new DataGridViewCellStyle();
            DefCellStyle.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            DefCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            DefCellStyle.BackColor = SystemColors.Window;
            DefCellStyle.ForeColor = SystemColors.ControlText;
            DefCellStyle.SelectionBackColor = SystemColors.Highlight;
            DefCellStyle.SelectionForeColor = SystemColors.HighlightText;
            DefCellStyle.WrapMode = DataGridViewTriState.False;
            DefCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            MainDataGridView.DefaultCellStyle = DefCellStyle;

            DataGridViewCellStyle HdrCellStyle = new DataGridViewCellStyle();
            HdrCellStyle.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            HdrCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            HdrCellStyle.BackColor = SystemColors.Control;
            HdrCellStyle.ForeColor = SystemColors.WindowText;
            HdrCellStyle.SelectionBackColor = SystemColors.Highlight;
            HdrCellStyle.SelectionForeColor = SystemColors.HighlightText;
            // Headers may wrap onto several lines. ColumnHeadersHeightSizeMode.AutoSize lets the
            // header row grow to fit.
            HdrCellStyle.WrapMode = DataGridViewTriState.True;
            MainDataGridView.ColumnHeadersDefaultCellStyle = HdrCellStyle;

            // Right-aligned style for the Latitude and Longitude columns, so numbers with the same
            // count of decimals line up.
            DataGridViewCellStyle FieldDD_CellStyle = new DataGridViewCellStyle();
            FieldDD_CellStyle.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            FieldDD_CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            FieldDD_CellStyle.BackColor = SystemColors.Window;
            FieldDD_CellStyle.ForeColor = SystemColors.ControlText;
            FieldDD_CellStyle.SelectionBackColor = SystemColors.Highlight;
            FieldDD_CellStyle.SelectionForeColor = SystemColors.HighlightText;
            FieldDD_CellStyle.WrapMode = DataGridViewTriState.False;
            MainDataGridView.Columns[6].DefaultCellStyle = FieldDD_CellStyle;
            MainDataGridView.Columns[7].DefaultCellStyle = FieldDD_CellStyle;

            DataGridViewCellStyle FieldDD_HdrCellStyle = new DataGridViewCellStyle();
            FieldDD_HdrCellStyle.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            FieldDD_HdrCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            FieldDD_HdrCellStyle.BackColor = SystemColors.Window;
            FieldDD_HdrCellStyle.ForeColor = SystemColors.ControlText;
            FieldDD_HdrCellStyle.SelectionBackColor = SystemColors.Highlight;
            FieldDD_HdrCellStyle.SelectionForeColor = SystemColors.HighlightText;
            FieldDD_HdrCellStyle.WrapMode = DataGridViewTriState.True;
            // Header style for the same two columns, with one pixel of padding.
            FieldDD_HdrCellStyle.Padding = new Padding(1);
            MainDataGridView.Columns[6].HeaderCell.Style = FieldDD_HdrCellStyle;
            MainDataGridView.Columns[7].HeaderCell.Style = FieldDD_HdrCellStyle;

            // With Programmatic sorting the grid does not reorder rows itself.
            // ColumnHeaderMouseClick sorts the source collection and searches again, which keeps
            // row R paired with NuclearList[R].
            MainDataGridView.Columns[0].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[1].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[2].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[3].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[4].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[5].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[6].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[7].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[8].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[9].SortMode = DataGridViewColumnSortMode.Programmatic;

            // Every column is read-only. Cells are written only by DoSearch and ClearGrid.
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

            // Widths total 1440 pixels, wider than the 655-pixel designer client area, so the grid
            // scrolls horizontally at the default size.
            MainDataGridView.Columns[0].Width = 240;
            MainDataGridView.Columns[1].Width = 160;
            MainDataGridView.Columns[2].Width = 100;
            MainDataGridView.Columns[3].Width = 100;
            MainDataGridView.Columns[4].Width = 100;
            MainDataGridView.Columns[5].Width = 100;
            MainDataGridView.Columns[6].Width = 100;
            MainDataGridView.Columns[7].Width = 100;
            MainDataGridView.Columns[8].Width = 300;
            MainDataGridView.Columns[9].Width = 100;

            MainDataGridView.Columns[0].HeaderText = "Name";
            MainDataGridView.Columns[1].HeaderText = "Description";
            MainDataGridView.Columns[2].HeaderText = "Nearest City";
            MainDataGridView.Columns[3].HeaderText = "County";
            MainDataGridView.Columns[4].HeaderText = "State/Province";
            MainDataGridView.Columns[5].HeaderText = "Country";
            MainDataGridView.Columns[6].HeaderText = "Latitude";
            MainDataGridView.Columns[7].HeaderText = "Longitude";
            MainDataGridView.Columns[8].HeaderText = "Comments";
            // Column 9 gets a one-space header and DoSearch never fills it, so it only ever holds
            // the empty string written by ClearGrid.
            MainDataGridView.Columns[9].HeaderText = " ";

            ((ISupportInitialize)(MainDataGridView)).EndInit();
        }

        /// <summary>
        /// Writes an empty string into every cell instead of removing rows, so the row count set by
        /// DoSearch stays. Padding rows hold "" rather than null, which the Copy button's Trim
        /// check on column 0 depends on. For example, 3 matches give 13 rows, and 130 cells are
        /// blanked.
        /// </summary>
        private void ClearGrid()
        {
            for (int R = 0; R < MainDataGridView.RowCount; R++)
            {
                for (int C = 0; C < MainDataGridView.ColumnCount; C++)
                {
                    MainDataGridView.Rows[R].Cells[C].Value = "";
                }
            }
        }

        /// <summary>
        /// Fills the state list with "All States" first, then two-letter codes. Sorted is false, so
        /// this insertion order is the display order. The chosen text goes unchanged into
        /// FindNuclear.
        /// </summary>
        private void SetupStatesComboBox()
        {
            StateComboBox.Sorted = false;
            StateComboBox.Items.Clear();
            // Clear runs before BeginUpdate. BeginUpdate and EndUpdate bracket the adds so the
            // list redraws once instead of after each item.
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

        /// <summary>
        /// Fills the country list with three group entries first, "United States" at the top as the
        /// constructor's default, then single country names. The designer leaves the default
        /// DropDown style, so typed text is also allowed, and each keystroke triggers a search.
        /// </summary>
        private void SetupCountryComboBox()
        {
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

        /// <summary>
        /// Copies the listed rows as tab-separated text, one line per match, without a header line.
        /// In demo mode it returns silently and the clipboard is left as it was.
        /// </summary>
        private void CopyButton_Click(object sender, EventArgs e)
        {
            // Copy the data to the Clipboard.

            if (MForm.GetIsInDemoModeNoMessage())
            {
                return;
            }

            string OutStr = "";

            // Every row is visited, including the padding. Rows whose Name cell trims to empty are
            // skipped, so only filled rows are copied.
            for (int R = 0; R < MainDataGridView.RowCount; R++)
            {
                string RowStr = (string)MainDataGridView.Rows[R].Cells[0].Value;
                if (RowStr.Trim() == "")
                {
                    continue;
                }

                RowStr = "";
                // Each of the ten cells is followed by a tab, so every copied line ends with a tab
                // before "\r\n". For example, two matches give two lines of ten tab-terminated
                // fields, the last field always empty. A null cell value concatenates as an empty
                // string.
                for (int C = 0; C < MainDataGridView.ColumnCount; C++)
                {
                    RowStr += (string)MainDataGridView.Rows[R].Cells[C].Value + "\t";
                }

                OutStr += RowStr + "\r\n";
            }

            // When no row was copied, the clipboard is left as it was.
            if (OutStr.Length == 0)
            {
                return;
            }

            Clipboard.SetText(OutStr, TextDataFormat.UnicodeText);
        }

        /// <summary>
        /// Runs one search and rebuilds the grid from it. It also resets ShowNuclearRec and the
        /// Show button label to the first match, or to an empty record and "Close" when nothing
        /// matches. The row count and label are set before the first-record checks, so they are
        /// correct even on the early-return paths.
        /// </summary>
        private void DoSearch(string Name, string State, string Country)
        {
            NuclearList = MForm.MapData.AllNuclear.FindNuclear(Name, State, Country);
            // Ten blank rows always follow the matches. For example, 4 matches give 14 rows, and
            // rows 4 to 13 stay empty. With no match there are still 10 blank rows.
            int Rows = NuclearList.Count + 10;
            MainDataGridView.RowCount = Rows;

            // Setting RowCount keeps existing rows when the count grows or shrinks. This wipe
            // removes values left from the previous search before new ones are written.
            ClearGrid();

            // "N0" adds group separators and no decimals. For example, 1234 shows as "1,234" in
            // cultures that use a comma.
            NumberListedLabel.Text = "No. Listed: " + NuclearList.Count.ToString("N0");

            if (NuclearList.Count < 1)
            {
                ShowNuclearRec = new NuclearRec();
                ShowNuclearButton.Text = "Close";
                return;
            }

            ShowNuclearRec = NuclearList[0];

            // A null name on the first record ends the method here, before any row is filled. Only
            // the label and the blank grid remain.
            if (ShowNuclearRec.Name == null)
            {
                ShowNuclearButton.Text = "Close";
                return;
            }

            // An empty first name labels the button "Close" but still goes on to fill the rows.
            // Otherwise the label is "Show: name" plus ", state" when StateProvince is non-empty.
            if (ShowNuclearRec.Name.Length == 0)
            {
                ShowNuclearButton.Text = "Close";
            }
            else if (ShowNuclearRec.StateProvince.Length == 0)
            {
                ShowNuclearButton.Text = "Show: " + ShowNuclearRec.Name;
            }
            else
            {
                ShowNuclearButton.Text = "Show: " + ShowNuclearRec.Name + ", " + ShowNuclearRec.StateProvince;
            }

            // Rows are filled in list order. This keeps the row-to-record pairing that CellClick,
            // SelectionChanged and KeyDown rely on.
            int RowNum = 0;
            foreach (NuclearRec Rec in NuclearList)
            {
                MainDataGridView.Rows[RowNum].Cells[0].Value = Rec.Name;
                MainDataGridView.Rows[RowNum].Cells[1].Value = Rec.Description;
                MainDataGridView.Rows[RowNum].Cells[2].Value = Rec.NearestCity;
                MainDataGridView.Rows[RowNum].Cells[3].Value = Rec.County;
                MainDataGridView.Rows[RowNum].Cells[4].Value = Rec.StateProvince;
                MainDataGridView.Rows[RowNum].Cells[5].Value = Rec.Country;
                // "N6" gives six decimals, for example 35.123456. The degree-minute-second text
                // replaces it when the global setting is not decimal.
                string LatStr = Rec.Latitude.ToString("N6");
                string LongStr = Rec.Longitude.ToString("N6");

                if (!MForm.GlobalProps.GetLatLongIsDecimal())
                {
                    LatStr = Utility.ShowLatitudeInDegreeMinSec(Rec.Latitude);
                    LongStr = Utility.ShowLongitudeInDegreeMinSec(Rec.Longitude);
                }

                // These range checks run after either format is chosen, so they override both. A
                // longitude of magnitude above 200 or a latitude above 90 shows "n/a". For
                // example, a latitude of 95 gives "n/a", while 89.5 is formatted normally.
                if (Math.Abs(Rec.Longitude) > 200.0f)
                {
                    LongStr = "n/a";
                }

                if (Math.Abs(Rec.Latitude) > 90.0f)
                {
                    LatStr = "n/a";
                }

                MainDataGridView.Rows[RowNum].Cells[6].Value = LatStr;
                MainDataGridView.Rows[RowNum].Cells[7].Value = LongStr;
                // Column 9 is not written and keeps the "" from ClearGrid.
                MainDataGridView.Rows[RowNum].Cells[8].Value = Rec.Comments;
                RowNum++;
            }
        }

        /// <summary>
        /// Marks the close as a valid search and closes, the same as ShowNuclearButton_Click.
        /// </summary>
        private void ShowAirportButton_Click(object sender, EventArgs e)
        {
            ClosedWithValidSearch = true;
            Close();
        }

        /// <summary>
        /// A single click selects a record and relabels the Show button without closing. Header
        /// clicks (RowIndex -1) and padding rows at or past NuclearList.Count are ignored.
        /// </summary>
        private void MainDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.RowIndex >= NuclearList.Count)
            {
                return;
            }

            ShowNuclearRec = NuclearList[e.RowIndex];

            // Same label rule as in DoSearch: the state is appended only when it is non-empty.
            if (ShowNuclearRec.StateProvince.Length == 0)
            {
                ShowNuclearButton.Text = "Show: " + ShowNuclearRec.Name;
            }
            else
            {
                ShowNuclearButton.Text = "Show: " + ShowNuclearRec.Name + ", " + ShowNuclearRec.StateProvince;
            }
        }

        /// <summary>
        /// Double-clicking a filled row closes the form as a valid search. It does not set
        /// ShowNuclearRec itself, so the caller gets whatever the click and selection handlers last
        /// stored for that row.
        /// </summary>
        private void MainDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= NuclearList.Count)
            {
                return;
            }

            ClosedWithValidSearch = true;
            Close();
        }

        /// <summary>
        /// Shown runs after the form is visible, so Width here is the real size. Setting the flag
        /// enables searching from the text boxes, and focus goes to the name box so typing starts
        /// there.
        /// </summary>
        private void NuclearSearchForm_Shown(object sender, EventArgs e)
        {
            if (!(FormShownOnce))
            {
                SetGuideBoxWidth();
                FormShownOnce = true;
                NuclearNameTextBox.Select();
            }
        }

        /// <summary>
        /// Keeps the guide box width in step with the form on every resize.
        /// </summary>
        private void NuclearSearchForm_Resize(object sender, EventArgs e)
        {
            SetGuideBoxWidth();
        }

        /// <summary>
        /// Searches again on every keystroke, using the current text of all three filters.
        /// </summary>
        private void NuclearNameTextBox_TextChanged(object sender, EventArgs e)
        {
            if (FormShownOnce)
            {
                DoSearch(NuclearNameTextBox.Text, StateComboBox.Text, CountryComboBox.Text);
            }
        }

        /// <summary>
        /// Fires when a list item is picked or text is typed, in either case searching with the
        /// current filters.
        /// </summary>
        private void StateComboBox_TextChanged(object sender, EventArgs e)
        {
            if (FormShownOnce)
            {
                DoSearch(NuclearNameTextBox.Text, StateComboBox.Text, CountryComboBox.Text);
            }
        }

        /// <summary>
        /// Enter in the name box closes the form only when exactly one site matches, and returns
        /// that site. With zero or several matches the key does nothing here.
        /// </summary>
        private void NuclearNameTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (NuclearList.Count == 1)
                {
                    ShowNuclearRec = NuclearList[0];
                    ClosedWithValidSearch = true;
                    Close();
                }
            }
        }

        /// <summary>
        /// Sorts the shared collection that FindNuclear reads for the clicked column, then searches
        /// again so the grid shows the new order. Clicking column 9 sorts nothing but still
        /// searches again. No sort direction is kept here, so every click on the same header calls
        /// the same sort method. The new search also resets ShowNuclearRec to the first row.
        /// </summary>
        private void MainDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                MForm.MapData.AllNuclear.SortByName();
            }

            if (e.ColumnIndex == 1)
            {
                MForm.MapData.AllNuclear.SortByDescription();
            }

            if (e.ColumnIndex == 2)
            {
                MForm.MapData.AllNuclear.SortByNearestCity();
            }

            if (e.ColumnIndex == 3)
            {
                MForm.MapData.AllNuclear.SortByCounty();
            }

            if (e.ColumnIndex == 4)
            {
                MForm.MapData.AllNuclear.SortByStateProvince();
            }

            if (e.ColumnIndex == 5)
            {
                MForm.MapData.AllNuclear.SortByCountry();
            }

            if (e.ColumnIndex == 6)
            {
                MForm.MapData.AllNuclear.SortByLatitude();
            }

            if (e.ColumnIndex == 7)
            {
                MForm.MapData.AllNuclear.SortByLongitude();
            }

            if (e.ColumnIndex == 8)
            {
                MForm.MapData.AllNuclear.SortByComments();
            }

            DoSearch(NuclearNameTextBox.Text, StateComboBox.Text, CountryComboBox.Text);
        }

        /// <summary>
        /// Same as the state handler. It also fires on each typed character, since the country list
        /// accepts free text.
        /// </summary>
        private void CountryComboBox_TextChanged(object sender, EventArgs e)
        {
            if (FormShownOnce)
            {
                DoSearch(NuclearNameTextBox.Text, StateComboBox.Text, CountryComboBox.Text);
            }
        }

        /// <summary>
        /// Follows keyboard and mouse movement through the grid, keeping ShowNuclearRec and the
        /// button label on the current row. Padding rows and a missing current cell leave the last
        /// record in place.
        /// </summary>
        private void MainDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (DisableSelectionChanged)
            {
                return;
            }

            DataGridViewCell Cell = MainDataGridView.CurrentCell;
            // CurrentCell is null when no cell is current, for example while the grid has no rows.
            if (Cell == null)
            {
                return;
            }

            int Row = Cell.RowIndex;
            if (Row < 0)
            {
                return;
            }

            if (Row >= NuclearList.Count)
            {
                return;
            }

            ShowNuclearRec = NuclearList[Row];

            if (ShowNuclearRec.StateProvince.Length == 0)
            {
                ShowNuclearButton.Text = "Show: " + ShowNuclearRec.Name;
            }
            else
            {
                ShowNuclearButton.Text = "Show: " + ShowNuclearRec.Name + ", " + ShowNuclearRec.StateProvince;
            }
        }

        /// <summary>
        /// Enter on a filled row picks that row's record and closes as a valid search. Enter on a
        /// padding row does nothing.
        /// </summary>
        private void MainDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                DataGridViewCell Cell = MainDataGridView.CurrentCell;
                if (Cell == null)
                {
                    return;
                }

                int Row = Cell.RowIndex;
                if (Row < 0)
                {
                    return;
                }

                if (Row >= NuclearList.Count)
                {
                    return;
                }

                // Set before the record is stored and the form closed, so any later
                // SelectionChanged returns early instead of replacing the chosen record.
                DisableSelectionChanged = true;
                ShowNuclearRec = NuclearList[Row];

                ClosedWithValidSearch = true;
                Close();
            }
        }

        /// <summary>
        /// Closes as a valid search with whatever ShowNuclearRec currently holds. That includes the
        /// empty record DoSearch stores when nothing matched, which is when the button reads
        /// "Close".
        /// </summary>
        private void ShowNuclearButton_Click(object sender, EventArgs e)
        {
            ClosedWithValidSearch = true;
            Close();
        }
    }
}
