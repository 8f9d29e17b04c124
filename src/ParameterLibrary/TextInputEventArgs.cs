/*
 * Holds a text-changed event and keyboard-configuration arguments as public fields.
 */
using System;
using PopupDialogLib;

namespace ParameterLibrary
{
    class TextInputEventArgs : EventArgs
    {
        public EventArgs TextChanged;
        public ConfigureKeyboardEventArgs ConfigureKeyboard;
    }
}
