/*
 * Runs a power inspection's setup transmission inside a second application domain and records what
 * reaches a fake real-time side. Sender is created in that domain and opens a server socket
 * transport on the lane's port. It gives the transport a messenger whose queues answer every
 * remote-factory message, and a dispatcher thread runs while PowerEnhancement.TransmitSetup sends.
 * The handler on the inspection-edit queue keeps the message's data, code and first parameter in
 * Sender's fields. The test, back in the default domain, reads those fields through the proxy and
 * unpacks the data as a PowerUpdate to check each value.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using InspectionManagerLib;
using InspectionManagerLib.Enhancements;
using Misc.Intellispec;
using MsgConnect;
using RemoteClassLib;
using Xunit;
using static RemoteClassLib.InspectionUpdateCommands;

namespace Intellispec.Tests
{
    // An inspection's setup packed into its InspectionUpdateCommands block and sent for its sensor,
    // as Lane_GUI sends it to the real-time process. 040's command objects are one a process, so
    // the sending side runs in an application domain of its own, with the real-time side (a server
    // at 127.0.0.1:6000+2*lane) that records what arrives.
    public class InspectionUpdateTests
    {
        const int Lane = 95;   // port 6190

        /// <summary>
        /// Derives from MarshalByRefObject so the test holds a proxy: Transmit runs inside the
        /// second domain, and the fields set there are read across the domain boundary afterwards.
        /// </summary>
        public sealed class Sender : MarshalByRefObject
        {
            public byte[] Data;
            public int MsgCode, Param1, InspectionID;

            public void Transmit(double powerValue, int sensorIndex)
            {
                LocalizationTests.UseTexts(Run.TempFolder());
                GlobalSettings.LaneID = Lane;
                var rt = new MCMessenger();
                // The factory queue answers each request with the request's own MsgCode as the
                // result.
                Queue(rt, "RemoteFactory", e => e.Message.Result = e.Message.MsgCode);
                foreach (REMOTE_FACTORY_MSGS id in Enum.GetValues(typeof(REMOTE_FACTORY_MSGS)))
                {
                    // Only the queue named for INSPECTIONEDITCOMMANDS_CLASS_NEW records what
                    // arrives; every other queue just answers 0.
                    bool edits = id == REMOTE_FACTORY_MSGS.INSPECTIONEDITCOMMANDS_CLASS_NEW;
                    Queue(rt, ((int)id).ToString(), e =>
                    {
                        if (edits) { Data = e.Message.Data; MsgCode = e.Message.MsgCode; Param1 = e.Message.Param1; }
                        e.Message.Result = 0;
                    });
                }
                // The server port is derived from Lane, the same value given to
                // GlobalSettings.LaneID above.
                var server = new MCSocketTransport { MessengerAddress = "127.0.0.1", MessengerPort = 6000 + 2 * Lane, TransportMode = MCInetTransportMode.stmServer };
                server.Messenger = rt;
                server.Active = true;
                bool stop = false;
                // Waits at most 100 ms for an incoming message before each dispatch pass, so the
                // loop notices stop within about that time after it is set.
                var dispatcher = new Thread(() => { while (!stop) { rt.IncomingEvent.WaitOne(100); rt.DispatchMessages(); } });
                dispatcher.Start();
                try
                {
                    var power = new PowerEnhancement(true, null);
                    power._PowerValue._Value = powerValue;
                    // The unique ID is kept so the test can compare it with the one packed into
                    // the block.
                    InspectionID = power._UniqueID.ID;
                    power.TransmitSetup(SensorID.FromIndex(sensorIndex), InspectionMessageModifiers.New);
                }
                finally
                {
                    // Cleanup runs in this order: the messenger singleton is disposed, then stop
                    // is set and the dispatcher joined (without the flag Join would never return),
                    // and only then is the server made inactive.
                    Messenger.Instance().Dispose();
                    stop = true;
                    dispatcher.Join();
                    server.Active = false;
                }
            }

            /// <summary>
            /// Adds a named queue on the messenger with one handler; the handler runs answer and
            /// then marks the message handled.
            /// </summary>
            static void Queue(MCMessenger messenger, string name, Action<MCHandleMessageEventArgs> answer)
            {
                var queue = new MCQueue { QueueName = name, Messenger = messenger };
                var handler = new MCMessageHandler();
                handler.OnMessage += (sender, e) => { answer(e); e.Handled = true; };
                queue.Handlers.Add(handler);
            }
        }

        [Fact]
        public void AnInspectionsSetupIsPackedIntoItsUpdateBlockForItsSensor()
        {
            // Not unloaded (as ProgramInDomain): under Mono an unloaded domain's generic code crashes the next test that runs it.
            AppDomain domain = AppDomain.CreateDomain("InspectionUpdate", null, new AppDomainSetup { ApplicationBase = Run.Tests });
            // Loads the test assembly into the new domain from the tests folder before Sender is
            // created from it.
            domain.Load(AssemblyName.GetAssemblyName(Path.Combine(Run.Tests, "Intellispec.dll")));
            // Creates Sender inside the new domain and unwraps it to a proxy; Transmit below
            // executes there, not in this domain.
            var sender = (Sender)domain.CreateInstanceFromAndUnwrap(typeof(Sender).Assembly.Location, typeof(Sender).FullName);
            sender.Transmit(2.5, 1);

            Assert.Equal((int)InspectionEditCommands.Commands.UpdateInspection, sender.MsgCode);
            Assert.Equal(SensorID.FromIndex(1).ID, sender.Param1);
            // The data must be exactly one PowerUpdate in size, so the read below covers the whole
            // block and nothing past it.
            Assert.Equal(Marshal.SizeOf(typeof(PowerUpdate)), sender.Data.Length);
            // The byte array is pinned so its address stays fixed while PtrToStructure copies it;
            // the handle is freed even if that copy throws.
            GCHandle pinned = GCHandle.Alloc(sender.Data, GCHandleType.Pinned);
            PowerUpdate update;
            try { update = (PowerUpdate)Marshal.PtrToStructure(pinned.AddrOfPinnedObject(), typeof(PowerUpdate)); }
            finally { pinned.Free(); }
            Assert.Equal(sender.InspectionID, update.BaseData.InspectionID);
            Assert.Equal(InspectionTypeDef.ITD_PowerEnhancement, update.BaseData.InspectionType);
            Assert.Equal(InspectionMessageModifiers.New, update.BaseData.Modifier);
            // 2.5 is the power value given to Transmit, so it must come back unchanged in the
            // block.
            Assert.Equal(2.5, update.Data._PowerValue);
        }
    }
}
