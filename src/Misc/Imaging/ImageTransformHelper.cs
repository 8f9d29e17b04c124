using System;
using System.Drawing.Imaging;

namespace Misc.Imaging
{
    /// <summary>
    /// Contains helper functions for bitmap transformations.
    /// </summary>
    public static class ImageTransformHelper
    {
        /// <summary>
        /// Returns the bytes per pixel, given the PixelFormat. 
        /// </summary>
        /// <param name="pfmt"></param>
        /// <returns>-1 if unsupported format</returns>
        /// <seealso cref="System.Drawing.Imaging.PixelFormat"/>
        public static int GetBytesPerPixel(PixelFormat pfmt)
        {
            switch(pfmt)
            {
                case PixelFormat.Format16bppRgb555:
                case PixelFormat.Format16bppRgb565:
                case PixelFormat.Format16bppArgb1555:
                case PixelFormat.Format16bppGrayScale:
                    return 2;
                case PixelFormat.Format24bppRgb:
                    return 3;
                case PixelFormat.Format32bppRgb:
                case PixelFormat.Format32bppArgb:
                case PixelFormat.Format32bppPArgb:
                    return 4;
                case PixelFormat.Format48bppRgb:
                    return 6;
                case PixelFormat.Format64bppPArgb:
                case PixelFormat.Format64bppArgb:
                    return 8;
            }
            return -1;
        }

        /// <summary>
        /// Rotates the source by alpha_deg into the target, sampling the source for each target
        /// pixel. Both bitmaps must have the same size and the same bytes per pixel.
        /// </summary>
        public static unsafe void TransformBitmap(BitmapData bmdSrc, BitmapData bmdTrg, 
            double alpha_deg, double CenterX, double CenterY)
        {
            int wSrc = bmdSrc.Width;
            int hSrc = bmdSrc.Height;
            if (wSrc != bmdTrg.Width) throw new ArgumentException("Dimensions of both bitmaps must match.");
            if (hSrc != bmdTrg.Height) throw new ArgumentException("Dimensions of both bitmaps must match.");

            int bppSrc = GetBytesPerPixel(bmdSrc.PixelFormat);
            int bppTrg = GetBytesPerPixel(bmdTrg.PixelFormat);
            if (bppSrc != 4)
                throw new ArgumentException("Unsupported pixel format: " + bmdSrc.PixelFormat);
            if (bppSrc != bppTrg)
                throw new ArgumentException("Bytes per pixel must match.");

            double alpha = alpha_deg * System.Math.PI / 180.0;
            double cos = System.Math.Cos(alpha);
            double sin = System.Math.Sin(alpha);

            // Pixels are read and written as 32-bit ints, so each step moves four bytes whatever
            // the format reports.
            int* pTrg = (int*)bmdTrg.Scan0;
            int* pSrc = (int*)bmdSrc.Scan0;

            int hgt = hSrc;
            int wdt = wSrc;
            // Offsets are measured from the target's integer midpoint; for a 5x4 image that is
            // column 2, row 2.
            int midYSrc = hgt / 2;
            int midXSrc = wdt / 2;

            int* pcT = pTrg;
            int* pcS = pSrc;
            // Bytes of row padding after the last pixel of a target row, e.g. stride 44 with width
            // 10 gives 4.
            int pcTSkip = bmdTrg.Stride - (wdt * 4);
            // Total byte size of the source buffer; no sample offset may reach it.
            int pcSLimit = (bmdSrc.Stride * bmdSrc.Height);
            // The highest byte in the int holds alpha and is forced to fully opaque. The rest of the 24 bits hold the RGB data.
            int opaqueAlpha = unchecked((int)0xFF000000);

            //
            // Do Copy: Pixel by pixel, while rotating around center
            //
            for (int irow = 0; irow < hgt; irow++)
            {
                int y = irow - midYSrc;
                for (int jcol = 0; jcol < wdt; jcol++)
                {
                    bool ok_flag = true;
                    int x = jcol - midXSrc;

                    // Standard 2D rotation of the offset (x, y) by alpha. At 90 degrees, x=3, y=0
                    // gives dx=0, dy=3.
                    double dx = (cos * (double)x - sin * (double)y);
                    double dy = (sin * (double)x + cos * (double)y);

                    // The cast truncates toward zero, so -0.5 becomes 0 and is still taken as
                    // inside.
                    int itr = (int)(dx + CenterX);
                    int jtr = (int)(dy + CenterY);

                    // Only sample positions inside the source width and height are read.
                    ok_flag = (0 <= itr && itr < wdt && 0 <= jtr && jtr < hgt);

                    if (ok_flag)
                    {
                        // This offset uses the source stride but assumes four bytes per pixel.
                        int pcS0 = jtr * bmdSrc.Stride + itr * 4;

                        // A second guard keeps the read within the source buffer even when the
                        // offset falls outside it.
                        if (pcS0 < 0 || pcS0 >= pcSLimit)
                            ok_flag = false; // Don't know why this might happen - but it does - too many times to ignore.
                        else
                            *pcT = pcS[pcS0 / 4] | opaqueAlpha;
                    }

                    // Pixels with no source sample become opaque black.
                    if (!ok_flag)
                        *pcT = opaqueAlpha;

                    pcT++;
                }
                // Get to the next line: skip the padding at the end of the row 
                pcT = (int*)(((byte*)pcT) + pcTSkip);
            }
        }
    }
}
