/*
 * Stands in for a real printer without any port or driver. Connect only stores the port name and
 * baud rate, every operation returns 0, and the outputs are fixed or zero. GetInfo returns the
 * identifiers set in the constructor, and ReadVatTable returns a constant nine-slot table.
 */
namespace Pos.FiscalPrinters
{
	using System;

	/// <summary>
	/// Description of Zero.
	/// </summary>
	internal class Zero : FiscalPrinter
	{
		// for pos developing and users education 
		private string _portName = "";
		private int _baudRate = 0;

		public Zero()
		{
			this._type = Pos.Define.PrinterType.Zero;
			// The fixed identifiers are returned unchanged by GetInfo.
			this._pib = "000000000"; //osobitan slucaj posebno za zero stampac. sluzi samo za razvoj!
			this._ibfm= "ZZ000000"; //osobitan slucaj posebno za zero stampac. sluzi samo za razvoj!
			// No port controller is created, because none of the methods here communicate.
			this._port = null;
		}
		public override int Connect(string ComPort, int BaudRate)
		{
			// The stored values are not read by any other method shown here.
			this._portName = ComPort;
			this._baudRate = BaudRate;
			return 0;
		}
		public override int Reconnect()
		{
			return 0;
		}
		public override int CloseConnection()
		{
			return 0;
		}
		public override int GetInfo(out string PIB, out string IBFM)
		{
			PIB = this._pib;
			IBFM = this._ibfm;
			return 0;
		}
		public override int CheckPrinterStatus (out string WarningMessage)
		{
			WarningMessage 
				= Pos.Define.ServiceDefine.CreateOKMessage
				("OK");
			return 0;
		}
		public override int FiscalTransactionStatus(out bool OpenFiscal, out bool OpenNonFiscal, out int Items, out decimal Amount, out decimal Tender)
		{
			OpenFiscal = false;
			OpenNonFiscal = false;
			Items = 0;
			Amount = 0;
			Tender = 0;
			return 0;
		}
		public override int SetAdvertisingText(string[] Lines)
		{
			return 0;
		}
		public override int LoginOperator(string OperatorName)
		{
			return 0;
		}
		public override int OpenFiscalReceipt()
		{
			return 0;
		}
		public override int CheckSubTotal(Int64 SubTotal)
		{
			return 0;
		}
		public override int CloseFiscalReceipt(out int Allreceipts, out int Fiscalreceipts, int Cash, int Cheque, int Card)
		{
			Allreceipts = 0;
			Fiscalreceipts = 0;
			return 0;
		}
		public override int Drawer()
		{
			return 0;
		}
		public override int Sell(string Name, int Price, int Plu, string Barcode, int Vat, int Quantity)
		{
			return 0;
		}
		public override int Storno(string UniqueID, int Quantity)
		{
			return 0;
		}
		public override int ReadPlu(string PluCode, out string Name, out decimal Price, out decimal Count, out int Vat)
		{
			Name = "";
			Price = 0;
			Count = 0;
			Vat = 0;
			return 0;
		}
		public override int WritePlu(int PluCode, string Name, string Barcode, int Price, int Vat)
		{
			return 0;
		}
		public override int DeletePluAll()
		{
			return 0;
		}
		public override int DeletePlu(string UniqueId)
		{
			return 0;
		}
		public override int PrintFreeText(string[] Text)
		{
			return 0;
		}
		public override int DisplayMessages(string message1, string message2)
		{
			return 0;
		}
		public override int CashSum(out decimal amount)
		{
			amount = 0;
			return 0;
		}
		public override int DepositIn(decimal deposit)
		{
			return 0;
		}
		public override int ReadVatTable(ref decimal [] Vats)
		{
			// Gives the same nine-slot shape as the real table, with every slot filled, so no slot
			// carries the -1 "no rate" marker.
			Vats = new decimal[] {1, 1, 1, 20, 10, 1, 1, 1, 1 };
			return 0;
		}
		public override int ReportZ()
		{
			return 0;
		}
		public override int ReportX()
		{
			return 0;
		}
		public override int ReportPeriod(DateTime _start, DateTime _end)
		{
			return 0;
		}
		public override int ReportDiagnostic()
		{
			return 0;
		}
		/// <summary>
		/// These limits match the model class for the display and the text length, but not for
		/// receipt lines or record count.
		/// </summary>
		public override int DisplayMaxLength
		{
			get {	return 20;	}
		}
		public override int ReceiptLineMax
		{
			get {	return 256; }
		}
		public override int RecordsMax
		{
			get
			{
				return 65000;
			}
		}
		public override int TextMaxLength
		{
			get
			{
				return 32;
			}
		}
	}
}
