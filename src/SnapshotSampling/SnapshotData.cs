/*
 * Holds one snapshot's context, per-part results keyed by part ID and sensor buffers, and reduces
 * all part results into a ReducedResults built from the same context.
 */
using System.Collections.Generic;
using Misc.Intellispec;

namespace SnapshotSampling
{
    class SnapshotData
    {
        public SnapshotData(SnapshotContext context)
        {
            Context = context;
            ReducedResults = new ReducedResults(context);
        }

        public SnapshotContext Context;
        public SortedList<FullyUniquePartID, SinglePartResult> PartResults;
        public SensorBuffers[] SensorBuffersBySensorIndex;

        /// <summary>
        /// The result of reduce for all part results
        /// </summary>
        public readonly ReducedResults ReducedResults;

        /// <summary>
        /// PartResults is not set by the constructor and must be assigned before this runs. Its
        /// values are copied in key order; with no parts the array is empty.
        /// </summary>
        public void Reduce()
        {
            SinglePartResult[] scaleResults = new SinglePartResult[PartResults.Count];

            for (int i = 0; i < PartResults.Count; i++)
            {
                scaleResults[i] = PartResults.Values[i];
            }

            ReducedResults.ReduceAll(scaleResults);
        }        
    }
}
