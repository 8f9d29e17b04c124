/*
 * Holds a RotationCorrelationNormalization setting as a parameter that a PARGroup or
 * InspectionBase can contain and serialize. The base keeps the value in _Value; this class
 * supplies equality, a serialized alias and a default.
 */
using RemoteClassLib;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;
namespace ParameterLibrary
{
	[ContainmentInheritable (typeof (PARGroup), typeof (InspectionBase))]
	[PSerializableIfContainedBy (typeof (PARGroup), typeof (InspectionBase))]
	public class PAR_RotationNormalization : PARAtomSimpleValue <PARCOMPANION_RotationNormalization, RotationCorrelationNormalization>
	{
		protected override bool ValueEquals (RotationCorrelationNormalization rhs)
		{
			return _Value == rhs;
		}

		/// <summary>
		/// Stored under the name RotationNormalization. Both accessors forward to _Value.
		/// </summary>
		[PSerializable]
		[PSerializedAs("RotationNormalization")]
		public RotationCorrelationNormalization _RotationNormalization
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

		public PAR_RotationNormalization ()
		{
			// The default is cross correlation. Copies skip this, since the copy constructor calls
			// only base (src).
			_Value = RotationCorrelationNormalization.RCN_CrossCorrelation;
		}
		public PAR_RotationNormalization (PAR_RotationNormalization src) : base (src)
		{
		}

		/// <summary>
		/// Registers the type with PARLibraryElement once, before first use.
		/// </summary>
		static PAR_RotationNormalization ()
		{
			PARLibraryElement.initStatic (typeof (PAR_RotationNormalization));
		}
	}
}
