/*
 * Drives autofocus from a sensor's menu against a simulated lighting board and a focus-dependent
 * camera image, and checks where it ends. AutoFocus configures sensor 0 for a focus motor, opens a
 * board on the loopback address and registers a reply to offline-image requests, which draws
 * stripes whose contrast depends on the board motor's X position. It then opens the focus dialog,
 * presses autofocus, answers any message boxes with OK, and reads the chart's valued points before
 * cancelling the dialog. CameraFocusTests shares one lane domain per test class through an xUnit
 * class fixture and compares the single result string.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using InspectionManagerLib;
using LaneConfigurationLib;
using Lane_GUI;
using RemoteClassLib;
using Xunit;

namespace Intellispec.Tests
{
    public partial class HardwareAndMassSetupTests
    {
        public sealed partial class Scene
        {
            // Autofocus from the sensor's menu: the focus motor (the stepper gateway of the lighting
            // board stand-in) steps through its range of 1000; the camera's image is sharpest at 600.
            // Answers the points charted with a value, the best one, and where the motor and the
            // part program end.
            public string AutoFocus()
            {
                SensorConfiguration camera = LaneConfiguration.Instance().SensorConfiguration[0];
                camera.DataWidth = 640;
                camera.DataHeight = 480;
                camera.HasFocusControl = true;
                camera.FocusRange = 1000;
                // BitConverter reads the loopback bytes in the machine's byte order, so the stored
                // number holds the address bytes in the same order as IPAddress gives them.
                camera.Gateway_IPAddress = BitConverter.ToUInt32(IPAddress.Loopback.GetAddressBytes(), 0);
                int snaps = 0;
                // The board exists only inside this using block, so every motor step and image
                // reply happens while autofocus runs within it.
                using (var board = new ChromaPulseBoard.Board(IPAddress.Loopback))
                {
                    // Stripes 8 pixels wide whose contrast falls off away from 600; each image its own blue.
                    Reply(REMOTE_FACTORY_MSGS.IMAGECOMMANDS_CLASS_NEW, (int)ImageCommands.Commands.GetOfflineImage, () =>
                    {
                        // Contrast drops by one for every 4 steps away from 600 and stops at zero:
                        // 600 gives 200, 400 gives 200 − 50 = 150, and any position 800 or more
                        // steps away gives 0.
                        int contrast = Math.Max(0, 200 - Math.Abs(board.Motors["X"].Position - 600) / 4);
                        using (var image = new Bitmap(640, 480))
                        using (var png = new MemoryStream())
                        {
                            using (Graphics g = Graphics.FromImage(image))
                            {
                                // snaps counts the images served; taking it modulo 256 keeps the
                                // blue within Color.FromArgb's 0–255 range, which throws past 255.
                                g.Clear(Color.FromArgb(0, 0, ++snaps % 256));
                                // Red carries the contrast, so the stripes are only as distinct
                                // from the background as the motor is near 600.
                                using (var brush = new SolidBrush(Color.FromArgb(contrast, 0, snaps % 256)))
                                    for (int x = 0; x < 640; x += 16) g.FillRectangle(brush, x, 0, 8, 480);
                            }
                            // The reply is the PNG bytes of the whole 640 × 480 image.
                            image.Save(png, ImageFormat.Png);
                            return png.ToArray();
                        }
                    });
                    string charted = "";
                    Answer<frmFocusAperture>(() => Menu("Event_tsmiSensorCameraFocus_Click"), form =>
                    {
                        AnswerBoxes(() => Call(form, "Event_btnAutoFocus_Click", form, EventArgs.Empty), DialogResult.OK);
                        // Points whose Y is NaN carry no value, so only charted measurements count
                        // and only they can be the best.
                        DataPoint[] points = Field<Chart>(form, "chart1").Series[0].Points.Where(p => !double.IsNaN(p.YValues[0])).ToArray();
                        // The result holds the count of valued points and the X of the highest
                        // one; First throws if no point has a value.
                        charted = points.Length + " " + points.OrderByDescending(p => p.YValues[0]).First().XValue;
                        // Setting DialogResult closes the modal dialog so Answer can return.
                        form.DialogResult = DialogResult.Cancel;
                    });
                    // Four numbers separated by spaces: points charted, best X, the motor's final
                    // position and the focus position saved in the current part program's first
                    // sensor.
                    return charted + " " + board.Motors["X"].Position + " " + InspectionManager.Instance()._CurrentPartProgram._SensorPartProgram[0]._FocusPosition;
                }
            }
        }
    }

    public class CameraFocusTests : IClassFixture<HardwareAndMassSetupTests.LaneDomain>
    {
        readonly HardwareAndMassSetupTests.Scene m_scene;

        /// <summary>
        /// The scene comes from the fixture, so all tests of this class share one lane domain.
        /// </summary>
        public CameraFocusTests(HardwareAndMassSetupTests.LaneDomain lane) { m_scene = lane.Scene; }

        [Fact]
        public void Autofocus_StepsTheFocusMotorChartsTheSharpnessAndEndsAtTheBest()
        {
            // Expects 21 valued points, the best at 600, and both the motor and the part program
            // left at 600.
            Assert.Equal("21 600 600 600", m_scene.AutoFocus());
        }
    }
}
