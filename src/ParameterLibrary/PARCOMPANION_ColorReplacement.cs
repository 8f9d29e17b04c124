/*
 * Defines seven property-grid companions for colour replacement settings: an on/off switch, two
 * enum choosers, a limited inclusion distance, two colour-picker buttons and the target colour.
 * Each class keeps one static Maps object that every instance shares through the _Maps override,
 * and fills it once in its static constructor under a single key. The static constructors follow
 * one order: forward name entry, display name, description, visibility rule, behaviour flags,
 * optional enum or base entries, and finally the reverse name map. The two enum companions also
 * register the enum type they describe with CompanionBase.Provider. Copies are made through
 * explicit ICopyable implementations that call each class's copy constructor.
 */
using Misc.PropertyDescriptionCompanion;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using InspectionManagerLib;
using Misc.Copying;
using PropertyGridDescriptionCompanion;
using RemoteClassLib;
using InspectionManagerLib;
using Misc.Collections;
using System;
using System.Collections.Generic;
using System.Drawing;
using Misc.Copying;
using PropertyGridDescriptionCompanion;
using RemoteClassLib;
using ParameterLib;
using Selmerix.Localization;

namespace ParameterLibrary
{
    /// <summary>
    /// Switch that turns colour replacement on or off; it is the enable parent of the colour
    /// replacement settings.
    /// </summary>
    public class PARCOMPANION_CRE_Enable : Companion_SimpleValue<Boolean>, ICopyable<PARCOMPANION_CRE_Enable>
    {
        /// <summary>
        /// The one key under which this class stores every map entry; each Add in the static
        /// constructor uses it, so all settings describe a single property.
        /// </summary>
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Static, so every instance reads the same maps; _Maps hands this object to the base
        /// class, which does its name, description and visibility lookups through that override.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        override protected Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps => s_maps;


        /// <summary>
        /// Built from a reflected property and a root flag; both go straight to the base, which
        /// holds all per-instance state.
        /// </summary>
        public PARCOMPANION_CRE_Enable(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        /// <summary>
        /// Copy constructor used by getCopy; this class adds no instance fields, so the base copy
        /// is the whole copy.
        /// </summary>
        public PARCOMPANION_CRE_Enable(PARCOMPANION_CRE_Enable src) : base(src) { }
        /// <summary>
        /// Parameterless constructor, which leaves setup entirely to the base class.
        /// </summary>
        public PARCOMPANION_CRE_Enable() { }
        /// <summary>
        /// Runs once, before the first instance is created or a static member is used, so s_maps is
        /// complete before any instance reads it through _Maps.
        /// </summary>
        static PARCOMPANION_CRE_Enable()
        {
            // Pairs the key with the reference name "INSTANCE"; the loop at the end reverses this
            // pair so lookups work in both directions.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            // The display name comes from the localization table, so the label follows the current
            // language rather than a fixed string.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Selmerix.Localization.Str.Color_Replacement.Enhancement);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Selmerix.Localization.Str.Replaces_colors_of_pixels_with_a_different_color_according_to_given_rules_For_example_replaces_pixels_.
                            whose_colors_are_sufficiently_similar_to_a_given_color_with_a_second_specified_color_.Dflt);
            // The default rule shows the switch, so it stays visible even while the settings it
            // enables are hidden.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            // Marked as the enable parent, and visibility is refreshed on change, so toggling it
            // can show or hide the related settings.
            s_maps.isEnableParentProperty.Add(s_name_INSTANCE);
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Built last, after every forward entry exists; an entry added to
            // referenceNameFromPropertyName after this loop would have no reverse lookup.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }
        /// <summary>
        /// The typed copy returns a new instance through the copy constructor, so the copy has the
        /// same concrete type and base state.
        /// </summary>
        PARCOMPANION_CRE_Enable ICopyable<PARCOMPANION_CRE_Enable>.getCopy()
        {
            return new PARCOMPANION_CRE_Enable(this);
        }
        /// <summary>
        /// The untyped copy forwards to the typed one, so both interfaces hand back the same kind
        /// of object.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_CRE_Enable>)this).getCopy();
        }
    }
    /// <summary>
    /// Companion for ColorReplacementMode; its enum members are the choices listed in the grid.
    /// </summary>
    public class PARCOMPANION_CRE_ReplacementMode : ParameterCompanionBase, ICopyable<PARCOMPANION_CRE_ReplacementMode>
    {
        /// <summary>
        /// Single key for all of this class's map entries, as in the enable switch.
        /// </summary>
        private const string s_name_INSTANCE = "";

        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        override protected Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps => s_maps;

        /// <summary>
        /// Set only in the static constructor; DescribesType returns it, telling callers which
        /// value type this companion covers.
        /// </summary>
        private static readonly System.Type s_describesType;
        override public System.Type DescribesType => s_describesType;

        public PARCOMPANION_CRE_ReplacementMode(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_CRE_ReplacementMode(PARCOMPANION_CRE_ReplacementMode src) : base(src) { }
        public PARCOMPANION_CRE_ReplacementMode() { }
        static PARCOMPANION_CRE_ReplacementMode()
        {
            // The described type is assigned before registration, so the provider receives the
            // same Type object that DescribesType later returns.
            s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.ColorReplacementMode);
            // Registration happens inside the static constructor, so the provider knows this
            // mapping only after something has touched this class.
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_CRE_ReplacementMode));

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            // Label and help text both come from the colour replacement section of the
            // localization table.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Selmerix.Localization.Str.Replacement_Mode.ColorReplacement);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Selmerix.Localization.Str.Selects_what_color_the_pixels_are_replaced_with_.ColorReplacement);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            // A mode change can alter which colour settings apply, so visibility is recomputed
            // after each edit.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
            // Uses the same enum type that was registered as the described type above, so the
            // offered choices belong to the type this companion describes.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.ColorReplacementMode));

            // Reverse map built after the enum defaults, so it covers every reference name added
            // before it.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }
        PARCOMPANION_CRE_ReplacementMode ICopyable<PARCOMPANION_CRE_ReplacementMode>.getCopy()
        {
            return new PARCOMPANION_CRE_ReplacementMode(this);
        }
        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_CRE_ReplacementMode>)this).getCopy();
        }
    }
    /// <summary>
    /// Companion for ColorReplacementView, which picks which effect is previewed in the ROI window.
    /// </summary>
    public class PARCOMPANION_CRE_ReplacementView : ParameterCompanionBase, ICopyable<PARCOMPANION_CRE_ReplacementView>
    {
        /// <summary>
        /// Single key for all entries, matching the other companions in this group.
        /// </summary>
        private const string s_name_INSTANCE = "";

        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        override protected Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps => s_maps;

        /// <summary>
        /// Holds the enum type this companion describes; it is written once in the static
        /// constructor and read through DescribesType.
        /// </summary>
        private static readonly System.Type s_describesType;
        override public System.Type DescribesType => s_describesType;

        public PARCOMPANION_CRE_ReplacementView(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_CRE_ReplacementView(PARCOMPANION_CRE_ReplacementView src) : base(src) { }
        public PARCOMPANION_CRE_ReplacementView() { }
        static PARCOMPANION_CRE_ReplacementView()
        {
            // The view enum is stored first and then registered, in the same order as the
            // replacement mode companion.
            s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.ColorReplacementView);
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_CRE_ReplacementView));

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            // The label is taken from the selection table and the description from the default
            // table, unlike the mode companion, which uses the colour replacement table for both.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Selmerix.Localization.Str.View_Effect.Selection);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Selmerix.Localization.Str.Allows_viewing_the_effect_of_selected_conditionals_or_their_combinations_in_the_ROI_window_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            // Changing the view is flagged to refresh visibility, so the grid recomputes which
            // parameters show after each edit.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
            // The enum choices come from ColorReplacementView, the same type passed to
            // RegisterDescribedType.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.ColorReplacementView));

            // Last step, so the reverse map sees every entry added above.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }
        PARCOMPANION_CRE_ReplacementView ICopyable<PARCOMPANION_CRE_ReplacementView>.getCopy()
        {
            return new PARCOMPANION_CRE_ReplacementView(this);
        }
        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_CRE_ReplacementView>)this).getCopy();
        }
    }
    /// <summary>
    /// Companion for the inclusion distance. Pixels farther than this from the target colour keep
    /// their colour, so a larger value replaces more pixels.
    /// </summary>
    public class PARCOMPANION_CRE_ColorRadius : InspectionManagerLib.Limits.LimitedNumber_Companion, ICopyable<PARCOMPANION_CRE_ColorRadius>
    {
        /// <summary>
        /// Single key; the merged base entries sit beside it in the same maps.
        /// </summary>
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// This static field hides the base class's s_maps of the same name, which is why the merge
        /// step names LimitedNumber_Companion.s_maps explicitly; an unqualified s_maps here always
        /// means this class's own maps.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        override protected Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps => s_maps;

        /// <summary>
        /// Passes the reflected property and root flag to LimitedNumber_Companion, which handles
        /// the number and its limits.
        /// </summary>
        public PARCOMPANION_CRE_ColorRadius(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_CRE_ColorRadius(PARCOMPANION_CRE_ColorRadius src) : base(src) { }
        public PARCOMPANION_CRE_ColorRadius() { }
        static PARCOMPANION_CRE_ColorRadius()
        {
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            // The label and description come from different sections of the localization table:
            // distance for the name, colour replacement for the help text.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Selmerix.Localization.Str.Inclusion_Distance.ColorDistance);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Selmerix.Localization.Str.The_largest_distance_from_the_target_color_for_which_pixels_will_be_replaced_with_the_replacement_color_.pixels_outside_of_this_distance_will_keep_their_old_color_.ColorReplacement);
            // Unlike the enum and button companions, this one does not ask for a visibility
            // refresh when modified.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            // The limit settings from the base companion are merged before the reverse map is
            // built, so they get reverse lookups as well.
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            // Runs over the merged map, so the limit entries taken from the base also get reverse
            // lookups.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }
        /// <summary>
        /// Copying goes through the copy constructor, so the limit state copied by the base comes
        /// along.
        /// </summary>
        PARCOMPANION_CRE_ColorRadius ICopyable<PARCOMPANION_CRE_ColorRadius>.getCopy()
        {
            return new PARCOMPANION_CRE_ColorRadius(this);
        }
        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_CRE_ColorRadius>)this).getCopy();
        }
    }
    /// <summary>
    /// Button that starts picking the target colour from the image.
    /// </summary>
    public class PARCOMPANION_CRE_TargetPicker : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_CRE_TargetPicker>
    {
        /// <summary>
        /// Single key for the button's entries.
        /// </summary>
        private const string s_name_INSTANCE = "";

        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        override protected Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps => s_maps;

        /// <summary>
        /// Constructor for a button-valued property; the base Companion_SimpleValue of
        /// ButtonProperty holds the value.
        /// </summary>
        public PARCOMPANION_CRE_TargetPicker(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_CRE_TargetPicker(PARCOMPANION_CRE_TargetPicker src) : base(src) { }
        public PARCOMPANION_CRE_TargetPicker() { }
        static PARCOMPANION_CRE_TargetPicker()
        {
            // Pairs the key with "INSTANCE", as every companion in this file does.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            // The display name is left empty, so the button carries no label text of its own.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "");
            // The description tells the user to click the button and then click a pixel, so the
            // picked colour comes from the image, not from this companion.
            s_maps.AddDefaultDescription(s_name_INSTANCE, Selmerix.Localization.Str.Click_to_begin_selecting_a_color_Clicking_in_the_image_will_then_select_the_color_of_the_clicked_pixel_.Dflt);
            // Visible by default, like the other settings here.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            // Visibility is refreshed after a click, since picking can change what the grid shows.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Reverse map built once all entries are in place.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }
        /// <summary>
        /// Returns a copy through the copy constructor.
        /// </summary>
        PARCOMPANION_CRE_TargetPicker ICopyable<PARCOMPANION_CRE_TargetPicker>.getCopy()
        {
            return new PARCOMPANION_CRE_TargetPicker(this);
        }
        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_CRE_TargetPicker>)this).getCopy();
        }
    }
    /// <summary>
    /// Button that starts picking the replacement colour. It shares the picker description with the
    /// target button, and its display name is likewise empty.
    /// </summary>
    public class PARCOMPANION_CRE_ReplacementPicker : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_CRE_ReplacementPicker>
    {
        /// <summary>
        /// Single key for the second button's entries.
        /// </summary>
        private const string s_name_INSTANCE = "";

        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        override protected Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps => s_maps;

        /// <summary>
        /// Same constructor shape as the target picker; the two buttons differ only in the property
        /// they are attached to.
        /// </summary>
        public PARCOMPANION_CRE_ReplacementPicker(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_CRE_ReplacementPicker(PARCOMPANION_CRE_ReplacementPicker src) : base(src) { }
        public PARCOMPANION_CRE_ReplacementPicker() { }
        static PARCOMPANION_CRE_ReplacementPicker()
        {
            // Same reference name as every other companion here; each class has its own maps, so
            // the shared name does not clash.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "");
            s_maps.AddDefaultDescription(s_name_INSTANCE, Selmerix.Localization.Str.Click_to_begin_selecting_a_color_Clicking_in_the_image_will_then_select_the_color_of_the_clicked_pixel_.Dflt);
            // Shown by default; there is no enable-parent flag on the buttons themselves.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Reverse map for this button's own maps, built last.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }
        /// <summary>
        /// Copy made through the copy constructor, keeping the concrete type.
        /// </summary>
        PARCOMPANION_CRE_ReplacementPicker ICopyable<PARCOMPANION_CRE_ReplacementPicker>.getCopy()
        {
            return new PARCOMPANION_CRE_ReplacementPicker(this);
        }
        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_CRE_ReplacementPicker>)this).getCopy();
        }
    }
    /// <summary>
    /// Companion for the colour to be replaced. Colours within the inclusion distance of it are
    /// replaced too.
    /// </summary>
    public class PARCOMPANION_CRE_TargetColor : Companion_SimpleValue<Color>, ICopyable<PARCOMPANION_CRE_TargetColor>
    {
        /// <summary>
        /// Single key for the target colour's entries.
        /// </summary>
        private const string s_name_INSTANCE = "";

        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        override protected Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps => s_maps;

        /// <summary>
        /// The value is a System.Drawing.Color held by Companion_SimpleValue.
        /// </summary>
        public PARCOMPANION_CRE_TargetColor(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_CRE_TargetColor(PARCOMPANION_CRE_TargetColor src) : base(src) { }
        public PARCOMPANION_CRE_TargetColor() { }
        static PARCOMPANION_CRE_TargetColor()
        {
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            // Label from the colour replacement table, matching the mode companion's label source.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Selmerix.Localization.Str.Replaced_Color.ColorReplacement);
            // The description ties this colour to the inclusion distance set by the radius
            // companion in this file.
            s_maps.AddDefaultDescription(s_name_INSTANCE, Selmerix.Localization.Str.The_color_to_be_replaced_including_colors_less_different_from_it_than_the_inclusion_distance_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            // Visibility is refreshed whenever the target colour is modified.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Final step: reverse map from "INSTANCE" back to the key.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }
        /// <summary>
        /// Typed copy through the copy constructor.
        /// </summary>
        PARCOMPANION_CRE_TargetColor ICopyable<PARCOMPANION_CRE_TargetColor>.getCopy()
        {
            return new PARCOMPANION_CRE_TargetColor(this);
        }
        /// <summary>
        /// Untyped copy forwards to the typed copy, so both return a new instance of this class.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_CRE_TargetColor>)this).getCopy();
        }
    }
}
