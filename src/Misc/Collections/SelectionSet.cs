/*
 * Holds selection items keyed by their Name, so lookups, selected-name listing and selection
 * comparison all go through that name. Building from a sequence or a list adds each item once.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Misc.Collections
{
    public class SelectionSet : Dictionary<string, SelectionItem>
    {
        public SelectionSet(IEnumerable<SelectionItem> items)
        { 
           // Add throws on a repeated Name, so the names in the input must be distinct.
           foreach(SelectionItem it in items)
           {
            Add(it.Name, it);
           }
        }

        public SelectionSet(List<SelectionItem> items)
            : base(items.Count)
        {
            foreach (SelectionItem it in items)
            {
                Add(it.Name, it);
            }
        }

        public SelectionSet(SelectionSet src)
            :base(src)
        { }

        public SelectionSet()
            { }

        public SelectionSet(int capacity) : base(capacity) { }

        public bool containsName(string name) { return ContainsKey(name); }

        /// <summary>
        /// Indexing throws when the name is absent, so callers can check with containsName first.
        /// </summary>
        public bool isSelected(string name) { return this[name].Selected; }
        public string[] getSelectedNames()
        {
            // The array is sized to Count, so unselected items leave trailing nulls: three items
            // with two selected give two names followed by one null.
            string[] names = new string[Count];
            int i = 0;
            foreach (KeyValuePair<string, SelectionItem> po in this)
            {
                SelectionItem  si =  po.Value;
                if(si.Selected)
                    names[i++] = si.Name;
            }
            return names;
        }
        public bool isSameSelection(SelectionSet rhs)
        {
            if(!Dictionary<string>.containSameKeys<SelectionItem>(this, rhs))
                return false;
            foreach(KeyValuePair<string, SelectionItem> kv in this)
            {
                // Indexing rhs here relies on the key check above having matched every key of this
                // set.
                SelectionItem rhssi = rhs[kv.Key];
                if(rhssi.Selected != this[kv.Key].Selected) 
                    return false;
            }
            return true;
        }
    }
}
