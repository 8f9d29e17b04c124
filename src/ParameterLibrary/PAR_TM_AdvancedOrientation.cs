/*
 * Stores one boolean orientation flag, defaulting to false, as a parameter atom tied to its
 * companion type. The flag is serialized under the name AdvancedOrientation and placed in the
 * Perform Orientation category of the property grid.
 */
using System.ComponentModel;
using PSerialization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using Misc.Attributes;
using InspectionManagerLib;

namespace ParameterLibrary {
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_TM_AdvancedOrientation : PARAtomSimpleValue<PARCOMPANION_TM_AdvancedOrientation, bool> {
        /// <summary>
        /// Equality against another value is a plain comparison of the stored boolean.
        /// </summary>
        protected override bool ValueEquals(bool rhs) {
            return (_Value == rhs);
        }

        [PSerializable]
        [PSerializedAs("AdvancedOrientation")]
        [OptionalViewRoot("`Perform Orientation")]
        [Category("`Perform Orientation")]
        public bool _AdvancedOrientation {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_TM_AdvancedOrientation()
            : base() {
            _Value = false;
        }

        public PAR_TM_AdvancedOrientation( PAR_TM_AdvancedOrientation src )
            : base(src) {
        }

        /// <summary>
        /// Registers the type with PARLibraryElement once, before first use.
        /// </summary>
        static PAR_TM_AdvancedOrientation() {
            PARLibraryElement.initStatic(typeof(PAR_TM_AdvancedOrientation));
        }
    }
}
