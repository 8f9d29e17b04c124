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
    public partial class HardwareAndMassSetupTests : IClassFixture<HardwareAndMassSetupTests.LaneDomain>
    {
        public sealed class LaneDomain : SceneDomain<Scene> { }

        // Lives in the lane's domain: the real-time side on 127.0.0.1:6000+2*lane (answers 0, hands
        // data back as it came or as a reply set here, and logs "object code param1 param2").
        public sealed partial class Scene : MarshalByRefObject, IScene
        {
            const int Lane = 87;
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
            readonly MCMessenger m_rt = new MCMessenger();
            readonly MCSocketTransport m_server;
            readonly Thread m_dispatcher;
            volatile bool m_stop;
            readonly List<string> m_log = new List<string>();
            readonly Dictionary<string, Func<byte[]>> m_replies = new Dictionary<string, Func<byte[]>>();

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
                        Func<byte[]> reply;
                        lock (m_log)
                        {
                            byte[] d = e.Message.Data;
                            m_log.Add(key + " " + e.Message.Param1 + " " + e.Message.Param2 + (d != null && d.Length >= 4 ? " " + BitConverter.ToInt32(d, 0) : ""));
                            m_replies.TryGetValue(key, out reply);
                        }
                        byte[] data = reply?.Invoke();
                        if (data != null) { e.Message.Data = data; e.Message.DataSize = data.Length; }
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
                var config = new LaneConfiguration(Lane) { NumberOfSensors = 2, NumberOfMachineParts = 1, NumberOfRejecters = 1, RejecterDelay1 = 320 };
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

            void Reply(REMOTE_FACTORY_MSGS o, int code, byte[] data) { Reply(o, code, () => data); }
            // A reply made as each command comes.
            void Reply(REMOTE_FACTORY_MSGS o, int code, Func<byte[]> data) { lock (m_log) m_replies[o + " " + code] = data; }

            // InputOutputStates: outputs, board temperature 0, time stamp 1, inputs.
            static byte[] Inputs(uint outputs, uint inputs)
            {
                var states = new byte[22];
                BitConverter.GetBytes(outputs).CopyTo(states, 0);
                states[6] = 1;
                BitConverter.GetBytes(inputs).CopyTo(states, 10);
                return states;
            }

            // Runs OK up to the lane file's save, which only a process named Lane_GUI may do.
            static bool SaveRefused(object form)
            {
                try { Call(form, "OnOK"); }
                catch (TargetInvocationException x) when (x.InnerException is InvalidOperationException && x.InnerException.Message.Contains("not allowed to save")) { return true; }
                return false;
            }

            static object Call(object o, string method, params object[] args)
            {
                return o.GetType().GetMethod(method, Private).Invoke(o, args);
            }

            static T Field<T>(object o, string name)
            {
                for (Type t = o.GetType(); t != null; t = t.BaseType)
                {
                    FieldInfo f = t.GetField(name, Private | BindingFlags.Public);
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

            static string PT(PartTrackerCommands.Commands code) { return REMOTE_FACTORY_MSGS.PARTTRACKERCOMMANDS_CLASS_NEW + " " + (int)code + " "; }
            static string RC(RemoteCommands.Commands code) { return REMOTE_FACTORY_MSGS.REMOTECOMMANDS_CLASS_NEW + " " + (int)code + " "; }

            // An input on shows on its LED; a rejecter's LED switches its output; closing puts the
            // outputs back.
            public string IODiagnostics()
            {
                using (var form = new frmIODiagnostics())
                {
                    Open(form);
                    Reply(REMOTE_FACTORY_MSGS.PARTTRACKERCOMMANDS_CLASS_NEW, (int)PartTrackerCommands.Commands.GetInputs, Inputs(0, 1u << 3));
                    Call(form, "Event_timerInputs_Tick", null, EventArgs.Empty);
                    bool inputOn = Field<PopupDialogLib.LED[]>(form, "_InputLED")[3].IsOn;
                    Reply(REMOTE_FACTORY_MSGS.PARTTRACKERCOMMANDS_CLASS_NEW, (int)PartTrackerCommands.Commands.GetInputs, Inputs(0, 0));
                    Sent();
                    Call(form, "Event_sensorsRejecters_CheckedChanged", Field<PopupDialogLib.LED[]>(form, "_OutputLED")[16], EventArgs.Empty);
                    Call(form, "Event_ucControlButtons_ButtonClicked", form, new PopupDialogLib.ControlButtonClickedEventArgs(PopupDialogLib.ControlButton.Close));
                    return inputOn + " " + string.Join(",", Sent().Where(m => m.StartsWith(PT(PartTrackerCommands.Commands.SetOutputs))).Select(m => m.Split(' ')[2]));
                }
            }

            // The part present delay goes to the tracker as it changes; OK keeps it in the lane's configuration.
            public string PartPresentDelay()
            {
                using (var form = new frmPartPresentDelayCalibration(0))
                {
                    Open(form);
                    Sent();
                    Field<PopupDialogLib.PNumericUpDownV2>(form, "numPPD").Value = 1234;
                    string sent = Sent().Last(m => m.StartsWith(PT(PartTrackerCommands.Commands.SetPartPresentDelays)));
                    return sent.Split(' ')[4] + " " + SaveRefused(form) + " " + LaneConfiguration.Instance().SensorConfiguration[0].PartPresentDelay;
                }
            }

            // Part Present Delay, 250 saved: 400 typed (4, 40, 400) is taken on Enter as one change, sent once; Undo gives 250 back;
            // 420 typed and a click on OK (greyed until the box is left) is saved.
            public string PartPresentDelayTyped()
            {
                LaneConfiguration.Instance().SensorConfiguration[0].PartPresentDelay = 250;
                using (var form = new frmPartPresentDelayCalibration(0))
                {
                    Open(form);
                    Sent();
                    var number = Field<PopupDialogLib.PNumericUpDownV2>(form, "numPPD");
                    TextBox box = number.Controls.OfType<PopupDialogLib.ucValidatedNumberEntry>().Single().GetTextInputBox();
                    foreach (string typed in new[] { "4", "40", "400" })
                        box.Text = typed;
                    typeof(TextBox).GetMethod("OnKeyDown", Private).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
                    string shown = number.Value + " " + Sent().Count(m => m.StartsWith(PT(PartTrackerCommands.Commands.SetPartPresentDelays)));
                    Call(form, "Event_ucControlButtons_ButtonClicked", form, new PopupDialogLib.ControlButtonClickedEventArgs(PopupDialogLib.ControlButton.Undo));
                    shown += " " + number.Value;
                    // 420 typed, then a press on the greyed OK: the box loses the focus (420 taken, OK pressable) and the release on OK is OK's click.
                    form.Show();
                    Application.DoEvents();
                    box.Text = "420";
                    typeof(Control).GetMethod("OnLostFocus", Private).Invoke(box, new object[] { EventArgs.Empty });
                    var strip = Field<PopupDialogLib.ucTransControlButtonStrip>(form, "ucControlButtons");
                    Cursor.Position = strip.Controls.OfType<PopupDialogLib.PTransOKButton>().Single().PointToScreen(new System.Drawing.Point(5, 5));
                    typeof(Control).GetMethod("OnMouseUp", Private).Invoke(strip, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                    return shown + " " + LaneConfiguration.Instance().SensorConfiguration[0].PartPresentDelay;
                }
            }

            // A mass sensor's delay is its own: the camera's goes to the tracker and stays as it was, OK keeps the mass sensor's.
            public string MassPartPresentDelay()
            {
                int camera = LaneConfiguration.Instance().SensorConfiguration[0].PartPresentDelay;
                using (var form = new frmPartPresentDelayCalibration(1))
                {
                    Open(form);
                    Sent();
                    Field<PopupDialogLib.PNumericUpDownV2>(form, "numPPD").Value = 420;
                    string sent = Sent().Last(m => m.StartsWith(PT(PartTrackerCommands.Commands.SetPartPresentDelays)));
                    int sentCamera = int.Parse(sent.Split(' ')[4]) - InspectionManager.Instance()._CurrentPartProgram._PartWidth / 2;
                    return (sentCamera == camera) + " " + SaveRefused(form) + " " + (LaneConfiguration.Instance().SensorConfiguration[0].PartPresentDelay == camera)
                        + " " + LaneConfiguration.Instance().SensorConfiguration[1].PartPresentDelay;
                }
            }

            // Gate based: the confirm sensor 500 ticks after part detect and the reject delay 320 give
            // a reject confirm delay of 180, kept for the rejecter.
            public string RejectConfirm()
            {
                var board = new byte[10];
                BitConverter.GetBytes((ushort)1).CopyTo(board, 0);
                BitConverter.GetBytes((ushort)500).CopyTo(board, 2);
                Reply(REMOTE_FACTORY_MSGS.PARTTRACKERCOMMANDS_CLASS_NEW, (int)PartTrackerCommands.Commands.GetConfiguration, board);
                try
                {
                    using (var form = new frmRejectConfirmAdvanced(0))
                    {
                        Open(form);
                        Sent();
                        Call(form, "ProcessStartCalibrationButton", true, false);
                        AnswerBoxes(() => Call(form, "ProcessStartCalibrationButton", false, false), DialogResult.OK);
                        string[] sent = Sent();
                        return sent.Count(m => m.StartsWith(RC(RemoteCommands.Commands.StartRejectConfirmCalibration))) + " "
                            + sent.Count(m => m.StartsWith(RC(RemoteCommands.Commands.StopRejectConfirmCalibration))) + " "
                            + Field<PopupDialogLib.PNumericUpDownV2>(form, "numRejectConfirmDelay").Value + " " + LaneConfiguration.Instance().GetRejectorConfirmDelay(0);
                    }
                }
                finally
                {
                    Reply(REMOTE_FACTORY_MSGS.PARTTRACKERCOMMANDS_CLASS_NEW, (int)PartTrackerCommands.Commands.GetConfiguration, new byte[10]);
                }
            }

            // Calibration started, then the dialog's Cancel: the tracker is told to stop it, as OK does.
            public int RejectConfirmCancelled()
            {
                using (var form = new frmRejectConfirmAdvanced(0))
                {
                    Open(form);
                    Call(form, "ProcessStartCalibrationButton", true, false);
                    Sent();
                    // (its question whether to keep the changed settings answered No: it then puts back and saves the lane's file, which only Lane_GUI may)
                    try { AnswerBoxes(() => Call(form, "OnCancel"), DialogResult.No); }
                    catch (TargetInvocationException x) when (x.InnerException.Message.Contains("not allowed to save")) { }
                    return Sent().Count(m => m.StartsWith(RC(RemoteCommands.Commands.StopRejectConfirmCalibration)));
                }
            }

            // Enabled with 5 parts added: OK configures the tracker's correlation testing and keeps
            // the settings for the next start.
            public string PartTrackerSimulation()
            {
                using (var form = new FormPartTrackerTesting())
                {
                    Open(form);
                    Sent();
                    Type mode = typeof(FormPartTrackerTesting).GetNestedType("EnabledMode", BindingFlags.NonPublic);
                    Field<ComboBox>(form, "cmbEnabled").SelectedItem = Enum.Parse(mode, "Enabled");
                    Field<PopupDialogLib.PNumericUpDownV2>(form, "udAddingParts").Value = 5;
                    Call(form, "OnOK");
                    string file = (string)typeof(FormPartTrackerTesting).GetProperty("LastSettingsFile", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null, null);
                    return Sent().Count(m => m.StartsWith(PT(PartTrackerCommands.Commands.ConfigureCorrelationTesting))) + " " + File.ReadAllText(file).Contains("Enabled");
                }
            }

            // The "N=" box (51x43): its largest number fits its text box in the designer's font, the up button
            // stands over the down one inside the box at the right of the number, and a press on the up button raises N.
            public string PartTrackerSimulationNBox()
            {
                using (var form = new FormPartTrackerTesting())
                {
                    Open(form);
                    var box = Field<PopupDialogLib.PNumericUpDownV2>(form, "udAddingParts");
                    Control entry = Field<Control>(box, "m_entry"), up = Field<Control>(box, "m_btnUp"), down = Field<Control>(box, "m_btnDown");
                    decimal n = box.Value;
                    typeof(Control).GetMethod("OnMouseDown", Private).Invoke(up, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                    typeof(Control).GetMethod("OnMouseUp", Private).Invoke(up, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                    return (TextRenderer.MeasureText(box.MaxValue.ToString(), box.Font).Width <= entry.ClientSize.Width) + " "
                        + (box.ClientRectangle.Contains(up.Bounds) && box.ClientRectangle.Contains(down.Bounds)) + " "
                        + (up.Bottom <= down.Top && up.Left == down.Left && up.Left >= entry.Right) + " " + (box.Value - n);
                }
            }

            // On a lane of two machine parts (four correlation values each) MP2's slider is made as MP1's:
            // least value 1, gap 60 and track as long; a value set on MP2 and OK is there when reopened.
            public string PartTrackerSimulationTwoParts()
            {
                var config = LaneConfiguration.Instance();
                config.NumberOfMachineParts = 2;
                for (int i = 1; i <= 4; i++) { config._MPCorrelationMapping[0].SetNameForIndex(i, "C" + i); config._MPCorrelationMapping[1].SetNameForIndex(i, "C" + i); }
                try
                {
                    string shown;
                    using (var form = new FormPartTrackerTesting())
                    {
                        Open(form);
                        var sliders = Field<PopupDialogLib.ucHSlider[]>(form, "m_slidersInjectZero");
                        shown = sliders[1].MinValue + " " + sliders[1]._SliderToUpDownGap + " " + (Field<Control>(sliders[1], "m_track").Width == Field<Control>(sliders[0], "m_track").Width);
                        sliders[1].Value = 3;
                        Call(form, "OnOK");
                    }
                    using (var form = new FormPartTrackerTesting())
                        return shown + " " + Field<PopupDialogLib.ucHSlider[]>(form, "m_slidersInjectZero")[1].Value;
                }
                finally { config.NumberOfMachineParts = 1; config._MPCorrelationMapping[0].Clear(); config._MPCorrelationMapping[1].Clear(); }
            }

            // OK keeps an explicit threshold in the lane's configuration.
            public string MissedPackets()
            {
                using (var form = new frmMissedPacketsException())
                {
                    Open(form);
                    Sent();
                    Type mode = typeof(frmMissedPacketsException).GetNestedType("Mode", BindingFlags.NonPublic);
                    Field<ComboBox>(form, "cmbMode").SelectedItem = Enum.Parse(mode, "Explicit");
                    Field<PopupDialogLib.PNumericUpDownV2>(form, "numExceptionThreshold").Value = 77;
                    return SaveRefused(form) + " " + LaneConfiguration.Instance().MissedPacketsThresholdExplicit + " " + LaneConfiguration.Instance().MissedPacketsThreshold;
                }
            }

            // Snap asks the real-time side for one offline image of the sensor.
            public string OfflineImaging()
            {
                using (var form = new frmOfflineImaging(0))
                {
                    Open(form);
                    Sent();
                    Button snap = form.Controls.OfType<Button>().First(b => b.Name == "btnSnap");
                    typeof(Control).GetMethod("OnClick", Private).Invoke(snap, new object[] { EventArgs.Empty });
                    return string.Join(",", Sent().Select(m => string.Join(" ", m.Split(' ').Take(3))));
                }
            }

            // Switching a scale of 0.1 inch per pixel to mm makes it 2.54 mm per pixel, shown in mm; OK keeps it,
            // and the screen opens on it again.
            public string CameraCalibration()
            {
                InspectionManager.Instance().SetSensorCalibration(InspectionUpdateCommands.CalibrationUnits.Inches, 0.1, 10, SensorID.FromIndex(0));
                string shown;
                using (var form = new FormCameraCalibration(0))
                {
                    Open(form);
                    Field<ComboBox>(form, "cmbCalibrationUnits").SelectedIndex = 2;   // mm
                    shown = Field<ComboBox>(form, "cmbCalibrationUnits").Text + " " + Field<Control>(form, "lblScaleValue").Text;
                    Call(form, "OnOK", form, EventArgs.Empty);
                }
                InspectionUpdateCommands.CalibrationUnits units; double scale, distance;
                InspectionManager.Instance().GetSensorCalibration(out units, out scale, out distance, SensorID.FromIndex(0), true);
                using (var form = new FormCameraCalibration(0))
                    return units + " " + scale.ToString("0.00") + ", " + shown + ", " + Field<ComboBox>(form, "cmbCalibrationUnits").Text;
            }

            // The mass sensor's next readings: one part whose bottle reading is nt of its backlight's.
            void MassReadings(double nt)
            {
                var ints = Enumerable.Repeat(-1, 600).ToArray();
                ints[0] = (int)(nt * 1000);
                ints[100] = 1000;
                Reply(REMOTE_FACTORY_MSGS.INSPECTIONEDITCOMMANDS_CLASS_NEW, (int)InspectionEditCommands.Commands.GetMassResultsAndReset, ints.SelectMany(BitConverter.GetBytes).ToArray());
            }

            // From the menu, no readings first; then the four standards: OK writes the table to the
            // sensor's memory and to the cache that the sensor's calibration is read from; the
            // standards' plot follows.
            public string MassCalibration()
            {
                // The mass sensor's lighting: its low frequency board's RP channel in use, IR 50.
                ChromaPulseLib.LightingIntensities lighting = InspectionManager.Instance()._CurrentPartProgram._SensorPartProgram[1]._LightingIntensities;
                lighting[0, 0] = 50;
                lighting[1, 0] = 1;
                Sent();
                bool noReadings = true, plotted = false;
                Answer<frmMassCalibrationWizard>(() =>
                    Answer<frmPlotStandards>(() =>
                    {
                        Menu("Event_tsmiMassSensorCalibration_Click", 1);
                    }, plot => { plotted = true; plot.DialogResult = DialogResult.OK; }),
                    form =>
                    {
                        MassReadings(0);
                        noReadings = form.Measure();
                        foreach (double nt in new[] { 0.25, 0.45, 0.6, 0.9 })
                        {
                            MassReadings(nt);
                            form.Measure();
                        }
                        typeof(Button).GetMethod("OnClick", Private).Invoke(Field<Button>(form, "m_ok"), new object[] { EventArgs.Empty });
                    });
                string[] sent = Sent();
                var msc = new MassSensorCalibration();
                new MassCommands().GetMassSensorCalibrationDataFromCache(1, ref msc);
                return noReadings + " " + sent.Count(m => m.StartsWith(RC(RemoteCommands.Commands.StartMassCalibrationMode))) + " "
                    + (sent.Count(m => m.StartsWith(RC(RemoteCommands.Commands.MassNVRam))) > 0) + " " + plotted + " "
                    + string.Join(",", Enumerable.Range(1, 4).Select(i => msc.xNTtoCalibrated[i] + ":" + Math.Round(msc.yNTtoCalibrated[i], 2)));
            }

            // Against that calibration: the standards read as calibrated pass, one 20 % off fails.
            public string MassValidation(double[] nts)
            {
                using (var form = new frmMassValidationWizard(null, 1))
                {
                    Open(form);
                    foreach (double nt in nts)
                    {
                        MassReadings(nt);
                        form.Measure();
                    }
                    return Field<Label>(form, "m_text").Text.Split('\n').Last();
                }
            }

            // Clearing the alarms by an input: OK sends the extended I/O set-up to the tracker and
            // keeps its bit in the lane's configuration.
            public string ExtendedIO()
            {
                using (var form = new frmExtIOConfig())
                {
                    Open(form);
                    Sent();
                    object check = Field<object>(form, "chkClearAlarmsInterrupt");
                    check.GetType().GetProperty("Checked").SetValue(check, true, null);
                    bool refused = SaveRefused(form);
                    return refused + " " + Sent().Count(m => m.StartsWith(REMOTE_FACTORY_MSGS.STATISTICSCOMMANDS_CLASS_NEW + " " + (int)StatisticsCommands.Commands.ConfigExtIO + " "))
                        + " " + LaneConfiguration.Instance().XIOConfigWord_StaticBits;
                }
            }

            // Resolve Conflicts with the asynchronous correlation input and remote program selection on
            // the same bits: the conflicting functions' rows are red, one with no title by its name; it fits the screen.
            public string ResolveConflicts()
            {
                LaneConfiguration config = LaneConfiguration.Instance();
                var mode = config.AsyncCorrelationMode;
                config.AsyncCorrelationMode = LaneConfiguration.AsyncCorrelationMode_t.ExtendedIO;
                config.EnableRemotePartProgramSwitching = true;
                try
                {
                    using (var form = new FormXIOMapping(new FormXIOMapping.Settings(PartTrackerCommands.GenericXIOUser.AI_SYSTEM_PC) { InitiallyShowOthers = true, ConflictUsers = PartTrackerCommands.GenericXIOUsers.RemoteProgramSelect | PartTrackerCommands.GenericXIOUsers.AsynchronousCorrelationInput }))
                        return string.Join("|", form.Controls.OfType<Label>().Where(l => l.ForeColor == System.Drawing.Color.Red).Select(l => l.Text)) + " " + (form.Height <= Screen.PrimaryScreen.WorkingArea.Height);
                }
                finally { config.AsyncCorrelationMode = mode; config.EnableRemotePartProgramSwitching = false; }
            }

            // Resolve Conflicts opened twice stands at one place; Auto-Learn moved from bit 0 (default value 1) to bit 2
            // saves default value 0 and logs that change: whether it stood in one place, its save was reached, the mask and
            // value kept, and whether the lane's log names the value's change.
            public string ResolveConflictsMovesAutoLearn()
            {
                LaneConfiguration config = LaneConfiguration.Instance();
                config.AutoLearnEnabled = true;
                config.AutoLearnXIOMask = config.AutoLearnXIODefaultValue = 1;
                var at = new List<System.Drawing.Point>();
                bool refused = false;
                try
                {
                    for (int i = 0; i < 2; i++)
                        using (var form = new FormXIOMapping(new FormXIOMapping.Settings(PartTrackerCommands.GenericXIOUser.AutoLearn) { AllowEdit = true }))
                        {
                            form.Show();
                            Application.DoEvents();
                            at.Add(form.Location);
                            form.Controls.OfType<PopupDialogLib.ucBitSetSelector>().Single()._MaskValue = 4;
                            // (applied up to the lane file's save, which only a process named Lane_GUI may do)
                            if (i == 1) try { form.ConfirmLogAndApply(); } catch (InvalidOperationException x) when (x.Message.Contains("not allowed to save")) { refused = true; }
                            form.Close();
                        }
                    string logs = string.Join("\n", Directory.GetFiles(Path.Combine(System.Environment.GetEnvironmentVariable("SELMERIX_BASEDRIVE"), "Selmerix", "Logs"), "*.log").Select(f => { using (var r = new StreamReader(new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) return r.ReadToEnd(); }));
                    return (at[0] == at[1]) + " " + refused + " " + config.AutoLearnXIOMask + " " + config.AutoLearnXIODefaultValue + " " + logs.Contains("0x01 to 0x00");
                }
                finally { config.AutoLearnEnabled = false; config.AutoLearnXIOMask = config.AutoLearnXIODefaultValue = 0; }
            }

            // Auto-Learn's own bits (0 and 2) are not disabled in its configuration as another user's.
            public int AutoLearnsOwnBitsDisabled()
            {
                LaneConfiguration config = LaneConfiguration.Instance();
                config.AutoLearnEnabled = true;
                config.AutoLearnXIOMask = 5;
                try
                {
                    using (var form = new FormAutoLearnConfiguration())
                        return Field<PopupDialogLib.ucBitSetSelector>(form, "ucBitSetSelector")._DisableBits & 5;
                }
                finally { config.AutoLearnEnabled = false; config.AutoLearnXIOMask = 0; }
            }

            // The tracker reports its correlation (part width) data while the screen is open.
            public string CorrelationDiagnostics()
            {
                Sent();
                using (var form = new frmCorrelationDiagnostics())
                {
                    Open(form);
                    typeof(Form).GetMethod("OnFormClosing", Private).Invoke(form, new object[] { new FormClosingEventArgs(CloseReason.UserClosing, false) });
                }
                return string.Join(",", Sent().Where(m => m.StartsWith(PT(PartTrackerCommands.Commands.StartPartWidthCalibration))).Select(m => m.Split(' ')[2]));
            }

            // The gain slider sets the camera's gain as it moves; OK keeps it in the part program.
            public string CameraGain()
            {
                using (var form = new FormCameraGainAndOffset(0))
                {
                    Open(form);
                    Sent();
                    Field<PopupDialogLib.HorizontalNumericSlider>(form, "sliderGain").Value = 33;
                    string sent = Sent().Last(m => m.StartsWith(RC(RemoteCommands.Commands.SetCameraGain)));
                    return sent.Split(' ')[2] + " " + sent.Split(' ')[3] + " " + SaveRefused(form) + " " + InspectionManager.Instance()._CurrentPartProgram._SensorPartProgram[0]._Gain;
                }
            }

            // Under Lane_GUI's shut-down event name (a close the user starts is refused), from their menus: the
            // mass lighting closes with its Cancel; three parts read 100, 200 and 300 and weigh 12, 22 and 32: the
            // recorder's OK with one weight stays open, with three it closes and keeps weight = 2 + 0.1 * reading
            // for the part program; the manager shows it and Delete takes it away.
            public string MassScaling()
            {
                var ints = Enumerable.Repeat(-1, 600).ToArray();
                ints[200] = 100; ints[201] = 200; ints[202] = 300;   // LastMassProcessedReadings
                Reply(REMOTE_FACTORY_MSGS.INSPECTIONEDITCOMMANDS_CLASS_NEW, (int)InspectionEditCommands.Commands.GetMassResults, ints.SelectMany(BitConverter.GetBytes).ToArray());
                string error = "", refused = null;
                bool stuck = false;
                MassSensorScaling scaling = LaneConfiguration.Instance().SensorConfiguration[1].massSensorScaling;
                // A screen still open 5 s after its button is closed from code (the test goes on, and fails).
                Action<Form> unstick = form =>
                {
                    var guard = new System.Windows.Forms.Timer { Interval = 5000 };
                    guard.Tick += delegate { guard.Stop(); if (form.Visible) { stuck = true; ((PopupDialogLib.PShadowForm)form).Close(); } };
                    guard.Start();
                };
                Utility.GuiUtility.SetShuttingDownEventName("GUIProcessShutdownStartedEvent" + Lane);
                try
                {
                    Answer<frmMassLighting>(() => Menu("Event_tsmiSensorScalarLighting_Click", 1), form => { form.CancelButton.PerformClick(); unstick(form); });
                    Answer<frmMassScalingRecorderWizard>(() => Menu("Event_tsmiMassScaleRecorder_Click", 1), form =>
                    {
                        form.Record();
                        form._Parts.Rows[0].Cells[1].Value = "12";
                        Field<Button>(form, "m_ok").PerformClick();
                        refused = Field<Label>(form, "m_text").Text;
                        for (int i = 1; i < 3; i++) form._Parts.Rows[i].Cells[1].Value = (12 + 10 * i).ToString();
                        Field<Button>(form, "m_ok").PerformClick();
                        unstick(form);
                    });
                }
                finally
                {
                    Utility.GuiUtility.SetShuttingDownEventName(null);
                }
                var persistence = new MassScalingPersistence();
                string recorded = (stuck ? "stuck " : "") + refused + " " + scaling.convertCalibratedToScaled(250, ref error).ToString("0.##");
                using (var form = new frmMassScalingManager(null))
                {
                    Open(form);
                    recorded += " " + form._Sensors.Items[0];
                    form._Sensors.SelectedIndex = 0;
                    form.Delete();
                    return recorded + " " + form.DialogResult + " " + scaling.convertCalibratedToScaled(250, ref error) + " " + File.Exists(persistence.buildScalingFilespec(1));
                }
            }

            // Runs act while answering the first form of type T it shows.
            static void Answer<T>(Action act, Action<T> answer) where T : Form
            {
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        T form = Application.OpenForms.OfType<T>().FirstOrDefault(f_ => f_.Visible);
                        if (form == null) return;
                        timer.Stop();
                        answer(form);
                    };
                    timer.Start();
                    act();
                }
            }

            frmLane m_lane;

            // The lane window's menu handlers, on the sensor last clicked (the camera).
            void Menu(string handler, int sensorIndex = 0)
            {
                if (m_lane == null)
                {
                    Selmerix.Localization.StrID.Initialize();
                    Selmerix.Localization.ResStr.Recreate(System.Environment.GetEnvironmentVariable("SELMERIX_BASEDRIVE"));
                    m_lane = new frmLane();
                    typeof(frmLane).Assembly.GetType("Lane_GUI.Program").GetField("FormLane").SetValue(null, m_lane);
                }
                typeof(frmLane).GetField("m_ndxSensorLastClicked", Private).SetValue(m_lane, sensorIndex);
                Call(m_lane, handler, m_lane, EventArgs.Empty);
            }

            // Dual snap: the camera's choice is kept; the encoder rate alarm: the threshold entered.
            public string DualSnapAndEncoderAlarm()
            {
                Answer<PopupDialogLib.FormSelectionDialog>(() => Menu("Event_tsmiDualSnapConfiguration_Click"), form =>
                {
                    typeof(PopupDialogLib.FormSelectionDialog).GetField("m_selectedIndex", Private).SetValue(form, 2);
                    form.DialogResult = DialogResult.OK;
                });
                Answer<PopupDialogLib.KeypadPopup>(() => Menu("Event_tsmiEncoderRateAlarmThreshold_Click"), form =>
                {
                    Field<PopupDialogLib.ucValidatedNumberEntry>(form, "txtEnteredNumber")._InputText = "5000";
                    form.DialogResult = DialogResult.OK;
                });
                return (LaneConfiguration.Instance().SensorConfiguration[0].DualSnapType == DualSnapTypes.VirtualCamera) + " " + LaneConfiguration.Instance().ExcessiveEncoderRateThreshold_Hz;
            }

            // From the menu: a correction applied to all the wheel's 12 pockets; OK keeps them in the
            // lane's configuration.
            public string PDXPocketDelays()
            {
                LaneConfiguration.Instance().PDXPartsPerRev = 12;
                LaneConfiguration.Instance().PDXEncoderResolution = 1200;
                Answer<frmPDXPocketDelays>(() => Menu("Event_tsmiPDXConfiguration_Click"), form =>
                {
                    Field<PopupDialogLib.ucHSlider>(form, "sliderCorrection").Value = 5;
                    Call(form, "Event_btnApplyToAll_Click", form, EventArgs.Empty);
                    Call(form, "OnOK");
                });
                LaneConfigurationLib.PocketDelays kept = LaneConfiguration.Instance().GetPocketDelays();
                return kept.PocketCount + " " + string.Join(",", Enumerable.Range(0, 12).Select(i => kept[i].Correction).Distinct());
            }

            // The data log asks the real-time side to log the mass sensor's readings into the next
            // free SensorData file, and says where.
            public string MassDataLog()
            {
                Sent();
                AnswerBoxes(() => new sensorLogging().SetLogging(1, true, 50), DialogResult.OK);
                return Sent().Single(m => m.StartsWith(RC(RemoteCommands.Commands.SetupLogFunction))).Split(' ')[2];
            }

        }

        readonly Scene m_scene;

        public HardwareAndMassSetupTests(LaneDomain lane) { m_scene = lane.Scene; }

        [Fact]
        public void IODiagnostics_ShowsInputsAndSwitchesOutputsBack()
        {
            Assert.Equal("True 65536,0", m_scene.IODiagnostics());
        }

        [Fact]
        public void PartPresentDelayCalibration_SendsTheDelayAndOkKeepsIt()
        {
            Assert.Equal("1234 True 1234", m_scene.PartPresentDelay());
        }

        [Fact]
        public void PartPresentDelayCalibration_TakesATypedNumberOnEnterAsOneUndoStep()
        {
            Assert.Equal("400 1 250 420", m_scene.PartPresentDelayTyped());
        }

        [Fact]
        public void MassSensorsPartPresentDelay_IsItsOwn()
        {
            Assert.Equal("True True True 420", m_scene.MassPartPresentDelay());
        }

        [Fact]
        public void RejectConfirmCalibration_TakesTheConfirmSensorsOffsetLessTheRejectDelay()
        {
            Assert.Equal("1 1 180 180", m_scene.RejectConfirm());
        }

        [Fact]
        public void RejectConfirmCalibration_CancelStopsIt()
        {
            Assert.Equal(1, m_scene.RejectConfirmCancelled());
        }

        [Fact]
        public void PartTrackerSimulation_OkConfiguresTheTrackersTestingAndKeepsIt()
        {
            Assert.Equal("1 True", m_scene.PartTrackerSimulation());
        }

        [Fact]
        public void PartTrackerSimulation_NBoxShowsItsNumberAndBothButtons()
        {
            Assert.Equal("True True True 1", m_scene.PartTrackerSimulationNBox());
        }

        [Fact]
        public void PartTrackerSimulation_SecondMachinePartsSliderIsMadeAsTheFirsts()
        {
            Assert.Equal("1 60 True 3", m_scene.PartTrackerSimulationTwoParts());
        }

        [Fact]
        public void MissedPacketsException_KeepsAnExplicitThreshold()
        {
            Assert.Equal("True True 77", m_scene.MissedPackets());
        }

        [Fact]
        public void OfflineImaging_SnapAsksForOneImage()
        {
            Assert.Equal(REMOTE_FACTORY_MSGS.IMAGECOMMANDS_CLASS_NEW + " " + (int)ImageCommands.Commands.SingleSnapOfflineImage + " 0", m_scene.OfflineImaging());
        }

        [Fact]
        public void CameraCalibration_InchesToMillimetresKeepsTheLength()
        {
            Assert.Equal("Millimeters 2.54, millimeters [mm] 2.54 millimeters / pixel, millimeters [mm]", m_scene.CameraCalibration());
        }

        [Fact]
        public void MassDataLog_StartsTheSensorsLog()
        {
            Assert.Equal("50", m_scene.MassDataLog());
        }

        [Fact]
        public void MassCalibrationWizard_MeasuresEachStandardAndKeepsTheTable()
        {
            Assert.Equal("False 5 True True 0.25:0.8,0.45:0.6,0.6:0.4,0.9:0.2", m_scene.MassCalibration());
            Assert.Equal("Passed", m_scene.MassValidation(new[] { 0.25, 0.45, 0.6, 0.9 }));
            Assert.StartsWith("Failed", m_scene.MassValidation(new[] { 0.25, 0.45, 0.72, 0.9 }));
        }
        [Fact]
        public void ExtendedIOConfiguration_OkSendsTheSetUpAndKeepsIt()
        {
            Assert.Equal("True 1 2", m_scene.ExtendedIO());
        }

        [Fact]
        public void ResolveConflicts_ShowsAFunctionWithNoTitleByItsNameAndFitsTheScreen()
        {
            Assert.Equal("Either bit selects which part program to switch to.|AsynchronousCorrelationInput True", m_scene.ResolveConflicts());
        }

        [Fact]
        public void ResolveConflicts_StandsInOnePlaceAndLogsTheDefaultValueItSaves()
        {
            Assert.Equal("True True 4 0 True", m_scene.ResolveConflictsMovesAutoLearn());
        }

        [Fact]
        public void AutoLearnConfiguration_DisablesNoneOfItsOwnBits()
        {
            Assert.Equal(0, m_scene.AutoLearnsOwnBitsDisabled());
        }

        [Fact]
        public void CorrelationDiagnostics_TrackerReportsWhileTheScreenIsOpen()
        {
            Assert.Equal("1,0", m_scene.CorrelationDiagnostics());
        }

        [Fact]
        public void CameraGainAndOffset_SliderSetsTheGainAndOkKeepsIt()
        {
            Assert.Equal("0 33 True 33", m_scene.CameraGain());
        }

        [Fact]
        public void MassScaleRecorderAndManager_KeepAndDeleteTheScaling()
        {
            Assert.Equal("Enter the weights of two parts or more. 27 Mass: 0.1 x + 2 Yes 250 False", m_scene.MassScaling());
        }

        [Fact]
        public void PDXConfiguration_AppliesACorrectionToAllPockets()
        {
            Assert.Equal("12 5", m_scene.PDXPocketDelays());
        }

        [Fact]
        public void DualSnapAndEncoderRateAlarm_KeepTheChoiceAndTheThreshold()
        {
            Assert.Equal("True 5000", m_scene.DualSnapAndEncoderAlarm());
        }

    }
}
