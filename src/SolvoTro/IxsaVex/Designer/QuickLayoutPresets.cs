/*
 * Builds fixed chart arrangements. Each static preset fills a fresh QuickLayoutData with a
 * position, size and anchor for three regions: title, grid and legend. It then switches the title
 * and legend on or off, sets the legend's orientation whenever the legend is shown, and hands the
 * data to chart.QuickLayout. The presets share no state, so they can be called in any order, and a
 * later call sends the chart a complete new set of values. All coordinates lie between 0 and 1,
 * with 0.02 used as the outer margin and as the usual gap between neighbouring regions.
 */
#region QL PRESET 1
namespace SolvoTro.IxsaVex.Designer
{
	using System.ComponentModel;
	using SolvoTro.IxsaVex.Charting;
	/// <summary>
	/// ChartControl Quick Layout.
	/// 
	/// QL The QL prefix below denotes Quick Layout
	/// </summary>
	public class QuickLayoutPresets
	{
		#region  QL1 Title top, Legend Right (Vertical), Grid (with axis) middle
		/// <summary>
		/// Dereferences chart, chart.ChartTitle and chart.Legend without checks, so a null in any
		/// of them throws before QuickLayout is reached. Title and grid share a left column from X
		/// 0.02 to 0.80, leaving a 0.02 gap before the legend column at 0.82 to 0.98.
		/// </summary>
		public static void QL_1 (Chart chart)
		{
			QuickLayoutData QD = new QuickLayoutData();

			// The title's right edge is 0.02 + 0.78 = 0.80, the same as the grid's, so both stay
			// inside the left column.
			QD.TitleX = 0.02f;
			QD.TitleY = 0.02f;
			QD.TitleWidth = 0.78f;
			QD.TitleHeight = 0.05f;
			// Across the presets, regions placed at a small Y take a Top anchor and regions ending
			// near 0.98 take a Bottom one, while the grid always takes all four sides.
			QD.TitleAnchor = GSAnchorStyles.LeftTopRight;

			QD.GridX = 0.02f;
			// The grid starts at Y 0.09, 0.02 below the title's lower edge of 0.02 + 0.05 = 0.07,
			// and runs to 0.09 + 0.88 = 0.97.
			QD.GridY = 0.09f;
			QD.GridWidth = 0.78f;
			QD.GridHeight = 0.88f;
			QD.GridAnchor = GSAnchorStyles.BottomLeftTopRight;


			QD.LegendX = 0.82f;
			QD.LegendY = 0.09f;
			QD.LegendWidth = 0.16f;
			QD.LegendHeight = 0.88f;
			// The legend column's anchor keeps Right but drops Left, unlike the grid beside it.
			QD.LegendAnchor = GSAnchorStyles.BottomTopRight;

			//Apply the Title and Legend visibility settings.
			chart.ChartTitle.IsVisible = true;
			chart.Legend.IsVisible = true;
			// Vertical orientation is chosen for the tall legend column, which is 0.16 wide and
			// 0.88 high.
			chart.Legend.DisplayHorizontal = false;

			//Apply the Quick Layout data to the chart.
			chart.QuickLayout(QD);

		}
		#endregion

		#region  QL2 Title Summary Text Bottom, Grid (no Axis) full size
		/// <summary>
		/// The grid spans 0.02 to 0.90 vertically, and the title sits under it at 0.92 to 0.97,
		/// anchored to the bottom rather than the top.
		/// </summary>
		public static void QL_2 (Chart chart)
		{
			QuickLayoutData QD = new QuickLayoutData();

			QD.TitleX = 0.02f;
			QD.TitleY = 0.92f;
			QD.TitleWidth = 0.96f;
			QD.TitleHeight = 0.05f;
			QD.TitleAnchor = GSAnchorStyles.BottomLeftRight;

			QD.GridX = 0.02f;
			QD.GridY = 0.02f;
			QD.GridWidth = 0.96f;
			QD.GridHeight = 0.88f;
			QD.GridAnchor = GSAnchorStyles.BottomLeftTopRight;


			// The legend is hidden below, yet every legend field is still filled with a small
			// rectangle at the origin, so QuickLayout receives a fully populated data set in every
			// preset.
			QD.LegendX = 0f;
			QD.LegendY = 0f;
			QD.LegendWidth = 0.25f;
			QD.LegendHeight = 0.25f;
			QD.LegendAnchor = GSAnchorStyles.TopLeft;

			//Apply the Title and Legend visibility settings.
			chart.ChartTitle.IsVisible = true;
			// DisplayHorizontal is not set while the legend is hidden, so the chart keeps whatever
			// orientation an earlier preset or caller left.
			chart.Legend.IsVisible = false;

			//Apply the Quick Layout data to the chart.
			chart.QuickLayout(QD);
		}
		#endregion

		#region  QL3 Title Chart Data, middle, Grid (no Axis) full size with title overlay
		/// <summary>
		/// Uses the same full-width grid as QL_2 but puts the title on top. The title ends at 0.07
		/// and the grid begins at 0.1, a gap of 0.03, then runs to 0.98.
		/// </summary>
		public static void QL_3 (Chart chart)
		{
			QuickLayoutData QD = new QuickLayoutData();

			QD.TitleX = 0.02f;
			QD.TitleY = 0.02f;
			QD.TitleWidth = 0.96f;
			QD.TitleHeight = 0.05f;
			QD.TitleAnchor = GSAnchorStyles.LeftTopRight;

			QD.GridX = 0.02f;
			QD.GridY = 0.1f;
			QD.GridWidth = 0.96f;
			QD.GridHeight = 0.88f;
			QD.GridAnchor = GSAnchorStyles.BottomLeftTopRight;


			QD.LegendX = 0f;
			QD.LegendY = 0f;
			QD.LegendWidth = 0.25f;
			QD.LegendHeight = 0.25f;
			QD.LegendAnchor = GSAnchorStyles.TopLeft;

			//Apply the Title and Legend visibility settings.
			chart.ChartTitle.IsVisible = true;
			chart.Legend.IsVisible = false;

			//Apply the Quick Layout data to the chart.
			chart.QuickLayout(QD);
		}
		#endregion

		#region  QL4 Title hidden, Grid Top, Legend Bottom (Horizontal)
		/// <summary>
		/// The grid runs from 0.02 to 0.80 at the top, and a horizontal legend band sits beneath it
		/// from 0.82 to 0.97; the title is hidden.
		/// </summary>
		public static void QL_4 (Chart chart)
		{
			QuickLayoutData QD = new QuickLayoutData();

			QD.LegendX = 0.02f;
			QD.LegendY = 0.82f;
			QD.LegendWidth = 0.96f;
			QD.LegendHeight = 0.15f;
			QD.LegendAnchor = GSAnchorStyles.BottomLeftRight;

			QD.GridX = 0.02f;
			QD.GridY = 0.02f;
			QD.GridWidth = 0.96f;
			QD.GridHeight = 0.78f;
			QD.GridAnchor = GSAnchorStyles.BottomLeftTopRight;


			// This placeholder for the hidden title, 0.5 by 0.1 at the origin, is repeated
			// unchanged in QL_5 and QL_8.
			QD.TitleX = 0f;
			QD.TitleY = 0f;
			QD.TitleWidth = 0.5f;
			QD.TitleHeight = 0.1f;
			QD.TitleAnchor = GSAnchorStyles.TopLeft;

			//Apply the Title and Legend visibility settings.
			chart.ChartTitle.IsVisible = false;
			chart.Legend.IsVisible = true;
			chart.Legend.DisplayHorizontal = true;

			//Apply the Quick Layout data to the chart.
			chart.QuickLayout(QD);
		}
		#endregion

		#region  QL5 Title hidden, Grid Bottom, Legend Top (Horizontal)
		/// <summary>
		/// Mirrors QL_4 vertically: a legend band from 0.02 to 0.17 with a LeftTopRight anchor,
		/// then the grid from 0.19 to 0.97.
		/// </summary>
		public static void QL_5 (Chart chart)
		{
			QuickLayoutData QD = new QuickLayoutData();

			QD.LegendX = 0.02f;
			QD.LegendY = 0.02f;
			QD.LegendWidth = 0.96f;
			QD.LegendHeight = 0.15f;
			QD.LegendAnchor = GSAnchorStyles.LeftTopRight;

			QD.GridX = 0.02f;
			QD.GridY = 0.19f;
			QD.GridWidth = 0.96f;
			QD.GridHeight = 0.78f;
			QD.GridAnchor = GSAnchorStyles.BottomLeftTopRight;


			QD.TitleX = 0f;
			QD.TitleY = 0f;
			QD.TitleWidth = 0.5f;
			QD.TitleHeight = 0.1f;
			QD.TitleAnchor = GSAnchorStyles.TopLeft;

			//Apply the Title and Legend visibility settings.
			chart.ChartTitle.IsVisible =false;
			chart.Legend.IsVisible = true;
			chart.Legend.DisplayHorizontal = true;

			//Apply the Quick Layout data to the chart.
			chart.QuickLayout(QD);
		}


		#endregion

		#region  QL 6  Similar to QL1 but Title bottom
		/// <summary>
		/// Keeps QL_1's columns but moves the title below the grid. Grid and legend both run from Y
		/// 0.02 to 0.90, and the title sits at 0.92 to 0.97.
		/// </summary>
		public static void QL_6 (Chart chart)
				{
					QuickLayoutData QD = new QuickLayoutData();

					QD.TitleX = 0.02f;
					QD.TitleY = 0.92f;
					QD.TitleWidth = 0.78f;
					QD.TitleHeight = 0.05f;
					QD.TitleAnchor = GSAnchorStyles.BottomLeftRight;

					QD.GridX = 0.02f;
					QD.GridY = 0.02f;
					QD.GridWidth = 0.78f;
					QD.GridHeight = 0.88f;
					QD.GridAnchor = GSAnchorStyles.BottomLeftTopRight;


					QD.LegendX = 0.82f;
					QD.LegendY = 0.02f;
					QD.LegendWidth = 0.16f;
					QD.LegendHeight = 0.88f;
					QD.LegendAnchor = GSAnchorStyles.BottomTopRight;

					//Apply the Title and Legend visibility settings.
					chart.ChartTitle.IsVisible = true;
					chart.Legend.IsVisible = true;
					chart.Legend.DisplayHorizontal = false;

					//Apply the Quick Layout data to the chart.
					chart.QuickLayout(QD);

				}
		#endregion

		#region  QL7 Title Top, Legend left, Grid right

		/// <summary>
		/// Mirrors QL_1 horizontally: the legend column runs from 0.02 to 0.18 on the left, while
		/// the title and grid run from X 0.2 to 0.98.
		/// </summary>
		public static void QL_7 (Chart chart)
				{
					QuickLayoutData QD = new QuickLayoutData();

					QD.TitleX = 0.2f;
					QD.TitleY = 0.02f;
					QD.TitleWidth = 0.78f;
					QD.TitleHeight = 0.05f;
					QD.TitleAnchor = GSAnchorStyles.LeftTopRight;

					QD.GridX = 0.2f;
					QD.GridY = 0.09f;
					QD.GridWidth = 0.78f;
					QD.GridHeight = 0.88f;
					QD.GridAnchor = GSAnchorStyles.BottomLeftTopRight;


					QD.LegendX = 0.02f;
					QD.LegendY = 0.09f;
					QD.LegendWidth = 0.16f;
					QD.LegendHeight = 0.88f;
					// With the column on the left edge, the anchor keeps Left instead of QL_1's
					// Right.
					QD.LegendAnchor = GSAnchorStyles.BottomLeftTop;

					//Apply the Title and Legend visibility settings.
					chart.ChartTitle.IsVisible = true;
					chart.Legend.IsVisible = true;
					chart.Legend.DisplayHorizontal = false;

					//Apply the Quick Layout data to the chart.
					chart.QuickLayout(QD);
				}
		#endregion

		#region  QL8 Legend Top Right, Title hidden, Grid expand to both sides
		/// <summary>
		/// The grid fills 0.02 to 0.98 in both directions. The legend box at X 0.80 to 0.96 and Y
		/// 0.04 to 0.20 lies inside that area, so the two regions overlap rather than sit side by
		/// side.
		/// </summary>
		public static void QL_8 (Chart chart)
				{
					QuickLayoutData QD = new QuickLayoutData();

					QD.LegendX = 0.8f;
					QD.LegendY = 0.04f;
					QD.LegendWidth = 0.16f;
					QD.LegendHeight = 0.16f;
					QD.LegendAnchor = GSAnchorStyles.TopRight;

					QD.GridX = 0.02f;
					QD.GridY = 0.02f;
					QD.GridWidth = 0.96f;
					QD.GridHeight = 0.96f;
					QD.GridAnchor = GSAnchorStyles.BottomLeftTopRight;


					QD.TitleX = 0f;
					QD.TitleY = 0f;
					QD.TitleWidth = 0.5f;
					QD.TitleHeight = 0.1f;
					QD.TitleAnchor = GSAnchorStyles.TopLeft;

					//Apply the Title and Legend visibility settings.
					chart.ChartTitle.IsVisible = false;
					chart.Legend.IsVisible = true;
					chart.Legend.DisplayHorizontal = false;

					//Apply the Quick Layout data to the chart.
					chart.QuickLayout(QD);
				}
		#endregion

		#region  QL 9 Title TOP(under legend), Legend Top, Middle Grid
		/// <summary>
		/// Stacks three bands separated by 0.02: the legend from 0.02 to 0.17, the title from 0.19
		/// to 0.24, and the grid from 0.26 to 0.98.
		/// </summary>
		public static void QL_9 (Chart chart)
				{
					QuickLayoutData QD = new QuickLayoutData();

					QD.LegendX = 0.02f;
					QD.LegendY = 0.02f;
					QD.LegendWidth = 0.96f;
					QD.LegendHeight = 0.15f;
					QD.LegendAnchor = GSAnchorStyles.LeftTopRight;

					QD.GridX = 0.02f;
					QD.GridY = 0.26f;
					QD.GridWidth = 0.96f;
					QD.GridHeight = 0.72f;
					QD.GridAnchor = GSAnchorStyles.BottomLeftTopRight;


					QD.TitleX = 0.02f;
					QD.TitleY = 0.19f;
					QD.TitleWidth = 0.96f;
					QD.TitleHeight = 0.05f;
					QD.TitleAnchor = GSAnchorStyles.LeftTopRight;

					//Apply the Title and Legend visibility settings.
					chart.ChartTitle.IsVisible = true;
					chart.Legend.IsVisible = true;
					chart.Legend.DisplayHorizontal = true;

					//Apply the Quick Layout data to the chart.
					chart.QuickLayout(QD);


				}
		#endregion

		#region  QL 10  Title TOP(above legend), Legend Top, Middle Grid

		/// <summary>
		/// Swaps the top two bands of QL_9: the title runs from 0.02 to 0.07 and the legend from
		/// 0.09 to 0.24, with the same grid from 0.26.
		/// </summary>
		public static void QL_10 (Chart chart)
				{
					QuickLayoutData QD = new QuickLayoutData();

					QD.LegendX = 0.02f;
					QD.LegendY = 0.09f;
					QD.LegendWidth = 0.96f;
					QD.LegendHeight = 0.15f;
					QD.LegendAnchor = GSAnchorStyles.LeftTopRight;

					QD.GridX = 0.02f;
					QD.GridY = 0.26f;
					QD.GridWidth = 0.96f;
					QD.GridHeight = 0.72f;
					QD.GridAnchor = GSAnchorStyles.BottomLeftTopRight;


					QD.TitleX = 0.02f;
					QD.TitleY = 0.02f;
					QD.TitleWidth = 0.96f;
					QD.TitleHeight = 0.05f;
					QD.TitleAnchor = GSAnchorStyles.LeftTopRight;

					//Apply the Title and Legend visibility settings.
					chart.ChartTitle.IsVisible = true;
					chart.Legend.IsVisible = true;
					chart.Legend.DisplayHorizontal = true;

					//Apply the Quick Layout data to the chart.
					chart.QuickLayout(QD);


				}
		#endregion

		#region  QL 11 Title at bottom, Legend middle, Grid top
		/// <summary>
		/// The grid runs from 0.02 to 0.74, the legend from 0.76 to 0.91 and the title from 0.93 to
		/// 0.98; both lower bands take BottomLeftRight.
		/// </summary>
		public static void QL_11 (Chart chart)
				{
					QuickLayoutData QD = new QuickLayoutData();

					QD.GridX = 0.02f;
					QD.GridY = 0.02f;
					QD.GridWidth = 0.96f;
					QD.GridHeight = 0.72f;
					QD.GridAnchor = GSAnchorStyles.BottomLeftTopRight;


					QD.LegendX = 0.02f;
					QD.LegendY = 0.76f;
					QD.LegendWidth = 0.96f;
					QD.LegendHeight = 0.15f;
					QD.LegendAnchor = GSAnchorStyles.BottomLeftRight;

					QD.TitleX = 0.02f;
					QD.TitleY = 0.93f;
					QD.TitleWidth = 0.96f;
					QD.TitleHeight = 0.05f;
					QD.TitleAnchor = GSAnchorStyles.BottomLeftRight;

					//Apply the Title and Legend visibility settings.
					chart.ChartTitle.IsVisible = true;
					chart.Legend.IsVisible = true;
					chart.Legend.DisplayHorizontal = true;

					//Apply the Quick Layout data to the chart.
					chart.QuickLayout(QD);

				}
		#endregion

		#region  QL 12  Grid top, Title middle, Legend bottom
		/// <summary>
		/// Swaps QL_11's two lower bands: the title sits at 0.76 to 0.81 directly under the grid,
		/// and the legend sits at 0.83 to 0.98 along the bottom.
		/// </summary>
		public static void QL_12 (Chart chart)
				{
					QuickLayoutData QD = new QuickLayoutData();

					QD.GridX = 0.02f;
					QD.GridY = 0.02f;
					QD.GridWidth = 0.96f;
					QD.GridHeight = 0.72f;
					QD.GridAnchor = GSAnchorStyles.BottomLeftTopRight;


					QD.LegendX = 0.02f;
					QD.LegendY = 0.83f;
					QD.LegendWidth = 0.96f;
					QD.LegendHeight = 0.15f;
					QD.LegendAnchor = GSAnchorStyles.BottomLeftRight;

					QD.TitleX = 0.02f;
					QD.TitleY = 0.76f;
					QD.TitleWidth = 0.96f;
					QD.TitleHeight = 0.05f;
					QD.TitleAnchor = GSAnchorStyles.BottomLeftRight;

					//Apply the Title and Legend visibility settings.
					chart.ChartTitle.IsVisible = true;
					chart.Legend.IsVisible = true;
					chart.Legend.DisplayHorizontal = true;

					//Apply the Quick Layout data to the chart.
					chart.QuickLayout(QD);

				}
		#endregion

	}

	#endregion
}
