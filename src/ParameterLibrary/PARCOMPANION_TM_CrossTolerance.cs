/*
 * Supplies the property metadata for a limited-number companion with a single entry,
 * reference-named "INSTANCE". Its static constructor records that entry's reference name, a
 * literal display name and description and an initial-setup visibility rule in a class-wide Maps
 * object. It then merges in the maps of LimitedNumber_Companion, and only after that builds the
 * reverse name lookup. Instances hand the shared maps to the base class through _Maps, and copying
 * goes through the copy constructor.
 */
using System;
using Selmerix.Localization;
using Misc.Copying;
using ParameterLib;
using ParameterLibrary;
using Misc.PropertyDescriptionCompanion;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    //*******************************************************************************
    /// <summary>
    /// Represents a companion.
    /// </summary>
    //*******************************************************************************
    public class PARCOMPANION_TM_CrossTolerance : LimitedNumber_Companion, ICopyable<PARCOMPANION_TM_CrossTolerance>
    {
        //-----------------------------------------------------------------
        #region private data
        private const String s_name_INSTANCE = "";
        /// <summary>
        /// Declares a static field with the same name as the one in LimitedNumber_Companion, so
        /// this class's maps stay separate. The base maps therefore have to be named through the
        /// class, as the merge below does.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();
        #endregion private data
        //-------------------------------------------------------------------
        #region protected methods
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }
        #endregion protected methods
        //-------------------------------------------------------------------
        #region constructor
        public PARCOMPANION_TM_CrossTolerance(Misc.Reflection.PropertyItem prop, Boolean isRoot)
            : base(prop, isRoot)
        {
        }
        //-------------------------------------------------------------------
        public PARCOMPANION_TM_CrossTolerance(PARCOMPANION_TM_CrossTolerance src)
            : base(src)
        {
        }
        //-----------------------------------------------------------------
        public PARCOMPANION_TM_CrossTolerance() : base() {}
        #endregion constructor
        //-------------------------------------------------------------------
        #region static initializations
        static PARCOMPANION_TM_CrossTolerance()
        {
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "Cross Tolerance");
            s_maps.AddDefaultDescription(s_name_INSTANCE, "??? Not provided ???");
            // No visibility-refresh flag is registered for this entry.
            s_maps.defaultVisibilityRuleFromName[s_name_INSTANCE] = DisplayableParameter.ShowStates.InitialSetupParameter;

            // Inherit plistBaseLimitedNumber
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // Placed after AddFromBase, so any reference names the merge adds to the forward map
            // are inverted too.
            foreach (var map in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(map.Value, map.Key);
            }
        }
        #endregion static initializations
        //-------------------------------------------------------------------
        #region ICopyable Interface Methods
        PARCOMPANION_TM_CrossTolerance ICopyable<PARCOMPANION_TM_CrossTolerance>.getCopy() { return new PARCOMPANION_TM_CrossTolerance(this); }
        /// <summary>
        /// The typed and untyped copy methods share one path, so both return a new instance built
        /// from this one.
        /// </summary>
        Object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_TM_CrossTolerance>)this).getCopy(); }
        #endregion ICopyable Interface Methods
        //============================================================
    }
}
