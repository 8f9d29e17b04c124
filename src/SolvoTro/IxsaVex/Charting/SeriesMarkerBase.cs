using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Web.UI;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	// Arrays of these base and derived classes are used to draw the series and the markers within
	// the series. Each marker subclass has the appropriate GenerateDrawingObjects, Paint and
	// WriteImageMapInfo methods for its type of series.
	#region Descrip
	/// <summary>
	/// Base class of SeriesMarkers (enumerable classes). This base class is used when the behavior of the markers doesn't depend on the series mode
	/// or the graph display mode. Override Paint, GenerateDrawingPoint(), IsPointInObject() and WriteImageMapInfo()
	/// to alter behavior.
	/// </summary>
	#endregion
	public class SeriesMarkerBase : VisualGridObject
	{
		#region Member Variables
		internal ArrayList markerList = new ArrayList();			// array of Markers
		internal SeriesDrawing seriesDrawing = null;
		internal Grid grid = null;
		#endregion

		#region Constructors
		public SeriesMarkerBase(Grid g, SeriesDrawing wrapper)
		{
			grid = g;
			seriesDrawing = wrapper;
		}
		#endregion

		// Assistance methods 
		public void CalcDataPointRange(int startDataPoint, int endDataPoint, out int startAt, out int endAt, out int totalPoints)
		{
			// A negative bound, or an end before the start, selects every point, 0 to
			// MaxDataPoints-1. Otherwise only the end is clamped. For example, start 3 and end 50
			// over 20 points gives 3..19, so totalPoints is 17. A start past the last point gives
			// totalPoints of zero or less, so loops bounded by it run no times.
			startAt = 0;
			endAt = 0;
			if (startDataPoint < 0 || endDataPoint < 0 || endDataPoint < startDataPoint)
			{
				startAt = 0;
				endAt = seriesDrawing.MaxDataPoints-1;
			}
			else
			{
				startAt = startDataPoint;
				endAt = Math.Min(endDataPoint, seriesDrawing.MaxDataPoints-1);
			}
			totalPoints = endAt - startAt + 1;
		}

		/// <summary>
		/// The base adds no markers. Subclasses fill markerList for the given point range.
		/// </summary>
		public virtual void GenerateDrawingObjects(int startDataPoint, int endDataPoint)
		{
		}

		#region VisualGridObject virtual interface
		/// <summary>
		/// Paints in layers across all markers: every body first, then symbols, error bars and
		/// labels. That way those always sit on top of neighbouring bodies. An exception in any
		/// layer silently skips the rest of this series.
		/// </summary>
		public override void Paint(PaintEventArgs e)
		{
			try
			{
				foreach (MarkerBase m in this.markerList)
				{
					m.Paint(e);
				}
				if (this.seriesDrawing.SymbolsOn)
				{
					foreach (MarkerBase m in this.markerList)
					{
						m.PaintSymbols(e);
					}
				}
				// The error bar flags are read once per paint, not once per marker.
				bool errorBarXOn = grid.ErrorBarX.IsEnabled();
				bool errorBarYOn = grid.ErrorBarY.IsEnabled();
				if (errorBarXOn || errorBarYOn)
				{
					foreach (MarkerBase m in this.markerList)
					{
						if (errorBarXOn)
							m.PaintXErrorBar(e);
						if (errorBarYOn)
							m.PaintYErrorBar(e);
					}
				}
				if (this.seriesDrawing.MarkerLabelsOn)
				{
					foreach (MarkerBase m in this.markerList)
					{
						m.PaintLabels(e);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Stops at the first marker that reports a hit.
		/// </summary>
		public override bool IsPointInObject(Point p)
		{
			bool bRes = false;
			foreach (MarkerBase m in this.markerList)
			{
				if (m.IsPointInObject(p))
				{
					bRes = true;
					break;
				}
			}
			return bRes;
		}

		/// <summary>
		/// The base has no series-wide hit region. Area series override this with their polygon.
		/// </summary>
		public virtual bool IsPointInSeriesMarker(Point p)
		{
			return false;
		}
		/// <summary>
		/// MarkerUIHelper calls the markers which wrap the series. So an area series will respond to IsPointInObject. However, for areas under a data point and within the zero line, Charts would like to respond, so we check the marker list first and then we check in the IsPointInSeriesMarker routine if there is not hit.
		/// </summary>
		public override bool IsPointInObject(Point p, MarkerMouseEventArgs markerArgs)
		{
			// The loop does not stop at the first hit, so every marker is tested against the same
			// markerArgs.
			bool bRes = false;

			MarkerMouseEventArgs tempArgs = new MarkerMouseEventArgs();
			Point tempP = new Point(0, 0);
			foreach (MarkerBase m in this.markerList)
			{
				if (m.IsPointInObject(p, markerArgs))
				{
					bRes = true;
					tempArgs = markerArgs;
					tempP = p;
				}
			}
			if (bRes)
			{
				markerArgs = tempArgs;
				p = tempP;
			}

			// The series-wide region is tried only when no marker was hit. On a hit, markerArgs
			// gets this series, the grid point and the axis values there.
			if (!bRes)
			{
				bRes = IsPointInSeriesMarker(p);
				if (bRes)
				{
					Point tempGrid = grid.ChartToGridCoords(p);
					markerArgs.SeriesDrawing = this.seriesDrawing;
					markerArgs.GridPoint = tempGrid;
					grid.GetAxisValues(tempGrid, markerArgs.AxisValues, seriesDrawing);
				}
			}

			return bRes;
		}

		#endregion
		#region Label formatting
		/// <summary>
		/// Formats a date value for a marker label, using the axis label format mask when one is set.
		/// </summary>
		protected string FormatDateLabel(double val, SeriesDrawing sw, AxisBase axis)
		{
			string s;
			DateTime time;
			try
			{
				 // val is taken as DateTime ticks. Ticks outside the DateTime range throw, and the
				 // label then shows the default DateTime instead.
				 time = new DateTime((long)val);
			}
			catch (Exception)
			{
				time = new DateTime();
			}
			if (axis.LabelFormatMask != null)
			{
				s = time.ToString(axis.LabelFormatMask);
			}
			else
			{
				// With no mask, a fixed month/day/year pattern is used, formatted with the current
				// culture.
				s = time.ToString("M/d/yy hh:mm:ss tt");
			}
			return s;
		}

		protected void CreateMarkerLabel(double val, SeriesDrawing sw, AxisBase axis, ArrayList markerLabelData)
		{
			string s;
			// Date axes format the value as a date. Every other mode formats it as a number. Each
			// call adds exactly one entry to markerLabelData.
			if (AxisMode.Date == axis.AxisMode)
			{
				s = FormatDateLabel(val, sw, axis);
				markerLabelData.Add(s);
				return;
			}
			s = null;
			if (null != axis.LabelFormatMask)
			{
				s += val.ToString(axis.LabelFormatMask);
			}
			else
			{
				s += val.ToString();
			}
			markerLabelData.Add(s);
		}
		#endregion // Label formatting

		#region  ImageMap logic
		public override void WriteImageMapInfo(HtmlTextWriter output)
		{
			foreach (MarkerBase m in this.markerList)
			{
				m.WriteImageMapInfo(output);
			}
		}


		#endregion


		#region Virtual methods overridden in derived classes

		// The base implementations return empty values.

			protected virtual PointF GenerateDrawingPoint(int ptIndex, ArrayList markerLabelData)
			{
				// The defaults below return zeroed points so series types that don't use an
				// overload still compile. Each series type overrides only the shapes it draws.
				return new PointF(0, 0);
			}

		protected virtual PointF GenerateDrawingPoint(int ptIndex, ArrayList markerLabelData, float dataPtAccumulation, out float yHeight)
		{
			PointF dataPt;
			dataPt = new PointF();
			yHeight = 0;
			return dataPt;
		}

		protected virtual void GenerateDrawingPoint(int ptIndex, out PointF ptHigh, out PointF ptLow, out PointF ptOpen, out PointF ptClose, ArrayList markerLabelData)
		{
			ptHigh = new PointF();
			ptLow = new PointF();
			ptOpen = new PointF();
			ptClose = new PointF();
		}

		protected virtual void GenerateDrawingPoint(int ptIndex, out float ganttLow, out float ganttHigh, out float ganttY, out double ganttPercentComplete, ArrayList markerLabelData)
		{
			ganttLow = 0;
			ganttHigh = 0;
			ganttY = 0;
			ganttPercentComplete = 0;
		}

		protected virtual void GenerateDrawingPoint(int ptIndex, out PointF ptLow, 
			out PointF ptHigh, out TextPainter.LabelPosition labelPos,
			ArrayList markerLabelData)
		{
			ptLow = new PointF();
			ptHigh = new PointF();
			labelPos = TextPainter.LabelPosition.Top;
		}

		protected virtual float GenerateYZeroValue()
		{
			return 0;
		}

		#endregion
	}
}
