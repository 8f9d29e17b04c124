/*
 * Holds the RejectUnknownIDs flag as a boolean parameter atom; its stored value is the base
 * class's _Value, it is serialized as RejectUnknownIDs, and it defaults to false.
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
		PAR_ANC_RejectUnknownIDs
		:
		PARAtomSimpleValue<PARCOMPANION_ANC_RejectUnknownIDs, bool>
	{
		/// <summary>
		/// Two values count as equal only when both are true or both are false.
		/// </summary>
		protected override bool ValueEquals(bool rhs)
		{
			return _Value == rhs;
		}
		[Category("`Settings")]
		[PSerializable]
		[PSerializedAs("RejectUnknownIDs")]
		public Boolean _RejectUnknownIDs { get => _Value; set => _Value = value; }
		
		static PAR_ANC_RejectUnknownIDs()
		{
			initStatic(typeof(PAR_ANC_RejectUnknownIDs));
		}
		public PAR_ANC_RejectUnknownIDs()
		{
			_Value = false;
		}
		public PAR_ANC_RejectUnknownIDs(PAR_ANC_RejectUnknownIDs src) : base(src)
		{ }
	}

}
