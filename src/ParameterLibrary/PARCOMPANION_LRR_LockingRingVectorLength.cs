/*
 * Describes the neckring vector length as a limited number. The static constructor gives the
 * instance entry a localized display name, a description and a ShowParameter rule, merges
 * LimitedNumber_Companion's shared entries, and builds the reverse name map. The base class reads
 * the table through the _Maps override, and the ICopyable members return copies made by the copy
 * constructor.
 */
using Selmerix;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using ParameterLib;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    public class PARCOMPANION_LRR_LockingRingVectorLength : LimitedNumber_Companion, ICopyable<PARCOMPANION_LRR_LockingRingVectorLength>
    {
        #region Instance Members
        /// <summary>
        /// All three constructors defer to LimitedNumber_Companion. One wraps a reflected property
        /// item with its root flag, one copies an existing instance for getCopy, and one takes no
        /// arguments.
        /// </summary>
        public PARCOMPANION_LRR_LockingRingVectorLength(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_LRR_LockingRingVectorLength(PARCOMPANION_LRR_LockingRingVectorLength src) : base(src) { }
        public PARCOMPANION_LRR_LockingRingVectorLength() : base() { }
        new protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }
        const string s_name_INSTANCE = "";
        #endregion // Instance Members

        #region Static Members
        static PARCOMPANION_LRR_LockingRingVectorLength()
        {
            // initialize our companion property maps _Maps
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Neckring_Vector_Length.Dflt);
            s_maps.AddDefaultDescription("", Str.The_length_of_the_vectors_used_to_try_and_locate_the_underside_of_the_neckring_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.ShowParameter);
            // Merged after this class's own entries and before the reverse loop, so the loop also
            // sees whatever the merge adds.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            foreach (var kv in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kv.Value, kv.Key);
            }
        }
        #endregion // Static Members

        #region ICopyable<PARCOMPANION_LRR_LockingRingVectorLength> Members

        PARCOMPANION_LRR_LockingRingVectorLength ICopyable<PARCOMPANION_LRR_LockingRingVectorLength>.getCopy()
        {
            return new PARCOMPANION_LRR_LockingRingVectorLength(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_LRR_LockingRingVectorLength>)this).getCopy();
        }

        #endregion
    }
}
