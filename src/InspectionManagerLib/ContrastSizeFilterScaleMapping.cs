/*
 * Converts between an index from 0 to 64 and a size value from 1 to 9999, stepping by 1 up to 20
 * and then by 2, 4, 8, 16 and 32 in bands ending at 40, 80, 160, 256 and 512. Both public
 * conversions truncate the decimal to int and use two mirrored private tables; values between
 * steps round down.
 */
using System;
using Misc.Math.ScaleMapping;

namespace InspectionManagerLib
{
    public class ContrastSizeFilterScaleMapping : IScaleMapping, ICloneable
    {
        /// <summary>
        /// Bands use strict greater-than bounds so each top value, such as 40, lands on the last
        /// index of its band: (40 - 20) / 2 + 19 = 29. Anything above 512, including 9999, gives
        /// 64; zero or less gives 0.
        /// </summary>
        private int Q_value_to_index(int value)
        {
            if (value > 512)
                return (64);
            else if (value > 256)
                return ((value - 256) / 32 + 55);
            else if (value > 160)
                return ((value - 160) / 16 + 49);
            else if (value > 80)
                return ((value - 80) / 8 + 39);
            else if (value > 40)
                return ((value - 40) / 4 + 29);
            else if (value > 20)
                return ((value - 20) / 2 + 19);
            else if (value > 0)
                return (value - 1);
            else
                return 0;
        }

        private int Q_index_to_value(int index)
        {
            // Index 0 gives 1, so the lowest band is offset by one from Q_value_to_index; index 45
            // gives 80 + 8 * 6 = 128. Index 64 or above gives 9999 rather than continuing the 32
            // step.
            if (index < 0)
                return 1;
            else if (index < 20)
                return index+1;
            else if (index < 30)
                return (20 + 2*(index-19));
            else if (index < 40)
                return (40 + 4*(index-29));
            else if (index < 50)
                return (80 + 8*(index-39));
            else if (index < 56)
                return (160 + 16 * (index - 49));
            else if (index < 64)
                return (256 + 32 * (index - 55));
            else
                return 9999;
        }

        public decimal GetUnscaledToScaled(decimal index)
        {
            return Q_index_to_value((int)index);
        }

        public decimal GetScaledToUnscaled(decimal segmentCount)
        {
            return Q_value_to_index((int)segmentCount);
        }

        /// <summary>
        /// Both loops stop at index 49, so the bands above 160 are never exercised here.
        /// </summary>
        public void Show()
        {
            int index;
            int res;

            //unscaled mapped to scaled
            for (index = 0; index < 50; index++)
            {
                res = Q_index_to_value(index);

                //break here and go up the call stack to step through the loop
                bool stop = false; if (stop) break;
            }

            //scaled mapped to unscaled
            for (index = 0; index < 50; index++)
            {
                res = Q_index_to_value(index);
                int unscaled = Q_value_to_index(res);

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
            return "[CI_WidthRange]";
        }
    }
}
