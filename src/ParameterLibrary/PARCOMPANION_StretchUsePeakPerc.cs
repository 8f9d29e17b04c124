/*
 * Describes a boolean parameter for a focused stretch, giving it a display name, a description and
 * a visible default. The static constructor fills s_maps once for the type, marks the instance for
 * visibility refresh and then builds the reverse name lookup. _Maps returns that table, and the
 * copy members build copies through the copy constructor.
 */
namespace ParameterLibrary
    {
    using System.Windows.Forms;
    using System.Runtime.Remoting;
    using System.Collections.Generic;
    using System.Security;
    using Selmerix.Localization;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Diagnostics;
    using Misc;
    using Misc.Intellispec;
    using Misc.Copying;
    using Misc.Reflection;
    //-------------------------------------------------------------------
    public class PARCOMPANION_StretchUsePeakPerc : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_StretchUsePeakPerc>
        {
        //---------------------------------------------------------------------
        // Instance property names.
        private const  string    s_name_INSTANCE   = "";
        //---------------------------------------------------------------------
        //
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps  s_maps;
        //
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
            {
            // Every instance shares this one static table.
            get { return s_maps; }
            }

        //-------------------------------------------------------------------
        public PARCOMPANION_StretchUsePeakPerc(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
            {
            }

        //--------------------------------------------------
        // Copy constructor.
        public PARCOMPANION_StretchUsePeakPerc(PARCOMPANION_StretchUsePeakPerc src)
            : base(src)
            {
            }

        //-------------------------------------------------------------------
        public PARCOMPANION_StretchUsePeakPerc()
            {
            }

        //---------------------------------------------------------------------
        static PARCOMPANION_StretchUsePeakPerc()
            {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            // The empty name stands for the instance itself, matching s_name_INSTANCE.
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Use_Focused_Stretch.Dflt );
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Focus_the_stretch_on_a_restricted_range_of_gray_shades_eliminates_the_effect_of_light_and_dark_pixels_.outside_the_shades_of_interest_.Dflt);
            ParameterLib.DisplayableParameter.ShowStates    fltr = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, fltr);

            // Listing the instance here marks a change to this flag as one that needs a visibility
            // refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            //--- The following is done after adding the complete mapping for _ALL_.
            //
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                {
                // Run after all entries are added; here the reverse lookup ends up with only the
                // instance entry.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
                }
            }
        #region ICopyable Members

        //-------------------------------------------------------------------
        PARCOMPANION_StretchUsePeakPerc ICopyable<PARCOMPANION_StretchUsePeakPerc>.getCopy()
            {
            // The copy constructor only passes src to the base constructor, as this class adds no
            // instance fields.
            return new PARCOMPANION_StretchUsePeakPerc(this);
            }

        //-------------------------------------------------------------------
        object ICopyable.getCopy_()
            {
            // The untyped copy goes through the typed one, so both paths build the copy with the
            // copy constructor.
            return ((ICopyable<PARCOMPANION_StretchUsePeakPerc>)this).getCopy();
            }
        #endregion
        }
    }
