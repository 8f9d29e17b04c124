// Added: an icon drawn in one color (Lane_GUI's freeze-on-defect push pin takes the theme's text color):
// each pixel keeps its transparency and takes the color.
using System.Drawing;

namespace Misc.Imaging.ImageFormatConverters
{
    public static class StencilExtensions
    {
        public static Bitmap MakeImageFromStencil(this Bitmap stencil, Color color)
        {
            Bitmap result = new Bitmap(stencil.Width, stencil.Height);
            for (int y = 0; y < stencil.Height; y++)
                for (int x = 0; x < stencil.Width; x++)
                    result.SetPixel(x, y, Color.FromArgb(stencil.GetPixel(x, y).A, color));
            return result;
        }
    }
}
