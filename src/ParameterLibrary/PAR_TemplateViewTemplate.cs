/*
 * Defines a command-button parameter on PARAtom_Button with PARCOMPANION_TemplateViewTemplate as
 * its companion; _Button reads and writes the inherited _InternalButton.
 */
using Selmerix.Localization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_TemplateViewTemplate : PARAtom_Button<PARCOMPANION_TemplateViewTemplate>
    {
        /// <summary>
        /// Only the appearance attribute is set; no serialization or category attributes are
        /// attached to _Button.
        /// </summary>
        [CommandButtonAppearance(2724, 1, "@View Template")]
        public override ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { _InternalButton = value; }
        }
        
        public PAR_TemplateViewTemplate() : base() { }

        public PAR_TemplateViewTemplate(PAR_TemplateViewTemplate src) : base(src) { }

        static PAR_TemplateViewTemplate()
        {
            // Registers the type once, before its first use.
            PARLibraryElement.initStatic(typeof(PAR_TemplateViewTemplate));
        }
    }
}
