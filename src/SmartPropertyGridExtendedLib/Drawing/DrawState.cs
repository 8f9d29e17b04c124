/*
 * Static helpers that test CommandButtonDrawState flags and map them onto the WinForms ButtonState
 * used by standard control painting.
 */
using Misc.Exceptions;
using Misc.Diagnostics;
using System.Windows.Forms;

namespace SmartPropertyGridExtendedLib.Drawing
    {
    public static class DrawState
        {
        public static bool isNormal(CommandButtonDrawState state)
            {
            // True only when no flag at all is set, so Focused alone (1) already makes this false.
            return state == CommandButtonDrawState.Empty;
            }

        public static bool isFocused(CommandButtonDrawState state)
            {
            return (state & CommandButtonDrawState.Focused) == CommandButtonDrawState.Focused;
            }

        public static bool isPushed(CommandButtonDrawState state)
            {
            return (state & CommandButtonDrawState.Pushed) == CommandButtonDrawState.Pushed;
            }

        public static bool isDisabled(CommandButtonDrawState state)
            {
            return (state & CommandButtonDrawState.Disabled) == CommandButtonDrawState.Disabled;
            }

        /// <summary>
        /// Pushed is checked first, so Pushed|Disabled (6) gives Pushed; Focused alone (1) has no
        /// ButtonState counterpart and falls through to Normal.
        /// </summary>
        public static ButtonState toButtonState(CommandButtonDrawState state)
            {
            if(isPushed(state))
                {
                return ButtonState.Pushed;
                }
            if(isDisabled(state))
                {
                return ButtonState.Inactive;
                }
            return ButtonState.Normal;
            }
        }
    }
