/*
 * Exposes a button in the Template category as a parameter atom paired with
 * PARCOMPANION_TemplateViewEditor; its property forwards to the base's _InternalButton.
 */
using PSerialization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using Misc.Attributes;
using InspectionManagerLib;

namespace ParameterLibrary {
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_TemplateViewEditor : PARAtom_Button<PARCOMPANION_TemplateViewEditor> {

        /// <summary>
        /// Unlike the value atoms, this property carries no serialization attributes.
        /// </summary>
        [LocalizedCategory(3254, 1, "@Template")]
        [CommandButtonAppearance("`View Editor")]
        [OptionalViewRoot("@Template")]
        public override ButtonProperty _Button {
            get { return _InternalButton; }
            set { _InternalButton = value; }
        }

        public PAR_TemplateViewEditor()
            : base() {
        }

        public PAR_TemplateViewEditor( PAR_TemplateViewEditor src )
            : base(src) {
        }

        /// <summary>
        /// Registers the type with PARLibraryElement once, before first use.
        /// </summary>
        static PAR_TemplateViewEditor() {
            PARLibraryElement.initStatic(typeof(PAR_TemplateViewEditor));
        }

    }
}
