/*
 * Holds one integer delay per lighting array and zone in a two-dimensional table sized by
 * LightingConstants, with value copying through SetFrom or the copy constructor and element-wise
 * equality through == and Equals. The table field is the only state, and it is what the serializer
 * persists.
 */
using PSerialization;
using Misc.Diagnostics;


namespace ChromaPulseLib
{
    // -----------------------------------------------------------------------------------------------------
    public class LightingDelays
    {
        /// <summary>
        /// Serialized under the name "Delays"; indexed [array, zone], with bounds enforced only by
        /// the array itself.
        /// </summary>
        [PSerialization.Attributes.PSerializedAs("Delays")]
        [PSerialization.Attributes.PSerializable]
        private int[,] m_lightingDelays;

        public int this[int array, int zone]
        {
            get { return m_lightingDelays[array, zone]; }
            set { m_lightingDelays[array, zone] = value; }
        }

        // ---------------------------------------------------------------------------
        public LightingDelays()
        {
            // New delays start at zero for every array and zone.
            m_lightingDelays = new int[LightingConstants.MaximumArrays, LightingConstants.MaximumZones];
            for (int array = 0; array < LightingConstants.MaximumArrays; array++)
                for (int zone = 0; zone < LightingConstants.MaximumZones; zone++)
                    m_lightingDelays[array, zone] = 0;
        }

        // ---------------------------------------------------------------------------
        public LightingDelays(LightingDelays src)
        {
            ArgumentCheck.FailOnNullR(0, src);
            // A source whose table is null yields a copy with a null table as well.
            if (src.m_lightingDelays == null)
                m_lightingDelays = null;

            else
            {
                m_lightingDelays = new int[LightingConstants.MaximumArrays, LightingConstants.MaximumZones];
                SetFrom(src);
            }
        }

        // ---------------------------------------------------------------------------
        public void SetFrom(LightingDelays rhs)
        {
           // Copies cell by cell over the full constant dimensions, so both this and rhs must hold
           // full-size, non-null tables; the two objects do not share an array afterwards.
           for (int array = 0; array < LightingConstants.MaximumArrays; array++)
                for (int zone = 0; zone < LightingConstants.MaximumZones; zone++)
                    m_lightingDelays[array, zone] = rhs.m_lightingDelays[array, zone];
        }

        // ---------------------------------------------------------------------------
        //
        // ---------------------------------------------------------------------------
        public override bool Equals(object obj)
        {
            // A non-LightingDelays argument becomes null through 'as', so it compares unequal.
            LightingDelays lhs = obj as LightingDelays;
            return this == lhs;
        }

        // ---------------------------------------------------------------------------
        //
        // ---------------------------------------------------------------------------
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // ---------------------------------------------------------------------------
        //
        // ---------------------------------------------------------------------------
        public static bool operator ==(LightingDelays lhs, LightingDelays rhs)
        {
            // ReferenceEquals is used instead of == so these identity and null checks do not
            // recurse into this operator; two nulls compare equal, one null unequal.
            if (ReferenceEquals(lhs, rhs)) return true;
            if (ReferenceEquals(lhs, null)) return false;
            if (ReferenceEquals(rhs, null)) return false;

            // Otherwise equal only when every array and zone cell matches, stopping at the first
            // difference.
            for (int array = 0; array < LightingConstants.MaximumArrays; array++)
                for (int zone = 0; zone < LightingConstants.MaximumZones; zone++)
                    if (lhs[array, zone] != rhs[array, zone])
                        return false;

            return true;
        }

        // ---------------------------------------------------------------------------
        //
        // ---------------------------------------------------------------------------
        public static bool operator !=(LightingDelays lhs, LightingDelays rhs)
        {
            return !(lhs == rhs);
        }

    }
}
