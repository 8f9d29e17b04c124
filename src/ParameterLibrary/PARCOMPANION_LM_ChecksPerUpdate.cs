/*
 * Supplies the shared metadata for a limited-number companion. The static constructor builds one
 * Maps object: it links the instance-level key to the reference name "INSTANCE" and adds a
 * localized default display name, a default description and a default visibility rule for that
 * key. It then merges in the LimitedNumber_Companion maps and builds the reverse reference map.
 * Every instance reads that one map through _Maps. Copies go through the copy constructor from
 * either ICopyable interface.
 */
using System.ComponentModel;
using Misc;
using Misc.Attributes;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;

using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    public class PARCOMPANION_LM_ChecksPerUpdate : LimitedNumber_Companion, ICopyable<PARCOMPANION_LM_ChecksPerUpdate>, ICopyable
    {
        #region Constructor
        public PARCOMPANION_LM_ChecksPerUpdate(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        #endregion
        #region Construction
        public PARCOMPANION_LM_ChecksPerUpdate(PARCOMPANION_LM_ChecksPerUpdate src)
            : base(src)
        { }

        /// <summary>
        /// All instances return the same static map, so nothing in it may be changed per instance.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }
        public PARCOMPANION_LM_ChecksPerUpdate() { }
        #endregion
        #region Constant Data
        /// <summary>
        /// This is the key under which every instance-level entry below is stored; the reference,
        /// display name, description and visibility maps all use it.
        /// </summary>
        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
        static PARCOMPANION_LM_ChecksPerUpdate()
        {
            { //block scope
                CompanionBase.Maps maps = new CompanionBase.Maps();
                #region References
                // This forward entry is one of the pairs the reverse loop at the end turns around.
                maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
                #endregion
                #region Default DisplayName
                maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Checks_per_Update.Dflt);
                #endregion
                #region Default Description
                maps.AddDefaultDescription(s_name_INSTANCE, Str.The_number_of_checks_after_the_last_adjustment_before_the_next_adjustment_will_be_performed_.Dflt);
                #endregion
                #region Default VisibilityRule
                // ShowParameter is the default visibility used when nothing else overrides it for
                // this key.
                ParameterLib.DisplayableParameter.ShowStates defaultVisibilityRule = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
                maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultVisibilityRule);
                #endregion

                //Inherit the maps from base class without copying (which would not support the 
                //DisplayName, Description maps which are localized
                maps.AddFromBase(LimitedNumber_Companion.s_maps);

                //Create the inverse maps
                foreach(var refPair in maps.referenceNameFromPropertyName)
                {
                    // This runs after the base maps are merged, so inherited reference names also
                    // get reverse entries; each reference name must lead back to a single property
                    // name.
                    maps.propertyNameFromReferenceName.Add(refPair.Value, refPair.Key);
                }
                // The field is assigned only once the map, including its reverse entries, is
                // finished.
                s_maps = maps;
            }
        }
        #endregion
        #region ICopyable
        PARCOMPANION_LM_ChecksPerUpdate ICopyable<PARCOMPANION_LM_ChecksPerUpdate>.getCopy()
        {
            // The copy is made through the copy constructor, which passes the source to the base
            // copy logic.
            return new PARCOMPANION_LM_ChecksPerUpdate(this);
        }
        object ICopyable.getCopy_()
        {
            // The untyped copy delegates to the typed one, so both interfaces produce the same
            // kind of copy.
            return ((ICopyable<PARCOMPANION_LM_ChecksPerUpdate>)this).getCopy();
        }
        #endregion
    }
}
