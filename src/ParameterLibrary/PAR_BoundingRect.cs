/*
 * Wraps a RectangleROI2 as a parameter and hands the parameter object, state saving and state
 * restoring to that rectangle. The four hidden getters read the corner and size through _PValue
 * and cast each one to int. Each constructor gives the parameter its own rectangle instance.
 */
using System;
using Misc.StateManagement;
using Misc.Serialization;
using PSerialization.Attributes;
using Regions;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    /// <summary>
    /// The rectangle, in pixels within 0 to 4096, that bounds the search.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_BoundingRect : PARAtom2<PARCOMPANION_BoundingRect>
    {
        [PSerializable]
        [PSerializedAs("Rectangle")]
        public RectangleROI2 _Rectangle { get; set; }

        /// <summary>
        /// These getters are hidden from the property grid. Each one dereferences _Rectangle, so a
        /// null assigned through the public setter makes them throw.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int _XValue { get { return (int)_Rectangle._CornerX._PValue; } }
        [System.ComponentModel.Browsable(false)]
        public int _YValue { get { return (int)_Rectangle._CornerY._PValue; } }
        [System.ComponentModel.Browsable(false)]
        public int _WidthValue { get { return (int)_Rectangle._Width._PValue; } }
        [System.ComponentModel.Browsable(false)]
        public int _HeightValue { get { return (int)_Rectangle._Height._PValue; } }

        protected override object GetParamterObject()
        {
            return _Rectangle;
        }

        protected override void HandleSerializationState_stage2(SerializationHandler.State state)
        {
        }

        public override SavedState saveState(SavedState.Mode mode)
        {
            // The saved state belongs entirely to the rectangle; this class adds nothing of its
            // own.
            return _Rectangle.saveState(mode);
        }

        public override void restoreState(SavedState state)
        {
            _Rectangle.restoreState(state);
        }

        public PAR_BoundingRect()
        {
            _Rectangle = new RectangleROI2(0, 0, 200, 200);
        }

        public PAR_BoundingRect(PAR_BoundingRect src)
            : base(src)
        {
            // Builds a new RectangleROI2 from the one in src, so the two parameters do not share
            // one rectangle object.
            _Rectangle = new RectangleROI2(src._Rectangle);
        }

        static PAR_BoundingRect()
        {
            PARLibraryElement.initStatic(typeof(PAR_BoundingRect));
        }
    }
}
