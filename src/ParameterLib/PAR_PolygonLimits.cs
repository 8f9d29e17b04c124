/*
 * Holds a PolygonLimits2 value as a parameter and passes state saving and restoring straight
 * through to it. It is serialized under the name PolygonLimits.
 */
using System;
using InspectionManagerLib.Limits;
using Misc.StateManagement;
using Misc.Serialization;
using ParameterLibrary;
using PSerialization.Attributes;
using Regions;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLib
{
    /// <summary>
    /// The X and Y ranges, 0 to 4096 pixels by default, that a polygon's points must keep to.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_PolygonLimits : PARAtom2<PARCOMPANION_PolygonLimits>
    {
        static ParameterIntervalDefaults Defaults()
        {
            // Returns a new object on each call, so the two constructor arguments do not share
            // one. The absolute, Apps and plain ranges are all 0 to 4096.
            return new ParameterIntervalDefaults(ParameterIntervalDefaults.MakeGarbage())
            { _AbsoluteMin = 0, _AbsoluteMax = 4096, _AppsMin = 0, _AppsMax = 4096, _Min = 0, _Max = 4096 };
        }

        [PSerializable]
        [PSerializedAs("PolygonLimits")]
        public PolygonLimits2 _PolygonLimits { get; set; }

        protected override object GetParamterObject()
        {
            return _PolygonLimits;
        }

        protected override void HandleSerializationState_stage2(SerializationHandler.State state)
        {
        }

        public override SavedState saveState(SavedState.Mode mode)
        {
            // The saved state is that of _PolygonLimits alone, and restoreState hands a state
            // straight back to it.
            return ((ICanSaveState)_PolygonLimits).saveState(mode);
        }

        public override void restoreState(SavedState state)
        {
            ((ICanSaveState)_PolygonLimits).restoreState(state);
        }

        public PAR_PolygonLimits()
        {
            _PolygonLimits = new PolygonLimits2(Defaults(), Defaults());
        }

        public PAR_PolygonLimits(PAR_PolygonLimits src)
            : base(src)
        {
            // Builds a new PolygonLimits2 from the source's instead of sharing it.
            _PolygonLimits = new PolygonLimits2(src._PolygonLimits);
        }

        static PAR_PolygonLimits()
        {
            // Runs once, before the type is first used.
            PARLibraryElement.initStatic(typeof(PAR_PolygonLimits));
        }
    }
}
