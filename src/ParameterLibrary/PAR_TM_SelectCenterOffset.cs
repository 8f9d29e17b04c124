/*
 * Button parameter whose caption is localized as Select Center. Both constructors set the button
 * to simple behavior and to release when unselected, and _IsPressed passes the pressed state
 * through to the button. Unlike the value parameters here, it has only a containment attribute and
 * no serialization one.
 */
using System.ComponentModel;
using InspectionManagerLib;
using Misc.Attributes;
using PSerialization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using SmartPropertyGridExtendedLib.Interfaces;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_TM_SelectCenterOffset : PARAtom_Button<PARCOMPANION_TM_SelectCenterOffset>
    {
        [CommandButtonAppearance(3956, 0, "@Select Center")]
        public override ButtonProperty _Button
        {
            get
            {
                // Backed by _InternalButton from the base class.
                return _InternalButton;
            }
            set
            {
                _InternalButton = value;
            }
        }

        public PAR_TM_SelectCenterOffset()
            : base()
        {
            // Repeated in the copy constructor so a copied button is configured the same way.
            _Button._Behavior = ButtonBehavior.Simple;
            _Button._UnpressWhenUnselected = true;
        }

        public PAR_TM_SelectCenterOffset(PAR_TM_SelectCenterOffset src)
            : base(src)
        {
            _Button._Behavior = ButtonBehavior.Simple;
            _Button._UnpressWhenUnselected = true;
        }

        static PAR_TM_SelectCenterOffset()
        {
            PARLibraryElement.initStatic(typeof(PAR_TM_SelectCenterOffset));
        }

        /// <summary>
        /// Replaces the grid's display name with the given localized message.
        /// </summary>
        public void SetDisplayName(Selmerix.Localization.Msg msg)
        {
            _PropertyDescriptionCompanion.SetOverrideDisplayName(msg);
        }

        [Browsable(false)]
        public bool _IsPressed
        {
            get { return _Button._IsPressed; }
            set { _Button._IsPressed = value; }
        }
    }
}
