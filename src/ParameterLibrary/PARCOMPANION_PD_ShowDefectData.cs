/*
 * Holds the static description of a boolean display toggle for defect data. A one-time static
 * constructor registers the parameter under a single instance key and gives it a name, description
 * and visible default. It then builds the reverse name lookup, and the overridden _Maps lets
 * shared base code read this class's entries.
 */
using ParameterLib;
using Selmerix.Localization;
using Misc.Copying;
using Misc.Reflection;
using System.Collections.Generic;
using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary {
    public class PARCOMPANION_PD_ShowDefectData : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_PD_ShowDefectData> {
        #region Behavior Declarations
        #region Companion Declaration

        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        /// <summary>
        /// Overriding this property ties the base class to this type's static maps instead of any
        /// other companion's.
        /// </summary>
        protected override CompanionBase.Maps _Maps {
            get { return s_maps; }
        }
        #endregion

        #region PD_ShowDefectData Constructors
        /// <summary> This is the most fundamental constructor - all others should call it. </summary>
        public PARCOMPANION_PD_ShowDefectData(PropertyItem prop, bool isRoot) : base(prop, isRoot) {
        }
        /// <summary>
        /// Both ICopyable implementations below end up calling this constructor.
        /// </summary>
        public PARCOMPANION_PD_ShowDefectData(PARCOMPANION_PD_ShowDefectData src) : base(src) {
        }
        PARCOMPANION_PD_ShowDefectData ICopyable<PARCOMPANION_PD_ShowDefectData>.getCopy() {
            return new PARCOMPANION_PD_ShowDefectData(this);
        }
        /// <summary>
        /// Non-generic entry point for copying; it casts to the typed interface and delegates, so
        /// there is a single copy path.
        /// </summary>
        object ICopyable.getCopy_() {
            return ((ICopyable<PARCOMPANION_PD_ShowDefectData>)this).getCopy();
        }
        public PARCOMPANION_PD_ShowDefectData () {
        }
        #endregion

        #region ResourceID map - used but will need a spot in Inspection Companion too
        //Maps

        static PARCOMPANION_PD_ShowDefectData() {
            string name;
            DisplayableParameter.ShowStates state;

            // PropertyName -> ReferenceNames

            //Instance parameters:
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // DisplayNames

            //Instance parameters:
            name = s_name_INSTANCE;
            s_maps.AddDefaultDisplayName(name, "`Show Defects");
            s_maps.AddDefaultDescription( name,
                                          "`Show the defect data (the color is based on whether the defect exceeds our size threshold or not)."
                                        );
            // Each entry is added once, so this setup relies on the static constructor running
            // only once per type, as C# guarantees.
            state = DisplayableParameter.ShowStates.ShowParameter;
              s_maps.defaultVisibilityRuleFromName.Add( name, state );
              s_maps.requiresVisibilityRefreshOnModified.Add( name );
         
            // Override the default:
            foreach(System.Collections.Generic.KeyValuePair < string,string > referenceNameKVP in s_maps.referenceNameFromPropertyName) {
                // Adds the reverse entry, mapping "INSTANCE" back to the instance key.
                s_maps.propertyNameFromReferenceName.Add(referenceNameKVP.Value, referenceNameKVP.Key);
            }
        }

        #endregion
        #endregion
    }
}
