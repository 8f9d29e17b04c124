/*
 * Reads fields from a shared memory block laid out as GenericSharedStructure. Each field is copied
 * repeatedly until its two session markers agree, which shows the copy was not torn by a
 * concurrent writer. Both methods get the block pointer from refMemory_rd and stop after 1000
 * tries.
 */
using Misc.MemorySharing;

namespace Misc.Intellispec
{
    public class MemorySharedGenericStructure
    {

        /// <summary>
        /// Returns true only when a copy with matching markers also passes IsValidLayout and
        /// IsValid. If the markers never match, it returns false, but field still holds the last
        /// copy.
        /// </summary>
        public unsafe static bool ReadCorrelationSequenceField(MemoryObject sharedMemory, int ndxSensor,
                                                              ref CorrelationSequenceField field)
        {
            bool bReturn = false;

            GenericSharedStructure* pGen = (GenericSharedStructure*)sharedMemory.refMemory_rd();
            CorrelationSequenceField* pCsf = GenericSharedStructure.GetField(pGen, ndxSensor);
            if (pCsf == null) return false;

            for (int tryCount = 0; tryCount < 1000; tryCount++)
            {
                // Markers are compared on the local copy, not the shared memory, so both come from
                // the same snapshot.
                field = *pCsf;
                if (field.SessionMarker0 == field.SessionMarker1)
                {
                    bReturn = (field.IsValidLayout() && field.IsValid());
                    break;
                }
            }

            return bReturn;
        }

        /// <summary>
        /// The burst rate the real-time process shares, copied when its session markers agree
        /// (after up to 1000 tries the last copy is returned).
        /// </summary>
        public unsafe static BurstRateField ReadBurstRateField(MemoryObject sharedMemory)
        {
            GenericSharedStructure* pGen = (GenericSharedStructure*)sharedMemory.refMemory_rd();
            BurstRateField field = new BurstRateField();
            // A null block yields a default-constructed field with no retries.
            if (pGen == null) return field;
            for (int tryCount = 0; tryCount < 1000; tryCount++)
            {
                field = pGen->BurstRate;
                if (field.SessionMarker0 == field.SessionMarker1) break;
            }
            return field;
        }
     
    }
}
