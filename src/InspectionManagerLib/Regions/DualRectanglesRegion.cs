using Misc.GUI.InspectionDisplayStyles;
using System;
using System.ComponentModel;
using Misc.Attributes;
using Misc.Colors;
using Misc.Intellispec;
using Misc.Serialization;
using Misc.Text;
using ParameterLib;
using ParameterLibrary;
using PSerialization.Attributes;

using Selmerix.Localization;
using RemoteClassLib;
using static RemoteClassLib.InspectionEditCommands;
using static RemoteClassLib.InspectionUpdateCommands;
using System.Drawing;
using System.Runtime.InteropServices;
using InspectionManagerLib.Results;

namespace InspectionManagerLib.Regions
{
    /// <summary>
    /// Performs rectangles based analysis on a pair of rectangular regions
    /// </summary>
    public class DualRectanglesRegion : RegionsBase
    {

        /// <summary>
        /// Shared by both rectangles' angle controls, so one units label set in SetupDependencies
        /// applies to both regions.
        /// </summary>
        private readonly NumberFormatterWithUnits _AngleNumberFormatter = new NumberFormatterWithUnits();

        /// <summary>
        /// Used by Intellispec to determine which camera(s) should be used by the inspection
        /// </summary>
        [LocalizedCategory(3253, 1, "@Settings", new object[] { })]
        public ParameterLibrary.PAR_MeasurementRegions _MeasurementRegions { get; set;}


        /// <summary>
        /// User Control: Represents the processing ROI (red rectangle)
        /// </summary>
        [LocalizedCategory(1368, 0, "@Region 1", new object[] { })]
        public PAR_RibbonRectangle _Region1 { get; set; }

        /// <summary>
        /// User Control: Represents the processing ROI for the second camera (red rectangle)
        /// Note: only visible if both cameras are used
        /// </summary>
        [LocalizedCategory(1369, 0, "@Region 2", new object[] { })]
        public PAR_RibbonRectangle _Region2 { get; set; }


        public ParameterLibrary.PAR_DR_MoveLockModeVertical _VerticalLockMode { get; set; }

        /// <summary>
        /// User Control: Selects the Settable Axis
        /// </summary>
        public ParameterLibrary.PAR_DR_MoveLockModeHorizontal _HorizontalLockMode { get; set; }

        /// <summary>
        /// User Control: Determines whether the motion is linked between the two cameras
        /// </summary>
        public ParameterLibrary.PAR_DR_SizeLockMode _SizeLockMode { get; set; }

        /// <summary>
        /// User Control: Region 1 (First Camera) Search Direction
        /// </summary>
        [Browsable(false)]
        [LocalizedCategory(1368, 0, "@Region 1", new object[] { })]
        public PAR_FH_SearchDirection _R1SearchDirection { get; set; }

        /// <summary>
        /// User Control: Region 2 (Second Camera) Search Direction
        /// Note: Only visible if multiple regions are used
        /// </summary>
        [LocalizedCategory(1369, 0, "@Region 2", new object[] { })]
        [Browsable(false)]
        public PAR_FH_SearchDirection _R2SearchDirection { get; set; }

        /// <summary>
        /// See <see cref="TreeDesignInfo"/>.
        /// </summary>
        public override TreeDesignInfo _TreeDesignInfo { get { return GetDefaultTreeDesignInfo(); } }

        /// <summary>
        /// See <see cref="InspectionClassType"/>.
        /// </summary>
        public override InspectionClassType _InspectionClassType { get { return InspectionClassType.DualRectanglesRegion; } }

        #region Constructor

        /// <summary>
        /// Constructor for DualRectanglesRegion
        /// </summary>
        public DualRectanglesRegion()
            : this(initialize: false, cameraDimensions_pix_: null)
        {
            
        }

        /// <summary>
        /// Constructor for DualRectanglesRegion with add parameters for initilization and camera dimensions
        /// </summary>
        /// <param name="initialize">bool: Used by InspectionManager_Instance to initialize or note</param>
        /// <param name="cameraDimensions_pix_">CamerDimensions</param>

        public DualRectanglesRegion(bool initialize, Size? cameraDimensions_pix_)
            : base(cameraDimensions_pix_)
        {
            //setup a callback manager
            initInstance(initialize);

            // Only a freshly initialized region gets default geometry; copies and deserialized
            // instances keep their stored values.
            if (initialize)
            {
                // Region 2 starts as a horizontal segment from (50,-25) to (150,-25), 100 long and
                // 50 wide, so it does not sit on the base defaults of region 1.
                _Region2._EndPoint1X = 50;
                _Region2._EndPoint1Y = -25;
                _Region2._EndPoint2X = 150;
                _Region2._EndPoint2Y = -25;
                _Region2._Width = 50;
            }
        }

        #endregion Constructor

        /// <summary>
        /// POD constructor
        /// </summary>
        public DualRectanglesRegion(DualRectanglesRegion Source)
            : base(Source)
        {
            //setup a callback manager
            initCopy(Source);
        }
        /// <summary>
        /// Method called after the constructor to finish setup of the object
        /// </summary>
        public override void SetupDependencies()
        {
            // Base setup runs first; the region parameters it prepares are then given the degree
            // formatter.
            base.SetupDependencies();
            // handling angle setting in our NumberFormatter object
            _AngleNumberFormatter._UnitsMsg = UnitsHelper.GetUnitsMsg(Units.Degrees,
                UnitsDisplay.LongName);

            // assign the OUR NumberFormatter object to the _RegionAngle of the _RibbonRectangle._RegionAngle objects
            _Region1._RibbonRectangle._RegionAngle._NumberFormatter = _AngleNumberFormatter;
            // Both regions reference the same formatter instance, so changing its units message
            // changes both displays.
            _Region2._RibbonRectangle._RegionAngle._NumberFormatter = _AngleNumberFormatter;
        }

        #region InspectionBase_Overrides

        /// <summary>
        /// Factory method for an empty object. 
        /// </summary>
        /// <returns></returns>
        protected override InspectionBase NewInstance()
        {
            return new DualRectanglesRegion();
        }

        /// <summary>
        /// Factory method for an empty object of the same type with more options. 
        /// </summary>
        /// <returns></returns>
        /// <param name="init">True to initialize with default data.</param>
        /// <param name="sensorDimensions_pix_"></param>
        protected override InspectionBase NewInstance(bool init
            , Size? sensorDimensions_pix_)
        {
            return new DualRectanglesRegion(init, sensorDimensions_pix_);
        }

        /// <summary>
        /// The cast throws if src is not a DualRectanglesRegion, so callers must pass an instance
        /// of this exact type.
        /// </summary>
        protected override InspectionBase NewInstance(InspectionBase src)
        {
            return new DualRectanglesRegion((DualRectanglesRegion)src);
        }

        /// <summary>
        /// Registers this type with the base static machinery once, before any instance is created.
        /// </summary>
        static DualRectanglesRegion()
        {
            initStatic(typeof(DualRectanglesRegion));
        }

        #endregion InspectionBase_Overrides

        #region Callbacks

        /// <summary>
        /// Callback names declared here must match the names re-registered below, or the handlers
        /// are not attached.
        /// </summary>
        protected override void declareCallbacks()
        {
            Callbacks.declare("MeasurementRegions", _MeasurementRegions);

            Callbacks.declare("R1SearchDirection", _R1SearchDirection);
            Callbacks.declare("R2SearchDirection", _R2SearchDirection);

        }

        protected override void registerCallbacks()
        {
            // reRegister rather than register, because setupCallbacks runs again after
            // deserialization and must not attach handlers twice.
            Callbacks.reRegister("MeasurementRegions", _MeasurementRegions, Event_MeasurementRegions);

            Callbacks.reRegister("R1SearchDirection", _R1SearchDirection, Event_R1SearchDirection);
            Callbacks.reRegister("R2SearchDirection", _R2SearchDirection, Event_R2SearchDirection);

        }

        /// <summary>
        /// Callback handler for the measurement regions selection
        /// </summary>
        private void Event_MeasurementRegions(object sender, EventArgs e)
        {
            // Any value other than MultipleRegionsMeasured, including unknown ones, is treated as
            // single region.
            bool multipleRegionsUsed = false;

            switch (_MeasurementRegions._MeasurementRegions)
            {
                case MeasurementRegions.MultipleRegionsMeasured:
                    multipleRegionsUsed = true;
                    break;
                case MeasurementRegions.FirstRegionMeasured:
                default:
                    multipleRegionsUsed = false;
                    break;
            }

            // Region 2 and every lock mode only matter when two regions are measured, so they are
            // shown and hidden together.
            _Region2.SetVisible(multipleRegionsUsed);

            _VerticalLockMode.SetVisible(multipleRegionsUsed);  
            _HorizontalLockMode.SetVisible(multipleRegionsUsed);


            _SizeLockMode.SetVisible(multipleRegionsUsed);
        }

        /// <summary>
        /// Callback handler for region search direction
        /// </summary>
        private void Event_R1SearchDirection(object sender, EventArgs e)
        {
            //send the Search direction to the camera
            InspectionManager IM = InspectionManager.Instance(); //use Remote class
            // Index 0 selects region 1 on the remote side; region 2 uses index 1, matching
            // GetRegionSearchDirection.
            IM.SetRegionSearchDirection(_UniqueID,             //inspection this relates to
                _R1SearchDirection._FillSearchDirection,   //search direction
                0);                                             //this is the R1 search direction

            //NOTE: The next callback will be called when the camera responds
        }

        /// <summary>
        /// Callback handler for region search direction
        /// </summary>
        private void Event_R2SearchDirection(object sender, EventArgs e)
        {
            //send the Search direction to the camera
            InspectionManager IM = InspectionManager.Instance(); //use Remote class
            IM.SetRegionSearchDirection(_UniqueID,             //inspection this relates to
                _R2SearchDirection._FillSearchDirection,     //search direction
                1);                                             //this is the R2 search direction

            //NOTE: The next callback will be called when the camera responds
        }

        #endregion Callbacks


        protected override void verifyInitialization()
        {
            base.verifyInitialization();
        }

        /// <summary>
        /// Verify the current state is consistent
        /// </summary>
        protected override void ensureVerify()
        {
            // Subclasses skip this check, so verifyInitialization here runs only for the exact
            // DualRectanglesRegion type.
            if (this.GetType() != typeof(DualRectanglesRegion))
            {
                return;
            }

            verifyInitialization();
        }

        /// <summary>
        /// Callback that allows for Serialization handling
        /// </summary>
        public override void handleSerializationState(SerializationHandler.State state)
        {
            //always call base
            base.handleSerializationState(state);

            // Callbacks are wired only once deserialization is complete, because the parameter
            // objects are replaced while it runs.
            if (state == SerializationHandler.State.completed)
            {
                setupCallbacks();
            }
        }

        /// <summary>
        /// Index 0 returns region 1; every other index, including negative or out-of-range values,
        /// returns region 2.
        /// </summary>
        public override RemoteClassLib.InspectionUpdateCommands.RegionSearchDirection GetRegionSearchDirection(int RegionIndex)
        {
            RegionSearchDirection rval;

            if (RegionIndex == 0)
            {
                rval = _R1SearchDirection._FillSearchDirection;
            }
            else
            {
                rval = _R2SearchDirection._FillSearchDirection;
            }

            return rval;
        }

        /// <summary>
        /// Returns whether we are using multiple regions
        /// Overridden for DRR
        /// </summary>
        /// <returns>whether we are using multiple regions</returns>
        public override bool RegionUsingMultipleRegions()
        {
            bool returnVal = false;

            // Must follow the same mapping as Event_MeasurementRegions so the editor's visibility
            // agrees with the reported region count.
            switch (_MeasurementRegions._MeasurementRegions)
            {
                case MeasurementRegions.MultipleRegionsMeasured:
                    returnVal = true;
                    break;
                case MeasurementRegions.FirstRegionMeasured:
                default:
                    returnVal = false;
                    break;
            }

            return returnVal;
        }

        /// <summary>
        /// Transmits the initial setup of this region to the remote machine
        /// 
        /// </summary>
        protected unsafe override bool TransmitSetup_(SensorID sensorID,
            InspectionMessageModifiers Modifier)
        {
            // Always true; a failed transmit is not reported through this value.
            bool sent = true;

            // declare the inspection setup packet
            DualRectanglesRegionUpdate inspectionSetup = default(DualRectanglesRegionUpdate);


            // Region 2 geometry is sent even in single-region mode; RegionsToUse tells the machine
            // whether to use it.
            inspectionSetup.BaseData.InspectionID = (int)_UniqueID;
            inspectionSetup.BaseData.Modifier = Modifier;

            inspectionSetup.BaseData.InspectionType = RemoteClassLib.InspectionUpdateCommands.InspectionTypeDef.DualRainbow_Inspection;

            inspectionSetup.Data.BaseParams = GetBaseParams();
            inspectionSetup.Data.RegionsToUse = _MeasurementRegions._MeasurementRegions;

            //populate the Region (Rectangle) - # 1
            inspectionSetup.Data.Region1._EndPoint1X = _Region1._EndPoint1X;
            inspectionSetup.Data.Region1._EndPoint1Y = _Region1._EndPoint1Y;
            inspectionSetup.Data.Region1._EndPoint2X = _Region1._EndPoint2X;
            inspectionSetup.Data.Region1._EndPoint2Y = _Region1._EndPoint2Y;
            inspectionSetup.Data.Region1._Width = _Region1._Width;

            //populate the Region (Rectangle) - # 2
            inspectionSetup.Data.Region2._EndPoint1X = _Region2._EndPoint1X;
            inspectionSetup.Data.Region2._EndPoint1Y = _Region2._EndPoint1Y;
            inspectionSetup.Data.Region2._EndPoint2X = _Region2._EndPoint2X;
            inspectionSetup.Data.Region2._EndPoint2Y = _Region2._EndPoint2Y;
            inspectionSetup.Data.Region2._Width = _Region2._Width;

            InspectionManager IM = InspectionManager.Instance();
            //get the optional enhancements
            inspectionSetup.Data.RegionExtractMethod = IM.GetExtractionsNeeded(_UniqueID);

            //get the options enhancements for inline analysis
            inspectionSetup.Data.InlineEnhancements.ElementCount = _InlineEnhancements.Count;

            // Elements must have room for _InlineEnhancements.Count entries; the loop writes one
            // slot per enhancement in list order.
            int i = 0; //temp counter for our enhancements
            foreach (int enhancr in _InlineEnhancements)
            {
                inspectionSetup.Data.InlineEnhancements.Elements[i] = enhancr;
                ++i;
            }

            // Passes the address of the stack struct, so it must stay fully populated before this
            // call and is only valid during it.
            TransmitSetup_Final(sensorID, Modifier, (IntPtr)(&inspectionSetup), inspectionSetup.GetType());

            //send the sizing styles for this inspection
            if (Modifier == InspectionMessageModifiers.Inspection_Insert)
            {
                // Display styles are sent only when the inspection is inserted, not on later
                // updates.
                UpdatePaintStyles();
            }

            return sent;
        }

        /// <summary>
        /// Transmits the configuration information on how this inspection should be displayed.
        /// </summary>
        unsafe private void UpdatePaintStyles()
        {
            PaintStylesUpdate psu;
            psu = new PaintStylesUpdate();


            //set the necessary routing information
            psu.RoutingData = new InspectionTargetBaseData();
            // Routing size is the marshalled size of the whole update, so it must be computed
            // after the struct layout is final.
            psu.RoutingData.Initialize(
                InspectionTargetBaseData.Types.Inspection,
                _UniqueID.ID,
                -1,
                System.Runtime.InteropServices.Marshal.SizeOf(psu));

            InspectionManagerLib.Results.BaseAppearance defAppearance =
                InspectionAppearance.GetBaseAppearance(_CameraDimensions_pix);

            // Base outline is always LightSlateGray; line width comes from the appearance for this
            // camera size.
            psu.StyleData.BaseStyle = new StyleBase(System.Drawing.Color.LightSlateGray, defAppearance.LineWidth);
            psu.StyleData.Fixture = defAppearance.Fixture;
            psu.StyleData.ContourLines = LineStyle.InheritedStyle;
            psu.StyleData.ColorGood = defAppearance.ColorGood.ToColorRef();
            psu.StyleData.ColorWarning = defAppearance.ColorWarning.ToColorRef();
            psu.StyleData.ColorError = defAppearance.ColorError.ToColorRef();

            // The routing header is the first field, so its address is also the address of the
            // whole update block.
            RemoteClassLib.InspectionEditCommands.Instance().SetDisplayStyle(&psu.RoutingData);
        }


        /// <summary>
        /// Sequential layout keeps field order for marshalling; reordering these fields changes
        /// what the machine reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct PaintStyles
        {
            public StyleBase BaseStyle;

            /// <summary> Styles for the contour lines </summary>
            public LineStyle ContourLines;

            /// <summary> Styles for the fixture </summary>
            public FixtureStyle Fixture;

            public int ColorGood;
            public int ColorWarning;
            public int ColorError;
        }


        /// <summary>
        /// RoutingData must stay the first field, because SetDisplayStyle receives its address as
        /// the start of the update.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct PaintStylesUpdate
        {
            public InspectionTargetBaseData RoutingData;
            public PaintStyles StyleData;
        };
    }
}
