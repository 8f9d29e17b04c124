using System;
using PSerialization.Attributes;

namespace InspectionManagerLib
{
    /// <summary>
    /// The unique ID of an inspection within a lane's part programs; compares by value.
    /// </summary>
    public class InspectionID : IComparable<InspectionID>
    {
        public static readonly InspectionID Undefined = new InspectionID(-1);
        public static readonly InspectionID Root = new InspectionID(0);

        [PSerializable, PSerializedAs("ID")]
        public int ID { get; set; }

        public InspectionID() : this(-1) { }
        public InspectionID(int id) { ID = id; }
        public InspectionID(InspectionID src) { ID = src.ID; }

        public bool isDefined() { return ID != Undefined.ID; }

        public static bool TryParse(string s, out InspectionID id)
        {
            int value;
            bool ok = int.TryParse(s, out value);
            id = ok ? new InspectionID(value) : Undefined;
            return ok;
        }

        public static explicit operator int(InspectionID id) { return id.ID; }
        public static explicit operator InspectionID(int id) { return new InspectionID(id); }

        public static bool operator ==(InspectionID a, InspectionID b)
        {
            if (ReferenceEquals(a, b)) return true;
            if ((object)a == null || (object)b == null) return false;
            return a.ID == b.ID;
        }
        public static bool operator !=(InspectionID a, InspectionID b) { return !(a == b); }
        public override bool Equals(object obj) { InspectionID o = obj as InspectionID; return (object)o != null && o.ID == ID; }
        public override int GetHashCode() { return ID; }
        public int CompareTo(InspectionID other) { return ID.CompareTo(other.ID); }
        public override string ToString() { return ID.ToString(); }
    }
}
