using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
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
    // Lane_GUI's Part setup and Lane setup menus: each job through the handler its menu item is wired to, on
    // a lane window made (not shown) in a domain of its own, with the real-time side a messenger on
    // 127.0.0.1:6000+2*lane that answers every command and keeps what it was sent.
    // Lane_GUI's Part setup and Lane setup menus: each job through the handler its menu item is wired to, on
    // a lane window made (not shown) in a process of the lane's name (only Lane_GUI may save its lane's
    // configuration), with the real-time side a messenger on 127.0.0.1:6000+2*lane that answers every command
    // and keeps what it was sent. The test asks that process for a job by name and reads its outcome.
    public class PartAndLaneSetupTests : IClassFixture<PartAndLaneSetupTests.LaneProcess>
    {
        public sealed class LaneProcess : IDisposable
        {
            readonly Process m_lane;

            // An empty Lane_GUI.exe whose Main runs Host, on the library and tests of out/tests.
            public LaneProcess()
            {
                string dir = Run.TempFolder();
                Directory.CreateDirectory(Path.Combine(dir, "Selmerix", "Logs"));
                AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("Lane_GUI"), AssemblyBuilderAccess.Save, dir);
                TypeBuilder tb = ab.DefineDynamicModule("Lane_GUI.exe", "Lane_GUI.exe").DefineType("Entry", TypeAttributes.Public | TypeAttributes.Class);
                MethodBuilder main = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), new[] { typeof(string[]) });
                ILGenerator il = main.GetILGenerator();
                il.Emit(OpCodes.Ldarg_0);
                il.Emit(OpCodes.Call, typeof(PartAndLaneSetupTests).GetMethod("Host"));
                il.Emit(OpCodes.Ret);
                tb.CreateType();
                ab.SetEntryPoint(main);
                ab.Save("Lane_GUI.exe");
                var info = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "Lane_GUI.exe") + "\"")
                {
                    WorkingDirectory = LocalizationTests.Texts,
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                };
                info.EnvironmentVariables["MONO_PATH"] = Run.Tests;
                info.EnvironmentVariables["SELMERIX_BASEDRIVE"] = dir;
                info.EnvironmentVariables["MONO_IOMAP"] = "all";
                m_lane = Process.Start(info);
                Ask("Ready");
            }

            public string[] Ask(string job)
            {
                m_lane.StandardInput.WriteLine(job);
                var read = System.Threading.Tasks.Task.Run(() =>
                {
                    string line;
                    while ((line = m_lane.StandardOutput.ReadLine()) != null && !line.StartsWith("@@")) { }
                    return line;
                });
                if (!read.Wait(120000)) m_lane.Kill();
                string reply = read.Result;
                if (reply == null) throw new Exception("the lane ended");
                if (reply.StartsWith("@@!")) throw new Exception(reply.Substring(3).Replace("\t", "\n"));
                return reply.Substring(2).Split('|');
            }

            public void Dispose()
            {
                m_lane.StandardInput.WriteLine("quit");
                if (!m_lane.WaitForExit(20000)) m_lane.Kill();
                m_lane.Dispose();
            }
        }

        // The lane process: runs each job named on its input, answers "@@" and the outcome ("@@!" and the error).
        public static void Host(string[] args)
        {
            var scene = new Scene();
            string line;
            while ((line = Console.ReadLine()) != null && line != "quit")
            {
                string reply;
                try
                {
                    reply = "@@" + string.Join("|", (string[])typeof(Scene).GetMethod(line).Invoke(scene, null));
                }
                catch (Exception e)
                {
                    reply = "@@!" + (e.InnerException ?? e).ToString().Replace("\n", "\t");
                }
                Console.WriteLine(reply);
            }
            scene.Stop();
        }

        public sealed class Scene
        {
            const int Lane = 94;
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
            readonly MCMessenger m_rt = new MCMessenger();
            readonly MCSocketTransport m_server;
            readonly Thread m_dispatcher;
            volatile bool m_stop;
            readonly List<string> m_sent = new List<string>();
            readonly List<Exception> m_handled = new List<Exception>();
            readonly frmLane m_lane;

            public Scene()
            {
                Queue("RemoteFactory", e => e.Message.Result = e.Message.MsgCode);
                foreach (REMOTE_FACTORY_MSGS id in Enum.GetValues(typeof(REMOTE_FACTORY_MSGS)))
                {
                    REMOTE_FACTORY_MSGS remote = id;
                    Queue(((int)id).ToString(), e => { lock (m_sent) m_sent.Add(remote + ":" + e.Message.MsgCode); e.Message.Result = 0; });
                }
                m_server = new MCSocketTransport { MessengerAddress = "127.0.0.1", MessengerPort = 6000 + 2 * Lane, TransportMode = MCInetTransportMode.stmServer };
                m_server.Messenger = m_rt;
                m_server.Active = true;
                m_dispatcher = new Thread(() => { while (!m_stop) { m_rt.IncomingEvent.WaitOne(100); m_rt.DispatchMessages(); } });
                m_dispatcher.IsBackground = true;
                m_dispatcher.Start();
                // As the program's start does: the texts (the working folder holds IntellispecResources.exe).
                Selmerix.Localization.StrID.Initialize();
                Selmerix.Localization.ResStr.Recreate(System.Environment.GetEnvironmentVariable("SELMERIX_BASEDRIVE"));
                GlobalSettings.LaneID = Lane;
                GlobalSettings.LaneCount = Lane;
                GlobalSettings.IsLaneOnly = true;
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                CurrentUser._User = User.SelmerixTech;
                // An exception that a handler hands to the default handler fails the job.
                Misc.Exceptions.DefaultExceptionHandler.LogException = e => { lock (m_handled) m_handled.Add(e); };

                // The lane's file, as the discovery writes it, loaded as the program loads it.
                var config = new LaneConfiguration(Lane) { Name = "Line A", NumberOfSensors = 1 };
                config.SensorConfiguration[0].Name = "Top";
                config.SensorConfiguration[0].SensorType = SensorTypes.ColorCamera;
                Assert.True(config.Save(Lane, true));
                Assert.True(LaneConfiguration.Instance().Load());
                m_lane = new frmLane();
                typeof(frmLane).Assembly.GetType("Lane_GUI.Program").GetField("FormLane").SetValue(null, m_lane);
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

            public string[] Ready() { return new string[0]; }

            // The commands the real-time side got since the last call (object:code).
            string[] Sent()
            {
                lock (m_sent)
                {
                    string[] sent = m_sent.ToArray();
                    m_sent.Clear();
                    return sent;
                }
            }

            static string Code(REMOTE_FACTORY_MSGS remote, object command)
            {
                return remote + ":" + (int)command;
            }

            static object Call(object o, string method, params object[] args)
            {
                return o.GetType().GetMethod(method, Private).Invoke(o, args);
            }

            static T Field<T>(object o, string name)
            {
                return (T)o.GetType().GetField(name, Private).GetValue(o);
            }

            static void Click(Control c)
            {
                typeof(Control).GetMethod("OnClick", Private).Invoke(c, new object[] { EventArgs.Empty });
            }

            // The lane's menu item handler; act answers the dialog it opens (found as the first visible TForm).
            // An exception while it is up, or a dialog not answered, fails.
            void Menu<TForm>(string handler, Action<TForm> act) where TForm : Form
            {
                Exception failure = null;
                bool answered = false;
                ThreadExceptionEventHandler onError = (s, e) => failure = failure ?? e.Exception;
                Application.ThreadException += onError;
                int ticks = 0;
                using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    timer.Tick += (s, e) =>
                    {
                        TForm form = Application.OpenForms.OfType<TForm>().FirstOrDefault(f_ => f_.Visible);
                        if (form == null)
                        {
                            if (++ticks < 100) return;
                            failure = failure ?? new TimeoutException(typeof(TForm).Name + " did not open");
                            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f_ => f_.Modal).ToArray()) f.Close();
                            timer.Stop();
                            return;
                        }
                        timer.Stop();
                        answered = true;
                        try
                        {
                            act(form);
                        }
                        catch (Exception x)
                        {
                            failure = failure ?? x;
                        }
                        if (form.Visible) form.Close();
                    };
                    timer.Start();
                    Call(m_lane, handler, m_lane, EventArgs.Empty);
                }
                Application.ThreadException -= onError;
                lock (m_handled)
                {
                    failure = failure ?? m_handled.FirstOrDefault();
                    m_handled.Clear();
                }
                if (failure == null && !answered) failure = new Exception(typeof(TForm).Name + " did not open");
                if (failure != null) throw new Exception(failure.ToString());
            }

            // Manage Part Programs: "Bottle" is copied to "Can", Can is selected to run and the real-time side
            // is told its ID.
            public string[] ManagePartPrograms()
            {
                InspectionManager im = InspectionManager.Instance();
                PartProgramDescriptor bottle = im.CreatePart("Bottle");
                Sent();
                Menu<frmManagePartPrograms>("Event_tsmiManagePartPrograms_Click", form =>
                {
                    ListBox list = Field<ListBox>(form, "m_list");
                    list.SelectedIndex = list.Items.Cast<PartProgramDescriptor>().ToList().FindIndex(p => p._Name == "Bottle");
                    Field<TextBox>(form, "m_txtName").Text = "Can";
                    Click(form.Controls["btnCopy"]);
                    Click(form.Controls["btnSelect"]);
                });
                string[] sent = Sent();
                return new[]
                {
                    string.Join(",", im.ListPartProgramDescriptors().Select(p => p._Name)),
                    im._CurrentPartProgram == null ? null : im._CurrentPartProgram._PartProgramName,
                    LaneConfiguration.Instance().LastPartProgram,
                    sent.Contains(Code(REMOTE_FACTORY_MSGS.REMOTECOMMANDS_CLASS_NEW, RemoteCommands.Commands.SetPartProgramID)).ToString(),
                };
            }
        }

        readonly LaneProcess m_lane;

        public PartAndLaneSetupTests(LaneProcess lane) { m_lane = lane; }

        [Fact]
        public void ManagePartPrograms_CopiesAndSelectsAPartProgram()
        {
            string[] r = m_lane.Ask("ManagePartPrograms");
            Assert.Equal(new[] { "Bottle,Can", "Can", "Can", "True" }, r);
        }
    }
}
