/*
 * Reads one reply frame from the serial port into the caller's buffer, dropping SYNC filler bytes
 * and stopping at ETX or NAK; it relies on the base class setting EventRead whenever data arrives.
 */
using System.IO.Ports;

namespace Pos.FiscalPrinters
{
    // Class for COM port comunication management with Galeb printer
    internal class GalebPortController : SerialPortManager
    {
        public override bool Receive(byte[] data, out int count)
        {
            count = 0;
            byte r = 0;

            while (true)
            {
                // Each time the buffered bytes run out, the loop waits here again with a full new
                // timeout.
                bool que = EventRead.WaitOne(serialPort.ReadTimeout, false);
                if (!que)   // Time out
                    return false;

                while (serialPort.BytesToRead > 0)
                {
                    r = (byte)serialPort.ReadByte();

                    // The NAK is stored and counted before returning false, so the caller can tell
                    // a rejection from a timeout.
                    if (r == FiscalPrinter.ASCII_NAK)
                    {
                        data[count++] = r;
                        return false;
                    }

                    if (r == FiscalPrinter.ASCII_SYNC)
                        continue;

                    if (r == FiscalPrinter.ASCII_ETX)
                    {
                        data[count++] = FiscalPrinter.ASCII_ETX;
                        return true;
                    }

                    data[count++] = r;
                }
            }
        }
    }
}
