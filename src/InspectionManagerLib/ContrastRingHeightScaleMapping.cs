/*
 * Converts between a slider index and a ring height in both directions. GetUnscaledToScaled
 * truncates the decimal index to int and runs the piecewise forward map, and GetScaledToUnscaled
 * truncates the height and runs the inverse. The instance holds no fields, so Clone hands back the
 * same object. The inverse uses integer division, so a height that falls between steps goes down
 * to the lower step's index.
 */
using System;
using Misc.Math.ScaleMapping;

namespace InspectionManagerLib
{
    /// <summary>
    /// Maps a slider index onto ring heights from 1 up to 400 in widening steps.
    /// </summary>
    public class ContrastRingHeightScaleMapping : IScaleMapping, ICloneable
    {
        /// <summary>
        /// Top of the scale, reached at index 32 and returned for every larger index.
        /// </summary>
        private const int CI_MAX_R_HEIGHT = 400;

        private int RH_index_to_value(int index)
        {
            // Index 0 gives 1 but index 1 gives 2; after that each band widens the step, e.g.
            // index 16 gives 40+1*8 = 48 and index 23 gives 100+1*20 = 120.
            if (index <= 0)
                return 1;
            else if (index <= 10)
                return (index<<1);
            else if (index <= 15)
                return (20 + (index - 10)*4);
            else if (index <= 20)
                return (40 + (index - 15) * 8);
            else if (index <= 22)
                return (80 + (index - 20) * 10);
            else if (index <= 27)
                return (100 + (index - 22) * 20);
            else if (index <= 32)
                return (200 + (index - 27) * 40);
            else
                return CI_MAX_R_HEIGHT;
        }

        /// <summary>
        /// A height between steps falls to the lower index: 30 gives (30-20)/4+10 = 12, which maps
        /// forward to 28; a height of 1 or less gives index 0.
        /// </summary>
        private int RH_value_to_index(int value)
        {
            // Above 400 the index clamps to 32; exactly 400 gives (400-200)/40+27 = 32 as well.
            if (value > CI_MAX_R_HEIGHT)
                return (32);
            else if (value > 200)
                return ((value - 200) / 40 + 27);
            else if (value > 100)
                return ((value - 100) / 20 + 22);
            else if (value > 80)
                return ((value - 80) / 10 + 20);
            else if (value > 40)
                return ((value - 40) / 8 + 15);
            else if (value > 20)
                return ((value - 20) / 4 + 10);
            else if (value >= 2)
                return (value >> 1); 
            else
                return 0;
        }

        public decimal GetUnscaledToScaled(decimal index)
        {
            return RH_index_to_value((int)index);
        }

        public decimal GetScaledToUnscaled(decimal segmentCount)
        {
            return RH_value_to_index((int)segmentCount);
        }

        /// <summary>
        /// The loops run to index 49, past the top index 32, so indices 33 and up all yield 400 and
        /// go back to index 32.
        /// </summary>
        public void Show()
        {
            int index;
            int res;

            //unscaled mapped to scaled
            for (index = 0; index < 50; index++)
            {
                res = RH_index_to_value(index);

                //break here and go up the call stack to step through the loop
                bool stop = false; if (stop) break;
            }

            //scaled mapped to unscaled
            for (index = 0; index < 50; index++)
            {
                res = RH_index_to_value(index);
                int unscaled = RH_value_to_index(res);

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
            return "[CI_RingHeight]";
        }
    }
}
