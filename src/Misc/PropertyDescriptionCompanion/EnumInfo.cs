using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Misc.Collections;
using Misc.Enumerations;
using Selmerix.Localization;
using Misc.Intellispec;
using static Environment.SeriesV.Localization;

namespace Misc.PropertyDescriptionCompanion
{
    /// <summary>
    /// An EnumInfo maps a FE_./LU_ (internal name of an Enum) to a string[2], holding the DisplayName and Description, resp., of that Enum
    /// </summary>
    internal class EnumInfo : IKeyAddressable<Enum, string[]>
    {
        public EnumInfo() { }

        /// <summary>
        /// Create a copy of an EnumInfo
        /// </summary>
        /// <param name="src"></param>
        public EnumInfo(EnumInfo src)
        {
            this.m_dict = new Dictionary<Enum, StringInfo[]>(src.m_dict.Count);
            foreach (KeyValuePair<Enum, StringInfo[]> kvp in src.m_dict)
            {
                StringInfo[] _old = kvp.Value, _new = new StringInfo[_old.Length];
                for (int _i = 0; _i < _new.Length; _i++)
                {
                    _new[_i] = new StringInfo(_old[_i]);
                }
                m_dict.Add(kvp.Key, _new);
            }
        }

        /// <summary>
        /// This EnumInfo mixes DisplayNames and Descriptions for the members of an Enum type, from the type itself and from supplied overrides.
        /// The overrides are defined using pairs Key=an enum member, Value=2-element string array holding DisplayName and Description
        /// </summary>
        /// <param name="enumType"></param>
        /// <param name="displayNameAndDescriptionOverrideByItem"></param>
        EnumInfo(Type enumType,
            Dictionary<Enum, StringInfo[]> displayNameAndDescriptionOverrideByItem)
            : this(enumType)
        {
            foreach (KeyValuePair<Enum, StringInfo[]> kvp in displayNameAndDescriptionOverrideByItem)
            {
                // Overrides for members unknown to the type, or hidden from selection, are
                // ignored.
                if (m_dict.ContainsKey(kvp.Key))
                {
                    // Index 0 is the display name and index 1 the description; a null entry keeps
                    // the default from the type.
                    for (Int32 _i = 0; _i < 2; _i++)
                    {
                        StringInfo _str = kvp.Value[_i];
                        if (_str != null)
                        {
                            m_dict[kvp.Key][_i].AssignOverride(_str);
                        }
                    }
                }
            }
        }// Constructor(overrides)


        public static EnumInfo ForDefaultDisplayNamesAndDescriptions(
            Type enumType, 
            Dictionary<Enum, StringInfo[]> displayNameAndDescriptionByItem)
        {
            return new EnumInfo(enumType, displayNameAndDescriptionByItem);
        }

        internal static String StripNoTranslateMarker(String s)
        {
            // The leading marker is only removed when MarkUntranslated.Off is set; otherwise it
            // stays visible in the text.
            if ((s.StartsWith("@") || s.StartsWith("`"))
                 && MarkUntranslated.Off)
            {
                return s.Substring(1);
            }
            else
            {
                return s;
            }
        }

        /// <summary>
        /// This EnumInfo uses the default DisplayNames and Descriptions of an Enum
        /// </summary>
        private EnumInfo(Type enumType)
        {
            foreach (Enum _e in Enum.GetValues(enumType))
            {
                // Members marked NotDisplayedAsUserSelectable get no entry, so the indexer throws
                // KeyNotFoundException for them. A value under two names gets one entry.
                if(EnumGUITools.EnumGetItemAttribute<NotDisplayedAsUserSelectableAttribute>(_e) == null && !m_dict.ContainsKey(_e))
                {
                    MsgInfo _miName = EnumGUITools.GetNameInfo(_e);
                    StringInfo _siName;
                    // An ID above zero means a message exists that can be translated; otherwise
                    // only the source text is available and it never changes with the language.
                    if (_miName._ID > 0)
                    {
                        IMsg _nameMsg = _miName.CreateMsg();
                        _siName = new StringInfo(_nameMsg);
                    }
                    else
                    {
                        _siName = new StringInfo(StripNoTranslateMarker(_miName._SrcInfo));
                    }
                    MsgInfo _miDesc = EnumGUITools.GetDescriptionInfo(_e);
                    StringInfo _siDesc;
                    if (_miDesc._ID > 0)
                    {
                        IMsg _descMsg = _miDesc.CreateMsg();
                        _siDesc = new StringInfo(_descMsg);
                    }
                    else
                    {
                        // Without a description message, a description generated by a provider is
                        // preferred over the raw source text.
                        IMsg _generatedDesc = EnumGUITools.GetProviderGeneratedDescriptionMsg(_e);
                        if (_generatedDesc != null)
                        {
                            _siDesc = new StringInfo(_generatedDesc);
                        }
                        else
                        {
                            _siDesc = new StringInfo(StripNoTranslateMarker(_miDesc._SrcInfo));
                        }
                    }
                    m_dict.Add(_e, new StringInfo[2] { _siName, _siDesc });
                }
            }
        }// private EnumInfo(Type enumType)

        public static EnumInfo ForType(Type enumType)
        {
            return new EnumInfo(enumType);
        }

        public String[] this[Enum key]
        {
            get
            {
                // A new array is returned each time, so changing it does not change the stored
                // strings.
                return new String[] {
                    m_dict[key][0]._CurrentString,
                    m_dict[key][1]._CurrentString};
            }
            set
            {
                // Both elements are needed; a shorter array throws IndexOutOfRangeException, and
                // any further elements are ignored.
                m_dict[key][0].SetExplicit(value[0]);
                m_dict[key][1].SetExplicit(value[1]);
            }
        }// public String[] this[Enum key]{get;set;}

        public StringInfo[] GetInfo(Enum key)
        {
            return m_dict[key];
        }
        public bool IsExplicit(Enum key)
        {
            return m_dict[key][0]._IsExplicit || m_dict[key][1]._IsExplicit;
        }
        public IEnumerable<Enum> Keys
        {
            get { return m_dict.Keys; }
        }

        public bool ContainsKey(Enum key)
        {
            return m_dict.ContainsKey(key);
        }// public bool ContainsKey(Enum item)

        public int Count
        {
            get { return m_dict.Count; }
        }

        /// <summary>
        /// DisplayName and Description for each enum member
        /// </summary>
        private Dictionary<Enum, StringInfo[]> m_dict = new Dictionary<Enum, StringInfo[]>();

    }// class EnumInfo : IKeyAddressable<Enum,string[]>

    /// <summary>
    /// An EnumMap maps keys of type T to EnumInfo objects
    /// </summary>
    internal class EnumMap<T> : IEnumerable<KeyValuePair<T, EnumInfo>>
    {
        /// <summary>
        /// A dictionary with element type T
        /// </summary>
        Dictionary<T, EnumInfo> m_dict = new Dictionary<T, EnumInfo>();

        public EnumMap() : base() { }

        /// <summary>
        /// Create a copy of an EnumMap<T>
        /// </summary>
        /// <param name="src"></param>
        public EnumMap(EnumMap<T> src)
            : this()
        {
            // The copy is deep: each EnumInfo is copied, so changing the copy leaves the source as
            // it is.
            m_dict = new Dictionary<T, EnumInfo>(src.m_dict.Count);
            AddFrom(src);
        }


        private void AddFrom(EnumMap<T> src)
        {
            foreach (KeyValuePair<T, EnumInfo> kvp in src.m_dict)
            {
                // Duplicate keys cannot happen here because the source is itself a dictionary.
                m_dict.Add(kvp.Key, new EnumInfo(kvp.Value));
            }
        }// private void AddFrom(EnumMap<T> src)

        public void Add(T key, EnumInfo value)
        {
            m_dict.Add(key, value);
        }

        /// <summary>
        /// Remove existing entries and add copies of those in EnumMap argument
        /// </summary>
        /// <param name="src"></param>
        public void InitializeFrom(EnumMap<T> src)
        {
            m_dict.Clear();
            AddFrom(src);
        }

        /// <summary>
        /// The EnumInfo for an object of Type T.
        /// </summary>
        public EnumInfo this[T key]
        {
            get { return m_dict[key]; }
        }


        public IEnumerable<T> Keys
        {
            get { return m_dict.Keys; }
        }

        public bool ContainsKey(T key)
        {
            return m_dict.ContainsKey(key);
        }// public bool ContainsKey(T item)


        #region IEnumerable<KeyValuePair<T,EnumInfo>> Members

        IEnumerator<KeyValuePair<T, EnumInfo>> IEnumerable<KeyValuePair<T, EnumInfo>>.GetEnumerator()
        {
            return m_dict.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_dict.GetEnumerator();
        }

        #endregion
    }// class EnumMap<T>

    /// <summary>
    /// A StringMap maps the internal name of a property of a Type to a StringInfo object.
    /// It also maintains the interface IEnumerable<KeyValuePair<string,StringInfo>>
    /// </summary>
    internal class StringMap: 
        IKeyAddressable<String, String>, 
        IEnumerable<KeyValuePair<String,StringInfo>>
    {
        /// <summary>
        /// Each key has one StringInfo; the maps are registered with weak references so a language
        /// change reaches every instance that is still alive.
        /// </summary>
        private Dictionary<string, StringInfo> m_dict;

        /// <summary>
        /// Test if the string of the given key was explicitly set
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool IsExplicit(string key)
        {
            // Unlike the indexer, a missing key gives false here instead of throwing.
            return m_dict.ContainsKey(key) && m_dict[key]._IsExplicit;
        }

        /// <summary>
        /// Get access to the information of the given key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public StringInfo GetInfo(string key)
        {
            return m_dict[key];
        }

        /// <summary>
        /// Get the current value of the given key after any language translation
        /// </summary>
        /// <param name="key">Identifier of requested string</param>
        /// <returns></returns>
        public String this[String key] 
        { 
            get { return m_dict[key]._CurrentString; }
            set { m_dict[key].SetExplicit(value); }
        }

        /// <summary>
        /// Enumerate all strings
        /// </summary>
        public IEnumerable<String> Keys { get { return m_dict.Keys; } }

        /// <summary>
        /// Count how many strings are contained in this map
        /// </summary>
        public Int32 Count { get { return m_dict.Count; } }

        /// <summary>
        /// Test if a string of a given key is contained
        /// </summary>
        /// <param name="key"></param>
        /// <returns>True if the string is contained</returns>
        public bool ContainsKey(String key) { return m_dict.ContainsKey(key); }

        /// <summary>
        /// Clear the map
        /// </summary>
        public void Clear() { m_dict.Clear(); }// public void Clear()

        /// <summary>
        /// Add a string with a key without testing if the key has already been added.
        /// </summary>
        /// <remarks>The caller has to make sure that the key has not been added before</remarks>
        /// <param name="key">Key of the string to add</param>
        /// <param name="value">String (information) to add</param>
        public void Add(String key, StringInfo value) { m_dict.Add(key, value); }

        /// <summary>
        /// Add a new or replace an existing record, or delete an existing record.
        /// Used to assign values to the dynamic companion properties.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value">Null to delete old entry</param>
        public void SetDynamicString(String key, StringInfo value)
        {
            if (value != null)
            {
                if (!m_dict.ContainsKey(key))
                {
                    m_dict.Add(key, value);
                }
                else
                {
                    // Replaces the StringInfo object itself, so any explicit state of the old
                    // entry is lost.
                    m_dict[key] = value;
                }// if(!m_dict.ContainsKey(key) ) 
            }
            else
            {
                if( m_dict.ContainsKey(key) )
                    m_dict.Remove(key);
            }// if( value != null )
        }// public void SetDynamicString(String key, StringInfo value)

        /// <summary>
        /// Add copies of all strings of a given object to this map
        /// </summary>
        /// <param name="src">StringMap to copy from</param>
        public void AddFrom(StringMap src) 
        {
            foreach (KeyValuePair<String, StringInfo> kvp in src.m_dict)
            {
                // Throws ArgumentException if the key already exists; InitializeFrom clears the
                // map first to avoid this.
                m_dict.Add(kvp.Key, new StringInfo(kvp.Value));
            }
        }// public void AddFrom(StringMap src)

        /// <summary>
        /// Remove existing entries and add copies of those in StringMap argument
        /// </summary>
        /// <param name="src"></param>
        public void InitializeFrom(StringMap src)
        {
            this.m_dict.Clear();
            AddFrom(src);
        }

        /// <summary>
        /// Construct an empty map
        /// </summary>
        public StringMap()
            : base() 
        {
            // Registering is what lets the static SetLanguage reach this map later.
            RegisterInstance(this); ;
            m_dict = new Dictionary<string, StringInfo>();
        }// public StringMap()

        /// <summary>
        /// Construct a copy of a StringMap
        /// </summary>
        /// <param name="src">StringMap to copy</param>
        public StringMap(StringMap src)
            : base()
        {
            RegisterInstance(this);
            m_dict = new Dictionary<string, StringInfo>(src.m_dict.Count);
            AddFrom(src);
        }// public StringMap(StringMap src)

        /// <summary>
        /// WeakReference lets unused maps be garbage collected; the list only grows until
        /// CompactReferences removes the dead entries.
        /// </summary>
        private static List<WeakReference> instances = new List<WeakReference>();

        static void RegisterInstance(StringMap map)
        {
            lock(instances)
            {
                instances.Add(new WeakReference(map));
            }
        }

        static void CompactReferences()
        {
            lock (instances)
            {
                List<WeakReference> compacted = new List<WeakReference>( instances.Count );
                Int32 garbageCount = 0;
                foreach( WeakReference r in instances )
                {
                    if( !r.IsAlive )
                        garbageCount ++;
                }
                // Compaction only runs once at least 2000 dead references have built up, so each
                // call normally costs only one counting pass.
                if( garbageCount < 2000 )
                    return;
                foreach( WeakReference r in instances )
                {
                    if (r.IsAlive)
                        compacted.Add(r);
                }
                instances.Clear();
                instances.AddRange(compacted);
            }// lock (instances)
        }

        public static void SetLanguage(CultureInfo language)
        {
            CompactReferences();

            // This loop runs outside the lock, so a map registered by another thread meanwhile can
            // make the enumeration throw.
            foreach (WeakReference r in instances)
            {
                if (r.IsAlive)
                {
                    // Target can become null between IsAlive and this read if a garbage collection
                    // runs in between.
                    StringMap map = (StringMap)r.Target;
                    foreach (KeyValuePair<String, StringInfo> kvp in map)
                    {
                        kvp.Value.SetLanguage(language);
                    }
                }
            }// foreach( WeakReference r in instances )
        }// public void SetLanguage(CultureInfo language)

        #region IEnumerable<KeyValuePair<String,StringInfo>> Members

        IEnumerator<KeyValuePair<String, StringInfo>> IEnumerable<KeyValuePair<String, StringInfo>>.GetEnumerator()
        {
            return m_dict.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_dict.GetEnumerator();
        }

        #endregion
    }// class StringMap : IKeyAddressable<String, String>, IEnumerable<KeyValuePair<String,StringInfo>>

    /// <summary>
    /// An StringArrayMap maps the internal name of a property of a Type to an array of StringInfo objects.
    /// It also maintains the interface IEnumerable<KeyValuePair<string,StringInfo[]>>
    /// </summary>
    internal class StringArrayMap:
        IKeyAddressable<String, String[]>,
        IEnumerable<KeyValuePair<String, StringInfo[]>>
    {
        private Dictionary<string, StringInfo[]> m_dict;

        public StringInfo[] GetInfos(String key)
        {
            return m_dict[key];
        }
        public bool GetIsExplicit(String key)
        {
            foreach (StringInfo s in m_dict[key])
            {
                if (s._IsExplicit)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Get the current value of the given key after any language translation
        /// </summary>
        /// <param name="key">Identifier of requested string</param>
        /// <returns></returns>
        public String[] this[String key]
        {
            get 
            {
                StringInfo[] infos = m_dict[key];
                String[] result = new string[infos.Length];
                for( int i = 0; i < result.Length; i++ )
                {
                    result[i] = infos[i]._CurrentString;
                }
                return result;
            } // get
            set 
            {
                StringInfo[] infos = m_dict[key];
                // Only the first value.Length entries are set; a longer array than the stored one
                // throws IndexOutOfRangeException.
                for( int i = 0; i < value.Length; i++ ) infos[i].SetExplicit( value[i] );
            } // set
        }// public String[] this[String key]{get;set;}

        /// <summary>
        /// Enumerate all strings
        /// </summary>
        public IEnumerable<String> Keys { get { return m_dict.Keys; } }

        /// <summary>
        /// Test if a string of a given key is contained
        /// </summary>
        /// <param name="key"></param>
        /// <returns>True if the string is contained</returns>
        public bool ContainsKey(String key) { return m_dict.ContainsKey(key); }

        /// <summary>
        /// Count how many strings are contained in this map
        /// </summary>
        public Int32 Count { get { return m_dict.Count; } }

        /// <summary>
        /// Clear the map
        /// </summary>
        public void Clear() { m_dict.Clear(); }// public void Clear()

        /// <summary>
        /// Add a string with a key without testing if the key has already been added.
        /// </summary>
        /// <remarks>The caller has to make sure that the key has not been added before</remarks>
        /// <param name="key">Key of the string to add</param>
        /// <param name="value">String (information) to add</param>
        public void Add(String key, StringInfo[] value) { m_dict.Add(key, value); }

        /// <summary>
        /// Add copies of all strings of a given object to this map
        /// </summary>
        /// <param name="src">StringArrayMap to copy from</param>
        public void AddFrom(StringArrayMap src)
        {
            foreach (KeyValuePair<String, StringInfo[]> kvp in src.m_dict)
            {
                StringInfo[] _old = kvp.Value, _new = new StringInfo[_old.Length];
                for (int _i = 0; _i < _old.Length; _i++)
                {
                    // Each StringInfo is copied, so the new map does not share entries with the
                    // source.
                    _new[_i] = new StringInfo(_old[_i]);
                }// for (int _i = 0; _i < _old.Length; _i++)
                m_dict.Add(kvp.Key, _new);
            }// foreach (KeyValuePair<String, StringInfo[]> kvp in src.m_dict)
        }// public void AddFrom(StringArrayMap src)

        /// <summary>
        /// Remove existing entries and add copies of those in StringArrayMap argument
        /// </summary>
        /// <param name="src"></param>
        public void InitializeFrom(StringArrayMap src)
        {
            this.m_dict.Clear();
            AddFrom(src);
        }

        /// <summary>
        /// Construct an empty map
        /// </summary>
        public StringArrayMap()
            : base()
        {
            RegisterInstance( this );
            m_dict = new Dictionary<string, StringInfo[]>();
        }// public StringArrayMap()

        /// <summary>
        /// Construct a copy of a StringArrayMap
        /// </summary>
        /// <param name="src">StringArrayMap to copy</param>
        public StringArrayMap(StringArrayMap src)
            : base()
        {
            RegisterInstance( this );
            this.m_dict = new Dictionary<string, StringInfo[]>(src.m_dict.Count);
            AddFrom(src);
        }// public StringArrayMap(StringArrayMap src)

        private static List<WeakReference> instances = new List<WeakReference>();

        static void RegisterInstance(StringArrayMap map)
        {
            lock(instances)
            {
                instances.Add(new WeakReference(map));
            }
        }

        static void CompactReferences()
        {
            lock (instances)
            {
                List<WeakReference> compacted = new List<WeakReference>(instances.Count);
                Int32 garbageCount = 0;
                foreach (WeakReference r in instances)
                {
                    if (!r.IsAlive)
                        garbageCount++;
                }
                // Same threshold of 2000 dead references as in StringMap, for the same reason.
                if (garbageCount < 2000)
                    return;
                foreach (WeakReference r in instances)
                {
                    if (r.IsAlive)
                        compacted.Add(r);
                }
                instances.Clear();
                instances.AddRange(compacted);
            }// lock (instances)
        }

        public static void SetLanguage(CultureInfo language)
        {
            CompactReferences();

            foreach (WeakReference r in instances)
            {
                if (r.IsAlive)
                {
                    StringArrayMap map = (StringArrayMap)r.Target;
                    foreach (KeyValuePair<String, StringInfo[]> kvp in map)
                    {
                        // Every element of the array is re-translated, whatever its length.
                        for (Int32 k = 0; k < kvp.Value.Length; k++)
                            kvp.Value[k].SetLanguage(language);
                    }
                }
            }// foreach( WeakReference r in instances )
        }// public void SetLanguage(CultureInfo language)


        #region IEnumerable<KeyValuePair<String,StringInfo[]>> Members

        IEnumerator<KeyValuePair<String, StringInfo[]>> IEnumerable<KeyValuePair<String, StringInfo[]>>.GetEnumerator()
        {
            return m_dict.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_dict.GetEnumerator();
        }

        #endregion
    }// class StringArrayMap : IKeyAddressable<String, String[]>, IEnumerable<KeyValuePair<String,StringInfo[]>>
}// namespace Misc.PropertyDescriptionCompanion
