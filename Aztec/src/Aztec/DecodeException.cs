/*
 * Error type that ReedSolomon.Correct throws when a block cannot be corrected.
 */
namespace Aztec {
  public class DecodeException : System.Exception {
    public DecodeException(string message) : base(message) {
    }
  }
}
