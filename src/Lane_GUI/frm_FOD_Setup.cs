// Added: frm_FOD_Setup, the freeze-on-defect settings dialog that frmLane opens from its sensor and lane
// freeze-on-defect views, which no file of the first commit declares; written from its two callers
// (frmLane_FreezeOnDefect): they fill its properties, show it, and on OK or Yes read them back and save them.
// The part-or-sensor mode and the automatic image switch are lane settings, shown only for the lane.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Misc.Intellispec;
using PopupDialogLib;
using RemoteClassLib;

namespace Lane_GUI
{
    /// <summary>
    /// Callers set the properties before showing the dialog and read them back afterwards. Each
    /// property goes straight to or from its control, with no copy kept.
    /// </summary>
    public class frm_FOD_Setup : PopupDialogBase
    {
        private readonly ComboBox cbFreezeMode = new ComboBox();
        private readonly ComboBox cbGraphicsMode = new ComboBox();
        private readonly ComboBox cbPartOrSensorMode = new ComboBox();
        private readonly NumericUpDown nudTimedRelease = new NumericUpDown();
        private readonly NumericUpDown nudMachinePart = new NumericUpDown();
        private readonly NumericUpDown nudMachinePartValue = new NumericUpDown();
        private readonly CheckBox chkHideEmptyPockets = new CheckBox();
        private readonly CheckBox chkLockOnEmptyPockets = new CheckBox();
        private readonly CheckBox chkAutoSwitchDisplay = new CheckBox();
        /// <summary>
        /// Top of the next row. Rows start at 80 and are 45 px apart, so the sensor's seven rows
        /// end at 395 and the lane's nine at 485, giving client heights of 505 and 595.
        /// </summary>
        private int m_nextTop = 80;

        public frm_FOD_Setup(ImageCommands.FOD_LaneOrSensor laneOrSensor)
        {
            // Three members count as the lane; any other value gets the sensor layout.
            bool isLane = laneOrSensor == ImageCommands.FOD_LaneOrSensor.Lane || laneOrSensor == ImageCommands.FOD_LaneOrSensor.FOD_Lane
                || laneOrSensor == ImageCommands.FOD_LaneOrSensor.kLane;
            Title = Text = "Freeze on Defect";
            // Enum.GetValues yields one entry per member name, so names sharing a value would be
            // listed twice. Distinct compares the boxed values and keeps one, and the property
            // setters select by that same value equality.
            cbFreezeMode.Items.AddRange(Enum.GetValues(typeof(ImageCommands.FOD_FreezeMode)).Cast<object>().Distinct().ToArray());
            cbGraphicsMode.Items.AddRange(Enum.GetValues(typeof(ImageCommands.FOD_GraphicsMode)).Cast<object>().Distinct().ToArray());
            cbPartOrSensorMode.Items.AddRange(Enum.GetValues(typeof(ImageCommands.FOD_PartOrSensorMode)).Cast<object>().Distinct().ToArray());
            // -1 is allowed so the value for none can be shown. The setter clamps into this range
            // because NumericUpDown throws for a Value outside it.
            nudTimedRelease.Minimum = -1;
            nudTimedRelease.Maximum = 3600;
            // Minimum stays at its default of 0.
            nudMachinePart.Maximum = MPIndex.MPCount;
            nudMachinePartValue.Minimum = -1;
            nudMachinePartValue.Maximum = int.MaxValue;
            AddRow("Freeze mode", cbFreezeMode);
            AddRow("Release after (s)", nudTimedRelease);
            AddRow("Graphics", cbGraphicsMode);
            AddRow("Machine part", nudMachinePart);
            AddRow("Machine part value", nudMachinePartValue);
            AddRow("Hide empty pockets", chkHideEmptyPockets);
            AddRow("Lock on empty pockets", chkLockOnEmptyPockets);
            // For a sensor these two controls are never added to the form, yet their properties
            // still read and write them.
            if (isLane)
            {
                AddRow("Part or sensor", cbPartOrSensorMode);
                AddRow("Switch images automatically", chkAutoSwitchDisplay);
            }
            // Its own size: the base then places OK and Cancel at its foot, below the rows.
            ClientSize = new Size(720, m_nextTop + 110);
        }

        private void AddRow(string caption, Control editor)
        {
            PTransLabelV2 label = new PTransLabelV2 { Text = caption, AutoSize = true, Location = new Point(27, m_nextTop) };
            editor.Location = new Point(380, m_nextTop);
            editor.Width = 300;
            // DropDownList lets the user pick only listed values, so SelectedItem is always one of
            // the enum values or null.
            if (editor is ComboBox) ((ComboBox)editor).DropDownStyle = ComboBoxStyle.DropDownList;
            Controls.Add(label);
            Controls.Add(editor);
            m_nextTop += 45;
        }

        public ImageCommands.FOD_FreezeMode _FreezeMode
        {
            get { return (ImageCommands.FOD_FreezeMode)cbFreezeMode.SelectedItem; }
            set { cbFreezeMode.SelectedItem = value; }
        }

        public ImageCommands.FOD_GraphicsMode _GraphicsMode
        {
            // With no selection this returns the enum's default instead of casting null.
            get { return cbGraphicsMode.SelectedItem == null ? default(ImageCommands.FOD_GraphicsMode) : (ImageCommands.FOD_GraphicsMode)cbGraphicsMode.SelectedItem; }
            set { cbGraphicsMode.SelectedItem = value; }
        }

        public ImageCommands.FOD_PartOrSensorMode _LanePartOrSensorMode
        {
            get { return (ImageCommands.FOD_PartOrSensorMode)cbPartOrSensorMode.SelectedItem; }
            set { cbPartOrSensorMode.SelectedItem = value; }
        }

        /// <summary>Seconds until a lock is released; -1 for none.</summary>
        public int _TimedRelease
        {
            // Read through frmMachinePartCorrelation.Number, as are the two machine-part fields.
            get { return frmMachinePartCorrelation.Number(nudTimedRelease); }
            // Clamped: 5000 becomes 3600 and -7 becomes -1.
            set { nudTimedRelease.Value = Math.Max(nudTimedRelease.Minimum, Math.Min(nudTimedRelease.Maximum, value)); }
        }

        public MPNormalIndex _SelectedMachinePart
        {
            get { return new MPNormalIndex(frmMachinePartCorrelation.Number(nudMachinePart)); }
            // The index is clamped to the range 0 through MPIndex.MPCount.
            set { nudMachinePart.Value = Math.Max(0, Math.Min(nudMachinePart.Maximum, value.Index)); }
        }

        public int _SelectedMachinePartValue
        {
            get { return frmMachinePartCorrelation.Number(nudMachinePartValue); }
            // Only the lower bound needs clamping, since no int exceeds the int.MaxValue maximum:
            // -5 becomes -1.
            set { nudMachinePartValue.Value = Math.Max(-1, value); }
        }

        public bool _HideEmptyPockets
        {
            get { return chkHideEmptyPockets.Checked; }
            set { chkHideEmptyPockets.Checked = value; }
        }

        public bool _LockOnEmptyPockets
        {
            get { return chkLockOnEmptyPockets.Checked; }
            set { chkLockOnEmptyPockets.Checked = value; }
        }

        public bool _AutoSwitchDisplay
        {
            get { return chkAutoSwitchDisplay.Checked; }
            set { chkAutoSwitchDisplay.Checked = value; }
        }
    }
}
