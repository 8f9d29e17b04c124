/*
 * Stores lighting intensities per array and zone twice: as serialized integers and as a parallel
 * double table that keeps fractional values between integer steps. The indexer writes both,
 * SetPreciseValue writes the double and its rounded integer, and GetPreciseValue re-synchronizes
 * the double when it has drifted more than one unit from the integer. Text I/O goes through
 * ArrayIO and carries only the integers, so parsing rebuilds the double table from them. Copying,
 * assignment and comparison walk both tables together.
 */
using System;
using System.Xml.Serialization;
using PSerialization;
using Misc.Diagnostics;
using Misc.Arrays;
using static Misc.Text.Message;

namespace ChromaPulseLib
{
    // -----------------------------------------------------------------------------------------------------
    /// <summary>
    /// Set/get values of lighting device intensities.
    /// </summary>
    // -----------------------------------------------------------------------------------------------------
    public class LightingIntensities
    {
        /// <summary>
        /// Only this integer table is marked for serialization (as "Intensities"); the precise
        /// table beside it is not.
        /// </summary>
        [PSerialization.Attributes.PSerializedAs("Intensities")]
        [PSerialization.Attributes.PSerializable]
        private int[,] m_lightingIntensities;
        private double[,] m_preciseIntensities;

        public int this[int array, int zone]
        {
            get { return m_lightingIntensities[array, zone]; }
            // Assigning an integer sets the precise value to the same whole number, discarding any
            // fraction held before.
            set { m_preciseIntensities[array, zone] = m_lightingIntensities[array, zone] = value; }
        }

        public double GetPreciseValue(int array, int zone)
        {
            // Resynchronizes when the integer was changed by something other than these setters:
            // precise 47.3 with integer 50 differs by 2.7 and returns 50.0, while 50.4 with
            // integer 50 stays 50.4.
            if (Math.Abs(m_preciseIntensities[array, zone] - m_lightingIntensities[array, zone]) > 1.0)
                m_preciseIntensities[array, zone] = m_lightingIntensities[array, zone];
            return m_preciseIntensities[array, zone];
        }

        public void SetPreciseValue(int array, int zone, double preciseValue)
        {
            m_preciseIntensities[array, zone] = preciseValue;
            // Adding 0.5 and then truncating toward zero rounds halves up for non-negative values:
            // 49.5 becomes 50 and 49.4 becomes 49, while -0.7 becomes 0.
            m_lightingIntensities[array, zone] = (int)(preciseValue + 0.5);
        }

        // ------------------------------------------------------------------------------
        /// <summary>
        /// Returns the number of arrays, presumably 8.
        /// </summary>
        // ------------------------------------------------------------------------------
        public int ArrayCount { get { return m_lightingIntensities.GetLength(0); } }

        /// <summary>
        /// Number of zones per array, read from the second dimension of the integer table, which
        /// after parsing may differ from the constants.
        /// </summary>
        public int ZoneCount { get { return m_lightingIntensities.GetLength(1); } }

        // ---------------------------------------------------------------------------
        public LightingIntensities()
        {
            m_lightingIntensities = new int[LightingConstants.MaximumArrays, LightingConstants.MaximumZones];
            m_preciseIntensities = new double[LightingConstants.MaximumArrays, LightingConstants.MaximumZones];
        }

        // ---------------------------------------------------------------------------
        public LightingIntensities(LightingIntensities src)
        {
            ArgumentCheck.FailOnNullR(0, src);
            // If either source table is null both copied tables are left null; otherwise both are
            // copied cell by cell at the constant dimensions.
            if (src.m_lightingIntensities == null || src.m_preciseIntensities == null)
            {
                m_lightingIntensities = null;
                m_preciseIntensities = null;
            }
            else
            {
                m_lightingIntensities = new int[LightingConstants.MaximumArrays, LightingConstants.MaximumZones];
                m_preciseIntensities = new double[LightingConstants.MaximumArrays, LightingConstants.MaximumZones];
                for (int array = 0; array < LightingConstants.MaximumArrays; array++)
                    for (int zone = 0; zone < LightingConstants.MaximumZones; zone++)
                    {
                        m_lightingIntensities[array, zone] = src.m_lightingIntensities[array, zone];
                        m_preciseIntensities[array, zone] = src.m_preciseIntensities[array, zone];
                    }
            }
        }

        // ---------------------------------------------------------------------------
        private void SetPreciseValuesFromIntValues()
        {
            // Sizes the new precise table from the integer table rather than the constants, since
            // a parsed table can have any dimensions.
            int arrays = m_lightingIntensities.GetLength(0);
            int zones = m_lightingIntensities.GetLength(1);
            m_preciseIntensities = new double[arrays, zones];
            for (int array = 0; array < arrays; array++)
                for (int zone = 0; zone < zones; zone++)
                    m_preciseIntensities[array, zone] = m_lightingIntensities[array, zone];
        }

        // ---------------------------------------------------------------------------
        private static string FormatInt(Object o)
        {
            return o.ToString();
        }

        // ---------------------------------------------------------------------------
        public void WriteIntensities(System.IO.TextWriter wr)
        {
            // Only the integer values are written; fractional precise values are not preserved in
            // the text.
            ArrayIO.FormatMultiLine(wr, m_lightingIntensities, FormatInt);
        }

        // ---------------------------------------------------------------------------
        //  Never returns null.
        // ---------------------------------------------------------------------------
        public static LightingIntensities ParseIntensities(string s, Recorder msgs)
        {
            // Starts from a default all-zero table at the constant size, which is returned
            // unchanged if parsing fails; s must not be null because its Length is read.
            LightingIntensities intens = new LightingIntensities();

            Object obj;
            int next;
            // On success the parsed table replaces the default one and the precise table is
            // rebuilt to match its shape.
            if (ArrayIO.tryParse(s, 0, s.Length, typeof(int[,]), out obj, out next, msgs))
            {
                intens.m_lightingIntensities = (int[,])obj;
                intens.SetPreciseValuesFromIntValues();
            }
            return intens;
        }

        // ---------------------------------------------------------------------------
        public static bool Equal(LightingIntensities lhs, LightingIntensities rhs,
            bool includePreciseIntensities)
        {
            if (ReferenceEquals(lhs, rhs)) return true;
            if (ReferenceEquals(lhs, null)) return false;
            if (ReferenceEquals(null, rhs)) return false;

            // Tables of different shape are unequal; the precise tables are then compared using
            // the integer table's dimensions.
            int row1 = lhs.m_lightingIntensities.GetLength(0);
            int row2 = rhs.m_lightingIntensities.GetLength(0);
            if (row1 != row2) return false;
            int rows = row1;

            int col1 = lhs.m_lightingIntensities.GetLength(1);
            int col2 = rhs.m_lightingIntensities.GetLength(1);
            if (col1 != col2) return false;
            int cols = col1;
            // Precise values are compared with exact double equality, so 50.0 and 50.0000001
            // differ even though both round to 50.
            if (includePreciseIntensities)
            {
                for (int row = 0; row < rows; row++)
                    for (int col = 0; col < cols; col++)
                        if (lhs.m_preciseIntensities[row, col] != rhs.m_preciseIntensities[row, col])
                            return false;
            }

            for (int row = 0; row < rows; row++)
                for (int col = 0; col < cols; col++)
                    if (lhs.m_lightingIntensities[row, col] != rhs.m_lightingIntensities[row, col])
                        return false;

            return true;
        }

        // ---------------------------------------------------------------------------
        public void AssignIntensities(LightingIntensities src)
        {
            // Copies only the overlapping region of the two tables: with this at 4x6 and src at
            // 3x10, cells [0..2, 0..5] are copied and the rest keep their values. A null src or a
            // null src table leaves this unchanged.
            if (src != null && src.m_lightingIntensities != null)
            {
                int ThisArrayCount = this.m_lightingIntensities.GetLength(0);
                int SrcArrayCount = src.m_lightingIntensities.GetLength(0);
                int ArrayCount = Math.Min(ThisArrayCount, SrcArrayCount);

                int ThisZoneCount = this.m_lightingIntensities.GetLength(1);
                int SrcZoneCount = src.m_lightingIntensities.GetLength(1);
                int ZoneCount = Math.Min(ThisZoneCount, SrcZoneCount);

                for (int arr = 0; arr < ArrayCount; arr++)
                {
                    for (int zone = 0; zone < ZoneCount; zone++)
                    {
                        this.m_lightingIntensities[arr, zone] = src.m_lightingIntensities[arr, zone];
                        this.m_preciseIntensities[arr, zone] = src.m_preciseIntensities[arr, zone];
                    }
                }
            }
        }
    }
}
