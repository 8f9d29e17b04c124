// Added: the window that saves a sensor's next images automatically (Images menu, and an inspection's request
// from the part tree), which frmLane creates once and shows again; no file of the first commit declares it.
// Start hands the settings to the real-time process, which writes the images; Stop ends it.
using System;
using System.Drawing;
using System.Windows.Forms;
using LaneConfigurationLib;
using RemoteClassLib;

namespace Lane_GUI
{
    public class frmImageAutoSave : Form
    {
        private readonly ComboBox m_sensor = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
        private readonly CheckBox m_onlineImages = new CheckBox { Text = "Online images", AutoSize = true };
        private readonly Label m_pathLabel = new Label { Text = "Save to:", AutoSize = true };
        private readonly TextBox m_path = new TextBox { Width = 420 };
        private readonly NumericUpDown m_quantity = new NumericUpDown { Minimum = 1, Maximum = 100000, Value = 100 };
        private readonly TextBox m_root = new TextBox { Width = 200, Text = "Image" };
        private readonly Button m_start = new Button { Text = "Start", Width = 120 };
        private readonly Button m_stop = new Button { Text = "Stop", Width = 120 };
        private RemoteCommands.AutoSaveRegisterMode m_registerMode;

        public frmImageAutoSave()
        {
            Text = "Auto Save Images";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(460, 260);
            var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(10) };
            layout.Controls.AddRange(new Control[] { new Label { Text = "Sensor:", AutoSize = true }, m_sensor, m_onlineImages, m_pathLabel, m_path,
                new Label { Text = "Number of images / file name:", AutoSize = true }, m_quantity, m_root, m_start, m_stop });
            Controls.Add(layout);
            for (int i = 0; i < LaneConfiguration.Instance().NumberOfSensors; i++)
                m_sensor.Items.Add(LaneConfiguration.Instance().SensorConfiguration[i].Name);
            m_start.Click += Event_Start_Click;
            m_stop.Click += Event_Stop_Click;
        }

        /// <summary>The save location comes from the caller (_SetSavePath) and is not shown.</summary>
        public bool _HideLocation
        {
            get { return !m_path.Visible; }
            set { m_path.Visible = !value; m_pathLabel.Visible = !value; }
        }

        /// <summary>The sensor (0-based) whose images are saved.</summary>
        public int _SelectedSensor
        {
            get { return m_sensor.SelectedIndex; }
            set { m_sensor.SelectedIndex = ((value >= 0) && (value < m_sensor.Items.Count)) ? value : ((m_sensor.Items.Count > 0) ? 0 : -1); }
        }

        public bool _SaveOnlineImages { get { return m_onlineImages.Checked; } set { m_onlineImages.Checked = value; } }
        public string _SetSavePath { get { return m_path.Text; } set { m_path.Text = value; } }
        public int _InitialQuantity { get { return (int)m_quantity.Value; } set { m_quantity.Value = Math.Max(m_quantity.Minimum, Math.Min(m_quantity.Maximum, value)); } }
        public string _AutoSaveFilenameRoot { get { return m_root.Text; } set { m_root.Text = value; } }
        public RemoteCommands.AutoSaveFilenameMode _FilenameMode { get; set; }

        /// <summary>Whether the saved images are registered (centred) by the sensor's registration.</summary>
        public void AssignRegisterMode(RemoteCommands.AutoSaveRegisterMode mode)
        {
            m_registerMode = mode;
        }

        private void Event_Start_Click(object sender, EventArgs e)
        {
            if (_SelectedSensor < 0) return;
            RemoteCommands.Instance().ConfigureImageAutoSave(_SelectedSensor, true, _SaveOnlineImages, _SetSavePath, _InitialQuantity,
                _AutoSaveFilenameRoot, _FilenameMode, m_registerMode);
        }

        private void Event_Stop_Click(object sender, EventArgs e)
        {
            if (_SelectedSensor < 0) return;
            RemoteCommands.Instance().ConfigureImageAutoSave(_SelectedSensor, false, _SaveOnlineImages, _SetSavePath, 0,
                _AutoSaveFilenameRoot, _FilenameMode, m_registerMode);
        }

        /// <summary>The window is kept for the next time: closing it hides it.</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
