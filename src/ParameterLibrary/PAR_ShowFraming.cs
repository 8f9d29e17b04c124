/*
 * Holds an on/off flag as a parameter that a PARGroup or InspectionBase can contain and serialize.
 * The generic base owns the value in _Value; this class adds a comparison, a serialized alias with
 * a category, and a default of off.
 */
using RemoteClassLib;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;
using Misc.Attributes;
namespace ParameterLibrary
{
	[ContainmentInheritable (typeof (PARGroup), typeof (InspectionBase))]
	[PSerializableIfContainedBy (typeof (PARGroup), typeof (InspectionBase))]
	public class PAR_ShowFraming : PARAtomSimpleValue <InspectionManagerLib.ParameterCompanionLibrary.PARCOMPANION_ShowFraming, bool>
	{
		protected override bool ValueEquals (bool rhs)
		{
			return _Value == rhs;
		}

		/// <summary>
		/// Serialized as ShowFraming. Both accessors forward to _Value, so setting either name
		/// changes the same value.
		/// </summary>
		[LocalizedCategory(1501, 0, "@Diagnostics")]
		[PSerializable]
		[PSerializedAs ("ShowFraming")]
		public bool _ShowFraming
		{
			get
			{
				return _Value;
			}
			set
			{
				_Value = value;
			}
		}

		public PAR_ShowFraming ()
		{
			_Value = false;				// safety (in case this was previously created from a config file that had this value
		}
		/// <summary>
		/// Does not run the parameterless constructor, so a copy keeps the source's flag instead of
		/// resetting it to false.
		/// </summary>
		public PAR_ShowFraming (PAR_ShowFraming src) : base (src)
		{
		}

		/// <summary>
		/// Runs once per type before first use and registers it with PARLibraryElement.
		/// </summary>
		static PAR_ShowFraming ()
		{
			PARLibraryElement.initStatic (typeof (PAR_ShowFraming));
		}
	}
}
