using System;
using System.Collections.Generic;
using System.Linq;

namespace DefectDBReports
{
    /// <summary>
    /// A data element is a linear period of time in a run, with counters for the number of parts, defects, etc.
    /// Can also be a single part within a run, so don't assume the element is the whole entire run.
    /// </summary>
    internal class DefectDataElement
    {
        /// <summary>
        /// Start timestamp in Unix time, sec since 1970 Jan 1 UTC.
        /// </summary>
        public long tsFirst;
        /// <summary>
        /// End timestamp in Unix time, sec since 1970 Jan 1 UTC. May be the same as start, if less than a second or whatever.
        /// </summary>
        public long tsLast;
        /// <summary>
        /// Timestamp of the start of the run, as DateTime value. Probably only relevant for the first child of a run.
        /// </summary>
        public DateTime dtTimeElementStart;
        /// <summary>
        /// Counter for number of parts tested. Should be 1 for a single part report.
        /// </summary>
        public int PartCount;
        /// <summary>
        /// Counter for number of defects found.
        /// </summary>
        public int DefectCount;
        /// <summary>
        /// ID Number of part program name, or zero if inconsistent.
        /// </summary>
        public int PartProgramNameID;
        /// <summary>
        /// Each DefectDataElement is a node in a tree-like structure.
        /// The leaf nodes represent single part counts, at least in the initial analysis phase.
        /// The next level may be contiguous single parts in that run.
        /// The level above that is contiguous runs.
        /// </summary>
        public List<DefectDataElement> Children;
        /// <summary>
        /// Returns null if there is no last child.
        /// </summary>
        public DefectDataElement LastChild
        {
            get
            {
                if (Children == null || Children.Count <= 0)
                    return null;
                return Children[Children.Count - 1];
            }
        }
        /// <summary>
        /// Returns null if there is no first child.
        /// </summary>
        public DefectDataElement FirstChild
        {
            get
            {
                if (Children == null || Children.Count <= 0)
                    return null;
                return Children[0];
            }
        }
        /// <summary>
        /// Returns zero if there are no children.
        /// </summary>
        public int ChildCount
        {
            get
            {
                if (Children == null)
                    return 0;
                return Children.Count;
            }
        }
        /// <summary>
        /// Follows the last child, then its last child, and so on, and returns the deepest one reached.
        /// Returns null if there are no children.
        /// </summary>
        public DefectDataElement LastDescendant
        {
            get
            {
                DefectDataElement parent = this;
                DefectDataElement Last = parent.LastChild;
                int lcount = 0; 
                while (Last != null)
                {
                    lcount++;
                    parent = Last;
                    Last = parent.LastChild;
                }
                // With no children the loop never runs, so this returns null rather than this
                // element itself.
                if (lcount <= 0)
                    return null;
                return parent;
            }
        }
        /// <summary>
        /// Sets timestamps and counters by combining the values of child elements.
        /// </summary>
        public void UpdateFromChildren()
        {
            int nch = ChildCount;
            if (nch > 0)
            {
                var first = FirstChild;
                tsFirst = first.tsFirst;
                // The span runs from the first child's start to the last child's end, which relies
                // on the children being in time order as AddNext enforces.
                tsLast = LastChild.tsLast;
                PartCount = first.PartCount;
                DefectCount = first.DefectCount;
                PartProgramNameID = first.PartProgramNameID;
                // This starts at 1 because the first child's values were already copied above.
                // With no children the loop never runs and every field keeps its old value.
                for (int i = 1; i < nch; i++) {
                    PartCount += Children[i].PartCount;
                    DefectCount += Children[i].DefectCount;
                    // The same zeroing rule as AddNext, so a parent rebuilt here agrees with one
                    // built up by AddFirst and AddNext.
                    if (PartProgramNameID != Children[i].PartProgramNameID)
                        PartProgramNameID = 0;
                }
            }
        }
        /// <summary>
        /// Returns a string that includes the start/end times, part count, defect count, an part program ID number.
        /// </summary>
        public override string ToString()
        {
            // The end time is shown only when it differs from the start, because a span shorter
            // than a second has equal timestamps.
            return "[" + Misc.DateAndTime.UnixTime.ToDateTime(tsFirst) + (tsLast != tsFirst ? ".." + Misc.DateAndTime.UnixTime.ToDateTime(tsLast) : "")
                + "]  PC:" + PartCount + " DC:"+ DefectCount + " PP:"+ PartProgramNameID;
        }

        /// <summary>
        /// Takes the timestamps and counters of the given element and adds it to our list of children.
        /// </summary>
        /// <param name="item"></param>
        public void AddFirst(DefectDataElement item)
        {
            // All of this element's values are overwritten, not added to, so this belongs before
            // any AddNext calls. Calling it later would throw away the totals built so far.
            tsFirst = item.tsFirst;
            tsLast = item.tsLast;
            PartCount = item.PartCount;
            DefectCount = item.DefectCount;
            PartProgramNameID = item.PartProgramNameID;
            // With a null Children list, the counters and timestamps are still taken over but the
            // element is not kept. The same holds in AddNext.
            if (Children != null)
                Children.Add(item);
        }
        /// <summary>
        /// Add the given element to the end of our list of children.
        /// </summary>
        /// <param name="other"></param>
        public void AddNext(DefectDataElement other)
        {
            // Children must come in time order: the new element may start at our current end
            // (equal timestamps pass) but not before it. The exception is thrown before any field
            // changes, so a rejected element leaves this one untouched.
            if (tsLast > other.tsFirst)
                throw new ArgumentException(String.Format("Time span of added element {0} is not after time span of this element {1}.",
                    Misc.DateAndTime.UnixTime.ToDateTime(other.tsFirst),
                    Misc.DateAndTime.UnixTime.ToDateTime(tsLast)));
            tsLast = other.tsLast;
            PartCount += other.PartCount;
            DefectCount += other.DefectCount;
            // Once the part program IDs disagree the ID drops to zero, and it stays zero for every
            // later add, since no real ID can match zero again. Adding 5 then 7 then 7 gives 0.
            if (PartProgramNameID != other.PartProgramNameID)
                PartProgramNameID = 0;
            if (Children != null)
                Children.Add(other);
        }
    }
}
