/*
 * Describes a button-typed parameter that, per its description text, learns a normal pattern from
 * a dataset. Static construction registers its reference name, display name, description and
 * visibility in a Maps object private to this type. The base class obtains them through _Maps.
 */
using ParameterLib;
using Selmerix.Localization;
using Misc.Copying;
using Misc.Reflection;
using System.Collections.Generic;
using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary {
    public class PARCOMPANION_PD_LearnNormalPattern : Companion_SimpleValue <ButtonProperty>, ICopyable <PARCOMPANION_PD_LearnNormalPattern> {
        #region Behavior Declarations
        #region Companion Declaration

        const string s_name_INSTANCE = "";

        /// <summary>
        /// Each companion type declares its own static maps rather than sharing one in the base.
        /// Because of this, entries keyed by the same instance constant in other classes do not
        /// collide.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        protected override CompanionBase.Maps _Maps {
            get { return s_maps; }
        }
        #endregion

        #region PD_LearnNormalPattern Constructors
        /// <summary> This is the most fundamental constructor - all others should call it. </summary>
        public PARCOMPANION_PD_LearnNormalPattern( PropertyItem prop, bool isRoot ) : base( prop, isRoot ) {
        }
        public PARCOMPANION_PD_LearnNormalPattern( PARCOMPANION_PD_LearnNormalPattern src ) : base( src ) {
        }
        /// <summary>
        /// Returns a fresh companion through the copy constructor. It is reachable only through an
        /// ICopyable reference because it is an explicit implementation.
        /// </summary>
        PARCOMPANION_PD_LearnNormalPattern ICopyable <PARCOMPANION_PD_LearnNormalPattern>.getCopy() {
            return new PARCOMPANION_PD_LearnNormalPattern( this );
        }
        object ICopyable.getCopy_() {
            return ( ( ICopyable <PARCOMPANION_PD_LearnNormalPattern>  )this ).getCopy();
        }
        public PARCOMPANION_PD_LearnNormalPattern () {
        }
        #endregion

        #region ResourceID map - used but will need a spot in Inspection Companion too
        //Maps

        static PARCOMPANION_PD_LearnNormalPattern() {
            string name;
            DisplayableParameter.ShowStates state;

            // PropertyName -> ReferenceNames

            //Instance parameters:
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // DisplayNames

            //Instance parameters:
            name = s_name_INSTANCE;
            // Display name and description are literal strings here, whereas the inspection-name
            // companion takes its text from the localization resource.
            s_maps.AddDefaultDisplayName(name, "`Learn Normal Pattern");
            s_maps.AddDefaultDescription( name,
                                          "`This will use all of the images in Dataset A to create the normal pattern for this part.  Be sure to remove any obvious defects to prevent learning bad information."
                                        );
            state = DisplayableParameter.ShowStates.ShowParameter;
              s_maps.defaultVisibilityRuleFromName.Add( name, state );
              s_maps.requiresVisibilityRefreshOnModified.Add( name );
         
            // Override the default:
            foreach(System.Collections.Generic.KeyValuePair < string,string > referenceNameKVP in s_maps.referenceNameFromPropertyName) {
                // Must follow all forward registrations; a reference name added later would be
                // left without a reverse entry.
                s_maps.propertyNameFromReferenceName.Add(referenceNameKVP.Value, referenceNameKVP.Key);
            }
        }

        #endregion
        #endregion
    }
}
