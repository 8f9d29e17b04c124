/*
 * Handlers for the single-sensor view of frmLane. A bar click on the first sensor chart in the
 * machine-parts view turns the selected bar into a correlation filter for the sensor's reject
 * images and updates the machine-part label. The other handlers serve four SPC chart slots, each
 * with its own graph control, scroll control, menus and m_SPCn_DataElements field. A scroll-button
 * press shows or hides the slot's extra menus by width, lets m_SPC scroll using the data elements
 * from the previous update, then redraws the chart, which replaces those elements through its out
 * parameter; a plain scroll only redraws.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Misc;
using Misc.Exceptions;
using ImageLib;
using ModelViewLib;
using MiscLib;
using LaneConfigurationLib;
using Misc.Intellispec;
using InspectionManagerLib;
using TreeViewLib;
using OverviewControlsLib;


namespace Lane_GUI
{
    partial class frmLane : Form, IView, PopupDialogLib.IBackground, ISharedCaller, ILaneGUI
    {
        private void Event_graphControlSensor1_GridClick(object sender, EventArgs e)
        {
            try
            {
                // Bar clicks count only when a specific sensor is shown and the single-sensor
                // panel is on its machine-parts view.
                if (m_ShowSpecificSensor && (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_MachineParts))
                {
                    int correlationIndex = m_Graphs.GetCorrelationValue(graphControlSensor1.SelectedBar);
                    // A result of -1 means the bar has no correlation value, and the click then
                    // changes nothing.
                    if (correlationIndex != -1)
                    {
                        // The H-axis menu index is cast to MPNormalIndex and mapped through
                        // LaneConfiguration to an MPJoseIndex, which is then cast to MPIndex for
                        // the reject-image filter, the part name and the label lookup.
                        MPJoseIndex mpJosieIndex = LaneConfiguration.Instance().MPJoseIndex((MPNormalIndex)chartMenuSensorHAxis1.SelectedMenuItem);
                                                
                        m_RejectImages.SetCorrelation((int)(MPIndex)mpJosieIndex,correlationIndex);

                        // The chosen value and machine part are kept in form fields as the last
                        // selection.
                        m_lastCorrelationValueSelected = correlationIndex;
                        m_lastMachinePartSelected = mpJosieIndex;

                        // The sensor defect viewer is refreshed only after SetCorrelation has
                        // applied the new value.
                        m_RejectImages.UpdateSensorDefectViewer(true);

                        // The label is the machine part name, a space, then the label for the
                        // correlation index.
                        pTransLabelMachinePart.Text = LaneConfiguration.Instance().GetMachinePartName((MPIndex)mpJosieIndex) + Selmerix.Localization.TextHelper.Space +
                                                      InspectionManagerLib.CorrelationLabels.Instance().GetLabelForCorrelationIndex((MPIndex)mpJosieIndex,correlationIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                if(DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }
        
        private void Event_graphScrollControlSPC1_ButtonPressed(object sender, EventArgs e)
        {
            try
            {
                // Extra menus show only when the scroll control is wider than 500: a width of 501
                // shows them, a width of exactly 500 hides them.
                bool bExtra = graphScrollControlSPC1.Width > 500;
                chartMenuSPCType1.Visible = bExtra;
                chartMenuSPCSeries1.Visible = bExtra;
                labelSPCType1.Visible = bExtra;
                labelSPCSeries1.Visible = bExtra;
                // ScrollButtonPressed gets the data elements from the last UpdateSPCChart call,
                // and the update that follows overwrites m_SPC1_DataElements through out; slots 1
                // and 3 pass 5 as the fourth argument, slots 2 and 4 pass 645.
                m_SPC.ScrollButtonPressed(graphControlSensor1, graphScrollControlSPC1, m_SPC1_DataElements, 5, m_SensorScrollSPC1XPosition);
                m_SPC.UpdateSPCChart(graphControlSensor1, chartMenuSPCSource1, chartMenuSPCType1, chartMenuSPCSeries1, chartMenuSPCMachinePart1, graphScrollControlSPC1, out m_SPC1_DataElements, m_ndxDisplayedSensor, true);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }

        private void Event_graphScrollControlSPC2_ButtonPressed(object sender, EventArgs e)
        {
            try
            {
                bool bExtra = graphScrollControlSPC2.Width > 500;
                chartMenuSPCType2.Visible = bExtra;
                chartMenuSPCSeries2.Visible = bExtra;
                labelSPCType2.Visible = bExtra;
                labelSPCSeries2.Visible = bExtra;
                // Same steps as slot 1, with slot 2's controls, field and scroll position and the
                // fixed value 645.
                m_SPC.ScrollButtonPressed(graphControlSensor2, graphScrollControlSPC2, m_SPC2_DataElements, 645, m_SensorScrollSPC2XPosition);
                m_SPC.UpdateSPCChart(graphControlSensor2, chartMenuSPCSource2, chartMenuSPCType2, chartMenuSPCSeries2, chartMenuSPCMachinePart2, graphScrollControlSPC2, out m_SPC2_DataElements, m_ndxDisplayedSensor, true);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }

        private void Event_graphScrollControlSPC3_ButtonPressed(object sender, EventArgs e)
        {
            try
            {
                bool bExtra = graphScrollControlSPC3.Width > 500;
                chartMenuSPCType3.Visible = bExtra;
                chartMenuSPCSeries3.Visible = bExtra;
                labelSPCType3.Visible = bExtra;
                labelSPCSeries3.Visible = bExtra;
                // Slot 3 repeats slot 1's steps, including the value 5.
                m_SPC.ScrollButtonPressed(graphControlSensor3, graphScrollControlSPC3, m_SPC3_DataElements, 5, m_SensorScrollSPC3XPosition);
                m_SPC.UpdateSPCChart(graphControlSensor3, chartMenuSPCSource3, chartMenuSPCType3, chartMenuSPCSeries3, chartMenuSPCMachinePart3, graphScrollControlSPC3, out m_SPC3_DataElements, m_ndxDisplayedSensor, true);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }

        private void Event_graphScrollControlSPC4_ButtonPressed(object sender, EventArgs e)
        {
            try
            {
                bool bExtra = graphScrollControlSPC4.Width > 500;
                chartMenuSPCType4.Visible = bExtra;
                chartMenuSPCSeries4.Visible = bExtra;
                labelSPCType4.Visible = bExtra;
                labelSPCSeries4.Visible = bExtra;
                m_SPC.ScrollButtonPressed(graphControlSensor4, graphScrollControlSPC4, m_SPC4_DataElements, 645, m_SensorScrollSPC4XPosition);
                m_SPC.UpdateSPCChart(graphControlSensor4, chartMenuSPCSource4, chartMenuSPCType4, chartMenuSPCSeries4, chartMenuSPCMachinePart4, graphScrollControlSPC4, out m_SPC4_DataElements, m_ndxDisplayedSensor, true);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }

        private void Event_graphScrollControlSPC1_ScrollChart(object sender, EventArgs e)
        {
            try
            {
                // A scroll only redraws the chart for the displayed sensor; the extra menus and
                // ScrollButtonPressed are left alone.
                m_SPC.UpdateSPCChart(graphControlSensor1, chartMenuSPCSource1, chartMenuSPCType1, chartMenuSPCSeries1, chartMenuSPCMachinePart1, graphScrollControlSPC1, out m_SPC1_DataElements, m_ndxDisplayedSensor, true);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }

        private void Event_graphScrollControlSPC2_ScrollChart(object sender, EventArgs e)
        {
            try
            {
                m_SPC.UpdateSPCChart(graphControlSensor2, chartMenuSPCSource2, chartMenuSPCType2, chartMenuSPCSeries2, chartMenuSPCMachinePart2, graphScrollControlSPC2, out m_SPC2_DataElements, m_ndxDisplayedSensor, true);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }

        private void Event_graphScrollControlSPC3_ScrollChart(object sender, EventArgs e)
        {
            try
            {
                m_SPC.UpdateSPCChart(graphControlSensor3, chartMenuSPCSource3, chartMenuSPCType3, chartMenuSPCSeries3, chartMenuSPCMachinePart3, graphScrollControlSPC3, out m_SPC3_DataElements, m_ndxDisplayedSensor, true);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }

        private void Event_graphScrollControlSPC4_ScrollChart(object sender, EventArgs e)
        {
            try
            {
                m_SPC.UpdateSPCChart(graphControlSensor4, chartMenuSPCSource4, chartMenuSPCType4, chartMenuSPCSeries4, chartMenuSPCMachinePart4, graphScrollControlSPC4, out m_SPC4_DataElements, m_ndxDisplayedSensor, true);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }

    }
}
