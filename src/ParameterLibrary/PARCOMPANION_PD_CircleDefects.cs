/*
 * Registers display metadata for one boolean option, circling found defects, with the companion
 * framework. The static constructor fills this class's own Maps once before first use, and
 * inherited code reaches it through _Maps.
 */
using ParameterLib;
using Selmerix.Localization;
using Misc.Copying;
using Misc.Reflection;
using System.Collections.Generic;
using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary {
    public class PARCOMPANION_PD_CircleDefects : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_PD_CircleDefects> {
        #region Behavior Declarations
        #region Companion Declaration

        /// <summary>
        /// Every map entry for this class is keyed by this one constant, which keeps the forward
        /// and reverse maps consistent.
        /// </summary>
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        protected override CompanionBase.Maps _Maps {
            get { return s_maps; }
        }
        #endregion

        #region PD_CircleDefects Constructors
        /// <summary> This is the most fundamental constructor - all others should call it. </summary>
        public PARCOMPANION_PD_CircleDefects(PropertyItem prop, bool isRoot) : base(prop, isRoot) {
        }
        /// <summary>
        /// Copy constructor; what it copies is decided entirely by the base class, since nothing is
        /// added here.
        /// </summary>
        public PARCOMPANION_PD_CircleDefects(PARCOMPANION_PD_CircleDefects src) : base(src) {
        }
        PARCOMPANION_PD_CircleDefects ICopyable<PARCOMPANION_PD_CircleDefects>.getCopy() {
            return new PARCOMPANION_PD_CircleDefects(this);
        }
        object ICopyable.getCopy_() {
            return ((ICopyable<PARCOMPANION_PD_CircleDefects>)this).getCopy();
        }
        /// <summary>
        /// Chains implicitly to the base parameterless constructor, so no property item or root
        /// flag is passed.
        /// </summary>
        public PARCOMPANION_PD_CircleDefects () {
        }
        #endregion

        #region ResourceID map - used but will need a spot in Inspection Companion too
        //Maps

        static PARCOMPANION_PD_CircleDefects() {
            string name;
            DisplayableParameter.ShowStates state;

            // PropertyName -> ReferenceNames

            //Instance parameters:
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // DisplayNames

            //Instance parameters:
            name = s_name_INSTANCE;
            s_maps.AddDefaultDisplayName(name, "`Circle Defects");
            s_maps.AddDefaultDescription( name,
                                          "`Draw a circle around any found defect (the color is based on whether the defect exceeds our size threshold or not)."
                                        );
            // The default visibility is ShowParameter, the plain shown state used by all
            // companions here except the inspection name.
            state = DisplayableParameter.ShowStates.ShowParameter;
              s_maps.defaultVisibilityRuleFromName.Add( name, state );
              s_maps.requiresVisibilityRefreshOnModified.Add( name );
         
            // Override the default:
            foreach(System.Collections.Generic.KeyValuePair < string,string > referenceNameKVP in s_maps.referenceNameFromPropertyName) {
                // Inverts the forward map entry by entry; its one entry yields the pair from
                // "INSTANCE" back to the instance key.
                s_maps.propertyNameFromReferenceName.Add(referenceNameKVP.Value, referenceNameKVP.Key);
            }
        }

        #endregion
        #endregion
    }
}
