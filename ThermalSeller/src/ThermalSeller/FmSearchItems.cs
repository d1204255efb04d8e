/*
 * Lets the user pick one item by typing the start of its name and choosing a row in a grid, then
 * returns OK through DialogResult. The caller first calls LoadControl with the starting text, the
 * full table and the rows to show first, then shows the form, and afterwards reads GetControlData.
 * The Shown handler fills the grid from that first row set. After that, each text change filters
 * the full table by name prefix into ItemsToLoad and reloads the grid. Enter or a double-click
 * looks up the selected row's id in ItemsToLoad, turns the row into an item and sets DialogResult
 * to OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SourceGrid;
using InfoBox;

using Convert       = System.Convert;
using cData         = Pos.Data.cData;
using DataTable     = System.Data.DataTable;
using DataRow       = System.Data.DataRow;
using cItem         = Pos.Data.cItem;
using Grids         = Pos.Data.Grids;
using GridHeader    = Pos.Data.GridHeader;
using DsItems       = Pos.Define.DsItems;

namespace ThermalSeller
{
    public class FmSearchItems : FrmBase
    {
        #region Constructor
        public FmSearchItems()
        {
            InitializeComponent();

            // Only one row can be selected, so every handler reads just region[0] of the
            // selection. FocusRowEntered keeps the counter label in step when the user moves
            // through the grid.
            gridItems.SelectionMode = SourceGrid.GridSelectionMode.Row;
            gridItems.Selection.EnableMultiSelection = false;
            gridItems.Selection.FocusRowEntered += new RowEventHandler(gridItems_FocusRowEntered);

            ItemsHeader = new GridHeader();

            ItemsHeader.ToolTip = true;
            // The grid takes its columns in this order. Handlers read the id from grid column 0
            // (ClPlu) and the name from column 2 (ClName), so reordering these breaks the lookups.
            ItemsHeader.AddColumn(new Pos.Data.HeaderCellColumn("ClPlu", "Šifra", 80));
            ItemsHeader.AddColumn(new Pos.Data.HeaderCellColumn("ClBarcode", "Barkod", 120));
            ItemsHeader.AddColumn(new Pos.Data.HeaderCellColumn("ClName", "Naziv artikla", 300));
            ItemsHeader.AddColumn(new Pos.Data.HeaderShowColumn("ClPrice", "Cena[din]", 120, 2));
            ItemsHeader.AddColumn(new Pos.Data.HeaderShowColumn("ClQuantity", "Količina", 120, 3));
            
            // Cancel is the default, so the caller sees Cancel unless a row is chosen.
            DialogResult = DialogResult.Cancel;
        }
        #endregion
        #region Members
        private GridHeader ItemsHeader;
        private IContainer components;
        private SourceGrid.Grid gridItems;
        private Label label1;
        private TextBox textBoxFilter;

        /// <summary>
        /// True while LoadControl sets the filter text, so textBoxFilter_TextChanged skips the
        /// search it would otherwise start.
        /// </summary>
        private bool load;    // Control must be loaded

        /// <summary>
        /// Holds the rows shown in the grid right now. Enter and double-click look up the chosen id
        /// in this table.
        /// </summary>
        private DsItems.TbItemsDataTable ItemsToLoad;
        private DsItems.TbItemsDataTable ItemsSource;    // Original values
   
        private cItem SelectedItem;

        private static log4net.ILog m_log = log4net.LogManager.GetLogger(typeof(FmSearchItems));
        private ProgressBar progressBar1;
        private Label labelCount;    
        #endregion
        #region FmSearchItems_Shown
        private void FmSearchItems_Shown(object sender, EventArgs e)
        {
            try
            {
                Grids.ClearGrid(gridItems, ItemsHeader);
                // Refresh paints the progress bar before the grid load, which can take a while,
                // blocks the UI thread.
                progressBar1.Visible = true;
                this.Refresh();

                if (Grids.LoadData2Grid(gridItems, ItemsToLoad, ItemsHeader, Color.PeachPuff, Color.White, true, progressBar1))
                {
                    cData.Scroll2Next(gridItems, 0, true);
                    // The first record is scrolled to, so the counter starts at 1 here, as after a
                    // filter change.
                    labelCount.Text = "1/" + Convert.ToString(gridItems.RowsCount - 1);
                }

                GridResize();
            }
            finally
            {
                progressBar1.Visible = false;
                progressBar1.Value = 0;
            }
        }
        #endregion
        #region FmSearchItems_KeyUp
        /// <summary>
        /// KeyPreview is on, so Escape reaches the form from any child control and sets Cancel.
        /// </summary>
        private void FmSearchItems_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) DialogResult = DialogResult.Cancel;
        }
        #endregion
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region gridResize
        /// <summary>
        /// Column widths are fitted to the content after each reload.
        /// </summary>
        private void GridResize() // Set control sizes
        {
            Grids.AutoSizeGridColumns(ItemsHeader, gridItems, 0);
        }
        #endregion
        #region LoadControl
        /// <summary>
        /// Must be called before the form is shown, because the Shown handler loads the grid from
        /// the ItemsToLoad built here.
        /// </summary>
        public void LoadControl(string Pattern, DsItems.TbItemsDataTable Source, DataRow[] toSearch)
        {
            try
            {
                load = true;
                SelectedItem = null;
                ItemsSource = Source;

                textBoxFilter.Text = Pattern;
                // Puts the caret at the end so further typing extends the prefix.
                textBoxFilter.SelectionStart = textBoxFilter.Text.Length;
                textBoxFilter.Focus();

                // Clone copies only the schema, so ItemsToLoad gets the same columns and
                // constraints and Source stays unchanged. The imported rows are then copies.
                ItemsToLoad = (DsItems.TbItemsDataTable)Source.Clone();
                if (toSearch.Length > 0) foreach (DataRow row in toSearch) ItemsToLoad.ImportRow(row);
                // Marks every imported row as unchanged.
                ItemsToLoad.AcceptChanges();

                load = false;
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                InformationBox.ShowDialog(ex.Message, "GREŠKA", Icons.Error);
            }
        }
        #endregion
        #region GetControlData
        /// <summary>
        /// Returns null unless Enter or a double-click picked a row after the last LoadControl
        /// call.
        /// </summary>
        public cItem GetControlData()
        {
            return SelectedItem;
        }
        #endregion
        #region SearchAndLoadGrid
        private void SearchAndLoadGrid()
        {
            this.Refresh();
            string col = ItemsSource.ClNameColumn.ColumnName;
            // Matches names that start with the typed text. For example, "ab" becomes ClName LIKE
            // 'ab%', and an empty box gives LIKE '%'.
            string filter = col + " LIKE '" + EscapeFilterValue(textBoxFilter.Text) + "%'";

            // Always filters the full ItemsSource, not the previous result, so deleting characters
            // widens the list again.
            ItemsToLoad = (DsItems.TbItemsDataTable)cData.ConvertToDataTable(ItemsSource, filter, col);

            if (Grids.LoadData2Grid(gridItems, ItemsToLoad, ItemsHeader, Color.PeachPuff, Color.White, true, progressBar1))
            {
                // Shows "1/n" when the first record could be scrolled to, otherwise "0/n". The
                // grid's row 0 is the header, so n is RowsCount - 1.
                if (cData.Scroll2Next(gridItems, 0, true))
                    labelCount.Text = "1/" + Convert.ToString(gridItems.RowsCount - 1);
                else
                    labelCount.Text = "0/" + Convert.ToString(gridItems.RowsCount - 1);
            }

            GridResize();
        }

        /// <summary>
        /// Escapes text for a DataTable filter expression. A quote is doubled, and each wildcard or
        /// bracket is wrapped in brackets so it matches literally. For example, O'Ne%l becomes
        /// O''Ne[%]l.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char c in value)
            {
                if (c == '\'') escaped.Append("''");
                else if (c == '*' || c == '%' || c == '[' || c == ']') escaped.Append('[').Append(c).Append(']');
                else escaped.Append(c);
            }
            return escaped.ToString();
        }
        #endregion
        #region SelectItem
        /// <summary>
        /// Grid row 0 is the header, so a selection that starts there counts as no selection.
        /// </summary>
        private bool RegionNotSelected(RangeRegion region)
        {
            return region.Count == 0 || region[0].Start.Row < 1;
        }

        private void SelectItem(bool next)
        {
            RangeRegion regionToSelect = gridItems.Selection.GetSelectionRegion();

            if (RegionNotSelected(regionToSelect)) return;

            int totalRecords = gridItems.RowsCount - 1;
            // Converts the grid row to a zero-based record index, the same kind of index as the 0
            // used for the first record. For example, 5 records give RowsCount 6. Grid row 3 is
            // index 2; Down moves to 3 and the label shows "4/5". At grid row 5 (index 4), Down
            // stops because 4 >= 4.
            int selectedRow = regionToSelect[0].Start.Row - 1;

            if (next)
            {
                if (selectedRow >= totalRecords - 1) return;

                selectedRow += 1;
            }
            else
            {
                if (selectedRow <= 0) return;

                selectedRow -= 1;
            }

            cData.Scroll2Next(gridItems, selectedRow, true);
            labelCount.Text = (selectedRow + 1).ToString() + "/" + (gridItems.RowsCount - 1).ToString();
        }
        #endregion
        #region Control Events

        private void textBoxFilter_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Up and Down move the grid selection while focus stays in the filter box, so the user
            // can type and browse without switching controls.
            if (e.KeyCode == Keys.Up)
            {
                SelectItem(false);
            }
            else if (e.KeyCode == Keys.Down)
            {
                SelectItem(true);
            }
            else if (e.KeyCode == Keys.Return)
            {
                RangeRegion region = gridItems.Selection.GetSelectionRegion();

                if (RegionNotSelected(region)) return;

                int selectedRow = region[0].Start.Row;
                // The text in grid column 0 is parsed as an int id, and Rows.Find looks it up by
                // the table's primary key.
                int id = int.Parse(gridItems[selectedRow, 0].Value.ToString());
                DataRow row = ItemsToLoad.Rows.Find(id);

                if (row == null)
                {
                    InformationBox.ShowDialog("Artikal sa nazivom " + gridItems[selectedRow, 2].Value + " ne postoji!", "GREŠKA", Icons.Error);
                    return;
                }

                LoadDataFromRow(row);
                DialogResult = DialogResult.OK;
            }
        }

        private void textBoxFilter_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                // Puts the caret back at the end of the text, whatever the arrow key did to it.
                textBoxFilter.Select(textBoxFilter.Text.Length, 0);
            }
        }

        private void textBoxFilter_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (load) return;

                progressBar1.Visible = true;
                SearchAndLoadGrid();
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);

                InformationBox.ShowDialog(ex.Message, "GREŠKA", Icons.Error);
                // On a failed search the grid is emptied, so it never shows rows that do not match
                // the typed text.
                Grids.ClearGrid(gridItems, ItemsHeader);
                GridResize();
            }
            finally
            {
                progressBar1.Visible = false;
                progressBar1.Value = 0;
                // Focus goes back to the filter box, so typing can go on after each reload.
                textBoxFilter.Focus();
            }
        }
        #endregion
        #region RowDoubleClick
        private void gridItems_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            RangeRegion region = gridItems.Selection.GetSelectionRegion();

            if (RegionNotSelected(region)) return;

            int selectedRow = region[0].Start.Row;
            // A click within the top band of default row height is on the header row, so it picks
            // nothing.
            if (selectedRow < 0 || e.Y < gridItems.DefaultHeight) return;

            int id = int.Parse(gridItems[selectedRow, 0].Value.ToString());
            DataRow row = ItemsToLoad.Rows.Find(id);

            if (row == null)
            {
                InformationBox.ShowDialog("Artikal sa nazivom " + gridItems[selectedRow, 2].Value + " ne postoji!", "GREŠKA", Icons.Error);
                return;
            }

            LoadDataFromRow(row);
            DialogResult = DialogResult.OK;
        }
        #endregion
        #region RowChange
        private void gridItems_FocusRowEntered(object sender, RowEventArgs e)
        {
            // e.Row is the grid row, which equals the one-based record number because the header
            // takes row 0.
            labelCount.Text = e.Row.ToString() + "/" + Convert.ToString(gridItems.RowsCount - 1);
        }
        #endregion
        private void gridItems_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                RangeRegion region = gridItems.Selection.GetSelectionRegion();

                if (RegionNotSelected(region)) return;

                int selectedRow = region[0].Start.Row;
                int id = int.Parse(gridItems[selectedRow, 0].Value.ToString());
                DataRow row = ItemsToLoad.Rows.Find(id);

                if (row == null)
                {
                    InformationBox.ShowDialog("Artikal sa nazivom " + gridItems[selectedRow, 2].Value + " ne postoji!", "GREŠKA", Icons.Error);
                    return;
                }

                LoadDataFromRow(row);
                DialogResult = DialogResult.OK;
            }

            if (e.KeyCode == Keys.Up)
            {
                RangeRegion region = gridItems.Selection.GetSelectionRegion();

                if (RegionNotSelected(region)) return;

                int selectedRow = region[0].Start.Row;

                // Pressing Up on the first record gives focus back to the filter box.
                if (selectedRow == 1) textBoxFilter.Focus();
            }
        }

        #region LoadDataFromRow
        /// <summary>
        /// Stores the converted item, which GetControlData later hands to the caller.
        /// </summary>
        void LoadDataFromRow(DataRow row)
        {
            DsItems.TbItemsRow rowItem = (DsItems.TbItemsRow)row;
            SelectedItem = tbItems.Row2ThItem(rowItem);
        }
        #endregion

        /// <summary>
        /// Docks the grid at the bottom under the filter box and turns on KeyPreview, so the form's
        /// KeyUp sees keys pressed in any child control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmSearchItems));
            this.gridItems = new SourceGrid.Grid();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxFilter = new System.Windows.Forms.TextBox();
            this.progressBar1 = new ProgressBar();
            this.labelCount = new System.Windows.Forms.Label();
            
            this.SuspendLayout();
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridItems.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gridItems.EnableSort = true;
            this.gridItems.Location = new System.Drawing.Point(0, 54);
            this.gridItems.Name = "gridItems";
            this.gridItems.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.gridItems.SelectionMode = SourceGrid.GridSelectionMode.Row;
            this.gridItems.Size = new System.Drawing.Size(842, 504);
            this.gridItems.TabIndex = 4;
            this.gridItems.TabStop = true;
            this.gridItems.ToolTipText = "";
            this.gridItems.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.gridItems_PreviewKeyDown);
            this.gridItems.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseDoubleClick);
            
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(86, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "Pretraga";
            
            this.textBoxFilter.AcceptsReturn = true;
            this.textBoxFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxFilter.Location = new System.Drawing.Point(159, 15);
            this.textBoxFilter.Name = "textBoxFilter";
            this.textBoxFilter.Size = new System.Drawing.Size(296, 26);
            this.textBoxFilter.TabIndex = 0;
            this.textBoxFilter.TextChanged += new System.EventHandler(this.textBoxFilter_TextChanged);
            this.textBoxFilter.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxFilter_PreviewKeyDown);
            this.textBoxFilter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxFilter_KeyUp);
            
            this.progressBar1.Location = new System.Drawing.Point(490, 30);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(342, 18);
            this.progressBar1.TabIndex = 47;
            this.progressBar1.Visible = false;
            
            this.labelCount.AutoSize = true;
            this.labelCount.Location = new System.Drawing.Point(1, 39);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(24, 13);
            this.labelCount.TabIndex = 48;
            this.labelCount.Text = "0/0";
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 558);
            this.Controls.Add(this.gridItems);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxFilter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmSearchItems";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pretraga artikala";
            this.Shown += new System.EventHandler(this.FmSearchItems_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FmSearchItems_KeyUp);
            
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
