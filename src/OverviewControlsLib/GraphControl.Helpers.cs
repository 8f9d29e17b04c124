using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using SolvoTro.IxsaVex.Charting;

namespace OverviewControlsLib
{
	/// <summary>
	/// The members of GraphControl that UpdateContent, UpdateDataSeries, the paint and mouse code
	/// call and no file of the part holds: the series' value range, the axis limits and label
	/// formats taken from it, the series colours, the legend, the alarm level line and the bar
	/// under the mouse.
	/// </summary>
	public partial class GraphControl
	{
		#region Series ranges

		/// <summary>
		/// Smallest and largest value of the enabled series; 0 and 0 when no series is enabled.
		/// </summary>
		private void FindMultiSeriesMinMax(out double min, out double max)
		{
			FindSeriesMinMax(DualAxisSelection.Both, -1, out min, out max);
		}

		private void FindSingleSeriesMinMax(int seriesIndex, out double min, out double max)
		{
			FindSeriesMinMax(DualAxisSelection.Both, seriesIndex, out min, out max);
		}

		private double FindMultiSeriesMax()
		{
			return FindMultiSeriesMax(DualAxisSelection.Both);
		}

		/// <summary>
		/// Primary: the series on the main Y axis; Secondary: those set with SetSeriesIsAxisPrime.
		/// </summary>
		private double FindMultiSeriesMax(DualAxisSelection selection)
		{
			double min, max;
			FindSeriesMinMax(selection, -1, out min, out max);
			return max;
		}

		/// <summary>
		/// The largest sum of the enabled series at one point, the height of a stacked bar.
		/// </summary>
		private double FindCombinedMax()
		{
			double max = 0;
			for (int point = 0; ; point++)
			{
				double sum = 0;
				bool any = false;
				for (int i = 0; i < MaxSeriesPlus; i++)
				{
					if (_SeriesEnable[i] && point < _SeriesDataValues[i].Length)
					{
						sum += _SeriesDataValues[i][point];
						any = true;
					}
				}
				if (!any)
				{
					return max;
				}
				max = Math.Max(max, sum);
			}
		}

		private void FindSeriesMinMax(DualAxisSelection selection, int onlySeries, out double min, out double max)
		{
			min = double.MaxValue;
			max = double.MinValue;
			for (int i = 0; i < MaxSeriesPlus; i++)
			{
				if (!_SeriesEnable[i] || (onlySeries >= 0 && i != onlySeries)
					|| (selection == DualAxisSelection.Primary && _SeriesIsAxisPrime[i])
					|| (selection == DualAxisSelection.Secondary && !_SeriesIsAxisPrime[i]))
				{
					continue;
				}
				foreach (double value in _SeriesDataValues[i])
				{
					min = Math.Min(min, value);
					max = Math.Max(max, value);
				}
			}
			if (min > max)
			{
				min = 0;
				max = 0;
			}
		}

		#endregion

		#region Axis limits and formats

		/// <summary>
		/// Rounds the range out to whole steps of 1, 2, 2.5 or 5 times a power of ten, about
		/// tickCount steps in all. For example, 3..47 with 10 ticks gives 0..50; an empty range
		/// gets one step per tick above its value.
		/// </summary>
		private void FindValueAxisLimits(double min, double max, int tickCount, out double axisMin, out double axisMax)
		{
			double range = max - min;
			if (range <= 0)
			{
				range = max != 0 ? Math.Abs(max) : 1;
			}
			double step = NiceStep(range / tickCount);
			axisMin = Math.Floor(min / step) * step;
			axisMax = Math.Ceiling(max / step) * step;
			if (axisMax <= axisMin)
			{
				axisMax = axisMin + step * tickCount;
			}
		}

		/// <summary>
		/// Defect percentages: from zero to the rounded maximum, never above 100.
		/// </summary>
		private void FindDefectPercentAxisLimits(double max, int tickCount, out double axisMin, out double axisMax)
		{
			FindValueAxisLimits(0, max, tickCount, out axisMin, out axisMax);
			if (axisMax > 100)
			{
				axisMax = 100;
			}
		}

		/// <summary>
		/// Trends keep a tenth of their range free above and below, so values and limit lines do
		/// not run along the edge of the grid.
		/// </summary>
		private void FindTrendValueAxisLimits(double min, double max, out double axisMin, out double axisMax)
		{
			double room = (max - min) * 0.1;
			FindValueAxisLimits(min - room, max + room, PointSize, out axisMin, out axisMax);
		}

		private string FindHorizontalBarAxisFormat(double axisMax)
		{
			return FindAxisFormat(axisMax, PointSize);
		}

		private string FindVerticalBarAxisFormat(double axisMax)
		{
			return FindAxisFormat(axisMax, 5);
		}

		/// <summary>
		/// As many decimals as the step between labels needs: a maximum of 100 in 10 steps gives
		/// "0", 5 gives "0.0", 0.5 gives "0.00".
		/// </summary>
		private static string FindAxisFormat(double axisMax, int tickCount)
		{
			double step = axisMax / tickCount;
			int decimals = step > 0 ? (int)Math.Ceiling(-Math.Log10(step) - 1e-9) : 0;
			return decimals <= 0 ? "0" : "0." + new string('0', decimals);
		}

		/// <summary>
		/// The X axis of a trend runs over the window that UpdateTrendSeries set (Minimum to
		/// Maximum).
		/// </summary>
		private void SetTrendXAxisLimits()
		{
			_GSChart.Chart.Grid.AxisX.MinAxisValueUser = _Minimum;
			_GSChart.Chart.Grid.AxisX.MaxAxisValueUser = _Maximum;
			_TrendXAxisLabelGenerator.Minimum = _Minimum;
			_TrendXAxisLabelGenerator.Maximum = _Maximum;
		}

		private static double NiceStep(double rawStep)
		{
			double power = Math.Pow(10, Math.Floor(Math.Log10(rawStep)));
			double fraction = rawStep / power;
			double nice = fraction <= 1 ? 1 : fraction <= 2 ? 2 : fraction <= 2.5 ? 2.5 : fraction <= 5 ? 5 : 10;
			return nice * power;
		}

		#endregion

		#region Colours, legend, alarm level, bar selection

		private static readonly Color[] SeriesColors =
		{
			Color.RoyalBlue, Color.Firebrick, Color.ForestGreen, Color.DarkOrange, Color.MediumOrchid,
			Color.Teal, Color.Goldenrod, Color.SteelBlue, Color.SlateGray,
		};

		/// <summary>
		/// Bars are filled with a lighter shade of the series' line colour.
		/// </summary>
		private Color GetSeriesColor(int seriesIndex, bool bar = false)
		{
			Color color = SeriesColors[seriesIndex % SeriesColors.Length];
			return bar ? System.Windows.Forms.ControlPaint.Light(color) : color;
		}

		private static Color GetRGB(int red, int green, int blue)
		{
			return Color.FromArgb(red, green, blue);
		}

		/// <summary>
		/// The names of the enabled series, each beside its colour, in the 100 pixels that
		/// ChangeSize keeps free right of the chart.
		/// </summary>
		private void PaintLegend(Graphics g)
		{
			int y = _GridY + 5;
			using (Brush text = new SolidBrush(ForeColor))
			{
				for (int i = 0; i < MaxSeriesPlus; i++)
				{
					if (!_SeriesEnable[i] || string.IsNullOrEmpty(_DataSeries[i].SeriesName))
					{
						continue;
					}
					using (Brush colour = new SolidBrush(GetSeriesColor(i)))
					{
						g.FillRectangle(colour, Width - 95, y + 3, 10, 10);
					}
					g.DrawString(_DataSeries[i].SeriesName, Font, text, Width - 80, y);
					y += 18;
				}
			}
			_LegendIsFilledIn = true;
		}

		/// <summary>
		/// The alarm level as a line across the grid, with its value in a box at the right end.
		/// </summary>
		private void PaintAlarmLevel(Graphics g)
		{
			double max = _GSChart.Chart.Grid.AxisY.MaxAxisValueUser;
			double min = _GSChart.Chart.Grid.AxisY.MinAxisValueUser;
			int row = _GridY + (int)((max - _AlarmLevel) / (max - min) * _GridHeight);
			using (Pen pen = new Pen(Color.Red, 2F))
			{
				g.DrawLine(pen, _GridX, row, _GridX + _GridWidth, row);
			}
			Rectangle box = new Rectangle(_GridX + _GridWidth - AlarmTextWidth, row - AlarmTextHeight, AlarmTextWidth, AlarmTextHeight);
			using (Brush text = new SolidBrush(Color.Red))
			{
				g.DrawString(_AlarmLevel.ToString("0.0") + " %", Font, text, box, new StringFormat { Alignment = StringAlignment.Far });
			}
		}

		/// <summary>
		/// The bar under the mouse, counted along the grid (top down for horizontal bars); -1
		/// outside the grid.
		/// </summary>
		private int GetSelectedBar(ChartMouseEventArgs e)
		{
			bool horizontal = _GraphType == GraphTypes.HorizontalBarPercent || _GraphType == GraphTypes.HorizontalBarCount;
			int offset = horizontal ? e.ChartPoint.Y - _GridY : e.ChartPoint.X - _GridX;
			int length = horizontal ? _GridHeight : _GridWidth;
			if (_PointCount <= 0 || offset < 0 || offset >= length)
			{
				return -1;
			}
			return offset * _PointCount / length;
		}

		/// <summary>
		/// Nothing is drawn under the series; the overlays are drawn in Event_PostPaint.
		/// </summary>
		private void Event_PrePaint(PaintEventArgs e)
		{
		}

		/// <summary>
		/// While the alarm line is tracked it follows the mouse; otherwise, with data values shown,
		/// the value of the bar under the mouse is kept for ShowValue.
		/// </summary>
		private void Event_MouseMoveChartEvent(object sender, ChartMouseEventArgs e)
		{
			if (_IsTracking)
			{
				double max = _GSChart.Chart.Grid.AxisY.MaxAxisValueUser;
				double min = _GSChart.Chart.Grid.AxisY.MinAxisValueUser;
				double level = max - (double)(e.ChartPoint.Y - _GridY) / _GridHeight * (max - min);
				_AlarmLevel = (float)System.Math.Max(min, System.Math.Min(max, level));
				_GSChart.Invalidate();
				return;
			}
			if (!_ShowDataValues)
			{
				return;
			}
			int bar = GetSelectedBar(e);
			if (bar == _MouseOverDataView.lastBarOver)
			{
				return;
			}
			double[] values = _SeriesDataValues[0];
			_MouseOverDataView.lastBarOver = bar;
			_MouseOverDataView.valueOfBar = (bar >= 0 && values != null && bar < values.Length) ? values[bar] : -1;
			_MouseOverDataView.lastMouseLocation = e.ChartPoint;
			_MouseOverDataView.lastChange = DateTime.Now;
			_GSChart.Invalidate();
		}

		/// <summary>
		/// The graph as shown, scaled into the page's margins.
		/// </summary>
		private void Event_PrintPage(object sender, PrintPageEventArgs e)
		{
			using (Bitmap image = new Bitmap(Width, Height))
			{
				DrawToBitmap(image, new Rectangle(0, 0, Width, Height));
				Rectangle area = e.MarginBounds;
				float scale = System.Math.Min((float)area.Width / Width, (float)area.Height / Height);
				e.Graphics.DrawImage(image, area.X, area.Y, Width * scale, Height * scale);
			}
			e.HasMorePages = false;
		}

		#endregion
	}
}
