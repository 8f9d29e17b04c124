using System;
using Misc.Intellispec;

namespace LaneConfigurationLib
{
    public partial class LaneConfiguration
    {
        /// <summary>Auto-learn triggered through extended I/O needs the tracker firmware of the extended I/O inputs (those of internal asynchronous correlation).</summary>
        public const int AUTO_LEARN_EXTENDED_IO_FW_VERSION = INTERNAL_ASYNCHRONOUS_CORRELATION_FW_VERSION;

        /// <summary>Where a part tracker simulation's images come from.</summary>
        public enum ImageSource
        {
            FromIntelliSpec,
            Simulated,
            UnknownSupportPickData
        }

        /// <summary>The statistics graphs' time per update (seconds).</summary>
        public int TimePerUpdate
        {
            get { return TimePerUpdate_seconds; }
            set { TimePerUpdate_seconds = value; }
        }

        public bool IsSamplingLogicEnabled()
        {
            return InspectionSamplingEnabled;
        }

        /// <summary>Whether the real-time process makes random defects (a simulation; not saved).</summary>
        public bool RandomDefectSimulation { get; set; }

        /// <summary>Whether auto-learn may use extended I/O; if not, requiredVersion is the firmware version it needs.</summary>
        public bool IsOkToUseExtendedIoWithAutoLearn(out uint requiredVersion)
        {
            requiredVersion = AUTO_LEARN_EXTENDED_IO_FW_VERSION;
            return FirmwareReaches(AUTO_LEARN_EXTENDED_IO_FW_VERSION);
        }

        /// <summary>The correlation values the machine part maps.</summary>
        public int GetCorrelationCount(Misc.Intellispec.MPJoseIndex ndxMP)
        {
            return GetMPCorrelationMappingForIndex((int)ndxMP).GetMappedCorrelationIndices().Count;
        }

        /// <summary>The part tracker's mode bits of an asynchronous correlation mode (bit n-1 for mode n, none when disabled).</summary>
        public UInt16 GetAsyncCorrelationModeBits(AsyncCorrelationMode_t mode)
        {
            return (UInt16)(mode == AsyncCorrelationMode_t.Disabled ? 0 : 1 << ((int)mode - 1));
        }

        public UInt16 AsyncCorrelationModeBits
        {
            get { return GetAsyncCorrelationModeBits(AsyncCorrelationMode); }
        }
    }
}
