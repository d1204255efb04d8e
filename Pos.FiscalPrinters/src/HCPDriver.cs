using System;
using System.Text;

namespace Pos.FiscalPrinters
{
    /// <summary>
    /// HCP protocol layer. Sent frame:  STX(02) LEN CMD data[LEN] CS.
    /// Reply frame: STX(02) LEN RES data[LEN] CS, where RES is the printer's result code (0 = OK).
    /// Both are LEN+4 bytes, as HCPPortController.ReceiveShort reads them (ACK and BS before STX are
    /// skipped, NAK fails). CS is the low byte of the sum of LEN, CMD/RES and the data.
    /// Integers are little-endian, text is code page 1251. Without a valid reply a frame is sent
    /// again, HCP.ATTEMPT_COUNT times in all.
    /// </summary>
    internal class HCPDriver
    {
        private SerialPortManager _port;
        private int _result = 0;
        private byte[] _received = new byte[0];

        public HCPDriver(SerialPortManager port)
        {
            this._port = port;
        }

        public byte[] ReceivedData { get { return this._received; } }

        public string GetLastErrorMessage
        {
            get { return "Fiskalni štampač je vratio grešku broj " + this._result + "!"; }
        }

        public void Connect(string port, int baud)
        {
            // HCPPortController reads only short frames.
            this._port.ShortMessageType = true;
            this._port.Connect(port, baud, HCP.READ_TIMEOUT, HCP.WRITE_TIMEOUT);
        }

        public void Close()
        {
            this._port.Close();
        }

        public void SetTimeout(int ms)
        {
            this._port.ReadTimeout = ms;
        }

        public int SendAndReceiveShort(int cmd, byte[] data, int len)
        {
            byte[] frame = BuildFrame((byte)cmd, data, len);
            byte[] reply = new byte[255 + 4];
            int count = 0;

            for (int i = 0; i < HCP.ATTEMPT_COUNT; i++)
            {
                this._port.Send(frame, frame.Length);
                if (this._port.Receive(reply, out count) && this.ReadReply(reply, count))
                    return this._result;
            }
            if (count == 0)
                throw new FiscalPrinterException("Fiskalni uređaj nije detektovan!");
            throw new FiscalPrinterException("Neuspešan prijem odgovora na komandu " + cmd + " od fiskalnog štampača!");
        }

        internal static byte[] BuildFrame(byte code, byte[] data, int len)
        {
            byte[] frame = new byte[len + 4];
            frame[0] = FiscalPrinter.ASCII_STX;
            frame[1] = (byte)len;
            frame[2] = code;
            if (len > 0)
                Array.Copy(data, 0, frame, 3, len);
            frame[len + 3] = CheckSum(frame, len);
            return frame;
        }

        /// <summary>
        /// Takes the result code and data of a reply frame; false when the frame is short or its CS is wrong.
        /// </summary>
        internal bool ReadReply(byte[] frame, int count)
        {
            int len = frame[1];
            if (frame[0] != FiscalPrinter.ASCII_STX || count < len + 4 || frame[len + 3] != CheckSum(frame, len))
                return false;

            this._result = frame[2];
            this._received = new byte[len];
            Array.Copy(frame, 3, this._received, 0, len);
            return true;
        }

        private static byte CheckSum(byte[] frame, int len)
        {
            int sum = 0;
            for (int i = 1; i < len + 3; i++)
                sum += frame[i];
            return (byte)sum;
        }

        #region Byte helpers

        public static string Printer2Unicode(byte[] data, int offset, int length, bool trim)
        {
            string text = Encoding.GetEncoding(1251).GetString(data, offset, length);
            return trim ? text.Trim('\0', ' ') : text;
        }

        /// <summary>
        /// Writes at most maxLength bytes; the rest of the field keeps its zeros.
        /// </summary>
        public static void Unicode2Printer(string text, byte[] data, int offset, int maxLength)
        {
            byte[] bytes = Encoding.GetEncoding(1251).GetBytes(text);
            Array.Copy(bytes, 0, data, offset, Math.Min(bytes.Length, maxLength));
        }

        public static long Bytes_2_Int64(byte[] data, int offset, int length)
        {
            long value = 0;
            for (int i = length - 1; i >= 0; i--)
                value = (value << 8) | data[offset + i];
            return value;
        }

        public static short Bytes_2_Int16(byte[] data, int offset, int length)
        {
            return (short)Bytes_2_Int64(data, offset, length);
        }

        public static void UInt32_2_Bytes(uint value, byte[] data, int offset)
        {
            for (int i = 0; i < 4; i++)
                data[offset + i] = (byte)(value >> (8 * i));
        }

        public static void UInt64_2_Bytes(ulong value, byte[] data, int offset)
        {
            for (int i = 0; i < 8; i++)
                data[offset + i] = (byte)(value >> (8 * i));
        }

        #endregion
    }
}
