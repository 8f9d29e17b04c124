/*
 * Describes a circular annulus with four limited numbers: signed X and Y offsets and an unsigned
 * inner radius and thickness. A ring can be built from a separate set of scalar defaults for each
 * number, copied into fresh LimitedNumber2 objects, or created empty for the serializer. Through
 * ICanSaveState it snapshots and restores its four numbers as child states in a fixed order.
 */
using Misc.StateManagement;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using System.Collections.Generic;
using System.ComponentModel;
using InspectionManagerLib.Limits;
using Selmerix.Localization;

using ParameterLib;
namespace Regions
{
    /// <summary>
    /// Implementation of circular annulus ROI.
    /// Defines a ring in the image with user specified X & Y offset, inner
    /// radius, and ring thickness.
    /// </summary>
    /// 
    [ContainmentInheritable(typeof (PAR_Ring))]
    public class RingROI2 : ICanSaveState
    {
        #region hidden constructor

        /// <summary>
        /// Gives all four numbers values from a single ParameterScalarDefaults made by MakeGarbage,
        /// so none of them is null after construction.
        /// </summary>
        protected RingROI2() // hide for serializer
        {
            ParameterScalarDefaults pscalardefaults =
                ParameterScalarDefaults.MakeGarbage();
            // The offsets use short so they can be negative, while the radius and thickness use
            // ushort.
            _XOffset = new LimitedNumber2(pscalardefaults, typeof(short));
            _YOffset = new LimitedNumber2(pscalardefaults, typeof(short));
            _InnerRadius = new LimitedNumber2(pscalardefaults, typeof(ushort));
            _Thickness = new LimitedNumber2(pscalardefaults, typeof(ushort));
        }
        #endregion

        #region public properties
        [PSerializableAttribute][PSerializedAsAttribute("XOffset")]
        [Category ("@(This parameter does not use a category on its own)")]
        [ReadOnly(false)]
        public LimitedNumber2 _XOffset
        {
            get;
            set;
        }
        [PSerializableAttribute][PSerializedAsAttribute("YOffset")]
        [ReadOnly(false)]
        [Category ("@(This parameter does not use a category on its own)")]
        public LimitedNumber2 _YOffset
        {
            get;
            set;
        }
        [PSerializableAttribute][PSerializedAsAttribute("InnerRadius")]
        [Category ("@(This parameter does not use a category on its own)")]
        public LimitedNumber2 _InnerRadius
        {
            get;
            set;
        }

        [Category ("@(This parameter does not use a category on its own)")]
        [PSerializableAttribute][PSerializedAsAttribute("Thickness")]
        public LimitedNumber2 _Thickness
        {
            get;
            set;
        }
        #endregion
        /// <summary>
        /// Each dimension takes its own defaults, and the element types match those of the hidden
        /// constructor.
        /// </summary>
        public RingROI2(ParameterScalarDefaults xdefaults,
            ParameterScalarDefaults ydefaults,
            ParameterScalarDefaults innerDefaults,
            ParameterScalarDefaults thicknessDefaults)
        {
            _XOffset = new LimitedNumber2(xdefaults, typeof(short));
            _YOffset = new LimitedNumber2(ydefaults, typeof(short));
            _InnerRadius = new LimitedNumber2(innerDefaults, typeof(ushort));
            _Thickness = new LimitedNumber2(thicknessDefaults, typeof(ushort));
        }

        // copy constructor
        public RingROI2(RingROI2 src)
        {
            // A null number in the source stays null in the copy rather than throwing. Each
            // non-null number gets a new LimitedNumber2, so the copy holds its own objects.
            _XOffset = (src._XOffset != null) ? new LimitedNumber2(src._XOffset) : null;
            _YOffset = (src._YOffset != null) ? new LimitedNumber2(src._YOffset) : null;
            _InnerRadius = (src._InnerRadius != null) ? new LimitedNumber2(src._InnerRadius) : null;
            _Thickness = (src._Thickness != null) ? new LimitedNumber2(src._Thickness) : null;
        }

        #region interface ICanSaveState

        /// <summary>
        /// Saves the children in the order X, Y, inner radius, thickness. restoreState reads them
        /// back by position, so the two orders must change together.
        /// </summary>
        SavedState ICanSaveState.saveState(SavedState.Mode mode)
        {
            List<SavedState> childStates = new List<SavedState>();
            childStates.Add(((ICanSaveState)_XOffset).saveState(mode));
            childStates.Add(((ICanSaveState)_YOffset).saveState(mode));
            childStates.Add(((ICanSaveState)_InnerRadius).saveState(mode));
            childStates.Add(((ICanSaveState)_Thickness).saveState(mode));
            // Only the child list and the mode are passed; the first two arguments are null.
            return new SavedState<RingROI2>(null, null, childStates, mode);
        }
        void ICanSaveState.restoreState(SavedState state)
        {
            // The cast throws if the given state is not a SavedState<RingROI2>.
            SavedState<RingROI2> savedState = (SavedState<RingROI2>)state;
            // i walks the children from 0 to 3. If there are fewer than four, indexing fails
            // partway, after the earlier numbers have already been restored.
            int i = 0;
            ((ICanSaveState)_XOffset).restoreState(savedState._ChildStates[i++]);
            ((ICanSaveState)_YOffset).restoreState(savedState._ChildStates[i++]);
            ((ICanSaveState)_InnerRadius).restoreState(savedState._ChildStates[i++]);
            ((ICanSaveState)_Thickness).restoreState(savedState._ChildStates[i++]);}
        #endregion
    }
}
