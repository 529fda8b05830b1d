/*
 * Measures one connected White region by draining a FloodFiller started at a seed. Each pixel it
 * yields is counted, added to coordinate sums, appended to the caller's list when one is given,
 * and tested against four diagonal extremes. The area bounds are read from the minArea and maxArea
 * properties on every construction, so they must be set before the Blob is built.
 */
namespace Aztec {
  using System.Collections;
  using SELTANIA.Vision;
  using SELTANIA.Vision.Util;
  /// <summary>
  /// A region of White pixels, flood-filled from its seed, with its area, centre and the four
  /// points that lie furthest along the diagonals.
  /// </summary>
  public class Blob {
    public double TopLeftX, TopLeftY;
    public double BottomRightX, BottomRightY;
    public double TopRightX, TopRightY;
    public double BottomLeftX, BottomLeftY;
    public GridPoint TopLeft;
    public GridPoint BottomRight;
    private int area = 0;
    private GridPoint center;
    public Blob(RImage image, GridPoint seed, ArrayList points) {
      int minArea = int.Parse(SystemProperties.getProperty("minArea", "0"));
      int maxArea = int.Parse(SystemProperties.getProperty("maxArea", "" + int.MaxValue));
      TopLeftX = BottomRightX = TopRightX = BottomLeftX = seed.X;
      TopLeftY = BottomRightY = TopRightY = BottomLeftY = seed.Y;
      double sumX = 0, sumY = 0;
      int count = 0;
      FloodFiller filler = new FloodFiller(image, seed, false);
      GridPoint p;
      // Filling stops once the count passes maxArea, so at most maxArea + 1 pixels are taken and
      // an oversized region ends with area 0.
      while (count <= maxArea && (p = filler.Next()) != null) {
        count++;
        sumX += p.X;
        sumY += p.Y;
        if (points != null) points.Add(p);
        // x + y is smallest at the top-left and largest at the bottom-right, and x - y plays the
        // same role for the other two corners; the ring spanning 20..39 gives (20, 20) and (39,
        // 20) for TopLeft and TopRight.
        if (p.X + p.Y < TopLeftX + TopLeftY) { TopLeftX = p.X; TopLeftY = p.Y; }
        if (p.X + p.Y > BottomRightX + BottomRightY) { BottomRightX = p.X; BottomRightY = p.Y; }
        if (p.X - p.Y > TopRightX - TopRightY) { TopRightX = p.X; TopRightY = p.Y; }
        if (p.X - p.Y < BottomLeftX - BottomLeftY) { BottomLeftX = p.X; BottomLeftY = p.Y; }
      }
      if (count >= minArea && count <= maxArea) area = count;
      center = new GridPoint(sumX / count, sumY / count);
      TopLeft = new GridPoint(TopLeftX, TopLeftY);
      BottomRight = new GridPoint(BottomRightX, BottomRightY);
    }
    /// <summary>
    /// The area in pixels, 0 when it lies outside the properties minArea..maxArea.
    /// </summary>
    public int Area() {
      return area;
    }
    public GridPoint Center() {
      return center;
    }
    public Segment Diagonal() {
      return Segment.Between(TopLeft, BottomRight);
    }
    public double Width() {
      // The top edge from TopLeft to TopRight, which is 19 for that ring.
      return new Segment(TopLeftX, TopLeftY, TopRightX, TopRightY).Length();
    }
  }
}
