using System;
using Common.Enums;
using Plugins.Common;
using Plugins.DTC;
using Xunit;

public class PrinterTests : IPluginHost
{
    /// <summary>
    /// Every expected command begins with this three-character prefix.
    /// </summary>
    const string Prefix = "\u001b\0\u0002";

    IPrinterPlugin[] Plugins()
    {
        return new IPrinterPlugin[] { new PrinterDTC(this), new PrinterDTC500(this) };
    }

    [Fact]
    public void EncodesStripeByType()
    {
        foreach (var p in Plugins())
        {
            // HICO gives an uppercase M and LOCO a lowercase m, followed by the track number, the
            // data and a closing \0.
            Assert.Equal(Prefix + "M19876543210\0", p.EncodeMagneticStripe(MagneticFieldTrack.Track1, "9876543210", MagneticType.HICO));
            Assert.Equal(Prefix + "m3AB\0", p.EncodeMagneticStripe(MagneticFieldTrack.Track3, "AB", MagneticType.LOCO));
            // HICO takes one digit only; the other types write the whole number.
            Assert.Throws<FormatException>(() => p.EncodeMagneticStripe((MagneticFieldTrack)10, "1", MagneticType.HICO));
            // With LOCO, track 10 puts the digits 10 after the m, so a track above 9 widens the
            // command instead of failing.
            Assert.Equal(Prefix + "m101\0", p.EncodeMagneticStripe((MagneticFieldTrack)10, "1", MagneticType.LOCO));
        }
    }

    [Fact]
    public void BuildsCardCommands()
    {
        foreach (var p in Plugins())
        {
            Assert.Equal(new[] { Prefix + "S1", Prefix + "i" }, p.SendToSmartCard());
            Assert.Equal(Prefix + "E1", p.EjectCard());
            Assert.Equal(Prefix + "i", p.InitString());
        }
    }

    [Fact]
    public void IsInstalledByName()
    {
        IPrinterPlugin[] p = Plugins();
        Assert.True(p[0].IsInstalled("any"));
        // The second plug-in matches names case-sensitively: "Card DTC550" passes but "dtc550"
        // does not.
        Assert.True(p[1].IsInstalled("Card DTC550"));
        Assert.False(p[1].IsInstalled("dtc550"));
    }

    // Needs the stand-in queue of stubs/dtc-printer.
    [Fact]
    public void FindsInstalledPrinter()
    {
        IPrinterPlugin[] p = Plugins();
        Assert.True(p[0].IsValid);
        // These values depend on the printer queues present on the machine.
        Assert.Equal("", p[0].PrinterName);
        Assert.True(p[1].IsValid);
        Assert.Equal("DTC550", p[1].PrinterName);
    }
}
