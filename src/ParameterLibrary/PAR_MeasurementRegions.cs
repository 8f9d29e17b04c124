/*
 * Wraps a single MeasurementRegions value as a parameter for InspectionBase containers, defaulting
 * to MeasurementRegions.None; unlike its siblings the serialized property also carries a
 * LocalizedCategory attribute, and the static constructor registers the type with
 * PARLibraryElement.
 */
using PSerialization.Attributes;
using Misc.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;
using PSerialization;
using static RemoteClassLib.InspectionUpdateCommands;
using Misc;

namespace ParameterLibrary
{

	[ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionBase))]
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
	public class PAR_MeasurementRegions : PARAtomSimpleValue<PARCOMPANION_MeasurementRegions, MeasurementRegions>
	{
		#region Inherited from PARAtomSimpleValue

		/// <summary>
		/// Forwards straight to the base _Value, so setting it here changes what ValueEquals
		/// compares against.
		/// </summary>
		[LocalizedCategory(3253, 1, "@Settings")]
		[PSerializable()]
		[PSerializedAs("MeasurementRegions")]
		public MeasurementRegions _MeasurementRegions
		{
			get { return this._Value; }
			set { this._Value = value; }
		}

		#endregion

		#region Construction / Destruction

		public PAR_MeasurementRegions()
			: base()
		{
			_Value = MeasurementRegions.None;
		}

		/// <summary>
		/// None is not assigned here; only base(src) runs.
		/// </summary>
		public PAR_MeasurementRegions(PAR_MeasurementRegions src)
			: base(src)
		{
		}

		#endregion

		#region overrides PARAtomSimpleValue

		protected override bool ValueEquals(MeasurementRegions rhs)
		{
			return _Value == rhs;
		}
		#endregion

		#region Static ctor

		static PAR_MeasurementRegions()
		{
			PARLibraryElement.initStatic(typeof(PAR_MeasurementRegions));
		}

		#endregion
	}
}
