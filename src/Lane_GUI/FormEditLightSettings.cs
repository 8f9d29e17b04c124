/*
 * Builds the layout, localized texts and lighting data of a light settings editor form, and reads
 * and writes those settings on the current part program. DoLayout runs the sizing helpers in a
 * fixed order. The equal-width slider placement in LayoutSlidersGroup is shared by the zone
 * sliders and both color slider groups. SetText fills the string table that ReSetText then applies
 * to every captioned control. LoadIntensities and SaveIntensities resolve the same left and right
 * sensor indices for dual snap, so a load followed by a save writes each working slot back to the
 * program it came from.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

using Selmerix;
using Selmerix.Localization;

using PopupDialogLib;
using InspectionManagerLib;
using LaneConfigurationLib;
using ChromaPulseLib;
using SmartPropertyGridExtendedLib;
using Misc;
using Misc.Exceptions;
using Misc.Intellispec;
using Misc.Enumerations;
using Misc.GUI;
using Misc.Text;

namespace Lane_GUI
{
	public partial class FormEditLightSettings : PShadowForm
    {
		/// <summary>
		/// String table keyed by "@" keys; SetText fills it and ReSetText reads it through GetText,
		/// so SetText must run before any text is applied.
		/// </summary>
		private readonly StrDict m_text = new StrDict();

        #region Methods

        /// <summary>
        /// Order matters here: panel bounds are copied first, button and slider sizes are settled
        /// next, and the form is positioned on screen only after every control has its final size.
        /// </summary>
        private void DoLayout()
        {
            // Copied before panelCamera may be narrowed below, so panelArray keeps the full
            // designer size.
            panelArray.Bounds = panelCamera.Bounds;

            if (!m_isAdvancedMode)
            {
                // Outside advanced mode the camera panel shrinks to hold only the overall group,
                // e.g. padding 5+5, margins 3+3 and group width 200 give a width of 216.
                panelCamera.Width = panelCamera.Padding.Left + groupCameraOverall.Margin.Left + groupCameraOverall.Width + groupCameraOverall.Margin.Right + panelCamera.Padding.Right;
            }

            LayoutLightingArrayButtonsPanel();

            SizeControlButtons();

            SizeIncrementControls();

            SetupColorSliders();

            ReconfigureCameraDisplay();

            LayoutHelper.PlaceOnScreen(this, Width, Height);
        }

        /// <summary>
        /// Measures every lighting array button, then pins each one's minimum and maximum width to
        /// the widest, so all buttons share one width, e.g. widths 80, 95 and 110 all become 110.
        /// </summary>
        private void LayoutLightingArrayButtonsPanel()
        {
            int nButtons = m_btnsLightingArrays.Length;
            int nMaxWidth = 0;
            int nMaxHeight = 0;
            for (int i = 0; i < nButtons; i++)
            {
                // Lays the button out first so its auto-sized width reflects its current text
                // before it is measured.
                m_btnsLightingArrays[i].PerformLayout();
                if (m_btnsLightingArrays[i].Width > nMaxWidth)
                {
                    nMaxWidth = m_btnsLightingArrays[i].Width;
                }
                if (m_btnsLightingArrays[i].Height > nMaxHeight)
                {
                    nMaxHeight = m_btnsLightingArrays[i].Height;
                }
            }

            for (int i = 0; i < nButtons; i += 1)
            {
                // Only the width limits are overwritten; each button keeps its own height limits.
                Size size = m_btnsLightingArrays[i].MinimumSize;
                size.Width = nMaxWidth; // force to the largest width
                m_btnsLightingArrays[i].MinimumSize = size;

                size = m_btnsLightingArrays[i].MaximumSize;
                size.Width = nMaxWidth; // force to the largest width
                m_btnsLightingArrays[i].MaximumSize = size;
            }
        }

        /// <summary>
        /// Lets the four buttons size to their text, then fixes all of them at the single largest
        /// size found, so they line up as equal-sized buttons.
        /// </summary>
        private void SizeControlButtons()
        {
            Control[] controls = new Control[] { btnRenameLightingArray, btnBackToCamera, btnSetDelays, btnSetLightMeterEnables };
            foreach (var control in controls)
            {
                var button = control as PTransTextButtonV2;
                if (button != null)
                {
                    button.AutoSize = true;
                }
                var check = control as PTransCheckBoxV2;
                if (check != null)
                {
                    check.AutoSize = true;
                }
            }
            // Measured after AutoSize is turned on, so the size found reflects the current texts.
            var size = LayoutHelper.FindMaxControlSize(controls);

            for (int i = 0; i < controls.Length; i++)
            {
                //maximum permissible size must equal the minimum required size
                controls[i].MaximumSize = controls[i].MinimumSize = size;
            }
        }

        /// <summary>
        /// Splits the available row width among the incremental mode label and its two radio
        /// buttons in proportion to their text lengths. For example, lengths 17, 14 and 7 sum to
        /// 38, giving weights of about 0.447, 0.368 and 0.184, and an available width of 300 gives
        /// maximum widths of 134, 110 and 55. The three texts together must not be empty, since
        /// their summed length is the divisor.
        /// </summary>
        private void SizeIncrementControls()
        {
            // Size incremental mode controls

            // make a list of all the text names
            Control[] controls = new Control[] { lblIncrementalMode, rbColorOverallProportional, rbColorOverallEqual };
            // One weight per control, filled with the text length and then divided by the total.
            double[] weights = new double[controls.Length];
            // find the text length of each part, sum it up and normalize it, 
            // so it represents the proportional weight of the text
            int nSumTextLength = 0;
            for (int i = 0; i < controls.Length; i++)
            {
                var text = controls[i].Text;
                weights[i] = text.Length;
                nSumTextLength += text.Length;
            }
            for (int i = 0; i < weights.Length; i++)
            {
                weights[i] /= nSumTextLength;
            }

            // Lay out the label followed by the controls so that they fit the table
            int nAvailableCombinedWidth = tlIncrementalMode.Width - tlIncrementalMode.Padding.Left - lblArrayIncrementalMode.Margin.Left - lblArrayIncrementalMode.Margin.Right - rbColorOverallProportional.Margin.Left - rbColorOverallProportional.Margin.Right - rbColorOverallEqual.Margin.Left - rbColorOverallEqual.Margin.Right - tlIncrementalMode.Padding.Right;

            // Paired by index with the camera row (label with label, proportional with
            // proportional, equal with equal), so the zone area's incremental mode row gets the
            // same widths.
            Control[] others = new Control[] { lblArrayIncrementalMode, rbZoneOverallProportional, rbZoneOverallEqual };
            for (int i = 0; i < controls.Length; i++)
            {
                Size size = controls[i].MaximumSize;
                // Flooring keeps the summed widths from exceeding the available width; only the
                // width of the maximum size changes, and the height is kept.
                size.Width = (int)Math.Floor(weights[i] * nAvailableCombinedWidth);
                controls[i].MaximumSize = size;
                others[i].MaximumSize = size;
            }
        }

        /// <summary>
        /// Loads the stored intensity of each active zone of the current array into its slider.
        /// Sliders past the active zone count are set to zero.
        /// </summary>
        private void UpdateZoneSlidersValues()
        {
            int nNumZones = m_currentArray.NumberOfActiveZones;

            for (int i = 0; i < m_cpVSlidersZone.Length; i++)
            {
                // The handler is detached while the value is written, so that if setting _Value
                // raises ValueChanged, the user-change handler does not run for this programmatic
                // update.
                m_cpVSlidersZone[i].ValueChanged -= Event_cpvsZone_ValueChanged;
                // Always reads from the first intensity set, indexed by current array and zone.
                m_cpVSlidersZone[i]._Value = (i < nNumZones ? m_currentIntensities[0][m_currentArrayIndex, i] : 000);
                m_cpVSlidersZone[i].ValueChanged += Event_cpvsZone_ValueChanged;
            }
        }

        /// <summary>
        /// Shows one slider per active zone of the current array and hides the rest. Each shown
        /// slider is labelled with its zone color's display name, given a 1-based index and a
        /// background color, and then placed by LayoutSlidersGroup.
        /// </summary>
        private void SetupZoneSliders()
        {
            int nNumZones = m_currentArray.NumberOfActiveZones;
            // set the name
            for (int i = 0; i < nNumZones; i++)
            {
                // ZoneColor holds a color index; m_colorByIndex turns it into the enum value used
                // for the display name.
                int nColor = m_currentArray.ZoneColor[i];
                LightingColor color = m_colorByIndex[nColor];
                m_cpVSlidersZone[i].Text = color.EnumGetItemDisplayName();
                m_cpVSlidersZone[i]._Index = i + 1; // 1-based index
                m_cpVSlidersZone[i].Visible = true;
            }
            for (int i = nNumZones; i < m_cpVSlidersZone.Length; i++)
            {
                m_cpVSlidersZone[i].Visible = false;
            }

            // color the control's background
            for (int i = 0; i < nNumZones; i++)
            {
                int nColor = m_currentArray.ZoneColor[i];
                // DisplayColors.Background is given the raw color index, not the enum value.
                m_cpVSlidersZone[i]._Color = DisplayColors.Background(nColor);
            }

            if (nNumZones == 1)
            {
                // A lone zone slider loses its grouped styling; with more zones the flag is left
                // as it was.
                m_cpVSlidersZone[0]._ShowGrouped = false;
            }

            // lay out the controls, equally spaced
            // remember the controls may have different required widths due 
            // to different text lengths
            LayoutSlidersGroup(m_cpVSlidersZone, nNumZones);
        }

        /// <summary>
        /// Places the first n sliders side by side in equal cells across their parent's client
        /// width. For example, parent width 400 with padding 10+10 leaves 380, and n=4 gives 95 per
        /// cell. A widest preferred width of 70 plus margins 3+3 gives 76, so the extra is 19 and
        /// the cell is 95. Integer division can leave a few pixels unused at the right.
        /// </summary>
        private void LayoutSlidersGroup(ChromaPulseVSlider[] sliders, int n)
        {
            // An empty group returns before the division by n and before sliders[0] is read;
            // SetupColorSliders passes empty groups when no color of a kind is active.
            if (n == 0)
            {
                return;
            }

            int nMaxPreferredWidth = 0;
            for (int i = 0; i < n; i++)
            {
                int nPreferredWidth = sliders[i].GetPreferredSize().Width;
                if (nPreferredWidth > nMaxPreferredWidth)
                {
                    nMaxPreferredWidth = nPreferredWidth;
                }
            }
            // The first slider's margins stand in for every slider in the group.
            nMaxPreferredWidth += sliders[0].Margin.Left + sliders[0].Margin.Right;

            // All sliders in the group are assumed to share the first slider's parent.
            int nParentWidth = (sliders[0].Parent.Width - (sliders[0].Parent.Padding.Left + sliders[0].Parent.Padding.Right));
            // all to fit and allow for margins
            int nWidthPerSlider = (nParentWidth / n);
            int nExtraWidthPerSlider = nWidthPerSlider - nMaxPreferredWidth;

            // Either branch yields nWidthPerSlider, so each cell gets an equal share even when it
            // is narrower than the widest preferred size.
            int nCellWidth = (nExtraWidthPerSlider >= 0 ? nMaxPreferredWidth + nExtraWidthPerSlider : nWidthPerSlider);
            int nLeft = sliders[0].Parent.Padding.Left + sliders[0].Margin.Left;
            for (int i = 0; i < n; i++)
            {
                // Only X and width change; each slider keeps its designer Y position and height.
                Rectangle rect = sliders[i].Bounds;
                rect.X = nLeft;
                rect.Width = nCellWidth;
                sliders[i].Bounds = rect;
                sliders[i].Invalidate();

                nLeft += nCellWidth; // no margin, the width takes that into account
            }
        }

        /// <summary>
        /// Linear search for the color slider whose Tag holds the given color. Every slider's Tag
        /// must be a ColorTag for the cast to succeed. Returns null when no slider matches, and
        /// callers skip null results.
        /// </summary>
        private ChromaPulseVSlider FindColorSlider(LightingColor color)
        {
            foreach (var slider in m_cpVSlidersColor)
            {
                var tag = (ColorTag)slider.Tag;
                if (tag._Color == color)
                {
                    return slider;
                }
            }
            return null;
        }

        /// <summary>
        /// For every LightingColor value, it checks whether any of the eight arrays of the first
        /// camera lighting has that color active. Each slider is labelled, indexed and colored, but
        /// only colors in use stay visible. Used colors are split by VisibleColorAttribute into
        /// visible and non-visible lists, each kept in enum order. Each list is then laid out as
        /// its own group.
        /// </summary>
        private void SetupColorSliders()
        {
            var visibleColors = new List<LightingColor>();
            var invisibleColors = new List<LightingColor>();
            {
                foreach (LightingColor color in Enum.GetValues(typeof(LightingColor)))
                {
                    // The same index selects both the ActiveColor flag and the color slider.
                    int nIndex = m_indexByLightingColor[color];
                    bool bExists = false;
                    // Checks arrays 0 to 7; the loop keeps going after a hit, and the Contains
                    // checks keep each color listed only once.
                    for (int i = 0; i < 8; i++)
                        if (m_cameraLighting[0].Arrays[i].ActiveColor[nIndex])
                        {
                            bExists = true;
                            bool visible = (color.EnumGetItemAttribute<VisibleColorAttribute>() != null);
                            if (visible)
                            {
                                if (!visibleColors.Contains(color))
                                {
                                    visibleColors.Add(color);
                                }
                            }
                            else
                            {
                                if (!invisibleColors.Contains(color))
                                {
                                    invisibleColors.Add(color);
                                }
                            }
                        }

                    m_cpVSlidersColor[nIndex].Text = color.EnumGetItemDisplayName();
                    m_cpVSlidersColor[nIndex]._Index = nIndex + 1; // 1-based index
                    // The background is keyed by the slider index, matching how zone sliders pass
                    // a color index.
                    m_cpVSlidersColor[nIndex]._Color = DisplayColors.Background(nIndex);
                    
                    // A color active in no array keeps its label but its slider is hidden.
                    m_cpVSlidersColor[nIndex].Visible = bExists;
                }

                {
                    // Sliders are collected in the order of the color lists, which follows the
                    // enum order, so placement runs left to right in that order.
                    var newSliders = new List<ChromaPulseVSlider>();
                    foreach (var color in visibleColors)
                    {
                        var slider = FindColorSlider(color);
                        if (slider != null)
                        {
                            newSliders.Add(slider);
                        }
                    }

                    var invisibleSliders = new List<ChromaPulseVSlider>();
                    foreach (var color in invisibleColors)
                    {
                        var slider = FindColorSlider(color);
                        if (slider != null)
                        {
                            invisibleSliders.Add(slider);
                        }
                    }
                    {
                        var visibleArray = newSliders.ToArray();
                        var invisibleArray = invisibleSliders.ToArray();
                        // Each group is spread across the parent of its own first slider.
                        LayoutSlidersGroup(visibleArray, visibleArray.Length);
                        LayoutSlidersGroup(invisibleArray, invisibleArray.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the box around the visible lighting array pictures. Left and top come from the
        /// first visible picture in index order, while right and bottom are the largest values over
        /// all visible ones. For example, pictures at (10,10) and (120,10), each 100x50, give
        /// (10,10,210,50). With none visible, every value stays zero and an empty rectangle at the
        /// origin is returned.
        /// </summary>
        private Rectangle GetLightingArraysBounds()
        {
            int nLeft = 0;
            int nTop = 0;
            int nRight = 0;
            int nBottom = 0;

            List<int> visible = new List<int>();
            for (int i = 0; i < m_picsLightingArrays.Length; i++)
            {
                if (m_picsLightingArrays[i].Visible)
                {
                    visible.Add(i);
                }
            }

            if (visible.Count > 0)
            {
                nLeft = m_picsLightingArrays[visible[0]].Left;
                nTop = m_picsLightingArrays[visible[0]].Top;

                for (int i = 0; i < visible.Count; i++)
                {
                    Control current = m_picsLightingArrays[visible[i]];
                    if (current.Right > nRight)
                    {
                        nRight = current.Right;
                    }
                    if (current.Bottom > nBottom)
                    {
                        nBottom = current.Bottom;
                    }
                }
            }
            return new Rectangle(nLeft, nTop, nRight - nLeft, nBottom - nTop);
        }

        /// <summary>
        /// Stacks the visible controls in one column, starting 20 pixels right of the arrays' left
        /// edge and 50 pixels below their bottom, with a 20-pixel gap. Hidden controls are skipped
        /// and leave no gap. For example, a first control at top 110 with height 30 puts the next
        /// visible one at 160.
        /// </summary>
        private void PlaceControlButtons()
        {
            Control[] controls = new Control[] {
                 chkEnableNormalization,
                 btnRenameLightingArray,
                 btnSetDelays,
                 btnBackToCamera,
                 btnSetLightMeterEnables
             };

            var arraysBounds = GetLightingArraysBounds();
            int nLeft = arraysBounds.Left + 20;
            int nTop = arraysBounds.Bottom + 50;

            // The left position never changes, so every control shares one column.
            int nLeftNow = nLeft;
            int nTopNow = nTop;
            int nVOffset = 20;
            for (int i = 0; i < controls.Length; i++)
            {
                if (controls[i].Visible)
                {
                    controls[i].Location = new Point(nLeftNow, nTopNow);
                    nTopNow = controls[i].Bottom + nVOffset;
                }
            }
        }

        /// <summary>
        /// Rebuilds the key-to-localized-string table and then applies it with ReSetText. Clearing
        /// first means a repeated call starts from an empty table. "@{0} X" is a format key whose
        /// placeholder is filled when the text is fetched.
        /// </summary>
        private void SetText()
        {
            m_text.Clear();
            m_text.Add("@{0} X", Str.R0_X.MultiplyTimes);
            m_text.Add("@A", Str.SET_LABEL_A_.Dflt);
            m_text.Add("@B", Str.SET_LABEL_B_.Dflt);
            m_text.Add("@Add All to Group", Str.Add_All_to_Group.Dflt);
            m_text.Add("@Back To Camera Lighting", Str.Back_To_Camera_Lighting.Dflt);
            m_text.Add("@Blue", Str.Blue.Color);
            m_text.Add("@By Overall Color", Str.By_Overall_Color.Dflt);
            m_text.Add("@By Section", Str.By_Section.Dflt);
            m_text.Add("@ChromaPulse Light Settings", Str.ChromaPulse_Light_Settings.Dflt);
            m_text.Add("@Color", Str.Color.Dflt);
            m_text.Add("@Color Control", Str.Color_Control.Dflt);
            m_text.Add("@COLOR-LETTER-Blue", Str.COLOR_LETTER_Blue_B_.Dflt);
            m_text.Add("@COLOR-LETTER-CustomInvisible", Str.COLOR_LETTER_CustomInvisible_C_.Dflt);
            m_text.Add("@COLOR-LETTER-Green", Str.COLOR_LETTER_Green_G_.Dflt);
            m_text.Add("@COLOR-LETTER-MidIR", Str.COLOR_LETTER_MidIR_M_.Dflt);
            m_text.Add("@COLOR-LETTER-NearIR", Str.COLOR_LETTER_NearIR_N_.Dflt);
            m_text.Add("@COLOR-LETTER-Red", Str.COLOR_LETTER_Red_R_.Dflt);
            m_text.Add("@COLOR-LETTER-UV", Str.COLOR_LETTER_UV_U_.Dflt);
            m_text.Add("@COLOR-LETTER-White", Str.COLOR_LETTER_White_W_.Dflt);
            m_text.Add("@Custom", Str.Custom.Units);
            m_text.Add("@Enable Normalization", Str.Enable_Normalization.Lighting);
            m_text.Add("@Equal %", Str.Equal_percent_.Dflt);
            m_text.Add("@Green", Str.Green.Color);
            m_text.Add("@Immediate", Str.Immediate.Image);
            m_text.Add("@Incremental Mode:", Str.Incremental_Mode_.Dflt);
            m_text.Add("@Mid IR", Str.Mid_IR.Dflt);
            m_text.Add("@Multiplier", Str.Multiplier.Dflt);
            m_text.Add("@Name", Str.Name.Dflt);
            m_text.Add("@Near IR", Str.Near_IR.Dflt);
            m_text.Add("@Non-Visible (%)", Str.Non_minus_Visible_percent_.Dflt);
            m_text.Add("@Numeric Entry", Str.Numeric_Entry.Dflt);
            m_text.Add("@Overall Control (%)", Str.Overall_Control_percent_.Dflt);
            m_text.Add("@Pick", Str.Pick.Dflt);
            m_text.Add("@Pixel Smear", Str.Pixel_Smear.Dflt);
            m_text.Add("@Proportional %", Str.Proportional_percent_.IntensityAdjustment);
            m_text.Add("@Red", Str.Red.Color);
            m_text.Add("@Remove All From Group", Str.Remove_All_From_Group.Dflt);
            m_text.Add("@Rename Lighting Array", Str.Rename_Lighting_Array.Dflt);
            m_text.Add("@Reset All", Str.Reset_All.Dflt);
            m_text.Add("@Run", Str.Run.Images);
            m_text.Add("@Light Meter Adjusted Zones", Str.Light_Meter_Adjusted_Zones.Lighting);
            m_text.Add("@Set Delays", Str.Set_Delays.Dflt);
            m_text.Add("@Single Snap", Str.Single_Snap.Dflt);
            m_text.Add("@Stop", Str.Stop.Images);
            m_text.Add("@UV", Str.UV.Dflt);
            m_text.Add("@Visible (%)", Str.Visible_percent_.Dflt);
            m_text.Add("@White", Str.White.Dflt);
            m_text.Add("@Zones (%)", Str.Zones_percent_.Dflt);
            ReSetText();
        }

        /// <summary>
        /// Applies the table's strings to every captioned control, so SetText must have filled
        /// m_text first. The camera and zone areas fetch the same keys, so their incremental mode
        /// and overall captions always match.
        /// </summary>
        private void ReSetText()
        {
            btnCompareA.Text = GetText("@A");
            btnCompareB.Text = GetText("@B");

            // The argument fills the {0} placeholder of the multiplier key, giving one caption for
            // 1 and one for 2.
            rbMultiplier1X.Text = GetText("@{0} X", (ArgBase)1);
            rbMultiplier2X.Text = GetText("@{0} X", (ArgBase)2);

            // Not taken from the table; it shows the number 1.0 with two decimals.
            lblBOBValue.Text = Number.Format(1.0, "{0:f2}");

            Text = GetText("@ChromaPulse Light Settings");
            btnSetDelays.Text = GetText("@Set Delays");
            btnSetLightMeterEnables.Text = GetText("@Light Meter Adjusted Zones");
            groupNumericEntry.Text = GetText("@Numeric Entry");
            btnBackToCamera.Text = GetText("@Back To Camera Lighting");
            btnLightingArray0.Text = GetText("@Name");

            // light arrays
            tsmiResetAllZones.Text = GetText("@Reset All");
            tsmiRemoveAllZonesFromGroup.Text = GetText("@Remove All From Group");
            tsmiAddAllZonesToGroup.Text = GetText("@Add All to Group");

            // zones control area
            groupZones.Text = GetText("@Zones (%)");
            lblArrayIncrementalMode.Text = GetText("@Incremental Mode:");
            rbZoneOverallProportional.Text = GetText("@Proportional %");
            rbZoneOverallEqual.Text = GetText("@Equal %");
            groupArrayOverall.Text = GetText("@Overall Control (%)");
            groupMultiplier.Text = GetText("@Multiplier");

            // camera
            rbColorControlBySection.Text = GetText("@By Section");
            rbColorControlByOverallColor.Text = GetText("@By Overall Color");
            groupCameraColorControl.Text = GetText("@Color Control");
            lblIncrementalMode.Text = GetText("@Incremental Mode:");
            rbColorOverallProportional.Text = GetText("@Proportional %");
            rbColorOverallEqual.Text = GetText("@Equal %");
            groupCameraOverall.Text = GetText("@Overall Control (%)");

            groupVisible.Text = GetText("@Visible (%)");
            tsmiResetAllColors.Text = GetText("@Reset All");
            tsmiRemoveAllColorsFromGroup.Text = GetText("@Remove All From Group");
            tsmiItemAddAllColorsToGroup.Text = GetText("@Add All to Group");

            groupNonVisible.Text = GetText("@Non-Visible (%)");

            lblPixelSmear.Text = GetText("@Pixel Smear");
            groupBOBValue.Text = GetText("@Pixel Smear");

            btnSelectColor.Text = GetText("@Pick");
            groupCameraColor.Text = GetText("@Color");

            chkEnableNormalization.Text = GetText("@Enable Normalization");
            btnRenameLightingArray.Text = GetText("@Rename Lighting Array");

            // The run/stop button has separate captions for its pressed and unpressed states.
            btnRunStop._UnpressedText = GetText("@Run");
            btnRunStop._PressedText = GetText("@Stop");

            btnSingleSnap.Text = GetText("@Single Snap");
            chkBoxImmediateSnap.Text = GetText("@Immediate");

            btnRunStop.ClearLayoutTexts(); // so that the buttons delay sets text properties and the new text fits
        }

        /// <summary>
        /// Returns the first non-whitespace character after the first '[' in the trimmed text, e.g.
        /// "Red [ R ]" gives "R". Without a '[', start is set to the length, so the loop never runs
        /// and "?" is returned, as it is when only whitespace follows the bracket.
        /// </summary>
        private static string ExtractColorLetter(string s)
        {
            s = s.Trim();
            var start = s.IndexOf('[');
            if (start < 0)
            {
                start = s.Length;
            }
            for (int i = start + 1; i < s.Length; i += 1)
            {
                if (!char.IsWhiteSpace(s[i]))
                {
                    return s[i].ToString();
                }
            }
            return "?";

        }

        /// <summary>
        /// Forwards to the string table; any args fill the placeholders in the key's format.
        /// </summary>
        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        /// <summary>
        /// Fills the working intensity, delay and light meter slots from the current part program.
        /// Without dual snap, slot 0 comes from m_sensorIndex. With dual snap, left and right
        /// sensor indices are resolved first, and _dsLightingSwap decides which one fills slot 0.
        /// If an exception is not rethrown by the handler, slot 0 gets fresh default objects and
        /// slot 1 is left as it was.
        /// </summary>
        private void LoadIntensities()
        {
            try
            {
                var partIns = InspectionManager.Instance()._CurrentPartProgram;
                var sensorProgram = partIns._SensorPartProgram[m_sensorIndex];

                if (_IsDualSnap)
                {
                    // the first index will always contain LEFT LIGHTING only
                    // the second index will always contain RIGHT LIGHTING only
                    int nLeftIndex = m_sensorIndex;
                    // In the same-sensor case the right index is the next sensor, and the left
                    // index moves to SharesSensor unless that is -1.
                    int nRightIndex = 0;
                    if (LaneConfiguration.Instance().SensorConfiguration[m_sensorIndex].DualSnapType == DualSnapTypes.DualSnapSameSensor)
                    {
                        nRightIndex = (m_sensorIndex) + 1;

                        if (LaneConfiguration.Instance().SensorConfiguration[m_sensorIndex].CameraLighting.SharesSensor != -1)
                        {
                            nLeftIndex = LaneConfiguration.Instance().SensorConfiguration[m_sensorIndex].CameraLighting.SharesSensor;
                        }
                    }
                    else
                    {
                        // Otherwise the previous sensor is read, so m_sensorIndex must be at least
                        // 1 here. The right index is that sensor's SharesSensor or, when it is -1,
                        // the previous index; e.g. index 2 with SharesSensor -1 gives left 2 and
                        // right 1.
                        nLeftIndex = m_sensorIndex;

                        if (LaneConfiguration.Instance().SensorConfiguration[m_sensorIndex - 1].CameraLighting.SharesSensor != -1)
                        {
                            nRightIndex = LaneConfiguration.Instance().SensorConfiguration[m_sensorIndex - 1].CameraLighting.SharesSensor;
                        }
                        else
                        {
                            nRightIndex = nLeftIndex - 1;
                        }
                    }

                    // Reassigned because the left index can differ from m_sensorIndex when
                    // SharesSensor is set.
                    sensorProgram = partIns._SensorPartProgram[nLeftIndex];
                    // apply lighting
                    m_currentIntensities[0] = (!_dsLightingSwap ? sensorProgram._LightingIntensities : partIns._SensorPartProgram[nRightIndex]._LightingIntensities);
                    m_lightingDelays[0] = (!_dsLightingSwap ? sensorProgram._LightingDelays : partIns._SensorPartProgram[nRightIndex]._LightingDelays);
                    m_lightMeterEnables[0] = (!_dsLightingSwap ? sensorProgram._LightMeterEnables : partIns._SensorPartProgram[nRightIndex]._LightMeterEnables);

                    m_currentIntensities[1] = (!_dsLightingSwap ? partIns._SensorPartProgram[nRightIndex]._LightingIntensities : sensorProgram._LightingIntensities);
                    m_lightingDelays[1] = (!_dsLightingSwap ? partIns._SensorPartProgram[nRightIndex]._LightingDelays : sensorProgram._LightingDelays);
                    m_lightMeterEnables[1] = (!_dsLightingSwap ? partIns._SensorPartProgram[nRightIndex]._LightMeterEnables : sensorProgram._LightMeterEnables);
                }
                else
                {
                    // apply lighting
                    m_currentIntensities[0] = sensorProgram._LightingIntensities;
                    m_lightingDelays[0] = sensorProgram._LightingDelays;
                    m_lightMeterEnables[0] = sensorProgram._LightMeterEnables;
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
                m_currentIntensities[0] = new LightingIntensities();
                m_lightingDelays[0] = new LightingDelays();
                m_lightMeterEnables[0] = new LightMeterEnables();
            }
        }

        /// <summary>
        /// Writes the working slots back using the same index resolution and swap as
        /// LoadIntensities, so each slot returns to the program it was read from. It then persists
        /// both the part and the lane configuration. Failures go to the default handler, which may
        /// rethrow; no fallback values are written.
        /// </summary>
        private void SaveIntensities()
        {
            try
            {
                var partIns = InspectionManager.Instance()._CurrentPartProgram;
                var sensorProgram = partIns._SensorPartProgram[m_sensorIndex];

                if (_IsDualSnap)
                {
                    // the first index will always contain LEFT LIGHTING only
                    // the second index will always contain RIGHT LIGHTING only
                    int nLeftIndex = m_sensorIndex;
                    int nRightIndex = 0;
                    if (LaneConfiguration.Instance().SensorConfiguration[m_sensorIndex].DualSnapType == DualSnapTypes.DualSnapSameSensor)
                    {
                        nRightIndex = (m_sensorIndex) + 1;

                        if (LaneConfiguration.Instance().SensorConfiguration[m_sensorIndex].CameraLighting.SharesSensor != -1)
                        {
                            nLeftIndex = LaneConfiguration.Instance().SensorConfiguration[m_sensorIndex].CameraLighting.SharesSensor;
                        }
                    }
                    else
                    {
                        nLeftIndex = m_sensorIndex;

                        if (LaneConfiguration.Instance().SensorConfiguration[m_sensorIndex - 1].CameraLighting.SharesSensor != -1)
                        {
                            nRightIndex = LaneConfiguration.Instance().SensorConfiguration[m_sensorIndex - 1].CameraLighting.SharesSensor;
                        }
                        else
                        {
                            nRightIndex = nLeftIndex - 1;
                        }
                    }

                    sensorProgram = partIns._SensorPartProgram[nLeftIndex];
                    // apply lighting
                    sensorProgram._LightingIntensities = (!_dsLightingSwap ? m_currentIntensities[0] : m_currentIntensities[1]);
                    sensorProgram._LightingDelays = (!_dsLightingSwap ? m_lightingDelays[0] : m_lightingDelays[1]);
                    sensorProgram._LightMeterEnables = (!_dsLightingSwap ? m_lightMeterEnables[0] : m_lightMeterEnables[1]);
                    // second group set
                    partIns._SensorPartProgram[nRightIndex]._LightingIntensities = (!_dsLightingSwap ? m_currentIntensities[1] : m_currentIntensities[0]);
                    partIns._SensorPartProgram[nRightIndex]._LightingDelays = (!_dsLightingSwap ? m_lightingDelays[1] : m_lightingDelays[0]);
                    partIns._SensorPartProgram[nRightIndex]._LightMeterEnables = (!_dsLightingSwap ? m_lightMeterEnables[1] : m_lightMeterEnables[0]);
                }
                else
                {
                    // apply lighting
                    sensorProgram._LightingIntensities = m_currentIntensities[0];
                    sensorProgram._LightingDelays = m_lightingDelays[0];
                    sensorProgram._LightMeterEnables = m_lightMeterEnables[0];
                }
                // Inside the try, so if saving the part throws, the lane configuration is not
                // saved.
                InspectionManager.Instance().SaveCurrentPart();
                LaneConfiguration.Instance().Save();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }
        #endregion
    }
}
