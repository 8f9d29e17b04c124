/*
 * Supplies the companion metadata for a button parameter that displays the learned mean template
 * image. The static constructor registers the instance parameter's reference name, display name,
 * description, default visibility and refresh flag in this class's static Maps. It then derives
 * the reverse name map, and the base class reaches the maps through _Maps.
 */
using ParameterLib;
using Selmerix.Localization;
using Misc.Copying;
using Misc.Reflection;
using System.Collections.Generic;
using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary {
    public class PARCOMPANION_PD_ShowTemplateMean : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_PD_ShowTemplateMean> {
        #region Behavior Declarations
        #region Companion Declaration

        const string s_name_INSTANCE = "";

        /// <summary>
        /// Owned by this type alone; the field initializer runs before the static constructor, so
        /// s_maps is never null there.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        protected override CompanionBase.Maps _Maps {
            get { return s_maps; }
        }
        #endregion

        #region PD_ShowTemplateMean Constructors
        /// <summary> This is the most fundamental constructor - all others should call it. </summary>
        public PARCOMPANION_PD_ShowTemplateMean(PropertyItem prop, bool isRoot) : base(prop, isRoot) {
        }
        /// <summary>
        /// Copy constructor; the class declares no fields, so all copied state belongs to the base.
        /// </summary>
        public PARCOMPANION_PD_ShowTemplateMean(PARCOMPANION_PD_ShowTemplateMean src) : base(src) {
        }
        PARCOMPANION_PD_ShowTemplateMean ICopyable<PARCOMPANION_PD_ShowTemplateMean>.getCopy() {
            return new PARCOMPANION_PD_ShowTemplateMean(this);
        }
        /// <summary>
        /// Hands off to the typed getCopy, keeping one copy path for both interfaces.
        /// </summary>
        object ICopyable.getCopy_() {
            return ((ICopyable<PARCOMPANION_PD_ShowTemplateMean>)this).getCopy();
        }
        public PARCOMPANION_PD_ShowTemplateMean () {
        }
        #endregion

        #region ResourceID map - used but will need a spot in Inspection Companion too
        //Maps

        static PARCOMPANION_PD_ShowTemplateMean() {
            string name;
            DisplayableParameter.ShowStates state;

            // PropertyName -> ReferenceNames

            //Instance parameters:
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // DisplayNames

            //Instance parameters:
            name = s_name_INSTANCE;
            s_maps.AddDefaultDisplayName(name, "`Show Mean Template");
            s_maps.AddDefaultDescription( name,
                                          "`Display the learned mean template image."
                                        );
            // ShowParameter default, matching the other template and image companions.
            state = DisplayableParameter.ShowStates.ShowParameter;
              s_maps.defaultVisibilityRuleFromName.Add( name, state );
              s_maps.requiresVisibilityRefreshOnModified.Add( name );
         
            // Override the default:
            foreach(System.Collections.Generic.KeyValuePair<string,string> referenceNameKVP in s_maps.referenceNameFromPropertyName) {
                // Last step of the static setup; reverse entries are derived from every forward
                // entry.
                s_maps.propertyNameFromReferenceName.Add(referenceNameKVP.Value, referenceNameKVP.Key);
            }
        }

        #endregion
        #endregion
    }
}
