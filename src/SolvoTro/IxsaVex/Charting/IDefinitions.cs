/*
 * Declares the option enumerations, two small point structs and the interface contracts shared by
 * the charting, widget, 3D engine and series-data namespaces; none of it holds behavior or state.
 * Several enums use explicit, spaced-out values (QuickLayoutType, TrendType.Custom, DeviceType,
 * BulbType, the needle and stop-light types), so their stored integers differ from member order.
 * The 3D interfaces pass points and bounding rectangles by ref or out. The series-data interfaces
 * address every value by an untyped field source plus an integer data point.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using Microsoft.Win32;
using SolvoTro.GSNet.Engine3D;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Members carry no explicit values, so About through ThreeD take 0 through 9 in the order
	/// written; reordering them changes any value already stored or compared.
	/// </summary>
	[System.CLSCompliant(true)]
	public enum PropertyPage
	{
		About,
		Annotation,
		Axis,
		Gallery,
		Legend,
		QuickLayout,
		Series,
		System,
		Title,
		ThreeD
	}


	[System.CLSCompliant(true)]
	public enum QuickLayoutType
	{
		/// <summary>
		/// None is 10, not 0, so a default-initialized QuickLayoutType holds 0, which matches no
		/// named member.
		/// </summary>
		None = 10,
		LayoutGridLeftTitleTopLegendRight = 20,
		LayoutGridRightTitleTopLegendLeft = 30,
		LayoutGridLeftTitleBottomLegendRight = 40,
		LayoutGridRightTitleBottomLegendLeft = 50,
		LayoutGridMiddleTitleTopLegendBottom = 60,
		LayoutGridMiddleTitleBottomLegendTop = 70,
		LayoutGridBottomTitleTopLegendMiddle = 80,
		LayoutGridBottomTitleMiddleLegendTop = 90,
		LayoutGridTopTitleMiddleLegendBottom = 100,
		LayoutGridTopTitleBottomLegendMiddle = 110
	}


	[System.CLSCompliant(true)]
	public enum PositionEffect
	{
		Center,
		Stretch,
		Tile
	}


	[System.CLSCompliant(true)]
	public enum SymbolPattern
	{
		PlusSign,
		X,
		PlusFilledDiamond,
		XFilledSquared,
		PlusFilledCircle
	}


	[System.CLSCompliant(true)]
	public enum SymbolShape
	{
		Square,
		Circle,
		Triangle,
		Diamond,
		UpsideDownTriangle
	}


	[System.CLSCompliant(true)]
	public enum SymbolType
	{
		Shape,
		Pattern
	}

	
	/// <summary>
	/// Values are implicit: Color is 0 and PatternStyle is 14, so inserting a member shifts the
	/// number of every item after it.
	/// </summary>
	internal enum SeriesDefaultItem
	{
		Color,
		MarkerLabelsOn,
		SeriesDefaultsEnabled,
		MarkerFillType,
		MarkerOutlineThickness,
		MarkerLineThickness,
		SymbolType,
		SymbolLineThickness,
		SymbolSize,
		MarkerOutlineEnabled,
		SymbolsOn,
		LinesOn,
		SticksOn,
		GradientStyle,
		PatternStyle
	}
	
	//Specifies the various options when linearly interpolating the axis 
	public enum TickMode
	{
		Off,
		OnStartAtZero,
		OnStartAtMinValue
	}
	
	
	//Specifies the Scale drawing boundaries
	public enum TickDrawStyle
	{
		//Axis is centered about crossing
		ThroughAxis,

		//Axis is entirely inside the Scale draw area
		InsideAxis,

		//Axis is entirely outside the Scale draw area, except the starting point
		OutsideAxis,
	}


	public enum TrendType
	{
		Mean,
		MinMax,
		StandardDeviation,
		VariableOrderPolynomial,
		Logarithmic,
		ExponentialOne,
		ExponentialTwo,
		Power,
		InverseOne,
		InverseTwo,
		InverseThree,
		InverseFour,
		InverseFive,
		SplineFit,
		MovingAverageBegPoint,
		MovingAverageMidPoint,
		MovingAverageEndPoint,
		/// <summary>
		/// Custom is pinned at 99 while the other members run 0 through 16, so inserting a new
		/// member before MovingAverageEndPoint shifts the later fitted types but leaves Custom
		/// unchanged.
		/// </summary>
		Custom = 99
	}


	public enum PolarAxisPositionType
	{
		Left,
		Right,
		Top,
		Bottom,
		UseStartAngle
	}


	/// <summary>
	/// Holds two points, a label point and label text. As a struct it is copied on assignment, so
	/// changing a copy read from an array leaves the array element as it was. label defaults to
	/// null.
	/// </summary>
	internal struct TickAndLabel
	{
		internal PointF pt1;
		internal PointF pt2;
		internal PointF labelPt;
		internal string label;
	}


	/// <summary>
	/// Same two points as TickAndLabel, without the label fields.
	/// </summary>
	internal struct TickOnly
	{
		internal PointF pt1;
		internal PointF pt2;
	}


	internal enum PieQuadrant
	{
		LeftTop,
		LeftBottom,
		RightTop,
		RightBottom	
	}


	public enum RunTimeImagesFolderLocation
	{
		UnderDefaultWebSite,
		UnderWebApplication,
		UserDefined
	}

	
	public enum PieLabelLocation
	{
		Inside,
		Outside,
		SmartLabels
	}


	public enum PieUnits
	{
		Value,
		Percent
	}


	internal enum UsingImageClass
	{
		UsingChart,
		UsingWidget,
		None
	}


	public enum RelativeLocation
	{
		TopLeft,
		TopMiddle,
		TopRight,
		LeftTop,
		LeftMiddle,
		LeftBottom,
		RightTop,
		RightMiddle,
		RightBottom,
		BottomLeft,
		BottomMiddle,
		BottomRight
	}


	public enum RotationDirection
	{
		Clockwise,
		CounterClockwise
	}


	public enum SizeHandle
	{
		UpperLeft,
		Top,
		UpperRight,
		Right,
		LowerRight,
		Bottom,
		LowerLeft,
		Left,
		None
	}


	public enum Projection
	{
		Axonometric,
		Perspective
	}
}


namespace SolvoTro.IxsaVex.Widgets
{
	/// <summary>
	/// Explicit, unevenly spaced values; a default DeviceType is 0, which names no member.
	/// BulbType, EndCapLocation, MeterNeedleType, NeedleType and StopLightMode below follow the
	/// same pattern.
	/// </summary>
	public enum DeviceType
	{
		Custom = 20,
		Gauge = 50,
		Meter = 65,
		Slider = 75,
		StopLight = 85,
		Thermometer = 100
	}


	public enum BulbType
	{
		Circle = 20,
		Ellipse = 40,
		Rectangle = 60,
		Square = 80
	}


	/// <summary>
	/// MinValue and MaxValue are methods, not properties, so this interface exposes no setter for
	/// the range. BackgroundFill uses the Background type from the GSNet charting namespace.
	/// </summary>
	public interface IFillCondition
	{
		string Name
		{
			get;
			set;
		}

		SolvoTro.GSNet.Charting.Background BackgroundFill
		{
			get;
			set;
		}

		bool IsVisible();
		double MinValue();
		double MaxValue();

	}


	public enum EndCapLocation
	{
		InsideScale = 10,
		OnScale = 20,
		OutsideScale = 30
	}


	public enum MeterNeedleType
	{
		Default = 10,
		PinWithCap = 20,
		PinWithBaseCapEndCap = 30
	}
		

	public enum NeedleLocation
	{
		Left,
		Right,
		Top,
		Bottom
	}


	public enum NeedlePosition
	{
		Inside,
		Outside
	}


	public enum NeedleType
	{
		Arrow = 10,
		Bar = 20,
		Notch = 30
	}

	public enum ScaleOffsetDirection
	{

		Center,
		Left,
		Right,
		Top,
		Bottom,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight

	}


	public enum ScalePosition
	{
		Left,
		Right,
		Top,
		Bottom
	}

	
	public enum StopLightMode
	{ 
		LED = 20,
		MultiBulb = 60,
		SingleBulb = 80
	}
}



namespace SolvoTro.IxsaVex.Engine3D
{
	/// <summary>
	/// Every member takes ptSpot by ref, which avoids copying the PointF but lets an implementation
	/// change the caller's point.
	/// </summary>
	public interface ISpot3D
	{
		void GetBoundingRect(ref PointF ptSpot, out RectangleF rectBounding);
		void Render(Graphics g, ref PointF ptSpot);
		HitResult3D HitTest(ref PointF ptSpot, ref PointF ptTest);
		void WriteImageMap(object appContext, ref PointF ptSpot);
	}

	/// <summary>
	/// Twelve members with implicit values 0 through 11 in the listed order.
	/// </summary>
	public enum Edge { BottomBack, BottomRight, BottomFront, BottomLeft, BackLeft, BackRight, FrontRight, FrontLeft, TopBack, TopRight, TopFront, TopLeft };

	/// <summary>
	/// Six members, Bottom 0 through Top 5; Side only distinguishes Interior 0 from Exterior 1.
	/// </summary>
	public enum Surface { Bottom, Back, Right, Front, Left, Top };
	public enum Side { Interior, Exterior };

	public enum AxisOrientation { xAxis, yAxis, zAxis };

}

namespace SolvoTro.IxsaVex.Engine3D
{
	/// <summary>
	/// ProcessStep and ProcessMinorStep share one signature, and both receive the step value
	/// together with two points by ref.
	/// </summary>
	public interface IStep
	{
		StepRules[] GetStepRules(Surface surface, Side side, int idEdge);
		void ProcessStep(Graphics g, Surface surface, Side side, AxisOrientation axisOrientationStep, double valStep, ref PointF ptStep, ref PointF ptStepParallel);
		void ProcessMinorStep(Graphics g, Surface surface, Side side, AxisOrientation axisOrientationStep, double valStep, ref PointF ptStep, ref PointF ptStepParallel);
	}

	public interface IRect3DWrapper
	{
		void IncludeSurface(Surface surface, bool bInclude);
		void EnableInteriors(bool bEnable);
		void ResolveTransform(Transform3D transformer);
	}

	public interface IRect3DSingleFile
	{
		void Add(Rect3D child);
		void AddRelative(Rect3D child, AxisOrientation axisIgnore);
	}

	public interface IRect3DRender
	{
		void RenderSurfaceFill(Graphics g, PointF[] points, Surface surface, Side side);
		void RenderSurfaceLines(Graphics g, PointF[] points, Surface surface, Side side);
		void WriteImageMap(object appContext, PointF[] points);
		void RenderMarkerLabel(Graphics g, PointF[] points, Surface surface, Side side);
	}

	/// <summary>
	/// Same fill and marker-label calls as IRect3DRender, with an extra bounding rectangle passed
	/// by ref ahead of the points.
	/// </summary>
	public interface IRect3DRenderCoop
	{
		void RenderSurfaceFill(Graphics g, ref RectangleF rectBounding, PointF[] points, Surface surface, Side side);
		void RenderMarkerLabel(Graphics g, ref RectangleF rectBounding, PointF[] points, Surface surface, Side side);
	}
}





namespace SolvoTro.IxsaVex.SeriesData
{
	[System.CLSCompliant(true)]
	public enum SeriesComponent 
	{ 
		X, 
		Y, 
		Z, 
		Angle, 
		Radius, 
		Open, 
		High, 
		Low, 
		Close,
		Label
	}

	/// <summary>
	/// fieldSource is typed object, so what identifies a field is left to each implementation.
	/// </summary>
	[System.CLSCompliant(true)]
	public interface IConnection
	{
		string ConnectionString{ get; set; }
		string SelectString { get; set; }
		void OpenConnection();
		void CloseConnection();
		void RefreshConnection();
		bool IsConnected();
		bool DoesFieldSourceExist(object fieldSource);
		bool IsNumberType(object fieldSource);
	}

	[System.CLSCompliant(true)]
	public interface IDataRetrieve
	{
		int DataPointCount(object fieldSource);
		/// <summary>
		/// Both bounds come back through out parameters, so an implementation must assign them
		/// before returning, even when the range holds no points.
		/// </summary>
		void FindMinMaxValues(object fieldSource, int startDataPoint, int endDataPoint, out double minValue, out double maxValue);
		double GetValue(object fieldSource, int dataPoint);
		string GetLabel(object fieldSource, int dataPoint);
	}

	[System.CLSCompliant(true)]
	public interface IDataInsert
	{
		/// <summary>
		/// newValue is typed object, so each implementation decides which value types it accepts.
		/// </summary>
		void SetValue(object fieldSource, int dataPoint, object newValue);
	}
}
