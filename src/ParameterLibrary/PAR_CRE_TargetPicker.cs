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
    public class PAR_CRE_TargetPicker : PARAtom_Button<PARCOMPANION_CRE_TargetPicker>
    {
        /// <summary>
        /// Same caption key as the other pickers, so every picker button reads alike to the
        /// operator.
        /// </summary>
        [CommandButtonAppearance(5993, 1, "@Pick Color")]
        override public ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { _InternalButton = value;  }
        }

        /// <summary>
        /// Momentary plus unpress-when-unselected makes the button spring back once the target
        /// picker loses selection.
        /// </summary>
        public PAR_CRE_TargetPicker()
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
        public PAR_CRE_TargetPicker(PAR_CRE_TargetPicker src)
            : base(src)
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
        static PAR_CRE_TargetPicker()
        {
            PARLibraryElement.initStatic(typeof(PAR_CRE_TargetPicker));
        }
        #endregion


        /// <summary>
        /// Hidden from the grid; it only mirrors the button's pressed state.
        /// </summary>
        [Browsable(false)]
        public bool _IsPressed
        {
            // Setting this presses or releases the button itself, so the grid display follows it.
            get { return _Button._IsPressed; }
            set { _Button._IsPressed = value;  }
        }

    }
} //end ns
