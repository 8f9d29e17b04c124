/*
 * Boolean parameter that starts at false and is serialized under "ArcsEnabled" when contained by a
 * PARGroup or an InspectionBase. Its property maps straight onto the base value.
 */
using System.ComponentModel;


using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
	//***********************************************************
	/// <summary>allow arcs computed at end of inspection</summary>
	//***********************************************************
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	[PSerialization.Attributes.PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class   PAR_ArcsEnabled : PARAtomSimpleValue<PARCOMPANION_ArcsEnabled, bool>
	{
		public   PAR_ArcsEnabled()
		{
			// false is also the field's default, so this assignment raises no Notify.
			_Value	= false;
		}
		public   PAR_ArcsEnabled(PAR_ArcsEnabled   src)
		: base(src)
		{
		}

		static PAR_ArcsEnabled()
		{
			PARLibraryElement.initStatic(typeof(PAR_ArcsEnabled));
		}

		[PSerialization.Attributes.PSerializedAs   ("ArcsEnabled")]
		[PSerialization.Attributes.PSerializable]
		[Category("@UNDEFINED")]
		public   bool   _ArcsEnabled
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
		/// This comparison decides whether a write of _ArcsEnabled raises Notify; writing the
		/// current value raises nothing.
		/// </summary>
		protected override bool ValueEquals(bool rhs)
		{
			return this._Value == rhs;
		}
	}
}
