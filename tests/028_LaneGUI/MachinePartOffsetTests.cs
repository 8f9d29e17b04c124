using System.Windows.Forms;
using Lane_GUI;
using Misc.Intellispec;
using Xunit;

namespace Intellispec.Tests
{
    // Lane Setup > Machine Part Correlation on PartAndLaneSetupTests' lane process: an offset typed into a machine
    // part's box (its text, as typing leaves it) is saved and shown on reopening.
    public partial class PartAndLaneSetupTests
    {
        public sealed partial class Scene
        {
            public string[] TypedCorrelationOffset()
            {
                Menu<frmMachinePartCorrelation>("Event_tsmiMachinePartCorrelation_Click", form =>
                {
                    form.Controls["numOffset1"].Text = "7";
                    ((Button)form.Controls["btnOK"]).PerformClick();
                });
                string shown = null;
                Menu<frmMachinePartCorrelation>("Event_tsmiMachinePartCorrelation_Click", form =>
                {
                    shown = form.Controls["numOffset1"].Text;
                    ((Button)form.Controls["btnCancel"]).PerformClick();
                });
                return new[] { Saved().GetCorrelationOffset(new MPJoseIndex(0)).ToString(), shown };
            }
        }

        [Fact]
        public void MachinePartCorrelation_ATypedOffsetIsSavedAndShownOnReopening()
        {
            Assert.Equal(new[] { "7", "7" }, m_lane.Ask("TypedCorrelationOffset"));
        }
    }
}
