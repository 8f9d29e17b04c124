/*
 * Button parameter captioned "@View STD Image" through its CommandButtonAppearance attribute. It
 * stores its state in the base _InternalButton and registers itself with PARLibraryElement
 * statically.
 */
using SmartPropertyGridExtendedLib;
using ParameterLib;
using InspectionManagerLib;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary {
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_TE_ViewSTD : PARAtom_Button<PARCOMPANION_TE_ViewSTD> {

        [CommandButtonAppearance(6222, 1, "@View STD Image")]
        public override ButtonProperty _Button { get { return _InternalButton; } set { _InternalButton = value; } }

        public PAR_TE_ViewSTD() { }
        public PAR_TE_ViewSTD(PAR_TE_ViewSTD src) : base(src) { }
        static PAR_TE_ViewSTD() { PARLibraryElement.initStatic(typeof(PAR_TE_ViewSTD)); }
    }
}
