/*
 * Describes the numeric offset parameter for the neckring search vectors, built on
 * LimitedNumber_Companion. The static constructor fills this class's Maps with a display name, a
 * two-part description, a ShowParameter rule and the base class's limited-number entries, then
 * reverses the reference-name map. _Maps exposes that table to the base class, and copying goes
 * through the copy constructor.
 */
using Selmerix;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using ParameterLib;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    public class PARCOMPANION_LRR_LockingRingOffset : LimitedNumber_Companion, ICopyable<PARCOMPANION_LRR_LockingRingOffset>
    {
        #region Instance Members
        public PARCOMPANION_LRR_LockingRingOffset(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_LRR_LockingRingOffset(PARCOMPANION_LRR_LockingRingOffset src) : base(src) { }
        public PARCOMPANION_LRR_LockingRingOffset() : base() { }
        new protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }
        const string s_name_INSTANCE = "";
        #endregion // Instance Members

        #region Static Members
        static PARCOMPANION_LRR_LockingRingOffset()
        {
            // initialize our companion property maps _Maps
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Vector_Offset_from_Axis.NeckringSearch);
            // The description is a RecursiveMsgList of four parts: the main sentence, two
            // SpacingMsg.NewLine entries that leave a blank line, and a second sentence about the
            // automatic value.
            s_maps.AddDefaultDescription("", new RecursiveMsgList()
            {
                Msg.S(Str.The_offset_from_the_bottle_s_main_axis_of_the_search_vectors_used_to_find_the_edges_defining_the_underside_.of_the_neckring_.Dflt),
                SpacingMsg.NewLine,
                SpacingMsg.NewLine,
                Msg.S(Str.If_a_value_of_R0_is_entered_then_the_search_vector_offsets_from_the_axis_will_be_automatically_computed_.Dflt, -1)
            });
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.ShowParameter);
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            foreach (var kv in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kv.Value, kv.Key);
            }
        }
        #endregion // Static Members

        #region ICopyable<PARCOMPANION_LRR_LockingRingOffset> Members

        PARCOMPANION_LRR_LockingRingOffset ICopyable<PARCOMPANION_LRR_LockingRingOffset>.getCopy()
        {
            return new PARCOMPANION_LRR_LockingRingOffset(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_LRR_LockingRingOffset>)this).getCopy();
        }

        #endregion
    }
}
