/*
 * Lists every other inspection of the tree's current sensor as a check box, and checks those
 * already in the logical operation's combinator input. On OK the caller reads _CombinatorInput,
 * built from the checked rows, together with _EditedInspection. FormIfBlockSetupManager collects
 * the tree nodes handed to it, in order.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using InspectionManagerLib;
using InspectionManagerLib.LogicalOperations;
using RemoteClassLib;

namespace TreeViewLib
{
    /// <summary>
    /// The editor of a logical operation: which inspections of the sensor are its inputs (checked);
    /// OK hands them to the tree, which applies them.
    /// </summary>
    public class FormEditLogicalOperation : Form
    {
        readonly LogicalOperationsBase m_inspection;
        readonly CheckedListBox m_inputs = new CheckedListBox();
        /// <summary>
        /// Kept parallel to the list's items: row i shows the inspection m_ids[i], and this is how
        /// checked rows map back to IDs.
        /// </summary>
        readonly List<InspectionID> m_ids = new List<InspectionID>();

        public FormEditLogicalOperation(EditLock editLock, PartTreeView owner, LogicalOperationsBase inspection)
        {
            m_inspection = inspection;
            Text = inspection._FullInspectionNameDisplay;
            m_inputs.Dock = DockStyle.Fill;
            m_inputs.CheckOnClick = true;
            InspectionPartProgram ipp = InspectionManager.Instance()._CurrentPartProgram;
            // Without a part program, or without such a sensor, the list stays empty.
            SensorPartProgram sensor = ipp == null ? null : ipp.GetSensorPart(owner._CurrentSensorID);
            if (sensor != null)
            {
                foreach (InspectionBase candidate in ipp._InspectionList)
                {
                    // The operation itself is left out, so it cannot become its own input;
                    // inspections of other sensors are left out too.
                    if (candidate == inspection || !sensor._SensorInspections.Contains(candidate._UniqueID)) continue;
                    m_ids.Add(candidate._UniqueID);
                    // A row starts checked when its inspection already feeds the operation.
                    m_inputs.Items.Add(candidate._FullInspectionNameDisplay, inspection._CombinatorInput.Contains(candidate._UniqueID));
                }
            }
            FlowLayoutPanel buttons = new FlowLayoutPanel() { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40 };
            Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => { DialogResult = DialogResult.OK; Close(); };
            cancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };
            // With right-to-left flow, Cancel is added first and so stands at the right, with OK
            // to its left.
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            // The fill list is added before the bottom panel, so the panel docks first and the
            // list takes only the space above it.
            Controls.Add(m_inputs);
            Controls.Add(buttons);
        }

        public CombinatorBase _EditedInspection { get { return m_inspection; } }

        /// <summary>The checked inspections.</summary>
        public List<InspectionID> _CombinatorInput
        {
            get
            {
                List<InspectionID> input = new List<InspectionID>();
                // CheckedIndices are row numbers, which m_ids turns into IDs; for example, rows 0
                // and 2 checked give m_ids[0] and m_ids[2].
                foreach (int index in m_inputs.CheckedIndices) input.Add(m_ids[index]);
                return input;
            }
        }
    }

    /// <summary>The if block's setup dialog: takes the nodes clicked in the tree while it is shown.</summary>
    public class FormIfBlockSetupManager
    {
        /// <summary>
        /// Nodes are kept in the order NodeSelected receives them, and repeats are kept.
        /// </summary>
        readonly List<SimpleInspectionTreeNode> m_selected = new List<SimpleInspectionTreeNode>();

        public bool DialogVisible { get; set; }

        public void NodeSelected(SimpleInspectionTreeNode node)
        {
            m_selected.Add(node);
        }
    }
}
