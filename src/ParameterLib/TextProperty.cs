using System;
using PopupDialogLib;

namespace ParameterLib
{
    /// <summary>
    /// The value of a text parameter: its text, with an event when it changes and one when the
    /// keyboard that edits it needs setting up.
    /// </summary>
    public class TextProperty
    {
        string m_text = "";

        public event EventHandler TextChanged;
        public event EventHandler<ConfigureKeyboardEventArgs> KeyboardConfigNeeded;

        public TextProperty() { }
        public TextProperty(TextProperty src) { m_text = src.m_text; }

        public string Text
        {
            get { return m_text; }
            set
            {
                if (m_text == value) return;
                m_text = value ?? "";
                if (TextChanged != null) TextChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Sets the text without raising TextChanged.</summary>
        public void SetInitialText(string text) { m_text = text ?? ""; }

        /// <summary>Asks the listeners to set up the keyboard before editing.</summary>
        public void OnKeyboardConfigNeeded(ConfigureKeyboardEventArgs e)
        {
            if (KeyboardConfigNeeded != null) KeyboardConfigNeeded(this, e);
        }

        public override string ToString() { return m_text; }
    }
}
