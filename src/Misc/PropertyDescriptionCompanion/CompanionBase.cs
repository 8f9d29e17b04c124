using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

using Misc.Collections;
using Misc.Reflection;
using PropertyDescriptionCompanion;
using PropertyGridDescriptionCompanion;
using Selmerix.Localization;

namespace Misc.PropertyDescriptionCompanion
{
    /// <summary>
    /// Base of the companions that describe a type's properties to the property grid: display
    /// names, descriptions, visibility rules, sorting, enum item and bool labels. A derived
    /// companion fills its static Maps once (keyed by property name paths relative to the described
    /// object, "" being the object itself) and registers its described type with the Provider.
    /// Each instance keeps its own copies of the names, descriptions and rules, so a grid can edit
    /// them (an edited entry is explicit and wins over the defaults).
    /// </summary>
    public abstract class CompanionBase : IPropertyDescriptionCompanion, IPropertyDescriptionCrossReference
    {
        /// <summary>The property name path of the described object itself.</summary>
        public const string PropertyNameOfInstance = "";
        public const string Instance = PropertyNameOfInstance;

        /// <summary>Maps shared by all companions (entries are added to a given map).</summary>
        protected static readonly Maps s_maps = new Maps();

        #region nested types

        /// <summary>
        /// The object a companion's name paths are relative to, and the provider of the grid's
        /// visibility level.
        /// </summary>
        public class Context
        {
            public readonly object _Owner;
            public readonly IPropertyDescriptionVisibilityContextProvider _VisibilityContextProvider;

            public Context(object owner, IPropertyDescriptionVisibilityContextProvider visibilityContextProvider)
            {
                _Owner = owner;
                _VisibilityContextProvider = visibilityContextProvider;
            }

            public Context(object owner) : this(owner, null) { }
        }

        /// <summary>
        /// The companion of a child object named by the head of a path, that object and the rest of
        /// the path.
        /// </summary>
        public class ParentCompanionInfo
        {
            public readonly CompanionBase _Companion;
            public readonly object _ChildOwner;
            public readonly string _ChildPath;

            public ParentCompanionInfo(CompanionBase companion, object childOwner, string childPath)
            {
                _Companion = companion;
                _ChildOwner = childOwner;
                _ChildPath = childPath;
            }
        }

        /// <summary>A described type together with the maps describing it.</summary>
        public class TypeAndMaps
        {
            public readonly Type _Type;
            public readonly Maps _Maps;

            public TypeAndMaps(Type type, Maps maps)
            {
                _Type = type;
                _Maps = maps;
            }
        }

        /// <summary>A described item of type T (a localized text id, for example).</summary>
        public class Item<T>
        {
            public readonly string _PropertyName;
            public readonly T _Value;

            public Item(string propertyName, T value)
            {
                _PropertyName = propertyName;
                _Value = value;
            }
        }

        /// <summary>
        /// What a companion type says of the properties of its described type, keyed by name path.
        /// </summary>
        public class Maps
        {
            public readonly Dictionary<string, string> referenceNameFromPropertyName = new Dictionary<string, string>();
            public readonly Dictionary<string, string> propertyNameFromReferenceName = new Dictionary<string, string>();
            public readonly Dictionary<string, object> defaultVisibilityRuleFromName = new Dictionary<string, object>();
            public readonly Dictionary<string, int> sortingKeyFromName = new Dictionary<string, int>();
            public readonly Dictionary<string, CompanionBase> childCompanionByName = new Dictionary<string, CompanionBase>();
            public readonly Dictionary<string, ViewRootInfo> isPropertyAtViewRoot = new Dictionary<string, ViewRootInfo>();
            public readonly Dictionary<string, string> hidesSiblingsPropertyByParentName = new Dictionary<string, string>();
            public readonly Dictionary<string, Type> editorOverride = new Dictionary<string, Type>();
            public readonly Dictionary<string, PropertyInfo> propertyInfoFromName = new Dictionary<string, PropertyInfo>();
            public readonly HashSet<string> requiresVisibilityRefreshOnModified = new HashSet<string>();
            public readonly HashSet<string> requiresDisplayNameRefreshOnModified = new HashSet<string>();
            public readonly HashSet<string> requiresDescriptionRefreshOnModified = new HashSet<string>();
            public readonly HashSet<string> isEnableParentProperty = new HashSet<string>();
            public readonly HashSet<string> neverShow = new HashSet<string>();
            public readonly HashSet<string> showInChangeLog = new HashSet<string>();
            public readonly HashSet<string> showOnlyInEditMode = new HashSet<string>();
            public readonly HashSet<string> mergeIntoGrandParent = new HashSet<string>();
            public readonly HashSet<string> hideIfNoChildVisible = new HashSet<string>();

            internal readonly StringMap defaultDisplayName = new StringMap();
            internal readonly StringMap defaultDescription = new StringMap();
            internal readonly StringArrayMap defaultBoolValueLabels = new StringArrayMap();
            internal readonly EnumMap<string> enumDefaults = new EnumMap<string>();

            /// <summary>A literal's leading "`" or "@" is stripped, as EnumInfo strips its items' ("`Defect Size" shows "Defect Size").</summary>
            public void AddDefaultDisplayName(string name, string literal) { defaultDisplayName.Add(name, new StringInfo(EnumInfo.StripNoTranslateMarker(literal))); }
            public void AddDefaultDisplayName(string name, StrID id) { defaultDisplayName.Add(name, new StringInfo(Msg.F(id))); }
            public void AddDefaultDisplayName(string name, IMsg msg) { defaultDisplayName.Add(name, new StringInfo(msg)); }

            public void AddDefaultDescription(string name, string literal) { defaultDescription.Add(name, new StringInfo(EnumInfo.StripNoTranslateMarker(literal))); }
            public void AddDefaultDescription(string name, StrID id) { defaultDescription.Add(name, new StringInfo(Msg.F(id))); }
            public void AddDefaultDescription(string name, IMsg msg) { defaultDescription.Add(name, new StringInfo(msg)); }

            /// <summary>Labels shown for the false and true values of a bool property.</summary>
            public void AddDefaultBoolValueLabels(string name, IMsg falseLabel, IMsg trueLabel)
            {
                defaultBoolValueLabels.Add(name, new StringInfo[] { new StringInfo(falseLabel), new StringInfo(trueLabel) });
            }

            /// <summary>The display names and descriptions of the items of an enum property.</summary>
            public void AddEnumDefaults(string name, Type enumType)
            {
                enumDefaults.Add(name, EnumInfo.ForType(enumType));
            }

            /// <summary>As above, with the names and descriptions of some items given (a null entry keeps the item's own).</summary>
            public void AddEnumDefaults(string name, Type enumType, Dictionary<Enum, StringInfo[]> displayNameAndDescriptionByItem)
            {
                enumDefaults.Add(name, EnumInfo.ForDefaultDisplayNamesAndDescriptions(enumType, displayNameAndDescriptionByItem));
            }

            public void AddDefaultVisibility(string name, object rule)
            {
                defaultVisibilityRuleFromName[name] = rule;
            }

            /// <summary>Sets the default visibility rule of a name in the given maps.</summary>
            public void AddDefaultVisibility(Maps maps, string name, object rule)
            {
                maps.AddDefaultVisibility(name, rule);
            }

            /// <summary>The default description of a name, in the current language ("" if none).</summary>
            public string GetDefaultDescriptionFromName(string name)
            {
                return defaultDescription.ContainsKey(name) ? defaultDescription[name] : "";
            }

            /// <summary>Adds the reverse entry of each reference name that has none yet.</summary>
            public static void AddPropertyToReferenceMap(Maps maps)
            {
                foreach (KeyValuePair<string, string> kvp in maps.referenceNameFromPropertyName)
                {
                    if (!maps.propertyNameFromReferenceName.ContainsKey(kvp.Value))
                        maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
                }
            }

            /// <summary>
            /// Adds the entries of a base type's maps that these maps don't hold yet (these maps'
            /// own entries win). The reverse reference names are left to the caller.
            /// </summary>
            public void AddFromBase(Maps src)
            {
                AddMissing(src, (k) => k, (k, v) => v);
            }

            /// <summary>
            /// Adds the entries of a child companion's maps under the child's name: the child's
            /// "" becomes name, its "x" becomes "name.x"; reference names are prefixed the same way.
            /// </summary>
            public void AddFromChild(string name, CompanionBase child)
            {
                string sRefHead;
                if (!referenceNameFromPropertyName.TryGetValue(name, out sRefHead)) sRefHead = name;
                AddMissing(child._Maps, (k) => JoinPath(name, k), (k, v) => k == "" ? sRefHead : sRefHead + "." + v);
            }

            private void AddMissing(Maps src, Func<string, string> key, Func<string, string, string> refName)
            {
                foreach (var kvp in src.referenceNameFromPropertyName)
                    if (!referenceNameFromPropertyName.ContainsKey(key(kvp.Key)))
                        referenceNameFromPropertyName.Add(key(kvp.Key), refName(kvp.Key, kvp.Value));
                AddMissing(src.defaultVisibilityRuleFromName, defaultVisibilityRuleFromName, key);
                AddMissing(src.sortingKeyFromName, sortingKeyFromName, key);
                AddMissing(src.childCompanionByName, childCompanionByName, key);
                AddMissing(src.isPropertyAtViewRoot, isPropertyAtViewRoot, key);
                AddMissing(src.hidesSiblingsPropertyByParentName, hidesSiblingsPropertyByParentName, key);
                AddMissing(src.editorOverride, editorOverride, key);
                AddMissing(src.propertyInfoFromName, propertyInfoFromName, key);
                AddMissing(src.requiresVisibilityRefreshOnModified, requiresVisibilityRefreshOnModified, key);
                AddMissing(src.requiresDisplayNameRefreshOnModified, requiresDisplayNameRefreshOnModified, key);
                AddMissing(src.requiresDescriptionRefreshOnModified, requiresDescriptionRefreshOnModified, key);
                AddMissing(src.isEnableParentProperty, isEnableParentProperty, key);
                AddMissing(src.neverShow, neverShow, key);
                AddMissing(src.showInChangeLog, showInChangeLog, key);
                AddMissing(src.showOnlyInEditMode, showOnlyInEditMode, key);
                AddMissing(src.mergeIntoGrandParent, mergeIntoGrandParent, key);
                AddMissing(src.hideIfNoChildVisible, hideIfNoChildVisible, key);
                foreach (var kvp in (IEnumerable<KeyValuePair<string, StringInfo>>)src.defaultDisplayName)
                    if (!defaultDisplayName.ContainsKey(key(kvp.Key))) defaultDisplayName.Add(key(kvp.Key), new StringInfo(kvp.Value));
                foreach (var kvp in (IEnumerable<KeyValuePair<string, StringInfo>>)src.defaultDescription)
                    if (!defaultDescription.ContainsKey(key(kvp.Key))) defaultDescription.Add(key(kvp.Key), new StringInfo(kvp.Value));
                foreach (var kvp in (IEnumerable<KeyValuePair<string, StringInfo[]>>)src.defaultBoolValueLabels)
                    if (!defaultBoolValueLabels.ContainsKey(key(kvp.Key)))
                        defaultBoolValueLabels.Add(key(kvp.Key), System.Array.ConvertAll(kvp.Value, (s) => new StringInfo(s)));
                foreach (var kvp in (IEnumerable<KeyValuePair<string, EnumInfo>>)src.enumDefaults)
                    if (!enumDefaults.ContainsKey(key(kvp.Key))) enumDefaults.Add(key(kvp.Key), new EnumInfo(kvp.Value));
            }

            private static void AddMissing<V>(Dictionary<string, V> src, Dictionary<string, V> dst, Func<string, string> key)
            {
                foreach (var kvp in src)
                    if (!dst.ContainsKey(key(kvp.Key))) dst.Add(key(kvp.Key), kvp.Value);
            }

            private static void AddMissing(HashSet<string> src, HashSet<string> dst, Func<string, string> key)
            {
                foreach (string s in src) dst.Add(key(s));
            }
        }

        /// <summary>
        /// The registry of companion types by described type; a grid gets its companions through
        /// it (Factory, DescribedTypes).
        /// </summary>
        public class Provider : IPropertyDescriptionCompanionProvider
        {
            internal static readonly Dictionary<Type, Type> s_companionTypeByDescribedType = new Dictionary<Type, Type>();
            internal static readonly object s_lock = new object();

            /// <summary>Registers the companion type of a described type (replace: a later registration wins).</summary>
            public static void RegisterDescribedType(Type describedType, Type companionType, bool replace)
            {
                lock (s_lock)
                {
                    if (replace || !s_companionTypeByDescribedType.ContainsKey(describedType))
                        s_companionTypeByDescribedType[describedType] = companionType;
                }
            }

            public static void RegisterDescribedType(Type describedType, Type companionType)
            {
                RegisterDescribedType(describedType, companionType, false);
            }

            /// <summary>The described types registered so far.</summary>
            public static IEnumerable<Type> DescribedTypes
            {
                get { lock (s_lock) { return new List<Type>(s_companionTypeByDescribedType.Keys); } }
            }

            /// <summary>
            /// The companion of a described property (of the described object itself when isRoot,
            /// else of one of its members): the parameter's own companion when a parameter holds the
            /// described object (with the names and states its owner set for that parameter, e.g.
            /// AdaptiveRegion's "Show Found Edges"), else a new instance of the one registered for
            /// the type or its nearest registered base (null if none).
            /// </summary>
            public static CompanionBase Instantiate(Type describedType, PropertyItem prop, bool isRoot)
            {
                PropertyItem described = prop == null || isRoot ? prop : prop.Parent;
                IPropertyValueCompanionPair parameter = described == null ? null : described.Owner as IPropertyValueCompanionPair;
                CompanionBase own = parameter == null ? null : parameter._PropertyDescriptionCompanion as CompanionBase;
                if (own != null) { own.m_prop = prop; own.m_isRoot = isRoot; return own; }
                Type companionType = _GetClassForDescribedType(describedType);
                if (companionType == null) return null;
                return (CompanionBase)Activator.CreateInstance(companionType, new object[] { prop, isRoot });
            }

            /// <summary>Makes the provider of a described type for a grid.</summary>
            public static readonly IPropertyDescriptionCompanionProviderFactory Factory = new ProviderFactory();

            class ProviderFactory : IPropertyDescriptionCompanionProviderFactory
            {
                public IPropertyDescriptionCompanionProvider NewProvider(Type type) { return new Provider(type); }
            }

            readonly Type m_describedType;
            readonly List<CompanionBase> m_companions = new List<CompanionBase>();

            public Provider(Type describedType) { m_describedType = describedType; }

            public IPropertyDescriptionCompanion GetCompanion(PropertyItem prop) { return Attach(Instantiate(m_describedType, prop, false)); }
            public IPropertyDescriptionCompanion GetRootCompanion(PropertyItem prop) { return Attach(Instantiate(m_describedType, prop, true)); }
            public void DetachCompanions() { m_companions.Clear(); }

            CompanionBase Attach(CompanionBase companion)
            {
                if (companion != null) m_companions.Add(companion);
                return companion;
            }
        }

        /// <summary>
        /// The companion type registered for a type, its generic definition or its nearest base.
        /// </summary>
        public static Type _GetClassForDescribedType(Type describedType)
        {
            lock (Provider.s_lock)
            {
                for (Type t = describedType; t != null; t = t.BaseType)
                {
                    Type companionType;
                    if (Provider.s_companionTypeByDescribedType.TryGetValue(t, out companionType)) return companionType;
                    if (t.IsGenericType && !t.IsGenericTypeDefinition
                        && Provider.s_companionTypeByDescribedType.TryGetValue(t.GetGenericTypeDefinition(), out companionType))
                        return companionType;
                }
                return null;
            }
        }

        #endregion

        #region static helpers

        /// <summary>The first name of a dotted path ("A" of "A.B.C").</summary>
        public static string PathHead(string propertyNamePath)
        {
            if (propertyNamePath == null) return null;
            int i = propertyNamePath.IndexOf('.');
            return i < 0 ? propertyNamePath : propertyNamePath.Substring(0, i);
        }

        /// <summary>The path after its head ("B.C" of "A.B.C", "" of "A").</summary>
        public static string PathTail(string propertyNamePath)
        {
            int i = propertyNamePath.IndexOf('.');
            return i < 0 ? "" : propertyNamePath.Substring(i + 1);
        }

        static string JoinPath(string head, string tail)
        {
            return string.IsNullOrEmpty(tail) ? head : (string.IsNullOrEmpty(head) ? tail : head + "." + tail);
        }

        /// <summary>
        /// Looks the property of a name path up on the described type and keeps it in the maps.
        /// A name the type lacks is an internal error.
        /// </summary>
        public static void MakePropInfo(TypeAndMaps tm, string propertyNamePath, ref PropertyInfo propInfo)
        {
            PropertyInfo pi = FindProperty(tm._Type, propertyNamePath);
            if (pi == null)
                throw new Misc.Exceptions.InternalError("Type {0} has no property '{1}'", tm._Type, propertyNamePath);
            propInfo = pi;
            tm._Maps.propertyInfoFromName[propertyNamePath] = pi;
        }

        static PropertyInfo FindProperty(Type type, string propertyNamePath)
        {
            PropertyInfo pi = null;
            foreach (string sName in propertyNamePath.Split('.'))
            {
                if (type == null) return null;
                pi = type.GetProperty(sName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (pi == null) return null;
                type = pi.PropertyType;
            }
            return pi;
        }

        #endregion

        #region instance

        private PropertyItem m_prop;
        private bool m_isRoot;
        private bool m_editMode;
        private IPropertyDescriptionVisibilityContextProvider m_visibilityContextProvider;

        private StringMap m_displayName;
        private StringMap m_description;
        private StringArrayMap m_boolValueLabels;
        private EnumMap<string> m_enumItems;
        private Dictionary<string, object> m_visibilityRule;

        public CompanionBase(PropertyItem prop, bool isRoot)
        {
            m_prop = prop;
            m_isRoot = isRoot;
        }

        public CompanionBase(CompanionBase src)
        {
            m_prop = src.m_prop;
            m_isRoot = src.m_isRoot;
            m_editMode = src.m_editMode;
            m_visibilityContextProvider = src.m_visibilityContextProvider;
            if (src.m_displayName != null) m_displayName = new StringMap(src.m_displayName);
            if (src.m_description != null) m_description = new StringMap(src.m_description);
            if (src.m_boolValueLabels != null) m_boolValueLabels = new StringArrayMap(src.m_boolValueLabels);
            if (src.m_enumItems != null) m_enumItems = new EnumMap<string>(src.m_enumItems);
            if (src.m_visibilityRule != null) m_visibilityRule = new Dictionary<string, object>(src.m_visibilityRule);
            m_dynamicInstanceDisplayName = src.m_dynamicInstanceDisplayName;
            m_dynamicInstanceDescription = src.m_dynamicInstanceDescription;
        }

        /// <summary>Used by factories; the companion describes no property yet.</summary>
        public CompanionBase() { }

        /// <summary>The type this companion describes.</summary>
        public abstract Type DescribesType { get; }

        /// <summary>The maps of the derived companion type.</summary>
        protected abstract Maps _Maps { get; }

        /// <summary>The enum of the visibility rules (the derived companions choose it).</summary>
        protected virtual Type _VisibilityRuleType { get { return null; } }

        /// <summary>The property described (its value, or its owner's member, is the described object).</summary>
        public PropertyItem _Property { get { return m_prop; } }
        public bool _IsRoot { get { return m_isRoot; } }

        /// <summary>The object that the name paths are relative to.</summary>
        protected object _Owner
        {
            get
            {
                if (m_prop == null) return null;
                return m_isRoot ? m_prop.getValue() : m_prop.Owner;
            }
        }

        /// <summary>The context of this companion's own object.</summary>
        public Context GetContext()
        {
            return new Context(_Owner, m_visibilityContextProvider);
        }

        public bool IsEditMode() { return m_editMode; }
        public void SetEditMode(bool editing) { m_editMode = editing; }

        public void SetVisibilityContextProvider(IPropertyDescriptionVisibilityContextProvider visibilityContextProvider)
        {
            m_visibilityContextProvider = visibilityContextProvider;
        }

        protected bool _NeverShow(string propertyNamePath) { return _Maps.neverShow.Contains(propertyNamePath); }
        protected bool _ShowInChangeLog(string propertyNamePath) { return _Maps.showInChangeLog.Contains(propertyNamePath); }

        /// <summary>This instance's visibility rules (copied from the maps' defaults).</summary>
        protected IDictionary<string, object> _MapVisibilityRuleFromName
        {
            get
            {
                if (m_visibilityRule == null) m_visibilityRule = new Dictionary<string, object>(_Maps.defaultVisibilityRuleFromName);
                return m_visibilityRule;
            }
        }

        StringMap DisplayNames
        {
            get
            {
                if (m_displayName == null) m_displayName = new StringMap(_Maps.defaultDisplayName);
                return m_displayName;
            }
        }

        StringMap Descriptions
        {
            get
            {
                if (m_description == null) m_description = new StringMap(_Maps.defaultDescription);
                return m_description;
            }
        }

        StringArrayMap BoolValueLabels
        {
            get
            {
                if (m_boolValueLabels == null) m_boolValueLabels = new StringArrayMap(_Maps.defaultBoolValueLabels);
                return m_boolValueLabels;
            }
        }

        EnumMap<string> EnumItems
        {
            get
            {
                if (m_enumItems == null) m_enumItems = new EnumMap<string>(_Maps.enumDefaults);
                return m_enumItems;
            }
        }

        /// <summary>
        /// The companion of the child object named by the head of the path, that object (read
        /// from the context's owner) and the rest of the path; null when the head has none.
        /// </summary>
        public ParentCompanionInfo FindParentCompanion(Context context, string propertyNamePath)
        {
            if (string.IsNullOrEmpty(propertyNamePath)) return null;
            string sHead = PathHead(propertyNamePath);
            CompanionBase child;
            if (!_Maps.childCompanionByName.TryGetValue(sHead, out child)) return null;
            object childOwner = context == null ? null : GetObjectByName(context, sHead);
            return new ParentCompanionInfo(child, childOwner, PathTail(propertyNamePath));
        }

        /// <summary>The value of the property at a name path of the context's owner (null if none).</summary>
        public object GetObjectByName(Context context, string propertyNamePath)
        {
            object obj = context._Owner;
            if (string.IsNullOrEmpty(propertyNamePath)) return obj;
            foreach (string sName in propertyNamePath.Split('.'))
            {
                if (obj == null) return null;
                PropertyInfo pi = obj.GetType().GetProperty(sName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (pi != null)
                {
                    obj = pi.GetValue(obj, null);
                    continue;
                }
                FieldInfo fi = obj.GetType().GetField(sName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (fi == null) return null;
                obj = fi.GetValue(obj);
            }
            return obj;
        }

        #region names and descriptions

        /// <summary>A display name that depends on the object's state (null: none); by default the
        /// one its owner set for the instance itself (the empty path).</summary>
        protected virtual string GetDynamicPropertyDisplayName(Context context, string propertyNamePath)
        {
            return propertyNamePath == "" && m_dynamicInstanceDisplayName != null ? m_dynamicInstanceDisplayName._CurrentString : null;
        }
        protected virtual string GetDynamicPropertyDescription(Context context, string propertyNamePath)
        {
            return propertyNamePath == "" && m_dynamicInstanceDescription != null ? m_dynamicInstanceDescription._CurrentString : null;
        }

        StringInfo m_dynamicInstanceDisplayName, m_dynamicInstanceDescription;
        /// <summary>Sets (or with null clears) the instance's name or description of the moment.</summary>
        public void SetDynamicInstanceDisplayName(StringInfo displayName) { m_dynamicInstanceDisplayName = displayName; }
        public void SetDynamicInstanceDescription(StringInfo description) { m_dynamicInstanceDescription = description; }
        /// <summary>Sets (or with null clears) the description of the moment of a path (the instance's only, "").</summary>
        public void SetDynamicDescription(string propertyNamePath, StringInfo description)
        {
            if (propertyNamePath == PropertyNameOfInstance) SetDynamicInstanceDescription(description);
        }
        /// <summary>Replaces the instance's default name or description with a message (null: none).</summary>
        public void SetOverrideDefaultDisplayName(IMsg displayName) { SetDynamicInstanceDisplayName(displayName == null ? null : new StringInfo(displayName)); }
        public void SetOverrideDefaultDescription(IMsg description) { SetDynamicInstanceDescription(description == null ? null : new StringInfo(description)); }

        /// <summary>The value of the property a name path leads to from the context's owner.</summary>
        public object GetPropertyValue(Context context, string propertyNamePath) { return GetObjectByName(context, propertyNamePath); }

        /// <summary>A derived companion's own default for a path (null: the maps' default).</summary>
        protected virtual string GetDefaultPropertyDisplayNameOverride(string propertyNamePath) { return null; }
        protected virtual string GetDefaultPropertyDescriptionOverride(string propertyNamePath) { return null; }
        protected virtual StringInfo GetDefaultPropertyDisplayNameOverride2(string propertyNamePath) { return null; }
        protected virtual StringInfo GetDefaultPropertyDescriptionOverride2(string propertyNamePath) { return null; }

        string Current(StringInfo info)
        {
            // In edit mode the original text is shown, unless it was edited.
            return (m_editMode && !info._IsExplicit) ? info._EnglishString : info._CurrentString;
        }

        /// <summary>
        /// The default display name of a path: the derived companion's override, else the maps',
        /// else the child companion's; null when none has one.
        /// </summary>
        public string GetDefaultPropertyDisplayName(string propertyNamePath)
        {
            StringInfo info = GetDefaultPropertyDisplayNameOverride2(propertyNamePath);
            if (info != null) return Current(info);
            string s = GetDefaultPropertyDisplayNameOverride(propertyNamePath);
            if (s != null) return s;
            if (_Maps.defaultDisplayName.ContainsKey(propertyNamePath)) return Current(_Maps.defaultDisplayName.GetInfo(propertyNamePath));
            ParentCompanionInfo parent = FindParentCompanion(null, propertyNamePath);
            return parent == null ? null : parent._Companion.GetDefaultPropertyDisplayName(parent._ChildPath);
        }

        public string GetDefaultPropertyDescription(string propertyNamePath)
        {
            StringInfo info = GetDefaultPropertyDescriptionOverride2(propertyNamePath);
            if (info != null) return Current(info);
            string s = GetDefaultPropertyDescriptionOverride(propertyNamePath);
            if (s != null) return s;
            if (_Maps.defaultDescription.ContainsKey(propertyNamePath)) return Current(_Maps.defaultDescription.GetInfo(propertyNamePath));
            ParentCompanionInfo parent = FindParentCompanion(null, propertyNamePath);
            return parent == null ? null : parent._Companion.GetDefaultPropertyDescription(parent._ChildPath);
        }

        /// <summary>An edited (explicit) display name, else the default.</summary>
        public virtual string GetPropertyDisplayName(Context context, string propertyNamePath)
        {
            if (DisplayNames.IsExplicit(propertyNamePath)) return DisplayNames[propertyNamePath];
            return GetDefaultPropertyDisplayName(propertyNamePath);
        }

        /// <summary>Whether the arguments of the path's default description changed (then it is rebuilt from them).</summary>
        protected virtual bool HasEditedDescriptionArguments(Context context, string propertyNamePath) { return false; }
        protected virtual string GetDefaultPropertyDescriptionForEditedArguments(Context context, string propertyNamePath) { return null; }

        public virtual string GetPropertyDescription(Context context, string propertyNamePath)
        {
            if (Descriptions.IsExplicit(propertyNamePath)) return Descriptions[propertyNamePath];
            if (HasEditedDescriptionArguments(context, propertyNamePath)) return GetDefaultPropertyDescriptionForEditedArguments(context, propertyNamePath);
            return GetDefaultPropertyDescription(propertyNamePath);
        }

        public string GetPropertyDisplayName(string propertyNamePath) { return GetPropertyDisplayName(GetContext(), propertyNamePath); }
        public string GetPropertyDisplayName(object owner, string propertyNamePath)
        {
            return GetPropertyDisplayName(new Context(owner, m_visibilityContextProvider), propertyNamePath);
        }
        public string GetPropertyDescription(string propertyNamePath) { return GetPropertyDescription(GetContext(), propertyNamePath); }

        /// <summary>EditedText when the path's name or description was edited.</summary>
        public TemplateState GetTemplateState(string propertyNamePath)
        {
            bool edited = DisplayNames.IsExplicit(propertyNamePath) || Descriptions.IsExplicit(propertyNamePath);
            return edited ? TemplateState.EditedText : TemplateState.DefaultText;
        }

        #endregion

        #region visibility

        /// <summary>
        /// Never-shown paths are hidden, as are edit-mode-only paths outside edit mode.
        /// </summary>
        public virtual bool IsPropertyVisible(Context context, string propertyNamePath)
        {
            if (_NeverShow(propertyNamePath)) return false;
            return m_editMode || !_Maps.showOnlyInEditMode.Contains(propertyNamePath);
        }

        public virtual bool IsPropertyEnabled(Context context, string propertyNamePath) { return true; }

        public bool IsPropertyVisible(string propertyNamePath) { return IsPropertyVisible(GetContext(), propertyNamePath); }
        public bool IsPropertyEnabled(string propertyNamePath) { return IsPropertyEnabled(GetContext(), propertyNamePath); }

        #endregion

        #region IPropertyDescriptionCompanion

        public bool IsCompanionEditorProperty(string propertyNamePath) { return _Maps.editorOverride.ContainsKey(propertyNamePath); }
        public bool IsPropertyAtViewRoot(string propertyNamePath) { return _Maps.isPropertyAtViewRoot.ContainsKey(propertyNamePath); }

        public int? GetSortingKey(string propertyNamePath)
        {
            int key;
            return _Maps.sortingKeyFromName.TryGetValue(propertyNamePath, out key) ? key : (int?)null;
        }

        public bool MergeIntoGrandParent(string propertyNamePath) { return _Maps.mergeIntoGrandParent.Contains(propertyNamePath); }
        public bool HideIfNoChildVisible(string propertyNamePath) { return _Maps.hideIfNoChildVisible.Contains(propertyNamePath); }

        public ViewRootInfo GetViewRootInfo(string propertyNamePath)
        {
            ViewRootInfo info;
            return _Maps.isPropertyAtViewRoot.TryGetValue(propertyNamePath, out info) ? info : null;
        }

        public bool IsEnableParentProperty(string propertyNamePath) { return _Maps.isEnableParentProperty.Contains(propertyNamePath); }
        public bool PropertyRequiresVisibilityRefreshOnModified(string propertyNamePath) { return _Maps.requiresVisibilityRefreshOnModified.Contains(propertyNamePath); }
        public bool PropertyRequiresDisplayNameRefreshOnModified(string propertyNamePath) { return _Maps.requiresDisplayNameRefreshOnModified.Contains(propertyNamePath); }
        public bool PropertyRequiresDescriptionRefreshOnModified(string propertyNamePath) { return _Maps.requiresDescriptionRefreshOnModified.Contains(propertyNamePath); }

        /// <summary>The property at a name path of the described type (null if none).</summary>
        public PropertyInfo GetPropertyInfo(string propertyNamePath)
        {
            PropertyInfo pi;
            if (_Maps.propertyInfoFromName.TryGetValue(propertyNamePath, out pi)) return pi;
            return string.IsNullOrEmpty(propertyNamePath) ? null : FindProperty(DescribesType, propertyNamePath);
        }

        public string[] GetBoolValueLabels(string propertyNamePath)
        {
            return BoolValueLabels.ContainsKey(propertyNamePath) ? BoolValueLabels[propertyNamePath] : null;
        }

        public IKeyAddressable<Enum, string[]> GetEnumItemDisplayNameAndDescription(string propertyNamePath)
        {
            return EnumItems.ContainsKey(propertyNamePath) ? EnumItems[propertyNamePath] : null;
        }

        public IKeyAddressable<Enum, MsgInfo[]> GetEnumItemDisplayNameAndDescriptions2(string propertyNamePath)
        {
            return EnumItems.ContainsKey(propertyNamePath) ? new EnumMsgInfos(EnumItems[propertyNamePath]) : null;
        }

        public bool ContainsEnumItemDisplayNameAndDescription(string propertyNamePath) { return EnumItems.ContainsKey(propertyNamePath); }

        public IKeyAddressable<string, string> _DisplayName { get { return DisplayNames; } }
        /// <summary>This companion as the names and descriptions of its paths.</summary>
        public IPropertyDescriptionCrossReference _CrossReference { get { return this; } }
        public IKeyAddressable<string, string> _Description { get { return Descriptions; } }
        public IDictionary<string, object> _VisibilityRule { get { return _MapVisibilityRuleFromName; } }
        public IKeyAddressable<string, string[]> _BoolValueLabels { get { return BoolValueLabels; } }

        /// <summary>The messages of an enum's item names and descriptions.</summary>
        class EnumMsgInfos : IKeyAddressable<Enum, MsgInfo[]>
        {
            readonly EnumInfo m_info;
            public EnumMsgInfos(EnumInfo info) { m_info = info; }
            public MsgInfo[] this[Enum key]
            {
                get { return System.Array.ConvertAll(m_info.GetInfo(key), (s) => s.ToMsgInfo()); }
                set { throw new NotSupportedException(); }
            }
            public IEnumerable<Enum> Keys { get { return m_info.Keys; } }
            public bool ContainsKey(Enum key) { return m_info.ContainsKey(key); }
            public int Count { get { return m_info.Count; } }
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// Names the type a companion describes and whether it is that type's default companion.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class CompanionInfoAttribute : Attribute
    {
        public readonly Type _DescribedType;
        public readonly bool _IsDefault;

        public CompanionInfoAttribute(Type describedType, bool isDefault)
        {
            _DescribedType = describedType;
            _IsDefault = isDefault;
        }
    }
}
