/*
 * Drives the multi-zone part tracking configuration screen in an application domain of its own,
 * against a real-time side that answers on a local socket. Scene registers queues on its own
 * messenger: one answers each remote factory message, and the part tracker's zone status,
 * diagnostics and correlation statistics commands get zero-filled replies. A dispatcher thread
 * delivers the messages while Run loads the form by reflection, raises the zone count, reads
 * diagnostics and enters a multiplier. Run returns four results joined in one string. The test
 * points the base drive and working folder at a temp folder and the texts before creating the
 * domain, and restores both afterwards.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LaneConfigurationLib;
using Lane_GUI;
using Misc.Intellispec;
using MsgConnect;
using RemoteClassLib;
using Xunit;

namespace Intellispec.Tests
{
    // Hardware setup of Lane_GUI: the multi-zone part tracking screen on a lane of one zone, against a
    // real-time side that answers the tracker's zone status, counters and correlation statistics.
    public class MultiZonePartTrackingTests
    {
        /// <summary>
        /// Derives from MarshalByRefObject so the test can call Run across the domain boundary,
        /// where statics such as the lane ID and lane configuration start fresh.
        /// </summary>
        public sealed class Scene : MarshalByRefObject
        {
            /// <summary>
            /// Sets both the lane ID and the server port, 6000 + 2 * 95 = 6190.
            /// </summary>
            const int Lane = 95;
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
            readonly MCMessenger m_rt = new MCMessenger();
            MCSocketTransport m_server;
            Thread m_dispatcher;
            /// <summary>
            /// Volatile so the dispatcher thread sees the stop that Run's finally block sets.
            /// </summary>
            volatile bool m_stop;

            void Queue(string name, Action<MCHandleMessageEventArgs> answer)
            {
                var queue = new MCQueue { QueueName = name, Messenger = m_rt };
                var handler = new MCMessageHandler();
                // Marking the message handled after the answer is filled in lets the messenger
                // reply with the changed message.
                handler.OnMessage += (sender, e) => { answer(e); e.Handled = true; };
                queue.Handlers.Add(handler);
            }

            public string Run()
            {
                // The factory queue answers each message with its own code as the result.
                Queue("RemoteFactory", e => e.Message.Result = e.Message.MsgCode);
                foreach (REMOTE_FACTORY_MSGS id in Enum.GetValues(typeof(REMOTE_FACTORY_MSGS)))
                {
                    REMOTE_FACTORY_MSGS o = id;
                    Queue(((int)id).ToString(), e =>
                    {
                        e.Message.Result = 0;
                        if (o != REMOTE_FACTORY_MSGS.PARTTRACKERCOMMANDS_CLASS_NEW) return;
                        // Any other command code gets no data, only the zero result.
                        Type t = e.Message.MsgCode == (int)PartTrackerCommands.Commands.GetMultiZoneStatus ? typeof(ZonesStatus) :
                            e.Message.MsgCode == (int)PartTrackerCommands.Commands.GetMultiZoneDiagnostics ? typeof(ZonesDiagnostics) :
                            e.Message.MsgCode == (int)PartTrackerCommands.Commands.GetCorrelationSimpleStatistics ? typeof(PartTrackerCommands.CorrelationSimpleStatisticsData) : null;
                        // A buffer of the structure's marshalled size, all zeros, so the reader
                        // gets a structure of the right length with every field zero.
                        if (t != null) { e.Message.Data = new byte[System.Runtime.InteropServices.Marshal.SizeOf(t)]; e.Message.DataSize = e.Message.Data.Length; }
                    });
                }
                m_server = new MCSocketTransport { MessengerAddress = "127.0.0.1", MessengerPort = 6000 + 2 * Lane, TransportMode = MCInetTransportMode.stmServer };
                m_server.Messenger = m_rt;
                m_server.Active = true;
                // The 100 ms wait bounds how long the loop takes to notice m_stop once it is set.
                m_dispatcher = new Thread(() => { while (!m_stop) { m_rt.IncomingEvent.WaitOne(100); m_rt.DispatchMessages(); } });
                m_dispatcher.Start();
                GlobalSettings.LaneID = Lane;
                try
                {
                    // The stored count is 1 before the form loads, so setting the control to 3
                    // afterwards is a change that adds two zones.
                    LaneConfiguration.Instance().MultiZonePartTracking.ZoneCount = 1;
                    using (var form = new FormMultiZonePTMachineConfiguration())
                    {
                        form.CreateControl();
                        // The form is never shown, so OnLoad is raised directly, after
                        // CreateControl has made its handle.
                        typeof(Form).GetMethod("OnLoad", Private).Invoke(form, new object[] { EventArgs.Empty });
                        var ud = (PopupDialogLib.PNumericUpDownV2)typeof(FormMultiZonePTMachineConfiguration).GetField("udZoneCount", Private).GetValue(form);
                        ud.Value = 3;
                        var dgv = (DataGridView)typeof(FormMultiZonePTMachineConfiguration).GetField("dgv", Private).GetValue(form);
                        typeof(FormMultiZonePTMachineConfiguration).GetMethod("ReadDiagnosticsFromPartTracker", Private).Invoke(form, new object[] { true });
                        var lastGetData = (Control)typeof(FormMultiZonePTMachineConfiguration).GetField("lblLastGetData", Private).GetValue(form);
                        var multiplier = (PopupDialogLib.ucValidatedNumberEntry)typeof(FormMultiZonePTMachineConfiguration).GetField("txtInputPartWidthMultipler", Private).GetValue(form);
                        multiplier._InputText = "1.5";
                        // Expected "3 True False True": three grid rows, Changed returns true, the
                        // last Get Data label no longer reads Never, and 1.5 validates.
                        return dgv.RowCount + " " + typeof(FormMultiZonePTMachineConfiguration).GetMethod("Changed", Private).Invoke(form, null) + " " + (lastGetData.Text == "Never")
                            + " " + multiplier._LastValidationResult.IsOK();
                    }
                }
                finally
                {
                    // Stops the messenger, then the server, and only then the dispatcher, which
                    // Join waits for before Run returns.
                    Messenger.Instance().Dispose();
                    m_server.Active = false;
                    m_stop = true;
                    m_dispatcher.Join();
                }
            }
        }

        // Raising the zone count adds the zones as changes; Get Data reads the tracker's counters and
        // shows when it did; the part width multiplier takes a fraction (1.5).
        [Fact]
        public void ZoneCountAddsZonesAndGetDataReadsTheTracker()
        {
            // Kept so the finally block can put the working folder and base drive back for later
            // tests.
            string cwd = Directory.GetCurrentDirectory(), baseDrive = System.Environment.GetEnvironmentVariable("SELMERIX_BASEDRIVE");
            string baseFolder = Intellispec.Tests.Run.TempFolder();
            Directory.CreateDirectory(Path.Combine(baseFolder, "Selmerix", "Logs"));
            System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", baseFolder);
            Directory.SetCurrentDirectory(LocalizationTests.Texts);
            // The domain's base is the program's Bin folder, and Intellispec.dll is loaded into it
            // before Scene is created there from the test assembly.
            var domain = AppDomain.CreateDomain("MultiZone", null, new AppDomainSetup { ApplicationBase = Intellispec.Tests.Run.Bin });
            domain.Load(AssemblyName.GetAssemblyName(Path.Combine(Intellispec.Tests.Run.Bin, "Intellispec.dll")));
            var scene = (Scene)domain.CreateInstanceFromAndUnwrap(typeof(Scene).Assembly.Location, typeof(Scene).FullName);
            try { Assert.Equal("3 True False True", scene.Run()); }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
                System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", baseDrive);
            }
        }
    }
}
