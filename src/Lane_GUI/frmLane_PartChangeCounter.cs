// Added: BeginPartChangeCounter (frmLane.BeginPartChange, used around SwitchPart) and FOD_LabelTag (the tag of
// the freeze-on-defect release-time labels and lock-timer buttons), which no file of the first commit declares;
// written from their callers in frmLane.LaneInterface, .OnlineAndLaneDetails, .AllSensorsView and frmLane.Designer.
using System;
using Misc.Enumerations;

namespace Lane_GUI
{
    public partial class frmLane
    {
        /// <summary>
        /// A part change in progress: the timers and the forced rejecting are paused while it lives
        /// (InitializePartChange) and resumed when it is disposed (CompletePartChange).
        /// </summary>
        internal sealed class BeginPartChangeCounter : IDisposable
        {
            private frmLane m_owner;

            public BeginPartChangeCounter(frmLane owner)
            {
                m_owner = owner;
                m_owner.InitializePartChange();
            }

            public void Dispose()
            {
                if (m_owner == null) return;
                m_owner.CompletePartChange();
                m_owner = null;
            }
        }

        /// <summary>The tag of a freeze-on-defect label: whether it shows a timed release and where its clock goes.</summary>
        internal sealed class FOD_LabelTag
        {
            public bool IsTimedRelease;
            public RelativePosition PaintWhereFromText;

            public FOD_LabelTag(RelativePosition paintWhereFromText)
            {
                PaintWhereFromText = paintWhereFromText;
            }
        }
    }
}
