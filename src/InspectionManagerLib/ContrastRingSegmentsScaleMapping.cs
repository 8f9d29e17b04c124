/*
 * Converts between a slider index and a ring segment count in both directions, truncating the
 * decimal argument to int before the piecewise map runs. Unlike the ring height inverse, the
 * offsets in this inverse send a count that falls between steps up to the next step's index. Clone
 * returns the same instance because no state is held.
 */
using System;
using Misc.Math.ScaleMapping;

namespace InspectionManagerLib
{
    /// <summary>
    /// Maps a slider index onto ring segment counts from 1 up to 128.
    /// </summary>
    public class ContrastRingSegmentsScaleMapping : IScaleMapping, ICloneable
    {
        /// <summary>
        /// Top count, returned for index 24 and above; index 23 already reaches it through the last
        /// band.
        /// </summary>
        private const int CI_MAX_R_SEGMENTS = 128;

        private int R_index_to_value(int index)
        {
            // Indices 0 to 7 give 1 to 8, then index 8 jumps to 8+2*1 = 10, so 9 is never
            // produced; each band's offset starts one index below its lower bound.
            if (index < 0)
                return 1;
            else if (index < 8)
                return index+1;
            else if (index < 12)
                return (8 + 2*(index-7));
            else if (index < 16)
                return (16 + 4*(index - 11));
            else if (index < 20)
                return (32 + 8 * (index - 15));
            else if (index < 24)
                return (64 + 16 * (index - 19));
            else
                return CI_MAX_R_SEGMENTS;
        }

        /// <summary>
        /// Counts between steps round up: 9 gives (9-7)/2+7 = 8, which maps forward to 10, and 65
        /// gives (65-49)/16+19 = 20, which maps forward to 80.
        /// </summary>
        private int R_value_to_index(int value)
        {
            // Anything above 128 clamps to index 23; forward, index 23 gives 64+16*4 = 128.
            if (value > CI_MAX_R_SEGMENTS)
                return (23);
            else if (value > 64)
                return ((value - 49) / 16 + 19);
            else if (value > 32)
                return ((value - 25) / 8 + 15);
            else if (value > 16)
                return ((value - 13) / 4 + 11);
            else if (value > 8)
                return ((value - 7) / 2 + 7);
            else if (value > 0)
                return (value - 1); 
            else
                return 0;
        }

        public decimal GetUnscaledToScaled(decimal index)
        {
            return R_index_to_value((int)index);
        }

        public decimal GetScaledToUnscaled(decimal segmentCount)
        {
            return R_value_to_index((int)segmentCount);
        }

        /// <summary>
        /// The loops run to index 49, so indices 24 and up all yield 128 and go back to index 23.
        /// </summary>
        public void Show()
        {
            int index;
            int res;

            //unscaled mapped to scaled
            for (index = 0; index < 50; index++)
            {
                res = R_index_to_value(index);

                //break here and go up the call stack to step through the loop
                bool stop = false; if (stop) break;
            }

            //scaled mapped to unscaled
            for (index = 0; index < 50; index++)
            {
                res = R_index_to_value(index);
                int unscaled = R_value_to_index(res);

                //break here and go up the call stack to step through the loop
                bool stop = false; if (stop) break;
            }
        }

        public bool CanGetScaledToUnscaled(decimal angularSegments)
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
        object ICloneable.Clone()
        {
            return this;
        }
        #endregion

        public override string ToString()
        {
            return "[CI_RingSegments]";
        }
    }
}
