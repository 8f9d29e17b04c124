using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;
using ParameterLib;
using ParameterLibrary;
using InspectionManagerLib.Limits;
using Selmerix.Localization;

namespace MiviLor
{
    /// <summary>
    /// The "describes" type is used elsewhere.
    /// This class stategetizes how components interact.
    /// </summary>
    class MiviLorClientBase
    {
        /// <summary>
        /// Stands in for the describing type's Min and Max properties so the base companion has
        /// something to reflect over.
        /// </summary>
        public decimal _Min { get; set; }
        public decimal _Max { get; set; }
    }



    /// <summary>
    /// The "describes" type is used elsewhere.
    /// This class stategetizes how components interact.
    /// </summary>
    class MiviLorClient : MiviLorClientBase, IMiviLorRetroSpec
    {
        public decimal _Reject { get; set; }
        public decimal _Warning { get; set; }
        /// <summary>
        /// The setter is private, so the mode can be read through the companion but not set through
        /// it.
        /// </summary>
        public RetroLimitsMode _LimitsMode { get; private set; }
        public RetroLimitsMode _RetroLimitMode { get { return _LimitsMode; } private set { _LimitsMode = value; } }
    }


    /// <summary>
    /// Just another example.
    /// </summary>
    public class ExampleCompanion_ClientBaseCompanion : ParameterCompanionBase
    {

        /// <summary>
        /// Left empty: the derived ExampleCompanion merges these maps, which add no entries of
        /// their own.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public override Type DescribesType { get { return typeof(MiviLorClientBase); } }



        public ExampleCompanion_ClientBaseCompanion(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }
        public ExampleCompanion_ClientBaseCompanion(ExampleCompanion_ClientBaseCompanion src) : base(src)
        { }
        public ExampleCompanion_ClientBaseCompanion() : base()
        { }


    }

    /// <summary>
    /// This companion is modeled as an instance class because its companion functionality
    /// is specific to a particular instance. Because someone doesn't want a companion
    /// for each object type, or multiple companions for the same types.
    /// 
    /// For singular companion objects, the generic class method is nice.
    /// </summary>
    public class ExampleCompanion_ICompanioExampleRetroSpec : ParameterCompanionBase
    {


        /// <summary>
        /// This companion builds its maps per instance, so the same key can be reused across
        /// instances without blending their settings.
        /// </summary>
        private const string s_name_INSTANCE = "";


        public const string s_name_RetroLimitMode = "_RetroLimitMode";



        // Instance fields which vary from final companion to final companion
        // Minimal use of PropertyInfo, only effects user's property name typos
        private readonly PropertyInfo s_propRetroLimitMode; 
        /// <summary>
        /// Set once in the constructor. It decides which type MakePropInfo searches for the mode
        /// property.
        /// </summary>
        private readonly Type m_describesType;



        // Provides advantages over "protected", which couldnt' be extended
        // over the inherited/overridden _Maps calls
        public CompanionBase.Maps _BaseMaps { get { return m_maps; } }

        // Then hash methods are the same as referrenced in managed methods
        protected override CompanionBase.Maps _Maps {  get { return m_maps; } }



        // To make it reentrant and completely interesting, we can't use separately created statics, because
        // multiple instances would blend settings together
        private readonly CompanionBase.Maps m_maps = new CompanionBase.Maps();


        /// <summary>
        /// DescribesType must be set before the TypeAndMaps are built below, because that code
        /// reads this property.
        /// </summary>
        public override Type DescribesType { get { return m_describesType; } }



        /// <summary>
        /// This setting depends on some features included in RETROSPEC, but in many but not all references.
        /// So we hid it away here and use it in cooperation with similar classes.
        /// 
        /// 
        /// RETROSPEC features mean that every INTERVAL in a project has a RetroLimitMode, or
        /// other commonly referenced feature. The presence of one or more of those features
        /// means that the instance should use this class, or one of its friends, to define
        /// its companion/descriptors for running in ChromaSPEC.
        /// </summary>
        /// <param name="describesType"></param>
        public ExampleCompanion_ICompanioExampleRetroSpec(Type describesType)
        {


            // This is assigned first, because the TypeAndMaps construction further down reads
            // DescribesType.
            m_describesType = describesType;


            m_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            m_maps.referenceNameFromPropertyName.Add(s_name_RetroLimitMode, "Retro Limits Mode");


            // The instance entry gets an empty name and description. The merging companion
            // supplies its own values, which should win if AddFromBase keeps existing keys.
            m_maps.AddDefaultDisplayName(s_name_INSTANCE, "");
            m_maps.AddDefaultDisplayName(s_name_RetroLimitMode,Str.Limits_Mode.ToleranceLimits);


            m_maps.AddDefaultDescription(s_name_INSTANCE, "");
            m_maps.AddDefaultDescription(s_name_RetroLimitMode, "`Specifies the RETRO-SPEC limits mode, optionally reversing meanings of Reject/Warning");


            const DisplayableParameter.ShowStates ss_show = DisplayableParameter.ShowStates.ShowParameter;
            const DisplayableParameter.ShowStates ss_hide = DisplayableParameter.ShowStates.HideParameter;

            m_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ss_show);
            // The mode selector starts hidden while the instance itself is shown.
            m_maps.defaultVisibilityRuleFromName.Add(s_name_RetroLimitMode, ss_hide);



            // This is referenced by property names to then check visibility (ie reentrant)
            // so we need to make sure people can reference its base class properties
            CompanionBase.TypeAndMaps tm = new CompanionBase.TypeAndMaps(this.DescribesType, m_maps);

            // The mode property must exist on the describing type passed in, or the lookup fails
            // during construction.
            CompanionBase.MakePropInfo(tm, s_name_RetroLimitMode, ref s_propRetroLimitMode);


            // Create reverse mapping table
            foreach (KeyValuePair<string, string> kvp in m_maps.referenceNameFromPropertyName)
            {
                m_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }



        }





    }

    





    /// <summary>
    /// The client side code would reference this class. This class also carries forward,
    /// and extends features of the RetroSpec implementation.
    /// </summary>
    public class ExampleCompanion : ExampleCompanion_ClientBaseCompanion, ICopyable<ExampleCompanion>
    {




        /// <summary>
        /// Empty key for the tolerance value as a whole. This class adds the Reject and Warning
        /// entries to the maps it inherits.
        /// </summary>
        private const string s_name_INSTANCE = "";

        public const string s_name_Reject       = "_Reject";
        public const string s_name_Warning      = "_Warning";

        // Becomes a usable internal default map later
        protected static readonly CompanionBase.Maps s_maps                 = new CompanionBase.Maps();


        private static readonly PropertyInfo s_propReject;
        private static readonly PropertyInfo s_propWarning;





        // Child companions are statically defined copies for its companion functionality 
        // expected independent objects.
        private static ExampleCompanion_ClientBaseCompanion s_companion_Base = new ExampleCompanion_ClientBaseCompanion();




        // Bass Companion has an instance component which is specific to its derived class,
        // so we must create our component ahead of time, but because we use this for singular
        // nothing brand new is even created.
        private static ExampleCompanion_ICompanioExampleRetroSpec s_comanion_IRetroSpec = new ExampleCompanion_ICompanioExampleRetroSpec(typeof(MiviLorClient));




        // Must change for each class
        private static readonly Type s_describesType = typeof(ToleranceIntervalWithNominal2_WithRetroSpec);

        // Not really needed for a more thorough organization
        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }


        public override Type DescribesType
        {
            get { return s_describesType; }
        }

        /// <summary>
        /// This companion assists and defines how certain data members are represented
        /// in the GUI, or in WMI messages from ChromaSPEC to this components, or to
        /// CHROMASPEC from RETROSPEC.
        /// 
        /// 
        /// </summary>
        static ExampleCompanion()
        {




            // This registers the described type to this companion type.
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(ExampleCompanion));


            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.referenceNameFromPropertyName.Add(s_name_Reject, "Reject");
            s_maps.referenceNameFromPropertyName.Add(s_name_Warning, "Warning");




            const DisplayableParameter.ShowStates ss_show = DisplayableParameter.ShowStates.ShowParameter;
            const DisplayableParameter.ShowStates ss_hide = DisplayableParameter.ShowStates.HideParameter;

            // Warning starts hidden and Reject shown. IsWarningProperty can reverse which one is
            // treated as the warning limit.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ss_show);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Warning, ss_hide);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Reject, ss_show);


            CompanionBase.TypeAndMaps tm = new CompanionBase.TypeAndMaps(s_describesType, s_maps);

            CompanionBase.MakePropInfo(tm, s_name_Reject, ref s_propReject);
            CompanionBase.MakePropInfo(tm, s_name_Warning, ref s_propWarning);


            // This makes RETROSPEC visibility-defaults-rules work when combined with
            // the Property-Companion base.


            // Combines the RetroSpec with the base contract
            s_maps.AddFromBase(s_comanion_IRetroSpec._BaseMaps);
            s_maps.AddFromBase(ExampleCompanion_ClientBaseCompanion.s_maps);








            // Create reverse mapping table
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                // This is built after both merges, so a reference name that appears in both merged
                // maps would make Add throw.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }


        } // End static ctor




        /// <summary>
        /// This method is conditionally considered for each contract item (property) we
        /// return from this callback
        /// </summary>
        /// <param name="context"></param>
        /// <param name="propertyNamePath"></param>
        /// <returns></returns>
        public override bool IsWarningProperty(CompanionBase.Context context, string propertyNamePath)
        {
            bool visibility_swap = false;
            object omode = GetObjectByName(context, ExampleCompanion_ICompanioExampleRetroSpec.s_name_RetroLimitMode);

            // If the mode cannot be found, no property is reported as the warning.
            if (omode == null)
                return false;
            
            // This is an unboxing cast, so a value that is not a RetroLimitsMode throws
            // InvalidCastException.
            var mode = (RetroLimitsMode)omode;



            // Both Exclusive and AboveLimitGood swap the roles; every other mode keeps the normal
            // meaning.
            if (mode == RetroLimitsMode.Exclusive)
                visibility_swap = true;

            if (mode == RetroLimitsMode.AboveLimitGood)
                visibility_swap = true;



            // Preserve pattern and make use of XOR
            if (visibility_swap)
            {
                // The comparison is an exact, case-sensitive match against the short property
                // name, so nested paths never match.
                if (s_name_Reject == propertyNamePath)
                return true;
            }
            else
            {
                if (s_name_Warning == propertyNamePath)
                return true;
            }

            
            return false;
        }





        /// <summary>
        /// These overrides only forward to the base, leaving a place where later rules can be
        /// added.
        /// </summary>
        public override bool CanShowByNormalRules(CompanionBase.Context context, string propertyNamePath)
        {



            return base.CanShowByNormalRules(context, propertyNamePath);
        }



        /// <summary>
        /// Derived classes have the option to use rules or ignore this function.
        /// </summary>
        /// <returns></returns>
        public override string GetPropertyDisplayName(CompanionBase.Context context, string propertyNamePath)
        {
            return base.GetPropertyDisplayName(context, propertyNamePath);
        }


        public override bool IsPropertyEnabled(CompanionBase.Context context, string propertyNamePath)
        {
            return base.IsPropertyEnabled(context, propertyNamePath);
        }




        //////////////////////////////////////////////////
        // Fulfill ICopyable contract and assist children
        //

        public ExampleCompanion(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }
        public ExampleCompanion(ExampleCompanion src) : base(src)
        { }
        public ExampleCompanion() : base()
        { }


        /// <summary>
        /// ICopyable interface. Returns copy of this companion.
        /// </summary>
        /// <returns></returns>
        ExampleCompanion ICopyable<ExampleCompanion>.getCopy()
        {
            return new ExampleCompanion(this);
        }


        /// <summary>
        /// ICopyable interface. Returns copy of this companion.
        /// </summary>
        /// <returns></returns>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<ExampleCompanion>)this).getCopy();
        }



    } // End class



}
