/*
 * Generic delegate that takes no arguments and returns a T, shaped like Initializer.
 */
namespace Misc.Delegates {
	#region delegate void InlineCall
	public delegate T InlineCall<T>();
	#endregion
}
