using System;
using System.Collections;
using System.Windows.Forms;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// AxisXList
	/// </summary>
	public class AxisXList : AxisTypeListBase
	{
		/// <summary>
		/// The constructor.
		/// </summary>
		public AxisXList(ICollection c) : base(c)
		{
		}

		/// <summary>
		/// The constructor.
		/// </summary>
		public AxisXList() : base()
		{
		}

		/// <summary>
		/// Clear all mapping in SeriesDrawing for AxisXList.
		/// </summary>
		public override void ClearAllMapping()
		{
			// This needs grid and grid.chart to be set, which GridInit does; -1 means the series
			// has no X mapping.
			for(int i = 0; i < grid.chart.SeriesDrawingList.Count; i++)
				grid.chart.GetSeriesDrawing(i).MapToXList = -1;
		}

		/// <summary>
		/// Update all mapping in SeriesDrawing for AxisXList.
		/// </summary>
		public override void UpdateMapping()
		{
			// Any series index above the last valid position is reset to -1. For example, with 3
			// axes left, a series mapped to 3 loses its mapping.
			int iCC = this.Count - 1;
			for (int i = 0; i < grid.chart.SeriesDrawingList.Count; i++)
			{
				if(grid.chart.GetSeriesDrawing(i).MapToXList > iCC)
                    grid.chart.GetSeriesDrawing(i).MapToXList = -1;
			}
		}

		/// <summary>
		/// Calculate the offset for each of the AxisX in the AxisXList.
		/// </summary>
		public override void ArrangeEvenly()
		{
			if(this.Count <= 0 || grid == null)
				return;

			int iGap = 0;
			// Only the main X axis position picks the margin; any other position leaves the gap at
			// 0, so every offset becomes 0.
			AxisPositionType pos = grid.AxisX.AxisPosition;

			if (pos == AxisPositionType.Bottom || pos == AxisPositionType.Bottom)
				iGap = grid.MarginAxisBottom;
			else if (pos == AxisPositionType.Top)
				iGap = grid.MarginAxisTop;
			
			// The margin is split into Count + 1 equal steps. For example, a margin of 40 with 3
			// axes gives a step of 10, and offsets of 10, 20 and 30.
			int iPixelGap = (int)(iGap /(double)(this.Count + 1));
			int iCount = 1;

			foreach(AxisX axis in this)
			{
				axis.Offset = iCount * iPixelGap;
				iCount++;
			}
		}

		/// <summary>
		/// Get AxisX object from the AxisXList by name.
		/// </summary>
		/// <param name="name">The given axis name.</param>
		/// <returns>null for none-found.</returns>
		public AxisX GetAxis(string name)
		{
			AxisX axis = null;

			foreach(AxisX ax in this)
			{
				if(ax.Name == name)
				{
					axis = ax;
					break;
				}
			}
			return axis;
		}

		/// <summary>
		/// The indexer for AxisXList.
		/// </summary>
		public AxisX this[string name]
		{
			get
			{
				return GetAxis(name);
			}
			set
			{
				// The setter replaces the first axis with the given name; the list is left as it
				// was when no axis has that name.
				for (int i = 0; i < this.Count; i++)
				{
					if (GetAxis(i).Name == name)
					{
						this[i] = value;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Get a AxisX by its index.
		/// </summary>
		/// <param name="index">its index.</param>
		/// <returns>null if not exist.</returns>
		public AxisX GetAxis(int index)
		{
			if(index >= 0 && index < this.Count)
				return (AxisX) this[index];
			else
				return null;
		}
	}
}
