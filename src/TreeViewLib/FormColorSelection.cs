/*
 * Wraps the system colour dialog: the constructor presets the dialog's colour from the Settings
 * and has it open with the custom-colour part shown. ShowDialog runs the dialog, _SelectedColor
 * reads the dialog's colour afterwards, and Dispose releases it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TreeViewLib
{
    /// <summary>Lets the user choose a colour (the system's colour dialog), starting from the given one.</summary>
    public class FormColorSelection : IDisposable
    {
        public class Settings
        {
            public readonly string Title;
            public readonly Color Color;

            public Settings(string title, Color color)
            {
                Title = title;
                Color = color;
            }
        }

        readonly ColorDialog m_dialog = new ColorDialog();

        public FormColorSelection(Settings settings)
        {
            m_dialog.Color = settings.Color;
            // The dialog opens with its custom-colour section already expanded.
            m_dialog.FullOpen = true;
        }

        public Color _SelectedColor { get { return m_dialog.Color; } }

        public DialogResult ShowDialog()
        {
            return m_dialog.ShowDialog();
        }

        public void Dispose()
        {
            m_dialog.Dispose();
        }
    }
}
