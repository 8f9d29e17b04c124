/*
 * Configures a max-grow enhancement node with enable, filter-size and max-change parameters, and
 * sends them to the sensor as a MinMaxUpdate with the mode fixed to max grow. Construction,
 * copying and the NewInstance factories follow the same pattern as the color-extraction
 * enhancement, but no GUI callbacks are declared.
 */
using System;

using System.Drawing;

using ParameterLibrary;
using ParameterLib;

using Selmerix.Localization;

using GUIElementsLib;

using ChromaPulseLib;

using static RemoteClassLib.InspectionUpdateCommands;


using TreeDesignHandling;

using Misc.Intellispec;
using Misc.Diagnostics;
using Misc.Copying;
using Misc.Serialization;
using Misc.Enumerations;
using Misc.Editing;
using Misc.Reflection;


using SmartPropertyGridExtendedLib;


namespace InspectionManagerLib.Enhancements
{
    public class MaxGrowEnhancement : EnhancementsBase, ICopyable<MaxGrowEnhancement>
    {
        public PAR_Max_Enable _MaxGrowEnable { get; set; }
        public PAR_MinMax_FilterSize _FilterSize { get; set; }
        public PAR_MinMax_MaxChange _MaxChange { get; set; }

        public MaxGrowEnhancement()
            : this(initialize: false, cameraDimensions_pix_: null)
        {
        }

        /// <summary>
        /// The base state is copied first, then initCopy fills this level; NewInstance(src) and
        /// both getCopy entry points come through here.
        /// </summary>
        public MaxGrowEnhancement(MaxGrowEnhancement src)
            : base(src)
        {
            initCopy(src);
        }

        public MaxGrowEnhancement(bool initialize, Size? cameraDimensions_pix_)
            : base(cameraDimensions_pix_)
        {
            initInstance(initialize);
        }

        static MaxGrowEnhancement()
        {
            InspectionBase.initStatic(typeof(MaxGrowEnhancement));
        }

        public override InspectionClassType _InspectionClassType { get { return InspectionClassType.MaxGrowEnhancement; } }

        /// <summary>
        /// Uses the default tree placement rules rather than a custom condition list.
        /// </summary>
        public override TreeDesignInfo _TreeDesignInfo { get { return GetDefaultTreeDesignInfo(); } }


        protected override InspectionBase NewInstance()
        {
            return new MaxGrowEnhancement();
        }

        protected override InspectionBase NewInstance(bool init, Size? sensorDimensions_pix_)
        {
            return new MaxGrowEnhancement(init, sensorDimensions_pix_);
        }

        protected override InspectionBase NewInstance(InspectionBase src)
        {
            return new MaxGrowEnhancement((MaxGrowEnhancement)src);
        }

        /// <summary>
        /// This node has no buttons or other callback parameters, so both callback hooks are empty.
        /// </summary>
        protected override void declareCallbacks()
        {
        }

        protected override void registerCallbacks()
        {
        }

        protected override void verifyInitialization()
        {
            base.verifyInitialization();
            IntializationCheck.checkFieldsInitialized(this, typeof(Parameter));
        }

        protected override void ensureVerify()
        {
            verifyInitialization();
        }

        public override void handleSerializationState(SerializationHandler.State state)
        {
            base.handleSerializationState(state);
            if (state == SerializationHandler.State.PreDeserializeComplete)
            {
                setupCallbacks();
            }
        }

        /// <summary>
        /// Builds a MinMaxUpdate from the id, modifier, base parameters and this node's values; the
        /// result is always true.
        /// </summary>
        protected override unsafe bool TransmitSetup_(SensorID sensorID, InspectionMessageModifiers Modifier)
        {
            bool fRetVal = true;

            MinMaxUpdate IMinMaxUpdate = new MinMaxUpdate();

            IMinMaxUpdate.BaseData.InspectionID = (int)_UniqueID;
            IMinMaxUpdate.BaseData.Modifier = Modifier;
            IMinMaxUpdate.BaseData.InspectionType = InspectionTypeDef.MaxGrow;

            IMinMaxUpdate.Data.BaseParams = base.GetBaseParams();
            IMinMaxUpdate.Data._Enabled = _MaxGrowEnable._MaxGrowEnable;
            // The mode is fixed here rather than taken from a parameter, so this node always sends
            // max grow.
            IMinMaxUpdate.Data._MinMaxMode = MinMaxGrowMode._MaxGrow;
            IMinMaxUpdate.Data._FilterSize = _FilterSize._Value;
            IMinMaxUpdate.Data._MaxChange = _MaxChange._Value;

            InspectionManager inspectionManager = InspectionManager.Instance();
            // The flags from the manager are sent unchanged, with no channel-3 additions or
            // default as in the color-extraction setup.
            IMinMaxUpdate.Data.RegionExtractMethod = inspectionManager.GetExtractionsNeededAfter(_DependsOn, _UniqueID);

            // The pointer refers to the local struct and is only valid while TransmitSetup_Final
            // runs.
            TransmitSetup_Final(sensorID, Modifier, new IntPtr(&IMinMaxUpdate), IMinMaxUpdate.GetType());

            return fRetVal;
        }
        // This function creates a copy of itself.
        MaxGrowEnhancement ICopyable<MaxGrowEnhancement>.getCopy()
        {
            return new MaxGrowEnhancement(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<MaxGrowEnhancement>)this).getCopy();
        }
    }
}
