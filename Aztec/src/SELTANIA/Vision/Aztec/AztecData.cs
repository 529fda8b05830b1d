namespace SELTANIA.Vision.Aztec {
  public class AztecData {
    private int[] value = new int[0];
    private int x1 = 0;
    private int y1 = 0;
    private int ecLevel = 0;
    private bool decodingSuccessfull = false;
    public void setValue(int[] value) {
      this.value = value;
    }
    public int[] getValue() {
      return value;
    }
    public void setX1(int x1) {
      this.x1 = x1;
    }
    public void setY1(int y1) {
      this.y1 = y1;
    }
    public void setEcLevel(int ecLevel) {
      this.ecLevel = ecLevel;
    }
    public void setDecodingSuccessfull(bool decodingSuccessfull) {
      this.decodingSuccessfull = decodingSuccessfull;
    }
    public bool isDecodingSuccessfull() {
      return decodingSuccessfull;
    }
    /// <summary>
    /// The decoded text, then the position and EC level. A value over 255 is two characters, high
    /// byte first, as the punctuation table packs "\r\n" and ". ".
    /// </summary>
    public string toString() {
      System.Text.StringBuilder text = new System.Text.StringBuilder();
      foreach (int v in value) {
        if (v > 255) text.Append((char)(v >> 8));
        text.Append((char)(v & 0xFF));
      }
      return text + " (x=" + x1 + ", y=" + y1 + ", EC level=" + ecLevel + ")";
    }
  }
}
