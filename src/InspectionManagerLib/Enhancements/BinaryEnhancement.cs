/*
 * Configures a binary enhancement inspection whose limit is either adaptive or fixed, and sends
 * that setup to a sensor. It holds four parameter objects and keeps only the limit matching the
 * chosen technique visible, through a callback on the technique parameter. It packs the parameter
 * values into a BinaryUpdate message for transmission. Construction, copying and loading from file
 * go through base-class hooks (initInstance, initCopy, setupCallbacks). SetupDependencies attaches
 * a percent formatter to the adaptive level.
 */
using System;
using System.Xml.Serialization;
using System.Security.Permissions;
using RemoteClassLib;
using Selmerix.Localization;
using static RemoteClassLib.InspectionUpdateCommands;
using Misc.Serialization;
using ParameterLib;
using Misc.Text;
using ParameterLibrary;
using System.Drawing;
using Misc.Collections;
using Misc.Copying;
using LimitsLib.Constraints2;
using System.Windows.Forms;
using Misc.Intellispec;
using Misc.Diagnostics;
using PopupDialogLib;
using InspectionManagerLib.Limits;

namespace InspectionManagerLib.Enhancements
{    
    public class BinaryEnhancement : EnhancementsBase, ICopyable<BinaryEnhancement>, ICopyable
    {
        
        public PAR_BinaryEnable _BinaryEnable { get; set; }
        public PAR_BinaryTechnique _BinaryTechnique { get; set; }
        public PAR_BinaryAdaptiveLimit _BinaryAdaptiveLimit { get; set; }
        public PAR_BinaryFixedLimit _BinaryFixedLimit { get; set; }

        /// <summary>
        /// Chains to the main constructor with initialize false and no camera dimensions, so
        /// initInstance receives false.
        /// </summary>
        public BinaryEnhancement()
            : this(false, null)
        { }

		/// <summary>
		/// One formatter for this instance's adaptive level; SetupDependencies attaches it and sets
		/// its units to abbreviated percent.
		/// </summary>
		readonly NumberFormatterWithUnits _PercentNumberFormatter = new NumberFormatterWithUnits();
		
        #region copy
        public BinaryEnhancement(BinaryEnhancement src) : base(src)
        {
            initCopy(src); // copy all Deep_Copyable parameter instances
        }
        #endregion

        #region Initialization and Setup
        public BinaryEnhancement(bool initialize, Size? cameraDimensions_pix_ /* only for InspectionFactory */) : base(cameraDimensions_pix_)
        {
            initInstance(initialize);
        }

        /// <summary>
        /// Runs once per type before its first use and hands the type to InspectionBase.initStatic.
        /// </summary>
        static BinaryEnhancement()
        {
            InspectionBase.initStatic(typeof(BinaryEnhancement));
        }

        #region Instance
        public override InspectionClassType _InspectionClassType
        {
            get
            {
                return InspectionClassType.Binary;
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
            return new BinaryEnhancement();
        }

        protected override InspectionBase NewInstance(bool init, Size? sensorDimensions_pix_)
        {
            return new BinaryEnhancement(init, sensorDimensions_pix_);
        }

        /// <summary>
        /// The cast throws InvalidCastException when src is another kind of inspection.
        /// </summary>
        protected override InspectionBase NewInstance(InspectionBase src)
        {
            return new BinaryEnhancement((BinaryEnhancement)src);
        }

        /// <summary>
        /// Declares the technique parameter under the key "BinaryTechnique"; registerCallbacks
        /// reuses that key when it attaches Event_BinaryTechnique.
        /// </summary>
        protected override void declareCallbacks()
        {
            Callbacks.declare("BinaryTechnique", _BinaryTechnique);
        }

        protected override void registerCallbacks()
        {
            Callbacks.reRegister("BinaryTechnique", _BinaryTechnique, new EventHandler(Event_BinaryTechnique));
        }

        public override void SetupDependencies()
        {
			base.SetupDependencies();
			_BinaryAdaptiveLimit._BinaryAdaptiveLevel._NumberFormatter = _PercentNumberFormatter;
			_PercentNumberFormatter._UnitsMsg = UnitsHelper.GetUnitsMsg(Units.Percent, UnitsDisplay.AbrEng);						
		}
		
		/// <summary>
		/// Keeps exactly one of the two limits visible. Adaptive shows the adaptive limit and hides
		/// the fixed one. Fixed, and any other technique value through the default branch, shows
		/// the fixed limit and hides the adaptive one.
		/// </summary>
		private void Event_BinaryTechnique(object sender, EventArgs e)
		{
			switch(_BinaryTechnique._BinaryTechnique)
			{
				case InspectionUpdateCommands.BinaryTechnique.BinaryTechnique_Adaptive:
					_BinaryAdaptiveLimit.SetVisible(true);
					_BinaryFixedLimit.SetVisible(false);
					break;
				case InspectionUpdateCommands.BinaryTechnique.BinaryTechnique_Fixed:
				default:
					_BinaryAdaptiveLimit.SetVisible(false);
					_BinaryFixedLimit.SetVisible(true);
					break;
			}
		}


        #endregion
        #endregion

        #region verify
        protected override void verifyInitialization()
        {
            base.verifyInitialization();
            // After the base checks, passes Parameter as the field type for IntializationCheck to
            // verify on this instance.
            IntializationCheck.checkFieldsInitialized(this, typeof(Parameter));
        }

        protected override void ensureVerify()
        {
            verifyInitialization();
        }
        #endregion verify

        #region Serialization
        public override void handleSerializationState(SerializationHandler.State state)
        {
            base.handleSerializationState(state);

            switch (state)
            {
                // After loading from file, callback setup is redone for the loaded instance; every
                // other state gets only the base handling.
                case SerializationHandler.State.AfterReadingFromFile:
                    setupCallbacks();
                    break;
            }
        }
        #endregion

        #region Transmission
        /// <summary>
        /// Unsafe because the message struct is passed on by the address of a local variable.
        /// </summary>
        protected unsafe override bool TransmitSetup_(SensorID sensorID, InspectionMessageModifiers Modifier)
        {
            bool success = true;
            BinaryUpdate IM = new BinaryUpdate();

            IM.BaseData.InspectionID = (int)_UniqueID; // this is the unique inspection ID
            IM.BaseData.Modifier = Modifier;
            IM.BaseData.InspectionType = InspectionTypeDef.InspectionType_Binary;

            // Fill in Data
            IM.Data.BaseParams = GetBaseParams();
            // Both limit values below are sent whatever technique is selected.
            IM.Data._Enabled = _BinaryEnable._BinaryEnable;
            IM.Data._BinaryTechnique = _BinaryTechnique._BinaryTechnique;
            IM.Data._PeakPercentile = _BinaryAdaptiveLimit._Value;
            IM.Data._Grayshade = _BinaryFixedLimit._Value;

            InspectionManager SettingsClass = InspectionManager.Instance();
            // Filled in by the InspectionManager singleton from _DependsOn and this inspection's
            // ID.
            IM.Data.RegionExtractMethod = SettingsClass.GetExtractionsNeededAfter(_DependsOn, _UniqueID);

            // The pointer refers to the stack-local IM, so it stays valid only until this method
            // returns; TransmitSetup_Final has to use or copy the data during the call.
            TransmitSetup_Final(sensorID, Modifier, (IntPtr)(&IM), IM.GetType());

            // success is never changed, so the result is true unless a call above throws.
            return success;
        }

        #endregion
        #region copy
        BinaryEnhancement ICopyable<BinaryEnhancement>.getCopy()
        {
            return new BinaryEnhancement(this);
        }

        /// <summary>
        /// Routes the untyped copy through the typed getCopy, so both return a new instance made by
        /// the copy constructor.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<BinaryEnhancement>)this).getCopy();
        }
        #endregion
          
        /// <summary>
        /// title for the imports
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override string ObjectDescription
        {
            get
            {
                // Uses the enable parameter's description as the object's title; the cast throws
                // if GetDescription returns something other than a string.
                return (string)_BinaryEnable.GetDescription();
            }
        }
    }
}
