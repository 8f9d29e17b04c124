using System;
using System.Drawing;
using System.Windows.Forms;
using GUIElementsLib;
using PopupDialogLib;

namespace DiscoveryLib
{
    /// <summary>
    /// Lists the inspection module presets of the preset database; OK gives the chosen preset's
    /// number (_PresetNumber), with which the callers load it into a module.
    /// </summary>
    public class FormSelectInspectionModule : PopupDialogBase
    {
        private readonly ListBox listBoxPresets = new ListBox();
        private readonly int[] m_presetNumbers;

        public int _PresetNumber { get; private set; }

        public FormSelectInspectionModule(string title)
        {
            Title = Text = title;
            buttonUndo.Visible = false;
            // Its own size, as the other selection dialogs: the base places OK and Cancel at its foot then.
            ClientSize = new Size(620, 667);

            listBoxPresets.Font = ProjectFonts.SelmerixDefaultFont14;
            listBoxPresets.Location = new Point(20, 80);
            listBoxPresets.Size = new Size(ClientSize.Width - 40, buttonOK.Top - 100);
            listBoxPresets.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listBoxPresets.SelectedIndexChanged += (sender, e) => buttonOK.Enabled = listBoxPresets.SelectedIndex >= 0;
            listBoxPresets.DoubleClick += (sender, e) => { if (listBoxPresets.SelectedIndex >= 0) OnOK(sender, e); };
            Controls.Add(listBoxPresets);

            PresetDatabase.PresetsSummary presets;
            PresetDatabase.LoadPresets(out presets);
            m_presetNumbers = new int[presets.Count];
            PresetDatabase.FillConfigurationPresetListBox(listBoxPresets, m_presetNumbers);
            buttonOK.Enabled = false;
        }

        protected override void OnOK(object sender, EventArgs e)
        {
            _PresetNumber = m_presetNumbers[listBoxPresets.SelectedIndex];
            base.OnOK(sender, e);
        }
    }
}
