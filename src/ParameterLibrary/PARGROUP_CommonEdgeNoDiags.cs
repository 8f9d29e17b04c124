/*
 * Groups seven edge-detection parameters into one PARGroup. Through its attributes it is
 * serializable when held by a PARGroup or an InspectionBase, and its containment by InspectionBase
 * is marked inheritable.
 */
using static RemoteClassLib.InspectionUpdateCommands;
using Selmerix.Localization;
using InspectionManagerLib.Algorithms;
using Misc.PropertyDescriptionCompanion;
using ParameterLib;
using Misc.Reflection;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
namespace ParameterLibrary {
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(InspectionManagerLib.InspectionBase))]
    public class PARGROUP_CommonEdgeNoDiags : PARGroup {
        /// <summary>
        /// These auto-properties have no initializer, so each one stays null until it is assigned.
        /// </summary>
        public PAR_EdgePolarity _EdgePolarity { get; set; }
        public PAR_EdgeGradient _EdgeGradient { get; set; }
        public PAR_EdgeDelta _EdgeDelta { get; set; }
        public PAR_EdgeKernel _EdgeKernel { get; set; }
        public PAR_Edge_UseSubpixel _UseEdgeSubpixel { get; set; }
        public PAR_EdgeThickness _EdgeThickness { get; set; }
        public PAR_EnhanceVector _EnhanceVector { get; set; }
    } // PARGROUP_CommonEdgeNoDiags
} // ParameterLibrary
