/*
 * Keeps a selectable list of strings for an inspection, held as the base's SelectableList value.
 * Only the selected index is marked PSerializable, saved as SelectedMachinePart and hidden from
 * the property grid. The list itself is exposed unmarked through _BMIDMachinePartList.
 */
using System;
using System.ComponentModel;
using Misc.Collections;
using math = System.Math;

// --- ParameterFramework namespaces
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_BMIDMachinePartList  : PARAtomSelectableList<PARCOMPANION_BMIDMachinePartList, string> 
    {
        /// <summary>
        /// string.Equals is ordinal and accepts nulls: two nulls match, a null never matches a
        /// string, and strings that differ only in case are unequal.
        /// </summary>
        protected override bool ItemValueEquals(string lhs, string rhs)
        {
            return string.Equals(lhs, rhs);
        }
        public SelectableList<string> _BMIDMachinePartList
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

        [System.ComponentModel.Browsable(false)]
        [PSerializable]
        [PSerializedAs("SelectedMachinePart")]
        public int _SelectedMachinePart
        {
            get
            {
                return _Value._SelectedIndex;
            }
            set
            {
                _Value._SelectedIndex = value;
            }
        }

        public PAR_BMIDMachinePartList()
            : base()
        {
        }

        public PAR_BMIDMachinePartList(PAR_BMIDMachinePartList src)
            : base(src)
        {
        }

        static PAR_BMIDMachinePartList()
        {
            initStatic(typeof(PAR_BMIDMachinePartList));
        }
    }
}
