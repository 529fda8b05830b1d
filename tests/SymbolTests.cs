/*
 * Checks SymbolMatrix drawing and bit placement on a 19 x 19 full-range core, and BitBuffer's
 * operations at both ends.
 */
using Aztec;
using Xunit;

public class SymbolTests
{
    /// <summary>
    /// A full-range core of 19 x 19 cells with its grid, rings and frame drawn.
    /// </summary>
    class Core : SymbolMatrix
    {
        public Core() : base(19, 19, false)
        {
            DrawAlternatingGrid();
            DrawRings();
            DrawOuterFrame();
        }
    }

    [Fact]
    public void MatrixDrawsTheCoreAndPlacesBitsAroundItPastTheGrid()
    {
        Core core = new Core();
        Assert.Equal(new[] { 1, 0, 1, 0, 1, 2 }, new[] { core.GetCell(0, 0), core.GetCell(1, 1), core.GetCell(2, -1), core.GetCell(-3, 2), core.GetCell(-7, -7), core.GetCell(0, 9) });
        Assert.Equal(new[] { 1, 1, 0, 0 }, new[] { core.GetCell(-7, -6), core.GetCell(-6, -7), core.GetCell(-7, 6), core.GetCell(6, 7) });
        BitBuffer bits = new BitBuffer();
        bits.AppendValue(0x2A, 6);
        bits.AppendValue(0, 34);
        // 0x2A is 101010: its first five bits fill row -7 from column -5 to column -1, column 0
        // reads 2 and is passed over, and the sixth bit lands at column 1.
        core.PlaceBits(bits, false);
        Assert.Equal(new[] { 1, 0, 1, 0, 1, 2, 0 }, new[] { core.GetCell(-5, -7), core.GetCell(-4, -7), core.GetCell(-3, -7), core.GetCell(-2, -7), core.GetCell(-1, -7), core.GetCell(0, -7), core.GetCell(1, -7) });
    }

    [Fact]
    public void BitBufferTakesFromTheFrontAndTheBack()
    {
        BitBuffer bits = new BitBuffer();
        bits.AppendValue(5, 4);
        BitBuffer more = new BitBuffer();
        more.AppendValue(3, 2);
        bits.AppendBuffer(more);
        bits.PrependBit(1);
        Assert.Equal(7, bits.GetLength());
        // Peeking at and then taking three bits both give 5, so peeking consumes nothing. With the
        // prepended 1 ahead of 0101 and 11, the front three bits read 101 and the back two read
        // 11.
        Assert.Equal(5, bits.PeekFront(3));
        Assert.Equal(5, bits.TakeFront(3));
        Assert.Equal(3, bits.TakeBack(2));
        Assert.Equal(7, bits.TakeFront(4));
        Assert.Equal(1, bits.TakeFront(4));
    }
}
