namespace Aztec {
  public class D : System.Exception {
    public D(string message) : base(message) {
    }
  }
}
