using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;

using Selmerix.Localization;

using Misc.GUI;
using Misc.Intellispec;
using Misc.Exceptions;
using Misc.Imaging.ImageFormatConverters;

using ChromaPulseLib;
using InspectionManagerLib;
using LaneConfigurationLib;
using RemoteClassLib;
using Logging;

namespace Lane_GUI
{
	/// <summary>
	/// Dialog used to adjust motorized setpoints
	/// </summary>
	public class FormAdjustServoSetpoints : PopupDialogLib.PShadowForm
	{
    private readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();

		//
		// Thread-control components.
		//

		// Execution states of ServoUpdateThread.
    public enum ServoState
    {
      Unknown           = 0,  // Unknown state
      OutOfService      = 1,  // Power Off, Comm failure, or Ratio/Scale error; Must wait for connection.
      EmergencyStop     = 2,  // E-Stop or Emergency Stop (in ServoStatus); must clear error.
      OutOfTolerance    = 3,  // Position Out Of Tolerance (in ServoStatus); Must re-home.
      Idle              = 4,  // Not any state below.
      DrivingForward    = 5,  // Launched driver to move setpoint forward, position not known yet.
      DrivingReverse    = 6,  // Launched driver to move setpoint in reverse, position not known yet.
      AtForwardLimit    = 7,  // Not driving in either directoin; at limit switch.
      AtReverseLimit    = 8,  // Not driving in either directoin; at limit switch.
      DrivingToSetpoint = 9,  // Driving to setpoint (for Undo).
      FindingHome       = 10, // Running FindHome to find home position -- show message
      FindingForwardLimit = 11, // Looking for forward limit -- Find Range Part 1
      FindingReverseLimit = 12, // Looking for reverse limit -- Find Range Part 2
    };

		
    // We also have the general ImageUpdateThread state change event components.
    private int m_ServoIndex = -1;      // Index of the chosen servo, or invalid.
    private Name m_ServoName = (Name)"";       // Name of the chosen servo (for status messages)
    private EventWaitHandle m_ShutdownImageUpdateEvent = new EventWaitHandle(false, EventResetMode.ManualReset);           // Signal ImageUpdateThread to shut down.
    private EventWaitHandle m_ShutdownServoUpdateEvent = new EventWaitHandle(false, EventResetMode.ManualReset);           // Signal ServoUpdateThread to shut down.
    private AutoResetEvent  m_PauseImageUpdateEvent    = new AutoResetEvent(false);    // Signal the ImageUpdateThread to pause for setpoint change.
    private AutoResetEvent  m_PauseServoUpdateEvent    = new AutoResetEvent(false);    // Signal the ServoUpdateThread to pause for setpoint change.
    private AutoResetEvent  m_ImageUpdatePausedEvent   = new AutoResetEvent(false);    // Acknowledgement that ImageUpdateThread has paused.
    private AutoResetEvent  m_ServoUpdatePausedEvent   = new AutoResetEvent(false);    // Acknowledgement that ServoUpdateThread has paused.
    private AutoResetEvent  m_ResumeImageUpdateEvent   = new AutoResetEvent(false);    // Signal ImageUpdateThread to resume.
    private AutoResetEvent  m_ResumeServoUpdateEvent   = new AutoResetEvent(false);    // Signal ServoUpdateThread to resume.
    private AutoResetEvent  m_ImageUpdateResumedEvent  = new AutoResetEvent(false);    // Acknowledgement that ImageUpdateThread has resumed.
    private AutoResetEvent  m_ServoUpdateResumedEvent  = new AutoResetEvent(false);    // Acknowledgement that ServoUpdateThread has resumed.

		//
		// Thread control variables.
		//

		private readonly int m_SensorIndex;
    private readonly int m_SensorWidth;
    private readonly int m_SensorHeight;
    private readonly int m_PicWidth;
    private readonly int m_PicHeight;
    private PixelEncodingTypes m_pixelEncodingType = PixelEncodingTypes.RedGreenBlue;

    ServoDevice   m_ServoDevice = null;
    ServoState    m_ServoState;
    Thread        m_ImageUpdateThread;  // Acquires and displays sensor images.
    Thread        m_ServoUpdateThread;  // Polls the servo status.
    bool          m_SetpointAdded;      // True if setpoints were added during form load.
    bool          m_ConfigChanged;      // True if any config (e.g. servo limits) have changed.
    bool          m_WaitForPartDetect;  // Snap only after part detection.
    bool          m_IsColorImage;
    bool          m_IsFHCP;
    int           m_NumberOfServos;     // How many servos the LaneConfig says we have.
    int           m_ImageUpdateRate;    // How frequently changes to the sensor are displayed.
    int           m_ServoUpdateRate;    // How frequently changes to the servo are displayed.
    int           m_SendTimeout;        // Time to wait for the servo controller response.
    int           m_SetpointTolerance;  // Allowed following error before servo stops.
    string        m_ForwardLimit = "";  // Setpoint of forward  limit, blank if unintialized.
    string        m_ReverseLimit = "";  // Setpoint of reverse limit, blank if unintialized.
    bool          m_IsForwardLimit;     // Is forward limit reached?
    bool          m_IsReverseLimit;     // It reverse limit reached?
    bool          m_IsDriving;          // It the servo driving?
    bool          m_UndoInProgress;     // Is the undo operation in progress?
    bool          m_FindHomeInProgress; // Is the find home operation in progress?
    bool          m_FindRangeInProgress;// Is the find range operation in progress?
    bool          m_NobodyMove;         // Is nobody driving? (used for transition to other idle state)
    bool          m_IsToleranceExceeded;// Is the position out of tolerance?
    bool          m_UpdatingSensorImage;  // True if UpdateSensorImage is currently executing.
    readonly LaneConfiguration   m_LaneConfig;
    readonly SensorConfiguration m_SensorConfig;
    ServoConfiguration           m_ServoConfig        = null;
    InspectionPartProgram     m_CurrentPartProgram;    // Pointer to ispector's current part program
    string[]		              m_NewSetpointValues;     // Array of new setpoint values, one per servo
    Setpoint[]                m_Setpoints;             // Pointers into the optimal part's list of setpoints
    Setpoint                  m_Setpoint;              // Pointer into the optimal part's list of setpoints
    readonly ImageCommands.OfflineImagingSession m_OfflineImagingSession;  // This form uses snapshot captures to trigger the sensor
    EventWaitHandle           m_ImageArrivedEvent;     // From the offline session, hooked into the sensor.
    readonly object           m_ServoLock = new object();

    private bool              disposed = false;

    //
    // Constructor / Destructor
    //

    /// <summary>
    /// Only used for Forms designer.
    /// </summary>
		private FormAdjustServoSetpoints()
		{
			InitializeComponent();
		}

    /// <summary>
    /// Required to detect the initial state of the part's setpoints, and initiate a move to meet them if necessary.
    /// </summary>
		public FormAdjustServoSetpoints(int SensorIndex)
		{
			InitializeComponent();

			m_SensorIndex = SensorIndex;

			m_LaneConfig   = LaneConfiguration.Instance();
      m_IsFHCP       = (m_LaneConfig.ServoProfile == ( ServoProfiles.ContainerALign  ) 
                     || m_LaneConfig.ServoProfile == ( ServoProfiles.ContainerALignABS ));
			m_SensorConfig = m_LaneConfig.SensorConfiguration[m_SensorIndex];
      
      m_SensorWidth  = m_SensorConfig.DataWidth;
      m_SensorHeight = m_SensorConfig.DataHeight;
      m_IsColorImage = m_SensorConfig.SensorType == SensorTypes.ColorCamera;
      m_pixelEncodingType = m_SensorConfig.PixelEncodingType;
      m_PicWidth  = picPart.Width;
      m_PicHeight = picPart.Height;

      m_CurrentPartProgram = InspectionManager.Instance()._CurrentPartProgram;

      SetText();

			m_ServoDevice = null;

			uint ipAddress = m_LaneConfig.Gateway_IPAddress;
			if ( ipAddress != 0 )
			{
				try
				{
          // First make sure that we can connect to the gateway.
					m_ServoDevice = new ServoDevice();
					if (m_ServoDevice.Connect(ipAddress))
					{
            m_IsDriving  = m_ServoDevice.IsDriving;
            // A servo already moving when the dialog opens starts in Unknown until the first poll
            // sees the move end.
            m_ServoState = m_IsDriving ? ServoState.Unknown : ServoState.Idle;

            // Don't read the setpoint till we know which servo to look at.
					} else {
            // The status labels are written before the layout runs. ClearStatusText later in the
            // constructor hides this message again.
            SetStatusText( TextHelper.SurroundWith_Highlight( GetText("@Communication Failure") ));
            m_ServoDevice.Dispose();
						m_ServoDevice = null;
					}
				} catch (Exception e) {
					DefaultExceptionHandler.Handle(e);
					m_ServoDevice = null;
				}
			}

      sldSetpointValue.ExternalIncrement = 100;
      sldSetpointValue.ExternalValue     = 0;

      lblRangeCycles  .Visible = 
      numRangeCycles  .Visible = CurrentUser._IsSelmerixTech;

      // Build array of servos from lane cfg and 
      m_NumberOfServos = m_LaneConfig.NumberOfServos;
			m_Setpoints      = new Setpoint[m_NumberOfServos];
			m_NewSetpointValues  = new string[m_NumberOfServos];

      // Start with a blank remembered list of loaded servos.
			cmbSelectServo.Items.Clear();			
			cmbSelectServo.SelectedIndex = -1;			

			// Load comboBox with valid server controllers.
      for ( int servoIndex = 0; servoIndex < m_NumberOfServos; ++servoIndex )
			{
        ServoConfiguration servoCfg = m_LaneConfig.Servo[servoIndex];

        string name = servoCfg.Name;
				// Servos with no name get no combo entry and no setpoint. Their array slots stay
				// null.
				if ( name != null && name != "" )
				{
          // Add new device to combo box.
          cmbSelectServo.Items.Add( servoCfg.DisplayedName );

					// Get current setpoint.
					m_Setpoint = null;
					// If several setpoints share a name, only the first match is used.
					foreach ( Setpoint setpoint in m_CurrentPartProgram._Setpoints )
					{
						if ( setpoint.Name == name
              && m_Setpoint == null)
						{
							m_Setpoint = setpoint;
						}
					}

					// If current setpoint does not exist, then add a  new one.
					if ( m_Setpoint == null )
					{
						m_Setpoint = new Setpoint();
						m_Setpoint.Name    = name;
						m_Setpoint.Value   = "0";
						m_Setpoint.IsValid = false;  // Fool it into forcing a redo at the start.
						m_CurrentPartProgram._Setpoints.Add( m_Setpoint );
						m_SetpointAdded = true;
					}
					m_Setpoints[servoIndex] = m_Setpoint;

          // Save current setpoints.
          m_NewSetpointValues[servoIndex] = m_Setpoint.Value;


          if ( m_ServoDevice != null )
          { // Device was found, so we're connected to the servo controller.

            // Read current status from device.
            m_ServoConfig = m_LaneConfig.Servo[servoIndex];

            // This is done for each servo in turn. After the loop the device is left on the last
            // configured servo's channel until the combo selection re-points it.
            m_ServoDevice.CommGateway = m_ServoConfig.CommGateway;
            m_ServoDevice.CommCircuit = m_ServoConfig.CommCircuit;
            m_ServoDevice.CommSettings = m_ServoConfig.CommSettings;
						m_ServoDevice.Driver    = m_ServoConfig.Driver;
						m_ServoDevice.Address1  = m_ServoConfig.Address1;
						m_ServoDevice.Address2  = m_ServoConfig.Address2;
            m_ServoDevice.Custom1 = m_ServoConfig.Custom1;
            m_ServoDevice.Custom2 = m_ServoConfig.Custom2;

            // If we succeed in reading the status from the servo, then check the position against the
            // desired setpoint, and fix the position, if necessary, so the GUI can support what's seen.
						if ( m_ServoDevice.UpdateStatus() )
						{
              string servoSetpoint = m_ServoDevice.CurrentSetpoint;

              // If the tolerance has been exceeded, one must home to re-calibrate the servo position.
              if ( m_ServoDevice.IsToleranceExceeded )
              {
                if ( ! m_ServoDevice.FindHome() )
                {
                  ReportServoError( Msg.F(Str.Error_Locating_Home_Position.Servo) );
                }

                // Read the position again, since it has presumably changed with the re-homing.
                m_ServoDevice.UpdateStatus();
              }

              // If the servo position and the setpoint don't match, command the servo to go to the setpoint.
              // Note: driving to a limit is done in FindRange method, which uses the drive status to control 
              // the progress of operations; that logic is not supported here.
              if ( m_Setpoint.IsValid && m_Setpoint.Value != m_ServoDevice.CurrentSetpoint )
              {
                if ( m_ServoDevice.PrepareToDrive() )
                {
                  if ( ! m_ServoDevice.DriveToSetpoint( m_Setpoint.Value ) )
                  {
                    ReportServoError( Msg.F(Str.Could_not_drive_servo_to_setpoint_.Dflt) );
                  }
                } else {
                  ReportServoError( Msg.F(Str.Could_not_prepare_to_drive_servo_.Dflt) );
                }

              } 
						}
					}
				}
			}

      // Trigger the setpoint selection event manually, to get started.
      m_ServoIndex = 0;
      cmbSelectServo.SelectedIndex = m_ServoIndex;
			m_ServoConfig = m_LaneConfig.Servo[m_ServoIndex];

      // Disable status text at init; will repopulate as issues come up.
      ClearStatusText();

      // Don't allow the setpoint handle to move yet, since the sldSetpointValue has not been
      // set and the proper movement has not yet been determined.
      sldSetpointValue.Enabled = false;

      // Now that we are connected to the servo, let's make sure the UI reflects the servo status.
      UpdateUI();

      //----------------------------------------------
      //  Registry loading starts here...
      //----------------------------------------------

      // Set some defaults.
			m_ImageUpdateRate       = 100;
			m_ServoUpdateRate       = 500;
			m_SendTimeout           = 0;
			m_SetpointTolerance     = -1;

      // Read extra parameters from registry.
			{
				RegistryKey registryKey = null;
				string registryPath;

				registryPath = string.Format( @"SOFTWARE\Selmerix Technology Inc.\Intellispec\Lane {0}\Servos",
					GlobalSettings.LaneID );

				if ( registryPath != null )
				{
					registryKey = Registry.LocalMachine.OpenSubKey( registryPath );
				}

				if ( registryKey != null )
				{
          object o;

					// Each value is read inside its own try block, so one malformed entry is
					// logged and skipped without losing the others.
					try
					{
						// Get image update rate if it exits.
            o = registryKey.GetValue("ImageUpdateRate");
						if ( o != null )
						{
							m_ImageUpdateRate = Convert.ToInt32 (o);
						}
					} catch ( Exception e ) {
            Log.writeException(e);
					}

					try
					{
						// Get servo update rate if it exits.
            o = registryKey.GetValue("ServoUpdateRate");
						if ( o != null )
						{
							m_ServoUpdateRate = Convert.ToInt32 (o);
						}
					} catch ( Exception e ) {
            Log.writeException(e);
					}

					try
					{
						// Get send timeout if it exits.
            o = registryKey.GetValue("SendTimeout");
						if ( o != null )
						{
							m_SendTimeout = Convert.ToInt32 (o);
						}
					} catch ( Exception e ) {
            Log.writeException(e);
					}

					try
					{
						// Get setpoint tolerance if it exits.
            o = registryKey.GetValue("SetpointTolerance");
						if ( o != null )
						{
							m_SetpointTolerance = Convert.ToInt32 (o);
						}
					} catch ( Exception e ) {
            Log.writeException(e);
					}

					try
					{
						// Get wait for part detect flagif it exits.
            o = registryKey.GetValue("WaitForPartDetect");
						if ( o != null )
						{
							m_WaitForPartDetect = Convert.ToBoolean(o);
						}
					} catch ( Exception e ) {
            Log.writeException(e);
					}

					registryKey.Close();
				}

				// Apply send timeout if it was specified.
				if ( m_ServoDevice != null )
				{
					if ( m_SendTimeout != 0 )
					{
						m_ServoDevice.SendTimeout = m_SendTimeout;
					}

					if ( m_SetpointTolerance >= 0 )
					{
						m_ServoDevice.SetpointTolerance = m_SetpointTolerance.ToString();
					}
				}

      //---------------------------------------------
      // Initialize snap and image update components.
      //---------------------------------------------

				// Connect to the imaging system.
        m_OfflineImagingSession = ImageCommands.OfflineImagingSession.Open( m_LaneConfig.NumberOfSensors,
                                                              SensorIndex, 
                                                              ImageCommands.OfflineImagingSession.Caller.FormAdjustServoSetpoints);

				// Both workers are background threads, so they cannot keep the process alive if
				// Dispose never joins them.
				m_ImageUpdateThread = new Thread ( new ThreadStart (ImageUpdateThreadProc) );
				m_ImageUpdateThread.Name         = "FormAdjustServoSetpoints::ImageUpdateThread";
				m_ImageUpdateThread.IsBackground = true;
				m_ImageUpdateThread.Priority     = ThreadPriority.Highest;
				m_ImageUpdateThread.Start();

        //
        // Spawn the thread if the ServoDevice is non-null.
        //
        if ( m_ServoDevice != null )
        {
          m_ServoUpdateThread = new Thread ( new ThreadStart (ServoUpdateThreadProc) );
          m_ServoUpdateThread.Name         = "FormAdjustServoSetpoints::ServoUpdateThread";
          m_ServoUpdateThread.IsBackground = true;
          m_ServoUpdateThread.Priority     = ThreadPriority.Highest;
          m_ServoUpdateThread.Start();
        } else {
          // Disable motor control elements.
          cmbSelectServo.Enabled = false;
          btnFindHome.Enabled    = false;
          btnFindRange.Enabled   = false;
			    numRangeCycles.Enabled = false;
          btnDriveForward.Enabled = false;
          btnDriveReverse.Enabled = false;
        }
  
        // OK and Undo start disabled. The first idle poll enables them according to the pending
        // changes.
        ucControlButtons.EnableButtons( PopupDialogLib.ControlButtons.OK 
                                      | PopupDialogLib.ControlButtons.Undo, false );
        ucControlButtons.EnableButtons( PopupDialogLib.ControlButtons.Cancel, true );

				new MoveHandle( lblTitle   , Color.Red );
				new MoveHandle( lblSubTitle, Color.Red );

			}
		}

    /// <summary>
    /// -Only one-- form's size and layout must be performed in the OnLoad
    /// override, and it must be in the Form's override method.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      DoLayout();
    }

    /// <summary>
    /// Must be in the OnLoad override (here) to prevent other layout calls from "undoing" the 
    /// arrangement after it comes out of DoLayout (also in the OnLoad override).
    /// </summary>
    private void DoLayout()
    {
      groupBox.SuspendLayout();

      //
      // Equalize widths of a couple pairs of small buttons separately.
      //
      int w0 = 0, w1 = 0;
      bool isSelmerixTech = CurrentUser._IsSelmerixTech;
      // The Range Cycles label is included in the width matching only when it is visible, which is
      // only for the user role checked here.
      Control[] a = isSelmerixTech ? new Control[] { btnFindHome, lblRangeCycles , btnDriveReverse }
                                  : new Control[] { btnFindHome, btnDriveReverse               };
      Control[] b = new Control[] { btnFindRange, btnDriveForward };

      for (int i = 0 ; i < a.Length ; i++)
      {
        Control c = a[i];
        c.PerformLayout();
        int cw = c.Width;  if (cw > w0) { w0 = cw; }
      }
      for (int i = 0 ; i < b.Length ; i++)
      {
        Control d = b[i];
        d.PerformLayout();
        int dw = d.Width;  if (dw > w1) { w1 = dw; }
      }

      // AutoSize is switched off so the equalised width is not recalculated back to the text
      // width.
      for (int i = 0 ; i < a.Length ; i++) { Control c = a[i];  Size s = c.Size;  s.Width = w0;  c.AutoSize = false;  c.Size = s; }
      for (int i = 0 ; i < b.Length ; i++) { Control d = b[i];  Size s = d.Size;  s.Width = w1;  d.AutoSize = false;  d.Size = s; }

      numRangeCycles.Width = w1;

      //
      // Equalize widths of combo box and slider.
      //
      cmbSelectServo.PerformLayout();
      // The combo box and the slider are made the width of the wider of the two, and the labels
      // above them are limited to that same width.
      int w2 = cmbSelectServo.Width;  if ( sldSetpointValue.Width > w2 ) { w2 = sldSetpointValue.Width; }
      if ( cmbSelectServo.Width   < w2 ) { cmbSelectServo.Width   = w2; }
      if ( sldSetpointValue.Width < w2 ) { sldSetpointValue.Width = w2; }

      //
      // Adjust width of labels to go with controls above.
      //
      lblDescription    .MaximumSize = new Size( w2, lblDescription.MaximumSize.Height );
      lblDescription    .MinimumSize = new Size( w2, lblDescription.MinimumSize.Height );
      lblSelectServo    .MaximumSize = new Size( w2, lblSelectServo.MaximumSize.Height );
      lblSetpointValue  .MaximumSize = new Size( w2, lblSetpointValue.MaximumSize.Height );

      groupBox.ResumeLayout();

      // Prepare calculation: One can determine from the position of the right and bottom edges of the group box
      // what the width and height of the form should be; as long as the textbox font is the same as elsewhere.

      // Revert the TitleLabel to the preferred one-line size, 
      // then determine which is longer, that or the the subtitle line. Note that the ucControlButtons are also a consideration,
      // but we do not adjust it's size; they overlap the bottom-right corner of the return image if necessary.
      Size titleLineSize    = lblTitle   .GetPreferredSize();
      Size subTitleLineSize = lblSubTitle.GetPreferredSize();

      Size expectedHeaderSize = new Size(titleLineSize.Width, titleLineSize.Height);
      if ( expectedHeaderSize.Width > titleLineSize.Width ) { expectedHeaderSize.Width = titleLineSize.Width; }
      expectedHeaderSize.Height += lblTitle.Margin.Bottom + lblSubTitle.Margin.Top + subTitleLineSize.Height;

      //
      // Adjust size and positions for all of of the form's contents.
      //
      int x, w;
      x = Padding.Left + ( lblTitle.Margin.Left + expectedHeaderSize.Width + lblTitle.Margin.Right ) + Padding.Right;

      picPart.Left    = Padding.Left + picPart.Margin.Left;
      groupBox.Left   = picPart.Right + picPart.Margin.Right + groupBox.Margin.Left;
      // The form width is the larger of the title width and the right edge of the group box, plus
      // padding.
      int nx = groupBox.Right + groupBox.Margin.Right + Padding.Right;  if ( nx > x ) { x = nx; }

      int tax = lblTitle.Top + expectedHeaderSize.Height + lblSubTitle.Margin.Bottom + picPart.Margin.Top;
      int gax = lblTitle.Top + expectedHeaderSize.Height + lblSubTitle.Margin.Bottom + groupBox.Margin.Top;

      picPart.Top     = tax;
      groupBox.Top    = gax;


      int tay = picPart.Bottom + picPart.Margin.Bottom + lblCameraRes.Margin.Top;
      int say = groupBox.Bottom+ groupBox.Margin.Bottom+ lblServoStatus0.Margin.Top;
      // The status labels start below whichever is lower: the picture box or the group box.
      if (say > tay) { tay = say; }

      lblCameraRes.Location   = new Point( picPart.Left ,                    tay);
      tay                     =            lblCameraRes.Bottom + lblCameraRes.Margin.Bottom + lblServoStatus0.Margin.Top;
      lblServoStatus0.Location= new Point( picPart.Left ,                    tay);
      tay                     =            lblServoStatus0.Bottom+ lblServoStatus0.Margin.Bottom + lblServoStatus1.Margin.Top;
      lblServoStatus1.Location= new Point( picPart.Left ,                    tay);
      tay                     =            lblServoStatus1.Bottom+ lblServoStatus1.Margin.Bottom + lblServoStatus2.Margin.Top;
      lblServoStatus2.Location= new Point( picPart.Left ,                    tay);
      tay                     =            lblServoStatus2.Bottom+ lblServoStatus2.Margin.Bottom + lblServoStatus3.Margin.Top;
      lblServoStatus3.Location= new Point( picPart.Left ,                    tay);
      tay                     =            lblServoStatus3.Bottom+ lblServoStatus3.Margin.Bottom + lblServoStatus4.Margin.Top;
      lblServoStatus4.Location= new Point( picPart.Left ,                    tay);

      tay = lblServoStatus4.Bottom + lblServoStatus4.Margin.Bottom + Padding.Bottom;

      int ty = tay;

      w = groupBox.Right - lblServoStatus0.Left;
      lblServoStatus0.Width  =
      lblServoStatus1.Width  =
      lblServoStatus2.Width  = w;

      // Status lines 3 and 4 are narrowed to leave room for the OK, Cancel and Undo strip at the
      // bottom right.
      int rx = x - Padding.Right
        - ucControlButtons.Margin.Right - ucControlButtons.Width - ucControlButtons.Margin.Left
        - lblServoStatus3 .Margin.Right;
      w = rx - lblServoStatus3.Left;
      lblServoStatus3.Width  =
      lblServoStatus4.Width  = w;

      //
      // Place the form on the screen and account for scroll bars.
      //
      LayoutHelper.PlaceOnScreen( this, x, ty );

      // Adjust width of title labels to 
      lblTitle.PerformLayoutAsTitleLabel();

      // Re-position subtitle and perform its preferred layout.
      lblSubTitle.Top = lblTitle.Bottom + lblTitle.Margin.Bottom + lblSubTitle.Margin.Top;
      lblSubTitle.PerformLayoutAsTitleLabel();
    }




		//
		// General helper methods.
		//

    /// <summary>
    /// Clear status text so the text controls can be reused.
    /// </summary>
    private void ClearStatusText()
    {
      SetStatusText(new string[] { });
    }

    /// <summary>
    /// Set the status text, positioned at the bottom of the form.
    /// </summary>
    private void SetStatusText(params string[] sLines)
    {
      // There are five status labels. With up to three lines the text starts on the second label,
      // and with more it starts on the first. Example: two lines go into labels 1 and 2. Four
      // lines go into labels 0 to 3. A sixth line and beyond is dropped. Zero lines hides every
      // label.
      Control[] ctl = new Control[] { lblServoStatus0, lblServoStatus1, lblServoStatus2, lblServoStatus3, lblServoStatus4 };

      // Start with the first line if more than three lines are passed in, otherwise with the second.
      int i0 = sLines.Length > 3 ? 0 : 1;

      // Display text in status lines if present.
      for ( int i = 0 ; i < sLines.Length ; i++ )
      {
        // Set text and make sure it shows.
        int cx = i + i0;
        if ( cx < ctl.Length )
        {
          ctl[cx].Text    = TextHelper.NoBreakingSpace(sLines[i]);
          ctl[cx].Visible = true;
          // Update repaints the label at once, so messages set from a blocking UI handler appear
          // before the handler returns.
          ctl[cx].Update();  // show immediate visibility
        }
      }

      // Collapse empty lines.
      for ( int lineIndex = 0 ; lineIndex < ctl.Length ; ++lineIndex )
      {
        // A label is hidden when it lies before the starting offset or past the last line
        // supplied, so stale text from an earlier call never stays visible.
        bool isEmptyLine
          = lineIndex < i0
          ||!(lineIndex < i0 + sLines.Length);
        if ( isEmptyLine )
        { // Clear text and hide the line.
          Control l = ctl[lineIndex];
          l.Text    = "";
          l.Visible = false;
          continue;
        }
      }
    }

    //
    // Localization methods 
    //

    private void SetText()
    {
      m_text.Clear();

      m_text.Add(@"@Adjust Motorized Positions"               ,          Str.Adjust_Motorized_Positions.DialogCommand);
      m_text.Add(@"@Adjusting position for:"                  , Str.Adjusting_position_for_.LiftAndRails     );
      m_text.Add(@"@Adjusting setpoint for:"                  , Str.Adjusting_setpoint_for_.Servo);
      m_text.Add(@"@Bottom Limit Reached"                     , Str.Bottom_Limit_Reached.Lift);
      m_text.Add(@"@Camera Resolution: {0} x {1} {2}"         , Str.Camera_Resolution_R0_x_R1_R2.Dflt);
      m_text.Add(@"@Color"                                    , Str.Color.Dflt);
      m_text.Add(@"@Communication Failure"                    , Str.Communication_Failure.Device);
      m_text.Add(@"@Current Position"                         , Str.Current_Position.Motorized);
      m_text.Add(@"@Drive Forward"                            , Str.Drive_Forward.ServoCommand);
      m_text.Add(@"@Drive Reverse"                            , Str.Drive_Reverse.ServoCommand);
      m_text.Add(@"@Find Home"                                , Str.Find_Home.ServoCommand);
      m_text.Add(@"@Find Home cancelled."                     , Str.Find_Home_cancelled_.Servo);
      m_text.Add(@"@Finding home position..."                 , Str.Finding_home_position_.Servo);
      m_text.Add(@"@Finding range of motion..."               , Str.Finding_range_of_motion_.Servo);
      m_text.Add(@"@Find Range"                               , Str.Find_Range.ServoCommand);
      m_text.Add(@"@Find Range cancelled."                    , Str.Find_Range_cancelled_.Servo);
      m_text.Add(@"@Lower Bottle"                             , Str.Lower_Bottle.Command);
      m_text.Add(@"@Monochrome"                               , Str.Monochrome.Dflt);
      m_text.Add(@"@Move Down"                                , Str.Move_Down.Motorized);
      m_text.Add(@"@Move Up"                                  , Str.Move_Up.Motorized);
      m_text.Add(@"@Narrow Limit Reached"                     , Str.Narrow_Limit_Reached.Rails);
      m_text.Add(@"@Narrower"                                 , Str.Narrower.RailsCommand);
      m_text.Add(@"@Position out of tolerance!"               , Str.Position_out_of_tolerance_.Servo);
      m_text.Add(@"@Raise Bottle"                             , Str.Raise_Bottle.Command);
      m_text.Add(@"@Range Cycles"                             , Str.Range_Cycles.Servo);
      m_text.Add(@"@Returning {0} to setpoint {1} ..."        , Str.Returning_R0_to_setpoint_R1_.Servo);
      m_text.Add(@"@Sets the distance between the guide rails to match the bottle width."     , Str.Sets_the_distance_between_the_guide_rails_to_match_the_bottle_width_.Dflt);
      m_text.Add(@"@Sets the distance between the module and the conveyor to match the part height."      , Str.Sets_the_distance_between_the_module_and_the_conveyor_to_match_the_part_height_.Dflt);
      m_text.Add(@"@Sets the vertical position of the cameras to match the bottle height."   , Str.Sets_the_vertical_position_of_the_cameras_to_match_the_bottle_height_.Dflt);
      m_text.Add(@"@Top Limit Reached"                        , Str.Top_Limit_Reached.Lift);
      m_text.Add(@"@Undo cancelled."                          , Str.Undo_cancelled_.Dflt);
      m_text.Add(@"@Wide Limit Reached"                       , Str.Wide_Limit_Reached.Rails);
      m_text.Add(@"@Wider"                                    , Str.Wider.RailsCommand);

      ReSetText();
    }

    /// <summary>
    /// Assign text labels based on language.
    /// </summary>
    private void ReSetText()
    {
      string sColorMode = m_IsColorImage ? GetText("@Color") : GetText("@Monochrome");

      lblCameraRes.Text = GetText("@Camera Resolution: {0} x {1} {2}", m_SensorWidth, m_SensorHeight, (Name)sColorMode);

      string sTitle = GetText("@Adjust Motorized Positions");
      lblTitle   .Text = this     .Text = sTitle;
      lblSubTitle.Text = m_CurrentPartProgram._PartProgramName;

      lblSelectServo   .Text = GetText("@Adjusting position for:");
      lblSetpointValue .Text = GetText("@Current Position");

      btnDriveForward.Text = m_ServoConfig != null ? m_ServoConfig.DriveForwardText
                           : GetText("@Drive Forward");
      btnDriveReverse.Text = m_ServoConfig != null ? m_ServoConfig.DriveReverseText
                           : GetText("@Drive Reverse");
      btnFindHome  .Text = GetText("@Find Home");
      btnFindRange .Text = GetText("@Find Range");
      lblRangeCycles.Text= GetText("@Range Cycles");

      // As a special case, insert the Findhome/Findrange names at the end for existing config files.
      int n = m_LaneConfig.NumberOfServos;
      List<string> namesToUse = new List<string>( n );
      List<string> forwardNames = new List<string>( n + 1 );
      List<string> reverseNames = new List<string>( n + 1 );
      bool isNewServoDefinitionString = false;
      for ( int i = 0 ; i < n ; ++i )
      {
        ServoConfiguration lc = m_LaneConfig.Servo[i];
        if ( lc != null )
        {
          namesToUse.Add( GetText( "@" + lc.Description ) );
          forwardNames.Add( GetText( "@" + lc.DriveForwardText ) );
          reverseNames.Add( GetText( "@" + lc.DriveReverseText ) );
          continue;
        }
        isNewServoDefinitionString = true;
      }

      // Insert FindHome and FindRange names into resources, since old lane.cfg file does not include them.
      if ( isNewServoDefinitionString )
      {
        forwardNames.Add( GetText( @"@Drive Forward" ) );
        reverseNames.Add( GetText( @"@Drive Reverse" ) );
      }

      // The layout text sets let each button size itself for its longest possible caption, so the
      // layout does not change when another servo is selected.
      lblDescription  .SetLayoutTexts( namesToUse .ToArray() );
      btnDriveForward .ClearLayoutTexts();
      btnDriveForward .SetLayoutTexts( forwardNames.ToArray() );
      btnDriveReverse .ClearLayoutTexts();
      btnDriveReverse .SetLayoutTexts( reverseNames.ToArray() );
    }

    private string GetText( string sKeyFormat, params ArgBase[] args )
    {
      return m_text.GetText( sKeyFormat, args );
    }


    /// <summary>
    /// Cleanup resources. 
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (!disposed)
      {
        if (disposing)
        {
          if (components != null)
          {
            components.Dispose();
          }

          // Signal threads to shut down.
          if (m_ShutdownImageUpdateEvent != null)
          {
            m_ShutdownImageUpdateEvent.Set();
          }

          if (m_ShutdownServoUpdateEvent != null)
          {
            m_ShutdownServoUpdateEvent.Set();
          }

          // Wait for our threads to shut down, then clean up.
          try 
          {
            // Each thread gets 10 s to stop after its shutdown event is set. After that it is
            // aborted, with a further 2 s allowed. The device and the events are disposed only
            // afterwards, so a thread still running does not use closed handles.
            using ( HourGlass hg = new HourGlass() )
            {
              // Allow up to 10 seconds for the image update thread to shut down.
              // Change to protect against the following 1.11 o/s raw remote thread
              // shutdown issue:
              //   AccessViolationException was unhandled.
              //   An attempt was made to read or write protected memory. This is often 
              //   an indication that other memory is corrupt.
              if ( m_ImageUpdateThread != null && ! m_ImageUpdateThread.Join( 10000 ) )
              { // Initial "nice" 10sec attempt failed; try a raw kill.
                NonLocalizableMsg msg = (NonLocalizableMsg)Msg.L( "@ImageUpdateThread did not shut down after 10 seconds; thread state:"
                                             + m_ImageUpdateThread.ThreadState );
                Log.writeIntWrn( msg );
                try
                {
                  m_ImageUpdateThread.Abort();
                  if ( ! m_ImageUpdateThread.Join( 2000 ) )
                  { // Abort did not complete in time.
                    msg = (NonLocalizableMsg)Msg.L( "@ImageUpdateThread did not abort after 2 seconds; thread state:" + m_ImageUpdateThread.ThreadState );
                    Log.writeIntWrn( msg );
                  }
                }
                catch ( Exception e )
                {
                  msg = (NonLocalizableMsg)Msg.L( "@ImageUpdateThread abort failed; thread state:" + m_ImageUpdateThread.ThreadState 
                      + "; exception:" + e.Message );
                  Log.writeIntErr( msg );
                }
              }

              // Allow up to 10 seconds for the servo update thread to shut down.
              // Change to protect against the following 1.11 o/s raw remote thread
              // shutdown issue:
              //   AccessViolationException was unhandled.
              //   An attempt was made to read or write protected memory. This is often 
              //   an indication that other memory is corrupt.
              if ( m_ServoUpdateThread != null && ! m_ServoUpdateThread.Join( 10000 ) )
              { // Initial "nice" 10sec attempt failed; try a raw kill.
                NonLocalizableMsg msg = (NonLocalizableMsg)Msg.L( "@ServoUpdateThread did not shut down after 10 seconds; thread state:"
                                             + m_ServoUpdateThread.ThreadState );

                Log.writeIntWrn( msg );
                try
                {
                  m_ServoUpdateThread.Abort();
                  if ( ! m_ServoUpdateThread.Join( 2000 ) )
                  { // Abort did not complete in time.
                    msg = (NonLocalizableMsg)Msg.L( "@ServoUpdateThread did not abort after 2 seconds; thread state:" + m_ServoUpdateThread.ThreadState );
                    Log.writeIntWrn( msg );
                  }
                }
                catch ( Exception e )
                {
                  msg = (NonLocalizableMsg)Msg.L( "@ServoUpdateThread abort failed; thread state:" + m_ServoUpdateThread.ThreadState 
                      + "; exception:" + e.Message );
                  Log.writeIntErr( msg );
                }
              }

              // The device is disposed after both threads have stopped, because the servo thread
              // polls it.
              if ( m_ServoDevice != null)
              {
                m_ServoDevice.Dispose();
              }

              // Close event handles.
              if ( m_ShutdownImageUpdateEvent != null )
              {
                m_ShutdownImageUpdateEvent.Close();
              }

              if ( m_ShutdownServoUpdateEvent != null )
              {
                m_ShutdownServoUpdateEvent.Close();
              }

              if ( m_PauseImageUpdateEvent != null )
              {
                m_PauseImageUpdateEvent.Close();
              }

              if ( m_PauseServoUpdateEvent != null )
              {
                m_PauseServoUpdateEvent.Close();
              }

              if ( m_ImageUpdatePausedEvent != null )
              {
                m_ImageUpdatePausedEvent.Close();
              }

              if ( m_ServoUpdatePausedEvent != null )
              {
                m_ServoUpdatePausedEvent.Close();
              }

              if ( m_ResumeImageUpdateEvent != null )
              {
                m_ResumeImageUpdateEvent.Close();
              }

              if ( m_ResumeServoUpdateEvent != null )
              {
                m_ResumeServoUpdateEvent.Close();
              }

              if ( m_ImageUpdateResumedEvent != null )
              {
                m_ImageUpdateResumedEvent.Close();
              }

              if ( m_ServoUpdateResumedEvent != null )
              {
                m_ServoUpdateResumedEvent.Close();
              }
            }

            // Close the imaging session, if we have one handy.
            if ( m_OfflineImagingSession != null )
            {
              m_OfflineImagingSession.Close();
            }
          }
          catch (Exception ex)
          {
            if (DefaultExceptionHandler.Handle(ex))
            {
              throw ex;
            }
          }
        }

        disposed = true;
      }
      base.Dispose(disposing);
    }

		private static void TraceLine(string fmt, params object[] args)
		{
			TraceLine(TracingFlags.Servo_AdjustSTM | TracingFlags.Servo_TraceServoStatus, fmt, args);
		}

		private static void TraceLine_Forced( string fmt, params object[] args )
		{
      TraceLine( TracingFlags.FORCE_SCOPE_ON, fmt, args );
		}

		private static void TraceLine( TracingFlags flags, string fmt, params object[] args )
		{
			// A flag value equal to long.MaxValue always traces, whatever the tracing settings.
			if ( Tracing.FlagsSet( flags ) || ( long )flags == long.MaxValue )
			{
				DebugOut.TraceLine( @"ServoAdjust", fmt, args );
			}
		}

    /// <summary>
    /// Hook for refreshing the UI from the servo status.
    /// </summary>
    private void UpdateUI()
    {
    }

    private bool     AnySetpointChanged()
    { // Return true if any setpoints have changed from their entered values.
		  // A setpoint that is not yet valid always counts as changed, so a part that never had a
		  // value for a servo can still be saved with OK.
		  for(int i = 0 ; i < m_NumberOfServos ; ++i)
		  {
        Setpoint setpoint = m_Setpoints[i];
        if ( setpoint != null && ( setpoint.Value != m_NewSetpointValues[i] || ! setpoint.IsValid ) )
        {
          return true;
        }
		  }

      return false;
    }

		//
		// Image Control and Display
		//
    /// <summary>
    /// Acquire images and update camera status.
    /// </summary>
    private void ImageUpdateThreadProc()
    {
      try
      {
        TraceLine( "ImageUpdateThread starts.");

        // Open the image arrived event.
        m_ImageArrivedEvent = m_OfflineImagingSession.GetImageArrivedEvent();

        WaitHandle[] events = new WaitHandle[] {  m_ShutdownImageUpdateEvent, m_PauseImageUpdateEvent,};

        // Loop until shutdown event appears.
        bool done = false;
        while ( ! done )
        {
          // WaitAny returns the index of the first signalled handle, or 258
          // (WaitHandle.WaitTimeout) when nothing is signalled within m_ImageUpdateRate. A new
          // image is therefore snapped only after a quiet period. Shutdown is at index 0, so it
          // wins when both events are set.
          switch ( WaitHandle.WaitAny( events, m_ImageUpdateRate ) )
          {
            case 0  : // ShutdownThreadEvent.
              done = true;
              break;

            // This is one half of a handshake with OnCancel. Set "paused", block until "resume",
            // then acknowledge with "resumed". OnCancel waits for both acknowledgements, so no
            // snap runs while it reprograms the servo channel.
            case 1  : // PauseImageUpdateEvent.
              // Acknowledge paused state and wait to be resumed.
              m_ImageUpdatePausedEvent.Set();
              m_ResumeImageUpdateEvent.WaitOne();
              m_ImageUpdateResumedEvent.Set();
              continue;

            case 258: // WaitTimedOut:
              // Update sensor image.
              UpdateSensorImage();
              break;
          }
        }

        TraceLine( "ImageUpdateThread exits");
      }
			catch ( ThreadAbortException )
			{
        TraceLine( "ImageUpdateThread aborted!" );
      }
      catch ( Exception ex )
      {
        if ( DefaultExceptionHandler.Handle( ex ) )
        {
          throw;
        }
      }
    }

    /// <summary>
    /// Poll the servo status and update the controls.
    /// </summary>
    private void ServoUpdateThreadProc()
    {
      try
      {
        TraceLine("ServoUpdateThread starts.");


        WaitHandle[] events = new WaitHandle[] {  m_ShutdownServoUpdateEvent, m_PauseServoUpdateEvent, };

        // Loop until shutdown event appears.
        bool done = false;
        while ( ! done )
        {
          // Same rule as the image thread. The status is polled only when neither shutdown nor
          // pause is signalled within m_ServoUpdateRate (default 500 ms). Index 0, shutdown, takes
          // precedence over pause.
          switch ( WaitHandle.WaitAny( events, m_ServoUpdateRate ) )
          {
            case 0  : // ShutdownThreadEvent.
              done = true;
              break;

            // This is the servo half of the same handshake. While blocked here,
            // RefreshControlStates is not queued, so the device's channel settings are not
            // switched back to the selected servo in the middle of OnCancel's loop.
            case 1  : // PauseServoUpdateEvent.
              // Acknowledge paused state and wait to be resumed.
              m_ServoUpdatePausedEvent.Set();
              m_ResumeServoUpdateEvent.WaitOne();
              m_ServoUpdateResumedEvent.Set();
              continue;

            case 258: // WaitTimedOut:
              // Update servo status, but not if not valid (e.g. after a resume).
              if ( m_ServoDevice != null && m_ServoDevice.IsConnected )
              {
                RefreshControlStates();
              }
              break;
          }
        }

        TraceLine("ServoUpdateThread exits");
      }
			catch ( ThreadAbortException )
			{
        TraceLine("ServoUpdateThread aborted!");
      }
			catch ( Exception ex )
			{
        if ( DefaultExceptionHandler.Handle(ex) )
        {
          throw;
        }
      }
    }


    /// <summary>
    /// Reads the servo status and updates the state, the controls and the status text to match.
    /// </summary>
    private void RefreshControlStates()
    { // Do minimal execution if the current form AND THE THREAD is closed.
      // RefreshControlStates is called from ServoUpdateThread but touches controls, so it re-posts
      // itself to the UI thread with BeginInvoke. The polling thread does not wait for it to
      // finish, so if the UI thread is busy, several refreshes can queue up and run one after
      // another.
      if ( InvokeRequired )
      { // Call self on GUI thread to pass off GUI access.
        BeginInvoke( new Action(RefreshControlStates) );
        return;
      }


      // Exit if form is closed.
      if ( m_ServoDevice == null || ! m_ServoDevice.IsConnected )
      {
        return;
      }

      try
      {
        // m_ServoLock serialises device access between the polling refresh and the UI handlers.
        // Because the refresh itself runs on the UI thread, it mainly orders calls within that
        // thread.
        lock ( m_ServoLock )
        {
          //
          // Note: For the next stage of integration, this function should be able
          // to detect state changes and panel states appropriately, rather than
          // having the state changing code below make changes, so that the different
          // lines of the "new" status text can be handled.
          //

          // Reset state and indicators, including 
          m_ServoDevice.UpdateStatus();

          // Handle blocking errors first.
          if ( m_ServoDevice.IsEmergencyStop || m_ServoDevice.IsCommFailure )
          { // Fatal errors.  One of these requires Operator intervention.

            // Logic error kludge: This code might be called a couple times before the drive state is changed;
            // don't re-execute the bodys of the if-condition each time the variable is polled ( m_NobodyMove ).

            if ( ! m_NobodyMove )
            {
              // Disable all buttons.
              btnDriveForward._IsPressed = false;
              btnDriveReverse._IsPressed = false;
              btnFindHome   ._IsPressed  = false;
              btnFindRange  ._IsPressed  = false;
              btnDriveForward.Enabled = false;
              btnDriveReverse.Enabled = false;
              btnFindHome.Enabled     = false;
              btnFindRange.Enabled    = false;
			        numRangeCycles.Enabled = false;

              ucControlButtons.EnableButtons( PopupDialogLib.ControlButtons.OK
                                            | PopupDialogLib.ControlButtons.Undo, false);
              ucControlButtons.EnableButtons( PopupDialogLib.ControlButtons.Cancel, true);

              // Clear all "motion" indicators.
              m_IsDriving  = false;
              m_FindHomeInProgress  = false;
              m_FindRangeInProgress = false;
              m_UndoInProgress      = false;

              // Set clean display indicator.
              m_ServoState = m_ServoDevice.IsEmergencyStop ? ServoState.EmergencyStop : ServoState.OutOfService;
            }
            m_NobodyMove = true;
          }
          else if ( m_NobodyMove )
          { // Handle transitions to an idle state.

            if ( m_ServoDevice.IsForwardLimit )
            { // Only enable the reverse move button.
              btnFindHome   .Enabled = false;
              btnFindRange  .Enabled = false;
              btnDriveForward.Enabled= false;
              btnDriveReverse.Enabled= true;
              // OK stays disabled while the servo sits on a limit switch.
              ucControlButtons.EnableButton( PopupDialogLib.ControlButton.OK, false);
              m_ServoState = ServoState.AtForwardLimit;
            }
            else if ( m_ServoDevice.IsReverseLimit )
            { // Only enable the forward move button.
              btnFindHome   .Enabled = false;
              btnFindRange  .Enabled = false;
              btnDriveForward.Enabled= true;
              btnDriveReverse.Enabled= false;
              ucControlButtons.EnableButton( PopupDialogLib.ControlButton.OK, false);
              m_ServoState = ServoState.AtReverseLimit;
            }
            else
            { // Enable all buttons.
              btnFindHome   .Enabled = true;
              btnFindRange  .Enabled = true;
              btnDriveForward.Enabled= true;
              btnDriveReverse.Enabled= true;
              ucControlButtons.EnableButton( PopupDialogLib.ControlButton.OK, AnySetpointChanged() );
              m_ServoState = ServoState.Idle;
            }
            ucControlButtons.EnableButton( PopupDialogLib.ControlButton.Cancel, true );
            // Undo is offered only when the jogged value differs from the value stored for the
            // selected servo.
            ucControlButtons.EnableButton( PopupDialogLib.ControlButton.Undo, m_NewSetpointValues[m_ServoIndex] != m_Setpoint.Value );
            m_NobodyMove = false;
          }


          // Update current position.
          decimal currentSetpoint;
          // The slider range only ever grows here, to include the reported position. A position
          // outside the configured limits widens the bar instead of being clamped. A position that
          // does not parse as a decimal leaves the slider untouched.
          if ( decimal.TryParse(m_ServoDevice.CurrentSetpoint, out currentSetpoint) )
          {
            if ( currentSetpoint < sldSetpointValue.ExternalMin )
            {
              sldSetpointValue.ExternalMin = currentSetpoint;
            }
            if ( currentSetpoint > sldSetpointValue.ExternalMax )
            {
              sldSetpointValue.ExternalMax = currentSetpoint;
            }
            sldSetpointValue.ExternalValue = currentSetpoint;
          }

          // When the tolerance is exceeded, any motion is stopped, and Find Home is the only
          // button left enabled, because re-homing is the only way back. Unlike E-Stop, the
          // controls are not all locked.
          if ( m_ServoDevice.IsToleranceExceeded )
          { // Force a re-home since the position does not match the setpoint with the servo's excluded.

            // Tolerance Exceeded is handled a little differently.  In this case
            // we do not change the UI controls, because we still need to allow commands LIKE RE-HOME!
            // So don't lock everything out as the other errors above do.

            // Make sure the controller is not driving.
            if ( m_ServoDevice.IsDriving )
            {
              if ( ! m_ServoDevice.StopDriving( true ) )
              {
                ReportServoError( Msg.S(Str.Failed_to_stop_driving_.Servo) );
              }
            }

            // This is edge detection. The button changes run only on entry into the
            // out-of-tolerance condition. The "else if" below returns to Idle once a re-home
            // clears it.
            if ( ! m_IsToleranceExceeded )
            { // Just entered the tolerance exceeded condition.
              m_IsToleranceExceeded = true;

              btnDriveForward._IsPressed = false;
              btnDriveReverse._IsPressed = false;
              btnFindHome   ._IsPressed  = false;
              btnFindRange  ._IsPressed  = false;

              btnDriveForward.Enabled    = false;
              btnDriveReverse.Enabled    = false;
              btnFindHome.Enabled        = true;
              btnFindRange.Enabled       = false;
			        numRangeCycles.Enabled     = false;
              
              ucControlButtons.EnableButtons( PopupDialogLib.ControlButtons.OK
                                            | PopupDialogLib.ControlButtons.Undo, false);
              ucControlButtons.EnableButtons( PopupDialogLib.ControlButtons.Cancel, true);
              m_ServoState = ServoState.OutOfTolerance;
            }
          }
          else if ( m_IsToleranceExceeded )
          { // Performed a re-home.
            m_IsToleranceExceeded = false;
            m_ServoState          = ServoState.Idle;
          }



          // Handle shaft position limits.
          // Check new forward limit state.
          if ( m_ServoDevice.IsForwardLimit )
          { // Transition into forward shaft limit.
            // This is the rising edge of the forward limit switch. m_IsForwardLimit keeps the
            // block from running again on every poll while the switch stays closed. Limits reached
            // during Find Home are ignored, because homing may drive through a switch.
            if ( ! m_IsForwardLimit && ! m_FindHomeInProgress )
            { // newly detected forward limit.

              m_IsForwardLimit = true;

              // This is Find Range, phase 1. The forward limit position is recorded and the servo
              // immediately reverses to look for the reverse limit. If the reversal cannot be
              // started, the state drops to OutOfService, and FindRangeInProgress stays set until
              // Cancel.
              if ( m_ServoState == ServoState.FindingForwardLimit )
              { // Currently looking for the forward and reverse limits.
                m_ForwardLimit = m_ServoDevice.CurrentSetpoint;

                // Start finding reverse limit.
                if ( m_ServoDevice.PrepareToDrive() && m_ServoDevice.StartDriving( "-" ) )
                {
                  m_ServoState = ServoState.FindingReverseLimit;
                  m_ServoDevice.UpdateStatus();
                }
                else
                {
                  ReportServoError( Msg.S(Str.Could_not_start_finding_reverse_limit_.Servo) );
                  m_ServoState = ServoState.OutOfService;
                }
              }
              else
              { // Formward limit wasn't expected so we should cancel driving.
                m_ServoState = ServoState.AtForwardLimit;
                btnFindHome .Enabled = false;
                btnFindRange.Enabled = false;
			          numRangeCycles.Enabled = false;
                btnDriveForward.Enabled = false;
                btnDriveForward._IsPressed = false;
                btnDriveReverse.Enabled = true;
                btnDriveReverse._IsPressed = false;

                // Only the Cancel and Undo buttons should be available at this point.
                ucControlButtons.EnableButtons( PopupDialogLib.ControlButtons.OK, false);
                ucControlButtons.EnableButtons( PopupDialogLib.ControlButtons.Cancel 
                                              | PopupDialogLib.ControlButtons.Undo, true );
              }
            }
          } else { // Clear forward limit state.
            m_IsForwardLimit = false;
          }
          
          // Check new reverse limit state.
          if ( m_ServoDevice.IsReverseLimit )
          { // Transition into reverse shaft limit.
            // This is the rising edge of the reverse limit, and it follows the same latching rule
            // as the forward limit. The AtReverseLimit check below also keeps the lock-out from
            // being reapplied when the state already says so.
            if ( ! m_IsReverseLimit && ! m_FindHomeInProgress )
            { // newly detected reverse limit.
              m_IsReverseLimit = true;

              if ( m_ServoState == ServoState.FindingReverseLimit )
              { // Currently looking for the forward and reverse limits.
                m_ReverseLimit = m_ServoDevice.CurrentSetpoint;

                // Adjust for range cycling.
                int cycles = ( int ) numRangeCycles.Value;
                if ( numRangeCycles.Visible && cycles > 1 )
                {
				          // Start finding forward limit.
                  if ( m_ServoDevice.PrepareToDrive() && m_ServoDevice.StartDriving( "+" ) )
                  {
                    m_ServoState = ServoState.FindingForwardLimit;
                    m_ServoDevice.UpdateStatus();

                    // Decrement cycle count in numRangeCycles.
                    numRangeCycles.Value = cycles - 1;
                    numRangeCycles.Refresh();
                  }
                  else
                  {
                    ReportServoError( Msg.S(Str.Could_not_start_finding_forward_limit_.Servo) );
                    m_ServoState = ServoState.OutOfService;
                  }
                }
                else
                { // Non-Cyclic; end of sequence: save limits and drive to setpoint.
                  // These are the final limits from the last pass. They go into the in-memory lane
                  // configuration now, but are written to disk only by OnOK, when m_ConfigChanged
                  // is set. Cancel leaves the file unchanged.
                  m_ServoConfig.ForwardLimit = m_ForwardLimit;
                  m_ServoConfig.ReverseLimit = m_ReverseLimit;
                  m_ConfigChanged = true;

                  // Start setting the new setpoint.
                  if ( m_ServoDevice.PrepareToDrive() && m_ServoDevice.DriveToSetpoint( m_NewSetpointValues[m_ServoIndex]
                                                                                      , false) )
                  {
                    m_ServoState = ServoState.DrivingToSetpoint;
                    m_ServoDevice.UpdateStatus();
                  }
                  else
                  {
                    ReportServoError( Msg.S(Str.Could_not_drive_servo_to_setpoint_.Dflt) );
                    m_ServoState = ServoState.OutOfService;
                  }
                }
              }
              else if ( m_ServoState != ServoState.AtReverseLimit )
              { // Reverse limit wasn't expected so we should cancel driving.
                m_ServoState = ServoState.AtReverseLimit;
                btnFindHome .Enabled = false;
                btnFindRange.Enabled = false;
			          numRangeCycles.Enabled = false;
                btnDriveForward.Enabled = true;
                btnDriveReverse._IsPressed = false;
                btnDriveReverse.Enabled = false;
                btnDriveReverse._IsPressed = false;

                // Only the Cancel and Undo buttons should be available at this point.
                ucControlButtons.EnableButton( PopupDialogLib.ControlButton.OK, false);
                ucControlButtons.EnableButtons( PopupDialogLib.ControlButtons.Cancel 
                                              | PopupDialogLib.ControlButtons.Undo, true );
              }

            }

          } else { // Clear reverse limit state.
            m_IsReverseLimit = false;
          }


          // Check driving status: Transition into and out of driving.
          if ( m_ServoDevice.IsDriving )
          { // Transition into driving.
            m_IsDriving = true;
          }
          else if ( m_IsDriving )
          { // Transition out of driving.
            m_IsDriving = false;

            // Not driving...
            if ( m_ServoState == ServoState.FindingHome )
            { // State change from FindingHome, set server to the desired setpoint.
              if ( m_ServoDevice.DriveToSetpoint( m_NewSetpointValues[m_ServoIndex], false ) )
              {
                m_ServoState = ServoState.DrivingToSetpoint;
                m_ServoDevice.UpdateStatus();
              }
              else
              {
                ReportServoError( Msg.S(Str.Could_not_drive_servo_to_setpoint_.Dflt) );
                m_ServoState = ServoState.OutOfService;
              }

			      } else if ( m_ServoState == ServoState.DrivingToSetpoint ) {
				      // State change from DrivingToSetpoint, change to DriveState.
              // The entire find-home mechanism is completed here, since drive state cues from FindHome button will trigger
              // a setpoint-drive at this point (see "if" above).

              // This clause is also execcuted for "set to current position" logic.

              if ( m_FindHomeInProgress )
              {
                m_FindHomeInProgress       = false;
	              btnFindHome  ._IsPressed   = false;
              }
              if ( m_FindRangeInProgress )
              {
                m_FindRangeInProgress      = false;
	              btnFindRange ._IsPressed   = false;
              }
              if ( m_UndoInProgress )
              {
                m_UndoInProgress           = false;
                btnFindHome .Enabled       = true;
                btnFindRange.Enabled       = true;
			          numRangeCycles.Enabled     = true;
                btnFindHome  ._IsPressed   = false;
                btnFindRange ._IsPressed   = false;
              }


              // Transition to the idle state to reflect buttons and behavior.
              m_ServoState                 = ServoState.Idle;
              cmbSelectServo.Enabled = true;
              btnDriveForward.Enabled      = true;
              btnDriveReverse.Enabled      = true;
              btnFindHome    .Enabled      = true;
              btnFindRange   .Enabled      = true;
			        numRangeCycles .Enabled      = true;
              btnDriveForward._IsPressed   = false;
              btnDriveReverse._IsPressed   = false;
              btnFindHome    ._IsPressed   = false;
              btnFindRange   ._IsPressed   = false;

              ucControlButtons.EnableButton( PopupDialogLib.ControlButton.OK, AnySetpointChanged() );
              ucControlButtons.EnableButton( PopupDialogLib.ControlButton.Cancel, true );
              // Undo here compares the device's current position with the stored setpoint, not the
              // pending value.
              ucControlButtons.EnableButton( PopupDialogLib.ControlButton.Undo, m_ServoDevice.CurrentSetpoint != m_Setpoints[m_ServoIndex].Value );

              // Default setup: return to Idle state and clear status region
              ClearStatusText();
            }
            else if ( m_ServoState != ServoState.Idle
                   && m_ServoState != ServoState.AtForwardLimit
                   && m_ServoState != ServoState.AtReverseLimit )
            { // State change from any other state, change to ReadyState and clear the states set while side-by-side movement
              // was occurring.
              m_ServoState = ServoState.Idle;
              ucControlButtons.EnableButton( PopupDialogLib.ControlButton.OK, AnySetpointChanged() );
              ucControlButtons.EnableButton( PopupDialogLib.ControlButton.Cancel, true );
              ucControlButtons.EnableButton( PopupDialogLib.ControlButton.Undo, m_ServoDevice.CurrentSetpoint != m_Setpoints[m_ServoIndex].Value );

              // Default setup: return to Idle state and clear status region
              ClearStatusText();
            }

          }
				  else if ( m_ServoState == ServoState.FindingHome )
				  {
					  // Set servo to the desired setpoint.
					  if ( m_ServoDevice.DriveToSetpoint( m_NewSetpointValues[m_ServoIndex], false ) )
					  {
						  m_ServoState = ServoState.DrivingToSetpoint;
						  m_ServoDevice.UpdateStatus();
					  }
					  else
					  {
              ReportServoError( Msg.S(Str.Could_not_drive_servo_to_setpoint_.Dflt) );
						  m_ServoState = ServoState.OutOfService;
					  }

				  } else if ( m_ServoState == ServoState.DrivingToSetpoint ) {

					  // Transition to the idle state to reflect buttons and behavior.
					  m_ServoState                 = ServoState.Idle;
            cmbSelectServo.Enabled = true;
					  btnDriveForward.Enabled      = true;
					  btnDriveReverse.Enabled      = true;
					  btnFindHome    .Enabled      = true;
					  btnFindRange   .Enabled      = true;
					  numRangeCycles .Enabled      = true;
					  btnDriveForward._IsPressed   = false;
					  btnDriveReverse._IsPressed   = false;
					  btnFindHome    ._IsPressed   = false;
					  btnFindRange   ._IsPressed   = false;

					  ucControlButtons.EnableButton( PopupDialogLib.ControlButton.OK, AnySetpointChanged() );
					  ucControlButtons.EnableButton( PopupDialogLib.ControlButton.Cancel, true );
            ucControlButtons.EnableButton( PopupDialogLib.ControlButton.Undo, m_ServoDevice.CurrentSetpoint != m_Setpoints[m_ServoIndex].Value );

					  // Default setup: return to Idle state and clear status region
					  ClearStatusText();
				  }



          // Update state variables.
          List<string> statusMessages = new List<string>();
          if ( m_ServoDevice.IsEmergencyStop )
          {
            statusMessages.Add(TextHelper.SurroundWith_Highlight(((Msg)Msg.F_Caps(Str.Emergency_Stop.Status)).ToTranslatedString()));
          }

          if ( m_ServoDevice.IsCommFailure )
          {
            statusMessages.Add(TextHelper.SurroundWith_Highlight(((Msg)Msg.F_Caps(Str.Communication_Failure.Device)).ToTranslatedString()));
          }

          if ( m_ServoDevice.IsOverload )
          {
          statusMessages.Add(TextHelper.SurroundWith_Highlight( ((Msg)Msg.F_Caps(Str.Motor_Overload_.Servo)).ToTranslatedString()));
          }

          if ( m_IsToleranceExceeded )
          {
            statusMessages.Add(GetText("@Position out of tolerance!"));
          }

          if ( m_IsForwardLimit )
          {
            statusMessages.Add(GetText("@" + m_ServoConfig.ForwardLimitText));
          }

          if ( m_IsReverseLimit )
          {
            statusMessages.Add(GetText("@" + m_ServoConfig.ReverseLimitText));
          }

          SetStatusText(statusMessages.ToArray());

        } // end lock
				TraceLine("RefreshControlStates: ServoState = {0}", m_ServoState);
			}
			catch ( Exception e )
			{
        // The exception is logged and then rethrown on the UI thread, where it surfaces through
        // BeginInvoke.
        Log.writeException(e);
				throw e;
      }
    }


		/// <summary>
		/// Snaps an image from the sensor and displays it.
		/// </summary>
		private void UpdateSensorImage()
		{
			// Check for re-entrancy.
			if ( m_UpdatingSensorImage )
			{
				TraceLine("FormAdjustServoSetpoints::UpdateSensorImage called while already updating sensor image -- ignored.");
				return;
			}

			m_UpdatingSensorImage = true;
			// The event is reset before the snap is triggered, so an image arrival left over from
			// an earlier snap is not taken for this one.
			m_ImageArrivedEvent.Reset();

			// Trigger the snap to the sensor.
			if ( m_WaitForPartDetect )
			{
				ImageCommands.Instance().SingleSnapOfflineImage( m_OfflineImagingSession );
			} else {
				ImageCommands.Instance().ImmediateSnapOfflineImage( m_OfflineImagingSession );
			}

			// Wait a while for the event to arrive.
			if ( ! m_ImageArrivedEvent.WaitOne( m_ImageUpdateRate ) )
			{
				TraceLine_Forced("FormAdjustServoSetpoints::UpdateSensorImage timed out waiting on ImageArrivedEvent.");
				m_UpdatingSensorImage = false;
				return;
			}

			// Create and fill bitmap with snap data.
      Bitmap srcPart = ImageCommands.Instance().GetOfflineImage( m_SensorIndex, m_SensorWidth, m_SensorHeight);

      // For colour sensors the raw buffer is read as 8-bit indexed data and converted into a
      // 32-bit ARGB bitmap using the configured pixel encoding. The source bitmap is then disposed
      // and replaced by the converted one.
      if ( m_IsColorImage )
      {
        Bitmap bm = new Bitmap( srcPart.Width, srcPart.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb );
        System.Drawing.Imaging.BitmapData bmData = srcPart.LockBits( new Rectangle( 0, 0, srcPart.Width, srcPart.Height ),
                                                                     System.Drawing.Imaging.ImageLockMode.ReadOnly,
                                                                     System.Drawing.Imaging.PixelFormat.Format8bppIndexed );

        BitmapConverter.Convert( SensorDataType.RGB, m_pixelEncodingType, bmData.Scan0, bm );

        srcPart.UnlockBits( bmData );
        srcPart.Dispose();
        srcPart = bm;
      }


			try
			{
				// Display sensor datav on picPart.

				Bitmap dstPart = new Bitmap( m_SensorWidth, m_SensorHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb );
        using ( Graphics gr = Graphics.FromImage(dstPart) )
        { // Scale the image to the picture box and draw the alignment lines.
          gr.DrawImage( srcPart, new Rectangle( 0, 0, picPart .Width, picPart .Height )
                                     ,  new Rectangle( 0, 0, m_SensorWidth, m_SensorHeight )
                                     ,  GraphicsUnit.Pixel);
          // Alignment guides are drawn only for the container-align servo profiles, and only while
          // the first servo is selected. Sensor 0 gets vertical lines and any other sensor gets
          // horizontal lines, spanning the picture box size captured in the constructor.
          if ( m_IsFHCP && m_ServoIndex == 0 )
          {
            if ( m_SensorIndex == 0 )
            {
              gr.DrawLine( Pens.Yellow, 42, 0, 42, m_PicHeight-1 );
              gr.DrawLine( Pens.LightGreen, 47, 0, 47, m_PicHeight-1 );
              gr.DrawLine( Pens.LightGreen, 48, 0, 48, m_PicHeight-1 );
              gr.DrawLine( Pens.Yellow, 53, 0, 53, m_PicHeight-1 );
            }
            else
            {
              gr.DrawLine( Pens.Yellow, 0, 90, m_PicWidth-1, 90 );
              gr.DrawLine( Pens.LightGreen, 0, 100, m_PicWidth-1, 100 );
              gr.DrawLine( Pens.LightGreen, 0, 101, m_PicWidth-1, 101 );
              gr.DrawLine( Pens.Yellow, 0, 111, m_PicWidth-1, 111 );
            }
          }

          // Assign display.
				  Image oldImage = picPart.Image;
				  picPart.Image = dstPart;
				  if ( oldImage != null )
				  {
				    BeginInvoke( new Action( oldImage.Dispose ) );
				  }


        }


				// Make sure the picture refreshes.
				ImageRefresh();
			}
			catch ( Exception e )
			{
        Log.writeException(e);
			}

			srcPart.Dispose();

			// This path is reached even when the drawing threw an exception, so a single failed
			// frame does not block later updates.
			m_UpdatingSensorImage = false;
		}

		//
		// GUI Control handlers.
		//

		/// <summary>
		/// Callback, refreshes the display.
		/// </summary>
		private void ImageRefresh()
		{
			if ( InvokeRequired )
			{
				BeginInvoke( new Action(ImageRefresh) );
				return;
			}

			picPart.Refresh();
		}
    
    private void Event_btnFindHome_Click( object sender, System.EventArgs e )
		{
      // The buttons are disabled when there is no device, so reaching this point means the UI
      // state is out of step.
      if ( m_ServoDevice == null )
      {
        ReportServoError( Msg.F(Str.Internal_Error_R0.Dflt, (Literal)"FindHome_Click with null servo device") );
		    return;
      }

      lock ( m_ServoLock )
      {
		    if ( m_ServoDevice.Driver == ServoDevice.DriverType.ABS_Motor )
		    {
		      // ABS motors home as a single command. The code goes straight to DrivingToSetpoint,
		      // so completion is detected like any other setpoint drive.
		      if ( m_ServoDevice.FindHome( true ) )
		      {
		        // reset flags
		        m_FindHomeInProgress = true;
		        m_IsDriving          = true;
		        m_ServoState         = ServoState.DrivingToSetpoint;
		      }
		      else
		      {
              ReportServoError( Msg.S(Str.Could_not_find_home_position_.Motorized) );
		      }
		    }
		    else if ( m_ServoDevice.FindHome( false ) )
		    {
  			    // Disable arrow buttons and setpoint spin control UI.
          cmbSelectServo.Enabled  = false;
          sldSetpointValue.Enabled= false;
			    btnFindHome.Enabled    = false;
			    btnFindRange.Enabled   = false;
			    numRangeCycles.Enabled = false;
			    btnDriveForward.Enabled= false;
			    btnDriveReverse.Enabled= false;

			    // Disable OK and UNDO buttons during the find-home process, so user can't save during this state.
          ucControlButtons.EnableButtons( PopupDialogLib.ControlButtons.OK
                                        | PopupDialogLib.ControlButtons.Undo, false);
          ucControlButtons.EnableButtons( PopupDialogLib.ControlButtons.Cancel, true);

			    // Show status to Operator.
          SetStatusText( GetText("@Finding home position...") );

          // Show state in case we want to use it to re-enable controls for home-find only.
			    m_ServoState = ServoState.FindingHome;
			    // tells that the btn_findhome was pressed
			    m_FindHomeInProgress = true;

        }
        else
        {
          ReportServoError( Msg.S(Str.Could_not_start_finding_home_.Servo) );
        }



			}
		}

		private void Event_btnFindRange_Click( object sender, System.EventArgs e )
		{
      if ( m_ServoDevice == null )
      {
        // Same guard as Find Home.
        ReportServoError( Msg.F(Str.Internal_Error_R0.Dflt, (Literal)"FindRange_Click with null servo device") );
		    return;
      }

      lock ( m_ServoLock )
      {
        // Prepare to drive to limits.
		    if ( m_ServoDevice.PrepareToDrive() )
		    {
          string direction;
          ServoState nextState;

          // If the servo is already at the forward limit, phase 1 is skipped. The current position
          // is taken as the forward limit and the search starts in reverse.
          if ( m_ServoDevice.IsForwardLimit )
          { // Start finding reverse limit.
            m_ForwardLimit = m_ServoDevice.CurrentSetpoint;
            direction      = "-";
            nextState      = ServoState.FindingReverseLimit;
          } else {
            direction      = "+";
            nextState      = ServoState.FindingForwardLimit;
          }

		      // Prepare to drive to positive/negative limit limits.
          if ( m_ServoDevice.StartDriving( direction ) )
          {
            // Disable arrow buttons and setpoint spin control UI.
            cmbSelectServo.Enabled  = false;
            sldSetpointValue.Enabled= false;
			      btnFindHome.Enabled    = false;
			      btnFindRange.Enabled   = false;
			      numRangeCycles.Enabled = false;
			      btnDriveForward.Enabled= false;
			      btnDriveReverse.Enabled= false;
  
			      // Disable OK and UNDO buttons during the find-home process, so user can't save during this state.
            ucControlButtons.EnableButtons( PopupDialogLib.ControlButtons.OK
                                          | PopupDialogLib.ControlButtons.Undo, false);
            ucControlButtons.EnableButtons( PopupDialogLib.ControlButtons.Cancel, true);

			      // Show status to Operator.
            SetStatusText( GetText("@Finding range of motion...") );

            m_ServoState = nextState;
			      m_FindRangeInProgress = true;
          }
        }
        else
        {
          ReportServoError( Msg.S(Str.Could_not_start_finding_range_.Servo) );
        }
			}
		}

    private void Event_btnDriveForward_Click(object sender, System.EventArgs e)
    {
      // The drive buttons are momentary-contact buttons. Click fires both on press and on release,
      // and _IsPressed tells the two apart. Press starts continuous motion; release stops it and
      // captures the position.
      if( btnDriveForward._IsPressed )
      {
        if ( m_ServoDevice != null )
        {
          lock ( m_ServoLock )
          {
					// Drive device to requested setpoint.
					if ( m_ServoDevice.PrepareToDrive() )
					{
						if ( m_ServoDevice.StartDriving( "+" ) )
						{
							// Disable arrow buttons and setpoint spin c8ntrol UI.
              cmbSelectServo.Enabled  = false;
              sldSetpointValue.Enabled= false;
							btnFindHome.Enabled    = false;
							btnFindRange.Enabled   = false;
							numRangeCycles.Enabled = false;
							btnDriveReverse.Enabled= false;
						
							// The OK, Cancel and Undo buttons are not available during the move.
						  ucControlButtons.EnableButtons( PopupDialogLib.ControlButtons.OK
                                            | PopupDialogLib.ControlButtons.Cancel
                                            | PopupDialogLib.ControlButtons.Undo, false);

							m_ServoState  = ServoState.DrivingForward;
						} else {
              ReportServoError( Msg.S(Str.Could_not_start_driving_forward_.Servo) );
						}
					} else {
            ReportServoError( Msg.S(Str.Could_not_prepare_to_start_driving_forward_.Servo) );
					}

					}
				}
      }

		  if( ! btnDriveForward._IsPressed )
      {
        // This one took a bit of iterative snooping to get right...
			  // Set servo state.
			  cmbSelectServo.Enabled = true;
			  btnFindHome.Enabled      = true;
			  btnFindRange.Enabled     = true;
			  numRangeCycles.Enabled   = true;

			  ucControlButtons.EnableButton( PopupDialogLib.ControlButton.OK, AnySetpointChanged() );
			  ucControlButtons.EnableButton( PopupDialogLib.ControlButton.Cancel, true );
        ucControlButtons.EnableButton( PopupDialogLib.ControlButton.Undo, m_NewSetpointValues[m_ServoIndex] != m_Setpoint.Value );

        // Stop driving and update current setpoint value.
				if ( m_ServoDevice != null )
				{
					lock ( m_ServoLock )
					{
        
            // Clear the set jog state.
						m_ServoDevice.StopDriving();

            // In case the Setpoint was changed, read it's value for new Setpoint settings.
            string servoSetpoint = m_ServoDevice.CurrentSetpoint;

            decimal currentSetpoint;
            // The position becomes the new setpoint only when the servo stopped clear of both
            // limits and within tolerance, and the reading parses as a number. Otherwise the
            // previous pending value is kept.
            if ( ! m_ServoDevice.IsForwardLimit 
              && ! m_ServoDevice.IsReverseLimit
              && ! m_ServoDevice.IsToleranceExceeded
              && decimal.TryParse( servoSetpoint, out currentSetpoint ) )
            {
              if ( currentSetpoint < sldSetpointValue.ExternalMin )
              {
                sldSetpointValue.ExternalMin = currentSetpoint;
              }
              if ( currentSetpoint > sldSetpointValue.ExternalMax )
              {
                sldSetpointValue.ExternalMax = currentSetpoint;
              }
              sldSetpointValue.ExternalValue = currentSetpoint;

              m_NewSetpointValues[m_ServoIndex] = servoSetpoint;
            }

            // The jog buttons are re-enabled according to the limit switches read right after
            // stopping, not according to the polled flags.
            btnDriveForward.Enabled = ! m_ServoDevice.IsForwardLimit;
            btnDriveReverse.Enabled = ! m_ServoDevice.IsReverseLimit;
			
			      // If setpoint has changed, OK button should be enabled.
		        ucControlButtons.EnableButton( PopupDialogLib.ControlButton.OK, AnySetpointChanged() );
						ucControlButtons.EnableButton( PopupDialogLib.ControlButton.Undo, servoSetpoint != m_Setpoint.Value );
		        ucControlButtons.EnableButton( PopupDialogLib.ControlButton.Cancel, true );
					}
				} else {
            btnDriveForward.Enabled = true;
            btnDriveReverse.Enabled = true;
        }
      }
    }

    private void Event_btnDriveReverse_Click(object sender, System.EventArgs e)
    {
      // This mirrors the Drive Forward handler: press starts reverse motion, and release stops it
      // and captures the position under the same limit and tolerance rules.
      if( btnDriveReverse._IsPressed )
      {
        if ( m_ServoDevice != null )
        {
          lock ( m_ServoLock )
          {
					// Drive device to requested setpoint.
					if ( m_ServoDevice.PrepareToDrive() )
					{
						if ( m_ServoDevice.StartDriving( "-" ) )
						{
							// Disable arrow buttons and setpoint spin c8ntrol UI.
              cmbSelectServo.Enabled  = false;
              sldSetpointValue.Enabled= false;
							btnFindHome.Enabled    = false;
							btnFindRange.Enabled   = false;
							numRangeCycles.Enabled = false;
							btnDriveForward.Enabled= false;

						  ucControlButtons.EnableButtons( PopupDialogLib.ControlButtons.OK
                                            | PopupDialogLib.ControlButtons.Cancel
                                            | PopupDialogLib.ControlButtons.Undo, false);
							m_ServoState          = ServoState.DrivingReverse;
						} else {
								ReportServoError( Msg.S(Str.Could_not_start_driving_reverse_.Servo) );
						}
					} else {
						ReportServoError( Msg.S(Str.Could_not_prepare_to_start_driving_reverse_.Servo) );
					}

					}
				}
      }

		  if( ! btnDriveReverse._IsPressed )
      {
			  // Set servo state.
			  cmbSelectServo.Enabled  = true;
			  btnFindHome.Enabled    = true;
			  btnFindRange.Enabled   = true;
			  numRangeCycles.Enabled = true;

			  ucControlButtons.EnableButton( PopupDialogLib.ControlButton.OK, AnySetpointChanged() );
			  ucControlButtons.EnableButton( PopupDialogLib.ControlButton.Cancel, true );
        ucControlButtons.EnableButton( PopupDialogLib.ControlButton.Undo, m_NewSetpointValues[m_ServoIndex] != m_Setpoint.Value );

        // Stop driving and update current setpoint value.
				if ( m_ServoDevice != null )
				{
					lock ( m_ServoLock )
					{
						m_ServoDevice.StopDriving();
						string servoSetpoint = m_ServoDevice.CurrentSetpoint;

            decimal currentSetpoint;
            // Only a clean stop inside the travel range updates the pending setpoint for this
            // servo.
            if ( ! m_ServoDevice.IsForwardLimit 
              && ! m_ServoDevice.IsReverseLimit
              && ! m_ServoDevice.IsToleranceExceeded
              && decimal.TryParse( servoSetpoint, out currentSetpoint ) )
            {
              if ( currentSetpoint < sldSetpointValue.ExternalMin )
              {
                sldSetpointValue.ExternalMin = currentSetpoint;
              }
              if ( currentSetpoint > sldSetpointValue.ExternalMax )
              {
                sldSetpointValue.ExternalMax = currentSetpoint;
              }
              sldSetpointValue.ExternalValue = currentSetpoint;

              m_NewSetpointValues[m_ServoIndex] = servoSetpoint;
            }

            btnDriveForward.Enabled = ! m_ServoDevice.IsForwardLimit;
            btnDriveReverse.Enabled = ! m_ServoDevice.IsReverseLimit;
			
			      // If setpoint has changed, OK button should be enabled.
		        ucControlButtons.EnableButton( PopupDialogLib.ControlButton.OK, AnySetpointChanged() );
		        ucControlButtons.EnableButton( PopupDialogLib.ControlButton.Cancel, true );
						ucControlButtons.EnableButton( PopupDialogLib.ControlButton.Undo, servoSetpoint != m_Setpoint.Value );

					}
				} else {
            btnDriveForward.Enabled = true;
            btnDriveReverse.Enabled = true;
        }
      }
    }


		private void Event_cmbSelectServo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
        // The single device object is re-pointed at the newly selected servo's channel. From here
        // on, every device call, including the background poll, talks to this servo.
        m_ServoIndex = cmbSelectServo.SelectedIndex;

        // Just set up for a new servo based on the index.
				m_ServoConfig = m_LaneConfig.Servo[m_ServoIndex];
        m_ServoName    = m_ServoConfig.DisplayedName;

				// Update info and forward/reverse limit flags.
				if ( m_ServoDevice != null )
				{
					lock ( m_ServoLock )
					{
            m_ServoDevice.CommGateway = m_ServoConfig.CommGateway;
            m_ServoDevice.CommCircuit = m_ServoConfig.CommCircuit;
            m_ServoDevice.CommSettings = m_ServoConfig.CommSettings;
					// Update channel.
					m_ServoDevice.Driver    = m_ServoConfig.Driver;
					m_ServoDevice.Address1  = m_ServoConfig.Address1;
					m_ServoDevice.Address2  = m_ServoConfig.Address2;
          m_ServoDevice.Custom1   = m_ServoConfig.Custom1;
          m_ServoDevice.Custom2   = m_ServoConfig.Custom2;

            // PrepareToDrive is called here so the limit switch flags read next belong to the new
            // servo.
            m_ServoDevice.PrepareToDrive();

            btnDriveForward.Enabled = ! (m_IsForwardLimit = m_ServoDevice.IsForwardLimit);
            btnDriveReverse.Enabled = ! (m_IsReverseLimit = m_ServoDevice.IsReverseLimit);

					}
				}

				// Get current setpoint.
        m_Setpoint   = m_Setpoints[m_ServoIndex];

        // The slider bounds come from the limits saved by Find Range. When a limit is blank or
        // does not parse, the fallbacks are -1, 1 and 0, and the refresh code widens them as real
        // positions arrive.
        try
        {
          sldSetpointValue.ExternalMin = decimal.Parse( m_ServoConfig.ReverseLimit );
        }
        catch
        {
          sldSetpointValue.ExternalMin = -1;
        }
        
        try
        {
          sldSetpointValue.ExternalMax = decimal.Parse( m_ServoConfig.ForwardLimit );
        }
        catch
        {
          sldSetpointValue.ExternalMax = 1;
        }

        try
        {
          sldSetpointValue.ExternalValue = decimal.Parse( m_NewSetpointValues[m_ServoIndex] );
        }
        catch
        {
          sldSetpointValue.ExternalValue = 0;
        }
        sldSetpointValue.Refresh();

        lblDescription.Text = m_ServoConfig.Description;
        btnDriveForward.Text = m_ServoConfig.DriveForwardText;
        btnDriveReverse.Text = m_ServoConfig.DriveReverseText;

			  // Undo requires a valid stored setpoint. A setpoint created as a placeholder in the
			  // constructor has nothing to undo.
			  ucControlButtons.EnableButton( PopupDialogLib.ControlButton.Undo
                                       , m_Setpoint.IsValid && m_Setpoint.Value != m_NewSetpointValues[m_ServoIndex] );

      }
			catch ( Exception ex )
			{
				if ( DefaultExceptionHandler.Handle( ex ) )
				{
					throw ex;
				}
			}
		}



    protected virtual void OnOK()
		{
      RemoteCommands.Instance().StopOfflineTriggerCalibration( m_SensorIndex );

      // See if any setpoints have changed from their entered values.
      bool setpointsChanged = false;
		  // Every servo with a changed or never-valid setpoint gets its pending value copied in
		  // and is marked valid. The part is saved once if anything changed or if a placeholder
		  // setpoint was added when the dialog opened.
		  for(int i = 0 ; i < m_NumberOfServos ; ++i)
		  {
        Setpoint setpoint = m_Setpoints[i];
        if ( setpoint != null && ( setpoint.Value != m_NewSetpointValues[i] || ! m_Setpoints[i].IsValid ) )
        {
          m_Setpoints[i].Value    = m_NewSetpointValues[i];
          m_Setpoints[i].IsValid  = true;
          setpointsChanged        = true;
        }
		  }

			// Save any setpoint changes.
			if ( m_SetpointAdded || setpointsChanged )
			{
				InspectionManager.Instance().SaveCurrentPart();
			}

			// The lane configuration is written only when Find Range stored new limits.
			if ( m_ConfigChanged )
			{
				m_LaneConfig.Save();
			}

			DialogResult = DialogResult.OK;
    }


    protected virtual void OnCancel()
    {
      // If Find Home, Find Range or Undo is running, Cancel only aborts that operation. The servo
      // is sent to the current new setpoint and the dialog stays open. Only a Cancel pressed while
      // idle reverts the hardware and closes the dialog.
      if ( m_FindHomeInProgress || m_FindRangeInProgress || m_UndoInProgress )
			{
				// This includes the first time the motior has been driven for the part being set up.
				// Undo driving: Start driving to setpoints in case we're in the middle of Find Setpoints.
				bool isToleranceExceeded = false;
				if ( m_ServoDevice != null )
				{
					lock ( m_ServoLock )
					{
						// Update the new setpoints.
						m_ServoDevice.StopDriving();
						m_ServoDevice.DriveToSetpoint( m_NewSetpointValues[m_ServoIndex] );
						m_ServoDevice.UpdateStatus();
						m_IsForwardLimit = m_ServoDevice.IsForwardLimit;
						m_IsReverseLimit = m_ServoDevice.IsReverseLimit;
						isToleranceExceeded = m_ServoDevice.IsToleranceExceeded;
					}
				}

				// Transition back to Idle state.
        cmbSelectServo.Enabled     = true;
				btnFindHome   .Enabled     = true;
				btnFindRange  .Enabled     = ! isToleranceExceeded;
				numRangeCycles.Enabled     = ! isToleranceExceeded;
				btnDriveForward.Enabled    = ! isToleranceExceeded && ! m_IsForwardLimit ;
				btnDriveReverse.Enabled    = ! isToleranceExceeded && ! m_IsReverseLimit ;

        // OK needs the servo to be clear of both limits and within tolerance, in addition to a
        // pending setpoint change.
        ucControlButtons.EnableButton( PopupDialogLib.ControlButton.OK, ! isToleranceExceeded
                                                                        && ! m_IsForwardLimit
                                                                        && ! m_IsReverseLimit
                                                                        &&   AnySetpointChanged() );
        ucControlButtons.EnableButton( PopupDialogLib.ControlButton.Undo, m_NewSetpointValues[m_ServoIndex] != m_Setpoint.Value );

			  if ( m_FindHomeInProgress )
			  {
				  btnFindHome._IsPressed = false;
				  m_FindHomeInProgress = false;
          SetStatusText( GetText("@Find Home cancelled.") );
			  }

			  if ( m_FindRangeInProgress )
			  {
				  btnFindRange._IsPressed = false;
				  m_FindRangeInProgress = false;
          SetStatusText( GetText("@Find Range cancelled.") );
			  }

        if ( m_UndoInProgress )
        {
				  m_UndoInProgress = false;
          SetStatusText( GetText("@Undo cancelled.") );
        }

        // The state is forced to Idle even though a drive-to-setpoint was just started. The next
        // poll then handles the end of that drive through the generic "not driving any more"
        // branch.
        m_ServoState              = ServoState.Idle;
        return;
			}

      RemoteCommands.Instance().StopOfflineTriggerCalibration( m_SensorIndex );

      // This is the closing path. Both threads are paused first and the code waits for both
      // acknowledgements, because the loop below reassigns the single device's channel to each
      // servo in turn. A poll running in between would read the wrong servo.
      if ( m_ServoDevice != null )
			{
				// Pause image update thread.
				m_PauseImageUpdateEvent.Set();
				m_PauseServoUpdateEvent.Set();
				m_ServoUpdatePausedEvent.WaitOne();
				m_ImageUpdatePausedEvent.WaitOne();

				// Return setpoint to entry values.
				lock ( m_ServoLock )
				{
					// Every servo, not just the selected one, is driven back to the setpoint
					// stored in the part program. The device is pointed at each servo's channel in
					// turn. A servo whose status cannot be read is skipped without an error.
					for(int i = 0 ; i < m_NumberOfServos ; ++i)
					{
						ServoConfiguration servoConfig = m_LaneConfig.Servo[i];
						m_ServoDevice.CommGateway = servoConfig.CommGateway;
						m_ServoDevice.CommCircuit = servoConfig.CommCircuit;
						m_ServoDevice.CommSettings = servoConfig.CommSettings;
						// Update channel.
						m_ServoDevice.Driver    = servoConfig.Driver;
						m_ServoDevice.Address1  = servoConfig.Address1;
						m_ServoDevice.Address2  = servoConfig.Address2;
						m_ServoDevice.Custom1   = servoConfig.Custom1;
						m_ServoDevice.Custom2   = servoConfig.Custom2;

						if ( m_Setpoints[i] != null && m_ServoDevice.UpdateStatus() )
						{
                            string setpoint = m_Setpoints[i].Value;

							if ( m_ServoDevice.CurrentSetpoint != setpoint )
							{
							  SetStatusText( GetText("@Returning {0} to setpoint {1} ...", servoConfig.DisplayedName, m_Setpoints[i].IntValue ?? 0) );

								if ( m_ServoDevice.PrepareToDrive() )
								{
									m_ServoDevice.DriveToSetpoint( setpoint );
								}
							}
						}
					}
				}

				// Resume image update.
				m_ResumeImageUpdateEvent.Set();
				m_ResumeServoUpdateEvent.Set();
				m_ServoUpdateResumedEvent.WaitOne();
				m_ImageUpdateResumedEvent.WaitOne();
			}

			DialogResult = DialogResult.Cancel;
    }

    protected virtual void OnUndo()
    {
      // Undo drives back to the value stored in the part program for the selected servo. It is
      // offered even when the values match if the servo sits on a limit, so the operator can back
      // off the switch.
      var oldSetpoint = m_Setpoints[m_ServoIndex].Value;

      if ( oldSetpoint != m_NewSetpointValues[m_ServoIndex] || m_IsForwardLimit || m_IsReverseLimit)
      {
        // Return servo to prior value.
        SetStatusText( GetText("@Returning {0} to setpoint {1} ...", m_ServoName, m_Setpoints[m_ServoIndex].IntValue ?? 0) );

        if ( m_ServoDevice != null )
			  {
				  lock ( m_ServoLock )
				  {
            // Drive device to requested setpoint.
            if ( m_ServoDevice.PrepareToDrive() )
            {
              // Completion is handled by RefreshControlStates when this drive stops, with
              // m_UndoInProgress set. Until then only Cancel stays enabled.
              if ( m_ServoDevice.DriveToSetpoint( oldSetpoint, false) )
              {
                m_ServoDevice.UpdateStatus();
                m_ServoState = ServoState.DrivingToSetpoint;
                m_UndoInProgress = true;

					      // Disable arrow buttons and setpoint spin control UI.
                cmbSelectServo.Enabled     = false;
                sldSetpointValue.Enabled   = false;
                btnFindHome.Enabled        = false;
                btnFindRange.Enabled       = false;
                numRangeCycles.Enabled     = false;
                btnDriveForward.Enabled    = false;
                btnDriveReverse.Enabled    = false;

                // Only the Cancel button should be available at this point.
                ucControlButtons.EnableButtons( PopupDialogLib.ControlButtons.OK
                                              | PopupDialogLib.ControlButtons.Undo, false);
                ucControlButtons.EnableButtons( PopupDialogLib.ControlButtons.Cancel, true);

                // The pending value is reset only after the drive command was accepted. A failed
                // command leaves the jogged value in place.
                m_NewSetpointValues[m_ServoIndex] = oldSetpoint;
              }
              else
              {
                ReportServoError( Msg.S(Str.Could_not_drive_servo_to_setpoint_.Dflt) );
              }
            }
            else
            {
              ReportServoError( Msg.S(Str.Could_not_prepare_to_drive_servo_.Dflt) );
            }
          }
        }
      }
    }



    private void ReportServoError( LocalizableMsg ErrorMessage )
    {
      // The servo configuration and device are passed along so the report can refer to the servo
      // currently selected.
      frmLane.ReportServoError( ErrorMessage, m_ServoConfig, m_ServoDevice );
    }

    private void Event_ucControlButtons_ButtonClicked(object sender, PopupDialogLib.ControlButtonClickedEventArgs e)
    {
			try
			{
        switch (e.ButtonClicked)
        {
          case PopupDialogLib.ControlButton.Cancel: OnCancel(); break;
          case PopupDialogLib.ControlButton.OK    : OnOK();     break;
          case PopupDialogLib.ControlButton.Undo  : OnUndo(); break;

          default:
            throw new IllegalDefaultCase(e.ButtonClicked);
        }
			} catch ( Exception ex ) {
				if ( DefaultExceptionHandler.Handle( ex ) )
				{
					throw;
				}
			}
		}
    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.PictureBox picPart;
    private PopupDialogLib.PTransLabelV2 lblCameraRes;
    private PopupDialogLib.PTransLabelV2 lblServoStatus0;
    private PopupDialogLib.PTransGroupBox groupBox;
    private PopupDialogLib.PTransTableLayoutPanel tlControls;
    private PopupDialogLib.PTransLabelV2 lblSelectServo;
    private PopupDialogLib.PTransComboBox cmbSelectServo;
    private PopupDialogLib.PTransLabelV2 lblDescription;
    private PopupDialogLib.PTransLabelV2 lblSetpointValue;
    private PopupDialogLib.HorizontalNumericSlider sldSetpointValue;
    private PopupDialogLib.PTransTextButtonV2 btnFindHome;
    private PopupDialogLib.PTransTextButtonV2 btnFindRange;
    private PopupDialogLib.PTransTextButtonV2 btnDriveForward;
    private PopupDialogLib.PTransTextButtonV2 btnDriveReverse;
    private PopupDialogLib.PTransLabelV2 lblRangeCycles;
    private PopupDialogLib.PNumericUpDownV2 numRangeCycles;
    private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
    private PopupDialogLib.PTransLabelV2 lblTitle;
    private PopupDialogLib.PTransLabelV2 lblServoStatus1;
    private PopupDialogLib.PTransLabelV2 lblServoStatus2;
    private PopupDialogLib.PTransLabelV2 lblServoStatus3;
    private PopupDialogLib.PTransLabelV2 lblServoStatus4;
    private PopupDialogLib.PTransLabelV2 lblSubTitle;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.picPart = new System.Windows.Forms.PictureBox();
			this.lblCameraRes = new PopupDialogLib.PTransLabelV2();
			this.lblServoStatus0 = new PopupDialogLib.PTransLabelV2();
			this.groupBox = new PopupDialogLib.PTransGroupBox();
			this.tlControls = new PopupDialogLib.PTransTableLayoutPanel();
			this.lblSelectServo = new PopupDialogLib.PTransLabelV2();
			this.cmbSelectServo = new PopupDialogLib.PTransComboBox();
			this.lblDescription = new PopupDialogLib.PTransLabelV2();
			this.lblSetpointValue = new PopupDialogLib.PTransLabelV2();
			this.sldSetpointValue = new PopupDialogLib.HorizontalNumericSlider();
			this.btnFindHome = new PopupDialogLib.PTransTextButtonV2();
			this.btnFindRange = new PopupDialogLib.PTransTextButtonV2();
			this.lblRangeCycles = new PopupDialogLib.PTransLabelV2();
			this.numRangeCycles = new PopupDialogLib.PNumericUpDownV2();
			this.btnDriveReverse = new PopupDialogLib.PTransTextButtonV2();
			this.btnDriveForward = new PopupDialogLib.PTransTextButtonV2();
			this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
			this.lblTitle = new PopupDialogLib.PTransLabelV2();
			this.lblServoStatus1 = new PopupDialogLib.PTransLabelV2();
			this.lblServoStatus2 = new PopupDialogLib.PTransLabelV2();
			this.lblServoStatus3 = new PopupDialogLib.PTransLabelV2();
			this.lblServoStatus4 = new PopupDialogLib.PTransLabelV2();
			this.lblSubTitle = new PopupDialogLib.PTransLabelV2();
			((System.ComponentModel.ISupportInitialize)(this.picPart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCameraRes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblServoStatus0)).BeginInit();
			this.groupBox.SuspendLayout();
			this.tlControls.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblSelectServo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDescription)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblSetpointValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnFindHome)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnFindRange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblRangeCycles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numRangeCycles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDriveReverse)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDriveForward)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblServoStatus1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblServoStatus2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblServoStatus3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblServoStatus4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblSubTitle)).BeginInit();
			this.SuspendLayout();
			// 
			// picPart
			// 
			this.picPart.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.picPart.BackColor = System.Drawing.Color.Black;
			this.picPart.Location = new System.Drawing.Point(30, 106);
			this.picPart.Margin = new System.Windows.Forms.Padding(28, 19, 0, 0);
			this.picPart.Name = "picPart";
			this.picPart.Size = new System.Drawing.Size(640, 480);
			this.picPart.TabIndex = 4;
			this.picPart.TabStop = false;
			// 
			// lblCameraRes
			// 
			this.lblCameraRes._AutoAdjustFontSize = false;
			this.lblCameraRes._LineSkip_em = 0.1F;
			this.lblCameraRes.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.lblCameraRes.AutoSize = true;
			this.lblCameraRes.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F);
			this.lblCameraRes.Location = new System.Drawing.Point(28, 595);
			this.lblCameraRes.Margin = new System.Windows.Forms.Padding(28, 9, 3, 0);
			this.lblCameraRes.MaximumSize = new System.Drawing.Size(640, 0);
			this.lblCameraRes.Name = "lblCameraRes";
			this.lblCameraRes.Size = new System.Drawing.Size(123, 14);
			this.lblCameraRes.TabIndex = 12;
			this.lblCameraRes.TabStop = false;
			this.lblCameraRes.Text = "lblCameraRes";
			this.lblCameraRes.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// lblServoStatus0
			// 
			this.lblServoStatus0._AutoAdjustFontSize = true;
			this.lblServoStatus0._LineSkip_em = 0.2F;
			this.lblServoStatus0._ShowBorderOutline = PopupDialogLib.ShowMode.Automatic;
			this.lblServoStatus0._UseEqualVerticalSpacing = true;
			this.lblServoStatus0.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.lblServoStatus0.Font = new System.Drawing.Font("Arial Unicode MS", 30F, System.Drawing.FontStyle.Bold);
			this.lblServoStatus0.Location = new System.Drawing.Point(28, 632);
			this.lblServoStatus0.Margin = new System.Windows.Forms.Padding(28, 23, 3, 0);
			this.lblServoStatus0.Name = "lblServoStatus0";
			this.lblServoStatus0.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.lblServoStatus0.Size = new System.Drawing.Size(1180, 40);
			this.lblServoStatus0.TabIndex = 12;
			this.lblServoStatus0.TabStop = false;
			this.lblServoStatus0.Text = "lblServoStatus0";
			this.lblServoStatus0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox
			// 
			this.groupBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.groupBox.AutoSize = true;
			this.groupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBox.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.White;
			this.groupBox.Controls.Add(this.tlControls);
			this.groupBox.Location = new System.Drawing.Point(687, 109);
			this.groupBox.Margin = new System.Windows.Forms.Padding(18, 19, 19, 0);
			this.groupBox.Name = "groupBox";
			this.groupBox.Padding = new System.Windows.Forms.Padding(10, 10, 15, 15);
			this.groupBox.Size = new System.Drawing.Size(520, 436);
			this.groupBox.TabIndex = 13;
			// 
			// tlControls
			// 
			this.tlControls.AutoSize = true;
			this.tlControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlControls.ColumnCount = 3;
			this.tlControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlControls.Controls.Add(this.lblSelectServo, 0, 0);
			this.tlControls.Controls.Add(this.cmbSelectServo, 0, 1);
			this.tlControls.Controls.Add(this.lblDescription, 0, 2);
			this.tlControls.Controls.Add(this.lblSetpointValue, 0, 4);
			this.tlControls.Controls.Add(this.sldSetpointValue, 0, 5);
			this.tlControls.Controls.Add(this.btnFindHome, 0, 9);
			this.tlControls.Controls.Add(this.btnFindRange, 2, 9);
			this.tlControls.Controls.Add(this.lblRangeCycles, 0, 10);
			this.tlControls.Controls.Add(this.numRangeCycles, 2, 10);
			this.tlControls.Controls.Add(this.btnDriveReverse, 0, 12);
			this.tlControls.Controls.Add(this.btnDriveForward, 2, 12);
			this.tlControls.Location = new System.Drawing.Point(17, 17);
			this.tlControls.Margin = new System.Windows.Forms.Padding(7);
			this.tlControls.Name = "tlControls";
			this.tlControls.RowCount = 13;
			this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlControls.Size = new System.Drawing.Size(481, 397);
			this.tlControls.TabIndex = 13;
			// 
			// lblSelectServo
			// 
			this.lblSelectServo._AutoAdjustFontSize = false;
			this.lblSelectServo._LineSkip_em = 0.1F;
			this.lblSelectServo.AutoSize = true;
			this.tlControls.SetColumnSpan(this.lblSelectServo, 3);
			this.lblSelectServo.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold);
			this.lblSelectServo.Location = new System.Drawing.Point(3, 3);
			this.lblSelectServo.MaximumSize = new System.Drawing.Size(475, 0);
			this.lblSelectServo.Name = "lblSelectServo";
			this.lblSelectServo.Size = new System.Drawing.Size(135, 14);
			this.lblSelectServo.TabIndex = 6;
			this.lblSelectServo.TabStop = false;
			this.lblSelectServo.Text = "lblSelectServo";
			this.lblSelectServo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// cmbSelectServo
			// 
			this.cmbSelectServo._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.AutoExpandTransparentEditBoxHeight;
			this.cmbSelectServo._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
			this.cmbSelectServo._ShowText = PopupDialogLib.ShowMode.Automatic;
			this.tlControls.SetColumnSpan(this.cmbSelectServo, 3);
			this.cmbSelectServo.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
			this.cmbSelectServo.Location = new System.Drawing.Point(3, 23);
			this.cmbSelectServo.MaximumSize = new System.Drawing.Size(1000, 36);
			this.cmbSelectServo.MinimumSize = new System.Drawing.Size(475, 0);
			this.cmbSelectServo.Name = "cmbSelectServo";
			this.cmbSelectServo.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
			this.cmbSelectServo.SelectedIndex = -1;
			this.cmbSelectServo.SelectedItem = null;
			this.cmbSelectServo.Size = new System.Drawing.Size(475, 36);
			this.cmbSelectServo.TabIndex = 5;
			this.cmbSelectServo.Text = "cmbSelectServo";
			this.cmbSelectServo.SelectedIndexChanged += new System.EventHandler(this.Event_cmbSelectServo_SelectedIndexChanged);
			// 
			// lblDescription
			// 
			this.lblDescription._AutoAdjustFontSize = false;
			this.lblDescription._LineSkip_em = 0.1F;
			this.lblDescription._UseEqualVerticalSpacing = true;
			this.lblDescription.AutoSize = true;
			this.tlControls.SetColumnSpan(this.lblDescription, 3);
			this.lblDescription.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F);
			this.lblDescription.Location = new System.Drawing.Point(3, 65);
			this.lblDescription.MaximumSize = new System.Drawing.Size(475, 0);
			this.lblDescription.MinimumSize = new System.Drawing.Size(475, 50);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.lblDescription.Size = new System.Drawing.Size(475, 50);
			this.lblDescription.TabIndex = 12;
			this.lblDescription.TabStop = false;
			this.lblDescription.Text = "lblDescription";
			this.lblDescription.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// lblSetpointValue
			// 
			this.lblSetpointValue._AutoAdjustFontSize = false;
			this.lblSetpointValue._LineSkip_em = 0.1F;
			this.lblSetpointValue.AutoSize = true;
			this.tlControls.SetColumnSpan(this.lblSetpointValue, 3);
			this.lblSetpointValue.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold);
			this.lblSetpointValue.Location = new System.Drawing.Point(3, 141);
			this.lblSetpointValue.MaximumSize = new System.Drawing.Size(475, 0);
			this.lblSetpointValue.Name = "lblSetpointValue";
			this.lblSetpointValue.Size = new System.Drawing.Size(153, 18);
			this.lblSetpointValue.TabIndex = 8;
			this.lblSetpointValue.TabStop = false;
			this.lblSetpointValue.Text = "lblSetpointValue";
			this.lblSetpointValue.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// sldSetpointValue
			// 
			this.sldSetpointValue._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
			this.sldSetpointValue._Selected = false;
			this.sldSetpointValue._ShowBounds = PopupDialogLib.ShowMode.Manual;
			this.sldSetpointValue._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.sldSetpointValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.tlControls.SetColumnSpan(this.sldSetpointValue, 3);
			this.sldSetpointValue.ExternalIncrement = 1;
			this.sldSetpointValue.ExternalMax = 100;
			this.sldSetpointValue.ExternalMin = 0;
			this.sldSetpointValue.ExternalPrecision = 1;
			this.sldSetpointValue.ExternalValue = 0;
			this.sldSetpointValue.FixedPoint = 0;
			this.sldSetpointValue.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold);
			this.sldSetpointValue.Increment = 1;
			this.sldSetpointValue.Location = new System.Drawing.Point(3, 165);
			this.sldSetpointValue.Maximum = 100;
			this.sldSetpointValue.Minimum = 0;
			this.sldSetpointValue.MinimumSize = new System.Drawing.Size(475, 0);
			this.sldSetpointValue.Name = "sldSetpointValue";
			this.sldSetpointValue.Precision = 1;
			this.sldSetpointValue.Size = new System.Drawing.Size(475, 36);
			this.sldSetpointValue.TabIndex = 7;
			this.sldSetpointValue.Value = 0;
			// 
			// btnFindHome
			// 
			this.btnFindHome._Behavior = PopupDialogLib.ButtonBehavior.Pulse_Down_With_Auto_Release;
			this.btnFindHome._UnpressedText = "btnFindHome";
			this.btnFindHome.AutoSize = true;
			this.btnFindHome.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold);
			this.btnFindHome.Location = new System.Drawing.Point(3, 227);
			this.btnFindHome.MaximumSize = new System.Drawing.Size(450, 47);
			this.btnFindHome.MinimumSize = new System.Drawing.Size(213, 47);
			this.btnFindHome.Name = "btnFindHome";
			this.btnFindHome.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.btnFindHome.Size = new System.Drawing.Size(213, 47);
			this.btnFindHome.TabIndex = 9;
			this.btnFindHome.Click += new System.EventHandler(this.Event_btnFindHome_Click);
			// 
			// btnFindRange
			// 
			this.btnFindRange._Behavior = PopupDialogLib.ButtonBehavior.Pulse_Down_With_Auto_Release;
			this.btnFindRange._UnpressedText = "btnFindRange";
			this.btnFindRange.AutoSize = true;
			this.btnFindRange.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold);
			this.btnFindRange.Location = new System.Drawing.Point(242, 227);
			this.btnFindRange.MaximumSize = new System.Drawing.Size(450, 47);
			this.btnFindRange.MinimumSize = new System.Drawing.Size(213, 47);
			this.btnFindRange.Name = "btnFindRange";
			this.btnFindRange.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.btnFindRange.Size = new System.Drawing.Size(213, 47);
			this.btnFindRange.TabIndex = 10;
			this.btnFindRange.Click += new System.EventHandler(this.Event_btnFindRange_Click);
			// 
			// lblRangeCycles
			// 
			this.lblRangeCycles._AutoAdjustFontSize = true;
			this.lblRangeCycles._LineSkip_em = 0.1F;
			this.lblRangeCycles._ShowBorderOutline = PopupDialogLib.ShowMode.Automatic;
			this.lblRangeCycles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblRangeCycles.AutoSize = true;
			this.lblRangeCycles.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold);
			this.lblRangeCycles.Location = new System.Drawing.Point(73, 277);
			this.lblRangeCycles.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.lblRangeCycles.MaximumSize = new System.Drawing.Size(350, 47);
			this.lblRangeCycles.MinimumSize = new System.Drawing.Size(0, 47);
			this.lblRangeCycles.Name = "lblRangeCycles";
			this.lblRangeCycles.Size = new System.Drawing.Size(146, 47);
			this.lblRangeCycles.TabIndex = 8;
			this.lblRangeCycles.TabStop = false;
			this.lblRangeCycles.Text = "lblRangeCycles";
			this.lblRangeCycles.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numRangeCycles
			// 
			this.numRangeCycles._AllowKeypad = true;
			this.numRangeCycles._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Clamp;
			this.numRangeCycles._DesignShowValidatedNumberEntry = false;
			this.numRangeCycles._FastStep = ((long)(1));
			this.numRangeCycles._NumberOfDecimals = ((uint)(0u));
			this.numRangeCycles._NumberStyle = Misc.GUI.BasicNumberStyle.Integer;
			this.numRangeCycles._SlowStep = ((long)(1));
			this.numRangeCycles.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.numRangeCycles.Cursor = System.Windows.Forms.Cursors.Hand;
			this.numRangeCycles.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold);
			this.numRangeCycles.Location = new System.Drawing.Point(239, 277);
			this.numRangeCycles.Margin = new System.Windows.Forms.Padding(0);
			this.numRangeCycles.MaxValue = ((long)(999));
			this.numRangeCycles.MinValue = ((long)(1));
			this.numRangeCycles.Name = "numRangeCycles";
			this.numRangeCycles.Size = new System.Drawing.Size(213, 47);
			this.numRangeCycles.TabIndex = 4;
			this.numRangeCycles.Value = ((long)(1));
			// 
			// btnDriveReverse
			// 
			this.btnDriveReverse._Behavior = PopupDialogLib.ButtonBehavior.MomentaryContactAction;
			this.btnDriveReverse._UnpressedText = "btnDriveReverse";
			this.btnDriveReverse.AutoSize = true;
			this.btnDriveReverse.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold);
			this.btnDriveReverse.Location = new System.Drawing.Point(3, 347);
			this.btnDriveReverse.MaximumSize = new System.Drawing.Size(450, 47);
			this.btnDriveReverse.MinimumSize = new System.Drawing.Size(213, 47);
			this.btnDriveReverse.Name = "btnDriveReverse";
			this.btnDriveReverse.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.btnDriveReverse.Size = new System.Drawing.Size(213, 47);
			this.btnDriveReverse.TabIndex = 14;
			this.btnDriveReverse.Click += new System.EventHandler(this.Event_btnDriveReverse_Click);
			// 
			// btnDriveForward
			// 
			this.btnDriveForward._Behavior = PopupDialogLib.ButtonBehavior.MomentaryContactAction;
			this.btnDriveForward._UnpressedText = "btnDriveForward";
			this.btnDriveForward.AutoSize = true;
			this.btnDriveForward.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold);
			this.btnDriveForward.Location = new System.Drawing.Point(242, 347);
			this.btnDriveForward.MaximumSize = new System.Drawing.Size(450, 47);
			this.btnDriveForward.MinimumSize = new System.Drawing.Size(213, 47);
			this.btnDriveForward.Name = "btnDriveForward";
			this.btnDriveForward.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.btnDriveForward.Size = new System.Drawing.Size(213, 47);
			this.btnDriveForward.TabIndex = 11;
			this.btnDriveForward.Click += new System.EventHandler(this.Event_btnDriveForward_Click);
			// 
			// ucControlButtons
			// 
			this.ucControlButtons._ButtonGap = 10;
			this.ucControlButtons._ButtonSize = 85;
			this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)((((((PopupDialogLib.ControlButtons.OK | PopupDialogLib.ControlButtons.Cancel) 
            | PopupDialogLib.ControlButtons.Help) 
            | PopupDialogLib.ControlButtons.Undo) 
            | PopupDialogLib.ControlButtons.Accept)
            | PopupDialogLib.ControlButtons.Close)));
			this.ucControlButtons._ShowButtons = ((PopupDialogLib.ControlButtons)(((PopupDialogLib.ControlButtons.OK | PopupDialogLib.ControlButtons.Cancel)
            | PopupDialogLib.ControlButtons.Undo)));
			this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ucControlButtons.AutoSize = true;
			this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
			this.ucControlButtons.Location = new System.Drawing.Point(929, 780);
			this.ucControlButtons.Margin = new System.Windows.Forms.Padding(10, 12, 12, 12);
			this.ucControlButtons.Name = "ucControlButtons";
			this.ucControlButtons.Size = new System.Drawing.Size(294, 88);
			this.ucControlButtons.TabIndex = 14;
			this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
			// 
			// lblTitle
			// 
			this.lblTitle._AutoAdjustFontSize = false;
			this.lblTitle._LineSkip_em = 0.1F;
			this.lblTitle._ShowBorderOutline = PopupDialogLib.ShowMode.Automatic;
			this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold);
			this.lblTitle.Location = new System.Drawing.Point(12, 12);
			this.lblTitle.Margin = new System.Windows.Forms.Padding(12, 12, 15, 0);
			this.lblTitle.MaximumSize = new System.Drawing.Size(1250, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Padding = new System.Windows.Forms.Padding(12, 8, 15, 8);
			this.lblTitle.Size = new System.Drawing.Size(1208, 42);
			this.lblTitle.TabIndex = 15;
			this.lblTitle.TabStop = false;
			this.lblTitle.Text = "lblTitle";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblServoStatus1
			// 
			this.lblServoStatus1._AutoAdjustFontSize = true;
			this.lblServoStatus1._LineSkip_em = 0.2F;
			this.lblServoStatus1._ShowBorderOutline = PopupDialogLib.ShowMode.Automatic;
			this.lblServoStatus1._UseEqualVerticalSpacing = true;
			this.lblServoStatus1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.lblServoStatus1.Font = new System.Drawing.Font("Arial Unicode MS", 30F, System.Drawing.FontStyle.Bold);
			this.lblServoStatus1.Location = new System.Drawing.Point(28, 678);
			this.lblServoStatus1.Margin = new System.Windows.Forms.Padding(28, 6, 3, 0);
			this.lblServoStatus1.Name = "lblServoStatus1";
			this.lblServoStatus1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.lblServoStatus1.Size = new System.Drawing.Size(1180, 40);
			this.lblServoStatus1.TabIndex = 16;
			this.lblServoStatus1.TabStop = false;
			this.lblServoStatus1.Text = "lblServoStatus1";
			this.lblServoStatus1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblServoStatus2
			// 
			this.lblServoStatus2._AutoAdjustFontSize = true;
			this.lblServoStatus2._LineSkip_em = 0.2F;
			this.lblServoStatus2._ShowBorderOutline = PopupDialogLib.ShowMode.Automatic;
			this.lblServoStatus2._UseEqualVerticalSpacing = true;
			this.lblServoStatus2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.lblServoStatus2.Font = new System.Drawing.Font("Arial Unicode MS", 30F, System.Drawing.FontStyle.Bold);
			this.lblServoStatus2.Location = new System.Drawing.Point(28, 724);
			this.lblServoStatus2.Margin = new System.Windows.Forms.Padding(28, 6, 3, 0);
			this.lblServoStatus2.Name = "lblServoStatus2";
			this.lblServoStatus2.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.lblServoStatus2.Size = new System.Drawing.Size(1180, 40);
			this.lblServoStatus2.TabIndex = 17;
			this.lblServoStatus2.TabStop = false;
			this.lblServoStatus2.Text = "lblServoStatus2";
			this.lblServoStatus2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblServoStatus3
			// 
			this.lblServoStatus3._AutoAdjustFontSize = true;
			this.lblServoStatus3._LineSkip_em = 0.2F;
			this.lblServoStatus3._ShowBorderOutline = PopupDialogLib.ShowMode.Automatic;
			this.lblServoStatus3._UseEqualVerticalSpacing = true;
			this.lblServoStatus3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.lblServoStatus3.Font = new System.Drawing.Font("Arial Unicode MS", 30F, System.Drawing.FontStyle.Bold);
			this.lblServoStatus3.Location = new System.Drawing.Point(28, 770);
			this.lblServoStatus3.Margin = new System.Windows.Forms.Padding(28, 6, 0, 0);
			this.lblServoStatus3.Name = "lblServoStatus3";
			this.lblServoStatus3.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.lblServoStatus3.Size = new System.Drawing.Size(891, 40);
			this.lblServoStatus3.TabIndex = 18;
			this.lblServoStatus3.TabStop = false;
			this.lblServoStatus3.Text = "lblServoStatus3";
			this.lblServoStatus3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblServoStatus4
			// 
			this.lblServoStatus4._AutoAdjustFontSize = true;
			this.lblServoStatus4._LineSkip_em = 0.2F;
			this.lblServoStatus4._ShowBorderOutline = PopupDialogLib.ShowMode.Automatic;
			this.lblServoStatus4._UseEqualVerticalSpacing = true;
			this.lblServoStatus4.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.lblServoStatus4.Font = new System.Drawing.Font("Arial Unicode MS", 30F, System.Drawing.FontStyle.Bold);
			this.lblServoStatus4.Location = new System.Drawing.Point(28, 816);
			this.lblServoStatus4.Margin = new System.Windows.Forms.Padding(28, 6, 3, 24);
			this.lblServoStatus4.Name = "lblServoStatus4";
			this.lblServoStatus4.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.lblServoStatus4.Size = new System.Drawing.Size(893, 40);
			this.lblServoStatus4.TabIndex = 19;
			this.lblServoStatus4.TabStop = false;
			this.lblServoStatus4.Text = "lblServoStatus4";
			this.lblServoStatus4.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// lblSubTitle
			// 
			this.lblSubTitle._AutoAdjustFontSize = false;
			this.lblSubTitle._LineSkip_em = 0.1F;
			this.lblSubTitle._ShowBorderOutline = PopupDialogLib.ShowMode.Automatic;
			this.lblSubTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
			this.lblSubTitle.Location = new System.Drawing.Point(12, 53);
			this.lblSubTitle.Margin = new System.Windows.Forms.Padding(12, 0, 15, 0);
			this.lblSubTitle.MaximumSize = new System.Drawing.Size(1250, 0);
			this.lblSubTitle.Name = "lblSubTitle";
			this.lblSubTitle.Padding = new System.Windows.Forms.Padding(12, 10, 15, 7);
			this.lblSubTitle.Size = new System.Drawing.Size(1208, 37);
			this.lblSubTitle.TabIndex = 20;
			this.lblSubTitle.TabStop = false;
			this.lblSubTitle.Text = "lblSubTitle";
			this.lblSubTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// FormAdjustServoSetpoints
			// 
			this.ClientSize = new System.Drawing.Size(1235, 880);
			this.Controls.Add(this.lblSubTitle);
			this.Controls.Add(this.lblServoStatus4);
			this.Controls.Add(this.lblServoStatus3);
			this.Controls.Add(this.lblServoStatus2);
			this.Controls.Add(this.lblServoStatus1);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.ucControlButtons);
			this.Controls.Add(this.groupBox);
			this.Controls.Add(this.lblServoStatus0);
			this.Controls.Add(this.lblCameraRes);
			this.Controls.Add(this.picPart);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
			this.Name = "FormAdjustServoSetpoints";
			this.Text = "FormAdjustServoSetpoints";
			((System.ComponentModel.ISupportInitialize)(this.picPart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCameraRes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblServoStatus0)).EndInit();
			this.groupBox.ResumeLayout(false);
			this.groupBox.PerformLayout();
			this.tlControls.ResumeLayout(false);
			this.tlControls.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblSelectServo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDescription)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblSetpointValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnFindHome)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnFindRange)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblRangeCycles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numRangeCycles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDriveReverse)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDriveForward)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblServoStatus1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblServoStatus2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblServoStatus3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblServoStatus4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblSubTitle)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

    #endregion
	}
}
