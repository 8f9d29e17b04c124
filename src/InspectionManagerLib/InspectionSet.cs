/*
 * Holds a fixed, ordered list of inspection IDs and turns it into inspection objects only when
 * first asked. The constructor copies the supplied IDs, so later changes to the caller's sequence
 * do not reach the set. Count, the indexer, Last, Contains and enumeration all read that copy.
 * GetInspections resolves each ID once and caches the result in the same order. The two subclasses
 * attach an editor mode and type to the same list and change nothing else.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace InspectionManagerLib
{
    public class InspectionSet : IEnumerable<InspectionID>
    {
        /// <summary>
        /// Only assigned in the constructor, and no member adds or removes IDs, which keeps the
        /// cached inspection list matched to it index for index.
        /// </summary>
        readonly List<InspectionID> m_inspectionIDs;

        /// <summary>
        /// Stays null until GetInspections first runs.
        /// </summary>
        List<InspectionBase> m_inspections;

        public InspectionSet(IEnumerable<InspectionID> inspections)
        {
            m_inspectionIDs = new List<InspectionID>(inspections);
        }

        public IEnumerable<InspectionID> GetIDs()
        {
            // Hands out a new list so callers cannot change the internal one.
            return new List<InspectionID>(m_inspectionIDs);
        }

        public IEnumerable<InspectionBase> GetInspections()
        {
            // Resolved only once; later calls return the same list instance without calling
            // getInspection again.
            if (m_inspections == null)
            {
                // Capacity equals the ID count, and element i comes from m_inspectionIDs[i].
                m_inspections = new List<InspectionBase>(m_inspectionIDs.Count);
                for (int ndx = 0; ndx < m_inspectionIDs.Count; ++ndx)
                {
                    m_inspections.Add(m_inspectionIDs[ndx].getInspection());
                }
            }
            return m_inspections;
        }

        public int Count { get { return m_inspectionIDs.Count; } }

        public InspectionID this[int ndx] { get { return m_inspectionIDs[ndx]; } }

        public InspectionID Last 
        {
            get
            {
                // An empty set yields InspectionID.Undefined rather than throwing on index -1.
                if (Count <= 0)
                    return InspectionID.Undefined;
                
                return m_inspectionIDs[m_inspectionIDs.Count - 1];
            }
        }

        IEnumerator<InspectionID> IEnumerable<InspectionID>.GetEnumerator()
        {
            return m_inspectionIDs.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Non-generic enumeration reuses the generic enumerator of the ID list.
            return ((IEnumerable<InspectionID>)this).GetEnumerator();
        }

        public bool Contains(InspectionID id)
        {
            return m_inspectionIDs.Contains(id);
        }
    }

    public class AssociatedInspections : InspectionSet
    {
        readonly EditorMode m_editorMode;
        readonly EditorType m_editorType;

        public EditorMode EditorMode { get { return m_editorMode; } }
        public EditorType EditorType { get { return m_editorType; } }

        public AssociatedInspections(EditorMode editorMode, EditorType editorType, IEnumerable<InspectionID> inspections)
            : base(inspections)
        {
            m_editorMode = editorMode;
            m_editorType = editorType;
        }
    }

    public class ProperlyAssociatedInspections : AssociatedInspections
    {
        public ProperlyAssociatedInspections(EditorMode editorMode, EditorType editorType, IEnumerable<InspectionID> inspections)
            : base(editorMode, editorType, inspections)
        {
        }
    }
}
