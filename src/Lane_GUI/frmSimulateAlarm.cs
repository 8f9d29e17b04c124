/*
 * Lets the user raise a single test alarm by hand from the lane, a sensor, a rejector or a machine
 * part. The constructor builds the designer controls, then fills every drop-down from the lane
 * configuration singleton and the alarm type helper lists. Choosing a source shows only that
 * source's drop-downs and records it in m_alarmSourceType. The Raise Alarm Once button reads that
 * field to pick which Lane_GUI_Alarms call to make, passing the chosen alarm and device index. Any
 * button on the control strip closes the form.
 */
using LaneConfigurationLib;
using Misc.Intellispec;
using PopupDialogLib;
using RemoteClassLib;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lane_GUI
{

    /// <summary>
    ///  This window allows the user to simulate an alarm.
    ///
    /// </summary>
    public class frmSimulateAlarm
        : PopupDialogLib.PShadowForm
    {
        private System.ComponentModel.IContainer components;
        private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
        private PopupDialogLib.PTransLabelV2 lblTitle;
        private PopupDialogLib.PTransComboBox cmbLaneAlarms;
        private PopupDialogLib.PTransComboBox cmbSensor;
        private PopupDialogLib.PTransComboBox cmbSensorAlarms;
        private PopupDialogLib.PTransComboBox cmbAlarmSource;
        private PopupDialogLib.PTransTextButtonV2 btnRaiseAlarmOnce;
        private PopupDialogLib.PTransComboBox cmbMachinePart;
        private PopupDialogLib.PTransComboBox cmbMachinePartAlarms;
        private PopupDialogLib.PTransComboBox cmbRejector;
        private PopupDialogLib.PTransComboBox cmbRejectorAlarms;
        /// <summary>
        /// Written only by UpdateVisiblities and read only by the raise handler, so the source used
        /// is the one last chosen in cmbAlarmSource; if the selected text matches none of the four
        /// source names, it keeps its previous value.
        /// </summary>
        private AlarmSourceType m_alarmSourceType;

        #region Construction

        /// <summary>
        ///  Constructor.
        ///
        /// </summary>
        public frmSimulateAlarm()
        {
            // Must come first, because PopulateComboBoxes and the lines below use controls that
            // only exist once this has run.
            InitializeComponent();

            PopulateComboBoxes();

            // These texts replace the placeholder texts the designer gives the title and the
            // button.
            lblTitle.Text = "Simulate Alarm";
            btnRaiseAlarmOnce.Text = "Raise Alarm Once";

            // The handle is created for lblTitle and is not kept in any field of this form.
            new Misc.GUI.MoveHandle(lblTitle, Color.Red);
        }
        
        /// <summary>
        ///  Clean up any resources being used.
        ///
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            
            base.Dispose(disposing);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        ///  Event handler for when the form loads.
        ///
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs after base.OnLoad, using the width and height the form has by then.
            DoLayout();
        }

        private void DoLayout()
        {
            Misc.GUI.LayoutHelper.PlaceOnScreen(this, this.Width, this.Height);
        }
        /// <summary>
        ///  Populate the source, sensor, rejector and machine part drop downs
        ///  and their alarm drop down lists.
        ///
        /// </summary>
        private void PopulateComboBoxes()
        {
            LaneConfiguration laneConfig = LaneConfiguration.Instance();

            // The raise logic depends on these exact strings, because UpdateVisiblities compares
            // the selected item against the same literals, so renaming one here means renaming it
            // there too.
            cmbAlarmSource.Items.Add("Lane");
            cmbAlarmSource.Items.Add("Sensor");
            cmbAlarmSource.Items.Add("Rejector");
            cmbAlarmSource.Items.Add("Machine Part");

            cmbAlarmSource.SelectedIndex = 0;

            for (int i = 0; i < LaneConfiguration.Instance().NumberOfSensors; i++)
            {
                cmbSensor.Items.Add(laneConfig.SensorConfiguration[i].Name);
            }
            cmbSensor.SelectedIndex = 0;

            // The alarm combos hold the enum values themselves, not strings, which is why the
            // raise handler can cast SelectedItem straight back to the matching alarm type.
            foreach (SensorAlarmType alarmType in AlarmTypeHelpers<SensorAlarmType , SensorAlarmTypes>.GetProperAlarms())
            {
                cmbSensorAlarms.Items.Add(alarmType);
            }

            cmbSensorAlarms.SelectedIndex = 0;

            foreach (LaneAlarmType alarmType in AlarmTypeHelpers<LaneAlarmType , LaneAlarmTypes>.GetProperAlarms())
            {
                cmbLaneAlarms.Items.Add(alarmType);
            }

            cmbLaneAlarms.SelectedIndex = 0;

            for(int i = 0; i < laneConfig.NumberOfRejecters; i++)
            {
                // Labels count from one, so with three rejecters the list reads "Rejector 1",
                // "Rejector 2", "Rejector 3".
                cmbRejector.Items.Add("Rejector " + (i + 1));
            }
            // With no rejecters the list is empty, so the index is left at the -1 the designer
            // set.
            if (cmbRejector.Items.Count > 0)
                cmbRejector.SelectedIndex = 0;

            foreach (RejectorAlarmType alarmType in AlarmTypeHelpers<RejectorAlarmType , RejectorAlarmTypes>.GetProperAlarms())
            {
                cmbRejectorAlarms.Items.Add(alarmType);
            }

            cmbRejectorAlarms.SelectedIndex = 0;

            // Walks MPJoseIndex values from FirstIndex up to, but not including, EndIndex, so the
            // combo position counts from zero in that order.
            for(MPJoseIndex mpIndex = MPJoseIndex.FirstIndex; mpIndex < MPJoseIndex.EndIndex; ++mpIndex)
            {
                cmbMachinePart.Items.Add(laneConfig.GetMachinePartName(mpIndex));
            }
            if (cmbMachinePart.Items.Count > 0)
                cmbMachinePart.SelectedIndex = 0;

            foreach (MachinePartAlarmType alarmType in AlarmTypeHelpers<MachinePartAlarmType , MachinePartAlarmTypes>.GetProperAlarms())
            {
                cmbMachinePartAlarms.Items.Add(alarmType);
            }

            cmbMachinePartAlarms.SelectedIndex = 0;
        }
        /// <summary>
        ///  Event handler for when one of the control buttons is clicked.
        ///
        /// </summary>
        private void Event_controlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            // Fires for every button in the strip without checking which one, and only Exit is
            // shown.
            this.Close();
        }

        private void UpdateVisiblities()
        {
            // SelectedItem is cast to string and compared by value. When nothing is selected, all
            // four flags are false, so every detail combo is hidden.
            bool showLaneAlarms = (string) cmbAlarmSource.SelectedItem == "Lane";
            bool showSensorAlarms = (string) cmbAlarmSource.SelectedItem == "Sensor";
            bool showRejectorAlarms = (string) cmbAlarmSource.SelectedItem == "Rejector";
            bool showMachinePartAlarms = (string) cmbAlarmSource.SelectedItem == "Machine Part";

            cmbLaneAlarms.Visible = showLaneAlarms;
            cmbSensor.Visible = showSensorAlarms;
            cmbSensorAlarms.Visible = showSensorAlarms;
            cmbRejector.Visible = showRejectorAlarms;
            cmbRejectorAlarms.Visible = showRejectorAlarms;
            cmbMachinePart.Visible = showMachinePartAlarms;
            cmbMachinePartAlarms.Visible = showMachinePartAlarms;

            // The four checks are independent, but at most one flag can be true because each
            // compares the same selected text against a different literal.
            if (showLaneAlarms)
                m_alarmSourceType = AlarmSourceType.Lane;
            if (showSensorAlarms)
                m_alarmSourceType = AlarmSourceType.Sensor;
            if (showRejectorAlarms)
                m_alarmSourceType = AlarmSourceType.Rejector;
            if (showMachinePartAlarms)
                m_alarmSourceType = AlarmSourceType.MachinePart;

        }

        /// <summary>
        ///  Event handler for when the alarm source drop down is changed.
        ///
        /// </summary>
        private void Event_cmbAlarmSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler is the only place in the form that sets the visible combos and the
            // source type.
            UpdateVisiblities();
        }
        /// <summary>
        ///  Event handler for when the "Raise Alarm Once" button is clicked.
        ///  Depending on what is selected in the alarm source drop down,
        ///  either a lane alarm, sensor alarm, rejector alarm, or a machine part alarm
        ///  will be raised.
        ///
        /// </summary>
        private void Event_btnRaiseAlarmOnce_Click(object sender, EventArgs e)
        {
            if (m_alarmSourceType == AlarmSourceType.Lane)
            {
                LaneAlarmType alarmType = (LaneAlarmType) cmbLaneAlarms.SelectedItem;

                // ChromaPulse bypasses the alarm helper. It passes a fixed exception value to the
                // main lane form's Update and returns, so no lane alarm is raised through
                // Lane_GUI_Alarms.
                if (alarmType == LaneAlarmType.ChromaPulse)
                {
                    Program.FormLane.Update((PartTrackerCommands.PartTrackerExceptions) 0x80000001u);
                    return;
                }
               
                // ConvertFrom turns the single chosen alarm into the plural alarm type that
                // RaiseLaneAlarms takes.
                Lane_GUI_Alarms.Instance().RaiseLaneAlarms(AlarmTypeHelpers<LaneAlarmType ,LaneAlarmTypes>.ConvertFrom(alarmType));
                return;
            }

            if (m_alarmSourceType == AlarmSourceType.Sensor)
            {
                SensorAlarmType alarmType = (SensorAlarmType) cmbSensorAlarms.SelectedItem;
                // The sensor list was filled in configuration order from zero, so the combo
                // position is also the sensor's index in SensorConfiguration.
                int sensor = cmbSensor.SelectedIndex;

                Lane_GUI_Alarms.Instance().RaiseSensorAlarms(AlarmTypeHelpers<SensorAlarmType , SensorAlarmTypes>.ConvertFrom(alarmType), sensor);
                return;
            }

            if (m_alarmSourceType == AlarmSourceType.Rejector)
            {
                RejectorAlarmType alarmType = (RejectorAlarmType) cmbRejectorAlarms.SelectedItem;
                // The index is zero based while the label is one based, so "Rejector 1" is sent as
                // 0. The rejector combo starts on the first rejector, so this is the index as
                // the user left it.
                int rejector = cmbRejector.SelectedIndex;

                Lane_GUI_Alarms.Instance().RaiseRejectorAlarms(AlarmTypeHelpers<RejectorAlarmType , RejectorAlarmTypes>.ConvertFrom(alarmType), rejector);
                return;
            }

            if (m_alarmSourceType == AlarmSourceType.MachinePart)
            {
                MachinePartAlarmType alarmType = (MachinePartAlarmType) cmbMachinePartAlarms.SelectedItem;
                // The combo position is wrapped in an MPNormalIndex, and its JoseIndex is what
                // gets passed on. If the fill loop above changes its order, this conversion has to
                // stay in step with it.
                MPNormalIndex mpIndex = new MPNormalIndex(cmbMachinePart.SelectedIndex);

                Lane_GUI_Alarms.Instance().RaiseMachinePartAlarms(AlarmTypeHelpers<MachinePartAlarmType , MachinePartAlarmTypes>.ConvertFrom(alarmType), mpIndex.JoseIndex);
            }
        }        
        #endregion        

        #region Generated Code
        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        ///
        /// </summary>
        private void InitializeComponent()
        {
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.cmbLaneAlarms = new PopupDialogLib.PTransComboBox();
            this.cmbSensor = new PopupDialogLib.PTransComboBox();
            this.cmbSensorAlarms = new PopupDialogLib.PTransComboBox();
            this.cmbAlarmSource = new PopupDialogLib.PTransComboBox();
            this.btnRaiseAlarmOnce = new PopupDialogLib.PTransTextButtonV2();
            this.cmbMachinePart = new PopupDialogLib.PTransComboBox();
            this.cmbMachinePartAlarms = new PopupDialogLib.PTransComboBox();
            this.cmbRejector = new PopupDialogLib.PTransComboBox();
            this.cmbRejectorAlarms = new PopupDialogLib.PTransComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRaiseAlarmOnce)).BeginInit();
            this.SuspendLayout();
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 70;
            this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)(((((((PopupDialogLib.ControlButtons.Enter | PopupDialogLib.ControlButtons.Exit) 
            | PopupDialogLib.ControlButtons.Left) 
            | PopupDialogLib.ControlButtons.Up) 
            | PopupDialogLib.ControlButtons.Down) 
            | PopupDialogLib.ControlButtons.Right) 
            | PopupDialogLib.ControlButtons.Home)));
            this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.Exit;
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(965, 463);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(79, 73);
            this.ucControlButtons.TabIndex = 22;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_controlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Location = new System.Drawing.Point(12, 21);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(1032, 32);
            this.lblTitle.TabIndex = 23;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbLaneAlarms
            // 
            this.cmbLaneAlarms._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Fixed;
            this.cmbLaneAlarms._BackgroundMode = PopupDialogLib.BackgroundMode.Gray;
            this.cmbLaneAlarms._ShowText = PopupDialogLib.ShowMode.Always;
            this.cmbLaneAlarms.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbLaneAlarms.Location = new System.Drawing.Point(44, 214);
            this.cmbLaneAlarms.Name = "cmbLaneAlarms";
            this.cmbLaneAlarms.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbLaneAlarms.SelectedIndex = -1;
            this.cmbLaneAlarms.SelectedItem = null;
            this.cmbLaneAlarms.Size = new System.Drawing.Size(184, 41);
            this.cmbLaneAlarms.TabIndex = 26;
            this.cmbLaneAlarms.Text = "cmbLaneAlarms";
            // 
            // cmbSensor
            // 
            this.cmbSensor._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Fixed;
            this.cmbSensor._BackgroundMode = PopupDialogLib.BackgroundMode.Gray;
            this.cmbSensor._ShowText = PopupDialogLib.ShowMode.Always;
            this.cmbSensor.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSensor.Location = new System.Drawing.Point(263, 214);
            this.cmbSensor.Name = "cmbSensor";
            this.cmbSensor.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbSensor.SelectedIndex = -1;
            this.cmbSensor.SelectedItem = null;
            this.cmbSensor.Size = new System.Drawing.Size(142, 41);
            this.cmbSensor.TabIndex = 27;
            this.cmbSensor.Text = "cmbSensor";
            // 
            // cmbSensorAlarms
            // 
            this.cmbSensorAlarms._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Fixed;
            this.cmbSensorAlarms._BackgroundMode = PopupDialogLib.BackgroundMode.Gray;
            this.cmbSensorAlarms._ShowText = PopupDialogLib.ShowMode.Always;
            this.cmbSensorAlarms.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSensorAlarms.Location = new System.Drawing.Point(263, 274);
            this.cmbSensorAlarms.Name = "cmbSensorAlarms";
            this.cmbSensorAlarms.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbSensorAlarms.SelectedIndex = -1;
            this.cmbSensorAlarms.SelectedItem = null;
            this.cmbSensorAlarms.Size = new System.Drawing.Size(202, 41);
            this.cmbSensorAlarms.TabIndex = 28;
            this.cmbSensorAlarms.Text = "cmbSensorAlarms";
            // 
            // cmbAlarmSource
            // 
            this.cmbAlarmSource._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Fixed;
            this.cmbAlarmSource._BackgroundMode = PopupDialogLib.BackgroundMode.Gray;
            this.cmbAlarmSource._ShowText = PopupDialogLib.ShowMode.Always;
            this.cmbAlarmSource.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbAlarmSource.Location = new System.Drawing.Point(44, 87);
            this.cmbAlarmSource.Name = "cmbAlarmSource";
            this.cmbAlarmSource.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbAlarmSource.SelectedIndex = -1;
            this.cmbAlarmSource.SelectedItem = null;
            this.cmbAlarmSource.Size = new System.Drawing.Size(206, 41);
            this.cmbAlarmSource.TabIndex = 27;
            this.cmbAlarmSource.Text = "cmbAlarmSource";
            this.cmbAlarmSource.SelectedIndexChanged += new System.EventHandler(this.Event_cmbAlarmSource_SelectedIndexChanged);
            // 
            // btnRaiseAlarmOnce
            // 
            this.btnRaiseAlarmOnce._UnpressedText = "btnRaiseAlarmOnce";
            this.btnRaiseAlarmOnce.AutoSize = true;
            this.btnRaiseAlarmOnce.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRaiseAlarmOnce.Location = new System.Drawing.Point(67, 463);
            this.btnRaiseAlarmOnce.Name = "btnRaiseAlarmOnce";
            this.btnRaiseAlarmOnce.Padding = new System.Windows.Forms.Padding(14);
            this.btnRaiseAlarmOnce.Size = new System.Drawing.Size(295, 47);
            this.btnRaiseAlarmOnce.TabIndex = 29;
            this.btnRaiseAlarmOnce.Click += new System.EventHandler(this.Event_btnRaiseAlarmOnce_Click);
            // 
            // cmbMachinePart
            // 
            this.cmbMachinePart._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Fixed;
            this.cmbMachinePart._BackgroundMode = PopupDialogLib.BackgroundMode.Gray;
            this.cmbMachinePart._ShowText = PopupDialogLib.ShowMode.Always;
            this.cmbMachinePart.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbMachinePart.Location = new System.Drawing.Point(750, 214);
            this.cmbMachinePart.Name = "cmbMachinePart";
            this.cmbMachinePart.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbMachinePart.SelectedIndex = -1;
            this.cmbMachinePart.SelectedItem = null;
            this.cmbMachinePart.Size = new System.Drawing.Size(202, 41);
            this.cmbMachinePart.TabIndex = 30;
            this.cmbMachinePart.Text = "cmbMachinePart";
            // 
            // cmbMachinePartAlarms
            // 
            this.cmbMachinePartAlarms._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Fixed;
            this.cmbMachinePartAlarms._BackgroundMode = PopupDialogLib.BackgroundMode.Gray;
            this.cmbMachinePartAlarms._ShowText = PopupDialogLib.ShowMode.Always;
            this.cmbMachinePartAlarms.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbMachinePartAlarms.Location = new System.Drawing.Point(750, 274);
            this.cmbMachinePartAlarms.Name = "cmbMachinePartAlarms";
            this.cmbMachinePartAlarms.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbMachinePartAlarms.SelectedIndex = -1;
            this.cmbMachinePartAlarms.SelectedItem = null;
            this.cmbMachinePartAlarms.Size = new System.Drawing.Size(254, 41);
            this.cmbMachinePartAlarms.TabIndex = 31;
            this.cmbMachinePartAlarms.Text = "cmbMachinePartAlarms";
            // 
            // cmbRejector
            // 
            this.cmbRejector._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Fixed;
            this.cmbRejector._BackgroundMode = PopupDialogLib.BackgroundMode.Gray;
            this.cmbRejector._ShowText = PopupDialogLib.ShowMode.Always;
            this.cmbRejector.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbRejector.Location = new System.Drawing.Point(507, 214);
            this.cmbRejector.Name = "cmbRejector";
            this.cmbRejector.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbRejector.SelectedIndex = -1;
            this.cmbRejector.SelectedItem = null;
            this.cmbRejector.Size = new System.Drawing.Size(202, 41);
            this.cmbRejector.TabIndex = 32;
            this.cmbRejector.Text = "cmbRejector";
            // 
            // cmbRejectorAlarms
            // 
            this.cmbRejectorAlarms._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Fixed;
            this.cmbRejectorAlarms._BackgroundMode = PopupDialogLib.BackgroundMode.Gray;
            this.cmbRejectorAlarms._ShowText = PopupDialogLib.ShowMode.Always;
            this.cmbRejectorAlarms.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbRejectorAlarms.Location = new System.Drawing.Point(507, 274);
            this.cmbRejectorAlarms.Name = "cmbRejectorAlarms";
            this.cmbRejectorAlarms.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbRejectorAlarms.SelectedIndex = -1;
            this.cmbRejectorAlarms.SelectedItem = null;
            this.cmbRejectorAlarms.Size = new System.Drawing.Size(202, 41);
            this.cmbRejectorAlarms.TabIndex = 33;
            this.cmbRejectorAlarms.Text = "cmbRejectorAlarms";
            // 
            // frmSimulateAlarm
            // 
            this.ClientSize = new System.Drawing.Size(1056, 548);
            this.Controls.Add(this.cmbRejectorAlarms);
            this.Controls.Add(this.cmbRejector);
            this.Controls.Add(this.cmbMachinePartAlarms);
            this.Controls.Add(this.cmbMachinePart);
            this.Controls.Add(this.btnRaiseAlarmOnce);
            this.Controls.Add(this.cmbAlarmSource);
            this.Controls.Add(this.cmbSensorAlarms);
            this.Controls.Add(this.cmbSensor);
            this.Controls.Add(this.cmbLaneAlarms);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmSimulateAlarm";
            this.Text = "frmSimulateAlarm";
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRaiseAlarmOnce)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
