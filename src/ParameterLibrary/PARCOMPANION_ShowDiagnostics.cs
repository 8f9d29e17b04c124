/*
 * Describes a boolean diagnostics switch whose shown name and description can be replaced on each
 * instance. The static constructor fills the shared Maps table with defaults and marks the entry
 * for a visibility refresh. The two override methods check the instance's optional messages first
 * and fall back to fixed text. Because those methods read the fields on every call, a set override
 * takes effect at the next request. The copy constructor carries both overrides into copies.
 */
using System.Collections.Generic;
using Misc;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using InspectionManagerLib;
using Misc.Reflection;
using Misc.Copying ;
namespace ParameterLibrary
{
    public class PARCOMPANION_ShowDiagnostics : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_ShowDiagnostics>
    {
        /// <summary>
        /// Optional display name for this instance; while it is null, the Diagnostics text is
        /// returned instead.
        /// </summary>
        Msg m_displayName ;
        public void SetOverrideDisplayName(Msg msg) { m_displayName = msg ; }

        /// <summary>
        /// Optional description for this instance; while it is null, an empty description is
        /// returned.
        /// </summary>
        Msg m_description ;
        public void SetOverrideDescription(Msg msg) { m_description = msg ; }

        private const string s_name_INSTANCE = "" ;

        protected static readonly Maps s_maps ;
        protected override Maps _Maps { get { return s_maps ; } }

        static PARCOMPANION_ShowDiagnostics()
        {
            s_maps = new Maps() ;

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, RESID.INSTANCE ) ;

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Diagnostics.Dflt) ;
            s_maps.AddDefaultDescription(s_name_INSTANCE,"" ) ;

            ParameterLib.DisplayableParameter.ShowStates dVis_INSTANCE = ParameterLib.DisplayableParameter.ShowStates.ShowParameter ;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE,dVis_INSTANCE);

            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE) ;

            foreach( KeyValuePair<string,string> kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value,kvp.Key) ;
        }
        #region Property Name and Description Default Overrides

        protected override string GetDefaultPropertyDisplayNameOverride(string propertyNamePath)
        {
            // Translates at call time, so the text follows the current language on every request
            // instead of being fixed when the override is set.
            return m_displayName != null ? m_displayName.ToTranslatedString() : Msg.F( Str.Diagnostics.Dflt).ToTranslatedString() ;
        }

        protected override string GetDefaultPropertyDescriptionOverride(string propertyNamePath)
        { 
            return m_description != null ? m_description.ToTranslatedString() : "" ;
        }
        #endregion

        public PARCOMPANION_ShowDiagnostics(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot)
        {
        }

        /// <summary>
        /// The base part and the override messages of src are copied.
        /// </summary>
        public PARCOMPANION_ShowDiagnostics(PARCOMPANION_ShowDiagnostics src)
            :base(src)
        {
            // Without these two assignments, a copy would fall back to the default name and an
            // empty description.
            m_displayName = src.m_displayName;
            m_description = src.m_description;
        }

        public PARCOMPANION_ShowDiagnostics()
        {
        }

        #region ICopyable<TypeOfThis> Members

        PARCOMPANION_ShowDiagnostics ICopyable<PARCOMPANION_ShowDiagnostics>.getCopy()
        {
            return new PARCOMPANION_ShowDiagnostics(this) ;
        }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_ShowDiagnostics>)this).getCopy() ; }

        #endregion
    }
}
