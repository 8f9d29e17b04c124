/*
 * Wraps a CylindricalRectangle as a parameter atom. The rectangle is the serialized value, the
 * object handed out by GetParamterObject, and the target of state save and restore. Read-only
 * integer views of its end points, width and sampling are hidden from the property grid.
 */
using System;
using Misc.StateManagement;
using Misc.Serialization;
using PSerialization.Attributes;
using Regions;
using InspectionManagerLib.Regions;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    /// <summary>
    /// A cylindrical region, whose end points, width and sampling window the inspection setup sends.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_CylindricalRegion : PARAtom2<PARCOMPANION_CylindricalRegion>
    {
        [PSerializable]
        [PSerializedAs("CylindricalRegion")]
        public CylindricalRectangle _CylindricalRegion { get; set; }

        /// <summary>
        /// These getters read through _CylindricalRegion and need it non-null; both constructors
        /// set it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int _EndPoint1X { get { return (int)_CylindricalRegion._EndPoint1X._PValue; } }
        [System.ComponentModel.Browsable(false)]
        public int _EndPoint1Y { get { return (int)_CylindricalRegion._EndPoint1Y._PValue; } }
        [System.ComponentModel.Browsable(false)]
        public int _EndPoint2X { get { return (int)_CylindricalRegion._EndPoint2X._PValue; } }
        [System.ComponentModel.Browsable(false)]
        public int _EndPoint2Y { get { return (int)_CylindricalRegion._EndPoint2Y._PValue; } }
        [System.ComponentModel.Browsable(false)]
        public int _Width { get { return (int)_CylindricalRegion._Width._PValue; } }
        [System.ComponentModel.Browsable(false)]
        public int _Sampling { get { return (int)_CylindricalRegion._Sampling._PValue; } }

        protected override object GetParamterObject()
        {
            return _CylindricalRegion;
        }

        /// <summary>
        /// Left empty with no base call, so no stage-2 serialization work is done for this atom.
        /// </summary>
        protected override void HandleSerializationState_stage2(SerializationHandler.State state)
        {
        }

        /// <summary>
        /// Save and restore go wholly to the rectangle, so the saved state is the rectangle's
        /// alone.
        /// </summary>
        public override SavedState saveState(SavedState.Mode mode)
        {
            return _CylindricalRegion.saveState(mode);
        }

        public override void restoreState(SavedState state)
        {
            _CylindricalRegion.restoreState(state);
        }

        public PAR_CylindricalRegion()
        {
            // Created here so the views and the state methods have a target from the start.
            _CylindricalRegion = new CylindricalRectangle();
        }

        public PAR_CylindricalRegion(PAR_CylindricalRegion src)
            : base(src)
        {
            // A new rectangle is built from the source's, so the copy does not share the source's
            // rectangle object.
            _CylindricalRegion = new CylindricalRectangle(src._CylindricalRegion);
        }

        static PAR_CylindricalRegion()
        {
            PARLibraryElement.initStatic(typeof(PAR_CylindricalRegion));
        }
    }
}
