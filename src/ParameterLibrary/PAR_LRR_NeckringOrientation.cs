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
    /// PAR_LRR_NeckringOrientation
    /// </summary>
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_LRR_NeckringOrientation : PARAtomSimpleValue<PARCOMPANION_LRR_NeckringOrientation, LR_NeckringOrientation>
    {
        /// <summary>
        /// Direct enum equality decides whether the orientation has changed from a given value.
        /// </summary>
        protected override bool ValueEquals(LR_NeckringOrientation rhs)//override for enum for local values, as ValueEquals<> comparison doesn't work
        {
            return _Value == rhs;
        }

        // public properties
        [PSerializable]
        [PSerializedAs("NeckringOrientation")]
        public LR_NeckringOrientation _NeckringOrientation
        {
            // The serialized name "NeckringOrientation" is the key in saved data. Changing it
            // would break loading of existing inspections.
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
        public PAR_LRR_NeckringOrientation()
        {
            // New instances start Horizontal. Copies take the source's orientation through the
            // base class.
            _Value = LR_NeckringOrientation.Horizontal;	//default value
        }
        /// <summary>
        /// The copy constructor is kept so that copying an inspection or group produces a matching
        /// parameter, with the value carried by the base class.
        /// </summary>
        public PAR_LRR_NeckringOrientation(PAR_LRR_NeckringOrientation src)	//NEEDED	//copy constructor to support copy
            : base(src)
        {
        }
        #endregion

		// initialize MetaData
		static PAR_LRR_NeckringOrientation()
        {
			// Registers metadata for this type when the class is first used, before any instance
			// is created.
			PARLibraryElement.initStatic(typeof(PAR_LRR_NeckringOrientation));
		}


    } // end public class PAR_LRR_NeckringOrientation : PARAtomSimpleValue<LR_NeckringOrientation>

}	//end namespace ParameterLibrary
