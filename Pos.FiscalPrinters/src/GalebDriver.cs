/*
 * Frames commands for a serial fiscal printer, sends them with retries, validates the replies and
 * converts text between .NET strings and the printer's single-byte character set. CreateAndSend
 * builds each frame with a rolling sequence number and checksum and records the command byte in
 * CMD. SendAndReceive and SendAndReceiveNative call CreateAndSend, read the reply through the port
 * and accept it only if MessageCheck finds the same SEQ and CMD echoed. They then return the bytes
 * between the echoed command and the first byte 4. After a failed attempt SEQ is decremented, so
 * the increment in CreateAndSend reuses the same number for the retransmission.
 */
using System;
using System.Text;
using Pos.Define;
namespace Pos.FiscalPrinters
{
    /// <summary> 
    /// Modul za detekciju COM porta za komunikaciju sa HCP štampačem
    /// </summary>
    internal class GalebDriver
    {
        #region propeties
        /// <summary>
        /// Number of send-and-read rounds SendAndReceive and SendAndReceiveNative make before
        /// throwing FiscalPrinterException.
        /// </summary>
        internal const int ATTEMPT_COUNT = 3;
        internal const int READ_TIMEOUT = 500;
        internal const int WRITE_TIMEOUT = 500;
        /// <summary>
        /// Count of status bytes that follow the byte 4 in a reply; CheckStatus reads indices 0 to
        /// 2 of them.
        /// </summary>
        const int STATUS_LEN = 6;
        /// <summary>
        /// Separator used to split decoded reply data into fields.
        /// </summary>
        const char SPLITER = ',';
        SerialPortManager _port;
        /// <summary>
        /// Frame sequence number, kept in the range 32 to 127; CreateAndSend increments it before
        /// every frame and MessageCheck requires the reply to echo it.
        /// </summary>
        byte SEQ;
        /// <summary>
        /// Command byte of the last frame sent; replies must echo it, SendAndReceive searches for
        /// it to find where reply data starts, and CheckStatus prints it in hex.
        /// </summary>
        byte CMD;
        #endregion //propeties

        #region ctor
        internal GalebDriver(SerialPortManager port)
        {
            _port = port;
            // Starting at 32 makes the first frame carry 33, since CreateAndSend increments before
            // use.
            SEQ = 32;
            CMD = 0;
        }
        #endregion //ctor

        /// <summary>
        /// Decodes printer bytes into a string; any byte that falls through every branch is
        /// dropped, so the result can be shorter than the input.
        /// </summary>
        internal static string Printer2Unicode(byte[] Data)
        {
            if (Data == null || Data.Length == 0) return string.Empty;
            StringBuilder sb = new StringBuilder(Data.Length);
            foreach (byte b in Data)
            {
                // Bytes 0x20 to 0x7F pass through as ASCII; control bytes below 0x20 reach the
                // next branch, match no case and are dropped.
                if ((b > 0x1F) && (b < 0x80))
                {
                    sb.Append((char)b);
                }
                else if (b < 0xC0)
                {
                    switch (b)
                    {
                        case 0x80: sb.Append('Ђ'); break;
                        case 0x8A: sb.Append('Љ'); break;
                        case 0x8C: sb.Append('Њ'); break;
                        case 0x8E: sb.Append('Ћ'); break;
                        case 0x8F: sb.Append('Џ'); break;
                        case 0xA3: sb.Append('Ј'); break;

                        case 0x90: sb.Append('ђ'); break;
                        case 0x9A: sb.Append('љ'); break;
                        case 0x9C: sb.Append('њ'); break;
                        case 0x9E: sb.Append('ћ'); break;
                        case 0x9F: sb.Append('џ'); break;
                        case 0xBC: sb.Append('ј'); break;
                    }
                }
                else if ((b < 0xC9) || (b > 0xC9 && b < 0xD9) || (b >= 0xE0 && b < 0xE9) || (b > 0xE9 && b < 0xF9))
                {
                    // Cyrillic block shifted by 0x350, e.g. 0xC0 becomes U+0410 and 0xE0 becomes
                    // U+0430; 0xC9 and 0xE9 are excluded here and fall to the switch below.
                    sb.Append((char)(b + 0x350));
                }
                else
                {
                    // Only 0xDA to 0xDE and 0xFA to 0xFE map to Latin letters; 0xC9, 0xE9, 0xD9,
                    // 0xDF, 0xF9 and 0xFF produce nothing.
                    switch (b)
                    {
                        case 0xDA: sb.Append('Đ'); break;
                        case 0xDB: sb.Append('Ž'); break;
                        case 0xDC: sb.Append('Ć'); break;
                        case 0xDD: sb.Append('Č'); break;
                        case 0xDE: sb.Append('Š'); break;

                        case 0xFA: sb.Append('đ'); break;
                        case 0xFB: sb.Append('ž'); break;
                        case 0xFC: sb.Append('ć'); break;
                        case 0xFD: sb.Append('č'); break;
                        case 0xFE: sb.Append('š'); break;
                    }
                }
            }

            return sb.ToString();
        }// Printer2Unicode

        /// <summary>
        /// Inverse of Printer2Unicode: each char of the result has a code equal to the printer
        /// byte, below 0x100, so CreateAndSend's cast to byte keeps it intact; unmapped characters
        /// are dropped.
        /// </summary>
        internal static string Unicode2Printer(string Data, int Maxlen)
        {
            if (Data == null || Data.Length == 0) return string.Empty;
            StringBuilder sb = new StringBuilder(Data.Length);

            foreach (char c in Data)
            {
                if (c >= 0x20 && c < 0x80)
                {
                    sb.Append(c);
                }
                else if ((c >= 0x410 && c < 0x419) || (c > 0x419 && c < 0x429) || (c >= 0x430 && c < 0x439) || (c > 0x439 && c < 0x449))
                {
                    // E.g. U+0410 minus 0x350 gives 0xC0; U+0419 and U+0439 are left out of the
                    // ranges and, matching no case, are dropped.
                    sb.Append((char)(c - 0x350));
                }
                else
                {
                    switch (c)
                    {
                        case 'Ђ': sb.Append('\x80'); break;
                        case 'Љ': sb.Append('\x8A'); break;
                        case 'Њ': sb.Append('\x8C'); break;
                        case 'Ћ': sb.Append('\x8E'); break;
                        case 'Џ': sb.Append('\x8F'); break;
                        case 'Ј': sb.Append('\xA3'); break;

                        case 'ђ': sb.Append('\x90'); break;
                        case 'љ': sb.Append('\x9A'); break;
                        case 'њ': sb.Append('\x9C'); break;
                        case 'ћ': sb.Append('\x9E'); break;
                        case 'џ': sb.Append('\x9F'); break;
                        case 'ј': sb.Append('\xBC'); break;

                        // Latin-1 characters are used here only for their codes: 'Ú' is 0xDA, the
                        // byte Printer2Unicode decodes as 'Đ'.
                        case 'Đ': sb.Append('Ú'); break;
                        case 'Ž': sb.Append('Û'); break;
                        case 'Ć': sb.Append('Ü'); break;
                        case 'Č': sb.Append('Ý'); break;
                        case 'Š': sb.Append('Þ'); break;

                        case 'đ': sb.Append('ú'); break;
                        case 'ž': sb.Append('û'); break;
                        case 'ć': sb.Append('ü'); break;
                        case 'č': sb.Append('ý'); break;
                        case 'š': sb.Append('þ'); break;
                    }
                }
            }
            string s = sb.ToString();
            // Truncation applies after conversion, so Maxlen counts printer bytes, not input
            // characters; a negative Maxlen makes Substring throw.
            if (s.Length <= Maxlen) return s;
            else return s.Substring(0, Maxlen);
        }// Unicode2Printer

        /// <summary>
        /// Builds display text: input is upper-cased first, e.g. "čaj" becomes "ČAJ" and then
        /// "CAJ", since Latin letters with diacritics reduce to their base letter.
        /// </summary>
        internal static string Unicode2Diplay(string Data, int Maxlen)
        {
            if (Data == null || Data.Length == 0) return string.Empty;
            StringBuilder sb = new StringBuilder();
            int code = 0;

            foreach (char c in Data)
            {
                code = (int)(Char.ToUpper(c));

                // After upper-casing, codes 0x5B to 0x7F such as '[' or '{' are outside this range
                // and are dropped.
                if ((code >= 0x20 && code <= 0x5A))
                {
                    sb.Append((char)code);
                }
                else if (code >= 0x410 && code <= 0x428)
                {
                    // Unlike Unicode2Printer, U+0419 is included, giving 0xC9.
                    sb.Append((char)(code - 0x350));
                }
                else
                {
                    switch (code)
                    {
                        case 0x0106:
                        case 0x010C:
                            sb.Append('C'); break;

                        case 0x0107:
                        case 0x010D:
                            sb.Append('c'); break;

                        case 0x0110:
                            sb.Append('D'); break;

                        case 0x0111:
                            sb.Append('d'); break;

                        case 0x0160:
                            sb.Append('S'); break;

                        case 0x161:
                            sb.Append('s'); break;

                        case 0x017D:
                            sb.Append('Z'); break;

                        case 0x017E:
                            sb.Append('z'); break;
                    }
                }
            }

            string s = sb.ToString();
            if (s.Length <= Maxlen) return s;
            else return s.Substring(0, Maxlen);
        }// Unicode2Diplay

        /// <summary>
        /// Maps a tariff index 0 to 8 to the character the printer uses for that tariff; any other
        /// index gives '\0'.
        /// </summary>
        internal static char Tariff(int tariff)
        {
            switch (tariff)
            {
                case 0: return 'À';//A po PI
                case 1: return 'Ã';//B po PI
                case 2: return 'Ä';//C po PI
                case 3: return '\x80';//0% prazno
                case 4: return 'Å';//D ın PI
                case 5: return 'Æ';//E
                case 6: return 'È';//F
                case 7: return '£';//G
                case 8: return 'Ê';//H
                default: return '\x00';
            }
        }
        /// <summary>
        /// Inverse of Tariff(int): returns the index 0 to 8 for a known tariff character and -1
        /// otherwise, so the pair round-trips for 0 to 8.
        /// </summary>
        internal static int Tariff(char tariff)
        {
            switch (tariff)
            {
                case 'À': return 0;//A po PI
                case 'Ã': return 1;//B po PI
                case 'Ä': return 2;//C po PI
                case '\x80': return 3;//0% prazno
                case 'Å': return 4;//D ın PI
                case 'Æ': return 5;//E
                case 'È': return 6;//F
                case '£': return 7;//G
                case 'Ê': return 8;//H
                default: return -1;
            }
        }

        #region communication

        internal void Connect(string port, int baud)
        {
            _port.Connect(port, baud, 500, 500);
        }

        internal void Close()
        {
            _port.Close();
        }

        /// <summary>
        /// Sends a command with status checking and returns the reply data decoded and split on
        /// commas. A FiscalPrinterException thrown by CheckStatus inside MessageCheck leaves the
        /// loop at once and is not retried. Only a failed read or a malformed reply costs an
        /// attempt.
        /// </summary>
        internal string[] SendAndReceive(byte code, string data)
        {
            int attempt = 0;
            int ReadCount = 0;
            byte[] Data = new byte[256];
            while (attempt < ATTEMPT_COUNT)
            {
                CreateAndSend(code, data);
                bool ret = _port.Receive_Galeb(Data, out ReadCount);
                if (ret == false)
                {
                    SEQ--;// trebace mi isti redni broj
                    attempt++;
                    continue;
                }
                else
                {
                    // Passing true makes MessageCheck run CheckStatus on the six status bytes.
                    ret = MessageCheck(Data, ReadCount, true);
                    if (ret == false)
                    {
                        SEQ--;
                        attempt++;
                        continue;
                    }
                    else
                    {
                        // iseci data iz poruke i vratiti nazad
                        int begin = Array.IndexOf<byte>(Data, CMD, 3) + 1;
                        // The reply data lies between the echoed command byte (index 3, after the
                        // length and SEQ bytes) and the first byte 4. The 6 status bytes follow
                        // that byte 4.
                        int end = Array.IndexOf<byte>(Data, (byte)4);
                        // Example reply 01 len SEQ CMD 'a' ',' 'b' 04 …: begin is 4, since
                        // MessageCheck guarantees CMD at index 3, and end is 7, so LenData is 3
                        // and the result is {"a", "b"}.
                        int LenData = end - begin;
                        if (LenData > 0)
                        {
                            byte[] ToSend = new byte[LenData];
                            Array.Copy(Data, begin, ToSend, 0, LenData);
                            string ToReturn = Printer2Unicode(ToSend);
                            return (ToReturn.Split(SPLITER));
                        }
                        else
                        {
                            // An empty payload yields one empty field rather than an empty array.
                            return new string[] { "" };
                        }
                    }
                }
            }
            throw new FiscalPrinterException("Fiskalni štampač nije detektovan!");
        }// communication_PC_to_Printer

        /// <summary>
        /// Same retry loop as SendAndReceive, but without the status check and returning the raw
        /// payload bytes undecoded.
        /// </summary>
        internal byte[] SendAndReceiveNative(byte code, string data)
        {
            int attempt = 0;
            int ReadCount = 0;
            byte[] Data = new byte[256];
            while (attempt < ATTEMPT_COUNT)
            {
                CreateAndSend(code, data);
                bool ret = _port.Receive_Galeb(Data, out ReadCount);
                if (ret == false)
                {
                    SEQ--;// trebace mi isti redni broj
                    attempt++;
                    continue;
                }
                else
                {
                    ret = MessageCheck(Data, ReadCount, false);
                    if (ret == false)
                    {
                        SEQ--;
                        attempt++;
                        continue;
                    }
                    else
                    {
                        // iseci data iz poruke i vratiti nazad
                        byte[] ans = null;
                        int begin = Array.IndexOf<byte>(Data, CMD, 3) + 1;
                        int end = Array.IndexOf<byte>(Data, (byte)4);
                        int LenData = end - begin;
                        if (LenData > 0)
                        {
                            ans = new byte[LenData];
                            Array.Copy(Data, begin, ans, 0, LenData);
                        }
                        // ans stays null when the reply carries no data between the command byte
                        // and the byte 4.
                        return ans;
                    }
                }
            }
            throw new FiscalPrinterException("Fiskalni štampač nije detektovan!");
        }// communication_PC_to_Printer

        /// <summary>
        /// Throws FiscalPrinterException for the first error bit found, checking byte 0 bits 0x10,
        /// 0x02 and 0x01, then byte 2 bit 0x01, then byte 1 bits 0x10 and 0x04, and returns
        /// normally if none is set.
        /// </summary>
        internal void CheckStatus(byte[] Status)
        {
            byte code = Status[0];
            // Bit 0x20 of the first status byte gates every check: when it is clear nothing else
            // is examined.
            if ((code & 0x20) == 0) return;

            string scode = Pos.FiscalPrinters.Properties.Messages.TEXT_STATUS_PRINTER;
            foreach (byte b in Status)
            {
                // Appends every status byte in decimal, e.g. {0x22, 0, 1, …} adds "34 0 1 …", so
                // each error message carries the full status.
                scode += (int)b + " ";
            }
            if (code > 0)
            {
                if ((code & 0x10) > 0)
                    throw new FiscalPrinterException(Pos.FiscalPrinters.Properties.Messages.ERROR_STATUS_PRINTER_MECHANIC + scode);
                // E.g. a first byte of 0x22 has 0x20 set and 0x10 clear, so it reaches this check
                // and reports the command error with CMD in hex.
                if ((code & 0x02) > 0)
                    throw new FiscalPrinterException(Pos.FiscalPrinters.Properties.Messages.ERROR_STATUS_PRINTER_COMMAND_1 + CMD.ToString("X2") + Pos.FiscalPrinters.Properties.Messages.ERROR_STATUS_PRINTER_COMMAND_2 + scode);
                if ((code & 0x01) > 0)
                    throw new FiscalPrinterException(Pos.FiscalPrinters.Properties.Messages.ERROR_STATUS_PRINTER_SYNTAX + scode);
            }
            code = Status[2];
            if (code > 0 && (code & 0x01) > 0)
                throw new FiscalPrinterException(Pos.FiscalPrinters.Properties.Messages.ERROR_STATUS_PRINTER_NO_PAPER + scode);

            code = Status[1];
            if (code > 0)
            {
                if ((code & 0x10) > 0)
                    throw new FiscalPrinterException(Pos.FiscalPrinters.Properties.Messages.ERROR_STATUS_PRINTER_MEMEORY_VALUE + scode);
                if ((code & 0x04) > 0)
                    throw new FiscalPrinterException(Pos.FiscalPrinters.Properties.Messages.ERROR_STATUS_PRINTER_MEMEORY_NULL + scode);
            }
        }// CheckStatus_PC

        /// <summary>
        /// Builds and sends one frame; Text must already be in the printer character set, since
        /// each char is cast to a byte and only its low 8 bits are kept.
        /// </summary>
        private void CreateAndSend(byte Code, string Text)
        {
            int MessageLen = 0;
            byte[] Message = new byte[256];
            byte[] Checksum = new byte[6];
            Checksum.Initialize();
            char[] Data = Text.ToCharArray();// da ne bude spajanja po memoriji ukoliko je zadato na ldjajicen nacin
            // Checksum;Data;Ecs_Code;Command_Code;SEQ;ENQ;Version;Len_ecs_data;Len_all;
            // Len_ecs_data => Checksum+data+ecs+code+SEQ+ver+
            MessageLen = 10 + Data.Length; // 4ChkSum+data+8Ecs_Code+Command_Code+SEQ+ENQ+Version+2Len_ecs_data+2Len_all					
            // SEQ
            SEQ++;
            // Wraps 127 to 32, so sequence numbers stay in the range 32 to 127.
            if (SEQ > 127) SEQ = 32;
            // ecs
            byte LenEcs = (byte)(MessageLen - 6 + 32);
            // Sum covers the length byte, SEQ, the command, the version byte 5 and, in the loop
            // below, every data byte.
            uint CheckCounter = (uint)LenEcs + (uint)SEQ + Code + 5;// version je 5, decimalno
            // set message
            Message[0] = 1;
            Message[1] = LenEcs;
            Message[2] = SEQ;
            Message[3] = Code;
            Message[MessageLen - 6] = 5;// version
            Message[MessageLen - 1] = 3;
            for (int i = 0; i < Data.Length; i++)
            {
                LenEcs = (byte)Data[i];//za ne sejvovanje
                Message[i + 4] = LenEcs;
                CheckCounter += LenEcs;
            }
            char[] chekcounterhex = CheckCounter.ToString("X4").ToCharArray();
            for (int j = 0; j < 4; j++)
            {
                char l = chekcounterhex[j];
                LenEcs = (byte)l;
                // Turns each hex digit into 0x30 plus its value: 'A' (0x41) minus 7 gives 0x3A, so
                // a sum of 0x01AF is sent as 30 31 3A 3F.
                if (Char.IsLetter(l)) LenEcs -= 7;
                Message[MessageLen - 5 + j] = LenEcs;
            }
            // Recorded for MessageCheck, for the reply data search and for CheckStatus messages.
            CMD = Message[3];
            _port.Send(Message, MessageLen);
        }// CreateAndSend_PC_Printer

        private bool MessageCheck(byte[] Data, int ReadCount, bool status)
        {
            // The trailer is fixed: byte 4 at ReadCount-13, six status bytes, version 5, four
            // checksum bytes and 3 last, so 17 bytes is a reply with no data. The received
            // checksum digits are not compared.
            if (ReadCount > 16 && Data[0] == 1 && Data[2] == SEQ && Data[3] == CMD && Data[ReadCount - 13] == 4 && Data[ReadCount - 6] == 5 && Data[ReadCount - 1] == 3)
            {
                if (status)
                {
                    byte[] Status = new byte[STATUS_LEN];
                    // The status bytes are taken right after the first byte 4 in the buffer, the
                    // same byte SendAndReceive uses as the end of data.
                    int IndeksOfetbX2 = Array.IndexOf<byte>(Data, (byte)4) + 1;
                    Array.Copy(Data, IndeksOfetbX2, Status, 0, STATUS_LEN);
                    CheckStatus(Status);
                }
                return true;
            }
            return false;
        }
        #endregion
    }
}
