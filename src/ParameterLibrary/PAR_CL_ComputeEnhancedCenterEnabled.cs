/*
 * Wraps a boolean setting in the generic simple-value parameter base, typed by its companion
 * class, and shows it under the "Enhance Center" category. The public property only reads and
 * writes the inherited _Value, so serialization under "ComputeEnhancedCenterEnabled" and the base
 * class see the same stored flag.
 */
using System;
using PSerialization.Attributes;
using PropertyGridDescriptionCompanion;
using SmartPropertyGridExtendedLib.Attributes;
using Misc.Attributes;
using IntellispecResources;
using InspectionManagerLib;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [ PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_CL_ComputeEnhancedCenterEnabled : PARAtomSimpleValue<PARCOMPANION_CL_ComputeEnhancedCenterEnabled, System.Boolean>
    {
        /// <summary>
        /// Plain boolean equality between the stored value and rhs.
        /// </summary>
        protected override bool ValueEquals(bool rhs)
        {
            return (this._Value == rhs);
        }

        [LocalizedCategory(5928, 1, "@Enhance Center")]
        [PSerializable]
        [PSerializedAs("ComputeEnhancedCenterEnabled")]
        public bool _EnhancedCenterEnabled
        {
            set { _Value = value; }
            get { return _Value; }
         }

        public PAR_CL_ComputeEnhancedCenterEnabled() : base()
        {
            _Value = false;
        }
        /// <summary>
        /// The stored value is copied by the base copy constructor, not here.
        /// </summary>
        public PAR_CL_ComputeEnhancedCenterEnabled(PAR_CL_ComputeEnhancedCenterEnabled src) : base(src)
        {
        }

        /// <summary>
        /// Runs once, before the first instance or static member use, to register the type with
        /// PARLibraryElement.
        /// </summary>
        static PAR_CL_ComputeEnhancedCenterEnabled()
        {
            PARLibraryElement.initStatic(typeof(PAR_CL_ComputeEnhancedCenterEnabled));
        }
    }


}
