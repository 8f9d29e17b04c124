using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GUIElementsLib;
using Lane_GUI;
using LaneConfigurationLib;
using Misc.Intellispec;
using PopupDialogLib;
using Xunit;

namespace Intellispec.Tests
{
    // Lane_GUI's alarms menus, through the dialogs the menus open, on lane folders made here
    // (SELMERIX base in a temp folder), lane 1 of two.
    public class ReportsTests : IDisposable
    {
        readonly CultureInfo m_culture = Thread.CurrentThread.CurrentCulture;
        readonly int m_laneID = GlobalSettings.LaneID;
        readonly int m_laneCount = GlobalSettings.LaneCount;
        readonly bool m_laneOnly = GlobalSettings.IsLaneOnly;

        // The dialogs ask for the program that shows them: the empty exe of the dialog tests.
        static ReportsTests()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PMessageBoxTests).TypeHandle);
        }

        public ReportsTests()
        {
            string baseFolder = Run.TempFolder();
            LocalizationTests.UseTexts(baseFolder);
            ProjectFileLocations.BaseDrive = baseFolder;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            GlobalSettings.LaneID = 1;
            GlobalSettings.LaneCount = 2;
            // No System_Overview to tell the other lane: the lane runs alone.
            GlobalSettings.IsLaneOnly = true;
            // The two lanes' files, as the discovery writes them.
            var lane1 = new LaneConfiguration(1) { Name = "Line A", NumberOfSensors = 1 };
            lane1.SensorConfiguration[0].Name = "Top";
            Assert.True(lane1.Save(1, true));
            Assert.True(new LaneConfiguration(2) { Name = "Line B" }.Save(2, true));
            LaneConfiguration.Instance().Load();
        }

        public void Dispose()
        {
            ProjectFileLocations.ResetBaseDriveAndDirectory();
            Thread.CurrentThread.CurrentCulture = m_culture;
            GlobalSettings.LaneID = m_laneID;
            GlobalSettings.LaneCount = m_laneCount;
            GlobalSettings.IsLaneOnly = m_laneOnly;
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Press(ucTransControlButtonStrip strip, ControlButton button)
        {
            Control c = strip.Controls.Cast<Control>().First(c_ => Equals(c_.Tag, button));
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        // Runs the menu's dialog; act answers it once it is up. An exception while it is up fails the test.
        static void ShowAndAnswer<TForm>(Action show, Action<TForm> act) where TForm : Form
        {
            Exception failure = null;
            ThreadExceptionEventHandler onError = (s, e) => failure = failure ?? e.Exception;
            Application.ThreadException += onError;
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    TForm form = Application.OpenForms.OfType<TForm>().FirstOrDefault(f_ => f_.Visible);
                    if (form == null) return;
                    timer.Stop();
                    try
                    {
                        act(form);
                    }
                    catch (Exception x)
                    {
                        failure = failure ?? x;
                        form.Close();
                    }
                };
                timer.Start();
                show();
            }
            Application.ThreadException -= onError;
            Assert.Null(failure);
        }

        // Alarms > View / Clear Alarms: a raised lane alarm is cleared with "Clear All".
        [Fact]
        public void ClearAllClearsARaisedLaneAlarm()
        {
            LaneConfiguration.Instance().AlarmConfiguration.GetSettingsForAlarm(LaneAlarmType.ChuteFull).AlarmEnable = true;
            Lane_GUI_Alarms alarms = Lane_GUI_Alarms.Instance();
            alarms.RaiseLaneAlarms((LaneAlarmTypes)(1L << (int)LaneAlarmType.ChuteFull));
            Assert.True(alarms.IsTriggered(LaneAlarmType.ChuteFull, 0));
            CurrentUser._User = User.SelmerixTech;  // clearing needs the permission (other tests log users in)
            // The view the menu opens (not shown: its lamps need the themes of a running station).
            using (var form = new frmViewAlarms(alarms))
            {
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(Field<Control>(form, "btnClearAll"), new object[] { EventArgs.Empty });
            }
            Assert.False(alarms.IsTriggered(LaneAlarmType.ChuteFull, 0));
        }

        static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        static object Get(object o, string field)
        {
            return o.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        // The SPC report's printed summary table on a page as wide as all its columns but the last: the last
        // column follows in a second block, and each block starts again with the measurement's name.
        [Fact]
        public void TheSPCSummaryTablePrintsEveryColumnWithTheNamesInEachBlock()
        {
            Type reports = typeof(Lane_GUI_Reports), tableType = reports.GetNestedType("SPCHeaderTable", BindingFlags.NonPublic);
            object settings = Activator.CreateInstance(tableType.GetNestedType("Settings"), new List<InspectionManagerLib.SPCMeasurement.NameHierarchy>(),
                new List<RemoteClassLib.StatisticsCommands.SPCMeasurementOverall>());
            object specs = Activator.CreateInstance(reports.GetNestedType("SPCFormatSpecs", BindingFlags.NonPublic));
            object table = null, state = null;
            using (var bitmap = new System.Drawing.Bitmap(1, 1))
            using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
            using (var font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 10))
            {
                // The table's blocks (text) on a page of this width.
                Func<float, List<string>> print = width =>
                {
                    specs.GetType().GetField("MaxWidth_gunits").SetValue(specs, width);
                    object target = Activator.CreateInstance(reports.GetNestedType("FormatTarget", BindingFlags.NonPublic));
                    var sb = new System.Text.StringBuilder();
                    target.GetType().GetField("SB").SetValue(target, sb);
                    target.GetType().GetField("FlowBuilder").SetValue(target, new Misc.Text.FlowBuilder());
                    target.GetType().GetField("PrintGraphics").SetValue(target, graphics);
                    target.GetType().GetField("PrintFont").SetValue(target, font);
                    table = Activator.CreateInstance(tableType, settings);
                    state = new Lane_GUI_Reports.FormatState(true);
                    var blocks = new List<string>();
                    bool more;
                    do
                    {
                        int at = sb.Length;
                        more = (bool)tableType.GetMethod("Format2").Invoke(table, new[] { target, specs, state });
                        blocks.Add(sb.ToString(at, sb.Length - at));
                    } while (more);
                    return blocks;
                };
                Assert.Single(print(1000000f));
                float[] ends = (float[])Get(Get(state, "OriginalColumnEnds"), "MeasuredEnds");
                string[] names = ((Array)Get(table, "m_columns")).Cast<object>().Select(c => (string)Get(c, "ColumnDisplayName")).ToArray();
                List<string> paged = print(ends[ends.Length - 2]);
                Assert.Equal(2, paged.Count);
                Assert.All(paged, block => Assert.Contains(names[1], block));
                Assert.Contains(names[names.Length - 1], paged[1]);
            }
        }

        // Diverter Interface > Product Setup Wizard: product 1 gets a description and a speed limit
        // for segment 9, step by step, and OK writes them to the diverter's PLC (the OPC stand-in).
        [Fact]
        public void TheProductWizardWritesTheProductToThePLC()
        {
            using (var fdi = new FormDiverterInterface())
            {
                fdi.Show();
                for (int i = 0; i < 100 && !Field<bool>(fdi, "IsConnected"); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Assert.True(Field<bool>(fdi, "IsConnected"));
                ShowAndAnswer<FormDiverterProductWizard>(() => Call(fdi, "Event_btnProductSetupWizard_Click", fdi, EventArgs.Empty), wizard =>
                {
                    Call(wizard, "OnNext");
                    Field<TextBox>(wizard, "txtDescription").Text = "Bolt";
                    Call(wizard, "OnNext");
                    Call(wizard, "OnNext");
                    Call(wizard, "OnNext");
                    Field<PNumericUpDownV2>(wizard, "numMaxSpeed9").Value = 12.5M;
                    Call(wizard, "OnNext");
                    Call(wizard, "OnOK", null, EventArgs.Empty);
                });
                Assert.Equal("Bolt", fdi.ReadProductItem(1, FormDiverterInterface.PII.Description));
                Assert.Equal((short)125, fdi.ReadProductItem(1, FormDiverterInterface.PII.MaxSpeed9));
                fdi.Close();
            }
        }

        // Alarms > Lane Alarm Configuration: the user picks the other lane, switches its shown
        // alarm on or off and presses OK; the other lane's edit file holds the change (that lane
        // merges it), this lane's configuration is left as it was.
        [Fact]
        public void AnotherLanesAlarmConfiguredGoesToItsEditFile()
        {
            Enum alarm = null;
            AlarmSourceTypes changed = AlarmSourceTypes.None;
            ShowAndAnswer<FormAlarmConfigurationV2>(
                () => changed = Alarms_CommonForControls.ShowAlarmConfiguration(new AlarmSource { Type = AlarmSourceType.Lane, Index = 0 }),
                form =>
                {
                    Field<ComboBox>(form, "cmbSelectedLane").SelectedIndex = 1;
                    object selection = Field<ComboBox>(form, "cmbSelectedAlarm").SelectedItem;
                    alarm = (Enum)selection.GetType().GetField("_Alarm").GetValue(selection);
                    PTransCheckBoxV2 enabled = Field<PTransCheckBoxV2>(form, "chkAlarmEnabled");
                    enabled.Checked = !enabled.Checked;
                    Press(Field<ucTransControlButtonStrip>(form, "ucControlButtons"), ControlButton.OK);
                });
            Assert.Equal(AlarmSourceTypes.Lane, changed);
            bool before = new AlarmConfiguration().GetSettingsForAlarm(alarm).AlarmEnable;
            var lane2 = new AlarmConfiguration();
            Assert.True(lane2.LoadEditFile(2));
            Assert.Equal(!before, lane2.GetSettingsForAlarm(alarm).AlarmEnable);
            Assert.False(new AlarmConfiguration().LoadEditFile(1));
            Assert.Equal(before, LaneConfiguration.Instance().AlarmConfiguration.GetSettingsForAlarm(alarm).AlarmEnable);
        }

        // Alarms > Lane Alarm Configuration: a change (Audible Enabled clicked) enables Undo and Cancel; Undo, confirmed,
        // puts the old value back and greys them again; Cancel, not saving, closes and leaves the lane's configuration as it was.
        [Fact]
        public void AChangeIsUndoneOrCancelled()
        {
            Enum alarm = null;
            bool before = false;
            ShowAndAnswer<FormAlarmConfigurationV2>(
                () => Alarms_CommonForControls.ShowAlarmConfiguration(new AlarmSource { Type = AlarmSourceType.Lane, Index = 0 }),
                form =>
                {
                    object selection = Field<ComboBox>(form, "cmbSelectedAlarm").SelectedItem;
                    alarm = (Enum)selection.GetType().GetField("_Alarm").GetValue(selection);
                    var strip = Field<ucTransControlButtonStrip>(form, "ucControlButtons");
                    Func<ControlButton, bool> enabled = b => strip.Controls.Cast<Control>().First(c_ => Equals(c_.Tag, b)).Enabled;
                    PTransCheckBoxV2 audible = Field<PTransCheckBoxV2>(form, "chkAudibleEnabled");
                    before = audible.Checked;
                    Assert.False(enabled(ControlButton.Undo) || enabled(ControlButton.Cancel));
                    audible.Checked = !before;
                    Assert.True(enabled(ControlButton.Undo) && enabled(ControlButton.Cancel));
                    PMessageBoxTests.ShowAndAnswer(() => { Press(strip, ControlButton.Undo); return DialogResult.None; }, 'y');
                    Assert.Equal(before, audible.Checked);
                    Assert.False(enabled(ControlButton.Undo) || enabled(ControlButton.Cancel));
                    audible.Checked = !before;
                    PMessageBoxTests.ShowAndAnswer(() => { Press(strip, ControlButton.Cancel); return DialogResult.None; }, 'n');
                    Assert.False(form.Visible);
                });
            Assert.Equal(before, LaneConfiguration.Instance().AlarmConfiguration.GetSettingsForAlarm(alarm).AudibleEnable);
            Assert.Equal(before, new LaneConfiguration(1).AlarmConfiguration.GetSettingsForAlarm(alarm).AudibleEnable);
        }

        // Alarms > Lane Alarm Configuration > Alarm Digital Outputs: a saved output's box (output 3: bits 0 and 1) is
        // shown ticked and can be clicked; one click clears that output (2 left).
        [Fact]
        public void AnAlarmsSavedOutputIsClearedByOneClick()
        {
            var config = LaneConfiguration.Instance();
            config.AlarmConfiguration.GetSettingsForAlarm(LaneAlarmType.TooManyRejects).AlarmOutput = 3;
            Assert.True(config.Save(1, true));
            ShowAndAnswer<FormAlarmConfigurationV2>(
                () => Alarms_CommonForControls.ShowAlarmConfiguration(new AlarmSource { Type = AlarmSourceType.Lane, Index = 0 }),
                form =>
                {
                    var outputs = Field<ucBitSetSelector>(form, "ucDigitalOut");
                    PTransCheckBoxV2 bit0 = Field<PTransCheckBoxV2[]>(outputs, "m_valueBits")[0];
                    Assert.True(bit0.Checked && bit0.Enabled);
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bit0, new object[] { EventArgs.Empty });
                    Assert.Equal(2, outputs._BitSetValue);
                    PMessageBoxTests.ShowAndAnswer(() => { Press(Field<ucTransControlButtonStrip>(form, "ucControlButtons"), ControlButton.Cancel); return DialogResult.None; }, 'n');
                });
        }
    }
}
