/*
 * Holds one RemoteClassLib.PolarResolution setting as a parameter atom; the value lives in the
 * base class's _Value, is compared with == in ValueEquals, and is exposed to serialization and the
 * property grid as PolarResolution.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using System.ComponentModel;
using ParameterLibrary;


namespace ParameterLibrary
{
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class
		PAR_ANC_PolarResolution
		:
		PARAtomSimpleValue<PARCOMPANION_ANC_PolarResolution, RemoteClassLib.PolarResolution>
	{
		protected override bool ValueEquals(RemoteClassLib.PolarResolution rhs)
		{
			return _Value == rhs;
		}

		[PSerializedAs("PolarResolution")]
		[PSerializable]
		[Category("`Settings")]
		public RemoteClassLib.PolarResolution _PolarResolution { get => _Value; set => _Value = value; }

		
		
		static PAR_ANC_PolarResolution()
		{
			initStatic(typeof(PAR_ANC_PolarResolution));
		}

		public PAR_ANC_PolarResolution()
		{
			// Default for a freshly built instance; the copy constructor skips this and relies on
			// the base constructor with src.
			_Value = RemoteClassLib.PolarResolution._128bits;
		}
		public PAR_ANC_PolarResolution(PAR_ANC_PolarResolution src) : base(src)
		{ }



	}

}
