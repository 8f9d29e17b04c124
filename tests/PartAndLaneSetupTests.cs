/*
 * LaneProcess, an xUnit class fixture, writes an empty Lane_GUI.exe whose Main calls Host and
 * starts it. It then uses the process's standard input and output as a line protocol: Ask writes a
 * job's name, and Host invokes the Scene method of that name and writes one "@@" reply. Scene's
 * constructor builds the whole lane once: a messenger server that records every command it
 * answers, the texts and images, the lane's file, the walk-by types, the part program Bottle, and
 * a lane window it never shows. Most jobs open a dialog through Menu, which answers it from a
 * timer while the handler's modal loop runs. All jobs share one Scene, so what one job saves or
 * selects is where the next one starts, and jobs that count commands clear Sent() first.
 */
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
    // a lane window made (not shown) in a process of the lane's name (only Lane_GUI may save its lane's
    // configuration), with the real-time side a messenger on 127.0.0.1:6000+2*lane that answers every command
    // and keeps what it was sent. The test asks that process for a job by name and reads its outcome.
    public partial class PartAndLaneSetupTests : IClassFixture<PartAndLaneSetupTests.LaneProcess>
    {
        /// <summary>
        /// One lane process serves every fact of the class. The facts call Ask in whatever order
        /// the runner picks, so each answer reflects the state that earlier jobs left.
        /// </summary>
        public sealed class LaneProcess : IDisposable
        {
            readonly Process m_lane;
            /// <summary>
            /// The lane's standard error, locked because ErrorDataReceived runs on another thread;
            /// Ask puts it in the message when the lane ends.
            /// </summary>
            readonly System.Text.StringBuilder m_errors = new System.Text.StringBuilder();

            public LaneProcess()
            {
                // The temp folder is both where the exe is written and the base drive the lane
                // reads through SELMERIX_BASEDRIVE; its Selmerix\Logs folder is made before the
                // lane starts.
                string dir = Run.TempFolder();
                Directory.CreateDirectory(Path.Combine(dir, "Selmerix", "Logs"));
                ProcessStartInfo info = HostExe(dir, typeof(PartAndLaneSetupTests), "", dir);
                // The working folder is the texts folder, which Scene's StrID.Initialize reads
                // from.
                info.WorkingDirectory = LocalizationTests.Texts;
                info.RedirectStandardError = true;
                m_lane = Process.Start(info);
                m_lane.ErrorDataReceived += (s, e) => { lock (m_errors) m_errors.AppendLine(e.Data); };
                m_lane.BeginErrorReadLine();
                // Ready answers only after Scene's constructor has finished, so the fixture is not
                // ready before the lane is. A constructor that throws ends the process, and Ask
                // reports its exit code and standard error.
                Ask("Ready");
            }

            /// <summary>An empty Lane_GUI.exe in dir whose Main runs host's Host, on the library and tests of out/tests.</summary>
            internal static ProcessStartInfo HostExe(string dir, Type host, string arguments, string baseFolder)
            {
                // The saved assembly holds one type, Entry. Its static Main loads its string[]
                // argument, calls host's public static Host(string[]) with it and returns.
                AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("Lane_GUI"), AssemblyBuilderAccess.Save, dir);
                TypeBuilder tb = ab.DefineDynamicModule("Lane_GUI.exe", "Lane_GUI.exe").DefineType("Entry", TypeAttributes.Public | TypeAttributes.Class);
                MethodBuilder main = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), new[] { typeof(string[]) });
                ILGenerator il = main.GetILGenerator();
                il.Emit(OpCodes.Ldarg_0);
                il.Emit(OpCodes.Call, host.GetMethod("Host"));
                il.Emit(OpCodes.Ret);
                // The type is completed before the entry point is set and the assembly saved; the
                // folder is made first because Save writes into it.
                tb.CreateType();
                ab.SetEntryPoint(main);
                Directory.CreateDirectory(dir);
                ab.Save("Lane_GUI.exe");
                // The exe runs under mono with --debug; arguments is appended right after the
                // quoted path, so a non-empty one must start with a space.
                var info = new ProcessStartInfo("mono", "--debug \"" + Path.Combine(dir, "Lane_GUI.exe") + "\"" + arguments)
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                };
                // MONO_PATH lets the lane resolve the library and tests from Run.Tests, and
                // SELMERIX_BASEDRIVE gives it the base folder. MONO_IOMAP=all lets paths with
                // backslashes or another letter case find their files.
                info.EnvironmentVariables["MONO_PATH"] = Run.Tests;
                info.EnvironmentVariables["SELMERIX_BASEDRIVE"] = baseFolder;
                info.EnvironmentVariables["MONO_IOMAP"] = "all";
                return info;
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
                if (!read.Wait(60000)) m_lane.Kill();
                string reply = read.Result;
                if (reply == null) { m_lane.WaitForExit(5000); lock (m_errors) throw new Exception("the lane ended (" + m_lane.ExitCode + "): " + m_errors); }
                if (reply.StartsWith("@@!")) throw new Exception(reply.Substring(3).Replace("\t", "\n"));
                return reply.Substring(2).Split('|');
            }

            /// <summary>
            /// "quit" ends Host's loop, which then stops the Scene; a lane still running after 20
            /// seconds is killed.
            /// </summary>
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
            // The Scene is built before the first line is read; the fixture's Ready waits for
            // that.
            var scene = new Scene();
            string line;
            while ((line = Console.ReadLine()) != null && line != "quit")
            {
                string reply;
                try
                {
                    // Exceptions handed to the default handler between jobs are cleared here so
                    // they don't fail the next job; Failures throws while clearing them, hence the
                    // empty catch.
                    scene.Failures();
                }
                catch (Exception) { }
                try
                {
                    // GetMethod finds a public Scene method named by the line, and Invoke calls it
                    // with no arguments. An unknown name gives null, and the exception that
                    // follows becomes the job's error reply.
                    reply = "@@" + string.Join("|", (string[])typeof(Scene).GetMethod(line).Invoke(scene, null));
                }
                catch (Exception e)
                {
                    // InnerException unwraps the TargetInvocationException that Invoke wraps
                    // around the job's own exception; line breaks become tabs so the reply stays
                    // on one line.
                    reply = "@@!" + (e.InnerException ?? e).ToString().Replace("\n", "\t");
                }
                Console.WriteLine(reply);
            }
            // Reached after quit or at the end of input.
            scene.Stop();
        }

        public sealed partial class Scene
        {
            /// <summary>
            /// The lane's number; the real-time messenger listens on port 6000 + 2 * 94 = 6188, and
            /// the lane's ID and lane count are both set to it.
            /// </summary>
            const int Lane = 94;
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
            /// <summary>
            /// Plays the real-time side: its queues answer the lane's messenger.
            /// </summary>
            readonly MCMessenger m_rt = new MCMessenger();
            readonly MCSocketTransport m_server;
            readonly Thread m_dispatcher;
            /// <summary>
            /// Read by the dispatcher thread's loop and set by Stop.
            /// </summary>
            volatile bool m_stop;
            /// <summary>
            /// Commands received as object:code, appended on the dispatcher thread and read by
            /// jobs, so each use takes its lock.
            /// </summary>
            readonly List<string> m_sent = new List<string>();
            /// <summary>
            /// Exceptions the default handler got, added on whatever thread raised them; Failures
            /// drains the list.
            /// </summary>
            readonly List<Exception> m_handled = new List<Exception>();
            readonly frmLane m_lane;

            public Scene()
            {
                // The RemoteFactory queue answers each message with its own code as the result.
                Queue("RemoteFactory", e => e.Message.Result = e.Message.MsgCode);
                // (The stand-in's own copy of the library comes with it: its enum is its own.)
                MethodInfo standIn = Assembly.LoadFrom(Path.Combine(Run.Bin, "Lane_RT.exe")).GetType("LaneRT.Program").GetMethod("Reply", BindingFlags.NonPublic | BindingFlags.Static);
                // One queue per REMOTE_FACTORY_MSGS value, named by its number. Each records every
                // command as the enum's name and the message code, and answers with result 0.
                foreach (REMOTE_FACTORY_MSGS id in Enum.GetValues(typeof(REMOTE_FACTORY_MSGS)))
                {
                    REMOTE_FACTORY_MSGS remote = id;
                    Queue(((int)id).ToString(), e =>
                    {
                        lock (m_sent) m_sent.Add(remote + ":" + e.Message.MsgCode);
                        e.Message.Result = 0;
                        // A getter gets the structure the LaneRT stand-in answers it with.
                        if (e.Message.DataType != MCBinDataType.MCDT_STRUCT_CLASS) return;
                        // Reply takes its own assembly's enum type, so the value is converted by
                        // number with Enum.ToObject; the code and both parameters are passed
                        // along.
                        var reply = (byte[])standIn.Invoke(null, new[] { Enum.ToObject(standIn.GetParameters()[0].ParameterType, (int)remote), e.Message.MsgCode, e.Message.Param1, e.Message.Param2 });
                        // For this statistics message code with data attached, the reply is
                        // InspectionRejectRates computed from the data sent.
                        if (remote == REMOTE_FACTORY_MSGS.STATISTICSCOMMANDS_CLASS_NEW && e.Message.MsgCode == 40 && e.Message.Data != null)
                            reply = (byte[])standIn.DeclaringType.GetMethod("InspectionRejectRates", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { e.Message.Data });
                        // With no reply, data that came with the message is left as it was. A
                        // message without data gets an empty array, and DataSize is set to match.
                        if (reply == null && e.Message.Data != null) return;
                        e.Message.Data = reply ?? new byte[0];
                        e.Message.DataSize = e.Message.Data.Length;
                    });
                }
                m_server = new MCSocketTransport { MessengerAddress = "127.0.0.1", MessengerPort = 6000 + 2 * Lane, TransportMode = MCInetTransportMode.stmServer };
                m_server.Messenger = m_rt;
                m_server.Active = true;
                // The loop waits at most 100 ms for incoming messages before dispatching, so it
                // sees m_stop within that time; as a background thread it cannot keep the process
                // alive.
                m_dispatcher = new Thread(() => { while (!m_stop) { m_rt.IncomingEvent.WaitOne(100); m_rt.DispatchMessages(); } });
                m_dispatcher.IsBackground = true;
                m_dispatcher.Start();
                // As the program's start does: the texts (the working folder holds IntellispecResources.exe).
                Selmerix.Localization.StrID.Initialize();
                // The resources are recreated from the base folder the process was given.
                Selmerix.Localization.ResStr.Recreate(System.Environment.GetEnvironmentVariable("SELMERIX_BASEDRIVE"));
                // and its images, in the station's theme.
                IntellispecResources.Initializer.InitializeAll();
                IntellispecResources.Themes.ThemesManagerV2.Instance().SelectTheme(Misc.GUI.ThemesHelper.Is6i ? IntellispecResources.Themes.Theme._6i : IntellispecResources.Themes.Theme._3i);
                OverviewControlsLib.OverviewBitmaps.LoadBitmaps();
                // The lane count is set to the lane's number, 94.
                GlobalSettings.LaneID = Lane;
                GlobalSettings.LaneCount = Lane;
                GlobalSettings.IsLaneOnly = true;
                // en-US culture makes the numbers shown and typed in the dialogs use a '.' decimal
                // point.
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                CurrentUser._User = User.SelmerixTech;
                // An exception that a handler hands to the default handler fails the job.
                Misc.Exceptions.DefaultExceptionHandler.LogException = e => { lock (m_handled) m_handled.Add(e); };

                // The lane's file, as the discovery writes it, loaded as the program loads it.
                var config = new LaneConfiguration(Lane) { Name = "Line A", NumberOfSensors = 1 };
                config.SensorConfiguration[0].Name = "Top";
                config.SensorConfiguration[0].SensorType = SensorTypes.ColorCamera;
                config.SensorConfiguration[0].DataWidth = 640;
                config.SensorConfiguration[0].DataHeight = 480;
                config.SensorConfiguration[0].Enabled = true;
                ChromaPulseLib.LightArray array = config.SensorConfiguration[0].CameraLighting.Arrays[0];
                array.Enabled = true;
                array.UserArrayName = "Ring";
                array.NumberOfActiveZones = 2;
                for (int z = 0; z < 16; z++) array.ZoneBoardNumber[z] = -1;
                config.NumberOfServos = 1;
                config.Servo[0].Name = "Height";
                // Either assert throws inside the constructor when the file can't be saved or
                // loaded, which ends the lane before Ready is answered.
                Assert.True(config.Save(Lane, true));
                Assert.True(LaneConfiguration.Instance().Load());
                // The station's walk-by part types: two, of two and three groups.
                string walkBy = Path.Combine(System.Environment.GetEnvironmentVariable("SELMERIX_BASEDRIVE"), "Selmerix", "WalkBy");
                // Each part_metrics entry repeats the group element once per group, two for Cap
                // and three for Vial.
                Directory.CreateDirectory(walkBy);
                string group = "<group_metrics><start_x>0</start_x><start_y>0</start_y><break_x>10</break_x><break_y>10</break_y></group_metrics>";
                File.WriteAllText(Path.Combine(walkBy, "WalkByDefinitions.xml"), "<walk_by>" +
                    "<part_metrics><name>Cap</name><number_of_groups>2</number_of_groups><small_width>100</small_width><medium_width>200</medium_width><large_width>400</large_width>" + group + group + "</part_metrics>" +
                    "<part_metrics><name>Vial</name><number_of_groups>3</number_of_groups><small_width>100</small_width><medium_width>200</medium_width><large_width>400</large_width>" + group + group + group + "</part_metrics></walk_by>");
                // The lane runs the part program "Bottle".
                using (EditLock editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.Lane_Manage_Parts))
                    Assert.True(InspectionManager.Instance().SelectPart(editLock, InspectionManager.Instance().CreatePart("Bottle")));
                // The lane window is created only after the lane's file and part program exist.
                // Program.FormLane is set to it, so code that reaches the lane through that field
                // finds this window.
                m_lane = new frmLane();
                typeof(frmLane).Assembly.GetType("Lane_GUI.Program").GetField("FormLane").SetValue(null, m_lane);
            }

            void Queue(string name, Action<MCHandleMessageEventArgs> answer)
            {
                // Messages to the queue go to one handler, which runs answer and then marks the
                // message handled.
                var queue = new MCQueue { QueueName = name, Messenger = m_rt };
                var handler = new MCMessageHandler();
                handler.OnMessage += (sender, e) => { answer(e); e.Handled = true; };
                queue.Handlers.Add(handler);
            }

            /// <summary>
            /// The lane's own messenger is disposed first, then the server is deactivated. Last,
            /// the dispatcher is told to stop and joined, which takes at most about one 100 ms
            /// wait.
            /// </summary>
            public void Stop()
            {
                Messenger.Instance().Dispose();
                m_server.Active = false;
                m_stop = true;
                m_dispatcher.Join();
            }

            /// <summary>
            /// Answers nothing; the fixture sends it to wait for the constructor.
            /// </summary>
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

            /// <summary>
            /// Builds the form that m_sent records: the object's enum name, a colon and the
            /// command's number, so a job can look for one command with Contains.
            /// </summary>
            static string Code(REMOTE_FACTORY_MSGS remote, object command)
            {
                return remote + ":" + (int)command;
            }

            /// <summary>
            /// The method is looked up on the object's runtime type among its non-public instance
            /// methods. A private method declared in a base class is not found this way, and
            /// overloads sharing the name throw.
            /// </summary>
            static object Call(object o, string method, params object[] args)
            {
                return o.GetType().GetMethod(method, Private).Invoke(o, args);
            }

            /// <summary>
            /// The same lookup for a non-public field, cast to T.
            /// </summary>
            static T Field<T>(object o, string name)
            {
                return (T)o.GetType().GetField(name, Private).GetValue(o);
            }

            /// <summary>
            /// OnClick is protected; invoking it runs the Click handlers as a click would.
            /// </summary>
            static void Click(Control c)
            {
                typeof(Control).GetMethod("OnClick", Private).Invoke(c, new object[] { EventArgs.Empty });
            }

            // The lane's menu item handler; act answers the dialog it opens (found as the first visible TForm).
            // An exception while it is up, or a dialog not answered, fails.
            void Menu<TForm>(string handler, Action<TForm> act) where TForm : Form
            {
                // The handler is called with the lane window as sender and empty event args.
                Menu(() => Call(m_lane, handler, m_lane, EventArgs.Empty), act);
            }

            /// <summary>
            /// A WinForms timer is started before show, because show runs the dialog modally and
            /// returns only when it closes; the timer ticks on the same thread inside that modal
            /// loop. Each tick looks for a visible modal TForm. When one shows, the timer stops,
            /// act answers it, and the form is closed if it is still visible. After 100 empty
            /// ticks, about 20 seconds, a timeout is recorded and every modal form is closed so
            /// show can return. Errors raised through Application.ThreadException meanwhile are
            /// caught, and the first one is kept.
            /// </summary>
            void Menu<TForm>(Action show, Action<TForm> act) where TForm : Form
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
                        // Visible and Modal keep a hidden or modeless form of the type from being
                        // answered.
                        TForm form = Application.OpenForms.OfType<TForm>().FirstOrDefault(f_ => f_.Visible && f_.Modal);
                        if (form == null)
                        {
                            if (++ticks < 100) return;
                            failure = failure ?? new TimeoutException(typeof(TForm).Name + " did not open");
                            // Closing the modal forms lets show return instead of waiting on a
                            // dialog nobody answers.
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
                            // Only the first failure is kept, whether it came from the thread
                            // exception handler or from act.
                            failure = failure ?? x;
                        }
                        if (form.Visible) form.Close();
                    };
                    timer.Start();
                    // If show opens no modal form and returns at once, the timer is disposed
                    // without ticking, and the final check reports that TForm did not open.
                    show();
                }
                Application.ThreadException -= onError;
                // Wrapping the text keeps the original stack trace in the message the fact sees.
                if (failure != null) throw new Exception(failure.ToString());
                // Exceptions the default handler got during the dialog also fail the job, checked
                // after any thrown one.
                Failures();
                if (!answered) throw new Exception(typeof(TForm).Name + " did not open");
            }

            // An exception handed to the default handler fails the job.
            public void Failures()
            {
                // Only the first exception is thrown, but all are cleared, so one failure does not
                // carry into the next job.
                lock (m_handled)
                {
                    Exception failure = m_handled.FirstOrDefault();
                    m_handled.Clear();
                    if (failure != null) throw new Exception(failure.ToString());
                }
            }

            static void Press(Form form, string handler, PopupDialogLib.ControlButton button)
            {
                // Calls a dialog's control-buttons handler with the given button, as pressing OK
                // or Cancel on its button row.
                Call(form, handler, form, new PopupDialogLib.ControlButtonClickedEventArgs(button));
            }

            // The lane's file as saved.
            static LaneConfiguration Saved()
            {
                // A fresh LaneConfiguration loaded from the file shows what was saved, not the
                // in-memory instance the dialogs edit.
                var saved = new LaneConfiguration(Lane);
                Assert.True(saved.Load(Lane));
                return saved;
            }

            // Change Part Type: another walk-by part type, kept in the current part program.
            public string[] ChangePartType()
            {
                GroupPartTypeID before = InspectionManager.Instance()._CurrentPartProgram._ConfiguredPartType;
                GroupPartTypeID chosen = GroupPartTypeID.NotInitialized;
                Menu<FormChangePartType>("Event_tsmiChangePartType_Click", form =>
                {
                    ListBox list = Field<ListBox>(form, "m_list");
                    // Moves to the next part type, wrapping at the end: with two types, index 0
                    // goes to 1 and 1 goes to 0; no selection (-1) goes to 0.
                    list.SelectedIndex = (list.SelectedIndex + 1) % list.Items.Count;
                    chosen = ImageLib.WalkByBitmaps.GetSelectedPartType(list);
                    ((Button)form.Controls["btnOK"]).PerformClick();
                });
                // Answers whether the type changed, the type chosen and the part program's type
                // after OK. It also answers whether the lane's walk-by graphic now shows the group
                // count that LaneWalkByBitmaps holds.
                return new[] { (before != chosen).ToString(), chosen.ToString(), InspectionManager.Instance()._CurrentPartProgram._ConfiguredPartType.ToString(),
                    (Field<OverviewControlsLib.WalkByGraphic>(m_lane, "walkByGraphicLane1").NumberOfGroups == ImageLib.LaneWalkByBitmaps.NumberOfGroups).ToString() };
            }

            // Import/Export (from Manage Part Programs): "Jar" is exported to a folder, deleted, and imported back.
            public string[] ImportExportPartPrograms()
            {
                InspectionManager im = InspectionManager.Instance();
                // Jar must exist before the dialog lists it.
                im.CreatePart("Jar");
                string folder = Path.Combine(System.Environment.GetEnvironmentVariable("SELMERIX_BASEDRIVE"), "Export");
                Directory.CreateDirectory(folder);
                var found = new List<string>();
                Menu<frmManagePartPrograms>("Event_tsmiManagePartPrograms_Click", manage =>
                {
                    // The import/export dialog opens modally from Manage Part Programs, so a
                    // nested Menu answers it inside the outer one's act; each Menu runs its own
                    // timer and error hook.
                    Menu(() => Click(manage.Controls["btnImportExport"]), (FormImportExportPartPrograms form) =>
                    {
                        Field<PopupDialogLib.ucFolderSelector>(form, "ucFolderSelector")._CurrentDirectory = folder;
                        ListBox current = Field<ListBox>(form, "listBoxCurrentPartPrograms");
                        for (int i = 0; i < current.Items.Count; i++)
                            current.SetSelected(i, current.Items[i].ToString().Contains("Jar"));
                        Call(form, "Event_btnExportPP_ButtonPressed", form, EventArgs.Empty);
                        // found[0] is taken as Jar's exported file name, which the fact matches
                        // against (Jar)[number].PPP.
                        found.AddRange(Directory.GetFiles(folder).Select(Path.GetFileName));
                        // A store without Jar's file.
                        string store = GUIElementsLib.ProjectFileLocations.BuildPartProgramPath();
                        // Jar's file is deleted from the store, so the import must bring it back.
                        File.Delete(Path.Combine(store, found[0]));
                        ListBox disk = Field<ListBox>(form, "listBoxDiskPartPrograms");
                        for (int i = 0; i < disk.Items.Count; i++)
                            disk.SetSelected(i, true);
                        Call(form, "Event_btnImportPP_ButtonPressed", form, EventArgs.Empty);
                    });
                });
                // After both dialogs close: whether Jar's file is back in the store and whether
                // Jar is listed again.
                found.Add(File.Exists(Path.Combine(GUIElementsLib.ProjectFileLocations.BuildPartProgramPath(), found[0])).ToString());
                found.Add(im.ListPartProgramDescriptors().Any(p => p._Name == "Jar").ToString());
                return found.ToArray();
            }

            // Rejecting > Rejecter Enable/Disable: the sensor's rejecter off, told to the real-time side.
            public string[] RejecterEnable()
            {
                // Clears older commands so only this dialog's commands are counted.
                Sent();
                Menu<frmRejecterEnable>("Event_tsmiRejecterEnable_Click", form =>
                {
                    // The first sensor's rejecter box is unchecked before OK.
                    Field<PopupDialogLib.PTransCheckBoxV2[]>(form, "m_checkBoxSensor")[0].Checked = false;
                    Press(form, "Event_ucControlButtons_ButtonClicked", PopupDialogLib.ControlButton.OK);
                });
                return new[]
                {
                    LaneConfiguration.Instance().SensorConfiguration[0].DisableRejecter.ToString(),
                    Sent().Contains(Code(REMOTE_FACTORY_MSGS.REMOTECOMMANDS_CLASS_NEW, RemoteCommands.Commands.SetRejectorDisable)).ToString(),
                };
            }

            // Rejecting > Reject First Parts: on, for the first 20 parts, saved in the lane's file.
            public string[] RejectFirstParts()
            {
                Menu<frmRejectFirstPartsConfig>("Event_tsmiRejectFirstParts_Click", form =>
                {
                    Field<PopupDialogLib.PTransCheckBoxV2>(form, "chkEnableRejectFirstParts").Checked = true;
                    Field<PopupDialogLib.PNumericUpDownV2>(form, "numNumberOfParts").Value = 20;
                    Press(form, "Event_ucControlButtons_ButtonClicked", PopupDialogLib.ControlButton.OK);
                });
                // Read from the file after OK.
                LaneConfiguration saved = Saved();
                return new[] { saved.RejectFirstParts.ToString(), saved.NumberOfFirstPartsToReject.ToString() };
            }

            // The sensor view's part program tree: the current part program's sensor and its inspection (Label, taken out
            // again); and the nodes expected, the sensor as the part program names it.
            public string[] PartProgramTree()
            {
                // A Label rectangle region depending on the root is added to the first sensor
                // under a GUI edit lock, and taken out again after the tree is read.
                var label = new InspectionManagerLib.Regions.RectangleRegion { _InspectionName = "Label", _DependsOn = InspectionID.Root };
                SensorID sensor = SensorID.FromIndex(0);
                using (EditLock editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.GUI))
                    InspectionManager.Instance().AddInspection(editLock, sensor, label);
                Call(m_lane, "OpenSensorView", 0);
                // The texts of the tree's nodes in flat order.
                string[] nodes = Field<LidorSystems.IntegralUI.Lists.TreeView>(m_lane, "treeViewPartProgram").FlatNodes.Select(n => n.Text).ToArray();
                Call(m_lane, "ReturnFromSensorView");
                using (EditLock editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.GUI))
                    InspectionManager.Instance().DeleteInspection(editLock, sensor, label._UniqueID);
                Failures();
                // The fact compares the tree's joined texts with the part program's sensor name
                // followed by Label, so the tree must show exactly those two nodes in that order.
                return new[] { string.Join(",", nodes), InspectionManager.Instance()._CurrentPartProgram.GetSensorPart(sensor)._SensorName + ",Label" };
            }

            // The sensor view's tree: Edit on an inspection opens its editor; its threshold limit typed on the numpad
            // is set, a value past the limit refused, and OK saves it in the part program's file.
            public string[] InspectionEditor()
            {
                // A binary enhancement on the root is added for the editor and deleted at the end.
                var binary = new InspectionManagerLib.Enhancements.BinaryEnhancement(true, null) { _DependsOn = InspectionID.Root };
                SensorID sensor = SensorID.FromIndex(0);
                using (EditLock editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.GUI))
                    InspectionManager.Instance().AddInspection(editLock, sensor, binary);
                Call(m_lane, "OpenSensorView", 0);
                var tree = Field<LidorSystems.IntegralUI.Lists.TreeView>(m_lane, "treeViewPartProgram");
                // Single throws unless exactly one node shows the enhancement's display name.
                LidorSystems.IntegralUI.Lists.TreeNode node = tree.FlatNodes.Single(n => n.Text == binary.ObjectDisplayName);
                // A right click at a point inside the node, as in the other tree jobs; Edit then
                // opens the inspection editor, a FormRetroSpec.
                typeof(Control).GetMethod("OnMouseClick", Private).Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Right, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0) });
                var menu = Field<ContextMenuStrip>(TreeViewLib.PartTreeView.Instance(), "m_contextMenuInspection");
                menu.Close();
                menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Edit").PerformClick();

                // Single finds the one visible editor.
                var editor = Application.OpenForms.OfType<TreeViewLib.FormRetroSpec>().Single(f => f.Visible);
                var grid = Field<SmartPropertyGridExtendedLib.PropertyGrid>(editor, "m_grid");
                // Walks the grid's rows to the one named _BinaryFixedLevel and selects it, so the
                // editor's numpad acts on it.
                VisualHint.SmartPropertyGrid.PropertyEnumerator row = grid.FirstProperty;
                while (row.Property == null || row.Property.Name != "_BinaryFixedLevel") row.MoveNext();
                grid.SelectAndFocusProperty(row, true);
                var pad = Field<InspectionEditorLib.FormFloatingNumPad>(editor, "m_numPad");
                Control keys = pad.Controls.OfType<InspectionEditorLib.ButtonGrid>().Single();
                // Types 70 and applies it, then 300, which is past the limit and refused, so the
                // limit stays 70.
                foreach (string key in new[] { "Clear", "7", "0", "Apply", "Clear", "3", "0", "0", "Apply" })
                    Click(keys.Controls.Cast<Control>().Single(b => (string)b.Tag == key));
                string shown = binary._BinaryFixedLimit._Value.ToString();
                // OK saves the part program to its file.
                Click(Field<Button>(editor, "m_btnOK"));

                object read = new InspectionPartProgram();
                // Reads the current part program back into a fresh InspectionPartProgram, through
                // the PartPrograms section and Single Part Program. The file is the store's one
                // file whose name starts with the part program's name in brackets and ends in
                // .PPP; Single throws unless exactly one matches.
                PSerialization.FileElements.Document.declare(Directory.GetFiles(GUIElementsLib.ProjectFileLocations.BuildPartProgramPath(), "(" + InspectionManager.Instance()._CurrentPartProgram._PartProgramName + ")*.PPP").Single(), new Misc.Text.Message.Recorder())
                    .declareSectionType("PartPrograms").declareSingleSection("Single Part Program").deserialize(ref read, typeof(InspectionPartProgram), "Inspections", new Misc.Text.Message.Recorder());
                // The limit saved for the enhancement, found by its unique ID.
                string saved = ((InspectionManagerLib.Enhancements.BinaryEnhancement)((InspectionPartProgram)read).GetInspection(binary._UniqueID))._BinaryFixedLimit._Value.ToString();
                Call(m_lane, "ReturnFromSensorView");
                using (EditLock editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.GUI))
                    InspectionManager.Instance().DeleteInspection(editLock, sensor, binary._UniqueID);
                Failures();
                return new[] { shown, saved };
            }

            // Hardware Setup > Disable Sensor: the sensor's item disables it, then enables it again; each click asks for a
            // restart and is saved in the lane's file.
            public string[] SensorEnableMenu()
            {
                var menu = Field<ToolStripMenuItem>(m_lane, "tsmiSensorDisableMenu");
                // The menu's caption is kept first; the fact expects Disable Sensor.
                var saved = new List<string> { menu.Text };
                for (int i = 0; i < 2; i++)
                {
                    // The drop-down's opening handler fills its items before the first one is
                    // clicked.
                    Call(m_lane, "Event_tsmiSensorDisableMenu_DropDownOpening", menu, EventArgs.Empty);
                    // Clicking the sensor's item opens a message box; act leaves it alone and Menu
                    // closes it.
                    Menu(() => menu.DropDownItems[0].PerformClick(), (PopupDialogLib.PMessageBoxDlg box) => { });
                    // The saved Enabled after each click: False, then True.
                    saved.Add(Saved().SensorConfiguration[0].Enabled.ToString());
                }
                return saved.ToArray();
            }

            // Change Lane Name and Change Sensor Name: the names typed, saved in the lane's file.
            public string[] ChangeNames()
            {
                Menu<PopupDialogLib.FormEditNameV2>("Event_tsmiChangeLaneName_Click", form =>
                {
                    Field<TextBox>(form, "textBoxName").Text = "Line Z";
                    Call(form, "OnOK", form, EventArgs.Empty);
                });
                Menu<PopupDialogLib.FormEditNameV2>("Event_tsmiChangeSensorName_Click", form =>
                {
                    Field<TextBox>(form, "textBoxName").Text = "Side";
                    Call(form, "OnOK", form, EventArgs.Empty);
                });
                LaneConfiguration saved = Saved();
                return new[] { saved.Name, saved.SensorConfiguration[0].Name };
            }

            // Start Forced Reject opens the forced reject screen, whose Start sends the start; Stop Forced Reject
            // stops it and releases the screen's button.
            public string[] ForcedReject()
            {
                Sent();
                // Start Forced Reject opens its screen without a modal loop, so the handler is
                // called directly and the screen is fetched from the lane.
                Call(m_lane, "Event_tsmiStartForcedReject_Click", m_lane, EventArgs.Empty);
                Failures();
                frmForcedReject form = Field<frmForcedReject>(m_lane, "m_ForcedRejectForm");
                Assert.True(form.Visible);
                // Lets the screen's pending messages run before its button is pressed.
                Application.DoEvents();
                var start = Field<PopupDialogLib.PTransTextButtonV2>(form, "btnStartStop");
                // Pressing the Start/Stop button through _IsPressed sends the start, which is read
                // straight after.
                start._IsPressed = true;
                string[] started = Sent();
                // The fact expects both the start and the stop sent, and the button no longer
                // pressed.
                Call(m_lane, "Event_tsmiStopForcedReject_Click", m_lane, EventArgs.Empty);
                string[] stopped = Sent();
                Failures();
                return new[]
                {
                    started.Contains(Code(REMOTE_FACTORY_MSGS.REMOTECOMMANDS_CLASS_NEW, RemoteCommands.Commands.StartForcedReject)).ToString(),
                    stopped.Contains(Code(REMOTE_FACTORY_MSGS.REMOTECOMMANDS_CLASS_NEW, RemoteCommands.Commands.StopForcedReject)).ToString(),
                    start._IsPressed.ToString(),
                };
            }

            // Cost Per Part: the cost typed, kept in the part program and told to the statistics.
            public string[] CostPerPart()
            {
                Sent();
                Menu<FormCostPerPart>("Event_tsmiCostPerPart_Click", form =>
                {
                    // The cost is typed as 2.5; the invariant culture formats the kept value as
                    // 2.5.
                    Field<PopupDialogLib.ucValidatedNumberEntry>(form, "ucValidatedNumberEntry")._InputText = "2.5";
                    Call(form, "OnOK", form, EventArgs.Empty);
                });
                return new[]
                {
                    InspectionManager.Instance()._CurrentPartProgram._CostPerPart.ToString(System.Globalization.CultureInfo.InvariantCulture),
                    Sent().Contains(Code(REMOTE_FACTORY_MSGS.STATISTICSCOMMANDS_CLASS_NEW, StatisticsCommands.Commands.SetCostPerPart)).ToString(),
                };
            }

            // Part Notes: the notes typed, kept in the part program.
            public string[] PartNotes()
            {
                Menu<frmPartNotes>("Event_tsmiPartNotes_Click", form =>
                {
                    Field<TextBox>(form, "txtTheText").Text = "Handle with care";
                    // This form's OnOK takes no arguments.
                    Call(form, "OnOK");
                });
                return new[] { InspectionManager.Instance()._CurrentPartProgram._PartNotes };
            }

            // Machine Part Correlation: two machine parts, the second named, saved in the lane's file.
            public string[] MachinePartCorrelation()
            {
                Menu<frmMachinePartCorrelation>("Event_tsmiMachinePartCorrelation_Click", form =>
                {
                    Field<NumericUpDown>(form, "m_numCount").Value = 2;
                    Field<TextBox[]>(form, "m_txtNames")[1].Text = "Turret";
                    ((Button)form.Controls["btnOK"]).PerformClick();
                });
                LaneConfiguration saved = Saved();
                // Also answers the forced reject state, which the fact expects not to be
                // HardwareSetupChangeInProg after OK.
                return new[] { saved.NumberOfMachineParts.ToString(), saved.MachinePartName[1], CurrentForcedRejectState._State.ToString() };
            }

            // Image Display Configuration: OK keeps the heartbeat interval and tells the real-time side.
            public string[] ImageDisplayConfiguration()
            {
                Sent();
                int interval = 0;
                Menu<FormImageDisplayConfiguration>("Event_tsmiImageDisplayConfig_Click", form =>
                {
                    // The slider's value is read unchanged and compared with the interval that OK
                    // saved.
                    interval = (int)Field<PopupDialogLib.HorizontalNumericSlider>(form, "sliderHeartbeatInterval").Value;
                    Call(form, "OnOK", form, EventArgs.Empty);
                });
                return new[]
                {
                    (Saved().HeartbeatInterval == interval).ToString(),
                    Sent().Contains(Code(REMOTE_FACTORY_MSGS.IMAGECOMMANDS_CLASS_NEW, ImageCommands.Commands.SetHeartbeatInterval)).ToString(),
                };
            }

            // Chart Configuration: the currency chosen for the cost trend, saved in the lane's file.
            public string[] ChartConfiguration()
            {
                string chosen = null;
                Menu<frmChartConfiguration>("Event_tsmiChartConfiguration_Click", form =>
                {
                    ListBox units = Field<ListBox>(form, "listBoxCurrencyUnit");
                    // The last currency unit is chosen. With an empty list the index is -1,
                    // nothing is selected, chosen stays null, and the first result reports False.
                    units.SelectedIndex = units.Items.Count - 1;
                    chosen = (string)units.SelectedItem;
                    Call(form, "OnOK", form, EventArgs.Empty);
                });
                return new[] { (chosen != null).ToString(), (Saved().CostTrendLabel == chosen).ToString() };
            }

            // The Lane setup menu opens, and its Auto-Learn Configuration turns auto-learn on: saved and sent.
            public string[] AutoLearn()
            {
                // The Lane setup menu's opening handler runs first and its errors fail the job;
                // older commands are cleared only after it.
                Call(m_lane, "Event_tsmiLaneSetup_DropDownOpening", m_lane, EventArgs.Empty);
                Failures();
                Sent();
                var item = Field<ToolStripMenuItem>(m_lane, "tsmiAutoLearnConfiguration");
                // The item is clicked through ToolStripItem's protected OnClick, which raises its
                // Click event.
                Menu<FormAutoLearnConfiguration>(() => typeof(ToolStripItem).GetMethod("OnClick", Private).Invoke(item, new object[] { EventArgs.Empty }), form =>
                {
                    Field<PopupDialogLib.PTransCheckBoxV2>(form, "chkAutoLearnEnabled").Checked = true;
                    Press(form, "Event_ucControlButtons_ButtonClicked", PopupDialogLib.ControlButton.OK);
                });
                return new[]
                {
                    Saved().AutoLearnEnabled.ToString(),
                    Sent().Contains(Code(REMOTE_FACTORY_MSGS.REMOTECOMMANDS_CLASS_NEW, RemoteCommands.Commands.SetAutoLearnGlobalSettings)).ToString(),
                };
            }

            // Statistic Grid Configuration: the total parts column off, saved in the lane's file.
            public string[] StatisticsGridConfiguration()
            {
                Menu<FormStatisticsGridConfiguration>("Event_tsmiStatisticsGridConfiguration_Click", form =>
                {
                    Field<PopupDialogLib.PTransCheckBox>(form, "chkShowTotalParts").Checked = false;
                    Call(form, "OnOK", form, EventArgs.Empty);
                });
                return new[] { Saved().ShowTotalParts.ToString() };
            }

            // SmartCAL opens under the edit session.
            public string[] SmartCAL()
            {
                string title = null;
                // Setting DialogResult on the modal SmartCAL form closes it; its title is the
                // answer.
                Menu<frmSmartCAL>("Event_tsmiSmartCAL_Click", form => { title = form.Text; form.DialogResult = DialogResult.OK; });
                return new[] { title };
            }

            // Image Source > Simulated (answered Yes) disables every rejecter; From Sensor puts them back.
            public string[] ImageSource()
            {
                // The rejecter state before Simulated, which From Sensor must give back.
                bool before = LaneConfiguration.Instance().SensorConfiguration[0].DisableRejecter;
                Sent();
                Menu<PopupDialogLib.PMessageBoxDlg>("Event_tsmiImageSourceSimulated_Click", box => box.DialogResult = DialogResult.Yes);
                // The saved DisableRejecter and whether Simulated is checked, joined by a space;
                // the fact expects "True True".
                string simulated = Saved().SensorConfiguration[0].DisableRejecter + " " + Field<ToolStripMenuItem>(m_lane, "tsmi_ImageSource2_Simulated").Checked;
                bool told = Sent().Contains(Code(REMOTE_FACTORY_MSGS.REMOTECOMMANDS_CLASS_NEW, RemoteCommands.Commands.SetRejectorDisable));
                // From Sensor opens no dialog, so its handler is called directly.
                Call(m_lane, "Event_tsmiImageSourceFromSensor_Click", m_lane, EventArgs.Empty);
                Failures();
                return new[]
                {
                    simulated, told.ToString(),
                    (Saved().SensorConfiguration[0].DisableRejecter == before).ToString(),
                    Field<ToolStripMenuItem>(m_lane, "tsmi_ImageSource2_FromSensor").Checked.ToString(),
                };
            }

            // Simulated answered Yes twice, then From Sensor: the rejecter enabled before is enabled again.
            public string[] ImageSourceSimulatedTwice()
            {
                // The rejecter starts enabled in memory; after Simulated twice and From Sensor,
                // the fact expects the saved DisableRejecter to be False again.
                LaneConfiguration.Instance().SensorConfiguration[0].DisableRejecter = false;
                for (int i = 0; i < 2; i++)
                    Menu<PopupDialogLib.PMessageBoxDlg>("Event_tsmiImageSourceSimulated_Click", box => box.DialogResult = DialogResult.Yes);
                Call(m_lane, "Event_tsmiImageSourceFromSensor_Click", m_lane, EventArgs.Empty);
                Failures();
                return new[] { Saved().SensorConfiguration[0].DisableRejecter.ToString() };
            }

            // Skip Next Parts: on, for 12 parts, saved in the lane's file.
            public string[] SkipNextParts()
            {
                // Menu<Form> answers the first visible modal form of any type, since
                // frmSkipNextPartsConfig is internal.
                Menu<Form>("Event_tsmiSkipNextPartsConfig_Click", form =>  // frmSkipNextPartsConfig (internal)
                {
                    Field<CheckBox>(form, "chkActive").Checked = true;
                    Field<NumericUpDown>(form, "numParts").Value = 12;
                    ((Button)form.Controls["btnOK"]).PerformClick();
                });
                LaneConfiguration saved = Saved();
                return new[] { saved.SkipNextParts.ToString(), saved.NumberOfPartsToSkip.ToString() };
            }

            // Walk By Setup: the walk-by shows the groups of the part program's part type.
            public string[] WalkBy()
            {
                // Walk By Setup opens no dialog; the lane's walk-by graphic is compared with
                // LaneWalkByBitmaps' group count.
                Call(m_lane, "Event_tsmiWalkBy_Click", m_lane, EventArgs.Empty);
                Failures();
                return new[]
                {
                    Field<OverviewControlsLib.WalkByGraphic>(m_lane, "walkByGraphicLane1").NumberOfGroups.ToString(),
                    ImageLib.LaneWalkByBitmaps.NumberOfGroups.ToString(),
                };
            }

            // Select Inspections: OK keeps the trend chart's inspections in the sensor's part program.
            public string[] SelectInspections()
            {
                // Null first, so a non-null list afterwards shows that OK set it.
                InspectionManager.Instance()._CurrentPartProgram._SensorPartProgram[0]._TrendChartInspections = null;
                Menu<frmSelectInspectionsForCharts>("Event_tsmiSelectInspections_Click", form => Call(form, "OnOK", form, EventArgs.Empty));
                return new[] { (InspectionManager.Instance()._CurrentPartProgram._SensorPartProgram[0]._TrendChartInspections != null).ToString() };
            }

            // Clear All Defect Images: the lane's and the camera's defect images are cleared by the real-time side.
            public string[] ClearAllDefectImages()
            {
                Sent();
                Call(m_lane, "Event_tsmiClearAllDefectImages_Click", m_lane, EventArgs.Empty);
                Failures();
                // Both the clear-all and the clear-last-100 image commands are expected.
                string[] sent = Sent();
                return new[]
                {
                    sent.Contains(Code(REMOTE_FACTORY_MSGS.IMAGECOMMANDS_CLASS_NEW, ImageCommands.Commands.ClearAllDefectImages)).ToString(),
                    sent.Contains(Code(REMOTE_FACTORY_MSGS.IMAGECOMMANDS_CLASS_NEW, ImageCommands.Commands.ClearLast100Images)).ToString(),
                };
            }

            // Adjust Servo Setpoints: OK ends the offline trigger calibration that the screen runs.
            public string[] ServoSetpoints()
            {
                Sent();
                // This OnOK takes no arguments; the result is whether
                // StopOfflineTriggerCalibration was sent.
                Menu<FormAdjustServoSetpoints>("Event_tsmiAdjustServoSetpoints_Click", form => Call(form, "OnOK"));
                return new[] { Sent().Contains(Code(REMOTE_FACTORY_MSGS.REMOTECOMMANDS_CLASS_NEW, RemoteCommands.Commands.StopOfflineTriggerCalibration)).ToString() };
            }

            // The same with a second servo that has no name (it gets no entry and no setpoint).
            public string[] ServoSetpointsWithAnUnnamedServo()
            {
                // Adds a second servo with an empty name; NumberOfServos goes back to 1 in
                // finally, even when the job fails.
                LaneConfiguration.Instance().NumberOfServos = 2;
                LaneConfiguration.Instance().Servo[1].Name = "";
                try { return ServoSetpoints(); }
                finally { LaneConfiguration.Instance().NumberOfServos = 1; }
            }

            // Part Width Calibration: Calibrate starts the part tracker's part-width calibration, clicked again stops it;
            // each click's state (calibrating, caption) after it.
            public string[] PartWidthCalibration()
            {
                Sent();
                var states = new List<string>();
                Menu<frmPartWidthCalibration>("Event_tsmiPartWidthCalibration_Click", form =>
                {
                    var calibrate = Field<PopupDialogLib.PTransTextButtonV2>(form, "btnCalibrate");
                    for (int i = 0; i < 2; i++)
                    {
                        // Each click is recorded as m_isCalibrating and the button's caption: True
                        // Stop Calibration after the first, False Start Calibration after the
                        // second.
                        Click(calibrate);
                        states.Add(Field<bool>(form, "m_isCalibrating") + " " + calibrate.Text);
                    }
                    Press(form, "Event_ucControlButtons_ButtonClicked", PopupDialogLib.ControlButton.Cancel);
                });
                // The count of StartPartWidthCalibration commands received goes first; the fact
                // expects 2, one per click.
                states.Insert(0, Sent().Count(c => c == Code(REMOTE_FACTORY_MSGS.PARTTRACKERCOMMANDS_CLASS_NEW, PartTrackerCommands.Commands.StartPartWidthCalibration)).ToString());
                return states.ToArray();
            }

            // Select Measurements: its "under construction" box, then the measurements for the SPC charts.
            public string[] SelectMeasurements()
            {
                string shown = null;
                Menu<PopupDialogLib.PMessageBoxDlg>("Event_tsmiSelectMeasurements_Click", box =>
                {
                    // Menu's timer stops once the box is found, so this second timer answers the
                    // measurements dialog that follows the box. It checks every 200 ms and is
                    // disposed once it has answered.
                    var next = new System.Windows.Forms.Timer { Interval = 200 };
                    next.Tick += (s_, e_) =>
                    {
                        var form = Application.OpenForms.OfType<frmSelectMeasurementsForSPC>().FirstOrDefault(f_ => f_.Visible && f_.Modal);
                        if (form == null) return;
                        next.Dispose();
                        shown = form.GetType().Name;
                        Call(form, "OnOK", form, EventArgs.Empty);
                    };
                    next.Start();
                    box.DialogResult = DialogResult.OK;
                });
                return new[] { shown };
            }

            // Rejecting > Reject Missed Results, as the opened menu shows it: switched, saved, told to the sensors.
            public string[] RejectMissedResults()
            {
                // The Rejecting menu's opening handler sets the item's check mark, which is read
                // as before.
                Call(m_lane, "Event_tsmiRejecting_DropDownOpening", m_lane, EventArgs.Empty);
                Failures();
                var item = Field<ToolStripMenuItem>(m_lane, "tsmiRejectMissedResults");
                bool before = item.Checked;
                Sent();
                // Switching the item's Checked is the show step; it brings up a message box, which
                // is answered OK.
                Menu<PopupDialogLib.PMessageBoxDlg>(() => item.Checked = !before, box => box.DialogResult = DialogResult.OK);
                // The fact expects the saved value flipped and SetRejectMissedAcquisitions sent.
                return new[]
                {
                    (Saved().RejectMissedResults != before).ToString(),
                    Sent().Contains(Code(REMOTE_FACTORY_MSGS.REMOTECOMMANDS_CLASS_NEW, RemoteCommands.Commands.SetRejectMissedAcquisitions)).ToString(),
                };
            }

            // Basic and Advanced Edit Lighting and Image Analysis open for the lane's camera (LightingAndImageAnalysisTests does their jobs).
            public string[] LightingAndImageAnalysis()
            {
                var opened = new List<string>();
                Menu<FormEditLightSettings>("Event_tsmiBasicEditLighting_Click", form =>
                {
                    opened.Add(form.GetType().Name);
                    Call(form, "OnOK");
                });
                Menu<FormEditLightSettings>("Event_tsmiAdvancedEditLighting_Click", form =>
                {
                    // For the advanced editor, the form's mode flag is recorded.
                    opened.Add(Field<bool>(form, "m_isAdvancedMode") ? "advanced" : "basic");
                    Call(form, "OnOK");
                });
                Menu<frmImageAnalyis>("Event_tsmiImageAnalysis_Click", form => { opened.Add(form.GetType().Name); form.Close(); });
                return opened.ToArray();
            }

            // Basic and Advanced Edit Lighting: the ring's first zone set to 37 on the keypad; the zone's intensity then.
            public string[] LightingZoneByKeypad()
            {
                var set = new List<string>();
                foreach (string editor in new[] { "Event_tsmiBasicEditLighting_Click", "Event_tsmiAdvancedEditLighting_Click" })
                    Menu<FormEditLightSettings>(editor, form =>
                    {
                        // Clicks the first lighting array's button, marks its first zone slider
                        // selected, types 37 and presses Enter on the keypad.
                        Call(form, "Event_btnLightingArray_Click", Field<PopupDialogLib.PTransTextButtonV2[]>(form, "m_btnsLightingArrays")[0], EventArgs.Empty);
                        Field<PopupDialogLib.ChromaPulseVSlider[]>(form, "m_cpVSlidersZone")[0]._ShowSelected = true;
                        Field<PopupDialogLib.ucValidatedNumberEntry>(form, "ucValidatedNumberEntry")._InputText = "37";
                        Field<PopupDialogLib.KeypadControl>(form, "keypad").PressKey(PopupDialogLib.KeypadKey.Enter);
                        // The first intensity entry of the first array after Enter, expected to be
                        // 37 in both editors; Cancel then leaves.
                        set.Add(Field<ChromaPulseLib.LightingIntensities[]>(form, "m_currentIntensities")[0][0, 0].ToString());
                        Call(form, "OnCancel");
                    });
                return set.ToArray();
            }

            // OPTISPEC Configuration: the computer that runs OPTISPEC for the lane, saved in the lane's file.
            public string[] OPTISPEC()
            {
                Menu<PopupDialogLib.FormEditNameV2>("Event_tsmiOPTISPECConfiguration_Click", form =>
                {
                    Field<TextBox>(form, "textBoxName").Text = "OPTI-PC";
                    Call(form, "OnOK", form, EventArgs.Empty);
                });
                return new[] { Saved().OPTISPECNode };
            }

            // Manage Part Programs: "Lid" is renamed "Cap", then deleted.
            public string[] RenameAndDeletePartProgram()
            {
                InspectionManager im = InspectionManager.Instance();
                im.CreatePart("Lid");
                var names = new List<string>();
                Menu<frmManagePartPrograms>("Event_tsmiManagePartPrograms_Click", form =>
                {
                    ListBox list = Field<ListBox>(form, "m_list");
                    // FindIndex gives -1 when Lid isn't listed, which leaves nothing selected.
                    list.SelectedIndex = list.Items.Cast<PartProgramDescriptor>().ToList().FindIndex(p => p._Name == "Lid");
                    Field<TextBox>(form, "m_txtName").Text = "Cap";
                    Click(form.Controls["btnRename"]);
                    // Only the names Lid and Cap are kept: Cap is expected after the rename, an
                    // empty string after the delete.
                    names.Add(string.Join(",", im.ListPartProgramDescriptors().Select(p => p._Name).Where(n => n == "Lid" || n == "Cap")));
                    list.SelectedIndex = list.Items.Cast<PartProgramDescriptor>().ToList().FindIndex(p => p._Name == "Cap");
                    Click(form.Controls["btnDelete"]);
                    names.Add(string.Join(",", im.ListPartProgramDescriptors().Select(p => p._Name).Where(n => n == "Lid" || n == "Cap")));
                });
                return names.ToArray();
            }

            // Manage Part Programs: "Bottle" is copied to "Can", Can is selected to run and the real-time side
            // is told its ID.
            public string[] ManagePartPrograms()
            {
                // Bottle is copied to Can, then Can is selected to run.
                InspectionManager im = InspectionManager.Instance();
                Sent();
                Menu<frmManagePartPrograms>("Event_tsmiManagePartPrograms_Click", form =>
                {
                    ListBox list = Field<ListBox>(form, "m_list");
                    list.SelectedIndex = list.Items.Cast<PartProgramDescriptor>().ToList().FindIndex(p => p._Name == "Bottle");
                    Field<TextBox>(form, "m_txtName").Text = "Can";
                    Click(form.Controls["btnCopy"]);
                    Click(form.Controls["btnSelect"]);
                });
                // The result: all part program names, the current one, the lane's last part
                // program, and whether SetPartProgramID was sent.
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

        /// <summary>
        /// The fixture's lane process, shared by every fact.
        /// </summary>
        readonly LaneProcess m_lane;

        public PartAndLaneSetupTests(LaneProcess lane) { m_lane = lane; }

        [Fact]
        public void ManagePartPrograms_CopiesAndSelectsAPartProgram()
        {
            string[] r = m_lane.Ask("ManagePartPrograms");
            // Only Bottle and Can are listed; Can runs, is the lane's last part program, and its
            // ID was sent.
            Assert.Equal(new[] { "Bottle,Can", "Can", "Can", "True" }, r);
        }
            [Fact]
        public void ChangePartType_KeepsTheChosenTypeInThePartProgram()
        {
            string[] r = m_lane.Ask("ChangePartType");
            // The type changed, was kept in the part program, and the walk-by agrees.
            Assert.Equal("True", r[0]);
            Assert.Equal(r[1], r[2]);
            Assert.Equal("True", r[3]);
        }

        [Fact]
        public void ImportExportPartPrograms_ExportsAndImportsBack()
        {
            string[] r = m_lane.Ask("ImportExportPartPrograms");
            // The exported file is named (Jar), a number in brackets, then .PPP.
            Assert.Matches(@"^\(Jar\)\[\d+\]\.PPP$", r[0]);
            Assert.Equal(new[] { "True", "True" }, r.Skip(1));
        }

        [Fact]
        public void RejecterEnable_DisablesTheSensorsRejecter()
        {
            Assert.Equal(new[] { "True", "True" }, m_lane.Ask("RejecterEnable"));
        }

        [Fact]
        public void RejectFirstParts_IsSaved()
        {
            Assert.Equal(new[] { "True", "20" }, m_lane.Ask("RejectFirstParts"));
        }

        [Fact]
        public void PartProgramTree_ShowsTheSensorAndItsInspections()
        {
            string[] r = m_lane.Ask("PartProgramTree");
            // The tree shows the sensor and Label as the part program names them.
            Assert.Equal(r[1], r[0]);
        }

        [Fact]
        public void InspectionEditor_SetsALimitWithinItsRangeAndSavesIt()
        {
            // 70 is shown and saved; 300 is refused.
            Assert.Equal(new[] { "70", "70" }, m_lane.Ask("InspectionEditor"));
        }

        [Fact]
        public void SensorEnableMenu_DisablesAndEnablesTheSensor()
        {
            Assert.Equal(new[] { "Disable Sensor", "False", "True" }, m_lane.Ask("SensorEnableMenu"));
        }

        [Fact]
        public void LaneAndSensorNames_AreSaved()
        {
            Assert.Equal(new[] { "Line Z", "Side" }, m_lane.Ask("ChangeNames"));
        }

        [Fact]
        public void ForcedReject_StartsAndStops()
        {
            Assert.Equal(new[] { "True", "True", "False" }, m_lane.Ask("ForcedReject"));
        }
            [Fact]
        public void CostPerPart_IsKeptAndSentToTheStatistics()
        {
            Assert.Equal(new[] { "2.5", "True" }, m_lane.Ask("CostPerPart"));
        }

        [Fact]
        public void PartNotes_AreKept()
        {
            Assert.Equal(new[] { "Handle with care" }, m_lane.Ask("PartNotes"));
        }

        [Fact]
        public void MachinePartCorrelation_IsSaved()
        {
            string[] r = m_lane.Ask("MachinePartCorrelation");
            Assert.Equal(new[] { "2", "Turret" }, r.Take(2));
            Assert.NotEqual(ForcedRejectState.HardwareSetupChangeInProg.ToString(), r[2]);
        }

        [Fact]
        public void ImageDisplayConfiguration_IsSavedAndSent()
        {
            Assert.Equal(new[] { "True", "True" }, m_lane.Ask("ImageDisplayConfiguration"));
        }

        [Fact]
        public void ChartConfiguration_IsSaved()
        {
            Assert.Equal(new[] { "True", "True" }, m_lane.Ask("ChartConfiguration"));
        }
            [Fact]
        public void AutoLearn_MenuOpensItsConfigurationWhichIsSavedAndSent()
        {
            Assert.Equal(new[] { "True", "True" }, m_lane.Ask("AutoLearn"));
        }

        [Fact]
        public void StatisticsGridConfiguration_IsSaved()
        {
            Assert.Equal(new[] { "False" }, m_lane.Ask("StatisticsGridConfiguration"));
        }

        [Fact]
        public void SmartCAL_Opens()
        {
            Assert.Equal(new[] { "SmartCAL" }, m_lane.Ask("SmartCAL"));
        }
            [Fact]
        public void ImageSource_SimulatedDisablesTheRejectersAndFromSensorRestoresThem()
        {
            // The rejecter is saved as disabled with Simulated checked and the change is sent;
            // From Sensor then restores it and is checked.
            Assert.Equal(new[] { "True True", "True", "True", "True" }, m_lane.Ask("ImageSource"));
        }

        [Fact]
        public void ImageSource_SimulatedTwiceStillRestoresTheRejecters()
        {
            Assert.Equal(new[] { "False" }, m_lane.Ask("ImageSourceSimulatedTwice"));
        }

        [Fact]
        public void SkipNextParts_IsSaved()
        {
            Assert.Equal(new[] { "True", "12" }, m_lane.Ask("SkipNextParts"));
        }

        [Fact]
        public void WalkBy_ShowsThePartTypesGroups()
        {
            string[] r = m_lane.Ask("WalkBy");
            Assert.Equal(r[1], r[0]);
        }

        [Fact]
        public void SelectInspections_KeepsTheTrendChartsInspections()
        {
            Assert.Equal(new[] { "True" }, m_lane.Ask("SelectInspections"));
        }
            [Fact]
        public void ClearAllDefectImages_ClearsThemInTheRealTimeProcess()
        {
            Assert.Equal(new[] { "True", "True" }, m_lane.Ask("ClearAllDefectImages"));
        }

        [Fact]
        public void ServoSetpoints_OkEndsTheOfflineCalibration()
        {
            Assert.Equal(new[] { "True" }, m_lane.Ask("ServoSetpoints"));
        }

        [Fact]
        public void ServoSetpoints_OkSkipsAServoWithoutName()
        {
            Assert.Equal(new[] { "True" }, m_lane.Ask("ServoSetpointsWithAnUnnamedServo"));
        }

        [Fact]
        public void PartWidthCalibration_StartsAndStops()
        {
            // Two starts are sent; the form is calibrating after the first click and not after the
            // second.
            Assert.Equal(new[] { "2", "True Stop Calibration", "False Start Calibration" }, m_lane.Ask("PartWidthCalibration"));
        }

        [Fact]
        public void SelectMeasurements_Opens()
        {
            Assert.Equal(new[] { "frmSelectMeasurementsForSPC" }, m_lane.Ask("SelectMeasurements"));
        }
            [Fact]
        public void RejectMissedResults_IsSwitchedSavedAndSent()
        {
            Assert.Equal(new[] { "True", "True" }, m_lane.Ask("RejectMissedResults"));
        }
            [Fact]
        public void LightingAndImageAnalysis_OpenFromTheMenu()
        {
            Assert.Equal(new[] { "FormEditLightSettings", "advanced", "frmImageAnalyis" }, m_lane.Ask("LightingAndImageAnalysis"));
        }

        [Fact]
        public void EditLighting_TheKeypadSetsTheSelectedZone()
        {
            Assert.Equal(new[] { "37", "37" }, m_lane.Ask("LightingZoneByKeypad"));
        }
            [Fact]
        public void OPTISPECNode_IsSaved()
        {
            Assert.Equal(new[] { "OPTI-PC" }, m_lane.Ask("OPTISPEC"));
        }
            [Fact]
        public void ManagePartPrograms_RenamesAndDeletesAPartProgram()
        {
            // Cap after the rename, nothing after the delete.
            Assert.Equal(new[] { "Cap", "" }, m_lane.Ask("RenameAndDeletePartProgram"));
        }
    }
}
