/*
 * Keeps a tree of settings in the Windows registry, with a singleton Root at the top, registered
 * System nodes below it, Group nodes under those, and typed leaf items (bool, int, string, double)
 * at the bottom. The shape of the tree lives in static tables: Root's set of systems and each Node
 * type's dictionary of child lists keyed by the parent's runtime type. setParentOnSubNodes links
 * each child back to its parent. Reading walks down from Root, opening each node's key under its
 * parent's key and falling back to the obsolete layout when a key is missing. Writing either
 * re-creates the keys of nodes already marked as in the registry, or creates the key chain from
 * the top of the tree down to a single node. TreeWalker runs pre-order visits for display, for
 * listing non-default enabled items and for the warning check.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Collections.Generic;
using System.Security;

namespace Environment
{
    public static class Environment
    {
        /// <summary>
        /// Maps true to "Yes" and false to "No"; the Format call only returns that word.
        /// </summary>
        private static string BoolString(bool b)
        {
            return string.Format("{0}", b ? "Yes" : "No");
        }

        /// <summary>
        /// Maps true to "Enabled" and false to "Disabled".
        /// </summary>
        private static string EnabledString(bool b)
        {
            return string.Format("{0}", b ? "Enabled" : "Disabled");
        }

        /// <summary>
        /// Copies each element into a new array typed as the base; the T : TBase constraint makes
        /// each Add an implicit upcast, which lets Root return its System set as NonRootNode[].
        /// </summary>
        private static TBase[] ToArrayOfBase<TBase, T>(IEnumerable<T> set) where T : TBase
        {
            List<TBase> list = new List<TBase>();
            foreach (var v in set)
                list.Add(v);
            return list.ToArray();
        }

        /// <summary>
        /// Keeps the values whose key equals selectBy exactly, so derived types do not match; since
        /// dictionary keys are unique the result has zero or one element.
        /// </summary>
        private static TBase[] ToArrayOfBase_SelectByKey<T, TBase>(Dictionary<Type, T> dict, Type selectBy) where T : TBase
        {
            List<TBase> list = new List<TBase>();
            foreach (var v in dict)
                if (v.Key == selectBy)
                    list.Add(v.Value);
            return list.ToArray();
        }

        // Sets 
        public static string[] SupportedTypes { get { return new string[] { "Bool", "Int", "String", "Double" }; } }
        /// <summary>
        /// Each entry lines up by index with SupportedTypes.
        /// </summary>
        public static string[] SupportedTypeNames { get { return new string[] { "bool", "int", "string", "Double" }; } }

        /// <summary>
        /// Prints every node reachable from the root in pre-order; each node indents its own lines
        /// by four spaces per depth level.
        /// </summary>
        public static void show(int indent, TextWriter wr)
        {
            var visitor = new TreeWalker(Root.TheInstance);
            visitor.walk(TreeWalker.Task.Show, wr);
        }

        /// <summary>
        /// Reloads the whole tree; every node's enabled and in-registry flags are reset before they
        /// are read again.
        /// </summary>
        public static void readFromRegistry()
        {
            Environment.Root.TheInstance.readFromRegistry();
        }

        /// <summary>
        /// Writes back only nodes whose InRegistry flag is set, descending only below such nodes.
        /// </summary>
        public static void writeToRegistry()
        {
            Environment.Root.TheInstance.writeToRegistry();
        }

        /// <summary>
        /// Returns one "TypePath=value" string for each item that is in the registry, enabled and
        /// not at its default; GetEnabledItemList.addIfItem builds the strings.
        /// </summary>
        public static string[] getEnabledItemsAndValues()
        {
            var visitor = new TreeWalker(Root.TheInstance);
            var list = new List<string>();
            visitor.walk(TreeWalker.Task.GetEnabledItemList, list);
            return list.ToArray();
        }

        /// <summary>
        /// True when at least one item is in the registry, enabled, differs from its default and
        /// asks for a warning; the BoolRef lets the walker's delegate OR its results into one
        /// shared value.
        /// </summary>
        public static bool IsEnvironmentWarningNeeded()
        {
            var visitor = new TreeWalker(Root.TheInstance);
            var retVal = new TreeWalker.BoolRef() { Value = false };
            visitor.walk(TreeWalker.Task.CheckIfWarningNeeded, retVal);
            return retVal.Value;
        }

        /// <summary>
        /// Common state and registry plumbing for every node: the enabled and in-registry flags, an
        /// error message, and key paths that derived classes compute. The attribute hides the type
        /// from editor member lists.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public abstract class NodeBase
        {
            /// <summary>
            /// Shared zero-length array that childless nodes return as Children, so callers can
            /// iterate without null checks.
            /// </summary>
            protected static readonly NonRootNode[] Empty = new NonRootNode[] { };

            /// <summary>
            /// Set by a registry read, by the Enabled setter and by writeThroughToRegistry; clear()
            /// resets both flags.
            /// </summary>
            protected bool m_enabled;
            /// <summary>
            /// True only after the node's key was found on a read or created on a write-through; it
            /// decides whether tryOpenAndWriteToRegistry touches this node.
            /// </summary>
            protected bool m_inRegistry;

            internal abstract string Name { get; }

            /// <summary>
            /// Key name on the obsolete layout; it is Name unless overridden.
            /// </summary>
            internal virtual string ObsoleteName { get { return Name; } }

            private string GetName(bool obsolete) { return obsolete ? ObsoleteName : Name; }

            /// <summary>
            /// Creates or opens the named child key under parent; System overrides both methods to
            /// add an Environment level on the current layout.
            /// </summary>
            internal virtual RegistryKey CreateSubKey(RegistryKey parent, bool obsolete) { return parent.CreateSubKey(GetName(obsolete)); }
            internal virtual RegistryKey OpenSubKey(RegistryKey parent, bool obsolete) { return parent.OpenSubKey(GetName(obsolete)); }

            /// <summary>
            /// Full paths begin with a bracketed hive such as [HKEY_LOCAL_MACHINE];
            /// RegistryPathWithoutRoot_ strips that prefix before the path is used as a subkey.
            /// </summary>
            internal abstract string RegistryPath { get; }
            internal abstract string ObsoleteRegistryPath { get; }
            /// <summary>
            /// Dot-separated chain of ShortNames, used as the key in the enabled-item list.
            /// </summary>
            internal abstract string TypePath { get; }
            internal abstract string Description { get; }

            internal abstract void sort();

            /// <summary>
            /// Opens this node's key straight from the root key for the chosen layout, using the
            /// path without its hive prefix; OpenSubKey gives null when the key is absent.
            /// </summary>
            internal virtual RegistryKey OpenKey(bool obsolete) { return Settings.GetRootRegistryKey(obsolete).OpenSubKey(RegistryPathWithoutRoot_(obsolete)); }
            internal virtual RegistryKey CreateKey(bool obsolete) { return Settings.GetRootRegistryKey(obsolete).CreateSubKey(RegistryPathWithoutRoot_(obsolete)); }

            internal virtual RegistryKey CreateObsoleteKey() { return CreateKey(true); }
            internal virtual RegistryKey CreateKey() { return CreateKey(false); }
            internal virtual RegistryKey OpenObsoleteKey() { return OpenKey(true); }
            internal virtual RegistryKey OpenKey() { return OpenKey(false); }

            /// <summary>
            /// Creates the key one level above this node; for the path A\B\C it creates A\B.
            /// </summary>
            internal RegistryKey CreateParentKey(bool obsolete)
            {
                var r = GetParentRegistryPath(RegistryPathWithoutRoot_(obsolete));
                return Settings.GetRootRegistryKey(obsolete).CreateSubKey(r);
            }

            /// <summary>
            /// Example: "A\B\C" gives "A\B"; a path with no backslash gives the empty string.
            /// </summary>
            internal static string GetParentRegistryPath(string sPath)
            {
                int p = sPath.LastIndexOf('\\');
                return p < 0 ? "" : sPath.Substring(0, p);
            }

            /// <summary>
            /// Example: "[HKEY_LOCAL_MACHINE]\Software\X" gives "Software\X"; a path without "]\"
            /// gives "". If "]\" ends the string, Substring returns the empty string.
            /// </summary>
            private string RegistryPathWithoutRoot_(bool obsoletePath)
            {
                var sPath = obsoletePath ? ObsoleteRegistryPath : RegistryPath;
                int p = sPath.IndexOf("]\\");
                if (p >= 0)
                {
                    p += 2;
                    if (p <= sPath.Length)
                        return sPath.Substring(p);
                }
                return "";
            }

            internal string RegistryPathWithoutRoot { get { return RegistryPathWithoutRoot_(obsoletePath: false); } }
            internal string ObsoleteRegistryPathWithoutRoot { get { return RegistryPathWithoutRoot_(obsoletePath: true); } }

            /// <summary>
            /// Last registry failure for this node. While it is non-null, writeThroughToRegistry
            /// skips both writes for the node and tryOpenAndReadFromRegistry skips the obsolete
            /// fallback.
            /// </summary>
            internal string ErrorInfo { get; set; }

            // Properties
            internal bool Enabled { get { return m_enabled; } set { m_enabled = value; } }      // not to be confused with effective enabled
            internal bool InRegistry { get { return m_inRegistry; } }
            /// <summary>
            /// Each derived class decides whether the flag holds along the whole ancestor chain;
            /// the root reports only its own flag.
            /// </summary>
            protected abstract bool EffectiveEnabled { get; }
            protected abstract bool EffectiveInRegistry { get; }

            /// <summary>
            /// Never null: leaves and childless nodes return the shared Empty array.
            /// </summary>
            internal abstract NonRootNode[] Children { get; }

            // This two robust functions will write node-value and its ancestor nodes to the registry.
            // Upon return, the node will be in registry with Enabled set to specified value.
            // Any existing value on the node will be erased from the registry.
            static void addError(ref List<string> errors, string msg)
            {
                // The list starts as null so that a caller can read null as "no errors"; it is
                // created when the first message arrives.
                if (errors == null)
                    errors = new List<string>();
                errors.Add(msg);
            }

            /// <summary>
            /// Collects the chain from the top non-root ancestor down to this node, then walks it
            /// top-down, creating each key under the previous one, marking the node InRegistry and
            /// writing Enabled and the value. This node gets Enabled = enable. An ancestor is
            /// forced to enabled and has that flag written only when enable is true; otherwise its
            /// stored Enabled is left alone, though its value is still written.
            /// </summary>
            internal void writeThroughToRegistry(bool enable, ref List<string> errorChain)
            {
                // Reset so that a null list on return means every step succeeded.
                errorChain = null;
                var ancestors = new List<NodeBase>();
                NodeBase currNode = this;
                currNode.Enabled = enable;
                // Collects this node and each non-root ancestor; the loop stops at the first
                // RootNode.
                while (!(currNode is RootNode))
                {
                    var grpItemNode = (NonRootNode)currNode;
                    ancestors.Add(grpItemNode);
                    currNode = grpItemNode.Parent;
                }
                // Reversed so that keys are created from the top down, each under the key created
                // just before it.
                ancestors.Reverse();
                var keys = new List<RegistryKey>(ancestors.Count);

                // Opens the root key writable on the current layout; on a security failure it is
                // null, and the root's ErrorInfo is the only message returned.
                RegistryKey currKey = Environment.Root.TheInstance.openRegistryKey(true, false);
                if (currKey == null)
                {
                    addError(ref errorChain, Environment.Root.TheInstance.ErrorInfo);
                    return;
                }
                for (int i = 0; i < ancestors.Count; ++i)
                {
                    var nb = ancestors[i];
                    var newKey = nb.CreateSubKey(currKey, false); // write enable? anyway
                    keys.Add(newKey);
                    // Marking the node here makes later writeToRegistry calls include it.
                    nb.m_inRegistry = true;
                    // An error left over from an earlier operation is reported and also blocks
                    // both writes for this node, though its key is still created and used as the
                    // parent of the next one.
                    if (nb.ErrorInfo != null)
                        addError(ref errorChain, "(old error) " + nb.ErrorInfo);
                    if (nb.ErrorInfo == null)
                    {
                        if (ReferenceEquals(this, nb))
                            nb.tryWriteEnabled(newKey);
                        else if (Enabled)
                        {
                            nb.Enabled = true;
                            nb.tryWriteEnabled(newKey);
                        }
                    }
                    if (nb.ErrorInfo != null)
                        addError(ref errorChain, nb.ErrorInfo);
                    if (nb.ErrorInfo == null)
                        nb.tryWriteValueToRegistry(newKey);
                    if (nb.ErrorInfo != null)
                        addError(ref errorChain, nb.ErrorInfo);
                    currKey = newKey;
                }
                // Keys are closed deepest first.
                for (int i = ancestors.Count - 1; i >= 0; --i)
                    keys[i].Close();
            }

            /// <summary>
            /// Recurses through Children so that a failure on one key marks its whole subtree;
            /// those nodes then skip the obsolete fallback when read.
            /// </summary>
            public void setErrorInfoOnThisAndChildren(string errorInfo)
            {
                ErrorInfo = errorInfo;
                foreach (var c in Children)
                    c.setErrorInfoOnThisAndChildren(errorInfo);
            }

            /// <summary>
            /// writable selects CreateSubKey, which creates a missing key, over OpenSubKey, which
            /// returns null for one. Only SecurityException is caught: its message is recorded on
            /// this subtree and null is returned.
            /// </summary>
            internal RegistryKey tryOpenRegistryKey(RegistryKey parent, bool writable, bool obsolete)
            {
                RegistryKey key;
                try
                {
                    if (writable)
                        key = CreateSubKey(parent, obsolete);
                    else
                        key = OpenSubKey(parent, obsolete);
                }
                catch (SecurityException ex)
                {
                    var info = string.Format("Access error for registry key parent:'{0}' name:'{1}', error: {2}.", parent, Name, ex.Message);
                    setErrorInfoOnThisAndChildren(info);
                    return null;
                }
                return key;
            }

            /// <summary>
            /// Hooks through which leaf items read or write their typed value; the root, systems
            /// and groups store no value of their own.
            /// </summary>
            internal virtual void trySetValueFromRegistry(RegistryKey key) { }
            internal virtual void tryWriteValueToRegistry(RegistryKey key) { }

            /// <summary>
            /// Resets the flags on this node and its subtree without touching the registry.
            /// </summary>
            internal virtual void clear()
            {
                m_inRegistry = false;
                m_enabled = false;
                foreach (var c in Children)
                    c.clear();
            }

            /// <summary>
            /// Recursive load. The flags are reset first, then the key is opened read-only under
            /// the parent's key. If that gives no key and no error was recorded (a missing key or a
            /// null parent), the node is looked up on the obsolete layout by its full obsolete
            /// path. Children receive this node's key even when it is null.
            /// </summary>
            internal virtual void tryOpenAndReadFromRegistry(RegistryKey parent)
            {
                m_inRegistry = false;
                m_enabled = false;
                // A null parent means the ancestor's key was found on neither layout.
                RegistryKey key = parent != null ? tryOpenRegistryKey(parent, false, false) : null;
                if (key == null && ErrorInfo == null)
                    key = Settings.ObsoleteRootRegistryKey.OpenSubKey(ObsoleteRegistryPathWithoutRoot);
                if (key != null)
                {
                    m_inRegistry = true;
                    tryReadEnabled(key);
                    trySetValueFromRegistry(key);
                }
                // Children recurse even with a null key, so their flags are reset and their own
                // obsolete lookup runs.
                foreach (var c in Children)
                    c.tryOpenAndReadFromRegistry(key);
            }

            /// <summary>
            /// Writes only nodes already marked InRegistry, always on the current layout, and
            /// creates keys that are missing; a node that is not marked cuts off its whole subtree.
            /// </summary>
            internal virtual void tryOpenAndWriteToRegistry(RegistryKey parent)
            {
                if (InRegistry)
                {
                    RegistryKey key = tryOpenRegistryKey(parent, true, obsolete: false);
                    if (key == null)
                        return;
                    tryWriteEnabled(key);
                    tryWriteValueToRegistry(key);

                    // Each child's key is created under this one, so this key stays open until the
                    // children finish and is closed after them.
                    foreach (var c in Children)
                        c.tryOpenAndWriteToRegistry(key);
                    key.Close();
                }
            }

            /// <summary>
            /// Stores the flag under the value name "Enabled"; SetValue stores a bool as its text
            /// form. Only SecurityException is turned into ErrorInfo.
            /// </summary>
            internal virtual void tryWriteEnabled(RegistryKey key)
            {
                try
                {
                    key.SetValue("Enabled", Enabled);
                }
                catch (SecurityException ex)
                {
                    ErrorInfo = string.Format("Failed to write value {0} to key {1}; message: {2}", "Enabled", key, ex.Message);
                }
            }

            /// <summary>
            /// Converts "Enabled" into m_enabled through the helper, with false as the fallback; a
            /// failed conversion records ErrorInfo.
            /// </summary>
            internal virtual void tryReadEnabled(RegistryKey key)
            {
                var success = global::Environment.Registry.RegistryHelper.getRegistryValueAsBool(key, "Enabled", false, out m_enabled);
                if (!success)
                    ErrorInfo = string.Format("Unabled to read '{0}' from key {1}", "Enabled", key);
            }

            public override string ToString() { return Name; }

            // Debugging
            internal virtual void show(int level, TextWriter wr)
            {
                // Four spaces per tree level.
                var indentation = new String(' ', level * 4);
                wr.WriteLine("{0}Name: '{1}'", indentation, Name);
                wr.WriteLine("{0}InReg: {1}", indentation, InRegistry);
                wr.WriteLine("{0}Enabled: {1}", indentation, Enabled);
            }
        }

        /// <summary>
        /// Base for every node below the root: it keeps a parent link and derives paths and
        /// effective flags by climbing that link.
        /// </summary>
        public abstract class NonRootNode : NodeBase
        {
            private NodeBase m_parent;

            internal abstract string ShortName { get; }

            protected NonRootNode(NodeBase parent) { m_parent = parent; }

            internal NodeBase Parent { get { return m_parent; } set { m_parent = value; } }

            /// <summary>
            /// Returns the nearest node of type T from this node upward, the root included, or
            /// null.
            /// </summary>
            internal NodeBase findThisOrAncestorOfType<T>()
            {
                NodeBase node = this;
                while (node is NonRootNode)
                {
                    if (node is T)
                        return node;
                    node = ((NonRootNode)node).Parent;
                }
                return node is T ? node : null;
            }

            /// <summary>
            /// True only if this node and every non-root ancestor are both in the registry and
            /// enabled, and the root is in the registry; the root's Enabled flag is not consulted.
            /// </summary>
            protected override bool EffectiveEnabled
            {
                get
                {
                    NodeBase node = this;
                    while (node is NonRootNode)
                    {
                        if (!node.InRegistry || !node.Enabled)
                            return false;
                        node = ((NonRootNode)node).Parent;
                    }
                    return node.InRegistry;
                }
            }

            /// <summary>
            /// Same climb as EffectiveEnabled but checks only InRegistry.
            /// </summary>
            protected override bool EffectiveInRegistry
            {
                get
                {
                    NodeBase node = this;
                    while (node is NonRootNode)
                    {
                        if (!node.InRegistry)
                            return false;
                        node = ((NonRootNode)node).Parent;
                    }
                    return node.InRegistry;
                }
            }

            /// <summary>
            /// Prefixes the names of all non-root ancestors, then the root's path. Only a System
            /// node adds \Environment after its own name; a System named S gives Root.RegistryPath
            /// + "\S\Environment".
            /// </summary>
            internal sealed override string RegistryPath
            {
                get
                {
                    var path = Name;
                    if (this is System)
                        path += "\\Environment";
                    NodeBase currParent = Parent;
                    while (currParent is NonRootNode)
                    {
                        path = ((NonRootNode)currParent).Name + "\\" + path;
                        currParent = ((NonRootNode)currParent).Parent;
                    }
                    path = currParent.RegistryPath + "\\" + path;
                    return path;
                }
            }

            /// <summary>
            /// The obsolete layout uses ObsoleteName at every level and has no Environment segment.
            /// </summary>
            internal sealed override string ObsoleteRegistryPath
            {
                get
                {
                    var path = ObsoleteName;
                    NodeBase currParent = Parent;
                    while (currParent is NonRootNode)
                    {
                        path = ((NonRootNode)currParent).ObsoleteName + "\\" + path;
                        currParent = ((NonRootNode)currParent).Parent;
                    }
                    path = currParent.ObsoleteRegistryPath + "\\" + path;
                    return path;
                }
            }

            internal override string TypePath
            {
                get
                {
                    var path = ShortName;
                    NodeBase currentParent = Parent;
                    while (currentParent is NonRootNode)
                    {
                        var nb = (NonRootNode)currentParent;
                        path = nb.ShortName + "." + path;
                        currentParent = nb.Parent;
                    }
                    return path;
                }
            }

            internal override void sort()
            {
                foreach (NonRootNode n in Children)
                    n.sort();
            }
        }

        /// <summary>
        /// Tree top: its effective flags are just its own flags, and it stores no Enabled value.
        /// </summary>
        public abstract class RootNode : NodeBase
        {
            protected RootNode() { }

            protected override bool EffectiveEnabled
            {
                get { return Enabled; }
            }

            protected override bool EffectiveInRegistry
            {
                get { return InRegistry; }
            }

            internal abstract void readFromRegistry();
            internal abstract void writeToRegistry();
            internal abstract void setParentOnSubNodes();

            /// <summary>
            /// The root has no Enabled value in the registry, so both are no-ops.
            /// </summary>
            internal override void tryWriteEnabled(RegistryKey key) { }
            internal override void tryReadEnabled(RegistryKey key) { }

            internal override void sort()
            {
                foreach (NonRootNode n in Children)
                    n.sort();
            }
        }

        /// <summary>
        /// Singleton top of the tree; its children are the System objects passed to registerSystem.
        /// </summary>
        public sealed class Root : RootNode
        {
            /// <summary>
            /// Read while the singleton is being constructed, so SeriesV's static initialization
            /// has run before Root's static constructor body wires parents.
            /// </summary>
            public SeriesV SVInstance = SeriesV.TheInstance;
            // Meta information 
            private static readonly string m_rootPath;

            internal Root()
            {
                m_inRegistry = true;
                m_enabled = true;
            }

            internal override string Description { get { return "This is the root node."; } }
            /// <summary>
            /// The root path without a hive prefix, assigned in the static constructor.
            /// </summary>
            internal override string Name { get { return m_rootPath; } }
            /// <summary>
            /// The current layout lives under the local-machine hive and the obsolete one under the
            /// current-user hive.
            /// </summary>
            internal override string RegistryPath { get { return @"[HKEY_LOCAL_MACHINE]\Software\Selmerix Technology Inc."; } }
            internal override string ObsoleteRegistryPath { get { return @"[HKEY_CURRENT_USER]\Software\Selmerix Technology Inc."; } }
            internal override string TypePath { get { return ""; } }

            /// <summary>
            /// The same object registered twice is stored once; Children returns systems in the
            /// set's enumeration order, since sort() does not reorder this set.
            /// </summary>
            private static readonly HashSet<System> s_systems = new HashSet<System>();
            internal override NonRootNode[] Children { get { return ToArrayOfBase<NonRootNode, System>(s_systems); } }
            internal static void registerSystem(System system) { s_systems.Add(system); }

            // Accessors
            internal RegistryKey openRegistryKey(bool writable, bool obsolete) { return tryOpenRegistryKey(Settings.GetRootRegistryKey(obsolete), writable, obsolete); }

            // Registry access
            internal override void readFromRegistry() { tryOpenAndReadFromRegistry(Settings.RootRegistryKey); }
            /// <summary>
            /// Both operations start from the current-layout root key and open the root's Name
            /// under it.
            /// </summary>
            internal override void writeToRegistry() { tryOpenAndWriteToRegistry(Settings.RootRegistryKey); }
            internal override void setParentOnSubNodes()
            {
                foreach (System s in s_systems)
                    s.Parent = this;
            }

            private static Root s_theInstance = new Root();
            internal static Root TheInstance { get { return s_theInstance; } }
            /// <summary>
            /// Wires each system registered so far to this root; a system registered after this
            /// point gets no parent here.
            /// </summary>
            static Root()
            {
                m_rootPath = @"Software\Selmerix Technology Inc.";
                TheInstance.setParentOnSubNodes();
            }
        }

        /// <summary>
        /// Top-level child of the root. On the current layout a System named S lives at
        /// S\Environment under the parent key; on the obsolete layout it is just its ObsoleteName.
        /// </summary>
        public abstract class System : Node<Group, Root>
        {
            /// <summary>
            /// Typed copy of the parent, kept in step with the base link by the Parent setter.
            /// </summary>
            private Root m_parent;

            // Constructors 
            protected System(Root parent) : base(parent) { }

            internal override RegistryKey CreateSubKey(RegistryKey parent, bool obsolete)
            {
                if (obsolete)
                    return parent.CreateSubKey(ObsoleteName);
                else
                    return parent.CreateSubKey(Name + "\\Environment");
            }

            internal override RegistryKey OpenSubKey(RegistryKey parent, bool obsolete)
            {
                if (obsolete)
                    return parent.OpenSubKey(ObsoleteName);
                else
                    return parent.OpenSubKey(Name + "\\Environment");
            }

            // Properties
            internal Root Parent { get { return m_parent; } set { m_parent = value; base.Parent = value; } }

            // registry access
            internal bool tryDeleteFromRegistry(out string errorInfo)
            {
                errorInfo = null;

                // Find the key
                var path = RegistryPathWithoutRoot;
                // Splits the path at the last backslash: a system path ending in
                // "...\S\Environment" gives the parent "...\S" and the name "Environment".
                int p = path.LastIndexOf('\\');
                var parentPath = p >= 0 ? path.Substring(0, p) : "";
                var name = p >= 0 ? path.Substring(p + 1) : path;

                // Delete the key
                using (RegistryKey parentKey = Settings.RootRegistryKey.OpenSubKey(parentPath, true))
                {
                    // A missing parent key counts as a failure but sets no errorInfo.
                    if (parentKey == null)
                        return false;
                    try
                    {
                        // Deleting only when a subkey with that exact name exists makes an absent
                        // key a success instead of an exception.
                        bool exists = false;
                        foreach (var sn in parentKey.GetSubKeyNames())
                            if (sn == name)
                                exists = true;
                        if (exists)
                            parentKey.DeleteSubKeyTree(name);
                        return true;
                    }
                    catch (SecurityException ex)
                    {
                        errorInfo = string.Format("Access error for registry key parent:'{0}' name:'{1}', error: {2}.", m_parent, Name, ex.Message);
                        return false;
                    }
                }
            }

            internal override void setParentOnSubNodes()
            {
                foreach (Group gi in SubNodes)
                    gi.Parent = this;
            }
        }

        /// <summary>
        /// Middle level: its parent is a System, and its children are the items registered under
        /// the group's runtime type.
        /// </summary>
        public abstract class Group : Node<ItemBase, System>
        {
            private System m_parent;
            protected Group(System parent) : base(parent) { }
            // A group registers itself under its system (Node<Group, Root>), not as an item.
            internal static void registerSubNode(Type parentType, Group node) { Node<Group, Root>.registerSubNode(parentType, node); }

            internal System Parent { get { return m_parent; } set { m_parent = value; base.Parent = value; } }

            internal override void setParentOnSubNodes()
            {
                // A group with no registered items has no dictionary entry, so reading SubNodes
                // would throw KeyNotFoundException.
                if (!HasSubNodes)
                    return;
                foreach (ItemBase ii in SubNodes)
                    ii.Parent = this;
            }
        }

        public abstract class ItemBase : LeafNode<Group>
        {
            private Group m_parent;
            internal abstract Type ItemType { get; }
            internal abstract object getEffectiveValue();
            internal abstract object getRegistryValue();
            internal abstract object getDefaultValue();
            /// <summary>
            /// Uses object.Equals on the boxed values, so equal numbers or equal strings count as
            /// the default, and a null default matches a null effective value.
            /// </summary>
            virtual internal bool IsDefault { get { return Equals(getDefaultValue(), getEffectiveValue()); } }
            virtual internal bool WarnIfEffectiveNonDefault { get { return true; } }

            /// <summary>
            /// Parent is set again so that ItemBase's typed field is filled; the LeafNode
            /// constructor fills only its own field.
            /// </summary>
            protected ItemBase(Group parent) : base(parent) { Parent = parent; }
            internal Group Parent { get { return m_parent; } set { m_parent = value; base.Parent = value; } }
        }

        /// <summary>
        /// Typed leaf value: RegistryValue holds what was read or set, each concrete item supplies
        /// DefaultValue, and EffectiveValue chooses between them through UseDefault.
        /// </summary>
        public abstract class Item_<TValue> : ItemBase
        {
            /// <summary>
            /// Starting at the default makes an unread item report its default. The abstract
            /// DefaultValue runs during construction, so an override must not depend on state that
            /// a derived constructor sets.
            /// </summary>
            protected Item_(Group parent) : base(parent) { RegistryValue = DefaultValue; }
            internal TValue RegistryValue { get; set; }
            internal abstract TValue DefaultValue { get; }
            internal override object getRegistryValue() { return RegistryValue; }
            internal override object getDefaultValue() { return DefaultValue; }
            internal virtual TValue EffectiveValue { get { return UseDefault ? DefaultValue : RegistryValue; } }
            internal override Type ItemType { get { return typeof(TValue); } }
            internal override object getEffectiveValue() { return EffectiveValue; }

            /// <summary>
            /// Stores the value and writes this node as enabled, creating and enabling every
            /// ancestor key; errors come back through errorChain, not as an exception.
            /// </summary>
            internal void writeThroughToRegistry(TValue newValue, ref List<string> errorChain)
            {
                RegistryValue = newValue;
                base.writeThroughToRegistry(true, ref errorChain);
            }

            /// <summary>
            /// For bool items the argument sets Enabled and the stored value is fixed at true, so
            /// false disables the item instead of storing false. Other types enable the item and
            /// store the value. Any collected error becomes a generic Exception.
            /// </summary>
            protected void SetValue(TValue newValue)
            {
                if (this is Item_<bool>)
                {
                    // The cast goes through object because TValue cannot be cast to bool directly.
                    Enabled = (bool)(object)newValue;
                    RegistryValue = (TValue)(object)true;
                }
                else
                {
                    Enabled = true;
                    RegistryValue = newValue;
                }
                List<string> errorChain = null;
                base.writeThroughToRegistry(Enabled, ref errorChain);
                if (errorChain != null)
                {
                    throw new Exception("Failed to write registry value for " + ToString());
                }
            }

            // Debugging
            override internal void show(int level, TextWriter wr)
            {
                // Adds the typed values to the base output at the same indentation.
                var indentation = new String(' ', level * 4);
                base.show(level, wr);
                wr.WriteLine("{0}Default: {1}", indentation, DefaultValue);
                wr.WriteLine("{0}UseDefault: {1}", indentation, UseDefault);
                wr.WriteLine("{0}Value: {1}", indentation, EffectiveValue);
            }
        }

        public abstract class BoolItem : Item_<bool>
        {
            protected BoolItem(Group parent) : base(parent) { }
            /// <summary>
            /// The value is the enabled state of the whole chain, not the stored RegistryValue.
            /// </summary>
            internal override bool EffectiveValue { get { return EffectiveEnabled; } }

            internal override void trySetValueFromRegistry(RegistryKey key)
            {
                // RegistryValue is reset first; on success the value is marked usable. On failure
                // ErrorInfo is set and m_registryValueOK is cleared, which makes UseDefault true.
                RegistryValue = false;
                bool result;
                var ok = global::Environment.Registry.RegistryHelper.getRegistryValueAsBool(key, Name, DefaultValue, out result);
                if (ok)
                {
                    RegistryValue = true;
                    m_registryValueOK = true;
                    return;
                }
                ErrorInfo = string.Format(
                    "Cannot convert registry value at key {0}, name {1} to type {2}. Registry type is {3}",
                    key, Name, typeof(bool), key.GetValueKind(Name));
                m_registryValueOK = false;
            }
            /// <summary>
            /// SetValue stores a bool as its text form.
            /// </summary>
            internal override void tryWriteValueToRegistry(RegistryKey key) { key.SetValue(Name, RegistryValue); }
        }

        public abstract class IntItem : Item_<int>
        {
            protected IntItem(Group parent) : base(parent) { }

            internal override void trySetValueFromRegistry(RegistryKey key)
            {
                // Starts from the default, then takes the converted value on success; a failure
                // keeps the default, records ErrorInfo with the value's registry kind, and marks
                // the value unusable.
                RegistryValue = DefaultValue;
                int result;
                var ok = global::Environment.Registry.RegistryHelper.getRegistryValueAsInt(key, Name, DefaultValue, out result);
                if (ok)
                {
                    RegistryValue = result;
                    m_registryValueOK = true;
                    return;
                }
                ErrorInfo = string.Format(
                    "Cannot convert registry value at key {0}, name {1} to type {2}. Registry type is {3}",
                    key, Name, typeof(int), key.GetValueKind(Name));
                m_registryValueOK = false;
            }
            /// <summary>
            /// SetValue stores an int as a DWORD value.
            /// </summary>
            internal override void tryWriteValueToRegistry(RegistryKey key) { key.SetValue(Name, RegistryValue); }
        }

        public abstract class StringItem : Item_<string>
        {
            protected StringItem(Group parent) : base(parent) { }

            internal override void trySetValueFromRegistry(RegistryKey key)
            {
                // Same pattern as IntItem: default first, the converted string on success,
                // ErrorInfo and an unusable flag on failure.
                RegistryValue = DefaultValue;
                string result;
                var ok = global::Environment.Registry.RegistryHelper.getRegistryValueAsString(key, Name, DefaultValue, out result);
                if (ok)
                {
                    RegistryValue = result;
                    m_registryValueOK = true;
                    return;
                }
                ErrorInfo = string.Format(
                    "Cannot convert registry value at key {0}, name {1} to type {2}. Registry type is {3}",
                    key, Name, typeof(string), key.GetValueKind(Name));
                m_registryValueOK = false;
            }
            /// <summary>
            /// SetValue stores a string as a string value.
            /// </summary>
            internal override void tryWriteValueToRegistry(RegistryKey key) { key.SetValue(Name, RegistryValue); }
        }

        public abstract class DoubleItem : Item_<double>
        {
            protected DoubleItem(Group parent) : base(parent) { }

            internal override void trySetValueFromRegistry(RegistryKey key)
            {
                // Same pattern as IntItem, using the double conversion helper.
                RegistryValue = DefaultValue;
                double result;
                var ok = global::Environment.Registry.RegistryHelper.getRegistryValueAsDouble(key, Name, DefaultValue, out result);
                if (ok)
                {
                    RegistryValue = result;
                    m_registryValueOK = true;
                    return;
                }
                ErrorInfo = string.Format(
                    "Cannot convert registry value at key {0}, name {1} to type {2}. Registry type is {3}",
                    key, Name, typeof(double), key.GetValueKind(Name));
                m_registryValueOK = false;
            }
            /// <summary>
            /// A double is neither an int nor a string, so SetValue stores its text form; reading
            /// depends on the helper to parse it back.
            /// </summary>
            internal override void tryWriteValueToRegistry(RegistryKey key) { key.SetValue(Name, RegistryValue); }
        }

        /// <summary>
        /// Generic interior node. Children live in a static dictionary keyed by the parent's
        /// concrete type, so every instance of one class shares one child list. Statics are
        /// separate per closed generic type, so Node&lt;Group, Root&gt; and Node&lt;ItemBase,
        /// System&gt; keep separate tables.
        /// </summary>
        public abstract class Node<TSubNode, TParentNode> : NonRootNode
            where TSubNode : NonRootNode
            where TParentNode : NodeBase
        {
            // Accessors
            protected TParentNode Parent { get { return m_parent; } set { m_parent = value; base.Parent = value; } }

            // Static information
            private static readonly Dictionary<Type, List<TSubNode>> s_subNodes = new Dictionary<Type, List<TSubNode>>();

            protected Node(TParentNode parent) : base(parent) { Parent = parent; }
            /// <summary>
            /// Throws KeyNotFoundException when nothing was registered for this type, so check
            /// HasSubNodes first; returns a copy of the list.
            /// </summary>
            protected TSubNode[] SubNodes { get { return s_subNodes[GetType()].ToArray(); } }
            protected bool HasSubNodes { get { return s_subNodes.ContainsKey(GetType()); } }

            // Registry access
            internal override NonRootNode[] Children { get { return HasSubNodes ? SubNodes : NodeBase.Empty; } }

            /// <summary>
            /// Sorts the shared list in place by a culture-sensitive comparison of Name, which
            /// affects every instance of this type, then recurses into the children.
            /// </summary>
            internal override void sort()
            {
                if (s_subNodes.ContainsKey(GetType()))
                    s_subNodes[GetType()].Sort((TSubNode first, TSubNode second) => { return first.Name.CompareTo(second.Name); });
                base.sort();
            }

            /// <summary>
            /// A second node with the same Name under the same parent type throws
            /// InvalidOperationException; otherwise the node is appended. Registration does not set
            /// the child's Parent; setParentOnSubNodes does that.
            /// </summary>
            internal static void registerSubNode(Type parentType, TSubNode node)
            {
                if (!s_subNodes.ContainsKey(parentType))
                    s_subNodes.Add(parentType, new List<TSubNode>());

                var list = s_subNodes[parentType];
                foreach (var subnode in list)
                    if (subnode.Name == node.Name)
                        throw new InvalidOperationException(string.Format(
                            "A node with name {0} has already beed added under the key {1}.", node.Name, parentType.Name));
                list.Add(node);
            }

            internal abstract void setParentOnSubNodes();
            private TParentNode m_parent;
        }

        public abstract class LeafNode<TParentNode> : NonRootNode where TParentNode : NodeBase
        {
            // Accessors
            protected TParentNode Parent { get { return m_parent; } set { m_parent = value; base.Parent = value; } }
            protected bool RegistryValueOK { get { return m_registryValueOK; } }

            // Registry access
            internal override NonRootNode[] Children { get { return NodeBase.Empty; } }
            /// <summary>
            /// The default is used if any link in the chain is missing from the registry, any link
            /// is disabled, or the last read failed to convert. m_registryValueOK starts false, so
            /// an item that was never read uses its default.
            /// </summary>
            protected bool UseDefault { get { return !EffectiveInRegistry || !EffectiveEnabled || !m_registryValueOK; } }

            protected LeafNode(TParentNode parent) : base(parent) { Parent = parent; }

            /// <summary>
            /// Accepts a bool; a string that parses as a bool (case-insensitive) or as an integer,
            /// where any non-zero value is true; or a boxed int. Anything else returns false with
            /// result = dflt. Examples: "0" gives false and "12" gives true.
            /// </summary>
            protected static bool tryAssignBool(object o, out bool result, bool dflt)
            {
                result = dflt;
                if (o is bool)
                {
                    result = (bool)o;
                    return true;
                }
                if (o is string)
                {
                    bool b;
                    if (bool.TryParse((string)o, out b))
                    {
                        result = b;
                        return true;
                    }
                    int i;
                    if (int.TryParse((string)o, out i))
                    {
                        result = 0 != i;
                        return true;
                    }
                }
                if (o is int)
                {
                    result = 0 != (int)o;
                    return true;
                }
                return false;
            }

            private TParentNode m_parent;
            /// <summary>
            /// False until a typed read succeeds; it feeds UseDefault.
            /// </summary>
            protected bool m_registryValueOK;
        }

        // Private Nested Classes ///////////////////////////////////////////////////////////

        private abstract class TreeWalkerBase
        {
            private readonly Root m_root;

            protected TreeWalkerBase(Root root) { m_root = root; }

            /// <summary>
            /// Both walks ignore the return value.
            /// </summary>
            internal delegate bool Process(int level, NodeBase node, params object[] args);

            /// <summary>
            /// Visits the node before its children, starting at level 0 for the root; a depth above
            /// 30 throws, which bounds recursion if Children ever forms a cycle.
            /// </summary>
            protected void walkPre(int level, NodeBase node, Process process, params object[] args)
            {
                if (level > 30)
                    throw new InvalidOperationException("Nesting level too deep");
                process(level, node, args);
                foreach (var c in node.Children)
                    walkPre(level + 1, c, process, args);
            }

            /// <summary>
            /// Visits the children before the node, with the same depth limit.
            /// </summary>
            protected void walkPost(int level, NodeBase node, Process process, params object[] args)
            {
                if (level > 30)
                    throw new InvalidOperationException("Nesting level too deep");
                foreach (var c in node.Children)
                    walkPost(level + 1, c, process, args);
                process(level, node, args);
            }

            protected void walkPre(Process process, params object[] args) { walkPre(0, m_root, process, args); }
            protected void walkPost(Process process, params object[] args) { walkPost(0, m_root, process, args); }
        }

        /// <summary>
        /// Maps a Task to one pre-order walk from the root; args are passed unchanged to each
        /// visit.
        /// </summary>
        private class TreeWalker : TreeWalkerBase
        {
            public TreeWalker(Root root) : base(root) { }

            internal enum Task { Show, GetEnabledItemList, CheckIfWarningNeeded };

            /// <summary>
            /// args[0] must be a TextWriter.
            /// </summary>
            void display(object[] args)
            {
                TextWriter wr = (TextWriter)args[0];
                var instance = new Display();
                walkPre(instance.show, wr);
            }

            /// <summary>
            /// args[0] must be a List&lt;string&gt;; the visitor gathers results and they are
            /// appended after the walk.
            /// </summary>
            void getEnabledItemList(object[] args)
            {
                var itemList = (List<string>)args[0];
                var instance = new GetEnabledItemList();
                walkPre(instance.addIfItem, args);
                itemList.AddRange(instance.ItemList);
            }

            /// <summary>
            /// Applies the same filter as addIfItem, then asks the item whether to warn. It checks
            /// the node's own InRegistry and Enabled flags, not the effective ones, while IsDefault
            /// compares against EffectiveValue.
            /// </summary>
            private bool IsWarningNeeded(NodeBase node, params object[] args)
            {
                if (!(node is ItemBase))
                    return false;
                if (!node.InRegistry)
                    return false;
                if (!node.Enabled)
                    return false;
                var item = (ItemBase)node;
                if (item.IsDefault)
                    return false;
                return item.WarnIfEffectiveNonDefault;
            }

            /// <summary>
            /// Reference box that lets the delegate write a result the caller reads after the walk.
            /// </summary>
            internal class BoolRef { public bool Value; }

            private bool CheckIfWarningNeededDel(int level, NodeBase node, params object[] args)
            {
                var warningNeeded = IsWarningNeeded(node);
                var boolRef = (BoolRef)args[0];
                // OR keeps the flag once it is set; the walk visits every node and does not stop
                // early.
                boolRef.Value |= warningNeeded;
                return warningNeeded;
            }

            void CheckIfWarningNeeded(object[] args)
            {
                walkPre(CheckIfWarningNeededDel, args);
            }

            public void walk(Task task, params object[] args)
            {
                switch (task)
                {
                    case Task.Show: display(args); break;
                    case Task.GetEnabledItemList: getEnabledItemList(args); break;
                    case Task.CheckIfWarningNeeded: CheckIfWarningNeeded(args); break;
                    // Reached only by a value outside the three named tasks.
                    default: throw new InvalidOperationException();
                }
            }

            private class Display
            {
                public bool show(int level, NodeBase node, params object[] args)
                {
                    TextWriter wr = (TextWriter)args[0];
                    node.show(level, wr);
                    return true;
                }
            }

            private class GetEnabledItemList
            {
                private List<string> m_itemList = new List<string>();

                public bool addIfItem(int level, NodeBase node, params object[] args)
                {
                    if (!(node is ItemBase))
                        return false;
                    if (!node.InRegistry)
                        return false;
                    if (!node.Enabled)
                        return false;
                    if (((ItemBase)node).IsDefault)
                        return false;
                    var k = node.TypePath;
                    var v = ((ItemBase)node).getEffectiveValue();
                    // A null value prints as null, and string values are quoted, for example
                    // S.G.Name="abc"; other values use their default formatting.
                    var valStr = string.Format("{0}", v != null ? v : "null");
                    if (v is string)
                        valStr = string.Format("\"{0}\"", valStr);
                    var item = string.Format("{0}={1}", k, valStr);
                    m_itemList.Add(item);
                    return true;
                }

                /// <summary>
                /// Returns a copy of the collected list.
                /// </summary>
                public string[] ItemList { get { return m_itemList.ToArray(); } }
            }
        }
    }
}
