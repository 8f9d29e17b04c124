/*
 * Drives two walk-by graphics from the configured part type and the current inspection groups.
 * SetControls must run first, because Setup uses both graphics. Setup picks the part type, loads
 * its bitmaps, and sizes and fills both graphics. UpdateWalkByGroups sends group names, outputs,
 * priorities and inspection membership to the statistics commands and the name table.
 * UpdateWalkByGraphics then colours each group by its reject rate.
 */
using Misc.Intellispec;
using System.Collections.Generic;
using System.Windows.Forms;
using InspectionManagerLib;
using ImageLib;
using RemoteClassLib;
using OverviewControlsLib;

namespace Lane_GUI
{
    class Lane_GUI_WalkBy
    {
        public WalkByGraphic _WalkByGraphicLane1;
        private WalkByGraphic _WalkByGraphicLane2;

        public void SetControls(WalkByGraphic WalkByGraphicLane1, WalkByGraphic WalkByGraphicLane2)
        {
            _WalkByGraphicLane1 = WalkByGraphicLane1;
            _WalkByGraphicLane2 = WalkByGraphicLane2;
        }

        /// <summary>
        /// Stays NotInitialized until Setup runs, so calling UpdateWalkByGroups before Setup sends
        /// NotInitialized to the statistics commands.
        /// </summary>
        private GroupPartTypeID ConfiguredPartType = GroupPartTypeID.NotInitialized;

        public void Setup()
        {
            // The current part program's type takes precedence; the lane configuration's type is
            // used only when no part program is loaded.
            if (InspectionManager.Instance()._CurrentPartProgram != null)
            {
                ConfiguredPartType = InspectionManager.Instance()._CurrentPartProgram._ConfiguredPartType;
            }
            else
            {
                ConfiguredPartType = LaneConfigurationLib.LaneConfiguration.Instance().ConfiguredPartType;
            }

            // Fills the shared bitmap tables used below: first index 0 supplies the first graphic
            // and index 1 the second.
            LaneWalkByBitmaps.LoadBitmaps(ConfiguredPartType);
            _WalkByGraphicLane1.NumberOfGroups = LaneWalkByBitmaps.NumberOfGroups;
            _WalkByGraphicLane1.Width = LaneWalkByBitmaps.Width[0];
            _WalkByGraphicLane1.Height = LaneWalkByBitmaps.Height[0];
            // Green is set only at group index 0, while the loop sets yellow and red for every
            // group.
            _WalkByGraphicLane1.SetImage(GroupStatusType.Green, 0, LaneWalkByBitmaps.Green[0]);


            _WalkByGraphicLane2.NumberOfGroups = LaneWalkByBitmaps.NumberOfGroups;
            // The second graphic gets a fixed 800 by 385 size instead of the loaded Width and
            // Height entries.
            _WalkByGraphicLane2.Width = 800;
            _WalkByGraphicLane2.Height = 385;
            _WalkByGraphicLane2.SetImage(GroupStatusType.Green, 0, LaneWalkByBitmaps.Green[1]);

            for (int i = 0; i < LaneWalkByBitmaps.NumberOfGroups; i++)
            {
                _WalkByGraphicLane1.SetImage(GroupStatusType.Yellow, i, LaneWalkByBitmaps.Yellow[0, i]);
                _WalkByGraphicLane1.SetImage(GroupStatusType.Red, i, LaneWalkByBitmaps.Red[0, i]);

                _WalkByGraphicLane2.SetImage(GroupStatusType.Yellow, i, LaneWalkByBitmaps.Yellow[1, i]);
                _WalkByGraphicLane2.SetImage(GroupStatusType.Red, i, LaneWalkByBitmaps.Red[1, i]);
                // Only the second graphic receives the start and break line points for each group.
                _WalkByGraphicLane2.SetLinePoints(i, LaneWalkByBitmaps.StartPoint[i], LaneWalkByBitmaps.BreakPoint[i]);
            }

            ISpecNameTable names = ISpecNameTable.ForCurrentLane();
            names.SetWalkByPartTypeName(ConfiguredPartType, WalkByBitmaps.GetTokenName(ConfiguredPartType));
        }
        

        public void UpdateWalkByGroups()
        {
            WalkByGroups walkByGroups = InspectionManager.Instance()._CurrentWalkByGroups;
            if (walkByGroups != null)
            {
                // The group count is replaced by the count loaded from the bitmaps in Setup, so
                // the bitmaps decide how many groups get names and inspections.
                walkByGroups._NumberOfGroups = _WalkByGraphicLane1.NumberOfGroups;
                StatisticsCommands statCmd = StatisticsCommands.Instance();
                statCmd.SetGroupCountAndPartTypeID(walkByGroups._NumberOfGroups, ConfiguredPartType);
                statCmd.SetGroupPriorityLevelEnable(LaneConfigurationLib.LaneConfiguration.Instance().GroupPriorityLevelEnable);

                ISpecNameTable names = ISpecNameTable.ForCurrentLane();
                for (int i = 0; i < walkByGroups._NumberOfGroups; i++)
                {
                    string groupName = walkByGroups.GetGroupName(i);
                    _WalkByGraphicLane1.SetGroupName(i, groupName);
                    _WalkByGraphicLane2.SetGroupName(i, groupName);
                    statCmd.SetGroupName(i, groupName);
                    statCmd.SetGroupOutputs(i, walkByGroups.GetGroupOutputs(i));
                    statCmd.SetGroupPriorityLevel(i, walkByGroups.GetGroupPriorityLevel(i));
                    names.SetWalkByName(i, groupName);

                    List<int> groupInspections = walkByGroups.GetGroupInspections(i);
                    // Clearing first lets this method run again without listing the same
                    // inspection twice in a group.
                    statCmd.ClearGroupInspections(i);
                    for (int k = 0; k < groupInspections.Count; k++)
                    {
                        statCmd.AddInspectionToGroup(i, groupInspections[k]);
                    }
                }

                WalkByGroupContainsSensors sensorContainergroup = InspectionManager.Instance()._CurrentPartProgram.GetGroupToSensorsMapping();
                statCmd.SetGroupToSensorsMapping(sensorContainergroup);
            }
        }

        public void UpdateWalkByGraphics(bool hasFocus)
        {
            InspectionManager insManager = InspectionManager.Instance();
            WalkByGroups walkByGroups = insManager._CurrentWalkByGroups;
            if (walkByGroups != null)
            {
                // Both graphics got the same group count in Setup, so this bound is valid for the
                // second graphic too.
                for (int i = 0; i < _WalkByGraphicLane1.NumberOfGroups; i++)
                {
                    StatisticsCommands.RejectData rejectData;
                    StatisticsCommands.Instance().GetGroupRejectRate(i, -1, out rejectData);
                    // Gives the reject rate as a percentage. A zero total yields 0 instead of
                    // dividing by zero; 3 rejects out of 60 gives 5.0.
                    float rejectRate = (rejectData.Total == 0) ? 0 : (rejectData.Rejected * 100.0f / rejectData.Total);
                    // Failure is tested before warning, so a rate above both limits shows red.
                    // Both tests are strict: with warning 2 and failure 5, a rate of exactly 5.0
                    // shows yellow.
                    if (rejectRate > walkByGroups.GetGroupFailurePercent(i))
                    {
                        _WalkByGraphicLane1.SetGroupStatus(i, GroupStatusType.Red, rejectRate);
                        _WalkByGraphicLane2.SetGroupStatus(i, GroupStatusType.Red, rejectRate);
                    }
                    else if (rejectRate > walkByGroups.GetGroupWarningPercent(i))
                    {
                        _WalkByGraphicLane1.SetGroupStatus(i, GroupStatusType.Yellow, rejectRate);
                        _WalkByGraphicLane2.SetGroupStatus(i, GroupStatusType.Yellow, rejectRate);
                    }
                    else
                    {
                        _WalkByGraphicLane1.SetGroupStatus(i, GroupStatusType.Green, rejectRate);
                        _WalkByGraphicLane2.SetGroupStatus(i, GroupStatusType.Green, rejectRate);
                    }
                }

                // Statuses are stored even when the form lacks focus; only the repaint is skipped,
                // so the next repaint shows them.
                if (hasFocus)
                {
                    _WalkByGraphicLane1.Invalidate();
                    _WalkByGraphicLane2.Invalidate();
                }
            }
        }
    }
}
