/*
 * Routes IComparer comparisons to the protected abstract Compare_ that each subclass implements.
 */
using System.Collections;

namespace PopupDialogLib.ListViewHandling
{
    public abstract class ListViewItemSorterBase : IComparer
    {
        protected abstract int Compare_(object x, object y);

        /// <summary>
        /// Explicit implementation, so Compare is reachable only through an IComparer reference.
        /// </summary>
        int IComparer.Compare(object x, object y)
        {
            return this.Compare_(x, y);
        }
    }
}
