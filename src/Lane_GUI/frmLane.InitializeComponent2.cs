/*
 * Sets up the lane form's toolbox, alarms and image-sensor popup menus: each item's font, size,
 * caption and event handler, with submenus nested through DropDownItems.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;

using ModelViewLib;
using PopupDialogLib;
using MiscLib;
using ImageLib;
using OverviewControlsLib;
using TreeViewLib;
using Lane_GUI;

namespace Lane_GUI
{
    public partial class frmLane : Form, IView, IBackground, ISharedCaller, Misc.Intellispec.ILaneGUI
    {
        /// <summary>
        /// The controls must already be constructed, because this only sets properties on them and
        /// hooks their events.
        /// </summary>
        private void InitializeComponentPart2()
        {
            this.pushButtonConfiguration.DisabledImage = null;
            this.pushButtonConfiguration.HoldDown = false;
            this.pushButtonConfiguration.IsPressed = false;
            this.pushButtonConfiguration.Location = new System.Drawing.Point(0, 0);
            this.pushButtonConfiguration.Name = "pushButtonConfiguration";
            this.pushButtonConfiguration.PressedImage = null;
            this.pushButtonConfiguration.Size = new System.Drawing.Size(64, 64);
            this.pushButtonConfiguration.TabIndex = 19;
            this.pushButtonConfiguration.UnpressedImage = null;
            this.pushButtonConfiguration.ButtonPressed += new System.EventHandler(this.Event_pushButtonConfiguration_ButtonPressed);
            // 
            // pPopupMenuToolbox
            // 
            this.pPopupMenuToolbox._Mode = PopupDialogLib.PPopupMenu.Mode.Normal;
            this.pPopupMenuToolbox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(196)))), ((int)(((byte)(230)))));
            this.pPopupMenuToolbox.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pPopupMenuToolbox.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslToolBoxTitle,
            this.tssToolBox,
            this.tsmiReporting,
            this.tsmiPartSetup,
            this.tsmiLaneSetup,
            this.tsmiHardwareSetup,
            this.tsmiResolveConflicts,
            this.tss1,
            this.tsmiExitSystem});
            this.pPopupMenuToolbox.Name = "pPopupMenuToolbox";
            this.pPopupMenuToolbox.ShowImageMargin = false;
            this.pPopupMenuToolbox.Size = new System.Drawing.Size(274, 215);
            // 
            // tslToolBoxTitle
            // 
            this.tslToolBoxTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tslToolBoxTitle.ForeColor = System.Drawing.Color.DarkBlue;
            this.tslToolBoxTitle.Name = "tslToolBoxTitle";
            this.tslToolBoxTitle.Size = new System.Drawing.Size(177, 36);
            this.tslToolBoxTitle.Text = "`Tools Menu";
            // 
            // tssToolBox
            // 
            this.tssToolBox.ForeColor = System.Drawing.Color.DarkBlue;
            this.tssToolBox.Name = "tssToolBox";
            this.tssToolBox.Size = new System.Drawing.Size(270, 6);
            // 
            // tsmiReporting
            // 
            this.tsmiReporting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLaneSummaryReport,
            this.tsmiLaneDetailReport,
            this.tsmiCorrelationReport,
            this.tsmiSPCReports,
            this.tsmiSnapshotSampling,
            this.tsmiScheduleReports,
            this.tssReports,
            this.tsmiLogReader,
            this.tsmiPartTrackerRejectStatistics,
            this.tsmiSensorMissedStatistics,
            this.tsmiTimeLineViewer,
            this.tsmiDefectDataViewer,
            this.tsmiDefectDBViewer});
            this.tsmiReporting.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiReporting.Name = "tsmiReporting";
            this.tsmiReporting.Size = new System.Drawing.Size(273, 32);
            this.tsmiReporting.Text = "`Reporting";
            // 
            // tsmiLaneSummaryReport
            // 
            this.tsmiLaneSummaryReport.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiLaneSummaryReport.Name = "tsmiLaneSummaryReport";
            this.tsmiLaneSummaryReport.Size = new System.Drawing.Size(397, 32);
            this.tsmiLaneSummaryReport.Text = "`Lane Summary Report";
            this.tsmiLaneSummaryReport.Click += new System.EventHandler(this.Event_tsmiLaneSummaryReport_Click);
            // 
            // tsmiLaneDetailReport
            // 
            this.tsmiLaneDetailReport.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiLaneDetailReport.Name = "tsmiLaneDetailReport";
            this.tsmiLaneDetailReport.Size = new System.Drawing.Size(397, 32);
            this.tsmiLaneDetailReport.Text = "`Lane Detail Report";
            this.tsmiLaneDetailReport.Click += new System.EventHandler(this.Event_tsmiLaneDetailReport_Click);
            // 
            // tsmiCorrelationReport
            // 
            this.tsmiCorrelationReport.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiCorrelationReport.Name = "tsmiCorrelationReport";
            this.tsmiCorrelationReport.Size = new System.Drawing.Size(397, 32);
            this.tsmiCorrelationReport.Text = "`Correlation Report";
            this.tsmiCorrelationReport.Click += new System.EventHandler(this.Event_tsmiCorrelationReport_Click);
            // 
            // tsmiSPCReports
            // 
            this.tsmiSPCReports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSPCCorrelationReportConfiguration,
            this.tsmiSPCCorrelationReport,
            this.tsmiSPCCorrelationClearStatistics});
            this.tsmiSPCReports.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSPCReports.Name = "tsmiSPCReports";
            this.tsmiSPCReports.Size = new System.Drawing.Size(397, 32);
            this.tsmiSPCReports.Text = "`SPC Reports";
            // 
            // tsmiSPCCorrelationReportConfiguration
            // 
            this.tsmiSPCCorrelationReportConfiguration.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSPCCorrelationReportConfiguration.Name = "tsmiSPCCorrelationReportConfiguration";
            this.tsmiSPCCorrelationReportConfiguration.Size = new System.Drawing.Size(397, 32);
            this.tsmiSPCCorrelationReportConfiguration.Text = "`SPC Correlation Report Configuration";
            this.tsmiSPCCorrelationReportConfiguration.Click += new System.EventHandler(this.Event_tsmiSPCCorrelationReportConfiguration_Click);
            // 
            // tsmiSPCCorrelationReport
            // 
            this.tsmiSPCCorrelationReport.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSPCCorrelationReport.Name = "tsmiSPCCorrelationReport";
            this.tsmiSPCCorrelationReport.Size = new System.Drawing.Size(397, 32);
            this.tsmiSPCCorrelationReport.Text = "`SPC Correlation Report";
            this.tsmiSPCCorrelationReport.Click += new System.EventHandler(this.Event_tsmiSPCCorrelationReport_Click);
            // 
            // tsmiSPCCorrelationClearStatistics
            // 
            this.tsmiSPCCorrelationClearStatistics.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSPCCorrelationClearStatistics.Name = "tsmiSPCCorrelationClearStatistics";
            this.tsmiSPCCorrelationClearStatistics.Size = new System.Drawing.Size(397, 32);
            this.tsmiSPCCorrelationClearStatistics.Text = "`Clear SPC Correlation Report Statistics";
            this.tsmiSPCCorrelationClearStatistics.Click += new System.EventHandler(this.Event_tsmiSPCCorrelationClearStatistics_Click);
            // 
            // tsmiSnapshotSampling
            // 
            this.tsmiSnapshotSampling.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSnapshotSamplingConfig,
            this.tsmiSnapshotSamplingStart,
            this.tsmiSnapshotSamplingManage});
            this.tsmiSnapshotSampling.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSnapshotSampling.Name = "tsmiSnapshotSampling";
            this.tsmiSnapshotSampling.Size = new System.Drawing.Size(397, 32);
            this.tsmiSnapshotSampling.Text = "`Snapshot Sampling";
            this.tsmiSnapshotSampling.DropDownOpening += new System.EventHandler(this.Event_tsmiSnapshotSampling_DropDownOpening);
            // 
            // tsmiSnapshotSamplingConfig
            // 
            this.tsmiSnapshotSamplingConfig.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSnapshotSamplingConfig.Name = "tsmiSnapshotSamplingConfig";
            this.tsmiSnapshotSamplingConfig.Size = new System.Drawing.Size(397, 32);
            this.tsmiSnapshotSamplingConfig.Text = "`Snapshot Sampling Configuration";
            this.tsmiSnapshotSamplingConfig.Click += new System.EventHandler(this.Event_tsmiSnapshotSamplingConfig_Click);
            // 
            // tsmiSnapshotSamplingManage
            // 
            this.tsmiSnapshotSamplingManage.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSnapshotSamplingManage.Name = "tsmiSnapshotSamplingManage";
            this.tsmiSnapshotSamplingManage.Size = new System.Drawing.Size(397, 32);
            this.tsmiSnapshotSamplingManage.Text = "`Manage Snapshot Samples";
            this.tsmiSnapshotSamplingManage.Click += new System.EventHandler(this.Event_tsmiSnapshotSamplingManage_Click);
            // 
            // tsmiSnapshotSamplingStart
            // 
            this.tsmiSnapshotSamplingStart.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSnapshotSamplingStart.Name = "tsmiSnapshotSamplingStart";
            this.tsmiSnapshotSamplingStart.Size = new System.Drawing.Size(397, 32);
            this.tsmiSnapshotSamplingStart.Text = "`Start Snapshot Sample";
            this.tsmiSnapshotSamplingStart.Click += new System.EventHandler(this.Event_tsmiSnapshotSamplingStart_Click);
            // 
            // tsmiScheduleReports
            // 
            this.tsmiScheduleReports.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiScheduleReports.Name = "tsmiScheduleReports";
            this.tsmiScheduleReports.Size = new System.Drawing.Size(397, 32);
            this.tsmiScheduleReports.Text = "`Schedule Reports";
            this.tsmiScheduleReports.Click += new System.EventHandler(this.Event_tsmiScheduleReports_Click);
            // 
            // tssReports
            // 
            this.tssReports.ForeColor = System.Drawing.Color.DarkBlue;
            this.tssReports.Name = "tssReports";
            this.tssReports.Size = new System.Drawing.Size(381, 6);
            // 
            // tsmiLogReader
            // 
            this.tsmiLogReader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(196)))), ((int)(((byte)(230)))));
            this.tsmiLogReader.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiLogReader.ForeColor = System.Drawing.Color.Black;
            this.tsmiLogReader.Name = "tsmiLogReader";
            this.tsmiLogReader.Size = new System.Drawing.Size(397, 32);
            this.tsmiLogReader.Text = "`Log Reader";
            this.tsmiLogReader.Click += new System.EventHandler(this.Event_tsmiLogReader_Click);
            // 
            // tsmiPartTrackerRejectStatistics
            // 
            this.tsmiPartTrackerRejectStatistics.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiPartTrackerRejectStatistics.Name = "tsmiPartTrackerRejectStatistics";
            this.tsmiPartTrackerRejectStatistics.Size = new System.Drawing.Size(397, 32);
            this.tsmiPartTrackerRejectStatistics.Text = "`Part Tracker Reject Statistics";
            this.tsmiPartTrackerRejectStatistics.Click += new System.EventHandler(this.Event_tsmiPartTrackerRejectStatistics_Click);
            // 
            // tsmiSensorMissedStatistics
            // 
            this.tsmiSensorMissedStatistics.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSensorMissedStatistics.Name = "tsmiSensorMissedStatistics";
            this.tsmiSensorMissedStatistics.Size = new System.Drawing.Size(397, 32);
            this.tsmiSensorMissedStatistics.Text = "`Sensor Missed Statistics";
            this.tsmiSensorMissedStatistics.Click += new System.EventHandler(this.Event_tsmiSensorMissedStatistics_Click);
            // 
            // tsmiTimeLineViewer
            // 
            this.tsmiTimeLineViewer.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiTimeLineViewer.Name = "tsmiTimeLineViewer";
            this.tsmiTimeLineViewer.Size = new System.Drawing.Size(397, 32);
            this.tsmiTimeLineViewer.Text = "`Sensor Missed Statistics";
            this.tsmiTimeLineViewer.Click += new System.EventHandler(this.Event_tsmiTimeLineViewer_Click);
            // 
            // tsmiDefectDataViewer
            // 
            this.tsmiDefectDataViewer.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiDefectDataViewer.Name = "tsmiDefectDataViewer";
            this.tsmiDefectDataViewer.Size = new System.Drawing.Size(397, 32);
            this.tsmiDefectDataViewer.Text = "`Defect Data Viewer";
            this.tsmiDefectDataViewer.Click += new System.EventHandler(this.Event_tsmiDefectDataViewer_Click);
            // 
            // tsmiDefectDBViewer
            // 
            this.tsmiDefectDBViewer.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiDefectDBViewer.Name = "tsmiDefectDBViewer";
            this.tsmiDefectDBViewer.Size = new System.Drawing.Size(397, 32);
            this.tsmiDefectDBViewer.Text = "`Defect Database";
            this.tsmiDefectDBViewer.Click += new System.EventHandler(this.Event_tsmiDefectDatabase_Click);
            // 
            // tsmiPartSetup
            // 
            this.tsmiPartSetup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAdvancedEditLighting,
            this.tsmiBasicEditLighting,
            this.tsmiAdjustServoSetpoints,
            this.tsmiClearAllDefectImages,
            this.tsmiChangePartType,
            this.tsmiCostPerPart,
            this.tsmiImageAnalysis,
            this.tsmiPartWidthCalibration,
            this.tsmiSelectInspections,
            this.tsmiPartNotes,
            this.tsmiSelectMeasurements});
            this.tsmiPartSetup.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiPartSetup.Name = "tsmiPartSetup";
            this.tsmiPartSetup.Size = new System.Drawing.Size(273, 32);
            this.tsmiPartSetup.Text = "`Part Setup";
            // 
            // tsmiAdvancedEditLighting
            // 
            this.tsmiAdvancedEditLighting.Enabled = false;
            this.tsmiAdvancedEditLighting.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiAdvancedEditLighting.Name = "tsmiAdvancedEditLighting";
            this.tsmiAdvancedEditLighting.Size = new System.Drawing.Size(407, 32);
            this.tsmiAdvancedEditLighting.Text = "`Advanced Adjust Lighting";
            this.tsmiAdvancedEditLighting.Click += new System.EventHandler(this.Event_tsmiAdvancedEditLighting_Click);
            // 
            // tsmiBasicEditLighting
            // 
            this.tsmiBasicEditLighting.Enabled = false;
            this.tsmiBasicEditLighting.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiBasicEditLighting.Name = "tsmiBasicEditLighting";
            this.tsmiBasicEditLighting.Size = new System.Drawing.Size(407, 32);
            this.tsmiBasicEditLighting.Text = "`Basic Adjust Lighting";
            this.tsmiBasicEditLighting.Click += new System.EventHandler(this.Event_tsmiBasicEditLighting_Click);
            // 
            // tsmiAdjustServoSetpoints
            // 
            this.tsmiAdjustServoSetpoints.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiAdjustServoSetpoints.Name = "tsmiAdjustServoSetpoints";
            this.tsmiAdjustServoSetpoints.Size = new System.Drawing.Size(407, 32);
            this.tsmiAdjustServoSetpoints.Text = "`Adjust Servo Setpoints";
            this.tsmiAdjustServoSetpoints.Click += new System.EventHandler(this.Event_tsmiAdjustServoSetpoints_Click);
            // 
            // tsmiClearAllDefectImages
            // 
            this.tsmiClearAllDefectImages.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiClearAllDefectImages.Name = "tsmiClearAllDefectImages";
            this.tsmiClearAllDefectImages.Size = new System.Drawing.Size(407, 32);
            this.tsmiClearAllDefectImages.Text = "`Clear All Defect Images";
            this.tsmiClearAllDefectImages.Click += new System.EventHandler(this.Event_tsmiClearAllDefectImages_Click);
            // 
            // tsmiChangePartType
            // 
            this.tsmiChangePartType.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiChangePartType.Name = "tsmiChangePartType";
            this.tsmiChangePartType.Size = new System.Drawing.Size(407, 32);
            this.tsmiChangePartType.Text = "`Change Part Type";
            this.tsmiChangePartType.Click += new System.EventHandler(this.Event_tsmiChangePartType_Click);
            // 
            // tsmiCostPerPart
            // 
            this.tsmiCostPerPart.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiCostPerPart.Name = "tsmiCostPerPart";
            this.tsmiCostPerPart.Size = new System.Drawing.Size(407, 32);
            this.tsmiCostPerPart.Text = "`Set Cost Per Part";
            this.tsmiCostPerPart.Click += new System.EventHandler(this.Event_tsmiCostPerPart_Click);
            // 
            // tsmiImageAnalysis
            // 
            this.tsmiImageAnalysis.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiImageAnalysis.Name = "tsmiImageAnalysis";
            this.tsmiImageAnalysis.Size = new System.Drawing.Size(407, 32);
            this.tsmiImageAnalysis.Text = "`Image Analysis";
            this.tsmiImageAnalysis.Click += new System.EventHandler(this.Event_tsmiImageAnalysis_Click);
            // 
            // tsmiPartWidthCalibration
            // 
            this.tsmiPartWidthCalibration.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiPartWidthCalibration.Name = "tsmiPartWidthCalibration";
            this.tsmiPartWidthCalibration.Size = new System.Drawing.Size(407, 32);
            this.tsmiPartWidthCalibration.Text = "`Part Width Calibration";
            this.tsmiPartWidthCalibration.Click += new System.EventHandler(this.Event_tsmiPartWidthCalibration_Click);
            // 
            // tsmiSelectInspections
            // 
            this.tsmiSelectInspections.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSelectInspections.Name = "tsmiSelectInspections";
            this.tsmiSelectInspections.Size = new System.Drawing.Size(407, 32);
            this.tsmiSelectInspections.Text = "`Select Inspections for Charts";
            this.tsmiSelectInspections.Click += new System.EventHandler(this.Event_tsmiSelectInspections_Click);
            // 
            // tsmiPartNotes
            // 
            this.tsmiPartNotes.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiPartNotes.Name = "tsmiPartNotes";
            this.tsmiPartNotes.Size = new System.Drawing.Size(407, 32);
            this.tsmiPartNotes.Text = "`Part Program Notes";
            this.tsmiPartNotes.Click += new System.EventHandler(this.Event_tsmiPartNotes_Click);
            // 
            // tsmiSelectMeasurements
            // 
            this.tsmiSelectMeasurements.Enabled = false;
            this.tsmiSelectMeasurements.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSelectMeasurements.Name = "tsmiSelectMeasurements";
            this.tsmiSelectMeasurements.Size = new System.Drawing.Size(407, 32);
            this.tsmiSelectMeasurements.Text = "`Select Measurements for SPC";
            this.tsmiSelectMeasurements.Visible = false;
            this.tsmiSelectMeasurements.Click += new System.EventHandler(this.Event_tsmiSelectMeasurements_Click);
            // 
            // tsmiLaneSetup
            // 
            this.tsmiLaneSetup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSelectFeatures,
            this.tsmiChangeLaneName,
            this.tsmiChangeSensorName,
            this.tsmiImageDisplayConfig,
            this.tsmiMachinePartCorrelation,
            this.tsmiManagePartPrograms,
            this.tsmiRejecting,
            this.tsmi_SmartCAL2,
            this.tsmiAutoLearnConfiguration,
            this.tsmiSkipNextPartsConfig,
            this.tsmiColorIndicatorConfig,
            this.tsmiOPTISPECConfiguration,
            this.tsmiReducedRetroSpecConfig,
            this.tsmi_ImageSource2,
            this.tssForcedReject,
            this.tsmiStartForcedReject,
            this.tsmiStopForcedReject,
            this.tssStats2,
            this.tsmiChartConfiguration,
            this.tsmiStatsConfig,
            this.tsmiStatisticsGridConfiguration,
            this.tsmiWalkBy});
            this.tsmiLaneSetup.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiLaneSetup.Name = "tsmiLaneSetup";
            this.tsmiLaneSetup.Size = new System.Drawing.Size(273, 32);
            this.tsmiLaneSetup.Text = "`Lane Setup";
            this.tsmiLaneSetup.DropDownOpening += new System.EventHandler(this.Event_tsmiLaneSetup_DropDownOpening);
            // 
            // tsmiSelectFeatures
            // 
            this.tsmiSelectFeatures.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDefectRecording});
            this.tsmiSelectFeatures.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSelectFeatures.Name = "tsmiSelectFeatures";
            this.tsmiSelectFeatures.Size = new System.Drawing.Size(505, 32);
            this.tsmiSelectFeatures.Text = "`Select Features";
            // 
            // tsmiChangeLaneName
            // 
            this.tsmiChangeLaneName.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiChangeLaneName.Name = "tsmiChangeLaneName";
            this.tsmiChangeLaneName.Size = new System.Drawing.Size(505, 32);
            this.tsmiChangeLaneName.Text = "`Change Lane Name";
            this.tsmiChangeLaneName.Click += new System.EventHandler(this.Event_tsmiChangeLaneName_Click);
            // 
            // tsmiChangeSensorName
            // 
            this.tsmiChangeSensorName.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiChangeSensorName.Name = "tsmiChangeSensorName";
            this.tsmiChangeSensorName.Size = new System.Drawing.Size(505, 32);
            this.tsmiChangeSensorName.Text = "`Change Sensor Name";
            this.tsmiChangeSensorName.Click += new System.EventHandler(this.Event_tsmiChangeSensorName_Click);
            // 
            // tsmiImageDisplayConfig
            // 
            this.tsmiImageDisplayConfig.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiImageDisplayConfig.Name = "tsmiImageDisplayConfig";
            this.tsmiImageDisplayConfig.Size = new System.Drawing.Size(505, 32);
            this.tsmiImageDisplayConfig.Text = "`Image Display Configuration";
            this.tsmiImageDisplayConfig.Click += new System.EventHandler(this.Event_tsmiImageDisplayConfig_Click);
            // 
            // tsmiMachinePartCorrelation
            // 
            this.tsmiMachinePartCorrelation.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiMachinePartCorrelation.Name = "tsmiMachinePartCorrelation";
            this.tsmiMachinePartCorrelation.Size = new System.Drawing.Size(505, 32);
            this.tsmiMachinePartCorrelation.Text = "`Machine Part Correlation";
            this.tsmiMachinePartCorrelation.Click += new System.EventHandler(this.Event_tsmiMachinePartCorrelation_Click);
            // 
            // tsmiManagePartPrograms
            // 
            this.tsmiManagePartPrograms.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiManagePartPrograms.Name = "tsmiManagePartPrograms";
            this.tsmiManagePartPrograms.Size = new System.Drawing.Size(505, 32);
            this.tsmiManagePartPrograms.Text = "`Manage Part Programs";
            this.tsmiManagePartPrograms.Click += new System.EventHandler(this.Event_tsmiManagePartPrograms_Click);
            // 
            // tsmiRejecting
            // 
            this.tsmiRejecting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            new System.Windows.Forms.ToolStripMenuItem()});
            this.tsmiRejecting.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiRejecting.Name = "tsmiRejecting";
            this.tsmiRejecting.Size = new System.Drawing.Size(505, 32);
            this.tsmiRejecting.Text = "`Rejecting";
            this.tsmiRejecting.DropDownOpening += new System.EventHandler(this.Event_tsmiRejecting_DropDownOpening);
            // 
            // tsmi_SmartCAL2
            // 
            this.tsmi_SmartCAL2.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmi_SmartCAL2.Name = "tsmi_SmartCAL2";
            this.tsmi_SmartCAL2.Size = new System.Drawing.Size(505, 32);
            this.tsmi_SmartCAL2.Text = "`SmartCAL";
            this.tsmi_SmartCAL2.Click += new System.EventHandler(this.Event_tsmiSmartCAL_Click);
            // 
            // tsmiAutoLearnConfiguration
            // 
            this.tsmiAutoLearnConfiguration.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiAutoLearnConfiguration.Name = "tsmiAutoLearnConfiguration";
            this.tsmiAutoLearnConfiguration.Size = new System.Drawing.Size(505, 32);
            this.tsmiAutoLearnConfiguration.Text = "`AutoLearnConfiguration";
            // 
            // tsmiSkipNextPartsConfig
            // 
            this.tsmiSkipNextPartsConfig.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSkipNextPartsConfig.Name = "tsmiSkipNextPartsConfig";
            this.tsmiSkipNextPartsConfig.Size = new System.Drawing.Size(505, 32);
            this.tsmiSkipNextPartsConfig.Text = "`Alternate Part Processing Configuration";
            this.tsmiSkipNextPartsConfig.Click += new System.EventHandler(this.Event_tsmiSkipNextPartsConfig_Click);
            // 
            // tsmiColorIndicatorConfig
            // 
            this.tsmiColorIndicatorConfig.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiColorIndicatorConfig.Name = "tsmiColorIndicatorConfig";
            this.tsmiColorIndicatorConfig.Size = new System.Drawing.Size(505, 32);
            this.tsmiColorIndicatorConfig.Text = "`Color Lane Indicator Configuration";
            this.tsmiColorIndicatorConfig.Click += new System.EventHandler(this.Event_ciColorIndicator_Click);
            // 
            // tsmiOPTISPECConfiguration
            // 
            this.tsmiOPTISPECConfiguration.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiOPTISPECConfiguration.Name = "tsmiOPTISPECConfiguration";
            this.tsmiOPTISPECConfiguration.Size = new System.Drawing.Size(505, 32);
            this.tsmiOPTISPECConfiguration.Text = "`Configure OPTISPEC";
            this.tsmiOPTISPECConfiguration.Click += new System.EventHandler(this.Event_tsmiOPTISPECConfiguration_Click);
            // 
            // tsmiReducedRetroSpecConfig
            // 
            this.tsmiReducedRetroSpecConfig.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiReducedRetroSpecConfig.Name = "tsmiReducedRetroSpecConfig";
            this.tsmiReducedRetroSpecConfig.Size = new System.Drawing.Size(505, 32);
            this.tsmiReducedRetroSpecConfig.Text = "`Alternate Part Processing Configuration";
            this.tsmiReducedRetroSpecConfig.Click += new System.EventHandler(this.Event_tsmiReducedRetroSpecConfig_Click);
            // 
            // tsmi_ImageSource2
            // 
            this.tsmi_ImageSource2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_ImageSource2_FromSensor,
            this.tsmi_ImageSource2_Simulated,
            this.tsmi_ImageSource2_SelectSimulatedLaneImages,
            this.tsmi_ImageSource2_ManageSimulatedLaneImages});
            this.tsmi_ImageSource2.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmi_ImageSource2.Name = "tsmi_ImageSource2";
            this.tsmi_ImageSource2.Size = new System.Drawing.Size(505, 32);
            this.tsmi_ImageSource2.Text = "`Image Source";
            // 
            // tsmi_ImageSource2_FromSensor
            // 
            this.tsmi_ImageSource2_FromSensor.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmi_ImageSource2_FromSensor.Name = "tsmi_ImageSource2_FromSensor";
            this.tsmi_ImageSource2_FromSensor.Size = new System.Drawing.Size(429, 32);
            this.tsmi_ImageSource2_FromSensor.Text = "`From Sensor";
            this.tsmi_ImageSource2_FromSensor.Click += new System.EventHandler(this.Event_tsmiImageSourceFromSensor_Click);
            // 
            // tsmi_ImageSource2_Simulated
            // 
            this.tsmi_ImageSource2_Simulated.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmi_ImageSource2_Simulated.Name = "tsmi_ImageSource2_Simulated";
            this.tsmi_ImageSource2_Simulated.Size = new System.Drawing.Size(429, 32);
            this.tsmi_ImageSource2_Simulated.Text = "`Simulated";
            this.tsmi_ImageSource2_Simulated.Click += new System.EventHandler(this.Event_tsmiImageSourceSimulated_Click);
            // 
            // tsmi_ImageSource2_SelectSimulatedLaneImages
            // 
            this.tsmi_ImageSource2_SelectSimulatedLaneImages.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmi_ImageSource2_SelectSimulatedLaneImages.Name = "tsmi_ImageSource2_SelectSimulatedLaneImages";
            this.tsmi_ImageSource2_SelectSimulatedLaneImages.Size = new System.Drawing.Size(429, 32);
            this.tsmi_ImageSource2_SelectSimulatedLaneImages.Text = "`Select Lane Simulated Images";
            this.tsmi_ImageSource2_SelectSimulatedLaneImages.Click += new System.EventHandler(this.Event_tsmiLoadLaneSimulatedImages_Click);
            // 
            // tsmi_ImageSource2_ManageSimulatedLaneImages
            // 
            this.tsmi_ImageSource2_ManageSimulatedLaneImages.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmi_ImageSource2_ManageSimulatedLaneImages.Name = "tsmi_ImageSource2_ManageSimulatedLaneImages";
            this.tsmi_ImageSource2_ManageSimulatedLaneImages.Size = new System.Drawing.Size(429, 32);
            this.tsmi_ImageSource2_ManageSimulatedLaneImages.Text = "`Manage Lane Simulated Images";
            this.tsmi_ImageSource2_ManageSimulatedLaneImages.Click += new System.EventHandler(this.Event_tsmiManageLaneSimulatedImages_Click);
            // 
            // tssForcedReject
            // 
            this.tssForcedReject.Name = "tssForcedReject";
            this.tssForcedReject.Size = new System.Drawing.Size(502, 6);
            // 
            // tsmiStartForcedReject
            // 
            this.tsmiStartForcedReject.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiStartForcedReject.Name = "tsmiStartForcedReject";
            this.tsmiStartForcedReject.Size = new System.Drawing.Size(505, 32);
            this.tsmiStartForcedReject.Text = "`Start Forced Reject";
            this.tsmiStartForcedReject.Click += new System.EventHandler(this.Event_tsmiStartForcedReject_Click);
            // 
            // tsmiStopForcedReject
            // 
            this.tsmiStopForcedReject.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiStopForcedReject.Name = "tsmiStopForcedReject";
            this.tsmiStopForcedReject.Size = new System.Drawing.Size(505, 32);
            this.tsmiStopForcedReject.Text = "`Stop Forced Reject";
            this.tsmiStopForcedReject.Click += new System.EventHandler(this.Event_tsmiStopForcedReject_Click);
            // 
            // tssStats2
            // 
            this.tssStats2.Name = "tssStats2";
            this.tssStats2.Size = new System.Drawing.Size(502, 6);
            // 
            // tsmiChartConfiguration
            // 
            this.tsmiChartConfiguration.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiChartConfiguration.Name = "tsmiChartConfiguration";
            this.tsmiChartConfiguration.Size = new System.Drawing.Size(505, 32);
            this.tsmiChartConfiguration.Text = "`Chart Configuration";
            this.tsmiChartConfiguration.Click += new System.EventHandler(this.Event_tsmiChartConfiguration_Click);
            // 
            // tsmiStatsConfig
            // 
            this.tsmiStatsConfig.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiStatsConfig.Name = "tsmiStatsConfig";
            this.tsmiStatsConfig.Size = new System.Drawing.Size(505, 32);
            this.tsmiStatsConfig.Text = "`Statistics Configuration";
            this.tsmiStatsConfig.Click += new System.EventHandler(this.Event_tsmiStatsConfig_Click);
            // 
            // tsmiStatisticsGridConfiguration
            // 
            this.tsmiStatisticsGridConfiguration.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiStatisticsGridConfiguration.Name = "tsmiStatisticsGridConfiguration";
            this.tsmiStatisticsGridConfiguration.Size = new System.Drawing.Size(505, 32);
            this.tsmiStatisticsGridConfiguration.Text = "`Statistic Grid Configuration";
            this.tsmiStatisticsGridConfiguration.Click += new System.EventHandler(this.Event_tsmiStatisticsGridConfiguration_Click);
            // 
            // tsmiWalkBy
            // 
            this.tsmiWalkBy.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiWalkBy.Name = "tsmiWalkBy";
            this.tsmiWalkBy.Size = new System.Drawing.Size(505, 32);
            this.tsmiWalkBy.Text = "`Walk By Setup";
            this.tsmiWalkBy.Click += new System.EventHandler(this.Event_tsmiWalkBy_Click);
            // 
            // tsmiHardwareSetup
            // 
            this.tsmiHardwareSetup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiIODiagnostics,
            this.tsmiExtendedIO,
            this.tsmiDiverterInterface,
            this.tsmiCorrelationDiagnostics,
            this.tsmiOfflineImaging,
            this.tsmiPartPresentDelayCalibration,
            this.tsmiSensorPartPresentDelay_WithEncoder,
            this.tsmiRejectDelayCalibration,
            this.tsmiPartTrackerSimulation,
            this.tsmiPDXConfiguration,
            this.tsmiDualSnapConfiguration,
            this.tsmiMissedPaccketException,
            this.tsmiEncoderRateAlarmThreshold,
            this.tsmiSensorDisableMenu});
            this.tsmiHardwareSetup.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiHardwareSetup.Name = "tsmiHardwareSetup";
            this.tsmiHardwareSetup.Size = new System.Drawing.Size(273, 32);
            this.tsmiHardwareSetup.Text = "`Hardware Setup";
            // 
            // tsmiIODiagnostics
            // 
            this.tsmiIODiagnostics.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiIODiagnostics.Name = "tsmiIODiagnostics";
            this.tsmiIODiagnostics.Size = new System.Drawing.Size(436, 32);
            this.tsmiIODiagnostics.Text = "`I/O Diagnostics";
            this.tsmiIODiagnostics.Click += new System.EventHandler(this.Event_tsmiIODiagnostics_Click);
            // 
            // tsmiExtendedIO
            // 
            this.tsmiExtendedIO.Name = "tsmiExtendedIO";
            this.tsmiExtendedIO.Size = new System.Drawing.Size(436, 32);
            this.tsmiExtendedIO.Text = "`Extended I/O Configuration";
            this.tsmiExtendedIO.Click += new System.EventHandler(this.Event_tsmiExtendedIOConfiguration_Click);
            // 
            // tsmiDiverterInterface
            // 
            this.tsmiDiverterInterface.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiDiverterInterface.Name = "tsmiDiverterInterface";
            this.tsmiDiverterInterface.Size = new System.Drawing.Size(436, 32);
            this.tsmiDiverterInterface.Text = "`Diverter Interface";
            this.tsmiDiverterInterface.Click += new System.EventHandler(this.Event_tsmiDiverterInterface_Click);
            // 
            // tsmiCorrelationDiagnostics
            // 
            this.tsmiCorrelationDiagnostics.Name = "tsmiCorrelationDiagnostics";
            this.tsmiCorrelationDiagnostics.Size = new System.Drawing.Size(436, 32);
            this.tsmiCorrelationDiagnostics.Text = "`Correlation Diagnostics";
            this.tsmiCorrelationDiagnostics.Click += new System.EventHandler(this.Event_tsmiCorrelationDiagnostics_Click);
            // 
            // tsmiOfflineImaging
            // 
            this.tsmiOfflineImaging.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiOfflineImaging.Name = "tsmiOfflineImaging";
            this.tsmiOfflineImaging.Size = new System.Drawing.Size(436, 32);
            this.tsmiOfflineImaging.Text = "`Offline Imaging";
            this.tsmiOfflineImaging.Click += new System.EventHandler(this.Event_tsmiOfflineImaging_Click);
            // 
            // tsmiPartPresentDelayCalibration
            // 
            this.tsmiPartPresentDelayCalibration.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiPartPresentDelayCalibration.Name = "tsmiPartPresentDelayCalibration";
            this.tsmiPartPresentDelayCalibration.Size = new System.Drawing.Size(436, 32);
            this.tsmiPartPresentDelayCalibration.Text = "`Part Present Delay Calibration";
            this.tsmiPartPresentDelayCalibration.Click += new System.EventHandler(this.Event_tsmiPartPresentDelayCalibration_Click);
            // 
            // tsmiSensorPartPresentDelay_WithEncoder
            // 
            this.tsmiSensorPartPresentDelay_WithEncoder.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSensorPartPresentDelay_WithEncoder.Name = "tsmiSensorPartPresentDelay_WithEncoder";
            this.tsmiSensorPartPresentDelay_WithEncoder.Size = new System.Drawing.Size(436, 32);
            this.tsmiSensorPartPresentDelay_WithEncoder.Text = "`Part Present Delay With Encoder";
            this.tsmiSensorPartPresentDelay_WithEncoder.Click += new System.EventHandler(this.Event_tsmiSensorPartPresentDelayWithEncoder_Click);
            // 
            // tsmiRejectDelayCalibration
            // 
            this.tsmiRejectDelayCalibration.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiRejectDelayCalibration.Name = "tsmiRejectDelayCalibration";
            this.tsmiRejectDelayCalibration.Size = new System.Drawing.Size(436, 32);
            this.tsmiRejectDelayCalibration.Text = "`Reject Delay Calibration";
            this.tsmiRejectDelayCalibration.Click += new System.EventHandler(this.Event_tsmiRejectDelayCalibration_Click);
            // 
            // tsmiPartTrackerSimulation
            // 
            this.tsmiPartTrackerSimulation.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiPartTrackerSimulation.Name = "tsmiPartTrackerSimulation";
            this.tsmiPartTrackerSimulation.Size = new System.Drawing.Size(436, 32);
            this.tsmiPartTrackerSimulation.Text = "`Part Tracker Simulation";
            this.tsmiPartTrackerSimulation.Click += new System.EventHandler(this.Event_tsmiPartTrackerSimulation_Click);
            // 
            // tsmiPDXConfiguration
            // 
            this.tsmiPDXConfiguration.Name = "tsmiPDXConfiguration";
            this.tsmiPDXConfiguration.Size = new System.Drawing.Size(436, 32);
            this.tsmiPDXConfiguration.Text = "`PDX Configuration";
            this.tsmiPDXConfiguration.Click += new System.EventHandler(this.Event_tsmiPDXConfiguration_Click);
            // 
            // tsmiDualSnapConfiguration
            // 
            this.tsmiDualSnapConfiguration.Name = "tsmiDualSnapConfiguration";
            this.tsmiDualSnapConfiguration.Size = new System.Drawing.Size(436, 32);
            this.tsmiDualSnapConfiguration.Text = "`Dual Snap Configuration";
            this.tsmiDualSnapConfiguration.Click += new System.EventHandler(this.Event_tsmiDualSnapConfiguration_Click);
            // 
            // tsmiMissedPaccketException
            // 
            this.tsmiMissedPaccketException.Name = "tsmiMissedPaccketException";
            this.tsmiMissedPaccketException.Size = new System.Drawing.Size(436, 32);
            this.tsmiMissedPaccketException.Text = "`Missed Packets Exception";
            this.tsmiMissedPaccketException.Click += new System.EventHandler(this.Event_tsmiMissedPacketException_Click);
            // 
            // tsmiEncoderRateAlarmThreshold
            // 
            this.tsmiEncoderRateAlarmThreshold.Name = "tsmiEncoderRateAlarmThreshold";
            this.tsmiEncoderRateAlarmThreshold.Size = new System.Drawing.Size(436, 32);
            this.tsmiEncoderRateAlarmThreshold.Text = "`Encoder Rate Alarm Threshold";
            this.tsmiEncoderRateAlarmThreshold.Click += new System.EventHandler(this.Event_tsmiEncoderRateAlarmThreshold_Click);
            // 
            // tsmiSensorDisableMenu
            // 
            this.tsmiSensorDisableMenu.Name = "tsmiSensorDisableMenu";
            this.tsmiSensorDisableMenu.Size = new System.Drawing.Size(436, 32);
            this.tsmiSensorDisableMenu.Text = "`tsmiSensorEnableMenu";
            // 
            // tss1
            // 
            this.tss1.Name = "tss1";
            this.tss1.Size = new System.Drawing.Size(270, 6);
            // 
            // tsmiExitSystem
            // 
            this.tsmiExitSystem.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiExitSystem.ForeColor = System.Drawing.Color.Black;
            this.tsmiExitSystem.Name = "tsmiExitSystem";
            this.tsmiExitSystem.Size = new System.Drawing.Size(273, 32);
            this.tsmiExitSystem.Text = "`Shutdown this Lane";
            this.tsmiExitSystem.Click += new System.EventHandler(this.Event_tsmiExitSystem_Click);
            // 
            // tsmiRejecterEnableDisable
            // 
            this.tsmiRejecterEnableDisable.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiRejecterEnableDisable.Name = "tsmiRejecterEnableDisable";
            this.tsmiRejecterEnableDisable.Size = new System.Drawing.Size(414, 30);
            this.tsmiRejecterEnableDisable.Text = "`Rejecter Enable/Disable";
            this.tsmiRejecterEnableDisable.Click += new System.EventHandler(this.Event_tsmiRejecterEnable_Click);
            // 
            // tsmiRejectOverview
            // 
            this.tsmiRejectOverview.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiRejectOverview.Name = "tsmiRejectOverview";
            this.tsmiRejectOverview.Size = new System.Drawing.Size(414, 30);
            this.tsmiRejectOverview.Text = "`Rejecter Overview";
            this.tsmiRejectOverview.Click += new System.EventHandler(this.Event_tsmiRejectOverview_Click);
            // 
            // tsmiRejectMissedResults
            // 
            this.tsmiRejectMissedResults.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiRejectMissedResults.Name = "tsmiRejectMissedResults";
            this.tsmiRejectMissedResults.Size = new System.Drawing.Size(414, 30);
            this.tsmiRejectMissedResults.Text = "`RejectMissedResults";
            this.tsmiRejectMissedResults.CheckedChanged += new System.EventHandler(this.Event_tsmiRejectMissedResults_CheckedChanged);
            // 
            // tsmiRejectFirstParts
            // 
            this.tsmiRejectFirstParts.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiRejectFirstParts.Name = "tsmiRejectFirstParts";
            this.tsmiRejectFirstParts.Size = new System.Drawing.Size(414, 30);
            this.tsmiRejectFirstParts.Text = "`RejectFirstParts";
            this.tsmiRejectFirstParts.Click += new System.EventHandler(this.Event_tsmiRejectFirstParts_Click);
            // 
            // tsmiSelectSensorRejecter
            // 
            this.tsmiSelectSensorRejecter.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSelectSensorRejecter.Name = "tsmiSelectSensorRejecter";
            this.tsmiSelectSensorRejecter.Size = new System.Drawing.Size(414, 30);
            this.tsmiSelectSensorRejecter.Text = "`Select Sensor Rejecter";
            this.tsmiSelectSensorRejecter.DropDownOpening += new System.EventHandler(this.Event_tsmiSelectSensorRejecter_DropDownOpening);
            // 
            // tsmiCloseSensorRejectorMenu
            // 
            this.tsmiCloseSensorRejectorMenu.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiCloseSensorRejectorMenu.Name = "tsmiCloseSensorRejectorMenu";
            this.tsmiCloseSensorRejectorMenu.Size = new System.Drawing.Size(414, 30);
            this.tsmiCloseSensorRejectorMenu.Text = "`Close Menu";
            this.tsmiCloseSensorRejectorMenu.Click += new System.EventHandler(this.Event_tsmiCloseSensorRejectorMenu_Click);
            // 
            // ciColorIndicator
            // 
            this.ciColorIndicator._ExteriorColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(231)))), ((int)(((byte)(241)))));
            this.ciColorIndicator._GraphicDirection = Misc.Enumerations.CardinalDirection.North_wall;
            this.ciColorIndicator.BackColor = System.Drawing.SystemColors.Control;
            this.ciColorIndicator.Location = new System.Drawing.Point(36, 584);
            this.ciColorIndicator.Name = "ciColorIndicator";
            this.ciColorIndicator.Padding = new System.Windows.Forms.Padding(20, _AllSensorsView_COUNT, 20, _AllSensorsView_COUNT);
            this.ciColorIndicator.Size = new System.Drawing.Size(174, 42);
            this.ciColorIndicator.TabIndex = 16;
            this.ciColorIndicator.Visible = false;
            this.ciColorIndicator.Click += new System.EventHandler(this.Event_ciColorIndicator_Click);
            // 
            // tsmiDefectRecording
            // 
            this.tsmiDefectRecording.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiDefectRecording.Name = "tsmiDefectRecording";
            this.tsmiDefectRecording.Size = new System.Drawing.Size(408, 32);
            this.tsmiDefectRecording.Text = "`Defect Recording";
            this.tsmiDefectRecording.Click += new System.EventHandler(this.Event_tsmiDefectRecording_Click);
            // 
            // tsmiTreeViewConfiguration
            // 
            this.tsmiTreeViewConfiguration.Name = "tsmiTreeViewConfiguration";
            this.tsmiTreeViewConfiguration.Size = new System.Drawing.Size(32, 19);
            // 
            // tss2
            // 
            this.tss2.Name = "tss2";
            this.tss2.Size = new System.Drawing.Size(310, 6);
            // 
            // tss3
            // 
            this.tss3.Name = "tss3";
            this.tss3.Size = new System.Drawing.Size(310, 6);
            // 
            // pPopupMenuAlarms
            // 
            this.pPopupMenuAlarms._Mode = PopupDialogLib.PPopupMenu.Mode.Normal;
            this.pPopupMenuAlarms.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(196)))), ((int)(((byte)(230)))));
            this.pPopupMenuAlarms.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pPopupMenuAlarms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslAlarmsTitle,
            this.tssAlarms,
            this.tsmiViewClearAlarms,
            this.tssAlarms2,
            this.tsmiLaneAlarmConfig,
            this.tsmiSensorAlarmConfig,
            this.tsmiRejectorAlarmConfig,
            this.tsmiMachinePartAlarmConfig,
            this.tssReviewAlarms,
            this.tsmiViewAllAlarmsConfigs});
            this.pPopupMenuAlarms.Name = "pPopupMenuAlarms";
            this.pPopupMenuAlarms.ShowImageMargin = false;
            this.pPopupMenuAlarms.Size = new System.Drawing.Size(355, 151);
            // 
            // tslAlarmsTitle
            // 
            this.tslAlarmsTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tslAlarmsTitle.ForeColor = System.Drawing.Color.DarkBlue;
            this.tslAlarmsTitle.Name = "tslAlarmsTitle";
            this.tslAlarmsTitle.Size = new System.Drawing.Size(195, 36);
            this.tslAlarmsTitle.Text = "`Alarms Menu";
            // 
            // tssAlarms
            // 
            this.tssAlarms.ForeColor = System.Drawing.Color.DarkBlue;
            this.tssAlarms.Name = "tssAlarms";
            this.tssAlarms.Size = new System.Drawing.Size(351, 6);
            // 
            // tssReviewAlarms
            // 
            this.tssReviewAlarms.ForeColor = System.Drawing.Color.DarkBlue;
            this.tssReviewAlarms.Name = "tssReviewAlarms";
            this.tssReviewAlarms.Size = new System.Drawing.Size(351, 6);
            // 
            // tsmiViewClearAlarms
            // 
            this.tsmiViewClearAlarms.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiViewClearAlarms.Name = "tsmiViewClearAlarms";
            this.tsmiViewClearAlarms.Size = new System.Drawing.Size(354, 32);
            this.tsmiViewClearAlarms.Text = "`View/Clear Alarms";
            this.tsmiViewClearAlarms.Click += new System.EventHandler(this.Event_tsmiViewClearAlarms_Click);
            // 
            // tssAlarms2
            // 
            this.tssAlarms2.ForeColor = System.Drawing.Color.DarkBlue;
            this.tssAlarms2.Name = "tssAlarms2";
            this.tssAlarms2.Size = new System.Drawing.Size(351, 6);
            // 
            // tsmiLaneAlarmConfig
            // 
            this.tsmiLaneAlarmConfig.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiLaneAlarmConfig.Name = "tsmiLaneAlarmConfig";
            this.tsmiLaneAlarmConfig.Size = new System.Drawing.Size(354, 32);
            this.tsmiLaneAlarmConfig.Text = "`Lane Alarm Configuration";
            this.tsmiLaneAlarmConfig.Click += new System.EventHandler(this.Event_tsmiLaneAlarmConfig_Click);
            // 
            // tsmiSensorAlarmConfig
            // 
            this.tsmiSensorAlarmConfig.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSensorAlarmConfig.Name = "tsmiSensorAlarmConfig";
            this.tsmiSensorAlarmConfig.Size = new System.Drawing.Size(354, 32);
            this.tsmiSensorAlarmConfig.Text = "`Sensor Alarm Configuration";
            this.tsmiSensorAlarmConfig.Click += new System.EventHandler(this.Event_tsmiSensorAlarmConfig_Click);
            // 
            // tsmiRejectorAlarmConfig
            // 
            this.tsmiRejectorAlarmConfig.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiRejectorAlarmConfig.Name = "tsmiRejectorAlarmConfig";
            this.tsmiRejectorAlarmConfig.Size = new System.Drawing.Size(354, 32);
            this.tsmiRejectorAlarmConfig.Text = "`Rejector Alarm Configuration";
            this.tsmiRejectorAlarmConfig.Click += new System.EventHandler(this.Event_tsmiRejectorAlarmConfig_Click);
            // 
            // tsmiMachinePartAlarmConfig
            // 
            this.tsmiMachinePartAlarmConfig.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiMachinePartAlarmConfig.Name = "tsmiMachinePartAlarmConfig";
            this.tsmiMachinePartAlarmConfig.Size = new System.Drawing.Size(354, 32);
            this.tsmiMachinePartAlarmConfig.Text = "`MachinePart Alarm Configuration";
            this.tsmiMachinePartAlarmConfig.Click += new System.EventHandler(this.Event_tsmiMachinePartAlarmConfig_Click);
            // 
            // tsmiViewAllAlarmsConfigs
            // 
            this.tsmiViewAllAlarmsConfigs.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiViewAllAlarmsConfigs.Name = "tsmiViewAllAlarmsConfigs";
            this.tsmiViewAllAlarmsConfigs.Size = new System.Drawing.Size(354, 32);
            this.tsmiViewAllAlarmsConfigs.Text = "`Review Alarm Configurations";
            this.tsmiViewAllAlarmsConfigs.Click += new System.EventHandler(this.Event_tsmiViewAllAlarmsConfigs_Click);
            // 
            // pPopupMenuImageSensor
            // 
            this.pPopupMenuImageSensor._Mode = PopupDialogLib.PPopupMenu.Mode.Normal;
            this.pPopupMenuImageSensor.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pPopupMenuImageSensor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslSensorMenuSensorName,
            this.tssSensorMenuTitle,
            this.tsmiSensorOfflineImaging,
            this.tsmiSensorLighting,
            this.tsmiSensorPartTracking,
            this.tsmiRejectorOptions,
            this.tsmiImageOptions,
            this.tsmiCameraOptions});
            this.pPopupMenuImageSensor.Name = "pPopupMenuImageSensor";
            this.pPopupMenuImageSensor.ShowCheckMargin = true;
            this.pPopupMenuImageSensor.ShowImageMargin = false;
            this.pPopupMenuImageSensor.Size = new System.Drawing.Size(250, 233);
            // 
            // tslSensorMenuSensorName
            // 
            this.tslSensorMenuSensorName.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tslSensorMenuSensorName.ForeColor = System.Drawing.Color.DarkBlue;
            this.tslSensorMenuSensorName.Name = "tslSensorMenuSensorName";
            this.tslSensorMenuSensorName.Size = new System.Drawing.Size(162, 28);
            this.tslSensorMenuSensorName.Text = "`Sensor Name";
            // 
            // tssSensorMenuTitle
            // 
            this.tssSensorMenuTitle.Name = "tssSensorMenuTitle";
            this.tssSensorMenuTitle.Size = new System.Drawing.Size(246, 6);
            // 
            // tsmiSensorOfflineImaging
            // 
            this.tsmiSensorOfflineImaging.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSensorOfflineImaging.Name = "tsmiSensorOfflineImaging";
            this.tsmiSensorOfflineImaging.Size = new System.Drawing.Size(249, 32);
            this.tsmiSensorOfflineImaging.Text = "`Offline Imaging";
            this.tsmiSensorOfflineImaging.Click += new System.EventHandler(this.Event_tsmiSensorOfflineImaging_Click);
            // 
            // tsmiSensorLighting
            // 
            this.tsmiSensorLighting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSensorBasicAdjustLighting,
            this.tsmiSensorAdvancedAdjustLighting});
            this.tsmiSensorLighting.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSensorLighting.Name = "tsmiSensorLighting";
            this.tsmiSensorLighting.Size = new System.Drawing.Size(249, 32);
            this.tsmiSensorLighting.Text = "`Lighting";
            // 
            // tsmiSensorBasicAdjustLighting
            // 
            this.tsmiSensorBasicAdjustLighting.Enabled = false;
            this.tsmiSensorBasicAdjustLighting.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSensorBasicAdjustLighting.Name = "tsmiSensorBasicAdjustLighting";
            this.tsmiSensorBasicAdjustLighting.Size = new System.Drawing.Size(357, 32);
            this.tsmiSensorBasicAdjustLighting.Text = "`Basic Adjust Lighting";
            this.tsmiSensorBasicAdjustLighting.Click += new System.EventHandler(this.Event_tsmiSensorBasicAdjustLighting_Click);
            // 
            // tsmiSensorAdvancedAdjustLighting
            // 
            this.tsmiSensorAdvancedAdjustLighting.Enabled = false;
            this.tsmiSensorAdvancedAdjustLighting.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSensorAdvancedAdjustLighting.Name = "tsmiSensorAdvancedAdjustLighting";
            this.tsmiSensorAdvancedAdjustLighting.Size = new System.Drawing.Size(357, 32);
            this.tsmiSensorAdvancedAdjustLighting.Text = "`Advanced Adjust Lighting";
            this.tsmiSensorAdvancedAdjustLighting.Click += new System.EventHandler(this.Event_tsmiSensorAdvancedAdjustLighting_Click);
            // 
            // tsmiSensorPartTracking
            // 
            this.tsmiSensorPartTracking.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSensorPartWidthCalibration,
            this.tsmiSensorPartPresentDelayCalibration,
            this.tsmiSensorPartPresentDelayWithEncoder});
            this.tsmiSensorPartTracking.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSensorPartTracking.Name = "tsmiSensorPartTracking";
            this.tsmiSensorPartTracking.Size = new System.Drawing.Size(249, 32);
            this.tsmiSensorPartTracking.Text = "`Part Tracking";
            // 
            // tsmiSensorPartWidthCalibration
            // 
            this.tsmiSensorPartWidthCalibration.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSensorPartWidthCalibration.Name = "tsmiSensorPartWidthCalibration";
            this.tsmiSensorPartWidthCalibration.Size = new System.Drawing.Size(436, 32);
            this.tsmiSensorPartWidthCalibration.Text = "`Part Width Calibration";
            this.tsmiSensorPartWidthCalibration.Click += new System.EventHandler(this.Event_tsmiPartWidthCalibration_Click);
            // 
            // tsmiSensorPartPresentDelayCalibration
            // 
            this.tsmiSensorPartPresentDelayCalibration.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSensorPartPresentDelayCalibration.Name = "tsmiSensorPartPresentDelayCalibration";
            this.tsmiSensorPartPresentDelayCalibration.Size = new System.Drawing.Size(436, 32);
            this.tsmiSensorPartPresentDelayCalibration.Text = "`Part Present Delay Calibration";
            this.tsmiSensorPartPresentDelayCalibration.Click += new System.EventHandler(this.Event_tsmiSensorPartPresentDelayCalibration_Click);
            // 
            // tsmiSensorPartPresentDelayWithEncoder
            // 
            this.tsmiSensorPartPresentDelayWithEncoder.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSensorPartPresentDelayWithEncoder.Name = "tsmiSensorPartPresentDelayWithEncoder";
            this.tsmiSensorPartPresentDelayWithEncoder.Size = new System.Drawing.Size(436, 32);
            this.tsmiSensorPartPresentDelayWithEncoder.Text = "`Part Present Delay With Encoder";
            this.tsmiSensorPartPresentDelayWithEncoder.Click += new System.EventHandler(this.Event_tsmiSensorPartPresentDelayWithEncoder_Click);
            // 
            // tsmiRejectorOptions
            // 
            this.tsmiRejectorOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSensorRejectEnabled,
            this.tsmiSensorRejectDelayCalibration,
            this.tsmiRejectConfirmCalibration,
            this.tsmiSensorRejectOverview});
            this.tsmiRejectorOptions.Name = "tsmiRejectorOptions";
            this.tsmiRejectorOptions.Size = new System.Drawing.Size(249, 32);
            this.tsmiRejectorOptions.Text = "`Reject";
            // 
            // tsmiSensorRejectEnabled
            // 
            this.tsmiSensorRejectEnabled.Checked = true;
            this.tsmiSensorRejectEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiSensorRejectEnabled.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSensorRejector1,
            this.tsmiSensorRejector2,
            this.tsmiSensorRejector3,
            this.tsmiSensorRejector4});
            this.tsmiSensorRejectEnabled.Name = "tsmiSensorRejectEnabled";
            this.tsmiSensorRejectEnabled.Size = new System.Drawing.Size(364, 32);
            this.tsmiSensorRejectEnabled.Text = "`Reject Enabled";
            this.tsmiSensorRejectEnabled.Click += new System.EventHandler(this.Event_tsmiSensorRejectEnabled_Click);
            // 
            // tsmiSensorRejector1
            // 
            this.tsmiSensorRejector1.Name = "tsmiSensorRejector1";
            this.tsmiSensorRejector1.Size = new System.Drawing.Size(199, 32);
            this.tsmiSensorRejector1.Text = "`Rejector 1";
            this.tsmiSensorRejector1.Click += new System.EventHandler(this.Event_tsmiRejector1_Click);
            // 
            // tsmiSensorRejector2
            // 
            this.tsmiSensorRejector2.Name = "tsmiSensorRejector2";
            this.tsmiSensorRejector2.Size = new System.Drawing.Size(199, 32);
            this.tsmiSensorRejector2.Text = "`Rejector 2";
            this.tsmiSensorRejector2.Click += new System.EventHandler(this.Event_tsmiRejector2_Click);
            // 
            // tsmiSensorRejector3
            // 
            this.tsmiSensorRejector3.Name = "tsmiSensorRejector3";
            this.tsmiSensorRejector3.Size = new System.Drawing.Size(199, 32);
            this.tsmiSensorRejector3.Text = "`Rejector 3";
            this.tsmiSensorRejector3.Click += new System.EventHandler(this.Event_tsmiRejector3_Click);
            // 
            // tsmiSensorRejector4
            // 
            this.tsmiSensorRejector4.Name = "tsmiSensorRejector4";
            this.tsmiSensorRejector4.Size = new System.Drawing.Size(199, 32);
            this.tsmiSensorRejector4.Text = "`Rejector 4";
            this.tsmiSensorRejector4.Click += new System.EventHandler(this.Event_tsmiRejector4_Click);
            // 
            // tsmiSensorRejectDelayCalibration
            // 
            this.tsmiSensorRejectDelayCalibration.Name = "tsmiSensorRejectDelayCalibration";
            this.tsmiSensorRejectDelayCalibration.Size = new System.Drawing.Size(364, 32);
            this.tsmiSensorRejectDelayCalibration.Text = "`Reject Delay Calibration";
            this.tsmiSensorRejectDelayCalibration.Click += new System.EventHandler(this.Event_tsmiRejectDelayCalibration_Click);
            // 
            // tsmiRejectConfirmCalibration
            // 
            this.tsmiRejectConfirmCalibration.Name = "tsmiRejectConfirmCalibration";
            this.tsmiRejectConfirmCalibration.Size = new System.Drawing.Size(364, 32);
            this.tsmiRejectConfirmCalibration.Text = "`Reject Confirm Calibration";
            this.tsmiRejectConfirmCalibration.Click += new System.EventHandler(this.Event_tsmiRejectConfirmCalibration_Click);
            // 
            // tsmiRejectConfirmCalibration3
            // 
            this.tsmiRejectConfirmCalibration3.Name = "tsmiRejectConfirmCalibration3";
            this.tsmiRejectConfirmCalibration3.Size = new System.Drawing.Size(364, 32);
            this.tsmiRejectConfirmCalibration3.Text = "`Reject Confirm Calibration";
            this.tsmiRejectConfirmCalibration3.Click += new System.EventHandler(this.Event_tsmiRejectConfirmCalibration3_Click);
            // 
            // tsmiSensorRejectOverview
            // 
            this.tsmiSensorRejectOverview.Name = "tsmiSensorRejectOverview";
            this.tsmiSensorRejectOverview.Size = new System.Drawing.Size(364, 32);
            this.tsmiSensorRejectOverview.Text = "`Rejector Overview";
            this.tsmiSensorRejectOverview.Click += new System.EventHandler(this.Event_tsmiRejectOverview_Click);
            // 
            // tsmiImageOptions
            // 
            this.tsmiImageOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSensorImageAnalysis,
            this.tsmi_SaveImages,
            this.tsmi_SmartCAL,
            this.tsmi_ImageSource});
            this.tsmiImageOptions.Name = "tsmiImageOptions";
            this.tsmiImageOptions.Size = new System.Drawing.Size(249, 32);
            this.tsmiImageOptions.Text = "`Image";
            // 
            // tsmiSensorImageAnalysis
            // 
            this.tsmiSensorImageAnalysis.Name = "tsmiSensorImageAnalysis";
            this.tsmiSensorImageAnalysis.Size = new System.Drawing.Size(251, 32);
            this.tsmiSensorImageAnalysis.Text = "`Image Analysis";
        }
    }
}
