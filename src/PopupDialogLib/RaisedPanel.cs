/*
 * Draws a panel background with a raised edge, tinted by one of five border colors, from cached
 * GDI bitmaps. OnPaint builds the bitmap for the current color on first use. It then copies that
 * bitmap to the screen through a memory DC, only in the areas around visible child controls. A
 * size change clips the panel to a rounded region and frees every cached bitmap, so the next paint
 * rebuilds them at the new size; Dispose frees them as well. Other code can fetch the back-color
 * bitmap handle through IBackground.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Misc;
using Misc.GUI;

namespace PopupDialogLib
{
	public class RaisedPanel : Panel, IBackground {

		#region members

		/// <summary>
		/// Read only when bitmaps are built and when the size changes, so setting it alone neither
		/// repaints nor rebuilds bitmaps already cached.
		/// </summary>
		private	bool m_SmallBorder;

		public enum BorderColor {
			BackColorBorder	= 0,
			RedBorder		= 1,
			YellowBorder	= 2,
			GreenBorder		= 3,
			BlueBorder		= 4,
			// The name a caller uses for the plain border.
			Low				= BackColorBorder,
		};

		/// <summary>
		/// Chooses which cached bitmap OnPaint builds and copies.
		/// </summary>
		private BorderColor m_BorderColor;

		/// <summary>
		/// GDI bitmap handles, one per border color, built lazily in OnPaint and owned by the panel
		/// until FreeBitmaps deletes them; zero means not built yet.
		/// </summary>
		private IntPtr m_hBackColorBackgroundBitmap;
		private IntPtr m_hRedBackgroundBitmap;
		private IntPtr m_hYellowBackgroundBitmap;
		private IntPtr m_hGreenBackgroundBitmap;
		private IntPtr m_hBlueBackgroundBitmap;

		#endregion

		#region properties

		/// <summary><see cref="RaisedEdge.AddEdge"/></summary>
		public bool SmallBorder {
			get {return m_SmallBorder;}
			set {m_SmallBorder=value;}
		}

		public BorderColor Border {
			get {return m_BorderColor;}
			// Invalidates only when the value actually changes, so assigning the same color causes
			// no repaint.
			set {if (m_BorderColor!=value) {m_BorderColor=value; Invalidate();} m_BorderColor=value;}
		}
		#endregion

		#region construct/destruct

		public RaisedPanel() {
			DoubleBuffered = true;

			// Control Styles
			SetStyle(ControlStyles.ContainerControl
				| ControlStyles.UserPaint
				| ControlStyles.Opaque
				| ControlStyles.AllPaintingInWmPaint
				,true);
			m_hBackColorBackgroundBitmap	= IntPtr.Zero;
			m_hRedBackgroundBitmap			= IntPtr.Zero;
			m_hYellowBackgroundBitmap		= IntPtr.Zero;
			m_hGreenBackgroundBitmap		= IntPtr.Zero;
			m_hBlueBackgroundBitmap			= IntPtr.Zero;
			m_SmallBorder					= true;
			m_BorderColor					= BorderColor.BackColorBorder;
		}


		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose(bool disposing) {
			// Runs whatever the disposing flag is, because the cached GDI handles are unmanaged.
			FreeBitmaps();
			base.Dispose (disposing);
		}


		#endregion

		#region ManageBitmap

		/// <summary><see cref="Control.OnPaintBackground"/></summary>
		protected override void OnPaintBackground(PaintEventArgs e) {

		}

		/// <summary><see cref="Control.OnPaint"/></summary>
		protected override void OnPaint (PaintEventArgs e) {

			// Builds the bitmap for the current color only if its handle is still zero. The
			// managed bitmap is filled and turned into a GDI handle. GetObject then reads that
			// handle's pixel pointer, and RaisedEdge draws the edge into those pixels at the
			// current size and SmallBorder setting. The managed Bitmap is disposed afterward,
			// while the handle stays cached.
			switch (m_BorderColor) {
			case BorderColor.BackColorBorder:
				if (m_hBackColorBackgroundBitmap==IntPtr.Zero) {
					using (Bitmap bitmap	= new Bitmap(Width, Height, PixelFormat.Format32bppPArgb))
					using (Graphics g		= Graphics.FromImage(bitmap)) {
						using (var b		= new SolidBrush(BackColor)) {
							g.FillRectangle(b, new Rectangle (0, 0, Width, Height));
						}
						g.GetHdc();
						GDI.BITMAP bmp		= new GDI.BITMAP();
						m_hBackColorBackgroundBitmap=bitmap.GetHbitmap();
						GDI.GetObject(m_hBackColorBackgroundBitmap, GDI.BITMAP._SizeOf, ref bmp);
						RaisedEdge.Instance().AddEdge(bmp.bmBits, Width, Height, m_SmallBorder);

						g.ReleaseHdc();
					}
				}
				break;
			case BorderColor.RedBorder:
				if (m_hRedBackgroundBitmap==IntPtr.Zero) {
					using (Bitmap bitmap	= new Bitmap(Width, Height, PixelFormat.Format32bppPArgb))
					using (Graphics g		= Graphics.FromImage(bitmap)) {
						// When ThemesHelper.Is6i is set, the red border is filled with
						// CommonOrange instead of red.
						if (ThemesHelper.Is6i) {
							using (var b = new SolidBrush(ThemesHelper.CommonOrange)) {
								g.FillRectangle(b, new	Rectangle (0, 0, Width, Height));
							}
						} else {
							g.FillRectangle(Brushes.Red, new Rectangle (0, 0, Width, Height));
						}
						g.GetHdc();
						GDI.BITMAP bmp		= new GDI.BITMAP();
						m_hRedBackgroundBitmap=bitmap.GetHbitmap();
						GDI.GetObject(m_hRedBackgroundBitmap, GDI.BITMAP._SizeOf, ref bmp);
						RaisedEdge.Instance().AddEdge(bmp.bmBits, Width, Height, m_SmallBorder);

						g.ReleaseHdc();
					}
				}
				break;
			case BorderColor.YellowBorder:
				if (m_hYellowBackgroundBitmap==IntPtr.Zero) {
					using (Bitmap bitmap	= new Bitmap(Width, Height, PixelFormat.Format32bppPArgb))
					using (Graphics g		= Graphics.FromImage(bitmap)) {
						g.FillRectangle(Brushes.Yellow, new Rectangle (0, 0, Width, Height));

						g.GetHdc();
						GDI.BITMAP bmp		= new GDI.BITMAP();
						m_hYellowBackgroundBitmap=bitmap.GetHbitmap();
						GDI.GetObject(m_hYellowBackgroundBitmap, GDI.BITMAP._SizeOf, ref bmp);
						RaisedEdge.Instance().AddEdge(bmp.bmBits, Width, Height, m_SmallBorder);

						g.ReleaseHdc();
					}
				}
				break;
			case BorderColor.GreenBorder:
				if (m_hGreenBackgroundBitmap==IntPtr.Zero) {
					using (Bitmap bitmap	= new Bitmap(Width, Height, PixelFormat.Format32bppPArgb))
					using (Graphics g		= Graphics.FromImage(bitmap)) {
						g.FillRectangle(Brushes.Green, new Rectangle (0, 0, Width, Height));

						g.GetHdc();
						GDI.BITMAP bmp		= new GDI.BITMAP();
						m_hGreenBackgroundBitmap=bitmap.GetHbitmap();
						GDI.GetObject(m_hGreenBackgroundBitmap, GDI.BITMAP._SizeOf, ref bmp);
						RaisedEdge.Instance().AddEdge(bmp.bmBits, Width, Height, m_SmallBorder);

						g.ReleaseHdc();
					}
				}
				break;
			case BorderColor.BlueBorder:
				if (m_hBlueBackgroundBitmap==IntPtr.Zero) {
					using (Bitmap bitmap	= new Bitmap(Width, Height, PixelFormat.Format32bppPArgb))
					using (Graphics g		= Graphics.FromImage(bitmap)) {
						g.FillRectangle(Brushes.DarkBlue, new Rectangle (0, 0, Width, Height));

						g.GetHdc();
						GDI.BITMAP bmp		= new GDI.BITMAP();
						m_hBlueBackgroundBitmap=bitmap.GetHbitmap();
						GDI.GetObject(m_hBlueBackgroundBitmap, GDI.BITMAP._SizeOf, ref bmp);
						RaisedEdge.Instance().AddEdge(bmp.bmBits, Width, Height, m_SmallBorder);

						g.ReleaseHdc();
					}
				}
				break;
			}

			// This HDC is released at the end, after all copying; e.Graphics cannot be drawn with
			// while it is held.
			IntPtr formHDC=e.Graphics.GetHdc();

			IntPtr	hBitmap;
			switch (m_BorderColor) {
			case BorderColor.RedBorder:
				hBitmap=m_hRedBackgroundBitmap;
				break;
			case BorderColor.YellowBorder:
				hBitmap=m_hYellowBackgroundBitmap;
				break;
			case BorderColor.GreenBorder:
				hBitmap=m_hGreenBackgroundBitmap;
				break;
			case BorderColor.BlueBorder:
				hBitmap=m_hBlueBackgroundBitmap;
				break;
			// Covers BackColorBorder and its alias Low.
			default:
				hBitmap=m_hBackColorBackgroundBitmap;
				break;
			}

			// A memory DC holds the cached bitmap so BitBlt can copy from it. The previous object
			// is selected back before the DC is deleted, so the cached bitmap is not deleted along
			// with it.
			IntPtr	hdc			= GDI.CreateCompatibleDC(formHDC);
			IntPtr	oldObj		= GDI.SelectObject(hdc, hBitmap);

			//
			// Create background from specific parts to avoid overpaining child controls
			//

			Rectangle rectTop	= Rectangle.Empty;
			Rectangle rectBottom= Rectangle.Empty;
			Rectangle rectLeft	= Rectangle.Empty;
			Rectangle rectRight	= Rectangle.Empty;

			Rectangle r;
			// For each visible child, collects the strips above, below, left and right of it,
			// unioning them across children into bounding rectangles. Example: a 200x100 panel
			// with one child at (20,10) sized 50x30 gives top (0,0,200,10), bottom (0,40,200,60),
			// left (0,0,20,100) and right (70,0,130,100).
			foreach (Control c in Controls) {
				if (c.Visible) {
					r	= new Rectangle(0, 0, Width, c.Top);
					rectTop	= rectTop.IsEmpty ? r : Rectangle.Union(rectTop, r);

					r	= new Rectangle(0, c.Bottom, Width, Height - c.Bottom);
					rectBottom= rectBottom.IsEmpty ? r : Rectangle.Union(rectBottom, r);

					r	= new Rectangle(0, 0, c.Left, Height);
					rectLeft= rectLeft.IsEmpty ? r : Rectangle.Union(rectLeft, r);
			
					r	= new Rectangle(c.Right, 0, Width - c.Right, Height);
					rectRight= rectRight.IsEmpty ? r : Rectangle.Union(rectRight, r);
				}
			}

			// With no visible child the strips stay empty, and the whole bitmap is copied in one
			// call.
			if (rectTop.IsEmpty) {
				GDI.BitBlt(formHDC, 0, 0, Width, Height, hdc, 0, 0, GDI.TernaryRasterOperations.SRCCOPY);
			} else {
				r	= rectTop;
				GDI.BitBlt(formHDC, r.X, r.Y, r.Width, r.Height, hdc, r.X, r.Y, GDI.TernaryRasterOperations.SRCCOPY);
				r	= rectBottom;
				GDI.BitBlt(formHDC, r.X, r.Y, r.Width, r.Height, hdc, r.X, r.Y, GDI.TernaryRasterOperations.SRCCOPY);
				r	= rectLeft;
				GDI.BitBlt(formHDC, r.X, r.Y, r.Width, r.Height, hdc, r.X, r.Y, GDI.TernaryRasterOperations.SRCCOPY);
				r	= rectRight;
				GDI.BitBlt(formHDC, r.X, r.Y, r.Width, r.Height, hdc, r.X, r.Y, GDI.TernaryRasterOperations.SRCCOPY);
			}

			GDI.SelectObject(hdc, oldObj);
			GDI.DeleteDC(hdc);

			e.Graphics.ReleaseHdc();
		}

		// <see cref="Control.OnSizeChanged"/>
		protected override void OnSizeChanged(EventArgs e)  {
			// Clips the panel to a rounded outline, passing 10 when SmallBorder is set and 20
			// otherwise; the path is needed only to build the Region.
			using (GraphicsPath p=RoundedRectangles.CreateBorder(ClientRectangle, m_SmallBorder ? 10 : 20)) {
				Region=new Region(p);
			}
			// Cached bitmaps have the old size, so they are freed here and rebuilt at the next
			// paint.
			FreeBitmaps();
			base.OnSizeChanged (e);
		}
		#endregion

		#region IBackground Members

		/// <summary>
		/// Returns the back-color bitmap whatever Border is set to. It is zero until that bitmap
		/// has been painted and again after each resize, and the panel keeps ownership and deletes
		/// it in FreeBitmaps.
		/// </summary>
		IntPtr IBackground.GetBackgroundBitmap() {
			return m_hBackColorBackgroundBitmap;
		}

		#endregion

		#region helper functions

		/// <summary>
		/// Deletes each built handle and zeroes it, so a repeated call does nothing and the next
		/// paint rebuilds instead of reusing a deleted handle.
		/// </summary>
		private void FreeBitmaps() {
			if (m_hBackColorBackgroundBitmap!=IntPtr.Zero) {
				GDI.DeleteObject(m_hBackColorBackgroundBitmap);
				m_hBackColorBackgroundBitmap=IntPtr.Zero;
			}
			if (m_hRedBackgroundBitmap!=IntPtr.Zero) {
				GDI.DeleteObject(m_hRedBackgroundBitmap);
				m_hRedBackgroundBitmap=IntPtr.Zero;
			}
			if (m_hYellowBackgroundBitmap!=IntPtr.Zero) {
				GDI.DeleteObject(m_hYellowBackgroundBitmap);
				m_hYellowBackgroundBitmap=IntPtr.Zero;
			}
			if (m_hGreenBackgroundBitmap!=IntPtr.Zero) {
				GDI.DeleteObject(m_hGreenBackgroundBitmap);
				m_hGreenBackgroundBitmap=IntPtr.Zero;
			}
			if (m_hBlueBackgroundBitmap!=IntPtr.Zero) {
				GDI.DeleteObject(m_hBlueBackgroundBitmap);
				m_hBlueBackgroundBitmap=IntPtr.Zero;
			}
		}

		#endregion
	}
}
