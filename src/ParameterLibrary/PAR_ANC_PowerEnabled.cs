/*
 * Holds the Power Filter on/off flag as a boolean parameter atom, stored in the base class's
 * _Value and serialized under the name PowerEnabled.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using System.ComponentModel;

namespace ParameterLibrary
{
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class
		PAR_ANC_PowerEnabled
		:
		PARAtomSimpleValue<PARCOMPANION_ANC_PowerEnabled, bool>
	{
		protected override bool ValueEquals(bool rhs)
		{
			return _Value == rhs;
		}

		[PSerializedAs("PowerEnabled")]
		[Category("Power Filter")]
		[PSerializable]
		public bool _PowerEnabled { get => _Value; set => _Value = value; }

		static PAR_ANC_PowerEnabled()
		{
			initStatic(typeof(PAR_ANC_PowerEnabled));
		}
		
		/// <summary>
		/// New instances start with the flag set to true; the copy constructor instead relies on
		/// the base constructor with src.
		/// </summary>
		public PAR_ANC_PowerEnabled()
		{
			_Value = true;
		}

		public PAR_ANC_PowerEnabled(PAR_ANC_PowerEnabled src) : base(src)
		{ }
	}

}
