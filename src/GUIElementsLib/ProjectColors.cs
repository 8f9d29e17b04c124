/*
 * Static readonly Color values, built once and shared by every control that reads them. Color is a
 * struct, so a caller always gets its own copy and cannot change the shared value.
 */
using System.Drawing;

namespace GUIElementsLib
{
    /// <summary>
    /// The project's shared colours: gradient pairs (a colour and its fade) for list and tree
    /// items, and the text colours of technician-only entries and disabled sensors.
    /// </summary>
    public static class ProjectColors
    {
        /// <summary>
        /// FromArgb with three arguments takes red, green and blue and gives full opacity. Each
        /// fade is lighter than its base; for example, 173,216,230 fades to 225,240,250.
        /// </summary>
        public static readonly Color LightBlueBackColor = Color.FromArgb(173, 216, 230);
        public static readonly Color LightBlueBackFadeColor = Color.FromArgb(225, 240, 250);
        public static readonly Color SelectedBackColor = Color.FromArgb(51, 153, 255);
        public static readonly Color SelectedBackFadeColor = Color.FromArgb(153, 204, 255);
        public static readonly Color DarkGreenBackColor = Color.FromArgb(0, 100, 0);
        public static readonly Color DarkGreenBackFadeColor = Color.FromArgb(60, 150, 60);
        public static readonly Color LightGreenBackColor = Color.FromArgb(144, 238, 144);
        public static readonly Color LightGreenBackFadeColor = Color.FromArgb(210, 250, 210);
        public static readonly Color ErrorBackColor = Color.FromArgb(220, 20, 20);
        public static readonly Color ErrorBackFadeColor = Color.FromArgb(255, 120, 120);
        public static readonly Color WarningBackColor = Color.FromArgb(255, 165, 0);
        public static readonly Color WarningBackFadeColor = Color.FromArgb(255, 215, 120);

        /// <summary>
        /// The _Light field is the lighter shade of the same purple tone.
        /// </summary>
        public static readonly Color SelmerixTechOnlyColor = Color.FromArgb(128, 0, 128);
        public static readonly Color SelmerixTechOnlyColor_Light = Color.FromArgb(218, 112, 214);
        /// <summary>
        /// These two are named system colours rather than RGB triples; both are fully opaque.
        /// </summary>
        public static readonly Color DisabledSensorTextColor = Color.Gray;
        public static readonly Color InspectionValidAssociate = Color.LightGreen;
    }
}
