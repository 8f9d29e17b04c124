/*
 * Provides the companion for a boolean toggle that shows the inspection search region. Each
 * instance hands metadata lookups to this type's static maps through _Maps. The static constructor
 * registers the single instance parameter's names, description, default visibility and refresh
 * requirement, then mirrors reference names back to property names.
 */
using ParameterLib;
using Selmerix.Localization;
using Misc.Copying;
using Misc.Reflection;
using System.Collections.Generic;
using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary {
    public class PARCOMPANION_PD_ShowInspectionROI : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_PD_ShowInspectionROI> {
        #region Behavior Declarations
        #region Companion Declaration

        /// <summary>
        /// All entries below share this key; using a different one would split the parameter's
        /// metadata across keys.
        /// </summary>
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        /// <summary>
        /// Returns the same static object for every instance, so changes to the maps affect all
        /// instances of this type.
        /// </summary>
        protected override CompanionBase.Maps _Maps {
            get { return s_maps; }
        }
        #endregion

        #region PD_ShowInspectionROI Constructors
        /// <summary> This is the most fundamental constructor - all others should call it. </summary>
        public PARCOMPANION_PD_ShowInspectionROI(PropertyItem prop, bool isRoot) : base(prop, isRoot) {
        }
        /// <summary>
        /// Copy constructor used by both getCopy paths.
        /// </summary>
        public PARCOMPANION_PD_ShowInspectionROI(PARCOMPANION_PD_ShowInspectionROI src) : base(src) {
        }
        PARCOMPANION_PD_ShowInspectionROI ICopyable<PARCOMPANION_PD_ShowInspectionROI>.getCopy() {
            return new PARCOMPANION_PD_ShowInspectionROI(this);
        }
        object ICopyable.getCopy_() {
            return ((ICopyable<PARCOMPANION_PD_ShowInspectionROI>)this).getCopy();
        }
        public PARCOMPANION_PD_ShowInspectionROI () {
        }
        #endregion

        #region ResourceID map - used but will need a spot in Inspection Companion too
        //Maps

        static PARCOMPANION_PD_ShowInspectionROI() {
            string name;
            DisplayableParameter.ShowStates state;

            // PropertyName -> ReferenceNames

            //Instance parameters:
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // DisplayNames

            //Instance parameters:
            name = s_name_INSTANCE;
            s_maps.AddDefaultDisplayName(name, "`Show Inspection Region");
            s_maps.AddDefaultDescription( name,
                                          "`Show where we are searching for pattern defects."
                                        );
            // Uses the shown state, the same as the other toggles here.
            state = DisplayableParameter.ShowStates.ShowParameter;
              s_maps.defaultVisibilityRuleFromName.Add( name, state );
              // Registered so that modifying this toggle is tied to a visibility refresh.
              s_maps.requiresVisibilityRefreshOnModified.Add( name );
         
            // Override the default:
            foreach(System.Collections.Generic.KeyValuePair < string,string > referenceNameKVP in s_maps.referenceNameFromPropertyName) {
                // Completes the two-way mapping between "INSTANCE" and the instance key.
                s_maps.propertyNameFromReferenceName.Add(referenceNameKVP.Value, referenceNameKVP.Key);
            }
        }

        #endregion
        #endregion
    }
}
