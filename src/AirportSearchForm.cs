/*
 * Lets the user filter the main form's airport collection by name text and state, lists the
 * matches in a grid, and hands one chosen record back to the caller. The MainForm constructor
 * builds the grid and the state list, sorts the shared collection by name and runs a search with
 * empty filters. After that, each change to the name box or state combo, and each header click,
 * reruns DoSearch. DoSearch replaces AirportList and refills the grid so that grid row i shows
 * AirportList[i]. Clicks and current-cell moves point ShowAirportRec at the matching record, and
 * the Show button, a double-click or Enter closes the form with ClosedWithValidSearch set, an
 * outcome exposed through GetClosedWithValidSearch and GetShowAirportRec.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoTor
  {
  public partial class AirportSearchForm : Form
    {
    /// <summary>
    /// Stays false until the first Shown event. The two TextChanged handlers skip searching while
    /// it is false, so only the constructor's search runs during setup, and the Shown work runs
    /// once.
    /// </summary>
    bool FormShownOnce;
    /// <summary>
    /// Set true only by the Show button, a double-click on a listed row, or Enter. Closing the
    /// window any other way leaves it false.
    /// </summary>
    bool ClosedWithValidSearch;

    /// <summary>
    /// Source of the airport collection (MapData.AllAirports) and of the lat/long display setting;
    /// the form searches and re-sorts that collection held by the main form.
    /// </summary>
    MainForm           MForm;               //the GeigerGraph's main form
    /// <summary>
    /// The record handed back to the caller. It starts as an empty AirportRec, becomes the first
    /// match after each search, and then follows clicks and the current cell.
    /// </summary>
    AirportRec         ShowAirportRec;
    /// <summary>
    /// Replaced on every search. Its index order matches the grid's row order, which is how row
    /// indexes from grid events become records; the grid has extra blank rows past its end.
    /// </summary>
    List<AirportRec>   AirportList;         //list from search
    /// <summary>
    /// Set only in MainDataGridView_KeyDown just before closing, so later SelectionChanged events
    /// cannot replace the record chosen by Enter. It is never cleared.
    /// </summary>
    bool               DisableSelectionChanged;

    //===========================================================
    AirportSearchForm()
      {
      // Leaves MForm, AirportList and ShowAirportRec unset; only the constructor taking a MainForm
      // prepares the form for searching.
      InitializeComponent();
      }

    //===========================================================
    internal AirportSearchForm( MainForm UseForm )
      {
      InitializeComponent();

      MForm = UseForm;

      // SetupGrid must follow InitializeComponent, which creates the ten designer columns that it
      // indexes by position 0 to 9.
      SetupGrid();
      SetupStatesComboBox();

      const string Guide = "To find an Airport, type the first few letters of it in the space, selecting "
        + "the State as desired. You can also double-click on an Airport in the list, or you can highlight an Airport "
        + "and select the Show button or press the Enter Key. If there's only one Airport in the list, you can "
        + "press Enter to bring it up.\r\n\r\nChoose the Copy button to copy the Airport data to the Clipboard, from "
        + "where you can paste the data as desired.";

      GuideTextBox.Text = Guide;

      ShowAirportRec = new AirportRec();
      AirportList    = new List<AirportRec>();
      // Sorts the main form's collection by name each time this form is built, so the first
      // listing is in name order whatever order the collection was left in.
      MForm.MapData.AllAirports.SortByName();

      // Fills the grid before the form is shown, using empty name and state. The TextChanged
      // handlers do nothing until FormShownOnce is set.
      DoSearch( "", "" );

      }

    //===========================================================
    internal bool GetClosedWithValidSearch()
      {
      return ClosedWithValidSearch;
      }

    //===========================================================
    internal AirportRec GetShowAirportRec()
      {
      return ShowAirportRec;
      }

    //===========================================================
    private void AirportSearchForm_Shown( object sender, EventArgs e )
      {
      // Shown handling runs once: it sizes the guide box, puts focus in the name box, and sets
      // FormShownOnce so that typing starts new searches.
      if ( !FormShownOnce )
        {
        SetGuideBoxWidth();

        FormShownOnce = true;

        AirportNameTextBox.Select();
        }
      }

    //===========================================================
    private void SetGuideBoxWidth()
      {
      Size size = GuideTextBox.Size;
      // Keeps the guide box 38 pixels narrower than the form's outer width; a form 845 pixels wide
      // gives a box 807 pixels wide.
      size.Width = Width - 38;
      GuideTextBox.Size = size;
      }

    //===========================================================
    private void AirportSearchForm_Resize( object sender, EventArgs e )
      {
      // Each resize recomputes the guide box width from the new form width.
      SetGuideBoxWidth();
      }


    //===========================================================
    private void SetupGrid()
      {
      ((ISupportInitialize) MainDataGridView).BeginInit();

      // Layers behaviour over the designer settings: no user-added or user-deleted rows, cell
      // selection, no row headers and read-only columns, since only DoSearch fills the rows.
      MainDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      MainDataGridView.AllowUserToAddRows    = false;
      MainDataGridView.AllowUserToDeleteRows = false;
      MainDataGridView.AllowUserToResizeRows = false;
      MainDataGridView.AllowUserToResizeColumns = true;
      // Affects only the grid's own Ctrl+C copy, which includes headers. CopyButton_Click builds
      // its text separately and adds no header line.
      MainDataGridView.ClipboardCopyMode        = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
      MainDataGridView.RowHeadersVisible        = false;
      MainDataGridView.RowTemplate.Height       = 24;
      MainDataGridView.SelectionMode            = DataGridViewSelectionMode.CellSelect;

      MainDataGridView.GridColor                = SystemColors.AppWorkspace;

      var DefStyle               = new DataGridViewCellStyle();
      DefStyle.Font               = new Font("Microsoft Sans Serif", 14.0F, FontStyle.Regular, GraphicsUnit.Pixel);
      DefStyle.Alignment          = DataGridViewContentAlignment.MiddleLeft;
      DefStyle.BackColor          = SystemColors.Window;
      DefStyle.ForeColor          = SystemColors.ControlText;
      DefStyle.SelectionBackColor = SystemColors.Highlight;
      DefStyle.SelectionForeColor = SystemColors.HighlightText;
      DefStyle.WrapMode           = DataGridViewTriState.False;
      DefStyle.Alignment          = DataGridViewContentAlignment.MiddleLeft;

      MainDataGridView.DefaultCellStyle = DefStyle;

      var HeaderStyle                = new DataGridViewCellStyle();
      HeaderStyle.Font               = new Font("Microsoft Sans Serif", 14.0F, FontStyle.Regular, GraphicsUnit.Pixel);
      HeaderStyle.Alignment          = DataGridViewContentAlignment.MiddleLeft;
      HeaderStyle.BackColor          = SystemColors.Control;
      HeaderStyle.ForeColor          = SystemColors.WindowText;
      HeaderStyle.SelectionBackColor = SystemColors.Highlight;
      HeaderStyle.SelectionForeColor = SystemColors.HighlightText;
      HeaderStyle.WrapMode           = DataGridViewTriState.True;

      MainDataGridView.ColumnHeadersDefaultCellStyle = HeaderStyle;

      var RightDefStyle               = new DataGridViewCellStyle();
      RightDefStyle.Font               = new Font("Microsoft Sans Serif", 14.0F, FontStyle.Regular, GraphicsUnit.Pixel);
      RightDefStyle.Alignment          = DataGridViewContentAlignment.MiddleRight;
      RightDefStyle.BackColor          = SystemColors.Window;
      RightDefStyle.ForeColor          = SystemColors.ControlText;
      RightDefStyle.SelectionBackColor = SystemColors.Highlight;
      RightDefStyle.SelectionForeColor = SystemColors.HighlightText;
      RightDefStyle.WrapMode           = DataGridViewTriState.False;

      // Latitude and Longitude, columns 2 and 3, are right-aligned in both cells and headers; the
      // other columns use the left-aligned default.
      MainDataGridView.Columns[2].DefaultCellStyle = RightDefStyle;
      MainDataGridView.Columns[3].DefaultCellStyle = RightDefStyle;

      var RightHeaderStyle               = new DataGridViewCellStyle();
      RightHeaderStyle.Font               = new Font("Microsoft Sans Serif", 14.0F, FontStyle.Regular, GraphicsUnit.Pixel);
      RightHeaderStyle.Alignment          = DataGridViewContentAlignment.MiddleRight;
      RightHeaderStyle.BackColor          = SystemColors.Window;
      RightHeaderStyle.ForeColor          = SystemColors.ControlText;
      RightHeaderStyle.SelectionBackColor = SystemColors.Highlight;
      RightHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
      RightHeaderStyle.WrapMode           = DataGridViewTriState.True;
      RightHeaderStyle.Padding            = new Padding( 1 );

      MainDataGridView.Columns[2].HeaderCell.Style = RightHeaderStyle;
      MainDataGridView.Columns[3].HeaderCell.Style = RightHeaderStyle;

      // Programmatic sort mode stops the grid from reordering rows itself, which would break the
      // row-to-AirportList index match. Header clicks go to
      // MainDataGridView_ColumnHeaderMouseClick instead.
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

      MainDataGridView.Columns[0].Width = 250;
      MainDataGridView.Columns[1].Width = 70;
      MainDataGridView.Columns[2].Width = 100;
      MainDataGridView.Columns[3].Width = 100;
      MainDataGridView.Columns[4].Width = 200;
      MainDataGridView.Columns[5].Width = 100;
      MainDataGridView.Columns[6].Width = 100;
      MainDataGridView.Columns[7].Width = 100;
      MainDataGridView.Columns[8].Width = 100;
      MainDataGridView.Columns[9].Width = 100;

      MainDataGridView.Columns[0].HeaderText = "Name";
      MainDataGridView.Columns[1].HeaderText = "ID";
      MainDataGridView.Columns[2].HeaderText = "Latitude";
      MainDataGridView.Columns[3].HeaderText = "Longitude";
      MainDataGridView.Columns[4].HeaderText = "County";
      MainDataGridView.Columns[5].HeaderText = "State";
      // Columns 6 to 9 get blank headers and DoSearch never fills them, so they hold the empty
      // strings written by ClearGrid.
      MainDataGridView.Columns[6].HeaderText = " ";
      MainDataGridView.Columns[7].HeaderText = " ";
      MainDataGridView.Columns[8].HeaderText = " ";
      MainDataGridView.Columns[9].HeaderText = " ";

      ((ISupportInitialize) MainDataGridView).EndInit();

      }


    //===========================================================
    private void ClearGrid()
      {
      // Writes an empty string into every cell of every row, padding rows included, so nothing
      // from an earlier, longer result remains and CopyButton_Click finds "" rather than null in
      // blank name cells.
      for ( int i = 0; i < MainDataGridView.RowCount; i++ )
        {
        for ( int c = 0; c < MainDataGridView.ColumnCount; c++ )
          {
          MainDataGridView.Rows[i].Cells[c].Value = "";
          }
        }
      }


    //===========================================================
    private void SetupStatesComboBox()
      {
      // Items keep the order added, with All States first. The combo's text, whether typed or
      // picked, is passed unchanged to FindAirports as the state filter.
      StateComboBox.Sorted = false;
      StateComboBox.Items.Clear();
      StateComboBox.BeginUpdate();

      StateComboBox.Items.Add( "All States" );
      StateComboBox.Items.Add( "AL" );
      StateComboBox.Items.Add( "AK" );
      StateComboBox.Items.Add( "AZ" );
      StateComboBox.Items.Add( "AR" );
      StateComboBox.Items.Add( "CA" );
      StateComboBox.Items.Add( "CO" );
      StateComboBox.Items.Add( "CT" );
      StateComboBox.Items.Add( "DE" );
      StateComboBox.Items.Add( "DC" );
      StateComboBox.Items.Add( "FL" );
      StateComboBox.Items.Add( "GA" );
      StateComboBox.Items.Add( "HI" );
      StateComboBox.Items.Add( "ID" );
      StateComboBox.Items.Add( "IL" );
      StateComboBox.Items.Add( "IN" );
      StateComboBox.Items.Add( "IA" );
      StateComboBox.Items.Add( "KS" );
      StateComboBox.Items.Add( "KY" );
      StateComboBox.Items.Add( "LA" );
      StateComboBox.Items.Add( "ME" );
      StateComboBox.Items.Add( "MD" );
      StateComboBox.Items.Add( "MA" );
      StateComboBox.Items.Add( "MI" );
      StateComboBox.Items.Add( "MN" );
      StateComboBox.Items.Add( "MS" );
      StateComboBox.Items.Add( "MO" );
      StateComboBox.Items.Add( "MT" );
      StateComboBox.Items.Add( "NE" );
      StateComboBox.Items.Add( "NV" );
      StateComboBox.Items.Add( "NH" );
      StateComboBox.Items.Add( "NJ" );
      StateComboBox.Items.Add( "NM" );
      StateComboBox.Items.Add( "NY" );
      StateComboBox.Items.Add( "NC" );
      StateComboBox.Items.Add( "ND" );
      StateComboBox.Items.Add( "OH" );
      StateComboBox.Items.Add( "OK" );
      StateComboBox.Items.Add( "OR" );
      StateComboBox.Items.Add( "PA" );
      StateComboBox.Items.Add( "PR" );
      StateComboBox.Items.Add( "RI" );
      StateComboBox.Items.Add( "SC" );
      StateComboBox.Items.Add( "SD" );
      StateComboBox.Items.Add( "TN" );
      StateComboBox.Items.Add( "TX" );
      StateComboBox.Items.Add( "UT" );
      StateComboBox.Items.Add( "VA" );
      StateComboBox.Items.Add( "VI" );
      StateComboBox.Items.Add( "VT" );
      StateComboBox.Items.Add( "WA" );
      StateComboBox.Items.Add( "WI" );
      StateComboBox.Items.Add( "WV" );
      StateComboBox.Items.Add( "WY" );

      StateComboBox.EndUpdate();
      }


    //===========================================================
    private void CopyButton_Click( object sender, EventArgs e )
      {
      // Builds tab-separated text from the grid as displayed, so latitude and longitude appear in
      // the current decimal or degree format. Rows with a blank Name cell are skipped, and each
      // kept row lists all ten cells, each followed by a tab, ending with CRLF: one airport gives
      // six values then four empty fields.
      string Copy = "";

      for ( int i = 0; i < MainDataGridView.RowCount; i++ )
        {
        // The cast and Trim rely on ClearGrid having put a string into every cell.
        string Temp = (string) MainDataGridView.Rows[i].Cells[0].Value;

        if ( Temp.Trim() == "" )
          continue;

        Temp = "";

        for ( int c = 0; c < MainDataGridView.ColumnCount; c++ )
          {
          Temp += (string) MainDataGridView.Rows[i].Cells[c].Value + "\t";
          }

        Copy += Temp + "\r\n";
        }

      // With no listed rows the clipboard is left untouched.
      if ( Copy.Length == 0 )
        return;

      Clipboard.SetText( Copy, TextDataFormat.UnicodeText );
      }


    //===========================================================
    private void DoSearch( string Name, string State )
      {
      // Replaces AirportList, resizes and blanks the grid, updates the count label and resets
      // ShowAirportRec before filling rows, so any earlier pick is dropped by each search.
      AirportList = MForm.MapData.AllAirports.FindAirports( Name, State );

      // Keeps ten spare rows past the matches and at least fifty in all: 3 matches give 50 rows,
      // 120 matches give 130.
      int Rows = AirportList.Count + 10;

      if ( Rows < 50 )
        Rows = 50;

      MainDataGridView.RowCount = Rows;

      ClearGrid();

      // N0 adds group separators, so 1234 matches show as 1,234 under an English culture.
      NumberListedLabel.Text = "No. Listed: " + AirportList.Count.ToString( "N0" );

      // With no matches, the record handed back is a fresh empty AirportRec and the button reads
      // Close.
      if ( AirportList.Count < 1 )
        {
        ShowAirportRec      = new AirportRec();
        ShowAirportButton.Text = "Close";
        return;
        }

      ShowAirportRec = AirportList[0];

      // A first record with a null Name also sets Close and returns before the fill loop, so the
      // grid stays blank while the count label still shows the number found.
      if ( ShowAirportRec.Name == null )
        {
        ShowAirportButton.Text = "Close";
        return;
        }

      // An empty name gives Close. Otherwise the state is appended only when it is non-empty,
      // giving for example Show: Name, ST.
      if ( ShowAirportRec.Name.Length == 0 )
        ShowAirportButton.Text = "Close";
      else
        if ( ShowAirportRec.State.Length == 0 )
        ShowAirportButton.Text = "Show: " + ShowAirportRec.Name;
      else
        ShowAirportButton.Text = "Show: " + ShowAirportRec.Name + ", " + ShowAirportRec.State;

      int Row = 0;

      // Row i receives AirportList[i]. The click, selection and Enter handlers use this pairing to
      // map grid rows back to records.
      foreach ( AirportRec Rec in AirportList )
        {
        MainDataGridView.Rows[Row].Cells[0].Value = Rec.Name;
        MainDataGridView.Rows[Row].Cells[1].Value = Rec.LocationID;

        string LatStr = Rec.Lat.ToString( "N6" );
        string LonStr = Rec.Lon.ToString( "N6" );

        // The main form's setting picks either decimal degrees with six places or the
        // degree-minute-second text from Utility.
        if ( !MForm.GlobalProps.GetLatLongIsDecimal() )
          {
          LatStr = Utility.ShowLatitudeInDegreeMinSec( Rec.Lat );
          LonStr = Utility.ShowLongitudeInDegreeMinSec( Rec.Lon );
          }

        // Out-of-range values are replaced after formatting, so n/a wins in either format: a
        // longitude of 250 or a latitude of -95 shows n/a.
        if ( Math.Abs( Rec.Lon ) > 200 )
          LonStr = "n/a";

        if ( Math.Abs( Rec.Lat ) > 90 )
          LatStr = "n/a";

        MainDataGridView.Rows[Row].Cells[2].Value = LatStr;
        MainDataGridView.Rows[Row].Cells[3].Value = LonStr;

        MainDataGridView.Rows[Row].Cells[4].Value = Rec.County;
        MainDataGridView.Rows[Row].Cells[5].Value = Rec.State;

        Row++;
        }

      }


    //===========================================================
    private void AirportNameTextBox_TextChanged( object sender, EventArgs e )
      {
      // Each keystroke reruns the search with both filters; before the form is first shown these
      // changes are ignored.
      if ( FormShownOnce )
        DoSearch( AirportNameTextBox.Text, StateComboBox.Text );
      }


    //===========================================================
    private void StateComboBox_TextChanged( object sender, EventArgs e )
      {
      if ( FormShownOnce )
        DoSearch( AirportNameTextBox.Text, StateComboBox.Text );
      }


    //===========================================================
    private void ShowAirportButton_Click( object sender, EventArgs e )
      {
      // Sets the flag on every click, whatever the button text says. The caller gets whatever
      // ShowAirportRec holds then, which is an empty AirportRec after a search with no matches.
      ClosedWithValidSearch = true;
      Close();
      }


    //===========================================================
    private void MainDataGridView_CellClick( object sender, DataGridViewCellEventArgs e )
      {
      // Header clicks arrive with RowIndex -1, and padding rows lie at or past AirportList.Count;
      // both are ignored. This button text always starts with Show:, even for a record with an
      // empty name.
      if ( e.RowIndex < 0 )
        return;

      if ( e.RowIndex >= AirportList.Count )
        return;

      ShowAirportRec = AirportList[e.RowIndex];

      if ( ShowAirportRec.State.Length == 0 )
        ShowAirportButton.Text = "Show: " + ShowAirportRec.Name;
      else
        ShowAirportButton.Text = "Show: " + ShowAirportRec.Name + ", " + ShowAirportRec.State;
      }


    //===========================================================
    private void MainDataGridView_CellDoubleClick( object sender, DataGridViewCellEventArgs e )
      {
      // Needs no record assignment of its own: the first click of a double-click raises CellClick,
      // which already set ShowAirportRec for this row.
      if ( e.RowIndex < 0 || e.RowIndex >= AirportList.Count )
        return;

      ClosedWithValidSearch = true;
      Close();
      }


    //===========================================================
    private void AirportNameTextBox_KeyDown( object sender, KeyEventArgs e )
      {
      // Enter in the name box closes the form only when the search left exactly one match; with
      // zero or several matches it does nothing.
      if ( e.KeyCode == Keys.Return )
        {
        if ( AirportList.Count == 1 )
          {
          ShowAirportRec        = AirportList[0];
          ClosedWithValidSearch = true;
          Close();
          }
        }
      }


    //===========================================================
    private void MainDataGridView_ColumnHeaderMouseClick( object sender, DataGridViewCellMouseEventArgs e )
      {
      // Sorts the main form's collection by the clicked column, then reruns the current search to
      // rebuild the grid from it, which also resets ShowAirportRec to the first match. Columns 6
      // to 9 have no sort and only rerun the search.
      if ( e.ColumnIndex == 0 )
        MForm.MapData.AllAirports.SortByName();

      if ( e.ColumnIndex == 1 )
        MForm.MapData.AllAirports.SortByLocationID();

      if ( e.ColumnIndex == 2 )
        MForm.MapData.AllAirports.SortByLatitude();

      if ( e.ColumnIndex == 3 )
        MForm.MapData.AllAirports.SortByLongitude();

      if ( e.ColumnIndex == 4 )
        MForm.MapData.AllAirports.SortByCounty();

      if ( e.ColumnIndex == 5 )
        MForm.MapData.AllAirports.SortByState();

      DoSearch( AirportNameTextBox.Text, StateComboBox.Text );
      }


    //===========================================================
    private void MainDataGridView_SelectionChanged( object sender, EventArgs e )
      {
      // Keeps ShowAirportRec and the button text in step with keyboard or mouse moves of the
      // current cell. No current cell, or a cell in a padding row, changes nothing.
      if ( DisableSelectionChanged )
        return;

      var TheCell = MainDataGridView.CurrentCell;

      if ( TheCell == null )
        return;

      if ( TheCell.RowIndex < 0 )
        return;

      if ( TheCell.RowIndex >= AirportList.Count )
        return;

      ShowAirportRec = AirportList[TheCell.RowIndex];

      if ( ShowAirportRec.State.Length == 0 )
        ShowAirportButton.Text = "Show: " + ShowAirportRec.Name;
      else
        ShowAirportButton.Text = "Show: " + ShowAirportRec.Name + ", " + ShowAirportRec.State;
      }


    //===========================================================
    private void MainDataGridView_KeyDown( object sender, KeyEventArgs e )
      {
      // Enter on a listed grid row returns that row's record directly, reading the current cell
      // rather than relying on SelectionChanged.
      if ( e.KeyCode == Keys.Return )
        {
        var TheCell = MainDataGridView.CurrentCell;

        if ( TheCell == null )
          return;

        int Row = TheCell.RowIndex;

        if ( Row < 0 )
          return;

        if ( Row >= AirportList.Count )
          return;

        DisableSelectionChanged = true;

        ShowAirportRec        = AirportList[Row];
        ClosedWithValidSearch = true;
        Close();
        }
      }
    }

  }
