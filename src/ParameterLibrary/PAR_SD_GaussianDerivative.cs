/*
 * Holds one SD_GaussianDerivative setting for a SplitDetection_NL group. The property reads and
 * writes the base class's _Value, so the grid, serialization and ValueEquals all work on that one
 * stored value. The static constructor passes this type to PARLibraryElement.initStatic once,
 * before the type is first used.
 */
using Misc;
using PSerialization.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using System;

namespace ParameterLibrary
{
    /// <summary>
    /// Both attributes name the same pair, PARGroup with SplitDetection_NL, so a change to one
    /// should be made to the other as well.
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), new System.Type[] { typeof(InspectionManagerLib.Algorithms.SplitDetection_NL) })]
    [SmartPropertyGridExtendedLib.Attributes.ContainmentInheritable(typeof(PARGroup), new System.Type[] { typeof(InspectionManagerLib.Algorithms.SplitDetection_NL) })]
    public class PAR_SD_GaussianDerivative : PARAtomSimpleValue<PARCOMPANION_SD_GaussianDerivative, SD_GaussianDerivative>
    {
        [PSerializable]
        [PSerializedAs("SD_GaussianDerivative")]
        [System.ComponentModel.Category("@Inspection Setup")]
        public SD_GaussianDerivative _GaussianDerivative
        {
            get { return this._Value; }
            set { this._Value = value; }
        }

        public PAR_SD_GaussianDerivative() 
        {
            // A new instance defaults to enZero; the copy constructor keeps the source's value
            // instead.
            this._Value = SD_GaussianDerivative.enZero;
        }
        public PAR_SD_GaussianDerivative(PAR_SD_GaussianDerivative src) : base(src) { }
        static PAR_SD_GaussianDerivative()
        {
            // The typeof must name this class, or a different type is initialized in its place.
            PARLibraryElement.initStatic(typeof(PAR_SD_GaussianDerivative));
        }

        // Plain enum equality, used to compare this value with another one.
        protected override bool ValueEquals(SD_GaussianDerivative rhs)
        {
            return this._Value == rhs;
        }

    }
}
