using System.Collections.Generic;
using System.Collections;

namespace Misc.Collections {
	#region interface IKeyAddressable<TKey, TValue>
	/// <summary>
	/// Interface for objects allow [key] addressability
	/// </summary>
	public interface IKeyAddressable<TKey, TValue> {
		/// <summary>
		/// Indexer access by key; Keys and Count describe the addressable set.
		/// </summary>
		TValue this[TKey key] { get; set; }
		IEnumerable<TKey> Keys { get; }
		bool ContainsKey(TKey key);
		int Count { get; }
	}
	#endregion
}
