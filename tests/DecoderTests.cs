using System.Linq;
using Aztec;
using SELTANIA.Vision;
using Xunit;

public class DecoderTests
{
    /// <summary>
    /// The codewords of azimages/aztec1.png (compact, 1 layer: 17 six-bit codewords, the first 10
    /// of them data as its mode message says), read at the centres of its 4-pixel modules.
    /// </summary>
    static int[] Codewords()
    {
        RImage bw = Binarizer.Binarize(Files.Image("aztec1.png"));
        SymbolMatrix matrix = new SymbolMatrix(15, 15, true);
        for (int x = 0; x < 15; x++)
            for (int y = 0; y < 15; y++)
                matrix.SetCell(x - 7, y - 7, bw.GetPixel(y * 4 + 2, x * 4 + 2) == RImage.White ? 1 : 0);
        BitBuffer bits = matrix.ReadBits(true, matrix);
        bits.TakeFront(bits.GetLength() % 6);
        int[] words = new int[17];
        for (int i = 0; i < words.Length; i++) words[i] = bits.TakeFront(6);
        return words;
    }

    static string Decode(int[] words)
    {
        BitBuffer bits = new BitBuffer();
        foreach (int word in words) bits.AppendValue(word, 6);
        return new AztecDecoder().DecodeMessage(6, 0, 10, bits).toString();
    }

    [Fact]
    public void DecodeMessageCorrectsUpToHalfTheCheckWordsAndRejectsMore()
    {
        int[] words = Codewords();
        words[0] ^= 0x15;
        words[8] ^= 0x3F;
        words[16] ^= 0x01;
        Assert.StartsWith("HELLO WORLD (", Decode(words));
        words[12] ^= 0x2A;
        Assert.Throws<DecodeException>(() => Decode(words));
    }

    /// <summary>
    /// Reads a message written as pairs of value and bit count, from upper mode, as DecodeMessage
    /// reads its corrected codewords.
    /// </summary>
    class Reader : AztecDecoder
    {
        public int[] Read(params int[] codes)
        {
            BitBuffer bits = new BitBuffer();
            for (int i = 0; i < codes.Length; i += 2) bits.AppendValue(codes[i], codes[i + 1]);
            return ReadCodewords(6, bits, 0, false, 1, false, false);
        }
    }

    [Fact]
    public void CodesReadThroughLatchesShiftsAndFlags()
    {
        Reader reader = new Reader();
        // M/L, B/S of two bytes, then mixed ^A
        Assert.Equal(new[] { 0xE9, 0xE9, 1 }, reader.Read(29, 5, 31, 5, 2, 5, 0xE9, 8, 0xE9, 8, 2, 5));
        // P/S, FLG(0) (FNC1), then A
        Assert.Equal(new[] { 'A' }, reader.Read(0, 5, 0, 5, 0, 3, 2, 5).Select(c => (char)c));
        // M/L, P/L, two punctuation marks, U/L, A
        Assert.Equal(new[] { '!', ',', 'A' }, reader.Read(29, 5, 30, 5, 6, 5, 17, 5, 31, 5, 2, 5).Select(c => (char)c));
    }

    [Fact]
    public void MainDecodesItsSample()
    {
        AztecDecoder.Main(new string[0]);
    }
}
