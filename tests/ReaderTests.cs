using Aztec;
using SELTANIA.Vision;
using SELTANIA.Vision.Aztec;
using Xunit;

public class ReaderTests
{
    [Theory]
    [InlineData("aztec1.png")] // compact, one layer
    [InlineData("aztec4.png")] // a run of punctuation
    [InlineData("aztec6.png")] // structured append
    [InlineData("aztec7.png")] // full range, across the reference grid
    [InlineData("aztec8.png")] // ECI and binary bytes
    [InlineData("aztec9.png")] // turned a quarter
    public void ReadFindsTheSymbol(string file)
    {
        AztecData found = Assert.Single(new AztecCodeReader().read(Files.Image(file)));
        Files.AssertText(Files.Texts[file], found.toString());
    }

    [Fact]
    public void RemoveNoiseFillsLoneHolesOfTheBlackAndWhitePictureItIsGiven()
    {
        RImage bw = Binarizer.Binarize(Files.Image("aztec1.png"));
        bw.SetPixel(29, 29, RImage.Black);
        AztecCodeReader reader = new AztecCodeReader();
        reader.isBWImage = true;
        reader.setRemoveNoise(true);
        Files.AssertText("HELLO WORLD", Assert.Single(reader.read(bw)).toString());
        Assert.Equal(RImage.White, bw.GetPixel(29, 29));
    }
}
