/*
 * Describes the RemoteClassLib.ContrastFilteringTechnique enum to the companion system. The static
 * constructor runs once, when the class is first used: it stores that enum type, registers this
 * class with CompanionBase.Provider as its companion, and fills a shared Maps table under the
 * empty-string key. Every instance returns that table through _Maps and the stored type through
 * DescribesType. Modifying the value is flagged for a visibility refresh. Copying accepts any
 * CompanionBase as its source.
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
    public class PARCOMPANION_TM_ContrastCompressionTechnique : ParameterCompanionBase,
        ICopyable<PARCOMPANION_TM_ContrastCompressionTechnique>
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// One table for the class, filled once and never rebuilt.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;

        /// <summary>
        /// Set in the static constructor before registration, so DescribesType and the provider see
        /// the same type.
        /// </summary>
        private static readonly Type s_describesType;

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        public override Type DescribesType
        {
            get { return s_describesType; }
        }

        public PARCOMPANION_TM_ContrastCompressionTechnique(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_TM_ContrastCompressionTechnique(CompanionBase src)
            : base(src) { }

        public PARCOMPANION_TM_ContrastCompressionTechnique() { }

        static PARCOMPANION_TM_ContrastCompressionTechnique()
        {
            s_maps = new CompanionBase.Maps();

            s_describesType = typeof(RemoteClassLib.ContrastFilteringTechnique);
            // Pairs the enum type with this companion type. The pairing exists only once the
            // static constructor has run.
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_TM_ContrastCompressionTechnique));

            // The single key every entry below shares.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Contrast Compression Technique");
            s_maps.AddDefaultDescription(s_name_INSTANCE, "`Select the desired technqiue to perform contrast compression.");

            DisplayableParameter.ShowStates s = DisplayableParameter.ShowStates.ShowParameter;
            // Shown by default.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s);

            // A modification of this value requests a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Enum defaults use the same type stored in s_describesType, filed under the
            // empty-string key.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.ContrastFilteringTechnique));

            // Built after all forward entries. Each reference name becomes a key, so reference
            // names must not repeat.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        #region ICopyable<PARCOMPANION_TM_ContrastCompressionTechnique>

        /// <summary>
        /// Uses the constructor that takes a CompanionBase, with this instance as the source.
        /// </summary>
        PARCOMPANION_TM_ContrastCompressionTechnique ICopyable<PARCOMPANION_TM_ContrastCompressionTechnique>.getCopy()
        {
            return new PARCOMPANION_TM_ContrastCompressionTechnique(this);
        }

        #endregion

        #region ICopyable

        /// <summary>
        /// The untyped copy delegates to the typed copy.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_TM_ContrastCompressionTechnique>)this).getCopy();
        }

        #endregion
    }
}
