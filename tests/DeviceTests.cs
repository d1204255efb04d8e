using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Pos.Define;
using Pos.FiscalPrinters;
using Xunit;

// Each model's own driver against its stand-in (stubs/printers): Thermal through libThermal.so,
// Galeb and HCP through socat and the python device on a pty. Mono needs LD_PRELOAD=libptyshim.so.
public class DeviceTests
{
    /// <summary>
    /// glibc's dlopen, used only to load the native Thermal library by its full path.
    /// </summary>
    [DllImport("libdl.so.2")]
    static extern IntPtr dlopen(string file, int mode);

    /// <summary>
    /// Runs once before any test here. Mode 2 binds every symbol at load, and the handle is never
    /// closed, so the library stays loaded for the whole process.
    /// </summary>
    static DeviceTests()
    {
        // xunit runs a shadow copy, beside which Mono finds no Thermal.dll: load it from the output first.
        dlopen(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libThermal.so"), 2);
    }

    [DeviceTheory]
    [InlineData(PrinterType.Fp550)]
    [InlineData(PrinterType.Dp25)]
    [InlineData(PrinterType.Best)]
    [InlineData(PrinterType.Sekunda)]
    [InlineData(PrinterType.ThermalPrinter)]
    public void Sale_PaidWithFooterThenZReport(PrinterType type)
    {
        // For ThermalPrinter, Device.For gives null. A using block skips Dispose on null, and
        // Connect then passes an empty port.
        using (var device = Device.For(type))
        {
            var p = Connect(type, device);
            Assert.Equal(9, p.PIB.Length);
            // IBK is the first seven characters of IBFM, as with Zero's ZZ000000 and ZZ00000.
            Assert.Equal(p.IBFM.Substring(0, 7), p.IBK);
            var vats = new decimal[9];
            p.ReadVatTable(ref vats);
            Assert.Equal(type == PrinterType.Dp25 ? 1m : 20m, vats[3]);

            p.WritePlu(13, "Hleb", "", 5000, 3);
            p.DisplayMessages("Hleb", "75.00");
            p.Drawer();
            p.LoginOperator("Pera");
            p.OpenFiscalReceipt();
            p.Sell("Hleb", 5000, 13, "", 3, 1500);
            // Prices are in hundredths and quantities in thousandths: 5000 × 1500 / 1000 = 7500,
            // the 75.00 shown above.
            p.CheckSubTotal(7500);
            // A wrong subtotal must throw and still leave the receipt open for the close below.
            Assert.Throws<FiscalPrinterException>(() => p.CheckSubTotal(7600));
            p.CloseFiscalReceipt(out int all, out int fiscal, 10000, 0, 0);
            // HCP drivers are exempt from giving a positive fiscal count.
            Assert.True(fiscal > 0 || p is HCP);
            if (type != PrinterType.Dp25)
                p.PrintFreeText(new[] { "Hvala na poseti" });
            p.FiscalTransactionStatus(out bool open, out bool openNonFiscal, out int items, out decimal amount, out decimal tender);
            Assert.False(open || openNonFiscal);
            p.ReportZ();
            p.CloseConnection();
            if (p is Galeb)
                Assert.Contains("> 01 24 21 4A 05 30 30 39 34 03", device.Log);
        }
    }

    [DeviceTheory]
    [InlineData(PrinterType.Fp550)]
    [InlineData(PrinterType.Sekunda)]
    public void OpenReceipt_FoundByNextStartAndClosedWhenPaid(PrinterType type)
    {
        using (var device = Device.For(type))
        {
            var first = Connect(type, device);
            first.WritePlu(7, "Mleko", "", 12000, 4);
            first.OpenFiscalReceipt();
            first.Sell("Mleko", 12000, 7, "", 4, 2000);
            first.CloseConnection();

            var next = Connect(type, device);
            next.FiscalTransactionStatus(out bool open, out bool openNonFiscal, out int items, out decimal amount, out decimal tender);
            Assert.True(open);
            // One item of 120.00 × 2 = 240.00, with nothing tendered yet.
            Assert.Equal(new object[] { 1, 240m, 0m }, new object[] { items, amount, tender });
            // While a receipt is open, a new receipt, a Z report and an underpaid close must all
            // fail.
            Assert.Throws<FiscalPrinterException>(() => next.OpenFiscalReceipt());
            Assert.Throws<FiscalPrinterException>(() => next.ReportZ());
            Assert.Throws<FiscalPrinterException>(() => next.CloseFiscalReceipt(out int a, out int f, 10000, 0, 0));
            next.CloseFiscalReceipt(out int all, out int fiscal, 0, 0, 14000);
            next.FiscalTransactionStatus(out open, out openNonFiscal, out items, out amount, out tender);
            Assert.False(open);
        }
    }

    [Fact]
    public void Thermal_OpenReceiptSeenByStatusAndFreeText()
    {
        var p = Connect(PrinterType.ThermalPrinter, null);
        p.OpenFiscalReceipt();
        p.Sell("Mleko", 12000, 7, "", 4, 2000);
        p.FiscalTransactionStatus(out bool open, out bool openNonFiscal, out int items, out decimal amount, out decimal tender);
        Assert.Equal(new object[] { true, false, 1, 240m }, new object[] { open, openNonFiscal, items, amount });
        p.CheckPrinterStatus(out string warning);
        Assert.Equal("Otvoren fiskalni račun!", warning);
        Assert.Equal(warning, Assert.Throws<FiscalPrinterException>(() => p.PrintFreeText(new[] { "Hvala" })).Message);
        // 100.00 against 240.00 is refused, and exactly 240.00 closes the receipt below.
        var unpaid = Assert.Throws<FiscalPrinterException>(() => p.CloseFiscalReceipt(out int a, out int f, 10000, 0, 0));
        Assert.Equal("Uplaćeni iznos je manji od iznosa računa!", unpaid.Message);
        p.CloseFiscalReceipt(out int all, out int fiscal, 24000, 0, 0);
        p.CloseConnection();
    }

    [DeviceTheory]
    [InlineData(PrinterType.Fp550)]
    public void Galeb_DeletePluAllDeletesEveryItem(PrinterType type)
    {
        using (var device = Device.For(type))
        {
            var p = Connect(type, device);
            p.WritePlu(13, "Hleb", "", 5000, 3);
            p.WritePlu(7, "Mleko", "", 12000, 4);
            p.DeletePluAll();
            // Once all items are deleted, both codes give 1, like the never-written 99 in the next
            // test.
            Assert.Equal(1, p.ReadPlu("7", out string name, out decimal price, out decimal count, out int vat));
            Assert.Equal(1, p.ReadPlu("13", out name, out price, out count, out vat));
        }
    }

    [DeviceTheory]
    [InlineData(PrinterType.Dp25)]
    public void Galeb_ReplyReadAtEverySequenceByte(PrinterType type)
    {
        using (var device = Device.For(type))
        {
            // SEQ runs from 0x20 to 0x7F, which is 96 values, so the loop wraps it once.
            var p = Connect(type, device);
            // 96 commands pass every sequence byte, 0x6B (the code of k itself) among them.
            for (int i = 0; i < 96; i++)
                Assert.Equal(1, p.ReadPlu("99", out string name, out decimal price, out decimal count, out int vat));
        }
    }

    [DeviceTheory]
    [InlineData(PrinterType.Best)]
    public void Hcp_DeletePluAllFailsWithoutPrinter(PrinterType type)
    {
        FiscalPrinter p;
        // The device is disposed here, so socat is killed and the link removed before the call
        // below.
        using (var device = Device.For(type))
            p = Connect(type, device);
        Assert.Throws<FiscalPrinterException>(() => p.DeletePluAll());
        p.CloseConnection();
    }

    static FiscalPrinter Connect(PrinterType type, Device device)
    {
        var p = FiscalPrinter.GetFiscalPrinter(type);
        p.Connect(device?.Port ?? "", 9600);
        return p;
    }

    sealed class Device : IDisposable
    {
        /// <summary>
        /// Null when no stubs folder is found above the output; Available then skips every device
        /// test.
        /// </summary>
        static readonly string Stubs = FindStubs();
        readonly Process socat;
        readonly StringBuilder log = new StringBuilder();
        /// <summary>
        /// A fresh name for each instance keeps concurrent devices apart.
        /// </summary>
        public readonly string Port = Path.Combine(Path.GetTempPath(), "printer-" + Guid.NewGuid().ToString("N"));

        public static bool Available { get { return Stubs != null && OnPath("socat") && OnPath("python3"); } }

        public static Device For(PrinterType type)
        {
            switch (type)
            {
                case PrinterType.Fp550: return new Device("galeb.py fp550");
                case PrinterType.Dp25: return new Device("galeb.py dp25");
                case PrinterType.ThermalPrinter: return null;
                // Any other model runs hcp.py with its enum name in lower case.
                default: return new Device("hcp.py " + type.ToString().ToLower());
            }
        }

        Device(string script)
        {
            var start = new ProcessStartInfo("socat", $"pty,raw,echo=0,link={Port} \"EXEC:python3 {Stubs}/{script}\"")
            { UseShellExecute = false, RedirectStandardError = true };
            socat = Process.Start(start);
            // This runs on another thread. Data is null at end of stream, which appends an empty
            // line.
            socat.ErrorDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
            socat.BeginErrorReadLine();
            // Waits at most 50 × 100 ms = 5 s for the link, and returns anyway if it never
            // appears.
            for (int i = 0; i < 50 && !File.Exists(Port); i++)
                Thread.Sleep(100);
        }

        public string Log { get { lock (log) return log.ToString(); } }

        public void Dispose()
        {
            socat.Kill();
            // Allows up to 2 s for socat to exit before the link is deleted; File.Delete ignores a
            // missing file.
            socat.WaitForExit(2000);
            File.Delete(Port);
        }

        static string FindStubs()
        {
            // Walks up from the output folder until stubs/printers/galeb.py exists.
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
                if (File.Exists(Path.Combine(dir.FullName, "stubs/printers/galeb.py")))
                    return Path.Combine(dir.FullName, "stubs/printers");
            return null;
        }

        static bool OnPath(string tool)
        {
            // Splits a Unix PATH on ':' and only checks that the file exists, not that it runs.
            return (Environment.GetEnvironmentVariable("PATH") ?? "").Split(':').Any(d => File.Exists(Path.Combine(d, tool)));
        }
    }

    sealed class DeviceTheoryAttribute : TheoryAttribute
    {
        public DeviceTheoryAttribute()
        {
            // Setting Skip here makes xunit report every case as skipped.
            if (!Device.Available)
                Skip = "socat or python3 is missing";
        }
    }
}
