using InspectionManagerLib.Limits; 
using Selmerix.Localization;
using System.Diagnostics.Contracts;
using Misc;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using RemoteClassLib;
using Misc.Copying;
using ParameterLib;
using CompanionBase = Misc.PropertyDescriptionCompanion.CompanionBase;
using OurPropertyDescriptions = Misc.PropertyDescriptionCompanion.CompanionBase.Maps;

namespace ParameterLibrary
{
    /// <summary>
    /// Companion for the deviation a point may have before it is corrected, built on the
    /// limited-number companion.
    /// </summary>
    public class PARCOMPANION_AR_ShapeDeviationMaximum : LimitedNumber_Companion, ICopyable<PARCOMPANION_AR_ShapeDeviationMaximum>
    {
        #region Constructors
        public PARCOMPANION_AR_ShapeDeviationMaximum(Misc.Reflection.PropertyItem prop, bool isRoot): base(prop,isRoot) { }
        
        public PARCOMPANION_AR_ShapeDeviationMaximum(PARCOMPANION_AR_ShapeDeviationMaximum src) : base(src) { }

        public PARCOMPANION_AR_ShapeDeviationMaximum() : base() { }
        #endregion

        #region Companion Maps
        
        // ------- start of companion maps ---------

        #region property names
        private const string s_name_INSTANCE = "";
        #endregion //property names
            
        #region OurPropertyDescriptions
        protected static readonly CompanionBase.Maps s_maps;
        #endregion //Data

        protected override OurPropertyDescriptions _Maps { get { return s_maps; } }
        #endregion //Companion Maps

        #region Static Constructor (defines maps)
        /// <summary>
        /// The own name and description come first, then the limited-number base entries are merged
        /// in.
        /// </summary>
        static PARCOMPANION_AR_ShapeDeviationMaximum()
        {
            s_maps = new OurPropertyDescriptions();


            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Maximum_Deviation.Dflt);  
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.How_much_deviation_is_allowed_before_correcting_the_point_.Dflt);

            CompanionBase.s_maps.AddDefaultVisibility(s_maps, s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);

            // This brings in the base entries that describe the bounds of the limited number.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // This registers the completed maps and must come after the merge.
            OurPropertyDescriptions.AddPropertyToReferenceMap(s_maps);


        }

        #endregion //Static constructor

        #region ICopyable

        PARCOMPANION_AR_ShapeDeviationMaximum ICopyable<PARCOMPANION_AR_ShapeDeviationMaximum>.getCopy() { return new PARCOMPANION_AR_ShapeDeviationMaximum(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_AR_ShapeDeviationMaximum>)this).getCopy(); }

        #endregion // ICopyable
    }
}
