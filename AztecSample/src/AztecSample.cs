/*
 * Runs an Aztec barcode reader over a fixed list of images in the azimages folder and prints each
 * result to the console. Main passes the command-line arguments to SystemProperties, then runTests
 * sets area limits and calls scanImage once per file. scanImage loads the file as a 24-bit bitmap,
 * wraps it in an RImage and passes it to a new reader for each file.
 */
using System;
using System.Drawing;
using SELTANIA.Vision;
using SELTANIA.Vision.Util;
using SELTANIA.Vision.Aztec;

public class AztecSample { 

 private string[] testSet = { "aztec1.png", "aztec2.png", "aztec4.png",  "aztec5.png",  "aztec6.png", "aztec7.png",  "aztec8.png",  "aztec9.png", "aztec10.png" };
 /// <summary>
 /// Relative path, so it resolves against the working directory that Main prints.
 /// </summary>
 private String dir = "azimages" + System.IO.Path.DirectorySeparatorChar;
 [STAThreadAttribute()]
 public static void Main(String[] args)
 {
  SELTANIA.Vision.Util.SystemProperties.registerAppArgs(args);
  String cdir = System.IO.Directory.GetCurrentDirectory();
  System.Console.WriteLine(cdir);
  AztecSample sample = new AztecSample();
  try
  {
   sample.runTests();
  }
  catch (Exception ex)
  {
   System.Console.WriteLine(ex.Message);
   System.Console.WriteLine(ex.StackTrace);         
  }
 }
 
 public void runTests()
 {
  SystemProperties.setProperty("minArea","10");
  SystemProperties.setProperty("maxArea","900000");

  for (int i = 0; i < testSet.GetLength(0);i++)
  {
   // Catching per file lets the loop continue past a missing or unreadable image.
   try
   {
    Console.WriteLine("");
    Console.WriteLine("---  ---------------------------");
    Console.WriteLine("Scanning File: "+testSet[i]);
    Console.WriteLine("");
    this.scanImage(testSet[i]);
    Console.WriteLine("------------------------------");
   }
   catch (Exception ex)
   {
    System.Console.WriteLine(ex.Message);
    System.Console.WriteLine(ex.StackTrace);         
   }
  }
 }
 
 public void scanImage(String file)
 {
  Bitmap image = (Bitmap) this.loadImage(dir+file);
  
  AztecCodeReader reader = new AztecCodeReader();

  // Timing brackets RImage construction and the read, not image loading.
  Console.WriteLine("Start "+System.DateTime.Now);

  RImage rimage = new RImage(image);
  AztecData[] datum = reader.read(rimage);
  rimage = null;
  image.Dispose();
  image = null;
  
  Console.WriteLine("End "+System.DateTime.Now);
  
  if (datum.GetLength(0) == 0)Console.WriteLine("*** NO BARCODE FOUND ***");
  for (int i = 0; i < datum.GetLength(0); i++)
  {
   Console.WriteLine("Barcode  found "+datum[i].toString());
  }

 }

 public System.Drawing.Image loadImage(String file)
 {
  System.Drawing.Image testImage = System.Drawing.Image.FromFile(file);
            
  // lets make sure it is a 24 bit per pixel
  System.Drawing.Bitmap tmpImage = new System.Drawing.Bitmap(testImage.Width,testImage.Height,System.Drawing.Imaging.PixelFormat.Format24bppRgb);
  System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(tmpImage);
  // Drawing at the source size copies pixels one to one, and the caller disposes the returned
  // bitmap.
  g.DrawImage(testImage,0,0,testImage.Width,testImage.Height);
  g.Dispose();
  testImage.Dispose();
  return tmpImage;
 }
  
}
