/*
 * Describes the FReg_FeatureMode enum, brought in by a using static of InspectionUpdateCommands,
 * and registers itself with Provider as that type's companion. The static constructor fills one
 * shared map set with a localized display name and description, a visibility rule, a
 * refresh-on-modify flag and the enum's value defaults, then inverts the reference-name map. _Maps
 * and DescribesType expose the results.
 */
using System;
using Selmerix.Localization;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary {
    public class PARCOMPANION_FReg_Mode : ParameterCompanionBase, ICopyable<PARCOMPANION_FReg_Mode> {
        const string c_name_INSTANCE = "";
        protected new static readonly CompanionBase.Maps s_maps;
        private static readonly System.Type s_describesType;

        protected override CompanionBase.Maps _Maps {
            get { return s_maps; }
        }
        /// <summary>
        /// Reports the enum type that the static constructor registers with Provider for this
        /// companion.
        /// </summary>
        public override Type DescribesType {
            get { return s_describesType; }
        }

        public PARCOMPANION_FReg_Mode( PropertyItem prop, bool isRoot )
            : base(prop, isRoot) {
        }

        public PARCOMPANION_FReg_Mode( PARCOMPANION_FReg_Mode src )
            : base(src) {
        }

        public PARCOMPANION_FReg_Mode()
            : base() {
        }

        static PARCOMPANION_FReg_Mode() {
            s_maps = new CompanionBase.Maps();
            s_describesType = typeof(FReg_FeatureMode);

            // Registration runs in the static constructor, so it happens once and before any
            // instance exists.
            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_FReg_Mode));

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName(c_name_INSTANCE, Str.Center_Detection.Dflt);
            s_maps.AddDefaultDescription(c_name_INSTANCE, Str.Select_whether_to_use_as_the_center_the_center_of_mass_of_the_largest_individual_feature_or_of_all_features_.combined_.Dflt);
            s_maps.defaultVisibilityRuleFromName[c_name_INSTANCE] =
                ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.requiresVisibilityRefreshOnModified.Add(c_name_INSTANCE);

            s_maps.AddEnumDefaults(c_name_INSTANCE, typeof(FReg_FeatureMode));

            foreach (var kvp in s_maps.referenceNameFromPropertyName) {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }

        }

        #region ICopyable Members

        /// <summary>
        /// Builds the copy with the typed copy constructor; getCopy_ forwards here.
        /// </summary>
        PARCOMPANION_FReg_Mode ICopyable<PARCOMPANION_FReg_Mode>.getCopy() {
            return new PARCOMPANION_FReg_Mode(this);
        }

        object ICopyable.getCopy_() {
            return ((ICopyable<PARCOMPANION_FReg_Mode>)this).getCopy();
        }

        #endregion
    }
}
