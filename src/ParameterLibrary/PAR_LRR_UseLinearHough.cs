using InspectionManagerLib;
using PSerialization.Attributes;
using PSerialization;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
	using PARClassType = PAR_LRR_UseLinearHough;
	using PARCompanionClassType = PARCOMPANION_LRR_UseLinearHough;

	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]			// this is our own helper attribute, that eliminates a lot of redundancy in the Containment caller side
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]		// this is our own helper attribute, that eliminates a lot of redundancy in the Containment caller side
	public class PAR_LRR_UseLinearHough
		: PARAtomSimpleValue<PARCompanionClassType, bool>
	{
		/// <summary>
		/// Plain bool comparison decides whether two values are equal.
		/// </summary>
		protected override bool ValueEquals(bool rhs)
		{
			return _Value == rhs;
		}

		#region // Parameter Value Setters/Getters

		/// <summary>
		/// The serialized name is fixed as "UseLinearHough", so renaming this property leaves saved
		/// settings loadable; changing the string breaks loading them.
		/// </summary>
		[PSerializedAs("UseLinearHough")]
		[PSerializable]
		public bool _UseLinearHough { get { return _Value; } set { _Value = value; } }

		#endregion

		#region Constructors, etc...
		public PAR_LRR_UseLinearHough()
		{
			// Defaults to off, so line detection does not use the linear Hough transform unless it
			// is set.
			_Value = false;
		}
		/// <summary>
		/// Copy constructor; the base copies the value.
		/// </summary>
		public PAR_LRR_UseLinearHough(PARClassType src)
			: base(src)
		{}

		static PAR_LRR_UseLinearHough()
		{
			PARLibraryElement.initStatic(typeof(PAR_LRR_UseLinearHough));
		}
		#endregion
	}
}
