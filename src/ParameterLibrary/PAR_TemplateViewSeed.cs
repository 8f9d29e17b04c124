/*
 * Defines a command-button parameter on PARAtom_Button with PARCOMPANION_TemplateViewSeed as its
 * companion, keeping the ButtonProperty behind _Button in the inherited _InternalButton.
 */
using Selmerix.Localization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_TemplateViewSeed : PARAtom_Button<PARCOMPANION_TemplateViewSeed>
    {
        /// <summary>
        /// This is the only attribute on the property; _Button has no serialization or category
        /// attributes.
        /// </summary>
        [CommandButtonAppearance(6090, 1, "@View Seed")]
        public override ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { _InternalButton = value; }
        }
        
        public PAR_TemplateViewSeed() : base() { }

        public PAR_TemplateViewSeed(PAR_TemplateViewSeed src) : base(src) { }

        static PAR_TemplateViewSeed()
        {
            PARLibraryElement.initStatic(typeof(PAR_TemplateViewSeed));
        }
    }
}
