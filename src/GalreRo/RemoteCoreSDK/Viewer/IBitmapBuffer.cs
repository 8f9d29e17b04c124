/*
 * Defines a pixel buffer that callers reach through a raw IntPtr. It reports its dimensions and a
 * changed flag. SetProperties sizes the buffer, WritePixels copies a rectangle in from a source
 * pointer, and CopyPixels copies pixels out to a destination pointer.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace GalreRo.RemoteCoreSDK.Viewer
{
	public interface IBitmapBuffer : IDisposable
	{
		IntPtr Buffer { get; }
		int Width { get; }
		int Lenght { get; }
		int Height { get; }
		bool IsChanged { get; }

		/// <summary>
		/// Prefer the int overload, which takes bits per pixel directly instead of a PixelFormat.
		/// </summary>
		[Obsolete("Use 'SetProperties(int width, int height, int bitsPerPixel)' instead.")]
		void SetProperties(int width, int height, PixelFormat format);

		void SetProperties(int width, int height, int bitsPerPixel);

		void WritePixels(Rectangle rectangle, IntPtr sourceBuffer);

		void CopyPixels(Rectangle rectangle, IntPtr destBuffer);

		Rectangle CopyPixels(IntPtr destBuffer);
	}
}
