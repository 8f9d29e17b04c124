/*
 * Recolours two-colour palette stencils and converts raw sensor frames into 32-bit bitmaps. A
 * stencil is cloned, its palette entries matching a fore and a back colour are replaced, and the
 * clone is converted to the target pixel format when the formats differ. Raw data goes through
 * Convert, which checks for a 32-bit target and then dispatches on the sensor data type. Grayscale
 * data is expanded by GrayscaleConverter, and Bayer data is demosaiced by BayerConverter, after
 * which its alpha bytes are forced to 255. The Bitmap overload of Convert first copies the source
 * into a packed, pinned buffer so that the pointer overload can read it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Misc.Imaging.ImageFormatConverters
{
    public class BitmapConverter
    {
        public static Bitmap MakeImageFromStencil(Bitmap bmpStencil, Color foreColor)
        {
            // Shorthand for a black-on-white stencil: black becomes foreColor, white becomes
            // transparent, and the result is 32bpp ARGB so that the transparency survives.
            return MakeImageFromStencil(
                bmpStencil, 
                Color.Black, Color.White, 
                foreColor, Color.Transparent, PixelFormat.Format32bppArgb);
        }

        public static Bitmap MakeImageFromStencil(
            Bitmap bmpStencil,
            Color stencilForeColor,
            Color stencilBackColor,
            Color targetForeColor,
            Color targetBackColor,
            PixelFormat targetFormat)
        {
            // The caller's stencil is never modified, because all edits go to this clone, which
            // the caller owns.
            Bitmap bmpTarget = (Bitmap)bmpStencil.Clone();
            
            //
            // Find the colors in the palette that need to be swapped out.
            //
            int foreColorIdx = -1;
            int backColorIdx = -1;
            // Masking with 0xFFFFFF drops the alpha byte, so palette entries are matched on RGB
            // alone.
            int stencilBackColorARGB = stencilBackColor.ToArgb() & 0xFFFFFF;
            int stencilForeColorARGB = stencilForeColor.ToArgb() & 0xFFFFFF;
            ColorPalette palette = bmpTarget.Palette;
            // For a non-indexed bitmap the palette has no entries, so nothing is swapped. When
            // several entries match, the last one wins.
            for (int idx = 0; idx < bmpStencil.Palette.Entries.Length; idx++)
            {
                Color color = bmpStencil.Palette.Entries[idx];
                int colorARGB = color.ToArgb() & 0xFFFFFF;
                if (colorARGB == stencilForeColorARGB)
                {
                    foreColorIdx = idx;
                }
                else if (colorARGB == stencilBackColorARGB)
                {
                    backColorIdx = idx;
                }
            }
            
            //
            // .. and swap them.
            //
            if (foreColorIdx >= 0)
            {
                palette.Entries[foreColorIdx] = targetForeColor;
            }
            if (backColorIdx >= 0)
            {
                palette.Entries[backColorIdx] = targetBackColor;
            }
            // Edits are assigned back to the bitmap, because changing the entries of the fetched
            // palette object alone does not recolour it.
            bmpTarget.Palette = palette;

            //
            // If the target format is not what the bmpTarget pixel format is then
            // we need to make the conversion.  This is something for e.g., if we are going
            // to draw on the image with a transparent back-ground.
            //
            if (targetFormat != bmpTarget.PixelFormat)
            {
                //
                // Use its Clone() function to make the format conversion.
                //
                Bitmap bmpConvTrg = bmpTarget.Clone(new Rectangle(Point.Empty, bmpTarget.Size), targetFormat);
                // The intermediate clone is released here, because only the converted copy is
                // returned.
                bmpTarget.Dispose();

                bmpTarget = bmpConvTrg;
            }

            return bmpTarget;

        }

        /// <summary>
        /// ORs the alpha byte into the top byte of every 32-bit word in the locked area, stride
        /// padding included. For example, alpha 255 gives the mask 0xFF000000. Existing alpha bits
        /// are never cleared.
        /// </summary>
        static unsafe void MergeAlphaField(BitmapData bmd, byte alpha)
        {
            int totalSize = bmd.Stride * bmd.Height;

            int noPixels = totalSize / 4; // 4 bytes per pixel
            uint* iptr = (uint*)bmd.Scan0;

            uint A = (uint)(alpha << 24) & 0xff000000;
            for (int x = 0; x < noPixels; x++)
            {
                *iptr++ |= A;
            }
        }

        public static void Convert(
            Misc.Intellispec.SensorDataType srcDataType,
            Misc.Intellispec.PixelEncodingTypes srcEncodingType,
            Bitmap bmpSrc, Bitmap bmpTarget)
        {
            // The source stays locked until the end of the method and is unlocked only after the
            // conversion has returned.
            BitmapData bmd = bmpSrc.LockBits(new Rectangle(Point.Empty, bmpSrc.Size), ImageLockMode.ReadOnly, bmpSrc.PixelFormat);

            // The converters expect packed rows, so the rows are copied without their stride padding.
            int rowBytes = (bmd.Width * Image.GetPixelFormatSize(bmd.PixelFormat) + 7) / 8;
            byte[] packed = new byte[rowBytes * bmd.Height];
            for (int y = 0; y < bmd.Height; y++)
            {
                Marshal.Copy(bmd.Scan0 + y * bmd.Stride, packed, y * rowBytes, rowBytes);
            }
            // Pinning keeps the managed buffer at a fixed address while the pointer overload reads
            // through it. The finally block releases the pin even if the conversion throws.
            GCHandle hPacked = GCHandle.Alloc(packed, GCHandleType.Pinned);
            try
            {
                Convert(srcDataType, srcEncodingType, hPacked.AddrOfPinnedObject(), bmpTarget);
            }
            finally
            {
                hPacked.Free();
            }

             bmpSrc.UnlockBits(bmd);
        }


        public static unsafe void Convert(
            Misc.Intellispec.SensorDataType srcDataType,
            Misc.Intellispec.PixelEncodingTypes pixelEncodingType,
            IntPtr pSrcImageData, 
            Bitmap bmpTarget)
        {
            // Every converter writes 4 bytes per pixel, so any target format other than these
            // three is rejected before anything is written.
            bool isTargetCompatible = bmpTarget.PixelFormat == PixelFormat.Format32bppArgb
                || bmpTarget.PixelFormat == PixelFormat.Format32bppPArgb
                || bmpTarget.PixelFormat == PixelFormat.Format32bppRgb;
            if (!isTargetCompatible)
            {
                throw new System.ArgumentException("The target bitmap must have a 32 bit pixel format");
            }

            switch (srcDataType)
            {
                case Misc.Intellispec.SensorDataType.eGrayscale:
                    {
                        GrayscaleConverter.Convert8bitGrayscaleTo32bpp(pSrcImageData, bmpTarget);
                        break;
                    }
                case Misc.Intellispec.SensorDataType.eColorBayer:
                    {
                        BitmapData bmdTarget = bmpTarget.LockBits(
                            new Rectangle(0, 0, bmpTarget.Width, bmpTarget.Height),
                            ImageLockMode.WriteOnly,
                            bmpTarget.PixelFormat);

                        // The final flag selects the BGGR pattern when the encoding type is BGGR;
                        // any other encoding type passes false.
                        BayerConverter.ConvertLargeBayer32(
                            (byte*)(pSrcImageData.ToPointer()),
                            (uint*)bmdTarget.Scan0,
                            bmpTarget.Width, bmpTarget.Height, pixelEncodingType == Misc.Intellispec.PixelEncodingTypes.BGGR);

                        // Each pixel's alpha is set to opaque after demosaicing, whatever the
                        // Bayer routine left in that byte.
                        MergeAlphaField(bmdTarget, 255);

                        bmpTarget.UnlockBits(bmdTarget);

                        break;
                    }
                default:
                    {
                        // Data types without a case end here, and the exception message is the
                        // enum member's name.
                        throw new NotImplementedException(srcDataType.ToString());
                    }
            }
        }
    }

    public class GrayscaleConverter
    {
        /// <summary>
        /// Reads 8-bit grayscale whose rows are packed at exactly Width bytes apart, and writes
        /// opaque gray pixels into the target. For example, 0x80 becomes 0xFF808080. The target is
        /// locked and unlocked inside this method, so it must not already be locked.
        /// </summary>
        public static unsafe void Convert8bitGrayscaleTo32bpp(
            IntPtr pSrcGrayscaleImage,  
            Bitmap bmpTarget)
        {
            BitmapData bmdTarget = bmpTarget.LockBits(
                new Rectangle(0, 0, bmpTarget.Width, bmpTarget.Height),
                ImageLockMode.WriteOnly,
                bmpTarget.PixelFormat);

            for (int y = 0; y < bmdTarget.Height; y++)
            {
                UInt32* piTarget8Bit = (UInt32*)((byte*)bmdTarget.Scan0 + y * bmdTarget.Stride);
                // The source row offset uses the bitmap width rather than a stride, which matches
                // the packed layout that the Bitmap overload of Convert produces.
                byte* pSrcGrayscaleByteImage = (byte*)(pSrcGrayscaleImage + y * bmpTarget.Width);

                UInt32* piTargetAlign = piTarget8Bit;
                byte* pSrcGrayscaleByteImageAlign = pSrcGrayscaleByteImage;
                for (int x = 0; x < bmpTarget.Width; x++)
                {
                    byte grayscalePixel = *pSrcGrayscaleByteImageAlign++;

                    UInt32 pixelCol = 0;
                    pixelCol |= 0xFF000000;
                    pixelCol |= grayscalePixel;
                    pixelCol |= (UInt32)(grayscalePixel << 8);
                    pixelCol |= (UInt32)(grayscalePixel << 16);

                    *piTargetAlign++ = pixelCol;
                }
            }

            bmpTarget.UnlockBits(bmdTarget);
        }

        /// <summary>
        /// Both BitmapData arguments must already be locked by the caller. Only the overlapping
        /// area is converted, so a size mismatch crops the output instead of overrunning either
        /// buffer.
        /// </summary>
        public static unsafe void Convert32bppTo8BitGrayscale(
            BitmapData bmd32BitImage_src, BitmapData bmd8BitImage_trg)
        {
            BitmapData bmd32 = bmd32BitImage_src;
            BitmapData bmd8 = bmd8BitImage_trg;

            int minHeight = System.Math.Min(bmd32.Height, bmd8.Height);
            int minWidth = System.Math.Min(bmd32.Width, bmd8.Width);
            for (int y = 0; y < minHeight; y++)
            {
                UInt32* pi32Bit = (UInt32*)((byte*)bmd32.Scan0 + y * bmd32.Stride);
                byte* pSrcGB8Bit = (byte*)bmd8.Scan0 + y * bmd8.Stride;

                UInt32* pi32BitAlign = pi32Bit;
                byte* pDstByteAlign = pSrcGB8Bit;
                for (int x = 0; x < minWidth; x++)
                {
                    UInt32 pixVal = *pi32BitAlign++;

                    UInt32 localR = pixVal & 0x0FF;
                    pixVal >>= 8;
                    UInt32 localG = pixVal & 0x0FF;
                    pixVal >>= 8;
                    UInt32 localB = pixVal & 0x0FF;

                    // Averages the three low bytes of each 32-bit word and ignores alpha. For
                    // example, 0xFF102030 gives (0x30+0x20+0x10)/3 = 96/3 = 32.
                    byte grayscalePixel = (byte)((localR + localG + localB) / 3);

                    *pDstByteAlign++ = grayscalePixel;
                }
            }
        }
    }
}
