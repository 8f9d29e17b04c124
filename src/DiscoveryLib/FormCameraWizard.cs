/*
 * Runs a multi-step wizard that edits one sensor's camera entry in the shared discovery
 * configuration: its name, the discovered camera it is bound to, an optional focus (stepper)
 * device, and the image geometry and exposure. The constructor refreshes the entry from the
 * matching discovered device, snapshots it into m_SaveConfig, registers the steps and opens the
 * name step. Every move between steps closes the current step before opening the next. Each Close
 * method writes its panel back into m_CameraConfig, and each Open method fills the panel from it.
 * Cancel copies the snapshot back, and OK commits the current step and moves the old and new
 * camera addresses between the unassigned-device lists. Geometry boxes are clamped and stepped to
 * the camera's limits when Enter is pressed or focus leaves them.
 */
using System;
using GUIElementsLib;
using Misc.Exceptions;
using Misc.Intellispec;
using PopupDialogLib;
using PopupDialogLib.PCommonControls;
using Misc.GUI;

namespace DiscoveryLib
{
   #region class FormCameraWizard 
   public partial class FormCameraWizard : ResizableWizardBase
   {
      /// <summary>
      /// Lookup table from the "@…" keys used throughout the form to default strings from the
      /// localization string table. SetText fills it, and it is read only through GetText.
      /// </summary>
      readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();

      /// <summary>
      /// Step numbers that OpenStep and CloseStep compare against CurrentStep. They must follow the
      /// order of the AddStep calls in the constructor. Without a gateway the steps are name 0,
      /// camera 1, parameters 2 and finish 3.
      /// </summary>
      int SelectCameraDeviceStep = 1;
      /// <summary>
      /// Stays -1 when the camera has no gateway, so no wizard step number matches it and the focus
      /// step's Open and Close are not reached.
      /// </summary>
      int SelectFocusDeviceStep = -1;  // set in constructor, might be modified
      int CameraParametersStep = 2;    // set in constructor, might be modified
      /// <summary>
      /// Left at the int default of 0, which makes the name step the first step, matching the first
      /// AddStep call.
      /// </summary>
      int CameraNameStep;
      int FinishStep = 3;              // set in constructor, might be modified

      /// <summary>
      /// Position of the edited sensor in DiscoveryConfiguration. It is used to find
      /// m_CameraConfig, to exclude this sensor's own assignment when filtering devices, and to
      /// reach its dual-snap neighbours at Sensor - 1 and Sensor + 1.
      /// </summary>
      int m_LaneNumber;
      int m_InspectNumber;
      int m_SensorNumber;

      /// <summary>
      /// Read by OnCancel to decide whether to ask before discarding. It is set false once the
      /// steps are built.
      /// </summary>
      bool m_ConfigurationIsModified;
      /// <summary>
      /// True when the edited sensor's type is MuxedMonoCamerasSBS. In that case both flip check
      /// boxes are enabled, and the press handlers make the second one visible.
      /// </summary>
      bool isMuxMonoSBSConfig = false;

      /// <summary>
      /// Highest step number. OnNext does nothing once CurrentStep equals it.
      /// </summary>
      int m_LastStepNumber;

      /// <summary>
      /// The eight designer buttons of the camera step in slot order 0 to 7. Slot i stands for
      /// DiscoveredDevices.Devices[m_CameraDeviceIndex[i]] for every i below m_CameraDeviceCount;
      /// entries past that count are stale.
      /// </summary>
      PTransDevice[] m_pTransDeviceCameraDevice;
      int[] m_CameraDeviceIndex;
      /// <summary>
      /// Number of slots filled by the last OpenSelectCameraDeviceStep. It is capped at 8, so
      /// further eligible cameras are not offered.
      /// </summary>
      int m_CameraDeviceCount;

      /// <summary>
      /// Same slot arrangement as the camera arrays, but for stepper controllers offered as focus
      /// devices and matched against Gateway_MACAddress.
      /// </summary>
      PTransDevice[] m_pTransDeviceFocus;
      int[] m_FocusDeviceIndex;
      int m_FocusDeviceCount;

      SensorDiscoveryConfiguration m_CameraConfig;         // pointer to the camera config we're working with
      /// <summary>
      /// Holds only the fields copied by SaveCameraConfiguration. Width and height minimums,
      /// increments and offset maxima are not among them.
      /// </summary>
      SensorDiscoveryConfiguration m_SaveConfig;           // used for restore on cancel

      #region  // initialize

      #region constructors

      /// <summary>
      /// Parameterless constructor used by the forms designer. It only builds the controls and
      /// leaves the configuration, device arrays and steps unset, so the wizard works only through
      /// the (Lane, Inspect, Sensor) constructor.
      /// </summary>
      [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
      public FormCameraWizard()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Binds the wizard to one sensor entry and prepares all steps. Order matters here.
      /// m_CameraConfig must be set before SetText, because ReSetText puts the camera name in the
      /// wizard title. The snapshot is taken after the discovery refresh, so a cancel keeps the
      /// refreshed sensor size.
      /// </summary>
      public FormCameraWizard( int Lane, int Inspect, int Sensor )
         : base( ResizableWizardBase.DisplayMode.TransAndroid )
      {
         m_LaneNumber = Lane;
         m_InspectNumber = Inspect;
         m_SensorNumber = Sensor;

         InitializeComponent();

         // Leaves every key of the on-screen keyboard enabled but hides the carriage-return key,
         // since the camera name box is a single line.
         keyboardControl2._DisabledCharacters = "";
         keyboardControl2._HiddenCharacters = "\r";

         // The wizard edits this entry in place throughout and relies on m_SaveConfig to undo the
         // edits on cancel.
         m_CameraConfig = DiscoveryConfiguration.LaneConfiguration[Lane].InspectionModuleConfiguration[Inspect].SensorConfiguration[Sensor];
         // Scans every discovered device for a camera whose MAC matches the configured one. On a
         // match it refreshes the sensor size, and, when the device reported camera data, the
         // field-of-view minimums, increments, offset limits and model name. With no match these
         // values keep what the configuration already held.
         for ( int i = 0; i < DiscoveredDevices.Count ; ++i )
         {
            if ( IsCamera( DiscoveredDevices.Devices[i].DeviceType ) )
            {
               if ( DiscoveredDevices.Devices[i].MACAddress.Compare( m_CameraConfig.MACAddress ) )
               {
                  m_CameraConfig.SensorWidth = DiscoveredDevices.Devices[i].SensorWidth;
                  m_CameraConfig.SensorHeight = DiscoveredDevices.Devices[i].SensorHeight;
                  if ( DiscoveredDevices.Devices[i].CameraData_.HasValue )
                  {
                     m_CameraConfig.WidthMin = DiscoveredDevices.Devices[i].CameraData_.Value.FOVWidthMin;
                     m_CameraConfig.HeightMin = DiscoveredDevices.Devices[i].CameraData_.Value.FOVHeightMin;
                     m_CameraConfig.WidthInc = DiscoveredDevices.Devices[i].CameraData_.Value.FOVWidthInc;
                     m_CameraConfig.HeightInc = DiscoveredDevices.Devices[i].CameraData_.Value.FOVHeightInc;
                     m_CameraConfig.CameraXOffsetMax = DiscoveredDevices.Devices[i].CameraData_.Value.XOffsetMax;
                     m_CameraConfig.CameraYOffsetMax = DiscoveredDevices.Devices[i].CameraData_.Value.YOffsetMax;
                     m_CameraConfig.CameraXOffsetInc = DiscoveredDevices.Devices[i].CameraData_.Value.XOffsetInc;
                     m_CameraConfig.CameraYOffsetInc = DiscoveredDevices.Devices[i].CameraData_.Value.YOffsetInc;
                     m_CameraConfig.CameraModel = DiscoveredDevices.Devices[i].CameraData_.Value.DeviceModelName;
                  }
               }
            }
         }

         // Determine if we are working with muxed mono cameras in SBS configuration.
         if (m_CameraConfig.SensorType == DeviceTypes.MuxedMonoCamerasSBS)
         {
           // Marks a muxed mono side-by-side pair. The flag enables both flip boxes and shows the
           // second one once a camera is pressed.
           isMuxMonoSBSConfig = true;
         }
         else
         {
           isMuxMonoSBSConfig = false;
         }

         // Moves the keyboard to x = 10. DoLayout re-centres it horizontally after the form loads.
         keyboardControl2.Location = new System.Drawing.Point(10, 200);

         SetText();

         // initialize indiviudal steps
         InitCameraNameStep();
         // The Init methods build the slot arrays and wire the keypad and keyboard. They must run
         // before any Open method, because the device steps index the arrays created here.
         InitSelectCameraDeviceStep();
         InitSelectFocusDeviceStep();
         InitCameraParametersStep();
         InitFinishStep();

         // save the configuration
         m_SaveConfig = new SensorDiscoveryConfiguration();
         // The snapshot is taken before any step opens, so auto-selections that later steps make
         // on opening are also undone by a cancel.
         SaveCameraConfiguration();

         // set up the screens and button layout
         SetFunctionalArea( GetText( "@Discovery" ) );

         // Add name, device, and parameter steps on a per-device basis, as appropriate.
         // Each device (for now just a camera) has a name and a parameter screen.
         AddStep( panelCameraName, GetText( "@Camera Name" ) );
         // AddStep order defines the step numbers: name 0, camera 1, then focus 2 only when a
         // gateway is used, then parameters and finish.
         AddStep( panelSelectCameraDevice, GetText( "@Camera" ) );

         // With a gateway the focus step is inserted at 2 and the later steps shift by one; for
         // example, finish moves from 3 to 4. Without one, the focus panel is hidden and its step
         // number stays -1.
         if ( m_CameraConfig.UseGateway )
         {
            SelectFocusDeviceStep = 2;
            CameraParametersStep = 3;
            FinishStep = 4;
            AddStep( panelSelectFocusDevice, GetText( "@Focus Device" ) );
         }
         else
         {
            panelSelectFocusDevice.Visible = false;
         }

         AddStep( panelCameraParameters, GetText( "@Parameters [CAMERA]" ) );
         AddStep( panelFinish, GetText( "@Finished" ) );

         // Assigned after the gateway branch so it picks up the shifted FinishStep.
         m_LastStepNumber = FinishStep;
         m_ConfigurationIsModified = false;

         OpenCameraNameStep();  // the constructor doesn't get called to open the first step automatically
         CurrentStep = CameraNameStep;

         // When the Is6i theme flag is set, the help boxes of the name, camera, parameter and
         // finish steps get the theme's blue text colour. The focus step's help box keeps its own
         // colour.
         if (ThemesHelper.Is6i)
            {
            //ispell6 vs android6 reskin need to change the 
            //helpbox colors for better readability.
            helpBoxCameraName1.ForeColor = ThemesHelper.PelbezoBlueText;
            helpBoxSelectCameraDevice1.ForeColor = ThemesHelper.PelbezoBlueText;
            helpBoxParameters1.ForeColor = ThemesHelper.PelbezoBlueText;
            helpBoxFinish1.ForeColor = ThemesHelper.PelbezoBlueText;
            }
         
      }

      protected override void OnLoad( EventArgs e )
      {
         base.OnLoad( e );
         // Layout waits for load rather than the constructor, so the keyboard's parent panel has
         // its final width when it is measured.
         DoLayout();
      }

      /// <summary>
      /// Centres the on-screen keyboard in its parent panel when it would run past the right edge.
      /// If its needed width exceeds the panel, the side padding is trimmed, and the keyboard is
      /// pinned to x = 0 if it still does not fit. Otherwise it is placed at half the spare width.
      /// Example: a needed width of 954 in a 1043-wide panel at Left 200 overruns (1154 &gt; 1043),
      /// the excess is -89, and Left becomes 44.
      /// </summary>
      void DoLayout()
      {
          // Want to center the keyboard control within the parent 
          // area, extending in both directions as necessary.
          PopupDialogLib.KeyboardControlV2 kc = keyboardControl2;
          int fullWidth = kc._NeedsSize.Width;
          int parentWidth = kc.Parent.Width;

          // A keyboard that already fits where it stands is left untouched.
          if (kc.Left + fullWidth > kc.Parent.Width)
          {
              // Extend to the left and right so that it is centered
              // within the parent area.
              int amtToExtend = fullWidth - kc.Parent.Width;
              int xPos;
              if (amtToExtend > 0)
              {
                  // Padding left on each side after absorbing the excess, floored at 0. For
                  // example, padding of 20 + 20 with an excess of 57 gives (40 - 57) / 2 = -8,
                  // which is clamped to 0.
                  int addPaddingPerSide = (kc.Padding.Left + kc.Padding.Right - amtToExtend) / 2;
                  if (addPaddingPerSide < 0)
                  {
                      addPaddingPerSide = 0;
                  }

                  kc.Padding = new System.Windows.Forms.Padding(addPaddingPerSide, kc.Padding.Top, addPaddingPerSide, kc.Padding.Bottom);
                  // Need to recompute amount to extend after adjusting padding
                  amtToExtend = kc._NeedsSize.Width - kc.Parent.Width;

                  // Still too wide after trimming: pin to the left edge. Otherwise centre in the
                  // space that padding removal freed.
                  if (amtToExtend >= 0)
                  {
                      xPos = 0;
                  }
                  else
                  {
                      xPos = -amtToExtend / 2;
                  }
              }
              else
              {
                  // Adjust the xPos.
                  xPos = -amtToExtend / 2;
              }

              // Apply the new values.
              kc.Left = xPos;
          }

      }

      /// <summary>
      /// Rebuilds the key-to-string table from scratch and then reapplies every text. Several keys
      /// map to a context variant of the same word (image resolution, unit, horizontal flip,
      /// camera) rather than the default entry.
      /// </summary>
      void SetText()
      {
         m_text.Clear();
         m_text.Add( "@Camera Configuration", Selmerix.Localization.Str.Camera_Configuration.Dflt );
         m_text.Add( "@Camera", Selmerix.Localization.Str.Camera.Dflt );
         m_text.Add( "@Camera Name", Selmerix.Localization.Str.Camera_Name.Dflt );
         m_text.Add( "@Camera Wizard", Selmerix.Localization.Str.Camera_Wizard.Dflt );
         m_text.Add( "@Camera X Offset", Selmerix.Localization.Str.Camera_X_Offset.Dflt );
         m_text.Add( "@Camera Y Offset", Selmerix.Localization.Str.Camera_Y_Offset.Dflt );
         m_text.Add( "@Select the device to use as this camera's focus device.",Selmerix.Localization.Str.Select_the_device_to_use_as_this_camera_s_focus_device_.Dflt );
         m_text.Add( "@To change a value, first click the value then use the key pad. Values that are grayed out can't be changed.", Selmerix.Localization.Str.To_change_a_value_first_click_the_value_then_use_the_key_pad_Values_that_are_grayed_out_can_t_be_changed_.Dflt );
         m_text.Add( "@Select the device to use as this camera.",Selmerix.Localization.Str.Select_the_device_to_use_as_this_camera_.Dflt );
         m_text.Add( "@Depth", Selmerix.Localization.Str.Depth.ImageResolution );
         m_text.Add( "@Discovery", Selmerix.Localization.Str.Discovery.Dflt );
         m_text.Add( "@Rename the camera.",Selmerix.Localization.Str.Rename_the_camera_.Dflt );
         m_text.Add( "@Exposure Time", Selmerix.Localization.Str.Exposure_Time.Dflt );
         m_text.Add( "@Finished", Selmerix.Localization.Str.Finished.Dflt );
         m_text.Add( "@Focus Device", Selmerix.Localization.Str.Focus_Device.Dflt );
         m_text.Add( "@Image Flip", Selmerix.Localization.Str.Image_Flip.Horizontal );
         m_text.Add("@Image Flip Camera 2", Selmerix.Localization.Str.Image_Flip_Camera_2.Horizontal);
         m_text.Add( "@Height", Selmerix.Localization.Str.Height.ImageResolution );
         m_text.Add( "@Parameters [CAMERA]", Selmerix.Localization.Str.Parameters.Camera );
         m_text.Add( "@Width", Selmerix.Localization.Str.Width.ImageResolution );
         m_text.Add( "@pixels", Selmerix.Localization.Str.pixels.Unit );
         m_text.Add( "@bits per pixel", Selmerix.Localization.Str.bits_per_pixel.Dflt );
         m_text.Add( "@µs", Selmerix.Localization.Str.us.Dflt );
         ReSetText();
      }

      /// <summary>
      /// Pushes the table's strings onto the title, help boxes, labels and unit labels. The title
      /// is "Camera Configuration (name)" built from the current camera name, the same form
      /// CloseCameraNameStep uses after a rename.
      /// </summary>
      void ReSetText()
      {
         SetWizardName( GetText( "@Camera Configuration" ) + Selmerix.Localization.TextHelper.Space + Selmerix.Localization.TextHelper.SurroundWith_Parens( m_CameraConfig.Name ) );
         this.Text = GetText( "@Camera Wizard" );
         helpBoxCameraName1.Text = GetText( "@Rename the camera." );
         helpBoxParameters1.Text = GetText( "@To change a value, first click the value then use the key pad. Values that are grayed out can't be changed." );
         lblExposureTime.Text = GetText( "@Exposure Time" );
         chkImageFlip.Text = GetText( "@Image Flip" );
		   chkImageFlip2.Text = GetText( "@Image Flip Camera 2" );
         lblSensorWidth.Text = GetText( "@Sensor Width" );
         lblSensorHeight.Text = GetText( "@Sensor Height" );
         lblWidth.Text = GetText( "@Width" );
         lblHeight.Text = GetText( "@Height" );
         lblXOffset.Text = GetText( "@Camera X Offset" );
         lblYOffset.Text = GetText( "@Camera Y Offset" );
         lblDepth.Text = GetText( "@Depth" );

         helpBoxFinish1.Text = GetText( "@Finished" );
         lblFinished.Text = GetText( "@Finished" );

         lblSensorWidthUnits.Text = GetText( "@pixels" );
         lblSensorHeightUnits.Text = GetText( "@pixels" );
         lblWidthUnits.Text = GetText( "@pixels" );
         lblHeightUnits.Text = GetText( "@pixels" );
         lblXOffsetUnits.Text = GetText( "@pixels" );
         lblYOffsetUnits.Text = GetText( "@pixels" );
         lblDepthUnits.Text = GetText( "@bits per pixel" );
         lblExposureTimeUnits.Text = GetText( "@µs" );
      }

      /// <summary>
      /// Every lookup in the form goes through here to m_text. The args are passed on for keys that
      /// carry format placeholders.
      /// </summary>
      string GetText( string sKeyFormat, params Selmerix.Localization.ArgBase[] args )
      {
         return m_text.GetText( sKeyFormat, args );
      }

      /// <summary>
      /// Raised whenever the name, camera or focus step closes, including when OK closes one of
      /// those steps, so a listener can refresh its view of the configuration.
      /// </summary>
      public event EventHandler UpdateTree;

      #endregion

      #region OnOk/OnCancel
      /// <summary>
      /// With modifications pending, the user is asked first. Only Yes or OK restores the snapshot
      /// and closes; any other answer keeps the wizard open with its edits intact. Without
      /// modifications it restores and closes at once, so auto-selections made when steps opened
      /// are undone as well.
      /// </summary>
      protected override void OnCancel( object sender, EventArgs e )
      {
         if ( m_ConfigurationIsModified )
         {
            System.Windows.Forms.DialogResult res = PMessageBox.DiscardChanges();
            if ( res == System.Windows.Forms.DialogResult.Yes || res == System.Windows.Forms.DialogResult.OK )
            {
               RestoreCameraConfiguration();
               base.OnCancel( sender, e );
            }
            else
            {
               // Do nothing.
            }
         }
         else
         {
            RestoreCameraConfiguration();
            base.OnCancel( sender, e );
         }
      }

      /// <summary>
      /// Closes the current step first, so edits still on the visible panel are committed before
      /// the address bookkeeping runs.
      /// </summary>
      protected override void OnOK( object sender, EventArgs e )
      {
         CloseStep( CurrentStep );

         // Runs only when the bound camera address differs from the one at the start. The old
         // address is returned to the unassigned list and the new one is taken off it. An
         // unchanged address leaves both lists alone.
         if ( !m_CameraConfig.MACAddress.Compare( m_SaveConfig.MACAddress ) )
         {
            DiscoveryConfiguration.AddUnassignedDevice( m_SaveConfig.MACAddress );
            DiscoveryConfiguration.RemoveUnassignedDevice( m_CameraConfig.MACAddress );
         }

         base.OnOK( sender, e );
      }
      #endregion

      #endregion

      #region // Functions to manage wizard step events and transitions between screens

      /// <summary>
      /// Advances one step unless already on the last. The current step is closed, committing its
      /// values, before the next opens, and CurrentStep is updated afterwards.
      /// </summary>
      protected override void OnNext()
      {
         if ( CurrentStep != m_LastStepNumber )
         {
            CloseStep( CurrentStep );
            OpenStep( CurrentStep + 1 );
            CurrentStep = CurrentStep + 1;
         }
      }

      /// <summary>
      /// Mirror of OnNext that stops at step 0, the name step.
      /// </summary>
      protected override void OnBack()
      {
         if ( CurrentStep != 0 )
         {
            CloseStep( CurrentStep );
            OpenStep( CurrentStep - 1 );
            CurrentStep = CurrentStep - 1;
         }
      }

      /// <summary>
      /// Jump chosen from the step list. The current step is still closed first, so a direct jump
      /// commits values exactly as Next does.
      /// </summary>
      protected override void OnStepSelected( int iStep )
      {
         CloseStep( CurrentStep );
         OpenStep( iStep );
         CurrentStep = iStep;
      }

      /// <summary>
      /// Maps a step number to its Open method. It uses chained ifs because the step numbers are
      /// fields set at run time. A number that matches none of them does nothing.
      /// </summary>
      private void OpenStep( int StepNumber )
      {
         if ( StepNumber == CameraNameStep )
         {
            OpenCameraNameStep();
         }
         else if ( StepNumber == SelectCameraDeviceStep )
         {
            OpenSelectCameraDeviceStep();
         }
         else if ( StepNumber == SelectFocusDeviceStep )
         {
            OpenSelectFocusDeviceStep();
         }
         else if ( StepNumber == CameraParametersStep )
         {
            OpenCameraParametersStep();
         }
         else if ( StepNumber == FinishStep )
         {
            OpenFinishStep();
         }
      }

      /// <summary>
      /// Same mapping as OpenStep, for the Close methods that write panel contents back into
      /// m_CameraConfig.
      /// </summary>
      private void CloseStep( int StepNumber )
      {
         if ( StepNumber == CameraNameStep )
         {
            CloseCameraNameStep();
         }
         else if ( StepNumber == SelectCameraDeviceStep )
         {
            CloseSelectCameraDeviceStep();
         }
         else if ( StepNumber == SelectFocusDeviceStep )
         {
            CloseSelectFocusDeviceStep();
         }
         else if ( StepNumber == CameraParametersStep )
         {
            CloseCameraParametersStep();
         }
         else if ( StepNumber == FinishStep )
         {
            CloseFinishStep();
         }
      }

      #endregion

      #region Support functions

      /// <summary>
      /// Copies each editable field of m_CameraConfig into m_SaveConfig; the two MAC addresses go
      /// through their Copy method rather than assignment. An exception is passed to
      /// DefaultExceptionHandler, whose result decides whether it is rethrown.
      /// </summary>
      private void SaveCameraConfiguration()
      {
         try               
         {
            m_SaveConfig.Name = m_CameraConfig.Name;
            m_SaveConfig.SensorType = m_CameraConfig.SensorType;
            m_SaveConfig.PixelEncodingType = m_CameraConfig.PixelEncodingType;
            m_SaveConfig.MACAddress.Copy( m_CameraConfig.MACAddress );
            m_SaveConfig.SensorWidth = m_CameraConfig.SensorWidth;
            m_SaveConfig.SensorHeight = m_CameraConfig.SensorHeight;
            m_SaveConfig.Width = m_CameraConfig.Width;
            m_SaveConfig.Height = m_CameraConfig.Height;
            m_SaveConfig.CameraXOffset = m_CameraConfig.CameraXOffset;
            m_SaveConfig.CameraYOffset = m_CameraConfig.CameraYOffset;
            m_SaveConfig.Depth = m_CameraConfig.Depth;
            m_SaveConfig.Exposure = m_CameraConfig.Exposure;
            m_SaveConfig.ImageFlip = m_CameraConfig.ImageFlip;
            m_SaveConfig.CameraModel = m_CameraConfig.CameraModel;
            m_SaveConfig.ImageFlipMux2 = m_CameraConfig.ImageFlipMux2;
            m_SaveConfig.Gateway_MACAddress.Copy( m_CameraConfig.Gateway_MACAddress );

         }
         catch ( Exception ex )
         {
            if ( DefaultExceptionHandler.Handle( ex ) ) throw;
         }
      }

      /// <summary>
      /// Reverse of SaveCameraConfiguration over the same fields, without exception handling.
      /// WidthMin, the increments and the offset maxima keep whatever the last device selection
      /// set.
      /// </summary>
      private void RestoreCameraConfiguration()
      {
         m_CameraConfig.Name = m_SaveConfig.Name;
         m_CameraConfig.SensorType = m_SaveConfig.SensorType;
         m_CameraConfig.PixelEncodingType = m_SaveConfig.PixelEncodingType;
         m_CameraConfig.MACAddress.Copy( m_SaveConfig.MACAddress );
         m_CameraConfig.Width = m_SaveConfig.Width;
         m_CameraConfig.Height = m_SaveConfig.Height;
         m_CameraConfig.SensorWidth = m_SaveConfig.SensorWidth;
         m_CameraConfig.SensorHeight = m_SaveConfig.SensorHeight;
         m_CameraConfig.CameraXOffset = m_SaveConfig.CameraXOffset;
         m_CameraConfig.CameraYOffset = m_SaveConfig.CameraYOffset;
         m_CameraConfig.Depth = m_SaveConfig.Depth;
         m_CameraConfig.Exposure = m_SaveConfig.Exposure;
         m_CameraConfig.ImageFlip = m_SaveConfig.ImageFlip;
         m_CameraConfig.CameraModel = m_SaveConfig.CameraModel;
         m_CameraConfig.ImageFlipMux2 = m_SaveConfig.ImageFlipMux2;
         m_CameraConfig.Gateway_MACAddress.Copy( m_SaveConfig.Gateway_MACAddress );
      }

      #endregion

      #region Camera Name Step

      private void InitCameraNameStep()
      {
         // Points the on-screen keyboard at the name box, so its keys type into it.
         keyboardControl2.TargetControl = textBoxCameraName;
      }

      private void OpenCameraNameStep()
      {
         // Reloaded on every opening, so returning to this step shows the last committed name.
         textBoxCameraName.Text = m_CameraConfig.Name;
      }

      /// <summary>
      /// Commits the typed name as is (an empty box gives an empty name), refreshes the wizard
      /// title with it, then notifies UpdateTree listeners.
      /// </summary>
      private void CloseCameraNameStep()
      {
         m_CameraConfig.Name = textBoxCameraName.Text;
         SetWizardName( GetText( "@Camera Configuration" ) + Selmerix.Localization.TextHelper.Space + Selmerix.Localization.TextHelper.SurroundWith_Parens( m_CameraConfig.Name ) );
         if ( UpdateTree != null )
         {
            UpdateTree.Invoke(this, new EventArgs() );
         }
      }

      #endregion

      #region Select Camera Device Step

      #region // init step

      /// <summary>
      /// Gathers the eight designer buttons into slot order and applies the project font. The
      /// slot-to-device map below has the same length of 8, which the loops over slots hard-code.
      /// </summary>
      private void InitSelectCameraDeviceStep()
      {
         m_pTransDeviceCameraDevice = new PTransDevice[] {
                                                           pTransDeviceCameraDevice1, 
                                                           pTransDeviceCameraDevice2, 
                                                           pTransDeviceCameraDevice3, 
                                                           pTransDeviceCameraDevice4,
                                                           pTransDeviceCameraDevice5, 
                                                           pTransDeviceCameraDevice6, 
                                                           pTransDeviceCameraDevice7, 
                                                           pTransDeviceCameraDevice8 };

         for (int i = 0; i < m_pTransDeviceCameraDevice.Length; i++)
         {
            m_pTransDeviceCameraDevice[i].Font = ProjectFonts.SelmerixDefaultFont14;
         }

         m_CameraDeviceIndex = new int[8];
      }

      /// <summary>
      /// Refills the camera buttons from the discovered devices each time the step opens. A camera
      /// is offered unless another sensor holds it, with dual-snap partners excepted. At most 8 are
      /// shown, in discovery order, and the one matching the configured MAC starts pressed. When
      /// exactly one camera is offered, it is bound automatically.
      /// </summary>
      private void OpenSelectCameraDeviceStep()
      {
         m_CameraDeviceCount = 0;

         helpBoxSelectCameraDevice1.Text = GetText( "@Select the device to use as this camera." ) + Selmerix.Localization.TextHelper.Space + Selmerix.Localization.TextHelper.SurroundWith_Parens( m_CameraConfig.Name );

         for ( int i = 0; i < DiscoveredDevices.Count; ++i ) // display all cameras
         {
            if ( IsCamera( DiscoveredDevices.Devices[i].DeviceType ) ) // only if it's a camera
            {
               bool deviceAlreadyAssigned = false;
               // Don't show already-assigned cameras
               if ( DiscoveryConfiguration.NumberOfLanes > 0 )
               {
                  // Searches every lane, inspection module and sensor for the same MAC. A match at
                  // this wizard's own lane, inspect and sensor position does not count.
                  for ( int Lane = 0; Lane < DiscoveryConfiguration.NumberOfLanes; ++Lane )
                  {
                     if ( DiscoveryConfiguration.LaneConfiguration[Lane].NumberOfInspectionModules > 0 )
                     {
                        for ( int Inspect = 0; Inspect < DiscoveryConfiguration.LaneConfiguration[Lane].NumberOfInspectionModules; ++Inspect )
                        {
                           InspectionModuleDiscoveryConfiguration AnInspectionModule = DiscoveryConfiguration.LaneConfiguration[Lane].InspectionModuleConfiguration[Inspect];
                           if ( AnInspectionModule.NumberOfSensors > 0 )
                           {
                              for ( int Sensor = 0; Sensor < AnInspectionModule.NumberOfSensors; ++Sensor )
                              {
                                 if ( DiscoveredDevices.Devices[i].MACAddress.Compare( AnInspectionModule.SensorConfiguration[Sensor].MACAddress ) )
                                 {
                                    if ( Lane != m_LaneNumber || Inspect != m_InspectNumber || Sensor != m_SensorNumber ) // skip if assigned to this sensor
                                    {
                                       deviceAlreadyAssigned = true;
                                    }
                                 }
                              }
                           }
                        }
                     }
                  }// loop lane

                  // this is a dual-type camera, see if it's assigned to its partner
                  if ( deviceAlreadyAssigned )
                  {
                     // For a Primary sensor whose next slot is Secondary, or a Secondary sensor
                     // whose previous slot is Primary, the flag is cleared so a shared camera can
                     // serve both halves of the pair. The test looks only at the neighbour's role,
                     // not at which sensor held the match.
                     if ( m_CameraConfig.DualSnapType == DualSnapTypes.Primary )
                     {
                        if ( DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[ m_SensorNumber + 1 ].DualSnapType == DualSnapTypes.Secondary )
                        {
                           // partner device is the secondary, so we can use it
                           deviceAlreadyAssigned = false;
                        }
                     }
                     else if ( m_CameraConfig.DualSnapType == DualSnapTypes.Secondary )
                     {
                        if ( DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[ m_SensorNumber - 1 ].DualSnapType == DualSnapTypes.Primary )
                        {
                           // partner device is the primary, so we can use it
                           deviceAlreadyAssigned = false;
                        }
                     }
                  }
               }

               // show the camera if it's not already assigned, or if it's assigned but it's our partner that is assigned
               if ( !deviceAlreadyAssigned && m_CameraDeviceCount < m_pTransDeviceCameraDevice.Length )
               {
                  // Fills the next free slot and records which DiscoveredDevices index it stands
                  // for, so the press handlers can find the device.
                  m_pTransDeviceCameraDevice[m_CameraDeviceCount].Address = DiscoveredDevices.Devices[i].MACAddress.MACToString();
                  m_pTransDeviceCameraDevice[m_CameraDeviceCount].DeviceName = DiscoveredDevices.Devices[i].Name;
                  m_pTransDeviceCameraDevice[m_CameraDeviceCount].Visible = true;
                  m_CameraDeviceIndex[m_CameraDeviceCount] = i;
                  m_pTransDeviceCameraDevice[m_CameraDeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare( m_CameraConfig.MACAddress );
                  ++m_CameraDeviceCount;
               } // if not assigned
            } // if camera
         } // loop i

         // Slots past the count are hidden so entries left from an earlier opening disappear.
         // CloseSelectCameraDeviceStep ignores a hidden button even if it is still pressed.
         if ( m_CameraDeviceCount < 8 ) // are not all of the items used?
         {
            for ( int i = m_CameraDeviceCount; i < 8; ++i ) // zero the rest
            {
               m_pTransDeviceCameraDevice[i].Visible = false;
            } // loop i
         }

         if ( m_CameraDeviceCount == 1 ) // if one is discovered, select it
         {
            // Device data are copied only when this != test on the MAC holds. That way, reopening
            // the step on an already bound camera keeps the parameter edits made so far.
            if ( m_CameraConfig.MACAddress != DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].MACAddress ) // only if it is new
            {
               m_CameraConfig.MACAddress.Copy( DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].MACAddress );
               // Save the old exposure time, if it was set.
               m_CameraConfig.Exposure = ( m_CameraConfig.Exposure != 250 ) ? (m_CameraConfig.Exposure) : (250);
               // The flip setting survives only for a monochrome camera with flip already on;
               // otherwise it becomes 0. Depth resets to 1, which the parameter step shows as 8
               // bits per pixel.
               m_CameraConfig.ImageFlip = ( IsMonochromeCamera( DiscoveredDevices.Devices[ m_CameraDeviceIndex[0] ].DeviceType ) && (m_CameraConfig.ImageFlip != 0 ) ) ? ( m_CameraConfig.ImageFlip ) : ( 0 );
               m_CameraConfig.Depth = 1;
               m_CameraConfig.SensorType = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].DeviceType;
               if ( DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.HasValue )
               {
                  // Without camera data, only the MAC, flip, depth and sensor type change, and the
                  // geometry fields keep their previous values.
                  m_CameraConfig.PixelEncodingType = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.PixelEncodingType;
                  m_CameraConfig.Width = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.FOVWidth;
                  m_CameraConfig.Height = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.FOVHeight;
                  m_CameraConfig.CameraXOffset = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.XOffset;
                  m_CameraConfig.CameraYOffset = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.YOffset;
                  m_CameraConfig.SensorWidth = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.SensorWidth;
                  m_CameraConfig.SensorHeight = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.SensorHeight;
                  m_CameraConfig.WidthMin = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.FOVWidthMin;
                  m_CameraConfig.HeightMin = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.FOVHeightMin;
                  m_CameraConfig.WidthInc = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.FOVWidthInc;
                  m_CameraConfig.HeightInc = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.FOVHeightInc;
                  m_CameraConfig.CameraXOffsetMax = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.XOffsetMax;
                  m_CameraConfig.CameraYOffsetMax = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.YOffsetMax;
                  m_CameraConfig.CameraXOffsetInc = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.XOffsetInc;
                  m_CameraConfig.CameraYOffsetInc = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.YOffsetInc;
                  m_CameraConfig.CameraModel = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.DeviceModelName;
               }
            }
            // Set even when no data were copied, so the single offered camera shows as selected.
            m_pTransDeviceCameraDevice[0].IsPressed = true;
         }

         // Lays out the buttons once their visibility has been settled.
         DiscoveryLayoutHelpers.DoLayout(m_pTransDeviceCameraDevice);
      }

      /// <summary>
      /// Commits the selection. If no visible button is pressed, the camera MAC is cleared and the
      /// sensor becomes unbound. Listeners are notified in both cases.
      /// </summary>
      private void CloseSelectCameraDeviceStep()
      {
         bool AnyPressed = false;
         for ( int i = 0; i < 8 ; ++i )
         {
            if ( m_pTransDeviceCameraDevice[i].Visible && m_pTransDeviceCameraDevice[i].IsPressed )
            {
               AnyPressed = true;
               break;
            }
         }

         if ( !AnyPressed )
         {
            m_CameraConfig.MACAddress.Clear();
         }

         if ( UpdateTree != null )
         {
            UpdateTree.Invoke(this, new EventArgs() );
         }
      }

      // Handle a button press.  Ui.Button.Press() will de-press all other buttons.
      private void pTransDeviceCameraDevice1_ButtonPressed(object sender, EventArgs e)
      {
         // Each of the eight press handlers only forwards its fixed slot number, 0 to 7, to the
         // shared handler below.
         pTransDeviceCameraDevice_ButtonPressed( 0 );
      }

      private void pTransDeviceCameraDevice2_ButtonPressed(object sender, EventArgs e)
      {
         pTransDeviceCameraDevice_ButtonPressed( 1 );
      }

      private void pTransDeviceCameraDevice3_ButtonPressed(object sender, EventArgs e)
      {
         pTransDeviceCameraDevice_ButtonPressed( 2 );
      }

      private void pTransDeviceCameraDevice4_ButtonPressed(object sender, EventArgs e)
      {
         pTransDeviceCameraDevice_ButtonPressed( 3 );
      }

      private void pTransDeviceCameraDevice5_ButtonPressed(object sender, EventArgs e)
      {
         pTransDeviceCameraDevice_ButtonPressed( 4 );
      }

      private void pTransDeviceCameraDevice6_ButtonPressed(object sender, EventArgs e)
      {
         pTransDeviceCameraDevice_ButtonPressed( 5 );
      }

      private void pTransDeviceCameraDevice7_ButtonPressed(object sender, EventArgs e)
      {
         pTransDeviceCameraDevice_ButtonPressed( 6 );
      }

      private void pTransDeviceCameraDevice8_ButtonPressed(object sender, EventArgs e)
      {
         pTransDeviceCameraDevice_ButtonPressed( 7 );
      }

      /// <summary>
      /// Binds the camera in the pressed slot, then updates the parameter controls and releases the
      /// other slots. A press that keeps the same device changes only the control states.
      /// </summary>
      private void pTransDeviceCameraDevice_ButtonPressed( int Index )
      {
         // save the configuration if the device has changed
         if ( DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].MACAddress != m_CameraConfig.MACAddress )
         {
            m_CameraConfig.MACAddress.Copy( DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].MACAddress );
            // A press on a different camera resets the exposure to 250, whereas a double-click or
            // the single-candidate path keeps the exposure already configured.
            m_CameraConfig.Exposure = 250;

            m_CameraConfig.ImageFlip = ( IsMonochromeCamera( DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].DeviceType ) && ( m_CameraConfig.ImageFlip != 0 ) ) ? ( m_CameraConfig.ImageFlip ) : ( 0 );

            m_CameraConfig.Depth = 1;

            m_CameraConfig.SensorType = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].DeviceType;
            if ( DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.HasValue )
            {
               m_CameraConfig.PixelEncodingType = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.PixelEncodingType;
               m_CameraConfig.Width = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.FOVWidth;
               m_CameraConfig.Height = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.FOVHeight;
               m_CameraConfig.CameraXOffset = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.XOffset;
               m_CameraConfig.CameraYOffset = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.YOffset;
               // Sensor width and height come from the device entry itself here, not from its
               // camera data as in the single-candidate path.
               m_CameraConfig.SensorWidth = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].SensorWidth;
               m_CameraConfig.SensorHeight = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].SensorHeight;
               m_CameraConfig.WidthMin = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.FOVWidthMin;
               m_CameraConfig.HeightMin = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.FOVHeightMin;
               m_CameraConfig.WidthInc = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.FOVWidthInc;
               m_CameraConfig.HeightInc = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.FOVHeightInc;
               m_CameraConfig.CameraXOffsetMax = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.XOffsetMax;
               m_CameraConfig.CameraYOffsetMax = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.YOffsetMax;
               m_CameraConfig.CameraXOffsetInc = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.XOffsetInc;
               m_CameraConfig.CameraYOffsetInc = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.YOffsetInc;
               m_CameraConfig.CameraModel = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].CameraData_.Value.DeviceModelName;
            }
         }

         // The size boxes stay read-only, and the width, height and offset boxes follow
         // enableCamResize on the updated configuration. Flip is enabled for monochrome cameras
         // and SBS pairs. This is the only place the second flip box's visibility is set.
         bool enableCamRS = enableCamResize();
         txtSensorWidth.Enabled = false;
         txtSensorHeight.Enabled = false;
         txtWidth.Enabled = enableCamRS;
         txtHeight.Enabled = enableCamRS;
         txtXOffset.Enabled = enableCamRS;
         txtYOffset.Enabled = enableCamRS;
         chkImageFlip.Enabled = ( IsMonochromeCamera( m_CameraConfig.SensorType ) || isMuxMonoSBSConfig );
         chkImageFlip2.Enabled = chkImageFlip.Enabled;
         chkImageFlip2.Visible = isMuxMonoSBSConfig;

         // de-select all other cameras
         for ( int i = 0; i < 8 ; ++i )
         {
            // Only the other slots are released; the pressed slot keeps the state the button gave
            // it.
            if ( i != Index )
            {
               m_pTransDeviceCameraDevice[i].IsPressed = false;
            }
         }
      }

      #region //Double Click handlers to allow selection of device and progress to next state

      private void pTransDeviceCameraDevice1_DoubleClick(object sender, EventArgs e)
      {
         pTransDeviceCameraDevice_DoubleClick(0);
      }

      private void pTransDeviceCameraDevice2_DoubleClick(object sender, EventArgs e)
      {
         pTransDeviceCameraDevice_DoubleClick(1);
      }

      private void pTransDeviceCameraDevice3_DoubleClick(object sender, EventArgs e)
      {
         pTransDeviceCameraDevice_DoubleClick(2);
      }

      private void pTransDeviceCameraDevice4_DoubleClick(object sender, EventArgs e)
      {
         pTransDeviceCameraDevice_DoubleClick(3);
      }

      private void pTransDeviceCameraDevice5_DoubleClick(object sender, EventArgs e)
      {
         pTransDeviceCameraDevice_DoubleClick(4);
      }

      private void pTransDeviceCameraDevice6_DoubleClick(object sender, EventArgs e)
      {
         pTransDeviceCameraDevice_DoubleClick(5);
      }


      private void pTransDeviceCameraDevice7_DoubleClick(object sender, EventArgs e)
      {
         pTransDeviceCameraDevice_DoubleClick(6);
      }

      private void pTransDeviceCameraDevice8_DoubleClick(object sender, EventArgs e)
      {
         pTransDeviceCameraDevice_DoubleClick(7);
      }

      /// <summary>
      /// Does the same binding as a single press, except that the configured exposure is left as it
      /// is rather than reset to 250. The slot is marked pressed, and other slots are not released
      /// here.
      /// </summary>
      private void pTransDeviceCameraDevice_DoubleClick(int Index)
      {
         // save the configuration if the device has changed
         if ( DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].MACAddress != m_CameraConfig.MACAddress )
         {
            m_CameraConfig.MACAddress.Copy( DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].MACAddress );
            // Save the old exposure time, if it was set.
            m_CameraConfig.Exposure = ( m_CameraConfig.Exposure != 250 ) ? (m_CameraConfig.Exposure) : (250);
            m_CameraConfig.ImageFlip = ( IsMonochromeCamera( DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].DeviceType ) && (m_CameraConfig.ImageFlip != 0 ) ) ? ( m_CameraConfig.ImageFlip ) : ( 0 );
            m_CameraConfig.Depth = 1;
            m_CameraConfig.SensorType = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].DeviceType;
            if ( DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.HasValue )
            {
               m_CameraConfig.PixelEncodingType = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.PixelEncodingType;
               m_CameraConfig.Width = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.FOVWidth;
               m_CameraConfig.Height = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.FOVHeight;
               m_CameraConfig.CameraXOffset = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.XOffset;
               m_CameraConfig.CameraYOffset = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.YOffset;
               m_CameraConfig.SensorWidth = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].SensorWidth;
               m_CameraConfig.SensorHeight = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].SensorHeight;
               m_CameraConfig.WidthMin = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.FOVWidthMin;
               m_CameraConfig.HeightMin = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.FOVHeightMin;
               m_CameraConfig.WidthInc = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.FOVWidthInc;
               m_CameraConfig.HeightInc = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.FOVHeightInc;
               m_CameraConfig.CameraXOffsetMax = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.XOffsetMax;
               m_CameraConfig.CameraYOffsetMax = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.YOffsetMax;
               m_CameraConfig.CameraXOffsetInc = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.XOffsetInc;
               m_CameraConfig.CameraYOffsetInc = DiscoveredDevices.Devices[ m_CameraDeviceIndex[ Index ] ].CameraData_.Value.YOffsetInc;
               m_CameraConfig.CameraModel = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].CameraData_.Value.DeviceModelName;
            }
         }

         bool enableCamRS = enableCamResize();
         txtSensorWidth.Enabled = false;
         txtSensorHeight.Enabled = false;
         txtWidth.Enabled = enableCamRS;
         txtHeight.Enabled = enableCamRS;
         txtXOffset.Enabled = enableCamRS;
         txtYOffset.Enabled = enableCamRS;
         chkImageFlip.Enabled = ( IsMonochromeCamera( m_CameraConfig.SensorType ) || isMuxMonoSBSConfig );
         chkImageFlip2.Enabled = chkImageFlip.Enabled;
         chkImageFlip2.Visible = isMuxMonoSBSConfig;

         // select this camera
         m_pTransDeviceCameraDevice[Index].IsPressed = true;

         // OnNext runs CloseSelectCameraDeviceStep, which finds this slot pressed and keeps the
         // new MAC, then opens the following step.
         this.OnNext();
      }


      #endregion

      #endregion

      #endregion

      #region Select Focus Device Step

      #region // init step

      /// <summary>
      /// Same setup as the camera slots, applied to the focus buttons.
      /// </summary>
      private void InitSelectFocusDeviceStep()
      {
         m_pTransDeviceFocus = new PTransDevice[] {
                                                    pTransDeviceFocus1, 
                                                    pTransDeviceFocus2, 
                                                    pTransDeviceFocus3, 
                                                    pTransDeviceFocus4,
                                                    pTransDeviceFocus5, 
                                                    pTransDeviceFocus6, 
                                                    pTransDeviceFocus7, 
                                                    pTransDeviceFocus8 };


         for (int i = 0; i < m_pTransDeviceFocus.Length; i++)
         {
            m_pTransDeviceFocus[i].Font = ProjectFonts.SelmerixDefaultFont14;
         }

         m_FocusDeviceIndex = new int[8];
      }

      /// <summary>
      /// Refills the focus buttons with each discovered stepper controller that no sensor in
      /// another lane uses as its gateway. Gateways already used within this wizard's lane are not
      /// excluded. The button matching the configured gateway MAC starts pressed.
      /// </summary>
      private void OpenSelectFocusDeviceStep()
      {
         m_FocusDeviceCount = 0;

         Selmerix.Localization.Name aName = (Selmerix.Localization.Name)m_CameraConfig.Name;

         helpBoxSelectFocusDevice.Text = GetText( "@Select the device to use as this camera's focus device." ) + Selmerix.Localization.TextHelper.Space + Selmerix.Localization.TextHelper.SurroundWith_Parens( (string)aName );

         for ( int i = 0; i < DiscoveredDevices.Count ;  ++i ) // display all stepper controllers
         {
            if ( DiscoveredDevices.Devices[i].DeviceType == DeviceTypes.StepperController )
            {
               bool DeviceAlreadyAssigned = false;
               #region // Don't show already-assigned sensors
               if ( DiscoveryConfiguration.NumberOfLanes > 0 ) // loop lanes
               {
                  for ( int Lane = 0; Lane < DiscoveryConfiguration.NumberOfLanes; ++Lane )
                  {
                     // Whole lanes equal to m_LaneNumber are skipped, so the inspect test inside
                     // only ever sees other lanes.
                     if ( Lane != m_LaneNumber ) // skip if this lane and sensor
                     {
                        if ( DiscoveryConfiguration.LaneConfiguration[ Lane ].NumberOfInspectionModules > 0 )
                        {
                           for ( int Inspect = 0; Inspect < DiscoveryConfiguration.LaneConfiguration[ Lane ].NumberOfInspectionModules; ++Inspect )
                           {
                              if ( Lane != m_LaneNumber || Inspect != m_InspectNumber ) // skip if this lane and sensor
                              {
                                 InspectionModuleDiscoveryConfiguration AnInspectionModule = DiscoveryConfiguration.LaneConfiguration[ Lane ].InspectionModuleConfiguration[ Inspect ];
                                 for ( int Sensor = 0; Sensor < AnInspectionModule.NumberOfSensors; ++Sensor )
                                 {
                                    // Compares against each sensor's gateway address, so a stepper
                                    // controller disappears from the list once another lane's
                                    // sensor uses it.
                                    if ( DiscoveredDevices.Devices[i].MACAddress.Compare( AnInspectionModule.SensorConfiguration[ Sensor ].Gateway_MACAddress ) )
                                    {
                                       DeviceAlreadyAssigned = true;
                                    }
                                 }
                              }
                           }
                        }
                     }
                  }
               }
               #endregion

               // Capped at 8 slots, like the camera list.
               if ( !DeviceAlreadyAssigned && m_FocusDeviceCount < m_pTransDeviceFocus.Length )
               {
                  m_pTransDeviceFocus[m_FocusDeviceCount].Address = DiscoveredDevices.Devices[i].MACAddress.MACToString();
                  m_pTransDeviceFocus[m_FocusDeviceCount].DeviceName = DiscoveredDevices.Devices[i].Name;
                  m_pTransDeviceFocus[m_FocusDeviceCount].Visible = true;
                  m_FocusDeviceIndex[m_FocusDeviceCount] = i;
                  m_pTransDeviceFocus[m_FocusDeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare( m_CameraConfig.Gateway_MACAddress );
                  ++m_FocusDeviceCount;
               } // if not assigned
            } // if it is a stepper controller
         } // loop i

         if ( m_FocusDeviceCount < 8 ) // are not all of the items used?
         {
            for ( int i = m_FocusDeviceCount; i < 8; ++i ) // zero the rest
            {
               m_pTransDeviceFocus[i].Visible = false;
            } // loop i
         }

         // A single candidate is always made the gateway, with no comparison against the previous
         // value, and its button is pressed.
         if ( m_FocusDeviceCount == 1 ) // if one is discovered, select it
         {
            m_CameraConfig.Gateway_MACAddress.Copy( DiscoveredDevices.Devices[m_FocusDeviceIndex[0]].MACAddress );
            m_pTransDeviceFocus[0].IsPressed = true;
         }

         DiscoveryLayoutHelpers.DoLayout(m_pTransDeviceFocus);
      }

      /// <summary>
      /// Clears the gateway MAC when no visible focus button is pressed, then notifies listeners.
      /// </summary>
      private void CloseSelectFocusDeviceStep()
      {
         bool AnyPressed = false;
         for ( int i = 0; i < 8 ; ++i )
         {
            if ( m_pTransDeviceFocus[i].Visible && m_pTransDeviceFocus[i].IsPressed )
            {
               AnyPressed = true;
               break;
            }
         }

         if ( !AnyPressed )
         {
            m_CameraConfig.Gateway_MACAddress.Clear();
         }

         if ( UpdateTree != null )
         {
            UpdateTree.Invoke( this, new EventArgs() );
         }
      }

      // Handle a button press.  Ui.Button.Press() will de-press all other buttons.
      private void pTransDeviceFocus1_ButtonPressed(object sender, EventArgs e)
      {
         pTransDeviceFocus_ButtonPressed( 0 );
      }

      private void pTransDeviceFocus2_ButtonPressed(object sender, EventArgs e)
      {
         pTransDeviceFocus_ButtonPressed( 1 );
      }

      private void pTransDeviceFocus3_ButtonPressed(object sender, EventArgs e)
      {
         pTransDeviceFocus_ButtonPressed( 2 );
      }

      private void pTransDeviceFocus4_ButtonPressed(object sender, EventArgs e)
      {
         pTransDeviceFocus_ButtonPressed( 3 );
      }

      private void pTransDeviceFocus5_ButtonPressed(object sender, EventArgs e)
      {
         pTransDeviceFocus_ButtonPressed( 4 );
      }

      private void pTransDeviceFocus6_ButtonPressed(object sender, EventArgs e)
      {
         pTransDeviceFocus_ButtonPressed( 5 );
      }

      private void pTransDeviceFocus7_ButtonPressed(object sender, EventArgs e)
      {
         pTransDeviceFocus_ButtonPressed( 6 );
      }

      private void pTransDeviceFocus8_ButtonPressed(object sender, EventArgs e)
      {
         pTransDeviceFocus_ButtonPressed( 7 );
      }

      /// <summary>
      /// Sets the gateway to the pressed slot's device without checking for a change, then releases
      /// the other seven slots.
      /// </summary>
      private void pTransDeviceFocus_ButtonPressed( int Index )
      {
         // save the configuration
         m_CameraConfig.Gateway_MACAddress.Copy( DiscoveredDevices.Devices[ m_FocusDeviceIndex[ Index ] ].MACAddress );

         // de-select all other focii
         for ( int i = 0; i < 8 ; ++i )
         {
            if ( i != Index )
            {
               m_pTransDeviceFocus[i].IsPressed = false;
            }
         }
      }

      #region //Double Click handlers to allow selection of device and progress to next state

      private void pTransDeviceFocus1_DoubleClick(object sender, EventArgs e)
      {
         pTransDeviceFocus_DoubleClick( 0 );
      }

      private void pTransDeviceFocus2_DoubleClick(object sender, EventArgs e)
      {
         pTransDeviceFocus_DoubleClick( 1 );
      }

      private void pTransDeviceFocus3_DoubleClick(object sender, EventArgs e)
      {
         pTransDeviceFocus_DoubleClick( 2 );
      }

      private void pTransDeviceFocus4_DoubleClick(object sender, EventArgs e)
      {
         pTransDeviceFocus_DoubleClick( 3 );
      }

      private void pTransDeviceFocus5_DoubleClick(object sender, EventArgs e)
      {
         pTransDeviceFocus_DoubleClick( 4 );
      }

      private void pTransDeviceFocus6_DoubleClick(object sender, EventArgs e)
      {
         pTransDeviceFocus_DoubleClick( 5 );
      }

      private void pTransDeviceFocus7_DoubleClick(object sender, EventArgs e)
      {
         pTransDeviceFocus_DoubleClick( 6 );
      }

      private void pTransDeviceFocus8_DoubleClick(object sender, EventArgs e)
      {
         pTransDeviceFocus_DoubleClick( 7 );
      }

      /// <summary>
      /// Marks the slot pressed and sets the gateway. OnNext then commits the step and moves on;
      /// other slots are not released.
      /// </summary>
      private void pTransDeviceFocus_DoubleClick( int Index )
      {
         // save the item pressed
         m_pTransDeviceFocus[Index].IsPressed = true;

         // save the configuration
         m_CameraConfig.Gateway_MACAddress.Copy( DiscoveredDevices.Devices[ m_FocusDeviceIndex[ Index ] ].MACAddress );

         this.OnNext();
      }
      #endregion

      #endregion

      #endregion

      #region Camera Parameters Step

      #region // init step

      /// <summary>
      /// Selects keypad layout 1 and replaces the designer's Gray3 background with Black2.
      /// </summary>
      private void InitCameraParametersStep()
      {
         keypadControl1.KeyLayout = (KeypadControl.KeypadLayout)1;
         keypadControl1.BackGroundColor = PTransGroupBox.BackColors.Black2;
      }

      /// <summary>
      /// Loads every parameter box from the configuration and decides which ones are editable. The
      /// sensor size never is; width, height and offsets follow enableCamResize; and the flip boxes
      /// are editable for monochrome or SBS cameras. A stored flip of 1 means checked, and any
      /// other value means unchecked.
      /// </summary>
      private void OpenCameraParametersStep()
      {
         #region    // set default values
         txtSensorWidth.Text = m_CameraConfig.SensorWidth.ToString();
         txtSensorHeight.Text = m_CameraConfig.SensorHeight.ToString();
         txtWidth.Text = m_CameraConfig.Width.ToString();
         txtHeight.Text = m_CameraConfig.Height.ToString();
         txtXOffset.Text = m_CameraConfig.CameraXOffset.ToString();
         txtYOffset.Text = m_CameraConfig.CameraYOffset.ToString();
         bool enableCamRS = enableCamResize();
         txtSensorWidth.Enabled = false;
         txtSensorHeight.Enabled = false;
         txtWidth.Enabled = enableCamRS;
         txtHeight.Enabled = enableCamRS;
         txtXOffset.Enabled = enableCamRS;
         txtYOffset.Enabled = enableCamRS;
         // Depth is held in units of 8 bits and shown in bits per pixel, so 1 shows as 8 and 2 as
         // 16.
         txtDepth.Text = ( m_CameraConfig.Depth * 8 ).ToString();
         txtExposure.Text = m_CameraConfig.Exposure.ToString();
         chkImageFlip.Enabled = ( IsMonochromeCamera( m_CameraConfig.SensorType ) || isMuxMonoSBSConfig );
         chkImageFlip.Checked = ( m_CameraConfig.ImageFlip == 1 );
         chkImageFlip2.Enabled = chkImageFlip.Enabled;
         chkImageFlip2.Checked = ( m_CameraConfig.ImageFlipMux2 == 1 );
         #endregion
      }

      /// <summary>
      /// Allows field-of-view edits when the configured image is larger than 320 × 240 in both
      /// directions. For example, 640 × 480 qualifies, while 320 × 240 and 640 × 240 do not. Muxed
      /// colour cameras and muxed mono SBS pairs are always editable.
      /// </summary>
      private bool enableCamResize()
      {
        // disable if it's at or beneath the default
        bool app = ( m_CameraConfig.Width > 320 && m_CameraConfig.Height > 240 );
        if ( m_CameraConfig.SensorType == DeviceTypes.MuxedColorCameras || m_CameraConfig.SensorType == DeviceTypes.MuxedMonoCamerasSBS )
        {
          app = true;
        }

        return app;
      }

      /// <summary>
      /// Parses each box into the configuration in its own try block, so a bad value skips only
      /// that field, and DefaultExceptionHandler decides whether the error is rethrown. Disabled
      /// boxes are parsed too, which writes back what Open put there.
      /// </summary>
      private void CloseCameraParametersStep()
      {
         #region // transfer the data from the window to the variables
         try
         {
            int Width = 0;
            // Int32.Parse throws on empty or non-numeric text such as "12a" and on values outside
            // the int range. The field then keeps its previous value unless the handler rethrows.
            Width = Int32.Parse( txtWidth.Text );
            m_CameraConfig.Width = Width;
         }
         catch ( Exception ex )
         {
            if ( DefaultExceptionHandler.Handle( ex ) ) throw;
         }

         try
         {
            int Height = 0;
            Height = Int32.Parse( txtHeight.Text );
            m_CameraConfig.Height = Height;
         }
         catch ( Exception ex )
         {
            if ( DefaultExceptionHandler.Handle( ex ) ) throw;
         }

         try
         {
            int SensorWidth = 0;
            SensorWidth = Int32.Parse( txtSensorWidth.Text );
            m_CameraConfig.SensorWidth = SensorWidth;
         }
         catch ( Exception ex )
         {
            if ( DefaultExceptionHandler.Handle( ex ) ) throw;
         }

         try
         {
            int SensorHeight = 0;
            SensorHeight = Int32.Parse( txtSensorHeight.Text );
            m_CameraConfig.SensorHeight = SensorHeight;
         }
         catch ( Exception ex )
         {
            if ( DefaultExceptionHandler.Handle( ex ) ) throw;
         }

         try
         {
            int XOffset = 0;
            XOffset = Int32.Parse( txtXOffset.Text );
            m_CameraConfig.CameraXOffset = XOffset;
         }
         catch ( Exception ex )
         {
            if ( DefaultExceptionHandler.Handle( ex ) ) throw;
         }

         try
         {
            int YOffset = 0;
            YOffset = Int32.Parse( txtYOffset.Text );
            m_CameraConfig.CameraYOffset = YOffset;
         }
         catch ( Exception ex )
         {
            if ( DefaultExceptionHandler.Handle( ex ) ) throw;
         }

         try
         {
            int Depth = 0;
            Depth = Int32.Parse( txtDepth.Text );
            // Converts bits back to the stored unit by integer division with a floor of 1. For
            // example, 16 gives 2, 12 gives 1, and 4 gives 0, which becomes 1.
            Depth /= 8;
            if ( Depth < 1 ) Depth = 1;
            m_CameraConfig.Depth = Depth;
         }
         catch ( Exception ex )
         {
            if ( DefaultExceptionHandler.Handle( ex ) ) throw;
         }

         try
         {
            int Exposure = 0;
            Exposure = Int32.Parse( txtExposure.Text );
            m_CameraConfig.Exposure = Exposure;
         }
         catch ( Exception ex )
         {
            if ( DefaultExceptionHandler.Handle( ex ) ) throw;
         }

         try
         {
            // Flips are stored as 1 or 0. The second flip is written even when its box is hidden.
            int Flip = 0;
            Flip = (chkImageFlip.Checked) ? (1) : (0);
            m_CameraConfig.ImageFlip = Flip;
            Flip = (chkImageFlip2.Checked) ? (1) : (0);
            m_CameraConfig.ImageFlipMux2 = Flip;
         }
         catch ( Exception ex )
         {
            if ( DefaultExceptionHandler.Handle( ex ) ) throw;
         }
         #endregion
      }

      private void textBoxWidth_Click(object sender, EventArgs e)
      {
         // Clicking a numeric box makes it the keypad's target, so the keypad's keys and its Enter
         // act on that box.
         keypadControl1.TargetControl = txtWidth;
      }

      private void textBoxHeight_Click(object sender, EventArgs e)
      {
         keypadControl1.TargetControl = txtHeight;
      }

      private void textBoxXOffset_Click(object sender, EventArgs e)
      {
         keypadControl1.TargetControl = txtXOffset;
      }

      private void textBoxYOffset_Click(object sender, EventArgs e)
      {
         keypadControl1.TargetControl = txtYOffset;
      }

      private void textBoxDepth_Click(object sender, EventArgs e)
      {
         keypadControl1.TargetControl = txtDepth;
      }

      private void textBoxExposure_Click(object sender, EventArgs e)
      {
         keypadControl1.TargetControl = txtExposure;
      }

      #endregion

      #endregion

      #region Finish Step

      // initialize step
      private void InitFinishStep()
      {
      }

      /// <summary>
      /// Open and Close for the finish step are empty, so reaching or leaving it changes no
      /// configuration value.
      /// </summary>
      private void OpenFinishStep()
      {
      }

      private void CloseFinishStep()
      {
      }

      #endregion

      #region // Device helpers

      /// <summary>
      /// The device-type tests delegate to DeviceTypesHelper. IsCamera filters the discovery list,
      /// and IsMonochromeCamera governs the image flip settings.
      /// </summary>
      private bool IsCamera( DeviceTypes DeviceType )
      {
         return DeviceTypesHelper.IsCamera( DeviceType );
      }

      private bool IsMonochromeCamera( DeviceTypes DeviceType )
      {
         return DeviceTypesHelper.IsMonochromeCamera(DeviceType);
      }

      private bool IsColorCamera( DeviceTypes DeviceType )
      {
         return DeviceTypesHelper.IsColorCamera( DeviceType );
      }

      #endregion

      #region Device parameter validation helpers

      /// <summary>
      /// Clamps the typed width into [WidthMin, SensorWidth], steps it down to a multiple of
      /// WidthInc, then re-centres the X offset. Empty or non-numeric text takes the config's width,
      /// as CloseCameraParametersStep keeps it for such text. A WidthInc or CameraXOffsetInc of zero
      /// (not saved, so zero until a discovered camera gives it) leaves the value unstepped.
      /// </summary>
      private void UpdateWidthText()
      {
         int Value;
         if ( !Int32.TryParse( txtWidth.Text, out Value ) ) Value = m_CameraConfig.Width;
         if ( Value > m_CameraConfig.SensorWidth )
         {
            Value = m_CameraConfig.SensorWidth;
         }
         else if ( Value < m_CameraConfig.WidthMin )
         {
            Value = m_CameraConfig.WidthMin;
         }
         while ( m_CameraConfig.WidthInc != 0 && ( Value % m_CameraConfig.WidthInc ) != 0 ) --Value;
         txtWidth.Text = Value.ToString();
         // Offset = (sensor width - width) / 2 by right shift, stepped down to the X increment.
         // The local named YOffset holds the X offset. Example: sensor 1280, WidthInc 16,
         // XOffsetInc 4, typed 1000 gives 992, and the offset is (1280 - 992) >> 1 = 144.
         int YOffset = ( m_CameraConfig.SensorWidth - Value ) >> 1;
         while ( m_CameraConfig.CameraXOffsetInc != 0 && ( YOffset % m_CameraConfig.CameraXOffsetInc ) != 0 ) --YOffset;
         txtXOffset.Text = YOffset.ToString();
      }

      /// <summary>
      /// Height counterpart of UpdateWidthText. It clamps to [HeightMin, SensorHeight], steps down
      /// to HeightInc, and re-centres the Y offset, with unparseable text falling back to the
      /// configured height. The local named XOffset holds the Y offset. Example: sensor 1024,
      /// HeightInc 2, typed 601 gives 600, and the offset is (1024 - 600) &gt;&gt; 1 = 212.
      /// </summary>
      private void UpdateHeightText()
      {
         int Value;
         if ( !Int32.TryParse( txtHeight.Text, out Value ) ) Value = m_CameraConfig.Height;
         if ( Value > m_CameraConfig.SensorHeight )
         {
            Value = m_CameraConfig.SensorHeight;
         }
         else if ( Value < m_CameraConfig.HeightMin )
         {
            Value = m_CameraConfig.HeightMin;
         }
         while ( m_CameraConfig.HeightInc != 0 && ( Value % m_CameraConfig.HeightInc ) != 0 ) --Value;
         txtHeight.Text = Value.ToString();

         int XOffset = ( m_CameraConfig.SensorHeight - Value ) >> 1;
         while ( m_CameraConfig.CameraYOffsetInc != 0 && ( XOffset % m_CameraConfig.CameraYOffsetInc ) != 0 ) --XOffset;
         txtYOffset.Text = XOffset.ToString();
      }

      /// <summary>
      /// Clamps the typed X offset to [0, CameraXOffsetMax] and steps it down to CameraXOffsetInc.
      /// It then shrinks the width until width plus twice the offset fits the sensor, and steps the
      /// width to WidthInc. Example: sensor 1280, maximum 640, increments 4 and 16, offset 150
      /// becomes 148, and width 1000 becomes 984 (984 + 296 = 1280), then 976.
      /// </summary>
      private void UpdateXOffsetText()
      {
         int Value;
         // Unparseable text falls back to the configured X offset.
         if ( !Int32.TryParse( txtXOffset.Text, out Value ) ) Value = m_CameraConfig.CameraXOffset;
         if ( Value > m_CameraConfig.CameraXOffsetMax )
         {
            Value = m_CameraConfig.CameraXOffsetMax;
         }
         else if ( Value < 0 )
         {
            Value = 0;
         }
         while ( m_CameraConfig.CameraXOffsetInc != 0 && ( Value % m_CameraConfig.CameraXOffsetInc ) != 0 ) --Value;
         txtXOffset.Text = Value.ToString();

        // Now limit the width to fit on the sensor.
        int Width;
        // The width is re-read from its box, which may hold a value not yet validated, and falls
        // back to the configured width if that text does not parse.
        if ( !Int32.TryParse( txtWidth.Text, out Width ) ) Width = m_CameraConfig.Width;
        while ( ( Width + ( Value << 1 ) ) > m_CameraConfig.SensorWidth ) --Width;
        while ( m_CameraConfig.WidthInc != 0 && ( Width % m_CameraConfig.WidthInc ) != 0 ) --Width;
        txtWidth.Text = Width.ToString();
      }

      /// <summary>
      /// Y counterpart of UpdateXOffsetText, using CameraYOffsetMax, CameraYOffsetInc, txtHeight
      /// and SensorHeight. Example: sensor height 1024, offset 300 and height 600 shrink the height
      /// to 424, so 424 + 600 = 1024.
      /// </summary>
      private void UpdateYOffsetText()
      {
         int Value;
         if ( !Int32.TryParse( txtYOffset.Text, out Value ) ) Value = m_CameraConfig.CameraYOffset;
         if ( Value > m_CameraConfig.CameraYOffsetMax )
         {
            Value = m_CameraConfig.CameraYOffsetMax;
         }
         else if ( Value < 0 )
         {
            Value = 0;
         }
         while ( m_CameraConfig.CameraYOffsetInc != 0 && ( Value % m_CameraConfig.CameraYOffsetInc ) != 0 ) --Value;
         txtYOffset.Text = Value.ToString();

        // Now limit the height to fit on the sensor.
        int Height;
        if ( !Int32.TryParse( txtHeight.Text, out Height ) ) Height = m_CameraConfig.Height;
        while ( ( Height + ( Value << 1 ) ) > m_CameraConfig.SensorHeight ) --Height;
        while ( m_CameraConfig.HeightInc != 0 && ( Height % m_CameraConfig.HeightInc ) != 0 ) --Height;
        txtHeight.Text = Height.ToString();
      }

      #endregion

      #region keypad helpers

      /// <summary>
      /// Only the keypad's Enter key acts here. It runs the validation for whichever width, height
      /// or offset box the keypad targets. Depth and exposure targets get no range check.
      /// </summary>
      private void keypadControl1_KeyPressed(object sender, EventArgs e)
      {
         // The keypad passes its key in KeypadKeyEventArgs; any other EventArgs type would make
         // this cast throw.
         KeypadKeyEventArgs KeyHit = (KeypadKeyEventArgs)e;

         if ( KeyHit._KeypadKey == KeypadKey.Enter )
         {
            if ( keypadControl1.TargetControl == txtWidth )
            {
               UpdateWidthText();
            }
            if ( keypadControl1.TargetControl == txtHeight )
            {
               UpdateHeightText();
            }
            if ( keypadControl1.TargetControl == txtXOffset )
            {
               UpdateXOffsetText();
            }
            if ( keypadControl1.TargetControl == txtYOffset )
            {
               UpdateYOffsetText();
            }
         }
      }

      /// <summary>
      /// Enter from a physical keyboard, as '\r' or '\n', in a geometry box runs the same
      /// validation as the keypad's Enter.
      /// </summary>
      private void txtWidth_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
      {
         if ( e.KeyChar == '\r' || e.KeyChar == '\n' )
         {
            UpdateWidthText();
         }
      }

      private void txtHeight_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
      {
         if ( e.KeyChar == '\r' || e.KeyChar == '\n' )
         {
            UpdateHeightText();
         }
      }

      private void txtXOffset_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
      {
         if ( e.KeyChar == '\r' || e.KeyChar == '\n' )
         {
            UpdateXOffsetText();
         }
      }

      private void txtYOffset_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
      {
         if ( e.KeyChar == '\r' || e.KeyChar == '\n' )
         {
            UpdateYOffsetText();
         }
      }

      /// <summary>
      /// Leaving a geometry box also validates it, so a value typed without pressing Enter is still
      /// clamped and stepped.
      /// </summary>
      private void txtWidth_Leave(object sender, EventArgs e)
      {
         UpdateWidthText();
      }

      private void txtHeight_Leave(object sender, EventArgs e)
      {
         UpdateHeightText();
      }

      private void txtXOffset_Leave(object sender, EventArgs e)
      {
         UpdateXOffsetText();
      }

      private void txtYOffset_Leave(object sender, EventArgs e)
      {
         UpdateYOffsetText();
      }

      #endregion

   } // class FormCameraWizard
   #endregion
}
