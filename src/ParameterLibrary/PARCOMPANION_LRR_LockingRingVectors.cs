/*
 * Describes the neckring vector count as a limited number. The static constructor builds this
 * class's Maps from a localized display name, a description of two sentences separated by a blank
 * line, a ShowParameter rule, and the entries merged from LimitedNumber_Companion's maps. It then
 * fills the reverse lookup from reference names. The _Maps override gives base-class code this
 * table, and the ICopyable members create copies through the copy constructor.
 */
using System;
using System.Linq;
using Selmerix;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using ParameterLib;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    public class PARCOMPANION_LRR_LockingRingVectors : LimitedNumber_Companion, ICopyable<PARCOMPANION_LRR_LockingRingVectors>
    {
        #region Instance Members
        public PARCOMPANION_LRR_LockingRingVectors(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_LRR_LockingRingVectors(PARCOMPANION_LRR_LockingRingVectors src) : base(src) { }
        public PARCOMPANION_LRR_LockingRingVectors() : base() { }
        new protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }
        const string s_name_INSTANCE = "";
        #endregion // Instance Members

        #region Static Members
        static PARCOMPANION_LRR_LockingRingVectors()
        {
            // initialize our companion property maps _Maps
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Neckring_Vectors.Count);
            s_maps.AddDefaultDescription("", new RecursiveMsgList()
            {
                Msg.S(Str.This_is_the_number_of_vectors_used_to_try_and_locate_the_underside_of_the_neckring_.Dflt),
                SpacingMsg.NewLine,
                SpacingMsg.NewLine,
                Msg.S(Str.If_a_value_of_R0_is_entered_then_the_number_of_vectors_will_be_automatically_computed_.Dflt, -1)
            });
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.ShowParameter);
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            // Every referenceNameFromPropertyName entry present at this point, including any added
            // by AddFromBase, gets its mirror in propertyNameFromReferenceName.
            foreach (var kv in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kv.Value, kv.Key);
            }
        }
        #endregion // Static Members

        #region ICopyable<PARCOMPANION_LRR_LockingRingVectors> Members

        PARCOMPANION_LRR_LockingRingVectors ICopyable<PARCOMPANION_LRR_LockingRingVectors>.getCopy()
        {
            return new PARCOMPANION_LRR_LockingRingVectors(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_LRR_LockingRingVectors>)this).getCopy();
        }

        #endregion
    }
}
