/*
 * Provides the metadata for a limited-number parameter that is kept out of the property grid but
 * listed for the change log. The static constructor fills one shared Maps object with a literal
 * caption, a description, a hidden default rule and the neverShow and showInChangeLog entries. It
 * then merges the limited-number companion's maps and builds the reverse name lookup. Instances
 * expose the shared table through _Maps and copy through the copy constructor.
 */
namespace ParameterLibrary
{
    using System;
    using System.Collections.Generic;
    using InspectionManagerLib;
    using InspectionManagerLib.Limits;
    using Misc;
    using Misc.Copying;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using ParameterLib;
    using SmartPropertyGridExtendedLib.Attributes;

    public class PARCOMPANION_AR_FixedOffsetData : LimitedNumber_Companion, ICopyable<PARCOMPANION_AR_FixedOffsetData>
    {
        #region statics

        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        #endregion

        #region constructors

        public PARCOMPANION_AR_FixedOffsetData(PropertyItem prop, Boolean isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_AR_FixedOffsetData(PARCOMPANION_AR_FixedOffsetData src)
            : base(src)
        {
        }

        public PARCOMPANION_AR_FixedOffsetData()
            : base()
        {
        }

        static PARCOMPANION_AR_FixedOffsetData()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // The caption is passed as a literal string rather than through a Str entry as most
            // companions here do.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "Learned Vertex Data");//caption
            s_maps.AddDefaultDescription(s_name_INSTANCE, "");

            DisplayableParameter.ShowStates show = DisplayableParameter.ShowStates.HideParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, show);
            // Hidden in two ways: the default rule above is HideParameter, and the name is also
            // listed in neverShow. Changing only the rule would leave this entry in place.
            s_maps.neverShow.Add(s_name_INSTANCE);
            // Kept in showInChangeLog even though the parameter is never shown, so its changes
            // stay recorded through this table.
            s_maps.showInChangeLog.Add(s_name_INSTANCE);

            #region add base maps

            // Merged after this class's own entries, so the inherited limited-number metadata is
            // added to a table that already holds the hidden settings.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            #endregion

            // Builds the reverse lookup last, so it includes anything AddFromBase placed in the
            // forward map. Reference names must be distinct because they become keys.
            foreach (KeyValuePair<String, String> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        #endregion

        #region ICopyable Members

        PARCOMPANION_AR_FixedOffsetData ICopyable<PARCOMPANION_AR_FixedOffsetData>.getCopy()
        {
            return new PARCOMPANION_AR_FixedOffsetData(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_AR_FixedOffsetData>)this).getCopy();
        }

        #endregion
    }
}
