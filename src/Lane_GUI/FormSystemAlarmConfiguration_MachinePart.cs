/*
 * Shows and edits trigger modes for machine-part alarms on top of a shared alarm-configuration
 * base form. The constructor turns the keys of the caller's dictionary into the base form's list
 * of alarms and keeps that dictionary itself, not a copy. The get and set overrides then read and
 * write each alarm's TriggerMode straight in the dictionary entries, so edits land in the caller's
 * objects. Alarms without an entry are left to the base form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Misc;
using Misc.Intellispec;


namespace Lane_GUI
{
    public class FormSystemAlarmConfiguration_MachinePart : FormSystemErrorAlarmConfigurationBase
    {
  #region Construction and destruction

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        #region Dispose

        /// <summary>
        /// Clean up any resources being used. 
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            
            ClientSize = new System.Drawing.Size(668, 668);
            Font = new Font("Arial Unicode MS", 12, FontStyle.Bold,GraphicsUnit.Point, ((byte)(0)));
            Name = "FormSystemAlarmConfiguration_MachinePart";
            Text = "FormSystemAlarmConfiguration_MachinePart";
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion Windows Form Designer generated code
  #endregion Construction and destruction
        /// <summary>
        /// Static because it runs inside the base constructor call, before any instance field is
        /// set. Each key is boxed as Enum in the dictionary's enumeration order, and an empty
        /// dictionary gives an empty list.
        /// </summary>
        private static List<Enum> GetAlarms(Dictionary<MachinePartAlarmType, LaneConfigurationLib.AlarmSettings> alarmSettings)
        {
            List<MachinePartAlarmType> osKeys = new List<MachinePartAlarmType>(alarmSettings.Keys);
            List<Enum> osReturnValue = new List<Enum>(osKeys.Count);
            for (int iIndex = 0; iIndex < osKeys.Count; ++iIndex) { osReturnValue.Add(osKeys[iIndex]); }
            return osReturnValue;
        }

        private readonly Dictionary<MachinePartAlarmType, LaneConfigurationLib.AlarmSettings> _AlarmSettings = new Dictionary<MachinePartAlarmType, LaneConfigurationLib.AlarmSettings>();
        public FormSystemAlarmConfiguration_MachinePart(Dictionary<MachinePartAlarmType, LaneConfigurationLib.AlarmSettings> alarmSettings)
            : base(GetAlarms(alarmSettings))
        {
            // Replaces the empty initializer dictionary with the caller's own instance.
            _AlarmSettings = alarmSettings;
        }

        protected override LaneConfigurationLib.AlarmSettings.eTriggerMode GetTriggerModeForAlarm(Enum oAlarm)
        {
            // Throws InvalidCastException if the base form passes an alarm of any other enum type.
            MachinePartAlarmType type = (MachinePartAlarmType)oAlarm;
            if (_AlarmSettings.ContainsKey(type))
            {
                return _AlarmSettings[type].TriggerMode;
            }
            else
            {
                // Alarms without an entry fall back to the base form's behaviour.
                return base.GetTriggerModeForAlarm(type);
            }
        }

        protected override void SetTriggerModeForAlarm(Enum oAlarm, LaneConfigurationLib.AlarmSettings.eTriggerMode mode)
        {
            MachinePartAlarmType type = (MachinePartAlarmType)oAlarm;
            if (_AlarmSettings.ContainsKey(type))
            {
                // Writes into the shared settings object, so the caller sees the new mode without
                // any copy-back step.
                _AlarmSettings[type].TriggerMode = mode;
            }
            else
            {
                base.SetTriggerModeForAlarm(type, mode);
            }
        }
    }
}
