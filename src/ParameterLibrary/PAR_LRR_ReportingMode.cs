/*
 * Stores an LR_ReportingMode choice as a parameter atom, serialized as ReportingMode and
 * defaulting to UseBoth. _ReportingMode is the editable view of the base _Value. _UseCenterOnly
 * derives a yes/no answer from that same value, so the two always agree and the class keeps no
 * state of its own beyond the enum.
 */
using System.ComponentModel;

using Misc.Attributes;

using PSerialization.Attributes;


using SmartPropertyGridExtendedLib.Attributes;
using PopupDialogLib;

using Selmerix.Localization;

using static RemoteClassLib.InspectionUpdateCommands;


using InspectionManagerLib;

namespace ParameterLibrary
{
    /// <summary>
    /// PAR_LRR_ReportingMode
    /// </summary>
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_LRR_ReportingMode : PARAtomSimpleValue<PARCOMPANION_LRR_ReportingMode,LR_ReportingMode>
    {
        protected override bool ValueEquals(LR_ReportingMode rhs)//override for LR_ReportingMode for local values, as ValueEquals<> comparison doesn't work
        {
            return _Value == rhs;
        }

        //public properties
        [PSerializable]
        [PSerializedAs("ReportingMode")]
        public LR_ReportingMode _ReportingMode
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
        /// <summary>
        /// Hidden from the property grid because it is computed and has no setter; it also carries
        /// no serialization attributes, so it is never stored separately.
        /// </summary>
        [Browsable(false)]
        public bool _UseCenterOnly
        {
            get
            {
                // With the default UseBoth this is false; it becomes true only after
                // _ReportingMode is set to UseCenter.
                return _Value == (int)(LR_ReportingMode.UseCenter);
            }
        }

        #region constructors
        public PAR_LRR_ReportingMode()
        {
            _Value = LR_ReportingMode.UseBoth;	//default value
        }
        public PAR_LRR_ReportingMode(PAR_LRR_ReportingMode src)	//NEEDED	//copy constructor to support copy
            : base(src)
        {
        }
        #endregion

		// initialize MetaData
		static PAR_LRR_ReportingMode()
        {
			PARLibraryElement.initStatic(typeof(PAR_LRR_ReportingMode));
		}


    } // end public class PAR_LRR_ReportingMode : PARAtomSimpleValue<LR_ReportingMode>

}	//end namespace ParameterLibrary
