/*
 * Keeps a single boolean orientation setting, false by default, as a parameter atom paired with
 * PARCOMPANION_TM_FastOrientApproximation; the public property only forwards to the base's _Value.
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
    public class PAR_TM_FastOrientApproximation : PARAtomSimpleValue<PARCOMPANION_TM_FastOrientApproximation, bool> {
        protected override bool ValueEquals(bool rhs) {
            return (_Value == rhs);
        }

        /// <summary>
        /// The attributes give the serialized name FastOrientApproximation and put the property
        /// under the Perform Orientation category.
        /// </summary>
        [PSerializable]
        [OptionalViewRoot("`Perform Orientation")]
        [PSerializedAs("FastOrientApproximation")]
        [Category("`Perform Orientation")]
        public bool _FastOrientApproximation {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_TM_FastOrientApproximation()
            : base() {
            _Value = false;
        }

        /// <summary>
        /// Copying is left entirely to the base copy constructor.
        /// </summary>
        public PAR_TM_FastOrientApproximation( PAR_TM_FastOrientApproximation src )
            : base(src) {
        }

        static PAR_TM_FastOrientApproximation() {
            PARLibraryElement.initStatic(typeof(PAR_TM_FastOrientApproximation));
        }
    }
}
