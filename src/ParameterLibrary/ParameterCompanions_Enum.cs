/*
 * Two companion classes attach display metadata to the DeltaECustomMode and DeltaEColorSetupMode
 * enum values. Each class builds one static Maps object in its static constructor, which runs once
 * before the class is first used. That constructor registers the enum-to-companion pairing with
 * Provider, records a display name, description, default visibility, refresh flag and enum
 * defaults under a single key, and then builds the reverse name map. Instances hold no maps of
 * their own: the _Maps override hands the shared static maps to the base class, and copying goes
 * through the copy constructor.
 */
using System;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;
using static RemoteClassLib.InspectionUpdateCommands;
using ParameterLib;

namespace ParameterLibrary
{
    public class PARCOMPANION_DeltaE_CustomColorMode : ParameterCompanionBase, ICopyable<PARCOMPANION_DeltaE_CustomColorMode>
    {
        /// <summary>
        /// Every entry this class puts into s_maps is keyed by this one constant, which is paired
        /// with the reference name INSTANCE.
        /// </summary>
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;

        private static readonly Type s_describesType = typeof(DeltaECustomMode);

        /// <summary>
        /// Base-class code reads metadata through this override, so it sees this class's static
        /// maps and not another companion's.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }
        public override Type DescribesType { get { return s_describesType; } }

        static PARCOMPANION_DeltaE_CustomColorMode()
        {
            s_maps = new CompanionBase.Maps();
            // Because this call sits in the static constructor, the enum type is paired with this
            // companion only once, on first use of this class.
            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_DeltaE_CustomColorMode));

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // The display name uses the Selection variant of its string, while the description
            // uses the Dflt variant.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Color_Analysis_Mode.Selection);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Select_one_of_the_available_analysis_options_.Dflt);


            DisplayableParameter.ShowStates ssDefault = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ssDefault);
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(DeltaECustomMode));


            // The reverse map must be filled last so it covers every reference name added above;
            // here that is the single INSTANCE entry, which maps back to the constant key.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        public PARCOMPANION_DeltaE_CustomColorMode(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_DeltaE_CustomColorMode(PARCOMPANION_DeltaE_CustomColorMode src)
            : base(src)
        {
        }
        public PARCOMPANION_DeltaE_CustomColorMode()
        {
        }

        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through
        /// ICopyable; the copy is made by the copy constructor, which hands the base state to
        /// base(src).
        /// </summary>
        PARCOMPANION_DeltaE_CustomColorMode ICopyable<PARCOMPANION_DeltaE_CustomColorMode>.getCopy()
        {
            return new PARCOMPANION_DeltaE_CustomColorMode(this);
        }

        /// <summary>
        /// The untyped copy forwards to the typed one, so both interfaces produce the same kind of
        /// copy.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return (this as ICopyable<PARCOMPANION_DeltaE_CustomColorMode>).getCopy();
        }

    }

    /// <summary>
    /// This class has the same layout as the one above, but for DeltaEColorSetupMode, and differs
    /// only in its display strings.
    /// </summary>
    public class PARCOMPANION_DeltaE_ColorSetupMode : ParameterCompanionBase, ICopyable<PARCOMPANION_DeltaE_ColorSetupMode>
    {
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;

        private static readonly Type s_describesType = typeof(DeltaEColorSetupMode);

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }
        public override Type DescribesType { get { return s_describesType; } }

        static PARCOMPANION_DeltaE_ColorSetupMode()
        {
            s_maps = new CompanionBase.Maps();
            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_DeltaE_ColorSetupMode));

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Custom_Colors.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Edit_or_review_custom_colors_.Dflt);


            DisplayableParameter.ShowStates ssDefault = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ssDefault);
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(DeltaEColorSetupMode));


            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        public PARCOMPANION_DeltaE_ColorSetupMode(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_DeltaE_ColorSetupMode(PARCOMPANION_DeltaE_ColorSetupMode src)
            : base(src)
        {
        }
        public PARCOMPANION_DeltaE_ColorSetupMode()
        {
        }

        PARCOMPANION_DeltaE_ColorSetupMode ICopyable<PARCOMPANION_DeltaE_ColorSetupMode>.getCopy()
        {
            return new PARCOMPANION_DeltaE_ColorSetupMode(this);
        }

        object ICopyable.getCopy_()
        {
            return (this as ICopyable<PARCOMPANION_DeltaE_ColorSetupMode>).getCopy();
        }

    }




}
