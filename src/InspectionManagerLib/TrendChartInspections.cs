/*
 * Holds up to eight inspection ids chosen for a trend chart, in a fixed int array where -1 marks
 * an empty slot. Callers fill it with SetAll or the indexer, clear ids with Unselect, read the
 * selected ones in slot order with GetAll, and remap them with FixIDs when inspections get new
 * ids. Equality compares the GetAll lists, so only the order of the selected ids matters, not
 * where the gaps are. The array is persisted by PSerialization under the name TrendInspections.
 */
using Misc.Diagnostics;
using Misc.Intellispec;
using PSerialization;
using PSerialization.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using Logging;
using Selmerix.Localization;

namespace InspectionManagerLib
{
    public class TrendChartInspections
    {
        public const int MaximumInspections = 8;

        [PSerializableAttribute]
        [PSerializedAsAttribute("TrendInspections")]
        private int[] m_TrendInspections;

        /// <summary>
        /// Reads or writes a raw slot with no check beyond the array's own bounds, so any int,
        /// negatives included, can be stored.
        /// </summary>
        public int this[int index]
        {
            get { return m_TrendInspections[index]; }
            set { m_TrendInspections[index] = value; }
        }

        public int CountSelected()
        {
            int iRetVal = 0;

            // Counts slots holding zero or more; every negative value counts as empty.
            for (int i = 0; i < TrendChartInspections.MaximumInspections; i++)
            {
                if (m_TrendInspections[i] >= 0)
                {
                    iRetVal++;
                }
            }

            return iRetVal;
        }

        public int CountAvailable()
        {
            return TrendChartInspections.MaximumInspections - CountSelected();
        }

        /// <summary>
        /// Clears every slot holding the id, so duplicates are all removed.
        /// </summary>
        public void Unselect(InspectionID id)
        {
            for (int i = 0; i < TrendChartInspections.MaximumInspections; i++)
            {
                if (m_TrendInspections[i] == id.ID)
                {
                    m_TrendInspections[i] = -1;
                }
            }
        }

        public List<InspectionID> GetAll()
        {
            var lRetVal = new List<InspectionID>(m_TrendInspections.Length);
            for (int i = 0; i < m_TrendInspections.Length; i++)
            {
                if (m_TrendInspections[i] >= 0)
                {
                    lRetVal.Add((InspectionID)m_TrendInspections[i]);
                }
            }

            return lRetVal;
        }

        /// <summary>
        /// Clears all slots, then fills them in order with the ids that pass isProperInspection.
        /// Returns true once all eight slots are filled and drops any later ids; for example, ten
        /// proper ids store the first eight and return true, while three store three and return
        /// false.
        /// </summary>
        public bool SetAll(List<InspectionID> ids)
        {
            for (int i = 0; i < m_TrendInspections.Length; i++)
            {
                m_TrendInspections[i] = -1;
            }

            int index = 0;
            bool retVal = false;
            foreach (InspectionID id in ids)
            {
                if (id.isProperInspection())
                {
                    m_TrendInspections[index++] = id.ID;
                }
                // The check runs after every id, proper or not, so the loop stops right after the
                // last slot is written.
                if (index == m_TrendInspections.Length)
                {
                    retVal = true;
                    break;
                }
            }
            return retVal;
        }

        public TrendChartInspections()
        {
            m_TrendInspections = new int[TrendChartInspections.MaximumInspections];
            for (int i = 0; i < TrendChartInspections.MaximumInspections; i++)
            {
                m_TrendInspections[i] = -1;
            }
        }

        public TrendChartInspections(TrendChartInspections src)
        {
            ArgumentCheck.FailOnNullR(0, src);
            // A source with no array gives a copy with no array; otherwise its first eight slots
            // are copied.
            if (src.m_TrendInspections == null)
            {
                m_TrendInspections = null;
            }
            else
            {
                m_TrendInspections = new int[TrendChartInspections.MaximumInspections];
                for (int i = 0; i < TrendChartInspections.MaximumInspections; i++)
                {
                    m_TrendInspections[i] = src.m_TrendInspections[i];
                }
            }
        }

        public void FixIDs(Dictionary<InspectionID, InspectionID> newIDbyOldID)
        {
            int invalidCount = 0;
            int selectedCount = CountSelected();
            for (int i = 0; i < m_TrendInspections.Length; i++)
            {
                // Each slot is looked up by its current value: a found key is replaced by its
                // mapped id, and anything else becomes -1 and is counted. The warning reports that
                // count against the number selected before remapping.
                InspectionID id = (InspectionID)m_TrendInspections[i];
                if (newIDbyOldID.ContainsKey(id))
                {
                    m_TrendInspections[i] = (int)(newIDbyOldID[(InspectionID)m_TrendInspections[i]]);
                }
                else
                {
                    m_TrendInspections[i] = -1;
                    invalidCount++;
                }
            }
            if (invalidCount > 0)
            {
                Log.writeIntWrn(Msg.L("@Unable to fix {0} of {1} trend inspection ids. The id was not a valid inspection in the original.", invalidCount, selectedCount));
            }
        }

        public static bool operator == (TrendChartInspections lhs, TrendChartInspections rhs)
        {
            if (object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            if (object.ReferenceEquals(lhs, null))
            {
                return false;
            }

            if (object.ReferenceEquals(null, rhs))
            {
                return false;
            }

            // Compares the selected ids in slot order, so [5, -1, 7] equals [5, 7, -1], but [7, 5]
            // does not equal [5, 7].
            var lshIDs = lhs.GetAll();
            var rhsIDs = rhs.GetAll();
            if (lshIDs.Count != rhsIDs.Count)
            {
                return false;
            }

            int m = lshIDs.Count;
            for (int i = 0; i < m; i++)
            {
                if (lshIDs[i] != rhsIDs[i])
                {
                    return false;
                }
            }

            return true;
        }

        public static bool operator != (TrendChartInspections lhs, TrendChartInspections rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // Anything that is not a TrendChartInspections becomes null through as, and the
            // operator treats that as unequal.
            return this == (obj as TrendChartInspections);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
