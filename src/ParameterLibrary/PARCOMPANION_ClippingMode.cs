/*
 * Describes the ClippingModes enum parameter for display and ties that enum to this companion
 * through Provider. The static constructor records the described type and registers it. It then
 * fills the shared maps with the instance's reference name, localized display name and
 * description, visibility rule, refresh flags and the enum's default entries. Last, it builds the
 * reverse name lookup. Because this is a static constructor, the registration happens once, and
 * only when the class is first used.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;   // UITypeEditor
using Misc;
using Misc.Attributes;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix.Localization;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
    public class PARCOMPANION_ClippingMode : ParameterCompanionBase,
                                             ICopyable<PARCOMPANION_ClippingMode>
    {
        #region Properties Localizable (Crtp derivitives should hide)
        private const string           s_name_INSTANCE = "";
        protected static readonly Maps s_maps          = new Maps();
        protected override Maps        _Maps
        {
            get { return s_maps; }
        }

        /// <summary>
        /// Set once in the static constructor, so every instance returns the same type from
        /// DescribesType.
        /// </summary>
        private static readonly Type s_describesType;
        public override Type DescribesType
        {
            get { return s_describesType; }
        }

        #endregion // Properties Localizable



        #region Construction (Crtp derivitives need this)

        public PARCOMPANION_ClippingMode(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_ClippingMode(PARCOMPANION_ClippingMode src) : base(src) { }
        public PARCOMPANION_ClippingMode() : base() { }

        static PARCOMPANION_ClippingMode()
        {
            s_describesType = typeof(ClippingModes);
            // Maps ClippingModes to this companion type, so code that starts from the enum type
            // can find the class that describes it.
            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_ClippingMode));
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE,
                Str.Clipping_Mode.ClippingEnhancement);
            s_maps.AddDefaultDescription(s_name_INSTANCE,
                Str.Which_form_of_clipping_would_you_like_to_use_.Dflt);


            DisplayableParameter.ShowStates dvr = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, dvr);
            // A change to the value flags the instance to refresh its visibility, display name and
            // description.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
            s_maps.requiresDisplayNameRefreshOnModified.Add(s_name_INSTANCE);
            s_maps.requiresDescriptionRefreshOnModified.Add(s_name_INSTANCE);

            // For Simple Value parameters, this is all that is needed
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(ClippingModes));

            // Handle reverse lookups
            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                // Builds the inverse of referenceNameFromPropertyName, after all forward entries
                // are in place.
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
        #endregion // Construction



        #region ICopyable Explicit
        PARCOMPANION_ClippingMode ICopyable<PARCOMPANION_ClippingMode>.getCopy()
        {
            return new PARCOMPANION_ClippingMode(this);
        }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_ClippingMode>)this).getCopy(); }
        #endregion // ICopyable Explicit

    }
}
