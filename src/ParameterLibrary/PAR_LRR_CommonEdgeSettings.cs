using PSerialization.Attributes;


using SmartPropertyGridExtendedLib.Attributes;
using PopupDialogLib;

using Selmerix.Localization;

using static RemoteClassLib.InspectionUpdateCommands;


using InspectionManagerLib;

namespace ParameterLibrary
{
    /// <summary>
    /// PAR_LRR_CommonEdgeSettings
    /// </summary>
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_LRR_CommonEdgeSettings : PARAtomSimpleValue<PARCOMPANION_LRR_CommonEdgeSettings, bool>
    {
        /// <summary>
        /// Compares the stored flag directly with the candidate value, so a parameter counts as
        /// unchanged only when both flags match.
        /// </summary>
        protected override bool ValueEquals(bool rhs)//override for bool for local values, as ValueEquals<> comparison doesn't work
        {
            return _Value == rhs;
        }

        // public properties
        [PSerializable]
        [PSerializedAs("UseCommonEdgeSettings")]
        public bool _UseCommonEdgeSettings
        {
            // The serialized name "UseCommonEdgeSettings" is what saved inspections store.
            // Renaming it would stop older saved values from loading.
            get
            {
                return _Value;
            }

            set
            {
                _Value = value;
            }
        }

        #region constructors
        public PAR_LRR_CommonEdgeSettings()
        {
            // New instances start with common edge settings switched on. Copies take the source
            // value instead.
            _Value = true;	//default value
        }
        /// <summary>
        /// Copying goes through the base class, which carries the stored value over from the
        /// source.
        /// </summary>
        public PAR_LRR_CommonEdgeSettings(PAR_LRR_CommonEdgeSettings src)	//NEEDED	//copy constructor to support copy
            : base(src)
        {
        }
        #endregion

		// initialize MetaData
		static PAR_LRR_CommonEdgeSettings()
        {
			// Registers this type's metadata once, before the first instance is created, so the
			// parameter library knows about it before any instance is used.
			PARLibraryElement.initStatic(typeof(PAR_LRR_CommonEdgeSettings));
		}


    } // end public class PAR_LRR_CommonEdgeSettings : PARAtomSimpleValue<bool>

}	//end namespace ParameterLibrary
