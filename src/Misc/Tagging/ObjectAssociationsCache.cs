using System.Runtime.CompilerServices;

namespace Misc.Tagging
{
    /// <summary>
    /// Values associated with objects without keeping the objects alive: an association goes
    /// when its object is collected.
    /// </summary>
    public class ObjectAssociationsCache<T> where T : class
    {
        private ConditionalWeakTable<object, T> m_table = new ConditionalWeakTable<object, T>();

        public ObjectAssociationsCache(int capacity) { }

        public bool GetIfPresent(object o, out T value)
        {
            return m_table.TryGetValue(o, out value);
        }

        public void Add(object o, T value)
        {
            m_table.Add(o, value);
        }

        /// <summary>The associations of collected objects go on their own; nothing is left to remove.</summary>
        public void RemoveDeadReferences()
        {
        }
    }
}
