/*
 * Gives the property grid its metadata for a RemoteClassLib.PatternRegionType value. The static
 * constructor fills one table set per class, which the base class reads through _Maps. The tables
 * hold the reference name INSTANCE, a display name, default visibility, enum defaults and the
 * reverse name map. Copies are made with the copy constructor.
 */
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_PatternRegionType to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_PatternRegionType : Companion_SimpleValue<RemoteClassLib.PatternRegionType>, ICopyable<PARCOMPANION_PatternRegionType>
    {
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Every instance returns the same static tables, so changing them affects all instances of
        /// this class.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_PatternRegionType(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_PatternRegionType(PARCOMPANION_PatternRegionType src) : base(src) { }
        public PARCOMPANION_PatternRegionType() : base() { }

        static PARCOMPANION_PatternRegionType()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Pattern Region Type");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Uses the same fully qualified enum as the generic argument, so the defaults and the
            // value type cannot drift apart.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.PatternRegionType));
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_PatternRegionType ICopyable<PARCOMPANION_PatternRegionType>.getCopy() { return new PARCOMPANION_PatternRegionType(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_PatternRegionType>)this).getCopy(); }
    }
}
