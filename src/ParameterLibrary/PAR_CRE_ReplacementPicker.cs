namespace ParameterLibrary
{
    using ParameterLibrary;
    using Selmerix.Localization;
    using System.Drawing;
    using System.ComponentModel;
    using SmartPropertyGridExtendedLib.Attributes;
    using PSerialization.Attributes;
    using VisualHint.SmartPropertyGrid;

    /// Note: Below is a Companion [0] and OpenItem [2] for TargetColor option
    /// [0] Picker_Atom_Button_Implementation
    /// [2] View1: TargetColor_Technique.View1

    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_CRE_ReplacementPicker : PARAtom_Button<PARCOMPANION_CRE_ReplacementPicker>
    {

        /// <summary>
        /// Shares the Pick_Color caption with the target picker; the two are told apart only by
        /// their place in the grid.
        /// </summary>
        [CommandButtonAppearance(5993, 1, "@Pick Color")]
        override public ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { _InternalButton = value; }
        }

        /// <summary>
        /// Momentary plus unpress-when-unselected makes the button release when another item is
        /// selected.
        /// </summary>
        public PAR_CRE_ReplacementPicker()
        {
            // NOTE: if this is a ROOT, this gets overwritten in PARCOMPANION property during selectionChange

            // button behavior
            _Button._Behavior = SmartPropertyGridExtendedLib.Interfaces.ButtonBehavior.Momentary;

            // button appearance relies on the current state of the parameter's value
            // in this case, we want the button to unpress when not active
            _Button._UnpressWhenUnselected = true;

        } // end ctor

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="src">instance to copy</param>
        public PAR_CRE_ReplacementPicker(PAR_CRE_ReplacementPicker src) : base(src)
        {
            // NOTE: if this is a ROOT, this gets overwritten in PARCOMPANION property during selectionChange

            // button behavior
            _Button._Behavior = SmartPropertyGridExtendedLib.Interfaces.ButtonBehavior.Momentary;

            // button appearance relies on the current state of the parameter's value
            // in this case, we want the button to unpress when not active
            _Button._UnpressWhenUnselected = true;

        }

        #region StaticConstructorInitStaticMethod
        /// <summary>
        /// Registers the type with the parameter library once per process, before first use.
        /// </summary>
        static PAR_CRE_ReplacementPicker()
        {
            PARLibraryElement.initStatic(typeof(PAR_CRE_ReplacementPicker));
        }
        #endregion

        /// <summary>
        /// Hidden from the grid; it only mirrors the button's pressed state.
        /// </summary>
        [Browsable(false)]
        public bool _IsPressed
        {
            // Passes through to the button, so there is no separate flag to keep in step.
            get { return _Button._IsPressed; }
            set { _Button._IsPressed = value;  }
        }
    }
}
