/*
 * Holds which ContrastFilteringTechnique is used, defaulting to IS_NO_FILTER.
 * _ContrastCompressionTechnique is the serialized name for the inherited _Value, so reading or
 * writing either one changes the same value. The static constructor registers the type with
 * PARLibraryElement.initStatic before first use. The copy constructor relies on the base class to
 * carry the value across.
 */
using Misc.Copying;
using ParameterLib;
using PSerialization.Attributes;
using Selmerix.Localization;
using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
	[SmartPropertyGridExtendedLib.Attributes.ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	[PSerialization.Attributes.PSerializableIfContainedByAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class PAR_TM_ContrastCompressionTechnique : PARAtomSimpleValue<PARCOMPANION_TM_ShadowReductionTechnique, ContrastFilteringTechnique>
	{
		#region Overridables
		/// <summary>
		/// Compares enum members directly, so two values are equal only if they are the same
		/// member.
		/// </summary>
		protected override bool ValueEquals(ContrastFilteringTechnique rhs) { return this._Value == rhs; }
		#endregion

		#region Persistable

		[PSerializedAs("ContrastCompressionTechnique")]
		[PSerializable()]
		public ContrastFilteringTechnique _ContrastCompressionTechnique { get { return _Value; } set { _Value = value; } }
		#endregion

		#region Construction
		public PAR_TM_ContrastCompressionTechnique()
			:base()
		{
			// Only the parameterless constructor sets this default; the copy constructor leaves
			// the value to the base copy.
			this._Value = ContrastFilteringTechnique.IS_NO_FILTER;
		}
		public PAR_TM_ContrastCompressionTechnique(PAR_TM_ContrastCompressionTechnique src)
			: base(src)
		{
		}//end copy ctor

		static PAR_TM_ContrastCompressionTechnique()
		{
			PARLibraryElement.initStatic(typeof(PAR_TM_ContrastCompressionTechnique));
		}
		#endregion
	};//end class
}//end namespace
