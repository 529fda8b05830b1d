/*
 * Converts degrees to radians, e.g. 180 to pi, for GridPoint.PointAt.
 */
namespace Aztec {
  public class Degrees {
    public static double ToRadians(double degrees) {
      return degrees * System.Math.PI / 180;
    }
  }
}
