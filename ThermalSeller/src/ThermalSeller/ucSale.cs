/*
 * Runs the sale screen of a till. It builds a receipt in Sell.ItemsToDraw from PLU codes,
 * barcodes, scale barcodes or name searches, and keeps the totals, VAT, payments and client in
 * Sell.HeaderToSell matched to the grid and the text boxes. It then charges the sale on the
 * VirtualPrinter through a fixed chain of steps shown in a ThSale progress window. Init must run
 * after the constructor and before any other member, because nearly every method uses the sale,
 * tables, settings and printer it stores. Quantities are held in thousandths (1000 is one unit)
 * and money in hundredths. After each add or cancel the item table's changes are accepted, so the
 * RejectChanges inside UpdateTotalAmount undoes only the edit in progress.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using SourceGrid.Cells.Views;
using SourceGrid;
using InfoBox;
using Pos.Data;
using Pos.Define;
using System.Drawing;
using log4net;
using System.Diagnostics;
using Pos.FiscalPrinters;


namespace ThermalSeller
{
    public partial class ucSale : UserControl
    {
        /// <summary>
        /// Logger shared by the whole class; the catch blocks write the exception type, message and
        /// stack trace here before showing a dialog.
        /// </summary>
        private static log4net.ILog m_log = log4net.LogManager.GetLogger(typeof(ucSale));

        /// <summary>
        /// Search dialog created once and reloaded through LoadControl for each name search that
        /// matches more than one item.
        /// </summary>
        private FmSearchItems Items2Search;
        /// <summary>
        /// Column layout used for every grid load, row update and column resize; its first column
        /// holds the PLU, which GetSelectedItem reads back from the grid.
        /// </summary>
        private GridHeader ItemsHeader;
        /// <summary>
        /// Masked limits quoted in the overflow messages: MaxLongValue for receipt totals, line
        /// totals and combined payments, MaxIntValue for a single payment field, and MaxQuantity
        /// for item quantities.
        /// </summary>
        private static string MaxLongValue = cData.MaskValue(long.MaxValue) + " din";
        private static string MaxIntValue = cData.MaskValue(int.MaxValue) + " din";
        private static string MaxQuantity = cData.MaskQuantity(long.MaxValue);
        /// <summary>
        /// Zero text written back into a payment box when UpdatePayedAmount resets that payment
        /// after an overflow.
        /// </summary>
        private static string NullValue = (new Decimal(0)).ToString("0.00");  // fix for formating locale 

        // ----------------------------
        private tbFiscalReceipts tbFiscal;
        /// <summary>
        /// Null until Init runs; NotifyError, Notify and the enable, refresh and close calls all go
        /// through it.
        /// </summary>
        private FmMain Owner;
        private tbItems TbStockItems;
        private tbClient TbClients;
        private cPrinterSettings printerSettings;
        private cApplicationSettings appSettings;
        private cInfoPrint PrintInfo;
        private cVat TbVat;

        /// <summary>
        /// Device used for the customer display, the receipt line limits and every fiscal command
        /// in the charge steps.
        /// </summary>
        private VirtualPrinter Printer;
        private cUser User;
        /// <summary>
        /// Current sale: ItemsToDraw holds the receipt lines and HeaderToSell holds the totals,
        /// VAT, payments and client ID that the text boxes show.
        /// </summary>
        private cSale Sell;

        /// <summary>
        /// Builds only the grid header and the search dialog; the data tables, printer and sale
        /// arrive later through Init.
        /// </summary>
        public ucSale()
        {
            InitializeComponent();

            Owner = null;

            // wil be created on User controll
            Items2Search = new FmSearchItems();

            // init. items header
            DsSale.TbItemsDataTable ShemaTbl = new DsSale.TbItemsDataTable();
            // The column order here is the grid column order, and the PLU column must stay first
            // because GetSelectedItem parses grid column 0 as the PLU.
            ItemsHeader = new GridHeader();
            ItemsHeader.ToolTip = true;
            ItemsHeader.AddColumn(new HeaderCellColumn(ShemaTbl.ClPluColumn.ColumnName, "Šifra", 60));
            ItemsHeader.AddColumn(new HeaderCellColumn(ShemaTbl.ClBarcodeColumn.ColumnName, "Barkod", 100));
            ItemsHeader.AddColumn(new HeaderCellColumn(ShemaTbl.ClNameColumn.ColumnName, "Naziv artikla", 180));
            ItemsHeader.AddColumn(new HeaderShowColumn(ShemaTbl.ClPriceColumn.ColumnName, "Cena[din]", 120, 2));
            ItemsHeader.AddColumn(new HeaderShowColumn(ShemaTbl.ClQuantityColumn.ColumnName, "Količina", 120, 3));
            ItemsHeader.AddColumn(new HeaderShowColumn(ShemaTbl.ClDiscountColumn.ColumnName, "Popust[%]", 80, 2));
            ItemsHeader.AddColumn(new HeaderShowColumn(ShemaTbl.ClTotalColumn.ColumnName, "Ukupno[din]", 140, 2));
            // With sorting and multi-selection off, data row i of Sell.ItemsToDraw stays at grid
            // row i + 1, below the header row; cancel, selection and the counter label all rely on
            // this.
            gridItemsToSell.EnableSort = false;
            gridItemsToSell.Selection.EnableMultiSelection = false;
        }

        /// <summary>
        /// function for process key 
        /// </summary>
        /// <param name="e"></param>
        public void ProcessKey(KeyEventArgs e)
        {
            // Shortcut keys passed in by the owner: F7 to F11 move focus to the client list, the
            // search box and the three payment boxes, and F12 charges the sale; any other key is
            // ignored.
            switch (e.KeyCode)
            {
                case Keys.F7:
                    ActiveControl = clientsList;
                    clientsList.Focus();
                    break;
                case Keys.F8:
                    textBoxSearch.Focus();
                    break;
                case Keys.F9:
                    textBoxCash.Focus();
                    break;
                case Keys.F10:
                    textBoxCard.Focus();
                    break;
                case Keys.F11:
                    textBoxCheque.Focus();
                    break;
                case Keys.F12:
                    // Moving focus to the charge button before the click makes a payment box that
                    // still has focus raise Leave, so its typed amount is parsed and stored in
                    // HeaderToSell before buttonCharge_Click reads it.
                    buttonCharge.Focus();
                    buttonCharge.PerformClick();
                    break;
            }
        }

        /// <summary>
        /// initializes the control
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="printer"></param>
        /// <param name="Sell"></param>
        public void Init(FmMain owner, VirtualPrinter printer, cSale Sell, cUser user, DbThermal dbase, cConfiguration settings)
        {
            // Only stores references and sets button visibility; the client list and grid are
            // filled later by ShowControl, SetControl or ClearReceipt.
            Printer = printer;
            this.Sell = Sell;
            User = user;
            TbStockItems = dbase.Items;
            tbFiscal = dbase.Sale;
            TbClients = dbase.Clients;
            TbVat = settings.Vat;
            Owner = owner;
            appSettings = settings.ApplicationSettings;
            printerSettings = settings.PrinterSettings;
            PrintInfo = settings.PrintInfo;

            // Hiding the discount button is not the only guard, because buttonDiscount_Click
            // checks EnableDiscount again itself.
            buttonStorno.Visible = appSettings.EnableStorno;
            buttonDiscount.Visible = appSettings.EnableDiscount;

        }

        /// <summary>
        /// function for clear receipt
        /// </summary>
        public void ClearReceipt()
        {
            // The id returned by Clear is passed on to NewSale and then to SetActiveTable with the
            // current user's ID, in that order.
            int id = Sell.Clear();
            Sell.NewSale(id);
            Sell.SetActiveTable(id, User.ID);
            //update controls
            textBoxTotal.Text = cData.MaskValue(0);
            textBoxPayed.Text = cData.MaskValue(0);
            textBoxReturn.Text = cData.MaskValue(0);
            textBoxCash.Text = cData.MaskValue(0);
            textBoxCard.Text = cData.MaskValue(0);
            textBoxCheque.Text = cData.MaskValue(0);

            // The grid goes back to its header row alone, which is why the counter becomes 0/0.
            Grids.ClearGrid(gridItemsToSell, ItemsHeader);
            labelCnt.Text = "0/0";
            Notify("Kasa je slobodna. Novi fiskalni račun");
            clientsList.Clear();
            // Columns are resized for the empty grid, then the search box is emptied and focused
            // so the next scan or entry reaches DoWork.
            GridResize();
            //set focus to search text box.
            textBoxSearch.Text = "";
            textBoxSearch.Focus();
        }


        /// <summary>
        /// Shows the control and rebuilds the client list only when TbClients reports a change; the
        /// filter keeps only clients whose status is above zero.
        /// </summary>
        public void ShowControl()
        {
            Show();
            if (TbClients.IsChange())
            {
                string filter = TbClients.Table.ClStatusColumn.ColumnName + " > 0";
                clientsList.SetList(TbClients.Table,
                TbClients.Table.ClCompanyColumn.ColumnName, filter);
            }
            // Columns are resized and the search box is focused each time the control is shown.
            GridResize();
            textBoxSearch.Focus();
        }

        /// <summary>
        /// Shows an existing sale for the given user by redrawing the grid from Sell.ItemsToDraw
        /// and refilling the amounts and client from HeaderToSell.
        /// </summary>
        public void SetControl(cUser User)
        {
            Show();
            
            this.User = User;
            if (Grids.LoadData2Grid(gridItemsToSell, Sell.ItemsToDraw, ItemsHeader, Color.Lavender, Color.White, false))
            {
                // The data row count is the grid row count minus the header row; the counter
                // starts at 0 because no line is selected yet.
                string cnt = Convert.ToString(gridItemsToSell.RowsCount - 1);
                labelCnt.Text = "0/" + cnt;
            }
            SetAmounts();
        }

        public bool isOpenReceipt()
        {
            // True while the receipt has at least one line.
            return Sell.ItemsToDraw.Rows.Count > 0;
        }

        public void SellItem(cItem item, long quantity)
        {
            // Public entry that runs the same overflow, VAT, stock and line-limit checks as a
            // scanned item.
            AddItemToSell(item, quantity);
        }

        // private functions
        private void NotifyError(string text)
        {
            // Errors go both to the owner's status label and to a modal error box; Notify below
            // updates only the label.
            Owner.NotifyLabel(text);
            InfoBox.InformationBox.ShowDialog(text, "GREŠKA", Icons.Error);
        }

        private void Notify(string text)
        {
            Owner.NotifyLabel(text);
        }

        /// <summary>
        /// Builds the second customer display line: the item price without spaces, padding spaces,
        /// then the receipt total without spaces. The padding is the display width minus the total
        /// box text length (spaces included) minus the price length, and it never goes below zero.
        /// For example, a width of 20, a 6-character price and a 9-character total text give 5
        /// spaces. The method returns an empty string when the printer reports no display width.
        /// </summary>
        private string GetTotalString(int priceValue)
        {
            if (Printer.DisplayMaxLength > 0)
            {
                string Price = cData.MaskValue(priceValue).Replace(" ", "");
                StringBuilder StrIn = new StringBuilder(Printer.DisplayMaxLength + 1);
                StrIn.Append(Price);
                StrIn.Append(' ', Math.Max(0, Printer.DisplayMaxLength - textBoxTotal.Text.Length - StrIn.Length));
                StrIn.Append(textBoxTotal.Text.Replace(" ", ""));
                return StrIn.ToString();
            }
            return "";
        }

        private bool UpdateTotalAmount()
        {
            DsSale.TbItemsDataTable Items = Sell.ItemsToDraw;
            // The SUM has no filter; on an empty table Compute returns DBNull, which is read as 0,
            // and the cast needs the column to hold long values.
            object tmp = Items.Compute("SUM (" + Items.ClTotalColumn.ColumnName + ")", "");
            long value = (tmp == DBNull.Value ? 0 : (long)tmp);
            // A negative sum is taken as an overflow past long. RejectChanges returns the table to
            // its last accepted state, which undoes the edit the caller just made, and the false
            // result makes the caller skip its grid update. The header total and the total box
            // keep their old values.
            if (value < 0)
            {
                Items.RejectChanges();
                NotifyError("Prevelika vrednost za ukupnu sumu na fiskalnom računu!\nUkupna vrednost fiskalnog računa mora biti manja od " + MaxLongValue);
                return false;
            }
            
            // The total goes to both the header and its box; the VAT column is then summed the
            // same way into ClPDV.
            Sell.HeaderToSell.ClTotal = value;
            textBoxTotal.Text = cData.MaskValue(value);
            // POREZ
            tmp = Items.Compute("SUM (" + Items.ClPdvColumn.ColumnName + ")", "");
            value = (tmp == DBNull.Value ? 0 : (long)tmp);
            Sell.HeaderToSell.ClPDV = value;
            return true;
        }

        /// <summary>
        /// Checks the payment fields in HeaderToSell and refreshes the paid and change boxes. A
        /// negative field is taken as an overflow and only that field is reset to zero. Next, cash
        /// plus card and then that sum plus cheque are checked, and a negative sum resets all three
        /// fields and boxes.
        /// </summary>
        private void UpdatePayedAmount()
        {
            DsSale.TbHeaderRow Footer = Sell.HeaderToSell;

            if (Footer.ClCash < 0)
            {
                NotifyError("Prevelika vrednost za uplatu u gotovini!\nVrednost za uplatu mora biti manja od " + MaxIntValue);
                Footer.ClCash = 0;
                textBoxCash.Text = NullValue;
            }
            if (Footer.ClCard < 0)
            {
                NotifyError("Prevelika vrednost za uplatu po kartici!\nVrednost za uplatu mora biti manja od " + MaxIntValue);
                Footer.ClCard = 0;
                textBoxCard.Text = NullValue;
            }
            if (Footer.ClCheque < 0)
            {
                NotifyError("Prevelika vrednost za uplatu po čeku!\nVrednost za uplatu mora biti manja od " + MaxIntValue);
                Footer.ClCheque = 0;
                textBoxCheque.Text = NullValue;
            }
            long tmp = Footer.ClCash + Footer.ClCard;
            if (tmp < 0)
            {
                NotifyError("Prevelika vrednost za uplatu!\nVrednost za uplatu mora biti manja od " + MaxLongValue);
                Footer.ClCash = 0;
                textBoxCash.Text = NullValue;
                Footer.ClCheque = 0;
                textBoxCheque.Text = NullValue;
                Footer.ClCard = 0;
                textBoxCard.Text = NullValue;
            }
            tmp += Footer.ClCheque;
            if (tmp < 0)
            {
                NotifyError("Prevelika vrednost za uplatu!\nVrednost za uplatu mora biti manja od " + MaxLongValue);
                Footer.ClCash = 0;
                textBoxCash.Text = NullValue;
                Footer.ClCheque = 0;
                textBoxCheque.Text = NullValue;
                Footer.ClCard = 0;
                textBoxCard.Text = NullValue;
            }
            long payed = Footer.ClCash + Footer.ClCard + Footer.ClCheque;
            textBoxPayed.Text = cData.MaskValue(payed);
            // Change is the amount paid minus the total and is shown only when positive. For
            // example, a total of 10000 (100.00) and 12000 paid give 2000, while 8000 paid shows
            // 0; the shortfall is rejected later by CheckPayments.
            long returns = payed - Footer.ClTotal;
            if (returns > 0)
            {
                textBoxReturn.Text = cData.MaskValue(returns);
            } else {
                textBoxReturn.Text = cData.MaskValue(0);
            }
        }

        /// <summary>
        /// Copies each HeaderToSell amount into its box without the overflow checks. The client box
        /// shows the company of ClClientID, or stays empty when no client row has that ID.
        /// </summary>
        private void SetAmounts()
        {
            DsSale.TbHeaderRow Footer = Sell.HeaderToSell;
            textBoxTotal.Text = cData.MaskValue(Footer.ClTotal);
            textBoxCash.Text = cData.MaskValue(Footer.ClCash);
            textBoxCard.Text = cData.MaskValue(Footer.ClCard);
            textBoxCheque.Text = cData.MaskValue(Footer.ClCheque);
            long payed = Footer.ClCash + Footer.ClCard + Footer.ClCheque;
            textBoxPayed.Text = cData.MaskValue(payed);
            long ReturnMoney = (payed - Footer.ClTotal) > 0 ? (payed - Footer.ClTotal) : 0;
            textBoxReturn.Text = cData.MaskValue(ReturnMoney);
            DsClients.TbClientsRow clientRow = TbClients.Table.FindByClID(Footer.ClClientID);
            if (clientRow != null)
                clientsList.Text = clientRow.ClCompany;
            else
                clientsList.Text = "";
        }

        /// <summary>
        /// Adds a quantity, in thousandths, of an item to the receipt. If a line with the same PLU
        /// already exists, the quantity is merged into that line; otherwise a new line is appended.
        /// A negative quantity is treated as an overflow from the caller's conversion and stops the
        /// add with a message.
        /// </summary>
        private void AddItemToSell(cItem item, long quantity)
        {
            if (quantity < 0)
            {
                NotifyError("Prevelika vrednost za količinu!\nKoličina artikla mora biti manja od " + MaxQuantity);
                return;
            }
            // A negative entry in TbVat at the item's VAT index stops the add, with a message that
            // the rate is missing from the fiscal device.
            if (TbVat[item.VatIndex] < 0) { 
                NotifyError("Poreska stopa artikla nije definisana u fiskalnom uređaju!");
                return;
            }

            DsSale.TbItemsDataTable dtItemsToSell = Sell.ItemsToDraw;
            // Lines are keyed by PLU, so scanning the same item again raises that line's quantity
            // instead of adding a second line.
            DsSale.TbItemsRow row = dtItemsToSell.FindByClPlu(item.Plu);
            if (row != null)  // already exist
            {
                int index = dtItemsToSell.Rows.IndexOf(row);
                // For example, a line holding 1500 plus 1000 scanned gives 2500, which is 2.5
                // units. A negative sum means the quantity overflowed.
                long newquantity = row.ClQuantity + quantity;
                if (newquantity < 0)
                {
                    NotifyError("Prevelika vrednost za količinu!\nUkupna količina artikla mora biti manja od " + MaxQuantity);
                    return;
                }
                // The new total uses the price after the line's own stored discount, and a
                // negative result is refused as an overflow.
                int Price = cData.CalculatePriceWidthDiscount(row.ClPrice, row.ClDiscount);
                long total = cData.CalculateTotal(Price, newquantity);
                if (total < 0)
                {
                    NotifyError("Prevelika vrednost za ukupnu cenu artikla!\nProizvod ukupne količina artikla i cene mora biti manja od " + MaxLongValue);
                    return;
                }

                // When negative stock is not allowed and the new line quantity exceeds stock, the
                // add is refused if stock is zero or less. Otherwise a dialog offers the stock; on
                // OK its value becomes the whole line quantity and the total is recomputed, and
                // any other result leaves the receipt unchanged.
                if (!appSettings.AlowMinusQuntity && item.Quantity < newquantity)
                {
                    if (item.Quantity <= 0)
                    {
                        NotifyError("Nedovoljne zalihe artikla za prodaju! Preostalo je ukupno " + cData.MaskQuantity(item.Quantity) + " artikla u magacinu.");
                        return;
                    }
                    FmMinQuantity Form = new FmMinQuantity(item.Name, item.Quantity, item.Quantity, appSettings.AlowMinusQuntity);
                    DialogResult Result = Form.ShowDialog();
                    if (Result != DialogResult.OK) { Form.Dispose(); return; }
                    newquantity = Form.GetControlData();
                    Form.Dispose();
                    total = cData.CalculateTotal(Price, newquantity);
                }

                //increment quantity
                row.ClQuantity = newquantity;
                row.ClTotal = total;
                // VAT is recomputed from the new line total using the line's VAT index.
                row.ClPdv = cData.CalculatePDV(row.ClTotal, TbVat.Table, row.ClVatIndex);
                // The grid row is redrawn and scrolled to only when the receipt total stays in
                // range; otherwise the table edit has already been undone.
                if (UpdateTotalAmount())
                {
                    if (Grids.UpdateRow2Grid(gridItemsToSell, row, ItemsHeader, Color.Lavender, Color.White, index))
                    {
                        cData.Scroll2Next(gridItemsToSell, index, true);
                    }
                }
                // Payments are checked again and the change is refreshed, because the total may
                // have changed.
                UpdatePayedAmount();

            }
            else  // new item
            {
                // The same stock rule applies to a new line, except that the dialog value replaces
                // the quantity being added.
                if (!appSettings.AlowMinusQuntity && item.Quantity < quantity)
                {
                    if (item.Quantity <= 0)
                    {
                        NotifyError("Nedovoljne zalihe artikla za prodaju! Preostalo je ukupno " + cData.MaskQuantity(item.Quantity) + " artikla u magacinu.");
                        return;
                    }
                    FmMinQuantity Form = new FmMinQuantity(item.Name, item.Quantity, item.Quantity, appSettings.AlowMinusQuntity);
                    DialogResult Result = Form.ShowDialog();
                    if (Result != DialogResult.OK) { Form.Dispose(); return; }
                    quantity = Form.GetControlData();
                    Form.Dispose();
                }

                // ceck for row number
                if (dtItemsToSell.Rows.Count >= Printer.ReceiptMaxLines)
                {
                    NotifyError("Maksimalan broj stavki na računu je " + Printer.ReceiptMaxLines);
                    return;
                }
                // Discount client check
                int Discount = 0;
                int Price = item.Price;

                DataRow ClientRow = TbClients.Table.FindByClID(Sell.HeaderToSell.ClClientID);
                if (ClientRow != null && appSettings.AutoClientDiscount)
                {
                    DsClients.TbClientsRow ClientsRow = ClientRow as DsClients.TbClientsRow;
                    Discount = ClientsRow.ClDiscount;
                    Price = cData.CalculatePriceWidthDiscount(item.Price, ClientsRow.ClDiscount);
                }

                DsSale.TbItemsRow NewRow = dtItemsToSell.NewTbItemsRow();
                // set 
                NewRow.ClName = item.Name;
                NewRow.ClPlu = item.Plu;
                NewRow.ClPrice = item.Price;
                NewRow.ClBarcode = item.Barcode;
                NewRow.ClDiscount = Discount;
                NewRow.ClQuantity = quantity;
                NewRow.ClVatIndex = item.VatIndex;
                NewRow.ClTotal = cData.CalculateTotal(Price, quantity);
                NewRow.ClPdv = cData.CalculatePDV(NewRow.ClTotal, TbVat.Table, item.VatIndex);

                // The row is added before UpdateTotalAmount so that Compute includes it; on
                // overflow, RejectChanges removes it again because it has not been accepted yet.
                dtItemsToSell.Rows.Add(NewRow);
                if (UpdateTotalAmount())
                {
                    // new Row
                    int NewIndex = gridItemsToSell.RowsCount;
                    gridItemsToSell.Rows.Insert(NewIndex);

                    if (Grids.UpdateRow2Grid(gridItemsToSell, NewRow, ItemsHeader, Color.Lavender, Color.White, NewIndex - 1))
                    {
                        cData.Scroll2Next(gridItemsToSell, NewIndex - 1, true);
                    }
                    labelCnt.Text = NewIndex + "/" + NewIndex;
                    GridResize();
                }
                UpdatePayedAmount();
            }
            // Accepting here means a later RejectChanges undoes only edits made after this point;
            // after an overflow, the reverted state is what gets accepted.
            dtItemsToSell.AcceptChanges();

            // When enabled and the printer has a display, the item title and the price-and-total
            // line are sent to the customer display.
            if (appSettings.DisplayItem && Printer.DisplayMaxLength > 0)
            {
                string Title = item.ToDisplay(Printer.DisplayMaxLength, false);
                string Total = GetTotalString(item.Price);
                Printer.SendMessage(Title, Total);
            }
        }

        /// <summary>
        /// Lowers a line's quantity or removes the line. If delete is set or the quantity reaches
        /// the line's quantity, the whole line is removed after a Yes confirmation; otherwise the
        /// quantity is subtracted. A PLU with no line on the receipt gives an error.
        /// </summary>
        private void CancelItemToSell(cItem item, long quantity, bool delete)
        {
            DsSale.TbItemsDataTable Items = Sell.ItemsToDraw;
            DsSale.TbItemsRow row = Items.FindByClPlu(item.Plu);
            if (row != null)
            {
                int index = Items.Rows.IndexOf(row);
                long iquantity = row.ClQuantity;
                if (delete || iquantity <= quantity)
                {
                    DialogResult Result = InfoBox.InformationBox.ShowDialog("Da lis te sigurni da želite da stornirate artikal " + item.Name + "?",
                    "STORNIRANJE ARTIKLA", InfoBox.Icons.Question, InfoBox.Buttons.YesNo);
                    if (Result != DialogResult.Yes) return;

                    quantity = iquantity;
                    // Delete
                    gridItemsToSell.Rows.Remove(index + 1);
                    Items.Rows.Remove(row);
                    Items.AcceptChanges();

                    gridItemsToSell.Refresh();
                    string rowsCount = Convert.ToString(gridItemsToSell.RowsCount - 1);
                    // The counter keeps the selected row if there is one, shows 0/0 when only the
                    // header is left, and otherwise selects the last line. For example, with 3
                    // lines left and nothing selected, data index 2 is scrolled to and the counter
                    // reads 3/3.
                    RangeRegion region = gridItemsToSell.Selection.GetSelectionRegion();
                    if (region.Count > 0 && region[0].Start.Row >= 1)
                        labelCnt.Text = region[0].Start.Row + "/" + rowsCount;
                    else
                        if (gridItemsToSell.RowsCount == 1)
                            labelCnt.Text = "0/" + rowsCount;
                        else
                        {
                            cData.Scroll2Next(gridItemsToSell, gridItemsToSell.RowsCount - 2, true);
                            labelCnt.Text = rowsCount + "/" + rowsCount;

                        }
                    if (UpdateTotalAmount())
                    {
                        Notify("Artikal: " + item.Name + " je uspešno storniran.");
                        // Removing the last line clears the receipt and restarts the display
                        // messages; in restaurant mode the owner is closed and the method returns
                        // at once.
                        if (Items.Rows.Count == 0)
                        {
                            // last item to delete
                            ClearReceipt();
                            if (appSettings.RestaurantMode)
                            {
                                Printer.StartMessages();
                                Owner.Close();
                                return;
                            }
                            else
                            {
                                Printer.StartMessages();
                            }
                        }
                    }
                    UpdatePayedAmount();
                    Items.AcceptChanges();
                    GridResize();
                }
                else
                {
                    // set new quantity
                    iquantity -= quantity;
                    row.ClQuantity = iquantity;
                    int Price = cData.CalculatePriceWidthDiscount(row.ClPrice, row.ClDiscount);
                    row.ClTotal = cData.CalculateTotal(Price, row.ClQuantity);
                    row.ClPdv = cData.CalculatePDV(row.ClTotal, TbVat.Table, item.VatIndex);
                    if (Grids.UpdateRow2Grid(gridItemsToSell, row, ItemsHeader, Color.Lavender, Color.White, index))
                    {
                        cData.Scroll2Next(gridItemsToSell, index, true);
                    }
                    if (UpdateTotalAmount())
                    {
                        Notify("Stornirano " + cData.MaskQuantity(quantity) + " artikla " + item.Name);
                    }
                    Items.AcceptChanges();
                    UpdatePayedAmount();
                }
                // send to display
                if (appSettings.DisplayItem && Items.Rows.Count > 0)
                {
                    string Title = item.ToDisplay(Printer.DisplayMaxLength, true);
                    string Total = GetTotalString(item.Price);
                    Printer.SendMessage(Title, Total);
                }
            }
            else
            {
                NotifyError(item.Name + " ne postoji za storniranje!");
            }
        }

        /// <summary>
        /// Moves the selection one line up or down. Nothing happens when no data row is selected or
        /// the selection is already at the end. For example, with 5 lines and grid row 5 selected,
        /// the index is 4 and moving next stops because 4 &gt;= 4.
        /// </summary>
        private void SelectItem(bool next)
        {
            RangeRegion region = gridItemsToSell.Selection.GetSelectionRegion();
            if (region.Count == 0 || region[0].Start.Row < 1) return;
            int gridItems = gridItemsToSell.RowsCount - 1;
            int selectIndex = region[0].Start.Row - 1;

            if (next)
            {
                if (selectIndex >= gridItems - 1) return;
                selectIndex++;
            }
            else
            {
                if (selectIndex <= 0) return;
                selectIndex--;
            }
            cData.Scroll2Next(gridItemsToSell, selectIndex, true);
            labelCnt.Text = (selectIndex + 1) + "/" + Convert.ToString(gridItemsToSell.RowsCount - 1);
            // The name is read from the data table at the same index as the grid line, which
            // relies on the two keeping the same order.
            Notify("Artikal: " + Sell.ItemsToDraw.Rows[selectIndex][Sell.ItemsToDraw.ClNameColumn.ColumnName].ToString());
        }

        /// <summary>
        /// Parses the PLU from column 0 of the selected grid row and looks it up in the stock
        /// items, not in the receipt lines; it returns null when no data row is selected.
        /// </summary>
        private cItem GetSelectedItem()
        {
            RangeRegion region = gridItemsToSell.Selection.GetSelectionRegion();
            if (region.Count == 0 || region[0].Start.Row < 1) return null;

            int Plu = int.Parse(gridItemsToSell[region[0].Start.Row, 0].Value.ToString());
            return TbStockItems.FindByPlu(Plu);
        }

        /// <summary>
        /// Opens the quantity dialog with the line's current quantity and the item's stock. A
        /// larger result adds the difference through AddItemToSell with all its checks. A smaller,
        /// non-negative result cancels the difference, so 0 removes the whole line after
        /// confirmation. For example, a line of 3000 set to 1000 cancels 2000, and an equal value
        /// changes nothing.
        /// </summary>
        private void SetSelectedItemWithQuantity(cItem item)
        {
            DsSale.TbItemsDataTable Table = Sell.ItemsToDraw;
            DsSale.TbItemsRow row = Table.FindByClPlu(item.Plu);
            if (row == null)
            {
                NotifyError("Artikal nije pronađen!");
                return;
            }
            long cQuant = row.ClQuantity;

            FmMinQuantity curQtyDlg = new FmMinQuantity(item.Name, cQuant, item.Quantity, appSettings.AlowMinusQuntity);
            DialogResult Result = curQtyDlg.ShowDialog();
            curQtyDlg.Dispose();
            // The owner is repainted after the modal dialog closes.
            Owner.Refresh();
            if (Result == DialogResult.OK)
            {
                long newQty = curQtyDlg.GetControlData();
                if (newQty > cQuant) AddItemToSell(item, newQty - cQuant);
                else if (newQty < cQuant && newQty >= 0) CancelItemToSell(item, cQuant - newQty, false);
            }
        }

        /// <summary>
        /// Interprets the search text, and is called only when the trimmed text is not empty, so
        /// s[0] exists. "+q" or "-q" adds or cancels q on the selected line. Text starting with a
        /// digit is read as a scale barcode, a PLU or a barcode, and any other text is a name
        /// search.
        /// </summary>
        private void DoWork()
        {
            string s = textBoxSearch.Text.Trim().Replace("\r", "");
            switch (s[0])
            {
                case '+':
                case '-':
                    string qty = s.Substring(1);
                    Decimal dec = 0;
                    if (!cData.isQuantityFormat(qty, out dec))
                    {
                        NotifyError("Neispravan format za količinu: " + qty + "!");
                        return;
                    }
                    cItem tmpitem = GetSelectedItem();
                    if (tmpitem == null)
                    {
                        NotifyError("Ni jedan artikal nije označen!");
                        return;
                    }
                    // The quantity is converted to thousandths, rounding away from zero; for
                    // example, "+2.5" adds 2500 to the selected line if isQuantityFormat accepts
                    // it.
                    long lqty = (long)Math.Round(dec * 1000m, MidpointRounding.AwayFromZero);
                    if (s.StartsWith("+")) AddItemToSell(tmpitem, lqty);
                    else CancelItemToSell(tmpitem, lqty, false);
                    textBoxSearch.Text = "";
                    return;
                default:
                    // One whole unit in thousandths is the default for PLU, barcode and name
                    // entries; only a scale barcode sets its own quantity.
                    long quantity = 1000;
                    if (char.IsDigit(s[0]))  // numeric
                    {
                        cItem item = null;
                        // When WightBarcodeMode is on, numeric text starting with 2 is read as a
                        // scale barcode, with the PLU and quantity taken from it by the cItem
                        // helpers. A non-numeric PLU part makes Int32.Parse throw, which the key
                        // handler catches and shows.
                        if (s[0] == '2' && appSettings.WightBarcodeMode)  // scale barcode B2
                        {
                            string pluCode = cItem.GetPluCodeFromBarcode(s);
                            quantity = cItem.GetQuantityFromBarcode(s);
                            int Plu = Int32.Parse(pluCode);

                            item = TbStockItems.FindByPlu(Plu);
                            if (item == null)
                            {
                                NotifyError("Artikal sa šifrom " + pluCode + " nije pronađen!");
                                return;
                            }
                        }
                        else if (s.Length <= 5)  // BY PLU
                        {
                            // Up to five characters is treated as a PLU; if TryParse fails, the
                            // lookup uses 0.
                            int iPlu = 0;
                            int.TryParse(s, out iPlu);
                            item = TbStockItems.FindByPlu(iPlu);
                            if (item == null)
                            {
                                NotifyError("Artikal sa unetom šifrom kodom nije pronađen!");
                                return;
                            }
                        }
                        else  // BY BARCODE
                        {

                            // Longer numeric text is a barcode search, which must match exactly
                            // one stock row; the row is then turned into an item through its PLU.
                            DataRow[] rows = TbStockItems.SearchByBarcode(s);
                            if (rows.Length == 0)
                            {
                                NotifyError("Artikal sa unetim barkodom nije pronađen!");
                                return;
                            }
                            if (rows.Length > 1)
                            {
                                NotifyError("Postoji više artikala sa unetim delom barkoda!");
                                return;
                            }
                            int Plu = (rows[0] as DsItems.TbItemsRow).ClPlu;
                            item = TbStockItems.FindByPlu(Plu);
                        }
                        AddItemToSell(item, quantity);

                        // Notify
                        Notify("Artikal: " + item.Name);
                        textBoxSearch.Text = "";  // clear search

                    }
                    else // search
                    {

                        // Name search: no match gives an error, one match is added directly as one
                        // unit, and several matches open the search dialog preloaded with the
                        // typed text. Cancelling that dialog leaves the text in the box.
                        DataRow[] rows = TbStockItems.SearchByName(s);
                        if (rows.Length == 0) // row not found   
                        {
                            NotifyError("Artikal nije pronađen!");
                            return;
                        }
                        if (rows.Length == 1)
                        {
                            DsItems.TbItemsRow row = (DsItems.TbItemsRow)rows[0];
                            cItem item = tbItems.Row2ThItem(row);
                            AddItemToSell(item, 1000);
                            // Notify
                            Notify("Artikal: " + item.Name);
                            textBoxSearch.Text = "";
                            return;
                        }

                        // show Dialog
                        Notify("Pretraga artikala...");
                        Items2Search.LoadControl(textBoxSearch.Text, TbStockItems.Table, rows);
                        DialogResult Result = Items2Search.ShowDialog();
                        Owner.Refresh();
                        if (Result == DialogResult.OK)
                        {
                            Owner.Refresh();
                            cItem item = Items2Search.GetControlData();
                            AddItemToSell(item, 1000);

                            // Notify
                            Notify("Artikal: " + item.Name);
                            textBoxSearch.Text = "";
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Parses money from a box into hundredths, rounding away from zero, and rewrites the box
        /// in masked form; unparsable text counts as 0. For example, "12.345" gives 1234.5, which
        /// rounds to 1235.
        /// </summary>
        private void CheckValue(TextBox texbox, ref int toUpdate)
        {
            decimal value;
            if (!cData.IsValueFormat(texbox.Text, out value)) value = 0;
            toUpdate = (int)Math.Round(value * 100, MidpointRounding.AwayFromZero);
            texbox.Text = cData.MaskValue(toUpdate);
        }

        void GridResize()
        {
            // The grid height runs from the bottom of the counter label to the top of the charge
            // button, minus a 16-pixel margin. With the designer positions this is 628 - (108 +
            // 16) - 16 = 488. The button is anchored to the bottom, so this value changes when the
            // control is resized, which is why Resize calls this method.
            Point ScrollPoint = buttonCharge.Location;
            int ScrollHeight = ScrollPoint.Y - (labelCnt.Location.Y + labelCnt.Height) - 16;
            Grids.AutoSizeGridColumns(ItemsHeader, gridItemsToSell, ScrollHeight);
        }

        /// <summary>
        /// Accepts a charge only when the total is not zero, the amount paid covers the total, and,
        /// whenever card or cheque is used, the change does not exceed the cash. For example, with
        /// a total of 10000, cash of 2000 and card of 10000, the change of 2000 is allowed; with a
        /// card of 15000, the change of 7000 exceeds the cash and is refused. Each refusal focuses
        /// the box to correct.
        /// </summary>
        private bool CheckPayments()
        {
            DsSale.TbHeaderRow Footer = Sell.HeaderToSell;
            if (Footer.ClTotal == 0)
            {
                InfoBox.InformationBox.ShowDialog("Ne postoji iznos za naplatu!", "GREŠKA", Icons.Error);
                textBoxCash.Focus();
                return false;
            }

            long totalPayed = Footer.ClCash + Footer.ClCard + Footer.ClCheque;
            if (totalPayed < Footer.ClTotal)
            {
                InfoBox.InformationBox.ShowDialog("Nedovoljno sredstava za naplatu!", "GREŠKA", Icons.Warning);
                textBoxCash.Focus();
                return false;
            }

            long totalCharge = totalPayed - Footer.ClTotal;
            if (Footer.ClCard > 0 && totalCharge > Footer.ClCash)
            {
                InfoBox.InformationBox.ShowDialog("Preveliki iznos za naplatu po kartici!", "GREŠKA", Icons.Warning);
                textBoxCard.Focus();
                return false;
            }
            if (Footer.ClCheque > 0 && totalCharge > Footer.ClCash)
            {
                InfoBox.InformationBox.ShowDialog("Preveliki iznos za naplatu po čeku!", "GREŠKA", Icons.Warning);
                textBoxCheque.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// CalculateFiscalReceipt fills the shared tbFiscal.dsFiscalReceipts, and GetChanges copies
        /// only its pending rows into newFiscalReceipt. Too many items for the printer rejects
        /// those pending rows. Every failure aborts the progress window, so the caller only has to
        /// return.
        /// </summary>
        private bool CreateNewFiscalReceipt(ref DsFiscalReceipt newFiscalReceipt, ThSale Sale)
        {
            try
            {
                Sale.SetText("Primprema fiskalnog računa u toku...");
                cData.CalculateFiscalReceipt(Sell.HeaderToSell, Sell.ItemsToDraw, tbFiscal.dsFiscalReceipts);
                newFiscalReceipt = (DsFiscalReceipt)tbFiscal.dsFiscalReceipts.GetChanges();
                int n = newFiscalReceipt.TbItems.Rows.Count;
                if (n > Printer.MaxItemsCount)
                {
                    tbFiscal.dsFiscalReceipts.RejectChanges();
                    Sale.Abort();
                    return false;
                }
            }
            catch (Exception ex)
            {
                Sale.Abort();
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                InfoBox.InformationBox.ShowDialog("Greška u pripremi fiskalnog računa!\n" + ex.Message, "GREŠKA", Icons.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The steps run in order: connect, open the cash drawer, log in the operator by user name,
        /// then open the receipt. An exception at any step aborts the sale, and the steps already
        /// done are not reversed here.
        /// </summary>
        private bool OpenFiscalReceipt(DsFiscalReceipt Receipt, ThSale  Sale)
        {
            try
            {
                Sale.SetText("Otvaranje fiskalnog računa...");
                Printer.Connect("", "");
                Printer.OpenDrawer();
                Printer.OperatorLogin(User.Name);
                Printer.OpenFiscalReceipt(Receipt);
            }
            catch (Exception ex)
            {
                Sale.Abort();
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                InfoBox.InformationBox.ShowDialog("Greška pri otvaranju fiskalnog računa!\n" + ex.Message, "GREŠKA", Icons.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Programs each receipt line's PLU data into the device. Progress is k * 100 / n, so 4
        /// lines report 25, 50, 75 and 100.
        /// </summary>
        private bool WritePluForFiscalReceipt(DsFiscalReceipt dsReceipt, ThSale Sale)
        {
            DsFiscalReceipt.TbHeaderRow Footer = dsReceipt.TbHeader[0];
            DsFiscalReceipt.TbItemsDataTable Items = dsReceipt.TbItems;
            bool retVal;
            try
            {
                Sale.SetText("Programiranje artikala u toku...");
                int k = 0;
                int n = Items.Rows.Count;
                foreach (DsFiscalReceipt.TbItemsRow Item in Items.Rows)
                {
                    Printer.WritePlu(Item.ClName, Item.ClPlu, Item.ClBarcode, Item.ClPrice, Item.ClVatIndex);
                    k++;
                    Sale.SetProgress((k * 100) / n);
                }
                retVal = true;
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                Sale.Abort();
                InfoBox.InformationBox.ShowDialog("Greška pri programiranju artikala!\n" + ex.Message, "GREŠKA", Icons.Error);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Works in two phases, each with its own catch: first it sells each line with its sold
        /// quantity, then it pays and prints the optional info text. A failure in either phase
        /// aborts and returns false, and the caller still clears the receipt because the stock is
        /// already saved.
        /// </summary>
        private bool PrintFiscalReceipt(DsFiscalReceipt dsReceipt, ThSale Sale)
        {
            DsFiscalReceipt.TbHeaderRow Footer = dsReceipt.TbHeader[0];
            DsFiscalReceipt.TbItemsDataTable Items = dsReceipt.TbItems;
            try
            {
                Sale.SetText("Kreiranje fiskalnog računa u toku...");
                int k = 0;
                int n = Items.Rows.Count;
                Sale.SetProgress(0);
                foreach (DsFiscalReceipt.TbItemsRow Item in Items.Rows)
                {
                    Printer.SellPLU(Item.ClName, Item.ClPlu, Item.ClBarcode, Item.ClPrice, Item.ClSold, Item.ClVatIndex);
                    k++;
                    Sale.SetProgress((k * 100) / n);
                }
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                Sale.Abort();
                InfoBox.InformationBox.ShowDialog("Greška pri prodaji artikala!\n" + ex.Message, "GREŠKA", Icons.Error);
                return false;
            }

            try
            {
                Sale.SetText("Zatvaranje računa...");
                Sale.SetProgress(100);

                // The arguments go in the order cash, cheque, card, each long field cast to int.
                Printer.PayBill((int)Footer.ClCash, (int)Footer.ClCheque, (int)Footer.ClCard);
                if (PrintInfo.Active)
                {
                    // Info lines are printed only when PrintInfo is active; when
                    // cFidmax.FidmaxActive is set, each line containing '@' has it replaced by a
                    // code built from the total, the receipt ID and the user's EcrNumber, and is
                    // then trimmed.
                    String[] lines = PrintInfo.Lines;

                    /*Check for Fidmax Active*/
                    if (cFidmax.FidmaxActive)
                    {
                        string FidmaxRandomCode = cFidmax.fidmaxGenerateCodeFun(Footer.ClTotal, Footer.ClID,Global.User.EcrNumber);
                        for (int i = 0; i < lines.Length; i++)
                            if (lines[i].Contains("@"))
                                lines[i] = lines[i].Replace("@", FidmaxRandomCode).Trim();
                    }
                    Printer.PrintInfoText(lines);
                }
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                Sale.Abort();
                InfoBox.InformationBox.ShowDialog("Greška pri zatvaranju fiskalnog računa! " + ex.Message, "GREŠKA", Icons.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Subtracts each line's sold quantity from stock by PLU and reports progress through the
        /// owner. It then saves the stock table before the fiscal receipt table. On failure,
        /// pending stock changes are rejected and the sale is aborted, so the charge stops before
        /// printing.
        /// </summary>
        private bool UpdateDataBase(DsFiscalReceipt.TbItemsDataTable Items, ThSale Sale)
        {
            try
            {
                Owner.NotifyLabel("Upis podataka u bazu...");
                int k = 0;
                int n = Items.Rows.Count;
                foreach (DsFiscalReceipt.TbItemsRow Item in Items.Rows)
                {
                    TbStockItems.RemoveQuantity(Item.ClPlu, Item.ClSold);
                    k++;
                    Owner.NotifyProgress((k * 100) / n);
                }
                TbStockItems.SaveDataTable();
                tbFiscal.SaveDataTable();
            }
            catch (Exception ex)
            {
                TbStockItems.RejectChanges();
                Sale.Abort();
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                InfoBox.InformationBox.ShowDialog("Greška pri sinhronizaciji baze artikala!\n" + ex.Message, "GREŠKA", Icons.Error);
                return false;
            }
            return true;
        }

        // Controls handlers
        private void gridItemsToSell_Enter(object sender, EventArgs e)
        {
            // Focus goes straight back to the search box, so keys always go through its handlers;
            // the grid is moved through with the arrow keys there.
            textBoxSearch.Focus();
        }

        private void buttonStorno_Click(object sender, EventArgs e)
        {
            // Cancelling the whole receipt does nothing when there are no lines. A return inside
            // the try still runs finally, which enables the controls again, restarts the display
            // messages and focuses the search box.
            if (Sell.ItemsToDraw.Rows.Count == 0)
                return;

            try
            {
                Owner.onControlEnable(false);
                DialogResult Result = InfoBox.InformationBox.ShowDialog("Da li ste sigurni da želite da stornirate ceo fiskalni račun?", "STORNO", Icons.Question, Buttons.YesNo);
                if (Result != DialogResult.Yes)
                    return;
                ClearReceipt();
                if (appSettings.RestaurantMode)
                    Owner.Close();
            }
            catch (Exception ex)
            {
                m_log.Warn(ex.Message);
                Owner.NotifyLabel(ex.Message);
                InfoBox.InformationBox.ShowDialog(ex.Message, "GREŠKA", Icons.Warning);
            }
            finally
            {
                Owner.onControlEnable(true);
                Printer.StartMessages();
                textBoxSearch.Focus();
            }

        }

        private void buttonDiscount_Click(object sender, EventArgs e)
        {
            // Sets one discount for every line, starting the dialog from the first line's
            // discount. Each line is recomputed from its list price, so a new discount replaces
            // the old one rather than stacking on it.
            DsSale.TbItemsDataTable Items = Sell.ItemsToDraw;
            if (Items.Rows.Count == 0)
                return;

            if (!appSettings.EnableDiscount)
            {
                NotifyError("Nemate pravo davanja popusta!");
                return;
            }
            try
            {
                Owner.onControlEnable(false);
                long Total = Sell.HeaderToSell.ClTotal;
                int Discount = (Items.Rows[0] as DsSale.TbItemsRow).ClDiscount;
                FmDiscount Form = new FmDiscount(Total, Discount);
                DialogResult Result = Form.ShowDialog();
                // The form value is read before the result is checked, but it is used only after
                // OK.
                Discount = Form.GetControlData();
                Form.Dispose();
                Owner.Refresh();
                if (Result != DialogResult.OK)
                    return;
                int Price = 0;
                foreach (DsSale.TbItemsRow Item in Items)
                {
                    Price = cData.CalculatePriceWidthDiscount(Item.ClPrice, Discount);
                    Item.ClDiscount = Discount;
                    Item.ClTotal = cData.CalculateTotal(Price, Item.ClQuantity);
                    Item.ClPdv = cData.CalculatePDV(Item.ClTotal, TbVat.Table, Item.ClVatIndex);
                }
                // When the total stays in range, the boxes and change are refreshed, the grid is
                // reloaded, and the first line is selected, giving 1/n, or 0/n if scrolling fails.
                if (UpdateTotalAmount())
                {
                    SetAmounts();
                    UpdatePayedAmount();
                    if (Grids.LoadData2Grid(gridItemsToSell, Sell.ItemsToDraw, ItemsHeader, Color.Lavender,
                Color.White, false))
                    {
                        if (cData.Scroll2Next(gridItemsToSell, 0, true))
                            labelCnt.Text = "1/" + Convert.ToString(gridItemsToSell.RowsCount - 1);
                        else
                            labelCnt.Text = "0/" + Convert.ToString(gridItemsToSell.RowsCount - 1);      
                        
                        Notify("Artikal: " + Sell.ItemsToDraw.Rows[0][Sell.ItemsToDraw.ClNameColumn.ColumnName].ToString());
                    }
                    GridResize();
                }
            }
            catch (Exception ex)
            {
                m_log.Warn(ex.Message);
                NotifyError(ex.Message);
            }
            finally
            {
                Owner.onControlEnable(true);
                textBoxSearch.Focus();
            }

        }

        /// <summary>
        /// The steps run in a fixed order: prepare, program PLUs, open the receipt, update stock,
        /// then print and pay. Each step up to the stock update stops the sale when it fails. Once
        /// stock and day are saved the receipt is cleared even if printing fails: the printer keeps
        /// its open receipt, which the synchronized close on the next start finishes.
        /// </summary>
        private void buttonCharge_Click(object sender, EventArgs e)
        {
            // Payments are checked first, so overflowed fields are reset to zero before
            // CheckPayments reads them.
            UpdatePayedAmount();
            if (!CheckPayments()) return;

            bool bClose = false;
            ThSale Sale = null;

            try
            {
                Owner.onControlEnable(false);
                // The progress window shows the masked total, paid and change texts. Each step
                // helper aborts it on failure, so the early returns below need no extra cleanup.
                Sale = new ThSale(textBoxTotal.Text, textBoxPayed.Text, textBoxReturn.Text);
                Sale.Start();

                DsFiscalReceipt newFiscalReceipt = null;
                if (!CreateNewFiscalReceipt(ref newFiscalReceipt, Sale)) return;

                if (!WritePluForFiscalReceipt(newFiscalReceipt, Sale)) return;

                if (!OpenFiscalReceipt(newFiscalReceipt, Sale)) return;

                if (!UpdateDataBase(newFiscalReceipt.TbItems, Sale)) return;

                // End is called only after selling and payment succeed; on failure
                // PrintFiscalReceipt has already aborted, and the code falls through to clear the
                // receipt.
                if (PrintFiscalReceipt(newFiscalReceipt, Sale)) Sale.End();

                Printer.StartMessages();
                ClearReceipt();
                bClose = true;
            }
            catch (Exception ex)
            {
                if (Sale!=null) Sale.Abort();
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                InfoBox.InformationBox.ShowDialog(ex.Message, "GREŠKA", Icons.Error);
            }
            finally
            {
                // Receipt rows of a charge that stopped before they were saved are dropped, so the
                // next charge does not save them again.
                tbFiscal.dsFiscalReceipts.RejectChanges();
                Owner.onControlEnable(true);
                textBoxSearch.Focus();
            }
            // Restaurant mode closes the owner only after a saved sale and only after finally
            // has enabled the controls again.
            if (bClose && appSettings.RestaurantMode)
            {
                Owner.Close();
            }
        }

        private void textBoxSearch_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Handled in PreviewKeyDown so the search box also drives the grid. Up and Down move
            // the selection and Delete removes the selected line whole. Return runs DoWork on
            // typed text, or opens the quantity dialog for the selected line when the box is
            // empty. Exceptions, such as a parse failure in DoWork, are logged and shown, and
            // focus returns to the search box.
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
                    case Keys.Delete:
                        // The caret is moved to the end of the search text before the selected
                        // line is removed.
                        textBoxSearch.Select(textBoxSearch.Text.Length, 0);  // set everytime, because of bug
                        cItem ItemToDelete = GetSelectedItem();
                        if (ItemToDelete == null)
                        {
                            NotifyError("Ni jedan artikal nije označen!");
                            return;
                        }
                        // Passing 0 with delete set always takes the whole-line path, with
                        // confirmation.
                        CancelItemToSell(ItemToDelete, 0, true);
                        break;
                    case Keys.Return:
                        if (textBoxSearch.Text.Trim().Length > 0)
                        {
                            DoWork();
                            textBoxSearch.Select(0, textBoxSearch.Text.Length);  // set everytime, because of bug
                        }
                        else  // if enter press no search data quantity will set
                        {
                            cItem item = GetSelectedItem();
                            if (item == null)
                            {
                                NotifyError("Ni jedan artikal nije označen!");
                                return;
                            }
                            SetSelectedItemWithQuantity(item);
                        }
                        break;
                    case Keys.Right:
                        break;
                }
            }
            catch (Exception ex)
            {
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                Owner.NotifyLabel(ex.Message);
                InfoBox.InformationBox.ShowDialog(ex.Message, "GREŠKA", Icons.Error);
            }
            finally
            {
                textBoxSearch.Focus();
            }
        }

        private void textBoxSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // After Up or Down, the caret is put back at the end of the search text.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                textBoxSearch.Select(textBoxSearch.Text.Length, 0);  // set everytime, because of bug
                e.SuppressKeyPress = false;
            }
        }

        private void textBoxSearch_Enter(object sender, EventArgs e)
        {
            // Entering the search box puts the caret at the end of its text.
            textBoxSearch.Select(textBoxSearch.Text.Length, 0);  // set everytime, because of bug
        }

        private void textBoxCash_Leave(object sender, EventArgs e)
        {
            // Leaving the box parses its text into hundredths, stores the result in the header's
            // cash field and refreshes the paid and change boxes.
            int Tmp = 0;
            CheckValue(textBoxCash, ref Tmp);
            Sell.HeaderToSell.ClCash = Tmp;
            UpdatePayedAmount();
        }

        private void textBoxCash_KeyDown(object sender, KeyEventArgs e)
        {
            // Return does the same as Leave, then moves focus forward to the next tab stop,
            // wrapping around. With the designer tab order (cash 4, card 5, cheque 6, charge
            // button 7), Return walks from cash to card to cheque to the charge button.
            if (e.KeyCode == Keys.Return)
            {
                int Tmp = 0;
                CheckValue(textBoxCash, ref Tmp);
                Sell.HeaderToSell.ClCash = Tmp;
                UpdatePayedAmount();
                SelectNextControl(sender as Control, true, true, true, true);
            }
        }

        private void textBoxCard_Leave(object sender, EventArgs e)
        {
            // Same steps as the cash box, but for the card field.
            int Tmp = 0;
            CheckValue(textBoxCard, ref Tmp);
            Sell.HeaderToSell.ClCard = Tmp;
            UpdatePayedAmount();
        }

        private void textBoxCard_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int Tmp = 0;
                CheckValue(textBoxCard, ref Tmp);
                Sell.HeaderToSell.ClCard = Tmp;
                UpdatePayedAmount();
                SelectNextControl(sender as Control, true, true, true, true);
            }
        }

        private void textBoxCheque_Leave(object sender, EventArgs e)
        {
            // Same steps as the cash box, but for the cheque field.
            int Tmp = 0;
            CheckValue(textBoxCheque, ref Tmp);
            Sell.HeaderToSell.ClCheque = Tmp;
            UpdatePayedAmount();
        }

        private void textBoxCheque_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int Tmp = 0;
                CheckValue(textBoxCheque, ref Tmp);
                Sell.HeaderToSell.ClCheque = Tmp;
                UpdatePayedAmount();
                SelectNextControl(sender as Control, true, true, true, true);
            }
        }

        private void ucSale_Resize(object sender, EventArgs e)
        {
            // The grid height depends on the bottom-anchored charge button, so it is recomputed on
            // every resize.
            GridResize();
        }

        private void clientsList_Leave(object sender, EventArgs e)
        {
            // The client chosen when the list loses focus is stored as the sale's client ID, with
            // 0 when nothing is selected. Only lines added afterwards get the automatic client
            // discount; existing lines keep their discount.
            DsSale.TbHeaderRow row = Sell.HeaderToSell;
            DataRow ClientRow = clientsList.SelectedRow;
            if (ClientRow != null)
            {
                DsClients.TbClientsRow ClientsRow = ClientRow as DsClients.TbClientsRow;
                row.ClClientID = ClientsRow.ClID;
            } else {
                row.ClClientID =  0;
            }            
        }
    }
}
