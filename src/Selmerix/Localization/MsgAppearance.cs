using System.Drawing;

namespace Selmerix.Localization
{
    /// <summary>
    /// How a message in a table or list is drawn; a field left null takes the control's own value.
    /// </summary>
    public struct MsgAppearance
    {
        public Color? Color;
        public FontStyle? FontStyle;
        public ContentAlignment? Alignment;

        public static readonly MsgAppearance Default = new MsgAppearance();
    }
}
