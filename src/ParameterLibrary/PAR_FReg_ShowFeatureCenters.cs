/*
 * Holds a bool flag for showing feature centers as a simple-value parameter. The flag is stored in
 * the inherited _Value and exposed through _ShowFeatureCenters, which is serialized as
 * "ShowFeatureCenters". It defaults to true.
 */
using Misc;
using Misc.Attributes;
using PSerialization;
using PSerialization.Attributes;
using RemoteClassLib;
using SmartPropertyGridExtendedLib.Attributes;
using ParameterLibrary;

namespace ParameterLibrary
{
	[PSerializableIfContainedBy(typeof(ParameterLibrary.PARGroup),
		typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(ParameterLibrary.PARGroup),
	    typeof(InspectionManagerLib.InspectionBase))]
	public class PAR_FReg_ShowFeatureCenters :
		PARAtomSimpleValue<PARCOMPANION_FReg_ShowFeatureCenters, bool>
	{
		protected override bool ValueEquals(bool rhs) { return _Value == rhs; }

		[LocalizedCategory(3789, 0, "@Setup")]
		[PSerializable]
		[PSerializedAs("ShowFeatureCenters")]
		public bool _ShowFeatureCenters
		{
			get { return this._Value; }
			set { this._Value = value; }
		}
        public PAR_FReg_ShowFeatureCenters()
			: base()
		{
			// Only the parameterless constructor sets this default, and the copy constructor
			// leaves the value to base(src).
			this._Value = true;
		}

		public PAR_FReg_ShowFeatureCenters(PAR_FReg_ShowFeatureCenters src)
			: base(src)
		{ }

		/// <summary>
		/// A static constructor runs before the type is first used, so this static setup happens
		/// once per type.
		/// </summary>
		static PAR_FReg_ShowFeatureCenters()
		{
			ParameterLibrary.PARLibraryElement.initStatic(typeof(PAR_FReg_ShowFeatureCenters));
		}
    }
}
