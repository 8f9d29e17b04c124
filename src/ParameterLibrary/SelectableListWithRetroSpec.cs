using System.Collections.Generic;
using Misc.Collections;
using ParameterLib.RetroSpec;

namespace ParameterLibrary
{
    /// <summary>
    /// A selectable list whose items are charted by RetroSpec: each list index maps to the value
    /// charted for it, and a charted value may be drawn as a good or an error bar.
    /// </summary>
    public class SelectableListWithRetroSpec<T> : SelectableList<T>
    {
        readonly Dictionary<int, int> m_retroSpecValueByIndex = new Dictionary<int, int>();
        readonly Dictionary<decimal, RetroBarStatus> m_barStatusByValue = new Dictionary<decimal, RetroBarStatus>();

        public RetroSpecParameterPresentation Presentation { get; set; }

        public SelectableListWithRetroSpec() { Presentation = RetroSpecParameterPresentation.Default; }

        public SelectableListWithRetroSpec(SelectableListWithRetroSpec<T> src)
            : base(src)
        {
            Presentation = src.Presentation;
            foreach (var kv in src.m_retroSpecValueByIndex) m_retroSpecValueByIndex.Add(kv.Key, kv.Value);
            foreach (var kv in src.m_barStatusByValue) m_barStatusByValue.Add(kv.Key, kv.Value);
        }

        public void ClearMappings()
        {
            m_retroSpecValueByIndex.Clear();
            m_barStatusByValue.Clear();
        }

        public void SetRetroSpecValueForListIndex(int index, int value) { m_retroSpecValueByIndex[index] = value; }

        /// <summary>The charted value of the item at index (the index itself when none was set).</summary>
        public int GetRetroSpecValueForListIndex(int index)
        {
            int value;
            return m_retroSpecValueByIndex.TryGetValue(index, out value) ? value : index;
        }

        public void SetDisplayedBarStatusForValue(decimal value, RetroBarStatus status) { m_barStatusByValue[value] = status; }

        /// <summary>The bar status of a charted value; null when none was set.</summary>
        public RetroBarStatus? GetDisplayedBarStatusForValue(decimal value)
        {
            RetroBarStatus status;
            return m_barStatusByValue.TryGetValue(value, out status) ? status : (RetroBarStatus?)null;
        }
    }
}
