/*
 * Creates the shared font families and, from them, fixed bold and regular fonts in point sizes
 * from 8 to 36, once, when the class is first used. Every form gets the same Font instances, so a
 * caller must never dispose them; doing so would break every other screen using that field.
 */
using System.Drawing;

namespace GUIElementsLib
{
    /// <summary>
    /// The project's shared fonts: the bold "Arial Unicode MS" of its forms (SplashScreen's
    /// designer) in the sizes the screens use, its regular weight, and the menu fonts.
    /// </summary>
    public static class ProjectFonts
    {
        /// <summary>
        /// The families are declared first because static initialisers run in the order written,
        /// and a font placed above them would be built from a null family. FontFamily throws when
        /// the named family is not installed, which surfaces as a type initialisation error on the
        /// first use of any member.
        /// </summary>
        public static readonly FontFamily SelmerixDefaultFontFamily = new FontFamily("Arial Unicode MS");
        public static readonly FontFamily SelmerixNonProportionalFontFamily = new FontFamily("Courier New");

        /// <summary>
        /// Sizes are in points, the default unit of this Font constructor.
        /// </summary>
        public static readonly Font SelmerixDefaultFont8 = new Font(SelmerixDefaultFontFamily, 8F, FontStyle.Bold);
        public static readonly Font SelmerixDefaultFont10 = new Font(SelmerixDefaultFontFamily, 10F, FontStyle.Bold);
        public static readonly Font SelmerixDefaultFont12 = new Font(SelmerixDefaultFontFamily, 12F, FontStyle.Bold);
        public static readonly Font SelmerixDefaultFont14 = new Font(SelmerixDefaultFontFamily, 14F, FontStyle.Bold);
        public static readonly Font SelmerixDefaultFont16 = new Font(SelmerixDefaultFontFamily, 16F, FontStyle.Bold);
        public static readonly Font SelmerixDefaultFont20 = new Font(SelmerixDefaultFontFamily, 20F, FontStyle.Bold);
        public static readonly Font SelmerixDefaultFont22 = new Font(SelmerixDefaultFontFamily, 22F, FontStyle.Bold);
        public static readonly Font SelmerixDefaultFont24 = new Font(SelmerixDefaultFontFamily, 24F, FontStyle.Bold);
        public static readonly Font SelmerixDefaultFont28 = new Font(SelmerixDefaultFontFamily, 28F, FontStyle.Bold);
        public static readonly Font SelmerixDefaultFont36 = new Font(SelmerixDefaultFontFamily, 36F, FontStyle.Bold);

        public static readonly Font SelmerixNonBoldFont10 = new Font(SelmerixDefaultFontFamily, 10F, FontStyle.Regular);
        public static readonly Font SelmerixNonBoldFont12 = new Font(SelmerixDefaultFontFamily, 12F, FontStyle.Regular);
        public static readonly Font SelmerixNonBoldFont16 = new Font(SelmerixDefaultFontFamily, 16F, FontStyle.Regular);

        /// <summary>
        /// These use the same parameters as SelmerixDefaultFont16 and SelmerixDefaultFont14, but
        /// they are separate objects.
        /// </summary>
        public static readonly Font MenuTitleFont = new Font(SelmerixDefaultFontFamily, 16F, FontStyle.Bold);
        public static readonly Font MenuItemFont = new Font(SelmerixDefaultFontFamily, 14F, FontStyle.Bold);
    }
}
