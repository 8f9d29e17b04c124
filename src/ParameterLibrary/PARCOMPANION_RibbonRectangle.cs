/*
 * Gives the rectangle companion's instance its own display name and description, while keeping
 * everything else from RibbonRectangle_Companion. The static constructor builds s_maps once for
 * the type. It adds the instance entries, merges in the base maps and then builds the reverse name
 * lookup. _Maps returns this class's table instead of the base one.
 */
namespace ParameterLibrary
    {
    using System.Collections.Generic;
    using System.Security;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Copying;
    using Misc.Reflection;
    using Misc.Diagnostics;
    using Selmerix.Localization;
    
    //-------------------------------------------------------------------
    public class PARCOMPANION_RibbonRectangle : RibbonRectangle_Companion, ICopyable<PARCOMPANION_RibbonRectangle>
        {
        //--------------------------------------------------
        // Static name and dflt description and display name values for the CompanionBase._Maps.
        private const string    s_name_INSTANCE = "";
        //
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps	s_maps;
        //
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
            {
            // Every instance shares this one static table, which includes the base entries merged
            // in by the static constructor.
            get { return s_maps; }      
            }

        //-------------------------------------------------------------------
        public PARCOMPANION_RibbonRectangle(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
            {
            }

        //--------------------------------------------------
        // Copy constructor.
        public PARCOMPANION_RibbonRectangle(PARCOMPANION_RibbonRectangle src)
            : base(src)
            {
            }

        //-------------------------------------------------------------------
        public PARCOMPANION_RibbonRectangle()
            {
            }

        //--------------------------------------------------
        static PARCOMPANION_RibbonRectangle()
            {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            // The empty name stands for the instance itself, matching s_name_INSTANCE.
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Rectangle.Simple );
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.This_defines_a_rectangular_region_.Dflt);
            ParameterLib.DisplayableParameter.ShowStates    fltr = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            // The instance is shown by default.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, fltr);

            s_maps.AddFromBase(RibbonRectangle_Companion.s_maps);        // Anything added specifically, above, will take precendence over what is added from the base.

            //--- The following is done after adding the complete mapping for _ALL_.
            //
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                {
                // Built last so the reverse lookup covers every entry present here, including any
                // that AddFromBase brought in.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
                }
            }

        #region ICopyable Members

        //-------------------------------------------------------------------
        PARCOMPANION_RibbonRectangle ICopyable<PARCOMPANION_RibbonRectangle>.getCopy()
            {
            // The copy constructor only passes src to the base constructor, as this class adds no
            // instance fields.
            return new PARCOMPANION_RibbonRectangle(this);
            }

        //-------------------------------------------------------------------
        object ICopyable.getCopy_()
            {
            // The untyped copy goes through the typed one, so both paths build the copy with the
            // copy constructor.
            return ((ICopyable<PARCOMPANION_RibbonRectangle>)this).getCopy();
            }
        #endregion
        }
    }
