/*
 * Describes the RemoteClassLib.BMIDCategorizationMethod enum to the property companion system. The
 * static constructor runs once, the first time the class is used, and does two things: it fills
 * one Maps table that all instances share, and it registers this class as the companion for that
 * enum type. Every instance reads that same table through _Maps. The table has a single key, the
 * empty string, with "INSTANCE" as its reference name, so it describes the whole value as one
 * entry. The copy methods build a new companion from an existing one.
 */
using System;
using System.Collections.Generic;

using Misc.Copying;
using Misc.Reflection;
using Misc.PropertyDescriptionCompanion;
using Misc.Attributes;

using PSerialization.Attributes;
using PSerialization;

using SmartPropertyGridExtendedLib.Attributes;

using ParameterLib;

namespace ParameterLibrary
{
    public class PARCOMPANION_BMIDCategorizeMethod : ParameterCompanionBase,
        ICopyable<PARCOMPANION_BMIDCategorizeMethod>
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// One table for the whole class: it is assigned only in the static constructor and _Maps
        /// returns it unchanged.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;

        private static readonly Type s_describesType;

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        public override Type DescribesType
        {
            get { return s_describesType; }
        }

        public PARCOMPANION_BMIDCategorizeMethod(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_BMIDCategorizeMethod(CompanionBase src)
            : base(src) { }

        public PARCOMPANION_BMIDCategorizeMethod() { }

        static PARCOMPANION_BMIDCategorizeMethod()
        {
            s_maps = new CompanionBase.Maps();

            s_describesType = typeof(RemoteClassLib.BMIDCategorizationMethod);
            // The enum-to-companion pairing is recorded in the static constructor, so it exists
            // only once something has touched this class.
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_BMIDCategorizeMethod));

            // Every later map entry reuses this empty-string key, so the table describes one
            // entry.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Categorization Method");
            s_maps.AddDefaultDescription(s_name_INSTANCE, "`Defines what result information is used to determine the body maker.");

            DisplayableParameter.ShowStates s = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s);

            // Flags this entry so that modifying the value triggers a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Enum defaults come from the same type stored in s_describesType, filed under the
            // same empty-string key.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.BMIDCategorizationMethod));

            // The reverse lookup is built last, after every forward entry is in place. Each
            // reference name becomes a key, so reference names must be distinct.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        #region ICopyable<PARCOMPANION_BMIDCategorizeMethod>

        /// <summary>
        /// Goes through the constructor that accepts any CompanionBase, passing this instance as
        /// the source.
        /// </summary>
        PARCOMPANION_BMIDCategorizeMethod ICopyable<PARCOMPANION_BMIDCategorizeMethod>.getCopy()
        {
            return new PARCOMPANION_BMIDCategorizeMethod(this);
        }

        #endregion

        #region ICopyable

        /// <summary>
        /// The untyped copy delegates to the typed one, so both return the same kind of object.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_BMIDCategorizeMethod>)this).getCopy();
        }

        #endregion
    }
}
