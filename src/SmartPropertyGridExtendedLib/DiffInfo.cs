/*
 * Holds an old and a new string for one undo/redo step. DiffInfo keeps the pair and picks one of
 * them by direction. PGDiffInfo also ties the pair to a property tree node, so Show can print the
 * node, its stored diff value and its current value from PGDiffUndo.GetValueStore.
 */
using SmartPropertyGridExtendedLib.Attributes;
using VisualHint.SmartPropertyGrid;
using Misc;
using Misc.Text;

namespace SmartPropertyGridExtendedLib {
    /// <summary>
    /// Stores diff strings for undo/redo that do not rely on properties that change.
    /// </summary>
    public abstract class DiffInfo {

        readonly string m_oldValue;
        readonly string m_newValue;

        public string _OldValue {
            get { return m_oldValue; }
        }

        public string _NewValue {
            get { return m_newValue; }
        }

        /// <summary>
        /// Undo restores the old string; any other UndoRedo value, such as redo, yields the new
        /// one.
        /// </summary>
        public string RestoreValue(UndoRedo undoRedo) {
            return (undoRedo == UndoRedo.Undo) ? _OldValue : _NewValue;
        }

        protected DiffInfo(string oldValue, string newValue) {
            m_oldValue = oldValue;
            m_newValue = newValue;
        }

        public virtual void Show(Indent indent, Misc.Delegates.RecursiveLineWriterEx wr) {
            wr(indent, "<--- {0}", m_oldValue);
            wr(indent, "---> {0}", m_newValue);
        }
    }

    class PGDiffInfo : DiffInfo {

        readonly PropertyTree.Node m_node;

        public PGDiffInfo(PropertyTree.Node node, string oldValue, string newValue) : base(oldValue, newValue) {
            m_node = node;
        }

        public PropertyTree.Node _Node { get { return m_node; } }

        /// <summary>
        /// Prints the node details first, then the base class's old/new arrow lines at the same
        /// indent.
        /// </summary>
        public override void Show(Indent indent, Misc.Delegates.RecursiveLineWriterEx wr) {
            wr(indent, "{0}", m_node);
            wr(indent, "Diff value (old) = {0}", _Node.DiffValueStore);
            string valueCurrent;
            PGDiffUndo.GetValueStore(_Node, out valueCurrent);
            wr(indent, "value (current) = {0}", valueCurrent);
            base.Show(indent, wr);
        }
    }
}
