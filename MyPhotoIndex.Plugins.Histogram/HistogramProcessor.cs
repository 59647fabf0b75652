/*
 * Counts how many pixels fall on each of 256 levels, using either the mean of the three channels
 * or a single red, green or blue channel, and renders those counts as a bar chart bitmap. Call
 * setImage first to store a clone of the source. CalculateHistogram then fills the counts and
 * passes them to drawHistogram, which returns a new image owned by the caller. Dispose releases
 * the clone. Pixels are read and written through pointers into LockBits buffers in 24-bit format.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System;

namespace MyPhotoIndex.Plugins.Histogram
{
    public enum HistogramType
    {
        Luminosity,
        Red,
        Green,
        Blue
    };

    public class HistogramProcessor : IDisposable
    {
        /// <summary>
        /// Null until setImage runs, so CalculateHistogram, getImage and Dispose all need setImage
        /// first.
        /// </summary>
        private Bitmap bmpimg;

        /// <summary>
        /// Releases the clone that setImage made.
        /// </summary>
        public void Dispose()
        {
            bmpimg.Dispose();
        }

        public void setImage(System.Drawing.Image bmp)
        {
            bmpimg = (Bitmap)bmp.Clone();
        }

        public Bitmap getImage()
        {
            return (Bitmap)bmpimg.Clone();
        }
        //Unsafe method. Calculates the Histogram
        public unsafe Image CalculateHistogram(HistogramType histogramType)
        {
            // Locking as Format24bppRgb gives 3 bytes per pixel, stored in blue, green, red order,
            // whatever the source format; that is why red is pixel[2].
            BitmapData imageData =
               bmpimg.LockBits(new Rectangle(0, 0, bmpimg.Width, bmpimg.Height),
                                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            byte* pixel = (byte*)(void*)imageData.Scan0;

            // width of padding
            int mPadding = imageData.Stride - imageData.Width * 3;

            // One bucket per byte value; each computed level is a byte or the mean of three bytes,
            // so it always falls in 0 to 255.
            int[] histogram = new int[256];

            for (int y = 0; y < imageData.Height; ++y)
            {
                for (int x = 0; x < imageData.Width; ++x, pixel += 3)
                {
                    // build histogram
                    int graypixel = 0;
                    switch (histogramType)
                    {
                        case HistogramType.Luminosity:
                            // The luminosity level is a plain mean, with integer division
                            // truncating; for example, 10, 20 and 31 sum to 61, and 61 / 3 gives
                            // 20.
                            graypixel = pixel[0] + pixel[1] + pixel[2];
                            graypixel /= 3;
                            break;
                        case HistogramType.Red:
                            graypixel = pixel[2];
                            break;
                        case HistogramType.Green:
                            graypixel = pixel[1];
                            break;
                        case HistogramType.Blue:
                            graypixel = pixel[0];
                            break;
                    }
                    ++histogram[graypixel];
                }
                // Skips the padding bytes after the last pixel of a row; for example, 101 pixels
                // use 303 bytes, and a stride of 304 leaves 1 byte to skip.
                pixel += mPadding;
            }

            bmpimg.UnlockBits(imageData);

            return drawHistogram(histogram, histogramType);
        }
        //Unsafe method. Draws the histogram based on the calculated data.
        public unsafe Image drawHistogram(int[] histogram, HistogramType histogramType)
        {
            // The chart is 266 by 310 pixels: 256 one-pixel columns with a 5-pixel margin on each
            // side, and up to 300 rows of bar height.
            Bitmap histoimg = new Bitmap(histogram.Length + (10), 310);
            BitmapData HisImageData =
               histoimg.LockBits(new Rectangle(0, 0, histoimg.Width, histoimg.Height),
                                    ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            //Padding at end of a scan line
            int hisPadding = HisImageData.Stride - HisImageData.Width * 3;

            byte* histopixel = (byte*)(void*)HisImageData.Scan0;
            // First paints the whole bitmap white, row by row, stepping over each row's padding.
            for (int y = 0; y < HisImageData.Height; ++y)
            {
                for (int x = 0; x < HisImageData.Width; ++x)
                {
                    //colour picture white
                    histopixel[0] = histopixel[1] = histopixel[2] = 255;
                    histopixel += 3;
                }//for

                histopixel += hisPadding;
            }//for


            //find the max peak from the histogram
            int MaxPeak = 0;
            for (int i = 0; i < histogram.Length; i++)
            {
                MaxPeak = Math.Max(MaxPeak, histogram[i]);
            }

            byte blueBGRvalue = 0;
            byte greenBGRvalue = 0;
            byte redBGRvalue = 0;
            // Luminosity leaves all three values at zero, so its bars are black; each channel type
            // draws its bars in that pure colour.
            switch (histogramType)
            {
                case HistogramType.Red:
                    redBGRvalue = 255;
                    break;
                case HistogramType.Green:
                    greenBGRvalue = 255;
                    break;
                case HistogramType.Blue:
                    blueBGRvalue = 255;
                    break;
            }

            for (int i = 0; i < histogram.Length; i++)
            {

                histopixel = (byte*)(void*)HisImageData.Scan0;
                // Starts at row Height - 5, which is 305, so every bar grows upward from 5 rows
                // above the bottom edge.
                histopixel += HisImageData.Stride * (HisImageData.Height - 5);
                // The column for level i is x = i + 5, inside the left margin.
                histopixel += (i + 5) * 3;
                // Heights are scaled so the tallest bucket gets 300 rows; for example, a count of
                // 250 with a peak of 1000 gives 75 rows, and any count below 1/300 of the peak
                // truncates to no bar.
                int maxvalue = (int)(((double)histogram[i] / MaxPeak) * 300.0);
                for (int y = 0; y < maxvalue; ++y)
                {
                    //Colour histogram bar
                    histopixel[0] = blueBGRvalue;
                    histopixel[1] = greenBGRvalue;
                    histopixel[2] = redBGRvalue;
                    // Subtracting one stride moves up one row, so the tallest bar ends at row 6.
                    histopixel -= HisImageData.Stride;

                }//for
            }//for

            histoimg.UnlockBits(HisImageData);

            // The caller owns the returned bitmap and must dispose it.
            return histoimg;
        }
    }
}
