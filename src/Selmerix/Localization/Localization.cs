using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace Selmerix.Localization
{
    public struct MsgFormatting
    {
        private const float DefaultParagraphSkip_em = 1f;
        private const float DefaultMinColumnSpacing_em = 1f;
        /// <summary>
        /// Null means never set, so the getter falls back to the 1 em default; assigning a value,
        /// even 1, replaces it.
        /// </summary>
        private float? m_paragraphSkip_em;
        private float? m_minColumnSpacing_em;
 
        public float ParagraphSkip_em
        {
            get { return (m_paragraphSkip_em == null) ? DefaultParagraphSkip_em : m_paragraphSkip_em.GetValueOrDefault(); }
            set { m_paragraphSkip_em = value; }
        }
        public float MinColumnSpacing_em
        {
            get { return (m_minColumnSpacing_em == null) ? DefaultMinColumnSpacing_em : m_minColumnSpacing_em.GetValueOrDefault(); }
            set { m_minColumnSpacing_em = value; }
        }
    }

    public class LineSeparatorMsg : IMsg
    {
        public enum EMode { ExtendFullWidth, ExtendToTextAbove, ExtendToTextBelow, RunsThroughSelf = ExtendFullWidth };
        public readonly EMode Mode;
        /// <summary>
        /// The constructor is private, so only the three shared instances exist, and callers can
        /// compare Mode or the references directly.
        /// </summary>
        private LineSeparatorMsg(EMode mode)
            : base()
        {
            Mode = mode;
        }
        string IMsg.MakeHumanReadableString(Msg.Mode mode)
        {
            // The plain-text form ignores both the mode and Mode; every instance renders the same
            // dashed line between blank lines.
            return "\n-----\n";
        }
        string IMsg.MakeHumanReadableString(Msg.Mode mode, LanguageTarget ignored)
        {
            return ((IMsg)this).MakeHumanReadableString(mode);
        }
        public static LineSeparatorMsg FullWidth = new LineSeparatorMsg(EMode.ExtendFullWidth);
        public static LineSeparatorMsg ExtendToTextBelow = new LineSeparatorMsg(EMode.ExtendToTextBelow);
        public static LineSeparatorMsg ExtendToTextAbove = new LineSeparatorMsg(EMode.ExtendToTextAbove);
    }
    /// <summary>
    /// A separator set between the parts of a message: a bullet, a colon, or the number of an item
    /// of a numbered list ("1 -").
    /// </summary>
    public class SeparatorMsg : IMsg
    {
        private readonly string m_text;

        private SeparatorMsg(string text)
        {
            m_text = text;
        }
        string IMsg.MakeHumanReadableString(Msg.Mode mode)
        {
            return m_text;
        }
        string IMsg.MakeHumanReadableString(Msg.Mode mode, LanguageTarget ignored)
        {
            return m_text;
        }
        public static readonly SeparatorMsg BulletPoint = new SeparatorMsg("\u2022 ");
        public static readonly SeparatorMsg Colon = new SeparatorMsg(": ");

        /// <summary>The number of item <paramref name="number"/> of <paramref name="count"/>, padded to the widest.</summary>
        public static SeparatorMsg NumberWithHyphen(int number, int count)
        {
            return new SeparatorMsg(number.ToString().PadLeft(count.ToString().Length) + " -");
        }
    }
}
