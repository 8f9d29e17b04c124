/*
 * Packages a rounding rule as an object whose six public methods each forward to a delegate fixed
 * when the object is built. Nested subclasses supply private methods for each input and output
 * type pair and pass them to init from their constructors; after that the object holds no changing
 * state. Callers get instances from two factories, one for Math.Round with a midpoint mode and a
 * number of decimals and one for floor or ceiling, or use two shared instances that either round
 * to whole numbers with Math.Round's default or leave values as they are.
 */
using System;
using Misc.Diagnostics;
using Selmerix.Localization;
using Misc.Exceptions;

namespace Misc.Math
{
    /// <summary>
    /// Encapsulation of the rounding behavior.
    /// </summary>
    public class RoundingBehavior
    {
        #region Internal Delegates

        /// <summary>
        /// One delegate type per input and output type pair; the ToInt variants return a decimal or
        /// double holding a whole number, not an integer type.
        /// </summary>
        protected delegate decimal
            DecimalToDecimalRounder(decimal a);

        protected delegate double
            DecimalToDoubleRounder(decimal o);

        protected delegate decimal
            DecimalToIntRounder(decimal o);

        protected delegate double
            DoubleToIntRounder(double o);

        protected delegate decimal
            DoubleToDecimalRounder(double o);

        protected delegate double
            DoubleToDoubleRounder(double a);

        #endregion

        #region Fields

        /// <summary>
        /// Assigned only by init, which each nested subclass calls in its constructor, so instances
        /// of those subclasses have all six delegates set.
        /// </summary>
        private DoubleToDoubleRounder m_doubleToDoubleRounder;
        private DecimalToDecimalRounder m_decimalToDecimalRounder;
        private DecimalToDoubleRounder m_decimalToDoubleRounder;
        private DoubleToDecimalRounder m_doubleToDecimalRounder;
        private DoubleToIntRounder m_doubleToIntRounder;
        private DecimalToIntRounder m_decimalToIntRounder;

        #endregion

        #region Factories

        /// <summary>
        /// decimals is not checked here; Math.Round rejects values outside 0 to 28 for decimal and
        /// 0 to 15 for double with ArgumentOutOfRangeException when a round method runs. With
        /// AwayFromZero and 2 decimals, 2.345m becomes 2.35; with ToEven it becomes 2.34.
        /// </summary>
        public static RoundingBehavior createMidPointRounding(
            MidpointRounding midPointMode, int decimals)
        {
            return new MidpointRoundingBehavior(midPointMode, decimals);
        }

        public enum FloorCeilingMode
        {
            Floor,
            Ceiling
        };

        /// <summary>
        /// Floor and ceiling always produce whole numbers, so every method of the result returns an
        /// integral value, whatever the method is called.
        /// </summary>
        public static RoundingBehavior
        createFloorCeilingRounding(FloorCeilingMode floorCeilingMode)
        {
            return new FloorCeilingRoundingBehavior(floorCeilingMode);
        }


        #endregion

        #region Singleton functions


        /// <summary>
        /// Return the behavior of the .NET framework Math.Round function.
        /// </summary>
        public static RoundingBehavior DefaultBehavior
        {
            // Math.Round without a mode rounds half to even at zero decimals, so every method,
            // roundToDecimal included, turns 2.5 into 2 and 3.5 into 4.
            get { return m_defaultBehavior; }
        }

        /// <summary>
        /// No rounding behavior at all.
        /// </summary>
        public static RoundingBehavior IdentityBehavior
        {
            // Values come back as given; only the conversion between double and decimal can change
            // them.
            get { return m_identityBehavior; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Protected constructor for the factory subclasses.
        /// </summary>
        protected RoundingBehavior()
        {
        }

        /// <summary>
        /// All six delegates are checked, each numbered by its zero-based parameter position,
        /// before any field is assigned.
        /// </summary>
        protected void init(
            DoubleToDoubleRounder doubleToDoubleRounder,
            DecimalToDecimalRounder decimalToDecimalRounder,
            DecimalToDoubleRounder anyToDoubleRounder,
            DoubleToDecimalRounder anyToDecimalRounder,
            DoubleToIntRounder doubleToIntRounder,
            DecimalToIntRounder decimalToIntRounder
        )
        {
            ArgumentCheck.FailOnNullR(0, doubleToDoubleRounder);
            ArgumentCheck.FailOnNullR(1, decimalToDecimalRounder);
            ArgumentCheck.FailOnNullR(2, anyToDoubleRounder);
            ArgumentCheck.FailOnNullR(3, anyToDecimalRounder);
            ArgumentCheck.FailOnNullR(4, doubleToIntRounder);
            ArgumentCheck.FailOnNullR(5, decimalToIntRounder);

            this.m_doubleToDoubleRounder = doubleToDoubleRounder;
            m_decimalToDecimalRounder = decimalToDecimalRounder;
            m_decimalToDoubleRounder = anyToDoubleRounder;
            m_doubleToDecimalRounder = anyToDecimalRounder;
            m_doubleToIntRounder = doubleToIntRounder;
            m_decimalToIntRounder = decimalToIntRounder;
        }

        #endregion

        #region Rounding Functions

        /// <summary>
        /// Converting a double to decimal throws OverflowException for NaN, infinity or magnitudes
        /// beyond decimal's range, in every behavior that converts.
        /// </summary>
        public decimal roundToDecimal(double o)
        {
            return m_doubleToDecimalRounder(o);
        }

        public decimal roundToDecimal(decimal d)
        {
            return m_decimalToDecimalRounder(d);
        }

        public decimal roundToInt(decimal o)
        {
            return m_decimalToIntRounder(o);
        }

        public double roundToDouble(decimal o)
        {
            return m_decimalToDoubleRounder(o);
        }

        public double roundToDouble(double d)
        {
            return m_doubleToDoubleRounder(d);
        }

        public double roundToInt(double d)
        {
            return m_doubleToIntRounder(d);
        }

        #endregion

        #region Default and null behavior

        /// <summary>
        /// Both shared instances are created once when the type is first used and handed to every
        /// caller; they hold no state that changes after construction.
        /// </summary>
        private static RoundingBehavior m_defaultBehavior = new DefaultRoundingBehavior();
        private static RoundingBehavior m_identityBehavior = new NotRoundedBehavior();

        #endregion

        #region Midpoint Behavior

        /// <summary>
        /// Rounds to m_decimals places with the chosen midpoint mode; the ToInt methods ignore
        /// m_decimals and round to 0 places.
        /// </summary>
        private class MidpointRoundingBehavior : RoundingBehavior
        {
            private readonly MidpointRounding m_midPointMode;
            private readonly int m_decimals;

            #region Rounding Delegates

            private decimal roundDecimalToDecimal(decimal d)
            {
                return System.Math.Round(d, m_decimals, m_midPointMode);
            }

            private double roundDoubleToDouble(double d)
            {
                return System.Math.Round(d, m_decimals, m_midPointMode);
            }

            /// <summary>
            /// Rounds in decimal first and then converts, so the result is the nearest double to
            /// the rounded decimal; a value like 0.1 is not exact as a double.
            /// </summary>
            private double roundDecimalToDouble(decimal o)
            {
                return (double)roundDecimalToDecimal(o);
            }

            private decimal roundDoubleToDecimal(double o)
            {
                return (decimal)roundDoubleToDouble(o);
            }

            private double roundDoubleToInt(double d)
            {
                return System.Math.Round(d, 0, m_midPointMode);
            }

            private decimal roundDecimalToInt(decimal d)
            {
                return System.Math.Round(d, 0, m_midPointMode);
            }

            #endregion

            /// <summary>
            /// Translator to Math.Round function.
            /// </summary>
            /// <param name="midPointMode"></param>
            public MidpointRoundingBehavior(MidpointRounding midPointMode, int decimals)
            {
                m_midPointMode = midPointMode;
                m_decimals = decimals;

                // Each conversion method rounds in its input's own type and then converts the
                // result.
                init(
                    new DoubleToDoubleRounder(roundDoubleToDouble),
                    new DecimalToDecimalRounder(roundDecimalToDecimal),
                    new DecimalToDoubleRounder(roundDecimalToDouble),
                    new DoubleToDecimalRounder(roundDoubleToDecimal),
                    new DoubleToIntRounder(roundDoubleToInt),
                    new DecimalToIntRounder(roundDecimalToInt)
                );
            }
        }

        #endregion

        #region Floor/Ceiling Behavior

        /// <summary>
        /// Ignores decimal places: floor of -2.5 is -3 and its ceiling is -2, while floor of 2.7 is
        /// 2.
        /// </summary>
        private class FloorCeilingRoundingBehavior : RoundingBehavior
        {
            private readonly FloorCeilingMode m_floorCeilingMode;

            #region Floor Rounding Functions

            private decimal floorDecimalToDecimal(decimal d)
            {
                return System.Math.Floor(d);
            }

            private double floorDoubleToDouble(double d)
            {
                return System.Math.Floor(d);
            }

            private decimal floorDoubleToDecimal(double o)
            {
                return (decimal)floorDoubleToDouble(o);
            }

            private double floorDecimalToDouble(decimal o)
            {
                return (double)floorDecimalToDecimal(o);
            }

            #endregion
            #region Ceiling Rounding Functions

            private decimal ceilingDecimalToDecimal(decimal d)
            {
                return System.Math.Ceiling(d);
            }

            private double ceilingDoubleToDouble(double d)
            {
                return System.Math.Ceiling(d);
            }

            private decimal ceilingDoubleToDecimal(double o)
            {
                return (decimal)ceilingDoubleToDouble(o);
            }

            private double ceilingDecimalToDouble(decimal o)
            {
                return (double)ceilingDecimalToDecimal(o);
            }

            #endregion


            public FloorCeilingRoundingBehavior(FloorCeilingMode floorCeilingMode)
            {
                this.m_floorCeilingMode = floorCeilingMode;
                switch (m_floorCeilingMode)
                {
                    // The to-double and to-int slots take the same method because both delegate
                    // types map double to double, or decimal to decimal, so roundToDouble and
                    // roundToInt give identical results here.
                    case FloorCeilingMode.Ceiling:
                        init(
                            new DoubleToDoubleRounder(ceilingDoubleToDouble),
                            new DecimalToDecimalRounder(ceilingDecimalToDecimal),
                            new DecimalToDoubleRounder(ceilingDecimalToDouble),
                            new DoubleToDecimalRounder(ceilingDoubleToDecimal),
                            new DoubleToIntRounder(ceilingDoubleToDouble),
                            new DecimalToIntRounder(ceilingDecimalToDecimal)
                        );
                        break;
                    case FloorCeilingMode.Floor:
                        init(
                            new DoubleToDoubleRounder(floorDoubleToDouble),
                            new DecimalToDecimalRounder(floorDecimalToDecimal),
                            new DecimalToDoubleRounder(floorDecimalToDouble),
                            new DoubleToDecimalRounder(floorDoubleToDecimal),
                            new DoubleToIntRounder(floorDoubleToDouble),
                            new DecimalToIntRounder(floorDecimalToDecimal)
                        );
                        break;
                    default:
                        // An enum value other than Floor or Ceiling, such as one cast from an
                        // integer, throws here, so no instance is left without delegates.
                        throw new IllegalDefaultCase(typeof (FloorCeilingMode),
                                                     m_floorCeilingMode);
                }
            }
        }

        #endregion

        #region Other behaviors

        /// <summary>
        /// Every slot rounds half to even to whole numbers; as in the floor and ceiling case, the
        /// to-double and to-int slots share methods.
        /// </summary>
        private class DefaultRoundingBehavior : RoundingBehavior
        {
            private decimal roundDecimalToDecimal(decimal d)
            {
                return System.Math.Round(d);
            }

            private double roundDoubleToDouble(double d)
            {
                return System.Math.Round(d);
            }

            private double roundDecimalToDouble(decimal o)
            {
                return (double)roundDecimalToDecimal(o);
            }

            private decimal roundDoubleToDecimal(double o)
            {
                return (decimal)roundDoubleToDouble(o);
            }

            public DefaultRoundingBehavior()
            {
                init(
                    new DoubleToDoubleRounder(roundDoubleToDouble),
                    new DecimalToDecimalRounder(roundDecimalToDecimal),
                    new DecimalToDoubleRounder(roundDecimalToDouble),
                    new DoubleToDecimalRounder(roundDoubleToDecimal),
                    new DoubleToIntRounder(roundDoubleToDouble),
                    new DecimalToIntRounder(roundDecimalToDecimal)
                );
            }
        }

        /// <summary>
        /// Every slot returns its input, so roundToInt keeps the fraction: roundToInt(2.7) is 2.7.
        /// </summary>
        private class NotRoundedBehavior : RoundingBehavior
        {
            private decimal roundDecimalToDecimal(decimal d)
            {
                return d;
            }

            private double roundDoubleToDouble(double d)
            {
                return d;
            }

            private double roundDecimalToDouble(decimal o)
            {
                return (double)roundDecimalToDecimal(o);
            }

            private decimal roundDoubleToDecimal(double o)
            {
                return (decimal)roundDoubleToDouble(o);
            }

            public NotRoundedBehavior()
            {
                init(
                    new DoubleToDoubleRounder(roundDoubleToDouble),
                    new DecimalToDecimalRounder(roundDecimalToDecimal),
                    new DecimalToDoubleRounder(roundDecimalToDouble),
                    new DoubleToDecimalRounder(roundDoubleToDecimal),
                    new DoubleToIntRounder(roundDoubleToDouble),
                    new DecimalToIntRounder(roundDecimalToDecimal)
                );
            }
        }

        #endregion
    }
}
