/*
 * Defines a button parameter with the "@Save Seed" appearance, marked for containment by PARGroup
 * and InspectionBase; its button state lives in the inherited _InternalButton.
 */
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), 
        typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_TemplateSaveTemplate : PARAtom_Button<PARCOMPANION_TemplateSaveTemplate>
    {
        /// <summary>
        /// The override only reads and writes _InternalButton, so this class keeps no button state
        /// of its own.
        /// </summary>
        [CommandButtonAppearance(6095, 1, "@Save Seed", new object[] { })]
        public override ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { this._InternalButton = value; }
        }

        public PAR_TemplateSaveTemplate():base()
        {
        }
        /// <summary>
        /// Copying is left entirely to base(src).
        /// </summary>
        public PAR_TemplateSaveTemplate(PAR_TemplateSaveTemplate src) : 
            base(src)
        {
        }

        /// <summary>
        /// Registers this type with the shared parameter machinery before any instance exists.
        /// </summary>
        static PAR_TemplateSaveTemplate()
        {
            initStatic(typeof(PAR_TemplateSaveTemplate));
        }
    }
}
