// Added: the lane's shared-memory objects that Lane_GUI opens at its start (Program: SharedLaneObjects.init),
// which no file of the first commit declares; written from their callers (the burst rate in frmLane,
// the alternate part processing progress, the correlation sequences). The real-time process writes
// the generic structure; under Mono the block is this process's own, so it reads as zeros.
using Misc.Intellispec;
using Misc.MemorySharing;

namespace ISpecSharedMemory_GUI
{
    public static partial class SharedLaneObjects
    {
        public static GenericSharedStructureObject GENERIC_SHARED_STRUCTURE;

        public static void init(int laneID)
        {
            GENERIC_SHARED_STRUCTURE = new GenericSharedStructureObject(laneID);
        }
    }

    public class GenericSharedStructureObject : MemoryObject
    {
        public unsafe GenericSharedStructureObject(int laneID)
            : base("Generic Shared Structure " + laneID, sizeof(GenericSharedStructure), false, AccessMode.Read)
        {
            Init();
        }

        /// <summary>
        /// The alternate part processing progress, copied when its session markers agree (after up
        /// to 1000 tries the last copy is returned).
        /// </summary>
        public unsafe AlternatePartProcessingField ReadAlternatePartProcessingField()
        {
            GenericSharedStructure* pGen = (GenericSharedStructure*)refMemory_rd();
            AlternatePartProcessingField field = new AlternatePartProcessingField();
            if (pGen == null) return field;
            for (int tryCount = 0; tryCount < 1000; tryCount++)
            {
                field = pGen->AlternatePartProcessing;
                if (field.SessionMarker0 == field.SessionMarker1) break;
            }
            return field;
        }
    }
}
