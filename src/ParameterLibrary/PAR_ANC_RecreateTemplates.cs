/*
 * Holds the RecreateTemplates flag as a boolean parameter atom; reads and writes of
 * _RecreateTemplates go straight to the base class's _Value, so serialization and the property
 * grid see the same stored flag.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using ParameterLibrary;

namespace ParameterLibrary
{
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class
		PAR_ANC_RecreateTemplates
		:
		PARAtomSimpleValue<PARCOMPANION_ANC_RecreateTemplates, bool>
	{
		protected override bool ValueEquals(bool rhs)
		{
			return _Value == rhs;
		}
		[PSerializedAs("RecreateTemplates")]
		[Category("`Settings")]
		[PSerializable]
		public Boolean _RecreateTemplates { get => _Value; set => _Value = value; }

		/// <summary>
		/// Runs once for the type before its first use and passes this type to the base's
		/// initStatic.
		/// </summary>
		static PAR_ANC_RecreateTemplates()
		{
			initStatic(typeof(PAR_ANC_RecreateTemplates));
		}

		public PAR_ANC_RecreateTemplates()
		{
			_Value = true;
		}

		public PAR_ANC_RecreateTemplates(PAR_ANC_RecreateTemplates src) : base(src)
		{ }
	}

}
