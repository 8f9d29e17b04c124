/*
 * Adaptive registration region: its property-grid parameters are packed into one
 * AdaptiveRegionUpdate message and sent to the sensor, and learned geometry comes back through
 * learn requests. Callbacks on creation mode, region style and correction mode switch which
 * dependent parameters are visible. Two buttons each invoke a learn, copy the returned
 * AdaptiveRegionData into learned-distance or polygon, radius and tangent parameters, then ask the
 * root editor to refresh and rerun. Callbacks must be declared before they are re-registered, and
 * they are set up again after deserialization. A new region also sends ring and polygon paint
 * styles after its setup message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using InspectionManagerLib.Regions;
using ParameterLibrary;
using Selmerix.Localization;
using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;
using Misc.GUI.InspectionDisplayStyles;
using Misc.Intellispec;
using Misc.Serialization;
using InspectionManagerLib.Results;
using Misc;

namespace InspectionManagerLib.Regions
{
    /// <summary>
    /// Region inspection with the kind AdaptiveRegistration; all setup leaves through
    /// TransmitSetup_, and learned values enter only through the two button handlers.
    /// </summary>
    public class AdaptiveRegion
        :
        RegionsBase
    {
        //## -----------------------------------------------------------------------------------------

        //##
        //## Parameters
        //##

        public PAR_AR_CreationMode _CreationMode { get; set; }

        /// <summary>
        /// Shown only when the creation mode is not AdaptingRegion; a click fills the polygon,
        /// radius, tangent offsets and dual-offset flag from a learn.
        /// </summary>
        public PAR_AR_SnapRegionButton _SnapRegionButton { get; set; }

        /// <summary>
        /// These three diagnostic flags are visible only in AdaptingRegion mode and are sent as
        /// ShowFoundEdges, ShowCorrectedEdges and ShowRegionEdges.
        /// </summary>
        public PAR_ShowDiagnostic _ShowFoundEdges { get; set; }
        public PAR_ShowDiagnostic _ShowCorrectedEdges { get; set; }
        public PAR_ShowDiagnostic _ShowRegionEdges { get; set; }

        public PAR_AR_RegionStyle _RegionStyle { get; set; }
        
        public PAR_AR_RibbonOffsetStyle _RibbonOffsetStyle { get; set; }

        public PAR_AR_RegionWidth _RegionWidth { get; set; }

        public PAR_AR_RegionOffset _RegionOffset { get; set; }
        /// <summary>
        /// Second edge offset, made visible by Event_RegionStyle only for RegionCustomPolygon.
        /// </summary>
        public PAR_AR_RegionOffset _RegionOffset2 { get; set; }

        /// <summary>
        /// Correction mode chooses which of sensitivity, deviation maximum and learn-distances
        /// button are visible.
        /// </summary>
        public PAR_AR_RegionCorrection _RegionCorrection { get; set; }

        public PAR_AR_CorrectionSensitivity _CorrectionSensitivity { get; set; }

        [Misc.Attributes.LocalizedCategory(2186, 0, "@Correction Settings")]
        public PAR_AR_ShapeDeviationMaximum _ShapeDeviationMaximum { get; set; }

        /// <summary>
        /// Hidden from the grid; filled only by the learn-distances button and sent as the
        /// ShapeLearnedDistances array.
        /// </summary>
        [SmartPropertyGridExtendedLib.Attributes.PropertyGridIsStateAware]
        [System.ComponentModel.Browsable(false)]
        public PAR_SC_LearnedDistances _ShapeLearnedDistances { get; set; }

        [Misc.Attributes.LocalizedCategory(2186, 0, "@Correction Settings")]
        public PAR_SC_LearnDistancesButton _LearnDistancesButton { get; set; }

        /// <summary>
        /// Hidden polygon vertices; TransmitSetup_ adds a three-point default if the list is empty.
        /// </summary>
        [SmartPropertyGridExtendedLib.Attributes.PropertyGridIsStateAware]
        [System.ComponentModel.Browsable(false)]
        public PAR_PolygonPoints _PolygonPoints { get; set; }

        /// <summary>
        /// Hidden learned radius; written by the snap button and sent as Radius.
        /// </summary>
        [SmartPropertyGridExtendedLib.Attributes.PropertyGridIsStateAware]
        [System.ComponentModel.Browsable(false)]
        public PAR_AR_Radius _LearnedRadius { get; set; }

        /// <summary>
        /// The four tangent offsets are written together by the snap button and sent under the same
        /// names.
        /// </summary>
        [SmartPropertyGridExtendedLib.Attributes.PropertyGridIsStateAware]
        [System.ComponentModel.Browsable(false)]
        public PAR_AR_FixedOffsetData _TangentXOffset1 { get; set; }

        [SmartPropertyGridExtendedLib.Attributes.PropertyGridIsStateAware]
        [System.ComponentModel.Browsable(false)]
        public PAR_AR_FixedOffsetData _TangentYOffset1 { get; set; }
        [SmartPropertyGridExtendedLib.Attributes.PropertyGridIsStateAware]
        [System.ComponentModel.Browsable(false)]
        public PAR_AR_FixedOffsetData _TangentXOffset2 { get; set; }
        [SmartPropertyGridExtendedLib.Attributes.PropertyGridIsStateAware]
        [System.ComponentModel.Browsable(false)]
        public PAR_AR_FixedOffsetData _TangentYOffset2 { get; set; }
        /// <summary>
        /// Written from the learned HasDualOffsets flag by the snap button.
        /// </summary>
        [SmartPropertyGridExtendedLib.Attributes.PropertyGridIsStateAware]
        [System.ComponentModel.Browsable(false)]
        public PAR_AR_DualOffsets _HasDualOffsets { get; set; }

        //## -----------------------------------------------------------------------------------------

        //##
        //## Constructors.
        //##

        public AdaptiveRegion()
            : this(false, null)
        {
            //## mainly to support PSerialization
        }
        /// <summary>
        /// The base constructor copies the shared state before initCopy copies this class's
        /// parameters.
        /// </summary>
        public AdaptiveRegion(AdaptiveRegion Source)
            : base(Source)
        {
            initCopy(Source);
        }
        /// <summary>
        /// Display names and descriptions are set after initInstance, so each new instance gets its
        /// own localized labels.
        /// </summary>
        public AdaptiveRegion(bool Initialize, Size? cameraDimensions_pix_)
            : base(cameraDimensions_pix_)
        {
            initInstance(Initialize);

            _RegionOffset2.SetDisplayName(Msg.F(Str.Edge_Offset_Side_2_));

            _ShowFoundEdges.SetDisplayName(Msg.F(Str.Show_Found_Edges));
            _ShowFoundEdges.SetDescription(Msg.S(Str.Show_the_original_edge_positions_found_in_the_registration_));
            _ShowCorrectedEdges.SetDisplayName(Msg.F(Str.Show_Corrected_Edges));
            _ShowCorrectedEdges.SetDescription(Msg.S(Str.Show_the_edges_in_red_that_were_corrected_));
            _ShowRegionEdges.SetDisplayName(Msg.F(Str.Show_Region_Edges));
            _ShowRegionEdges.SetDescription(Msg.F(Str.Show_the_location_of_the_region_edges_after_being_offset_));
        }

        //## -----------------------------------------------------------------------------------------

        static AdaptiveRegion()
        {
            // Registers this type once with InspectionBase when the class is first used.
            InspectionBase.initStatic(typeof(AdaptiveRegion));
        }

        public override InspectionClassType _InspectionClassType { get { return InspectionClassType.AdaptiveRegistration; } }

        public override TreeDesignInfo _TreeDesignInfo
        {
            get
            {
                List<TreeDesignHandling.TreeDesignConditionInfo> edges = new List<TreeDesignHandling.TreeDesignConditionInfo>();
                // Allows this region to be added only as a child of a registration.
                TreeDesignHandling.TreeDesignConditionInfo.Add_CanMakeChildOf(edges, TreeDesignHandling.CanAddInspectionTo.AnyRegistration);
                return new TreeDesignInfo(edges);
            }
        }

        //## -----------------------------------------------------------------------------------------

        //##
        //## InspectionBase 
        //##

        protected override InspectionBase NewInstance() { return new AdaptiveRegion(); }
        protected override InspectionBase NewInstance(bool init, Size? sensorDimensions_pix_) { return new AdaptiveRegion(init, sensorDimensions_pix_); }
        protected override InspectionBase NewInstance(InspectionBase src) { return new AdaptiveRegion((AdaptiveRegion)src); }

        /// <summary>
        /// The names declared here must match the names used in registerCallbacks, which attaches
        /// the handlers.
        /// </summary>
        protected override void declareCallbacks()
        {
            Callbacks.declare("CreationMode", _CreationMode);
            Callbacks.declare("RegionStyle", _RegionStyle);
            Callbacks.declare("RegionCorrection", _RegionCorrection);
            Callbacks.declare("LearnDistancesClicked", _LearnDistancesButton._Button);
            Callbacks.declare("SnapButtonClicked", _SnapRegionButton._Button);
        }

        protected override void registerCallbacks()
        {
            Callbacks.reRegister("CreationMode", _CreationMode, Event_CreationMode);
            Callbacks.reRegister("RegionStyle", _RegionStyle, Event_RegionStyle);
            Callbacks.reRegister("RegionCorrection", _RegionCorrection, Event_RegionCorrection);
            Callbacks.reRegister("LearnDistancesClicked", _LearnDistancesButton._Button, Event_LearnDistancesButtonClicked);
            Callbacks.reRegister("SnapButtonClicked", _SnapRegionButton._Button, Event_SnapRegionButtonClicked);
        }
        /// <summary>
        /// Learns shape distances: asks for a learn on this inspection ID, decodes the reply and
        /// replaces the learned-distance list.
        /// </summary>
        unsafe void Event_LearnDistancesButtonClicked(ButtonProperty instance, 
                                                      System.Windows.Forms.Control clickedButton, 
                                                      Misc.Editing.IEditContext editContext)
        {
            InspectionUpdateLearn learnMsg = new InspectionUpdateLearn();
            AdaptiveRegionData payload = new AdaptiveRegionData();
            InspectionEditCommands.Instance().InvokeLearn(_UniqueID.ID, out learnMsg);
            unsafe
            {
                // The raw learn data is decoded with a fixed size of 100000 into the local payload
                // struct, written through its address.
                int payloadSize = 100000;
                InspectionEditCommands.Instance().RawDataToObject<AdaptiveRegionData>(learnMsg.Data, payloadSize, (byte*)&payload);
            }
            // The list is cleared first, so a reply with ElementCount 0 leaves it empty rather
            // than keeping stale distances.
            _ShapeLearnedDistances._LearnedDistances.Clear();
            for (int i = 0; i < payload.ShapeLearnedDistances.ElementCount; i++)
            {
                _ShapeLearnedDistances._LearnedDistances.Add(payload.ShapeLearnedDistances.Elements[i]);
            }
            // After the parameters change, the grid is refreshed, a rerun is requested and the
            // changed and modified states are updated.
            InspectionBase.RootEditor.refreshAllParameters();
            InspectionBase.RootEditor.requestReRunInspections();
            InspectionBase.RootEditor.refreshAnyHasChangedState();
            InspectionBase.RootEditor.refreshModifiedAppearance();
        }
        /// <summary>
        /// Snaps the region: the same learn request as the distances button, but it copies the
        /// polygon, radius, tangents and dual-offset flag instead.
        /// </summary>
        unsafe void Event_SnapRegionButtonClicked(ButtonProperty instance,
                                                  System.Windows.Forms.Control clickedButton,
                                                  Misc.Editing.IEditContext editContext)
        {
            InspectionUpdateLearn learnMsg = new InspectionUpdateLearn();
            AdaptiveRegionData payload = new AdaptiveRegionData();
            InspectionEditCommands.Instance().InvokeLearn(_UniqueID.ID, out learnMsg);
            unsafe
            {
                int payloadSize = 100000;
                InspectionEditCommands.Instance().RawDataToObject<AdaptiveRegionData>(learnMsg.Data, payloadSize, (byte*)&payload);
            }
            _PolygonPoints._PolygonPoints.Clear();
            for (int i = 0; i < payload.Polygon.ElementCount; i++)
            {
                // Each vertex joins the i-th entries of the parallel XOffsets and YOffsets arrays.
                P_Point point = new P_Point(payload.Polygon.XOffsets[i], payload.Polygon.YOffsets[i]);
                _PolygonPoints._PolygonPoints.Add(point);
            }
            _LearnedRadius._Value = payload.Radius;
            _TangentXOffset1._Value = payload.TangentXOffset1;
            _TangentYOffset1._Value = payload.TangentYOffset1;
            _TangentXOffset2._Value = payload.TangentXOffset2;
            _TangentYOffset2._Value = payload.TangentYOffset2;
            _HasDualOffsets._DualOffsets = payload.HasDualOffsets;
            InspectionBase.RootEditor.refreshAllParameters();
            InspectionBase.RootEditor.requestReRunInspections();
            InspectionBase.RootEditor.refreshAnyHasChangedState();
            InspectionBase.RootEditor.refreshModifiedAppearance();
        }

        /// <summary>
        /// In AdaptingRegion mode the correction choice and diagnostics are shown, and the
        /// correction settings are re-evaluated as in Event_RegionCorrection; in every other mode
        /// the snap button is shown and all correction and diagnostic items are hidden.
        /// </summary>
        void Event_CreationMode(object sender, EventArgs e)
        {
            if (_CreationMode._CreationMode == AR_CreationMode.AdaptingRegion)
            {
                _SnapRegionButton.SetVisible(false);
                _RegionCorrection.SetVisible(true);

                switch (_RegionCorrection._RegionCorrection)
                {
                    case AR_CorrectionMode.BadPointRemoval:
                        _ShapeDeviationMaximum.SetVisible(false);
                        _LearnDistancesButton.SetVisible(false);
                        _CorrectionSensitivity.SetVisible(true);
                        break;
                    case AR_CorrectionMode.DualEdgeCorrection:
                        _ShapeDeviationMaximum.SetVisible(true);
                        _LearnDistancesButton.SetVisible(true);
                        _CorrectionSensitivity.SetVisible(false);
                        break;
                    case AR_CorrectionMode.NoCorrection:
                    default:
                        _ShapeDeviationMaximum.SetVisible(false);
                        _LearnDistancesButton.SetVisible(false);
                        _CorrectionSensitivity.SetVisible(false);
                        break;
                }
                _ShowFoundEdges.SetVisible(true);
                _ShowCorrectedEdges.SetVisible(true);
                _ShowRegionEdges.SetVisible(true);
            }
            else
            {
                _SnapRegionButton.SetVisible(true);
                _RegionCorrection.SetVisible(false);
                _CorrectionSensitivity.SetVisible(false);
                _ShapeDeviationMaximum.SetVisible(false);
                _LearnDistancesButton.SetVisible(false);
                _ShowFoundEdges.SetVisible(false);
                _ShowCorrectedEdges.SetVisible(false);
                _ShowRegionEdges.SetVisible(false);
            }
        }
        
        /// <summary>
        /// Region style decides which geometric settings are shown. Only the two-sided polygon uses the second
        /// edge offset, and only the ribbons use the ribbon offset style.
        /// </summary>
        void Event_RegionStyle(object sender, EventArgs e)
        {
            // Ribbon and loop show the same items. With no default case, a style outside these
            // five leaves visibility as it was.
            switch (_RegionStyle._RegionStyle)
            {

                case AR_RegionStyle.RegionFitToCircle:
                    _RegionWidth.SetVisible(true);
                    _RegionOffset2.SetVisible(false);
                    _RibbonOffsetStyle.SetVisible(false);
                    break;

                case AR_RegionStyle.RegionPolygon:
                    _RegionWidth.SetVisible(false);
                    _RegionOffset2.SetVisible(false);
                    _RibbonOffsetStyle.SetVisible(false);
                    break;

                case AR_RegionStyle.RegionRibbon:
                    _RegionWidth.SetVisible(true);
                    _RegionOffset2.SetVisible(false);
                    _RibbonOffsetStyle.SetVisible(true);
                    break;

                case AR_RegionStyle.RegionLoop:
                    _RegionWidth.SetVisible(true);
                    _RegionOffset2.SetVisible(false);
                    _RibbonOffsetStyle.SetVisible(true);
                    break;

                case AR_RegionStyle.RegionCustomPolygon:
                    _RegionWidth.SetVisible(false);
                    _RegionOffset2.SetVisible(true);
                    _RibbonOffsetStyle.SetVisible(false);
                    break;
            }
        }

        /// <summary>
        /// BadPointRemoval shows only the sensitivity; DualEdgeCorrection shows the deviation
        /// maximum and learn button; NoCorrection or any other value hides all three.
        /// </summary>
        void Event_RegionCorrection(object sender, EventArgs e)
        {
            switch (_RegionCorrection._RegionCorrection)
            {
                case AR_CorrectionMode.BadPointRemoval:
                    _ShapeDeviationMaximum.SetVisible(false);
                    _LearnDistancesButton.SetVisible(false);
                    _CorrectionSensitivity.SetVisible(true);
                    break;
                case AR_CorrectionMode.DualEdgeCorrection:
                    _ShapeDeviationMaximum.SetVisible(true);
                    _LearnDistancesButton.SetVisible(true);
                    _CorrectionSensitivity.SetVisible(false);
                    break;
                case AR_CorrectionMode.NoCorrection:
                default:
                    _ShapeDeviationMaximum.SetVisible(false);
                    _LearnDistancesButton.SetVisible(false);
                    _CorrectionSensitivity.SetVisible(false);
                    break;
            }
        }

        override protected void verifyInitialization()
        {
            base.verifyInitialization();
        }

        /// <summary>
        /// Verification goes through verifyInitialization, which only defers to the base class.
        /// </summary>
        override protected void ensureVerify()
        {
            this.verifyInitialization();
        }

        public override void handleSerializationState(SerializationHandler.State state)
        {
            base.handleSerializationState(state);

            if (state == SerializationHandler.State.AfterDeserialization)
            {
                // The visibility and button handlers are set up again once deserialization is
                // finished.
                setupCallbacks();
            }
        }

        //## -----------------------------------------------------------------------------------------

        protected override unsafe bool TransmitSetup_(SensorID sensorID, InspectionMessageModifiers Modifier)
        {
            // No step below sets this to false, so the method returns true.
            bool res = true;

            // An empty polygon is replaced by the triangle (10,10), (20,10), (15,15) before
            // sending; this also changes the stored parameter.
            if (_PolygonPoints._PolygonPoints.Count == 0)
            {
                _PolygonPoints._PolygonPoints.Add(new P_Point(10, 10));
                _PolygonPoints._PolygonPoints.Add(new P_Point(20, 10));
                _PolygonPoints._PolygonPoints.Add(new P_Point(15, 15));
            }

            int count;

            InspectionUpdateCommands.AdaptiveRegionUpdate updateMsg = new InspectionUpdateCommands.AdaptiveRegionUpdate();
            updateMsg.BaseData.InspectionID = (int)_UniqueID;
            updateMsg.BaseData.Modifier = Modifier;
            updateMsg.BaseData.InspectionType = InspectionTypeDef.AdaptiveRegistration;
            updateMsg.Data.BaseParams = GetBaseParams();
            updateMsg.Data.CreationMode = _CreationMode._CreationMode;
            updateMsg.Data.RegionStyle = _RegionStyle._RegionStyle;
            updateMsg.Data.RibbonOffsetStyle = _RibbonOffsetStyle._RibbonOffsetStyle;
            updateMsg.Data.RegionWidth = _RegionWidth._Value;
            updateMsg.Data.RegionOffset = _RegionOffset._Value;
            updateMsg.Data.RegionOffset2 = _RegionOffset2._Value;
            updateMsg.Data.ShowFoundEdges = _ShowFoundEdges._ShowDiagnostic;
            updateMsg.Data.ShowCorrectedEdges = _ShowCorrectedEdges._ShowDiagnostic;
            updateMsg.Data.ShowRegionEdges = _ShowRegionEdges._ShowDiagnostic;
            updateMsg.Data.CorrectionMode = _RegionCorrection._RegionCorrection; ;
            updateMsg.Data.CorrectionSensitivity = _CorrectionSensitivity._Value;
            updateMsg.Data.ShapeDeviationMaximum = _ShapeDeviationMaximum._Value;

            // ElementCount is set from the list size, then each entry, stored as an object, is
            // cast to double and copied in order.
            updateMsg.Data.ShapeLearnedDistances.ElementCount = _ShapeLearnedDistances._LearnedDistances.Count;
            count = 0;
            foreach (var nextObj in _ShapeLearnedDistances._LearnedDistances)
            {
                double next = (double)nextObj;
                updateMsg.Data.ShapeLearnedDistances.Elements[count] = next;
                count++;
            }

            // Points are split into the parallel X and Y offset arrays, as the snap handler reads
            // them back.
            updateMsg.Data.Polygon.ElementCount = _PolygonPoints._PolygonPoints.Count;
            count = 0;
            foreach (P_Point point in _PolygonPoints._PolygonPoints)
            {
                updateMsg.Data.Polygon.XOffsets[count] = point.X;
                updateMsg.Data.Polygon.YOffsets[count] = point.Y;
                count++;
            }

            updateMsg.Data.Radius = _LearnedRadius._Value;
            updateMsg.Data.TangentXOffset1 = _TangentXOffset1._Value;
            updateMsg.Data.TangentYOffset1 = _TangentYOffset1._Value;
            updateMsg.Data.TangentXOffset2 = _TangentXOffset2._Value;
            updateMsg.Data.TangentYOffset2 = _TangentYOffset2._Value;
            updateMsg.Data.HasDualOffsets = _HasDualOffsets._DualOffsets;

            {
                var mgr = InspectionManager.Instance();
                // The extraction method comes from the inspection manager for this ID, and the
                // inline enhancement IDs are copied in order.
                updateMsg.Data.RegionExtractMethod = mgr.GetExtractionsNeeded(_UniqueID);
                updateMsg.Data.InlineEnhancements.ElementCount = _InlineEnhancements.Count;
                count = 0;
                foreach (var nextInExtEnhID in _InlineEnhancements)
                {
                    updateMsg.Data.InlineEnhancements.Elements[count] = nextInExtEnhID;
                    count++;
                }
            }

            // The message is passed by its address together with its type; a New modifier then
            // also sends the paint styles.
            TransmitSetup_Final(sensorID, Modifier, new IntPtr(&updateMsg), updateMsg.GetType());
            if (Modifier == InspectionMessageModifiers.New)
            {
                UpdatePaintStyles();
            }

            return res;
        }

        /// <summary>
        /// Sends the drawing styles for the ring and polygon forms of the region, taken from the
        /// base appearance for the camera size.
        /// </summary>
        private unsafe void UpdatePaintStyles()
        {
            PaintStylesUpdate message = new PaintStylesUpdate();

            message.RoutingData = new InspectionEditCommands.InspectionTargetBaseData();
            // Routing targets a Registration with this ID and -1, and carries the marshalled size
            // of the whole message, so the receiver can read the styles after the routing data.
            message.RoutingData.Initialize(InspectionEditCommands.InspectionTargetBaseData.Types.Registration, _UniqueID.ID, -1, System.Runtime.InteropServices.Marshal.SizeOf(message));

            BaseAppearance look = InspectionAppearance.GetBaseAppearance(_CameraDimensions_pix);

            // Both styles use LightSlateGray with the appearance line width, the same fixture,
            // inherited contour lines and the same good, warning and error colors.
            message.RingStyleData.BaseStyle = new StyleBase(System.Drawing.Color.LightSlateGray, look.LineWidth);
            message.RingStyleData.Fixture = look.Fixture;
            message.RingStyleData.ContourLines = LineStyle.InheritedStyle;
            message.RingStyleData.ColorGood = Misc.Colors.ColorHelper.ToColorRef(look.ColorGood);
            message.RingStyleData.ColorWarning = Misc.Colors.ColorHelper.ToColorRef(look.ColorWarning);
            message.RingStyleData.ColorError = Misc.Colors.ColorHelper.ToColorRef(look.ColorError);

            message.PolygonStyleData.BaseStyle = new StyleBase(System.Drawing.Color.LightSlateGray, look.LineWidth);
            message.PolygonStyleData.Fixture = look.Fixture;
            message.PolygonStyleData.ContourLines = LineStyle.InheritedStyle;
            message.PolygonStyleData.ColorGood = Misc.Colors.ColorHelper.ToColorRef(look.ColorGood);
            message.PolygonStyleData.ColorWarning = Misc.Colors.ColorHelper.ToColorRef(look.ColorWarning);
            message.PolygonStyleData.ColorError = Misc.Colors.ColorHelper.ToColorRef(look.ColorError);

            // RoutingData is the first field, so its address is also the start of the whole
            // message.
            InspectionEditCommands.Instance().SetDisplayStyle(&message.RoutingData);
        }

        /// <summary>
        /// Field order is the message layout: routing data first, then ring style, then polygon
        /// style.
        /// </summary>
        internal struct PaintStylesUpdate
        {
            public RemoteClassLib.InspectionEditCommands.InspectionTargetBaseData RoutingData;
            public RingRegion.PaintStyles RingStyleData;
            public PolygonRegion.PaintStyles PolygonStyleData;
        }

    }
}
