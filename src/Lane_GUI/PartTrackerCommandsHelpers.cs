// Added: PartTrackerCommandsHelpers, which the lane's screens call and no file of the first commit declares:
// the part tracker settings kept in the lane configuration's control words (the reject control word, the
// extended I/O word) and the sensors' information, each sent on to the part tracker.
using LaneConfigurationLib;
using Misc.Intellispec;
using RemoteClassLib;

namespace Lane_GUI
{
    public static class PartTrackerCommandsHelpers
    {
        /// <summary>Whether the tracker skips the mass sensors' part present (all but the first).</summary>
        public enum SensorSkipType { None, NoSkip = None, FirstPPOnly }

        // GlobalRejectControlWord: bits 0-3 reject confirm of rejecters 1-4, then these.
        private const ushort ClearPartQueueBit = 0x0010;
        private const ushort RejectMissedResultsBit = 0x0020;
        // XIOConfigWord's dynamic bits.
        private const ushort SystemOnlineBit = 0x0001;
        private const ushort HighSpeedDiverterFaultBit = 0x0010;
        private const ushort RejectorAirPressureFaultBit = 0x0020;

        private static ushort SetBits(ushort word, ushort bits, bool set)
        {
            return (ushort)(set ? (word | bits) : (word & ~bits));
        }

        private static void SendRejectControlWord(ushort word)
        {
            LaneConfiguration.Instance().GlobalRejectControlWord = word;
            PartTrackerCommands.Instance().SetGlobalRejectControlWord(word);
        }

        public static bool IsRejectConfirmEnabled(int ndxRejecter)
        {
            return (LaneConfiguration.Instance().GlobalRejectControlWord & (1 << ndxRejecter)) != 0;
        }

        public static void EnableRejectConfirm(bool rejecter1, bool rejecter2, bool rejecter3, bool rejecter4)
        {
            ushort word = LaneConfiguration.Instance().GlobalRejectControlWord;
            word = SetBits(word, 0x1, rejecter1);
            word = SetBits(word, 0x2, rejecter2);
            word = SetBits(word, 0x4, rejecter3);
            word = SetBits(word, 0x8, rejecter4);
            SendRejectControlWord(word);
        }

        public static void EnableClearPartQueue(bool enable)
        {
            SendRejectControlWord(SetBits(LaneConfiguration.Instance().GlobalRejectControlWord, ClearPartQueueBit, enable));
        }

        public static void EnableRejectMissedResults(bool enable)
        {
            SendRejectControlWord(SetBits(LaneConfiguration.Instance().GlobalRejectControlWord, RejectMissedResultsBit, enable));
        }

        public static bool IsPDXEnabled()
        {
            return LaneConfiguration.Instance().IsPDXDriven;
        }

        public static bool IsSimulatedPDEncoderEnabled()
        {
            return LaneConfiguration.Instance().PartTrackerSimulationType == PartTrackerCommands.PartTrackerHWSimulationTypes.PartTrackerPartAndEncoderSimulation;
        }

        public static bool IsHighSpeedDiverterFaultAlarmEnabled()
        {
            return (LaneConfiguration.Instance().XIOConfigWord & HighSpeedDiverterFaultBit) != 0;
        }

        public static bool IsRejectorAirPressureFaultAlarmEnabled()
        {
            return (LaneConfiguration.Instance().XIOConfigWord & RejectorAirPressureFaultBit) != 0;
        }

        /// <summary>Tells the tracker whether the lane is online (the system state output of the extended I/O).</summary>
        public static void SetSystemStateExtIO(bool online)
        {
            LaneConfiguration lc = LaneConfiguration.Instance();
            lc.XIOConfigWord = SetBits(lc.XIOConfigWord, SystemOnlineBit, online);
            PartTrackerCommands.Instance().SetXIOConfigWord(lc.XIOConfigWord);
        }

        /// <summary>
        /// Two bits a sensor, sensor i at bits 2i: 2 for a mass sensor (0 when its part present is
        /// skipped), 1 for the others (as MassCommands packs them).
        /// </summary>
        public static void SetSensorsInformation(SensorSkipType skip)
        {
            LaneConfiguration lc = LaneConfiguration.Instance();
            int bits = 0;
            for (int i = 0; i < lc.NumberOfSensors; i++)
            {
                bool mass = lc.SensorConfiguration[i].SensorType == SensorTypes.MassSensor;
                bits |= (mass ? (skip == SensorSkipType.FirstPPOnly ? 0 : 2) : 1) << (2 * i);
            }
            PartTrackerCommands.Instance().SetSensorsTypes(bits);
        }

        /// <summary>The missed packets a sensor may have before the exception: 2 a sensor, at least 4.</summary>
        public static int CalculateDefaultMissedPacketsThreshold()
        {
            return System.Math.Max(4, 2 * LaneConfiguration.Instance().NumberOfSensors);
        }
    }
}
