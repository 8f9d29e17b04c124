/*
 * Event data naming what raised a list event (a selection, the item list or an action-item click)
 * and the index of the item involved.
 */
using System;

namespace Misc.Collections {
    public class ListEventArgs : EventArgs {
        public enum SourceT {
            Selection,
            ItemList,
            ActionItemClick,
        }
        public readonly SourceT Source;
        public readonly int ItemIndex;
        public ListEventArgs( SourceT source, int itemIndex ) {
            Source = source;
            ItemIndex = itemIndex;
        }
    }
}
