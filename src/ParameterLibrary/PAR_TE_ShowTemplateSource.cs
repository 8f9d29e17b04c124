/*
 * Button parameter captioned "@Show" through its CommandButtonAppearance attribute. _Button reads
 * and writes the base _InternalButton, and the static constructor registers the type with
 * PARLibraryElement before first use.
 */
using SmartPropertyGridExtendedLib;
using ParameterLib;
using InspectionManagerLib;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary {
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_TE_ShowTemplateSource : PARAtom_Button<PARCOMPANION_TE_ShowTemplateSource> {

        [CommandButtonAppearance(2019, 0, "@Show")]
        public override ButtonProperty _Button { get { return _InternalButton; } set { _InternalButton = value; } }

        public PAR_TE_ShowTemplateSource() { }
        public PAR_TE_ShowTemplateSource(PAR_TE_ShowTemplateSource src) : base(src) { }
        static PAR_TE_ShowTemplateSource() { PARLibraryElement.initStatic(typeof(PAR_TE_ShowTemplateSource)); }
    }
}
