/*
 * Supplies the static display metadata for a bounding-rectangle parameter: its display name, a
 * two-part description, visibility rules and reference-name maps, all layered on top of
 * RectangleROI2_Companion's maps. The static constructor fills one shared Maps object once, and
 * every instance reads it through _Maps. The copy methods only clone through the copy constructor.
 */
using System.Collections.Generic;

using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using ParameterLib;

using Misc.Copying;

namespace ParameterLibrary {
    public class PARCOMPANION_BoundingRect : RectangleROI2_Companion, ICopyable<PARCOMPANION_BoundingRect> {

        const string s_name_INSTANCE = "";

        /// <summary>
        /// Built once in the static constructor and shared by all instances through _Maps.
        /// </summary>
        static protected readonly CompanionBase.Maps s_maps;  // Static constructor at end of file.

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_BoundingRect(Misc.Reflection.PropertyItem prop, bool isRoot)
          : base(prop, isRoot) {
        }

        // For copying. //////////////////////////
        public PARCOMPANION_BoundingRect(PARCOMPANION_BoundingRect src)
          : base(src) {
        }

        // For serialization. //////////////////////
        public PARCOMPANION_BoundingRect() {
        }
        ///////////////////////////////////////////

        static PARCOMPANION_BoundingRect() {
          s_maps = new CompanionBase.Maps();

          // The empty property name stands for the parameter itself and is exposed under the
          // reference name "INSTANCE".
          s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
          s_maps.AddDefaultDisplayName("", Str.Bounding_Rectangle);
          {
            const string instance = "";
            var description = new MsgSList();
            description.Add(Msg.S(Str.Enable_R0_to_show_the_rectangle_, Str.Show_Hough_Graphics.Dflt));
            // The first entry is a template filled with the default text of a second localized
            // string, while the second entry is plain text.
            description.Add(Msg.S(Str.The_center_can_be_located_only_within_the_bounds_of_the_bounding_rectangle_Increasing_the_rectangle_reduces_
                                    .inspection_speed_));
            s_maps.AddDefaultDescription(instance, description);
          }

          const ParameterLib.DisplayableParameter.ShowStates showState = DisplayableParameter.ShowStates.ShowParameter;
          s_maps.defaultVisibilityRuleFromName.Add("", showState);

          // Hides the corner coordinates named by these inherited constants from display.
          s_maps.neverShow.Add(s_name_CornerX);
          s_maps.neverShow.Add(s_name_CornerY);
          s_maps.requiresVisibilityRefreshOnModified.Add("");

          // Merges the base companion's maps only after this class's own entries are in place.
          s_maps.AddFromBase(RectangleROI2_Companion.s_maps);

          // Runs last so the reverse map covers every reference name added above, including any
          // added by AddFromBase. Reference names must be distinct because each one becomes a key.
          foreach (KeyValuePair<string, string> item in s_maps.referenceNameFromPropertyName) {
            s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
          }

        }

        #region ICopyable Members

        PARCOMPANION_BoundingRect ICopyable<PARCOMPANION_BoundingRect>.getCopy() {
          return new PARCOMPANION_BoundingRect(this);
        }

        object ICopyable.getCopy_() {
          // Routes the non-generic copy through the generic one, so both paths end in the copy
          // constructor.
          return ((ICopyable<PARCOMPANION_BoundingRect>)this).getCopy();
        }

        #endregion ////////////////////////////////////
    }
}
