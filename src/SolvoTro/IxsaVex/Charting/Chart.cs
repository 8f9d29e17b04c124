/*
 * Holds one chart's state and keeps its parts in step. Construction builds the grid, legend,
 * title, background, border, annotation list and series list, and subscribes to their change
 * events; those notices flow back through PropertyChangedHandler, RecalcLayout and
 * FireChartChangedEvent to tell a host which rectangle to repaint. A per-type helper,
 * chartTypeHelper, is rebuilt whenever the chart type changes or settings are read, and is handed
 * to the series drawings. Settings travel as XML templates or property files, and painting targets
 * any Graphics for screen, export or print. The ctrlEvent_ methods turn host mouse input into
 * selection, dragging, resizing and chart or marker events.
 */
#region USING_DIRECTIVES

using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Collections;

using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;

using System.Windows.Forms;

using System.Web.UI;
using System.Data;



using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.GSNet.Charting;
#endregion USING_DIRECTIVES

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Chart derives from no base class, so it neither paints nor receives input by itself. A host
	/// calls Paint with its own PaintEventArgs, forwards its mouse events to the ctrlEvent_
	/// methods, and repaints whatever rectangle ChartChangedEvent reports.
	/// </summary>
	[TypeConverterAttribute(typeof(ChartConverter))]
	[CLSCompliant(true)]
	[System.ComponentModel.Browsable(true)]
	[DescriptionAttribute("What type of description needs to go here?")]
	public class Chart : IAnnotationListConsumer
	{
		//Chart Members
		private AccessWizardDesigner propWizardDesigner;

		/// <summary>
		/// Created in ChartConstruction with a back reference to this chart, so it is null until
		/// construction reaches that step.
		/// </summary>
		internal ChartDesigners			propDesigners;
		/// <summary>
		/// One Template instance serves both TemplateLoad and TemplateSave. ChartConstruction gives
		/// it its Chart back reference.
		/// </summary>
		internal Template				propTemplate;
		internal GridTitles				propGridTitles;
		/// <summary>
		/// Raises SeriesDefaultChangedEvent and PropertyChangedEvent, both of which are subscribed
		/// in ChartConstruction and removed in UnregisterForEvents.
		/// </summary>
		internal SeriesDefaults		propSeriesDefaults;
		/// <summary>
		/// Written directly by SerializeFromTemplate and ReadProperties, which bypasses
		/// ChartTypeChanged. Those readers therefore rebuild chartTypeHelper themselves afterwards.
		/// </summary>
		internal ChartType				propChartType;

		/// <summary>
		/// The chart-level objects below are made by the Create methods only when the field is
		/// still null. Each of them reports changes to PropertyChangedHandler.
		/// </summary>
		internal Background			propBackground;
		internal OleDBConnect			propOleDBConnect;
		internal Border				propBorder;
		internal Title					propTitle;
		internal Grid					propGrid;
		internal Legend				propLegend;
		/// <summary>
		/// Registered with SetAnnotationListConsumer, so the collection reports back to this chart.
		/// Hit testing walks it from the last item to the first, and painting walks it from the
		/// first to the last.
		/// </summary>
		internal AnnotationCollection		propAnnotationList;
		
		/// <summary>
		/// Holds the enable flags that ProcessMouseEvent reads to decide whether to build and raise
		/// chart events and marker events for each kind of mouse event.
		/// </summary>
		internal ChartEventWrapper		propChartEventsToEnable;
		internal SeriesDrawingCollection	propSeriesDrawingList;
    
		/// <summary>
		/// The three image map strings start empty. The URL and tooltip are HTML-attribute encoded
		/// when rendered; the extra string is written exactly as stored.
		/// </summary>
		internal string					propImageMapUrl;
		internal string					propTooltipText;
		internal string					propImageMapExtraString;
		/// <summary>
		/// When false, RenderImageMap writes nothing at all, so WriteImageMapString returns an
		/// empty string.
		/// </summary>
		internal bool					propEnableWebHotSpots;
		/// <summary>
		/// Kept so the getter reports the last value pushed to the title and the annotations. The
		/// chart itself draws no text from it.
		/// </summary>
		internal bool					propAutoSizeText;
    
		/// <summary>
		/// Decides which standard pages LoadPropertyPages adds and which of them the sheet opens
		/// on.
		/// </summary>
		internal PropertyPageEnabler	propRunTimeProperties;
		/// <summary>
		/// Both custom lists receive this chart in their constructors and are cleared by
		/// RemoveAllSeries. customXLabelList is turned into an axis label series by
		/// AssignCustomXLabels.
		/// </summary>
		internal CustomDataList			dataCustomList;
		internal	CustomXLabelDataList	customXLabelList;
		/// <summary>
		/// While false, PropertyChangedHandler drops child notices unless a notice sets
		/// alwaysForceInvalidate. Many methods save it, clear it for a batch of changes and then
		/// restore it. FireChartChangedEvent does not consult it.
		/// </summary>
		internal bool					propAutoInvalidate;
		/// <summary>
		/// Chart extent in pixels, kept at least 1 by 1 by the Size setter. It serves as the
		/// full-chart invalidation rectangle and as the divisor in GenerateQuickLayout.
		/// </summary>
		internal Size					propSize;
		/// <summary>
		/// Applied to the Graphics at the start of Paint, Print and PrintChart. Background and
		/// border drawing temporarily switch it to None.
		/// </summary>
		internal SmoothingMode			propSmoothingMode;

		internal AnimatedGif			propAnimatedGif;

		/// <summary>
		/// Rebuilt by ChartTypeChanged, ReadTemplate and ReadProperties. The new instance is handed
		/// to each series drawing so that all of them reconcile data against the same active chart
		/// type.
		/// </summary>
		internal ChartTypeBase			chartTypeHelper;
		/// <summary>
		/// Replaced by the selected object's cursor during mouse moves over it, and reapplied to
		/// Cursor.Current throughout drag and resize steps.
		/// </summary>
		internal Cursor					theCursor;

		// For mouse down/moves
		private VisualChartObject		selectedObject;
		/// <summary>
		/// Margin added around a selected object's rectangle when invalidating, so its selection
		/// graphics are repainted too. It is copied once from VisualObject.iSelectionWidth.
		/// </summary>
		private int						selectionWidth;
		/// <summary>
		/// Gesture state machine. It is None between gestures, set by DragBegin or ResizeBegin on
		/// mouse down, and reset by DragEnd or ResizeEnd on mouse up.
		/// </summary>
		private enum DragOp { None, Drag, Size };
		private DragOp					dragOp;
		/// <summary>
		/// Handle grabbed at ResizeBegin. Resize uses it to choose which edges follow the mouse.
		/// </summary>
		private SizeHandle				resizeHandle;
		/// <summary>
		/// Corner opposite the grabbed handle. It stays fixed while the other edges follow the
		/// mouse.
		/// </summary>
		private Point					resizeAnchorPoint;
		/// <summary>
		/// Object rectangle before the latest resize step. It is used to invalidate the area the
		/// object is leaving.
		/// </summary>
		private Rectangle				lastKnownRectangle;
		/// <summary>
		/// Distance from the object's top-left corner to the mouse at drag start. It keeps the
		/// grabbed point under the cursor while dragging.
		/// </summary>
		private Size					dragOffset;

		/// <summary>
		/// Set by each ctrlEvent_ handler before ProcessMouseEvent and reset to None afterwards.
		/// ProcessMouseEvent and the Fire methods test this field rather than their own parameter.
		/// </summary>
		private EventType				eventType;
		internal string				imageMapText;
    
		/// <summary>
		/// While false, RecalcLayout, ReconcileAndRecalcAll, ReconcileDataAndRecalc,
		/// CoupleToHandler, SeriesDefaultChangedHandler and ProcessAnchoredObject return at once.
		/// BeginInit and EndInit toggle it, and the readers switch it off briefly around size and
		/// layout changes.
		/// </summary>
		private bool					reconcileRecalcEnabled;
		// This allows the template to be read in without resizing the chart objects.
		internal bool					disableAnchoring;

		//Titles at the grid
		private String					gridTopTitle;
		/// <summary>
		/// Name values that the SetGrid Title methods give their annotations and that the GetGrid
		/// Title methods look up in AnnotationList.
		/// </summary>
		private String					gridLeftTitle;
		private String					gridRightTitle;
		private String					gridBottomTitle;

		/// <summary>
		/// Every Export overload and both ExportToClipboard overloads delegate to this object,
		/// which is created last in ChartConstruction.
		/// </summary>
		private ImageExporter			imageExporter;

	  //EVENTS
		[Browsable(false)]
		public event ChartSelectionChangedHandler ChartSelectionChangedEvent;
		[Browsable(false)]
		public event ChartReadTemplateEventHandler ChartReadTemplateEvent;
		[Browsable(false)]
		public event ChartChangedEventHandler ChartChangedEvent;
		[Browsable(false)]
		public event ChartMouseEventHandler MouseClickChartEvent;
		[Browsable(false)]
		public event ChartMouseEventHandler MouseMoveChartEvent;
		[Browsable(false)]
		public event ChartMouseEventHandler MouseHoverChartEvent;
		[Browsable(false)]
		public event ChartMouseEventHandler MouseWheelChartEvent;
		[Browsable(false)]
		public event ChartMarkerEventHandler MouseClickMarkerEvent;
		[Browsable(false)]
		public event ChartMarkerEventHandler MouseMoveMarkerEvent;
		[Browsable(false)]
		public event ChartMarkerEventHandler MouseHoverMarkerEvent;
		/// <summary>
		/// Internal event raised only by ProcessMouseEventForToolTip, on mouse moves while
		/// enableChartEventForToolTip is set.
		/// </summary>
		internal event ChartMarkerEventHandler MouseMoveMarkerEventForToolTip;
		[Browsable(false)]
		public event ChartMarkerEventHandler MouseWheelMarkerEvent;
		/// <summary>
		/// Raised inside Paint after the chart objects are drawn, with the transform reset to what
		/// it was at the start of painting.
		/// </summary>
		[Browsable(false)]
		public event PostPaintEventHandler OnPostPaintEvent;
		/// <summary>
		/// Raised inside Paint after background and border but before the chart objects. The
		/// transform is reset after it, so handler changes do not affect object drawing.
		/// </summary>
		[Browsable(false)]
		public event PrePaintEventHandler OnPrePaintEvent;

		/// <summary>
		/// Gate for the tooltip path in ProcessMouseEventForToolTip. It starts false, so no tooltip
		/// events are raised until it is set.
		/// </summary>
		internal bool enableChartEventForToolTip;
		/// <summary>
		/// Set by AssignCustomXLabels. RemoveAllSeries clears the axis label series only while it
		/// is true.
		/// </summary>
		internal bool usingCustomXLabels;

	  //EVENT DELEGATES
		public delegate void ChartSelectionChangedHandler(object sender, ChartSelectionChangedEventArgs e);
		public delegate void ChartReadTemplateEventHandler(object sender, EventArgs e);
		public delegate void ChartChangedEventHandler(object sender, ChartChangedEventArgs e);
		public delegate void ChartMouseEventHandler(object sender, ChartMouseEventArgs e);
		public delegate void ChartMarkerEventHandler(object sender, MarkerMouseEventArgs e);
		/// <summary>
		/// The paint hook delegates carry no sender, only the PaintEventArgs that Paint is drawing
		/// with.
		/// </summary>
		public delegate void PostPaintEventHandler(PaintEventArgs e);
		public delegate void PrePaintEventHandler(PaintEventArgs e);


		#region PROPERTIES
		//##### Chart Properties ########################################################################
		[CategoryAttribute("Wizard"),
		Editor(typeof(AccessWizardDesignerEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DescriptionAttribute("Press the button to open the Wizard designer."),
		ReadOnly(true)]
		public AccessWizardDesigner ChartWizard
		{
			get
			{
				return propWizardDesigner;
			}
		}

		[CategoryAttribute("Designers"),
		Browsable(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DescriptionAttribute("Expand to see Designers.")
		]
		public ChartDesigners Designers
		{
			get
			{
				return propDesigners;
			}
		}

		[CategoryAttribute("Template"),
		Editor(typeof(TemplateEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DescriptionAttribute("Press the button to load a template."),
		ReadOnly(true)]
		public Template TemplateLoad
		{
			get
			{
				return propTemplate;
			}
		}

		[CategoryAttribute("Template"),
		Editor(typeof(TemplateEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DescriptionAttribute("Press the button save this template."),
		ReadOnly(true)]
		public Template TemplateSave
		{
			get
			{
				// Returns the same Template instance as TemplateLoad. The two properties differ
				// only in their attributes.
				return propTemplate;
			}
		}

		[CategoryAttribute("Appearance"),
		Editor(typeof(GridTitlesEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DescriptionAttribute("Press the button to add, modify, or delete Grid Titles."),
		ReadOnly(true)]
		public GridTitles GridTitles
		{
			get
			{
				return propGridTitles;
			}
		}

		[CategoryAttribute("Appearance"),
		Browsable(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DescriptionAttribute("Expand to see default Series Drawing properties.")
		]
		public SeriesDefaults SeriesDefaults
		{
			get
			{
				return propSeriesDefaults;
			}
		}

		/// <summary>
		/// Follows the designer ShouldSerialize naming convention. ChartType is written out only
		/// when it differs from Line2D, the type ChartConstruction sets.
		/// </summary>
		private bool ShouldSerializeChartType()
		{
			if(propChartType == ChartType.Line2D)
				return false;
			else
				return true;
		}

		[CategoryAttribute("Appearance"),
		Browsable(true),
		NotifyParentProperty(true),
		DescriptionAttribute("Determines the chart type.")]
		public ChartType ChartType
		{
			get
			{
				return propChartType;
			}
			// Every assignment, even of the current value, runs ChartTypeChanged. That rebuilds
			// the helper and reconciles and lays out the whole chart.
			set
			{
				propChartType = value;

				ChartTypeChanged();
			}
		}

		[CategoryAttribute("Appearance"),
		Browsable(true),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DescriptionAttribute("Expand to see background properties.")]
		public Background Background
		{
			get
			{
				return propBackground;
			}
		}
      
		[CategoryAttribute("Data"),
		Browsable(true),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DescriptionAttribute("Expand to see Ole DB connection properties.")
		]
		public OleDBConnect OleDBConnect
		{
			get
			{
				return propOleDBConnect;
			}
		}

		[CategoryAttribute("Appearance"),
		Browsable(true),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public Border Border
		{
			get
			{
				return propBorder;
			}
		}

		[CategoryAttribute("Chart Objects"),
		Browsable(true),
		NotifyParentProperty(true),
		ReadOnly(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DescriptionAttribute("Expand to see title properties.")]
		public Title ChartTitle
		{
			get
			{
				return propTitle;
			}
		}

		[CategoryAttribute("Chart Objects"),
		Browsable(true),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DescriptionAttribute("Expand to see Grid properties.")]
		public Grid Grid
		{
			get
			{
				return propGrid;
			}
		}

		[CategoryAttribute("Chart Objects"),
		Browsable(true),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DescriptionAttribute("Expand to see Legend properties.")]
		public Legend Legend
		{
			get
			{
				return propLegend;
			}
		}

		[CategoryAttribute("Chart Objects"),
		Browsable(true),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		DefaultValueAttribute(0),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DescriptionAttribute("Press the button to pop up the annotation list dialog."),
		EditorAttribute(typeof(AnnotationListEditor),
			typeof(System.Drawing.Design.UITypeEditor))]
		public AnnotationCollection AnnotationList
		{
			get
			{
				return propAnnotationList;
			}
      
		}

		[Browsable(true),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DescriptionAttribute("Expand to see possible Chart events.")]
		public ChartEventWrapper ChartEventsToEnable
		{
			get
			{
				return propChartEventsToEnable;
			}
		}

		[CategoryAttribute("Data"),
		Browsable(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		DefaultValueAttribute(0),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DescriptionAttribute("Press the button to pop up the SeriesDrawingList dialog."),
		EditorAttribute(typeof(SeriesDrawingListEditor),
			typeof(System.Drawing.Design.UITypeEditor))]
		public SeriesDrawingCollection SeriesDrawingList
		{ 
			get  
			{  
				return propSeriesDrawingList;
			}
		}

		[Browsable(true),
		NotifyParentProperty(true),
		DefaultValueAttribute(""),
		Description("Indicates the URL to load when the chart is clicked on."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ImageMapUrl
		{
			get
			{
				return propImageMapUrl;
			}
			set
			{
				propImageMapUrl = value;
			}
		}

		[Browsable(true),
		NotifyParentProperty(true),
		DefaultValueAttribute(""),
		Description("Indicates the text to display in the popup tooltip."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string TooltipText
		{
			get
			{
				return propTooltipText;
			}
			set
			{
				propTooltipText = value;
			}
		}

		[Browsable(true),
		NotifyParentProperty(true),
		DefaultValueAttribute(""),
		Description("Specifies an extra string to embed in the chart's image map entry."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ImageMapExtraString
		{
			get
			{
				return propImageMapExtraString;
			}
			set
			{
				propImageMapExtraString = value;
			}
		}

		[Browsable(true),
		NotifyParentProperty(true),
		DefaultValueAttribute(true),
		Description("Specifies whether or not to enable hot spots for web images."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool EnableWebHotSpots
		{
			get
			{
				return propEnableWebHotSpots;
			}
			set
			{
				propEnableWebHotSpots = value;
			}
		}

		[Browsable(true),
		RefreshProperties(RefreshProperties.All),
		NotifyParentProperty(true),
		DefaultValueAttribute(true),
		Description("Toggles all the element level AutoSizeText properties."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool AutoSizeText
		{
			get
			{
				return propAutoSizeText;
			}
			// Pushes the value to the title and to every annotation present now. Legend and grid
			// are not touched, and annotations added later keep their own setting.
			set
			{
				propAutoSizeText = value;
				ChartTitle.AutoSizeText = propAutoSizeText;
				foreach(Annotation annotation in propAnnotationList)
				{
					annotation.AutoSizeText = propAutoSizeText;
				}
			}
		}

		[Browsable(true),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DescriptionAttribute("Expand to see run-time property options.")]
		public PropertyPageEnabler RunTimeProperties
		{
			get
			{
				return propRunTimeProperties;
			}
		}
    
		[Browsable(false),
		NotifyParentProperty(true),
		DefaultValueAttribute(0),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CustomDataList CustomDataList
		{
			get
			{
				return dataCustomList;
			}
		}
   
		[NotifyParentProperty(true),
		DefaultValueAttribute(0),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DescriptionAttribute("XLabel Custom data"),
		Browsable(false)]
		public CustomXLabelDataList CustomXLabelList
		{
			get
			{
				return customXLabelList;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool AutoInvalidate
		{
			get
			{
				return propAutoInvalidate;
			}
			set
			{
				propAutoInvalidate = value;
			}
		}

		[Browsable(false)]
		public Size Size
		{
			get
			{
				return propSize;
			}
			// Values below 1 are raised to 1. For example, setting 0 by 300 stores 1 by 300.
			// Anchored objects are then moved using the old size and the stored size.
			set
			{
				Size oldSize = propSize;
        
				propSize = value;
        
				if (propSize.Height < 1)
					propSize.Height = 1;
				if (propSize.Width < 1)
					propSize.Width = 1;

				ProcessAnchoredObject(oldSize, propSize);
			}
		}
    
		[Browsable(false),
		NotifyParentProperty(true),
		DefaultValue(SmoothingMode.AntiAlias),
		DescriptionAttribute("Modifies smoothing mode (anti-aliasing) of lines and curves of chart."),
		ReadOnly(false)]
		public SmoothingMode SmoothingMode
		{
			get
			{
				return propSmoothingMode;
			}
			// Invalid is stored as None, so Paint and the print methods never assign Invalid to a
			// Graphics.
			set
			{
				if(value == SmoothingMode.Invalid)
					value = SmoothingMode.None;

				propSmoothingMode = value;
			}
		}

		[NotifyParentProperty(true),
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		DescriptionAttribute("Allows one to create an Animated Gif from chart images.")]
		public AnimatedGif AnimatedGif
		{
			get
			{
				return propAnimatedGif;
			}
			set
			{
				propAnimatedGif = value;
			}
		}
    
		#endregion PROPERTIES
    
		#region CONSTRUCTOR

		/// <summary>
		/// A 600 x 400 line chart with the defaults of its properties. The objects that the
		/// construction below wires up and does not make itself are made first.
		/// </summary>
		public Chart()
		{
			propTemplate = new Template();
			propGridTitles = new GridTitles();
			propSeriesDefaults = new SeriesDefaults();
			propChartEventsToEnable = new ChartEventWrapper();
			propWizardDesigner = new AccessWizardDesigner();
			propRunTimeProperties = new PropertyPageEnabler();
			propAnimatedGif = new AnimatedGif();
			// Both custom data lists are built with a back reference to this chart before
			// ChartConstruction runs.
			dataCustomList = new CustomDataList(this);
			customXLabelList = new CustomXLabelDataList(this);
			propImageMapUrl = "";
			propTooltipText = "";
			propImageMapExtraString = "";
			propEnableWebHotSpots = true;
			propAutoSizeText = true;
			propSmoothingMode = SmoothingMode.AntiAlias;
			propAutoInvalidate = true;
			// Set on the field rather than through Size, so no anchoring or layout runs before the
			// chart objects exist.
			propSize = new Size(600, 400);
			selectionWidth = VisualObject.iSelectionWidth;
			// Must be true before ChartConstruction so that assigning ChartType there actually
			// reconciles the data and lays out the chart.
			reconcileRecalcEnabled = true;
			ChartConstruction();
		}

		/// <summary>
		/// Order matters here. Grid, legend, title and the series list must exist before ChartType
		/// is assigned, because ChartTypeChanged passes Grid and SeriesDrawingList to the new
		/// helper. Any exception is caught and discarded, so construction finishes with whatever
		/// objects had been made by then.
		/// </summary>
		private void ChartConstruction()
		{
			try
			{
				//CHART INTERIOR OBJECTS
				//--Grid
				CreateGrid();
				//--Legend
				CreateLegend();
				//--Title
				CreateTitle();
				//--Background
				CreateBackground();
				//--Border
				CreateBorder();
				//--Annotations

				propAnnotationList = new AnnotationCollection();
				// Registers this chart as the collection's consumer, the role Chart takes on by
				// implementing IAnnotationListConsumer.
				propAnnotationList.SetAnnotationListConsumer(this);
      
				//DATA OBJECTS
				propSeriesDrawingList = new SeriesDrawingCollection();
				// The series collection gets a back pointer to this chart, and the OleDB connector
				// below is given the same collection.
				propSeriesDrawingList.SetChartBackPointer(this);
				//--OleDB
				propOleDBConnect = new OleDBConnect(this);
				propOleDBConnect.SetSeriesDrawingList(propSeriesDrawingList);
      
         
				//REGISTER FOR EVENTS

				//--OleDBConnect
				propOleDBConnect.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
        
				//--SeriesDefaults
				propSeriesDefaults.SeriesDefaultChangedEvent += new SeriesDefaults.SeriesDefaultChangedHandler(SeriesDefaultChangedHandler);
				// SeriesDefaults raises two events. The specific one reapplies defaults to every
				// series; the general one goes through the usual invalidation path.
				propSeriesDefaults.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
				//MISC
				ChartType = ChartType.Line2D;

				// Default cursor until a mouse move over a selected object replaces it.
				theCursor = Cursors.Default;

				//propTemplate.Chart rarely gets changed
				propTemplate.Chart = this;
				// Several helper objects get their Chart back reference only here, after the chart
				// type has been set.
				propGridTitles.Chart = this;
				propDesigners = new ChartDesigners(this);
				propWizardDesigner.Chart = this;
				imageExporter = new ImageExporter(this);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Runs on the finalizer thread and removes this chart's handlers from the child objects it
		/// subscribed to.
		/// </summary>
		~Chart()
		{
			UnregisterForEvents();
		}
		#endregion CONSTRUCTOR

		#region CHART OBJECT MANAGEMENT

		/// <summary>
		/// Null when nothing is selected. Plain chart-area clicks never store the chart itself
		/// here.
		/// </summary>
		public VisualChartObject GetSelectedObject()
		{
			return selectedObject;
		}

		/// <summary>
		/// Covers annotations, legend, grid and title. Background and border are not selectable
		/// chart objects and are left alone.
		/// </summary>
		public void SetAllObjectsIsMovable(bool state)
		{
			foreach(Annotation annotation in AnnotationList)
			{
				annotation.IsMovable = state;
			}
			Legend.IsMovable = state;
			Grid.IsMovable = state;
			ChartTitle.IsMovable = state;
		}

		public void SetAllObjectsIsResizable(bool state)
		{
			foreach(Annotation annotation in AnnotationList)
			{
				annotation.IsResizable = state;
			}
			Legend.IsResizable = state;
			Grid.IsResizable = state;
			ChartTitle.IsResizable = state;
		}

		public void SetAllObjectsIsSelectable(bool state)
		{
			foreach(Annotation annotation in AnnotationList)
			{
				annotation.IsSelectable = state;
			}
			Legend.IsSelectable = state;
			Grid.IsSelectable = state;
			ChartTitle.IsSelectable = state;
		}

		/// <summary>
		/// Each subscription is guarded by DoesCoupleToEventHaveListener, so calling this again
		/// does not add a second handler. The Create methods already subscribe title, legend and
		/// grid at construction.
		/// </summary>
		public void EnableAnnotationCoupling()
		{
			if (!Grid.DoesCoupleToEventHaveListener())
				Grid.CoupleToEvent += new VisualObject.CoupleToEventHandler(CoupleToHandler);
			if(!Legend.DoesCoupleToEventHaveListener())
				Legend.CoupleToEvent += new VisualObject.CoupleToEventHandler(CoupleToHandler);
			if(!ChartTitle.DoesCoupleToEventHaveListener())
				ChartTitle.CoupleToEvent += new VisualObject.CoupleToEventHandler(CoupleToHandler);
		}

		/// <summary>
		/// A freshly built delegate can remove the earlier one because C# delegates compare equal
		/// when their target and method match.
		/// </summary>
		internal void DisableAnnotationCoupling()
		{
			if (Grid.DoesCoupleToEventHaveListener())
				Grid.CoupleToEvent -= new VisualObject.CoupleToEventHandler(CoupleToHandler);
			if(Legend.DoesCoupleToEventHaveListener())
				Legend.CoupleToEvent -= new VisualObject.CoupleToEventHandler(CoupleToHandler);
			if(ChartTitle.DoesCoupleToEventHaveListener())
				ChartTitle.CoupleToEvent -= new VisualObject.CoupleToEventHandler(CoupleToHandler);
		}

		/// <summary>
		/// Removes the subscriptions made in ChartConstruction, the Create methods and the
		/// annotation list. It starts with the couple-to handlers via DisableAnnotationCoupling.
		/// </summary>
		protected void UnregisterForEvents()
		{
			DisableAnnotationCoupling();
			//Backgrounds
			propBackground.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
			//Borders
			propBorder.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
			//Grid
			propGrid.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
			//Legend
			propLegend.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
			//Title
			propTitle.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
			//OleDBConnect
			propOleDBConnect.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
			//SeriesDefaults
			propSeriesDefaults.SeriesDefaultChangedEvent -= new SeriesDefaults.SeriesDefaultChangedHandler(SeriesDefaultChangedHandler);
			propSeriesDefaults.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
			//Notes
			foreach(Annotation annotation in AnnotationList)
			{
				annotation.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
			}
		}
		#endregion CHART OBJECT MANAGEMENT

		#region DATA AUTOBINDING

		//Most basic AutoBind, 
		private void bindSeries(IDataProvider dp, string[] fields)
		{
			// One series per field, bound to the Y component and named after the field, then added
			// through AddSeries. For example, fields Sales and Cost add two series. An empty array
			// adds none.
			for(int i = 0; i < fields.Length; i++)
			{
				Series series = new Series();
				series.BindComponent(SeriesComponent.Y, dp, fields[i]);
				series.SeriesName = fields[i];
				AddSeries(series);
			}
		}

		//this should only be called from one place(the 4 autobind calls)
		private void bindAxisLabels(IDataProvider dp, string field)
		{
			// One label series is shared by the X, 3D X and radar axes. Funnel and pie axes are
			// not given it here, unlike in AssignCustomXLabels.
			Series series = new Series();
			series.BindComponent(SeriesComponent.Label, dp, field);
			series.SeriesName = field;
      
			this.Grid.Axis3DX.LabelSeries = series;
			this.Grid.AxisX.LabelSeries = series;
			this.Grid.AxisRadar.LabelSeries = series;
		}

		/// <summary>
		/// Wraps a lone table in a new DataSet. DataSet.Tables.Add throws if the table already
		/// belongs to another DataSet.
		/// </summary>
		private DataSetDataProvider CreateTableDataProvider(System.Data.DataTable table)
		{
			DataSet ds = new DataSet();
			ds.Tables.Add(table);
			return new DataSetDataProvider(ds);
		}

		private DataViewDataProvider CreateViewDataProvider(DataView view)
		{
			return new DataViewDataProvider(view);
		}

		private DataSetDataProvider CreateDataSetDataProvider(DataSet ds, string tableName)
		{
			return new DataSetDataProvider(ds, tableName);
		}

		// Six types of AutoBindData functions for DataViews and DataSets.
		// 1. Series only
		// 2. Series and axis labels
		// 3. Axis labels only
		// 4. DataSet Series only
		// 5. DataSet Series and axis labels
		// 6. DataSet axis labels only
		public void AutoBindData(DataView view, string[] fields)
		{
			// Each AutoBindData overload builds one provider, binds series and or labels through
			// it, and runs RecalcLayout once at the end. The series still go through AddSeries, so
			// each one is reconciled and receives defaults on the way in.
			IDataProvider dp = CreateViewDataProvider(view);
			bindSeries(dp, fields);
			RecalcLayout();
		}

		public void AutoBindData(DataView view, string[] fields, string labelField)
		{
			IDataProvider dp = CreateViewDataProvider(view);
			bindSeries(dp, fields);
			bindAxisLabels(dp, labelField);
			RecalcLayout();
		}

		public void AutoBindData(DataView view, string labelField)
		{
			IDataProvider dp = CreateViewDataProvider(view);
			bindAxisLabels(dp, labelField);
			RecalcLayout();
		}

		public void AutoBindData(DataSet dataSet, string tableName, string[] fields)
		{
			IDataProvider dp = CreateDataSetDataProvider(dataSet, tableName);
			bindSeries(dp, fields);
			RecalcLayout();
		}

		public void AutoBindData(DataSet dataSet, string tableName, string[] fields, string labelField)
		{
			IDataProvider dp = CreateDataSetDataProvider(dataSet, tableName);
			bindSeries(dp, fields);
			bindAxisLabels(dp, labelField);
			RecalcLayout();
		}

		public void AutoBindData(DataSet dataSet, string tableName, string labelField)
		{
			IDataProvider dp = CreateDataSetDataProvider(dataSet, tableName);
			bindAxisLabels(dp, labelField);
			RecalcLayout();
		}

		#endregion DATA AUTOBINDING

		#region TEMPLATES: READ/WRITE
    
		public void WriteTemplate(string filename, TemplateFlags flags)
		{
			try
			{
				// A null encoding makes XmlTextWriter write UTF-8 and omit the encoding attribute
				// from the declaration.
				XmlTextWriter xWriter = new XmlTextWriter(filename, null);
				xWriter.Formatting = Formatting.Indented;
				xWriter.WriteStartDocument();
				xWriter.WriteComment("SolvoTro Chart Template");
				SerializeToTemplate(xWriter, flags, "chart");
				xWriter.WriteEndDocument();
				xWriter.Flush();
				xWriter.Close();
			}
			catch (Exception)
			{
				// Any exception from writing propagates unchanged to the caller, unlike the
				// reading methods, which swallow errors.
				throw;
			}
		}

		/// <summary>
		/// Unlike the file overload, this one never closes the writer, so the caller's stream stays
		/// open after the flush.
		/// </summary>
		public void WriteTemplate(Stream stream, TemplateFlags flags)
		{
			try
			{
				XmlTextWriter xWriter = new XmlTextWriter(stream, null);
				xWriter.Formatting = Formatting.Indented;
				xWriter.WriteStartDocument();
				xWriter.WriteComment("SolvoTro Chart Template");
				SerializeToTemplate(xWriter, flags, "chart");
				xWriter.WriteEndDocument();
				xWriter.Flush();
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Invalidation is suppressed while reading. SerializeFromTemplate sets propChartType on
		/// the field, so the helper is rebuilt here from the type just read and given to every
		/// series drawing. Read errors are swallowed, but the final ReconcileDataAndRecalc still
		/// runs after AutoInvalidate is restored.
		/// </summary>
		public void ReadTemplate(string filename, TemplateFlags flags)
		{
			bool priorAutoInvalidateState = AutoInvalidate;

			AutoInvalidate = false;
			try
			{
				XmlTextReader xReader = new XmlTextReader(filename);
				// With no resolver, the reader fetches no external DTDs or entities referenced by
				// the template.
				xReader.XmlResolver = null;

				SerializeFromTemplate(xReader, flags, "chart");
				xReader.Close();

				chartTypeHelper = null;
				chartTypeHelper = ChartTypeBase.CreateChartType(propChartType);

				chartTypeHelper.SetSupportData(this.SeriesDrawingList, this.Grid);
				chartTypeHelper.ActivateAxis(this.SeriesDrawingList, this.Grid);
        
				foreach(SeriesDrawing sDrawing in SeriesDrawingList)
				{
					sDrawing.SetChartTypeHelper(chartTypeHelper);
				}

				// Forces reconciliation even while reconcileRecalcEnabled is false, so a template
				// read between BeginInit and EndInit still gets its data reconciled.
				this.ReconcileDataAndRecalcForCodeGen();
			}
			catch (Exception)
			{
			}
			AutoInvalidate = priorAutoInvalidateState; 
			ReconcileDataAndRecalc();
		}

		public void ReadTemplate(Stream stream, TemplateFlags flags)
		{
			bool priorAutoInvalidateState = AutoInvalidate;
			AutoInvalidate = false;

			try
			{
				// Rewinds so a stream that was just written can be read back. On a non-seekable
				// stream the Position assignment throws, and the catch below swallows it.
				if(stream.Position != 0)
					stream.Position = 0;

				XmlTextReader xReader = new XmlTextReader(stream);
				xReader.XmlResolver = null;

				SerializeFromTemplate(xReader, flags, "chart");

				chartTypeHelper = null;
				chartTypeHelper = ChartTypeBase.CreateChartType(propChartType);

				chartTypeHelper.SetSupportData(this.SeriesDrawingList, this.Grid);
				chartTypeHelper.ActivateAxis(this.SeriesDrawingList, this.Grid);
        
				foreach(SeriesDrawing sDrawing in SeriesDrawingList)
				{
					sDrawing.SetChartTypeHelper(chartTypeHelper);
				}

				this.ReconcileDataAndRecalcForCodeGen();
			}
			catch (Exception)
			{
			}
			AutoInvalidate = priorAutoInvalidateState;
			ReconcileDataAndRecalc();
		}

		/// <summary>
		/// Element order is part of the format. SerializeFromTemplate reads with a forward-only
		/// reader and ReadElementString calls that expect each named element next, so both methods
		/// must keep the same sequence.
		/// </summary>
		protected void SerializeToTemplate(XmlTextWriter writer, TemplateFlags flags, string elementName)
		{
			try
			{
				writer.WriteStartElement(elementName);
				writer.WriteElementString("chartType", ChartType.ToString());
				writer.WriteElementString("width", Size.Width.ToString());
				writer.WriteElementString("height", Size.Height.ToString());
				writer.WriteElementString("imageMapUrl", ImageMapUrl);
				writer.WriteElementString("tooltipText", TooltipText);
        
				Background.SerializeToTemplate(writer, flags, "chartBackground");
				Border.SerializeToTemplate(writer, flags, "chartBorder");
        
				SeriesDrawingList.SerializeToTemplate(writer, flags, "seriesDrawingList");

				Grid.SerializeToTemplate(writer, flags, "grid");
				ChartTitle.SerializeToTemplate(writer, flags, "chartTitle");
				Legend.SerializeToTemplate(writer, flags, "legend");
				AnnotationList.SerializeToTemplate(writer, flags, "annotationList");
         
				writer.WriteEndElement();
			}
			catch (Exception)
			{
			}
		}
    
		protected void SerializeFromTemplate(XmlTextReader reader, TemplateFlags flags, string elementName)
		{
			try
			{
				reader.ReadStartElement(elementName);
				// Parsing ignores case. An unknown name throws, which ends the rest of the read
				// through the catch below.
				propChartType = (ChartType)Enum.Parse(typeof(ChartType), reader.ReadElementString("chartType"), true);
				int width = Convert.ToInt32(reader.ReadElementString("width"));
				int height = Convert.ToInt32(reader.ReadElementString("height"));

				// Goes through the Size setter, so the 1-pixel minimum and anchoring both apply.
				// ReadProperties instead disables reconcileRecalcEnabled around its size change.
				this.Size = new Size(width, height);
				ImageMapUrl = reader.ReadElementString("imageMapUrl");
				TooltipText = reader.ReadElementString("tooltipText");

				Background.SerializeFromTemplate(reader, flags, "chartBackground");
				Border.SerializeFromTemplate(reader, flags, "chartBorder");
        
				SeriesDrawingList.SerializeFromTemplate(reader, flags, "seriesDrawingList");

				Grid.SerializeFromTemplate(reader, flags, "grid");
				ChartTitle.SerializeFromTemplate(reader, flags, "chartTitle");
				Legend.SerializeFromTemplate(reader, flags, "legend");
				AnnotationList.SerializeFromTemplate(reader, flags, "annotationList");
        
				reader.ReadEndElement();
				
			}
			catch (Exception)
			{
			}
		}
		#endregion TEMPLATES: READ/WRITE
		
		#region CHART PROPERTIES: READ/WRITE

		/// <summary>
		/// Every element is optional and looked up by name, so element order in the XML does not
		/// matter. origCount keeps the annotation count from before the read and is passed to the
		/// annotation layout; it drops to 0 when ClearAnnotations empties the list first.
		/// </summary>
		public void ReadProperties(XmlNode node, TemplateFlags flags)
		{
			try
			{
				int origCount = AnnotationList.Count;
				if (!flags.IgnoreChartType &&
					XmlHelper.DoesElementExist(node, "chartType"))
				{
					// Stored on the field without ChartTypeChanged. The helper is rebuilt just
					// below in every case, even when no chartType element is read.
					propChartType = (ChartType)Enum.Parse(typeof(ChartType), XmlHelper.ReadElementString(node, "chartType"), true);
				}

				chartTypeHelper = null;
				chartTypeHelper = ChartTypeBase.CreateChartType(propChartType);
				// With this flag set, axes are activated before the grid and series are read.
				// Otherwise activation waits until after the series drawing list has been read.
				if (flags.ReconcileAxisBeforeReadingProperties)
				{
					chartTypeHelper.ActivateAxis(this.SeriesDrawingList, this.Grid);              
				}

				//read size
				if (!flags.IgnoreChartSize)
				{
					// A missing width or height keeps the current value. For example, a node with
					// only width 800 on a 600 by 400 chart gives 800 by 400.
					int width = Size.Width;
					int height = Size.Height;
					if (XmlHelper.DoesElementExist(node, "width"))
					{
						width = XmlHelper.ReadElementInt(node, "width");
					}
					if (XmlHelper.DoesElementExist(node, "height"))
					{
						height = XmlHelper.ReadElementInt(node, "height");
					}

					// Disable anchoring effects here.
					bool priorReconcileRecalcEnabled = reconcileRecalcEnabled;
					reconcileRecalcEnabled = false;
					Size = new Size(width, height);
					reconcileRecalcEnabled = priorReconcileRecalcEnabled;
				}
				

				if (!flags.IgnoreChartProperties)
				{
					//read chart misc properties
					if (XmlHelper.DoesElementExist(node, "imageMapUrl"))
						ImageMapUrl = XmlHelper.ReadElementString(node, "imageMapUrl");
					if (XmlHelper.DoesElementExist(node, "tooltipText"))
						TooltipText = XmlHelper.ReadElementString(node, "tooltipText");
					// The AutoSizeText setter pushes to the title and annotations. Because it is
					// read before the title and annotation elements, whatever those elements set
					// is applied afterwards.
					if (XmlHelper.DoesElementExist(node, "autoSizeText"))
						AutoSizeText = XmlHelper.ReadElementBoolean(node, "autoSizeText");
					if (XmlHelper.DoesElementExist(node, "enableWebHotSpots"))
						EnableWebHotSpots = XmlHelper.ReadElementBoolean(node, "enableWebHotSpots");
					if (XmlHelper.DoesElementExist(node, "imageMapExtraString"))
						ImageMapExtraString = XmlHelper.ReadElementString(node, "imageMapExtraString");

					//read chart background (fmtEls, image, tile, template)
					if (XmlHelper.DoesElementExist(node, "chartBackground"))
						Background.ReadProperties(XmlHelper.GetChildNode(node, "chartBackground"), flags);

					//read chart border (alignment, corners, gradientTypeEnabled)
					if (XmlHelper.DoesElementExist(node, "chartBorder"))
						Border.ReadProperties(XmlHelper.GetChildNode(node, "chartBorder"), flags);

					//read chart events to enable
					if (XmlHelper.DoesElementExist(node, "chartEventsToEnable"))
						ChartEventsToEnable.ReadProperties(XmlHelper.GetChildNode(node, "chartEventsToEnable"), flags);

				}

				//read chart title (fmtInfoEls, image, visualChartObject)
				if (XmlHelper.DoesElementExist(node, "chartTitle"))
					ChartTitle.ReadProperties(XmlHelper.GetChildNode(node, "chartTitle"), flags);

				//read legend
				if (XmlHelper.DoesElementExist(node, "legend"))
					Legend.ReadProperties(XmlHelper.GetChildNode(node, "legend"), flags);

				//read grid (axis, fmtEl's, image, gridlines, floor)
				if (XmlHelper.DoesElementExist(node, "grid"))
					Grid.ReadProperties(XmlHelper.GetChildNode(node, "grid"), flags);

				//read chart annotationList
				if (flags.ClearAnnotations)
				{
					// Clearing also resets origCount, so every annotation counted by the layout
					// step comes from this read.
					AnnotationList.Clear();
					origCount = 0;
				}
				if (XmlHelper.DoesElementExist(node, "annotationList"))
					AnnotationList.ReadProperties(XmlHelper.GetChildNode(node, "annotationList"), flags);

				// Must be called before series drawing list to
				// set up the prototype series dup drawing.
				if (XmlHelper.DoesElementExist(node, "seriesDefaults"))
					this.SeriesDefaults.ReadProperties(XmlHelper.GetChildNode(node, "seriesDefaults"), flags);

				//read chart context series list (chartType etc.)
				if (XmlHelper.DoesElementExist(node, "seriesDrawingList"))
					SeriesDrawingList.ReadProperties(XmlHelper.GetChildNode(node, "seriesDrawingList"), flags);
				


				// Support data is set only after the series list has been read, so the helper sees
				// the series from the file.
				chartTypeHelper.SetSupportData(this.SeriesDrawingList, this.Grid);
				if (!flags.ReconcileAxisBeforeReadingProperties)
				{
					chartTypeHelper.ActivateAxis(this.SeriesDrawingList, this.Grid);
				}
				foreach(SeriesDrawing sDrawing in SeriesDrawingList)
				{
					sDrawing.SetChartTypeHelper(chartTypeHelper);
				}

				// Marks every series reconciled and runs ReconcileDataAndRecalc with
				// reconcileRecalcEnabled forced on, whatever the caller's setting.
				ReconcileDataAndRecalcForCodeGen();

				if (!flags.IgnoreQuickLayout)
				{
					// Layout steps run with reconcileRecalcEnabled off, so the RecalcLayout inside
					// QuickLayout and AnnotationLayout returns early. ReadChartProperties
					// recomputes the layout once afterwards.
					bool priorReconcileRecalcEnabled = reconcileRecalcEnabled;
					reconcileRecalcEnabled = false;
					if (XmlHelper.DoesElementExist(node, "quicklayoutdata"))
					{
						QuickLayoutData qdata = new QuickLayoutData();
						qdata.ReadProperties(XmlHelper.GetChildNode(node, "quicklayoutdata"));
						QuickLayout(qdata);
					}

					reconcileRecalcEnabled = priorReconcileRecalcEnabled;
				}

				if (!flags.IgnoreAnnotationLayout)
				{
					bool priorReconcileRecalcEnabled = reconcileRecalcEnabled;
					reconcileRecalcEnabled = false;
					if (XmlHelper.DoesElementExist(node, "annotationlayoutdata"))
					{
						LayoutData alayoutdata = new LayoutData();
						alayoutdata.ReadProperties(XmlHelper.GetChildNode(node, "annotationlayoutdata"));
						// origCount is passed as numToSkip. It is 0 when the annotations were
						// cleared above.
						AnnotationLayout(alayoutdata, origCount);
					}
					reconcileRecalcEnabled = priorReconcileRecalcEnabled;
				}
			}
			catch (Exception)
			{
			}
		}

		public void ReadChartProperties(string filename, TemplateFlags flags)
		{
			// Opens read-only while allowing other readers, and closes the file once the stream
			// overload returns.
			FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
			ReadChartProperties(fs, flags);
			fs.Close();
		}

		public void ReadChartProperties(Stream stream, TemplateFlags flags)
		{
			// A null or unreadable stream returns at once, and null flags are replaced by a
			// default TemplateFlags.
			if (null == stream || !stream.CanRead)
				return;

			if (flags == null)
				flags = new TemplateFlags();

			bool priorAutoInvalidateState = AutoInvalidate;
			AutoInvalidate = false; //keeps chart from invalidating a bunch during properties settings

			try
			{
				if (0 != stream.Position)
					stream.Position = 0;

				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				XmlTextReader reader = new XmlTextReader(stream);
				reader.XmlResolver = null;
				doc.Load(reader);
				XmlElement chartRoot = doc.DocumentElement;
				XmlNode chartNode = chartRoot;

				// When the root is not named chart, the first chart element anywhere below it is
				// used. For example, a root named charts holding two chart elements reads only the
				// first. With none, AutoInvalidate is restored and the method returns without
				// recalculation or the read event.
				if(chartRoot.Name != "chart")
				{
					XmlNodeList nodeList = chartRoot.GetElementsByTagName("chart");
					if (0 == nodeList.Count)
					{
						if(reader != null)
							reader.Close();
						AutoInvalidate = priorAutoInvalidateState;
						return;
					}
					
					chartNode = nodeList[0];
				}
              
				ReadProperties(chartNode, flags);

				doc = null;
				if (null != reader)
				{
					reader.Close();
				}
			}
			catch (Exception)
			{
			}

			// Restoration, recalculation and ChartReadTemplateEvent all run even when the read
			// above threw, so listeners are notified after a failed read too.
			AutoInvalidate = priorAutoInvalidateState; // Restore AutoInvalidate state

			// Recalculation must be done here since no events are fired 
			// when the properties are changed.			
			ReconcileDataAndRecalc();
			FireChartReadTemplateEvent();
		}

		/// <summary>
		/// Only the listed Ignore flags are cleared. IgnoreChartType, IgnoreChartSize,
		/// IgnoreChartProperties and ClearAnnotations keep whatever default TemplateFlags gives
		/// them.
		/// </summary>
		public static TemplateFlags GetAllChartPropertyFlags()
		{
			TemplateFlags flags = new TemplateFlags();
			flags.IgnoreDefaults = false;
			flags.IgnoreCage = false;
			flags.IgnoreXPrimeAxis = false;
			flags.IgnoreYPrimeAxis = false;
			flags.Ignore3DXAxis = false;
			flags.Ignore3DYAxis = false;
			flags.Ignore3DZAxis = false;
			flags.IgnorePieAxis = false;
			flags.IgnoreAngularAxis = false;
			flags.IgnoreRadialAxis = false;
			flags.IgnoreFunnelAxis = false;
			flags.IgnoreRadarAxis = false;
			flags.IgnoreTrends = false;
			flags.IgnoreQuickLayout = false;
			flags.IgnoreAnnotationLayout = false;
			return flags;
		}

		public void ReadAllChartProperties(string filename)
		{
			ReadChartProperties(filename, GetAllChartPropertyFlags());
		}

		public void ReadAllChartProperties(Stream stream)
		{
			ReadChartProperties(stream, GetAllChartPropertyFlags());
		}
      
		/// <summary>
		/// Each child element is appended only when its own WriteProperties returns non-null.
		/// Element order differs from ReadProperties, which looks elements up by name.
		/// </summary>
		public XmlElement WriteProperties(XmlDocument doc, TemplateFlags flags, string nodeName)
		{
			XmlElement chartElement = doc.CreateElement(nodeName); 
                      
			try
			{
				XmlNode element;

				//write chart misc properties
				if (!flags.IgnoreChartProperties)
				{
					// Each scalar is written only when XmlHelper.IgnoreDefaultValue does not skip
					// it for these flags and this property.
					if (!XmlHelper.IgnoreDefaultValue(flags, this, "AutoSizeText"))
						XmlHelper.WriteElementString(doc, chartElement, "autoSizeText", AutoSizeText.ToString());
					if (!XmlHelper.IgnoreDefaultValue(flags, this, "EnableWebHotSpots"))
						XmlHelper.WriteElementString(doc, chartElement, "enableWebHotSpots", EnableWebHotSpots.ToString());
					if (!XmlHelper.IgnoreDefaultValue(flags, this, "ImageMapExtraString"))
						XmlHelper.WriteElementString(doc, chartElement, "imageMapExtraString", ImageMapExtraString);
					if (!XmlHelper.IgnoreDefaultValue(flags, this, "ImageMapUrl"))
						XmlHelper.WriteElementString(doc, chartElement, "imageMapUrl", ImageMapUrl);
					if (!XmlHelper.IgnoreDefaultValue(flags, this, "TooltipText"))
						XmlHelper.WriteElementString(doc, chartElement, "tooltipText", TooltipText);

					//write chart background (fmtEls, image, tile, template)
					element = Background.WriteProperties(doc, flags, "chartBackground");
					if (element != null) chartElement.AppendChild(element);

					//write chart border (alignment, corners, gradientTypeEnabled)
					element = Border.WriteProperties(doc, flags, "chartBorder");
					if (element != null) chartElement.AppendChild(element);

					//write chart events to enable
					element = ChartEventsToEnable.WriteProperties(doc, flags, "chartEventsToEnable");
					if (element != null) chartElement.AppendChild(element);
				}

				//write chart type and size
				if (!flags.IgnoreChartType && !XmlHelper.IgnoreDefaultValue(flags, this, "ChartType"))
					XmlHelper.WriteElementString(doc, chartElement, "chartType", ChartType.ToString());
				// Width and height skip the default-value check and are written whenever
				// IgnoreChartSize is false.
				if (!flags.IgnoreChartSize)
				{
					XmlHelper.WriteElementString(doc, chartElement, "width", Size.Width.ToString());
					XmlHelper.WriteElementString(doc, chartElement, "height", Size.Height.ToString());
				}

				//write chart title (fmtInfoEls, image, visualChartObject)
				element = ChartTitle.WriteProperties(doc, flags, "chartTitle");
				if (element != null) chartElement.AppendChild(element); 

				//write legend
				element = Legend.WriteProperties(doc, flags, "legend");
				if (element != null) chartElement.AppendChild(element); 

				//write grid (axis, fmtEl's, image, gridlines, floor)
				element = Grid.WriteProperties(doc, flags, "grid");
				if (element != null) chartElement.AppendChild(element); 

				//write chart context series list (chartType etc.)
				element = SeriesDrawingList.WriteProperties(doc, flags, "seriesDrawingList");
				if (element != null) chartElement.AppendChild(element); 

				//write chart annotationList
				element = AnnotationList.WriteProperties(doc, flags, "annotationList");
				if (element != null) chartElement.AppendChild(element);

				//write series defaults 
				element = this.SeriesDefaults.WriteProperties(doc, flags, "seriesDefaults");
				if(element != null) chartElement.AppendChild(element);

				//write quick layout info
				if (!flags.IgnoreQuickLayout)
				{
					// Layout is stored as fractions of the chart size from GenerateQuickLayout, so
					// it can be reapplied to a chart of another size.
					element = GenerateQuickLayout().WriteProperties(doc, "quicklayoutdata");
					if (element != null) chartElement.AppendChild(element); 
				}

				//write annotation layout info
				if (!flags.IgnoreAnnotationLayout)
				{
					element = GenerateAnnotationLayoutData().WriteProperties(doc, "annotationlayoutdata");
					if (element != null) chartElement.AppendChild(element); 
				}
			}
			catch (Exception)
			{
			}

			// Returns null rather than an empty element when nothing was written, and
			// WriteChartProperties then writes no XML.
			if (!chartElement.HasChildNodes)
				chartElement = null;

			return chartElement;
		}

		public void WriteChartProperties(string filename, TemplateFlags flags)
		{
			// FileMode.Create truncates an existing file. If no properties are written, an empty
			// file is left behind.
			FileStream fs = new FileStream(filename, FileMode.Create);
			WriteChartProperties(fs, flags);
			fs.Close();
		}
      
		public void WriteChartProperties(Stream stream, TemplateFlags flags)
		{
			if (flags == null)
				flags = new TemplateFlags();

			try
			{
				XmlDocument doc = new XmlDocument();

				XmlElement chartElement = WriteProperties(doc, flags, "chart");
				if (chartElement != null)
				{
					doc.AppendChild(chartElement);
					XmlTextWriter writer = new XmlTextWriter(stream, null);
					writer.Formatting = Formatting.Indented;
					writer.WriteStartDocument();
					writer.WriteComment("SolvoTro Chart Properties");
					doc.WriteTo(writer);
					writer.WriteEndDocument();
					writer.Flush();
					// Closing the XmlTextWriter also closes the caller's stream, unlike
					// WriteTemplate with a stream.
					writer.Close();
				}
			}
			catch (Exception)
			{
			}
		}

		public void WriteAllChartProperties(string filename)
		{
			WriteChartProperties(filename, GetAllChartPropertyFlags());
		}

		public void WriteAllChartProperties(Stream stream)
		{
			WriteChartProperties(stream, GetAllChartPropertyFlags());
		}
		#endregion CHART PROPERTIES: READ/WRITE

		#region WEB STUFF
		public string WriteImageMapString()
		{
			// Uses ChartImageMap as the map name. RenderImageMap falls back to chartmap only for
			// an empty name.
			return WriteImageMapString("ChartImageMap");
		}

		public string WriteImageMapString(string ImageMapName)
		{
			try
			{
				StringWriter strWriter = new StringWriter();

				HtmlTextWriter writer = new HtmlTextWriter(strWriter);
				RenderImageMap(writer, ImageMapName);
				strWriter.Close();
				return strWriter.ToString();
			}
			catch(Exception)
			{
			}
			return "";
		}

		/// <summary>
		/// Object areas are written before the chart-wide rectangle. In an HTML image map the first
		/// matching area wins, so annotations, title, legend and grid take precedence over the
		/// whole-chart link. For a 600 by 400 chart the final area has COORDS 0,0 600,400.
		/// </summary>
		public void RenderImageMap(HtmlTextWriter output, string ImageMapName)
		{
			if (propEnableWebHotSpots)
			{
				output.Write(output.NewLine);
				output.Write('<');
				output.Write("MAP NAME=");
				output.Write('"');
				if (ImageMapName.Length > 0)
					output.Write(ImageMapName.ToString());
				else
					output.Write("chartmap");
				output.Write('"');
				output.Write('>');
				propAnnotationList.WriteImageMapInfo(output);
				propTitle.WriteImageMapInfo(output);
				propLegend.WriteImageMapInfo(output);
				propGrid.WriteImageMapInfo(output);

				output.Write(output.NewLine);
				output.Write('<');
				output.Write("AREA SHAPE=");
				output.Write("RECT");
				output.Write(' '); 
				output.Write("COORDS=");
				output.Write('"');
				Point topLeft = new Point(0,0);
				Point bottomRight = new Point(Size.Width, Size.Height);
				StringBuilder str_B = new StringBuilder();
				string toMap = str_B.AppendFormat("{0},{1} {2},{3}", topLeft.X, topLeft.Y, bottomRight.X, bottomRight.Y).ToString();
				
				output.Write(toMap);
				output.Write('"');
				output.Write(' '); 

				// HREF is emitted only for a non-empty URL. ALT and TITLE are always written from
				// the tooltip text, even when it is empty.
				if (null != propImageMapUrl && propImageMapUrl.Length > 0)
				{
					output.Write("HREF=");
					output.Write('"');
					output.Write(System.Web.HttpUtility.HtmlAttributeEncode(propImageMapUrl));
					output.Write('"');
					output.Write(' ');
				}

				output.Write("ALT=");
				output.Write('"');
				output.Write(System.Web.HttpUtility.HtmlAttributeEncode(propTooltipText));
				output.Write('"');

				output.Write(' ');
				output.Write("TITLE=");
				output.Write('"');
				output.Write(System.Web.HttpUtility.HtmlAttributeEncode(propTooltipText));
				output.Write('"');
				// Written immediately after the closing quote of TITLE with no separator, so a
				// non-empty extra string needs its own leading space.
				output.Write(propImageMapExtraString);
				output.Write('>');
				output.Write(output.NewLine);
				output.Write("</");
				output.Write("MAP");
				output.Write('>');
				output.Write(output.NewLine);
			}
		}
		#endregion WEB STUFF

		#region CHART OBJECT CREATION
		/// <summary>
		/// Each Create method keeps an existing instance and only subscribes. Title, legend and
		/// grid also get CoupleToHandler; background and border report only property changes.
		/// </summary>
		private void CreateTitle()
		{
			if (null == propTitle)
				propTitle = new Title();

			// Register for notification
			propTitle.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
			propTitle.CoupleToEvent += new VisualObject.CoupleToEventHandler(CoupleToHandler);
		}
		
		private void CreateLegend()
		{
			if (null == propLegend)
				propLegend = new Legend();
			
			// Register for notification
			propLegend.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
			propLegend.CoupleToEvent += new VisualObject.CoupleToEventHandler(CoupleToHandler);
		}

		private void CreateGrid()
		{
			if (null == propGrid)
				propGrid = new Grid();

			// Register for notification
			propGrid.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
			propGrid.CoupleToEvent += new VisualObject.CoupleToEventHandler(CoupleToHandler);
			// The grid receives a back pointer to this chart, as the series list does.
			propGrid.SetChartBackPointer(this);
		}

		private void CreateBackground()
		{
			if (null == propBackground)
				propBackground = new Background();

			// Register for notification
			propBackground.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
		}

		private void CreateBorder()
		{
			if (null == propBorder)
				propBorder = new Border();

			// Register for notification
			propBorder.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
		}
      
		#endregion CHART OBJECT CREATION

		#region CHART	LAYOUT

		/// <summary>
		/// Assigning Size first runs anchoring, and the fixed proportions below then override it.
		/// On 600 by 400 the title lands at 200,12 sized 200 by 40, the legend at 462,100 sized 120
		/// by 212, and the grid at 18,60 sized 420 by 320.
		/// </summary>
		public void BestFitControlsInChart(Size s)
		{
			Size = s;

			//--Title
			ChartTitle.Location = new Point(this.Size.Width / 2 - this.Size.Width/6,
				this.Size.Height * 3 / 100);
			ChartTitle.Size = new Size(this.Size.Width/3, this.Size.Height/10);
			//--Legend
			Legend.Location = new Point(this.Size.Width * 77 / 100, this.Size.Height * 25 / 100);
			Legend.Size = new Size(this.Size.Width / 5, this.Size.Height * 53 / 100);  
			//--Grid
			Grid.Location = new Point(this.Size.Width * 3 / 100, this.Size.Height * 15 / 100);
			Grid.Size = new Size(this.Size.Width * 7 / 10, this.Size.Height * 80 / 100);

			RecalcLayout();
		}

		/// <summary>
		/// Skipped while reconcileRecalcEnabled is off or disableAnchoring is set. That lets the
		/// readers and template loading resize the chart without moving objects read from the file.
		/// </summary>
		private void ProcessAnchoredObject(Size oldSize, Size newSize)
		{
			if(!reconcileRecalcEnabled || disableAnchoring)
				return;

			ChartTitle.ProcessAnchor(oldSize, newSize);
			Legend.ProcessAnchor(oldSize, newSize);
			Grid.ProcessAnchor(oldSize, newSize);
			foreach(Annotation annotation in propAnnotationList)
			{
				annotation.ProcessAnchor(oldSize, newSize);
			}
			RecalcLayout();
		}

		/// <summary>
		/// Unlike ProcessAnchoredObject, this ignores both flags. It scales every object in
		/// proportion rather than by its anchor setting.
		/// </summary>
		public void ResizeAndRepositionChartObjects(Size oldSize, Size newSize)
		{
			ChartTitle.ResizeAndRepositionProportionally(oldSize, newSize);
			Legend.ResizeAndRepositionProportionally(oldSize, newSize);
			Grid.ResizeAndRepositionProportionally(oldSize, newSize);
			foreach(Annotation annotation in propAnnotationList)
			{
				annotation.ResizeAndRepositionProportionally(oldSize, newSize);
			}
			RecalcLayout();
		}
		#endregion CHART	LAYOUT
 
		#region EVENT COORDINATION	
		/// <summary>
		/// Only one branch runs, in order of precedence: RecalcLayout, then Invalidate, then
		/// InvalidateChart. An Invalidate notice with an all-zero rectangle means the whole chart,
		/// so on 600 by 400 it reports 0,0,600,400.
		/// </summary>
		public virtual void PropertyChangedHandler(object sender, PropertyEventArgs e)
		{
			if (!AutoInvalidate && !e.alwaysForceInvalidate)
				return;

			if(e.RecalcLayout)
			{
				RecalcLayout();
			}
			else if (e.Invalidate)
			{
				if(e.InvalidateRect.X == 0 &&
					 e.InvalidateRect.Y == 0 &&
					 e.InvalidateRect.Width == 0 &&
					 e.InvalidateRect.Height == 0)
					this.FireChartChangedEvent(new Rectangle(0, 0, Size.Width, Size.Height));
				else
					this.FireChartChangedEvent(e.InvalidateRect);
			}
			else if (e.InvalidateChart)
				this.FireChartChangedEvent(new Rectangle(0, 0, Size.Width, Size.Height));
		}

		public int GetSeriesCount()
		{
			return this.SeriesDrawingList.Count;
		}

		public int AddSeries(Series series)
		{
			SeriesDrawing seriesDrawing = new SeriesDrawing(series);
			return AddSeriesDrawingIntoList(seriesDrawing);
		}

		/// <summary>
		/// Returns false when the index is not below Count, the series is null or no drawing comes
		/// back. Only data reconciliation is redone; defaults and drawing properties are not
		/// reapplied as they are in AddSeriesDrawingIntoList.
		/// </summary>
		public bool ReplaceSeries(int index, Series series)
		{
			bool success = false;
			if (index < SeriesDrawingList.Count && series != null)
			{
				SeriesDrawing seriesDrawing = SeriesDrawingList.GetSeriesDrawing(index);
				if (seriesDrawing != null)
				{
					seriesDrawing.ReplaceSeries(series);
					seriesDrawing.IsReconciled = chartTypeHelper.ReconcileSeriesDataWithCheck(seriesDrawing, index);
					success = true;
				}
			}
			return success;
		}

		internal int AddSeries()
		{
			return AddSeries(string.Empty);
		}

		internal int AddSeries(string seriesName)
		{
			// A null or empty name leaves the SeriesDrawing's own default name in place.
			SeriesDrawing seriesDrawing = new SeriesDrawing();
        
			if (seriesName != null && seriesName != string.Empty)
				seriesDrawing.SeriesName = seriesName;
        
			return AddSeriesDrawingIntoList(seriesDrawing);
		}

		public int AddSeriesRandom()
		{
			// Same as the internal AddSeries: a new SeriesDrawing built without a Series argument.
			return AddSeries();
		}

		public int AddSeriesRandom(string seriesName)
		{
			return AddSeries(seriesName);
		}

		//seriesDrawing has already had its Series set with the intent being this funciton is the only place where this
		//occurs and all others outside the function are to call this to sanity check themselves.
		private int AddSeriesDrawingIntoList(SeriesDrawing seriesDrawing)
		{
			// The steps depend on position. The drawing is added first to get its index, given the
			// current helper, and reconciled for that index. Drawing properties are reconciled
			// only when that succeeds, and series defaults for that index and chart type are
			// applied last.
			int position = SeriesDrawingList.Add(seriesDrawing);
			//Check Styles here, vs Inside add list, specific to these places where I expect Styles to change,
			//and not a central function to all manip functions.
			seriesDrawing.SetChartTypeHelper(chartTypeHelper);
			seriesDrawing.IsReconciled = chartTypeHelper.ReconcileSeriesDataWithCheck(seriesDrawing, position);
			if(seriesDrawing.IsReconciled == true)
			{
				chartTypeHelper.ReconcileSeriesDrawingProperties(seriesDrawing);
			}
			SeriesDefaults.SetDefaultSeriesDrawingProperties(seriesDrawing, position, this.ChartType);

			return position;
		}

		public void ApplySeriesDefaultsToAllSeries()
		{
			SeriesDrawing seriesDrawing;

			// The list index is used as each drawing's position when defaults are applied, just as
			// AddSeriesDrawingIntoList does.
			for (int i = 0; i < SeriesDrawingList.Count; i++)
			{
				seriesDrawing = SeriesDrawingList.GetSeriesDrawing(i);
				SeriesDefaults.SetDefaultSeriesDrawingProperties(seriesDrawing, i, this.ChartType);
			}
		}

		public void RemoveAllSeries()
		{
			// Clears series, custom label data and custom data together. Axis label series are
			// reset only when custom X labels were assigned.
			SeriesDrawingList.RemoveRange(0, SeriesDrawingList.Count);
			customXLabelList.Clear();
			dataCustomList.Clear();
			if (usingCustomXLabels)
			{
				Grid.AxisX.LabelSeries = null;
				Grid.Axis3DX.LabelSeries = null;
				Grid.AxisRadar.LabelSeries = null;
				Grid.AxisFunnel.LabelSeries = null;
				Grid.AxisPie.LabelSeries = null;
				usingCustomXLabels = false;
			}
		}

		public SeriesDrawing GetSeriesDrawing(int index)
		{
			// Returns null for an out-of-range index instead of throwing; GetAnnotation below does
			// the same.
			if (0 <= index && index < SeriesDrawingList.Count)
				return (SeriesDrawing)SeriesDrawingList[index];
			return null;
		}

		public Annotation GetAnnotation(int index)
		{
			if (0 <= index && index < AnnotationList.Count)
				return (Annotation)AnnotationList[index];
			return null;
		}
		#endregion EVENT COORDINATION	

		#region AXIS ACCESSORS

		internal AxisX GetXAxis()
		{
			// Each accessor casts whatever Grid.GetAxis returns for the requested type. A
			// different axis type would raise an InvalidCastException.
			return (AxisX)Grid.GetAxis(AxisTypes.X);
		}

		internal AxisY GetYAxis()
		{
			return (AxisY)Grid.GetAxis(AxisTypes.Y);
		}

		internal AxisXPrime GetXPrimeAxis()
		{
			return (AxisXPrime)Grid.GetAxis(AxisTypes.XPrime);
		}

		internal AxisYPrime GetYPrimeAxis()
		{
			return (AxisYPrime)Grid.GetAxis(AxisTypes.YPrime);
		}

		internal AxisRadial GetRadialAxis()
		{
			return (AxisRadial)Grid.GetAxis(AxisTypes.Radius);
		}

		internal AxisAngular GetAngularAxis()
		{
			return (AxisAngular)Grid.GetAxis(AxisTypes.Angle);
		}

		internal AxisPie GetPieAxis()
		{
			return (AxisPie)Grid.GetAxis(AxisTypes.Pie);
		}

		#endregion AXIS ACCESSORS

		#region RECONCILE
		/// <summary>
		/// Runs from the ChartType setter. The helper is rebuilt, given the series list and grid,
		/// activates axes, and is handed to every series drawing before everything is reconciled
		/// and laid out.
		/// </summary>
		internal void ChartTypeChanged()
		{
			try
			{
				bool tempAutoInvalidate = AutoInvalidate;
				AutoInvalidate = false;
				chartTypeHelper = null;
				chartTypeHelper = ChartTypeBase.CreateChartType(propChartType);

				chartTypeHelper.SetSupportData(this.SeriesDrawingList, this.Grid);
				chartTypeHelper.ActivateAxis(this.SeriesDrawingList, Grid);
        
				foreach(SeriesDrawing sDrawing in SeriesDrawingList)
				{
					sDrawing.SetChartTypeHelper(chartTypeHelper);
				}

				this.ReconcileAndRecalcAll();

				this.AutoInvalidate = tempAutoInvalidate;

			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// BeginInit stops reconciliation, layout and palette changes until EndInit. EndInit only
		/// re-enables them; it does not recalculate by itself.
		/// </summary>
		public void BeginInit()
		{
			reconcileRecalcEnabled = false;
			SeriesDefaults.paletteChangeEnabled = false;
		}

		public void EndInit()
		{
			reconcileRecalcEnabled = true;
			SeriesDefaults.paletteChangeEnabled = true;
		}

		/// <summary>
		/// Every annotation sees the change because the loop does not stop at the first match. A
		/// single full-chart repaint is fired if any annotation reports a change.
		/// </summary>
		private void CoupleToHandler(object sender, CoupleToEventArgs e)
		{
			if (reconcileRecalcEnabled == false)
				return;
			bool recalcRequired = false;

			foreach (Annotation a in AnnotationList)
			{
				if (a.HandleCoupleToChange(e))
					recalcRequired = true;
			}
			if (recalcRequired)
			{
				FireChartChangedEvent(new Rectangle(0, 0, Size.Width, Size.Height));
			}
		}

		private void SeriesDefaultChangedHandler(object sender, SeriesDefaultChangedEventArgs e)
		{
			if (reconcileRecalcEnabled == false)
				return;

			SeriesDrawing currSeries;
			int counter = 0;

			for (int i = 0; i < SeriesDrawingList.Count; i++)
			{
				currSeries = (SeriesDrawing)SeriesDrawingList[i];
				// counter advances in step with i, so each drawing gets its list index as its
				// position.
				SeriesDefaults.SetDefaultSeriesDrawingProperties(currSeries, counter++, this.ChartType, e.SeriesDefaultItem);
			}
		}

		/// <summary>
		/// Differs from ReconcileDataAndRecalc by reconciling whole series drawings rather than
		/// only their data. For pie types, every drawing from index 1 onward gets MarkerType.Line;
		/// for example, with three series, indices 1 and 2 change and index 0 keeps its marker.
		/// </summary>
		public void ReconcileAndRecalcAll()
		{
			if (reconcileRecalcEnabled == false)
				return;

			try
			{
				bool tempAutoInvalidate = AutoInvalidate;
				AutoInvalidate = false;

				ReconcileAllDataForActiveChartType();
				
				if(ChartType.Pie2D == chartTypeHelper.GetChartType() ||
					ChartType.Pie3D == chartTypeHelper.GetChartType())
				{
					for (int i = 1; i < SeriesDrawingList.Count; i++)
						GetSeriesDrawing(i).MarkerType = MarkerType.Line;
				}

				RecalcLayout();

				AutoInvalidate = tempAutoInvalidate;
			}
			catch(Exception)
			{
			}
		}

		//Make Sure the data in the system is validated and matches up axis wise with the current chart type.
		public void ReconcileDataAndRecalc()
		{
			if (reconcileRecalcEnabled == false)
				return;
      
			try
			{
				bool tempAutoInvalidate = AutoInvalidate;
				AutoInvalidate = false;

				// Reconciles only data and optional axes for the current helper before laying out
				// again.
				chartTypeHelper.ReconcileDataForAll(SeriesDrawingList);
				chartTypeHelper.ActivateOptionalAxis(SeriesDrawingList, Grid);
        
				RecalcLayout();

				AutoInvalidate = tempAutoInvalidate;

			}
			catch(Exception)
			{
			}
		}
    
		/// <summary>
		/// Reapplies the helper's marker rules to each drawing and then repaints the whole chart.
		/// It runs even while reconcileRecalcEnabled is off. ReconcileLineConditions below does the
		/// same for line rules.
		/// </summary>
		public void ReconcileMarkerConditions()
		{
			try
			{
				bool tempAutoInvalidate = AutoInvalidate;
				AutoInvalidate = false;

				foreach (SeriesDrawing currSeriesDrawing in SeriesDrawingList)                                                      
				{
					chartTypeHelper.ReconcileMarkerConditions(currSeriesDrawing);
				}

				FireChartChangedEvent(new Rectangle(0, 0, Size.Width, Size.Height));

				AutoInvalidate = tempAutoInvalidate;
			}
			catch(Exception)
			{
			}
		}

		public void ReconcileLineConditions()
		{
			try
			{
				bool tempAutoInvalidate = AutoInvalidate;
				AutoInvalidate = false;

				foreach (SeriesDrawing currSeriesDrawing in SeriesDrawingList)                                                      
				{
					chartTypeHelper.ReconcileLineConditions(currSeriesDrawing);
				}

				FireChartChangedEvent(new Rectangle(0, 0, Size.Width, Size.Height));

				AutoInvalidate = tempAutoInvalidate;
			}
			catch(Exception)
			{
			}
		}

		//This function cause trouble to be marked internal.
		//Only used by load/write templates, put here so changes added once
		//vs. in each generated code instance.
		public void ReconcileDataAndRecalcForCodeGen()
		{
			try
			{
				bool tempReconcileRecalcEnabled = reconcileRecalcEnabled;
				reconcileRecalcEnabled = true;
				foreach (SeriesDrawing currSeriesDrawing in SeriesDrawingList)                                                      
				{
					// Every drawing is marked reconciled and given this chart's SeriesDefaults
					// before the reconcile pass. The previous reconcileRecalcEnabled is restored
					// afterwards.
					currSeriesDrawing.IsReconciled = true;
					currSeriesDrawing.seriesDefaults = this.SeriesDefaults;
				}

				ReconcileDataAndRecalc();
				reconcileRecalcEnabled = tempReconcileRecalcEnabled;
			}
			catch(Exception)
			{
			}
		}

		protected void ReconcileAllDataForActiveChartType()
		{
			chartTypeHelper.ReconcileSeriesDrawingList(SeriesDrawingList);
			chartTypeHelper.ActivateOptionalAxis(SeriesDrawingList, Grid);
		}

		/// <summary>
		/// Order matters: axes are matched to the data, the coordinate system is prepared, drawing
		/// objects are generated from it, and the legend is reconciled. A full-chart repaint is
		/// then fired whatever the caller's AutoInvalidate setting.
		/// </summary>
		public void RecalcLayout()
		{
			if (reconcileRecalcEnabled == false)
				return;

			bool tempAutoInvalidate = AutoInvalidate;
			AutoInvalidate = false;

			this.Grid.ReconcileActiveAxisToData(SeriesDrawingList, chartTypeHelper);
			this.Grid.PrepareActiveAxisCoordinateSystem();
			this.Grid.GenerateGridDrawingObjects(SeriesDrawingList, chartTypeHelper);
			//Prepare legends to reflect series context etc..
			this.Legend.ReconcileLegend(SeriesDrawingList, chartTypeHelper);
			
			FireChartChangedEvent(new Rectangle(0, 0, Size.Width, Size.Height));

			AutoInvalidate = tempAutoInvalidate;
		}

		#endregion RECONCILE

		#region RENDERING
		/// <summary>
		/// Drawing order sets the stacking. Background and border come first, then the pre-paint
		/// hook, grid, legend, title, annotations, selection handles and the post-paint hook.
		/// Output is clipped to the chart rectangle, and the earlier clip is restored afterwards.
		/// </summary>
		public void Paint(PaintEventArgs e, bool drawSelection)
		{
			e.Graphics.SmoothingMode = propSmoothingMode;
			Region priorClip = e.Graphics.Clip;
			
			Rectangle chartRect = new Rectangle(0, 0, Size.Width, Size.Height);
			//clip to chart rectangle and save old clip region
			e.Graphics.SetClip(chartRect);

			PaintBackground(e);
			PaintBorder(e);

			// This transform copy is reassigned after each hook so transforms set in handlers do
			// not carry into later drawing. The finally block disposes it.
			Matrix origMatrix = e.Graphics.Transform.Clone();

			try
			{
				if (OnPrePaintEvent != null)
					OnPrePaintEvent(e);

				e.Graphics.Transform = origMatrix;

				PaintVisualChartObjects(e);
				// Selection handles are drawn only when requested. Export, print and palette
				// rendering all pass false.
				if (IsVisualObjectSelected() && drawSelection)
					selectedObject.PaintSelectionGraphics(e);

				e.Graphics.Transform = origMatrix;
				if (OnPostPaintEvent != null)
					OnPostPaintEvent(e);

				//restore prior clip region.
				if (priorClip != null)
				{
					e.Graphics.SetClip(priorClip, CombineMode.Replace);
				}
			}
			finally
			{
				//assure that any changes to matrix didn't persist 
				//outside the scope of the paint function
				if (null != origMatrix)
				{
					origMatrix.Dispose();
				}
			}
		}

		#endregion RENDERING

		#region IMAGE EXPORT
		//These handle exporting to local image files

		public void Export(Graphics g, string fileName, ImageFormat imageFormat)
		{
			// Each Export and ExportToClipboard overload hands its arguments straight to
			// imageExporter. Graphics overloads draw with the caller's Graphics; the others let
			// the exporter create its own surface.
			imageExporter.Export(g, fileName, imageFormat);
		}

		public void Export(string fileName, ImageFormat imageFormat)
		{
			imageExporter.Export(fileName, imageFormat);
		}

		//automatically selects image type based on file extension
		public void Export(string fileName)
		{
			imageExporter.Export(fileName);
		}

		public void Export(string fileName, GifColorPalette gifPalette)
		{
			imageExporter.Export(fileName, gifPalette);
		}

		public void Export(string fileName, ArrayList colorArray)
		{
			imageExporter.Export(fileName, colorArray);
		}

		public void Export(Graphics g, string fileName)
		{
			imageExporter.Export(g, fileName);
		}

		public void Export(Graphics g, string fileName, GifColorPalette gifPalette)
		{
			imageExporter.Export(g, fileName, gifPalette);
		}

		public void Export(Graphics g, Stream s, ImageFormat imageFormat)
		{
			imageExporter.Export(g, s, imageFormat);
		}

		public void Export(Graphics g, Stream s, ImageFormat imageFormat, GifColorPalette gifPalette)
		{
			imageExporter.Export(g, s, imageFormat, gifPalette);
		}

		public void Export(Stream s, ImageFormat imageFormat, ArrayList colorArray)
		{
			imageExporter.Export(s, imageFormat, colorArray);
		}

		public void Export(Stream s, ImageFormat imageFormat)
		{
			imageExporter.Export(s, imageFormat);
		}

		public void Export(Stream s, ImageFormat imageFormat, GifColorPalette gifPalette)
		{
			imageExporter.Export(s, imageFormat, gifPalette);
		}

		public void ExportToClipboard(Graphics g)
		{
			imageExporter.ExportToClipboard(g);
		}

		public void ExportToClipboard()
		{
			imageExporter.ExportToClipboard();
		}

		/// <summary>
		/// Returns whatever palette imageExporter produces. A FileNotFoundException for a file
		/// whose name begins with either listed prefix triggers a fallback: the chart is rendered
		/// without selection into a bitmap of chart size, and that bitmap's palette entries are
		/// copied. Every other failure returns the list as it stood.
		/// </summary>
		public ArrayList GetOctreeQuantizedPalette()
		{
			ArrayList quantizedPalette = new ArrayList();

			try
			{
				quantizedPalette = imageExporter.GetOctreeQuantizedPalette();
			}
			catch (System.IO.FileNotFoundException ex)
			{
				if (ex.FileName.Substring(0, "IxsaVexGif".Length).ToUpper() == "IxsaVexGif".ToUpper() ||
					ex.FileName.Substring(0, "VBChartGif".Length).ToUpper() == "VBChartGif".ToUpper())
				{
					// The GIF encoder dll was not installed, or something was wrong with the msi
					quantizedPalette.Clear();

					// Create the drawing area
					Rectangle canvasRectangle = new Rectangle(
						new Point(0, 0),
						new Size(Size.Width, Size.Height));

					// Create a temporary bitmap on which we will render. This bitmap will be
					// destroyed within this method
					using (Bitmap bmp = new Bitmap(canvasRectangle.Width,
						 canvasRectangle.Height))
					{
						// Create a temporary graphics object that points to the bitmap
						// defined above. 
						using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
						{
							using (PaintEventArgs pa = new PaintEventArgs(g, canvasRectangle))
							{
								// Render on the bitmap
								Paint(pa, false);

								// The color palette is contained in the Image object. Get it
								// and put it into the ArrayList
								if(bmp != null && bmp.Palette != null && bmp.Palette.Entries.Length > 0)
								{
									for (int i=0; i < bmp.Palette.Entries.Length; i++)
									{
										quantizedPalette.Add(bmp.Palette.Entries[i]);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{

			}
			return quantizedPalette;
		}

		/// <summary>
		/// The world transform is saved, shifted by point for Print, and then restored.
		/// </summary>
		public void Print(System.Drawing.Printing.PrintPageEventArgs e, Point point)
		{
			Graphics g = e.Graphics;

			//preserve current world matrix
			using(Matrix m = g.Transform)
			{
				g.TranslateTransform(point.X, point.Y);
				Print(e);
				//restore world matrix
				g.Transform = m;
			}
		}

		public void Print(System.Drawing.Printing.PrintPageEventArgs e)
		{
			Graphics graphics = e.Graphics;
			graphics.SmoothingMode = propSmoothingMode;
			// Print switches the page unit to points, so each chart unit prints as one
			// seventy-second of an inch. PrintChart keeps the Graphics' current unit instead.
			graphics.PageUnit = GraphicsUnit.Point;
			Rectangle r = new Rectangle(new Point(0, 0), Size);
			using(PaintEventArgs pArgs = new PaintEventArgs(graphics, r))
			{
				Paint(pArgs, false);
			}
		}
		#endregion IMAGE EXPORT

		#region IMAGE PRINTING - USE WITH CAUTION!!!!
		/// <summary>
		/// Both Size assignments go through the setter, so anchored objects are moved for the print
		/// size and moved again when the original size is restored.
		/// </summary>
		public void PrintChart(System.Drawing.Printing.PrintPageEventArgs e, Point location, Size size)
		{
			Size oldSize = Size;
			this.Size = size;
			RecalcLayout();
		  
			PrintChart(e, location);
		  
			// Restore original size
			Size = oldSize;
			RecalcLayout();
		}

		public void PrintChart(System.Drawing.Printing.PrintPageEventArgs e, Point location)
		{
			Graphics g = e.Graphics;

			//preserve current world matrix
			using(Matrix m = g.Transform)
			{
				g.TranslateTransform(location.X, location.Y);
				PrintChart(e);
				//restore world matrix
				g.Transform = m;
			}
		}

		public void PrintChart(System.Drawing.Printing.PrintPageEventArgs e)
		{
			Graphics graphics = e.Graphics;
			graphics.SmoothingMode = propSmoothingMode;

			Rectangle r = new Rectangle(new Point(0, 0), Size);
			using(PaintEventArgs pArgs = new PaintEventArgs(graphics, r))
			{
				Paint(pArgs, false);
			}
		}

		#endregion IMAGE PRINTING

		#region PAINTING REGIONS
		/// <summary>
		/// Fills the area inside the border. With a 600 by 400 chart and a border extent of 3, the
		/// background covers 3,3 sized 594 by 394. Smoothing is switched off for the fill and then
		/// restored.
		/// </summary>
		internal void PaintBackground(PaintEventArgs e)
		{
			SmoothingMode priorSmoothingMode = e.Graphics.SmoothingMode;

			// Background gradients look better if no smoothing is set
			e.Graphics.SmoothingMode = SmoothingMode.None;

			// Get rectangle to draw my background in, based on the
			// thickness of my border.
			RectangleF rect = new RectangleF(new PointF(0, 0), Size); 
			if (propBorder != null)
			{
				int thickness = propBorder.GetBorderExtent();
				rect.Inflate(-thickness, -thickness);
			}

			propBackground.FillRect(e, rect);

			e.Graphics.SmoothingMode = priorSmoothingMode;
		}
    
		private void PaintBorder(PaintEventArgs e)
		{
			SmoothingMode priorSmoothingMode = e.Graphics.SmoothingMode;

			// Borders look better if no smoothing is set
			e.Graphics.SmoothingMode = SmoothingMode.None;

			// Get rectangle to draw my border in, based on the
			// thickness of my border.
			RectangleF rect = new RectangleF(new PointF(0, 0), Size); 
			if (propBorder != null)
			{
				int thickness = propBorder.GetBorderExtent();
				rect.Inflate(-thickness, -thickness);
			}

			// The border is painted at the same inset rectangle as the background, over the top of
			// it.
			propBorder.Paint(e, rect.Location, rect.Size);

			e.Graphics.SmoothingMode = priorSmoothingMode;
		}

		/// <summary>
		/// Grid, legend, title, then annotations in list order, so later annotations cover earlier
		/// ones. Hit testing walks the same objects in reverse. A failure in one object's paint
		/// ends the rest of this pass silently.
		/// </summary>
		private void PaintVisualChartObjects(PaintEventArgs e)
		{
			try
			{
				Grid.Paint(e);
				Legend.Paint(e);
				ChartTitle.Paint(e);
				foreach (Annotation item in AnnotationList)
				{
					item.Paint(e);
				}

			}
			catch (Exception)
			{
			}
		}
		#endregion RENDERING
		
		#region FIRE EVENTS
		/// <summary>
		/// Always reports Invalidate true with the given rectangle, and it runs regardless of
		/// AutoInvalidate whenever a handler is attached.
		/// </summary>
		internal void FireChartChangedEvent(Rectangle rect)
		{
			if (ChartChangedEvent != null)
			{
				ChartChangedEventArgs arg = new ChartChangedEventArgs();
				arg.Invalidate = true;
				arg.InvalidateRect = rect;
				ChartChangedEvent(this, arg);
			}
		}
		
		internal void FireSelectionChangedEvent(object obj, bool selected)
		{
			if (ChartSelectionChangedEvent != null)
			{
				ChartSelectionChangedEventArgs arg = new ChartSelectionChangedEventArgs();
 
				arg.Selected = selected;
				// The sender is the object whose selection changed, or the chart itself for a
				// click on no object.
				ChartSelectionChangedEvent(obj, arg);
			}
		}
		#endregion FIRE EVENTS

		#region QUICK LAYOUT

		public void QuickLayout(QuickLayoutType quickLayoutType)
		{
			QuickLayoutData data = QuickLayoutData.GetQuickLayoutTypeData(quickLayoutType);
			QuickLayout(data);
		}

		/// <summary>
		/// Fractions are multiplied by the chart size and rounded. For example, TitleX 0.25 on a
		/// 600-pixel chart gives x 150. A location pair within 0.1 of minus 100 is left unchanged,
		/// and a negative width or height skips that size. A chart with no area gets only
		/// RecalcLayout.
		/// </summary>
		public void QuickLayout(QuickLayoutData quickLayoutData)
		{
			float chartWidth = Size.Width;
			float chartHeight = Size.Height;
			if (chartWidth > 0 && chartHeight > 0)
			{
				if (Math.Abs(quickLayoutData.TitleX - -100f)
					> 0.1f &&
					Math.Abs(quickLayoutData.TitleY - -100f)
					> 0.1f)
				{
					ChartTitle.Location = new Point(
						(int)Math.Round(quickLayoutData.TitleX * chartWidth),
						(int)Math.Round(quickLayoutData.TitleY * chartHeight));
				}

				if (quickLayoutData.TitleWidth >= 0 &&
					quickLayoutData.TitleHeight >= 0)
				{
					ChartTitle.Size = new Size(
						(int)Math.Round(quickLayoutData.TitleWidth * chartWidth),
						(int)Math.Round(quickLayoutData.TitleHeight * chartHeight));
				}

				if (Math.Abs(quickLayoutData.LegendX - -100f)
					> 0.1f &&
					Math.Abs(quickLayoutData.LegendY - -100f)
					> 0.1f)
				{
					Legend.Location = new Point(
						(int)Math.Round(quickLayoutData.LegendX * chartWidth),
						(int)Math.Round(quickLayoutData.LegendY * chartHeight));
				}

				if (quickLayoutData.LegendWidth >= 0 &&
					quickLayoutData.LegendHeight >= 0)
				{
					Legend.Size = new Size(
						(int)Math.Round(quickLayoutData.LegendWidth * chartWidth),
						(int)Math.Round(quickLayoutData.LegendHeight * chartHeight));
				}

				if (Math.Abs(quickLayoutData.GridX - -100f)
					> 0.1f &&
					Math.Abs(quickLayoutData.GridY - -100f)
					> 0.1f)
				{
					Grid.Location = new Point(
						(int)Math.Round(quickLayoutData.GridX * chartWidth),
						(int)Math.Round(quickLayoutData.GridY * chartHeight));
				}

				if (quickLayoutData.GridWidth >= 0 &&
					quickLayoutData.GridHeight >= 0)
				{
					Grid.Size = new Size(
						(int)Math.Round(quickLayoutData.GridWidth * chartWidth),
						(int)Math.Round(quickLayoutData.GridHeight * chartHeight));
				}

				// To guarantee the sizes set above, the anchor states should
				// always be set right after

				Grid.Anchor = quickLayoutData.GridAnchor;
				Legend.Anchor = quickLayoutData.LegendAnchor;
				this.ChartTitle.Anchor = quickLayoutData.TitleAnchor;
			}

			RecalcLayout();
		}
		#endregion QUICK LAYOUT

		#region ANNOTATION LAYOUT

		internal void AnnotationLayout(LayoutData annotationLayoutData, int numToSkip)
		{
			// Annotation placement is done by the collection relative to the chart size; a layout
			// pass follows.
			AnnotationList.AnnotationLayout(annotationLayoutData, numToSkip, Size);
			RecalcLayout();
		}
		#endregion ANNOTATION LAYOUT

		#region IDESIGN/PROPERTIES
		/// <summary>
		/// Builds a one-line text summary from the chart's main properties followed by the ToString
		/// text of each chart object.
		/// </summary>
		public override string ToString()
		{
			string retVal = "<Chart> ";
			retVal += "ChartType=\"" + ChartType + "\">";
			retVal += "Size=\"" + Size + "\">";
			retVal += "ImageMapUrl=\"" + ImageMapUrl + "\">";
			retVal += "TooltipText=\"" + TooltipText + "\">";
			retVal += Background.ToString();
			retVal += Border.ToString();
			retVal += ChartTitle.ToString();
			retVal += Grid.ToString();
			retVal += Legend.ToString();
			retVal += AnnotationList.ToString();
			retVal += " </Chart>";
			return retVal;
		}
		
		/// <summary>
		/// AutoInvalidate is forced on while the modal dialog is open, so edits repaint live. The
		/// caller's setting is restored when the dialog closes.
		/// </summary>
		public void DisplayChartPropertyWindow(System.Windows.Forms.UserControl owner)
		{
			bool priorAutoInvalidateState  = AutoInvalidate;
			AutoInvalidate = true;

			using (ChartProperties chartProperties = new ChartProperties(owner))
			{
				chartProperties.ShowDialog(owner);
			}

			AutoInvalidate = priorAutoInvalidateState;
		}

		/// <summary>
		/// Each extra page must be a TabPage that also implements IPropertyPage, or the cast
		/// throws. The standard pages are loaded before or after the extras depending on
		/// displayBeforeStandardPages, and startPage is reapplied after every extra page is added.
		/// </summary>
		public void DisplayChartPropertySheet(bool enableAllPages, ArrayList extraPages, bool displayBeforeStandardPages, TabPage startPage)
		{
			bool priorAutoInvalidateState  = AutoInvalidate;
			AutoInvalidate = true;

			using (IxsaVexPropertySheet chartPropertySheet = new IxsaVexPropertySheet())
			{
				if (displayBeforeStandardPages == false)
				{
					LoadPropertyPages(chartPropertySheet, enableAllPages);
				}

				foreach (TabPage page in extraPages)
				{
					((IPropertyPage)(object)page).InitPage(this, chartPropertySheet);
					chartPropertySheet.AddPage(page);
					if (startPage != null)
					{
						chartPropertySheet.SetStartPage(startPage);
					}

				}

				if (displayBeforeStandardPages == true)
				{
					LoadPropertyPages(chartPropertySheet, enableAllPages);
				}

				chartPropertySheet.ShowDialog();
			}

			AutoInvalidate = priorAutoInvalidateState;
		}

		public void DisplayChartPropertySheet(bool enableAllPages)
		{
			bool priorAutoInvalidateState  = AutoInvalidate;
			AutoInvalidate = true;

			using (IxsaVexPropertySheet chartPropertySheet = new IxsaVexPropertySheet())
			{
				LoadPropertyPages(chartPropertySheet, enableAllPages);
				chartPropertySheet.ShowDialog();
			}

			AutoInvalidate = priorAutoInvalidateState;
		}

		/// <summary>
		/// Each page is added when either its own RunTimeProperties flag or enableAllPages is set.
		/// A page becomes the start page only if StartingPropertyPage names it.
		/// </summary>
		private void LoadPropertyPages(IxsaVexPropertySheet propSheet, bool enableAllPages)
		{
			bool priorAutoInvalidateState = AutoInvalidate;
			AutoInvalidate = true;

			if (propRunTimeProperties.DisplaySeriesPage || enableAllPages)
			{
				SeriesPage seriesPage = new SeriesPage();
				seriesPage.InitPage(this, propSheet);
				propSheet.AddPage(seriesPage);
				if (propRunTimeProperties.StartingPropertyPage == PropertyPage.Series)
				{
					propSheet.SetStartPage(seriesPage);
				}
			}

			if (propRunTimeProperties.DisplayAxisPage || enableAllPages)
			{
				AxisPage axisPage = new AxisPage();
				axisPage.InitPage(this, propSheet);
				propSheet.AddPage(axisPage);
				if (propRunTimeProperties.StartingPropertyPage == PropertyPage.Axis)
				{
					propSheet.SetStartPage(axisPage);
				}
			}

			if (propRunTimeProperties.DisplayLegendPage || enableAllPages)
			{
				LegendPage legendPage = new LegendPage();
				legendPage.InitPage(this, propSheet);
				propSheet.AddPage(legendPage);
				if (propRunTimeProperties.StartingPropertyPage == PropertyPage.Legend)
				{
					propSheet.SetStartPage(legendPage);
				}
			}

			if (propRunTimeProperties.DisplayTitlePage || enableAllPages)
			{
				TitlePage titlePage = new TitlePage();
				titlePage.InitPage(this, propSheet);
				propSheet.AddPage(titlePage);
				if (propRunTimeProperties.StartingPropertyPage == PropertyPage.Title)
				{
					propSheet.SetStartPage(titlePage);
				}
			}

			if (propRunTimeProperties.DisplayGalleryPage || enableAllPages)
			{
				GalleryPage galleryPage = new GalleryPage();
				galleryPage.InitPage(this, propSheet);
				propSheet.AddPage(galleryPage);
				if (propRunTimeProperties.StartingPropertyPage == PropertyPage.Gallery)
				{
					propSheet.SetStartPage(galleryPage);
				}
			}

			if (propRunTimeProperties.Display3DPage || enableAllPages)
			{
				ThreeDPage threeDPage = new ThreeDPage();
				threeDPage.InitPage(this, propSheet);
				propSheet.AddPage(threeDPage);
				if (propRunTimeProperties.StartingPropertyPage == PropertyPage.ThreeD)
				{
					propSheet.SetStartPage(threeDPage);
				}
			}

			if (propRunTimeProperties.DisplaySystemPage || enableAllPages)
			{
				SystemPage systemPage = new SystemPage();
				systemPage.InitPage(this, propSheet);
				propSheet.AddPage(systemPage);
				if (propRunTimeProperties.StartingPropertyPage == PropertyPage.System)
				{
					propSheet.SetStartPage(systemPage);
				}
			}

			if (propRunTimeProperties.DisplayAnnotationPage || enableAllPages)
			{
				AnnotationPage annotationPage = new AnnotationPage();
				annotationPage.InitPage(this, propSheet);
				propSheet.AddPage(annotationPage);
				if (propRunTimeProperties.StartingPropertyPage == PropertyPage.Annotation)
				{
					propSheet.SetStartPage(annotationPage);
				}
			}

			if (propRunTimeProperties.DisplayQuickLayoutPage || enableAllPages)
			{
				QuickLayoutPage quickLayoutPage = new QuickLayoutPage();
				quickLayoutPage.InitPage(this, propSheet);
				propSheet.AddPage(quickLayoutPage);
				if (propRunTimeProperties.StartingPropertyPage == PropertyPage.QuickLayout)
				{
					propSheet.SetStartPage(quickLayoutPage);
				}
			}

			if (propRunTimeProperties.DisplayAboutPage || enableAllPages)
			{
				AboutPage aboutPage = new AboutPage();
				aboutPage.InitPage(this, propSheet);
				propSheet.AddPage(aboutPage);
				if (propRunTimeProperties.StartingPropertyPage == PropertyPage.About)
				{
					propSheet.SetStartPage(aboutPage);
				}
			}

			AutoInvalidate = priorAutoInvalidateState;
		}

		private void FireChartReadTemplateEvent()
		{
			if (ChartReadTemplateEvent != null)
			{
				EventArgs arg = new EventArgs();
				ChartReadTemplateEvent(this, arg);
			}
		}

		/// <summary>
		/// Builds one label series with one label per custom entry, at the entry's index, and
		/// shares it among the five axes. An empty list changes nothing and leaves
		/// usingCustomXLabels as it was.
		/// </summary>
		internal void AssignCustomXLabels()
		{
			if (CustomXLabelList.Count > 0)
			{
				Series series = new Series();

				for (int i=0; i<CustomXLabelList.Count; i++)
				{
					series.SetValue(SeriesComponent.Label, i, CustomXLabelList.GetCustomData(i));
				}

				this.Grid.AxisX.LabelSeries = series;
				this.Grid.Axis3DX.LabelSeries = series;
				this.Grid.AxisRadar.LabelSeries = series;
				this.Grid.AxisFunnel.LabelSeries = series;
				this.Grid.AxisPie.LabelSeries = series;

				this.usingCustomXLabels = true;
			}
		}

		/// <summary>
		/// Inverse of QuickLayout: positions and sizes become fractions of the chart size. For
		/// example, a grid at 18,60 sized 420 by 320 on 600 by 400 gives GridX 0.03, GridY 0.15,
		/// GridWidth 0.7 and GridHeight 0.8.
		/// </summary>
		public QuickLayoutData GenerateQuickLayout()
		{
			QuickLayoutData quickLayoutData = new QuickLayoutData();

			try
			{
				quickLayoutData.GridHeight = (float)Grid.Size.Height/(float)Size.Height;
				quickLayoutData.GridWidth = (float)Grid.Size.Width/(float)Size.Width;
				quickLayoutData.GridX = (float)Grid.Location.X/(float)Size.Width;
				quickLayoutData.GridY = (float)Grid.Location.Y/(float)Size.Height;
				quickLayoutData.GridAnchor = Grid.Anchor;

				quickLayoutData.LegendHeight = (float)Legend.Size.Height/(float)Size.Height;
				quickLayoutData.LegendWidth = (float)Legend.Size.Width/(float)Size.Width;
				quickLayoutData.LegendX = (float)Legend.Location.X/(float)Size.Width;
				quickLayoutData.LegendY = (float)Legend.Location.Y/(float)Size.Height;
				quickLayoutData.LegendAnchor = Legend.Anchor;

				quickLayoutData.TitleHeight = (float)ChartTitle.Size.Height/(float)Size.Height;
				quickLayoutData.TitleWidth = (float)ChartTitle.Size.Width/(float)Size.Width;
				quickLayoutData.TitleX = (float)ChartTitle.Location.X/(float)Size.Width;
				quickLayoutData.TitleY = (float)ChartTitle.Location.Y/(float)Size.Height;
				quickLayoutData.TitleAnchor = ChartTitle.Anchor;
			}
			catch (Exception)
			{
			}

			return quickLayoutData;
		}

		internal LayoutData GenerateAnnotationLayoutData()
		{
			return AnnotationList.GenerateAnnotationLayoutData(Size);
		}

		/// <summary>
		/// The first word of the location names the side of the reference object, and the second
		/// names the alignment along that side. With a reference at 100,50 sized 200 by 100 and an
		/// object 60 by 20, TopMiddle gives 170,30. A value matching no case places the object at
		/// 0,0.
		/// </summary>
		public void SetRelativeLocation(VisualChartObject chartObj, VisualChartObject relativeToChartObj, RelativeLocation location)
		{
			try
			{
				int relativeToHalfWidth = relativeToChartObj.Size.Width/2;
				int relativeToHalfHeight = relativeToChartObj.Size.Height/2;

				int halfWidth = chartObj.Size.Width/2;
				int halfHeight = chartObj.Size.Height/2;

				Point newLoc = new Point(0,0);
				
				switch(location)
				{
					case RelativeLocation.TopLeft:
						newLoc.X = relativeToChartObj.Location.X;
						newLoc.Y = relativeToChartObj.Location.Y - chartObj.Size.Height;
						break;

					case RelativeLocation.TopMiddle:
						newLoc.X = relativeToChartObj.Location.X + relativeToHalfWidth - halfWidth;
						newLoc.Y = relativeToChartObj.Location.Y - chartObj.Size.Height;
						break;

					case RelativeLocation.TopRight:
						newLoc.X = relativeToChartObj.Location.X + relativeToChartObj.Size.Width - chartObj.Size.Width;
						newLoc.Y = relativeToChartObj.Location.Y - chartObj.Size.Height;
						break;

					case RelativeLocation.LeftTop:
						newLoc.X = relativeToChartObj.Location.X - chartObj.Size.Width;
						newLoc.Y = relativeToChartObj.Location.Y;
						break;

					case RelativeLocation.LeftMiddle:
						newLoc.X = relativeToChartObj.Location.X - chartObj.Size.Width;
						newLoc.Y = relativeToChartObj.Location.Y + relativeToHalfHeight - halfHeight;
						break;

					case RelativeLocation.LeftBottom:
						newLoc.X = relativeToChartObj.Location.X - chartObj.Size.Width;
						newLoc.Y = relativeToChartObj.Location.Y + relativeToChartObj.Size.Height - chartObj.Size.Height;
						break;

					case RelativeLocation.RightTop:
						newLoc.X = relativeToChartObj.Location.X + relativeToChartObj.Size.Width;
						newLoc.Y = relativeToChartObj.Location.Y;
						break;

					case RelativeLocation.RightMiddle:
						newLoc.X = relativeToChartObj.Location.X + relativeToChartObj.Size.Width;
						newLoc.Y = relativeToChartObj.Location.Y + relativeToHalfHeight - halfHeight;
						break;

					case RelativeLocation.RightBottom:
						newLoc.X = relativeToChartObj.Location.X + relativeToChartObj.Size.Width;
						newLoc.Y = relativeToChartObj.Location.Y + relativeToChartObj.Size.Height - chartObj.Size.Height;
						break;

					case RelativeLocation.BottomLeft:
						newLoc.X = relativeToChartObj.Location.X;
						newLoc.Y = relativeToChartObj.Location.Y + relativeToChartObj.Size.Height;
						break;

					case RelativeLocation.BottomMiddle:
						newLoc.X = relativeToChartObj.Location.X + relativeToHalfWidth - halfWidth;
						newLoc.Y = relativeToChartObj.Location.Y + relativeToChartObj.Size.Height;
						break;

					case RelativeLocation.BottomRight:
						newLoc.X = relativeToChartObj.Location.X + relativeToChartObj.Size.Width - chartObj.Size.Width;
						newLoc.Y = relativeToChartObj.Location.Y + relativeToChartObj.Size.Height;
						break;
				}

				chartObj.Location = newLoc;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Grid titles get centred text and a background transparency of 100.
		/// </summary>
		private void SetDefaultGridAnnotationProps(Annotation a)
		{
			try
			{
				a.TextFormat.HorizontalAlignment = StringAlignment.Center;
				a.TextFormat.VerticalAlignment = StringAlignment.Center;
				a.Background.Transparency = 100;
			}
			catch (Exception)
			{
			}
		}

		public Annotation GetGridTopTitle()
		{
			Annotation a = null;
			try
			{
				a = AnnotationList.GetAnnotation(this.gridTopTitle);
			}
			catch (Exception)
			{
			}
			return a;
		}

		/// <summary>
		/// Null or empty text removes the annotation. Otherwise a missing one is created as wide as
		/// the grid and 20 high, centred above it, and moved down to 0 if it would start above the
		/// chart. An existing one only gets the new text. Coupling to the grid's top edge lets
		/// CoupleToHandler keep it attached.
		/// </summary>
		public Annotation SetGridTopTitle(string text)
		{
			Annotation a = null;
			try
			{
				a = AnnotationList.GetAnnotation(gridTopTitle);
				if (text == null || text == "")
				{
					if (a != null)
					{
						AnnotationList.Remove(a);
					}
				}
				else
				{
					if (a == null)
					{
						a = new Annotation();
						a.Name = gridTopTitle;
						int w = this.Grid.Size.Width;
						int h = 20;
						a.Size = new Size(w, h);
						SetRelativeLocation(a, this.Grid, RelativeLocation.TopMiddle);
						if (a.Rectangle.Top < 0)
						{
							a.Location = new Point(a.Location.X, 0);
						}
						a.Text = text;
						SetDefaultGridAnnotationProps(a);
						a.CoupleToEdge = CoupleToEdge.Top;
						a.CoupleToObject = CoupleToObject.Grid;
						AnnotationList.Add(a);
					}
					else
					{
						a.Text = text;
					}
				}
			}
			catch (Exception)
			{
			}
			return a;
		}

		public Annotation GetGridLeftTitle()
		{
			Annotation a = null;
			try
			{
				a = AnnotationList.GetAnnotation(this.gridLeftTitle);
			}
			catch (Exception)
			{
			}
			return a;
		}

		/// <summary>
		/// Same pattern as the top title, but 20 wide, as tall as the grid and rotated 270 degrees.
		/// It is pushed right to 0 if it would start left of the chart.
		/// </summary>
		public Annotation SetGridLeftTitle(string text)
		{
			Annotation a = null;
			try
			{
				a = AnnotationList.GetAnnotation(gridLeftTitle);
				if (text == null || text == "")
				{
					if (a != null)
					{
						AnnotationList.Remove(a);
					}
				}
				else
				{
					if (a == null)
					{
						a = new Annotation();
						a.Name = gridLeftTitle;
						int w = 20;
						int h = this.Grid.Size.Height;
						a.Size = new Size(w, h);
						a.TextFormat.RotateAngle = 270;
						SetRelativeLocation(a, this.Grid, RelativeLocation.LeftMiddle);
						if (a.Rectangle.Left < 0)
						{
							a.Location = new Point(0, a.Location.Y);
						}
						a.Text = text;
						SetDefaultGridAnnotationProps(a);
						a.CoupleToEdge = CoupleToEdge.Left;
						a.CoupleToObject = CoupleToObject.Grid;
						AnnotationList.Add(a);
					}
					else
					{
						a.Text = text;
					}
				}
			}
			catch (Exception)
			{
			}
			return a;
		}

		public Annotation GetGridRightTitle()
		{
			Annotation a = null;
			try
			{
				a = AnnotationList.GetAnnotation(this.gridRightTitle);
			}
			catch (Exception)
			{
			}
			return a;
		}

		/// <summary>
		/// Same pattern, rotated 90 degrees on the grid's right. If it would end past the chart, it
		/// is shifted left by the overflow; for example, a right edge of 610 on a 600-wide chart
		/// moves it 10 pixels left.
		/// </summary>
		public Annotation SetGridRightTitle(string text)
		{
			Annotation a = null;
			try
			{
				a = AnnotationList.GetAnnotation(gridRightTitle);
				if (text == null || text == "")
				{
					if (a != null)
					{
						AnnotationList.Remove(a);
					}
				}
				else
				{
					if (a == null)
					{
						a = new Annotation();
						a.Name = gridRightTitle;
						int w = 20;
						int h = this.Grid.Size.Height;
						a.Size = new Size(w, h);
						a.TextFormat.RotateAngle = 90;
						SetRelativeLocation(a, this.Grid, RelativeLocation.RightMiddle);
						if (a.Rectangle.Right > Size.Width)
						{
							a.Location = new Point(a.Location.X - (a.Rectangle.Right - Size.Width), a.Location.Y);
						}
						a.Text = text;
						SetDefaultGridAnnotationProps(a);
						a.CoupleToEdge = CoupleToEdge.Right;
						a.CoupleToObject = CoupleToObject.Grid;
						AnnotationList.Add(a);
					}
					else
					{
						a.Text = text;
					}
				}
			}
			catch (Exception)
			{
			}
			return a;
		}

		public Annotation GetGridBottomTitle()
		{
			Annotation a = null;
			try
			{
				a = AnnotationList.GetAnnotation(this.gridBottomTitle);
			}
			catch (Exception)
			{
			}
			return a;
		}

		/// <summary>
		/// Same pattern below the grid. It is shifted up by however far its bottom would pass the
		/// chart height.
		/// </summary>
		public Annotation SetGridBottomTitle(string text)
		{
			Annotation a = null;
			try
			{
				a = AnnotationList.GetAnnotation(gridBottomTitle);
				if (text == null || text == "")
				{
					if (a != null)
					{
						AnnotationList.Remove(a);
					}
				}
				else
				{
					if (a == null)
					{
						a = new Annotation();
						a.Name = gridBottomTitle;
						int w = this.Grid.Size.Width;
						int h = 20;
						a.Size = new Size(w, h);
						SetRelativeLocation(a, this.Grid, RelativeLocation.BottomMiddle);
						if (a.Rectangle.Bottom > Size.Height)
						{
							a.Location = new Point(a.Location.X, a.Location.Y - (a.Rectangle.Bottom - Size.Height));
						}
						a.Text = text;
						SetDefaultGridAnnotationProps(a);
						a.CoupleToEdge = CoupleToEdge.Bottom;
						a.CoupleToObject = CoupleToObject.Grid;
						AnnotationList.Add(a);
					}
					else
					{
						a.Text = text;
					}
				}
			}
			catch (Exception)
			{
			}
			return a;
		}
		#endregion IDESIGN/PROPERTIES

		#region MOUSE EVENT HANDLING


		//chartPoint refactored to point.
		private bool SelectChartObjectHelper(VisualChartObject obj, MouseEventArgs e, Point p)
		{
			if (obj.IsSelectable)
			{
				if (obj.SelectObject(e, p))
				{
					if (obj != selectedObject)
						UnselectChartObject(false);

					selectedObject = obj;

					Rectangle invalidRect = selectedObject.Rectangle;
					invalidRect.Inflate(selectionWidth, selectionWidth);
					FireSelectionChangedEvent(selectedObject, true);
					FireChartChangedEvent(invalidRect);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Annotations are tested from last to first, matching paint order so the topmost wins,
		/// then title, legend and grid. If nothing is hit, the chart itself is reported as
		/// selected, and any earlier selection stays in selectedObject for the mouse-down handler
		/// to clear.
		/// </summary>
		private void SelectChartObject(MouseEventArgs e, Point p)
		{
			VisualChartObject currentObject = null;

			for (int i = (AnnotationList.Count-1); i >= 0; i--)
			{
				currentObject = (VisualChartObject)AnnotationList[i];
				if (SelectChartObjectHelper(currentObject, e, p))
					return;
			}

			if (SelectChartObjectHelper(ChartTitle, e, p) ||
				SelectChartObjectHelper(Legend, e, p) ||
				SelectChartObjectHelper(Grid, e, p))
			{
				return;
			}

			FireSelectionChangedEvent(this, true);
		}

		/// <summary>
		/// The deselection event fires first. The optional chart-selected event follows, and the
		/// invalidation of the old rectangle comes last.
		/// </summary>
		public void UnselectChartObject(bool sendChartSelectedEvent)
		{
			if (IsVisualObjectSelected())
			{
				selectedObject.UnselectObject();

				Rectangle invalidRect = selectedObject.Rectangle;
				invalidRect.Inflate(selectionWidth, selectionWidth);
				FireSelectionChangedEvent(selectedObject, false);				
				selectedObject = null;

				if (sendChartSelectedEvent == true)
					FireSelectionChangedEvent((object)this, true);

				FireChartChangedEvent(invalidRect);
			}
		}

		//Assumed calling code has checked to see if IsVisualObjectSelected(), true
		public bool CanDeleteSelectedChartObject()
		{
			bool canDelete = false;
			// Requires the exact Annotation type, since GetType equality rejects subclasses.
			// Title, legend and grid can never be deleted this way.
			if (IsVisualObjectSelected() && selectedObject.GetType() == typeof(Annotation) )
				canDelete = true;
			return canDelete;
		}
    
		public void DeleteSelectedChartObject()
		{
			try
			{
				if (CanDeleteSelectedChartObject())
				{
					// The reference is kept because UnselectChartObject clears selectedObject
					// before the annotation is removed.
					object ourObj = selectedObject;
					UnselectChartObject(true);
					this.AnnotationList.Remove(ourObj);
					FireChartChangedEvent(new Rectangle(0, 0, Size.Width, Size.Height));
				}
			}
			catch (Exception)
			{
			}
		}

		private bool InResizeOp()
		{
			return (DragOp.Size == dragOp);
		}

		/// <summary>
		/// Clamps each coordinate to the chart. For example, -5,450 on 600 by 400 becomes 0,400.
		/// </summary>
		private void KeepPointInChart(ref Point p)
		{
			p.X = Math.Min(p.X, Size.Width);
			p.X = Math.Max(p.X, 0);
			p.Y = Math.Min(p.Y, Size.Height);
			p.Y = Math.Max(p.Y, 0);
		}

		/// <summary>
		/// The anchor is the corner opposite the grabbed handle. For edge handles, Top and Left use
		/// the bottom-right corner and Right and Bottom use the top-left. For a rectangle at 100,50
		/// sized 200 by 100, UpperLeft anchors at 300,150.
		/// </summary>
		private void ResizeBegin(SizeHandle s)
		{
			if (selectedObject != null)
			{
				Cursor.Current = theCursor;
				resizeHandle = s;
				lastKnownRectangle = selectedObject.Rectangle;
				//Set our fixed point
				switch(resizeHandle)
				{
					//these handles go from lower right point to upper left point
					case SizeHandle.UpperLeft:
					case SizeHandle.Top:
					case SizeHandle.Left:
						resizeAnchorPoint.X = lastKnownRectangle.X + lastKnownRectangle.Width;
						resizeAnchorPoint.Y = lastKnownRectangle.Y + lastKnownRectangle.Height;
						break;
					//these handles go from lower left point to upper right point
					case SizeHandle.UpperRight:
						resizeAnchorPoint.X = lastKnownRectangle.X;
						resizeAnchorPoint.Y = lastKnownRectangle.Y + lastKnownRectangle.Height;
						break;
					//these handles go from upper left point to lower right point
					case SizeHandle.Right:
					case SizeHandle.LowerRight:
					case SizeHandle.Bottom:
						resizeAnchorPoint.X = lastKnownRectangle.X;
						resizeAnchorPoint.Y = lastKnownRectangle.Y;
						break;
					//these handles go from upper right point to lower left point
					case SizeHandle.LowerLeft:
						resizeAnchorPoint.X = lastKnownRectangle.X + lastKnownRectangle.Width;
						resizeAnchorPoint.Y = lastKnownRectangle.Y;
						break;
				}
				dragOp = DragOp.Size;
				selectedObject.ResizeBegin(s);
			}
		}

		/// <summary>
		/// Edges follow the clamped point but never come closer than 20 pixels to the anchor. With
		/// anchor 300,150 and the UpperLeft handle dragged to 290,40, the object becomes 280,40
		/// sized 20 by 110. The old and new rectangles, widened by the selection margin and border
		/// extent, are both invalidated.
		/// </summary>
		private void Resize(Point p)
		{
			if (selectedObject != null)
			{
				KeepPointInChart(ref p);
				Point resizeLoc = new Point(lastKnownRectangle.Location.X, lastKnownRectangle.Location.Y);
				Size resizeSize = new Size(lastKnownRectangle.Size.Width, lastKnownRectangle.Size.Height);
				switch(resizeHandle)
				{
					case SizeHandle.UpperLeft:
						resizeLoc.X = Math.Min(p.X, resizeAnchorPoint.X - 20);
						resizeLoc.Y = Math.Min(p.Y, resizeAnchorPoint.Y - 20);
						resizeSize.Width = Math.Max(20, resizeAnchorPoint.X - p.X);
						resizeSize.Height = Math.Max(20, resizeAnchorPoint.Y - p.Y);						
						break;
					case SizeHandle.UpperRight:
						resizeLoc.Y = Math.Min(p.Y, resizeAnchorPoint.Y - 20);
						resizeSize.Width = Math.Max(20, p.X - resizeAnchorPoint.X);
						resizeSize.Height = Math.Max(20, resizeAnchorPoint.Y - p.Y);
						break;
					case SizeHandle.LowerRight:
						resizeSize.Width = Math.Max(20, p.X - resizeAnchorPoint.X);
						resizeSize.Height = Math.Max(20, p.Y - resizeAnchorPoint.Y);
						break;
					case SizeHandle.LowerLeft:
						resizeLoc.X = Math.Min(p.X, resizeAnchorPoint.X - 20);
						resizeSize.Width = Math.Max(20, resizeAnchorPoint.X - p.X);
						resizeSize.Height = Math.Max(20, p.Y - resizeAnchorPoint.Y);
						break;
					case SizeHandle.Top:
						resizeLoc.Y = Math.Min(p.Y, resizeAnchorPoint.Y - 20);
						resizeSize.Height = Math.Max(20, resizeAnchorPoint.Y - p.Y);
						break;
					case SizeHandle.Left:
						resizeLoc.X = Math.Min(p.X, resizeAnchorPoint.X - 20);
						resizeSize.Width = Math.Max(20, resizeAnchorPoint.X - p.X);
						break;
					case SizeHandle.Right:
						resizeSize.Width = Math.Max(20, p.X - resizeAnchorPoint.X);
						break;
					case SizeHandle.Bottom:
						resizeSize.Height = Math.Max(20, p.Y - resizeAnchorPoint.Y);
						break;
				}

				//Mouse events expect the location/size to actually be updated...
				selectedObject.Location = resizeLoc;
				selectedObject.Size = resizeSize;

				//invalidate our prior piece
				Rectangle invalidRect = lastKnownRectangle;
				int inflate = selectionWidth + selectedObject.Border.GetBorderExtent();
				invalidRect.Inflate(inflate, inflate);
				FireChartChangedEvent(invalidRect);
				
				lastKnownRectangle = selectedObject.Rectangle;

				//invalidate our new piece
				invalidRect = lastKnownRectangle;
				inflate = selectionWidth + selectedObject.Border.GetBorderExtent();
				invalidRect.Inflate(inflate, inflate);
				FireChartChangedEvent(invalidRect);
				
				// Call child's resize handler
				selectedObject.Resize(p);
				//If resize of object is selected grid, we need to re-layout the grid.
				//Or if there an event handler, keep up to date but could be slow on mousey graphics.
				if ((selectedObject as Grid) != null  || OnPrePaintEvent != null || OnPostPaintEvent != null)
					RecalcLayout();

				Cursor.Current = theCursor;

			}
		}

		private void ResizeEnd(Point p)
		{
			// dragOp is cleared before the final step, so the last Resize still applies the
			// release point and later moves are not treated as resizing.
			dragOp = DragOp.None;

			Resize(p);

			if (selectedObject != null)
				selectedObject.ResizeEnd(p);
		}

		private bool InDragOp()
		{
			return (DragOp.Drag == dragOp);
		}

		/// <summary>
		/// The offset keeps the grabbed spot under the cursor. An object at 100,50 clicked at
		/// 130,70 stores 30,20, and moving to 230,170 places it at 200,150.
		/// </summary>
		private void DragBegin(Point p)
		{
			Cursor.Current = theCursor;
			dragOp = DragOp.Drag;
			lastKnownRectangle = selectedObject.Rectangle;
			dragOffset.Width = p.X - selectedObject.Location.X;
			dragOffset.Height = p.Y - selectedObject.Location.Y;

			if (selectedObject != null)
				selectedObject.DragBegin(p);
		}

		/// <summary>
		/// Only the mouse point is clamped to the chart, not the object's rectangle, so part of a
		/// dragged object can lie past the chart edge. Old and new areas are invalidated around the
		/// move.
		/// </summary>
		private void Drag(Point p)
		{
			Cursor.Current = theCursor;

			if (selectedObject != null)
			{
				KeepPointInChart(ref p);

				Rectangle invalidRect = selectedObject.Rectangle;
				int inflate = selectionWidth + selectedObject.Border.GetBorderExtent();
				invalidRect.Inflate(inflate, inflate);
				FireChartChangedEvent(invalidRect);

				//Mouse events expect the location/size to actually be updated...
				Point dragLoc = new Point(p.X - dragOffset.Width, p.Y - dragOffset.Height);
				selectedObject.Location = dragLoc;
				
				selectedObject.Drag(p);

				invalidRect = selectedObject.Rectangle;
				inflate = selectionWidth + selectedObject.Border.GetBorderExtent();
				invalidRect.Inflate(inflate, inflate);
				FireChartChangedEvent(invalidRect);

				if (OnPrePaintEvent != null || OnPostPaintEvent != null)
					RecalcLayout();
			}
		}

		private void DragEnd(Point p)
		{
			dragOp = DragOp.None;
			if (selectedObject != null)
				selectedObject.DragEnd(p);
		}
		
		public bool IsVisualObjectSelected()
		{
			return (selectedObject != null);
		}

		/// <summary>
		/// Chart and marker events are raised before any selection work. Only the left button
		/// selects: a sizing handle on a selected, resizable object starts a resize. Otherwise a
		/// hit object starts a drag if it is movable and does not want the mouse event, and a press
		/// outside the selected object unselects it.
		/// </summary>
		public void ctrlEvent_MouseDown(object sender, MouseEventArgs e)
		{
			eventType = EventType.MouseClick;

			Point pMouse = new Point(e.X, e.Y);
			ProcessMouseEvent(e, pMouse, eventType, ButtonState.Down);
			if(e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				if (IsVisualObjectSelected() && selectedObject.IsResizable)
				{
					SizeHandle handle = selectedObject.IsPointInSizingHandle(pMouse);
					if (SizeHandle.None !=  handle)
					{
						ResizeBegin(handle);
						return;
					}
				}

				SelectChartObject(e, pMouse);
				if (IsVisualObjectSelected())
				{
					if (selectedObject.IsPointInObject(pMouse))
					{
						
						if (!selectedObject.WantsMouseEvent(e, pMouse) &&
							selectedObject.IsMovable)
						{
							DragBegin(pMouse);
						}
					}
					else
					{
						UnselectChartObject(false);
					}
				}
			}
			eventType = EventType.None;
		}

		/// <summary>
		/// An active resize or drag takes priority. Otherwise the cursor reflects the selected
		/// object under the mouse, falling back to the default cursor when the object returns null.
		/// </summary>
		public void ctrlEvent_MouseMove(object sender, MouseEventArgs e)
		{
			Point pMouse = new Point(e.X, e.Y);
      
			eventType = EventType.MouseMove;

			if (InResizeOp())
			{
				Resize(pMouse);
			}
			else if (InDragOp())
			{
				Drag(pMouse);
			}
			else if (IsVisualObjectSelected() &&
				selectedObject.IsPointInObject(pMouse))
			{
				theCursor = selectedObject.GetCursor(pMouse);
				if (theCursor != null)
					Cursor.Current = theCursor;
				else
					Cursor.Current = Cursors.Default;
			}

			ProcessMouseEvent(e, pMouse, eventType, ButtonState.None);
			eventType = EventType.None;
		}

		public void ctrlEvent_MouseUp(object sender, MouseEventArgs e)
		{
			// A release is also classed as MouseClick, so click events fire on both press and
			// release and are told apart by ButtonState.
			eventType = EventType.MouseClick;

			Point pMouse = new Point(e.X, e.Y);
      
			if (InResizeOp())
			{
				ResizeEnd(pMouse);
			}
			else if (InDragOp())
			{
				DragEnd(pMouse);
			}

			ProcessMouseEvent(e, pMouse, eventType, ButtonState.Up);
			eventType = EventType.None;
		}

		public void ctrlEvent_MouseHover(object sender, MouseEventArgs e)
		{
			Point pMouse = new Point(e.X, e.Y);

			eventType = EventType.MouseHover;
			ProcessMouseEvent(e, pMouse, eventType, ButtonState.None);
			eventType = EventType.None;
		}

		public void ctrlEvent_MouseWheel(object sender, MouseEventArgs e)
		{
			Point pMouse = new Point(e.X, e.Y);

			eventType = EventType.MouseWheel;
			ProcessMouseEvent(e, pMouse, eventType, ButtonState.None);
			eventType = EventType.None;
		}


		/// <summary>
		/// Tests the eventType field set by the calling ctrlEvent_ handler. Hit testing passes the
		/// event arguments to each object in stacking order and stops at the first hit. With no
		/// hit, Sender is cleared and SenderType is Chart, but the chart event still fires. Marker
		/// events fire only when the grid reports a hit.
		/// </summary>
		private void ProcessMouseEvent(MouseEventArgs e, Point p, EventType type, ButtonState buttonState)
		{
			// Chart events
			if ((EventType.MouseClick == eventType && propChartEventsToEnable.EnableChartMouseClickEvent) ||
				(EventType.MouseHover == eventType && propChartEventsToEnable.EnableChartMouseHoverEvent) ||
				(EventType.MouseMove == eventType && propChartEventsToEnable.EnableChartMouseMoveEvent) ||
				(EventType.MouseWheel == eventType && propChartEventsToEnable.EnableChartMouseWheelEvent))
			{
				// Objects can receive mouse events in the order they
				// are drawn.  If they didn't receive it, based on IsPointInObject
				// then we poll the annotations, the title, the legend, and finally, the grid
				bool handlerCalled = false;
				VisualChartObject currentObject = null;
				ChartMouseEventArgs chartEventArgs =
					new ChartMouseEventArgs(type,
					buttonState,
					p,
					e.Button,
					e.Clicks,
					e.Delta);
				for (int i = AnnotationList.Count-1; !handlerCalled && i >= 0; i--)
				{
					currentObject = (VisualChartObject)AnnotationList[i];
					if (currentObject.IsPointInObject(p, chartEventArgs))
						handlerCalled = true;
				}

				if (!handlerCalled && ChartTitle.IsPointInObject(p, chartEventArgs))
					{
						handlerCalled = true;
					}
				else if (!handlerCalled && Legend.IsPointInObject(p, chartEventArgs))
					{
						handlerCalled = true;
					}
				else if (!handlerCalled && Grid.IsPointInObject(p, chartEventArgs))
					{
						handlerCalled = true;
					}
				if(false == handlerCalled)
				{
					chartEventArgs.Sender = null;
					chartEventArgs.SenderType = this.GetType();
				}		
				FireChartMouseEvent(chartEventArgs);
			}
			
			// Marker events
			if ((EventType.MouseClick == eventType && propChartEventsToEnable.EnableMarkerMouseClickEvent) ||
				(EventType.MouseHover == eventType && propChartEventsToEnable.EnableMarkerMouseHoverEvent) ||
				(EventType.MouseMove == eventType && propChartEventsToEnable.EnableMarkerMouseMoveEvent) ||
				(EventType.MouseWheel == eventType && propChartEventsToEnable.EnableMarkerMouseWheelEvent))
			{
				bool handlerCalled = false;
				MarkerMouseEventArgs markerEventArgs =
					new MarkerMouseEventArgs(type,
					buttonState,
					p,
					e.Button,
					e.Clicks,
					e.Delta);
				if (!handlerCalled && Grid.IsPointInObject(p, markerEventArgs))
				{
					handlerCalled = true;
				}

				if (handlerCalled == true)
				{
					FireMarkerMouseEvent(markerEventArgs);
				}
			}

			// For tool tip
			ProcessMouseEventForToolTip(e, p, type, buttonState);
		}

		/// <summary>
		/// Runs only for mouse moves while enableChartEventForToolTip is set. isInAnnotation
		/// becomes true only when the grid also reports a hit for the marker arguments. In that
		/// case those marker arguments are sent; otherwise a hit on any object sends marker
		/// arguments copied from the chart arguments, tooltip text included.
		/// </summary>
		private void ProcessMouseEventForToolTip(MouseEventArgs e, Point p, EventType type, ButtonState buttonState)
		{
			if (EventType.MouseMove == eventType && enableChartEventForToolTip)
			{
				VisualChartObject currentObject = null;
				bool isInObject = false;
				bool isInAnnotation = false;

				ChartMouseEventArgs chartEventArgs =
					new ChartMouseEventArgs(type,
					buttonState,
					p,
					e.Button,
					e.Clicks,
					e.Delta);
				MarkerMouseEventArgs markerEventArgs =
					new MarkerMouseEventArgs(type,
					buttonState,
					p,
					e.Button,
					e.Clicks,
					e.Delta);
				for (int i = AnnotationList.Count-1; i >= 0; i--)
				{
					currentObject = (VisualChartObject)AnnotationList[i];
					if (currentObject.IsPointInObject(p, chartEventArgs))
					{
						isInObject = true;
						break;
					}
				}

				if (!isInObject && ChartTitle.IsPointInObject(p, chartEventArgs))
				{
					isInObject = true;
				}
				else if (!isInObject && Legend.IsPointInObject(p, chartEventArgs))
				{
					isInObject = true;
				}
				else if (!isInObject && Grid.IsPointInObject(p, chartEventArgs))
				{
					isInObject = true;
					isInAnnotation = false;
					if (Grid.IsPointInObject(p, markerEventArgs))
					{
						isInAnnotation = true;
					}
				}
				if (isInObject && !isInAnnotation)
				{
					MarkerMouseEventArgs arg =
						new MarkerMouseEventArgs(chartEventArgs.EventType,
						chartEventArgs.ButtonState,
						chartEventArgs.ChartPoint,
						chartEventArgs.MouseButtons,
						chartEventArgs.ButtonClicks,
						chartEventArgs.WheelDetents);
					arg.ToolTipText = chartEventArgs.ToolTipText;
					MouseMoveMarkerEventForToolTip(this, arg);
				}
				else if (isInObject)
				{
					if (isInAnnotation)
					{
						MouseMoveMarkerEventForToolTip(this, markerEventArgs);
					}
				}
			}
		}

		private void FireChartMouseEvent(ChartMouseEventArgs eventArgs)
		{	
			// Chooses the event from the eventType field. A kind with no handler attached, or
			// EventType.None, raises nothing. FireMarkerMouseEvent below switches the same way.
			switch(eventType)
			{
				case EventType.MouseClick:
					if (MouseClickChartEvent != null)
					{
						MouseClickChartEvent(this, eventArgs);
					}

					break;
				
				case EventType.MouseHover:
					if (MouseHoverChartEvent != null)
					{
						MouseHoverChartEvent(this, eventArgs);
					}

					break;

				case EventType.MouseMove:
					if (MouseMoveChartEvent != null)
					{
						MouseMoveChartEvent(this, eventArgs);
					}
					
					break;

				case EventType.MouseWheel:
					if (MouseWheelChartEvent != null)
					{
						MouseWheelChartEvent(this, eventArgs);
					}
					
					break;
			}
		}

		private void FireMarkerMouseEvent(MarkerMouseEventArgs eventArgs)
		{	
			switch(eventType)
			{
				case EventType.MouseClick:
					if (MouseClickMarkerEvent != null)
						MouseClickMarkerEvent(this, eventArgs);

					break;
				
				case EventType.MouseHover:
					if (MouseHoverMarkerEvent != null)
						MouseHoverMarkerEvent(this, eventArgs);

					break;

				case EventType.MouseMove:
					if (MouseMoveMarkerEvent != null)
						MouseMoveMarkerEvent(this, eventArgs);
					
					break;

				case EventType.MouseWheel:
					if (MouseWheelMarkerEvent != null)
						MouseWheelMarkerEvent(this, eventArgs);
					
					break;
			}
		}

    #endregion
	}
}
