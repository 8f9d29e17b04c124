// Stand-in for the OPC DA Automation wrapper (COM OPCDAAuto.dll): no OPC server runs here, so the server is a
// plain one in this process. Its items keep the values written to them (the server's, by its name: they outlast
// a connection, as the PLC behind it does), each write is reported to the active groups holding the item
// through DataChange (1-based arrays, as the wrapper hands them), and a group made active is told the values
// its items hold.
using System;
using System.Collections.Generic;

namespace OPCAutomation
{
    public enum OPCQuality { OPCQualityBad = 0, OPCQualityUncertain = 64, OPCQualityGood = 192 }

    public delegate void DIOPCGroupEvent_DataChangeEventHandler(int TransactionID, int NumItems, ref Array ClientHandles,
        ref Array ItemValues, ref Array Qualities, ref Array TimeStamps);

    public class OPCServerClass
    {
        static readonly Dictionary<string, Dictionary<string, object>> s_servers = new Dictionary<string, Dictionary<string, object>>();
        internal Dictionary<string, object> Values = new Dictionary<string, object>();
        public string ServerName { get; private set; }
        public OPCGroups OPCGroups { get; private set; }

        public OPCServerClass() { OPCGroups = new OPCGroups(this); }

        public void Connect(string progID, object node = null)
        {
            ServerName = progID;
            lock (s_servers)
            {
                if (!s_servers.TryGetValue(progID, out Values)) s_servers[progID] = Values = new Dictionary<string, object>();
            }
        }
        public void Disconnect() { OPCGroups.RemoveAll(); ServerName = null; }
    }

    public class OPCGroups
    {
        readonly OPCServerClass m_server;
        internal readonly List<OPCGroup> Groups = new List<OPCGroup>();
        internal OPCGroups(OPCServerClass server) { m_server = server; }

        public OPCGroup Add(string name) { OPCGroup group = new OPCGroup(m_server, name); Groups.Add(group); return group; }
        public void RemoveAll() { Groups.Clear(); }
    }

    public class OPCGroup
    {
        internal readonly OPCServerClass Server;
        public readonly string Name;
        bool m_isActive;
        public bool IsActive
        {
            get { return m_isActive; }
            set
            {
                bool activated = value && !m_isActive;
                m_isActive = value;
                if (activated) RaiseDataChange(OPCItems.Items.FindAll(item => item.Value != null));
            }
        }
        public bool IsSubscribed { get; set; }
        public int UpdateRate { get; set; }
        public OPCItems OPCItems { get; private set; }
        public event DIOPCGroupEvent_DataChangeEventHandler DataChange;

        internal OPCGroup(OPCServerClass server, string name) { Server = server; Name = name; OPCItems = new OPCItems(this); }

        /// <summary>Reports the items' current values to the DataChange handlers.</summary>
        internal void RaiseDataChange(IList<OPCItem> items)
        {
            if (!IsActive || DataChange == null || items.Count == 0) return;
            Array handles = Array.CreateInstance(typeof(object), new[] { items.Count }, new[] { 1 });
            Array values = Array.CreateInstance(typeof(object), new[] { items.Count }, new[] { 1 });
            Array qualities = Array.CreateInstance(typeof(object), new[] { items.Count }, new[] { 1 });
            Array stamps = Array.CreateInstance(typeof(object), new[] { items.Count }, new[] { 1 });
            for (int i = 0; i < items.Count; i++)
            {
                handles.SetValue(items[i].ClientHandle, i + 1);
                values.SetValue(items[i].Value, i + 1);
                qualities.SetValue(items[i].Quality, i + 1);
                stamps.SetValue(DateTime.UtcNow, i + 1);
            }
            DataChange(0, items.Count, ref handles, ref values, ref qualities, ref stamps);
        }
    }

    public class OPCItems
    {
        readonly OPCGroup m_group;
        internal readonly List<OPCItem> Items = new List<OPCItem>();
        internal OPCItems(OPCGroup group) { m_group = group; }

        public int Count { get { return Items.Count; } }

        public OPCItem AddItem(string itemID, int clientHandle)
        {
            OPCItem item = new OPCItem(m_group, itemID, clientHandle);
            Items.Add(item);
            return item;
        }
    }

    public class OPCItem
    {
        readonly OPCGroup m_group;
        public string ItemID { get; private set; }
        public int ClientHandle { get; private set; }

        internal OPCItem(OPCGroup group, string itemID, int clientHandle) { m_group = group; ItemID = itemID; ClientHandle = clientHandle; }

        public object Value
        {
            get { object value; return m_group.Server.Values.TryGetValue(ItemID, out value) ? value : null; }
        }

        /// <summary>Good once a value has been written to the item.</summary>
        public OPCQuality Quality { get { return Value != null ? OPCQuality.OPCQualityGood : OPCQuality.OPCQualityBad; } }

        /// <summary>Keeps the value and reports it to every active group holding the item.</summary>
        public void Write(object value)
        {
            m_group.Server.Values[ItemID] = value;
            foreach (OPCGroup group in m_group.Server.OPCGroups.Groups)
                group.RaiseDataChange(group.OPCItems.Items.FindAll(item => item.ItemID == ItemID));
        }
    }
}
