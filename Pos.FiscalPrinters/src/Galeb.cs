/*
 * Implements the fiscal printer operations shared by one family of serial printers by turning each
 * call into requests on the driver held in _driver. Each request is a one-byte command plus a text
 * argument, and its reply comes back as a string array whose fields are read by position. Most
 * steps end with _driver.ErrorCheck, called with false around connection, lookup and deletion
 * requests and with true inside receipt and report work. Integer amounts arrive in hundredths and
 * integer quantities in thousandths, and are scaled to decimals before sending. Failures are
 * rethrown as FiscalPrinterException with a localized context prefix, keeping the inner exception.
 */
using System;
using System.IO.Ports;
using System.Threading;

namespace Pos.FiscalPrinters
{
	/// <summary>
	/// Base class for Galeb fiscal printers.
	/// </summary>
	internal abstract class Galeb : FiscalPrinter
	{
		/// <summary>
		/// Stays null until a subclass constructor assigns it, and the methods below dereference it
		/// without a null check, so a subclass must set it before any call.
		/// </summary>
		protected Driver_Galeb _driver;
		public Galeb():base()
		{
			_driver = null;
			// The port controller is created here so the subclass constructor can hand it to its
			// driver; Reconnect later reads PortName and BaudRate back from it.
			this._port = new GalebPortController ();
		}
		/// <summary>
		/// Checks the driver flags in a fixed priority, so only the first set flag is reported: an
		/// open fiscal receipt, an open non-fiscal receipt or a missing display produce error
		/// messages, while low receipt paper, low control paper or an open cover produce warnings.
		/// It returns true when any of these flags is set, and false with an OK message when none
		/// is.
		/// </summary>
		private bool GetWarning(out string WarningMessage)
		{
			if(_driver.eOpenFiscal)
			{
				WarningMessage 
					= Pos.Define.ServiceDefine.CreateErrorMessage
					("Otvoren fiskalni račun!");
				return true;
			}
			else if(_driver.eOpenNonFiscal)
			{
				WarningMessage 
					= Pos.Define.ServiceDefine.CreateErrorMessage
					("Otvoren nefiskalni račun!");
				return true;
			}
			else if(_driver.eDisplay)
			{
				WarningMessage
					= Pos.Define.ServiceDefine.CreateErrorMessage
					("Nije povezan displej fiskalnog štampača!");
				return true;
			}
			else if(_driver.eReciptPaperLow)
			{
				WarningMessage
					= Pos.Define.ServiceDefine.CreateWarningMessage
					("Preostalo malo papira na traci za isečke.");
				return true;
			}
			else if(_driver.eControlPaperLow)
			{
				WarningMessage
					= Pos.Define.ServiceDefine.CreateWarningMessage
					("Preostalo malo papira na kontrolnoj traci.");
				return true;
			}
			else if(_driver.eCoverOpen)
			{
				WarningMessage
					= Pos.Define.ServiceDefine.CreateWarningMessage
					("Otvoren poklopac fiskalnog štampača!");
				return true;
			}
			WarningMessage
				= Pos.Define.ServiceDefine.CreateOKMessage
				("Fiskalni štampač spreman...");
			return false;
		}
		/// <summary>
		/// Opens the link, sends the 0x4A request, runs the error check and then reads PIB and
		/// IBFM. Any failure in these steps is reported with the requested port and baud rate, and
		/// the method returns 0 on success.
		/// </summary>
		public override int Connect(string ComPort, int BaudRate)
		{
			try
			{
				_driver.Connect(ComPort, BaudRate );
				_driver.SendMessage( 0x4A /*J*/, string.Empty );
				_driver.ErrorCheck(false);
				// Stores the identifiers in the base fields _pib and _ibfm for later use;
				// Reconnect does not read them again.
				this.GetInfo(out _pib, out _ibfm);
			}
			catch(Exception ex)
			{
				throw new FiscalPrinterException (String.Format 
					("Greška prilikom inicijalnog povezivanja na fiskalni štampač. COM port: {0} Brzina komunikacije: {1}. {2}",
					ComPort,
					BaudRate,
					ex.Message), ex);
			}
			return 0;
		}
		/// <summary>
		/// Reconnects with the port name and baud rate kept in _port and repeats the first two
		/// steps of Connect, but leaves the cached PIB and IBFM unchanged.
		/// </summary>
		public override int Reconnect()
		{			
			try
			{
				_driver.Connect(_port.PortName, _port.BaudRate );
				_driver.SendMessage( 0x4A /*J*/, string.Empty );
				_driver.ErrorCheck(false);
			}
			catch(Exception ex)
			{
				throw new FiscalPrinterException 
					("Greška prilikom povezivanja na fiskalni štampač. " + ex.Message, ex );
			}
			return 0;
		}
		public override int CloseConnection()
		{
			try
			{
				_driver.Close();
			}
			catch(Exception ex)
			{
				throw new FiscalPrinterException 
					("Greška prilikom zatvaranje veze sa fiskalnim štampačem. " + ex.Message, ex );
			}
			return 0;
		}
		/// <summary>
		/// PIB is the first field of the 0x63 reply and IBFM is the fifth field of the 0x5a reply.
		/// A reply with too few fields throws an IndexOutOfRangeException, which is wrapped here.
		/// </summary>
		public override int GetInfo(out string PIB, out string IBFM)
		{
			try
			{
				string[] Msg = _driver.SendMessage( 0x63 /*c*/, string.Empty );
				PIB = Msg[0];
				Msg = _driver.SendMessage( 0x5a /*Z*/, string.Empty );
				_driver.ErrorCheck(false);
				IBFM = Msg[4];
			} 
			catch (System.Exception e)
			{
				throw new FiscalPrinterException("Greška prilikom učitavanja fiskalnih podataka PIB i IBFM. " + e.Message, e);
			}
			return 0;
		}
		/// <summary>
		/// The 0x4A request comes first so that GetWarning reads flags set by this exchange. If
		/// ErrorCheck(true) then throws, the caller receives the exception and not the message.
		/// </summary>
		public override int CheckPrinterStatus (out string WarningMessage)
		{
			try
			{
				WarningMessage = "";
				bool OpenFiscal = false;
				bool OpenNonFiscal = false;
				
				_driver.SendMessage( 0x4A /*J*/, string.Empty );
				OpenFiscal = _driver.eOpenFiscal;
				OpenNonFiscal = _driver.eOpenNonFiscal;
				GetWarning(out WarningMessage);
				
				_driver.ErrorCheck(true);
			}
			catch(Exception ex)
			{
				throw new FiscalPrinterException 
					("Greška prilikom očitavanja statusa fiskalnog štampača. " + ex.Message, ex );
			}
			return 0;
		}
		/// <summary>
		/// The outputs are preset to false and zero. The open flags are taken after the 0x4A
		/// request, and the counters are parsed from fields 1 to 3 of the 0x4C reply.
		/// </summary>
		public override int FiscalTransactionStatus(out bool OpenFiscal, out bool OpenNonFiscal, out int Items, out decimal Amount, out decimal Tender)
		{
			try
			{
				OpenFiscal = false;
				OpenNonFiscal = false;
				Items = 0;
				Amount = 0;
				Tender = 0;
				
				_driver.SendMessage( 0x4A /*J*/, string.Empty );
				OpenFiscal = _driver.eOpenFiscal;
				OpenNonFiscal = _driver.eOpenNonFiscal;
				string[] Msg = _driver.SendMessage( 0x4C /*L*/, "T" ); //T for 'all is told'. "R" if some rest of receipt
				try
				{
					Items = int.Parse(Msg[1]);
					// The printer reports money in hundredths: "12345" becomes 123.45, and a
					// midpoint is rounded away from zero.
					Amount =  decimal.Round(decimal.Parse(Msg[2]) / 100, 2, MidpointRounding.AwayFromZero);
					Tender = decimal.Round(decimal.Parse(Msg[3]) / 100, 2, MidpointRounding.AwayFromZero);
				}
				catch(Exception ex)
				{
					// The error check runs before the parse failure is reported. The outer catch
					// then wraps this exception once more, so the message carries both prefixes.
					_driver.ErrorCheck(false);
					throw new FiscalPrinterException("Greška pri parsiranju podataka. " + ex.Message);
				}
				_driver.ErrorCheck(true);
			}
			catch(Exception ex)
			{
				throw new FiscalPrinterException 
					("Greška pri očitavanju statusa fiskalne transakcije. " + ex.Message, ex );
			}
			return 0;
		}
		/// <summary>
		/// No try block surrounds this method, so driver and parsing exceptions reach the caller
		/// unwrapped.
		/// </summary>
		public override int OpenFiscalReceipt()
		{
			_driver.SendMessage( 0x4A /*J*/, string.Empty );
			bool OpenFiscal = _driver.eOpenFiscal;
			bool OpenNonFiscal = _driver.eOpenNonFiscal;
			// An open fiscal receipt is never reused: its amount due and amount paid are read back
			// the same way as in FiscalTransactionStatus and put in the exception text.
			if (OpenFiscal)
			{
				string[] Msg = _driver.SendMessage (0x4C /*L*/, "T") ; //T for 'all is told'. "R" if some rest of receipt
				Int32 count = Int32.Parse (Msg[1]);
				decimal TotalAmount = decimal.Round (decimal.Parse (Msg[2]) / 100, 2, MidpointRounding.AwayFromZero);
				decimal TotalTender = decimal.Round (decimal.Parse (Msg[3]) / 100, 2, MidpointRounding.AwayFromZero);
				throw new FiscalPrinterException (
					"Otvoren fiskalni račun sa iznosom za uplatu: "
					+ TotalAmount.ToString("N2")
					+ ". Uplaćen iznos: "
					+ TotalTender.ToString("N2")
						);
			}
			// 0x27 is the same request PrintFreeText sends after its lines, issued here before the
			// new receipt is opened.
			if (OpenNonFiscal)
			{
				_driver.SendMessage( 0x27 /*'*/, string.Empty );
			}
			_driver.SendMessage( 0x30 /*0*/, "1;0000,1" );
			_driver.ErrorCheck(true);
			return 0;
		}
		/// <summary>
		/// Reads the printer's subtotal from the first field of the 0x33 reply and compares it with
		/// the expected value in hundredths. For example, SubTotal 1050 against a reply of "1000"
		/// throws with the texts "10.50" and "10.00".
		/// </summary>
		public override int CheckSubTotal(Int64 SubTotal)
		{
			Int64 templong = 0;
			string [] Msg = _driver.SendMessage( 0x33 /*3*/, string.Empty );
			try
			{
				templong = Int64.Parse( Msg[0] ); 
			}
			catch(Exception ex)
			{
				if (Msg != null && Msg.Length >0)
					throw new FiscalPrinterException ("Greška u očitavanju međusume: "  + Msg[0], ex);
				else
					throw new FiscalPrinterException 
						("Greška u očitavanju međusume!"
						, ex);
			}
			if (templong != SubTotal)
				throw new FiscalPrinterException 
					("Greška u iznosu sume za naplatu. Očekivana vrednost: " 
					+ ((decimal) (SubTotal)/ 100).ToString("0.00")
					+ ". Dobijena vrednost: "
					+ ((decimal) (templong)/ 100).ToString("0.00") + "!"
					);
			return 0;
		}
		/// <summary>
		/// Payments are sent in a fixed order: card, then cheque, then cash. The counters are then
		/// parsed from the first two fields of the 0x38 reply. A fiscal receipt that still shows as
		/// open aborts the close with an exception.
		/// </summary>
		public override int CloseFiscalReceipt(out int Allreceipts, out int Fiscalreceipts, int Cash, int Cheque, int Card)
		{
			Allreceipts = 0;
			Fiscalreceipts = 0;
			try
			{
				if ( Card > 0)
				{
					PayByCard(Card);
				}
				if ( Cheque > 0 )
				{
					PayByCheque(Cheque);
				}
				if ( Cash > 0 || (Cash == 0 && Cheque == 0 && Card == 0) )
				{
					PayByCash(Cash);
				}
				
				string [] Msg = _driver.SendMessage( 0x38 /*8*/, string.Empty );
				_driver.ErrorCheck(true);
				Allreceipts = int.Parse(Msg[0]);
				Fiscalreceipts = int.Parse(Msg[1]);
				
				int a = 0;
				// Polls the open-fiscal flag: the fifth poll that still finds the receipt open
				// throws, after four 200 ms pauses, so the wait is about 800 ms plus the request
				// time.
				while (true)
				{
					_driver.SendMessage( 0x4A /*J*/, string.Empty ); 
					_driver.ErrorCheck(true);
					if ( _driver.eOpenFiscal)
					{
						a ++;
						if (a == 5) 
						{
							throw new FiscalPrinterException
								("Neuspešno zatvaranje fiskalnog računa!");
						}
						else
							System.Threading.Thread.Sleep(200);
					}
					else
						break; 
				}
			}
			catch(Exception ex)
			{
				throw new FiscalPrinterException 
					("Greška pri zatvaranju fiskalnog računa! "  + ex.Message , ex );
			}
			return 0;
		}
		/// <summary>
		/// The reply is ignored and no error check follows.
		/// </summary>
		public override int Drawer()
		{
			_driver.SendMessage( 0x6A /*j*/, string.Empty );
			return 0;
		}
		public override int Sell(string Name, int Price, int Plu, string Barcode, int Vat, int Quantity)
		{
			// Quantity is in thousandths: 1500 becomes 1.5, and with PLU 123 the argument is
			// "S+123*1.5". The sign is dropped by Math.Abs, so a negative quantity is sent as
			// positive.
			decimal TmpQuantity = decimal.Round((decimal) Quantity/1000, 3);
			string tempstring1;
			string [] Msg;
			try
			{
				tempstring1 = "S+" + Plu + "*" + System.Math.Abs( TmpQuantity ).ToString( Pos.Define.Digits.Neutral ); 
				Msg = _driver.SendMessage( 0x34 /*4*/, tempstring1);
				_driver.ErrorCheck(true);
			}
			catch(Exception ex)
			{
				throw new FiscalPrinterException 
					("Greška prilikom prodaje artikla. PLU: "  + Plu  
					 + " Količina: " + TmpQuantity.ToString(Pos.Define.Digits.Neutral) + ". " + ex.Message , ex );
			}
			return 0;
		}
		/// <summary>
		/// A ReadPlu result of 1 means that the item is unknown, and the storno is refused before
		/// anything is sent. Otherwise the argument is built as in Sell, with "S-" and the 0x3A
		/// command.
		/// </summary>
		public override int Storno(string UniqueID, int Quantity)
		{
			decimal TmpQuantity = decimal.Round((decimal) Quantity/1000, 3);
			try
			{
				string Name;
				decimal Price, Count;
				int Vat;
				int a = this.ReadPlu(UniqueID, out Name, out Price, out Count, out Vat);
				if (a == 1 )
					throw new FiscalPrinterException 
						("Artikal sa oznakom " + UniqueID + " ne postoji!");
				string tempstring = "S-" + UniqueID + "*" + System.Math.Abs( TmpQuantity ).ToString( Pos.Define.Digits.Neutral );	
				string [] Msg = _driver.SendMessage( 0x3A /*:*/, tempstring);
				_driver.ErrorCheck(true);
			}
			catch(Exception ex)
			{
				throw new FiscalPrinterException 
					("Greška prilikom storniranja artikla. PLU: "  + UniqueID  
					 + " Količina: " + TmpQuantity.ToString (Pos.Define.Digits.Neutral) + ". " + ex.Message , ex );
			}
			return 0;
		}
		/// <summary>
		/// Returns 1 when the first reply field is "N" and 0 when the item was read. An empty reply
		/// throws. On success, field 2 gives the tariff letter, field 3 the price, field 4 the
		/// count and field 5 the trimmed name.
		/// </summary>
		public override int ReadPlu(string PluCode, out string Name, out decimal Price, out decimal Count, out int Vat)
		{
			try
			{
				Name = "";
				Price = 0;
				Count = 0;
				Vat = 0;
				string [] msg = _driver.SendMessage( 0x6B /*k*/, "R" + PluCode );
				if (msg.Length == 0)
					throw new FiscalPrinterException ("Nema odgovora");
				else
				{
					if (msg[0] == "N")
						return 1;
				}
				try
				{
					Name = msg[5].Trim();
					Price = decimal.Parse(msg[3], Pos.Define.Digits.Neutral);
					Vat = Pos.FiscalPrinters.Driver_Galeb.Tariff( msg[2][0] );
					Count = decimal.Parse(msg[4], Pos.Define.Digits.Neutral);
				}
				catch(Exception exc)
				{
					throw new FiscalPrinterException ("Greška pri parsiranju podataka. " + exc.Message, exc);
				}
			}
			catch(Exception ex)
			{
				throw new FiscalPrinterException 
					("Greška pri čitanju podataka artikla: "  + PluCode + ". " + ex.Message , ex );
			}
			return 0;
		}
		/// <summary>
		/// Price is in hundredths. If the PLU already exists, its VAT must match and only a
		/// differing price is updated with a "C" request. Otherwise the item is programmed with a
		/// "P" request. Either reply must contain "P" in its first field.
		/// </summary>
		public override int WritePlu(int PluCode, string Name, string Barcode, int Price, int Vat)
		{
			string [] msg = null;
			string Name1 = "";	
			decimal Price1 = 0;
			decimal Count1 = 0;
			// A Price of 12345 becomes 123.45, which is the value compared with the stored price
			// and sent to the printer.
			decimal ChangePrice = decimal.Round((decimal) Price/100, 3);
			int Vat1 = 0;
			
			try
			{
				int a = ReadPlu(PluCode.ToString(), out Name1, out Price1, out Count1, out Vat1);
				if (a == 0)
				{
					if (Vat != Vat1 )
					{
						throw new FiscalPrinterException(
							"Poreska stopa artikla nije ista! Programirana poreska stopa u štampaču: "
							+ Vat1 +" Nova poreska stopa: " + Vat);
					}
					// The name of an existing item is not rewritten; only the price can change
					// here.
					if (Price1 != ChangePrice)
					{
						//promeni cenu
						string pricestring = "C" + PluCode + "," + ChangePrice.ToString(Pos.Define.Digits.Neutral);
						msg = _driver.SendMessage( 0x6B /*k*/, pricestring );
						if (msg.Length == 0 || (msg.Length > 0 && ! msg[0].Contains ("P") ))
							throw new FiscalPrinterException
								("Greška pri promeni cene artrikla. Odgovor: " + 
								(msg.Length == 0 ? "" : msg[0]) );
					}
					return 0;
				}
				
				// The argument is "P", the tariff letter for Vat, the PLU code, a comma, the
				// price, a comma, and then the name converted and limited to TextMaxLength.
				string tempstring = "P" + Driver_Galeb.Tariff( Vat ) 
					+ PluCode + "," + ChangePrice.ToString(Pos.Define.Digits.Neutral) + "," 
					+ Driver_Galeb.Unicode2Printer(Name, this.TextMaxLength);
				msg = _driver.SendMessage( 0x6B /*k*/, tempstring );
				if (msg.Length == 0 || (msg.Length > 0 && ! msg[0].Contains ("P") ))
					throw new FiscalPrinterException ("Odgovor: " + (msg.Length == 0 ? "" : msg[0]) );
			}
			catch(Exception ex)
			{
				string temp = "Greška pri programiranju artrikla: " + Name + " ";
				temp += "Porez: " + Vat + " ";
				temp +=	"PLU: " + PluCode + " ";
				temp += "Cena: " + Price.ToString(Pos.Define.Digits.Neutral) + ". "; 
				temp += ex.Message;	
				throw new FiscalPrinterException(temp, ex );
			}
			return 0;
		}
		/// <summary>
		/// Works in two phases. It first walks the item list with "F" and then repeated "N"
		/// requests, collecting each code from field 1. It then deletes every collected code with a
		/// "D" request. A first reply of "F" or "N" means there is nothing to delete.
		/// </summary>
		public override int DeletePluAll()
		{
			try
			{
				int PluValue = 0;
				string [] Msg = null;
				// The buffer is sized to RecordsMax and trimmed by Array.Resize once the walk
				// ends.
				int [] PluValues = new int[this.RecordsMax];
				int tempCounter = 0;
				
				Msg = _driver.SendMessage( 0x6B /*k*/, "F" );
				_driver.ErrorCheck(false);
				if (Msg[0] == "F" || Msg[0] == "N" )
					return 0;
				PluValue = int.Parse(Msg[1]);
				PluValues[tempCounter++] = PluValue;
				int i = 0;
				// An empty reply is retried with 200 ms pauses, and the fifth empty reply in a row
				// throws. Any non-empty reply resets the counter, and an "F" or "N" reply ends the
				// walk.
				while (true)
				{
					Msg = _driver.SendMessage( 0x6B /*k*/, "N");
					if (Msg.Length == 0)
					{
						i++;
						if (i == 5) 
						{
							throw new FiscalPrinterException("Greška pri čitanju sledećeg artikla. Nema odgovora!");
						}
						else
							System.Threading.Thread.Sleep(200);
					}
					else if ( Msg[0] != "F" && Msg[0] != "N" )
					{
						PluValue = int.Parse(Msg[1]);
						PluValues [tempCounter++] = PluValue;
						i = 0;
					}
					else
						break;

					
				}
				Array.Resize<int>(ref PluValues, tempCounter);
				for (int a = 0; a < PluValues.Length; a++)
				{
					PluValue = PluValues[a];
					_driver.SendMessage( 0x6B /*k*/, "D" + PluValue ); 
					_driver.ErrorCheck(false);
				}
				return 0;
			}
			catch(Exception ex)
			{
				throw new FiscalPrinterException("Greška pri brisanju baze artikala!"+  ex.Message, ex );
			}
		}
		/// <summary>
		/// Resends the same "D" request until the first reply field is exactly "P". The fifth
		/// failed attempt throws, quoting the last reply code or reporting that no reply came.
		/// </summary>
		public override int DeletePlu(string UniqueId)
		{
			try
			{
				int a = 0;
				string [] Msg = null;
				while (true)
				{
					Msg = _driver.SendMessage( 0x6B /*k*/, "D" + UniqueId ); 
					_driver.ErrorCheck(false);
					if (Msg.Length == 0 || Msg[0] != "P" )
					{
						a ++;
						if (a == 5) 
						{
							if(Msg.Length>0)
								throw new FiscalPrinterException("Kod odgovora: " + Msg[0]);
							else
								throw new FiscalPrinterException("Nema odgovora");
						}
						else
							System.Threading.Thread.Sleep(200);
					}
					else if (Msg[0] == "P" )
						break;
						
				}
				return 0;
			}
			catch(Exception ex)
			{
				throw new FiscalPrinterException("Greška pri brisanju artikla: " + UniqueId + ". "+  ex.Message , ex );
			}
		}
		/// <summary>
		/// A null line is skipped and no request is sent for it. Otherwise each line is cut or
		/// padded to DisplayMaxLength, converted for the display, and sent with 0x2F for the first
		/// line or 0x23 for the second.
		/// </summary>
		public override int DisplayMessages(string message1, string message2)
		{
			try
			{
				string Temp;
				if( message1 != null )
				{
					Temp = "";
					if(message1.Length > this.DisplayMaxLength)
					{
						Temp = message1.Substring(0, this.DisplayMaxLength);
					}
					else
					{
						 // The format pads with spaces on the right: with a limit of 20, "ABC"
						 // becomes "ABC" followed by 17 spaces.
						 Temp = string.Format("{0,-" + this.DisplayMaxLength + "}", message1);
					}
					_driver.SendMessage( 0x2F /*/*/, Pos.FiscalPrinters.Driver_Galeb.Unicode2Diplay(Temp, this.DisplayMaxLength)  );
				}
				
				if( message2 != null )
				{
					Temp = "";
					if(message2.Length > this.DisplayMaxLength)
					{
						Temp = message2.Substring(0, this.DisplayMaxLength);
					}
					else
					{
						 Temp = string.Format("{0,-" + this.DisplayMaxLength + "}", message2);
					}
					_driver.SendMessage( 0x23 /*#*/, Pos.FiscalPrinters.Driver_Galeb.Unicode2Diplay(Temp, this.DisplayMaxLength) );
				}
			}
			catch(Exception ex)
			{
				throw new FiscalPrinterException 
					("Greška pri prikazu poruka na displeju štampača. " + ex.Message , ex );
			}
			return 0;
		}
		/// <summary>
		/// Sends 0x46 with an empty argument and reads field 1 in hundredths, so "5000" becomes
		/// 50.00. Any parsing failure is swallowed: the method then returns 1 with amount left at
		/// 0.
		/// </summary>
		public override int CashSum(out decimal amount)
		{
			amount = 0;
			string[] Res = _driver.SendMessage(0x46 /*F*/, string.Empty);			
			try
			{
				amount = decimal.Round(decimal.Parse(Res[1], Pos.Define.Digits.Neutral) / 100, 2, MidpointRounding.AwayFromZero);
				return 0;
			}
			catch
			{
			}
			return 1;
		}
		/// <summary>
		/// Uses the same 0x46 command as CashSum but passes the amount as text. It returns 0 only
		/// when the first reply field is "P", and otherwise returns 1 without throwing.
		/// </summary>
		public override int DepositIn(decimal deposit)
		{
			string [] Msg = _driver.SendMessage( 0x46 /*F*/, deposit.ToString(Pos.Define.Digits.Neutral) );
			if (Msg[0] == "P")
				return 0;
			return 1;
		}
		public override int ReadVatTable(ref decimal [] Vats)
		{
			try
			{
				// All nine slots start at -1, which marks a tariff with no rate.
				Vats = new decimal[] {-1, -1, -1, -1, -1, -1, -1, -1, -1};
				string[] Msg = _driver.SendMessage( 0x53 /*S*/, string.Empty );
				//moraju se procitati sve vrednosti u odgovoru jer 
				//se u protivnom zabunijaju kasnije citni podaci od senzora
				//jer kasno vidi da je ostalo nesto u baferima
				_driver.ErrorCheck(false);
				for(int i=0; i < Vats.Length; i++)
				{
					// Field 1 holds one flag character per slot, and a '1' means the rate is in
					// field i+2. For example, the flags "110000000" fill slots 0 and 1 from fields
					// 2 and 3 and leave the others at -1.
					if(Msg[1][i] == '1')
						Vats[i] = decimal.Parse(Msg[i+2], Pos.Define.Digits.Neutral);
					else
						Vats[i] = -1;
				}
			}
			catch(Exception ex)
			{
				throw new FiscalPrinterException 
					("Greška pri očitavanju poreskih stopa. " + ex.Message , ex );
			}
			return 0;
		}
		/// <summary>
		/// The open receipt flags are checked after the 0x45 "0A" request has been sent, and either
		/// open receipt turns the call into an exception.
		/// </summary>
		public override int ReportZ()
		{
			try
			{
				_driver.SendMessage( 0x45 /*E*/, "0A" );
				if (_driver.eOpenNonFiscal)
					throw new FiscalPrinterException
						("Postoji otvoren nefiskalni račun!" );
				else if (_driver.eOpenFiscal)
					throw new FiscalPrinterException
						("Postoji otvoren fiskalni račun!" );
					
				_driver.ErrorCheck(true);
			}
			catch(Exception ex)
			{
				throw new FiscalPrinterException 
					("Greška prilikom štampanja dnevnog izveštaja! " + ex.Message , ex );
			}
			return 0;
		}
		
		/// <summary>
		/// Same pattern as ReportZ, but with the 0x45 argument "2".
		/// </summary>
		public override int ReportX()
		{			
			try
			{
				_driver.SendMessage( 0x45 /*E*/, "2" );
				if (_driver.eOpenNonFiscal)
					throw new FiscalPrinterException
						("Postoji otvoren nefiskalni račun!" );
				else if (_driver.eOpenFiscal)
					throw new FiscalPrinterException
						("Postoji otvoren fiskalni račun!" );
				
				_driver.ErrorCheck(true);
			}
			catch(Exception ex)
			{
				throw new FiscalPrinterException 
					("Greška prilikom štampanja preseka stanja! " + ex.Message , ex );
			}
			return 0;
		}
		public override int ReportPeriod(DateTime _start, DateTime _end)
		{
			try
			{
				// Each date is written as six digits, day then month then two-digit year, and the
				// two dates are joined by a comma.
				_driver.SendMessage( 0x4F /*O*/, _start.ToString("ddMMyy") + "," + _end.ToString("ddMMyy"));
				if (_driver.eOpenNonFiscal)
					throw new FiscalPrinterException
						("Postoji otvoren nefiskalni račun!" );
				else if (_driver.eOpenFiscal)
					throw new FiscalPrinterException
						("Postoji otvoren fiskalni račun!" );
				_driver.ErrorCheck(true);
			}
			catch(Exception ex)
			{
				throw new FiscalPrinterException 
					("Greška prilikom štampanja periodičnog izveštaja za period od "
					+ _start.ToShortDateString() 
					+ " do "
					+ _end.ToShortDateString() + ". "
					+ ex.Message , ex );
			}
			return 0;
		}
		/// <summary>
		/// Sends 0x47 and then applies the same open receipt checks as the other reports.
		/// </summary>
		public override int ReportDiagnostic()
		{
			try
			{
				_driver.SendMessage( 0x47 /*G*/, string.Empty );
				if (_driver.eOpenNonFiscal)
					throw new FiscalPrinterException
						("Postoji otvoren nefiskalni račun!" );
				else if (_driver.eOpenFiscal)
					throw new FiscalPrinterException
						("Postoji otvoren fiskalni račun!" );
				_driver.ErrorCheck(true);
			}
			catch(Exception ex)
			{
				throw new FiscalPrinterException 
					("Greška pri štampanju diagnostičkog izveštaja. " + ex.Message , ex );
			}
			return 0;
		}
		/// <summary>
		/// Amount is in hundredths: 2550 is sent as "D25.5". A zero or negative amount sends
		/// nothing, and a first reply field of "F" is treated as a refused payment.
		/// </summary>
		private int PayByCard (int Amount)
		{
			decimal tempdecimal = decimal.Round((decimal) Amount/100, 2 );
			try
			{
				if ( Amount > 0)
				{
					string [] Msg =  _driver.SendMessage(0x35 /*5*/, "D" + tempdecimal.ToString(Pos.Define.Digits.Neutral));
					_driver.ErrorCheck(true);
					if ( Msg[0] == "F" )
					{
						throw new FiscalPrinterException ( "Neuspešna uplata. Kod odgovora: F");
					}
				}
			}
			catch( Exception ex)
			{
				throw new FiscalPrinterException ("Greška pri uplati iznosa: "+ tempdecimal + " karticom! " + ex.Message, ex);
			}
			return 0;
		}
		
		/// <summary>
		/// Same as PayByCard, but the argument is prefixed with "C".
		/// </summary>
		private int PayByCheque (int Amount)
		{
			decimal tempdecimal = decimal.Round((decimal) Amount/100, 2 );
			try
			{
				if ( Amount > 0)
				{
					string [] Msg =  _driver.SendMessage (0x35 /*5*/,"C" + tempdecimal.ToString(Pos.Define.Digits.Neutral));
					_driver.ErrorCheck(true);
					if ( Msg[0] == "F" )
					{
						throw new FiscalPrinterException ( "Neuspešna uplata. Kod odgovora: F");
					}
				}
			}
			catch( Exception ex)
			{
				throw new FiscalPrinterException ("Greška pri uplati iznosa: "+ tempdecimal + " čekom! " + ex.Message , ex);
			}
			return 0;
		}
		
		/// <summary>
		/// Same as PayByCard, but the argument is prefixed with "P". CloseFiscalReceipt calls this
		/// last, after any card and cheque amounts.
		/// </summary>
		private int PayByCash (int Amount)
		{
			decimal tempdecimal = decimal.Round((decimal) Amount/100, 2 );
			try
			{
				if ( Amount > 0)
				{
					string [] Msg =  _driver.SendMessage(0x35 /*5*/, "P" + tempdecimal.ToString(Pos.Define.Digits.Neutral)  );
					_driver.ErrorCheck(true);
					if ( Msg[0] == "F" )
					{
						throw new FiscalPrinterException ( "Neuspešna uplata. Kod odgovora: F");
					}
				}
			}
			catch( Exception ex)
			{
				throw new FiscalPrinterException ("Greška pri uplati iznosa: "+ tempdecimal + " gotovinom! " + ex.Message , ex);
			}
			return 0;
		}
	}
}
