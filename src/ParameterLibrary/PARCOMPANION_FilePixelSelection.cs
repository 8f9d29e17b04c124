/*
 * Supplies editor metadata for five feature and registration settings: two enum settings,
 * FReg_CenterSelection and FeaturePixelSelection, and three bool display options that show pixels,
 * clusters and cluster centers. Each class keeps its own static Maps, filled once in its static
 * constructor. That map holds a single INSTANCE entry with display name, description, visibility
 * rule and a visibility refresh on modify, and ends with the reverse name lookup. The two enum
 * companions also register with Provider as describers of their enum and add enum member defaults;
 * the bool companions derive from Companion_SimpleValue<bool> and do neither. Copies go through
 * each class's copy constructor.
 */
using System;
using System.Collections.Generic;
using Misc;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Misc.Copying;
using static RemoteClassLib.InspectionUpdateCommands;
using Selmerix.Localization;

namespace ParameterLibrary
{
    /// <summary>
    /// Companion for the FReg_CenterSelection enum; registers itself as the describer of that type.
    /// </summary>
    public class PARCOMPANION_FReg_CenterSelection : ParameterCompanionBase, ICopyable<PARCOMPANION_FReg_CenterSelection>
    {
        #region Setup
        /// <summary>
        /// Key for the single entry that stands for the whole value; all the map calls in the
        /// static constructor use this constant.
        /// </summary>
        private const string s_name_INSTANCE = "";
        /// <summary>
        /// Shared by every instance of this class and assigned only in the static constructor; each
        /// companion class here declares its own s_maps, so their entries do not mix.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }
        /// <summary>
        /// Set once in the static constructor; the DescribesType override below returns it.
        /// </summary>
        private static readonly Type s_describesType;
        public override Type DescribesType { get { return s_describesType; } }

        /// <summary>
        /// This class adds no per-instance state, so all three constructors only forward to the
        /// base.
        /// </summary>
        public PARCOMPANION_FReg_CenterSelection(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }
        public PARCOMPANION_FReg_CenterSelection(PARCOMPANION_FReg_CenterSelection src)
            : base(src)
        { }
        public PARCOMPANION_FReg_CenterSelection()
        { }

        /// <summary>
        /// Runs once, before the first use of the type; if any Add here throws, the type fails to
        /// initialize and cannot be used.
        /// </summary>
        static PARCOMPANION_FReg_CenterSelection()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            // s_describesType must be set before registration so DescribesType and the provider
            // refer to the same type.
            s_describesType = typeof(FReg_CenterSelection);
            // Links the value type to this companion class in the provider, so a property of that
            // type can find its companion.
            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_FReg_CenterSelection));

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Center_Detection.Dflt);
            // Uses the FeatureCenterDetection member of this string entry rather than the Dflt
            // member used by the display name.
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Specifies_how_the_registration_center_is_determined_from_the_pixels_that_meet_various_conditions_.FeatureCenterDetection);              
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // A new center-selection choice can change which other settings are visible, so the
            // editor refreshes visibility after each edit.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
            // Supplies default names for the enum members of FReg_CenterSelection.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(FReg_CenterSelection));
              
            // Maps INSTANCE back to the key so lookups work from either side; it stays last so it
            // sees every reference name added above.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }


        #endregion // Setup

        /// <summary>
        /// Explicit implementation: reachable only through an ICopyable reference, and returns a
        /// new instance built by the copy constructor from this one.
        /// </summary>
        PARCOMPANION_FReg_CenterSelection ICopyable<PARCOMPANION_FReg_CenterSelection>.getCopy()
        { return new PARCOMPANION_FReg_CenterSelection(this); }

        /// <summary>
        /// The untyped copy casts to the typed interface and delegates, so both copy paths give the
        /// same result.
        /// </summary>
        object ICopyable.getCopy_()
        { return ((ICopyable<PARCOMPANION_FReg_CenterSelection>)this).getCopy(); }
    }

    /// <summary>
    /// Companion for the FeaturePixelSelection enum, set up the same way as the center-selection
    /// companion.
    /// </summary>
    public class PARCOMPANION_FeaturePixelSelection : ParameterCompanionBase, ICopyable<PARCOMPANION_FeaturePixelSelection>
    {
        #region Setup
        private const string s_name_INSTANCE = "";
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }
        /// <summary>
        /// Holds typeof(FeaturePixelSelection), which is also the key registered with Provider in
        /// the static constructor.
        /// </summary>
        private static readonly Type s_describesType;
        public override Type DescribesType { get { return s_describesType; } }

        public PARCOMPANION_FeaturePixelSelection(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }
        public PARCOMPANION_FeaturePixelSelection(PARCOMPANION_FeaturePixelSelection src)
            : base(src)
        { }
        public PARCOMPANION_FeaturePixelSelection()
        { }

        /// <summary>
        /// Follows the same steps in the same order as the center-selection companion: create maps,
        /// set and register the described type, add the INSTANCE entries, then build the reverse
        /// lookup.
        /// </summary>
        static PARCOMPANION_FeaturePixelSelection()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            s_describesType = typeof(FeaturePixelSelection);
            // Registration happens once, in the static constructor, the first time this type is
            // used.
            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_FeaturePixelSelection));

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            // Display name and description both use the FeatureMode member of their string
            // entries.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Pixel_Selection.FeatureMode);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Specifies_which_pixels_are_selected_as_candidates_for_the_feature_.FeatureMode);          
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Changing the pixel selection mode can show or hide dependent settings, so visibility
            // is refreshed on change.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
            // Enum defaults come from FeaturePixelSelection itself, so enum members added later
            // are covered by the same call.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(FeaturePixelSelection));

            // Reverse lookup from reference name to key, built after every entry has been added.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        #endregion // Setup

        PARCOMPANION_FeaturePixelSelection ICopyable<PARCOMPANION_FeaturePixelSelection>.getCopy()
        { return new PARCOMPANION_FeaturePixelSelection(this); }

        /// <summary>
        /// Delegates to the typed getCopy, as in the other companions.
        /// </summary>
        object ICopyable.getCopy_()
        { return ((ICopyable<PARCOMPANION_FeaturePixelSelection>)this).getCopy(); }

    }
    





    /// <summary>
    /// Companion for a bool display option that highlights pixels within the gray range.
    /// </summary>
    public class PARCOMPANION_FReg_ShowPixels : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_FReg_ShowPixels>
    {
        #region Setup

        /// <summary>
        /// Unlike the enum companions, the bool companions declare no described type and make no
        /// Provider registration.
        /// </summary>
        private const string s_name_INSTANCE = "";
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }
        
        public PARCOMPANION_FReg_ShowPixels(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_FReg_ShowPixels(PARCOMPANION_FReg_ShowPixels src)
            : base(src)
        { }

        public PARCOMPANION_FReg_ShowPixels()
        { }

        /// <summary>
        /// There is no AddEnumDefaults call here; the value type is bool.
        /// </summary>
        static PARCOMPANION_FReg_ShowPixels()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
            
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Show_Pixels.FeatureOption);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Highlight_all_pixels_that_meet_the_gray_range_criterion_the_highlight_color_may_depend_on_additional_.criteria_.Feature);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Toggling this option triggers a visibility refresh of the editor.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Built last, as in every companion, so the single INSTANCE reference name gets its
            // reverse entry.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        #endregion // Setup

        /// <summary>
        /// The copy goes through the copy constructor, which forwards to
        /// Companion_SimpleValue&lt;bool&gt;.
        /// </summary>
        PARCOMPANION_FReg_ShowPixels ICopyable<PARCOMPANION_FReg_ShowPixels>.getCopy()
        { return new PARCOMPANION_FReg_ShowPixels(this); }

        object ICopyable.getCopy_()
        { return ((ICopyable<PARCOMPANION_FReg_ShowPixels>)this).getCopy(); }

    } // end class PARCOMPANION_FReg_ShowPixels


    /// <summary>
    /// Companion for a bool display option that highlights pixels belonging to a cluster.
    /// </summary>
    public class PARCOMPANION_FReg_ShowFeatureData : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_FReg_ShowFeatureData>
    {
        #region Setup

        /// <summary>
        /// Same single-entry key and private map as the show-pixels companion, with its own display
        /// strings.
        /// </summary>
        private const string s_name_INSTANCE = "";
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }
        
        public PARCOMPANION_FReg_ShowFeatureData(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_FReg_ShowFeatureData(PARCOMPANION_FReg_ShowFeatureData src)
            : base(src)
        { }

        public PARCOMPANION_FReg_ShowFeatureData()
        { }

        /// <summary>
        /// Mirrors the show-pixels setup: name, display name, description, visibility rule,
        /// visibility refresh, then the reverse lookup.
        /// </summary>
        static PARCOMPANION_FReg_ShowFeatureData()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
            
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Show_Clusters.FeatureOption);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Highlight_those_pixels_that_are_part_of_a_cluster_.Feature);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Flags a visibility refresh on edit, like the show-pixels option.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Reverse lookup built after all entries, as in the other companions.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        #endregion // Setup

        /// <summary>
        /// Returns a new instance made by the copy constructor; the static maps belong to the
        /// class, so the copy uses the same ones.
        /// </summary>
        PARCOMPANION_FReg_ShowFeatureData ICopyable<PARCOMPANION_FReg_ShowFeatureData>.getCopy()
        { return new PARCOMPANION_FReg_ShowFeatureData(this); }

        object ICopyable.getCopy_()
        { return ((ICopyable<PARCOMPANION_FReg_ShowFeatureData>)this).getCopy(); }

    } // end class PARCOMPANION_FReg_ShowFeatureData


    /// <summary>
    /// Companion for a bool display option that marks cluster centers.
    /// </summary>
    public class PARCOMPANION_FReg_ShowFeatureCenters : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_FReg_ShowFeatureCenters>
    {
        #region Setup

        /// <summary>
        /// Key for this companion's single INSTANCE entry, used by every map call in the static
        /// constructor.
        /// </summary>
        private const string s_name_INSTANCE = "";
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }
        
        public PARCOMPANION_FReg_ShowFeatureCenters(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_FReg_ShowFeatureCenters(PARCOMPANION_FReg_ShowFeatureCenters src)
            : base(src)
        { }

        public PARCOMPANION_FReg_ShowFeatureCenters()
        { }

        static PARCOMPANION_FReg_ShowFeatureCenters() 
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
            // Same single INSTANCE entry pattern as the other companions; the name map must be
            // filled before the reverse loop runs.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            // Display name and description come from the FeatureOption and Feature members of
            // their string entries, like the other two bool options.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Show_Cluster_Centers.FeatureOption);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Enable_to_mark_the_center_of_each_cluster_.Feature);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Like the other two bool options, a change flags a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Runs after the INSTANCE entry is added so that entry gets its reverse mapping.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        #endregion // Setup

        /// <summary>
        /// Explicit implementation reachable only through
        /// ICopyable&lt;PARCOMPANION_FReg_ShowFeatureCenters&gt;; builds the copy via the copy
        /// constructor.
        /// </summary>
        PARCOMPANION_FReg_ShowFeatureCenters ICopyable<PARCOMPANION_FReg_ShowFeatureCenters>.getCopy()
        { return new PARCOMPANION_FReg_ShowFeatureCenters(this); }

        /// <summary>
        /// The untyped copy delegates to the typed one through a cast.
        /// </summary>
        object ICopyable.getCopy_()
        { return ((ICopyable<PARCOMPANION_FReg_ShowFeatureCenters>)this).getCopy(); }

    } // end class PARCOMPANION_FReg_ShowFeatureCenters


}//ns
