/*
 * Declares a command-button parameter atom tied to its companion type, with the button kept in the
 * inherited _InternalButton field; its static constructor hands the type to
 * PARLibraryElement.initStatic before any instance or static member is used.
 */
namespace ParameterLibrary
{
    using Selmerix.Localization;
    using SmartPropertyGridExtendedLib.Attributes;
    using PSerialization.Attributes;
    using VisualHint.SmartPropertyGrid;

    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_CRE_ViewConditionalTemplate : PARAtom_Button<PARCOMPANION_CRE_ViewConditionalTemplate>
    {

        [CommandButtonAppearance(2705, 0, "@View Template")]
        override public ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { _InternalButton = value; }
        }

        /// <summary>
        /// Unlike the picker atoms, neither constructor sets button behavior or
        /// unpress-when-unselected, so the base class values stay in force.
        /// </summary>
        public PAR_CRE_ViewConditionalTemplate()
        {
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="src">instance to copy</param>
        public PAR_CRE_ViewConditionalTemplate(PAR_CRE_ViewConditionalTemplate src)
            : base(src)
        {
        }
        #region StaticConstructorInitStaticMethod
        /// <summary>
        /// The runtime runs this once per type, so initStatic is called exactly once for this
        /// class.
        /// </summary>
        static PAR_CRE_ViewConditionalTemplate()
        {
            PARLibraryElement.initStatic(typeof(PAR_CRE_ViewConditionalTemplate));
        }
        #endregion
    }
}
