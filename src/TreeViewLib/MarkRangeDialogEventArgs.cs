/*
 * Event data for a mark-range dialog, built only through two factories. One reports that the
 * dialog closed, with both marks set to RangeMark.None. The other reports a change from an old
 * range mark to a new one.
 */
using System;

namespace TreeViewLib {
   public class MarkRangeDialogEventArgs : EventArgs {
      public readonly MarkRangeDialogEventType DialogEventType;
      public readonly RangeMark OldRangeMark;
      public readonly RangeMark NewRangeMark;

      private MarkRangeDialogEventArgs(MarkRangeDialogEventType dialogEventType, RangeMark oldRangeMark, RangeMark newRangeMark) {
         DialogEventType = dialogEventType;
         OldRangeMark = oldRangeMark;
         NewRangeMark = newRangeMark;
      }

      public static MarkRangeDialogEventArgs ForDialogClosed() {
         return new MarkRangeDialogEventArgs(MarkRangeDialogEventType.DialogClosed, RangeMark.None, RangeMark.None);
      }

      public static MarkRangeDialogEventArgs ForRangeMarkChanged(RangeMark oldMark, RangeMark newMark) {
         return new MarkRangeDialogEventArgs(MarkRangeDialogEventType.RangeMarkChanged, oldMark, newMark);
      }
   }
}
