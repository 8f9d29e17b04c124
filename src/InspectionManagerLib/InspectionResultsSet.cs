using System.Collections.Generic;
using RemoteClassLib;

namespace InspectionManagerLib
{
    /// <summary>
    /// The results of one run of the part program's inspections, found by inspection ID.
    /// </summary>
    public class InspectionResultsSet
    {
        readonly Dictionary<int, IInspectionResultsBase> m_results = new Dictionary<int, IInspectionResultsBase>();

        public void add(IInspectionResultsBase result) { m_results[result._InspectionID] = result; }

        /// <summary>The result of that inspection, null when the run had none.</summary>
        public IInspectionResultsBase find(InspectionID id)
        {
            IInspectionResultsBase result;
            return m_results.TryGetValue(id.ID, out result) ? result : null;
        }

        public int Count { get { return m_results.Count; } }
    }
}
