/*
 * Shows the stock items of a tbItems source in a SourceGrid and runs search, import, add, change,
 * delete, quantity and sale actions on them. Init must run before any other call, because the
 * handlers use the item source, settings, progress bar and owner form that it stores. toDrawItems
 * holds the rows last drawn, as cData.ConvertToDataTable builds them from dbItems.Table with a
 * filter and a sort. A grid selection is mapped back to a row by reading the item code in grid
 * column 0. SetConfig picks which buttons the user type sees, and ProcessKey and the double-click
 * handler route input through those buttons. Most handlers turn the owner's controls off while
 * they work and turn them back on in a finally block.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SourceGrid;
using Pos.Data;
using Pos.Define;
using InfoBox;
using System.IO;
using System.Reflection;
using log4net;
using System.Diagnostics;
namespace ThermalSeller
{
    public partial class ucStorage : UserControl
    {
        #region Log4Net Definition

        /// <summary>
        /// Logger named after the declaring type; every catch block in the control writes the
        /// exception type, message and stack trace to it.
        /// </summary>
        private static readonly ILog m_log =
                     LogManager.GetLogger(MethodInfo.
                     GetCurrentMethod().DeclaringType);
        #endregion
        /// <summary>
        /// Column layout used for every full load and every single-row update of gridStorage. ClPlu
        /// is added first, and GetSelectedItem reads grid column 0 as that item code.
        /// </summary>
        private GridHeader StorageHeader = null;
        /// <summary>
        /// Set by Init; its Table is the full item list that every reload and search starts from.
        /// </summary>
        private tbItems dbItems = null;
        private cApplicationSettings appSettings = null;
        /// <summary>
        /// Rows currently drawn in the grid. GetSelectedItem and the FindByClPlu lookups search
        /// this table, so it has to be replaced before each redraw that changes the shown set.
        /// </summary>
        private DsItems.TbItemsDataTable toDrawItems;
        /// <summary>
        /// Progress bar passed to Init; handlers show it during long work and hide it again in
        /// their finally blocks.
        /// </summary>
        private ProgressBar Progress;
        /// <summary>
        /// Main form: it gets status text through NotifyLabel, enables and disables controls
        /// through onControlEnable, and receives sales through SellItem.
        /// </summary>
        private FmMain Owner = null;
        /// <summary>
        /// Set by SetConfig. It chooses the F8 and double-click targets, and whether a single
        /// search hit opens the add-quantity dialog.
        /// </summary>
        private UserType Type;
        public ucStorage()
        {
            InitializeComponent();

            StorageHeader = new Pos.Data.GridHeader();
            StorageHeader.ForeColor = System.Drawing.Color.White;
            StorageHeader.BackColor = System.Drawing.Color.Gray;

            StorageHeader.ToolTip = true;
            StorageHeader.AddColumn(new HeaderCellColumn("ClPlu", "Šifra", 60));
            StorageHeader.AddColumn(new HeaderCellColumn("ClBarcode", "Barkod", 120));
            StorageHeader.AddColumn(new HeaderCellColumn("ClName", "Naziv artikla", 260));
            StorageHeader.AddColumn(new HeaderShowColumn("ClQuantity", "Količina", 140, 3));
            StorageHeader.AddColumn(new HeaderCellColumn("ClVatIndex", "Poreska stopa", 100));
            StorageHeader.AddColumn(new HeaderShowColumn("ClPrice", "Cena[din]", 120, 2));
            // With multi-selection off, selection[0] in GetSelectedItem, UpdateSelectedRow and
            // SelectItem is the only selected row.
            gridStorage.Selection.EnableMultiSelection = false;
            // Keeps the "current/total" label in step when the focused grid row changes by mouse
            // or keyboard.
            gridStorage.Selection.FocusRowEntered += new RowEventHandler(Selection_FocusRowEntered);
        }
        /// <summary>
        /// Stores the shared objects; the grid is not filled here, so LoadControl or ShowControl
        /// must draw it.
        /// </summary>
        public void Init(FmMain fmain,tbItems Items, cConfiguration config, ProgressBar Progress)
        {
            dbItems = Items;
            appSettings = config.ApplicationSettings;
            // Until the first reload, the drawn table is the source table itself, with no filter
            // and no sort.
            toDrawItems = dbItems.Table;
            this.Progress = Progress;
            Owner = fmain;
        }
        public void ShowControl()
        {
            // Show runs first: a child's Visible reads false while its parent is hidden, and
            // GridResize reads buttonAddQuantity.Visible.
            Show();
            // A full reload happens only when the item source reports a change; otherwise the grid
            // only gets its height recomputed.
            if (dbItems.isChange())
                this.ClearAndLoad();
            else
                GridResize();
            textBoxSearch.Focus();
        }
        public void LoadControl(ProgressBar progressBar1)
        {
            // The sort follows the checked search mode, so the list order matches the search key.
            string sortRule = this.getSortString();
            toDrawItems = (DsItems.TbItemsDataTable)cData.ConvertToDataTable(dbItems.Table, "",sortRule);
            // Uses the progress bar passed in, not the one stored by Init.
            if (Grids.LoadData2Grid(gridStorage, toDrawItems, StorageHeader, System.Drawing.Color.PeachPuff, System.Drawing.Color.White, false, progressBar1))
            {
                // Row 0 of the grid is the header, so the item count is RowsCount minus one; with
                // 50 items RowsCount is 51 and the label reads "0/50".
                string cntRowString = Convert.ToString((gridStorage.RowsCount - 1));
                labelCnt.Text = "0/" + cntRowString;
            }
        }
        public void SetConfig(UserType type)
        {
            // Tries to select the first data row (index 0). On success the label shows "1/N"; when
            // there is no row it shows "0/0".
            if (cData.Scroll2Next(gridStorage, 0, true))
                labelCnt.Text = "1/" + (gridStorage.RowsCount - 1).ToString();
            else
                labelCnt.Text = "0/0";
            Type = type;
            switch (Type)
            {
                // A manager sees every edit button, and the sale button is hidden. The load and
                // sale buttons sit side by side on the same top-right area, and F8 is mapped to
                // whichever one the type uses.
                case UserType.Menadžer:
                    this.buttonDelete.Visible = true;
                    this.buttonDeleteAll.Visible = true;
                    this.buttonChange.Visible = true;
                    this.buttonAddQuantity.Visible = true;
                    this.buttonNew.Visible = true;
                    this.buttonLoad.Visible = true;
                    this.buttonSale.Visible = false;
                    break;
                // A cashier sees only the sale button. A type other than these two leaves the
                // button visibility unchanged.
                case UserType.Kasir:
                    this.buttonDelete.Visible = false;
                    this.buttonDeleteAll.Visible = false;
                    this.buttonChange.Visible = false;
                    this.buttonAddQuantity.Visible = false;
                    this.buttonNew.Visible = false;
                    this.buttonLoad.Visible = false;
                    this.buttonSale.Visible = true; 
                    break;
            }
        }

        /// <summary>
        /// Maps function keys to the matching buttons. PerformClick raises Click only when the
        /// button can be selected, so F9–F12 do nothing while those buttons are hidden for a
        /// cashier.
        /// </summary>
        public void ProcessKey(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F7:
                    e.Handled = true;
                    textBoxSearch.Focus();
                    textBoxSearch.SelectAll();
                    break;
                // F8 goes to the load button for a manager and to the sale button for any other
                // type.
                case Keys.F8:
                    e.Handled = true;
                    if (Type == Pos.Data.UserType.Menadžer)
                        this.buttonLoad.PerformClick();
                    else
                        this.buttonSale.PerformClick();
                    break;
                case Keys.F11:
                    e.Handled = true;
                    this.buttonDelete.PerformClick();
                    break;
                case Keys.F10:
                    e.Handled = true;
                    this.buttonChange.PerformClick();
                    break;
                case Keys.F9:
                    e.Handled = true;
                    this.buttonAddQuantity.PerformClick();
                    break;
                case Keys.F12:
                    e.Handled = true;
                    this.buttonNew.PerformClick();
                    break;
            }
        }
        /// <summary>
        /// Redraws toDrawItems with the stored progress bar and selects the 0-based data index
        /// selectedIndex. For index 4 of 20 rows the label becomes "5/20". If the row can't be
        /// selected the label shows "0/N", and if the load fails the label keeps its old text. The
        /// height is recomputed in every case.
        /// </summary>
        private void ReDrawControl(int selectedIndex)
        {
            Refresh();
            if (Grids.LoadData2Grid(gridStorage, toDrawItems, StorageHeader, System.Drawing.Color.PeachPuff, System.Drawing.Color.White, false, Progress))
            {
                if (cData.Scroll2Next(gridStorage, selectedIndex, true))
                    labelCnt.Text = (selectedIndex + 1) + "/" + Convert.ToString((gridStorage.RowsCount - 1));
                else
                    labelCnt.Text = "0/" + Convert.ToString((gridStorage.RowsCount - 1));
            }

            GridResize();
        }
        /// <summary>
        /// Fits the grid between the count label and the bottom buttons, or down to the bottom of
        /// the control when those buttons are hidden. With the designer values the label ends at 86
        /// + 16 = 102. That gives 634 − 102 − 12 = 520 pixels above the add-quantity button, or 707
        /// − 102 − 12 = 593 pixels for a cashier.
        /// </summary>
        private void GridResize()
        {
            int newHeigth = 0;
            if (buttonAddQuantity.Visible)
                newHeigth = buttonAddQuantity.Location.Y -
                    (labelCnt.Location.Y + labelCnt.Height) - 12;
           else
                newHeigth = this.Height - (labelCnt.Location.Y + labelCnt.Height) - 12;
            Pos.Data.Grids.AutoSizeGridColumns(StorageHeader, gridStorage, newHeigth);
        }
        /// <summary>
        /// Returns null when nothing is selected or the header row is selected. Otherwise it parses
        /// the code in column 0 of the selected grid row and looks it up by primary key in
        /// toDrawItems. int.Parse throws if that cell is not a whole number. Rows.Find returns null
        /// when no row has that key.
        /// </summary>
        private DsItems.TbItemsRow GetSelectedItem()
        {
            RangeRegion selection = gridStorage.Selection.GetSelectionRegion();
            if (selection.Count == 0)
                return (null);
            int row = selection[0].Start.Row;
            if (row < 1) // clicked on header row?
                return (null);
            int plu = int.Parse(gridStorage[row, 0].Value.ToString());
            return ((DsItems.TbItemsRow)toDrawItems.Rows.Find(plu));
        }
        /// <summary>
        /// Opens the add-quantity dialog, then saves the item and writes the saved values back into
        /// the same DataRow. On success only the selected grid row is repainted, so the current
        /// filter and selection stay as they are. A negative UpdateItem result means failure and
        /// only shows the error messages.
        /// </summary>
        private void AddQuantity(DsItems.TbItemsRow itemRow)
        {
            Pos.Data.cItem itemBase = tbItems.Row2ThItem(itemRow);
            FmAddQuantity fmNewQuantity = new FmAddQuantity(itemBase.Name, itemBase.Quantity);
            if (fmNewQuantity.ShowDialog() == DialogResult.OK)
            {
                // The dialog value is added to the stored quantity, not put in its place.
                itemBase.Quantity += fmNewQuantity.GetControlData();
                int resultPlu = dbItems.UpdateItem(ref itemBase);
                if (resultPlu >= 0)
                {
                    #region Message Area
                    tbItems.ThItem2Row(itemBase, itemRow);
                    this.UpdateSelectedRow(itemRow);
                    Owner.NotifyLabel("Količina artikla uspešno izmenjena!");
                    #endregion
                }
                else //error
                {
                    #region Message Area

                    Owner.NotifyLabel("Greška pri promeni količine!");
                    InformationBox.ShowDialog("Greška pri promeni količine!", "GREŠKA", Icons.Error);
                    #endregion
                }
            }
            // The dialog is disposed whether it was confirmed or not.
            fmNewQuantity.Dispose();
            Refresh();
        }
        /// <summary>
        /// Builds a DataTable filter expression from the search text and the checked mode, then
        /// redraws with the matching rows. It returns false when there is no data, the code text is
        /// not a number, nothing matches or an exception occurs; the caller uses false to put the
        /// focus back in the search box. The finally block turns the owner's controls back on, also
        /// after the early returns.
        /// </summary>
        private bool SearchForItems()
        {
            try
            {
                Owner.onControlEnable(false);
                DsItems.TbItemsDataTable tmpTable = this.dbItems.Table;
                string strSort = getSortString();
                string strFilter = "";
                if ((tmpTable == null))
                {
                    #region Message Area

                    Owner.NotifyLabel("Nisu učitani podaci o artiklima!");
                    InformationBox.ShowDialog("Nisu učitani podaci o artiklima!", "ARTIKLI", Icons.Exclamation);
                    #endregion

                    return (false);
                }
                // Doubling single quotes keeps the text inside the filter's string literal; a'b
                // becomes ClName like '%a''b%'.
                string searchText = this.textBoxSearch.Text.Replace("'", "''");
                // Barcode mode matches on the prefix ("123%"), and name mode matches the text
                // anywhere in the name ("%text%").
                if (this.radioButtonBarcode.Checked)
                    strFilter = tmpTable.ClBarcodeColumn.ColumnName + " like '" + searchText + "%'";
                else if (this.radioButtonSifra.Checked)
                {
                    int tmpPlu = 0;
                    // Code mode needs an exact match. The raw text goes into the expression only
                    // after int.TryParse accepts it, so "17" gives ClPlu = 17.
                    if (int.TryParse(this.textBoxSearch.Text, out tmpPlu))
                        strFilter = tmpTable.ClPluColumn.ColumnName + " = " + this.textBoxSearch.Text;
                    else
                    {
                        #region Message Area

                        Owner.NotifyLabel("Neispravan format za šifru artikla!");
                        InformationBox.ShowDialog("Neispravan format za šifru artikla!");
                        #endregion

                        return (false);
                    }
                }
                else
                    strFilter = tmpTable.ClNameColumn.ColumnName + " like '%" + searchText + "%'";

                toDrawItems = (DsItems.TbItemsDataTable)cData.ConvertToDataTable(tmpTable, strFilter, strSort);

                if (toDrawItems.Rows.Count == 0)
                {
                    #region Message Area
                    Owner.NotifyLabel("Nisu pronađeni podaci o artiklu!");
                    InformationBox.ShowDialog("Nisu pronađeni podaci o artiklu!", "ARTIKLI", Icons.Exclamation);
                    #endregion

                    return (false);
                }
                // A single hit for a manager goes straight to adding stock. The full list is
                // reloaded, the hit's index in that list is found by its code, that row is
                // selected, the add-quantity dialog opens, and the search box is cleared. Every
                // other case shows the filtered rows with the first one selected.
                if ((toDrawItems.Rows.Count == 1) && (Type == UserType.Menadžer))
                {
                    #region Message Area
                    DsItems.TbItemsRow ItemRow = (DsItems.TbItemsRow)toDrawItems.Rows[0];
                    Pos.Data.cItem ItemSelected = tbItems.Row2ThItem(ItemRow);
                    int selectedPlu = ItemRow.ClPlu;
                    toDrawItems = (DsItems.TbItemsDataTable)cData.ConvertToDataTable(dbItems.Table, "", strSort);
                    ItemRow = toDrawItems.FindByClPlu(selectedPlu);
                    int selectedIndex = toDrawItems.Rows.IndexOf(ItemRow);
                    ReDrawControl(selectedIndex);
                    AddQuantity(ItemRow);
                    textBoxSearch.Text = "";
                    #endregion
                }
                else 
                    ReDrawControl(0);
                return (true);
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                Owner.NotifyLabel(ex.Message);
                InformationBox.ShowDialog(ex.Message, "GREŠKA", Icons.Error);

                return (false);
            }
            finally { Owner.onControlEnable(true); }
        }
        /// <summary>
        /// Repaints only the selected grid row from ItemRow. Grid row minus one is the data index
        /// that UpdateRow2Grid expects, so grid row 3 becomes index 2. With no selection, or the
        /// header selected, nothing is painted.
        /// </summary>
        private void UpdateSelectedRow(DataRow ItemRow)
        {
            RangeRegion selection = gridStorage.Selection.GetSelectionRegion();
            if (selection.Count == 0)
                return;
            int row = selection[0].Start.Row - 1;
            if (row < 0)
                return;
            Pos.Data.Grids.UpdateRow2Grid(gridStorage, ItemRow, StorageHeader, System.Drawing.Color.PeachPuff, Color.White, row);
            gridStorage.Refresh();
        }
        /// <summary>
        /// Moves the selection one row down (next) or up inside the range 0 to count−1 and stops at
        /// either end. With 10 rows, index 9 and next, nothing happens. The label shows the new
        /// position 1-based.
        /// </summary>
        private void SelectItem(bool next)
        {
            RangeRegion selection = gridStorage.Selection.GetSelectionRegion();
            if (selection.Count == 0)
                return;
            if (selection[0].Start.Row < 1) // clicked on header row?
                return;
            int allRows = gridStorage.RowsCount - 1;
            int row = selection[0].Start.Row - 1;
            if (next)
            {
                if (row >= (allRows - 1))
                    return;
                row++;
            }
            else
            {
                if (row <= 0)
                    return;
                row--;
            }
            cData.Scroll2Next(gridStorage, row, true);
            labelCnt.Text = (row + 1).ToString() + '/' + (gridStorage.RowsCount - 1).ToString();
        }
        /// <summary>
        /// Returns the sort column for the checked mode: barcode, code, or name by default.
        /// ClearAndLoad makes the same choice inline.
        /// </summary>
        private string getSortString()
        {
            string strSort = "";
            if (this.radioButtonBarcode.Checked)
                strSort = this.dbItems.Table.ClBarcodeColumn.ColumnName;
            else if (this.radioButtonSifra.Checked)
                strSort = this.dbItems.Table.ClPluColumn.ColumnName;
            else
                strSort = this.dbItems.Table.ClNameColumn.ColumnName;
            return (strSort);
        }

        /// <summary>
        /// Clears the search text and draws the full list sorted by the current mode, with the
        /// first row selected.
        /// </summary>
        private void ClearAndLoad()
        {
            this.textBoxSearch.Text = "";
            DsItems.TbItemsDataTable tmpTable = this.dbItems.Table;
            string strSort = this.radioButtonBarcode.Checked ?
                                                tmpTable.ClBarcodeColumn.ColumnName
                                               : this.radioButtonSifra.Checked ?
                                                 tmpTable.ClPluColumn.ColumnName
                                               : tmpTable.ClNameColumn.ColumnName;
            toDrawItems = (DsItems.TbItemsDataTable)cData.ConvertToDataTable(this.dbItems.Table, "", strSort);
            ReDrawControl(0);
        }

        /// <summary>
        /// e.Row counts the header as row 0, so the first data row shows "1/N", the same 1-based
        /// form ReDrawControl and SelectItem write.
        /// </summary>
        private void Selection_FocusRowEntered(object sender, RowEventArgs e)
        {
            string rows = Convert.ToString(gridStorage.RowsCount - 1);
            labelCnt.Text = e.Row + "/" + rows;
        }

        /// <summary>
        /// Reads a workbook the user picks into a DataTable, then hands it to
        /// Global.dbThermal.Items.Import. Only a true import result reloads the grid and shows the
        /// success message. Cancelling the file dialog returns early, but the finally block still
        /// turns the controls back on and hides the progress bar.
        /// </summary>
        private void buttonLoad_Click(object sender, EventArgs e)
        {
            #region Message Area
            try
            {
                Owner.onControlEnable(false);

                if (openFileDialog1.ShowDialog() != DialogResult.OK)
                    return;
                Progress.Value = 0;
                Progress.Visible = true;
                this.Refresh();


                Owner.NotifyLabel("Učitavanje artikala u toku...");
                DataTable tmpDt = new DataTable();
                FileInfo excelFile = new FileInfo(openFileDialog1.FileName);

                // Data is read from the sheet named "Sheet1", and "Plu" is passed with it to
                // LoadDataTableFromExcel.
                string sheetName = "Sheet1";
                Pos.Data.cData.LoadDataTableFromExcel(excelFile.FullName, sheetName, "Plu", tmpDt);

                bool result = Global.dbThermal.Items.Import(tmpDt, Progress);
                if (result)
                {
                    this.ClearAndLoad();
                    Owner.NotifyLabel("Baza artikala je uspešno učitana.");
                    InformationBox.ShowDialog("Baza artikala je uspešno učitana.", "ARTIKLI", Icons.Exclamation);
                }
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                Owner.NotifyLabel(ex.Message);
                InformationBox.ShowDialog(ex.Message, "GREŠKA", Icons.Error);


            }
            finally
            {
                Owner.onControlEnable(true);
                Progress.Visible = false;
                textBoxSearch.Focus();
                textBoxSearch.SelectAll();
            }
            #endregion
        }
        /// <summary>
        /// Asks for confirmation, then deletes every item. On success the application restarts
        /// instead of redrawing the grid. A false DeleteAll result changes nothing on screen.
        /// </summary>
        private void buttonDeleteAll_Click(object sender, EventArgs e)
        {
            #region Message Area
            try
            {
                Owner.onControlEnable(false);
                DialogResult result = InformationBox.ShowDialog("DA LI STE SIGURNI DA ŽELITE DA OBRIŠETE CELU BAZU ARTIKALA?", "ARTIKLI", Icons.Question, Buttons.YesNo);
                if (result != System.Windows.Forms.DialogResult.Yes)
                    return;
                this.Refresh();
                if (dbItems.DeleteAll())
                {
                    #region Message Area

                    InformationBox.ShowDialog("Podaci o artiklima su uspešno obrisani.\nRESTART APLIKACIJE!", "ARTIKLI", Icons.Exclamation);
                    Application.Restart();

                    #endregion
                }
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                Owner.NotifyLabel(ex.Message);
                InformationBox.ShowDialog(ex.Message, "GREŠKA", Icons.Error);


            }
            finally
            {
                Owner.onControlEnable(true);
                Progress.Visible = false;
                textBoxSearch.Focus();
                textBoxSearch.SelectAll();
            }
            #endregion
        }

        /// <summary>
        /// Deletes the selected item by its code after confirmation. On success the whole list is
        /// reloaded unfiltered, and the selection goes back to the first row.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            #region Message Area
            try
            {
                Owner.onControlEnable(false);

                DsItems.TbItemsRow SelectedItem = GetSelectedItem();
                if (SelectedItem == null)
                {
                    #region Message
                    InformationBox.ShowDialog("Artikal nije pronađen!", "GREŠKA", Icons.Error);
                    #endregion
                    return;
                }


                DialogResult result = InformationBox.ShowDialog("Da li ste sigurni da želite da obrišete izabrani artikal?", "ARTIKLI", Icons.Question, Buttons.YesNo);
                if (result != System.Windows.Forms.DialogResult.Yes)
                    return;
                this.Refresh();
                int itemPlu = SelectedItem.ClPlu;
                if (dbItems.DeleteItem(itemPlu))
                {
                    #region Message Area
                    ClearAndLoad();
                    Owner.NotifyLabel("Podaci o artiklu su uspešno obrisani!");
                    InformationBox.ShowDialog("Podaci o artiklu su uspešno obrisani!", "ARTIKLI", Icons.Exclamation);

                    #endregion
                }
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                Owner.NotifyLabel(ex.Message);
                InformationBox.ShowDialog(ex.Message, "GREŠKA", Icons.Error);


            }
            finally
            {
                Owner.onControlEnable(true);
                Progress.Visible = false;
                textBoxSearch.Focus();
                textBoxSearch.SelectAll();
            }
            #endregion
        }
     
        /// <summary>
        /// Edits the selected item in FmItem (true opens it for an existing item) and saves it
        /// through UpdateItem. A result of zero or more counts as success: the new values go back
        /// into the same DataRow and only that grid row is repainted. Cancel disposes the dialog
        /// and returns.
        /// </summary>
        private void buttonChange_Click(object sender, EventArgs e)
        {
            #region Message Area
            try
            {
                Owner.onControlEnable(false);

                DsItems.TbItemsRow SelectedItem = GetSelectedItem();
                if (SelectedItem == null)
                {
                    #region Message
                    InformationBox.ShowDialog("Artikal nije pronađen!", "GREŠKA", Icons.Error);
                    #endregion
                    return;
                }

                Pos.Data.cItem itemBase = tbItems.Row2ThItem(SelectedItem);
                FmItem fmChangeItem = new FmItem(itemBase, true, Global.ThermalPrinter.RecordsMax, dbItems);
                DialogResult result = fmChangeItem.ShowDialog();
                if (result != DialogResult.OK)
                {
                    fmChangeItem.Dispose();
                    Refresh();
                    return;
                }
                itemBase = fmChangeItem.GetControlData();
                fmChangeItem.Dispose();
                this.Refresh();
                int itemPlu = dbItems.UpdateItem(ref itemBase);
                if (itemPlu >= 0)
                {
                    #region Message Area
                    tbItems.ThItem2Row(itemBase, SelectedItem);
                    this.UpdateSelectedRow(SelectedItem);
                    Owner.NotifyLabel("Podaci o artiklu su uspešno izmenjeni!");
                    InformationBox.ShowDialog("Podaci o artiklu su uspešno izmenjeni!", "ARTIKLI", Icons.Exclamation);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                Owner.NotifyLabel(ex.Message);
                InformationBox.ShowDialog(ex.Message, "GREŠKA", Icons.Error);


            }
            finally
            {
                Owner.onControlEnable(true);
                textBoxSearch.Focus();
                textBoxSearch.SelectAll();
            }
            #endregion
        }
        /// <summary>
        /// Creates an item with the code from GetNextCode, lets the user fill it in FmItem (false
        /// opens it for a new item), and saves it. The list is then reloaded unfiltered, and the
        /// new row is looked up by the code the form returned so it can be selected. Cancel
        /// disposes the dialog and returns before the progress bar is shown.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {

            #region Message Area
            try
            {
                Owner.onControlEnable(false);
                #region New Item
                Pos.Data.cItem itemBase = new cItem();
                itemBase.Plu=  dbItems.GetNextCode();
                FmItem fmNewItem = new FmItem(itemBase, false, Global.ThermalPrinter.RecordsMax, dbItems);
                DialogResult result = fmNewItem.ShowDialog();
                if (result != DialogResult.OK)
                {
                    fmNewItem.Dispose();
                    return;
                }
                #endregion
                Progress.Value = 0;
                Progress.Visible = true;
                #region Update Database
                itemBase = fmNewItem.GetControlData();
                fmNewItem.Dispose();
                dbItems.UpdateItem(ref itemBase);
                ClearAndLoad();
                // The lookup uses itemBase.Plu from GetControlData, so a code changed in the form
                // is the one searched for.
                DsItems.TbItemsRow SelectedItem = toDrawItems.FindByClPlu(itemBase.Plu);

                int selectedIndex = toDrawItems.Rows.IndexOf(SelectedItem);
                ReDrawControl(selectedIndex);
                Owner.NotifyLabel("Podaci o novom artiklu su uspešno sačuvani!");
                InformationBox.ShowDialog("Podaci o novom artiklu su uspešno sačuvani!", "ARTIKLI", Icons.Exclamation);
                #endregion

            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                Owner.NotifyLabel(ex.Message);
                InformationBox.ShowDialog(ex.Message, "GREŠKA", Icons.Error);


            }
            finally
            {
                Owner.onControlEnable(true);
                Progress.Visible = false;
                textBoxSearch.Focus();
                textBoxSearch.SelectAll();
            }
            #endregion
        }
        /// <summary>
        /// Sells the selected item through the owner form. The default amount is 1 * 1000, and it
        /// is checked against stock only when negative stock is not allowed. Unlike the other
        /// handlers, it neither turns off the owner's controls nor catches exceptions.
        /// </summary>
        private void buttonSale_Click(object sender, EventArgs e)
        {

            DsItems.TbItemsRow SelectedItem = GetSelectedItem();
            if (SelectedItem == null)
            {
                #region Message
                InformationBox.ShowDialog("Artikal nije pronađen!", "GREŠKA", Icons.Error);
                #endregion
                return;
            }
            long itemQuantity = 1 * 1000;
            Pos.Data.cItem itemBase = tbItems.Row2ThItem(SelectedItem);
            #region Check Quantitites
            // If the stored quantity is below the default amount, a quantity of zero or less
            // blocks the sale with an error. For example, quantity 0 stops here, while quantity
            // 500 opens FmMinQuantity with 500 passed as both values, and the amount it returns
            // replaces the default.
            if (!appSettings.AlowMinusQuntity)
                if (itemBase.Quantity < itemQuantity)
                {
                    if (itemBase.Quantity <=0)
                    {
                        InformationBox.ShowDialog("Nedovoljne zalihe artikla za prodaju! Preostalo je ukupno " + cData.MaskQuantity(itemBase.Quantity) + " artikla u magacinu.", "GREŠKA", Icons.Error);
                        return;
                    }
                    FmMinQuantity fmQuantity = new FmMinQuantity(itemBase.Name, itemBase.Quantity, itemBase.Quantity, appSettings.AlowMinusQuntity);
                    DialogResult result = fmQuantity.ShowDialog();
                    if (result != DialogResult.OK)
                    {
                        fmQuantity.Dispose();
                        return;
                    }
                    itemQuantity = fmQuantity.GetControlData();
                    fmQuantity.Dispose();
                }
            #endregion
            // Runs only when neither the stock check nor the user cancelled.
            Owner.SellItem(itemBase, itemQuantity);
        }
        /// <summary>
        /// Requires a selected row, then hands it to AddQuantity, which opens the dialog and saves
        /// the new quantity.
        /// </summary>
        private void buttonAddQuantity_Click(object sender, EventArgs e)
        {
            #region Message Area
            try
            {
                Owner.onControlEnable(false);

                DsItems.TbItemsRow SelectedItem = GetSelectedItem();
                if (SelectedItem == null)
                {
                    #region Message
                    InformationBox.ShowDialog("Artikal nije pronađen!", "GREŠKA", Icons.Error);
                    #endregion
                    return;
                }
                AddQuantity(SelectedItem);

            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                Owner.NotifyLabel(ex.Message);
                InformationBox.ShowDialog(ex.Message, "GREŠKA", Icons.Error);


            }
            finally
            {
                Owner.onControlEnable(true);
                textBoxSearch.Focus();
                textBoxSearch.SelectAll();
            }
            #endregion
        }

        /// <summary>
        /// Drops any search filter and reloads the full list in the current sort order.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            #region Message Area
            try
            {
                Owner.onControlEnable(false);
                Progress.Visible = true;
                ClearAndLoad();
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                InformationBox.ShowDialog(ex.Message, "GREŠKA", Icons.Error);
            }
            finally
            {
                Owner.onControlEnable(true);
                Progress.Visible = false;
                textBoxSearch.Focus();
            }
            #endregion
        }

        /// <summary>
        /// The search box keeps the focus while Up and Down move the grid selection through
        /// SelectItem. Enter with non-empty text runs the search, and if it fails the focus goes
        /// back to the box with the caret at the end of the text. The finally block hides the
        /// progress bar after every key.
        /// </summary>
        private void textBoxSearch_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            #region Message Area
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Up:
                        SelectItem(false);
                        break;
                    case Keys.Down:
                        SelectItem(true);
                        break;
                    case Keys.Enter:
                        if (textBoxSearch.Text.Length > 0)
                        {
                            Progress.Value = 0;
                            Progress.Visible = true;
                            textBoxSearch.SelectAll();
                            if (SearchForItems() == false)
                            {
                                ActiveControl = textBoxSearch;
                                textBoxSearch.Focus();
                                textBoxSearch.SelectionStart = textBoxSearch.Text.Length;
                            }
                        }
                        break;
                    case Keys.Right:
                        break;
                }

            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                InformationBox.ShowDialog(ex.Message, "GREŠKA", Icons.Error);


            }
            finally { Progress.Visible = false; }
            #endregion
        }

        private void gridItems_MouseClick(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Double-clicks above DefaultHeight fall on the header area and are ignored. Otherwise a
        /// manager opens the change dialog and any other type sells the item. Routing through
        /// PerformClick means a hidden button does nothing.
        /// </summary>
        private void gridItems_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Y < gridStorage.DefaultHeight)
                return;
            DsItems.TbItemsRow SelectedItem = GetSelectedItem();
            if (SelectedItem == null)
            {
                #region Message
                InformationBox.ShowDialog("Artikal nije pronađen!", "GREŠKA", Icons.Error);
                Owner.NotifyLabel("Artikal nije pronađen!");
                #endregion

                return;
            }
            if (Type == UserType.Menadžer)
                buttonChange.PerformClick();
            else
                buttonSale.PerformClick();
        }

        /// <summary>
        /// Changing the search mode only moves the focus. The list is re-sorted by the new mode
        /// only at the next search or reload.
        /// </summary>
        private void radioButtonNaziv_CheckedChanged(object sender, EventArgs e)
        {
            this.textBoxSearch.Focus();
        }

        private void radioButtonBarcode_CheckedChanged(object sender, EventArgs e)
        {
            this.textBoxSearch.Focus();
        }

        /// <summary>
        /// Keeps the grid filling the space between the label and the bottom buttons as the control
        /// resizes.
        /// </summary>
        private void ucStorage_Resize(object sender, EventArgs e)
        {
            GridResize();
        }
    }
}
