/*
 * Draws and edits a ring made of an outer and an inner rectangle on a control. Eight handle nodes
 * sit on whichever rectangle is selected; a mouse-down near the inner rectangle selects it, and
 * anywhere else selects the outer one. Resizing drags the edges of the selected rectangle, bounded
 * so that the inner edges stay within the outer edges, and moving shifts both rectangles together.
 * Orientation is not supported, and both orient methods throw.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace RegionOfInterestLib
{
	public class RectangularRingRegionOverlay : RegionOverlay
	{
		/// <summary>
		/// True while the inner rectangle is being edited; it decides which rectangle UpdateNodes
		/// places handles on and which one ResizeRegion changes, and only SpecificMouseDownHandler
		/// sets it.
		/// </summary>
		private bool _InnerIsActive;
		private Rectangle _InnerRect;
		/// <summary>
		/// Node indices run clockwise from the top-left corner; ResizeRegion groups them by row and
		/// column, so a corner node changes two edges and a side node changes one.
		/// </summary>
		private const int NorthWest = 0;
		private const int North = 1;
		private const int NorthEast = 2;
		private const int East = 3;
		private const int SouthEast = 4;
		private const int South = 5;
		private const int SouthWest = 6;
		private const int West = 7;

		public RectangularRingRegionOverlay(
			Control control,
			Rectangle outer_rect,
			Rectangle inner_rect,
			Size unscaledImageBoxSize)
		{
			_Control = control;
			InitializeScaling(_Control, unscaledImageBoxSize);

			// _NodeSize is a static on RegionOverlay, so this value is shared with every other
			// overlay and must be set before the node rectangles are sized below.
			RegionOverlay._NodeSize = 8;

			_Visible = true;
			_Rect = outer_rect;
			_InnerRect = inner_rect;
			_IsActive = false;
			_InnerIsActive = false;

			// Node rectangles
			_Nodes = new Rectangle[8];
			for (int ii = 0; ii < _Nodes.Length; ii++)
			{
				_Nodes[ii].Width = RegionOverlay._NodeSize;
				_Nodes[ii].Height = RegionOverlay._NodeSize;
			}

			// With _InnerIsActive false, the handles start on the outer rectangle.
			UpdateNodes(false);

			Attach();

			_IsMove = true;
		}

		/// <summary>
		/// Replaces both rectangles as given, with no check that the inner one lies within the
		/// outer, then repositions the nodes and repaints.
		/// </summary>
		public void Set(Rectangle outer_rect, Rectangle inner_rect)
		{
			_Rect = outer_rect;
			_InnerRect = inner_rect;
			UpdateNodes(false);
			_Control.Invalidate();
		}

		public Rectangle OuterRect
		{
			get { return _Rect; }
		}

		public Rectangle InnerRect
		{
			get { return _InnerRect; }
		}

		protected override void UpdateNodes(bool RegistrationChanged)
		{
			// Each node is centred on its corner or edge midpoint; for Left 10, Right 50, Top 20
			// and a node size of 8, North gets X = 30 - 4 = 26 and Y = 16.
			Rectangle thisRect = _InnerIsActive ? _InnerRect : _Rect;

			_Nodes[NorthWest].X = thisRect.Left - RegionOverlay._NodeSize / 2;
			_Nodes[NorthWest].Y = thisRect.Top - RegionOverlay._NodeSize / 2;

			_Nodes[North].X = (thisRect.Left + thisRect.Right) / 2 - RegionOverlay._NodeSize / 2;
			_Nodes[North].Y = thisRect.Top - RegionOverlay._NodeSize / 2;

			_Nodes[NorthEast].X = thisRect.Right - RegionOverlay._NodeSize / 2;
			_Nodes[NorthEast].Y = thisRect.Top - RegionOverlay._NodeSize / 2;

			_Nodes[East].X = thisRect.Right - RegionOverlay._NodeSize / 2;
			_Nodes[East].Y = (thisRect.Top + thisRect.Bottom) / 2 - RegionOverlay._NodeSize / 2;

			_Nodes[SouthEast].X = thisRect.Right - RegionOverlay._NodeSize / 2;
			_Nodes[SouthEast].Y = thisRect.Bottom - RegionOverlay._NodeSize / 2;

			_Nodes[South].X = (thisRect.Left + thisRect.Right) / 2 - RegionOverlay._NodeSize / 2;
			_Nodes[South].Y = thisRect.Bottom - RegionOverlay._NodeSize / 2;

			_Nodes[SouthWest].X = thisRect.Left - RegionOverlay._NodeSize / 2;
			_Nodes[SouthWest].Y = thisRect.Bottom - RegionOverlay._NodeSize / 2;

			_Nodes[West].X = thisRect.Left - RegionOverlay._NodeSize / 2;
			_Nodes[West].Y = (thisRect.Top + thisRect.Bottom) / 2 - RegionOverlay._NodeSize / 2;
		}

		/// <summary>
		/// Callers must not use orientation with this overlay; both directions throw.
		/// </summary>
		protected override void OrientToScreen()
		{
			throw new NotSupportedException("Orientation is not supported for ring regions.");
		}

		protected override void OrientFromScreen()
		{
			throw new NotSupportedException("Orientation is not supported for ring regions.");
		}

		protected override void PaintRegion(Graphics graphics, Pen pen)
		{
			// Position and size are each scaled to display coordinates before drawing.
			Rectangle unsc_rect = new Rectangle(
				ScaleX(_Rect.X), ScaleY(_Rect.Y),
				ScaleX(_Rect.Width), ScaleY(_Rect.Height));
			Rectangle unsc_inner_rect = new Rectangle(
				ScaleX(_InnerRect.X), ScaleY(_InnerRect.Y),
				ScaleX(_InnerRect.Width), ScaleY(_InnerRect.Height));

			graphics.DrawRectangle(pen, unsc_rect);
			graphics.DrawRectangle(pen, unsc_inner_rect);
		}

		/// <summary>
		/// Both rectangles shift by the same delta, so the ring keeps its shape; only the nodes are
		/// updated and no repaint is requested.
		/// </summary>
		protected override void MoveRegion(int delta_x, int delta_y)
		{
			_Rect.X += delta_x;
			_InnerRect.X += delta_x;
			_Rect.Y += delta_y;
			_InnerRect.Y += delta_y;

			UpdateNodes(false);
		}

		protected override void ResizeRegion(int delta_x, int delta_y)
		{
			if (_InnerIsActive)
			{
				// Top row
				if (_Node == NorthWest ||
					_Node == North ||
					_Node == NorthEast)
				{
					// A step that would pass a bound is ignored whole, not clamped: with an inner
					// Top of 40, an outer Top of 20 and a delta_y of -25, the new top of 15 fails
					// the check and nothing changes.
					if (_InnerRect.Top + delta_y <= _InnerRect.Bottom &&
						_InnerRect.Top + delta_y >= _Rect.Top)
					{
						// Y and Height change together so that the bottom edge stays where it is.
						_InnerRect.Y += delta_y;
						_InnerRect.Height -= delta_y;
					}

				}

				// Bottom Row
				if (_Node == SouthWest ||
					_Node == South ||
					_Node == SouthEast)
				{
					if (_InnerRect.Bottom + delta_y >= _InnerRect.Top &&
						_InnerRect.Bottom + delta_y <= _Rect.Bottom)
					{
						_InnerRect.Height += delta_y;
					}
				}

				// Left column
				if (_Node == NorthWest ||
					_Node == West ||
					_Node == SouthWest)
				{
					if (_InnerRect.Left + delta_x <= _InnerRect.Right &&
						_InnerRect.Left + delta_x >= _Rect.Left)
					{
						_InnerRect.X += delta_x;
						_InnerRect.Width -= delta_x;
					}

				}

				// Right column
				if (_Node == NorthEast ||
					_Node == East ||
					_Node == SouthEast)
				{
					if (_InnerRect.Right + delta_x >= _InnerRect.Left &&
						_InnerRect.Right + delta_x <= _Rect.Right)
					{
						_InnerRect.Width += delta_x;
					}
				}
				
			}
			else
			{
				// Top row
				if (_Node == NorthWest ||
					_Node == North ||
					_Node == NorthEast)
				{
					// The outer top may move down no further than the inner top, and the other
					// outer edges are bounded by the matching inner edges in the same way.
					if (_Rect.Top + delta_y <= _InnerRect.Top)
					{
						_Rect.Y += delta_y;
						_Rect.Height -= delta_y;
					}

				}

				// Bottom Row
				if (_Node == SouthWest ||
					_Node == South ||
					_Node == SouthEast)
				{
					if (_Rect.Bottom + delta_y >= _InnerRect.Bottom)
					{
						_Rect.Height += delta_y;
					}
				}

				// Left column
				if (_Node == NorthWest ||
					_Node == West ||
					_Node == SouthWest)
				{
					if (_Rect.Left + delta_x <= _InnerRect.Left)
					{
						_Rect.X += delta_x;
						_Rect.Width -= delta_x;
					}

				}

				// Right column
				if (_Node == NorthEast ||
					_Node == East ||
					_Node == SouthEast)
				{
					if (_Rect.Right + delta_x >= _InnerRect.Right)
					{
						_Rect.Width += delta_x;
					}
				}
				
			}

			UpdateNodes(false);
		}

		protected override void SpecificMouseDownHandler(MouseEventArgs e)
		{
			// Selection only changes while the overlay is active. The inner rectangle is grown by
			// half a node so that clicks on its border handles count as inner, and any other click
			// selects the outer rectangle.
			if (_IsActive)
			{
				int mouseX = UnScaleX(e.X);
				int mouseY = UnScaleY(e.Y);
				Rectangle grown = new Rectangle(
					_InnerRect.X, _InnerRect.Y, _InnerRect.Width, _InnerRect.Height);

				grown.Inflate(RegionOverlay._NodeSize / 2, RegionOverlay._NodeSize / 2);

				// Check if we're in the inner region
				if (mouseX > grown.Left && mouseX < grown.Right &&
					mouseY > grown.Top && mouseY < grown.Bottom)
				{
					_InnerIsActive = true;
				}
				else
				{
					_InnerIsActive = false;
				}

				UpdateNodes(false);
			}
		}

		protected override void ChangeCursor(MouseEventArgs e)
		{
			// Get the unscaled coordinates
			int mouseX = UnScaleX(e.X);
			int mouseY = UnScaleY(e.Y);

			// Grow the rectangle by half the width/height of the
			// handles, so we can "hover" over the handle.
			Rectangle grown = new Rectangle(
				_Rect.X, _Rect.Y, _Rect.Width, _Rect.Height);
			grown.Inflate(RegionOverlay._NodeSize / 2, RegionOverlay._NodeSize / 2);

			// See if the cursor is inside that grown rectangle
			if (mouseX > grown.Left && mouseX < grown.Right &&
				mouseY > grown.Top && mouseY < grown.Bottom)
			{
				// Check nodes
				CheckNodes(e);

				// Mouse cursor is within the region
				switch (_Node)
				{
					// The cursor shape follows the node under the mouse; anywhere else inside the
					// grown outer rectangle shows SizeAll.
					case NorthWest:
					case SouthEast:
						SetControlCursor(Cursors.SizeNWSE);
						break;

					case North:
					case South:
						SetControlCursor(Cursors.SizeNS);
						break;

					case NorthEast:
					case SouthWest:
						SetControlCursor(Cursors.SizeNESW);
						break;

					case East:
					case West:
						SetControlCursor(Cursors.SizeWE);
						break;

					default:
						SetControlCursor(Cursors.SizeAll);
						break;
				}
			}
			else
			{
				// Mouse cursor is outside the region
				SetControlCursor(Cursors.Default);
			}
		}
	}
}
