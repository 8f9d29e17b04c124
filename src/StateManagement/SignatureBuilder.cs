/*
 * Flattens an object graph into an ordered list of depth-tagged lines and compares two such lists.
 * addElement walks a value recursively: objects implementing IHasStateSignature and collections
 * become name-only internal nodes, and every other value becomes a "name = text" leaf. Show emits
 * the lines with their depth, Equal compares two builders position by position, and ShowCompare
 * prints them side by side. Entries accumulate across addElement calls until Clear empties the
 * list.
 */
namespace StateManagement
{
	using System.Collections.Generic;
    using System;
    using System.IO;
    using System.Collections;
    using System.Text;

    /// <summary>
    /// One line of a signature; a null _Displayed marks an internal node, which is rendered as its
    /// name alone.
    /// </summary>
    public struct SignatureElement
    {
        public readonly int _Level;
        public readonly string _Name;
        public readonly string _Displayed;
        public SignatureElement(int level, string name, string sDisplayed)
        {
            _Level = level;
            _Name = name;
            _Displayed = sDisplayed;
        }
        public SignatureElement(int level, string name)
        {
            _Level = level;
            _Name = name;
            _Displayed = null;
        }
        /// <summary>
        /// Predicts the length InsertContent will append, e.g. indent 2, level 1, name "a",
        /// displayed "1" gives 2 + 1 + 3 + 1 = 7.
        /// </summary>
        public int GetExtent_chars(int indentSize)
        {
            int extent = indentSize * _Level;
            extent += _Name.Length;
            if (_Displayed != null)
            {
                extent += " = ".Length;
                extent += _Displayed.Length;
            }
            return extent;
        }
        public void InsertContent(int indentSize, StringBuilder sb)
        {
            sb.Append(' ', _Level * indentSize);
            if (_Displayed != null)
            {
                sb.Append(_Name + " = " + _Displayed);
            }
            else
            {
                sb.Append(_Name);
            }
        }
    }

    public class SignatureBuilder
	{
        /// <summary>
        /// Kept in the order entries were added, so position alone pairs lines in Equal and
        /// ShowCompare.
        /// </summary>
        private List<SignatureElement> elements = new List<SignatureElement>();

        public void Clear()
        {
            elements.Clear();
        }

        public void Show(Action<int, string> wr)
        {
            for (int x = 0; x < elements.Count; x++)
            {
                if (elements[x]._Displayed != null)
                {
                    wr(elements[x]._Level, elements[x]._Name + " = " + elements[x]._Displayed);
                }
                else
                {
                    wr(elements[x]._Level, elements[x]._Name);
                }
            }
        }

        private int GetMaxExtent_chars(int indentSize)
        { 
            int maxExtent = 0;
            for (int x = 0; x < elements.Count; x++)
            {
                int extent = elements[x].GetExtent_chars(indentSize);
                if (extent > maxExtent)
                { 
                    maxExtent = extent;
                }
            }
            return maxExtent;
        }

        /// <summary>
        /// Only the displayed text at each position is compared, so names and levels are ignored,
        /// and two internal nodes always match because both hold null.
        /// </summary>
        public static bool Equal(SignatureBuilder lhs, SignatureBuilder rhs)
        { 
            if (lhs.elements.Count != rhs.elements.Count)
            {
                return false;
            }
            for (int x = 0; x < lhs.elements.Count; x++)
            {
                if (lhs.elements[x]._Displayed != rhs.elements[x]._Displayed)
                { 
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The left column is padded to the widest left line, then five spaces separate it from the
        /// right line. Rows past the end of the shorter builder leave that side empty.
        /// </summary>
        public static void ShowCompare(int indentSize, SignatureBuilder lhs, SignatureBuilder rhs, Action<string> wr)
        {
            int lhsMax = 0;
            lhsMax = lhs.GetMaxExtent_chars(indentSize);
            StringBuilder sb = new StringBuilder();
            StringBuilder lhsFlat = new StringBuilder();
            StringBuilder rhsFlat = new StringBuilder();
            int lhsCount = lhs.elements.Count;
            int rhsCount = rhs.elements.Count;
            int maxCount = lhsCount > rhsCount ? lhsCount : rhsCount;
            for (int x = 0; x < maxCount; x++)
            {
                lhsFlat.Length = 0;
                rhsFlat.Length = 0;
                SignatureElement? lhsElem = x < lhs.elements.Count ? lhs.elements[x] : (SignatureElement?)null;
                SignatureElement? rhsElem = x < rhs.elements.Count ? rhs.elements[x] : (SignatureElement?)null;
                if (lhsElem != null)
                {
                    lhsElem.Value.InsertContent(0, lhsFlat);
                }
                if (rhsElem != null)
                {
                    rhsElem.Value.InsertContent(0, rhsFlat);
                }
                // A row counts as matching only when both sides exist and their displayed text is
                // equal, by the same rule as Equal; any other row gets the "****" prefix.
                bool lrsame = lhsElem != null && rhsElem != null && lhsElem.Value._Displayed == rhsElem.Value._Displayed;
                sb.Length = 0;
                if (!lrsame)
                {
                    sb.Append("****");
                }
                if (lhsElem != null)
                {
                    lhsElem.Value.InsertContent(indentSize, sb);
                }
                // Padding is measured after the marker is added, so a marked row that is already
                // at or past lhsMax gets no padding; a negative count is skipped. With lhsMax 10
                // and the 7-character line above, 3 spaces are added and the right side starts at
                // column 15.
                int numSpaces = lhsMax - sb.Length;
                if (numSpaces > 0)
                {
                    sb.Append(' ', numSpaces);
                }
                sb.Append(' ', 5);
                if (rhsElem != null)
                {
                    rhsElem.Value.InsertContent(indentSize, sb);
                }
                wr(sb.ToString());
            }
            return;
        }

        public static void ShowCompareToFile(int indentSize, SignatureBuilder lhs, SignatureBuilder rhs, string fullFileName, bool dumpToDebug)
        {
            // The using block disposes the writer, flushing and closing the file once every row is
            // written.
            using (StreamWriter wr = new StreamWriter(fullFileName))
            {
                ShowCompare(indentSize, lhs, rhs, item =>
                {
                    wr.WriteLine(item);
                });
            }
        }

        #region add to the signature builder

        /// <summary>
        /// A null value is recorded as "(null)"; any other value uses its ToString result.
        /// </summary>
        private void addLeaf(int level, string name, object o)
        {
            string sObj;
            if (o == null)
            {
                sObj = "(null)";
            }
            else
            {
                sObj = o.ToString();
            }
            SignatureElement se = new SignatureElement(level, name, sObj);
            elements.Add(se);
        }

        private void addInternalNode(int level, string name)
        {
            SignatureElement se = new SignatureElement(level, name);
            elements.Add(se);
        }

        /// <summary>
        /// The caller already passes a level one deeper than the dictionary node, and each key and
        /// value line is placed one level below that. Key and value lines alternate, in the order
        /// the dictionary enumerates its keys.
        /// </summary>
        private void addDictionary(int level, System.Collections.IDictionary idict)
        {
            foreach (Object key in idict.Keys)
            {
                addElement(level + 1, "key", key);
                Object val = idict[key];
                addElement(level + 1, "val", val);
            }
        }

        /// <summary>
        /// Items are added at the same level as the collection's own node, each under the name
        /// "i:".
        /// </summary>
        private void addCollection(int level, System.Collections.ICollection icol)
        {
            foreach (Object item in icol)
            {
                addElement(level, "i:", item);
            }
        }

        public void addElement(int level, string name, object o)
        {
            // This check runs first, so a type that implements IHasStateSignature supplies its own
            // children even if it is also a collection. It is handed this builder and a level one
            // deeper.
            if (o is IHasStateSignature)
            {
                // Internal node...
                addInternalNode(level, name);
                ((IHasStateSignature)o).AddSignature(level + 1, this);
                return;
            }
            if (o is System.Collections.ICollection)
            {
                // Internal node...
                addInternalNode(level, name);
                // IDictionary extends ICollection, so it must be tested inside this branch, before
                // the plain collection path.
                if (o is System.Collections.IDictionary)
                {
                    this.addDictionary(level + 1, (System.Collections.IDictionary)o);
                    return;
                }
                // No change to level
                this.addCollection(level, (System.Collections.ICollection)o);
                return;
            }
            // Leaf node...
            this.addLeaf(level, name, o);
            return;
        }

        #endregion add to the signature builder

    }
		
}
