namespace Misc.Ascii
{
    /// <summary>Control characters as strings (for the keyboards' character lists).</summary>
    public static class Str
    {
        public const string Cr = "\r";
    }
}
