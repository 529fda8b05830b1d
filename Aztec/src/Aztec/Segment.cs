/*
 * Holds a straight segment between two points and derives its direction, its length and points
 * along it. PointAt walks from the start along Angle, so (0, 0)-(3, 4) at distance 5 gives (3, 4),
 * and longer distances run past the end.
 */
namespace Aztec {
  public class Segment {
    public double X1;
    public double Y1;
    public double X2;
    public double Y2;
    public Segment(double x1, double y1, double x2, double y2) {
      X1 = x1;
      Y1 = y1;
      X2 = x2;
      Y2 = y2;
    }
    public static Segment Between(GridPoint from, GridPoint to) {
      return new Segment(from.X, from.Y, to.X, to.Y);
    }
    /// <summary>
    /// Direction from start to end in degrees, with the same convention as GridPoint.PointAt.
    /// </summary>
    public double Angle() {
      return System.Math.Atan2(Y2 - Y1, X2 - X1) * 180 / System.Math.PI;
    }
    public double Length() {
      return System.Math.Sqrt((X2 - X1) * (X2 - X1) + (Y2 - Y1) * (Y2 - Y1));
    }
    public GridPoint PointAt(double distance) {
      return new GridPoint(X1, Y1).PointAt(X1, Y1, Angle(), distance);
    }
  }
}
