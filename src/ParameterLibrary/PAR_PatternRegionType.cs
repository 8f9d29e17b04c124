/*
 * Wraps a RemoteClassLib.PatternRegionType value as a parameter atom. New instances start at
 * PATTERN__UNDEFINED, and the value is serialized under the name "PatternRegionType" only when it
 * is contained by a PARGroup or an InspectionBase.
 */
namespace ParameterLibrary
{
	using Misc.Exceptions;
	using Misc.Enumerations;
	using Misc.Intellispec;
	using Misc.Attributes;
	using RemoteClassLib;
	using SmartPropertyGridExtendedLib.Attributes;
	using Misc.Copying;
	using Misc.Xml;
	using LimitsLib.Constraints2;
	using Misc.Serialization;
	using PSerialization.Attributes;
	using Selmerix.Localization;

	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class PAR_PatternRegionType : PARAtomSimpleValue<PARCOMPANION_PatternRegionType, RemoteClassLib.PatternRegionType>
	{
		/// <summary>
		/// Enum values are compared directly, so two parameters are equal exactly when their region
		/// types are equal.
		/// </summary>
		protected override bool ValueEquals(RemoteClassLib.PatternRegionType rhs)
		{
			return _Value == rhs;
		}
		[PSerializable, PSerializedAs("PatternRegionType")]
		public RemoteClassLib.PatternRegionType _PatternRegionType
		{
			get { return _Value; }
			set { _Value = value; }
		}

		#region constructors ___________________________________
		public PAR_PatternRegionType() : base()
		{
			_Value = RemoteClassLib.PatternRegionType.PATTERN__UNDEFINED;
		} // parameterless constructor

		/// <summary>
		/// Adds nothing to the base copy, so the value comes from the base class copy logic.
		/// </summary>
		public PAR_PatternRegionType(PAR_PatternRegionType src)
			: base(src)
		{
		} // copy constructor

		static PAR_PatternRegionType()
		{
			PARLibraryElement.initStatic(typeof(PAR_PatternRegionType));
		}
		#endregion
	} // PAR_PatternRegionType
}
