namespace Aztec {
  public class GridPoint {
    public double X;
    public double Y;
    public GridPoint(double x, double y) {
      X = x;
      Y = y;
    }
    /// <summary>
    /// The point at distance from (x, y) in the direction angle, in degrees and picture
    /// coordinates: 0 is right and 90 is down.
    /// </summary>
    public GridPoint PointAt(double x, double y, double angle, double distance) {
      return new GridPoint(x + distance * System.Math.Cos(Degrees.ToRadians(angle)), y + distance * System.Math.Sin(Degrees.ToRadians(angle)));
    }
  }
}
