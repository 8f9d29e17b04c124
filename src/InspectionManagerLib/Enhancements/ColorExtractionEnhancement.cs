/*
 * Configures a color-extraction enhancement from a color the user picks. Integer RGB maps score
 * the color against 24 hue neighbourhoods plus white and black, and the highest score of at least
 * 10 becomes the extraction technique. A button click opens a color dialog whose preview callback
 * rewrites the technique and re-sends the setup for each color it reports, so the old technique is
 * saved first and put back when no color is taken or the user declines the suggestion.
 * TransmitSetup_ packs enable, technique and gain with the region-extraction flags into a
 * ColorExtractionUpdate for the sensor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using System.Drawing;
using System.Windows.Forms;

using ParameterLibrary;
using ParameterLib;

using GUIElementsLib;

using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;


using TreeDesignHandling;

using Misc.Intellispec;
using Misc.Diagnostics;
using Misc.Copying;
using Misc.Serialization;
using Misc.Enumerations;
using Misc.Editing;
using Misc.Reflection;
using Misc.Attributes;


using SmartPropertyGridExtendedLib;

using Selmerix.Localization;


namespace InspectionManagerLib.Enhancements
{
    /// <summary>
    /// Enable, technique and gain are read in TransmitSetup_; the picker supplies the button wired
    /// up in declareCallbacks and registerCallbacks.
    /// </summary>
    public class ColorExtractionEnhancement : EnhancementsBase, ICopyable<ColorExtractionEnhancement>
    {
        public PAR_ColorExtract_Enable _ColorExtractEnable { get; set; }
        /// <summary>
        /// Shared state of the picking flow: the preview, confirm and restore paths all write its
        /// _ColorExtractTechnique, and TransmitSetup_ reads it.
        /// </summary>
        public PAR_ColorExtract_Technique _ColorExtractTechnique { get; set; }
        public PAR_ColorExtract_Gain _ColorExtractGain { get; set; }
        public PAR_ColorExtract_TechniquePicker _TechniquePicker { get; set; }

        /// <summary>
        /// Parameterless constructor used by NewInstance(); delegates with initialize false and no
        /// camera dimensions.
        /// </summary>
        public ColorExtractionEnhancement()
            : this(initialize: false, cameraDimensions_pix_: null)
        {
        }

        /// <summary>
        /// The base state is copied first, then initCopy fills this level from src;
        /// NewInstance(src) and both getCopy entry points come through here.
        /// </summary>
        public ColorExtractionEnhancement(ColorExtractionEnhancement src)
            : base(src)
        {
            initCopy(src);
        }

        public ColorExtractionEnhancement(bool initialize, Size? cameraDimensions_pix_)
            : base(cameraDimensions_pix_)
        {
            initInstance(initialize);
        }

        /// <summary>
        /// Runs once for the type before first use and hands the type to InspectionBase.initStatic.
        /// </summary>
        static ColorExtractionEnhancement()
        {
            InspectionBase.initStatic(typeof(ColorExtractionEnhancement));
        }

        public override InspectionClassType _InspectionClassType { get { return InspectionClassType.ColorExtractionEnhancement; } }

        /// <summary>
        /// The enhancement may be placed under any region, except that a RegionOfInterest is
        /// excluded as a parent.
        /// </summary>
        public override TreeDesignInfo _TreeDesignInfo
        {
            get
            {
                List<TreeDesignConditionInfo> canMakeChildOf = new List<TreeDesignConditionInfo>();
                TreeDesignConditionInfo.Add_CanMakeChildOf(canMakeChildOf, CanAddInspectionTo.AnyRegion);
                TreeDesignConditionInfo.Add_CanNotMakeChildOf(canMakeChildOf, InspectionClassType.RegionOfInterest);

                return new TreeDesignInfo(canMakeChildOf);
            }
        }

        protected override InspectionBase NewInstance()
        {
            return new ColorExtractionEnhancement();
        }

        protected override InspectionBase NewInstance(bool init, Size? sensorDimensions_pix_)
        {
            return new ColorExtractionEnhancement(init, sensorDimensions_pix_);
        }

        /// <summary>
        /// src must be a ColorExtractionEnhancement; any other InspectionBase makes the cast throw
        /// InvalidCastException.
        /// </summary>
        protected override InspectionBase NewInstance(InspectionBase src)
        {
            return new ColorExtractionEnhancement((ColorExtractionEnhancement)src);
        }

        /// <summary>
        /// The key declared here is the one registerCallbacks attaches the click handler to, so
        /// both must use the same string.
        /// </summary>
        protected override void declareCallbacks()
        {
            Callbacks.declare("TechniquePicker", _TechniquePicker._Button);
        }

        protected override void registerCallbacks()
        {
            Callbacks.reRegister("TechniquePicker", _TechniquePicker._Button, new ButtonProperty.ButtonClickedHandler(Event_TechniquePickerClicked));
        }


        /// <summary>
        /// The whole dialog round trip sits inside one BeginUpdate/EndUpdate pair, and the pairs in
        /// the preview and restore helpers run nested inside it.
        /// </summary>
        private void Event_TechniquePickerClicked(ButtonProperty instance, Control clickedButton, IEditContext editContext)
        {
            InspectionBase.RootEditor.BeginUpdate();
            // Saved before the dialog opens because NotifyColorPicked_preview overwrites the
            // technique while the dialog is shown; this is the value put back when no color is
            // taken.
            ColorExtractTechnique oldCET = _ColorExtractTechnique._ColorExtractTechnique;
            Color colorPicked = Color.Empty;
            // Color.Empty is passed as the starting color, and NotifyColorPicked_preview is passed
            // as the preview callback; the returned color is the final choice.
            Color colorRequested = InspectionBase.RootEditor.ShowColorPickerDialog(colorPicked, NotifyColorPicked_preview);
            bool fDidNotTakeColor = false;
            // An Empty result counts as no color chosen; otherwise the user must also accept the
            // suggested neighbourhood, and ConfirmColor returns false outright when no
            // neighbourhood scores high enough.
            if (colorRequested != Color.Empty)
            {
                if (ConfirmColor(colorRequested))
                {
                    // The scoring is run again on the final color; it is deterministic, so the
                    // stored technique matches what ConfirmColor showed.
                    _ColorExtractTechnique._ColorExtractTechnique = ColorExtractionEnhancement.BestColorExtractTechnique(colorRequested);
                }
                else
                    fDidNotTakeColor = true;
            }
            else
                fDidNotTakeColor = true;

            // Both refusal paths restore the saved technique and re-send the setup, undoing
            // whatever the previews wrote.
            if (fDidNotTakeColor)
            {   // Put back original setting
                RestoreTechnique(oldCET);
            }

            // Reset to unpressed on every path out of the handler.
            _TechniquePicker._Button._IsPressed = false;
           
            InspectionBase.RootEditor.refreshAllStates();
            InspectionBase.RootEditor.EndUpdate();
        }

        
        /// <summary>
        /// Returns the DisplayName of the first EnumItemDisplayNameAttribute found on the enum
        /// member's field, or value.ToString() when the member has none.
        /// </summary>
        public static string GetDescription(Enum value)
        {
            FieldInfo fieldInfo = value.GetType().GetField(value.ToString());
            object[] attribs = fieldInfo.GetCustomAttributes(true);
            foreach (object attrib in attribs)
            {
                if (attrib is EnumItemDisplayNameAttribute)
                {
                    EnumItemDisplayNameAttribute descAttr = (EnumItemDisplayNameAttribute)attrib;
                    return descAttr.DisplayName;
                }
            }

            return value.ToString();
        }

        /// <summary>
        /// Writes the best technique for each previewed color and re-sends the setup so results
        /// refresh while the dialog is open. It asks no confirmation and applies Raw_Disabled too
        /// for weak colors, so the click handler restores the saved value if the pick is abandoned.
        /// </summary>
        private void NotifyColorPicked_preview(Color colorPicked)
        {
            // Update the parameter
            //  each time so the GUI will show the right mapping being used

            ColorExtractTechnique newCET = ColorExtractionEnhancement.BestColorExtractTechnique(colorPicked);
            _ColorExtractTechnique._ColorExtractTechnique = newCET;

            InspectionBase.RootEditor.BeginUpdate();  // to prevent exception caused by iterating while a list is altered (during setup of some inspections).
            TransmitSetup_Edit();     // allow to property Data to update
            InspectionBase.RootEditor.requestReRunInspections();
            InspectionBase.RootEditor.refreshAnyHasChangedState();
            InspectionBase.RootEditor.refreshModifiedAppearance();
            InspectionBase.RootEditor.refreshAllParameters();
            InspectionBase.RootEditor.refreshAllStates();
            InspectionBase.RootEditor.requestReRunInspections();
            InspectionBase.RootEditor.EndUpdate();

        }


        

        /// <summary>
        /// Puts back a technique saved before previewing and runs the same transmit-and-refresh
        /// sequence as the preview path.
        /// </summary>
        private void RestoreTechnique(ColorExtractTechnique oldCET)
        {
            // Reset at the end
            _ColorExtractTechnique._ColorExtractTechnique = oldCET;

            InspectionBase.RootEditor.BeginUpdate();  // to prevent exception caused by iterating while a list is altered (during setup of some inspections).
            TransmitSetup_Edit();     // allow to property Data to update
            InspectionBase.RootEditor.requestReRunInspections();
            InspectionBase.RootEditor.refreshAnyHasChangedState();
            InspectionBase.RootEditor.refreshModifiedAppearance();
            InspectionBase.RootEditor.refreshAllParameters();
            InspectionBase.RootEditor.refreshAllStates();
            InspectionBase.RootEditor.requestReRunInspections();
            InspectionBase.RootEditor.EndUpdate();

        }

        /// <summary>
        /// Makes no change itself; it only reports whether the user accepted the neighbourhood
        /// BestColorExtractTechnique picks for the color.
        /// </summary>
        internal static bool ConfirmColor(Color ColorPicked)
        {
            // Confirm the color
            ColorExtractTechnique newCET = ColorExtractionEnhancement.BestColorExtractTechnique(ColorPicked);

            // Raw_Disabled means no neighbourhood scored 10 or more, so the user is told and false
            // is returned without a question.
            if (newCET != ColorExtractTechnique.Raw_Disabled)
            {
                RecursiveMsgList msgs = new RecursiveMsgList();
                msgs.Add(Msg.S(Str.The_best_neighborhood_for_the_selected_color_is_.ColorExtraction));
                msgs.Add(SpacingMsg.NewLine);
                msgs.Add(SpacingMsg.Spaces(2));
                msgs.Add(newCET.GetDisplayName());
                msgs.Add(SpacingMsg.NewLine);
                msgs.Add(SpacingMsg.NewLine);
                msgs.Add(Msg.S(Str.Do_you_wish_to_use_this_neighborhood_.ColorExtraction)); // "Do you wish to use this neighborhood?");

                DialogResult response = PopupDialogLib.PMessageBox.Show(msgs,                       // "The best neighborhood for the selected color is \r\n",
                                                                        Msg.F(Str.Select_Color_Neighborhood.ColorExtraction),   // "Select Color Neighborhood",
                                                                        MessageBoxButtons.YesNo, 
                                                                        MessageBoxIcon.Question, 
                                                                        MessageBoxDefaultButton.Button1);
                // Only Yes or OK count as acceptance; any other result returns false.
                return response == DialogResult.Yes || response == DialogResult.OK;
            }
            else
            {
                MsgSList msgs = new MsgSList();
                msgs.AddLine(Msg.S(Str.Did_not_find_a_neighborhood_for_the_picked_color_Consider_using_a_raw_color_.ColorExtraction));  //"Did not find a neighborhood for the picked color.  Consider using a raw color.");

                PopupDialogLib.PMessageBox.Show(msgs, 
                                                Msg.F(Str.Color_Neighborhood_Not_Found.ColorExtraction),  //"Color Neighborhood Not Found",       
                                                MessageBoxButtons.OK, 
                                                MessageBoxIcon.Asterisk);
                return false;
            }
        }

        /// <summary>
        /// Applies a color only after confirmation; unlike the button handler, it leaves the
        /// technique untouched when the user declines.
        /// </summary>
        public void NotifyColorPicked(Color ColorPicked)
        {
            #region Display color neighborhood details
            if (ConfirmColor(ColorPicked)) 
            {
                // Recomputed rather than returned by ConfirmColor; the scoring is deterministic,
                // so this is the neighbourhood the user just accepted.
                ColorExtractTechnique newCET = ColorExtractionEnhancement.BestColorExtractTechnique(ColorPicked);

                _ColorExtractTechnique._ColorExtractTechnique = newCET;

                InspectionBase.RootEditor.BeginUpdate();  // to prevent exception caused by iterating while a list is altered (during setup of some inspections).
                TransmitSetup_Edit();     // allow to property Data to update
                InspectionBase.RootEditor.requestReRunInspections();
                InspectionBase.RootEditor.refreshAnyHasChangedState();
                InspectionBase.RootEditor.refreshModifiedAppearance();
                InspectionBase.RootEditor.refreshAllParameters();
                InspectionBase.RootEditor.refreshAllStates();
                InspectionBase.RootEditor.requestReRunInspections();
                InspectionBase.RootEditor.EndUpdate();
            }
            #endregion
        }

        /// <summary>
        /// The value of the ColorEtractionMapping.ERB_NONE parameter
        ///  returned can be used later to disable the technique when the
        ///  inspection system is still being setup.
        /// </summary>
        /// <param name="ColorPicked"></param>
        /// <returns></returns>
        internal static ColorExtractTechnique BestColorExtractTechnique(Color ColorPicked)
        {
            // Stays Raw_Disabled if every score is 0, because best_j starts at 0 and only a larger
            // score replaces it.
            ColorExtractTechnique retVal = ColorExtractTechnique.Raw_Disabled;

            int best_j = 0;
            // Each map returns 0 for colors outside its neighbourhood and larger values the more
            // strongly the color belongs. Example: pure yellow (255,255,0) gives NearYellow 510
            // from SMAP, while Red_Orange, Orange_Yellow, Yellow_Chartreuse and Chartreuse_Green
            // give 255 each, so NearYellow wins.
            foreach (KeyValuePair<ColorExtractTechnique, int> kvp in new Dictionary<ColorExtractTechnique, int>() {
                              { ColorExtractTechnique.Neighborhood_NearRed, ColorExtractionEnhancement.NearRed_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_Red_Orange, ColorExtractionEnhancement.Red_Orange_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_NearOrange, ColorExtractionEnhancement.NearOrange_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_Orange_Yellow, ColorExtractionEnhancement.Orange_Yellow_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_NearYellow, ColorExtractionEnhancement.NearYellow_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_Yellow_Chartreuse, ColorExtractionEnhancement.Yellow_Chartreuse_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_NearChartreuse, ColorExtractionEnhancement.NearChartreuse_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_Chartreuse_Green, ColorExtractionEnhancement.Chartreuse_Green_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_NearGreen, ColorExtractionEnhancement.NearGreen_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_Green_SpringGreen, ColorExtractionEnhancement.Green_SpringGreen_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_NearSpringGreen, ColorExtractionEnhancement.NearSpringGreen_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_SpringGreen_Cyan, ColorExtractionEnhancement.SpringGreen_Cyan_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_NearCyan, ColorExtractionEnhancement.NearCyan_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_Cyan_SkyBlue, ColorExtractionEnhancement.Cyan_SkyBlue_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_NearSkyBlue, ColorExtractionEnhancement.NearSkyBlue_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_SkyBlue_Blue, ColorExtractionEnhancement.SkyBlue_Blue_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_NearBlue, ColorExtractionEnhancement.NearBlue_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_Blue_Indigo, ColorExtractionEnhancement.Blue_Indigo_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_NearIndigo, ColorExtractionEnhancement.NearIndigo_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_Indigo_Magenta, ColorExtractionEnhancement.Indigo_Magenta_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_NearMagenta, ColorExtractionEnhancement.NearMagenta_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_Magenta_Rose, ColorExtractionEnhancement.Magenta_Rose_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_NearRose, ColorExtractionEnhancement.NearRose_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_Rose_Red, ColorExtractionEnhancement.Rose_Red_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_White, ColorExtractionEnhancement.White_Map(ColorPicked) },
                              { ColorExtractTechnique.Neighborhood_Black, ColorExtractionEnhancement.Black_Map(ColorPicked) }
                             })
            {
                // Strictly greater, so on a tie the entry met first in the enumeration keeps the
                // win; pure red (255,0,0), for instance, scores 255 for NearRed, Red_Orange and
                // Rose_Red alike.
                if (kvp.Value > best_j)
                {
                    best_j = kvp.Value;
                    retVal = kvp.Key;
                }

            }

            // Best scores from 1 to 9 count as no match, so weak, near-boundary colors also yield
            // Raw_Disabled, which ConfirmColor reports as no neighbourhood found.
            if (best_j < 10)
            {
                retVal = ColorExtractTechnique.Raw_Disabled;
            }


            return retVal;
        }


        /// <summary>
        /// Besides the base checks, verifies that this instance's Parameter-typed members were
        /// initialized.
        /// </summary>
        protected override void verifyInitialization()
        {
            base.verifyInitialization();
            IntializationCheck.checkFieldsInitialized(this, typeof(Parameter));
        }

        protected override void ensureVerify()
        {
            verifyInitialization();
        }

        public override void handleSerializationState(SerializationHandler.State state)
        {
            base.handleSerializationState(state);
            // Callbacks are set up only at the PreDeserializeComplete stage, after the base has
            // handled the state.
            if (state == SerializationHandler.State.PreDeserializeComplete)
            {
                setupCallbacks();
            }
        }

        // These acquisitions and inspections must be done in a very special order.
        public override RegionExtraction GetRegionExtraction()
        {
            return RegionExtraction.ExtractPixelsNeedingDataChannel;
        }

        /// <summary>
        /// Fills a ColorExtractionUpdate with the id, modifier and ColorExtract type, the base
        /// parameters and this node's enable, technique and gain, then hands a pointer to it to
        /// TransmitSetup_Final; the result is always true.
        /// </summary>
        protected override unsafe bool TransmitSetup_(SensorID sensorID, InspectionMessageModifiers Modifier)
        {
            bool fRetVal = true;

            ColorExtractionUpdate IArb = new ColorExtractionUpdate();

            IArb.BaseData.InspectionID = (int)_UniqueID;
            IArb.BaseData.Modifier = Modifier;
            IArb.BaseData.InspectionType = InspectionTypeDef.ColorExtract;

            IArb.Data.BaseParams = base.GetBaseParams();
            IArb.Data._Enabled = _ColorExtractEnable._ColorExtractEnable;
            IArb.Data._Technique = _ColorExtractTechnique._ColorExtractTechnique;
            IArb.Data._Gain = _ColorExtractGain._Value;

            InspectionManager inspectionManager = InspectionManager.Instance();
            // Starts from the flags the inspection manager computes from _DependsOn and this id.
            IArb.Data.RegionExtractMethod = inspectionManager.GetExtractionsNeededAfter(_DependsOn, _UniqueID);
            // Each Keep...AsChannel0 flag adds the other image source as channel 3: keeping the
            // processed image adds the image data, keeping the image data adds the processed
            // image; with both set, both are added.
            if ((IArb.Data.RegionExtractMethod & RegionExtractions.KeepProcessedImageAsChannel0) == RegionExtractions.KeepProcessedImageAsChannel0)
                IArb.Data.RegionExtractMethod |= RegionExtractions.AddImageDataAsChannel3;
            if ((IArb.Data.RegionExtractMethod & RegionExtractions.KeepImageDataAsChannel0) == RegionExtractions.KeepImageDataAsChannel0)
                IArb.Data.RegionExtractMethod |= RegionExtractions.AddProcessedImageAsChannel3;

            // Can only be 0 when the manager returned 0, since the additions above happen only
            // when a flag is already set; the image data is then added as channel 3 by default.
            if (IArb.Data.RegionExtractMethod == 0)
                IArb.Data.RegionExtractMethod = RegionExtractions.AddImageDataAsChannel3;   // Image is in TRANSMIT DATA SPACE (configurable).  Changed for 12.60

            // &IArb points at this local, so the pointer is only valid while TransmitSetup_Final
            // runs.
            TransmitSetup_Final(sensorID, Modifier, new IntPtr(&IArb), IArb.GetType());

            return fRetVal;
        }
        // This function creates a copy of itself.
        ColorExtractionEnhancement ICopyable<ColorExtractionEnhancement>.getCopy()
        {
            // Goes through the copy constructor, so the copy gets the base state and initCopy.
            return new ColorExtractionEnhancement(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<ColorExtractionEnhancement>)this).getCopy();
        }




        // Same as swtich statement
        private static int GetColorByIndex(Color RGB, int ColorIndex)
        {
            int retVal = 0;
            // 0, 1 and 2 select R, G and B; any other index falls back to R.
            switch (ColorIndex)
            {
                case 0:
                    retVal = RGB.R;
                    break;
                case 1:
                    retVal = RGB.G;
                    break;
                case 2:
                    retVal = RGB.B;
                    break;
                default:
                    retVal = RGB.R;
                    break;
            }
            return retVal;
        }
        // Same as colormap.cpp static int PMAP(BYTE *RGB, int a, int b, int c)
        //
        // Color is within 60 degrees of the 0th color.
        // And, without the SMAP (second maximum content), color is within 30 degrees of the 0th color.
        private static int PMAP(Color RGB, int a, int b, int c)
        {
            // a is the channel being scored, b and c the other two.
            int k = GetColorByIndex(RGB, a);
            int m = GetColorByIndex(RGB, b);
            int n = GetColorByIndex(RGB, c);
            int redness = k;
            int max = 0;
            int min = 0;
            if (m > n)
            {
                max = m;
                min = n;
            }
            else
            {
                max = n;
                min = m;
            }
            // Zero unless the a channel is at least the larger of b and c.
            if (redness < max)
                return 0;
            redness -= min;
            max -= min;
            // With the smallest channel subtracted, score = 2*a' - 4*max', capped at a'. Example
            // (200,40,0), a=R: a'=200, max'=40, 400-160=240, capped to 200; (255,128,0) gives
            // 510-512, so 0.
            int retval = (redness << 1) - (max << 2);
            if (redness < retval)
                retval = redness;
            if (retval <= 0)
                return 0;
            return retval;
        }
        // Same as PreRedOrange_Map(BYTE *RGB)      -> int PTMAP(BYTE *RGB, int a, int b, int c)
        //
        // This is a relatively saturated color.
        private static int PTMAP(Color RGB, int a, int b, int c)
        {
            int k = GetColorByIndex(RGB, a);
            int m = GetColorByIndex(RGB, b);
            int n = GetColorByIndex(RGB, c);
            int redness = k;
            int max = 0;
            int min = 0;
            int retval = 0;
            // When b exceeds c the score is 3*a' - 4*b' but never below a', so any color with a >=
            // b > c scores at least a minus c; when c >= b it is (a-b) - 4*(c-b).
            if (m > n)
            {             // M > N
                max = m;
                if (redness < max)
                    return 0;
                min = n;
                redness -= min;    // (Min) matrix;
                max -= min;
                // Example (255,128,0): a'=255, b'=128, 765-512=253, raised to 255.
                retval = redness + (redness << 1) - (max << 2);  // Third max == (Max << 1);   (K > (M) == e*N)  and  (K==M) > N
                if (retval < redness)
                    retval = redness;  // (K==M) is sufficient
            }
            else
            {             // N > M
                max = n;
                if (redness < max)
                    return 0;
                min = m;
                redness -= min;    // (Min) matrix;
                max -= min;
                retval = redness - (max << 2);  // Third max == (Max << 1);   (K > (M) == e*N)  and  (K==M) > N
            }
            if (retval <= 0)
                return 0;
            return retval;
        }
        // Same as TMAP(BYTE *RGB, int a, int b, int c)
        //
        // Unsaturated color not covered by SMAP.
        // Also, the colors are not within 30 degrees of the primary/secondary saturated color.
        private static int TMAP(Color RGB, int a, int b, int c)
        {
            int K = GetColorByIndex(RGB, a);
            int M = GetColorByIndex(RGB, b);
            int N = GetColorByIndex(RGB, c);
            int redness = K;
            int greenness = M;
            int blueness = N;
            int retval = 0;
            // Nonzero only when a > b > c strictly. With a'=a-c and b'=b-c, the score is 4*b' when
            // a' >= 4*b', otherwise 4*a' - 4*b' capped at a'. Example (200,40,0): 160 <= 200, so
            // 160; (255,128,0): 1020-512=508, capped to 255.
            if (redness > greenness && greenness > blueness)
            {
                redness -= blueness;
                greenness -= blueness;
                retval = greenness << 2;
                if (redness < retval)
                {
                    retval = (redness << 2) - retval;
                    if (redness < retval)
                        retval = redness;
                }
            }
            if (retval <= 0)
                return 0;
            return retval;
        }
        // Same as TSMAP(BYTE *RGB, int a, int b, int c)
        //
        // Unsaturated color, sharing the secondary saturated color.
        private static int TSMAP(Color RGB, int a, int b, int c)
        {
            int K = GetColorByIndex(RGB, a);
            int M = GetColorByIndex(RGB, b);
            int N = GetColorByIndex(RGB, c);
            int max = 0;
            int min = 0;
            int blueness = N;
            int retval = 0;
            // c must not exceed the smaller of a and b. With c subtracted, a > b gives 4*b' - a'
            // and otherwise 4*a' - 3*b', both capped at the larger reduced channel. Example
            // (255,64,0): 256-255=1; (255,128,0): 512-255=257, capped to 255.
            if (K > M)
            {
                min = M;
                if (blueness > min)
                    return 0;
                max = K;
                max -= blueness;
                min -= blueness;
                retval = (min << 2) - max;
                if (max < retval)
                    retval = max;
            }
            else
            {
                min = K;
                if (blueness > min)
                    return 0;
                max = M;
                max -= blueness;
                min -= blueness;
                retval = (min << 2) - max - (max << 1);
                if (max < retval)
                    retval = max;
            }
            if (retval <= 0)
                return 0;
            return retval;
        }
        // Same as colormap.cpp -> static int SMAP(BYTE *RGB, int a, int b, int c)
        //
        // This is the compliment of PMAP: the color is within 30 degrees of the 
        // minority (second most content) condidition.  
        private static int SMAP(Color RGB, int a, int b, int c)
        {
            int k = GetColorByIndex(RGB, a);
            int m = GetColorByIndex(RGB, b);
            int n = GetColorByIndex(RGB, c);
            int max = 0; // (Max) must be >= (Min) to meet first input assumption.
            int min = 0; // (Min) must be <= (Max) to meet first input assumption.
            if (k > m)
            {
                max = k;
                min = m;
            }
            else
            {
                max = m;
                min = k;
            }
            // Zero unless c is at most the smaller of a and b.
            if (n > min)
                return 0;    // N is the minority
            int t = max - min;
            max -= n;
            // Score = 2*(larger - c) - 4*(larger - smaller). Example (255,200,0): 510-220=290;
            // pure yellow (255,255,0) gives 510, double what PTMAP and TSMAP can reach.
            int retval = (max << 1) - (t << 2);  // Third max == (Max << 1);   (K > (M-t) == e*N)
            if (retval <= 0)
                return 0;
            return retval;
        }
        //------------------ RAW MAPS
        // Same as rawPMAP(BYTE *RGB, int a)      // XRGB is pixel in A8R8G8B8 ordering of bytes
        // Just take whatever color is indicated.
        private static int rawPMAP(Color RGB, int a)
        {
            return GetColorByIndex(RGB, a);
        }
        // Same as rawSMAP(BYTE *RGB, int a, int b)   
        // Take the mean of the two colors.
        private static int rawSMAP(Color RGB, int a, int b)
        {
            int valA = GetColorByIndex(RGB, a);
            int valB = GetColorByIndex(RGB, b);
            // Mean of the two channels rounded half up: 3 and 4 give 4.
            return (valA + valB + 1) / 2;
        }

        /// <summary>
        /// The named maps repeat the cycle PMAP, PTMAP, TMAP, TSMAP, SMAP, TSMAP, TMAP, PTMAP every
        /// eight neighbourhoods, with the channel order (0=R, 1=G, 2=B) rotated toward the next
        /// primary.
        /// </summary>
        private static int NearRed_Map(Color RGB)
        {
            return PMAP(RGB, 0, 1, 2);
        }
        private static int Red_Orange_Map(Color RGB)
        {
            return PTMAP(RGB, 0, 1, 2);
        }
        private static int NearOrange_Map(Color RGB)
        {
            return TMAP(RGB, 0, 1, 2);
        }
        private static int Orange_Yellow_Map(Color RGB)
        {
            return TSMAP(RGB, 0, 1, 2);
        }
        private static int NearYellow_Map(Color RGB)
        {
            return SMAP(RGB, 0, 1, 2);
        }
        private static int Yellow_Chartreuse_Map(Color RGB)
        {
            return TSMAP(RGB, 1, 0, 2);
        }
        private static int NearChartreuse_Map(Color RGB)
        {
            return TMAP(RGB, 1, 0, 2);
        }
        private static int Chartreuse_Green_Map(Color RGB)
        {
            return PTMAP(RGB, 1, 0, 2);
        }
        private static int NearGreen_Map(Color RGB)
        {
            return PMAP(RGB, 1, 0, 2);
        }
        private static int Green_SpringGreen_Map(Color RGB)
        {
            return PTMAP(RGB, 1, 2, 0);
        }
        private static int NearSpringGreen_Map(Color RGB)
        {
            return TMAP(RGB, 1, 2, 0);
        }
        private static int SpringGreen_Cyan_Map(Color RGB)
        {
            return TSMAP(RGB, 1, 2, 0);
        }
        private static int NearCyan_Map(Color RGB)
        {
            return SMAP(RGB, 1, 2, 0);
        }
        private static int Cyan_SkyBlue_Map(Color RGB)
        {
            return TSMAP(RGB, 2, 1, 0);
        }
        private static int NearSkyBlue_Map(Color RGB)
        {
            return TMAP(RGB, 2, 1, 0);
        }
        private static int SkyBlue_Blue_Map(Color RGB)
        {
            return PTMAP(RGB, 2, 1, 0);
        }
        private static int NearBlue_Map(Color RGB)
        {
            return PMAP(RGB, 2, 1, 0);
        }
        private static int Blue_Indigo_Map(Color RGB)
        {
            return PTMAP(RGB, 2, 0, 1);
        }
        private static int NearIndigo_Map(Color RGB)
        {
            return TMAP(RGB, 2, 0, 1);
        }
        private static int Indigo_Magenta_Map(Color RGB)
        {
            return TSMAP(RGB, 2, 0, 1);
        }
        private static int NearMagenta_Map(Color RGB)
        {
            return SMAP(RGB, 2, 0, 1);
        }
        private static int Magenta_Rose_Map(Color RGB)
        {
            return TSMAP(RGB, 0, 2, 1);
        }
        private static int NearRose_Map(Color RGB)
        {
            return TMAP(RGB, 0, 2, 1);
        }
        private static int Rose_Red_Map(Color RGB)
        {
            return PTMAP(RGB, 0, 2, 1);
        }
        /// <summary>
        /// Score = 4*min - 3*max over the channels, floored at 0, so it is nonzero only when the
        /// smallest channel exceeds three quarters of the largest. Example (200,200,160):
        /// 640-600=40; grey (128,128,128) gives 128.
        /// </summary>
        private static int White_Map(Color RGB)
        {
            int blueness = Math.Min(RGB.R, Math.Min(RGB.G, RGB.B));
            int max = Math.Max(RGB.R, Math.Max(RGB.G, RGB.B));
            int retVal = (blueness << 2) - (max * 3);
            if (retVal < 0)
                retVal = 0;
            return retVal;
        }
        /// <summary>
        /// Same formula on inverted channels, scoring dark greys: (20,20,40) inverts to
        /// (235,235,215), giving 860-705=155.
        /// </summary>
        private static int Black_Map(Color RGB)
        {
            int blueness = Math.Min(255 - RGB.R, Math.Min(255 - RGB.G, 255 - RGB.B));
            int max = Math.Max(255 - RGB.R, Math.Max(255 - RGB.G, 255 - RGB.B));
            int retVal = (blueness << 2) - (max * 3);
            if (retVal < 0)
                retVal = 0;
            return retVal;
        }

        /// <summary>
        /// Raw maps read the channel itself, here red, without comparing it to the other channels.
        /// </summary>
        private static int RawRed_Map(Color RGB)
        {
            return rawPMAP(RGB, 0);
        }
        private static int RawYellow_Map(Color RGB)
        {
            return rawSMAP(RGB, 0, 1);
        }
        private static int RawGreen_Map(Color RGB)
        {
            return rawPMAP(RGB, 1);
        }
        private static int RawCyan_Map(Color RGB)
        {
            return rawSMAP(RGB, 1, 2);
        }
        private static int RawBluw_Map(Color RGB)
        {
            return rawPMAP(RGB, 2);
        }
        private static int RawMagenta_Map(Color RGB)
        {
            return rawSMAP(RGB, 0, 2);
        }
    }
}
