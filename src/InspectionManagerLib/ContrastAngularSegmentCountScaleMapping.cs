/*
 * Converts between an index from 0 to 36 and an angular segment count from 1 to 360 along a
 * piecewise-linear curve whose step widens as counts grow. The two public conversions truncate the
 * decimal to int and pass it to mirrored private band tables, so any band change must be made in
 * both.
 */
using System;
using Misc.Math.ScaleMapping;

namespace InspectionManagerLib
{
    public class ContrastAngularSegmentCountScaleMapping : IScaleMapping, ICloneable
    {
        private const int CI_MAX_A_SEGMENTS = 360;

        /// <summary>
        /// Indexes 1 to 8 give 3 to 10, then bands step by 2, 4, 6, 10, 20 and 30; index 24 gives
        /// 60 + 10 * 3 = 90. Index 0 or below gives 1, above 36 gives 360.
        /// </summary>
        private int Segments_index_to_value(int index)
        {
            if (index <= 0)
                return 1;
            else if (index <= 8)
                return index + 2;
            else if (index <= 13)
                return 10 + 2 * (index - 8);
            else if (index <= 18)
                return 20 + 4 * (index - 13);
            else if (index <= 21)
                return 42 + 6 * (index - 18);
            else if (index <= 27)
                return 60 + 10 * (index - 21);
            else if (index <= 30)
                return 120 + 20 * (index - 27);
            else if (index <= 36)
                return 180 + 30 * (index - 30);
            else
                return CI_MAX_A_SEGMENTS;
        }

        /// <summary>
        /// Integer division rounds counts between steps down: 25 gives (25 - 20) / 4 + 13 = 14,
        /// which maps back to 24. Counts 1 and 2 both give index 0.
        /// </summary>
        private int Segments_value_to_index(int value)
        {
            if (value <= 2)
                return 0;
            else if (value <= 10)
                return (value - 2)/1;
            else if (value <= 20)
                return ((value - 10) / 2 + 8);
            else if (value <= 40)
                return ((value - 20) / 4 + 13);
            else if (value <= 60)
                return ((value - 42) / 6 + 18);
            else if (value <= 120)
                return ((value - 60) / 10 + 21);
            else if (value <= 180)
                return ((value - 120) / 20 + 27);
            else if (value <= CI_MAX_A_SEGMENTS)
                return ((value - 180) / 30 + 30);
            else
                return 36;
        }

        public decimal GetUnscaledToScaled(decimal index)
        {
            // The cast truncates toward zero and throws OverflowException for a decimal outside
            // the int range.
            return Segments_index_to_value((int)index);
        }

        public decimal GetScaledToUnscaled(decimal segmentCount)
        {
            return Segments_value_to_index((int)segmentCount);
        }

        /// <summary>
        /// Computes both mappings for indexes 0 to 49 without keeping the results, so they can only
        /// be read in a debugger.
        /// </summary>
        public void Show()
        {
            int index;
            int segments;

            //unscaled mapped to scaled
            for (index = 0; index < 50; index++)
            {
                segments = Segments_index_to_value(index);

                //break here and go up the call stack to step through the loop
                bool stop = false; if (stop) break;
            }

            //scaled mapped to unscaled
            for (index = 0; index < 50; index++)
            {
                segments = Segments_index_to_value(index);
                int unscaled = Segments_value_to_index(segments);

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
            return "[CI_AngularSegments]";
        }
    }
}
