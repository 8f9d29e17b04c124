/*
 * Holds a boolean parameter that is false by default and serialized under the name
 * IsSwungGateInspection. The class attributes name PARGroup and InspectionBase as the containing
 * types for its serialization and containment inheritance. The value itself lives in the base
 * class's _Value, which the public property reads and writes.
 */
using Misc;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using InspectionManagerLib;
using Misc.Reflection;
using ParameterLib;
using PSerialization ;
using PSerialization.Attributes ;
using SmartPropertyGridExtendedLib.Attributes ;

namespace ParameterLibrary
{
    [PSerializableIfContainedByAttribute(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_DI_IsSwungGateInspection : PARAtomSimpleValue<PARCOMPANION_DI_IsSwungGateInspection,bool>
    {
        [PSerializedAs("IsSwungGateInspection")]
        [PSerializable]
        public bool _IsSwungGateInspection { get { return _Value ; } set { _Value = value ; } }

        /// <summary>
        /// Equality is a plain comparison of the stored flag with rhs.
        /// </summary>
        protected override bool ValueEquals(bool rhs) { return _Value == rhs ; }

    #region Construction and Cloning

        /// <summary>
        /// Construct a new parameter with default settings.
        /// </summary>
        public PAR_DI_IsSwungGateInspection()
        {
            _Value = false ;
        }

        /// <summary>
        /// Runs the library's one-time static setup for this type before its first use.
        /// </summary>
        static PAR_DI_IsSwungGateInspection() { PARLibraryElement.initStatic(typeof(PAR_DI_IsSwungGateInspection)) ; }

        /// <summary>
        /// Copying is left entirely to the base constructor, because this class adds no fields of
        /// its own.
        /// </summary>
        public PAR_DI_IsSwungGateInspection(PAR_DI_IsSwungGateInspection src)
            : base(src)
        {
        }
    #endregion

    }
}
