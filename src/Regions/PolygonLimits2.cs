/*
 * Holds a pair of integer ranges that bound X and Y; they are serialized as XLimits and YLimits
 * and hidden from the property grid. An instance is built from interval defaults, copied from
 * another instance, or filled with placeholder defaults by the protected constructor. Saving
 * stores each range's own state as a child state, X first and then Y. Restoring reads the child
 * states back by position in that same order, so the two methods must stay in step.
 */
using System.Collections.Generic;
using System.ComponentModel;
using InspectionManagerLib.Limits;
using ParameterLib;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using Misc;
using Misc.StateManagement;
using PSerialization;

namespace Regions
{
    [ContainmentInheritableAttribute(typeof(PAR_PolygonLimits))]
    public class PolygonLimits2 : ICanSaveState
    {
        #region Parameter grid visible parameter containers

        [PSerializedAs("XLimits")]
        [PSerializable]
        [Category("@(This parameter does not use a category on its own)")]
        [Browsable(false)]
        public Range2 _XLimits { get; set; }

        [PSerializable]
        [Category("@(This parameter does not use a category on its own)")]
        [Browsable(false)]
        [PSerializedAs("YLimits")]
        public Range2 _YLimits { get; set; }

        #endregion //Parameter grid visible parameter containers

        public PolygonLimits2(ParameterIntervalDefaults xdefaults, ParameterIntervalDefaults ydefaults)
        {
            _XLimits = new Range2(xdefaults, typeof(int));
            _YLimits = new Range2(ydefaults, typeof(int));
        }

        public PolygonLimits2(PolygonLimits2 src)
        {
            // Builds new Range2 objects rather than reusing those of src, and a null range in src
            // stays null in the copy.
            _XLimits = (src._XLimits != null) ? new Range2(src._XLimits) : null;
            _YLimits = (src._YLimits != null) ? new Range2(src._YLimits) : null;
        }

        protected PolygonLimits2()
        {
            ParameterIntervalDefaults garbage = ParameterIntervalDefaults.MakeGarbage();
            _XLimits = new Range2(garbage, typeof(int));
            _YLimits = new Range2(garbage, typeof(int));
        }

        #region ICanSaveState Members

        SavedState ICanSaveState.saveState(SavedState.Mode mode)
        {
            List<SavedState> restoreBuffer = new List<SavedState>();
            restoreBuffer.Add(((ICanSaveState)this._XLimits).saveState(mode));
            restoreBuffer.Add(((ICanSaveState)this._YLimits).saveState(mode));

            // The saved state is typed with RingROI2, and restoreState casts to that exact type,
            // so both places must change together.
            return new SavedState<RingROI2>(null, null, restoreBuffer, mode);
        }

        void ICanSaveState.restoreState(SavedState state)
        {
            SavedState<RingROI2> myState = (SavedState<RingROI2>)state;
            int i = 0;
            ((ICanSaveState)this._XLimits).restoreState(myState._ChildStates[i++]);
            ((ICanSaveState)this._YLimits).restoreState(myState._ChildStates[i++]);
        }

        #endregion
    }
}
