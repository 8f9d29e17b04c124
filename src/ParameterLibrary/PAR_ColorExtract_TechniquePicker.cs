namespace ParameterLibrary
{

    using Selmerix.Localization;
    using System.Drawing;
    using System.ComponentModel;
    using SmartPropertyGridExtendedLib.Attributes;
    using PSerialization.Attributes;
    using VisualHint.SmartPropertyGrid;

    /// Note: Below is a Companion [0] and OpenItem [2] for ColorExtract option
    /// [0] Picker_Atom_Button_Implementation
    /// [2] View1: ColorExtract_Technique.View1

    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_ColorExtract_TechniquePicker : PARAtom_Button<PARCOMPANION_ColorExtract_TechniquePicker>
    {

        [CommandButtonAppearance(5993, 1, "@Pick Color")]
        override public ButtonProperty _Button
        {
            // The button lives in _InternalButton, so both constructors below configure it through
            // this accessor after the base has run.
            get { return _InternalButton; }
            set { _InternalButton = value; }

        }

        /// <summary>
        /// Momentary plus unpress-when-unselected means the button only stays down while the picker
        /// is the active selection.
        /// </summary>
        public PAR_ColorExtract_TechniquePicker()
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
        public PAR_ColorExtract_TechniquePicker(PAR_ColorExtract_TechniquePicker src)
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
        /// Registers this type with the parameter library once, before any instance is created or
        /// deserialized.
        /// </summary>
        static PAR_ColorExtract_TechniquePicker()
        {
            PARLibraryElement.initStatic(typeof(PAR_ColorExtract_TechniquePicker));
        }
        #endregion

        /// <summary>
        /// This function will be called if this instance is created directly (rather than being de-serialized)
        /// </summary>
        public void SetDefaultDescription(Msg msgDescription)
        {
            // Only instances built in code call this; deserialized ones keep the description they
            // were loaded with.
            _PropertyDescriptionCompanion.SetOverrideDefaultDescription(msgDescription);
        }

        /// <summary>
        /// Hidden from the grid because it only mirrors the button state and is not a separate
        /// setting.
        /// </summary>
        [Browsable(false)]
        public bool _IsPressed
        {
            // Reads straight through to the button, so it reflects the current state with no copy
            // of its own.
            get { return _Button._IsPressed; }
            set { _Button._IsPressed = value; }
        }
    }
}
