namespace Aztec {
  using SELTANIA.Vision;
  public class Binarizer {
    /// <summary>
    /// Splits the picture at mid-grey: ink becomes White and paper stays Black, the convention
    /// that the reader's regions and modules are read in.
    /// </summary>
    public static RImage Binarize(RImage image) {
      RImage result = new RImage(image.Width(), image.Height());
      for (int x = 0; x < image.Width() - 1; x++)
        for (int y = 0; y < image.Height() - 1; y++)
          if (image.GetGray(y, x) < 128) result.SetPixel(y, x, RImage.White);
      return result;
    }
  }
}
