/*
 * Two bit flags; AllCompleted sets both (3) and NoneAlive sets neither (0).
 */
namespace Misc.Intellispec
{
    public enum CompletionState
    {
		NoneAlive		= 0,
		NoneCompleted	= 1 << 0,
		AnyCompleted	= 1 << 1,
		AllCompleted	= NoneCompleted | AnyCompleted
    }
}
