/*
 * Maps a color number and an intensity to display colors: a fixed eight-entry RGB table feeds both
 * a table of full base colors, built once by the static constructor, and GetFillColor, which
 * scales the same entries by intensity; out-of-range color numbers fall back to Gray.
 */
using System.Drawing;

namespace ChromaPulseLib
{
    // -----------------------------------------------------------------------------------------------------
    public class DisplayColors
    {
        public static Color Gray;

        public static Color Black;
        public static Color LightGray;
        public static Color LightYellow;

        private static Color[] _Background;

        /// <summary>
        /// These three tables are indexed in parallel by color number, so each must have at least
        /// LightingConstants.MaximumColors entries.
        /// </summary>
        private static int[] _RedValues = new int[8] { 255, 100, 120, 255, 255, 255, 255, 200 };
        private static int[] _GreenValues = new int[8] { 100, 255, 220, 255, 150, 255, 100, 160 };
        private static int[] _BlueValues = new int[8] { 100, 100, 255, 255, 50, 100, 255, 0 };

        public static Color Background(int ColorNumber)
        {
            if ((ColorNumber < 0) || (ColorNumber >= LightingConstants.MaximumColors)) return Gray;
            return _Background[ColorNumber];
        }

        public static Color GetFillColor(int Intensity, int ColorNumber)
        {
            if ((ColorNumber < 0) || (ColorNumber >= LightingConstants.MaximumColors)) return Gray;

            float Proportion;
            // Intensity 0 gives black; otherwise the scale is Intensity/200 + 0.5, so 100 gives
            // 1.0 (the base color) and 50 gives 0.75, e.g. color 0 becomes (191, 75, 75) after
            // truncation.
            if (Intensity == 0) return Color.FromArgb(0, 0, 0);
            else Proportion = Intensity / 200.0F + 0.5F;

            int Red = (int)(Proportion * _RedValues[ColorNumber]);
            int Green = (int)(Proportion * _GreenValues[ColorNumber]);
            int Blue = (int)(Proportion * _BlueValues[ColorNumber]);
            return Color.FromArgb(Red, Green, Blue);
        }

        // ---------------------------------------------------------------------------
        static DisplayColors()
        {
            _Background = new Color[LightingConstants.MaximumColors];
            for (int Color = 0; Color < LightingConstants.MaximumColors; Color++)
                _Background[Color] = System.Drawing.Color.FromArgb(_RedValues[Color], _GreenValues[Color], _BlueValues[Color]);
            Gray = Color.FromArgb(192, 192, 192);
            Black = Color.FromArgb(0, 0, 0);
            LightGray = Color.FromArgb(240, 240, 240);
            LightYellow = Color.FromArgb(255, 255, 192);
        }
    }
}
