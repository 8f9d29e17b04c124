/*
 * Supplies the property metadata for a selectable list of strings with a single entry,
 * reference-named "INSTANCE". The static constructor fills one class-wide Maps object with that
 * entry's reference name, its localized default display name and description, its default
 * visibility rule and a refresh-on-modify flag, then builds the reverse name lookup from the
 * forward one. Instances return that shared object through _Maps, and both ICopyable methods make
 * copies through the copy constructor.
 */
using System;
using Selmerix.Localization;
using Misc.Copying;
using ParameterLib;
using ParameterLibrary;
using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary
{
    //*******************************************************************************
    /// <summary>
    /// Represents a companion.
    /// </summary>
    //*******************************************************************************
    public class PARCOMPANION_FC_MachinePartList : Companion_SelectableList<String>, ICopyable<PARCOMPANION_FC_MachinePartList>
    {
        //-----------------------------------------------------------------
        #region private data
        private const String s_name_INSTANCE = "";
        /// <summary>
        /// Filled once by the static constructor, which the runtime runs before the first instance
        /// is created, so every instance sees the complete maps through _Maps.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();
        #endregion private data
        //-------------------------------------------------------------------
        #region protected methods
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }
        #endregion protected methods
        //-------------------------------------------------------------------
        #region constructor
        public PARCOMPANION_FC_MachinePartList(Misc.Reflection.PropertyItem prop, Boolean isRoot)
            : base(prop, isRoot)
        {
        }
        //-------------------------------------------------------------------
        public PARCOMPANION_FC_MachinePartList(PARCOMPANION_FC_MachinePartList src)
            : base(src)
        {
        }
        //-----------------------------------------------------------------
        public PARCOMPANION_FC_MachinePartList() : base() {}
        #endregion constructor
        //-------------------------------------------------------------------
        #region static initializations
        static PARCOMPANION_FC_MachinePartList()
        {
            // The loop at the end of this constructor inverts the forward pairing registered here.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Machine_Part.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Selects_which_machine_part_is_used_for_feature_correlation_.Dflt);
            // This is an indexer assignment, so it replaces any earlier rule for the key instead
            // of adding a second one.
            s_maps.defaultVisibilityRuleFromName[s_name_INSTANCE] = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Runs after every forward entry has been added, so the reverse map gets all of them;
            // here it maps "INSTANCE" back to s_name_INSTANCE.
            foreach (var map in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(map.Value, map.Key);
            }
        }
        #endregion static initializations
        //-------------------------------------------------------------------
        #region ICopyable Interface Methods
        PARCOMPANION_FC_MachinePartList ICopyable<PARCOMPANION_FC_MachinePartList>.getCopy() { return new PARCOMPANION_FC_MachinePartList(this); }
        /// <summary>
        /// Forwards to the typed getCopy, so both interface paths build the copy the same way.
        /// </summary>
        Object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_FC_MachinePartList>)this).getCopy(); }
        #endregion ICopyable Interface Methods
        //============================================================
    }
}
