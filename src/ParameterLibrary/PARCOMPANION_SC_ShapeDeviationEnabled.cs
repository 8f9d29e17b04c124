/*
 * Describes a boolean parameter through Companion_SimpleValue<bool>. A static constructor fills
 * the shared maps once with a name, description, visibility rule, refresh-on-modify flag and an
 * entry in isEnableParentProperty. It then builds the reverse reference-name lookup. Unlike the
 * two sample companions, this class does not register itself with Provider.
 */
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;


namespace ParameterLibrary
{
    public class PARCOMPANION_SC_ShapeDeviationEnabled
        : ParameterLibrary.Companion_SimpleValue<bool>, Misc.Copying.ICopyable< PARCOMPANION_SC_ShapeDeviationEnabled >
    {

        private const string s_name_INSTANCE = "";
        /// <summary>
        /// Shared by all instances and written only during static construction.
        /// </summary>
        protected static readonly Maps s_maps
            = new Maps();
        protected override Maps _Maps
        {
            get { return s_maps; }
        }

        public PARCOMPANION_SC_ShapeDeviationEnabled(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        /// <summary>
        /// The copy constructor takes this exact type. getCopy below relies on it.
        /// </summary>
        public PARCOMPANION_SC_ShapeDeviationEnabled(PARCOMPANION_SC_ShapeDeviationEnabled src)
            : base(src)
        {
        }

        public PARCOMPANION_SC_ShapeDeviationEnabled()
        {
        }


        static PARCOMPANION_SC_ShapeDeviationEnabled()
        {
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName(""
                , Str.Check_Cross_Section_Deviation.Dflt);
            s_maps.AddDefaultDescription(""
                , Str.Do_you_want_to_check_the_distances_between_the_two_sides_for_excessive_variation_.Dflt);
            s_maps.defaultVisibilityRuleFromName[""] = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            // Among the companions here, this is the only one that adds its key to
            // isEnableParentProperty.
            s_maps.isEnableParentProperty.Add("");
                // required to ensure that Hide Rules are executed after the property is modified
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            
            // Must follow every forward entry, since the reverse map is a one-time copy.
            foreach (var pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }

        }



        PARCOMPANION_SC_ShapeDeviationEnabled
            Misc.Copying.ICopyable< PARCOMPANION_SC_ShapeDeviationEnabled >.getCopy()
        {
            return new PARCOMPANION_SC_ShapeDeviationEnabled(this);
        }
        /// <summary>
        /// The untyped copy forwards to the typed copy.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<PARCOMPANION_SC_ShapeDeviationEnabled>)this).getCopy();
        }


    }
}
