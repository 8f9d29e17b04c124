/*
 * Turns inspection class types and node types into a small camera-node classification and answers
 * whether a classification implies editability. FromClassType first looks up the node type for a
 * class type and then hands it to FromNodeType, so both entry points share one mapping table.
 */
namespace InspectionManagerLib
{
using System;
using Misc.Exceptions;
using Intellispec=Misc.Intellispec;

    public static class Classification
    {
        /// <summary>
        /// The five classifications used by the inspection manager. The FromNodeType mapping below
        /// only ever yields Root, R, NR or NRStar; NR_Editable is never produced there.
        /// </summary>
        public enum CameraNode
        {
            Root      ,
	        R         ,
            NR        ,
	        NRStar    ,
            NR_Editable

        }

        /// <summary>
        /// True only for NRStar and NR_Editable. Root, R and NR give false.
        /// </summary>
        public static bool impliesEditable(CameraNode nodeClassification)
        {
            return (nodeClassification == CameraNode.NRStar || nodeClassification == CameraNode.NR_Editable);
        }



        /// <summary>
        /// Fails loudly instead of guessing when a class type has no node type. That case is
        /// reported as an AssertionFailedException whose message suggests a missing attribute, not
        /// returned as a default classification.
        /// </summary>
        public static CameraNode FromClassType(Intellispec.InspectionClassType ict)
        {
            Intellispec.InspectionNodeType? nt = Intellispec.InspectionClassTypeUtils.GetNodeType(ict);
            if (!nt.HasValue) throw new AssertionFailedException(String.Format("Did not find the node type for class type {0}. Perhaps an attribute is missing.", ict));
            return FromNodeType(nt.Value);
        }

        /// <summary>
        /// Several node types collapse onto one classification. For example, Measurement, Standard,
        /// Deprecated_StandardWithEnable, Setup_AlgorithmListController and Enhancement_Standard
        /// all give NR, and StandardWithPicture, StandardWithPictureAndEnable and
        /// Setup_CallMasterAlgorithm all give NRStar.
        /// </summary>
        public static CameraNode FromNodeType(Intellispec.InspectionNodeType int_)
        {
            switch (int_)
            {
                case Intellispec.InspectionNodeType.Root:
                    return InspectionManagerLib.Classification.CameraNode.Root;
                case Intellispec.InspectionNodeType.Group:
                    return InspectionManagerLib.Classification.CameraNode.R;
                case Intellispec.InspectionNodeType.Standard:
                    return InspectionManagerLib.Classification.CameraNode.NR;
                case Intellispec.InspectionNodeType.StandardWithPicture:
                    return InspectionManagerLib.Classification.CameraNode.NRStar;
                case Intellispec.InspectionNodeType.StandardWithPictureAndEnable:
                    return InspectionManagerLib.Classification.CameraNode.NRStar;
                case Intellispec.InspectionNodeType.Deprecated_StandardWithEnable:
                    return InspectionManagerLib.Classification.CameraNode.NR;
                case Intellispec.InspectionNodeType.Measurement:
                    return InspectionManagerLib.Classification.CameraNode.NR;
                case Intellispec.InspectionNodeType.Setup_CallMasterAlgorithm:
                    return InspectionManagerLib.Classification.CameraNode.NRStar;
                case Intellispec.InspectionNodeType.Setup_AlgorithmListController:
                    return InspectionManagerLib.Classification.CameraNode.NR;
                case Intellispec.InspectionNodeType.Enhancement_Standard:
                    return InspectionManagerLib.Classification.CameraNode.NR;

                // Any node type not listed above, such as a newly added enum value, throws
                // IllegalDefaultCase. A new node type therefore needs its own case here.
                default:
                    throw new Misc.Exceptions.IllegalDefaultCase(int_);
            }
        }





    }
}
