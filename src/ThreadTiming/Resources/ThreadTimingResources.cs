// Added: the resource class of the viewer's help image, which no file of the first commit holds.
// The image itself is missing: a blank placeholder of the help dialog's size.
using System.Drawing;

namespace ThreadTiming.Resources
{
    internal static class ThreadTimingResources
    {
        internal static Bitmap ThreadTimingDialogHelp
        {
            get
            {
                Bitmap bitmap = new Bitmap(800, 600);
                using (Graphics g = Graphics.FromImage(bitmap)) {
                    g.Clear(Color.White);
                }
                return bitmap;
            }
        }
    }
}
