/*
 * Describes the no-dot result selection list to the property grid as a parameter that is never
 * shown. The static constructor gives it an empty name and description. It also hides it by
 * default and adds it to the neverShow set. The shared table is finished with the usual reverse
 * name map, and copies go through the copy constructor.
 */
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;

using Selmerix.Localization;
using Misc.Attributes;

using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;
using ParameterLib;

namespace ParameterLibrary
{
    public class PARCOMPANION_CD_NoDotResult : Companion_SelectableListWithRetroSpec<NoDotResult>, ICopyable<PARCOMPANION_CD_NoDotResult>
    {
         private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
        override protected CompanionBase.Maps _Maps => s_maps;

        public PARCOMPANION_CD_NoDotResult(PropertyItem prop, bool isRoot)
        : base(prop, isRoot)
        {
        }

        public PARCOMPANION_CD_NoDotResult(PARCOMPANION_CD_NoDotResult src)
         : base(src)
        {
        }
        public PARCOMPANION_CD_NoDotResult()
        {
        }

        static PARCOMPANION_CD_NoDotResult()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            // Display name and description are left empty because the entry is not meant to appear
            // in the grid.
            s_maps.AddDefaultDisplayName("", "");
            s_maps.AddDefaultDescription("", "");
  // Hiding by default covers the default visibility rule alone. The neverShow entry below
  // additionally lists it in the set of entries that are never shown.
  var vis = DisplayableParameter.ShowStates.HideParameter;
                  s_maps.defaultVisibilityRuleFromName.Add("", vis);
            s_maps.neverShow.Add("");
            // Builds the property-name lookup from the reference-name map after every forward
            // entry exists.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }
        /// <summary>
        /// Clones through the copy constructor, which defers all state copying to the
        /// selectable-list base.
        /// </summary>
        PARCOMPANION_CD_NoDotResult ICopyable<PARCOMPANION_CD_NoDotResult>.getCopy()
        {
            return new PARCOMPANION_CD_NoDotResult(this);
        }
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_CD_NoDotResult>)this).getCopy();
        }

    }
}
