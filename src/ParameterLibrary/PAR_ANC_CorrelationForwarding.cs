/*
 * Holds one boolean setting as a parameter atom: the value sits in the base class's _Value, one
 * property exposes it under the serialized name CorrelationForwarding, and new instances default
 * to false.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using System.ComponentModel;

namespace ParameterLibrary
{
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class
		PAR_ANC_CorrelationForwarding
		:
		PARAtomSimpleValue<PARCOMPANION_ANC_CorrelationForwarding, bool>
	{
		protected override bool ValueEquals(bool rhs)
		{
			return _Value == rhs;
		}

		[PSerializedAs("CorrelationForwarding")]
		[Category("`Settings")]
		[PSerializable]
		public bool _CorrelationForwarding { get => _Value; set => _Value = value; }

		static PAR_ANC_CorrelationForwarding()
		{
			initStatic(typeof(PAR_ANC_CorrelationForwarding));
		}

		public PAR_ANC_CorrelationForwarding()
		{
			_Value = false;
		}
		/// <summary>
		/// Copying is left entirely to the base constructor, since this type adds no state of its
		/// own.
		/// </summary>
		public PAR_ANC_CorrelationForwarding(PAR_ANC_CorrelationForwarding src) : base(src)
		{ }
	}

}
