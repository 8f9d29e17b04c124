/*
 * Defines an attribute that describes how a command button looks: its caption, either one icon per
 * button state or back and fore colours per state, and an optional change to the text style. Each
 * constructor picks one look. The caption-only forms use empty check-box icons with bold white
 * text. The colour form fills only the colour info, and the icon form fills only the icon info, so
 * the members a form does not set stay null. getCaption supplies the text, TransformTextInfo
 * adjusts the text drawing info, and _ButtonColors or _ButtonIcon give the colours or images for
 * each state.
 */
using System;


using System.Drawing;
using Selmerix.Localization;

using PropertyDescriptionCompanion;
using SmartPropertyGridExtendedLib.Drawing;
using IntellispecResources;
using static SmartPropertyGridExtendedLib.PropertyTree;
using Misc.Collections;

namespace SmartPropertyGridExtendedLib.Attributes
{
    public class CommandButtonAppearanceAttribute : Attribute
    {
        /// <summary>
        /// Raw caption key; each constructor that sets it turns a null argument into "".
        /// </summary>
        private readonly string m_captionKey;
        private string _CaptionKey { get { return m_captionKey; } }

        /// <summary>
        /// Every constructor shown sets this; the id form replaces the plain one with a message
        /// carrying id, context and arguments.
        /// </summary>
        private readonly MsgInfo m_msgInfo;
        public MsgInfo _MsgInfo { get { return m_msgInfo; } }

        public string getCaption(VisualHint.SmartPropertyGrid.Property prop)
        {
            // A message info takes precedence over the raw key; the key-only constructors build
            // one with id and context of -1 around the key.
            var captionMsg = _MsgInfo;
            if (captionMsg != null) return captionMsg.GetDisplayString();

            var ret = _CaptionKey;
            if (ret != "")
            {
                if (ret.StartsWith("`"))
                    ret = Msg.F(ret).makeHumanReadableString(Msg.Mode.Default);
                else if (ret.StartsWith("@"))
                    ret = ret.Substring(1);
            }
            return ret;
        }

        /// <summary>
        /// Null unless the colour constructor was used.
        /// </summary>
        private readonly ColorButtonInfo m_colorButtonInfo;
        public ColorButtonInfo _ButtonColors { get { return m_colorButtonInfo; } }

        /// <summary>
        /// Set by the caption-only constructor chain (empty check-box icons) and by the icon
        /// constructor; null after the colour constructor.
        /// </summary>
        private readonly IconButtonInfo m_iconButtonInfo;
        public IconButtonInfo _ButtonIcon { get { return m_iconButtonInfo; } }

        /// <summary>
        /// Only the caption-only constructor chain sets this; after the colour or icon constructors
        /// it stays null and TransformTextInfo hands its input back unchanged.
        /// </summary>
        private readonly TextInfoTransform m_textInfoTransForm;
        private class TextInfoTransform
        {
            public bool _IsTextBold;
            /// <summary>
            /// Null means the incoming colour is kept.
            /// </summary>
            public Color? _TextColor_;
        }
        public SmartPropertyGridExtendedLib.Drawing.TextInfo TransformTextInfo(TextInfo input)
        {
            if (m_textInfoTransForm == null) return input;
            var ret = input;
            // A new bold Font is built only when the current one is not bold, so an already bold
            // font object is left in place.
            if (m_textInfoTransForm._IsTextBold)
                if (!ret.Font.Bold)
                    ret.Font = new Font(ret.Font, FontStyle.Bold);
            if (m_textInfoTransForm._TextColor_.HasValue)
                ret.Color = m_textInfoTransForm._TextColor_.Value;
            return ret;
        }

        /// <summary>
        /// Same as passing a null caption, which becomes the empty key.
        /// </summary>
        public CommandButtonAppearanceAttribute()
            : this(null)
        { }

        public CommandButtonAppearanceAttribute(string captionKey)
        {
            // States map as normal and focused to EmptyCheckBox, disabled to EmptyCheckBoxDisabled
            // and pushed to EmptyCheckBoxHighlighted.
            this.m_iconButtonInfo = new IconButtonInfo(
                PoolIcon.EmptyCheckBox,
                PoolIcon.EmptyCheckBoxDisabled,
                PoolIcon.EmptyCheckBoxHighlighted,
                PoolIcon.EmptyCheckBox
                );
            // Caption-only buttons draw their text bold and white.
            this.m_textInfoTransForm = new TextInfoTransform
            {
                _TextColor_ = Color.White, _IsTextBold = true,
            };
            this.m_captionKey = captionKey??"";
            this.m_msgInfo = new MsgInfo(-1, -1, m_captionKey);
        }

        public CommandButtonAppearanceAttribute(int id, int contextID, string fmtCaption, params object[] args)
            : this(fmtCaption)
        {
            // Runs after the string constructor, so icons and text style come from it; each
            // argument is wrapped by ArgBase.Create in order, and the message info built there is
            // replaced. The key is coalesced to "" but fmtCaption goes to MsgInfo as given.
            ArgBase[] argMsgs = new ArgBase[args.Length];
            for (int i = 0; i < args.Length; ++i)
                argMsgs[i] = ArgBase.Create(args[i]);
            this.m_msgInfo = new MsgInfo(id, contextID, fmtCaption, argMsgs);
        }
        
        /// <summary>
        /// The form with an image and a tab index that 033's buttons name; the tip is the caption.
        /// </summary>
        public CommandButtonAppearanceAttribute(string tip, int userImage, int tabIndex)
            : this(tip)
        { }

        /// <summary>
        /// The four back colours come first, then the four fore colours, each group in normal,
        /// disabled, pushed, focused order.
        /// </summary>
        public CommandButtonAppearanceAttribute(
            PoolColor normalBackColor,
            PoolColor disabledBackColor,
            PoolColor pushedBackColor,
            PoolColor focusedBackColor,

            PoolColor normalForeColor,
            PoolColor disabledForeColor,
            PoolColor pushedForeColor,
            PoolColor focusedForeColor,
            string captionKey
            )
        {
            this.m_colorButtonInfo = new ColorButtonInfo(
                normalBackColor,
                disabledBackColor,
                pushedBackColor,
                focusedBackColor,

                normalForeColor,
                disabledForeColor,
                pushedForeColor,
                focusedForeColor);
            this.m_captionKey = captionKey ?? "";
            this.m_msgInfo = new MsgInfo(-1, -1, m_captionKey);
        }

        public CommandButtonAppearanceAttribute(
            PoolIcon normalIcon,
            PoolIcon disabledIcon,
            PoolIcon pushedIcon,
            PoolIcon focusedIcon,
            string captionKey
            )
        {
            // No text transform is set here, so text keeps its incoming style.
            this.m_iconButtonInfo = new IconButtonInfo(normalIcon, disabledIcon, pushedIcon, focusedIcon);
            this.m_captionKey = captionKey ?? "";
            this.m_msgInfo = new MsgInfo(-1, -1, m_captionKey);
        }

        /// <summary>
        /// Holds one icon per button state, reached through ForState.
        /// </summary>
        public class IconButtonInfo
        {
            public class ForStateT
            {
                public PoolIcon Normal { get { return m_normalIcon; } }
                
                public PoolIcon Disabled { get { return m_disabledIcon; } }

                public PoolIcon Pushed { get { return m_pushedIcon; } }

                public PoolIcon Focused { get { return m_focusedIcon; } }

                /// <summary>
                /// The PoolIcon.Empty defaults are always overwritten by the constructor.
                /// </summary>
                private readonly PoolIcon m_normalIcon = PoolIcon.Empty;
                private readonly PoolIcon m_disabledIcon = PoolIcon.Empty;
                private readonly PoolIcon m_pushedIcon = PoolIcon.Empty;
                private PoolIcon m_focusedIcon = PoolIcon.Empty;
                public ForStateT(
                    PoolIcon normalIcon,
                    PoolIcon disabledIcon,
                    PoolIcon pushedIcon,
                    PoolIcon focusedIcon
                    )
                {
                    this.m_normalIcon = normalIcon;
                    this.m_disabledIcon = disabledIcon;
                    this.m_pushedIcon = pushedIcon;
                    this.m_focusedIcon = focusedIcon;
                }
            }

            private readonly ForStateT m_forState;
            public ForStateT ForState {  get { return m_forState; } }

            public IconButtonInfo(
                PoolIcon normalIcon,
                PoolIcon disabledIcon,
                PoolIcon pushedIcon,
                PoolIcon focusedIcon
                )
            {
                this.m_forState = new ForStateT(normalIcon, disabledIcon, pushedIcon, focusedIcon);
            }
        }

        /// <summary>
        /// Holds two per-state colour sets; the constructor takes back colours before fore colours
        /// but builds ForeColor first, which does not change the result.
        /// </summary>
        public class ColorButtonInfo
        {
            public class ForState
            {
                private readonly PoolColor m_normal;
                private readonly PoolColor m_disabled;
                private readonly PoolColor m_pushed;
                private PoolColor m_focused;

                public PoolColor Normal { get { return m_normal; } }
                
                public PoolColor Disabled { get { return m_disabled; } }

                public PoolColor Pushed { get { return m_pushed; } }

                public PoolColor Focused { get { return m_focused; } }

                public ForState(
                    PoolColor normalColor,
                    PoolColor disabledColor,
                    PoolColor pushedColor,
                    PoolColor focusedColor
                    )
                {
                    this.m_normal = normalColor;
                    this.m_disabled = disabledColor;
                    this.m_pushed = pushedColor;
                    this.m_focused = focusedColor;
                }
            }

            private readonly ForState m_foreColor;
            private readonly ForState m_backColor;

            public ForState ForeColor { get { return m_foreColor; } }

            public ForState BackColor { get { return m_backColor; } }

            public ColorButtonInfo(
                PoolColor normalBackColor,
                PoolColor disabledBackColor,
                PoolColor pushedBackColor,
                PoolColor focusedBackColor,

                PoolColor normalForeColor,
                PoolColor disabledForeColor,
                PoolColor pushedForeColor,
                PoolColor focusedForeColor
                )
            {
                this.m_foreColor = new ForState(normalForeColor, disabledForeColor, pushedForeColor, focusedForeColor);
                this.m_backColor = new ForState(normalBackColor, disabledBackColor, pushedBackColor, focusedBackColor);
            }
        }
    }
}
