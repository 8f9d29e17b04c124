using System;
using System.Collections.Generic;
using Misc.Enumerations;
using Misc.Exceptions;
using Misc.Diagnostics;
using Misc.Intellispec;

namespace TreeDesignHandling
{
    /** <summary>
     *  Describes a single condition.
     *  </summary>
     */
    public partial class ConditionNode : ConditionBase
    {
        // the parent node that allows the child.
        public readonly ConditionNode _Parent;

        // this node's condition has been specified by the user or not?
        public bool _UserDefined { get; set; }

        /// <summary>
        /// Number of user-defined descendants whose condition is denied. CanAddIsImplied compares
        /// it with the allowed count to tell whether only the deny side of a branch has been filled
        /// in.
        /// </summary>
        public int _NumUserDefinedInvertedDescendants { get; set; }

        /// <summary>
        /// Number of user-defined descendants whose condition is allowed. When this is zero and the
        /// denied count is above zero, a node lower down that branch counts as implied.
        /// </summary>
        public int _NumUserDefinedNonInvertedDescendants { get; set; }

        public override string ToString()
        {
            // The parent is shown by its base condition only, so printing a node does not walk the
            // whole chain of ancestors.
            string parentAsStr = _Parent != null ? _Parent._BaseCondition.ToString() : "(null)";
            // The child count is shown only when there are children. A leaf prints with no suffix.
            string childrenAsStr = _Children.Count > 0 ? "(" + _Children.Count + ")" : "";
            return "(" + parentAsStr + ")<-" + base.ToString() + childrenAsStr;
        }

        /** <summary>
         *  Creates the root of the tree. This is an empty node, as is it's purpose.
         *  </summary>
         */
        private ConditionNode(ConditionNode parent, CanAddInspectionTo val)
            : this(parent, val, null, null, null, null, null)
        {
        }

        /** <summary>
         *  Creates a node for a specific inspection.
         *  </summary>
         */
        private ConditionNode(ConditionNode parent, CanAddInspectionTo val, InspectionClassType? specificInspection_)
            : this(parent, val, specificInspection_, null, null, null, null)
        {
        }

        /** <summary>
         *  Creates a node for a specific image type.
         *  </summary>
         */
        private ConditionNode(ConditionNode parent, CanAddInspectionTo val, CameraImageType? specificImageType_)
            : this(parent, val, null, specificImageType_, null, null, null)
        {
        }

        /// <summary>
        /// Creates a node for a specific application type. The overloads differ only in which
        /// nullable value they fill, and the others stay null.
        /// </summary>
        private ConditionNode(ConditionNode parent, CanAddInspectionTo val, ApplicationType? specificApplicationType_)
            : this(parent, val, null, null, specificApplicationType_, null, null)
        {
        }

        /// <summary>
        /// Creates a node for a specific sensor type, in the camera or the scalar sensor slot.
        /// </summary>
        private ConditionNode(ConditionNode parent, CanAddInspectionTo val, SensorTypes sensorType, SensorTypeNode slot)
            : this(parent, val, null, null, null,
                   slot == SensorTypeNode.Camera ? sensorType : (SensorTypes?)null,
                   slot == SensorTypeNode.Scalar ? sensorType : (SensorTypes?)null)
        {
        }

        // items at this level
        private readonly List<ConditionNode> _Children = new List<ConditionNode>();

        /// <summary>
        /// All the other constructors come here. The base is always given false for inverted, so
        /// the tree itself only ever holds allowing conditions. Denied conditions live in
        /// TreeDesignConditionInfo.
        /// </summary>
        private ConditionNode(ConditionNode parent, CanAddInspectionTo baseCondition, 
                              InspectionClassType? specificInspection_, 
                              CameraImageType? specificImageType_, 
                              ApplicationType? specificApplicationType_, 
                              SensorTypes? specificCameraType_,
                              SensorTypes? specificScalarSensorType_)
            : base(false, baseCondition, specificInspection_, specificImageType_, specificApplicationType_, 
                   specificCameraType_, specificScalarSensorType_)
        {
            // The parent link is readonly, so a node cannot be moved to another parent after it is
            // built. Children are attached by the parent in CreateSubTree.
            _Parent = parent;
        }

        /** <summary>
         *  Finds the most restrictive parent starting with this node. 
         *  </summary>
         */
        public ConditionNode FindFirstUserDefinedInPath()
        {
            // The search starts at this node, not at its parent. A user-defined node therefore
            // returns itself.
            ConditionNode node = this;
            while (node != null)
            {
                if (node._UserDefined)
                {
                    return node;
                }
                node = node._Parent;
            }
            // The loop only ends without returning once node has become null, so null here means
            // no node on the path up to the root is user-defined.
            return node;
        }

        /** <summary>
         *  Are there conditions that apply to a parent branch but not the current node
         *  so that this node's branch is implied?
         *  </summary>
         */
        public bool CanAddIsImplied()
        {
            // A node the user set explicitly is never implied; its own condition decides.
            if (_UserDefined)
            {
                return false;
            }

            // The search starts at the parent and stops before ConditionRoot, so the root's
            // counters never make a node implied.
            ConditionNode node = _Parent;
            // Walking stops at the first user-defined ancestor, because that ancestor's decision
            // already covers this branch.
            while (node != null && node._BaseCondition != CanAddInspectionTo.ConditionRoot)
            {
                if (node._UserDefined)
                {
                    // no need to check any more.
                    return false;
                }

                // there are branches on the other side.
                bool foundBranchesOnOtherSide = (node._NumUserDefinedNonInvertedDescendants == 0 && 
                                                 node._NumUserDefinedInvertedDescendants > 0);

                // something must have already been created on that side so that the decision made on
                // this side is a full description of the logic.
                if (foundBranchesOnOtherSide)
                {
                    // Ancestors above this one are not examined once one ancestor shows only
                    // denied descendants.
                    return true;
                }

                node = node._Parent;
            }

            // Also reached when the parent is null or is the root, so a direct child of the root
            // is never implied.
            return false;
        }

        /** <summary>
         *  Gets the depth as the distance from the root node.
         *  </summary>
         */
        private int GetDepth()
        {
            // The count includes this node itself. The root has depth 1, its children have depth
            // 2, and so on.
            int depth = 0;
            ConditionNode node = this;
            while (node != null)
            {
                // The walk costs O(depth) per call and is repeated for every node by
                // ToBreadthFirstList.
                node = node._Parent;
                ++depth;
            }

            return depth;
        }

        /** <summary>
         *  Looks at the item attributes and find the children.
         *  </summary>
         */
        private static List<CanAddInspectionTo> FindChildConditions(CanAddInspectionTo condition)
        {
            List<CanAddInspectionTo> results = new List<CanAddInspectionTo>();
            // Every value of the enum is scanned, so the children of a condition are the values
            // whose ParentAttribute names it. They come out in enum declaration order.
            foreach (object value_ in Enum.GetValues(typeof(CanAddInspectionTo)))
            {
                CanAddInspectionTo val = (CanAddInspectionTo)value_;
                var parentAttributes = EnumGUITools.EnumGetItemAttributes<ParentAttribute>(val);
                // A value may carry several ParentAttributes. If two of them name the same
                // condition, the value is added twice.
                foreach (ParentAttribute p in parentAttributes)
                {
                    if (p._Parent == condition)
                    {
                        results.Add(val);
                    }
                }
            }

            return results;
        }

        /** <summary>
         *  Creates the sub-tree under the current node, where a node has already been created 
         *  (even if not used) for the parent condition.
         *  </summary>
         */
        private static void CreateSubTree(ConditionNode node)
        {
            // Children come from the enum attributes, not from stored data. The shape of the tree
            // changes as soon as the enum attributes change.
            List<CanAddInspectionTo> childConditions = FindChildConditions(node._BaseCondition);
            List<ConditionNode> subnodes = new List<ConditionNode>(childConditions.Count);
            foreach (CanAddInspectionTo child in childConditions)
            {
                // A child that has LeafAttributes gets one node per concrete inspection, image,
                // application or sensor value. A child without them gets a single grouping node,
                // handled below.
                LeafAttribute[] leafItems = EnumGUITools.EnumGetItemAttributes<LeafAttribute>(child);
                foreach (LeafAttribute leaf in leafItems)
                {
                    switch (leaf._AppliesTo)
                    {
                        case LeafItem.Inspection:
                            // Using .Value throws if an Inspection leaf has no node type, so such
                            // a leaf must always set one.
                            InspectionNodeType nodeType = leaf._NodeType.Value;
                            // The true argument asks for the list with the root included, as the
                            // method name says.
                            var inspList = InspectionNodeTypeUtils.GetInspectionsForNodeTypeWithRoot(nodeType, true);
                            foreach (InspectionClassType ict in inspList)
                            {
                                // if a specific type was required, check to see if the inspection actually has
                                // a clear projection.
                                bool doCreate = leaf.RequiresAttribute == null ? true : EnumGUITools.EnumGetItemAttribute(ict, leaf.RequiresAttribute) != null;
                                if (doCreate)
                                {
                                    ConditionNode choiceNode = new ConditionNode(node, child, ict);
                                    subnodes.Add(choiceNode);
                                }
                            }
                            break;

                        case LeafItem.Image:
                            // The true passed to ToList is the same flag given to the other value
                            // lists below.
                            var cits = CameraImageTypeUtils.ToList(true);
                            foreach (CameraImageType cit in cits)
                            {
                                ConditionNode imChoiceNode = new ConditionNode(node, child, cit);
                                subnodes.Add(imChoiceNode);
                            }
                            break;

                        case LeafItem.Application:
                            var apps = ApplicationTypeUtils.ToList(true);
                            foreach (ApplicationType at in apps)
                            {
                                ConditionNode appChoiceNode = new ConditionNode(node, child, at);
                                subnodes.Add(appChoiceNode);
                            }
                            break;

                        case LeafItem.Camera:
                            var cameras = SensorTypeUtils.GetCameras();
                            foreach (SensorTypes c in cameras)
                            {
                                // The SensorTypeNode argument selects which sensor slot of the
                                // node is filled: camera here, scalar sensor in the next case.
                                ConditionNode appChoiceNode = new ConditionNode(node, child, c, SensorTypeNode.Camera);
                                subnodes.Add(appChoiceNode);
                            }
                            break;

                        case LeafItem.Scalar:
                            var scalars = SensorTypeUtils.GetScalarSensors();
                            foreach (SensorTypes s in scalars)
                            {
                                ConditionNode appChoiceNode = new ConditionNode(node, child, s, SensorTypeNode.Scalar);
                                subnodes.Add(appChoiceNode);
                            }
                            break;

                        default:
                            // A new LeafItem value must be given a case here. Otherwise building
                            // the tree throws.
                            throw new IllegalDefaultCase(leaf._AppliesTo);
                    }
                }

                // add nodes that are not directly related to condition variables.
                if (leafItems.Length == 0)
                {
                    // Grouping nodes have no specific value. Their subtree is built recursively,
                    // which ends only when the ParentAttribute chains reach values without
                    // children.
                    ConditionNode subRoot = new ConditionNode(node, child);
                    CreateSubTree(subRoot);
                    subnodes.Add(subRoot);
                }
            }

            // node with child nodes.
            node._Children.Clear();
            // Existing children are replaced, not merged, so calling this again on the same node
            // rebuilds its subtree.
            node._Children.AddRange(subnodes);
        }

        /** <summary>
         *  Creates the tree of condition information.
         *  </summary>
         */
        public static ConditionNode CreateTree()
        {
            // The root has no parent and uses ConditionRoot. CanAddIsImplied relies on that value
            // to stop its walk.
            ConditionNode root = new ConditionNode(null, CanAddInspectionTo.ConditionRoot);
            CreateSubTree(root);
            return root;
        }

        /** <summary>
         *  Converts the tree into a depth-first list.
         *  </summary>
         */
        public static void ToDepthFirstList(ConditionNode node, List<ConditionNode> depthFirstList)
        {
            // Pre-order: a parent is always listed before its children, and siblings keep their
            // build order.
            depthFirstList.Add(node);
            foreach (ConditionNode subnode in node._Children)
            {
                ToDepthFirstList(subnode, depthFirstList);
            }
        }

        /** <summary>
         *  Converts the tree into a breadth-first list.
         *  </summary>
         */
        private static void ToBreadthFirstList(List<ConditionNode> list, List<ConditionNode> breadthFirstList)
        {
            // The first pass finds the deepest level, which bounds the passes below.
            int maxDepth = 0;
            foreach (ConditionNode cn in list)
            {
                int depth = cn.GetDepth();
                if (depth > maxDepth)
                {
                    maxDepth = depth;
                }
            }

            // The loop starts at 0, but depths start at 1, so the first pass adds nothing. Each
            // later pass scans the whole list, so the cost is O(levels × nodes × depth).
            for (int depth = 0; depth <= maxDepth; ++depth)
            {
                foreach (ConditionNode cn in list)
                {
                    // Nodes on the same level keep the order they had in the input list. For a
                    // depth-first input, that is left-to-right order per level.
                    if (depth == cn.GetDepth())
                    {
                        breadthFirstList.Add(cn);
                    }
                }
            }
        }

        /** <summary>
         *  Converts the tree to a depth-first list.
         *  </summary>
         */
        public static List<ConditionNode> AsDepthFirstList()
        {
            // A new tree is built on every call, so the nodes are never shared between callers and
            // user-defined flags start out unset.
            List<ConditionNode> result = new List<ConditionNode>();
            ConditionNode root = ConditionNode.CreateTree();
            ConditionNode.ToDepthFirstList(root, result);
            return result;
        }

        /** <summary>
         *  Converts the tree to a breadth-first list.
         *  </summary>
         */
        public static List<ConditionNode> AsBreadthFirstList()
        {
            List<ConditionNode> result = new List<ConditionNode>();
            // The breadth-first order is produced by regrouping a depth-first list by depth, not
            // by a queue walk over the tree.
            ToBreadthFirstList(AsDepthFirstList(), result);
            return result;
        }
    }
}
