/*
 * Two parameter atoms, each holding one enum value in the inherited _Value and pairing it with its
 * companion type through the first generic argument. Both show under the same Advanced Settings
 * category. FuzzyEdgeRemoval is serialized inside a PARGroup, RetroSpecContrast or
 * MeasurementAlgorithmBase. DefectType is serialized only inside a PARGroup or RetroSpecContrast.
 */
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;

using Misc;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization;
using PSerialization.Attributes;

using ParameterLibrary;
using ParameterLib;

using Misc.Attributes;

using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;

using Selmerix.Localization;


namespace ParameterLibrary
{
	#region auto classes

	//---------------------[<PARAMETER ITEM TEMPLATE>]---------------------
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Algorithms.RetroSpecContrast), typeof(InspectionManagerLib.Algorithms.MeasurementAlgorithmBase))]
	[SmartPropertyGridExtendedLib.Attributes.ContainmentInheritable(typeof(InspectionManagerLib.Algorithms.RetroSpecContrast), typeof(InspectionManagerLib.Algorithms.MeasurementAlgorithmBase))]
	public class PAR_CIFuzzyEdgeRemoval : PARAtomSimpleValue< PARCOMPANION_CI_FuzzyEdgeRemoval, FuzzyEdgeRemoval>
	{
		/// <summary>
		/// Uses the same category arguments as _DefectType below, so both properties share one
		/// group.
		/// </summary>
		[LocalizedCategory(3745, 0, "@Advanced Settings")]
		[PSerializable]
		[PSerializedAs("FuzzyEdgeRemovalLevel")]
		public FuzzyEdgeRemoval _FuzzyEdgeRemovalLevel
		{
			// Getter and setter simply forward to _Value, so the property and the atom's value can
			// never differ.
			get { return _Value; }
			set { _Value = value; }
		}
		protected override bool ValueEquals(FuzzyEdgeRemoval rhs)
		{
			// Enum equality on underlying values is the whole comparison; no tolerance applies.
			return _Value == rhs;
		}
		static PAR_CIFuzzyEdgeRemoval()
		{
			// Runs once per type before first use, so library setup precedes construction.
			PARLibraryElement.initStatic(typeof(PAR_CIFuzzyEdgeRemoval));
		}
		//Default Ctor
		public PAR_CIFuzzyEdgeRemoval() { _Value = 0; }
		/// <summary>
		/// Copy constructor relies on the base to copy the value; the default of 0 above is not
		/// applied.
		/// </summary>
		public PAR_CIFuzzyEdgeRemoval(PAR_CIFuzzyEdgeRemoval src) : base(src) { }
	}
	//---------------------[</PARAMETER ITEM TEMPLATE>]---------------------
	#endregion

	#region auto classes

	//---------------------[<PARAMETER ITEM TEMPLATE>]---------------------
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Algorithms.RetroSpecContrast))]
	[SmartPropertyGridExtendedLib.Attributes.ContainmentInheritable(typeof(InspectionManagerLib.Algorithms.RetroSpecContrast))]
	public class PAR_CIDefectType : PARAtomSimpleValue< PARCOMPANION_CI_DefectType, E_CI_DTYPE>
	{
		/// <summary>
		/// Category matches _FuzzyEdgeRemovalLevel above.
		/// </summary>
		[LocalizedCategory(3745, 0, "@Advanced Settings")]
		[PSerializable]
		[PSerializedAs("DefectType")]
		public E_CI_DTYPE _DefectType
		{
			// Forwards to _Value like the other atom.
			get { return _Value; }
			set { _Value = value; }
		}
		protected override bool ValueEquals(E_CI_DTYPE rhs)
		{
			// Same enum comparison as in PAR_CIFuzzyEdgeRemoval.
			return _Value == rhs;
		}
		static PAR_CIDefectType()
		{
			// Same once-per-type static setup as in PAR_CIFuzzyEdgeRemoval.
			PARLibraryElement.initStatic(typeof(PAR_CIDefectType));
		}
		//Default Ctor
		public PAR_CIDefectType() { _Value = (E_CI_DTYPE)2; }
		/// <summary>
		/// The copy keeps the source's value rather than the default cast set above.
		/// </summary>
		public PAR_CIDefectType(PAR_CIDefectType src) : base(src) { }
	}
	//---------------------[</PARAMETER ITEM TEMPLATE>]---------------------
	#endregion
}
