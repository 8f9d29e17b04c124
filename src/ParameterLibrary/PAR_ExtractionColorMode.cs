/*
 * Holds one ExtractionColorMode value as a parameter atom, starting at RGB. _ExtractionColorMode
 * is the attributed property over the base value, and the static constructor registers the type.
 */
using System.ComponentModel;
using Misc.Reflection;
using Misc.Attributes;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using SmartPropertyGridExtendedLib.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using Misc.Copying;
using PSerialization.Attributes;

using ParameterLib;






using InspectionManagerLib.Measurements;

namespace ParameterLibrary
{
	[PSerializableIfContainedByAttribute(typeof(InspectionManagerLib.Algorithms.Distribution))]
	[ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))] 
	public class PAR_ExtractionColorMode : PARAtomSimpleValue<PARCOMPANION_ExtractionColorMode, ExtractionColorMode> 
	{
		protected override bool ValueEquals(ExtractionColorMode rhs)
		{
			// Compares the held value with rhs using ==.
			return this._Value == rhs;
		}
		
		public PAR_ExtractionColorMode() 
		{
			// A copy does not reach this default, because the copy constructor defers to the base.
			this._Value = ExtractionColorMode.RGB;
		}
		
		public PAR_ExtractionColorMode(PAR_ExtractionColorMode src) 
			: base(src)
		{
		}
		
		[PSerializable]
		[PSerializedAs("ExtractionColorMode")]
		[Category("@Inspection Setup")]
		public ExtractionColorMode _ExtractionColorMode 
		{ 
			// This property is only a view of base._Value and stores nothing of its own.
			get { return base._Value; }
			set { base._Value = value; }
		}
		static PAR_ExtractionColorMode()
		{
			PARLibraryElement.initStatic(typeof(PAR_ExtractionColorMode));
		}
	}
}
