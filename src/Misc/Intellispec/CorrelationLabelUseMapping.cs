using System.Collections.Generic;
using System.Linq;

namespace Misc.Intellispec
{
    /// <summary>A label that a correlation inspection reports for one of its correlation values.</summary>
    public static class CorrelationLabel
    {
        /// <summary>
        /// Which correlation value stands for "unknown": none, the one set explicitly
        /// (SpecialIndexForUnknown), or the one after the labelled values (ByMapping).
        /// </summary>
        public enum UnknownMode { None, Explicit, ByMapping }
    }

    /// <summary>
    /// For each machine part (in the Jose order) whose values come from correlation inspections:
    /// the label of each correlation value in use.
    /// </summary>
    public class CorrelationLabelUseMapping
    {
        /// <summary>The labels of one machine part's correlation values.</summary>
        public class SingleMapping
        {
            public readonly SortedDictionary<int, string> LabelByIndex = new SortedDictionary<int, string>();
            public CorrelationLabel.UnknownMode UnknownMode = CorrelationLabel.UnknownMode.ByMapping;
            public int SpecialIndexForUnknown = -1;

            public bool IsEmpty { get { return LabelByIndex.Count == 0; } }

            public int SuggestIndexForUnknown(CorrelationLabel.UnknownMode mode)
            {
                switch (mode)
                {
                    case CorrelationLabel.UnknownMode.ByMapping: return IsEmpty ? 0 : LabelByIndex.Keys.Max() + 1;
                    case CorrelationLabel.UnknownMode.Explicit: return SpecialIndexForUnknown;
                    default: return -1;
                }
            }

            /// <summary>The labelled values and the value for unknown (if any).</summary>
            public List<int> GetLiveIndices()
            {
                List<int> live = new List<int>(LabelByIndex.Keys);
                int ndxUnknown = SuggestIndexForUnknown(UnknownMode);
                if (ndxUnknown >= 0 && !live.Contains(ndxUnknown)) live.Add(ndxUnknown);
                return live;
            }

            public string GetLabel(int index)
            {
                string label;
                return LabelByIndex.TryGetValue(index, out label) ? label : index.ToString();
            }

            public string GetLabel(int index, int ndxUnknown, string unknownText)
            {
                return index == ndxUnknown ? unknownText : GetLabel(index);
            }

            /// <summary>"(label,label,…)" of the values; the value for unknown as unknownText.</summary>
            public string ValuesToLabelList(List<int> values, string unknownText)
            {
                int ndxUnknown = SuggestIndexForUnknown(UnknownMode);
                return "(" + string.Join(",", values.Select(v => GetLabel(v, ndxUnknown, unknownText))) + ")";
            }

            /// <summary>Reads a list written by ValuesToLabelList; false if a label is not known.</summary>
            public bool TryParseLabelList(string text, string unknownText, out List<int> values)
            {
                values = new List<int>();
                string s = text.Trim();
                if (!s.StartsWith("(") || !s.EndsWith(")")) return false;
                s = s.Substring(1, s.Length - 2);
                if (s.Length == 0) return true;
                int ndxUnknown = SuggestIndexForUnknown(UnknownMode);
                foreach (string label in s.Split(','))
                {
                    if (label == unknownText && ndxUnknown >= 0) { values.Add(ndxUnknown); continue; }
                    int index = LabelByIndex.FirstOrDefault(kv => kv.Value == label).Key;
                    if (!LabelByIndex.ContainsKey(index) || LabelByIndex[index] != label) return false;
                    values.Add(index);
                }
                return true;
            }

            public void Filter_KeepOnlyLiveValuesRemoveDuplicates(List<int> values)
            {
                Filter_KeepOnlyLiveValuesRemoveDuplicates(new List<int>(values), values);
            }

            /// <summary>Puts the live values of source (each once, in order) into target.</summary>
            public void Filter_KeepOnlyLiveValuesRemoveDuplicates(List<int> source, List<int> target)
            {
                List<int> live = GetLiveIndices();
                target.Clear();
                foreach (int v in source)
                    if (live.Contains(v) && !target.Contains(v)) target.Add(v);
            }
        }

        readonly Dictionary<int, SingleMapping> m_mappings = new Dictionary<int, SingleMapping>();

        /// <summary>The machine part's mapping, or null if none of its values is labelled.</summary>
        public SingleMapping GetMapping(MPJoseIndex ndxMP)
        {
            SingleMapping mapping;
            return m_mappings.TryGetValue((int)ndxMP, out mapping) ? mapping : null;
        }

        public void SetMapping(MPJoseIndex ndxMP, SingleMapping mapping) { m_mappings[(int)ndxMP] = mapping; }
    }
}
