/*
 * Wraps a single RadialSamples value as a parameter for InspectionBase containers, defaulting to
 * RadialSamples._128; its serialized property forwards to the base _Value and the static
 * constructor registers the type with PARLibraryElement.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;
using PSerialization;
using RemoteClassLib;
using Misc.Attributes;
using Misc;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
	[ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionBase))]
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
	public class PAR_RadialSamples : PARAtomSimpleValue<PARCOMPANION_RadialSamples, RadialSamples>
	{
		#region Overrides ParameterBase

		/// <summary>
		/// Plain == comparison between the held value and rhs.
		/// </summary>
		protected override bool ValueEquals(RadialSamples rhs)
		{
			return _Value == rhs;
		}

		#endregion

		#region Inherited from PARAtomSimpleValue

		[PSerializedAs("RadialSamples")]
		[PSerializable()]
		public RadialSamples _RadialSamples
		{
			get { return this._Value; }
			set { this._Value = value; }
		}

		#endregion

		#region Construction / Destruction

		public PAR_RadialSamples()
			: base()
		{
			_Value = RadialSamples._128;
		}

		/// <summary>
		/// Only base(src) runs, so the _128 default from the parameterless constructor is not
		/// applied.
		/// </summary>
		public PAR_RadialSamples(PAR_RadialSamples src)
			: base(src)
		{
		}

		#endregion

		#region Static ctor

		static PAR_RadialSamples()
		{
			PARLibraryElement.initStatic(typeof(PAR_RadialSamples));
		}

		#endregion
	}
}
