/*
 * Three companions describe button values (Companion_SimpleValue<ButtonProperty>) for adding,
 * editing and deleting custom colors. The classes are identical apart from their strings. Each
 * static constructor runs once before first use and fills one static Maps object with a display
 * name taken from the Command variant of its string, a description, a shown-by-default visibility
 * rule and a refresh flag, all under one key; it then builds the reverse name map. Nothing here
 * registers a described type with Provider. Instances share the static maps through the _Maps
 * override, and both copy interfaces end in the copy constructor.
 */
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;
using static RemoteClassLib.InspectionUpdateCommands;
using ParameterLib;

namespace ParameterLibrary
{
    public class PARCOMPANION__DeltaE_AddCustomColor : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION__DeltaE_AddCustomColor>
    {
        /// <summary>
        /// Every map entry in this class is keyed by this constant, which is paired with the
        /// reference name INSTANCE.
        /// </summary>
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// This is built once in the static constructor and shared by every instance; being
        /// readonly, only its contents change, and here only during static construction.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;

        /// <summary>
        /// Base-class code reaches this class's metadata only through this override.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION__DeltaE_AddCustomColor(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION__DeltaE_AddCustomColor(PARCOMPANION__DeltaE_AddCustomColor src)
            : base(src)
        {
        }
        /// <summary>
        /// The parameterless constructor leaves all setup to the base class's parameterless
        /// constructor; the metadata is still available because it lives in the static maps.
        /// </summary>
        public PARCOMPANION__DeltaE_AddCustomColor()
        {

        }
        static PARCOMPANION__DeltaE_AddCustomColor()
        {

            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // The display name uses the Command variant of its string, while the description uses
            // Dflt.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Add_Custom_Color.Command);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Adds_the_currently_selected_color_to_the_custom_colors_.Dflt);

            DisplayableParameter.ShowStates ssDefault = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ssDefault);
            // The key is listed in requiresVisibilityRefreshOnModified as well as getting a
            // default visibility rule.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // This loop must stay after every addition to referenceNameFromPropertyName, or later
            // entries would get no reverse mapping.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        /// <summary>
        /// This explicit interface implementation is reachable only through ICopyable and copies
        /// via the copy constructor.
        /// </summary>
        PARCOMPANION__DeltaE_AddCustomColor ICopyable<PARCOMPANION__DeltaE_AddCustomColor>.getCopy()
        {
            return new PARCOMPANION__DeltaE_AddCustomColor(this);
        }

        /// <summary>
        /// The untyped copy forwards to the typed one, so both paths end in the same copy
        /// constructor.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return (this as ICopyable<PARCOMPANION__DeltaE_AddCustomColor>).getCopy();
        }

    }

    /// <summary>
    /// This class is the same as the add-color companion and differs only in its display name and
    /// description strings.
    /// </summary>
    public class PARCOMPANION__DeltaE_EditCustomColor : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION__DeltaE_EditCustomColor>
    {
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION__DeltaE_EditCustomColor(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION__DeltaE_EditCustomColor(PARCOMPANION__DeltaE_EditCustomColor src)
            : base(src)
        {
        }
        public PARCOMPANION__DeltaE_EditCustomColor()
        {

        }
        /// <summary>
        /// This static constructor fills the same maps in the same order as the add-color
        /// companion, with the reverse map last.
        /// </summary>
        static PARCOMPANION__DeltaE_EditCustomColor()
        {

            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Edit_Custom_Color.Command);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Edits_the_currently_selected_custom_color_.Dflt);

            DisplayableParameter.ShowStates ssDefault = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ssDefault);
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        PARCOMPANION__DeltaE_EditCustomColor ICopyable<PARCOMPANION__DeltaE_EditCustomColor>.getCopy()
        {
            return new PARCOMPANION__DeltaE_EditCustomColor(this);
        }

        object ICopyable.getCopy_()
        {
            return (this as ICopyable<PARCOMPANION__DeltaE_EditCustomColor>).getCopy();
        }

    }



    /// <summary>
    /// This class is the same as the add-color companion and differs only in its display name and
    /// description strings.
    /// </summary>
    public class PARCOMPANION__DeltaE_DeleteCustomColor : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION__DeltaE_DeleteCustomColor>
    {
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION__DeltaE_DeleteCustomColor(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION__DeltaE_DeleteCustomColor(PARCOMPANION__DeltaE_DeleteCustomColor src)
            : base(src)
        {
        }
        public PARCOMPANION__DeltaE_DeleteCustomColor()
        {

        }
        /// <summary>
        /// This static constructor fills the same maps in the same order as the other two button
        /// companions, with the reverse map last.
        /// </summary>
        static PARCOMPANION__DeltaE_DeleteCustomColor()
        {

            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Delete_Custom_Color.Command);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Deletes_the_currently_selected_custom_color_.Dflt);

            DisplayableParameter.ShowStates ssDefault = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ssDefault);
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        PARCOMPANION__DeltaE_DeleteCustomColor ICopyable<PARCOMPANION__DeltaE_DeleteCustomColor>.getCopy()
        {
            return new PARCOMPANION__DeltaE_DeleteCustomColor(this);
        }

        object ICopyable.getCopy_()
        {
            return (this as ICopyable<PARCOMPANION__DeltaE_DeleteCustomColor>).getCopy();
        }

    }
}
