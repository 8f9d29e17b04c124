/*
 * Gives the look of transparency by copying the matching part of a shared background bitmap behind
 * the box. The copy is taken from the box location plus an offset, and the image is drawn over it.
 * SetOffset changes the offset and repaints only once a first paint has happened.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ImageLib;
using Misc.GUI;

namespace OverviewControlsLib
{
	public class TransPictureBox : PictureBox
	{
		private int _OffsetX;
		private int _OffsetY;
		private bool _IsPainted;

		public void SetOffset(int x, int y)
		{
			this.SetStyle(
				ControlStyles.UserPaint |
				ControlStyles.Opaque |
				ControlStyles.AllPaintingInWmPaint,
				true);

			_OffsetX = x;
			_OffsetY = y;

			if (_IsPainted) Invalidate();
		}

		public TransPictureBox()
		{
			_OffsetX = 0;
			_OffsetY = 0;
			_IsPainted = false;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			IntPtr ipSourceDC = e.Graphics.GetHdc();
			IntPtr ipMemDC = GDI.CreateCompatibleDC(ipSourceDC);
			// The old selection is kept so it can be put back before the memory DC is deleted.
			IntPtr ipOldBitmap = GDI.SelectObject(ipMemDC, ImageLib.Bitmaps.hUniversal_Background);

			// The source origin is the location plus the offset. For example, a box at (100,50)
			// with offset (10,0) copies from background point (110,50).
			GDI.BitBlt(ipSourceDC, 0, 0, this.Width, this.Height, ipMemDC, this.Location.X + _OffsetX, this.Location.Y + _OffsetY, GDI.TernaryRasterOperations.SRCCOPY);

			GDI.SelectObject(ipMemDC, ipOldBitmap);
			GDI.DeleteDC(ipMemDC);
			e.Graphics.ReleaseHdc();

			if (this.Image != null) e.Graphics.DrawImage(this.Image, 0, 0);
			_IsPainted = true;
		}

		protected override void OnPaintBackground(PaintEventArgs e) { }
	}
}
