using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace DefectDB
{
  public class GrayscaleCameraSensorData : CameraSensorData
  {
		protected GrayscaleCameraSensorData(CameraSensorData baseData, Bitmap bmp)
			: base(baseData._MetaData, bmp)
		{
		}

		public static unsafe GrayscaleCameraSensorData Create(IntPtr buffer, int nSizeBuffer_bytes)
		{
			CameraSensorData baseData = CameraSensorData.Create(buffer, nSizeBuffer_bytes);
			int width = baseData._MetaData.PixelsPerScanLine;
			int height = baseData._MetaData.NumberOfScanLines;
			int nMetaDataSize_bytes = System.Runtime.InteropServices.Marshal.SizeOf(baseData._MetaData);

			//	init bitmap metadata
			bool invertImage = height < 0;
			int step = 1;
			if (invertImage)
			{
				height = -height;
				step = -1;
			}

			// The sum is computed in long so that a large width times height cannot overflow
			// before it is compared with the buffer size.
			if (width < 0 || height < 0 ||
				(long)nMetaDataSize_bytes + (long)width * height > nSizeBuffer_bytes)
				throw new ArgumentException("The buffer is too small for the image described by its metadata", "nSizeBuffer_bytes");

			//> create grayscale bmp
			//
			Bitmap bmp = new Bitmap(width, height, PixelFormat.Format8bppIndexed);

			//> create the palette
			//
			ColorPalette palette = bmp.Palette;

			// Builds a linear grey ramp, so pixel value n is shown as RGB(n, n, n).
			for (int i = 0; i < palette.Entries.Length; i++)
				palette.Entries[i] = Color.FromArgb(i, i, i);

			bmp.Palette = palette;

			//> Copy the image
			//
			BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, width, height),
				ImageLockMode.WriteOnly,
				PixelFormat.Format8bppIndexed);

			bmpData.Width = width;
			bmpData.Height = height;

			//> Copy the sensor data into the panel
			//
			byte* pDst = (byte*)(bmpData.Scan0.ToPointer());
			byte* pSrc = (byte*)(buffer.ToPointer()) + nMetaDataSize_bytes;

			// The sensor's rows of width bytes follow the metadata; the bitmap's rows are
			// bmpData.Stride bytes apart (padded to four bytes).
			for (int y = 0; y < height; y++)
			{
				byte* p = pDst + y * bmpData.Stride;
				for (int x = 0; x < width; x++)
					*p++ = *pSrc++;
			}

			bmp.UnlockBits(bmpData);

			return new GrayscaleCameraSensorData(baseData, bmp);
		}
  }
}
