using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using System.Windows.Forms;
using DiscoveryLib;
using GUIElementsLib;
using RemoteClassLib;
using Xunit;

namespace Intellispec.Tests
{
    // System_Overview.exe runs in an application domain of the test's process (ProgramInDomain):
    // with --discovery it opens the discovery window over what the discovery finds (the PdnDevice
    // stand-in on a loopback address); without it, the overview over the lanes of the discovery
    // configuration (no Lane_GUI is installed under the test's base folder, so the lanes don't run).
    public class SystemOverviewTests : IDisposable
    {
        const string DeviceAddress = "127.0.0.2";
        readonly string m_base = Run.TempFolder();

        public SystemOverviewTests()
        {
            System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", m_base);
            System.Environment.SetEnvironmentVariable("SELMERIX_DISCOVERY_ADDRESS", DeviceAddress);
            System.Environment.SetEnvironmentVariable("CORAPI_CAMERAS", CameraDiscoveryTests.Cameras);
        }

        public void Dispose()
        {
            foreach (string variable in new[] { "SELMERIX_BASEDRIVE", "SELMERIX_DISCOVERY_ADDRESS", "CORAPI_CAMERAS" })
                System.Environment.SetEnvironmentVariable(variable, null);
            ProjectFileLocations.ResetBaseDriveAndDirectory();
        }

        internal static OverviewProbe ProbeOf(ProgramInDomain program)
        {
            var domain = (AppDomain)typeof(ProgramInDomain).GetField("m_domain", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(program);
            return (OverviewProbe)domain.CreateInstanceFromAndUnwrap(typeof(OverviewProbe).Assembly.Location, typeof(OverviewProbe).FullName);
        }

        [Fact]
        public void DiscoveryModeShowsTheStationsDevices()
        {
            var tracker = PdnDevice.Device.Parse("1,00-50-C2-00-00-01,Tracker");
            using (new PdnDevice.Device(IPAddress.Parse(DeviceAddress), new[] { tracker }))
            using (var program = new ProgramInDomain("System_Overview.exe", "--discovery"))
            {
                string[] texts = ProbeOf(program).TreeTexts("DiscoveryLib.FormDiscoveryOverview", "treeViewSystem");
                Assert.Contains(texts, t => t.EndsWith("00-50-C2-00-00-01"));
                Assert.Contains(texts, t => t.EndsWith("00-01-0D-C2-00-01"));
                ProbeOf(program).CloseOwn("DiscoveryLib.FormDiscoveryOverview");
                Assert.True(program.Ended(30000));
            }
        }

        // The discovery window's Close (its one button below the tree) checks and saves the configuration
        // and closes it; the program then writes each lane's folder and configuration.
        [Fact]
        public void DiscoveryModesCloseSavesTheConfigurationAndTheLanes()
        {
            ProjectFileLocations.ResetBaseDriveAndDirectory();
            DiscoveryConfiguration.NumberOfLanes = 1;
            var lane = DiscoveryConfiguration.LaneConfiguration[0] = new LaneDiscoveryConfiguration { Name = "Line A" };
            lane.PartTracker_MACAddress.Copy(new byte[] { 0x00, 0x50, 0xC2, 0x00, 0x00, 0x01 });
            lane.NumberOfInspectionModules = 1;
            lane.InspectionModuleConfiguration[0] = new InspectionModuleDiscoveryConfiguration { Name = "Bottle check", NumberOfSensors = 1 };
            lane.InspectionModuleConfiguration[0].SensorConfiguration[0].Name = "Base";
            lane.InspectionModuleConfiguration[0].SensorConfiguration[0].SensorType = DeviceTypes.MonochromeCamera;
            lane.InspectionModuleConfiguration[0].SensorConfiguration[0].MACAddress = new MACAddress(new byte[] { 0x00, 0x01, 0x0D, 0xC2, 0x00, 0x01 });
            Assert.True(DiscoveryConfiguration.Save());
            string configuration = ProjectFileLocations.BuildDiscoveryConfigurationFilePath().Replace('\\', '/');
            DateTime written = File.GetLastWriteTimeUtc(configuration);

            var tracker = PdnDevice.Device.Parse("1,00-50-C2-00-00-01,Tracker");
            using (new PdnDevice.Device(IPAddress.Parse(DeviceAddress), new[] { tracker }))
            using (var program = new ProgramInDomain(new CultureInfo("en-US"), "System_Overview.exe", "--discovery"))
            {
                ProbeOf(program).Press("DiscoveryLib.FormDiscoveryOverview", "ucControlButtons", "Close");
                Assert.True(program.Ended(30000));
            }

            Assert.True(File.GetLastWriteTimeUtc(configuration) > written);
            LocalizationTests.UseTexts(m_base);
            var saved = new LaneConfigurationLib.LaneConfiguration(1);
            Assert.True(saved.Load(1));
            Assert.Equal("Line A", saved.Name);
            Assert.Equal("Base", saved.SensorConfiguration[0].Name);
            Assert.Equal("127.0.0.3", DiscoveredDevices.IPAddressToString(saved.SensorConfiguration[0].SensorIPAddress));
        }

        // The discovery window's Create Support Package starts SupportPackaging where the station has it (Bin\LaneGUI).
        [Fact]
        public void DiscoveryModeStartsSupportPackaging()
        {
            string bin = Path.Combine(m_base, "Selmerix", "Bin");
            Directory.CreateDirectory(bin);
            System.Diagnostics.Process.Start("ln", "-s \"" + Run.Bin + "\" \"" + Path.Combine(bin, "LaneGUI") + "\"").WaitForExit();
            var tracker = PdnDevice.Device.Parse("1,00-50-C2-00-00-01,Tracker");
            using (new PdnDevice.Device(IPAddress.Parse(DeviceAddress), new[] { tracker }))
            using (var program = new ProgramInDomain("System_Overview.exe", "--discovery"))
            {
                const string window = "DiscoveryLib.FormDiscoveryOverview";
                TwoLaneSystemTests.AssertStarts(() => ProbeOf(program).Handle(window, "Event_tsmiCreateSupportPackage_Click", null, 0), "SupportPackaging.exe");
                ProbeOf(program).CloseOwn(window);
                Assert.True(program.Ended(30000));
            }
        }

        // The free memory: below its threshold (here all of the memory) the overview warns.
        [Fact]
        public void TheOverviewWarnsOfLowFreeMemory()
        {
            SaveTwoLanes();
            System_Overview.SystemConfiguration cfg = System_Overview.SystemConfiguration.Instance();
            double threshold = cfg.MemoryLowThreshold_percent;
            int interval = cfg.Memory_PollingInterval_seconds;
            cfg.MemoryLowThreshold_percent = 100;
            cfg.Memory_PollingInterval_seconds = 1;
            try
            {
                Assert.True(cfg.Save());
            }
            finally
            {
                cfg.MemoryLowThreshold_percent = threshold;
                cfg.Memory_PollingInterval_seconds = interval;
            }
            using (var program = Start())
            {
                OverviewProbe probe = ProbeOf(program);
                // Answered, and its modal loop left, before the exit: under Mono the exit's call would else run inside
                // that loop (which waits for its next window message), and the overview closed there leaves the
                // program's Application.Run waiting for ever.
                Assert.Contains("critically low", probe.Opened(null, "PopupDialogLib.PMessageBoxDlg", returned: true));
                probe.Exit(Overview);
                Assert.True(program.Ended(30000));
            }
        }

        internal const string Overview = "System_Overview.FormSystemOverview";

        /// <summary>System_Overview, once its SystemRemote service's port (8184) and the other ports given are free of an earlier test's programs.</summary>
        internal static ProgramInDomain Start(params int[] ports)
        {
            Run.WaitForFreePorts(ports.Concat(new[] { SystemRemoteService._Port }).ToArray());
            return new ProgramInDomain("System_Overview.exe");
        }

        /// <summary>A station of two lanes, "Line A" and "Line B".</summary>
        static void SaveTwoLanes()
        {
            ProjectFileLocations.ResetBaseDriveAndDirectory();
            DiscoveryConfiguration.NumberOfLanes = 2;
            DiscoveryConfiguration.LaneConfiguration[0] = new LaneDiscoveryConfiguration { Name = "Line A" };
            DiscoveryConfiguration.LaneConfiguration[1] = new LaneDiscoveryConfiguration { Name = "Line B" };
            Assert.True(DiscoveryConfiguration.Save());
        }

        [Fact]
        public void TheOverviewShowsEachLaneOfTheConfiguration()
        {
            SaveTwoLanes();
            // Going online at start-up, saved on: its System menu item shows it checked.
            System_Overview.SystemConfiguration cfg = System_Overview.SystemConfiguration.Instance();
            cfg.GoOnlineAtStartup = true;
            Assert.True(cfg.Save());
            cfg.GoOnlineAtStartup = false;
            using (var program = Start())
            {
                const string overview = Overview;
                OverviewProbe probe = ProbeOf(program);
                Assert.Equal("Line A", program.Probe.Field(overview, "m_LaneButtons", 0));
                Assert.Equal("Line B", program.Probe.Field(overview, "m_LaneButtons", 1));
                Assert.Equal(true, probe.Value(overview, "toolStripMenuItemGoOnlineAtStartup", "Checked"));
                // Lane_GUI is not there: neither lane runs, and each is shown in alarm.
                string[] alarms = probe.Alarms(overview);
                Assert.Contains(alarms, a => a.StartsWith("Line A: "));
                Assert.Contains(alarms, a => a.StartsWith("Line B: "));

                // What the lanes ask of the overview (RemoteClassLib.SystemRemoteProxy's service).
                if (ChannelServices.GetChannel("overview test client") == null)
                    ChannelServices.RegisterChannel(new TcpClientChannel("overview test client", null), false);
                var remote = (ISystemRemote)Activator.GetObject(typeof(ISystemRemote), SystemRemoteService._URL);
                Assert.Equal(2, remote.GetLaneCount());
                Assert.Equal("Line B", remote.GetLaneName(1));
                Assert.Equal(0, remote.GetLanesRunning());

                probe.Exit(overview);
                Assert.True(program.Ended(30000));
            }
        }
    }

    // Lives in System_Overview's domain: reads what the window shows and exits the system.
    public sealed class OverviewProbe : MarshalByRefObject
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        static Form Find(string formType)
        {
            for (int i = 0; i < 300; i++)
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName == formType && f.IsHandleCreated && f.InvokeRequired);
                if (form != null) return form;
                Thread.Sleep(100);
            }
            throw new TimeoutException(formType);
        }

        public string[] TreeTexts(string formType, string treeField)
        {
            Form form = Find(formType);
            return (string[])Probe.On(form, new Func<string[]>(() =>
            {
                var texts = new List<string>();
                var pending = new Stack<TreeNode>(((TreeView)form.GetType().GetField(treeField, Private).GetValue(form)).Nodes.Cast<TreeNode>());
                while (pending.Count > 0)
                {
                    TreeNode node = pending.Pop();
                    texts.Add(node.Text);
                    foreach (TreeNode child in node.Nodes) pending.Push(child);
                }
                return texts.ToArray();
            }));
        }

        public string[] Alarms(string formType)
        {
            Form form = Find(formType);
            return (string[])Probe.On(form, new Func<string[]>(() =>
                ((List<string>)form.GetType().GetMethod("GetAlarms", Private).Invoke(form, null)).ToArray()));
        }

        /// <summary>Closes the window by its own Close (the one its close check lets through).</summary>
        public void CloseOwn(string formType)
        {
            Form form = Find(formType);
            MethodInfo close = form.GetType().GetMethod("Close", BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            form.BeginInvoke(new Action(() => close.Invoke(form, null)));
        }

        /// <summary>Presses a button of the form's control button strip (field strip) as a click on it, and waits for its handler.</summary>
        public void Press(string formType, string strip, string button)
        {
            Form form = Find(formType);
            Probe.On(form, new Action(() =>
            {
                Control pressed = ((Control)form.GetType().GetField(strip, Private).GetValue(form)).Controls.Cast<Control>().First(c => c.Tag.ToString() == button);
                if (!pressed.Visible) throw new InvalidOperationException(button + " is not shown");
                typeof(Control).GetMethod("OnClick", Private).Invoke(pressed, new object[] { EventArgs.Empty });
            }));
        }

        /// <summary>A field of the form (or a property or field of it), read on its thread.</summary>
        public object Value(string formType, string field, string property = null)
        {
            Form form = Find(formType);
            return Probe.On(form, new Func<object>(() =>
            {
                object value = form.GetType().GetField(field, Private).GetValue(form);
                if (property == null) return value;
                PropertyInfo p = value.GetType().GetProperty(property);
                return p != null ? p.GetValue(value) : value.GetType().GetField(property).GetValue(value);
            }));
        }

        /// <summary>Calls an event handler of the form as the control field[index] raises it (a menu's: field null), and waits for it.</summary>
        public void Handle(string formType, string handler, string field, int index)
        {
            Form form = Find(formType);
            Probe.On(form, new Action(() =>
            {
                object sender = field == null ? null : ((Array)form.GetType().GetField(field, Private).GetValue(form)).GetValue(index);
                form.GetType().GetMethod(handler, Private).Invoke(form, new[] { sender, EventArgs.Empty });
            }));
        }

        /// <summary>Picks the item (by its text) of the menu control field[index] as its drop list does, and waits for its handler.</summary>
        public void Pick(string formType, string field, int index, string item)
        {
            Form form = Find(formType);
            Probe.On(form, new Action(() =>
            {
                object menu = ((Array)form.GetType().GetField(field, Private).GetValue(form)).GetValue(index);
                object items = menu.GetType().GetProperty("Items").GetValue(menu);
                items.GetType().GetProperty("_SelectedIndex").SetValue(items, ((System.Collections.IEnumerable)items).Cast<object>().Select(o => o.ToString()).ToList().IndexOf(item));
                menu.GetType().GetMethod("RaiseMenuSelected").Invoke(menu, null);
            }));
        }

        /// <summary>
        /// Calls a menu handler of the form; the dialog it opens (of dialogType, or any new form) is read (its
        /// controls' texts), and closed (OK or Cancel); a keyboard (text given) is read with the text its target box shows on a
        /// form, given the text on the computer's keys and closed by Return (OK) or Escape (a keyboard the keys don't close: Cancel).
        /// </summary>
        public string Dialog(string formType, string handler, string dialogType, bool ok = false, string text = null)
        {
            Form form = Find(formType);
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            MethodInfo m = form.GetType().GetMethod(handler, Private);
            IAsyncResult done = form.BeginInvoke(new Action(() => m.Invoke(form, new object[] { null, EventArgs.Empty })));
            string texts = Opened(before, dialogType, ok, text);
            if (!done.AsyncWaitHandle.WaitOne(30000)) throw new TimeoutException(handler + " returns");
            return texts;
        }

        /// <summary>
        /// A dialog (of dialogType, or any form not among before) that the program opens: read, answered and closed as by Dialog;
        /// returned: also waits until the program's call that showed it has returned (its message box is disposed then).
        /// </summary>
        public string Opened(Form[] before, string dialogType, bool ok = false, string text = null, bool returned = false)
        {
            Form dialog = null;
            for (int i = 0; i < 300 && dialog == null; i++, Thread.Sleep(100))
                dialog = Application.OpenForms.Cast<Form>().Except(before ?? new Form[0]).FirstOrDefault(f => f.IsHandleCreated && (dialogType == null || f.GetType().FullName == dialogType));
            if (dialog == null) throw new TimeoutException(dialogType);
            string texts = (string)dialog.Invoke(new Func<string>(() =>
            {
                var all = new List<string> { dialog.Text };
                var pending = new Stack<Control>(dialog.Controls.Cast<Control>());
                while (pending.Count > 0)
                {
                    Control c = pending.Pop();
                    all.Add(c.Text);
                    foreach (Control child in c.Controls) pending.Push(child);
                }
                if (text != null)
                {
                    Control target = (Control)dialog.GetType().GetProperty("TargetControl").GetValue(dialog);
                    if (target.FindForm() != null) all.Add(target.Text);   // (the text it edits, where it is shown)
                    foreach (char key in text)
                        typeof(Control).GetMethod("OnKeyPress", Private).Invoke(dialog, new object[] { new KeyPressEventArgs(key) });
                    typeof(Control).GetMethod("OnKeyDown", Private).Invoke(dialog, new object[] { new KeyEventArgs(ok ? Keys.Return : Keys.Escape) });
                }
                if (dialog.DialogResult == DialogResult.None)
                    dialog.DialogResult = ok && text == null ? DialogResult.OK : DialogResult.Cancel;
                return string.Join("\n", all);
            }));
            for (int i = 0; i < 300 && returned && !dialog.IsDisposed; i++)
                Thread.Sleep(100);
            return texts;
        }

        /// <summary>A static member of GlobalSettings as the program has it (of the library the program loaded).</summary>
        public object Global(string formType, string member)
        {
            Type settings = Find(formType).GetType().Assembly.GetType("Misc.Intellispec.GlobalSettings");
            PropertyInfo p = settings.GetProperty(member);
            return p != null ? p.GetValue(null) : settings.GetField(member).GetValue(null);
        }

        /// <summary>
        /// A login menu's action (LoginControl.Menu) on the form; the dialog it opens (dialogType) is given the
        /// values ("field=value": a text box's text, a combo box's item, a check box's or number box's value) and confirmed (its OnOK, or OK), or cancelled.
        /// </summary>
        public void LoginAction(string formType, string menu, string dialogType = null, bool ok = false, params string[] values)
        {
            Form form = Find(formType);
            MethodInfo action = form.GetType().GetMethod("DoLoginAction", Private);
            object item = Enum.Parse(action.GetParameters()[0].ParameterType, menu);
            IAsyncResult done = form.BeginInvoke(new Action(() => action.Invoke(form, new object[] { item, form })));
            if (dialogType != null)
            {
                Form dialog = Find(dialogType);
                dialog.Invoke(new Action(() =>
                {
                    foreach (string value in values)
                    {
                        string[] pair = value.Split(new[] { '=' }, 2);
                        object field = dialog.GetType().GetField(pair[0], Private).GetValue(dialog);
                        PropertyInfo state = field.GetType().GetProperty("Checked") ?? field.GetType().GetProperty("Value");
                        if (field is ComboBox) ((ComboBox)field).SelectedItem = pair[1];
                        else if (state != null && state.CanWrite) state.SetValue(field, Convert.ChangeType(pair[1], state.PropertyType));
                        else ((Control)field).Text = pair[1];
                    }
                    MethodInfo onOK = dialog.GetType().GetMethod("OnOK", Private, null, Type.EmptyTypes, null);
                    if (ok && onOK != null) onOK.Invoke(dialog, null);
                    else dialog.DialogResult = ok ? DialogResult.OK : DialogResult.Cancel;
                }));
            }
            if (!done.AsyncWaitHandle.WaitOne(30000)) throw new TimeoutException(menu);
        }

        /// <summary>A value the program handed to the OPC server, as it reads it.</summary>
        public object OPCValue(string item)
        {
            using (Microsoft.Win32.RegistryKey values = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(TwoLaneSystem.OPCValues))
                return values == null ? null : values.GetValue(item);
        }

        /// <summary>The ids of the lanes' processes that the program started.</summary>
        public int[] LaneProcessIds()
        {
            var lanes = (System.Diagnostics.Process[])Type.GetType("System_Overview.Program, Intellispec").GetField("LaneProcess", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            return lanes.Where(p => p != null).Select(p => p.Id).ToArray();
        }

        public void Exit(string formType)
        {
            Form form = Find(formType);
            MethodInfo shutDown = form.GetType().GetMethod("ShutDownSystem", Private);
            Type caller = shutDown.GetParameters()[1].ParameterType;
            form.BeginInvoke(new Action(() => shutDown.Invoke(form, new object[] { false, Enum.Parse(caller, "Internal_FormOverview"), new object[0] })));
        }
    }
}
