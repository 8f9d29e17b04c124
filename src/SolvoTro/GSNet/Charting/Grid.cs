/*
 * Holds a chart's plotting area: a map of axes keyed by AxisTypes, extra X and Y axis lists, error
 * bars, limit lines, cage, surface and background settings, four margins and a data point range.
 * Drawing data moves through ReconcileActiveAxisToData, PrepareActiveAxisCoordinateSystem and
 * GenerateGridDrawingObjects, which refill three lists of visual grid objects. Paint draws those
 * lists inside grid and margin clip regions, and the hit-test and image map methods walk the same
 * lists. Owned axes and settings objects report changes through PropertyChangedHandler, while the
 * margin, range and background setters fire a layout recalculation. The chart back pointer must be
 * set before an axis is replaced or drawing objects are generated, because both paths dereference
 * it.
 */
namespace SolvoTro.GSNet.Charting {
	using System;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Drawing.Drawing2D;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Xml;
	using System.Web.UI;
	using System.Collections;
	using SolvoTro.IxsaVex.Charting;

	/// <summary>
	/// Summary description for Grid.
	/// </summary>
	[Description("Expand to see the Grid Options"), Browsable(true)]
	[TypeConverterAttribute(typeof(SolvoTro.GSNet.Charting.GridConverter))]
	public class Grid : VisualChartObject
  {
    /// <summary>
    /// Border labels get a back pointer to this grid in the constructor. Paint draws them in grid
    /// coordinates and draws them even when IsVisible is false.
    /// </summary>
    internal BorderLabelList propBorderLabelList = new BorderLabelList();
    private Background propAxisBackground = new Background();
    /// <summary>
    /// Enabling this alone is not enough. GenerateGridDrawingObjects adds axis background objects
    /// only when the current chart type helper also reports support for them.
    /// </summary>
    private bool propAxisBackgroundEnabled = false;
    /// <summary>
    /// Margins are pixel insets from the grid rectangle and are not range checked. GetAxisRectangle
    /// uses them to size the axis area, and Paint uses them to shrink the clip area. With the
    /// default size 475x300 and 40 on every side, the axis rectangle is (40,40) with size 395x220.
    /// </summary>
    internal int propMarginAxisLeft = 40;
    internal int propMarginAxisRight = 40;
    internal int propMarginAxisTop = 40;
    internal int propMarginAxisBottom = 40;
    /// <summary>
    /// When a flag is false, Paint leaves that margin out of the clip cut, so series drawing can
    /// spill into that margin strip.
    /// </summary>
    internal bool propClipToLeftMargin = true;
    internal bool propClipToRightMargin = true;
    internal bool propClipToTopMargin = true;
    internal bool propClipToBottomMargin = true;
    /// <summary>
    /// These four lists are passed to axisListHelper together with each active axis when
    /// coordinates are prepared, data is reconciled and drawing objects are built.
    /// </summary>
    internal AxisXList propAxisXList = new AxisXList();
    internal AxisXPrimeList propAxisXPrimeList = new AxisXPrimeList();
    internal AxisYList propAxisYList = new AxisYList();
    internal AxisYPrimeList propAxisYPrimeList = new AxisYPrimeList();
    /// <summary>
    /// The cage, surface chart and limit line objects are created here and are never replaced, so
    /// the handler subscriptions made in the constructor stay valid for the grid's lifetime.
    /// </summary>
    internal Cage propCage = new Cage();
    internal SurfaceChart propSurfaceChart = new SurfaceChart();
    internal LimitLine propLimitLines = new LimitLine();
    /// <summary>
    /// The error bar objects are built in the constructor rather than here, because their
    /// constructors take the X/X-prime and Y/Y-prime axis instances, and those exist only after
    /// AddAxisToMap has run.
    /// </summary>
    internal ErrorBarX propErrorBarX;
    internal ErrorBarY propErrorBarY;
    internal string propTooltipText = "Grid";

    /// <summary>
    /// This is the central store for every single axis. AddAxisToMap fills it, and the typed
    /// getters cast entries out of it. Its Hashtable is also handed to chart type helpers and axis
    /// drawing code.
    /// </summary>
    private AxisList axisList = new AxisList();

    /// <summary>
    /// Objects drawn inside the plot area. The chart type helper, the active axes, the limit lines
    /// and the optional axis background fill it. Paint draws it first. Hit tests and the image map
    /// walk it from its end back to its start.
    /// </summary>
    internal ArrayList visualGridObjListClip = new ArrayList();
    /// <summary>
    /// Axis drawing objects. Paint draws them after the clip and trend lists, so they are drawn
    /// last. Mouse hit tests check them before the clip list.
    /// </summary>
    internal ArrayList visualAxisList = new ArrayList();
    /// <summary>
    /// Trend and limit line objects. Paint draws them after the clip list and before the axes.
    /// </summary>
    internal ArrayList visualGridObjListTrend = new ArrayList();
    /// <summary>
    /// Both range ends are -1 by default. They are passed unchanged into error value, reconcile,
    /// trend and drawing generation, so their meaning is decided there, not here.
    /// </summary>
    private int startDataPoint = -1;
    private int endDataPoint = -1;
    /// <summary>
    /// Holds the transform captured by PrepareCoordinateSystem. ResetCoordinateSystem restores and
    /// disposes it, and Paint passes it to each visual object in between.
    /// </summary>
    internal Matrix matrixSaved;

    /// <summary>
    /// IsPointInObject(Point) clears this flag. While it is true, WantsMouseEvent claims mouse
    /// events and PaintSelectionGraphics skips the grid's own selection drawing.
    /// </summary>
    internal bool internalObjectSelected = false;
    /// <summary>
    /// These fields expose the grid and margin clip regions only while Paint runs. The end of Paint
    /// disposes the regions but leaves the references in place, so they must not be used outside a
    /// paint call.
    /// </summary>
    internal Region curGridClipRegion = null;
    internal Region curMarginClipRegion = null;
    internal AxisTypeListHelper axisListHelper = new AxisTypeListHelper();
    /// <summary>
    /// Stays null until SetChartBackPointer is called. The axis setters, ChartTypeSupportsTrend and
    /// GenerateGridDrawingObjects dereference it.
    /// </summary>
    internal Chart chart = null;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public Grid() 
    {
      // Location is in chart coordinates. ChartToGridCoords subtracts it, and
      // PrepareCoordinateSystem translates by it.
      Location = new Point(50,60);
      Size = new Size(475,300);

      propBorderLabelList.SetVisualChartObjectBackPointer(this);

      // Each axis is created and then switched off. Which axes are active is decided later through
      // ActivateAxis or ActivateRequiredAxis. The typed getters used just below only work after
      // the matching AddAxisToMap call has stored an entry.
      AddAxisToMap(AxisTypes.X);
      AxisX.IsActive = false;
      
      AddAxisToMap(AxisTypes.Y);
      AxisY.IsActive = false;

      AddAxisToMap(AxisTypes.XPrime);
      AxisXPrime.IsActive = false;

      AddAxisToMap(AxisTypes.YPrime);
      AxisYPrime.IsActive = false;

      // Radius must be added before Angle, so that AddAxisToMap can hand the existing radial axis
      // to the AxisAngular constructor and tie the two together.
      AddAxisToMap(AxisTypes.Radius);
      AxisRadial.IsActive = false;
      
      AddAxisToMap(AxisTypes.Angle);
      AxisAngular.IsActive = false;

      AddAxisToMap(AxisTypes.Pie);
      AxisPie.IsActive = false;

      AddAxisToMap(AxisTypes.X3D);
      Axis3DX.IsActive = false;

      AddAxisToMap(AxisTypes.Y3D);
      Axis3DY.IsActive = false;

      AddAxisToMap(AxisTypes.Z3D);
      Axis3DZ.IsActive = false;

      AddAxisToMap(AxisTypes.Radar);
      AxisRadar.IsActive = false;

      AddAxisToMap(AxisTypes.Funnel);
      AxisFunnel.IsActive = false;

      // Subscribing every axis to the shared handler makes a property edit on any axis propagate
      // through the grid. AxisRadar and AxisFunnel are included even though their getters are
      // read-only.
      AxisX.PropertyChangedEvent +=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
      AxisXPrime.PropertyChangedEvent +=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
      AxisY.PropertyChangedEvent +=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
      AxisYPrime.PropertyChangedEvent +=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
      AxisRadial.PropertyChangedEvent +=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
      AxisRadar.PropertyChangedEvent +=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
      AxisFunnel.PropertyChangedEvent +=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
      AxisAngular.PropertyChangedEvent +=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
      AxisPie.PropertyChangedEvent +=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
      Axis3DX.PropertyChangedEvent +=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
      Axis3DY.PropertyChangedEvent +=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
      Axis3DZ.PropertyChangedEvent +=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);

      propCage.PropertyChangedEvent +=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
      propSurfaceChart.PropertyChangedEvent +=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
      propLimitLines.PropertyChangedEvent +=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
      // Each error bar receives the axis objects present at this moment. The AxisX and AxisXPrime
      // setters put new instances into the map but do not rebuild the error bars.
      propErrorBarX = new ErrorBarX(AxisX, AxisXPrime);
      propErrorBarX.PropertyChangedEvent +=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
      propErrorBarY = new ErrorBarY(AxisY, AxisYPrime);
      propErrorBarY.PropertyChangedEvent +=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);

      // The axis background is subscribed like the other child objects, so editing its properties
      // raises a change on the grid.
      propAxisBackground.PropertyChangedEvent +=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
      
      // GridInit runs last, after every axis and subscription exists. The axis setters call it
      // again whenever they swap an axis instance.
      axisListHelper.GridInit(this);
    }

    /// <summary>
    /// Tells the base class that objects coupled to this one are coupled to a grid.
    /// </summary>
    protected override CoupleToObject GetCoupleToObjectType()
    {
      return CoupleToObject.Grid;
    }

    /// <summary>
    /// BorderLabelList property for grid object.
    /// </summary>
    [Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
    Category("Appearance"),
    Description("Press the button to pop up the Border Label list dialog."),
    Editor(typeof(SolvoTro.IxsaVex.Charting.BorderLabelListEditor), typeof(System.Drawing.Design.UITypeEditor)),
    NotifyParentProperty(true), PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
    public BorderLabelList BorderLabelList
    {
      // The list has no setter. Labels are added and removed on the returned instance, which keeps
      // the back pointer set in the constructor.
      get {return propBorderLabelList;}
    }

    /// <summary>
    /// Define a background color for the axis area.
    /// </summary>
    [Browsable(true), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
    Category("Background"), ReadOnly(true), 
    Description("Expand to see background properties for the axis area for 2D chart types."),
    NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
    public Background AxisBackground
    {
      // The background object itself cannot be replaced. Its properties are edited in place and
      // persisted under "axisBackground".
      get {return propAxisBackground;}
    }

    /// <summary>
    /// Set to true to paint the background of the axis area for 2D chart types.
    /// </summary>
    [Browsable(true), 
    DefaultValue(false),
    Category("Grid"), 
    Description("Set to true to paint the background of the axis area for 2D chart types."),
    NotifyParentProperty(true)]
    public bool AxisBackgroundEnabled
    {
      get {return propAxisBackgroundEnabled;} 
      set 
      {
        propAxisBackgroundEnabled = value;
        // This fires a layout recalculation rather than a plain change, because
        // GenerateGridDrawingObjects reads the flag to decide whether background drawing objects
        // exist at all.
        FireRecalcLayoutEvent();
      }
    }

    /// <summary>
    /// Define what start data point will be displayed on the grid.
    /// </summary>
    [Browsable(true), 
    DefaultValue(-1),
    Category("Grid"), 
    Description("Specify the start data point for the data point range to display."),
    NotifyParentProperty(true)]
    public int StartDataPoint
    {
      get {return startDataPoint;}
      set 
      {
        startDataPoint = value;
        // No range check is made here. Any int, including one past the data or below the end
        // point, is stored and then passed on to the generation code.
        FireRecalcLayoutEvent();
      }
    }

    /// <summary>
    /// Define what end data point will be displayed on the grid.
    /// </summary>
    [Browsable(true), 
    DefaultValue(-1),
    Category("Grid"), 
    Description("Specify the end data point for the data point range to display."),
    NotifyParentProperty(true)]
    public int EndDataPoint
    {
      get {return endDataPoint;}
      set 
      {
        endDataPoint = value;
        // Like StartDataPoint, the value is accepted as is and triggers a layout recalculation so
        // that axes and drawing objects are rebuilt for the new range.
        FireRecalcLayoutEvent();
      }
    }

    /// <summary>
    /// Define the Left Margin Axis.
    /// </summary>
    [Browsable(true), 
    DefaultValue(40),
    Category("Grid"),
    Description("Defines the left axis margin."),
    NotifyParentProperty(true)]
    public int MarginAxisLeft
    {
      get {return propMarginAxisLeft;}
      set 
      {
        propMarginAxisLeft = value;
        // Margins accept negative or oversized values. GetAxisRectangle clamps the resulting axis
        // size to at least 2 pixels, while the clip cut in Paint uses the raw values.
        FireRecalcLayoutEvent();
      }
    }

    /// <summary>
    /// Define the Right Margin Axis.
    /// </summary>
    [Browsable(true), 
    DefaultValue(40),
    Category("Grid"),
    Description("Defines the right axis margin."),
    NotifyParentProperty(true)]
    public int MarginAxisRight
    {
      get {return propMarginAxisRight;}
      set 
      {
        propMarginAxisRight = value;
        // Changing a margin moves the axis rectangle, so layout must be recalculated, not just
        // repainted.
        FireRecalcLayoutEvent();
      }
    }

    /// <summary>
    /// Define the Top Margin Axis.
    /// </summary>
    [Browsable(true), 
    DefaultValue(40),
    Category("Grid"),
    Description("Defines the top axis margin."),
    NotifyParentProperty(true)]
    public int MarginAxisTop
    {
      get {return propMarginAxisTop;}
      set 
      {
        propMarginAxisTop = value;
        FireRecalcLayoutEvent();
      }
    }

    /// <summary>
    /// Define the Bottom Margin Axis.
    /// </summary>
    [Browsable(true), 
    DefaultValue(40),
    Category("Grid"),
    Description("Defines the bottom axis margin."),
    NotifyParentProperty(true)]
    public int MarginAxisBottom
    {
      get {return propMarginAxisBottom;}
      set 
      {
        propMarginAxisBottom = value;
        FireRecalcLayoutEvent();
      }
    }

    /// <summary>
    /// Clip all series shapes to visible range of left margin
    /// </summary>
    [Browsable(true), 
    DefaultValue(true),
    Category("Grid"), 
    Description("Set to true to clip series at left margin."),
    NotifyParentProperty(true)]
    public bool ClipToLeftMargin
    {
      get {return propClipToLeftMargin;} 
      set 
      {
        propClipToLeftMargin = value;
        // A plain change event is enough here, because Paint computes the clip rectangle from
        // these flags on every paint and no drawing objects depend on them.
        FireChangedEvent();
      }
    }

    /// <summary>
    /// Clip all series shapes to visible range of right margin
    /// </summary>
    [Browsable(true), 
    DefaultValue(true),
    Category("Grid"), 
    Description("Set to true to clip series at right margin."),
    NotifyParentProperty(true)]
    public bool ClipToRightMargin
    {
      get {return propClipToRightMargin;} 
      set 
      {
        propClipToRightMargin = value;
        FireChangedEvent();
      }
    }

    /// <summary>
    /// Clip all series shapes to visible range of top margin
    /// </summary>
    [Browsable(true), 
    DefaultValue(true),
    Category("Grid"), 
    Description("Set to true to clip series at top margin."),
    NotifyParentProperty(true)]
    public bool ClipToTopMargin
    {
      get {return propClipToTopMargin;} 
      set 
      {
        propClipToTopMargin = value;
        FireChangedEvent();
      }
    }

    /// <summary>
    /// Clip all series shapes to visible range of bottom margin
    /// </summary>
    [Browsable(true), 
    DefaultValue(true),
    Category("Grid"), 
    Description("Set to true to clip series at bottom margin."),
    NotifyParentProperty(true)]
    public bool ClipToBottomMargin
    {
      get {return propClipToBottomMargin;} 
      set 
      {
        propClipToBottomMargin = value;
        FireChangedEvent();
      }
    }

    /// <summary>
    /// Axis property for X
    /// </summary>
    [Browsable(true),
     Category("Axis"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		 PersistenceMode(PersistenceMode.InnerProperty),
     NotifyParentProperty(true),
     Description("Expand to see x axis properties.")]
    public AxisX AxisX
    {
      // The getter looks the axis up in the map on every call and casts it, so it returns whatever
      // instance the setter last stored.
      get {return (AxisX)axisList[AxisTypes.X];}
      
      set 
      {
        // A null assignment is ignored, which keeps the map entry and its handler subscription
        // unchanged.
        if (value != null)
        {
          // The outgoing axis is unsubscribed first, so edits to a detached axis no longer raise
          // changes on this grid.
          if (axisList.GetAxisMap().Contains(AxisTypes.X))
          {
            ((AxisX)axisList[AxisTypes.X]).PropertyChangedEvent -=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
            axisList.GetAxisMap().Remove(AxisTypes.X);
          }
          // Hashtable.Add throws when the key already exists. The Remove above makes the Add a
          // replacement.
          axisList.GetAxisMap().Add(AxisTypes.X, value);
          ((AxisX)axisList[AxisTypes.X]).PropertyChangedEvent +=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
          // The helper and the active axis flags are rebuilt for the new instance. ActivateAxis
          // goes through the chart back pointer, so assigning an axis before SetChartBackPointer
          // throws.
          axisListHelper.GridInit(this);
          chart.chartTypeHelper.ActivateAxis(chart.SeriesDrawingList, this);
        }
      }
    }
    
    /// <summary>
    /// Axis property for XPrime
    /// </summary>
    [Browsable(true),
     Category("Axis"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		 PersistenceMode(PersistenceMode.InnerProperty),
     NotifyParentProperty(true),
     Description("Expand to see x prime axis properties.")]
    public AxisXPrime AxisXPrime
    {
      // AxisXPrime is read and replaced the same way as AxisX: a null value is ignored, the old
      // instance is unsubscribed and removed, and the new one is added, subscribed and activated.
      get {return (AxisXPrime)axisList[AxisTypes.XPrime];}
      
      set 
      {
        if (value != null)
        {
          if (axisList.GetAxisMap().Contains(AxisTypes.XPrime))
          {
            ((AxisXPrime)axisList[AxisTypes.XPrime]).PropertyChangedEvent -=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
            axisList.GetAxisMap().Remove(AxisTypes.XPrime);
          }
          axisList.GetAxisMap().Add(AxisTypes.XPrime, value);
          ((AxisXPrime)axisList[AxisTypes.XPrime]).PropertyChangedEvent +=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
          axisListHelper.GridInit(this);
          chart.chartTypeHelper.ActivateAxis(chart.SeriesDrawingList, this);
        }
      }
    }

    /// <summary>
    /// List of AxisX objects.
    /// </summary>
    [Browsable(true),
     Category("Appearance"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
     Editor(typeof(SolvoTro.IxsaVex.Charting.AxisXListEditor), typeof(System.Drawing.Design.UITypeEditor)),
     NotifyParentProperty(true),
		 PersistenceMode(PersistenceMode.InnerProperty),
     ReadOnly(false),
     Description("Press the button to pop up the AxisXList dialog. Enable new AxisX list items by assigning an available SeriesDrawing's MapToXList property.")]
    public AxisXList AxisXList
    {
      // The list instance is fixed, and its entries are edited through the list editor. The list
      // is passed to axisListHelper for every active axis.
      get {return propAxisXList;}
    }

    /// <summary>
    /// List of AxisXPrime objects.
    /// </summary>
    [Browsable(true),
     Category("Appearance"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
     Editor(typeof(SolvoTro.GSNet.Charting.AxisXPrimeListEditor), typeof(System.Drawing.Design.UITypeEditor)),
     NotifyParentProperty(true),
		 PersistenceMode(PersistenceMode.InnerProperty),
     ReadOnly(false),
     Description("Press the button to pop up the AxisXPrimeList dialog. Enable new AxisXPrime list items by assigning an available SeriesDrawing's MapToXPrimeList property.")]
    public AxisXPrimeList AxisXPrimeList
    {
      get {return propAxisXPrimeList;}
    }

    /// <summary>
    /// Axis property for Y
    /// </summary>
    [Browsable(true),
     Category("Axis"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		 PersistenceMode(PersistenceMode.InnerProperty),
     NotifyParentProperty(true),
     Description("Expand to see y axis properties.")]
    public AxisY AxisY
    {
      // AxisY follows the same lookup and cast as AxisX. Its drawingOriginAdjustment is read for
      // trend calculations of series that are not mapped to Y-prime.
      get {return (AxisY)axisList[AxisTypes.Y];}
      
      set 
      {
        if (value != null)
        {
          if (axisList.GetAxisMap().Contains(AxisTypes.Y))
          {
            ((AxisY)axisList[AxisTypes.Y]).PropertyChangedEvent -=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
            axisList.GetAxisMap().Remove(AxisTypes.Y);
          }
          axisList.GetAxisMap().Add(AxisTypes.Y, value);
          ((AxisY)axisList[AxisTypes.Y]).PropertyChangedEvent +=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
          axisListHelper.GridInit(this);
          chart.chartTypeHelper.ActivateAxis(chart.SeriesDrawingList, this);
        }
      }
    }
    
    /// <summary>
    /// Axis property for YPrime
    /// </summary>
    [Browsable(true),
     Category("Axis"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		 PersistenceMode(PersistenceMode.InnerProperty),
     NotifyParentProperty(true),
     Description("Expand to see y prime axis properties.")]
    public AxisYPrime AxisYPrime
    {
      get {return (AxisYPrime)axisList[AxisTypes.YPrime];}
      
      // Like the X setters, this keeps exactly one entry per key by removing before adding, and it
      // needs the chart back pointer to re-run axis activation.
      set 
      {
        if (value != null)
        {
          if (axisList.GetAxisMap().Contains(AxisTypes.YPrime))
          {
            ((AxisYPrime)axisList[AxisTypes.YPrime]).PropertyChangedEvent -=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
            axisList.GetAxisMap().Remove(AxisTypes.YPrime);
          }
          axisList.GetAxisMap().Add(AxisTypes.YPrime, value);
          ((AxisYPrime)axisList[AxisTypes.YPrime]).PropertyChangedEvent +=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
          axisListHelper.GridInit(this);
          chart.chartTypeHelper.ActivateAxis(chart.SeriesDrawingList, this);
        }
      }
    }

    /// <summary>
    /// List of AxisY objects.
    /// </summary>
    [Browsable(true),
     Category("Appearance"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
     Editor(typeof(SolvoTro.GSNet.Charting.AxisYListEditor), typeof(System.Drawing.Design.UITypeEditor)),
     NotifyParentProperty(true),
		 PersistenceMode(PersistenceMode.InnerProperty),
     ReadOnly(false),
     Description("Press the button to pop up the AxisYList dialog. Enable new AxisY list items by assigning an available SeriesDrawing's MapToYList property.")]
    public AxisYList AxisYList
    {
      get {return propAxisYList;}
    }

    /// <summary>
    /// List of AxisYPrime objects.
    /// </summary>
    [Browsable(true),
     Category("Appearance"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 PersistenceMode(PersistenceMode.InnerProperty),
     Editor(typeof(SolvoTro.GSNet.Charting.AxisYPrimeListEditor), typeof(System.Drawing.Design.UITypeEditor)),
     NotifyParentProperty(true),
     ReadOnly(false),
     Description("Press the button to pop up the AxisYPrimeList dialog. Enable new AxisYPrime list items by assigning an available SeriesDrawing's MapToYPrimeList property.")]
    public AxisYPrimeList AxisYPrimeList
    {
      get {return propAxisYPrimeList;}
    }

    /// <summary>
    /// Axis property for Radial
    /// </summary>
    [Browsable(true),
     Category("Axis"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 PersistenceMode(PersistenceMode.InnerProperty),
     NotifyParentProperty(true),
     ReadOnly(true),
     Description("Expand to see radial axis properties.")]
    public AxisRadial AxisRadial
    {
      // This is a read-only view of the map entry created in the constructor. With no setter, the
      // instance tied to AxisAngular is never swapped.
      get {return (AxisRadial)axisList[AxisTypes.Radius];}
    }

    /// <summary>
    /// Axis property for Angular
    /// </summary>
    [Browsable(true),
     Category("Axis"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 PersistenceMode(PersistenceMode.InnerProperty),
     NotifyParentProperty(true),
     ReadOnly(true),
     Description("Expand to see angular axis properties.")]
    public AxisAngular AxisAngular
    {
      // The angular axis was created after the radial axis and received it in its constructor.
      get {return (AxisAngular)axisList[AxisTypes.Angle];}
    }

    /// <summary>
    /// Axis property for Pie
    /// </summary>
    [Browsable(true),
     Category("Axis"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 PersistenceMode(PersistenceMode.InnerProperty),
     NotifyParentProperty(true),
     ReadOnly(true),
     Description("Expand to see pie axis properties.")]
    public AxisPie AxisPie
    {
      // Pie uses an axis of its own. In GetAxisValues an active pie axis writes into the Y value
      // slot.
      get {return (AxisPie)axisList[AxisTypes.Pie];}
    }

    /// <summary>
    /// Axis property for X3D
    /// </summary>
    [Browsable(true),
     Category("Axis"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 PersistenceMode(PersistenceMode.InnerProperty),
     NotifyParentProperty(true),
     ReadOnly(true),
     Description("Expand to see 3D x axis properties.")]
    public Axis3DX Axis3DX
    {
      // The three 3D axes are created inactive in the constructor. They contribute no values in
      // GetAxisValues.
      get {return (Axis3DX)axisList[AxisTypes.X3D];}
    }

    /// <summary>
    /// Axis property for Y3D
    /// </summary>
    [Browsable(true),
     Category("Axis"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 PersistenceMode(PersistenceMode.InnerProperty),
     NotifyParentProperty(true),
     ReadOnly(true),
     Description("Expand to see 3D y axis properties.")]
    public Axis3DY Axis3DY
    {
      get {return (Axis3DY)axisList[AxisTypes.Y3D];}
    }

    /// <summary>
    /// Axis property for Z3D
    /// </summary>
    [Browsable(true),
     Category("Axis"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 PersistenceMode(PersistenceMode.InnerProperty),
     NotifyParentProperty(true),
     ReadOnly(true),
     Description("Expand to see 3D z axis properties.")]
    public Axis3DZ Axis3DZ
    {
      get {return (Axis3DZ)axisList[AxisTypes.Z3D];}
    }

    /// <summary>
    /// Axis property for Radar
    /// </summary>
    [Browsable(true),
     Category("Axis"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 PersistenceMode(PersistenceMode.InnerProperty),
     NotifyParentProperty(true),
     ReadOnly(true),
     Description("Expand to see Radar axis properties.")]
    public AxisRadar AxisRadar
    {
      // Radar and Funnel are written and read by the XML node methods but add nothing to
      // GetAxisValues.
      get {return (AxisRadar)axisList[AxisTypes.Radar];}
    }

    /// <summary>
    /// Axis property for Funnel
    /// </summary>
    [Browsable(true),
     Category("Axis"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 PersistenceMode(PersistenceMode.InnerProperty),
     NotifyParentProperty(true),
     ReadOnly(true),
     Description("Expand to see Funnel axis properties.")]
    public AxisFunnel AxisFunnel
    {
      get {return (AxisFunnel)axisList[AxisTypes.Funnel];}
    }
    
    /// <summary>
    /// Line properties surrounding the cage area for 3D charts.
    /// </summary>
    [Browsable(true),
     Category("Cage"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 PersistenceMode(PersistenceMode.InnerProperty),
     NotifyParentProperty(true), 
     ReadOnly(true),
     Description("Expand to see cage and related 3D properties.")]
    public Cage Cage 
    {
      // The cage is persisted under "cage" by both serialization paths. In hit testing, the first
      // 3D object in the clip list decides whether a point counts as inside.
      get {return propCage;}
    }
    
    /// <summary>
    /// Properties specific to surface charts
    /// </summary>
    [Browsable(true),
     Category("SurfaceChart"), 
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 PersistenceMode(PersistenceMode.InnerProperty),
     NotifyParentProperty(true),
     ReadOnly(true),
     Description("Expand to see properties specific to 3D surface charts.")]
    public SurfaceChart SurfaceChart 
    {
      get {return propSurfaceChart;}
    }

    /// <summary>
    /// Limit line properties
    /// </summary>
    [Browsable(true),
     Category("LimitLines"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 PersistenceMode(PersistenceMode.InnerProperty),
     NotifyParentProperty(true),
     ReadOnly(true),
     Description("Expand to see limit line properties.")]
    public LimitLine LimitLines 
    {
      // Limit lines are always drawn against the primary X and Y axes, whatever axes individual
      // series map to.
      get {return propLimitLines;}
    }

    /// <summary>
    /// Error Bar X properties
    /// </summary>
    [Browsable(true),
     Category("ErrorBar"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 PersistenceMode(PersistenceMode.InnerProperty),
     NotifyParentProperty(true),
     ReadOnly(true),
     Description("Expand to see x error bar properties.")]
    public ErrorBarX ErrorBarX 
    {
      // The error bar type and its enabled state decide which error values PrepareErrorValues
      // computes on each rebuild.
      get {return propErrorBarX;}
    }

    /// <summary>
    /// Error Bar Y properties
    /// </summary>
    [Browsable(true),
     Category("ErrorBar"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 PersistenceMode(PersistenceMode.InnerProperty),
     NotifyParentProperty(true),
     ReadOnly(true),
     Description("Expand to see y error bar properties.")]
    public ErrorBarY ErrorBarY
    {
      get {return propErrorBarY;}
    }

    /// <summary>
    /// TooltipText property for grids
    /// </summary>
    [Browsable(true),
     Category("Data"),
     NotifyParentProperty(true),
     DefaultValue("Grid"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
     Description("Indicates the text to display in the popup tooltip.")]
    public string TooltipText 
    {
      // The tooltip is shown when a hit test lands on a drawn object. It is also written as the
      // grid's own image map area.
      get {return propTooltipText;}
      // No event is fired, because the text is read only during hit tests and image map output.
      set {propTooltipText = value;}
    }

    #region Coordinate Transformations

    /// <summary>
    /// Captures the current world transform and then translates by Location, so children can draw
    /// in grid coordinates. Every call must be followed by ResetCoordinateSystem, because a second
    /// call would overwrite matrixSaved before the first matrix is restored.
    /// </summary>
    private void PrepareCoordinateSystem(Graphics g)
    {
      try
      {
        // Graphics.Transform returns a copy of the world transform, so later translation does not
        // alter the saved matrix.
        matrixSaved = g.Transform;
        g.TranslateTransform(Location.X, Location.Y);
      }
      
      catch (Exception) 
      {
      }
    }

    /// <summary>
    /// Puts the saved transform back and disposes the saved matrix. Any failure is swallowed, so
    /// painting continues even when no transform was saved.
    /// </summary>
    private void ResetCoordinateSystem(Graphics g)
    {
      try
      {
        g.Transform = matrixSaved;
        if (matrixSaved != null)
        {
          matrixSaved.Dispose();
        }
      }
      
      catch (Exception) 
      {
      }
    }

    #endregion

    #region VisualChart Methods

    /// <summary>
    /// Painting runs in layers: the base boundaries, then the border labels in grid coordinates,
    /// then, if visible, the clip, trend and axis lists inside the grid and margin regions. The
    /// lists are drawn in that order, so axes appear over trends and trends over series. Any
    /// exception ends painting quietly, and the region fields are still disposed.
    /// </summary>
    public override void Paint(PaintEventArgs e)
    {
      try
      {
        Graphics g = e.Graphics;
        
        base.Paint(e);            //Base function paints grid object boundaries

        // Border labels are drawn before the IsVisible check, so they appear even when the grid's
        // contents are hidden.
        PrepareCoordinateSystem(g);
        
        foreach (BorderLabel borderLabel in propBorderLabelList)
        {
          borderLabel.Paint(e);
        }

        ResetCoordinateSystem(g);

        if (IsVisible)
        {
          // Graphics.Clip returns a copy, so the caller's clip survives the SetClip calls below
          // and can be restored afterwards.
          using (Region origGridRegion = g.Clip)
          {
            // Rectangle is still in chart coordinates here, because the translation is applied
            // only later, after both regions are captured.
            g.SetClip(Rectangle, CombineMode.Intersect);
            // currentGridRegion is the caller's clip cut to the grid bounds. The clip is then
            // reset so the margin rectangle is intersected with the caller's clip, not the grid
            // clip.
            using (Region currentGridRegion = g.Clip)
            {
              g.SetClip(origGridRegion, CombineMode.Replace);

              // Example: a grid at (50,60) sized 475x300 with all flags on and 40 pixel margins
              // gives the rectangle (90,100) with size 395x220. That is the GetAxisRectangle
              // result shifted by Location.
              Rectangle rectGraph = Rectangle;
              if (ClipToLeftMargin)
              {
                rectGraph.X += MarginAxisLeft;
                rectGraph.Width -= MarginAxisLeft;
              }

              // The left edge was already moved, so the right margin only reduces the width.
              if (ClipToRightMargin)
              {
                rectGraph.Width -= MarginAxisRight;
              }

              if (ClipToTopMargin)
              {
                rectGraph.Y += MarginAxisTop;
                rectGraph.Height -= MarginAxisTop;
              }

              // The bottom margin only reduces the height, just as the right margin only reduces
              // the width.
              if (ClipToBottomMargin)
              {
                rectGraph.Height -= MarginAxisBottom;
              }

              // The margin region is the caller's clip cut to the inner rectangle. Visual objects
              // get both regions, so they can pick the tight or the loose bound.
              g.SetClip(rectGraph, CombineMode.Intersect);        //Graph area

              using (Region marginRegion = g.Clip)
              {
                // The translation is applied only after both regions are captured, so the regions
                // stay in chart coordinates while children draw in grid coordinates.
                PrepareCoordinateSystem(g);

                // Publishing the regions in fields lets code that runs during these Paint calls
                // reach them without parameters.
                curGridClipRegion = currentGridRegion;
                curMarginClipRegion = marginRegion;

                // Every object receives both regions and the saved matrix, so it can switch
                // clipping or temporarily return to chart coordinates.
                foreach (VisualGridObject visualObj in visualGridObjListClip)
                {
                  visualObj.Paint(e, currentGridRegion, marginRegion, matrixSaved); 
                }

                foreach (VisualGridObject visualObj in visualGridObjListTrend)
                {
                  visualObj.Paint(e, currentGridRegion, marginRegion, matrixSaved); 
                }

                foreach (VisualGridObject visualObj in visualAxisList)
                {
                  visualObj.Paint(e, currentGridRegion, marginRegion, matrixSaved); 
                }

                // The transform is reset before the clip is restored, undoing the steps in reverse
                // order, and the caller's clip is back in place before the using blocks dispose
                // the regions.
                ResetCoordinateSystem(g);
                g.SetClip(origGridRegion, CombineMode.Replace);
              }

            }
          }

        }
			}
      catch (Exception) 
      {
      }
      
      // The fields still reference the regions after the using blocks end. The regions are
      // disposed here, but the references are not cleared.
      if (curGridClipRegion != null)
      {
        curGridClipRegion.Dispose();
      }
      if (curMarginClipRegion != null)
      {
        curMarginClipRegion.Dispose();
      }
    }

    /// <summary>
    /// Returns the active axes in Hashtable enumeration order, which is not defined. When no axis
    /// is active, the result is an empty array, not null.
    /// </summary>
    internal AxisBase[] GetActiveAxes()
    {
      ArrayList axes = new ArrayList();

      foreach (AxisBase je in axisList.GetAxisMap().Values)
      {
        if (je.IsActive)
        {
          axes.Add(je);
        }
      }

      return (AxisBase[])axes.ToArray(typeof(AxisBase));
    }

    /// <summary>
    /// Only clears flags. Every axis stays in the map, so a later activation reuses the same
    /// instance and settings.
    /// </summary>
    internal void DeactivateAllAxis()
    {
      foreach (AxisBase je in axisList.GetAxisMap().Values)
      {
        je.IsActive = false;
      }
    }

    /// <summary>
    /// Creates any missing axis and switches on each listed one. Axes not in the list keep their
    /// current state, so getting exactly this set requires calling DeactivateAllAxis first. A type
    /// that AddAxisToMap cannot build yields null from the Hashtable and is skipped.
    /// </summary>
    internal void ActivateRequiredAxis(ArrayList axisTypeList)
    {
      AxisBase je;

      foreach (AxisTypes axeType in axisTypeList)
      {
        if (!axisList.GetAxisMap().Contains(axeType))
        {
          AddAxisToMap(axeType);
        }
        je = (AxisBase) axisList.GetAxisMap()[axeType];

        if (je != null)
        {
          je.IsActive = true;
        }
      }
    }

    /// <summary>
    /// Single-axis form of ActivateRequiredAxis. A missing axis is created first, and an
    /// unbuildable type is silently ignored.
    /// </summary>
    internal void ActivateAxis(AxisTypes axisType)
    {
      if (!axisList.GetAxisMap().Contains(axisType))
      {
        AddAxisToMap(axisType);
      }

      AxisBase ax = (AxisBase) axisList.GetAxisMap()[axisType];

      if (ax != null)
      {
        ax.IsActive = true;
      }
    }

    /// <summary>
    /// Unlike ActivateAxis, this never creates an axis. A type missing from the map returns null
    /// from the Hashtable lookup, and nothing happens.
    /// </summary>
    internal void DectivateAxis(AxisTypes axisType)
    {
      AxisBase ax = (AxisBase) axisList.GetAxisMap()[axisType];

      if (ax != null)
      {
        ax.IsActive = false;
      }
    }

    ///<summary>
    /// Adds an AxisBase object to the Hashtable map.
    ///</summary>
    internal void AddAxisToMap(AxisTypes axisType)
    {
      // Creates the axis object for a type only when the map has no entry, so repeated calls never
      // replace an existing axis or its settings. A type outside the switch leaves ax null, and
      // nothing is added.
      AxisBase ax = null;
 
      if (!axisList.GetAxisMap().Contains(axisType))
      {
        switch (axisType)
        {
          case AxisTypes.X:   
            ax = new AxisX();
            break;
          case AxisTypes.Y:   
            ax = new AxisY();
            break;
          case AxisTypes.XPrime:   
            ax = new AxisXPrime();
            break;
          case AxisTypes.YPrime:   
            ax = new AxisYPrime();
            break;
          case AxisTypes.Radius:   
            ax = new AxisRadial();
            break;
          case AxisTypes.Angle:   
            // The angular axis is linked to the radial axis when one exists. The constructor adds
            // Radius first, so the linked form is the one used there.
            if (axisList.GetAxisMap().Contains(AxisTypes.Radius))
            {
              ax = new AxisAngular(axisList[AxisTypes.Radius] as AxisRadial);
            }
            else
            {
              ax = new AxisAngular();
            }
            break;
          case AxisTypes.Pie:   
            ax = new AxisPie();
            break;
          case AxisTypes.X3D:   
            ax = new Axis3DX();
            break;
          case AxisTypes.Y3D:   
            ax = new Axis3DY();
            break;
          case AxisTypes.Z3D:   
            ax = new Axis3DZ();
            break;
          case AxisTypes.Radar:   
            ax = new AxisRadar();
            break;
          case AxisTypes.Funnel:   
            ax = new AxisFunnel();
            break;
        }

        // The null check keeps unhandled types out of the map, so later lookups for them return
        // null instead of a broken entry.
        if (ax != null)
        {
          axisList.GetAxisMap().Add(axisType, ax);
        }
      }
    }

    /// <summary>
    /// Prepares the active axis and axis list coordinate systems
    /// </summary>
    internal void PrepareActiveAxisCoordinateSystem()
    {
      // The axis rectangle is computed once, in grid coordinates, and shared by every active axis
      // and its list helper. The try wraps the whole loop, so an exception from one axis skips the
      // axes enumerated after it.
      try
      {
        Rectangle axisRectangle = GetAxisRectangle();
        foreach (AxisBase jeb in axisList.GetAxisMap().Values)
        {
          if (jeb.IsActive)
          {
            jeb.PrepareAxisCoordinateSystem(axisRectangle);
            axisListHelper.PrepareAxisCoordinateSystem(jeb, axisRectangle, AxisYList, AxisXList, AxisYPrimeList, AxisXPrimeList);
          }
        }
      }
      
      catch (Exception) 
      {
      }
    }

    /// <summary>
    /// Generates graph object drawing objects based on user data.
    /// </summary>
    /// <param name="seriesDrawingList">Reference to the Chart's SeriesDrawingCollection.</param>
    /// <param name="chartTypeHelper">Reference to the Chart's ChartTypeHelper object.</param>  
    internal void ReconcileActiveAxisToData(SeriesDrawingCollection seriesDrawingList, ChartTypeBase chartTypeHelper)
    {
      // Each active axis is reconciled with the series data and the current data point range, then
      // the helper reconciles the matching list axes. As with coordinate preparation, one failing
      // axis stops the remaining ones without error.
      try
      {
        foreach (AxisBase jeb in axisList.GetAxisMap().Values)
        {
          if (jeb.IsActive)
          {
            jeb.ReconcileAxisToData(seriesDrawingList, chartTypeHelper, startDataPoint, endDataPoint);
            axisListHelper.ReconcileAxisToData(jeb, seriesDrawingList, chartTypeHelper, startDataPoint, endDataPoint, AxisYList, AxisXList, AxisYPrimeList, AxisXPrimeList);
          }
        }
      }
      catch (Exception) 
      {
      }
    }

    /// <summary>
    /// Rebuilds all three drawing lists from scratch. Error values come first, then trend objects,
    /// chart type objects, axis objects, limit lines and the optional background. Insertion order
    /// sets both paint order and hit-test priority within each list. The method dereferences chart,
    /// so SetChartBackPointer must have been called.
    /// </summary>
    internal void GenerateGridDrawingObjects(SeriesDrawingCollection seriesDrawingList, ChartTypeBase chartTypeHelper)
    {
      PrepareErrorValues(seriesDrawingList, chartTypeHelper);
      
      // RemoveRange(0, Count) empties each list, so drawing objects from the previous build never
      // carry over.
      visualGridObjListClip.RemoveRange(0, visualGridObjListClip.Count);
      visualGridObjListTrend.RemoveRange(0, visualGridObjListTrend.Count);
      visualAxisList.RemoveRange(0, visualAxisList.Count);
                
      // Trend objects are built only for the 2D chart types listed in ChartTypeSupportsTrend.
      // Other types leave the trend list empty apart from limit lines.
      if (ChartTypeSupportsTrend())
      {
        foreach (SeriesDrawing serie in seriesDrawingList)
        {
          // Only reconciled series get trend objects.
          if (serie.IsReconciled)
          {
            AxisTypes axisYType = AxisTypes.Y;
            AxisTypes axisXType = AxisTypes.X;
		
            // The Y origin adjustment defaults to the primary Y axis and switches to Y-prime when
            // the series maps there.
            double axisYOriginAdjustCam = AxisY.drawingOriginAdjustment;
		
            // destination axis/origin:
            if (serie.MapToYPrime)
            {
              axisYType = AxisTypes.YPrime;
              axisYOriginAdjustCam = AxisYPrime.drawingOriginAdjustment;
            }

            // The axis mode and origin adjustment are taken from whichever X axis the series maps
            // to, and the trend calculation is refreshed for the current range before objects are
            // generated.
            if (serie.MapToXPrime)
            {
              axisXType = AxisTypes.XPrime;
              serie.VerifyTrendObjCalulations(startDataPoint, endDataPoint,
                AxisXPrime.AxisMode, AxisXPrime.drawingOriginAdjustment, axisYOriginAdjustCam);

            }
            else
            {
              serie.VerifyTrendObjCalulations(startDataPoint, endDataPoint,
                AxisX.AxisMode, AxisX.drawingOriginAdjustment, axisYOriginAdjustCam);
            }
					
            // The trend objects are built against the X and Y axes chosen above, looked up in the
            // map by type.
            serie.GenerateTrendDrawingObjects(visualGridObjListTrend, 
              (AxisX)axisList[axisXType], (AxisY)axisList[axisYType]);
          }
        }
      }
      
      // The chart type helper receives the whole axis map and appends its objects to the clip
      // list, so series shapes come before axis gridlines in that list.
      chartTypeHelper.GenerateGridDrawingObjects(this, seriesDrawingList, axisList.GetAxisMap(), visualGridObjListClip, startDataPoint, endDataPoint);

      // Only active axes add objects. Each also gets the map, and the helper gets the four lists
      // plus the chart's series list.
      foreach (AxisBase jeb in axisList.GetAxisMap().Values)
      {
        if (jeb.IsActive)
        {
          jeb.GenerateDrawingObjects(visualGridObjListClip, visualAxisList, axisList.GetAxisMap());
          axisListHelper.GenerateDrawingObjects(visualGridObjListClip, visualAxisList, axisList.GetAxisMap(), jeb, AxisYList, AxisXList, AxisYPrimeList, AxisXPrimeList, chart.SeriesDrawingList);
        }
      }

      // Limit lines write into both lists and always use the primary X and Y axes.
      LimitLines.GenerateDrawingObjects(visualGridObjListTrend, visualGridObjListClip    
        , (AxisX)axisList[AxisTypes.X], (AxisY)axisList[AxisTypes.Y]);

      // The background objects are appended last to the clip list and only when the grid flag and
      // the chart type both allow them.
      if (AxisBackgroundEnabled && chartTypeHelper.DoesSupportAxisBackground())
      {
        chartTypeHelper.GenerateAxisBackgroundDrawingObjects(this, visualGridObjListClip);
      }
    }
        
    /// <summary>
    /// Returns true only for 17 listed 2D chart types. Every other chart type, including all 3D and
    /// polar types, gets false from the default branch.
    /// </summary>
    private bool ChartTypeSupportsTrend()
    {
      bool ret = false;

      switch (chart.ChartType)
      {
        case ChartType.Area2D:
        case ChartType.AreaStacked2D:
        case ChartType.AreaStackedFloating2D:
        case ChartType.Bar2D:
        case ChartType.Bar2DHorizontal:
        case ChartType.BarStacked2D:
        case ChartType.BarStacked2DHorizontal:
        case ChartType.BarStackedFloating2D:
        case ChartType.BarStackedFloating2DHorizontal:
        case ChartType.Bubble2D:
        case ChartType.CandleStick2D:
        case ChartType.Gantt2D:
        case ChartType.HighLow2D:
        case ChartType.Line2D:
        case ChartType.Range2D:
        case ChartType.Scatter2D:
        case ChartType.Volume2D:
          ret = true;
          break;
        default:
          ret = false;
          break;
      }

      return ret;
    }
    
    /// <summary>
    /// Searches the clip list for the first marker object that belongs to the given series, and
    /// within it for the marker with the given data point. When nothing matches, (0,0) is returned,
    /// which looks the same as a real symbol at the grid origin.
    /// </summary>
    public PointF FindMarkSymbolPoint(SeriesDrawing seriesDrawing, int dataPoint)
    {
      PointF returnValue = new PointF(0,0);
      
      bool found = false;
      
      foreach (VisualGridObject visObj in visualGridObjListClip)
      {
        if (visObj is SeriesMarkerBase)
        {
          if (((SeriesMarkerBase)visObj).seriesDrawing == seriesDrawing)
          {
            foreach (MarkerBase markObj in ((SeriesMarkerBase)visObj).markerList)
            {
              if (markObj.DataPoint == dataPoint)
              {
                returnValue = markObj.GetSymbolPoint();
                found = true;
                break;
              }
            }
          }
          
          // The outer loop stops only after a match. A marker object for the right series without
          // that data point lets the search go on to later objects.
          if (found)
          {
            break;
          }
        }
      }
      
      return returnValue;
    }

    /// <summary>
    /// Clears every series' error values and then recomputes only what the two error bars ask for.
    /// Each error bar selects at most one kind because of the else-if, and a disabled bar or any
    /// other type computes nothing. Each requested kind makes one pass over all series, using the
    /// current data point range.
    /// </summary>
    internal void PrepareErrorValues(SeriesDrawingCollection seriesDrawingList, ChartTypeBase chartTypeHelper)
    {
      foreach (SeriesDrawing seriesDraw in seriesDrawingList)
      {
        seriesDraw.ClearAllErrorValues();
      }

      {
        bool calculateXErrorValue = false;
        bool calculateXDeviationErrorValue = false;
        bool calculateYErrorValue = false;
        bool calculateYDeviationErrorValue = false;

        if (ErrorBarX.IsEnabled())
        {
          if (ErrorBarType.Standard == ErrorBarX.ErrorBarType)
          {
            calculateXErrorValue = true;
          }
          else if (ErrorBarType.StandardDeviation == ErrorBarX.ErrorBarType)
          {
            calculateXDeviationErrorValue = true;
          }
        }
        
        if (ErrorBarY.IsEnabled())
        {
          if (ErrorBarType.Standard == ErrorBarY.ErrorBarType)
          {
            calculateYErrorValue = true;
          }
          else if (ErrorBarType.StandardDeviation == ErrorBarY.ErrorBarType)
          {
            calculateYDeviationErrorValue = true;
          }
        }

        // The passes run as X standard, Y standard, Y deviation, X deviation. The flags are
        // independent, so up to two passes can run.
        if (calculateXErrorValue)
        {
          foreach (SeriesDrawing seriesDraw in seriesDrawingList)
          {
            seriesDraw.GenerateStandardError(SolvoTro.IxsaVex.SeriesData.SeriesComponent.X, chartTypeHelper, startDataPoint, endDataPoint);
          }
        }
        if (calculateYErrorValue)
        {
          foreach (SeriesDrawing seriesDraw in seriesDrawingList)
          {
            seriesDraw.GenerateStandardError(SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y, chartTypeHelper, startDataPoint, endDataPoint);
          }
        }
        if (calculateYDeviationErrorValue)
        {
          foreach (SeriesDrawing seriesDraw in seriesDrawingList)
          {
            seriesDraw.GenerateStandardDeviationError(SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y, chartTypeHelper, startDataPoint, endDataPoint);
          }
        }
        if (calculateXDeviationErrorValue)
        {
          foreach (SeriesDrawing seriesDraw in seriesDrawingList)
          {
            seriesDraw.GenerateStandardDeviationError(SolvoTro.IxsaVex.SeriesData.SeriesComponent.X, chartTypeHelper, startDataPoint, endDataPoint);
          }
        }

      }
    }

    /// <summary>
    /// Gives the axis area in grid coordinates, with each size clamped to at least 2. Example:
    /// width 60 with 40 pixel side margins gives 60-40-40=-20, clamped to 2. Default size and
    /// margins give (40,40) with size 395x220.
    /// </summary>
    internal Rectangle GetAxisRectangle()
    {
      Point lhLocation = new Point(propMarginAxisLeft, propMarginAxisTop);
      Size lhSize = new Size(Math.Max(2, Size.Width - propMarginAxisLeft - propMarginAxisRight),
          							Math.Max(2, Size.Height - propMarginAxisBottom - propMarginAxisTop));
      return new Rectangle(lhLocation, lhSize);
    }

    /// <summary>
    /// Gets the axis object from the hashtable
    /// </summary>
    /// <param name="axisType">Type of axis to locate</param>
    /// <returns>The Axis</returns>
    internal AxisBase GetAxis(AxisTypes axisType)
    {
      bool origvalue = false;
      if (!axisList.GetAxisMap().Contains(axisType))
      {
        AddAxisToMap(axisType);
        origvalue = true;
      }

      AxisBase axis = (AxisBase) axisList.GetAxisMap()[axisType];

      if (axis != null)
      {
        if (origvalue)
        {
          axis.IsActive = false;
        }
      }

      return axis;
    }

    /// <summary>
    /// The returned Hashtable is the live map, so any change a caller makes is a change to this
    /// grid's axes.
    /// </summary>
    internal Hashtable GetAxisMap()
    {
      return axisList.GetAxisMap();
    }

    /// <summary>
    /// A size change moves the axis rectangle, so layout is recalculated.
    /// </summary>
    protected override void PostHandleSizeChanged()
    {
      FireRecalcLayoutEvent();
    }

    #endregion

    /// <summary>
    /// Clears the internal selection flag on every plain hit test before deferring to the base
    /// bounds check.
    /// </summary>
    public override bool IsPointInObject(Point p)
    {
      internalObjectSelected = false;

      return base.IsPointInObject(p);
    }

    /// <summary>
    /// Walks the clip list and then the axis list, each from its end back to its start, so the most
    /// recently added object is checked first. It stops at the first hit and does not convert the
    /// point.
    /// </summary>
    internal bool IsPointInInternalObject(Point p)
    {

      bool found = false;

      for (int i = visualGridObjListClip.Count - 1; i >= 0; --i)
      {
        VisualGridObject visualObj = (VisualGridObject) visualGridObjListClip[i];
        if (visualObj.IsPointInObject(p))
        {
          found = true;
          break;
        }
      }
			
			if (!found)
			{
				for (int i = visualAxisList.Count - 1; i >= 0; --i)
				{
					VisualGridObject visualObj = (VisualGridObject) visualAxisList[i];
					if (visualObj.IsPointInObject(p))
					{
						found = true;
						break;
					}
				}
			}
      
      return found;
    }

 
    /// <summary>
    /// Describes whether the position is within the bounds of the object.
    /// </summary>

    public override bool IsPointInObject(Point p, ChartMouseEventArgs chartArgs) 
    {
			// The return value reports whether the point is within the grid bounds, not whether a
			// drawn object was hit. Inside the bounds, axis objects are tested with the chart
			// point. If none is hit, the first 3D object in the clip list is tested with the grid
			// point. A miss fills the event with the grid as sender and axis values; a hit sets
			// the grid tooltip.
			bool isInBounds = false;

			if (base.IsPointInObject(p))
			{
        isInBounds = true;

        bool found = false;
        // Example: with the grid at (50,60), the chart point (150,160) becomes the grid point
        // (100,100).
        Point oldP = ChartToGridCoords(p);

        chartArgs.GridPoint = oldP;

        ChartMouseEventArgs oldargsSwap = new ChartMouseEventArgs();
        Point oldPSwap = new Point(1,1);
        // The loop does not break, so every axis object tests the point and may write into
        // chartArgs. A later hit can overwrite fields set by an earlier one.
        foreach (VisualGridObject visualObj in visualAxisList)
        {
          if (visualObj.IsPointInObject(p, chartArgs))
          {
            found = true;
            oldargsSwap = chartArgs;
            oldPSwap = p;
          }
        }

        if (found)
        {
          chartArgs = oldargsSwap;
          p = oldPSwap;
        }

        if(!found)
        {
          // Only the first VisualGridObject3D is examined. Whether or not it contains the point,
          // the loop breaks there.
          foreach (VisualGridObject visualObj in visualGridObjListClip)
          {
            if (visualObj is VisualGridObject3D)
            {
              // this one for cage.
              if(!visualObj.IsPointInObject(oldP, chartArgs))
              {
                // outside cage exit.
                break;
              }
              else
              {
                found = true;
                break;
              }
            }
          }
        }

        if (!found)
        {
          chartArgs.Sender = this;
          chartArgs.SenderType = GetType();	

          // Passing no series makes GetAxisValues read only the primary X and Y axes, plus radial,
          // angular and pie, and skip both prime axes.
          GetAxisValues(oldP, chartArgs.AxisValues, null);
        }
        else
        {
          chartArgs.ToolTipText = propTooltipText;
        }
			}
      return isInBounds; 
    }

    /// <summary>
    /// Describes whether the position is within the bounds of the object.
    /// </summary>
    public override bool IsPointInObject(Point p, MarkerMouseEventArgs markerArgs) 
    {
      // Unlike the chart-event overload, this returns whether a clip list object was hit. The
      // objects are tested in grid coordinates, without a break, so every object sees markerArgs.
      // A miss, whether outside or inside the bounds, sets the grid tooltip.
      bool isInBounds = base.IsPointInObject(p);

      bool found = false;
      Point oldP = ChartToGridCoords(p);
      
      MarkerMouseEventArgs oldargsSwap = new MarkerMouseEventArgs();
      Point oldPSwap = new Point(1,1);

      if (isInBounds)
      {
        foreach (VisualGridObject visualObj in visualGridObjListClip)
        {
          if (visualObj.IsPointInObject(oldP, markerArgs))
          {
            found = true;
            oldargsSwap = markerArgs;
            oldPSwap = oldP;
          }
        }
      }

      if (found)
      {
        markerArgs = oldargsSwap;
        p = oldPSwap;
      }
      else
      {
        markerArgs.ToolTipText = propTooltipText;
      }
      return found; 
    }

    /// <summary>
    /// Converts a grid point into values on each active axis. With no series, the primary X and Y
    /// axes write their values. With a series, an X, Y or prime axis writes only if the series
    /// belongs to it. Radial, angular and pie always write. When two active axes write the same
    /// field, Hashtable enumeration order decides which value stays.
    /// </summary>
    internal void GetAxisValues(Point pt, EventAxisValues axisValues, SeriesDrawing seriesDrawing)
    {
      foreach (AxisBase ab in axisList.GetAxisMap().Values)
      {
        if (ab.IsActive)
        {
          switch(ab.GetAxisType())
          {
            case AxisTypes.X :   
              if ((seriesDrawing == null) || (ab.DoesSeriesBelongToAxis(seriesDrawing)))
              {
                axisValues.XValue = ab.TransformToValue(pt);
              }
              break;
            case AxisTypes.XPrime :   
              if ((seriesDrawing != null) && (ab.DoesSeriesBelongToAxis(seriesDrawing)))
              {
                axisValues.XValue = ab.TransformToValue(pt);
              }
              break;
            case AxisTypes.Y :   
              if ((seriesDrawing == null) || (ab.DoesSeriesBelongToAxis(seriesDrawing)))
              {
                axisValues.YValue = ab.TransformToValue(pt);
              }
              break;
            case AxisTypes.YPrime :   
              if ((seriesDrawing != null) && (ab.DoesSeriesBelongToAxis(seriesDrawing)))
              {
                // A YPrime hit writes into YValue.
                axisValues.YValue = ab.TransformToValue(pt);
              }
              break;
            case AxisTypes.Radius :   
              axisValues.RadValue = ab.TransformToValue(pt);
              break;
            case AxisTypes.Angle :   
              axisValues.AngValue = ab.TransformToValue(pt);
              break;
            case AxisTypes.Pie :   
              // The pie value shares the Y slot, so an active pie axis and a Y axis overwrite each
              // other's value.
              axisValues.YValue = ab.TransformToValue(pt);
              break;
            // The 3D, radar and funnel axes contribute no values.
            case AxisTypes.X3D :   
              break;
            case AxisTypes.Y3D :   
              break;
            case AxisTypes.Z3D :   
              break;
            case AxisTypes.Radar :   
              break;
            case AxisTypes.Funnel :   
              break;
          }
        }
      }
    }

    /// <summary>
    /// The mouse arguments are not inspected. Only the internal selection flag decides whether the
    /// grid claims the event.
    /// </summary>
    public override bool WantsMouseEvent(MouseEventArgs e, Point p)
    {
      if (internalObjectSelected)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// While an internal object is selected, the grid's own selection outline is not drawn.
    /// </summary>
    public override void PaintSelectionGraphics(PaintEventArgs e)
    {
      if (internalObjectSelected)
      {
        return;
      }

      base.PaintSelectionGraphics(e);
    }

    /// <summary>
    /// Turns chart coordinates into grid coordinates by subtracting Location. GridToChartCoords
    /// adds it back, so each pair round-trips exactly.
    /// </summary>
    internal Point ChartToGridCoords(Point chartPt)
    {
      Point gridPt = new Point();
      gridPt.X = chartPt.X - Location.X;
      gridPt.Y = chartPt.Y - Location.Y;
    	
      return gridPt;
    }

    /// <summary>
    /// Float form of the same subtraction, with no rounding.
    /// </summary>
    internal PointF ChartToGridCoords(PointF chartPt)
    {
      PointF gridPt = new PointF();
      gridPt.X = chartPt.X - Location.X;
      gridPt.Y = chartPt.Y - Location.Y;
    	
      return gridPt;
    }

    /// <summary>
    /// Example: with the grid at (50,60), the grid point (100,100) maps to the chart point
    /// (150,160).
    /// </summary>
    internal Point GridToChartCoords(Point gridPt)
    {
      Point chartPt = new Point();
      chartPt.X = gridPt.X + Location.X;
      chartPt.Y = gridPt.Y + Location.Y;
    	
      return chartPt;
    }
    internal PointF GridToChartCoords(PointF gridPt)
    {
      PointF chartPt = new PointF();
      chartPt.X = gridPt.X + Location.X;
      chartPt.Y = gridPt.Y + Location.Y;
    	
      return chartPt;
    }

    /// <summary>
    /// Must be called before the axis setters or GenerateGridDrawingObjects run, because both
    /// dereference chart.
    /// </summary>
    internal void SetChartBackPointer(Chart chart)
    {
      this.chart = chart;
    }

    #region Serialization

    /// <summary>
    /// Writes a fixed sequence of elements after the base data. SerializeFromElement reads the same
    /// names in the same order, and XmlReader.ReadElementString checks the current element's name,
    /// so the two sequences must stay aligned. Any exception ends writing silently.
    /// </summary>
    protected override void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
    {
      try
      {
        base.SerializeToElement(writer, flags);
        writer.WriteElementString("startDataPoint", StartDataPoint.ToString());
        writer.WriteElementString("endDataPoint", EndDataPoint.ToString());
        writer.WriteElementString("marginAxisLeft", MarginAxisLeft.ToString());
        writer.WriteElementString("marginAxisRight", MarginAxisRight.ToString());
        writer.WriteElementString("marginAxisTop", MarginAxisTop.ToString());
        writer.WriteElementString("marginAxisBottom", MarginAxisBottom.ToString());
        ErrorBarX.SerializeToTemplate(writer, flags, "errorBarX");
        ErrorBarY.SerializeToTemplate(writer, flags, "errorBarY");
        LimitLines.SerializeToTemplate(writer, flags, "limitLines");
        AxisX.SerializeToTemplate(writer, flags, "axisX");
        AxisXPrime.SerializeToTemplate(writer, flags, "axisXPrime");
        AxisY.SerializeToTemplate(writer, flags, "axisY");
        AxisYPrime.SerializeToTemplate(writer, flags, "axisYPrime");
        AxisRadial.SerializeToTemplate(writer, flags, "axisRadial");
        AxisAngular.SerializeToTemplate(writer, flags, "axisAngular");
        AxisPie.SerializeToTemplate(writer, flags, "axisPie");
        Axis3DX.SerializeToTemplate(writer, flags, "axis3DX");
        Axis3DY.SerializeToTemplate(writer, flags, "axis3DY");
        Axis3DZ.SerializeToTemplate(writer, flags, "axis3DZ");
        Cage.SerializeToTemplate(writer, flags, "cage");
        SurfaceChart.SerializeToTemplate(writer, flags, "surfaceChart");
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Values go through the property setters, so each margin or range assignment fires a layout
    /// recalculation.
    /// </summary>
    protected override void SerializeFromElement(XmlTextReader reader, TemplateFlags flags)
    {
      try
      {
        base.SerializeFromElement(reader, flags);
        // A non-numeric value makes Convert.ToInt32 throw. The exception is swallowed, and every
        // later field keeps its current value.
        StartDataPoint = Convert.ToInt32(reader.ReadElementString("startDataPoint"));
        EndDataPoint = Convert.ToInt32(reader.ReadElementString("endDataPoint"));
        MarginAxisLeft = Convert.ToInt32(reader.ReadElementString("marginAxisLeft"));
        MarginAxisRight = Convert.ToInt32(reader.ReadElementString("marginAxisRight"));
        MarginAxisTop = Convert.ToInt32(reader.ReadElementString("marginAxisTop"));
        MarginAxisBottom = Convert.ToInt32(reader.ReadElementString("marginAxisBottom"));
        ErrorBarX.SerializeFromTemplate(reader, flags, "errorBarX");
        ErrorBarY.SerializeFromTemplate(reader, flags, "errorBarY");
        LimitLines.SerializeFromTemplate(reader, flags, "limitLines");
        AxisX.SerializeFromTemplate(reader, flags, "axisX");
        AxisXPrime.SerializeFromTemplate(reader, flags, "axisXPrime");
        AxisY.SerializeFromTemplate(reader, flags, "axisY");
        AxisYPrime.SerializeFromTemplate(reader, flags, "axisYPrime");
        AxisRadial.SerializeFromTemplate(reader, flags, "axisRadial");
        AxisAngular.SerializeFromTemplate(reader, flags, "axisAngular");
        AxisPie.SerializeFromTemplate(reader, flags, "axisPie");
        Axis3DX.SerializeFromTemplate(reader, flags, "axis3DX");
        Axis3DY.SerializeFromTemplate(reader, flags, "axis3DY");
        Axis3DZ.SerializeFromTemplate(reader, flags, "axis3DZ");
        Cage.SerializeFromTemplate(reader, flags, "cage");
        SurfaceChart.SerializeFromTemplate(reader, flags, "surfaceChart");
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Builds the grid's XML node. IgnoreGrid skips the grid-level scalars and settings objects,
    /// but every axis and axis list is still written. Each scalar is written only when XmlHelper
    /// does not treat it as a default to skip, and each child node is appended only when its writer
    /// returns one.
    /// </summary>
    protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
    {
      try
      {
        XmlNode node = null;

        if (!flags.IgnoreGrid)
        {
          // The size and location ignore flags are passed to the base writer, which can leave
          // either of them out.
          WriteToXmlNodeWithIgnore(doc, flags, element, flags.IgnoreGridSize, flags.IgnoreGridLocation);
          if (!XmlHelper.IgnoreDefaultValue(flags, this, "TooltipText"))
          {
            XmlHelper.WriteElementString(doc, element, "tooltipText", TooltipText.ToString());
          }
          if (!XmlHelper.IgnoreDefaultValue(flags, this, "StartDataPoint"))
          {
            XmlHelper.WriteElementString(doc, element, "startDataPoint", StartDataPoint.ToString());
          }
          if (!XmlHelper.IgnoreDefaultValue(flags, this, "EndDataPoint"))
          {
            XmlHelper.WriteElementString(doc, element, "endDataPoint", EndDataPoint.ToString());
          }
          if (!XmlHelper.IgnoreDefaultValue(flags, this, "MarginAxisLeft"))
          {
            XmlHelper.WriteElementString(doc, element, "marginAxisLeft", MarginAxisLeft.ToString());
          }
          if (!XmlHelper.IgnoreDefaultValue(flags, this, "MarginAxisRight"))
          {
            XmlHelper.WriteElementString(doc, element, "marginAxisRight", MarginAxisRight.ToString());
          }
          if (!XmlHelper.IgnoreDefaultValue(flags, this, "MarginAxisTop"))
          {
            XmlHelper.WriteElementString(doc, element, "marginAxisTop", MarginAxisTop.ToString());
          }
          if (!XmlHelper.IgnoreDefaultValue(flags, this, "MarginAxisBottom"))
          {
            XmlHelper.WriteElementString(doc, element, "marginAxisBottom", MarginAxisBottom.ToString());
          }
          if (!XmlHelper.IgnoreDefaultValue(flags, this, "ClipToLeftMargin"))
          {
            XmlHelper.WriteElementString(doc, element, "clipToLeftMargin", ClipToLeftMargin.ToString());
          }
          if (!XmlHelper.IgnoreDefaultValue(flags, this, "ClipToRightMargin"))
          {
            XmlHelper.WriteElementString(doc, element, "clipToRightMargin", ClipToRightMargin.ToString());
          }
          if (!XmlHelper.IgnoreDefaultValue(flags, this, "ClipToTopMargin"))
          {
            XmlHelper.WriteElementString(doc, element, "clipToTopMargin", ClipToTopMargin.ToString());
          }
          if (!XmlHelper.IgnoreDefaultValue(flags, this, "ClipToBottomMargin"))
          {
            XmlHelper.WriteElementString(doc, element, "clipToBottomMargin", ClipToBottomMargin.ToString());
          }
          if (!XmlHelper.IgnoreDefaultValue(flags, this, "AxisBackgroundEnabled"))
          {
            XmlHelper.WriteElementString(doc, element, "axisBackgroundEnabled", AxisBackgroundEnabled.ToString());
          }

          // Child writers may return null, for example when nothing needs to be saved, so each
          // result is checked before AppendChild.
          node = ErrorBarX.WriteProperties(doc, flags, "errorBarX");
          if (node != null)
          {
            element.AppendChild(node);
          }

          node = ErrorBarY.WriteProperties(doc, flags, "errorBarY");
          if (node != null)
          {
            element.AppendChild(node);
          }

          node = LimitLines.WriteProperties(doc, flags, "limitLines");
          if (node != null)
          {
            element.AppendChild(node);
          }

          node = SurfaceChart.WriteProperties(doc, flags, "surfaceChart");
          if (node != null)
          {
            element.AppendChild(node);
          }

          node = Cage.WriteProperties(doc, flags, "cage");
          if (node != null)
          {
            element.AppendChild(node);
          }

          node = AxisBackground.WriteProperties(doc, flags, "axisBackground");
          if (node != null)
          {
            element.AppendChild(node);
          }

          node = BorderLabelList.WriteProperties(doc, flags, "borderLabelList");
          if (node != null)
          {
            element.AppendChild(node);
          }

        }

        // The axes sit outside the IgnoreGrid block, so a template that skips the grid still
        // carries its axis settings.
        node = AxisX.WriteProperties(doc, flags, "axisX");
        if (node != null)
        {
          element.AppendChild(node);
        }

        node = AxisXPrime.WriteProperties(doc, flags, "axisXPrime");
        if (node != null)
        {
          element.AppendChild(node);
        }

        node = AxisY.WriteProperties(doc, flags, "axisY");
        if (node != null)
        {
          element.AppendChild(node);
        }

        node = AxisYPrime.WriteProperties(doc, flags, "axisYPrime");
        if (node != null)
        {
          element.AppendChild(node);
        }

        node = AxisPie.WriteProperties(doc, flags, "axisPie");
        if (node != null)
        {
          element.AppendChild(node);
        }

        node = AxisRadial.WriteProperties(doc, flags, "axisRadial");
        if (node != null)
        {
          element.AppendChild(node);
        }

        node = AxisRadar.WriteProperties(doc, flags, "axisRadar");
        if (node != null)
        {
          element.AppendChild(node);
        }

        node = AxisFunnel.WriteProperties(doc, flags, "axisFunnel");
        if (node != null)
        {
          element.AppendChild(node);
        }

        node = AxisAngular.WriteProperties(doc, flags, "axisAngular");
        if (node != null)
        {
          element.AppendChild(node);
        }

        node = Axis3DX.WriteProperties(doc, flags, "axis3DX");
        if (node != null)
        {
          element.AppendChild(node);
        }

        node = Axis3DY.WriteProperties(doc, flags, "axis3DY");
        if (node != null)
        {
          element.AppendChild(node);
        }

        node = Axis3DZ.WriteProperties(doc, flags, "axis3DZ");
        if (node != null)
        {
          element.AppendChild(node);
        }

        // The four axis lists are written last, after every single axis.
        node = AxisXList.WriteProperties(doc, flags, "axisXList");
        if (node != null)
        {
          element.AppendChild(node);
        }

        node = AxisXPrimeList.WriteProperties(doc, flags, "axisXPrimeList");
        if (node != null)
        {
          element.AppendChild(node);
        }

        node = AxisYList.WriteProperties(doc, flags, "axisYList");
        if (node != null)
        {
          element.AppendChild(node);
        }

        node = AxisYPrimeList.WriteProperties(doc, flags, "axisYPrimeList");
        if (node != null)
        {
          element.AppendChild(node);
        }
      }

      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Reads the elements by name rather than by position, so their order in the node does not
    /// matter. A missing element leaves the current value as it is. Properties go through their
    /// setters, so the grid fires change and layout events while loading. Any exception ends
    /// loading silently.
    /// </summary>
    protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
    {
      try
      {
        if (!flags.IgnoreGrid)
        {
          // The size and location ignore flags are passed through, matching the writer.
          base.ReadFromXmlNodeWithIgnore(node, flags, flags.IgnoreGridSize, flags.IgnoreGridLocation);

          if (XmlHelper.DoesElementExist(node, "tooltipText"))
          {
            TooltipText = XmlHelper.ReadElementString(node, "tooltipText");
          }

          if (XmlHelper.DoesElementExist(node, "axisBackgroundEnabled"))
          {
            AxisBackgroundEnabled = XmlHelper.ReadElementBoolean(node, "axisBackgroundEnabled");
          }

          if (XmlHelper.DoesElementExist(node, "startDataPoint"))
          {
            StartDataPoint = XmlHelper.ReadElementInt(node, "startDataPoint");
          }

          if (XmlHelper.DoesElementExist(node, "endDataPoint"))
          {
            EndDataPoint = XmlHelper.ReadElementInt(node, "endDataPoint");
          }

          if (XmlHelper.DoesElementExist(node, "marginAxisLeft"))
          {
            MarginAxisLeft = XmlHelper.ReadElementInt(node, "marginAxisLeft");
          }

          if (XmlHelper.DoesElementExist(node, "marginAxisRight"))
          {
            MarginAxisRight = XmlHelper.ReadElementInt(node, "marginAxisRight");
          }

          if (XmlHelper.DoesElementExist(node, "marginAxisTop"))
          {
            MarginAxisTop = XmlHelper.ReadElementInt(node, "marginAxisTop");
          }

          if (XmlHelper.DoesElementExist(node, "marginAxisBottom"))
          {
            MarginAxisBottom = XmlHelper.ReadElementInt(node, "marginAxisBottom");
          }

          if (XmlHelper.DoesElementExist(node, "clipToLeftMargin"))
          {
            ClipToLeftMargin = XmlHelper.ReadElementBoolean(node, "clipToLeftMargin");
          }

          if (XmlHelper.DoesElementExist(node, "clipToRightMargin"))
          {
            ClipToRightMargin = XmlHelper.ReadElementBoolean(node, "clipToRightMargin");
          }

          if (XmlHelper.DoesElementExist(node, "clipToTopMargin"))
          {
            ClipToTopMargin = XmlHelper.ReadElementBoolean(node, "clipToTopMargin");
          }

          if (XmlHelper.DoesElementExist(node, "clipToBottomMargin"))
          {
            ClipToBottomMargin = XmlHelper.ReadElementBoolean(node, "clipToBottomMargin");
          }

          if (XmlHelper.DoesElementExist(node, "errorBarX"))
          {
            ErrorBarX.ReadProperties(XmlHelper.GetChildNode(node, "errorBarX"), flags);
          }

          if (XmlHelper.DoesElementExist(node, "errorBarY"))
          {
            ErrorBarY.ReadProperties(XmlHelper.GetChildNode(node, "errorBarY"), flags);
          }

          if (XmlHelper.DoesElementExist(node, "limitLines"))
          {
            LimitLines.ReadProperties(XmlHelper.GetChildNode(node, "limitLines"), flags);
          }

          if (XmlHelper.DoesElementExist(node, "cage"))
          {
            Cage.ReadProperties(XmlHelper.GetChildNode(node, "cage"), flags);
          }

          if (XmlHelper.DoesElementExist(node, "axisBackground"))
          {
            AxisBackground.ReadProperties(XmlHelper.GetChildNode(node, "axisBackground"), flags);
          }

          if (XmlHelper.DoesElementExist(node, "surfaceChart"))
          {
            SurfaceChart.ReadProperties(XmlHelper.GetChildNode(node, "surfaceChart"), flags);
          }

          if (XmlHelper.DoesElementExist(node, "borderLabelList"))
          {
            BorderLabelList.ReadProperties(XmlHelper.GetChildNode(node, "borderLabelList"), flags);
          }
        }
        // Like the writer, this reads axes and axis lists even when IgnoreGrid is set.
        if (XmlHelper.DoesElementExist(node, "axisX"))
        {
          AxisX.ReadProperties(XmlHelper.GetChildNode(node, "axisX"), flags);
        }

        if (XmlHelper.DoesElementExist(node, "axisXPrime"))
        {
          AxisXPrime.ReadProperties(XmlHelper.GetChildNode(node, "axisXPrime"), flags);
        }

        if (XmlHelper.DoesElementExist(node, "axisY"))
        {
          AxisY.ReadProperties(XmlHelper.GetChildNode(node, "axisY"), flags);
        }

        if (XmlHelper.DoesElementExist(node, "axisYPrime"))
        {
          AxisYPrime.ReadProperties(XmlHelper.GetChildNode(node, "axisYPrime"), flags);
        }

        if (XmlHelper.DoesElementExist(node, "axisPie"))
        {
          AxisPie.ReadProperties(XmlHelper.GetChildNode(node, "axisPie"), flags);
        }

        if (XmlHelper.DoesElementExist(node, "axisRadial"))
        {
          AxisRadial.ReadProperties(XmlHelper.GetChildNode(node, "axisRadial"), flags);
        }

        if (XmlHelper.DoesElementExist(node, "axisRadar"))
        {
          AxisRadar.ReadProperties(XmlHelper.GetChildNode(node, "axisRadar"), flags);
        }

        if (XmlHelper.DoesElementExist(node, "axisFunnel"))
        {
          AxisFunnel.ReadProperties(XmlHelper.GetChildNode(node, "axisFunnel"), flags);
        }

        if (XmlHelper.DoesElementExist(node, "axisAngular"))
        {
          AxisAngular.ReadProperties(XmlHelper.GetChildNode(node, "axisAngular"), flags);
        }

        if (XmlHelper.DoesElementExist(node, "axis3DX"))
        {
          Axis3DX.ReadProperties(XmlHelper.GetChildNode(node, "axis3DX"), flags);
        }

        if (XmlHelper.DoesElementExist(node, "axis3DY"))
        {
          Axis3DY.ReadProperties(XmlHelper.GetChildNode(node, "axis3DY"), flags);
        }

        if (XmlHelper.DoesElementExist(node, "axis3DZ"))
        {
          Axis3DZ.ReadProperties(XmlHelper.GetChildNode(node, "axis3DZ"), flags);
        }

        if (XmlHelper.DoesElementExist(node, "axisXList"))
        {
          AxisXList.ReadProperties(XmlHelper.GetChildNode(node, "axisXList"), flags);
        }

        if (XmlHelper.DoesElementExist(node, "axisXPrimeList"))
        {
          AxisXPrimeList.ReadProperties(XmlHelper.GetChildNode(node, "axisXPrimeList"), flags);
        }

        if (XmlHelper.DoesElementExist(node, "axisYList"))
        {
          AxisYList.ReadProperties(XmlHelper.GetChildNode(node, "axisYList"), flags);
        }

        if (XmlHelper.DoesElementExist(node, "axisYPrimeList"))
        {
          AxisYPrimeList.ReadProperties(XmlHelper.GetChildNode(node, "axisYPrimeList"), flags);
        }
      }

      catch (Exception)
      {
      }
    }

    #endregion

    /// <summary>
    /// Clip list objects are written from its end back to its start. In an HTML image map the first
    /// matching area wins, so later-drawn objects take precedence. The grid rectangle comes last as
    /// a fallback, and only when a URL, tooltip or extra string is present. Nothing is written when
    /// the grid is not visible.
    /// </summary>
    public override void WriteImageMapInfo(HtmlTextWriter output)
    {
      if (IsVisible)
      {
        for (int i = visualGridObjListClip.Count - 1; i >= 0; --i)
        {
          VisualGridObject visualObj = (VisualGridObject) visualGridObjListClip[i];
          visualObj.WriteImageMapInfo(output);
        }    
        try
        {
          // Any exception from these string checks or the write is swallowed, so the objects
          // already written stay in the output.
          if (ImageMapUrl.Length > 0 || TooltipText.Length > 0 || ImageMapExtraString.Length > 0)
          {
            WriteImageMapRect(output, Rectangle, ImageMapUrl, TooltipText, ImageMapExtraString);
          }
        }
        catch
        {
        }
      }
    }

  }
}
