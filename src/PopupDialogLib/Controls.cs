/*
 * Describes the visible window over a scrolled list, works out how far it can scroll and where it
 * currently sits, and carries event data naming which scroll bar changed and how.
 */
using System;

namespace PopupDialogLib
{
    public struct ScrollAperture
    {
        public int TotalCount;
        public int DisplayedCount;
        public int FirstDisplayedIndex;

        /// <summary>
        /// Positions the first row can move through, e.g. 10 total with 4 displayed gives 6; 0 when
        /// nothing is displayed or everything fits.
        /// </summary>
        public int ScrollableCount { get { 
            if( DisplayedCount <= 0  ||  TotalCount < DisplayedCount )  return 0;
            return TotalCount - DisplayedCount;
        } }

        /// <summary>
        /// With 6 scrollable positions and FirstDisplayedIndex 3 this gives 0.5; the zero check
        /// also avoids dividing by zero.
        /// </summary>
        public double ScrollAlpha { get { 
            if( ScrollableCount <= 0 )  return 0.0;
            return (double) FirstDisplayedIndex / (double) ScrollableCount;
        } }

        /// <summary>
        /// Equal only when all three fields match.
        /// </summary>
        public static bool operator == (ScrollAperture lhs, ScrollAperture rhs)
        {
            return lhs.TotalCount==rhs.TotalCount && lhs.DisplayedCount==rhs.DisplayedCount && lhs.FirstDisplayedIndex==rhs.FirstDisplayedIndex;
        }

        public static bool operator != (ScrollAperture lhs, ScrollAperture rhs)
        {
            return !(lhs==rhs);
        }

        public override bool Equals (object rhs)
        {
            return rhs is ScrollAperture  &&  this==(ScrollAperture)rhs;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

    } // struct ScrollAperture

    public class ScrollApertureUpdateEventArgs : EventArgs
    {
        public readonly ScrollBarKind ScrollBar;
        public readonly ScrollBarChanges Changes;
        
        public ScrollApertureUpdateEventArgs (ScrollBarKind whichSB, ScrollBarChanges whichChanges)
        {
            ScrollBar = whichSB;
            Changes = whichChanges;
        }
    }

}
