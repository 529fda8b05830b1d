/*
 * Drives the shared preview window without a user. A WinForms timer, ticking in the window's
 * message loop while Show runs, captures the panel and presses the button, and that press lets
 * Show return.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Aztec;
using SELTANIA.Vision;
using Xunit;

public class PreviewTests
{
    /// <summary>
    /// Shows the shared preview, and once it is up paints its panel into a picture and presses
    /// its button; returns the picture after Show has returned.
    /// </summary>
    static Bitmap ShowAndPress(System.Action show)
    {
        PreviewForm form = PreviewForm.SharedInstance;
        Bitmap painted = null;
        Timer timer = new Timer { Interval = 300 };
        timer.Tick += (sender, e) =>
        {
            // Stopped first, so the capture and the press happen only once.
            timer.Stop();
            // Relies on the panel being the form's first control and the button its third.
            Control panel = form.Controls[0];
            painted = new Bitmap(panel.Width, panel.Height);
            panel.DrawToBitmap(painted, new Rectangle(0, 0, panel.Width, panel.Height));
            ((Button)form.Controls[2]).PerformClick();
        };
        timer.Start();
        show();
        timer.Dispose();
        return painted;
    }

    [Fact]
    public void PreviewShowsSegmentsAndPointsUntilItsButtonIsPressed()
    {
        RImage image = Files.Image("aztec1.png");
        Bitmap segments = ShowAndPress(() => PreviewForm.SharedInstance.Show(image, new[] { new Segment(2, 50, 55, 50) }, "segments"));
        // The segment runs along y 50 from x 2 to x 55, so x 30 lies on it and the pixel two rows
        // below does not.
        Assert.Equal(Color.Red.ToArgb(), segments.GetPixel(30, 50).ToArgb());
        Assert.NotEqual(Color.Red.ToArgb(), segments.GetPixel(30, 52).ToArgb());
        ArrayList points = new ArrayList();
        points.Add(new GridPoint(10, 12));
        Bitmap dots = ShowAndPress(() => PreviewForm.SharedInstance.Show(image, points, "points"));
        Assert.Equal(Color.Red.ToArgb(), dots.GetPixel(10, 12).ToArgb());
        // The segment from the first call is gone, so each Show draws only what it is given.
        Assert.NotEqual(Color.Red.ToArgb(), dots.GetPixel(30, 50).ToArgb());
    }
}
