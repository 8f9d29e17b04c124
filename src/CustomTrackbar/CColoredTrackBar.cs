/*
 * Draws and drives a horizontal trackbar control with up to five pins (lower outer, lower inner,
 * center, upper inner, upper outer) over a numeric range. It paints coloured bands, called fences,
 * between the pins and a value label on each pin. Pin values and limits are kept as boxed objects
 * of the external data type, and GetDoubles converts them to double for every calculation. Three
 * layouts exist: one or two pins, four pins in fixed slots for dual range, and pin-set mode driven
 * by the used and displayed pin sets. OnPaint turns values into pixel positions, and the mouse
 * handlers turn pixels back into values. Changes go through CheckAndUpdatePin or SetValue, which
 * clamp against neighbours and limits. The mouse-down snapshot feeds symmetry, keep-distance and
 * the min/max tracking that listeners read after a drag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Misc.GUI;
using Misc.Delegates;
using Misc.Exceptions;
using Misc.Text;

namespace CustomTrackbar
{
    public class CColoredTrackBar : Control, ICustomTrackBar
    {
        /// <summary>
        /// Default pin widths chosen by GradientColorBackground. UpdatePinWidth replaces them on
        /// every paint with a width measured from the labels.
        /// </summary>
        private const short m_iPIN_WIDTH_COLORED = 30;
        private const short m_iPIN_WIDTH_OLD_STYLE = 6;
        private const int ciRIGHT = 39;
        private const int ciLEFT = 37;
        private const int ciRIGHT_SHIFT = 65575;
        private const int ciLEFT_SHIFT = 65573;

        /// <summary>
        /// Set in OnMouseDown, refreshed from the button state on every mouse move and cleared on
        /// mouse up. UpdatePinWidth's label-width branch reads it so that pins only grow while a
        /// drag is in progress.
        /// </summary>
        private bool m_bMouseIsDown;
        /// <summary>
        /// Hover flags, recomputed on every mouse move from the X coordinate alone and exposed
        /// through the _IsCursorOver properties.
        /// </summary>
        private bool m_bMouseIsOverLeftOuterPin;
        private bool m_bMouseIsOverRightOuterPin;
        private bool m_bMouseIsOverLeftInnerPin;
        private bool m_bMouseIsOverRightInnerPin;
        private bool m_bMouseIsOverCenterPin;
        private object m_oMinimum;
        private object m_oMaximum;
        private object m_oLeftOuterValue;
        private object m_oRightOuterValue;
        private object m_oLeftInnerValue;
        private object m_oRightInnerValue;
        private object m_oCenterValue;
        private bool m_bColorBackground;
        private bool m_bBoxThePins;
        private bool m_bResizePinAtResolutionChange;
        /// <summary>
        /// When set, it supplies the label rounding used by GetFormattedString and overrides the
        /// local keep-distance pin sets. When null, labels use Convert.ToString and the local sets
        /// apply.
        /// </summary>
        private IHasTrackbarSupport _TrackbarValuesProvider;
        /// <summary>
        /// Pixel x of each pin's left edge. OnPaint computes them, and hit tests, drags and fence
        /// drawing read them, so they are only as current as the last paint.
        /// </summary>
        private double m_fLeftOuterPosition;
        private double m_fRightOuterPosition;
        /// <summary>
        /// Distance from a pin's left edge to the mouse at the moment of the press. Drags subtract
        /// it so the pin keeps the same grip point instead of jumping its left edge under the
        /// cursor. Mouse up resets them to 0.
        /// </summary>
        private double m_fLeftOuterClickOffset;
        private double m_fRightOuterClickOffset;
        private double m_fCenterClickOffset;
        private double m_fLeftInnerPosition;
        private double m_fRightInnerPosition;
        private double m_fCenterPosition;
        private double m_fLeftInnerClickOffset;
        private double m_fRightInnerClickOffset;
        /// <summary>
        /// Every pin's value at the last press. Symmetry mirrors movement relative to these
        /// snapshots, and GetPinsUpdatedDuringMouseDown compares against them.
        /// </summary>
        private double m_fLeftOuterValueAtMouseDown;
        private double m_fLeftInnerValueAtMouseDown;
        private double m_fCenterValueAtMouseDown;
        private double m_fRightInnerValueAtMouseDown;
        private double m_fRightOuterValueAtMouseDown;
        /// <summary>
        /// Value of the selected pin after the previous mouse move. Keep-distance neighbours shift
        /// by the step measured from it.
        /// </summary>
        private double m_fSelectedValueAtPrevMouseMove;
        /// <summary>
        /// Lowest and highest value each pin has held since the last press. CheckAndUpdatePin
        /// widens them, and they equal the snapshot until a pin moves.
        /// </summary>
        private double m_fLeftOuterMinDuringMouseDown;
        private double m_fLeftOuterMaxDuringMouseDown;
        private double m_fRightOuterMinDuringMouseDown;
        private double m_fRightOuterMaxDuringMouseDown;
        private double m_fCenterMinDuringMouseDown;
        private double m_fCenterMaxDuringMouseDown;
        private double m_fLeftInnerMinDuringMouseDown;
        private double m_fLeftInnerMaxDuringMouseDown;
        private double m_fRightInnerMinDuringMouseDown;
        private double m_fRightInnerMaxDuringMouseDown;
        /// <summary>
        /// Every stored value is converted to this type with Convert.ChangeType. It is double by
        /// default and changes only through ChangeType.
        /// </summary>
        private System.Type m_oDataType;
        /// <summary>
        /// Measured widths of each pin's label, used to centre the text inside the pin.
        /// </summary>
        private short m_iLeftOuterTextWidth;
        private short m_iRightOuterTextWidth;
        private short m_iLeftInnerTextWidth;
        private short m_iRightInnerTextWidth;
        private short m_iCenterTextWidth;
        private float m_fHalfSpaceWidth;
        private int m_iClickedAtX;
        /// <summary>
        /// Which pins the current press hit. Several can be true when pins overlap. They stay set
        /// for the whole drag and mouse up clears them.
        /// </summary>
        private bool m_bClickedOnLeftOuterPin;
        private bool m_bClickedOnRightOuterPin;
        private bool m_bClickedOnCenterPin;
        private bool m_bClickedOnLeftInnerPin;
        private bool m_bClickedOnRightInnerPin;
        /// <summary>
        /// Becomes true with the first accepted TickFrequency and enables DrawTickMarks.
        /// </summary>
        private bool m_bFrequencySpecified;
        private object m_oTickFrequency;
        /// <summary>
        /// Mode flags. Single pin and dual range switch each other off through their properties.
        /// Pin-set mode takes priority over both when painting and dragging.
        /// </summary>
        private bool m_bUseSinglePin;
        private bool m_bUseDualRange;
        private bool m_bUsePinSet;
        private bool m_bUseSymmetryInDualRangeMode;
        private bool m_bUseSymmetryInPinSetMode;
        /// <summary>
        /// Pins that, when pushed by a dragged neighbour, move by the same step the neighbour moved
        /// instead of being shoved only as far as its value. The properties that read these prefer
        /// the provider's sets when a provider is set.
        /// </summary>
        private TrackbarPins m_pinsKeepingDistanceWhenPushedByLeftNeighbor;
        private TrackbarPins m_pinsKeepingDistanceWhenPushedByRightNeighbor;
        /// <summary>
        /// Last BarColor given to each band. Each property setter also turns it into the band's two
        /// gradient colours.
        /// </summary>
        private BarColor m_cLeftColor;
        private BarColor m_cLeftInnerColor;
        private BarColor m_cRightInnerColor;
        private BarColor m_cRightColor;
        private BarColor m_cMidColor;

        public CColoredTrackBar()
        {
            // Opaque and AllPaintingInWmPaint depend on OnPaint clearing the whole client area
            // itself, which it does through grfx.Clear.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque |
                          ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.OptimizedDoubleBuffer, true);
            // The _SelectedPin setter raises SelectedPinChanged and refreshes.
            // ResetTrackBarSettings below sets the selection again, to the center pin.
            _SelectedPin = TrackBarPin.PinLower;
            Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont12;
            ResetTrackBarSettings();
        }
        /// <summary>
        /// Restores the double data type, limits 0 to 100, starting pin values, a tick every 10
        /// units, symmetry on for dual range, and three pins (lower, center and upper) both used
        /// and displayed, with dual range and pin set off. The pin values are proposals that the
        /// setters clamp against pins already placed, so the stored values can differ from the
        /// numbers written here.
        /// </summary>
        private void ResetTrackBarSettings()
        {
            // The initialized flags are cleared first, so the setters below treat each pin as
            // unset, seeding it rather than clamping against a stale value.
            m_bLeftInnerValueHasBeenInitialized = false;
            m_bLeftOuterValueHasBeenInitialized = false;
            m_bMaximumValueHasBeenInitialized = false;
            m_bMinimumValueHasBeenInitialized = false;
            m_bRightOuterValueHasBeenInitialized = false;
            m_bRightInnerValueHasBeenInitialized = false;
            // The type must be set before the limits and values, because the setters convert
            // through m_oDataType.
            ChangeType(typeof(double));
            // The limits are set before the pin values, so the setters clamp against real limits.
            // The lower limit also seeds the outer pins while their initialized flags are false.
            LowerLimit = Convert.ToDouble((double)0);
            UpperLimit = Convert.ToDouble((double)100);
            LowerOuterValue = Convert.ToDouble((double)0);
            UpperOuterValue = Convert.ToDouble((double)100);
            LowerInnerValue = Convert.ToDouble((double)30);
            UpperInnerValue = Convert.ToDouble((double)70);
            CenterValue = Convert.ToDouble((double)50);
            // Assigning a frequency also turns tick drawing on. Ticks still appear only when the
            // gradient background is off.
            TickFrequency = 10;
            Resolution = 1;
            m_bBoxThePins = true;
            m_bResizePinAtResolutionChange = true;
            _UseSymmetryInDualRangeMode = true;
            m_bUseDualRange = false;
            _UsePinSet = false;
            // _PinsUsed drives clamping, neighbour lookups and export. _PinsDisplayed drives
            // drawing and hit tests. The default uses the same three pins for both.
            _PinsUsed = TrackbarPins.PinLower | TrackbarPins.PinCenter | TrackbarPins.PinUpper;
            _PinsDisplayed = _PinsUsed;
            _SelectedPin = TrackBarPin.PinCenter;
            // A new barring object drops any pushing rules left from earlier settings.
            _BarringInfo = new TrackbarPinBarringInfo();
            m_pinsKeepingDistanceWhenPushedByLeftNeighbor = TrackbarPins.None;
            m_pinsKeepingDistanceWhenPushedByRightNeighbor = TrackbarPins.None;
        }
        /// <summary>
        /// Starts from the defaults and then turns on only the pins whose values are present in
        /// settings. Used and displayed pins are rebuilt from that, which replaces the defaults.
        /// The values are stored raw first so every pin exists, and then run through SetValue left
        /// to right so each is clamped against neighbors already placed.
        /// </summary>
        public void ResetTrackBarSettings(TrackbarSettings settings)
        {
            // Defaults are applied first, so a field the settings leave null ends with its default
            // rather than a value from an earlier configuration. m_formatter is the exception,
            // because it is not reset there.
            ResetTrackBarSettings();
            TrackbarPins pinsUsed = TrackbarPins.None;
            TrackbarPins pinsDisplayed = TrackbarPins.None;

            // The type is switched before any value is stored, so the SetValue pass below converts
            // to the new type.
            if (settings._ExternalType != null)
            {
                ChangeType(settings._ExternalType);
            }
            if (settings._Formatter != null)
            {
                m_formatter = settings._Formatter;
            }
            // Limits are stored raw, bypassing the LowerLimit and UpperLimit setters, so no pin is
            // clamped or seeded against them at this point. A nullable with a value boxes as its
            // underlying decimal, so m_oMinimum and m_oMaximum become boxed decimals whatever the
            // external type is.
            if (settings._LowerLimit.HasValue)
            {
                m_oMinimum = settings._LowerLimit;
            }
            if (settings._UpperLimit.HasValue)
            {
                m_oMaximum = settings._UpperLimit;
            }
            if (settings._LowerOuterValue.HasValue)
            {
                // The raw value and the initialized flag let the SetValue pass below treat this
                // pin as existing. A pin joins the used and displayed sets only when its value is
                // present.
                m_oLeftOuterValue = settings._LowerOuterValue.Value;
                m_bLeftOuterValueHasBeenInitialized = true;
                pinsUsed |= TrackbarPins.PinLower;
                pinsDisplayed |= TrackbarPins.PinLower;
            }
            if (settings._UpperOuterValue.HasValue)
            {
                m_oRightOuterValue = settings._UpperOuterValue.Value;
                m_bRightOuterValueHasBeenInitialized = true;
                pinsUsed |= TrackbarPins.PinUpper;
                pinsDisplayed |= TrackbarPins.PinUpper;
            }
            // The center can be used but hidden. _DisplayCenter counts as true when the settings
            // leave it unset.
            if (settings._CenterValue.HasValue)
            {
                m_oCenterValue = settings._CenterValue.Value;
                pinsUsed |= TrackbarPins.PinCenter;
                bool displayCenter = settings._DisplayCenter ?? true;
                if (displayCenter)
                {
                    pinsDisplayed |= TrackbarPins.PinCenter;
                }
            }
            if (settings._LowerInnerValue.HasValue)
            {
                m_oLeftInnerValue = settings._LowerInnerValue.Value;
                m_bLeftInnerValueHasBeenInitialized = true;
                pinsUsed |= TrackbarPins.PinInnerLower;
                pinsDisplayed |= TrackbarPins.PinInnerLower;
            }
            if (settings._UpperInnerValue.HasValue)
            {
                m_oRightInnerValue = settings._UpperInnerValue.Value;
                m_bRightInnerValueHasBeenInitialized = true;
                pinsUsed |= TrackbarPins.PinInnerUpper;
                pinsDisplayed |= TrackbarPins.PinInnerUpper;
            }
            if (settings._SelectedPin.HasValue)
            {
                // Written to the field, bypassing the _SelectedPin setter, so SelectedPinChanged
                // is not raised and nothing is refreshed here.
                m_selectedPin = settings._SelectedPin.Value;
            }
            if (settings._UseSymmetry.HasValue)
            {
                bool useSymmetry = settings._UseSymmetry.Value;
                // Written to the fields rather than the properties, so neither property's Refresh
                // runs.
                m_bUseSymmetryInDualRangeMode = useSymmetry;
                m_bUseSymmetryInPinSetMode = useSymmetry;
                // Symmetry needs a center to mirror around, so the center counts as used even
                // without a center value. It is not displayed, though.
                pinsUsed |= TrackbarPins.PinCenter;
            }
            if (settings._PinsKeepingDistanceWhenPushedByLeftNeighbor.HasValue)
            {
                m_pinsKeepingDistanceWhenPushedByLeftNeighbor = settings._PinsKeepingDistanceWhenPushedByLeftNeighbor.Value;
            }
            if (settings._PinsKeepingDistanceWhenPushedByRightNeighbor.HasValue)
            {
                m_pinsKeepingDistanceWhenPushedByRightNeighbor = settings._PinsKeepingDistanceWhenPushedByRightNeighbor.Value;
            }
            // Correct pinsDisplayed to what we acutally have data for.
            _PinsUsed = pinsUsed;
            _PinsDisplayed = pinsDisplayed;
            // Both flags require both pins of their pair. Dual range is enabled
            // only when all four inner and outer pins are present.
            bool useBothInner = (pinsUsed & (TrackbarPins.PinInnerLower | TrackbarPins.PinInnerUpper)) == (TrackbarPins.PinInnerLower | TrackbarPins.PinInnerUpper);
            bool useBothOuter = (pinsUsed & (TrackbarPins.PinLower | TrackbarPins.PinUpper)) == (TrackbarPins.PinLower | TrackbarPins.PinUpper);
            // Assigned to the field, so the UseDualRange setter's step of turning single-pin mode
            // off does not run.
            m_bUseDualRange = useBothInner && useBothOuter;
            if (settings._UsePinSet.HasValue)
            {
                // Set before the SetValue pass, so that pass uses the pin-set clamping branch
                // whenever pin set is on.
                _UsePinSet = settings._UsePinSet.Value;
            }
            // SetValue runs in left-to-right order, so each pin is clamped against a left neighbor
            // that has already been clamped.
            if (settings._LowerOuterValue.HasValue)
            {
                // Each pin is clamped against its right neighbour's raw value as well. Example:
                // pin set with no pushing, lower 10, center 5 and upper 40. The lower pin meets
                // the center's 5 and stores 5, the center stays 5 and the upper stays 40.
                SetValue(TrackBarPin.PinLower, settings._LowerOuterValue.Value);
            }
            if (settings._LowerInnerValue.HasValue)
            {
                SetValue(TrackBarPin.PinInnerLower, settings._LowerInnerValue.Value);
            }
            if (settings._CenterValue.HasValue)
            {
                SetValue(TrackBarPin.PinCenter, settings._CenterValue.Value);
            }
            if (settings._UpperInnerValue.HasValue)
            {
                SetValue(TrackBarPin.PinInnerUpper, settings._UpperInnerValue.Value);
            }
            if (settings._UpperOuterValue.HasValue)
            {
                SetValue(TrackBarPin.PinUpper, settings._UpperOuterValue.Value);
            }
            // _FenceColors must hold one more entry than the number of displayed pins. A 5-pin set
            // throws NotImplementedException in SetBarColor.
            if (settings._FenceColors != null)
            {
                // The count comes from displayed pins, not used ones, so a used but hidden center
                // adds no fence. Each SetBarColor call also recolours the matching band through
                // the per-count mapping.
                int numPins = TrackbarHelper.Count(_PinsDisplayed);
                for (int ndxFence = 0; ndxFence < numPins + 1; ndxFence++)
                {
                    SetBarColor(ndxFence, settings._FenceColors[ndxFence]);
                }
            }
            if (settings._BarringInfo != null)
            {
                _BarringInfo = settings._BarringInfo;
            }
            // This is assigned even when null, which clears any earlier provider. Label formatting
            // needs it.
            _TrackbarValuesProvider = settings._TrackbarValuesProvider;
        }
        /// <summary>
        /// Values are exported as decimals for the used pins only. Symmetry is reported only in
        /// dual-range mode, so pin-set symmetry is not kept in the round trip.
        /// </summary>
        public TrackbarSettings GetSettings()
        {
            // Each used pin is exported as a decimal, e.g. a double 12.5 becomes 12.5m. The
            // keep-distance sets, barring info, fence colours, pin-set flag, selected pin and
            // provider are not filled in here, so passing the result back to ResetTrackBarSettings
            // does not restore them.
            TrackbarSettings settings = new TrackbarSettings();
            List<TrackBarPin> pinList = TrackbarHelper.ToSequence(_PinsUsed);
            foreach (var pin in pinList)
            {
                settings.SetPinValue(pin, Convert.ToDecimal(this.GetValue(pin)));
            }
            settings._ExternalType = m_oDataType;
            settings._UseSymmetry = m_bUseSymmetryInDualRangeMode && m_bUseDualRange;
            settings._LowerLimit = Convert.ToDecimal(this.LowerLimit);
            settings._UpperLimit = Convert.ToDecimal(this.UpperLimit);
            settings._Formatter = m_formatter;
            // _DisplayCenter is written only when the center is used. A hidden used center
            // therefore comes back hidden, while an unused center leaves the field unset.
            if (pinList.Contains(TrackBarPin.PinCenter))
            {
                List<TrackBarPin> displayedPins = TrackbarHelper.ToSequence(_PinsDisplayed);
                settings._DisplayCenter = displayedPins.Contains(TrackBarPin.PinCenter);
            }

            return settings;
        }
        /// <summary>
        /// Sets the ten gradient colours directly. It does not touch the BarColor fields or
        /// _FenceColors, so _LeftColor and the others keep reporting their earlier values. An
        /// unknown scheme changes nothing, and no repaint is requested.
        /// </summary>
        public void SetColorScheme(TrackBarColorScheme cs)
        {
            switch (cs)
            {
                case TrackBarColorScheme.enGreenYellowRedYellowGreen:
                    LeftLighterGradient = System.Drawing.Color.LightGreen;
                    LeftDarkerGradient = System.Drawing.Color.DarkGreen;
                    LeftInnerLighterGradient = System.Drawing.Color.LightYellow;
                    LeftInnerDarkerGradient = System.Drawing.Color.Yellow;
                    MidLighterGradient = System.Drawing.Color.Pink;
                    MidDarkerGradient = System.Drawing.Color.Red;
                    RightInnerLighterGradient = System.Drawing.Color.LightYellow;
                    RightInnerDarkerGradient = System.Drawing.Color.Yellow;
                    RightLighterGradient = System.Drawing.Color.LightGreen;
                    RightDarkerGradient = System.Drawing.Color.DarkGreen;
                    break;
                case TrackBarColorScheme.enRedYellowGreenYellowRed:
                    LeftLighterGradient = System.Drawing.Color.Pink;
                    LeftDarkerGradient = System.Drawing.Color.Red;
                    LeftInnerLighterGradient = System.Drawing.Color.LightYellow;
                    LeftInnerDarkerGradient = System.Drawing.Color.Yellow;
                    MidLighterGradient = System.Drawing.Color.LightGreen;
                    MidDarkerGradient = System.Drawing.Color.DarkGreen;
                    RightInnerLighterGradient = System.Drawing.Color.LightYellow;
                    RightInnerDarkerGradient = System.Drawing.Color.Yellow;
                    RightLighterGradient = System.Drawing.Color.Pink;
                    RightDarkerGradient = System.Drawing.Color.Red;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Forwards to Control.Font. A new font changes the measured label and pin widths at the
        /// next paint, through UpdatePinWidth.
        /// </summary>
        public System.Drawing.Font font
        {
            get
            {
                return Font;
            }
            set
            {
                Font = value;
            }
        }

        /// <summary>
        /// Backing value for the Enabled property declared in this class. Drawing reads it through
        /// Enabled to choose blue or gray labels.
        /// </summary>
        private bool m_bEnabled = true;
        /// <summary>
        /// Starts at the coloured width. UpdatePinWidth overwrites it on every paint.
        /// </summary>
        private short m_iPinWidth = 30;
        private object m_iResolution = 1;
        private readonly bool m_bUsePinWidthByLimits = true;
        /// <summary>
        /// Consulted only while _TrackbarValuesProvider is set.
        /// </summary>
        private INumberFormatter m_formatter = DefaultNumberFormatter._Instance;
        private TrackbarPinBarringInfo m_barringInfo = new TrackbarPinBarringInfo();
        private TrackBarPin m_selectedPin = TrackBarPin.PinLowerOuter;
        /// <summary>
        /// Six slots, one more than the five-pin maximum, indexed by fence number from the left.
        /// </summary>
        private readonly BarColor[] m_fenceColors = new BarColor[6];

        public bool UseSinglePin
        {
            get
            {
                return m_bUseSinglePin;
            }
            set
            {
                // Single-pin mode fixes the upper pin at the maximum and rules out dual range. The
                // two setters switch each other off.
                m_bUseSinglePin = value;
                // Only turning the mode on moves the upper pin. Turning it off leaves the upper
                // value where it is.
                if (value)
                {
                    UpperOuterValue = UpperLimit;
                    // The UseDualRange setter calls back into UseSinglePin only when given true.
                    // Here it gets false, so the two setters stop after one step.
                    UseDualRange = false;
                }
                Resolution = Resolution;
                Invalidate();
            }
        }
        public bool UseDualRange
        {
            get
            {
                return m_bUseDualRange;
            }
            set
            {
                m_bUseDualRange = value;
                if (value)
                {
                    UseSinglePin = false;
                }
            }
        }

        /// <summary>
        /// Runs when the control is laid out in its container, after the constructor. It reapplies
        /// the change steps, the gradient background and the red-yellow-green scheme, so a scheme
        /// set before this point is overwritten.
        /// </summary>
        protected override void InitLayout()
        {
            base.InitLayout();
            m_iClickedAtX = 0;
            LargeChange = (double)10;
            SmallChange = (double)1;
            Resolution = 1;
            // The GradientColorBackground setter also resets the pin width to the coloured
            // default.
            GradientColorBackground = true;
            m_bBoxThePins = true;
            m_bResizePinAtResolutionChange = true;
            SetColorScheme(TrackBarColorScheme.enRedYellowGreenYellowRed);
        }
        public virtual void OnValueChanged(ValueChangedEventArgs e)
        {
        }
        /// <summary>
        /// Only the pin goes into the event arguments. The value parameter is not forwarded, so
        /// listeners read the value back with GetValue.
        /// </summary>
        private void RaiseValuesChangedEvent(TrackBarPin pin, object value)
        {
            if (ValueChanged != null)
            {
                this.ValueChanged(this, new ValueChangedEventArgs(pin));
            }
        }
        /// <summary>
        /// Raises ValueChanged once per used pin, left to right, with the current values. Nothing
        /// happens when no listener is attached.
        /// </summary>
        public void SendAllValues()
        {
            if (ValueChanged != null)
            {
                List<TrackBarPin> pinList = TrackbarHelper.ToSequence(_PinsUsed);
                foreach (var pin in pinList)
                {
                    RaiseValuesChangedEvent(pin, this.GetValue(pin));
                }
            }
        }
        /// <summary>
        /// Used by the non-pin-set branch of SetValue when it clamps a lower-side pin. The message
        /// is a fixed text for each case.
        /// </summary>
        private void RaiseErrorEvent(string sMsg)
        {
            StringEventArgs ee = new StringEventArgs();
            ee.sValue = sMsg;
            if (ErrorMsgEvent != null)
            {
                ErrorMsgEvent(ee);
            }
        }

        /// <summary>
        /// Hides Control.Enabled. Setting it updates both the local flag and the base control, then
        /// repaints so the labels switch colour. OnMouseDown reads it and ignores presses while it
        /// is false.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return m_bEnabled;
            }
            set
            {
                m_bEnabled = value;
                base.Enabled = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gradient pairs per band. The "a" colours are the darker ones and the "b" colours the
        /// lighter ones. The numbers mean 1 left, 4 left inner, 2 middle, 5 right inner and 3
        /// right, as mapped by the properties below.
        /// </summary>
        private Color m_cBackgroundColor1a;
        private Color m_cBackgroundColor2a;
        private Color m_cBackgroundColor3a;
        private Color m_cBackgroundColor4a;
        private Color m_cBackgroundColor5a;

        private Color m_cBackgroundColor1b;
        private Color m_cBackgroundColor2b;
        private Color m_cBackgroundColor3b;
        private Color m_cBackgroundColor4b;
        private Color m_cBackgroundColor5b;

        /// <summary>
        /// Tell the non-pin-set setters whether a pin or limit holds a real value. An unset partner
        /// pin is seeded with the value being set instead of bounding it. OnPaint positions and
        /// draws pins only after the lower outer value and both limits are initialized.
        /// </summary>
        private bool m_bRightOuterValueHasBeenInitialized;
        private bool m_bRightInnerValueHasBeenInitialized;
        private bool m_bLeftInnerValueHasBeenInitialized;
        private bool m_bLeftOuterValueHasBeenInitialized;
        private bool m_bMinimumValueHasBeenInitialized;
        private bool m_bMaximumValueHasBeenInitialized;

        /// <summary>
        /// Setting any of these colours requests no repaint, so the change shows at the next paint.
        /// </summary>
        public Color LeftDarkerGradient { get { return m_cBackgroundColor1a; } set { m_cBackgroundColor1a = value; } }
        public Color LeftInnerDarkerGradient { get { return m_cBackgroundColor4a; } set { m_cBackgroundColor4a = value; } }
        public Color RightInnerDarkerGradient { get { return m_cBackgroundColor5a; } set { m_cBackgroundColor5a = value; } }
        public Color MidDarkerGradient { get { return m_cBackgroundColor2a; } set { m_cBackgroundColor2a = value; } }
        public Color RightDarkerGradient { get { return m_cBackgroundColor3a; } set { m_cBackgroundColor3a = value; } }
        public Color LeftLighterGradient { get { return m_cBackgroundColor1b; } set { m_cBackgroundColor1b = value; } }
        public Color LeftInnerLighterGradient { get { return m_cBackgroundColor4b; } set { m_cBackgroundColor4b = value; } }
        public Color RightInnerLighterGradient { get { return m_cBackgroundColor5b; } set { m_cBackgroundColor5b = value; } }
        public Color MidLighterGradient { get { return m_cBackgroundColor2b; } set { m_cBackgroundColor2b = value; } }
        public Color RightLighterGradient { get { return m_cBackgroundColor3b; } set { m_cBackgroundColor3b = value; } }
        private BarColor[] _FenceColors { get { return m_fenceColors; } }
        /// <summary>
        /// Each BarColor property stores the colour and derives its darker and lighter pair through
        /// GetGradientColor. None of them repaints.
        /// </summary>
        public BarColor _LeftColor
        {
            get
            {
                return m_cLeftColor;
            }
            set
            {
                m_cLeftColor = value;
                Color outerColor, innerColor;
                GetGradientColor(value, out outerColor, out innerColor);
                LeftDarkerGradient = outerColor;
                LeftLighterGradient = innerColor;
            }
        }
        public BarColor _LeftInnerColor
        {
            get
            {
                return m_cLeftInnerColor;
            }
            set
            {
                m_cLeftInnerColor = value;
                Color outerColor, innerColor;
                GetGradientColor(value, out outerColor, out innerColor);
                LeftInnerDarkerGradient = outerColor;
                LeftInnerLighterGradient = innerColor;
            }
        }
        public BarColor _RightInnerColor
        {
            get
            {
                return m_cRightInnerColor;
            }
            set
            {
                m_cRightInnerColor = value;
                Color outerColor, innerColor;
                GetGradientColor(value, out outerColor, out innerColor);
                RightInnerDarkerGradient = outerColor;
                RightInnerLighterGradient = innerColor;
            }
        }
        public BarColor _RightColor
        {
            get
            {
                return m_cRightColor;
            }
            set
            {
                m_cRightColor = value;
                Color outerColor, innerColor;
                GetGradientColor(value, out outerColor, out innerColor);
                RightDarkerGradient = outerColor;
                RightLighterGradient = innerColor;
            }
        }
        public BarColor _MidColor
        {
            get
            {
                return m_cMidColor;
            }
            set
            {
                m_cMidColor = value;
                Color outerColor, innerColor;
                GetGradientColor(value, out outerColor, out innerColor);
                MidDarkerGradient = outerColor;
                MidLighterGradient = innerColor;
            }
        }

        /// <summary>
        /// Every pin-value property goes through SetValue without autoAdjust, so assigning a value
        /// through a property never raises ValueChanged.
        /// </summary>
        public object LowerOuterValue
        {
            get
            {
                return m_oLeftOuterValue;
            }
            set
            {
                SetValue(TrackBarPin.PinLower, value);
            }
        }
        public object UpperOuterValue
        {
            get
            {
                return m_oRightOuterValue;
            }
            set
            {
                // In single-pin mode any assigned upper value is ignored and the maximum is stored
                // instead.
                if (m_bUseSinglePin)
                {
                    m_oRightOuterValue = UpperLimit;
                }
                else
                {
                    SetValue(TrackBarPin.PinUpper, value);
                }
            }
        }
        public object LowerInnerValue
        {
            get
            {
                return m_oLeftInnerValue;
            }
            set
            {
                SetValue(TrackBarPin.PinInnerLower, value);
            }
        }
        public object UpperInnerValue
        {
            get
            {
                return m_oRightInnerValue;
            }
            set
            {
                // In single-pin mode this writes the outer value, not the inner one, and the
                // assigned value is ignored.
                if (m_bUseSinglePin)
                {
                    m_oRightOuterValue = UpperLimit;
                }
                else
                {
                    SetValue(TrackBarPin.PinInnerUpper, value);
                }
            }
        }
        /// <summary>
        /// Outside pin-set mode the center is converted and stored without any clamping.
        /// </summary>
        public object CenterValue
        {
            get
            {
                return m_oCenterValue;
            }
            set
            {
                SetValue(TrackBarPin.PinCenter, value);
            }
        }
        private bool GradientColorBackground
        {
            get
            {
                return m_bColorBackground;
            }
            set
            {
                m_bColorBackground = value;
                // In colored mode the pin is wide enough for a label. In the bitmap style it is a
                // thin marker. UpdatePinWidth overrides both when painting.
                m_iPinWidth = value ? m_iPIN_WIDTH_COLORED : m_iPIN_WIDTH_OLD_STYLE;
            }
        }
        /// <summary>
        /// Controls the black outline drawn around each pin. The selected pin's outline is 5 pixels
        /// wide and the others use a 0-width pen.
        /// </summary>
        public bool BoxThePins
        {
            get
            {
                return m_bBoxThePins;
            }
            set
            {
                m_bBoxThePins = value;
                Invalidate();
            }
        }
        public bool ResizePinAtResolutionChange
        {
            get
            {
                return m_bResizePinAtResolutionChange;
            }
            set
            {
                m_bResizePinAtResolutionChange = value;
                Invalidate();
            }
        }
        public object LowerLimit
        {
            get
            {
                return m_oMinimum;
            }
            set
            {
                // TypeIsOK accepts everything, so null is the only value refused. A null limit is
                // ignored and the old one stays.
                if (!TypeIsOK(value))
                {
                    return;
                }
                if (value == null)
                {
                    return;
                }
                m_oMinimum = value;
                m_bMinimumValueHasBeenInitialized = true;
                // Pin-set mode re-walks the pins through AdjustPinValuesFromLeft, which raises
                // ValueChanged. The other modes adjust the fields directly, without events.
                if (_UsePinSet)
                {
                    AdjustPinValuesFromLeft();
                }
                else
                {
                    double fLeftOuterValue = 0, fLeftInnerValue = 0, fRightInnerValue = 0, fRightOuterValue = 0, fMaximumValue = 0, fMinimumValue = 0, fCenterValue = 0;
                    GetDoubles(ref fLeftOuterValue, ref fLeftInnerValue, ref fRightInnerValue, ref fRightOuterValue, ref fMaximumValue, ref fMinimumValue, ref fCenterValue);
                    // Example: limits 0 to 100 with pins at 10 and 60. A new minimum of 20 raises
                    // the left pin to 20 and leaves the right pin at 60. A new minimum of 80
                    // raises the left pin to 80 and then the right pin from 60 to 80.
                    if (m_bLeftOuterValueHasBeenInitialized)
                    {
                        if (fLeftOuterValue < fMinimumValue)
                        {
                            m_oLeftOuterValue = value;
                        }
                    }
                    else
                    {
                        m_oLeftOuterValue = value;
                        m_bLeftOuterValueHasBeenInitialized = true;
                        SetValue(TrackBarPin.PinLower, value);
                    }
                    // The values are re-read because the left outer value may have just been
                    // raised to the new minimum.
                    GetDoubles(ref fLeftOuterValue, ref fLeftInnerValue, ref fRightInnerValue, ref fRightOuterValue, ref fMaximumValue, ref fMinimumValue, ref fCenterValue);
                    if (m_bRightOuterValueHasBeenInitialized)
                    {
                        if (fRightOuterValue < fLeftOuterValue)
                        {
                            m_oRightOuterValue = m_oLeftOuterValue;
                        }
                    }
                    // In dual range the inner pins are pulled back inside the outer pair. A right
                    // inner above the right outer drops to it, and a left inner below the left
                    // outer rises to it.
                    if (m_bUseDualRange)
                    {
                        GetDoubles(ref fLeftOuterValue, ref fLeftInnerValue, ref fRightInnerValue, ref fRightOuterValue, ref fMaximumValue, ref fMinimumValue, ref fCenterValue);
                        if (m_bRightInnerValueHasBeenInitialized)
                        {
                            if (fRightInnerValue > fRightOuterValue)
                            {
                                m_oRightInnerValue = m_oRightOuterValue;
                            }
                        }
                        if (m_bLeftInnerValueHasBeenInitialized)
                        {
                            if (fLeftInnerValue < fLeftOuterValue)
                            {
                                m_oLeftInnerValue = m_oLeftOuterValue;
                            }
                        }
                    }
                    Invalidate();
                }
            }
        }
        public object UpperLimit
        {
            get
            {
                return m_oMaximum;
            }
            set
            {
                if (!TypeIsOK(value))
                {
                    return;
                }
                if (value == null)
                {
                    return;
                }
                // Pin-set mode re-walks the pins from the right. The other modes pull the right
                // outer pin down and keep the inner pins inside the outer pair, as LowerLimit
                // does.
                m_oMaximum = value;
                m_bMaximumValueHasBeenInitialized = true;
                if (_UsePinSet)
                {
                    AdjustPinValuesFromRight();
                }
                else
                {
                    double fLeftOuterValue = 0, fLeftInnerValue = 0, fRightInnerValue = 0, fRightOuterValue = 0, fMaximumValue = 0, fMinimumValue = 0, fCenterValue = 0;
                    GetDoubles(ref fLeftOuterValue, ref fLeftInnerValue, ref fRightInnerValue, ref fRightOuterValue, ref fMaximumValue, ref fMinimumValue, ref fCenterValue);
                    // The right outer value is pulled down to a lowered maximum, and in single-pin
                    // mode it always follows the maximum.
                    if (m_bRightOuterValueHasBeenInitialized)
                    {
                        // Example: pins at 10 and 90. Lowering the maximum to 50 stores 50 as the
                        // right outer value. An unset right outer starts at the new maximum.
                        if (fRightOuterValue > fMaximumValue || m_bUseSinglePin)
                        {
                            m_oRightOuterValue = value;
                        }
                    }
                    else
                    {
                        m_oRightOuterValue = value;
                        m_bRightOuterValueHasBeenInitialized = true;
                        SetValue(TrackBarPin.PinUpper, value);
                    }
                    if (m_bUseDualRange)
                    {
                        GetDoubles(ref fLeftOuterValue, ref fLeftInnerValue, ref fRightInnerValue, ref fRightOuterValue, ref fMaximumValue, ref fMinimumValue, ref fCenterValue);
                        if (m_bRightInnerValueHasBeenInitialized)
                        {
                            if (fRightInnerValue > fRightOuterValue)
                            {
                                m_oRightInnerValue = m_oRightOuterValue;
                            }
                        }
                        if (m_bLeftInnerValueHasBeenInitialized)
                        {
                            if (fLeftInnerValue < fLeftOuterValue)
                            {
                                m_oLeftInnerValue = m_oLeftOuterValue;
                            }
                        }
                    }
                    // Assigning Resolution to itself only triggers a repaint through the setter.
                    Resolution = Resolution;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Walks from the first used pin to the right, clamping each pin against its current
        /// neighbors. The first pin is pinned to the new minimum, and every later pin that is now
        /// left of its neighbor is pushed up to it.
        /// </summary>
        private void AdjustPinValuesFromLeft()
        {
            TrackBarPin pin = TrackbarHelper.FirstPin(_PinsUsed);
            // The first pin is proposed the new minimum even when it sat above it. Example: used
            // pins at 30, 50 and 70 with a new minimum of 10 move the first pin down to 10, and
            // the others stay. The proposal is still clamped to the right neighbour, so a minimum
            // above that neighbour leaves the first pin at the neighbour's value.
            CheckAndUpdatePin(pin, Convert.ToDouble(m_oMinimum));
            TrackBarPin? rightPin = TrackbarHelper.RightOf(pin, _PinsUsed);
            while (rightPin.HasValue)
            {
                TrackBarPin p = rightPin.Value;
                CheckAndUpdatePin(p, Convert.ToDouble(GetValue(p)));
                rightPin = TrackbarHelper.RightOf(p, _PinsUsed);
            }
            Invalidate();
        }
        /// <summary>
        /// This mirrors AdjustPinValuesFromLeft, walking leftward from the new maximum.
        /// </summary>
        private void AdjustPinValuesFromRight()
        {
            TrackBarPin pin = TrackbarHelper.LastPin(_PinsUsed);
            // Example: used pins at 30, 50 and 70 with a new maximum of 90 move the last pin up to
            // 90, and the others stay unless a neighbour now bounds them.
            CheckAndUpdatePin(pin, Convert.ToDouble(m_oMaximum));
            TrackBarPin? leftPin = TrackbarHelper.LeftOf(pin, _PinsUsed);
            while (leftPin.HasValue)
            {
                TrackBarPin p = leftPin.Value;
                CheckAndUpdatePin(p, Convert.ToDouble(GetValue(p)));
                leftPin = TrackbarHelper.LeftOf(p, _PinsUsed);
            }
            Invalidate();
        }
        /// <summary>
        /// Each component is cast to byte first, so out-of-range values wrap modulo 256 instead of
        /// throwing. For example, 300 becomes 44.
        /// </summary>
        protected System.Drawing.Color RGB(int iRed, int iGreen, int iBlue)
        {
            return System.Drawing.Color.FromArgb((int)((byte)iRed), (int)((byte)iGreen), (int)((byte)iBlue));
        }

        private void GetDoubles(ref double fLeftOuterValue, ref double fLeftInnerValue, ref double fRightInnerValue,
                                ref double fRightOuterValue, ref double fMaximumValue, ref double fMinimumValue,
                                ref double fCenterValue)
        {
            fLeftOuterValue = Convert.ToDouble(m_oLeftOuterValue);
            fRightOuterValue = Convert.ToDouble(m_oRightOuterValue);
            fLeftInnerValue = Convert.ToDouble(m_oLeftInnerValue);
            fRightInnerValue = Convert.ToDouble(m_oRightInnerValue);
            fMaximumValue = Convert.ToDouble(m_oMaximum);
            fMinimumValue = Convert.ToDouble(m_oMinimum);
            fCenterValue = Convert.ToDouble(m_oCenterValue);
        }
        /// <summary>
        /// Bitmap-style pin. On every paint it loads the pressed or released image from the
        /// assembly's embedded resources and draws it scaled into the pin rectangle.
        /// </summary>
        private void DrawLeftPin(System.Drawing.Graphics grfx, double fPinLeft, int iVertSpace, int iPinWidth)
        {
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.IO.Stream myStream;
            System.Drawing.Image img = null;
            if (m_bClickedOnLeftOuterPin)
            {
                myStream = myAssembly.GetManifestResourceStream("RangeTrackbar.LeftPinDown.bmp");
                img = System.Drawing.Image.FromStream(myStream);
            }
            else
            {
                myStream = myAssembly.GetManifestResourceStream("RangeTrackbar.LeftPinUp.bmp");
                img = System.Drawing.Image.FromStream(myStream);
            }
            int iYTopOfIcon = 2;
            System.Drawing.Rectangle rec = new System.Drawing.Rectangle(Convert.ToInt32(fPinLeft), iYTopOfIcon, iPinWidth, iVertSpace);
            System.Drawing.Imaging.ImageAttributes attr = new System.Drawing.Imaging.ImageAttributes();
            // Pixels of exactly this colour in the bitmap are left transparent when drawn.
            attr.SetColorKey(RGB(90, 255, 9), RGB(90, 255, 9));
            grfx.DrawImage(img, rec, 0, 0, img.Width, img.Height, System.Drawing.GraphicsUnit.Pixel, attr);
            if (_SelectedPin == TrackBarPin.PinLower)
            {
                using (Pen penBox = new System.Drawing.Pen(System.Drawing.Color.Black, 5))
                {
                    grfx.DrawRectangle(System.Drawing.Pens.Tan, rec);
                }
            }
            img.Dispose();
        }
        /// <summary>
        /// Counterpart of DrawLeftPin for the upper outer pin, using the right-hand images.
        /// </summary>
        private void DrawRightPin(System.Drawing.Graphics grfx, double fPinLeft, int iVertSpace, int iPinWidth)
        {
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.IO.Stream myStream;
            System.Drawing.Image img = null;
            if (m_bClickedOnRightOuterPin)
            {
                myStream = myAssembly.GetManifestResourceStream("RangeTrackbar.RightPinDown.bmp");
                img = System.Drawing.Image.FromStream(myStream);
            }
            else
            {
                myStream = myAssembly.GetManifestResourceStream("RangeTrackbar.RightPinUp.bmp");
                img = System.Drawing.Image.FromStream(myStream);
            }
            int iYTopOfIcon = 2;
            System.Drawing.Rectangle rec = new System.Drawing.Rectangle(Convert.ToInt32(fPinLeft), iYTopOfIcon, iPinWidth, iVertSpace);
            System.Drawing.Imaging.ImageAttributes attr = new System.Drawing.Imaging.ImageAttributes();
            attr.SetColorKey(RGB(90, 255, 9), RGB(90, 255, 9));
            grfx.DrawImage(img, rec, 0, 0, img.Width, img.Height, System.Drawing.GraphicsUnit.Pixel, attr);
            if (_SelectedPin == TrackBarPin.PinUpper)
            {
                using (Pen penBox = new System.Drawing.Pen(System.Drawing.Color.Black, 5))
                {
                    grfx.DrawRectangle(System.Drawing.Pens.Black, rec);
                }
            }
            img.Dispose();
        }
        /// <summary>
        /// Tick spacing is the frequency's share of the range, spread across the width minus the
        /// two pin slots. The end ticks are drawn one pixel longer. A zero range or frequency would
        /// make the spacing infinite or zero, and a spacing of zero never ends the loop.
        /// </summary>
        private void DrawTickMarks(System.Drawing.Graphics grfx, int iTop)
        {
            System.Drawing.Pen penBlack = new System.Drawing.Pen(System.Drawing.Color.Black);
            // Nothing is drawn until TickFrequency has been assigned at least once.
            if (m_bFrequencySpecified)
            {
                double fLeftOuterValue = 0, fLeftInnerValue = 0, fRightInnerValue = 0, fRightOuterValue = 0, fMaximumValue = 0,
                       fMinimumValue = 0, fCenterValue = 0;
                this.GetDoubles(ref fLeftOuterValue, ref fLeftInnerValue, ref fRightInnerValue, ref fRightOuterValue,
                                ref fMaximumValue, ref fMinimumValue, ref fCenterValue);
                double fRange = fMaximumValue - fMinimumValue;
                double fFrequency = Convert.ToDouble(m_oTickFrequency);
                // Ticks start one pin width in, at the same x where OnPaint starts the
                // bitmap-style track line.
                double fPosition = m_iPinWidth;
                double fDrawingWindow = (double)(Width) - (double)(2 * m_iPinWidth);
                // Example: width 300, pin width 6, range 0 to 100 and frequency 10 give a window
                // of 288, so ticks fall every 28.8 pixels starting at x 6.
                double fDeltaX = fDrawingWindow * (fFrequency / fRange);
                grfx.DrawLine(penBlack, (float)fPosition, iTop, (float)fPosition, iTop + 3);
                do
                {
                    grfx.DrawLine(penBlack, (float)fPosition, iTop, (float)fPosition, iTop + 2);
                    fPosition = fPosition + fDeltaX;
                } while (fPosition < Width - 1);
                // The loop leaves fPosition one step past the last tick, so stepping back draws
                // the longer end mark over the last short one.
                grfx.DrawLine(penBlack, (float)fPosition - (float)fDeltaX, iTop, (float)fPosition - (float)fDeltaX, iTop + 3);
            }
        }
        /// <summary>
        /// Repaints so the focus rectangle appears or disappears. Only the bitmap style draws that
        /// rectangle.
        /// </summary>
        protected override void OnGotFocus(System.EventArgs e)
        {
            Invalidate();
            base.OnGotFocus(e);
        }
        protected override void OnLostFocus(System.EventArgs e)
        {
            Invalidate();
            base.OnLostFocus(e);
        }
        /// <summary>
        /// The arrow keys always nudge the outer pins, whichever pin is selected. Left and Right
        /// move the lower outer pin, Up and Down the upper outer pin. Shift uses LargeChange
        /// instead of SmallChange.
        /// </summary>
        private void ProcessArrowKey(Keys keyData)
        {
            Keys keyCode = (keyData & Keys.KeyCode);
            bool shift = ((keyData & Keys.Shift) != 0);

            if (keyCode == Keys.Left || keyCode == Keys.Right)
            {
                if (shift)
                {
                    if (keyCode == Keys.Left)
                    {
                        // Example: with the SmallChange of 1 and LargeChange of 10 set in
                        // InitLayout, Shift+Left moves a lower pin at 40 to 30. CheckAndUpdatePin
                        // then clamps the result against the lower limit and the right neighbour
                        // and raises ValueChanged.
                        this.CheckAndUpdateLeftOuterValue(Convert.ToDouble(GetValueMinusLargeChange(TrackBarPin.PinLower)));
                    }
                    else
                    {
                        this.CheckAndUpdateLeftOuterValue(Convert.ToDouble(GetValuePlusLargeChange(TrackBarPin.PinLower)));
                    }
                }
                else
                {
                    if (keyCode == Keys.Left)
                    {
                        this.CheckAndUpdateLeftOuterValue(Convert.ToDouble(GetValueMinusSmallChange(TrackBarPin.PinLower)));
                    }
                    else
                    {
                        this.CheckAndUpdateLeftOuterValue(Convert.ToDouble(GetValuePlusSmallChange(TrackBarPin.PinLower)));
                    }
                }
            }
            else if (keyCode == Keys.Up || keyCode == Keys.Down)
            {
                if (shift)
                {
                    if (keyCode == Keys.Down)
                    {
                        this.CheckAndUpdateRightOuterValue(Convert.ToDouble(GetValueMinusLargeChange(TrackBarPin.PinUpper)));
                    }
                    else
                    {
                        this.CheckAndUpdateRightOuterValue(Convert.ToDouble(GetValuePlusLargeChange(TrackBarPin.PinUpper)));
                    }
                }
                else
                {
                    if (keyCode == Keys.Down)
                    {
                        this.CheckAndUpdateRightOuterValue(Convert.ToDouble(GetValueMinusSmallChange(TrackBarPin.PinUpper)));
                    }
                    else
                    {
                        this.CheckAndUpdateRightOuterValue(Convert.ToDouble(GetValuePlusSmallChange(TrackBarPin.PinUpper)));
                    }
                }
            }
            Invalidate();
        }
        /// <summary>
        /// Arrow keys are handled here, ahead of dialog navigation, so they do not move focus away
        /// from the control.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            Keys keyCode = (keyData & Keys.KeyCode);
            if (keyCode == Keys.Left || keyCode == Keys.Right || keyCode == Keys.Down || keyCode == Keys.Up)
            {
                ProcessArrowKey(keyData);
                // Returning true marks the key as handled, so the base class and the form do not
                // process it.
                return true;
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
        /// <summary>
        /// Clears the surface, draws the bitmap-style track when chosen, turns every pin value into
        /// a pixel position for the active mode, then draws the bands and pins. The positions are
        /// stored in fields that hit tests and drags use until the next paint.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // The track line's y depends on the height: 9 normally, 6 below 21 pixels and 3 below
            // 16.
            int topHalfYTop = 9;
            if (Height < 21)
            {
                topHalfYTop = 6;
            }
            if (Height < 16)
            {
                topHalfYTop = 3;
            }

            // The pin width is recomputed from the current font and labels before any position is
            // derived from it.
            this.UpdatePinWidth(e.Graphics);

            System.Drawing.Pen penHalfDark = new System.Drawing.Pen(RGB(64, 64, 64));
            System.Drawing.Pen penHalfLight = new System.Drawing.Pen(RGB(128, 128, 128));
            System.Drawing.Pen penLight = new System.Drawing.Pen(System.Drawing.Color.White);
            System.Drawing.Graphics grfx = e.Graphics;
            grfx.Clear(this.BackColor);
            if (!m_bColorBackground)
            {
                grfx.DrawLine(penHalfLight, (int)m_iPinWidth, topHalfYTop, this.Width - m_iPinWidth, topHalfYTop);
                grfx.DrawLine(penHalfDark, m_iPinWidth, topHalfYTop + 1, Width - m_iPinWidth, topHalfYTop + 1);
                grfx.DrawLine(penHalfLight, m_iPinWidth, topHalfYTop, m_iPinWidth, topHalfYTop + 2);
                grfx.DrawLine(penLight, m_iPinWidth, topHalfYTop + 3, Width - m_iPinWidth, topHalfYTop + 3);
                if (this.Focused)
                {
                    ControlPaint.DrawFocusRectangle(grfx, this.ClientRectangle);
                }
            }
            // Nothing is positioned or drawn until the lower outer value and both limits have been
            // set.
            if (m_bLeftOuterValueHasBeenInitialized && m_bMinimumValueHasBeenInitialized && m_bMaximumValueHasBeenInitialized)
            {
                double fRange = 0;
                double fUsableWidth = 0;
                double fWidth = Width;
                double fLeftOuterValue = 0, fRightOuterValue = 0, fLeftInnerValue = 0, fRightInnerValue = 0, fMaximumValue = 0,
                       fMinimumValue = 0, fCenterValue = 0;
                this.GetDoubles(ref fLeftOuterValue, ref fLeftInnerValue, ref fRightInnerValue, ref fRightOuterValue,
                                ref fMaximumValue, ref fMinimumValue, ref fCenterValue);
                fRange = fMaximumValue - fMinimumValue;
                // A range of 0.01 or less leaves the positions unchanged, which avoids dividing by
                // zero or nearly zero.
                if (System.Math.Abs(fRange) > 0.01)
                {
                    if (_UsePinSet)
                    {
                        int numPinsVisible = TrackbarHelper.Count(_PinsDisplayed);
                        // Example: width 400 with three displayed pins 30 wide and range 0 to 100
                        // gives a usable width of 310. A center that is the second displayed pin
                        // and holds 50 sits at 30 + 155 = 185.
                        fUsableWidth = fWidth - (numPinsVisible * m_iPinWidth);
                        if (this.DisplaysPin(TrackBarPin.PinLower))
                        {
                            // The number of displayed pins to the left of this pin
                            int numLeftPinsUnseen = TrackbarHelper.PinToIndex(TrackBarPin.PinLower, _PinsDisplayed);
                            // This is the inverse of GetValueAtMousePosition. Each pin is offset
                            // by the widths of the displayed pins to its left, so pins at equal
                            // values sit side by side instead of overlapping.
                            m_fLeftOuterPosition = numLeftPinsUnseen * m_iPinWidth + ((fUsableWidth) * (fLeftOuterValue - fMinimumValue) / fRange);
                        }
                        if (this.DisplaysPin(TrackBarPin.PinInnerLower))
                        {
                            int numLeftPinsUnseen = TrackbarHelper.PinToIndex(TrackBarPin.PinInnerLower, _PinsDisplayed);
                            m_fLeftInnerPosition = numLeftPinsUnseen * m_iPinWidth + ((fUsableWidth) * (fLeftInnerValue - fMinimumValue) / fRange);
                        }
                        if (this.DisplaysPin(TrackBarPin.PinCenter))
                        {
                            int numLeftPinsUnseen = TrackbarHelper.PinToIndex(TrackBarPin.PinCenter, _PinsDisplayed);
                            m_fCenterPosition = numLeftPinsUnseen * m_iPinWidth + ((fUsableWidth) * (fCenterValue - fMinimumValue) / fRange);
                        }
                        if (this.DisplaysPin(TrackBarPin.PinInnerUpper))
                        {
                            int numLeftPinsUnseen = TrackbarHelper.PinToIndex(TrackBarPin.PinInnerUpper, _PinsDisplayed);
                            m_fRightInnerPosition = numLeftPinsUnseen * m_iPinWidth + ((fUsableWidth) * (fRightInnerValue - fMinimumValue) / fRange);
                        }
                        if (this.DisplaysPin(TrackBarPin.PinUpper))
                        {
                            int numLeftPinsUnseen = TrackbarHelper.PinToIndex(TrackBarPin.PinUpper, _PinsDisplayed);
                            m_fRightOuterPosition = numLeftPinsUnseen * m_iPinWidth + ((fUsableWidth) * (fRightOuterValue - fMinimumValue) / fRange);
                        }
                    }
                    else if (m_bUseDualRange)
                    {
                        // each pin image is iPinWidth wide
                        if (fLeftOuterValue >= fMinimumValue)
                        {
                            // In dual-range mode the four pins have fixed slots of one pin width
                            // each: left outer 0, left inner 1, right inner 2 and right outer 3.
                            // Values are spread over the width minus four pin widths.
                            double usableWidth = fWidth - (4 * m_iPinWidth);
                            m_fLeftOuterPosition = 0 + ((usableWidth) * ((fLeftOuterValue - fMinimumValue) / fRange));
                        }
                        // In the two fixed-slot layouts, a position is refreshed only while its
                        // value lies inside the limits. An out-of-range value leaves the pin at
                        // its last drawn position.
                        if (fRightOuterValue <= fMaximumValue)
                        {
                            double usableWidth = fWidth - (4 * m_iPinWidth);
                            m_fRightOuterPosition = (3 * m_iPinWidth) + ((usableWidth) * (fRightOuterValue - fMinimumValue) / (fRange));
                        }
                        if (fLeftInnerValue >= fMinimumValue)
                        {
                            double usableWidth = fWidth - (4 * m_iPinWidth);
                            m_fLeftInnerPosition = m_iPinWidth + ((usableWidth) * (fLeftInnerValue - fMinimumValue) / fRange);
                        }
                        if (fRightInnerValue <= fMaximumValue)
                        {
                            double usableWidth = fWidth - (4 * m_iPinWidth);
                            // Example: width 400, pin 30, range 0 to 100 give a usable width of
                            // 280. A right inner value of 50 therefore lands at 60 + 140 = 200.
                            m_fRightInnerPosition = (2 * m_iPinWidth) + ((usableWidth) * (fRightInnerValue - fMinimumValue) / fRange);
                        }
                    }
                    else
                    {
                        if (fLeftOuterValue >= fMinimumValue)
                        {
                            // A single pin uses only one pin width of margin, because the right
                            // pin is not drawn.
                            fUsableWidth = fWidth - (m_bUseSinglePin ? m_iPinWidth : 2 * m_iPinWidth);
                            // Example: width 300, pin 30 and two pins give a usable width of 240.
                            // A lower value of 25 on a 0 to 100 range is drawn at 240 × 0.25 = 60.
                            m_fLeftOuterPosition = (fUsableWidth) * ((fLeftOuterValue - fMinimumValue) / fRange);
                        }
                        if (fRightOuterValue <= fMaximumValue)
                        {
                            // Example: width 300 and pin 30. An upper value at the maximum starts
                            // at (270 - 30) × 1 + 30 = 270.
                            fUsableWidth = fWidth - m_iPinWidth;
                            // The right pin starts one pin width in, so at the maximum its right
                            // edge sits at Width - 1 pin width + pin width = Width.
                            m_fRightOuterPosition = ((fUsableWidth - m_iPinWidth) * ((fRightOuterValue - fMinimumValue) / fRange)) + m_iPinWidth;
                        }
                    }
                }
                // Drawing happens even when the range is 0.01 or less, using the positions left
                // from the previous paint.
                DrawPinDisplay(grfx);
            }
            // Tick marks sit at y 24, or 3 pixels above the bottom on controls shorter than 21
            // pixels.
            int topHalfTopOfTickMarks = 24;
            if (this.Height < 21)
            {
                topHalfTopOfTickMarks = this.Height - 3;
            }
            if (!m_bColorBackground)
            {
                this.DrawTickMarks(grfx, topHalfTopOfTickMarks);
            }
            penHalfDark.Dispose();
            penHalfLight.Dispose();
            penLight.Dispose();
        }
        protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseWheel(e);
        }
        /// <summary>
        /// Example: a pin at x 100 that is 30 wide is hit for X from 101 to 129, because |X - 115|
        /// must be below 15. Only displayed pins can be hit, so a hidden pin never reports the
        /// cursor over it.
        /// </summary>
        bool MouseIsOverLeftOuterPin(short iCurrentMouseX)
        {
            if (!TrackbarHelper.PinContainedInSet(TrackBarPin.PinLower, _PinsDisplayed))
            {
                return false;
            }
            // Hit-testing uses only X and the pin's centre. A click counts within half a pin
            // width, with integer division for odd widths.
            return Math.Abs(iCurrentMouseX - (m_fLeftOuterPosition + (m_iPinWidth / 2))) < (m_iPinWidth / 2);
        }
        bool MouseIsOverRightOuterPin(short iCurrentMouseX)
        {
            if (!TrackbarHelper.PinContainedInSet(TrackBarPin.PinUpper, _PinsDisplayed))
            {
                return false;
            }
            return Math.Abs(iCurrentMouseX - (m_fRightOuterPosition + (m_iPinWidth / 2))) < (m_iPinWidth / 2);
        }
        bool MouseIsOverCenterPin(short iCurrentMouseX)
        {
            if (!TrackbarHelper.PinContainedInSet(TrackBarPin.PinCenter, _PinsDisplayed))
            {
                return false;
            }
            return Math.Abs(iCurrentMouseX - (m_fCenterPosition + (m_iPinWidth / 2))) < (m_iPinWidth / 2);
        }
        bool MouseIsOverLeftInnerPin(short iCurrentMouseX)
        {
            if (!TrackbarHelper.PinContainedInSet(TrackBarPin.PinInnerLower, _PinsDisplayed))
            {
                return false;
            }
            return Math.Abs(iCurrentMouseX - (m_fLeftInnerPosition + (m_iPinWidth / 2))) < (m_iPinWidth / 2);
        }
        bool MouseIsOverRightInnerPin(short iCurrentMouseX)
        {
            if (!TrackbarHelper.PinContainedInSet(TrackBarPin.PinInnerUpper, _PinsDisplayed))
            {
                return false;
            }
            return Math.Abs(iCurrentMouseX - (m_fRightInnerPosition + (m_iPinWidth / 2))) < (m_iPinWidth / 2);
        }
        /// <summary>
        /// Dispatches to the per-pin tests. Any other pin value, including PinLowerOuter and
        /// PinUpperOuter, reports false.
        /// </summary>
        bool MouseIsOverPin(TrackBarPin pin, short iCurrentMouseX)
        {
            switch (pin)
            {
                case TrackBarPin.PinLower:
                    return MouseIsOverLeftOuterPin(iCurrentMouseX);
                case TrackBarPin.PinInnerLower:
                    return MouseIsOverLeftInnerPin(iCurrentMouseX);
                case TrackBarPin.PinCenter:
                    return MouseIsOverCenterPin(iCurrentMouseX);
                case TrackBarPin.PinInnerUpper:
                    return MouseIsOverRightInnerPin(iCurrentMouseX);
                case TrackBarPin.PinUpper:
                    return MouseIsOverRightOuterPin(iCurrentMouseX);
                default:
                    return false;
            }
        }
        /// <summary>
        /// Records which pins the press hit, snapshots every value for the drag and selects the
        /// clicked pin. All later drag arithmetic in OnMouseMove is relative to this state.
        /// </summary>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            // A disabled control ignores the press, so nothing is snapshotted and no pin is
            // selected.
            if (!Enabled)
            {
                return;
            }
            // Set for any button, but only a left press hit-tests, snapshots values and selects a
            // pin.
            m_bMouseIsDown = true;
            if (e.Button == MouseButtons.Left)
            {
                if (!Focused)
                {
                    Focus();
                }
                double fLeftOuterValue = 0, fLeftInnerValue = 0, fRightInnerValue = 0, fRightOuterValue = 0, fMaximumValue = 0,
                                   fMinimumValue = 0, fCenterValue = 0;
                this.GetDoubles(ref fLeftOuterValue, ref fLeftInnerValue, ref fRightInnerValue, ref fRightOuterValue,
                                ref fMaximumValue, ref fMinimumValue, ref fCenterValue);
                if (TrackbarHelper.PinContainedInSet(TrackBarPin.PinLower, _PinsDisplayed))
                {
                    // Every displayed pin is tested, so overlapping pins can all be flagged. The
                    // later checks below set _SelectedPin last, which gives the right-side pins
                    // priority.
                    m_bClickedOnLeftOuterPin = Math.Abs(e.X - (m_fLeftOuterPosition + (m_iPinWidth / 2))) < (m_iPinWidth / 2);
                }
                if (TrackbarHelper.PinContainedInSet(TrackBarPin.PinUpper, _PinsDisplayed))
                {
                    m_bClickedOnRightOuterPin = Math.Abs(e.X - (m_fRightOuterPosition + (m_iPinWidth / 2))) < (m_iPinWidth / 2);
                }
                if (TrackbarHelper.PinContainedInSet(TrackBarPin.PinCenter, _PinsDisplayed))
                {
                    m_bClickedOnCenterPin = Math.Abs(e.X - (m_fCenterPosition + (m_iPinWidth / 2))) < (m_iPinWidth / 2);
                }
                if (TrackbarHelper.PinContainedInSet(TrackBarPin.PinInnerLower, _PinsDisplayed))
                {
                    m_bClickedOnLeftInnerPin = Math.Abs(e.X - (m_fLeftInnerPosition + (m_iPinWidth / 2))) < (m_iPinWidth / 2);
                }
                if (TrackbarHelper.PinContainedInSet(TrackBarPin.PinInnerUpper, _PinsDisplayed))
                {
                    m_bClickedOnRightInnerPin = Math.Abs(e.X - (m_fRightInnerPosition + (m_iPinWidth / 2))) < (m_iPinWidth / 2);
                }
                // Snapshots each value and resets its min and max so GetPinsUpdatedDuringMouseDown
                // reports only the pins moved in this drag.
                m_fLeftOuterMinDuringMouseDown = m_fLeftOuterMaxDuringMouseDown = m_fLeftOuterValueAtMouseDown = fLeftOuterValue;
                m_fLeftInnerMinDuringMouseDown = m_fLeftInnerMaxDuringMouseDown = m_fLeftInnerValueAtMouseDown = fLeftInnerValue;
                m_fCenterMinDuringMouseDown = m_fCenterMaxDuringMouseDown = m_fCenterValueAtMouseDown = fCenterValue;
                m_fRightInnerMinDuringMouseDown = m_fRightInnerMaxDuringMouseDown = m_fRightInnerValueAtMouseDown = fRightInnerValue;
                m_fRightOuterMinDuringMouseDown = m_fRightOuterMaxDuringMouseDown = m_fRightOuterValueAtMouseDown = fRightOuterValue;
                m_iClickedAtX = e.X;
                if (m_bClickedOnLeftOuterPin)
                {
                    _SelectedPin = TrackBarPin.PinLower;
                    // Storing the current value again through CheckAndUpdatePin clamps it to the
                    // neighbours and raises ValueChanged for the picked pin. The min/max trackers
                    // stay equal to the snapshot because the value has not moved.
                    CheckAndUpdateLeftOuterValue(fLeftOuterValue);
                    // Example: a pin drawn at x 100 and a press at x 112 give an offset of 12.
                    // OnMouseMove subtracts it, so the pin keeps that grip point.
                    m_fLeftOuterClickOffset = e.X - m_fLeftOuterPosition;
                }
                if (m_bClickedOnRightOuterPin)
                {
                    _SelectedPin = TrackBarPin.PinUpper;
                    CheckAndUpdateRightOuterValue(fRightOuterValue);
                    m_fRightOuterClickOffset = e.X - m_fRightOuterPosition;
                }
                // Inner pins can be selected only in dual-range and pin-set modes, and the center
                // only in pin-set mode, even when their hit flags are set.
                if (m_bUseDualRange || _UsePinSet)
                {
                    if (m_bClickedOnLeftInnerPin)
                    {
                        _SelectedPin = TrackBarPin.PinInnerLower;
                        CheckAndUpdateLeftInnerValue(fLeftInnerValue);
                        m_fLeftInnerClickOffset = e.X - m_fLeftInnerPosition;
                    }
                    if (_UsePinSet && m_bClickedOnCenterPin)
                    {
                        _SelectedPin = TrackBarPin.PinCenter;
                        CheckAndUpdateCenterValue(fCenterValue);
                        m_fCenterClickOffset = e.X - m_fCenterPosition;
                    }
                    if (m_bClickedOnRightInnerPin)
                    {
                        _SelectedPin = TrackBarPin.PinInnerUpper;
                        CheckAndUpdateRightInnerValue(fRightInnerValue);
                        m_fRightInnerClickOffset = e.X - m_fRightInnerPosition;
                    }
                }
                Invalidate();
            }
            // Seeds the previous-move value so the first OnMouseMove's keep-distance difference is
            // measured from the click, not from a stale drag.
            m_fSelectedValueAtPrevMouseMove = Convert.ToDouble(GetValue(_SelectedPin));
            base.OnMouseDown(e);
        }
        /// <summary>
        /// Clamps the proposed value between the pin's used neighbors, or the limits at either end.
        /// It then stores the value converted to the external data type, widens the min/max range
        /// tracked since mouse down, and raises ValueChanged. Because a pin is never placed past a
        /// neighbor, pins must be updated in an order that lets the neighbor move first.
        /// </summary>
        private void CheckAndUpdatePin(TrackBarPin pin, double fProposedValue)
        {
            double previousValue = Convert.ToDouble(GetValue(pin));
            TrackBarPin? leftPin = TrackbarHelper.LeftOf(pin, _PinsUsed);
            TrackBarPin? rightPin = TrackbarHelper.RightOf(pin, _PinsUsed);
            // Neighbours are looked up in _PinsUsed, so a center that is used but hidden still
            // bounds the pins beside it. At either end the limit stands in for the missing
            // neighbour.
            double leftBoundary = Convert.ToDouble(LowerLimit);
            if (leftPin.HasValue)
            {
                leftBoundary = Convert.ToDouble(GetValue(leftPin.Value));
            }
            double rightBoundary = Convert.ToDouble(UpperLimit);
            if (rightPin.HasValue)
            {
                rightBoundary = Convert.ToDouble(GetValue(rightPin.Value));
            }
            // Example: left neighbour 20 and right neighbour 60. A proposal of 75 is stored as 60,
            // and one of 10 as 20.
            if (fProposedValue < leftBoundary) { fProposedValue = leftBoundary; }
            if (fProposedValue > rightBoundary) { fProposedValue = rightBoundary; }
            // Convert.ChangeType can round the value; for an integer type, 12.6 is stored as 13.
            // Callers that read back the stored value get this rounded number, not the proposed
            // one.
            object value = Convert.ChangeType(fProposedValue, m_oDataType);
            switch (pin)
            {
                case TrackBarPin.PinLower:
                    m_oLeftOuterValue = value;
                    // The trackers take the clamped double before type conversion. They are
                    // widened on every call, including keyboard steps, limit changes and settings,
                    // not only during a drag.
                    if (m_fLeftOuterMaxDuringMouseDown < fProposedValue) { m_fLeftOuterMaxDuringMouseDown = fProposedValue; }
                    if (m_fLeftOuterMinDuringMouseDown > fProposedValue) { m_fLeftOuterMinDuringMouseDown = fProposedValue; }
                    break;
                case TrackBarPin.PinInnerLower:
                    m_oLeftInnerValue = value;
                    if (m_fLeftInnerMaxDuringMouseDown < fProposedValue) { m_fLeftInnerMaxDuringMouseDown = fProposedValue; }
                    if (m_fLeftInnerMinDuringMouseDown > fProposedValue) { m_fLeftInnerMinDuringMouseDown = fProposedValue; }
                    break;
                case TrackBarPin.PinCenter:
                    m_oCenterValue = value;
                    if (m_fCenterMaxDuringMouseDown < fProposedValue) { m_fCenterMaxDuringMouseDown = fProposedValue; }
                    if (m_fCenterMinDuringMouseDown > fProposedValue) { m_fCenterMinDuringMouseDown = fProposedValue; }
                    break;
                case TrackBarPin.PinInnerUpper:
                    m_oRightInnerValue = value;
                    if (m_fRightInnerMaxDuringMouseDown < fProposedValue) { m_fRightInnerMaxDuringMouseDown = fProposedValue; }
                    if (m_fRightInnerMinDuringMouseDown > fProposedValue) { m_fRightInnerMinDuringMouseDown = fProposedValue; }
                    break;
                case TrackBarPin.PinUpper:
                    m_oRightOuterValue = value;
                    if (m_fRightOuterMaxDuringMouseDown < fProposedValue) { m_fRightOuterMaxDuringMouseDown = fProposedValue; }
                    if (m_fRightOuterMinDuringMouseDown > fProposedValue) { m_fRightOuterMinDuringMouseDown = fProposedValue; }
                    break;
            }
            RaiseValuesChangedEvent(pin, value);
        }
        private void CheckAndUpdateLeftOuterValue(double fProposedValue)
        {
            CheckAndUpdatePin(TrackBarPin.PinLower, fProposedValue);
        }
        private void CheckAndUpdateRightOuterValue(double fProposedValue)
        {
            CheckAndUpdatePin(TrackBarPin.PinUpper, fProposedValue);
        }
        private void CheckAndUpdateLeftInnerValue(double fProposedValue)
        {
            CheckAndUpdatePin(TrackBarPin.PinInnerLower, fProposedValue);
        }
        private void CheckAndUpdateRightInnerValue(double fProposedValue)
        {
            CheckAndUpdatePin(TrackBarPin.PinInnerUpper, fProposedValue);
        }
        private void CheckAndUpdateCenterValue(double fProposedValue)
        {
            CheckAndUpdatePin(TrackBarPin.PinCenter, fProposedValue);
        }

        /// <summary>
        /// Drags the pin chosen at mouse down. Pin-set mode maps X through GetValueAtMousePosition
        /// and handles pushing, keep-distance and symmetry. Dual-range and two-pin modes use fixed
        /// slot formulas. The hover flags are refreshed on every move, whether or not a button is
        /// held.
        /// </summary>
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            //  If the mouse was never down then let's not adjust anything
            m_bMouseIsDown = e.Button != MouseButtons.None;
            // Hover tests use the positions from the last paint and only the X coordinate.
            m_bMouseIsOverLeftOuterPin = MouseIsOverLeftOuterPin(Convert.ToInt16(e.X));
            m_bMouseIsOverRightOuterPin = MouseIsOverRightOuterPin(Convert.ToInt16(e.X));
            m_bMouseIsOverCenterPin = MouseIsOverCenterPin(Convert.ToInt16(e.X));
            m_bMouseIsOverLeftInnerPin = MouseIsOverLeftInnerPin(Convert.ToInt16(e.X));
            m_bMouseIsOverRightInnerPin = MouseIsOverRightInnerPin(Convert.ToInt16(e.X));

            double fLeftOuterValue = 0, fLeftInnerValue = 0, fRightInnerValue = 0, fRightOuterValue = 0, fMaximumValue = 0, fMinimumValue = 0,
                   fCenterValue = 0;
            double fDiff = 0;
            double fProposedValue = 0;
            double fWidth = Width;
            double fRange = 0;
            // Starting pixel span for the dual-range formulas. Each branch below recomputes its
            // own span.
            double fUsablePixelRange = fWidth - (4 * m_iPinWidth);
            GetDoubles(ref fLeftOuterValue, ref fLeftInnerValue, ref fRightInnerValue, ref fRightOuterValue, ref fMaximumValue,
                       ref fMinimumValue, ref fCenterValue);
            fRange = fMaximumValue - fMinimumValue;
            TrackBarPin? maybePinClicked = _PinClicked;

            if (_UsePinSet)
            {
                // Nothing moves unless a pin was hit at mouse down.
                if (maybePinClicked.HasValue)
                {
                    TrackBarPin pin = maybePinClicked.Value;
                    double previousValueForSelectedPin = m_fSelectedValueAtPrevMouseMove;
                    // _PinClicked only returns the five pins that GetValueAtMousePosition maps, so
                    // a value is present whenever this line runs.
                    double proposedValue = GetValueAtMousePosition(e).Value;
                    bool wasChanged = false;
                    // At most two passes run. The second pass sees the stored, possibly clamped
                    // value as its proposal, reads the same value back and leaves
                    // parallelUpdatePin false.
                    bool parallelUpdatePin = true;
                    /// When we change the value of a pin while continuing to drag the pin,
                    /// we could have this pin bumping into its neighbors. Consequently we check
                    /// if we need to move the neighbor pins accordingly.
                    /// In order to not change the value of a pin everytime that we 
                    /// just barely touch it, we register the old values and then
                    /// update them to the new value after we are done trying to move the pin.
                    while (parallelUpdatePin)
                    {
                        double? newRightOfValue = null, newLeftOfValue = null, newOppositeValue = null, newRightOfValueForOppositePin = null, newLeftOfValueForOppostePin = null;
                        TrackBarPin? pinToUpdateOnLeft = null, pinToUpdateOnRight = null, pinToUpdateOppostie = null, pinToUpdateOnRightOfOpposite = null, pinToUpdateOnLeftOfOpposite = null;

                        // i = 0 looks at the left displayed neighbour and i = 1 at the right one.
                        // Only neighbours that the barring info says this pin pushes are
                        // considered.
                        for (int i = 0; i < 2; ++i)
                        {
                            TrackBarPin? pinNeighbor = i == 0 ? TrackbarHelper.LeftOf(pin, _PinsDisplayed) : TrackbarHelper.RightOf(pin, _PinsDisplayed);
                            if (pinNeighbor.HasValue)
                            {
                                TrackBarPin p = pinNeighbor.Value;
                                if (_BarringInfo.PushesPin(pin, p, _PinsDisplayed))
                                {
                                    // Once we withdraw the pin, it will allow itself to remain in the same position if no other pins push it.
                                    // If, however it IS pushed, then if it has the correct table set for keeping distance from one of its neighbors...
                                    // ...we will shift it.
                                    // Step 1, check out our current value for this neighbor. 
                                    double pv = Convert.ToDouble(GetValue(p));
                                    bool changed = false;
                                    // Check for keeping distance
                                    bool setKeepDistance = (i == 0 && TrackbarHelper.PinContainedInSet(p, _PinsKeepingDistanceWhenPushedByRightNeighbor))
                                                        || (i == 1 && TrackbarHelper.PinContainedInSet(p, _PinsKeepingDistanceWhenPushedByLeftNeighbor));
                                    if (setKeepDistance)
                                    {
                                        // The difference is measured per mouse move, not from
                                        // mouse down, because pv is read from the neighbor's
                                        // current value and would otherwise be offset twice. For
                                        // example, moving from 20 to 23 shifts a distance-keeping
                                        // neighbor at 35 to 38.
                                        double difference = proposedValue - previousValueForSelectedPin;
                                        pv = pv + difference;
                                        changed = true;
                                    }
                                    // Check for boundaries of neighbors; if newer value breaches boundary, default the distance to simply something as close as possible
                                    bool fixBoundaryBreach = (i == 0 && pv > proposedValue) || (i == 1 && pv < proposedValue);
                                    // Example: proposing 42 with a pushed left neighbour at 45
                                    // gives that neighbour 42, so it is docked against the dragged
                                    // pin.
                                    if (fixBoundaryBreach)
                                    {
                                        pv = proposedValue;
                                        changed = true;
                                    }
                                    // We update the values later after checking all neighbors. If we update a value now, we will erroneously type check a pin against an updated neighbor.
                                    // When in reality, we want to type check a pin agains the neighbor values BEFORE they were updated through continual mouse-pushing-movement.
                                    if (changed)
                                    {
                                        // newRightOfValue belongs to pinToUpdateOnLeft, the left
                                        // neighbour, and newLeftOfValue to pinToUpdateOnRight, the
                                        // right neighbour.
                                        if (i == 0)
                                        {
                                            // We update the old value, we don't want to update it to the current value by typechecking it against the current proposed value.
                                            newRightOfValue = pv;
                                            pinToUpdateOnLeft = p;
                                        }
                                        else if (i == 1)
                                        {
                                            newLeftOfValue = pv;
                                            pinToUpdateOnRight = p;
                                        }
                                    }
                                }
                            }
                        }
                        // Check symmetry
                        if (_UseSymmetry)
                        {
                            // The following is different than in DualRange because the center pin can move in either direction now.
                            // First let's get the offset from the center pin...
                            double symmetryShiftAmount = proposedValue - GetValueAtMouseDown(pin).Value;
                            pinToUpdateOppostie = TrackbarHelper.OppositeOf(pin, _PinsDisplayed);
                            if (pinToUpdateOppostie.HasValue)
                            {
                                TrackBarPin p = pinToUpdateOppostie.Value;
                                // Example: if the dragged pin went from 40 at mouse down to 35,
                                // the shift is -5, so an opposite pin that was at 60 at mouse down
                                // is proposed 65. Both ends are measured from the snapshots, so
                                // the mirror does not drift over many moves.
                                double valueAtMouseDown = GetValueAtMouseDown(p).Value;
                                // And applying it to the pin opposite the currently dragged pin.
                                double newValueForOpposite = valueAtMouseDown - symmetryShiftAmount;
                                // We now have value that we want to update the opposite pin to
                                for (int i = 0; i < 2; ++i)
                                {
                                    TrackBarPin? pinNeighbor = i == 0 ? TrackbarHelper.LeftOf(p, _PinsDisplayed) : TrackbarHelper.RightOf(p, _PinsDisplayed);
                                    if (pinNeighbor.HasValue)
                                    {
                                        TrackBarPin neighbor = pinNeighbor.Value;
                                        if (_BarringInfo.PushesPin(p, neighbor, _PinsDisplayed))
                                        {
                                            double pv = Convert.ToDouble(GetValue(neighbor));
                                            bool changed = false;
                                            // Check for keeping distance
                                            bool setKeepDistance = (i == 0 && TrackbarHelper.PinContainedInSet(neighbor, _PinsKeepingDistanceWhenPushedByRightNeighbor))
                                                                || (i == 1 && TrackbarHelper.PinContainedInSet(neighbor, _PinsKeepingDistanceWhenPushedByLeftNeighbor));
                                            if (setKeepDistance)
                                            {
                                                // The opposite pin's neighbors are offset by the
                                                // step since the last move, with the sign flipped,
                                                // because the opposite pin moves the other way.
                                                double difference = proposedValue - previousValueForSelectedPin;
                                                pv = pv - difference;
                                                changed = true;
                                            }
                                            // Check for boundaries of neighbors; if newer value breaches boundary, default the distance to simply something as close as possible
                                            bool fixBoundaryBreach = (i == 0 && pv > newValueForOpposite) || (i == 1 && pv < newValueForOpposite);
                                            if (fixBoundaryBreach)
                                            {
                                                pv = newValueForOpposite;
                                                changed = true;
                                            }
                                            if (changed)
                                            {
                                                if (i == 0)
                                                {
                                                    newRightOfValueForOppositePin = pv;
                                                    pinToUpdateOnRightOfOpposite = neighbor;
                                                }
                                                else if (i == 1)
                                                {
                                                    newLeftOfValueForOppostePin = pv;
                                                    pinToUpdateOnLeftOfOpposite = neighbor;
                                                }
                                            }
                                        }
                                    }
                                }
                                newOppositeValue = newValueForOpposite;
                            }
                        }
                        // Deciding the order in which to typecheck our new values for our pins is relevant.
                        // If the pin being dragged is moving right and to the right of it is the pin it is crossing;
                        // then we need to dock the pin being bypassed first, otherwise we will be at the bypassing pin rather than the pin being bypassed.
                        bool oldPwillMoveRightOfPy = proposedValue > previousValueForSelectedPin;
                        double unchangedProposedValue = proposedValue;
                        parallelUpdatePin = false;
                        if (oldPwillMoveRightOfPy)
                        {
                            // If we have already updated 
                            if (!wasChanged)
                            {
                                if (newLeftOfValue.HasValue) { CheckAndUpdatePin(pinToUpdateOnRight.Value, newLeftOfValue.Value); }
                            }
                            // We update our pin to a new value, which may or may not have been updated due to the other pins checking against it in the for loop. 
                            // We need to be aware that our whitelisted value might not be the same as our proposedValue as a result.
                            if (!wasChanged)
                            {
                                // When we update the pin, we accept its whitelisted value (sans updates to the source value)
                                CheckAndUpdatePin(pin, proposedValue);
                            }
                            // The stored value can differ from the proposal after clamping or
                            // data-type rounding. Any difference triggers the second pass.
                            proposedValue = Convert.ToDouble(GetValue(pin));
                            if (unchangedProposedValue != proposedValue)
                            {
                                // The pin value has been updated after being white-listed
                                // Our neighbors have only factored themselves against the unchanged proposedValue, 
                                // Do not update them as they were factored against something that will eventually become outdated.
                                parallelUpdatePin = true;
                            }
                            if (!parallelUpdatePin)
                            {
                                if (newRightOfValue.HasValue) { CheckAndUpdatePin(pinToUpdateOnLeft.Value, newRightOfValue.Value); }
                            }
                            // If the opposite changed its value, see above explanation. 
                            if (!wasChanged)
                            {
                                // The opposite pin moves left when the dragged pin moves right.
                                // Its left neighbour, held in pinToUpdateOnRightOfOpposite, is
                                // therefore docked before it, and its right neighbour after it.
                                if (newRightOfValueForOppositePin.HasValue) { CheckAndUpdatePin(pinToUpdateOnRightOfOpposite.Value, newRightOfValueForOppositePin.Value); }
                            }
                            if (!wasChanged)
                            {
                                if (newOppositeValue.HasValue) { CheckAndUpdatePin(pinToUpdateOppostie.Value, newOppositeValue.Value); }
                            }
                            if (!parallelUpdatePin)
                            {
                                if (newLeftOfValueForOppostePin.HasValue) { CheckAndUpdatePin(pinToUpdateOnLeftOfOpposite.Value, newLeftOfValueForOppostePin.Value); }
                            }
                        }
                        else
                        {
                            // If we have already updated 
                            if (!wasChanged)
                            {
                                if (newRightOfValue.HasValue) { CheckAndUpdatePin(pinToUpdateOnLeft.Value, newRightOfValue.Value); }
                            }
                            // We update our pin to a new value, which may or may not have been updated due to the other pins checking against it in the for loop. 
                            // We need to be aware that our whitelisted value might not be the same as our proposedValue as a result.
                            if (!wasChanged)
                            {
                                // When we update the pin, we accept its whitelisted value (sans updates to the source value)
                                CheckAndUpdatePin(pin, proposedValue);
                            }
                            proposedValue = Convert.ToDouble(GetValue(pin));
                            if (unchangedProposedValue != proposedValue)
                            {
                                // The pin value has been updated after being white-listed
                                // Our neighbors have only factored themselves against the unchanged proposedValue, 
                                // Do not update them as they were factored against something that will eventually become outdated.
                                parallelUpdatePin = true;
                            }
                            if (!parallelUpdatePin)
                            {
                                if (newLeftOfValue.HasValue) { CheckAndUpdatePin(pinToUpdateOnRight.Value, newLeftOfValue.Value); }
                            }
                            if (!wasChanged)
                            {
                                // If the opposite changed its value, see above explanation. 
                                if (newLeftOfValueForOppostePin.HasValue) { CheckAndUpdatePin(pinToUpdateOnLeftOfOpposite.Value, newLeftOfValueForOppostePin.Value); }
                            }
                            if (!wasChanged)
                            {
                                if (newOppositeValue.HasValue) { CheckAndUpdatePin(pinToUpdateOppostie.Value, newOppositeValue.Value); }
                            }
                            if (!parallelUpdatePin)
                            {
                                if (newRightOfValueForOppositePin.HasValue) { CheckAndUpdatePin(pinToUpdateOnRightOfOpposite.Value, newRightOfValueForOppositePin.Value); }
                            }
                        }
                        // After the first pass, wasChanged blocks every guarded update from
                        // running again. A second pass can only apply the neighbor updates guarded
                        // by parallelUpdatePin, and only if clamping left the dragged pin's value
                        // unchanged.
                        wasChanged = true;
                    }
                }

                /// What we just did here was check each neighbor of the pin we were dragging to see if these neighbors were proposed to update themselves
                /// when the pin we are dragging gets too close. If these neighbors do have this barring feature set, then we update them immediately after
                /// we update the pin we are dragging, that way when we draw the display, they will already have been updated. If instead we wait to check
                /// these neighbors until after the display has been drawn, then these neighbors will not update for another cycle of OnMouseMove().
                Invalidate();
                base.OnMouseMove(e);

                // The value is recorded after all updates so the next move's difference measures
                // only the selected pin's actual shift.
                m_fSelectedValueAtPrevMouseMove = Convert.ToDouble(GetValue(_SelectedPin));
                return;
            }

            if (m_bUseDualRange)
            {
                if (m_bClickedOnLeftOuterPin)
                {
                    fUsablePixelRange = (fWidth - (4 * m_iPinWidth));
                    // The click offset keeps the pin from jumping so its left edge lands under the
                    // cursor. The same slot layout as in OnPaint is applied in reverse.
                    fProposedValue = ((e.X - m_fLeftOuterClickOffset) / fUsablePixelRange);
                    // Example: width 400, pin 30, range 0 to 100, offset 10 and X 150 give (150 -
                    // 10) / 280 = 0.5, so the proposal is 50.
                    fLeftOuterValue = fMinimumValue + (fProposedValue * (fRange));
                    // This is a problem, we don't want to try to move both pins if it puts them on top of one another
                    // It is acceptable for the Left inner and the left outer values to be equal, but not great.
                    if (_BarringInfo.PushesPin(TrackBarPin.PinLower, TrackBarPin.PinInnerLower, _PinsUsed))
                    {
                        if (fLeftOuterValue > fLeftInnerValue)
                        {
                            fLeftInnerValue = fLeftOuterValue;
                            CheckAndUpdateLeftInnerValue(fLeftInnerValue);
                            RaiseValuesChangedEvent(TrackBarPin.PinInnerLower, m_oLeftInnerValue);
                            if (_UseSymmetryInDualRangeMode)
                            {
                                // The mirror is measured from the mouse-down snapshots. Pushing
                                // the left inner from 30 to 35 proposes the right inner at 70 - 5
                                // = 65.
                                fDiff = (fLeftInnerValue - m_fLeftInnerValueAtMouseDown);
                                fRightInnerValue = (m_fRightInnerValueAtMouseDown - fDiff);
                                CheckAndUpdateRightInnerValue(fRightInnerValue);
                                RaiseValuesChangedEvent(TrackBarPin.PinInnerUpper, m_oRightInnerValue);
                            }
                        }
                    }
                    CheckAndUpdateLeftOuterValue(fLeftOuterValue);
                    RaiseValuesChangedEvent(TrackBarPin.PinLower, m_oLeftOuterValue);
                    if (_UseSymmetryInDualRangeMode)
                    {
                        // Values are read again because clamping may have stored less than was
                        // proposed, and the mirror must follow the stored value.
                        GetDoubles(ref fLeftOuterValue, ref fLeftInnerValue, ref fRightInnerValue, ref fRightOuterValue, ref fMaximumValue,
                                   ref fMinimumValue, ref fCenterValue);
                        fDiff = (fLeftOuterValue - m_fLeftOuterValueAtMouseDown);
                        fRightOuterValue = (m_fRightOuterValueAtMouseDown - fDiff);
                        CheckAndUpdateRightOuterValue(fRightOuterValue);
                        RaiseValuesChangedEvent(TrackBarPin.PinUpper, m_oRightOuterValue);
                    }
                }
                if (m_bClickedOnRightOuterPin)
                {
                    fUsablePixelRange = (fWidth - (4 * m_iPinWidth));
                    // Left of two pin widths the proposed fraction is forced to 0, which
                    // CheckAndUpdatePin then clamps to the left neighbor.
                    if (e.X < (m_iPinWidth * 2)) { fProposedValue = 0; }
                    else { fProposedValue = (e.X - m_fRightOuterClickOffset - (m_iPinWidth * 3)) / fUsablePixelRange; }
                    // Example: width 400, pin 30, offset 10 and X 250 give (250 - 10 - 90) / 280 ≈
                    // 0.536, so about 53.6 on a 0 to 100 range.
                    fRightOuterValue = fMinimumValue + (fProposedValue * fRange);
                    if (_BarringInfo.PushesPin(TrackBarPin.PinUpper, TrackBarPin.PinInnerUpper, _PinsUsed))
                    {
                        if (fRightOuterValue < fRightInnerValue)
                        {
                            fRightInnerValue = fRightOuterValue;
                            CheckAndUpdateRightInnerValue(fRightInnerValue);
                            RaiseValuesChangedEvent(TrackBarPin.PinInnerUpper, m_oRightInnerValue);
                            if (_UseSymmetryInDualRangeMode)
                            {
                                fDiff = (fRightInnerValue - m_fRightInnerValueAtMouseDown);
                                fLeftInnerValue = (m_fLeftInnerValueAtMouseDown - fDiff);
                                CheckAndUpdateLeftInnerValue(fLeftInnerValue);
                                RaiseValuesChangedEvent(TrackBarPin.PinInnerLower, m_oLeftInnerValue);
                            }
                        }
                    }
                    CheckAndUpdateRightOuterValue(fRightOuterValue);
                    RaiseValuesChangedEvent(TrackBarPin.PinUpper, m_oRightOuterValue);
                    if (_UseSymmetryInDualRangeMode)
                    {
                        GetDoubles(ref fLeftOuterValue, ref fLeftInnerValue, ref fRightInnerValue, ref fRightOuterValue, ref fMaximumValue,
                                   ref fMinimumValue, ref fCenterValue);
                        fDiff = (fRightOuterValue - m_fRightOuterValueAtMouseDown);
                        fLeftOuterValue = (m_fLeftOuterValueAtMouseDown - fDiff);
                        CheckAndUpdateLeftOuterValue(fLeftOuterValue);
                        RaiseValuesChangedEvent(TrackBarPin.PinLower, m_oLeftOuterValue);
                    }
                }
                if (m_bClickedOnLeftInnerPin)
                {
                    fUsablePixelRange = (fWidth - (4 * m_iPinWidth));
                    // The left inner slot starts one pin width in, so that width is removed before
                    // scaling.
                    fProposedValue = ((e.X - m_fLeftInnerClickOffset - (m_iPinWidth)) / fUsablePixelRange);
                    fLeftInnerValue = fMinimumValue + (fProposedValue * (fRange));
                    if (_BarringInfo.PushesPin(TrackBarPin.PinInnerLower, TrackBarPin.PinLower, _PinsUsed))
                    {
                        if (fLeftInnerValue < fLeftOuterValue)
                        {
                            fLeftOuterValue = fLeftInnerValue;
                            CheckAndUpdateLeftOuterValue(fLeftOuterValue);
                            RaiseValuesChangedEvent(TrackBarPin.PinLower, m_oLeftOuterValue);
                            if (_UseSymmetryInDualRangeMode)
                            {
                                fDiff = (fLeftOuterValue - m_fLeftOuterValueAtMouseDown);
                                fRightOuterValue = (m_fRightOuterValueAtMouseDown - fDiff);
                                CheckAndUpdateRightOuterValue(fRightOuterValue);
                                RaiseValuesChangedEvent(TrackBarPin.PinUpper, m_oRightOuterValue);
                            }
                        }
                    }
                    CheckAndUpdateLeftInnerValue(fLeftInnerValue);
                    RaiseValuesChangedEvent(TrackBarPin.PinInnerLower, m_oLeftInnerValue);
                    if (_UseSymmetryInDualRangeMode)
                    {
                        GetDoubles(ref fLeftOuterValue, ref fLeftInnerValue, ref fRightInnerValue, ref fRightOuterValue, ref fMaximumValue,
                                   ref fMinimumValue, ref fCenterValue);
                        fDiff = (fLeftInnerValue - m_fLeftInnerValueAtMouseDown);
                        fRightInnerValue = (m_fRightInnerValueAtMouseDown - fDiff);
                        CheckAndUpdateRightInnerValue(fRightInnerValue);
                        RaiseValuesChangedEvent(TrackBarPin.PinInnerUpper, m_oRightInnerValue);
                    }
                }
                if (m_bClickedOnRightInnerPin)
                {
                    fUsablePixelRange = (fWidth - (4 * m_iPinWidth));
                    if (e.X < (m_iPinWidth * 2)) { fProposedValue = 0; }
                    else { fProposedValue = (e.X - m_fRightInnerClickOffset - (m_iPinWidth * 2)) / fUsablePixelRange; }
                    // The right inner slot starts two pin widths in, and an X left of two pin
                    // widths forces the fraction to 0.
                    fRightInnerValue = fMinimumValue + (fProposedValue * fRange);
                    if (_BarringInfo.PushesPin(TrackBarPin.PinInnerUpper, TrackBarPin.PinUpper, _PinsUsed))
                    {
                        if (fRightInnerValue > fRightOuterValue)
                        {
                            fRightOuterValue = fRightInnerValue;
                            CheckAndUpdateRightOuterValue(fRightOuterValue);
                            RaiseValuesChangedEvent(TrackBarPin.PinUpper, m_oRightOuterValue);
                            if (_UseSymmetryInDualRangeMode)
                            {
                                fDiff = (fRightOuterValue - m_fRightOuterValueAtMouseDown);
                                fLeftOuterValue = (m_fLeftOuterValueAtMouseDown - fDiff);
                                CheckAndUpdateLeftOuterValue(fLeftOuterValue);
                                RaiseValuesChangedEvent(TrackBarPin.PinLower, m_oLeftOuterValue);
                            }
                        }
                    }
                    CheckAndUpdateRightInnerValue(fRightInnerValue);
                    RaiseValuesChangedEvent(TrackBarPin.PinInnerUpper, m_oRightInnerValue);
                    if (_UseSymmetryInDualRangeMode)
                    {
                        GetDoubles(ref fLeftOuterValue, ref fLeftInnerValue, ref fRightInnerValue, ref fRightOuterValue, ref fMaximumValue,
                                   ref fMinimumValue, ref fCenterValue);
                        fDiff = (fRightInnerValue - m_fRightInnerValueAtMouseDown);
                        fLeftInnerValue = (m_fLeftInnerValueAtMouseDown - fDiff);
                        CheckAndUpdateLeftInnerValue(fLeftInnerValue);
                        RaiseValuesChangedEvent(TrackBarPin.PinInnerLower, m_oLeftInnerValue);
                    }
                }
                Invalidate();
            }
            else
            {
                /// If we are not using the pin set or the dual range, then we can only possibly have the two outer pins
                if (m_bClickedOnLeftOuterPin)
                {
                    if (m_bUseSinglePin)
                    {
                        fUsablePixelRange = (fWidth - m_iPinWidth);
                    }
                    else
                    {
                        fUsablePixelRange = (fWidth - (2 * m_iPinWidth));
                    }
                    // With a single pin the usable span is the width minus one pin width, matching
                    // the layout in OnPaint.
                    fProposedValue = ((e.X - m_fLeftOuterClickOffset) / fUsablePixelRange);
                    // Example: width 300, pin 30 with two pins, offset 10 and X 130 give (130 -
                    // 10) / 240 = 0.5, so 50 on a 0 to 100 range.
                    fLeftOuterValue = fMinimumValue + (fProposedValue * fRange);
                    if (_BarringInfo.PushesPin(TrackBarPin.PinLower, TrackBarPin.PinUpper, _PinsUsed))
                    {
                        if (fLeftOuterValue > fRightOuterValue)
                        {
                            fRightOuterValue = fLeftOuterValue;
                            CheckAndUpdateRightOuterValue(fRightOuterValue);
                            RaiseValuesChangedEvent(TrackBarPin.PinUpper, m_oRightOuterValue);
                        }
                    }
                    CheckAndUpdateLeftOuterValue(fLeftOuterValue);
                    RaiseValuesChangedEvent(TrackBarPin.PinLower, m_oLeftOuterValue);
                    Invalidate();
                }
                if (m_bClickedOnRightOuterPin)
                {
                    fUsablePixelRange = (fWidth - (2 * m_iPinWidth));
                    // Left of one pin width the fraction is forced to 0. Otherwise the pin-width
                    // slot is removed before the click offset is scaled.
                    if (e.X < m_iPinWidth) { fProposedValue = 0; }
                    else { fProposedValue = ((e.X - m_iPinWidth) - m_fRightOuterClickOffset) / fUsablePixelRange; }

                    // Example: width 300, pin 30, offset 10 and X 160 give (160 - 30 - 10) / 240 =
                    // 0.5, so 50.
                    fRightOuterValue = fMinimumValue + (fProposedValue * fRange);
                    if (_BarringInfo.PushesPin(TrackBarPin.PinUpper, TrackBarPin.PinLower, _PinsUsed))
                    {
                        if (fRightOuterValue < fLeftOuterValue)
                        {
                            fLeftOuterValue = fRightOuterValue;
                            CheckAndUpdateLeftOuterValue(fLeftOuterValue);
                            RaiseValuesChangedEvent(TrackBarPin.PinLower, m_oLeftOuterValue);
                        }
                    }
                    CheckAndUpdateRightOuterValue(fRightOuterValue);
                    RaiseValuesChangedEvent(TrackBarPin.PinUpper, m_oRightOuterValue);
                    Invalidate();
                }
            }

            // The base MouseMove event fires after all values are updated, so its handlers see the
            // new positions' values.
            base.OnMouseMove(e);

            m_fSelectedValueAtPrevMouseMove = Convert.ToDouble(GetValue(_SelectedPin));
        }
        /// <summary>
        /// Reports the pin the drag used through MouseUpEvent, checking outer pins before inner
        /// ones. It then clears every click offset and hit flag. The snapshots and min/max trackers
        /// are kept, so listeners can still read them after the release.
        /// </summary>
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            m_bMouseIsDown = false;
            TrackBarPin? maybePinClicked;
            // The center pin is never reported here, even when it was the one clicked.
            if (m_bClickedOnLeftOuterPin) { maybePinClicked = new TrackBarPin?(TrackBarPin.PinLower); }
            else if (m_bClickedOnRightOuterPin) { maybePinClicked = new TrackBarPin?(TrackBarPin.PinUpper); }
            else if (m_bClickedOnLeftInnerPin) { maybePinClicked = new TrackBarPin?(TrackBarPin.PinInnerLower); }
            else if (m_bClickedOnRightInnerPin) { maybePinClicked = new TrackBarPin?(TrackBarPin.PinInnerUpper); }
            else { maybePinClicked = null; }
            if (MouseUpEvent != null)
            {
                this.MouseUpEvent(this, new MousePinEventArgs(maybePinClicked, e));
            }
            m_fLeftOuterClickOffset = 0;
            m_fRightOuterClickOffset = 0;
            m_fCenterClickOffset = 0;
            m_fLeftInnerClickOffset = 0;
            m_fRightInnerClickOffset = 0;
            m_bClickedOnLeftOuterPin = false;
            m_bClickedOnLeftInnerPin = false;
            m_bClickedOnCenterPin = false;
            m_bClickedOnRightInnerPin = false;
            m_bClickedOnRightOuterPin = false;
            Invalidate();
            // A pin that ends at the upper limit triggers a repaint, through the setter, so it is
            // boxed flush with the edge.
            if (Convert.ToDouble(UpperOuterValue) == Convert.ToDouble(UpperLimit))
            {
                Resolution = Resolution;
            }
            base.OnMouseUp(e);
        }
        protected override void OnResize(System.EventArgs e)
        {
            Invalidate();
            base.OnResize(e);
        }
        /// <summary>
        /// Only records the type. Values already stored keep their boxed type until a setter
        /// converts them again.
        /// </summary>
        public void ChangeType(System.Type baseType)
        {
            m_oDataType = baseType;
        }
        /// <summary>
        /// The setter ignores the value and only repaints, so Resolution always stays 1.
        /// </summary>
        public object Resolution
        {
            get
            {
                return m_iResolution;
            }
            set
            {
                Invalidate();
            }
        }

        private object _smallChange;
        public object SmallChange
        {
            get
            {
                return _smallChange;
            }
            set
            {
                _smallChange = value;
            }
        }
        /// <summary>
        /// Step for Shift with an arrow key, read the same way as SmallChange.
        /// </summary>
        private object _largeChange;
        public object LargeChange
        {
            get
            {
                return _largeChange;
            }
            set
            {
                _largeChange = value;
            }
        }
        public object TickFrequency
        {
            get
            {
                return m_oTickFrequency;
            }
            set
            {
                if (!TypeIsOK(value))
                {
                    return;
                }
                if (value == null)
                {
                    return;
                }
                // The first accepted value switches tick drawing on, and nothing in this class
                // switches it off.
                m_bFrequencySpecified = true;
                m_oTickFrequency = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Returns the value one SmallChange lower, converted to the data type but not clamped. The
        /// center and any other pin give null. ProcessArrowKey passes the result through
        /// CheckAndUpdatePin, which clamps it.
        /// </summary>
        public object GetValueMinusSmallChange(TrackBarPin pin)
        {
            object functionReturnValue;
            double fLeftOuterValue = 0, fLeftInnerValue = 0, fRightInnerValue = 0, fRightOuterValue = 0, fMaximumValue = 0,
                   fMinimumValue = 0, fCenterValue = 0;
            this.GetDoubles(ref fLeftOuterValue, ref fLeftInnerValue, ref fRightInnerValue, ref fRightOuterValue, ref fMaximumValue,
                            ref fMinimumValue, ref fCenterValue);
            switch (pin)
            {
                case TrackBarPin.PinLower:
                    fLeftOuterValue -= Convert.ToDouble(this.SmallChange);
                    functionReturnValue = Convert.ChangeType(fLeftOuterValue, m_oDataType);
                    break;
                case TrackBarPin.PinUpper:
                    fRightOuterValue -= Convert.ToDouble(this.SmallChange);
                    functionReturnValue = Convert.ChangeType(fRightOuterValue, m_oDataType);
                    break;
                case TrackBarPin.PinInnerUpper:
                    fRightInnerValue -= Convert.ToDouble(this.SmallChange);
                    functionReturnValue = Convert.ChangeType(fRightInnerValue, m_oDataType);
                    break;
                case TrackBarPin.PinInnerLower:
                    fLeftInnerValue -= Convert.ToDouble(this.SmallChange);
                    functionReturnValue = Convert.ChangeType(fLeftInnerValue, m_oDataType);
                    break;
                default:
                    functionReturnValue = null;
                    break;
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Same as GetValueMinusSmallChange, one SmallChange higher.
        /// </summary>
        public object GetValuePlusSmallChange(TrackBarPin pin)
        {
            object functionReturnValue = null;
            double fLeftOuterValue = 0, fLeftInnerValue = 0, fRightInnerValue = 0, fRightOuterValue = 0, fMaximumValue = 0,
                   fMinimumValue = 0, fCenterValue = 0;
            this.GetDoubles(ref fLeftOuterValue, ref fLeftInnerValue, ref fRightInnerValue, ref fRightOuterValue, ref fMaximumValue,
                            ref fMinimumValue, ref fCenterValue);
            switch (pin)
            {
                case TrackBarPin.PinLower:
                    fLeftOuterValue += Convert.ToDouble(this.SmallChange);
                    functionReturnValue = Convert.ChangeType(fLeftOuterValue, m_oDataType);
                    break;
                case TrackBarPin.PinUpper:
                    fRightOuterValue += Convert.ToDouble(this.SmallChange);
                    functionReturnValue = Convert.ChangeType(fRightOuterValue, m_oDataType);
                    break;
                case TrackBarPin.PinInnerLower:
                    fLeftInnerValue += Convert.ToDouble(this.SmallChange);
                    functionReturnValue = Convert.ChangeType(fLeftInnerValue, m_oDataType);
                    break;
                case TrackBarPin.PinInnerUpper:
                    fRightInnerValue += Convert.ToDouble(this.SmallChange);
                    functionReturnValue = Convert.ChangeType(fRightInnerValue, m_oDataType);
                    break;
                default:
                    functionReturnValue = null;
                    break;
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Same pattern, one LargeChange lower.
        /// </summary>
        public object GetValueMinusLargeChange(TrackBarPin pin)
        {
            object functionReturnValue;
            double fLeftOuterValue = 0, fLeftInnerValue = 0, fRightInnerValue = 0, fRightOuterValue = 0, fMaximumValue = 0,
                   fMinimumValue = 0, fCenterValue = 0;
            this.GetDoubles(ref fLeftOuterValue, ref fLeftInnerValue, ref fRightInnerValue, ref fRightOuterValue, ref fMaximumValue,
                            ref fMinimumValue, ref fCenterValue);
            switch (pin)
            {
                case TrackBarPin.PinLower:
                    fLeftOuterValue -= Convert.ToDouble(this.LargeChange);
                    functionReturnValue = Convert.ChangeType(fLeftOuterValue, m_oDataType);
                    break;
                case TrackBarPin.PinUpper:
                    fRightOuterValue -= Convert.ToDouble(this.LargeChange);
                    functionReturnValue = Convert.ChangeType(fRightOuterValue, m_oDataType);
                    break;
                case TrackBarPin.PinInnerLower:
                    fLeftInnerValue -= Convert.ToDouble(this.LargeChange);
                    functionReturnValue = Convert.ChangeType(fLeftInnerValue, m_oDataType);
                    break;
                case TrackBarPin.PinInnerUpper:
                    fRightInnerValue -= Convert.ToDouble(this.LargeChange);
                    functionReturnValue = Convert.ChangeType(fRightInnerValue, m_oDataType);
                    break;
                default:
                    functionReturnValue = null;
                    break;
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Same pattern, one LargeChange higher.
        /// </summary>
        public object GetValuePlusLargeChange(TrackBarPin pin)
        {
            object functionReturnValue;
            double fLeftOuterValue = 0, fLeftInnerValue = 0, fRightInnerValue = 0, fRightOuterValue = 0, fMaximumValue = 0,
                   fMinimumValue = 0, fCenterValue = 0;
            this.GetDoubles(ref fLeftOuterValue, ref fLeftInnerValue, ref fRightInnerValue, ref fRightOuterValue, ref fMaximumValue,
                            ref fMinimumValue, ref fCenterValue);
            switch (pin)
            {
                case TrackBarPin.PinLower:
                    fLeftOuterValue += Convert.ToDouble(this.LargeChange);
                    functionReturnValue = Convert.ChangeType(fLeftOuterValue, m_oDataType);
                    break;
                case TrackBarPin.PinUpper:
                    fRightOuterValue += Convert.ToDouble(this.LargeChange);
                    functionReturnValue = Convert.ChangeType(fRightOuterValue, m_oDataType);
                    break;
                case TrackBarPin.PinInnerLower:
                    fLeftInnerValue += Convert.ToDouble(this.LargeChange);
                    functionReturnValue = Convert.ChangeType(fLeftInnerValue, m_oDataType);
                    break;
                case TrackBarPin.PinInnerUpper:
                    fRightInnerValue += Convert.ToDouble(this.LargeChange);
                    functionReturnValue = Convert.ChangeType(fRightInnerValue, m_oDataType);
                    break;
                default:
                    functionReturnValue = null;
                    break;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// An unknown pin gives a boxed 0 rather than throwing.
        /// </summary>
        public object GetValue(TrackBarPin pin)
        {
            switch (pin)
            {
                case TrackBarPin.PinLower:
                    return m_oLeftOuterValue;
                case TrackBarPin.PinInnerLower:
                    return m_oLeftInnerValue;
                case TrackBarPin.PinCenter:
                    return m_oCenterValue;
                case TrackBarPin.PinInnerUpper:
                    return m_oRightInnerValue;
                case TrackBarPin.PinUpper:
                    return m_oRightOuterValue;
                default:
                    return (object)0d;
            }
        }
        /// <summary>
        /// Returns the left-edge pixel from the last paint. Any other pin gives 0.
        /// </summary>
        public double GetPosition(TrackBarPin pin)
        {
            double functionReturnValue = 0;
            switch (pin)
            {
                case TrackBarPin.PinLower:
                    functionReturnValue = m_fLeftOuterPosition;
                    break;
                case TrackBarPin.PinInnerLower:
                    functionReturnValue = m_fLeftInnerPosition;
                    break;
                case TrackBarPin.PinCenter:
                    functionReturnValue = m_fCenterPosition;
                    break;
                case TrackBarPin.PinInnerUpper:
                    functionReturnValue = m_fRightInnerPosition;
                    break;
                case TrackBarPin.PinUpper:
                    functionReturnValue = m_fRightOuterPosition;
                    break;
                default:
                    functionReturnValue = (double)0;
                    break;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Accepts every value, so the setters' type checks never refuse anything and null is the
        /// only value they reject.
        /// </summary>
        private bool TypeIsOK(object value)
        {
            return true;
        }
        /// <summary>
        /// Plain assignment path: clamps and stores without raising ValueChanged.
        /// </summary>
        public void SetValue(TrackBarPin pin, object value)
        {
            SetValue(pin, value, false);
        }
        /// <summary>
        /// This only checks the adjacent used neighbor, or the limit at an end. Going past the
        /// neighbor is allowed only when the barring info says this pin pushes that neighbor. An
        /// unchanged value is always allowed.
        /// </summary>
        public bool CanSetValue(TrackBarPin pin, decimal newValue)
        {
            // Example: a pin at 40 with its right neighbour at 60. 55 is allowed, and 65 only if
            // this pin pushes its right neighbour. For an end pin the limit stands in for the
            // neighbour.
            decimal currentValue = Convert.ToDecimal(GetValue(pin));
            if (newValue > currentValue)
            {
                //UpperBoundary 
                decimal rightNeighborValue = Convert.ToDecimal(GetValueRightOf(pin, _PinsUsed));
                if (newValue > rightNeighborValue && !_BarringInfo.PushesRightNeighbor(pin, _PinsUsed))
                {
                    return false;

                }
                return true;
            }
            else if (newValue < currentValue)
            {
                //LowerBoundary
                decimal leftNeighborValue = Convert.ToDecimal(GetValueLeftOf(pin, _PinsUsed));
                if (newValue < leftNeighborValue && !_BarringInfo.PushesLeftNeighbor(pin, _PinsUsed))
                {
                    return false;
                }
                return true;
            }
            return true;
        }
        public bool CanSetSelectedValue(decimal newValue)
        {
            return this.CanSetValue(_SelectedPin, newValue);
        }
        /// <summary>
        /// Two clamping rules. Pin-set mode clamps against the limits and against used neighbours
        /// this pin does not push. The other modes clamp each pin against its partner and the
        /// limits, first seeding an unset partner with the value.
        /// </summary>
        public void SetValue(TrackBarPin pin, object value, bool autoAdjust)
        {
            double fLeftOuterValue = 0, fLeftInnerValue = 0, fRightInnerValue = 0, fRightOuterValue = 0, fMaximumValue = 0,
                           fMinimumValue = 0, fCenterValue = 0;
            this.GetDoubles(ref fLeftOuterValue, ref fLeftInnerValue, ref fRightInnerValue, ref fRightOuterValue,
                            ref fMaximumValue, ref fMinimumValue, ref fCenterValue);
            double fValue = Convert.ToDouble(value);
            if (!TypeIsOK(value))
            {
                return;
            }
            if (value == null)
            {
                return;
            }
            // In pin-set mode a neighbor bounds the value only when this pin does not push it. A
            // pushable neighbor is left in place and the value may pass it until CheckAndUpdatePin
            // runs, because nothing here moves the neighbor.
            if (_UsePinSet)
            {
                double leftBoundary = Convert.ToDouble(m_oMinimum);
                double rightBoundary = Convert.ToDouble(m_oMaximum);
                TrackBarPin? pinL = TrackbarHelper.LeftOf(pin, _PinsUsed);
                if (pinL.HasValue && !_BarringInfo.PushesPin(pin, pinL.Value, _PinsUsed))
                {
                    leftBoundary = Convert.ToDouble(GetValue(pinL.Value));
                }
                TrackBarPin? pinR = TrackbarHelper.RightOf(pin, _PinsUsed);
                if (pinR.HasValue && !_BarringInfo.PushesPin(pin, pinR.Value, _PinsUsed))
                {
                    rightBoundary = Convert.ToDouble(GetValue(pinR.Value));
                }
                // Example: limits 0 to 100, a left neighbour at 20 that is not pushed and a right
                // neighbour at 60 that is pushed. 70 is stored as 70, and 10 as 20.
                if (fValue < leftBoundary) { fValue = leftBoundary; }
                if (fValue > rightBoundary) { fValue = rightBoundary; }
                object val = Convert.ChangeType(fValue, m_oDataType);
                switch(pin)
                {
                    case TrackBarPin.PinLower:
                        m_oLeftOuterValue = val;
                        m_bLeftOuterValueHasBeenInitialized = true;
                        break;
                    case TrackBarPin.PinInnerLower:
                        m_oLeftInnerValue = val;
                        m_bLeftInnerValueHasBeenInitialized = true;
                        break;
                    case TrackBarPin.PinCenter:
                        {
                            m_oCenterValue = val;
                            break;
                        }
                    case TrackBarPin.PinInnerUpper:
                        {
                            m_oRightInnerValue = val;
                            m_bRightInnerValueHasBeenInitialized = true;
                            break;
                        }
                    case TrackBarPin.PinUpper:
                        {
                            m_oRightOuterValue = val;
                            m_bRightOuterValueHasBeenInitialized = true;
                            break;
                        }
                    default:
                        break;
                }
            }
            else
            {

                switch (pin)
                {
                    case TrackBarPin.PinLower:
                        {
                            // In single-pin mode the lower pin is bounded by the maximum, because
                            // the upper pin is fixed there.
                            if (m_bUseSinglePin) { fRightOuterValue = fMaximumValue; }
                            // When the opposite pin has not been set yet, it is seeded with the
                            // same value. That way the next clamp compares against something real
                            // rather than a default.
                            if (!m_bRightOuterValueHasBeenInitialized)
                            {
                                m_oRightOuterValue = value;
                                m_bRightOuterValueHasBeenInitialized = true;
                            }
                            // Example: upper outer at 80 and a proposal of 90 for the lower pin.
                            // It is stored as 80 and ErrorMsgEvent reports "Out of range". In
                            // single-pin mode the maximum takes the upper pin's place as the
                            // bound.
                            if (fValue > fRightOuterValue)
                            {
                                fValue = fRightOuterValue;
                                RaiseErrorEvent("Out of range");
                            }
                            if (m_bMinimumValueHasBeenInitialized && fValue < fMinimumValue)
                            {
                                fValue = fMinimumValue;
                                RaiseErrorEvent("set to min value");
                            }
                            m_oLeftOuterValue = Convert.ChangeType(fValue, m_oDataType);
                            m_bLeftOuterValueHasBeenInitialized = true;
                            break;
                        }
                    case TrackBarPin.PinInnerLower:
                        {
                            if (!m_bRightInnerValueHasBeenInitialized)
                            {
                                m_oRightInnerValue = value;
                                m_bRightInnerValueHasBeenInitialized = true;
                            }
                            // The lower bounds are applied after the upper one, so they win when
                            // bounds conflict. Example: right inner 10, left outer 20 and a
                            // proposal of 15 become 10 and then 20.
                            if (fValue > fRightInnerValue)
                            {
                                fValue = fRightInnerValue;
                                RaiseErrorEvent("Out of range");
                            }
                            if (m_bMinimumValueHasBeenInitialized && fValue < fMinimumValue)
                            {
                                fValue = fMinimumValue;
                                RaiseErrorEvent("set to min value");
                            }
                            if (m_bLeftOuterValueHasBeenInitialized && fValue < fLeftOuterValue)
                            {
                                fValue = fLeftOuterValue;
                                RaiseErrorEvent("set to min value");
                            }
                            m_oLeftInnerValue = Convert.ChangeType(fValue, m_oDataType);
                            m_bLeftInnerValueHasBeenInitialized = true;
                            break;
                        }
                    case TrackBarPin.PinCenter:
                        {
                            m_oCenterValue = Convert.ChangeType(fValue, m_oDataType);
                            break;
                        }
                    case TrackBarPin.PinInnerUpper:
                        {
                            if (!m_bLeftInnerValueHasBeenInitialized)
                            {
                                m_oLeftInnerValue = value;
                                m_bLeftInnerValueHasBeenInitialized = true;
                            }
                            // The upper-side pins are clamped without raising ErrorMsgEvent,
                            // unlike the lower-side ones.
                            if (fValue < fLeftInnerValue) { fValue = fLeftInnerValue; }
                            if (m_bRightOuterValueHasBeenInitialized && fValue > fRightOuterValue) { fValue = fRightOuterValue; }
                            m_oRightInnerValue = Convert.ChangeType(fValue, m_oDataType);
                            m_bRightInnerValueHasBeenInitialized = true;
                            break;
                        }
                    case TrackBarPin.PinUpper:
                        {
                            if (!m_bLeftOuterValueHasBeenInitialized)
                            {
                                m_oLeftOuterValue = value;
                                m_bLeftOuterValueHasBeenInitialized = true;
                            }
                            // Example: left outer 30 and maximum 100. 20 is stored as 30, and 120
                            // as 100.
                            if (fValue < fLeftOuterValue) { fValue = fLeftOuterValue; }
                            if (m_bMaximumValueHasBeenInitialized && fValue > fMaximumValue) { fValue = fMaximumValue; }
                            m_oRightOuterValue = Convert.ChangeType(fValue, m_oDataType);
                            // This overwrites the converted value, so the upper value is always
                            // stored as a double, whatever the data type.
                            m_oRightOuterValue = fValue;
                            m_bRightOuterValueHasBeenInitialized = true;
                            break;
                        }
                }
            }
            // autoAdjust sends the raw, unclamped value through CheckAndUpdatePin, which clamps
            // again against the neighbors and raises ValueChanged. The center pin is not handled.
            if (autoAdjust)
            {
                switch(pin)
                {
                    case TrackBarPin.PinLower:
                    {
                        CheckAndUpdateLeftOuterValue((double)(Convert.ChangeType(value, typeof(double))));
                        break;
                    }
                    case TrackBarPin.PinInnerLower:
                    {
                        CheckAndUpdateLeftInnerValue((double)(Convert.ChangeType(value, typeof(double))));
                        break;
                    }
                    case TrackBarPin.PinInnerUpper:
                    {
                        CheckAndUpdateRightInnerValue((double)(Convert.ChangeType(value , typeof(double))));
                        break;
                    }
                    case TrackBarPin.PinUpper:
                    {
                        CheckAndUpdateRightOuterValue((double)(Convert.ChangeType(value, typeof(double))));
                        break;
                    }
                }
            }
            Invalidate();
        }

        /// <summary>
        /// With m_bUsePinWidthByLimits, which is always true here, every pin is as wide as the
        /// wider of the formatted minimum and maximum. The value label widths are measured to
        /// center the text. The other branch sizes pins to the widest current label, and it lets
        /// them only grow during a drag so the layout does not jitter.
        /// </summary>
        private void UpdatePinWidth(System.Drawing.Graphics g)
        {

            if (m_bUsePinWidthByLimits)
            {
                // A third of a space width is used as a small left inset when the label is
                // centered.
                m_fHalfSpaceWidth = g.MeasureString(" ", this.Font).Width / 3;
                // Example: if " 0" measures 12 pixels and " 100" measures 26, every pin is 26 wide
                // whatever value it shows. The short cast drops fractions, so 26.8 becomes 26.
                Int16 iMinimumValueWidth = (short)g.MeasureString(" " + GetFormattedString(m_oMinimum), this.Font).Width;
                Int16 iMaximumValueWidth = (short)g.MeasureString(" " + GetFormattedString(m_oMaximum), this.Font).Width;
                m_iPinWidth = ((iMinimumValueWidth) > (iMaximumValueWidth) ? (iMinimumValueWidth) : (iMaximumValueWidth));
                m_iLeftOuterTextWidth = (short)g.MeasureString(" " + GetFormattedString(m_oLeftOuterValue), this.Font).Width;
                m_iLeftInnerTextWidth = (short)g.MeasureString(" " + GetFormattedString(m_oLeftInnerValue), this.Font).Width;
                m_iCenterTextWidth = (short)g.MeasureString(" " + GetFormattedString(m_oCenterValue), this.Font).Width;
                m_iRightInnerTextWidth = (short)g.MeasureString(" " + GetFormattedString(m_oRightInnerValue), this.Font).Width;
                m_iRightOuterTextWidth = (short)g.MeasureString(" " + GetFormattedString(m_oRightOuterValue), this.Font).Width;
            }
            else if (GradientColorBackground)
            {
                Int16 iTemp = 0;
                SizeF fTemp;
                string sTemp;
                fTemp = g.MeasureString(" ", this.Font);
                m_fHalfSpaceWidth = fTemp.Width / 3;
                sTemp = " " + GetFormattedString(m_oLeftOuterValue);
                fTemp = g.MeasureString(sTemp, this.Font);
                iTemp = Convert.ToInt16(fTemp.Width);
                m_iLeftOuterTextWidth = iTemp;
                sTemp = " " + GetFormattedString(m_oLeftInnerValue);
                fTemp = g.MeasureString(sTemp, this.Font);
                iTemp = Convert.ToInt16(fTemp.Width);
                m_iLeftInnerTextWidth = iTemp;
                sTemp = " " + GetFormattedString(m_oCenterValue);
                fTemp = g.MeasureString(sTemp, this.Font);
                m_iCenterTextWidth = Convert.ToInt16(fTemp.Width);
                sTemp = " " + GetFormattedString(m_oRightInnerValue);
                fTemp = g.MeasureString(sTemp, this.Font);
                m_iRightInnerTextWidth = Convert.ToInt16(fTemp.Width);
                sTemp = " " + GetFormattedString(m_oRightOuterValue);
                fTemp = g.MeasureString(sTemp, this.Font);
                m_iRightOuterTextWidth = Convert.ToInt16(fTemp.Width);
                if (m_iLeftOuterTextWidth > iTemp) { iTemp = m_iLeftOuterTextWidth; }
                if (m_iLeftInnerTextWidth > iTemp) { iTemp = m_iLeftInnerTextWidth; }
                if (m_iCenterTextWidth > iTemp) { iTemp = m_iCenterTextWidth; }
                if (m_iRightInnerTextWidth > iTemp) { iTemp = m_iRightInnerTextWidth; }
                if (m_iRightOuterTextWidth > iTemp) { iTemp = m_iRightOuterTextWidth; }
                if (!m_bMouseIsDown)
                {
                    m_iPinWidth = iTemp;
                }
                else
                {
                    if (iTemp > m_iPinWidth) { m_iPinWidth = iTemp; }
                }
            }
        }
        /// <summary>
        /// Without a provider supplied through ResetTrackBarSettings, the value is shown through
        /// Convert.ToString.
        /// </summary>
        private string GetFormattedString(object oValue)
        {
            if (_TrackbarValuesProvider == null)
            {
                return Convert.ToString(oValue);
            }
            // With a provider, formatting goes through m_formatter, using the provider's rounding
            // and the current data type.
            return m_formatter.FormatDisplayString(oValue, m_oDataType, _TrackbarValuesProvider._Rounding);
        }
        /// <summary>
        /// Fills the rectangle and the one below it as a mirrored vertical gradient, so the bar is
        /// lightest or darkest at its middle line. Empty rectangles are skipped because
        /// LinearGradientBrush throws on a zero-sized rectangle.
        /// </summary>
        private void FillBackground(System.Drawing.Rectangle rec, System.Drawing.Graphics grfx, System.Drawing.Color CenterColor,
                                    System.Drawing.Color OuterColor)
        {
            System.Drawing.Drawing2D.LinearGradientBrush linGrBrush = null;
            System.Drawing.Pen penBorder = null;
            if (linGrBrush != null)
            {
                linGrBrush.Dispose();
            }
            if (rec.Width == 0 || rec.Height == 0)
            {
                return;
            }
            linGrBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rec, CenterColor, OuterColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            grfx.FillRectangle(linGrBrush, rec);
            // The second half is drawn one rectangle height lower, so callers pass half the
            // control height.
            rec.Offset(0, rec.Height);
            if (linGrBrush != null)
            {
                linGrBrush.Dispose();
            }
            linGrBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rec, OuterColor, CenterColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            grfx.FillRectangle(linGrBrush, rec);
            if (penBorder != null)
            {
                penBorder.Dispose();
            }
            penBorder = new System.Drawing.Pen(OuterColor);
            // The line is drawn along the top of the lower half, which is the band's middle line.
            grfx.DrawLine(penBorder, rec.Left, rec.Top, rec.Right, rec.Top);
        }

        /// <summary>
        /// Draws one pin: a gray-white-gray gradient over the given half-height rectangle and the
        /// one below it, a red marker at mid-height, an optional box and the value label, blue when
        /// enabled and light gray when disabled.
        /// </summary>
        private void DrawPin(System.Drawing.Rectangle rec, System.Drawing.Graphics grfx, object oValue, double fPosition, int iTextWidth,
                                    bool bDrawingSelectedPin)
        {
            System.Drawing.Drawing2D.LinearGradientBrush linGrBrush = null;
            System.Drawing.Pen penBorder = null;
            if (linGrBrush != null)
            {
                linGrBrush.Dispose();
            }
            linGrBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rec, RGB(98, 98, 98), System.Drawing.Color.White, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            grfx.FillRectangle(linGrBrush, rec);
            rec.Offset(0, rec.Height);
            if (linGrBrush != null)
            {
                linGrBrush.Dispose();
            }
            linGrBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rec, System.Drawing.Color.White, RGB(98, 98, 98), System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            grfx.FillRectangle(linGrBrush, rec);
            grfx.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Red), new System.Drawing.Point(rec.Left, this.Height / 2), new System.Drawing.Point(rec.Left + m_iPinWidth, this.Height / 2));
            if (penBorder != null)
            {
                penBorder.Dispose();
            }
            penBorder = new System.Drawing.Pen(System.Drawing.Color.White);
            grfx.DrawLine(penBorder, rec.Left, rec.Top, rec.Right, rec.Top);

            if (m_bBoxThePins)
            {
                // Keep in mind, the rectange width is (right - left + 1) and the height is (bottom - top + 1) and an out-of-bounds rectangle has right less than left.
                rec = new Rectangle((int)fPosition, 0, (int)m_iPinWidth, this.Height - 1);
                using (Pen penBox = new System.Drawing.Pen(System.Drawing.Color.Black, bDrawingSelectedPin ? 5 : 0))
                {
                    grfx.DrawRectangle(penBox, rec);
                }
            }
           
            System.Drawing.Brush brushBlue = new System.Drawing.SolidBrush(System.Drawing.Color.Blue);
            if (!Enabled)
            {
                if (brushBlue != null)
                {
                    brushBlue.Dispose();
                }
                brushBlue = new System.Drawing.SolidBrush(RGB(190, 190, 190));
            }
            string sTemp = GetFormattedString(oValue);
            // Integer division: a 40-pixel pin with a 25-pixel label gives an offset of 7, not
            // 7.5.
            double offset = (m_iPinWidth - iTextWidth) / 2;
            double fOff = fPosition + offset + m_fHalfSpaceWidth;
            // The label's top sits at 30% of the control height.
            grfx.DrawString(sTemp, Font, brushBlue, (float)fOff, (float)(Height * 0.3));
            if (brushBlue != null)
            {
                brushBlue.Dispose();
            }
        }
        /// <summary>
        /// Chooses a drawing routine by mode: pin set first, then the bitmap style when the
        /// gradient background is off, then four-pin dual range, and otherwise one or two pins.
        /// Because pin set is checked first, pin-set mode always draws coloured fences, even
        /// without the gradient background.
        /// </summary>
        private void DrawPinDisplay(System.Drawing.Graphics g)
        {
            if (_UsePinSet)
            {
                DrawPinSetDisplay(g);
            }
            else if (!this.m_bColorBackground)
            {
                // Bitmap pins are 21 pixels high on taller controls and 6 less than the height on
                // shorter ones.
                int h = Height;
                if (Height > 21) { h = 21; }
                if (Height < 21) { h = Height - 6; }
                this.DrawLeftPin(g, m_fLeftOuterPosition, h, m_iPinWidth);
                this.DrawRightPin(g, m_fRightOuterPosition, h, m_iPinWidth);
            }
            else if (m_bUseDualRange)
            {
                this.DrawFourPinDisplay(g);
            }
            else
            {
                this.DrawOneOrTwoPinDisplay(g);
            }
        }

        /// <summary>
        /// Fills bands between the four fixed-slot pins, paints strips along the top and bottom
        /// edges with the back colour, and then draws the four pins so they sit above the bands.
        /// </summary>
        private void DrawFourPinDisplay(System.Drawing.Graphics grfx)
        {
            System.Drawing.Rectangle rec;
            System.Drawing.Pen penBorder = null;
            if (m_bUseSinglePin || !m_bUseDualRange) { return; }
            if ((int)m_fLeftOuterPosition > 0)
            {
                rec = this.Bounds;
                rec.Location = new System.Drawing.Point(0, 0);
                rec.Width = (int)m_fLeftInnerPosition;
                rec.Height = rec.Height / 2;
                // Passing the darker colour first puts it at the top and bottom edges and the
                // lighter colour along the middle line, because FillBackground mirrors the
                // gradient.
                FillBackground(rec, grfx, m_cBackgroundColor1a, m_cBackgroundColor1b);
            }
            if (m_fRightInnerPosition - m_fLeftInnerPosition > 0)
            {
                rec = Bounds;
                rec.Location = new System.Drawing.Point((int)m_fLeftOuterPosition, 0);
                rec.Width = (int)(2 + m_fLeftInnerPosition - m_fLeftOuterPosition);
                rec.Height = rec.Height / 2;
                FillBackground(rec, grfx, m_cBackgroundColor4a, m_cBackgroundColor4b);
            }

            if (m_fRightInnerPosition - m_fLeftInnerPosition > 0)
            {
                rec = this.Bounds;
                rec.Location = new System.Drawing.Point((int)m_fLeftInnerPosition, 0);
                rec.Width = (int)(m_fRightInnerPosition - m_fLeftInnerPosition);
                rec.Height = rec.Height / 2;
                FillBackground(rec, grfx, m_cBackgroundColor2a, m_cBackgroundColor2b);
            }

            if (m_fRightInnerPosition - m_fLeftInnerPosition > 0)
            {
                rec = Bounds;
                rec.Location = new System.Drawing.Point((int)m_fRightInnerPosition, 0);
                rec.Width = (int)(m_fRightOuterPosition - m_fRightInnerPosition);
                rec.Height = rec.Height / 2;
                FillBackground(rec, grfx, m_cBackgroundColor5a, m_cBackgroundColor5b);
            }

            if (Width - m_fRightOuterPosition > 0 && !m_bUseSinglePin)
            {
                rec = Bounds;
                rec.Location = new System.Drawing.Point((int)m_fRightOuterPosition, 0);
                rec.Width = (int)(Width - m_fRightOuterPosition) + 1;
                rec.Height = rec.Height / 2;
                FillBackground(rec, grfx, m_cBackgroundColor3a, m_cBackgroundColor3b);
            }
            System.Drawing.Brush brushBlack = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.Brush brushBackColor = new System.Drawing.SolidBrush(base.BackColor);
            rec = this.Bounds;
            // Bounds is in parent coordinates. Offsetting by -Location puts it at the control's
            // origin, and the strips along the top and bottom are cleared to the back color.
            rec.Offset(-Location.X, -Location.Y);

            // Strips at the top and bottom are painted in the back colour over the bands, which
            // leaves the bands inset from the edges.
            rec.Height = 5;
            grfx.FillRectangle(brushBackColor, rec);
            rec.Offset(0, Height - 4);
            grfx.FillRectangle(brushBackColor, rec);

            // Pins are drawn after the bands and strips so nothing paints over them. The outer
            // pins go first, so the inner ones lie on top where they overlap.
            rec = new System.Drawing.Rectangle((int)m_fLeftOuterPosition, 0, m_iPinWidth, Height / 2);
            DrawPin(rec, grfx, m_oLeftOuterValue, m_fLeftOuterPosition, m_iLeftOuterTextWidth, _SelectedPin == TrackBarPin.PinLower);

            rec = new System.Drawing.Rectangle((int)m_fRightOuterPosition, 0, (int)m_iPinWidth, Height / 2);
            DrawPin(rec, grfx, m_oRightOuterValue, m_fRightOuterPosition, m_iRightOuterTextWidth, _SelectedPin == TrackBarPin.PinUpper);

            rec = new System.Drawing.Rectangle((int)m_fLeftInnerPosition, 0, m_iPinWidth, Height / 2);
            DrawPin(rec, grfx, m_oLeftInnerValue, m_fLeftInnerPosition, m_iLeftInnerTextWidth, _SelectedPin == TrackBarPin.PinInnerLower);

            rec = new System.Drawing.Rectangle((int)m_fRightInnerPosition, 0, (int)m_iPinWidth, Height / 2);
            DrawPin(rec, grfx, m_oRightInnerValue, m_fRightInnerPosition, m_iRightInnerTextWidth, _SelectedPin == TrackBarPin.PinInnerUpper);

            if (brushBlack != null)
            {
                brushBlack.Dispose();
            }
            if (brushBackColor != null)
            {
                brushBackColor.Dispose();
            }

            if (penBorder != null)
            {
                penBorder.Dispose();
            }

        }
        /// <summary>
        /// Draws numPins + 1 fences. Fence i spans from the previous displayed pin, or 0, to pin i.
        /// The last fence spans from the last pin to Width + 1. Fence colors come from _FenceColors
        /// by index, so _FenceColors needs at least numPins + 1 entries.
        /// </summary>
        private void DrawPinSetDisplay(System.Drawing.Graphics grfx)
        {
            System.Drawing.Rectangle rec;
            System.Drawing.Pen penBorder = null;
            if (!_UsePinSet) { return; }
            int numPins = TrackbarHelper.Count(_PinsDisplayed);
            TrackBarPin? indexPin = TrackbarHelper.FirstPin(_PinsDisplayed);
            for (int i = 0; i < numPins + 1; ++i)
            {
                double s, e;
                if (indexPin.HasValue)
                {
                    TrackBarPin p = indexPin.Value;
                    s = GetPositionLeftOf(p);
                    e = Convert.ToDouble(GetPosition(p));
                }
                else
                {
                    // On the final pass indexPin has run off the right end, so the last displayed
                    // pin is used as the start of the closing fence.
                    TrackBarPin? lastDisplayedPin = TrackbarHelper.LastPin(_PinsDisplayed);
                    TrackBarPin p = lastDisplayedPin.Value;
                    s = GetPosition(p);
                    e = GetPositionRightOf(p);
                }
                rec = this.Bounds;
                rec.Location = new System.Drawing.Point((int)s, 0);
                rec.Width = (int)(e - s);
                rec.Height = rec.Height / 2;
                Color outerColor, innerColor;
                // Fence i takes colour pair i from _FenceColors. A slot never assigned holds the
                // first BarColor member, Red, because that is the enum's default.
                GetGradientColor(i, out outerColor, out innerColor);
                FillBackground(rec, grfx, outerColor, innerColor);
                if (i < numPins)
                {
                    // indexPin becomes null after the last displayed pin, which sends the final
                    // pass to the closing fence.
                    indexPin = TrackbarHelper.RightOf(indexPin.Value, _PinsDisplayed);
                }
            }
            System.Drawing.Brush brushBlack = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.Brush brushBackColor = new System.Drawing.SolidBrush(base.BackColor);
            rec = this.Bounds;
            rec.Offset(-Location.X, -Location.Y);

            rec.Height = 5;
            grfx.FillRectangle(brushBackColor, rec);
            rec.Offset(0, Height - 4);
            grfx.FillRectangle(brushBackColor, rec);

            // Pins are drawn left to right, so a pin further right covers its left neighbour where
            // they overlap.
            if (DisplaysPin(TrackBarPin.PinLower))
            {
                rec = new System.Drawing.Rectangle((int)m_fLeftOuterPosition, 0, m_iPinWidth, Height / 2);
                DrawPin(rec, grfx, m_oLeftOuterValue, m_fLeftOuterPosition, m_iLeftOuterTextWidth, _SelectedPin == TrackBarPin.PinLower);
            }
            if (DisplaysPin(TrackBarPin.PinInnerLower))
            {
                rec = new System.Drawing.Rectangle((int)m_fLeftInnerPosition, 0, m_iPinWidth, Height / 2);
                DrawPin(rec, grfx, m_oLeftInnerValue, m_fLeftInnerPosition, m_iLeftInnerTextWidth, _SelectedPin == TrackBarPin.PinInnerLower);
            }
            if (DisplaysPin(TrackBarPin.PinCenter))
            {
                rec = new System.Drawing.Rectangle((int)m_fCenterPosition, 0, m_iPinWidth, Height / 2);
                DrawPin(rec, grfx, m_oCenterValue, m_fCenterPosition, m_iCenterTextWidth, _SelectedPin == TrackBarPin.PinCenter);
            }
            if (DisplaysPin(TrackBarPin.PinInnerUpper))
            {
                rec = new System.Drawing.Rectangle((int)m_fRightInnerPosition, 0, (int)m_iPinWidth, Height / 2);
                DrawPin(rec, grfx, m_oRightInnerValue, m_fRightInnerPosition, m_iRightInnerTextWidth, _SelectedPin == TrackBarPin.PinInnerUpper);
            }
            if (DisplaysPin(TrackBarPin.PinUpper))
            {
                rec = new System.Drawing.Rectangle((int)m_fRightOuterPosition, 0, (int)m_iPinWidth, Height / 2);
                DrawPin(rec, grfx, m_oRightOuterValue, m_fRightOuterPosition, m_iRightOuterTextWidth, _SelectedPin == TrackBarPin.PinUpper);
            }
            if (brushBlack != null)
            {
                brushBlack.Dispose();
            }
            if (brushBackColor != null)
            {
                brushBackColor.Dispose();
            }

            if (penBorder != null)
            {
                penBorder.Dispose();
            }

        }
        /// <summary>
        /// Draws the left, middle and right bands with their gradient pairs, then the lower pin
        /// and, outside single-pin mode, the upper pin. Each pin gets a centred label, using the
        /// same styling as DrawPin written out in place.
        /// </summary>
        private void DrawOneOrTwoPinDisplay(System.Drawing.Graphics grfx)
        {
            System.Drawing.Rectangle rec;
            System.Drawing.Drawing2D.LinearGradientBrush linGrBrush = null;
            System.Drawing.Pen penBorder = null;
            if (m_bUseSinglePin)
            {
                // In single-pin mode the right position is forced to Width, so the middle band
                // runs to the edge and no right band is drawn.
                m_fRightOuterPosition = Width;
            }
            UpdatePinWidth(grfx);
            // The left band exists only once the lower pin has moved off x 0. Its width is the
            // pin's left edge.
            if ((int)m_fLeftOuterPosition > 0)
            {
                rec = Bounds;
                rec.Offset(-Location.X, -Location.Y);
                rec.Width = (int) m_fLeftOuterPosition;
                rec.Height = rec.Height / 2;
                if (linGrBrush != null)
                {
                    linGrBrush.Dispose();
                }
                linGrBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rec, m_cBackgroundColor1a, m_cBackgroundColor1b, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                grfx.FillRectangle(linGrBrush, rec);
                rec.Offset(0, rec.Height);
                if (linGrBrush != null)
                {
                    linGrBrush.Dispose();
                }
                linGrBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rec, m_cBackgroundColor1b, m_cBackgroundColor1a, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                grfx.FillRectangle(linGrBrush, rec);
                if (penBorder != null)
                {
                    penBorder.Dispose();
                }
                penBorder = new System.Drawing.Pen(m_cBackgroundColor1b);
                grfx.DrawLine(penBorder, rec.Left, rec.Top, rec.Right, rec.Top);
            }

            if (m_fRightOuterPosition - m_fLeftOuterPosition > 0)
            {
                rec = Bounds;
                rec.Offset(-Location.X, -Location.Y);
                rec.Offset((int)m_fLeftOuterPosition, 0);
                if (m_bUseSinglePin)
                {
                    rec.Width = (int)(Width - m_fLeftOuterPosition);
                }
                else
                {
                    rec.Width = (int)(m_fRightOuterPosition - m_fLeftOuterPosition);
                }
                rec.Height = rec.Height / 2;
                if (linGrBrush != null)
                {
                    linGrBrush.Dispose();
                }
                linGrBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rec, m_cBackgroundColor2a, m_cBackgroundColor2b, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                grfx.FillRectangle(linGrBrush, rec);
                rec.Offset(0, rec.Height);
                if (linGrBrush != null)
                {
                    linGrBrush.Dispose();
                }
                linGrBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rec, m_cBackgroundColor2b, m_cBackgroundColor2a, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                grfx.FillRectangle(linGrBrush, rec);
                if (penBorder != null)
                {
                    penBorder.Dispose();
                }
                penBorder = new System.Drawing.Pen(m_cBackgroundColor2b);
                grfx.DrawLine(penBorder, rec.Left, rec.Top, rec.Right - 1, rec.Top);
            }
            if (Width - m_fRightOuterPosition > 0 && !m_bUseSinglePin)
            {
                rec = Bounds;
                rec.Offset(-Location.X, -Location.Y);
                rec.Offset((int)m_fRightOuterPosition, 0);
                // The extra pixel makes the right band reach the last column.
                rec.Width = (int)(Width - m_fRightOuterPosition) + 1;
                rec.Height = rec.Height / 2;
                if (linGrBrush != null)
                {
                    linGrBrush.Dispose();
                }
                linGrBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rec, m_cBackgroundColor3a, m_cBackgroundColor3b, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                grfx.FillRectangle(linGrBrush, rec);
                rec.Offset(0, rec.Height);
                if (linGrBrush != null)
                {
                    linGrBrush.Dispose();
                }
                linGrBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rec, m_cBackgroundColor3b, m_cBackgroundColor3a, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                grfx.FillRectangle(linGrBrush, rec);
                if (penBorder != null)
                {
                    penBorder.Dispose();
                }
                penBorder = new System.Drawing.Pen(m_cBackgroundColor3b);
                grfx.DrawLine(penBorder, rec.Left, rec.Top, rec.Right, rec.Top);
            }
            System.Drawing.Brush brushBlack = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.Brush brushBackColor = new System.Drawing.SolidBrush(base.BackColor);
            rec = this.Bounds;
            rec.Offset(-Location.X, -Location.Y);

            rec.Height = 5;
            grfx.FillRectangle(brushBackColor, rec);
            rec.Offset(0, Height - 4);
            grfx.FillRectangle(brushBackColor, rec);

            rec = new System.Drawing.Rectangle((int)m_fLeftOuterPosition, 0, (int)m_iPinWidth, Height / 2);
            if (linGrBrush != null)
            {
                linGrBrush.Dispose();
            }
            linGrBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rec, RGB(98, 98, 98), System.Drawing.Color.White, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            grfx.FillRectangle(linGrBrush, rec);
            rec.Offset(0, rec.Height);
            if (linGrBrush != null)
            {
                linGrBrush.Dispose();
            }
            linGrBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rec, System.Drawing.Color.White, RGB(98, 98, 98), System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            grfx.FillRectangle(linGrBrush, rec);
            grfx.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Red), new System.Drawing.Point(rec.Left, Height / 2), new System.Drawing.Point(rec.Left + m_iPinWidth, Height / 2));
            if (penBorder != null)
            {
                penBorder.Dispose();
            }
            penBorder = new System.Drawing.Pen(System.Drawing.Color.White);
            grfx.DrawLine(penBorder, rec.Left, rec.Top, rec.Right, rec.Top);

            if (m_bBoxThePins)
            {
                rec = new System.Drawing.Rectangle((int)m_fLeftOuterPosition, 0, (int)m_iPinWidth, Height - 1);
                // The box is narrowed by one pixel at the limit so its right edge stays inside the
                // control.
                if (m_bUseSinglePin && Convert.ToDouble(this.LowerOuterValue) == Convert.ToDouble(this.UpperLimit)) { rec.Width -= 1; }
                // In single-pin mode the lone pin is never drawn with the thick selection box.
                using (System.Drawing.Pen penBox = new System.Drawing.Pen(System.Drawing.Color.Black, (m_bUseSinglePin == false && _SelectedPin == TrackBarPin.PinLower) ? 5 : 0))
                {
                    grfx.DrawRectangle(penBox, rec);
                }
            }
            System.Drawing.Brush brushBlue = new System.Drawing.SolidBrush(System.Drawing.Color.Blue);
            if (!Enabled)
            {
                if (brushBlue != null)
                {
                    brushBlue.Dispose();
                }
                brushBlue = new System.Drawing.SolidBrush(RGB(190, 190, 190));
            }
            string sTemp = GetFormattedString(m_oLeftOuterValue);
            double offset = (m_iPinWidth - m_iLeftOuterTextWidth) / 2;
            double offset2 = m_fLeftOuterPosition + (offset) + m_fHalfSpaceWidth;
            grfx.DrawString(sTemp, Font, brushBlue, (float)offset2, (float)(Height * 0.3));

            if (!m_bUseSinglePin)
            {
                rec = new System.Drawing.Rectangle((int)m_fRightOuterPosition, 0, (int)m_iPinWidth, Height / 2);
                if (linGrBrush != null)
                {
                    linGrBrush.Dispose();
                }
                linGrBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rec, RGB(98, 98, 98), System.Drawing.Color.White, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                grfx.FillRectangle(linGrBrush, rec);
                rec.Offset(0, rec.Height);
                if (linGrBrush != null)
                {
                    linGrBrush.Dispose();
                }
                linGrBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rec, System.Drawing.Color.White, RGB(98, 98, 98), System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                grfx.FillRectangle(linGrBrush, rec);
                if (penBorder != null)
                {
                    penBorder.Dispose();
                }
                penBorder = new System.Drawing.Pen(System.Drawing.Color.White);
                grfx.DrawLine(penBorder, rec.Left, rec.Top, rec.Right, rec.Top);

                if (m_bBoxThePins)
                {
                    rec = new System.Drawing.Rectangle((int)m_fRightOuterPosition, 0, (int)m_iPinWidth, Height - 1);
                    // The upper box is narrowed at the limit in the same way, here outside
                    // single-pin mode.
                    if (Convert.ToDouble(this.UpperOuterValue) == Convert.ToDouble(this.UpperLimit)) { rec.Width -= 1; }
                    using (System.Drawing.Pen penBox = new System.Drawing.Pen(System.Drawing.Color.Black, _SelectedPin == TrackBarPin.PinUpper ? 5 : 0))
                    {
                        grfx.DrawRectangle(penBox, rec);
                    }
                }
                sTemp = GetFormattedString(m_oRightOuterValue);
                offset = (m_iPinWidth - m_iRightOuterTextWidth) / 2;
                offset2 = m_fRightOuterPosition + (offset) + m_fHalfSpaceWidth;
                grfx.DrawString(sTemp, this.Font, brushBlue, (float)offset2, (float)(Height * 0.3));
            }
            if (brushBlue != null)
            {
                brushBlue.Dispose();
            }
            if (brushBlack != null)
            {
                brushBlack.Dispose();
            }
            if (brushBackColor != null)
            {
                brushBackColor.Dispose();
            }

            if (penBorder != null)
            {
                penBorder.Dispose();
            }

        }
        public enum TrackBarColorScheme
        {
            enGreenYellowRedYellowGreen,
            enRedYellowGreenYellowRed
        }
        /// <summary>
        /// Carries the message text for ErrorMsgEvent.
        /// </summary>
        public class StringEventArgs : System.EventArgs
        {
            public string sValue;
        }
        public event ErrorMsgDelegate ErrorMsgEvent;
        public delegate void ErrorMsgDelegate(StringEventArgs e);

        /// <summary>
        /// Tables indexed by pin count minus 1. Each row lists numPins + 1 fence colours from left
        /// to right.
        /// </summary>
        private static readonly List<List<BarColor>> s_defaultColors = new List<List<BarColor>>()
        {
            new List<BarColor>() { BarColor.Green, BarColor.Red }, // 1 pin
            new List<BarColor>() { BarColor.Red, BarColor.Green, BarColor.Red }, // 2 pin
            new List<BarColor>() { BarColor.Red, BarColor.Green, BarColor.Blue, BarColor.Green }, // 3 pin
            new List<BarColor>() { BarColor.Red, BarColor.Yellow, BarColor.Green, BarColor.Yellow, BarColor.Red }, // 4 pin
            new List<BarColor>() { BarColor.Red, BarColor.Yellow, BarColor.Green, BarColor.Blue, BarColor.Yellow, BarColor.Red } // 5 pin
        };
        private static readonly List<List<BarColor>> s_defaultReversedColors = new List<List<BarColor>>()
        {
            new List<BarColor>() { BarColor.Red, BarColor.Green }, // 1 pin
            new List<BarColor>() { BarColor.Green, BarColor.Red, BarColor.Green }, // 2 pin
            new List<BarColor>() { BarColor.Green, BarColor.Red, BarColor.Orange, BarColor.Green }, // 3 pin
            new List<BarColor>() { BarColor.Green, BarColor.Yellow, BarColor.Red, BarColor.Yellow, BarColor.Green }, // 4 pin
            new List<BarColor>() { BarColor.Green, BarColor.Yellow, BarColor.Red, BarColor.Orange, BarColor.Yellow, BarColor.Red } // 5 pin			
        };
        /// <summary>
        /// Colours step in one direction. LinearRightToLeft uses a reversed copy of this table.
        /// </summary>
        private static readonly List<List<BarColor>> s_defaultLeftToRightColors = new List<List<BarColor>>()
        {
            new List<BarColor>() { BarColor.Green, BarColor.Red }, // 1 pin
            new List<BarColor>() { BarColor.Green, BarColor.Yellow, BarColor.Red }, // 2 pin
            new List<BarColor>() { BarColor.Blue, BarColor.Green, BarColor.Yellow, BarColor.Red }, // 3 pin
            new List<BarColor>() { BarColor.Blue, BarColor.Green, BarColor.Yellow, BarColor.Red, BarColor.Orange }, // 4 pin
            new List<BarColor>() { BarColor.Blue, BarColor.Green, BarColor.Yellow, BarColor.Red, BarColor.Orange, BarColor.Gray } // 5 pin			
        };
        /// <summary>
        /// Builds a single-color list for each count from 1 to 5 pins, with 2 + i entries.
        /// </summary>
        private static readonly List<List<BarColor>> s_defaultMonoColors = Init.Type<List<List<BarColor>>>(() =>
        {
            List<List<BarColor>> temp = new List<List<BarColor>>();
            BarColor color = BarColor.Blue;
            const int maxPins = 5;
            for (int i = 0; i < maxPins; ++i)
            {
                List<BarColor> list = new List<BarColor>();
                int colorsInSetup = 2 + i;
                for (int j = 0; j < colorsInSetup; ++j)
                {
                    list.Add(color);
                }
                temp.Add(list);
            }
            return temp;
        });
        /// <summary>
        /// numPins must be 1 to 5. Each list has numPins + 1 fence colors, and a copy is returned
        /// so callers cannot change the shared tables.
        /// </summary>
        public static List<BarColor> GetDefaultColors(int numPins, TrackbarFenceColoring coloring)
        {
            switch(coloring)
            {
                // A numPins outside 1 to 5 throws ArgumentOutOfRangeException from the list
                // indexer. Any coloring value not listed in this switch gets the all-blue table.
                case TrackbarFenceColoring.Symmetrical: return new List<BarColor>(s_defaultColors[numPins-1]);
                case TrackbarFenceColoring.SymmetricalReversed: return new List<BarColor>(s_defaultReversedColors[numPins-1]);
                case TrackbarFenceColoring.LinearLeftToRight: return new List<BarColor>(s_defaultLeftToRightColors[numPins-1]);
                case TrackbarFenceColoring.LinearRightToLeft: 
                    List<BarColor> reversedList = new List<BarColor>(s_defaultLeftToRightColors[numPins - 1]);
                    reversedList.Reverse();
                    return reversedList;
                default: return new List<BarColor>(s_defaultMonoColors[numPins-1]);
            }
        }

        /// <summary>
        /// An ndxFence outside 0 to 5 throws IndexOutOfRangeException, since _FenceColors has six
        /// slots.
        /// </summary>
        private void GetGradientColor(int ndxFence, out Color outerColor, out Color innerColor)
        {
            BarColor color = _FenceColors[ndxFence];
            GetGradientColor(color, out outerColor, out innerColor);
        }
        /// <summary>
        /// Maps a BarColor to its darker, outer shade and its lighter, inner shade. Gray and any
        /// other value give flat gray on both sides, so the band shows no gradient.
        /// </summary>
        private void GetGradientColor(BarColor color, out Color outerColor, out Color innerColor)
        {
            switch (color)
            {
                case BarColor.Red:
                    outerColor = System.Drawing.Color.Red;
                    innerColor = System.Drawing.Color.Pink;
                    break;
                case BarColor.Green:
                    outerColor = System.Drawing.Color.DarkGreen;
                    innerColor = System.Drawing.Color.LightGreen;
                    break;
                case BarColor.Orange:
                    outerColor = System.Drawing.Color.Orange;
                    innerColor = System.Drawing.Color.White;
                    break;
                case BarColor.Yellow:
                    outerColor = Color.Yellow;
                    innerColor = Color.LightYellow;
                    break;
                case BarColor.Blue:
                    outerColor = Color.Blue;
                    innerColor = Color.LightBlue;
                    break;
                default:
                    outerColor = System.Drawing.Color.Gray;
                    innerColor = System.Drawing.Color.Gray;
                    break;
            }
        }
        /// <summary>
        /// The fence color is stored before the per-count setter runs. That setter can throw for an
        /// index out of range, leaving _FenceColors already changed. The pin count is taken from
        /// the displayed pins.
        /// </summary>
        public void SetBarColor(int ndxFence, BarColor color)
        {
            int numPins = TrackbarHelper.Count(_PinsDisplayed);
            _FenceColors[ndxFence] = color;
            // A pin count of 0 or above 5 only stores the colour, and no band property is
            // recoloured.
            if (numPins == 1)
            {
                SetBarColor_1pin(ndxFence, color);
            }
            else if (numPins == 2)
            {
                SetBarColor_2pin(ndxFence, color);
            }
            else if (numPins == 3)
            {
                SetBarColor_3pin(ndxFence, color);
            }
            else if (numPins == 4)
            {
                SetBarColor_4pin(ndxFence, color);
            }
            else if (numPins == 5)
            {
                SetBarColor_5pin(ndxFence, color);
            }
        }
        private void SetBarColor_1pin(int ndxFence, BarColor color)
        {
            if (ndxFence == 0)
            {
                _LeftColor = color;
            }
            else if (ndxFence == 1)
            {
                _RightColor = color;
            }
            else
            {
                string msg = string.Format("Invalid fence index {0} for 1-pin", ndxFence);
                throw new ArgumentException(msg);
            }
            // With one pin the right fence also colors the middle band, because the two-pin
            // drawing runs from the pin to the edge.
            if (ndxFence == 1)
            {
                _MidColor = color;
            }
        }
        /// <summary>
        /// With two pins, fence 1 is the middle band between them.
        /// </summary>
        private void SetBarColor_2pin(int ndxFence, BarColor color)
        {
            if (ndxFence == 0)
            {
                _LeftColor = color;
            }
            else if (ndxFence == 1)
            {
                _MidColor = color;
            }
            else if (ndxFence == 2)
            {
                _RightColor = color;
            }
            else
            {
                string msg = string.Format("Invalid fence index {0} for 2-pin", ndxFence);
                throw new ArgumentException(msg);
            }
        }
        /// <summary>
        /// Three pins map their four fences onto the left, left inner, right inner and right bands,
        /// and the middle pair is not touched. Pin-set drawing reads _FenceColors directly, so this
        /// mapping only affects the gradient properties.
        /// </summary>
        private void SetBarColor_3pin(int ndxFence, BarColor color)
        {
            if (ndxFence == 0)
            {
                _LeftColor = color;
            }
            else if (ndxFence == 1)
            {
                _LeftInnerColor = color;
            }
            else if (ndxFence == 2)
            {
                _RightInnerColor = color;
            }
            else if (ndxFence == 3)
            {
                _RightColor = color;
            }
            else
            {
                string msg = string.Format("Invalid fence index {0} for 3-pin", ndxFence);
                throw new ArgumentException(msg);
            }
        }
        /// <summary>
        /// Four pins map their five fences onto all five bands in order from left to right.
        /// </summary>
        private void SetBarColor_4pin(int ndxFence, BarColor color)
        {
            if (ndxFence == 0)
            {
                _LeftColor = color;
            }
            else if (ndxFence == 1)
            {
                _LeftInnerColor = color;
            }
            else if (ndxFence == 2)
            {
                _MidColor = color;
            }
            else if (ndxFence == 3)
            {
                _RightInnerColor = color;
            }
            else if (ndxFence == 4)
            {
                _RightColor = color;
            }
            else
            {
                string msg = string.Format("Invalid fence index {0} for 4-pin", ndxFence);
                throw new ArgumentException(msg);
            }
        }
        private void SetBarColor_5pin(int ndxFence, BarColor color)
        {
            throw new NotImplementedException("5-pins are not implemented");
        }

        /// <summary>
        /// Raised by CheckAndUpdatePin, the drag handlers and SendAllValues. Assigning a value
        /// through a property does not raise it.
        /// </summary>
        public event ValueChangedEventHandler ValueChanged;
        public delegate void ValueChangedEventHandler(object sender, ValueChangedEventArgs e);
        public event MouseUpEventHandler MouseUpEvent;
        public delegate void MouseUpEventHandler(object sender, MousePinEventArgs e);
        /// <summary>
        /// Read-only views of the mouse-down snapshot and the min/max trackers. They keep their
        /// values after mouse up until the next press.
        /// </summary>
        public double _LeftOuterMinDuringMouseDown { get { return m_fLeftOuterMinDuringMouseDown; } }
        public double _LeftOuterMaxDuringMouseDown { get { return m_fLeftOuterMaxDuringMouseDown; } } 
        public double _LeftInnerMinDuringMouseDown { get { return m_fLeftInnerMinDuringMouseDown; } }
        public double _LeftInnerMaxDuringMouseDown { get { return m_fLeftInnerMaxDuringMouseDown; } }
        public double _CenterMinDuringMouseDown { get { return m_fCenterMinDuringMouseDown; } } 
        public double _CenterMaxDuringMouseDown { get { return m_fCenterMaxDuringMouseDown; } } 
        public double _RightInnerMinDuringMouseDown { get { return m_fRightInnerMinDuringMouseDown; } } 
        public double _RightInnerMaxDuringMouseDown { get { return m_fRightInnerMaxDuringMouseDown; } } 
        public double _RightOuterMinDuringMouseDown { get { return m_fRightOuterMinDuringMouseDown; } } 
        public double _RightOuterMaxDuringMouseDown { get { return m_fRightOuterMaxDuringMouseDown; } } 
        public double _LeftOuterValueAtMouseDown { get { return m_fLeftOuterValueAtMouseDown; } } 
        public double _LeftInnerValueAtMouseDown { get { return m_fLeftInnerValueAtMouseDown; } } 
        public double _CenterValueAtMouseDown { get { return m_fCenterValueAtMouseDown; } } 
        public double _RightInnerValueAtMouseDown { get { return m_fRightInnerValueAtMouseDown; } } 
        public double _RightOuterValueAtMouseDown { get { return m_fRightOuterValueAtMouseDown; } }        
        /// <summary>
        /// The outer aliases give null rather than a value. Any other value throws.
        /// </summary>
        public double? GetMinDuringMouseDown(TrackBarPin pin)
        {
            switch (pin)
            {
                case TrackBarPin.PinLowerOuter:
                case TrackBarPin.PinUpperOuter: return null;
                case TrackBarPin.PinLower: return m_fLeftOuterMinDuringMouseDown;
                case TrackBarPin.PinInnerLower: return m_fLeftInnerMinDuringMouseDown;
                case TrackBarPin.PinCenter: return m_fCenterMinDuringMouseDown;
                case TrackBarPin.PinInnerUpper: return m_fRightInnerMinDuringMouseDown;
                case TrackBarPin.PinUpper: return m_fRightOuterMinDuringMouseDown;
                default: throw new IllegalDefaultCase(pin);
            }
        }
        public double? GetMaxDuringMouseDown(TrackBarPin pin)
        {
            switch (pin)
            {
                case TrackBarPin.PinLowerOuter:
                case TrackBarPin.PinUpperOuter: return null;
                case TrackBarPin.PinLower: return m_fLeftOuterMaxDuringMouseDown;
                case TrackBarPin.PinInnerLower: return m_fLeftInnerMaxDuringMouseDown;
                case TrackBarPin.PinCenter: return m_fCenterMaxDuringMouseDown;
                case TrackBarPin.PinInnerUpper: return m_fRightInnerMaxDuringMouseDown;
                case TrackBarPin.PinUpper: return m_fRightOuterMaxDuringMouseDown;
                default: throw new IllegalDefaultCase(pin);
            }
        }
        /// <summary>
        /// A pin counts as updated if it moved at any point during the drag, even if it returned to
        /// its start value.
        /// </summary>
        public TrackbarPins GetPinsUpdatedDuringMouseDown()
        {
            // CheckAndUpdatePin widens the trackers outside drags too, so a keyboard step or limit
            // change after the last press also counts as an update. Example: a left outer at 40 at
            // the press, moved to 45 and back, has a maximum of 45 and is reported.
            TrackbarPins pins = TrackbarPins.None;
            if (TrackbarHelper.PinContainedInSet(TrackBarPin.PinLower, _PinsUsed))
            {
                if (m_fLeftOuterMaxDuringMouseDown != m_fLeftOuterValueAtMouseDown || m_fLeftOuterMinDuringMouseDown != m_fLeftOuterValueAtMouseDown)
                {
                    pins |= TrackbarPins.PinLower;
                }
            }
            if (TrackbarHelper.PinContainedInSet(TrackBarPin.PinInnerLower, _PinsUsed))
            {
                if (m_fLeftInnerMaxDuringMouseDown != m_fLeftInnerValueAtMouseDown || m_fLeftInnerMinDuringMouseDown != m_fLeftInnerValueAtMouseDown)
                {
                    pins |= TrackbarPins.PinInnerLower;
                }
            }
            if (TrackbarHelper.PinContainedInSet(TrackBarPin.PinCenter, _PinsUsed))
            {
                if (m_fCenterMaxDuringMouseDown != m_fCenterValueAtMouseDown || m_fCenterMinDuringMouseDown != m_fCenterValueAtMouseDown)
                {
                    pins |= TrackbarPins.PinCenter;
                }
            }
            if (TrackbarHelper.PinContainedInSet(TrackBarPin.PinInnerUpper, _PinsUsed))
            {
                if (m_fRightInnerMaxDuringMouseDown != m_fRightInnerValueAtMouseDown || m_fRightInnerMinDuringMouseDown != m_fRightInnerValueAtMouseDown)
                {
                    pins |= TrackbarPins.PinInnerUpper;
                }
            }
            if (TrackbarHelper.PinContainedInSet(TrackBarPin.PinUpper, _PinsUsed))
            {
                if (m_fRightOuterMaxDuringMouseDown != m_fRightOuterValueAtMouseDown || m_fRightOuterMinDuringMouseDown != m_fRightOuterValueAtMouseDown)
                {
                    pins |= TrackbarPins.PinUpper;
                }
            }
            return pins;
        }
        /// <summary>
        /// The order of the checks decides which pin wins when several were hit, from left outer to
        /// right outer.
        /// </summary>
        private TrackBarPin? _PinClicked
        {
            get
            {
                if (m_bClickedOnLeftOuterPin)
                {
                    return TrackBarPin.PinLower;
                }
                if (m_bClickedOnLeftInnerPin)
                {
                    return TrackBarPin.PinInnerLower;
                }
                if (m_bClickedOnCenterPin)
                {
                    return TrackBarPin.PinCenter;
                }
                if (m_bClickedOnRightInnerPin)
                {
                    return TrackBarPin.PinInnerUpper;
                }
                if (m_bClickedOnRightOuterPin)
                {
                    return TrackBarPin.PinUpper;
                }
                return null;
            }
        }
        /// <summary>
        /// Maps the mouse X to a value in the pin-set layout. Each displayed pin takes up
        /// m_iPinWidth pixels, and usableWidth is what remains for the value range. The clicked
        /// pin's x origin is shifted right by one pin width for every displayed pin to its left.
        /// For example: width 400, 3 pins of 30, usable 310. For the second pin, range 0..100, e.X
        /// 200 and offset 10: (200 - 10 - 30) / 310 * 100 ≈ 51.6.
        /// </summary>
        private double? GetValueAtMousePosition(MouseEventArgs e)
        {
            double moveBelowValueOffest;
            switch (_PinClicked)
            {
                case TrackBarPin.PinLowerOuter:
                case TrackBarPin.PinUpperOuter:
                    {
                        return null;
                    }
                case TrackBarPin.PinLower:
                    {
                        moveBelowValueOffest = m_fLeftOuterClickOffset;
                        break;
                    }
                case TrackBarPin.PinInnerLower:
                    {
                        moveBelowValueOffest = m_fLeftInnerClickOffset;
                        break;
                    }
                case TrackBarPin.PinCenter:
                    {
                        moveBelowValueOffest = m_fCenterClickOffset;
                        break;
                    }
                case TrackBarPin.PinInnerUpper:
                    {
                        moveBelowValueOffest = m_fRightInnerClickOffset;
                        break;
                    }
                case TrackBarPin.PinUpper:
                    {
                        moveBelowValueOffest = m_fRightOuterClickOffset;
                        break;
                    }
                default:
                    {
                        return null;
                    }
            }
            // The count of all displayed pins sets the usable width; the second is the count to the
            // left of the pin.
            int displayedPinCount = TrackbarHelper.Count(_PinsDisplayed);
            int displayedPinsToTheLeftOfClickedPin = TrackbarHelper.PinToIndex(_PinClicked.Value, _PinsDisplayed);
            double fWidth = Width;
            double usableWidth = fWidth - (displayedPinCount * m_iPinWidth);
            // Clamping to 1 keeps the division finite when the pins are wider than the control.
            if (usableWidth < 1){ usableWidth = 1; }
            double fMinimumValue = Convert.ToDouble(m_oMinimum);
            double fMaximumValue = Convert.ToDouble(m_oMaximum);
            double range = fMaximumValue - fMinimumValue;
            double percentRight = (e.X - moveBelowValueOffest - (displayedPinsToTheLeftOfClickedPin * m_iPinWidth)) / usableWidth;
            // Nothing is clamped here. A drag past either end can propose a value outside the
            // limits, which CheckAndUpdatePin then clamps.
            return fMinimumValue + (percentRight * range);
        }
        /// <summary>
        /// Returns the snapshot from the last press. PinLowerOuter, PinUpperOuter and any other
        /// value give null.
        /// </summary>
        public double? GetValueAtMouseDown(TrackBarPin pin)
        {
            switch (pin)
            {
                case TrackBarPin.PinLower: return m_fLeftOuterValueAtMouseDown;
                case TrackBarPin.PinInnerLower: return m_fLeftInnerValueAtMouseDown;
                case TrackBarPin.PinCenter: return m_fCenterValueAtMouseDown;
                case TrackBarPin.PinInnerUpper: return m_fRightInnerValueAtMouseDown;
                case TrackBarPin.PinUpper: return m_fRightOuterValueAtMouseDown;
                default: return null;
            }
        }
        private bool _UsePinSet
        {
            get
            {
                return m_bUsePinSet;
            }
            set
            {
                m_bUsePinSet = value;
            }
        }
        public bool _IgnoreClickOutsidePins { get; set; }
        /// <summary>
        /// The center pin is checked only in pin-set mode, because the other modes ignore it.
        /// </summary>
        public bool _IsProcessingPinClick
        {
            get
            {
                if (this._UsePinSet)
                {
                    return _PinClicked.HasValue;
                }
                else if (this.m_bUseDualRange)
                {
                    return m_bClickedOnLeftOuterPin || m_bClickedOnRightOuterPin || m_bClickedOnRightInnerPin || m_bClickedOnLeftInnerPin;
                }
                else
                {
                    return m_bClickedOnLeftOuterPin || m_bClickedOnRightOuterPin;
                }
            }
        }

        public bool _IsCursorOverLeftOuterPin
        {
            get
            {
                return m_bMouseIsOverLeftOuterPin;
            }
        }
        public bool _IsCursorOverRightOuterPin
        {
            get
            {
                return m_bMouseIsOverRightOuterPin;
            }
        }
        public bool _IsCursorOverLeftInnerPin
        {
            get
            {
                return m_bMouseIsOverLeftInnerPin;
            }
        }
        public bool _IsCursorOverRightInnerPin
        {
            get
            {
                return m_bMouseIsOverRightInnerPin;
            }
        }
        public bool _IsCursorOverCenterPin
        {
            get
            {
                return m_bMouseIsOverCenterPin;
            }
        }
        /// <summary>
        /// Reflects the hover flags from the last mouse move. Hidden pins never count, because the
        /// hit tests check _PinsDisplayed first.
        /// </summary>
        public bool _IsCursorOverAnyPin
        {
            get
            {
                return this._IsCursorOverLeftOuterPin || this._IsCursorOverLeftInnerPin || this._IsCursorOverCenterPin || this._IsCursorOverRightInnerPin || this._IsCursorOverRightOuterPin;
            }
        }

        /// <summary>
        /// Refresh repaints at once rather than queuing a paint as Invalidate does.
        /// </summary>
        public bool _UseSymmetryInDualRangeMode
        {
            get
            {
                return m_bUseSymmetryInDualRangeMode;
            }
            set
            {
                m_bUseSymmetryInDualRangeMode = value;
                Refresh();
            }
        }
        public bool _UseSymmetryInPinSetMode
        {
            get
            {
                return m_bUseSymmetryInPinSetMode;
            }
            set
            {
                m_bUseSymmetryInPinSetMode = value;
                Refresh();
            }
        }
        /// <summary>
        /// Values from a provider override the local setting while a provider is set.
        /// </summary>
        public TrackbarPins _PinsKeepingDistanceWhenPushedByLeftNeighbor
        {
            get
            {
                if (_TrackbarValuesProvider != null)
                {
                    return _TrackbarValuesProvider._PinsKeepingDistanceWhenPushedByLeftNeighbor;
                }
                else
                {
                    return m_pinsKeepingDistanceWhenPushedByLeftNeighbor;
                }
            }
            private set
            {
                m_pinsKeepingDistanceWhenPushedByLeftNeighbor = value;
            }
        }
        public TrackbarPins _PinsKeepingDistanceWhenPushedByRightNeighbor
        {
            get
            {
                if (_TrackbarValuesProvider != null)
                {
                    return _TrackbarValuesProvider._PinsKeepingDistanceWhenPushedByRightNeighbor;
                }
                else
                {
                    return m_pinsKeepingDistanceWhenPushedByRightNeighbor;
                }
            }
            private set
            {
                m_pinsKeepingDistanceWhenPushedByRightNeighbor = value;
            }
        }
        /// <summary>
        /// Single pin always disables symmetry. Pin-set and dual-range modes each have their own
        /// flag.
        /// </summary>
        public bool _UseSymmetry
        {
            get
            {
                if (m_bUseSinglePin)
                {
                    return false; // single pin shouldn't be symmetrical.
                }
                if (this._UsePinSet)
                {
                    return m_bUseSymmetryInPinSetMode;
                }
                else
                {
                    return (m_bUseDualRange && m_bUseSymmetryInDualRangeMode);
                }
            }
        }
        /// <summary>
        /// Set only inside this class. A hidden pin is neither drawn nor hit-tested, but it can
        /// still bound its neighbours while it is in _PinsUsed.
        /// </summary>
        public TrackbarPins _PinsDisplayed
        {
            get;
            private set;
        }
        public bool DisplaysPin(TrackBarPin pin)
        {
            return TrackbarHelper.PinContainedInSet(pin, _PinsDisplayed);
        }
        /// <summary>
        /// Drives clamping, neighbour lookup, value export and change tracking.
        /// </summary>
        public TrackbarPins _PinsUsed
        {
            get;
            private set;
        }
        public bool UsesPin(TrackBarPin pin)
        {
            return TrackbarHelper.PinContainedInSet(pin, _PinsUsed);
        }
        /// <summary>
        /// At the right end the maximum stands in for the missing neighbour, and GetValueLeftOf
        /// uses the minimum the same way.
        /// </summary>
        private double GetValueRightOf(TrackBarPin pin, TrackbarPins pins)
        {
            TrackBarPin? rightPin = TrackbarHelper.RightOf(pin, pins);
            object output = rightPin.HasValue ? GetValue(rightPin.Value) : m_oMaximum;
            return Convert.ToDouble(output);
        }
        private double GetValueLeftOf(TrackBarPin pin, TrackbarPins pins)
        {
            TrackBarPin? leftPin = TrackbarHelper.LeftOf(pin, pins);
            object output = leftPin.HasValue ? GetValue(leftPin.Value) : m_oMinimum;
            return Convert.ToDouble(output);
        }
        private double GetPositionRightOf(TrackBarPin pin)
        {
            TrackBarPin? rightPin = TrackbarHelper.RightOf(pin, _PinsDisplayed);
            // Width + 1 lets the last fence cover the right edge pixel.
            return rightPin.HasValue ? GetPosition(rightPin.Value): (Width + 1);
        }
        /// <summary>
        /// The first fence starts at x 0.
        /// </summary>
        private double GetPositionLeftOf(TrackBarPin pin)
        {
            TrackBarPin? leftPin = TrackbarHelper.LeftOf(pin, _PinsDisplayed);
            return leftPin.HasValue ? GetPosition(leftPin.Value) : 0;
        }
        public TrackbarPinBarringInfo _BarringInfo
        {
            get
            {
                return m_barringInfo;
            }
            // A null assignment is replaced with an empty instance, so PushesPin can be called
            // without a null check.
            private set
            {
                m_barringInfo = value;
                if(m_barringInfo == null)
                {
                    m_barringInfo = new TrackbarPinBarringInfo();
                }
            }
        }
        /// <summary>
        /// Every assignment raises SelectedPinChanged and repaints at once, even when the pin is
        /// unchanged.
        /// </summary>
        public TrackBarPin _SelectedPin
        {
            get
            {
                return m_selectedPin;
            }
            set
            {
                m_selectedPin = value;
                if(SelectedPinChanged != null)
                {
                    SelectedPinChanged(this, m_selectedPin);
                }
                Refresh();
            }
        }
        public event Action<object, TrackBarPin> SelectedPinChanged;
        
        public enum BarColor
        {
            Red, Green, Orange, Yellow, Blue, Gray
        }
    }    
}
