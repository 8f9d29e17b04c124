/*
 * Models a ring-shaped inspection region given by a center, an inner radius and a thickness, which
 * may be repeated or cut into arc segments. Its parameters are exposed for editing, and the
 * ArcsEnabled callback shows or hides the arc settings. TransmitSetup_ copies every parameter into
 * a fixed-layout CircleInspectionUpdate struct and hands its address to TransmitSetup_Final. When
 * the modifier is NewRecreate, UpdatePaintStyles then sends a second struct with display colors,
 * addressed to the same remote inspection ID.
 */
using System;

using System.Runtime.InteropServices;
using System.Drawing;

using System.ComponentModel;

using ParameterLib;
using ParameterLibrary;

using LimitsLib.Constraints2;
using RemoteClassLib;
using InspectionManagerLib.Results;
using Misc.Serialization;
using Misc.Text;
using Misc.Colors;
using Misc.Intellispec;
using Misc.GUI.InspectionDisplayStyles;

namespace InspectionManagerLib.Regions
{
    public class RingRegion:
        RegionsBase
    {
        /// <summary>
        /// Supplies the center X/Y, inner radius and thickness that TransmitSetup_ writes into the
        /// InnerCircle and Thickness fields.
        /// </summary>
        [Category   ("@Ring Region")]
        public PAR_Ring _Ring { get; set; }

        /// <summary>
        /// Specifies the number of times an arc region is to be repeated. 
        /// The arc region is dividend into multiple regions, with the total
        /// angular extent is defined by
        /// <see cref="_ArcStart_deg"/> and <see cref="_ArcStop_deg"/>
        /// </summary>
        [Category   ("@Ring Region")]
        public PAR_RegionRepeatCount _RegionRepeatCount { get; set; }

        /// <summary>
        /// Drives Event_ArcRegion, which shows or hides the arc parameters, and lets the segment
        /// count matter in RegionUsingMultipleRegions.
        /// </summary>
        [Category   ("@Ring Region")]
        public PAR_ArcsEnabled _ArcsEnabled { get; set; }

        [Category   ("@Ring Region")]
        public PAR_Arc_StartAngle_deg _ArcStart_deg { get; set; }
        

        [Category   ("@Ring Region")]
        public PAR_Arc_StopAngle_deg _ArcStop_deg { get; set; }
        

        [Category   ("@Ring Region")]
        public PAR_ArcSegmentCount _ArcSegmentCount { get; set; }
        

        [Category   ("@Ring Region")]
        public PAR_AlignMode _AlignMode { get; set; }
        

        [Category   ("@Ring Region")]
        public PAR_PerimeterType _PerimeterType { get; set; }

        /// <summary>
        /// One formatter instance is assigned to both the start and stop angle parameters, so its
        /// per-pixel units message applies to both.
        /// </summary>
        NumberFormatterWithUnits _AngleNumberFormatter = new NumberFormatterWithUnits();
          
        /// <summary>
        /// Delegates with Initialize false and no camera dimensions.
        /// </summary>
        public RingRegion():
            this (false, null)
        {
        }

        /// <summary>
        /// Builds its own formatter from the source's instead of sharing it, then copies the
        /// remaining state through initCopy.
        /// </summary>
        public RingRegion(RingRegion Source):
            base (Source)
        {
            _AngleNumberFormatter = new NumberFormatterWithUnits(Source._AngleNumberFormatter);
            initCopy(Source);
        }


        public RingRegion(bool Initialize, Size ? cameraDimensions_pix_) :
        base(cameraDimensions_pix_)
        {
         
            // Must run before the following lines, which dereference the repeat-count and angle
            // parameters.
            initInstance (Initialize);
            // The repeat count is hidden in the editor whatever Initialize is, although it is
            // still transmitted and still checked in RegionUsingMultipleRegions.
            _RegionRepeatCount.SetVisible(false);
            _ArcStart_deg._StartAngle_deg._NumberFormatter = _AngleNumberFormatter; 
            _ArcStop_deg._StopAngle_deg._NumberFormatter = _AngleNumberFormatter;
            _AngleNumberFormatter._UnitsMsg = UnitsHelper.GetUnitsMsg(
                 Units.PerPixel,
                 UnitsDisplay.Original) ;

        }
        static RingRegion() 
        {
            // Runs once for the type before its first use.
            initStatic(typeof(RingRegion));
        }

        ////////////////////InspectionBase/////////////////////////////////
        public override InspectionClassType _InspectionClassType
        {
            get
            {
                return InspectionClassType.Ring;
            }

        }

        public override TreeDesignInfo _TreeDesignInfo
        {
            get
            {
                return GetDefaultTreeDesignInfo();
            }
        }
               

        protected override InspectionBase NewInstance()
        {
            return new RingRegion();
        }

        protected override InspectionBase NewInstance
            (bool init,
            System.Nullable<System.Drawing.Size> sensorDimensions_pix_)
        {
            return new RingRegion(init, sensorDimensions_pix_);
        
        }

        protected override InspectionBase NewInstance(InspectionBase src)
        {
            return new RingRegion((RingRegion)src);
        }

        protected override void declareCallbacks()
        {
            // declareCallbacks names the ArcsEnabled callback, and registerCallbacks below binds
            // it to Event_ArcRegion.
            Callbacks.declare("ArcsEnabled", _ArcsEnabled);
    
        }

        protected override void registerCallbacks()
        {
            Callbacks.reRegister("ArcsEnabled", _ArcsEnabled, Event_ArcRegion);


        }

        /// <summary>
        /// Toggles start angle, stop angle, align mode and segment count together from the current
        /// ArcsEnabled value, so the four are always shown or hidden as a group.
        /// </summary>
        private void Event_ArcRegion(object sender, EventArgs e)
        {
            if (_ArcsEnabled._ArcsEnabled)
            {
                _ArcStart_deg.SetVisible(true);
                _ArcStop_deg.SetVisible(true);
                _AlignMode.SetVisible(true);
                _ArcSegmentCount.SetVisible(true);
            }
            else
            {
                _ArcStart_deg.SetVisible(false);
                _ArcStop_deg.SetVisible(false);
                _AlignMode.SetVisible(false);
                _ArcSegmentCount.SetVisible(false);  
            }
        }

        protected override void verifyInitialization()
        {
            base.verifyInitialization();
        }

        protected override void ensureVerify()
        {
            verifyInitialization();
           
        }

        /// <summary>
        /// Only AfterDeserialization gets extra work here: setupCallbacks runs once the object is
        /// loaded. Every other state is handled by the base alone.
        /// </summary>
        public override void handleSerializationState(SerializationHandler.State state)
        {
            base.handleSerializationState(state);
            switch (state)
            {
                case SerializationHandler.State.AfterDeserialization:
                    setupCallbacks();
                    break;
            }

        }

        /// <summary>
        /// Example: repeat count 1, arcs enabled with 4 segments gives true, while repeat count 1
        /// with arcs disabled and 4 segments gives false, because the segment count only counts
        /// when arcs are on.
        /// </summary>
        public override bool RegionUsingMultipleRegions()
        {
            bool ret = false;
            if (_RegionRepeatCount._Value > 1 || (_ArcsEnabled._ArcsEnabled && _ArcSegmentCount._Value > 1))
            {
                ret = true;

            }
            
            
            return ret;

        }

        protected override unsafe bool TransmitSetup_(
            SensorID sensorID, 
            RemoteClassLib.InspectionUpdateCommands.InspectionMessageModifiers Modifier)
        {
            bool ret = true;
            int i; 
            RemoteClassLib.InspectionUpdateCommands.CircleInspectionUpdate dataINN =
                new RemoteClassLib.InspectionUpdateCommands.CircleInspectionUpdate();
            
            //Setup the data header 
            dataINN.BaseData.InspectionID = (int)_UniqueID;
            dataINN.BaseData.Modifier = Modifier;

            // The message is tagged VI_ARC_REGION whether or not arcs are enabled.
            dataINN.BaseData.InspectionType = RemoteClassLib.InspectionUpdateCommands.InspectionTypeDef.VI_ARC_REGION;

            //Transfer the base parameters over
            dataINN.Data.BaseParams = GetBaseParams();
            
            //Transfer the data we care about over.  
            int Xctr = _Ring._XValue;
            int Yctr = _Ring._YValue;
            int innerRadiusRing = _Ring._InnerRadiusValue;
            int tickness = _Ring._ThicknessValue;

            dataINN.Data.InnerCircle.CenterX = Xctr;
            dataINN.Data.InnerCircle.CenterY = Yctr;
            dataINN.Data.InnerCircle.Radius = innerRadiusRing;

            dataINN.Data.Thickness = tickness;

            dataINN.Data.RegionRepeatCount = _RegionRepeatCount._Value;
            // The boolean is sent as the integer 1 or 0, and the angles and segment count below
            // are sent even when arcs are disabled.
            dataINN.Data.ArcsEnabled = _ArcsEnabled._ArcsEnabled ? 1 : 0;
            dataINN.Data.ArcStartAngle = _ArcStart_deg._Value;
            dataINN.Data.ArcStopAngle = _ArcStop_deg._Value;
            dataINN.Data.ArcSegmentCount = _ArcSegmentCount._Value;
            dataINN.Data.AlignMode = _AlignMode._AlignMode;
            dataINN.Data.PerimeterType = _PerimeterType._PerimeterType;
            // Extraction methods and vector sampling come from the InspectionManager singleton on
            // every transmit, so they reflect its state at send time.
            InspectionManager im = InspectionManager.Instance() ;
            dataINN.Data.RegionExtractMethod =        
                im.GetExtractionsNeeded(_UniqueID) ;
            VectorSampling vs = im.GetVectorSamplingRequirements(this) ;
            dataINN.Data.VectorCount = vs.VectorCount ;
            dataINN.Data.VectorElementCount = vs.VectorElementCount ;


            // ElementCount is set first, then the fixed buffer is filled through a pointer to its
            // first element, in the collection's enumeration order.
            dataINN.Data.InlineEnhancements.ElementCount = _InlineEnhancements.Count;
            i = 0;
            foreach (int enhance in _InlineEnhancements)
            {
                (&dataINN.Data.InlineEnhancements.Elements.FixedElementField)[i] = enhance;
                ++i;
            }

            // Passes the address of the local struct along with its type, and the pointer is only
            // meaningful while this call runs.
            TransmitSetup_Final(
                sensorID,
                Modifier,
                new IntPtr(&dataINN),
                dataINN.GetType());

            // Paint styles go out only when the inspection is recreated; other modifiers resend
            // geometry alone.
            if (Modifier == RemoteClassLib.InspectionUpdateCommands.InspectionMessageModifiers.NewRecreate)
                UpdatePaintStyles () ;

            return ret;
        }

        /// <summary>
        /// The routing header targets this inspection's remote ID with object ID -1, and its size
        /// field is the Marshal size of the whole PaintStylesUpdate, not just the header.
        /// </summary>
        unsafe void UpdatePaintStyles()
        {
            PaintStylesUpdate paintStyleout = new PaintStylesUpdate();
            paintStyleout.RoutingData = new RemoteClassLib.InspectionEditCommands.InspectionTargetBaseData ();
            paintStyleout.RoutingData.Initialize(
                RemoteClassLib.InspectionEditCommands.InspectionTargetBaseData.Types.RemoteInspectionID,
                this._UniqueID.ID,
                -1,	//objectID
                Marshal.SizeOf ((object)paintStyleout)
                );
            Results.BaseAppearance BaseStyle = InspectionAppearance.GetBaseAppearance(_CameraDimensions_pix );

            // The base line is always LightSlateGray, while its width and the fixture style come
            // from the appearance for the current camera dimensions.
            paintStyleout.StyleData.BaseStyle = new StyleBase(
                Color.LightSlateGray, BaseStyle.LineWidth);

            paintStyleout.StyleData.Fixture = BaseStyle.Fixture; 

            // Contour lines take the inherited style instead of a color set here.
            paintStyleout.StyleData.ContourLines = LineStyle.InheritedStyle;
       
            // The good, warning and error colors are converted to integer color references to
            // match the int fields of PaintStyles.
            paintStyleout.StyleData.ColorGood = ColorHelper.ToColorRef(BaseStyle.ColorGood);
            paintStyleout.StyleData.ColorWarning = ColorHelper.ToColorRef(BaseStyle.ColorWarning);
            paintStyleout.StyleData.ColorError = ColorHelper.ToColorRef(BaseStyle.ColorError);

            // Passes the address of RoutingData, which is the struct's first field, so the call
            // sees the full struct whose size the header records.
            RemoteClassLib.InspectionEditCommands.Instance().SetDisplayStyle(&paintStyleout.RoutingData);

        }


        /// <summary>
        /// struct used for mirroring the update command and there identifying data
        /// </summary>
        struct PaintStylesUpdate
        {
            /// <summary>
            /// Must stay the first field, because its address is used as the start of the whole
            /// update.
            /// </summary>
            public RemoteClassLib.InspectionEditCommands.InspectionTargetBaseData RoutingData;
            public PaintStyles StyleData ;
        }

        /// <summary>
        /// mirrors the data needed to setup the colors for a unique inspection
        /// </summary>
        /// <remarks>
        /// Parameter alignment is important.  The structure must look exactly the same as 
        /// the correspond structure in the unmanaged code.  For now, we'll do the alignment, 
        /// and not worry about additional infrastructure</remarks>
        internal struct PaintStyles
        {
            /// <summary>
            /// Field order and types form the layout sent to unmanaged code, so reordering or
            /// retyping any field changes the data the receiver reads.
            /// </summary>
            public StyleBase BaseStyle;

            public LineStyle ContourLines;

            public FixtureStyle Fixture ;

            /// <summary>
            /// These ints hold values produced by ColorHelper.ToColorRef, not Color objects.
            /// </summary>
            public int ColorGood;
            public int ColorWarning;
            public int ColorError;           
        }
    };
}
