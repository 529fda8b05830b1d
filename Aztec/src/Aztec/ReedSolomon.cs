namespace Aztec {
  /// <summary>
  /// Reed-Solomon corrector over GF(2^wordSize). block[j] is the coefficient of x^j, and the
  /// generator's roots are alpha^1 .. alpha^eccCount.
  /// </summary>
  public class ReedSolomon {
    private int size;
    private int eccCount;
    private int[] exp;
    private int[] log;
    public ReedSolomon(int wordSize, int[] polynomial, int k, int eccCount) {
      size = (1 << wordSize) - 1;
      this.eccCount = eccCount;
      int primitive = 0;
      for (int i = 0; i < polynomial.Length; i++) primitive |= polynomial[i] << i;
      exp = new int[size * 2];
      log = new int[size + 1];
      int value = 1;
      for (int i = 0; i < size * 2; i++) {
        exp[i] = value;
        if (i < size) log[value] = i;
        value <<= 1;
        if (value > size) value ^= primitive;
      }
    }
    private int Multiply(int x, int y) {
      if (x == 0 || y == 0) return 0;
      return exp[log[x] + log[y]];
    }
    private int Divide(int x, int y) {
      if (x == 0) return 0;
      return exp[log[x] + size - log[y]];
    }
    /// <summary>
    /// The value of poly (poly[j] the coefficient of x^j) at alpha^power.
    /// </summary>
    private int Evaluate(int[] poly, int power) {
      int result = 0;
      for (int j = poly.Length - 1; j >= 0; j--) result = Multiply(result, exp[power % size]) ^ poly[j];
      return result;
    }
    /// <summary>
    /// Returns the corrected block; throws DecodeException when more than eccCount / 2 codewords
    /// are wrong in a way that can be found.
    /// </summary>
    public int[] Correct(int[] block) {
      int[] syndromes = new int[eccCount];
      bool clean = true;
      for (int i = 0; i < eccCount; i++) {
        syndromes[i] = Evaluate(block, i + 1);
        if (syndromes[i] != 0) clean = false;
      }
      if (clean) return block;
      // Berlekamp-Massey: the error locator, lambda[j] the coefficient of x^j.
      int[] lambda = new int[eccCount + 1];
      int[] previous = new int[eccCount + 1];
      lambda[0] = previous[0] = 1;
      int errors = 0, shift = 1, lastDiscrepancy = 1;
      for (int n = 0; n < eccCount; n++) {
        int discrepancy = syndromes[n];
        for (int j = 1; j <= errors; j++) discrepancy ^= Multiply(lambda[j], syndromes[n - j]);
        if (discrepancy == 0) {
          shift++;
          continue;
        }
        int[] before = (int[])lambda.Clone();
        int scale = Divide(discrepancy, lastDiscrepancy);
        for (int j = shift; j <= eccCount; j++) lambda[j] ^= Multiply(scale, previous[j - shift]);
        if (2 * errors <= n) {
          errors = n + 1 - errors;
          previous = before;
          lastDiscrepancy = discrepancy;
          shift = 1;
        } else {
          shift++;
        }
      }
      if (2 * errors > eccCount) throw new DecodeException(Resources.Messages.b());
      // Omega = S(x) * lambda(x) mod x^eccCount, S(x) = S1 + S2 x + ...
      int[] omega = new int[eccCount];
      for (int i = 0; i < eccCount; i++)
        for (int j = 0; j <= i && j <= errors; j++) omega[i] ^= Multiply(lambda[j], syndromes[i - j]);
      int[] corrected = (int[])block.Clone();
      int found = 0;
      for (int position = 0; position < block.Length; position++) {
        int inverse = (size - position) % size;
        if (Evaluate(lambda, inverse) != 0) continue;
        found++;
        int derivative = 0;
        for (int j = 1; j <= errors; j += 2) derivative ^= Multiply(lambda[j], exp[(inverse * (j - 1)) % size]);
        corrected[position] ^= Divide(Evaluate(omega, inverse), derivative);
      }
      if (found != errors) throw new DecodeException(Resources.Messages.b());
      return corrected;
    }
  }
}
