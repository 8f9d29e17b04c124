/*
 * Holds one ring region as a library parameter. A RingROI2 is built from four scalar limits, and
 * it is returned as the parameter's value object and read back as int values. The ring alone
 * carries the saved, restored and copied state. Defaults gives each limit the same absolute and
 * app ranges.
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
    /// A ring region: its centre offset, inner radius and thickness in pixels, each limited to
    /// 0 to 4096 by default (offsets -4096 to 4096).
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_Ring : PARAtom2<PARCOMPANION_Ring>
    {
        /// <summary>
        /// Builds limits whose absolute and app ranges are both min to max, starting at value. For
        /// example, Defaults(0, 4096, 50) allows 0 to 4096 and starts at 50.
        /// </summary>
        static ParameterScalarDefaults Defaults(decimal min, decimal max, decimal value)
        {
            return new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage())
            { _AbsoluteMin = min, _AbsoluteMax = max, _AppsMin = min, _AppsMax = max, _Value = value };
        }

        [PSerializable]
        [PSerializedAs("Ring")]
        public RingROI2 _Ring { get; set; }

        /// <summary>
        /// Each readout takes the ring member's current value cast to int. Browsable(false) keeps
        /// these readouts out of the property grid.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int _XValue { get { return (int)_Ring._XOffset._PValue; } }
        [System.ComponentModel.Browsable(false)]
        public int _YValue { get { return (int)_Ring._YOffset._PValue; } }
        [System.ComponentModel.Browsable(false)]
        public int _InnerRadiusValue { get { return (int)_Ring._InnerRadius._PValue; } }
        [System.ComponentModel.Browsable(false)]
        public int _ThicknessValue { get { return (int)_Ring._Thickness._PValue; } }

        protected override object GetParamterObject()
        {
            return _Ring;
        }

        protected override void HandleSerializationState_stage2(SerializationHandler.State state)
        {
        }

        /// <summary>
        /// Saving and restoring both go straight to the ring, so this parameter adds nothing of its
        /// own to the saved state.
        /// </summary>
        public override SavedState saveState(SavedState.Mode mode)
        {
            return ((ICanSaveState)_Ring).saveState(mode);
        }

        public override void restoreState(SavedState state)
        {
            ((ICanSaveState)_Ring).restoreState(state);
        }

        public PAR_Ring()
        {
            // The four limits are passed in this order: -4096 to 4096 from 0 (twice), then 0 to
            // 4096 from 50, then 1 to 4096 from 20.
            _Ring = new RingROI2(Defaults(-4096, 4096, 0), Defaults(-4096, 4096, 0), Defaults(0, 4096, 50), Defaults(1, 4096, 20));
        }

        public PAR_Ring(PAR_Ring src)
            : base(src)
        {
            // A new RingROI2 is built from the source ring, so the copy does not hold the source's
            // ring object.
            _Ring = new RingROI2(src._Ring);
        }

        static PAR_Ring()
        {
            PARLibraryElement.initStatic(typeof(PAR_Ring));
        }
    }
}
