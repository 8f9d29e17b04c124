/*
 * Stores an LR_SearchTechnique choice as a parameter atom, serialized as SearchTechnique and
 * starting at ClosestInFeature. _SearchTechnique gets and sets the base _Value directly.
 * _FurthestOutFeature is a read-only flag computed from that value, so callers can test for this
 * one technique without comparing enums themselves.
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
    /// PAR_LRR_SearchTechnique
    /// </summary>
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_LRR_SearchTechnique : PARAtomSimpleValue<PARCOMPANION_LRR_SearchTechnique,LR_SearchTechnique>
    {
        protected override bool ValueEquals(LR_SearchTechnique rhs)//override for LR_SearchTechnique for local values, as ValueEquals<> comparison doesn't work
        {
            return _Value == rhs;
        }

        // public properties
        [PSerializable]
        [PSerializedAs("SearchTechnique")]
        public LR_SearchTechnique _SearchTechnique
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
        /// Kept out of the property grid because it only restates _SearchTechnique, which remains
        /// the single editable setting.
        /// </summary>
        [Browsable(false)]
        public bool _FurthestOutFeature
        {
            get
            {
                // True only when the stored technique numerically equals FurthestOutFeature; with
                // the default ClosestInFeature it reads false.
                return (_Value == (int)LR_SearchTechnique.FurthestOutFeature);
            }
        }

        #region constructors
        public PAR_LRR_SearchTechnique()
        {
            _Value = LR_SearchTechnique.ClosestInFeature;	//default value
        }
        /// <summary>
        /// A copy takes its technique from src through the base rather than the ClosestInFeature
        /// default used by the parameterless constructor.
        /// </summary>
        public PAR_LRR_SearchTechnique(PAR_LRR_SearchTechnique src)	//NEEDED	//copy constructor to support copy
            : base(src)
        {
        }
        #endregion

		// initialize MetaData
		static PAR_LRR_SearchTechnique()
        {
			PARLibraryElement.initStatic(typeof(PAR_LRR_SearchTechnique));
		}


    } // end public class PAR_LRR_SearchTechnique : PARAtomSimpleValue<LR_SearchTechnique>

}	//end namespace ParameterLibrary
