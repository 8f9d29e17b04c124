/*
 * Wraps the inspection's feature type, an E_CI_FTYPE held in the inherited _Value, as a library
 * parameter that defaults to the motor type and exposes the value through one serialized property.
 */
using System;
using System.ComponentModel;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
    /// <summary>
    /// This parameter controls the feature type used by the inspection.
    /// </summary>
    [Serializable, PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Algorithms.MeasurementAlgorithmBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.Algorithms.MeasurementAlgorithmBase))]
    public class PAR_CIFeatureType : PARAtomSimpleValue<PARCOMPANION_CI_FeatureType, E_CI_FTYPE>
    {
        /// <summary>
        /// Plain enum comparison, so two values match only when they hold the same feature type.
        /// </summary>
        protected override bool ValueEquals(E_CI_FTYPE rhs)
        {
            return _Value == rhs;
        }
        /// <summary>
        /// The string CIFeatureType is the serialized name, so changing it changes the key the
        /// value is stored under.
        /// </summary>
        [PSerializable,PSerializedAs("CIFeatureType")]
        [Category("@Inspection Setup")]
        public E_CI_FTYPE _FeatureType
        {
            get { return _Value; }
            set {_Value = value; }
        }

        public PAR_CIFeatureType() 
            : base()
        {
            _Value = E_CI_FTYPE.E_CI_FTYPE_MOTOR;
        }
 
        /// <summary>
        /// Sets nothing itself; any copying of the value is left to the base constructor.
        /// </summary>
        public PAR_CIFeatureType(PAR_CIFeatureType src) 
            : base(src)
        {
        }

        /// <summary>
        /// Runs once per type before first use and registers this class with PARLibraryElement.
        /// </summary>
        static PAR_CIFeatureType() { PARLibraryElement.initStatic(typeof(PAR_CIFeatureType)); }
    }
}
