namespace Pos.Define
{
    /// <summary>
    /// Fiscal printer models, one value for each model that FiscalPrinter.GetFiscalPrinter creates.
    /// The configuration stores the name (cPrinterSettings.PrnPrinterName).
    /// </summary>
    public enum PrinterType { Undefined = 0, Fp550, Dp25, Best, Interga, ThermalPrinter, Sekunda, Zero }
}
