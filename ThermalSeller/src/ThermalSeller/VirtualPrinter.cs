/*
 * Wraps a FiscalPrinter, picked at Init from the configured printer name, and adds connection
 * state, licence checks, receipt persistence and customer-display messages. Init must run before
 * the other members. Connect checks the licence on every call; on the first successful connection
 * it also reads the printer's VAT table into the configuration. OpenFiscalReceipt saves the
 * receipt dataset as XML named by the printer's IBK, and Synchronize reads that file back to
 * finish an open receipt or print info text. The connected and messagesActive flags control
 * whether display text and the message loop may run.
 */
using System;
using System.Windows.Forms;
using InfoBox;
using Pos.Define;
using Pos.Data;
using Pos.FiscalPrinters;
using System.IO;
using log4net;

namespace ThermalSeller
{
    public class VirtualPrinter
    {
        private static readonly ILog m_log = LogManager.GetLogger(typeof(VirtualPrinter));

        private cDisplayMessages messages;
        private cInfoDisplay display;
        private cPrinterSettings settings;
        private cLicense license;
        private cConfiguration config;
        private cVat vats;
        /// <summary>
        /// Set true by a successful Connect and cleared by Disconnect or a failed Connect. While it
        /// is false, SendMessage and StartMessages do nothing, and the next Connect reads the VAT
        /// table.
        /// </summary>
        private bool connected = false;
        /// <summary>
        /// True while the cDisplayMessages loop has been started; EndMessages and SendMessage stop
        /// the loop and clear this flag.
        /// </summary>
        private bool messagesActive = false;
        private FiscalPrinter fiscalPrinter;
        private PrinterType type;

        public void Init(cInfoDisplay Display, cConfiguration Configuration, cLicense License)
        {
            config = Configuration;
            settings = Configuration.PrinterSettings;
            vats = Configuration.Vat;
            license = License;
            display = Display;
            // The message loop gets this instance.
            messages = new cDisplayMessages(this);

            // Enum.Parse throws unless PrnPrinterName is a PrinterType member name or number, so a
            // bad setting stops Init before fiscalPrinter is assigned.
            type = (PrinterType)Enum.Parse(typeof(PrinterType), Configuration.PrinterSettings.PrnPrinterName);
            fiscalPrinter = FiscalPrinter.GetFiscalPrinter(type);
        }

        public void DisplayMessage(string line1, string line2)
        {
            fiscalPrinter.DisplayMessages(line1, line2);
        }

        /// <summary>
        /// On a reconnect it first stops the message loop. The licence is checked against the
        /// printer's PIB and IBFM on every call, and a failed check throws PrinterException before
        /// connected is set.
        /// </summary>
        private void Connect()
        {
            if (connected)
            {
                EndMessages();
            }
            fiscalPrinter.Connect(settings.PrnPortName, settings.PrnBaudRate);

            if (!license.CheckLicense(fiscalPrinter.PIB, fiscalPrinter.IBFM))
            {
                throw new PrinterException("Neispravna licenca!");
            }

            if(!connected)
            {
                // The nine entries start at -1 and are passed by ref to ReadVatTable. vats.Load
                // then takes the result, and a true return triggers a configuration save.
                decimal[] taxrates = { -1, -1, -1, -1, -1, -1, -1, -1, -1 };
                fiscalPrinter.ReadVatTable(ref taxrates);
                bool save = vats.Load(taxrates);
                if (save)
                {
                    // A failed save is only logged, so the connection still counts as made.
                    try
                    {
                        config.Save();
                    }
                    catch (Exception ex)
                    {
                        m_log.Error(string.Format("{0}\n{1}\n{2}", ex.GetType(), ex.Message, ex.StackTrace));
                    }
                }
            }
            // Later calls skip the VAT table read.
            connected = true;
        }

        /// <summary>
        /// If connecting, the licence check or the first display message fails, connected is reset
        /// and the port is closed before the exception reaches the caller.
        /// </summary>
        public void Connect(string MessageText1, string MessageText2)
        {
            try
            {
                Connect();
                DisplayMessage(MessageText1, MessageText2);
            }
            catch (Exception ex)
            {
                connected = false;
                if (fiscalPrinter != null)
                {
                    fiscalPrinter.CloseConnection();
                }
                throw ex;
            }
        }

        /// <summary>
        /// The message loop is stopped first. The closing text is shown and the port closed only
        /// when connected, and connected ends false in either case.
        /// </summary>
        public void Disconnect(string MessageText1, string MessageText2)
        {
            EndMessages();
            if(connected)
            {
                fiscalPrinter.DisplayMessages(MessageText1, MessageText2);
                fiscalPrinter.CloseConnection();
            }
            connected = false;
        }

        public int MaxItemsCount
        {
            get
            {
                return fiscalPrinter.ReceiptLineMax;
            }
        }

        /// <summary>
        /// The printer receipt opens before the dataset is written, so a failed open writes no
        /// file. The file is named by IBK, so each new receipt overwrites the last one for that
        /// printer, and Synchronize reads it back.
        /// </summary>
        public void OpenFiscalReceipt(DsFiscalReceipt newFiscalReceipt)
        {
            fiscalPrinter.OpenFiscalReceipt();

            string fileName = GetFilePath(fiscalPrinter.IBK);
            newFiscalReceipt.WriteXml(fileName);
        }

        public void OperatorLogin(string CashierName)
        {
            fiscalPrinter.LoginOperator(CashierName);
        }

        public void PrintInfoText(string[] Lines)
        {
            fiscalPrinter.PrintFreeText(Lines);
        }

        /// <summary>
        /// Arguments are reordered for FiscalPrinter.Sell: price comes before the PLU, and the VAT
        /// index before the quantity.
        /// </summary>
        public void SellPLU(string Name, int Plu, string Barcode, int Price, int Quantity, int VatIndex)
        {
            fiscalPrinter.Sell(Name, Price, Plu, Barcode, VatIndex, Quantity);
        }

        public void WritePlu(string Name, int Plu, string Barcode, int Price, int VatIndex)
        {
            // The PLU number comes first here.
            fiscalPrinter.WritePlu(Plu, Name, Barcode, Price, VatIndex);
        }

        public void OpenDrawer()
        {
            fiscalPrinter.Drawer();
        }

        public void CheckSubtotal(long SubTotal)
        {
            fiscalPrinter.CheckSubTotal(SubTotal);
        }

        public void PayBill(int cash, int cheque, int credCard)
        {
            int ibf, ifp;
            // Both out values are discarded, and payments are passed in the order cash, cheque,
            // card.
            fiscalPrinter.CloseFiscalReceipt(out ibf, out ifp, cash, cheque, credCard);
        }

        public void DeletePLUBase()
        {
            fiscalPrinter.DeletePluAll();
        }

        public void PrintZReport()
        {
            fiscalPrinter.ReportZ();
        }

        public void PrintXReport()
        {
            fiscalPrinter.ReportX();
        }

        public void PrintPeriodReport(DateTime start, DateTime end)
        {
            fiscalPrinter.ReportPeriod(start, end);
        }

        /// <summary>
        /// Asks the printer for its transaction state. If a receipt is open and the user agrees, it
        /// sells the remaining items from the saved XML, pays the outstanding amounts and prints
        /// info text. If topCopy is reported, it prints a marker line and, when info printing is
        /// active, the info text. It returns false when the user declines and true on success or
        /// after a forced close.
        /// </summary>
        public bool Synchronize(Form Owner)
        {
            int ibfm = 0, ifp = 0, index = 0;

            bool openReceipt = false, topCopy = false;
            decimal trnAmount = 0, fpAmount = 0;

            // Only FmInitLoad is hidden, but finally makes any owner visible again.
            if(Owner is FmInitLoad)
            {
                Owner.Visible = false;
            }

            try
            {
                fiscalPrinter.FiscalTransactionStatus(out openReceipt, out topCopy, out index, out trnAmount, out fpAmount);
                if (openReceipt)
                {
                    DialogResult dialogRes = InformationBox.ShowDialog("Postoji otvoren fiskalni račun!\nDa li želite da pokrenete sinhronizovano zatvaranje fiskalnog računa?",
                                                                       "PAŽNJA", Icons.Warning, Buttons.YesNo);
                    if (dialogRes != DialogResult.Yes)
                    {
                        return false;
                    }

                    string fileName = GetFilePath(fiscalPrinter.IBK);

                    DsFiscalReceipt newReceipt = new DsFiscalReceipt();
                    // ReadXml throws if the saved file is missing, which leads to the catch and
                    // its forced-close offer.
                    newReceipt.ReadXml(fileName);

                    DsFiscalReceipt.TbHeaderDataTable header = newReceipt.TbHeader;
                    DsFiscalReceipt.TbHeaderRow hRow = (DsFiscalReceipt.TbHeaderRow)header.Rows[0];

                    DsFiscalReceipt.TbItemsDataTable items = newReceipt.TbItems;
                    // The loop starts at the index reported by FiscalTransactionStatus, so earlier
                    // items are not sold twice; for example, index 3 with 5 rows sells rows 3 and
                    // 4.
                    for(int count = items.Rows.Count; index < count; index++)
                    {
                        DsFiscalReceipt.TbItemsRow item = (DsFiscalReceipt.TbItemsRow)items.Rows[index];
                        SellPLU(item.ClName, item.ClPlu, item.ClBarcode, item.ClPrice, item.ClSold, item.ClVatIndex);
                    }

                    // Each payment is added only while fpAmount is below the running sum of card,
                    // then card plus cheque, then all three. Example: card 500, cheque 0, cash
                    // 300, fpAmount 500. Card is skipped (500 is not below 500), cheque is skipped
                    // (500 is not below 500), and cash is added (500 is below 800), so only 300
                    // cash is sent.
                    long ccAmount = 0, ckAmount = 0, caAmount = 0;
                    if(fpAmount < hRow.ClCard)
                    {
                        ccAmount = hRow.ClCard;
                        fpAmount += hRow.ClCard;
                    }
                    if (fpAmount < hRow.ClCard + hRow.ClCheque)
                    {
                        ckAmount = hRow.ClCheque;
                        fpAmount += hRow.ClCheque;
                    }
                    if (fpAmount < hRow.ClCard + hRow.ClCheque + hRow.ClCash)
                    {
                        caAmount = hRow.ClCash;
                        fpAmount += hRow.ClCash;
                    }
                    fiscalPrinter.CloseFiscalReceipt(out ibfm, out ifp, (int)caAmount, (int)ckAmount, (int)ccAmount);

                    if (config.PrintInfo.Active)
                    {
                        String[] info = config.PrintInfo.Lines;

                        // Lines builds a new array on each call, so replacing "@" with the
                        // generated code changes only this copy and not the stored configuration.
                        if (cFidmax.FidmaxActive)
                        {
                            String fidmaxCode = cFidmax.fidmaxGenerateCodeFun(hRow.ClTotal, hRow.ClID, Global.User.EcrNumber);

                            for (int i = 0; i < info.Length; i++)
                            {
                                if (info[i].Contains("@"))
                                {
                                    info[i] = info[i].Replace("@", fidmaxCode).Trim();
                                }
                            }
                        }

                        fiscalPrinter.PrintFreeText(info);
                    }
                }

                if (topCopy)
                {
                    // The marker line is printed before any info text.
                    string[] copyTransaction = { "--- Thermal Seller ---" };
                    fiscalPrinter.PrintFreeText(copyTransaction);

                    if (config.PrintInfo.Active)
                    {
                        // The header is read again from the saved XML to get the total and ID for
                        // the code generator.
                        string fileName = GetFilePath(fiscalPrinter.IBK);

                        DsFiscalReceipt newReceipt = new DsFiscalReceipt();
                        newReceipt.ReadXml(fileName);

                        DsFiscalReceipt.TbHeaderDataTable header = newReceipt.TbHeader;
                        DsFiscalReceipt.TbHeaderRow hRow = (DsFiscalReceipt.TbHeaderRow)header.Rows[0];

                        string[] info = config.PrintInfo.Lines;

                        if (cFidmax.FidmaxActive)
                        {
                            String fidmaxCode = cFidmax.fidmaxGenerateCodeFun(hRow.ClTotal, hRow.ClID, Global.User.EcrNumber);

                            for (int i = 0; i < info.Length; i++)
                            {
                                if (info[i].Contains("@"))
                                {
                                    info[i] = info[i].Replace("@", fidmaxCode).Trim();
                                }
                            }
                        }

                        fiscalPrinter.PrintFreeText(info);

                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                m_log.Error(string.Format("{0}\n{1}\n{2}", ex.GetType(), ex.Message, ex.StackTrace));
                // After any failure, the user can force the receipt closed with zero payments;
                // declining returns false.
                DialogResult dialogRes = InformationBox.ShowDialog($"Greška pri sinhronizovanom zatvaranju fiskalnog računa!\n{ex.Message}\nDa li želite da prinudno zatvorite fiskalni račun ?",
                                                                   "GREŠKA", Icons.Error, Buttons.YesNo);
                if (dialogRes != DialogResult.Yes)
                {
                    return false;
                }
                try
                {
                    fiscalPrinter.CloseFiscalReceipt(out ibfm, out ifp, 0, 0, 0);
                }
                catch(Exception)
                {
                    m_log.Error(string.Format("{0}\n{1}\n{2}", ex.GetType(), ex.Message, ex.StackTrace));
                    InformationBox.ShowDialog(ex.Message, "GREŠKA", Icons.Information);
                    return false;
                }
                return true;
            }
            finally
            {
                // This runs on every return path, including the early returns inside the try.
                Owner.Visible = true;
            }
        }

        /// <summary>
        /// Example: LocalFolder C:\Pos and IBK AB12 give C:\Pos\Data\DbSale\AB12.xml.
        /// </summary>
        private string GetFilePath(string IBK)
        {
            return string.Format(@"{0}\Data\DbSale\{1}.xml", Global.LocalFolder, IBK);
        }

        /// <summary>
        /// Deletes the saved receipt file for the current IBK if it exists; any error is only
        /// logged.
        /// </summary>
        private void DeleteReceipt()
        {
            try
            {
                string fileName = GetFilePath(fiscalPrinter.IBK);
                FileInfo file = new FileInfo(fileName);
                if(file.Exists)
                {
                    file.Delete();
                }
            }
            catch(Exception ex)
            {
                m_log.Error(string.Format("{0}\n{1}\n{2}", ex.GetType(), ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Does nothing when not connected. Otherwise it stops a running message loop before
        /// writing the given two lines.
        /// </summary>
        public void SendMessage(string MessageText1, string MessageText2)
        {
            if(!connected)
            {
                return;
            }

            if(messagesActive)
            {
                messages.End();
                messagesActive = false;
            }

            DisplayMessage(MessageText1, MessageText2);
        }

        /// <summary>
        /// Runs only when connected, not already running and licensed. It shows the idle lines,
        /// then starts the loop with the display text, speed and delay if the info display is
        /// active. All errors are logged and swallowed.
        /// </summary>
        public void StartMessages()
        {
            try
            {
                if (messagesActive || !connected)
                {
                    return;
                }

                if (!license.CheckLicense(fiscalPrinter.PIB, fiscalPrinter.IBFM))
                {
                    return;
                }

                DisplayMessage(INIT_MESSAGE_1, INIT_MESSAGE_2);

                if (display.Active)
                {
                    messages.SetMessageText(display.DisplayText);
                    messages.SetSpeed(display.Speed);
                    // Only the minute and second parts of Timeout count, and hours are ignored; 2
                    // min 30 s gives 120000 + 30000 = 150000 ms.
                    int delay = (display.Timeout.Minute * 60 * 1000) + (display.Timeout.Second * 1000);
                    messages.SetDelay(delay);
                    messagesActive = true;
                    messages.Start();
                }
                else
                {
                    messagesActive = false;
                }
            }
            catch (Exception ex)
            {
                m_log.Error(string.Format("{0}\n{1}\n{2}", ex.GetType(), ex.Message, ex.StackTrace));
            }
        }

        public void EndMessages()
        {
            if (messagesActive)
            {
                messages.End();
                messagesActive = false;
            }
        }

        /// <summary>
        /// This and the limits below return 0 until Init has set fiscalPrinter.
        /// </summary>
        public int DisplayMaxLength
        {
            get
            {
                return fiscalPrinter != null ? fiscalPrinter.DisplayMaxLength : 0;
            }
        }

        public int ReceiptMaxLines
        {
            get
            {
                return fiscalPrinter != null ? fiscalPrinter.ReceiptLineMax : 0;
            }
        }

        public int RecordsMax
        {
            get
            {
                return fiscalPrinter != null ? fiscalPrinter.RecordsMax : 0;
            }
        }

        public int TextMaxLength
        {
            get
            {
                return fiscalPrinter != null ? fiscalPrinter.TextMaxLength : 0;
            }
        }

        /// <summary>
        /// These texts are centred to the display width with cData.AlignText, and are empty before
        /// Init.
        /// </summary>
        public string DEFAULT_MESSAGE
        {
            get
            {
                return fiscalPrinter != null ? cData.AlignText("Thermal Seller", HorizontalAlignment.Center, fiscalPrinter.DisplayMaxLength) : "";
            }
        }

        public string INIT_MESSAGE_1
        {
            get
            {
                return fiscalPrinter != null ? cData.AlignText("Kasa je slobodna", HorizontalAlignment.Center, fiscalPrinter.DisplayMaxLength) : "";
            }
        }

        public string INIT_MESSAGE_2
        {
            get
            {
                return fiscalPrinter != null ? cData.AlignText("izvolite...", HorizontalAlignment.Center, fiscalPrinter.DisplayMaxLength) : "";
            }
        }
    }
}
