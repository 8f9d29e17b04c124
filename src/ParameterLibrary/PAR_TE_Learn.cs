/*
 * Button parameter whose caption, "@Create Template", comes from its CommandButtonAppearance
 * attribute. The button state lives in the base _InternalButton, and the static constructor
 * registers the type with PARLibraryElement, like the other button parameters.
 */
using SmartPropertyGridExtendedLib;
using ParameterLib;
using InspectionManagerLib;
using SmartPropertyGridExtendedLib.Attributes;


namespace ParameterLibrary {
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_TE_Learn : PARAtom_Button<PARCOMPANION_TE_Learn> {

        [CommandButtonAppearance(6104, 1, "@Create Template")]
        public override ButtonProperty _Button { get { return _InternalButton; } set { _InternalButton = value; } }

        public PAR_TE_Learn() {
        }
        public PAR_TE_Learn(PAR_TE_Learn src) : base(src) {
        }
        static PAR_TE_Learn() {
            PARLibraryElement.initStatic(typeof(PAR_TE_Learn));
        }
    }
}
