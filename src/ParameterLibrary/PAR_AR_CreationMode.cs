/*
 * Parameter atom wrapping one AR_CreationMode value in the inherited _Value. It is serialized only
 * when contained by a PARGroup or AdaptiveRegion.
 */
using System.Xml.Schema;


using ParameterLibrary;




using System.ComponentModel;
using RemoteClassLib;
using PSerialization;
using PSerialization.Attributes;
using Misc;
using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;
using Misc.Attributes;

namespace ParameterLibrary
{
	#region auto classes

	//---------------------[<PARAMETER ITEM TEMPLATE>]---------------------
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Regions.AdaptiveRegion))]
	[SmartPropertyGridExtendedLib.Attributes.ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.Regions.AdaptiveRegion))]
	public class PAR_AR_CreationMode : PARAtomSimpleValue<PARCOMPANION_AR_CreationMode, AR_CreationMode >
	{
		/// <summary>
		/// Stored under the name AR_CreationMode, so renaming the property does not change saved
		/// data.
		/// </summary>
		[PSerializable]
		[PSerializedAs("AR_CreationMode")]
		[Category("@Adaptive Region")]
		[SmartPropertyGridExtendedLib.Attributes.VisibilityRefreshOnModified]
		public AR_CreationMode _CreationMode
		{
			get { return _Value; }
			set { _Value = value; }
		}
		protected override bool ValueEquals(AR_CreationMode rhs)
		{
			// Enum == compares the underlying values.
			return _Value == rhs;
		}
		static PAR_AR_CreationMode()
		{
			// Runs once, before the type's first use, so library setup precedes any instance.
			PARLibraryElement.initStatic(typeof(PAR_AR_CreationMode));
		}
		//Default Ctor
		public PAR_AR_CreationMode() { _Value = (AR_CreationMode)65536; }
		/// <summary>
		/// Copies through the base copy constructor, keeping the source's value rather than the
		/// default set above.
		/// </summary>
		public PAR_AR_CreationMode(PAR_AR_CreationMode src) : base(src) { }
	}
	//---------------------[</PARAMETER ITEM TEMPLATE>]---------------------
	#endregion
}
