using System.Windows.Forms;
using Lane_GUI;
using Misc.Intellispec;
using Xunit;

namespace Intellispec.Tests
{
    // Lane Setup > Machine Part Correlation on PartAndLaneSetupTests' lane process: an offset typed into a machine
    // part's box (its text, as typing leaves it) is saved and shown on reopening; so is a count typed again after
    // the count box was left, whose rows can then be edited.
    public partial class PartAndLaneSetupTests
    {
        public sealed partial class Scene
        {
            public string[] TypedCorrelationOffset()
            {
                bool editable = false;
                Menu<frmMachinePartCorrelation>("Event_tsmiMachinePartCorrelation_Click", form =>
                {
                    form.Controls["numOffset1"].Text = "7";
                    NumericUpDown count = Field<NumericUpDown>(form, "m_numCount");
                    count.Text = "2";
                    count.Value.ToString();   // (as leaving the box takes its text)
                    count.Text = "3";
                    editable = form.Controls["numOffset3"].Enabled;
                    ((Button)form.Controls["btnOK"]).PerformClick();
                });
                string shown = null;
                Menu<frmMachinePartCorrelation>("Event_tsmiMachinePartCorrelation_Click", form =>
                {
                    shown = form.Controls["numOffset1"].Text;
                    ((Button)form.Controls["btnCancel"]).PerformClick();
                });
                return new[] { Saved().GetCorrelationOffset(new MPJoseIndex(0)).ToString(), shown, Saved().NumberOfMachineParts.ToString(), editable.ToString() };
            }
        }

        [Fact]
        public void MachinePartCorrelation_ATypedOffsetIsSavedAndShownOnReopening()
        {
            Assert.Equal(new[] { "7", "7", "3", "True" }, m_lane.Ask("TypedCorrelationOffset"));
        }
    }
}
