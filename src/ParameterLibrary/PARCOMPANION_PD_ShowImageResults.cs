/*
 * Registers metadata for a button parameter that displays the normalized result image. The static
 * constructor runs once per type and writes the reference name first, then display text and
 * visibility. It finally derives the reverse name map from the forward one, and base code reaches
 * all of it through _Maps.
 */
using ParameterLib;
using Selmerix.Localization;
using Misc.Copying;
using Misc.Reflection;
using System.Collections.Generic;
using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary {
    /// <summary>
    /// The generic argument sets the value type handled by the base, here ButtonProperty.
    /// </summary>
    public class PARCOMPANION_PD_ShowImageResults : Companion_SimpleValue<ButtonProperty>, Misc.Copying.ICopyable<PARCOMPANION_PD_ShowImageResults> {
        #region Behavior Declarations
        #region Companion Declaration

        const string s_name_INSTANCE = "";

        /// <summary>
        /// readonly fixes the reference to this Maps object, but its contents are still filled in
        /// by the static constructor.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        protected override CompanionBase.Maps _Maps {
            get { return s_maps; }
        }
        #endregion

        #region PD_ShowImageResults Constructors
        /// <summary> This is the most fundamental constructor - all others should call it. </summary>
        public PARCOMPANION_PD_ShowImageResults(PropertyItem prop, bool isRoot) : base(prop, isRoot) {
        }
        public PARCOMPANION_PD_ShowImageResults(PARCOMPANION_PD_ShowImageResults src) : base(src) {
        }
        /// <summary>
        /// Builds the copy with the copy constructor, so copy behavior is that of the base class.
        /// </summary>
        PARCOMPANION_PD_ShowImageResults ICopyable<PARCOMPANION_PD_ShowImageResults>.getCopy() {
            return new PARCOMPANION_PD_ShowImageResults(this);
        }
        object ICopyable.getCopy_() {
            return ((ICopyable<PARCOMPANION_PD_ShowImageResults>)this).getCopy();
        }
        public PARCOMPANION_PD_ShowImageResults () {
        }
        #endregion

        #region ResourceID map - used but will need a spot in Inspection Companion too
        //Maps

        static PARCOMPANION_PD_ShowImageResults() {
            // Reused for each registration call so that every entry uses the same key.
            string name;
            DisplayableParameter.ShowStates state;

            // PropertyName -> ReferenceNames

            //Instance parameters:
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // DisplayNames

            //Instance parameters:
            name = s_name_INSTANCE;
            s_maps.AddDefaultDisplayName(name, "`Show Image Results");
            s_maps.AddDefaultDescription( name,
                                          "`Display the normalized result image based on our sensitivity setting."
                                        );
            // The plain shown state, stored as the default visibility rule for the instance key.
            state = DisplayableParameter.ShowStates.ShowParameter;
              s_maps.defaultVisibilityRuleFromName.Add( name, state );
              s_maps.requiresVisibilityRefreshOnModified.Add( name );
         
            // Override the default:
            foreach(System.Collections.Generic.KeyValuePair<string,string> referenceNameKVP in s_maps.referenceNameFromPropertyName) {
                // Iterates the forward map after all additions; with its one entry, it adds
                // exactly one reverse pair.
                s_maps.propertyNameFromReferenceName.Add(referenceNameKVP.Value, referenceNameKVP.Key);
            }
        }

        #endregion
        #endregion
    }
}
