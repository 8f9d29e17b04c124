namespace Misc.Copying.Generic
{
    public static class CopyingExtensions
    {
        /// <summary>
        /// A copy of the value: an ICopyable through its own copy; a value type, string or other
        /// immutable value as it is; null stays null.
        /// </summary>
        public static T createCopy<T>(this T value)
        {
            ICopyable copyable = value as ICopyable;
            return copyable != null ? (T)copyable.getCopy_() : value;
        }
    }
}
