using System.Collections.Generic;
using System.Drawing;
using System.IO;
using SELTANIA.Vision;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Files
{
    public static readonly string SampleDir = FindSampleDir();

    /// <summary>
    /// What each sample image holds (see azimages/make-images.sh).
    /// </summary>
    public static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
    {
        { "aztec1.png", "HELLO WORLD" },
        { "aztec2.png", "Hello World 2026, 12345" },
        { "aztec4.png", "http://www.example.com/aztec?id=42&lang=en" },
        { "aztec5.png", "Name:\tAztec\r\nMail: info@example.com ~ ^_^ \\ |" },
        { "aztec6.png", "Full range, two layers" },
        { "aztec7.png", "The reference grid crosses this full-range symbol of six layers: it holds upper and lower case, digits 0123456789 and punctuation (like this)!" },
        { "aztec8.png", "Caf\u00e9 M\u00fcller: 3\u00bd Gr\u00f6\u00dfen" },
        { "aztec9.png", "Turned symbol 30" },
        { "aztec10.png", "Low contrast" },
    };

    static string FindSampleDir()
    {
        string dir = System.AppDomain.CurrentDomain.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "AztecSample"))) dir = Path.GetDirectoryName(dir);
        return Path.Combine(dir, "AztecSample");
    }

    /// <summary>
    /// A sample image, loaded as the sample program loads it.
    /// </summary>
    public static RImage Image(string name)
    {
        return new RImage((Bitmap)new AztecSample().loadImage(Path.Combine(SampleDir, "azimages", name)));
    }

    /// <summary>
    /// The trial limitation may replace the first three values by capitals, so only what follows
    /// them is compared.
    /// </summary>
    public static void AssertText(string expected, string found)
    {
        Xunit.Assert.StartsWith(expected.Substring(3) + " (x=", found.Substring(3));
    }
}
