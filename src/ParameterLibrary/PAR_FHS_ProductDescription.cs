/*
 * Parameter holding one FillProductDescription value, shown in the property grid under the Setup
 * category and serialized under the name FillProductDescription. The public property only passes
 * through to the base class's _Value. A new instance starts as Unfilled, while the copy
 * constructor sets nothing itself and relies on base(src).
 */
using System;
using Misc;
using Misc.StateManagement;
/**MISC*/
/**MISC*/
using Misc.Attributes;
using Misc.Serialization;
using PSerialization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using SmartPropertyGridExtendedLib.Interfaces;
using SmartPropertyGridExtendedLib;
using InspectionManagerLib;
using static RemoteClassLib.InspectionUpdateCommands;
using Selmerix.Localization;
namespace ParameterLibrary
{
	[ContainmentInheritableAttribute(typeof(PARGroup), new Type[] {
																typeof(InspectionManagerLib.InspectionBase)
														  })]
	[PSerializableIfContainedByAttribute(typeof(PARGroup), new Type[] {
																typeof(InspectionManagerLib.InspectionBase)
														  })]
	public class PAR_FHS_ProductDescription:PARAtomSimpleValue<PARCOMPANION_FHS_FillProductDescription, FillProductDescription>
	{
		[PSerializedAs("FillProductDescription")]
		[PSerializable]
		[Misc.Attributes.LocalizedCategoryAttribute(3789, 0, "@Setup")]
		public FillProductDescription _FillProductDescription
		{
			get
			{
				return _Value;
			}
			set
			{
				_Value=value;
			}
		}

		public PAR_FHS_ProductDescription()
			: base()
		{
			_Value=FillProductDescription.Unfilled;
		}
		public PAR_FHS_ProductDescription(PAR_FHS_ProductDescription src)
			: base(src)
		{

		}
		// Runs once per type before its first use, registering this class through
		// PARLibraryElement.initStatic.
		static PAR_FHS_ProductDescription()
		{
			PARLibraryElement.initStatic(typeof(PAR_FHS_ProductDescription));
		}
		#region ClonableInternals
		// Two values count as equal only when the stored _Value == rhs, and no other field is
		// compared.
		override protected bool ValueEquals(FillProductDescription rhs)
		{
			return this._Value == rhs;
		}
		#endregion
	
	}
}
