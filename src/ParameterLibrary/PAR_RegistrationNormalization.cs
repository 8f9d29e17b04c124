/*
 * Holds a RegistrationCorrelationNormalization setting as a parameter that a PARGroup or
 * InspectionBase can contain and serialize. The generic base stores the value in _Value; this
 * class adds only an equality check, a serialized alias and a default.
 */
using RemoteClassLib;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;
namespace ParameterLibrary
{
	[ContainmentInheritable (typeof (PARGroup), typeof (InspectionBase))]
	[PSerializableIfContainedBy (typeof (PARGroup), typeof (InspectionBase))]
	public class PAR_RegistrationNormalization : PARAtomSimpleValue <PARCOMPANION_RegistrationNormalization, RegistrationCorrelationNormalization>
	{
		protected override bool ValueEquals (RegistrationCorrelationNormalization rhs)
		{
			return _Value == rhs;
		}

		/// <summary>
		/// Serialized under the name RegistrationNormalization. Reads and writes pass straight
		/// through to _Value, so there is one stored value.
		/// </summary>
		[PSerializable]
		[PSerializedAs("RegistrationNormalization")]
		public RegistrationCorrelationNormalization _RegistrationNormalization
		{
			get
			{
				return _Value;
			}
			set
			{
				_Value = value;
			}
		}

		public PAR_RegistrationNormalization ()
		{
			// A new instance starts at percent correlation. The copy constructor does not chain to
			// this one, so a copy keeps whatever the base copies from src.
			_Value = RegistrationCorrelationNormalization.RCN_PercentCorrelation;
		}
		public PAR_RegistrationNormalization (PAR_RegistrationNormalization src) : base (src)
		{
		}

		/// <summary>
		/// Runs once, before the type is first used, to register it with PARLibraryElement.
		/// </summary>
		static PAR_RegistrationNormalization ()
		{
			PARLibraryElement.initStatic (typeof (PAR_RegistrationNormalization));
		}
	}
}
