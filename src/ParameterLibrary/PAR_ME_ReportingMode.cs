/*
 * Holds the ME reporting mode as a simple-valued inspection parameter that defaults to showing the
 * original. It is serialized under the name "ReportingMode".
 */
using System;

using PSerialization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

using static RemoteClassLib.InspectionUpdateCommands;

using InspectionManagerLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Inheritable through, and serialized within, either a PARGroup or an inspection container,
    /// which are the same containers the calibration group names.
    /// </summary>
    [ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_ME_ReportingMode : PARAtomSimpleValue<PARCOMPANION_ME_ReportingMode,ME_ReportingMode>
    {

        ////////////////////////////////////
        #region Attribute Accessors

        [PSerializable]
        [PSerializedAs("ReportingMode")]
        public ME_ReportingMode _ReportingMode { get { return _Value; } set { _Value = value; } }

        #endregion

        ////////////////////////////////////
        #region Constructors

        public PAR_ME_ReportingMode() { _Value = ME_ReportingMode.ShowOriginal; }
        public PAR_ME_ReportingMode(PAR_ME_ReportingMode src) : base(src) { }

        /// <summary>
        /// Static setup runs once for this concrete type, before the type is first used.
        /// </summary>
        static PAR_ME_ReportingMode() { initStatic(typeof(PAR_ME_ReportingMode)); }

        protected override bool ValueEquals( ME_ReportingMode rhs ) {
            return _Value == rhs;
        }
        #endregion
    }
}
