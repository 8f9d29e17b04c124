/*
 * Parameter whose value is a SelectableList of machine-part strings, exposed under the alias
 * _MachinePartList. The attributes make it inheritable and serializable when it is contained by a
 * PARGroup or an InspectionBase.
 */
using System;
using System.ComponentModel;
using Misc;
using Misc.Attributes;
using Misc.Collections;
using PSerialization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_FC_MachinePartList : PARAtomSelectableList<PARCOMPANION_FC_MachinePartList, string>
    {
        /// <summary>
        /// Ordinal, case-sensitive comparison; two null strings count as equal.
        /// </summary>
        protected override bool ItemValueEquals(string lhs, string rhs)
        {
            return string.Equals(lhs, rhs);
        }

        public SelectableList<string> _MachinePartList
        {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>
        /// Serializes the selected index of the list and hides it from the property grid.
        /// </summary>
        [PSerializable]
        [PSerializedAs("SelectedMachinePart")]
        [Browsable(false)]
        public int _SelectedMachinePart
        {
            get { return _Value._SelectedIndex; }
            set { _Value._SelectedIndex = value; }
        }

        public PAR_FC_MachinePartList()
        {
        }

        public PAR_FC_MachinePartList(PAR_FC_MachinePartList src)
            : base(src)
        {
        }

        static PAR_FC_MachinePartList()
        {
            // Registers the type with the library once, before the class is first used.
            PARLibraryElement.initStatic(typeof(PAR_FC_MachinePartList));
        }
    }
}
