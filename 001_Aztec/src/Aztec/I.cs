namespace Aztec {
  public class I {
    public double eo;
    public double a;
    public I(double x, double y) {
      eo = x;
      a = y;
    }
    /// <summary>
    /// The point at distance from (x, y) in the direction angle, in degrees and picture
    /// coordinates: 0 is right and 90 is down.
    /// </summary>
    public I A(double x, double y, double angle, double distance) {
      return new I(x + distance * System.Math.Cos(j.A(angle)), y + distance * System.Math.Sin(j.A(angle)));
    }
  }
}
