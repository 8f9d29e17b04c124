/*
 * Defines companion classes that describe two enum types from the inspection update commands as
 * displayable parameters. Each class's static constructor builds one Maps object, registers the
 * described enum type with CompanionBase.Provider, and fills in display name, description,
 * visibility rule, refresh flag and enum defaults. All of these are keyed by the empty property
 * name. Last, it derives the reverse name map from the forward one. Instances keep no maps of
 * their own; they return the shared static Maps through _Maps, and copies are made through the
 * ICopyable interface using the copy constructor.
 */
using System;

using Misc;                     
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;


using Selmerix;
using Selmerix.Localization;

using static RemoteClassLib.InspectionUpdateCommands;
using ParameterLib;

 

namespace ParameterLibrary
{
    /// <summary>
    /// Describes the FuzzyEdgeRemoval enum as one root-level parameter; every map entry uses the
    /// empty property name, which maps to the reference name INSTANCE.
    /// </summary>
    public class PARCOMPANION_CI_FuzzyEdgeRemoval : ParameterCompanionBase, ICopyable<PARCOMPANION_CI_FuzzyEdgeRemoval>
    { 
        #region fields ...................................................................

        const string s_name_INSTANCE = "";                                                          

        /// <summary>
        /// Built once in the static constructor and shared by every instance through _Maps.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        private static readonly Type s_describesType;   


        #endregion

        #region properties .................................................................

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }
        public override Type DescribesType { get { return s_describesType; } }

        #endregion

        #region constructors and initializers ..............................................
        public PARCOMPANION_CI_FuzzyEdgeRemoval(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_CI_FuzzyEdgeRemoval(PARCOMPANION_CI_FuzzyEdgeRemoval src) : base(src) { }

        public PARCOMPANION_CI_FuzzyEdgeRemoval() { }


        /// <summary>
        /// Runs once, before the first instance is created or a static member is accessed, so the
        /// provider registration below happens only from that point on.
        /// </summary>
        static PARCOMPANION_CI_FuzzyEdgeRemoval()                                                                    
        {                                                                                            
            s_maps = new CompanionBase.Maps();                                                      

            PARCOMPANION_CI_FuzzyEdgeRemoval.s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.FuzzyEdgeRemoval);
            // Links the enum type to this companion class in the provider, in addition to storing
            // it for DescribesType.
            CompanionBase.Provider.RegisterDescribedType(PARCOMPANION_CI_FuzzyEdgeRemoval.s_describesType, typeof(PARCOMPANION_CI_FuzzyEdgeRemoval));
                                                                                                                          
            // The forward map must be complete before the reverse-mapping loop at the end of this
            // constructor, since that loop copies only what is present.
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");                                 

            s_maps.AddDefaultDisplayName("", Str.Fuzzy_Edge_Removal.Dflt);                
            // The description text takes the localized direction string as a symbol argument
            // through Msg.S and Msg.Symbol.
            s_maps.AddDefaultDescription("", Msg.S(Str.Using_a_higher_level_requires_sharper_edges_and_suppresses_the_detection_of_slowly_varying_grayshades_.as_defects_features_Only_applies_to_variations_along_the_R0_minus_direction_.Dflt, Msg.Symbol(Str.DIRECTION_S_.Dflt)));
            // A fixed ShowParameter state, so this parameter's default visibility does not depend
            // on any other setting.
            var isLayoutOrApplication_maybe = DisplayableParameter.ShowStates.ShowParameter; ; ;
                                                                                                               
            s_maps.defaultVisibilityRuleFromName.Add("", isLayoutOrApplication_maybe);               
            // Marks the parameter so that modifying it calls for a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add("");                                      

            // Enum defaults are registered from the same enum type that the class describes.
            s_maps.AddEnumDefaults("", typeof(RemoteClassLib.InspectionUpdateCommands.FuzzyEdgeRemoval));   
                                                                                                     
            #region reverse mapping                                                                     
            // Inverts the forward map so a reference name such as INSTANCE leads back to the empty
            // property name.
            foreach (var pair in s_maps.referenceNameFromPropertyName)                                      
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);                      
            #endregion                                                                                  

        }
        #endregion
        #region Copying and Cloning [implement if root inherited class] .........................

        /// <summary>
        /// Implemented explicitly, so it is reached only through the interface; the copy
        /// constructor hands the copying to the base class.
        /// </summary>
        PARCOMPANION_CI_FuzzyEdgeRemoval ICopyable<PARCOMPANION_CI_FuzzyEdgeRemoval>.getCopy() { return new PARCOMPANION_CI_FuzzyEdgeRemoval(this); }
        /// <summary>
        /// Forwards the non-generic copy to the generic one, so both return the same kind of
        /// object.
        /// </summary>
        Object  ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_CI_FuzzyEdgeRemoval>)this).getCopy(); }

        #endregion
    }

    /// <summary>
    /// Follows the same pattern as the fuzzy edge removal companion, but describes the E_CI_FTYPE
    /// feature-type enum and has its own static maps and registration.
    /// </summary>
    public class PARCOMPANION_CI_FeatureType : ParameterCompanionBase, ICopyable<PARCOMPANION_CI_FeatureType>
    { 
        #region fields ...................................................................

        const string s_name_INSTANCE = "";                                                          

        /// <summary>
        /// Separate from the other companion's maps; each class's static field is built by its own
        /// static constructor.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        private static readonly Type s_describesType;   


        #endregion

        #region properties .................................................................

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }
        public override Type DescribesType { get { return s_describesType; } }

        #endregion

        #region constructors and initializers ..............................................
        public PARCOMPANION_CI_FeatureType(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_CI_FeatureType(PARCOMPANION_CI_FeatureType src) : base(src) { }

        public PARCOMPANION_CI_FeatureType() { }


        static PARCOMPANION_CI_FeatureType()                                                                    
        {                                                                                            
            s_maps = new CompanionBase.Maps();                                                      

            // The described type is the E_CI_FTYPE enum, and the same type is used for the enum
            // defaults below.
            PARCOMPANION_CI_FeatureType.s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.E_CI_FTYPE);
            CompanionBase.Provider.RegisterDescribedType(PARCOMPANION_CI_FeatureType.s_describesType, typeof(PARCOMPANION_CI_FeatureType));
                                                                                                                          
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");                                 

            s_maps.AddDefaultDisplayName("", Str.Feature_Type.Dflt);                
            // Unlike the other companion, this description is a plain localized string with no
            // symbol argument.
            s_maps.AddDefaultDescription("", Str.This_indicates_how_you_want_to_determine_features_.Dflt);
            var isLayoutOrApplication_maybe = DisplayableParameter.ShowStates.ShowParameter; ; ;
                                                                                                               
            s_maps.defaultVisibilityRuleFromName.Add("", isLayoutOrApplication_maybe);               
            s_maps.requiresVisibilityRefreshOnModified.Add("");                                      

            // Enum defaults are registered from E_CI_FTYPE, matching the type registered with the
            // provider.
            s_maps.AddEnumDefaults("", typeof(RemoteClassLib.InspectionUpdateCommands.E_CI_FTYPE));   
                                                                                                     
            #region reverse mapping                                                                     
            // Must stay after every addition to the forward map, otherwise the reverse lookup
            // misses entries.
            foreach (var pair in s_maps.referenceNameFromPropertyName)                                      
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);                      
            #endregion                                                                                  

        }
        #endregion
        #region Copying and Cloning [implement if root inherited class] .........................

        /// <summary>
        /// Copies go through the copy constructor, so the base class decides what is duplicated.
        /// </summary>
        PARCOMPANION_CI_FeatureType ICopyable<PARCOMPANION_CI_FeatureType>.getCopy() { return new PARCOMPANION_CI_FeatureType(this); }
        Object  ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_CI_FeatureType>)this).getCopy(); }

        #endregion
    }
}
