/*
 * Wraps a single bool flag as a parameter for InspectionBase containers, true on fresh instances;
 * the serialized _UseHPFilter property forwards to the base _Value and the static constructor
 * registers the type with PARLibraryElement.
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
	public class PAR_TM_UseHPFilter : PARAtomSimpleValue<PARCOMPANION_TM_UseHPFilter, bool>
	{
		#region Overrides ParameterBase

		/// <summary>
		/// Both sides are bool, so this is a plain value comparison.
		/// </summary>
		protected override bool ValueEquals(bool rhs)
		{
			return _Value == rhs;
		}

		#endregion

		#region Inherited from PARAtomSimpleValue

		[PSerializedAs("UseHPFilter")]
		[PSerializable()]
		public bool _UseHPFilter
		{
			get { return this._Value; }
			set { this._Value = value; }
		}

		#endregion

		#region Construction / Destruction

		public PAR_TM_UseHPFilter()
			: base()
		{
			// Default to true for back-compatibility.
			_Value = true;
		}

		/// <summary>
		/// The true default is not set here; only base(src) runs.
		/// </summary>
		public PAR_TM_UseHPFilter(PAR_TM_UseHPFilter src)
			: base(src)
		{
		}

		#endregion

		#region Static ctor

		static PAR_TM_UseHPFilter()
		{
			PARLibraryElement.initStatic(typeof(PAR_TM_UseHPFilter));
		}

		#endregion
	}
}
