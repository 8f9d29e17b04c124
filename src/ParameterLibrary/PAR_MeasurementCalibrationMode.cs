using System;
using System.ComponentModel;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
    /// <summary>
    /// This parameter is used to determine the calibration mode of the inspection
    /// manager for a module.  
    /// 
    /// Three modes are defined:
    ///     ECI_CI_USE_INTERNAL_REFERENCE:  The calibration needed is taken from internal 
    ///               memory of the inspection process.  This data must already be loaded.
    ///               This is the normal calibration mode.
    ///     E_CI_INSPECT_REFERENCE:  The inspection manager then uses the data inspected from
    ///               the slots identified by the parameter _CalibrationSlotListPERS to form  
    ///               a calibration reference.
    ///     E_CI_NO_CALIBRATION:      No calibration is used.
    ///     
    /// For calibration using internal reference types (the first two modes described
    /// above), the companion class can check to see if the reference is plausible.  
    /// 
    /// Note:  The third mode above, no calibration, is used for test fixturing where there
    /// are no channels and other typical features.  
    /// </summary>
    [Serializable, PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Algorithms.MeasurementAlgorithmBase))]
    [ContainmentInheritable(typeof(InspectionManagerLib.Algorithms.MeasurementAlgorithmBase))]
    public class PAR_MeasurementCalibrationMode : PARAtomSimpleValue<PARCOMPANION_MeasurementCalibrationMode,
                                                E_CI_CALIBRATION_MODE>
    {
        /// <summary>
        /// Equality is a plain enum comparison, so any two instances holding the same calibration
        /// mode compare equal regardless of other state.
        /// </summary>
        protected override bool ValueEquals(E_CI_CALIBRATION_MODE rhs)
        {
            return _Value == rhs;
        }
        /// <summary>
        /// The serialized name differs from the property name; renaming the property is harmless,
        /// but changing this string breaks loading of previously saved configuration groups.
        /// </summary>
        [PSerializable,PSerializedAs("MeasurementCalibrationMode")]
        [Category("@Inspection Setup")]
        public E_CI_CALIBRATION_MODE _MeasurementCalibrationMode
        {
            get { return _Value; }
            set {_Value = value; }
        }

        /// <summary>
        /// The default is to inspect a reference, not to use the internal reference, so a freshly
        /// created parameter forms its calibration from inspected slots.
        /// </summary>
        public PAR_MeasurementCalibrationMode() 
            : base()
        {
            _Value = E_CI_CALIBRATION_MODE.E_CI_INSPECT_REFERENCE;
        }
 
        /// <summary>
        /// Copy constructor relies on the base to carry the value over; it does not reapply the
        /// default.
        /// </summary>
        public PAR_MeasurementCalibrationMode(PAR_MeasurementCalibrationMode src) 
            : base(src)
        {
        }

        /// <summary>
        /// The static constructor registers the type with the parameter library before any instance
        /// is used.
        /// </summary>
        static PAR_MeasurementCalibrationMode() { PARLibraryElement.initStatic(typeof(PAR_MeasurementCalibrationMode)); }
    }
}
