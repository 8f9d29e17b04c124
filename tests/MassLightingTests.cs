using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using InspectionManagerLib;
using Lane_GUI;
using RemoteClassLib;
using Xunit;

namespace Intellispec.Tests
{
    public partial class HardwareAndMassSetupTests
    {
        public sealed partial class Scene
        {
            // Adjust Lighting on the mass sensor, from its menu: Find on the upper zone reads the sensor at 25 % (backlight
            // 1000) and 75 % (2000) and sets 50 % for a target of 1500; the lower zone set to 30 %; OK keeps them in the
            // part program's file and sends them to the sensor. Reopened, the screen shows them; Cancel keeps them.
            // Answers the readings taken, the screen's values on reopening, the file's lighting and the lighting check.
            public string MassLighting()
            {
                int reads = 0;
                Reply(REMOTE_FACTORY_MSGS.INSPECTIONEDITCOMMANDS_CLASS_NEW, (int)InspectionEditCommands.Commands.GetMassResultsAndReset, () =>
                {
                    var ints = Enumerable.Repeat(-1, 600).ToArray();
                    ints[100] = 1000 * ++reads;   // LastMassBacklightReadings
                    return ints.SelectMany(BitConverter.GetBytes).ToArray();
                });
                string shown = "";
                Sent();
                Utility.GuiUtility.SetShuttingDownEventName("GUIProcessShutdownStartedEvent" + Lane);
                try
                {
                    Answer<frmMassLighting>(() => Menu("Event_tsmiSensorScalarLighting_Click", 1), form =>
                    {
                        form._Target.Value = 1500;
                        form.Find(1);
                        form._InUse[0].Checked = true;
                        form._Intensity[0].Value = 30;
                        Field<Button>(form, "m_ok").PerformClick();
                    });
                    Answer<frmMassLighting>(() => Menu("Event_tsmiSensorScalarLighting_Click", 1), form =>
                    {
                        shown = string.Join(",", Enumerable.Range(0, 3).Select(i => form._InUse[i].Checked + ":" + form._Intensity[i].Value));
                        form._Intensity[0].Value = 90;
                        form.CancelButton.PerformClick();
                    });
                }
                finally
                {
                    Utility.GuiUtility.SetShuttingDownEventName(null);
                }
                object read = new InspectionPartProgram();
                PSerialization.FileElements.Document.declare(Directory.GetFiles(GUIElementsLib.ProjectFileLocations.BuildPartProgramPath(), "(Bottle)*.PPP").Single(), new Misc.Text.Message.Recorder())
                    .declareSectionType("PartPrograms").declareSingleSection("Single Part Program").deserialize(ref read, typeof(InspectionPartProgram), "Inspections", new Misc.Text.Message.Recorder());
                ChromaPulseLib.LightingIntensities saved = ((InspectionPartProgram)read)._SensorPartProgram[1]._LightingIntensities;
                bool check = (bool)typeof(frmLane).GetMethod("CheckMassLighting", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { 1, false });
                return reads + " " + shown + " " + string.Join(",", Enumerable.Range(0, 3).Select(i => saved[1, i] + ":" + saved[0, i])) + " "
                    + InspectionManager.Instance()._CurrentPartProgram._SensorPartProgram[1]._LightingIntensities[0, 0] + " " + check + " "
                    + Sent().Count(m => m.StartsWith(RC(RemoteCommands.Commands.SetMassEmitterParameters)));
            }

            // Mass Data Log with the count from the lane's mass settings: their file, with its count of 200, is in the
            // station's Logs folder.
            public string MassDataLogSettings()
            {
                AnswerBoxes(() => new sensorLogging().SetLogging(1, true, 0), DialogResult.OK);
                return File.ReadAllText(Path.Combine(GUIElementsLib.ProjectFileLocations.SystemLogDirectory, "mass_86.ini")).Trim();
            }
        }
    }

    public class MassLightingTests : IClassFixture<HardwareAndMassSetupTests.LaneDomain>
    {
        readonly HardwareAndMassSetupTests.Scene m_scene;

        public MassLightingTests(HardwareAndMassSetupTests.LaneDomain lane) { m_scene = lane.Scene; }

        [Fact]
        public void AdjustLighting_FindsAChannelFromTwoReadingsAndOkKeepsTheLightingInThePartProgram()
        {
            Assert.Equal("2 True:30,True:50,False:0 1:30,1:50,0:0 30 True 5", m_scene.MassLighting());
        }

        [Fact]
        public void MassDataLog_KeepsTheLanesMassSettingsInTheLogsFolder()
        {
            Assert.Equal("[DIAG]" + System.Environment.NewLine + "logDataCount=200", m_scene.MassDataLogSettings());
        }
    }
}
