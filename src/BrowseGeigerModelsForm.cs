/*
 * Lets the user pick a Geiger counter model from a read-only grid filled from the model catalogue
 * held by the main form's counter form, and saves the pick to the global properties on OK. The
 * constructor styles the grid, sizes it to the catalogue count plus four spare rows and fills it.
 * The Shown handler then moves the current cell to the stored model. Cell clicks and selection
 * changes keep SelectedModel in step with column 0 of the chosen row. OK writes that value back,
 * and the model "Other" is sent to the add-model dialog instead of being saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TelvoTor
{
    public partial class BrowseGeigerModelsForm : Form
    {
        /// <summary>
        /// Main form that supplies the global properties and the model catalogue; it is set only by
        /// the internal constructor and used by every handler except Cancel and Help.
        /// </summary>
        private MainForm MForm = null;
        /// <summary>
        /// Display name of the row last picked, with any trailing "*" removed; it stays empty until
        /// the Shown handler or a click sets it, and CloseButton_Click saves it.
        /// </summary>
        private string SelectedModel = "";
        /// <summary>
        /// Model stored when the form opened; on OK it is compared with SelectedModel to decide
        /// whether to show the baseline CPM warning.
        /// </summary>
        private string OriginalModel = "";
        /// <summary>
        /// Keeps the Shown handler's initial selection from running more than once.
        /// </summary>
        private bool FormShownOnce = false;

        #region Constructors

        /// <summary>
        /// Parameterless constructor that only builds the controls; MForm stays null.
        /// </summary>
        private BrowseGeigerModelsForm() // default constructor
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order matters: OriginalModel is read before anything can change the stored model,
        /// and the grid is styled and given rows before FillRows writes into them.
        /// </summary>
        internal BrowseGeigerModelsForm(MainForm UseForm)
        {
            InitializeComponent();

            MForm = UseForm;
            OriginalModel = MForm.GlobalProps.GetGeigerModel();
            // The cable-help button is hidden here, and nothing in this file shows it again.
            TroubleshootCablesButton.Visible = false;

            SetupGrid();
            // FillRows writes to Rows[r] by index and never adds rows, so they must exist first;
            // for example, 10 models give 14 rows, and the last four stay blank.
            MainDataGridView.RowCount = MForm.GCounterForm.GModels.GetCount() + 4; // models plus some blank rows
            FillRows();
        }

        /// <summary>
        /// Confirms the choice; a double-click on a cell also lands here. In demo mode the dialog
        /// closes with OK and the selection is not saved.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            if (MForm.GetIsInDemoModeNoMessage())
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            string s;

            // "Other" is never saved: the user is told why and sent to the add-model dialog, and
            // this form stays open.
            if (SelectedModel == "Other")
            {
                s = "You have selected the model named \"Other\". The next screen will allow you to add a new geiger model to the list of geiger models.";
                MessageBox.Show(s, "GeigerGraph", MessageBoxButtons.OK);
                AddNewButton_Click(sender, e);
                return;
            }

            // Stores the choice first, then has the counter form pick up the new model.
            MForm.GlobalProps.SetGeigerModel2(SelectedModel);
            MForm.GCounterForm.UpdateGeigerModel();

            // Warns only when a model was set before, the choice differs from it and is not
            // "None"; for example, "" to "B" gives no warning, while "A" to "B" warns and opens
            // the Identify screen.
            if (OriginalModel != "" && OriginalModel != SelectedModel && SelectedModel != "None")
            {
                s = "Your Geiger counter model has changed. This will affect your baseline CPM value. " + 
                    "Please check your Baseline CPM value on the Identify screen.";
                MessageBox.Show(s, "GeigerGraph", MessageBoxButtons.OK);
                MForm.ShowIdentifyScreenForBrowseGeiger();
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        #region DataGridView routines

        /// <summary>
        /// Applies cell styles, widths, headers and read-only flags to the seven designer columns;
        /// it indexes columns 0–6, so the designer's column order decides which header lands on
        /// which column.
        /// </summary>
        internal void SetupGrid()
        {
            this.MainDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            ((ISupportInitialize)MainDataGridView).BeginInit();

            MainDataGridView.AllowUserToAddRows = false;
            MainDataGridView.AllowUserToDeleteRows = false;
            MainDataGridView.AllowUserToResizeRows = false;
            MainDataGridView.AllowUserToResizeColumns = true;
            // Ctrl+C on the grid includes the header text along with the selected cells.
            MainDataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            MainDataGridView.RowHeadersVisible = false;
            MainDataGridView.RowTemplate.Height = 24;
            // Cell selection keeps CurrentCell a single cell, which the selection handler reads.
            MainDataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            MainDataGridView.GridColor = SystemColors.AppWorkspace;

            DataGridViewCellStyle MyDataGridViewCellStyle1 = new DataGridViewCellStyle();
            MyDataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 14, FontStyle.Regular, GraphicsUnit.Pixel);
            MyDataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            MyDataGridViewCellStyle1.BackColor = SystemColors.Window;
            MyDataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            MyDataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            MyDataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            MyDataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            // this was causing numbers to be right justified
            MyDataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            MainDataGridView.DefaultCellStyle = MyDataGridViewCellStyle1;

            DataGridViewCellStyle MyDataGridViewCellStyle2 = new DataGridViewCellStyle();
            MyDataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 14, FontStyle.Regular, GraphicsUnit.Pixel);
            MyDataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            MyDataGridViewCellStyle2.BackColor = SystemColors.Control;
            MyDataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            MyDataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            MyDataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            MyDataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            MainDataGridView.ColumnHeadersDefaultCellStyle = MyDataGridViewCellStyle2;

            DataGridViewCellStyle MyDataGridViewCellStyle3 = new DataGridViewCellStyle();
            MyDataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 14, FontStyle.Regular, GraphicsUnit.Pixel);
            MyDataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
            MyDataGridViewCellStyle3.BackColor = SystemColors.Window;
            MyDataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            MyDataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            MyDataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            MyDataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            MyDataGridViewCellStyle3.Padding = new Padding(1, 1, 1, 1);
            // Columns 4–6 (sensitivity, equalization, pancake) get right-aligned headers that
            // wrap, with a small padding.
            MainDataGridView.Columns[4].HeaderCell.Style = MyDataGridViewCellStyle3;
            MainDataGridView.Columns[5].HeaderCell.Style = MyDataGridViewCellStyle3;
            MainDataGridView.Columns[6].HeaderCell.Style = MyDataGridViewCellStyle3;

            DataGridViewCellStyle MyDataGridViewCellStyle4 = new DataGridViewCellStyle();
            MyDataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 14, FontStyle.Regular, GraphicsUnit.Pixel);
            MyDataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            MyDataGridViewCellStyle4.BackColor = SystemColors.Window;
            MyDataGridViewCellStyle4.ForeColor = SystemColors.ControlText;
            MyDataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            MyDataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            MyDataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            // The values in the same three columns are right-aligned and do not wrap.
            MainDataGridView.Columns[4].DefaultCellStyle = MyDataGridViewCellStyle4;
            MainDataGridView.Columns[5].DefaultCellStyle = MyDataGridViewCellStyle4;
            MainDataGridView.Columns[6].DefaultCellStyle = MyDataGridViewCellStyle4;

            // With programmatic sorting, clicking a header does not sort the rows, and nothing
            // here sorts them, so the rows keep the catalogue order.
            MainDataGridView.Columns[0].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[1].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[2].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[3].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[4].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[5].SortMode = DataGridViewColumnSortMode.Programmatic;
            MainDataGridView.Columns[6].SortMode = DataGridViewColumnSortMode.Programmatic;

            // make all the columns read-only
            MainDataGridView.Columns[0].ReadOnly = true;
            MainDataGridView.Columns[1].ReadOnly = true;
            MainDataGridView.Columns[2].ReadOnly = true;
            MainDataGridView.Columns[3].ReadOnly = true;
            MainDataGridView.Columns[4].ReadOnly = true;
            MainDataGridView.Columns[5].ReadOnly = true;
            MainDataGridView.Columns[6].ReadOnly = true;

            // set column widths
            MainDataGridView.Columns[0].Width = 200;
            MainDataGridView.Columns[1].Width = 100;
            MainDataGridView.Columns[2].Width = 150;
            MainDataGridView.Columns[3].Width = 100;
            MainDataGridView.Columns[4].Width = 100;
            MainDataGridView.Columns[5].Width = 100;
            MainDataGridView.Columns[6].Width = 70;

            // set headers
            MainDataGridView.Columns[0].HeaderText = "Display Name";
            MainDataGridView.Columns[1].HeaderText = "Model Name";
            MainDataGridView.Columns[2].HeaderText = "Manufacturer";
            MainDataGridView.Columns[3].HeaderText = "GM Tube Make/Model";
            MainDataGridView.Columns[4].HeaderText = "Gamma Sensitivity";
            MainDataGridView.Columns[5].HeaderText = "Equalization";
            MainDataGridView.Columns[6].HeaderText = "Pancake";

            ((ISupportInitialize)MainDataGridView).EndInit();
        } // SetupGrid()

        /// <summary>
        /// Sets every cell to "" rather than leaving it null, so the later (string) casts and
        /// Trim/TrimEnd calls on column 0 also work on blank rows.
        /// </summary>
        private void ClearGrid()
        {
            int r, c;

            for (r = 0; r < MainDataGridView.RowCount; ++r)
            {
                for (c = 0; c < MainDataGridView.ColumnCount; ++c) MainDataGridView.Rows[r].Cells[c].Value = "";
            }
        } // ClearGrid()

        /// <summary>
        /// Clears the grid, then writes one row per model that has a display name, packed from row
        /// 0 with no gaps; rows past the last model stay "".
        /// </summary>
        internal void FillRows()
        {
            int r;
            List<string> ModelsList;
            GeigerModelRec GM;
            
            ClearGrid();
            // The order of this list sets the row order in the grid.
            ModelsList = MForm.GCounterForm.GModels.GetModelsList();
            r = 0;
            foreach (string s in ModelsList)
            {
                GM = MForm.GCounterForm.GModels.GetModelRec(s);

                // Models with an empty display name are skipped and use no row, so r counts only
                // the rows shown.
                if (GM.DisplayName != "")
                {
                    // The "*" marks user-added models. It is only shown: SelectedModel, taken
                    // from column 0, drops it so the name is found in the catalogue.
                    if (GM.UserAdded) MainDataGridView.Rows[r].Cells[0].Value = GM.DisplayName + "*";
                    else MainDataGridView.Rows[r].Cells[0].Value = GM.DisplayName;

                    MainDataGridView.Rows[r].Cells[1].Value = GM.ModelName ;
                    MainDataGridView.Rows[r].Cells[2].Value = GM.Manufacturer;
                    MainDataGridView.Rows[r].Cells[3].Value = GM.GMTubeMakeModel ;
                    // "N0" gives no decimals plus group separators; under an en-US culture, 1234.6
                    // shows as "1,235".
                    MainDataGridView.Rows[r].Cells[4].Value = GM.GammaSensitivity.ToString("N0");
                    // "N3" keeps three decimals, so 0.5 shows as "0.500".
                    MainDataGridView.Rows[r].Cells[5].Value = GM.Equalization.ToString("N3");
                    if (GM.Pancake == true) MainDataGridView.Rows[r].Cells[6].Value = "Yes"; else MainDataGridView.Rows[r].Cells[6].Value = "No";
                    ++r;
                }
            }
        } // FillRows()

        #endregion DataGridView related

        #region Event Handlers

        /// <summary>
        /// Builds tab-separated text with a fixed header line plus one line per row that is not
        /// blank; each data line ends with a tab before CRLF. The text goes to the clipboard as
        /// Unicode.
        /// </summary>
        private void CopyButton_Click(object sender, EventArgs e)
        {
            string x, s = "";
            int r, c;

            s = "Display Name\tModel Name\tManufacturer\tGM Tube Make/Model\tGamma Sensitivity\tEqualization\tPancake\r\n";
            for (r = 0; r < MainDataGridView.RowCount; ++r)
            {
                // Column 0 holds "" on blank rows because of ClearGrid, so Trim is safe to call,
                // and those rows are skipped.
                x = (string)MainDataGridView.Rows[r].Cells[0].Value;
                if (x.Trim() == "") continue;

                x = "";
                for (c = 0; c < MainDataGridView.ColumnCount; ++c) x += (string)MainDataGridView.Rows[r].Cells[c].Value + "\t";
                s += x + "\r\n";
            }
            Clipboard.SetText(s, TextDataFormat.UnicodeText);
        }

        /// <summary>
        /// Records the clicked row's display name without the "*" so it matches the catalogue name;
        /// clicking a blank row sets SelectedModel to "".
        /// </summary>
        private void MainDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return; // in case the user clicks on the header
            if (e.RowIndex >= MainDataGridView.RowCount) return;

            SelectedModel = ((string)MainDataGridView.Rows[e.RowIndex].Cells[0].Value).TrimEnd('*');
        } // MainDataGridView_CellClick()

        /// <summary>
        /// A double-click confirms at once with whatever SelectedModel holds.
        /// </summary>
        private void MainDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            CloseButton_Click(sender, e);
        }

        /// <summary>
        /// Also fires when code sets CurrentCell (as in SetCurrentCellToGModel) and during keyboard
        /// moves, so SelectedModel follows those changes too.
        /// </summary>
        private void MainDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            DataGridViewCell c = MainDataGridView.CurrentCell;

            if (c == null) return;
            if (c.RowIndex < 0) return; // in case the user clicks on the header
            if (c.RowIndex >= MainDataGridView.RowCount) return;

            SelectedModel = ((string)MainDataGridView.Rows[c.RowIndex].Cells[0].Value).TrimEnd('*');
        }

        /// <summary>
        /// Makes the row whose trimmed, "*"-stripped display name equals the stored model the
        /// current row. If no row matches, the current cell is left as it is.
        /// </summary>
        private void SetCurrentCellToGModel()
        {
            int r;
            string s1, s2;

            s1 = MForm.GlobalProps.GetGeigerModel();
            // Stored names that start with "Simulation" leave the grid with no row chosen.
            if (s1.StartsWith("Simulation")) return; // don't make one row the default
            // Scans only the first GetCount() rows; since FillRows writes at most one row per
            // model, every filled row falls in that range.
            for (r = 0; r < MForm.GCounterForm.GModels.GetCount(); ++r)
            {
                s2 = ((string)MainDataGridView.Rows[r].Cells[0].Value).Trim().TrimEnd('*');
                if (s2 == "") continue;
                if (s2 == s1)
                {
                    MainDataGridView.CurrentCell = MainDataGridView.Rows[r].Cells[0];
                    return;
                }
            }
        }

        /// <summary>
        /// On the first showing only, selects the stored model's row and focuses OK, so Enter
        /// confirms.
        /// </summary>
        private void BrowseGeigerModelsForm_Shown(object sender, EventArgs e)
        {
            if (!FormShownOnce)
            {
                SetCurrentCellToGModel();
                // Set after the row search, so SelectedModel holds the stored name even when no
                // row matched; pressing OK without a click then keeps the current model.
                SelectedModel = MForm.GlobalProps.GetGeigerModel();

                CloseButton.Select();

                FormShownOnce = true;
            }
        }

        /// <summary>
        /// Closes without saving anything.
        /// </summary>
        private void ACancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Opens the add dialog modally, then refills the grid and reselects and resyncs
        /// SelectedModel with the model stored in the global properties after the dialog closes.
        /// </summary>
        private void AddNewButton_Click(object sender, EventArgs e)
        {
            using (AddGeigerModelForm AGMForm = new AddGeigerModelForm(MForm))
            {
                AGMForm.ShowDialog();
                FillRows();
                SetCurrentCellToGModel();
                SelectedModel = MForm.GlobalProps.GetGeigerModel();
            }
        }

        /// <summary>
        /// Shows a short help message in a message box.
        /// </summary>
        private void AHelpButton_Click(object sender, EventArgs e)
        {
            string s = "Select your Geiger Model from the list, or if it's not listed, choose the Add New Geiger Model button to do just that.";

            MessageBox.Show(s, "GeigerGraph", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Opens the data-cable help page through the main form.
        /// </summary>
        private void TroubleshootCablesButton_Click(object sender, EventArgs e)
        {
            MForm.GoToWebSite("http://www.cable-help.example/DataCables.htm");
        }

        #endregion Event Handlers
    }
}
