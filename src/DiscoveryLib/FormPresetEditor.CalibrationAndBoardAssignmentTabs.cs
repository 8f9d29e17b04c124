/*
 * Drives two tabs of a preset editor form. The first sets zone colors and calibration values. The
 * second maps each active zone of a lighting array to a board, strobe and output slot. Edits are
 * written straight into m_CameraLighting, while m_CameraLCBAssignment records which slots are
 * taken, so each assignment is paired with AssignOutput and each release with FreeOutput. The
 * board, strobe and output combo boxes cascade: choosing a board refills the strobes, and choosing
 * a strobe refills the outputs. Most handlers run between SuspendUpdateButtonsEnabled and
 * ResumeUpdateButtonsEnabled and pass exceptions to DefaultExceptionHandler, which rethrows only
 * when it returns true.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ChromaPulseLib;
using LaneConfigurationLib;
using GUIElementsLib;
using PopupDialogLib;
using WelsaRia;
using Misc.GUI;
using Misc.Exceptions;
using Selmerix.Localization;

namespace DiscoveryLib
{
	public partial class FormPresetEditor : PShadowForm
	{
		private PPopupMenu contextMenuStrip1;
        private PTransOKButton btnOK;
		private PTransTextButton btnSavePreset;
		private PTransTextButton btnSaveAsNewPreset;
		PTransCheckBox chkUseNormalization;
		private Label lblCalibrationColorCustom;
		private Label lblCalibrationColorUltraviolet;
		private Label lblCalibrationColorMidInfrared;
		private Label lblCalibrationColorNearInfrared;
		private Label lblCalibrationColorWhite;
		private Label lblCalibrationColorBlue;
		private Label lblCalibrationColorGreen;
		private Label lblCalibrationColorRed;
		private KeypadControl keypadControl1;
		private TextBox txtFOV;
		private TextBox txtCalibrationMaxPulse;
		private PTransComboBox cmbOutput;
		private PTransComboBox cmbBoxStrobe;
		private PTransComboBox cmbBoard;
		private PictureBox picSelectedArray;
		private PTransComboBox cmbArray;
		private Button btnSelectedColor;
		private TextBox txtConfigurationName;
        private PTransLabel lblModuleNameInfo;
        private PTransLabel lblSaveAsNewInfo;

		/// <summary>
		/// Index of the array shown on the board assignment tab. It is set from m_ArrayComboItems
		/// when cmbArray changes, and every per-zone assignment handler uses it.
		/// </summary>
		private int m_CurrentArray;
		private LightArrayGraphics m_LightArrayGraphics;
		private LightingIntensities m_Intensities;
		/// <summary>
		/// Color code that the Set Row context menu item applies; it is changed through
		/// SetConfigurationColor.
		/// </summary>
		private int m_ConfigurationColor;
		/// <summary>
		/// Row chosen by the last right-click: 0 means zones 0 to 7 and 1 means zones 8 to 15.
		/// </summary>
		private int m_ContextMenuRow;
		private int m_ContextMenuArrayNumber;
		private InspectionModuleDiscoveryConfiguration m_InspectionModule;
        /// <summary>
        /// Holds the preset's values as loaded; ValidateConfigurationName uses its Name to find the
        /// preset's own place in m_existingPresetNames.
        /// </summary>
        private InspectionModuleDiscoveryConfiguration m_originalValues;
        /// <summary>
        /// Record of occupied board, strobe and output slots; the combo box fill methods consult it
        /// and the assign and clear handlers update it.
        /// </summary>
        private CameraLCBAssignment m_CameraLCBAssignment;
		private CameraLightingModule m_CameraLighting;
        private List<String> m_existingPresetNames;
        /// <summary>
        /// Nesting counter that stays above zero while the Fill methods write into controls, so
        /// ExtractCalibrationControlValues returns without reading half-filled controls.
        /// </summary>
        private int m_ctrSettingControlValues = 0;
        /// <summary>
        /// When true, the name is checked excluding the preset's own original name, and Save As New
        /// can be enabled.
        /// </summary>
        private bool m_editingExistingPreset = false;

		#region Event Handlers
		/// <summary>
		/// Recolors eight zones of the array that was right-clicked last. Row 0 covers zones 0 to 7
		/// and row 1 covers zones 8 to 15, because SetZoneColor's end zone is exclusive.
		/// </summary>
		private void Event_MenuItemSetRow_Click(object sender, EventArgs e)
		{
			SuspendUpdateButtonsEnabled();
			try
			{
				if(m_ContextMenuRow == 0)
				{
					SetZoneColor(m_ContextMenuArrayNumber, 0, 8, m_ConfigurationColor);
				}
				else
				{
					SetZoneColor(m_ContextMenuArrayNumber, 8, 16, m_ConfigurationColor);
				}
			}
			catch (Exception ex) {if (DefaultExceptionHandler.Handle(ex)) throw;}
			ResumeUpdateButtonsEnabled();
		}

		/// <summary>
		/// Acts only on the right button. It records the clicked array and its row of eight, so
		/// zone 11 gives row 1, then opens the menu at the click point relative to that zone's
		/// button.
		/// </summary>
		private void Event_ArrayButton_MouseDown(object sender, MouseEventArgs e)
		{
			SuspendUpdateButtonsEnabled();
			try
			{
				Control tanSender = (Control)sender;
				ControlArrayTag myTag = (ControlArrayTag)tanSender.Tag;

				if(e.Button == MouseButtons.Right)
				{
					m_ContextMenuArrayNumber = myTag._NdxArray;
					if(myTag._NdxZone < 8)
					{
						m_ContextMenuRow = 0;
					}
					else
					{
						m_ContextMenuRow = 1;
					}
					contextMenuStrip1.Show(m_btnsConfigurationZone[myTag._NdxArray, myTag._NdxZone], new Point(e.X, e.Y));
				}
			}
			catch (Exception ex) {if (DefaultExceptionHandler.Handle(ex)) throw;}
			ResumeUpdateButtonsEnabled();
		}

		/// <summary>
		/// The configuration number is read before Reset so the preset can be reloaded by that
		/// number. A negative number skips the reload and leaves the module in its reset state.
		/// Both tabs are then redrawn.
		/// </summary>
		private void Event_btnReset_Click(object sender, EventArgs e)
		{
			SuspendUpdateButtonsEnabled();
			try
			{
				int configurationNumber = m_InspectionModule.ConfigurationNumber;
				m_InspectionModule.Reset();
				if(configurationNumber >= 0)
				{
                    PresetDatabase.LoadPreset(configurationNumber, m_InspectionModule);
				}
				DisplayConfiguration();
                DisplayCalibrationSettings();
			}
			catch (Exception ex) {if (DefaultExceptionHandler.Handle(ex)) throw;}
			ResumeUpdateButtonsEnabled();
		}

		private void Event_picArrayKeyboard_Click(object sender, EventArgs e)
		{
		}
		#endregion

		/// <summary>
		/// Fills one array's controls from m_CameraLighting. The zone-count combo is zero-based, so
		/// 4 active zones selects index 3. A disabled array gets blank text, combos deselected with
		/// -1, and all 16 zone buttons hidden.
		/// </summary>
		private void DisplayArrayConfiguration(int ArrayNumber)
		{
			bool enabled = m_CameraLighting.Arrays[ArrayNumber].Enabled;
			m_chksConfigurationEnable[ArrayNumber].Checked = enabled;
			m_txtsArrayName[ArrayNumber].Enabled = enabled;
			m_picsArrayKeyboard[ArrayNumber].Enabled = enabled;
			m_cmbsArrayType[ArrayNumber].Enabled = enabled;
			m_cmbsNumberOfZones[ArrayNumber].Enabled = enabled;
			m_panelsArrayColors[ArrayNumber].Enabled = enabled;

			if(enabled)
			{
				m_txtsArrayName[ArrayNumber].Text = m_CameraLighting.Arrays[ArrayNumber].UserArrayName;
				m_cmbsArrayType[ArrayNumber].SelectedIndex = m_CameraLighting.Arrays[ArrayNumber].LightType;
				m_cmbsNumberOfZones[ArrayNumber].SelectedIndex = m_CameraLighting.Arrays[ArrayNumber].NumberOfActiveZones - 1;
				DisplayZoneConfiguration(ArrayNumber);
			}
			else
			{
				m_txtsArrayName[ArrayNumber].Text = "";
				m_cmbsArrayType[ArrayNumber].SelectedIndex = -1;
				m_cmbsNumberOfZones[ArrayNumber].SelectedIndex = -1;
				for(int i = 0 ; i < 16 ; i++)
				{
					m_btnsConfigurationZone[ArrayNumber, i].Visible = false;
				}
			}

			ShowArray(ArrayNumber);
		}

		/// <summary>
		/// Shows the first NumberOfActiveZones of the 16 zone buttons, each painted with its zone's
		/// color, and hides the rest.
		/// </summary>
		private void DisplayZoneConfiguration(int ArrayNumber)
		{
			for(int i = 0 ; i < 16 ; i++)
			{
				if(i < m_CameraLighting.Arrays[ArrayNumber].NumberOfActiveZones)
				{
					m_btnsConfigurationZone[ArrayNumber, i].Visible = true;
					m_btnsConfigurationZone[ArrayNumber, i].BackColor = DisplayColors.Background(m_CameraLighting.Arrays[ArrayNumber].ZoneColor[i]);
				}
				else
				{
					m_btnsConfigurationZone[ArrayNumber, i].Visible = false;
				}
			}
		}

		/// <summary>
		/// Stores the color for later Set Row use and shows it on the selected-color button.
		/// </summary>
		private void SetConfigurationColor(int Color)
		{
			m_ConfigurationColor = Color;
			btnSelectedColor.BackColor = DisplayColors.Background(Color);
			UpdateButtonsEnabled();
		}

		/// <summary>
		/// Redraws all eight arrays in order.
		/// </summary>
		private void DisplayConfiguration()
		{
			for(int i = 0 ; i < 8 ; i++)
			{
				DisplayArrayConfiguration(i);
			}
		}

		/// <summary>
		/// The picture is drawn only for enabled arrays; disabled ones are hidden instead.
		/// </summary>
		private void ShowArray(int ArrayNumber)
		{
			if(m_CameraLighting.Arrays[ArrayNumber].Enabled)
			{
				m_picsArray[ArrayNumber].Visible = true;
				m_LightArrayGraphics.DrawArrayGraphic(m_picsArray[ArrayNumber], ArrayNumber, m_Intensities, false);
			}
			else
			{
				m_picsArray[ArrayNumber].Visible = false;
			}
		}

		/// <summary>
		/// Writes the color into both the model and the zone buttons from StartZone up to, but not
		/// including, EndZone. There is no bounds check, so both values must lie within 0 to 16.
		/// </summary>
		private void SetZoneColor(int ArrayNumber, int StartZone, int EndZone, int Color)
		{
			for(int i = StartZone ; i < EndZone ; i++)
			{
				m_CameraLighting.Arrays[ArrayNumber].ZoneColor[i] = Color;
				m_btnsConfigurationZone[ArrayNumber, i].BackColor = DisplayColors.Background(Color);
			}
		}

		#region Initialize Calibration Tab
		/// <summary>
		/// Paints each calibration color label with the display color of its light type, then loads
		/// the current calibration values into the controls.
		/// </summary>
		private void InitializeCalibrationTab()
		{
			lblCalibrationColorRed.BackColor = DisplayColors.Background((int)GUI_SYSGEN_CONSTANTS.LT_COUNT.LT_COLOR_RED);
			lblCalibrationColorGreen.BackColor = DisplayColors.Background((int)GUI_SYSGEN_CONSTANTS.LT_COUNT.LT_COLOR_GREEN);
			lblCalibrationColorBlue.BackColor = DisplayColors.Background((int)GUI_SYSGEN_CONSTANTS.LT_COUNT.LT_COLOR_BLUE);
			lblCalibrationColorWhite.BackColor = DisplayColors.Background((int)GUI_SYSGEN_CONSTANTS.LT_COUNT.LT_COLOR_WHITE);
			lblCalibrationColorNearInfrared.BackColor = DisplayColors.Background((int)GUI_SYSGEN_CONSTANTS.LT_COUNT.LT_COLOR_NEAR_INFRARED);
			lblCalibrationColorMidInfrared.BackColor = DisplayColors.Background((int)GUI_SYSGEN_CONSTANTS.LT_COUNT.LT_COLOR_MID_INFRARED);
			lblCalibrationColorUltraviolet.BackColor = DisplayColors.Background((int)GUI_SYSGEN_CONSTANTS.LT_COUNT.LT_COLOR_ULTRA_VIOLET);
			lblCalibrationColorCustom.BackColor = DisplayColors.Background((int)GUI_SYSGEN_CONSTANTS.LT_COUNT.LT_COLOR_CUSTOM);

			DisplayCalibrationSettings();
		}

		private void Event_tabCalibration_Click(object sender, EventArgs e)
		{
			SuspendUpdateButtonsEnabled();
			try
			{
				DisplayCalibrationSettings();
			}
			catch (Exception ex) {if (DefaultExceptionHandler.Handle(ex)) throw;}
			ResumeUpdateButtonsEnabled();
		}

		/// <summary>
		/// The sender is cast to TextBox, so this handler may only be wired to text boxes. The
		/// keypad then types into the clicked box using the same layout as the field-of-view box.
		/// </summary>
		private void Event_txtCalibrationColor_Click(object sender, EventArgs e)
		{
			SuspendUpdateButtonsEnabled();
			try
			{
				TextBox senderTextBox = (TextBox)sender;
				keypadControl1.KeyLayout = KeypadControl.KeypadLayout.decimal1digit2;
				keypadControl1.TargetControl = senderTextBox;
			}
			catch (Exception ex) {if (DefaultExceptionHandler.Handle(ex)) throw;}
			ResumeUpdateButtonsEnabled();
		}

		private void Event_txtCalibrationColor_TextChanged(object sender, EventArgs e)
		{
			SuspendUpdateButtonsEnabled();
			ResumeUpdateButtonsEnabled();
		}

		/// <summary>
		/// The max pulse box uses an integer keypad layout, unlike the decimal layout of the color
		/// and field-of-view boxes.
		/// </summary>
		private void Event_txtCalibrationMaxPulse_Click(object sender, EventArgs e)
		{
			SuspendUpdateButtonsEnabled();
			try
			{
				keypadControl1.KeyLayout = KeypadControl.KeypadLayout.integerDecimalDigits5;
				keypadControl1.TargetControl = txtCalibrationMaxPulse;
			}
			catch (Exception ex) {if (DefaultExceptionHandler.Handle(ex)) throw;}
			ResumeUpdateButtonsEnabled();
		}

		private void Event_txtFOV_Click(object sender, EventArgs e)
		{
			SuspendUpdateButtonsEnabled();
			try
			{
				keypadControl1.KeyLayout = KeypadControl.KeypadLayout.decimal1digit2;
				keypadControl1.TargetControl = txtFOV;
			}
			catch (Exception ex) {if (DefaultExceptionHandler.Handle(ex)) throw;}
			ResumeUpdateButtonsEnabled();
		}

		/// <summary>
		/// Resets the calibration in the model first, then refreshes the controls. The fill raises
		/// m_ctrSettingControlValues, so these writes are not read back.
		/// </summary>
		private void Event_btnUseDefaults_Click(object sender, EventArgs e)
		{
			SuspendUpdateButtonsEnabled();
			try
			{
				m_CameraLighting.SetDefaultCalibration();
				FillCalibrationControlValues();
			}
			catch (Exception ex) {if (DefaultExceptionHandler.Handle(ex)) throw;}
			ResumeUpdateButtonsEnabled();
		}

		/// <summary>
		/// Copies control text into the calibration. Text that fails to parse is skipped and the
		/// model keeps its previous value, so "abc" in a color box changes nothing. Normalization
		/// is copied every time, and floatValue is reused for the field of view.
		/// </summary>
		private void ExtractCalibrationControlValues()
		{
			if ( m_ctrSettingControlValues > 0 )
				return;
			// we only need one value converted below...
            float floatValue;
            for (int i = 0; i < 8; i++)
            {
                if (float.TryParse(m_txtsCalibrationColor[i].Text, out floatValue))
                {
                    m_CameraLighting.Calibration.SetColor(i, floatValue);
                }
            }
			m_CameraLighting.Calibration.Normalization = chkUseNormalization.Checked;
            int intValue;
            if (int.TryParse(txtCalibrationMaxPulse.Text, out intValue))
            {
                m_CameraLighting.Calibration.MaxPulse = intValue;
            }
            if (float.TryParse(txtFOV.Text, out floatValue))
            {
				m_CameraLighting.PhysicalPartSize = floatValue;
			}
		}

		/// <summary>
		/// The counter is raised around the writes so that any extraction attempted meanwhile
		/// returns at once.
		/// </summary>
		private void FillCalibrationControlValues()
		{
			m_ctrSettingControlValues++;
			for ( int loop = 0; loop < 8; loop++ )
				m_txtsCalibrationColor[loop].Text = m_CameraLighting.Calibration.GetColor(loop).ToString();
			chkUseNormalization.Checked = m_CameraLighting.Calibration.Normalization;
			txtCalibrationMaxPulse.Text = m_CameraLighting.Calibration.MaxPulse.ToString();
			txtFOV.Text = m_CameraLighting.PhysicalPartSize.ToString();
			m_ctrSettingControlValues--;
		}

		/// <summary>
		/// The outer increment keeps the counter above zero across both fills, not only within each
		/// one.
		/// </summary>
		private void FillControlValues()
		{
			m_ctrSettingControlValues++;
			FillCalibrationControlValues();
			FillInspectionModuleInformation();
			m_ctrSettingControlValues--;
		}

		/// <summary>
		/// Calibration values are read before module information; each part can be called on its
		/// own elsewhere.
		/// </summary>
		private void ExtractControlValues()
		{
			ExtractCalibrationControlValues();
			ExtractInspectionModuleInformationValues();
		}

		private void DisplayCalibrationSettings()
		{
			FillCalibrationControlValues();
		}

		#endregion

		#region Initialize Board Assignment Tab
		/// <summary>
		/// Hides all 16 zone rows until an array is chosen. Slot 0 of each combo map is preset to
		/// -1, and a blank bitmap sized to picSelectedArray gives the later drawing a surface.
		/// </summary>
		private void InitializeBoardAssignmentTab()
		{
			m_CurrentArray = 0;

			m_BoardComboItems[0] = -1;
			m_StrobeComboItems[0] = -1;
			m_OutputComboItems[0] = -1;
			for(int i = 0 ; i < 16 ; i++)
			{
				m_lblsZone[i].Visible = false;
				m_lblsZoneColor[i].Visible = false;
				m_txtsBoard[i].Visible = false;
				m_txtsStrobe[i].Visible = false;
				m_txtsOutput[i].Visible = false;
				m_btnsAssignArray[i].Visible = false;
				m_btnsClearArray[i].Visible = false;
			}
			Bitmap thebitmap = new Bitmap(picSelectedArray.Width, picSelectedArray.Height);
			this.picSelectedArray.Image = thebitmap;
		}

		private void Event_cmbArray_SelectedIndexChanged(object sender, EventArgs e)
		{
			SuspendUpdateButtonsEnabled();
			try
			{
				if(cmbArray.SelectedIndex != -1)
				{
					// The combo position is not the array index, because only enabled arrays are
					// listed; m_ArrayComboItems translates it.
					m_CurrentArray = m_ArrayComboItems[cmbArray.SelectedIndex];
					ChangeArray();
				}
			}
			catch (Exception ex) {if (DefaultExceptionHandler.Handle(ex)) throw;}
			ResumeUpdateButtonsEnabled();
		}

		/// <summary>
		/// Frees the slot of every assigned active zone in all eight arrays and marks it unassigned
		/// with board -1. Strobe and output numbers stay stored, but the display ignores them once
		/// board is -1. Only the current array's rows are redrawn.
		/// </summary>
		private void Event_btnClearAllAssignments_Click(object sender, EventArgs e)
		{
			SuspendUpdateButtonsEnabled();
			try
			{
				for ( int tempArray = 0; tempArray < 8; tempArray++ )
				{
					for ( int tempZone = 0; tempZone < m_CameraLighting.Arrays[tempArray].NumberOfActiveZones; tempZone++ )
					{
						if (m_CameraLighting.Arrays[tempArray].ZoneBoardNumber[tempZone] != -1) 
						{
							m_CameraLCBAssignment.FreeOutput(m_CameraLighting.Arrays[tempArray].ZoneBoardNumber[tempZone], 
								m_CameraLighting.Arrays[tempArray].ZoneStrobeNumber[tempZone],
								m_CameraLighting.Arrays[tempArray].ZoneOutputNumber[tempZone]);
							m_CameraLighting.Arrays[tempArray].ZoneBoardNumber[tempZone] = -1;
						}
					}
				}
				for ( int Zone = 0; Zone < m_CameraLighting.Arrays[m_CurrentArray].NumberOfActiveZones; Zone++ )
				{
					UpdateZoneAssignmentDisplay(Zone);
				}
				UpdateBoardComboBox();
			}
			catch (Exception ex) {if (DefaultExceptionHandler.Handle(ex)) throw;}
			ResumeUpdateButtonsEnabled();
		}

		/// <summary>
		/// Gives zone Z the output output+Z on the chosen board and strobe. For example, starting
		/// at output 3 with 4 zones gives outputs 3, 4, 5 and 6. The loop stops at the first
		/// unavailable slot, so later zones keep their old assignments. The board combo is
		/// refreshed afterwards, which also empties the strobe and output lists.
		/// </summary>
		private void Event_btnAssignSequential_Click(object sender, EventArgs e)
		{
			SuspendUpdateButtonsEnabled();
			try
			{
				if(cmbBoard.SelectedIndex != -1 && cmbBoxStrobe.SelectedIndex != -1
					&& cmbOutput.SelectedIndex != -1)
				{
					int board = m_BoardComboItems[cmbBoard.SelectedIndex];
					int strobe = m_StrobeComboItems[cmbBoxStrobe.SelectedIndex];
					int output = m_OutputComboItems[cmbOutput.SelectedIndex];
					for ( int Zone = 0; Zone < m_CameraLighting.Arrays[m_CurrentArray].NumberOfActiveZones; Zone++ )
					{
						if (!m_CameraLCBAssignment.OutputIsAvailable(board, strobe, output+Zone)) 
						{
							break;
						}
						if ( m_CameraLighting.Arrays[m_CurrentArray].ZoneBoardNumber[Zone] != -1 )
						{
							m_CameraLCBAssignment.FreeOutput ( 
								m_CameraLighting.Arrays[m_CurrentArray].ZoneBoardNumber[Zone],
								m_CameraLighting.Arrays[m_CurrentArray].ZoneStrobeNumber[Zone],
								m_CameraLighting.Arrays[m_CurrentArray].ZoneOutputNumber[Zone] );
						}
						m_CameraLighting.Arrays[m_CurrentArray].ZoneBoardNumber[Zone] = board;
						m_CameraLighting.Arrays[m_CurrentArray].ZoneStrobeNumber[Zone] = strobe;
						m_CameraLighting.Arrays[m_CurrentArray].ZoneOutputNumber[Zone] = output+Zone;
						m_CameraLCBAssignment.AssignOutput(board, strobe, output+Zone);
						UpdateZoneAssignmentDisplay(Zone);
					}
					UpdateBoardComboBox();
				}
			}
			catch (Exception ex) {if (DefaultExceptionHandler.Handle(ex)) throw;}
			ResumeUpdateButtonsEnabled();
		}

		/// <summary>
		/// Part of the cascade: a new board refills the strobe list and empties the outputs.
		/// </summary>
		private void Event_cmbBoard_SelectedIndexChanged(object sender, EventArgs e)
		{
			SuspendUpdateButtonsEnabled();
			try
			{
				UpdateStrobeComboBox();
			}
			catch (Exception ex) {if (DefaultExceptionHandler.Handle(ex)) throw;}
			ResumeUpdateButtonsEnabled();
		}

		/// <summary>
		/// A new strobe refills the output list for the selected board.
		/// </summary>
		private void Event_cmbStrobe_SelectedIndexChanged(object sender, EventArgs e)
		{
			SuspendUpdateButtonsEnabled();
			try
			{
				UpdateOutputComboBox();
			}
			catch (Exception ex) {if (DefaultExceptionHandler.Handle(ex)) throw;}
			ResumeUpdateButtonsEnabled();
		}

		private void Event_cmbOutput_SelectedIndexChanged(object sender, EventArgs e)
		{
			SuspendUpdateButtonsEnabled();
			ResumeUpdateButtonsEnabled();
		}

		/// <summary>
		/// Lists only enabled arrays, showing them 1-based. For example, with arrays 0 and 3
		/// enabled the items are "1 - name" and "4 - name", and m_ArrayComboItems becomes [0, 3].
		/// Entries past the count keep old values but are unreachable from the combo.
		/// </summary>
		private void UpdateBoardAssignmentArrayList()
		{
			int ArrayCounter = 0;

			cmbArray.Items.Clear();
			for(int i = 0 ; i < 8 ; i++)
			{
				if(m_CameraLighting.Arrays[i].Enabled)
				{
					m_ArrayComboItems[ArrayCounter++] = i;
					cmbArray.Items.Add((i+1).ToString() + " - " + m_CameraLighting.Arrays[i].UserArrayName);
				}
			}
		}
		#endregion

		/// <summary>
		/// Enables OK and Save Preset only while _Modified is true. This can override the Save
		/// Preset state set by ValidateConfigurationName.
		/// </summary>
		private void UpdateButtonsEnabled()
		{
			bool enable = _Modified;
			btnOK.Enabled = enable;
			btnSavePreset.Enabled = enable;
		}

		/// <summary>
		/// Shows one row per active zone of m_CurrentArray with its color and assignment, redraws
		/// the selected array picture, and refreshes the board combo, which empties the strobe and
		/// output lists.
		/// </summary>
		private void ChangeArray()
		{
			for(int i = 0 ; i < 16 ; i++)
			{
				bool act = i < m_CameraLighting.Arrays[m_CurrentArray].NumberOfActiveZones;
				m_lblsZone[i].Visible = act;
				m_lblsZoneColor[i].Visible = act;
				m_txtsBoard[i].Visible = act;
				m_txtsStrobe[i].Visible = act;
				m_txtsOutput[i].Visible = act;
				m_btnsAssignArray[i].Visible = act;
				m_btnsClearArray[i].Visible = act;
				if(act)
				{
					m_lblsZoneColor[i].BackColor = 
						DisplayColors.Background(m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[i]);
					UpdateZoneAssignmentDisplay(i);
				}
			}
			m_LightArrayGraphics.DrawArrayGraphic(picSelectedArray, m_CurrentArray, m_Intensities, false);
			UpdateBoardComboBox();
		}

		/// <summary>
		/// Board -1 marks a zone as unassigned. Stored numbers are zero-based but shown one-based,
		/// so board 0 displays as "Board 1". Assigned zones are green and unassigned ones gray.
		/// </summary>
		private void UpdateZoneAssignmentDisplay(int ZoneNumber)
		{
			if(m_CameraLighting.Arrays[m_CurrentArray].ZoneBoardNumber[ZoneNumber] != -1)
			{
			    // "Board {0}"
				m_txtsBoard[ZoneNumber].Text = GetText("@Board {0}", m_CameraLighting.Arrays[m_CurrentArray].ZoneBoardNumber[ZoneNumber] + 1);
				m_txtsBoard[ZoneNumber].BackColor = Color.LightGreen;
                // "Strobe {0}"
				m_txtsStrobe[ZoneNumber].Text = GetText("@Strobe {0}", m_CameraLighting.Arrays[m_CurrentArray].ZoneStrobeNumber[ZoneNumber] + 1);
				m_txtsStrobe[ZoneNumber].BackColor = Color.LightGreen;
                // "Output {0}"
				m_txtsOutput[ZoneNumber].Text = GetText("@Output {0}", m_CameraLighting.Arrays[m_CurrentArray].ZoneOutputNumber[ZoneNumber] + 1);
				m_txtsOutput[ZoneNumber].BackColor = Color.LightGreen;
			}
			else
			{
				m_txtsBoard[ZoneNumber].Text = "";
				m_txtsBoard[ZoneNumber].BackColor = Color.LightGray;
				m_txtsStrobe[ZoneNumber].Text = "";
				m_txtsStrobe[ZoneNumber].BackColor = Color.LightGray;
				m_txtsOutput[ZoneNumber].Text = "";
				m_txtsOutput[ZoneNumber].BackColor = Color.LightGray;
			}
		}

		/// <summary>
		/// Lists boards 0 to 3 that still report availability, recording each hardware index in
		/// m_BoardComboItems. The strobe and output lists are cleared because they depend on the
		/// board selection that this rebuild drops.
		/// </summary>
		private void UpdateBoardComboBox()
		{
			int Counter = 0;
			cmbBoard.Items.Clear();
			cmbBoxStrobe.Items.Clear();
			cmbOutput.Items.Clear();
			for ( int tempBoard = 0; tempBoard < 4; tempBoard++ )
			{
				int Display = tempBoard+1;
				if (m_CameraLCBAssignment.BoardIsAvailable(tempBoard))
				{
    				// "Board {0}"
					cmbBoard.Items.Add ( GetText("@Board {0}", Display) );
					m_BoardComboItems[Counter++] = tempBoard;
				}
			}
		}

		private void UpdateStrobeComboBox()
		{
			// -1 stands for no board selected, so the strobe list stays empty.
			int tempBoard = -1;

			if(cmbBoard.SelectedIndex != -1)
			{
				tempBoard = m_BoardComboItems[cmbBoard.SelectedIndex];
			}
			cmbBoxStrobe.Items.Clear();
			cmbOutput.Items.Clear();
			if(tempBoard >= 0)
			{
				int Counter = 0;
				for ( int tempStrobe = 0; tempStrobe < 4; tempStrobe++ )
				{
					if (m_CameraLCBAssignment.StrobeIsAvailable(tempBoard, tempStrobe))
					{
    				    //  "Strobe {0}"
						cmbBoxStrobe.Items.Add ( GetText("@Strobe {0}", tempStrobe+1) );
						m_StrobeComboItems[Counter++] = tempStrobe;
					}
				}
			}
		}

		/// <summary>
		/// Needs both a board and a strobe selected; otherwise the output list is left empty.
		/// Outputs 0 to 15 are checked.
		/// </summary>
		private void UpdateOutputComboBox()
		{
			int tempBoard = -1;
			int tempStrobe = -1;

			if(cmbBoard.SelectedIndex != -1)
			{
				tempBoard = m_BoardComboItems[cmbBoard.SelectedIndex];
				if(cmbBoxStrobe.SelectedIndex != -1)
				{
					tempStrobe = m_StrobeComboItems[cmbBoxStrobe.SelectedIndex];
				}
			}
			cmbOutput.Items.Clear();
			if(tempBoard != -1 && tempStrobe != -1)
			{
				int Counter = 0;
				for ( int tempOutput = 0; tempOutput < 16; tempOutput++ )
				{
					if ( m_CameraLCBAssignment.OutputIsAvailable ( tempBoard, tempStrobe, tempOutput ) )
					{
						// "Output {0}"
						cmbOutput.Items.Add ( GetText("@Output {0}", tempOutput+1) );
						m_OutputComboItems[Counter++] = tempOutput;
					}
				}
			}
		}

		/// <summary>
		/// Requires all three combos to have a selection. The zone's previous slot is freed before
		/// the new one is recorded, so a reassigned zone does not keep two slots. The board combo
		/// is then rebuilt so the used slot drops out of availability.
		/// </summary>
		private void Event_AssignArrayButton_Click(object sender, EventArgs e)
		{
			SuspendUpdateButtonsEnabled();
			try
			{
				Control tanSender = (Control)sender;
				ControlArrayTag myTag = (ControlArrayTag)tanSender.Tag;

				if(cmbBoard.SelectedIndex != -1 && cmbBoxStrobe.SelectedIndex != -1
					&& cmbOutput.SelectedIndex != -1)
				{
					if(m_CameraLighting.Arrays[m_CurrentArray].ZoneBoardNumber[myTag._NdxZone] != -1)
					{
						m_CameraLCBAssignment.FreeOutput(m_CameraLighting.Arrays[m_CurrentArray].ZoneBoardNumber[myTag._NdxZone], 
							m_CameraLighting.Arrays[m_CurrentArray].ZoneStrobeNumber[myTag._NdxZone],
							m_CameraLighting.Arrays[m_CurrentArray].ZoneOutputNumber[myTag._NdxZone]);
					}

					m_CameraLighting.Arrays[m_CurrentArray].ZoneBoardNumber[myTag._NdxZone] = 
						m_BoardComboItems[cmbBoard.SelectedIndex];
					m_CameraLighting.Arrays[m_CurrentArray].ZoneStrobeNumber[myTag._NdxZone] = 
						m_StrobeComboItems[cmbBoxStrobe.SelectedIndex];
					m_CameraLighting.Arrays[m_CurrentArray].ZoneOutputNumber[myTag._NdxZone] = 
						m_OutputComboItems[cmbOutput.SelectedIndex];

					m_CameraLCBAssignment.AssignOutput(
						m_BoardComboItems[cmbBoard.SelectedIndex],
						m_StrobeComboItems[cmbBoxStrobe.SelectedIndex],
						m_OutputComboItems[cmbOutput.SelectedIndex]);
					UpdateZoneAssignmentDisplay(myTag._NdxZone);
					UpdateBoardComboBox();
				}
			}
			catch (Exception ex) {if (DefaultExceptionHandler.Handle(ex)) throw;}
			ResumeUpdateButtonsEnabled();
		}

		/// <summary>
		/// Frees the zone's slot only if it is assigned, but refreshes the row and board list in
		/// either case.
		/// </summary>
		private void Event_btnClear_Click(object sender, EventArgs e)
		{
			SuspendUpdateButtonsEnabled();
			try
			{
				PTransTextButton tanSender = (PTransTextButton)sender;
				ControlArrayTag myTag = (ControlArrayTag)tanSender.Tag;

				if(m_CameraLighting.Arrays[m_CurrentArray].ZoneBoardNumber[myTag._NdxZone] != -1)
				{
					m_CameraLCBAssignment.FreeOutput(m_CameraLighting.Arrays[m_CurrentArray].ZoneBoardNumber[myTag._NdxZone], 
						m_CameraLighting.Arrays[m_CurrentArray].ZoneStrobeNumber[myTag._NdxZone],
						m_CameraLighting.Arrays[m_CurrentArray].ZoneOutputNumber[myTag._NdxZone]);
					m_CameraLighting.Arrays[m_CurrentArray].ZoneBoardNumber[myTag._NdxZone] = -1;
				}

				UpdateZoneAssignmentDisplay(myTag._NdxZone);
				UpdateBoardComboBox();
			}
			catch (Exception ex) {if (DefaultExceptionHandler.Handle(ex)) throw;}
			ResumeUpdateButtonsEnabled();
		}

		/// <summary>
		/// Overload for callers that need only the result, not the kind of conflict.
		/// </summary>
		private Misc.GUI.ValidationResult ValidateName(String name, int ndxRenaming)
		{
			Misc.GUI.NameValidationValue nameValidationValue;
			return ValidateName(name, ndxRenaming, out nameValidationValue);
		}

		/// <summary>
		/// Returns "(null)" for an index outside the list instead of throwing, since the message
		/// lambdas pass whatever index they receive.
		/// </summary>
		private Name GetPresetName(int ndx)
		{
			return (0 <= ndx && ndx < m_existingPresetNames.Count) ? (Name)m_existingPresetNames[ndx] : (Name)"(null)";
		}

		/// <summary>
		/// Each lambda builds the message for one kind of conflict (exact duplicate, spacing-only
		/// difference, case-only difference) from the index of the conflicting name.
		/// </summary>
		private Misc.GUI.ValidationResult ValidateName(String name, int ndxRenaming, out Misc.GUI.NameValidationValue nameValidationValue)
		{
			return Misc.GUI.TextValidation.ValidateNameAgainstExistingNames(
				name, m_existingPresetNames, ndxRenaming, out nameValidationValue, 
                ndx => Msg.S(Str.Another_module_with_the_same_name_already_exists_.Dflt), 
                ndx => Msg.S(Str.The_existing_module_R0_only_differs_in_the_number_of_spaces_.Dflt, GetPresetName(ndx)), 
                ndx => Msg.S(Str.The_existing_module_R0_only_differs_in_case_.Dflt, GetPresetName(ndx)));
		}

		/// <summary>
		/// Runs two checks. result uses the preset's own original index, when editing, to decide
		/// Save Preset. resultAll uses -1 to decide Save As New. After the second call,
		/// nameValidationValue holds resultAll's detail, which the switch below uses. The info
		/// label appears for any result other than OK, warnings included.
		/// </summary>
		private Misc.GUI.ValidationResult ValidateConfigurationName()
		{
            // check name against the original value...
            var ndx = -1;
            if (m_editingExistingPreset)
                ndx = m_existingPresetNames.IndexOf(m_originalValues.Name);
            Misc.GUI.NameValidationValue nameValidationValue;
            Misc.GUI.ValidationResult result = ValidateName(txtConfigurationName.Text, ndx, out nameValidationValue);

            // and against all values...
            Misc.GUI.ValidationResult resultAll = ValidateName(txtConfigurationName.Text, -1, out nameValidationValue);

            // set the message...
			lblModuleNameInfo.Visible = result._Value != Misc.GUI.ValidationResult.Value.OK;
			lblModuleNameInfo.Text = result._Text;

			// are the results blocking...?
            bool okToSaveChanges = result._Value != Misc.GUI.ValidationResult.Value.Error;
            bool okToSaveAsNew = resultAll._Value != Misc.GUI.ValidationResult.Value.Error;

		    // buttons...
			btnSaveAsNewPreset.Enabled = okToSaveAsNew && m_editingExistingPreset;
            btnSavePreset.Enabled = okToSaveChanges;

		    bool showSaveAsNewInfo = false;
            if ( m_editingExistingPreset  )
            {
                if ( !okToSaveAsNew )
                {
                    switch ( nameValidationValue )
                    {
                        case NameValidationValue.NameExists:
                        case NameValidationValue.NameDiffersOnlyBySpace:
                        case NameValidationValue.NameDiffersOnlyByCase:
                            // "Name must not exist."
                            lblSaveAsNewInfo.Text = GetText("@Name must not exist.");
					        showSaveAsNewInfo = true;
                            break;
                    }
                }
            }
            lblSaveAsNewInfo.Visible = showSaveAsNewInfo;

			return result;
		}

		/// <summary>
		/// Validation runs first and UpdateButtonsEnabled second, so _Modified decides Save
		/// Preset's final enabled state here.
		/// </summary>
		private void Event_txtConfigurationName_TextChanged(object sender, EventArgs e)
		{
			ValidateConfigurationName();
			UpdateButtonsEnabled();
		}
	}
}
