namespace Misc.Delegates
{
    /// <summary>
    /// Lets a lambda be called where an expression is needed.
    /// </summary>
    public static class Express
    {
        /// <summary>
        /// Shorthand for using InlineCall.
        /// </summary>
        public static T Inline<T>(InlineCall<T> call)
        {
            // The delegate runs at once on each call; its result is not cached.
            return call();
        }
    }
}
