using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Drawing.Design;
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using Misc;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using PSerialization;
using PSerialization.Attributes;
using RegionOfInterestLib;
using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    /// <summary>
    /// Property group for label-skew edge finding. The attributes tie its containment and
    /// serialization to InspectionBase, so it is only serialized when an InspectionBase or another
    /// PARGroup contains it.
    /// </summary>
    [ContainmentInheritable(typeof(InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PARGROUP_LabelSkewEdge : PARGroup
    {

        public PAR_FH_VectorSpacing _VectorSpacing
        { get; set; }

        /// <summary>
        /// Search direction is hidden from the property grid but stays a member, so it is still
        /// held and serialized with the group.
        /// </summary>
        [Browsable(false)]
        public PAR_FH_SearchDirection _SearchDirection
        { get; set; }

        public PAR_FH_MaxMissedEdges _MaxMissedEdges
        { get; set; }

        public PAR_EdgePolarity _EdgePolarity
        { get; set; }

        public PAR_EdgeGradient _EdgeGradient
        { get; set; }

        public PAR_EdgeKernel _EdgeKernel
        { get; set; }

        public PAR_EdgeDelta _EdgeDelta
        { get; set; }

        public PAR_FH_EdgeThickness _EdgeThickness
        { get; set; }

        public PAR_Edge_UseSubpixel _UseSubpixel
        { get; set; }

        public PAR_EnhanceVector _EnhanceVector
        { get; set; }


        /// <summary>
        /// The three Show flags below control what is drawn, not how edges are found.
        /// </summary>
        public PAR_ShowEdges _ShowEdges
        { get; set; }

        public PAR_ShowVectors _ShowVectors
        { get; set; }

        public PAR_ShowSearchDirection _ShowSearchDirection
        { get; set; }
    }
}
