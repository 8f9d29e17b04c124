/*
 * Describes a clipping range for display, giving its instance a name and description that depend
 * on which of the black and white levels are in use. The static constructor fills s_maps once for
 * the type, merges in the base range companion's maps and then builds the reverse name lookup.
 * NofifyUseLevels stores the two level flags and hides the instance when neither is used.
 * GetPropertyDisplayName reads the same flags to pick the instance's name, and the copy
 * constructor carries them over.
 */
namespace ParameterLibrary
    {
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Runtime.Remoting;
    using System.Security;
    using Selmerix.Localization;
    using Misc;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Diagnostics;
    using Misc.Intellispec;
    using Misc.Copying;
    using Misc.Reflection;
    //-------------------------------------------------------------
    public class PARCOMPANION_ClippingRange : InspectionManagerLib.Limits.Range_Companion, ICopyable<PARCOMPANION_ClippingRange>
        {
        //--------------------------------------------------
        // Static name and dflt description and display name values for the CompanionBase._Maps.
        private const string  s_name_INSTANCE = "";
        /// <summary>
        /// Looked up by GetPropertyDisplayName for the instance path, in place of the default
        /// display name added to s_maps.
        /// </summary>
        static readonly private StrID    s_vname_BlackAndWhite  = Str.Black_and_White_Level.Dflt;
        static readonly private StrID    s_vname_Black          = Str.Black_Level.Dflt;
        static readonly private StrID    s_vname_White          = Str.White_Level.Dflt;
        //
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps	s_maps;
        //
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
            {
            get { return s_maps; }
            }

        /// <summary>
        /// Both start false, so until NofifyUseLevels is called the instance is named from
        /// s_vname_White.
        /// </summary>
        bool m_useBlack;
        bool m_useWhite;

        //-------------------------------------------------------------------
        public PARCOMPANION_ClippingRange(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
            {
            }

        //--------------------------------------------------
        // Copy constructor.
        public PARCOMPANION_ClippingRange(PARCOMPANION_ClippingRange src)
            : base(src)
            {
            // Copying the flags keeps the copy's display name and visibility choice the same as
            // the source's.
            m_useBlack = src.m_useBlack;
            m_useWhite = src.m_useWhite;
            }

        //-------------------------------------------------------------------
        public PARCOMPANION_ClippingRange()
            {
            }

        //--------------------------------------------------
        // This notification set the display name for the base companion (which describes the instance properties).
        // We do this because the name for the instance depends on the instance property values.
        static PARCOMPANION_ClippingRange()
            {
            // If useBlack and useWhite, then "Black and White Level"
            // Else if ussBlack, then "Black Level"
            // Else, use white so "White Level"
            //
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            // The empty property name stands for the instance itself, matching s_name_INSTANCE and
            // the empty path tested in GetPropertyDisplayName.
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            // This default is the black-and-white name; for the instance path,
            // GetPropertyDisplayName returns its own choice before the base is consulted.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Black_and_White_Level.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Pixel_gray_shades_below_the_black_level_will_be_set_to_the_black_level_and_above_the_white_level_will_.be_set_to_the_white_level_.Dflt);
            ParameterLib.DisplayableParameter.ShowStates    fltr = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, fltr);       // Instance will be filtered by the Levels property.

            s_maps.AddFromBase(InspectionManagerLib.Limits.Range_Companion.s_maps);        // Anything added specifically, above, will take precedence over what is added from the base.

            //--- The following is done after adding the complete mapping for _ALL_.
            //
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                {
                // Built last so the reverse lookup includes every entry of
                // referenceNameFromPropertyName at this point, including any that AddFromBase
                // brought in.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
                }
            }

        //-------------------------------------------------------------------
        public void NofifyUseLevels(bool useBlack, bool useWhite)
            {
            m_useBlack = useBlack;
            m_useWhite = useWhite;

            // True when either flag is set. Example: (false, true) shows the instance, named White
            // Level, while (false, false) hides it.
            bool        showParam = (useWhite ? true : useBlack);
            _HideInstance = !showParam;
            }
        #region ICopyable Members

        //-------------------------------------------------------------------
        PARCOMPANION_ClippingRange ICopyable<PARCOMPANION_ClippingRange>.getCopy()
            {
            return new PARCOMPANION_ClippingRange(this);
            }

        //-------------------------------------------------------------------
        object ICopyable.getCopy_()
            {
            return ((ICopyable<PARCOMPANION_ClippingRange>)this).getCopy();
            }
        #endregion

        //---------------------------------------------------------------------
        public override string GetPropertyDisplayName(CompanionBase.Context context, string propertyNamePath)
            {
            if (propertyNamePath == "")
                {
                // Both flags are tested first because the black-only test below would also match
                // this case.
                if (m_useBlack && m_useWhite)
                    {
                    return Selmerix.Localization.Msg.F(s_vname_BlackAndWhite).ToTranslatedString();
                    }

                if (m_useBlack)
                    {
                    return Selmerix.Localization.Msg.F(s_vname_Black).ToTranslatedString();
                    }
                
                // Reached when only white is set and also when neither is, so a hidden instance
                // still reports the white name.
                return Selmerix.Localization.Msg.F(s_vname_White).ToTranslatedString();
                }

            // Any non-empty path, such as a member of the range, uses the base companion's naming.
            return base.GetPropertyDisplayName(context, propertyNamePath);
            }
        }
    }
