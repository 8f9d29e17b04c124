/*
 * Wraps a single bool flag as a parameter for InspectionBase containers, true on fresh instances;
 * the serialized _UseHann property forwards to the base _Value and the static constructor
 * registers the type once with PARLibraryElement.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;
using PSerialization;
using RemoteClassLib;
using Misc.Attributes;
using Misc;

namespace ParameterLibrary
{
	[ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionBase))]
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
	public class PAR_TM_UseHann : PARAtomSimpleValue<PARCOMPANION_TM_UseHann, bool>
	{
		#region Overrides ParameterBase

		protected override bool ValueEquals(bool rhs)
		{
			return _Value == rhs;
		}

		#endregion

		#region Inherited from PARAtomSimpleValue

		[PSerializable()]
		[PSerializedAs("UseHann")]
		public bool _UseHann
		{
			get { return this._Value; }
			set { this._Value = value; }
		}

		#endregion

		#region Construction / Destruction

		public PAR_TM_UseHann()
			: base( )
		{
			// Default to true for back-compatibility.
			_Value = true;
		}

		/// <summary>
		/// Only base(src) runs, so the true default from the parameterless constructor is skipped
		/// on this path.
		/// </summary>
		public PAR_TM_UseHann(PAR_TM_UseHann src)
			: base(src)
		{

		}

		#endregion

		#region Static ctor

		static PAR_TM_UseHann()
		{
			PARLibraryElement.initStatic(typeof(PAR_TM_UseHann));
		}

		#endregion
	}
}
