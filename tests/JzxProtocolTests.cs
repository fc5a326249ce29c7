/*
 * Checks the command frames that JzxProtocol builds for sending, and its baud-rate and parity
 * tables. One theory runs every builder through the common layout: a fixed header ending in 80,
 * the command byte, a data-length byte, the data, a checksum and 0D 0A. Other tests pin the data
 * bytes of chosen commands to exact values. The table tests check that lookups by name and by
 * index agree.
 */
using System;
using System.IO.Ports;
using System.Linq;
using Xunit;
using WirelessMeter;

public class JzxProtocolTests
{
    /// <summary>
    /// Turns space-separated hex such as "5A 5A 00" into bytes; FrameCheckTests also uses it
    /// through its static import.
    /// </summary>
    internal static byte[] Hex(string hex) => Convert.FromHexString(hex.Replace(" ", ""));

    /// <summary>
    /// Fifteen route entries, 1 to 15, used by the two-route Write_0x22 and reversed in
    /// NodeAndRouteCommandsPlaceTheirData.
    /// </summary>
    static readonly int[] Route15 = Enumerable.Range(1, 15).ToArray();
    static readonly byte[] UserData13 = Enumerable.Range(1, 13).Select(i => (byte)i).ToArray();

    /// <summary>
    /// Each row holds a case name, the command byte expected at offset 6, and the frame the builder
    /// returns; each read of the property builds the frames anew.
    /// </summary>
    public static TheoryData<string, byte, byte[]> EveryCommand => new TheoryData<string, byte, byte[]>
    {
        { "Write_0x21", 0x21, JzxProtocol.Write_0x21(0x1234) },
        { "Write_0x22 grid", 0x22, JzxProtocol.Write_0x22(7, new int[3, 5], new byte[] { 1, 2, 3 }) },
        { "Write_0x22 three routes", 0x22, JzxProtocol.Write_0x22(7, new int[5], new int[5], new int[5], new byte[] { 1, 2, 3 }) },
        { "Write_0x22 two routes", 0x22, JzxProtocol.Write_0x22(7, Route15, Route15, new byte[] { 1, 2 }) },
        { "Write_0x0C", 0x0C, JzxProtocol.Write_0x0C(7) },
        { "Write_0x0D", 0x0D, JzxProtocol.Write_0x0D() },
        { "Write_0x23", 0x23, JzxProtocol.Write_0x23(7) },
        { "Write_0x26", 0x26, JzxProtocol.Write_0x26(1, 300) },
        { "Write_0x07", 0x07, JzxProtocol.Write_0x07() },
        { "Write_0x08", 0x08, JzxProtocol.Write_0x08() },
        { "Write_0x12", 0x12, JzxProtocol.Write_0x12() },
        { "Write_0x00", 0x00, JzxProtocol.Write_0x00() },
        { "Write_0x01 names", 0x01, JzxProtocol.Write_0x01("9600", "Even") },
        { "Write_0x01 indexes", 0x01, JzxProtocol.Write_0x01(5, 1) },
        { "Write_0x02", 0x02, JzxProtocol.Write_0x02() },
        { "Write_0x03 index", 0x03, JzxProtocol.Write_0x03(3, 1) },
        { "Write_0x03 name", 0x03, JzxProtocol.Write_0x03("9600", 1) },
        { "Write_0x04", 0x04, JzxProtocol.Write_0x04() },
        { "Write_0x05", 0x05, JzxProtocol.Write_0x05(7) },
        { "Write_0x06", 0x06, JzxProtocol.Write_0x06() },
        { "Write_0x09", 0x09, JzxProtocol.Write_0x09(5, 1) },
        { "Write_0x14", 0x14, JzxProtocol.Write_0x14() },
        { "Write_0x0A", 0x0A, JzxProtocol.Write_0x0A(1, 0x26, 0x12, 300) },
        { "Write_0x0B", 0x0B, JzxProtocol.Write_0x0B() },
        { "Write_0x0E names", 0x0E, JzxProtocol.Write_0x0E(3, "9600", "115200", "Odd") },
        { "Write_0x0E indexes", 0x0E, JzxProtocol.Write_0x0E(3, 5, 10, 2) },
        { "Write_0x13", 0x13, JzxProtocol.Write_0x13(20) },
        { "Write_0x17", 0x17, JzxProtocol.Write_0x17(300) },
        { "Write_0x15", 0x15, JzxProtocol.Write_0x15() },
        { "Write_0x16", 0x16, JzxProtocol.Write_0x16(300, 600) },
        { "Write_0x1F", 0x1F, JzxProtocol.Write_0x1F() },
        { "WriteFre871_0x05", 0x05, JzxProtocol.WriteFre871_0x05(70000, 300) },
        { "ReadFre871_0X06", 0x06, JzxProtocol.ReadFre871_0X06() },
        { "Write_0x27", 0x27, JzxProtocol.Write_0x27(1, 2, 3) },
        { "Write_0x28", 0x28, JzxProtocol.Write_0x28() },
        { "Write_0x40", 0x40, JzxProtocol.Write_0x40(7) },
        { "Write_0x41", 0x41, JzxProtocol.Write_0x41(7) },
        { "Write_0x42", 0x42, JzxProtocol.Write_0x42(7, 1, 0) },
        { "Write_0x43", 0x43, JzxProtocol.Write_0x43(7) },
        { "Write_0x20 node", 0x20, JzxProtocol.Write_0x20(0x0102, UserData13) },
        { "Write_0x20 2 bytes", 0x20, JzxProtocol.Write_0x20(new byte[] { 1, 2 }) },
        { "Write_0x20 6 bytes", 0x20, JzxProtocol.Write_0x20(new byte[] { 200, 200, 200, 200, 200, 200 }) },
        { "Write_0x201", 0x20, JzxProtocol.Write_0x201(new byte[] { 200, 200, 200, 200, 200, 200 }) },
        { "Write_0x29", 0x29, JzxProtocol.Write_0x29(1, 2) },
    };

    [Theory]
    [MemberData(nameof(EveryCommand))]
    public void EveryCommandFrameFollowsTheLayout(string call, byte command, byte[] frame)
    {
        _ = call; // names the case in the test's name only
        Assert.Equal(Hex("5A 5A 00 00 5A 80"), frame[..6]);
        Assert.Equal(command, frame[6]);
        // Six header bytes, the command, the length, the checksum and two end bytes make 11, so a
        // frame whose length byte is 2 is 13 bytes long.
        Assert.Equal(frame[7] + 11, frame.Length);
        // The checksum is the low byte of the sum of all bytes before it; the cast to byte drops
        // the carries.
        Assert.Equal((byte)frame[..^3].Sum(b => b), frame[^3]);
        Assert.Equal(Hex("0D 0A"), frame[^2..]);
    }

    [Fact]
    public void NodeAndRouteCommandsPlaceTheirData()
    {
        // The node number goes in high byte first, so 0x1234 gives 12 34. The checksum F7 is the
        // reply checksum 77 plus the 80 header byte.
        Assert.Equal(Hex("5A 5A 00 00 5A 80 21 02 12 34 F7 0D 0A"), JzxProtocol.Write_0x21(0x1234));
        byte[] route = JzxProtocol.Write_0x22(0x0102, Route15, Route15.Reverse().ToArray(), new byte[] { 9, 8 });
        // These offsets fix where Write_0x22 places each byte, so any change to its layout breaks
        // them.
        Assert.Equal(Hex("01 02 03 09"), route[8..12]);
        Assert.Equal(new byte[] { 15, 8, 15 }, new[] { route[26], route[27], route[28] });
        Assert.Equal(1, route[42]);
    }

    [Fact]
    public void ModuleSettingsCommandsPlaceTheirData()
    {
        // "9600" is index 5 of the baud table and "Even" gives 1. These are the same bytes as
        // passing 5 and 1 to Write_0x09, and leaving out its second argument gives 00.
        Assert.Equal(Hex("05 01"), JzxProtocol.Write_0x01("9600", "Even")[8..10]);
        Assert.Equal(Hex("05 01"), JzxProtocol.Write_0x09(5, 1)[8..10]);
        Assert.Equal(Hex("05 00"), JzxProtocol.Write_0x09(5)[8..10]);
        // Write_0x13 puts 20 in the first data byte, while Write_0x17 writes 300 = 0x012C high
        // byte first. WriteFre871_0x05 writes 70000 = 0x011170 in three bytes, then 300 in two.
        Assert.Equal(Hex("14 00 00 00"), JzxProtocol.Write_0x13(20)[8..12]);
        Assert.Equal(Hex("01 2C 00 00"), JzxProtocol.Write_0x17(300)[8..12]);
        Assert.Equal(Hex("01 11 70 00 01 2C"), JzxProtocol.WriteFre871_0x05(70000, 300)[8..14]);
    }

    [Fact]
    public void NodeIoCommandPlacesNodeAndOutputs()
    {
        // Node 0x0102 is followed by the outputs 1 and 0, then two zero bytes.
        Assert.Equal(Hex("01 02 01 00 00 00"), JzxProtocol.Write_0x42(0x0102, 1, 0)[8..14]);
    }

    [Fact]
    public void UserDataCommandsCountEveryDataByte()
    {
        byte[] withNode = JzxProtocol.Write_0x20(0x0102, UserData13);
        // The length byte counts the two node bytes as data: 2 + 13 = 15.
        Assert.Equal(15, withNode[7]);
        Assert.Equal(Hex("01 02").Concat(UserData13), withNode[8..23]);
        // With the node bytes the sum is 0x32D, giving checksum 2D. Without them the length is 02
        // and the sum 0x328 gives checksum 28.
        Assert.Equal(Hex("5A 5A 00 00 5A 80 20 04 01 02 AB CD 2D 0D 0A"), JzxProtocol.Write_0x20(0x0102, Hex("AB CD")));
        Assert.Equal(Hex("5A 5A 00 00 5A 80 20 02 AB CD 28 0D 0A"), JzxProtocol.Write_0x20(Hex("AB CD")));
        Assert.Equal(Hex("5A 5A 00 00 5A 80 20 02 AB CD 28 0D 0A"), JzxProtocol.Write_0x201(Hex("AB CD")));
    }

    [Fact]
    public void BaudRateTableAgreesBothWays()
    {
        // The index order is the table order: 0 is 300 and 10 is 115200.
        string[] rates = { "300", "600", "1200", "2400", "4800", "9600", "19200", "38400", "56000", "57600", "115200" };
        for (byte index = 0; index < rates.Length; index++)
        {
            Assert.Equal(index, JzxProtocol.JzxBaudRate(rates[index]));
            Assert.Equal(rates[index], JzxProtocol.JzxBaudRate(index));
            Assert.Equal(int.Parse(rates[index]), JzxProtocol.JzxBaudRateToInt(index));
        }
        // The name lookup is exact, so a trailing space gives 0xFF. Index 0x0B, one past the end,
        // gives an empty string and 0.
        Assert.Equal(0xFF, JzxProtocol.JzxBaudRate("9600 "));
        Assert.Equal("", JzxProtocol.JzxBaudRate((byte)0x0B));
        Assert.Equal(0, JzxProtocol.JzxBaudRateToInt(0x0B));
    }

    [Theory]
    [InlineData("None", Parity.None)]
    [InlineData("Even", Parity.Even)]
    [InlineData("偶校验", Parity.Even)]
    [InlineData("odd", Parity.Odd)]
    [InlineData("奇校验", Parity.Odd)]
    [InlineData("mark", Parity.None)]
    public void ParityNameReadsBackAsTheSamePortParity(string name, Parity parity)
    {
        // Round-trips a name through its byte code and back to a port Parity. The Chinese labels
        // map the same way as Even and Odd, lowercase "odd" is accepted, and "mark" comes back as
        // None.
        Assert.Equal(parity, JzxProtocol.JzxParity(JzxProtocol.JzxParity(name)));
    }
}
