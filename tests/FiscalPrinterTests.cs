using System;
using System.Collections.Generic;
using System.Linq;
using Pos.Define;
using Pos.FiscalPrinters;
using Xunit;

public class FiscalPrinterTests
{
    [Theory]
    [InlineData(PrinterType.Fp550, "Galeb_FP550")]
    [InlineData(PrinterType.Dp25, "Galeb_DP25")]
    [InlineData(PrinterType.Best, "HCP_Best")]
    [InlineData(PrinterType.Interga, "HCP_Interga")]
    [InlineData(PrinterType.ThermalPrinter, "Thermal")]
    [InlineData(PrinterType.Sekunda, "HCP_Sekunda")]
    [InlineData(PrinterType.Zero, "Zero")]
    public void Factory_GivesEachModelUnderItsName(PrinterType type, string model)
    {
        var printer = FiscalPrinter.GetFiscalPrinter(type);
        Assert.Equal(model, printer.GetType().Name);
        Assert.Equal(type, printer.Type);
    }

    [Fact]
    public void Factory_RefusesUnknownType()
    {
        Assert.Throws<FiscalPrinterException>(() => FiscalPrinter.GetFiscalPrinter(PrinterType.Undefined));
    }

    [Fact]
    public void Zero_ConnectsAndGivesInfoWithoutDevice()
    {
        var p = FiscalPrinter.GetFiscalPrinter(PrinterType.Zero);
        // Zero answers 0 without opening the port.
        Assert.Equal(0, p.Connect("/dev/null", 9600));
        Assert.Equal(0, p.GetInfo(out string pib, out string ibfm));
        Assert.Equal("000000000", pib);
        Assert.Equal("ZZ000000", ibfm);
        Assert.Equal("ZZ00000", p.IBK);
        Assert.Equal(0, p.CloseConnection());
    }

    [Fact]
    public void Zero_RunsReceiptWithoutDevice()
    {
        var p = FiscalPrinter.GetFiscalPrinter(PrinterType.Zero);
        Assert.Equal(0, p.WritePlu(13, "Hleb", "", 5000, 3));
        Assert.Equal(0, p.LoginOperator("Pera"));
        Assert.Equal(0, p.OpenFiscalReceipt());
        Assert.Equal(0, p.Sell("Hleb", 5000, 13, "", 3, 1500));
        Assert.Equal(0, p.CheckSubTotal(7500));
        Assert.Equal(0, p.CloseFiscalReceipt(out int all, out int fiscal, 7500, 0, 0));
        Assert.Equal(0, p.FiscalTransactionStatus(out bool open, out bool openNonFiscal, out int items, out decimal amount, out decimal tender));
        Assert.False(open);
        Assert.Equal(0, p.PrintFreeText(new[] { "Hvala" }));
        Assert.Equal(0, p.DisplayMessages("Hleb", "50.00"));
        Assert.Equal(0, p.Drawer());
    }

    [Fact]
    public void Zero_PrintsReportsAndGivesVatTable()
    {
        var p = FiscalPrinter.GetFiscalPrinter(PrinterType.Zero);
        Assert.Equal(0, p.ReportX());
        Assert.Equal(0, p.ReportZ());
        Assert.Equal(0, p.ReportPeriod(DateTime.Today.AddDays(-7), DateTime.Today));
        Assert.Equal(0, p.DeletePluAll());
        decimal[] vats = null;
        // A null array comes back filled with nine rates.
        Assert.Equal(0, p.ReadVatTable(ref vats));
        Assert.Equal(new decimal[] { 1, 1, 1, 20, 10, 1, 1, 1, 1 }, vats);
    }

    [Fact]
    public void HcpHelpers_WriteLittleEndianAndKeepVatUnderPrice()
    {
        // WritePlu's layout: VAT (4 bytes) at 47, then the price at 48 overwrites all but its first byte.
        var plu = new byte[52];
        // Little-endian, so the lowest byte comes first.
        HCPDriver.UInt64_2_Bytes(0x0102030405060708UL, plu, 4);
        HCPDriver.UInt32_2_Bytes(3, plu, 47);
        HCPDriver.UInt32_2_Bytes(123456, plu, 48);
        Assert.Equal(new byte[] { 8, 7, 6, 5, 4, 3, 2, 1 }, plu.Skip(4).Take(8).ToArray());
        Assert.Equal(0x0102030405060708L, HCPDriver.Bytes_2_Int64(plu, 4, 8));
        // Only the VAT's low byte survives the price written over bytes 48 to 51.
        Assert.Equal(3, plu[47]);
        Assert.Equal(123456, HCPDriver.Bytes_2_Int64(plu, 48, 4));
        // Bytes are read as signed, so FF FF is -1.
        Assert.Equal(-1, HCPDriver.Bytes_2_Int16(new byte[] { 0xFF, 0xFF }, 0, 2));
    }

    [Fact]
    public void HcpHelpers_TextInCodePage1251CutAndTrimmed()
    {
        var field = new byte[8];
        // Text is written in code page 1251 from offset 1, six bytes at most, so it stops after
        // "Хлеб и"; bytes 0 and 7 stay zero.
        HCPDriver.Unicode2Printer("Хлеб и со", field, 1, 6);
        Assert.Equal(new byte[] { 0, 0xD5, 0xEB, 0xE5, 0xE1, 0x20, 0xE8, 0 }, field);
        // Reading all eight bytes with trim drops the zeros around the text.
        Assert.Equal("Хлеб и", HCPDriver.Printer2Unicode(field, 0, 8, true));
    }

    [Fact]
    public void HcpFrame_FitsPortReaderAndReadsBackAsReply()
    {
        var payload = new byte[44];
        HCPDriver.UInt64_2_Bytes(1999, payload, 0);
        byte[] frame = HCPDriver.BuildFrame(0, payload, payload.Length);
        // HCPPortController.ReceiveShort: STX, then LEN, then LEN + 2 more bytes.
        Assert.Equal(FiscalPrinter.ASCII_STX, frame[0]);
        // One STX, one LEN, then LEN + 2 bytes, which makes LEN + 4 in all.
        Assert.Equal(frame[1] + 4, frame.Length);

        var driver = new HCPDriver(new HCPPortController());
        Assert.True(driver.ReadReply(frame, frame.Length));
        Assert.Equal(payload, driver.ReceivedData);
        Assert.Equal(1999, HCPDriver.Bytes_2_Int64(driver.ReceivedData, 0, 8));

        // Any change to the last byte must make the reply be refused.
        frame[frame.Length - 1]++;
        Assert.False(driver.ReadReply(frame, frame.Length));
    }

    [Fact]
    public void GalebReply_ChecksumAndEchoChecked()
    {
        // Reply to J (SEQ 21): 01 LEN SEQ CMD 04 S0..S5 05 C1..C4 03; sum 0x039F sent as 30 33 39 3F.
        byte[] reply = { 0x01, 0x2B, 0x21, 0x4A, 0x04, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x05, 0x30, 0x33, 0x39, 0x3F, 0x03 };
        var driver = new GalebProbe();
        Assert.True(driver.Check(reply, 0x21, 0x4A));
        // The same bytes checked against another expected SEQ must fail.
        Assert.False(driver.Check(reply, 0x22, 0x4A));
        // A changed checksum digit must fail.
        reply[14]++;
        Assert.False(driver.Check(reply, 0x21, 0x4A));
    }

    [Fact]
    public void GalebTariff_LetterReadBackGivesSameGroup()
    {
        for (int i = 0; i < 9; i++)
        {
            // Each of the nine groups maps to a letter and back to the same group.
            string letter = Driver_Galeb.Printer2Unicode(new[] { (byte)Driver_Galeb.Tariff(i) });
            Assert.Equal(i, Driver_Galeb.Tariff(letter[0]));
        }
    }

    [Fact]
    public void GalebRetry_RepeatsSequenceByteAlsoAfterItWraps()
    {
        // No reply comes: all five tries of the frame after SEQ 0x7F must carry its SEQ 0x20.
        var port = new SilentPort();
        var driver = new GalebProbe(port);
        // SendMessage advances SEQ before sending, so 0x7F wraps to 0x20. After five unanswered
        // tries it throws.
        Assert.Throws<FiscalPrinterException>(() => driver.Send(0x7F, 0x4A));
        Assert.Equal(new byte[] { 0x20, 0x20, 0x20, 0x20, 0x20 }, port.Sequences.ToArray());
    }

    /// <summary>
    /// Exposes the protected SEQ, CMD, SendMessage and CheckMessage of the FP550 driver.
    /// </summary>
    class GalebProbe : Driver_FP550
    {
        public GalebProbe() : base(new GalebPortController()) { }
        public GalebProbe(SerialPortManager port) : base(port) { }

        public string[] Send(byte seq, byte cmd)
        {
            this.SEQ = seq;
            return this.SendMessage(cmd, "");
        }

        public bool Check(byte[] reply, byte seq, byte cmd)
        {
            this.SEQ = seq;
            this.CMD = cmd;
            return this.CheckMessage(reply, reply.Length);
        }
    }

    /// <summary>
    /// A port that never answers and records byte 2 of each frame, the SEQ after 01 and LEN.
    /// </summary>
    class SilentPort : SerialPortManager
    {
        public readonly List<byte> Sequences = new List<byte>();

        public override void Send(byte[] data, int count)
        {
            Sequences.Add(data[2]);
        }
    }
}
