using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using ChromaPulseBoard;
using ChromaPulseLib;
using Misc.Exceptions;
using Xunit;

namespace Intellispec.Tests
{
    // The lighting control board of a lane (the stand-in on 127.0.0.1:3828) driven through
    // ChromaPulseLib's own clients, as Lane_GUI's "edit lighting" screen and focus/aperture
    // screen use them.
    public class LightingBoardTests : IDisposable
    {
        // The board address as the lane's settings hold it (SensorConfiguration.LCB1_IPAddress:
        // the address bytes in network order), here pointing at the stand-in.
        static readonly uint BoardAddress = BitConverter.ToUInt32(IPAddress.Loopback.GetAddressBytes(), 0);

        /// <summary>
        /// Kept so Dispose can put the shared exception handler back.
        /// </summary>
        readonly Action<Exception> m_savedLog = DefaultExceptionHandler.LogException;
        readonly List<Exception> m_logged = new List<Exception>();

        public LightingBoardTests()
        {
            DefaultExceptionHandler.LogException = e => m_logged.Add(e);
            // Clearing the last intensities and delays keeps one test's sent values out of the
            // next test's checks.
            LastIntensities.ClearAll();
            LastDelays.ClearAll();
        }

        public void Dispose()
        {
            DefaultExceptionHandler.LogException = m_savedLog;
        }

        // Array 0 of the camera: its zones on strobe 2 of board 1, zone z on the given output.
        static CameraLightingModule Lighting(params int[] outputs)
        {
            var lighting = new CameraLightingModule();
            LightArray array = lighting.Arrays[0];
            array.Enabled = true;
            array.LightType = (int)LightTypes.FILL;
            // One active zone per output given, so Lighting(3, 4) yields zone 0 on output 3 and
            // zone 1 on output 4.
            array.NumberOfActiveZones = outputs.Length;
            for (int zone = 0; zone < outputs.Length; zone++)
            {
                array.ZoneBoardNumber[zone] = 0;
                // Board and strobe numbers are zero-based here: 0 and 1 are board 1 and strobe 2,
                // and the board later reports strobe 1.
                array.ZoneStrobeNumber[zone] = 1;
                array.ZoneOutputNumber[zone] = outputs[zone];
            }
            // Dwells scale from this maximum: intensity 50 gives a dwell of 100 and intensity 100
            // gives 200.
            lighting.Calibration.MaxPulse = 200;
            return lighting;
        }

        [Fact]
        public void TheBoardsFirmwareVersionsAreRead()
        {
            using (var board = new Board(IPAddress.Loopback) { Version = 117 })
            {
                var versions = new LightingControllerVersion();
                // Only the first of the four board addresses is set; the other three read back
                // version 0.
                versions.SetIpAddresses(BoardAddress, 0, 0, 0);
                Assert.Equal(new uint[] { 117, 0, 0, 0 }, versions.GetVersions());
                versions.CloseSession();
            }
        }

        [Fact]
        public void AnIntensityAndADelayAreSentAndComeBackInTheNextSession()
        {
            using (var board = new Board(IPAddress.Loopback))
            {
                var controller = new LightingController();
                // The session sends to the one board address, with outputs 3 and 4 taken from
                // Lighting(3, 4).
                controller.OpenEditSession(BoardAddress, 0, 0, 0, Lighting(3, 4));
                var delays = new LightingDelays();
                // Indexes are array, then zone: zone 0 gets delay 25 and zone 1 gets delay 7.
                delays[0, 0] = 25;
                delays[0, 1] = 7;
                controller.SetDelays(delays);
                var intensities = new LightingIntensities();
                intensities[0, 0] = 50;
                intensities[0, 1] = 100;
                controller.UpdateLighting(intensities);
                controller.CloseEditSession();

                // Strobe 1 is the index Lighting gave every zone; Delays and Dwells are indexed by
                // strobe, then output.
                Assert.Equal(1, board.LastStrobe);
                Assert.Equal(25, board.Delays[1][3]);
                Assert.Equal(100, board.Dwells[1][3]);   // 50 % of the 200 us maximum pulse
                Assert.Equal(7, board.Delays[1][4]);
                // Intensity 100 is the full 200 maximum pulse.
                Assert.Equal(200, board.Dwells[1][4]);

                // A new session on the same board sets only output 4; output 3 keeps the dwell
                // and delay it was given before.
                controller = new LightingController();
                controller.OpenEditSession(BoardAddress, 0, 0, 0, Lighting(4));
                intensities = new LightingIntensities();
                intensities[0, 0] = 25;
                controller.UpdateLighting(intensities);
                controller.CloseEditSession();

                // One frame arrived per session, so two in total.
                Assert.Equal(2, board.FramesReceived);
                Assert.Equal(25, board.Delays[1][3]);
                Assert.Equal(100, board.Dwells[1][3]);
                Assert.Equal(50, board.Dwells[1][4]);
                var dwells = new int[16];
                // GetLastDwells fills the 16-output array with what was last sent to this address
                // across both sessions: 100 for output 3 and 50 for output 4.
                LastIntensities.GetLastDwells(BoardAddress, dwells);
                Assert.Equal(new[] { 100, 50 }, new[] { dwells[3], dwells[4] });
                // Neither session logged an exception.
                Assert.Empty(m_logged);
            }
        }

        // The edit lighting screen's picture of an array: each zone in its colour at its
        // intensity, the array's band masked with the background (light yellow when selected).
        [Fact]
        public void AnArraysZonesAreDrawnInTheirColourAndIntensity()
        {
            // Zone 0 keeps its default red and gets full intensity; zone 1 is set to blue but left
            // at intensity 0.
            CameraLightingModule lighting = Lighting(0, 1);
            lighting.Arrays[0].ZoneColor[1] = LightingConstants.LightColorBlue;
            var intensities = new LightingIntensities();
            intensities[0, 0] = 100;
            using (var box = new PictureBox { Width = 800, Height = 200, Image = new Bitmap(800, 200) })
            {
                // The last argument draws the array as selected, which the light yellow pixel at
                // the left edge checks.
                new LightArrayGraphics(lighting, false).DrawArrayGraphic(box, 0, intensities, true);
                var bitmap = (Bitmap)box.Image;
                Assert.Equal(DisplayColors.GetFillColor(100, LightingConstants.LightColorRed).ToArgb(), bitmap.GetPixel(400, 50).ToArgb());
                // The point at (400, 150) reads black, not zone 1's blue.
                Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(400, 150).ToArgb());
                Assert.Equal(DisplayColors.LightYellow.ToArgb(), bitmap.GetPixel(5, 100).ToArgb());
            }
        }

        // A panel array is one square in its zone 0 colour, drawn over the array's black square.
        [Fact]
        public void APanelArrayIsDrawnAsOneSquareInItsColour()
        {
            CameraLightingModule lighting = Lighting(0);
            lighting.Arrays[0].LightType = (int)LightTypes.PANEL;
            var intensities = new LightingIntensities();
            intensities[0, 0] = 100;
            using (var box = new PictureBox { Width = 400, Height = 200, Image = new Bitmap(400, 200) })
            {
                new LightArrayGraphics(lighting, false).DrawArrayGraphic(box, 0, intensities, false);
                // The centre of the 400 by 200 picture shows the panel's red at full intensity.
                Assert.Equal(DisplayColors.GetFillColor(100, LightingConstants.LightColorRed).ToArgb(), ((Bitmap)box.Image).GetPixel(200, 100).ToArgb());
            }
        }

        // The saved lighting's text may hold more arrays than the default 8 by 16 grid.
        [Fact]
        public void AnIntensityTextWithMoreThanEightArraysIsRead()
        {
            var grid = new int[9, 16];
            // Array 8 is the ninth, one past the default eight, and its last zone holds the only
            // non-zero value.
            grid[8, 15] = 42;
            var text = new System.IO.StringWriter();
            Misc.Arrays.ArrayIO.FormatMultiLine(text, grid, o_ => o_.ToString());
            // The grid size comes from the text, giving 9 arrays; the recorder collects any
            // messages the parse reports.
            LightingIntensities intensities = LightingIntensities.ParseIntensities(text.ToString(), new Misc.Text.Message.Recorder());
            Assert.Equal(9, intensities.ArrayCount);
            Assert.Equal(42, intensities.GetPreciseValue(8, 15));
        }

        [Fact]
        public void TheStepperIsResetMovedHomedAndMeasured()
        {
            using (var board = new Board(IPAddress.Loopback))
            {
                // The Y motor's range is set on the board before the stepper connects, so GetRange
                // can read it back.
                board.Motors["Y"].Range = 4321;
                var stepper = new StepperDevice();
                stepper.Connect(BoardAddress);
                try
                {
                    Assert.True(stepper.Init());
                    // The focus motor is the board's X motor: moving it to 1200 and then homing it
                    // shows up as X positions 1200 and 0.
                    stepper.GotoPosition(StepperDevice.Motor.Focus, 1200);
                    Assert.Equal(1200, board.Motors["X"].Position);
                    stepper.GoHome(StepperDevice.Motor.Focus);
                    Assert.Equal(0, board.Motors["X"].Position);
                    // The Z axis reads its range from the board's Y motor, and Y's current reads
                    // 900 by the end.
                    Assert.Equal(4321, stepper.GetRange(StepperDevice.Motor.Zaxis));
                    Assert.Equal(900, board.Motors["Y"].Current);
                }
                finally
                {
                    // Disposed in finally so the connection is released even if an assertion
                    // fails.
                    stepper.Dispose();
                }
                Assert.Empty(m_logged);
            }
        }

        [Fact]
        public void ABoardThatDoesNotAnswerTimesOut()
        {
            using (var board = new Board(IPAddress.Loopback) { Answers = false })
            {
                var controller = new LightingController();
                controller.OpenEditSession(BoardAddress, 0, 0, 0, Lighting(3));
                var intensities = new LightingIntensities();
                intensities[0, 0] = 50;
                controller.UpdateLighting(intensities);
                controller.CloseEditSession();

                // The update still reaches the board (dwell 100, half the 200 maximum), but the
                // missed reply is logged once as a timeout.
                Exception timeout = Assert.Single(m_logged);
                Assert.Equal("Did not receive a response from Lighting controller within 1000 ms", timeout.Message);
                Assert.Equal(100, board.Dwells[1][3]);

                // Cleared so the next single-entry check counts only the version request's
                // timeout.
                m_logged.Clear();
                var versions = new LightingControllerVersion();
                versions.SetIpAddresses(BoardAddress, 0, 0, 0);
                // With no reply, every version reads as 0.
                Assert.Equal(new uint[] { 0, 0, 0, 0 }, versions.GetVersions());
                Assert.Contains("Did not receive a response", Assert.Single(m_logged).Message);
                versions.CloseSession();
            }
        }
    }
}
