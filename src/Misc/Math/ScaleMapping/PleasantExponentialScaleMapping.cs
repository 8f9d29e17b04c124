/*
 * Maps integer indices to values on a logarithmic scale with 15 rounded steps per decade, from
 * 1.00 up to 9.00 times a power of ten, and maps values back to indices. Index minIndex gives
 * 10^minExponent, and each further 15 indices multiply the value by ten. IndexFromValue inverts
 * ValueFromIndex, rounding values that fall between steps up to the next step. The decimal
 * IScaleMapping methods treat indices as unscaled and values as scaled, and the nested Test
 * round-trips every index over several decades.
 */
using System;
using System.Collections.Generic;

using Misc.Exceptions;


namespace Misc.Math.ScaleMapping
{

    public class PleasantExponentialScaleMapping : IScaleMapping, ICloneable
    {
        /// <summary>
        /// Equals the step table's length; the mapping itself uses m_OMsubdivision.Length, while
        /// Test uses this constant to size its arrays.
        /// </summary>
        public const int SubdivisionsPerOrderOfMagnitude = 15;
        readonly int m_minExponent;
        readonly int m_minIndex;

        public PleasantExponentialScaleMapping(int minExponent)
            : this(minExponent, 0)
        { }
        /// <summary>
        /// Step multipliers times 100, in ascending order, so IndexFromValue can compare integers;
        /// a position in this table is the index within one decade.
        /// </summary>
        readonly int[] m_OMsubdivision = new int[] { 100, 125, 150, 175, 200, 250, 300, 350, 400, 450, 500, 600, 700, 800, 900 };
        public PleasantExponentialScaleMapping(int minExponent, int minIndex)
        {
            m_minExponent = minExponent;
            m_minIndex = minIndex;
        }
        public PleasantExponentialScaleMapping(PleasantExponentialScaleMapping src)
        {
            this.m_minExponent = src.m_minExponent;
            this.m_minIndex = src.m_minIndex;
        }
        public double ValueFromIndex(int index)
        {
            // Floor keeps negative offsets in lower decades. Example with minExponent 2 and
            // minIndex 0: index 17 gives decade 1, base 1000 and step 2 (150), so 1500; index -1
            // gives decade -1, base 10 and step 14 (900), so 90.
            int orderOfMagnitude = (int)System.Math.Floor(((double)(index - m_minIndex)) / m_OMsubdivision.Length);
            double baseValue = System.Math.Pow(10.0, (orderOfMagnitude + m_minExponent));
            int subdivision = ((index - m_minIndex) % m_OMsubdivision.Length);
            // C#'s % keeps the sign of the dividend, so -1 % 15 is -1, which is shifted here to
            // step 14.
            if(subdivision < 0)
            {
                subdivision = m_OMsubdivision.Length + subdivision;
            }
            double multiplier = ((double)m_OMsubdivision[subdivision]) / 100.0;
            return multiplier * baseValue;

        }
        public int IndexFromValue(double value)
        {
            double log = System.Math.Log10(value);
            //The order of magnitude is the nearest integer below.
            int orderOfMagnitude = (int)System.Math.Floor(log);
            double baseValue = System.Math.Pow(10.0, orderOfMagnitude);
            double multiplier = value / baseValue;

            //now find the nearest value to multipler in the table, multiplier must be less than to the one we want, 
            //so multiple it by 100 to avoid rounding problems
            var mul100 = (int)(multiplier * 100.0);
            // Starts past the end so that a multiplier above 9.00 carries into step 0 of the next
            // decade, since 15 extra indices equal one decade. This covers 9.5, and also a value
            // just under 10 left by a log that fell just below an integer.
            int subdivision = m_OMsubdivision.Length;
            for(var i = 0; i < m_OMsubdivision.Length; i++)
            {
                var column_mul100 = m_OMsubdivision[i];
                // The first step not below mul100 is chosen, so 1600 (mul100 160) maps to the 175
                // step, and a truncated 149 from 1.4999 still maps to the 150 step.
                if(mul100 <= column_mul100)
                {
                    subdivision = i;
                    break;
                }
            }

            var orderOfMagnitudeOffset = orderOfMagnitude - m_minExponent;
            // Example with minExponent 2 and minIndex 0: 1500 has decade 3 and step 2, so the
            // index is 0 + 1 * 15 + 2 = 17.
            return m_minIndex + orderOfMagnitudeOffset * m_OMsubdivision.Length + subdivision;


        }
        #region IScaleMapping Members

        //Unscaled is the control benign, values we take as paraemter, which are called "unscaled" get converted into scaled value for
        //this graph.  
        /// <summary>
        /// Entry is scaled value.
        /// </summary>
        /// <param name="unscaled"></param>
        /// <returns></returns>
        public decimal GetUnscaledToScaled(decimal unscaled)
        {
            // The decimal index is truncated to int. The double result is clamped because values
            // at or above Decimal.MaxValue cannot be converted to decimal.
            var value = ValueFromIndex((int)unscaled);
            if(value >= (double)Decimal.MaxValue)
            {
                return Decimal.MaxValue;
            }
            if(value < 0)
            {
                value = 0;
            }
            return (decimal)value;

        }
        /// <summary>
        /// Entry is unscaled value.
        /// </summary>
        /// <param name="scaled"></param>
        /// <returns></returns>
        public decimal GetScaledToUnscaled(decimal scaled)
        {
            return IndexFromValue((double)scaled);
        }
        public bool CanGetScaledToUnscaled(decimal scaled)
        {
            // Accepts only values at or above the value at minIndex; smaller values would map
            // below minIndex.
            return scaled >= (decimal)System.Math.Pow(10, m_minExponent);
        }
        public bool IncludeInInvariantOutput
        {
            get { return false; }
        }
        #endregion

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return new PleasantExponentialScaleMapping(this);
        }

        #endregion

        public class Test
        {
            class TestParams
            {
                public readonly int MinExponent;
                public readonly int MaxExponent;
                public readonly int MinIndex;
                public TestParams(int minExponent, int maxExponent, int minIndex)
                {
                    this.MinExponent = minExponent;
                    this.MaxExponent = maxExponent;
                    this.MinIndex = minIndex;
                }
            }
            class TestError
            {
                public TestParams Params;
                public readonly int InputIndex;
                public readonly double OutputValue;
                public readonly int ReturnedIndex;
                public TestError(TestParams p, int inputIndex, double outputValue, int returnedIndex)
                {
                    this.Params = p;
                    this.InputIndex = inputIndex;
                    this.OutputValue = outputValue;
                    this.ReturnedIndex = returnedIndex;
                }
            }
            /// <summary>
            /// Round-trips SubdivisionsPerOrderOfMagnitude times (maxExponent - minExponent)
            /// consecutive indices starting at minIndex, for example 75 for (2, 7, 0). It records
            /// only the first mismatch and then returns false.
            /// </summary>
            bool Run(
                int minExponent, int maxExponent, int minIndex,
                List<TestError> errorList)
            {
                TestParams p = new TestParams(minExponent, maxExponent, minIndex);
                var pemap = new PleasantExponentialScaleMapping(minExponent, minIndex);
                var inputIndices = new int[SubdivisionsPerOrderOfMagnitude * (maxExponent - minExponent)];
                var outputValues = new double[SubdivisionsPerOrderOfMagnitude * (maxExponent - minExponent)];

                for(int i = 0; i < inputIndices.Length; i++)
                {
                    inputIndices[i] = i + minIndex;
                    outputValues[i] = pemap.ValueFromIndex(inputIndices[i]);
                }

                for(var i = 0; i < inputIndices.Length; i++)
                {
                    var returnedIndex = pemap.IndexFromValue(outputValues[i]);
                    if(returnedIndex != inputIndices[i])
                    {
                        errorList.Add(new TestError(p, inputIndices[i], outputValues[i], returnedIndex));
                        return false;
                    }
                }
                return true;
            }
            public void Run()
            {
                List<TestError> tes = new List<TestError>();
                // Return values are ignored; failures are detected only through the shared error
                // list.
                Run(2, 7, 0, tes);
                Run(3, 7, 0, tes);
                Run(3, 7, -3, tes);
                Run(0, 5, 0, tes);
                Run(-1, 5, 0, tes);

                if(tes.Count != 0)
                {
                    throw new InvalidOperationException("some tests failed");
                }
            }
        }
    }


}
