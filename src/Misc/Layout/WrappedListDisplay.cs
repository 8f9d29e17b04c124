/*
 * Lays out the rows of a flow table as side-by-side flow columns inside a rectangle and draws
 * them, one rectangle per call. FormatNext first measures every cell's text once and caches the
 * size in the cell. It then groups the rows from the next undrawn row into flow columns that fit
 * the rectangle's height, with every row sharing one height. It draws each cell at its column's
 * widest width, advances the next-row index and returns the area left below the drawn text.
 * Repeated calls therefore continue where the last one stopped. Fonts and string formats are
 * cached per style and per alignment.
 */
namespace Misc.Layout
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;

	public class WrappedListDisplay
		: IDisposable
	{
		/// <summary>
		/// The table is only referenced, and Dispose leaves it alone.
		/// </summary>
		FlowTable m_flowTable;
		FontFamily m_fontFamily;
		float m_baseFontSize;
		/// <summary>
		/// Pixels per em of the base font, set by MeasureAllText. It converts the em-based sizes of
		/// cells and spacing into drawing units.
		/// </summary>
		float m_emScale = 1;
		/// <summary>
		/// One padding unit is this fraction of an em.
		/// </summary>
		float m_paddingScale = 0.1f;
		/// <summary>
		/// First row not yet drawn. Only FormatNext moves it, and it must move forward on every
		/// call that has rows.
		/// </summary>
		int m_ndxNextDisplayedRow;
		StringFormatSet m_formatSet;
		/// <summary>
		/// Starts true so the first FormatNext measures the text. Later calls reuse the sizes
		/// stored in the cells.
		/// </summary>
		bool m_measureTextDirty = true;

		public FontFamily FontFamily
		{
			get { return m_fontFamily; }
		}
		public float BaseFontSize
		{
			get { return m_baseFontSize; }
		}
		/// <summary>
		/// The caller owns the new font and must dispose it.
		/// </summary>
		public Font CreateFont(FontStyle fs)
		{
			return new Font(FontFamily, BaseFontSize, fs);
		}

		public bool ShowGrid
		{
			get; set;
		}

		public int RowCount
		{
			get { return m_flowTable.RowCount; }
		}

		private FlowTable.RowInfo Row(int ndx)
		{
			return m_flowTable.Row(ndx);
		}

		public int IndexNextDisplayedRow
		{
			get { return m_ndxNextDisplayedRow; }
		}

		public WrappedListDisplay(FlowTable table, FontFamily ff, float baseFontSize)
		{
			m_fontFamily = ff;
			m_baseFontSize = baseFontSize;
			m_flowTable = table;
			m_formatSet = new StringFormatSet(StringFormat.GenericTypographic);
		}

		bool m_isDisposed;

		/// <summary>
		/// Safe to call more than once. It releases only the cached string formats.
		/// </summary>
		public void Dispose()
		{
			if (!m_isDisposed)
			{
				m_isDisposed = true;
				if (m_formatSet != null)
					m_formatSet.Dispose();
				m_formatSet = null;
			}
		}

		/// <summary>
		/// Derives the em height from the font's line height using the design-unit ratio. For
		/// example, em 2048, line spacing 2560 and Height 20 give 0.8 × 20 = 16. That value is then
		/// scaled by the two unit-per-inch factors from LayoutHelper into drawing units.
		/// </summary>
		static float FindEmScale(Graphics g, Font font_, bool isPrinter)
		{
			int fontFamily_emHeight = font_.FontFamily.GetEmHeight(font_.Style);	// einh
			int fontFamily_LineSpacing = font_.FontFamily.GetLineSpacing(font_.Style);	// einh
			float lineSpacing_scale = (float)fontFamily_emHeight / fontFamily_LineSpacing;	// dimensionless
			int lineSpacing = font_.Height;	// einh
			float emHeight = lineSpacing_scale * lineSpacing;	// einh
			float pixelsPerEinh = 1 / Misc.GUI.LayoutHelper.GetGraphicsUnitPerInch(g, Enumerations.VerticalOrHorizontal.Vertical, isPrinter);	// pixel/einh
			float emdimension = Misc.GUI.LayoutHelper.GetGraphicsUnitPerInch(font_.Unit, 0, false);	// dimension/einh
			return emHeight * emdimension * pixelsPerEinh;	// pixel
		}

		void MeasureAllText(Graphics g)
		{
			if (m_measureTextDirty)
			{
				m_measureTextDirty = false;

				// The base font is disposed here. FontStyleSet disposes only the fonts it derives
				// for other styles.
				using (Font baseFont = new Font(m_fontFamily, m_baseFontSize))
				{
					using (FontStyleSet styles = new FontStyleSet(baseFont))
					{
						// The printer flag is always passed as true here.
						m_emScale = FindEmScale(g, baseFont, true);

						for (int nRow = 0; nRow < this.RowCount; nRow++)
						{
							FlowTable.RowInfo row = Row(nRow);
							for (int nCol = 0; nCol < row.Cells.Length; nCol++)
							{
								FlowTable.CellInfo cell = row.Cells[nCol];
								// A cell that is already marked keeps its stored size, so each
								// cell is measured once.
								if (!cell.Measured)
								{
									cell.Measured = true;
									Font font = styles.FontForStyle(cell.Style);
									// Measured from the origin with no width limit, so this is the
									// unwrapped size of the text.
									cell.TextSize = g.MeasureString(cell.Text, font,
										PointF.Empty,
										m_formatSet.FormatForAlignment(cell.Alignment));
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Measures a clamped range of rows. For example, row0 8 and nRows 5 on a 10-row table
		/// cover rows 8 and 9, so RowCount is 2. The widest and tallest indices stay -1 for an
		/// empty range.
		/// </summary>
		private MeasuredRows GetMeasuredRange(int row0, int nRows)
		{
			int ndxTallestRow = -1;
			int ndxWidestRow = -1;
			float maxwidth = 0;
			float maxheight = 0;
			float totalHeight = 0;
			int mx = row0 + nRows;
			if (mx > m_flowTable.RowCount)
				mx = m_flowTable.RowCount;
			float[] columnMax = new float[m_flowTable.ColumnCount];
			for (int k = row0; k < mx; k++)
			{
				var row = m_flowTable.Row(k);
				for (int iCol = 0; iCol < row.Cells.Length; iCol++)
				{
					FlowTable.CellInfo cell = row.Cells[iCol];
					var size = cell.GetTotalSize(m_emScale);
					if (size.Width > columnMax[iCol])
						columnMax[iCol] = size.Width;
				}
				var sz = row.GetTotalSize(m_emScale);
				totalHeight += sz.Height;
				if (sz.Height > maxheight)
				{
					maxheight = sz.Height;
					ndxTallestRow = k;
				}
				if (sz.Width > maxwidth)
				{
					maxwidth = sz.Width;
					ndxWidestRow = k;
				}
			}
			return new MeasuredRows()
			{
				IndexFirstRow = row0,
				RowCount = mx - row0,
				IndexMaxWidth = ndxWidestRow,
				MaxWidth = maxwidth,
				IndexMaxHeight = ndxTallestRow,
				MaxHeight = maxheight,
				MaxWidthByColumn = columnMax,
				TotalHeight = totalHeight,
				ItemHeight = maxheight
			};
		}

		/// <summary>
		/// Greedy fill. Each flow column takes rows while the shared height × (count + 1) fits in
		/// the bounds' height. The shared height is the tallest row seen so far and carries across
		/// columns and passes.
		/// </summary>
		List<MeasuredRows> FindFlowColumns(System.Drawing.Rectangle rectBounds, float hFlowColumnSpacing_em)
		{
			List<MeasuredRows> flowColumns = new List<MeasuredRows>();

			float maxheight = 0;
			bool isFirstPass = true;
			int nPass = 0;
			// If the shared height grows after two or more columns exist, the earlier columns were
			// sized too short. The layout is then redone with the larger height, for up to 10
			// passes.
			while (isFirstPass && (nPass++ < 10))
			{
				isFirstPass = false;
				int ndxStart = this.m_ndxNextDisplayedRow;
				int rowMax = this.RowCount;
				int totalRows = 0;
				// Rows left to place. Filling stops when they are all placed or the left edge
				// reaches the right bound.
				int totalsizeRows = (rowMax - ndxStart);
				int continueAfter = ndxStart;
				MeasuredRows bestGroup = new MeasuredRows();
				flowColumns.Clear();
				float left = rectBounds.Left;
				while ((left < rectBounds.Right) && (totalRows < totalsizeRows))
				{
					// find rows that fit in a single height (we don't even know the width yet)
					if (flowColumns.Count == 0)
					{
						bestGroup.IndexFirstRow = continueAfter;
					}
					else
					{	// start a group of rows that are all the same height
						bestGroup = new MeasuredRows()
						{
							IndexFirstRow = bestGroup.IndexFirstRow + bestGroup.RowCount,
						};
						// Spacing goes in front of every flow column except the first.
						left += m_emScale * hFlowColumnSpacing_em;
					}
					bestGroup.MaxWidthByColumn = new float[m_flowTable.ColumnCount];
					continueAfter = bestGroup.IndexFirstRow;
					for (int k = continueAfter; k < rowMax; k++)
					{
						var row = m_flowTable.Row(k);
						var h = row.GetHeight(m_emScale);
						float rowMaxHeight = maxheight;
						if (h > rowMaxHeight)
							rowMaxHeight = h;
						// Candidate column height. With height 20 and 4 rows already placed, 100
						// exceeds a bounds height of 90, so the row goes to the next column.
						float w = rowMaxHeight * (bestGroup.RowCount + 1);
						if (w > rectBounds.Height)
						{
							break;
						}
						isFirstPass |= ((flowColumns.Count > 1)
							&& (maxheight != rowMaxHeight));
						maxheight = rowMaxHeight;
						totalRows++;
						bestGroup.RowCount++;
					}
					bestGroup.TotalHeight = maxheight * bestGroup.RowCount;
					bestGroup.ItemHeight = maxheight;
					{
						// Requires every row to have at least ColumnCount cells, because each
						// table column is read for each row.
						int ndxEnd = bestGroup.IndexFirstRow + bestGroup.RowCount;
						for (int nRow = bestGroup.IndexFirstRow; nRow < ndxEnd; nRow++)
						{
							float rowWidth = 0;
							float rowHeight = 0;
							for (int iCol = 0; iCol < bestGroup.MaxWidthByColumn.Length; iCol++)
							{
								var row = m_flowTable.Row(nRow);
								var size = row.Cells[iCol].GetTotalSize(m_emScale);
								if (bestGroup.MaxWidthByColumn[iCol] < size.Width)
									bestGroup.MaxWidthByColumn[iCol] = size.Width;
 								rowWidth += size.Width;
								if (rowHeight < size.Height)
									rowHeight = size.Height;
							}
							if (bestGroup.MaxWidth < rowWidth)
							{
								bestGroup.IndexMaxWidth = nRow;
								bestGroup.MaxWidth = rowWidth;
							}
							if (bestGroup.MaxHeight < rowHeight)
							{
								bestGroup.IndexMaxHeight = nRow;
								bestGroup.MaxHeight = rowHeight;
							}
						}
					}
					left += ColumnsWidth(bestGroup);
					// A column that would cross the right edge is dropped, and the loop then ends.
					// The first column is always kept, even when it is too wide.
					if ((left < rectBounds.Right)
						|| (flowColumns.Count == 0))
					{
						flowColumns.Add(bestGroup);
					}
				}
			}
			return flowColumns;
		}

		/// <summary>
		/// Sum of the per-column maxima: [30, 50, 12] gives 92.
		/// </summary>
		private static float ColumnsWidth(MeasuredRows group)
		{
			float width = 0;
			foreach (float w in group.MaxWidthByColumn)
				width += w;
			return width;
		}

		/// <summary>
		/// Caches one font per style. The base font belongs to the caller, so Dispose skips it.
		/// </summary>
		class FontStyleSet
			: IDisposable
		{
			readonly Font m_baseFont;
			bool m_isDisposed;
			readonly Dictionary<FontStyle, Font> m_fontByStyle = new Dictionary<FontStyle, Font>();

			public FontStyleSet(Font baseFont)
			{
				m_baseFont = baseFont;
				m_fontByStyle.Add(baseFont.Style, baseFont);
			}

			public Font FontForStyle(FontStyle style)
			{
				if (!m_fontByStyle.ContainsKey(style))
					m_fontByStyle.Add(style, new Font(m_baseFont, style));
				return m_fontByStyle[style];
			}

			public void Dispose()
			{
				if (!m_isDisposed)
				{
					m_isDisposed = true;
					foreach (var kvp in m_fontByStyle)
					{
						if (kvp.Key != m_baseFont.Style)
							kvp.Value.Dispose();
					}
					m_fontByStyle.Clear();
				}
			}
		}

		/// <summary>
		/// Caches one format per alignment. It owns all of them, including the base format, and
		/// disposes every one.
		/// </summary>
		class StringFormatSet
			: IDisposable
		{
			readonly StringFormat m_baseFormat;
			bool m_isDisposed;
			readonly Dictionary<StringAlignment, StringFormat> m_formatByAlignment = new Dictionary<StringAlignment, StringFormat>();

			public StringFormatSet(StringFormat baseFormat)
			{
				m_baseFormat = baseFormat;
				m_formatByAlignment.Add(baseFormat.Alignment, baseFormat);
			}

			public StringFormat FormatForAlignment(StringAlignment alignment)
			{
				if (!m_formatByAlignment.ContainsKey(alignment))
				{
					var newFormat = new StringFormat(m_baseFormat);
					newFormat.Alignment = alignment;
					m_formatByAlignment.Add(alignment, newFormat);
				}
				return m_formatByAlignment[alignment];
			}

			public void Dispose()
			{
				if (!m_isDisposed)
				{
					m_isDisposed = true;
					foreach (var kvp in m_formatByAlignment)
					{
						kvp.Value.Dispose();
					}
					m_formatByAlignment.Clear();
				}
			}
		}

		/// <summary>
		/// With no rows, it returns the bounds unchanged and does not advance.
		/// </summary>
		public RectangleF FormatNext(Graphics g, System.Drawing.RectangleF rectBounds, float hFlowColumnSpacing_em)
		{
			if (this.ShowGrid)
			{
				g.DrawRectangle(Pens.Green, Rectangle.Round(rectBounds));
			}
			if (this.RowCount == 0)
			{
				return rectBounds;
			}

			MeasureAllText(g);
			Rectangle rectUtilized = new Rectangle();

			// For example, emScale 16 gives 1.6 per padding unit, so a left padding of 2 indents
			// the text by 3.2.
			float cellPadding = m_emScale * m_paddingScale;
			float left = rectBounds.Left;
			float top = rectBounds.Top;
			List<MeasuredRows> flowColumns = FindFlowColumns(Rectangle.Round(rectBounds), hFlowColumnSpacing_em);

			using (Font baseFont = new Font(m_fontFamily, m_baseFontSize))
			{
				using (FontStyleSet styles = new FontStyleSet(baseFont))
				{
					for (int iCol = 0; iCol < flowColumns.Count; iCol++)
					{
						var flowColumn = flowColumns[iCol];
						var itemHeight = flowColumn.ItemHeight;
						var ndxStart = flowColumn.IndexFirstRow;
						var ndxEnd = ndxStart + flowColumn.RowCount;
						if (ndxEnd > RowCount)
							ndxEnd = RowCount;

						float y = top;
						for (int nRow = ndxStart; nRow < ndxEnd; nRow++)
						{
							var row = Row(nRow);
							float x = left;
							for (int iCol2 = 0; iCol2 < row.Cells.Length; iCol2++)
							{
								var cell = row.Cells[iCol2];
								// Every cell uses its flow column's widest width for that table
								// column, so cells line up across rows.
								var cellWidth = flowColumn.MaxWidthByColumn[iCol2];

								float x1 = x + cellPadding * cell.Padding_em.Left;
								float y1 = y + cellPadding * cell.Padding_em.Top;
								float w1 = cellWidth - cellPadding * (cell.Padding_em.Left + cell.Padding_em.Right);
								// All rows in a flow column use the shared item height, whatever
								// their own height.
								float h1 = itemHeight - cellPadding * (cell.Padding_em.Top + cell.Padding_em.Bottom);
								var rectText = new RectangleF(x1, y1, w1, h1);

								g.DrawString(cell.Text, styles.FontForStyle(cell.Style),
									Brushes.Black, rectText,
									m_formatSet.FormatForAlignment(cell.Alignment)
									);
								if (ShowGrid)
									g.DrawRectangle(Pens.Red, Rectangle.Round(rectText));
								rectUtilized = Rectangle.Union(Rectangle.Round(rectText), rectUtilized);
								x += cellWidth;
							}
							y += itemHeight;
						}
						// next column
						left += m_emScale * hFlowColumnSpacing_em + ColumnsWidth(flowColumn);
					}
				}
			}
			{
				int ixContinueAfter = 0;
				if (flowColumns.Count > 0)
				{
					var last = flowColumns[flowColumns.Count - 1];
					ixContinueAfter = last.IndexFirstRow + last.RowCount;
				}
				// If no row fits, for example a single row taller than the bounds, the index does
				// not move and this throws.
				if (ixContinueAfter <= m_ndxNextDisplayedRow)
					throw new InvalidOperationException("Row index did not advance");
				m_ndxNextDisplayedRow = ixContinueAfter;
				var rectRemaining = rectBounds;
				// The remaining area starts at the bottom of the drawn text. Bounds Y 0 with
				// height 500 and a drawn bottom of 180 give Y 180 and height 320.
				rectRemaining.Y = rectUtilized.Bottom;
				rectRemaining.Height = rectBounds.Bottom - rectUtilized.Bottom;
				return rectRemaining;
			}
		}

		/// <summary>
		/// A run of consecutive rows forming one flow column, with its size figures.
		/// </summary>
		class MeasuredRows
		{
			public int IndexFirstRow;
			public int RowCount;
			public float MaxWidth;
			public int IndexMaxWidth;
			public float MaxHeight;
			public int IndexMaxHeight;
			public float TotalHeight;
			public float ItemHeight;
			public float[] MaxWidthByColumn;

			public override string ToString()
			{
				return "Row=" + MaxWidth + "x" + MaxHeight
					+ "; [" + IndexFirstRow + ".." + IndexFirstRow + RowCount + "; H=" + TotalHeight
					;
			}
		}
	}
}
