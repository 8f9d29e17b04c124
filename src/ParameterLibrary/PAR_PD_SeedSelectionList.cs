/*
 * Stores a selectable list of strings, serialized as "SeedSelectionList", that the base class
 * compares item by item through ItemValueEquals. The list object itself is the base's _Value,
 * which the property only exposes under a serializable name.
 */
namespace ParameterLibrary
{ 
    using System;

    using Misc.Collections;
    using Misc.File;
    using static RemoteClassLib.InspectionUpdateCommands;

    using PSerialization;
    using PSerialization.Attributes;
    using SmartPropertyGridExtendedLib.Attributes;


    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_PD_SeedSelectionList :
        PARAtomSelectableList<PARCOMPANION_PD_SeedSelectionList, String>
    {
        protected override bool ItemValueEquals(string lhs, string rhs)
        {
            // The static String.Equals is an ordinal, case-sensitive comparison that tolerates
            // nulls: two nulls are equal, and null against any string is not.
            return String.Equals(lhs, rhs);
        }

        [PSerializable]
        [PSerializedAs("SeedSelectionList")]
        public SelectableList<String> _SeedSelectionList
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_PD_SeedSelectionList()
        { }

        public PAR_PD_SeedSelectionList(PAR_PD_SeedSelectionList src)
            : base(src)
        { }

        static PAR_PD_SeedSelectionList()
        {
            PARLibraryElement.initStatic(typeof(PAR_PD_SeedSelectionList));
        }
    }
}
