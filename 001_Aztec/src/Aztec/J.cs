namespace Aztec {
  using System.Drawing;
  public class J {
    private Bitmap picture;
    public J(Bitmap bitmap) {
      picture = new Bitmap(bitmap);
    }
    public void A(G segment) {
      using (Graphics graphics = Graphics.FromImage(picture)) {
        graphics.DrawLine(Pens.Red, (float)segment.ea, (float)segment.eb, (float)segment.ec, (float)segment.ed);
      }
    }
    public void A(string filename) {
      picture.Save(filename, System.Drawing.Imaging.ImageFormat.Png);
    }
  }
}
