/*
 * Talks to Galeb-protocol fiscal printers over a serial port and converts text between .NET
 * strings and the printer's single-byte character set. Callers convert text with Unicode2Printer
 * or Unicode2Diplay and pass it to SendMessage. SendMessage has CreateAndSend build and send a
 * checksummed frame, receives the reply through the shared SerialPortManager and validates it with
 * CheckMessage. It then decodes the reply's six status bytes into the error flags through
 * SetErrorFlags and returns the comma-separated payload converted by Printer2Unicode. ErrorCheck
 * turns those flags into exceptions, so it must run after the SendMessage whose reply it judges;
 * SEQ and CMD persist between calls and tie each reply to the last frame sent.
 */
using System;
using System.Linq;
using System.Text;

namespace Pos.FiscalPrinters
{
    /// <summary>
    /// Base driver holding the port, the sequence counter and the last command code; subclasses
    /// supply the port in their constructors and may override SetErrorFlags to read a different set
    /// of status bits.
    /// </summary>
    internal abstract class Driver_Galeb
    {
        #region Constants

        /// <summary>
        /// Number of status bytes in every reply; CheckMessage expects them between the EOT byte
        /// and the ENQ byte, which is why EOT must sit at ReadCount - 13.
        /// </summary>
        protected const int STATUS_LEN = 6;
        protected const char SPLITER = ',';
        /// <summary>
        /// One limit used separately for consecutive receive failures and for invalid replies
        /// within one SendMessage call.
        /// </summary>
        internal const int ATTEMPT_COUNT = 5;
        /// <summary>
        /// Both timeouts are passed unchanged to SerialPortManager.Connect by Connect; callers
        /// cannot choose their own.
        /// </summary>
        internal const int READ_TIMEOUT = 500;
        internal const int WRITE_TIMEOUT = 500;

        #endregion

        #region ERROR FLAGS

        /// <summary>
        /// All flags are written by SetErrorFlags from the latest reply and read by ErrorCheck and
        /// by callers such as Galeb_DP25, which tests eOpenFiscal and eOpenNonFiscal directly.
        /// </summary>
        internal bool eMechanic;
        internal bool eDisplay;
        internal bool eDateTime;
        internal bool eComandCode; 
        internal bool eSyntax;
        internal bool eCoverOpen;
        internal bool eRamMemoryError;
        internal bool eRamMemoryNull;
        internal bool eCommandFiscalMode;
        internal bool eAmountError;
        internal bool eOpenNonFiscal;
        internal bool eOpenFiscal;
        internal bool eControlPaperLow;
        internal bool eControlPaperEmpty;
        internal bool eReciptPaperLow;
        internal bool eReciptPaperEmpty;
        internal bool eFiscalMemoryFull;
        internal bool eFiscalMemoryNotExist;
        internal bool eFiscalMemoryWriteError;
        internal bool eFiscalMemoryReadOnly;

        #endregion

        #region Variabiles

        /// <summary>
        /// Assigned by the subclass constructor; Connect, Close and every send and receive go
        /// through this one object.
        /// </summary>
        protected SerialPortManager _port;
        /// <summary>
        /// Frame sequence number kept within 0x20–0x7F; CreateAndSend advances it before each frame
        /// and CheckMessage requires the reply to echo it.
        /// </summary>
        protected byte SEQ;
        /// <summary>
        /// Command code of the last frame sent, used to validate the reply and to name the command
        /// in error messages.
        /// </summary>
        protected byte CMD;

        #endregion Variabiles

        #region Constructor

        public Driver_Galeb()
        {
            // Starts at 0x20 so the first frame, after CreateAndSend's increment, carries 0x21.
            SEQ = 0x20;
            CMD = 0x00;
        }

        #endregion Constructor

        #region PUBLIC METHODS

        /// <summary>
        /// Konvertuje podatke iz bafera u Unicode string.
        /// </summary>
        /// <param name="Data">Bafer sa podacima</param>
        /// <returns>Konvertovani string</returns>
        public static string Printer2Unicode(byte[] Data)
        {
            // Null or empty input gives an empty string instead of an exception.
            if ((Data == null) || (Data.Length == 0)) return string.Empty;

            StringBuilder s = new StringBuilder(Data.Length);

            byte c;
            foreach (byte b in Data)
            {
                c = b;
                //cepast deo
                if ((c >= 32) && (c < 128)) { s.Append((char)c); continue; }
                else if (c < 192)
                {
                    // Bytes 128–191 map only through this table; any other byte in that range, and
                    // any byte below 32, matches nothing and is dropped from the result.
                    switch (c)
                    {
                        case 128: s.Append('Ђ'); continue;
                        case 138: s.Append('Љ'); continue;
                        case 140: s.Append('Њ'); continue;
                        case 142: s.Append('Ћ'); continue;
                        case 143: s.Append('Џ'); continue;
                        case 163: s.Append('Ј'); continue;
                        case 144: s.Append('ђ'); continue;
                        case 154: s.Append('љ'); continue;
                        case 156: s.Append('њ'); continue;
                        case 158: s.Append('ћ'); continue;
                        case 159: s.Append('џ'); continue;
                        case 188: s.Append('ј'); continue;
                    }
                }
                //slova cirilice
                else if ((c >= 0xC0 && c < 0xC9) || (c > 0xC9 && c < 0xD9) || (c >= 0xE0 && c < 0xE9) || (c > 0xE9 && c < 0xF9)) { s.Append((char)(c + 0x0350)); }
                else
                {
                    // Bytes from 0xC0 up that miss the shifted ranges land here, and only 218–222
                    // and 250–254 produce a character. The shifted ranges add 0x350, so 0xC1
                    // becomes U+0411 'Б', the inverse of Unicode2Printer. They skip 0xC9 and 0xE9
                    // just as Unicode2Printer skips U+0419 and U+0439.
                    switch (c)
                    {
                        case 218: s.Append('Đ'); continue;
                        case 219: s.Append('Ž'); continue;
                        case 220: s.Append('Ć'); continue;
                        case 221: s.Append('Č'); continue;
                        case 222: s.Append('Š'); continue;
                        case 250: s.Append('đ'); continue;
                        case 251: s.Append('ž'); continue;
                        case 252: s.Append('ć'); continue;
                        case 253: s.Append('č'); continue;
                        case 254: s.Append('š'); continue;
                    }
                }
            }
            return s.ToString();
        }

        /// <summary>
        /// Konvertuje dati string u odgovarajuću specijalnu srpsku tabelu za štampanje preko Galeb protokola.
        /// </summary>
        /// <param name="Data">Dati string</param>
        /// <returns>Konvertovan text u oblik pogodan za štampanje</returns>
        public static string Unicode2Printer(string Data, int Maxlen)
        {
            // Null or empty input returns an empty string before Maxlen is used.
            if ((Data == null) || (Data.Length == 0)) return string.Empty;

            StringBuilder s = new StringBuilder(Data.Length);

            // Each output char holds a value below 256, so CreateAndSend's byte cast keeps it
            // intact. Characters without a mapping are skipped, among them control characters, Й,
            // й, Щ through Я, щ through я and other scripts.
            foreach (char cc in Data)
            {
                //cepasti deo
                if ((cc >= 32) && (cc < 128)) { s.Append(cc); continue; }
                //slova cirilice
                else if ((cc >= 0x0410 && cc < 0x0419) || (cc > 0x0419 && cc < 0x0429) || (cc >= 0x0430 && cc < 0x0439) || (cc > 0x0439 && cc < 0x0449))
                {
                    // Shifts down by 0x350, so 'Б' (U+0411) becomes 0xC1; Printer2Unicode adds the
                    // offset back.
                    s.Append((char)(cc - 0x0350));
                }
                else switch (cc)
                    {
                        case 'Ђ': s.Append((char)128); break;
                        case 'Љ': s.Append((char)138); break;
                        case 'Њ': s.Append((char)140); break;
                        case 'Ћ': s.Append((char)142); break;
                        case 'Џ': s.Append((char)143); break;
                        case 'Ј': s.Append((char)163); break;
                        case 'ђ': s.Append((char)144); break;
                        case 'љ': s.Append((char)154); break;
                        case 'њ': s.Append((char)156); break;
                        case 'ћ': s.Append((char)158); break;
                        case 'џ': s.Append((char)159); break;
                        case 'ј': s.Append((char)188); break;
                        case 'Đ': s.Append((char)218); break;
                        case 'Ž': s.Append((char)219); break;
                        case 'Ć': s.Append((char)220); break;
                        case 'Č': s.Append((char)221); break;
                        case 'Š': s.Append((char)222); break;
                        case 'đ': s.Append((char)250); break;
                        case 'ž': s.Append((char)251); break;
                        case 'ć': s.Append((char)252); break;
                        case 'č': s.Append((char)253); break;
                        case 'š': s.Append((char)254); break;
                    }
            }
            string ss = s.ToString();
            // Truncation happens after conversion, so Maxlen counts output characters and skipped
            // input characters take no room; a negative Maxlen makes Substring throw.
            return (ss.Length > Maxlen) ? ss.Substring(0, Maxlen) : ss;
        }

        /// <summary>
        /// Vraća poresku grupu u obliku u kom je očekuje fiskalni štampač
        /// </summary>
        /// <param name="tariff">Indeks poreske grupe (0..8)</param>
        /// <returns>Oznaka poreske stope</returns>
        public static char Tariff(int tariff)
        {
            // Returns the printer byte for tax group 0–8 as a char. Printer2Unicode turns each of
            // these bytes back into the letter that Tariff(char) accepts: 0xC3 + 0x350 gives 'Г',
            // which maps back to 1, and 0x80 gives 'Ђ', which maps back to 3. Indexes outside 0–8
            // return char 0.
            switch (tariff)
            {
                case 0: return (char)0xC0;
                case 1: return (char)0xC3;
                case 2: return (char)0xC4;
                case 3: return (char)0x80;
                case 4: return (char)0xC5;
                case 5: return (char)0xC6;
                case 6: return (char)0xC8;
                case 7: return (char)0xA3;
                case 8: return (char)0xCA;
                default: return (char)0;
            }
        }

        /// <summary>
        /// Vraća indeks poreske grupe na osnovu oznake poreske stope
        /// </summary>
        /// <param name="tariff">Oznaka poreske stope</param>
        /// <returns>Indeks poreske grupe (0..8)</returns>
        public static int Tariff(char tariff)
        {
            // Expects the Unicode letter that Printer2Unicode produces, not the raw printer byte;
            // any other character, including the Latin 'A', returns 0, the same as Cyrillic 'А'.
            switch (tariff)
            {
                case 'А': return 0;
                case 'Г': return 1;
                case 'Д': return 2;
                case 'Ђ': return 3;
                case 'Е': return 4;
                case 'Ж': return 5;
                case 'И': return 6;
                case 'Ј': return 7;
                case 'К': return 8;
                default: return 0;
            }
        }

        /// <summary>
        /// Konvertuje dati string u odgovarajuću specijalnu srpsku tabelu za display fiskalnog uređaja.
        /// </summary>
        /// <param name="Data">Dati string</param>
        /// <returns>Konvertovan text u oblik pogodan za štampanje</returns>
        public static string Unicode2Diplay(string Data, int Maxlen)
        {
            if ((Data == null) || (Data.Length == 0)) return string.Empty;

            StringBuilder s = new StringBuilder();

            int cc = 0;
            foreach (char c in Data)
            {
                // Upper-casing first means only capital forms are looked up. Space through 'Z'
                // pass unchanged, and capital Cyrillic U+0410–U+0428 shift down by 0x350, so 'ш'
                // becomes 'Ш' (U+0428) and then 0xD8. Latin letters with diacritics become plain
                // ASCII letters, and anything else, such as '[' through '~', is dropped.
                cc = char.ToUpper(c);
                if (cc >= 0x20 && cc <= 0x5A) { s.Append((char)cc); continue; }
                else if (cc >= 0x0410 && cc <= 0x0428) s.Append((char)(cc - 0x0350));
                else switch (cc)
                    {
                        case 'Č': s.Append('C'); break;
                        case 'Ć': s.Append('C'); break;
                        case 'Š': s.Append('S'); break;
                        case 'Đ': s.Append('D'); break;
                        case 'Ž': s.Append('Z'); break;
                        case 'č': s.Append('c'); break;
                        case 'ć': s.Append('c'); break;
                        case 'š': s.Append('s'); break;
                        case 'đ': s.Append('d'); break;
                        case 'ž': s.Append('z'); break;
                    }
            }

            string ss = s.ToString();
            // Truncates after conversion to at most Maxlen characters, as Unicode2Printer does.
            return (ss.Length > Maxlen) ? ss.Substring(0, Maxlen) : ss;
        }

        /// <summary>
        /// Uspostavlja fizičku konakciju sa fiskalnim uređajem na datom portu i brzini.
        /// </summary>
        /// <param name="port">COM port na kom je fiskalni uređaj</param>
        /// <param name="baud">Brzina komunikacije</param>
        public virtual void Connect(string port, int baud)
        {
            // Must run before SendMessage, since every send and receive uses this connection.
            _port.Connect(port, baud, READ_TIMEOUT, WRITE_TIMEOUT);
        }

        /// <summary>
        /// Prekida fizičku konekciju sa štampačem na otvorenom portu.
        /// </summary>
        public virtual void Close()
        {
            _port.Close();
        }

        /// <summary>
        /// Kreira i šalje poruku fiskalnom uređaju i preuzima odgovor.
        /// </summary>
        /// <param name="code">Kod komande</param>
        /// <param name="data">Podaci</param>
        /// <returns>String niz u kom svaki string sadrži zasebni podatak</returns>
        public virtual string[] SendMessage(byte code, string data)
        {
            // Set by each Receive; after the last failed attempt it decides which exception is
            // thrown.
            int RCount = 0;
            int SendCount = 0;
            int CheckCount = 0;
            byte[] recData = new byte[256];

            // Each pass sends a new frame; on a failed receive or bad reply SEQ is stepped back
            // (from 0x20 to 0x7F) so the next send repeats the same sequence number.
            while (true)
            {
                //Kreira i šalje poruku
                CreateAndSend(code, data);

                //Ponavljanje slanja u slučaju greške u prijemu
                bool receivedOK = _port.Receive(recData, out RCount);
                if (!receivedOK)
                {
                    // Counts only consecutive receive failures; a good receive resets it, so the
                    // fifth failure in a row throws.
                    SendCount++;
                    //Ponavlja slanje 5 puta
                    if (SendCount < ATTEMPT_COUNT)
                    {
                        SEQ--;
                        // Stepping back from 0x20 wraps to 0x7F. CreateAndSend then advances 0x7F
                        // to 0x80 and wraps it to 0x20, so the retry still reuses 0x20.
                        if (SEQ < 0x20) SEQ = 0x7F;
                        continue;
                    }
                    else
                    {
                        // If the last attempt read no bytes at all, the device is reported as
                        // missing; a partial read is reported as a failed command.
                        if (RCount == 0)
                            throw new FiscalPrinterException("Fiskalni uređaj nije detektovan!");
                        else
                            throw new FiscalPrinterException("Neuspešno slanje komande 0x" + CMD.ToString("X2") + " fiskalnom štampaču!");
                    }
                }
                else
                { SendCount = 0; }

                // CheckCount is not reset within the call, so five invalid replies in total end in
                // an exception, even with good replies between them.
                bool isValid = CheckMessage(recData, RCount);
                if (!isValid)
                {
                    CheckCount++;
                    //Ponavlja slanje 5 puta
                    if (CheckCount < ATTEMPT_COUNT)
                    {
                        SEQ--;
                        if (SEQ < 0x20) SEQ = 0x7F;
                        continue;
                    }
                    else
                        throw new FiscalPrinterException("Neuspešan prijem odgovora na komandu 0x" + CMD.ToString("X2") + " od fiskalnog štampača!");
                }

                // CheckMessage has already confirmed that EOT sits at RCount - 13, so exactly
                // STATUS_LEN bytes follow it before ENQ.
                byte[] status = new byte[STATUS_LEN];

                //Preuzimamo prvi podatak(polje STATUS) iz primljene poruke.
                int ii = Array.IndexOf(recData, FiscalPrinter.ASCII_EOT) + 1;
                Array.Copy(recData, ii, status, 0, STATUS_LEN);
                // Only refreshes the flags and throws nothing, so callers must call ErrorCheck or
                // test the flags themselves.
                SetErrorFlags(status);

                //Preuzimamo ostale podatke iz primljene poruke(od CMD do kraja poruke).
                // CMD is searched from its own place (index 3), past the length and SEQ bytes.
                int iS = Array.IndexOf(recData, CMD, 3) + 1;
                int iF = Array.IndexOf(recData, FiscalPrinter.ASCII_EOT);
                // Because CheckMessage required Data[3] == CMD, iS is 4 and the payload runs from
                // index 4 up to EOT; with EOT at index 9 there are 5 payload bytes. Split keeps
                // empty fields, so 'A,,B' yields three entries, and an empty payload returns one
                // empty string, never an empty array.
                int length = iF - iS;
                if (length > 0)
                {
                    byte[] message = new byte[length];
                    Array.Copy(recData, iS, message, 0, length);
                    string messageU = Printer2Unicode(message);
                    return messageU.Split(SPLITER);
                }
                else
                    return new string[] { "" };
            }
        }

        /// <summary>
        /// Vrši provere grešaka i sintakse poslate poruke.
        /// </summary>
        /// <param name="AllErrors">Da li traba pojedinačno da se proveravaju greške izvan sintakse i komande</param>
        public virtual void ErrorCheck(bool AllErrors)
        {
            // Flags are tested in a fixed order and only the first one set throws. With AllErrors
            // false, only the three checks below run. eCoverOpen and the two paper-low flags never
            // throw here.
            if (AllErrors)
            {
                if (eMechanic)
                    throw new FiscalPrinterException("Mehanizam za štampanje nije ispravan!");
                else if (eDisplay)
                    throw new FiscalPrinterException("Nije povezan displej fiskalnog štampača!");
                else if (eDateTime)
                    throw new FiscalPrinterException("Nisu podešeni datum i vreme!");
                else if (eRamMemoryError)
                    throw new FiscalPrinterException("Greška pri proveri RAM memorije!");
                else if (eRamMemoryNull)
                    throw new FiscalPrinterException("Nuliranje RAM memorije!");
                else if (eAmountError)
                    throw new FiscalPrinterException("Prevelika vrednost za iznos!");
                else if (eControlPaperEmpty)
                    throw new FiscalPrinterException("Nema papira na kontrolnoj traci!");
                else if (eReciptPaperEmpty)
                    throw new FiscalPrinterException("Nema papira na traci za isečke!");
                else if (eFiscalMemoryFull)
                    throw new FiscalPrinterException("Fiskalna memorija je popunjena!");
                else if (eFiscalMemoryNotExist)
                    throw new FiscalPrinterException("Ne postoji modul fiskalne memorije!");
                else if (eFiscalMemoryWriteError)
                    throw new FiscalPrinterException("Greška prilikom upisa u fiskalnu memoriju!");
                else if (eFiscalMemoryReadOnly)
                    throw new FiscalPrinterException("Fiskalna memorija je u stanju samo za čitanje!");
            }
            // These three are checked in both modes; the mode error message appends which receipt
            // is open, taken from eOpenFiscal and eOpenNonFiscal.
            if (eComandCode)
                throw new FiscalPrinterException("Primljeni kod komande 0x" + CMD.ToString("X2") + " nije ispravan!");
            else if (eSyntax)
                throw new FiscalPrinterException("Greška u dobijenoj sintaksi podataka! Kod komande: 0x" + CMD.ToString("X2"));
            else if (eCommandFiscalMode)
                throw new FiscalPrinterException("Izvođenje komande 0x" + CMD.ToString("X2") + " nije dozvoljeno u trenutnom modu rada! "+(eOpenFiscal? "Otvoren fiskalni račun!":"")+(eOpenNonFiscal? "Otvoren nefiskalni račun!":""));
        }

        #endregion Public Methods

        #region PROTECTED METHODS

        /// <summary>
        /// Kreira i šalje poruku.
        /// </summary>
        /// <param name="Code">Kod komande</param>
        /// <param name="Text">Podaci</param>
        protected virtual void CreateAndSend(byte Code, string Text)
        {
            int lenght = 0;
            byte[] packet = new byte[256];
            // Text must not be null and may hold at most 246 characters, since the frame takes 10
            // + length bytes of a 256-byte buffer. Each char is cast to a byte, keeping only its
            // low 8 bits, which leaves Unicode2Printer output intact.
            char[] text = Text.ToCharArray();

            //Treba da izračunamo veličinu bafera
            lenght = 10 + text.Length;

            //Prethodna sekvenca poruke i inkrement
            SEQ++; if (SEQ > 0x7F) SEQ = 0x20;

            // The length byte counts the bytes from itself through ENQ, plus 32. For 7 data
            // characters the frame is 17 bytes with ENQ at index 11, so the byte is 17 - 6 + 32 =
            // 43 (0x2B).
            byte tmp = (byte)(lenght - 6 + 32);
            // The checksum covers the length byte, SEQ, the command, the data and ENQ, the same
            // span CheckMessage sums on a reply.
            uint sum = (uint)tmp + (uint)SEQ + (uint)Code + FiscalPrinter.ASCII_ENQ;

            // Frame layout: SOH, length, SEQ, command, data from index 4, ENQ at lenght - 6, four
            // checksum bytes, then ETX at lenght - 1.
            packet[0] = FiscalPrinter.ASCII_SOH;
            packet[1] = tmp;
            packet[2] = SEQ;
            packet[3] = Code;

            for (int i = 0; i < text.Length; i++)
            {
                tmp = (byte)text[i];
                packet[i + 4] = tmp;
                sum += tmp;
            }

            packet[lenght - 6] = FiscalPrinter.ASCII_ENQ;
            packet[lenght - 1] = FiscalPrinter.ASCII_ETX;

            // The sum is written as four hex digits, each sent as 0x30 plus its value; letters A–F
            // are lowered by 7, so 'A' (0x41) becomes 0x3A. A sum of 0x01AF is sent as 0x30, 0x31,
            // 0x3A, 0x3F.
            char[] checkSum = sum.ToString("X4").ToCharArray();

            for (int i = 0; i < 4; i++)
            {
                char c = checkSum[i];
                tmp = (byte)c;
                if (char.IsLetter(c))
                    tmp -= (byte)0x07;
                packet[lenght - 5 + i] = tmp;
            }

            // Recorded as the frame is built so SendMessage's reply check and error messages refer
            // to this command.
            CMD = packet[3];

            //Send message to port
            _port.Send(packet, lenght);
        }

        /// <summary>
        /// Setuje internu grešku.
        /// </summary>
        /// <param name="Status"></param>
        protected virtual void SetErrorFlags(byte[] Status)
        {
            // Maps single bits of status bytes 0, 1, 2, 4 and 5 to flags and leaves byte 3 unread;
            // every flag is reassigned on each reply, and a flag is set when its masked bit is
            // non-zero.
            byte field = Status[0];
            eMechanic = ((field & FiscalPrinter.BIT_MASK_4) > 0);
            eDisplay = ((field & FiscalPrinter.BIT_MASK_3) > 0);
            eDateTime = ((field & FiscalPrinter.BIT_MASK_2) > 0);
            eComandCode = ((field & FiscalPrinter.BIT_MASK_1) > 0);
            eSyntax = ((field & FiscalPrinter.BIT_MASK_0) > 0);

            field = Status[1];
            eCoverOpen = ((field & FiscalPrinter.BIT_MASK_5) > 0);
            eRamMemoryError = ((field & FiscalPrinter.BIT_MASK_4) > 0);
            eRamMemoryNull = ((field & FiscalPrinter.BIT_MASK_2) > 0);
            eCommandFiscalMode = ((field & FiscalPrinter.BIT_MASK_1) > 0);
            eAmountError = ((field & FiscalPrinter.BIT_MASK_0) > 0);

            field = Status[2];
            eOpenNonFiscal = ((field & FiscalPrinter.BIT_MASK_5) > 0);
            eControlPaperLow = ((field & FiscalPrinter.BIT_MASK_4) > 0);
            eOpenFiscal = ((field & FiscalPrinter.BIT_MASK_3) > 0);
            eControlPaperEmpty = ((field & FiscalPrinter.BIT_MASK_2) > 0);
            eReciptPaperLow = ((field & FiscalPrinter.BIT_MASK_1) > 0);
            eReciptPaperEmpty = ((field & FiscalPrinter.BIT_MASK_0) > 0);

            field = Status[4];
            eFiscalMemoryFull = ((field & FiscalPrinter.BIT_MASK_4) > 0);
            eFiscalMemoryNotExist = ((field & FiscalPrinter.BIT_MASK_2) > 0);
            eFiscalMemoryWriteError = ((field & FiscalPrinter.BIT_MASK_0) > 0);

            field = Status[5];
            eFiscalMemoryReadOnly = ((field & FiscalPrinter.BIT_MASK_0) > 0);
        }

        /// <summary>
        /// A reply is accepted only if it is longer than 16 bytes and has SOH first, the current
        /// SEQ and CMD echoed, EOT at ReadCount - 13, ENQ at ReadCount - 6 and ETX last. The
        /// smallest frame, with no data, is SOH, length, SEQ, command, EOT, six status bytes, ENQ,
        /// four checksum bytes and ETX, which is 17 bytes.
        /// </summary>
        protected virtual bool CheckMessage(byte[] Data, int ReadCount)
        {
            if (ReadCount > 16 && Data[0] == FiscalPrinter.ASCII_SOH && Data[2] == SEQ && Data[3] == CMD && Data[ReadCount - 13] == FiscalPrinter.ASCII_EOT && Data[ReadCount - 6] == FiscalPrinter.ASCII_ENQ && Data[ReadCount - 1] == FiscalPrinter.ASCII_ETX)
            {
                byte temp = 0;
                uint sum = 0x00;

                // Sums index 1 through ReadCount - 6, that is, from the length byte up to and
                // including ENQ.
                for (int i = 1; i < ReadCount - 5; i++)
                {
                    temp = Data[i];
                    sum += temp;
                }
                int checkCount = 0;
                char[] checkSum = sum.ToString("X4").ToCharArray();
                // Encodes the sum the same way CreateAndSend does and requires all four checksum
                // bytes to match.
                for (int i = 0; i < 4; i++)
                {
                    char c = checkSum[i];
                    temp = (byte)c;
                    if (char.IsLetter(c))
                        temp -= (byte)0x07;
                    byte t = Data[ReadCount - 5 + i];
                    if (temp == t)
                        checkCount++;
                }
                if (checkCount == 4)
                    return true;
                else
                    return false;
            }
            else
                return false;
            
        }

        #endregion Protected Methods

    }

    /// <summary>
    /// Differs from the base only in which status bits it reads.
    /// </summary>
    internal class Driver_DP25 : Driver_Galeb
    {
        public Driver_DP25(SerialPortManager port)
        {
            // The base constructor leaves _port unassigned, so it must be set here.
            _port = port;
        }

        /// <summary>
        /// Reads a subset of the base bits. eMechanic, eCoverOpen, eRamMemoryError, eRamMemoryNull,
        /// eControlPaperLow, eControlPaperEmpty, eReciptPaperLow and eFiscalMemoryNotExist are not
        /// assigned here, so they keep their previous values when ErrorCheck reads them.
        /// </summary>
        protected override void SetErrorFlags(byte[] Status)
        {
            byte field = Status[0];
            eDisplay = ((field & FiscalPrinter.BIT_MASK_3) > 0);
            eDateTime = ((field & FiscalPrinter.BIT_MASK_2) > 0);
            eComandCode = ((field & FiscalPrinter.BIT_MASK_1) > 0);
            eSyntax = ((field & FiscalPrinter.BIT_MASK_0) > 0);

            field = Status[1];
            eCommandFiscalMode = ((field & FiscalPrinter.BIT_MASK_1) > 0);
            eAmountError = ((field & FiscalPrinter.BIT_MASK_0) > 0);

            field = Status[2];
            eOpenNonFiscal = ((field & FiscalPrinter.BIT_MASK_5) > 0);
            eOpenFiscal = ((field & FiscalPrinter.BIT_MASK_3) > 0);
            eReciptPaperEmpty = ((field & FiscalPrinter.BIT_MASK_0) > 0);

            field = Status[4];
            eFiscalMemoryFull = ((field & FiscalPrinter.BIT_MASK_4) > 0);
            eFiscalMemoryWriteError = ((field & FiscalPrinter.BIT_MASK_0) > 0);

            field = Status[5];
            eFiscalMemoryReadOnly = ((field & FiscalPrinter.BIT_MASK_0) > 0);
        }        
    }

    /// <summary>
    /// Uses the base status-bit mapping unchanged.
    /// </summary>
    internal class Driver_FP550 : Driver_Galeb
    {
        public Driver_FP550(SerialPortManager port)
        {
            _port = port;
        }
    }
}
