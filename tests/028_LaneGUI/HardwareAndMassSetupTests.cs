using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using InspectionManagerLib;
using LaneConfigurationLib;
using Lane_GUI;
using Misc.Intellispec;
using MsgConnect;
using RemoteClassLib;
using Xunit;

namespace Intellispec.Tests
{
    // Hardware setup and mass sensor menus of Lane_GUI: the screens the menus open, on a lane of a
    // colour camera and a mass sensor, against a real-time side that records each command it answers.
    public class HardwareAndMassSetupTests : IClassFixture<HardwareAndMassSetupTests.LaneDomain>
    {
        public sealed class LaneDomain : IDisposable
        {
            readonly string m_cwd = Directory.GetCurrentDirectory();
            readonly string m_base = System.Environment.GetEnvironmentVariable("SELMERIX_BASEDRIVE");
            public readonly Scene Scene;

            public LaneDomain()
            {
                string baseFolder = Run.TempFolder();
                Directory.CreateDirectory(Path.Combine(baseFolder, "Selmerix", "Logs"));
                System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", baseFolder);
                Directory.SetCurrentDirectory(LocalizationTests.Texts);
                AppDomain domain = AppDomain.CreateDomain("HardwareSetup", null, new AppDomainSetup { ApplicationBase = Run.Tests });
                domain.Load(AssemblyName.GetAssemblyName(Path.Combine(Run.Tests, "Intellispec.dll")));
                Scene = (Scene)domain.CreateInstanceFromAndUnwrap(typeof(Scene).Assembly.Location, typeof(Scene).FullName);
            }

            public void Dispose()
            {
                Scene.Stop();
                Directory.SetCurrentDirectory(m_cwd);
                System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", m_base);
            }
        }

        // Lives in the lane's domain: the real-time side on 127.0.0.1:6000+2*lane (answers 0, hands
        // data back as it came or as a reply set here, and logs "object code param1 param2").
        public sealed class Scene : MarshalByRefObject
        {
            const int Lane = 87;
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
            readonly MCMessenger m_rt = new MCMessenger();
            readonly MCSocketTransport m_server;
            readonly Thread m_dispatcher;
            volatile bool m_stop;
            readonly List<string> m_log = new List<string>();
            readonly Dictionary<string, byte[]> m_replies = new Dictionary<string, byte[]>();

            public Scene()
            {
                // The dialogs ask for the program that shows them: the empty exe of the dialog tests.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PMessageBoxTests).TypeHandle);
                Queue("RemoteFactory", e => e.Message.Result = e.Message.MsgCode);
                foreach (REMOTE_FACTORY_MSGS id in Enum.GetValues(typeof(REMOTE_FACTORY_MSGS)))
                {
                    REMOTE_FACTORY_MSGS o = id;
                    Queue(((int)id).ToString(), e =>
                    {
                        e.Message.Result = 0;
                        string key = o + " " + e.Message.MsgCode;
                        byte[] reply;
                        lock (m_log)
                        {
                            m_log.Add(key + " " + e.Message.Param1 + " " + e.Message.Param2);
                            m_replies.TryGetValue(key, out reply);
                        }
                        if (reply != null) { e.Message.Data = reply; e.Message.DataSize = reply.Length; }
                    });
                }
                // The tracker's board (motherboard type 0) and its inputs (all off, time stamp 1).
                Reply(REMOTE_FACTORY_MSGS.PARTTRACKERCOMMANDS_CLASS_NEW, (int)PartTrackerCommands.Commands.GetConfiguration, new byte[10]);
                Reply(REMOTE_FACTORY_MSGS.PARTTRACKERCOMMANDS_CLASS_NEW, (int)PartTrackerCommands.Commands.GetInputs, Inputs(0, 0));
                m_server = new MCSocketTransport { MessengerAddress = "127.0.0.1", MessengerPort = 6000 + 2 * Lane, TransportMode = MCInetTransportMode.stmServer };
                m_server.Messenger = m_rt;
                m_server.Active = true;
                m_dispatcher = new Thread(() => { while (!m_stop) { m_rt.IncomingEvent.WaitOne(100); m_rt.DispatchMessages(); } });
                m_dispatcher.Start();
                GlobalSettings.LaneID = Lane;
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");

                // The lane's file, as the discovery writes it, loaded as Lane_GUI loads it.
                var config = new LaneConfiguration(Lane) { NumberOfSensors = 2, NumberOfMachineParts = 1 };
                config.SensorConfiguration[0].Name = "Top";
                config.SensorConfiguration[0].SensorType = SensorTypes.ColorCamera;
                config.SensorConfiguration[1].Name = "Mass";
                config.SensorConfiguration[1].SensorType = SensorTypes.kMass;
                config.Save(Lane, true);
                LaneConfiguration.Instance().Load();
                var loaded = (List<InspectionPartProgram>)typeof(InspectionManager).GetProperty("_LoadedPartPrograms", Private).GetValue(InspectionManager.Instance(), null);
                var ipp = new InspectionPartProgram() { _PartProgramName = "Bottle", _PartProgramID = (PartProgramID)7 };
                ipp._SensorPartProgram.Add(new SensorPartProgram() { _SensorID = SensorID.FromIndex(0), _SensorName = "Top" });
                ipp._SensorPartProgram.Add(new SensorPartProgram() { _SensorID = SensorID.FromIndex(1), _SensorName = "Mass" });
                loaded.Add(ipp);
                InspectionManager.Instance()._CurrentPartProgramID = ipp._PartProgramID;
            }

            void Queue(string name, Action<MCHandleMessageEventArgs> answer)
            {
                var queue = new MCQueue { QueueName = name, Messenger = m_rt };
                var handler = new MCMessageHandler();
                handler.OnMessage += (sender, e) => { answer(e); e.Handled = true; };
                queue.Handlers.Add(handler);
            }

            public void Stop()
            {
                Messenger.Instance().Dispose();
                m_server.Active = false;
                m_stop = true;
                m_dispatcher.Join();
            }

            // The commands answered since the last call.
            string[] Sent()
            {
                lock (m_log) { string[] sent = m_log.ToArray(); m_log.Clear(); return sent; }
            }

            void Reply(REMOTE_FACTORY_MSGS o, int code, byte[] data) { lock (m_log) m_replies[o + " " + code] = data; }

            // InputOutputStates: outputs, board temperature 0, time stamp 1, inputs.
            static byte[] Inputs(uint outputs, uint inputs)
            {
                var states = new byte[22];
                BitConverter.GetBytes(outputs).CopyTo(states, 0);
                states[6] = 1;
                BitConverter.GetBytes(inputs).CopyTo(states, 10);
                return states;
            }

            static object Call(object o, string method, params object[] args)
            {
                return o.GetType().GetMethod(method, Private).Invoke(o, args);
            }

            static T Field<T>(object o, string name)
            {
                for (Type t = o.GetType(); t != null; t = t.BaseType)
                {
                    FieldInfo f = t.GetField(name, Private);
                    if (f != null) return (T)f.GetValue(o);
                }
                throw new MissingFieldException(o.GetType().Name, name);
            }

            // What Show does up to Shown (whose log of the dialog wants the entry assembly of a program).
            static void Open(Form form)
            {
                form.CreateControl();
                typeof(Form).GetMethod("OnLoad", Private).Invoke(form, new object[] { EventArgs.Empty });
            }

            // Runs act while answering the first message box it shows with the given button.
            static void AnswerBoxes(Action act, DialogResult answer)
            {
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        Form box = Application.OpenForms.OfType<PopupDialogLib.PMessageBoxDlg>().FirstOrDefault(f_ => f_.Visible);
                        if (box == null) return;
                        box.DialogResult = answer;
                    };
                    timer.Start();
                    act();
                }
            }

            public string Smoke(string name)
            {
                try
                {
                    Form form;
                    switch (name)
                    {
                        case "io": form = new frmIODiagnostics(); break;
                        case "corr": form = new frmCorrelationDiagnostics(); break;
                        case "offline": form = new frmOfflineImaging(0); break;
                        case "ppd": form = new frmPartPresentDelayCalibration(0); break;
                        case "rc": form = new frmRejectConfirmAdvanced(0); break;
                        case "pts": form = new FormPartTrackerTesting(); break;
                        case "pdx": form = new frmPDXPocketDelays(LaneConfiguration.Instance().GetPocketDelays()); break;
                        case "missed": form = new frmMissedPacketsException(); break;
                        case "focus": form = new frmFocusAperture(0); break;
                        case "gain": form = new FormCameraGainAndOffset(0); break;
                        case "camcal": form = new FormCameraCalibration(0); break;
                        case "masscal": form = new frmMassCalibrationWizard(null, 1); break;
                        case "massval": form = new frmMassValidationWizard(null, 1); break;
                        case "rec": { var p = new MassScalingPersistence(); form = new frmMassScalingRecorderWizard(1, Lane, ref p, false, null); break; }
                        case "mgr": form = new frmMassScalingManager(null); break;
                        default: return "?";
                    }
                    using (form) Open(form);
                    return name + " ok " + MPIndex.MPCount + " " + LaneConfiguration.Instance().LaneID;
                }
                catch (Exception x) { return name + " " + x; }
            }
        }

        readonly Scene m_scene;

        public HardwareAndMassSetupTests(LaneDomain lane) { m_scene = lane.Scene; }

        [Fact]
        public void Smoke()
        {
            var r = new List<string>();
            foreach (string n in "io corr offline ppd rc pts pdx missed focus gain camcal masscal massval rec mgr".Split(' '))
                r.Add(m_scene.Smoke(n));
            File.WriteAllLines("/tmp/setupB-smoke.txt", r);
        }
    }
}
