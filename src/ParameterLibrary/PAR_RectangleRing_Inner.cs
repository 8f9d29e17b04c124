/*
 * Holds the inner rectangle of a rectangle ring as a RectangleROI2, serialized under the name
 * Rectangle. The base PARAtom2 gets the rectangle through GetParamterObject. Saving and restoring
 * state are handed straight to the rectangle, so its own state is what gets stored. The hidden int
 * properties read the corner and size values as plain numbers.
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
    /// The rectangle ring's inner rectangle, in pixels within 0 to 4096.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_RectangleRing_Inner : PARAtom2<PARCOMPANION_RectangleRing_Inner>
    {
        [PSerializable]
        [PSerializedAs("Rectangle")]
        public RectangleROI2 _Rectangle { get; set; }

        /// <summary>
        /// Browsable(false) keeps these out of the property grid. Each one casts _PValue to int and
        /// needs _Rectangle to be non-null, which both constructors set.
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
            // The state returned is the rectangle's own, and restoreState passes it back to the
            // same rectangle.
            return _Rectangle.saveState(mode);
        }

        public override void restoreState(SavedState state)
        {
            _Rectangle.restoreState(state);
        }

        public PAR_RectangleRing_Inner()
        {
            _Rectangle = new RectangleROI2(50, 50, 100, 100);
        }

        public PAR_RectangleRing_Inner(PAR_RectangleRing_Inner src)
            : base(src)
        {
            // A new RectangleROI2 is built from the source's, so the copy does not hold the same
            // rectangle object as the source.
            _Rectangle = new RectangleROI2(src._Rectangle);
        }

        static PAR_RectangleRing_Inner()
        {
            PARLibraryElement.initStatic(typeof(PAR_RectangleRing_Inner));
        }
    }
}
