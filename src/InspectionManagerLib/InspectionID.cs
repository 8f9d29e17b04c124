using System;
using PSerialization.Attributes;

namespace InspectionManagerLib
{
    /// <summary>
    /// The unique ID of an inspection within a lane's part programs.
    /// </summary>
    public struct InspectionID : IComparable<InspectionID>
    {
        public static readonly InspectionID Undefined = new InspectionID(-1);
        public static readonly InspectionID Root = new InspectionID(0);
        public static readonly InspectionID None = Undefined, NoInspection = Undefined;   // names the X-ray and offline data screens use

        [PSerializable, PSerializedAs("ID")]
        public int ID { get; set; }

        public InspectionID(int id) : this() { ID = id; }
        public InspectionID(InspectionID src) : this() { ID = src.ID; }

        public bool isDefined() { return ID != Undefined.ID; }
        public bool isUndefined() { return !isDefined(); }
        /// <summary>The ID of an inspection (neither undefined nor the root).</summary>
        public bool isProperInspection() { return ID > Root.ID; }
        /// <summary>The inspection of this ID in the current part program; null if there is none.</summary>
        public InspectionBase getInspection()
        {
            InspectionPartProgram ipp = InspectionManager.Instance()._CurrentPartProgram;
            return ipp == null ? null : ipp.GetInspection(this);
        }

        public static bool TryParse(string s, out InspectionID id)
        {
            int value;
            bool ok = int.TryParse(s, out value);
            id = ok ? new InspectionID(value) : Undefined;
            return ok;
        }

        public static explicit operator int(InspectionID id) { return id.ID; }
        public static explicit operator InspectionID(int id) { return new InspectionID(id); }

        public static bool operator ==(InspectionID a, InspectionID b) { return a.ID == b.ID; }
        public static bool operator !=(InspectionID a, InspectionID b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is InspectionID && ((InspectionID)obj).ID == ID; }
        public override int GetHashCode() { return ID; }
        public int CompareTo(InspectionID other) { return ID.CompareTo(other.ID); }
        public override string ToString() { return ID.ToString(); }
    }
}
