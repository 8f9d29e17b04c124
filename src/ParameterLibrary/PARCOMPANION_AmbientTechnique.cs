/*
 * Describes the AmbientTechnique enum to the companion framework. A static constructor fills one
 * shared Maps object with the reference name, localized display name and description, visibility
 * rule, refresh flag and enum defaults, and registers this class as the companion for that type.
 * Copies come from the copy constructor, and the untyped getCopy_ forwards to the typed getCopy.
 */
using System;
using System.Windows.Forms;



using Misc;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;



using PSerialization;



namespace ParameterLibrary {
    public class PARCOMPANION_AmbientTechnique: ParameterCompanionBase, ICopyable<PARCOMPANION_AmbientTechnique>, ICopyable {

        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Every instance returns the same static maps, so the per-property metadata is built once
        /// and shared by all instances.
        /// </summary>
        protected override CompanionBase.Maps _Maps {
            get { return s_maps; }
        }

        private static readonly Type s_describesType;
        public override Type DescribesType {
            get { return s_describesType; }
        }

        #region construction and disposal

        public PARCOMPANION_AmbientTechnique(PropertyItem prop, Boolean isRoot)
            : base(prop, isRoot) { }

        public PARCOMPANION_AmbientTechnique(PARCOMPANION_AmbientTechnique src)
            : base(src) { }

        public PARCOMPANION_AmbientTechnique() { }

        /// <summary>
        /// Registration with Provider happens here, so it takes effect only once this class's
        /// static initialization runs.
        /// </summary>
        static PARCOMPANION_AmbientTechnique() {
            s_maps = new CompanionBase.Maps();

            s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.AmbientTechnique);
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_AmbientTechnique));

            // maps
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");


            // more information
            s_maps.AddDefaultDisplayName("",
                Selmerix.Localization.Str.Ambient_Technique.Ambient);

            s_maps.AddDefaultDescription("",
                Selmerix.Localization.Str.Determines_which_pixels_are_included_in_the_average_grayscale_of_the_region_to_make_up_the_ambient_value_.Ambient);

            var vis_ = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", vis_);


            // Marks the property so that a change to it triggers a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            s_maps.AddEnumDefaults("", typeof(RemoteClassLib.InspectionUpdateCommands.AmbientTechnique));

            // initialize reverse maps
            foreach (var kvp_ in s_maps.referenceNameFromPropertyName) {
                // Runs after every forward entry is added, so the reverse map holds the inverse of
                // each one; for example, "INSTANCE" leads back to its property name.
                s_maps.propertyNameFromReferenceName.Add(kvp_.Value, kvp_.Key);
            }
            return;
        }

        #endregion // construction and disposal

        #region ICopyable<PARCOMPANION_AmbientTechnique> Members

        PARCOMPANION_AmbientTechnique ICopyable<PARCOMPANION_AmbientTechnique>.getCopy() {
            return new PARCOMPANION_AmbientTechnique(this);
        }

        #endregion

        #region ICopyable Members

        object ICopyable.getCopy_() {
            // Casts to the typed interface because getCopy is implemented explicitly and can only
            // be called through that interface.
            return ((ICopyable<PARCOMPANION_AmbientTechnique>)this).getCopy();
        }

        #endregion
    }
}
