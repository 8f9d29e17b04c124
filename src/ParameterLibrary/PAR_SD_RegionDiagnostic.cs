/*
 * Holds one SD_RegionDiagnostic setting for a SplitDetection_NL group in the base class's _Value
 * and shows it in the grid under the @Inspection Setup category. New instances start at enNone,
 * and the static constructor initializes the type through PARLibraryElement once, before first
 * use.
 */
using Misc;
using PSerialization.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using System;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), new System.Type[] { typeof(InspectionManagerLib.Algorithms.SplitDetection_NL) })]
    [SmartPropertyGridExtendedLib.Attributes.ContainmentInheritable(typeof(PARGroup), new System.Type[] { typeof(InspectionManagerLib.Algorithms.SplitDetection_NL) })]
    public class PAR_SD_RegionDiagnostic : PARAtomSimpleValue<PARCOMPANION_SD_RegionDiagnostic, SD_RegionDiagnostic>
    {
        // This property has no PSerializable attribute, unlike its sibling parameters.
        [System.ComponentModel.Category("@Inspection Setup")]
        public SD_RegionDiagnostic _RegionDiagnostic
        {
            get { return this._Value; }
            set { this._Value = value; }
        }

        public PAR_SD_RegionDiagnostic() 
        {
            // A new instance defaults to enNone; the copy constructor keeps the source's value
            // instead.
            this._Value = SD_RegionDiagnostic.enNone;
        }
        public PAR_SD_RegionDiagnostic(PAR_SD_RegionDiagnostic src) : base(src) { }
        static PAR_SD_RegionDiagnostic()
        {
            // The typeof must name this class, or a different type is initialized in its place.
            PARLibraryElement.initStatic(typeof(PAR_SD_RegionDiagnostic));
        }

        // Enum == compares the underlying numbers, so two members that share a number count as
        // equal.
        protected override bool ValueEquals(SD_RegionDiagnostic rhs)
        {
            return this._Value == rhs;
        }

    }
}
