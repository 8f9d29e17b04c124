/*
 * Keeps an enhancement step's enable flag and gray level, and sends them to a sensor as an
 * AbsDiffUpdate message. Each instance is built by a base constructor, followed by initInstance or
 * initCopy. The static constructor runs initStatic for the type once. The NewInstance overloads
 * and the ICopyable members let code that only knows InspectionBase create and copy this class.
 * After deserialization, setupCallbacks runs again; declareCallbacks and registerCallbacks add
 * nothing here. TransmitSetup_ fills the message from both parameters and from InspectionManager,
 * then passes the message's address to TransmitSetup_Final.
 */
namespace InspectionManagerLib.Enhancements
    {
    using System;
    using System.Drawing;
    using Selmerix.Localization;
    using Misc;
    using Misc.Serialization;
    using Misc.Intellispec;
    using Misc.Diagnostics;
    using Misc.Copying;
    using InspectionClassType = Misc.Intellispec.InspectionClassType;
    using RemoteClassLib;         
    using static RemoteClassLib.InspectionUpdateCommands;
    using RegionExtraction = RemoteClassLib.RegionExtraction;
    using Misc.Serialization;
    using ParameterLib;
    using ParameterLibrary;

    public class AbsDiffEnhancement : EnhancementsBase, ICopyable<AbsDiffEnhancement>
        {
        //--------------------------------------------------------
        // Enable
        //
        public PAR_AbsDiff_Enable                   _AbsDiffEnable { get; set; }

        //--------------------------------------------------------
        // Gray Level for ABSDIF
        //
        public PAR_AbsDiff_GrayLevel                _GrayLevel { get; set; }

        //---------------------------------------------------
        public AbsDiffEnhancement()
            :this(false, null)
            { }
        //---------------------------------------------------
        public AbsDiffEnhancement(AbsDiffEnhancement src)
            : base(src)
            {
            // initCopy runs only after the base constructor has handled src for the inherited
            // part.
            initCopy(src);
            }
        //--------------------------------------------------
        public AbsDiffEnhancement(bool initialize, Size? cameraDimensions_pix_)
            : base(cameraDimensions_pix_ )
            {
            // The parameterless constructor arrives here with initialize false and a null camera
            // size; the flag goes to initInstance unchanged.
            initInstance(initialize );
            }
        //-----------------------------------------------------
        static AbsDiffEnhancement()
            {
            AbsDiffEnhancement.initStatic(typeof(AbsDiffEnhancement));  // Check the names in the resource settings files.
            }
        //--------------------------------------------------
        public override InspectionClassType _InspectionClassType
            {
            get { return InspectionClassType.AbsDiff; }
            }

        //--------------------------------------------------
        public override TreeDesignInfo _TreeDesignInfo
            {
            get {  return this.GetDefaultTreeDesignInfo(); }
            }

        //---------------------------------------------------
        // Local instantiation.
        protected override InspectionBase NewInstance()
            {
            return new AbsDiffEnhancement();
            }

        //---------------------------------------------------
        protected override InspectionBase NewInstance(bool init, Size? sensorDimensions_pix_)
            {
            return new AbsDiffEnhancement(init, sensorDimensions_pix_);
            }

        //---------------------------------------------------
        protected override InspectionBase NewInstance(InspectionBase src)
            {
            // The cast assumes src is an AbsDiffEnhancement; any other InspectionBase makes this
            // throw InvalidCastException.
            return new AbsDiffEnhancement((AbsDiffEnhancement)src);
            }

        //---------------------------------------------------
        protected override void declareCallbacks()
            {
            }

        //---------------------------------------------------
        protected override void registerCallbacks()
            {
            }

        //---------------------------------------------------
        protected override void verifyInitialization()
            {
            base.verifyInitialization();

            // Runs after the base check, so inherited state is checked first; the Parameter type
            // argument names which kind of member this check looks for.
            IntializationCheck.checkFieldsInitialized(this, typeof(ParameterLib.Parameter));
            }

        //---------------------------------------------------
        protected override void ensureVerify()
            {
            this.verifyInitialization();
            }

        //---------------------------------------------------
        public override void handleSerializationState(SerializationHandler.State state)
            {
            base.handleSerializationState(state);
            switch (state)
                {
                // Only this state adds work here; every other state is left to the base handler,
                // which has already run above.
                case SerializationHandler.State.PostDeserialization_CompleteContruction:
                    {
                    // Runs after the base has handled the same state, so any base work for
                    // completed construction is done first.
                    setupCallbacks();
                    break;
                    } //--------------
                }
            }

        //---------------------------------------------------
        unsafe protected override bool TransmitSetup_(SensorID sensorID, InspectionMessageModifiers Modifier)
            {
            // Nothing below changes retv, so this method returns true.
            bool    retv = true;


            // Changing the types of enhancements require updating some setting code here.
            //
            AbsDiffUpdate    message = new AbsDiffUpdate();

            // _UniqueID is narrowed to int for the message; the same _UniqueID is also passed to
            // GetExtractionsNeededAfter below.
            message.BaseData.InspectionID       = (int)_UniqueID;
            message.BaseData.Modifier           = Modifier;
            message.BaseData.InspectionType     = InspectionTypeDef.AbsDiff;

            message.Data.BaseParams             = GetBaseParams();
            // Each value is read from an inner member of its parameter object, not from the
            // parameter itself.
            message.Data._Enabled               = _AbsDiffEnable._AbsDiffEnable;
            message.Data._GrayLevel             = _GrayLevel._Value;

            // Desired data for client.
            //
            InspectionManager manager = InspectionManager.Instance();
            // The extraction set from the manager is sent unchanged here, unlike
            // ColorLABEnhancement, which adds fast-extraction flags to it.
            message.Data.RegionExtractMethod = manager.GetExtractionsNeededAfter(_DependsOn, _UniqueID);

            // message is a local struct, so its address is valid only until this method returns;
            // GetType tells TransmitSetup_Final which layout the pointer refers to.
            TransmitSetup_Final(sensorID, Modifier, (IntPtr)(&message), message.GetType());
            return retv;
            }

        #region ICopyable Members

        //-------------------------------------------------------------------
        AbsDiffEnhancement ICopyable<AbsDiffEnhancement>.getCopy()
            {
            return new AbsDiffEnhancement(this);
            }

        //-------------------------------------------------------------------
        object ICopyable.getCopy_()
            {
            // The untyped copy goes through the typed one, so both paths build the copy with the
            // copy constructor.
            return ((ICopyable<AbsDiffEnhancement>)this).getCopy();
            }
        #endregion
        }
    }
