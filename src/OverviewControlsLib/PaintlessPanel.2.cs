using System.Drawing;
using System.Windows.Forms;

namespace OverviewControlsLib
{
	/// <summary>
	/// Summary description for PaintlessPanel.
	/// </summary>
	public class PaintlessPanel : Panel
	{
		public PaintlessPanel()
		{
			this.BackColor = Color.Black;
		}

		/// <summary>
		/// Left empty, so only the black background is painted.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
		}
	}
}
