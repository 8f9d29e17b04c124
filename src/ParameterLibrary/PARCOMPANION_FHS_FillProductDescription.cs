// PARCOMPANION_FHS_FillProductDescription.cs
namespace ParameterLibrary
{
    using System;

    using Misc.Copying;
    using Misc.Reflection;
    using Misc.PropertyDescriptionCompanion;

    using Selmerix.Localization;

    using static RemoteClassLib.InspectionUpdateCommands;

    /// <summary>
    /// Companion for a FillProductDescription value. Unlike the others, it declares the type it
    /// describes and registers itself for that type. It also enables three refresh flags and adds
    /// enum defaults instead of merging a base table.
    /// </summary>
    public class PARCOMPANION_FHS_FillProductDescription :
        ParameterCompanionBase,
        ICopyable<PARCOMPANION_FHS_FillProductDescription>
    {
        /// <summary>
        /// Equal to the empty key passed to each map below.
        /// </summary>
        const string s_name_INSTANCE = "";

        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps  s_maps;
        /// <summary>
        /// Set once in the static constructor and handed out by DescribesType.
        /// </summary>
        private static readonly   System.Type                                           s_describesType;

        protected override          Misc.PropertyDescriptionCompanion.CompanionBase.Maps
                                    _Maps =>        s_maps;
        /// <summary>
        /// Reports the described type stored in s_describesType.
        /// </summary>
        public  override            System.Type
                                    DescribesType => s_describesType;
        //---------------------------------------------------------
        // Construction:
        public PARCOMPANION_FHS_FillProductDescription(Misc.Reflection.PropertyItem prop, bool isRoot) :
            base(prop, isRoot)
        { }
        /// <summary>
        /// Copy constructor used by getCopy. State copying is left to the base constructor.
        /// </summary>
        public PARCOMPANION_FHS_FillProductDescription(PARCOMPANION_FHS_FillProductDescription src) :
            base(src)
        { }
        public PARCOMPANION_FHS_FillProductDescription() : base() { }
        //---------------------------------------------------------
        // Static Construction:
        static PARCOMPANION_FHS_FillProductDescription()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
            
            // Must be assigned before the registration call below, which reads it.
            s_describesType = typeof(FillProductDescription);
            // Links FillProductDescription to this companion type. This happens inside the static
            // constructor, so the registration takes place only once this class is first used, not
            // at program start.
            Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_FHS_FillProductDescription));
            

            // Gives the empty property path the reference name "INSTANCE".
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            
            s_maps.AddDefaultDisplayName(
                "",
                Str.Product_Type.FillProduct.ToStrID()
                );

            s_maps.AddDefaultDescription(
                "",
                Str.Set_this_to_the_type_of_product_in_the_bottle_This_can_help_in_determining_the_fill_height_since_each_.product_type_has_different_characteristics_.Dflt.ToStrID()
                );

            s_maps.defaultVisibilityRuleFromName.Add("", ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            // Sets the visibility, display-name and description refresh flags for the empty path;
            // only this companion uses the latter two.
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            s_maps.requiresDisplayNameRefreshOnModified.Add("");
            s_maps.requiresDescriptionRefreshOnModified.Add("");

            // Adds enum defaults for FillProductDescription under the empty key, before the
            // reverse map is built.
            s_maps.AddEnumDefaults("", typeof(FillProductDescription));
            // Builds the reverse lookup from whatever pairs referenceNameFromPropertyName holds at
            // this point.
            foreach (var pair in s_maps.referenceNameFromPropertyName) 
            { 
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
        #region ICopyable Members
        PARCOMPANION_FHS_FillProductDescription ICopyable<PARCOMPANION_FHS_FillProductDescription>.getCopy()
        {
            // Creates a new companion from this one.
            return new PARCOMPANION_FHS_FillProductDescription(this);
        }
        object ICopyable.getCopy_()
        {
            // The untyped copy calls the typed getCopy.
            return ((ICopyable<PARCOMPANION_FHS_FillProductDescription>)this).getCopy();
        }
        #endregion
    }
}
