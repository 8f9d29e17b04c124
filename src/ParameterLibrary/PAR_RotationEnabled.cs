/*
 * Boolean library parameter that defaults to true. It stores its value in the base _Value and
 * serializes it as RotationEnabled, and the property stays visible in the grid. Serialization and
 * inheritance are tied to containment in PARGroup or InspectionBase. The static constructor
 * registers the type with PARLibraryElement.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_RotationEnabled : PARAtomSimpleValue<PARCOMPANION_RotationEnabled, bool>
    {
        /// <summary>
        /// Plain boolean comparison against the stored value.
        /// </summary>
        protected override bool ValueEquals(bool rhs)
        {
            return this._Value == rhs;
        }

        [PSerializable]
        [PSerializedAs("RotationEnabled")]
        public bool _RotationEnabled
        {
            get { return this._Value; }
            set { this._Value = value; }
        }

        public PAR_RotationEnabled()
        {
            this._Value = true;
        }

        public PAR_RotationEnabled(PAR_RotationEnabled src)
            : base(src)
        {

        }

        static PAR_RotationEnabled()
        {
            PARLibraryElement.initStatic(typeof(PAR_RotationEnabled));
        }
    }
}
