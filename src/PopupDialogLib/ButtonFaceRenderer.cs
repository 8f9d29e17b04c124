/*
 * Paints a button face in two layers: a background bitmap from the icon pool, chosen by button
 * state, the lit flag and the shape of the layout rectangle, and then text drawn over it with
 * TextRenderer. PaintButtonBackground goes through GetBackgroundImage to GetBackground, which asks
 * IsSquare and IsLarge about the rectangle. The text path reads the TextAlign and ForeColor
 * properties, so set them, or call SwitchToStyle, before painting.
 */
using System.Drawing;
using System.Windows.Forms;

using Misc.Intellispec.ColorSchemes;

namespace PopupDialogLib {
    using IntellispecResources;
    using Misc.GUI;
    using Misc.Intellispec;
    using PopupDialogLib.PCommonControls;
    using IntellispecResources.Themes;

    /// <summary>
    /// Holds only text alignment and text color as mutable state; the background icons are fixed
    /// per instance.
    /// </summary>
    public class ButtonFaceRenderer {
        /// <summary>
        /// Defaults to MiddleCenter and is turned into TextFormatFlags by GetTextFormatFlags on
        /// each text paint.
        /// </summary>
        public ContentAlignment TextAlign {
            get {
                return m_textAlign;
            }
            set {
                m_textAlign = value;
            }
        }
        /// <summary>
        /// Starts as White and is used as the text color in PaintButtonText.
        /// </summary>
        public Color ForeColor {
            get {
                return m_foreColor;
            }
            set {
                m_foreColor = value;
            }
        }

        /// <summary>
        /// Each background group has three sizes: normal, large (layout width of 200 or more) and
        /// square.
        /// </summary>
        private readonly PoolIcon _Background_Enabled_Unpressed_NormalSize = PoolIcon.UiText20;
        private readonly PoolIcon _Background_Enabled_Unpressed_Large = PoolIcon.UiText24;
        private readonly PoolIcon _Background_Enabled_Unpressed_Square = PoolIcon.UiText28;

        private readonly PoolIcon _Background_Enabled_Pressed_NormalSize = PoolIcon.UiText21;
        private readonly PoolIcon _Background_Enabled_Pressed_Large = PoolIcon.UiText25;
        private readonly PoolIcon _Background_Enabled_Pressed_Square = PoolIcon.UiText29;

        private readonly PoolIcon _Background_Disabled_Unpressed_NormalSize = PoolIcon.UiText22;
        private readonly PoolIcon _Background_Disabled_Unpressed_Large = PoolIcon.UiText26;
        private readonly PoolIcon _Background_Disabled_Unpressed_Square = PoolIcon.UiText30;

        /// <summary>
        /// Disabled pressed uses the same icons as disabled unpressed.
        /// </summary>
        private readonly PoolIcon _Background_Disabled_Pressed_NormalSize = PoolIcon.UiText22;
        private readonly PoolIcon _Background_Disabled_Pressed_Large = PoolIcon.UiText26;
        private readonly PoolIcon _Background_Disabled_Pressed_Square = PoolIcon.UiText30;

        private readonly PoolIcon _Background_Lit_NormalSize = PoolIcon.UiText23;
        private readonly PoolIcon _Background_Lit_Large = PoolIcon.UiText27;
        private readonly PoolIcon _Background_Lit_Square = PoolIcon.UiText31;

        ContentAlignment m_textAlign = ContentAlignment.MiddleCenter;
        Color m_foreColor = Color.White;

        public void SwitchToStyle(AppearanceSyle style, ColorScheme scheme, Control control) {
            // Takes the EditButton color in its Normal state from the theme manager, and falls
            // back to White when that lookup returns null.
            ForeColor = ThemesManagerV2.Instance()
                .GetForeColor_(ColorSchemeElement.EditButton,
                    ColorSchemeElementState.Normal) ?? Color.White;
        }

        /// <summary>
        /// Checks, in order, pressed, then lit, then enabled; within each group square wins over
        /// large, and large over normal.
        /// </summary>
        protected PoolIcon GetBackground(PButton.ButtonState state, Rectangle rectLayout, bool isLit) {
            bool isSquare = IsSquare(rectLayout);
            bool isPressed = state == PButton.ButtonState.Pressed;
            bool isLarge = IsLarge(rectLayout);
            // Any state other than Disabled counts as enabled.
            bool isEnabled = state != PButton.ButtonState.Disabled;

            if (isPressed) {
                if (isEnabled) {
                    if (!isSquare) {
                        if (!isLarge) {
                            return _Background_Enabled_Pressed_NormalSize;
                        }
                        return _Background_Enabled_Pressed_Large;
                    }
                    return _Background_Enabled_Pressed_Square;
                }
                if (!isSquare) {
                    if (!isLarge) {
                        return _Background_Disabled_Pressed_NormalSize;
                    }
                    return _Background_Disabled_Pressed_Large;
                }
                return _Background_Disabled_Pressed_Square;
            }
            // Lit is tested before the enabled check, so a lit button that is not pressed gets the
            // lit background even when disabled.
            if (isLit) {
                if (!isSquare) {
                    if (!isLarge) {
                        return _Background_Lit_NormalSize;
                    }
                    return _Background_Lit_Large;
                }
                return _Background_Lit_Square;
            }
            if (isEnabled) {
                if (!isSquare) {
                    if (!isLarge) {
                        return _Background_Enabled_Unpressed_NormalSize;
                    }
                    return _Background_Enabled_Unpressed_Large;
                }
                return _Background_Enabled_Unpressed_Square;
            }
            if (!isSquare) {
                if (!isLarge) {
                    return _Background_Disabled_Unpressed_NormalSize;
                }
                return _Background_Disabled_Unpressed_Large;
            }
            return _Background_Disabled_Unpressed_Square;
        }

        private Bitmap GetBackgroundImage(PButton.ButtonState state, Rectangle rectLayout, bool isLit) {
            var poolId = GetBackground(state, rectLayout, isLit);
            // The cast to Bitmap throws InvalidCastException if the pool returns another Image
            // type.
            return (Bitmap) IconPool.getImage(poolId);
        }

        /// <summary>
        /// Only width is tested, so a 200x30 rectangle is large and a 150x400 one is not.
        /// </summary>
        private bool IsLarge(Rectangle rectLayout) {
            return rectLayout.Width >= 200;
        }

        /// <summary>
        /// The ratio is the shorter side divided by the longer one, and it stays 1 when the sides
        /// are equal.
        /// </summary>
        private bool IsSquare(Rectangle rectLayout) {
            double ratio = 1;
            int width = rectLayout.Width;
            int height = rectLayout.Height;

            // With a zero side and a nonzero other side the ratio is 0, so it is not square; a 0x0
            // rectangle keeps ratio 1 and counts as square.
            if (width > height)
                ratio = (double) height/(double) width;
            else if (height > width)
                ratio = (double) width/(double) height;

            // The test is strict: 100x95 gives 0.95 and is square, while 100x90 gives exactly 0.9
            // and is not.
            return ratio > 0.9;
        }

        public void PaintButtonBackground(Graphics g, PButton.ButtonState state, Rectangle rectLayout, bool isLit) {
            Bitmap imgBackground = GetBackgroundImage(state, rectLayout, isLit);
            // The bitmap is scaled to fill the whole layout rectangle.
            g.DrawImage(imgBackground, rectLayout);
        }

        /// <summary>
        /// Uses the flags built from the current TextAlign.
        /// </summary>
        public void PaintButtonText(Graphics g, PButton.ButtonState state, Rectangle rectLayout, string sText, Font font, bool isLit) {
            PaintButtonText(g, state, rectLayout, sText, font, isLit, GetTextFormatFlags());
        }

        public TextFormatFlags GetTextFormatFlags() {
            TextFormatFlags flags = ContentAlignmentHelper.ToTextFormatFlags(TextAlign);
            // NoPrefix makes an ampersand draw as itself rather than underline the next character.
            flags |= TextFormatFlags.NoPrefix;
            return flags;
        }

        public void PaintButtonText(Graphics g, PButton.ButtonState state, Rectangle rectLayout, string sText, Font font, bool isLit, TextFormatFlags flags) {
            using (SolidBrush foreBrush = new SolidBrush(ForeColor)) {
                // The text color comes only from ForeColor; state and isLit do not change it.
                TextRenderer.DrawText(g, sText, font, rectLayout, ForeColor, flags);
            }
        }

        // END: class ButtonFaceRenderer
    }
}
