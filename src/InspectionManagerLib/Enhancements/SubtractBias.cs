/*
 * Bias-subtraction enhancement node that holds an enable flag and a black-level parameter, and
 * sends them to a sensor as a SubtractBiasUpdate message. Construction, static registration,
 * factory methods and copying follow the same pattern as the other enhancements: the constructors
 * call initInstance or initCopy, and the static constructor calls InspectionBase.initStatic. The
 * node declares and registers no callbacks, so the SetupCallbacks step after deserialization has
 * nothing of its own to wire.
 */
namespace InspectionManagerLib.Enhancements
{
using System;
using System.Collections.Generic;
using Misc;
using Intellispec=Misc.Intellispec;
using Misc.Attributes;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using RemoteClassLib;
using Misc.Serialization;
using PSerialization.Attributes;
using InspectionUpdateCommands = RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes; // because of ContainmentInheritable



    public class SubtractBias : InspectionManagerLib.Enhancements.EnhancementsBase, ICopyable<SubtractBias>
    {
        public ParameterLibrary.PAR_BiasEnable _BiasEnable
        {
            get;
            set;
        }

        public ParameterLibrary.PAR_BiasBlackLevel _BlackLevel
        {
            get;
            set;
        }


        // Default constructor
        public SubtractBias() : this(false, null) { }

        /// <summary>
        /// Copy constructor.
        /// </summary>

        public SubtractBias(SubtractBias src) : base(src)
        {
            // Copies parameter state from src once the base copy constructor has run.
            initCopy(src);
        }


        /// <summary>
        /// The parameterless constructor calls this one with false and a null camera size.
        /// </summary>
        public SubtractBias(bool initialize, System.Drawing.Size? cameraDimensions_pix_) : base(cameraDimensions_pix_)
        {
            initInstance(initialize);
        }

        static SubtractBias()
        {
            // Registers the type once with the shared InspectionBase static setup before first
            // use.
            InspectionManagerLib.InspectionBase.initStatic(typeof(SubtractBias));
        }

        public override Intellispec.InspectionClassType _InspectionClassType
        {
            get
            {
                return Intellispec.InspectionClassType.Enhancement_SubtractBias;
            }
        }

        public override TreeDesignInfo _TreeDesignInfo
        {
            get
            {
                // Builds a new, empty condition list on every read, so each caller gets its own
                // TreeDesignInfo with no conditions.
                List<TreeDesignHandling.TreeDesignConditionInfo> TDCInfo = new List<TreeDesignHandling.TreeDesignConditionInfo>();

                return new TreeDesignInfo(TDCInfo);
            }
        }

        /// <summary>
        /// The factory overrides let base-class code create or copy instances of this type. The
        /// copy overload throws InvalidCastException if src is not a SubtractBias.
        /// </summary>
        protected override InspectionManagerLib.InspectionBase NewInstance()
        {
            return new SubtractBias();
        }

        protected override InspectionManagerLib.InspectionBase NewInstance(bool init, System.Drawing.Size? sensorDimensions_pix_)
        {
            return new SubtractBias(init, sensorDimensions_pix_);
        }

        protected override InspectionManagerLib.InspectionBase NewInstance(InspectionManagerLib.InspectionBase src)
        {
            return new SubtractBias((SubtractBias)src);
        }



        /// <summary>
        /// Empty on purpose here: neither parameter has a change handler, so there is nothing to
        /// declare or register.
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
            if (state == SerializationHandler.State.SetupCallbacks) setupCallbacks();
        }


        /// <summary>
        /// Fills a local update struct and passes its address and runtime type to
        /// TransmitSetup_Final. The address is used only inside that call, and the method returns
        /// true on every path.
        /// </summary>
        protected override unsafe bool TransmitSetup_(SensorID sensorID, InspectionUpdateCommands.InspectionMessageModifiers Modifier)
        {

            bool b = true;

            InspectionUpdateCommands.SubtractBiasUpdate supdate = new InspectionUpdateCommands.SubtractBiasUpdate();
            supdate.BaseData.InspectionID = (int)_UniqueID;
            supdate.BaseData.Modifier = Modifier;
            supdate.BaseData.InspectionType = (InspectionUpdateCommands.InspectionTypeDef.ESubtractBiasType);
            supdate.Data.BaseParams = GetBaseParams();
            // Unlike ClippingEnhancement, the enable flag is sent as its own field and the bias
            // value is sent even when the flag is false.
            supdate.Data._Enabled = _BiasEnable._BiasEnable;
            supdate.Data._BiasValue = _BlackLevel._Value;


            
            InspectionManager man = InspectionManager.Instance();
            // Asks the InspectionManager singleton which region extractions are still needed after
            // this inspection, based on its dependencies.
            supdate.Data.RegionExtractMethod = man.GetExtractionsNeededAfter(_DependsOn, _UniqueID);
            TransmitSetup_Final(sensorID, Modifier, (IntPtr)(&supdate), supdate.GetType());

            return b;
        }




        #region ICopyable members

        /// <summary>
        /// Explicit interface copy through the copy constructor. getCopy_ delegates to it.
        /// </summary>
        SubtractBias ICopyable<SubtractBias>.getCopy()
        {
            return new SubtractBias(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<SubtractBias>)this).getCopy();
        }

        #endregion

    }
    
    
}
