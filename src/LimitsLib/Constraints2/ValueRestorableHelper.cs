/*
 * Converts nullable MinOrMax and InnerOrOuter priorities to and from the exact words Min, Max,
 * Inner, Outer and null used inside undo text.
 */
namespace LimitsLib.Constraints2
{
    public static class ValueRestorableHelper
    {
        /// <summary>
        /// Any value other than Min is written as "Max"; a null priority is written as "null".
        /// </summary>
        public static string WritePriority(MinOrMax? priority)
        {
            return priority.HasValue
                    ? priority.Value == MinOrMax.Min ? "Min" : "Max"
                    : "null";
        }

        /// <summary>
        /// Any value other than Inner is written as "Outer".
        /// </summary>
        public static string WritePriority(InnerOrOuter? priority)
        {
            return priority.HasValue
                    ? priority.Value == InnerOrOuter.Inner ? "Inner" : "Outer"
                    : "null";
        }

        /// <summary>
        /// Takes the text from ndxStart up to but not including ndxEnd, clamping a negative length
        /// to empty, then trims it. For " Max " the result is Max. Matching is exact and
        /// case-sensitive; empty or unknown text returns false and leaves priority null.
        /// </summary>
        public static bool TryParsePriority(string s, int ndxStart, int ndxEnd, out MinOrMax? priority)
        {
            s = s.Substring(ndxStart, System.Math.Max(0, ndxEnd - ndxStart)).Trim();

            priority = null;
            
            if (s == "Min")
            {
                priority = MinOrMax.Min;
            }
            else if (s == "Max")
            {
                priority = MinOrMax.Max;
            }
            else if(s == "null")
            {
                priority = null;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same rules as the MinOrMax overload, with Inner and Outer in place of Min and Max.
        /// </summary>
        public static bool TryParsePriority(string s, int ndxStart, int ndxEnd, out InnerOrOuter? priority)
        {
            s = s.Substring(ndxStart, System.Math.Max(0, ndxEnd - ndxStart)).Trim();

            priority = null;

            if (s == "Inner")
            {
                priority = InnerOrOuter.Inner;
            }
            else if (s == "Outer")
            {
                priority = InnerOrOuter.Outer;
            }
            else if (s == "null")
            {
                priority = null;
            }
            else
            {
                return false;
            }

            return true;
        }
    }
}
