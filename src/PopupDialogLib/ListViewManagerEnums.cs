/*
 * Names the two sides of a left-right pair of lists and flags saying which moves and deletes the
 * user makes by hand, with Automatic, 0, for none.
 */
using System;

namespace PopupDialogLib
{
    namespace ListViewHandling
    {
        //------------------------------------------------------------------
        // LeftOrRight enumeration
        //------------------------------------------------------------------
        public enum LeftOrRight
        {
            Left,
            Right
        }

        //------------------------------------------------------------------
        // LeftRightSetManageMode enumeration
        //------------------------------------------------------------------
        [Flags]
        public enum LeftRightSetManageMode
        {
            Automatic = 0x00,
            /// <summary>
            /// Move flags shift 1 by the side's value, so Left gives 1 and Right 2; delete flags
            /// use 4 and 8, and MoveAndDeleteManually sums all four to 15.
            /// </summary>
            MoveManuallyToLeft = (1 << (int)LeftOrRight.Left),
            MoveManuallyToRight = (1 << (int)LeftOrRight.Right),
            MoveManually = MoveManuallyToLeft + MoveManuallyToRight,
            DeleteManuallyFromRight = 0x04,
            DeleteManuallyFromLeft = 0x08,
            DeleteManually = DeleteManuallyFromLeft + DeleteManuallyFromRight,
            MoveAndDeleteManually = MoveManually + DeleteManually,
            // Names the callers use.

        }
    }
}
