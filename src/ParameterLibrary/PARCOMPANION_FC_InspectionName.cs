/*
 * Supplies the metadata for one string-valued parameter to the generic companion code. A static
 * constructor fills a per-class Maps object once, and the base class reads it through the
 * overridden _Maps property. Instances are built from a property item, copied through ICopyable,
 * or created empty.
 */
using ParameterLib;
using Selmerix.Localization;
using Misc.Copying;
using Misc.Reflection;
using System.Collections.Generic;
using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary {
    public class PARCOMPANION_FC_InspectionName : Companion_SimpleValue<string>, Misc.Copying.ICopyable<PARCOMPANION_FC_InspectionName> {
        #region Behavior Declarations
        #region Companion Declaration

        const string s_name_INSTANCE = "";

        /// <summary>
        /// Static per class, so this type's metadata is kept apart from other companions. The field
        /// initializer runs before the static constructor body, so the maps already exist when that
        /// body fills them.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        protected override CompanionBase.Maps _Maps {
            get { return s_maps; }
        }
        #endregion

        #region FC_InspectionName Constructors
        /// <summary> This is the most fundamental constructor - all others should call it. </summary>
        public PARCOMPANION_FC_InspectionName(PropertyItem prop, bool isRoot) : base(prop, isRoot) {
        }
        public PARCOMPANION_FC_InspectionName(PARCOMPANION_FC_InspectionName src) : base(src) {
        }
        PARCOMPANION_FC_InspectionName ICopyable<PARCOMPANION_FC_InspectionName>.getCopy() {
            return new PARCOMPANION_FC_InspectionName(this);
        }
        /// <summary>
        /// The non-generic copy routes through the typed one, so both return a new object built by
        /// the copy constructor.
        /// </summary>
        object ICopyable.getCopy_() {
            return ((ICopyable<PARCOMPANION_FC_InspectionName>)this).getCopy();
        }
        public PARCOMPANION_FC_InspectionName () {
        }
        #endregion

        #region ResourceID map - used but will need a spot in Inspection Companion too
        //Maps

        static PARCOMPANION_FC_InspectionName() {
            string name;
            DisplayableParameter.ShowStates state;

            // PropertyName -> ReferenceNames

            //Instance parameters:
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // DisplayNames

            //Instance parameters:
            name = s_name_INSTANCE;
            // The default display name is taken from the localization resource rather than from a
            // literal string.
            s_maps.AddDefaultDisplayName(name, Str.Assigned_Inspection.Dflt);
            s_maps.AddDefaultDescription( name,
                                          Str.The_source_inspection_used_to_identify_the_feature_.Dflt
                                        );
            // This is the only default state in these companions other than ShowParameter: the
            // parameter is shown but disabled.
            state = DisplayableParameter.ShowStates.ShowParameterDisabled;
              s_maps.defaultVisibilityRuleFromName.Add( name, state );
              s_maps.requiresVisibilityRefreshOnModified.Add( name );
         
            // Override the default:
            foreach(System.Collections.Generic.KeyValuePair < string,string > referenceNameKVP in s_maps.referenceNameFromPropertyName) {
                // Runs after every reference name is registered, so the reverse lookup from
                // reference name to property name covers them all.
                s_maps.propertyNameFromReferenceName.Add(referenceNameKVP.Value, referenceNameKVP.Key);
            }
        }

        #endregion
        #endregion
    }
}
