/*
 * Drives the lane GUI's diverter interface form inside the lane process and returns what it shows
 * as strings, so the facts at the end of the file can compare them after asking for each scene
 * method by name. Each scene opens the form through Menu with the menu item's handler name. It
 * then waits for the form's IsConnected flag and reads or sets private controls through Field,
 * Call and Press. The product scene opens the form twice and also reads the part program file
 * written in between, so the saved form, the file and the reloaded form can all be compared.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Lane_GUI;
using Xunit;

namespace Intellispec.Tests
{
    // Hardware Setup > Diverter Interface on PartAndLaneSetupTests' lane process, connected to the OPC stand-in: a
    // product set up in the wizard (description and dimensions) shows in the products table; chosen as the current
    // product, the diverter's OK keeps it in the part program's file, and the table shows it on reopening.
    public partial class PartAndLaneSetupTests
    {
        public sealed partial class Scene
        {
            /// <summary>
            /// Returns three strings: the first product row after the wizard, the text inside the
            /// file's Diverter element, and the first product row after reopening. The third value
            /// comes only from what the first session's OK kept, because the form is opened anew.
            /// </summary>
            public string[] DiverterProduct()
            {
                string shown = null, reopened = null;
                Menu<FormDiverterInterface>("Event_tsmiDiverterInterface_Click", form =>
                {
                    Products(form);
                    // Each wizard field is set only after its step is selected, in step order, as
                    // a user would reach it.
                    Menu<FormDiverterProductWizard>(() => Click(Field<Control>(form, "btnProductSetupWizard")), wizard =>
                    {
                        Call(wizard, "OnStepSelected", 1);
                        Field<Control>(wizard, "txtDescription").Text = "Cola";
                        Call(wizard, "OnStepSelected", 2);
                        Field<PopupDialogLib.PNumericUpDownV2>(wizard, "numDistance").Value = 120;
                        Field<PopupDialogLib.PNumericUpDownV2>(wizard, "numWidth").Value = 45;
                        // OnOK is called with the wizard as sender, the way its event would call
                        // it.
                        Call(wizard, "OnOK", wizard, EventArgs.Empty);
                    });
                    // This is read before a current product is chosen, so it reflects the wizard
                    // alone.
                    shown = Product1(form);
                    Field<ComboBox>(form, "cmbCurrentProduct").SelectedIndex = 0;
                    // OK comes last, after the current product is set; the second session and the
                    // file read below depend on what it writes.
                    Press(form, "Event_ucControlButtons_ButtonClicked", PopupDialogLib.ControlButton.OK);
                });
                Menu<FormDiverterInterface>("Event_tsmiDiverterInterface_Click", form =>
                {
                    Products(form);
                    reopened = Product1(form);
                });
                // The name pattern is "(" plus the current part program's name plus ")" and any
                // suffix, with the .PPP extension. Single fails the scene if no file or more than
                // one file matches.
                string file = Directory.GetFiles(GUIElementsLib.ProjectFileLocations.BuildPartProgramPath(), "(" + InspectionManagerLib.InspectionManager.Instance()._CurrentPartProgram._PartProgramName + ")*.PPP").Single();
                // Index 1 of the split is the text between the first <Diverter> and the following
                // </Diverter>. A file without the tag throws here.
                string diverter = File.ReadAllText(file).Split(new[] { "<Diverter>", "</Diverter>" }, StringSplitOptions.None)[1];
                // Each tag becomes a space, and splitting on an empty separator array splits on
                // whitespace, so the element's contents collapse to single-spaced words such as "1
                // Cola".
                return new[] { shown, string.Join(" ", Regex.Replace(diverter, "<[^>]+>", " ").Split(new char[0], StringSplitOptions.RemoveEmptyEntries)), reopened };
            }

            // Once its auto-connect has run, the products tab.
            static void Products(FormDiverterInterface form)
            {
                // Polls at most 50 times, 100 ms apart (about 5 s), pumping messages so the form's
                // connect can finish. If it never connects, the loop ends without failing.
                for (int i = 0; i < 50 && !Field<bool>(form, "IsConnected"); i++, Thread.Sleep(100)) Application.DoEvents();
                Field<PopupDialogLib.ucTransTabControl>(form, "tabControl1").SelectedTab = Field<PopupDialogLib.ucTransTabPage>(form, "tabPage3");
            }

            /// <summary>
            /// Joins the first product row's description, distance and width boxes, e.g. "Cola 120
            /// 45".
            /// </summary>
            static string Product1(FormDiverterInterface form)
            {
                return string.Join(" ", new[] { "Description", "Distance", "Width" }.Select(v => Field<Control>(form, "txtProduct1" + v).Text));
            }

            // The alternate numbers' boxes (Diverted, Straight) before the PLC reports them, and as it reports 7 and 3.
            public string[] DiverterAlternateNumbers()
            {
                var shown = new System.Collections.Generic.List<string>();
                Menu<FormDiverterInterface>("Event_tsmiDiverterInterface_Click", form =>
                {
                    for (int i = 0; i < 50 && !Field<bool>(form, "IsConnected"); i++, Thread.Sleep(100)) Application.DoEvents();
                    // Gives each box's Value, or "hidden" while the box is not Visible, e.g.
                    // "hidden hidden" before any PLC write.
                    Func<string> boxes = () => string.Join(" ", new[] { "Diverted", "Straight" }.Select(v => Field<PopupDialogLib.PNumericUpDownV2>(form, "txtAlternateNumber" + v)).Select(b => b.Visible ? b.Value.ToString() : "hidden"));
                    shown.Add(boxes());
                    // Adds a "PLC" group to the form's own OPC server, so the items written here
                    // are ones the form reads. The second snapshot follows the writes with no
                    // message pumping in between.
                    OPCAutomation.OPCItems plc = Field<OPCAutomation.OPCServerClass>(form, "MyOPCServer").OPCGroups.Add("PLC").OPCItems;
                    plc.AddItem("AlternateNumberDiverted", 0).Write((byte)7);
                    plc.AddItem("AlternateNumberStraight", 0).Write((byte)3);
                    shown.Add(boxes());
                });
                return shown.ToArray();
            }

            // The pulses per shift as the PLC reports them, an unsigned 32-bit 12.
            public string[] DiverterPulsesPerShift()
            {
                string shown = null;
                Menu<FormDiverterInterface>("Event_tsmiDiverterInterface_Click", form =>
                {
                    for (int i = 0; i < 50 && !Field<bool>(form, "IsConnected"); i++, Thread.Sleep(100)) Application.DoEvents();
                    // 12u is a uint, so the item is written as an unsigned 32-bit value.
                    Field<OPCAutomation.OPCServerClass>(form, "MyOPCServer").OPCGroups.Add("PLC").OPCItems.AddItem("PulsesPerShift", 0).Write(12u);
                    shown = Field<PopupDialogLib.PNumericUpDownV2>(form, "txtPulsesPerShift").Value.ToString();
                });
                return new[] { shown };
            }
        }

        [Fact]
        public void DiverterInterface_AProductSetUpInTheWizardIsKeptInThePartProgram()
        {
            // "1 Cola" is the Diverter element's text with its tags stripped, as DiverterProduct
            // builds it.
            Assert.Equal(new[] { "Cola 120 45", "1 Cola", "Cola 120 45" }, m_lane.Ask("DiverterProduct"));
        }

        [Fact]
        public void DiverterInterface_TheAlternateNumbersShowOnlyOnceThePLCReportsThem()
        {
            // The first pair is taken before the writes and the second after them.
            Assert.Equal(new[] { "hidden hidden", "7 3" }, m_lane.Ask("DiverterAlternateNumbers"));
        }

        [Fact]
        public void DiverterInterface_ShowsThePulsesPerShiftThePLCReports()
        {
            Assert.Equal(new[] { "12" }, m_lane.Ask("DiverterPulsesPerShift"));
        }
    }
}
