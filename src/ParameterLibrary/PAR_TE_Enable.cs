/*
 * A boolean parameter that starts true and is serialized as "Enable" when a PARGroup or
 * InspectionBase contains it. _Enable reads and writes the base _Value, and the static constructor
 * registers the type with PARLibraryElement.
 */
using SmartPropertyGridExtendedLib;
using ParameterLib;
using Misc.Reflection;
using Misc.Copying;
using PSerialization.Attributes;
using InspectionManagerLib;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary {
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_TE_Enable : PARAtomSimpleValue<PARCOMPANION_TE_Enable, bool> {

        /// <summary>
        /// Equality is a plain bool comparison against the stored value.
        /// </summary>
        protected override bool ValueEquals(bool rhs) {
            return _Value == rhs;
        }

        [PSerializedAs("Enable")]
        [PSerializable]
        public bool _Enable {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_TE_Enable() {
            _Value = true;
        }
        public PAR_TE_Enable(PAR_TE_Enable src) : base(src) {
        }
        static PAR_TE_Enable() {
            PARLibraryElement.initStatic(typeof(PAR_TE_Enable));
        }
    }
}
