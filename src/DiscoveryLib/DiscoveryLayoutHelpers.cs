/*
 * Lays out a vertical group of PTransDevice controls through LayoutHelper, with 90 by 10 extra
 * space, a minimum size of 250 by 70 and the project's layout font.
 */
using PopupDialogLib;
using System.Drawing;
using GUIElementsLib;
using Misc.GUI;

namespace DiscoveryLib
{
    static class DiscoveryLayoutHelpers
    {
        public static void DoLayout(PTransDevice[] whichGroup)
        {
            TextLayoutInfo layout = new TextLayoutInfo();
            int width = 90;
            int height = 10;

            layout.ExtraSpace = new Size(width, height);
            layout.MinSize = new Size(250, 70);
            layout.LayoutFont = ProjectFonts.SelmerixDefaultFont14;

            LayoutHelper.LayoutVerticalGroup(whichGroup, layout);
        }
    }
}
