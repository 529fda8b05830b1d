namespace Aztec {
  public class j {
    public static double A(double degrees) {
      return degrees * System.Math.PI / 180;
    }
  }
}
