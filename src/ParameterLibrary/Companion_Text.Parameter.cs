/*
 * Defines two companions that supply default display names, descriptions and visibility rules for
 * a text parameter, keyed in static maps under a single instance key. Each class fills its own
 * maps once in its static constructor and returns them through _Maps, so every instance reads
 * class-wide defaults. Companion_Text also registers itself with the provider as the companion for
 * ParameterLib.TextProperty. PARCOMPANION_Text adds per-instance override messages that take
 * precedence over its placeholder defaults, and its copies keep those overrides.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Misc;
using Misc.Copying;
using Misc.Reflection;
using Misc.PropertyDescriptionCompanion;

using Selmerix.Localization;

namespace ParameterLibrary
{
    /// <summary>Companion to TextProperty.</summary>
    public class Companion_Text : ParameterCompanionBase, ICopyable<Companion_Text>
    {

        /// <summary>
        /// Every map entry in this class is stored under this one key.
        /// </summary>
        private const string s_name_INSTANCE = "";

        private const string s_default_TextName = "Text";

        /// <summary>
        /// Hides the base map so this class keeps its own defaults; _Maps returns it to instance
        /// code.
        /// </summary>
        protected static readonly new Maps
            s_maps = new Maps();

        private static readonly Type 
            s_describesType = typeof(ParameterLib.TextProperty);

        protected override Maps _Maps { get { return s_maps; } }

        public Companion_Text(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public Companion_Text(CompanionBase src)
            : base(src)
        {
        }

        public Companion_Text()
        {
        }

        static Companion_Text()
        {

            // Links TextProperty to this companion type in the provider before the maps are
            // filled.
            Companion_Text.Provider.RegisterDescribedType(s_describesType, typeof(Companion_Text));

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, s_default_TextName);
            s_maps.AddDefaultDescription(s_name_INSTANCE, "The text for this parameter");


            ParameterLib.DisplayableParameter.ShowStates
                showStates = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;

            // The instance key starts out shown.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showStates);




            new CompanionBase.TypeAndMaps(s_describesType, s_maps);

            // Builds the reverse lookup from the forward one, so it must run after every
            // referenceNameFromPropertyName entry has been added or the missing names would have
            // no reverse entry.
            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);


        }

        public override Type DescribesType { get { return s_describesType; } }

        Companion_Text ICopyable<Companion_Text>.getCopy() { return new Companion_Text(this); }

        /// <summary>
        /// Copying through the non-generic interface goes to the typed copy, which uses the
        /// CompanionBase copy constructor.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<Companion_Text>)this).getCopy(); }


    }


    /// <summary>Companion to Text Parameter.</summary>
    public class PARCOMPANION_Text : Companion_Text, ICopyable<PARCOMPANION_Text>
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Separate from Companion_Text.s_maps, so this subclass's placeholder defaults do not
        /// replace the base defaults.
        /// </summary>
        protected static readonly new Maps
            s_maps = new Maps();

        /// <summary>
        /// Once set to a non-null message, this wins over the map default for display names;
        /// passing null goes back to the default.
        /// </summary>
        public void SetOverrideDefaultDisplayName(LocalizableMsg msg)
        {
            m_msgDefaultDisplayName = msg;
        }
        public void SetOverrideDefaultDescription(LocalizableMsg msg)
        {
            m_msgDefaultDescription = msg;
        }


        private LocalizableMsg m_msgDefaultDisplayName = null;
        private LocalizableMsg m_msgDefaultDescription = null;

        protected override Maps _Maps { get { return s_maps; } }


        public PARCOMPANION_Text(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        /// <summary>
        /// Only this type is accepted, so a copy also carries the override messages.
        /// </summary>
        public PARCOMPANION_Text(PARCOMPANION_Text src)
            : base(src)
        {
            m_msgDefaultDisplayName = src.m_msgDefaultDisplayName;
            m_msgDefaultDescription = src.m_msgDefaultDescription;
        }

        public PARCOMPANION_Text()
        {
        }
 


        /// <summary>
        /// The placeholder texts show up only when no override message has been set on the
        /// instance.
        /// </summary>
        static PARCOMPANION_Text()
        {
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "(call SetOverrideDefaultDisplayName)");
            s_maps.AddDefaultDescription(s_name_INSTANCE, "(call SetOverrideDefaultDescription)");


            ParameterLib.DisplayableParameter.ShowStates
                showStates = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showStates);

            // Flags the instance key so that editing it calls for a visibility refresh, which
            // Companion_Text does not do.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Has to follow every forward entry, as in the base class.
            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);

        }


        /// <summary>
        /// The override ignores propertyNamePath, so a set message is returned for every path and
        /// not only for the instance key.
        /// </summary>
        protected override StringInfo GetDefaultPropertyDisplayNameOverride2(string propertyNamePath)
        {
            if (m_msgDefaultDisplayName != null)
                return new StringInfo(m_msgDefaultDisplayName);
            else
                return base.GetDefaultPropertyDisplayNameOverride2(propertyNamePath);
        }
        protected override StringInfo GetDefaultPropertyDescriptionOverride2(string propertyNamePath)
        {
            if (m_msgDefaultDescription != null)
                return new StringInfo(m_msgDefaultDescription);
            else
                return base.GetDefaultPropertyDescriptionOverride2(propertyNamePath);
        }


        PARCOMPANION_Text ICopyable<PARCOMPANION_Text>.getCopy() { return new PARCOMPANION_Text(this); }

        /// <summary>
        /// Replaces the base interface mapping, so getCopy_ on this type returns a
        /// PARCOMPANION_Text copy with its override messages.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_Text>)this).getCopy(); }


    }



}
