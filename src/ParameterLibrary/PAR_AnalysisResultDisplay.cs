/*
 * Holds a PM_OrientAnalysisSelected parameter that is shown under Inspection Setup and serialized
 * through _AnalysisResultDisplay, with equality decided by == on the held value.
 */
using ParameterLibrary;
using System.ComponentModel;
using PSerialization.Attributes;
using Misc.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_AnalysisResultDisplay
        :
        PARAtomSimpleValue
            <
                PARCOMPANION_AnalysisResultDisplay,
                PM_OrientAnalysisSelected
            >
    {
        protected override bool ValueEquals(PM_OrientAnalysisSelected rhs)
        {
            return _Value == rhs;
        }

        /// <summary>
        /// The serialized key is "AnalysisResultSelector", not the property name, so stored data is
        /// matched by that key and renaming the property does not change it.
        /// </summary>
        [Category("@Inspection Setup")]
        [PSerializable]
        [PSerializedAs("AnalysisResultSelector")]
        public PM_OrientAnalysisSelected _AnalysisResultDisplay
        {
            get { return _Value; }
            set { _Value = value;  }
        }

        static PAR_AnalysisResultDisplay()
        {
            PARLibraryElement.initStatic(typeof(PAR_AnalysisResultDisplay));
        }
        public PAR_AnalysisResultDisplay()
        {
            // The starting value is written as a number cast to the type rather than as a named
            // member.
            _Value = (PM_OrientAnalysisSelected)0x10001;
        }
        /// <summary>
        /// Leaves all copying to the base class constructor.
        /// </summary>
        public PAR_AnalysisResultDisplay(PAR_AnalysisResultDisplay src) : base(src)
        {
        }
    }
}
