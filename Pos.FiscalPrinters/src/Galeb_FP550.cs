/*
 * Supplies one concrete printer model on top of the shared base class, with its own driver, text
 * and display limits, and the three operations the base class does not implement. The constructor
 * builds the driver on the port controller created by the base constructor. The limit constants
 * feed the overridden properties that the base class reads, for example RecordsMax in DeletePluAll
 * and TextMaxLength in WritePlu. PrintFreeText follows an open-print-close sequence on a
 * non-fiscal receipt and polls the driver flags between steps.
 */
using System;
using System.IO.Ports;

namespace Pos.FiscalPrinters
{
	/// <summary>
	/// Description of Galeb_FP550.
	/// </summary>
	internal class Galeb_FP550 : Galeb
	{
		internal const int MAX_NAME_LEN = 32;
		internal const int MAX_OPERATOR_NAME_LEN = 24;
		internal const int DISPLAY_MAX_LEN = 20;
		/// <summary>
		/// Advertising lines are numbered after the header lines, so with 6 header lines they use
		/// numbers 6 to 9.
		/// </summary>
		internal const int HEADER_LINES_COUNT = 6;
		internal const int ADVERTISING_LINES_COUNT = 4;
		internal const int HEADER_MAX_LEN = 36;
		internal const int RECEIPT_LINE_MAX = 200;
		internal const int ITEMS_MAX_COUNT = 65023;

		/// <summary>
		/// Runs after the base constructor, so this._port already holds the port controller passed
		/// to the driver here.
		/// </summary>
		public Galeb_FP550() : base()
		{
			this._driver = new Driver_FP550 (this._port);
			this._type = Pos.Define.PrinterType.Fp550;
		}
		/// <summary>
		/// The operator name is converted and cut to 24 characters, and then sent after the fixed
		/// prefix "1,0000,". The reply is not used.
		/// </summary>
		public override int LoginOperator(string OperatorName)
		{
			string print_operator_name = Driver_Galeb.Unicode2Printer(OperatorName, MAX_OPERATOR_NAME_LEN);
			string [] msg = _driver.SendMessage( 0x66 /*f*/, "1,0000," + print_operator_name);
			_driver.ErrorCheck(false);
			return 0;
		}
		/// <summary>
		/// Always sends four requests. A missing or empty line sends only its number, which leaves
		/// that line with no text. For example, Lines = {"A"} sends "6" followed by the converted
		/// "A", then "7", "8" and "9".
		/// </summary>
		public override int SetAdvertisingText(string[] Lines)
		{
			try
			{
				for(int i=0; i < ADVERTISING_LINES_COUNT; i++)
				{
					string posttext;
					if(i < Lines.Length && Lines[i].Length>0)
					{
						posttext
							= (HEADER_LINES_COUNT + i).ToString()
							+ Driver_Galeb.Unicode2Printer(Lines[i], HEADER_MAX_LEN);
						this._driver.SendMessage( 0x2B /*+*/, posttext );
						this._driver.ErrorCheck(false);
					}
					else
					{
						posttext
							= (HEADER_LINES_COUNT + i).ToString();
						this._driver.SendMessage( 0x2B /*+*/, posttext );
						this._driver.ErrorCheck(false);
					}
				}
			}
			catch(Exception ex)
			{
				throw new FiscalPrinterException 
					("Greška pri programiranju reklamnih poruka. "
					+ ex.Message, ex );
			}
			return 0;
		}
		/// <summary>
		/// Refuses to print while a fiscal receipt is open. It reuses an already open non-fiscal
		/// receipt, or opens one with 0x26 and confirms it, then prints each line with 0x2A and
		/// closes the receipt with 0x27.
		/// </summary>
		public override int PrintFreeText(string[] Text)
		{
			try
			{
				int a = 0;
				this._driver.SendMessage( 0x4A /*J*/, string.Empty );
				this._driver.ErrorCheck(true);
				if ( this._driver.eOpenFiscal)
				{
					throw new FiscalPrinterException ("Postoji otvoren fiskalni račun!");
				}
				if (!this._driver.eOpenNonFiscal)
				{
					this._driver.SendMessage( 0x26 /*&*/, string.Empty );
					this._driver.ErrorCheck(true);
					a = 0; 
					// Up to five polls confirm that the non-fiscal receipt opened, with 200 ms
					// between polls, before the method gives up.
					while (true)
					{
						this._driver.SendMessage( 0x4A /*J*/, string.Empty ); 
						this._driver.ErrorCheck(true);
						if (!this._driver.eOpenNonFiscal)
						{
							a ++;
							if (a == 5) 	throw new FiscalPrinterException 
								("Neuspešno otvaranje nefiskalnog računa!");
							else									System.Threading.Thread.Sleep(200);
						}
						else								break; 
					}
				}
				foreach(string Line in Text)
				{
					// Each line is converted and limited to TextMaxLength, which is 32 characters.
					string PrinterLine = Driver_Galeb.Unicode2Printer(Line, this.TextMaxLength);
					this._driver.SendMessage( 0x2A /***/, PrinterLine );
					this._driver.ErrorCheck(true);
				}
				
				System.Threading.Thread.Sleep(200);

				this._driver.SendMessage( 0x27 /*'*/, string.Empty );
				this._driver.ErrorCheck(true);
				a = 0; 
				// While the receipt still shows as open, the close request is sent again before
				// each 200 ms pause. The fifth poll that still finds it open throws.
				while (true)
				{
					this._driver.SendMessage( 0x4A /*J*/, string.Empty ); 
					this._driver.ErrorCheck(false); // avoid unread errors one more time
					if ( this._driver.eOpenNonFiscal)
					{
						a ++;
						if (a == 5) 
						{
							throw new FiscalPrinterException("Neuspešno zatvaranje nefiskalnog računa!");
						}
						else
						{
							this._driver.SendMessage( 0x27 /*'*/, string.Empty );
							this._driver.ErrorCheck(true);
							System.Threading.Thread.Sleep(200);
						}
					}
					else
						break; 
				}
			}
			catch(Exception ex)
			{
				throw new FiscalPrinterException 
					("Greška pri štampanju nefiskalnog računa. "
					+ ex.Message, ex );
			}
			return 0;
		}
		public override int DisplayMaxLength
		{
			get {	return DISPLAY_MAX_LEN;	}
		}
		public override int ReceiptLineMax
		{
			get {	return RECEIPT_LINE_MAX; }
		}
		public override int RecordsMax
		{
			get
			{
				return ITEMS_MAX_COUNT;
			}
		}
		public override int TextMaxLength
		{
			get
			{
				return MAX_NAME_LEN;
			}
		}
	}
}
