/*
 * Decodes Aztec codeword bits into values. DecodeMessage splits the input bits into fixed-width
 * codewords and runs Reed-Solomon correction with a coefficient list chosen by word size, then
 * keeps the data codewords. PackCodewords writes those codewords back into a BitBuffer, shortening
 * two special values. ReadCodewords then reads that buffer as a mode state machine (upper, lower,
 * mixed, punctuation, digit, binary) and maps each code through CharacterTable. ReadHeader and
 * ReadCodewordsSimple are helpers that take bits from the front of the same buffer in order, and
 * ReadHeader also writes the Layers and LayerIndex fields.
 */
using SELTANIA.Vision.Aztec;
namespace Aztec {
  public class AztecDecoder {
    protected int[] Bits;
    /// <summary>
    /// These are public and not readonly, so instance fields that start from them (DefaultMode,
    /// Width) take whatever value the static holds when an object is built.
    /// </summary>
    public static int Zero = 0;
    public static int One = 1;
    public static int Two = 2;
    public static int ZeroAlt = 0;
    public static int OneAlt = 1;
    public static int TwoAlt = 2;
    public static int Three = 3;
    public static int Four = 4;
    public static int Five = 5;
    public static int Six = 6;
    public static int Seven = 7;
    public static int Eight = 8;
    public static int Nine = 9;
    public static int Ten = 10;
    public static int Eleven = 11;
    public static int Twelve = 12;
    public static int Thirteen = 13;
    public static int Fourteen = 14;
    public static int Fifteen = 15;
    public static int Sixteen = 16;
    public static int Seventeen = 17;
    public static int Eighteen = 18;
    public static int Nineteen = 19;
    public static int Twenty = 20;
    public static int TwentyOne = 21;
    public static int TwentyTwo = 22;
    public static int TwentyThree = 23;
    public static int TwentyFour = 24;
    public static int TwentyFive = 25;
    public static int TwentySix = 26;
    public static int TwentySeven = 27;
    public static int TwentyEight = 28;
    public static int TwentyNine = 29;
    public static int Thirty = 30;
    public static int ThirtyOne = 31;
    public static int ThirtyTwo = 32;
    public static int ThirtyThree = 33;
    public static int ThirtyFour = 34;
    public static int ThirtyFive = 35;
    public static int ZeroBase = 0;
    public static int OneAlt2 = 1;
    /// <summary>
    /// DecodeMessage reads this LayerTable column as the total codeword count for a layer; row 0
    /// holds 17, so 13 data codewords leave 4 for error correction.
    /// </summary>
    private static int CodewordCountColumn = 3;
    protected bool IsReady = false;
    protected string Label = Resources.Messages.A();
    /// <summary>
    /// Both fields hold 1 until ReadHeader overwrites each with a five-bit header value minus one.
    /// </summary>
    protected int LayerIndex = 1;
    protected int Layers = 1;
    protected bool IsReversed = false;
    protected int DefaultMode = Zero;
    protected bool IsEnabled = true;
    protected int Width = ZeroBase;
    protected SymbolMatrix Cursor = null;
    /// <summary>
    /// There is one row per layer argument of DecodeMessage, 36 rows in all, so valid layer values
    /// are 0 to 35; this class reads only the CodewordCountColumn entry.
    /// </summary>
    private static int[][] LayerTable = new int[][] {new int[]{1, 15, 15, 17, 6, 102, 13, 12, 6}, new int[]{1, 19, 19, 21, 6, 126, 18, 15, 8}, new int[]{2, 19, 19, 40, 6, 240, 40, 33, 19}, new int[]{2, 23, 23, 48, 6, 288, 49, 40, 24}, new int[]{3, 23, 23, 51, 8, 408, 70, 57, 33}, new int[]{3, 27, 27, 60, 8, 480, 84, 68, 40}, new int[]{4, 27, 27, 76, 8, 608, 110, 89, 53}, new int[]{4, 31, 31, 88, 8, 704, 128, 104, 62}, new int[]{5, 37, 37, 120, 8, 960, 178, 144, 87}, new int[]{6, 41, 41, 156, 8, 1248, 232, 187, 114}, new int[]{7, 45, 45, 196, 8, 1568, 294, 236, 145}, new int[]{8, 49, 49, 240, 8, 1920, 362, 291, 179}, new int[]{9, 53, 53, 230, 10, 2300, 433, 348, 214}, new int[]{10, 57, 57, 272, 10, 2720, 516, 414, 256}, new int[]{11, 61, 61, 316, 10, 3160, 601, 482, 298}, new int[]{12, 67, 67, 364, 10, 3640, 691, 554, 343}, new int[]{13, 71, 71, 416, 10, 4160, 793, 636, 394}, new int[]{14, 75, 75, 470, 10, 4700, 896, 718, 446}, new int[]{15, 79, 79, 528, 10, 5280, 1008, 808, 502}, new int[]{16, 83, 83, 588, 10, 5880, 1123, 900, 559}, new int[]{17, 87, 87, 652, 10, 6520, 1246, 998, 621}, new int[]{18, 91, 91, 720, 10, 7200, 1378, 1104, 687}, new int[]{19, 95, 95, 790, 10, 7900, 1511, 1210, 753}, new int[]{20, 101, 101, 864, 10, 8640, 1653, 1324, 824}, new int[]{21, 105, 105, 940, 10, 9400, 1801, 1442, 898}, new int[]{22, 109, 109, 1020, 10, 10200, 1956, 1566, 976}, new int[]{23, 113, 113, 920, 12, 11040, 2116, 1694, 1056}, new int[]{24, 117, 117, 992, 12, 11904, 2281, 1826, 1138}, new int[]{25, 121, 121, 1066, 12, 12792, 2452, 1963, 1224}, new int[]{26, 125, 125, 1144, 12, 13728, 2632, 2107, 1314}, new int[]{27, 131, 131, 1224, 12, 14688, 2818, 2256, 1407}, new int[]{28, 135, 135, 1306, 12, 15672, 3007, 2407, 1501}, new int[]{29, 139, 139, 1392, 12, 16704, 3205, 2565, 1600}, new int[]{30, 143, 143, 1480, 12, 17760, 3409, 2728, 1702}, new int[]{31, 147, 147, 1570, 12, 18840, 3616, 2894, 1806}, new int[]{32, 151, 151, 1664, 12, 19968, 3832, 3067, 1914}};
    /// <summary>
    /// The table has 32 rows, and column 0 of each row equals its row index, which is the code
    /// value. Columns 1 to 5 are indexed directly by the mode constants, and -1 marks a code that
    /// yields no output in that mode.
    /// </summary>
    private static int[][] CharacterTable = new int[][] {new int[]{0, -1, -1, -1, -1, -1}, new int[]{1, 32, 32, 32, 13, 32}, new int[]{2, 65, 97, 1, 3338, 48}, new int[]{3, 66, 98, 2, 11808, 49}, new int[]{4, 67, 99, 3, 11296, 50}, new int[]{5, 68, 100, 4, 14880, 51}, new int[]{6, 69, 101, 5, 33, 52}, new int[]{7, 70, 102, 6, 34, 53}, new int[]{8, 71, 103, 7, 35, 54}, new int[]{9, 72, 104, 8, 36, 55}, new int[]{10, 73, 105, 9, 37, 56}, new int[]{11, 74, 106, 10, 38, 57}, new int[]{12, 75, 107, 11, 39, 44}, new int[]{13, 76, 108, 12, 40, 46}, new int[]{14, 77, 109, 13, 41, -1}, new int[]{15, 78, 110, 27, 42, -1}, new int[]{16, 79, 111, 28, 43, -1}, new int[]{17, 80, 112, 29, 44, -1}, new int[]{18, 81, 113, 30, 45, -1}, new int[]{19, 82, 114, 31, 46, -1}, new int[]{20, 83, 115, 64, 47, -1}, new int[]{21, 84, 116, 92, 58, -1}, new int[]{22, 85, 117, 94, 59, -1}, new int[]{23, 86, 118, 95, 60, -1}, new int[]{24, 87, 119, 96, 61, -1}, new int[]{25, 88, 120, 124, 62, -1}, new int[]{26, 89, 121, 126, 63, -1}, new int[]{27, 90, 122, 127, 91, -1}, new int[]{28, -1, -1, -1, 93, -1}, new int[]{29, -1, -1, -1, 123, -1}, new int[]{30, -1, -1, -1, 125, -1}, new int[]{31, -1, -1, -1, -1, -1}};
    /// <summary>
    /// Mode numbers 1 to 5 double as CharacterTable columns; ModeBinary matches no column and sends
    /// ReadCodewords into its binary branch.
    /// </summary>
    private static int ModeUpper = 1;
    private static int ModeLower = 2;
    private static int ModeMixed = 3;
    private static int ModePunct = 4;
    private static int ModeDigit = 5;
    private static int ModeBinary = 6;
    /// <summary>
    /// These code values are compared against the peeked code of the current mode, so one number
    /// means different things in different modes: 28 latches to lower from upper but shifts to
    /// upper from lower. UpperShift (28) and DigitUpperShift (15) are also stored in previousMode
    /// as markers, and they never collide with mode numbers 1 to 6.
    /// </summary>
    private static int MixedLatchUpper = 29;
    private static int MixedLatchPunct = 30;
    private static int PunctLatchUpper = 31;
    private static int DigitLatchUpper = 14;
    private static int PunctShift = 0;
    private static int UpperShift = 28;
    private static int DigitUpperShift = 15;
    private static int LatchLower = 28;
    private static int LatchMixed = 29;
    private static int LatchDigit = 30;
    private static int BinaryShift = 31;
    protected int LastState = -1;
    protected int RetryLimit = 23;
    /// <summary>
    /// The input must hold the codewords in read order, first-read codeword at the front. The data
    /// codewords come first and the error-correction codewords last.
    /// </summary>
    public SELTANIA.Vision.Aztec.AztecData DecodeMessage(int wordSize, int layer, int dataCount, BitBuffer input) {
      int[] words = new int[input.GetLength() / wordSize];
      // Leading bits that don't fill a whole word are dropped; for example, 100 bits at wordSize 6
      // discard 4 bits and leave 16 codewords.
      if (input.GetLength() % wordSize > 0) input.TakeFront(input.GetLength() % wordSize);
      // The array is filled from the end, so words[0] holds the last codeword read and the first
      // codeword read lands at the highest index.
      for (var i = words.GetLength(0) - 1; i >= 0; i--) words[i] = input.TakeFront(wordSize);
      // The block has 2^wordSize - 1 slots (63 for 6-bit words, 255 for 8-bit), and slots past the
      // read codewords stay zero.
      var block = new int[(int)(System.Math.Pow(2, wordSize) - 1)];
      for (var i = 0; i < block.GetLength(0); i++) block[i] = 0;
      if (words.GetLength(0) > block.GetLength(0)) throw new DecodeException (Resources.Messages.b());
      for (var i = 0; i < words.GetLength(0); i++) block[i] = words[i];
      // ReedSolomon receives this coefficient list; it is kept for every wordSize other than 8, 10
      // and 12.
      int[] polynomial = new int[] {1, 1, 0, 0, 0, 0, 1};
      if (wordSize == 8) {
        polynomial = new int[] {1, 0, 1, 1, 0, 1, 0, 0, 1};
      }
      if (wordSize == 10) {
        polynomial = new int[] {1, 0, 0, 1, 0, 0, 0, 0, 0, 0, 1};
      }
      if (wordSize == 12) {
        polynomial = new int[] {1, 0, 0, 1, 0, 1, 1, 0, 0, 0, 0, 0, 1};
      }
      // The check runs before LayerTable is indexed, so a bad layer raises DecodeException instead
      // of an index error.
      if (layer < 0 || layer >= LayerTable.GetLength(0)) throw new DecodeException (Resources.Messages.b());
      // eccCount is the layer's codeword total minus the data codewords; a dataCount above that
      // total is rejected on the next line.
      var eccCount = LayerTable[layer][CodewordCountColumn] - dataCount;
      if (eccCount < 0) throw new DecodeException (Resources.Messages.b());
      if (dataCount < 0 || eccCount + dataCount > block.GetLength(0)) throw new DecodeException (Resources.Messages.b());
      // The corrector is told the block holds block length minus eccCount message slots and
      // eccCount check slots.
      var corrector = new ReedSolomon (wordSize, polynomial, block.GetLength(0) - eccCount, eccCount);
      block = corrector.Correct(block);
      int[] data = new int[dataCount];
      // This step reverses back to read order. When exactly eccCount + dataCount codewords were
      // read, with eccCount 4 and dataCount 13, data[0] is block[16] (the first codeword read) and
      // data[12] is block[4]. The check codewords in block[0..3] are dropped.
      for (var i = 0; i < (data.GetLength(0)); i++) data[i] = block[(eccCount + dataCount) - 1 - i];
      // The data codewords are written back to bits and decoded starting in upper mode with no
      // count limit.
      BitBuffer stream = this.PackCodewords(wordSize, data);
      int[] decoded = this.ReadCodewords(wordSize, stream, 0, false, ModeUpper, false, false);
      byte[] bytes = new byte[decoded.GetLength(0)];
      for (var i = 0; i < (decoded.GetLength(0)); i++) {
        bytes[i] = (byte)decoded[i];
        if (!(bytes[i] >= 0)) bytes[i] = (byte)(bytes[i] + 256);
      }
      // The result carries the decoded int values.
      SELTANIA.Vision.Aztec.AztecData result = new SELTANIA.Vision.Aztec.AztecData();
      result.setValue(decoded);
      return result;
    }
    /// <summary>
    /// Each codeword normally takes wordSize bits. The value 1 is written as wordSize-1 zero bits,
    /// and 2^wordSize - 2 is halved into wordSize-1 one bits; with wordSize 6, 1 becomes 00000 and
    /// 62 becomes 11111. The array passed in is modified in place.
    /// </summary>
    protected BitBuffer PackCodewords(int wordSize, int[] codewords) {
      BitBuffer buffer = new BitBuffer ();
      for (var i = 0; i < codewords.GetLength(0); i++) {
        if (codewords[i] == 1) {
          codewords[i] = 0;
          buffer.AppendValue(codewords[i], wordSize - 1);
        } else if (codewords[i] == (System.Math.Pow(2, wordSize - 1) + System.Math.Pow(2, wordSize - 1)) - 2) {
          codewords[i] = codewords[i] / 2;
          buffer.AppendValue(codewords[i], wordSize - 1);
        } else {
          buffer.AppendValue(codewords[i], wordSize);
        }
      }
      return buffer;
    }
    /// <summary>
    /// A header is recognised only when the buffer starts with two 5-bit codes equal to 29, where
    /// the second is the low five bits of the ten-bit peek. Otherwise the method consumes nothing.
    /// </summary>
    protected void ReadHeader(int wordSize, BitBuffer buffer) {
      if (buffer.PeekFront(5) == LatchMixed) {
        if ((buffer.PeekFront(10) & 31) == MixedLatchUpper) {
          buffer.TakeFront(5);
          buffer.TakeFront(5);
          // LookupCodeword(32, ModeUpper) finds row 1, so an optional code 1 starts a nested read.
          // That read (which itself calls ReadHeader first) stops at the code mapping to 32 and
          // leaves it in the buffer for the next line to take. Its output is discarded.
          if (buffer.PeekFront(5) == this.LookupCodeword(32, ModeUpper)) {
            buffer.TakeFront(5);
            this.ReadCodewords(wordSize, buffer, 0, true, ModeUpper, false, false);
            buffer.TakeFront(5);
          }
          // Two more 5-bit values follow, each stored minus one; for example, 00011 gives 2.
          this.Layers = buffer.TakeFront(5) - 1;
          this.LayerIndex = buffer.TakeFront(5) - 1;
        }
      }
    }
    /// <summary>
    /// Reads a length-prefixed run of 8-bit values, whatever wordSize is. A nonzero 5-bit prefix is
    /// the count (1 to 31). A zero prefix is followed by an 11-bit count to which 31 is added, so 0
    /// then 10 yields 41 values.
    /// </summary>
    protected int[] ReadCodewordsSimple(int wordSize, BitBuffer buffer, bool readHeader) {
      if (readHeader) this.ReadHeader(wordSize, buffer);
      int[] result;
      var length = buffer.PeekFront(5);
      if (length == 0) {
        length = buffer.TakeFront(5);
        length = buffer.TakeFront(11);
        result = new int[length + 31];
      } else {
        result = new int[length];
        buffer.TakeFront(5);
      }
      for (var i = 0; i < result.GetLength(0); i++) result[i] = buffer.TakeFront(8);
      return result;
    }
    /// <summary>
    /// When count is positive it limits the number of emitted values. nested makes the value 32 end
    /// the read without consuming its code, and optionA and optionB are not read. The mode persists
    /// across iterations, while previousMode and shiftCount let a one-character shift return to the
    /// prior mode after one emitted value.
    /// </summary>
    protected int[] ReadCodewords(int wordSize, BitBuffer buffer, int count, bool nested, int startMode, bool optionA, bool optionB) {
      var outCount = 0;
      // This is the starting capacity; it doubles before any write that would overflow, and the
      // output is trimmed at the end.
      int[] output = new int[5000];
      var mode = startMode;
      var shiftCount = 0;
      var previousMode = -1;
      var code = -1;
      this.ReadHeader(wordSize, buffer);
      // A count of zero or less means reading until the buffer is empty.
      while (buffer.GetLength() > 0 && (count <= 0 || outCount < count)) {
        if (buffer.GetLength() < wordSize) {
          // A tail shorter than one word that is all ones ends decoding; for example, 3 remaining
          // bits 111 equal 2^3 - 1.
          if (System.Math.Pow(2, buffer.GetLength()) - 1 == buffer.PeekFront(buffer.GetLength())) break;
        }
        var handled = false;
        var consumed = false;
        var codeLength = 5;
        // Digit mode reads 4-bit codes; all other modes read 5-bit codes.
        if (mode == ModeDigit) codeLength = 4;
        code = buffer.PeekFront(codeLength);
        // Pending shifts resolve first: once one value has been emitted in punctuation mode,
        // control returns to the mode in previousMode. Mixed mode's latch into punctuation records
        // ModePunct there, so that case persists instead of reverting.
        if (mode == ModePunct) {
          if ((previousMode == ModeUpper || previousMode == ModeLower || previousMode == ModeDigit || previousMode == ModeMixed) && shiftCount == 1) {
            mode = previousMode;
            if (mode == ModeDigit) {
              codeLength = 4;
              code = buffer.PeekFront(codeLength);
            }
            shiftCount = 0;
          }
        }
        // If previousMode holds the UpperShift marker, the upper shift from lower mode has
        // produced its one value, so decoding returns to lower.
        if (previousMode == UpperShift && shiftCount == 1) {
          mode = ModeLower;
          shiftCount = 0;
        }
        // The same applies to the shift from digit mode, which returns to 4-bit codes and peeks
        // again at that width.
        if (previousMode == DigitUpperShift && shiftCount == 1) {
          mode = ModeDigit;
          codeLength = 4;
          code = buffer.PeekFront(codeLength);
          shiftCount = 0;
        }
        // Each mode branch only switches mode and marks the code consumed. The bits are taken
        // after the branch, using the codeLength of the mode the code was read in, so a digit-mode
        // latch takes 4 bits.
        if (mode == ModeUpper) {
          if (code == PunctShift) {
            previousMode = ModeUpper;
            mode = ModePunct;
            consumed = true;
            shiftCount = 0;
          }
          if (LatchLower == code) {
            previousMode = ModeUpper;
            mode = ModeLower;
            consumed = true;
            shiftCount = 0;
          }
          if (LatchMixed == code) {
            previousMode = ModeUpper;
            mode = ModeMixed;
            consumed = true;
            shiftCount = 0;
          }
          if (LatchDigit == code) {
            previousMode = ModeUpper;
            mode = ModeDigit;
            shiftCount = 0;
            consumed = true;
          }
          // Binary is entered with this 5-bit code consumed; the length prefix is read on the next
          // iteration.
          if (BinaryShift == code) {
            mode = ModeBinary;
            shiftCount = 0;
            previousMode = ModeUpper;
            consumed = true;
          }
          if (PunctShift == code) {
            previousMode = ModeUpper;
            mode = ModePunct;
            shiftCount = 0;
            consumed = true;
          }
        } else if (mode == ModeLower) {
          if (LatchMixed == code) {
            previousMode = ModeLower;
            mode = ModeMixed;
            shiftCount = 0;
            consumed = true;
          }
          if (LatchDigit == code) {
            previousMode = ModeLower;
            mode = ModeDigit;
            shiftCount = 0;
            consumed = true;
          }
          if (BinaryShift == code) {
            mode = ModeBinary;
            previousMode = ModeLower;
            shiftCount = 0;
            consumed = true;
          }
          if (UpperShift == code) {
            mode = ModeUpper;
            previousMode = UpperShift;
            shiftCount = 0;
            consumed = true;
          }
          if (PunctShift == code) {
            previousMode = ModeLower;
            mode = ModePunct;
            shiftCount = 0;
            consumed = true;
          }
        } else if (mode == ModeMixed) {
          if (code == MixedLatchUpper) {
            mode = ModeUpper;
            previousMode = ModeMixed;
            shiftCount = 0;
            consumed = true;
          }
          if (LatchLower == code) {
            mode = ModeLower;
            previousMode = ModeMixed;
            shiftCount = 0;
            consumed = true;
          }
          if (MixedLatchPunct == code) {
            mode = ModePunct;
            previousMode = ModePunct;
            shiftCount = 0;
            consumed = true;
          }
          if (BinaryShift == code) {
            mode = ModeBinary;
            previousMode = ModeMixed;
            shiftCount = 0;
            consumed = true;
          }
          if (PunctShift == code) {
            previousMode = ModeMixed;
            mode = ModePunct;
            shiftCount = 0;
            consumed = true;
          }
        } else if (mode == ModePunct) {
          if (code == PunctLatchUpper) {
            previousMode = ModePunct;
            mode = ModeUpper;
            consumed = true;
            shiftCount = 0;
          }
        } else if (mode == ModeDigit) {
          if (DigitLatchUpper == code) {
            mode = ModeUpper;
            previousMode = ModeDigit;
            consumed = true;
            shiftCount = 0;
          }
          if (PunctShift == code) {
            previousMode = ModeDigit;
            mode = ModePunct;
            consumed = true;
            shiftCount = 0;
          }
          if (DigitUpperShift == code) {
            mode = ModeUpper;
            previousMode = DigitUpperShift;
            consumed = true;
            shiftCount = 0;
          }
        } else {
          // In binary mode, ReadCodewordsSimple reads the length-prefixed 8-bit values straight
          // into the output. Decoding then returns to the upper, lower or mixed mode that entered
          // binary. handled keeps the code peeked at the top of the loop from also being consumed.
          int[] binaryData = this.ReadCodewordsSimple (wordSize, buffer, false);
          for (var index = 0; index < binaryData.GetLength (0); index++) {
            if (outCount == output.Length) System.Array.Resize(ref output, output.Length * 2);
            output[outCount++] = binaryData[index];
          }
          shiftCount = 1;
          if ((previousMode == ModeUpper || previousMode == ModeLower || previousMode == ModeDigit || previousMode == ModeMixed) && shiftCount == 1) {
            mode = previousMode;
            shiftCount = 0;
          }
          handled = true;
        }
        // Codes that matched no mode switch are looked up as characters.
        if (consumed) buffer.TakeFront(codeLength); else {
          if (!handled) {
            if (mode != ModeBinary) {
              if (mode == ModePunct) {
                // In punctuation mode a zero code is a flag. Its 5 bits and a 3-bit length are
                // taken, and then a recursive call reads that many digit codes and discards the
                // output; a length of 2 takes two 4-bit codes. The flag counts toward shiftCount,
                // so a punctuation shift ends there.
                var flagCode = buffer.PeekFront(5);
                if (flagCode == 0) {
                  buffer.TakeFront(5);
                  var flagLength = buffer.TakeFront(3);
                  if (flagLength != 0) {
                    this.ReadCodewords(wordSize, buffer, flagLength, false, ModeDigit, false, false);
                  }
                  shiftCount++;
                  continue;
                }
              }
              // code is at most 31, within CharacterTable's 32 rows, and mode (1 to 5) selects the
              // column.
              var character = CharacterTable[code][mode];
              // In a nested read, the value 32 ends the read without taking its code from the
              // buffer.
              if (nested && character == 32) break;
              // A -1 entry emits nothing and doesn't advance shiftCount, so a pending shift
              // continues, but its bits are still taken below.
              if (character != -1) {
                shiftCount++;
                if (outCount == output.Length) System.Array.Resize(ref output, output.Length * 2);
                output[outCount] = character;
                outCount++;
              }
              buffer.TakeFront(codeLength);
            }
          }
        }
      }
      // Only the filled part of output is copied.
      int[] result = new int[outCount];
      for (var index = 0; index < outCount; index++) {
        result[index] = output[index];
      }
      return result;
    }
    /// <summary>
    /// Scans rows in order and, within each row, the upper, lower, mixed, punctuation and digit
    /// columns. It returns the mode of the first match, or -1 if there is none; value 32 returns
    /// ModeUpper from row 1.
    /// </summary>
    protected int FindColumnIndex(int value) {
      for (int row = 0; row < CharacterTable.GetLength(0); row++) {
        if (CharacterTable[row][ModeUpper] == value) return ModeUpper;
        if (CharacterTable[row][ModeLower] == value) return ModeLower;
        if (CharacterTable[row][ModeMixed] == value) return ModeMixed;
        if (CharacterTable[row][ModePunct] == value) return ModePunct;
        if (CharacterTable[row][ModeDigit] == value) return ModeDigit;
      }
      return -1;
    }
    /// <summary>
    /// Returns column 0 (the code) of the first row whose given column holds value, or -1 if no row
    /// does; LookupCodeword(32, ModeUpper) is 1.
    /// </summary>
    protected int LookupCodeword(int value, int column) {
      for (int row = 0; row < CharacterTable.GetLength(0); row++) {
        if (CharacterTable[row][column] == value) return CharacterTable[row][0];
      }
      return -1;
    }
    /// <summary>
    /// Each byte widens to an int from 0 to 255.
    /// </summary>
    protected int[] ToIntArray(byte[] data) {
      int[] result = new int[(data.GetLength(0))];
      for (int i = 0; i < data.GetLength(0); i++) result[i] = data[i];
      return result;
    }
    /// <summary>
    /// Packs a fixed list of 8-bit codewords and decodes it starting in upper mode; the decoded
    /// values are converted to bytes locally and not returned.
    /// </summary>
    public static void Main(string[] args) {
      BitBuffer sample = new BitBuffer();
      sample.AppendValue(56, 5);
      sample.AppendValue(11, 5);
      sample.AppendValue(29, 5);
      sample.AppendValue(19, 5);
      sample.AppendValue(4, 5);
      sample.AppendValue(43, 5);
      AztecDecoder decoder = new AztecDecoder();
      // With wordSize 8, the 0x01 entry is written as 7 zero bits, any 254 would be written as 127
      // in 7 bits, and every other entry takes 8 bits.
      BitBuffer packed = decoder.PackCodewords(8, new int[] {0xF8, 0x01, 0x75, 0x51, 0xA1, 0xA5,
          0xCC, 0x81, 0xA5, 0xCC, 0x81, 0x84, 0x81, 0x85, 0xE9, 0xD1,
          0x95, 0x8C, 0x81, 0x8D, 0xBD, 0x91, 0x95, 0x51, 0xA1, 0xA5,
          0xCC, 0x81, 0xA5, 0xCC, 0x81, 0x84, 0x81, 0x85, 0xE9, 0xD1,
          0x95, 0x8C, 0x81, 0x8D, 0xBD, 0x91, 0x95, 0x51, 0xA1, 0xA5,
          0xCC, 0x81, 0xA5, 0xCC, 0x81, 0x84, 0x81, 0x85, 0xE9, 0xD1,
          0x95, 0x8C, 0x81, 0x8D, 0xBD, 0x91, 0x97}); 
      var decoded = decoder.ReadCodewords(8, packed, 0, false, ModeUpper, false, false);
      byte[] bytes = new byte[(decoded.GetLength(0))];
      for (int i = 0; i < decoded.GetLength(0); i++) {
        bytes[i] = (byte)decoded[i];
        if (!(bytes[i] >= 0)) bytes[i] = (byte)(bytes[i] + 256);
      }
    }
  }
}
