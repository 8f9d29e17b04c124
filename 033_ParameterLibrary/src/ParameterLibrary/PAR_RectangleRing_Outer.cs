using System;
using System.Collections.Generic;
using InspectionManagerLib.Limits;
using Misc.StateManagement;
using Misc.Serialization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    /// <summary>
    /// The rectangle ring's outer rectangle, in pixels within 0 to 4096.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_RectangleRing_Outer : PARAtom2<PARCOMPANION_RectangleRing_Outer>
    {
        static LimitedNumber2 Number(decimal min, decimal max, decimal value)
        {
            return new LimitedNumber2(new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage())
            { _AbsoluteMin = min, _AbsoluteMax = max, _AppsMin = min, _AppsMax = max, _Value = value }, typeof(int));
        }

        [PSerializable]
        [PSerializedAs("CornerX")]
        public LimitedNumber2 _CornerX { get; set; }

        [PSerializable]
        [PSerializedAs("CornerY")]
        public LimitedNumber2 _CornerY { get; set; }

        [PSerializable]
        [PSerializedAs("Width")]
        public LimitedNumber2 _Width { get; set; }

        [PSerializable]
        [PSerializedAs("Height")]
        public LimitedNumber2 _Height { get; set; }

        public int _XValue { get { return (int)_CornerX._PValue; } }
        public int _YValue { get { return (int)_CornerY._PValue; } }
        public int _WidthValue { get { return (int)_Width._PValue; } }
        public int _HeightValue { get { return (int)_Height._PValue; } }

        protected override object GetParamterObject()
        {
            return this;
        }

        protected override void HandleSerializationState_stage2(SerializationHandler.State state)
        {
        }

        /// <summary>
        /// Child states in the order corner X, corner Y, width, height; restoreState reads them
        /// back in that order.
        /// </summary>
        public override SavedState saveState(SavedState.Mode mode)
        {
            var childStates = new List<SavedState>
            {
                _CornerX.saveState(mode), _CornerY.saveState(mode), _Width.saveState(mode), _Height.saveState(mode),
            };
            return new SavedState<PAR_RectangleRing_Outer>(null, null, childStates, mode);
        }

        public override void restoreState(SavedState state)
        {
            var saved = (SavedState<PAR_RectangleRing_Outer>)state;
            _CornerX.restoreState(saved._ChildStates[0]);
            _CornerY.restoreState(saved._ChildStates[1]);
            _Width.restoreState(saved._ChildStates[2]);
            _Height.restoreState(saved._ChildStates[3]);
        }

        public PAR_RectangleRing_Outer()
        {
            _CornerX = Number(0, 4096, 0);
            _CornerY = Number(0, 4096, 0);
            _Width = Number(1, 4096, 200);
            _Height = Number(1, 4096, 200);
        }

        public PAR_RectangleRing_Outer(PAR_RectangleRing_Outer src)
            : base(src)
        {
            _CornerX = new LimitedNumber2(src._CornerX);
            _CornerY = new LimitedNumber2(src._CornerY);
            _Width = new LimitedNumber2(src._Width);
            _Height = new LimitedNumber2(src._Height);
        }

        static PAR_RectangleRing_Outer()
        {
            PARLibraryElement.initStatic(typeof(PAR_RectangleRing_Outer));
        }
    }
}
