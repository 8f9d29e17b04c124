using System;
using System.Diagnostics;

namespace Misc.Diagnostics
{
    /// <summary>
    /// Checks of method arguments, naming the argument by its index. The ...R checks always run;
    /// the ...D checks run in debug builds only.
    /// </summary>
    public static class ArgumentCheck
    {
        static string ArgName(int argIndex)
        {
            return string.Format("argument #{0}", argIndex);
        }

        public static void FailOnNullR(int argIndex, object arg)
        {
            if (arg == null) throw new ArgumentNullException(ArgName(argIndex));
        }

        [Conditional("DEBUG")]
        public static void FailOnNullD(int argIndex, object arg)
        {
            FailOnNullR(argIndex, arg);
        }

        public static void FailOnNullOrEmptyR(int argIndex, string arg)
        {
            FailOnNullR(argIndex, arg);
            if (arg.Length == 0) throw new ArgumentException("must not be empty", ArgName(argIndex));
        }

        /// <summary>min &lt;= value &lt;= max.</summary>
        [Conditional("DEBUG")]
        public static void RangeD(int argIndex, int value, int min, int max)
        {
            if (value < min || value > max)
                throw new ArgumentOutOfRangeException(ArgName(argIndex), value, string.Format("must be within [{0}, {1}]", min, max));
        }

        /// <summary>value &gt;= min.</summary>
        [Conditional("DEBUG")]
        public static void LowerLimitD(int argIndex, int value, int min)
        {
            if (value < min)
                throw new ArgumentOutOfRangeException(ArgName(argIndex), value, string.Format("must be at least {0}", min));
        }

        /// <summary>type is baseType or derives from it.</summary>
        [Conditional("DEBUG")]
        public static void SubclassD(int argIndex, Type baseType, Type type)
        {
            FailOnNullR(argIndex, type);
            if (!baseType.IsAssignableFrom(type))
                throw new ArgumentException(string.Format("{0} is no {1}", type, baseType), ArgName(argIndex));
        }
    }
}
