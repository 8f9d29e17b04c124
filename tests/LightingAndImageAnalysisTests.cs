using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ChromaPulseLib;
using InspectionManagerLib;
using LaneConfigurationLib;
using Lane_GUI;
using Misc.Intellispec;
using MsgConnect;
using RemoteClassLib;
using Xunit;
using CalibrationUnits = RemoteClassLib.InspectionUpdateCommands.CalibrationUnits;

namespace Intellispec.Tests
{
    // Part setup of Lane_GUI: the lighting editor and the image analysis of one camera, opened as
    // the menu opens them, on a lane of one colour camera whose first light array has two zones.
    public class LightingAndImageAnalysisTests : IClassFixture<LightingAndImageAnalysisTests.LaneDomain>
    {
        public sealed class LaneDomain : SceneDomain<Scene> { }

        // Lives in the lane's domain: the real-time side (a messenger on 127.0.0.1:6000+2*lane that
        // accepts every message), the lane configuration and the current part program.
        public sealed class Scene : MarshalByRefObject, IScene
        {
            const int Lane = 93;
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
            readonly MCMessenger m_rt = new MCMessenger();
            readonly MCSocketTransport m_server;
            readonly Thread m_dispatcher;
            volatile bool m_stop;
            readonly InspectionPartProgram m_ipp;

            public Scene()
            {
                Queue("RemoteFactory", e => e.Message.Result = e.Message.MsgCode);
                foreach (REMOTE_FACTORY_MSGS id in Enum.GetValues(typeof(REMOTE_FACTORY_MSGS)))
                    Queue(((int)id).ToString(), e => e.Message.Result = 0);
                m_server = new MCSocketTransport { MessengerAddress = "127.0.0.1", MessengerPort = 6000 + 2 * Lane, TransportMode = MCInetTransportMode.stmServer };
                m_server.Messenger = m_rt;
                m_server.Active = true;
                m_dispatcher = new Thread(() => { while (!m_stop) { m_rt.IncomingEvent.WaitOne(100); m_rt.DispatchMessages(); } });
                m_dispatcher.Start();
                GlobalSettings.LaneID = Lane;
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");

                LaneConfiguration config = LaneConfiguration.Instance();
                config.NumberOfSensors = 1;
                config.SensorConfiguration[0].Name = "Top";
                config.SensorConfiguration[0].SensorType = SensorTypes.ColorCamera;
                // its two zones on outputs 3 and 4 of strobe 2 of the board on 127.0.0.1
                config.SensorConfiguration[0].LCB1_IPAddress = BitConverter.ToUInt32(IPAddress.Loopback.GetAddressBytes(), 0);
                config.SensorConfiguration[0].CameraLighting.Calibration.MaxPulse = 200;
                LightArray array = config.SensorConfiguration[0].CameraLighting.Arrays[0];
                array.Enabled = true;
                array.UserArrayName = "Ring";
                array.NumberOfActiveZones = 2;
                array.ZoneColor[0] = array.ZoneColor[1] = LightingConstants.LightColorRed;
                array.ActiveColor[LightingConstants.LightColorRed] = true;
                for (int z = 0; z < 16; z++) array.ZoneBoardNumber[z] = z < 2 ? 0 : -1;
                for (int z = 0; z < 2; z++) { array.ZoneStrobeNumber[z] = 1; array.ZoneOutputNumber[z] = 3 + z; }

                var loaded = (System.Collections.Generic.List<InspectionPartProgram>)typeof(InspectionManager).GetProperty("_LoadedPartPrograms", Private).GetValue(InspectionManager.Instance(), null);
                m_ipp = new InspectionPartProgram() { _PartProgramName = "Bottle", _PartProgramID = (PartProgramID)7 };
                m_ipp._SensorPartProgram.Add(new SensorPartProgram() { _SensorID = SensorID.FromIndex(0), _SensorName = "Top" });
                loaded.Add(m_ipp);
                InspectionManager.Instance()._CurrentPartProgramID = m_ipp._PartProgramID;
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

            static object Call(object o, string method, params object[] args)
            {
                return o.GetType().GetMethod(method, Private).Invoke(o, args);
            }

            // What Show does up to Shown (whose log of the dialog wants the entry assembly of a program).
            static void Open(Form form)
            {
                form.CreateControl();
                typeof(Form).GetMethod("OnLoad", Private).Invoke(form, new object[] { EventArgs.Empty });
            }

            static T Field<T>(object o, string name)
            {
                return (T)o.GetType().GetField(name, Private).GetValue(o);
            }

            // The basic editor opens in overall mode on the saved light (logging nothing); the colour slider sets
            // both red zones, which the editor's timer sends to the board. The strip's OK keeps them in the part program and
            // on the board; a change cancelled leaves the part program and puts the board back.
            public string EditLighting(int level)
            {
                Assert.NotNull(SeriesVersion.Version);   // (read once: the tests' domain has no program whose version it is)
                var logged = new System.Collections.Generic.List<Exception>();
                Action<Exception> log = Misc.Exceptions.DefaultExceptionHandler.LogException;
                Misc.Exceptions.DefaultExceptionHandler.LogException = logged.Add;
                string result = "";
                using (var board = new ChromaPulseBoard.Board(IPAddress.Loopback))
                try
                {
                    foreach (var button in new[] { PopupDialogLib.ControlButton.OK, PopupDialogLib.ControlButton.Cancel })
                        using (var form = new FormEditLightSettings(Lane - 1, 0, false))
                        {
                            Open(form);
                            var slider = Field<PopupDialogLib.ChromaPulseVSlider[]>(form, "m_cpVSlidersColor")[0];
                            result += slider._Value + ":";
                            slider._Value = button == PopupDialogLib.ControlButton.OK ? level : level / 2;
                            Call(form, "Event_sliderColor_Scroll", slider, EventArgs.Empty);
                            Call(form, "Event_tmr_Tick", form, EventArgs.Empty);
                            result += board.Dwells[1][3] + " " + string.Join("|", logged) + " ";
                            var strip = Field<PopupDialogLib.ucTransControlButtonStrip>(form, "ucControlButtons");
                            if (!strip._ShowButtons.HasFlag((PopupDialogLib.ControlButtons)(1 << (int)button))) return result + button + " not shown";
                            typeof(Control).GetMethod("OnClick", Private).Invoke(strip.Controls.Cast<Control>().First(c => Equals(c.Tag, button)), new object[] { EventArgs.Empty });
                            logged.Clear();   // (the scene's lane has no file to save to)
                            LightingIntensities saved = m_ipp._SensorPartProgram[0]._LightingIntensities;
                            result += form.DialogResult + " " + saved[0, 0] + "," + saved[0, 1] + " " + board.Dwells[1][3] + "," + board.Dwells[1][4] + "; ";
                        }
                }
                finally
                {
                    Misc.Exceptions.DefaultExceptionHandler.LogException = log;
                }
                return result;
            }

            // A dark-to-light ramp under the line: the profile rises along it; a known length of 100
            // over the line gives the scale, which Save Scale keeps for the sensor.
            public double[] AnalyseImage()
            {
                using (var form = new frmImageAnalyis(0))
                {
                    Open(form);
                    Call(form, "SnapImage");
                    var picPart = Field<PictureBox>(form, "picPart");
                    var ramp = new Bitmap(picPart.Width, picPart.Height);
                    for (int x = 0; x < ramp.Width; x++)
                        for (int y = 0; y < ramp.Height; y++)
                            ramp.SetPixel(x, y, Color.FromArgb(x * 255 / ramp.Width, x * 255 / ramp.Width, x * 255 / ramp.Width));
                    picPart.Image = ramp;
                    Call(form, "GetSelectedPixels");
                    var values = Field<System.Collections.Generic.List<int>>(form, "m_iMeasuredValues");
                    Field<ComboBox>(form, "cmbCalibrationUnits").SelectedItem = CalibrationUnits.Millimeters;
                    Field<PopupDialogLib.ucValidatedNumberEntry>(form, "txtMeasuredDistance")._InputText = "100";
                    Call(form, "Event_btnComputeScale_Click", form, EventArgs.Empty);
                    Call(form, "Event_btnSaveScale_Click", form, EventArgs.Empty);
                    CalibrationUnits units; double scale, distance;
                    InspectionManager.Instance().GetSensorCalibration(out units, out scale, out distance, SensorID.FromIndex(0), true);
                    Point[] ends = Field<Point[]>(form, "m_pntLineMarkers");
                    return new double[] { values.Count, values[0], values[values.Count - 1], scale, 100.0 / (ends[1].X - ends[0].X), distance, (int)units };
                }
            }

            // The circle over a white picture a quarter of the box: its profile reads the picture where
            // the circle is on it and black off it; the samples (white, black).
            public int[] AnalyseCircleOverSmallImage()
            {
                using (var form = new frmImageAnalyis(0))
                {
                    Open(form);
                    var picPart = Field<PictureBox>(form, "picPart");
                    var small = new Bitmap(picPart.Width / 2, picPart.Height / 2);
                    using (Graphics g = Graphics.FromImage(small)) g.Clear(Color.White);
                    picPart.Image = small;
                    PropertyInfo shape = typeof(frmImageAnalyis).GetProperty("_DrawingType", Private);
                    shape.SetValue(form, Enum.Parse(shape.PropertyType, "enCircle"), null);
                    Call(form, "GetSelectedPixels");
                    var values = Field<System.Collections.Generic.List<int>>(form, "m_iMeasuredValues");
                    return new[] { values.Count(v => v == 255), values.Count(v => v == 0) };
                }
            }
        }

        readonly Scene m_scene;

        public LightingAndImageAnalysisTests(LaneDomain lane) { m_scene = lane.Scene; }

        [Fact]
        public void EditLighting_OkKeepsTheLightAndCancelPutsTheBoardBack()
        {
            Assert.Equal("0:84  OK 42,42 84,84; 42:42  Cancel 42,42 84,84; ", m_scene.EditLighting(42));
        }

        [Fact]
        public void ImageAnalysis_ProfileFollowsTheImageAndScaleIsSaved()
        {
            double[] r = m_scene.AnalyseImage();
            Assert.True(r[0] > 100);
            Assert.True(r[1] < r[2]);
            Assert.Equal(r[4], r[3], 6);
            Assert.Equal(100.0, r[5]);
            Assert.Equal((double)(int)CalibrationUnits.Millimeters, r[6]);
        }

        [Fact]
        public void ImageAnalysis_CircleOverASmallerImageReadsBlackOffIt()
        {
            int[] r = m_scene.AnalyseCircleOverSmallImage();
            Assert.True(r[0] > 0 && r[1] > 0, string.Join(" ", r));
        }
    }
}
