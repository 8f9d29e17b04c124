/*
 * Read-only event data holding a selected index before and after a change, both set once by the
 * constructor.
 */
using System;

namespace Misc.Collections {
    public class SelectedIndexChangedEventArgs : EventArgs {
        public readonly int IndexBefore;
        public readonly int IndexAfter;
        public SelectedIndexChangedEventArgs( int indexBefore, int indexAfter ) {
            this.IndexBefore = indexBefore;
            this.IndexAfter = indexAfter;
        }

    }
}
