// The labels of the machine parts' correlation values, as the lane GUI's screens read them
// (written for the build: the first commit uses this class without declaring it).
using System.Collections.Generic;
using Misc.Intellispec;
using Selmerix.Localization;

namespace InspectionManagerLib
{
    /// <summary>Reads the part program's correlation label mapping (InspectionManager) by machine part.</summary>
    public class CorrelationLabels
    {
        static readonly CorrelationLabels s_instance = new CorrelationLabels();
        public static CorrelationLabels Instance() { return s_instance; }

        static CorrelationLabelUseMapping.SingleMapping Mapping(MPIndex ndxMP)
        {
            return InspectionManager.Instance().GetCorrelationLabelUseMapping(ndxMP.JoseIndex);
        }

        public bool HasCorrelationLabelMapping(MPIndex ndxMP)
        {
            var mapping = Mapping(ndxMP);
            return mapping != null && !mapping.IsEmpty;
        }

        /// <summary>The label of each labelled value; empty when the machine part has none.</summary>
        public Dictionary<int, string> GetCorrelationLabelMapping(MPIndex ndxMP, LanguageTarget target = LanguageTarget.User)
        {
            var mapping = Mapping(ndxMP);
            return mapping == null ? new Dictionary<int, string>() : new Dictionary<int, string>(mapping.LabelByIndex);
        }

        /// <summary>The label of the value; null when the machine part has no labels.</summary>
        public string GetLabelForCorrelationIndex(MPIndex ndxMP, int correlationIndex)
        {
            return HasCorrelationLabelMapping(ndxMP) ? Mapping(ndxMP).GetLabel(correlationIndex) : null;
        }

        public int GetIndexForUnknown(MPIndex ndxMP)
        {
            return InspectionManager.Instance().SuggestSpecialIndexForUnknown(ndxMP.JoseIndex);
        }
    }
}
