/*
 * Holds start and end Blobs with a caller-supplied duration, and a week count derived once in the
 * constructor from the end Blob's Area divided by 168 (24 × 7).
 */
using SELTANIA.Vision.Aztec;
namespace Aztec {
  public class TimeRange {
    public Blob Start;
    public Blob End;
    private double duration = 0;
    private double weekCount = 0;
    public TimeRange(Blob start, Blob end, double length) {
      Start = start;
      End = end;
      duration = length;
      // The week count is computed only here, so SetEnd leaves it unchanged; an Area of 336 gives
      // 2.
      weekCount = end.Area() / (24 * 7);
    }
    public double GetDuration() {
      return duration;
    }
    public Blob GetStart() {
      return Start;
    }
    public void SetStart(Blob start) {
      Start = start;
    }
    public Blob GetEnd() {
      return End;
    }
    public void SetEnd(Blob end) {
      End = end;
    }
    public double GetWeekCount() {
      return weekCount;
    }
    public void SetWeekCount(double count) {
      weekCount = count;
    }
  }
}
