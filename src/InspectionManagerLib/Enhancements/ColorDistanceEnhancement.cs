/*
 * Configures a color-distance enhancement inspection and sends its setup to the sensor. Its
 * parameters hold the on/off switch, technique, proximity mode, color radius and reference color.
 * Proximity changes show or hide the radius, and the picker button opens a color dialog whose live
 * picks are re-sent at once. After loading, callbacks are re-wired and the LB technique is turned
 * into RGB. TransmitSetup_ packs the parameters and the region extractions that later inspections
 * need into one update struct and sends it.
 */
namespace InspectionManagerLib.Enhancements
{
	using System;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using global::Misc.Copying;
	using global::Misc.Diagnostics;
	using global::Misc.Intellispec;
	using global::Misc.Serialization;
	using global::ParameterLib;
	using global::ParameterLibrary;
	using global::RemoteClassLib;
	using global::TreeDesignHandling;

	public class ColorDistanceEnhancement : EnhancementsBase, ICopyable<ColorDistanceEnhancement>, ICopyable
	{
		public PAR_ColorDistance_Enable _ColorDistanceEnable { get; set; }

		public PAR_ColorDistance_Technique _ColorDistanceTechnique { get; set; }

		public PAR_ColorDistance_Proximity _ColorDistanceProximity { get; set; }

		public PAR_ColorDistance_ColorRadius _ColorDistanceColorRadius { get; set; }

		public PAR_Color _SelectedColor { get; set; }

		public PAR_ColorDistance_Picker _ColorPicker { get; set; }

		/// <summary>
		/// Mirrors the picker parameter's pressed flag, so reading or writing it needs _ColorPicker
		/// to be set.
		/// </summary>
		private bool _ColorPickerMode
		{
			get
			{
				return _ColorPicker._IsPressed;
			}
			set
			{
				_ColorPicker._IsPressed = value;
			}
		}

		public override InspectionClassType _InspectionClassType => InspectionClassType.ColorDistance;

		/// <summary>
		/// Lets the inspection sit under any region, but never under a GlobalTrigger.
		/// </summary>
		public override TreeDesignInfo _TreeDesignInfo
		{
			get
			{
				System.Collections.Generic.List<TreeDesignConditionInfo> list = new System.Collections.Generic.List<TreeDesignConditionInfo>();
				TreeDesignConditionInfo.Add_CanMakeChildOf(list, CanAddInspectionTo.AnyRegion);
				TreeDesignConditionInfo.Add_CanNotMakeChildOf(list, InspectionClassType.GlobalTrigger);
				return new TreeDesignInfo(list);
			}
		}

		public ColorDistanceEnhancement() : this(initialize: false, default(System.Drawing.Size?))
		{
		}

		public ColorDistanceEnhancement(ColorDistanceEnhancement src) : base(src)
		{
			initCopy(src);
		}

		public ColorDistanceEnhancement(bool initialize, System.Drawing.Size? cameraDimensions_pix_) : base(cameraDimensions_pix_)
		{
			initInstance(initialize);
		}

		static ColorDistanceEnhancement()
		{
			InspectionBase.initStatic(typeof(ColorDistanceEnhancement));
		}

		protected override InspectionBase NewInstance()
		{
			return new ColorDistanceEnhancement();
		}

		protected override InspectionBase NewInstance(bool init, System.Drawing.Size? sensorDimensions_pix_)
		{
			return new ColorDistanceEnhancement(init, sensorDimensions_pix_);
		}

		protected override InspectionBase NewInstance(InspectionBase src)
		{
			return new ColorDistanceEnhancement((ColorDistanceEnhancement)(object)src);
		}

		/// <summary>
		/// The names declared here must match the names re-registered in registerCallbacks, so the
		/// handlers attach to the same parameters.
		/// </summary>
		protected override void declareCallbacks()
		{
			Callbacks.declare("DistanceProximity", _ColorDistanceProximity);
			Callbacks.declare("ColorPicker", _ColorPicker._Button);
		}

		protected override void registerCallbacks()
		{
			Callbacks.reRegister("DistanceProximity", _ColorDistanceProximity, Event_ColorDistanceProximityChanged);
			Callbacks.reRegister("ColorPicker", _ColorPicker._Button, Event_ColorPickerClicked);
		}

		public override void SetupDependencies()
		{
			base.SetupDependencies();
			_SelectedColor.SetDefaultDescription(Selmerix.Localization.Msg.S(Selmerix.Localization.Str.The_color_difference_is_measured_between_the_pixel_s_color_and_this_color_.ColorDifference));
		}

		/// <summary>
		/// The radius is shown only for WithinColorRadius, because EntireRegion and any unknown
		/// value do not use it.
		/// </summary>
		private void Event_ColorDistanceProximityChanged(object sender, System.EventArgs args)
		{
			switch (_ColorDistanceProximity._ColorDistanceProximity)
			{
            case global::RemoteClassLib.InspectionUpdateCommands.ColorDistanceProximity.WithinColorRadius:
					_ColorDistanceColorRadius.SetVisible(true);
					break;
				case global::RemoteClassLib.InspectionUpdateCommands.ColorDistanceProximity.EntireRegion:
				default:
					_ColorDistanceColorRadius.SetVisible(false);
					break;
			}
		}

		/// <summary>
		/// BeginUpdate and EndUpdate wrap the whole dialog, so the editor refreshes once when it
		/// closes.
		/// </summary>
		private void Event_ColorPickerClicked(ButtonProperty instance, System.Windows.Forms.Control clickedButton, Misc.Editing.IEditContext editContext)
		{
			InspectionBase.RootEditor.BeginUpdate();
            System.Drawing.Color originalColor = _SelectedColor.Color;
            // NotifyColorPicked is passed as the live callback, so each pick is stored, sent and
            // re-run while the dialog is still open.
            System.Drawing.Color color = InspectionBase.RootEditor.ShowColorPickerDialog(originalColor, NotifyColorPicked);
			// An Empty result is treated as a cancel, and then only a color changed by live picks
			// is reset.
			if (color != System.Drawing.Color.Empty)
			{
				_SelectedColor.Color = color;
			}
            else if (originalColor != _SelectedColor.Color)
            {
                // Going through NotifyColorPicked restores the original color and also sends it
                // again and re-runs, so the sensor matches the editor.
                NotifyColorPicked(originalColor);
            }
			// The button is released in both cases so the picker does not stay pressed.
			_ColorPicker._Button._IsPressed = false;
			InspectionBase.RootEditor.refreshAllStates();
			InspectionBase.RootEditor.EndUpdate();
		}

		/// <summary>
		/// Each pick is sent at once with TransmitSetup_Edit before the editor's re-run and refresh
		/// calls.
		/// </summary>
		public void NotifyColorPicked(System.Drawing.Color ColorPicked)
		{
			_SelectedColor.Color = ColorPicked;
			TransmitSetup_Edit();
			InspectionBase.RootEditor.BeginUpdate();
            InspectionBase.RootEditor.requestReRunInspections();
			InspectionBase.RootEditor.refreshAnyHasChangedState();
			InspectionBase.RootEditor.refreshModifiedAppearance();
			InspectionBase.RootEditor.refreshAllParameters();
			InspectionBase.RootEditor.refreshAllStates();
			InspectionBase.RootEditor.requestReRunInspections();
			InspectionBase.RootEditor.EndUpdate();
		}

		protected override void verifyInitialization()
		{
			base.verifyInitialization();
			IntializationCheck.checkFieldsInitialized(this, typeof(ParameterLib.Parameter));
		}

		protected override void ensureVerify()
		{
			verifyInitialization();
		}

		public override void handleSerializationState(SerializationHandler.State state)
		{
			base.handleSerializationState(state);
			switch (state)
			{
			case SerializationHandler.State.Loaded:
				setupCallbacks();
				// LB is not kept after loading: a saved LB technique is changed to RGB.
				if (_ColorDistanceTechnique._ColorDistanceTechnique == global::RemoteClassLib.InspectionUpdateCommands.ColorDistanceTechnique.LB)
				{
                    _ColorDistanceTechnique._ColorDistanceTechnique = global::RemoteClassLib.InspectionUpdateCommands.ColorDistanceTechnique.RGB;
				}
				break;
			}
		}

		public override RegionExtraction GetRegionExtraction()
		{
			return RegionExtraction.ColorBox;
		}

		/// <summary>
		/// Packs the color with red in the low byte, then green, blue and alpha above it. For
		/// example, A=255, R=0x12, G=0x34, B=0x56 gives 0xFF563412. The int sum wraps when alpha is
		/// high, and the uint cast gives back the same bits.
		/// </summary>
		private uint ColorToCOLORREF(System.Drawing.Color GivenColor)
		{
			uint result = 0u;
			byte red = GivenColor.R;
			byte green = GivenColor.G;
			byte blue = GivenColor.B;
			byte alpha = GivenColor.A;
			return (result = (uint)(red + (green << 8) + (blue << 16) + (alpha << 24)));
		}

		protected unsafe override bool TransmitSetup_(SensorID sensorID, InspectionUpdateCommands.InspectionMessageModifiers Modifier)
		{
			bool success = true;
			// The update lives on the stack, and its address goes to TransmitSetup_Final, which
			// runs before this method returns.
			InspectionUpdateCommands.ColorDistanceUpdate update = default(InspectionUpdateCommands.ColorDistanceUpdate);
			update.BaseData.InspectionID = (int)_UniqueID;
			update.BaseData.Modifier = Modifier;
			update.BaseData.InspectionType = InspectionUpdateCommands.InspectionTypeDef.InspectionType_ColorDistance;
			update.Data.BaseParams = GetBaseParams();
			update.Data._Enabled = _ColorDistanceEnable._ColorDistanceEnable;
			update.Data._Technique = _ColorDistanceTechnique._ColorDistanceTechnique;
			update.Data._DistanceProximity = _ColorDistanceProximity._ColorDistanceProximity;
			update.Data._ColorRadius = _ColorDistanceColorRadius._Value;
			update.Data._SelectedColor = ColorToCOLORREF(_SelectedColor.Color);
			InspectionManager inspectionManager = InspectionManager.Instance();
			// Starts from the extractions needed by inspections after this one in the dependency
			// chain.
			update.Data.RegionExtractMethod = inspectionManager.GetExtractionsNeededAfter(_DependsOn, _UniqueID);
			// A 2D histogram request also adds the 1D histogram on the chosen color.
			if ((update.Data.RegionExtractMethod & RegionExtractions.PR2DHist) == RegionExtractions.PR2DHist)
			{
				update.Data.RegionExtractMethod |= RegionExtractions.PR1DHistOnSpecificColor;
			}
			// A 1D histogram request also adds PR1DHist2.
			if ((update.Data.RegionExtractMethod & RegionExtractions.PR1DHist) == RegionExtractions.PR1DHist)
			{
				update.Data.RegionExtractMethod |= RegionExtractions.PR1DHist2;
			}
			// If nothing is needed, the 1D histogram on the chosen color is still requested, so
			// the method is never zero.
			if (update.Data.RegionExtractMethod == 0)
			{
				update.Data.RegionExtractMethod = RegionExtractions.PR1DHistOnSpecificColor;
			}
			TransmitSetup_Final(sensorID, Modifier, new System.IntPtr(&update), update.GetType());
			return success;
		}

		ColorDistanceEnhancement ICopyable<ColorDistanceEnhancement>.getCopy()
		{
			return new ColorDistanceEnhancement(this);
		}

		object ICopyable.getCopy_()
		{
			return ((ICopyable<ColorDistanceEnhancement>)this).getCopy();
		}
	}
}
