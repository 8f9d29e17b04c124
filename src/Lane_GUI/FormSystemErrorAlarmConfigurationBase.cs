/*
 * A dialog that lists alarms one per table row and lets the user mark each alarm either "use as
 * alarm" or "count only" with two check boxes that mirror each other. The constructor copies the
 * alarm list, builds the designer controls, grows the table to one row per alarm and keeps each
 * row's label and two check boxes in three parallel arrays. OnLoad reads each alarm's mode through
 * GetTriggerModeForAlarm, then hooks the check box handlers, then sizes the form. OK writes the
 * chosen modes back through SetTriggerModeForAlarm. The base versions of these two hooks return
 * eTriggerOnPrimary and do nothing. Two suspend counters stop the paired check box handlers from
 * re-triggering each other.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Misc.Enumerations;
using Misc.Exceptions;
using PopupDialogLib;
using Selmerix.Localization;
using Misc.GUI;
using LaneConfigurationLib;
using PopupDialogLib.PCommonControls;
using Misc.Diagnostics;
using Misc.Intellispec;

namespace Lane_GUI
{
    public class FormSystemErrorAlarmConfigurationBase : PShadowForm
    {
        /// <summary>
        /// Localized string table keyed by "@..." keys; SetText fills it and GetText looks texts up
        /// in it.
        /// </summary>
        private readonly StrDict m_text = new StrDict();

        private System.ComponentModel.IContainer components;

        #region ucTransControlButtonStrip ucControlButtons
        private ucTransControlButtonStrip ucControlButtons;
        #endregion
        #region PTransLabelV2 lblTitle
        private PTransLabelV2 lblTitle;
        #endregion
        #region PTransTableLayoutPanel tlMain
        private PTransTableLayoutPanel tlMain;
        #endregion
        #region PTransLabelV2 lblAlarmType
        private PTransLabelV2 lblAlarmType;
        #endregion
        #region PTransCheckBoxV2 rbUseAlarm
        private PTransCheckBoxV2 rbUseAlarm;
        #endregion
        #region PTransLabelV2 lblTitleUseAlarm
        private PTransLabelV2 lblTitleUseAlarm;
        #endregion
        #region PTransCheckBoxV2 rbCountOnly
        private PTransCheckBoxV2 rbCountOnly;
        #endregion
        #region PTransLabelV2 lblTitleCountOnly
        private PTransLabelV2 lblTitleCountOnly;
        #endregion
        #region PTransLabelV2 lblSubTitle
        private PTransLabelV2 lblSubTitle;
        #endregion

        /// <summary>
        /// Row-indexed controls for the alarm table; index i in all three arrays is the same alarm,
        /// and all three arrays have the length of the grid returned by CreateTable.
        /// </summary>
        private readonly PTransLabelV2[] m_lblsAlarmType;
        private readonly PTransCheckBoxV2[] m_rbsUseAlarm;
        private readonly PTransCheckBoxV2[] m_rbsCountOnly;

        /// <summary>
        /// Raised by the UseAlarm handler while it changes a CountOnly box, so the CountOnly
        /// handler ignores that change; a counter rather than a bool lets the suspensions nest.
        /// </summary>
        private int m_ctrSuspendUpdateCountOnly;
        /// <summary>
        /// Raised by the CountOnly handler while it changes a UseAlarm box, for the same reason as
        /// the counter above.
        /// </summary>
        private int m_ctrSuspendUpdateUseAlarm;

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: tlMain has a header row 0 with the two column titles and row 1 holding
        /// lblAlarmType, rbUseAlarm and rbCountOnly, which CreateTable uses as the row template.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.tlMain = new PopupDialogLib.PTransTableLayoutPanel();
            this.lblTitleCountOnly = new PopupDialogLib.PTransLabelV2();
            this.rbCountOnly = new PopupDialogLib.PTransCheckBoxV2();
            this.lblTitleUseAlarm = new PopupDialogLib.PTransLabelV2();
            this.lblAlarmType = new PopupDialogLib.PTransLabelV2();
            this.rbUseAlarm = new PopupDialogLib.PTransCheckBoxV2();
            this.lblSubTitle = new PopupDialogLib.PTransLabelV2();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            this.tlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitleCountOnly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitleUseAlarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAlarmType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSubTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._BackgroundMode = ((PopupDialogLib.BackgroundMode)(1));
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)(187));
            this.ucControlButtons._ShowButtons = ((PopupDialogLib.ControlButtons)(3));
            this.ucControlButtons._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.ucControlButtons._UserPaint = false;
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(373, 227);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(50, 40, 12, 12);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
            this.ucControlButtons.TabIndex = 3;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._BackgroundMode = ((PopupDialogLib.BackgroundMode)(1));
            this.lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle._MinFontSize_points = 8F;
            this.lblTitle._PinTextLayout = false;
            this.lblTitle._ShowBorderOutline = ((PopupDialogLib.ShowMode)(0));
            this.lblTitle._ShowText = ((PopupDialogLib.ShowMode)(3));
            this.lblTitle._ShowTextOutline = ((PopupDialogLib.ShowMode)(0));
            this.lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTitle._UseEqualVerticalSpacing = false;
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(12, 12, 15, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(553, 33);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlMain
            // 
            this.tlMain._BackgroundMode = ((PopupDialogLib.BackgroundMode)(1));
            this.tlMain._ShowBorder = ((PopupDialogLib.ShowMode)(0));
            this.tlMain.AutoSize = true;
            this.tlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlMain.ColumnCount = 3;
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMain.Controls.Add(this.lblTitleCountOnly, 2, 0);
            this.tlMain.Controls.Add(this.rbCountOnly, 2, 1);
            this.tlMain.Controls.Add(this.lblTitleUseAlarm, 1, 0);
            this.tlMain.Controls.Add(this.lblAlarmType, 0, 1);
            this.tlMain.Controls.Add(this.rbUseAlarm, 1, 1);
            this.tlMain.Location = new System.Drawing.Point(33, 121);
            this.tlMain.Margin = new System.Windows.Forms.Padding(33, 50, 36, 0);
            this.tlMain.Name = "tlMain";
            this.tlMain.RowCount = 2;
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.Size = new System.Drawing.Size(508, 85);
            this.tlMain.TabIndex = 6;
            // 
            // lblTitleCountOnly
            // 
            this.lblTitleCountOnly._AutoAdjustFontSize = false;
            this.lblTitleCountOnly._BackgroundMode = ((PopupDialogLib.BackgroundMode)(1));
            this.lblTitleCountOnly._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblTitleCountOnly._LineSkip_em = 0.1F;
            this.lblTitleCountOnly._MinFontSize_points = 8F;
            this.lblTitleCountOnly._PinTextLayout = false;
            this.lblTitleCountOnly._ShowBorderOutline = ((PopupDialogLib.ShowMode)(0));
            this.lblTitleCountOnly._ShowText = ((PopupDialogLib.ShowMode)(3));
            this.lblTitleCountOnly._ShowTextOutline = ((PopupDialogLib.ShowMode)(0));
            this.lblTitleCountOnly._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTitleCountOnly._UseEqualVerticalSpacing = false;
            this.lblTitleCountOnly.AutoSize = true;
            this.lblTitleCountOnly.ForeColor = System.Drawing.Color.DarkOrange;
            this.lblTitleCountOnly.Location = new System.Drawing.Point(349, 0);
            this.lblTitleCountOnly.Margin = new System.Windows.Forms.Padding(33, 0, 0, 20);
            this.lblTitleCountOnly.Name = "lblTitleCountOnly";
            this.lblTitleCountOnly.Size = new System.Drawing.Size(159, 18);
            this.lblTitleCountOnly.TabIndex = 63;
            this.lblTitleCountOnly.TabStop = false;
            this.lblTitleCountOnly.Text = "lblTitleCountOnly";
            this.lblTitleCountOnly.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rbCountOnly
            // 
            this.rbCountOnly._AutoAdjustFontSize = false;
            this.rbCountOnly._BackgroundMode = ((PopupDialogLib.BackgroundMode)(1));
            this.rbCountOnly._BoxToTextGap = 5;
            this.rbCountOnly._CheckBoxMode = ((Misc.GUI.CheckBoxMode)(1));
            this.rbCountOnly._CheckboxSize = 41;
            this.rbCountOnly._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(0));
            this.rbCountOnly._DesignDisplayState = ((PopupDialogLib.PCommonControls.PCheckBox.State)(0));
            this.rbCountOnly._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.rbCountOnly._ImageCheckedDisabled = ((IntellispecResources.PoolIcon)(24));
            this.rbCountOnly._ImageCheckedEnabled = ((IntellispecResources.PoolIcon)(23));
            this.rbCountOnly._ImageUncheckedDisabled = ((IntellispecResources.PoolIcon)(26));
            this.rbCountOnly._ImageUncheckedEnabled = ((IntellispecResources.PoolIcon)(25));
            this.rbCountOnly._LineSkip_em = 0.1F;
            this.rbCountOnly._MinFontSize_points = 8F;
            this.rbCountOnly._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.rbCountOnly._UserPaint = false;
            this.rbCountOnly.AutoSize = true;
            this.rbCountOnly.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbCountOnly.Checked = false;
            this.rbCountOnly.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCountOnly.Location = new System.Drawing.Point(346, 38);
            this.rbCountOnly.Margin = new System.Windows.Forms.Padding(30, 0, 0, 0);
            this.rbCountOnly.Name = "rbCountOnly";
            this.rbCountOnly.Padding = new System.Windows.Forms.Padding(1);
            this.rbCountOnly.Size = new System.Drawing.Size(154, 47);
            this.rbCountOnly.TabIndex = 63;
            this.rbCountOnly.Tag = "";
            this.rbCountOnly.Text = "rbCountOnly";
            // 
            // lblTitleUseAlarm
            // 
            this.lblTitleUseAlarm._AutoAdjustFontSize = false;
            this.lblTitleUseAlarm._BackgroundMode = ((PopupDialogLib.BackgroundMode)(1));
            this.lblTitleUseAlarm._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblTitleUseAlarm._LineSkip_em = 0.1F;
            this.lblTitleUseAlarm._MinFontSize_points = 8F;
            this.lblTitleUseAlarm._PinTextLayout = false;
            this.lblTitleUseAlarm._ShowBorderOutline = ((PopupDialogLib.ShowMode)(0));
            this.lblTitleUseAlarm._ShowText = ((PopupDialogLib.ShowMode)(3));
            this.lblTitleUseAlarm._ShowTextOutline = ((PopupDialogLib.ShowMode)(0));
            this.lblTitleUseAlarm._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTitleUseAlarm._UseEqualVerticalSpacing = false;
            this.lblTitleUseAlarm.AutoSize = true;
            this.lblTitleUseAlarm.ForeColor = System.Drawing.Color.DarkRed;
            this.lblTitleUseAlarm.Location = new System.Drawing.Point(163, 0);
            this.lblTitleUseAlarm.Margin = new System.Windows.Forms.Padding(33, 0, 0, 20);
            this.lblTitleUseAlarm.Name = "lblTitleUseAlarm";
            this.lblTitleUseAlarm.Size = new System.Drawing.Size(153, 14);
            this.lblTitleUseAlarm.TabIndex = 62;
            this.lblTitleUseAlarm.TabStop = false;
            this.lblTitleUseAlarm.Text = "lblTitleUseAlarm";
            this.lblTitleUseAlarm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAlarmType
            // 
            this.lblAlarmType._AutoAdjustFontSize = false;
            this.lblAlarmType._BackgroundMode = ((PopupDialogLib.BackgroundMode)(1));
            this.lblAlarmType._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblAlarmType._LineSkip_em = 0.1F;
            this.lblAlarmType._MinFontSize_points = 8F;
            this.lblAlarmType._PinTextLayout = false;
            this.lblAlarmType._ShowBorderOutline = ((PopupDialogLib.ShowMode)(0));
            this.lblAlarmType._ShowText = ((PopupDialogLib.ShowMode)(3));
            this.lblAlarmType._ShowTextOutline = ((PopupDialogLib.ShowMode)(0));
            this.lblAlarmType._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblAlarmType._UseEqualVerticalSpacing = false;
            this.lblAlarmType.AutoSize = true;
            this.lblAlarmType.Location = new System.Drawing.Point(3, 55);
            this.lblAlarmType.Margin = new System.Windows.Forms.Padding(3, 17, 3, 3);
            this.lblAlarmType.Name = "lblAlarmType";
            this.lblAlarmType.Size = new System.Drawing.Size(124, 18);
            this.lblAlarmType.TabIndex = 9;
            this.lblAlarmType.TabStop = false;
            this.lblAlarmType.Text = "lblAlarmType";
            this.lblAlarmType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rbUseAlarm
            // 
            this.rbUseAlarm._AutoAdjustFontSize = false;
            this.rbUseAlarm._BackgroundMode = ((PopupDialogLib.BackgroundMode)(1));
            this.rbUseAlarm._BoxToTextGap = 5;
            this.rbUseAlarm._CheckBoxMode = ((Misc.GUI.CheckBoxMode)(1));
            this.rbUseAlarm._CheckboxSize = 41;
            this.rbUseAlarm._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(0));
            this.rbUseAlarm._DesignDisplayState = ((PopupDialogLib.PCommonControls.PCheckBox.State)(0));
            this.rbUseAlarm._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.rbUseAlarm._ImageCheckedDisabled = ((IntellispecResources.PoolIcon)(24));
            this.rbUseAlarm._ImageCheckedEnabled = ((IntellispecResources.PoolIcon)(23));
            this.rbUseAlarm._ImageUncheckedDisabled = ((IntellispecResources.PoolIcon)(26));
            this.rbUseAlarm._ImageUncheckedEnabled = ((IntellispecResources.PoolIcon)(25));
            this.rbUseAlarm._LineSkip_em = 0.1F;
            this.rbUseAlarm._MinFontSize_points = 8F;
            this.rbUseAlarm._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.rbUseAlarm._UserPaint = false;
            this.rbUseAlarm.AutoSize = true;
            this.rbUseAlarm.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbUseAlarm.Checked = false;
            this.rbUseAlarm.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbUseAlarm.Location = new System.Drawing.Point(160, 38);
            this.rbUseAlarm.Margin = new System.Windows.Forms.Padding(30, 0, 0, 0);
            this.rbUseAlarm.Name = "rbUseAlarm";
            this.rbUseAlarm.Padding = new System.Windows.Forms.Padding(1);
            this.rbUseAlarm.Size = new System.Drawing.Size(147, 47);
            this.rbUseAlarm.TabIndex = 61;
            this.rbUseAlarm.Tag = "";
            this.rbUseAlarm.Text = "rbUseAlarm";
            // 
            // lblSubTitle
            // 
            this.lblSubTitle._AutoAdjustFontSize = false;
            this.lblSubTitle._BackgroundMode = ((PopupDialogLib.BackgroundMode)(1));
            this.lblSubTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblSubTitle._LineSkip_em = 0.1F;
            this.lblSubTitle._MinFontSize_points = 8F;
            this.lblSubTitle._PinTextLayout = false;
            this.lblSubTitle._ShowBorderOutline = ((PopupDialogLib.ShowMode)(0));
            this.lblSubTitle._ShowText = ((PopupDialogLib.ShowMode)(3));
            this.lblSubTitle._ShowTextOutline = ((PopupDialogLib.ShowMode)(0));
            this.lblSubTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblSubTitle._UseEqualVerticalSpacing = false;
            this.lblSubTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSubTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSubTitle.ForeColor = System.Drawing.Color.Black;
            this.lblSubTitle.Location = new System.Drawing.Point(12, 49);
            this.lblSubTitle.Margin = new System.Windows.Forms.Padding(12, 5, 15, 0);
            this.lblSubTitle.Name = "lblSubTitle";
            this.lblSubTitle.Size = new System.Drawing.Size(553, 31);
            this.lblSubTitle.TabIndex = 7;
            this.lblSubTitle.TabStop = false;
            this.lblSubTitle.Text = "lblSubTitle";
            this.lblSubTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormSystemErrorAlarmConfigurationBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(577, 325);
            this.Controls.Add(this.lblSubTitle);
            this.Controls.Add(this.tlMain);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormSystemErrorAlarmConfigurationBase";
            this.Text = "FormSystemErrorAlarmConfigurationBase";
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            this.tlMain.ResumeLayout(false);
            this.tlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitleCountOnly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitleUseAlarm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAlarmType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSubTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// List of alarms to display
        /// </summary>
        /// <value>The alarms.</value>
        private List<Enum> _Alarms
        {
            get { return m_alarms; }
        }

        /// <summary>
        /// Set in the constructor; at run time it is a copy of the caller's list, so later changes
        /// to that list do not change the rows.
        /// </summary>
        private List<Enum> m_alarms;

        /// <summary>
        /// Gets the design time alarms.
        /// </summary>
        /// <returns></returns>
        private List<Enum> GetDesignTimeAlarms()
        {
            List<Enum> alarmsx = new List<Enum>();

            // Picks the alarm set by the exact runtime type: only FormLaneSystemAlarmConfiguration
            // gets lane alarms, and every other type, including this base class, gets sensor
            // alarms.
            if (this.GetType() == typeof(FormLaneSystemAlarmConfiguration))
            {
                foreach (LaneAlarmType laneAlarmType in AlarmTypeHelpers<LaneAlarmType, LaneAlarmTypes>.GetSystemErrorAlarms())
                {
                    alarmsx.Add(laneAlarmType);
                }
            }
            else
            {
                foreach (SensorAlarmType sensorAlarmType in AlarmTypeHelpers<SensorAlarmType, SensorAlarmTypes>.GetSystemErrorAlarms())
                {
                    alarmsx.Add(sensorAlarmType);
                }
            }
            return alarmsx;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormSystemErrorAlarmConfigurationBase"/> class.
        /// </summary>
        public FormSystemErrorAlarmConfigurationBase()
            : this(null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormSystemErrorAlarmConfigurationBase"/> class.
        /// </summary>
        /// <param name="alarms">The alarms.</param>
        public FormSystemErrorAlarmConfigurationBase(List<Enum> alarms)
            : this(alarms, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormSystemErrorAlarmConfigurationBase"/> class.
        /// </summary>
        /// <param name="subTitle">The sub title.</param>
        /// <param name="alarms">The priority alarm sources.</param>
        public FormSystemErrorAlarmConfigurationBase(List<Enum> alarms, string subTitle)
        {
            // In the designer the dialog is built without real data, so a sample alarm list is
            // used when none is passed.
            if (RuntimeUtils.IsDesignTime())
            {
                if (alarms == null)
                {
                    // we need an instance here towork-addround a flaw in toe Forms designer.
                    m_alarms = GetDesignTimeAlarms();
                }
            }
            else
            {
                // At run time alarms must not be null, because the List copy constructor throws on
                // null.
                m_alarms = new List<Enum>(alarms);
            }

            // Must run before CreateTable, which extends tlMain and reads its template row.
            InitializeComponent();

            //--- Setup sub-title
            subTitle = (subTitle ?? "").Trim();
            if (subTitle != "")
            {
                subTitle = "(" + subTitle + ")";
            }
            else
            {
                lblSubTitle.Visible = false;
            }
            lblSubTitle.Text = subTitle;

            //--- Create the table of alarms.
            Control[,] controls = CreateTable();
            // The first dimension of the grid is the row count, one per alarm; the second is the
            // three columns.
            int alarmCt = controls.GetLength(0);
            m_lblsAlarmType = new PTransLabelV2[alarmCt];
            m_rbsUseAlarm = new PTransCheckBoxV2[alarmCt];
            m_rbsCountOnly = new PTransCheckBoxV2[alarmCt];
            for (int row = 0; row < alarmCt; row++)
            {
                m_lblsAlarmType[row] = (PTransLabelV2)controls[row, 0];
                m_rbsUseAlarm[row] = (PTransCheckBoxV2)controls[row, 1];
                m_rbsCountOnly[row] = (PTransCheckBoxV2)controls[row, 2];
            }

            // Runs after the arrays are filled because ReSetText reads each row's AlarmTag from
            // m_lblsAlarmType.
            SetText();
            new MoveHandle(lblTitle, Color.Red);
        }

        /// <summary>
        /// The base result is eTriggerOnPrimary, so in the designer every row shows "use as alarm"
        /// ticked.
        /// </summary>
        protected virtual LaneConfigurationLib.AlarmSettings.eTriggerMode GetTriggerModeForAlarm(Enum oAlarm)
        {
            return LaneConfigurationLib.AlarmSettings.eTriggerMode.eTriggerOnPrimary; // default value just for design-time
        }

        protected virtual void SetTriggerModeForAlarm(Enum oAlarm, LaneConfigurationLib.AlarmSettings.eTriggerMode mode)
        {
            //--- default is to do nothing
        }

        /// <summary>
        /// For each row this reads the alarm from the row's tag and ticks exactly one box when the
        /// mode is eTriggerOnPrimary or eCountOnly; any other mode leaves both boxes unticked. It
        /// runs before RegisterEventHandlers, so these assignments do not start the mirroring.
        /// </summary>
        private void SetAlarmConfigurationStatesToGUI()
        {
            int rowCount = m_lblsAlarmType.Length;
            for (int row = 0; row < rowCount; row++)
            {
                AlarmTag at = (AlarmTag)m_rbsUseAlarm[row].Tag;

                LaneConfigurationLib.AlarmSettings.eTriggerMode mode = GetTriggerModeForAlarm(at._Alarm);
                m_rbsUseAlarm[row].Checked = (mode == LaneConfigurationLib.AlarmSettings.eTriggerMode.eTriggerOnPrimary);
                m_rbsCountOnly[row].Checked = (mode == LaneConfigurationLib.AlarmSettings.eTriggerMode.eCountOnly);
            }
        }

        /// <summary>
        /// UseAlarm takes priority: if both boxes are ticked the mode is eTriggerOnPrimary, and a
        /// row with neither ticked is also written as eTriggerOnPrimary. Each row produces one
        /// SetTriggerModeForAlarm call.
        /// </summary>
        private void GetAlarmConfigurationStatesFromGUI()
        {
            int rowCount = m_lblsAlarmType.Length;
            for (int row = 0; row < rowCount; row++)
            {
                AlarmTag at = (AlarmTag)m_rbsUseAlarm[row].Tag;
                LaneConfigurationLib.AlarmSettings.eTriggerMode mode;
                if (m_rbsUseAlarm[row].Checked)
                {
                    mode = LaneConfigurationLib.AlarmSettings.eTriggerMode.eTriggerOnPrimary;
                }
                else if (m_rbsCountOnly[row].Checked)
                {
                    mode = LaneConfigurationLib.AlarmSettings.eTriggerMode.eCountOnly;
                }
                else
                {
                    mode = LaneConfigurationLib.AlarmSettings.eTriggerMode.eTriggerOnPrimary; // Default value to keep compiler happy
                }
                SetTriggerModeForAlarm(at._Alarm, mode);
            }
        }

        /// <summary>
        /// Called once from OnLoad; calling it again would attach each handler twice.
        /// </summary>
        private void RegisterEventHandlers()
        {
            int rowCt = m_rbsUseAlarm.Length;
            for (int row = 0; row < rowCt; row++)
            {
                m_rbsUseAlarm[row].CheckedChanged += Event_rbUseAlarm_CheckedChanged;
                m_rbsCountOnly[row].CheckedChanged += Event_rbCountOnly_CheckedChanged;
            }
        }

        /// <summary>
        /// Example: the user ticks CountOnly in row 2. The UseAlarm counter goes to 1, UseAlarm[2]
        /// is set to false, the UseAlarm handler fires, sees the counter above 0 and returns, and
        /// the counter goes back to 0. Row 2 then has exactly one box ticked.
        /// </summary>
        private void Event_rbCountOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (m_ctrSuspendUpdateCountOnly > 0)
            {
                return;
            }
            m_ctrSuspendUpdateUseAlarm++;
            try
            {
                PTransCheckBoxV2 rb = (PTransCheckBoxV2)sender;
                AlarmTag at = (AlarmTag)rb.Tag;
                // The row comes from the shared AlarmTag, so the matching box in the same row is
                // set to the opposite state.
                m_rbsUseAlarm[at._Row].Checked = !rb.Checked;

            }
            catch (Exception ex)
            {
                // The exception is rethrown only when the shared handler asks for it; otherwise it
                // is absorbed and the counter is still lowered below.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
            m_ctrSuspendUpdateUseAlarm--;
        }

        /// <summary>
        /// Mirror of the CountOnly handler: it sets the row's CountOnly box to the opposite of this
        /// box while the CountOnly handler is suspended.
        /// </summary>
        private void Event_rbUseAlarm_CheckedChanged(object sender, EventArgs e)
        {
            if (m_ctrSuspendUpdateUseAlarm > 0)
            {
                return;
            }
            m_ctrSuspendUpdateCountOnly++;
            try
            {
                PTransCheckBoxV2 rb = (PTransCheckBoxV2)sender;
                AlarmTag at = (AlarmTag)rb.Tag;
                m_rbsCountOnly[at._Row].Checked = !rb.Checked;
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
            m_ctrSuspendUpdateCountOnly--;
        }


        #region class AlarmTag
        /// <summary>
        /// One instance is shared by all three controls of a row, so any of them leads back to its
        /// row index and alarm.
        /// </summary>
        private class AlarmTag
        {
            public readonly Enum _Alarm;
            public readonly int _Row;
            public AlarmTag(int row, Enum alarm)
            {
                this._Row = row;
                this._Alarm = alarm;
            }
        }
        #endregion

        /// <summary>
        /// The order matters: the states are loaded before the handlers exist, and layout runs
        /// last, after the table has its final rows.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetAlarmConfigurationStatesToGUI();
            RegisterEventHandlers();

            DoLayout();
        }

        /// <summary>
        /// The form's width is the largest of the title, subtitle, table and button widths, and its
        /// height is the sum of their heights. The table is moved below the title and subtitle.
        /// Example: with the title at top 12, preferred height 33, bottom margin 0, a subtitle
        /// block of 5 + 31 + 0 = 36 and a table top margin of 50, the table top is 12 + 33 + 36 + 0
        /// + 50 = 131.
        /// </summary>
        private void DoLayout()
        {
            Size titleSize = lblTitle.GetPreferredSize();
            int prefWidth = (Padding.Left + lblTitle.Margin.Left + titleSize.Width
                + lblTitle.Margin.Right + Padding.Right);
            int prefHeight = Padding.Top + lblTitle.Margin.Top + titleSize.Height + lblTitle.Margin.Bottom;

            Size subTitleSize;
            int subTitlePrefWidth;
            int subTitlePrefHeight;
            // An empty subtitle adds no width or height, so the table moves up directly under the
            // title.
            if (lblSubTitle.Text == "")
            {
                subTitleSize = new Size();
                subTitlePrefWidth = 0;
                subTitlePrefHeight = 0;
            }
            else
            {
                subTitleSize = lblSubTitle.GetPreferredSize();
                subTitlePrefWidth = Padding.Left + lblTitle.Margin.Left + subTitleSize.Width
                    + lblTitle.Margin.Right + Padding.Right;
                subTitlePrefHeight = lblSubTitle.Margin.Top + subTitleSize.Height + lblSubTitle.Margin.Bottom;
            }

            // Uses the table's current size, which already includes the rows CreateTable added.
            int tablePrefWidth = Padding.Left + tlMain.Margin.Left + tlMain.Width + tlMain.Margin.Right + Padding.Right;
            int tablePrefHeight = tlMain.Margin.Top + tlMain.Height + tlMain.Margin.Bottom;

            int buttonsPrefWidth = (Padding.Left + ucControlButtons.Margin.Left + ucControlButtons.Width +
                ucControlButtons.Margin.Right + Padding.Right);
            int buttonsPrefHeight = ucControlButtons.Margin.Top + ucControlButtons.Height +
                ucControlButtons.Margin.Bottom + Padding.Bottom;

            int contentWidth = prefWidth;
            if (contentWidth < subTitlePrefWidth)
                contentWidth = subTitlePrefWidth;
            if (contentWidth < tablePrefWidth)
                contentWidth = tablePrefWidth;
            if (contentWidth < buttonsPrefWidth)
                contentWidth = buttonsPrefWidth;
            int contentHeight = prefHeight + subTitlePrefHeight + tablePrefHeight + buttonsPrefHeight;

            int tableLeft = Padding.Left + tlMain.Margin.Left;
            int tableTop = lblTitle.Top + titleSize.Height + subTitlePrefHeight + lblTitle.Margin.Bottom + tlMain.Margin.Top;
            tlMain.Location = new System.Drawing.Point(tableLeft, tableTop);

            LayoutHelper.PlaceOnScreen(this, contentWidth, contentHeight);

            lblTitle.PerformLayoutAsTitleLabel();
        }

        /// <summary>
        /// Sets the text.
        /// </summary>
        private void SetText()
        {
            // Cleared first so that a repeated call does not add the same keys twice.
            m_text.Clear();
            m_text.Add("@Use as Alarm", Str.Use_as_Alarm.Dflt);
            m_text.Add("@Count Only", Str.Count_Only.Alarm);
            m_text.Add("@System Error Alarm Details", Str.System_Error_Alarm_Details.Dflt);
            ReSetText();
        }

        /// <summary>
        /// Re sets the text.
        /// </summary>
        private void ReSetText()
        {
            this.Text = lblTitle.Text = GetText("@System Error Alarm Details");
            lblTitleUseAlarm.Text = GetText("@Use as Alarm");
            lblTitleCountOnly.Text = GetText("@Count Only");
            int rowCount = m_lblsAlarmType.Length;
            for (int row = 0; row < rowCount; row++)
            {
                AlarmTag at = (AlarmTag)m_lblsAlarmType[row].Tag;
                m_lblsAlarmType[row].Text = EnumGUITools.EnumGetItemDisplayName(at._Alarm);
                // The check boxes carry no text; the column titles above them name the two
                // choices.
                m_rbsCountOnly[row].Text = "";
                m_rbsUseAlarm[row].Text = "";
            }
        }

        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <param name="sKeyFormat">The s key format.</param>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        /// <summary>
        /// Only sets the result, so none of the GUI states are written back.
        /// </summary>
        protected virtual void OnCancel()
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Writes every row's mode through SetTriggerModeForAlarm before closing with OK.
        /// </summary>
        protected virtual void OnOK()
        {
            GetAlarmConfigurationStatesFromGUI();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            try
            {
                // Only Cancel and OK are handled; any other button value throws
                // IllegalDefaultCase, which passes to the shared exception handler below.
                switch (e.ButtonClicked)
                {
                    case ControlButton.eCancel:
                        OnCancel();
                        break;
                    case ControlButton.eOk:
                        OnOK();
                        break;
                    case ControlButton.eNone:
                    case ControlButton.ePageDown:
                    case ControlButton.ePageUp:
                    case ControlButton.eReset:
                    case ControlButton.eScrollDown:
                    case ControlButton.eScrollUp:
                    default:
                        throw new IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }

        #region Control[,] CreateTable()
        /// <summary>
        /// The grid returned by the helper is indexed for all alarms.Count rows, although only
        /// alarms.Count - 1 rows are requested, so the designer row serves as the first alarm row.
        /// New rows get an absolute height of 20.
        /// </summary>
        private Control[,] CreateTable()
        {
            TableLayoutTemplate tlt = new TableLayoutTemplate();
            List<Enum> alarms = _Alarms;
            int tableRowsTotalCount = alarms.Count;
            Control[,] controls = tlt.ExtendTableRows(
                tlMain,
                tableRowsTotalCount - 1,
                1,
                new Factory(),
                new RowStyle(SizeType.Absolute, 20F));

            for (int tableRow = 0; tableRow < tableRowsTotalCount; tableRow++)
            {
                AlarmTag at = new AlarmTag(tableRow, alarms[tableRow]);
                // The same tag object goes into all three columns of the row.
                for (int column = 0; column < 3; column++)
                {
                    controls[tableRow, column].Tag = at;
                }
            }
            return controls;
        }
        #endregion

        #region class Factory
        /// <summary>
        /// Creates a new control of the same type as each template cell, check box or label; any
        /// other template type throws IllegalDefaultCase with its type name.
        /// </summary>
        private class Factory : ITemplateControlFactory
        {
            #region ITemplateControlFactory Members
            public Control NewControl(int row, int column, Control ctrlTemplate)
            {
                if (ctrlTemplate is PTransCheckBoxV2)
                {
                    return new PTransCheckBoxV2();
                }
                else if (ctrlTemplate is PTransLabelV2)
                {
                    return new PTransLabelV2();
                }
                else
                {
                    throw new IllegalDefaultCase("Type is not handled: " +
                        ctrlTemplate.GetType().Name);
                }
            }
            #endregion
        }
        #endregion
    }
}
