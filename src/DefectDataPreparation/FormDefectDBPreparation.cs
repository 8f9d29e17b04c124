/*
 * Offers every lane in a checked list and, on OK, creates a defect database for each checked lane.
 * The list and m_laneConfigs are filled in the same loop, so list index ndx names both a config
 * and lane ID ndx + 1. A lane whose path is null, or whose creation returns false, is left out of
 * _LanesNowPrepared_ndx, and the dialog still closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DefectDB;
using LaneConfigurationLib;
using Misc.Exceptions;
using Misc.Intellispec;
using PopupDialogLib;
using Selmerix.Localization;

namespace DefectDataPreparation
{
    /// <summary>
    /// Creates the defect databases of the lanes checked here (each lane's DefectDB.db on the
    /// defect drive); _LanesNowPrepared_ndx lists the lanes (by index) whose database it created.
    /// </summary>
    public class FormDefectDBPreparation : PShadowForm
    {
        private readonly CheckedListBox m_lanes = new CheckedListBox { CheckOnClick = true, Bounds = new Rectangle(20, 20, 600, 300) };
        private readonly ucTransControlButtonStrip ucControlButtons = new ucTransControlButtonStrip { _ShowButtons = ControlButtons.OKCancel, Location = new Point(300, 340) };
        private readonly List<LaneConfiguration> m_laneConfigs = new List<LaneConfiguration>();

        public readonly List<int> _LanesNowPrepared_ndx = new List<int>();

        /// <summary>The lanes without a database are checked; laneID's lane is among them.</summary>
        public FormDefectDBPreparation(int laneID)
        {
            Text = Msg.L("@Prepare Defect Database").ToTranslatedString();
            // Example: with two configured lanes and laneID 3 the list shows lanes 1 to 3; with
            // laneID 0 it still lists the two configured lanes.
            int laneCount = Math.Max(GlobalSettings.LaneCount, laneID);
            for (int id = 1; id <= laneCount; id++)
            {
                // The running lane uses the shared configuration instance; every other lane gets
                // one built from its ID.
                LaneConfiguration laneConfig = (id == GlobalSettings.LaneID) ? LaneConfiguration.Instance() : new LaneConfiguration(id);
                m_laneConfigs.Add(laneConfig);
                // The check state is set only here, when the form is built.
                m_lanes.Items.Add(laneConfig.Name, !DefectDBAccess.DefectDBExists(id));
            }
            ClientSize = new Size(640, 420);
            Controls.AddRange(new Control[] { m_lanes, ucControlButtons });
            ucControlButtons.ButtonClicked += Event_ucControlButtons_ButtonClicked;
        }

        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            try
            {
                if (e.ButtonClicked == ControlButton.OK)
                {
                    // Checked indices come in list order, so lanes are prepared, and recorded, in
                    // ascending order.
                    foreach (int ndx in m_lanes.CheckedIndices)
                    {
                        string path = DefectDBAccess.GetDefectDBPath(ndx + 1);
                        // A null path skips the lane before any DatabaseCreator is built. The
                        // empty lambda ignores each progress step.
                        if (path != null && new DatabaseCreator(ndx + 1, m_laneConfigs[ndx].Name).TryCreateDatabase(path, step => { }))
                            _LanesNowPrepared_ndx.Add(ndx);
                    }
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    DialogResult = DialogResult.Cancel;
                }
                Close();
            }
            catch (Exception ex)
            {
                // The exception handler's result decides whether the exception is rethrown.
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }
    }
}
