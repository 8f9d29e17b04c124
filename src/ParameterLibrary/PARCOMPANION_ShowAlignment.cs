/*
 * Describes a boolean parameter shown in the property grid. The static constructor writes its
 * display name, a two-part help text, a show rule and a refresh-on-modify flag into one static map
 * set, then inverts the reference-name map. Instances keep no state, and copying goes through the
 * copy constructor of the same type.
 */
using Misc.Reflection;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;


namespace ParameterLibrary
{
    public class PARCOMPANION_ShowAlignment
        : ParameterLibrary.Companion_SimpleValue<bool>, Misc.Copying.ICopyable< PARCOMPANION_ShowAlignment >
    {
        private const string s_name_INSTANCE = "";
        #region static maps
        /// <summary>
        /// Static map storage for this class. It is populated once in the static constructor.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps
            = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        /// <summary>
        /// Exposes the static maps to base-class code that works through an instance.
        /// </summary>
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }
        #endregion

        public PARCOMPANION_ShowAlignment(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_ShowAlignment(PARCOMPANION_ShowAlignment src)
            : base(src)
        {
        }

        public PARCOMPANION_ShowAlignment()
        {
        }
        /// <summary>
        /// Static constructor -- populate the default maps
        /// </summary>
        static PARCOMPANION_ShowAlignment()
        {
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName(""
                , Str.Show_Alignment.Dflt);
            // The help text joins two messages with a space. The second message takes the Show
            // Graphics name as its argument, so the help names that menu entry through the same
            // localized string used elsewhere.
            s_maps.AddDefaultDescription(""
                , Msg.S(Str.When_enabled_shows_in_the_overlay_the_direction_of_the_orientation_resulting_from_this_inspection_also_.shows_the_previous_orientation_.Dflt)
                    .AddSpace()
                    .AddMsg(Msg.S(Str.You_must_also_enable_R0_in_the_context_menu_of_the_image_.Dflt, Str.Show_Graphics.Dflt))
                );
            s_maps.defaultVisibilityRuleFromName[""] = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;

                // required to ensure that Hide Rules are executed after the property is modified
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            
            // Reverse lookup is copied from the forward map. It must stay after all additions to
            // referenceNameFromPropertyName.
            foreach (var pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }

        }



        PARCOMPANION_ShowAlignment
            Misc.Copying.ICopyable< PARCOMPANION_ShowAlignment >.getCopy()
        {
            return new PARCOMPANION_ShowAlignment(this);
        }
        /// <summary>
        /// Forwards to the typed getCopy so only one method creates the new instance.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<PARCOMPANION_ShowAlignment>)this).getCopy();
        }


    }
}
