/*
 * Stores up to twelve SPC measurement values in a serialized int array, where -1 marks a slot that
 * holds no measurement.
 */
using Misc.Diagnostics;
using PSerialization.Attributes;

namespace InspectionManagerLib
{
    public class SPCMeasurementResults
    {
        public const int MaximumMeasurements = 12;
        [PSerializable]
        [PSerializedAs("SPCResults")]
        private int[] m_SPCResults;

        public int this[int index]
        {
            // No range check here: an index outside 0 to 11 throws IndexOutOfRangeException from
            // the array itself.
            set { m_SPCResults[index] = value; }
            get { return m_SPCResults[index]; }
        }

        public SPCMeasurementResults()
        {
            m_SPCResults = new int[MaximumMeasurements];
            // A new instance starts with all twelve slots at -1.
            for (int i = 0; i < MaximumMeasurements; ++i)
                m_SPCResults[i] = -1;
        }

        /// <summary>
        /// Copy Constructor
        /// </summary> 
        public SPCMeasurementResults(SPCMeasurementResults src)
        {
            ArgumentCheck.FailOnNullR(0, src);
            // A source with a null array yields a copy whose array is also null, not a fresh array
            // filled with -1.
            if (src.m_SPCResults == null)
            {
                m_SPCResults = null;
                return;
            }
            m_SPCResults = new int[MaximumMeasurements];
            for (int i = 0; i < MaximumMeasurements; ++i)
                m_SPCResults[i] = src.m_SPCResults[i];
        }
    }
}
