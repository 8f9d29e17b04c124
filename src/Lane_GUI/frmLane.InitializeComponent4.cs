using Misc.Intellispec;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Remoting;

using ImageLib;
using Misc;
using ModelViewLib;
using OverviewControlsLib;
using static OverviewControlsLib.GraphControl;
using PopupDialogLib;
using PermissionsLib;
using ThreadTiming;




namespace Lane_GUI
{
    public partial class frmLane : Form, IView, IBackground, ISharedCaller, ILaneGUI
    {
        /***********************************************************************************/
        private void InitializeComponentPart4()
        {
            //labelLaneVAxis1
            this.labelLaneVAxis1.Location = new System.Drawing.Point(679, 110);
            this.labelLaneVAxis1.Name = "labelLaneVAxis1";
            this.labelLaneVAxis1.Size = new System.Drawing.Size(71, 21);
            this.labelLaneVAxis1.TabIndex = 51;
            this.labelLaneVAxis1.Text = "`V-axis:";

            //labelLaneInspection1
            this.labelLaneInspection1.AutoSize = true;
            this.labelLaneInspection1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.labelLaneInspection1.Location = new System.Drawing.Point(1072, 110);
            this.labelLaneInspection1.Name = "labelLaneInspection1";
            this.labelLaneInspection1.Size = new System.Drawing.Size(104, 21);
            this.labelLaneInspection1.TabIndex = 52;
            this.labelLaneInspection1.Text = "`Inspection:";

            //labelLaneSeries1
            this.labelLaneSeries1.AutoSize = true;
            this.labelLaneSeries1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.labelLaneSeries1.Location = new System.Drawing.Point(1072, 110);
            this.labelLaneSeries1.Name = "labelLaneSeries1";
            this.labelLaneSeries1.Size = new System.Drawing.Size(72, 21);
            this.labelLaneSeries1.TabIndex = 52;
            this.labelLaneSeries1.Text = "`Series:";

            //punchPanel_LaneDetailsTopView
            this.punchPanel_LaneDetailsTopView._GroupSizing = PopupDialogLib.GroupSizing.Fixed;
            this.punchPanel_LaneDetailsTopView._MaxButtonSize = new System.Drawing.Size(0, 0);
            this.punchPanel_LaneDetailsTopView._MinButtonSize = new System.Drawing.Size(200, 47);
            this.punchPanel_LaneDetailsTopView.DesignTestText = "`Test";
            this.punchPanel_LaneDetailsTopView.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold);
            this.punchPanel_LaneDetailsTopView.Location = new System.Drawing.Point(1691, 111);
            this.punchPanel_LaneDetailsTopView.Name = "punchPanel_LaneDetailsTopView";
            this.punchPanel_LaneDetailsTopView.NotifyMode = PopupDialogLib.ucVerticalPunchPanel.NotifyModeT.Release;
            this.punchPanel_LaneDetailsTopView.NumberOfSelections = 4;
            this.punchPanel_LaneDetailsTopView.Padding = new System.Windows.Forms.Padding(1, 1, 1, 15);
            this.punchPanel_LaneDetailsTopView.SelectedIndex = 0;
            this.punchPanel_LaneDetailsTopView.Size = new System.Drawing.Size(193, 225);
            this.punchPanel_LaneDetailsTopView.TabIndex = 53;
            this.punchPanel_LaneDetailsTopView.SelectionChanged += new System.EventHandler(this.Event_LaneDetails_TopView_SelectionChanged);

            //punchPanel_LaneDetailsMiddleView
            this.punchPanel_LaneDetailsMiddleView._GroupSizing = PopupDialogLib.GroupSizing.Fixed;
            this.punchPanel_LaneDetailsMiddleView._MaxButtonSize = new System.Drawing.Size(0, 0);
            this.punchPanel_LaneDetailsMiddleView._MinButtonSize = new System.Drawing.Size(200, 47);
            this.punchPanel_LaneDetailsMiddleView.DesignTestText = "`Test";
            this.punchPanel_LaneDetailsMiddleView.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold);
            this.punchPanel_LaneDetailsMiddleView.Location = new System.Drawing.Point(1666, 13);
            this.punchPanel_LaneDetailsMiddleView.Name = "punchPanel_LaneDetailsMiddleView";
            this.punchPanel_LaneDetailsMiddleView.NotifyMode = PopupDialogLib.ucVerticalPunchPanel.NotifyModeT.Release;
            this.punchPanel_LaneDetailsMiddleView.NumberOfSelections = 4;
            this.punchPanel_LaneDetailsMiddleView.Padding = new System.Windows.Forms.Padding(1, 1, 1, 15);
            this.punchPanel_LaneDetailsMiddleView.SelectedIndex = 0;
            this.punchPanel_LaneDetailsMiddleView.Size = new System.Drawing.Size(193, 300);
            this.punchPanel_LaneDetailsMiddleView.TabIndex = 53;
            this.punchPanel_LaneDetailsMiddleView.SelectionChanged += new System.EventHandler(this.Event_LaneDetails_MiddleView_SelectionChanged);

            //punchPanel_LaneDetailsBottomView
            this.punchPanel_LaneDetailsBottomView._GroupSizing = PopupDialogLib.GroupSizing.Fixed;
            this.punchPanel_LaneDetailsBottomView._MaxButtonSize = new System.Drawing.Size(0, 0);
            this.punchPanel_LaneDetailsBottomView._MinButtonSize = new System.Drawing.Size(200, 47);
            this.punchPanel_LaneDetailsBottomView.DesignTestText = "`Test";
            this.punchPanel_LaneDetailsBottomView.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold);
            this.punchPanel_LaneDetailsBottomView.Location = new System.Drawing.Point(1666, 473);
            this.punchPanel_LaneDetailsBottomView.Name = "punchPanel_LaneDetailsBottomView";
            this.punchPanel_LaneDetailsBottomView.NotifyMode = PopupDialogLib.ucVerticalPunchPanel.NotifyModeT.Release;
            this.punchPanel_LaneDetailsBottomView.NumberOfSelections = 3;
            this.punchPanel_LaneDetailsBottomView.Padding = new System.Windows.Forms.Padding(1, 1, 1, 15);
            this.punchPanel_LaneDetailsBottomView.SelectedIndex = 0;
            this.punchPanel_LaneDetailsBottomView.Size = new System.Drawing.Size(193, 250);
            this.punchPanel_LaneDetailsBottomView.TabIndex = 53;
            this.punchPanel_LaneDetailsBottomView.SelectionChanged += new System.EventHandler(this.Event_LaneDetails_BottomView_SelectionChanged);

            //pictureBoxLaneInfoLine1
            this.pictureBoxLaneInfoLine1.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxLaneInfoLine1.Name = "pictureBoxLaneInfoLine1";
            this.pictureBoxLaneInfoLine1.Size = new System.Drawing.Size(1546, 4);
            this.pictureBoxLaneInfoLine1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxLaneInfoLine1.TabIndex = 54;
            this.pictureBoxLaneInfoLine1.TabStop = false;

            //pictureBoxLaneInfoLine2
            this.pictureBoxLaneInfoLine2.Location = new System.Drawing.Point(0, 460);
            this.pictureBoxLaneInfoLine2.Name = "pictureBoxLaneInfoLine2";
            this.pictureBoxLaneInfoLine2.Size = new System.Drawing.Size(1546, 4);
            this.pictureBoxLaneInfoLine2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxLaneInfoLine2.TabIndex = 55;
            this.pictureBoxLaneInfoLine2.TabStop = false;

            //pictureBoxSensorInfoDivider
            this.pictureBoxSensorInfoDivider.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxSensorInfoDivider.Name = "pictureBoxSensorInfoDivider";
            this.pictureBoxSensorInfoDivider.Size = new System.Drawing.Size(1546, 4);
            this.pictureBoxSensorInfoDivider.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxSensorInfoDivider.TabIndex = 54;
            this.pictureBoxSensorInfoDivider.TabStop = false;

            //viewBarSensorInformation
            this.viewBarSensorInformation._VAdjust = 0;
            this.viewBarSensorInformation.Font = new System.Drawing.Font("Arial Unicode MS", 20.25F, System.Drawing.FontStyle.Bold);
            this.viewBarSensorInformation.ForeColor = System.Drawing.Color.White;
            this.viewBarSensorInformation.Location = new System.Drawing.Point(5, 737);
            this.viewBarSensorInformation.Name = "viewBarSensorInformation";
            this.viewBarSensorInformation.Size = new System.Drawing.Size(1856, 47);
            this.viewBarSensorInformation.TabIndex = 56;
            this.viewBarSensorInformation.Text = "`Sensor Information";
            this.viewBarSensorInformation.TextAlign = ContentAlignment.MiddleCenter;
            this.viewBarSensorInformation.Click += new EventHandler(Event_ViewBar_SensorInformation_Click);

            //chartMenuLaneSeries2
            this.chartMenuLaneSeries2._DebugBackColor = null;
            this.chartMenuLaneSeries2._OverrideText = null;
            this.chartMenuLaneSeries2._TextWhenNoneSelected = "";
            this.chartMenuLaneSeries2.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold);
            this.chartMenuLaneSeries2.Location = new System.Drawing.Point(1118, 13);
            this.chartMenuLaneSeries2.Name = "chartMenuLaneSeries2";
            this.chartMenuLaneSeries2.SelectedMenuItem = -1;
            this.chartMenuLaneSeries2.Size = new System.Drawing.Size(203, 28);
            this.chartMenuLaneSeries2.TabIndex = 60;
            this.chartMenuLaneSeries2.MenuSelected += new EventHandler(Event_chartMenuLaneSeries2_MenuSelected);

            //chartMenuLaneVAxis2
            this.chartMenuLaneVAxis2._DebugBackColor = null;
            this.chartMenuLaneVAxis2._OverrideText = null;
            this.chartMenuLaneVAxis2._TextWhenNoneSelected = "";
            this.chartMenuLaneVAxis2.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold);
            this.chartMenuLaneVAxis2.Location = new System.Drawing.Point(725, 13);
            this.chartMenuLaneVAxis2.Name = "chartMenuLaneVAxis2";
            this.chartMenuLaneVAxis2.SelectedMenuItem = -1;
            this.chartMenuLaneVAxis2.Size = new System.Drawing.Size(203, 33);
            this.chartMenuLaneVAxis2.TabIndex = 61;
            this.chartMenuLaneVAxis2.MenuSelected += new EventHandler(Event_chartMenuLaneVAxis2_MenuSelected);

            //chartMenuLaneInspections2
            this.chartMenuLaneInspections2._DebugBackColor = null;
            this.chartMenuLaneInspections2._OverrideText = null;
            this.chartMenuLaneInspections2._TextWhenNoneSelected = "";
            this.chartMenuLaneInspections2.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold);
            this.chartMenuLaneInspections2.Location = new System.Drawing.Point(1000, 101);
            this.chartMenuLaneInspections2.Name = "chartMenuLaneInspections2";
            this.chartMenuLaneInspections2.SelectedMenuItem = -1;
            this.chartMenuLaneInspections2.Size = new System.Drawing.Size(203, 28);
            this.chartMenuLaneInspections2.TabIndex = 50;
            this.chartMenuLaneInspections2.MenuSelected += new EventHandler(Event_chartMenuLaneInspections2_MenuSelected);

            //chartMenuLaneHAxis2
            this.chartMenuLaneHAxis2._DebugBackColor = null;
            this.chartMenuLaneHAxis2._OverrideText = null;
            this.chartMenuLaneHAxis2._TextWhenNoneSelected = "";
            this.chartMenuLaneHAxis2.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold);
            this.chartMenuLaneHAxis2.Location = new System.Drawing.Point(332, 13);
            this.chartMenuLaneHAxis2.Name = "chartMenuLaneHAxis2";
            this.chartMenuLaneHAxis2.SelectedMenuItem = -1;
            this.chartMenuLaneHAxis2.Size = new System.Drawing.Size(203, 28);
            this.chartMenuLaneHAxis2.TabIndex = 59;
            this.chartMenuLaneHAxis2.MenuSelected += new EventHandler(Event_chartMenuLaneHAxis2_MenuSelected);

            //labelLaneInspection2
            this.labelLaneInspection2.AutoSize = true;
            this.labelLaneInspection2.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.labelLaneInspection2.Location = new System.Drawing.Point(1049, 22);
            this.labelLaneInspection2.Name = "labelLaneInspection2";
            this.labelLaneInspection2.Size = new System.Drawing.Size(104, 21);
            this.labelLaneInspection2.TabIndex = 63;
            this.labelLaneInspection2.Text = "`Inspection:";

            //labelLaneSeries2
            this.labelLaneSeries2.AutoSize = true;
            this.labelLaneSeries2.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.labelLaneSeries2.Location = new System.Drawing.Point(1049, 22);
            this.labelLaneSeries2.Name = "labelLaneSeries2";
            this.labelLaneSeries2.Size = new System.Drawing.Size(72, 21);
            this.labelLaneSeries2.TabIndex = 63;
            this.labelLaneSeries2.Text = "`Series:";

            //labelLaneVAxis2
            this.labelLaneVAxis2.AutoSize = true;
            this.labelLaneVAxis2.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.labelLaneVAxis2.Location = new System.Drawing.Point(656, 22);
            this.labelLaneVAxis2.Name = "labelLaneVAxis2";
            this.labelLaneVAxis2.Size = new System.Drawing.Size(71, 21);
            this.labelLaneVAxis2.TabIndex = 62;
            this.labelLaneVAxis2.Text = "`V-axis:";

            //labelLaneHAxis2
            this.labelLaneHAxis2.AutoSize = true;
            this.labelLaneHAxis2.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.labelLaneHAxis2.Location = new System.Drawing.Point(262, 22);
            this.labelLaneHAxis2.Name = "labelLaneHAxis2";
            this.labelLaneHAxis2.Size = new System.Drawing.Size(72, 21);
            this.labelLaneHAxis2.TabIndex = 58;
            this.labelLaneHAxis2.Text = "`H-axis:";

            //graphControlLane2
            this.graphControlLane2._CategoryLabelsOnTopOfBar = false;
            this.graphControlLane2._CurrencyUnit = "";
            this.graphControlLane2._DebugBackColor = null;
            this.graphControlLane2.AlarmLevel = 0F;
            this.graphControlLane2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(196)))), ((int)(((byte)(230)))));
            this.graphControlLane2.GraphDisplay = OverviewControlsLib.GraphControl.GraphDisplayed.Defect;
            this.graphControlLane2.GraphType = OverviewControlsLib.GraphControl.GraphTypes.Line;
            this.graphControlLane2.HorizontalAxisLabel = "@Part Count (x1000)";
            this.graphControlLane2.HorizontalAxisType = OverviewControlsLib.GraphControl.HorizontalAxisTypes.PartsCount;
            this.graphControlLane2.Location = new System.Drawing.Point(262, 63);
            this.graphControlLane2.LowerControlLimit = 0F;
            this.graphControlLane2.LowerRejectLimit = 0F;
            this.graphControlLane2.LowerWarningLimit = 0F;
            this.graphControlLane2.Name = "graphControlLane2";
            this.graphControlLane2.PointCount = 12;
            this.graphControlLane2.ShowLegend = true;
            this.graphControlLane2.Size = new System.Drawing.Size(1250, 210);
            this.graphControlLane2.TabIndex = 58;
            this.graphControlLane2.TrendSlopeDisplay = false;
            this.graphControlLane2.UpperControlLimit = 0F;
            this.graphControlLane2.UpperRejectLimit = 0F;
            this.graphControlLane2.UpperWarningLimit = 0F;
            this.graphControlLane2.VerticalAxisLabel = "@Defect %";
            this.graphControlLane2.RightClick += new System.EventHandler(this.Event_graphControl_RightClick);
            this.graphControlLane2.AlarmLevelChanged += new System.EventHandler(this.Event_graphControlLane2_AlarmLevelChanged);

            //statisticsDataGridLane2
            this.statisticsDataGridLane2._DebugBackColor = null;
            this.statisticsDataGridLane2._HideEmptyPockets = true;
            this.statisticsDataGridLane2._HideEnhancements = false;
            this.statisticsDataGridLane2._HideRegions = false;
            this.statisticsDataGridLane2._SelectedInspectionID = 0;
            this.statisticsDataGridLane2._ShowStatisticsExcludedInspections = false;
            this.statisticsDataGridLane2.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.statisticsDataGridLane2.Location = new System.Drawing.Point(262, 63);
            this.statisticsDataGridLane2.Name = "statisticsDataGridLane2";
            this.statisticsDataGridLane2.Size = new System.Drawing.Size(1260, 350);
            this.statisticsDataGridLane2.TabIndex = 64;
            this.statisticsDataGridLane2.EditSelectedInspection += new EventHandler(Event_statisticsDataGrid_EditSelectedInspection);
            this.statisticsDataGridLane2.ChangeLimits += new EventHandler(Event_tsmiStatisticsGridConfiguration_Click);
            this.statisticsDataGridLane2.UpdateContentsRequest += new EventHandler(Event_statisticsDataGrid_UpdateContentsRequest);
            this.statisticsDataGridLane2.DisplayOptionsChanged += new EventHandler(this.Event_statisticsDataGrid_DisplayOptionsChanged);
            this.statisticsDataGridLane2.ColumnVisibilityChanged += new System.EventHandler(this.Event_statisticsDataGrid_ColumnVisibilityChanged);

            //chartMenuLaneSeries3
            this.chartMenuLaneSeries3._DebugBackColor = null;
            this.chartMenuLaneSeries3._OverrideText = null;
            this.chartMenuLaneSeries3._TextWhenNoneSelected = "";
            this.chartMenuLaneSeries3.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold);
            this.chartMenuLaneSeries3.Location = new System.Drawing.Point(1118, 473);
            this.chartMenuLaneSeries3.Name = "chartMenuLaneSeries3";
            this.chartMenuLaneSeries3.SelectedMenuItem = -1;
            this.chartMenuLaneSeries3.Size = new System.Drawing.Size(203, 28);
            this.chartMenuLaneSeries3.TabIndex = 60;
            this.chartMenuLaneSeries3.MenuSelected += new EventHandler(Event_chartMenuLaneSeries3_MenuSelected);

            //chartMenuLaneVAxis3
            this.chartMenuLaneVAxis3._DebugBackColor = null;
            this.chartMenuLaneVAxis3._OverrideText = null;
            this.chartMenuLaneVAxis3._TextWhenNoneSelected = "";
            this.chartMenuLaneVAxis3.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold);
            this.chartMenuLaneVAxis3.Location = new System.Drawing.Point(725, 473);
            this.chartMenuLaneVAxis3.Name = "chartMenuLaneVAxis3";
            this.chartMenuLaneVAxis3.SelectedMenuItem = -1;
            this.chartMenuLaneVAxis3.Size = new System.Drawing.Size(203, 28);
            this.chartMenuLaneVAxis3.TabIndex = 61;
            this.chartMenuLaneVAxis3.MenuSelected += new EventHandler(Event_chartMenuLaneVAxis3_MenuSelected);

            //chartMenuLaneInspections3
            this.chartMenuLaneInspections3._DebugBackColor = null;
            this.chartMenuLaneInspections3._OverrideText = null;
            this.chartMenuLaneInspections3._TextWhenNoneSelected = "";
            this.chartMenuLaneInspections3.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold);
            this.chartMenuLaneInspections3.Location = new System.Drawing.Point(1000, 101);
            this.chartMenuLaneInspections3.Name = "chartMenuLaneInspections3";
            this.chartMenuLaneInspections3.SelectedMenuItem = -1;
            this.chartMenuLaneInspections3.Size = new System.Drawing.Size(203, 28);
            this.chartMenuLaneInspections3.TabIndex = 50;
            this.chartMenuLaneInspections3.MenuSelected += new EventHandler(Event_chartMenuLaneInspections3_MenuSelected);

            //chartMenuLaneHAxis3
            this.chartMenuLaneHAxis3._DebugBackColor = null;
            this.chartMenuLaneHAxis3._OverrideText = null;
            this.chartMenuLaneHAxis3._TextWhenNoneSelected = "";
            this.chartMenuLaneHAxis3.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold);
            this.chartMenuLaneHAxis3.Location = new System.Drawing.Point(332, 473);
            this.chartMenuLaneHAxis3.Name = "chartMenuLaneHAxis3";
            this.chartMenuLaneHAxis3.SelectedMenuItem = -1;
            this.chartMenuLaneHAxis3.Size = new System.Drawing.Size(203, 28);
            this.chartMenuLaneHAxis3.TabIndex = 59;
            this.chartMenuLaneHAxis3.MenuSelected += new EventHandler(Event_chartMenuLaneHAxis3_MenuSelected);

            //labelLaneInspection3
            this.labelLaneInspection3.AutoSize = true;
            this.labelLaneInspection3.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.labelLaneInspection3.Location = new System.Drawing.Point(1049, 482);
            this.labelLaneInspection3.Name = "labelLaneInspection3";
            this.labelLaneInspection3.Size = new System.Drawing.Size(104, 21);
            this.labelLaneInspection3.TabIndex = 63;
            this.labelLaneInspection3.Text = "`Inspection:";

            //labelLaneSeries3
            this.labelLaneSeries3.AutoSize = true;
            this.labelLaneSeries3.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.labelLaneSeries3.Location = new System.Drawing.Point(1049, 482);
            this.labelLaneSeries3.Name = "labelLaneSeries3";
            this.labelLaneSeries3.Size = new System.Drawing.Size(72, 21);
            this.labelLaneSeries3.TabIndex = 63;
            this.labelLaneSeries3.Text = "`Series:";

            //labelLaneVAxis3
            this.labelLaneVAxis3.AutoSize = true;
            this.labelLaneVAxis3.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.labelLaneVAxis3.Location = new System.Drawing.Point(656, 482);
            this.labelLaneVAxis3.Name = "labelLaneVAxis3";
            this.labelLaneVAxis3.Size = new System.Drawing.Size(71, 21);
            this.labelLaneVAxis3.TabIndex = 62;
            this.labelLaneVAxis3.Text = "`V-axis:";

            //labelLaneHAxis3
            this.labelLaneHAxis3.AutoSize = true;
            this.labelLaneHAxis3.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.labelLaneHAxis3.Location = new System.Drawing.Point(262, 482);
            this.labelLaneHAxis3.Name = "labelLaneHAxis3";
            this.labelLaneHAxis3.Size = new System.Drawing.Size(72, 21);
            this.labelLaneHAxis3.TabIndex = 58;
            this.labelLaneHAxis3.Text = "`H-axis:";

            //graphControlLane3
            this.graphControlLane3._CategoryLabelsOnTopOfBar = false;
            this.graphControlLane3._CurrencyUnit = "";
            this.graphControlLane3._DebugBackColor = null;
            this.graphControlLane3.AlarmLevel = 0F;
            this.graphControlLane3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(196)))), ((int)(((byte)(230)))));
            this.graphControlLane3.GraphDisplay = OverviewControlsLib.GraphControl.GraphDisplayed.Defect;
            this.graphControlLane3.GraphType = OverviewControlsLib.GraphControl.GraphTypes.Line;
            this.graphControlLane3.HorizontalAxisLabel = "@Part Count (x1000)";
            this.graphControlLane3.HorizontalAxisType = OverviewControlsLib.GraphControl.HorizontalAxisTypes.PartsCount;
            this.graphControlLane3.Location = new System.Drawing.Point(262, 523);
            this.graphControlLane3.LowerControlLimit = 0F;
            this.graphControlLane3.LowerRejectLimit = 0F;
            this.graphControlLane3.LowerWarningLimit = 0F;
            this.graphControlLane3.Name = "graphControlLane3";
            this.graphControlLane3.PointCount = 12;
            this.graphControlLane3.ShowLegend = true;
            this.graphControlLane3.Size = new System.Drawing.Size(1250, 210);
            this.graphControlLane3.TabIndex = 58;
            this.graphControlLane3.TrendSlopeDisplay = false;
            this.graphControlLane3.UpperControlLimit = 0F;
            this.graphControlLane3.UpperRejectLimit = 0F;
            this.graphControlLane3.UpperWarningLimit = 0F;
            this.graphControlLane3.VerticalAxisLabel = "@Defect %";
            this.graphControlLane3.RightClick += new System.EventHandler(this.Event_graphControl_RightClick);
            this.graphControlLane3.AlarmLevelChanged += new System.EventHandler(this.Event_graphControlLane3_AlarmLevelChanged);

            //statisticsDataGridLane3
            this.statisticsDataGridLane3._DebugBackColor = null;
            this.statisticsDataGridLane3._HideEmptyPockets = true;
            this.statisticsDataGridLane3._HideEnhancements = false;
            this.statisticsDataGridLane3._HideRegions = false;
            this.statisticsDataGridLane3._SelectedInspectionID = 0;
            this.statisticsDataGridLane3._ShowStatisticsExcludedInspections = false;
            this.statisticsDataGridLane3.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.statisticsDataGridLane3.Location = new System.Drawing.Point(262, 523);
            this.statisticsDataGridLane3.Name = "statisticsDataGridLane3";
            this.statisticsDataGridLane3.Size = new System.Drawing.Size(1260, 210);
            this.statisticsDataGridLane3.TabIndex = 65;
            this.statisticsDataGridLane3.EditSelectedInspection += new EventHandler(Event_statisticsDataGrid_EditSelectedInspection);
            this.statisticsDataGridLane3.ChangeLimits += new EventHandler(Event_tsmiStatisticsGridConfiguration_Click);
            this.statisticsDataGridLane3.UpdateContentsRequest += new EventHandler(Event_statisticsDataGrid_UpdateContentsRequest);
            this.statisticsDataGridLane3.DisplayOptionsChanged += new EventHandler(this.Event_statisticsDataGrid_DisplayOptionsChanged);
            this.statisticsDataGridLane3.ColumnVisibilityChanged += new System.EventHandler(this.Event_statisticsDataGrid_ColumnVisibilityChanged);

            //labelDateTime
            this.labelDateTime.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.labelDateTime.Location = new System.Drawing.Point(0, 0);
            this.labelDateTime.Name = "labelDateTime";
            this.labelDateTime.Size = new System.Drawing.Size(270, 23);
            this.labelDateTime.TabIndex = 64;
            this.labelDateTime.Text = "`label1";
            this.labelDateTime.TextAlign = ContentAlignment.MiddleRight;

            //transPictureBoxLogAlert
            this.transPictureBoxLogAlert.Location = new System.Drawing.Point(0, 0);
            this.transPictureBoxLogAlert.Name = "transPictureBoxLogAlert";
            this.transPictureBoxLogAlert.Size = new System.Drawing.Size(32, 32);
            this.transPictureBoxLogAlert.TabIndex = 65;
            this.transPictureBoxLogAlert.TabStop = false;
            this.transPictureBoxLogAlert.Visible = false;

            //transPanelMoreLaneInfo
            this.transPanelMoreLaneInfo._DebugBackColor = null;
            this.transPanelMoreLaneInfo.Controls.Add(this.viewBarSensorInformation);
            this.transPanelMoreLaneInfo.Controls.Add(this.pictureBoxLaneInfoLine2);
            this.transPanelMoreLaneInfo.Controls.Add(this.pictureBoxLaneInfoLine1);
            this.transPanelMoreLaneInfo.Controls.Add(this.graphScrollControlLane2);
            this.transPanelMoreLaneInfo.Controls.Add(this.chartMenuLaneSeries2);
            this.transPanelMoreLaneInfo.Controls.Add(this.chartMenuLaneInspections2);
            this.transPanelMoreLaneInfo.Controls.Add(this.chartMenuLaneVAxis2);
            this.transPanelMoreLaneInfo.Controls.Add(this.chartMenuLaneHAxis2);
            this.transPanelMoreLaneInfo.Controls.Add(this.labelLaneInspection2);
            this.transPanelMoreLaneInfo.Controls.Add(this.labelLaneSeries2);
            this.transPanelMoreLaneInfo.Controls.Add(this.labelLaneVAxis2);
            this.transPanelMoreLaneInfo.Controls.Add(this.labelLaneHAxis2);
            this.transPanelMoreLaneInfo.Controls.Add(this.graphControlLane2);
            this.transPanelMoreLaneInfo.Controls.Add(this.statisticsDataGridLane2);
            this.transPanelMoreLaneInfo.Controls.Add(this.punchPanel_LaneDetailsMiddleView);
            this.transPanelMoreLaneInfo.Controls.Add(this.graphScrollControlLane3);
            this.transPanelMoreLaneInfo.Controls.Add(this.chartMenuLaneSeries3);
            this.transPanelMoreLaneInfo.Controls.Add(this.chartMenuLaneInspections3);
            this.transPanelMoreLaneInfo.Controls.Add(this.chartMenuLaneVAxis3);
            this.transPanelMoreLaneInfo.Controls.Add(this.chartMenuLaneHAxis3);
            this.transPanelMoreLaneInfo.Controls.Add(this.labelLaneInspection3);
            this.transPanelMoreLaneInfo.Controls.Add(this.labelLaneSeries3);
            this.transPanelMoreLaneInfo.Controls.Add(this.labelLaneVAxis3);
            this.transPanelMoreLaneInfo.Controls.Add(this.labelLaneHAxis3);
            this.transPanelMoreLaneInfo.Controls.Add(this.graphControlLane3);
            this.transPanelMoreLaneInfo.Controls.Add(this.statisticsDataGridLane3);
            this.transPanelMoreLaneInfo.Controls.Add(this.punchPanel_LaneDetailsBottomView);
            this.transPanelMoreLaneInfo.Location = new System.Drawing.Point(25, 367);
            this.transPanelMoreLaneInfo.Name = "transPanelMoreLaneInfo";
            this.transPanelMoreLaneInfo.Size = new System.Drawing.Size(1870, 790);
            this.transPanelMoreLaneInfo.TabIndex = 65;

            //graphScrollControlLane2
            this.graphScrollControlLane2.Location = new System.Drawing.Point(1408, 13);
            this.graphScrollControlLane2.Name = "graphScrollControlLane2";
            this.graphScrollControlLane2.Position = 0;
            this.graphScrollControlLane2.Size = new System.Drawing.Size(54, 36);
            this.graphScrollControlLane2.TabIndex = 64;
            this.graphScrollControlLane2.ScrollChart += new System.EventHandler(this.Event_graphScrollControlLane2_ScrollChart);
            this.graphScrollControlLane2.ButtonPressed += new System.EventHandler(this.Event_graphScrollControlLane2_ButtonPressed);

            //graphScrollControlLane3
            this.graphScrollControlLane3.Location = new System.Drawing.Point(1408, 473);
            this.graphScrollControlLane3.Name = "graphScrollControlLane3";
            this.graphScrollControlLane3.Position = 0;
            this.graphScrollControlLane3.Size = new System.Drawing.Size(54, 36);
            this.graphScrollControlLane3.TabIndex = 65;
            this.graphScrollControlLane3.ScrollChart += new System.EventHandler(this.Event_graphScrollControlLane3_ScrollChart);
            this.graphScrollControlLane3.ButtonPressed += new System.EventHandler(this.Event_graphScrollControlLane3_ButtonPressed);

            // transPanelSensorInfo
            this.transPanelSensorInfo._DebugBackColor = null;
            this.transPanelSensorInfo.Controls.Add(this.tp_LaneWalkBy);
            this.transPanelSensorInfo.Controls.Add(this.transPanelSensors);
            this.transPanelSensorInfo.Controls.Add(this.transPanelSensorView);
            this.transPanelSensorInfo.Controls.Add(this.viewBarMoreLaneInformation);
            this.transPanelSensorInfo.Controls.Add(this.tp_LaneFreezeOnDefect);
            this.transPanelSensorInfo.Controls.Add(this.punchPanel_AllSensorsView);
            this.transPanelSensorInfo.Controls.Add(this.punchPanel_SingleSensorView);
            this.transPanelSensorInfo.Controls.Add(this.treeViewPartProgram);
            this.transPanelSensorInfo.Controls.Add(this.pictureBoxSensorInfoDivider);
            this.transPanelSensorInfo.Location = new System.Drawing.Point(25, 362);
            this.transPanelSensorInfo.Name = "transPanelSensorInfo";
            this.transPanelSensorInfo.Size = new System.Drawing.Size(1883, 795);
            this.transPanelSensorInfo.TabIndex = 66;

            // tp_LaneWalkBy
            this.tp_LaneWalkBy._DebugBackColor = null;
            this.tp_LaneWalkBy.Controls.Add(this.walkByGraphicLane2);
            this.tp_LaneWalkBy.Location = new System.Drawing.Point(0, _AllSensorsView_COUNT);
            this.tp_LaneWalkBy.Name = "tp_LaneWalkBy";
            this.tp_LaneWalkBy.Size = new System.Drawing.Size(1870, 790);
            this.tp_LaneWalkBy.TabIndex = 69;

            // walkByGraphicLane2
            this.walkByGraphicLane2.Location = new System.Drawing.Point(560, 170);
            this.walkByGraphicLane2.Name = "walkByGraphicLane2";
            this.walkByGraphicLane2.NumberOfGroups = 1;
            this.walkByGraphicLane2.Size = new System.Drawing.Size(800, 385);
            this.walkByGraphicLane2.TabIndex = 73;
            this.walkByGraphicLane2.GroupSelected += new System.EventHandler(Event_walkByGraphicLane2_GroupSelected);


            //transPanelSensors
            this.transPanelSensors._DebugBackColor = null;
            this.transPanelSensors.Controls.Add(this.pushButtonSensorFirst);
            this.transPanelSensors.Controls.Add(this.pushButtonSensorUp);
            this.transPanelSensors.Controls.Add(this.pushButtonSensorDown);
            this.transPanelSensors.Controls.Add(this.pushButtonSensorLast);
            this.transPanelSensors.Location = new System.Drawing.Point(5, _AllSensorsView_COUNT);
            this.transPanelSensors.Name = "transPanelSensors";
            this.transPanelSensors.Size = new System.Drawing.Size(1659, 752);
            this.transPanelSensors.TabIndex = _AllSensorsView_COUNT;

            // pushButtonSensorFirst
            this.pushButtonSensorFirst.DisabledImage = null;
            this.pushButtonSensorFirst.HoldDown = false;
            this.pushButtonSensorFirst.IsPressed = false;
            this.pushButtonSensorFirst.Location = new System.Drawing.Point(1580, 8);
            this.pushButtonSensorFirst.Name = "pushButtonSensorFirst";
            this.pushButtonSensorFirst.PressedImage = null;
            this.pushButtonSensorFirst.Size = new System.Drawing.Size(40, 40);
            this.pushButtonSensorFirst.TabIndex = 0;
            this.pushButtonSensorFirst.UnpressedImage = null;
            this.pushButtonSensorFirst.ButtonPressed += new System.EventHandler(this.Event_pushButtonSensorFirst_ButtonPressed);

            // pushButtonSensorUp
            this.pushButtonSensorUp.DisabledImage = null;
            this.pushButtonSensorUp.HoldDown = false;
            this.pushButtonSensorUp.IsPressed = false;
            this.pushButtonSensorUp.Location = new System.Drawing.Point(1580, 58);
            this.pushButtonSensorUp.Name = "pushButtonSensorUp";
            this.pushButtonSensorUp.PressedImage = null;
            this.pushButtonSensorUp.Size = new System.Drawing.Size(40, 40);
            this.pushButtonSensorUp.TabIndex = 1;
            this.pushButtonSensorUp.UnpressedImage = null;
            this.pushButtonSensorUp.ButtonPressed += new System.EventHandler(this.Event_pushButtonSensorUp_ButtonPressed);

            // pushButtonSensorDown
            this.pushButtonSensorDown.DisabledImage = null;
            this.pushButtonSensorDown.HoldDown = false;
            this.pushButtonSensorDown.IsPressed = false;
            this.pushButtonSensorDown.Location = new System.Drawing.Point(1580, 650);
            this.pushButtonSensorDown.Name = "pushButtonSensorDown";
            this.pushButtonSensorDown.PressedImage = null;
            this.pushButtonSensorDown.Size = new System.Drawing.Size(40, 40);
            this.pushButtonSensorDown.TabIndex = 2;
            this.pushButtonSensorDown.UnpressedImage = null;
            this.pushButtonSensorDown.ButtonPressed += new System.EventHandler(this.Event_pushButtonSensorDown_ButtonPressed);

            // pushButtonSensorLast
            this.pushButtonSensorLast.DisabledImage = null;
            this.pushButtonSensorLast.HoldDown = false;
            this.pushButtonSensorLast.IsPressed = false;
            this.pushButtonSensorLast.Location = new System.Drawing.Point(1580, 700);
            this.pushButtonSensorLast.Name = "pushButtonSensorLast";
            this.pushButtonSensorLast.PressedImage = null;
            this.pushButtonSensorLast.Size = new System.Drawing.Size(40, 40);
            this.pushButtonSensorLast.TabIndex = 3;
            this.pushButtonSensorLast.UnpressedImage = null;
            this.pushButtonSensorLast.ButtonPressed += new System.EventHandler(this.Event_pushButtonSensorLast_ButtonPressed);

            // transPanelSensorView
            this.transPanelSensorView._DebugBackColor = null;
            this.transPanelSensorView.Controls.Add(this.raisedPanelSensorImage);
            this.transPanelSensorView.Controls.Add(this.inspectionResultsGridSensor1);
            this.transPanelSensorView.Controls.Add(this.graphScrollControlSensor1);
            this.transPanelSensorView.Controls.Add(this.labelSensorHAxis1);
            this.transPanelSensorView.Controls.Add(this.labelSensorVAxis1);
            this.transPanelSensorView.Controls.Add(this.labelSensorInspection1);
            this.transPanelSensorView.Controls.Add(this.labelSensorSeries1);
            this.transPanelSensorView.Controls.Add(this.chartMenuSensorHAxis1);
            this.transPanelSensorView.Controls.Add(this.chartMenuSensorVAxis1);
            this.transPanelSensorView.Controls.Add(this.chartMenuSensorInspection1);
            this.transPanelSensorView.Controls.Add(this.chartMenuSensorSeries1);
            this.transPanelSensorView.Controls.Add(this.graphControlSensor1);
            this.transPanelSensorView.Controls.Add(this.graphControlSensor2);
            this.transPanelSensorView.Controls.Add(this.graphControlSensor3);
            this.transPanelSensorView.Controls.Add(this.graphControlSensor4);
            this.transPanelSensorView.Controls.Add(this.graphScrollControlSPC1);
            this.transPanelSensorView.Controls.Add(this.graphScrollControlSPC2);
            this.transPanelSensorView.Controls.Add(this.graphScrollControlSPC3);
            this.transPanelSensorView.Controls.Add(this.graphScrollControlSPC4);
            this.transPanelSensorView.Controls.Add(this.labelSPCSource1);
            this.transPanelSensorView.Controls.Add(this.labelSPCType1);
            this.transPanelSensorView.Controls.Add(this.labelSPCSeries1);
            this.transPanelSensorView.Controls.Add(this.labelSPCSource2);
            this.transPanelSensorView.Controls.Add(this.labelSPCType2);
            this.transPanelSensorView.Controls.Add(this.labelSPCSeries2);
            this.transPanelSensorView.Controls.Add(this.labelSPCSource3);
            this.transPanelSensorView.Controls.Add(this.labelSPCType3);
            this.transPanelSensorView.Controls.Add(this.labelSPCSeries3);
            this.transPanelSensorView.Controls.Add(this.labelSPCSource4);
            this.transPanelSensorView.Controls.Add(this.labelSPCType4);
            this.transPanelSensorView.Controls.Add(this.labelSPCSeries4);
            this.transPanelSensorView.Controls.Add(this.pb_FOD_Setup);
            this.transPanelSensorView.Controls.Add(this.pb_FOD_LockedState);
            this.transPanelSensorView.Controls.Add(this.pb_FOD_ManualLock);
            this.transPanelSensorView.Controls.Add(this.panel_FOD_ArrowToInspectionList);
            this.transPanelSensorView.Controls.Add(this.panel_FOD_SensorImage);
            this.transPanelSensorView.Controls.Add(this.lbl_FOD_ClickOnInspection);
            this.transPanelSensorView.Controls.Add(this.lbl_FOD_FreezeMode);
            this.transPanelSensorView.Controls.Add(this.lbl_FOD_LockedState);
            this.transPanelSensorView.Controls.Add(this.lbl_FOD_ManualLock);
            this.transPanelSensorView.Controls.Add(this.lbl_FOD_LockedReleaseTime);
            this.transPanelSensorView.Controls.Add(this.chartMenuSPCSource1);
            this.transPanelSensorView.Controls.Add(this.chartMenuSPCType1);
            this.transPanelSensorView.Controls.Add(this.chartMenuSPCSeries1);
            this.transPanelSensorView.Controls.Add(this.chartMenuSPCMachinePart1);
            this.transPanelSensorView.Controls.Add(this.chartMenuSPCSource2);
            this.transPanelSensorView.Controls.Add(this.chartMenuSPCType2);
            this.transPanelSensorView.Controls.Add(this.chartMenuSPCSeries2);
            this.transPanelSensorView.Controls.Add(this.chartMenuSPCMachinePart2);
            this.transPanelSensorView.Controls.Add(this.chartMenuSPCSource3);
            this.transPanelSensorView.Controls.Add(this.chartMenuSPCType3);
            this.transPanelSensorView.Controls.Add(this.chartMenuSPCSeries3);
            this.transPanelSensorView.Controls.Add(this.chartMenuSPCMachinePart3);
            this.transPanelSensorView.Controls.Add(this.chartMenuSPCSource4);
            this.transPanelSensorView.Controls.Add(this.chartMenuSPCType4);
            this.transPanelSensorView.Controls.Add(this.chartMenuSPCSeries4);
            this.transPanelSensorView.Controls.Add(this.chartMenuSPCMachinePart4);
            this.transPanelSensorView.Controls.Add(this.statisticsDataGridSensor1);
            this.transPanelSensorView.Controls.Add(this.defectImageViewerSensor1);
            this.transPanelSensorView.Controls.Add(this.pTransGroupBoxMachinePartLabel);
            this.transPanelSensorView.Location = new System.Drawing.Point(370, _AllSensorsView_COUNT);
            this.transPanelSensorView.Name = "transPanelSensorView";
            this.transPanelSensorView.Size = new System.Drawing.Size(1290, 786);
            this.transPanelSensorView.TabIndex = 68;

            // raisedPanelSensorImage
            this.raisedPanelSensorImage.BackColor = System.Drawing.Color.Red;
            this.raisedPanelSensorImage.Border = PopupDialogLib.RaisedPanel.BorderColor.Low;
            this.raisedPanelSensorImage.Controls.Add(this.imageBoxSensorImage);
            this.raisedPanelSensorImage.Controls.Add(this.massProfileBox);
            this.raisedPanelSensorImage.Location = new System.Drawing.Point(5, 270);
            this.raisedPanelSensorImage.Name = "raisedPanelSensorImage";
            this.raisedPanelSensorImage.Size = new System.Drawing.Size(660, 500);
            this.raisedPanelSensorImage.SmallBorder = true;
            this.raisedPanelSensorImage.TabIndex = 68;

            // imageBoxSensorImage
            this.imageBoxSensorImage.Location = new System.Drawing.Point(_AllSensorsView_COUNT, _AllSensorsView_COUNT);
            this.imageBoxSensorImage.Name = "imageBoxSensorImage";
            this.imageBoxSensorImage.Size = new System.Drawing.Size(640, 480);
            this.imageBoxSensorImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imageBoxSensorImage.TabIndex = 54;
            this.imageBoxSensorImage.TabStop = false;

            // massProfileBox
            this.massProfileBox._drawColor = System.Drawing.Color.Cyan;
            this.massProfileBox.Location = new System.Drawing.Point(_AllSensorsView_COUNT, _AllSensorsView_COUNT);
            this.massProfileBox.Name = "massProfileBox";
            this.massProfileBox.Size = new System.Drawing.Size(640, 480);
            this.massProfileBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.massProfileBox.TabIndex = 54;
            this.massProfileBox.TabStop = false;

            // inspectionResultsGridSensor1
            this.inspectionResultsGridSensor1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.inspectionResultsGridSensor1.Location = new System.Drawing.Point(685, 275);
            this.inspectionResultsGridSensor1.Name = "inspectionResultsGridSensor1";
            this.inspectionResultsGridSensor1.Size = new System.Drawing.Size(565, 500);
            this.inspectionResultsGridSensor1.TabIndex = 55;
            this.inspectionResultsGridSensor1.EditSelectedInspection += new System.EventHandler(this.Event_inspectionResultsGridSensor1_EditSelectedInspection);
            this.inspectionResultsGridSensor1.SelectedInspectionChanged += new System.EventHandler(this.Event_inspectionResultsGridSensor1_SelectedInspectionChanged);
            this.inspectionResultsGridSensor1.DisplayOptionsChanged += new System.EventHandler(this.Event_inspectionResultsGridSensor1_DisplayOptionsChanged);
            this.inspectionResultsGridSensor1.ColumnVisibilityChanged += new System.EventHandler(this.Event_inspectionResultsGridSensor1_ColumnVisibilityChanged);

            // graphScrollControlSensor1
            this.graphScrollControlSensor1.Location = new System.Drawing.Point(1151, 56);
            this.graphScrollControlSensor1.Name = "graphScrollControlSensor1";
            this.graphScrollControlSensor1.Position = 0;
            this.graphScrollControlSensor1.Size = new System.Drawing.Size(54, 36);
            this.graphScrollControlSensor1.TabIndex = 69;
            this.graphScrollControlSensor1.Visible = false;
            this.graphScrollControlSensor1.ScrollChart += new System.EventHandler(this.Event_graphScrollControlSensor1_ScrollChart);
            this.graphScrollControlSensor1.ButtonPressed += new System.EventHandler(this.Event_graphScrollControlSensor1_ButtonPressed);

            // labelSensorHAxis1
            this.labelSensorHAxis1.AutoSize = true;
            this.labelSensorHAxis1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.labelSensorHAxis1.Location = new System.Drawing.Point(5, 65);
            this.labelSensorHAxis1.Name = "labelSensorHAxis1";
        }
    }
}
