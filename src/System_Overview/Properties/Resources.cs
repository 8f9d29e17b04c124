// System_Overview's own images, which the first commit does not hold: blank placeholders.
using System.Drawing;

namespace System_Overview.Properties
{
    internal static class Resources
    {
        /// <summary>The log alert icon of the overview's window.</summary>
        internal static Bitmap LogAlert
        {
            get { return new Bitmap(32, 32); }
        }
    }
}
