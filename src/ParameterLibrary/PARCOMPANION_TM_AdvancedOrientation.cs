/*
 * Describes one boolean parameter for a property grid. A static map set, built once in the static
 * constructor, holds its reference name, default display name, description, visibility rule and
 * refresh flag. The _Maps override hands that shared set to the base, so every instance reads the
 * same entries. The untyped getCopy_ forwards to the typed getCopy.
 */
using System.Collections.Generic;

using Misc.Copying;
using Misc.Reflection;
using Misc.PropertyDescriptionCompanion;
using Misc.Attributes;

using PSerialization.Attributes;
using PSerialization;

using SmartPropertyGridExtendedLib.Attributes;

using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Companion for the boolean that switches the technique used to compute orientation.
    /// </summary>
    public class PARCOMPANION_TM_AdvancedOrientation : Companion_SimpleValue<bool>,
        ICopyable<PARCOMPANION_TM_AdvancedOrientation>
    {
        /// <summary>
        /// The single key under which every map entry below is stored.
        /// </summary>
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Shared by all instances; being readonly, it is assigned only in the static constructor.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        public PARCOMPANION_TM_AdvancedOrientation(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_TM_AdvancedOrientation(PARCOMPANION_TM_AdvancedOrientation src)
            : base(src) { }

        public PARCOMPANION_TM_AdvancedOrientation() { }

        /// <summary>
        /// The reverse map is built last from all forward entries.
        /// </summary>
        static PARCOMPANION_TM_AdvancedOrientation()
        {
            s_maps = new CompanionBase.Maps();

            // "INSTANCE" is the reference name that the reverse map built below resolves back to
            // this key.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Advanced Orientation");
            s_maps.AddDefaultDescription(s_name_INSTANCE, "`Enable this parameter to change the technique used to compute the orientation.");

            DisplayableParameter.ShowStates s = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s);

            // Toggling this triggers a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Dictionary.Add throws on a duplicate key, so each reference name must be unique.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        #region ICopyable<PARCOMPANION_TM_AdvancedOrientation>

        /// <summary>
        /// Copying goes through the copy constructor.
        /// </summary>
        PARCOMPANION_TM_AdvancedOrientation ICopyable<PARCOMPANION_TM_AdvancedOrientation>.getCopy()
        {
            return new PARCOMPANION_TM_AdvancedOrientation(this);
        }

        #endregion

        #region ICopyable

        object ICopyable.getCopy_()
        {
            // The cast is needed to reach the explicit implementation, which cannot be called
            // through the class type.
            return ((ICopyable<PARCOMPANION_TM_AdvancedOrientation>)this).getCopy();
        }

        #endregion
    }
}
