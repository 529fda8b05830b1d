/*
 * Draws red lines onto its own copy of a bitmap, which leaves the caller's bitmap untouched, and
 * writes the result as PNG.
 */
namespace Aztec {
  using System.Drawing;
  public class OverlayImage {
    private Bitmap picture;
    public OverlayImage(Bitmap bitmap) {
      picture = new Bitmap(bitmap);
    }
    public void DrawSegment(Segment segment) {
      using (Graphics graphics = Graphics.FromImage(picture)) {
        graphics.DrawLine(Pens.Red, (float)segment.X1, (float)segment.Y1, (float)segment.X2, (float)segment.Y2);
      }
    }
    public void Save(string filename) {
      picture.Save(filename, System.Drawing.Imaging.ImageFormat.Png);
    }
  }
}
