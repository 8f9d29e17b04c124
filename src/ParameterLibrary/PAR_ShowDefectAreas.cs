/*
 * Holds the ShowDefectAreas flag for a SplitDetection_NL group in the base class's _Value and
 * exposes it as a serialized grid property. Equality is plain bool comparison, and the static
 * constructor initializes the type through PARLibraryElement once, before first use.
 */
using Misc;
using PSerialization.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using System;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), new System.Type[] { typeof(InspectionManagerLib.Algorithms.SplitDetection_NL) })]
    [SmartPropertyGridExtendedLib.Attributes.ContainmentInheritable(typeof(PARGroup), new System.Type[] { typeof(InspectionManagerLib.Algorithms.SplitDetection_NL) })]
    public class PAR_ShowDefectAreas : PARAtomSimpleValue<PARCOMPANION_ShowDefectAreas, bool>
    {
        // The stored name comes from PSerializedAs, not from the property name.
        [PSerializable]
        [PSerializedAs("ShowDefectAreas")]
        [System.ComponentModel.Category("@Inspection Setup")]
        public bool _ShowDefectAreas
        {
            get { return this._Value; }
            set { this._Value = value; }
        }

        public PAR_ShowDefectAreas() 
        {
            // The flag is off by default for new instances; copies keep the source's value.
            this._Value = false;
        }
        public PAR_ShowDefectAreas(PAR_ShowDefectAreas src) : base(src) { }
        static PAR_ShowDefectAreas()
        {
            // The typeof must name this class, or a different type is initialized in its place.
            PARLibraryElement.initStatic(typeof(PAR_ShowDefectAreas));
        }

        // Plain bool equality, used to compare this value with another one.
        protected override bool ValueEquals(bool rhs)
        {
            return this._Value == rhs;
        }

    }
}
