namespace Misc.Text
{
    /// <summary>A number written as Number.Format writes it, called on the number.</summary>
    public static class NumberExtensions
    {
        public static string Format(this double number) { return Number.Format(number); }
        public static string Format(this int number) { return Number.Format(number); }
        public static string Format(this double number, string formatString) { return Number.Format(number, formatString); }
    }
}
