using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.IxsaVex.SeriesData;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// The radial axis of a polar chart: a linear axis from the centre of the plot circle out to
	/// its rim, on the side given by AxisPosition. Its values scale the radius of the markers,
	/// the angular axis and the circular grid lines. Written from its callers (Grid, AxisAngular,
	/// GridRadial, AxisVisual2DRadial, AxisBackgroundPolar).
	/// </summary>
	public class AxisRadial : AxisLinear
	{
		private PolarAxisPositionType propAxisPosition = PolarAxisPositionType.Right;
		private TickDrawStyle propTickDrawStyle = TickDrawStyle.ThroughAxis;

		internal Point originWorldPoint;
		internal int axisRadius;
		internal PointF startWorldPoint;
		internal PointF endWorldPoint;

		public AxisRadial()
		{
		}

		[Browsable(true), Category("Appearance"), DefaultValue(PolarAxisPositionType.Right),
		Description("The side of the centre that the radial axis runs to.")]
		public PolarAxisPositionType AxisPosition
		{
			get { return propAxisPosition; }
			set
			{
				propAxisPosition = value;
				FireRecalcLayoutEvent();
			}
		}

		[Browsable(true), Category("Ticks"), DefaultValue(TickDrawStyle.ThroughAxis),
		Description("Where the tick marks are drawn relative to the axis line.")]
		public TickDrawStyle TickDrawStyle
		{
			get { return propTickDrawStyle; }
			set
			{
				propTickDrawStyle = value;
				FireChangedEvent();
			}
		}

		public override AxisTypes GetAxisType()
		{
			return AxisTypes.Radius;
		}

		public override SeriesComponent GetSeriesComponentType()
		{
			return SeriesComponent.Radius;
		}

		public bool IsAxisHorizontal()
		{
			return propAxisPosition != PolarAxisPositionType.Top && propAxisPosition != PolarAxisPositionType.Bottom;
		}

		/// <summary>
		/// The plot circle is centred in rect with half the shorter side as radius, as the angular
		/// axis'. The range starts at zero unless the data goes below it.
		/// </summary>
		public override void PrepareAxisCoordinateSystem(Rectangle rect)
		{
			originWorldPoint = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
			axisRadius = Math.Min(rect.Width, rect.Height) / 2;

			startWorldPoint = originWorldPoint;
			switch (propAxisPosition)
			{
				case PolarAxisPositionType.Left:
					endWorldPoint = new PointF(originWorldPoint.X - axisRadius, originWorldPoint.Y);
					break;
				case PolarAxisPositionType.Top:
					endWorldPoint = new PointF(originWorldPoint.X, originWorldPoint.Y - axisRadius);
					break;
				case PolarAxisPositionType.Bottom:
					endWorldPoint = new PointF(originWorldPoint.X, originWorldPoint.Y + axisRadius);
					break;
				default:
					endWorldPoint = new PointF(originWorldPoint.X + axisRadius, originWorldPoint.Y);
					break;
			}

			activeMaxValue = maxAxisValueCalculated;
			activeMinValue = minAxisValueCalculated > 0 ? 0 : minAxisValueCalculated;
		}

		public float GetMinWorldExtent()
		{
			return IsAxisHorizontal() ? startWorldPoint.X : startWorldPoint.Y;
		}

		public float GetMaxWorldExtent()
		{
			return IsAxisHorizontal() ? endWorldPoint.X : endWorldPoint.Y;
		}

		/// <summary>The length in pixels of one major tick interval.</summary>
		public double GetTickIntervalSpan()
		{
			double range = activeMaxValue - activeMinValue;
			return range == 0 ? 0 : MajorTickInterval * axisRadius / range;
		}

		/// <summary>The world coordinate along the axis of a value.</summary>
		public override float TransformPoint(double point)
		{
			double range = activeMaxValue - activeMinValue;
			double fraction = range == 0 ? 0 : (point - activeMinValue) / range;
			float min = GetMinWorldExtent();
			return (float)(min + fraction * (GetMaxWorldExtent() - min));
		}

		/// <summary>The point on the axis line of a value.</summary>
		public PointF TransformToPoint(double point)
		{
			float coord = TransformPoint(point);
			return IsAxisHorizontal() ? new PointF(coord, originWorldPoint.Y) : new PointF(originWorldPoint.X, coord);
		}

		/// <summary>The value at the distance of a point from the centre.</summary>
		public override double TransformToValue(Point point)
		{
			if (axisRadius == 0)
				return activeMinValue;
			double dx = point.X - originWorldPoint.X;
			double dy = point.Y - originWorldPoint.Y;
			return activeMinValue + Math.Sqrt(dx * dx + dy * dy) / axisRadius * (activeMaxValue - activeMinValue);
		}

		/// <summary>The circular grid lines and the axis line with its ticks.</summary>
		public override void GenerateDrawingObjects(ArrayList visualGridObjList, ArrayList visualAxisList, Hashtable axisMap)
		{
			visualGridObjList.Insert(0, new GridRadial(this, originWorldPoint));
			RectangleF hitTest = RectangleF.FromLTRB(
				Math.Min(startWorldPoint.X, endWorldPoint.X) - 3, Math.Min(startWorldPoint.Y, endWorldPoint.Y) - 3,
				Math.Max(startWorldPoint.X, endWorldPoint.X) + 3, Math.Max(startWorldPoint.Y, endWorldPoint.Y) + 3);
			visualAxisList.Add(new AxisVisual2DRadial(this, startWorldPoint, endWorldPoint, hitTest));
		}
	}
}
