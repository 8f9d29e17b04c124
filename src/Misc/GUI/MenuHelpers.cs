using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Misc.GUI
{
    public static class MenuHelpers
    {
        /// <summary>
        /// Reopens the chain of dropdowns that leads to tsmiEnd's own dropdown, putting each back
        /// at its previous bounds and re-selecting its owner item so the menus stay open after a
        /// click.
        /// </summary>
        public static void CloseAndRestoreDropdownPath(ToolStripMenuItem tsmiEnd)
        {
            List<ToolStripDropDown> dropdownPath = new List<ToolStripDropDown>();
            List<Rectangle> dropdownBounds = new List<Rectangle>();

            //collect the "path" of currently open dropdowns
            ToolStripDropDown tsddNext = tsmiEnd.DropDown;
            // Walks upward through each dropdown's owning menu item's parent strip. The walk stops
            // at the first parent that is not a ToolStripDropDown, such as a MenuStrip.
            while (tsddNext != null)
            {
                dropdownPath.Add(tsddNext);
                dropdownBounds.Add(tsddNext.Bounds);
                tsddNext = (tsddNext.OwnerItem as ToolStripMenuItem)?.
                    GetCurrentParent() as ToolStripDropDown;
            }

            //root dropdown first
            dropdownPath.Reverse();
            dropdownBounds.Reverse();

            // Closing the root dropdown also closes its descendants, so bounds must be captured
            // before this call.
            if (dropdownPath.Count > 0)
            {
                //close the entire path. This closes all the windows.
                dropdownPath[0].Close();

                //reveal windows from the root downwards, one at a time.
                for (int nDD = 0; nDD < dropdownPath.Count; nDD++)
                {
                    // Parents are shown before children, because a child dropdown is positioned
                    // relative to an open parent.
                    ToolStripDropDown tsddShow = dropdownPath[nDD];
                    tsddShow.Show(dropdownBounds[nDD].Location);
                    //restore the selection path
                    if (tsddShow.OwnerItem != null)
                        tsddShow.OwnerItem.Select();
                }
            }
        }
    }
}
