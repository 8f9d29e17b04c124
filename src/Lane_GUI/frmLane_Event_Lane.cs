/*
 * Event handlers for the lane-level part of frmLane: the first lane chart's scroll control, the
 * lane defect thumbnail viewer, the walk-by group picker, the part program list and the
 * sensor-information button. Each handler forwards its work to the shared helpers m_Graphs,
 * m_RejectImages or m_StatisticsGrid, and the first lane chart is addressed as slot 0. Handlers
 * that switch views call OnViewChanging with the new view state before the change and
 * OnViewChanged with the previous state after it. Every handler passes exceptions to
 * DefaultExceptionHandler.Handle and rethrows only when it returns true.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Misc;
using Misc.Exceptions;
using Misc.Timing;
using ImageLib;
using ModelViewLib;
using MiscLib;
using LaneConfigurationLib;
using Misc.Intellispec;
using InspectionManagerLib;
using TreeViewLib;

namespace Lane_GUI
{
    partial class frmLane : Form, IView, PopupDialogLib.IBackground, ISharedCaller, ILaneGUI
    {
        private void Event_graphScrollControlLane1_ButtonPressed(object sender, EventArgs e)
        {
            try
            {
                // Slot 0 is the first lane chart; the two numbers are fixed values passed through
                // unchanged, and the second lane's handler passes 262 and 1408 instead.
                m_Graphs.LaneScrollButtonPressed(0, 285, 1356);
            }
            catch (Exception ex)
            {
                // Unless the handler returns true the exception is swallowed here, so a failing UI
                // event does not propagate to whatever raised it.
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }

        private void Event_graphScrollControlLane1_ScrollChart(object sender, EventArgs e)
        {

            try
            {
                m_Graphs.ScrollLaneTrendChart(0);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }

        private void Event_defectImageViewerLane1_PositionChanged(object sender, EventArgs e)
        {
            try
            {
                // Position changes and repaints refresh the viewer with true, while opening and
                // closing scrolling pass false.
                m_RejectImages.UpdateLaneDefectViewer(true);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }

        }

        private void Event_defectImageViewerLane1_ImageClick(object sender, EventArgs e)
        {
            try
            {
                // ResetUpdate and BeginUpdate open an update bracket that EndUpdate closes below,
                // whether or not a thumbnail qualified.
                m_RejectImages.ResetUpdate();
                m_RejectImages.BeginUpdate();
                int rejectID;
                TimeStampEx creationTime;
                int gridIndex;
                // Acts only when the viewer reports a selected thumbnail and the sensor at its
                // grid index is enabled; the out values identify the reject image and its sensor.
                if (defectImageViewerLane1.GetSelectedThumbnail(out rejectID, out creationTime, out gridIndex) && SensorIsEnabled(gridIndex))
                {
                    // be sure to do this always not just on change
                    transPanelSensorInfo.BringToFront();
                    punchPanel_SingleSensorView.SelectedIndex = _SingleSensorView_RejectImages;

                    // When the lane freeze-on-defect panel is active it is sent back, hidden and
                    // its sensor controls switched off.
                    if (_FODLaneActive)
                    {
                        tp_LaneFreezeOnDefect.SendToBack();
                        tp_LaneFreezeOnDefect.Visible = false;
                        ShowSensor_FOD_LaneControls(false);
                    }

                    // Computed before OpenSensorView runs, so it compares against the sensor shown
                    // before the click.
                    bool sensorChanged = (m_ndxDisplayedSensor != gridIndex);

                    // The sensor view is opened only for a different sensor or when the main view
                    // is not SingleSensor, and the selection is stored with SetSelectionOnly
                    // before it opens.
                    if (sensorChanged || (m_mainView != MainView.SingleSensor))
                    {
                        m_RejectImages.SetSelectionOnly(gridIndex, creationTime, rejectID);
                        OpenSensorView(gridIndex);
                    }

                    // Selection changes stay suspended while the tree and the reject images are
                    // both reset to the root inspection; the second argument is true only when the
                    // clicked sensor was already displayed.
                    m_RejectImages.SuspendChangeSelectedInspection();
                    PartTreeView.Instance().SelectInspectionRequest(InspectionID.Root, false);
                    m_RejectImages.ChangeSelectedInspection(InspectionID.Root, !sensorChanged);
                    m_RejectImages.ResumeChangeSelectedInspection();
                    m_RejectImages.SelectImage(rejectID, creationTime);
                }
                m_RejectImages.EndUpdate();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }

        }

        private void Event_defectImageViewerLane1_ImageRepaint(object sender, EventArgs e)
        {
            try
            {
                m_RejectImages.UpdateLaneDefectViewer(true);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }

        private void Event_defectImageViewerLane1_OpenScrolling(object sender, EventArgs e)
        {
            try
            {
                m_RejectImages.UpdateLaneDefectViewer(false);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }

        private void Event_defectImageViewerLane1_CloseScrolling(object sender, EventArgs e)
        {
            try
            {
                m_RejectImages.UpdateLaneDefectViewer(false);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }

        /// <summary>
        /// Rebuilds the part program list from InspectionManager and restores the earlier
        /// selection. The selected descriptor is read before Items.Clear and then looked up with
        /// IndexOf in the rebuilt list, so whether the selection survives depends on how
        /// descriptors compare.
        /// </summary>
        private void UpdatePartProgramControl()
        {
            List<PartProgramDescriptor> rg = InspectionManager.Instance().ListPartProgramDescriptors();
            PartProgramDescriptor ppFound = (PartProgramDescriptor)partProgramControl1.Items._SelectedItem;

            partProgramControl1.Items.Clear();

            if (rg.Count > 0)
            {
                foreach (PartProgramDescriptor pp in rg)
                {
                    // Each Add has its own try, so when the handler returns false a failing
                    // descriptor is skipped and the remaining ones are still added.
                    try
                    {
                        partProgramControl1.Items.Add(pp);
                    }
                    catch (Exception ex)
                    {
                        if(DefaultExceptionHandler.Handle(ex) == true) throw;
                    }
                }
            }
            else
            {
                // With no descriptors the list stays empty and shows this placeholder text.
                partProgramControl1._TextWhenNoneSelected = GetText("@No Part Program Available");
            }

            partProgramControl1.Items._SelectedIndex = partProgramControl1.Items.IndexOf(ppFound);

        }

        /// <summary>
        /// Switches the top lane-details view to the statistics grid, then sets the H-axis menu to
        /// item 1 and the V-axis menu to the selected group; each assignment is followed by a
        /// direct call to the matching handler.
        /// </summary>
        private void Event_walkByGraphicLane1_GroupSelected(object sender, EventArgs e)
        {
            try
            {
                // be sure to do this always not just on change
                punchPanel_LaneDetailsTopView.SelectedIndex = _LaneDetailsView_LaneStatisticsGrid;
                Event_LaneDetails_TopView_SelectionChanged(sender,e);

                chartMenuLaneHAxis1.SelectedMenuItem = 1;                
                Event_chartMenuLaneHAxis1_MenuSelected(sender, e);

                int ndxMenuTo = walkByGraphicLane1.SelectedGroup;
                // _ValidLaneVAxisGroupMap takes the group index by ref and may rewrite it; when it
                // returns false the V-axis menu falls back to item 0.
                if (m_StatisticsGrid._ValidLaneVAxisGroupMap(ref ndxMenuTo))
                {
                    chartMenuLaneVAxis1.SelectedMenuItem = ndxMenuTo;
                }
                else
                {
                    chartMenuLaneVAxis1.SelectedMenuItem = 0;
                }
                Event_chartMenuLaneVAxis1_MenuSelected(sender, e);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }

        private void Event_ViewBar_SensorInformation_Click(object sender, EventArgs e)
        {
            try
            {
                MainView mvSaved = m_mainView;
                MainView mvDesired = MainView.AllSensors;
                // OnViewChanging gets the desired AllSensors view while OnViewChanged below gets
                // the saved previous view; the sub-view indices are passed unchanged to both.
                OnViewChanging(mvDesired, new int[] { m_laneDetailsTopSubView, m_laneDetailsMiddleSubView, m_laneDetailsBottomSubView }, m_allSensorsSubView, m_singleSensorSubView);
                
                m_ShowSensorInformation = true;
                EnsureMainViewVisible();
                OnViewChanged(mvSaved, new int[] { m_laneDetailsTopSubView, m_laneDetailsMiddleSubView, m_laneDetailsBottomSubView }, m_allSensorsSubView, m_singleSensorSubView);

            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }

    }
}
