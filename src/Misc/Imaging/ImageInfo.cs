using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Misc.Exceptions;

namespace Misc.Imaging
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ImageInfo
	{
		/// <summary>
		/// Written by For and Set; chk rejects any instance whose first field does not hold it.
		/// </summary>
		public const int magicKey = -2091470893;

		/// <summary>
		/// Five 4-byte fields with Pack = 1: magicID plus four image fields, 20 bytes.
		/// </summary>
		public const int _SizeOfType_bytes = 4 * 5;
		private const int alignment_bytes = 4;
		/// <summary>
		/// Rounds up to a multiple of 4; 20 is already aligned so the result is 20, and 22 would
		/// give 24.
		/// </summary>
		public const int _AlignedSizeOfType_bytes = _SizeOfType_bytes + (alignment_bytes - (_SizeOfType_bytes % alignment_bytes)) % alignment_bytes;

		///////////////////////////////////
		// Private header fields.
		private Int32 magicID;

		// Image Information fields.
		public Int32 Width_pixels, Height_pixels, BitsPerPixel, HPadding_bytes;

		///////////////////////////////////
		// These should be class methods..
		private void chk()
		{
			if (!IsValidType())
				throw new InvalidStateException("Instance if not of the expected type");
		}

		/// <summary>
		/// This pretend-method should be called when the type is allocated, undefining the type instance.
		/// </summary>
		public void Undefine()
		{
			Width_pixels = Height_pixels = BitsPerPixel = HPadding_bytes = -1;
		}

		/// <summary>
		/// Check to see if the image info has been defined.
		/// </summary>
		/// <returns></returns>
		private bool IsUndefined()
		{
			// Undefine sets every field to -1, so a negative width alone marks the info undefined.
			return Width_pixels < 0;
		}

		// Returns whether this instance is the expected header type.
		private Boolean IsValidType()
		{
			return magicID == magicKey;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns>True if this object is valid.</returns>
		/// <comments>
		/// The 'Defined' bit should set both the type and content and thus should only be reset at deallocation.
		/// </comments>
		public Boolean IsValid()
		{
			return IsValidType() && !IsUndefined();
		}

		public int GetBytesPerPixel()
		{
			chk();
			// Integer division, so formats under 8 bits per pixel give 0.
			return BitsPerPixel / 8;
		}

		public int GetBytesPerScanLine()
		{
			chk();
			if (IsValid())
				return Width_pixels * GetBytesPerPixel() + HPadding_bytes;
			return -1;
		}

		public int GetSize_bytes()
		{
			chk();
			if (IsValid())
				return GetBytesPerScanLine() * Height_pixels;
			return -1;
		}

		/////////////////////////////////////////////////////////////
		// Static functions

		// Construct an image info from a BitmapData object.
		public static ImageInfo For(BitmapData bmd)
		{
			ImageInfo info = new ImageInfo();
			info.magicID = magicKey;
			info.Width_pixels = bmd.Width;
			info.Height_pixels = bmd.Height;
			int bytesPerPixel = ImageTransformHelper.GetBytesPerPixel(bmd.PixelFormat);
			info.BitsPerPixel = bytesPerPixel * 8;
			// Padding is whatever the stride adds beyond the pixel bytes, e.g. stride 304 minus
			// 100 * 3 gives 4.
			info.HPadding_bytes = bmd.Stride - info.Width_pixels * bytesPerPixel;
			return info;
		}

		private void Set(int width_pixels, int height_pixels, int bitsPerPixel, int hPadding_bytes)
		{
			this.magicID = magicKey;

			Width_pixels = width_pixels;
			Height_pixels = height_pixels;
			BitsPerPixel = bitsPerPixel;
			HPadding_bytes = hPadding_bytes;
		}
	}

	public struct ImageBuffer
	{
		public ImageInfo Info;
		unsafe public void* ImageData;

		unsafe public Boolean IsValid()
		{
			// Both header and data pointer must be set; the struct does not own or free the
			// buffer.
			return Info.IsValid() && ImageData != null;
		}
	}
}
