using System;

namespace PopupDialogLib
{
    public partial class RaisedEdge
    {
        /// <summary>
        /// Rounds the four corners of a 32-bit premultiplied bitmap of BitmapWidth x BitmapHeight
        /// pixels at pBits: each corner pixel fades by the corner table's alpha (cornerSize 10 or
        /// 20), so that what lies outside the rounding is transparent.
        /// </summary>
        public unsafe void AddEdge(IntPtr pBits, int BitmapWidth, int BitmapHeight, int cornerSize)
        {
            if (pBits == IntPtr.Zero)
                return;
            uint[] table = cornerSize <= 10 ? _CornerAlpha10 : _CornerAlpha20;
            int n = cornerSize <= 10 ? 10 : 20;
            if (BitmapWidth < 2 * n || BitmapHeight < 2 * n)
                return;
            uint* pixels = (uint*)pBits.ToPointer();
            for (int y = 0; y < n; y++)
            {
                for (int x = 0; x < n; x++)
                {
                    uint alpha = table[y * n + x];
                    if (alpha == 0)
                        continue;
                    // The table is for the top-left corner; the others are its mirror images.
                    Fade(pixels, x, y, BitmapWidth, alpha);
                    Fade(pixels, BitmapWidth - 1 - x, y, BitmapWidth, alpha);
                    Fade(pixels, x, BitmapHeight - 1 - y, BitmapWidth, alpha);
                    Fade(pixels, BitmapWidth - 1 - x, BitmapHeight - 1 - y, BitmapWidth, alpha);
                }
            }
        }

        private static unsafe void Fade(uint* pixels, int x, int y, int width, uint alpha)
        {
            uint* p = pixels + y * width + x;
            uint keep = 255 - alpha;
            uint c = *p;
            uint a = ((c >> 24) & 0xFF) * keep / 255;
            uint r = ((c >> 16) & 0xFF) * keep / 255;
            uint g = ((c >> 8) & 0xFF) * keep / 255;
            uint b = (c & 0xFF) * keep / 255;
            *p = (a << 24) | (r << 16) | (g << 8) | b;
        }
    }
}
