using System;

namespace Misc.Delegates
{
    /// <summary>
    /// Builds a value from an initializer delegate inside an expression.
    /// </summary>
    public static class Init
    {
        /// <summary>
        /// Shorthand for calling lists initializers. <see cref="Initializer{T}"/>.
        /// </summary>
        public static T Type<T>(Initializer<T> initer)
        {
            // A null initializer throws here rather than returning a default.
            return initer.Invoke();
        }
    }
}
