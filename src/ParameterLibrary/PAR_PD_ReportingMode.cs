/*
 * Holds the PD_ReportMode enumeration as a simple serializable parameter that starts as DISABLED.
 */
using ParameterLibrary;
using PSerialization;
using PSerialization.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_PD_ReportingMode : PARAtomSimpleValue<PARCOMPANION_PD_ReportingMode, PD_ReportMode>
	{
        /// <summary>
        /// Enumeration values compare by their underlying value, so equality is a plain == check.
        /// </summary>
        protected override bool ValueEquals(PD_ReportMode rhs)
        {
            return _Value == rhs;
        }
        [PSerializable]
        [PSerializedAs("ReportingMode")]
        public PD_ReportMode _ReportingMode
        {
            // _ReportingMode is only the serialized view of the base class's _Value, written under
            // the name ReportingMode.
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_PD_ReportingMode()
		{
            _Value = PD_ReportMode.DISABLED;
        }

        public PAR_PD_ReportingMode(PAR_PD_ReportingMode src) : base(src) { }

        static PAR_PD_ReportingMode() { PARLibraryElement.initStatic(typeof(PAR_PD_ReportingMode)); }
	}
}
