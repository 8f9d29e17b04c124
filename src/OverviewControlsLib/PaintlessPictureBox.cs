/*
 * Two controls whose own painting is turned off: a black picture box, and a panel with a
 * transparent back color whose initialization hooks do nothing.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace OverviewControlsLib
{
	public class PaintlessPictureBox : PictureBox
	{
		public PaintlessPictureBox()
		{
			BackColor = System.Drawing.Color.Black;
		}
		protected override void OnPaint(PaintEventArgs e) { }
	}

	public class PaintlessImagePanel : Panel, ISupportInitialize
	{
		public PaintlessImagePanel()
		{
			BackColor = System.Drawing.Color.Transparent;
		}
		protected override void OnPaint(PaintEventArgs e) { }
		/// <summary>
		/// These are empty, so code that calls them through ISupportInitialize gets no effect.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() { }
	}
}
