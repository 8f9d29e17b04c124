using Misc.PropertyDescriptionCompanion;
using ParameterLib;
using Selmerix.Localization;
using CompanionBase = Misc.PropertyDescriptionCompanion.CompanionBase;
using OurPropertyDescriptions = Misc.PropertyDescriptionCompanion.CompanionBase.Maps;
using Misc.Copying;
using Misc;
using Misc.Reflection;

namespace ParameterLibrary
{
    /// <summary>
    /// Companion for the range of valid distances, a tolerance interval with a nominal value.
    /// </summary>
    public class PARCOMPANION_DI_Distance : ToleranceIntervalWithNominal2_Companion, ICopyable<PARCOMPANION_DI_Distance>
    {
        #region Constructors
        public PARCOMPANION_DI_Distance(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop,isRoot) { }

        public PARCOMPANION_DI_Distance(PARCOMPANION_DI_Distance src) : base(src) { }

        public PARCOMPANION_DI_Distance() : base() { }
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
        /// The own name and description are added first, then the tolerance-interval base entries
        /// are merged in.
        /// </summary>
        static PARCOMPANION_DI_Distance()
        {
            s_maps = new OurPropertyDescriptions();


            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Distance_Limits.Dflt);  
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Defines_the_range_of_valid_distances_.Dflt);

            CompanionBase.s_maps.AddDefaultVisibility(s_maps, s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);

            // This supplies the descriptions for the interval's nominal and bound members, which
            // this class does not define itself.
            s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);

            // This registers the completed maps and must stay after the merge so the inherited
            // entries are included.
            OurPropertyDescriptions.AddPropertyToReferenceMap(s_maps);

        }

        #endregion //Static constructor

        #region ICopyable

        PARCOMPANION_DI_Distance ICopyable<PARCOMPANION_DI_Distance>.getCopy() { return new PARCOMPANION_DI_Distance(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_DI_Distance>)this).getCopy(); }

        #endregion // ICopyable
    }
}
