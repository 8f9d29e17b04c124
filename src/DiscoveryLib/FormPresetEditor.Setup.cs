/*
 * Runs a popup dialog for editing the hardware presets of an inspection module. The constructor
 * builds a default working configuration and wires the control arrays. It also localizes all text,
 * initializes every tab, and leaves the editor locked until a preset is chosen. Picking a preset
 * loads it into the same working configuration, refills the controls and takes a copy as the
 * baseline. The _Modified property compares that baseline with values read back from the controls.
 * Button-state updates go through a Suspender, so the edit-preset handler can hold them off while
 * it works and resume them in a finally block.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Selmerix;

namespace DiscoveryLib
{
    public partial class FormPresetEditor : PopupDialogLib.PShadowForm
    {
        /// <summary>
        /// Reports unsaved edits. With no baseline or no working module it reports false. Reading
        /// this property has a side effect: it writes the current control values into
        /// m_InspectionModule before comparing it with the baseline through the type's != operator.
        /// </summary>
        bool _Modified
        {
            get
            {
                if (m_originalValues == null)
                    return false;
                if (m_InspectionModule == null)
                    return false;

                // The working module only matches the screen after extraction. Without this step,
                // edits still sitting in the controls would not count as modifications.
                ExtractControlValues();

                return m_InspectionModule != m_originalValues;
            }
        }


        /// <summary>
        /// Localization table keyed by "@"-prefixed strings. SetText clears and refills it, and
        /// GetText reads it.
        /// </summary>
        readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();
        int[] m_ArrayComboItems = new int[8];
        int[] m_BoardComboItems = new int[4];
        int[] m_StrobeComboItems = new int[4];
        int[] m_OutputComboItems = new int[16];
        /// <summary>
        /// These control arrays are indexed by slot. Sixteen-element arrays hold per-output and
        /// per-zone items, eight-element arrays hold per-array items, and six-element arrays hold
        /// per-sensor items. InitControlArrays fills them, and ReSetText and InitEventHandlers
        /// index them.
        /// </summary>
        readonly TextBox[] m_txtsOutput = new TextBox[16];
        readonly TextBox[] m_txtsStrobe = new TextBox[16];
        readonly TextBox[] m_txtsBoard = new TextBox[16];
        readonly Label[] m_lblsZoneColor = new Label[16];
        readonly PictureBox[] m_picsArrayKeyboard = new PictureBox[8];
        readonly PictureBox[] m_picsArray = new PictureBox[8];
        readonly PictureBox[] m_picsSensorKeyboard = new PictureBox[6];
        readonly Button[] m_btnsConfigurationColor = new Button[8];
        readonly PopupDialogLib.PTransComboBox[] m_cmbsNumberOfZones = new PopupDialogLib.PTransComboBox[8];
        readonly PopupDialogLib.PTransComboBox[] m_cmbsArrayType = new PopupDialogLib.PTransComboBox[8];
        readonly CheckBox[] m_chksConfigurationEnable = new CheckBox[8];
        /// <summary>
        /// The first index lines up with the eight per-array controls and the second with the
        /// sixteen zone-indexed controls, giving one button per array and zone pair.
        /// </summary>
        readonly Button[,] m_btnsConfigurationZone = new Button[8, 16];
        readonly PopupDialogLib.PTransTextButton[] m_btnsAssignArray = new PopupDialogLib.PTransTextButton[16];
        readonly PopupDialogLib.PTransTextButton[] m_btnsClearArray = new PopupDialogLib.PTransTextButton[16];
        readonly TextBox[] m_txtsArrayName = new TextBox[8];
        readonly PopupDialogLib.PTransPanel[] m_panelsArrayColors = new PopupDialogLib.PTransPanel[8];
        readonly PictureBox[] m_picsSensorName = new PictureBox[6];
        readonly TextBox[] m_txtsSensorName = new TextBox[6];
        readonly PopupDialogLib.PTransComboBox[] m_cmbsSensorType = new PopupDialogLib.PTransComboBox[6];
        readonly PopupDialogLib.PTransCheckBox[] m_chksGateway = new PopupDialogLib.PTransCheckBox[6];
        readonly PopupDialogLib.PTransLabel[] m_lblsSensor = new PopupDialogLib.PTransLabel[6];
        readonly TextBox[] m_txtsCalibrationColor = new TextBox[8];
        readonly PopupDialogLib.PTransLabel[] m_lblsZone = new PopupDialogLib.PTransLabel[16];

        /// <summary>
        /// The order matters here. The working model must exist before the controls are initialized
        /// from it. Designer controls must exist before layout, control arrays and text touch them.
        /// Event handlers are attached last so that filling the tabs does not fire them.
        /// </summary>
        public FormPresetEditor()
        {
            m_existingPresetNames = PresetDatabase.GetExistingPresetNames();
            // Wraps UpdateButtonsEnabled so that SuspendUpdateButtonsEnabled and
            // ResumeUpdateButtonsEnabled can gate it.
            m_suspendUpdateButtonsEnabled = new Misc.UtilityClasses.Suspender(
                new Action(UpdateButtonsEnabled)
                );

            // The editor starts on a default-constructed module. It stays locked until
            // BeginEditExistingPreset loads a real preset.
            m_InspectionModule = new InspectionModuleDiscoveryConfiguration();

            // BeginEditExistingPreset repeats this same reset after loading. Both places need
            // SensorConfiguration to have at least one entry, because they index element 0.
            m_CameraLCBAssignment = new CameraLCBAssignment();
            m_CameraLCBAssignment.Setup(m_InspectionModule);
            m_CurrentSensor = 0;
            m_CameraLighting = m_InspectionModule.SensorConfiguration[0].CameraLighting;

            // Must come first among the UI steps, because every call below reads or writes the
            // designer-created controls.
            InitializeComponent();
            AdjustFor1080p();
            // ReSetText, reached through SetText, sets the text of every element of the assign,
            // clear and sensor-label arrays. Those arrays must therefore be filled before the next
            // line runs.
            InitControlArrays();
            SetText();

            // Prevent saving until we have a location to save.
            btnSavePreset.Enabled = false;


            // The tabs are filled after the text is set, and before ChangeNumberOfSensors adjusts
            // what the current sensor count shows.
            InitializeSystemTab();
            InitializeConfigurationTab();
            InitializeCalibrationTab();
            InitializeBoardAssignmentTab();

            ChangeNumberOfSensors();

            // Five selections, indexed 0 to 4 in the order below. Index 0 (Module) starts
            // selected.
            pTransPunchPanel1.NumberOfSelections = 5;

            pTransPunchPanel1.SetButtonText(0, GetText("@Module"));
            pTransPunchPanel1.SetButtonText(1, GetText("@System"));
            pTransPunchPanel1.SetButtonText(2, GetText("@Configuration"));
            pTransPunchPanel1.SetButtonText(3, GetText("@Calibration"));
            pTransPunchPanel1.SetButtonText(4, GetText("@Board Assignment"));
            pTransPunchPanel1.SelectedIndex = 0;

            // Locks the editor so that only the preset buttons are usable until a preset is
            // loaded. The editing label stays blank until then.
            pTransPunchPanel1.Enabled = false;
            panelModule.Enabled = false;
            btnOK.Enabled = false;
            lblEditing.Text = "";

            // Of the tab panels, only the module panel is left visible at startup.
            panelCalibration.Visible = false;
            panelControllerBoardAssignment.Visible = false;
            panelConfiguration.Visible = false;
            panelSystem.Visible = false;

            // Both save paths stay off. BeginEditExistingPreset later enables Save Preset, but
            // only for a loaded preset.
            btnSavePreset.Enabled = false;
            btnSaveAsNewPreset.Enabled = false;


            // Attaching these handlers after all initialization means the text and checked values
            // set during setup do not raise them.
            InitEventHandlers();

            // Copies the fully initialized default module as the baseline. Until a preset is
            // loaded, _Modified compares against these defaults.
            m_originalValues = new InspectionModuleDiscoveryConfiguration(m_InspectionModule);
            UpdateButtonsEnabled();
        }

        /// <summary>
        /// Picks one of two fixed layouts from the screen's aspect ratio. For example, 1920/1080 ≈
        /// 1.78 is above 1.6, so the wide layout is used, and every height in it is 30 px smaller
        /// (panels 870 instead of 900). A 1920x1200 screen gives exactly 1.6, which is not above
        /// the threshold, so it gets the taller layout. Widths and X positions are the same in both
        /// layouts.
        /// </summary>
        private void AdjustFor1080p()
        {
            bool isWideScreen = (
                ((double)Screens.SystemScreen.GetSystemScreen().Bounds.Width)
                /
                Screens.SystemScreen.GetSystemScreen().Bounds.Height
                ) > 1.6;


            ClientSize = isWideScreen ? new Size(1470, 1075) : new Size(1470, 1105);
            groupTabs.Size = isWideScreen ? new Size(1432, 910) : new Size(1432, 940);
            panelModule.Size = isWideScreen ? new Size(1385, 870) : new Size(1385, 900);
            panelSystem.Size = isWideScreen ? new Size(1385, 870) : new Size(1385, 900);
            panelConfiguration.Size = isWideScreen ? new Size(1385, 870) : new Size(1385, 900);
            panelCalibration.Size = isWideScreen ? new Size(1385, 870) : new Size(1385, 900);
            panelControllerBoardAssignment.Size = isWideScreen ? new Size(1385, 870) : new Size(1385, 900);
            btnOK.Location = isWideScreen ? new Point(1268, 980) : new Point(1268, 1006);
            btnCancel.Location = isWideScreen ? new Point(1363, 980) : new Point(1363, 1006);
            pTransTableLayoutPanel1.Location = isWideScreen ? new Point(30, 985) : new Point(30, 1020);
        }

        /// <summary>
        /// Gates calls to UpdateButtonsEnabled. It is created in the constructor around that
        /// method.
        /// </summary>
        readonly Misc.UtilityClasses.Suspender m_suspendUpdateButtonsEnabled;

        /// <summary>
        /// Suspends updates and marks the Suspender as hit. Every call must be paired with
        /// ResumeUpdateButtonsEnabled, which the edit-preset handler does in a finally block.
        /// </summary>
        void SuspendUpdateButtonsEnabled()
        {
            m_suspendUpdateButtonsEnabled.Suspend();
            m_suspendUpdateButtonsEnabled.MarkHit();
        }
        /// <summary>
        /// Calls Resume(false) on the Suspender. Any work done while suspended should be followed
        /// by this call.
        /// </summary>
        void ResumeUpdateButtonsEnabled()
        {
            m_suspendUpdateButtonsEnabled.Resume(false);
        }


        /// <summary>
        /// Hooks six gateway check boxes, eight calibration-color text boxes and three single
        /// calibration controls. A foreach over an array with an unfilled slot would throw here, so
        /// InitControlArrays must have run first.
        /// </summary>
        void InitEventHandlers()
        {

            foreach (PopupDialogLib.PTransCheckBox chk in m_chksGateway)
            {
                chk.CheckedChanged += Event_chkGateway_CheckedChanged;
            }

            foreach (TextBox txt in m_txtsCalibrationColor)
            {
                txt.TextChanged += Event_txtCalibrationColor_TextChanged;
            }

            chkUseNormalization.CheckedChanged += Event_chkUseNormalization_CheckedChanged;
            txtFOV.TextChanged += Event_txtFOV_TextChanged;
            txtCalibrationMaxPulse.TextChanged += Event_txtCalibrationMaxPulse_TextChanged;

        }

        /// <summary>
        /// Like the other two simple handlers below, this only recomputes button state. Exceptions
        /// go to DefaultExceptionHandler, and they are rethrown only when it returns true;
        /// otherwise they are swallowed so the UI event completes.
        /// </summary>
        void Event_txtCalibrationMaxPulse_TextChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateButtonsEnabled();
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        /// <summary>
        /// Changes to the field-of-view text also re-evaluate which buttons are enabled.
        /// </summary>
        void Event_txtFOV_TextChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateButtonsEnabled();
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        /// <summary>
        /// Toggling normalization re-evaluates button state in the same way.
        /// </summary>
        void Event_chkUseNormalization_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateButtonsEnabled();
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }


        /// <summary>
        /// Finds the display letter inside a localized color string. It returns the first
        /// non-whitespace character after the first '['. For example, "Red [ R ]" trims, finds '['
        /// at 4, skips the space at 5 and returns "R". Without a '[', n becomes the length, the
        /// loop never runs, and the unknown placeholder is returned. The same happens when only
        /// whitespace follows the bracket.
        /// </summary>
        static string ExtractColorLetter(string s)
        {
            s = s.Trim();
            int n = s.IndexOf('[');
            if (n < 0)
                n = s.Length;
            for (int i = n + 1; i < s.Length; ++i)
            {
                if (!char.IsWhiteSpace(s[i]))
                    return s[i].ToString();
            }

            return Selmerix.Localization.TextHelper.PlaceHolderForUnknown;
        }

        /// <summary>
        /// Rebuilds the localization table from scratch and then pushes the text into the controls.
        /// Keys containing {0} are formatted later through GetText arguments.
        /// </summary>
        void SetText()
        {
            m_text.Clear();

            m_text.Add("@{0} Upper", Selmerix.Localization.Str.R0_Upper.Tunnel);//@^
            m_text.Add("@{0} Middle", Selmerix.Localization.Str.R0_Middle.Tunnel);//@^
            m_text.Add("@{0} Bottom", Selmerix.Localization.Str.R0_Bottom.Tunnel);//@^
            m_text.Add("@Array", Selmerix.Localization.Str.Array.Lighting);//@^
            m_text.Add("@Array Name", Selmerix.Localization.Str.Array_Name.Lighting);//@^
            m_text.Add("@Array Type", Selmerix.Localization.Str.Array_Type.Lighting);//@^
            m_text.Add("@Assign", Selmerix.Localization.Str.Assign.LightingArrayZone);//@^
            m_text.Add("@Assign Sequential Outputs", Selmerix.Localization.Str.Assign_Sequential_Outputs.Dflt);//@^
            m_text.Add("@Back", Selmerix.Localization.Str.Back.LightingArray);//@^
            m_text.Add("@Base", Selmerix.Localization.Str.Base.Bottle);//@^
            m_text.Add("@Blue", Selmerix.Localization.Str.Blue.Color);//@^
            m_text.Add("@Board {0}", Selmerix.Localization.Str.Board_R0.Lighting);//@^
            m_text.Add("@Board Assignment", Selmerix.Localization.Str.Board_Assignment.Lighting);//@^
            m_text.Add("@Bottom", Selmerix.Localization.Str.Bottom.LightingArray);//@^
            m_text.Add("@Calibration", Selmerix.Localization.Str.Calibration.Camera);//@^
            m_text.Add("@Camera", Selmerix.Localization.Str.Camera.Dflt);//@^
            m_text.Add("@ChromaPulse Camera Lighting Configuration", Selmerix.Localization.Str.ChromaPulse_Camera_Lighting_Configuration.Dflt);//@^
            m_text.Add("@Clear", Selmerix.Localization.Str.Clear.Assignment);//@^
            m_text.Add("@Clear All", Selmerix.Localization.Str.Clear_All.Colors);//@^
            m_text.Add("@Clear All Assignments", Selmerix.Localization.Str.Clear_All_Assignments.Lighting);//@^
            m_text.Add("@Clear Row", Selmerix.Localization.Str.Clear_Row.Color);//@^
            m_text.Add("@COLOR-LETTER-Blue", Selmerix.Localization.Str.COLOR_LETTER_Blue_B_.Dflt);//@^
            m_text.Add("@COLOR-LETTER-CustomInvisible", Selmerix.Localization.Str.COLOR_LETTER_CustomInvisible_C_.Dflt);//@^
            m_text.Add("@COLOR-LETTER-Green", Selmerix.Localization.Str.COLOR_LETTER_Green_G_.Dflt);//@^
            m_text.Add("@COLOR-LETTER-MidIR", Selmerix.Localization.Str.COLOR_LETTER_MidIR_M_.Dflt);//@^
            m_text.Add("@COLOR-LETTER-NearIR", Selmerix.Localization.Str.COLOR_LETTER_NearIR_N_.Dflt);//@^
            m_text.Add("@COLOR-LETTER-Red", Selmerix.Localization.Str.COLOR_LETTER_Red_R_.Dflt);//@^
            m_text.Add("@COLOR-LETTER-UV", Selmerix.Localization.Str.COLOR_LETTER_UV_U_.Dflt);//@^
            m_text.Add("@COLOR-LETTER-White", Selmerix.Localization.Str.COLOR_LETTER_White_W_.Dflt);//@^
            m_text.Add("@Configuration", Selmerix.Localization.Str.Configuration.Dflt);//@^
            m_text.Add("@Custom", Selmerix.Localization.Str.Custom.Color);//@^
            m_text.Add("@Edit Preset", Selmerix.Localization.Str.Edit_Preset.HardwareConfiguration);//@^
            m_text.Add("@Edit Presets Module", Selmerix.Localization.Str.Edit_Presets_Module.Dflt);//@^
            m_text.Add("@Editing:", Selmerix.Localization.Str.Editing_.Dflt);//@^
            m_text.Add("@Fill", Selmerix.Localization.Str.Fill.Lighting);//@^
            m_text.Add("@Use", Selmerix.Localization.Str.Use.LightingArray);//@^
            m_text.Add("@Use Focus Device", Selmerix.Localization.Str.Use_Focus_Device.Dflt);//@^
            m_text.Add("@Green", Selmerix.Localization.Str.Green.Color);//@^
            m_text.Add("@inches", Selmerix.Localization.Str.inches.Unit);//@^
            m_text.Add("@Lower", Selmerix.Localization.Str.Lower.LightingArray);//@^
            m_text.Add("@Max Pulse Duration", Selmerix.Localization.Str.Max_Pulse_Duration.Dflt);//@^
            m_text.Add("@microseconds", Selmerix.Localization.Str.microseconds.Dflt);//@^
            m_text.Add("@Mid Infrared", Selmerix.Localization.Str.Mid_Infrared.Dflt);//@^
            m_text.Add("@Mid IR", Selmerix.Localization.Str.Mid_IR.Dflt);//@^
            m_text.Add("@Middle", Selmerix.Localization.Str.Middle.LightingArray);//@^
            m_text.Add("@Module", Selmerix.Localization.Str.Module.HardwareConfiguration);//@^
            m_text.Add("@Module Name", Selmerix.Localization.Str.Module_Name.HardwareConfiguration);//@^
            m_text.Add("@Name must not exist.", Selmerix.Localization.Str.Name_must_not_exist_.Dflt);//@^
            m_text.Add("@Near Infrared", Selmerix.Localization.Str.Near_Infrared.Dflt);//@^
            m_text.Add("@Near IR", Selmerix.Localization.Str.Near_IR.Dflt);//@^
            m_text.Add("@Neck", Selmerix.Localization.Term.Neck.Dflt);//@^
            m_text.Add("@New Module", Selmerix.Localization.Str.New_Module.Dflt);//@^
            m_text.Add("@New Preset", Selmerix.Localization.Str.New_Preset.HardwareConfiguration);//@^
            m_text.Add("@New Preset[DEFAULT-NAME]", Selmerix.Localization.Str.New_Preset.HardwarConfigurationDefaultName);//@^
            m_text.Add("@Non-Visible", Selmerix.Localization.Str.Non_minus_Visible.Colors);//@^
            m_text.Add("@Non-Visible Colors", Selmerix.Localization.Str.Non_minus_Visible_Colors.Dflt);//@^
            m_text.Add("@None", Selmerix.Localization.Str.None.LightingArrayType);//@^
            m_text.Add("@Number of Lighting Controller Boards", Selmerix.Localization.Str.Number_of_Lighting_Controller_Boards.Dflt);//@^
            m_text.Add("@Number of Sensors", Selmerix.Localization.Str.Number_of_Sensors.Dflt);//@^
            m_text.Add("@Number of Zones", Selmerix.Localization.Str.Number_of_Zones.LightingArray);//@^
            m_text.Add("@Output {0}", Selmerix.Localization.Str.Output_R0.LightingController);//@^
            m_text.Add("@Preform", Selmerix.Localization.Str.Preform.Dflt);//@^
            m_text.Add("@Red", Selmerix.Localization.Str.Red.Color);//@^
            m_text.Add("@Reset", Selmerix.Localization.Str.Reset.Settings);//@^
            m_text.Add("@Ring", Selmerix.Localization.Term.Ring.LightingArray);//@^
            m_text.Add("@Save As New Preset", Selmerix.Localization.Str.Save_As_New_Preset.HardwareConfiguration);//@^
            m_text.Add("@Save Preset", Selmerix.Localization.Str.Save_Preset.HardwareConfiguration);//@^
            m_text.Add("@Seal", Selmerix.Localization.Term.Seal.Dflt);//@^
            m_text.Add("@Selected Color", Selmerix.Localization.Str.Selected_Color.Dflt);//@^
            m_text.Add("@Sensor {0}", Selmerix.Localization.Str.Sensor_R0.Generic);//@^
            m_text.Add("@Sensor Name", Selmerix.Localization.Str.Sensor_Name.Dflt);//@^
            m_text.Add("@Sensor Type", Selmerix.Localization.Str.Sensor_Type.Dflt);//@^
            m_text.Add("@Set All", Selmerix.Localization.Str.Set_All.Color);//@^
            m_text.Add("@Set Row", Selmerix.Localization.Str.Set_Row.Color);//@^
            m_text.Add("@Strobe {0}", Selmerix.Localization.Str.Strobe_R0.LightingController);//@^
            m_text.Add("@System", Selmerix.Localization.Str.System.Discovery);//@^
            m_text.Add("@Ultraviolet", Selmerix.Localization.Str.Ultraviolet.Dflt);//@^
            m_text.Add("@Upper", Selmerix.Localization.Str.Upper.LightingArray);//@^
            m_text.Add("@Upper Ring", Selmerix.Localization.Str.Upper_Ring.LightinArray);//@^
            m_text.Add("@Use Default Values", Selmerix.Localization.Str.Use_Default_Values.Dflt);//@^
            m_text.Add("@Use Normalization", Selmerix.Localization.Str.Use_Normalization.Dflt);//@^
            m_text.Add("@UV", Selmerix.Localization.Str.UV.Dflt);//@^
            m_text.Add("@Visible", Selmerix.Localization.Str.Visible.Colors);//@^
            m_text.Add("@Visible Colors", Selmerix.Localization.Str.Visible_Colors.Dflt);//@^
            m_text.Add("@White", Selmerix.Localization.Str.White.Dflt);//@^

            // These two keys map to literal backtick-prefixed strings instead of Str resources.
            m_text.Add("@Shares Sensor", "`Shares Sensor");//@^
            m_text.Add("@Field of View (FOV)", "`Field of View (FOV)");//@^

            // The table must be complete before this call, because every label lookup below reads
            // from it.
            ReSetText();
        }

        /// <summary>
        /// Writes localized text into every control. The selected-color label lblSC is set to the
        /// red letter, the same value as lblR. It assumes every control array indexed below is
        /// fully populated.
        /// </summary>
        void ReSetText()
        {
            // Colors
            lblSC.Text = ExtractColorLetter(GetText("@COLOR-LETTER-Red"));
            lblR.Text = ExtractColorLetter(GetText("@COLOR-LETTER-Red"));
            lblG.Text = ExtractColorLetter(GetText("@COLOR-LETTER-Green"));
            lblB.Text = ExtractColorLetter(GetText("@COLOR-LETTER-Blue"));
            lblW.Text = ExtractColorLetter(GetText("@COLOR-LETTER-White"));
            lblN.Text = ExtractColorLetter(GetText("@COLOR-LETTER-NearIR"));
            lblM.Text = ExtractColorLetter(GetText("@COLOR-LETTER-MidIR"));
            lblU.Text = ExtractColorLetter(GetText("@COLOR-LETTER-UV"));
            lblC.Text = ExtractColorLetter(GetText("@COLOR-LETTER-CustomInvisible"));

            Text = GetText("@ChromaPulse Camera Lighting Configuration");

            chkSharesSensor.Text = GetText("@Shares Sensor");

            // FORM
            btnNewPreset.Text = GetText("@New Preset");

            // SYSTEM TAB
            lblConfigurationName.Text = GetText("@Module Name");
            lblNumberOfLCBs.Text = GetText("@Number of Lighting Controller Boards");
            lblNumberOfSensors.Text = GetText("@Number of Sensors");
            lblSensorType.Text = GetText("@Sensor Type");
            lblFocusGateway.Text = GetText("@Use Focus Device");
            lblSensorName.Text = GetText("@Sensor Name");

            // CONFIGURATION TAB
            lblConfigurationArrayName.Text = GetText("@Array Name");
            lblConfigurationArrayType.Text = GetText("@Array Type");
            lblConfigurationNumberOfZones.Text = GetText("@Number of Zones");
            lblConfiguationeEnable.Text = GetText("@Use");
            btnReset.Text = GetText("@Reset");
            lblSelectedColor.Text = GetText("@Selected Color");
            lblVisibleColors.Text = GetText("@Visible Colors");
            lblNonVisibleColors.Text = GetText("@Non-Visible Colors");
            lblConfigCamera.Text = GetText("@Camera");

            // BOARD ASSIGNMENT TAB
            lblAssignArray.Text = GetText("@Array");
            btnClearAllAssignments.Text = GetText("@Clear All Assignments");
            btnAssignSequential.Text = GetText("@Assign Sequential Outputs");
            lblAssignSensor.Text = GetText("@Camera");

            // CALIBRATION TAB
            btnUseDefaults.Text = GetText("@Use Default Values");
            lblCalibrationWhite.Text = GetText("@White");//@^
            lblCalibrationRed.Text = GetText("@Red");//@^
            lblCalibrationGreen.Text = GetText("@Green");//@^
            lblCalibrationBlue.Text = GetText("@Blue");//@^
            lblVisible.Text = GetText("@Visible");//@^
            lblCalibrationUltraviolet.Text = GetText("@UV");//@^
            lblCalibrationCustom.Text = GetText("@Custom");//@^
            lblCalibrationMidInfrared.Text = GetText("@Mid IR");//@^
            lblCalibrationNearInfrared.Text = GetText("@Near IR");//@^
            lblNonVisible.Text = GetText("@Non-Visible");//@^
            chkUseNormalization.Text = GetText("@Use Normalization");//@^

            lblFOV.Text = GetText("@Field of View (FOV)");//@^
            lblMaxPulseDuration.Text = GetText("@Max Pulse Duration");//@^
            lblMicroseconds.Text = GetText("@microseconds");//@^
            lblInches.Text = GetText("@inches");//@^

            lblCalibrationCamera.Text = GetText("@Camera");

            btnSaveAsNewPreset.Text = GetText("@Save As New Preset");//@^
            btnSavePreset.Text = GetText("@Save Preset");//@^
            btnEditPreset.Text = GetText("@Edit Preset");//@^

            MenuItemSetRow.Text = GetText("@Set Row");
            MenuItemSetAll.Text = GetText("@Set All");
            MenuItemClearRow.Text = GetText("@Clear Row");
            MenuItemClearAll.Text = GetText("@Clear All");

            // All sixteen assign buttons share one caption, and the clear buttons below do too.
            for (int i = 0; i < m_btnsAssignArray.Length; ++i)
                m_btnsAssignArray[i].Text = GetText("@Assign");//@^

            for (int i = 0; i < m_btnsClearArray.Length; ++i)
                m_btnsClearArray[i].Text = GetText("@Clear");//@^



            // Sensor labels are numbered from 1, so slot 0 shows "Sensor 1" and slot 5 shows
            // "Sensor 6".
            for (int s = 0; s < m_lblsSensor.Length; ++s)
                m_lblsSensor[s].Text = GetText("@Sensor {0}", s + 1);//@^

        }

        string GetText(string sKeyFormat, params Selmerix.Localization.ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }


        /// <summary>
        /// Loads preset ndxPreset into the editor. It unlocks the UI, marks the session as editing
        /// an existing preset, and reuses the same working module object. The assignment helper,
        /// current sensor and camera lighting are re-derived from the loaded data, just as in the
        /// constructor.
        /// </summary>
        void BeginEditExistingPreset(int ndxPreset)
        {
            pTransPunchPanel1.Enabled = true;
            panelModule.Enabled = true;
            btnOK.Enabled = true;

            m_editingExistingPreset = true;

            // The existing m_InspectionModule instance is passed in rather than replaced. That is
            // why the dependent objects are set up again in the lines after it.
            PresetDatabase.LoadPreset(ndxPreset, m_InspectionModule);

            // The module name is read only after loading, so the label shows the loaded preset's
            // name.
            lblEditing.Text = GetText("@Editing:") + " " + m_InspectionModule.Name;

            // Rebinds the assignment helper and resets to sensor 0. Otherwise they would still
            // reflect the previous module's sensor layout.
            m_CameraLCBAssignment.Setup(m_InspectionModule);
            m_CurrentSensor = 0;
            m_CameraLighting = m_InspectionModule.SensorConfiguration[0].CameraLighting;

            // Controls are filled before the camera-lighting view is switched. After that, Save
            // Preset becomes available because a preset is now loaded.
            FillControlValues();
            ChangeCameraLighting();

            btnSavePreset.Enabled = true;

            // The baseline is taken after the controls are filled. A freshly loaded preset
            // therefore reads as unmodified until the user changes something.
            m_originalValues = new InspectionModuleDiscoveryConfiguration(m_InspectionModule);

            ValidateConfigurationName();

        }

        /// <summary>
        /// Returns true when it is fine to discard the current state. That is the case when nothing
        /// changed, or when the user answers OK or Yes in the discard prompt; any other answer
        /// returns false.
        /// </summary>
        bool ConfirmDiscardChangesIfAny()
        {
            if (!_Modified)
                return true;

            DialogResult dr = PopupDialogLib.PMessageBox.DiscardChanges();
            return (
                dr == DialogResult.OK ||
                dr == DialogResult.Yes
                );
        }


        /// <summary>
        /// Lets the user pick a preset to edit. Button updates are suspended for the whole
        /// operation. Unsaved changes must be confirmed as discarded first, and exceptions are
        /// routed through DefaultExceptionHandler.
        /// </summary>
        void Event_btnEditPreset_ButtonPressed(object sender, EventArgs e)
        {
            SuspendUpdateButtonsEnabled();

            try
            {
                // This early return still runs the finally block, so updates are always resumed.
                if (!ConfirmDiscardChangesIfAny())
                    return;

                // The using block disposes the selection dialog even when loading the chosen
                // preset throws.
                using (FormSelectInspectionModule frm = new FormSelectInspectionModule(
                    GetText("@Edit Presets Module")
                    ))
                {
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        // Only an OK result loads a preset. Cancelling the selection leaves the
                        // current editor state as it was.
                        BeginEditExistingPreset(frm._PresetNumber);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
            finally
            {
                // Runs on every path (normal, early return or exception), so the Suspender is
                // always released.
                ResumeUpdateButtonsEnabled();
            }
        }
    }
}
