namespace Aztec {
  using SELTANIA.Vision;
  public class Contrast {
    private RImage image;
    public Contrast(RImage image0) {
      image = image0;
    }
    /// <summary>
    /// Stretches the grey range of the picture to 0..255 in place. The last column and row are
    /// left out, as RImage never reads them from the bitmap.
    /// </summary>
    public void Stretch() {
      int min = 255;
      int max = 0;
      for (int x = 0; x < image.Width() - 1; x++)
        for (int y = 0; y < image.Height() - 1; y++) {
          int gray = image.GetGray(y, x);
          min = System.Math.Min(min, gray);
          max = System.Math.Max(max, gray);
        }
      if (max <= min) return;
      for (int x = 0; x < image.Width() - 1; x++)
        for (int y = 0; y < image.Height() - 1; y++) {
          int gray = (image.GetGray(y, x) - min) * 255 / (max - min);
          image.SetPixel(y, x, (gray << 16) | (gray << 8) | gray);
        }
    }
  }
}
