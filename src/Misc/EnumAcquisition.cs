/*
 * Names an action's progress states, and how building a dictionary treats duplicate keys: throw,
 * keep first, or keep last.
 */
using Misc.Collections;

namespace Misc {
	#region enum ActionProgress
	public enum ActionProgress {
		NotStarted,
		Started,
		Aborted,
		Error,
		Success
	}
	#endregion

	#region enum DictionaryKeyHandling
	public enum DictionaryKeyHandling {
		ThrowOnDuplicateKey,
		FirstValueOnDuplicateKey,
		LastValueOnDuplicateKey
	}
	#endregion
}
