/*
 * Defines a command-button parameter on PARAtom_Button with
 * PARCOMPANION_TemplateFeatureRegionEditor as its companion; _Button keeps its ButtonProperty in
 * the inherited _InternalButton.
 */
using Selmerix.Localization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    /// <summary>
    /// The class carries only the containment attribute, with no PSerializableIfContainedBy, and
    /// _Button has no serialization attributes.
    /// </summary>
    [ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_TemplateFeatureRegionEditor : PARAtom_Button<PARCOMPANION_TemplateFeatureRegionEditor>
    {
        [CommandButtonAppearance(2722, 1, "@Edit Region")]
        public override ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { _InternalButton = value; }
        }
        
        public PAR_TemplateFeatureRegionEditor() : base() { }

        /// <summary>
        /// The copy constructor adds nothing beyond base(src).
        /// </summary>
        public PAR_TemplateFeatureRegionEditor(PAR_TemplateFeatureRegionEditor src) : base(src) { }

        static PAR_TemplateFeatureRegionEditor()
        {
            PARLibraryElement.initStatic(typeof(PAR_TemplateFeatureRegionEditor));
        }
    }
}
