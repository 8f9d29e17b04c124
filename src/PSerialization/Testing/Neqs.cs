/*
 * Builds a tree of comparison nodes. Neq opens a child node for a nested part, and add records a
 * difference message and marks that node and every ancestor unequal. dump then writes the tree
 * indented by depth, skipping child branches with no recorded difference.
 */
namespace PSerialization.Testing
{
    // compare two objects and produce a fancy message
    public class Neqs
    {
        public delegate void LineWriter(string line);

        private readonly System.Collections.Generic.List<Neqs>
            m_children = new System.Collections.Generic.List<Neqs>();

        private readonly System.Collections.Generic.List<string> m_info
            = new System.Collections.Generic.List<string>();

        private readonly int m_level;
        private readonly Neqs m_parent;
        private readonly string m_what;
        /// <summary>
        /// Starts true and only becomes false through setFalse; dump reads it to skip equal
        /// children.
        /// </summary>
        private bool m_eq = true;

        private Neqs(int level, string what, Neqs parent)
        {
            m_level = level;
            m_what = what;
            m_parent = parent;
        }

        public Neqs(string what)
            : this(0, what, null)
        {
        }

        public override string ToString()
        {
            string info = "";
            for (int i = 0; i < m_info.Count; i++)
                info += m_info[i] + " ";
            // With level 1, what "x" and infos "a","b", this gives "#1 'x' 'a b '", trailing space
            // included.
            return string.Format("#{0} '{1}' '{2}'", m_level, m_what, info);
        }


        /// <summary>
        /// Always returns false, the value for an unequal comparison.
        /// </summary>
        public bool add(string info)
        {
            m_info.Add(info);
            setFalse();
            return false;
        }

        private void setFalse()
        {
            // Walking parent links to the root keeps every ancestor of a difference visible to
            // dump.
            Neqs cur = this; //going upwards
            while (cur != null)
            {
                cur.m_eq = false;
                cur = cur.m_parent;
            }
        }

        public Neqs Neq(string what)
        {
            var res = new Neqs(m_level + 1, what, this);
            m_children.Add(res);
            return res;
        }

        public void dump(LineWriter wr)
        {
            // Four spaces per level, so a level-2 node prints with 8 spaces and its messages with
            // 12.
            var leading = new string(' ', 4*m_level);
            wr(leading + m_what + ":");
            for (int i = 0; i < m_info.Count; i++)
            {
                wr(leading + "    \"" + m_info[i] + "\"");
            }
            for (int i = 0; i < m_children.Count; i++)
            {
                // Only children are filtered; the node dump is called on always prints itself.
                if (!m_children[i].m_eq)
                {
                    m_children[i].dump(wr);
                }
            }
        }
    }
}
