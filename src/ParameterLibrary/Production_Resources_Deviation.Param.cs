/*
 * Describes a limited-number parameter shown as Deviation Power. The static constructor fills its
 * own maps with the INSTANCE entry, then merges the maps of LimitedNumber_Companion, then builds
 * the reverse lookup. It makes no provider registration.
 */
using System.Collections.Generic;
using ParameterLib;
using InspectionManagerLib.Limits;
using Misc.Copying;

namespace ParameterLibrary
{
    public class PARCOMPANION_DeviationPower : LimitedNumber_Companion, ICopyable<PARCOMPANION_DeviationPower>
    {

        private const string s_name_INSTANCE = "";

        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return PARCOMPANION_DeviationPower.s_maps; }
        }

        
        
        public PARCOMPANION_DeviationPower(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_DeviationPower(PARCOMPANION_DeviationPower src)
            : base(src) { }

        public PARCOMPANION_DeviationPower()
        { }

        static PARCOMPANION_DeviationPower()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            PARCOMPANION_DeviationPower.s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            PARCOMPANION_DeviationPower.s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Deviation Power");
            PARCOMPANION_DeviationPower.s_maps.AddDefaultDescription(s_name_INSTANCE, "`Deviation Power does ???");
            PARCOMPANION_DeviationPower.s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);

            // The merge sits before the reverse-map loop, so any reference names it adds to
            // referenceNameFromPropertyName also get reverse entries.
            PARCOMPANION_DeviationPower.s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            foreach (KeyValuePair<string, string> entry in PARCOMPANION_DeviationPower.s_maps.referenceNameFromPropertyName)
            {
                PARCOMPANION_DeviationPower.s_maps.propertyNameFromReferenceName.Add(entry.Value, entry.Key);
            }
        }

        /// <summary>
        /// Copies go through the copy constructor, which hands the source to the base copy
        /// constructor.
        /// </summary>
        PARCOMPANION_DeviationPower ICopyable<PARCOMPANION_DeviationPower>.getCopy()
        {
            return new PARCOMPANION_DeviationPower(this);
        }

        #region ICopyable Members

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_DeviationPower>)this).getCopy();
        }

        #endregion
    }
}
