using System;
using Misc.Exceptions;
using Misc.Math;

namespace Misc.Statistics
{
	/// <summary>
	/// Provides static methods for manipulating statistical moments.
	/// </summary>
	public static class Statistics
	{
		/// <summary>
		/// Evaluates base^p
		/// </summary>
		/// <param name="x">base</param>
		/// <param name="p">exponent</param>
		/// <returns>x^p</returns>
		private static decimal Pow(decimal x, Int32 p)
			{
			decimal ret = 1;
			// p must be non-negative; p = 0 returns 1, so sumXPow[0] counts the points. Large |x|
			// with high p overflows decimal and throws OverflowException.
			for (int k=0; k<p; k++)
				{
				ret *= x;
				}
			return ret;
			}

		/// <summary>
		/// Computes the set of sums that are sufficient to interpolate to a particular order
		/// </summary>
		/// <param name="x">x[k] are the x-coordinates of the xy points</param>
		/// <param name="y">y[k] are the x-coordinates of the xy points</param>
		/// <param name="sumXPow"></param>
		/// <param name="sumYXPow"></param>
		/// <param name="nOrder"></param>
		public static void GetStatisticalSumsXY (decimal[] x, decimal[] y, out decimal[] sumXPow, out decimal[] sumYXPow, Int32 nOrder)
		{
			// Only lengths are checked; empty arrays give all-zero sums.
			if (x.Length != y.Length)
				throw new ArraySizeMismatchException (x.Length, y.Length);

			// Powers 0..2*nOrder and 0..nOrder are what least-squares normal equations of degree
			// nOrder need. For nOrder = 1: sumXPow = {n, Σx, Σx²}, sumYXPow = {Σy, Σxy}.
			sumXPow = new decimal[1 + 2 * nOrder];
			sumYXPow = new decimal[1 + nOrder];

			for (Int32 k = 0; k < x.Length; k++)
			{
				// xi and yi define point i
				//
				decimal xi = x[k];
				decimal yi = y[k];

				// Compute sums of x-powers
				//
				for (Int32 p = 0; p <= 2 * nOrder; p++)
					sumXPow[p] = sumXPow[p] + Pow(xi, p);

				// Compute sums of x-powers multiplied by y
				//
				for (Int32 p = 0; p <= nOrder; p++)
					sumYXPow[p] = sumYXPow[p] + yi * Pow(xi, p);
			}
		}
		/// <summary>
		/// Computes the set of statistical sums necesssary to compute quantities like average, variance, NSL
		/// </summary>
		/// <param name="x"></param>
		/// <param name="sumSqrs"></param>
		public static void GetStatisticalSumsX (decimal[] x, decimal[] sumSqrs)
		{
			// Clear
			//
			for (Int32 k = 0; k < sumSqrs.Length; k++)
				sumSqrs[k] = 0;

			// sum(1) = x.Length
			//
			sumSqrs[0] = x.Length;

			// sum(2) = sum(x^1), sum(3) == sum(x^2), etcetera
			//
			for (Int32 k = 0; k < x.Length; k++)
			{
				// The array length chooses the highest power: length m yields powers up to m-1,
				// and it must be at least 1 for the count slot. For x = {1, 2, 3} and length 3 the
				// result is {3, 6, 14}.
				decimal xk = x[k];
				// xx holds xk^p, built by repeated multiplication rather than calling Pow for each
				// power.
				decimal xx = xk;
				for (Int32 p = 1; p < sumSqrs.Length; p++)
				{
					sumSqrs[p] += xx;
					xx *= xk;
				}
			}

		}

		/// <summary>
		/// Gets minimum and maximumm element in an array of numbers
		/// </summary>
		/// <param name="x">Array of data</param>
		/// <param name="min">Minimum</param>
		/// <param name="max">Maximum</param>
		public static void GetMinMax (decimal[] x, out decimal min, out decimal max)
		{
			// A single element yields min == max.
			if (x.Length == 0)
				throw new ArgumentException ("Too few data points. At least one is required but found none.");

			min = max = x[0];
			decimal dd;

			for (Int32 k = 1; k < x.Length; k++)
			{
				dd = x[k];
				if (dd < min)
					min = dd;
				if (dd > max)
					max = dd;
			}
		}

		/// <summary>
		/// Computes the first three moments
		/// </summary>
		/// <param name="sumSqrs">vector of statistical sums returned by GetStatiscalSumsX()</param>
		/// <param name="average">output average</param>
		/// <param name="variance">output variance</param>
		public static void GetMoments (decimal[] sumSqrs, out decimal average, out decimal variance)
		{
			if (sumSqrs.Length < 3)
				throw new ArgumentException ("Too few sums. At least " + 3 + " are required but " + sumSqrs.Length + " points were passed.");

            // sumSqrs[0] holds the count; below 2 the n - 1 divisor would be zero or negative.
            decimal n = sumSqrs[0];

            if ( n < 2 )
                throw new ArgumentException(string.Format("Too few data points. At least {0} are required to determine the variance but data containted only {1} points.", 2, n));

            decimal sum_x = sumSqrs[1];
            decimal sum_x2 = sumSqrs[2];
            // Sums {3, 6, 14} from x = {1, 2, 3} give average 2 and variance (14 - 6*6/3)/2 = 1.
            average = sum_x / n;

            // Dividing by n - 1 gives the estimated variance of the sample.
            //
            variance = (sum_x2 - sum_x * sum_x / n) / (n - 1);
        }

        /// <summary>
        /// Gets limits based on data. All parameters are of any numeric type. Conversions to and from decimail are performed
        /// internally by this method.
        /// </summary>
        /// <param name="data">data array from which to compute max/min</param>
        /// <param name="nominal_">if specified on input in pin mode, that value will be left unchanged, 
        ///     otherwise in non-pinned mode, the input value is updated</param>
        /// <param name="outer_min">computed outer min</param>
        /// <param name="outer_max">computed outer max</param>
        /// <param name="inner_min">computed inner min</param>
        /// <param name="inner_max">computed inner max</param>
        /// <param name="limits_min">computed limits min</param>
        /// <param name="limits_max">computed limits max</param>
        /// <param name="minAllowed">min allowed value in both pin and non-pin mode</param>
        /// <param name="maxAllowed">max allowed value in both pin and non-pin mode</param>
        /// <param name="pinNominal">when true the input value for nominal is left unchanged, otherwise it is updated (it its specified in the call)</param>
        /// <returns>true/false mirroring the success code from calling the decimal version of the GuessLimits method. See remarks for details</returns>
        /// <remarks>
        /// See <see cref="GuessLimits(decimal[], ref decimal, out decimal, out decimal, out decimal, out decimal, out decimal, out decimal, decimal, decimal, bool)"/> for details
        /// </remarks>
        public static bool GuessLimits<T>(T[] data, ref T? nominal_, out T outer_min, out T outer_max, out T inner_min, out T inner_max, out T limits_min, out T limits_max, T minAllowed, T maxAllowed, bool pinNominal)
            where T : struct
        {
            // Guards parameters for floating point type
            //
            if ( typeof(T) == typeof(double))
            {
                // we know here that T must be a double that's been shoehorned
                // into type T. To keep the compiler happy, however, we need to
                // do the clean boxing/unboxing and IL instructure sequence
                // from val = (T) (object) double_val;
                minAllowed = (T)(object)decimal.ToDouble(Misc.Math.Math.ClampToDecimal((double)(object)minAllowed));
                maxAllowed = (T)(object)decimal.ToDouble(Misc.Math.Math.ClampToDecimal((double)(object)maxAllowed));
            } else if (typeof(T) == typeof(float))
            {
                minAllowed = (T)(object)decimal.ToSingle(Misc.Math.Math.ClampToDecimal((float)(object)minAllowed));
                maxAllowed = (T)(object)decimal.ToSingle(Misc.Math.Math.ClampToDecimal((float)(object)maxAllowed));
            }

            // Convert inputs to decimal
            //
            decimal[] d_data = NumberType.ToDecimal<T>(data);
            // A missing nominal enters the decimal call as 0 and is not pinned, so the
            // computed bands are centred on the data.
            decimal d_nominal = nominal_.HasValue ? NumberType.ToDecimal<T>(nominal_.Value) : 0;

            // Compute limits as decimal
            //
            decimal d_outer_min, d_outer_max, d_inner_min, d_inner_max, d_limits_min, d_limits_max;
            decimal d_minAllowed = NumberType.ToDecimal<T>(minAllowed), d_maxAllowed = NumberType.ToDecimal<T>(maxAllowed);

            // Runs even when it will return false; the outputs then hold the range-based defaults.
            bool success = 
                GuessLimits(d_data, ref d_nominal, out d_outer_min, out d_outer_max, out d_inner_min, 
                    out d_inner_max, out d_limits_min, out d_limits_max, d_minAllowed, d_maxAllowed, pinNominal && nominal_.HasValue);

            // Store back to outputs operators after converting back from decimal. 
            // Note that we need a double conversion for floating point numbers or it won't compile.
            //
            // We do not use decimal vs. floating point specific conversion functions because those
            // do conversions plus round, which masks some conversion precision issues adn the store the 
            // back to the inputs.
            //

            // nominal must be special cased because it returns a boxed nullable type, therefore
            // we must make sure it's not null and appropriately generate the right return value.
            //
            if (nominal_.HasValue && !pinNominal)
    			nominal_ = (T)Convert.ChangeType(d_nominal, typeof(T));

            // Convert.ChangeType goes through IConvertible; for integral T the decimal rounds to
            // nearest, ties to even (2.5 gives 2), and values outside T's range throw
            // OverflowException.
            outer_min = (T)Convert.ChangeType(d_outer_min, typeof(T));
            outer_max = (T)Convert.ChangeType(d_outer_max, typeof(T));
            inner_min = (T)Convert.ChangeType(d_inner_min, typeof(T));
            inner_max = (T)Convert.ChangeType(d_inner_max, typeof(T));

            // Without a nominal, the ±4σ limits are discarded in favour of the allowed range.
            if (nominal_.HasValue) { 
                limits_min = (T)Convert.ChangeType(d_limits_min, typeof(T));
                limits_max = (T)Convert.ChangeType(d_limits_max, typeof(T));
            } else {
                limits_min = minAllowed;
                limits_max = maxAllowed;
            }
            return success;
	    }

		/// <summary>
		/// Guesses limits based on the input data. Data must be sample, not summed statistics.
		/// </summary>
		/// <param name="data">x-dataset</param>
		/// <param name="nominal">nominal value; left unchanged when pinned</param>
		/// <param name="outer_min">computed outer min</param>
		/// <param name="outer_max">computed outer max</param>
		/// <param name="inner_min">computed inner min</param>
		/// <param name="inner_max">computed inner max</param>
		/// <param name="limits_min">computed limits min</param>
		/// <param name="limits_max">computed limits max</param>
		/// <param name="minAllowed">min allowed value in both pin and non-pin mode</param>
		/// <param name="maxAllowed">max allowed value in both pin and non-pin mode</param>
		/// <param name="pinNominal">if not pinned, then nominal will force to be in the middle of limits</param>
		/// <returns>
		/// true/false on integrity check passed. 
		/// </returns>
		public static bool GuessLimits (decimal[] data, 
            ref decimal nominal,
            out decimal outer_min, out decimal outer_max, 
            out decimal inner_min, out decimal inner_max, 
            out decimal limits_min, out decimal limits_max, 
            decimal minAllowed, decimal maxAllowed, 
            bool pinNominal)
		{
            // Equal bounds are accepted.
            if (minAllowed > maxAllowed)
                throw new ArgumentException(string.Format("Min ({0}) > Max ({1})", minAllowed, maxAllowed));

			// Halving each bound before adding keeps the sum within decimal range even near
			// decimal.MaxValue.
			if (!pinNominal)
				nominal = (maxAllowed / new decimal (2)) + (minAllowed / new decimal (2));
			
            // Default bands from the allowed range, each bound divided first to avoid forming max
            // - min: for 0..12, outer is 2..10 and inner 3..9. These are what the outputs hold
            // when false is returned.
            outer_max = maxAllowed - (maxAllowed / new decimal (6) - minAllowed / new decimal (6));
			outer_min = minAllowed + (maxAllowed / new decimal (6) - minAllowed / new decimal (6));
			inner_max = maxAllowed - (maxAllowed / new decimal (4) - minAllowed / new decimal (4));
			inner_min = minAllowed + (maxAllowed / new decimal (4) - minAllowed / new decimal (4));
			limits_min = minAllowed;
			limits_max = maxAllowed;

			// Check that we have enough points for a reasonable estimated of the variance.
			//
			if (data.Length < 3)
				return false;

			// Get sums etcetera.
			//
			decimal[] sumSqrs = new decimal[3];
			// Three sums: count, Σx and Σx².
			GetStatisticalSumsX (data, sumSqrs);
			decimal min, max;
			GetMinMax (data, out min, out max);
			decimal mean;
			decimal variance;
			GetMoments (sumSqrs, out mean, out variance);

			if (!pinNominal) { 
				nominal = mean;
                // A mean outside the allowed range falls back to the midpoint.
                if (nominal < minAllowed || nominal > maxAllowed)
                    nominal = (minAllowed + maxAllowed) / 2;
			}
            
            // Cancellation in Σx² - (Σx)²/n can leave a tiny negative variance; Math.Sqrt of a
            // negative is NaN, and casting NaN to decimal throws.
            if (variance < 0)
                variance = 0;

            decimal std = (decimal)System.Math.Sqrt((double)variance);
			// Constant data returns false with the range-based bands, though an unpinned nominal
			// already holds the mean.
			if ( std == 0)
				return false;

			// Bands are nominal ±4σ, ±0.3σ and ±0.2σ, each clamped to the allowed range. With
			// nominal 10, σ 1, range 0..20: limits 6..14, outer 9.7..10.3, inner 9.8..10.2 before
			// the adjustment below.
			limits_min = nominal - 4*std;
				if (limits_min < minAllowed)
					limits_min = minAllowed;
		    limits_max = nominal + 4*std;
				if (limits_max > maxAllowed)
					limits_max = maxAllowed;
			outer_min  = nominal - .3m*std;
				if (outer_min < minAllowed)
					outer_min = minAllowed;
			outer_max  = nominal + .3m*std;
				if (outer_max > maxAllowed)
					outer_max = maxAllowed;
			inner_min  = nominal - .2m*std;
				// 0.2 here is an absolute offset, not a multiple of σ: inner_min rises to
				// outer_min + 0.2 while that stays below nominal, so 9.8 becomes 9.9 in the
				// example above.
				if (inner_min < outer_min+.2m && outer_min +.2m < nominal)
					inner_min = outer_min +.2m;
				if (inner_min < minAllowed)
					inner_min = minAllowed;
			inner_max  = nominal + .2m*std;
				// Mirror of the lower side: 10.2 becomes 10.1 when outer_max is 10.3.
				if (inner_max > outer_max-.2m && outer_max -.2m > nominal)
					inner_max = outer_max-.2m;
				if (inner_max > maxAllowed)
					inner_max = maxAllowed;

			// Check for integrity. Should never happen.
			//
			Int32 index = -1;
			// The checks walk the required order minAllowed ≤ limits_min ≤ outer_min ≤ inner_min ≤
			// nominal ≤ inner_max ≤ outer_max ≤ limits_max ≤ maxAllowed; index names the first
			// pair out of order.
			if (limits_min < minAllowed)
				index = 0;
			else if (outer_min < limits_min)
				index = 1;
			else if (inner_min < outer_min)
				index = 2;
			else if (nominal < inner_min)
				index = 3;
			else if (inner_max < nominal)
				index = 4;
			else if (outer_max < inner_max)
				index = 5;
			else if (limits_max < outer_max)
				index = 6;
			else if (maxAllowed < limits_max)
				index = 7;

			if (index >= 0)
				throw new AssertionFailedException ("Unexpected state, index = {0}", index);

			return true;
		}        
	}
}
