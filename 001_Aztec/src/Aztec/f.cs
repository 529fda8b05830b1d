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
    public GridPoint dq;
    public GridPoint ds;
    private int area = 0;
    private GridPoint center;
    public f(RImage image, GridPoint seed, ArrayList points) {
      int minArea = int.Parse(SystemProperties.getProperty("minArea", "0"));
      int maxArea = int.Parse(SystemProperties.getProperty("maxArea", "" + int.MaxValue));
      dz = e = d = g = seed.X;
      G = F = E = H = seed.Y;
      double sumX = 0, sumY = 0;
      int count = 0;
      FloodFiller filler = new FloodFiller(image, seed, false);
      GridPoint p;
      while (count <= maxArea && (p = filler.Next()) != null) {
        count++;
        sumX += p.X;
        sumY += p.Y;
        if (points != null) points.Add((object)p);
        if (p.X + p.Y < dz + G) { dz = p.X; G = p.Y; }
        if (p.X + p.Y > e + F) { e = p.X; F = p.Y; }
        if (p.X - p.Y > d - E) { d = p.X; E = p.Y; }
        if (p.X - p.Y < g - H) { g = p.X; H = p.Y; }
      }
      if (count >= minArea && count <= maxArea) area = count;
      center = new GridPoint(sumX / count, sumY / count);
      dq = new GridPoint(dz, G);
      ds = new GridPoint(e, F);
    }
    /// <summary>
    /// The area in pixels, 0 when it lies outside the properties minArea..maxArea.
    /// </summary>
    public int B() {
      return area;
    }
    public GridPoint a() {
      return center;
    }
    public Segment C() {
      return global::Aztec.Segment.Between(dq, ds);
    }
    public double c() {
      return new Segment(dz, G, d, E).Length();
    }
  }
}
