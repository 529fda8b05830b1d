/*
 * Keeps one process-wide table of string settings, filled by setProperty or from key=value program
 * arguments and read with a fallback; a later value replaces an earlier one.
 */
namespace SELTANIA.Vision.Util {
  public class SystemProperties {
    private static System.Collections.Generic.Dictionary<string, string> properties = new System.Collections.Generic.Dictionary<string, string>();
    /// <summary>
    /// Makes each key=value argument a property; other arguments are left alone.
    /// </summary>
    public static void registerAppArgs(string[] args) {
      foreach (string arg in args) {
        // The key ends at the first '=', so "a=b=c" sets a to "b=c", and an argument starting with
        // '=' is skipped.
        int split = arg.IndexOf('=');
        if (split > 0) setProperty(arg.Substring(0, split), arg.Substring(split + 1));
      }
    }
    public static void setProperty(string key, string value) {
      properties[key] = value;
    }
    public static string getProperty(string key, string defaultValue) {
      string value;
      return properties.TryGetValue(key, out value) ? value : defaultValue;
    }
  }
}
