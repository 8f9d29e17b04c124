/*
 * Describes a boolean parameter that, per its description, limits the defect display to defects
 * over the size threshold. Its static constructor fills this class's Maps with a reference name,
 * display name, description, visibility rule and refresh flag, then inverts the reference-name
 * map. Instances expose those maps to the base through _Maps and copy through ICopyable.
 */
using ParameterLib;
using Selmerix.Localization;
using Misc.Copying;
using Misc.Reflection;
using System.Collections.Generic;
using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary {
    public class PARCOMPANION_PD_ShowOnlyFailingDefects : Companion_SimpleValue <bool>, ICopyable <PARCOMPANION_PD_ShowOnlyFailingDefects> {
        #region Behavior Declarations
        #region Companion Declaration

        /// <summary>
        /// Single key for the instance parameter in all of this class's maps.
        /// </summary>
        const string s_name_INSTANCE = "";

        /// <summary>
        /// Kept separate from other companions' maps even though they use the same key constant
        /// value.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        protected override CompanionBase.Maps _Maps {
            get { return s_maps; }
        }
        #endregion

        #region PD_ShowOnlyFailingDefects Constructors
        /// <summary> This is the most fundamental constructor - all others should call it. </summary>
        public PARCOMPANION_PD_ShowOnlyFailingDefects(PropertyItem prop, bool isRoot) : base(prop, isRoot) {
        }
        public PARCOMPANION_PD_ShowOnlyFailingDefects(PARCOMPANION_PD_ShowOnlyFailingDefects src) : base(src) {
        }
        /// <summary>
        /// Explicit interface method that returns a new instance built by the copy constructor.
        /// </summary>
        PARCOMPANION_PD_ShowOnlyFailingDefects ICopyable<PARCOMPANION_PD_ShowOnlyFailingDefects>.getCopy() {
            return new PARCOMPANION_PD_ShowOnlyFailingDefects(this);
        }
        object ICopyable.getCopy_() {
            return ((ICopyable<PARCOMPANION_PD_ShowOnlyFailingDefects>)this).getCopy();
        }
        public PARCOMPANION_PD_ShowOnlyFailingDefects () {
        }
        #endregion

        #region ResourceID map - used but will need a spot in Inspection Companion too
        //Maps

        static PARCOMPANION_PD_ShowOnlyFailingDefects() {
            string name;
            DisplayableParameter.ShowStates state;

            // PropertyName -> ReferenceNames

            //Instance parameters:
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // DisplayNames

            //Instance parameters:
            name = s_name_INSTANCE;
            // Literal display text; editing it affects only this class's maps.
            s_maps.AddDefaultDisplayName(name, "`Show Only Failing Defects");
            s_maps.AddDefaultDescription( name,
                                          "`When enabled we only show defects larger than our threshold as red.  When disabled we will also show all defects smaller than our threshold in green."
                                        );
            state = DisplayableParameter.ShowStates.ShowParameter;
              s_maps.defaultVisibilityRuleFromName.Add( name, state );
              // Adds the parameter to the names whose modification requires a visibility refresh.
              s_maps.requiresVisibilityRefreshOnModified.Add( name );
         
            // Override the default:
            foreach(System.Collections.Generic.KeyValuePair < string,string > referenceNameKVP in s_maps.referenceNameFromPropertyName) {
                // The reverse map is derived here rather than written by hand, so only the forward
                // entry needs editing.
                s_maps.propertyNameFromReferenceName.Add(referenceNameKVP.Value, referenceNameKVP.Key);
            }
        }

        #endregion
        #endregion
    }
}
