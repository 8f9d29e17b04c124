/*
 * Configures a min-grow image enhancement and sends its setup to a sensor. The class plugs into
 * the EnhancementsBase framework: the base makes new instances and copies through the NewInstance
 * overloads, runs verifyInitialization through ensureVerify, and calls TransmitSetup_ to push
 * settings. TransmitSetup_ packs the three parameter objects, the base parameters and the
 * extraction methods reported by InspectionManager into a MinMaxUpdate, then hands its address to
 * TransmitSetup_Final. The static constructor registers the type with initStatic before any
 * instance is made.
 */
using Misc.Copying;
using Misc.Diagnostics;
using Misc.Intellispec;
using Misc.Serialization;
using ParameterLibrary;
using static RemoteClassLib.InspectionUpdateCommands;
using System;
using System.Drawing;

namespace InspectionManagerLib.Enhancements
{
    public class MinGrowEnhancement : EnhancementsBase, ICopyable<MinGrowEnhancement>
    {
        public override Misc.Intellispec.InspectionClassType _InspectionClassType
        {
            get
            {
                return InspectionClassType.Enhancements_MinGrow; 
            }
        }

        public override TreeDesignInfo _TreeDesignInfo
        {
            get
            {
                return GetDefaultTreeDesignInfo();
            }
        }

        public PAR_Min_Enable _MinGrowEnable { get; set; }
        public PAR_MinMax_FilterSize _FilterSize { get; set; }
        public PAR_MinMax_MaxChange _MaxChange { get; set; }

        /// <summary>
        /// Chains to the initializing constructor with initialize false and no camera size.
        /// </summary>
        public MinGrowEnhancement()
            : this(false, null) { }

        public MinGrowEnhancement(MinGrowEnhancement src)
            : base(src)
        {
            initCopy(src);
        }

        /// <summary>
        /// Passes the camera size to the base, then runs initInstance with the given flag.
        /// </summary>
        public MinGrowEnhancement(bool initialize, Size? cameraDimensions_pix_)
            : base(cameraDimensions_pix_)
        {
            initInstance(initialize);
        }

        static MinGrowEnhancement()
        {
            initStatic(typeof(MinGrowEnhancement));
        }

        protected override InspectionBase NewInstance()
        {
            return new MinGrowEnhancement();
        }

        protected override InspectionBase NewInstance(bool init, Size? sensorDimensions_pix_)
        {
            return new MinGrowEnhancement(init, sensorDimensions_pix_);
        }

        protected override InspectionBase NewInstance(InspectionBase src)
        {
            return new MinGrowEnhancement((MinGrowEnhancement)src);
        }

        protected override void declareCallbacks()
        { }

        protected override void registerCallbacks()
        { }

        protected override void verifyInitialization()
        {
            base.verifyInitialization();
            // Passes this instance and the Parameter type to checkFieldsInitialized, after the
            // base has run its own checks.
            IntializationCheck.checkFieldsInitialized(this, typeof(ParameterLib.Parameter));
        }

        protected override void ensureVerify()
        {
            verifyInitialization();
        }

        public override void handleSerializationState(SerializationHandler.State state)
        {
            base.handleSerializationState(state);
            if (state == SerializationHandler.State.PreSerialize)
            {
                // Sets up callbacks on PreSerialize only, once the base has handled the state;
                // other states need nothing extra here.
                this.setupCallbacks();
            }
        }

        protected unsafe override bool TransmitSetup_(SensorID sensorID, InspectionMessageModifiers Modifier)
        {
            bool bRetVal = true;

            // The update is a local, so the address taken below is valid only while this method
            // runs; TransmitSetup_Final gets it as a raw pointer plus its runtime type.
            MinMaxUpdate minMaxTransmitData = new MinMaxUpdate();

            minMaxTransmitData.BaseData.InspectionID = (int)_UniqueID;
            minMaxTransmitData.BaseData.Modifier = Modifier;
            minMaxTransmitData.BaseData.InspectionType = InspectionTypeDef.MinMaxMiss;
            minMaxTransmitData.Data.BaseParams = GetBaseParams();

            minMaxTransmitData.Data._Enabled = _MinGrowEnable._MinGrowEnable;
            // The mode is fixed to GROWn and the inspection type to MinMaxMiss; only enable,
            // filter size and maximum change come from parameters.
            minMaxTransmitData.Data._MinMaxMode = MinMaxGrowMode.GROWn;
            minMaxTransmitData.Data._FilterSize = _FilterSize._Value;
            minMaxTransmitData.Data._MaxChange = _MaxChange._Value;
            InspectionManager im = InspectionManager.Instance();
            minMaxTransmitData.Data.RegionExtractMethod = im.GetExtractionsNeededAfter(_DependsOn, _UniqueID);

            TransmitSetup_Final(
                sensorID, 
                Modifier, 
                (IntPtr)(&minMaxTransmitData), 
                minMaxTransmitData.GetType());

            // Nothing in this method changes bRetVal, so the result is true.
            return bRetVal;
        }

        MinGrowEnhancement ICopyable<MinGrowEnhancement>.getCopy()
        {
            return new MinGrowEnhancement(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<MinGrowEnhancement>)this).getCopy();
        }
    }
}
