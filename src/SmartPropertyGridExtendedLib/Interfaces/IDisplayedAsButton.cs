using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using Misc.Editing;

namespace SmartPropertyGridExtendedLib.Interfaces
    {
    /// <summary>
    /// Describes how the pressed state of the button behaves after a click; see ButtonClicked for
    /// details.
    /// </summary>
    public enum ButtonBehavior
        {
        CommandButton,
        ToggleOnPress,
        KeepPressedState,
        // The names 033's parameter buttons use for the same behaviours.
        Momentary = CommandButton,
        Simple = CommandButton,
        Toggle = ToggleOnPress,
        ToggleButton = ToggleOnPress,
        SingleTogglePress = ToggleOnPress,
        Sticky = KeepPressedState,
        CheckBox = KeepPressedState,
        AutoRemembersState = KeepPressedState,
        Indicator = KeepPressedState,
        }

    /// <summary>
    /// Used to respond to the Command buttons being pressed.
    /// Represents an event that occurs after the button has already been
    /// pressed => use to implement Undo/Redo
    /// </summary>
    public delegate void CommandButtonEventHandler(object propertyOwner, Control callingButton);

    public interface IDisplayedAsButton
        {
        /// <summary>
        /// ButtonBehavior Description:
        /// NOT SAME AS _UnpressWhenUnselected
        /// CommandButton: the button will be popped back after
        ///                one click.
        /// ToggleOnPress: the button will be popped, when the user releases the mouse
        ///                button and the mouse is released in the command button area
        ///                _UnpressWhenUnselected == true - also pop it when user changes selection.
        /// KeepPressedState: stays pressed until it is popped by a call to StateChanged
        /// </summary>
        void ButtonClicked(Control clickedButton, IEditContext context);


        /// <summary>
        /// Must be called whenever the custom drawing state changes
        /// </summary>
        void StateChanged();

        /// <summary>
        /// _IsPressed is read when the button is drawn, so a change to it should be followed by
        /// StateChanged to get a redraw.
        /// </summary>
        ButtonBehavior _Behavior{ get;}
        bool _UnpressWhenUnselected{get;}
        bool _IsPressed { get;set; }
        string _CaptionText { get;set; }
        }
    }
