/*
 * Tests Lane_GUI's command singletons against a messenger in the test process that plays the
 * real-time side, then the edit-session lock, the English result descriptions, and calls to a
 * system console over remoting. The class fixture opens a server socket on the lane's port and
 * registers one queue per factory message, with a thread that dispatches incoming messages. It
 * then creates the singletons while LaneID is 97, so later Instance() calls in the tests reach
 * this port. Handlers append to the static received list, and the tests read the newest matching
 * entry from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using Misc.Intellispec;
using MsgConnect;
using RemoteClassLib;
using Xunit;

namespace Intellispec.Tests
{
    // Lane_GUI's side is the project's own: the command singletons over Messenger.Instance()
    // (a client socket to 127.0.0.1:6000+2*lane). The real-time side is played here by a
    // messenger with a server socket on that port: its RemoteFactory creates the remote objects
    // (ID = the factory message), and each object's queue records what arrived and answers.
    public class RemoteClassLibTests : IClassFixture<RemoteClassLibTests.RealTimeSide>
    {
        const int Lane = 97;   // port 6194, away from the lanes a machine runs

        /// <summary>
        /// One message as a remote object received it: the object's ID (its factory message), the
        /// code, both parameters and any data.
        /// </summary>
        class Received { public int Object, MsgCode, Param1, Param2; public byte[] Data; }

        /// <summary>
        /// Written on the dispatcher thread and read on the test thread, so every access locks it.
        /// The list only grows during the run, which is why the tests take the last matching entry
        /// instead of counting entries.
        /// </summary>
        static readonly List<Received> received = new List<Received>();

        public class RealTimeSide : IDisposable
        {
            readonly MCMessenger rt = new MCMessenger();
            readonly MCSocketTransport server;
            readonly Thread dispatcher;
            /// <summary>
            /// Volatile so that the dispatcher loop sees the write made in Dispose.
            /// </summary>
            volatile bool stop;

            public RealTimeSide()
            {
                // Answering a creation request with its own code makes each remote object's ID
                // equal its factory message, which is the name of the queue registered for it
                // below.
                Queue("RemoteFactory", e => e.Message.Result = e.Message.MsgCode);
                foreach (REMOTE_FACTORY_MSGS id in Enum.GetValues(typeof(REMOTE_FACTORY_MSGS)))
                {
                    // Converted once, so each handler keeps its own numeric ID for the record and
                    // for the result.
                    int objectID = (int)id;
                    Queue(objectID.ToString(), e =>
                    {
                        lock (received)
                            received.Add(new Received { Object = objectID, MsgCode = e.Message.MsgCode, Param1 = e.Message.Param1, Param2 = e.Message.Param2, Data = e.Message.Data });
                        // Encodes the object and the command in the result:
                        // RemoteCommands.SetCameraGain must come back as 1000 + its code, and
                        // InspectionEditCommands.UpdateRetroSpecID as 2000 + its code.
                        e.Message.Result = 1000 * objectID + e.Message.MsgCode;
                        // A getter's reply: the structure of ints Param1+1, Param1+2, ...
                        int size = objectID == (int)REMOTE_FACTORY_MSGS.STATISTICSCOMMANDS_CLASS_NEW ? 16 : objectID == (int)REMOTE_FACTORY_MSGS.ALARMCOMMANDS_CLASS_NEW ? 4 : 0;
                        // Only the statistics getters (16 bytes, four ints) and the alarm getter
                        // (4 bytes, one int) get a reply, and only when the request carries a
                        // structure.
                        if (size > 0 && e.Message.DataType == MCBinDataType.MCDT_STRUCT_CLASS)
                        {
                            // For GetSensorRejectRate(3, -1, ...), Param1 is 3, so the reply holds
                            // 4, 5, 6, 7, which the test reads back as Total, Rejected,
                            // LastNRejected and Warnings.
                            byte[] reply = Enumerable.Range(1, size / 4).SelectMany(i => BitConverter.GetBytes(e.Message.Param1 + i)).ToArray();
                            e.Message.Data = reply;
                            // DataSize is set together with Data so that the stated length matches
                            // the new buffer.
                            e.Message.DataSize = reply.Length;
                        }
                    });
                }
                server = new MCSocketTransport { MessengerAddress = "127.0.0.1", MessengerPort = 6000 + 2 * Lane, TransportMode = MCInetTransportMode.stmServer };
                server.Messenger = rt;
                server.Active = true;
                // Waits at most 100 ms for a message before dispatching, so the loop checks stop
                // at least that often. All handlers run on this thread.
                dispatcher = new Thread(() => { while (!stop) { rt.IncomingEvent.WaitOne(100); rt.DispatchMessages(); } });
                dispatcher.Start();

                // Lane_GUI's objects, created for this lane as the program creates them at start.
                int laneID = GlobalSettings.LaneID;
                // The singletons take their port from LaneID when they are first created. The
                // original value is restored right after, so the rest of the process keeps its own
                // lane.
                GlobalSettings.LaneID = Lane;
                RemoteCommands.Instance(); StatisticsCommands.Instance(); ImageCommands.Instance();
                PartTrackerCommands.Instance(); InspectionEditCommands.Instance(); AlarmCommands.Instance();
                GlobalSettings.LaneID = laneID;
            }

            /// <summary>
            /// Registers a queue on the server messenger whose only handler runs answer, then marks
            /// the message handled.
            /// </summary>
            void Queue(string name, Action<MCHandleMessageEventArgs> answer)
            {
                var queue = new MCQueue { QueueName = name, Messenger = rt };
                var handler = new MCMessageHandler();
                handler.OnMessage += (sender, e) => { answer(e); e.Handled = true; };
                queue.Handlers.Add(handler);
            }

            /// <summary>
            /// Closes the client messenger first, then the server socket, then stops and joins the
            /// dispatcher, so no handler runs after Dispose returns.
            /// </summary>
            public void Dispose()
            {
                Messenger.Instance().Dispose();
                server.Active = false;
                stop = true;
                dispatcher.Join();
            }
        }

        /// <summary>
        /// Newest record for the given object. LINQ's Last throws if that object has received
        /// nothing yet.
        /// </summary>
        static Received Last(REMOTE_FACTORY_MSGS obj)
        {
            lock (received) return received.Last(r => r.Object == (int)obj);
        }

        [Fact]
        public void EachCommandsObjectSendsItsCommandAndGetsTheAnswer()
        {

            // RemoteCommands answers 1000 * 1 + the command code, and its record must carry the
            // code and both parameters 2 and 250.
            Assert.Equal(1000 * 1 + (int)RemoteCommands.Commands.SetCameraGain, RemoteCommands.Instance().SetCameraGain(2, 250));
            var r = Last(REMOTE_FACTORY_MSGS.REMOTECOMMANDS_CLASS_NEW);
            Assert.Equal(new[] { (int)RemoteCommands.Commands.SetCameraGain, 2, 250 }, new[] { r.MsgCode, r.Param1, r.Param2 });

            // The RGB gains travel as Data: three ints at byte offsets 0, 4 and 8.
            RemoteCommands.Instance().SetCameraRGBGain(1, new RemoteCommands.GainRGB { GainRed = 10, GainGreen = 20, GainBlue = 30 });
            r = Last(REMOTE_FACTORY_MSGS.REMOTECOMMANDS_CLASS_NEW);
            Assert.Equal(new[] { 10, 20, 30 }, Enumerable.Range(0, 3).Select(i => BitConverter.ToInt32(r.Data, 4 * i)));

            StatisticsCommands.RejectData data;
            StatisticsCommands.Instance().GetSensorRejectRate(3, -1, out data);
            r = Last(REMOTE_FACTORY_MSGS.STATISTICSCOMMANDS_CLASS_NEW);
            Assert.Equal(new[] { (int)StatisticsCommands.Commands.GetSensorRejectRate, 3, -1 }, new[] { r.MsgCode, r.Param1, r.Param2 });
            Assert.Equal(new[] { 4, 5, 6, 7 }, new[] { data.Total, data.Rejected, data.LastNRejected, data.Warnings });

            ImageCommands.Instance().ClearAllDefectImages();
            Assert.Equal((int)ImageCommands.Commands.ClearAllDefectImages, Last(REMOTE_FACTORY_MSGS.IMAGECOMMANDS_CLASS_NEW).MsgCode);

            // The flag true arrives as Param1 = 1.
            PartTrackerCommands.Instance().StartPartWidthCalibration(true);
            r = Last(REMOTE_FACTORY_MSGS.PARTTRACKERCOMMANDS_CLASS_NEW);
            Assert.Equal(new[] { (int)PartTrackerCommands.Commands.StartPartWidthCalibration, 1 }, new[] { r.MsgCode, r.Param1 });

            Assert.Equal(1000 * 2 + (int)InspectionEditCommands.Commands.UpdateRetroSpecID, InspectionEditCommands.Instance().UpdateRetroSpecID(42));
            Assert.Equal(42, Last(REMOTE_FACTORY_MSGS.INSPECTIONEDITCOMMANDS_CLASS_NEW).Param1);

            // The alarm getter's 4-byte reply is one int, Param1 + 1, which arrives as an
            // AlarmCount of 1.
            Assert.Equal(1, AlarmCommands.Instance().GetAlarms().AlarmCount);
        }

        /// <summary>
        /// Only one caller at a time may hold the edit session. A plain try by another caller
        /// returns null. A waiting try returns a WaitableEditLock and lists the current holders.
        /// Its handle is signalled when the holder closes, after which it holds the session itself.
        /// </summary>
        [Fact]
        public void EditSessionHeldByOneCallerRefusesAnotherUntilClosed()
        {
            InspectionEditCommands commands = InspectionEditCommands.Instance();

            using (EditLock held = commands.TryLockEditSession(EditSessionCaller.GUI))
            {
                Assert.NotNull(held);
                Assert.Null(commands.TryLockEditSession(EditSessionCaller.InspectionEditor));

                var lockedCallers = new List<EditSessionCaller>();
                // The true argument asks for a waitable lock, and the list is filled with the
                // callers holding the session at that moment.
                EditLock waiting = commands.TryLockEditSession(EditSessionCaller.Remote_Part_Selection, true, lockedCallers);
                var waitable = Assert.IsType<WaitableEditLock>(waiting);
                Assert.Equal(EditSessionCaller.GUI, Assert.Single(lockedCallers));
                // WaitOne(0) tests the signal without blocking.
                Assert.False(waitable.WaitHandle.WaitOne(0));

                held.Close();
                // Allows up to one second for the handover once the GUI's lock is closed.
                Assert.True(waitable.WaitHandle.WaitOne(1000));
                Assert.True(waitable.LockedEditSession);
                // The handed-over session now belongs to Remote_Part_Selection, so GUI is refused
                // until waitable closes.
                Assert.Null(commands.TryLockEditSession(EditSessionCaller.GUI));
                waitable.Close();
            }
            using (EditLock again = commands.TryLockEditSession(EditSessionCaller.GUI))
                Assert.NotNull(again);
        }

        /// <summary>
        /// A console with fixed answers for the remoting test: four lanes, only index 1 online,
        /// none running. Each notification does nothing.
        /// </summary>
        public class SystemConsole : MarshalByRefObject, ISystemRemote
        {
            public void PollMemoryMonitorOnce() { }
            public void LaneWasActivated(int laneIndex) { }
            public void NotifyPreparingSupportPackage(int laneIndex) { }
            public void NotifyPartProgramChanging(ActionSource source, int laneIndex, PartProgramChangeType changeType, int[] ids) { }
            public void NotifyPartProgramChanged(ActionSource source, int laneIndex, PartProgramChangeType changeType, int[] ids) { }
            public void NotifyDefectRecordingPrepared(DefectDB.DefectDataPreparationInfo[] preparationInfos) { }
            public void NotifySysOverviewStatsWereCleared(int laneIndex) { }
            public void NotifyAutoLearnInProgress(int laneIndex, bool anyInProgress) { }
            public void NotifyBackgroundProgressStateChanged(int laneIndex, CompletionState completionState) { }
            public void NotifyMergeAlarmSettingsEditFile(int laneIndex, AlarmSourceTypes sourcesUpated) { }
            public void NotifySharedSettingsChanged(int ndxLaneCaller, SystemSharedLaneSettings appliesTo) { }
            public int GetLanesRunning() { return 0; }
            public void PostCrossLaneCommand(LaneCommand cmd) { }
            /// <summary>
            /// Converts the 0-based index to a 1-based name. Index 1 gives "Lane 2 in process "
            /// followed by this process's ID.
            /// </summary>
            public string GetLaneName(int laneIndex) { return "Lane " + (laneIndex + 1) + " in process " + System.Diagnostics.Process.GetCurrentProcess().Id; }
            public int GetLaneCount() { return 4; }
            public bool IsLaneOnline(int laneIndex) { return laneIndex == 1; }
        }

        // The lines the result of an inspection shows, in English.
        static List<string> Lines(InspectionUpdateCommands.InspectionTypeDef type, int code)
        {
            // Renders every description the interpreter returns for this inspection type and code
            // in English, in the interpreter's order.
            return InspectionResultCodeInterpreter.GetResultDescriptions(type, code).Select(d => d._Msg.MakeHumanReadableString(Selmerix.Localization.Msg.Mode.English)).ToList();
        }
        static string Line(Selmerix.Localization.StrID_S str, int input)
        {
            // Renders one string ID with its integer argument in English, matching how a reason
            // names its input.
            return Selmerix.Localization.Msg.S(str, input).MakeHumanReadableString(Selmerix.Localization.Msg.Mode.English);
        }

        [Fact]
        public void AFailedResultNamesEachReasonItCarries()
        {
            // Texts are set up in a fresh temporary folder before anything is rendered.
            LocalizationTests.UseTexts(Run.TempFolder());

            // A finish registration failing for its top: the failure and the reason.
            var finish = Lines(InspectionUpdateCommands.InspectionTypeDef.ITD_FinishRegistration, (int)(InspectionUpdateCommands.FinishResultCodes.FR_Fail | InspectionUpdateCommands.FinishResultCodes.FR_NoTop));
            // Fail combined with NoTop yields two lines: a failure line, followed by exactly the
            // lines that NoTop alone yields.
            Assert.Equal(2, finish.Count);
            Assert.Equal(Lines(InspectionUpdateCommands.InspectionTypeDef.ITD_FinishRegistration, (int)InspectionUpdateCommands.FinishResultCodes.FR_NoTop), finish.Skip(1).ToList());

            // An angle whose first input is not set and whose second is disabled: each reason is named.
            var angle = Lines(InspectionUpdateCommands.InspectionTypeDef.ITD_AngleMeasurement, (int)(InspectionUpdateCommands.AngleResultCodes.AR_Fail
                | InspectionUpdateCommands.AngleResultCodes.AR_Attached1Failed | InspectionUpdateCommands.AngleResultCodes.AR_NotSet1
                | InspectionUpdateCommands.AngleResultCodes.AR_Attached2Failed | InspectionUpdateCommands.AngleResultCodes.AR_Disabled2));
            // The argument 1 or 2 ties each reason to the input it concerns.
            Assert.Contains(Line(Selmerix.Localization.Str.Extraction_R0_not_set_.Inspection, 1), angle);
            Assert.Contains(Line(Selmerix.Localization.Str.Extraction_R0_is_disabled_.Inspection, 2), angle);

            // The same for a distance, inputs the other way round.
            var distance = Lines(InspectionUpdateCommands.InspectionTypeDef.ITD_DistanceMeasurement, (int)(InspectionUpdateCommands.DistanceResultCodes.DR_Fail
                | InspectionUpdateCommands.DistanceResultCodes.DR_Attached1Failed | InspectionUpdateCommands.DistanceResultCodes.DR_Disabled1
                | InspectionUpdateCommands.DistanceResultCodes.DR_Attached2Failed | InspectionUpdateCommands.DistanceResultCodes.DR_NotSet2));
            Assert.Contains(Line(Selmerix.Localization.Str.Extraction_R0_is_disabled_.Inspection, 1), distance);
            Assert.Contains(Line(Selmerix.Localization.Str.Extraction_R0_not_set_.Inspection, 2), distance);
        }

        [Fact]
        public void LaneCallsTheSystemConsoleOverRemoting()
        {
            // The lane's own TcpChannel is its client side (Lane_GUI registers one at start).
            ChannelServices.RegisterChannel(new TcpClientChannel("lane client", null), false);
            // Waits until the console's port is free before the service starts listening on it.
            Run.WaitForFreePorts(SystemRemoteService._Port);
            SystemRemoteService.StartService(typeof(SystemConsole));
            int laneID = GlobalSettings.LaneID;
            bool laneOnly = GlobalSettings.IsLaneOnly;
            // LaneID and IsLaneOnly are global, so both are saved above and restored in finally
            // whatever the asserts do.
            GlobalSettings.IsLaneOnly = false;
            GlobalSettings.LaneID = 3;
            try
            {
                // Index 1 comes back as "Lane 2", which shows the call reached
                // SystemConsole.GetLaneName.
                Assert.Equal("Lane 2 in process " + System.Diagnostics.Process.GetCurrentProcess().Id, SystemRemoteProxy.GetLaneName(1));
                Assert.Equal(4, SystemRemoteProxy.GetLaneCount());
                Assert.True(SystemRemoteProxy.IsLaneOnline(1));
                // No lane reported running: the lane counts itself (LaneID 3 -> bit 2).
                Assert.Equal(4, SystemRemoteProxy.GetLanesRunning());
            }
            finally
            {
                GlobalSettings.LaneID = laneID;
                GlobalSettings.IsLaneOnly = laneOnly;
                // The console's port ends with the test, as with its process (System_Overview's test binds it next).
                foreach (IChannel channel in ChannelServices.RegisteredChannels.OfType<TcpServerChannel>().ToArray())
                    ChannelServices.UnregisterChannel(channel);
            }
        }
    }
}
