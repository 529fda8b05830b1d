/*
 * Runs the sample program in a chosen directory with its console output captured, and splits that
 * output into one chunk per scanned file. The working directory, the console and the applyContrast
 * property are process-wide, so Run restores them in finally even when the sample throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SELTANIA.Vision.Util;
using Xunit;

public class SampleTests
{
    /// <summary>
    /// Runs the sample in dir and returns what it printed for each file it scanned.
    /// </summary>
    static Dictionary<string, string> Run(string dir, params string[] args)
    {
        string cwd = Directory.GetCurrentDirectory();
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        try
        {
            Directory.SetCurrentDirectory(dir);
            Console.SetOut(output);
            AztecSample.Main(args);
        }
        finally
        {
            Console.SetOut(console);
            Directory.SetCurrentDirectory(cwd);
            SystemProperties.setProperty("applyContrast", "0");
        }
        Dictionary<string, string> scans = new Dictionary<string, string>();
        // Each chunk's key is its text up to the first newline, which the lookups expect to be the
        // file name printed after "Scanning File: ".
        foreach (string scan in output.ToString().Split(new[] { "Scanning File: " }, StringSplitOptions.None))
            scans[scan.Substring(0, scan.IndexOf('\n'))] = scan;
        return scans;
    }

    [Fact]
    public void SamplePrintsTheTextOfEachImage()
    {
        Dictionary<string, string> scans = Run(Files.SampleDir);
        Assert.Equal(10, scans.Count);
        foreach (KeyValuePair<string, string> image in Files.Texts)
        {
            // The low-contrast image is expected to fail without the contrast argument, which the
            // last assertion checks.
            if (image.Key == "aztec10.png") continue;
            string[] found = scans[image.Key].Split(new[] { "Barcode  found " }, StringSplitOptions.None);
            // Exactly two parts means exactly one barcode was reported for the image.
            Assert.Equal(2, found.Length);
            Files.AssertText(image.Value, found[1]);
        }
        Assert.Contains("*** NO BARCODE FOUND ***", scans["aztec10.png"]);
    }

    [Fact]
    public void ContrastArgumentMakesTheLowContrastImageRead()
    {
        // The contrast setting is passed as a key=value argument.
        Files.AssertText("Low contrast", Run(Files.SampleDir, "applyContrast=1")["aztec10.png"].Split(new[] { "Barcode  found " }, StringSplitOptions.None)[1]);
    }

    [Fact]
    public void SampleReportsMissingAndUnreadableFilesAndScansTheRest()
    {
        // In this directory aztec1.png is missing, aztec2.png holds text and aztec10.png is a real
        // picture, and each file must still get its own report.
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(Path.Combine(dir, "azimages"));
        File.WriteAllText(Path.Combine(dir, "azimages", "aztec2.png"), "not a picture");
        File.Copy(Path.Combine(Files.SampleDir, "azimages", "aztec10.png"), Path.Combine(dir, "azimages", "aztec10.png"));
        Dictionary<string, string> scans = Run(dir);
        Assert.Contains(Path.Combine("azimages", "aztec1.png"), scans["aztec1.png"]);
        Assert.Contains("loadImage", scans["aztec2.png"]);
        Assert.Contains("*** NO BARCODE FOUND ***", scans["aztec10.png"]);
    }
}
