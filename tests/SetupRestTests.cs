using System.Linq;
using System.Windows.Forms;
using LaneConfigurationLib;
using Lane_GUI;
using RemoteClassLib;
using Xunit;

namespace Intellispec.Tests
{
    // The rest of Lane_GUI's setup menus (Select Features, reject delay calibration), on the lane window of
    // PartAndLaneSetupTests' lane process.
    public partial class PartAndLaneSetupTests
    {
        public sealed partial class Scene
        {
            // Lane Setup > Select Features > Defect Recording: recording switched off in its configuration is
            // saved and sent to the real-time side.
            public string[] DefectRecording()
            {
                LaneConfiguration.Instance().SaveDefectiveImages = true;
                ToolStripMenuItem features = Field<ToolStripMenuItem>(m_lane, "tsmiSelectFeatures");
                Sent();
                Menu<FormDefectRecordingConfiguration>(() => features.DropDownItems[0].PerformClick(), form =>
                {
                    Field<PopupDialogLib.PTransCheckBoxV2>(form, "chkEnableDefectRecording").Checked = false;
                    Press(form, "Event_ucControlButtons_ButtonClicked", PopupDialogLib.ControlButton.OK);
                });
                return new[] { Saved().SaveDefectiveImages.ToString(), Sent().Contains(Code(REMOTE_FACTORY_MSGS.REMOTECOMMANDS_CLASS_NEW, RemoteCommands.Commands.SetSaveDefectImagesEnabled)).ToString() };
            }

            // Hardware Setup > Reject Delay Calibration: the delay entered is saved and sent to the part tracker.
            public string[] RejectDelay()
            {
                Sent();
                Menu<PopupDialogLib.KeypadPopup>("Event_tsmiRejectDelayCalibration_Click", keypad =>
                {
                    Field<PopupDialogLib.ucValidatedNumberEntry>(keypad, "txtEnteredNumber")._InputText = "480";
                    keypad.DialogResult = DialogResult.OK;
                });
                return new[] { Saved().RejecterDelay1.ToString(), Sent().Contains(Code(REMOTE_FACTORY_MSGS.PARTTRACKERCOMMANDS_CLASS_NEW, PartTrackerCommands.Commands.SetRejecterDelays)).ToString() };
            }
        }
    }

    public class SetupRestTests : IClassFixture<PartAndLaneSetupTests.LaneProcess>
    {
        readonly PartAndLaneSetupTests.LaneProcess m_lane;

        public SetupRestTests(PartAndLaneSetupTests.LaneProcess lane) { m_lane = lane; }

        [Fact]
        public void SelectFeatures_DefectRecordingSwitchedOffIsSavedAndSent()
        {
            Assert.Equal(new[] { "False", "True" }, m_lane.Ask("DefectRecording"));
        }

        [Fact]
        public void RejectDelayCalibration_TheDelayEnteredIsSavedAndSent()
        {
            Assert.Equal(new[] { "480", "True" }, m_lane.Ask("RejectDelay"));
        }
    }
}
