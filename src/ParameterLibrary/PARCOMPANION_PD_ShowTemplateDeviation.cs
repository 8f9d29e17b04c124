/*
 * Declares the companion for a button parameter that displays the learned deviation template
 * image. A static Maps instance, filled once by the static constructor, holds its reference,
 * display and description text plus a show rule. The _Maps override hands that object to the base,
 * and the explicit ICopyable methods produce copies.
 */
using ParameterLib;
using Selmerix.Localization;
using Misc.Copying;
using Misc.Reflection;
using System.Collections.Generic;
using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary {
    public class PARCOMPANION_PD_ShowTemplateDeviation : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_PD_ShowTemplateDeviation> {
        #region Behavior Declarations
        #region Companion Declaration

        /// <summary>
        /// Key under which this parameter's entries are stored in every map.
        /// </summary>
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        /// <summary>
        /// Every instance returns the same static object; nothing here varies per instance.
        /// </summary>
        protected override CompanionBase.Maps _Maps {
            get { return s_maps; }
        }
        #endregion

        #region PD_ShowTemplateDeviation Constructors
        /// <summary> This is the most fundamental constructor - all others should call it. </summary>
        public PARCOMPANION_PD_ShowTemplateDeviation(PropertyItem prop, bool isRoot) : base(prop, isRoot) {
        }
        public PARCOMPANION_PD_ShowTemplateDeviation(PARCOMPANION_PD_ShowTemplateDeviation src) : base(src) {
        }
        /// <summary>
        /// Builds a new companion from the copy constructor and is reachable only through
        /// ICopyable.
        /// </summary>
        PARCOMPANION_PD_ShowTemplateDeviation ICopyable<PARCOMPANION_PD_ShowTemplateDeviation>.getCopy() {
            return new PARCOMPANION_PD_ShowTemplateDeviation(this);
        }
        object ICopyable.getCopy_() {
            return ((ICopyable<PARCOMPANION_PD_ShowTemplateDeviation>)this).getCopy();
        }
        /// <summary>
        /// Parameterless form; it runs only the base's parameterless constructor.
        /// </summary>
        public PARCOMPANION_PD_ShowTemplateDeviation () {
        }
        #endregion

        #region ResourceID map - used but will need a spot in Inspection Companion too
        //Maps

        static PARCOMPANION_PD_ShowTemplateDeviation() {
            // Locals reused across the registration steps below.
            string name;
            DisplayableParameter.ShowStates state;

            // PropertyName -> ReferenceNames

            //Instance parameters:
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // DisplayNames

            //Instance parameters:
            name = s_name_INSTANCE;
            s_maps.AddDefaultDisplayName(name, "`Show Deviation Template");
            s_maps.AddDefaultDescription( name,
                                          "`Display the learned deviation template image."
                                        );
            // Shown by default, like all companions here except the inspection name.
            state = DisplayableParameter.ShowStates.ShowParameter;
              s_maps.defaultVisibilityRuleFromName.Add( name, state );
              s_maps.requiresVisibilityRefreshOnModified.Add( name );
         
            // Override the default:
            foreach(System.Collections.Generic.KeyValuePair<string,string> referenceNameKVP in s_maps.referenceNameFromPropertyName) {
                // Runs after the sole forward entry is added, giving one reverse pair from
                // "INSTANCE".
                s_maps.propertyNameFromReferenceName.Add(referenceNameKVP.Value, referenceNameKVP.Key);
            }
        }

        #endregion
        #endregion
    }
}
