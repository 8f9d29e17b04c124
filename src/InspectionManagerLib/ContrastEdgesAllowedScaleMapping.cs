/*
 * Converts between an index from 0 to 49 and an edges-allowed count from 0 to 9999 along a roughly
 * logarithmic curve: after eight unit steps, each band of four indexes starts at double the
 * previous band's base and doubles its step. Both public conversions truncate the decimal to int
 * and call one of two private band tables that must stay mirrored. Counts between steps round down
 * to the index below.
 */
using System;
using Misc.Math.ScaleMapping;

namespace InspectionManagerLib
{
    public class ContrastEdgesAllowedScaleMapping : IScaleMapping, ICloneable
    {
        /// <summary>
        /// Indexes 0 to 7 return themselves; index 22 falls in the 20 to 23 band and gives 64 + 16
        /// * 2 = 96. The last band covers five indexes, 44 to 48, reaching 8192, and index 49 or
        /// above jumps to 9999.
        /// </summary>
        private int WidthSum_index_to_value(int index)
        {
            if (index < 0)
                return 0;
            else if (index < 8)
                return index;
            else if (index < 12)
                return 8 + 2 * (index - 8);
            else if (index < 16)
                return 16 + 4 * (index - 12);
            else if (index < 20)
                return 32 + 8 * (index - 16);
            else if (index < 24) //64 ->127 in steps of 16
                return 64 + 16 * (index - 20);
            else if (index < 28) //128 ->256 in steps of 32
                return 128 + 32 * (index - 24);
            else if (index < 32) //256 ->512 in steps of 64
                return 256 + 64 * (index - 28);
            else if (index < 36) //512 ->1024 in steps of 128
                return 512 + 128 * (index - 32);
            else if (index < 40) //1024 ->2048 in steps of 256
                return 1024 + 256 * (index - 36);
            else if (index < 44) //2048 ->4096 in steps of 512
                return 2048 + 512 * (index - 40);
            else if (index < 49) //4096 ->9999 in steps of 1024
                return 4096 + 1024 * (index - 44);
            else
                return 9999;
        }
        /// <summary>
        /// Bands are checked from the top down so the first match wins. Integer division rounds
        /// down: 100 gives (100 - 64) / 16 + 20 = 22, which maps back to 96. Counts from 9216 to
        /// 9499 also reach index 49 through the 4096 band, as (9216 - 4096) / 1024 + 44 = 49.
        /// </summary>
        private int WidthSum_value_to_index(int value)
        {
            // Any count from 9500 up, including the 9999 produced by index 49, maps to the top
            // index.
            if (value >= 9500)
                return (49);
            else if (value >= 4096) //4096 ->9999 in steps of 1024
                return ((value - 4096) / 1024 + 44);
            else if (value >= 2048) //2048 ->4095 in steps of 512
                return ((value - 2048) / 512 + 40);
            else if (value >= 1024) //1024 ->2047 in steps of 256
                return ((value - 1024) / 256 + 36);
            else if (value >= 512) //512 ->1023 in steps of 128
                return ((value - 512) / 128 + 32);
            else if (value >= 256) //256 ->511 in steps of 64
                return ((value - 256) / 64 + 28);
            else if (value >= 128) //128 ->255 in steps of 32
                return ((value - 128) / 32 + 24);
            else if (value >= 64) //64 ->127 in steps of 16
                return ((value - 64) / 16 + 20);
            else if (value >= 32)
                return ((value - 32) / 8 + 16);
            else if (value >= 16)
                return ((value - 16) / 4 + 12);
            else if (value >= 8)
                return ((value - 8) / 2 + 8);
            else if (value >= 0)
                return value;
            else
                return 0;
        }

        public decimal GetUnscaledToScaled(decimal index)
        {
            // The cast truncates toward zero and throws OverflowException for a decimal outside
            // the int range.
            return WidthSum_index_to_value((int)index);
        }

        public decimal GetScaledToUnscaled(decimal edgesAllowed)
        {
            return WidthSum_value_to_index((int)edgesAllowed);
        }

        public void Show()
        {
            int index;
            int width;

            //unscaled mapped to scaled
            for (index = 0; index < 50; index++)
            {
                width = WidthSum_index_to_value(index);

                //break here and go up the call stack to step through the loop
                bool stop = false; if (stop) break;
            }

            //scaled mapped to unscaled
            for (index = 0; index < 50; index++)
            {
                width = WidthSum_index_to_value(index);
                int unscaled = WidthSum_value_to_index(width);

                //break here and go up the call stack to step through the loop
                bool stop = false; if (stop) break;
            }
        }

        public bool CanGetScaledToUnscaled(decimal edgesAllowed)
        {
            return true;
        }

        bool IScaleMapping.IncludeInInvariantOutput
        {
            get
            {
                return true;
            }
        }
      
        #region ICloneable Members
        /// <summary>
        /// Returns the same instance rather than a copy; the class has no instance fields.
        /// </summary>
        object ICloneable.Clone()
        {
            return this;
        }
        #endregion

        public override string ToString()
        {
            return "[CI_EdgesAllowed]";
        }
    }
}
