/*
 * Button parameter captioned "@View Mean Image" through its CommandButtonAppearance attribute. It
 * stores its state in the base _InternalButton and registers itself with PARLibraryElement
 * statically.
 */
using SmartPropertyGridExtendedLib;
using ParameterLib;
using InspectionManagerLib;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary {
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_TE_ViewMean : PARAtom_Button<PARCOMPANION_TE_ViewMean> {

        [CommandButtonAppearance(6219, 1, "@View Mean Image")]
        public override ButtonProperty _Button { get { return _InternalButton; } set { _InternalButton = value; } }

        public PAR_TE_ViewMean() { }
        public PAR_TE_ViewMean(PAR_TE_ViewMean src) : base(src) { }
        static PAR_TE_ViewMean() { PARLibraryElement.initStatic(typeof(PAR_TE_ViewMean)); }
    }
}
