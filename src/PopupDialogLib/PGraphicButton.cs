/*
 * Paints itself as a filled circle or as a triangle pointing in _GraphicDirection, outlined by a
 * 2-pixel ring in _ExteriorColor. The fill is the fore colour, grey when disabled, and is darkened
 * while a mouse button is held on the control.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Misc.Enumerations;

namespace PopupDialogLib
{
	/// <summary>
	/// A button drawn as a graphic: a circle filled with the fore colour, or an arrow pointing in
	/// _GraphicDirection; _ExteriorColor is the ring around it. A press shows it darker.
	/// </summary>
	public class PGraphicButton : Control
	{
		/// <summary>
		/// Any value other than Circle draws the arrow.
		/// </summary>
		public enum ButtonGraphic
		{
			Circle,
			__GO__
		}

		private ButtonGraphic m_graphic;
		private CardinalDirection m_direction;
		private Color m_exteriorColor = Color.Gray;
		private bool m_pressed;

		public PGraphicButton()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			BackColor = Color.Transparent;
			Cursor = Cursors.Hand;
		}

		public ButtonGraphic _ButtonGraphic { get { return m_graphic; } set { m_graphic = value; Invalidate(); } }
		public CardinalDirection _GraphicDirection { get { return m_direction; } set { m_direction = value; Invalidate(); } }
		public Color _ExteriorColor { get { return m_exteriorColor; } set { m_exteriorColor = value; Invalidate(); } }
		/// <summary>Shows the color, the circle and its ring (Lane_GUI's lane color indicator).</summary>
		public void UseAsColorIndicator(Color color) { ForeColor = _ExteriorColor = color; }

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Every mouse button, not only the left one, shows the darker fill.
			m_pressed = true;
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			m_pressed = false;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// The shape is inset by one pixel and made three pixels smaller so the 2-pixel ring
			// stays inside; a 30x30 button draws in (1, 1, 27, 27).
			Rectangle r = new Rectangle(1, 1, Width - 3, Height - 3);
			Color fill = Enabled ? ForeColor : SystemColors.GrayText;
			if (m_pressed)
				fill = ControlPaint.Dark(fill);
			using (Brush brush = new SolidBrush(fill))
			using (Pen ring = new Pen(m_exteriorColor, 2))
			{
				if (m_graphic == ButtonGraphic.Circle)
				{
					e.Graphics.FillEllipse(brush, r);
					e.Graphics.DrawEllipse(ring, r);
					// Returning inside the using blocks still disposes the brush and the pen.
					return;
				}
				// An arrow: a triangle pointing in the direction.
				Point[] tri;
				switch (m_direction)
				{
					case CardinalDirection.Up: tri = new[] { new Point(r.Left, r.Bottom), new Point(r.Right, r.Bottom), new Point(r.Left + r.Width / 2, r.Top) }; break;
					case CardinalDirection.Down: tri = new[] { new Point(r.Left, r.Top), new Point(r.Right, r.Top), new Point(r.Left + r.Width / 2, r.Bottom) }; break;
					case CardinalDirection.Left: tri = new[] { new Point(r.Right, r.Top), new Point(r.Right, r.Bottom), new Point(r.Left, r.Top + r.Height / 2) }; break;
					// Right and every other direction value give the right-pointing triangle.
					default: tri = new[] { new Point(r.Left, r.Top), new Point(r.Left, r.Bottom), new Point(r.Right, r.Top + r.Height / 2) }; break;
				}
				e.Graphics.FillPolygon(brush, tri);
				e.Graphics.DrawPolygon(ring, tri);
			}
		}
	}
}
