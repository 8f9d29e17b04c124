/*
 * Parameter holding a CL_SingleSetup mode, starting at Automatic and shown in the "@Centerline
 * Settings" category. It is serialized under "SetupMode", a name that differs from the property
 * name _SingleSetup.
 */
using System.ComponentModel;


using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
	//***********************************************************

	//***********************************************************
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	[PSerialization.Attributes.PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class   PAR_SingleSetup : PARAtomSimpleValue<PARCOMPANION_SingleSetup, CL_SingleSetup>
	{
		public   PAR_SingleSetup()
		{
			_Value	= CL_SingleSetup.Automatic;
		}
		public   PAR_SingleSetup(PAR_SingleSetup   src) : base(src)
		{
		}

		static PAR_SingleSetup()
		{
			// Registers the type with initStatic before the first instance is created.
			PARLibraryElement.initStatic(typeof(PAR_SingleSetup));
		}

		[PSerialization.Attributes.PSerializedAs   ("SetupMode")]
		[PSerialization.Attributes.PSerializable]
		[Category("@Centerline Settings")]
		public   CL_SingleSetup	_SingleSetup
		{
			get
			{
				return this._Value;
			}
			set
			{
				this._Value	= value;
			}
		}

		/// <summary>
		/// Enum equality here lets the base setter skip Notify when the mode is set to its current
		/// value.
		/// </summary>
		protected override bool ValueEquals(CL_SingleSetup rhs)
		{
			return this._Value == rhs;
		}
	}
}
