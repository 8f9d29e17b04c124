/*
 * Defines the companion for a button parameter that displays the current part difference image.
 * Its metadata lives in one static Maps, populated by the static constructor before any instance
 * or static member is used. The base class reads it through _Maps, and copying goes through the
 * copy constructor.
 */
using ParameterLib;
using Selmerix.Localization;
using Misc.Copying;
using Misc.Reflection;
using System.Collections.Generic;
using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary {
    public class PARCOMPANION_PD_ShowImageDifference : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_PD_ShowImageDifference> {
        #region Behavior Declarations
        #region Companion Declaration

        /// <summary>
        /// Constant key shared by the reference-name, display-name, description and visibility
        /// entries below.
        /// </summary>
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        protected override CompanionBase.Maps _Maps {
            get { return s_maps; }
        }
        #endregion

        #region PD_ShowImageDifference Constructors
        /// <summary> This is the most fundamental constructor - all others should call it. </summary>
        public PARCOMPANION_PD_ShowImageDifference(PropertyItem prop, bool isRoot) : base(prop, isRoot) {
        }
        /// <summary>
        /// The copy source is passed straight to the base; this class declares no instance fields
        /// of its own to copy.
        /// </summary>
        public PARCOMPANION_PD_ShowImageDifference(PARCOMPANION_PD_ShowImageDifference src) : base(src) {
        }
        PARCOMPANION_PD_ShowImageDifference ICopyable<PARCOMPANION_PD_ShowImageDifference>.getCopy() {
            return new PARCOMPANION_PD_ShowImageDifference(this);
        }
        object ICopyable.getCopy_() {
            return ((ICopyable<PARCOMPANION_PD_ShowImageDifference>)this).getCopy();
        }
        /// <summary>
        /// Creates a companion with no property item; only the base parameterless constructor runs.
        /// </summary>
        public PARCOMPANION_PD_ShowImageDifference () {
        }
        #endregion

        #region ResourceID map - used but will need a spot in Inspection Companion too
        //Maps

        static PARCOMPANION_PD_ShowImageDifference() {
            string name;
            DisplayableParameter.ShowStates state;

            // PropertyName -> ReferenceNames

            //Instance parameters:
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // DisplayNames

            //Instance parameters:
            name = s_name_INSTANCE;
            // Literal display name; editing it affects only this type's maps.
            s_maps.AddDefaultDisplayName(name, "`Show Image Difference");
            s_maps.AddDefaultDescription( name,
                                          "`Display the current part difference image."
                                        );
            state = DisplayableParameter.ShowStates.ShowParameter;
              s_maps.defaultVisibilityRuleFromName.Add( name, state );
              // Flags the parameter for a visibility refresh when it is modified, as every
              // companion here does.
              s_maps.requiresVisibilityRefreshOnModified.Add( name );
         
            // Override the default:
            foreach(System.Collections.Generic.KeyValuePair<string,string> referenceNameKVP in s_maps.referenceNameFromPropertyName) {
                // Builds propertyNameFromReferenceName from the single forward entry, mapping
                // "INSTANCE" back to the instance key.
                s_maps.propertyNameFromReferenceName.Add(referenceNameKVP.Value, referenceNameKVP.Key);
            }
        }

        #endregion
        #endregion
    }
}
