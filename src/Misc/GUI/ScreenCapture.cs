using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Misc.GUI
{
	/// <summary>
	/// Takes a picture of a screen, or of the window under the mouse, and saves it.
	/// </summary>
	public class ScreenCapture
	{
		private Bitmap m_bitmap;

		public bool Capture(Screen screen)
		{
			return Capture(screen.Bounds);
		}

		public bool CaptureWindowUnderMousePosition()
		{
			// The last open form of this program that holds the mouse position is the one on top.
			Form form = null;
			foreach (Form f in Application.OpenForms)
				if (f.Visible && f.Bounds.Contains(Cursor.Position)) form = f;
			return Capture(form != null ? form.Bounds : Screen.FromPoint(Cursor.Position).Bounds);
		}

		private bool Capture(Rectangle bounds)
		{
			try
			{
				Bitmap bitmap = new Bitmap(bounds.Width, bounds.Height);
				using (Graphics g = Graphics.FromImage(bitmap))
					g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
				m_bitmap = bitmap;
				return true;
			}
			catch (System.Exception)
			{
				return false;
			}
		}

		public Bitmap GetCapturedBitmap()
		{
			return m_bitmap;
		}

		public void Save(string filename, ImageFormat format)
		{
			// Through a stream: under Mono the file name goes to libgdiplus as it is, which takes no Windows path.
			using (System.IO.FileStream file = System.IO.File.Create(filename))
				m_bitmap.Save(file, format);
		}
	}
}
