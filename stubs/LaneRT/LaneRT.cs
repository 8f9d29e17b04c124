// Stand-in for Lane_RT.exe / LaneN_RT.exe, the lane's real-time process that drives the cameras, part
// tracker, scales, I/O and X-ray (native, not in the tree). Lane_GUI starts it as
// "N/Count -p<pid> [NODEBUG] [OPCServer] [Equinox]". Under Mono the named events and shared memory
// of the real link don't cross processes, so it answers over 030's socket transport only: a server
// at 127.0.0.1:6000+2*N where 040's command objects (RemoteClassBase) send. Its RemoteFactory
// gives each command class its object ID; each object answers every command with 0, hands a
// request structure back as it came and answers a getter with its structure (Reply); a learn's progress it posts back to
// Lane_GUI's InspectionEditCommands queue over the connection the learn came by. While online it makes
// parts (Parts), which its mass sensors read (Mass) and its part tracker's encoder and inputs follow. It commands nothing, and ends when the
// process -p<pid> is gone: Lane_GUI's clean-up still sends after RemoteCommands.PrepareForShutdown, and the shut-down event
// it then sets is not shared under Mono.
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using MsgConnect;
using RemoteClassLib;

namespace LaneRT
{
    static class Program
    {
        static int Main(string[] args)
        {
            int lane = 1, guiProcess = 0;
            int n;
            foreach (string arg in args)
            {
                if (arg.StartsWith("-p") && int.TryParse(arg.Substring(2), out n)) guiProcess = n;
                else if (int.TryParse(arg.Split('/')[0], out n)) lane = n;
            }

            var messenger = new MCMessenger();
            Queue(messenger, "RemoteFactory", e => e.Message.Result = e.Message.MsgCode);
            foreach (REMOTE_FACTORY_MSGS id in Enum.GetValues(typeof(REMOTE_FACTORY_MSGS)))
            {
                REMOTE_FACTORY_MSGS remoteObject = id;
                Queue(messenger, ((int)id).ToString(), e =>
                {
                    e.Message.Result = 0;
                    byte[] reply = e.Message.DataType == MCBinDataType.MCDT_STRUCT_CLASS ? Reply(remoteObject, e.Message.MsgCode, e.Message.Param1, e.Message.Param2) : null;
                    if (remoteObject == REMOTE_FACTORY_MSGS.STATISTICSCOMMANDS_CLASS_NEW && e.Message.MsgCode == 40 && e.Message.Data != null)
                        reply = InspectionRejectRates(e.Message.Data);
                    if (remoteObject == REMOTE_FACTORY_MSGS.REMOTECOMMANDS_CLASS_NEW && e.Message.MsgCode == ThreadTiming.Command && e.Message.Data != null)
                        reply = ThreadTiming.Answer(lane, e.Message.Data);
                    if (remoteObject == REMOTE_FACTORY_MSGS.INSPECTIONEDITCOMMANDS_CLASS_NEW && e.Message.MsgCode == 12 && e.Message.Data != null) reply = ReRun(e.Message.Data);   // ReRunInspections
                    if (remoteObject == REMOTE_FACTORY_MSGS.INSPECTIONEDITCOMMANDS_CLASS_NEW && e.Message.MsgCode == 7)   // InvokeLearn: its progress goes to the views of Lane_GUI's InspectionEditCommands
                        messenger.PostMessage(messenger.GetMessageSource(e.Message) + "|InspectionEditCommands", new MCMessage { MsgCode = 7, Data = reply, DataSize = reply.Length, DataType = MCBinDataType.MCDT_STRUCT_CLASS }, null);
                    if (remoteObject == REMOTE_FACTORY_MSGS.REMOTECOMMANDS_CLASS_NEW && e.Message.MsgCode == 46) reply = Ints(Camera.Exposure(lane, e.Message.Param1));   // GetCameraExposure
                    if (remoteObject == REMOTE_FACTORY_MSGS.REMOTECOMMANDS_CLASS_NEW && e.Message.MsgCode == 24) e.Message.Result = Camera.SetExposure(e.Message.Param1, e.Message.Param2);   // SetCameraExposure
                    if (remoteObject == REMOTE_FACTORY_MSGS.REMOTECOMMANDS_CLASS_NEW && e.Message.MsgCode == 23) Camera.SetMux(e.Message.Param1, e.Message.Param2);   // SetMuxCamera
                    if (remoteObject == REMOTE_FACTORY_MSGS.IMAGECOMMANDS_CLASS_NEW && (e.Message.MsgCode == 4 || e.Message.MsgCode == 5)) Parts.SnapOffline(lane, e.Message.Param1);   // Single/ImmediateSnapOfflineImage
                    ThreadTiming.Record(ThreadTiming.Commands, 1, 1000 * (int)remoteObject + e.Message.MsgCode);
                    if (reply != null || (e.Message.DataType == MCBinDataType.MCDT_STRUCT_CLASS && e.Message.Data == null))
                    {
                        e.Message.Data = reply ?? new byte[0];
                        e.Message.DataSize = e.Message.Data.Length;
                    }
                    if (remoteObject == REMOTE_FACTORY_MSGS.STATISTICSCOMMANDS_CLASS_NEW && e.Message.MsgCode == 10) { lastReset = DateTime.Now; Parts.Reset(); }   // ResetStatistics
                    if (remoteObject == REMOTE_FACTORY_MSGS.STATISTICSCOMMANDS_CLASS_NEW && e.Message.MsgCode == 3) Parts.ClearLastN();   // ClearLastNStatistics
                    if (remoteObject == REMOTE_FACTORY_MSGS.STATISTICSCOMMANDS_CLASS_NEW && e.Message.MsgCode == 7) Parts.ClearSPCReport();   // ResetSPCReportContinuousStatistics
                    if (remoteObject == REMOTE_FACTORY_MSGS.REMOTECOMMANDS_CLASS_NEW && e.Message.MsgCode == 63) Parts.SetRejector(e.Message.Param1, e.Message.Param2);   // SetSensorRejecter
                    if (remoteObject == REMOTE_FACTORY_MSGS.REMOTECOMMANDS_CLASS_NEW && (e.Message.MsgCode == 2 || e.Message.MsgCode == 3)) Parts.GoOnline(e.Message.MsgCode == 3);   // GoOffline, GoOnline
                    if (remoteObject == REMOTE_FACTORY_MSGS.PARTTRACKERCOMMANDS_CLASS_NEW && e.Message.MsgCode == 3) Parts.ResetBurstRate();   // ResetBurstRate
                    if (remoteObject == REMOTE_FACTORY_MSGS.IMAGECOMMANDS_CLASS_NEW && e.Message.MsgCode == 2) Parts.ClearDefectImages(lane);   // ClearAllDefectImages
                    if (remoteObject == REMOTE_FACTORY_MSGS.IMAGECOMMANDS_CLASS_NEW && e.Message.MsgCode == 31 && e.Message.Data != null) Parts.SaveImages(lane, e.Message.Data);   // SaveImages
                    if (remoteObject == REMOTE_FACTORY_MSGS.REMOTECOMMANDS_CLASS_NEW && e.Message.MsgCode == 14) Parts.ReadPlaced(e.Message.Param1);   // StartMassCalibrationMode
                    if (remoteObject == REMOTE_FACTORY_MSGS.REMOTECOMMANDS_CLASS_NEW && e.Message.MsgCode == 55 && e.Message.Data != null) Parts.SetMassEmitters(e.Message.Data);   // SetMassEmitterParameters
                    if (remoteObject == REMOTE_FACTORY_MSGS.REMOTECOMMANDS_CLASS_NEW && e.Message.MsgCode == 62 && e.Message.Data != null) e.Message.Result = Parts.ConfigureImageAutoSave(e.Message.Data);   // ConfigureImageAutoSave
                    Parts.SaveAutoSaved();
                });
            }
            var server = new MCSocketTransport
            {
                MessengerAddress = "127.0.0.1",
                MessengerPort = 6000 + 2 * lane,
                TransportMode = MCInetTransportMode.stmServer
            };
            server.Messenger = messenger;
            server.Active = true;
            Console.WriteLine("Lane_RT stand-in: lane {0}, 127.0.0.1:{1}", lane, server.MessengerPort);
            Parts.ReadConfiguration(lane);

            while (true)
            {
                messenger.IncomingEvent.WaitOne(100);
                ThreadTiming.Record(ThreadTiming.Loop, 1, 0);
                messenger.DispatchMessages();
                Parts.Show(lane);
                Parts.SaveNext(lane);
                Parts.CheckAlarms(lane);
                ThreadTiming.Record(ThreadTiming.Loop, 2, 0);
                if (guiProcess != 0 && !Alive(guiProcess)) break;
            }
            server.Active = false;
            messenger.Dispose();
            return 0;
        }

        static readonly DateTime started = DateTime.Now;
        static DateTime lastReset = started;

        /// <summary>
        /// The structure that a getter of 040's command objects reads back (its exact size): the
        /// parts counted (Parts), no alarms, no camera features, no SPC points; null for the
        /// other messages (a request structure goes back as it came, a getter of no data gets none).
        /// </summary>
        static byte[] Reply(REMOTE_FACTORY_MSGS remoteObject, int msgCode, int param1, int param2)
        {
            switch (remoteObject)
            {
                case REMOTE_FACTORY_MSGS.STATISTICSCOMMANDS_CLASS_NEW:
                    switch (msgCode)
                    {
                        case 1:                    // GetLaneRejectRate: RejectData
                            return Ints(Parts.RejectData(Parts.Lane));
                        case 2: case 17:           // GetSensorRejectRate, GetGroupRejectRate (sensor or group, inspection ID or -1)
                            return Ints(Parts.RejectData(param2 >= 0 ? Inspection(param2) : msgCode == 2 ? param1 : -2 - param1));
                        case 21:                   // GetTimeLastReset: a file time
                            return BitConverter.GetBytes(lastReset.ToFileTime());
                        case 22:                   // GetSensorSPCData: SPCGraphData, no points
                            return new byte[4004 + 8 * 4];
                        case 23:                   // GetSensorSPCTrendData: SPCTrendGraphData
                            return new byte[4004 + 2 * 4];
                        case 24:                   // GetSensorDistributionData: DistributionGraphData
                            return new byte[6 * 4 + 2 * 22 * 4];
                        case 25:                   // GetSPCSensorCorrelationData: CorrelationGraphData
                            return new byte[4004];
                        case 26:                   // GetSPCCoherentData: SPCCoherentData, no measurements
                            return Parts.SPCReportHead();
                        case 28: case 29:          // GetCurrent*AlarmCheckSampleInfo: StatisticsAlarmCheckSampleInfo (Alarms)
                            return Parts.AlarmCheckSampleInfo(msgCode == 28 ? 0 : 1, param1, msgCode == 28 ? 0 : param2);
                        case 30:                   // GetPartTrackerRejectStatistics: RejectStatistics (1: cleared)
                            return Parts.RejectStatistics(param1 == 1);
                        case 32:                   // GetMissedPartsMissedResults: PartTrackerStatistics
                            return new byte[80];
                        case 41:                   // GetLaneSummaryTrendData: TrendSeriesData, no points
                            return new byte[12 + 8 * 1000];
                    }
                    break;
                case REMOTE_FACTORY_MSGS.INSPECTIONEDITCOMMANDS_CLASS_NEW:
                    if (msgCode == 7) return Ints(param1, param2, 1, 1).Concat(new byte[100000]).ToArray();   // InvokeLearn: InspectionUpdateLearn, complete (step 1 of 1), nothing learned
                    if (msgCode == 8) return new byte[8 + 4 * 256];   // GetMassProfileForPartID: MassProfile, empty
                    if (msgCode == 9 || msgCode == 11) return Ints(Parts.MassResults(param1, msgCode == 11));   // GetMassResults(AndReset): MassRetroResults
                    if (msgCode == 10) return Ints(Array.ConvertAll(new int[3 * 100], i => -1));   // GetNylonDetectionResults: NylonDetectionRetroResults, every slot empty
                    break;
                case REMOTE_FACTORY_MSGS.ALARMCOMMANDS_CLASS_NEW:
                    if (msgCode == 1) return Ints(Parts.AlarmTrips);   // GetAlarms: LaneAlarmInfo (Alarms)
                    if (msgCode == 2) return Parts.AlarmTriggerInfo(param1, param2);   // GetAlarmTriggerInfo: AlarmTriggerInfo
                    break;
                case REMOTE_FACTORY_MSGS.PARTTRACKERCOMMANDS_CLASS_NEW:
                    if (msgCode == 8 || msgCode == 12) return new byte[8];   // AsyncCorrelationParameters, SyncTimeReference
                    if (msgCode == 23) return new byte[10];   // GetConfiguration: DPTConfiguration, motherboard type 0
                    if (msgCode == 24) return Parts.InputOutputStates();   // GetInputs: InputOutputStates
                    if (msgCode == 29) return new byte[8 * 38];   // GetMultiZoneStatus: ZonesStatus, nothing measured
                    if (msgCode == 30) return new byte[8 * 34];   // GetMultiZoneDiagnostics: ZonesDiagnostics, no parts counted
                    if (msgCode == 31) return new byte[16];       // GetCorrelationSimpleStatistics: CorrelationSimpleStatisticsData
                    break;
                case REMOTE_FACTORY_MSGS.REMOTECOMMANDS_CLASS_NEW:
                    if (msgCode == 48) return Ints(0, 0, 0);      // GetCameraRGBGain: GainRGB
                    if (msgCode == 64) return new byte[8 * 8];    // GetLightMeterAdjustment: LightMeterAdjustment, no correction (0)
                    break;
            }
            return null;
        }

        /// <summary>
        /// GetInspectionRejectRates: each inspection of the list (ID, then RejectData) gets its counts; the
        /// last entry, the guard, gets the marks that say the list was filled.
        /// </summary>
        static byte[] InspectionRejectRates(byte[] request)
        {
            const int entry = 5 * 4;
            byte[] reply = (byte[])request.Clone();
            for (int at = 0; at + entry <= reply.Length; at += entry)
            {
                bool guard = at + 2 * entry > reply.Length;
                // RejectData: Total, Rejected, LastNRejected, Warnings (-333: no data)
                Ints(guard ? new[] { -111, -222, -444, -333 } : Parts.RejectData(Inspection(BitConverter.ToInt32(reply, at)))).CopyTo(reply, at + 4);
            }
            return reply;
        }

        /// <summary>
        /// ReRunInspections: with no image processing, no inspection asked (its ID) ran: each gets a ReRunResult
        /// EC_Failed, IR_InspectionNotComplete and the fail bit (1) of its result codes.
        /// </summary>
        static byte[] ReRun(byte[] inspectionIDs)
        {
            byte[] reply = new byte[4 * inspectionIDs.Length];
            for (int at = 0; at + 4 <= inspectionIDs.Length; at += 4)
                Ints(BitConverter.ToInt32(inspectionIDs, at), 1, 3, 1).CopyTo(reply, 4 * at);
            return reply;
        }

        /// <summary>The key an inspection's flaws are drawn by (the lane is -1, a sensor its index, a group -2-index).</summary>
        static int Inspection(int id) { return 1000 + id; }

        static byte[] Ints(params int[] values)
        {
            byte[] bytes = new byte[4 * values.Length];
            for (int i = 0; i < values.Length; i++) BitConverter.GetBytes(values[i]).CopyTo(bytes, 4 * i);
            return bytes;
        }

        static void Queue(MCMessenger messenger, string name, Action<MCHandleMessageEventArgs> answer)
        {
            var queue = new MCQueue { QueueName = name, Messenger = messenger };
            var handler = new MCMessageHandler();
            handler.OnMessage += (sender, e) => { answer(e); e.Handled = true; };
            queue.Handlers.Add(handler);
        }

        static bool Alive(int pid)
        {
            try { return !Process.GetProcessById(pid).HasExited; }
            catch (ArgumentException) { return false; }
        }
    }
}
