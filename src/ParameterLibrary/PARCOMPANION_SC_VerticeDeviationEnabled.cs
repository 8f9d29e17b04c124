/*
 * Describes a single boolean parameter whose static table, built once, holds its reference name,
 * localized default name and description, and show state. It also registers the value as an
 * enabling property of its parent and asks for a visibility refresh whenever the value changes. No
 * base table is taken in. Instances hold no state of their own, and copying goes through the copy
 * constructor.
 */
using System.Collections.Generic;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix.Localization;

namespace ParameterLibrary
{
    public class PARCOMPANION_SC_VerticeDeviationEnabled : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_SC_VerticeDeviationEnabled>
    {
        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Base-class lookups find this type's table through this override.
        /// </summary>
        protected override CompanionBase.Maps _Maps
        {
            get
            {
                return s_maps;
            }
        }

        public PARCOMPANION_SC_VerticeDeviationEnabled(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        public PARCOMPANION_SC_VerticeDeviationEnabled(PARCOMPANION_SC_VerticeDeviationEnabled src)
            : base(src)
        {
        }
        public PARCOMPANION_SC_VerticeDeviationEnabled()
        {
        }
        #region static: constructor

        /// <summary>
        /// Runs once, before first use. The reverse map is filled last so that it covers the
        /// instance key's reference name.
        /// </summary>
        static PARCOMPANION_SC_VerticeDeviationEnabled()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Vertex_Deviation_Check.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Enable_this_to_check_the_deviation_of_the_vertex_locations_between_inspected_and_learned_image_.Dflt);
            DisplayableParameter.ShowStates showState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showState);
            // Records the instance key in the enabling-property set, which sets this companion
            // apart from the plain boolean companions here.
            s_maps.isEnableParentProperty.Add(s_name_INSTANCE);

            // Combined with the enabling flag above, this makes a change of the value re-evaluate
            // what is shown.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
        #endregion
        #region ICopyable<PARCOMPANION_SC_VerticeDeviationEnabled> Members

        PARCOMPANION_SC_VerticeDeviationEnabled ICopyable<PARCOMPANION_SC_VerticeDeviationEnabled>.getCopy()
        {
            return new PARCOMPANION_SC_VerticeDeviationEnabled(this);
        }

        #endregion
        #region ICopyable Members

        /// <summary>
        /// Delegates to the typed copy.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_SC_VerticeDeviationEnabled>)this).getCopy();
        }

        #endregion
    }
}
