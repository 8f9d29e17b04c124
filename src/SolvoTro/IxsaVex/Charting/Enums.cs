using System;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// These are the possible angle modes used to rotate the axis label text
	/// </summary>
	public enum AngularUnits
	{
		/// <summary>
		/// Degrees is a unit of angular measure encompassing 1/360 of a circle
		/// </summary>
		Degrees,

		/// <summary>
		/// A unit of angular measure that is equal to an angle subtended at the center of a circle,
		/// by an arc equal in length to the radius, approximately 57 degrees, 17 minutes, 45 seconds
		/// </summary>
		Radians
	}

	/// <summary>
	/// These are the AXIS modes.
	/// </summary>
	public enum AxisMode
	{ 
		/// <summary>
		/// Uses the column# (1 to N)
		/// </summary>
		Category,

		/// <summary>
		/// Use the value from an X column
		/// </summary>
		Date,

		/// <summary>
		/// Value axis divided evenly
		/// </summary>
		ValueLinear,

		/// <summary>
		/// Value axis divided logarithmically
		/// </summary>
		ValueLog,

		/// <summary>
		/// No mode: the axis does not take part (error bars are not drawn against it)
		/// </summary>
		None
	}

    /// <summary>
    /// Axis position type
    /// </summary>
    public enum AxisPositionType
    {
        /// <summary>
        /// Axis position is variable
        /// </summary>
        Variable,

        /// <summary>
        /// Axis position is left
        /// </summary>
        Left,

        /// <summary>
        /// Axis position is right
        /// </summary>
        Right,

        /// <summary>
        /// Axis position is top
        /// </summary>
        Top,

        /// <summary>
        /// Axis position is bottom
        /// </summary>
        Bottom
    }

	/// <summary>
	/// AXIS SCALE.
	/// </summary>
	public enum AxisScaleType
	{
		/// <summary>
		/// Set to zero if the series values are straddle zero
		/// </summary>
		ZeroOrigin,

		/// <summary>
		/// Max to min of the series which may not be at zero
		/// </summary>
		BestFit,

		/// <summary>
		/// User defined both the minimum and maximum values
		/// </summary>
		UserDefined,

		/// <summary>
		/// Minimum and maximum values are rounded up/down to the closest value
		/// </summary>
		AutoRound,

		/// <summary>
		/// No explicit value, so it takes 4 after AutoRound. Moving members in this enum changes
		/// the numbers of the ones that follow.
		/// </summary>
		SmartScaling
	}

	/// <summary>
	/// AXIS TYPE (used for GetAxis)
	/// </summary>
	[CLSCompliant(true)]
	public enum AxisTypes 
	{ 
		/// <summary>
		/// X-axis
		/// </summary>
		X, 

		/// <summary>
		/// Y-axis
		/// </summary>
		Y, 

		/// <summary>
		/// X-axis Prime
		/// </summary>
		XPrime = 3,

		/// <summary>
		/// Y-axis Prime
		/// </summary>
		YPrime,

		/// <summary>
		/// Angle axis
		/// </summary>
		Angle,

		/// <summary>
		/// Radius axis
		/// </summary>
		Radius,

		// Non-GSL
		/// <summary>
		///  Set the Pie
		/// </summary>
		Pie,	

		// Non-GSL
		/// <summary>
		///  Set the X-axis in the 3D chart
		/// </summary>
		X3D,	

		// Non-GSL
		/// <summary>
		///  Set the Y-axis in the 3D chart
		/// </summary>
		Y3D,	

		// Non-GSL
		/// <summary>
		///  Set the Z-axis in the 3D chart
		/// </summary>
		Z3D,	

		// Non-GSL
		/// <summary>
		///  Set the radar
		/// </summary>
		Radar,

		// Non-GSL
		/// <summary>
		///  Set the funnel
		/// </summary>
		Funnel
	};

	/// <summary>
	/// Background types supported.
	/// </summary>
	[CLSCompliant(true)]
	public enum BackgroundType
	{ 
		/// <summary>
		/// Background with simple pen and brush
		/// </summary>
		Simple,

		/// <summary>
		/// Background with gradient pattern
		/// </summary>
		Gradient ,

		/// <summary>
		/// Background with an image imported
		/// </summary>
		Image,

		/// <summary>
		/// Background with texture type 
		/// </summary>
		Texture,

		/// <summary>
		/// Background with a specify pattern brush
		/// </summary>
		Pattern
	};

	/// <summary>
	/// Border types supported. The border object contains
	/// background and shadow attributes which can be privatized
	/// by this border type setting.
	/// </summary>
	[CLSCompliant(true)]
	public enum BorderType
	{ 
		/// <summary>
		/// No border type
		/// </summary>
		NoBorder,

		/// <summary>
		/// Simple pen and brush painting
		/// </summary>
		Simple,

		/// <summary>
		/// Not support currently
		/// </summary>
		Texture
	};

	/// <summary>
	/// Button states
	/// </summary>
	public enum ButtonState
	{
		/// <summary>
		/// No state
		/// </summary>
		None = 0,

		/// <summary>
		/// Button is up
		/// </summary>
		Up = 1,

		/// <summary>
		/// Button is down
		/// </summary>
		Down = 2
	}

	/// <summary>
	/// How the page address of a byte stream image is given
	/// </summary>
	public enum ByteStreamPageMode
	{
		/// <summary>
		/// Relative URL
		/// </summary>
		RelativeUrl = 0,

		/// <summary>
		/// Absolute URI
		/// </summary>
		AbsoluteUri = 1
	}

	/// <summary>
	/// Cartesian quadrants and axis lines
	/// </summary>
	public enum CartesianQuadrant
	{
		/// <summary>
		/// Quadrant I
		/// </summary>
		QuadrantI = 0,

		/// <summary>
		/// Quadrant II
		/// </summary>
		QuadrantII = 1,

		/// <summary>
		/// Quadrant III
		/// </summary>
		QuadrantIII = 2,

		/// <summary>
		/// Quadrant IV
		/// </summary>
		QuadrantIV = 4,

		/// <summary>
		/// Positive Y-axis line
		/// </summary>
		PositiveYAxisLine = 5,

		/// <summary>
		/// Negative Y-axis line
		/// </summary>
		NegativeYAxisLine = 6,

		/// <summary>
		/// Positive X-axis line
		/// </summary>
		PositiveXAxisLine = 7,

		/// <summary>
		/// Negative X-axis line
		/// </summary>
		NegativeXAxisLine = 8,

		/// <summary>
		/// Origin point
		/// </summary>
		OriginPoint = 9
	}

	/// <summary>
	/// The chart types supported by IxsaVexChartXpress.
	/// </summary>
	[CLSCompliant(true)]
	public enum ChartType
	{ 
		/// <summary>
		/// 2D Area
		/// </summary>
		Area2D = 10,
	
		/// <summary>
		/// 3D Area
		/// </summary>
		Area3D = 20,
	
		/// <summary>
		/// 2D Stacked Area
		/// </summary>
		AreaStacked2D = 30,

		/// <summary>
		/// 3D Stacked Area
		/// </summary>
		AreaStacked3D = 40,

		/// <summary>
		/// 2D Stacked Floating Area
		/// </summary>
		AreaStackedFloating2D = 50,

		/// <summary>
		/// 2D Stacked Percent Area
		/// </summary>
		AreaStackedPercent2D = 60,

		/// <summary>
		/// 3D Stacked Percent Area
		/// </summary>
		AreaStackedPercent3D = 70,

		/// <summary>
		/// 2D Bar
		/// </summary>
		Bar2D = 80,

		/// <summary>
		/// 2D Horizontal Bar
		/// </summary>
		Bar2DHorizontal = 90,

		/// <summary>
		/// 3D Simple Bar
		/// </summary>
		BarSimple3D = 100,	

		/// <summary>
		/// 3D Simple Horizontal Bar
		/// </summary>
		BarSimple3DHorizontal = 110,

		/// <summary>
		/// 2D Stacked Bar
		/// </summary>
		BarStacked2D = 120,

		/// <summary>
		/// 2D Stacked Horizontal Bar
		/// </summary>
		BarStacked2DHorizontal = 130,

		/// <summary>
		/// 3D Stacked Bar
		/// </summary>
		BarStacked3D = 140,

		/// <summary>
		/// 3D Stacked Horizontal Bar
		/// </summary>
		BarStacked3DHorizontal = 150,

		/// <summary>
		/// 2D Stacked Floating Bar
		/// </summary>
		BarStackedFloating2D = 160,

		/// <summary>
		/// 2D Stacked Floating horizontal Bar
		/// </summary>
		BarStackedFloating2DHorizontal = 170,

		/// <summary>
		/// 3D Stacked Floating Bar
		/// </summary>
		BarStackedFloating3D = 180,

		/// <summary>
		/// 3D Stacked Floating Horizontal Bar
		/// </summary>
		BarStackedFloating3DHorizontal = 190,

		/// <summary>
		/// 2D Stacked Percent Bar
		/// </summary>
		BarStackedPercent2D = 200,

		/// <summary>
		/// 2D Stacked Percent Horizontal Bar
		/// </summary>
		BarStackedPercent2DHorizontal = 210,

		/// <summary>
		/// 3D Stacked Percent Bar
		/// </summary>
		BarStackedPercent3D = 220,

		/// <summary>
		/// 3D Stacked Percent Horizontal Bar
		/// </summary>
		BarStackedPercent3DHorizontal = 230,

		/// <summary>
		/// 3D Z-Cluster Bar
		/// </summary>
		BarZCluster3D = 240,

		/// <summary>
		/// 3D Z-Cluster Horizontal Bar
		/// </summary>
		BarZCluster3DHorizontal = 250,

		/// <summary>
		/// 2D Bubble
		/// </summary>
		Bubble2D = 260,

		/// <summary>
		/// 2D CandleStick
		/// </summary>
		CandleStick2D = 270,
		 
		/// <summary>
		/// 2D Funnel
		/// </summary>
		Funnel = 273,

		/// <summary>
		/// 2D Gantt
		/// </summary>
        Gantt2D = 275,

		/// <summary>
		/// 2D HighLow
		/// </summary>
		HighLow2D = 280,
	
		/// <summary>
		/// 2D Line
		/// </summary>
		Line2D = 290,
	
		/// <summary>
		/// 3D Line
		/// </summary>
		Line3D = 300,
	
		/// <summary>
		/// 2D Pie
		/// </summary>
		Pie2D = 310,
	
		/// <summary>
		/// 3D Pie
		/// </summary>
		Pie3D = 320,
	
		/// <summary>
		/// 2D Polar
		/// </summary>
		Polar2D = 330,

		/// <summary>
		/// 2D Radar
		/// </summary>
		Radar2D = 335,
	
		/// <summary>
		/// 2D Range
		/// </summary>
		Range2D = 340,
	
		/// <summary>
		/// 2D Scatter
		/// </summary>
		Scatter2D = 350,
	
		/// <summary>
		/// 3D Scatter
		/// </summary>
		Scatter3D = 360,
	
		/// <summary>
		/// 3D Surface
		/// </summary>
		Surface3D = 370,
	
		/// <summary>
		/// 2D Volume
		/// </summary>
		Volume2D = 380
	}

    /// <summary>
    /// Defines how a picture will be clipped when placed on a chart as the chart's background.
    /// </summary>
    public enum ClipShape
    {
        /// <summary>
        /// Chart background picture is clipped using a regular rectangle with the same size as the chart.
        /// </summary>
        Rectangle=0,

        /// <summary>
        /// Chart background picture is clipped using a circle inscribed in a rectangle with the same size
        /// as the chart widht x height.
        /// </summary>
        Circle=1,
    
        /// <summary>
        /// Chart background picture is clipped using the path in the IxsaVex.Charting.Chart.Background.OutlinePath 
        /// path object. The chart background picture is expecred to have a clear background and the clipped 
        /// area within the outline path is to be displayed.
        /// </summary>
        Path=2,
        
        /// <summary>
        /// Chart background picture is clipped using a region. The region is created by merging regions
        /// stored in the IxsaVex.Charting.Chart.Background.ChartRegionList IxsaVex.Charting.ChartRegionList.
        /// </summary>
        Region=3
    }

	/// <summary>
	/// Context menu items offered on the chart
	/// </summary>
	[CLSCompliant(true)]
	public enum ContextMenuItem
	{
		/// <summary>
		/// No context menu item
		/// </summary>
		None = 0,

		/// <summary>
		/// Property window item
		/// </summary>
		PropertyWindow = 1,

		/// <summary>
		/// Property pages item
		/// </summary>
		PropertyPages = 2,

		/// <summary>
		/// Both property window and property pages items
		/// </summary>
		Both = 3,

		/// <summary>
		/// Alternate context menu
		/// </summary>
		AlternateContextMenu = 4,

		/// <summary>
		/// The form's context menu is enabled
		/// </summary>
		EnableFormContextMenu = 5
	}

	/// <summary>
	/// Specify which positions the chart object can override the
	/// default chart placement. Properties may use these setting.
	/// </summary>
	public enum CoupleToEdge
	{ 
		/// <summary>
		/// Chart title, Legend
		/// </summary>
		Bottom, 

		/// <summary>
		/// Chart title, Legend
		/// </summary>
		Left, 

		/// <summary>
		/// Chart title, Legend
		/// </summary>
		Right, 

		/// <summary>
		/// Chart title, Legend
		/// </summary>
		Top
	};

	/// <summary>
	/// The chart object another object is coupled to
	/// </summary>
	public enum CoupleToObject
	{
		/// <summary>
		/// Not coupled
		/// </summary>
		None = 0,

		/// <summary>
		/// Coupled to the chart title
		/// </summary>
		ChartTitle = 1,

		/// <summary>
		/// Coupled to the grid
		/// </summary>
		Grid = 2,

		/// <summary>
		/// Coupled to the legend
		/// </summary>
		Legend = 3
	}
	
	/// <summary>
	/// Grid line types for 3D chart.
	/// </summary>
	public enum GridLineType
	{
		/// <summary>
		/// Circle grid line with pen
		/// </summary>
		Circle,

		/// <summary>
		/// Polygon grid line with pen
		/// </summary>
		Polygon
	}

	// Axis decorations
	internal enum DecorType
	{
		/// <summary>
		/// Values are fixed at 0 to 3 and do not change if members are reordered.
		/// </summary>
		MajorTick = 0,
		MinorTick = 1,
		GridLine = 2,
		Label = 3
	}

	/// <summary>
	/// Which ASP.NET temporary files are deleted
	/// </summary>
	public enum DeleteASPNetTempFileMode
	{
		/// <summary>
		/// Only the files of the web control
		/// </summary>
		OnlyWebControlFiles = 0,

		/// <summary>
		/// All temporary files
		/// </summary>
		AllTempFiles = 1
	}

	/// <summary>
	/// Start position of diagonal lighting
	/// </summary>
	public enum DiagonalLightingStartPosition
	{
		/// <summary>
		/// Lighting starts at the top left
		/// </summary>
		TopLeft = 0,

		/// <summary>
		/// Lighting starts at the bottom left
		/// </summary>
		BottomLeft = 1
	}

    /// <summary>
    /// IxsaVex.Charting.Chart.Grid.ChartOrigin property associated with which intersection of the X-axis and Y-axis to use as IAxis.Origin.
    /// </summary>
    public enum DrawingOrigin
    {
        /// <summary>
        /// AxisX.Origin=zero and AxisY.Origin=IGSL_ZERO when each axis is linear. AxisX.Origin =XMin
        /// and AxisY.Origin=YMin when each axis is logarithmic.
        /// </summary>
        Auto,

        /// <summary>
        /// AxisX.Origin=zero and AxisY.Origin=zero when each axis is linear. AxisX.Origin =zero
        /// and AxisY.Origin=zero when each axis is logarithmic.
        /// </summary>
        StartZero,
        
        /// <summary>
        /// AxisX.Origin=AxisX.Min and AxisY.Origin=AxisY.Min when each axis is linear.
        /// AxisX.Origin =AxisX.Min and AxisY.Origin=AxisY.Min when each axis is logarithmic.
        /// </summary>
        StartDataValue
    }

	// Used by annotation
	internal enum AngleToDraw
	{
		/// <summary>
		/// Values are fixed at 0 to 2, so they stay the same even if members are reordered.
		/// </summary>
		Between0and180 = 0,
		Between180and360 = 1,
		AllBetween0and360 = 2
	}

	// Used by annotation
	internal enum FillShape
	{	
		/// <summary>
		/// Only Rect is given a value; the rest follow as Ellipse 1, Path 2 and Pie 3.
		/// </summary>
		Rect = 0,
		Ellipse,
		Path,
		Pie
	};

	/// <summary>
	/// Edge effect type
	/// </summary>
	[CLSCompliant(true)]
	public enum EdgeEffectType
	{	
		/// <summary>
		/// No edge effect
		/// </summary>
		NoEdgeEffect,
		/// <summary>
		/// Drop shadow edge effect
		/// </summary>
		DropShadow,
		/// <summary>
		/// Gradient drop shadow edge effect
		/// </summary>
		GradientDropShadow,
		/// <summary>
		/// Raised edge effect
		/// </summary>
		Raised,
		/// <summary>
		/// Lower edge effect
		/// </summary>
		Lowered,
		/// <summary>
		/// Fade edge effect
		/// </summary>
		Fade
	};

	/// <summary>
	/// Error bar type
	/// </summary>
	public enum ErrorBarType
	{	
		/// <summary>
		/// Off error bar
		/// </summary>
		Off,
		/// <summary>
		/// Fixed error bar
		/// </summary>
		Fixed,
		/// <summary>
		/// Percent error bar
		/// </summary>
		Percent, 
		/// <summary>
		/// Standard Error error bar
		/// </summary>
		Standard, 
		/// <summary>
		/// Standard Deviation error bar
		/// </summary>
		StandardDeviation, 
		/// <summary>
		/// User defined error bar
		/// </summary>
		UserDefined
	};

	/// <summary>
	/// Mouse event types
	/// </summary>
	public enum EventType
	{
		/// <summary>
		/// No event
		/// </summary>
		None = 0,

		/// <summary>
		/// Mouse click
		/// </summary>
		MouseClick = 1,

		/// <summary>
		/// Mouse move
		/// </summary>
		MouseMove = 2,

		/// <summary>
		/// Mouse hover
		/// </summary>
		MouseHover = 3,

		/// <summary>
		/// Mouse wheel
		/// </summary>
		MouseWheel = 4
	}

	// Export destination
	internal enum ExportTo
	{
		/// <summary>
		/// Values are fixed at 0 and 1.
		/// </summary>
		File = 0,
		Stream = 1
	}


	/// <summary>
	/// Gradient type
	/// </summary>
	[CLSCompliant(true)]
	public enum GradientType
	{	
		/// <summary>
		/// Gradient type: Vertical bottom up
		/// </summary>
        VerticalBottomUp,
		/// <summary>
		/// Gradient type: Vertical top down
		/// </summary>
		VerticalTopDown,
		/// <summary>
		/// Gradient type: Vertical middle out
		/// </summary>
		VerticalMiddleOut, 
		/// <summary>
		/// Gradient type: Vertical edges in
		/// </summary>
		VerticalEdgesIn, 
		/// <summary>
		/// Gradient type: Horizontal left right
		/// </summary>
		HorizontalLeftRight, 
		/// <summary>
		/// Gradient type: Horizontal right left
		/// </summary>
		HorizontalRightLeft, 
		/// <summary>
		/// Gradient type: Horizontal middle out
		/// </summary>
		HorizontalMiddleOut, 
		/// <summary>
		/// Gradient type: Horizontal edges in
		/// </summary>
		HorizontalEdgesIn, 
		/// <summary>
		/// Gradient type: Diagonal bottom left up start at
		/// </summary>
		DiagonalBottomLeftUpStartAt, 
		/// <summary>
		/// Gradient type: Diagonal bottom left up end at
		/// </summary>
		DiagonalBottomLeftUpEndAt, 
		
		/// <summary>
		/// Gradient type: Diagonal bottom left up middle out
		/// </summary>
		DiagonalBottomLeftUpMiddleOut, 
		/// <summary>
		/// Gradient type: Diagonal bottom left up edges in
		/// </summary>
		DiagonalBottomLeftUpEdgesIn, 
		/// <summary>
		/// Gradient type: Diagonal top left down start at
		/// </summary>
		DiagonalTopLeftDownStartAt, 
		/// <summary>
		/// Gradient type: Diagonal top left down end at
		/// </summary>
		DiagonalTopLeftDownEndAt, 
		/// <summary>
		/// Gradient type: Diagonal top left down middle out
		/// </summary>
		DiagonalTopLeftDownMiddleOut, 
		/// <summary>
		/// Gradient type: Diagonal top left down edges in
		/// </summary>
		DiagonalTopLeftDownEdgesIn, 
		/// <summary>
		/// Gradient type: Corner from top left
		/// </summary>
		CornerFromTopLeft, 
		/// <summary>
		/// Gradient type: Corner from top right
		/// </summary>
		CornerFromTopRight, 
		/// <summary>
		/// Gradient type: Corner from bottom right
		/// </summary>
		CornerFromBottomRight, 
		/// <summary>
		/// Gradient type: Corner from bottom left
		/// </summary>
		CornerFromBottomLeft, 
		/// <summary>
		/// Gradient type: Radially center out
		/// </summary>
		RadiallyCenterOut, 
		/// <summary>
		/// Gradient type: Radially Edges in
		/// </summary>
		RadiallyEdgesIn, 
		/// <summary>
		/// Gradient type: Three D bubble
		/// </summary>
		ThreeDBubble

	};

	/// <summary>
	/// Anchor styles of a chart object
	/// </summary>
	[Flags]
	public enum GSAnchorStyles
	{
		/// <summary>
		/// Not anchored
		/// </summary>
		None = 0,

		/// <summary>
		/// Anchored left
		/// </summary>
		Left = 4,

		/// <summary>
		/// Anchored top
		/// </summary>
		Top = 1,

		/// <summary>
		/// Anchored bottom
		/// </summary>
		Bottom = 2,

		/// <summary>
		/// Anchored right
		/// </summary>
		Right = 8,

		/// <summary>
		/// Anchored top and left
		/// </summary>
		TopLeft = 5,

		/// <summary>
		/// Anchored top and bottom
		/// </summary>
		TopBottom = 3,

		/// <summary>
		/// Anchored left and right
		/// </summary>
		LeftRight = 12,

		/// <summary>
		/// Anchored bottom and right
		/// </summary>
		BottomRight = 10,

		/// <summary>
		/// Anchored top and right
		/// </summary>
		TopRight = 9,

		/// <summary>
		/// Anchored bottom and left
		/// </summary>
		BottomLeft = 6,

		/// <summary>
		/// Anchored bottom, left and top
		/// </summary>
		BottomLeftTop = 7,

		/// <summary>
		/// Anchored left, top and right
		/// </summary>
		LeftTopRight = 13,

		/// <summary>
		/// Anchored bottom, top and right
		/// </summary>
		BottomTopRight = 11,

		/// <summary>
		/// Anchored bottom, left and right
		/// </summary>
		BottomLeftRight = 14,

		/// <summary>
		/// Anchored on all sides
		/// </summary>
		BottomLeftTopRight = 15
	}

	/// <summary>
	/// Masking a chart with a image buffer requires a light or dark background color. 
	/// Because GIF color palettes are restricted to 255 entries, two methods are provided 
	/// to improve color image quality. 
	/// PaletteQuantized and OctreeQuantized both can accept a BitmapBuf,
	/// but PaletteQuantized is much faster.
	/// </summary>
	public enum GifColorPalette
	{	
		/// <summary>
		/// Color image quality is improved with a octree color quantization algorithm
		/// </summary>
        OctreeQuantized=10,

		/// <summary>
		/// Color image quality is improved with a bitman frequency  color quantization algorithm.
		/// </summary>
        PaletteQuantized=20,
        
		/// <summary>
        /// A Netscape Web safe color pallete consisting on 213 colors is used:as these
        /// colors are same across all platforms, flat shading of the image is possible
        /// when containing solids of those listed Websafe colors   
		/// </summary>
        WebSafe=30
	}

	/// <summary>
	/// How the chart image is delivered
	/// </summary>
	public enum ImageFileMode
	{
		/// <summary>
		/// The image is written to disk
		/// </summary>
		WriteToDisk = 0,

		/// <summary>
		/// The image is sent as a byte stream
		/// </summary>
		ByteStream = 1
	}

	/// <summary>
	/// The alignment of the legend box within its area 
	/// when the area is larger than the legend box size.
	/// </summary>
	[CLSCompliant(true)]
	public enum LegendBoxAlignment
	{ 
		/// <summary>
		/// Legend box aligned to left-top of area
		/// </summary>
		LeftTop, 

		/// <summary>
		/// Legend box aligned to left-center of area
		/// </summary>
		LeftCenter,

		/// <summary>
		/// Legend box aligned to left-bottom of area
		/// </summary>
		LeftBottom,

		/// <summary>
		/// Legend box aligned to top-center of area
		/// </summary>
		CenterTop,

		/// <summary>
		/// Legend box aligned to bottom-center of area
		/// </summary>
		CenterBottom,

		/// <summary>
		/// Legend box aligned to top-right of area
		/// </summary>
		RightTop,
		
		/// <summary>
		/// Legend box aligned to right-center of area
		/// </summary>
		RightCenter,

		/// <summary>
		/// Legend box aligned to bottom-right of area
		/// </summary>
		RightBottom
	};
	
	/// <summary>
	/// An enumerated type used by legendbox to determines how 
	/// each SeriesDrawing is clipped in the legend box.
	/// </summary>
	[CLSCompliant(true)]
	public enum LegendBoxMode
	{
		/// <summary>
		/// The SeriesDrawing icon will be turned on at the legendbox
		/// </summary>
		IconsOn, 

		/// <summary>
		/// The SeriesDrawing appears as a member of the clipped list of series names
		/// </summary>
		BoxesOn, 

		/// <summary>
		/// The SeriesDrawing icon will be turned off and removed at the legendbox
		/// </summary>
		Off
	};

	/// <summary>
	/// Limit fill modes.
	/// Determines how the area AT or above the HighLimit 
	/// and AT or below the LowLimit is filled.
	/// </summary>
	public enum LimitFillMode
	{ 
		/// <summary>
		/// Limit line is turned off
		/// </summary>
		Off,

		/// <summary>
		/// Limit line is drawn on outside
		/// </summary>
		Outside,
		
		/// <summary>
		/// Limit line is drawn on inside
		/// </summary>
		Inside
	};

	/// <summary>
	/// Enum: LimitLineMode
	/// Determines which, if any, of the limit lines and 
	/// their text labels should be displayed.
	/// </summary>
	public enum LimitLineMode
	{ 
		/// <summary>
		/// Limit line is turned off
		/// </summary>
		Off,

		/// <summary>
		/// Limit line is drawn at the high line
		/// </summary>
		HighLine,
		
		/// <summary>
		/// Limit line is drawn at the low line
		/// </summary>
		LowLine,

		/// <summary>
		/// Limit line is drawn at both high line and low line
		/// </summary>
		Both
	};

	/// <summary>
	/// Supported marker fill types.
	/// </summary>
	[CLSCompliant(true)]
	public enum MarkerFillType
	{ 
		/// <summary>
		/// Solid color marker
		/// </summary>
		Solid,

		/// <summary>
		/// Gradient color marker
		/// </summary>
		Gradient,

		/// <summary>
		/// Patterned color marker
		/// </summary>
		Pattern
	};
	
	/// <summary>
	/// Marker type property associated with the
	/// SeriesLine, SeriesMarkers and PathMarker classes
	/// </summary>
	[CLSCompliant(true)]
	public enum MarkerType
	{ 
		/// <summary>
		/// Marker is disable or not defined
		/// </summary>
		CurChartType, 

		/// <summary>
		/// Marker type is used for Bar, Gantt and Funnel chart
		/// </summary>
		Bar, 

		/// <summary>
		/// Marker type is used for Line, Area and Contour chart
		/// </summary>
		Line,
		
		/// <summary>
		/// Marker type is used for Scatter chart
		/// </summary>
		Scatter,

		/// <summary>
		/// Marker type is used for Area chart
		/// </summary>
		Area,

		/// <summary>
		/// Marker type is used for Pie chart
		/// </summary>
		Pie,

		/// <summary>
		/// Marker type is used for Stick chart
		/// </summary>
		Stick,

		/// <summary>
		/// Marker type is used for Range chart
		/// </summary>
		Range,

		/// <summary>
		/// Marker type is used for HighLow chart
		/// </summary>
		HighLow,

        /// <summary>
        /// Marker type is used for CandleStick chart
        /// </summary>
		CandleStick,

		/// <summary>
		/// Marker type is used for Bubble chart
		/// </summary>
		Bubble,

		/// <summary>
		/// Marker type is used for Polar chart
		/// </summary>
		Polar,

		/// <summary>
		/// Marker type is used for Radar chart
		/// </summary>
		Radar,

		/// <summary>
		/// Marker type is used for Gantt Chart
		/// </summary>
		Gantt,

		/// <summary>
		/// Marker type is used for Funnel Chart
		/// </summary>
		Funnel
	}

    /// <summary>
    /// Possible fixed palette types.
    /// </summary>
	[CLSCompliant(true)]
	public enum PaletteType
	{	
		/// <summary>
		/// Autumn: earth tone colors
		/// </summary>
		Autumn=20,

		/// <summary>
		/// Beach: cool water colors
		/// </summary>
		Beach=30,

		/// <summary>
		/// BlueSkys: blue & white colors
		/// </summary>
		BlueSkys=40,

		/// <summary>
		/// Cool: cool colors
		/// </summary>
		Cool=50,

		/// <summary>
		/// Default
		/// The WinChart property dialog and examples use the ".NET Framework Color" palette for the DataSeries colors.
		/// </summary>
		Default=60,

		/// <summary>
		/// DivergeBrownBlue
		/// </summary>
		DivergeBrownBlue=80,

		/// <summary>
		/// DivergePinkGreen
		/// </summary>
		DivergePinkGreen=100,

		/// <summary>
		/// DivergeRedViolet
		/// </summary>
		DivergeRedViolet=120,

		/// <summary>
		/// DivergeRustBlue
		/// </summary>
		DivergeRustBlue=140,

		/// <summary>
		/// DivergeVioletGreen
		/// </summary>
		DivergeVioletGreen=160,

        /// <summary>
        /// Earthtones: earth tones from vicinity green to brown 
        /// </summary>
		Earthtones=165,

		/// <summary>
		/// Garden
		/// </summary>
		Garden=170,

        /// <summary>
        /// SolvoTro .NET Color Palette
        /// </summary>
        SolvoTro=175,

        /// <summary>
        /// Grayscale1: darker gray
        /// </summary>
		Grayscale1=180,

        /// <summary>
        /// Grayscale2: light gray
        /// </summary>
		Grayscale2=200,

        /// <summary>
        /// Grayscale3: from light to dark
        /// </summary>
		Grayscale3=220,

		/// <summary>
		/// Metals
		/// </summary>
		Metals=227,

		/// <summary>
		/// Neon: from red, pink, purple, followed by light and dark blue
		/// </summary>
		Neon=234,

		/// <summary>
		/// Ocean
		/// </summary>
		Ocean=240,

		/// <summary>
		/// Pastel: light pastel colors
		/// </summary>
		Pastel=260,

		/// <summary>
		/// Primary: primary colors
		/// </summary>
		Primary=267,

		/// <summary>
		/// Produce
		/// </summary>
		Produce=274,

		/// <summary>
		/// Rainbow
		/// </summary>
		Rainbow=280,

		/// <summary>
		/// Rich: dark rich colors
		/// </summary>
		Rich=290,

		/// <summary>
		/// SequentialBlue
		/// </summary>
		SequentialBlue=300,

		/// <summary>
		/// SequentialBlueViolet
		/// </summary>
		SequentialBlueViolet=320,

		/// <summary>
		/// SequentialGreen
		/// </summary>
		SequentialGreen=340,

		/// <summary>
		/// SequentialPinkViolet
		/// </summary>
		SequentialPinkViolet=360,

		/// <summary>
		/// SequentialRed
		/// </summary>
		SequentialRed=380,

		/// <summary>
		/// SequentialYellowGreen
		/// </summary>
		SequentialYellowGreen=400,

		/// <summary>
		/// SequentialYellowRed
		/// </summary>
		SequentialYellowRed=420,

        /// <summary>
        /// Spicey: spicey colors range from dark red to pink, from red to dark orange, from orange to dark yellow, to dark blue, and back to dark blue with cyan
        /// </summary>
		Spicey=440,

		/// <summary>
		/// StoneWashed
		/// </summary>
		StoneWashed=460,

		/// <summary>
		/// Vibrant: vibrant colors
		/// </summary>
		Vibrant=467,

		/// <summary>
		/// Warm: warm colors
		/// </summary>
		Warm=474,

		/// <summary>
        /// WebSafe: The Internet does not guarantee that colors are being displayed in the same as they are displayed on remote computers. To ensure that an color is similar on all colors, we recommend using a Web-safe color. They appear the same because they were rendered using a pallete common to all colors. This Netscape Web safe color palette consisting on 213 colors is used:as these colors are same across all platforms, flat shading of the image is possible when containing solids of those listed Websafe colors
		/// </summary>
		WebSafe=480
	};
}
