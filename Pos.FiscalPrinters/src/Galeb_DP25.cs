/*
 * Drives the DP25 printer through a Driver_DP25 created in the constructor. Most operations
 * convert their text with Driver_Galeb, send one or more commands and then check the driver's
 * status flags, mostly through ErrorCheck. They return 0 on success and throw
 * FiscalPrinterException on failure, and ReadPlu also returns 1 when the printer has no data for
 * the item. The constants set the DP25's text lengths and record limit, and the properties expose
 * them.
 */
using System;
using Pos.Define;

namespace Pos.FiscalPrinters
{
    internal class Galeb_DP25 : Galeb
    {
        #region Constants

        internal const int MAX_NAME_LEN = 22;
        internal const int MAX_OPERATOR_NAME_LEN = 10;
        internal const int DISPLAY_MAX_LEN = 20;
        internal const int HEADER_LINES_COUNT = 10;
        internal const int ADVERTISING_LINES_COUNT = 4; 
        internal const int HEADER_MAX_LEN = 18;
        internal const int RECEIPT_LINE_MAX = 118;
        internal const int ITEMS_MAX_COUNT = 10000;

        #endregion

        #region Constructor

        /// <summary>
        /// Konstruktor za DP25 štampač
        /// </summary>
        public Galeb_DP25()
        {
            _driver = new Driver_DP25(_port);
            _type = PrinterType.Dp25;
        }

        #endregion

        #region IFiscalPrinter Implemenatcija

        public override int LoginOperator(string OperatorName)
        {
            // The name is cut to 10 printer characters after conversion; ErrorCheck(false) then
            // rejects only command, syntax or mode errors, not device or paper states.
            string name = Driver_Galeb.Unicode2Printer(OperatorName, MAX_OPERATOR_NAME_LEN);

            //iniciraj dialog sa štampačem
            _driver.SendMessage(0x66, "1,1," + name);
            //provera sintakse i komande
            _driver.ErrorCheck(false);
            return 0;
        }

        public override int OpenFiscalReceipt()
        {
            //iniciraj dialog sa štampačem
            _driver.SendMessage(0x4a, string.Empty);
            // The payload of the 0x4A reply is ignored and only the status flags it sets are used;
            // they are copied here because later commands overwrite them.
            bool fiscal = _driver.eOpenFiscal;
            bool nonfiscal = _driver.eOpenNonFiscal;
            if (fiscal)
            {
                string[] data = _driver.SendMessage(0x4c, "T");
                int count = int.Parse(data[1]);
                // Amounts arrive in hundredths, so a field of 12345 becomes 123.45; an already
                // open fiscal receipt ends in an exception showing these totals.
                decimal total = decimal.Round(decimal.Parse(data[2]) / 100, 2, MidpointRounding.AwayFromZero);
                decimal cash = decimal.Round(decimal.Parse(data[3]) / 100, 2, MidpointRounding.AwayFromZero);
                throw new FiscalPrinterException("Otvoren fiskalni račun sa iznosom za uplatu: " + total.ToString("N2") + ". Uplaćen iznos: " + cash.ToString("N2"));
            }
            // An open non-fiscal receipt is first answered with 0x27 before 0x30 opens the new
            // receipt.
            if (nonfiscal) _driver.SendMessage(0x27, string.Empty);
            //iniciraj dialog sa štampačem 
            _driver.SendMessage(0x30, "1;1,1");
            //provera sintakse i komande 
            _driver.ErrorCheck(true);
            return 0;
        }

        public override int SetAdvertisingText(string[] Lines)
        {
            try
            {
                for (int i = 0; i < ADVERTISING_LINES_COUNT; i++)
                {
                    string data;
                    if (i < Lines.Length && Lines[i].Length > 0)
                    {
                        data = (i + HEADER_LINES_COUNT).ToString() + Driver_Galeb.Unicode2Printer(Lines[i], HEADER_MAX_LEN);
                        _driver.SendMessage(0x2B, data);
                        _driver.ErrorCheck(false);
                    }
                    else
                    {
                        data = (i + HEADER_LINES_COUNT).ToString();
                        _driver.SendMessage(0x2B, data);
                        _driver.ErrorCheck(false);
                    }
                }


                return 0;
            }
            catch (Exception err)
            {
                // Any failure, including a null Lines array or null entry, is rewrapped with the
                // inner message appended; lines sent before the failure are not undone.
                throw new FiscalPrinterException("Greška pri programiranju reklamnih poruka. " + err.Message, err);
            }
        }

        public override int ReadVatTable(ref decimal[] Vats)
        {
            try
            {
                // Fills nine entries with 1 without sending any command to the printer.
                Vats = new decimal[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 };
                return 0;
            }
            catch (Exception err)
            {
                throw new FiscalPrinterException("Greška pri očitavanju poreskih stopa. " + err.Message, err);
            }
        }

        public override int ReportZ()
        {
            try
            {
                // Argument '0' here and '1' in ReportX is the only difference between the two
                // reports; open receipts are checked before ErrorCheck so they get their own
                // messages.
                _driver.SendMessage(0x45, "0");
                if (_driver.eOpenNonFiscal) throw new FiscalPrinterException("Postoji otvoren nefiskalni račun!");
                if (_driver.eOpenFiscal) throw new FiscalPrinterException("Postoji otvoren fiskalni račun!");
                _driver.ErrorCheck(true);
                return 0;
            }
            catch (Exception err)
            {
                throw new FiscalPrinterException("Greška prilikom štampanja dnevnog izveštaja! " + err.Message, err);
            }
        }

        public override int ReportX()
        {
            try
            {
                _driver.SendMessage(0x45, "1");
                if (_driver.eOpenNonFiscal) throw new FiscalPrinterException("Postoji otvoren nefiskalni račun!");
                if (_driver.eOpenFiscal) throw new FiscalPrinterException("Postoji otvoren fiskalni račun!");
                _driver.ErrorCheck(true);
                return 0;
            }
            catch (Exception err)
            {
                throw new FiscalPrinterException("Greška prilikom štampanja preseka stanja! " + err.Message, err);
            }
        }

        public override int DeletePluAll()
        {
            try
            {
                _driver.SendMessage(0x6B, "DA");
                _driver.ErrorCheck(false);
                return 0;

            }
            catch (Exception err)
            {
                throw new FiscalPrinterException("Greška pri brisanju baze artikala!" + err.Message, err);
            }
        }

        public override int ReadPlu(string PluCode, out string Name, out decimal Price, out decimal Count, out int Vat)
        {
            string[] PluData;
            try
            {
                // The outputs are set before the command, so they hold these defaults when 1 is
                // returned.
                Name = "";
                Price = 0;
                Count = 0;
                Vat = 0;

                PluData = _driver.SendMessage(0x6B, "R" + PluCode);
                if (PluData.Length == 0) { throw new FiscalPrinterException("Nema odgovora"); }
                // Both 'N' and 'F' return 1 with the default outputs.
                if (PluData[0] == "N")
                {
                    //nema artikla u bazi
                    return 1;
                }
                else if (PluData[0] == "F")
                {
                    //nema polja u bazi
                    return 1;
                }
                else
                {
                    try
                    {
                        // Uses reply fields 1 (tariff letter, via Tariff(char)), 2 (price), 4
                        // (count) and 5 (name), and leaves field 3 unread. A reply with fewer than
                        // six fields throws here and is wrapped twice, first by the inner catch
                        // and then by the outer one naming PluCode.
                        Name = PluData[5].Trim();
                        Price = decimal.Parse(PluData[2], Digits.Neutral);
                        Vat = Driver_Galeb.Tariff(PluData[1][0]);
                        Count = decimal.Parse(PluData[4], Digits.Neutral);
                    }
                    catch (Exception err)
                    {
                        throw new FiscalPrinterException("Greška pri parsiranju podataka. " + err.Message, err);
                    }
                }
                return 0;
            }
            catch (Exception err)
            {
                throw new FiscalPrinterException("Greška pri čitanju podataka artikla: " + PluCode + ". " + err.Message, err);
            }
        }

        #endregion

        #region Properties

        public override int DisplayMaxLength
        {
            get { return DISPLAY_MAX_LEN; }
        }

        public override int ReceiptLineMax
        {
            get { return RECEIPT_LINE_MAX; }
        }

        public override int RecordsMax
        {
            get { return ITEMS_MAX_COUNT; }
        }

        public override int TextMaxLength
        {
            get { return MAX_NAME_LEN; }
        }

        #endregion
    }
}
