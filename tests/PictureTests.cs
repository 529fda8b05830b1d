/*
 * Checks RImage on small generated 40 x 40 bitmaps and on one sample: the cleanup passes, Copy,
 * loading a bitmap of another pixel format, and the per-channel setters.
 */
using System.Drawing;
using System.IO;
using SELTANIA.Vision;
using Xunit;

public class PictureTests
{
    /// <summary>
    /// A 40 x 40 picture of one colour with a dot of another at x 5, y 6.
    /// </summary>
    static RImage Picture(Color background, Color dot)
    {
        Bitmap bitmap = new Bitmap(40, 40, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
        using (Graphics graphics = Graphics.FromImage(bitmap)) graphics.Clear(background);
        bitmap.SetPixel(5, 6, dot);
        return new RImage(bitmap);
    }

    [Fact]
    public void CleanUpRemovesLonePixelsAndThinStrokes()
    {
        RImage picture = Picture(Color.White, Color.Black);
        RImage copy = picture.Copy();
        // Only the copy is cleaned, so the original still holding its black dot shows that Copy is
        // independent.
        copy.FillHoles();
        // RImage takes the row first, so the dot drawn at bitmap x 5, y 6 is read at (6, 5).
        Assert.Equal(RImage.White, copy.GetPixel(6, 5));
        Assert.Equal(RImage.Black, picture.GetPixel(6, 5));
        RImage drawn = new RImage(40, 40);
        drawn.SetPixel(6, 5, 0x123456);
        // Copy keeps an arbitrary colour, not only black or white.
        Assert.Equal(0x123456, drawn.Copy().GetPixel(6, 5));

        RImage dark = Picture(Color.Black, Color.White);
        dark.RemoveStrayDots();
        Assert.Equal(RImage.Black, dark.GetPixel(6, 5));

        RImage stroke = Picture(Color.Black, Color.Black);
        // A one-pixel-thick White line along row 20, over columns 0 to 38, which ThinStrokes must
        // clear.
        for (int x = 0; x < 39; x++) stroke.SetPixel(20, x, RImage.White);
        stroke.ThinStrokes();
        Assert.Equal(RImage.Black, stroke.GetPixel(20, 15));
    }

    [Fact]
    public void PictureReadsABitmapOfAnyPixelFormat()
    {
        RImage converted = Files.Image("aztec1.png");
        // Loaded without the sample's loadImage, so it keeps the file's own pixel format.
        RImage indexed = new RImage(new Bitmap(Path.Combine(Files.SampleDir, "azimages", "aztec1.png")));
        for (int x = 0; x < converted.Width(); x++)
            for (int y = 0; y < converted.Height(); y++)
                Assert.Equal(converted.GetPixel(x, y), indexed.GetPixel(x, y));
    }

    [Fact]
    public void ColourComponentsSetOnAPixelReadBackFromIt()
    {
        RImage picture = Picture(Color.White, Color.White);
        picture.SetRed(3, 7, 10);
        picture.SetGreen(3, 7, 20);
        picture.SetBlue(3, 7, 30);
        Assert.Equal(new[] { 10, 20, 30 }, new[] { picture.GetRed(3, 7), picture.GetGreen(3, 7), picture.GetBlue(3, 7) });
        // The mirrored position is still white, so the setters touched only one pixel.
        Assert.Equal(255, picture.GetRed(7, 3));
    }
}
