/*
 * Describes a smoothing-filter enhancement inspection and sends its settings to a sensor. Five
 * parameter objects hold the settings: enabled, sample scale, sample method, X filter size and Y
 * filter size. When setup is transmitted, their current values are copied into a
 * SmoothingFilterUpdate struct together with the base inspection data and the region extractions
 * needed after this inspection. A pointer to that struct is then handed to TransmitSetup_Final.
 * The constructors and the NewInstance overloads let the base class create fresh, initialized and
 * copied instances of this exact type. After a successful deserialization, setupCallbacks is
 * called again.
 */
using System;
using System.Drawing;

using Microsoft.SqlServer.Server;
using System.Runtime.Remoting.Messaging;
using static RemoteClassLib.InspectionUpdateCommands;
using System.Drawing.Imaging;
using Selmerix.Localization;

using Misc;
using Misc.Copying;
using Misc.Intellispec;
using Misc.Serialization;
using Misc.Diagnostics;

using Environment;

using ParameterLib;
using ParameterLibrary;

namespace InspectionManagerLib.Enhancements
{
	public class SmoothingFilterEnhancement: EnhancementsBase, ICopyable <SmoothingFilterEnhancement>
	{
		#region Parameters

		public PAR_SFE_Enabled _SmoothingFilterEnabled {get; set;}
		public PAR_SFE_SampleScale _SampleScale {get; set;}
		public PAR_SFE_SampleMethod _SampleMethod {get; set;}
		public PAR_SFE_XFilterSize _XFilterSize {get; set;}
		public PAR_SFE_YFilterSize _YFilterSize {get; set;}

		#endregion

		#region Public methods

		override public InspectionClassType _InspectionClassType
		{
			get { return InspectionClassType.SmoothingFilterEnhancement; }
		}

		override public TreeDesignInfo _TreeDesignInfo
		{
			get { return GetDefaultTreeDesignInfo(); }
		}

		#endregion

		#region Private members
		#region Serialization / Initialization

		/// <summary>
		/// Delegates with initialize false and no camera dimensions; the parameterless NewInstance
		/// overload creates instances through it.
		/// </summary>
		public SmoothingFilterEnhancement ()
		:this (initialize:false,  cameraDimensions_pix:null)
		{
		}

		/// <summary>
		/// The base constructor copies the shared inspection state first, then initCopy copies this
		/// type's state from src.
		/// </summary>
		public SmoothingFilterEnhancement (SmoothingFilterEnhancement src)
		: base (src)
		{
			initCopy (src);
		}

		public SmoothingFilterEnhancement (bool initialize, Size? cameraDimensions_pix)
		: base (cameraDimensions_pix)
		{
			initInstance (initialize:initialize);
		}

		/// <summary>
		/// Runs once per type before first use, so initStatic sees this exact type rather than a
		/// base type.
		/// </summary>
		static SmoothingFilterEnhancement ()
		{
			initStatic (typeof (SmoothingFilterEnhancement));
		}

		protected override InspectionBase NewInstance ()
		{
			return new SmoothingFilterEnhancement ();
		}

		protected override InspectionBase NewInstance (bool init, Size? sensorDimensions_pix_)
		{
			return new SmoothingFilterEnhancement (init, sensorDimensions_pix_);
		}

		protected override InspectionBase NewInstance (InspectionBase src)
		{
			return new SmoothingFilterEnhancement ((SmoothingFilterEnhancement) src);
		}

		protected override void declareCallbacks()
		{
		}

		protected override void registerCallbacks()
		{
		}
		#endregion

		#region Serialization
		/// <summary>
		/// The base checks run first; the Parameter-typed check on this instance runs after them.
		/// </summary>
		override protected void verifyInitialization ()
		{
			base.verifyInitialization ();

			IntializationCheck.checkFieldsInitialized (this, typeof (Parameter));
		}
		
		protected override void ensureVerify()
		{
			verifyInitialization();
		}

		public override void handleSerializationState(SerializationHandler.State state)
		{
			base.handleSerializationState (state);

			// Callbacks are set up only on the Deserialization_OK state; every other state is only
			// passed to the base. This class declares and registers no callbacks of its own.
			if (state == SerializationHandler.State.Deserialization_OK)
			{
				setupCallbacks ();
			}
		}
		#endregion

		/// <summary>
		/// Marked unsafe because it takes the address of the local command struct. That pointer
		/// stays valid only until this method returns, so TransmitSetup_Final must consume it
		/// during the call.
		/// </summary>
		unsafe override protected bool TransmitSetup_ (SensorID sensorID, InspectionMessageModifiers Modifier)
		{
			bool result = true;

			SmoothingFilterUpdate command = new SmoothingFilterUpdate();

			command.BaseData.InspectionID = (int)_UniqueID;
			command.BaseData.Modifier = Modifier;
			command.BaseData.InspectionType = InspectionTypeDef.SmoothingFilter;
			command.Data.BaseParams = GetBaseParams();

			// Each parameter wrapper exposes its value through a property of the same name, which
			// is read at transmit time.
			command.Data._Enabled = this._SmoothingFilterEnabled._SmoothingFilterEnabled;
			command.Data._SampleScale = this._SampleScale._SampleScale;
			command.Data._SampleMethod = this._SampleMethod._SampleMethod;
			command.Data._XFilterSize = this._XFilterSize._XFilterSize;
			command.Data._YFilterSize = this._YFilterSize._YFilterSize;

			InspectionManager inspectionManager = InspectionManager.Instance();
			// Asks the singleton manager which region extractions are still needed after this
			// inspection, given what it depends on.
			command.Data.RegionExtractMethod = inspectionManager.GetExtractionsNeededAfter(_DependsOn, _UniqueID);

			// Both the address and the struct's runtime type are passed, so the final step
			// receives the data together with its type.
			TransmitSetup_Final(
				sensorID: sensorID,
				modifier: Modifier,
				ptrDataToTransmit: new IntPtr(&command),
				typeofDataToTransmit: command.GetType());

			return result;
		}

		#endregion

		SmoothingFilterEnhancement ICopyable<SmoothingFilterEnhancement>.getCopy ()
		{
			return new SmoothingFilterEnhancement (this);
		}

		/// <summary>
		/// The non-generic copy forwards to the typed copy, so both paths use the copy constructor.
		/// </summary>
		Object ICopyable.getCopy_ ()
		{
			return (this as ICopyable<SmoothingFilterEnhancement>).getCopy ();
		}
	}
}
