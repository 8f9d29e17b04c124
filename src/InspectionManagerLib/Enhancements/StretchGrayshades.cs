/*
 * Defines the stretch-grayshades enhancement inspection. It holds four parameters: an enable flag,
 * a technique selector, percentile limits and fixed limits. A callback on the technique parameter
 * shows only the limit parameter that the chosen technique uses. Callbacks are declared, then
 * registered, and registered again once deserialization finishes. On transmit, every parameter
 * value is copied into a StretchGrayshadesUpdate command, together with the region extraction
 * needs taken from InspectionManager, and the command is handed to TransmitSetup_Final.
 */
using System;
using ParameterLib;
using Misc;
using Misc.Intellispec;
using Misc.Serialization;
using ParameterLibrary;
using System.Drawing;
using Logging;
using Misc.Diagnostics;
using System.Windows.Forms;

using Selmerix.Localization;
using static RemoteClassLib.InspectionUpdateCommands;
using Misc.Copying;
using RemoteClassLib;

namespace InspectionManagerLib.Enhancements
{
    public class StretchGrayshades : EnhancementsBase, ICopyable<StretchGrayshades>
    {
        /// <summary>
        /// Fixed class type for this inspection; InspectionPrototype keys its prototype table by
        /// this value.
        /// </summary>
        public override Misc.Intellispec.InspectionClassType _InspectionClassType { get { return InspectionClassType.StretchGrayshades; } }
        /// <summary>
        /// Built anew by GetDefaultTreeDesignInfo on every read, so callers never share one
        /// instance.
        /// </summary>
        public override TreeDesignInfo _TreeDesignInfo { get { return GetDefaultTreeDesignInfo(); } }

        protected override InspectionBase NewInstance() { return new StretchGrayshades(); }
        protected override InspectionBase NewInstance(bool init, Size? sensorDimensions_pix_) { return new StretchGrayshades(init, sensorDimensions_pix_); }
        /// <summary>
        /// The cast means passing any other InspectionBase subtype throws InvalidCastException.
        /// </summary>
        protected override InspectionBase NewInstance(InspectionBase src) { return new StretchGrayshades((StretchGrayshades)src); }

        public ParameterLibrary.PAR_StretchGrayShadesEnable _StretchGrayShadesEnable { get; set; }
        public ParameterLibrary.PAR_StretchTechnique _StretchTechnique { get; set; }
        public ParameterLibrary.PAR_StretchLimits _StretchLimits { get; set; }
        public ParameterLibrary.PAR_StretchFixedLimits _StretchFixedLimits { get; set; }

        /// <summary>
        /// The parameterless constructor passes initialize=false and no sensor size;
        /// InspectionPrototype builds its prototypes through this constructor.
        /// </summary>
        public StretchGrayshades() : this(false, null) { }
        public StretchGrayshades(StretchGrayshades src)
            : base(src)
        {
            // The base copy runs first, then initCopy copies this class's own state.
            initCopy(src);
        }
        public StretchGrayshades(bool initialize, Size? cameraDimensions_pix_)
            : base(cameraDimensions_pix_)
        {
            initInstance(initialize);
        }

        static StretchGrayshades()
        {
            // Runs once per type, before first use, so the base's per-type static setup is keyed
            // to StretchGrayshades.
            initStatic(typeof(StretchGrayshades));
        }

        protected override void declareCallbacks()
        {
            // Only the technique parameter gets a callback; the enable flag and both limit
            // parameters have no handler here.
            Callbacks.declare("StretchTechnique", _StretchTechnique);
        }
        protected override void registerCallbacks()
        {
            // Add our callback methods
            Callbacks.reRegister("StretchTechnique", _StretchTechnique, Event_StretchTechnique);
        }

        private void Event_StretchTechnique(object sender, EventArgs e)
        {
            // Exactly one limit parameter is shown at a time, except None, which hides both. For
            // example, Percentile shows _StretchLimits and hides _StretchFixedLimits.
            switch(_StretchTechnique._StretchTechnique) {
                case StretchTechnique.None: {
                    _StretchLimits.SetVisible(false);
                    _StretchFixedLimits.SetVisible(false);
                } break;
                case StretchTechnique.Percentile: {
                    _StretchLimits.SetVisible(true);
                    _StretchFixedLimits.SetVisible(false);
                } break;
                // Fixed and any value not listed above both show the fixed limits.
                case StretchTechnique.Fixed:
                default: {
                    _StretchLimits.SetVisible(false);
                    _StretchFixedLimits.SetVisible(true);
                } break;
            }
        }

        protected override void verifyInitialization()
        {
            base.verifyInitialization();

            // Checks this instance's members of type Parameter, on top of the base class's checks.
            IntializationCheck.checkFieldsInitialized(this, typeof(ParameterLib.Parameter));
        }

        protected override void ensureVerify() { verifyInitialization(); }

        public override void handleSerializationState(SerializationHandler.State state)
        {
            base.handleSerializationState(state);
            // Callbacks are set up only after the Deserialized state, so the handlers are attached
            // to the parameter objects as they stand after loading.
            if(state == SerializationHandler.State.Deserialized) {
                setupCallbacks();
            }
        }
        protected override unsafe bool TransmitSetup_(SensorID sensorID, InspectionUpdateCommands.InspectionMessageModifiers Modifier)
        {
            bool success = true;

            // A local command whose address is taken below, so the pointer is only valid for the
            // duration of this method.
            InspectionUpdateCommands.StretchGrayshadesUpdate cmd = new InspectionUpdateCommands.StretchGrayshadesUpdate();
            cmd.BaseData.InspectionID = (int)_UniqueID;
            cmd.BaseData.Modifier = Modifier;
            cmd.BaseData.InspectionType = InspectionUpdateCommands.InspectionTypeDef.Stretch_Grayshades;
            cmd.Data.BaseParams = GetBaseParams();
            cmd.Data._Enabled = _StretchGrayShadesEnable._StretchGrayShadesEnable;
            cmd.Data._StretchTechnique = _StretchTechnique._StretchTechnique;
            // Both limit pairs are sent whatever the technique: percentile Min/Max become the
            // dark/light peak percentiles, and fixed Min/Max become the dark/light grayshades.
            cmd.Data._DarkPeakPercentile = _StretchLimits._Min;
            cmd.Data._LightPeakPercentile = _StretchLimits._Max;
            cmd.Data._DarkGrayshade = _StretchFixedLimits._Min;
            cmd.Data._LightGrayshade = _StretchFixedLimits._Max;
            var inspMgr = InspectionManager.Instance();
            // Asks the manager which region extractions are needed after this inspection, given
            // its _DependsOn and its own ID.
            cmd.Data.RegionExtractMethod = inspMgr.GetExtractionsNeededAfter(_DependsOn, _UniqueID);

            // Passes the raw address and runtime type of the stack command; TransmitSetup_Final
            // must finish with it before this method returns.
            TransmitSetup_Final(sensorID, Modifier, (IntPtr)(&cmd), cmd.GetType());

            return success;
        }

        StretchGrayshades Misc.Copying.ICopyable<StretchGrayshades>.getCopy() { return new StretchGrayshades(this); }

        /// <summary>
        /// The non-generic copy delegates to the generic one, so both produce a copy through the
        /// copy constructor.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_() { return((Misc.Copying.ICopyable<StretchGrayshades>)this).getCopy(); }
    }
}
