using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace LaneConfigurationLib
{
    /// <summary>
    /// The names a machine part gives its correlation indices (for example the cavity numbers of
    /// a mould). The lane configuration keeps one a machine part, each saved as a
    /// &lt;MachinePartCorrelationMapping&gt; element with one &lt;Map Index="n"&gt;name&lt;/Map&gt; a mapped index.
    /// </summary>
    public class MachinePartCorrelationMapping
    {
        public const string RootElement = "MachinePartCorrelationMapping";
        const string m_cfg_XML_Map = "Map";
        const string m_cfg_XML_Index = "Index";

        private readonly SortedDictionary<int, string> m_nameByIndex = new SortedDictionary<int, string>();

        /// <summary>
        /// How the machine part names a correlation value it could not read: the last index stands for it, or a
        /// fixed index; the transient index is where the part's reading puts it for now (a forwarding lane's
        /// master takes its slave's).
        /// </summary>
        public bool _LastIndexMeansUnknown { get; set; }
        public int _FixedIndexForUnknown { get; set; } = -1;
        public int _TransientIndexForUnknown { get; set; } = -1;

        /// <summary>The index's name; an index without one is named by its number.</summary>
        public string GetNameForIndex(int index)
        {
            string name;
            return m_nameByIndex.TryGetValue(index, out name) ? name : index.ToString();
        }

        /// <summary>An empty name removes the index's mapping.</summary>
        public void SetNameForIndex(int index, string name)
        {
            if (string.IsNullOrEmpty(name))
                m_nameByIndex.Remove(index);
            else
                m_nameByIndex[index] = name;
        }

        /// <summary>No index is named any more, and unknown values have no index.</summary>
        public void Clear()
        {
            m_nameByIndex.Clear();
            _LastIndexMeansUnknown = false;
            _FixedIndexForUnknown = -1;
            _TransientIndexForUnknown = -1;
        }

        public List<int> GetMappedCorrelationIndices()
        {
            return m_nameByIndex.Keys.ToList();
        }

        /// <summary>Reads the element up to its closing tag; replaces the mappings held.</summary>
        public bool Load(XmlTextReader LS_Reader)
        {
            m_nameByIndex.Clear();
            if (LS_Reader.IsEmptyElement) return true;
            int index = -1;
            while (LS_Reader.Read())
            {
                switch (LS_Reader.NodeType)
                {
                    case XmlNodeType.Element:
                        index = -1;
                        if (LS_Reader.Name == m_cfg_XML_Map)
                            int.TryParse(LS_Reader.GetAttribute(m_cfg_XML_Index), out index);
                        break;
                    case XmlNodeType.Text:
                        if (index >= 0) SetNameForIndex(index, LS_Reader.Value);
                        break;
                    case XmlNodeType.EndElement:
                        if (LS_Reader.Name == RootElement) return true;
                        break;
                }
            }
            return false;
        }

        public void Save(XmlTextWriter LS_Writer)
        {
            LS_Writer.WriteStartElement(RootElement);
            foreach (KeyValuePair<int, string> pair in m_nameByIndex)
            {
                LS_Writer.WriteStartElement(m_cfg_XML_Map);
                LS_Writer.WriteAttributeString(m_cfg_XML_Index, pair.Key.ToString());
                LS_Writer.WriteString(pair.Value);
                LS_Writer.WriteEndElement();
            }
            LS_Writer.WriteEndElement();
        }
    }
}
