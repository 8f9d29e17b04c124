/*
 * Holds a bool flag for showing feature data as a simple-value parameter. The _ShowFeatureData
 * property passes straight through to the inherited _Value, so the serialized "ShowFeatureData"
 * entry and the Setup grid entry both read and write that one field.
 */
using Misc;
using Misc.Attributes;
using PSerialization;
using PSerialization.Attributes;
using RemoteClassLib;
using SmartPropertyGridExtendedLib.Attributes;
using ParameterLibrary;
using InspectionUpdateCommands = RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(ParameterLibrary.PARGroup),
	        typeof(InspectionManagerLib.InspectionBase))]
	[PSerializableIfContainedBy(typeof(ParameterLibrary.PARGroup),
		    typeof(InspectionManagerLib.InspectionBase))]
	public class PAR_FReg_ShowFeatureData :
		PARAtomSimpleValue<PARCOMPANION_FReg_ShowFeatureData, bool>
	{
		protected override bool ValueEquals(bool rhs) { return _Value == rhs; }

		[PSerializedAs("ShowFeatureData")]
		[PSerializable]
		[LocalizedCategory(3789, 0, "@Setup")]
		public bool _ShowFeatureData
		{
			get { return this._Value; }
			set { this._Value = value; }
		}

		public PAR_FReg_ShowFeatureData()
			: base()
		{
			// This flag starts off by default, unlike the feature-centers flag, which starts on.
			// Copies get their value through base(src).
			this._Value = false;
		}

		public PAR_FReg_ShowFeatureData(PAR_FReg_ShowFeatureData src)
			: base(src)
		{ }
		
		static PAR_FReg_ShowFeatureData()
		{
			ParameterLibrary.PARLibraryElement.initStatic(typeof(PAR_FReg_ShowFeatureData));
		}
    }
}
