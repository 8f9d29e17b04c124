/*
 * Generic delegate that takes no arguments and returns a value of type T.
 */
namespace Misc.Delegates {
	#region delegate void Initializer
	public delegate T Initializer<T>();
	#endregion
}
