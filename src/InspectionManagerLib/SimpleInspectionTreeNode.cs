using System.Collections.Generic;

namespace InspectionManagerLib
{
    /// <summary>
    /// A node of the inspection tree built from a part program's inspections (each under the one it
    /// depends on); _Tag is free for a pass over the tree (the flow control's block marks).
    /// </summary>
    public class SimpleInspectionTreeNode
    {
        public InspectionBase _Value;
        public SimpleInspectionTreeNode _Parent;
        public readonly List<SimpleInspectionTreeNode> _Children = new List<SimpleInspectionTreeNode>();
        public object _Tag;

        public SimpleInspectionTreeNode(InspectionBase value) { _Value = value; }

        /// <summary>An end-if marker whose block's logical operation is switched off.</summary>
        public bool _IsDisabledEndIf
        {
            get
            {
                if (!(_Value is EndIfMarker) || _Parent == null) return false;
                for (int i = _Parent._Children.IndexOf(this) - 1; i >= 0; i--)
                    if (_Parent._Children[i]._Value is CombinatorBase) return _Parent._Children[i]._Value._InspectionDisabled;
                return false;
            }
        }

        public override string ToString() { return _Value == null ? string.Empty : _Value.ToString(); }
    }
}
