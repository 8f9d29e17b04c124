using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using InspectionManagerLib;
using LaneConfigurationLib;
using Lane_GUI;
using Misc.Intellispec;
using RemoteClassLib;
using Xunit;

namespace Intellispec.Tests
{
    // The mass sensor's jobs from Lane_GUI's menus, on a lane of a colour camera and a mass sensor, against the
    // real-time process that Lane_GUI starts (Lane_RT.exe, lane 89): the readings it gives of its parts are what the
    // calibration measures and the scale recorder records.
    public class MassReadingsTests : IClassFixture<MassReadingsTests.LaneDomain>
    {
        public sealed class LaneDomain : SceneDomain<Scene> { }

        // Lives in the lane's domain.
        public sealed class Scene : MarshalByRefObject, IScene
        {
            const int Lane = 89;
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
            readonly Process m_rt;
            frmLane m_lane;

            public Scene()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PMessageBoxTests).TypeHandle);
                m_rt = HangDumpTests.StartLaneRT(Lane, Lane);
                GlobalSettings.LaneID = Lane;
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                var config = new LaneConfiguration(Lane) { NumberOfSensors = 2, NumberOfMachineParts = 1, NumberOfRejecters = 1 };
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

            public void Stop()
            {
                Messenger.Instance().Dispose();
                if (!m_rt.HasExited) m_rt.Kill();
            }

            // The mass sensor's lighting in the part program (its low frequency board's RP channel in use, IR 50),
            // handed to the sensor as the part program's loading hands it (lit: that lighting, else all off).
            void Lighting(bool lit)
            {
                ChromaPulseLib.LightingIntensities lighting = InspectionManager.Instance()._CurrentPartProgram._SensorPartProgram[1]._LightingIntensities;
                lighting[0, 0] = 50;
                lighting[1, 0] = 1;
                new MassLighting().SendValuesToBrinorelController(1, lit ? lighting : new ChromaPulseLib.LightingIntensities());
            }

            // From the menu, the sensor's light off: no readings; then lit, the four standards, each a reading of its
            // own (between the sensor's dark and full light): OK keeps them in the cache with the standards' values.
            public string MassCalibration()
            {
                Lighting(false);
                bool dark = true, measured = false;
                Answer<frmMassCalibrationWizard>(() =>
                    Answer<frmPlotStandards>(() => Menu("Event_tsmiMassSensorCalibration_Click", 1), plot => plot.DialogResult = DialogResult.OK),
                    form =>
                    {
                        dark = form.Measure();
                        Lighting(true);
                        measured = Enumerable.Range(0, 4).All(i_ => form.Measure());
                        typeof(Button).GetMethod("OnClick", Private).Invoke(Field<Button>(form, "m_ok"), new object[] { EventArgs.Empty });
                    });
                var msc = new MassSensorCalibration();
                new MassCommands().GetMassSensorCalibrationDataFromCache(1, ref msc);
                double[] nts = Enumerable.Range(1, 4).Select(i => msc.xNTtoCalibrated[i]).ToArray();
                return dark + " " + measured + " " + nts.All(nt => nt > 0 && nt < 1) + " " + nts.Distinct().Count() + " "
                    + string.Join(",", Enumerable.Range(1, 4).Select(i => Math.Round(msc.yNTtoCalibrated[i], 2)).OrderBy(v => v));
            }

            // Online for a second the sensor reads the parts that pass; offline, from the menu, Record lists those
            // readings; two of them weighed, OK keeps the scaling through them for the part program.
            public string MassScaleRecorder()
            {
                Lighting(true);
                RemoteCommands.Instance().GoOnline();
                Thread.Sleep(1200);
                RemoteCommands.Instance().GoOffline();
                MassSensorScaling scaling = LaneConfiguration.Instance().SensorConfiguration[1].massSensorScaling;
                int count = 0, light = 0, heavy = 0;
                Utility.GuiUtility.SetShuttingDownEventName("GUIProcessShutdownStartedEvent" + Lane);
                try
                {
                    Answer<frmMassScalingRecorderWizard>(() => Menu("Event_tsmiMassScaleRecorder_Click", 1), form =>
                    {
                        form.Record();
                        count = form._Parts.Rows.Count;
                        List<int> readings = form._Parts.Rows.Cast<DataGridViewRow>().Select(r_ => (int)r_.Cells[0].Value).ToList();
                        light = readings.Min();
                        heavy = readings.Max();
                        form._Parts.Rows[readings.IndexOf(light)].Cells[1].Value = "10";
                        form._Parts.Rows[readings.IndexOf(heavy)].Cells[1].Value = "30";
                        Field<Button>(form, "m_ok").PerformClick();
                        if (form.Visible) form.Close();
                    });
                }
                finally
                {
                    Utility.GuiUtility.SetShuttingDownEventName(null);
                }
                string error = "";
                return (count >= 3 && count <= 10) + " " + (light > 0 && heavy < 1000 && light < heavy) + " "
                    + scaling.convertCalibratedToScaled(light, ref error).ToString("0.#") + " " + scaling.convertCalibratedToScaled(heavy, ref error).ToString("0.#");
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

            // The lane window's menu handlers, on the sensor given.
            void Menu(string handler, int sensorIndex)
            {
                if (m_lane == null)
                {
                    Selmerix.Localization.StrID.Initialize();
                    Selmerix.Localization.ResStr.Recreate(System.Environment.GetEnvironmentVariable("SELMERIX_BASEDRIVE"));
                    m_lane = new frmLane();
                    typeof(frmLane).Assembly.GetType("Lane_GUI.Program").GetField("FormLane").SetValue(null, m_lane);
                }
                typeof(frmLane).GetField("m_ndxSensorLastClicked", Private).SetValue(m_lane, sensorIndex);
                typeof(frmLane).GetMethod(handler, Private).Invoke(m_lane, new object[] { m_lane, EventArgs.Empty });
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
        }

        readonly Scene m_scene;

        public MassReadingsTests(LaneDomain lane) { m_scene = lane.Scene; }

        [Fact]
        public void MassCalibration_MeasuresEachStandardFromTheSensorsReadingsAndKeepsThem()
        {
            Assert.Equal("False True True 4 0.2,0.4,0.6,0.8", m_scene.MassCalibration());
        }

        [Fact]
        public void MassScaleRecorder_ListsThePartsReadingsAndKeepsTheScalingThroughTwoWeights()
        {
            Assert.Equal("True True 10 30", m_scene.MassScaleRecorder());
        }
    }
}
