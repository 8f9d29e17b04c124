/*
 * Parameter holding one InspectionUpdateCommands.CalibrationMode, serialized as CalibrationMode
 * and shown under a localized Calibration category. New instances start at ROI; copies take their
 * value through the base copy constructor instead.
 */
using Misc;
using RemoteClassLib;
using InspectionManagerLib;
using Misc.Attributes;
using PSerialization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_CalibrationMode : PARAtomSimpleValue<PARCOMPANION_CalibrationMode, InspectionUpdateCommands.CalibrationMode>
    {

        #region Value Property

        [PSerializable]
        [PSerializedAs("CalibrationMode")]
        [LocalizedCategory(2372, 1, "@Calibration")]
        public InspectionUpdateCommands.CalibrationMode _CalibrationMode
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }
        #endregion

        public PAR_CalibrationMode()
            : base()
        {
            // Default for freshly built parameters only.
            _Value = InspectionUpdateCommands.CalibrationMode.ROI;
        }

        public PAR_CalibrationMode(PAR_CalibrationMode src)
            : base(src)
        {
        }
        static PAR_CalibrationMode()
        {
            // One-time type registration with PARLibraryElement.
            PARLibraryElement.initStatic(typeof(PAR_CalibrationMode));
        }

        protected override bool ValueEquals(InspectionUpdateCommands.CalibrationMode rhs)
        {
            // Enum values compare by their underlying value.
            return _Value == rhs;
        }
    }
}
