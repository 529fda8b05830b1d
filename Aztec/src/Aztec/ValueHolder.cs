/*
 * Wraps one TimeRange reference, which the constructor sets and GetValue and SetValue read and
 * replace.
 */
using SELTANIA.Vision.Aztec;
namespace Aztec {
  public class ValueHolder {
    private TimeRange value;
    public ValueHolder(TimeRange range) {
      value = range;
    }
    public TimeRange GetValue() {
      return value;
    }
    public void SetValue(TimeRange range) {
      value = range;
    }
  }
}
