using System;
using System.Drawing;

namespace SELTANIA.Vision
{
    /// <summary>
    /// Picture held as packed 0xRRGGBB ints in pixels[x, y], plus an optional mark grid for visited
    /// points.
    /// </summary>
    public class RImage
    {
        private bool[,] marks = null;
        /// Бојата во п02,р3,сис10 <code>16777215</code> за бела
        public static int White = 16777215;
        /// Бојата во п02,р3,сис10 <code>0</code> за црна
        public static int Black = 0;

        private int[,] pixels = null;

        private int width = 0;
        private int height = 0;

        private Bitmap source = null;

        public RImage(Bitmap bitmap)
        {

            source = bitmap;
            width = bitmap.Width;
            height = bitmap.Height;

            pixels = new int[width, height];
            System.Drawing.Imaging.BitmapData bd;
            System.Drawing.Rectangle imageRect = new System.Drawing.Rectangle(0, 0, width, height);

            // 32bppArgb is read as it is, with 4 bytes per pixel; every other format is locked as
            // 24bppRgb, 3 bytes per pixel.
            bd = bitmap.LockBits(imageRect, System.Drawing.Imaging.ImageLockMode.ReadOnly, bitmap.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb ? bitmap.PixelFormat : System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            int bpp = 3;

            if (bitmap.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb)
                bpp = 4;


            // The last column and row are never read and stay 0 (black); the getters and setters
            // ignore them as well.
            for (int i = 0; i < width - 1; i++)
                for (int j = 0; j < height - 1; j++)
                    try
                    {
                        // ReadInt32 reads four bytes and keeps the low one; the byte order is
                        // blue, green, red.
                        int  red = System.Runtime.InteropServices.Marshal.ReadInt32(bd.Scan0, bd.Stride * j + i * bpp + 2) & 0x0ff;
                        int  green = System.Runtime.InteropServices.Marshal.ReadInt32(bd.Scan0, bd.Stride * j + i * bpp + 1) & 0x0ff;
                        int  blue = System.Runtime.InteropServices.Marshal.ReadInt32(bd.Scan0, bd.Stride * j + i * bpp + 0) & 0x0ff;


                        pixels[i, j] = (red << 16) | (green << 8) | (blue);

                    }
                    catch (Exception ee)
                    {
                        Console.WriteLine(ee.Message);
                    }

            bitmap.UnlockBits(bd);


        }

        public RImage(int width, int height)
        {
            this.width = width;
            this.height = height;

            pixels = new int[this.width, this.height];
        }

        /// <summary>	 
        /// @return ширина на сликата
        /// </summary>
        public int Width()
        {
            return width;
        }

        /// <summary>	 
        /// @return висина на сликата
        /// </summary>
        public int Height()
        {
            return height;
        }

        /** @return Returns the image. */
        public Bitmap GetSource()
        {
            return source;
        }

        /** Клонира RImage ове до RImage
        * @return RImage
        */

        public RImage Copy()
        {
            Bitmap bitmapTemp = new System.Drawing.Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            Graphics newGraphic = Graphics.FromImage(bitmapTemp);
            newGraphic.FillRectangle(Brushes.White, new Rectangle(0, 0, width, height));
            // The copy's bitmap is the source drawn onto a white 24bpp canvas; its pixels are this
            // image's own, with every change made to them.
            if (source != null)
                newGraphic.DrawImage(source, 0, 0);
            newGraphic.Dispose();
            newGraphic = null;
            RImage copy = new RImage(width, height);
            copy.source = bitmapTemp;
            copy.pixels = (int[,])pixels.Clone();
            return copy;
        }

        /// <summary>
        /// Поставува вредност во матрицата
        /// </summary>
        /// <param name="i"> врска со y</param>
        /// <param name="j">  врска со x</param>
        /// <param name="v">   вредност</param>
        public void SetPixel(int i, int j, int v)
        {
            // Index order is swapped here: i is the second array index and j the first. The last
            // column and row and negative values are silently ignored.
            if (j >= (pixels.GetLength(0) - 1))
                return;
            if (i >= (pixels.GetLength(1) - 1))
                return;
            if (j < 0)
                return;
            if (i < 0)
                return;

            pixels[j, i] = v;
        }

        /// <summary>
        /// Поставува вредност во матрицата
        /// </summary>
        /// <param name="p">координата на матрицата во облик на GridPoint точка</param>
        /// <param name="v">   вредност</param>
        public void SetPixel(global::Aztec.GridPoint p, int v)
        {
            this.SetPixel((int)p.Y, (int)p.X, v);
        }

        /// Го враќа грејскејлот на точката
        /// <param name="x">координата х  на точката; double</param> 
        /// <param name="y">координата у  на точката; double</param> 
        /// <returns><b>грејскејлот</b> во п02,р3,сис10 
        /// </returns>
        public int GetGray(double x, double y)
        {
            // Negative coordinates are mirrored by Abs rather than rejected, and y indexes the
            // first dimension, so it must be below width.
            int col = (int)Math.Abs(x);
            int row = (int)Math.Abs(y);

            int r = (pixels[row, col] & 0x00FF0000) >> 16;
            int g = (pixels[row, col] & 0x0000FF00) >> 8;
            int b = pixels[row, col] & 0x000000FF;

            // Equal-weight average of the three channels, rounded by adding 0.5: (255, 0, 0) gives
            // 85.
            return (int)(r * 0.3333 + g * 0.3333 + b * 0.3333 + 0.5);
        }

        /// Ја враќа вредноста на точката
        /// <param name="p">точката во облик на GridPoint-точка</param> 
        /// <returns><b> вредноста</b> во п02,р3,сис10 
        /// </returns>
        public int GetPixel(global::Aztec.GridPoint p)
        {
            // A null point, such as Neighbor returns off the edge, reads as black.
            if (p == null) return RImage.Black;

            return this.GetPixelRounded(p.Y, p.X);
        }

        /// Ја враќа вредноста на точката
        /// <param name="x">координата х  на точката; double</param> 
        /// <param name="y">координата х  на точката; double</param> 
        /// <returns><b> вредноста</b> во п02,р3,сис10 
        /// </returns>
        public int GetPixelRounded(double x, double y)
        {
            return this.GetPixel((int)Math.Round(x), (int)Math.Round(y));
        }

        /// Ја враќа вредноста на точката
        /// <param name="x">координата х  на точката; int</param> 
        /// <param name="y">координата у  на точката; int</param> 
        /// <returns><b> вредноста</b> во п02,р3,сис10 
        /// </returns>
        public int GetPixel(int x, int y)
        {
            // Out-of-range reads return black, so the image border behaves as a black surround; y
            // is checked against the first dimension.
            if (y >= (pixels.GetLength(0) - 1))
                return RImage.Black;
            if (x >= (pixels.GetLength(1) - 1))
                return RImage.Black;
            if ((x < 0) || (y < 0))
                return RImage.Black;

            return pixels[y, x];
        }

        /// <summary>
        /// Looks for a white pixel with black on one side and white on both sides across it. When
        /// more than 15 of 30 pixels are black in both directions along the line, it paints 10
        /// pixels each way black.
        /// </summary>
        public void ThinStrokes()
        {
            int y;
            int x;


            for (x = 0; x < width; x++)
                for (y = 0; y < height; y++)
                {
                    // Argument order (y, x) is used throughout so the loop runs with GetPixel's
                    // axes swapped.
                    if ((GetPixel(y, x) == RImage.White) && (GetPixel(y - 1, x) == RImage.Black))
                    {
                        bool gore = (GetPixel(y, x + 1) == RImage.White);
                        if (!gore)
                            gore = (GetPixel(y - 1, x + 1) == RImage.White);
                        if (!gore)
                            gore = (GetPixel(y + 1, x + 1) == RImage.White);

                        bool dole = (GetPixel(y, x - 1) == RImage.White);
                        if (!dole)
                            dole = (GetPixel(y - 1, x - 1) == RImage.White);
                        if (!dole)
                            dole = (GetPixel(y + 1, x - 1) == RImage.White);

                        if ((gore) && (dole))
                        {

                            int pr = 0;
                            int br = 0;
                            int i = 0;

                            for (i = 0; i < 30; i++)
                            {
                                if (GetPixel(y - i, x) == RImage.Black) pr = pr + 1; else br = br + 1;
                                // Each scan stops once either count passes 15, so the test at 750
                                // needs a clear black majority on both sides.
                                if (br > 15) break;
                                if (pr > 15) break;

                            }

                            int pr1 = 0;
                            int br1 = 0;
                            int j = 0;

                            for (j = 0; j < 30; j++)
                            {
                                if (GetPixel(y + j, x) == RImage.Black) pr1 = pr1 + 1; else br1 = br1 + 1;
                                if (pr1 > 15) break;
                                if (br1 > 15) break;

                            }

                            if ((pr1 > 15) && (pr > 15))
                                for (int p = 0; p < 10; p++)
                                {
                                    SetPixel(y + p, x, RImage.Black);
                                    SetPixel(y - p, x, RImage.Black);
                                }



                        }
                    }
                }

            return;
        }

        /// <summary>	 
        /// осамена бела точка меѓу црни се брише
        /// </summary>	
        public void RemoveStrayDots()
        {


            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                {
                    // Works in place and in scan order, so a pixel changed earlier affects the
                    // tests of the pixels after it.
                    if (GetPixel(y, x) == RImage.White)
                    {
                        // All eight neighbours must be black; border neighbours read as black, so
                        // a lone white pixel on the edge also turns black.
                        if ((GetPixel(y - 1, x) == RImage.Black) && (GetPixel(y + 1, x) == RImage.Black) && (GetPixel(y, x + 1) == RImage.Black) && (GetPixel(y, x - 1) == RImage.Black) &&
                            (GetPixel(y - 1, x - 1) == RImage.Black) && (GetPixel(y + 1, x + 1) == RImage.Black) && (GetPixel(y - 1, x + 1) == RImage.Black) && (GetPixel(y + 1, x - 1) == RImage.Black))

                            SetPixel(y, x, RImage.Black);


                    }
                }

        }

        /// <summary>	 
        /// осамена црна точка меѓу бели се брише
        /// </summary>	
        public void FillHoles()
        {

            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                {
                    if (GetPixel(y, x) == RImage.Black)
                    {
                        // Border neighbours read as black, so a black pixel on the edge is never
                        // turned white here.
                        if ((GetPixel(y - 1, x) == RImage.White) && (GetPixel(y + 1, x) == RImage.White) && (GetPixel(y, x + 1) == RImage.White) && (GetPixel(y, x - 1) == RImage.White) &&
                            (GetPixel(y - 1, x - 1) == RImage.White) && (GetPixel(y + 1, x + 1) == RImage.White) && (GetPixel(y - 1, x + 1) == RImage.White) && (GetPixel(y + 1, x - 1) == RImage.White))

                            SetPixel(y, x, RImage.White);


                    }
                }

        }

        /// Го враќа црвената компонента на пиксел
        /// <param name="i">x координата на матрицата  во в_шки</param>
        /// <param name="j">y координата  на матрицата во хоризонтален правец</param>
        /// <returns><b>црвена компонента</b> во п02,р3,сис10 
        /// </returns>
        public int GetRed(int i, int j)
        {
            // Direct array access with no bounds check, unlike GetPixel.
            return ((pixels[j, i] & 0x00FF0000) >> 16);
        }

        /// Става црвена компонента на зададениот пиксел(I,J)
        /// <param name="i">x координата на матрицата  во в_шки</param>
        /// <param name="j">y координата  на матрицата во хоризонтален правец</param>
        /// <param name="value">вредноста на црвената компонента во пиксел п02,р3,сис10</param>
        public void SetRed(int i, int j, int value)
        {
            // GetPixel and SetPixel both take the row first, so the colour is read and written
            // back at the same array cell pixels[j, i].
            int color = GetPixel(i, j);
            // value is not masked; anything above 255 spills into the alpha bits.
            color = (color & 0x0000FFFF) | (value << 16);
            SetPixel(i, j, color);
        }

        /// Го враќа зелената компонента на пиксел
        /// <param name="i">x координата на матрицата  во в_шки</param>
        /// <param name="j">y координата  на матрицата во хоризонтален правец</param>
        /// <returns><b>зелена компонента</b>во п02,р3,сис10 
        /// </returns>
        public int GetGreen(int i, int j)
        {
            return ((pixels[j, i] & 0x0000FF00) >> 8);
        }

        /// Става зелена компонента на зададениот пиксел(I,J)
        /// <param name="i">x координата на матрицата  во в_шки</param>
        /// <param name="j">y координата  на матрицата во хоризонтален правец</param>
        /// <param name="value">вредноста на зелената компонента во пиксел п02,р3,сис10</param>
        public void SetGreen(int i, int j, int value)
        {
            int color = GetPixel(i, j);
            color = (color & 0x00FF00FF) | (value << 8);
            SetPixel(i, j, color);
        }

        /// Го враќа плавата компонента на пиксел
        /// <param name="i">x координата на матрицата  во в_шки</param>
        /// <param name="j">y координата  на матрицата во хоризонтален правец</param>
        /// <returns><b>плава компонента</b> во п02,р3,сис10 
        /// </returns>
        public int GetBlue(int i, int j)
        {
            return (pixels[j, i] & 0x000000FF);
        }

        /// Става плава компонента на зададениот пиксел(I,J)
        /// <param name="i">x координата на матрицата  во в_шки</param>
        /// <param name="j">y координата  на матрицата во хоризонтален правец</param>
        /// <param name="value">Вредноста на плавата компонента во пиксел п02,р3,сис10</param>
        public void SetBlue(int i, int j, int value)
        {
            int color = GetPixel(i, j);
            color = (color & 0x00FFFF00) | value;
            SetPixel(i, j, color);
        }

        public void ResetMarks()
        {
            // Marks must be reset before MarkPoint or IsMarked is used; until then marks is null
            // and they throw.
            marks = new bool[width, height];
        }

        public void MarkPoint(global::Aztec.GridPoint p)
        {
            // First index is p.X and second p.Y, matching the axes that Neighbor steps in.
            marks[(int)p.X, (int)p.Y] = true;
        }

        public void Mark(int i, int j)
        {
            marks[i, j] = true;
        }

        public bool IsMarked(global::Aztec.GridPoint p)
        {
            return marks[(int)p.X, (int)p.Y];
        }
        public bool IsMarked(int x, int y)
        {
            return marks[x, y];
        }

        public bool HasLightNeighbor(global::Aztec.GridPoint p)
        {

            // True if any of the four direct neighbours (directions 1, 3, 5, 7) is black, and also
            // true at the edge, since a missing neighbour is null and reads black.
            if (this.GetPixel(this.Neighbor(p, 1)) == RImage.Black)

                return true;

            if (this.GetPixel(this.Neighbor(p, 3)) == RImage.Black)

                return true;

            if (this.GetPixel(this.Neighbor(p, 5)) == RImage.Black)

                return true;

            if (this.GetPixel(this.Neighbor(p, 7)) == RImage.Black)

                return true;

            return false;
        }

        /// <summary>
        /// Го враќа Ипсилон од точката p од насока
        /// </summary>
        /// <param name="p"> точка</param> 
        /// <param name="n">насока во п02,р3,сис08</param>
        /// <returns>IPsilon</returns>
        public global::Aztec.GridPoint Neighbor(global::Aztec.GridPoint p, int n)
        {
            // Directions 1..8 run around the point starting at +X; a step that would leave the
            // image returns null instead.
            if (n == 1)
                if (p.X < this.Width() - 1)
                    return new global::Aztec.GridPoint(p.X + 1, p.Y);

            if (n == 8)
                if ((p.X < this.Width() - 1) && (p.Y > 0))
                    return new global::Aztec.GridPoint(p.X + 1, p.Y - 1);

            if (n == 7)
                if (p.Y > 0)
                    return new global::Aztec.GridPoint(p.X, p.Y - 1);

            if (n == 6)
                if ((p.X > 0) && (p.Y > 0))
                    return new global::Aztec.GridPoint(p.X - 1, p.Y - 1);

            if (n == 5)
                if (p.X > 0)
                    return new global::Aztec.GridPoint(p.X - 1, p.Y);

            if (n == 4)
                if ((p.X > 0) && (p.Y < Height() - 1))
                    return new global::Aztec.GridPoint(p.X - 1, p.Y + 1);

            if (n == 3)
                if (p.Y < Height() - 1)
                    return new global::Aztec.GridPoint(p.X, p.Y + 1);

            if (n == 2)
                if ((p.Y < Height() - 1) && (p.X < this.Width() - 1))
                    return new global::Aztec.GridPoint(p.X + 1, p.Y + 1);

            return null;
        }
    }
}
