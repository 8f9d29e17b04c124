/*
 * Lets a user view and change the trigger mode of each rejector alarm in a dictionary supplied by
 * the caller. The constructor hands the dictionary's keys to the base form as a list of Enum
 * values. The get and set overrides cast each Enum back to RejectorAlarmType, read or write that
 * alarm's settings in the dictionary, and defer to the base class for alarms not in it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Misc;
using Misc.Intellispec;
using LaneConfigurationLib;





namespace Lane_GUI
{
    public class FormSystemAlarmConfiguration_Rejector:FormSystemErrorAlarmConfigurationBase
    {
        private System.ComponentModel.IContainer components;
        
		/// <summary>
		/// Static because it runs in the base constructor call, before the instance fields are set;
		/// it boxes each key as an Enum, in the dictionary's enumeration order.
		/// </summary>
		private static List<Enum> GetAlarms( Dictionary<Misc.Intellispec.RejectorAlarmType,AlarmSettings> alarmSettings )
        {
            List<Misc.Intellispec.RejectorAlarmType> alarmSettingsKeys = new List<Misc.Intellispec.RejectorAlarmType>( alarmSettings.Keys );

            List<Enum> enums = new List<Enum>( alarmSettingsKeys.Count );
            
            for( int i = 0; i < alarmSettingsKeys.Count; i++ )
            {
                enums.Add( alarmSettingsKeys[ i ] );
            } 
            
            return enums;  
        }

        private readonly Dictionary<Misc.Intellispec.RejectorAlarmType,AlarmSettings> _AlarmSettings = new Dictionary<Misc.Intellispec.RejectorAlarmType,AlarmSettings>();

        /// <summary>
        /// Initializes a new instance of the FormSystemAlarmConfiguration_Rejector class.
        /// </summary>
        public FormSystemAlarmConfiguration_Rejector( Dictionary<Misc.Intellispec.RejectorAlarmType, AlarmSettings> alarmSettings )
            : base( GetAlarms( alarmSettings ) )
        {
            // Replaces the empty initializer dictionary with the caller's own reference, not a
            // copy, so changes made through SetTriggerModeForAlarm reach the caller's settings.
            _AlarmSettings = alarmSettings;
        }

        protected override AlarmSettings.eTriggerMode GetTriggerModeForAlarm( Enum oAlarm )
        {
            // Throws InvalidCastException if oAlarm is a value of another enum type.
            Misc.Intellispec.RejectorAlarmType alarm = (Misc.Intellispec.RejectorAlarmType)oAlarm;
            if( _AlarmSettings.ContainsKey( alarm ) )
            {
                return _AlarmSettings[ alarm ].TriggerMode;
            }            
            return base.GetTriggerModeForAlarm( alarm );
        }

        protected override void SetTriggerModeForAlarm( Enum oAlarm, AlarmSettings.eTriggerMode mode )
        {
            Misc.Intellispec.RejectorAlarmType alarm = (Misc.Intellispec.RejectorAlarmType)oAlarm;
            if( _AlarmSettings.ContainsKey( alarm ) )
            {
                // Writes into the stored AlarmSettings object in place, so no reassignment into
                // the dictionary is needed.
                _AlarmSettings[ alarm ].TriggerMode = mode;                
            }
            else
            {
                base.SetTriggerModeForAlarm( alarm, mode );
            }            
        }

        

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FormSystemAlarmConfiguration_Rejector
            // 
            this.ClientSize = new System.Drawing.Size(668, 668);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormSystemAlarmConfiguration_Rejector";
            this.Text = "FormSystemAlarmConfiguration_Rejector";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        

       

        
    }
}
