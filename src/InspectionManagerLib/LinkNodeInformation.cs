using System.Runtime.CompilerServices;

using System.Collections.Concurrent;

using Drawing = System.Drawing;
using Forms = System.Windows.Forms;
using Misc;
using System.IO.Pipes;
using System.Windows.Forms;
using System.Diagnostics.PerformanceData;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Misc.Registry;

namespace InspectionManagerLib
{
    /// <summary>
    /// Records where a linked node came from and how it links to its target parent. Both fields are
    /// readonly and are set only in the constructor.
    /// </summary>
    public class LinkNodeInformation
    {
        /// <summary>
        /// What type of link this is to the target parent.
        /// </summary>
        public readonly InspectionLinkTarget TargetLinkedAs;
        /// <summary>
        /// The inspection parent this node was spawned from.
        /// The node corresponding to the root / master of the parent might actually be
        /// linked as a master link node / episode.
        /// </summary>
        public readonly InspectionBase InspectionLinkedFrom;

        /// <summary>
        /// Neither argument is checked, so a null linkedFrom is stored as given.
        /// </summary>
        public LinkNodeInformation(InspectionBase linkedFrom, InspectionLinkTarget linkedAs)
        {
            InspectionLinkedFrom = linkedFrom;
            TargetLinkedAs = linkedAs;
        }
    } //end class
}
