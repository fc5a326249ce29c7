/*
 * Tests the checks on received reply frames: byte checksums and byte splits, whole-frame
 * validation in DataCheck and JzxHelper, skipping stray bytes before a frame header, and
 * JzxHelper.CheckData. CheckData keeps received bytes between calls and hands back one complete
 * frame per call.
 */
using Xunit;
using Briviria.Common;
using WindowsApplication;
using static JzxProtocolTests;

public class FrameCheckTests
{
    /// <summary>
    /// Checksum 77 is the low byte of the sum of every byte before it: 5A*3 + 21 + 02 + 12 + 34 =
    /// 0x177.
    /// </summary>
    const string Reply = "5A 5A 00 00 5A 00 21 02 12 34 77 0D 0A";
    /// <summary>
    /// A reply with no data bytes; its checksum 15 is 0x10E + 07 = 0x115 cut to one byte.
    /// </summary>
    const string Empty = "5A 5A 00 00 5A 00 07 00 15 0D 0A";
    /// <summary>
    /// Same as Empty but with the checksum off by one, so it must be rejected.
    /// </summary>
    const string BadEmpty = "5A 5A 00 00 5A 00 07 00 16 0D 0A";

    [Fact]
    public void ChecksumsAndByteSplit()
    {
        byte[] bytes = { 200, 100, 5 };
        // Sums bytes 0 and 1 and keeps the low byte: 200 + 100 = 300, and 300 - 256 = 44. With
        // only a start index the sum runs to the end: 100 + 5 = 105.
        Assert.Equal(44, DataCheck.CheckSum(bytes, 0, 1));
        Assert.Equal(105, DataCheck.CheckSum(bytes, 1));
        Assert.Equal(44, JzxHelper.checkSum(bytes, 0, 1));
        // HIHIBYTE, HIBYTE and LOBYTE return bits 16-23, 8-15 and 0-7 of the value.
        Assert.Equal(0x12, DataCheck.HIHIBYTE(0x123456));
        Assert.Equal(0x34, DataCheck.HIBYTE(0x123456));
        Assert.Equal(0x56, DataCheck.LOBYTE(0x123456));
    }

    [Fact]
    public void WholeReplyFramePassesEveryCheck()
    {
        byte[] frame = Hex(Reply);
        Assert.True(DataCheck.CheckFrame(frame, 0, 12));
        Assert.True(DataCheck.CheckFrame(frame, 0));
        Assert.True(DataCheck.CheckFrame(frame));
        Assert.True(JzxHelper.checkFrame(frame, 0));
    }

    [Theory]
    [InlineData("5A 5A 00 00 5A 80 21 02 12 34 F7 0D 0A")] // header of a sent frame
    [InlineData("5A 5A 00 00 5A 00 21 02 12 34 77 0D")]    // short
    [InlineData("5A 5A 00 00 5A 00 21 02 12 34 78 0D 0A")] // bad checksum
    [InlineData("5A 5A 00 00 5A 00 21 02 12 34 77 0D 0B")] // no 0D 0A
    public void BrokenReplyFrameFailsTheFullChecks(string hex)
    {
        byte[] frame = Hex(hex);
        Assert.False(DataCheck.CheckFrame(frame, 0, 12));
        Assert.False(DataCheck.CheckFrame(frame, 0));
        Assert.False(JzxHelper.checkFrame(frame, 0));
    }

    [Fact]
    public void HeaderCheckFailsOnBadHeaderOrShortFrame()
    {
        Assert.False(DataCheck.CheckFrame(Hex("5A 5A 00 00 5A 80 21 02 12 34 F7 0D 0A")));
        Assert.False(DataCheck.CheckFrame(Hex("5A 5A 00 00 5A 00")));
    }

    [Fact]
    public void RemoveHeadSkipsLeadingBytes()
    {
        Assert.Equal(Hex(Reply), DataCheck.CheckRemoveHead(Hex("01 5A 5A " + Reply)));
        Assert.Null(DataCheck.CheckRemoveHead(Hex("01 " + Reply)[..^1]));
        Assert.Null(DataCheck.CheckRemoveHead(Hex("01 5A 5A 00 00 5A 00 21 02 12 34 78 0D 0A")));
    }

    // CheckData keeps one static buffer, so all of its cases run here, one after another.
    [Fact]
    public void CheckDataReturnsAFrameOnceTheCallThatCompletesItArrives()
    {
        // The held bytes 01 5A 5A 00 plus the tail of Reply, which starts at 00 5A 00 21, form the
        // whole reply behind a stray 01, so the second call returns it.
        Assert.Null(JzxHelper.CheckData(Hex("01 5A 5A 00")));
        Assert.Equal(Hex(Reply), JzxHelper.CheckData(Hex(Reply)[3..]));

        Assert.Null(JzxHelper.CheckData(Hex(Empty)[..^1]));
        Assert.Equal(Hex(Empty), JzxHelper.CheckData(Hex("0A")));

        // Frames that arrive together come out one per call, past a bad frame between them.
        Assert.Equal(Hex(Empty), JzxHelper.CheckData(Hex(Empty + " " + BadEmpty + " " + Reply + " " + Empty)));
        // An empty call still returns the next frame already held in the buffer.
        Assert.Equal(Hex(Reply), JzxHelper.CheckData(new byte[0]));
        Assert.Equal(Hex(Empty), JzxHelper.CheckData(new byte[0]));

        // A longer frame cut short after a bad frame waits for the rest of its own length.
        Assert.Null(JzxHelper.CheckData(Hex(BadEmpty + " 5A 5A 00 00 5A 00 21 04 01 02 03 04")));
        // The declared length 04 makes the frame 15 bytes long, so it comes out only once 3D 0D 0A
        // arrive.
        Assert.Equal(Hex("5A 5A 00 00 5A 00 21 04 01 02 03 04 3D 0D 0A"), JzxHelper.CheckData(Hex("3D 0D 0A")));
    }
}
