namespace Aztec {
  public class H {
    private System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();
    public int A() {
      return items.Count;
    }
    public object A(int index) {
      return items[index];
    }
    public void A(object item) {
      items.Add(item);
    }
    public void RemoveAt(int index) {
      items.RemoveAt(index);
    }
  }
}
