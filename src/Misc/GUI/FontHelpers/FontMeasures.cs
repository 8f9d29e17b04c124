/*
 * Holds three float measures: a digit's left and top offsets and a number's height.
 */
using Misc.Imaging;
using System.Windows.Forms;

namespace Misc.GUI.FontHelpers
{
    internal struct FontMeasures
    {
        public float DigitLeft, DigitTop, NumberHeight;
    }
}
