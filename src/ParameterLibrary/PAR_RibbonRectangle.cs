/*
 * Holds a ribbon region as a RibbonRectangle serialized as RibbonRectangle. Int properties hidden
 * from the property grid read and write its two end points and its width. PARAtom2 reaches the
 * region through GetParamterObject, and state saving and restoring are passed straight to the
 * RibbonRectangle.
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
    /// A ribbon region, whose end points and width the inspection setup sends.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_RibbonRectangle : PARAtom2<PARCOMPANION_RibbonRectangle>
    {
        [PSerializable]
        [PSerializedAs("RibbonRectangle")]
        public RibbonRectangle _RibbonRectangle { get; set; }

        /// <summary>
        /// Reads come from _PValue and writes go to _Value of the same member, with a cast to int
        /// on the way out. All five properties need _RibbonRectangle to be non-null.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int _EndPoint1X { get { return (int)_RibbonRectangle._EndPoint1X._PValue; } set { _RibbonRectangle._EndPoint1X._Value = value; } }
        [System.ComponentModel.Browsable(false)]
        public int _EndPoint1Y { get { return (int)_RibbonRectangle._EndPoint1Y._PValue; } set { _RibbonRectangle._EndPoint1Y._Value = value; } }
        [System.ComponentModel.Browsable(false)]
        public int _EndPoint2X { get { return (int)_RibbonRectangle._EndPoint2X._PValue; } set { _RibbonRectangle._EndPoint2X._Value = value; } }
        [System.ComponentModel.Browsable(false)]
        public int _EndPoint2Y { get { return (int)_RibbonRectangle._EndPoint2Y._PValue; } set { _RibbonRectangle._EndPoint2Y._Value = value; } }
        [System.ComponentModel.Browsable(false)]
        public int _Width { get { return (int)_RibbonRectangle._Width._PValue; } set { _RibbonRectangle._Width._Value = value; } }

        protected override object GetParamterObject()
        {
            return _RibbonRectangle;
        }

        protected override void HandleSerializationState_stage2(SerializationHandler.State state)
        {
        }

        public override SavedState saveState(SavedState.Mode mode)
        {
            // Returns the region's own saved state, which restoreState hands back to the region
            // unchanged.
            return _RibbonRectangle.saveState(mode);
        }

        public override void restoreState(SavedState state)
        {
            _RibbonRectangle.restoreState(state);
        }

        public PAR_RibbonRectangle()
        {
            // Starts from RibbonRectangle's parameterless constructor; no end points or width are
            // set here.
            _RibbonRectangle = new RibbonRectangle();
        }

        public PAR_RibbonRectangle(PAR_RibbonRectangle src)
            : base(src)
        {
            // The copy gets a new RibbonRectangle built from the source's rather than sharing its
            // reference.
            _RibbonRectangle = new RibbonRectangle(src._RibbonRectangle);
        }

        static PAR_RibbonRectangle()
        {
            PARLibraryElement.initStatic(typeof(PAR_RibbonRectangle));
        }
    }
}
