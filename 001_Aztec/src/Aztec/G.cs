namespace Aztec {
  public class G {
    public double ea;
    public double eb;
    public double ec;
    public double ed;
    public G(double x1, double y1, double x2, double y2) {
      ea = x1;
      eb = y1;
      ec = x2;
      ed = y2;
    }
    public static G A(GridPoint from, GridPoint to) {
      return new G(from.X, from.Y, to.X, to.Y);
    }
    /// <summary>
    /// Direction from start to end in degrees, with the same convention as GridPoint.PointAt.
    /// </summary>
    public double B() {
      return System.Math.Atan2(ed - eb, ec - ea) * 180 / System.Math.PI;
    }
    public double A() {
      return System.Math.Sqrt((ec - ea) * (ec - ea) + (ed - eb) * (ed - eb));
    }
    public GridPoint a(double distance) {
      return new GridPoint(ea, eb).PointAt(ea, eb, B(), distance);
    }
  }
}
