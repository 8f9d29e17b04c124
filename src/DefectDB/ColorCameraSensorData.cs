using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Misc.Imaging;

namespace DefectDB
{
  public class ColorCameraSensorData : CameraSensorData
  {
		protected ColorCameraSensorData(CameraSensorData baseData, Bitmap bmp)
			: base(baseData._MetaData, bmp)
		{
		}

		/// <summary>
		/// The color data from the camera is Bayer pattern. Translated into color bitmap,
		/// </summary>
		public static unsafe ColorCameraSensorData CreateFromBayer(IntPtr pBuffer, int nSizeBuffer_bytes)
		{
			CameraSensorData baseData = CameraSensorData.Create(pBuffer, nSizeBuffer_bytes);

			int width = baseData._MetaData.PixelsPerScanLine;
			int height = baseData._MetaData.NumberOfScanLines;

			// Any format other than BGGR is passed to the converter as the other Bayer order.
			bool isBayerBGGR = (baseData._MetaData.Format == SDDCameraImageFormat.eCIFColorBayer8BGGR);
			int nMetaDataSize_bytes = System.Runtime.InteropServices.Marshal.SizeOf(baseData._MetaData);

			//-----------------------------------------
			//Decode the bayer data into an RGB image
			//-----------------------------------------

			/// Too complicated - this negative height indicates a flipping thing (like these cameras don't already have
			/// enough weirdness)
			//	init bitmap metadata
			bool invertImage = height < 0;
			int step = 1;
			if (invertImage)
			{
				height = -height;
				step = -1;
			}

			// The check counts one byte per Bayer pixel and uses long arithmetic so the product
			// cannot overflow.
			if (width < 0 || height < 0 ||
				(long)nMetaDataSize_bytes + (long)width * height > nSizeBuffer_bytes)
				throw new ArgumentException("The buffer is too small for the image described by its metadata", "nSizeBuffer_bytes");


			PixelFormat pixelFormat = PixelFormat.Format24bppRgb;
			Bitmap bmp = new Bitmap(width, height, pixelFormat);
			BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, 
	    							      												pixelFormat);
			bmpData.Width = width;
			bmpData.Height = height;

			byte* pDst = (byte*)(void*)bmpData.Scan0;

			byte* pBayer = (byte*)(pBuffer.ToPointer()) + nMetaDataSize_bytes;

			// The converter writes RGB output directly into the locked bitmap memory, in rows of
			// width * 3 + width % 4 bytes (the bitmap's own stride), and the
			// bitmap stays locked until UnlockBits.
			Misc.Imaging.ImageFormatConverters.BayerConverter.ConvertBayer(pBayer, pDst, width, height, isBayerBGGR);

			bmp.UnlockBits(bmpData);


			return new ColorCameraSensorData(baseData, bmp);
		}
  }
}
