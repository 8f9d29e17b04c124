using System;

namespace Misc.Collections {
    /// <summary>
    /// Event args to allow the receiver to cancel the change of selected index.
    /// </summary>
    /// <remarks><para>
    /// The <see cref="IndexBefore"/> is based on the original selected index, and <see cref="IndexAfter"/> is based on
    /// the selector's intention.
    /// </para><para>
    /// If any receiver of this event sets the <see cref="Cancel"/> flag to true, then the selected index change will be
    /// considered cancelled, and the operation will abort.
    /// </para><para>
    /// Multiple receivers are allowed to look at this event.  However, once one has cancelled, the intention is that the
    /// event processing ends in the UI thread at that time (cf. Windows Forms event model).
    /// </para></remarks>
    public class SelectedIndexChangingEventArgs : EventArgs {
        /// <summary>
        /// A receiver sets Cancel to true to veto the change; the fields describe the old and
        /// intended selection.
        /// </summary>
        public readonly int IndexBefore;
        public readonly int IndexAfter;
        public bool Cancel;
        public SelectedIndexChangingEventArgs( int indexBefore, int indexAfter ) {
            this.IndexBefore = indexBefore;
            this.IndexAfter = indexAfter;
        }
    }
}
