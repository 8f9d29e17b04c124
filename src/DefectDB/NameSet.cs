using Misc.Text.Comparison;
using Selmerix.Localization;
using System;
using System.Collections.Generic;

namespace DefectDB
{
    /// <summary>
    /// Synopsis: container for ID's and their corresponding names. 
    /// </summary>
    public class NameSet
    {
     /// <summary>
        /// Synopsis: item contained in a NameSet.
        /// </summary>
        public class Item
        {
            public readonly NameID ID;
            public readonly string Name;
            public Item(NameID id, string name)
            {
                ID = id;
                Name = name;
            }

            public override string ToString()
            {
                // string.Concat treats a null Name as empty. Example: ID 7 with "Steel" gives "[7]
                // Steel".
                var sID = string.Concat("[", ID, "] ");
                var result = string.Concat(sID, Name);
                return result ?? "(null)";
            }
        };

        /// <summary>
        /// m_items and m_NameByID hold the same first-seen pairs. The list keeps the order used for
        /// sorting, and the dictionary serves lookups.
        /// </summary>
        private readonly List<Item> m_items = new List<Item>();
        private readonly Dictionary<NameID, string> m_NameByID = new Dictionary<NameID, string>();
        /// <summary>
        /// Holds later items that reuse an existing ID with a different name. Those items are not
        /// added to the set.
        /// </summary>
        private readonly List<Item> m_duplicates = new List<Item>();

        /// <summary>
        /// Synopsis: constructor
        /// </summary>
        /// <param name="nCapacity">
        /// Capacity of the internal list.
        /// </param>
        public NameSet(int nCapacity)
        {
            // Capacity only grows. A zero or negative nCapacity leaves the list unchanged.
            if (m_items.Capacity < nCapacity)
            {
                m_items.Capacity = nCapacity;
            }
        }

        /// <summary>
        /// Synopsis: Gets the name corresponding to the given NameID.
        /// </summary>
        /// <param name="id">
        /// NameID to match.
        /// </param>
        /// <returns>string</returns> 
        public string GetName(NameID id)
        {
            // An unknown ID gives null. A stored null name also gives null.
            if (Contains(id))
                return m_NameByID[id];

            return null;
        }

        /// <summary>
        /// Synopsis: Determines whether this set contains the given NameID.
        /// </summary>
        /// <param name="id">
        /// NameID to match.
        /// </param>
        /// <returns>bool</returns> 
        public bool Contains(NameID id)
        {
            return m_NameByID.ContainsKey(id);
        }

        /// <summary>
        /// Synopsis: Adds the given ID & Name pair to the set.
        /// </summary>
        /// <param name="id">
        /// ID to add.
        /// </param>
        /// <param name="name">
        /// Name to add.
        /// </param>
        public void Add(NameID id, string name)
        {
            Add(new Item(id, name));
        }

        /// <summary>
        /// Synopsis: Adds the given Item to the set.
        /// </summary>
        /// <param name="item">
        /// Item to add.
        /// </param>
        public void Add(Item item)
        {
            // The first name per ID wins. A repeat with the same name is dropped silently, and one
            // with a different name goes to m_duplicates.
            if (Contains(item.ID))
            {
                if (m_NameByID[item.ID] != item.Name)
                    m_duplicates.Add(item);
            }
            else
            {
                m_items.Add(item);
                m_NameByID.Add(item.ID, item.Name);
            }
        }

        /// <summary>
        /// Synopsis: Sorts the list by its string values.
        /// </summary>
        public void SortByName()
        {
            // The comparer takes the language selected at call time, so a language change takes
            // effect on the next sort.
            var stringComparer = new DigitGroupedStringComparer(LanguageHelper.GetSelectedLanguage());
            m_items.Sort((lhs, rhs) => stringComparer.Compare(lhs.Name, rhs.Name));
        }

        /// <summary>
        /// Synopsis: Sorts the list by its IDs.
        /// </summary>
        public void SortByID()
        {
            // IDs in m_items are unique, so the unstable List.Sort still gives one fixed order.
            m_items.Sort((lhs, rhs) => lhs.ID - rhs.ID);
        }

        /// <summary>
        /// Synopsis: Sorts a list of NameIDs by name.
        /// </summary>
        public void SortByName(List<NameID> ids)
        {
            var stringComparer = new DigitGroupedStringComparer(LanguageHelper.GetSelectedLanguage());

            // IDs not in the set compare by a placeholder such as "(not found:12)", so they still
            // sort instead of throwing KeyNotFoundException.
            ids.Sort((lhs, rhs) =>
            {
                var lhsName = m_NameByID.ContainsKey(lhs) ?
                    m_NameByID[lhs] :
                    "(not found:" + lhs.ID + ")";

                var rhsName = m_NameByID.ContainsKey(rhs) ?
                    m_NameByID[rhs] :
                    "(not found:" + rhs.ID + ")";

                return stringComparer.Compare(lhsName, rhsName);
            });
        }
    }
}
