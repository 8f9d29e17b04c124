/*
 * Wraps a single AngularSamples value as a parameter whose serialized property reads and writes
 * the base _Value; new instances default to AngularSamples._256 and the static constructor
 * registers the type with PARLibraryElement.
 */
using Misc;
using Misc.Attributes;
using PSerialization.Attributes;
using RemoteClassLib;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;
using PSerialization;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
	[ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionBase))]
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
	public class PAR_AngularSamples : PARAtomSimpleValue<PARCOMPANION_AngularSamples, AngularSamples>
	{
		#region Overrides ParameterBase

		/// <summary>
		/// Plain == comparison against the held value.
		/// </summary>
		protected override bool ValueEquals(AngularSamples rhs)
		{
			return _Value == rhs;
		}

		#endregion

		#region Inherited from PARAtomSimpleValue

		[PSerializable()]
		[PSerializedAs("AngularSamples")]
		public AngularSamples _AngularSamples
		{
			get { return this._Value; }
			set { this._Value = value; }
		}

		#endregion

		#region Construction / Destruction

		public PAR_AngularSamples()
			: base( )
		{
			_Value = AngularSamples._256;
		}

		/// <summary>
		/// Only base(src) runs on this path, so the _256 default set by the parameterless
		/// constructor is not applied here.
		/// </summary>
		public PAR_AngularSamples(PAR_AngularSamples src)
			: base(src)
		{

		}

		#endregion

		#region Static ctor

		static PAR_AngularSamples()
		{
			PARLibraryElement.initStatic(typeof(PAR_AngularSamples));
		}

		#endregion
	}
}
