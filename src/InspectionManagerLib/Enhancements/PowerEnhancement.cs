/*
 * Models the power enhancement inspection. Two parameter objects hold the enable flag and the
 * power value, and TransmitSetup_ copies them into a PowerUpdate together with the base parameters
 * and the region extractions still needed. It then hands that PowerUpdate to TransmitSetup_Final
 * by address. A new instance runs initInstance after the base constructor, while a copy runs
 * initCopy. The NewInstance overrides let the base class build this concrete type for default,
 * sized or copied instances. No callbacks are declared or registered here, but setupCallbacks
 * still runs once copying or deserialization reports the descrningCopyOrFrmSerialization state.
 */
using Misc.Intellispec;
using PSerialization.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using System.Collections.Generic;
using System.Drawing;
using TreeDesignHandling;
namespace InspectionManagerLib.Enhancements
{
	public class PowerEnhancement : EnhancementsBase, Misc.Copying.ICopyable<PowerEnhancement>, Misc.Copying.ICopyable
	{
		#region Instance

		#region Identification			

		#endregion

		#region Common

		#endregion
		#region Unique

		public ParameterLibrary.PAR_PowerEnable _PowerEnable { get; set; }

		public ParameterLibrary.PAR_PowerValue _PowerValue { get; set; }
		#endregion
		#endregion

		#region Construction
		/// <summary>
		/// Passes false and a null size, so initInstance runs without initializing and the base
		/// gets no camera dimensions.
		/// </summary>
		public PowerEnhancement()
			: this(false, new Size?()) { }
		public PowerEnhancement(PowerEnhancement src)
			: base(src)
		{
			initCopy(src);
		}
		public PowerEnhancement(bool initialize, Size? cameraDimensions_pix_)
			: base(cameraDimensions_pix_)
		{
			initInstance(initialize);
		}
		/// <summary>
		/// Runs once, before the type is first used, so InspectionBase.initStatic sees this type
		/// before any instance exists.
		/// </summary>
		static PowerEnhancement()
		{
			InspectionBase.initStatic(typeof(PowerEnhancement));
		}
		#endregion

		#region InspectionsBase Hooks
		public override Misc.Intellispec.InspectionClassType _InspectionClassType { get { return InspectionClassType.Enhancements_Power; } }
		/// <summary>
		/// Each read builds a new TreeDesignInfo around an empty condition list, so this inspection
		/// adds no tree conditions.
		/// </summary>
		public override TreeDesignInfo _TreeDesignInfo
		{
			get
			{
				List<TreeDesignConditionInfo> treeDesignConditions = new List<TreeDesignConditionInfo>();

				return new TreeDesignInfo(treeDesignConditions);
			}
		}
		protected override InspectionBase NewInstance() { return new PowerEnhancement(); }
		protected override InspectionBase NewInstance(bool init, System.Drawing.Size? sensorDimensions_pix_) { return new PowerEnhancement(init, sensorDimensions_pix_); }
		/// <summary>
		/// The cast throws InvalidCastException if src is any other inspection type.
		/// </summary>
		protected override InspectionBase NewInstance(InspectionBase src) { return new PowerEnhancement((PowerEnhancement)src); }

		protected override void declareCallbacks()
		{
		}
		protected override void registerCallbacks()
		{
		}
		protected override void verifyInitialization()
		{
			base.verifyInitialization();
			Misc.Diagnostics.IntializationCheck.checkFieldsInitialized(this, typeof(ParameterLib.Parameter));
		}

		/// <summary>
		/// Routes the base class's verify step to the same check as verifyInitialization, so both
		/// paths test the Parameter fields.
		/// </summary>
		protected override void ensureVerify()
		{
			verifyInitialization();
		}
		public override void handleSerializationState(Misc.Serialization.SerializationHandler.State state)
		{
			base.handleSerializationState(state);
			if (state == Misc.Serialization.SerializationHandler.State.descrningCopyOrFrmSerialization)
				setupCallbacks();
		}
		
		#endregion

		#region Transmission

		/// <summary>
		/// setup is a stack local, so its address is valid only while TransmitSetup_Final runs. The
		/// method returns true in every case.
		/// </summary>
		unsafe protected override bool TransmitSetup_(SensorID sensorID, InspectionMessageModifiers Modifier)
		{
			bool rslt = true;
			PowerUpdate setup = new PowerUpdate();
			setup.BaseData.InspectionID = (int)this._UniqueID;
			setup.BaseData.Modifier = Modifier;
			setup.BaseData.InspectionType = InspectionTypeDef.Enhancements_Power;
			setup.Data.BaseParams = this.GetBaseParams();
			setup.Data._Enabled = this._PowerEnable._PowerEnable;
			setup.Data._PowerValue = this._PowerValue._Value;
			// Asks the shared InspectionManager which region extractions are needed after this
			// inspection, given the inspections listed in _DependsOn.
			setup.Data.RegionExtractMethod = InspectionManager.Instance().GetExtractionsNeededAfter(this._DependsOn, this._UniqueID);

			TransmitSetup_Final(sensorID, Modifier, new System.IntPtr(&setup), setup.GetType());
			return rslt;
		}
		#endregion

		// ICopyable
		PowerEnhancement Misc.Copying.ICopyable<PowerEnhancement>.getCopy() { return new PowerEnhancement(this); }
		object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PowerEnhancement>)this).getCopy(); }
	}
}
