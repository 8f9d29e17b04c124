/*
 * A button parameter for selecting an angle that behaves as a toggle. Both constructors set the
 * same button behavior, and _Button places the base's button under an appearance attribute.
 * SetDisplayName changes the shown name, and _IsPressed lets code read or set the pressed state
 * while the property grid does not list it. Unlike the value parameters, it carries only the
 * containment attribute and holds no field of its own.
 */
using PSerialization;
using System.ComponentModel;
using Selmerix.Localization;
using SmartPropertyGridExtendedLib.Attributes;


namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_TM_SelectOffsetAngle : PARAtom_Button<PARCOMPANION_TM_SelectOffsetAngle>
    {
        /// <summary>
        /// Like any static constructor, this runs once before the type is first used, and it passes
        /// the type to PARLibraryElement.initStatic.
        /// </summary>
        static PAR_TM_SelectOffsetAngle() { PARLibraryElement.initStatic(typeof(PAR_TM_SelectOffsetAngle)); }
        //>------------------------------------------------------------------
        public PAR_TM_SelectOffsetAngle()
            : base()
        {
            // Both constructors set the behavior, so a copy is a toggle regardless of what the
            // base copy constructor carries over.
            _Button._Behavior = SmartPropertyGridExtendedLib.Interfaces.ButtonBehavior.ToggleButton;
            // The button is released when its row loses selection, so the pick mode cannot stay
            // active unseen.
            _Button._UnpressWhenUnselected = true;
        }
        //>------------------------------------------------------------------
        public PAR_TM_SelectOffsetAngle(PAR_TM_SelectOffsetAngle src)
            : base(src)
        {
            _Button._Behavior = SmartPropertyGridExtendedLib.Interfaces.ButtonBehavior.ToggleButton;
            _Button._UnpressWhenUnselected = true;
        }
        //>------------------------------------------------------------------
        [CommandButtonAppearance(2720, 0, "@Select Angle")]
        public override ButtonProperty _Button
        {
            // The override adds the appearance attribute, while storage stays in the base's
            // _InternalButton.
            get { return _InternalButton; }
            set { _InternalButton = value; }
        }
        //>------------------------------------------------------------------
        public void SetDisplayName(Selmerix.Localization.Msg msg)
        {
            // This overrides the name shown for this parameter through its description companion,
            // not through the button.
            _PropertyDescriptionCompanion.SetOverrideDisplayName(msg);
        }
        //>------------------------------------------------------------------
        [Browsable(false)]
        public bool _IsPressed
        {
            get
            {
                return _Button._IsPressed;
            }
            set { _Button._IsPressed = value; }
        }

    }
    //>========================================================================
}
