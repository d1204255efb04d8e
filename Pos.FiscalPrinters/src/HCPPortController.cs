using System.IO.Ports;

namespace Pos.FiscalPrinters
{
    // Class for COM port communication managemenet with HCP emulation printer
    internal class HCPPortController : SerialPortManager
    {
        public override bool Receive(byte[] data, out int count)
        {
            if (ShortMessageType)
            {
                return ReceiveShort(data, out count);
            }
            else
            {
                return ReceiveLong(data, out count);
            }
        }

        public override void Connect(string PortName, int BaudRate, int ReadTimeout, int WriteTimeout)
        {
            if (serialPort.IsOpen)
            {
                if (serialPort.BaudRate == BaudRate && serialPort.PortName == PortName)
                    return;
                serialPort.Close();
            }

            // A threshold of one byte makes DataReceived fire for each arrival, so the reader
            // wakes promptly. Mono does not implement the setter (and SerialPortManager polls there).
            try { serialPort.ReceivedBytesThreshold = 1; } catch (System.NotImplementedException) { }
            serialPort.ReadTimeout = ReadTimeout;
            serialPort.WriteTimeout = WriteTimeout;
            serialPort.PortName = PortName;
            serialPort.BaudRate = BaudRate;

            // Needed for HCP emulator      
            serialPort.DtrEnable = true;
            serialPort.RtsEnable = true;
            serialPort.Parity = Parity.None;
            serialPort.DataBits = 8;
            serialPort.StopBits = StopBits.One;

            OpenPort();
        }

        private bool ReceiveLong(byte[] data, out int count)
        {
            // Not implemented
            count = 0;            
            return false;
        }

        private bool ReceiveShort(byte[] data, out int count)
        {
            // 02 05 30 20 37 46 0D 22 : DSR
            // 02 30 20 46 43 0D 07 00 EC 2B 1E 40 C8 DA 03 92 07 04 10 00 10 00 00 00 00 00 F3 A5 C5 0C 00 06 42 75 64 61 00 03 04 00 : Best
            // 02 30 20 32 30 0D 07 00 0C 07 07 CA C8 DA 03 92 05 04 10 00 10 00 00 00 00 00 FA A3 C4 06 00 05 50 61 53 43 41 03 08 00 : Thermal      

            count = 0;
            // With length 0 the loop needs only 4 bytes until the length byte after STX raises the
            // target to length plus 4.
            int length = 0;
            bool isLengthArea = false;
            bool isDataArea = false;
            byte r = 0;

            while (count < length + 4)
            {
                // Each wait may last the full read timeout, so a slow reply can take several
                // timeouts in total.
                bool que = EventRead.WaitOne(serialPort.ReadTimeout, false);
                if (!que)   // Time out
                    return false;

                // Reading stops at the frame's end, so bytes after it are left unread.
                while (count < length + 4 && serialPort.BytesToRead > 0)
                {
                    r = (byte)serialPort.ReadByte();
                    if (!isDataArea)
                    {
                        // Before STX, ACK (6), byte 8 and other noise are skipped; NAK (21) ends
                        // the read as a failure.
                        if (r == FiscalPrinter.ASCII_ACK)
                            continue;

                        if (r == FiscalPrinter.ASCII_STX)
                        {
                            isDataArea = true;
                            data[0] = FiscalPrinter.ASCII_STX;
                            count++;
                            isLengthArea = true;
                        }

                        if (r == FiscalPrinter.ASCII_BS) // Waiting answer from printer
                            continue;

                        if (r == FiscalPrinter.ASCII_NAK)
                            return false;

                        continue;
                    }

                    // The first byte after STX is the length and is also stored in data.
                    if (isLengthArea)
                    {
                        isLengthArea = false;
                        length = r;
                    }

                    // data must be large enough for the whole frame; no bound is checked here.
                    data[count] = r;
                    count++;
                }
            }

            return true;
        }
    }
}
