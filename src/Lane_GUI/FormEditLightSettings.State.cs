/*
 * Builds the lighting editor for one sensor. The constructor reads the sensor's configuration,
 * finds a dual-snap partner sensor for a second image, and copies the lighting settings so that
 * edits stay apart from the configuration. It then opens a live edit session on the lighting
 * controller using the copies. Two intensity sets, A and B, start equal so they can be compared.
 * Sliders, panels and radio buttons are set up before the form is shown, while layout, the camera
 * view and the timer wait for Load. Three UI choices carry over between openings through static
 * fields that SaveUISettings writes and the constructor reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ChromaPulseLib;
using LaneConfigurationLib;
using Misc.Intellispec;
using PopupDialogLib;
using RemoteClassLib;

namespace Lane_GUI
{
	/// <summary>The state and start of the lighting editor: one sensor's camera lighting, edited live through the lighting controller.</summary>
	public partial class FormEditLightSettings : PShadowForm
	{
		private enum View { Camera, Arrays, Overall }
		private enum Mode { Sections, Overall }
		private enum ColorMode { Equal, Proportional }

		private class LightingArrayTag
		{
			public readonly int _ArrayIndex;
			public LightingArrayTag(int arrayIndex) { _ArrayIndex = arrayIndex; }
		}

		private class ZoneTag
		{
			public readonly int _ZoneIndex;
			public ZoneTag(int zoneIndex) { _ZoneIndex = zoneIndex; }
		}

		// what SaveUISettings keeps for the next opening
		private static bool s_colorOverallEqual = true, s_zoneOverallEqual = true, s_immediateSnap;

		/// <summary>
		/// A value of -1 marks an image slot with no sensor; m_sensorIndexByImageIndex lists the
		/// three slots in image order.
		/// </summary>
		private readonly int m_sensorIndex, m_sensorIndex2 = -1, m_sensorIndex3 = -1;
		private readonly int[] m_sensorIndexByImageIndex;
		private readonly bool m_isAdvancedMode, _IsDualSnap;
		private readonly float m_beltSpeed;
		private int m_currentSelected;
		private bool disposed, m_isInitialized, _dsLightingSwap, _IsExactZoneMode, m_isNumericEntryEnabled, m_isArrayGroupShownOnce;
		private bool _IsUpdatePending, _IsPreviousUpdatePending, _IsTriggeredRunning, _IsImmediateRunning, _StopImmediate;
		private bool m_entered_sliderColorOverall_ValueChanged, m_entered_sliderArrayOverall_ValueChanged;
		private View _CurrentView = View.Camera;
		private Mode m_mode = Mode.Sections;
		private ColorMode m_colorMode = ColorMode.Equal;

		private readonly CameraLightingModule[] m_cameraLighting = new CameraLightingModule[1];
		private readonly LightingIntensities[] m_currentIntensities = new LightingIntensities[2];
		private readonly LightingDelays[] m_lightingDelays = new LightingDelays[2];
		private readonly LightMeterEnables[] m_lightMeterEnables = new LightMeterEnables[2];
		private readonly LightingIntensities[] m_intensitiesByAlternative = new LightingIntensities[2];
		private readonly bool[] m_isAlternativeInUse = new bool[2];
		private int m_currentAlternative;
		private readonly LightingController m_lightingController = new LightingController();
		private readonly LightArrayGraphics m_lightArrayGraphics;
		private readonly ImageCommands.OfflineImagingSession m_offlineImagingSession;

		private PictureBox[] m_picsLightingArrays;
		private PTransTextButtonV2[] m_btnsLightingArrays;
		private readonly PTransTextButtonV2[] m_btnsCompare;
		private readonly ChromaPulseVSlider[] m_cpVSlidersColor, m_cpVSlidersZone;
		private readonly LightingColor[] m_colorByIndex = (LightingColor[])Enum.GetValues(typeof(LightingColor));
		private readonly Dictionary<LightingColor, int> m_indexByLightingColor = new Dictionary<LightingColor, int>();

		private LightArray m_currentArray;
		private int m_currentArrayIndex, m_selectedArrayIndex = -1, m_suspendCtr_FeedbackOverall;
		private readonly bool[] m_isArrayOverallSelected = new bool[8], m_activeColors = new bool[8], m_trackingGroupContainsColor = new bool[8], m_trackingGroupContainsZone = new bool[16];
		private readonly float[] m_relativeColorPercent = new float[8], m_relativeZonePercent = new float[16], m_relativeColorPercentByZone = new float[16];
		private readonly float[,] m_overallRelativeColorPercent = new float[8, 16];
		private int m_lastOverallColorValue, m_lastOverallZoneValue, m_overallColorMin, m_overallColorMax, m_overallZoneMin = 1, m_overallZoneMax = 99;

		private readonly Size[] m_sizeByImageIndex;
		private readonly Point[] m_locationByImageIndex, m_sensorLabelLocationByImageIndex;

		private readonly object m_lockObj = new object();
		private readonly EventWaitHandle m_whExitThread = new ManualResetEvent(false);
		private Thread ImmediateRunThread;

		public FormEditLightSettings(int laneIndex, int sensorIndex, bool isAdvancedMode)
		{
			InitializeComponent();

			LaneConfiguration lc = LaneConfiguration.Instance();
			SensorConfiguration sc = lc.SensorConfiguration[sensorIndex];
			m_sensorIndex = m_currentSelected = sensorIndex;
			m_isAdvancedMode = isAdvancedMode;
			m_beltSpeed = lc.BeltSpeed;
			// Any dual-snap type other than Not adds a second sensor: RealCamera pairs with the
			// next sensor index and any other type with the previous one, so sensor 4 pairs with 5
			// or with 3.
			_IsDualSnap = sc.DualSnapType != DualSnapTypes.Not;
			if (_IsDualSnap)
				m_sensorIndex2 = sc.DualSnapType == DualSnapTypes.RealCamera ? sensorIndex + 1 : sensorIndex - 1;
			m_sensorIndexByImageIndex = new int[] { m_sensorIndex, m_sensorIndex2, m_sensorIndex3 };
			lblSensor1.Text = sc.Name;
			if (m_sensorIndex2 != -1)
				lblSensor2.Text = lc.SensorConfiguration[m_sensorIndex2].Name;
			// Image slots without a sensor hide their picture and label, but the designer sizes
			// and positions of all three slots are still captured below.
			picImage2.Visible = lblSensor2.Visible = m_sensorIndex2 != -1;
			picImage3.Visible = lblSensor3.Visible = m_sensorIndex3 != -1;
			m_sizeByImageIndex = new Size[] { picImage1.Size, picImage2.Size, picImage3.Size };
			m_locationByImageIndex = new Point[] { picImage1.Location, picImage2.Location, picImage3.Location };
			m_sensorLabelLocationByImageIndex = new Point[] { lblSensor1.Location, lblSensor2.Location, lblSensor3.Location };

			// This inverts m_colorByIndex, so each LightingColor maps to its position in
			// Enum.GetValues order.
			for (int i = 0; i < m_colorByIndex.Length; i++)
				m_indexByLightingColor[m_colorByIndex[i]] = i;

			m_cameraLighting[0] = sc.CameraLighting;
			LoadIntensities();
			// the editor works on copies: the part program keeps its light until OK saves it, and Cancel loads it again
			for (int i = 0; i < 2 && m_currentIntensities[i] != null; i++)
			{
				// The loop stops at the first empty slot, so the second set is copied only when
				// the first one exists; each copy replaces the loaded object in the same slot.
				m_currentIntensities[i] = new LightingIntensities(m_currentIntensities[i]);
				m_lightingDelays[i] = new LightingDelays(m_lightingDelays[i]);
				m_lightMeterEnables[i] = new LightMeterEnables(m_lightMeterEnables[i]);
			}
			// The controller gets the copied delays, not the configuration's own object.
			m_lightingController.OpenEditSession(sc.LCB1_IPAddress, sc.LCB2_IPAddress, sc.LCB3_IPAddress, sc.LCB4_IPAddress, m_cameraLighting[0]);
			m_lightingController.SetDelays(m_lightingDelays[0]);
			m_lightArrayGraphics = new LightArrayGraphics(m_cameraLighting[0], true);
			m_offlineImagingSession = ImageCommands.OfflineImagingSession.Open(lc.NumberOfSensors, sensorIndex, ImageCommands.OfflineImagingSession.Caller.FormEditLightSettings);

			// Alternatives A and B each start as a separate copy of the first intensity set, with
			// A marked as in use.
			m_intensitiesByAlternative[0] = new LightingIntensities(m_currentIntensities[0]);
			m_intensitiesByAlternative[1] = new LightingIntensities(m_currentIntensities[0]);
			m_isAlternativeInUse[0] = true;
			m_btnsCompare = new PTransTextButtonV2[] { btnCompareA, btnCompareB };

			m_cpVSlidersColor = CreateColorSliders();
			m_cpVSlidersZone = CreateZoneSliders();
			InitializeCameraPanel();
			InitializeArrayPanel();
			RegisterEventHandlers();

			// This restores the overall modes and the immediate-snap choice that SaveUISettings
			// stored when the editor last closed; the first opening in the process gets Equal,
			// Equal and off.
			m_colorMode = s_colorOverallEqual ? ColorMode.Equal : ColorMode.Proportional;
			rbColorOverallEqual.Checked = s_colorOverallEqual;
			rbColorOverallProportional.Checked = !s_colorOverallEqual;
			// (without its handler: the zone sliders get the array's values only when the array is shown)
			rbZoneOverallEqual.CheckedChanged -= Event_rbZoneOverallEqual_CheckedChanged;
			rbZoneOverallEqual.Checked = s_zoneOverallEqual;
			rbZoneOverallProportional.Checked = !s_zoneOverallEqual;
			rbZoneOverallEqual.CheckedChanged += Event_rbZoneOverallEqual_CheckedChanged;
			chkBoxImmediateSnap.Checked = s_immediateSnap;
			// The sensor's local normalization setting wins over the general one whenever it is
			// set.
			chkEnableNormalization.Checked = sc.CameraLighting.Calibration.NormalizationLocal ?? sc.CameraLighting.Calibration.Normalization;
			SetText();
			// The OR adds the OK button to the buttons already shown.
			ucControlButtons._ShowButtons |= ControlButtons.OK;

			Load += delegate
			{
				// This runs when the form loads, after the constructor. m_isInitialized is set
				// only once the camera view and mode are in place, and the timer starts last.
				DoLayout();
				ResetImageWindows();
				ChangeCamera();
				// Users without advanced mode start in overall mode.
				if (!m_isAdvancedMode)
					EnterOverallMode();
				m_isInitialized = true;
				tmr.Start();
			};
		}

		private void SaveUISettings()
		{
			// The next constructor reads these values; they last only as long as the process.
			s_colorOverallEqual = rbColorOverallEqual.Checked;
			s_zoneOverallEqual = rbZoneOverallEqual.Checked;
			s_immediateSnap = chkBoxImmediateSnap.Checked;
		}
	}
}
