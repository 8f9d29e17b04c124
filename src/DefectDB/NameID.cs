//-------------------------------------TOP----------------------------------------
namespace DefectDB
{
    //.........................................................................
    public struct NameID
    {
        /// <summary>
        /// This is the only field, so equality, hashing and text form all come from it.
        /// </summary>
        public int ID;

        //.........................................................................
        public static explicit operator NameID(int id)
        {
            NameID nsid;
            nsid = default(NameID);
            nsid.ID = id;
            return nsid;
        }

        //.........................................................................
        public static implicit operator int(NameID id)
        {
            return id.ID;
        }

        //.........................................................................
        public static bool operator ==(NameID lhs, NameID rhs)
        {
            return lhs.ID == rhs.ID;
        }


        //.........................................................................
        public static bool operator !=(NameID lhs, NameID rhs)
        {
            return lhs.ID != rhs.ID;
        }

        //.........................................................................
        public override bool Equals(object obj)
        {
            // A boxed NameID compares by ID; any other object, including a boxed int of the same
            // value, gives false.
            return obj is NameID && this == (NameID)obj;
        }

        //.........................................................................
        public override int GetHashCode()
        {
            // Equal IDs give equal hashes, which NameSet's Dictionary keyed by NameID relies on.
            return ID.GetHashCode();
        }

        //.........................................................................
        public override string ToString()
        {
            return ID.ToString();
        }
    }
}
