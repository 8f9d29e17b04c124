/*
 * Declares read-only dictionary access: lookup by key, TryGetValue, keys, values, count and
 * enumeration of key-value pairs, with no member that adds, changes or removes entries.
 */
using System.Collections;
using System.Collections.Generic;

namespace Misc.Collections {
	#region interface IReadOnlyDictionary<TKey, TValue>
	/// <summary>
	/// Interface for read-only dictionaries like ReadOnlyConvertingDictionary
	/// </summary>
	public interface IReadOnlyDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>> {
		bool ContainsKey(TKey key);
		ICollection<TKey> Keys { get; }
		bool TryGetValue(TKey key, out TValue value);
		ICollection<TValue> Values { get; }
		TValue this[TKey key] { get; }
		int Count { get; }
	}
	#endregion
}
