using System.Windows.Forms;
using Misc.Editing;
using SmartPropertyGridExtendedLib.Interfaces;

namespace ParameterLibrary
{
    /// <summary>
    /// The value of a button parameter: the property grid draws it as a button and passes its
    /// clicks on to the handlers registered for it.
    /// </summary>
    public class ButtonProperty : IDisplayedAsButton
    {
        public delegate void ButtonClickedHandler(ButtonProperty instance, Control clickedButton, IEditContext editContext);

        public event ButtonClickedHandler Clicked;

        public delegate void ButtonStateChangedHandler(ButtonProperty instance);

        /// <summary>Raised when the pressed state changed (a kept-pressed button popped).</summary>
        public event ButtonStateChangedHandler PressedStateChanged;

        [System.ComponentModel.Browsable(false)]
        public ButtonBehavior _Behavior { get; set; }
        [System.ComponentModel.Browsable(false)]
        public bool _UnpressWhenUnselected { get; set; }
        [System.ComponentModel.Browsable(false)]
        public bool _IsPressed { get; set; }
        [System.ComponentModel.Browsable(false)]
        public string _CaptionText { get; set; }

        public ButtonProperty() { _Behavior = ButtonBehavior.CommandButton; }

        public void ButtonClicked(Control clickedButton, IEditContext context)
        {
            if (Clicked != null) Clicked(this, clickedButton, context);
            // (the grid's button of one that keeps its state has set _IsPressed as the click left it)
            if (_Behavior != ButtonBehavior.CommandButton) StateChanged();
        }

        public void StateChanged()
        {
            if (PressedStateChanged != null) PressedStateChanged(this);
        }

        public override string ToString() { return _CaptionText ?? string.Empty; }
    }
}
