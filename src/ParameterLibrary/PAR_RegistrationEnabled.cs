/*
 * Boolean library parameter that defaults to true. It stores its value in the base _Value and
 * exposes it for serialization as RegistrationEnabled, hidden from the property grid. The
 * attributes name PARGroup and InspectionBase as the containers for serialization and containment
 * inheritance. The static constructor registers the type with PARLibraryElement.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using System.ComponentModel;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_RegistrationEnabled : PARAtomSimpleValue<PARCOMPANION_RegistrationEnabled, bool>
    {
        /// <summary>
        /// Plain boolean comparison against the stored value.
        /// </summary>
        protected override bool ValueEquals(bool rhs)
        {
            return this._Value == rhs;
        }

        [PSerializable]
        [Browsable(false)]
        [PSerializedAs("RegistrationEnabled")]
        public bool _RegistrationEnabled
        {
            get { return this._Value; }
            set { this._Value = value; }
        }

        public PAR_RegistrationEnabled()
        {
            this._Value = true;
        }

        public PAR_RegistrationEnabled(PAR_RegistrationEnabled src)
            : base(src)
        {

        }

        static PAR_RegistrationEnabled()
        {
            // Runs once per type, before the type is first used.
            PARLibraryElement.initStatic(typeof(PAR_RegistrationEnabled));
        }
    }
}
