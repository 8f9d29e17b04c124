using System;
using System.Drawing;
using System.Collections;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// The legend's construction defaults and the layout of its items: the items fill the area
	/// inside the margins in rows and columns, and within each item the box and the text are
	/// placed by BoxAlignment. Written from the legend's callers (constructors, Paint,
	/// ReconcileLegend, BoxAlignment) and LegendObject.Paint, which reads boxLocation and
	/// textRectangle relative to the item.
	/// </summary>
	public partial class Legend
	{
		private const int boxTextGap = 4;

		/// <summary>A one-column legend with 27 x 20 boxes left of the text.</summary>
		public Legend() : this(1, LegendBoxAlignment.LeftCenter, new Size(27, 20))
		{
		}

		private void CommonConstructorDefaults()
		{
			textPainter = new TextPainter();
			legendObjects = new ArrayList();
			// The place that BestFitControlsInChart gives the legend in a 600 x 400 chart.
			Location = new Point(462, 100);
			Size = new Size(120, 212);
		}

		/// <summary>
		/// Lays the items out: DisplayHorizontal puts them all in one row, otherwise they fill
		/// NumberOfColumns columns row by row (in reverse order when ReverseOrder is set). A row is
		/// at most twice the box height, so few items stay together at the top.
		/// </summary>
		private void ResizeLegendObjects()
		{
			if (legendObjects == null || legendObjects.Count == 0)
				return;

			int count = legendObjects.Count;
			int columns = displayHorizontal ? count : Math.Max(1, Math.Min(numColumns, count));
			int rows = (count + columns - 1) / columns;
			int width = Math.Max(0, Size.Width - propMarginLeft - propMarginRight);
			int height = Math.Max(0, Size.Height - propMarginTop - propMarginBottom);
			int rowHeight = Math.Min(height / rows, Math.Max(boxSize.Height * 2, 1));
			legendObjectSize = new Size(width / columns, rowHeight);

			for (int i = 0; i < count; i++)
			{
				LegendObject legendObj = (LegendObject)legendObjects[propReverseOrder ? count - 1 - i : i];
				legendObj.Location = new Point(propMarginLeft + (i % columns) * legendObjectSize.Width,
					propMarginTop + (i / columns) * legendObjectSize.Height);
				legendObj.Size = legendObjectSize;
			}
			AlignBoxes();
		}

		/// <summary>
		/// Places the box and the text rectangle inside an item by BoxAlignment: a box on the left
		/// or right has the text beside it, a box at the centre top or bottom has the text below
		/// or above it.
		/// </summary>
		private void AlignBoxes()
		{
			int w = legendObjectSize.Width;
			int h = legendObjectSize.Height;
			int bw = boxSize.Width;
			int bh = boxSize.Height;
			int textWidth = Math.Max(0, w - bw - boxTextGap);

			switch (boxAlignment)
			{
				case LegendBoxAlignment.LeftTop:
					boxLocation = new Point(0, 0);
					textRectangle = new Rectangle(bw + boxTextGap, 0, textWidth, h);
					break;
				case LegendBoxAlignment.LeftBottom:
					boxLocation = new Point(0, h - bh);
					textRectangle = new Rectangle(bw + boxTextGap, 0, textWidth, h);
					break;
				case LegendBoxAlignment.RightTop:
					boxLocation = new Point(w - bw, 0);
					textRectangle = new Rectangle(0, 0, textWidth, h);
					break;
				case LegendBoxAlignment.RightCenter:
					boxLocation = new Point(w - bw, (h - bh) / 2);
					textRectangle = new Rectangle(0, 0, textWidth, h);
					break;
				case LegendBoxAlignment.RightBottom:
					boxLocation = new Point(w - bw, h - bh);
					textRectangle = new Rectangle(0, 0, textWidth, h);
					break;
				case LegendBoxAlignment.CenterTop:
					boxLocation = new Point((w - bw) / 2, 0);
					textRectangle = new Rectangle(0, bh, w, Math.Max(0, h - bh));
					break;
				case LegendBoxAlignment.CenterBottom:
					boxLocation = new Point((w - bw) / 2, h - bh);
					textRectangle = new Rectangle(0, 0, w, Math.Max(0, h - bh));
					break;
				default: // LeftCenter
					boxLocation = new Point(0, (h - bh) / 2);
					textRectangle = new Rectangle(bw + boxTextGap, 0, textWidth, h);
					break;
			}
		}
	}
}
