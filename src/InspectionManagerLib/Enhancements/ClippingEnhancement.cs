/*
 * Clipping enhancement node that holds an enabled flag, a clipping mode and a clipping range, and
 * sends them to a sensor as a ClippingUpdate message. The constructors hand their work to the base
 * class's initInstance or initCopy, and the static constructor registers the type once via
 * InspectionBase.initStatic. A callback keeps the range parameter informed of the current mode.
 * That callback is declared, registered, and set up again after deserialization reaches the
 * SetupCallbacks state.
 */
namespace InspectionManagerLib.Enhancements
{
using System;
using Intellispec=Misc.Intellispec;
using Misc.Copying;
using RemoteClassLib;
using Misc.Serialization;
using InspectionUpdateCommands = RemoteClassLib.InspectionUpdateCommands;



    public class ClippingEnhancement : InspectionManagerLib.Enhancements.EnhancementsBase, ICopyable<ClippingEnhancement>
    {
        public ParameterLibrary.PAR_ClippingEnabled _ClippingEnabled
        {
            get;
            set;
        }

        public ParameterLibrary.PAR_ClippingMode _ClippingMode
        {
            get;
            set;
        }

        public ParameterLibrary.PAR_ClippingRange _ClippingRange
        {
            get;
            set;
        }


        // Default constructor
        public ClippingEnhancement() : this(false, null) { }

        /// <summary>
        /// Copy constructor.
        /// </summary>

        public ClippingEnhancement(ClippingEnhancement src) : base(src)
        {
            // Copies the parameter state from src after the base copy constructor has copied the
            // base fields.
            initCopy(src);
        }


        /// <summary>
        /// initialize is passed on to initInstance, and the optional camera size goes to the base
        /// constructor. The parameterless constructor calls this one with false and null.
        /// </summary>
        public ClippingEnhancement(bool initialize, System.Drawing.Size? cameraDimensions_pix) : base(cameraDimensions_pix)
        {
            initInstance(initialize);
        }

        static ClippingEnhancement()
        {
            // Runs once per type before its first use, registering ClippingEnhancement with the
            // shared InspectionBase static setup.
            InspectionManagerLib.InspectionBase.initStatic(typeof(ClippingEnhancement));
        }

        public override Intellispec.InspectionClassType _InspectionClassType
        {
            get
            {
                return Intellispec.InspectionClassType.Enhancement_Clipping;
            }
        }

        public override TreeDesignInfo _TreeDesignInfo
        {
            get
            {
                // Uses the base class's default tree-design info, unlike SubtractBias, which
                // builds an empty condition list.
                return GetDefaultTreeDesignInfo();
            }
        }

        /// <summary>
        /// These three factory overrides let base-class code create, initialize or copy an instance
        /// of this concrete type without knowing it. The copy overload casts src and throws
        /// InvalidCastException if src is not a ClippingEnhancement.
        /// </summary>
        protected override InspectionManagerLib.InspectionBase NewInstance()
        {
            return new ClippingEnhancement();
        }

        protected override InspectionManagerLib.InspectionBase NewInstance(bool init, System.Drawing.Size? sensorDimensions_pix_)
        {
            return new ClippingEnhancement(init, sensorDimensions_pix_);
        }

        protected override InspectionManagerLib.InspectionBase NewInstance(InspectionManagerLib.InspectionBase src)
        {
            return new ClippingEnhancement((ClippingEnhancement)src);
        }



        protected override void declareCallbacks()
        {
            // The key "ClippingMode" must match the one used in registerCallbacks, or the handler
            // is not tied to the declared parameter.
            Callbacks.declare("ClippingMode", _ClippingMode);
        }

        protected override void registerCallbacks()
        {
            // reRegister binds Event_ClippingMode to the mode parameter under the same key as
            // declareCallbacks.
            Callbacks.reRegister("ClippingMode", _ClippingMode, new EventHandler(Event_ClippingMode));
        }


        private void Event_ClippingMode(object sender, EventArgs e)
        {
            // Forwards the new mode value to the range parameter so the range can react to a mode
            // change.
            _ClippingRange.Notify_ClippingMode(_ClippingMode._ClippingMode);
        }

        protected override void verifyInitialization()
        {
            base.verifyInitialization();
            // Runs the base checks first, then checks this object's fields of type
            // ParameterLib.Parameter.
            Misc.Diagnostics.IntializationCheck.checkFieldsInitialized(this, typeof(ParameterLib.Parameter));
        }

        protected override void ensureVerify()
        {
            verifyInitialization();
        }

        public override void handleSerializationState(SerializationHandler.State state)
        {
            base.handleSerializationState(state);
            // Callbacks are not carried through serialization, so a loaded object rewires them
            // only when the serializer reports the SetupCallbacks state.
            if (state == SerializationHandler.State.SetupCallbacks) setupCallbacks();
        }


        /// <summary>
        /// Builds the update struct as a local and passes its address as an IntPtr together with
        /// its runtime type to TransmitSetup_Final. The pointer is used only during that call,
        /// while the local still exists. The method returns true on every path.
        /// </summary>
        protected override unsafe bool TransmitSetup_(SensorID sensorID, InspectionUpdateCommands.InspectionMessageModifiers Modifier)
        {

            bool b = true;

            InspectionUpdateCommands.ClippingUpdate cupdate = new InspectionUpdateCommands.ClippingUpdate();
            cupdate.BaseData.InspectionID = (int)_UniqueID;
            cupdate.BaseData.Modifier = Modifier;
            cupdate.BaseData.InspectionType = (InspectionUpdateCommands.InspectionTypeDef.EClippingType);
            cupdate.Data.BaseParams = GetBaseParams();
            // The enabled flag is folded into the mode instead of being sent separately. For
            // example, with _ClippingEnabled false the sensor receives ECM_OFF whatever
            // _ClippingMode holds, and with it true the chosen mode is sent.
            cupdate.Data._ClippingMode = _ClippingEnabled._ClippingEnabled ? _ClippingMode._ClippingMode : InspectionUpdateCommands.ClippingModes.ECM_OFF;
            // The range minimum is sent as the black level and the maximum as the white level.
            cupdate.Data._BlackLevel = _ClippingRange._Min;
            cupdate.Data._WhiteLevel = _ClippingRange._Max;


            InspectionManager man = InspectionManager.Instance();
            // Asks the InspectionManager singleton which region extractions are still needed after
            // this inspection, given the inspections it depends on.
            cupdate.Data.RegionExtractMethod = man.GetExtractionsNeededAfter(_DependsOn, _UniqueID);
            TransmitSetup_Final(sensorID, Modifier, (IntPtr)(&cupdate), cupdate.GetType());

            return b;
        }




        #region ICopyable members

        /// <summary>
        /// Explicit interface copy. It returns a new instance built by the copy constructor, and
        /// the non-generic getCopy_ goes through this method.
        /// </summary>
        ClippingEnhancement ICopyable<ClippingEnhancement>.getCopy()
        {
            return new ClippingEnhancement(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<ClippingEnhancement>)this).getCopy();
        }

        #endregion

    }


}
