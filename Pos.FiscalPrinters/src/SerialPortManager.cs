/*
 * Wraps one SerialPort for request/reply exchanges. Connect configures and opens the port, Send
 * clears both buffers and writes a request, and subclasses override Receive to wait on EventRead
 * and read the reply frame. EventRead is the shared signal: the DataReceived handler sets it, or
 * under Mono a polling thread does, and Send resets it. ShortMessageType is only stored here, for
 * subclasses to read.
 */
using System.IO.Ports;
using System.Threading;

namespace Pos.FiscalPrinters
{
    // Abstract class for controlling COM port
    internal abstract class SerialPortManager
    {
        protected SerialPort serialPort;
        /// <summary>
        /// Auto-reset means each wait consumes one signal, so several arrivals before a wait
        /// collapse into one wake-up; readers must therefore drain BytesToRead rather than read one
        /// byte per signal.
        /// </summary>
        protected AutoResetEvent EventRead;

        private bool shortMessageType = false;

        public SerialPortManager()
        {
            serialPort = new SerialPort();
            EventRead = new AutoResetEvent(false);
            serialPort.DataReceived += new SerialDataReceivedEventHandler(serialPort_DataReceived);
        }

        /// <summary>
        /// Opens the port. Mono never raises DataReceived, so there a thread wakes the reader while
        /// bytes wait, until the port is closed.
        /// </summary>
        protected void OpenPort()
        {
            serialPort.Open();
            // Mono is detected by the presence of the Mono.Runtime type. The thread polls every 10
            // ms and swallows errors such as a read after the port closes.
            if (System.Type.GetType("Mono.Runtime") != null)
                new Thread(delegate () { while (serialPort.IsOpen) { try { if (serialPort.BytesToRead > 0) EventRead.Set(); } catch { } Thread.Sleep(10); } }) { IsBackground = true }.Start();
        }

        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            EventRead.Set();
        }

        /// <summary>
        /// If the port is already open on the requested port at the requested baud rate this
        /// returns at once, so new timeouts are ignored in that case.
        /// </summary>
        public virtual void Connect(string PortName, int BaudRate, int ReadTimeout, int WriteTimeout)
        {
            if (serialPort.IsOpen)
            {
                if (serialPort.BaudRate == BaudRate && serialPort.PortName == PortName)
                    return;
                serialPort.Close();
            }

            serialPort.ReadTimeout = ReadTimeout;
            serialPort.WriteTimeout = WriteTimeout;
            serialPort.PortName = PortName;
            serialPort.BaudRate = BaudRate;

            OpenPort();
        }

        public virtual void Close()
        {
            if (serialPort.IsOpen)
            {
                serialPort.Close();
            }
        }

        public virtual void Send(byte[] data, int count)
        {
            // Stale input is dropped and the event reset before writing, so a following Receive
            // neither reads leftover bytes from an earlier exchange nor wakes on an old signal.
            serialPort.DiscardInBuffer();
            serialPort.DiscardOutBuffer();
            EventRead.Reset();
            serialPort.Write(data, 0, count);
        }

        /// <summary>
        /// The base version reports no frame; subclasses supply the real frame reading.
        /// </summary>
        public virtual bool Receive(byte[] data, out int count)
        {
            count = 0;
            return false;
        }

        public virtual int BaudRate
        {
            get
            {
                return serialPort.BaudRate;
            }
        }

        public virtual int ReadTimeout
        {
            get
            {
                return serialPort.ReadTimeout;
            }
            set
            {
                serialPort.ReadTimeout = value;
            }
        }

        public virtual int WriteTimeout
        {
            get
            {
                return serialPort.WriteTimeout;
            }
        }

        public virtual string PortName
        {
            get
            {
                return serialPort.PortName;
            }
        }

        public virtual bool isOpen
        {
            get
            {
                return serialPort.IsOpen;
            }
        }

        public virtual bool ShortMessageType
        {
            get
            {
                return shortMessageType;
            }

            set
            {
                shortMessageType = value;
            }
        }
    }
}
