/*
 * Rounds decimal, double and float values to a number of significant digits rather than decimal
 * places, and includes a self-check that runs the decimal version against a table of expected
 * results. Each version scales the value by a power of ten so its first significant digit sits
 * just left of the decimal point, rounds there with midpoints going away from zero, then scales
 * back. An optional flag widens the digit count so that no digit left of the decimal point is
 * lost.
 */
using System;
using System.Collections.Generic;

namespace Misc.Math
{
    public static class Rounding
    {
        #region Decimal

        public static Decimal RoundToDigits(Decimal input, Int32 nSigDigits)
        {
            return RoundToDigits(input, nSigDigits, false);
        }

        public static Decimal RoundToDigits(Decimal input, Int32 nSigDigits,
            Boolean keepAllDigitsLeftOfDecimal)
        {
            Decimal absIn = System.Math.Abs(input);

            // undefined cases
            if (absIn == 0m || nSigDigits == 0)
                return input;

            if (nSigDigits < 0)
                nSigDigits = -nSigDigits; // same problem

            // Protect against decimal exception
            if (nSigDigits > 28)
                nSigDigits = 28;

            // exp is the power of ten of the leading digit: 9 for 1234567890, and -3 for 0.0029991
            // because floor(log10(0.0029991)) = floor(-2.52) = -3.
            Int32 exp = (Int32)System.Math.Floor(System.Math.Log10((Double)absIn));

            // When keepAllDigitsLeftOfDecimal is set and the integer part has more digits than
            // requested, the count becomes exp + 1; 1234567890 with 1 digit keeps all 10 and comes
            // back unchanged.
            Decimal divisor = (Decimal)System.Math.Pow(10d, exp);

            // Keep all digits to the left of the decimal place
            if (keepAllDigitsLeftOfDecimal && (exp >= nSigDigits))
                nSigDigits = exp + 1;

            // With 4 digits, 1234567890 / 10^9 = 1.23456789, which rounds to 1.235 and scales back
            // to 1235000000; 0.0029991 / 0.001 = 2.9991, which rounds to 2.999 and gives 0.002999.
            Decimal largeValue = input / divisor;

            // Rounding to nSigDigits - 1 decimals leaves nSigDigits significant digits, since one
            // digit is left of the point; Math.Round on decimal accepts at most 28 decimals.
            Decimal rounded = System.Math.Round(largeValue, nSigDigits - 1,
                MidpointRounding.AwayFromZero);

            return rounded * divisor;

        }

        #endregion
        #region Double

        public static Double RoundToDigits(Double input, Int32 nSigDigits)
        {
            return RoundToDigits(input, nSigDigits, false);
        }

        public static Double RoundToDigits(Double input, Int32 nSigDigits,
            Boolean keepAllDigitsLeftOfDecimal)
        {
            Double absIn = System.Math.Abs(input);

            // undefined cases
            if (absIn == 0d || nSigDigits == 0)
                return input;

            if (nSigDigits < 0)
                nSigDigits = -nSigDigits; // same problem

            // Limit to the precision of a double
            if (nSigDigits > 15)
                nSigDigits = 15;

            // Same scaling as the decimal version; Math.Round on double accepts at most 15
            // decimals, and the 15-digit caps keep the decimals argument at 14 or less.
            Int32 exp = (Int32)System.Math.Floor(System.Math.Log10(absIn));

            Double divisor = System.Math.Pow(10d, exp);

            // Keep all digits to the left of the decimal place
            if (keepAllDigitsLeftOfDecimal && (exp >= nSigDigits))
                nSigDigits = System.Math.Min(exp + 1, 15);

            Double largeValue = input / divisor;

            Double rounded = System.Math.Round(largeValue, nSigDigits - 1,
                MidpointRounding.AwayFromZero);

            // Scaling back by a power of ten can bring back binary representation error, so the
            // result may not print as exactly the rounded digits.
            return rounded * divisor;

        }

        #endregion
        #region Float

        public static Single RoundToDigits(Single input, Int32 nSigDigits)
        {
            return RoundToDigits(input, nSigDigits, false);
        }

        public static Single RoundToDigits(Single input, Int32 nSigDigits,
            Boolean keepAllDigitsLeftOfDecimal)
        {
            Single absIn = System.Math.Abs(input);

            // undefined cases
            if (absIn == 0f || nSigDigits == 0)
                return input;

            if (nSigDigits < 0)
                nSigDigits = -nSigDigits; // same problem

            // Limit to the precision of a float
            if (nSigDigits > 8)
                nSigDigits = 8;

            // The division is done in float and the rounding in double, then the result is
            // converted back to float; the keep-left branch allows up to 15 digits even though the
            // cap above is 8.
            Int32 exp = (Int32)System.Math.Floor(System.Math.Log10((Double)absIn));

            Single divisor = (Single)System.Math.Pow(10d, exp);

            // Keep all digits to the left of the decimal place
            if (keepAllDigitsLeftOfDecimal && (exp >= nSigDigits))
                nSigDigits = System.Math.Min(exp + 1, 15);

            Double largeValue = input / divisor;

            Double rounded = System.Math.Round(largeValue, nSigDigits - 1,
                MidpointRounding.AwayFromZero);

            return (Single) (rounded * divisor);

        }

        #endregion

        #region Testing

        /// <summary>
        /// Parallel lists: entry i of Inputs, SigDigits, KeepLeftDigits and OutputsExpected form
        /// one case, so Add appends to all four together.
        /// </summary>
        private class RoundToDigitsTest
        {
            public List<Decimal> Inputs = new List<Decimal>();
            public List<Int32> SigDigits = new List<Int32>();
            public List<Boolean> KeepLeftDigits = new List<Boolean>();
            public List<Decimal> OutputsExpected = new List<Decimal>();
            public List<Decimal> OutputsReturned = new List<Decimal>();
            public List<Int32> ErrorsByIndex = new List<Int32>();

            public RoundToDigitsTest()
            {
            }

            public void Add(Decimal input, Int32 nSigDigits, Decimal output)
            {
                Add(input, nSigDigits, output, false);
            }

            public void Add(Decimal input, Int32 nSigDigits, Decimal output,
                Boolean keepLeftDigits)
            {
                Inputs.Add(input);
                SigDigits.Add(nSigDigits);
                OutputsExpected.Add(output);
                KeepLeftDigits.Add(keepLeftDigits);
            }

            public void AddDefaultTests()
            {
                Add(1m, 4, 1m);
                Add(1.2m, 4, 1.2m);
                Add(1.234m, 4, 1.234m);
                Add(1.2345m, 4, 1.235m);
                Add(-1m, 4, -1m);
                Add(-1.2345m, 4, -1.235m);
                Add(0.0025m, 4, 0.0025m);
                Add(0.0029991m, 4, 0.0029990m);
                Add(0.00299991m, 4, 0.0029999m);
                Add(0.0029991m, 1, 0.003000m);
                Add(0.0029991231m, 0, 0.0029991231m);

                Add(1234567890m, 4, 1235000m);
                Add(1234567890m, 1, 1000000m);
                Add(1234567890m, 1, 1234568m, true); // Test keep larger digits
                Add(.89m, 1, .9m, true); // Test keep larger digits for f
            }

            public void Run()
            {
                for (int i = 0; i < Inputs.Count; i++)
                {
                    var retVal = RoundToDigits(Inputs[i], SigDigits[i],
                        KeepLeftDigits[i]);
                    // Decimal equality compares numeric value, not scale, so an expected
                    // 0.0029990m matches a returned 0.002999m; failing indices are collected while
                    // every result is kept in input order.
                    if (retVal != OutputsExpected[i])
                        ErrorsByIndex.Add(i);
                    OutputsReturned.Add(retVal);
                }
            }
        }

        public static void TestRoundToDigits()
        {
            RoundToDigitsTest test = new RoundToDigitsTest();
            test.AddDefaultTests();
            test.Run();
        }

        #endregion
    }
}
