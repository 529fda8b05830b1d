using SELTANIA.Vision.Aztec;
namespace Aztec {
  public class TimeRange {
    public f Start;
    public f End;
    private double duration = 0;
    private double weekCount = 0;
    public TimeRange(f start, f end, double length) {
      Start = start;
      End = end;
      duration = length;
      weekCount = end.B() / (24 * 7);
    }
    public double GetDuration() {
      return duration;
    }
    public f GetStart() {
      return Start;
    }
    public void SetStart(f start) {
      Start = start;
    }
    public f GetEnd() {
      return End;
    }
    public void SetEnd(f end) {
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
