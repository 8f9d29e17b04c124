/*
 * Holds which GrainFilteringTechnique is used, defaulting to GF_ERODE_THEN_DILATE.
 * _GrainReductionTechnique is serialized as "GrainReductionTechnique" and passes straight through
 * to the inherited _Value. The static constructor registers the type with
 * PARLibraryElement.initStatic before first use. The copy constructor leaves the value to the base
 * class.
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

	public class PAR_TM_GrainReductionTechnique : PARAtomSimpleValue<PARCOMPANION_TM_GrainReductionTechnique, GrainFilteringTechnique>
	{
		#region Overridables
		/// <summary>
		/// Plain enum equality: equal only when both refer to the same member.
		/// </summary>
		protected override bool ValueEquals(GrainFilteringTechnique rhs) { return this._Value == rhs; }
		#endregion

		#region Persistable

		[PSerializedAs("GrainReductionTechnique")]
		[PSerializable()]
		public GrainFilteringTechnique _GrainReductionTechnique { get { return _Value; } set { _Value = value; } }
		#endregion

		#region Construction
		public PAR_TM_GrainReductionTechnique()
			:base()
		{
			// Applies only to newly built instances; the copy constructor does not run this body.
			this._Value = GrainFilteringTechnique.GF_ERODE_THEN_DILATE;
        }
		public PAR_TM_GrainReductionTechnique(PAR_TM_GrainReductionTechnique src)
			: base(src)
        {
		}//end copy ctor

		static PAR_TM_GrainReductionTechnique()
		{
			PARLibraryElement.initStatic(typeof(PAR_TM_GrainReductionTechnique));
		}
		#endregion
	};//end class
}//end namespace
