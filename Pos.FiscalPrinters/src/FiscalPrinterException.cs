/*
 * Carries a message and optional inner exception through the three usual constructors, each
 * passing its arguments unchanged to System.Exception; marked serializable.
 */
using System;

namespace Pos.FiscalPrinters
{
    [Serializable]
    internal class FiscalPrinterException : Exception
    {
        public FiscalPrinterException()
        {
        }

        public FiscalPrinterException(string message)
            : base(message)
        {
        }

        public FiscalPrinterException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
