/*
 * Checks Blob and BoundingQuad on the binarized first sample, whose centre module and surrounding
 * ring are known White regions. Each test binarizes afresh and resets the marks before filling.
 */
using System.Collections;
using System.Drawing;
using System.IO;
using Aztec;
using SELTANIA.Vision;
using SELTANIA.Vision.Util;
using Xunit;

public class RegionTests
{
    /// <summary>
    /// azimages/aztec1.png binarized: its centre module covers pixels 28..31 on both axes and the
    /// dark ring two modules out 20..39.
    /// </summary>
    static RImage Binarized()
    {
        RImage bw = Binarizer.Binarize(Files.Image("aztec1.png"));
        bw.ResetMarks();
        return bw;
    }

    [Fact]
    public void RegionFindsTheCentreModuleAndTheRingAroundIt()
    {
        RImage bw = Binarized();
        ArrayList points = new ArrayList();
        Blob centre = new Blob(bw, new GridPoint(29, 29), points);
        Blob ring = new Blob(bw, new GridPoint(21, 29), null);
        Assert.Equal(16, centre.Area());
        Assert.Equal(16, points.Count);
        // The ring is one 4-pixel module wide: a 20 x 20 outer square minus a 12 x 12 inner one
        // gives 256 pixels, against 4 x 4 = 16 for the centre.
        Assert.Equal(256, ring.Area());
        Assert.Equal(1, new TimeRange(centre, ring, 0).GetWeekCount());
        Assert.Equal(new[] { 29.5, 29.5 }, new[] { ring.Center().X, ring.Center().Y });
        // Both centres are 29.5 because the ring is symmetric about the centre module.
        Assert.Equal(new[] { 29.5, 29.5 }, new[] { centre.Center().X, centre.Center().Y });
        // The corners come in the order TopLeft, BottomRight, TopRight, BottomLeft, each one an
        // extreme of the square's outline.
        Assert.Equal(new[] { 20.0, 20, 39, 39, 39, 20, 20, 39 }, new[] { ring.TopLeftX, ring.TopLeftY, ring.BottomRightX, ring.BottomRightY, ring.TopRightX, ring.TopRightY, ring.BottomLeftX, ring.BottomLeftY });
    }

    [Fact]
    public void RegionOutsideTheAreaPropertiesHasNoArea()
    {
        // With bounds of 20..200, the 16-pixel centre is too small and the 256-pixel ring too
        // large, so both get area 0.
        SystemProperties.setProperty("minArea", "20");
        SystemProperties.setProperty("maxArea", "200");
        try
        {
            RImage bw = Binarized();
            Assert.Equal(0, new Blob(bw, new GridPoint(29, 29), null).Area());
            Assert.Equal(0, new Blob(bw, new GridPoint(21, 29), null).Area());
        }
        finally
        {
            // Properties are process-wide, so the defaults are restored even when an assertion
            // fails.
            SystemProperties.setProperty("minArea", "0");
            SystemProperties.setProperty("maxArea", int.MaxValue.ToString());
        }
    }

    [Fact]
    public void BoundingQuadSpansItsRegionsAndSavesTheirSegments()
    {
        RImage bw = Binarized();
        ArrayList regions = new ArrayList();
        regions.Add(new Blob(bw, new GridPoint(29, 29), null));
        regions.Add(new Blob(bw, new GridPoint(21, 29), null));
        BoundingQuad quad = new BoundingQuad(regions);
        Assert.Equal(new[] { 28.0, 28, 30, 30, 39, 39, 37, 37 }, new[] { quad.corner1.X, quad.corner1.Y, quad.corner2.X, quad.corner2.Y, quad.corner3.X, quad.corner3.Y, quad.corner4.X, quad.corner4.Y });
        Assert.Equal(2, quad.GetSegments().Length);
        string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
        // Draws the quad's segments over the original sample picture and writes them to a
        // temporary PNG, which is read back inside a using block.
        quad.SaveOverlay(file, Files.Image("aztec1.png").GetSource());
        using (Bitmap saved = new Bitmap(file))
        {
            Assert.Equal(Color.Red.ToArgb(), saved.GetPixel(22, 22).ToArgb());
            Assert.NotEqual(Color.Red.ToArgb(), saved.GetPixel(22, 24).ToArgb());
        }
    }
}
