/*
 * Parameter group bundling the edge-search and display settings of a fill-edge step as typed
 * properties, with no logic of its own. Its attributes tie containment inheritance to
 * InspectionBase and serialization to containment by PARGroup or InspectionBase.
 */
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;
using PSerialization.Attributes;
using PSerialization;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PARGROUP_FillEdge : PARGroup
    {
        public PAR_FH_VectorSpacing _VectorSpacing { get; set; }

        /// <summary>
        /// Browsable(false) keeps this one out of the property grid, while _FlipSearchDirection
        /// below stays visible.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public PAR_FH_SearchDirection _SearchDirection { get; set; }

        public PAR_SearchDirection _FlipSearchDirection { get; set; }

        public PAR_FH_MaxMissedEdges _MaxMissedEdges { get; set; }

        public PAR_EdgePolarity _EdgePolarity { get; set; }

        public PAR_EdgeGradient _EdgeGradient { get; set; }

        public PAR_EdgeKernel _EdgeKernel { get; set; }

        public PAR_FH_EdgeThickness _EdgeThickness { get; set; }

        public PAR_EdgeDelta _EdgeDelta { get; set; }

        public PAR_ShowEdges _ShowEdges { get; set; }

        public PAR_ShowVectors _ShowVectors { get; set; }

        public PAR_ShowSearchDirection _ShowSearchDirection { get; set; }

        #region  Constructors

        /// <summary>
        /// Leaves every parameter property null until something assigns it.
        /// </summary>
        public PARGROUP_FillEdge()
        {
        }

        #endregion
    }
}
