/*
 * Describes a boolean center-of-mass option that switches a total-mass check, for display in the
 * property UI. Its static Maps holds the localized name and description, a show-parameter rule,
 * and two flags: the option acts as the enable parent, and changing it asks for a visibility
 * refresh. It merges no base maps, and builds the reverse name lookup from its one reference name.
 */
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Selmerix.Localization;
using Misc;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Serialization;
using static Misc.Text.Message;
using Misc.Text;

using Logging;
using Selmerix.Localization;
using static RemoteClassLib.InspectionUpdateCommands;
using ParameterLib;

namespace ParameterLibrary
{
    public class PARCOMPANION_CenterOfMass_MassCheck : Companion_SimpleValue<bool>, Misc.Copying.ICopyable<PARCOMPANION_CenterOfMass_MassCheck>
    {
        private const string s_name_INSTANCE = "";
        /// <summary>
        /// Shared by all instances through the _Maps override.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_CenterOfMass_MassCheck(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_CenterOfMass_MassCheck(PARCOMPANION_CenterOfMass_MassCheck src) : base(src) { }
        public PARCOMPANION_CenterOfMass_MassCheck() { }

        static PARCOMPANION_CenterOfMass_MassCheck()
        {
            s_maps = new Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Check_Total_Mass.CenterOfMass);
            s_maps.AddDefaultDescription("", Str.Check_to_see_if_the_total_mass_sum_of_pixel_gray_shades_of_the_features_fit_the_expected_mass_.CenterOfMass);
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.ShowParameter);
            // Marks this value as the property whose state enables its related parameters.
            s_maps.isEnableParentProperty.Add("");
            // A change to this value triggers a visibility refresh, so dependent parameters can
            // show or hide.
            s_maps.requiresVisibilityRefreshOnModified.Add("");

            // Built last so that every reference name added above gets a reverse entry.
            foreach (var item in s_maps.referenceNameFromPropertyName) s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
        }

        /// <summary>
        /// Copies go through the copy constructor, which hands src to the base.
        /// </summary>
        PARCOMPANION_CenterOfMass_MassCheck Misc.Copying.ICopyable<PARCOMPANION_CenterOfMass_MassCheck>.getCopy() { return new PARCOMPANION_CenterOfMass_MassCheck(this); }

        object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_CenterOfMass_MassCheck>)this).getCopy(); }
    }
}
