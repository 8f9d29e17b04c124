/*
 * Holds the Savitsky-Golay filter on/off flag as a boolean parameter atom, stored in the base
 * class's _Value, serialized as SavgolEnabled and listed in its own property-grid category.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using System.ComponentModel;

namespace ParameterLibrary
{
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class
		PAR_ANC_SavgolEnabled
		:
		PARAtomSimpleValue<PARCOMPANION_ANC_SavgolEnabled, bool>
	{
		protected override bool ValueEquals(bool rhs)
		{
			return _Value == rhs;
		}
		[Category("`Savitsky-Golay Filter")]
		[PSerializable]
		[PSerializedAs("SavgolEnabled")]
		public bool _SavgolEnabled { get => _Value; set => _Value = value; }

		static PAR_ANC_SavgolEnabled()
		{
			initStatic(typeof(PAR_ANC_SavgolEnabled));
		}

		/// <summary>
		/// A new instance has the filter enabled, while the copy constructor takes its state from
		/// src through the base.
		/// </summary>
		public PAR_ANC_SavgolEnabled()
		{
			_Value = true;
		}
		public PAR_ANC_SavgolEnabled(PAR_ANC_SavgolEnabled src) : base(src)
		{ }
	}
}
