/*
 * Defines a toggle-style button parameter whose pressed state can be read and set directly, and
 * whose display name can be replaced at run time.
 */
using ParameterLibrary;
using PSerialization;
using PSerialization.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;
using SmartPropertyGridExtendedLib.Interfaces;


using System.ComponentModel;
using Selmerix.Localization;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_PD_SelectCenterOffset
        : PARAtom_Button<PARCOMPANION_PD_SelectCenterOffset>
    {
        [CommandButtonAppearance(3956 , 0, "@Select Center")]
        public override ButtonProperty _Button { get { return this._InternalButton; } set { this._InternalButton = value;} }
    
        /// <summary>
        /// The button acts as a check box and releases itself when it loses selection.
        /// </summary>
        public PAR_PD_SelectCenterOffset()
        {
            this._Button._Behavior = ButtonBehavior.CheckBox;
        
            this._Button._UnpressWhenUnselected = true;
        }

        public PAR_PD_SelectCenterOffset(PAR_PD_SelectCenterOffset src)
            : base(src)
        {
            // The copy repeats these settings so it behaves like a freshly built instance.
            this._Button._Behavior = ButtonBehavior.CheckBox;
            this._Button._UnpressWhenUnselected = true;
        }

        static PAR_PD_SelectCenterOffset() { PARLibraryElement.initStatic(typeof(PAR_PD_SelectCenterOffset)); }

        /// <summary>
        /// Replaces the caption shown for this parameter through its property description
        /// companion.
        /// </summary>
        public void SetDisplayName(Msg msg)
        {
            this._PropertyDescriptionCompanion.SetOverrideDisplayName(msg);
        }

        /// <summary>
        /// Hidden from the property grid; it reads and writes the button's own pressed flag.
        /// </summary>
        [Browsable( false)]
        public bool _IsPressed
        {
        
            get {
                return this._Button._IsPressed;
            }
            set {
                this._Button._IsPressed = value;
            }
        }
    }

}
