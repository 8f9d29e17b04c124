/*
 * Defines small data types for an inspection tree view: an int holder, an entry pairing an
 * inspection ID with a node type and display name, a tree node wrapping an inspection, and a
 * popup-menu tag carrying a sensor ID. InspectionTreeNode keeps the inspection given at
 * construction and reads most of its flags straight from it. Its Text returns _PreviewText over
 * the stored text, and its ToString and disabled state for end-if markers depend on
 * _BackingTreeNode. CreateRoot builds a node around a new RootInspection for one sensor.
 */
#pragma warning disable 1591

namespace TreeViewLib {
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using LidorSystems.IntegralUI;
    using LidorSystems.IntegralUI.Lists;
    using Misc;
    using Misc.Exceptions;
    using Misc.Intellispec;
    using PopupDialogLib;
    

    /// <summary>
    /// Holds one int fixed at construction; val has no setter, so a different value needs a new
    /// instance.
    /// </summary>
    public class nullableInt
    {
        private int _val;

        public int val
        {
            get
            {
                return this._val;
            }
        }

        public nullableInt(int valu)
        {
            this._val = valu;
        }
    }

    public class NodeTypeEntry
    {
        private InspectionManagerLib.InspectionID m_inspectionID;

        private Misc.Intellispec.InspectionNodeType m_nodeType;

        private string m_displayName;

        public InspectionManagerLib.InspectionID _InspectionID
        {
            get
            {
                return this.m_inspectionID;
            }
            set
            {
                this.m_inspectionID = value;
            }
        }

        public Misc.Intellispec.InspectionNodeType _NodeType
        {
            get
            {
                return this.m_nodeType;
            }
            set
            {
                this.m_nodeType = value;
            }
        }

        public string _DisplayName
        {
            get
            {
                return this.m_displayName;
            }
            set
            {
                this.m_displayName = value;
            }
        }

        /// <summary>
        /// Assigns through the public properties, so the entry can still be changed after
        /// construction.
        /// </summary>
        public NodeTypeEntry(InspectionManagerLib.InspectionID ID, Misc.Intellispec.InspectionNodeType Node, string Name)
        {
            this._InspectionID = ID;
            this._NodeType = Node;
            this._DisplayName = Name;
        }
    }

    public class InspectionTreeNode : LidorSystems.IntegralUI.Lists.TreeNode
    {
        /// <summary>
        /// Set once by the constructor and never replaced. Only _ExcludeFromStatistics and
        /// _IncludeInSPCReports check it for null and return false; the other members read it
        /// directly.
        /// </summary>
        private readonly InspectionManagerLib.InspectionBase m_inspection;

        public InspectionManagerLib.InspectionBase _Inspection
        {
            get
            {
                return this.m_inspection;
            }
        }

        public bool _IsRoot
        {
            get
            {
                return this._Inspection is InspectionManagerLib.RootInspection;
            }
        }

        /// <summary>
        /// The inverse of _IsPsedoInspection; a null inspection counts as proper, because "is" is
        /// false for null.
        /// </summary>
        public bool _IsProperInspection
        {
            get
            {
                return !(this._Inspection is InspectionManagerLib.PseudoInspection);
            }
        }

        public bool _IsPsedoInspection
        {
            get
            {
                return this._Inspection is InspectionManagerLib.PseudoInspection;
            }
        }

        public InspectionManagerLib.SimpleInspectionTreeNode _BackingTreeNode
        {
            get;
            set;
        }

        /// <summary>
        /// Delegates to the backing node, so _BackingTreeNode must be assigned before this is
        /// called.
        /// </summary>
        public override string ToString()
        {
            return _BackingTreeNode.ToString();
        }

        public string _PreviewText
        {
            get;
            set;
        }

        public InspectionManagerLib.InspectionID _InspectionID
        {
            get
            {
                return this._Inspection._UniqueID;
            }
        }

        public bool _RejecterDisabled
        {
            get
            {
                return this._Inspection._RejectorDisabled;
            }
        }

        public bool _IsEmptyPocket
        {
            get
            {
                return this._Inspection._IsEmptyPocket;
            }
        }

        public bool _ExcludeFromStatistics
        {
            get
            {
                return ((this._Inspection != null) && (this._Inspection._FailureMode == RemoteClassLib.InspectionEditCommands.FailureMode.ExcludeFromStatistics));
            }
        }

        public bool _IncludeInSPCReports
        {
            get
            {
                return ((this._Inspection != null) && this._Inspection._IncludeInSPCReports);
            }
        }

        public bool _InspectionDisabled
        {
            get
            {
                // An end-if marker with a backing node takes its disabled state from that node; an
                // end-if marker without one, and every other inspection, use the inspection's own
                // flag.
                if (this._Inspection is InspectionManagerLib.EndIfMarker && _BackingTreeNode != null)
                    return _BackingTreeNode._IsDisabledEndIf;
                else
                    return this._Inspection._InspectionDisabled;
            }
        }

        public bool _IsSamplingInspection
        {
            get
            {
                return this._Inspection._IsSamplingInspection;
            }
            // Writes through to the shared inspection, so the change is seen by anything else
            // holding that inspection.
            set
            {
                this._Inspection._IsSamplingInspection = value;
            }
        }

        public bool _ImpliedDisabled
        {
            get
            {
                return this._Inspection._InspectionImpliedDisabled;
            }
        }

        public bool _HasStateWarnings
        {
            get
            {
                // Any state other than NoState counts as a warning.
                return this._Inspection._StateWarnings != InspectionManagerLib.StateWarnings.NoState;
            }
        }

        public InspectionTreeNode(InspectionManagerLib.InspectionBase inspection)
        {
            m_inspection = inspection;
        }

        public override string Text
        {
            get
            {
                // A preview overrides the stored text. Setting Text does not clear it: with
                // _PreviewText "x", assigning "y" still reads back "x" until _PreviewText is set
                // to null.
                if (this._PreviewText != null)
                    return this._PreviewText;
                else
                    return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// The resulting node reports _IsRoot and _IsProperInspection as true.
        /// </summary>
        public static InspectionTreeNode CreateRoot(InspectionManagerLib.SensorID sensorID)
        {
            return new InspectionTreeNode(new InspectionManagerLib.RootInspection(sensorID));
        }
    }

    public class SensorPopupMenuTag
    {
        /// <summary>
        /// Public field left at its default until the caller assigns it.
        /// </summary>
        public InspectionManagerLib.SensorID _SensorID;

        public SensorPopupMenuTag()
        {
        }
    }

}
