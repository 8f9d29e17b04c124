/*
 * Lets the user pick which alarm sources, across all lanes, an apply-to-all should cover. The
 * constructor lists every lane's sources as checked items in lane order. GetAppliedSettings then
 * reads the checks back in that same order to build a narrowed copy of the Settings. Both loops
 * must walk the sources identically, because a list position is the only link between a check box
 * and its source.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LaneConfigurationLib;
using Misc.Intellispec;
using PopupDialogLib;
using Selmerix.Localization;

namespace Lane_GUI
{
    /// <summary>
    /// Applies the shown alarm settings to all alarms of the sources checked here, lane by lane
    /// (the alarm configuration's "All Alarms ..." button).
    /// </summary>
    public class FormAlarmSettingsApplyToAll : PShadowForm
    {
        /// <summary>
        /// Serves as both the dialog's input and, through GetAppliedSettings, its output.
        /// </summary>
        public class Settings
        {
            public readonly List<string> LaneNames;
            /// <summary>
            /// The outer index is the lane index and must line up with LaneNames.
            /// </summary>
            public readonly List<List<AlarmSourceEx>> AlarmSourcesByLaneIndex;
            public readonly AlarmSettingsEx AlarmSettings;
            public readonly LocalizableMsg SourceSingular;
            public readonly LocalizableMsg SourcePlural;
            /// <summary>
            /// The constructor does not set Filter; GetAppliedSettings carries it over unchanged.
            /// </summary>
            public AlarmSettings.Filter Filter;

            public Settings(List<string> laneNames, List<List<AlarmSourceEx>> alarmSourcesByLaneIndex, AlarmSettingsEx alarmSettings, LocalizableMsg sourceSingular, LocalizableMsg sourcePlural)
            {
                LaneNames = laneNames;
                AlarmSourcesByLaneIndex = alarmSourcesByLaneIndex;
                AlarmSettings = alarmSettings;
                SourceSingular = sourceSingular;
                SourcePlural = sourcePlural;
            }
        }

        private readonly Settings m_settings;
        private readonly CheckedListBox m_sources = new CheckedListBox();
        /// <summary>
        /// Holds the lane index of each list item, so lanes with 2 and 1 sources give [0, 0, 1].
        /// </summary>
        private readonly List<int> m_laneIndexByItem = new List<int>();
        private readonly ucTransControlButtonStrip ucControlButtons = new ucTransControlButtonStrip();

        public FormAlarmSettingsApplyToAll(Settings settings)
        {
            m_settings = settings;
            Text = ((Msg)settings.SourcePlural).ToTranslatedString();
            ClientSize = new Size(700, 600);
            m_sources.Bounds = new Rectangle(20, 20, 660, 480);
            m_sources.CheckOnClick = true;
            // Every item starts checked, so pressing OK without changes keeps all sources.
            for (int ndxLane = 0; ndxLane < settings.AlarmSourcesByLaneIndex.Count; ndxLane++)
            {
                foreach (AlarmSourceEx source in settings.AlarmSourcesByLaneIndex[ndxLane])
                {
                    m_sources.Items.Add(settings.LaneNames[ndxLane] + ": " + source.Name, true);
                    m_laneIndexByItem.Add(ndxLane);
                }
            }
            ucControlButtons._ShowButtons = ControlButtons.OKCancel;
            ucControlButtons.Location = new Point(380, 520);
            ucControlButtons.ButtonClicked += (sender, e) =>
            {
                // Any button other than OK closes the dialog as Cancel.
                DialogResult = (e.ButtonClicked == ControlButton.OK) ? DialogResult.OK : DialogResult.Cancel;
                Close();
            };
            Controls.Add(m_sources);
            Controls.Add(ucControlButtons);
        }

        /// <summary>The settings with only the checked sources of each lane.</summary>
        public Settings GetAppliedSettings()
        {
            List<List<AlarmSourceEx>> checkedSources = new List<List<AlarmSourceEx>>();
            // Counts list positions across lanes: with 2 sources in lane 0 and 1 in lane 1, lane 0
            // reads items 0 and 1 and lane 1 reads item 2.
            int item = 0;
            for (int ndxLane = 0; ndxLane < m_settings.AlarmSourcesByLaneIndex.Count; ndxLane++)
            {
                // Each lane gets a list even when none of its sources is checked, so lane indexes
                // still match LaneNames.
                checkedSources.Add(new List<AlarmSourceEx>());
                foreach (AlarmSourceEx source in m_settings.AlarmSourcesByLaneIndex[ndxLane])
                {
                    if (m_sources.GetItemChecked(item++)) checkedSources[ndxLane].Add(source);
                }
            }
            // Only the source lists are new; the names, alarm settings and messages are the same
            // references as in the input.
            Settings applied = new Settings(m_settings.LaneNames, checkedSources, m_settings.AlarmSettings, m_settings.SourceSingular, m_settings.SourcePlural);
            applied.Filter = m_settings.Filter;
            return applied;
        }
    }
}
