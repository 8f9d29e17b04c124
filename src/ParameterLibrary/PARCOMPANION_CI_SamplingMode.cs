using RemoteClassLib;
using Selmerix.Localization;
using System;
using System.Collections.Generic;

using Misc;
using Misc.Copying;
using Misc.Enumerations;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using static RemoteClassLib.InspectionUpdateCommands;


namespace ParameterLibrary
{
    /// <summary>
    /// Companion that describes the E_CI_SAMPLING_MODE enum for the property grid; every map it
    /// fills is static and shared by all instances.
    /// </summary>
    public class PARCOMPANION_CI_SamplingMode : ParameterCompanionBase, ICopyable<PARCOMPANION_CI_SamplingMode>
    {
        //*********************************************************************
        // Internal Parameters (used to describe more than one parameter)
        //*********************************************************************
        private const string s_name_INSTANCE = "";


        //*********************************************************************
        // Standard Companion file fields
        //*********************************************************************
        protected static readonly CompanionBase.Maps s_maps =
            new CompanionBase.Maps();

        /// <summary>
        /// Set once in the static constructor; returned by DescribesType.
        /// </summary>
        private static readonly Type s_describesType;

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        //** 'local' call into parent
        static PARCOMPANION_CI_SamplingMode()
        {
            // add containing class to list of types we can describe
            s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.E_CI_SAMPLING_MODE);
            // Registers this class as the describer of E_CI_SAMPLING_MODE; this runs once, the
            // first time the type is touched.
            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_CI_SamplingMode));


            // map property names TO reference names
            s_maps.referenceNameFromPropertyName.Add(
                /*propertyName*/          s_name_INSTANCE,
                /*referenceName*/         "INSTANCE");
            //-------------------            -------------------


            // specify default Names (what properties show as in PropertyGrid)
            s_maps.AddDefaultDisplayName(
                /*reference name*/          s_name_INSTANCE,
                /*default Display Name*/    Str.Sample_Filter.Contrast);

            // The two display names are resolved and translated here, but the strings are not
            // stored in any map.
            MsgF mfCont = EnumGUITools.GetDisplayName(E_CI_SAMPLING_MODE.CONTRAST_MODE);
            MsgF mfSimp = EnumGUITools.GetDisplayName(E_CI_SAMPLING_MODE.SIMPLE_SAMPLING_MODE);
            string strCont = mfCont.ToTranslatedString();
            string strSimp = mfSimp.ToTranslatedString();
            //-------------------                -------------------


            // specify default Descriptions (what properties show commented when clicked in PropertyGrid)
            s_maps.AddDefaultDescription(
                /*reference name*/          s_name_INSTANCE,
                /*default Description*/     "");
            //-------------------                -------------------


            // specify default Visibility 
            ParameterLib.DisplayableParameter.ShowStates defaultVisibility = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            // Each reference name can appear only once in this map; adding it a second time would
            // throw.
            s_maps.defaultVisibilityRuleFromName.Add(
                /*reference name*/          s_name_INSTANCE,
                /*default visibility*/      defaultVisibility);

            // A change to this value makes the grid recompute visibility for the other parameters.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);


            // use a function to add a list of the default Localizable Enums for an enum type
            s_maps.AddEnumDefaults(
                /*reference name*/      s_name_INSTANCE,
                /*enumtype*/            typeof(RemoteClassLib.InspectionUpdateCommands.E_CI_SAMPLING_MODE));
            //-------------------        -------------------


            // auto generated reverse map of above
            // map reference names TO property names
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName) {
                // Builds the inverse map, so it must run after every referenceNameFromPropertyName
                // entry has been added. Duplicate reference names would throw here.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }


        } // end static constructor

        public PARCOMPANION_CI_SamplingMode(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_CI_SamplingMode(PARCOMPANION_CI_SamplingMode src)
            : base(src)
        {

        }

        public PARCOMPANION_CI_SamplingMode()
            : base()
        {
        }

        #region ICopyable<PARCOMPANION_CI_SamplingMode> Members

        /// <summary>
        /// Returns a new companion built through the copy constructor, so the copy shares the
        /// static maps.
        /// </summary>
        PARCOMPANION_CI_SamplingMode ICopyable<PARCOMPANION_CI_SamplingMode>.getCopy()
        {
            return new PARCOMPANION_CI_SamplingMode(this);
        }

        #endregion

        #region ICopyable Members

        public override Type DescribesType
        {
            get { return s_describesType; }
        }

        /// <summary>
        /// The non-generic copy forwards to the typed getCopy so both interfaces make the same
        /// copy.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return (this as ICopyable<PARCOMPANION_CI_SamplingMode>).getCopy();
        }

        #endregion
    } // end companionClass
} // end ns
