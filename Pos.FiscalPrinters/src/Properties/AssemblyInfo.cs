using System.Runtime.CompilerServices;

// FiscalPrinter and GetFiscalPrinter are internal; the seller's VirtualPrinter and the tests use them.
[assembly: InternalsVisibleTo("ThermalSeller")]
[assembly: InternalsVisibleTo("Tests")]
