/*
 * Wraps a sensor number in a struct with value equality, converting between one-based IDs and
 * zero-based indices through MIN_ID, with explicit int casts and an unchecked + offset. Only the
 * ID property carries the PSerialization attributes, stored under the name "ID".
 */
using PSerialization.Attributes;

namespace InspectionManagerLib
{
    /// <summary>
    /// A sensor (camera) of the lane, numbered from MIN_ID; index = ID - MIN_ID.
    /// </summary>
    public struct SensorID
    {
        public const int MIN_ID = 1;
        /// <summary>
        /// default(SensorID) also has ID 0, so an unassigned SensorID compares equal to Undefined
        /// and fails isProperSensor.
        /// </summary>
        public static readonly SensorID Undefined = new SensorID(0);

        [PSerializable, PSerializedAs("ID")]
        public int ID { get; set; }

        public SensorID(int id) : this() { ID = id; }

        /// <summary>
        /// FromIndex(0) gives ID 1 and ToIndex on ID 3 gives 2, so the two undo each other.
        /// </summary>
        public static SensorID FromIndex(int index) { return new SensorID(index + MIN_ID); }
        public int ToIndex() { return ID - MIN_ID; }
        public bool isProperSensor() { return ID >= MIN_ID; }

        public static explicit operator int(SensorID id) { return id.ID; }
        public static explicit operator SensorID(int id) { return new SensorID(id); }
        public static SensorID operator +(SensorID a, int n) { return new SensorID(a.ID + n); }
        public static bool operator ==(SensorID a, SensorID b) { return a.ID == b.ID; }
        public static bool operator !=(SensorID a, SensorID b) { return a.ID != b.ID; }
        public override bool Equals(object obj) { return obj is SensorID && ((SensorID)obj).ID == ID; }
        public override int GetHashCode() { return ID; }
        public override string ToString() { return ID.ToString(); }
    }
}
