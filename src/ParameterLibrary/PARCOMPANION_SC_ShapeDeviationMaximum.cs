using InspectionManagerLib.Limits; 
using Selmerix.Localization;
using RemoteClassLib;
using System.Diagnostics.Contracts;
using Misc;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;
using ParameterLib;
using CompanionBase = Misc.PropertyDescriptionCompanion.CompanionBase;
using OurPropertyDescriptions = Misc.PropertyDescriptionCompanion.CompanionBase.Maps;

namespace ParameterLibrary
{
    /// <summary>
    /// Companion for the maximum cross-section deviation, meaning how much the distance between the
    /// two sides may vary at each vertex.
    /// </summary>
    public class PARCOMPANION_SC_ShapeDeviationMaximum : ScalarLimitsWithRetroSpec_Companion, ICopyable<PARCOMPANION_SC_ShapeDeviationMaximum>
    {
        #region Constructors
        public PARCOMPANION_SC_ShapeDeviationMaximum(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop,isRoot) { }

        public PARCOMPANION_SC_ShapeDeviationMaximum(PARCOMPANION_SC_ShapeDeviationMaximum src) : base(src) { }

        public PARCOMPANION_SC_ShapeDeviationMaximum() : base() { }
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
        /// The own display name and description are set before the base scalar-limit maps are
        /// merged in.
        /// </summary>
        static PARCOMPANION_SC_ShapeDeviationMaximum()
        {
            s_maps = new OurPropertyDescriptions();


            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Maximum_Cross_Section_Deviation.Dflt);  
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Defines_the_maximum_allowable_deviation_of_the_distance_between_the_two_sides_for_each_vertex_.Dflt);

            CompanionBase.s_maps.AddDefaultVisibility(s_maps, s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);

            // This pulls in the entries that describe the limit's own members, which this class
            // does not define itself.
            s_maps.AddFromBase(ScalarLimitsWithRetroSpec_Companion.s_maps);

            // This call registers the finished maps. It must stay after the merge so the inherited
            // entries are included.
            OurPropertyDescriptions.AddPropertyToReferenceMap(s_maps);

        }

        #endregion //Static constructor

        #region ICopyable

        PARCOMPANION_SC_ShapeDeviationMaximum ICopyable<PARCOMPANION_SC_ShapeDeviationMaximum>.getCopy() { return new PARCOMPANION_SC_ShapeDeviationMaximum(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_SC_ShapeDeviationMaximum>)this).getCopy(); }

        #endregion // ICopyable

    }


}
