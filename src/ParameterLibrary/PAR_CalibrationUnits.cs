/*
 * Defines a CalibrationUnits parameter whose value lives in the slot inherited from
 * PARAtomSimpleValue, paired with PARCOMPANION_CalibrationUnits. The _CalibrationUnits property
 * reads and writes that slot and is serialized as CalibrationUnits.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using Misc.Attributes;
using Selmerix.Localization;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_CalibrationUnits : PARAtomSimpleValue<PARCOMPANION_CalibrationUnits, CalibrationUnits>
    {
        /// <summary>
        /// Plain == on the enum, so two values match only when their underlying numbers are equal.
        /// </summary>
        protected override bool ValueEquals(CalibrationUnits rhs)
        {
            return (_Value == rhs);
        }

        [PSerializable]
        [PSerializedAs("CalibrationUnits")]
        [LocalizedCategory(2372, 1, "@Calibration")]
        public CalibrationUnits _CalibrationUnits
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_CalibrationUnits()
            : base()
        {
            // This goes through the property setter, which writes _Value, so a new instance starts
            // at Millimeters.
            _CalibrationUnits = CalibrationUnits.Millimeters;
        }

        public PAR_CalibrationUnits(PAR_CalibrationUnits src) : base(src) { }

        static PAR_CalibrationUnits()
        {
            PARLibraryElement.initStatic(typeof(PAR_CalibrationUnits));
        }
    }
}
