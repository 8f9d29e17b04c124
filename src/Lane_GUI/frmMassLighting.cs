// The mass sensor's lighting screen (its scalar lighting calibration), which the first commit does not hold,
// in the plainest working form its callers need (written for the build).
using System.Windows.Forms;
using ChromaPulseLib;
using InspectionManagerLib;
using LaneConfigurationLib;
using RemoteClassLib;
using Selmerix.Localization;

namespace Lane_GUI
{
    /// <summary>
    /// Sets the mass sensor's three lighting channels in the current part program (row 0 of its lighting
    /// intensities: each channel's intensity in percent; row 1: whether the channel is in use), as
    /// CheckMassLighting reads them. Find sets a channel from two readings of the sensor (zoneProfile: a
    /// setting and the backlight it gave, twice) to give the target reading. OK keeps the lighting in the
    /// part program and sends it to the sensor; Cancel gives the sensor the part program's lighting back.
    /// </summary>
    public class frmMassLighting : frmSetupDialog
    {
        static readonly int[] FindSettings = { 25, 75 };
        readonly int m_sensorIndex;
        public readonly CheckBox[] _InUse = new CheckBox[3];
        public readonly NumericUpDown[] _Intensity = new NumericUpDown[3];
        public readonly NumericUpDown _Target = new NumericUpDown { Maximum = 1000000 };

        public frmMassLighting(int sensorIndex) : base("Mass Lighting", LaneConfiguration.Instance().SensorConfiguration[sensorIndex].Name)
        {
            m_sensorIndex = sensorIndex;
            m_text.Dock = DockStyle.Top;
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, AutoSize = true };
            StrID_F[] names = { Str.Lower_Zone.MassLighting, Str.Upper_Zone.MassLighting, Str.Nylon_Lighting.MassLighting };
            LightingIntensities lighting = Lighting;
            for (int i = 0; i < 3; i++)
            {
                int channel = i;
                _InUse[i] = new CheckBox { Text = Msg.F(names[i]).ToTranslatedString(), Checked = lighting[MassLighting.ENABLE_VAL, i] != 0, AutoSize = true };
                _Intensity[i] = new NumericUpDown { Maximum = 100, Value = System.Math.Max(0, System.Math.Min(100, lighting[MassLighting.INTENSITY_VAL, i])) };
                var find = new Button { Text = "Find" };
                find.Click += delegate { Find(channel); };
                table.Controls.AddRange(new Control[] { _InUse[i], _Intensity[i], new Label { Text = "%", AutoSize = true }, find });
            }
            table.Controls.AddRange(new Control[] { new Label { Text = "Target reading", AutoSize = true }, _Target });
            Controls.Add(table);
            table.BringToFront();
        }

        public static void TraceLine(string fmt, params object[] args) { MassTrace.TraceLine(fmt, args); }

        /// <summary>The sensor's lighting in the current part program.</summary>
        LightingIntensities Lighting { get { return InspectionManager.Instance()._CurrentPartProgram._SensorPartProgram[m_sensorIndex]._LightingIntensities; } }

        /// <summary>The lighting as set on the screen, the rest of the part program's kept.</summary>
        LightingIntensities Edited()
        {
            var lighting = new LightingIntensities(Lighting);
            for (int i = 0; i < 3; i++)
            {
                lighting[MassLighting.INTENSITY_VAL, i] = (int)_Intensity[i].Value;
                lighting[MassLighting.ENABLE_VAL, i] = _InUse[i].Checked ? 1 : 0;
            }
            return lighting;
        }

        /// <summary>
        /// The channel in use at two settings, each sent to the sensor and read (its latest backlight reading);
        /// the channel is then set to give the target reading and sent. False when the sensor gave no readings.
        /// </summary>
        public bool Find(int channel)
        {
            var profile = new zoneProfile();
            bool inUse = _InUse[channel].Checked;
            decimal intensity = _Intensity[channel].Value;
            _InUse[channel].Checked = true;
            for (int point = 0; point < FindSettings.Length; point++)
            {
                _Intensity[channel].Value = FindSettings[point];
                new MassLighting().SendValuesToBrinorelController(m_sensorIndex, Edited());
                int reading = ReadBacklight();
                if (reading <= 0)
                {
                    _InUse[channel].Checked = inUse;
                    _Intensity[channel].Value = intensity;
                    m_text.Text = Msg.S(Str.Can_t_run_this_function_with_no_data_.Dflt).ToTranslatedString();
                    return false;
                }
                profile.addDataPoint(point, FindSettings[point], reading);
            }
            _Intensity[channel].Value = System.Math.Max(0, System.Math.Min(100, profile.SettingForTargetOutput((int)_Target.Value)));
            new MassLighting().SendValuesToBrinorelController(m_sensorIndex, Edited());
            m_text.Text = LaneConfiguration.Instance().SensorConfiguration[m_sensorIndex].Name + ": " + _InUse[channel].Text + " " + _Intensity[channel].Value + " %";
            return true;
        }

        /// <summary>The sensor's reading of what is in it now (calibration mode): its latest backlight reading (-1: an empty slot).</summary>
        unsafe int ReadBacklight()
        {
            new MassDataCollection(m_sensorIndex).trigger(0);
            InspectionEditCommands.MassRetroResults results;
            InspectionEditCommands.Instance().GetMassResultsAndReset(m_sensorIndex, out results);
            int reading = -1;
            for (int i = 0; i < 100; i++)
                if (results.LastMassBacklightReadings[i] != -1) reading = results.LastMassBacklightReadings[i];
            return reading;
        }

        /// <summary>OK keeps the lighting in the part program; either way the sensor gets the part program's lighting.</summary>
        protected override void OnFormClosing2(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                InspectionManager.Instance()._CurrentPartProgram._SensorPartProgram[m_sensorIndex]._LightingIntensities = Edited();
                InspectionManager.Instance().SaveCurrentPart();
            }
            new MassLighting().SendValuesToBrinorelController(m_sensorIndex, Lighting);
            base.OnFormClosing2(e);
        }
    }
}
