using System;
using System.Drawing;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// The limit lines across the plot at the high and/or low value of the Y axis, as the limit
	/// line's mode says. Written from its caller (LimitLine.GenerateDrawingObjects).
	/// </summary>
	public class LimitVisualLine : LimitVisualBase
	{
		public LimitVisualLine(LimitLine limit, AxisX xAxis, AxisY yAxis) : base(limit, xAxis, yAxis)
		{
		}

		public override void Paint(PaintEventArgs e)
		{
			try
			{
				LimitLineMode mode = limitLine.LimitLineMode;
				if (LimitLineMode.HighLine == mode || LimitLineMode.Both == mode)
					PaintLimit(e, limitLine.HighValue);
				if (LimitLineMode.LowLine == mode || LimitLineMode.Both == mode)
					PaintLimit(e, limitLine.LowValue);
			}
			catch (Exception)
			{
			}
		}

		private void PaintLimit(PaintEventArgs e, double value)
		{
			float y = axisY.TransformPoint(value - axisY.drawingOriginAdjustment);
			limitLine.LineProperties.PaintLine(e, new PointF(axisX.GetMinWorldExtent(), y), new PointF(axisX.GetMaxWorldExtent(), y));
		}
	}

	/// <summary>
	/// The fill of the limit band: between the low and high values (Inside), or above the high
	/// and below the low value (Outside).
	/// </summary>
	public class LimitVisualFill : LimitVisualBase
	{
		public LimitVisualFill(LimitLine limit, AxisX xAxis, AxisY yAxis) : base(limit, xAxis, yAxis)
		{
		}

		public override void Paint(PaintEventArgs e)
		{
			try
			{
				LimitFillMode mode = limitLine.LimitFillMode;
				if (LimitFillMode.Off == mode)
					return;

				float yHigh = axisY.TransformPoint(limitLine.HighValue - axisY.drawingOriginAdjustment);
				float yLow = axisY.TransformPoint(limitLine.LowValue - axisY.drawingOriginAdjustment);
				float top = Math.Min(axisY.GetMinWorldExtent(), axisY.GetMaxWorldExtent());
				float bottom = Math.Max(axisY.GetMinWorldExtent(), axisY.GetMaxWorldExtent());
				float upper = Math.Min(yHigh, yLow);
				float lower = Math.Max(yHigh, yLow);

				if (LimitFillMode.Inside == mode)
				{
					FillBand(e, upper, lower);
				}
				else
				{
					FillBand(e, top, upper);
					FillBand(e, lower, bottom);
				}
			}
			catch (Exception)
			{
			}
		}

		private void FillBand(PaintEventArgs e, float y1, float y2)
		{
			if (y2 <= y1)
				return;
			float x1 = Math.Min(axisX.GetMinWorldExtent(), axisX.GetMaxWorldExtent());
			float x2 = Math.Max(axisX.GetMinWorldExtent(), axisX.GetMaxWorldExtent());
			limitLine.FillProperties.FillRect(e, new RectangleF(x1, y1, x2 - x1, y2 - y1));
		}
	}
}
