/*
 * Holds one SD_GaussianSize setting for a SplitDetection_NL group, kept in the base class's _Value
 * and exposed through a serialized grid property. New instances start at enSizeFull, copies keep
 * the source's value, and the static constructor initializes the type through PARLibraryElement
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
    public class PAR_SD_GaussianSize : PARAtomSimpleValue<PARCOMPANION_SD_GaussianSize, SD_GaussianSize>
    {
        // The stored name comes from PSerializedAs, not from the property name.
        [PSerializable]
        [PSerializedAs("SD_GaussianSize")]
        [System.ComponentModel.Category("@Inspection Setup")]
        public SD_GaussianSize _GaussianSize
        {
            get { return this._Value; }
            set { this._Value = value; }
        }

        public PAR_SD_GaussianSize() 
        {
            // A new instance defaults to enSizeFull; the copy constructor keeps the source's value
            // instead.
            this._Value = SD_GaussianSize.enSizeFull;
        }
        public PAR_SD_GaussianSize(PAR_SD_GaussianSize src) : base(src) { }
        static PAR_SD_GaussianSize()
        {
            // The typeof must name this class, or a different type is initialized in its place.
            PARLibraryElement.initStatic(typeof(PAR_SD_GaussianSize));
        }

        // Plain enum equality, used to compare this value with another one.
        protected override bool ValueEquals(SD_GaussianSize rhs)
        {
            return this._Value == rhs;
        }

    }
}
