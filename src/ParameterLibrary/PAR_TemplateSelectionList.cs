/*
 * Parameter holding a selectable list of strings, serialized as TemplateSelectionList. Its items
 * compare with static string equality, and it adds no default items of its own.
 */
using System;
using ParameterLibrary;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization;
using Misc;
using VisualHint.SmartPropertyGrid;
using SmartPropertyGridExtendedLib;
using Selmerix.Localization;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Misc.Collections;
using InspectionManagerLib;
using PSerialization.Attributes;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_TemplateSelectionList : PARAtomSelectableList<PARCOMPANION_TemplateSelectionList, string>
    {
        protected override bool ItemValueEquals(string lhs, string rhs)
        {
            // Static string.Equals is ordinal and case-sensitive, and treats two nulls as equal.
            return string.Equals(lhs, rhs);
        }

        [PSerializedAs("TemplateSelectionList"), PSerializable]
        public SelectableList<string> _TemplateSelectionList
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_TemplateSelectionList()
            : base()
        {

        }

        public PAR_TemplateSelectionList(PAR_TemplateSelectionList src)
            : base(src)
        {

        }

        static PAR_TemplateSelectionList()
        {
            // One-time type registration with PARLibraryElement.
            PARLibraryElement.initStatic(typeof(PAR_TemplateSelectionList));
        }
    }
}
