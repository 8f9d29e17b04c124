#region Using Directives

using System;
using System.Windows.Forms;
using ModelViewLib;
using MiscLib;
using SupportPackaging;
using System.Drawing;
using InspectionManagerLib;
using System.Xml.Serialization;
using GUIElementsLib;
using DefectDB;
using PopupDialogLib;
using ChromaPulseLib;
using OverviewControlsLib;
using ImageLib;
using BackgroundProgressHandling;
using DefectDataPreparation;
using SmartPropertyGridExtendedLib;
using System.Security.Permissions;
using LimitsLib;
using System.Runtime.Remoting;
using PermissionsLib;
using RestoreSupportPackage;



#endregion Using Directives

namespace Lane_GUI
{
    public partial class frmLane : System.Windows.Forms.Form, IView, IBackground, ISharedCaller, Misc.Intellispec.ILaneGUI
    {
        #region InitializeComponent

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart7()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLane));

            lbl_FOD_LaneImagePin._AutoAdjustFontSize = false;
            lbl_FOD_LaneImagePin._LineSkip_em = 0.1f;
            lbl_FOD_LaneImagePin.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbl_FOD_LaneImagePin.Location = new System.Drawing.Point(935, 400);
            lbl_FOD_LaneImagePin.Name = "lbl_FOD_LaneImagePin";
            lbl_FOD_LaneImagePin.Paint += new System.Windows.Forms.PaintEventHandler(this.Event_FOD_PushPinLabel_Paint);
            lbl_FOD_LaneImagePin.Size = new System.Drawing.Size(20, 20);
            lbl_FOD_LaneImagePin.TabIndex = 52;
            lbl_FOD_LaneImagePin.TabStop = false;
            lbl_FOD_LaneImagePin.Text = "";
            lbl_FOD_LaneImagePin.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            lbl_FOD_LaneImagePin.UserPaint = true;

            graphScrollControlLane1.Location = new System.Drawing.Point(1356, 101);
            graphScrollControlLane1.Name = "graphScrollControlLane1";
            graphScrollControlLane1.Position = 0;
            graphScrollControlLane1.Size = new System.Drawing.Size(54, 36);
            graphScrollControlLane1.TabIndex = 66;
            graphScrollControlLane1.ScrollChart += new System.EventHandler(this.Event_graphScrollControlLane1_ScrollChart);
            graphScrollControlLane1.ButtonPressed += new System.EventHandler(this.Event_graphScrollControlLane1_ButtonPressed);

            transPictureBoxUPSAlarm.Location = new System.Drawing.Point(0, 0);
            transPictureBoxUPSAlarm.Name = "transPictureBoxUPSAlarm";
            transPictureBoxUPSAlarm.Size = new System.Drawing.Size(32, 32);
            transPictureBoxUPSAlarm.TabIndex = 66;
            transPictureBoxUPSAlarm.TabStop = false;
            transPictureBoxUPSAlarm.Visible = false;

            transPictureBoxTemperatureAlarm.Location = new System.Drawing.Point(0, 0);
            transPictureBoxTemperatureAlarm.Name = "transPictureBoxTemperatureAlarm";
            transPictureBoxTemperatureAlarm.Size = new System.Drawing.Size(32, 32);
            transPictureBoxTemperatureAlarm.TabIndex = 67;
            transPictureBoxTemperatureAlarm.TabStop = false;
            transPictureBoxTemperatureAlarm.Visible = false;

            transPictureExperimentalBomb.Location = new System.Drawing.Point(0, 0);
            transPictureExperimentalBomb.Name = "transPictureExperimentalBomb";
            transPictureExperimentalBomb.Size = new System.Drawing.Size(64, 64);
            transPictureExperimentalBomb.TabIndex = 43;
            transPictureExperimentalBomb.TabStop = false;
            transPictureExperimentalBomb.Visible = false;
            transPictureExperimentalBomb.Click += new System.EventHandler(this.Event_transPictureExperimentalBomb_Click);

            tsmiRejectConfirmCalibration2.Name = "tsmiRejectConfirmCalibration2";
            tsmiRejectConfirmCalibration2.Size = new System.Drawing.Size(364, 32);
            tsmiRejectConfirmCalibration2.Text = "`Reject Confirm Calibration";
            tsmiRejectConfirmCalibration2.Click += new System.EventHandler(this.Event_tsmiRejectConfirmCalibration_Click);

            // 
            // frmLane
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1920, 1057);
            this.Controls.Add(transPanelSensorInfo);
            this.Controls.Add(labelDateTime);
            this.Controls.Add(transPictureBoxLogAlert);
            this.Controls.Add(transPictureBoxUPSAlarm);
            this.Controls.Add(transPictureBoxTemperatureAlarm);
            this.Controls.Add(transPictureExperimentalBomb);
            this.Controls.Add(punchPanel_LaneDetailsTopView);
            this.Controls.Add(loginControl);
            this.Controls.Add(graphScrollControlLane1);
            this.Controls.Add(chartMenuLaneSeries1);
            this.Controls.Add(chartMenuLaneInspections1);
            this.Controls.Add(chartMenuLaneVAxis1);
            this.Controls.Add(chartMenuLaneHAxis1);
            this.Controls.Add(partProgramControl1);
            this.Controls.Add(labelLaneInspection1);
            this.Controls.Add(labelLaneSeries1);
            this.Controls.Add(labelLaneVAxis1);
            this.Controls.Add(labelLaneHAxis1);
            this.Controls.Add(graphControlLane1);
            this.Controls.Add(statisticsDataGridLane1);
            this.Controls.Add(defectImageViewerLane1);
            this.Controls.Add(laneButton1);
            this.Controls.Add(trafficLight1);
            this.Controls.Add(transPictureBoxRejecter);
            this.Controls.Add(statisticsButton1);
            this.Controls.Add(walkByGraphicLane1);
            this.Controls.Add(labelHeader);
            this.Controls.Add(pushButtonHome);
            this.Controls.Add(pushButtonAlarms);
            this.Controls.Add(pushButtonConfiguration);
            this.Controls.Add(pictureBoxDivider1);
            this.Controls.Add(pictureBoxDivider2);
            this.Controls.Add(pushButtonLanguage);
            this.Controls.Add(pushButtonHelp);
            this.Controls.Add(pushButtonBackupRestore);
            this.Controls.Add(pushButtonFavorites);
            this.Controls.Add(transPanelMoreLaneInfo);
            this.Controls.Add(ciColorIndicator);
            this.DoubleBuffered = true;
            this.Enabled = false;
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLane";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "`Lane Overview";
            this.Activated += new System.EventHandler(this.Event_frmLane_Activated);

            ((System.ComponentModel.ISupportInitialize)(this.treeViewPartProgram)).EndInit();
            this.pPopupMenuHelpMenu.ResumeLayout(false);
            this.pPopupMenuBackupRestore.ResumeLayout(false);
            this.pPopupMenuFavorites.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDivider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDivider2)).EndInit();
            this.pPopupMenuToolbox.ResumeLayout(false);
            this.pPopupMenuAlarms.ResumeLayout(false);
            this.pPopupMenuImageSensor.ResumeLayout(false);
            this.pPopupMenuScalarSensor.ResumeLayout(false);
            this.pPopupMenuStatistics.ResumeLayout(false);
            this.pPopupMenuLaneGraph.ResumeLayout(false);
            this.pPopupMenuSPCGraph.ResumeLayout(false);
            this.pPopupMenuPartRate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trafficLight1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transPictureBoxRejecter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.laneButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaneInfoLine1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaneInfoLine2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSensorInfoDivider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transPictureBoxLogAlert)).EndInit();
            this.transPanelMoreLaneInfo.ResumeLayout(false);
            this.transPanelMoreLaneInfo.PerformLayout();
            this.transPanelSensorInfo.ResumeLayout(false);
            this.transPanelSensorInfo.PerformLayout();
            this.tp_LaneWalkBy.ResumeLayout(false);
            this.transPanelSensors.ResumeLayout(false);
            this.transPanelSensorView.ResumeLayout(false);
            this.transPanelSensorView.PerformLayout();
            this.raisedPanelSensorImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageBoxSensorImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.massProfileBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_FOD_Setup)).EndInit();
            this.panel_FOD_SensorImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_FOD_SensorImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_ClickOnInspection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_FreezeMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LockedState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_ManualLock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LockedReleaseTime)).EndInit();
            this.pTransGroupBoxMachinePartLabel.ResumeLayout(false);
            this.tp_LaneFreezeOnDefect.ResumeLayout(false);
            this.tp_LaneFreezeOnDefect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneFreezeMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneLockedState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneLockedReleaseTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneManualLock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_FOD_LaneSetup)).EndInit();
            this.panel_FOD_LaneImage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_FOD_LaneImage1)).EndInit();
            this.panel_FOD_LaneImage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_FOD_LaneImage2)).EndInit();
            this.panel_FOD_LaneImage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_FOD_LaneImage3)).EndInit();
            this.panel_FOD_LaneImage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_FOD_LaneImage4)).EndInit();
            this.panel_FOD_LaneImage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_FOD_LaneImage5)).EndInit();
            this.panel_FOD_LaneImage6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_FOD_LaneImage6)).EndInit();
            this.panel_FOD_LaneImage7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_FOD_LaneImage7)).EndInit();
            this.panel_FOD_LaneImage8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_FOD_LaneImage8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneImage1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneImage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneImage3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneImage4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneImage5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneImage6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneImage7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneImage8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneImagePin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transPictureBoxUPSAlarm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transPictureBoxTemperatureAlarm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transPictureExperimentalBomb)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion InitializeComponent
    }
}
