using System.Runtime.InteropServices;

namespace Misc.Intellispec
{
    /// <summary>
    /// The correlation sequence of one sensor as the real-time process shares it; the two session
    /// markers are equal when the record is not being written.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct CorrelationSequenceField
    {
        public volatile int SessionMarker0;
        /// <summary>The size of the record as the writer knows it.</summary>
        public int SizeOf;
        public int SequenceNumber;
        public int CorrelationNumber;
        public volatile int SessionMarker1;

        /// <summary>The writer's record has this layout (its size matches).</summary>
        public bool IsValidLayout()
        {
            return SizeOf == sizeof(CorrelationSequenceField);
        }

        /// <summary>A sequence has been written.</summary>
        public bool IsValid()
        {
            return SequenceNumber >= 0 && CorrelationNumber >= 0;
        }
    }

    /// <summary>
    /// The generic structure the real-time process shares with the lane GUI: the burst rate and
    /// each sensor's correlation sequence.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct GenericSharedStructure
    {
        public const int MaxSensors = 16;

        public BurstRateField BurstRate;
        // Five Int32s (20 bytes) a CorrelationSequenceField.
        private fixed byte m_correlationSequences[MaxSensors * 20];
        public AlternatePartProcessingField AlternatePartProcessing;

        /// <summary>The correlation sequence record of a sensor.</summary>
        public static CorrelationSequenceField* GetField(GenericSharedStructure* p, int ndxSensor)
        {
            if (p == null || ndxSensor < 0 || ndxSensor >= MaxSensors) return null;
            return ((CorrelationSequenceField*)p->m_correlationSequences) + ndxSensor;
        }
    }
}
