namespace Aztec {
  using System.Collections;
  using SELTANIA.Vision;
  using SELTANIA.Vision.Util;
  /// <summary>
  /// A region of White pixels, flood-filled from its seed, with its area, centre and the four
  /// points that lie furthest along the diagonals.
  /// </summary>
  public class f {
    public double dz, G;
    public double e, F;
    public double d, E;
    public double g, H;
    public I dq;
    public I ds;
    private int area = 0;
    private I center;
    public f(RImage image, I seed, ArrayList points) {
      int minArea = int.Parse(SystemProperties.getProperty("minArea", "0"));
      int maxArea = int.Parse(SystemProperties.getProperty("maxArea", "" + int.MaxValue));
      dz = e = d = g = seed.eo;
      G = F = E = H = seed.a;
      double sumX = 0, sumY = 0;
      int count = 0;
      FloodFiller filler = new FloodFiller(image, seed, false);
      I p;
      while (count <= maxArea && (p = filler.Next()) != null) {
        count++;
        sumX += p.eo;
        sumY += p.a;
        if (points != null) points.Add((object)p);
        if (p.eo + p.a < dz + G) { dz = p.eo; G = p.a; }
        if (p.eo + p.a > e + F) { e = p.eo; F = p.a; }
        if (p.eo - p.a > d - E) { d = p.eo; E = p.a; }
        if (p.eo - p.a < g - H) { g = p.eo; H = p.a; }
      }
      if (count >= minArea && count <= maxArea) area = count;
      center = new I(sumX / count, sumY / count);
      dq = new I(dz, G);
      ds = new I(e, F);
    }
    /// <summary>
    /// The area in pixels, 0 when it lies outside the properties minArea..maxArea.
    /// </summary>
    public int B() {
      return area;
    }
    public I a() {
      return center;
    }
    public G C() {
      return global::Aztec.G.A(dq, ds);
    }
    public double c() {
      return new G(dz, G, d, E).A();
    }
  }
}
