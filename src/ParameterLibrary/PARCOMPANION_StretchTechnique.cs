/*
 * Describes the StretchTechnique parameter. The static constructor registers the type with the
 * shared Provider and fills this class's own map with a display name, description, visibility
 * rule, a visibility-refresh entry and defaults from AddEnumDefaults for StretchTechnique.
 * Instances add no state of their own, so every lookup reaches the same static map through _Maps
 * and every instance reports the same labels. Copies come from the copy constructor.
 */
using Misc;
using Misc.PropertyDescriptionCompanion;


namespace ParameterLibrary
{
    using Misc.Reflection;
    using ParameterLib;
    using static RemoteClassLib.InspectionUpdateCommands;
    using System.Collections.Generic;
    using System;
    using Selmerix.Localization;
    using PdBase = Misc.PropertyDescriptionCompanion.CompanionBase;
   
    [CompanionInfo(typeof(StretchTechnique), true)]
    public class PARCOMPANION_StretchTechnique : ParameterCompanionBase,  Misc.Copying.ICopyable<PARCOMPANION_StretchTechnique>, Misc.Copying.ICopyable
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// This hides the inherited map, so the entries below belong to this class alone.
        /// </summary>
        protected static readonly new PdBase.Maps s_maps = new PdBase.Maps();
        protected override PdBase.Maps _Maps { get {  return s_maps; } }

        private static readonly System.Type s_describesType = typeof(StretchTechnique);
        public override System.Type DescribesType { get { return s_describesType; } }

        static PARCOMPANION_StretchTechnique()
        {
            // This runs once, before the class is first used, so registration comes before any
            // instance.
            Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_StretchTechnique));

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName("", Str.Stretch_Technique.StretchGrayshades);
            s_maps.AddDefaultDescription("", Str.Determines_how_you_set_the_grayshade_limits_.Dflt);
            DisplayableParameter.ShowStates defaultVisibility;
            defaultVisibility = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", defaultVisibility);
            s_maps.requiresVisibilityRefreshOnModified.Add("");

            s_maps.AddEnumDefaults("", typeof(StretchTechnique));

            // add the renamed ones.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                // The inverse lookup is built after every rename has been added, so none are
                // missed.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        public PARCOMPANION_StretchTechnique(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_StretchTechnique(PARCOMPANION_StretchTechnique src) : base(src) { }
        public PARCOMPANION_StretchTechnique() : base() { }

        PARCOMPANION_StretchTechnique Misc.Copying.ICopyable<PARCOMPANION_StretchTechnique>.getCopy()
        {
            return new PARCOMPANION_StretchTechnique(this);
        }
        object Misc.Copying.ICopyable.getCopy_()
        {
            // The non-generic copy goes through the typed copy constructor.
            return ((Misc.Copying.ICopyable<PARCOMPANION_StretchTechnique>)this).getCopy();
        }

    }
}
