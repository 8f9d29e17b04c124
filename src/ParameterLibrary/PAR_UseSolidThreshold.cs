/*
 * Holds the UseSolidThreshold flag for a SplitDetection_NL group in the base class's _Value, which
 * the serialized grid property reads and writes. New instances start as true. ValueEquals compares
 * with that same field, and the static constructor initializes the type through PARLibraryElement
 * before first use.
 */
using Misc;
using PSerialization.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using System;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), new System.Type[] { typeof(InspectionManagerLib.Algorithms.SplitDetection_NL) })]
    [SmartPropertyGridExtendedLib.Attributes.ContainmentInheritable(typeof(PARGroup), new System.Type[] { typeof(InspectionManagerLib.Algorithms.SplitDetection_NL) })]
    public class PAR_UseSolidThreshold : PARAtomSimpleValue<PARCOMPANION_UseSolidThreshold, bool>
    {
        // Plain bool equality, used to compare this value with another one.
        protected override bool ValueEquals(bool rhs)
        {
            // Member order has no effect in C#, so placing this method ahead of the property
            // changes nothing.
            return this._Value == rhs;
        }

        [PSerializable]
        [PSerializedAs("UseSolidThreshold")]
        [System.ComponentModel.Category("@Inspection Setup")]
        public bool _UseSolidThreshold
        {
            get { return this._Value; }
            set { this._Value = value; }
        }

        public PAR_UseSolidThreshold() 
        {
            // The flag is on by default for new instances; copies keep the source's value.
            this._Value = true;
        }
        public PAR_UseSolidThreshold(PAR_UseSolidThreshold src) : base(src) { }
        static PAR_UseSolidThreshold()
        {
            // The typeof must name this class, or a different type is initialized in its place.
            PARLibraryElement.initStatic(typeof(PAR_UseSolidThreshold));
        }

    }
}
