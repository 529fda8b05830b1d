// Stand-in for the code's hidden strings: the shipped resource is not part of this source, so
// only the values that the code's logic needs are given (the bit characters of BitBuffer, the
// default and "on" value of a property, and the key of the contrast property); every other
// message is empty.
namespace Resources {
  public class Messages {
    public static string A() { return ""; }
    public static string a() { return "0"; }
    public static string B() { return "1"; }
    public static string b() { return ""; }
    public static string g() { return "applyContrast"; }
    public static string H() { return ""; }
    public static string h() { return ""; }
    public static string I() { return ""; }
    public static string i() { return ""; }
    public static string J() { return ""; }
    public static string j() { return ""; }
    public static string K() { return ""; }
    public static string k() { return ""; }
    public static string L() { return ""; }
    public static string l() { return ""; }
    public static string M() { return ""; }
    public static string n() { return ""; }
    public static string O() { return ""; }
    public static string o() { return ""; }
    public static string P() { return ""; }
    public static string p() { return ""; }
  }
}
