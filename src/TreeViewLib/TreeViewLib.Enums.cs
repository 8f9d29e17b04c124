using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;

namespace TreeViewLib
{
	enum OverlayCheckBoxKey
	{
		ShowImage = 0,
		ShowAll_Image = 1,
		ShowROI = 2,
		ShowAll_ROI = 3,
		ShowAllFailed_Image = 4
	}

	/// <summary>
	/// Each node symbol here needs a matching ImageListIndexes entry, but the two enums are ordered
	/// differently, so match by name, not by position.
	/// </summary>
	public enum UnicodeSymbols : int
	{	
		/// <summary>
		/// NOTE: when adding new node, and updating this enum, do not forget to also update
		/// ImageListIndexes enum below
		/// </summary>
		SymbolRegionNode            = 0x229A,
		SymbolEnhancementNode       = 0x2729,
		SymbolRegistrationNode      = 0x2295,		
		SymbolOrientationNode       = 0x21ba,
		SymbolAlgorithmNode         = 0x2738,
        /// <summary>
        /// These are Unicode code points; values below 0x80 here are plain ASCII characters, so
        /// each node symbol stays a single character.
        /// </summary>
        SymbolDimensionNode         = 0x002D,
        SymbolMassCompare			= 0x2263,
        SymbolCorrelation			= 0x002A,
        SymbolLogicalOperation		= 0x0026,
        SymbolCombinatorClient		= 0x25BD,
    }

	/// <summary>
	/// Do not modify positions of nodes since they are used to update bitmasks for overlays
	/// </summary>
	public enum ImageListIndexes : int
	{
		InspectionRoot						= 0,
		Inspection_Region					= 1,
		Inspection_Enhancement				= 2,
		Inspection_Registration				= 3,
		Inspection_Orientation				= 4,
		Inspection_Algorithm				= 5,
		Inspection_Correlation				= 6,
		Inspection_LogicalOperation			= 7,
	};

	enum CursorState
	{
		Normal,
		OverIcon,
		OverErrorLimit,
		OverWarningLimit,
		OverNominal,
		GrabbedErrorLimit,
		GrabbedWarningLimit,
		GrabbedNominal,
	};

	internal struct PlotDataInfo
	{
		/// <summary>
		/// ValueRange takes the axis bounds from the data; ExplicitRange uses the stored min and
		/// max fields.
		/// </summary>
		public enum ScaleMode { ValueRange, ExplicitRange };
		public double	xMin, xMax;
		public double	yMin, yMax;
		public bool		invertYAxis;
		public bool		showXAxis;
		public bool		showYAxis;
		public ScaleMode scaleModeX;
		public ScaleMode scaleModeY;
	};

	/// <summary>
	/// EditorViewMode defines current state of the right side edit view
	/// </summary>
	public enum EditorViewMode : int 
	{ 
		ShowInitialStartupView = 0, 
		ShowRegionFullEdit = 1, 
		ShowInspectionFullEdit = 2,
		ShowMassEdit = 3		
	};

	public enum GraphScaleMode
	{
		GraphScale_LimitsOnly,
		GraphScale_LimitsAndData
	};

	/// <summary>
	/// Numeric values count the limits shown, from zero to two, like LimitMode.
	/// </summary>
	public enum LimitType 
	{ 
		NoLimits = 0, 
		ErrorLimitOnly = 1, 
		ErrorAndWarningLimits = 2 
	};

	public enum LimitState
	{
		HideLimit = 0,
		ShowLimit = 1,
		ModifyLimit = 2,
	};
	public enum LimitMode 
	{ 
		NoLimit = 0, 
		SingleLimit = 1, 
		DualLimit = 2 
	};

	public enum LimitTypes
	{
		NoLimit,
		ErrorMin,
		ErrorMax,
		WarningMin,
		WarningMax,
		Nominal,
		ValueSelector,
	};
}
