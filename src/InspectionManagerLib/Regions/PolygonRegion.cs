/*
 * Defines a region inspection shaped by a list of points, with property-grid parameters for the
 * draw style, ribbon width, repeat and mirror options, rotation, grow/shrink and perimeter type.
 * Callbacks on five of these parameters keep the grid consistent: repeating and mirroring exclude
 * each other, and the ribbon-only options are hidden for a plain polygon. The polygon style sets
 * the class type that is reported and the display names of the repeat and rotate parameters. After
 * loading, the ribbon style is rebuilt from the polygon style. TransmitSetup_ packs every
 * parameter into one PolygonRegionUpdate struct, hands its address to TransmitSetup_Final, and
 * also sends display styles when the message is a Run. RibbonRegion derives from it and always
 * reports the Ribbon class type.
 */
using System;
using Misc.GUI;
using Misc.GUI.InspectionDisplayStyles;
using ParameterLib;
using ParameterLibrary;
using Misc.Intellispec;
using LimitsLib;
using LimitsLib.Constraints2;
using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;
using System.Windows.Forms;
using System.Drawing;


using Str = Selmerix.Localization.Str;
using StrID = Selmerix.Localization.StrID;
using Msg = Selmerix.Localization.Msg;
using MsgF = Selmerix.Localization.MsgF;
using Misc.Serialization;

namespace InspectionManagerLib.Regions
{
	#region Polygon Region (Regular Region class)
	public class PolygonRegion : RegionsBase
    {
		#region Inspection Specific Parameters
		/// <summary>
		/// The point list is hidden from the grid, so edits to it only surface through
		/// Event_PolygonPoints. TransmitSetup_ sends its points in list order as X and Y offsets.
		/// </summary>
		[PropertyGridIsStateAware]
        [System.ComponentModel.Browsable(false)]
        public PAR_PolygonPoints _PolygonPoints { get; set; }
		public PAR_PolygonLimits _PolygonLimits { get; set; }
		public PAR_PolygonStyle _PolygonStyle { get; set; }
		public PAR_RibbonStyle _RibbonStyle { get; set;}
		public PAR_PolygonRibbonWidth _PolygonRibbonWidth { get; set; }
		/// <summary>
		/// The repeat flag decides whether _MultiPolygonCount is visible, and it is hidden while
		/// mirroring is on.
		/// </summary>
		public PAR_MultiPolygonEnabled _MultiPolygonEnabled { get; set; }
		public PAR_MultiPolygonCount _MultiPolygonCount { get; set; }
		/// <summary>
		/// While mirroring is enabled, _MirrorAngle_deg and _MirrorOffset are visible and the
		/// repeat option is hidden.
		/// </summary>
		public PAR_MirrorPolygonEnabled _MirrorPolygonEnabled { get; set; }
		public PAR_MirrorAngle_deg _MirrorAngle_deg { get; set; }
		public PAR_MirrorOffset _MirrorOffset { get; set; }
		public PAR_PolygonRotateAngle _PolygonRotateAngle { get; set; }
		public PAR_PolygonGrowShrink _PolygonGrowShrink { get; set; }
		[System.ComponentModel.Category("@Polygon Region")]
		public PAR_PerimeterType _PerimeterType { get; set; }
        #endregion


		#region Constructors/Destructors
		/// <summary>
		/// Chains to the (bool, Size?) constructor with no initialization and no camera size; the
		/// parameterless NewInstance uses it.
		/// </summary>
		public PolygonRegion() : this(false, null) {}
		// A copy constructor. 
		/// <summary>
		/// This is the copy constructor for the Polygon Region.
		/// </summary>
		public PolygonRegion(PolygonRegion Source) : base(Source)
		{
            // Builds a new formatter from the source's before initCopy runs, then sets display
            // names that match the copied style.
            _AngleNumberFormatter = new Misc.Text.NumberFormatterWithUnits(Source._AngleNumberFormatter);
            initCopy(Source);

			// SetParameter Names
			SetParameterNames();
		}


        public PolygonRegion(bool initialize, Size? cameraDimensions_pix_)
            : base(cameraDimensions_pix_)
        {
			// initInstance must run first so the parameter objects exist before their formatters
			// are assigned below.
			initInstance(initialize);
            _MirrorAngle_deg._MirrorAngle_deg._NumberFormatter = _AngleNumberFormatter;
            _PolygonRotateAngle._PolygonRotateAngle._NumberFormatter = _AngleNumberFormatter;

            // Both angle parameters hold the same formatter object, so this one assignment gives
            // both the degrees unit.
            _AngleNumberFormatter._UnitsMsg = UnitsHelper.GetUnitsMsg(Units.Degrees, UnitsDisplay.Abbreviated);
        }
        public PolygonRegion(PolygonStyle InitialStyle, bool initialize, Size? cameraDimensions_pix_)
            : base(cameraDimensions_pix_)
        {
            initInstance(initialize);
            // The style is set before SetParameterNames, so the repeat and rotate labels use
            // ribbon wording for a Ribbon or Continuous start style.
            _PolygonStyle._PolygonStyle = InitialStyle;
            _MirrorAngle_deg._MirrorAngle_deg._NumberFormatter = _AngleNumberFormatter;
            _PolygonRotateAngle._PolygonRotateAngle._NumberFormatter = _AngleNumberFormatter;

            _AngleNumberFormatter._UnitsMsg = UnitsHelper.GetUnitsMsg(Units.Degrees, UnitsDisplay.Abbreviated);

            SetParameterNames();
        }
        static PolygonRegion()
        {
            // Registers this type with InspectionBase once, before the first instance is made.
            InspectionBase.initStatic(typeof(PolygonRegion));
        }
        /// <summary>
        /// Instance field initializers run before any constructor body, so the formatter already
        /// exists when the constructors use it.
        /// </summary>
        Misc.Text.NumberFormatterWithUnits _AngleNumberFormatter = new Misc.Text.NumberFormatterWithUnits();
        
        /// <summary>
        /// Ribbon and Continuous both get ribbon wording. Every other style, Polygon included, gets
        /// polygon wording. This is called from the constructors and again whenever the ribbon
        /// style changes.
        /// </summary>
        private void SetParameterNames()
        {
            switch (_PolygonStyle._PolygonStyle)
            {
                case PolygonStyle.Ribbon:
                case PolygonStyle.Continuous:
                    _MultiPolygonEnabled.SetDisplayName(Msg.F(Str.Repeat_Ribbons.Option));
                    _PolygonRotateAngle.SetDisplayName(Msg.F(Str.Rotate_Ribbon.Dflt));
                    break;
                default:
                    _MultiPolygonEnabled.SetDisplayName(Msg.F(Str.Repeat_Polygons.Option));
                    _PolygonRotateAngle.SetDisplayName(Msg.F(Str.Rotate_Polygon.Dflt));
                    break;
            }
        }
		#endregion

		#region Boilerplate Info
		public override InspectionClassType _InspectionClassType
		{
			get
			{
                // For example, Continuous reports Ribbon, while Polygon and any other style report
                // Polygon.
                switch (_PolygonStyle._PolygonStyle)
                {
                    case PolygonStyle.Ribbon:
                    case PolygonStyle.Continuous:
                        return InspectionClassType.Ribbon;
                    default:
                        return InspectionClassType.Polygon;
                }
			}
		}
		public override TreeDesignInfo _TreeDesignInfo
		{
			get { return (GetDefaultTreeDesignInfo()); }
		}

		protected override InspectionBase NewInstance()
		{
            return (new PolygonRegion());
		}
		protected override InspectionBase NewInstance(bool init, Size? sensorDimensions_pix_)
		{
            return (new PolygonRegion(init, sensorDimensions_pix_));
		}
		protected override InspectionBase NewInstance(InspectionBase src)
		{
			// The cast throws InvalidCastException if src is not a PolygonRegion.
			PolygonRegion S = (PolygonRegion)src;
			return (new PolygonRegion(S));
		}
		#endregion

		#region Initialization, State Handling

		/// <summary>
		/// Declare any parameter callbacks.  The base class handles the registration process.
		/// </summary>
		protected override void declareCallbacks()
		{
			// These names are the keys used by reRegister below, so each pair must match exactly.
			Callbacks.declare("MultiPolygonEnabled", _MultiPolygonEnabled);
			Callbacks.declare("PolygonStyle", _PolygonStyle);
			Callbacks.declare("RibbonStyle", _RibbonStyle);
			Callbacks.declare("PolygonPoints", _PolygonPoints);
			Callbacks.declare("MirrorPolygonEnabled", _MirrorPolygonEnabled);
		}
		/// <summary>
		/// Register any callbacks for parameters.  Note: the base class will call the DeRegister.
		/// </summary>
		protected override void registerCallbacks()
		{
			Callbacks.reRegister("MultiPolygonEnabled", _MultiPolygonEnabled, Event_MultiPolygon);
			Callbacks.reRegister("PolygonStyle", _PolygonStyle, Event_PolygonStyle);
			Callbacks.reRegister("RibbonStyle", _RibbonStyle, Event_RibbonStyle);
			Callbacks.reRegister("PolygonPoints", _PolygonPoints, Event_PolygonPoints);
			Callbacks.reRegister("MirrorPolygonEnabled", _MirrorPolygonEnabled, Event_MirrorPolygon);
		}

		/// <summary>
		/// If the user modifies the polygon, during the editing state, the use of point arrays to maintain the points, doesn't allow the system to know what plarameter changed.
		/// Therefore we case the editing state as an 'Polygon modified event".  This has been done out of necessity.
		/// </summary>
		private void Event_PolygonPoints(object sender, EventArgs e)
		{
			// Reruns the inspections so that results follow the new shape, then refreshes the
			// changed-state marks in the tree.
			RootEditor.requestReRunInspections();
			RootEditor.refreshAnyHasChangedState(); // Need to refresh when our polygon points or active state changes - the tree needs to hilite us in theme.
		}
		private void Event_MultiPolygon(object sender, EventArgs e)
		{
			// Turning repeat on shows its count and hides mirroring. Turning it off hides the
			// count, and shows mirroring only for non-Polygon styles. For the Polygon style, the
			// mirror option keeps whatever visibility the style event gave it, which is hidden.
			if (_MultiPolygonEnabled._MultiPolygonEnabled)
			{
				_MultiPolygonCount.SetVisible(true);
				_MirrorPolygonEnabled.SetVisible(false);
			}
			else
			{
				_MultiPolygonCount.SetVisible(false);
				if (_PolygonStyle._PolygonStyle != PolygonStyle.Polygon)
				{
					_MirrorPolygonEnabled.SetVisible(true);
				}
			}
		}
		private void Event_MirrorPolygon(object sender, EventArgs e)
		{
			// Only visibility changes here. The repeat flag keeps its value while hidden;
			// Event_PolygonStyle is where it gets cleared.
			if (_MirrorPolygonEnabled._MirrorPolygonEnabled)
			{
				_MirrorAngle_deg.SetVisible(true);
				_MirrorOffset.SetVisible(true);
				_MultiPolygonEnabled.SetVisible(false);
			}
			else
			{
				_MirrorAngle_deg.SetVisible(false);
				_MirrorOffset.SetVisible(false);
				_MultiPolygonEnabled.SetVisible(true);
			}
		}
		private void Event_PolygonStyle(object sender, EventArgs e)
		{
			// Polygon style hides the ribbon options and forces mirroring off, because mirroring
			// is only offered for ribbons. The count then follows the repeat flag.
			if (_PolygonStyle._PolygonStyle == PolygonStyle.Polygon)
			{
				_PolygonRibbonWidth.SetVisible(false);
				_RibbonStyle.SetVisible(false);

				_MirrorPolygonEnabled.SetVisible(false);
				_MirrorPolygonEnabled._MirrorPolygonEnabled = false;
				_MultiPolygonEnabled.SetVisible(true);
				if (_MultiPolygonEnabled._MultiPolygonEnabled)
				{
					_MultiPolygonCount.SetVisible(true);
				}
				else
				{
					_MultiPolygonCount.SetVisible(false);
				}
			}
			else
			{
				_PolygonRibbonWidth.SetVisible(true);
				_RibbonStyle.SetVisible(true);

				if (_MirrorPolygonEnabled._MirrorPolygonEnabled)
				{
					_MultiPolygonEnabled._MultiPolygonEnabled = false;
					_MultiPolygonEnabled.SetVisible(false);
				}
				else
				{
					_MultiPolygonEnabled.SetVisible(true);
				}
				if (_MultiPolygonEnabled._MultiPolygonEnabled)
				{
					_MultiPolygonCount.SetVisible(true);
					_MirrorPolygonEnabled.SetVisible(false);
				}
				else
				{
					_MultiPolygonCount.SetVisible(false);
					_MirrorPolygonEnabled.SetVisible(true);
				}
			}
		}

		private void Event_RibbonStyle(object sender, EventArgs e)
		{
			// The ribbon style drives the polygon style only when the shape is already a ribbon.
			// Continuous maps to Continuous, and any other ribbon style maps to Ribbon. A Polygon
			// style is left alone.
			if (_PolygonStyle._PolygonStyle != PolygonStyle.Polygon)
			{
				switch (_RibbonStyle._RibbonStyle)
				{
					case RibbonStyle.Continuous:
						_PolygonStyle._PolygonStyle = PolygonStyle.Continuous; 
						break;
					default:
						_PolygonStyle._PolygonStyle = PolygonStyle.Ribbon;
						break;
				}
			}
            // Runs even when the style did not change, so the labels always match the current
            // style.
            SetParameterNames();
		}
		/// <summary>
		/// Override this to ensure all parameters are correctly initialized.
		/// </summary>
		protected override void verifyInitialization()
		{
			base.verifyInitialization();
		}
		protected override void ensureVerify()
		{
			// This is a virtual call, so it reaches the most-derived verifyInitialization
			// override.
			this.verifyInitialization();
		}

		public override void handleSerializationState(SerializationHandler.State state)
		{
			base.handleSerializationState(state);
			if (state == SerializationHandler.State.PostDeserialization)
			{
				// Overwrites any loaded ribbon style so that it agrees with the polygon style:
				// Continuous gives Continuous, and every other style, Polygon included, gives Gap.
				// Callbacks are set up only after this, so the assignment fires no handler.
				_RibbonStyle._RibbonStyle = _PolygonStyle._PolygonStyle == PolygonStyle.Continuous ? RibbonStyle.Continuous : RibbonStyle.Gap;
				setupCallbacks();
			}
		}
		#endregion

		#region Inspection State Routines

		public override bool RegionUsingMultipleRegions()
		{
			// The repeat flag alone decides whether this region counts as using multiple regions.
			return _MultiPolygonEnabled._MultiPolygonEnabled;
		}

		#endregion

		#region Transmit to State processor (IPC)

        #region Transmit Unique Lib Items

		protected override unsafe bool TransmitSetup_(SensorID sensorID, InspectionMessageModifiers Modifier)
		{
			// Nothing below sets this to false, so the method returns true.
			bool RetVal = true;
			PolygonRegionUpdate PolygonSetup = new PolygonRegionUpdate();
			PolygonSetup.BaseData.InspectionID = (int)_UniqueID;
			PolygonSetup.BaseData.Modifier = Modifier;
			PolygonSetup.BaseData.InspectionType = InspectionTypeDef.Region_Polygon;
			PolygonSetup.Data.BaseParams = GetBaseParams();

			#region Transmit Setup
			// The element count is the list count. The loop fills indexes 0 to Count-1 in the same
			// order.
			PolygonSetup.Data.Polygon.ElementCount = _PolygonPoints._PolygonPoints.Count;
			int i = 0;
			foreach (P_Point Point in _PolygonPoints._PolygonPoints)
			{
				PolygonSetup.Data.Polygon.XOffsets[i] = Point.X;
				PolygonSetup.Data.Polygon.YOffsets[i] = Point.Y;
				++i;
			}
			PolygonSetup.Data.Style = _PolygonStyle._PolygonStyle;
			PolygonSetup.Data.RibbonWidth = _PolygonRibbonWidth._Value;

			PolygonSetup.Data.RibbonOffset = 0; // This isn't used, unless we support POLY_DRAW_STYLE_RIBBON_RIBBON
			PolygonSetup.Data.MultiPolygonEnabled = _MultiPolygonEnabled._MultiPolygonEnabled;
			PolygonSetup.Data.MultiPolygonCount =  _MultiPolygonCount._Value;
			PolygonSetup.Data.MirrorPolygonEnabled = _MirrorPolygonEnabled._MirrorPolygonEnabled;
			PolygonSetup.Data.MirrorAngle = _MirrorAngle_deg._Value;
			PolygonSetup.Data.MirrorOffset = _MirrorOffset._Value;
			PolygonSetup.Data.PerimeterType = _PerimeterType._PerimeterType;
			#endregion

            InspectionManager m = InspectionManager.Instance();
            // The extraction method and vector count come from the InspectionManager singleton,
            // keyed by this inspection's ID and by the instance itself.
            PolygonSetup.Data.RegionExtractMethod = m.GetExtractionsNeeded(_UniqueID);

            var vectorReqs = m.GetVectorSamplingRequirements(this);
            PolygonSetup.Data.VectorCount = vectorReqs.VectorCount;

            PolygonSetup.Data.InlineEnhancements.ElementCount = _InlineEnhancements.Count;
            // i is reused from the point loop and must be reset before filling the enhancement
            // array.
            i = 0;
            foreach (int item in _InlineEnhancements)
            {
                PolygonSetup.Data.InlineEnhancements.Elements[i] = item;
                i++;
            }

			// PolygonSetup is a local struct, so the pointer is only valid for the duration of
			// this call.
			TransmitSetup_Final(sensorID, Modifier, (IntPtr)(&PolygonSetup), PolygonSetup.GetType());

			// Send the display styles to the driver.
			if (Modifier == InspectionMessageModifiers.Run)
			{
				// Display styles are sent only with a Run message, not with other modifiers.
				UpdatePaintStyles();
			}
			return (RetVal);
		}

		private unsafe void UpdatePaintStyles()
		{
			PaintStylesUpdate PaintStylesReport;
			PaintStylesReport = new PaintStylesUpdate();
			PaintStylesReport.RoutingData = new RemoteClassLib.InspectionEditCommands.InspectionTargetBaseData();
			// The routing header is given the marshalled size of the whole message. RoutingData is
			// the first field of this sequentially laid-out struct, so its address, passed at the
			// end, is also the start of the message.
			PaintStylesReport.RoutingData.Initialize(RemoteClassLib.InspectionEditCommands.InspectionTargetBaseData.Types.Inspection, this._UniqueID.ID, -1, System.Runtime.InteropServices.Marshal.SizeOf(PaintStylesReport));

			InspectionManagerLib.Results.BaseAppearance app = InspectionManagerLib.Results.InspectionAppearance.GetBaseAppearance(this._CameraDimensions_pix);
			// The outline is light slate gray and uses the appearance line width, which is 25 with
			// the current defaults.
			PaintStylesReport.StyleData.BaseStyle = new StyleBase(Color.LightSlateGray, app.LineWidth);	// This is the outline.
			PaintStylesReport.StyleData.Fixture = app.Fixture;
			PaintStylesReport.StyleData.ContourLines = LineStyle.InheritedStyle;
			// Colors are sent as int color refs, which is why the PaintStyles fields are ints.
			PaintStylesReport.StyleData.ColorGood = Misc.Colors.ColorHelper.ToColorRef(app.ColorGood);
			PaintStylesReport.StyleData.ColorWarning = Misc.Colors.ColorHelper.ToColorRef(app.ColorWarning);
			PaintStylesReport.StyleData.ColorError = Misc.Colors.ColorHelper.ToColorRef(app.ColorError);

			RemoteClassLib.InspectionEditCommands.Instance().SetDisplayStyle(&PaintStylesReport.RoutingData);
		}
		/// <summary>
		/// Mirrors the style layout carried in the display message, so the field order forms part
		/// of the marshalled layout.
		/// </summary>
		internal struct PaintStyles
		{
            public StyleBase BaseStyle;
			public LineStyle ContourLines;
			public FixtureStyle Fixture;
			public int ColorGood;
			public int ColorWarning;
			public int ColorError;
		}
		unsafe struct PaintStylesUpdate
		{	// We are avoiding IInspectionUpdate, because this is a streamlined motion message.
			public RemoteClassLib.InspectionEditCommands.InspectionTargetBaseData RoutingData;
			public PaintStyles StyleData;
		}
        #endregion
		#endregion
	}
	#endregion

	#region Polygon Region - Simple Specialization for ISILD - Only allows for Polygon Ribbon
	/// <summary>
	/// This class is just a specialized Polygon Region for the ISILD style machines.
	/// Which only allow for Polygon Ribbon based inspections.
	/// </summary>
	public class RibbonRegion : PolygonRegion
    {
		#region Inspection Specific Parameters
		// Note - No new params are created here
		#endregion

		#region Constructors/Destructors
		public RibbonRegion() : this(false, null) {}
		// A copy constructor. 
		/// <summary>
		/// This is the copy constructor for the Ribbon Region.
		/// </summary>
		public RibbonRegion(RibbonRegion Source) : base(Source)
		{}
		/// <summary>
		/// Passes straight to the PolygonRegion constructor without setting a style, so the style
		/// is whatever initInstance leaves.
		/// </summary>
		public RibbonRegion(bool initialize, Size? cameraDimensions_pix_)
            : base(initialize, cameraDimensions_pix_)
        {}
		static RibbonRegion()
		{
			// Registers the subclass separately from PolygonRegion.
			InspectionBase.initStatic(typeof(RibbonRegion));
		}
		#endregion

		#region Boilerplate Info
		public override InspectionClassType _InspectionClassType
		{
			get
			{
				// Always Ribbon, whatever the current polygon style.
				return (InspectionClassType.Ribbon);
			}
		}
		public override TreeDesignInfo _TreeDesignInfo
		{
			get { return (GetDefaultTreeDesignInfo()); }
		}

		protected override InspectionBase NewInstance()
		{
			return (new RibbonRegion());
		}
		protected override InspectionBase NewInstance(bool init, Size? sensorDimensions_pix_)
		{
			return (new RibbonRegion(init, sensorDimensions_pix_));
		}
		protected override InspectionBase NewInstance(InspectionBase src)
		{
			// As with PolygonRegion, the cast throws if src is a different type.
			RibbonRegion S = (RibbonRegion)src;
			return (new RibbonRegion(S));
		}
		#endregion

		#region Initialization, State Handling

		/// <summary>
		/// Calls the PolygonRegion version, which sets up callbacks again after loading, and
		/// then rebuilds the ribbon style from the polygon style.
		/// </summary>
		public override void handleSerializationState(SerializationHandler.State state)
		{
			base.handleSerializationState(state);
			if (state == SerializationHandler.State.PostDeserialization)
			{
                _RibbonStyle._RibbonStyle = _PolygonStyle._PolygonStyle == PolygonStyle.Continuous ? RibbonStyle.Continuous : RibbonStyle.Gap;
			}
		}
		#endregion
	}
	#endregion
}
